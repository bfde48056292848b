/*
 * A dialog that hosts a CompensationTemplate editor, with toolbar actions for deleting a row,
 * previewing and saving. The OK button saves and closes the dialog, and the Total property then
 * passes the template's m_dTotal to the caller. In read-only mode, Save and OK start disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria.ZennoTo
{
	/// <summary>
	/// FeeOfCompensation 的摘要说明。
	/// </summary>
	public class FeeOfCompensation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.ToolBar toolBar_Func;
		private System.Windows.Forms.ToolBarButton toolBarButton_Add;
		private System.Windows.Forms.ToolBarButton toolBarButton_Del;
		private System.Windows.Forms.ToolBarButton toolBarButton_DelNull;
		private System.Windows.Forms.ToolBarButton toolBarButton_Preview;
		private System.Windows.Forms.ToolBarButton toolBarButton_Print;
		private System.Windows.Forms.ToolBarButton toolBarButton_Save;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.ComponentModel.IContainer components;
		private brareria.VelvaFen.CompensationTemplate compensationTemplate1;

		public FeeOfCompensation()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.toolBarButton_Save.Enabled = !GlobalVariant.m_bReadOnly;
			this.button_OK.Enabled = !GlobalVariant.m_bReadOnly;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The template is disposed directly here, not through components.
				compensationTemplate1.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeeOfCompensation));
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.toolBar_Func = new System.Windows.Forms.ToolBar();
			this.toolBarButton_Add = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Del = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_DelNull = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Preview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Print = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton_Save = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.compensationTemplate1 = new brareria.VelvaFen.CompensationTemplate();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_OK.Location = new System.Drawing.Point(452, 341);
			this.button_OK.Name = "button_OK";
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "确定(&O)";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Cancel.Location = new System.Drawing.Point(552, 341);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "取消(&C)";
			// 
			// toolBar_Func
			// 
			this.toolBar_Func.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolBarButton_Add,
																							 this.toolBarButton_Del,
																							 this.toolBarButton_DelNull,
																							 this.toolBarButton1,
																							 this.toolBarButton_Preview,
																							 this.toolBarButton_Print,
																							 this.toolBarButton2,
																							 this.toolBarButton_Save});
			this.toolBar_Func.DropDownArrows = true;
			this.toolBar_Func.ImageList = this.imageList1;
			this.toolBar_Func.Name = "toolBar_Func";
			this.toolBar_Func.ShowToolTips = true;
			this.toolBar_Func.Size = new System.Drawing.Size(636, 25);
			this.toolBar_Func.TabIndex = 3;
			this.toolBar_Func.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar_Func.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_Func_ButtonClick);
			// 
			// toolBarButton_Add
			// 
			this.toolBarButton_Add.ImageIndex = 0;
			this.toolBarButton_Add.Text = "增加空项";
			this.toolBarButton_Add.Visible = false;
			// 
			// toolBarButton_Del
			// 
			this.toolBarButton_Del.ImageIndex = 1;
			this.toolBarButton_Del.Text = "删除";
			// 
			// toolBarButton_DelNull
			// 
			this.toolBarButton_DelNull.ImageIndex = 1;
			this.toolBarButton_DelNull.Text = "删除空行";
			this.toolBarButton_DelNull.ToolTipText = "删除所有空行";
			this.toolBarButton_DelNull.Visible = false;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton_Preview
			// 
			this.toolBarButton_Preview.ImageIndex = 2;
			this.toolBarButton_Preview.Text = "预览";
			// 
			// toolBarButton_Print
			// 
			this.toolBarButton_Print.ImageIndex = 3;
			this.toolBarButton_Print.Text = "打印";
			this.toolBarButton_Print.Visible = false;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton_Save
			// 
			this.toolBarButton_Save.ImageIndex = 4;
			this.toolBarButton_Save.Text = "保存";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// compensationTemplate1
			// 
			this.compensationTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.compensationTemplate1.IsInRation = false;
			this.compensationTemplate1.IsModified = false;
			this.compensationTemplate1.Location = new System.Drawing.Point(8, 36);
			this.compensationTemplate1.Name = "compensationTemplate1";
			this.compensationTemplate1.Size = new System.Drawing.Size(620, 296);
			this.compensationTemplate1.TabIndex = 4;
			// 
			// FeeOfCompensation
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(636, 366);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.compensationTemplate1,
																		  this.toolBar_Func,
																		  this.button_Cancel,
																		  this.button_OK});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "FeeOfCompensation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "建设用地及综合赔补费";
			this.Load += new System.EventHandler(this.FeeOfCompensation_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void FeeOfCompensation_Load(object sender, System.EventArgs e)
		{
			// Needs an owner form, as with ShowDialog(owner); if Owner is null this line throws.
			this.Icon=this.Owner.Icon;	
		}

		private void toolBar_Func_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// The clicked button is disabled while its action runs, which blocks a second
				// click. The finally block enables it again even if the action throws.
				e.Button.Enabled=false;			

				if(e.Button==this.toolBarButton_Add)
				{
				}
				else if(e.Button==this.toolBarButton_Del)
				{
					this.compensationTemplate1.DeleteRow();
				}
				else if(e.Button==this.toolBarButton_DelNull)
				{
				}
				else if(e.Button==this.toolBarButton_Preview)
				{
					try
					{
						// Previews the TREEITEMDATA.PAGE_LWJG page for the current SPID over the
						// project connection; any error is shown in a message box instead of
						// escaping.
						brareria.RenveZa.PreviewDlg dlg=new brareria.RenveZa.PreviewDlg
							(TREEITEMDATA.PAGE_LWJG,GlobalVariant.m_nCurrentSPID,NorvaNia.Tool.ConnectionProject,null,null);
                        dlg.ShowDialog(this);
					}
					catch(Exception ee)
					{
						MessageBox.Show(ee.Message, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else if(e.Button==this.toolBarButton_Print)
				{
				}
				else if(e.Button==this.toolBarButton_Save)
				{
					this.SaveData();
				}
			}
			finally
			{
				e.Button.Enabled=true;	
			}
		}

		private bool SaveData()
		{
			return this.compensationTemplate1.UpdateDatabase();
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the form either way, so a failed save closes it with
			// Cancel rather than the OK preset on the button.
			if(SaveData())
				DialogResult=DialogResult.OK;
			else
				DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// Returns the template's m_dTotal as it stands when read, whether or not a save succeeded.
		/// </summary>
		public decimal Total
		{
			get
			{				
				return this.compensationTemplate1.m_dTotal;
			}
		}
	}
}
