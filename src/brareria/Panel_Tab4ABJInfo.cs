/*
 * Hands a fixed category string and tree-node value to the base panel, and owns only a designer
 * container that InitializeComponent creates and Dispose releases.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 表四甲"备品备件"设备表的面板。行为全部来自 Panel_Tab4AllDeviceBase，这里只给出设备类别与树节点。
	/// </summary>
	public class Panel_Tab4ABJInfo : brareria.ZennoTo.Panel_Tab4AllDeviceBase
	{
		private System.ComponentModel.IContainer components = null;

		public Panel_Tab4ABJInfo() : base("备品备件",TREEITEMDATA.FGAmortTable)
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose, not from a finalizer;
			// base.Dispose runs in both cases.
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
