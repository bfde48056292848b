/*
 * Edits the calculation formula for one fee in a modal WinForms dialog. The caller passes in the
 * fee name, its current formula, a table tag, a shared GlobalVariantList and an ID, and reads the
 * edited text back through Formula once the dialog closes. The constructor fills the read-only box
 * with the standard formula from GetDefaultFormula. Load fills the base-name list from
 * GetUsableCalBase, which also registers each listed name that the variable list lacks, with value
 * 0. Buttons and double-clicks splice names and operators into the formula box through InsertText.
 * OK runs DoCheckFormula, and Closing keeps the dialog open while that check has failed.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// FormulaExpertDlg 的摘要说明。
	/// </summary>
	public class FormulaExpertDlg : System.Windows.Forms.Form
	{
		#region 成员变量

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_DefaultFormula;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Formula;
		private System.Windows.Forms.Button button_Insert;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Check;

		/// <summary>
		/// Fee name that both switch statements match against, so it must equal a case label
		/// exactly, including the bracket style, for a specific list or standard formula to be
		/// chosen.
		/// </summary>
		private string m_feeName;
		/// <summary>
		/// Picks which switch applies. TREEITEM_TAB2 and TREEITEM_TAB3 each have their own name
		/// lists and standard formulas, and under TAB3 the checker also exempts 数量 from the
		/// variable lookup.
		/// </summary>
		private TREEITEMDATA m_tabTag;
		/// <summary>
		/// ID passed with every read, lookup and add on m_varList, so flags, values and newly
		/// registered names all belong to this ID.
		/// </summary>
		private int m_nSPID;
		/// <summary>
		/// Shared variable list. It is read for flags and values, consulted by CheckFormula and
		/// written to when GetUsableCalBase registers missing base names.
		/// </summary>
		private GlobalVariantList m_varList;
		private System.Windows.Forms.Label label4;
		private string m_strFormula;

		/// <summary>
		/// Set only by the OK handler from the result of DoCheckFormula. Closing reads it together
		/// with bOKClicked to decide whether to veto the close.
		/// </summary>
		private bool m_bCanClosed;

		private System.Windows.Forms.ColumnHeader columnHeader_Name;
		private System.Windows.Forms.ColumnHeader columnHeader_Desc;
		private System.Windows.Forms.Button button_Sub;
		private System.Windows.Forms.Button button_Add;
		private System.Windows.Forms.Button button_Mul;
		private System.Windows.Forms.Button button_Div;
		private System.Windows.Forms.Button button_LB;
		private System.Windows.Forms.Button button_RB;
		private System.Windows.Forms.Button button_Back;


		/// <summary>
		/// True after OK and cleared by Cancel. Closing vetoes only while this is true, so a close
		/// started from Cancel is not blocked by an earlier failed check.
		/// </summary>
		private bool bOKClicked;

		private System.ComponentModel.Container components = null;

		#endregion 成员变量

		#region 构造、析构、初始化

		/// <summary>
		/// Parameterless constructor. It sets only the tab tag and a placeholder fee name, leaving
		/// m_varList null and both formula boxes at their designer text.
		/// </summary>
		public FormulaExpertDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			m_tabTag = (TREEITEMDATA)(-1);
			m_feeName = "未定义费用";
		}

		/// <summary>
		/// Main constructor. It stores the context and fills both text boxes before Load runs, so
		/// the user sees the current and the standard formula side by side.
		/// </summary>
		public FormulaExpertDlg(string name, string formula, TREEITEMDATA tabTag, GlobalVariantList varList, int nSPID)
		{
			InitializeComponent();
			m_tabTag = tabTag;
			m_feeName = name;
			m_strFormula = formula;
			m_varList = varList;
			m_nSPID = nSPID;

			Text = "计算公式专家: " + m_feeName;
			// The help text describes the format that DoCheckFormula and the standard formulas
			// follow. That is either a comma-separated pair, with the 技工费 part first and the 普工费
			// part second, or a single expression for 合计.
			label4.Text = "说明:\n  1.计算公式可以一次计算两个值，分别填写到表二的[技工费][普工费]栏目中；也可以只计算一个值填写到[合计]栏目中；\n  2.表中填写格式为“[技工费计算公式],[普工费计算公式]”或“[合计计算公式]”\n  3.具体参见标准计算公式";
			textBox_Formula.Text = formula;
			// Uses the same arguments as the instance state. varList is dereferenced inside
			// GetDefaultFormula, so passing a null list throws here.
			string defaultFormula = GetDefaultFormula(m_feeName, nSPID, m_tabTag, m_varList);
			textBox_DefaultFormula.Text = defaultFormula;
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed explicitly; base.Dispose releases the form
			// and its child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_DefaultFormula = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Desc = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Formula = new System.Windows.Forms.TextBox();
			this.button_Insert = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Check = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.button_Sub = new System.Windows.Forms.Button();
			this.button_Add = new System.Windows.Forms.Button();
			this.button_Mul = new System.Windows.Forms.Button();
			this.button_Div = new System.Windows.Forms.Button();
			this.button_LB = new System.Windows.Forms.Button();
			this.button_RB = new System.Windows.Forms.Button();
			this.button_Back = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "标准计算公式:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_DefaultFormula
			// 
			this.textBox_DefaultFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_DefaultFormula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_DefaultFormula.Location = new System.Drawing.Point(104, 12);
			this.textBox_DefaultFormula.Name = "textBox_DefaultFormula";
			this.textBox_DefaultFormula.ReadOnly = true;
			this.textBox_DefaultFormula.Size = new System.Drawing.Size(484, 21);
			this.textBox_DefaultFormula.TabIndex = 1;
			this.textBox_DefaultFormula.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "计算基数列表";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader_Name,
																						this.columnHeader_Desc});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.HoverSelection = true;
			this.listView1.Location = new System.Drawing.Point(16, 56);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(572, 128);
			this.listView1.TabIndex = 3;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// columnHeader_Name
			// 
			this.columnHeader_Name.Text = "基数名称";
			this.columnHeader_Name.Width = 170;
			// 
			// columnHeader_Desc
			// 
			this.columnHeader_Desc.Text = "说明";
			this.columnHeader_Desc.Width = 330;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 188);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "计算公式";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Formula
			// 
			this.textBox_Formula.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Formula.Location = new System.Drawing.Point(16, 212);
			this.textBox_Formula.Multiline = true;
			this.textBox_Formula.Name = "textBox_Formula";
			this.textBox_Formula.Size = new System.Drawing.Size(572, 80);
			this.textBox_Formula.TabIndex = 6;
			this.textBox_Formula.Text = "textBoxXCzxcccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccc";
			// 
			// button_Insert
			// 
			this.button_Insert.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Insert.Location = new System.Drawing.Point(368, 188);
			this.button_Insert.Name = "button_Insert";
			this.button_Insert.Size = new System.Drawing.Size(224, 23);
			this.button_Insert.TabIndex = 5;
			this.button_Insert.Text = "插入选择基数到当前位置";
			this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(496, 376);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(88, 23);
			this.button_Cancel.TabIndex = 10;
			this.button_Cancel.Text = "取消(&C)";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(400, 376);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(88, 23);
			this.button_OK.TabIndex = 9;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Check
			// 
			this.button_Check.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_Check.Location = new System.Drawing.Point(312, 376);
			this.button_Check.Name = "button_Check";
			this.button_Check.Size = new System.Drawing.Size(79, 23);
			this.button_Check.TabIndex = 8;
			this.button_Check.Text = "检查(&K)";
			this.button_Check.Click += new System.EventHandler(this.button_Check_Click);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Location = new System.Drawing.Point(16, 296);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(572, 76);
			this.label4.TabIndex = 7;
			this.label4.Text = "说明:";
			// 
			// button_Sub
			// 
			this.button_Sub.Location = new System.Drawing.Point(220, 188);
			this.button_Sub.Name = "button_Sub";
			this.button_Sub.Size = new System.Drawing.Size(24, 23);
			this.button_Sub.TabIndex = 11;
			this.button_Sub.Text = "-";
			this.button_Sub.Click += new System.EventHandler(this.button_Sub_Click);
			// 
			// button_Add
			// 
			this.button_Add.Location = new System.Drawing.Point(192, 188);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(24, 23);
			this.button_Add.TabIndex = 12;
			this.button_Add.Text = "+";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Mul
			// 
			this.button_Mul.Location = new System.Drawing.Point(248, 188);
			this.button_Mul.Name = "button_Mul";
			this.button_Mul.Size = new System.Drawing.Size(24, 23);
			this.button_Mul.TabIndex = 13;
			this.button_Mul.Text = "×";
			this.button_Mul.Click += new System.EventHandler(this.button_Mul_Click);
			// 
			// button_Div
			// 
			this.button_Div.Location = new System.Drawing.Point(276, 188);
			this.button_Div.Name = "button_Div";
			this.button_Div.Size = new System.Drawing.Size(24, 23);
			this.button_Div.TabIndex = 14;
			this.button_Div.Text = "/";
			this.button_Div.Click += new System.EventHandler(this.button_Div_Click);
			// 
			// button_LB
			// 
			this.button_LB.Location = new System.Drawing.Point(164, 188);
			this.button_LB.Name = "button_LB";
			this.button_LB.Size = new System.Drawing.Size(24, 23);
			this.button_LB.TabIndex = 15;
			this.button_LB.Text = "(";
			this.button_LB.Click += new System.EventHandler(this.button_LB_Click);
			// 
			// button_RB
			// 
			this.button_RB.Location = new System.Drawing.Point(304, 188);
			this.button_RB.Name = "button_RB";
			this.button_RB.Size = new System.Drawing.Size(24, 23);
			this.button_RB.TabIndex = 16;
			this.button_RB.Text = ")";
			this.button_RB.Click += new System.EventHandler(this.button_RB_Click);
			// 
			// button_Back
			// 
			this.button_Back.Location = new System.Drawing.Point(332, 188);
			this.button_Back.Name = "button_Back";
			this.button_Back.Size = new System.Drawing.Size(28, 23);
			this.button_Back.TabIndex = 17;
			this.button_Back.Text = "<-";
			this.button_Back.Click += new System.EventHandler(this.button_Back_Click);
			// 
			// FormulaExpertDlg
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(596, 401);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_Back,
																		  this.button_RB,
																		  this.button_LB,
																		  this.button_Div,
																		  this.button_Mul,
																		  this.button_Add,
																		  this.button_Sub,
																		  this.label4,
																		  this.button_Check,
																		  this.button_OK,
																		  this.button_Cancel,
																		  this.button_Insert,
																		  this.textBox_Formula,
																		  this.label3,
																		  this.listView1,
																		  this.label2,
																		  this.textBox_DefaultFormula,
																		  this.label1});
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(688, 460);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(604, 428);
			this.Name = "FormulaExpertDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "计算公式专家";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormulaExpertDlg_Closing);
			this.Load += new System.EventHandler(this.FormulaExpertDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion 构造、析构、初始化

		#region 窗体消息响应

		private void FormulaExpertDlg_Load(object sender, System.EventArgs e)
		{
			// Owner is null when the dialog is shown without an owner; the NullReferenceException
			// is swallowed and the form keeps its own icon.
			try
			{
				Icon = Owner.Icon;
			}
			catch(Exception)
			{}

			listView1.Items.Clear();
			// GetUsableCalBase fills this collection through its ref parameter with descriptions
			// that line up with the returned names by index.
			StringCollection remarkMapTable = new StringCollection();
			StringCollection calBaseNames = GetUsableCalBase(ref remarkMapTable);
			for ( int i = 0; i < calBaseNames.Count; i++)
			{
				ListViewItem lvItem = new ListViewItem(calBaseNames[i]);
				// The description list can be shorter than the name list, or empty: 其他直接费 adds
				// sixteen names and no descriptions. A row therefore gets a description column
				// only when an entry exists at the same index.
				if ( remarkMapTable.Count > i )
				{
					lvItem.SubItems.Add(remarkMapTable[i]);
				}
				listView1.Items.Add(lvItem);
			}
			if ( listView1.Items.Count > 0 )
			{
				// Preselecting the first row lets Insert work at once. When the list is empty, for
				// example for a TAB2 fee name matching no case, Insert is disabled instead.
				listView1.Items[0].Selected = true;
			}
			else
			{
				button_Insert.Enabled = false;
			}
		}

		#endregion 窗体消息响应

		#region 对话框函数

		/// <summary>
		/// Returns the live text of the formula box, not the formula passed to the constructor.
		/// After Cancel it still holds whatever was typed, so the caller must check the dialog
		/// result.
		/// </summary>
		public string Formula
		{
			get
			{
				return textBox_Formula.Text;
			}
		}

		/// <summary>
		/// Builds the base names offered for the current fee and table and writes the matching
		/// descriptions into remarks by position. It has a side effect: each returned name that
		/// m_varList does not find for m_nSPID is added, so formulas built from these names pass
		/// CheckFormula's lookup. Unknown fee names give an empty list under TAB2 and 数量 plus 费率
		/// under TAB3.
		/// </summary>
		private StringCollection GetUsableCalBase(ref StringCollection remarks)
		{
			StringCollection calBase = new StringCollection();
			// Clearing the caller's collection keeps descriptions from an earlier call from
			// shifting the index pairing with the new names.
			remarks.Clear();

			if ( m_tabTag == TREEITEMDATA.TREEITEM_TAB2 )
			{
				switch( m_feeName )
				{
					case "建筑安装工程费":

						// Names and descriptions here are four each, so every row gets a
						// description.
						calBase.AddRange( new string[] {"直接工程费", "间接费", "计划利润", "税金" } );
						remarks.AddRange( new string[] {"表示概预算直接工程费", "间接费", "表示计划利润", "表示税金" } );
						break;
						
					case "直接工程费":
						
						// Sixteen names but only three descriptions, so from 人工费 onward the rows
						// show no description.
						calBase.AddRange( new string[] {"直接费", "其他直接费", "现场经费",
														   "人工费", "技工费", "普工费", "成建制普工费", "技工总工日","普工总工日",
														   "成建制普工总工日", "材料费", "主要材料费", "辅助材料费",
														   "国内主要材料费考虑税率", "国外主要材料费", "机械使用费" } );
						
						remarks.AddRange( new string[] {"直接费", "其他直接费", "现场经费" } );

						break;
						
					case "直接费":
						
						calBase.AddRange( new string[] {"人工费", "材料费", "机械使用费",
														   "技工费", "普工费", "成建制普工费", "技工总工日","普工总工日", "成建制普工总工日",
														   "主要材料费", "辅助材料费", "国内主要材料费考虑税率", "国外主要材料费"} );

						remarks.AddRange( new string[] { "全部人工费的总和", "主要材料费和辅助材料费的总和", "机械使用费",
														   "技工人工费", "非成建制普工人工费", "成建制普工人工费", "技工工日", "非成建制普工工日", "成建制普工工日",
														   "主要材料费", "辅助材料费", "进入税金计费基础的主要材料费", "国外主要材料费"} );
						break;
					case "人工费":
						
						// The names list 成建制普工费 before 普工费, and the descriptions follow that same
						// order, so the pairing stays correct.
						calBase.AddRange( new string[] { "技工费", "成建制普工费", "普工费", 
														   "技工总工日", "普工总工日", "成建制普工总工日" } );

						remarks.AddRange( new string[] {"技工人工费", "成建制普工人工费", "非成建制普工人工费",
														   "技工工日", "非成建制普工工日", "成建制普工工日" } );
						break;
					case "技工费":
						calBase.AddRange( new string[] {"技工总工日"} );
						remarks.AddRange( new string[] {"技工工日"} );
						break;
					case "成建制普工费":

						calBase.AddRange( new string[] {"成建制普工总工日"} );
						remarks.AddRange( new string[] {"成建制普工工日"} );
						break;
					case "普工费":
						
						calBase.AddRange( new string[] {"普工总工日"} );
						remarks.AddRange( new string[] {"非成建制普工工日"} );
						break;
					case "材料费":
						
						calBase.AddRange( new string[] {"主要材料费", "辅助材料费",
														   "国内主要材料费考虑税率", "国外主要材料费",
														   "辅助材料费国内材料", "辅助材料费国外材料",  "国内主要材料费",
														   "国内主要材料仅计算不考虑税率部分" } );

						remarks.AddRange( new string[] {"主要材料费", "辅助材料费",
														   "进入税金计算基础的国内主要材料费", "引进的主要材料费",
														   "国内主要材料引起的辅助材料费", "引进材料引起的辅助材料费",  "国内主要材料费", "不进入税金计算基础的国内主要材料费"} );
						
						break;
					case "主要材料费":
						calBase.AddRange( new string[] {"国内主要材料费考虑税率",
														   "国外主要材料费", "国内主要材料费",
														   "国内主要材料仅计算不考虑税率部分" } );
						
						remarks.AddRange( new string[] {"进入税金计算基础的主要材料费", "引进的主要材料费",  "国内主要材料费", "不进入税金计算基础的国内主要材料费"} );
						
						break;

					case "辅助材料费":
						
						calBase.AddRange( new string[] {"辅助材料费国内材料",
														   "辅助材料费国外材料",
														   "国内主要材料费考虑税率", "国外主要材料费",  "国内主要材料费",
														   "国内主要材料仅计算不考虑税率部分" } );

						remarks.AddRange( new string[] {"国内主要材料引起的辅助材料费", "引进材料引起的辅助材料费",
														   "进入税金计算基础的主要材料费", "引进的主要材料费",  "国内主要材料费", "不进入税金计算基础的国内主要材料费"} );
						break;

					case "辅助材料费(国内材料)":
						
						calBase.AddRange( new string[] {"国内主要材料费", "国内主要材料费考虑税率", "国外主要材料费",  "国内主要材料费", "国内主要材料仅计算不考虑税率部分" } );
						remarks.AddRange( new string[] {"国内主要材料费", "进入税金计算基础的主要材料费", "引进的主要材料费",  "国内主要材料费", "不进入税金计算基础的国内主要材料费"} );

						break;

					case "辅助材料费(国外材料)":
						
						calBase.AddRange( new string[] {"国外主要材料费"} );
						remarks.AddRange( new string[] {"引进的主要材料费"} );

						break;
						
					case "机械使用费":
					
						calBase.AddRange( new string[] {"机械使用费"} );
						remarks.AddRange( new string[] {"机械使用费"} );

						break;
						
					case "其他直接费":
						
						calBase.AddRange( new string[] { "冬雨季施工增加费", "夜间施工增加费", "工程干扰费", "特殊地区施工增加费",
														   "新技术培训费", "仪器仪表使用费", "生产工具用具使用费", "工程车辆使用费",
														   "工地器材搬运费", "流动施工津贴", "人工费差价", "工程点交场地清理费",
														   "施工生产用水电蒸汽费","增项一","增项二" } );

						break;
						
					case "冬雨季施工增加费":

						calBase.AddRange( new string[] { "技工冬季增加费工日合计", "普工冬季增加费工日合计", "成建制普工冬季增加费工日合计",
														   "技工费率值", "普工费率值", "成建制普工费率值", "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );

						remarks.AddRange( new string[] { "考虑冬雨季施工的技工工日", "考虑冬雨季施工的非成建制普工工日",
														   "考虑冬雨季施工的成建制普工工日",
														   "技工单价", "非成建制普工单价",
														   "成建制普工单价", "技工工日", "非成建制普工工日",
														   "成建制普工工日", "冬雨季施工增加费费率"} );
						break;
						
					case "夜间施工增加费":

						calBase.AddRange( new string[] { "技工夜间增加费工日合计", "普工夜间增加费工日合计", "成建制普工夜间增加费工日合计",
														   "技工费率值", "普工费率值", "成建制普工费率值", "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );

						remarks.AddRange( new string[] { "考虑夜间施工的技工工日", "考虑夜间施工的非成建制普工工日",
														   "考虑夜间施工的成建制普工工日",
														   "技工单价", "非成建制普工单价",
														   "成建制普工单价", "技工工日", "非成建制普工工日",
														   "成建制普工工日", "夜间施工增加费费率"} );
						break;
						
					case "工程干扰费":

						calBase.AddRange( new string[] { "技工城市干扰费工日合计", "普工城市干扰费工日合计", "成建制普工城市干扰费工日合计",
														   "技工费率值", "普工费率值", "成建制普工费率值", "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );

						remarks.AddRange( new string[] { "考虑施工干扰的技工工日", "考虑施工干扰的非成建制普工工日",
														   "考虑施工干扰的成建制普工工日",
														   "技工单价", "非成建制普工单价",
														   "成建制普工单价", "技工工日", "非成建制普工工日",
														   "成建制普工工日", "工程干扰费费率"} );
						break;
						
					case "特殊地区施工增加费":

						calBase.AddRange( new string[] { "技工特殊地区增加费工日合计", "普工特殊地区增加费工日合计", "成建制普工特殊地区增加费工日合计",
														   "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );

						remarks.AddRange( new string[] { "在特殊地区施工的技工工日", "在特殊地区施工的非成建制普工工日",
														   "在特殊地区施工的成建制普工工日",
														   "技工工日", "非成建制普工工日",
														   "成建制普工工日", "特殊地区施工增加费费率"} );
						break;
						
					case "新技术培训费":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "新技术培训费费率"} );
						break;
						
					case "仪器仪表使用费":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "仪器仪表使用费费率"} );
						break;
						
					case "生产工具用具使用费":

						calBase.AddRange( new string[] { "生产工具用具使用费技工", "生产工具用具使用费普工" } );

						// An explicit empty description list; both names appear without a
						// description.
						remarks.AddRange( new string[] {} );
						break;
						
					case "生产工具用具使用费(技工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "生产工具用具使用费费率"} );
						break;

					case "生产工具用具使用费(普工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "生产工具用具使用费费率"} );
						break;
						
					case "工程车辆使用费":
						
						// No descriptions are added for this case, so each of the three sub-item
						// names appears alone.
						calBase.AddRange( new string[] { "工程车辆使用费技工", "工程车辆使用费普工", "工程车辆使用费成建制普工" } );

						break;
						
					case "工程车辆使用费(技工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "工程车辆使用费费率"} );
						break;
						
					case "工程车辆使用费(普工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "工程车辆使用费费率"} );
						break;
						
					case "工程车辆使用费(成建制普工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "工程车辆使用费费率"} );
						break;
						
					case "工地器材搬运费":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值",
														   "普工费率值", "费率"} );

						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "工地器材搬运费费率"} );
						break;
						
					case "流动施工津贴":
						
						// Six names against four descriptions: 费率 pairs with 流动施工津贴单价, and the two
						// sub-item names show without a description.
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率",
														   "流动施工津贴技工", "流动施工津贴普工" } );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "流动施工津贴单价" } );
						break;
						
					case "流动施工津贴(技工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "流动施工津贴单价" } );
						break;

					case "流动施工津贴(普工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "流动施工津贴单价" } );
						break;
						
					case "流动施工津贴(成建制普工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "流动施工津贴单价" } );
						break;
						
					case "人工费差价":
						
						calBase.AddRange( new string[] { "人工费差价技工", "人工费差价普工", "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						break;
						
					case "人工费差价(技工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工人工费差价单价" } );
						break;
						
					case "人工费差价(普工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "普工人工费差价单价" } );
						break;
						
					case "工程点交、场地清理费":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",
														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "工地点交、场地清理费费率" } );
						break;

					case "施工生产用水电蒸汽费":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "施工生产用水电蒸汽费费率"} );
						break;

					case "增项一":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价"} );
						break;

					case "增项二":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价"} );
						break;
						
					case "现场经费":
						
						// The six sub-item names match the terms that GetDefaultFormula's 现场经费
						// formula adds together.
						calBase.AddRange( new string[] { "临时设施费技工",
														   "现场管理费技工", "临时设施费普工", "现场管理费普工",
														   "临时设施费成建制普工", "现场管理费成建制普工"} );

						break;
						
					case "临时设施费":

						calBase.AddRange( new string[] { "临时设施费技工", "临时设施费普工", "临时设施费成建制普工"} );

						break;
						
					case "临时设施费(技工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "临时设施费费率"} );
						break;
						
					case "临时设施费(普工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "临时设施费费率"} );
						break;
						
					case "临时设施费(成建制普工)":

						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "临时设施费费率"} );
						break;

					case "现场管理费":
						
						calBase.AddRange( new string[] { "现场管理费技工", "现场管理费普工", "现场管理费成建制普工"} );

						break;
						
					case "现场管理费(技工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "现场管理费费率"} );
						break;
						
					case "现场管理费(普工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "现场管理费费率"} );
						break;
						
					case "现场管理费(成建制普工)":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "现场管理费费率"} );
						break;
						
					case "间接费":
						
						calBase.AddRange( new string[] { "企业管理费", "财务费" } );
						break;
						
					case "企业管理费":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "企业管理费费率"} );
						break;
						
					case "财务费":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "财务费费率"} );
						break;
						
					case "计划利润":
						
						calBase.AddRange( new string[] { "技工总工日", "普工总工日", "成建制普工总工日", "技工费率值", "成建制普工费率值", "普工费率值", "费率"} );
						remarks.AddRange( new string[] { "技工工日", "非成建制普工工日",
														   "成建制普工工日",

														   "技工单价", "成建制普工单价",
														   "非成建制普工单价", "计划利润率"} );
						break;
						
					case "税金":

						calBase.AddRange( new string[] { "直接工程费", "间接费", "计划利润", "国内主要材料仅计算不考虑税率部分", "费率"} );
						break;
						
					// Unlisted TAB2 fee names add nothing, which leads Load to disable Insert.
					default:
						break;
				}
				
			}
			else if ( m_tabTag == TREEITEMDATA.TREEITEM_TAB3 )
			{
				switch( m_feeName )
				{
					case "建设用地及综合赔补费": case "研究试验费": case "勘察设计费":
						calBase.AddRange( new string[] { "数量", "费率"} );
						remarks.AddRange( new string[] { "数量", "费率"} );
						break;

					case "生产准备费":
						calBase.AddRange( new string[] { "数量", "单价"} );
						remarks.AddRange( new string[] { "数量", "单价"} );
						break;

					case "供电贴费":
						calBase.AddRange( new string[] { "数量", "费率"} );
						remarks.AddRange( new string[] { "数量", "费率"} );
						break;

					case "施工队伍调遣费":
						calBase.AddRange( new string[] { "技工调遣费", "成建制普工调遣费"} );
						remarks.AddRange( new string[] { "技工调遣费", "成建制普工调遣费"} );
						break;

					case "技工调遣费": case "成建制普工调遣费":
						calBase.AddRange( new string[] { "数量", "单价"} );
						remarks.AddRange( new string[] { "数量", "单价"} );
						break;
						
					case "大型施工机械调遣费":
						calBase.AddRange( new string[] { "大型机械总吨位", "数量", "单价"} );
						remarks.AddRange( new string[] { "大型机械总吨位", "数量", "单价"} );
						break;

					case "定额编制管理费":
						calBase.AddRange( new string[] { "建筑安装工程费", "国内主要材料费转设备", "数量", "费率"} );
						remarks.AddRange( new string[] { "建筑安装工程费", "国内主要材料费转设备", "数量", "费率"} );
						break;

					// This fee gets neither names nor descriptions, so its list is empty.
					case "建设期投资贷款利息":
						break;

					case "建设单位管理费":
						calBase.AddRange( new string[] { "工程费", "费率计算百分比", "费率"} );
						remarks.AddRange( new string[] { "工程费", "费率计算百分比", "费率"} );
						break;

					case "工程质量监督费":
						calBase.AddRange( new string[] { "建筑安装工程费", "国内主要材料费转设备", "费率", "数量"} );
						remarks.AddRange( new string[] { "建筑安装工程费", "国内主要材料费转设备", "费率", "数量"} );
						break;

					case "工程监理费":
						calBase.AddRange( new string[] { "设计监理费", "施工监理费", "工程费", "费率"} );
						remarks.AddRange( new string[] { "设计监理费", "施工监理费", "工程费", "费率"} );
						// With the 施工监理费按新标准 flag set, six more names are appended. 费率 then
						// appears twice in the list, because the first group already contains it.
						if( m_varList.GetBoolValue("施工监理费按新标准", m_nSPID) )
						{
							calBase.AddRange( new string[] { "施工监理服务收费基价", "专业调整系数", "工程复杂程度调整系数", "高程调整系数", "数量", "费率"} );
							remarks.AddRange( new string[] { "施工监理服务收费基价", "专业调整系数", "工程复杂程度调整系数", "高程调整系数", "数量", "费率"} );
						}
						break;

					case "工程监理费(设计)": case "工程监理费(施工)": case "工程监理费（设计）": case "工程监理费（施工）":
					case "工程监理费设计": case "工程监理费施工": case "设计监理费": case "施工监理费":
						calBase.AddRange( new string[] { "工程费", "费率"} );
						remarks.AddRange( new string[] { "工程费", "费率"} );
						if( m_varList.GetBoolValue("施工监理费按新标准", m_nSPID) )
						{
							calBase.AddRange( new string[] { "施工监理服务收费基价", "专业调整系数", "工程复杂程度调整系数", "高程调整系数", "数量", "费率"} );
							remarks.AddRange( new string[] { "施工监理服务收费基价", "专业调整系数", "工程复杂程度调整系数", "高程调整系数", "数量", "费率"} );
						}
						break;

					case "运土费":
						calBase.AddRange( new string[] { "数量", "费率"} );
						remarks.AddRange( new string[] { "数量", "费率"} );
						break;
					
					case "施工项目承包费":
						calBase.AddRange( new string[] { "建筑安装工程费", "主要材料费", "费率"} );
						remarks.AddRange( new string[] { "建筑安装工程费", "主要材料费", "费率"} );
						break;
					
					// Unknown TAB3 fee names still get 数量 and 费率.
					default:
						calBase.AddRange( new string[] { "数量", "费率"} );
						remarks.AddRange( new string[] { "数量", "费率"} );
						break;
				}
			}

			// Registers each offered name that the list lacks for this ID. It is added as a double
			// with value 0, and names already present keep their values.
			StringEnumerator calBaseEnum = calBase.GetEnumerator();
			while(calBaseEnum.MoveNext())
			{
				string varName = calBaseEnum.Current;

				if ( !m_varList.Find(varName, m_nSPID) )
				{
					m_varList.Add(varName, 0, DataType.DATATYPE_DOUBLE, m_nSPID);
				}
			}
			
			return calBase;
		}

		/// <summary>
		/// Static, so other code can get the standard formula without opening the dialog. The
		/// result starts as 费率, which unknown TAB2 names and TAB3's 建设期投资贷款利息 keep. Unknown TAB3
		/// names get 数量*费率. Several cases read boolean flags from varList for nSPID to choose
		/// between two variants.
		/// </summary>
		public static string GetDefaultFormula(string feeName, int nSPID, TREEITEMDATA tabTag, GlobalVariantList varList)
		{
			string retValue = "费率";
			// The category code is read up front but only the 仪器仪表使用费 case uses it.
			int cat = varList.GetIntValue("工程归类码", nSPID);

			if ( tabTag == TREEITEMDATA.TREEITEM_TAB2 )
			{
				switch( feeName )
				{
					case "建筑安装工程费":
						// Parent fees are written as the sum of their child fees' names, so their
						// values come from the child formulas.
						retValue = "直接工程费+间接费+计划利润+税金";
						break;
					case "直接工程费":
						retValue = "直接费+其他直接费+现场经费";
						break;
					case "直接费":
						retValue = "人工费+材料费+机械使用费";
						break;
					case "人工费":
						// In the two-part form the 技工费 part comes before the comma. Here the 普工费
						// part adds both 普工 kinds.
						retValue = "技工费,成建制普工费+普工费";
						break;
					case "技工费":
						// A 0 part means the fee contributes nothing to that column; 技工费 fills
						// only the 技工费 part.
						retValue = "技工总工日*费率,0";
						break;
					case "成建制普工费":
						retValue = "0,成建制普工总工日*费率";
						break;
					case "普工费":
						retValue = "0,普工总工日*费率";
						break;
					case "材料费":
						retValue = "主要材料费+辅助材料费";
						break;
					case "主要材料费":
						retValue = "国内主要材料费 + 国外主要材料费";
						break;
					case "辅助材料费":
						retValue = "辅助材料费国内材料+辅助材料费国外材料";
						break;
					case "辅助材料费(国内材料)":
						retValue = "国内主要材料费*费率";
						break;
					case "辅助材料费(国外材料)":
						retValue = "国外主要材料费*费率";
						break;
					case "机械使用费":
						retValue = "机械使用费";
						break;
					case "其他直接费":
						retValue = "冬雨季施工增加费+夜间施工增加费+工程干扰费+特殊地区施工增加费+新技术培训费+仪器仪表使用费+生产工具用具使用费+工程车辆使用费+工地器材搬运费+流动施工津贴+人工费差价+工程点交场地清理费+施工生产用水电蒸汽费+增项一+增项二";
						break;
					case "冬雨季施工增加费":
						// With the control flag set, the formula uses total man-days times an
						// adjustment factor; otherwise it uses the separately entered winter
						// man-day totals. 夜间施工增加费, 工程干扰费 and 特殊地区施工增加费 follow the same pattern.
						if( varList.GetBoolValue("冬雨季施工增加费控制", nSPID) )
							retValue = "技工总工日*技工费率值*冬雨季施工增加费调整系数*费率,(普工总工日*普工费率值+成建制普工总工日*成建制普工费率值)*冬雨季施工增加费调整系数*费率";
						else
							retValue = "(技工冬季增加费工日合计*技工费率值)*费率,(普工冬季增加费工日合计*普工费率值+成建制普工冬季增加费工日合计*成建制普工费率值)*费率";
						break;
					case "夜间施工增加费":
						if( varList.GetBoolValue("夜间施工增加费控制", nSPID) )
							retValue = "(技工总工日*技工费率值)*夜间施工增加费调整系数*费率,(普工总工日*普工费率值+成建制普工总工日*成建制普工费率值)*夜间施工增加费调整系数*费率";
						else
							retValue = "(技工夜间增加费工日合计*技工费率值)*费率,(普工夜间增加费工日合计*普工费率值+成建制普工夜间增加费工日合计*成建制普工费率值)*费率";
						break;
					case "工程干扰费":
						if( varList.GetBoolValue("工程干扰费控制", nSPID) )
							retValue = "(技工总工日*技工费率值)*工程干扰费调整系数*费率,(普工总工日*普工费率值+成建制普工总工日*成建制普工费率值)*工程干扰费调整系数*费率";
						else
							retValue = "(技工城市干扰费工日合计*技工费率值)*费率,(普工城市干扰费工日合计*普工费率值+成建制普工城市干扰费工日合计*成建制普工费率值)*费率";
						break;
					case "特殊地区施工增加费":
						if( varList.GetBoolValue("特殊地区施工增加费控制", nSPID) )
							retValue = "技工总工日*特殊地区施工增加费调整系数*费率,(普工总工日+成建制普工总工日)*特殊地区施工增加费调整系数*费率";
						else
							retValue = "技工特殊地区增加费工日合计*费率,(普工特殊地区增加费工日合计+成建制普工特殊地区增加费工日合计)*费率";
						break;
					case "新技术培训费":
						retValue = "技工费*费率,0";
						break;
					case "仪器仪表使用费":
						// Chooses by category code: cat 105 gives 1*费率, cat 204 gives 数量_基站 *
						// 费率_基站, and any code not listed gives an empty string.
						switch( cat )
						{
							case 101:
							case 107:
							case 109:
							case 110:
								retValue = "技工费*费率";
								break;
							case 102:case 103:case 104:case 106:case 108:
								retValue = "数量_24芯以下*费率_24芯以下 + 数量_24芯以上 * 费率_24芯以上";
								break;
							case 105:
								retValue = "1*费率";
								break;
							case 201:case 202:
								retValue = "数量_市话局 * 费率_市话局 + 数量_长途局 * 费率_长途局";
								break;
							case 203:case 205:case 209:case 210:case 212:
								retValue = "数量_终端站*费率_终端站 + 数量_分路站*费率_分路站 + 数量_中继站*费率_中继站";
								break;
							case 207:case 208:
								retValue = "数量_天线直径6m以下 * 费率_天线直径6m以下 + 数量_天线直径8m以下 * 费率_天线直径8m以下 + 数量_天线直径13m以下 * 费率_天线直径13m以下 + 数量_天线直径20m以下 * 费率_天线直径20m以下+ 数量_天线直径30m以下 * 费率_天线直径30m以下";
								break;
							case 204:case 206:
								retValue = "数量_基站 * 费率_基站";
								break;
							case 211:
								retValue = "数量_终端站*费率_终端站 + 数量_光放站 * 费率_光放站";
								break;
							default:
								retValue = "";
								break;
						}
						break;
					case "生产工具用具使用费":
						// The comma puts the 技工 sub-item in the first part and the 普工 sub-item in
						// the second.
						retValue = "生产工具用具使用费技工,生产工具用具使用费普工";
						break;
					case "生产工具用具使用费(技工)":
						retValue = "技工费*费率,0";
						break;
					case "生产工具用具使用费(普工)":
						retValue = "0,(普工费+成建制普工费)*费率";
						break;
					case "工程车辆使用费":
						retValue = "工程车辆使用费技工,工程车辆使用费普工+工程车辆使用费成建制普工";
						break;
					case "工程车辆使用费(技工)":
						retValue = "技工费*费率,0";
						break;
					case "工程车辆使用费(普工)":
						retValue = "0,普工费*费率";
						break;
					case "工程车辆使用费(成建制普工)":
						retValue = "0,成建制普工费*费率";
						break;
					case "工地器材搬运费":
						retValue = "技工费*费率,0";
						break;
					case "流动施工津贴":
						retValue = "流动施工津贴技工,流动施工津贴普工 + 流动施工津贴成建制普工";
						break;
					case "流动施工津贴(技工)":
						retValue = "技工总工日*费率,0";
						break;
					case "流动施工津贴(普工)":
						// The flag only adds the 普工流动施工津贴调整系数 factor; the 技工费 part stays 0 either
						// way.
						if( varList.GetBoolValue("普工流动施工津贴控制", nSPID) )
							retValue = "0,普工总工日*普工流动施工津贴调整系数*费率";
						else
							retValue = "0,普工总工日*费率";
						break;
					case "流动施工津贴(成建制普工)":
						retValue = "0,成建制普工总工日*费率";
						break;
					case "人工费差价":
						retValue = "人工费差价技工,人工费差价普工";
						break;
					case "人工费差价(技工)":
						retValue = "技工总工日*费率,0";
						break;
					case "人工费差价(普工)":
						retValue = "0,(普工总工日+成建制普工总工日)*费率";
						break;
					case "工程点交、场地清理费":
						retValue = "技工费*费率,0";
						break;
					case "施工生产用水电蒸汽费":
						retValue = "技工费*费率,0";
						break;
					case "增项一":
						retValue = "1*费率,0";
						break;
					case "增项二":
						retValue = "1*费率,0";
						break;
					case "现场经费":
						retValue = "临时设施费技工+现场管理费技工,临时设施费普工+现场管理费普工+临时设施费成建制普工+现场管理费成建制普工";
						break;
					case "临时设施费":
						retValue = "临时设施费技工,临时设施费普工+临时设施费成建制普工";
						break;
					case "临时设施费(技工)":
						retValue = "技工费*费率,0";
						break;
					case "临时设施费(普工)":
						retValue = "0,普工费*费率";
						break;
					case "临时设施费(成建制普工)":
						retValue = "0,成建制普工费*费率";
						break;
					case "现场管理费":
						retValue = "现场管理费技工,现场管理费普工+现场管理费成建制普工";
						break;
					case "现场管理费(技工)":
						retValue = "技工费*费率,0";
						break;
					case "现场管理费(普工)":
						retValue = "0,普工费*费率";
						break;
					case "现场管理费(成建制普工)":
						retValue = "0,成建制普工费*费率";
						break;
					case "间接费":
						retValue = "企业管理费+财务费";
						break;
					case "企业管理费":
						retValue = "技工费*费率,0";
						break;
					case "财务费":
						retValue = "技工费*费率,0";
						break;
					case "计划利润":
						retValue = "技工费*费率,普工费*费率";
						break;
					case "税金":
						// With 包工包料 set, only the 不考虑税率 part of domestic main material cost is
						// subtracted from the taxable base; otherwise all domestic main material
						// cost is subtracted.
						if( varList.GetBoolValue("包工包料", nSPID) )
							retValue = "(直接工程费+间接费+计划利润-国内主要材料仅计算不考虑税率部分)*费率";
						else
							retValue = "(直接工程费+间接费+计划利润-国内主要材料费)*费率";
						break;
					default:
						break;
				}
			}
			else if ( tabTag == TREEITEMDATA.TREEITEM_TAB3 )
			{
				switch( feeName )
				{
					case "建设用地及综合赔补费":
						retValue = "数量*费率";
						break;

					case "研究试验费":
						retValue = "数量*费率";
						break;

					case "勘察设计费":
						retValue = "数量*费率";
						break;

					case "生产准备费":
						// The 0.6 factor is fixed in the formula text, so 数量 10 and 单价 100
						// evaluate to 600.
						retValue = "数量*0.6*单价";
						break;

					case "供电贴费":
						retValue = "数量*费率";
						break;

					case "施工队伍调遣费":
						retValue = "技工调遣费 + 成建制普工调遣费";
						break;

					case "技工调遣费":
						// Doubled unless the single-trip flag is set: 数量 5 and 单价 200 give 1000
						// for one way and 2000 by default.
						if( varList.GetBoolValue("施工队伍调遣费按单程计算", nSPID) )
							retValue = "数量*单价";
						else
							retValue = "数量*单价*2";
						break;

					case "成建制普工调遣费":
						if( varList.GetBoolValue("施工队伍调遣费按单程计算", nSPID) )
							retValue = "数量*单价";
						else
							retValue = "数量*单价*2";
						break;

					case "大型施工机械调遣费":
						if( varList.GetBoolValue("大型施工机械调遣费按单程处理", nSPID) )
							retValue = "大型机械总吨位*数量*单价";
						else
							retValue = "大型机械总吨位*数量*单价*2";
						break;

					case "定额编制管理费":
						if( varList.GetBoolValue("考虑电光缆设备费", nSPID) )
							retValue = "(建筑安装工程费+国内主要材料费转设备)*费率*数量";
						else
							retValue = "建筑安装工程费*费率*数量";
						break;

					case "建设期投资贷款利息":
						break;

					case "建设单位管理费":
						// 工程费 1000000, 费率 0.02 and 费率计算百分比 1 evaluate to 1000000*0.02*1*0.5 =
						// 10000.
						retValue = "工程费*费率*费率计算百分比*0.5";
						break;

					case "工程质量监督费":
						if( varList.GetBoolValue("考虑电光缆设备费", nSPID) )
							retValue = "(建筑安装工程费+国内主要材料费转设备)*费率*数量";
						else
							retValue = "建筑安装工程费*费率*数量";
						break;

					case "工程监理费":
						retValue = "设计监理费+施工监理费";
						break;

					case "工程监理费(设计)": case "工程监理费（设计）": case "工程监理费设计": case "设计监理费":
						// The flag is negated: without the new standard the formula is 工程费*费率, and
						// with it 数量*费率.
						if( !varList.GetBoolValue("施工监理费按新标准", nSPID) )
							retValue = "工程费*费率";
						else
							retValue = "数量*费率";
						break;
					case "工程监理费(施工)": case "工程监理费（施工）": case "工程监理费施工": case "施工监理费":
						if( !varList.GetBoolValue("施工监理费按新标准", nSPID) )
							retValue = "工程费*费率";
						else
							retValue = "施工监理服务收费基价*专业调整系数*工程复杂程度调整系数*高程调整系数*费率";
						break;

					case "运土费":
						retValue = "数量*费率";
						break;

					case "施工项目承包费":
						// Also negated: without 包工包料 the main material cost is taken out of the
						// base before applying the rate.
						if( !varList.GetBoolValue("包工包料", nSPID) )
							retValue = "(建筑安装工程费-主要材料费)*费率";
						else
							retValue = "建筑安装工程费 * 费率";
						break;
					default:
						retValue = "数量*费率";
						break;
				}
			}

			return retValue;
		}



		/// <summary>
		/// Replaces the current selection in the formula box with textInsert, or inserts at the
		/// caret when nothing is selected, then places the caret right after the inserted text. For
		/// example, with text A+B, B selected (start 2, length 1) and textInsert C, begin is A+,
		/// end is empty, the result is A+C and the caret lands at 3.
		/// </summary>
		private void InsertText(string textInsert)
		{
			try
			{
				string selectText = textBox_Formula.SelectedText;
				int iSelectionStart = textBox_Formula.SelectionStart;
				int selectionSize = selectText.Length;
				string beginText = textBox_Formula.Text.Substring(0, iSelectionStart);
				
				// Starting after the selection drops the selected characters, so they are replaced
				// rather than kept.
				string endText = textBox_Formula.Text.Substring(iSelectionStart + selectionSize);
				
				// Assigning Text resets the selection, which is why the start position was saved
				// beforehand.
				textBox_Formula.Text = beginText + textInsert + endText;

				// The clicked button holds focus, so the box is focused before Select places the
				// caret in it.
				textBox_Formula.Focus();
				textBox_Formula.Select(iSelectionStart + textInsert.Length, 0);
		
			}
			catch(Exception)
			{
				// Any exception during the splice is caught and reported, asking the user to type
				// the text by hand instead.
				MessageBox.Show(this, "该错误由于微软98系统错误造成！请使用手工方式插入文本！", GlobalVariant.TitleString);
			}
		}

		/// <summary>
		/// Inserts only the name column of the selected row; the description is never inserted.
		/// </summary>
		private void button_Insert_Click(object sender, System.EventArgs e)
		{
			if ( listView1.SelectedItems.Count == 0 )
			{
				return;
			}
			
			InsertText(listView1.SelectedItems[0].Text);
		}

		/// <summary>
		/// Validates the whole formula box. Under TAB3 the text is checked as one expression.
		/// Otherwise FormulaParser.Split separates the two-part form. A null first part fails with
		/// no message, and a null second part is accepted as the single-expression form.
		/// </summary>
		private bool DoCheckFormula(string formulaStr)
		{
			if ( m_tabTag == TREEITEMDATA.TREEITEM_TAB3 )
			{
				return CheckFormula(formulaStr);
			}

			string str1, str2;
			FormulaParser.Split(formulaStr, out str1, out str2);
			if( str1 == null)
			{
				return false;
			}

			// The && stops at the first failing part, so at most one error message is shown.
			return CheckFormula(str1) && (str2 == null || CheckFormula(str2));
		}

		/// <summary>
		/// Parses one expression, then confirms every variable it uses. A parse error shows the
		/// parser's ErrorInfo. Any other name must be readable from m_varList for m_nSPID, and an
		/// exception from GetValue counts as a missing variable. Checking stops at the first
		/// missing name and returns false.
		/// </summary>
		private bool CheckFormula(string formula)
		{
			FormulaParser formulaParser = new FormulaParser(formula);

			if ( formulaParser.Parse() == FormulaParser.ParseStatusEnum.PARSE__ERROR )
			{
				MessageBox.Show(this, formulaParser.ErrorInfo+",请编辑公式", GlobalVariant.TitleString,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			StringEnumerator formulaEnum = formulaParser.Variables.GetEnumerator();
			bool IsAllValid = true;
			while(formulaEnum.MoveNext())
			{
				string varName = formulaEnum.Current;
				// These names are exempt from the lookup and always pass, whatever the variable
				// list holds.
				if( varName == "费率" || varName == "普工费" || varName == "技工费" || varName == "成建制普工费" || varName == "单价" || varName == "{子项合计}" )
				{
					continue;
				}
				// 数量 is exempt only under TAB3; a TAB2 formula using 数量 must find it in the
				// variable list.
				if ( m_tabTag == TREEITEMDATA.TREEITEM_TAB3 && varName == "数量" )
				{
					continue;
				}
				try
				{
					// The value is discarded; only whether the lookup throws matters.
					m_varList.GetValue(varName, m_nSPID);
				}
				catch(Exception)
				{
					MessageBox.Show(this, "找不到变量 ["+varName+"] ,请编辑公式", GlobalVariant.TitleString,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					IsAllValid = false;
					break;
				}
			}

			return IsAllValid;
		}

		/// <summary>
		/// Reports success only. On failure, CheckFormula has already shown its own message, or
		/// none if Split returned no first part.
		/// </summary>
		private void button_Check_Click(object sender, System.EventArgs e)
		{
			if ( DoCheckFormula(textBox_Formula.Text) )
			{
				MessageBox.Show(this, "计算公式合法！", GlobalVariant.TitleString);
			}
		}

		/// <summary>
		/// Runs before the form closes: the button's DialogResult of OK starts the close, and
		/// Closing reads both flags set here. Enter reaches this handler too, because button_OK is
		/// the AcceptButton.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			bOKClicked = true;
			m_bCanClosed = DoCheckFormula(textBox_Formula.Text);
		}


		/// <summary>
		/// Vetoes the close only when OK was pressed and the check failed, so the user stays in the
		/// dialog to correct the formula.
		/// </summary>
		private void FormulaExpertDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !m_bCanClosed && bOKClicked )
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Escape reaches this handler too, as the CancelButton. Clearing bOKClicked lets Closing
		/// allow the close even after a failed OK.
		/// </summary>
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			bOKClicked = false;
		}

		/// <summary>
		/// Double-clicking a row does the same as the Insert button.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if ( listView1.SelectedItems.Count == 0 )
			{
				return;
			}
			
			InsertText(listView1.SelectedItems[0].Text);
		}

		/// <summary>
		/// Operators and brackets are inserted with a space on each side, so clicking + between 人工费
		/// and 材料费 gives 人工费 + 材料费.
		/// </summary>
		private void button_LB_Click(object sender, System.EventArgs e)
		{
			InsertText(" ( ");
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			InsertText(" + ");
		}

		private void button_Sub_Click(object sender, System.EventArgs e)
		{
			InsertText(" - ");
		}

		private void button_Mul_Click(object sender, System.EventArgs e)
		{
			InsertText(" * ");
		}

		private void button_Div_Click(object sender, System.EventArgs e)
		{
			InsertText(" / ");
		}

		private void button_RB_Click(object sender, System.EventArgs e)
		{
			InsertText(" ) ");
		}

		/// <summary>
		/// Deletes the selection, or one character before the caret, by sending a Backspace
		/// keystroke. SendKeys delivers to the focused control, and clicking this button took focus
		/// away from the formula box. The box is therefore refocused and its saved selection
		/// restored before sending, so the deletion happens where the user left the caret.
		/// </summary>
		private void button_Back_Click(object sender, System.EventArgs e)
		{
			if ( !textBox_Formula.Focused )
			{
				int startSel = textBox_Formula.SelectionStart;
				int lenSel = textBox_Formula.SelectionLength;
				textBox_Formula.Focus();
				textBox_Formula.SelectionStart = startSel;
				textBox_Formula.SelectionLength = lenSel;
			}
			// Must come after the focus change; otherwise the keystroke would go to this button
			// and the text would be unchanged.
			SendKeys.Send("{BACKSPACE}");
		}

		#endregion 对话框函数
	}
}
