// Stand-in for DevExpress's DevExpress.XtraEditors (text, button, combo, calculator and spin editors; the grid's navigator).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: a value (EditValue) shown as text in an inner Windows Forms control. Its settings and
    /// events live in Properties (a repository item, shared when the editor works inside a grid cell).
    /// </summary>
    public class BaseEdit : Control
    {
        internal readonly RepositoryItem props;
        internal Control Inner;
        object editValue;
        internal bool Loading;      // value being put in by code: no change events
        internal bool InPlace;      // inside a grid cell: the grid raises Validating itself
        internal bool Modified;     // changed by the user since it was opened
        internal bool PopupOpen;    // a drop-down of the editor has the focus

        public event EventHandler EditValueChanged;

        internal BaseEdit(RepositoryItem p, Control inner)
        {
            props = p;
            Inner = inner;
            Controls.Add(inner);
            inner.Enter += delegate { props.RaiseEnter(this); };
            inner.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            Size = new Size(100, 21);
        }

        public RepositoryItem Properties { get { return props; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                bool l = Loading;
                Loading = true;
                try { editValue = value; ShowValue(value); }
                finally { Loading = l; }
                // EditValueChanged is raised on every set made outside loading, even when the new
                // value equals the old one. DevExpress raises it only when the value actually
                // changes.
                OnValueChanged();
            }
        }

        /// <summary>Puts a value in without raising change events (the grid opening the editor).</summary>
        internal void LoadValue(object value)
        {
            Loading = true;
            try { ApplyProperties(); editValue = value; ShowValue(value); Modified = false; }
            finally { Loading = false; }
        }

        /// <summary>The user changed the value in the inner control.</summary>
        internal void UserChanged(object value)
        {
            if (Loading) return;
            editValue = value;
            Modified = true;
            OnValueChanged();
        }

        void OnValueChanged()
        {
            if (Loading) return;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            props.RaiseEditValueChanged(this);
        }

        internal virtual void ShowValue(object value) { Inner.Text = props.GetEditText(this, value); }

        /// <summary>The box the user types in (a grid puts the first key there and selects its text).</summary>
        internal virtual TextBoxBase TypingBox { get { return Inner as TextBoxBase; } }

        /// <summary>Reads the settings of Properties; called each time a grid opens the editor.</summary>
        internal virtual void ApplyProperties() { }

        public override string Text
        {
            get { return Inner.Text; }
            set { Inner.Text = value; }
        }

        internal virtual bool InPlaceBorder { set { } }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!InPlace && !props.RaiseValidating(this)) e.Cancel = true;
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit p) : this(p, new TextBox()) { }

        internal TextEdit(RepositoryItemTextEdit p, Control inner) : base(p, inner)
        {
            inner.Dock = DockStyle.Fill;
            inner.TextChanged += delegate { UserChanged(TextValue()); };
            ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)props; } }

        /// <summary>The value the typed text stands for.</summary>
        internal virtual object TextValue() { return Inner.Text; }

        internal override void ApplyProperties()
        {
            TextBox tb = Inner as TextBox;
            if (tb == null) return;
            tb.CharacterCasing = Properties.CharacterCasing;
            // A MaxLength of 0 becomes 32767, the Windows Forms TextBox default, so typing stops
            // there. In DevExpress, 0 means no length limit.
            tb.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            RepositoryItemButtonEdit b = props as RepositoryItemButtonEdit;
            // In this stub, DisableTextEditor and HideTextEditor both only make the box read-only.
            // DevExpress hides the text box entirely for HideTextEditor.
            tb.ReadOnly = b != null && b.TextEditStyle != TextEditStyles.Standard;
        }

        internal override bool InPlaceBorder { set { TextBox tb = Inner as TextBox; if (tb != null) tb.BorderStyle = BorderStyle.None; } }

        /// <summary>The RegEx mask turns away a key whose text could no longer match.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            TextBoxBase tb = Inner as TextBoxBase;
            string cur = tb != null ? tb.Text : Inner.Text;
            int start = tb != null ? tb.SelectionStart : cur.Length, len = tb != null ? tb.SelectionLength : 0;
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            ComboBox cb = Inner as ComboBox;
            if (cb != null) { start = cb.SelectionStart; len = cb.SelectionLength; }
            string next = cur.Substring(0, Math.Min(start, cur.Length)) + e.KeyChar + cur.Substring(Math.Min(start + len, cur.Length));
            if (!Properties.MaskData.Accepts(next))
            {
                e.Handled = true;
                if (Properties.MaskData.BeepOnError) System.Media.SystemSounds.Beep.Play();
            }
        }
    }

    /// <summary>A text editor with buttons on its right (Properties.Buttons) that raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly Panel strip = new Panel { Dock = DockStyle.Right, Width = 0 };

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        internal ButtonEdit(RepositoryItemButtonEdit p) : this(p, new TextBox()) { }
        internal ButtonEdit(RepositoryItemButtonEdit p, Control inner) : base(p, inner)
        {
            Controls.Add(strip);
            p.Buttons.Changed += delegate { if (!Loading) ApplyProperties(); };
            ApplyProperties();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)props; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        /// <summary>Whether this editor draws its own drop-down or spin buttons instead of the strip.</summary>
        internal virtual bool OwnButtons { get { return false; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (strip == null) return;
            strip.Controls.Clear();
            int w = 0;
            if (!OwnButtons)
                foreach (EditorButton eb in Properties.Buttons)
                {
                    if (!eb.Visible) continue;
                    EditorButton b = eb;
                    Button btn = new Button { Text = b.Glyph, Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, TabStop = false };
                    btn.Font = new Font(Control.DefaultFont.FontFamily, 6.5f);
                    btn.Click += delegate { OnButtonClick(b); };
                    strip.Controls.Add(btn);
                    w += 18;
                }
            strip.Width = w;
        }

        internal virtual void OnButtonClick(EditorButton b) { Properties.RaiseButtonClick(this, b); }
    }

    /// <summary>A combo box over Properties.Items; with TextEditStyle other than Standard only the items can be chosen.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        object shown;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox p) : base(p, new ComboBox())
        {
            Combo.SelectedIndexChanged += delegate
            {
                if (Loading) return;
                UserChanged(Combo.SelectedItem);
                Properties.RaiseSelected(this);
            };
            Combo.DrawItem += DrawItem;
            p.Items.Changed += delegate { if (!Loading) FillItems(); };
        }

        ComboBox Combo { get { return (ComboBox)Inner; } }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)props; } }
        internal override bool OwnButtons { get { return true; } }

        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set { Combo.SelectedIndex = value; }
        }

        internal override object TextValue()
        {
            return Combo.DropDownStyle == ComboBoxStyle.DropDownList ? Combo.SelectedItem : (object)Combo.Text;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties == null) return;
            // HideTextEditor is treated like DisableTextEditor here, which gives a pick-only list
            // whose text is still shown. DevExpress hides the text area for that style.
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            Combo.DrawMode = Properties.OwnerDraws ? System.Windows.Forms.DrawMode.OwnerDrawFixed : System.Windows.Forms.DrawMode.Normal;
            if (Properties.PrePopupWidth > 0) Combo.DropDownWidth = Properties.PrePopupWidth;
            FillItems();
        }

        void FillItems()
        {
            bool l = Loading;
            Loading = true;
            Combo.BeginUpdate();
            Combo.Items.Clear();
            foreach (object o in Properties.Items) Combo.Items.Add(o);
            Combo.EndUpdate();
            Loading = l;
            if (shown != null) Select(shown);
        }

        internal override void ShowValue(object value)
        {
            shown = value;
            bool l = Loading;
            Loading = true;
            try { Select(value); }
            finally { Loading = l; }
        }

        void Select(object value)
        {
            int i = IndexOf(value);
            Combo.SelectedIndex = i;
            if (i < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList) Combo.Text = props.GetEditText(this, value);
            Combo.Invalidate();
        }

        int IndexOf(object value)
        {
            for (int i = 0; i < Combo.Items.Count; i++)
            {
                object o = Combo.Items[i];
                if (Equals(o, value)) return i;
                if (FormatInfo.IsNumber(o) && FormatInfo.IsNumber(value) && Convert.ToDecimal(o) == Convert.ToDecimal(value)) return i;
            }
            return -1;
        }

        void DrawItem(object sender, DrawItemEventArgs e)
        {
            object item = e.Index >= 0 ? Combo.Items[e.Index] : (Combo.SelectedIndex < 0 ? EditValue : null);
            bool edit = (e.State & System.Windows.Forms.DrawItemState.ComboBoxEdit) != 0 || e.Index < 0;
            AppearanceObject style = new AppearanceObject { Font = e.Font, BackColor = e.BackColor, ForeColor = e.ForeColor };
            if (!edit && e.Index >= 0 && Properties.RaiseDrawItem(this, new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, item, e.Index, e.State, style)))
                return;
            e.DrawBackground();
            object v = Properties.RaiseFormat(this, item);
            TextRenderer.DrawText(e.Graphics, v == null ? "" : v.ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    /// <summary>A number editor with a calculator that drops down from its button.</summary>
    public class CalcEdit : ButtonEdit
    {
        public CalcEdit() : this(new RepositoryItemCalcEdit()) { }
        internal CalcEdit(RepositoryItemCalcEdit p) : base(p) { }

        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)props; } }

        public decimal Value
        {
            get { object v = TextValue(); return v is decimal ? (decimal)v : 0m; }
            set { EditValue = value; }
        }

        internal override object TextValue()
        {
            decimal d;
            string s = Inner.Text.Trim();
            if (s.Length == 0) return DBNull.Value;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? (object)d : s;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties != null && Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ".-,".IndexOf(e.KeyChar) < 0) e.Handled = true;
            base.OnKeyPress(e);
        }

        internal override void OnButtonClick(EditorButton b)
        {
            base.OnButtonClick(b);
            Calculator calc = new Calculator(Value);
            calc.Done += delegate (decimal v) { Inner.Text = v.ToString(CultureInfo.CurrentCulture); Inner.Focus(); };
            calc.Closed += delegate { PopupOpen = false; };
            PopupOpen = true;
            calc.Show(this, new Point(0, Height));
        }

        /// <summary>The drop-down calculator: digits, the four operations, =, clear, back and OK.</summary>
        sealed class Calculator : ToolStripDropDown
        {
            readonly TextBox display = new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right, Dock = DockStyle.Top };
            decimal acc;
            char op;
            bool fresh = true;
            internal event Action<decimal> Done;

            internal Calculator(decimal start)
            {
                display.Text = start.ToString(CultureInfo.CurrentCulture);
                TableLayoutPanel keys = new TableLayoutPanel { ColumnCount = 5, RowCount = 4, Dock = DockStyle.Fill };
                // The keypad has only digits, the four operations, =, C, back, sign and OK. The
                // DevExpress calculator also offers keys such as square root, percent and memory.
                foreach (string k in new[] { "7", "8", "9", "/", "C", "4", "5", "6", "*", "←", "1", "2", "3", "-", "=", "0", ".", "±", "+", "OK" })
                {
                    Button b = new Button { Text = k, Width = 30, Height = 24, Margin = new Padding(1), FlatStyle = FlatStyle.Flat };
                    b.Click += delegate { Press(k); };
                    keys.Controls.Add(b);
                }
                Panel p = new Panel { Size = new Size(162, 126) };
                p.Controls.Add(keys);
                p.Controls.Add(display);
                Items.Add(new ToolStripControlHost(p) { AutoSize = false, Size = p.Size });
            }

            decimal Shown { get { decimal d; return decimal.TryParse(display.Text, out d) ? d : 0m; } }

            void Press(string k)
            {
                switch (k)
                {
                    case "C": acc = 0; op = '\0'; display.Text = "0"; fresh = true; break;
                    case "←": display.Text = display.Text.Length > 1 ? display.Text.Substring(0, display.Text.Length - 1) : "0"; break;
                    case "±": display.Text = (-Shown).ToString(CultureInfo.CurrentCulture); break;
                    case "+": case "-": case "*": case "/": Apply(); op = k[0]; fresh = true; break;
                    case "=": Apply(); op = '\0'; fresh = true; break;
                    case "OK": Apply(); Done?.Invoke(Shown); Close(); break;
                    default:
                        if (fresh) { display.Text = k == "." ? "0." : k; fresh = false; }
                        else if (k != "." || !display.Text.Contains(".")) display.Text += k;
                        break;
                }
            }

            void Apply()
            {
                decimal v = Shown;
                try
                {
                    switch (op)
                    {
                        case '+': v = acc + v; break;
                        case '-': v = acc - v; break;
                        case '*': v = acc * v; break;
                        case '/': v = v == 0 ? 0 : acc / v; break;
                    }
                }
                catch (OverflowException) { v = 0; }
                acc = v;
                display.Text = v.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>A number editor with up/down buttons stepping by Properties.Increment.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit p) : base(p, new NumericUpDown())
        {
            Spin.ValueChanged += delegate { UserChanged(Spin.Value); };
        }

        NumericUpDown Spin { get { return (NumericUpDown)Inner; } }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)props; } }
        internal override bool OwnButtons { get { return true; } }

        public decimal Value { get { return Spin.Value; } set { EditValue = value; } }

        /// <summary>The typed text, clamped to Minimum..Maximum; reading Spin.Value would parse (and rewrite) the text as it is typed.</summary>
        internal override object TextValue()
        {
            decimal d;
            return decimal.TryParse(Spin.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d)) : EditValue;
        }

        internal override TextBoxBase TypingBox
        {
            get { foreach (Control c in Spin.Controls) if (c is TextBoxBase) return (TextBoxBase)c; return null; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties == null) return;
            // In DevExpress, MinValue and MaxValue both at 0 mean no limit. This stub uses a range
            // of minus to plus one trillion instead, because NumericUpDown needs finite bounds, so
            // larger values are clamped to that range.
            bool limited = Properties.MaxValue != 0 || Properties.MinValue != 0;
            Spin.Minimum = limited ? Properties.MinValue : -1000000000000m;
            Spin.Maximum = limited ? Properties.MaxValue : 1000000000000m;
            Spin.Increment = Properties.Increment;
        }

        internal override void ShowValue(object value)
        {
            decimal d = 0;
            if (value != null && !(value is DBNull)) decimal.TryParse(Convert.ToString(value), out d);
            int places = Math.Min(6, Math.Max(0, (decimal.GetBits(d)[3] >> 16) & 0xFF));
            Spin.DecimalPlaces = places;
            Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d));
        }
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics g, Rectangle bounds, object item, int index, System.Windows.Forms.DrawItemState state, AppearanceObject style)
        {
            Graphics = g; Bounds = bounds; Item = item; Index = index; State = state; Style = style;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public System.Windows.Forms.DrawItemState State { get; }
        public AppearanceObject Style { get; }
        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public enum NavigatorButtonType { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButton
    {
        internal readonly ToolStripButton Item;
        internal NavigatorButton(NavigatorButtonType type, string text)
        {
            ButtonType = type;
            Item = new ToolStripButton(text) { Tag = this, ToolTipText = type.ToString() };
        }

        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get { return Item.Available; } set { Item.Available = value; } }
        public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
    }

    public class NavigatorButtons : IEnumerable
    {
        readonly NavigatorButton[] all;
        internal NavigatorButtons()
        {
            all = new[]
            {
                new NavigatorButton(NavigatorButtonType.First, "|◀"), new NavigatorButton(NavigatorButtonType.PrevPage, "◀◀"),
                new NavigatorButton(NavigatorButtonType.Prev, "◀"), new NavigatorButton(NavigatorButtonType.Next, "▶"),
                new NavigatorButton(NavigatorButtonType.NextPage, "▶▶"), new NavigatorButton(NavigatorButtonType.Last, "▶|"),
                new NavigatorButton(NavigatorButtonType.Append, "+"), new NavigatorButton(NavigatorButtonType.Remove, "-"),
                new NavigatorButton(NavigatorButtonType.Edit, "✎"), new NavigatorButton(NavigatorButtonType.EndEdit, "√"),
                new NavigatorButton(NavigatorButtonType.CancelEdit, "×")
            };
        }

        NavigatorButton Get(NavigatorButtonType t) { return all[(int)t]; }
        public NavigatorButton First { get { return Get(NavigatorButtonType.First); } }
        public NavigatorButton PrevPage { get { return Get(NavigatorButtonType.PrevPage); } }
        public NavigatorButton Prev { get { return Get(NavigatorButtonType.Prev); } }
        public NavigatorButton Next { get { return Get(NavigatorButtonType.Next); } }
        public NavigatorButton NextPage { get { return Get(NavigatorButtonType.NextPage); } }
        public NavigatorButton Last { get { return Get(NavigatorButtonType.Last); } }
        public NavigatorButton Append { get { return Get(NavigatorButtonType.Append); } }
        public NavigatorButton Remove { get { return Get(NavigatorButtonType.Remove); } }
        public NavigatorButton Edit { get { return Get(NavigatorButtonType.Edit); } }
        public NavigatorButton EndEdit { get { return Get(NavigatorButtonType.EndEdit); } }
        public NavigatorButton CancelEdit { get { return Get(NavigatorButtonType.CancelEdit); } }
        public IEnumerator GetEnumerator() { return all.GetEnumerator(); }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A strip of record buttons; a click not Handled by ButtonClick is carried out on the grid.</summary>
    public class ControlNavigator : ToolStrip
    {
        internal Action<NavigatorButtonType> Execute;

        public ControlNavigator()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = DockStyle.Bottom;
            foreach (NavigatorButton b in Buttons) Items.Add(b.Item);
            ItemClicked += delegate (object s, ToolStripItemClickedEventArgs e)
            {
                NavigatorButton b = (NavigatorButton)e.ClickedItem.Tag;
                NavigatorButtonClickEventArgs a = new NavigatorButtonClickEventArgs(b);
                ButtonClick?.Invoke(this, a);
                if (!a.Handled) Execute?.Invoke(b.ButtonType);
            };
        }

        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public event NavigatorButtonClickEventHandler ButtonClick;
    }
}
