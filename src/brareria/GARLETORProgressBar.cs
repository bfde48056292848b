/*
 * Draws a progress bar by hand. Each property setter stores its value, and every setter except
 * Step also repaints the control. OnPaint clears the background and draws the 3D border. It then
 * fills a share of the inner rectangle in proportion to Value between Minimum and Maximum, and
 * centres Text on top. Setting Minimum or Maximum pushes the other bound and Value along with it.
 * Starting from the 0, 100, 0 defaults, Minimum <= Value <= Maximum holds after every assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 状态栏中的进度条：由 ContainerStatusBarPanel.HostedControl 承载，
	/// 按 Minimum..Maximum 中的 Value 画出进度，并在中间显示 Text。
	/// </summary>
	public class GARLETORProgressBar : Control
	{
		private int m_nMinimum = 0;
		private int m_nMaximum = 100;
		private int m_nValue = 0;
		private int m_nStep = 10;
		private bool m_bRestrictStepWidth = false;
		private Border3DStyle m_borderStyle = Border3DStyle.SunkenOuter;

		public GARLETORProgressBar()
		{
			// Double buffering with all painting done in WM_PAINT avoids flicker when Value
			// changes often. ResizeRedraw repaints the whole bar on resize, because the fill width
			// depends on the client width.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			// Not selectable, so the bar does not take the focus.
			SetStyle(ControlStyles.Selectable, false);
			ForeColor = SystemColors.Highlight;
		}

		#region 属性
		[DefaultValue(0)]
		public int Minimum
		{
			get { return m_nMinimum; }
			set
			{
				m_nMinimum = value;
				if (m_nMaximum < value)
					m_nMaximum = value;
				if (m_nValue < value)
					m_nValue = value;
				Invalidate();
			}
		}

		[DefaultValue(100)]
		public int Maximum
		{
			get { return m_nMaximum; }
			set
			{
				m_nMaximum = value;
				if (m_nMinimum > value)
					m_nMinimum = value;
				if (m_nValue > value)
					m_nValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 超出 Minimum..Maximum 的值取最近的边界（调用处按步累加时可能超过 Maximum）。
		/// </summary>
		[DefaultValue(0)]
		public int Value
		{
			get { return m_nValue; }
			set
			{
				// Clamps the value into range. With 0..100, a value of 130 becomes 100 and -5
				// becomes 0. If the clamped result equals the current value, the repaint is
				// skipped.
				int n = Math.Max(m_nMinimum, Math.Min(m_nMaximum, value));
				if (n != m_nValue)
				{
					m_nValue = n;
					Invalidate();
				}
			}
		}

		[DefaultValue(10)]
		public int Step
		{
			get { return m_nStep; }
			// Stored only. It does not repaint, because OnPaint never reads it.
			set { m_nStep = value; }
		}

		/// <summary>
		/// 为 true 时进度按块画出，每块宽度限制为控件的高度；否则连续填充。
		/// </summary>
		[DefaultValue(false)]
		public bool RestrictStepWidth
		{
			get { return m_bRestrictStepWidth; }
			set { m_bRestrictStepWidth = value; Invalidate(); }
		}

		/// <summary>
		/// 边框样式（名称沿用原拼写）
		/// </summary>
		public Border3DStyle BoderStyle
		{
			get { return m_borderStyle; }
			set { m_borderStyle = value; Invalidate(); }
		}

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}
		#endregion

		#region 绘制
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rc = ClientRectangle;
			g.Clear(BackColor);
			ControlPaint.DrawBorder3D(g, rc, m_borderStyle);

			// The 2-pixel inset keeps the fill and the text inside the 3D border.
			Rectangle rcInner = Rectangle.Inflate(rc, -2, -2);
			int nRange = m_nMaximum - m_nMinimum;
			// A zero range (Minimum equal to Maximum) would divide by zero, so nothing is filled
			// then. A control narrower or shorter than 5 pixels also skips the fill.
			if (nRange > 0 && rcInner.Width > 0 && rcInner.Height > 0)
			{
				// Widened to long so that Width times the offset cannot overflow int. For example,
				// an inner width of 196 with Value 25 in 0..100 gives 196*25/100 = 49 pixels.
				int nWidth = (int)((long)rcInner.Width * (m_nValue - m_nMinimum) / nRange);
				using (SolidBrush brush = new SolidBrush(ForeColor))
				{
					if (m_bRestrictStepWidth)
					{
						//按块画：块宽不超过高度，块间留一个像素
						int nBlock = Math.Max(2, rcInner.Height - 2);
						// Each step advances by one block plus a 1-pixel gap, and the last block
						// is cut to what is left of nWidth. For example, an inner height of 16
						// gives 14-pixel blocks at x = 0, 15 and 30, so a 40-pixel fill draws 14,
						// 14 and 10 pixels.
						for (int x = 0; x < nWidth; x += nBlock + 1)
						{
							g.FillRectangle(brush, rcInner.X + x, rcInner.Y, Math.Min(nBlock, nWidth - x), rcInner.Height);
						}
					}
					else
					{
						g.FillRectangle(brush, rcInner.X, rcInner.Y, nWidth, rcInner.Height);
					}
				}
			}

			// Text is drawn after the fill, in the ControlText colour, on a single line. It is
			// drawn even when the fill was skipped.
			if (Text.Length > 0)
			{
				using (StringFormat sf = new StringFormat())
				using (SolidBrush brushText = new SolidBrush(SystemColors.ControlText))
				{
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					sf.FormatFlags = StringFormatFlags.NoWrap;
					g.DrawString(Text, Font, brushText, rcInner, sf);
				}
			}
		}
		#endregion
	}
}
