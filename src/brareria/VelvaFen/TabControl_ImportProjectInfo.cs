/*
 * Edits one project's import currency settings: a contract currency, an optional separate
 * settlement currency, and their exchange rates. The constructor builds an adapter for the current
 * project's row and loads the currency table twice, once for each combo box. GetFromDatabase must
 * run before any handler touches dt.Rows[0], because it fills dt and binds the controls. The
 * selection and checkbox handlers copy currency names into the row and recompute the rates through
 * GetRightMoney. UpdateDatabase writes the text-box rates back, saves them in a transaction, and
 * publishes the values to GlobalVariant.g_variantList under the current project ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Columns;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using QuameDex;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 引进工程取费控制信息页。
	/// </summary>
	public class TabControl_ImportProjectInfo : brareria.panelBaseControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label_RMB;
		private System.Windows.Forms.Label label_JSWB;
		private System.Windows.Forms.Label label_HTName;
		private System.Windows.Forms.ComboBox comboBox_JSMoney;

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_HTMoney;
		private System.Windows.Forms.TextBox textBox_JSDollor;
		private System.Windows.Forms.TextBox textBox_HTDollor;
		private System.Windows.Forms.CheckBox checkBox_JS;
		private System.Windows.Forms.Label label_HTMoney;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TabControl_ImportProjectInfo()
		{

			InitializeComponent();
			Text =  "引进工程取费控制信息";
			Tag		 =	TREEITEMDATA.引进工程信息;

			// The query embeds GlobalVariant.m_nCurrentSPID at construction time, so the page
			// stays tied to the project that was current then.
			da = Tool.GetProjectDataAdapter(
				"Select * From "  + 
				"单项工程引进工程控制信息表 Where 单项工程ID = " +
				GlobalVariant.m_nCurrentSPID.ToString()  
				);
			dt = new DataTable("TABIMPORT");
			
			// The currency lists are loaded here, before GetFromDatabase assigns them as the combo
			// data sources.
			GenerateComboBoxData();			
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox_JS = new System.Windows.Forms.CheckBox();
			this.comboBox_HTMoney = new System.Windows.Forms.ComboBox();
			this.label2   = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label_RMB = new System.Windows.Forms.Label();
			this.textBox_JSDollor = new System.Windows.Forms.TextBox();
			this.label_JSWB = new System.Windows.Forms.Label();
			this.label_HTMoney = new System.Windows.Forms.Label();
			this.textBox_HTDollor = new System.Windows.Forms.TextBox();
			this.label_HTName = new System.Windows.Forms.Label();
			this.comboBox_JSMoney = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox_JS);
			this.groupBox1.Controls.Add(this.comboBox_HTMoney);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add( this.groupBox2);
			this.groupBox1.Controls.Add(this.label_RMB);
			this.groupBox1.Controls.Add(this.textBox_JSDollor);
			this.groupBox1.Controls.Add(this.label_JSWB);
			this.groupBox1.Controls.Add(this.label_HTMoney);
			this.groupBox1.Controls.Add(this.textBox_HTDollor);
			this.groupBox1.Controls.Add(this.label_HTName);
			this.groupBox1.Controls.Add(this.comboBox_JSMoney);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(32, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 192);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "外币兑换";
			// 
			// checkBox_JS
			// 
			this.checkBox_JS.Location = new System.Drawing.Point(12, 96);
			this.checkBox_JS.Name = "checkBox_JS";
			this.checkBox_JS.Size = new System.Drawing.Size(128, 24);
			this.checkBox_JS.TabIndex = 14;
			this.checkBox_JS.Text = "使用其它外币结算";
			this.checkBox_JS.CheckedChanged += new System.EventHandler(this.checkBox_JS_CheckedChanged);
			// 
			// comboBox_HTMoney
			// 
			this.comboBox_HTMoney.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_HTMoney.Location = new System.Drawing.Point(92, 32);
			this.comboBox_HTMoney.Name = "comboBox_HTMoney";
			this.comboBox_HTMoney.Size = new System.Drawing.Size(104, 20);
			this.comboBox_HTMoney.TabIndex = 12;
			this.comboBox_HTMoney.SelectedIndexChanged += new System.EventHandler(this.comboBox_HTMoney_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 11;
			this.label2.Text = "合同外币:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(240, 4);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			// 
			// label_RMB
			// 
			this.label_RMB.Location = new System.Drawing.Point(196, 156);
			this.label_RMB.Name = "label_RMB";
			this.label_RMB.Size = new System.Drawing.Size(44, 23);
			this.label_RMB.TabIndex = 9;
			this.label_RMB.Text = "人民币";
			this.label_RMB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_JSDollor
			// 
			this.textBox_JSDollor.Location = new System.Drawing.Point(92, 156);
			this.textBox_JSDollor.Name = "textBox_JSDollor";
			this.textBox_JSDollor.Size = new System.Drawing.Size(104, 21);
			this.textBox_JSDollor.TabIndex = 8;
			this.textBox_JSDollor.Text = "textBox2";
			// 
			// label_JSWB
			// 
			this.label_JSWB.Location = new System.Drawing.Point(12, 156);
			this.label_JSWB.Name = "label_JSWB";
			this.label_JSWB.Size = new System.Drawing.Size(72, 23);
			this.label_JSWB.TabIndex = 7;
			this.label_JSWB.Text = "1美元 =";
			this.label_JSWB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_HTMoney
			// 
			this.label_HTMoney.Location = new System.Drawing.Point(196, 60);
			this.label_HTMoney.Name = "label_HTMoney";
			this.label_HTMoney.Size = new System.Drawing.Size(32, 23);
			this.label_HTMoney.TabIndex = 6;
			this.label_HTMoney.Text = "美元";
			this.label_HTMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_HTDollor
			// 
			this.textBox_HTDollor.Location = new System.Drawing.Point(92, 60);
			this.textBox_HTDollor.Name = "textBox_HTDollor";
			this.textBox_HTDollor.Size = new System.Drawing.Size(104, 21);
			this.textBox_HTDollor.TabIndex = 5;
			this.textBox_HTDollor.Text = "textBox1";
			// 
			// label_HTName
			// 
			this.label_HTName.Location = new System.Drawing.Point(12, 60);
			this.label_HTName.Name = "label_HTName";
			this.label_HTName.Size = new System.Drawing.Size(80, 23);
			this.label_HTName.TabIndex = 4;
			this.label_HTName.Text = " 1新加坡元 = ";
			this.label_HTName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBox_JSMoney
			// 
			this.comboBox_JSMoney.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_JSMoney.Location = new System.Drawing.Point(92, 128);
			this.comboBox_JSMoney.Name = "comboBox_JSMoney";
			this.comboBox_JSMoney.Size = new System.Drawing.Size(104, 20);
			this.comboBox_JSMoney.TabIndex = 1;
			this.comboBox_JSMoney.SelectedValueChanged += new System.EventHandler(this.comboBox_ForMoney_SelectedValueChanged);
			this.comboBox_JSMoney.SelectedIndexChanged += new System.EventHandler(this.comboBox_ForMoney_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "结算外币:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TabControl_ImportProjectInfo
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "TabControl_ImportProjectInfo";
			this.Size = new System.Drawing.Size(456, 328);
			this.Load += new System.EventHandler(this.TabControl_ImportProjectInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//初始化数据
		OleDbDataAdapter da = null;
		/// <summary>
		/// Holds the project's control row; every method reads and writes only Rows[0], so an empty
		/// query result throws at the first such access.
		/// </summary>
		DataTable dt = null;
		BindingManagerBase bmTable = null;

		/// <summary>
		/// 从数据库中读数据并绑定到控件
		/// </summary>
		/// <returns></returns>
		public override bool GetFromDatabase() 
		{
			comboBox_HTMoney.Focus();

			da.Fill(dt);
			// Existing bindings are cleared so that binding again on a repeated load does not
			// throw for a property that is already bound.
			comboBox_JSMoney.DataBindings.Clear();
			comboBox_HTMoney.DataBindings.Clear();
			textBox_HTDollor.DataBindings.Clear();
			textBox_JSDollor.DataBindings.Clear();
			textBox_HTDollor.DataBindings.Clear();
			textBox_HTDollor.Text =   dt.Rows[0]["合同外币兑换"].ToString();

			comboBox_JSMoney.DataSource = dtTab;
			comboBox_JSMoney.DisplayMember = "外币名称";
			comboBox_JSMoney.ValueMember = "ID";
			// SelectedValue is bound two-way to 结算外币ID, so picking a currency writes its ID into
			// the row.
			comboBox_JSMoney.DataBindings.Add("SelectedValue",dt,"结算外币ID");

			comboBox_HTMoney.DataSource = dtTab1;
			comboBox_HTMoney.DisplayMember = "外币名称";
			comboBox_HTMoney.ValueMember = "ID";
			comboBox_HTMoney.DataBindings.Add("SelectedValue",dt,"合同外币ID");

			checkBox_JS.DataBindings.Clear();
			checkBox_JS.DataBindings.Add("Checked", dt , "使用合同外币");

			
			ChangeControlState( checkBox_JS.Checked );
			// Set again after the combo boxes and checkbox are bound, because binding them raises
			// the selection handlers, which overwrite this text and write names into dt.Rows[0].
			textBox_HTDollor.Text =   dt.Rows[0]["合同外币兑换"].ToString();

			
			// The settlement rate is looked up by displayed name, not by ID; if no currency or
			// several currencies share that name, the box falls back to 0.00.
			DataRow[]rows =  dtTab.Select(
				string.Format("外币名称 = '{0}'",comboBox_JSMoney.Text)
				);
			if( rows.Length == 1 )
			{
				textBox_JSDollor.Text =  rows[0]["人民币兑换费率"].ToString();
			}
			else 
			{
				textBox_JSDollor.Text = "0.00";
			}


			label_HTName.Text = comboBox_HTMoney.Text;
			// Position is set to the row the page edits, and from now on any CurrentChanged sets
			// bModified; IsModified is reset so that loading alone does not count as an edit.
			bmTable = BindingContext[dt];
			bmTable.Position = 0;
			bmTable.CurrentChanged +=new EventHandler( CurrentChanged);
			IsModified = false;
			return	true;
		}
		/// <summary>
		/// Enables the settlement controls only when the box is checked; the contract rate's unit
		/// label then shows the settlement currency name, otherwise RMB, matching the two results
		/// of GetRightMoney.
		/// </summary>
		void ChangeControlState(bool bUseDollor)
		{
			textBox_JSDollor.Enabled  = bUseDollor;
			comboBox_JSMoney.Enabled  = bUseDollor;
			label_RMB.Enabled		  = bUseDollor;
			label_JSWB.Enabled		  = bUseDollor;

			label_HTMoney.Text		  = ( bUseDollor == true) ? 
				comboBox_JSMoney.Text  : "人民币"; 
		}
		/// <summary>
		/// Currency table for the settlement combo; GetRightMoney and the rate lookups read both
		/// currencies' rates from it.
		/// </summary>
		OleDbDataAdapter daTab = null;		//货币数据
		DataTable dtTab  = null;	

		/// <summary>
		/// Second copy of the same query, bound to the contract combo so its selection does not
		/// share a CurrencyManager with the settlement combo.
		/// </summary>
		OleDbDataAdapter daTab1 = null;		//货币数据
		DataTable dtTab1  = null;	

		/// <summary>
		/// 读取货币名称表中的结算货币控制
		/// </summary>
		void GenerateComboBoxData()
		{
			if( Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			string sqlStr = "Select ID,外币名称,美元兑换费率,人民币兑换费率 " +
				"From 货币名称表"
				;
			daTab = Tool.GetRationDataAdapter( sqlStr);
			daTab1 = Tool.GetRationDataAdapter(sqlStr);
		 
			try
			{
				dtTab = new DataTable("TTB");
				daTab.Fill(dtTab);				//货币

				dtTab1 = new DataTable("TTB");
				daTab1.Fill(dtTab1);			//货币
			}
			catch( Exception e)
			{
				// A failure is only reported, and the constructor still completes.
				CommonForm.ShowExceptionInfoForm( 56,"引进工程控制信息读取出错！", e.Message);
			}
		}

		/// <summary>
		/// Returns true without saving when nothing changed, and false after showing an error if
		/// parsing or saving fails.
		/// </summary>
		public override bool UpdateDatabase() 
		{	
			if(bModified == false)
				return true;




			OleDbTransaction trans = null;
			try
			{
			 
				// Rates are parsed from the text boxes, so non-numeric text throws into the catch
				// below; decimal.Parse's default style accepts the group separators that N04
				// formatting adds.
				dt.Rows[0]["合同外币兑换"] = decimal.Parse(textBox_HTDollor.Text) ;
				dt.Rows[0]["结算外币兑换"] = decimal.Parse(textBox_JSDollor.Text) ;
				dt.Rows[0]["使用合同外币"] =  checkBox_JS.Checked;

				dt.Rows[0].EndEdit();
				// The update runs inside a transaction on the project connection; the command
				// builder derives the write commands from da's SELECT.
				trans = Tool.ConnectionProject.BeginTransaction();
				da.SelectCommand.Transaction = trans; 
				OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(da);
				da.Update(dt);
				trans.Commit();

				IsModified = false;
			}
			catch( Exception e)
			{
				if( trans != null)
				{
					try
					{
						// A failed rollback is ignored so that the original error is still shown.
						trans.Rollback();
					}
					catch(Exception)
					{
					}
				}
				CommonForm.ShowExceptionInfoForm( 57,"引进工程控制信息更新数据库出错！", e.Message);
				return false;
			}
			

			// Values are published only after a successful commit; the name columns come from the
			// combo handlers, not from the text boxes.
			int nCurrentSPID = GlobalVariant.m_nCurrentSPID;

			DataRow row  = dt.Rows[0];
			GlobalVariant.g_variantList.Add("结算外币ID", row["结算外币ID"], DataType.INT, nCurrentSPID);
			GlobalVariant.g_variantList.Add("合同外币ID", row["合同外币ID"], DataType.INT, nCurrentSPID);
			GlobalVariant.g_variantList.Add("合同外币兑换", row["合同外币兑换"], DataType.DOUBLE, nCurrentSPID);
			GlobalVariant.g_variantList.Add("结算外币兑换", row["结算外币兑换"], DataType.DOUBLE, nCurrentSPID);
			GlobalVariant.g_variantList.Add("使用合同外币", row["使用合同外币"], DataType.BOOL, nCurrentSPID);

			GlobalVariant.g_variantList.Add("结算外币名称", row["结算外币名称"], DataType.STRING, nCurrentSPID);
			GlobalVariant.g_variantList.Add("合同外币名称", row["合同外币名称"], DataType.STRING, nCurrentSPID);

			return	true;
		}

		private void comboBox_ForMoney_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// On a settlement combo change, updates the rate label and name column, re-derives the
		/// contract rate, then loads the settlement currency's RMB rate by ID; the cast requires ID
		/// to be an Int32 column.
		/// </summary>
		private void comboBox_ForMoney_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if ( comboBox_JSMoney.SelectedItem == null ) return;
			DataRowView drv = (comboBox_JSMoney.SelectedItem as DataRowView); 
			int nID = (int)drv["ID"];

			label_JSWB.Text = string.Format("1{0} =", drv["外币名称"].ToString());
			dt.Rows[0]["结算外币名称"] = drv["外币名称"].ToString();
			ChangeControlState( checkBox_JS.Checked);
			GetRightMoney();

			DataRow[] rows = dtTab.Select(
				string.Format("ID = {0}",nID)
				);
			// Unless exactly one row matches the ID, the settlement rate and the modified flag
			// stay unchanged.
			if( rows.Length != 1 ) return;

			textBox_JSDollor.Text = rows[0]["人民币兑换费率"].ToString();
			IsModified = true;
		}

		private void CurrentChanged(object sender,System.EventArgs e)
		{
			bModified = true;
		}

		/// <summary>
		/// 勾选后,外币选择使用其它外币,切换
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox_JS_CheckedChanged(object sender, System.EventArgs e)
		{

			// Toggling marks the page dirty and switches the contract rate between RMB units and
			// settlement-currency units.
			bModified = true;
			ChangeControlState( checkBox_JS.Checked);
			GetRightMoney();
		}

		/// <summary>
		/// Derives the contract-currency rate. Example: contract rate 5.0 RMB, settlement rate 7.0
		/// RMB, box checked, gives 5.0 / 7.0 = 0.7143 settlement units per contract unit;
		/// unchecked, 5.0000 (RMB).
		/// </summary>
		private void GetRightMoney()
		{
			// Any failure (no selection, missing row, non-decimal rate, a zero settlement rate
			// dividing) leaves the text unchanged, with no message.
			try
			{
				DataRowView drView_HT = comboBox_HTMoney.SelectedItem as DataRowView; 
				int nHTMoneyID = (int)drView_HT["ID"];
			
				DataRowView drView_JS = comboBox_JSMoney.SelectedItem as DataRowView; 
				int nJSMoneyID = (int)drView_JS["ID"];

				// Both rows come from dtTab, even for the contract currency; dtTab1 holds the same
				// query's rows, so the IDs match.
				DataRow[] rows = dtTab.Select(
					string.Format("ID = {0}",nHTMoneyID)
					);
				DataRow[] rows1 = dtTab.Select(
					string.Format("ID = {0}",nJSMoneyID)
					);

				if( rows.Length != 1 ) return;
				if( rows1.Length != 1 ) return;

				decimal dHTMoney = (decimal)rows[0]["人民币兑换费率"];
				decimal dJSMoney = (decimal)rows1[0]["人民币兑换费率"];

				// Both rates are RMB per unit, so their ratio is settlement units per contract
				// unit; N04 gives four decimals with group separators, for example 1234.5 becomes
				// 1,234.5000 in a comma-grouping culture.
				decimal dDollor = dHTMoney / dJSMoney;
				if( checkBox_JS.Checked == true )
				{
					textBox_HTDollor.Text =  dDollor.ToString("N04");
				}
				else
				{
					textBox_HTDollor.Text =  dHTMoney.ToString("N04");
				}
			}
			catch( Exception e)
			{
				e.GetHashCode();
			}			
		}

		/// <summary>
		/// On a contract combo change, relabels the rate line, stores the currency name in the row,
		/// re-derives the rate and marks the page modified; it also runs while GetFromDatabase
		/// builds its bindings.
		/// </summary>
		private void comboBox_HTMoney_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( comboBox_HTMoney.SelectedItem == null ) return;
			DataRowView drv = (comboBox_HTMoney.SelectedItem as DataRowView); 
			int nID = (int)drv["ID"];

			label_HTName.Text = string.Format("1{0} =", drv["外币名称"].ToString());
			dt.Rows[0]["合同外币名称"] = drv["外币名称"].ToString();

			GetRightMoney();
			IsModified = true;
		}

		private void TabControl_ImportProjectInfo_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
