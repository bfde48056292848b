/*
 * Shows a panel that either creates a new single-project record or edits the current one,
 * depending on the TREEITEMDATA value passed to the constructor and kept in Tag. The constructor
 * picks the data adapters and fills m_dataSet, plus the template table in create mode.
 * GetFromDatabase loads designer names into the four person combo boxes and, in create mode, the
 * template list and default field values; in edit mode the Load handler copies the stored row into
 * the controls. UpdateDatabase writes the controls back into one row and saves it inside a
 * transaction, while OnRowUpdated puts the generated key into that row and into
 * GlobalVariant.m_nTempSPID. m_bInIniStep keeps the writer and checker handlers idle while
 * GetFromDatabase fills the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using QuameDex;
using NorvaNia;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 单项工程基本信息表（单项工程编辑器）
	/// </summary>
    public class TabControl_DirectCreateSP : panelBaseControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBox_SPName;
		private System.Windows.Forms.TextBox textBox_DesignNo;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_CheckerBudgetNO;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox_WriterBudgetNo;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox_SPNo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimePicker_WriteDate;
		private System.Windows.Forms.ListBox listBox_Wizard;
		private System.Windows.Forms.TextBox textBox_Remark;
		private System.Windows.Forms.Label label_Wizard;
		private System.Windows.Forms.Label label_Remark;
        private System.Windows.Forms.ComboBox comboBox_DesignRemark;
		private System.Windows.Forms.ComboBox comboBox_Designer;
		private System.Windows.Forms.ComboBox comboBox_Checker;
		private System.Windows.Forms.ComboBox comboBox_Writer;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Filled by the constructor. In edit mode Rows[0] is the record shown and saved; in create
        /// mode the -1 filter gives an empty table whose columns NewRow relies on.
        /// </summary>
        public DataSet m_dataSet = new DataSet(); // 数据集
        private OleDbDataAdapter m_dataAdapter = null; // 数据适配器
        /// <summary>
        /// Set and filled only in create mode. Row i of its table lines up with listBox_Wizard item
        /// i: column 0 is the template ID, column 1 the shown name and column 3 the remark.
        /// </summary>
        private OleDbDataAdapter m_dataAdapterWizard = null; //数据向导适配器
        private DataSet m_dataSetWizard = new DataSet(); //数据向导数据集
        /// <summary>
        /// Set by GetFromDatabase. The writer and checker handlers look up 概预算证号 here by 姓名, and
        /// they return early while it is still null.
        /// </summary>
        private DataTable m_dtDesigner = null;
		private System.Windows.Forms.ComboBox comboBox_MainDesigner;
		/// <summary>
		/// Stays true from construction until GetFromDatabase has filled the controls. While it is
		/// set, the writer and checker handlers do nothing, so filling the combos cannot overwrite
		/// the budget-number boxes.
		/// </summary>
		private bool			m_bInIniStep; //标识正在初始化

		/// <summary>
		/// 每次插入行之后，获取刚被插入行的自动编号键。
		/// </summary>
		/// <param name="sender">引起该事项的对象。</param>
		/// <param name="args">与该事件一起发送的 RowUpdatedEventArgs。</param>
		protected static void OnRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
		{
			// 仅当一个新行插入之后，才获取被插入行的键值。
			if (args.StatementType == StatementType.Insert)
			{
				// 获取用于连接当前 OleDbConnection 的 Command。
                OleDbDataAdapter x = sender as OleDbDataAdapter;
                // The identity query runs in the adapter's transaction, so it reads the key the
                // insert just generated in that transaction.
                OleDbCommand mycommand = Tool.GetProjectCommand("SELECT @@IDENTITY");
				mycommand.Transaction = x.SelectCommand.Transaction;
				// 获取已被插入的行的新自动编号键。
				GlobalVariant.m_nTempSPID = Convert.ToInt32(mycommand.ExecuteScalar());
				// 设置插入行的键值。
				args.Row[0] = GlobalVariant.m_nTempSPID;
			}
		}

		/// <summary>
		/// enumData decides the mode: Push_Root means create a new record, and any other value
		/// means edit the record with ID GlobalVariant.m_nCurrentSPID. Tag keeps the value for the
		/// other methods.
		/// </summary>
		public TabControl_DirectCreateSP(TREEITEMDATA enumData)
		{
			m_bInIniStep = true;
			InitializeComponent();
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();
			
			Text = "建立单项工程...";
            Tag = enumData;

			if(enumData == TREEITEMDATA.Push_Root)
			{
				// Fill builds the table's columns even when no row matches. The command builder in
				// UpdateDatabase and NewRow both depend on those columns.
				m_dataAdapter = Tool.GetProjectDataAdapter("Select * From 单项工程基本信息表 Where 单项工程ID=-1");
                // Only templates with 控制向导 = 0 are listed. GetFromDatabase clears this set and
                // fills it again.
                m_dataAdapterWizard = Tool.GetRationDataAdapter("Select * From 工程向导名称表 Where 控制向导 = 0");
				m_dataAdapterWizard.Fill(m_dataSetWizard,"工程向导名称表");
			}
			else
			{
				Text = "单项工程信息";
				// 首先，选出单项工程的数据信息
				m_dataAdapter = Tool.GetProjectDataAdapter(string.Format("Select * From 单项工程基本信息表 Where 单项工程ID = {0}" , GlobalVariant.m_nCurrentSPID));
				
				this.SuspendLayout();
				// 由于属性表，我暂时使用了这个panel，因此提示信息很不好看，我疏理了一下，尽量不增加新的控件。
                textBox_Remark.Height = textBox_Remark.Location.Y - listBox_Wizard.Location.Y + textBox_Remark.Height;
				textBox_Remark.Location = listBox_Wizard.Location;
				label_Wizard.Text = "提示信息:";
                textBox_Remark.Multiline = true;
	
				textBox_Remark.Text	="工作顺序：\r\n" +
					"\t\t\t\t\t\t 1.设定单项工程的总体控制信息；\r\n"+
					"\t\t\t\t\t\t 2.设定单项工程的表格编号信息；\r\n"+
					"\t\t\t\t\t  3.检查各表格控制信息的费率设置；\r\n"+
					"\t\t\t\t\t  4.表三甲数据录入；\r\n"+
					"\t\t\t\t\t  5.材料表/设备表检查，输入补充数据；\r\n"+
					"\t\t\t\t\t  6.使用[全部生成]生成其他各表格数据；\r\n"+
					"\t\t\t\t\t  7.检查显示表设置以及预览，打印输出。"; 

                // In edit mode the template list and its label leave the panel and label_Wizard
                // becomes the heading for the hint text. listBox_GetCurrentControlID is then never
                // reached, because UpdateDatabase calls it only in create mode.
                this.Controls.Remove(listBox_Wizard);
                this.Controls.Remove(label_Remark);
				this.ResumeLayout();
			}
		
			m_dataAdapter.Fill(m_dataSet,"单项工程基本信息表");
			// The handler runs only during Update, once for each row sent. It acts on inserts
			// only, so it matters only in create mode.
			m_dataAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(OnRowUpdated);


			// Both flags must be set for the captions to switch to the project wording.
			if(GlobalVariant.m_bSQLServerVersion&&GlobalVariant.m_bTrueNetVersionProject)
			{
				Text = "工程信息";
                label1.Text = "设计文件名称(&N):";
                label9.Text = "设计编号(&P):";
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            textBox_SPName = new System.Windows.Forms.TextBox();
            textBox_DesignNo = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            textBox_CheckerBudgetNO = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            textBox_WriterBudgetNo = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBox_SPNo = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            dateTimePicker_WriteDate = new System.Windows.Forms.DateTimePicker();
            listBox_Wizard = new System.Windows.Forms.ListBox();
            textBox_Remark = new System.Windows.Forms.TextBox();
            label_Wizard = new System.Windows.Forms.Label();
            label_Remark = new System.Windows.Forms.Label();
            comboBox_DesignRemark = new System.Windows.Forms.ComboBox();
            comboBox_Designer = new System.Windows.Forms.ComboBox();
            comboBox_Checker = new System.Windows.Forms.ComboBox();
            comboBox_Writer = new System.Windows.Forms.ComboBox();
            comboBox_MainDesigner = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(32, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(104, 23);
            label1.TabIndex = 0;
            label1.Text = "单项工程名称(&N):";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(32, 80);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(104, 23);
            label3.TabIndex = 4;
            label3.Text = "设计人(&D):";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(32, 116);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(104, 23);
            label4.TabIndex = 6;
            label4.Text = "审核人(&C):";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(32, 144);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(104, 23);
            label5.TabIndex = 8;
            label5.Text = "设计编号(&B):";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_SPName
            // 
            textBox_SPName.Location = new System.Drawing.Point(140, 16);
            textBox_SPName.Name = "textBox_SPName";
            textBox_SPName.Size = new System.Drawing.Size(148, 21);
            textBox_SPName.TabIndex = 1;
            textBox_SPName.Text = "";
            // 
            // textBox_DesignNo
            // 
            textBox_DesignNo.Location = new System.Drawing.Point(140, 144);
            textBox_DesignNo.Name = "textBox_DesignNo";
            textBox_DesignNo.Size = new System.Drawing.Size(148, 21);
            textBox_DesignNo.TabIndex = 9;
            textBox_DesignNo.Text = "";
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(8, 176);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(128, 23);
            label6.TabIndex = 10;
            label6.Text = "审核人概预算证号(&G):";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_CheckerBudgetNO
            // 
            textBox_CheckerBudgetNO.Location = new System.Drawing.Point(140, 176);
            textBox_CheckerBudgetNO.Name = "textBox_CheckerBudgetNO";
            textBox_CheckerBudgetNO.Size = new System.Drawing.Size(148, 21);
            textBox_CheckerBudgetNO.TabIndex = 11;
            textBox_CheckerBudgetNO.Text = "";
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(32, 208);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(104, 23);
            label7.TabIndex = 13;
            label7.Text = "编制人(&R):";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(8, 240);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(128, 23);
            label8.TabIndex = 15;
            label8.Text = "编制人概预算证号(&Y):";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_WriterBudgetNo
            // 
            textBox_WriterBudgetNo.Location = new System.Drawing.Point(140, 240);
            textBox_WriterBudgetNo.Name = "textBox_WriterBudgetNo";
            textBox_WriterBudgetNo.Size = new System.Drawing.Size(148, 21);
            textBox_WriterBudgetNo.TabIndex = 16;
            textBox_WriterBudgetNo.Text = "";
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(24, 272);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(112, 23);
            label9.TabIndex = 17;
            label9.Text = "单项工程编号(&P):";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_SPNo
            // 
            textBox_SPNo.Location = new System.Drawing.Point(140, 272);
            textBox_SPNo.Name = "textBox_SPNo";
            textBox_SPNo.Size = new System.Drawing.Size(148, 21);
            textBox_SPNo.TabIndex = 18;
            textBox_SPNo.Text = "";
            // 
            // label10
            // 
            label10.Location = new System.Drawing.Point(32, 304);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(104, 23);
            label10.TabIndex = 19;
            label10.Text = "编制时间(&M):";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePicker_WriteDate
            // 
            dateTimePicker_WriteDate.Location = new System.Drawing.Point(140, 304);
            dateTimePicker_WriteDate.Name = "dateTimePicker_WriteDate";
            dateTimePicker_WriteDate.Size = new System.Drawing.Size(148, 21);
            dateTimePicker_WriteDate.TabIndex = 20;
            // 
            // listBox_Wizard
            // 
            listBox_Wizard.ItemHeight = 12;
            listBox_Wizard.Location = new System.Drawing.Point(296, 32);
            listBox_Wizard.Name = "listBox_Wizard";
            listBox_Wizard.Size = new System.Drawing.Size(248, 184);
            listBox_Wizard.TabIndex = 22;
            // 
            // textBox_Remark
            // 
            textBox_Remark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBox_Remark.Location = new System.Drawing.Point(296, 240);
            textBox_Remark.Multiline = true;
            textBox_Remark.Name = "textBox_Remark";
            textBox_Remark.ReadOnly = true;
            textBox_Remark.Size = new System.Drawing.Size(248, 96);
            textBox_Remark.TabIndex = 0;
            textBox_Remark.Text = "";
            // 
            // label_Wizard
            // 
            label_Wizard.Location = new System.Drawing.Point(296, 12);
            label_Wizard.Name = "label_Wizard";
            label_Wizard.Size = new System.Drawing.Size(100, 16);
            label_Wizard.TabIndex = 21;
            label_Wizard.Text = "选择模板:";
            label_Wizard.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label_Remark
            // 
            label_Remark.Location = new System.Drawing.Point(300, 220);
            label_Remark.Name = "label_Remark";
            label_Remark.Size = new System.Drawing.Size(100, 16);
            label_Remark.TabIndex = 23;
            label_Remark.Text = "模板备注:";
            label_Remark.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboBox_DesignRemark
            // 
            comboBox_DesignRemark.Items.AddRange(new object[] {
            "设计负责人",
            "工程负责人"});
            comboBox_DesignRemark.Location = new System.Drawing.Point(32, 48);
            comboBox_DesignRemark.Name = "comboBox_DesignRemark";
            comboBox_DesignRemark.Size = new System.Drawing.Size(104, 20);
            comboBox_DesignRemark.TabIndex = 2;
            comboBox_DesignRemark.Text = "设计负责人";
            // 
            // comboBox_Designer
            // 
            comboBox_Designer.Location = new System.Drawing.Point(140, 80);
            comboBox_Designer.Name = "comboBox_Designer";
            comboBox_Designer.Size = new System.Drawing.Size(148, 20);
            comboBox_Designer.TabIndex = 5;
            // 
            // comboBox_Checker
            // 
            comboBox_Checker.Location = new System.Drawing.Point(140, 112);
            comboBox_Checker.Name = "comboBox_Checker";
            comboBox_Checker.Size = new System.Drawing.Size(148, 20);
            comboBox_Checker.TabIndex = 7;
            // 
            // comboBox_Writer
            // 
            comboBox_Writer.Location = new System.Drawing.Point(140, 208);
            comboBox_Writer.Name = "comboBox_Writer";
            comboBox_Writer.Size = new System.Drawing.Size(148, 20);
            comboBox_Writer.TabIndex = 14;
            // 
            // comboBox_MainDesigner
            // 
            comboBox_MainDesigner.Location = new System.Drawing.Point(140, 48);
            comboBox_MainDesigner.Name = "comboBox_MainDesigner";
            comboBox_MainDesigner.Size = new System.Drawing.Size(148, 20);
            comboBox_MainDesigner.TabIndex = 3;
            // 
            // TabControl_DirectCreateSP
            // 
            Controls.Add(comboBox_MainDesigner);
            Controls.Add(comboBox_Writer);
            Controls.Add(comboBox_Checker);
            Controls.Add(comboBox_Designer);
            Controls.Add(comboBox_DesignRemark);
            Controls.Add(label_Remark);
            Controls.Add(label_Wizard);
            Controls.Add(textBox_Remark);
            Controls.Add(listBox_Wizard);
            Controls.Add(dateTimePicker_WriteDate);
            Controls.Add(label10);
            Controls.Add(textBox_SPNo);
            Controls.Add(label9);
            Controls.Add(textBox_WriterBudgetNo);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(textBox_CheckerBudgetNO);
            Controls.Add(label6);
            Controls.Add(textBox_DesignNo);
            Controls.Add(textBox_SPName);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label1);
            Name = "TabControl_DirectCreateSP";
            Size = new System.Drawing.Size(552, 348);
            Load += new System.EventHandler(TabControl_DirectCreateSP_Load);
            ResumeLayout(false);
        }
		#endregion
		
		public override bool CanClosePage()
		{
            // A name made only of spaces trims to empty and fails as well. The message is left in
            // m_errorMsg for the caller.
            string SPNameTemp = textBox_SPName.Text.Trim();
            if (SPNameTemp.Length == 0)
			{
				m_errorMsg = "单项工程名称为空！";
				return false;
			}
			return true ;
		}

        public override bool UpdateDatabase()
        {
            OleDbTransaction myTrans = null;

            try
            {
                int nControlID;
                if (Tag.Equals(TREEITEMDATA.Push_Root))
                {
                    // Needs a selected template, because index -1 throws here. The catch below
                    // then reports the error and returns false. The chosen ID is saved as the new
                    // default only when it differs from the stored one.
                    this.listBox_GetCurrentControlID(out nControlID);
                    if (Utility.默认模板ID != nControlID)
                    {
                        Utility.默认模板ID = nControlID;
                        Utility.Save配置信息();
                    }
                }
                // Clears any earlier pending state, so the only change Update sends is the one
                // made below: an Added row in create mode or a Modified Rows[0] in edit mode.
                m_dataSet.AcceptChanges();
                myTrans = Tool.ConnectionProject.BeginTransaction(IsolationLevel.ReadUncommitted);
                
                DataRow drItem;
                string strSPTable_Name = "单项工程基本信息表";
                if ((TREEITEMDATA)Tag == TREEITEMDATA.Push_Root)
                {
                    drItem = m_dataSet.Tables[strSPTable_Name].NewRow();
                    drItem[0] = -1;  //重要：必须手工更改自增列为－1，但插入时则不更改自增列（否则报错）
                }
                else
                {
                    // Relies on the constructor's query having returned the record. If it did not,
                    // Rows[0] throws and the catch reports the error.
                    drItem = m_dataSet.Tables[strSPTable_Name].Rows[0];
                    drItem[0] = GlobalVariant.m_nCurrentSPID;  //该项目单号不能修改    
                }

                // Columns are set by position, so the table's column order must match. The Load
                // handler reads the same positions 2 to 11 back into the same controls.
                drItem[1] = GlobalVariant.m_nCurrentItemID;
                drItem[2] = textBox_SPName.Text;
                drItem[3] = comboBox_MainDesigner.Text;
                drItem[4] = comboBox_Designer.Text;
                drItem[5] = comboBox_Checker.Text;
                drItem[6] = textBox_CheckerBudgetNO.Text;
                drItem[7] = comboBox_Writer.Text;
                drItem[8] = textBox_WriterBudgetNo.Text;
                drItem[9] = textBox_SPNo.Text;
                drItem[10] = textBox_DesignNo.Text;
                // The date is stored through MyDateTime's string conversion. The Load handler
                // casts column 11 back to DateTime and uses the current time if that cast fails.
                drItem[11] = MyDateTime.ConvertDataTimeToString(dateTimePicker_WriteDate.Value);
                drItem["备注"] = comboBox_DesignRemark.Text;
                drItem["是否归档"] = 0;

                if((TREEITEMDATA)Tag == TREEITEMDATA.Push_Root)
                {
                    //如果主表中存在「编制人」列，则更新编制人信息
                    if (m_dataSet.Tables[strSPTable_Name].Columns.Contains("编制人ID"))
                    {
                        drItem["编制人ID"] = GlobalVariant.m_nUserID;
                    }
                    m_dataSet.Tables[strSPTable_Name].Rows.Add(drItem);
                }


                // The builder writes the INSERT or UPDATE commands from the adapter's select
                // command. That command carries the transaction, so OnRowUpdated can run its
                // identity query inside it.
                OleDbCommandBuilder myCbd = new OleDbCommandBuilder(m_dataAdapter);
                m_dataAdapter.SelectCommand.Transaction = myTrans;
                m_dataAdapter.Update(m_dataSet, strSPTable_Name);
                // Marks the saved row as unchanged before the commit, so the next save starts from
                // a clean state.
                m_dataSet.AcceptChanges();
                myTrans.Commit();
            }
            catch (System.Exception exp)
            {
                // A failed rollback is ignored, so the original exception is the one shown. Every
                // failure returns false.
                if (myTrans != null)
                {
                    try
                    {
                        myTrans.Rollback();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                CommonForm.ShowExceptionInfoForm(54, "【直接建立单项工程】保存信息出错！", exp.Message);
                return false;
            }

            return true;
        }

		public override bool GetFromDatabase()
		{
			if(Tool.ConnectionRation.State != ConnectionState.Open)
				Tool.OpenRationConnection();

			// Raised again so that adding items and setting text below does not trigger the
			// budget-number lookups.
			m_bInIniStep = true;
			// 读取设计人员数据信息
			OleDbDataAdapter dataAdapter1 = Tool.GetRationDataAdapter("Select * From 设计人员表");
			DataTable dtRationDB = new DataTable();
			dataAdapter1.Fill(dtRationDB);
			foreach (DataRow row in dtRationDB.Rows)
			{
				object oText = row["姓名"];
                comboBox_MainDesigner.Items.Add(oText);
				comboBox_Designer.Items.Add(oText);
				comboBox_Checker.Items.Add(oText);
				comboBox_Writer.Items.Add(oText);
			}
			m_dtDesigner = dtRationDB;
            // Edit mode skips the template list and the defaults, because the Load handler fills
            // the controls from the stored row.
            if (Tag.Equals(TREEITEMDATA.Push_Root))
            {
                //读取工程向导数据信息
                m_dataSetWizard.Clear();
                string strWizardTable_Name = "工程向导名称表";
                m_dataAdapterWizard.Fill(m_dataSetWizard, strWizardTable_Name);
                listBox_Wizard.Items.Clear();

                // Starts at the saved default and becomes -1 once a row matches, so later rows are
                // skipped and the fallback below knows a match was found. For IDs 3, 5 and 8 with
                // default 5, index 1 is selected; with default 7 none match and index 0 is used.
                // Equals on the boxed cell also compares types, so it matches only when column 0
                // holds Int32 values.
                int nControlID = Utility.默认模板ID;
                for (int i = 0; i < m_dataSetWizard.Tables[strWizardTable_Name].Rows.Count; i++)
                {
                    int nItem = listBox_Wizard.Items.Add(m_dataSetWizard.Tables[strWizardTable_Name].Rows[i][1]);

                    if (nControlID != -1 && m_dataSetWizard.Tables[strWizardTable_Name].Rows[i][0].Equals(nControlID))
                    {
                        nControlID = -1;
                        listBox_Wizard.SelectedIndex = nItem;
                    }
                }
                if (nControlID != -1 && listBox_Wizard.Items.Count > 0)
                {
                    listBox_Wizard.SelectedIndex = 0;
                }
                // 初始化用户数据信息
                comboBox_Checker.Text = "";
                comboBox_Designer.Text = "";
                comboBox_MainDesigner.Text = "";
                comboBox_Writer.Text = "";
                textBox_SPName.Text = "";
                textBox_DesignNo.Text = "";

                // 初始化设计证号信息
                textBox_CheckerBudgetNO.Text = "";
                textBox_WriterBudgetNo.Text = "";
                textBox_SPNo.Text = "";
            
                dateTimePicker_WriteDate.Value = DateTime.Now;
                // The flag drops before the user lookup, so the writer and checker handlers can
                // act from here on.
                m_bInIniStep = false;
                if(GlobalVariant.m_bSQLServerVersion&&GlobalVariant.m_bTrueNetVersionProject)
                {
                    OleDbCommand objCommand = Tool.GetProjectCommand(
                        string.Format("Select TrueName,BudgetNO From [用户权限表] Where IID={0} and DeleteMark=0",
                                           GlobalVariant.m_nUserID)
                                          );
                    OleDbDataReader myReader = objCommand.ExecuteReader();
                    if(myReader.Read())
                    {
                        // The logged-in user's name fills both the writer and the designer, and
                        // that user's budget number fills the writer's box.
                        comboBox_Writer.Text = comboBox_Designer.Text = myReader["TrueName"].ToString();
                        textBox_WriterBudgetNo.Text = myReader["BudgetNO"].ToString();
                    }
                    myReader.Close();

                    objCommand = Tool.GetProjectCommand(
                        string.Format("Select ProjectNO,DesignNO From [工程表] Where ProjectID={0} and DeleteMark=0",
                                           GlobalVariant.m_nCurrentItemID)
                        );
                    myReader = objCommand.ExecuteReader();
                    if(myReader.Read())
                    {
                        textBox_DesignNo.Text  = myReader["DesignNO"].ToString();
                        textBox_SPNo.Text = myReader["ProjectNO"].ToString();
                    }
                    myReader.Close();
                }
                // Only the create path returns the base result; the edit path returns true.
                return base.GetFromDatabase();
            }
            m_bInIniStep = false;
            return true;

        }
		
		private void listBox_Wizard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The remark comes from column 3 of the template row at the selected index; with no
            // selection or no remark the box shows <空>.
            if (listBox_Wizard.SelectedIndex >= 0 && m_dataSetWizard.Tables["工程向导名称表"].Rows[listBox_Wizard.SelectedIndex][3] != DBNull.Value)
            {
                // 读取当前数据向导表的备注
                string strWizardTable_Name = "工程向导名称表";
                this.textBox_Remark.Text = (string)m_dataSetWizard.Tables[strWizardTable_Name].Rows[listBox_Wizard.SelectedIndex][3];
            }
            else
            {
                textBox_Remark.Text = "<空>";
            }

		}

		/// <summary>
		/// true attaches the three handlers and false detaches them. Each call with true adds one
		/// more subscription, so a handler attached twice runs twice per change.
		/// </summary>
		public override void TrySwitchEventHandler(bool bAdd)
		{
            if (!bAdd)
			{
                try
                {
                    listBox_Wizard.SelectedIndexChanged -= new EventHandler(this.listBox_Wizard_SelectedIndexChanged);
                    comboBox_Writer.SelectedIndexChanged -= new EventHandler(this.comboBox_Writer_SelectedIndexChanged);
                    comboBox_Checker.SelectedIndexChanged -= new EventHandler(this.comboBox_Checker_SelectedIndexChanged);
                }
				catch(System.Exception)
				{
				}
			}
			else
			{
                listBox_Wizard.SelectedIndexChanged += new EventHandler(this.listBox_Wizard_SelectedIndexChanged);
                comboBox_Writer.SelectedIndexChanged += new EventHandler(this.comboBox_Writer_SelectedIndexChanged);
                comboBox_Checker.SelectedIndexChanged += new EventHandler(this.comboBox_Checker_SelectedIndexChanged);
			}
		}
		
		public void listBox_GetCurrentControlID(out int nControlID) 
		{
			string strWizardTable_Name = "工程向导名称表";
            // Depends on the list items having been added in table-row order. The (int) unboxing
            // needs column 0 to be Int32.
            nControlID = (int)m_dataSetWizard.Tables[strWizardTable_Name].Rows[listBox_Wizard.SelectedIndex][0];
		}
		
		private void comboBox_Writer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while the panel is filling itself, and also when nothing is selected or the
			// designer table is not loaded yet.
			if(m_bInIniStep)
				return;

            object item = comboBox_Writer.SelectedItem;
			
			if(item == null)
				return;

			if(m_dtDesigner == null)
				return;

			// Quotes are doubled for the DataTable.Select expression, so a name written A'B
			// becomes 姓名='A''B'.
			DataRow[] drArray = m_dtDesigner.Select("姓名='" + item.ToString().Replace("'", "''") + "'");

			if(drArray.Length > 0)
			{
				// The first matching row gives the number. With no match the box keeps its current
				// text.
				textBox_WriterBudgetNo.Text = drArray[0]["概预算证号"].ToString();
			}
		}

		/// <summary>
		/// Same lookup as the writer handler, but it fills the checker's budget-number box.
		/// </summary>
		private void comboBox_Checker_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_bInIniStep)
				return;

            object item = comboBox_Checker.SelectedItem;
			
			if(item == null)
				return;

			if(m_dtDesigner == null)
				return;

			DataRow[] drArray = m_dtDesigner.Select("姓名='" + item.ToString().Replace("'", "''") + "'");

			if(drArray.Length > 0)
			{
				textBox_CheckerBudgetNO.Text = drArray[0]["概预算证号"].ToString();
			}
		}

		private void TabControl_DirectCreateSP_Load(object sender, System.EventArgs e)
		{
			// Create mode keeps the defaults set by GetFromDatabase.
			if((TREEITEMDATA)Tag == TREEITEMDATA.Push_Root)
				return;

			string strSPTable_Name = "单项工程基本信息表";
			
			// Reads Rows[0] by the same column positions that UpdateDatabase writes, from 2 to 11.
			this.textBox_SPName.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][2].ToString();

			this.comboBox_MainDesigner.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][3].ToString();
			this.comboBox_Designer.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][4].ToString();
			this.comboBox_Checker.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][5].ToString();

			this.textBox_CheckerBudgetNO.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][6].ToString();
			this.comboBox_Writer.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][7].ToString();
			this.textBox_WriterBudgetNo.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][8].ToString();
			this.textBox_SPNo.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0][9].ToString();

			this.textBox_DesignNo.Text	= this.m_dataSet.Tables[strSPTable_Name].Rows[0][10].ToString();
			try
			{
				// A DBNull or non-DateTime value makes the cast throw, and the current time is
				// used instead.
				this.dateTimePicker_WriteDate.Value	= (DateTime)this.m_dataSet.Tables[strSPTable_Name].Rows[0][11];
			}
			catch(System.Exception)
			{
				this.dateTimePicker_WriteDate.Value	= DateTime.Now;
			}

            try
            {
                // If the 备注 column is missing the lookup throws, and the default role text is
                // used.
                this.comboBox_DesignRemark.Text = this.m_dataSet.Tables[strSPTable_Name].Rows[0]["备注"].ToString();
            }
            catch (System.Exception)
            {
                this.comboBox_DesignRemark.Text = "设计负责人";
            }
		}
	}
}
