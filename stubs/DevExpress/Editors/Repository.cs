// Stand-in for DevExpress's DevExpress.XtraEditors.Repository (editor settings shared by grid columns; each makes its editor).
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings and events of one kind of editor. One item serves many cells: the in-place editor reads
    /// them each time it opens, and the grid asks it for the text of cells that are not being edited.
    /// </summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public event EventHandler Enter;
        public event EventHandler EditValueChanged;
        public event CancelEventHandler Validating;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;

        /// <summary>
        /// Both bodies are empty in this stub, so settings made between them take effect at once. A
        /// DevExpress RepositoryItem, by contrast, counts as loading (IsLoading) from BeginInit
        /// until the matching EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A new editor of this kind using these settings.</summary>
        internal abstract BaseEdit CreateEditor();

        /// <summary>Cell text: FormatEditValue may replace the value, then the column's format (or this item's) makes the text.</summary>
        internal string GetDisplayText(FormatInfo format, object value)
        {
            value = RaiseFormat(this, value);
            if (format == null || format.IsEmpty) format = DisplayFormat;
            return format.GetDisplayText(value);
        }

        internal string GetEditText(object sender, object value)
        {
            return EditFormat.GetDisplayText(RaiseFormat(sender, value));
        }

        internal bool HasFormatHandler { get { return FormatEditValue != null; } }

        internal object RaiseFormat(object sender, object value)
        {
            if (FormatEditValue == null) return value;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            FormatEditValue(sender, e);
            return e.Handled ? e.Value : value;
        }

        internal bool RaiseParse(object sender, ref object value)
        {
            if (ParseEditValue == null) return false;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(sender, e);
            if (e.Handled) value = e.Value;
            return e.Handled;
        }

        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal bool RaiseValidating(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            Validating?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskData MaskData { get; } = new MaskData();
        public CharacterCasing CharacterCasing { get; set; }
        public int MaxLength { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        internal override BaseEdit CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, EditorButton b) { ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b)); }
        internal override BaseEdit CreateEditor() { return new ButtonEdit(this); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool PopupSizeable { get; set; }
        public int PrePopupWidth { get; set; }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event ListBoxDrawItemEventHandler DropDownCustomDrawItem;

        public void BeginUpdate() { Items.BeginUpdate(); }
        public void EndUpdate() { Items.EndUpdate(); }

        internal bool OwnerDraws { get { return DropDownCustomDrawItem != null || HasFormatHandler; } }
        internal void RaiseSelected(object sender)
        {
            SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
            SelectedValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        internal bool RaiseDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            DropDownCustomDrawItem?.Invoke(sender, e);
            return e.Handled;
        }

        internal override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public bool ShowCloseButton { get; set; }
        public int BestFitWidth { get; set; }
        public bool FixedTooltip { get; set; }
        internal override BaseEdit CreateEditor() { return new CalcEdit(this); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal Increment { get; set; } = 1;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool UseCtrlIncrement { get; set; }
        internal override BaseEdit CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int i] { get { return (RepositoryItem)List[i]; } }
        public void Add(RepositoryItem item) { List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem r in items) List.Add(r); }
    }
}
