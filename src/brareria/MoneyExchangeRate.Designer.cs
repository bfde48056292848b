namespace brareria
{
	public partial class MoneyExchangeRate
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle moneyGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn moneyGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn moneyGridTextBoxColumn_USD;
		private System.Windows.Forms.DataGridTextBoxColumn moneyGridTextBoxColumn_RMB;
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
			this.moneyGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.moneyGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
			this.moneyGridTextBoxColumn_USD = new System.Windows.Forms.DataGridTextBoxColumn();
			this.moneyGridTextBoxColumn_RMB = new System.Windows.Forms.DataGridTextBoxColumn();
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
			this.dataGrid1.CaptionText = "货币名称及兑换费率";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 8);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(376, 232);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.moneyGridTableStyle});
			// 
			// moneyGridTableStyle
			// 
			this.moneyGridTableStyle.DataGrid = this.dataGrid1;
			this.moneyGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.moneyGridTextBoxColumn_Name,
																												  this.moneyGridTextBoxColumn_USD,
																												  this.moneyGridTextBoxColumn_RMB});
			this.moneyGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.moneyGridTableStyle.MappingName = "货币名称表";
			this.moneyGridTableStyle.RowHeaderWidth = 25;
			// 
			// moneyGridTextBoxColumn_Name
			// 
			this.moneyGridTextBoxColumn_Name.Format = "";
			this.moneyGridTextBoxColumn_Name.FormatInfo = null;
			this.moneyGridTextBoxColumn_Name.HeaderText = "外币名称";
			this.moneyGridTextBoxColumn_Name.MappingName = "外币名称";
			this.moneyGridTextBoxColumn_Name.Width = 120;
			// 
			// moneyGridTextBoxColumn_USD
			// 
			this.moneyGridTextBoxColumn_USD.Format = "";
			this.moneyGridTextBoxColumn_USD.FormatInfo = null;
			this.moneyGridTextBoxColumn_USD.HeaderText = "美元兑换费率";
			this.moneyGridTextBoxColumn_USD.MappingName = "美元兑换费率";
			this.moneyGridTextBoxColumn_USD.Width = 100;
			// 
			// moneyGridTextBoxColumn_RMB
			// 
			this.moneyGridTextBoxColumn_RMB.Format = "";
			this.moneyGridTextBoxColumn_RMB.FormatInfo = null;
			this.moneyGridTextBoxColumn_RMB.HeaderText = "人民币兑换费率";
			this.moneyGridTextBoxColumn_RMB.MappingName = "人民币兑换费率";
			this.moneyGridTextBoxColumn_RMB.Width = 100;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(216, 248);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(304, 248);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 2;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// MoneyExchangeRate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(392, 280);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonSave,
																		  this.dataGrid1});
			this.MinimizeBox = false;
			this.Name = "MoneyExchangeRate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "货币管理";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MoneyExchangeRate_Closing);
			this.Load += new System.EventHandler(this.MoneyExchangeRate_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
