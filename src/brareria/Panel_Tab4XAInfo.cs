/*
 * A device panel that passes its caption and tree item constant to Panel_Tab4AllDeviceBase and
 * sets the help key.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria
{
	public class Panel_Tab4XAInfo : brareria.ZennoTo.Panel_Tab4AllDeviceBase
	{
        private System.ComponentModel.IContainer components = null;

		public Panel_Tab4XAInfo() : base("需安设备",TREEITEMDATA.Panel_Tab4XAInfo)
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			// Overwrites the help key that other panels set, including the material table host.
			Utility.CurrentHelp = "5-4-2";		
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on explicit disposal, and the base panel is disposed
			// afterwards regardless.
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
