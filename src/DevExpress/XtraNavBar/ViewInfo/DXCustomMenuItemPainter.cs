/*
 * Base menu item painter whose measure, draw and dispose methods do nothing until a subclass
 * overrides them.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class DXCustomMenuItemPainter : IDisposable {
		public DXCustomMenuItemPainter() {	}

		public virtual void DoMeasureItem(DXMenuItem item, MeasureItemEventArgs e) {}
		public virtual void DoDrawItem(DXMenuItem item, DrawItemEventArgs e) {}

		public virtual void Dispose() {}
	}
}
