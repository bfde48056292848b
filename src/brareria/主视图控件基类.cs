/*
 * Base UserControl for the main views. Its virtual load, open, new, close, menu, print, preview
 * and save-prompt operations all return true by default, so a derived view overrides only the ones
 * it supports and callers get success from the rest.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	public class 主视图控件基类:System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public 主视图控件基类()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "主视图控件基类";
			this.Size = new System.Drawing.Size(264, 150);

		}
		#endregion
		public virtual bool Loading()
		{
			return true;
		}
		public virtual bool Open(System.String filename)
		{
			return true;
		}
		/// <summary>
		/// Opening by project id and name is an overload next to the file-name form; by default
		/// both report success without doing anything.
		/// </summary>
		public virtual bool Open(int nProjID, String projName)
		{
			return true;
		}
		public virtual bool NewProject(String fileName)
		{
			return true;
		}
		/// <summary>
		/// bWhenCloseSoft is passed to overrides; the default returns true without using it.
		/// </summary>
		public virtual bool CloseFile(bool bWhenCloseSoft)
		{
			return true;
		}
		public virtual bool ExecMenuCmd(String item)
		{		//过程/方法: virtual bool ExecMenuCmd(String item)	=>执行菜单命令子
				//输入: item:菜单条的标题
				//输出: true:成功 false:失败
			return true;
		}
		public virtual bool PrintAll()
		{//过程/方法: virtual bool PrintAll()	=> 工程窗口打印
			return true;
		}
		public virtual bool PreView()
		{	//=> 显示打印预览
			return true;
		}
		/// <summary>
		/// Default true, so a view without unsaved state never blocks closing.
		/// </summary>
		public virtual bool PropmtToSaveModified()
		{
			return true;
		}
	}
}
