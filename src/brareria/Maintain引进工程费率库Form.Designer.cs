namespace brareria
{
	public partial class Maintain引进工程费率库Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle rateGridTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn rateGridTextBoxColumn_Flag;
		private System.Windows.Forms.DataGridTextBoxColumn rateGridTextBoxColumn_Name;
		private System.Windows.Forms.DataGridTextBoxColumn rateGridTextBoxColumn_Rate;
		private System.Windows.Forms.DataGridBoolColumn rateGridBoolColumn_Amount;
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
			this.label1 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.rateGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.rateGridTextBoxColumn_Flag = new System.Windows.Forms.DataGridTextBoxColumn();
			this.rateGridTextBoxColumn_Name = new System.Windows.Forms.DataGridTextBoxColumn();
			this.rateGridTextBoxColumn_Rate = new System.Windows.Forms.DataGridTextBoxColumn();
			this.rateGridBoolColumn_Amount = new System.Windows.Forms.DataGridBoolColumn();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "取费标志: FOB 国际间费用, CIF外币 相关外币费用, CIF人民币 相关人民币费用";
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 28);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.RowHeaderWidth = 25;
			this.dataGrid1.Size = new System.Drawing.Size(456, 260);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.rateGridTableStyle});
			// 
			// rateGridTableStyle
			// 
			this.rateGridTableStyle.DataGrid = this.dataGrid1;
			this.rateGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												 this.rateGridTextBoxColumn_Flag,
																												 this.rateGridTextBoxColumn_Name,
																												 this.rateGridTextBoxColumn_Rate,
																												 this.rateGridBoolColumn_Amount});
			this.rateGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.rateGridTableStyle.MappingName = "引进工程费率库";
			this.rateGridTableStyle.RowHeaderWidth = 25;
			// 
			// rateGridTextBoxColumn_Flag
			// 
			this.rateGridTextBoxColumn_Flag.Format = "";
			this.rateGridTextBoxColumn_Flag.FormatInfo = null;
			this.rateGridTextBoxColumn_Flag.HeaderText = "取费标志";
			this.rateGridTextBoxColumn_Flag.MappingName = "取费标志";
			this.rateGridTextBoxColumn_Flag.Width = 80;
			// 
			// rateGridTextBoxColumn_Name
			// 
			this.rateGridTextBoxColumn_Name.Format = "";
			this.rateGridTextBoxColumn_Name.FormatInfo = null;
			this.rateGridTextBoxColumn_Name.HeaderText = "费用名称";
			this.rateGridTextBoxColumn_Name.MappingName = "费用名称";
			this.rateGridTextBoxColumn_Name.Width = 180;
			// 
			// rateGridTextBoxColumn_Rate
			// 
			this.rateGridTextBoxColumn_Rate.Format = "";
			this.rateGridTextBoxColumn_Rate.FormatInfo = null;
			this.rateGridTextBoxColumn_Rate.HeaderText = "费率(%)";
			this.rateGridTextBoxColumn_Rate.MappingName = "费率";
			this.rateGridTextBoxColumn_Rate.Width = 70;
			// 
			// rateGridBoolColumn_Amount
			// 
			this.rateGridBoolColumn_Amount.AllowNull = false;
			this.rateGridBoolColumn_Amount.HeaderText = "立即数";
			this.rateGridBoolColumn_Amount.MappingName = "立即数标志";
			this.rateGridBoolColumn_Amount.Width = 60;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(296, 296);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "保存(&S)";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.Location = new System.Drawing.Point(384, 296);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(80, 24);
			this.buttonQuit.TabIndex = 3;
			this.buttonQuit.Text = "退出(&X)";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// Maintain引进工程费率库Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(472, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonQuit,
																		  this.buttonSave,
																		  this.dataGrid1,
																		  this.label1});
			this.MinimizeBox = false;
			this.Name = "Maintain引进工程费率库Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "引进工程费率库维护";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Maintain引进工程费率库Form_Closing);
			this.Load += new System.EventHandler(this.Maintain引进工程费率库Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
