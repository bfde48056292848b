/*
 * Lists the rows of 工程向导名称表 in a read-only grid and lets the user add, rename or delete them as
 * templates. GuideEditForm_Load fills guidTable and binds it to dataGrid1, and every move of the
 * current cell copies that row into the two text boxes and refreshes the buttons. bMode_Editing
 * and bSubMode_Adding are shared state: Add and Modify set them, UpdateCtrols reads them, and Save
 * or Cancel clear editing. Saving either copies the chosen template's per-table data into a new
 * record or updates the current record's name and comment. Deleting removes the template's rows
 * from several tables under one transaction, and guidTable is then patched by hand rather than
 * refilled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;

namespace brareria.ProjGuid
{
    /// <summary>
    /// GuideEditForm 的摘要说明。
    /// </summary>
    public class GuideEditForm2 : System.Windows.Forms.Form
    {
		/// <summary>
		/// In-memory list behind the grid, null until GuideEditForm_Load runs; after saves and
		/// deletes its rows are changed directly and then accepted.
		/// </summary>
		System.Data.DataTable guidTable;
		/// <summary>
		/// In the shown code this adapter only performs the initial Fill; all writes go through
		/// separate commands.
		/// </summary>
		System.Data.OleDb.OleDbDataAdapter guidAdapter;

		/// <summary>
		/// True from Add or Modify until Save or Cancel; UpdateCtrols reads it to choose which
		/// controls respond.
		/// </summary>
		private bool bMode_Editing = false;
		/// <summary>
		/// Chooses between insert-with-copy and plain update in SaveData; it has meaning only while
		/// bMode_Editing is true.
		/// </summary>
		private bool bSubMode_Adding = false;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private brareria.ResExt.MyDataGrid dataGrid1;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonMod;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.TextBox textBox_GuidName;
		private System.Windows.Forms.TextBox textBox_Comment;
		private System.Windows.Forms.DataGridTableStyle guidGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn guidGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn guidGridTextBoxColumn_Comment;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GuideEditForm2()
		{
			InitializeComponent();
			// A failure in the shared image list only writes a trace line, so the form still opens
			// without button images.
			try
			{
				this.buttonAdd.ImageList			= brareria.ResExt.ImageListCtrl.theImageList;
				this.buttonAdd.ImageIndex		= 12;
				this.buttonMod.ImageList		= brareria.ResExt.ImageListCtrl.theImageList;
				this.buttonMod.ImageIndex		= 14;
				this.buttonDel.ImageList		= brareria.ResExt.ImageListCtrl.theImageList;
				this.buttonDel.ImageIndex		= 13;
				this.buttonSave.ImageList		= brareria.ResExt.ImageListCtrl.theImageList;
				this.buttonSave.ImageIndex		= 2;
				this.buttonCancel.ImageList		= brareria.ResExt.ImageListCtrl.theImageList;
				this.buttonCancel.ImageIndex	= 1;

				this.buttonQuit.ImageList		= brareria.ResExt.ImageListCtrl.theImageList;
				// Quit uses the same image index as buttonCancel.
				this.buttonQuit.ImageIndex		= 1;

				// Double-clicking a row opens the detail editor through button1_Click.
				this.dataGrid1.DblClickRow += new EventHandler(dataGrid1_DblClickRow);
			}
			catch(Exception ex)
			{			
				System.Diagnostics.Trace.WriteLine("Error: " + ex.Message);
			}
		} 

		/// <summary>
		/// Forwards to button1_Click, which ignores both arguments.
		/// </summary>
		private void dataGrid1_DblClickRow(object sender, EventArgs e)
		{
			button1_Click(this, e);
		}
		/// <summary>
		/// Decides enable states from bMode_Editing alone and never looks at the current row, so
		/// callers follow it with UpdateDeleteButton to narrow Delete and Modify.
		/// </summary>
		private void UpdateCtrols()
		{
			// Read-only users get every change button disabled, whatever the edit mode.
			if(brareria.ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				this.buttonSave.Enabled = false;
				this.buttonAdd.Enabled = false;
				this.buttonDel.Enabled = false;
				this.buttonMod.Enabled = false;
				return;
			}
			// The grid is disabled while editing, so the current row cannot move under unsaved
			// text.
			if(bMode_Editing == true)
			{
				this.textBox_GuidName.Enabled			= true;
				this.textBox_Comment.Enabled			= true;
				this.dataGrid1.Enabled					= false;

				this.buttonSave.Enabled					= true;
				this.buttonCancel.Enabled				= true;

				this.buttonAdd.Enabled					= false;
				this.buttonDel.Enabled					= false;
				this.buttonMod.Enabled					= false;
				
				return;
			}

			// Outside edit mode the text boxes only display the current row, which
			// dataGrid1_CurrentCellChanged copies into them.
			this.textBox_Comment.Enabled			= false;
			this.textBox_GuidName.Enabled			= false;
			this.dataGrid1.Enabled					= true;

			this.buttonSave.Enabled					= false;
			this.buttonCancel.Enabled				= false;

			this.buttonAdd.Enabled					= true;
			this.buttonDel.Enabled					= true;
			this.buttonMod.Enabled					= true;		

		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_GuidName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Comment = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new brareria.ResExt.MyDataGrid();
            this.guidGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.guidGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
            this.guidGridTextBoxColumn_Comment = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonMod = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox_GuidName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_Comment);
            this.groupBox1.Location = new System.Drawing.Point(4, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(468, 111);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "属性";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 18);
            this.label1.TabIndex = 9;
            this.label1.Text = "向导名称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_GuidName
            // 
            this.textBox_GuidName.Location = new System.Drawing.Point(89, 16);
            this.textBox_GuidName.Name = "textBox_GuidName";
            this.textBox_GuidName.Size = new System.Drawing.Size(371, 21);
            this.textBox_GuidName.TabIndex = 0;
            this.textBox_GuidName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(19, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 18);
            this.label2.TabIndex = 10;
            this.label2.Text = "说明";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Comment
            // 
            this.textBox_Comment.Location = new System.Drawing.Point(89, 49);
            this.textBox_Comment.Multiline = true;
            this.textBox_Comment.Name = "textBox_Comment";
            this.textBox_Comment.Size = new System.Drawing.Size(371, 50);
            this.textBox_Comment.TabIndex = 1;
            this.textBox_Comment.Text = "";
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.CaptionText = "双击编辑查看模板信息";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(4, 126);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.RowHeaderWidth = 25;
            this.dataGrid1.Size = new System.Drawing.Size(385, 305);
            this.dataGrid1.TabIndex = 2;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.guidGridTableStyle});
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // guidGridTableStyle
            // 
            this.guidGridTableStyle.DataGrid = this.dataGrid1;
            this.guidGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.guidGridTextBoxColumn_Name,
            this.guidGridTextBoxColumn_Comment});
            this.guidGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.guidGridTableStyle.MappingName = "工程向导列表";
            // 
            // guidGridTextBoxColumn_Name
            // 
            this.guidGridTextBoxColumn_Name.Format = "";
            this.guidGridTextBoxColumn_Name.FormatInfo = null;
            this.guidGridTextBoxColumn_Name.HeaderText = "名称";
            this.guidGridTextBoxColumn_Name.MappingName = "工程向导名称";
            this.guidGridTextBoxColumn_Name.Width = 75;
            // 
            // guidGridTextBoxColumn_Comment
            // 
            this.guidGridTextBoxColumn_Comment.Format = "";
            this.guidGridTextBoxColumn_Comment.FormatInfo = null;
            this.guidGridTextBoxColumn_Comment.HeaderText = "说明";
            this.guidGridTextBoxColumn_Comment.MappingName = "向导说明";
            this.guidGridTextBoxColumn_Comment.Width = 250;
            // 
            // buttonAdd
            // 
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.Location = new System.Drawing.Point(399, 128);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "增加(&A)";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonMod
            // 
            this.buttonMod.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMod.Location = new System.Drawing.Point(399, 161);
            this.buttonMod.Name = "buttonMod";
            this.buttonMod.TabIndex = 4;
            this.buttonMod.Text = "修改(&M)";
            this.buttonMod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMod.Click += new System.EventHandler(this.buttonMod_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.Location = new System.Drawing.Point(399, 196);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.TabIndex = 5;
            this.buttonDel.Text = "删除(&D)";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.Location = new System.Drawing.Point(399, 238);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Location = new System.Drawing.Point(399, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "放弃(&C)";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.Location = new System.Drawing.Point(399, 360);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.TabIndex = 8;
            this.buttonQuit.Text = "退出(&X)";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // GuideEditForm2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buttonQuit;
            this.ClientSize = new System.Drawing.Size(481, 437);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonMod);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuideEditForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模板编辑";
            this.Load += new System.EventHandler(this.GuideEditForm_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Used by Add so that a new template starts with empty name and comment.
		/// </summary>
		private void ClearEdit()
		{
			this.textBox_GuidName.Text	= "";
			this.textBox_Comment.Text	= "";
		}

		/// <summary>
		/// The grid's current row is left as it is, because SaveData uses it as the template to
		/// copy.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			this.bMode_Editing		= true;
			this.bSubMode_Adding	= true;

			this.ClearEdit();
			this.UpdateCtrols();
		}

		private void buttonMod_Click(object sender, System.EventArgs e)
		{
			// Position is -1 when the grid has no rows.
			System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
			if(bs.Position < 0)
			{
				return;
			}

			// The text boxes already hold the current row's values, so editing starts from them.
			this.bMode_Editing		= true;
			this.bSubMode_Adding	= false;

			this.UpdateCtrols();
		}

		/// <summary>
		/// Changes only Delete and Modify, from the read-only flag and the current row's ID.
		/// </summary>
		private void UpdateDeleteButton()
		{
			if(brareria.ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				this.buttonDel.Enabled = false;
				this.buttonMod.Enabled = false;
				return;
			}
			System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
			if(bs.Position < 0)
			{
				// With no current row both buttons stay enabled. Their handlers return early when
				// Position is below zero.
				this.buttonDel.Enabled = true;
				this.buttonMod.Enabled = true;
				return;
			}
			// The (int) unboxing needs the ID column to hold an Int32; any other type throws
			// InvalidCastException here.
			DataRowView drv = (DataRowView)bs.Current;
			// The row whose ID is 1 can be neither deleted nor renamed. It is also the template
			// that SaveData copies when no row is selected.
			if((int)drv["ID"] == 1)
			{
				this.buttonDel.Enabled = false;
				this.buttonMod.Enabled = false;
				return;
			}
			this.buttonDel.Enabled = true;
			this.buttonMod.Enabled = true;
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
			if(bs.Position < 0)
			{
				return;
			}

			// Outside edit mode the name box mirrors the current row, so the prompt names the row
			// about to be deleted.
			System.Windows.Forms.DialogResult reg = System.Windows.Forms.MessageBox.Show(this, "确定删除[" + this.textBox_GuidName.Text + "]工程向导", GlobalVariant.TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(reg != DialogResult.Yes)
			{
				return;
			}
			// The connection is opened first because the transaction is begun on
			// NorvaNia.Tool.ConnectionRation.
			NorvaNia.Tool.OpenRationConnection();
			// All deletes share one transaction. On failure it is rolled back and the row stays in
			// the grid.
			System.Data.OleDb.OleDbTransaction myTran = NorvaNia.Tool.ConnectionRation.BeginTransaction();
			try
			{
				DataRowView currentDataRowView	= (DataRowView)bs.Current;
				DataRow delRow					= currentDataRowView.Row;

				Hashtable moduleHash = new Hashtable();
				System.Data.DataTable moduleTable = new System.Data.DataTable();
				// Reads this template's entries, one per table, each giving the 信息ID under which
				// its rows are stored.
				System.Data.OleDb.OleDbDataAdapter moduleAdapter = NorvaNia.Tool.GetRationDataAdapter(
					"select * from 系统控制表格名称表 where 向导ID=" + delRow["ID"].ToString());
				moduleAdapter.SelectCommand.Transaction = myTran;
				moduleAdapter.Fill(moduleTable);
				foreach (DataRow tableRow in moduleTable.Rows)
				{
					// Maps each table name to the 信息ID that holds this template's rows in that
					// table. A repeated 表格名称 makes Add throw, and the delete is then rolled back.
					moduleHash.Add(tableRow["表格名称"], tableRow["信息ID"]);
				}
				// Tables whose rows, keyed by 信息ID, are removed together with the template.
				string[] modulestring = new string[]
					{
						"概预算表格编号",
						"单项工程表二数据项",
						"单项工程表二费用列表",
				        "材料来源表",
				        "定额材料缺省来源表"
					};
				// Tables with no entry for this template are skipped.
				foreach (string s in modulestring)
				{
					if (moduleHash.ContainsKey(s))
					{
						System.Data.OleDb.OleDbCommand cmd = NorvaNia.Tool.GetRationCommand(
							string.Format("delete from {0} where 信息ID={1}", s, moduleHash[s]));
						cmd.Transaction = myTran;
						cmd.ExecuteNonQuery();
					}
				}

				System.Data.OleDb.OleDbCommand guideCmd  = NorvaNia.Tool.GetRationCommand(
					"delete from 工程向导名称表 where ID=" + delRow["ID"].ToString());
				guideCmd.Transaction = myTran;
				guideCmd.ExecuteNonQuery();

				
				// In this table the template's ID is stored in PROJID.
				System.Data.OleDb.OleDbCommand delCmd  = NorvaNia.Tool.GetRationCommand(
					"delete from 长线修改概预算取费控制模板表 where PROJID=" + delRow["ID"].ToString());
				delCmd.Transaction = myTran;
				delCmd.ExecuteNonQuery();

				// The database rows are already gone, so AcceptChanges drops the row from the
				// table instead of leaving it marked as deleted.
				delRow.Delete();
				delRow.AcceptChanges();
				guidTable.AcceptChanges();
				myTran.Commit();
			}
			catch(Exception ecp)
			{
				myTran.Rollback();
				CommonForm.ShowExceptionInfoForm(349, "删除向导错误", ecp.Message);
			}
			// Refreshes the buttons for whichever row is now current.
			this.UpdateDeleteButton();
		}

		/// <summary>
		/// If CheckEditing fails, the form stays in edit mode so the name can be corrected. Errors
		/// inside SaveData are reported there, and the form leaves edit mode either way.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Save and Cancel are enabled only in edit mode.
			System.Diagnostics.Trace.Assert(bMode_Editing);
			if(CheckEditing())
			{
				SaveData();
				bMode_Editing = false;
				UpdateCtrols();
				UpdateDeleteButton();
			}

		}

		/// <summary>
		/// Only the name is checked; an empty comment is allowed. For example "  abc " becomes
		/// "abc" and passes, while "   " becomes "" and returns false.
		/// </summary>
		private bool CheckEditing()
		{
			// The trimmed name is written back so it is saved without surrounding spaces. A name
			// of only spaces is rejected.
			this.textBox_GuidName.Text = this.textBox_GuidName.Text.Trim();
			if(this.textBox_GuidName.Text.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("向导名称为空");
				return false;
			}
			return true;
		}
		private void SaveData()
		{
			// Adding copies the selected template's data into a new template. Otherwise only the
			// current row's name and comment are updated.
			if(bSubMode_Adding)
			{
				// With no selected row, the new template copies the template whose ID is 1.
				int templateID = 1;
				// Indexing BindingContext by the grid's DataSource and DataMember returns the same
				// currency manager the grid moves, so Position and Current follow the grid
				// selection.
				System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
				if(bs.Position < 0)
				{
					if(System.Windows.Forms.MessageBox.Show("没有选中向导，新建向导采用系统默认值", 
						"提示", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						// Declining leaves the database untouched, but buttonSave_Click still
						// leaves edit mode afterwards.
						return;
					}
				}
				else
				{
					DataRowView currentDataRowView	= (DataRowView)bs.Current;
					string strDefaultName			= currentDataRowView["工程向导名称"].ToString();
					templateID					= (int)currentDataRowView["ID"];
					// For a selected row named "A" the prompt asks whether to copy "A"; answering
					// No cancels the whole add.
					if(System.Windows.Forms.MessageBox.Show("新建向导将拷贝\"" + strDefaultName + "\"", 
						"提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						return;
					}
				}
				
				NorvaNia.Tool.OpenRationConnection();
				System.Data.OleDb.OleDbTransaction myTran	= NorvaNia.Tool.ConnectionRation.BeginTransaction();
				// Records that Commit has run, so the catch block does not call Rollback on a
				// transaction that has already finished.
				bool committed	= false;
				try
				{
					#region 导入拷贝模板数据
					System.Data.OleDb.OleDbConnection cnn	= NorvaNia.Tool.ConnectionRation;
					System.Data.OleDb.OleDbCommand cmdInsert	= NorvaNia.Tool.GetRationCommand(
						"insert into 工程向导名称表 (工程向导名称,向导说明) values (?, ?)");
					// OleDb binds ? placeholders by position, so the parameters must be added in
					// the order name, then comment; the @ names are not matched.
					cmdInsert.Parameters.AddWithValue("@name", this.textBox_GuidName.Text);
					cmdInsert.Parameters.AddWithValue("@comment", this.textBox_Comment.Text);
					cmdInsert.Transaction	= myTran;
					cmdInsert.ExecuteNonQuery();

					// The new ID is read inside the same transaction, so this call must follow the
					// insert.
					int newGuideID	= NorvaNia.Tool.OleDbTool.LatestID("工程向导名称表", myTran);

					//需要拷贝单独设置数据的表
					string[]	needCopyExportTables	= new string[]{
																		  "概预算表格编号",
																		  "单项工程表二费用列表",
																		  "单项工程表二数据项",
																		  "单项工程材料分段表",
																		  "单项工程设备分段表",
																		  "材料来源表",
																		  "定额材料缺省来源表",
																		  "单项工程打印设置控制表",
																		  "定额条目分段表"
																	  };
					//获取需要导出数据的表的信息ID
					DataTable moduleTable	= new DataTable();
					OleDbDataAdapter moduleAdapter	= NorvaNia.Tool.GetRationDataAdapter(
						"Select * from 系统控制表格名称表 where 向导ID=" + templateID.ToString());
					moduleAdapter.SelectCommand.Transaction		= myTran;
					moduleAdapter.Fill(moduleTable);
					Hashtable oldTableHash		= new Hashtable();
					Hashtable newTableHash		= new Hashtable();
					// Only tables named in the list above are copied. oldTableHash maps each table
					// name to the source 信息ID, and newTableHash maps it to the new template ID.
					// Hashtable.Add throws on a repeated 表格名称, which rolls the whole add back.
					foreach (DataRow moduleRow in moduleTable.Rows)
					{
						// For a row whose 表格名称 is 材料来源表 with 信息ID 7, oldTableHash gets 材料来源表→7 and
						// newTableHash gets 材料来源表→newGuideID.
						for (int i = 0; i < needCopyExportTables.Length; i++)
						{
							if(moduleRow["表格名称"].Equals(needCopyExportTables[i]))
							{
								oldTableHash.Add(moduleRow["表格名称"],	moduleRow["信息ID"]);
								newTableHash.Add(moduleRow["表格名称"],	newGuideID);
							}
						}
					}
					//程序自带表的导入
					ImportNewGuid newGuideImport	= new ImportNewGuid();
					// The same connection and transaction are passed as both source and target,
					// together with the template's full list of entries.
					newGuideImport.DoImport(cnn, cnn, myTran, myTran, oldTableHash, 
						newTableHash, newGuideID, moduleTable);
					// The commit comes before CopyTemplate, and CopyTemplate is given no
					// transaction.
					myTran.Commit();
					committed	= true;

					//超远距离表的导入
					CLongDistGetFeeRatio newCGIAndCFR		= new CLongDistGetFeeRatio();
					// If this throws, committed is already true, so nothing is rolled back, and
					// the list refresh below is skipped.
					newCGIAndCFR.CopyTemplate(templateID, newGuideID);

					#endregion

					#region 刷新列表

					// The list is updated by hand instead of refilled, so the grid keeps its other
					// rows and their order.
					DataRow newRow					= this.guidTable.NewRow();
					newRow["工程向导名称"]	= this.textBox_GuidName.Text;
					newRow["向导说明"]		= this.textBox_Comment.Text;
					this.guidTable.Rows.Add(newRow);
					// The ID is set after Rows.Add, then AcceptChanges marks the row unchanged, so
					// it matches the record already stored.
					this.guidTable.Rows[this.guidTable.Rows.Count - 1]["ID"]	= newGuideID;
					this.guidTable.Rows[this.guidTable.Rows.Count - 1].AcceptChanges();

					this.guidTable.AcceptChanges();

					// The new row was appended, so it is selected as the last row of the default
					// view.
					this.dataGrid1.CurrentRowIndex	= this.guidTable.DefaultView.Count - 1;
					#endregion
				}
				catch(Exception ecp)
				{
					if(!committed)
					{
						myTran.Rollback();
					}
					CommonForm.ShowExceptionInfoForm(249, "增加工程向导错误!", ecp.Message);
				}
			}
			else
			{
				// This update runs without a transaction. The in-memory row changes only after
				// ExecuteNonQuery succeeds.
				try
				{
					// Modify enters edit mode only when a row is current, and the grid is disabled
					// while editing, so Current is still the row that Modify started from.
					System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
					DataRowView drv = (DataRowView)bs.Current;
					DataRow dr = drv.Row;
					NorvaNia.Tool.OpenRationConnection();
					System.Data.OleDb.OleDbCommand cmdUpdate = NorvaNia.Tool.GetRationCommand(
						"update 工程向导名称表 set 工程向导名称 = ?, 向导说明 = ? where ID=" + dr["ID"].ToString());
					// Added in placeholder order, as OleDb requires.
					cmdUpdate.Parameters.AddWithValue("@name", this.textBox_GuidName.Text);
					cmdUpdate.Parameters.AddWithValue("@comment", this.textBox_Comment.Text);
					cmdUpdate.ExecuteNonQuery();
					dr["工程向导名称"]	= this.textBox_GuidName.Text;
					dr["向导说明"]		= this.textBox_Comment.Text;
					// Keeps the row marked unchanged, matching the database.
					dr.AcceptChanges();
					this.guidTable.AcceptChanges();
				}
				catch(Exception ecp)
				{
					CommonForm.ShowExceptionInfoForm(250, "更新工程向导错误", ecp.Message);
				}

			}
		}
		private void CancelData()
		{
			// Discards edits by reloading the text boxes from the current row. With no row, the
			// typed text stays.
			this.dataGrid1_CurrentCellChanged(null, null);
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.Assert(bMode_Editing);
			CancelData();
			// bSubMode_Adding is left unchanged; the next Add or Modify sets it again.
			bMode_Editing = false;
			UpdateCtrols();
			UpdateDeleteButton();
		}

		/// <summary>
		/// buttonQuit is also the form's CancelButton with DialogResult.Cancel, so Escape closes
		/// the form as well.
		/// </summary>
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void GuideEditForm_Load(object sender, System.EventArgs e)
		{
			if(this.Owner != null)
			{
				// The dialog takes its owner's icon when it is shown with an owner.
				this.Icon	= this.Owner.Icon;
			}
			// The table name must equal the table style's MappingName, or the grid ignores the
			// column layout.
			this.guidTable		= new DataTable("工程向导列表");
			this.guidAdapter	= NorvaNia.Tool.GetRationDataAdapter("Select * from 工程向导名称表");
			// Fill opens and closes the connection itself if it is not already open.
			this.guidAdapter.Fill(this.guidTable);

			this.dataGrid1.DataSource	= this.guidTable;
			// With an empty table the handler below returns early, so this call alone sets the
			// initial control states.
			this.UpdateCtrols();
			// Fills the text boxes from the first row, if any.
			this.dataGrid1_CurrentCellChanged(null, null);
			UpdateDeleteButton();
			brareria.ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// Runs when the user moves in the grid, and is also called directly with null arguments by
		/// Load and CancelData; it does not use its arguments.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
			if(bs.Position < 0)
			{
				return;
			}
			DataRowView drv = (DataRowView)bs.Current;
			DataRow dr = drv.Row;
			this.textBox_GuidName.Text		= dr["工程向导名称"].ToString();
			this.textBox_Comment.Text		= dr["向导说明"].ToString();
			
			UpdateCtrols();
			UpdateDeleteButton();
		}

		/// <summary>
		/// Opens GuidItemEditForm2 for the current row's ID, and does nothing when there is no row.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bs = this.BindingContext[this.dataGrid1.DataSource, this.dataGrid1.DataMember];
			if(bs.Position < 0)
			{
				return;
			}
			DataRowView drv			= (DataRowView)bs.Current;
			DataRow dr				= drv.Row;
			GuidItemEditForm2 aform	= new GuidItemEditForm2();
			aform.guidID			= (int)dr["ID"];
			// Shown modally, so this form waits for the detail editor to close; the grid is not
			// reloaded afterwards.
			aform.ShowDialog(this);
		}
		
    }
}
