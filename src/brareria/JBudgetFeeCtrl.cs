/*
 * A fee-description panel that fills a read-only, docked rich text box with an RTF document
 * embedded in the assembly. It picks one of two resources by the application type setting. Derived
 * controls reuse that box as a background and place their own editors over it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Reflection;

namespace brareria
{
	public class JBudgetFeeCtrl:JBudgetFeeCtrlBase
	{
		protected RichTextBox backgroundRTB;
		private Container components = null;

		public JBudgetFeeCtrl()
		{
			//
			// Windows 窗体设计器支持所必需的
			//

		    InitializeComponent();

			try
			{
				Assembly asm=Assembly.GetAssembly(this.GetType());
				Stream st=null;
                // Only this exact setting value picks the alternative resource; any other value
                // falls back to the default document.
                if (ResExt.ApplicationSettings.TheSettings.GysAppTypeName.Equals("长线大修"))
                {
                    st = asm.GetManifestResourceStream("brareria.通信建设工程费用构成2.rtf");
				}
				else
                {
                    st=asm.GetManifestResourceStream("brareria.通信建设工程费用构成.rtf");
                }

				if(st==null)
				{
					MessageBox.Show("stream error");
				}
			
				backgroundRTB.LoadFile(st,RichTextBoxStreamType.RichText);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.backgroundRTB = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// backgroundRTB
			// 
			this.backgroundRTB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundRTB.Name = "backgroundRTB";
			this.backgroundRTB.ReadOnly = true;
			this.backgroundRTB.Size = new System.Drawing.Size(600, 480);
			this.backgroundRTB.TabIndex = 0;
			this.backgroundRTB.Text = "背景文字";
			// 
			// JBudgetFeeCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.backgroundRTB});
			this.Name = "JBudgetFeeCtrl";
			this.Size = new System.Drawing.Size(600, 480);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
