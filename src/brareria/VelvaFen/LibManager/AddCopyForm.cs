/*
 * A dialog that copies the records of one standard library into another, for machines, materials
 * or devices as chosen by the type enum. The constructor takes the selected row of the caller's
 * list view as the destination and lists every other row as a possible source. OK is enabled only
 * while exactly one source is picked. On OK, a list of SQL statements is built and run in order
 * inside one transaction on Tool.ConnectionRation. The transaction is committed at the end or
 * rolled back on error, and the dialog closes either way. The checkbox decides which library's row
 * is kept when both hold the same 部标编码.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen.LibManager {
	/// <summary>
	/// Summary description for AddCopyForm.
	/// </summary>
	internal sealed class AddCopyForm : Form {
		public AddCopyForm(ListView lv, RationManagerForm.RationManagerTypeEnum eType) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.m_eType = eType;

			foreach (ListViewItem item in lv.Items) {
				// The caller's tags hold boxed longs, so they are unboxed to long before narrowing
				// to int; the new items store a boxed int, which buttonOK_Click unboxes with
				// (int).
				int nItemID = (int)(long)item.Tag;
				// With several selected rows the last one becomes the destination; with none,
				// m_nDesLibID keeps its initial -1.
				if (item.Selected) {
					this.m_nDesLibID = nItemID;
					continue;
				}

				// Only the text of the second column is carried over.
				ListViewItem newitem = new ListViewItem(item.SubItems[1].Text);
				newitem.Tag = nItemID;
				this.listViewLib.Items.Add(newitem);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddCopyForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listViewLib = new System.Windows.Forms.ListView();
			this.checkBoxReplace = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.ImageIndex = 1;
			this.buttonCancel.ImageList = this.imageList1;
			this.buttonCancel.Location = new System.Drawing.Point(280, 240);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "退出(&X)";
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOK.Enabled = false;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOK.ImageIndex = 0;
			this.buttonOK.ImageList = this.imageList1;
			this.buttonOK.Location = new System.Drawing.Point(280, 192);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "名称";
			this.columnHeader2.Width = 200;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.listViewLib});
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 216);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择复制的库(&L)";
			// 
			// listViewLib
			// 
			this.listViewLib.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewLib.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                          this.columnHeader2});
			this.listViewLib.Font = new System.Drawing.Font("黑体", 11.25F);
			this.listViewLib.FullRowSelect = true;
			this.listViewLib.GridLines = true;
			this.listViewLib.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLib.HideSelection = false;
			this.listViewLib.Location = new System.Drawing.Point(8, 24);
			this.listViewLib.MultiSelect = false;
			this.listViewLib.Name = "listViewLib";
			this.listViewLib.Size = new System.Drawing.Size(240, 182);
			this.listViewLib.TabIndex = 0;
			this.listViewLib.View = System.Windows.Forms.View.Details;
			this.listViewLib.SelectedIndexChanged += new System.EventHandler(this.listViewLib_SelectedIndexChanged);
			// 
			// checkBoxReplace
			// 
			this.checkBoxReplace.Checked = true;
			this.checkBoxReplace.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxReplace.Location = new System.Drawing.Point(16, 248);
			this.checkBoxReplace.Name = "checkBoxReplace";
			this.checkBoxReplace.Size = new System.Drawing.Size(248, 24);
			this.checkBoxReplace.TabIndex = 8;
			this.checkBoxReplace.Text = "相同部标编码时以原库中数据为准(&C)";
			// 
			// AddCopyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(378, 280);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.checkBoxReplace,
                                                                          this.groupBox1,
                                                                          this.buttonCancel,
                                                                          this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddCopyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "附加复制";
			this.Load += new System.EventHandler(this.AddCopyForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddCopyForm_Load(object sender, EventArgs e) {
			if (this.Owner != null)
				// Inherit icon (for the title bar)
				this.Icon = this.Owner.Icon;
		}

		private void listViewLib_SelectedIndexChanged(object sender, EventArgs e) {
			this.buttonOK.Enabled = this.listViewLib.SelectedItems.Count == 1;
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			OleDbTransaction tran = null;
			try{
				// OK is enabled only when exactly one row is selected, so index 0 exists here.
				int nLibID = (int)this.listViewLib.SelectedItems[0].Tag;

				this.buttonOK.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
				
				tran = Tool.ConnectionRation.BeginTransaction();

				ArrayList values = new ArrayList();

				// Drop Table
				DataTable table = Tool.ConnectionRation.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object [4] {null, null, "A_temp", "TABLE"});
				// An existing A_temp is dropped first so the later Select ... Into A_temp can
				// create it again.
				if (table.Rows.Count > 0)
					values.Add("Drop Table A_temp");
				table.Clear();
				table.Dispose();
				table = null;

				// Insert Values
				bool bDrop = false;
				// For a type name T, the table becomes "标准" + T + "表" and the key column becomes T
				// + "库ID".
				string szTypeName = RationManagerForm.GetTypeName(this.m_eType);
				string szStdTable = "标准" + szTypeName + "表";
				string szID = szTypeName + "库ID";
				// Unchecked means the source wins: destination rows whose code also appears in the
				// source are deleted, then every source row is inserted under the destination ID.
				if (this.checkBoxReplace.Checked == false) {
					values.Add(String.Format("Delete From {0} Where {1}={2} And 部标编码 In (Select 部标编码 From {0} Where {1}={3})", szStdTable, szID, this.m_nDesLibID, nLibID));
					switch(this.m_eType) {
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Machine:
							values.Add(String.Format("Insert Into 标准机械表 (国标编码,部标编码,机械库ID,名称,规格型号,单位,全国价,地方价,备注) Select 国标编码,部标编码,{0} As 机械库ID,名称,规格型号,单位,全国价,地方价,备注 From 标准机械表 Where 机械库ID={1}", this.m_nDesLibID, nLibID));
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Material:
							values.Add(String.Format("Insert Into 标准材料表 (国标编码,部标编码,材料库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 国标编码,部标编码,{0} As 材料库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From 标准材料表 Where 材料库ID={1}", this.m_nDesLibID, nLibID));
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Device:
							// This deletes destination sub-rows whose main device code was removed
							// by the earlier delete. Afterwards, all of the source's sub-rows are
							// copied.
							values.Add(String.Format("Delete From 标准设备下级表 Where 设备库ID={0} And 主设备部标编码 Not In (Select 部标编码 From 标准设备表 Where 设备库ID={0})", this.m_nDesLibID));
							values.Add(String.Format("Insert Into 标准设备表 (国标编码,部标编码,设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 国标编码,部标编码,{0} As 设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From 标准设备表 Where 设备库ID={1}", this.m_nDesLibID, nLibID));
							values.Add(String.Format("Insert Into 标准设备下级表 (主设备部标编码,设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 主设备部标编码,{0} As 设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From 标准设备下级表 Where 设备库ID={1}", this.m_nDesLibID, nLibID));
							break;
					}
				}
				else {
					// Checked means the destination wins: source rows go into A_temp under the
					// destination ID, rows whose code already exists in the destination are
					// removed, and the rest are inserted.
					bDrop = true;
					switch(this.m_eType) {
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Machine:
							values.Add(String.Format("Select 国标编码,部标编码,{0} As 机械库ID,名称,规格型号,单位,全国价,地方价,备注 Into A_temp From 标准机械表 Where 机械库ID={1}", this.m_nDesLibID, nLibID));
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Material:
							values.Add(String.Format("Select 国标编码,部标编码,{0} As 材料库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 Into A_temp From 标准材料表 Where 材料库ID={1}", this.m_nDesLibID, nLibID));
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Device:
							values.Add(String.Format("Select 国标编码,部标编码,{0} As 设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 Into A_temp From 标准设备表 Where 设备库ID={1}", this.m_nDesLibID, nLibID));
							break;
					}
					values.Add(String.Format("Delete From A_temp Where 部标编码 In (Select 部标编码 From {0} Where {1}={2})", szStdTable, szID, this.m_nDesLibID));
					switch(this.m_eType) {
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Machine:
							values.Add("Insert Into 标准机械表 (国标编码,部标编码,机械库ID,名称,规格型号,单位,全国价,地方价,备注) Select 国标编码,部标编码,机械库ID,名称,规格型号,单位,全国价,地方价,备注 From A_temp");
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Material:
							values.Add("Insert Into 标准材料表 (国标编码,部标编码,材料库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 国标编码,部标编码,材料库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From A_temp");
							break;
						case RationManagerForm.RationManagerTypeEnum.RationManagerType_Device:
							values.Add("Insert Into 标准设备表 (国标编码,部标编码,设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 国标编码,部标编码,设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From A_temp");
							// Only sub-rows whose main device survived in A_temp are copied, and
							// they are read straight from the source library.
							values.Add(String.Format("Insert Into 标准设备下级表 (主设备部标编码,设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注) Select 主设备部标编码,{0} As 设备库ID,类别ID,名称,规格型号,单位,本地价,本省价,部颁价,预算价,出厂价,合同价,自定义价,调价系数,备注 From 标准设备下级表 Where 设备库ID={1} And 主设备部标编码 In (Select 部标编码 From A_temp)", this.m_nDesLibID, nLibID));
							break;
					}
				}
				// bDrop is set only in the checked branch, so A_temp is dropped inside the same
				// transaction after its rows are used.
				if (bDrop)
					values.Add("Drop Table A_temp");
				// The order matters, because each statement relies on the earlier ones, such as a
				// Delete running before its Insert.
				foreach (string v in values) {
					OleDbCommand cmd = Tool.GetRationCommand(v);
					cmd.Transaction = tran;
					cmd.ExecuteNonQuery();
				}
					
				tran.Commit();
				// Clearing tran stops the catch from rolling back an already committed transaction
				// if the message box throws.
				tran = null;

				MessageBox.Show("附加复制成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex){
				// Errors from Rollback are swallowed so that the original exception is the one
				// reported.
				try{
					if (tran != null)
						tran.Rollback();
				}
				catch{}
				CommonForm.ShowExceptionInfoForm(521, "附加复制出错!", ex.Message);
			}
			finally{
				// The dialog closes after success and after failure alike.
				this.Close();
			}
		}

		#region Widgets
		private RationManagerForm.RationManagerTypeEnum m_eType;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Stays -1 until the constructor finds a selected row in the caller's list.
		/// </summary>
		private int m_nDesLibID = -1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listViewLib;
		private System.Windows.Forms.CheckBox checkBoxReplace;
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
