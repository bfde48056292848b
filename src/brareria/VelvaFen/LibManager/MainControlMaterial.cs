/*
 * Shows one material library's rows of the standard material table in a fifteen-column data grid,
 * with the category column as a drop-down that stores a category ID and shows its name.
 * CreateTable supplies the typed table and LibFieldName the column holding the library ID, both
 * for the base class. SetInitialValue fills the category lookup from the material category table
 * on the first call only, then calls the base SetInitialValue with the same arguments.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 材料库：标准材料表中一个材料库的条目，类别列取材料类别表。
	/// </summary>
	internal class MainControlMaterial : MainControlBase
	{
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		/// <summary>
		/// Bound to 类别ID; SetInitialValue gives its combo box the category table as the list, with
		/// ID as the stored value and 类别名称 as the shown text.
		/// </summary>
		private DataGridComboBoxColumn dataGridComboBoxColumnType;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn14;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn15;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainControlMaterial()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridMain = new TurbDataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridComboBoxColumnType = new DataGridComboBoxColumn(null,System.Windows.Forms.ComboBoxStyle.DropDownList,null,null);
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn15 = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridMain
			// 
			this.dataGridMain.CaptionVisible = false;
			this.dataGridMain.DataMember = "";
			this.dataGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridMain.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridMain.Name = "dataGridMain";
			this.dataGridMain.Size = new System.Drawing.Size(600, 300);
			this.dataGridMain.TabIndex = 0;
			this.dataGridMain.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									 this.dataGridTableStyle1});
			this.dataGridMain.TreatEnterToTab = true;
			this.dataGridMain.DblClickRow += new System.EventHandler(this.dataGridMain_DblClickRow);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGridMain;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																										  this.dataGridTextBoxColumn1,
																										  this.dataGridTextBoxColumn2,
																										  this.dataGridTextBoxColumn3,
																										  this.dataGridTextBoxColumn4,
																										  this.dataGridTextBoxColumn5,
																										  this.dataGridComboBoxColumnType,
																										  this.dataGridTextBoxColumn7,
																										  this.dataGridTextBoxColumn8,
																										  this.dataGridTextBoxColumn9,
																										  this.dataGridTextBoxColumn10,
																										  this.dataGridTextBoxColumn11,
																										  this.dataGridTextBoxColumn12,
																										  this.dataGridTextBoxColumn13,
																										  this.dataGridTextBoxColumn14,
																										  this.dataGridTextBoxColumn15});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "标准材料表";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "部标编码";
			this.dataGridTextBoxColumn1.MappingName = "部标编码";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "国标编码";
			this.dataGridTextBoxColumn2.MappingName = "国标编码";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "名称";
			this.dataGridTextBoxColumn3.MappingName = "名称";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 150;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "规格型号";
			this.dataGridTextBoxColumn4.MappingName = "规格型号";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.Width = 75;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "单位";
			this.dataGridTextBoxColumn5.MappingName = "单位";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.Width = 50;
			// 
			// dataGridComboBoxColumnType
			// 
			this.dataGridComboBoxColumnType.HeaderText = "类别";
			this.dataGridComboBoxColumnType.MappingName = "类别ID";
			this.dataGridComboBoxColumnType.NullText = "";
			this.dataGridComboBoxColumnType.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "g0";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "本地价";
			this.dataGridTextBoxColumn7.MappingName = "本地价";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.Width = 75;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "g0";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "本省价";
			this.dataGridTextBoxColumn8.MappingName = "本省价";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.Width = 75;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "g0";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "部颁价";
			this.dataGridTextBoxColumn9.MappingName = "部颁价";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.Width = 75;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "g0";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "预算价";
			this.dataGridTextBoxColumn10.MappingName = "预算价";
			this.dataGridTextBoxColumn10.NullText = "";
			this.dataGridTextBoxColumn10.Width = 75;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "g0";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "出厂价";
			this.dataGridTextBoxColumn11.MappingName = "出厂价";
			this.dataGridTextBoxColumn11.NullText = "";
			this.dataGridTextBoxColumn11.Width = 75;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "g0";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "合同价";
			this.dataGridTextBoxColumn12.MappingName = "合同价";
			this.dataGridTextBoxColumn12.NullText = "";
			this.dataGridTextBoxColumn12.Width = 75;
			// 
			// dataGridTextBoxColumn13
			// 
			this.dataGridTextBoxColumn13.Format = "g0";
			this.dataGridTextBoxColumn13.FormatInfo = null;
			this.dataGridTextBoxColumn13.HeaderText = "自定义价";
			this.dataGridTextBoxColumn13.MappingName = "自定义价";
			this.dataGridTextBoxColumn13.NullText = "";
			this.dataGridTextBoxColumn13.Width = 75;
			// 
			// dataGridTextBoxColumn14
			// 
			this.dataGridTextBoxColumn14.Format = "g0";
			this.dataGridTextBoxColumn14.FormatInfo = null;
			this.dataGridTextBoxColumn14.HeaderText = "调价系数";
			this.dataGridTextBoxColumn14.MappingName = "调价系数";
			this.dataGridTextBoxColumn14.NullText = "";
			this.dataGridTextBoxColumn14.Width = 60;
			// 
			// dataGridTextBoxColumn15
			// 
			this.dataGridTextBoxColumn15.Format = "";
			this.dataGridTextBoxColumn15.FormatInfo = null;
			this.dataGridTextBoxColumn15.HeaderText = "备注";
			this.dataGridTextBoxColumn15.MappingName = "备注";
			this.dataGridTextBoxColumn15.NullText = "";
			this.dataGridTextBoxColumn15.Width = 75;
			// 
			// MainControlMaterial
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGridMain});
			this.Name = "MainControlMaterial";
			this.Size = new System.Drawing.Size(600, 300);
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empty typed table for the base class, whose columns match the MappingName values set in
		/// InitializeComponent.
		/// </summary>
		protected override DataTable CreateTable()
		{
			return new LibDataset.标准材料表DataTable();
		}

		/// <summary>
		/// Column that links a material row to its library; the base class is handed this name
		/// instead of a hard-coded one.
		/// </summary>
		protected override string LibFieldName()
		{
			return "材料库ID";
		}

		/// <summary>
		/// The lookup is filled before the base call, so category names can be shown as soon as the
		/// base class fills the grid.
		/// </summary>
		public override void SetInitialValue(int nLibID,bool bCanEdit)
		{
			// 类别列的下拉表只装一次
			if(dataGridComboBoxColumnType.ColumnComboBox.DataSource == null)
			{
				DataTable dtType = new DataTable("材料类别表");
				// Rows come back ordered by ID, and the drop-down lists them in that order.
				Tool.GetRationDataAdapter("Select ID,类别名称 From 材料类别表 Order By ID").Fill(dtType);
				// Binding to DefaultView rather than the table means a later sort or filter on the
				// view also changes the drop-down.
				dataGridComboBoxColumnType.ColumnComboBox.DataSource = dtType.DefaultView;
				dataGridComboBoxColumnType.ColumnComboBox.DisplayMember = "类别名称";
				dataGridComboBoxColumnType.ColumnComboBox.ValueMember = "ID";
			}
			base.SetInitialValue(nLibID,bCanEdit);
		}
	}
}
