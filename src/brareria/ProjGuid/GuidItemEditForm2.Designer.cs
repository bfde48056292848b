namespace brareria.ProjGuid
{
	public partial class GuidItemEditForm2
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle tableGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn tableGridTextBoxColumn_ID;
		private System.Windows.Forms.DataGridTextBoxColumn tableGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn tableGridTextBoxColumn_NO;
		private System.Windows.Forms.DataGridBoolColumn tableGridBoolColumn_Print;
		private System.Windows.Forms.Button buttonFeeControl;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonQuit;
		private System.ComponentModel.Container components = null;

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
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.tableGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.tableGridTextBoxColumn_ID = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tableGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tableGridTextBoxColumn_NO = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tableGridBoolColumn_Print = new System.Windows.Forms.DataGridBoolColumn();
			this.buttonFeeControl = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionText = "模板的概预算表格";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 8);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(456, 300);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.tableGridTableStyle});
			// 
			// tableGridTableStyle
			// 
			this.tableGridTableStyle.AllowSorting = false;
			this.tableGridTableStyle.DataGrid = this.dataGrid1;
			this.tableGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.tableGridTextBoxColumn_ID,
																												  this.tableGridTextBoxColumn_Name,
																												  this.tableGridTextBoxColumn_NO,
																												  this.tableGridBoolColumn_Print});
			this.tableGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.tableGridTableStyle.MappingName = "概预算表格编号";
			this.tableGridTableStyle.RowHeaderWidth = 25;
			// 
			// tableGridTextBoxColumn_ID
			// 
			this.tableGridTextBoxColumn_ID.Format = "";
			this.tableGridTextBoxColumn_ID.FormatInfo = null;
			this.tableGridTextBoxColumn_ID.HeaderText = "表格ID";
			this.tableGridTextBoxColumn_ID.MappingName = "表格ID";
			this.tableGridTextBoxColumn_ID.ReadOnly = true;
			this.tableGridTextBoxColumn_ID.Width = 50;
			// 
			// tableGridTextBoxColumn_Name
			// 
			this.tableGridTextBoxColumn_Name.Format = "";
			this.tableGridTextBoxColumn_Name.FormatInfo = null;
			this.tableGridTextBoxColumn_Name.HeaderText = "表格名称";
			this.tableGridTextBoxColumn_Name.MappingName = "表格名称";
			this.tableGridTextBoxColumn_Name.ReadOnly = true;
			this.tableGridTextBoxColumn_Name.Width = 180;
			// 
			// tableGridTextBoxColumn_NO
			// 
			this.tableGridTextBoxColumn_NO.Format = "";
			this.tableGridTextBoxColumn_NO.FormatInfo = null;
			this.tableGridTextBoxColumn_NO.HeaderText = "表格编号";
			this.tableGridTextBoxColumn_NO.MappingName = "表格编号";
			this.tableGridTextBoxColumn_NO.Width = 100;
			// 
			// tableGridBoolColumn_Print
			// 
			this.tableGridBoolColumn_Print.AllowNull = false;
			this.tableGridBoolColumn_Print.HeaderText = "打印";
			this.tableGridBoolColumn_Print.MappingName = "是否打印";
			this.tableGridBoolColumn_Print.Width = 50;
			// 
			// buttonFeeControl
			// 
			this.buttonFeeControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonFeeControl.Location = new System.Drawing.Point(8, 316);
			this.buttonFeeControl.Name = "buttonFeeControl";
			this.buttonFeeControl.Size = new System.Drawing.Size(120, 24);
			this.buttonFeeControl.TabIndex = 1;
			this.buttonFeeControl.Text = "工程控制数据(&F)...";
			this.buttonFeeControl.Click += new System.EventHandler(this.buttonFeeControl_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(296, 316);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(384, 316);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 3;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// GuidItemEditForm2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(472, 348);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonSave,
																		  this.buttonFeeControl,
																		  this.dataGrid1});
			this.MinimizeBox = false;
			this.Name = "GuidItemEditForm2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编辑工程模板";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GuidItemEditForm2_Closing);
			this.Load += new System.EventHandler(this.GuidItemEditForm2_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
