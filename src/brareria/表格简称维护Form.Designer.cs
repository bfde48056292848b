namespace brareria
{
	public partial class 表格简称维护Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle nameGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn nameGridTextBoxColumn_ID;
		private System.Windows.Forms.DataGridTextBoxColumn nameGridTextBoxColumn_Table;
		private System.Windows.Forms.DataGridTextBoxColumn nameGridTextBoxColumn_Short;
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
			this.nameGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.nameGridTextBoxColumn_ID = new System.Windows.Forms.DataGridTextBoxColumn();
			this.nameGridTextBoxColumn_Table = new System.Windows.Forms.DataGridTextBoxColumn();
			this.nameGridTextBoxColumn_Short = new System.Windows.Forms.DataGridTextBoxColumn();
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
			this.dataGrid1.CaptionText = "概预算表格简称";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 8);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(456, 360);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.nameGridTableStyle});
			// 
			// nameGridTableStyle
			// 
			this.nameGridTableStyle.AllowSorting = false;
			this.nameGridTableStyle.DataGrid = this.dataGrid1;
			this.nameGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												 this.nameGridTextBoxColumn_ID,
																												 this.nameGridTextBoxColumn_Table,
																												 this.nameGridTextBoxColumn_Short});
			this.nameGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.nameGridTableStyle.MappingName = "概预算表格简名表";
			this.nameGridTableStyle.RowHeaderWidth = 25;
			// 
			// nameGridTextBoxColumn_ID
			// 
			this.nameGridTextBoxColumn_ID.Format = "";
			this.nameGridTextBoxColumn_ID.FormatInfo = null;
			this.nameGridTextBoxColumn_ID.HeaderText = "表格ID";
			this.nameGridTextBoxColumn_ID.MappingName = "ID";
			this.nameGridTextBoxColumn_ID.ReadOnly = true;
			this.nameGridTextBoxColumn_ID.Width = 50;
			// 
			// nameGridTextBoxColumn_Table
			// 
			this.nameGridTextBoxColumn_Table.Format = "";
			this.nameGridTextBoxColumn_Table.FormatInfo = null;
			this.nameGridTextBoxColumn_Table.HeaderText = "表格名称";
			this.nameGridTextBoxColumn_Table.MappingName = "表格名称";
			this.nameGridTextBoxColumn_Table.ReadOnly = true;
			this.nameGridTextBoxColumn_Table.Width = 220;
			// 
			// nameGridTextBoxColumn_Short
			// 
			this.nameGridTextBoxColumn_Short.Format = "";
			this.nameGridTextBoxColumn_Short.FormatInfo = null;
			this.nameGridTextBoxColumn_Short.HeaderText = "简称";
			this.nameGridTextBoxColumn_Short.MappingName = "简称";
			this.nameGridTextBoxColumn_Short.Width = 140;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(296, 376);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(384, 376);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 2;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// 表格简称维护Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(472, 408);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonSave,
																		  this.dataGrid1});
			this.MinimizeBox = false;
			this.Name = "表格简称维护Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "概预算表格简称维护";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.表格简称维护Form_Closing);
			this.Load += new System.EventHandler(this.表格简称维护Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
