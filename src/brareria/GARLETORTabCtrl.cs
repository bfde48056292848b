/*
 * A TabControl that intercepts left clicks on tab headers, raises OnGARLETORTabIndexChanged so
 * that subscribers can cancel, and only then switches tabs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
    public class GARLETORTabCtrl : System.Windows.Forms.TabControl
    {

        public delegate void FireGARLETORTabIndexChanged(object sender, GARLETORTabIndexChangedArgs e);

        public event FireGARLETORTabIndexChanged OnGARLETORTabIndexChanged;



        public GARLETORTabCtrl()
        {
        }

        protected override void WndProc(ref Message msg)
        {
            // 0x0201 is WM_LBUTTONDOWN; handled clicks return without reaching the base control,
            // so its own selection change never runs.
            if (msg.Msg == (0x0201))
            {
                int nInd = CheckInPage(msg.LParam.ToInt32());
                if (nInd > -1 && nInd < this.TabCount && nInd != this.SelectedIndex)
                {
                    GARLETORTabIndexChangedArgs e = new GARLETORTabIndexChangedArgs(nInd, false);

                    //当自定义的事件存在时激发该事件
                    if (OnGARLETORTabIndexChanged != null)
                        OnGARLETORTabIndexChanged(this, e);
                    if (!e.Cancel)
                    {
                        this.SelectedIndex = nInd;
                    }
                    return;
                }
            }

            base.WndProc(ref msg);
        }
        /// <summary>
        /// msg-->Message(Hwind hwind,Msg,wParam,lParam)
        /// x坐标由低16位表示
        /// y坐标由高16位表示
        /// </summary>
        /// <param name="int1"></param>
        /// <returns></returns>
        private int CheckInPage(int int1)
        {
            Point point1 = new Point();
            point1.Y = int1 >> 16;
            point1.X = int1 & 0xFFFF;
            int num1 = 0;
            int num2 = this.TabCount;
            int num3 = -1;
            // Assumes every tab is ItemSize.Width wide from x = 0 and ignores Y: with width 80 and
            // x 170 the sum passes 0, 80, 160 and 240 and gives index 2; x 0 gives -1, and a click
            // past the last tab reaches TabCount and gives -1.
            while (num1 < point1.X && num3 < num2)
            {
                num1 += this.ItemSize.Width;
                num3++;
            }
            if (num3 == num2)
                return -1;
            return num3;
        }
    }
}
