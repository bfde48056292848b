/*
 * Shows the rows of the 建设单位表 table in a read-only grid and lets the user add, modify or delete
 * them. The constructor fills constructorTable through an OleDb adapter, and the grid's
 * current-row handler copies that row's code and name into two text boxes. Add and Modify set the
 * two mode flags, and UpdateCtrols switches the controls to match them. Save checks the boxes with
 * CheckEditing, then SaveData writes the row inside a transaction, while Cancel reloads the boxes
 * from the current row. Delete removes the current row and sends it to the database at once
 * through the adapter.
 */
using System;


using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using brareria.ResExt;

namespace brareria
{
	/// <summary>
	/// 建设单位表
	/// </summary>
	public class ConstructorEdit : System.Windows.Forms.Form
	{

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonMod;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Data.DataSet dataSet1;
		/// <summary>
		/// Used only to fill the table and to send deletes; inserts and updates go through the
		/// command generator in SaveData.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter constructorAdapter;
		/// <summary>
		/// Starts with no columns; the fill takes its columns, including 标志 and ID used by
		/// SaveData, from the database.
		/// </summary>
		private System.Data.DataTable constructorTable;
		private System.Windows.Forms.TextBox textBox_CoCode;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn constructorGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn constructorGridTextBoxColumn_CoCode;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		public ConstructorEdit()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			Utility.CurrentHelp = "7-2-2";

			// Cancel and Quit share image index 1.
			this.buttonAdd.ImageList = ImageListCtrl.theImageList;
			this.buttonAdd.ImageIndex = 12;
			this.buttonMod.ImageList = ImageListCtrl.theImageList;
			this.buttonMod.ImageIndex = 14;
			this.buttonDel.ImageList = ImageListCtrl.theImageList;
			this.buttonDel.ImageIndex = 13;
			this.buttonSave.ImageList = ImageListCtrl.theImageList;
			this.buttonSave.ImageIndex = 2;
			this.buttonCancel.ImageList = ImageListCtrl.theImageList;
			this.buttonCancel.ImageIndex = 1;
			this.buttonQuit.ImageList = ImageListCtrl.theImageList;
			this.buttonQuit.ImageIndex = 1;

			// Esc closes the dialog through Quit instead of cancelling an edit.
			this.CancelButton = this.buttonQuit;
			// 打开数据库
			try
			{
				// If the fill fails, only the message is shown. The form still opens, with an
				// empty table.
				Tool.OpenRationConnection();
				constructorAdapter = new OleDbDataAdapter( "select * from 建设单位表", Tool.ConnectionRation);
				constructorAdapter.Fill(constructorTable);

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

		}
		/// <summary>
		/// Sets control states from bMode_Editing. The read-only branch returns before touching the
		/// Enabled states of the grid and text boxes, so those keep whatever they were.
		/// </summary>
		private void UpdateCtrols()
		{
			// Read-only users keep enabled but ReadOnly text boxes and an enabled grid, so they
			// can still browse rows and copy values.
			if (ReadOnlyFormAndControls.ReadOnlyUser)
			{
				textBox_Name.ReadOnly = true;
				textBox_CoCode.ReadOnly = true;
				this.buttonAdd.Enabled = false;
				this.buttonMod.Enabled = false;
				this.buttonDel.Enabled = false;
				this.buttonSave.Enabled = false;
				this.buttonCancel.Enabled = false;
				return;
			}
			// Disabling the grid pins the current row for the whole edit; the Modify branch of
			// SaveData depends on this.
			if(bMode_Editing)
			{
				textBox_CoCode.Enabled = true;
				textBox_Name.Enabled = true;

				dataGrid1.Enabled = false;

				buttonSave.Enabled = true;
				buttonCancel.Enabled = true;

				buttonAdd.Enabled = false;
				buttonDel.Enabled = false;
				buttonMod.Enabled = false;
			}
			else
			{
 				textBox_CoCode.Enabled = false;
				textBox_Name.Enabled = false;
				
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.constructorTable = new System.Data.DataTable();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.constructorGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
			this.constructorGridTextBoxColumn_CoCode = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_CoCode = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.buttonMod = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.dataSet1 = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.constructorTable)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.constructorTable;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(9, 100);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(385, 278);
			this.dataGrid1.TabIndex = 2;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// constructorTable
			// 
			this.constructorTable.TableName = "建设单位表";
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.constructorGridTextBoxColumn_Name,
																												  this.constructorGridTextBoxColumn_CoCode});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "建设单位表";
			this.dataGridTableStyle1.RowHeaderWidth = 25;
			// 
			// constructorGridTextBoxColumn_Name
			// 
			this.constructorGridTextBoxColumn_Name.Format = "";
			this.constructorGridTextBoxColumn_Name.FormatInfo = null;
			this.constructorGridTextBoxColumn_Name.HeaderText = "单位名称";
			this.constructorGridTextBoxColumn_Name.MappingName = "单位名称";
			this.constructorGridTextBoxColumn_Name.Width = 200;
			// 
			// constructorGridTextBoxColumn_CoCode
			// 
			this.constructorGridTextBoxColumn_CoCode.Format = "";
			this.constructorGridTextBoxColumn_CoCode.FormatInfo = null;
			this.constructorGridTextBoxColumn_CoCode.HeaderText = "单位代码";
			this.constructorGridTextBoxColumn_CoCode.MappingName = "单位代码";
			this.constructorGridTextBoxColumn_CoCode.Width = 75;
			// 
			// buttonAdd
			// 
			this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.Location = new System.Drawing.Point(404, 100);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "增加(&A)";
			this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "单位代码";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_CoCode
			// 
			this.textBox_CoCode.Location = new System.Drawing.Point(98, 27);
			this.textBox_CoCode.Name = "textBox_CoCode";
			this.textBox_CoCode.Size = new System.Drawing.Size(243, 21);
			this.textBox_CoCode.TabIndex = 0;
			this.textBox_CoCode.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label2,
																					this.textBox_Name});
			this.groupBox1.Location = new System.Drawing.Point(9, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(469, 80);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "单位名称";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(89, 47);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(243, 21);
			this.textBox_Name.TabIndex = 1;
			this.textBox_Name.Text = "";
			// 
			// buttonMod
			// 
			this.buttonMod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMod.Location = new System.Drawing.Point(404, 133);
			this.buttonMod.Name = "buttonMod";
			this.buttonMod.TabIndex = 4;
			this.buttonMod.Text = "修改(&M)";
			this.buttonMod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonMod.Click += new System.EventHandler(this.buttonMod_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDel.Location = new System.Drawing.Point(404, 168);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.TabIndex = 5;
			this.buttonDel.Text = "删除(&D)";
			this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonSave.Location = new System.Drawing.Point(404, 210);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.Location = new System.Drawing.Point(404, 240);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "放弃(&C)";
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonQuit.Location = new System.Drawing.Point(404, 279);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.TabIndex = 8;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
																		  this.constructorTable});
			// 
			// ConstructorEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(487, 385);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.buttonAdd,
																		  this.label1,
																		  this.textBox_CoCode,
																		  this.groupBox1,
																		  this.buttonMod,
																		  this.buttonDel,
																		  this.buttonSave,
																		  this.buttonCancel,
																		  this.buttonQuit});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConstructorEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "建设单位";
			this.Load += new System.EventHandler(this.ConstructorEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.constructorTable)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Used by Add so a new row starts from blank boxes instead of the row shown last.
		/// </summary>
		private void ClearEdit()
		{
			textBox_CoCode.Text = "";
			textBox_Name.Text = "";
		}
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			bMode_Editing = true;
			// This flag tells SaveData to insert a new row rather than update the current one.
			bSubMode_Adding = true;
			ClearEdit();
			UpdateCtrols();
		}

		private void buttonMod_Click(object sender, System.EventArgs e)
		{
			

			// The same (DataSource, DataMember) key returns the manager the grid itself uses, so
			// Position is the grid's current row.
			BindingManagerBase bmb = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// Position is -1 when the table has no rows, so there is nothing to modify.
			if (bmb.Position < 0)
			{
				return;
			}
			bMode_Editing = true;
			bSubMode_Adding = false;
			UpdateCtrols();

		}
		/// <summary>
		/// Modify and Delete are enabled only for a user who is not read-only, and only while there
		/// is a current row.
		/// </summary>
		private void UpdateDeleteButton()
		{
			if (ReadOnlyFormAndControls.ReadOnlyUser)
			{
				buttonDel.Enabled = false;
				buttonMod.Enabled = false;
				return ;
			}
			
			BindingManagerBase bmb = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			if (bmb.Position < 0)
			{
				buttonDel.Enabled = false;
				buttonMod.Enabled = false;
				return;
			}
			buttonDel.Enabled = true;
			buttonMod.Enabled = true;

		}
		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			//  获取当前的行
			BindingManagerBase bmb = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			if (bmb.Position < 0)
			{
				return;
			}
			// The grid is bound to a DataTable, so the current item is a DataRowView.
			DataRowView drv = (DataRowView)bmb.Current;
			DataRow dr = drv.Row;

			// 删除
			dr.Delete();
			// Though never used by name, the command builder attaches itself to the adapter and
			// supplies the DELETE statement that Update needs; without it, Update throws on the
			// deleted row.
			OleDbCommandBuilder ocb = new OleDbCommandBuilder(constructorAdapter);
			try
			{
				constructorAdapter.Update(constructorTable);
				constructorTable.AcceptChanges();
			}
			catch(Exception ex)
			{
				// RejectChanges reverts every pending change in the table, so the deleted row
				// comes back.
				constructorTable.RejectChanges();
				MessageBox.Show(ex.Message);
			}
			
			// Deleting the last row leaves Position at -1, so the buttons are rechecked.
			UpdateDeleteButton();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Save is enabled only in editing mode, as set by UpdateCtrols.
			System.Diagnostics.Trace.Assert(bMode_Editing == true);
			// 我知道按的保存按钮，肯定是在编辑状态
			if (CheckEditing())
			{
				// 保存修改
				SaveData();
				// Editing mode ends even when SaveData fails, because SaveData reports its own
				// errors and returns nothing.
				bMode_Editing = false;
				UpdateCtrols();
			}

		}
		/// <summary>
		/// 检查编辑框
		/// </summary>
		/// <returns></returns>
		private bool CheckEditing()
		{
			// The trimmed text is written back, so trimmed values are both checked and saved. The
			// name is checked before the code.
			this.textBox_CoCode.Text = this.textBox_CoCode.Text.Trim();
			this.textBox_Name.Text = this.textBox_Name.Text.Trim();
			// For example, a name of "  " trims to "" and shows the 单位名称为空 message without
			// checking the code.
			if (this.textBox_Name.Text.Length == 0)
			{
				MessageBox.Show("单位名称为空");
				return false;
			}
			if (this.textBox_CoCode.Text.Length == 0)
			{
				MessageBox.Show("单位编码为空");
				return false;
			}
			return true;

		}
		private void SaveData()
		{
			if (bSubMode_Adding)
			{
				OleDbTransaction trans = null;
				// db
				try
				{
					Tool.OpenRationConnection();
					// BeginTransaction needs an open connection, so the connection is opened
					// first.
					trans = Tool.ConnectionRation.BeginTransaction();
					DataRow drNew = constructorTable.NewRow();
					drNew["单位名称"] = textBox_Name.Text;
					drNew["单位代码"] = textBox_CoCode.Text;
					// New rows get 标志 3. The Modify branch leaves 标志 as it was.
					drNew["标志"] = 3;
					constructorTable.Rows.Add(drNew);

					// The generator takes the table and its database name, with ID as both the
					// auto-increment field and the key. It runs on the transaction's connection so
					// the insert is part of the transaction.
					LANBERIO.OleDbCommandGenerator cmdGenerator = new LANBERIO.OleDbCommandGenerator(constructorTable, "建设单位表");
					cmdGenerator.AutoIncField = "ID";
					cmdGenerator.SetAutoIncFieldAsPKField();
					cmdGenerator.Execute(drNew, trans.Connection, trans, true, true, DataRowState.Added);

					// Marks the row unchanged so a later adapter Update from Delete does not send
					// it again.
					constructorTable.AcceptChanges();

					trans.Commit();

					// An unsorted DefaultView lists the new row last. Selecting it raises
					// CurrentCellChanged, which reloads the edit boxes from that row.
					dataGrid1.CurrentRowIndex = constructorTable.DefaultView.Count - 1;
						

				}
				catch(Exception ex)
				{
					if (trans != null)
					{
						trans.Rollback();
					}
					
					// RejectChanges removes a row that is still in the Added state, so the failed
					// insert leaves no row in the grid.
					constructorTable.RejectChanges();
					CommonForm.ShowExceptionInfoForm(249, "增加建设单位错误", ex.Message);
				}
			}
			else
			{
				// Modify
				OleDbTransaction trans = null;
				// db
				try
				{
					// The grid stays disabled while editing, so the current row is still the one
					// chosen when Modify was clicked.
					BindingManagerBase bmb = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataRowView drv = (DataRowView)bmb.Current;
					DataRow dr = drv.Row;

					Tool.OpenRationConnection();
					trans = Tool.ConnectionRation.BeginTransaction();
					
					// Writing these values marks the row Modified; the catch's RejectChanges
					// restores the old values.
					dr["单位名称"] = textBox_Name.Text;
					dr["单位代码"] = textBox_CoCode.Text;

					LANBERIO.OleDbCommandGenerator cmdGenerator = new LANBERIO.OleDbCommandGenerator(constructorTable, "建设单位表");
					cmdGenerator.AutoIncField = "ID";
					cmdGenerator.SetAutoIncFieldAsPKField();
					cmdGenerator.Execute(dr, trans.Connection, trans, true, true, DataRowState.Modified);

					constructorTable.AcceptChanges();

					trans.Commit();
				}
				catch(Exception ex)
				{
					if (trans != null)
					{
						trans.Rollback();
					}
					constructorTable.RejectChanges();
					CommonForm.ShowExceptionInfoForm(250, "更新建设单位错误", ex.Message);
				}
			}
		}

		/// <summary>
		/// Reloads the boxes from the current row, discarding typed text. With no current row, as
		/// after cancelling an Add on an empty table, the typed text stays in the boxes.
		/// </summary>
		private void CancelData()
		{
			// 其实就是丢掉数据项目中的信息
			this.dataGrid1_CurrentCellChanged(null, null);

		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.Assert(bMode_Editing == true);
			CancelData();

			bMode_Editing = false;
			UpdateCtrols();
			// UpdateCtrols always re-enables Modify and Delete. This call must come after it so
			// they are disabled again when the table is empty.
			UpdateDeleteButton();
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			// Quit is also the CancelButton, so Esc ends here too.
			this.Close();
		}

		private void ConstructorEdit_Load(object sender, System.EventArgs e)
		{
			// When shown with an owner, the dialog takes the owner's icon.
			if (this.Owner != null)
			{
				this.Icon = this.Owner.Icon;
			}

			// Same order as after Cancel: set the mode first, then let UpdateDeleteButton turn off
			// Modify and Delete when there is no row.
			UpdateCtrols();
			// Loads the boxes from the current row before the user moves in the grid.
			this.dataGrid1_CurrentCellChanged(null, null);
			// 删除是否可用
			UpdateDeleteButton();

			ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// True from an Add or Modify click until Save or Cancel. bSubMode_Adding matters only
		/// while this is true.
		/// </summary>
		private bool bMode_Editing = false;
		private bool bSubMode_Adding = false;

		/// <summary>
		/// Also called directly with null arguments from CancelData and Load; its arguments are not
		/// used.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			BindingManagerBase bmb = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// With no current row, the boxes keep their text.
			if (bmb.Position < 0)
			{
				return;
			}
			DataRowView drv = (DataRowView)bmb.Current;
			DataRow dr = drv.Row;
			// ToString turns a DBNull value into an empty string rather than throwing.
			this.textBox_CoCode.Text = dr["单位代码"].ToString();
			this.textBox_Name.Text = dr["单位名称"].ToString();
		}
	}
}
