/*
 * Replaces the system ration database file with a newer file of the same name from the configured
 * upgrade folder, showing a small topmost notice meanwhile. Upgrade returns at once if
 * auto-upgrade is off, no folder is set, the file is absent, or the file is not newer than the
 * last recorded upgrade. Otherwise it closes the ration connection, copies the file over, reopens
 * the connection only if it had been open, and saves the file's time to the configuration.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using NorvaNia;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 启动时自动升级定额库：设为自动升级（Utility.自动升级方式）且升级路径中有比上次升级更新的同名定额库文件时，
	/// 用它替换系统定额库，并记下升级时间。升级期间显示本窗口。
	/// </summary>
	public class UpgradeLibForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_Msg;
		private System.ComponentModel.Container components = null;

		public UpgradeLibForm()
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Msg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label_Msg
			// 
			this.label_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label_Msg.Name = "label_Msg";
			this.label_Msg.TabIndex = 0;
			this.label_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UpgradeLibForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(360, 64);
			this.ControlBox = false;
			this.Controls.Add(this.label_Msg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "UpgradeLibForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "自动升级定额库";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 按自动升级设置升级系统定额库。没有要升级的定额库时什么也不做。
		/// </summary>
		/// <param name="splash">启动画面，升级窗口显示在其上</param>
		public static void Upgrade(SplashFormBase splash)
		{
			string strPath = "";
			if(Utility.自动升级方式 == 0 || !Utility.Get自动升级路径(ref strPath) || strPath.Length == 0)
				return;
			string strLibFile = Tool.ConnectionRation.DataSource;
			string strNewFile = Path.Combine(strPath, Path.GetFileName(strLibFile));
			if(!File.Exists(strNewFile))
				return;
			// For example, a recorded time of 10:30 skips a file written at 10:30:45 and upgrades
			// one written at 10:31 or later.
			DateTime dtNew = File.GetLastWriteTime(strNewFile);
			// 上次升级时间只记到分钟
			if(dtNew < Utility.上次升级时间.AddMinutes(1))
				return;

			using(UpgradeLibForm form = new UpgradeLibForm())
			{
				form.label_Msg.Text = "正在从" + strNewFile + "升级定额库...";
				form.Show(splash);
				form.Update();
				bool bOpen = Tool.ConnectionRation.State == ConnectionState.Open;
				Tool.CloseRationConnection();
				File.Copy(strNewFile, strLibFile, true);
				if(bOpen)
					Tool.OpenRationConnection();
				Utility.上次升级时间 = dtNew;
				Utility.Save配置信息();
				form.Close();
			}
		}
	}
}
