/*
 * Shows the rows of the 设计人员表 table in a read-only grid and copies the current row into the text
 * boxes and gender list below it, so the user can add, modify or delete designer records. The
 * constructor fills designerTable through designerAdapter, and every later change goes back to the
 * database through that same adapter. Two flags carry the state: Add or Modify sets bMode_Editing,
 * and bSubMode_Adding tells SaveData whether to insert a new row or update the current one. Save
 * checks the input, writes it and leaves edit mode, while Cancel reloads the boxes from the
 * current row. UpdateCtrols turns the flags into enabled or disabled controls, and a read-only
 * user gets every editing control switched off.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Diagnostics;
using NorvaNia;
using QuameDex;
using brareria.FeeBank;
using brareria.ResExt;

namespace brareria
{
	/// <summary>
	/// A dialog that is opened with an owner and centred on it; Quit is also its CancelButton, so
	/// Esc closes it.
	/// </summary>
	public class DesignerEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle designerGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn designerGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn designerGridTextBoxColumn_CDCode;
		private System.Windows.Forms.DataGridTextBoxColumn designerGridTextBoxColumn_Department;
		private System.Windows.Forms.DataGridTextBoxColumn designerGridTextBoxColumn_Gender;
		private System.Windows.Forms.DataGridTextBoxColumn designerGridTextBoxColumn_COCode;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.TextBox textBox_CDCode;
		private System.Windows.Forms.TextBox textBox_Dep;
		private System.Windows.Forms.TextBox textBox_CoCode;
		private System.Windows.Forms.ComboBox comboBox_Gender;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonMod;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonQuit;
		private System.Data.DataSet dataSet1;
		/// <summary>
		/// Holds the fetched rows; it sits in dataSet1 and is the grid's DataSource, so the grid,
		/// the text boxes and SaveData all work on the same rows.
		/// </summary>
		private System.Data.DataTable designerTable;
		/// <summary>
		/// Built in the constructor from a select of all columns; the command builders created
		/// later attach to it to produce their write commands.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter designerAdapter;
		/// <summary>
		/// True from Add or Modify until Save or Cancel; UpdateCtrols reads it, and the Save and
		/// Cancel handlers assert it.
		/// </summary>
		private bool bMode_Editing = false;
		/// <summary>
		/// This only has meaning while bMode_Editing is true. It chooses between insert and update
		/// in SaveData.
		/// </summary>
		private bool bSubMode_Adding = false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DesignerEdit()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            Utility.CurrentHelp = "7-2-1";

            // The buttons take their icons from the shared image list by index; Cancel and Quit
            // both use index 1.
            buttonAdd.ImageList = ImageListCtrl.theImageList;
            buttonAdd.ImageIndex = 12;
            buttonMod.ImageList = ImageListCtrl.theImageList;
            buttonMod.ImageIndex = 14;
            buttonDel.ImageList = ImageListCtrl.theImageList;
            buttonDel.ImageIndex = 13;
            buttonSave.ImageList = ImageListCtrl.theImageList;
            buttonSave.ImageIndex = 2;
            buttonCancel.ImageList = ImageListCtrl.theImageList;
            buttonCancel.ImageIndex = 1;
            buttonQuit.ImageList = ImageListCtrl.theImageList;
            buttonQuit.ImageIndex = 1;

			try
			{
				// The connection is opened first because the adapter below is built on
				// Tool.ConnectionRation.
				Tool.OpenRationConnection();
                designerAdapter = new OleDbDataAdapter("select * from 设计人员表", Tool.ConnectionRation);
                // designerTable is already bound to the grid, so filling it here shows the rows.
                // If this fails, the message is shown and the dialog opens with an empty list.
                designerAdapter.Fill(designerTable);
			}
			catch (Exception ee)
			{
				MessageBox.Show((ee.Message));
			}

		}

		/// <summary>
		/// The read-only check comes first and overrides the edit mode. The grid is left alone in
		/// that branch, so read-only users can still browse.
		/// </summary>
		private void UpdateCtrols()
		{
			if (brareria.ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				textBox_Name.ReadOnly = true;
				textBox_CDCode.ReadOnly = true;
				textBox_Dep.ReadOnly = true;
				textBox_CoCode.ReadOnly = true;
				comboBox_Gender.Enabled = false;
				buttonAdd.Enabled = false;
				buttonMod.Enabled = false;
				buttonDel.Enabled = false;
				buttonSave.Enabled = false;
				buttonCancel.Enabled = false;
			}
			else if(bMode_Editing)
			{
                textBox_CDCode.Enabled = true;
				textBox_CoCode.Enabled = true;
				textBox_Dep.Enabled = true;
				textBox_Name.Enabled = true;
                comboBox_Gender.Enabled = true;

				// The grid is locked while editing so the current row cannot change before Save or
				// Cancel.
				dataGrid1.Enabled = false;
				buttonSave.Enabled = true;
				buttonCancel.Enabled = true;
				buttonAdd.Enabled = false;
				buttonDel.Enabled = false;
				buttonMod.Enabled = false;
			}
			else
			{

                // In browse mode the fields are disabled rather than made read-only, so they only
                // display the current row.
                textBox_CDCode.Enabled = false;
				textBox_CoCode.Enabled = false;
				textBox_Dep.Enabled = false;
				textBox_Name.Enabled = false;
                comboBox_Gender.Enabled = false;

				dataGrid1.Enabled = true;
				buttonSave.Enabled = false;
				buttonCancel.Enabled = false;
				buttonAdd.Enabled = true;
				buttonDel.Enabled = true;
				buttonMod.Enabled = true;
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The standard dispose pattern: components holds designer-owned parts and may be null.
			if( disposing )
			{
				if(components != null)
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
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_Gender = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_CDCode = new System.Windows.Forms.TextBox();
            this.textBox_Dep = new System.Windows.Forms.TextBox();
            this.textBox_CoCode = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.designerTable = new System.Data.DataTable();
            this.designerGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.designerGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
            this.designerGridTextBoxColumn_CDCode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.designerGridTextBoxColumn_Department = new System.Windows.Forms.DataGridTextBoxColumn();
            this.designerGridTextBoxColumn_Gender = new System.Windows.Forms.DataGridTextBoxColumn();
            this.designerGridTextBoxColumn_COCode = new System.Windows.Forms.DataGridTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonMod = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.dataSet1 = new System.Data.DataSet();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.designerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(100, 24);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(243, 21);
            this.textBox_Name.TabIndex = 0;
            this.textBox_Name.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "姓名";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.comboBox_Gender,
                                                                                    this.label2,
                                                                                    this.label3,
                                                                                    this.label4,
                                                                                    this.label5,
                                                                                    this.textBox_CDCode,
                                                                                    this.textBox_Dep,
                                                                                    this.textBox_CoCode});
            this.groupBox1.Location = new System.Drawing.Point(11, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 163);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // comboBox_Gender
            // 
            this.comboBox_Gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Gender.Items.AddRange(new object[] {
                                                                 "男",
                                                                 "女"});
            this.comboBox_Gender.Location = new System.Drawing.Point(89, 104);
            this.comboBox_Gender.Name = "comboBox_Gender";
            this.comboBox_Gender.Size = new System.Drawing.Size(243, 20);
            this.comboBox_Gender.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "概预算证号";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "工作科室";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 16);
            this.label4.TabIndex = 15;
            this.label4.Text = "性别";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 16);
            this.label5.TabIndex = 16;
            this.label5.Text = "单位代码";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_CDCode
            // 
            this.textBox_CDCode.Location = new System.Drawing.Point(89, 47);
            this.textBox_CDCode.Name = "textBox_CDCode";
            this.textBox_CDCode.Size = new System.Drawing.Size(243, 21);
            this.textBox_CDCode.TabIndex = 1;
            this.textBox_CDCode.Text = "";
            // 
            // textBox_Dep
            // 
            this.textBox_Dep.Location = new System.Drawing.Point(89, 76);
            this.textBox_Dep.Name = "textBox_Dep";
            this.textBox_Dep.Size = new System.Drawing.Size(243, 21);
            this.textBox_Dep.TabIndex = 2;
            this.textBox_Dep.Text = "";
            // 
            // textBox_CoCode
            // 
            this.textBox_CoCode.Location = new System.Drawing.Point(89, 133);
            this.textBox_CoCode.Name = "textBox_CoCode";
            this.textBox_CoCode.Size = new System.Drawing.Size(243, 21);
            this.textBox_CoCode.TabIndex = 4;
            this.textBox_CoCode.Text = "";
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.DataSource = this.designerTable;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(11, 174);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.RowHeaderWidth = 25;
            this.dataGrid1.Size = new System.Drawing.Size(385, 255);
            this.dataGrid1.TabIndex = 5;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                                  this.designerGridTableStyle});
            this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            // 
            // TableName
            // 
            this.designerTable.TableName = "设计人员表";
            // 
            // designerGridTableStyle
            // 
            this.designerGridTableStyle.DataGrid = this.dataGrid1;
            this.designerGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                                     this.designerGridTextBoxColumn_Name,
                                                                                                                     this.designerGridTextBoxColumn_CDCode,
                                                                                                                     this.designerGridTextBoxColumn_Department,
                                                                                                                     this.designerGridTextBoxColumn_Gender,
                                                                                                                     this.designerGridTextBoxColumn_COCode});
            this.designerGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.designerGridTableStyle.MappingName = "设计人员表";
            this.designerGridTableStyle.RowHeaderWidth = 25;
            // 
            // designerGridTextBoxColumn_Name
            // 
            this.designerGridTextBoxColumn_Name.Format = "";
            this.designerGridTextBoxColumn_Name.FormatInfo = null;
            this.designerGridTextBoxColumn_Name.HeaderText = "姓名";
            this.designerGridTextBoxColumn_Name.MappingName = "姓名";
            this.designerGridTextBoxColumn_Name.Width = 75;
            // 
            // designerGridTextBoxColumn_CDCode
            // 
            this.designerGridTextBoxColumn_CDCode.Format = "";
            this.designerGridTextBoxColumn_CDCode.FormatInfo = null;
            this.designerGridTextBoxColumn_CDCode.HeaderText = "概预算证号";
            this.designerGridTextBoxColumn_CDCode.MappingName = "概预算证号";
            this.designerGridTextBoxColumn_CDCode.Width = 75;
            // 
            // designerGridTextBoxColumn_Department
            // 
            this.designerGridTextBoxColumn_Department.Format = "";
            this.designerGridTextBoxColumn_Department.FormatInfo = null;
            this.designerGridTextBoxColumn_Department.HeaderText = "工作部门";
            this.designerGridTextBoxColumn_Department.MappingName = "工作部门";
            this.designerGridTextBoxColumn_Department.Width = 75;
            // 
            // designerGridTextBoxColumn_Gender
            // 
            this.designerGridTextBoxColumn_Gender.Format = "";
            this.designerGridTextBoxColumn_Gender.FormatInfo = null;
            this.designerGridTextBoxColumn_Gender.HeaderText = "性别";
            this.designerGridTextBoxColumn_Gender.MappingName = "性别";
            this.designerGridTextBoxColumn_Gender.Width = 40;
            // 
            // designerGridTextBoxColumn_COCode
            // 
            this.designerGridTextBoxColumn_COCode.Format = "";
            this.designerGridTextBoxColumn_COCode.FormatInfo = null;
            this.designerGridTextBoxColumn_COCode.HeaderText = "单位代码";
            this.designerGridTextBoxColumn_COCode.MappingName = "单位代码";
            this.designerGridTextBoxColumn_COCode.Width = 75;
            // 
            // buttonAdd
            // 
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(406, 187);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "增加(&A)";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonMod
            // 
            this.buttonMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMod.Location = new System.Drawing.Point(406, 220);
            this.buttonMod.Name = "buttonMod";
            this.buttonMod.TabIndex = 7;
            this.buttonMod.Text = "修改(&M)";
            this.buttonMod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMod.Click += new System.EventHandler(this.buttonMod_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDel.Location = new System.Drawing.Point(406, 255);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.TabIndex = 8;
            this.buttonDel.Text = "删除(&D)";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(406, 310);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(406, 340);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "放弃(&C)";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(406, 379);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.TabIndex = 11;
            this.buttonQuit.Text = "退出(&X)";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Locale = new System.Globalization.CultureInfo("zh-CN");
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
                                                                          this.designerTable});
            // 
            // DesignerEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.buttonQuit;
            this.ClientSize = new System.Drawing.Size(489, 437);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.buttonAdd,
                                                                          this.dataGrid1,
                                                                          this.label1,
                                                                          this.textBox_Name,
                                                                          this.groupBox1,
                                                                          this.buttonMod,
                                                                          this.buttonDel,
                                                                          this.buttonSave,
                                                                          this.buttonCancel,
                                                                          this.buttonQuit});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesignerEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设计人员编辑";
            this.Load += new System.EventHandler(this.DesignerEdit_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.designerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void DesignerEdit_Load(object sender, System.EventArgs e)
		{
			// The form takes its owner's icon when it is shown with an owner.
			if (this.Owner != null)
				this.Icon = this.Owner.Icon;

			UpdateCtrols();

			// This is called directly to load the text boxes from the first row. The handler never
			// reads its arguments, so null is fine.
			dataGrid1_CurrentCellChanged(null, null);
			// This has to come after UpdateCtrols, which enables Delete and Modify even when the
			// table is empty.
			UpdateDeleteButton();

			brareria.ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// Takes the binding manager for the same source and member as the grid, so Position is the
		/// grid's current row. For example, with three rows and the third selected, Position is 2
		/// and that row's five columns fill the boxes. A DBNull column becomes an empty string
		/// through ToString. When there are no rows, the boxes keep what they showed before.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bm=this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember] ;
			//如果数据集总没有数据，则是-1
			if(bm.Position<0){
				return;
			}

			DataRowView drv=(DataRowView)bm.Current;
			DataRow dr=drv.Row;

            textBox_CDCode.Text = dr["概预算证号"].ToString();
			textBox_CoCode.Text = dr["单位代码"].ToString();
			textBox_Dep.Text = dr["工作部门"].ToString();
			textBox_Name.Text = dr["姓名"].ToString();
			comboBox_Gender.Text = dr["性别"].ToString();
		}

		/// <summary>
		/// Empties the fields before a new record is typed; Add calls it.
		/// </summary>
		private void ClearEdit()
		{
            textBox_CDCode.Text = "";
			textBox_CoCode.Text = "";
			textBox_Dep.Text = "";
			textBox_Name.Text = "";
			// This resets the gender to the first item. It requires the list to be non-empty.
			comboBox_Gender.SelectedIndex = 0;
		}

        /// <summary>
        /// No row is created here; the new record exists only in the text boxes until SaveData
        /// inserts it.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            bMode_Editing = true;
            bSubMode_Adding = true;

            ClearEdit();

            UpdateCtrols();
        }
		/// <summary>
		/// With an empty table, edit mode is not entered.
		/// </summary>
		private void buttonMod_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bm=this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember] ;
			//如果数据集总没有数据，则是-1
			if(bm.Position<0){
				return;
			}

            // No reload is needed here, because CurrentCellChanged has already put the current row
            // into the text boxes.
            bMode_Editing = true;
            bSubMode_Adding = false;

            // 原始数据在界面中显示

            UpdateCtrols();

		}
		/// <summary>
		/// Enables Delete and Modify only when the grid has a current row, and never for a
		/// read-only user.
		/// </summary>
		private void UpdateDeleteButton()
		{
			if (brareria.ResExt.ReadOnlyFormAndControls.ReadOnlyUser)
			{
				buttonDel.Enabled = false;
				buttonMod.Enabled = false;
				return;
			}
			System.Windows.Forms.BindingManagerBase bm=this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember] ;
			//如果数据集总没有数据，则是-1
			if(bm.Position<0){
				buttonDel.Enabled=false;
				buttonMod.Enabled=false;
			}
			else
			{
				buttonDel.Enabled=true;
				buttonMod.Enabled=true;
			}
		}
		/// <summary>
		/// The row is removed at once, without asking the user to confirm.
		/// </summary>
		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.BindingManagerBase bm=this.BindingContext[dataGrid1.DataSource,dataGrid1.DataMember] ;
			//如果数据集总没有数据，则是-1
			if(bm.Position<0){
				return;
			}

			DataRowView drv=(DataRowView)bm.Current;
			DataRow dr=drv.Row;
			// Delete only marks the row. Update sends the DELETE, and AcceptChanges then removes
			// the row from the table.
			dr.Delete();

			try
			{
				// As in SaveData, the builder must exist before Update so that the adapter has a
				// DELETE command.
				OleDbCommandBuilder cb = new OleDbCommandBuilder(this.designerAdapter);
				this.designerAdapter.Update(this.designerTable);
				this.designerTable.AcceptChanges();
			}
			catch (Exception ex)
			{
				// Undoes the Delete mark, so the row comes back Unchanged and stays in the grid.
				dr.RejectChanges();
				MessageBox.Show(ex.Message);
			}
			UpdateDeleteButton();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// After validation succeeds, edit mode ends even if SaveData shows an error; if
			// validation fails, the form stays in edit mode so the input can be corrected.
			Trace.Assert(bMode_Editing);

			if (!CheckEditing())
			{
				return;
			}
			SaveData();

			bMode_Editing = false;
			UpdateCtrols();
		}
		/// <summary>
		/// Returns false and shows a message when the name is empty after trimming. For example, "
		/// Li " becomes "Li" and passes, while "   " becomes "" and fails.
		/// </summary>
		private bool CheckEditing()
		{
            // The trimmed text is written back into the boxes, so the values saved are the trimmed
            // ones.
            textBox_CDCode.Text = textBox_CDCode.Text.Trim();
			textBox_CoCode.Text = textBox_CoCode.Text.Trim();
			textBox_Dep.Text = textBox_Dep.Text.Trim();
			textBox_Name.Text = textBox_Name.Text.Trim();

			// Only the name is required. The other fields may be saved empty.
			if (textBox_Name.Text.Length == 0)
			{
				MessageBox.Show("姓名为空");
				return false;
			}

			return true;
		}
		/// <summary>
		/// Writes the boxes either into a new row, when adding, or into the current grid row, and
		/// sends that row to the database with one adapter Update.
		/// </summary>
		private void SaveData()
		{

            
			if(bSubMode_Adding)
			{
				try
				{
					DataTable dt = this.designerTable;
					{
						DataRow dr = dt.NewRow();
						dr["姓名"] = this.textBox_Name.Text;
                        dr["概预算证号"] = this.textBox_CDCode.Text;
						dr["工作部门"] = this.textBox_Dep.Text;
						dr["性别"] = this.comboBox_Gender.Text;
						dr["单位代码"] = this.textBox_CoCode.Text;
						this.designerTable.Rows.Add(dr);

                        // Creating the builder is enough: it attaches to the adapter and generates
                        // the INSERT, UPDATE and DELETE commands from the adapter's select. The
                        // result must include a key column for it to work.
                        OleDbCommandBuilder cb = new OleDbCommandBuilder(this.designerAdapter);
                        this.designerAdapter.Update(this.designerTable);

                        // Rows.Add appends, so the row just inserted is the last one in Rows. Its
                        // ID is only known after Update, so it is taken from FeeBankQuery.LatestID
                        // for the same table.
                        this.designerTable.Rows[designerTable.Rows.Count - 1]["ID"] = FeeBankQuery.LatestID("设计人员表", (OleDbTransaction)null);
                        // Accepting the row right after setting the ID keeps it Unchanged.
                        // Otherwise the next Update would send that ID change back as an UPDATE.
                        this.designerTable.Rows[designerTable.Rows.Count - 1].AcceptChanges();

						this.designerTable.AcceptChanges();

						// Moving to the last row of the view raises CurrentCellChanged, so the
						// text boxes show the saved row.
						dataGrid1.CurrentRowIndex = this.designerTable.DefaultView.Count - 1;
					}
				}
				catch (Exception ex)
				{
					// RejectChanges on the whole table removes the row that Rows.Add put there but
					// that was never accepted.
					this.designerTable.RejectChanges();
					CommonForm.ShowExceptionInfoForm(249, "增加设计人员错误",ex.Message);
				}
			}
			else
			{
				try
				{
					// The update branch edits the bound row in place, and Update sends it as an
					// UPDATE because its state is Modified.
					System.Windows.Forms.BindingManagerBase bm = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataRowView drv = (DataRowView)bm.Current;
					// This relies on the grid being disabled while editing, so the current row is
					// still the one whose values filled the text boxes.
					DataRow dr = drv.Row;
					dr["姓名"] = this.textBox_Name.Text;
                    dr["概预算证号"] = this.textBox_CDCode.Text;
					dr["工作部门"] = this.textBox_Dep.Text;
					dr["性别"] = this.comboBox_Gender.Text;
					dr["单位代码"] = this.textBox_CoCode.Text;

                    OleDbCommandBuilder cb = new OleDbCommandBuilder(this.designerAdapter);
                    this.designerAdapter.Update(this.designerTable);
                    this.designerTable.AcceptChanges();
                }
				catch (Exception ex)
				{
					// The row's edited columns go back to their last accepted values, so the grid
					// shows the stored data again.
					this.designerTable.RejectChanges();
					CommonForm.ShowExceptionInfoForm(250, "更新设计人员错误", ex.Message);
				}
			}
		}
		/// <summary>
		/// Used only by the Cancel button; no row is changed, because edits live only in the boxes
		/// until SaveData.
		/// </summary>
		private void CancelData()
		{
			// This restores the boxes from the current row and drops what was typed. After
			// cancelling an add, they show the row selected before.
			dataGrid1_CurrentCellChanged(null, null);
		}
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Trace.Assert(bMode_Editing);
            CancelData();
            bMode_Editing = false;
            UpdateCtrols();

            // UpdateCtrols enables Delete and Modify unconditionally, so this call turns them off
            // again when the table is empty.
            UpdateDeleteButton();
        }



		/// <summary>
		/// Also runs when Esc is pressed, since this button is the form's CancelButton.
		/// </summary>
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
    }
}
