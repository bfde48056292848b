/*
 * Lets the user edit three stored rate values, with help text loaded from an embedded RTF
 * resource. The constructor fills orgTable with this page's rows from the current fee bank, and
 * GetDataFromDB copies each matching row's rate into one of three float boxes. Typing in any box
 * sets bFloatEditChanged, which HaveChanged reports. SaveItemData writes the box values back into
 * orgTable and updates the database in one transaction. CancelChanges refills the boxes from
 * orgTable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Diagnostics;

namespace brareria
{
	public class JBudgetFeeCtrl_4 : JBudgetFeeCtrl
	{
		DataTable orgTable = null;
		CfgFloatEdit floatBox1;
		CfgFloatEdit floatBox2;
		CfgFloatEdit floatBox3;
		bool bFloatEditChanged = false;
		OleDbDataAdapter oleDbDataAdapter1 = null;

		private System.ComponentModel.IContainer components=null;

		public JBudgetFeeCtrl_4()
		{
			InitializeComponent();

			// 初始化成溶液，动态加载资源文件中的说明文本
			try
			{
				this.backgroundRTB.LoadFile(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("brareria.扩建工程及线路小工日调整.rtf"),
					RichTextBoxStreamType.RichText);
				string strSqlSelect = "Select ID,表名ID,名称,条件,费率值,基数,费率库ID from 费率表表二 where 表名ID=? and 费率库ID=?";
				oleDbDataAdapter1 = NorvaNia.Tool.GetRationDataAdapter(strSqlSelect);
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@表名ID", FeeBankInfo.FeeTableID("扩建工程及线路小工日调整"));
				oleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@费率库ID", FeeBankInfo.feeBankID);
				// The builder derives the update commands from this SELECT, so that Update in
				// SaveItemData can write orgTable back.
				OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
				this.orgTable = new DataTable();
				oleDbDataAdapter1.Fill(this.orgTable);
				GetDataFromDB();

			}
			catch(Exception exp)
			{
				// A failed load returns before the handlers are attached, so the page never counts
				// as changed and never saves over the stored rates.
				MessageBox.Show(exp.Message);
				return;
			}
			// Handlers are attached only after the boxes hold their stored values, so any
			// TextChanged raised while filling them is not counted as a user edit.
			this.floatBox1.TextChanged += new EventHandler(this.FeeCtrl4_FloatTextChanged);
			this.floatBox2.TextChanged += new EventHandler(this.FeeCtrl4_FloatTextChanged);
			this.floatBox3.TextChanged += new EventHandler(this.FeeCtrl4_FloatTextChanged);
		}

		public override void CancelChanges()
		{
			// 重新申请数据, 丢掉用户的更改
			this.GetDataFromDB();
			bFloatEditChanged = false;
		}
		/// <summary>
		/// Rows are matched by the name in column 2, and their rate in column 4 is cast to double.
		/// A null or non-double rate throws. Rows with other names are ignored. A name that is
		/// absent leaves its box at the designer text "70". If a name appears twice, the last row
		/// wins.
		/// </summary>
		private void GetDataFromDB()
		{
			foreach(DataRow dr in this.orgTable.Rows)
			{
				if(dr[2].Equals("全部扩建工程工日调整"))
				{
					this.floatBox1.SetDefaultValue((double)dr[4]);
				}
				else if(dr[2].Equals("通信线路工程总工日在100以下时"))
				{
					this.floatBox2.SetDefaultValue((double)dr[4]);
				}
				else if(dr[2].Equals("通信线路工程总工日在250以下时"))
				{
					this.floatBox3.SetDefaultValue((double)dr[4]);
				}
			}

		}

		void FeeCtrl4_FloatTextChanged(object sender, EventArgs e)
		{
			this.bFloatEditChanged = true;
		}
		public override bool HaveChanged()
		{
			if(!this.bFloatEditChanged)
			{
				return false;
			}
			Trace.WriteLine("Zhao,Lin : --------------------Changes occured in JBudgetFeeCtrl_4");
			return true;
		}		

		
		/// <summary>
		/// Only the three named rows get new values. If the update fails, the transaction is rolled
		/// back and the error form shows code 225, but the edited values stay in orgTable.
		/// </summary>
		public override void SaveItemData()
		{
			// write the values into database
			foreach(DataRow dr in this.orgTable.Rows)
			{
				if(dr[2].Equals("全部扩建工程工日调整"))
				{
					dr[4] = this.floatBox1.GetInputValue();
				}
				else if(dr[2].Equals("通信线路工程总工日在100以下时"))
				{
					dr[4] = this.floatBox2.GetInputValue();
				}
				else if(dr[2].Equals("通信线路工程总工日在250以下时"))
				{
					dr[4] = this.floatBox3.GetInputValue();
				}
			}

			// save the table to database
			OleDbTransaction Trans = null;
			try
			{
				NorvaNia.Tool.OpenRationConnection();
				Trans = NorvaNia.Tool.ConnectionRation.BeginTransaction();
				// The select command is bound to the open transaction before a new builder is
				// made, so the commands the builder derives run inside that transaction.
				oleDbDataAdapter1.SelectCommand.Transaction = Trans;
				OleDbCommandBuilder cb = new OleDbCommandBuilder(oleDbDataAdapter1);
				oleDbDataAdapter1.Update(this.orgTable);
				Trans.Commit();
			}
			catch(Exception e)
			{
				if(Trans != null)
				{
					Trans.Rollback();
				}
				CommonForm.ShowExceptionInfoForm(225, "扩建工程及线路小工日调整", e.Message);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)    {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.floatBox2 = new CfgFloatEdit();
			this.floatBox3 = new CfgFloatEdit();
			this.floatBox1 = new CfgFloatEdit();
			this.SuspendLayout();
			// 
			// floatBox2
			// 
			this.floatBox2.AutoSize = false;
			this.floatBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.floatBox2.Location = new System.Drawing.Point(248, 72);
			this.floatBox2.Name = "floatBox2";
			this.floatBox2.Size = new System.Drawing.Size(100, 16);
			this.floatBox2.TabIndex = 4;
			this.floatBox2.Text = "70";
			// 
			// floatBox3
			// 
			this.floatBox3.AutoSize = false;
			this.floatBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.floatBox3.Location = new System.Drawing.Point(248, 104);
			this.floatBox3.Name = "floatBox3";
			this.floatBox3.Size = new System.Drawing.Size(100, 16);
			this.floatBox3.TabIndex = 3;
			this.floatBox3.Text = "70";
			// 
			// floatBox1
			// 
			this.floatBox1.AutoSize = false;
			this.floatBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.floatBox1.Location = new System.Drawing.Point(248, 40);
			this.floatBox1.Name = "floatBox1";
			this.floatBox1.Size = new System.Drawing.Size(100, 16);
			this.floatBox1.TabIndex = 2;
			this.floatBox1.Text = "70";
			// 
			// JBudgetFeeCtrl_4
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.floatBox2,
                                                                          this.floatBox3,
                                                                          this.floatBox1,
                                                                          this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl_4";
			this.ResumeLayout(false);

		}

    }
}
