// Stands in for DevExpress's DevExpress.XtraReports.Native (the bricks a laid-out page is made of).
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    /// <summary>
    /// One control (or band background) placed on a page: bounds in report units from the page's
    /// top-left corner, the text it showed for its data row, and the bricks of its child controls.
    /// </summary>
    public class XRBrick
    {
        readonly XRControl control;
        internal readonly RectangleF Bounds;
        internal readonly string Text;
        internal readonly List<XRBrick> Children = new List<XRBrick>();

        internal XRBrick(XRControl control, RectangleF bounds, string text)
        {
            this.control = control;
            Bounds = bounds;
            Text = text;
        }

        public XRControl Control { get { return control; } }
    }
}
