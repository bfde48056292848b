/*
 * Paints and measures group captions for the navigation pane view: each caption is drawn as a
 * button, then the group image, then the text. Layout shifts the image 6 pixels right, starts the
 * text 6 pixels after the image, or 6 from the left edge when there is no image, and insets the
 * text 3 pixels top and bottom. CalcObjectMinBounds derives the caption's minimum height from that
 * same layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class NavigationPaneGroupPainter : BaseNavGroupPainter {
		const int HorzIndent = 6;
		ButtonObjectPainter upDownButtonPainter;
		
		public NavigationPaneGroupPainter(NavBarControl navBar) : base(navBar) {
			// The up/down button painter is built with borders on all four sides.
			upDownButtonPainter = new NavigationPaneButtonPainter(BorderSide.Bottom | BorderSide.Left | BorderSide.Right | BorderSide.Top, true);
		}
		public override ButtonObjectPainter UpDownButtonPainter { get { return upDownButtonPainter; } }
		
		protected override ButtonObjectPainter CreateButtonPainter() {
			return new NavigationPaneButtonPainter();
		}
		protected override BaseNavGroupClientPainter CreateGroupClientPainter() {
			return new NavigationPaneGroupClientPainter(this);
		}
		#region Painting
		protected override void DrawGroupCaptionCore(NavGroupInfoArgs e, CustomDrawNavBarElementEventArgs custom){
			GetGroup(e);
			ButtonPainter.DrawObject(GetButtonArgs(e, e.Bounds, custom.Style, e.State));
			DrawGroupImage(e, custom);
			custom.Style.DrawString(e.Graphics, custom.Caption, e.CaptionBounds);
		}
		#endregion
		#region Calculating
		/// <summary>
		/// A height of 50 is set only so the image and caption widths can be laid out. With a
		/// 13-pixel text height and a 16-pixel image, the height is max(19, 22) plus 4, giving 26,
		/// and never less than 20. The button painter then grows that client rectangle to full
		/// bounds, and e.Bounds is restored even on an exception.
		/// </summary>
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) {
			NavGroupInfoArgs info = e as NavGroupInfoArgs;
			Rectangle save = e.Bounds;
			Rectangle src = e.Bounds;
			try {
				e.Bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, 50); // any bounds !!!
				CalcObjectBounds(e);
				int h = Math.Max(CalcTextSize(e, info.CaptionBounds.Width).Height + HorzIndent, info.ImageBounds.Height + HorzIndent) + 4;
				src.Height = Math.Max(20, h);
				e.Bounds = src;
				src = ButtonPainter.CalcBoundsByClientRectangle(e);
			}
			finally {
				e.Bounds = save;
			}
			return src;
		}
		
		protected override Rectangle CalcGroupCaptionImageBounds(NavGroupInfoArgs e, CustomDrawNavBarElementEventArgs custom) {
			Rectangle img = base.CalcGroupCaptionImageBounds(e, custom);
			if(!img.IsEmpty) {
				img.Offset(HorzIndent, 0);
			}
			return img;
		}
		
		/// <summary>
		/// Fills ImageBounds and CaptionBounds on the argument and returns its bounds unchanged; no
		/// custom-draw args are passed.
		/// </summary>
		public override Rectangle CalcObjectBounds(ObjectInfoArgs e) {
			NavGroupInfoArgs info = e as NavGroupInfoArgs;
			info.ImageBounds = CalcGroupCaptionImageBounds(info, null);
			info.CaptionBounds = CalcGroupCaptionBounds(info, info.ImageBounds);
			return e.Bounds;
		}
		
		/// <summary>
		/// For bounds (0, 0, 150, 30) and an image ending at X 22: the caption spans Y 3 to 27,
		/// starts at X 28 and is 122 wide. With no image it starts at X 6 and is 144 wide.
		/// </summary>
		protected Rectangle CalcGroupCaptionBounds(NavGroupInfoArgs e, Rectangle imageBounds){
			Rectangle caption = e.Bounds;
			
			caption.Inflate(0, -HorzIndent / 2);
			int right = caption.Right;
			if(imageBounds.IsEmpty){
				caption.X += HorzIndent;
			}
			else caption.X = imageBounds.Right + HorzIndent;
			caption.Width = right - caption.X;
			return caption;
		}
		#endregion
	}
}
