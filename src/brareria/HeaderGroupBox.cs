/*
 * Draws a GroupBox as header text followed by a horizontal etched line, instead of the usual
 * frame. The line runs from the end of the text to the right edge, or to the left edge in
 * right-to-left layout, inset on both sides by Padding.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace brareria
{
    public class HeaderGroupBox : GroupBox
    {
        int padding = 0;

        /// <summary>
        /// Hides Control.Padding with a plain horizontal inset in pixels; the control repaints only
        /// when the value changes.
        /// </summary>
        [Category("Appearance"), Description("Adds some extra spacing around the header")]
        public new int Padding
        {
            get { return padding; }
            set
            {
                if (value != padding)
                {
                    padding = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// base.OnPaint is not called, so the standard frame is never drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            StringFormat sformat = new StringFormat();
            sformat.Trimming = StringTrimming.Character;
            sformat.Alignment = StringAlignment.Near;
            if (RightToLeft == RightToLeft.Yes)
            {
                sformat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }

            // Make some room for the painting
            Rectangle rect = Rectangle.Inflate(ClientRectangle, -padding, 0);
            // The measured width sets where the line starts, just past the text.
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font, rect.Size, sformat);

            if (this.Enabled)
            {
                SolidBrush brush = new SolidBrush(this.ForeColor);
                e.Graphics.DrawString(this.Text, this.Font, brush, rect, sformat);
                brush.Dispose();
            }
            else
                // Enabled = false
                ControlPaint.DrawStringDisabled(e.Graphics, this.Text, this.Font, this.BackColor, rect, sformat);

            // Draw the line
            Pen highLightPen = new Pen(ControlPaint.LightLight(BackColor), SystemInformation.BorderSize.Height);
            Pen shadowPen = new Pen(ControlPaint.Dark(BackColor), SystemInformation.BorderSize.Height);
            // The line is placed at half the font height, so it runs through the middle of the
            // header line.
            Point pl = new Point(rect.Left, rect.Top + (int)(Font.Height / 2f));
            Point pr = new Point(rect.Right, rect.Top + (int)(Font.Height / 2f));

            if (RightToLeft != RightToLeft.Yes)
                pl.X += (int)size.Width;
            else
                pr.X -= (int)size.Width;

            // Use exactly like a regular GroupBox (depending on FlatStyle)
            if (FlatStyle == FlatStyle.Flat)
                e.Graphics.DrawLine(shadowPen, pl, pr);
            else
            {
                e.Graphics.DrawLine(shadowPen, pl, pr);
                // The second, lighter line sits ceil(BorderSize.Height / 2) lower, which is 1 for
                // a height of 1, giving a raised or etched look.
                pl.Offset(0, (int)Math.Ceiling(SystemInformation.BorderSize.Height / 2f));
                pr.Offset(0, (int)Math.Ceiling(SystemInformation.BorderSize.Height / 2f));
                e.Graphics.DrawLine(highLightPen, pl, pr);
            }

            // Cleanup
            highLightPen.Dispose();
            shadowPen.Dispose();
        }
    }

}
