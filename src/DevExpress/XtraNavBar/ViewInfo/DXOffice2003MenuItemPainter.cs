/*
 * Measures and paints owner-drawn menu items in the Office 2003 light colour scheme. DoMeasureItem
 * sizes an item from its caption plus room for a glyph; DoDrawItem splits the item's bounds into a
 * 24-pixel side strip and a text area, then paints either the plain or the selected look, each
 * drawing the caption and then the image box. Brushes and pens come from a GraphicsCache owned by
 * the painter and released in Dispose together with the shared StringFormat.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.XtraEditors.ViewInfo;

using DevExpress.Utils.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class DXOffice2003MenuItemPainter : DXCustomMenuItemPainter {
		/// <summary>
		/// Pixel layout: the glyph is drawn at 16 by 16, the side strip is 24 wide and text starts
		/// 4 pixels past it.
		/// </summary>
		const int GlyphSize = 16;
		const int SideStripTextIndent = 4;
		const int SideStripSize = 24;
		const int ArrowWidth = 10;

		public DXOffice2003MenuItemPainter() {
			menuFormat = CreateStringFormat();
		}

		protected virtual StringFormat CreateStringFormat() {
			// NoClip lets text spill past its rectangle, and HotkeyPrefix.Show draws an
			// ampersand-marked character underlined instead of printing the ampersand.
			StringFormat fmt = new StringFormat(StringFormatFlags.NoClip);
			fmt.LineAlignment = StringAlignment.Center;
			fmt.HotkeyPrefix = HotkeyPrefix.Show;
			return fmt;
		}

		protected StringFormat MenuFormat { get { return menuFormat; } }

		protected Font MenuFont { get { return SystemInformation.MenuFont; } }
		/// <summary>
		/// Cache and MenuFormat are null afterwards, so the painter must not measure or draw after
		/// Dispose.
		/// </summary>
		public override void Dispose() {
			if(Cache != null) Cache.Dispose();
			if(MenuFormat != null) MenuFormat.Dispose();
			cache = null;
			menuFormat = null;
			base.Dispose();
		}

		protected GraphicsCache Cache { get { return cache; } }

		public override void DoMeasureItem(DXMenuItem item, MeasureItemEventArgs e) {
			Size size = CalcItemSize(e.Graphics, item);
			e.ItemHeight = size.Height;
			e.ItemWidth = size.Width;
		}

		protected virtual Size CalcTextSize(Graphics g, DXMenuItem item) {
			// An empty caption is measured as two tall glyphs so the item still gets a full text
			// line's height.
			string text = item.Caption == "" ? "Wg" : item.Caption;
			Size size = g.MeasureString(text, MenuFont, 0, MenuFormat).ToSize();
			// ToSize truncates, so the extra pixel covers the lost fraction: 57.6 by 13.8 becomes
			// 57 by 13 and then 58 by 14.
			size.Width += 1;
			size.Height += 1;
			return size;
		}

		protected virtual Size CalcItemSize(Graphics g, DXMenuItem item) {
			Size text = CalcTextSize(g, item);

			Size size = text;
			// Taking a 58 by 14 text size: height is max(14, 18) plus 4, giving 22, and width is
			// 58 plus 16 plus 22, giving 96.
			size.Height = Math.Max(text.Height, GlyphSize + 2) + 2 * 2;
			size.Width += GlyphSize + 22;
			return size;
		}

		public class DrawInfo {
			public Rectangle Bounds, SideStripBounds, TextBounds;

			public DrawInfo() {
				Bounds = SideStripBounds = TextBounds = Rectangle.Empty;
			}
		}

		/// <summary>
		/// For bounds (0, 0, 200, 22): the side strip is (0, 0, 24, 22), the inset box is (1, 1,
		/// 198, 20), and the text area starts at X 28 with width 199 minus 28, giving 171.
		/// </summary>
		protected virtual DrawInfo CalcDrawInfo(DXMenuItem item, DrawItemEventArgs e) {
			DrawInfo info = new DrawInfo();
			Rectangle bounds = e.Bounds;
			info.Bounds = info.SideStripBounds = bounds;
			info.SideStripBounds.Width = SideStripSize;
			bounds.Inflate(-1, -1);
			info.TextBounds = bounds;
			info.TextBounds.X = info.SideStripBounds.Right + SideStripTextIndent;
			info.TextBounds.Width = bounds.Right - info.TextBounds.X;
			return info;
		}

		internal bool NeedHideCursor(Rectangle bounds) {
			if(Cursor.Current == null)
				return false;
			return true;
		}

		
		/// <summary>
		/// Whenever a current cursor exists it is hidden during painting and shown again at the
		/// end, so the two calls stay paired.
		/// </summary>
		public override void DoDrawItem(DXMenuItem item, DrawItemEventArgs e) {
			bool needHide = NeedHideCursor(e.Bounds);
			if(needHide)
				Cursor.Hide();
			DrawInfo info = CalcDrawInfo(item, e);
			if((e.State & DrawItemState.Selected) != 0)
				DrawHotItem(item, e, info);
			else 
				DrawNormalItem(item, e, info);
			// Taking the painted item out of the clip region keeps later drawing on this Graphics
			// from covering it.
			e.Graphics.ExcludeClip(e.Bounds);
			if(needHide)
				Cursor.Show();
		}

		
		/// <summary>
		/// The cache holds no Graphics of its own; every Paint call below is given e.Graphics
		/// explicitly.
		/// </summary>
		GraphicsCache cache = new GraphicsCache((Graphics)null);
		StringFormat menuFormat;

		/// <summary>
		/// Plain look: menu background, a horizontal gradient across the side strip, the caption,
		/// then the image box without selection.
		/// </summary>
		protected virtual void DrawNormalItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			e.Graphics.FillRectangle(SystemBrushes.Menu, info.Bounds);
			Rectangle r = info.SideStripBounds;
			Color c1 = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuStripFill1];
			Color c2 = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuStripFill2];
			Cache.Paint.FillRectangle(e.Graphics, Cache.GetGradientBrush(r, c1, c2, LinearGradientMode.Horizontal), r);
			Cache.Paint.DrawString(e.Graphics, item.Caption, MenuFont, GetItemForeBrush(item), info.TextBounds, MenuFormat);
			DrawImage(item, e, info, false);
		}

		/// <summary>
		/// Picks the disabled text colour when the item is not enabled.
		/// </summary>
		protected virtual Brush GetItemForeBrush(DXMenuItem item) {
			return Cache.GetSolidBrush(Office2003Colors.Default[item.Enabled ? Office2003Color.LightColorScheme_MenuItemText : Office2003Color.LightColorScheme_MenuItemTextDisabled]);
		}


		
		/// <summary>
		/// Only a checked DXMenuCheckItem gets a fill, and selection switches it to the selected
		/// strip colour; null means nothing is filled.
		/// </summary>
		protected virtual Brush GetImageBackBrush(DXMenuItem item, Rectangle bounds, bool selected) {
			DXMenuCheckItem check = item as DXMenuCheckItem;
			Color c = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuCheckImage];
			if(check == null || !check.Checked)
				return null;
			if(selected)
				c = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuImageStripSelected];
			return Cache.GetSolidBrush(c);
		}

		/// <summary>
		/// Only a checked DXMenuCheckItem gets a border; null means no border is drawn.
		/// </summary>
		protected virtual Pen GetImageBorder(DXMenuItem item, bool selected) {
			DXMenuCheckItem check = item as DXMenuCheckItem;
			if(check != null && check.Checked)
				return Cache.GetPen(Office2003Colors.Default[Office2003Color.LightColorScheme_MenuLightBorder]);
			return null;
		}

		/// <summary>
		/// Selected look: an outer border over the whole bounds, then a vertical gradient one pixel
		/// inside it that also covers the side strip.
		/// </summary>
		protected virtual void DrawHotItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			e.Graphics.FillRectangle(SystemBrushes.Menu, info.Bounds);
			Rectangle r = info.Bounds;
			Cache.Paint.DrawRectangle(e.Graphics, Cache.GetPen(Office2003Colors.Default[Office2003Color.LightColorScheme_MenuBorderOuter]), r);
			r.Inflate(-1, -1);
			Color c1 = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuCheckImage];
			Color c2 = Office2003Colors.Default[Office2003Color.LightColorScheme_MenuItemSelectedOuterFill2];
			Cache.Paint.FillRectangle(e.Graphics, Cache.GetGradientBrush(r, c1, c2, LinearGradientMode.Vertical), r);
			Cache.Paint.DrawString(e.Graphics, item.Caption, MenuFont, GetItemForeBrush(item), info.TextBounds, MenuFormat);
			DrawImage(item, e, info, true);
		}

		/// <summary>
		/// For strip (0, 0, 24, 22): the border box is (1, 1, 20, 20) and the fill box is (2, 2,
		/// 18, 18). The image is centred at (3, 3) and scaled from its full size to 16 by 16, with
		/// item.Enabled passed along.
		/// </summary>
		protected virtual void DrawImage(DXMenuItem item, DrawItemEventArgs e, DrawInfo info, bool selected) {
			Rectangle r = info.SideStripBounds;
			r.X += 1;
			r.Width = 20;
			r.Inflate(0, -1);
			Pen border = GetImageBorder(item, selected);
			if(border != null) 
				Cache.Paint.DrawRectangle(e.Graphics, border, r);
			r.Inflate(-1, -1);
			
			Brush back = GetImageBackBrush(item, r, selected);
			if(back != null)
				Cache.Paint.FillRectangle(e.Graphics, back, r);
			
			if(item.Image != null) {
				Rectangle imgRect = Rectangle.Empty;
				imgRect.X = r.X + (r.Width - GlyphSize) / 2;
				imgRect.Y = r.Y + (r.Height - GlyphSize) / 2;
				imgRect.Size = new Size(GlyphSize, GlyphSize);
				Cache.Paint.DrawImage(e.Graphics, item.Image, imgRect, new Rectangle(Point.Empty, item.Image.Size), item.Enabled);
			}
		}
	}
}
