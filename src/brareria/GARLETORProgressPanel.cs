/*
 * A status bar panel that holds a progress range, a current value and a fill colour, and supplies
 * border and text painting for its host. It does not paint the bar itself; GARLETORStatusBar reads
 * Value, Minimum, Maximum and ForeColor to fill it. The setters neither check the range nor
 * repaint, so changes show only after the host refreshes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace brareria
{
    /// <summary>
    /// Only does owner drawing when hosted in a GARLETORStatusBar, which calls DrawBorder and
    /// DrawPanel itself.
    /// </summary>
    public class GARLETORProgressPanel : StatusBarPanel
    {
        /// <summary>
        /// Reused by every DrawPanel call and disposed with the panel.
        /// </summary>
        StringFormat sFormat = new StringFormat();

        private Color m_Color;
        /// <summary>
        /// The host fills the bar only while Value exceeds Minimum, so with these defaults the
        /// panel shows its text.
        /// </summary>
        private int m_Minimum = 1;
        private int m_Maximum = 100;
        private int m_Value = 0;

        public GARLETORProgressPanel()
        {
            this.Style = StatusBarPanelStyle.OwnerDraw;
            this.ForeColor = Color.DarkBlue;
            this.Style = StatusBarPanelStyle.OwnerDraw;
            // No built-in border, since DrawBorder paints its own rectangle.
            this.BorderStyle = StatusBarPanelBorderStyle.None;
        }

        [CategoryAttribute("Behavior")]
        public int Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; }
        }

        [CategoryAttribute("Behavior")]
        public int Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; }
        }

        [CategoryAttribute("Behavior")]
        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        [CategoryAttribute("Behavior")]
        public Color ForeColor
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Subtracting one from width and height keeps the outline inside the bounds, since
        /// DrawRectangle covers one pixel more than the given size.
        /// </summary>
        public virtual void DrawBorder(StatusBarDrawItemEventArgs drawEventArgs)
        {
            // Default statusbar painting
            drawEventArgs.Graphics.DrawRectangle(SystemPens.ControlDark,
                                                 new Rectangle(drawEventArgs.Bounds.X,
                                                                drawEventArgs.Bounds.Y,
                                                                drawEventArgs.Bounds.Width - 1,
                                                                drawEventArgs.Bounds.Height - 1));
        }

        public virtual void DrawPanel(StatusBarDrawItemEventArgs drawEventArgs)
        {
            Graphics g = drawEventArgs.Graphics;

            // Alignment chooses the horizontal placement of the text in the shared StringFormat.
            switch (this.Alignment)
            {
                case HorizontalAlignment.Left:
                    sFormat.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    sFormat.Alignment = StringAlignment.Far;
                    break;
                case HorizontalAlignment.Center:
                    sFormat.Alignment = StringAlignment.Center;
                    break;
            }

            g.DrawString(this.Text,
                      drawEventArgs.Font,
                      SystemBrushes.ControlText,
                      new Rectangle(drawEventArgs.Bounds.X,
                                    drawEventArgs.Bounds.Y + 2,
                                    drawEventArgs.Bounds.Width - 1,
                                    drawEventArgs.Bounds.Height - 1),
                      sFormat);

            // The border is drawn after the text so that it stays on top.
            DrawBorder(drawEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sFormat.Dispose();
            }
        }
    }
}
