/*
 * Extends the nav bar hit test for the navigation pane view. After the base test it checks the
 * splitter, header and overflow panel bounds in that order and stops at the first that contains
 * the point; inside the overflow panel it also finds the hit button and keeps both the button and
 * its index. Equality additionally compares that index.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class NavBarNavigagationPaneHitInfo : NavBarHitInfo {
		
		public NavBarNavigagationPaneHitInfo(NavBarControl navBar) : base(navBar) {}
		
		/// <summary>
		/// Copies are created as this type, so they keep the overflow button fields.
		/// </summary>
		protected override NavBarHitInfo CreateHitInfo() {
			return new NavBarNavigagationPaneHitInfo(NavBar);
		}
		
		/// <summary>
		/// An index of -1 marks that no overflow button was hit.
		/// </summary>
		public override void Clear() {
			overflowPanelButton = null;
			overflowPanelButtonIndex = -1;
			base.Clear ();
		}

		protected NavigationPaneViewInfo ViewInfo { get { return base.ViewInfo as NavigationPaneViewInfo; } }
		protected internal NavigationPaneOverflowPanelObjectInfo OverflowPanelButton { get { return overflowPanelButton; } }
		public int OverflowPanelButtonIndex { get { return overflowPanelButtonIndex; } }
		
		#region Calc HitInfo
		
		public override void CalcHitInfo(Point p, NavBarHitTest[] validLinkHotTracks) {
			base.CalcHitInfo (p, validLinkHotTracks);
			if(CheckAndSetHitTest(ViewInfo.SplitterBounds, p, NavBarHitTest.NavigationPaneSplitter)) return;
			if(CheckAndSetHitTest(ViewInfo.HeaderBounds, p, NavBarHitTest.NavigationPaneHeader)) return;
			if(CheckAndSetHitTest(ViewInfo.OverflowBounds, p, NavBarHitTest.NavigationPaneOverflowPanel)) {
				// Buttons are scanned in list order and the first containing the point wins; its
				// index is its position in Buttons.
				for(int i = 0; i < ViewInfo.OverflowInfo.Buttons.Count; i ++) {
					NavigationPaneOverflowPanelObjectInfo info = ViewInfo.OverflowInfo.Buttons[i] as NavigationPaneOverflowPanelObjectInfo;
					if(CheckAndSetHitTest(info.Bounds, p, NavBarHitTest.NavigationPaneOverflowPanelButton)) {
						overflowPanelButton = info;
						overflowPanelButtonIndex = i;
						return;
					}
				}
				return;
			}
		}
		#endregion
		#region Members
		NavigationPaneOverflowPanelObjectInfo overflowPanelButton = null;
		int overflowPanelButtonIndex = -1;
		#endregion
		
		#region Equals
		/// <summary>
		/// Two results that agree in the base test but name different overflow buttons are not
		/// equal.
		/// </summary>
		public override bool IsEquals(object obj) {
			NavBarNavigagationPaneHitInfo info = obj as NavBarNavigagationPaneHitInfo;
			if(info == null)  return false;
			return base.IsEquals(info) && OverflowPanelButtonIndex == info.OverflowPanelButtonIndex;
		}
		#endregion
	}
}
