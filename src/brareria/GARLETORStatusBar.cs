/*
 * A status bar that paints GARLETORProgressPanel panels itself. It fills a bar in the panel's
 * colour once Value exceeds Minimum and otherwise shows the panel's text. Other panels get the
 * default handling. UpdateValue and Step change the value and repaint at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace brareria
{
    public class GARLETORStatusBar : StatusBar
    {
        public GARLETORStatusBar()
            : base()
        {
            this.SizingGrip = false;
            this.ShowPanels = true;
        }

        protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
        {
            // Progress panels are recognised by the end of their type name.
            if ((e.Panel).GetType().ToString().EndsWith("GARLETORProgressPanel"))
            {
                GARLETORProgressPanel ThisPanel = (GARLETORProgressPanel)e.Panel;

                if (ThisPanel.Value > ThisPanel.Minimum)
                {
                    //Draw the border
                    ThisPanel.DrawBorder(e);

                    //Work out the percentage we should fill
                    int iPercent = (int)((double)ThisPanel.Value / (double)ThisPanel.Maximum * ThisPanel.Width);

                    //Draw the actual percentage
                    Rectangle newRec = e.Bounds;
                    SolidBrush mySolidBrush = new SolidBrush(ThisPanel.ForeColor);
                    // The width is Value over Maximum times the panel width, ignoring Minimum:
                    // Value 50, Maximum 100 and width 200 fill 100 pixels from the left edge.
                    newRec.Width = iPercent;
                    e.Graphics.FillRegion(mySolidBrush, new Region(newRec));
                    mySolidBrush.Dispose();
                }
                else
                {
                    ThisPanel.DrawPanel(e);
                }
            }
            else
            {
                base.OnDrawItem(e);
            }
        }

        public void UpdateValue(GARLETORProgressPanel ProgressPanel, int NewValue)
        {
            ProgressPanel.Value = NewValue;
            this.Refresh();
        }

        public void Step(GARLETORProgressPanel ProgressPanel)
        {
            // Adds one without checking Maximum.
            ProgressPanel.Value = ProgressPanel.Value + 1;
            this.Refresh();
        }

    }
}
