/*
 * Shows a DXPopupMenu by rebuilding it as a WinForms ContextMenu on every Show. Show raises
 * BeforePopup, and CreateMenu then disposes the previous ContextMenu and recursively builds
 * MenuItem objects for the visible items, mapping each one to its DXMenuItem in a hashtable. A
 * click on a standard item is looked up in that map and forwarded as Click on the DXMenuItem. The
 * owner-draw subclass marks each item OwnerDraw, routes measure and draw requests to a
 * DXCustomMenuItemPainter, and disposes that painter with itself.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo {
	public class DXPopupStandardMenu : IDisposable {
		public DXPopupStandardMenu(DXPopupMenu menu) {
			this.menu = menu;
		}

		public virtual void Dispose() {
			DestroyStandardMenu();
			menu = null;
		}

		/// <summary>
		/// Disposes the ContextMenu and empties the map, but keeps the hashtable object for reuse
		/// on the next build.
		/// </summary>
		protected virtual void DestroyStandardMenu() {
			if(StandardMenu != null) StandardMenu.Dispose();
			if(StandardMenu2Menu != null) StandardMenu2Menu.Clear();
			standardMenu = null;
		}

		protected Hashtable StandardMenu2Menu { get { return standardMenu2Menu; } }
		protected ContextMenu StandardMenu { get { return standardMenu; } }

		public virtual DXPopupMenu Menu { get { return menu; } }

		/// <summary>
		/// BeforePopup runs before the build, so handlers can change Items and the shown menu
		/// reflects those changes.
		/// </summary>
		public virtual void Show(Control control, Point pos) {
			Menu.GenerateBeforePopupEvent();
			CreateMenu();
			if(StandardMenu != null)
				StandardMenu.Show(control, pos);
		}

		Hashtable standardMenu2Menu = null;
		ContextMenu standardMenu = null;


		protected virtual void CreateMenu() {
			DestroyStandardMenu();
			if(StandardMenu2Menu == null) standardMenu2Menu = new Hashtable();
			MenuItem[] items = CreateMenuItems(Menu.Items);
			standardMenu = new ContextMenu(items);
		}

		/// <summary>
		/// Returns null for an empty collection but an empty array when every item is hidden; a
		/// hidden item's children are skipped along with it.
		/// </summary>
		protected virtual MenuItem[] CreateMenuItems(DXMenuItemCollection collection) {
			if(collection.Count == 0) return null;
			ArrayList items = new ArrayList();
			for(int i = 0; i < collection.Count; i ++) {
				DXMenuItem item = collection[i];
				if(!item.Visible) continue;
				MenuItem standard = CreateMenuItem(item);
				if(standard != null) items.Add(standard);
			}
			return items.ToArray(typeof(MenuItem)) as MenuItem[];
		}

		/// <summary>
		/// The item is mapped before UpdateMenuItem recurses into submenus, so clicks and
		/// owner-draw lookups find it at any depth.
		/// </summary>
		protected virtual MenuItem CreateMenuItem(DXMenuItem item) {
			MenuItem res = new MenuItem(item.Caption, null, item.Shortcut);
			SubscribeEvents(res);
			StandardMenu2Menu[res] = item;
			UpdateMenuItem(res, item);
			return res;
		}

		protected virtual void SubscribeEvents(MenuItem stItem) {
			stItem.Click += new EventHandler(OnStandardMenuClick);
		}

		protected virtual void UpdateFromStandardMenuItem(MenuItem stItem, DXMenuItem item) {
			DXMenuCheckItem check = item as DXMenuCheckItem;
			if(check != null) {
				check.Checked = stItem.Checked;
				return;
			}
		}
		/// <summary>
		/// A submenu's BeforePopup fires while the whole tree is built, not when that submenu
		/// opens; check items copy their Checked state onto the standard item.
		/// </summary>
		protected virtual void UpdateMenuItem(MenuItem stItem, DXMenuItem item) {
			DXSubMenuItem sub = item as DXSubMenuItem;
			if(sub != null) {
				stItem.MenuItems.Clear();
				sub.GenerateBeforePopupEvent();
				MenuItem[] items = CreateMenuItems(sub.Items);
				if(items != null && items.Length > 0) stItem.MenuItems.AddRange(items);
				return;
			}

			DXMenuCheckItem check = item as DXMenuCheckItem;
			if(check != null) {
				stItem.Checked = check.Checked;
				return;
			}
		}

		/// <summary>
		/// Before the first build the map is null and every lookup yields null.
		/// </summary>
		protected virtual DXMenuItem GetItemFromStandardItem(MenuItem item) {
			if(StandardMenu2Menu == null) return null;
			return StandardMenu2Menu[item] as DXMenuItem;
		}

		#region Event Handlers
		/// <summary>
		/// Clicks with no mapped DXMenuItem are ignored; for a check item the forwarded click
		/// toggles Checked, and the next Show rebuilds the standard item from that state.
		/// </summary>
		protected virtual void OnStandardMenuClick(object sender, EventArgs e) {
			MenuItem stItem = sender as MenuItem;
			if(stItem == null) return;
			DXMenuItem item = GetItemFromStandardItem(stItem);
			if(item == null) return;
			item.GenerateClickEvent();
		}

		#endregion
		DXPopupMenu menu;
	}

	public class DXPopupStandardOwnerDrawMenu : DXPopupStandardMenu {
		public DXPopupStandardOwnerDrawMenu(DXCustomMenuItemPainter menuPainter, DXPopupMenu menu) : base(menu) {
			this.menuPainter = menuPainter;
		}

		public override void Dispose() {
			if(MenuPainter != null) MenuPainter.Dispose();
			menuPainter = null;
			base.Dispose ();
		}

		protected DXCustomMenuItemPainter MenuPainter { get { return menuPainter; } }

		/// <summary>
		/// Base subscription adds the Click forwarding first; OwnerDraw makes WinForms raise
		/// MeasureItem and DrawItem for each item.
		/// </summary>
		protected override void SubscribeEvents(MenuItem stItem) {
			base.SubscribeEvents (stItem);
			stItem.OwnerDraw = true;
			stItem.MeasureItem += new MeasureItemEventHandler(OnMenuMeasureItem);
			stItem.DrawItem += new DrawItemEventHandler(OnMenuDrawItem);
		}

		#region Event Handlers
		/// <summary>
		/// Items missing from the map are left unmeasured by the painter.
		/// </summary>
		protected virtual void OnMenuMeasureItem(object sender, MeasureItemEventArgs e) {
			DXMenuItem item = GetItemFromStandardItem(sender as MenuItem);
			if(item == null) return;
			MenuPainter.DoMeasureItem(item, e);
		}

		protected virtual void OnMenuDrawItem(object sender, DrawItemEventArgs e) {
			DXMenuItem item = GetItemFromStandardItem(sender as MenuItem);
			if(item == null) return;
			MenuPainter.DoDrawItem(item, e);
		}
		#endregion
		DXCustomMenuItemPainter menuPainter;
	}
}
