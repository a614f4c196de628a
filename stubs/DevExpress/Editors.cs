// Stand-in for the DevExpress WinForms suite, used to build and run ImpWycBank here (not DevExpress code).
// Namespaces: DevExpress.XtraEditors (+ .Controls, .Repository, .Mask, .DXErrorProvider). Every editor is a
// System.Windows.Forms control wrapping a plain WinForms control; it keeps EditValue and raises the events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, OK, Delete, Plus, Minus, Search, Clear, DropDown, Down, Up, Left, Right }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }
    public class EditorButtonCollection : DXCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }
    public class RadioGroupItemCollection : DXCollection<RadioGroupItem>
    {
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) if (DX.ValuesEqual(this[i].Value, value)) return i; return -1; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }
    public class ImageComboBoxItemCollection : DXCollection<ImageComboBoxItem>
    {
        public ImageComboBoxItem GetItem(object value) => this.FirstOrDefault(i => DX.ValuesEqual(i.Value, value));
    }
    public class ComboBoxItemCollection : DXCollection<object> { }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description) { CheckState = checkState; }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : this(value, description, checkState) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }
    public class CheckedListBoxItemCollection : DXCollection<CheckedListBoxItem>
    {
        public void Add(object value) => base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        public void Add(object value, bool isChecked) => base.Add(new CheckedListBoxItem(value, isChecked));
        public void Add(object value, string description) => base.Add(new CheckedListBoxItem(value, description));
        public void Add(object value, string description, CheckState checkState, bool enabled) => base.Add(new CheckedListBoxItem(value, description, checkState, enabled));
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
    }
    public class LookUpColumnInfoCollection : DXCollection<LookUpColumnInfo> { }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, DateTimeAdvancingCaret, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; the same object sets up a grid column's cells (GridColumn.ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal BaseEdit Owner;
        int init; BorderStyles border; bool readOnly; string nullText = "";
        public RepositoryItem()
        {
            Appearance.Changed += Notify;
            DisplayFormat.Changed = Notify;
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get => border; set { border = value; Notify(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Notify(); } }
        /// <summary>
        /// AllowNullInput and EditFormat are never read in this stub. DevExpress uses EditFormat
        /// for the text shown while the editor is being edited, and AllowNullInput lets the user
        /// clear the value to null from the keyboard.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public string NullText { get => nullText; set { nullText = value ?? ""; Notify(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public bool AutoHeight { get; set; } = true;
        public string Name { get; set; }
        public object Tag { get; set; }
        public void BeginInit() => init++;
        public void EndInit() { if (--init <= 0) { init = 0; Notify(); } }
        internal void Notify() { if (init == 0) Owner?.PropertiesChanged(); }

        /// <summary>Text shown for a value (NullText for an empty value).</summary>
        public virtual string GetDisplayText(object editValue) => DX.IsNull(editValue) ? NullText : FormatText(editValue);
        internal virtual string FormatText(object v) => DisplayFormat.GetDisplayText(v);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; CharacterCasing casing;
        /// <summary>
        /// The mask never limits what can be typed into the box. It only feeds FormatText when a
        /// numeric mask is used as the display format. In DevExpress a mask restricts the input
        /// itself.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get => maxLength; set { maxLength = value; Notify(); } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; Notify(); } }
        public bool ValidateOnEnterKey { get; set; }
        internal override string FormatText(object v) =>
            DisplayFormat.IsEmpty && Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && Mask.EditMask.Length > 0 ? DX.Format(v, Mask.EditMask) : base.FormatText(v);
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        bool showButtons = true;
        public RepositoryItemButtonEdit() { Buttons.Changed = Notify; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public bool ShowButtons { get => showButtons; set { showButtons = value; Notify(); } }
        /// <summary>
        /// TextEditStyle is never read, so the text box stays editable. DevExpress makes the text
        /// read-only with DisableTextEditor and hides the text box with HideTextEditor.
        /// </summary>
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupShadow { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        /// <summary>Value/text pairs the drop-down list offers; null for editors without a list.</summary>
        internal virtual IList<KeyValuePair<object, string>> ListItems() => null;
        internal virtual bool IsList => false;
        internal override string FormatText(object v)
        {
            var items = DisplayFormat.IsEmpty ? ListItems() : null;
            if (items != null) foreach (var kv in items) if (DX.ValuesEqual(kv.Key, v)) return kv.Value;
            return base.FormatText(v);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed = Notify; }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool Sorted { get; set; }
        internal override bool IsList => true;
        internal override IList<KeyValuePair<object, string>> ListItems() => Sort(Items.Select(i => new KeyValuePair<object, string>(i, Convert.ToString(i))));
        internal IList<KeyValuePair<object, string>> Sort(IEnumerable<KeyValuePair<object, string>> items) => (Sorted ? items.OrderBy(k => k.Value, StringComparer.CurrentCulture) : items).ToList();
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox() { Items.Changed = Notify; }
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        internal override IList<KeyValuePair<object, string>> ListItems() => Sort(Items.Select(i => new KeyValuePair<object, string>(i.Value, i.ToString())));
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; Notify(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Notify(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; Notify(); } }
        internal override bool IsList => true;
        internal virtual string DisplayField => displayMember.Length > 0 ? displayMember : valueMember;
        internal IList Rows => DX.GetList(dataSource, null);
        internal override IList<KeyValuePair<object, string>> ListItems()
        {
            var rows = Rows; var res = new List<KeyValuePair<object, string>>();
            if (rows == null) return res;
            foreach (var r in rows)
            {
                object key = valueMember.Length > 0 ? DX.GetField(r, valueMember) : r;
                string disp = DisplayField.Length > 0 ? DX.Format(DX.GetField(r, DisplayField), null) : Convert.ToString(r);
                res.Add(new KeyValuePair<object, string>(key, disp));
            }
            return res;
        }
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            var rows = Rows; if (rows == null) return null;
            foreach (var r in rows) if (DX.ValuesEqual(valueMember.Length > 0 ? DX.GetField(r, valueMember) : r, keyValue)) return r;
            return null;
        }
        public object GetKeyValueByDisplayText(string displayText)
        {
            foreach (var kv in ListItems()) if (kv.Value == displayText) return kv.Key;
            return null;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns.Changed = Notify; }
        /// <summary>
        /// Columns is used only to pick the display field when DisplayMember is empty. The
        /// drop-down is a single-column ComboBox, so ShowHeader, ShowFooter, the column widths,
        /// SearchMode and BestFitMode have no effect. DevExpress shows a popup grid with these
        /// columns.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int DropDownItemHeight { get; set; }
        public int PopupWidth { get; set; }
        public SearchMode SearchMode { get; set; }
        public BestFitMode BestFitMode { get; set; }
        internal override string DisplayField => DisplayMember.Length > 0 ? DisplayMember : Columns.FirstOrDefault(c => c.Visible)?.FieldName ?? ValueMember;
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        XtraGrid.Views.Grid.GridView view;
        /// <summary>
        /// The GridView is created when first read but is never displayed. The popup is the same
        /// single-column ComboBox as LookUpEdit's. DevExpress shows this view in the drop-down.
        /// </summary>
        public XtraGrid.Views.Grid.GridView View { get => view ?? (view = new XtraGrid.Views.Grid.GridView()); set => view = value; }
        public Size PopupFormSize { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        /// <summary>
        /// MinValue, MaxValue and the Vista settings are not applied. DateEdit only clamps the
        /// value to the DateTimePicker's own limits, while DevExpress keeps the chosen date within
        /// MinValue and MaxValue.
        /// </summary>
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max, inc = 1; bool isFloat = true;
        public decimal MinValue { get => min; set { min = value; Notify(); } }
        public decimal MaxValue { get => max; set { max = value; Notify(); } }
        public decimal Increment { get => inc; set { inc = value; Notify(); } }
        public bool IsFloatValue { get => isFloat; set { isFloat = value; Notify(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; Notify(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        /// <summary>
        /// AllowGrayed is ignored, and CheckEdit has only checked and unchecked states in this
        /// stub. DevExpress lets a check edit with AllowGrayed show the indeterminate state.
        /// </summary>
        public bool AllowGrayed { get; set; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = "", valueMember = "";
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items.Changed = Notify;
            Items.Inserted = i => (Owner as CheckedComboBoxEdit)?.ItemAdded(i);
        }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        /// <summary>
        /// SelectAllItemVisible is never read, and ShowPopup lists only Items. DevExpress adds a
        /// Select All entry at the top of the list when this is true.
        /// </summary>
        public bool SelectAllItemVisible { get; set; } = true;
        public object DataSource { get => dataSource; set { dataSource = value; FillFromDataSource(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; FillFromDataSource(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; FillFromDataSource(); } }
        void FillFromDataSource()
        {
            var rows = DX.GetList(dataSource, null);
            if (rows == null) return;
            Items.Clear();
            foreach (var r in rows)
            {
                var v = valueMember.Length > 0 ? DX.GetField(r, valueMember) : r;
                Items.Add(new CheckedListBoxItem(v, displayMember.Length > 0 ? DX.Format(DX.GetField(r, displayMember), null) : Convert.ToString(v)));
            }
        }
        internal HashSet<string> Split(object value) =>
            new HashSet<string>(DX.IsNull(value) ? new string[0] : Convert.ToString(value).Split(SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0));
        internal string Join(IEnumerable<object> values) => string.Join(SeparatorChar + " ", values.Select(v => Convert.ToString(v)));
        internal override string FormatText(object v)
        {
            var set = Split(v);
            var names = Items.Where(i => set.Contains(Convert.ToString(i.Value))).Select(i => i.ToString()).ToList();
            return names.Count > 0 || Items.Count > 0 ? string.Join(SeparatorChar + " ", names) : Convert.ToString(v);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() { Items.Changed = Notify; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get => columns; set { columns = value; Notify(); } }
        internal override string FormatText(object v) => Items.FirstOrDefault(i => DX.ValuesEqual(i.Value, v))?.Description ?? base.FormatText(v);
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; Notify(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int min, max = 100;
        public int Minimum { get => min; set { min = value; Notify(); } }
        public int Maximum { get => max; set { max = value; Notify(); } }
        public int Step { get; set; } = 10;
        /// <summary>
        /// ShowTitle is ignored, and the inner ProgressBar never draws DisplayText on itself.
        /// DevExpress paints the position text on the bar when ShowTitle is true.
        /// </summary>
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
    }

    public class RepositoryItemCollection : DXCollection<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class XtraForm : Form { }

    public class SimpleButton : Button { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }

    #region Labels, panels, scroll bars
    public class LabelControl : Label
    {
        LabelAutoSizeMode mode;
        public LabelControl() { AutoSize = true; Appearance.Changed += ApplyAppearance; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// AllowHtmlString is only stored, so any HTML tags in Text are shown literally. DevExpress
        /// renders its supported tags when this is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get => mode;
            set { mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }
        void ApplyAppearance()
        {
            if (Appearance.FontSet) Font = Appearance.Font;
            if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            var h = Appearance.TextOptions.HAlignment; var v = Appearance.TextOptions.VAlignment;
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0, row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
            TextAlign = new[] { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight, ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter,
                ContentAlignment.MiddleRight, ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight }[row * 3 + col];
        }
        void FitHeight()
        {
            if (mode == LabelAutoSizeMode.Vertical && Width > 0)
                Height = Math.Max(Font.Height, TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles border;
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; Appearance.Changed += () => { if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; }; }
        public new BorderStyles BorderStyle
        {
            get => border;
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// AppearanceCaption is not applied to the GroupBox caption in this stub. DevExpress uses
        /// it for the font and colours of the group's caption.
        /// </summary>
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitGroupPanel : Panel { }

    /// <summary>Two panels with a splitter (Horizontal = side by side).</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        int position = -1;
        public SplitContainerControl()
        {
            Panel1.Dock = Panel2.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            Controls.Add(split);
        }
        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
        public bool Horizontal { get => split.Orientation == Orientation.Vertical; set => split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public SplitFixedPanel FixedPanel
        {
            get => (SplitFixedPanel)(int)split.FixedPanel;
            set => split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
        }
        public int SplitterPosition { get => split.SplitterDistance; set { position = value; ApplyPosition(); } }
        void ApplyPosition() { if (position > 0) try { split.SplitterDistance = position; } catch (Exception) { } }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }
        public void BeginInit() { Panel1.SuspendLayout(); Panel2.SuspendLayout(); }
        public void EndInit() { split.Bounds = ClientRectangle; ApplyPosition(); Panel1.ResumeLayout(false); Panel2.ResumeLayout(false); }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar { }
    public class VScrollBar : System.Windows.Forms.VScrollBar { }
    #endregion

    #region BaseEdit
    /// <summary>Base of the editors: a control holding EditValue, shown by an inner WinForms control.</summary>
    public class BaseEdit : Control
    {
        readonly RepositoryItem props;
        object value;
        internal bool Syncing;
        internal readonly Control Inner;

        public BaseEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            props = CreateProperties();
            props.Owner = this;
            Inner = CreateInner();
            if (Inner != null) { Inner.Dock = DockStyle.Fill; Controls.Add(Inner); Hook(Inner); }
            Size = new Size(100, 20);
        }
        void Hook(Control c)
        {
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.KeyDown += (s, e) => OnKeyDown(e);
            c.KeyUp += (s, e) => OnKeyUp(e);
            foreach (Control child in c.Controls) Hook(child);
        }
        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        protected virtual Control CreateInner() => null;

        public RepositoryItem Properties => props;
        public IDXMenuManager MenuManager { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true)]
        public virtual object EditValue { get => value; set => ChangeValue(value); }
        public bool IsEditorActive => ContainsFocus;

        /// <summary>Sets the value: EditValueChanging (may cancel), then EditValueChanged.</summary>
        internal bool ChangeValue(object v)
        {
            v = Normalize(v);
            if (Equals(v, value)) { RefreshDisplay(); return true; }
            var e = new ChangingEventArgs(value, v);
            EditValueChanging?.Invoke(this, e);
            if (e.Cancel) { RefreshDisplay(); return false; }
            value = e.NewValue;
            RefreshDisplay();
            OnEditValueChanged();
            OnTextChanged(EventArgs.Empty);
            return true;
        }
        /// <summary>A change made in the inner control by the user.</summary>
        internal void UserChange(object v) { if (!Syncing) ChangeValue(v); }
        internal void SetValueSilently(object v) { value = v; RefreshDisplay(); }
        protected virtual object Normalize(object v) => v;
        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        internal void RefreshDisplay()
        {
            if (Syncing) return;
            Syncing = true;
            try { UpdateInner(); } finally { Syncing = false; }
        }
        protected virtual void UpdateInner() { }

        internal void PropertiesChanged()
        {
            var a = props.Appearance;
            if (!a.BackColor.IsEmpty) { try { BackColor = a.BackColor; } catch (ArgumentException) { } try { if (Inner != null) Inner.BackColor = a.BackColor; } catch (ArgumentException) { } }
            if (!a.ForeColor.IsEmpty && Inner != null) Inner.ForeColor = a.ForeColor;
            if (a.FontSet) Font = a.Font;
            Syncing = true;
            try { OnPropertiesChanged(); } finally { Syncing = false; }
            RefreshDisplay();
        }
        protected virtual void OnPropertiesChanged() { }

        /// <summary>The text shown for the current value.</summary>
        public virtual string DisplayText => DX.IsNull(value) ? string.Empty : props.FormatText(value);
        public override string Text { get => DisplayText; set => EditValue = value; }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (Inner != null && Inner.CanFocus) Inner.Focus(); }
        /// <summary>Editing keys (Delete, Insert, arrows...) stay with the editor and do not reach the bars' shortcuts.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var k = keyData & Keys.KeyCode;
            if ((keyData & (Keys.Control | Keys.Alt)) == 0 && (k == Keys.Delete || k == Keys.Insert || k == Keys.Back || k >= Keys.PageUp && k <= Keys.Down)) return false;
            return base.ProcessCmdKey(ref msg, keyData);
        }
        public virtual void SelectAll() { }
    }
    #endregion

    #region Text editors
    public class TextEdit : BaseEdit
    {
        internal TextBox Box;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected override Control CreateInner()
        {
            Box = new TextBox();
            Box.TextChanged += (s, e) => UserChange(Box.Text);
            return Box;
        }
        protected override void UpdateInner() { if (Box != null && Box.Text != Text) Box.Text = Text; }
        protected override void OnPropertiesChanged()
        {
            if (Box == null) return;
            Box.ReadOnly = Properties.ReadOnly;
            // With MaxLength 0, the TextBox here keeps a 32767-character cap. In DevExpress,
            // MaxLength 0 means no limit.
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.CharacterCasing = Properties.CharacterCasing;
            Box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
        }
        public override void SelectAll() => Box?.SelectAll();
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override Control CreateInner()
        {
            var b = (TextBox)base.CreateInner();
            b.Multiline = true; b.AcceptsReturn = true; b.ScrollBars = ScrollBars.Vertical;
            return b;
        }
    }

    public class ButtonEdit : TextEdit
    {
        Button button;
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        protected override Control CreateInner()
        {
            var box = base.CreateInner();
            box.Dock = DockStyle.Fill;
            // Only one button is shown. It carries the first visible EditorButton's caption, or
            // "..." if that is empty, and Kind is ignored. DevExpress shows every visible
            // EditorButton, each with the glyph of its kind, and reports which one was pressed.
            button = new Button { Text = "...", Dock = DockStyle.Right, Width = 22, TabStop = false };
            button.Click += (s, e) => PerformClick(Properties.Buttons.FirstOrDefault(b => b.Visible) ?? new EditorButton());
            var p = new Panel();
            p.Controls.Add(box);
            p.Controls.Add(button);
            return p;
        }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (button != null)
            {
                button.Visible = Properties.ShowButtons && Properties.Buttons.Any(b => b.Visible);
                var first = Properties.Buttons.FirstOrDefault(b => b.Visible);
                button.Text = first == null || string.IsNullOrEmpty(first.Caption) ? "..." : first.Caption;
            }
        }
        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonClick(this, e);
            ButtonClick?.Invoke(this, e);
        }
    }

    /// <summary>Editor with a drop-down; list editors (combo box, look-up) show a ComboBox.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        internal ComboBox Combo;
        List<object> values = new List<object>();
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override Control CreateInner()
        {
            if (!Properties.IsList) return base.CreateInner();
            // List editors use DropDownList, so the user can only pick a listed entry and cannot
            // type text or search by typing. DevExpress ComboBoxEdit accepts free text by default,
            // and look-ups search as the user types.
            Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
            Combo.SelectedIndexChanged += (s, e) => { if (Combo.SelectedIndex >= 0 && Combo.SelectedIndex < values.Count) UserChange(values[Combo.SelectedIndex]); };
            Combo.DropDown += (s, e) => FillList();
            return Combo;
        }
        internal IList<KeyValuePair<object, string>> Items => Properties.ListItems() ?? new List<KeyValuePair<object, string>>();
        void FillList()
        {
            if (Combo == null) return;
            bool was = Syncing; Syncing = true;
            try
            {
                var items = Items;
                values = items.Select(k => k.Key).ToList();
                Combo.BeginUpdate();
                Combo.Items.Clear();
                Combo.Items.AddRange(items.Select(k => (object)(k.Value ?? "")).ToArray());
                Combo.EndUpdate();
                SelectCurrent();
            }
            finally { Syncing = was; }
        }
        void SelectCurrent()
        {
            int i = values.FindIndex(v => DX.ValuesEqual(v, EditValue));
            if (Combo.SelectedIndex != i) Combo.SelectedIndex = i;
        }
        protected override void UpdateInner() { if (Combo != null) SelectCurrent(); else base.UpdateInner(); }
        protected override void OnPropertiesChanged()
        {
            if (Combo == null) { base.OnPropertiesChanged(); return; }
            Combo.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
            Combo.Enabled = !Properties.ReadOnly;
            FillList();
        }
        /// <summary>Index of the current value in the list (-1 if none).</summary>
        internal int ValueIndex
        {
            get { var items = Items; for (int i = 0; i < items.Count; i++) if (DX.ValuesEqual(items[i].Key, EditValue)) return i; return -1; }
            set { var items = Items; EditValue = value >= 0 && value < items.Count ? items[value].Key : null; }
        }
        public bool IsPopupOpen => Combo != null && Combo.DroppedDown;
        public virtual void ShowPopup() { if (Combo != null) { FillList(); Combo.DroppedDown = true; } }
        public virtual void ClosePopup() { if (Combo != null) Combo.DroppedDown = false; }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        public int SelectedIndex { get => ValueIndex; set => ValueIndex = value; }
        public object SelectedItem { get => SelectedIndex < 0 ? null : Properties.Items[SelectedIndex]; set => EditValue = value; }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        public new ImageComboBoxItem SelectedItem => Properties.Items.GetItem(EditValue);
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEditBase();
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        /// <summary>Row of the data source whose key is EditValue (DataRowView for tables).</summary>
        public object GetSelectedDataRow() => Properties.GetDataSourceRowByKeyValue(EditValue);
        public object GetColumnValue(string fieldName) => DX.GetField(GetSelectedDataRow(), fieldName);
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        public int ItemIndex { get => ValueIndex; set => ValueIndex = value; }
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    /// <summary>EditValue is the checked items' values joined with SeparatorChar and a space.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        ToolStripDropDown popup; CheckedListBox list;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override Control CreateInner()
        {
            Box = new TextBox { ReadOnly = true, Dock = DockStyle.Fill, BackColor = SystemColors.Window };
            var drop = new Button { Text = "v", Dock = DockStyle.Right, Width = 18, TabStop = false };
            Box.Click += (s, e) => ShowPopup();
            drop.Click += (s, e) => ShowPopup();
            var p = new Panel();
            p.Controls.Add(Box);
            p.Controls.Add(drop);
            return p;
        }
        protected override void OnPropertiesChanged() { if (Box != null) Box.ReadOnly = true; }
        protected override void UpdateInner()
        {
            var set = Properties.Split(EditValue);
            foreach (var i in Properties.Items) i.CheckState = set.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
            if (Box != null && Box.Text != Text) Box.Text = Text;
        }
        internal void ItemAdded(CheckedListBoxItem item)
        {
            if (item.CheckState != CheckState.Checked) return;
            var set = Properties.Split(EditValue);
            if (!set.Contains(Convert.ToString(item.Value))) SetValueSilently(Properties.Join(set.Cast<object>().Concat(new[] { item.Value })));
        }
        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled) return;
            list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.None };
            foreach (var i in Properties.Items) list.Items.Add(i.ToString(), i.CheckState == CheckState.Checked);
            // Within this stub, the popup lists each Items entry by its ToString text, and its
            // height allows for at most DropDownRows entries. For example, 3 items with
            // DropDownRows 7 give a height of 3 rows plus 4 pixels.
            list.Size = new Size(Math.Max(Width, 120), Math.Min(Properties.DropDownRows, Math.Max(1, Properties.Items.Count)) * (list.ItemHeight + 2) + 4);
            popup = new ToolStripDropDown { Padding = Padding.Empty };
            popup.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = list.Size });
            popup.Closed += (s, e) => Commit();
            popup.Show(this, new Point(0, Height));
        }
        public override void ClosePopup() => popup?.Close();
        void Commit()
        {
            if (list == null) return;
            var checkedValues = new List<object>();
            for (int i = 0; i < list.Items.Count && i < Properties.Items.Count; i++)
                if (list.GetItemChecked(i)) checkedValues.Add(Properties.Items[i].Value);
            list = null;
            ChangeValue(Properties.Join(checkedValues));
        }
        public void SetEditValue(object value) => EditValue = value;
        public void CheckAll() => ChangeValue(Properties.Join(Properties.Items.Where(i => i.Enabled).Select(i => i.Value)));
        public void RefreshEditValue() => ChangeValue(Properties.Join(Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value)));
    }

    public class DateEdit : PopupBaseEdit
    {
        DateTimePicker picker;
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override Control CreateInner()
        {
            picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
            picker.ValueChanged += (s, e) => UserChange(picker.Value.Date);
            return picker;
        }
        protected override object Normalize(object v) => v is string s && DateTime.TryParse(s, out var d) ? d : v;
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public override string DisplayText => EditValue is DateTime d && Properties.DisplayFormat.IsEmpty ? d.ToShortDateString() : base.DisplayText;
        protected override void UpdateInner()
        {
            string f = Properties.DisplayFormat.FormatString;
            if (EditValue is DateTime d)
            {
                if (f.Length > 1 && !f.Contains("{")) { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = f; }
                else picker.Format = DateTimePickerFormat.Short;
                picker.Value = d < picker.MinDate ? picker.MinDate : d > picker.MaxDate ? picker.MaxDate : d;
            }
            else { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = " "; }
        }
        protected override void OnPropertiesChanged() { picker.Enabled = !Properties.ReadOnly; }
        public override void ShowPopup() { picker.Focus(); }
        public override void ClosePopup() { }
    }
    #endregion

    #region Other editors
    public class SpinEdit : BaseEdit
    {
        NumericUpDown num;
        public SpinEdit() { SetValueSilently(0m); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override Control CreateInner()
        {
            num = new NumericUpDown { Minimum = decimal.MinValue / 10, Maximum = decimal.MaxValue / 10 };
            num.ValueChanged += (s, e) => UserChange(num.Value);
            return num;
        }
        protected override object Normalize(object v)
        {
            if (DX.IsNull(v)) return v;
            try { return Convert.ToDecimal(v); } catch (Exception) { return v; }
        }
        public decimal Value { get { try { return DX.IsNull(EditValue) ? 0m : Convert.ToDecimal(EditValue); } catch (Exception) { return 0m; } } set => EditValue = value; }
        protected override void UpdateInner() => num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, Value));
        protected override void OnPropertiesChanged()
        {
            var p = Properties;
            bool limited = p.MinValue != 0 || p.MaxValue != 0;
            num.Minimum = limited ? p.MinValue : decimal.MinValue / 10;
            num.Maximum = limited ? Math.Max(p.MinValue, p.MaxValue) : decimal.MaxValue / 10;
            num.Increment = p.Increment;
            num.DecimalPlaces = p.IsFloatValue ? 2 : 0;
            num.ReadOnly = p.ReadOnly;
        }
        public override string DisplayText => DX.Format(Value, Properties.DisplayFormat.IsEmpty ? (Properties.IsFloatValue ? null : "0") : Properties.DisplayFormat.FormatString);
    }

    public class CheckEdit : BaseEdit
    {
        CheckBox box;
        public CheckEdit() { SetValueSilently(false); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override Control CreateInner()
        {
            box = new CheckBox();
            box.CheckedChanged += (s, e) => UserChange(box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked);
            return box;
        }
        protected override object Normalize(object v)
        {
            if (!(Properties.ValueChecked is bool)) return v;
            if (DX.IsNull(v)) return false;
            if (v is bool) return v;
            if (DX.IsNumber(v)) return Convert.ToDecimal(v) != 0;
            return string.Equals(Convert.ToString(v), "true", StringComparison.OrdinalIgnoreCase) || Convert.ToString(v) == "1";
        }
        public bool Checked { get => DX.ValuesEqual(EditValue, Properties.ValueChecked); set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        public event EventHandler CheckedChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); CheckedChanged?.Invoke(this, EventArgs.Empty); }
        protected override void UpdateInner() => box.Checked = Checked;
        protected override void OnPropertiesChanged() { box.Text = Properties.Caption; box.AutoCheck = !Properties.ReadOnly; }
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
    }

    public class RadioGroup : BaseEdit
    {
        Panel panel;
        readonly List<RadioButton> buttons = new List<RadioButton>();
        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override Control CreateInner() { panel = new Panel(); panel.Resize += (s, e) => Arrange(); return panel; }
        public int SelectedIndex { get => Properties.Items.GetItemIndexByValue(EditValue); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        public event EventHandler SelectedIndexChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnPropertiesChanged()
        {
            foreach (var b in buttons) { panel.Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (var item in Properties.Items)
            {
                var it = item;
                var rb = new RadioButton { Text = it.Description, Enabled = it.Enabled && !Properties.ReadOnly, AutoSize = false };
                rb.CheckedChanged += (s, e) => { if (rb.Checked) UserChange(it.Value); };
                buttons.Add(rb);
                panel.Controls.Add(rb);
            }
            Arrange();
        }
        void Arrange()
        {
            int n = buttons.Count; if (n == 0) return;
            int cols = Properties.Columns > 0 ? Math.Min(Properties.Columns, n) : panel.Height >= n * 17 ? 1 : n;
            int rows = (n + cols - 1) / cols, w = Math.Max(20, panel.Width / cols), h = Math.Max(17, panel.Height / rows);
            for (int i = 0; i < n; i++) buttons[i].Bounds = new Rectangle(i % cols * w, i / cols * h, w, Math.Min(h, 24));
        }
        protected override void UpdateInner()
        {
            int idx = SelectedIndex;
            for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == idx;
        }
    }

    public class HyperLinkEdit : BaseEdit
    {
        LinkLabel link;
        protected override RepositoryItem CreateProperties() => new RepositoryItemHyperLinkEdit();
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        protected override Control CreateInner()
        {
            link = new LinkLabel { AutoSize = false, UseMnemonic = false, TextAlign = ContentAlignment.MiddleLeft };
            link.LinkClicked += (s, e) => ShowBrowser();
            return link;
        }
        public event OpenLinkEventHandler OpenLink;
        protected override void UpdateInner() => link.Text = Properties.Caption.Length > 0 ? Properties.Caption : DisplayText;
        protected override void OnPropertiesChanged() => link.Enabled = !Properties.ReadOnly;
        /// <summary>Raises OpenLink; with no handler an address (scheme://, mailto:) is opened by the system.</summary>
        public void ShowBrowser()
        {
            var e = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, e);
            string target = Convert.ToString(e.EditValue);
            // Any OpenLink handler stops the link from opening here, even one that leaves Handled
            // false, and only text containing "://" or starting with "mailto:" is opened.
            // DevExpress opens EditValue unless a handler sets Handled.
            if (!e.Handled && OpenLink == null && (target.Contains("://") || target.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase)))
                try { Process.Start(target); } catch (Exception) { }
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        ProgressBar bar;
        public ProgressBarControl() { SetValueSilently(0); }
        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override Control CreateInner() => bar = new ProgressBar();
        protected override object Normalize(object v) { try { return Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, Convert.ToInt32(v))); } catch (Exception) { return 0; } }
        public int Position { get => (int)EditValue; set => EditValue = value; }
        public void Increment(int value) => Position += value;
        public void PerformStep() => Position += Properties.Step;
        protected override void OnPropertiesChanged() { bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum); EditValue = Normalize(EditValue); }
        protected override void UpdateInner() => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        public override string DisplayText => Properties.PercentView && Properties.Maximum > Properties.Minimum
            ? (100 * (Position - Properties.Minimum) / (Properties.Maximum - Properties.Minimum)) + "%" : Position.ToString();
    }
    #endregion
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ValidationMode { Default, Inherited, Manual, Auto }

    /// <summary>A rule checked by DXValidationProvider; Validate may set ErrorText.</summary>
    public abstract class ValidationRule
    {
        public string ErrorText { get; set; } = "Niepoprawna wartość";
        /// <summary>
        /// ErrorType is never read. Every failed rule shows ErrorProvider's single error icon,
        /// while DevExpress picks the icon by the rule's ErrorType.
        /// </summary>
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public virtual bool Validate(Control control, object value) => true;
    }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        readonly List<KeyValuePair<Control, ValidationRule>> rules = new List<KeyValuePair<Control, ValidationRule>>();
        readonly HashSet<Control> invalid = new HashSet<Control>();
        ErrorProvider errors;
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container?.Add(this); }
        /// <summary>
        /// ValidationMode is only stored, so controls are checked only when Validate is called. In
        /// DevExpress, Auto mode validates a control as its value changes or it loses focus.
        /// </summary>
        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            rules.RemoveAll(kv => kv.Key == control);
            if (rule != null) rules.Add(new KeyValuePair<Control, ValidationRule>(control, rule));
            else RemoveControlError(control);
        }
        public ValidationRule GetValidationRule(Control control) => rules.FirstOrDefault(kv => kv.Key == control).Value;

        /// <summary>Checks the rule of every enabled control, shows each failed rule's ErrorText by its control; false if any failed.</summary>
        public bool Validate()
        {
            bool ok = true;
            foreach (var kv in rules.ToList()) ok &= Validate(kv.Key);
            return ok;
        }
        public bool Validate(Control control)
        {
            var rule = GetValidationRule(control);
            if (rule == null || !control.Enabled) { RemoveControlError(control); return true; }
            bool ok;
            try { ok = rule.Validate(control, control is BaseEdit b ? b.EditValue : control.Text); }
            catch (Exception ex) { ok = false; rule.ErrorText = ex.Message; }
            if (ok) RemoveControlError(control);
            else
            {
                invalid.Add(control);
                if (errors == null) errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                try { errors.SetError(control, rule.ErrorText); } catch (Exception) { }
            }
            return ok;
        }
        public IList<Control> GetInvalidControls() => invalid.ToList();
        public void RemoveControlError(Control control)
        {
            invalid.Remove(control);
            try { errors?.SetError(control, ""); } catch (Exception) { }
        }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) errors?.Dispose(); base.Dispose(disposing); }
    }
}
