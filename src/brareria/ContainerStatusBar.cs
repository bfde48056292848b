/*
 * A WinForms status bar whose panels can each host one of the bar's child controls. Panels are
 * reached through a typed wrapper collection that forwards every operation to the base panel list,
 * so both views always show the same panels. On each owner-draw pass, OnDrawItem moves a panel's
 * hosted control into the panel rectangle minus its padding; when nothing is hosted, the panel
 * paints its own text and border instead. When a child control is removed, a linear search finds
 * the panel hosting it and clears that link. GetPanelAtPoint maps a point to a panel by summing
 * panel widths from left to right.
 */
using System;
using DevExpress.XtraEditors;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace brareria
{
    [Designer(typeof(ContainerStatusBarDesigner))]
	public class ContainerStatusBar : StatusBar
	{
        /// <summary>
        /// Created on the first read of Panels and reused after that; it holds no panels of its
        /// own, only a reference to the base list.
        /// </summary>
        private StatusBarPanelCollection _InternalPanels;

        /// <summary>
        /// Hides the base Panels property with a typed view. Content serialization makes the
        /// designer write out the individual panels rather than the collection object.
        /// </summary>
        [MergableProperty(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         Category("Appearance"),
         Localizable(true),
         Description("The panels in the status bar.")]
        public StatusBarPanelCollection Panels
        {
            get
            {
                if (_InternalPanels == null)
                {
                    _InternalPanels = new StatusBarPanelCollection(this, base.Panels);
                }
                return _InternalPanels;
            }
        }
        #region Base Class Overrides

        /// <summary>
        /// The base handler runs first, so the control has already left Controls. Clearing
        /// HostedControl goes through the panel's setter, which refreshes the bar, and it stops
        /// later draw passes from positioning a control that is no longer a child.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            // Update StatusBarPanel where the Control is hosted
            if(e!=null && e.Control!=null)
            {
                ContainerStatusBarPanel hostingPanel = GetHostingPanel(e.Control);
                if(hostingPanel!=null)
                    hostingPanel.HostedControl = null;
            }
        }

        /// <summary>
        /// Only OwnerDraw panels are handled here. With a hosted control, the panel's area is given
        /// to the control; otherwise the panel paints itself. Panels of other styles, and panels
        /// that aren't ContainerStatusBarPanel, go straight to the base handler.
        /// </summary>
        protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
        {
            ContainerStatusBarPanel panel = e.Panel as ContainerStatusBarPanel;

            if(panel!=null)
            {
                // Check if we need to position control to panel bounds - resizing
                if(panel.Style==StatusBarPanelStyle.OwnerDraw && panel.HostedControl!=null)
                {
                    // Compensate for padding by tinkering with the panel bounds
                    Rectangle panelBounds = e.Bounds;
                    // Example: bounds (10, 2, 100, 20) with padding left 2, top 1, right 3 and
                    // bottom 1 become (12, 3, 95, 18). Padding isn't range-checked, so large
                    // values can yield a zero or negative size.
                    panelBounds.X += panel.ControlPaddingLeft;
                    panelBounds.Y += panel.ControlPaddingTop;
                    panelBounds.Width  -= panel.ControlPaddingLeft + panel.ControlPaddingRight;
                    panelBounds.Height -= panel.ControlPaddingTop  + panel.ControlPaddingBottom;

                    // Set the new control size, ignoring if they're the same
                    if(!panelBounds.Equals(panel.HostedControl.Bounds))
                        panel.HostedControl.Bounds = panelBounds;
                }
                else if(panel.Style == StatusBarPanelStyle.OwnerDraw)
                {
                    panel.DrawPanel(e);
                }
            }
            // Reached in every case, so DrawItem subscribers still get the event after the control
            // is positioned or the panel is painted.
            base.OnDrawItem(e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the status bar panel containing the hostedControl.
        /// </summary>
        /// <returns>null if there is no panel containing the hostedControl</returns>
        public ContainerStatusBarPanel GetHostingPanel(Control hostedControl)
        {
            // Linear scan in panel order that returns the first match. The foreach casts each
            // entry, so a panel of any other type in the base list throws InvalidCastException. A
            // null argument matches the first panel that hosts nothing.
            foreach(ContainerStatusBarPanel panel in Panels)
            {
                if(panel.HostedControl==hostedControl)
                    return panel;
            }
            return null;
        }

		#endregion

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
				this.AllowDrop = true;
		}

		#endregion

		/// <summary>
		/// Only X picks the panel; Y is checked just to be inside the bar. The bounds are
		/// inclusive, so X equal to Width is still accepted.
		/// </summary>
		public ContainerStatusBarPanel GetPanelAtPoint(Point p)
		{
			// Verify the cursor is actually over the StatusBar Client area
			if (p.X < 0 || p.X > base.Width || p.Y < 0 || p.Y > base.Height)
				return null;

			// Running right edge of the panels seen so far. Example: with widths 100 and 50 and X
			// = 120, the edge after the first panel is 100, which is too small; after the second
			// it is 150, so the second panel is returned. X = 100 lands on the first panel. An X
			// past the last panel's edge gives null.
			int snappedXPos = 0;
			foreach (ContainerStatusBarPanel panel in Panels)
			{
				snappedXPos += panel.Width;
				if(p.X <= snappedXPos) 
				{
					return panel;
				}
			}
			return null;
		}

        /// <summary>
        /// Typed facade over the base StatusBar.StatusBarPanelCollection. It stores nothing, so
        /// count, indexes and order are always those of the base list. Typed members cast to
        /// StatusBarPanel and forward the call. The untyped IList members accept only
        /// ContainerStatusBarPanel instances and throw ArgumentException for anything else, null
        /// included.
        /// </summary>
        public class StatusBarPanelCollection : System.Collections.IList
        {
            private StatusBar.StatusBarPanelCollection _RealPanels;

            private ContainerStatusBar _Owner;

            internal StatusBarPanelCollection(ContainerStatusBar owner, StatusBar.StatusBarPanelCollection realPanels)
            {
                _Owner = owner;
                _RealPanels = realPanels;
            }

            public virtual int Count
            {
                get
                {
                    return _RealPanels.Count;
                }
            }


            public virtual bool IsReadOnly
            {
                get
                {
                    return _RealPanels.IsReadOnly;
                }
            }


            public virtual ContainerStatusBarPanel this[int index]
            {
                get
                {
                    // Casts the stored panel, so a base panel of another type at this index throws
                    // InvalidCastException.
                    return (ContainerStatusBarPanel)_RealPanels[index];
                }
                set
                {
                    _RealPanels[index] = (StatusBarPanel)value;
                }
            }

            /// <summary>
            /// Creates a panel with default settings and the given text, appends it at the end and
            /// returns the new panel rather than its index.
            /// </summary>
            public virtual ContainerStatusBarPanel Add(string text)
            {
                ContainerStatusBarPanel p = new ContainerStatusBarPanel();
                p.Text = text;
                this.Add(p);
                return p;
            }

            public virtual int Add(ContainerStatusBarPanel panel)
            {
                return _RealPanels.Add((StatusBarPanel)panel);
            }

            public virtual void AddRange(ContainerStatusBarPanel[] panels)
            {
                // The array conversion is a reference conversion, and the panels are appended in
                // array order.
                _RealPanels.AddRange((StatusBarPanel[])panels);
            }

            public virtual void Clear()
            {
                _RealPanels.Clear();
            }

            public bool Contains(ContainerStatusBarPanel panel)
            {
                return _RealPanels.Contains((StatusBarPanel)panel);
            }

            public virtual System.Collections.IEnumerator GetEnumerator()
            {
                return _RealPanels.GetEnumerator();
            }

            public int IndexOf(ContainerStatusBarPanel panel)
            {
                return _RealPanels.IndexOf((StatusBarPanel)panel);
            }

            public virtual void Insert(int index, ContainerStatusBarPanel panel)
            {
                _RealPanels.Insert(index, (StatusBarPanel)panel);
            }

            public virtual void Remove(ContainerStatusBarPanel panel)
            {
                _RealPanels.Remove((StatusBarPanel)panel);
            }

            public virtual void RemoveAt(int index)
            {
                _RealPanels.RemoveAt(index);
            }

            void System.Collections.ICollection.CopyTo(Array dest, int index)
            {
                ((System.Collections.ICollection)_RealPanels).CopyTo(dest, index);
            }

            bool System.Collections.ICollection.IsSynchronized
            {
                get
                {
                    return ((System.Collections.ICollection)_RealPanels).IsSynchronized;
                }
            }

            object System.Collections.ICollection.SyncRoot
            {
                get
                {
                    // Locks on the wrapper itself, not on the base collection's sync root.
                    return this;
                }
            }

            int System.Collections.IList.Add(object value)
            {
                if (value is ContainerStatusBarPanel)
                {
                    return this.Add((ContainerStatusBarPanel)value);
                }
                else
                {
                    throw this.BuildBadTypeException("value");
                }
            }

            /// <summary>
            /// A value that isn't a ContainerStatusBarPanel throws here instead of returning false.
            /// </summary>
            bool System.Collections.IList.Contains(object value)
            {
                if (value is ContainerStatusBarPanel)
                {
                    return this.Contains((ContainerStatusBarPanel)value);
                }
                else
                {
                    throw this.BuildBadTypeException("value");
                }
            }

            /// <summary>
            /// As with Contains, a value of the wrong type throws rather than returning -1.
            /// </summary>
            int System.Collections.IList.IndexOf(object value)
            {
                if (value is ContainerStatusBarPanel)
                {
                    return IndexOf((ContainerStatusBarPanel)value);
                }
                else
                {
                    throw this.BuildBadTypeException("value");
                }
            }

            void System.Collections.IList.Insert(int index, object value)
            {
                if (value is ContainerStatusBarPanel)
                {
                    Insert(index, (ContainerStatusBarPanel)value);
                    return;
                }
                throw this.BuildBadTypeException("value");
            }

            bool System.Collections.IList.IsFixedSize
            {
                get
                {
                    return ((System.Collections.IList)_RealPanels).IsFixedSize;
                }
            }


            void System.Collections.IList.Remove(object value)
            {
                if (value is ContainerStatusBarPanel)
                {
                    Remove((ContainerStatusBarPanel)value);
                    return;
                }
                throw this.BuildBadTypeException("value");
            }

            object System.Collections.IList.this[int index]
            {
                get
                {
                    return this[index];
                }
                set
                {
                    if (value is ContainerStatusBarPanel)
                    {
                        this[index] = (ContainerStatusBarPanel)value;
                        return;
                    }
                    throw this.BuildBadTypeException("value");
                }
            }

            /// <summary>
            /// Returned rather than thrown, so each caller writes the throw itself; the message
            /// uses the full type name of ContainerStatusBarPanel.
            /// </summary>
            private ArgumentException BuildBadTypeException(string parameterName)
            {
                return new ArgumentException("Only instances of '" + (typeof(ContainerStatusBarPanel)).FullName + "' or derived types can be added", parameterName);
            }
        }
	}
}
