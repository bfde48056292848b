/*
 * Edits the 起始定额编号 to 终止定额编号 ranges in a table the caller passes in; edits go straight into that
 * table, and nothing is saved here. The constructor sets column defaults so that rows added
 * through the grid's new-item row belong to GlobalVariant.m_nCurrentSPID and start with empty
 * codes. In read-only mode it turns off editing and OK. OK ends pending edits and returns
 * DialogResult.OK. Cancel only closes, so edits already made remain in the caller's table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brareria.ZennoTo
{
	/// <summary>
	/// 冬雨季施工增加费：编辑本单项工程计取冬雨季施工增加费的定额编号范围（起始定额编号至终止定额编号）。
	/// 表格就是调用者的表，确定后由调用者保存。
	/// </summary>
	internal class DYJSGZJFForm : System.Windows.Forms.Form
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn col起始定额编号;
		private DevExpress.XtraGrid.Columns.GridColumn col终止定额编号;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DataTable m_dt;

		public DYJSGZJFForm(DataTable dt)
		{
			InitializeComponent();

			m_dt = dt;
			// 新加的范围属于当前单项工程；两个编号列不允许为空
			m_dt.Columns["单项工程ID"].DefaultValue = GlobalVariant.m_nCurrentSPID;
			m_dt.Columns["起始定额编号"].DefaultValue = "";
			m_dt.Columns["终止定额编号"].DefaultValue = "";
			gridControl1.DataSource = m_dt;
			if (GlobalVariant.m_bReadOnly)
			{
				gridView1.OptionsBehavior.Editable = false;
				gridControl1.UseEmbeddedNavigator = false;
				// With OK disabled, read-only mode leaves only Cancel to close the dialog.
				buttonOK.Enabled = false;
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
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.col起始定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.col终止定额编号 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.Location = new System.Drawing.Point(8, 8);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(356, 248);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.Text = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.col起始定额编号,
																							 this.col终止定额编号});
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowNewItemRow = true;
			// 
			// col起始定额编号
			// 
			this.col起始定额编号.Caption = "起始定额编号";
			this.col起始定额编号.FieldName = "起始定额编号";
			this.col起始定额编号.Name = "col起始定额编号";
			this.col起始定额编号.VisibleIndex = 0;
			this.col起始定额编号.Width = 150;
			// 
			// col终止定额编号
			// 
			this.col终止定额编号.Caption = "终止定额编号";
			this.col终止定额编号.FieldName = "终止定额编号";
			this.col终止定额编号.Name = "col终止定额编号";
			this.col终止定额编号.VisibleIndex = 1;
			this.col终止定额编号.Width = 150;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.Location = new System.Drawing.Point(192, 264);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.Location = new System.Drawing.Point(284, 264);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// DYJSGZJFForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(372, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.gridControl1});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DYJSGZJFForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "冬雨季施工增加费定额范围";
			this.Load += new System.EventHandler(this.DYJSGZJFForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void DYJSGZJFForm_Load(object sender, System.EventArgs e)
		{
			if (Owner != null)
			{
				Icon = Owner.Icon;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// 先结束单元格及当前行的编辑，调用者保存的是表中的行
			gridView1.CloseEditor();
			((CurrencyManager)this.BindingContext[m_dt]).EndCurrentEdit();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
