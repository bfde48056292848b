/*
 * A dialog that lists fee banks and lets the user add, delete, rename, reorder and browse them.
 * Each change is passed to the list control by bank name. A hidden grid reads bank data when the
 * form loads and saves it when the user exits, and the form closes only if that save succeeds. The
 * name text box is shared state: selecting a row copies that row's name into it, and add and
 * rename use its text. UpdateButtons recomputes which buttons are enabled after every selection or
 * text change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using brareria.ResExt;
namespace brareria
{
	/// <summary>
	/// CfgSysFeeForm 的摘要说明。
	/// </summary>
	public class CfgSysFeeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Button buttonOk;
		/// <summary>
		/// Hidden grid (Visible is false in InitializeComponent), used only to read bank data on
		/// Load and save it on exit.
		/// </summary>
		private FeeBankDataGrid feeDataGrid;
		/// <summary>
		/// List of banks whose second column holds the bank name; the row named "系统费率库" is
		/// protected from delete and rename.
		/// </summary>
		private FeeBankList feeBankList1;		

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_FeeBankName;
		private System.Windows.Forms.Button buttonMoveUp;
		private System.Windows.Forms.Button buttonMoveDown;
		private System.Windows.Forms.Button buttonRename;
        private System.Windows.Forms.Label labelTip;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Button images and event hooks are set after InitializeComponent, because the controls
		/// must exist first; any failure is shown in a message box and the form stays partly set
		/// up.
		/// </summary>
		public CfgSysFeeForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();			
            Utility.CurrentHelp = "7-1-5";
            try
            {
                this.buttonOk.Text = "退出(&X)";
                this.buttonOk.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonOk.ImageIndex = 1;
                this.buttonOk.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonOk.TextAlign = ContentAlignment.MiddleRight;

                this.buttonMoveUp.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonMoveUp.ImageIndex = 10;
                this.buttonMoveUp.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonMoveUp.TextAlign = ContentAlignment.MiddleRight;

                this.buttonMoveDown.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonMoveDown.ImageIndex = 11;
                this.buttonMoveDown.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonMoveDown.TextAlign = ContentAlignment.MiddleRight;

                this.buttonAdd.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonAdd.ImageIndex = 12;
                this.buttonAdd.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonAdd.TextAlign = ContentAlignment.MiddleRight;

                this.buttonDel.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonDel.ImageIndex = 13;
                this.buttonDel.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonDel.TextAlign = ContentAlignment.MiddleRight;
                
                this.buttonBrowse.ImageList = ResExt.ImageListCtrl.theImageList;
                this.buttonBrowse.ImageIndex = 14;
                this.buttonBrowse.ImageAlign = ContentAlignment.MiddleLeft;
                this.buttonBrowse.TextAlign = ContentAlignment.MiddleRight;
                
                // Because buttonOk is the CancelButton, pressing Escape runs the same
                // save-then-close path as clicking it.
                CancelButton = this.buttonOk;
				
				this.feeBankList1.SelectedIndexChanged 
					+= new System.EventHandler(this.FeeBankList_SelectFeeBank);

				this.feeBankList1.DoubleClick
					+= new System.EventHandler(this.FeeBankList_DoubleClick);

				this.textBox_FeeBankName.TextChanged
					+= new System.EventHandler(this.FeeBankName_TextChanged);

				// Nothing is selected yet, so delete, browse, move and rename start disabled, and
				// add depends on the default name text.
				UpdateButtons();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.feeDataGrid = new FeeBankDataGrid();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.feeBankList1 = new FeeBankList();
			this.textBox_FeeBankName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonMoveUp = new System.Windows.Forms.Button();
			this.buttonMoveDown = new System.Windows.Forms.Button();
			this.buttonRename = new System.Windows.Forms.Button();
            this.labelTip = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.feeDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// feeDataGrid
			// 
			this.feeDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.feeDataGrid.DataMember = "";
			this.feeDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.feeDataGrid.Location = new System.Drawing.Point(320, 272);
			this.feeDataGrid.Name = "feeDataGrid";
			this.feeDataGrid.Size = new System.Drawing.Size(88, 40);
			this.feeDataGrid.TabIndex = 11;
			this.feeDataGrid.Visible = false;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.Location = new System.Drawing.Point(314, 40);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 24);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "增加(&A)";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDel.Location = new System.Drawing.Point(314, 72);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(80, 24);
			this.buttonDel.TabIndex = 5;
			this.buttonDel.Text = "删除(&D)";
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(314, 104);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(80, 24);
			this.buttonBrowse.TabIndex = 6;
			this.buttonBrowse.Text = "浏览(&B)";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOk.ImageIndex = 0;
			this.buttonOk.Location = new System.Drawing.Point(314, 216);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			this.buttonOk.TabIndex = 9;
			this.buttonOk.Text = "确定(&B)";
			this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			//
			// feeBankList1
			//
			this.feeBankList1.Font = new System.Drawing.Font("黑体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.feeBankList1.FullRowSelect = true;
			this.feeBankList1.GridLines = true;
			this.feeBankList1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.feeBankList1.HideSelection = false;
			this.feeBankList1.LabelWrap = false;
			this.feeBankList1.Location = new System.Drawing.Point(8, 40);
			this.feeBankList1.MultiSelect = false;
			this.feeBankList1.Name = "feeBankList1";
			this.feeBankList1.Size = new System.Drawing.Size(288, 218);
			this.feeBankList1.TabIndex = 3;
			this.feeBankList1.View = System.Windows.Forms.View.Details;
			//
			// textBox_FeeBankName
			//
			this.textBox_FeeBankName.Location = new System.Drawing.Point(43, 7);
			this.textBox_FeeBankName.Name = "textBox_FeeBankName";
			this.textBox_FeeBankName.Size = new System.Drawing.Size(186, 21);
			this.textBox_FeeBankName.TabIndex = 1;
			this.textBox_FeeBankName.Text = "库名称";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "名称";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// buttonMoveUp
			// 
			this.buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonMoveUp.Location = new System.Drawing.Point(314, 136);
			this.buttonMoveUp.Name = "buttonMoveUp";
			this.buttonMoveUp.Size = new System.Drawing.Size(80, 24);
			this.buttonMoveUp.TabIndex = 7;
			this.buttonMoveUp.Text = "上移(&U)";
			this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
			// 
			// buttonMoveDown
			// 
			this.buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonMoveDown.Location = new System.Drawing.Point(314, 168);
			this.buttonMoveDown.Name = "buttonMoveDown";
			this.buttonMoveDown.Size = new System.Drawing.Size(80, 24);
			this.buttonMoveDown.TabIndex = 8;
			this.buttonMoveDown.Text = "下移(&D)";
			this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
			// 
			// buttonRename
			// 
			this.buttonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRename.Location = new System.Drawing.Point(236, 4);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(60, 24);
			this.buttonRename.TabIndex = 2;
			this.buttonRename.Text = "改名(&R)";
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            //
            // labelTip
            //
            this.labelTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTip.Location = new System.Drawing.Point(7, 272);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(399, 31);
            this.labelTip.TabIndex = 10;
            this.labelTip.Text = "双击鼠标浏览费率库";
            this.labelTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CfgSysFeeForm
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(410, 311);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelTip,
																		  this.label1,
																		  this.textBox_FeeBankName,
																		  this.feeBankList1,
																		  this.buttonAdd,
																		  this.feeDataGrid,
																		  this.buttonDel,
																		  this.buttonBrowse,
																		  this.buttonOk,
																		  this.buttonMoveUp,
																		  this.buttonMoveDown,
																		  this.buttonRename});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CfgSysFeeForm";
			this.ShowInTaskbar = false;
			this.Text = "概预算费率库";
			this.Load += new System.EventHandler(this.CfgSysFeeForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.feeDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads the bank data into the hidden grid before the buttons are styled flat; the owner's
		/// icon is copied only when an owner exists.
		/// </summary>
		private void CfgSysFeeForm_Load(object sender, System.EventArgs e)
		{
			if(Owner != null ) Icon = Owner.Icon;			
			this.CenterToParent();

			feeDataGrid.ReadBankData();
            ResExt.ReadOnlyFormAndControls.SetFlatButton_Form(this);
		}

		/// <summary>
		/// If SaveBankData returns false, the dialog stays open so the user can act on the failure.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{			
			if(feeDataGrid.SaveBankData())
				Close();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			string tmps = this.textBox_FeeBankName.Text.Trim();

			// The confirmation and AddNewBankItem both use the untrimmed text box value.
			if(MessageBox.Show("确定增加费率库: " + this.textBox_FeeBankName.Text + "吗？",
				"提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

            this.Cursor = Cursors.WaitCursor;
            this.labelTip.ForeColor = System.Drawing.Color.Red;
			string oldt = this.labelTip.Text;

			this.labelTip.Text = "正在拷贝创建费率库......";
			// Invalidate plus Update forces the red tip to paint now, before the blocking call
			// below, since no messages are processed while it runs.
			this.labelTip.Invalidate();
			this.labelTip.Update();

			this.feeBankList1.AddNewBankItem(this.textBox_FeeBankName.Text);

			this.ResetCursor();
			this.labelTip.Text = oldt;
            this.labelTip.ResetForeColor();
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			// A negative ID means there is no usable selection.
			int i = feeBankList1.GetSelectedBankID();
			if(i < 0)
			{
				MessageBox.Show("没有选择合适的费率库");
				return;
			}

			string tmps = feeBankList1.SelectedItems[0].SubItems[1].Text;
			// The system bank is refused here as well as disabled in UpdateButtons, so a direct
			// call cannot delete it.
			if(tmps.Equals("系统费率库"))
			{
				MessageBox.Show("不能删除系统费率库");
				return;
			}
			if(MessageBox.Show("确定删除费率库: " + tmps + "吗？",
				"提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;

            this.Cursor = Cursors.WaitCursor;
            this.labelTip.ForeColor = System.Drawing.Color.Red;
			string oldt = this.labelTip.Text;

			this.labelTip.Text = "正在删除费率库......";
			this.labelTip.Invalidate();
			this.labelTip.Update();

			this.feeBankList1.DeleteBankItem(tmps);			

			this.ResetCursor();
			this.labelTip.Text = oldt;
            this.labelTip.ResetForeColor();

		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			int i = feeBankList1.GetSelectedBankID();
			if(i < 0)
			{
				MessageBox.Show("没有选择合适的费率库");
				return;
			}

            this.Cursor = Cursors.WaitCursor;
            this.labelTip.ForeColor = System.Drawing.Color.Red;
			string oldt = this.labelTip.Text;
			this.labelTip.Text = "正在读取费率库信息......";
			this.labelTip.Invalidate();
			this.labelTip.Update();

			// The selected ID is passed to the browser through the static FeeBankInfo.feeBankID,
			// which is assigned before FeeBankBrowser is constructed.
			FeeBankInfo.feeBankID = i;
			FeeBankBrowser fbb = new FeeBankBrowser();
			
			// The cursor and tip are restored before the modal browser opens, so this form does
			// not show a busy state while the browser is open.
			this.ResetCursor();
			this.labelTip.Text = oldt;
            this.labelTip.ResetForeColor();
			fbb.ShowDialog(this);
		}

		/// <summary>
		/// Builds each button's enabled state from the selection and the name text box. For
		/// example, with three rows and the last one (index 2) selected, move up is enabled and
		/// move down is disabled.
		/// </summary>
		private void UpdateButtons()
		{
			bool bAdd = true;
			// Add is disabled when the typed name already exists, which keeps bank names unique.
			if(feeBankList1.HasFeeBank(this.textBox_FeeBankName.Text))
				bAdd = false;

			bool bDel = true;
			if(feeBankList1.SelectedItems.Count == 0)
				bDel = false;
			else if(feeBankList1.SelectedItems[0].SubItems[1].Text.Equals("系统费率库"))
				bDel = false;
			
			bool bBrowse = true;
			if(feeBankList1.SelectedItems.Count == 0)
				bBrowse = false;
			
			bool bMoveUp = true;
			if(feeBankList1.SelectedItems.Count == 0)
				bMoveUp = false;
			else if(feeBankList1.SelectedItems[0].Index == 0)
				bMoveUp = false;
			
			bool bMoveDown = true;
			if(feeBankList1.SelectedItems.Count == 0)
				bMoveDown = false;
			else if(feeBankList1.SelectedItems[0].Index == feeBankList1.Items.Count - 1)
				bMoveDown = false;

			bool bRename 
				= true;
			if(feeBankList1.SelectedItems.Count == 0)
				bRename = false;
			else if(feeBankList1.SelectedItems[0].SubItems[1].Text.Equals("系统费率库"))
				bRename = false;

			// The text box is filled from the selected row, so right after a selection the name
			// matches an existing bank and rename stays disabled until the user types a new name.
			if(feeBankList1.HasFeeBank(this.textBox_FeeBankName.Text))
				bRename = false;

			// Read-only users may only browse, and only when a row is selected.
			if(ReadOnlyFormAndControls.ReadOnlyUser)
			{
				this.buttonAdd.Enabled = false;
				this.buttonDel.Enabled = false;
				this.buttonBrowse.Enabled = bBrowse;
				
				this.buttonMoveUp.Enabled = false;
				this.buttonMoveDown.Enabled = false;
				this.buttonRename.Enabled = false;
			}
			else
			{
				this.buttonAdd.Enabled = bAdd;
				this.buttonDel.Enabled = bDel;
				this.buttonBrowse.Enabled = bBrowse;
				
				this.buttonMoveUp.Enabled = bMoveUp;
				this.buttonMoveDown.Enabled = bMoveDown;
				this.buttonRename.Enabled = bRename;
			}
		}

		private void FeeBankList_SelectFeeBank(object sender, System.EventArgs e)
		{
			if(feeBankList1.SelectedItems != null && feeBankList1.SelectedItems.Count > 0)
			{
				// Setting the text fires TextChanged, so UpdateButtons runs once from there and
				// again below.
				textBox_FeeBankName.Text = feeBankList1.SelectedItems[0].SubItems[1].Text;
				feeBankList1.strLastSelected = this.textBox_FeeBankName.Text;
				
			}
			else
			{
				// Clearing strLastSelected records that nothing is selected.
				feeBankList1.strLastSelected = null;
			}

			UpdateButtons();
		}

		private void buttonRename_Click(object sender, System.EventArgs e)
		{
			if(feeBankList1.SelectedItems.Count != 1)
			{
				MessageBox.Show("没有选择合适的费率库");
				return;
			}

			string oldName = this.textBox_FeeBankName.Text.Trim();
			string tmps = feeBankList1.SelectedItems[0].SubItems[1].Text;
			// The selected row's old name and the untrimmed text box value are passed as the
			// rename pair.
			feeBankList1.RenameFeeBank(tmps, this.textBox_FeeBankName.Text);
		}

		private void buttonMoveUp_Click(object sender, System.EventArgs e)
		{
			if(feeBankList1.SelectedItems.Count != 1)
			{
				MessageBox.Show("没有选择合适的费率库");
				return;
			}

			string tmps = feeBankList1.SelectedItems[0].SubItems[1].Text;
			// The row is moved by name; UpdateButtons keeps this button disabled for the first
			// row.
			feeBankList1.MoveUpBankItem(tmps);
		}

		private void buttonMoveDown_Click(object sender, System.EventArgs e)
		{
			if(feeBankList1.SelectedItems.Count != 1)
			{
				MessageBox.Show("没有选择合适的费率库");
				return;
			}

			string tmps = feeBankList1.SelectedItems[0].SubItems[1].Text;
			// The row is moved by name; UpdateButtons keeps this button disabled for the last row.
			feeBankList1.MoveDownBankItem(tmps);
		}

		private void FeeBankList_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click takes the same path as the browse button, including its no-selection
			// message.
			buttonBrowse_Click(sender, e);
		}

		private void FeeBankName_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke re-checks whether the typed name already exists, which enables or
			// disables add and rename.
			UpdateButtons();
		}

	}
}
