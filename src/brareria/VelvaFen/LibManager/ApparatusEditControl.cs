/*
 * A grid editor, derived from OtherControl, for the rows of 标准仪器仪表表 that belong to one library ID.
 * The constructor and SetAllValue pass the base class the same query and a fresh empty typed
 * table, so a first load and a reload give the same shape. InitializeComponent maps eight text
 * columns onto fields of that table through the inherited dataGridTableStyle1. The remaining
 * overrides give the base class its table name, library field, add-row default and key columns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LANBERIO;
using System.Data.OleDb;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	///工程费用--仪器仪表控制
	/// </summary>
	internal sealed class ApparatusEditControl : OtherControl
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
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The integer nID is appended directly to the query, so nID 5 yields "... Where
		/// 仪器仪表库ID=5".
		/// </summary>
		public ApparatusEditControl(int nID,bool bCanEdit):base(nID,bCanEdit,new LibDataset.标准仪器仪表表DataTable(),"Select * From 标准仪器仪表表 Where 仪器仪表库ID="+nID)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Keep this query and table type identical to the constructor's, or a reload would load a
		/// different shape than the first load.
		/// </summary>
		public override void SetAllValue(int nID, bool bCanEdit)
		{
			SetAllValue(nID,bCanEdit,new LibDataset.标准仪器仪表表DataTable(),"Select * From 标准仪器仪表表 Where 仪器仪表库ID="+nID);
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
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "名称";
            this.dataGridTextBoxColumn1.MappingName = "名称";
            this.dataGridTextBoxColumn1.NullText = "";
            this.dataGridTextBoxColumn1.Width = 170;
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "部标编码";
            this.dataGridTextBoxColumn2.MappingName = "部标编码";
            this.dataGridTextBoxColumn2.NullText = "";
            this.dataGridTextBoxColumn2.Width = 75;
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "国标编码";
            this.dataGridTextBoxColumn3.MappingName = "国标编码";
            this.dataGridTextBoxColumn3.NullText = "";
            this.dataGridTextBoxColumn3.Width = 75;
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "规格型号";
            this.dataGridTextBoxColumn4.MappingName = "规格型号";
            this.dataGridTextBoxColumn4.NullText = "";
            this.dataGridTextBoxColumn4.Width = 75;
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "单位";
            this.dataGridTextBoxColumn5.MappingName = "单位";
            this.dataGridTextBoxColumn5.NullText = "";
            this.dataGridTextBoxColumn5.Width = 75;
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "全国价";
            this.dataGridTextBoxColumn6.MappingName = "全国价";
            this.dataGridTextBoxColumn6.NullText = "";
            this.dataGridTextBoxColumn6.Width = 75;
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "地方价";
            this.dataGridTextBoxColumn7.MappingName = "地方价";
            this.dataGridTextBoxColumn7.NullText = "";
            this.dataGridTextBoxColumn7.Width = 75;
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.FormatInfo = null;
            this.dataGridTextBoxColumn8.HeaderText = "备注";
            this.dataGridTextBoxColumn8.MappingName = "备注";
            this.dataGridTextBoxColumn8.NullText = "";
            this.dataGridTextBoxColumn8.Width = 75;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn4,
            this.dataGridTextBoxColumn5,
            this.dataGridTextBoxColumn6,
            this.dataGridTextBoxColumn7,
            this.dataGridTextBoxColumn8});
		}
		#endregion

		/// <summary>
		/// Controls are enabled with true after the base setup, whatever bCanEdit was.
		/// </summary>
		public override void InitialTubeGrid()
		{
			base.InitialTubeGrid();
			EnableControls(true);
		}

		public override bool DefaultCanAddNewItem()
		{
			return true;
		}

		protected override string TableName()
		{
			return "定额仪器仪表表";
		}

		protected override string LibFieldName()
		{
			return "仪器仪表库ID";
		}

		/// <summary>
		/// Registers 仪器仪表库ID and 部标编码 together as the generator's key columns.
		/// </summary>
		protected override void SetPKIF()
		{
			m_oleDbCommandGenerator.AddPK("仪器仪表库ID");
			m_oleDbCommandGenerator.AddPK("部标编码");
		}
	}
}
