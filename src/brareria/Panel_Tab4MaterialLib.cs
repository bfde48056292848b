/*
 * A material panel that passes its tree item constant to Panel_Tab4AllMaterialBase; its designer
 * code only creates a component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria
{
	public class Panel_Tab4MaterialLib : brareria.ZennoTo.Panel_Tab4AllMaterialBase
	{
		private System.ComponentModel.IContainer components = null;

		public Panel_Tab4MaterialLib() : base(TREEITEMDATA.Panel_Tab4MaterialLib)
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// That container is released only on explicit disposal, after which the base panel is
			// always disposed.
			if( disposing )
			{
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
