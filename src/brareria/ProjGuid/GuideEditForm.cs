/*
 * Lists the records of 工程向导名称表 in a read-only grid and lets the user add, rename, delete or open
 * each one, keeping the grid's DataTable in step with the database by hand. Two flags drive a
 * browse/edit cycle: Add or Modify enters editing, and Save or Cancel leaves it. UpdateCtrols sets
 * the controls for the current mode and UpdateDeleteButton then narrows Delete and Modify, so
 * every state change calls them in that order. Adding copies the control tables of the selected
 * record, or of ID 1 when none is selected, inside one OleDb transaction. Deleting removes the
 * dependent rows and the main row in one transaction.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using brareria.ResExt;
using System.Diagnostics;
using brareria.VelvaFen;
using NorvaNia;

namespace brareria.ProjGuid
{
	/// <summary>
	/// The grid row that is current when Add is pressed is the source the new record is copied
	/// from. The same current row is the target of Modify, Delete and double-click. Escape closes
	/// the form, because buttonQuit is set as its CancelButton.
	/// </summary>
	public class GuideEditForm : System.Windows.Forms.Form
	{
		#region Data Structure:引用结构
		/// <summary>
		/// The in-memory copy of 工程向导名称表 that the grid is bound to. Inserts, updates and deletes
		/// are written to the database by explicit commands and then mirrored here with
		/// AcceptChanges, so the table holds no pending changes.
		/// </summary>
		private System.Data.DataTable guidTable;
		/// <summary>
		/// Used only to fill guidTable on load; no Update call is made through it.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter guidAdapter;
		#endregion

        /// <summary>
        /// True from Add or Modify until Save or Cancel; while it is set, the text boxes are
        /// enabled and the grid is disabled.
        /// </summary>
        private bool bMode_Editing = false;
        /// <summary>
        /// Only read by SaveData: true makes Save insert a copied record, and false makes it update
        /// the current row.
        /// </summary>
        private bool bSubMode_Adding = false;

        /// <summary>
        /// 工程向导表格样式
        /// </summary>
        private System.Windows.Forms.DataGridTableStyle guidGridTableStyle;

		#region Windows 窗体设计器生成的代码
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
        private System.Windows.Forms.DataGridTextBoxColumn guidGridTextBoxColumn_Name;
        private System.Windows.Forms.DataGridTextBoxColumn guidGridTextBoxColumn_Comment;
		private System.ComponentModel.Container components = null;
		#endregion

        /// <summary>
        /// Designer setup runs first, so every button and the grid exist before the icons and the
        /// double-click handler are attached.
        /// </summary>
        public GuideEditForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Failures here are only traced, so a missing image list or grid event still lets the
            // form open.
            try
            {
                //增加 Image
                //
                this.buttonAdd.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                // Each button picks its icon from the shared image list by index; Cancel and Quit
                // share index 1.
                this.buttonAdd.ImageIndex = 12;
                this.buttonMod.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                this.buttonMod.ImageIndex = 14;
                this.buttonDel.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                this.buttonDel.ImageIndex = 13;
                this.buttonSave.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                this.buttonSave.ImageIndex = 2;
                this.buttonCancel.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                this.buttonCancel.ImageIndex = 1;
                this.buttonQuit.ImageList = brareria.ResExt.ImageListCtrl.theImageList;
                this.buttonQuit.ImageIndex = 1;

                // A double-click on a grid row opens the same editor as button1_Click.
                this.dataGrid1.DblClickRow += new EventHandler(dataGrid1_DblClickRow);

                Utility.CurrentHelp = "7-3-2";
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("Error: "+exc.Message);
            }
		}

        private void dataGrid1_DblClickRow(object sender, EventArgs e)
        {
            // Passes this form as the sender; button1_Click ignores the sender and works from the
            // grid's current row.
            button1_Click(this, e);
        }

        /// <summary>
        /// Sets control enablement from bMode_Editing. When not editing it re-enables Delete and
        /// Modify without looking at the current row, so UpdateDeleteButton must run after it to
        /// disable them again where needed.
        /// </summary>
        private void UpdateCtrols()
        {

            // For a read-only user only the four editing buttons are disabled before returning.
            // The text boxes, grid and Cancel keep whatever state they had, so a read-only user
            // can still browse the grid.
            if (ReadOnlyFormAndControls.ReadOnlyUser)
            {
                //做只读模式
                this.buttonSave.Enabled = false;
                this.buttonAdd.Enabled = false;
                this.buttonDel.Enabled = false;
                this.buttonMod.Enabled = false;

                return;
            }
            // Editing locks the grid so the current row, which is the copy or update target for
            // Save, cannot change under the user.
            if (bMode_Editing)
            {
                this.textBox_GuidName.Enabled = true;
                this.textBox_Comment.Enabled = true;

                this.dataGrid1.Enabled = false;

                this.buttonSave.Enabled = true;
                this.buttonCancel.Enabled = true;

                this.buttonAdd.Enabled = false;
                this.buttonDel.Enabled = false;
                this.buttonMod.Enabled = false;
            }
            else
            {
                this.textBox_Comment.Enabled = false;
                this.textBox_GuidName.Enabled = false;

                this.dataGrid1.Enabled = true;

                this.buttonSave.Enabled = false;
                this.buttonCancel.Enabled = false;

                this.buttonAdd.Enabled = true;
                this.buttonDel.Enabled = true;
                this.buttonMod.Enabled = true;
            }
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
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label1,
																					this.textBox_GuidName,
																					this.label2,
																					this.textBox_Comment});
			this.groupBox1.Location = new System.Drawing.Point(4, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(468, 107);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "模板属性";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(19, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 18);
			this.label1.TabIndex = 9;
			this.label1.Text = "模板名称";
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
			this.label2.Location = new System.Drawing.Point(19, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 18);
			this.label2.TabIndex = 10;
			this.label2.Text = "说明";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox_Comment
			// 
			this.textBox_Comment.Location = new System.Drawing.Point(89, 45);
			this.textBox_Comment.Multiline = true;
			this.textBox_Comment.Name = "textBox_Comment";
			this.textBox_Comment.Size = new System.Drawing.Size(371, 50);
			this.textBox_Comment.TabIndex = 1;
			this.textBox_Comment.Text = "";
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "双击编辑查看模板信息";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(4, 124);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(385, 307);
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
			this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.Location = new System.Drawing.Point(399, 129);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "增加(&A)";
			this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonMod
			// 
			this.buttonMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMod.Location = new System.Drawing.Point(399, 162);
			this.buttonMod.Name = "buttonMod";
			this.buttonMod.TabIndex = 4;
			this.buttonMod.Text = "修改(&M)";
			this.buttonMod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMod.Click += new System.EventHandler(this.buttonMod_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDel.Location = new System.Drawing.Point(399, 197);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.TabIndex = 5;
			this.buttonDel.Text = "删除(&D)";
			this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSave.Location = new System.Drawing.Point(399, 239);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.Location = new System.Drawing.Point(399, 269);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "放弃(&C)";
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonQuit.Location = new System.Drawing.Point(399, 369);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.TabIndex = 8;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// GuideEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonQuit;
			this.ClientSize = new System.Drawing.Size(481, 437);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.buttonAdd,
																		  this.buttonMod,
																		  this.buttonDel,
																		  this.buttonSave,
																		  this.buttonCancel,
																		  this.buttonQuit,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GuideEditForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "模板编辑";
			this.Load += new System.EventHandler(this.GuideEditForm_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Empties both text boxes for a new entry. It does not move the grid position, so the copy
        /// source for the new record stays the row selected before Add.
        /// </summary>
        private void ClearEdit()
        {
            this.textBox_GuidName.Text = "";
            this.textBox_Comment.Text = "";
        }

        /// <summary>
        /// The text boxes are cleared before UpdateCtrols enables them, so the user starts from
        /// blank fields.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            bMode_Editing = true;
            bSubMode_Adding = true;

            ClearEdit();

            UpdateCtrols();

            UpdateDeleteButton();
        }

        /// <summary>
        /// Does nothing when the grid has no current row, for example an empty table. Otherwise the
        /// text boxes already hold the row's values, because dataGrid1_CurrentCellChanged copied
        /// them there.
        /// </summary>
        private void buttonMod_Click(object sender, System.EventArgs e)
        {
            BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            if (bmb.Position < 0)
                return;

            bMode_Editing = true;
            bSubMode_Adding = false;

            UpdateCtrols();

            UpdateDeleteButton();
        }

        /// <summary>
        /// Refines the browse-mode state left by UpdateCtrols: Delete and Modify are on only for a
        /// non-read-only user with a current row whose ID is not 1.
        /// </summary>
        private void UpdateDeleteButton()
        {
            if (ReadOnlyFormAndControls.ReadOnlyUser)
            {
                this.buttonDel.Enabled = false;
                this.buttonMod.Enabled = false;
                return;
            }

            // While editing, UpdateCtrols keeps Delete and Modify disabled.
            if (bMode_Editing)
                return;

            BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            // Position is -1 when the bound table is empty, so there is nothing to delete or
            // modify.
            if (bmb.Position < 0)
            {
                this.buttonDel.Enabled = false;
                this.buttonMod.Enabled = false;
                return;
            }

            DataRowView drv = (DataRowView)bmb.Current;
            // The record with ID 1 cannot be changed or removed here. SaveData also falls back to
            // ID 1 as the copy source when no row is selected.
            if ((int)drv["ID"] == 1)
            {
                this.buttonDel.Enabled = false;
                this.buttonMod.Enabled = false;
                
            }
            else
            {
                this.buttonDel.Enabled = true;
                this.buttonMod.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes the current record and its data from every listed table in one transaction, then
        /// removes the row from guidTable. Any exception rolls everything back and reports error
        /// 349.
        /// </summary>
        private void buttonDel_Click(object sender, System.EventArgs e)
        {
            BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            if (bmb.Position < 0)
                return;

            // The name in the prompt comes from the text box, which dataGrid1_CurrentCellChanged
            // keeps equal to the current row while the form is browsing.
            if (MessageBox.Show(this,
                "确定删除[" + textBox_GuidName.Text + "]工程向导",
                GlobalVariant.TitleString,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Tool.OpenRationConnection();
            // Every command below must be given this transaction, or it would run outside it on
            // the same connection.
            OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();

            try
            {
                DataRowView rowview = (DataRowView)bmb.Current;
                DataRow row = (DataRow)rowview.Row;
                //
                //删除相应向导信息
                //

                Hashtable ht = new Hashtable();
                DataTable dtGuidScrolID = new DataTable();

                // Each row of 系统控制表格名称表 for this record maps a table name (表格名称) to the 信息ID its
                // data is stored under.
                OleDbDataAdapter gridIDAdapter = Tool.GetRationDataAdapter("select * from 系统控制表格名称表 where 向导ID=" + row["ID"].ToString());
                gridIDAdapter.SelectCommand.Transaction = trans;
                gridIDAdapter.Fill(dtGuidScrolID);

                foreach (DataRow __row in dtGuidScrolID.Rows)
                {
                    // Hashtable.Add throws on a repeated table name, and that exception reaches
                    // the catch and rolls back the whole delete.
                    ht.Add(__row["表格名称"], __row["信息ID"]);
                }

                //
                //删除相关数据
                //
                string[] tables = {
                                      "单项工程总体取费信息表"
                                      ,"单项工程表一控制信息表"
                                      ,"单项工程表一数据项"
                                      ,"单项工程表一费用列表"
                                      ,"单项工程表二控制信息表"
                                      ,"单项工程表二数据项"
                                      ,"单项工程表二费用列表"
                                      ,"单项工程表三控制信息表"

                                      ,"单项工程表四甲控制信息表"
                                      ,"单项工程表五控制信息表"
                                      ,"单项工程表五甲数据项"
                                      ,"单项工程表五费用列表"
                                      ,"概预算表格编号"
                                      ,"单项工程打印设置控制表"
                                      ,"单项工程工程控制信息表"
		
                                      ,"单项工程材料分段表"
                                      ,"单项工程设备分段表"
                                      ,"引进材料分段表"
                                      ,"引进设备分段表"
                                      ,"单项工程引进工程控制信息表"

                                      ,"单项工程表五乙数据项"
                                      
                                      , "赔补费明细表"
                                          ,"材料来源表"
                                          ,"定额材料缺省来源表"

                                          ,"表四费用名称表"
                                  };

                // Only tables that are both in this list and mapped for the record are cleared. A
                // mapped table missing from the list keeps its rows, and a listed table with no
                // mapping is skipped.
                foreach (string str in tables)
                {
                    if (ht.ContainsKey(str))
                    {
                        // Deletes by the 信息ID mapped for this table. For example, with ht["材料来源表"]
                        // = 57 the command removes the rows whose 信息ID is 57.
                        OleDbCommand cmd = Tool.GetRationCommand("delete from " + str + " where 信息ID=" + ht[str]);
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                    }
                }

                //
                //删除主表数据
                //
                OleDbCommand cmd2 = Tool.GetRationCommand("delete from 工程向导名称表 where ID=" + row["ID"].ToString());
                // The main row goes last, after all dependent rows, and in the same transaction.
                cmd2.Transaction = trans;
                cmd2.ExecuteNonQuery();

                //
                //数据有效
                //
                row.Delete();
                // Delete followed by AcceptChanges removes the row from guidTable at once instead
                // of leaving it marked Deleted, so the grid drops it immediately.
                row.AcceptChanges();
                guidTable.AcceptChanges();

                //
                //更新数据库
                //
                trans.Commit();
            }
            catch (System.Exception ex)
            {
                // The rollback undoes every delete issued so far, because they all ran inside
                // trans.
                trans.Rollback();
                CommonForm.ShowExceptionInfoForm(349, "删除向导错误", ex.Message);
            }
            // Called after a successful or failed delete, so the buttons follow the row that is
            // now current.
            UpdateDeleteButton();
        }

        /// <summary>
        /// Validation failure keeps the form in edit mode so the user can correct the name. Once
        /// validation passes, edit mode ends whether SaveData succeeded or not.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            Trace.Assert(bMode_Editing);

            bool bOK = false;
            if (CheckEditing())
            {
                bOK = SaveData();
                bMode_Editing = false;
                UpdateCtrols();

                // UpdateCtrols has to run first, because it re-enables Delete and Modify, which
                // this call may then disable again.
                UpdateDeleteButton();

            }

            if(bOK)
                GARLETORMessage.InformationMsg("成功保存数据");
            
        }

        /// <summary>
        /// Writes the trimmed name back into the text box, so SaveData stores it without
        /// surrounding spaces. For example, " 通信 " is saved as "通信", and a name made only of spaces
        /// is rejected as empty.
        /// </summary>
        private bool CheckEditing()
        {
            textBox_GuidName.Text = textBox_GuidName.Text.Trim();
            if (textBox_GuidName.Text.Length == 0)
            {
                MessageBox.Show("向导名称为空");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns>保存成功标志</returns>
        private bool SaveData()
        {

            // The adding branch first checks that ProjMainKind can return a project name for ID 1,
            // and reports error 264 if that call throws. Only then does it create anything.
            if (bSubMode_Adding)
            {
                try
                {
                    //做参数检查,保证工程主类表调入了缺省数据
                    //
                    Tool.OpenRationConnection();
                    brareria.FeeBank.ProjMainKind.GetProjectName(1);

                }
                catch (System.Exception exce)
                {
                    CommonForm.ShowExceptionInfoForm(264, "查找工程主类错误", exce.Message);
                    return false;
                }

                // The copy source stays 1 unless a grid row is selected, in which case the
                // selected row's ID replaces it.
                int workingGuidID = 1;
                //新建向导
                BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                if (bmb.Position < 0)
                {
                    //没有选中向导，新建向导采用系统默认值
                    if (MessageBox.Show("没有选中向导，新建向导采用系统默认值", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return false;
                }
                else
                {
                    //存在选中向导，则进行拷贝
                    DataRowView rowview = (DataRowView)bmb.Current;
                    string trueName = rowview["工程向导名称"].ToString();
                    workingGuidID = (int)rowview["ID"];

                    // Declining either confirmation returns false before any transaction is
                    // opened, so nothing is written.
                    if (MessageBox.Show("新建向导将拷贝\"" + trueName + "\"", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return false;
                }

                Tool.OpenRationConnection();
                OleDbTransaction trans = Tool.ConnectionRation.BeginTransaction();
                // Tracks whether Commit has run, so that a failure in the steps after commit does
                // not call Rollback on an already committed transaction.
                bool committed = false;
                try
                {
                    //
                    //更新工程向导表
                    //
                    OleDbCommand cmd = Tool.GetRationCommand("insert into 工程向导名称表 (工程向导名称,向导说明) values (?, ?)");
                    // OleDb binds ? placeholders by position, not by name, so these parameters
                    // must be added in the same order as the columns in the SQL.
                    cmd.Parameters.AddWithValue("工程向导名称", textBox_GuidName.Text);
                    cmd.Parameters.AddWithValue("向导说明", textBox_Comment.Text);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    //
                    //获得管理向导ID
                    //
                    int guidID = brareria.FeeBank.FeeBankQuery.LatestID("工程向导名称表", trans);

                    //
                    //更新系统控制表格名称表
                    //
                    //
                    //查询数据库，获得相关记录信息,供相应控制表列复制和获得相应数据新ID
                    //
                    DataTable dtGuidScrolID = new DataTable();
                    // guidID comes from LatestID, called inside the same transaction right after
                    // the insert. The source record's table mappings are then read through that
                    // transaction.
                    OleDbDataAdapter adp = Tool.GetRationDataAdapter("Select * from 系统控制表格名称表 where 向导ID=" + workingGuidID.ToString());
                    adp.SelectCommand.Transaction = trans;
                    adp.Fill(dtGuidScrolID);
                    //
                    Hashtable ht = new Hashtable();
                    Hashtable htNewGuidID = new Hashtable();

                    //
                    foreach (DataRow scrolRow in dtGuidScrolID.Rows)
                    {
                        // Both tables are keyed by table name: ht holds the source record's 信息ID,
                        // and htNewGuidID holds the new record's ID, which is the same guidID for
                        // every table.
                        ht.Add(scrolRow["表格名称"], scrolRow["信息ID"]);
                        htNewGuidID.Add(scrolRow["表格名称"], guidID);
                    }

                    ImportNewGuid importNG = new ImportNewGuid();

                    // The same connection and transaction are passed as both source and target, so
                    // the copy runs in the same database inside trans.
                    importNG.DoImport(Tool.ConnectionRation, Tool.ConnectionRation, trans, trans, ht, htNewGuidID, guidID, dtGuidScrolID);

                    trans.Commit();
                    committed = true;

                    // Runs after commit and outside the transaction. If it throws, the new record
                    // stays in the database and the catch only reports error 249.
                    ImportNewGuid.FreshGuidFromFeeBank(Tool.ConnectionRation, guidID, htNewGuidID);

                    //
                    //加入到Table中
                    //
                    DataRow row = guidTable.NewRow();

                    // The row is added before its ID is set, and AcceptChanges then marks it
                    // unchanged, matching the database row that already exists.
                    row["工程向导名称"] = textBox_GuidName.Text;
                    row["向导说明"] = textBox_Comment.Text;
                    guidTable.Rows.Add(row);

                    guidTable.Rows[guidTable.Rows.Count - 1]["ID"] = guidID;
                    //
                    //更新
                    //
                    guidTable.Rows[guidTable.Rows.Count - 1].AcceptChanges();
                    // The grid is then moved to the last row of the default view, where the
                    // appended row is expected to be. With 5 rows after the add, CurrentRowIndex
                    // becomes 4.
                    guidTable.AcceptChanges();

                    //refresh index
                    dataGrid1.CurrentRowIndex = guidTable.DefaultView.Count - 1;

                }
                catch (System.Exception exe)
                {
                    // A failure before commit rolls back the insert and every copied row, so no
                    // partial record is left.
                    if (!committed)
                        trans.Rollback();
                    CommonForm.ShowExceptionInfoForm(249, "增加工程向导错误", exe.Message);
                    return false;
                }


            }
            else
            {

                try
                {
                    // The update branch works on the current row, which cannot have changed since
                    // Modify because the grid is disabled while editing.
                    BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                    DataRowView rowview = (DataRowView)bmb.Current;
                    DataRow row = (DataRow)rowview.Row;

                    Tool.OpenRationConnection();

                    // The name and comment are passed as positional parameters, while the ID is
                    // built into the SQL text. This command is not run in a transaction.
                    OleDbCommand cmdUpdate = Tool.GetRationCommand("update 工程向导名称表 set 工程向导名称 = ?, 向导说明 = ? where ID=" + row["ID"].ToString());
                    cmdUpdate.Parameters.AddWithValue("工程向导名称", textBox_GuidName.Text);
                    cmdUpdate.Parameters.AddWithValue("向导说明", textBox_Comment.Text);
                    cmdUpdate.ExecuteNonQuery();

                    // Copies the saved values into guidTable and accepts them, so the grid shows
                    // the new text without reloading.
                    row["工程向导名称"] = textBox_GuidName.Text;
                    row["向导说明"] = textBox_Comment.Text;
                    row.AcceptChanges();

                    guidTable.AcceptChanges();
                }
                catch (System.Exception exe)
                {
                    CommonForm.ShowExceptionInfoForm(250, "更新工程向导错误", exe.Message);
                    return false;
                }

            }

            return true;

        }

        /// <summary>
        /// Discards typed changes by reloading the text boxes from the current row. When the grid
        /// has no current row, for example after Add on an empty table, the typed text stays.
        /// </summary>
        private void CancelData()
        {
            dataGrid1_CurrentCellChanged(null, null);
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Trace.Assert(bMode_Editing);

            CancelData();


            //回复状态
            //
            bMode_Editing = false;
            // The flag is cleared only after CancelData. CancelData's own UpdateCtrols call still
            // sees edit mode, and this call then applies browse mode.
            UpdateCtrols();

            UpdateDeleteButton();
        }

        private void buttonQuit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the whole table, binds it, and then fills the text boxes and button state for the
        /// first current row.
        /// </summary>
        private void GuideEditForm_Load(object sender, System.EventArgs e)
        {
            if (Owner != null)
                this.Icon = this.Owner.Icon;


            // This table name equals guidGridTableStyle.MappingName, and the DataGrid uses that
            // name to apply the two-column style. Renaming either one breaks the column layout.
            guidTable = new DataTable("工程向导列表");

            // The connection is opened only when it is not already open, and the Fill below uses
            // it.
            if (Tool.ConnectionRation.State != System.Data.ConnectionState.Open)
                Tool.OpenRationConnection();

            guidAdapter = Tool.GetRationDataAdapter("Select * from 工程向导名称表");

            guidAdapter.Fill(this.guidTable);
            dataGrid1.DataSource = guidTable;

            UpdateCtrols();
            // Called directly because binding alone does not fill the text boxes for the initial
            // row.
            dataGrid1_CurrentCellChanged(null, null);

            UpdateDeleteButton();
            ReadOnlyFormAndControls.SetFlatButton_Form(this);
        }

        /// <summary>
        /// current datagrid's binded datarow doesn't change (because no delete or insert),
        /// yet data changed
        /// update data into window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Copies the current row's name and comment into the text boxes and refreshes the
            // buttons. It returns early with no current row, leaving the text boxes unchanged.
            BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            if (bmb.Position < 0)
                return;

            DataRowView rowview = (DataRowView)bmb.Current;
            DataRow row = (DataRow)rowview.Row;


            textBox_GuidName.Text = row["工程向导名称"].ToString();
            textBox_Comment.Text = row["向导说明"].ToString();

            UpdateCtrols();

            UpdateDeleteButton();
        }

        /// <summary>
        /// Opens the ProjTempEditForm dialog for the current row. The record's ID is placed in
        /// GlobalVariant.m_nCurrentSPID, and GlobalVariant.g_variantTmp is refilled for that ID.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            if (bmb.Position < 0)
                return;

            //做全局数据初始化
            //
            DataRowView rowview = (DataRowView)bmb.Current;
            DataRow row = (DataRow)rowview.Row;

            GlobalVariant.g_activeCn = Tool.ConnectionRation;

            // The dialog is constructed before the globals below are assigned, so they are only in
            // place by the time ShowDialog runs.
            ProjTempEditForm dlg = new ProjTempEditForm();
            
            GlobalVariant.m_nCurrentSPID = (int)row["ID"];
                        
            // The list is cleared first so that entries for a previously opened record are not
            // kept alongside the new ones.
            GlobalVariant.g_variantTmp.Clear();
            AddPrevariantToList(GlobalVariant.g_variantTmp, GlobalVariant.m_nCurrentSPID);

            dlg.ShowDialog(this);

        }

        /// <summary>
        /// Adds 79 fixed names to the list, each with the value 0, DataType 1 and the given record
        /// ID. The order of the calls is the order of the list.
        /// </summary>
        private void AddPrevariantToList(GlobalVariantList tpmList, int nSPID)
        {
            tpmList.Add("技工总工日", 0, (DataType)1, nSPID);
            tpmList.Add("普工总工日", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工总工日", 0, (DataType)1, nSPID);
            tpmList.Add("工程费", 0, (DataType)1, nSPID);
            tpmList.Add("建筑安装工程费", 0, (DataType)1, nSPID);
            tpmList.Add("直接工程费", 0, (DataType)1, nSPID);
            tpmList.Add("间接费", 0, (DataType)1, nSPID);
            tpmList.Add("计划利润", 0, (DataType)1, nSPID);
            tpmList.Add("税金", 0, (DataType)1, nSPID);
            tpmList.Add("其他直接费", 0, (DataType)1, nSPID);
            tpmList.Add("直接费", 0, (DataType)1, nSPID);
            tpmList.Add("现场经费", 0, (DataType)1, nSPID);
            tpmList.Add("人工费", 0, (DataType)1, nSPID);
            tpmList.Add("材料费", 0, (DataType)1, nSPID);
            tpmList.Add("机械使用费", 0, (DataType)1, nSPID);
            tpmList.Add("技工费", 0, (DataType)1, nSPID);
            tpmList.Add("普工费", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工费", 0, (DataType)1, nSPID);
            tpmList.Add("主要材料费", 0, (DataType)1, nSPID);
            tpmList.Add("辅助材料费", 0, (DataType)1, nSPID);
            tpmList.Add("国内主要材料费考虑税率", 0, (DataType)1, nSPID);
            tpmList.Add("国外主要材料费", 0, (DataType)1, nSPID);
            tpmList.Add("辅助材料费国内材料", 0, (DataType)1, nSPID);
            tpmList.Add("辅助材料费国外材料", 0, (DataType)1, nSPID);
            tpmList.Add("国内主要材料费", 0, (DataType)1, nSPID);
            tpmList.Add("国内主要材料仅计算不考虑税率部分", 0, (DataType)1, nSPID);
            tpmList.Add("冬雨季施工增加费", 0, (DataType)1, nSPID);
            tpmList.Add("夜间施工增加费", 0, (DataType)1, nSPID);
            tpmList.Add("工程干扰费", 0, (DataType)1, nSPID);
            tpmList.Add("特殊地区施工增加费", 0, (DataType)1, nSPID);
            tpmList.Add("新技术培训费", 0, (DataType)1, nSPID);
            tpmList.Add("仪器仪表使用费", 0, (DataType)1, nSPID);
            tpmList.Add("生产工具用具使用费", 0, (DataType)1, nSPID);
            tpmList.Add("工程车辆使用费", 0, (DataType)1, nSPID);
            tpmList.Add("工地器材搬运费", 0, (DataType)1, nSPID);
            tpmList.Add("流动施工津贴", 0, (DataType)1, nSPID);
            tpmList.Add("人工费差价", 0, (DataType)1, nSPID);
            tpmList.Add("工程点交场地清理费", 0, (DataType)1, nSPID);
            tpmList.Add("施工生产用水电蒸汽费", 0, (DataType)1, nSPID);
            tpmList.Add("增项一", 0, (DataType)1, nSPID);
            tpmList.Add("增项二", 0, (DataType)1, nSPID);
            tpmList.Add("技工冬季增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("技工费率值", 0, (DataType)1, nSPID);
            tpmList.Add("普工冬季增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("普工费率值", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工冬季增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工费率值", 0, (DataType)1, nSPID);
            tpmList.Add("技工夜间增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("普工夜间增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工夜间增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("技工城市干扰费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("普工城市干扰费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工城市干扰费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("技工特殊地区增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("普工特殊地区增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工特殊地区增加费工日合计", 0, (DataType)1, nSPID);
            tpmList.Add("生产工具用具使用费技工", 0, (DataType)1, nSPID);
            tpmList.Add("生产工具用具使用费普工", 0, (DataType)1, nSPID);
            tpmList.Add("工程车辆使用费技工", 0, (DataType)1, nSPID);
            tpmList.Add("工程车辆使用费普工", 0, (DataType)1, nSPID);
            tpmList.Add("工程车辆使用费成建制普工", 0, (DataType)1, nSPID);
            tpmList.Add("流动施工津贴技工", 0, (DataType)1, nSPID);
            tpmList.Add("流动施工津贴普工", 0, (DataType)1, nSPID);
            tpmList.Add("流动施工津贴成建制普工", 0, (DataType)1, nSPID);
            tpmList.Add("人工费差价技工", 0, (DataType)1, nSPID);
            tpmList.Add("人工费差价普工", 0, (DataType)1, nSPID);
            tpmList.Add("临时设施费技工", 0, (DataType)1, nSPID);
            tpmList.Add("现场管理费技工", 0, (DataType)1, nSPID);
            tpmList.Add("临时设施费普工", 0, (DataType)1, nSPID);
            tpmList.Add("临时设施费成建制普工", 0, (DataType)1, nSPID);
            tpmList.Add("现场管理费成建制普工", 0, (DataType)1, nSPID);
            tpmList.Add("现场管理费普工", 0, (DataType)1, nSPID);
            tpmList.Add("企业管理费", 0, (DataType)1, nSPID);
            tpmList.Add("财务费", 0, (DataType)1, nSPID);
            tpmList.Add("技工调遣费", 0, (DataType)1, nSPID);
            tpmList.Add("成建制普工调遣费", 0, (DataType)1, nSPID);
            tpmList.Add("费率计算百分比", 0, (DataType)1, nSPID);
            tpmList.Add("施工监理费", 0, (DataType)1, nSPID);
            tpmList.Add("设计监理费", 0, (DataType)1, nSPID);
        }
	}
}
