// Stands in for DevExpress's DevExpress.XtraNavBar.ViewInfo (layout, hit testing and group painters of the nav bar).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavGroupInfoArgs : ObjectInfoArgs
    {
        readonly NavBarGroup group;
        public NavGroupInfoArgs(NavBarGroup group) { this.group = group; }

        public NavBarGroup Group { get { return group; } }
        public Rectangle CaptionBounds { get; set; }
        public Rectangle ImageBounds { get; set; }
    }

    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        readonly ObjectInfoArgs objectInfo;
        readonly AppearanceObject style;
        readonly string caption;
        readonly Image image;

        public CustomDrawNavBarElementEventArgs(ObjectInfoArgs objectInfo, AppearanceObject style, string caption, Image image)
        {
            this.objectInfo = objectInfo;
            this.style = style;
            this.caption = caption;
            this.image = image;
        }

        public ObjectInfoArgs ObjectInfo { get { return objectInfo; } }
        public AppearanceObject Style { get { return style; } }
        public string Caption { get { return caption; } }
        public Image Image { get { return image; } }
    }

    /// <summary>Bounds of the bar and of each group caption button, worked out by Calc.</summary>
    public class NavBarViewInfo
    {
        readonly NavBarControl navBar;
        readonly List<NavGroupInfoArgs> groups = new List<NavGroupInfoArgs>();

        public NavBarViewInfo(NavBarControl navBar) { this.navBar = navBar; }

        public NavBarControl NavBar { get { return navBar; } }
        public Rectangle Bounds { get; protected set; }
        public Rectangle ClientBounds { get; protected set; }
        public IList<NavGroupInfoArgs> Groups { get { return groups; } }

        /// <summary>g may be null (hit tests); text is then measured on a scratch graphics.</summary>
        public virtual void Calc(Graphics g, Rectangle bounds)
        {
            Bounds = bounds;
            ClientBounds = bounds;
            groups.Clear();
            int y = bounds.Y;
            foreach (NavBarGroup group in navBar.Groups)
            {
                NavGroupInfoArgs info = CreateGroupInfo(group, g, bounds.X, y, bounds.Width);
                groups.Add(info);
                y = info.Bounds.Bottom;
            }
        }

        protected NavGroupInfoArgs CreateGroupInfo(NavBarGroup group, Graphics g, int x, int y, int width)
        {
            NavGroupInfoArgs info = new NavGroupInfoArgs(group);
            info.Graphics = g;
            info.Bounds = new Rectangle(x, y, width, 0);
            int height = navBar.GroupPainter.CalcObjectMinBounds(info).Height;
            info.Bounds = new Rectangle(x, y, width, height);
            navBar.GroupPainter.CalcObjectBounds(info);
            return info;
        }
    }

    public class NavigationPaneOverflowPanelObjectInfo : StyleObjectInfoArgs
    {
        readonly NavBarGroup group;
        public NavigationPaneOverflowPanelObjectInfo(NavBarGroup group) { this.group = group; }
        public NavBarGroup Group { get { return group; } }
    }

    public class NavigationPaneOverflowPanelInfo
    {
        readonly ArrayList buttons = new ArrayList();
        public Rectangle Bounds { get; internal set; }
        /// <summary>NavigationPaneOverflowPanelObjectInfo per group that has no caption button.</summary>
        public ArrayList Buttons { get { return buttons; } }
    }

    /// <summary>Header on top; overflow panel at the bottom; above it the caption buttons that fit, a splitter, and the client area.</summary>
    public class NavigationPaneViewInfo : NavBarViewInfo
    {
        const int SplitterHeight = 7, OverflowHeight = 32, OverflowButtonSize = 24, MinClientHeight = 40;
        readonly NavigationPaneOverflowPanelInfo overflowInfo = new NavigationPaneOverflowPanelInfo();

        public NavigationPaneViewInfo(NavBarControl navBar) : base(navBar) { }

        public Rectangle HeaderBounds { get; private set; }
        public Rectangle SplitterBounds { get; private set; }
        public Rectangle OverflowBounds { get; private set; }
        public NavigationPaneOverflowPanelInfo OverflowInfo { get { return overflowInfo; } }

        public override void Calc(Graphics g, Rectangle bounds)
        {
            Bounds = bounds;
            Groups.Clear();
            overflowInfo.Buttons.Clear();
            HeaderBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, NavBar.Styles["NavigationPaneHeader"].Font.Height + 12);
            OverflowBounds = new Rectangle(bounds.X, bounds.Bottom - OverflowHeight, bounds.Width, OverflowHeight);
            overflowInfo.Bounds = OverflowBounds;
            int room = OverflowBounds.Top - HeaderBounds.Bottom - SplitterHeight - MinClientHeight;
            List<NavGroupInfoArgs> shown = new List<NavGroupInfoArgs>();
            int used = 0;
            foreach (NavBarGroup group in NavBar.Groups)
            {
                if (overflowInfo.Buttons.Count == 0)
                {
                    NavGroupInfoArgs info = CreateGroupInfo(group, g, bounds.X, 0, bounds.Width);
                    if (used + info.Bounds.Height <= room)
                    {
                        shown.Add(info);
                        used += info.Bounds.Height;
                        continue;
                    }
                }
                NavigationPaneOverflowPanelObjectInfo button = new NavigationPaneOverflowPanelObjectInfo(group);
                button.Appearance = NavBar.Styles["GroupHeader"];
                overflowInfo.Buttons.Add(button);
            }
            for (int i = 0; i < overflowInfo.Buttons.Count; i++)
            {
                NavigationPaneOverflowPanelObjectInfo button = (NavigationPaneOverflowPanelObjectInfo)overflowInfo.Buttons[i];
                button.Bounds = new Rectangle(bounds.Right - 4 - (overflowInfo.Buttons.Count - i) * OverflowButtonSize,
                    OverflowBounds.Y + (OverflowHeight - OverflowButtonSize) / 2, OverflowButtonSize, OverflowButtonSize);
            }
            int y = OverflowBounds.Top - used;
            SplitterBounds = new Rectangle(bounds.X, y - SplitterHeight, bounds.Width, SplitterHeight);
            ClientBounds = new Rectangle(bounds.X, HeaderBounds.Bottom, bounds.Width, Math.Max(0, SplitterBounds.Top - HeaderBounds.Bottom));
            foreach (NavGroupInfoArgs info in shown)
            {
                Groups.Add(CreateGroupInfo(info.Group, g, bounds.X, y, bounds.Width));
                y += info.Bounds.Height;
            }
        }
    }

    /// <summary>Where a point falls on the bar: HitTest and the group there.</summary>
    public class NavBarHitInfo
    {
        readonly NavBarControl navBar;
        NavBarHitTest hitTest;
        NavBarGroup group;
        Point hitPoint;

        public NavBarHitInfo(NavBarControl navBar) { this.navBar = navBar; }

        public NavBarControl NavBar { get { return navBar; } }
        public NavBarViewInfo ViewInfo { get { return navBar.ViewInfo; } }
        public NavBarHitTest HitTest { get { return hitTest; } }
        public NavBarGroup Group { get { return group; } }
        public Point HitPoint { get { return hitPoint; } }

        protected virtual NavBarHitInfo CreateHitInfo() { return new NavBarHitInfo(navBar); }
        internal NavBarHitInfo NewHitInfo() { return CreateHitInfo(); }

        public virtual void Clear()
        {
            hitTest = NavBarHitTest.None;
            group = null;
            hitPoint = Point.Empty;
        }

        /// <summary>Group caption button, overflow button (with its group) or client area; validLinkHotTracks is not used.</summary>
        public virtual void CalcHitInfo(Point p, NavBarHitTest[] validLinkHotTracks)
        {
            Clear();
            hitPoint = p;
            NavBarViewInfo vi = ViewInfo;
            if (!vi.Bounds.Contains(p))
                return;
            foreach (NavGroupInfoArgs info in vi.Groups)
            {
                if (CheckAndSetHitTest(info.Bounds, p, NavBarHitTest.GroupCaption))
                {
                    group = info.Group;
                    return;
                }
            }
            NavigationPaneViewInfo pane = vi as NavigationPaneViewInfo;
            if (pane != null)
            {
                foreach (NavigationPaneOverflowPanelObjectInfo button in pane.OverflowInfo.Buttons)
                {
                    if (CheckAndSetHitTest(button.Bounds, p, NavBarHitTest.NavigationPaneOverflowPanelButton))
                    {
                        group = button.Group;
                        return;
                    }
                }
            }
            if (CheckAndSetHitTest(vi.ClientBounds, p, NavBarHitTest.GroupClient))
                group = navBar.ActiveGroup;
        }

        protected bool CheckAndSetHitTest(Rectangle bounds, Point p, NavBarHitTest hitTest)
        {
            if (!bounds.Contains(p))
                return false;
            this.hitTest = hitTest;
            return true;
        }

        public virtual bool IsEquals(object obj)
        {
            NavBarHitInfo info = obj as NavBarHitInfo;
            return info != null && info.hitTest == hitTest && info.group == group;
        }
    }

    /// <summary>Paints and measures group caption buttons: button face, image on the left, caption after it.</summary>
    public class BaseNavGroupPainter : ObjectPainter
    {
        readonly NavBarControl navBar;
        ButtonObjectPainter buttonPainter;
        BaseNavGroupClientPainter clientPainter;

        public BaseNavGroupPainter(NavBarControl navBar) { this.navBar = navBar; }

        public NavBarControl NavBar { get { return navBar; } }
        public ButtonObjectPainter ButtonPainter { get { return buttonPainter ?? (buttonPainter = CreateButtonPainter()); } }
        public virtual ButtonObjectPainter UpDownButtonPainter { get { return ButtonPainter; } }
        public BaseNavGroupClientPainter ClientPainter { get { return clientPainter ?? (clientPainter = CreateGroupClientPainter()); } }

        protected virtual ButtonObjectPainter CreateButtonPainter() { return new ButtonObjectPainter(); }
        protected virtual BaseNavGroupClientPainter CreateGroupClientPainter() { return new BaseNavGroupClientPainter(this); }

        protected AppearanceObject CaptionStyle { get { return navBar.Styles["GroupHeader"]; } }

        public override void DrawObject(ObjectInfoArgs e)
        {
            NavGroupInfoArgs info = (NavGroupInfoArgs)e;
            NavBarGroup group = GetGroup(info);
            DrawGroupCaptionCore(info, new CustomDrawNavBarElementEventArgs(info, CaptionStyle, group.Caption, group.SmallImage));
        }

        protected virtual void DrawGroupCaptionCore(NavGroupInfoArgs e, CustomDrawNavBarElementEventArgs custom)
        {
            ButtonPainter.DrawObject(GetButtonArgs(e, e.Bounds, custom.Style, e.State));
            DrawGroupImage(e, custom);
            custom.Style.DrawString(e.Graphics, custom.Caption, e.CaptionBounds);
        }

        protected NavBarGroup GetGroup(NavGroupInfoArgs e) { return e.Group; }

        protected ObjectInfoArgs GetButtonArgs(NavGroupInfoArgs e, Rectangle bounds, AppearanceObject appearance, ObjectState state)
        {
            StyleObjectInfoArgs args = new StyleObjectInfoArgs();
            args.Graphics = e.Graphics;
            args.Bounds = bounds;
            args.State = state;
            args.Appearance = appearance;
            return args;
        }

        protected void DrawGroupImage(NavGroupInfoArgs e, CustomDrawNavBarElementEventArgs custom)
        {
            Image image = custom != null ? custom.Image : e.Group.SmallImage;
            if (image != null && !e.ImageBounds.IsEmpty)
                e.Graphics.DrawImage(image, e.ImageBounds);
        }

        /// <summary>The group's small image at the left, centred vertically; empty when it has none.</summary>
        protected virtual Rectangle CalcGroupCaptionImageBounds(NavGroupInfoArgs e, CustomDrawNavBarElementEventArgs custom)
        {
            Image image = custom != null ? custom.Image : e.Group.SmallImage;
            if (image == null)
                return Rectangle.Empty;
            return new Rectangle(e.Bounds.X, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
        }

        /// <summary>Size of the group caption in the caption font, wrapped at width.</summary>
        protected Size CalcTextSize(ObjectInfoArgs e, int width)
        {
            NavGroupInfoArgs info = e as NavGroupInfoArgs;
            string text = info != null && info.Group.Caption.Length > 0 ? info.Group.Caption : "Wg";
            if (e.Graphics != null)
                return Size.Ceiling(e.Graphics.MeasureString(text, CaptionStyle.Font, Math.Max(1, width)));
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                return Size.Ceiling(g.MeasureString(text, CaptionStyle.Font, Math.Max(1, width)));
        }

        public override Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            NavGroupInfoArgs info = (NavGroupInfoArgs)e;
            info.ImageBounds = CalcGroupCaptionImageBounds(info, null);
            Rectangle caption = Rectangle.Inflate(info.Bounds, -4, 0);
            if (!info.ImageBounds.IsEmpty)
                caption = Rectangle.FromLTRB(info.ImageBounds.Right + 4, caption.Top, caption.Right, caption.Bottom);
            info.CaptionBounds = caption;
            return e.Bounds;
        }

        public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            NavGroupInfoArgs info = (NavGroupInfoArgs)e;
            int image = info.Group.SmallImage != null ? info.Group.SmallImage.Height : 0;
            int height = Math.Max(CalcTextSize(e, e.Bounds.Width).Height, image) + 8;
            return new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, height);
        }
    }

    /// <summary>Paints the active group's client area.</summary>
    public class BaseNavGroupClientPainter : ObjectPainter
    {
        readonly BaseNavGroupPainter groupPainter;
        public BaseNavGroupClientPainter(BaseNavGroupPainter groupPainter) { this.groupPainter = groupPainter; }
        public BaseNavGroupPainter GroupPainter { get { return groupPainter; } }

        public override void DrawObject(ObjectInfoArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
        }
    }

    public class NavigationPaneGroupClientPainter : BaseNavGroupClientPainter
    {
        public NavigationPaneGroupClientPainter(BaseNavGroupPainter groupPainter) : base(groupPainter) { }

        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            if (e.Bounds.Width > 0 && e.Bounds.Height > 0)
                e.Graphics.DrawRectangle(SystemPens.ControlDark, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
        }
    }

    /// <summary>Office-style pane button: a vertical gradient by state (solid when flat) and borders on the given sides.</summary>
    public class NavigationPaneButtonPainter : ButtonObjectPainter
    {
        readonly BorderSide borders;
        readonly bool flat;

        public NavigationPaneButtonPainter() : this(BorderSide.Top, false) { }
        public NavigationPaneButtonPainter(BorderSide borders, bool flat)
        {
            this.borders = borders;
            this.flat = flat;
        }

        protected override int BorderWidth { get { return 1; } }

        public override void DrawObject(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            Color c1 = Color.FromArgb(227, 239, 255), c2 = Color.FromArgb(135, 173, 228);
            if ((e.State & ObjectState.Pressed) != 0) { c1 = Color.FromArgb(254, 145, 78); c2 = Color.FromArgb(255, 211, 142); }
            else if ((e.State & ObjectState.Hot) != 0) { c1 = Color.FromArgb(255, 255, 220); c2 = Color.FromArgb(247, 192, 91); }
            else if ((e.State & ObjectState.Selected) != 0) { c1 = Color.FromArgb(251, 230, 148); c2 = Color.FromArgb(238, 149, 21); }
            if (flat)
                using (SolidBrush b = new SolidBrush(c1))
                    e.Graphics.FillRectangle(b, r);
            else
                using (LinearGradientBrush b = new LinearGradientBrush(r, c1, c2, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(b, r);
            Pen pen = SystemPens.ControlDarkDark;
            if ((borders & BorderSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
            if ((borders & BorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            if ((borders & BorderSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
            if ((borders & BorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }
    }
}
