/*
 * Shows a borderless, topmost splash window shaped to the non-background pixels of an image, with
 * a status line painted near its bottom edge. The constructor records itself in a static field, so
 * the static Msg setter can repaint the live window's text area at once. Dispose clears that field
 * and the message, so later Msg writes only store the string. SetEndMsg appends a suffix to
 * whatever message is current.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace brareria.VelvaFen
{
	/// <summary>
	/// SplashForm 的摘要说明。
	/// </summary>
	public sealed class SplashFormBase:Form
	{
		public static String m_strMsg=null;
		/// <summary>
		/// Set by the constructor and cleared in Dispose; while null, Msg writes do not trigger a
		/// repaint.
		/// </summary>
		static SplashFormBase m_SplashFormBase=null;//当前的唯一对象
		private System.ComponentModel.IContainer components = null;
		public SplashFormBase()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            m_strMsg = "初始化资源...";
            m_SplashFormBase = this;
            //构造漂亮的窗体和非矩形区域
            try
            {
                // If anything in this block throws, the catch swallows it and the form keeps its
                // designer size of 500x364 with a rectangular region.
                Bitmap oemImage = Utility.OEM.SoftImage;
                this.BackgroundImage = oemImage;
                this.Size = oemImage.Size;

                // The top-left pixel is taken as the background colour; every pixel of that exact
                // colour is cut out of the window region.
                Color color = oemImage.GetPixel(0, 0);
                Region region = new Region(CalculateControlGraphicsPath(oemImage, color));
                this.Region = region;
            }
            catch { }
        }

        /// <summary>
        /// Builds the region row by row from 1-pixel-high rectangles, one per horizontal run of
        /// pixels differing from colorTransparent. Example: a row reading T,O,O,T gives a rectangle
        /// at x=1 with width 2. GetPixel is called once per pixel, so cost grows with image area.
        /// </summary>
        private GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap, Color colorTransparent)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            for (int j = 0; j < bitmap.Height; j++)
            {
                for (int i = 0; i < bitmap.Width; i++)
                {
                    if (bitmap.GetPixel(i, j) != colorTransparent)
                    {
                        int xStart = i;
                        int k = xStart;
                        for (; k < bitmap.Width; k++)
                            if (bitmap.GetPixel(k, j) == colorTransparent)
                                break;
                        graphicsPath.AddRectangle(new Rectangle(i, j, k - i, 1));
                        // k is either past the row or on a transparent pixel, so the loop's i++
                        // may skip it without losing a run.
                        i = k;
                    }
                }
            }
            return graphicsPath;
        }
	

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Clearing the statics stops the Msg setter from invalidating a disposed form.
				m_strMsg=null;
				m_SplashFormBase=null;
				if (components != null)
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
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
        this.ClientSize = new System.Drawing.Size(500, 364);
        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SplashFormBase";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "SplashFormBase";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.SplashFormBase_Load);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashFormBase_Paint);
      }
		#endregion

		private void SplashFormBase_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(m_strMsg!=null)
				e.Graphics.DrawString(m_strMsg,Font,Brushes.Blue,8,344);
		}
		public void InvalidateMsg()
		{
			Size size=Size;
			// The area starts at (8,344), where Paint draws the text, and is Height-236 tall; for
			// a 364-pixel-tall form that is 128 pixels. Update then paints synchronously instead
			// of waiting for the message queue.
			Invalidate(new Rectangle(8,344,size.Width-8,size.Height-290+54));
			Update();
		}
		public static void SetEndMsg()
		{
			// Goes through the Msg setter, so the appended text is repainted immediately.
			Msg+="完毕!";
		}
		private void SplashFormBase_Load(object sender, System.EventArgs e)
		{
			Utility.AnimateWindowEx(this, 500);
		}

		public static	string  Msg
		{
			get
			{
				return m_strMsg;
			}
			set
			{
				m_strMsg=value;
				if(m_SplashFormBase!=null)
					m_SplashFormBase.InvalidateMsg();
			}
		}
		public static SplashFormBase CurSplashForm
		{
			get
			{
				return m_SplashFormBase;
			}
		}
	}
}
