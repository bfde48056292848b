// Stand-in for DevExpress's DevExpress.Utils (display formats, view styles, appearance and alignment).
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum DrawMode { Default, GlyphAlignment }

    /// <summary>The list-box item state flags, as the Windows Forms values (code combines them with the SWF enum).</summary>
    public static class DrawItemState
    {
        public const System.Windows.Forms.DrawItemState Selected = System.Windows.Forms.DrawItemState.Selected;
    }

    /// <summary>How a value becomes text: FormatType, FormatString ("F03", "g0", or a composite "{0:..}") and an optional provider.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        internal bool IsEmpty { get { return FormatType == FormatType.None && Format == null; } }

        public virtual string GetDisplayText(object val)
        {
            if (val == null || val is DBNull) return "";
            if (FormatType == FormatType.None && Format == null) return val.ToString();
            string fs = FormatString ?? "";
            if (FormatType == FormatType.Numeric && !IsNumber(val) && Format == null) return val.ToString();
            string composite = fs.Contains("{0") ? fs : (fs.Length == 0 ? "{0}" : "{0:" + fs + "}");
            try { return string.Format(Format ?? CultureInfo.CurrentCulture, composite, val); }
            catch (FormatException) { return val.ToString(); }
        }

        internal static bool IsNumber(object v)
        {
            return v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte;
        }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>Colours, font and alignment of a painted element, with brushes and a text painter that honours them.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty;
        SolidBrush backBrush, foreBrush;

        public Color BackColor { get { return backColor; } set { backColor = value; backBrush = null; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; foreBrush = null; } }
        public Font Font { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Brush BackBrush
        {
            get { return backBrush ?? (backBrush = new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor)); }
        }

        public Brush ForeBrush
        {
            get { return foreBrush ?? (foreBrush = new SolidBrush(foreColor.IsEmpty ? SystemColors.WindowText : foreColor)); }
        }

        internal virtual bool EndEllipsis { get { return false; } }

        public void DrawString(Graphics g, string s, Rectangle r)
        {
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                HorzAlignment h = TextOptions.HAlignment;
                sf.Alignment = h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
                sf.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
                    : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
                sf.Trimming = EndEllipsis ? StringTrimming.EllipsisCharacter : StringTrimming.Character;
                r.Inflate(-2, 0);
                g.DrawString(s ?? "", Font ?? System.Windows.Forms.Control.DefaultFont, ForeBrush, r, sf);
            }
        }

        /// <summary>A copy with the set values of <paramref name="over"/> laid on this one.</summary>
        internal ViewStyle Merge(AppearanceObject over)
        {
            ViewStyle s = new ViewStyle();
            s.CopyFrom(this);
            if (over != null) s.CopyFrom(over);
            return s;
        }

        internal void CopyFrom(AppearanceObject o)
        {
            if (!o.backColor.IsEmpty) BackColor = o.backColor;
            if (!o.foreColor.IsEmpty) ForeColor = o.foreColor;
            if (o.Font != null) Font = o.Font;
            if (o.TextOptions.HAlignment != HorzAlignment.Default) TextOptions.HAlignment = o.TextOptions.HAlignment;
            if (o.TextOptions.VAlignment != VertAlignment.Default) TextOptions.VAlignment = o.TextOptions.VAlignment;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>A named grid style (XtraGrid 2/3): back/fore colour, font, horizontal alignment.</summary>
    public class ViewStyle : AppearanceObject
    {
        public ViewStyle() { }

        public ViewStyle(string name, string parentName, Font font, string imageName, HorzAlignment hAlignment, VertAlignment vAlignment,
            WordWrap wordWrap, DrawMode drawMode, bool b1, bool b2, bool b3, bool b4, Size size, string text,
            Color backColor, Color foreColor, HorzAlignment glyphAlignment, SerializableAppearanceObject appearance)
        {
            StyleName = name; Font = font; HAlignment = hAlignment; TextOptions.VAlignment = vAlignment;
            BackColor = backColor; ForeColor = foreColor;
        }

        public string StyleName { get; set; }
        public HorzAlignment HAlignment { get { return TextOptions.HAlignment; } set { TextOptions.HAlignment = value; } }
        public bool DrawEndEllipsis { get; set; }
        internal override bool EndEllipsis { get { return DrawEndEllipsis; } }
    }

    /// <summary>A ViewStyle with a second back colour for a gradient.</summary>
    public class ViewStyleEx : ViewStyle
    {
        public ViewStyleEx(string name, string parentName, Color backColor, Color foreColor, Color backColor2, LinearGradientMode mode)
        {
            StyleName = name; BackColor = backColor; ForeColor = foreColor; BackColor2 = backColor2; GradientMode = mode;
        }

        public ViewStyleEx(string name, string parentName, string imageName, bool b1, bool b2, bool b3, HorzAlignment hAlignment,
            VertAlignment vAlignment, object image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode mode)
            : this(name, parentName, backColor, foreColor, backColor2, mode)
        {
            HAlignment = hAlignment; TextOptions.VAlignment = vAlignment;
        }

        public ViewStyleEx(string name, string parentName, Font font, string imageName, bool b1, bool b2, bool b3, HorzAlignment hAlignment,
            VertAlignment vAlignment, object image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode mode)
            : this(name, parentName, imageName, b1, b2, b3, hAlignment, vAlignment, image, backColor, foreColor, backColor2, mode)
        {
            Font = font;
        }

        public Color BackColor2 { get; set; }
        public LinearGradientMode GradientMode { get; set; }
    }

    /// <summary>The grid's styles by name ("HeaderPanel", "BandPanel", "Row", and the names columns give in StyleName).</summary>
    public class ViewStyleCollection
    {
        readonly Hashtable styles = new Hashtable();
        internal event EventHandler Changed;

        public ViewStyle this[string name] { get { return (ViewStyle)styles[name]; } }
        public bool Contains(string name) { return name != null && styles.ContainsKey(name); }

        public void Add(string name, ViewStyle style)
        {
            if (styles.ContainsKey(name)) throw new ArgumentException("样式已存在: " + name);
            AddReplace(name, style);
        }

        public void AddReplace(string name, ViewStyle style)
        {
            if (style.StyleName == null) style.StyleName = name;
            styles[name] = style;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
