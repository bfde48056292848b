// Stand-in for DevExpress's DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask (editor buttons, combo items, value conversion, masks).
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only these button kinds exist in this stub. DevExpress defines more, such as Up, Down,
    /// Search and Clear, and code that uses them will not find them here.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, Plus, Minus, OK, Close, Delete, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;

        internal string Glyph
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "▼";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "√";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: return "×";
                    default: return Caption.Length > 0 ? Caption : "…";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
        public EditorButton this[int i] { get { return (EditorButton)List[i]; } }
        public void Add(EditorButton b) { List.Add(b); }
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) List.Add(b); }
    }

    /// <summary>The items of a combo box, any objects (the code adds ints, decimals and strings).</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        int updating;
        internal event EventHandler Changed;

        public object this[int i] { get { return List[i]; } }
        public int Add(object item) { return List.Add(item); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (--updating == 0) OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        void OnChanged() { if (updating == 0) Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A value on its way to text (FormatEditValue) or back (ParseEditValue); Handled keeps the handler's Value.</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Regular, Simple }

    /// <summary>The input mask of a text editor. A RegEx mask lets through only text that is, or can still grow into, a full match.</summary>
    public class MaskData
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public string Blank { get; set; } = "_";
        public bool BeepOnError { get; set; }

        internal bool Accepts(string text)
        {
            // Only a RegEx mask is enforced in this stub. Numeric, DateTime, Simple and Regular
            // masks let any text through here, unlike DevExpress, which restricts input for each
            // mask type.
            if (MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask) || text.Length == 0) return true;
            Regex re = new Regex("^(?:" + EditMask + ")$");
            // A prefix is accepted when the literals still to come in the pattern complete it.
            string lit = Literals(EditMask);
            for (int i = 0; i <= lit.Length; i++)
                if (re.IsMatch(text + lit.Substring(i))) return true;
            return false;
        }

        static string Literals(string pattern)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\\' && i + 1 < pattern.Length)
                {
                    char n = pattern[++i];
                    if (!char.IsLetterOrDigit(n)) sb.Append(n);
                }
                else if ("*+?()[]{}|^$.".IndexOf(c) < 0) sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
