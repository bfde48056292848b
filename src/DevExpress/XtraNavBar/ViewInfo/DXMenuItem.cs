/*
 * Models a popup menu as a tree of plain items. The collection sets each item's owner on insert,
 * and on remove it clears the owner and disposes the item, raising CollectionChanged for add,
 * remove and refresh. Item setters ignore an unchanged value and otherwise report through the
 * owning collection as a Refresh with that item. DXSubMenuItem owns a child collection and a
 * BeforePopup event, DXPopupMenu is a captionless root, and DXMenuCheckItem flips Checked on click
 * before raising Click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DevExpress.XtraNavBar.ViewInfo {
	/// <summary>
	/// Only Add and the indexer are typed; every inserted object must be a DXMenuItem, because the
	/// insert and remove hooks use the cast result without a null check.
	/// </summary>
	public class DXMenuItemCollection : System.Collections.CollectionBase {
		public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged;

		public int Add(DXMenuItem item) {
			return List.Add(item);
		}
		public DXMenuItem this[int index] {
			get {
				// Gives null rather than throwing when the slot holds an object that is not a
				// DXMenuItem.
				return List[index] as DXMenuItem;
			}
		}
		/// <summary>
		/// Runs after the item is stored, so handlers already find it in the list; setting the
		/// owner here is what lets later property changes reach this collection.
		/// </summary>
		protected override void OnInsertComplete(int index, object item) {
			base.OnInsertComplete (index, item);
			DXMenuItem menuItem = item as DXMenuItem;
			menuItem.SetCollection(this);
			OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(CollectionChangeAction.Add, menuItem));			
		}
		/// <summary>
		/// The counter does not hold back Add, Remove or item Refresh events; it only decides when
		/// EndUpdate fires its closing Refresh.
		/// </summary>
		public void BeginUpdate() {
			lockUpdate ++;
		}
		/// <summary>
		/// Calls nest: Begin, Begin, End leaves the count at 1 and fires nothing, and the next End
		/// brings it to 0 and fires one Refresh with a null element.
		/// </summary>
		public void EndUpdate() {
			if(-- lockUpdate == 0) 
				OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
		int lockUpdate = 0;

		/// <summary>
		/// The removed item is detached and disposed, which drops its Click handlers, and the
		/// Remove event then carries that disposed item.
		/// </summary>
		protected override void OnRemoveComplete(int index, object item) {
			base.OnRemoveComplete(index, item);
			DXMenuItem menuItem = item as DXMenuItem;
			menuItem.SetCollection(null);
			menuItem.Dispose();
			OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(CollectionChangeAction.Remove, menuItem));			
		}

		/// <summary>
		/// Removing one by one from the end keeps the indexes valid and sends each item through the
		/// detach-and-dispose path; the list is already empty when CollectionBase clears its inner
		/// list.
		/// </summary>
		protected override void OnClear() {
			BeginUpdate();
			try {
				for(int i = Count - 1; i >= 0; i--)
					List.RemoveAt(i);
			}
			finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Called by item setters; the Refresh carries the changed item, where EndUpdate's Refresh
		/// carries null.
		/// </summary>
		protected internal virtual void OnMenuItemChanged(DXMenuItem item) {
			OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(CollectionChangeAction.Refresh, item));
		}

		protected virtual void OnCollectionChanged(System.ComponentModel.CollectionChangeEventArgs e) {
			if(CollectionChanged != null)
				CollectionChanged(this, e);
		}
	}
	
	/// <summary>
	/// Plain menu item data with a Click event. Each setter compares with the current value first,
	/// so assigning the same value raises nothing.
	/// </summary>
	public class DXMenuItem : IDisposable {
		public event EventHandler Click;
		public DXMenuItem() : this("") {}
		public DXMenuItem(string caption) : this(caption, null) {}
		public DXMenuItem(string caption, EventHandler click) : this(caption, click, (Image)null) {}

		bool enabled = true;
		bool beginGroup = false;
		bool visible = true;
		Image image = null;
		Shortcut shortcut = Shortcut.None;
		object tag = null;

		/// <summary>
		/// The handler given here replaces Click rather than adding to it; null leaves the event
		/// empty.
		/// </summary>
		public DXMenuItem(string caption, EventHandler click, Image image) {
			Click = click;
			this.caption = caption;
			this.image = image;
		}

		/// <summary>
		/// Only drops Click handlers; the item stays in its collection unless it is removed from
		/// it.
		/// </summary>
		public virtual void Dispose() {
			Click = null;
		}
		public DXMenuItemCollection Collection { get { return collection; } }
		protected internal void SetCollection(DXMenuItemCollection collection) {
			this.collection = collection;
		}
		public bool Enabled {
			get { return enabled; }
			set {
				if(Enabled == value) return;
				enabled = value;
				OnChanged();
			}
		}
		public bool Visible {
			get { return visible; }
			set {
				if(Visible == value) return;
				visible = value;
				OnChanged();
			}
		}
		public object Tag {
			get { return tag; }
			set {
				// This is reference equality on object, so assigning 5 twice boxes two separate
				// objects and counts as a change both times.
				if(Tag == value) return;
				tag = value;
				OnChanged();
			}
		}
		public bool BeginGroup {
			get { return beginGroup; }
			set {
				if(BeginGroup == value) return;
				beginGroup = value;
				OnChanged();
			}
		}
		public string Caption {
			get { return caption; }
			set {
				if(Caption == value) return;
				caption = value;
				OnChanged();
			}
		}
		public Image Image {
			get { return image; }
			set {
				// The cast makes this a reference comparison of the two images.
				if((object)Image == value) return;
				image = value;
				OnChanged();
			}
		}
		public Shortcut Shortcut {
			get { return shortcut; }
			set {
				if(Shortcut == value) return;
				shortcut = value;
				OnChanged();
			}
		}
		protected virtual void OnClick() {
			if(Click != null) Click(this, EventArgs.Empty);
		}
		/// <summary>
		/// Lets outside code, such as the standard-menu bridge, fire Click through the overridable
		/// OnClick, so check items toggle too.
		/// </summary>
		public void GenerateClickEvent() {
			OnClick();
		}
		/// <summary>
		/// An item that is in no collection changes silently.
		/// </summary>
		protected virtual void OnChanged() {
			if(Collection != null) Collection.OnMenuItemChanged(this);
		}
		DXMenuItemCollection collection;
		string caption;
	}
	public class DXSubMenuItem : DXMenuItem {
		public event EventHandler BeforePopup;
		public DXSubMenuItem() : this("") {}
		public DXSubMenuItem(string caption) : this(caption, null) { }
		public DXSubMenuItem(string caption, EventHandler beforePopup) : base(caption) {
			items = new DXMenuItemCollection();
			// The subscription lasts until Dispose, which removes it before clearing the children.
			items.CollectionChanged += new CollectionChangeEventHandler(OnItemsChanged);
			BeforePopup = beforePopup;
		}

		/// <summary>
		/// Items stays non-null until the first Dispose, so a second call skips the child clean-up;
		/// Clear disposes each child through the collection's remove hook.
		/// </summary>
		public override void Dispose() {
			if(Items != null) {
				items.CollectionChanged -= new CollectionChangeEventHandler(OnItemsChanged);
				items.Clear();
				items = null;
			}
			BeforePopup = null;
			base.Dispose ();
		}

		/// <summary>
		/// Empty hook that subclasses override to react to child changes.
		/// </summary>
		protected virtual void OnItemsChanged(object sender, CollectionChangeEventArgs e) {}

		public DXMenuItemCollection Items { get { return items; } }

		protected virtual void OnBeforePopup() {
			if(BeforePopup != null) BeforePopup(this, EventArgs.Empty);
		}

		/// <summary>
		/// The standard-menu bridge calls this for the root and for every submenu while it builds
		/// the whole menu.
		/// </summary>
		public void GenerateBeforePopupEvent() {
			OnBeforePopup();
		}
		DXMenuItemCollection items;
	}
	public class DXPopupMenu : DXSubMenuItem {
		public DXPopupMenu(EventHandler beforePopup) : base("", beforePopup) {}
		public DXPopupMenu() : base("") {}
	}
	public class DXMenuCheckItem : DXMenuItem {
		public event EventHandler CheckedChanged;
		public DXMenuCheckItem() : this("") {}
		public DXMenuCheckItem(string caption) : this(caption, false) {}
		public DXMenuCheckItem(string caption, bool check) : base(caption) {
			this.check = check;
		}
		public override void Dispose() {
			CheckedChanged = null;
			base.Dispose ();
		}
		public bool Checked {
			get { return check; }
			set {
				if(Checked == value) return;
				check = value;
				OnCheckedChanged();
			}
		}
		/// <summary>
		/// Checked flips first, so CheckedChanged fires inside the setter and Click handlers
		/// already see the new state.
		/// </summary>
		protected override void OnClick() {
			Checked = !Checked;
			base.OnClick();
		}
		/// <summary>
		/// The owning collection gets its Refresh before CheckedChanged handlers run.
		/// </summary>
		protected virtual void OnCheckedChanged() {
			OnChanged();
			if(CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
		}
		bool check;
	}
}
