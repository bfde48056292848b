/*
 * Library control for 标准机械表 rows, filtered by the 机械库ID column through
 * MainControlBase.SetInitialValue. The designer code creates the base's dataGridMain and style
 * with eight columns, formats 全国价 and 地方价 with "g0", and routes double-click to the base's row
 * handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 机械库：标准机械表中一个机械库的条目。
	/// </summary>
	internal class MainControlMachine : MainControlBase
	{
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainControlMachine()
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
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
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
																										  this.dataGridTextBoxColumn6,
																										  this.dataGridTextBoxColumn7,
																										  this.dataGridTextBoxColumn8});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "标准机械表";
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
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "g0";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "全国价";
			this.dataGridTextBoxColumn6.MappingName = "全国价";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "g0";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "地方价";
			this.dataGridTextBoxColumn7.MappingName = "地方价";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.Width = 75;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "备注";
			this.dataGridTextBoxColumn8.MappingName = "备注";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.Width = 75;
			// 
			// MainControlMachine
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataGridMain});
			this.Name = "MainControlMachine";
			this.Size = new System.Drawing.Size(600, 300);
			((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override DataTable CreateTable()
		{
			// A fresh typed table is returned each time, because the base disposes the previous
			// one when it loads a library.
			return new LibDataset.标准机械表DataTable();
		}

		protected override string LibFieldName()
		{
			return "机械库ID";
		}
	}
}
