using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria.VelvaFen.LibManager
{
	/// <summary>
	/// 库编辑窗右侧的编辑控件基类（定额条目、设备、仪器仪表）：宿主在控件放好后调用
	/// InitialTubeGrid，切换库或关闭前问 IsModified，保存时在库连接的事务中调用 SaveData。
	/// </summary>
	internal class RightEditControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RightEditControl()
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// 初始化表格（数据装入之后）
		/// </summary>
		public virtual void InitialTubeGrid()
		{
		}

		/// <summary>
		/// 是否有未保存的修改
		/// </summary>
		public virtual bool IsModified()
		{
			return false;
		}

		/// <summary>
		/// 在库连接的事务 trans 中保存修改
		/// </summary>
		public virtual void SaveData(OleDbTransaction trans)
		{
		}
	}
}
