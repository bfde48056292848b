/*
 * A material panel that gives Panel_Tab4AllMaterialBase only its tree item constant; its designer
 * code just sets the control name.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria
{
	public class Panel_Tab4HSZCInfo : brareria.ZennoTo.Panel_Tab4AllMaterialBase
	{
		private System.ComponentModel.IContainer components = null;

		public Panel_Tab4HSZCInfo() : base(TREEITEMDATA.Panel_Tab4HSZCInfo)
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
				// No container is ever assigned here, so components is always null and only
				// base.Dispose does any work.
				if (components != null) 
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
			this.SuspendLayout();
			// 
			// Panel_Tab4HSZCInfo
			// 
			this.Name = "Panel_Tab4HSZCInfo";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
