namespace brareria
{
	public partial class QueryTextForm
	{
		private System.Windows.Forms.TextBox textBoxSQL;
		private System.Windows.Forms.Button buttonExecute;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.DataGrid dataGrid1;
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
			this.textBoxSQL = new System.Windows.Forms.TextBox();
			this.buttonExecute = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelResult = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxSQL
			// 
			this.textBoxSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSQL.Location = new System.Drawing.Point(8, 8);
			this.textBoxSQL.Multiline = true;
			this.textBoxSQL.Name = "textBoxSQL";
			this.textBoxSQL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxSQL.Size = new System.Drawing.Size(528, 96);
			this.textBoxSQL.TabIndex = 0;
			this.textBoxSQL.Text = "";
			// 
			// buttonExecute
			// 
			this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExecute.Location = new System.Drawing.Point(544, 8);
			this.buttonExecute.Name = "buttonExecute";
			this.buttonExecute.Size = new System.Drawing.Size(80, 24);
			this.buttonExecute.TabIndex = 1;
			this.buttonExecute.Text = "执行(&E)";
			this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(544, 40);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "关闭(&X)";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelResult
			// 
			this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelResult.Location = new System.Drawing.Point(8, 112);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(528, 16);
			this.labelResult.TabIndex = 3;
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 132);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(616, 300);
			this.dataGrid1.TabIndex = 4;
			// 
			// QueryTextForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(632, 440);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGrid1,
																		  this.labelResult,
																		  this.buttonClose,
																		  this.buttonExecute,
																		  this.textBoxSQL});
			this.Name = "QueryTextForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "查询";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
