namespace brareria.ZennoTo
{
	internal partial class Tab4bSectionForm
	{
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_dataset = new brareria.ZennoTo.Tab4BDataset();
			this.gridControlSection = new DevExpress.XtraGrid.GridControl();
			this.gridViewSection = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col序号 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemTextEdit序号 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.col描述 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemTextEditNormal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colFOB优惠 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemButtonEdit优惠 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colCIF优惠 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col段优惠 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.col直接按CIF计算 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.col显示段标题 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.importGridControl1 = new brareria.VelvaFen.ImportGridControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit序号)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit优惠)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_dataset
			// 
			this.m_dataset.DataSetName = "Tab4BDataset";
			this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// gridControlSection
			// 
			this.gridControlSection.DataSource = this.m_dataset.引进材料设备分段表;
			this.gridControlSection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlSection.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlSection.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlSection.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControlSection_EmbeddedNavigator_ButtonClick);
			this.gridControlSection.MainView = this.gridViewSection;
			this.gridControlSection.Name = "gridControlSection";
			this.gridControlSection.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																														this.repositoryItemTextEditNormal,
																														this.repositoryItemTextEdit序号,
																														this.repositoryItemButtonEdit优惠});
			this.gridControlSection.Size = new System.Drawing.Size(556, 138);
			this.gridControlSection.TabIndex = 0;
			this.gridControlSection.Text = "gridControlSection";
			this.gridControlSection.UseEmbeddedNavigator = true;
			// 
			// gridViewSection
			// 
			this.gridViewSection.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																										this.gridBand1,
																										this.gridBand2,
																										this.gridBand3});
			this.gridViewSection.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								   this.col序号,
																								   this.col描述,
																								   this.colFOB优惠,
																								   this.colCIF优惠,
																								   this.col段优惠,
																								   this.col直接按CIF计算,
																								   this.col显示段标题});
			this.gridViewSection.Name = "gridViewSection";
			this.gridViewSection.OptionsCustomization.AllowFilter = false;
			this.gridViewSection.OptionsCustomization.AllowGroup = false;
			this.gridViewSection.OptionsView.ShowGroupPanel = false;
			this.gridViewSection.OptionsView.ShowNewItemRow = true;
			this.gridViewSection.InitNewRow += new DevExpress.Data.InitNewRowEventHandler(this.gridViewSection_InitNewRow);
			this.gridViewSection.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSection_FocusedRowChanged);
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "分段";
			this.gridBand1.Columns.Add(this.col序号);
			this.gridBand1.Columns.Add(this.col描述);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.Width = 220;
			// 
			// col序号
			// 
			this.col序号.Caption = "序号";
			this.col序号.ColumnEdit = this.repositoryItemTextEdit序号;
			this.col序号.FieldName = "序号";
			this.col序号.Name = "col序号";
			this.col序号.VisibleIndex = 0;
			this.col序号.Width = 50;
			// 
			// repositoryItemTextEdit序号
			// 
			this.repositoryItemTextEdit序号.AutoHeight = false;
			this.repositoryItemTextEdit序号.Name = "repositoryItemTextEdit序号";
			this.repositoryItemTextEdit序号.Validating += new System.ComponentModel.CancelEventHandler(this.repositoryItemTextEdit序号_Validating);
			// 
			// col描述
			// 
			this.col描述.Caption = "段名称";
			this.col描述.ColumnEdit = this.repositoryItemTextEditNormal;
			this.col描述.FieldName = "描述";
			this.col描述.Name = "col描述";
			this.col描述.VisibleIndex = 1;
			this.col描述.Width = 170;
			// 
			// repositoryItemTextEditNormal
			// 
			this.repositoryItemTextEditNormal.AutoHeight = false;
			this.repositoryItemTextEditNormal.Name = "repositoryItemTextEditNormal";
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "优惠方式";
			this.gridBand2.Columns.Add(this.colFOB优惠);
			this.gridBand2.Columns.Add(this.colCIF优惠);
			this.gridBand2.Columns.Add(this.col段优惠);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.Width = 200;
			// 
			// colFOB优惠
			// 
			this.colFOB优惠.Caption = "FOB优惠";
			this.colFOB优惠.ColumnEdit = this.repositoryItemButtonEdit优惠;
			this.colFOB优惠.FieldName = "FOB优惠";
			this.colFOB优惠.Name = "colFOB优惠";
			this.colFOB优惠.Width = 100;
			// 
			// repositoryItemButtonEdit优惠
			// 
			this.repositoryItemButtonEdit优惠.AutoHeight = false;
			this.repositoryItemButtonEdit优惠.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													  new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEdit优惠.Name = "repositoryItemButtonEdit优惠";
			this.repositoryItemButtonEdit优惠.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemButtonEdit优惠.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit优惠_ButtonClick);
			this.repositoryItemButtonEdit优惠.Enter += new System.EventHandler(this.repositoryItemButtonEdit优惠_Enter);
			// 
			// colCIF优惠
			// 
			this.colCIF优惠.Caption = "CIF优惠";
			this.colCIF优惠.ColumnEdit = this.repositoryItemButtonEdit优惠;
			this.colCIF优惠.FieldName = "CIF优惠";
			this.colCIF优惠.Name = "colCIF优惠";
			this.colCIF优惠.VisibleIndex = 2;
			this.colCIF优惠.Width = 100;
			// 
			// col段优惠
			// 
			this.col段优惠.Caption = "段合计优惠";
			this.col段优惠.ColumnEdit = this.repositoryItemButtonEdit优惠;
			this.col段优惠.FieldName = "段优惠";
			this.col段优惠.Name = "col段优惠";
			this.col段优惠.VisibleIndex = 3;
			this.col段优惠.Width = 100;
			// 
			// gridBand3
			// 
			this.gridBand3.Caption = "其他";
			this.gridBand3.Columns.Add(this.col直接按CIF计算);
			this.gridBand3.Columns.Add(this.col显示段标题);
			this.gridBand3.Name = "gridBand3";
			this.gridBand3.Width = 160;
			// 
			// col直接按CIF计算
			// 
			this.col直接按CIF计算.Caption = "直接按CIF计算";
			this.col直接按CIF计算.FieldName = "直接按CIF计算";
			this.col直接按CIF计算.Name = "col直接按CIF计算";
			this.col直接按CIF计算.VisibleIndex = 4;
			this.col直接按CIF计算.Width = 90;
			// 
			// col显示段标题
			// 
			this.col显示段标题.Caption = "显示段标题";
			this.col显示段标题.FieldName = "显示段标题";
			this.col显示段标题.Name = "col显示段标题";
			this.col显示段标题.VisibleIndex = 5;
			this.col显示段标题.Width = 70;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.gridControlSection);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(564, 156);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "分段信息";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.importGridControl1);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(564, 172);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "当前段费率";
			// 
			// importGridControl1
			// 
			this.importGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.importGridControl1.Name = "importGridControl1";
			this.importGridControl1.Size = new System.Drawing.Size(556, 154);
			this.importGridControl1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(564, 156);
			this.panel1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 156);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(564, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Location = new System.Drawing.Point(0, 159);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(564, 172);
			this.panel2.TabIndex = 2;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCancel.ImageList = this.imageList1;
			this.buttonCancel.Location = new System.Drawing.Point(476, 338);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "取消(&C)";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOK.ImageList = this.imageList1;
			this.buttonOK.Location = new System.Drawing.Point(384, 338);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "确定(&O)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// Tab4bSectionForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(564, 370);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOK,
																		  this.buttonCancel,
																		  this.panel2,
																		  this.splitter1,
																		  this.panel1});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "Tab4bSectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "引进分段费率";
			this.Load += new System.EventHandler(this.Tab4bSectionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewSection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit序号)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit优惠)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
