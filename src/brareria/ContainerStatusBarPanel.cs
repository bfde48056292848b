/*
 * A status bar panel that can be bound to one child control of its ContainerStatusBar, and that
 * paints its own text and border when owner-drawn with nothing hosted. Setting HostedControl
 * checks that the control belongs to the parent bar and isn't hosted elsewhere. It then resets the
 * control's docking and asks the bar to redraw; the bar's draw handler does the actual sizing. The
 * four padding values shrink the area the hosted control receives, and refreshes are suppressed
 * between BeginInit and EndInit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;

namespace brareria
{
	public class ContainerStatusBarPanel : StatusBarPanel
	{
        private Control _HostedControl;

		#region Designer Interaction
        /// <summary>
        /// Hides the base Parent and yields null when the panel sits on a plain StatusBar, which
        /// switches off the checks and refreshes below.
        /// </summary>
        [Browsable(false)]
        public new ContainerStatusBar Parent
        {
            get { return base.Parent as ContainerStatusBar; }
        }

        [Category("Appearance"),
        DefaultValue(null),
        Description("Specifies the control that will be displayed in the panel."),
        MergableProperty(false),
        Localizable(false)]
        public Control HostedControl
        {
            get { return _HostedControl; }

            set
            {
                // Assigning the current value again does nothing, so no refresh is triggered.
                if (value != _HostedControl)
                {
                    // Checks run only for a non-null value on a panel with a ContainerStatusBar
                    // parent. A control hosted by another panel is moved in design mode, after the
                    // other panel is cleared, and rejected with ArgumentException at run time.
                    if (value != null && Parent != null)
                    {
                        // verify the control can be hosted
                        if (!Parent.Controls.Contains(value))
                            throw new ArgumentException("The HostedControl property may only be set to one of the panel's parent status bar's chid controls.");

                        // verify the host control isn't already being hosted in another panel
                        if (Parent.GetHostingPanel(value) != null)
                            if (Site != null && Site.DesignMode)
                                 Parent.GetHostingPanel(value).HostedControl = null;
                            else
                                throw new ArgumentException("The control '" + value.Name + "' is being hosted on panel '" + Parent.GetHostingPanel(value).Text + "'. You must remove it from the existing panel before it can be hosted on this panel.");
                    }

                    // assign new control
                    _HostedControl = value;

                    // Called after the field holds the new value, so the handler sees the new
                    // control.
                    OnHostedControlChanged();
                }
            }
        }
        #endregion

        #region Rendering

        //sbp.BorderStyle has no influence if sbp.Style == StatusBarPanelStyle.OwnerDraw
        //
        //The code presented will represent the border of a status panel that has a sbp.BorderStyle != StatusBarPanelBorderStyle.None
        //
        //you can override DrawBorder() to draw the border as you want it
        public virtual void DrawBorder(StatusBarDrawItemEventArgs drawEventArgs)
        {
            // Width and Height are reduced by one because a one-pixel pen outline covers one pixel
            // more than the rectangle size; without this, the right and bottom edges would fall
            // outside the panel.
            drawEventArgs.Graphics.DrawRectangle(SystemPens.ControlDark,
                new Rectangle(
                    drawEventArgs.Bounds.X,
                    drawEventArgs.Bounds.Y,
                    drawEventArgs.Bounds.Width - 1,
                    drawEventArgs.Bounds.Height - 1));
        }
        //
        //The code presented will simulate drawing a flat status panel that honours sbp.Alignment
        //       
        //you can override DrawPanel() to draw the panel as you want it
        StringFormat sFormat = new System.Drawing.StringFormat();
        /// <summary>
        /// Reuses the sFormat field and sets only its Alignment on each call. The bar's OnDrawItem
        /// calls this only for OwnerDraw panels that have no hosted control.
        /// </summary>
        public virtual void DrawPanel(StatusBarDrawItemEventArgs drawEventArgs)
        {
            Graphics  graphics = drawEventArgs.Graphics;
            switch (Alignment)
            {
                case HorizontalAlignment.Left:
                    sFormat.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    sFormat.Alignment = StringAlignment.Far;
                    break;
                case HorizontalAlignment.Center:
                    sFormat.Alignment = StringAlignment.Center;
                    break;
            }
            // The text box starts 2 pixels down, and the border is drawn after the text so it
            // stays on top.
            graphics.DrawString(
                Text,
                drawEventArgs.Font,
                SystemBrushes.ControlText, new Rectangle(
                    drawEventArgs.Bounds.X,
                    drawEventArgs.Bounds.Y+2,
                    drawEventArgs.Bounds.Width - 1,
                    drawEventArgs.Bounds.Height - 1),sFormat);
            DrawBorder(drawEventArgs);
        }

        #endregion

        #region Padding

        private int _ControlPaddingLeft = 0;

        [Category("Layout"),
        DefaultValue(0),
        Description("Number of pixels from the left edge of the panel."),
        Localizable(false)]
        public int ControlPaddingLeft
        {
            get { return _ControlPaddingLeft; }
            set
            {
                // All four padding setters share SetControlPadding, and no value is range-checked.
                SetControlPadding(ref _ControlPaddingLeft, value);
            }
        }

        private int _ControlPaddingTop = 0;

        [DefaultValue(0),
        Category("Layout"),
        Localizable(false),
        Description("Number of pixels from the top edge of the panel.")]
        public int ControlPaddingTop
        {
            get { return _ControlPaddingTop; }
            set
            {
                SetControlPadding(ref _ControlPaddingTop, value);
            }
        }

        private int _ControlPaddingRight = 0;

        [Category("Layout"),
        DefaultValue(0),
        Description("Number of pixels from the right edge of the panel."),
        Localizable(false)]
        public int ControlPaddingRight
        {
            get { return _ControlPaddingRight; }
            set
            {
                SetControlPadding(ref _ControlPaddingRight, value);
            }
        }

        private int _ControlPaddingBottom = 0;

        [Category("Layout"),
        DefaultValue(0),
        Description("Number of pixels from the bottom edge of the panel."),
        Localizable(false)]
        public int ControlPaddingBottom
        {
            get { return _ControlPaddingBottom; }
            set
            {
                SetControlPadding(ref _ControlPaddingBottom, value);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Repaints the whole parent bar, which runs the owner-draw pass that resizes hosted
        /// controls. Skipped when there is no parent or between BeginInit and EndInit.
        /// </summary>
        private void Refresh()
        {
            if (Parent != null && !_Initializing)
                Parent.Refresh();
        }

        /// <summary>
        /// Takes the backing field by ref so one helper serves all four sides; an unchanged value
        /// returns early without a refresh.
        /// </summary>
        private void SetControlPadding(ref int controlPaddingVar, int value)
        {
            // see if the padding has changed
            if (controlPaddingVar == value)
                return;

            controlPaddingVar = value;

            OnPaddingChanged();
        }

        /// <summary>
        /// Only in design mode is the panel switched to OwnerDraw. At run time the style is left as
        /// set, and the bar positions a hosted control only for OwnerDraw panels. Dock is cleared
        /// so docking layout doesn't override the Bounds set during drawing.
        /// </summary>
        protected virtual void OnHostedControlChanged()
        {
            // redraw the control
            if (Parent != null)
            {
                if (HostedControl != null)
                {
                    if (Site != null && Site.DesignMode)
                        Style = StatusBarPanelStyle.OwnerDraw;

                    // change docking
                    HostedControl.Dock = DockStyle.None;
                    HostedControl.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
                }

                Refresh();
            }
        }

        protected void OnPaddingChanged()
        {
            Refresh();
        }

        private bool _Initializing = false;

        // This allows us to inhibit refresh calls until initialization is done.
        public new void BeginInit()
        {
            // These methods hide rather than override the base ones, so only calls made through a
            // ContainerStatusBarPanel reference set the flag.
            base.BeginInit();

            _Initializing = true;
        }

        public new void EndInit()
        {
            // The flag is cleared before base.EndInit runs, and ending initialization doesn't
            // refresh the bar by itself.
            _Initializing = false;

            base.EndInit();
        }

        #endregion
    }
}
