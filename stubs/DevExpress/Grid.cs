// Stand-in for the DevExpress WinForms suite, used to build and run ImpWycBank here (not DevExpress code).
// Namespaces: DevExpress.XtraGrid (+ .Columns, .Views.Base, .Views.Grid, .Views.Grid.ViewInfo).
// GridControl hosts a DataGridView in virtual mode; its MainView (GridView) supplies columns, cell values,
// formatting, selection, sorting, filtering, summaries, layout files and exports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }
    public class GridLevelNodeCollection : DXCollection<GridLevelNode> { }
    public class ViewRepositoryCollection : DXCollection<BaseView> { }

    /// <summary>A summary over the view's rows; SummaryValue is computed when read.</summary>
    public class GridSummaryItem
    {
        SummaryItemType type = SummaryItemType.None; string fieldName = "", format = "";
        internal Action Changed;
        internal GridView View;
        public SummaryItemType SummaryType { get => type; set { type = value; Changed?.Invoke(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed?.Invoke(); } }
        public string DisplayFormat { get => format; set { format = value ?? ""; Changed?.Invoke(); } }
        public object Tag { get; set; }
        internal virtual string Field => fieldName;
        internal virtual GridView Owner => View;
        public object SummaryValue => Owner?.ComputeSummary(type, Field);
        public string GetDisplayText(object value) => DX.Format(value, format);
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        internal GridColumn Column;
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        internal override string Field => FieldName.Length > 0 ? FieldName : Column?.FieldName;
        internal override GridView Owner => Column?.View;
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        { SummaryType = summaryType; FieldName = fieldName; ShowInGroupColumnFooter = showInGroupColumnFooter; DisplayFormat = displayFormat; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }
    public class GridGroupSummaryItemCollection : DXCollection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        { var i = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat); Add(i); return i; }
    }

    /// <summary>Control that shows its DataSource through MainView (a GridView).</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue, NewItemRowHandle = int.MinValue + 1, AutoFilterRowHandle = int.MinValue + 2;
        internal readonly DataGridView Grid;
        internal readonly Panel Footer, FindPanel;
        internal readonly TextBox FindBox;
        BaseView mainView; object dataSource; string dataMember = "";

        public GridControl()
        {
            Grid = new DxGrid
            {
                Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, AllowUserToOrderColumns = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                RowHeadersWidth = 20, BackgroundColor = SystemColors.Window, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, StandardTab = true
            };
            Footer = new DxPanel { Dock = DockStyle.Bottom, Height = 20, Visible = false };
            Footer.Paint += (s, e) => View?.PaintFooter(e.Graphics, Footer.ClientRectangle);
            FindBox = new TextBox { Dock = DockStyle.Fill };
            FindBox.TextChanged += (s, e) => View?.ApplyFindFilter(FindBox.Text);
            FindPanel = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false, Padding = new Padding(4, 3, 4, 2) };
            FindPanel.Controls.Add(FindBox);
            FindPanel.Controls.Add(new Label { Text = "Szukaj:", Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
            Controls.Add(Grid);
            Controls.Add(Footer);
            Controls.Add(FindPanel);

            Grid.CellValueNeeded += (s, e) => View?.CellValueNeeded(e);
            Grid.CellValuePushed += (s, e) => View?.CellValuePushed(e);
            Grid.CellFormatting += (s, e) => View?.CellFormatting(e);
            Grid.CellBeginEdit += (s, e) => View?.CellBeginEdit(e);
            Grid.CellPainting += (s, e) => View?.CellPainting(e);
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Grid.CurrentCellChanged += (s, e) => View?.CheckFocus();
            Grid.MouseClick += (s, e) => View?.CellClick(e, 1);
            Grid.MouseDoubleClick += (s, e) => View?.CellClick(e, 2);
            Grid.ColumnHeaderMouseClick += (s, e) => View?.HeaderClick(e);
            Grid.ColumnWidthChanged += (s, e) => View?.UserChangedColumns();
            Grid.ColumnDisplayIndexChanged += (s, e) => View?.UserChangedColumns();
            Grid.Scroll += (s, e) => Footer.Invalidate();
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.Click += (s, e) => View?.RaiseClick(false, e);
            Grid.DoubleClick += (s, e) => View?.RaiseClick(true, e);
            Grid.KeyDown += (s, e) => View?.RaiseKeyDown(e);
            Grid.MouseDown += (s, e) => View?.RaiseMouse(true, Shift(e));
            Grid.MouseUp += (s, e) => View?.RaiseMouse(false, Shift(e));
            Grid.MouseMove += (s, e) =>
            {
                var tc = ToolTipController ?? ToolTipController.DefaultController;
                if (tc.HasHandlers) tc.Hover(this, new Point(e.X + Grid.Left, e.Y + Grid.Top));
            };
            MainView = new GridView();
        }
        GridView View => mainView as GridView;
        MouseEventArgs Shift(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (value == null || value == mainView) return;
                mainView = value;
                value.GridControl = this;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                (value as GridView)?.Attach();
            }
        }
        public BaseView DefaultView => mainView;
        /// <summary>
        /// In this stub the setter ignores the value and the getter always returns MainView; in
        /// DevExpress FocusedView reports and changes the focused view among master and detail
        /// views.
        /// </summary>
        public BaseView FocusedView { get => mainView; set { } }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public IDXMenuManager MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>
        /// Only stored in this stub, so no navigator appears; DevExpress shows a record navigator
        /// bar under the rows when this is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }

        [AttributeProvider(typeof(IListSource))]
        public object DataSource { get => dataSource; set { dataSource = value; View?.Bind(); } }
        public string DataMember { get => dataMember; set { dataMember = value ?? ""; View?.Bind(); } }

        /// <summary>
        /// Always the main view in this stub, whatever the point; DevExpress returns the view under
        /// the point, which in master-detail grids can be a detail view.
        /// </summary>
        public BaseView GetViewAt(Point point) => mainView;
        public void RefreshDataSource() => View?.Bind();
        public void BeginUpdate() => View?.BeginUpdate();
        public void EndUpdate() => View?.EndUpdate();
        /// <summary>
        /// Does nothing in this stub; in DevExpress ForceInitialize completes the control's
        /// initialization at once, before it is shown.
        /// </summary>
        public void ForceInitialize() { }
        public void BeginInit() { }
        public void EndInit() { }

        public void ExportToXls(string filePath) => View?.ExportToXls(filePath);
        public void ExportToXls(string filePath, XlsExportOptions options) => View?.ExportToXls(filePath, options);
        public void ExportToXlsx(string filePath) => View?.ExportToXlsx(filePath);
        public void ExportToXlsx(string filePath, XlsxExportOptions options) => View?.ExportToXlsx(filePath, options);
        public void ExportToCsv(string filePath) => View?.ExportToCsv(filePath);
        /// <summary>No printer here: nothing is printed.</summary>
        public void Print() { }
        /// <summary>
        /// No preview is shown in this stub; DevExpress opens a print preview window.
        /// </summary>
        public void ShowPrintPreview() { }

        class DxGrid : DataGridView
        {
            public DxGrid() { DoubleBuffered = true; }
            /// <summary>While a cell is edited its editing keys do not reach the bars' shortcuts.</summary>
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                var k = keyData & Keys.KeyCode;
                if (IsCurrentCellInEditMode && (keyData & (Keys.Control | Keys.Alt)) == 0 && (k == Keys.Delete || k == Keys.Insert || k == Keys.Back || k == Keys.Home || k == Keys.End)) return false;
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        class DxPanel : Panel { public DxPanel() { DoubleBuffered = true; ResizeRedraw = true; } }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        bool allowEdit = true, readOnly, fixedWidth;
        internal Action Changed;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool FixedWidth { get => fixedWidth; set { fixedWidth = value; Changed?.Invoke(); } }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumn
    {
        string fieldName = "", caption, name = ""; int width = 75; RepositoryItem edit; ColumnSortOrder sort;
        internal int visibleIndex = -1, sortIndex = -1;
        internal DataGridViewColumn Dgc;

        public GridColumn()
        {
            OptionsColumn.Changed = Changed;
            DisplayFormat.Changed = Changed;
            SummaryItem.Column = this;
            SummaryItem.Changed = () => View?.GridControl?.Footer.Invalidate();
            AppearanceCell.Changed += Changed;
        }
        void Changed() => View?.SyncColumn(this);

        public GridView View { get; internal set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string Name { get => name; set => name = value ?? ""; }
        public bool Visible
        {
            get => visibleIndex >= 0;
            set { if (value == Visible) return; visibleIndex = value ? int.MaxValue : -1; View?.ColumnsMoved(this); }
        }
        public int VisibleIndex
        {
            get => visibleIndex == int.MaxValue ? View?.Columns.Count(c => c.Visible) - 1 ?? 0 : visibleIndex;
            set { visibleIndex = value < 0 ? -1 : value; View?.ColumnsMoved(this); }
        }
        public int Width { get => width; set { width = Math.Max(1, value); Changed(); } }
        internal void SetWidthSilently(int w) => width = w;
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public RepositoryItem ColumnEdit { get => edit; set { edit = value; Changed(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public ColumnSortOrder SortOrder { get => sort; set { sort = value; View?.SortChanged(this); } }
        public int SortIndex { get => sortIndex; set { sortIndex = value; if (value < 0) sort = ColumnSortOrder.None; else if (sort == ColumnSortOrder.None) sort = ColumnSortOrder.Ascending; View?.SortChanged(null); } }
        internal void SetSort(ColumnSortOrder order, int index) { sort = order; sortIndex = index; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public bool ReadOnly => OptionsColumn.ReadOnly;
        public void BestFit() { try { Dgc?.DataGridView?.AutoResizeColumn(Dgc.Index, DataGridViewAutoSizeColumnMode.AllCells); if (Dgc != null) width = Dgc.Width; } catch (Exception) { } }
        public string GetTextCaption() => Caption;
        public override string ToString() => Caption;
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        public GridColumnCollection(GridView view)
        {
            Inserted = c => { c.View = view; view.ColumnAdded(c); };
            Removed = c => { view.ColumnRemoved(c); c.View = null; };
        }
        /// <summary>The column bound to the field (null if none).</summary>
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string columnName) => this.FirstOrDefault(c => c.Name == columnName);
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) => AddVisible(fieldName, fieldName);
        public GridColumn AddVisible(string fieldName, string caption) { var c = new GridColumn { FieldName = fieldName, Caption = caption, Visible = true }; Add(c); return c; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; } = "";
        public string ViewCaption { get; set; } = "";
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
    public class ColumnView : BaseView { }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Identifies a cell for a tool tip.</summary>
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, string cellName) { RowHandle = rowHandle; Column = column; CellName = cellName; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public string CellName { get; }
        public override bool Equals(object obj) => obj is CellToolTipInfo o && o.RowHandle == RowHandle && o.Column == Column && o.CellName == CellName;
        public override int GetHashCode() => RowHandle ^ (CellName ?? "").GetHashCode();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBase { internal Action Changed; protected void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(); } }

    public class GridOptionsView : GridOptionsBase
    {
        bool group = true, footer, indicator = true, headers = true, autoHeight, autoWidth = true, even, odd, filterRow;
        /// <summary>
        /// Stored and passed to ApplyOptions, but this stub draws no group panel for any value;
        /// DevExpress shows it above the column headers by default so rows can be grouped.
        /// </summary>
        public bool ShowGroupPanel { get => group; set => Set(ref group, value); }
        public bool ShowFooter { get => footer; set => Set(ref footer, value); }
        public bool ShowIndicator { get => indicator; set => Set(ref indicator, value); }
        public bool ShowColumnHeaders { get => headers; set => Set(ref headers, value); }
        public bool RowAutoHeight { get => autoHeight; set => Set(ref autoHeight, value); }
        public bool ColumnAutoWidth { get => autoWidth; set => Set(ref autoWidth, value); }
        public bool EnableAppearanceEvenRow { get => even; set => Set(ref even, value); }
        public bool EnableAppearanceOddRow { get => odd; set => Set(ref odd, value); }
        /// <summary>Shows the filter box above the rows (text looked for in every visible column).</summary>
        public bool ShowAutoFilterRow { get => filterRow; set => Set(ref filterRow, value); }
    }

    public class GridOptionsBehavior : GridOptionsBase
    {
        bool editable = true, readOnly;
        public bool Editable { get => editable; set => Set(ref editable, value); }
        public bool ReadOnly { get => readOnly; set => Set(ref readOnly, value); }
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsSelection : GridOptionsBase
    {
        bool multi;
        public bool MultiSelect { get => multi; set => Set(ref multi, value); }
        /// <summary>
        /// Ignored in this stub, where the grid always selects whole rows; in DevExpress CellSelect
        /// selects single cells and CheckBoxRowSelect adds a check box column for selection.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue => Column?.View?.GetRowCellValue(RowHandle, Column);
        public bool Handled { get; set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue) { RowHandle = rowHandle; Column = column; Appearance = appearance; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue => Column?.View?.GetRowCellValue(RowHandle, Column);
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        public string DisplayText { get; set; } = "";
        public int ImageIndex { get; set; } = -1;
        public bool IsRowIndicator { get; internal set; } = true;
        public Rectangle Bounds { get; internal set; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle)
        { Graphics = graphics; Bounds = bounds; RowHandle = rowHandle; Info = new IndicatorObjectInfoArgs { Bounds = bounds }; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    /// <summary>The grid view: columns over the rows of the control's data source.</summary>
    public class GridView : ColumnView
    {
        IList list; DataView dv; string sourceFilter = "", filter = "", find = "";
        int update, lastFocused = GridControl.InvalidRowHandle, panelHeight = -1, footerHeight = -1, indicatorWidth = -1, rowHeight = -1;
        bool dirty, syncing, filterEnabled = true, findShown;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            GroupSummary.Inserted = i => i.View = this;
            OptionsView.Changed = OptionsBehavior.Changed = OptionsSelection.Changed = ApplyOptions;
        }
        public GridView(GridControl ownerGrid) : this() { GridControl = ownerGrid; }

        DataGridView Dgv => GridControl != null && GridControl.MainView == this ? GridControl.Grid : null;

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        /// <summary>
        /// Items are kept but never computed or drawn, since this stub does not group rows;
        /// DevExpress shows them in group rows.
        /// </summary>
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public int ColumnPanelRowHeight { get => panelHeight; set { panelHeight = value; ApplyOptions(); } }
        public int FooterPanelHeight { get => footerHeight; set { footerHeight = value; ApplyOptions(); } }
        public int IndicatorWidth { get => indicatorWidth; set { indicatorWidth = value; ApplyOptions(); } }
        public int RowHeight { get => rowHeight; set { rowHeight = value; ApplyOptions(); } }

        #region Events
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event CancelEventHandler ShowingEditor;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler Click, DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown, MouseUp;
        internal void RaiseClick(bool twice, EventArgs e) => (twice ? DoubleClick : Click)?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseMouse(bool down, MouseEventArgs e) => (down ? MouseDown : MouseUp)?.Invoke(this, e);
        #endregion

        #region Binding and columns
        /// <summary>Takes the rows from GridControl.DataSource; makes the columns from the fields when there are none.</summary>
        internal void Bind()
        {
            if (list is IBindingList old) old.ListChanged -= OnListChanged;
            object ds = GridControl?.DataSource; string member = GridControl?.DataMember ?? "";
            if (ds is BindingSource bs && bs.List is DataView bv) ds = bv;
            if (ds is DataSet set) ds = member.Length > 0 && set.Tables.Contains(member) ? set.Tables[member] : set.Tables.Count > 0 ? set.Tables[0] : null;
            dv = ds is DataTable t ? new DataView(t) : ds is DataView v ? new DataView(v.Table, v.RowFilter, v.Sort, v.RowStateFilter) : null;
            sourceFilter = dv?.RowFilter ?? "";
            list = dv ?? DX.GetList(ds, member);
            if (list is IBindingList bl) bl.ListChanged += OnListChanged;
            if (list != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            foreach (var c in Columns) SyncColumn(c);
            ApplySort();
            ApplyFilter();
            lastFocused = GridControl.InvalidRowHandle;
            SyncRows();
        }

        /// <summary>Rebuilds the grid's columns when this view becomes the main view.</summary>
        internal void Attach()
        {
            var g = Dgv; if (g == null) return;
            syncing = true;
            try { g.Rows.Clear(); g.Columns.Clear(); } finally { syncing = false; }
            foreach (var c in Columns) c.Dgc = null;
            ApplyOptions();
            Bind();
            ApplyDisplayOrder();
        }

        public void PopulateColumns()
        {
            BeginUpdate();
            try { Columns.Clear(); foreach (var f in DX.FieldNames(list)) Columns.Add(new GridColumn { FieldName = f, Caption = f, Visible = true }); }
            finally { EndUpdate(); }
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            var g = Dgv;
            if (g == null) return;
            DX.UI(g, () =>
            {
                if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < g.RowCount) { g.InvalidateRow(e.NewIndex); GridControl.Footer.Invalidate(); }
                else if (e.ListChangedType != ListChangedType.PropertyDescriptorAdded && e.ListChangedType != ListChangedType.PropertyDescriptorDeleted) SyncRows();
            });
        }

        internal void SyncRows()
        {
            var g = Dgv; if (g == null) return;
            if (update > 0) { dirty = true; return; }
            int n = g.Columns.Count == 0 ? 0 : RowCount;
            syncing = true;
            try { if (g.RowCount != n) { if (n == 0) g.Rows.Clear(); else g.RowCount = n; } }
            catch (Exception) { }
            finally { syncing = false; }
            g.Invalidate();
            GridControl.Footer.Invalidate();
            CheckFocus();
        }

        GridColumn ColumnAt(int index) { var g = Dgv; return g != null && index >= 0 && index < g.Columns.Count ? g.Columns[index].Tag as GridColumn : null; }

        bool IsCheck(GridColumn c) => c.ColumnEdit is RepositoryItemCheckEdit || c.ColumnEdit == null && DX.FieldType(list, c.FieldName) == typeof(bool);

        internal void ColumnAdded(GridColumn c) { ColumnsMoved(null); SyncColumn(c); if (Dgv != null && Dgv.Columns.Count == 1) SyncRows(); }
        internal void ColumnRemoved(GridColumn c)
        {
            var g = Dgv;
            if (g != null && c.Dgc != null && c.Dgc.DataGridView == g) { syncing = true; try { g.Columns.Remove(c.Dgc); } finally { syncing = false; } }
            c.Dgc = null;
            ColumnsMoved(null);
        }

        /// <summary>Makes the grid column match the GridColumn (type, caption, width, visibility, read-only).</summary>
        internal void SyncColumn(GridColumn c)
        {
            var g = Dgv;
            if (g == null || !Columns.Contains(c)) return;
            if (update > 0) { dirty = true; return; }
            syncing = true;
            try
            {
                bool check = IsCheck(c);
                var d = c.Dgc;
                if (d == null || d.DataGridView != g || d is DataGridViewCheckBoxColumn != check)
                {
                    if (d != null && d.DataGridView == g) g.Columns.Remove(d);
                    d = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    d.Tag = c;
                    d.SortMode = DataGridViewColumnSortMode.Programmatic;
                    var order = DesiredOrder();
                    int k = order.IndexOf(c);
                    g.Columns.Insert(g.Columns.Cast<DataGridViewColumn>().Count(x => order.IndexOf(x.Tag as GridColumn) < k), d);
                    c.Dgc = d;
                }
                d.Name = c.Name.Length > 0 ? c.Name : c.FieldName;
                d.HeaderText = c.Caption;
                d.ToolTipText = c.ToolTip ?? "";
                d.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
                bool fill = OptionsView.ColumnAutoWidth && !c.OptionsColumn.FixedWidth;
                d.AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
                if (fill) d.FillWeight = Math.Max(1, Math.Min(1000, c.Width)); else d.Width = Math.Max(5, c.Width);
                if (d.Visible != c.Visible) d.Visible = c.Visible;
                d.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
            catch (Exception) { }
            finally { syncing = false; }
            g.Invalidate();
        }

        /// <summary>Renumbers VisibleIndex 0..n-1 (the moved column takes its asked place) and orders the grid's columns.</summary>
        internal void ColumnsMoved(GridColumn moved)
        {
            var vis = Columns.Where(c => c.visibleIndex >= 0 && c != moved).OrderBy(c => c.visibleIndex).ThenBy(c => Columns.IndexOf(c)).ToList();
            if (moved != null && moved.visibleIndex >= 0 && Columns.Contains(moved)) vis.Insert(Math.Min(moved.visibleIndex, vis.Count), moved);
            for (int i = 0; i < vis.Count; i++) vis[i].visibleIndex = i;
            if (moved != null) SyncColumn(moved);
            ApplyDisplayOrder();
        }

        List<GridColumn> DesiredOrder() => Columns.Where(c => c.Visible).OrderBy(c => c.visibleIndex).Concat(Columns.Where(c => !c.Visible)).ToList();

        /// <summary>Keeps the grid's columns in VisibleIndex order. The grid's columns are kept in display order
        /// physically (Mono's DisplayIndex setter is unreliable): when the visible order differs they are rebuilt.</summary>
        void ApplyDisplayOrder()
        {
            var g = Dgv; if (g == null || update > 0) return;
            var want = Columns.Where(c => c.Visible).OrderBy(c => c.visibleIndex).ToList();
            var have = g.Columns.Cast<DataGridViewColumn>().Where(d => d.Visible).OrderBy(d => d.DisplayIndex).Select(d => d.Tag as GridColumn).ToList();
            if (want.SequenceEqual(have)) return;
            int focus = g.CurrentCell?.RowIndex ?? -1;
            syncing = true;
            try { g.Columns.Clear(); } catch (Exception) { } finally { syncing = false; }
            foreach (var c in Columns) c.Dgc = null;
            foreach (var c in DesiredOrder()) SyncColumn(c);
            SyncRows();
            if (focus >= 0) FocusedRowHandle = focus;
        }

        /// <summary>Widths or order changed by the user in the grid.</summary>
        internal void UserChangedColumns()
        {
            var g = Dgv; if (g == null || syncing) return;
            foreach (var c in Columns) if (c.Dgc != null && c.Dgc.DataGridView == g) c.SetWidthSilently(c.Dgc.Width);
            var order = Columns.Where(c => c.Visible && c.Dgc != null).OrderBy(c => c.Dgc.DisplayIndex).ToList();
            for (int i = 0; i < order.Count; i++) order[i].visibleIndex = i;
            GridControl.Footer.Invalidate();
        }

        void ApplyOptions()
        {
            var g = Dgv; if (g == null) return;
            syncing = true;
            try
            {
                g.MultiSelect = OptionsSelection.MultiSelect;
                g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                g.RowHeadersVisible = OptionsView.ShowIndicator;
                g.RowHeadersWidth = Math.Max(4, indicatorWidth > 0 ? indicatorWidth : 20);
                g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                g.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                if (panelHeight > 4) { g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing; g.ColumnHeadersHeight = panelHeight; }
                g.DefaultCellStyle.WrapMode = OptionsView.RowAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.False;
                g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
                if (rowHeight > 0) g.RowTemplate.Height = rowHeight;
                // Either flag gives every second row one fixed color in this stub; DevExpress
                // styles even and odd rows separately, each from its own appearance settings.
                g.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceEvenRow || OptionsView.EnableAppearanceOddRow ? Color.FromArgb(244, 246, 250) : Color.Empty;
                GridControl.Footer.Visible = OptionsView.ShowFooter;
                UpdateFindPanel();
                GridControl.Footer.Height = footerHeight > 0 ? footerHeight : 20;
            }
            catch (Exception) { }
            finally { syncing = false; }
            foreach (var c in Columns) SyncColumn(c);
        }

        public void BeginUpdate() => update++;
        public void EndUpdate()
        {
            if (update > 0 && --update == 0 && dirty)
            {
                dirty = false;
                foreach (var c in Columns) SyncColumn(c);
                ApplyDisplayOrder();
                SyncRows();
            }
        }
        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() => EndUpdate();
        public void RefreshData() => SyncRows();
        public void RefreshRow(int rowHandle) { var g = Dgv; if (g != null && rowHandle >= 0 && rowHandle < g.RowCount) g.InvalidateRow(rowHandle); }
        public void LayoutChanged() => ApplyOptions();
        public void BestFitColumns() { foreach (var c in Columns.Where(c => c.Visible)) c.BestFit(); }
        #endregion

        #region Grid events
        internal void CellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || e.RowIndex >= RowCount) return;
            var v = GetRowCellValue(e.RowIndex, c);
            e.Value = c.Dgc is DataGridViewCheckBoxColumn ? IsChecked(c, v) : v;
        }

        static bool IsChecked(GridColumn c, object v)
        {
            if (c.ColumnEdit is RepositoryItemCheckEdit ri && !(ri.ValueChecked is bool)) return DX.ValuesEqual(v, ri.ValueChecked);
            return v is bool b ? b : DX.IsNumber(v) && Convert.ToDecimal(v) != 0;
        }

        internal void CellValuePushed(DataGridViewCellValueEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null) return;
            object v = e.Value;
            if (c.Dgc is DataGridViewCheckBoxColumn)
            {
                bool b = v is bool bb ? bb : v is CheckState cs && cs == CheckState.Checked;
                v = c.ColumnEdit is RepositoryItemCheckEdit ri ? (b ? ri.ValueChecked : ri.ValueUnchecked) : b;
            }
            else if (v is string s && c.ColumnEdit is RepositoryItemLookUpEditBase lk && lk.DataSource != null) v = lk.GetKeyValueByDisplayText(s) ?? s;
            try { SetRowCellValue(e.RowIndex, c, v); } catch (Exception) { }
        }

        internal void CellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || e.RowIndex < 0 || e.RowIndex >= RowCount) return;
            object raw = GetRowCellValue(e.RowIndex, c);
            if (!(c.Dgc is DataGridViewCheckBoxColumn)) { e.Value = DisplayText(e.RowIndex, c, raw); e.FormattingApplied = true; }
            c.AppearanceCell.ApplyTo(e.CellStyle);
            if (RowStyle == null && RowCellStyle == null) return;
            var a = new AppearanceObject();
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, a));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, c, a, raw));
            a.ApplyTo(e.CellStyle);
            if (!a.BackColor.IsEmpty && a.BackColor.A > 0) e.CellStyle.SelectionBackColor = ControlPaint.Dark(a.BackColor, 0.1f);
        }

        internal void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) { e.Cancel = true; return; }
            var a = new CancelEventArgs();
            ShowingEditor?.Invoke(this, a);
            e.Cancel = a.Cancel;
        }

        internal void CellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != -1 || e.RowIndex < 0 || CustomDrawRowIndicator == null) return;
            var a = new RowIndicatorCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex);
            CustomDrawRowIndicator(this, a);
            e.Handled = true;
            if (a.Handled) return;
            var r = e.CellBounds;
            // Only the indicator text is drawn in this stub and Info.ImageIndex is ignored;
            // DevExpress draws indicator images such as the focused-row arrow.
            using (var b = new SolidBrush(e.RowIndex == FocusedRowHandle ? SystemColors.ControlLight : SystemColors.Control)) e.Graphics.FillRectangle(b, r);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            TextRenderer.DrawText(e.Graphics, a.Info.DisplayText ?? "", Dgv.Font, new Rectangle(r.X + 1, r.Y, r.Width - 4, r.Height), SystemColors.ControlText,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        internal void CheckFocus()
        {
            int h = FocusedRowHandle;
            if (h == lastFocused) return;
            int prev = lastFocused; lastFocused = h;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
        }

        internal void CellClick(MouseEventArgs e, int clicks)
        {
            var g = Dgv; if (g == null) return;
            var ht = g.HitTest(e.X, e.Y);
            if (ht.Type != DataGridViewHitTestType.Cell || ht.RowIndex < 0 || ht.ColumnIndex < 0) return;
            var me = new MouseEventArgs(e.Button, clicks, e.X + g.Left, e.Y + g.Top, 0);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(me, ht.RowIndex, ColumnAt(ht.ColumnIndex)));
        }


        internal void HeaderClick(DataGridViewCellMouseEventArgs e)
        {
            var c = ColumnAt(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || c.OptionsColumn.AllowSort == DefaultBoolean.False || dv == null) return;
            var next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // Ctrl+click has no special meaning in this stub, while in DevExpress it removes the
            // column's sorting.
            if ((Control.ModifierKeys & Keys.Shift) == 0) foreach (var o in Columns) o.SetSort(ColumnSortOrder.None, -1);
            c.SetSort(next, c.sortIndex >= 0 ? c.sortIndex : Columns.Count(o => o.sortIndex >= 0));
            ApplySort();
        }
        #endregion

        #region Rows and cells
        public int RowCount => list?.Count ?? 0;
        public int DataRowCount => RowCount;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;
        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);
        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? list[rowHandle] : null;
        public DataRow GetDataRow(int rowHandle) { var r = GetRow(rowHandle); return (r as DataRowView)?.Row ?? r as DataRow; }
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public int GetDataSourceRowIndex(int rowHandle) { var r = GetDataRow(rowHandle); return r != null && dv != null ? dv.Table.Rows.IndexOf(r) : IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetRowHandle(int dataSourceIndex)
        {
            if (dv == null) return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : GridControl.InvalidRowHandle;
            if (dataSourceIndex < 0 || dataSourceIndex >= dv.Table.Rows.Count) return GridControl.InvalidRowHandle;
            var row = dv.Table.Rows[dataSourceIndex];
            for (int i = 0; i < dv.Count; i++) if (dv[i].Row == row) return i;
            return GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public object GetRowCellValue(int rowHandle, string fieldName) => DX.GetField(GetRow(rowHandle), fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => column == null ? "" : DisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { var c = Columns[fieldName]; return c != null ? GetRowCellDisplayText(rowHandle, c) : DX.Format(GetRowCellValue(rowHandle, fieldName), null); }
        public string GetFocusedRowCellDisplayText(GridColumn column) => GetRowCellDisplayText(FocusedRowHandle, column);
        public string GetFocusedRowCellDisplayText(string fieldName) => GetRowCellDisplayText(FocusedRowHandle, fieldName);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) SetValue(rowHandle, column.FieldName, column, value); }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetValue(rowHandle, fieldName, Columns[fieldName], value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);
        void SetValue(int rowHandle, string field, GridColumn column, object value)
        {
            var row = rowHandle == newRowHandle && newRow != null ? newRow : GetRow(rowHandle);
            if (row == null) return;
            DX.SetField(row, field, value);
            RefreshRow(rowHandle);
            GridControl?.Footer.Invalidate();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        RepositoryItem EditorFor(int rowHandle, GridColumn c)
        {
            if (CustomRowCellEdit == null) return c.ColumnEdit;
            var a = new CustomRowCellEditEventArgs(rowHandle, c, c.ColumnEdit);
            CustomRowCellEdit(this, a);
            return a.RepositoryItem;
        }
        string DisplayText(int rowHandle, GridColumn c, object v)
        {
            if (!c.DisplayFormat.IsEmpty) return c.DisplayFormat.GetDisplayText(v);
            var ri = EditorFor(rowHandle, c);
            return ri != null && !(ri is RepositoryItemCheckEdit) ? ri.GetDisplayText(v) : DX.Format(v, null);
        }

        object newRow; int newRowHandle = GridControl.InvalidRowHandle;
        /// <summary>Adds a row to the data source (InitNewRow may fill it) and focuses it.</summary>
        public void AddNewRow()
        {
            if (!(list is IBindingList bl) || !bl.AllowNew) throw new InvalidOperationException("The data source does not allow new rows.");
            // In this stub the new row is committed to the source at once and InitNewRow gets its
            // list index; in DevExpress the row stays uncommitted under
            // GridControl.NewItemRowHandle until it is posted.
            newRow = bl.AddNew();
            newRowHandle = list.IndexOf(newRow);
            try
            {
                InitNewRow?.Invoke(this, new InitNewRowEventArgs(newRowHandle));
                (newRow as IEditableObject)?.EndEdit();
            }
            catch { (newRow as IEditableObject)?.CancelEdit(); throw; }
            finally { newRowHandle = GridControl.InvalidRowHandle; }
            int h = list.IndexOf(newRow);
            newRow = null;
            SyncRows();
            FocusedRowHandle = h;
        }
        public void DeleteRow(int rowHandle)
        {
            var r = GetRow(rowHandle);
            if (r is DataRowView drv) drv.Delete();
            else if (r != null && !list.IsFixedSize && !list.IsReadOnly) list.RemoveAt(rowHandle);
            SyncRows();
        }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }
        public bool PostEditor() { try { return Dgv?.EndEdit() ?? true; } catch (Exception) { return false; } }
        public void CloseEditor() => PostEditor();
        /// <summary>
        /// This stub only posts the cell editor's value; DevExpress also validates the focused row
        /// and ends its edit in the data source.
        /// </summary>
        public bool UpdateCurrentRow() => PostEditor();
        public void ShowEditor() => Dgv?.BeginEdit(true);
        public void HideEditor() => Dgv?.CancelEdit();
        #endregion

        #region Focus and selection
        public int FocusedRowHandle
        {
            get { var cc = Dgv?.CurrentCell; int n = RowCount; return cc != null && cc.RowIndex < n ? cc.RowIndex : n > 0 ? 0 : GridControl.InvalidRowHandle; }
            set
            {
                var g = Dgv; if (g == null || value < 0 || value >= g.RowCount) return;
                int ci = g.CurrentCell != null && g.Columns[g.CurrentCell.ColumnIndex].Visible ? g.CurrentCell.ColumnIndex
                    : g.Columns.Cast<DataGridViewColumn>().Where(d => d.Visible).OrderBy(d => d.DisplayIndex).Select(d => d.Index).DefaultIfEmpty(-1).First();
                if (ci >= 0) try { g.CurrentCell = g[ci, value]; } catch (Exception) { }
                CheckFocus();
            }
        }
        public GridColumn FocusedColumn
        {
            get { var cc = Dgv?.CurrentCell; return cc == null ? null : ColumnAt(cc.ColumnIndex); }
            set { var g = Dgv; int r = FocusedRowHandle; if (g != null && value?.Dgc != null && value.Visible && r >= 0 && r < g.RowCount) try { g.CurrentCell = g[value.Dgc.Index, r]; } catch (Exception) { } }
        }
        /// <summary>Selected row handles, ascending; with no selection made in the grid, the focused row.</summary>
        public int[] GetSelectedRows()
        {
            var g = Dgv; int n = RowCount;
            if (g == null) return n > 0 ? new[] { 0 } : new int[0];
            var rows = g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i < n).OrderBy(i => i).ToArray();
            if (rows.Length == 0 && g.CurrentCell == null && n > 0) return new[] { 0 };
            return rows;
        }
        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);
        public void SelectRow(int rowHandle) { var g = Dgv; if (g != null && rowHandle >= 0 && rowHandle < g.RowCount) g.Rows[rowHandle].Selected = true; }
        public void UnselectRow(int rowHandle) { var g = Dgv; if (g != null && rowHandle >= 0 && rowHandle < g.RowCount) g.Rows[rowHandle].Selected = false; }
        public void SelectRange(int startRowHandle, int endRowHandle) { for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) SelectRow(i); }
        public void ClearSelection() => Dgv?.ClearSelection();
        public void SelectAll() { if (OptionsSelection.MultiSelect) Dgv?.SelectAll(); }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt };
            var g = Dgv; if (g == null) return hi;
            var ht = g.HitTest(pt.X - g.Left, pt.Y - g.Top);
            // GridHitTest.Footer and Row are never produced by this stub; DevExpress reports
            // Footer for a point over the footer panel.
            if (ht.Type == DataGridViewHitTestType.Cell && ht.RowIndex >= 0) { hi.HitTest = GridHitTest.RowCell; hi.RowHandle = ht.RowIndex; hi.Column = ColumnAt(ht.ColumnIndex); }
            else if (ht.Type == DataGridViewHitTestType.RowHeader && ht.RowIndex >= 0) { hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = ht.RowIndex; }
            else if (ht.Type == DataGridViewHitTestType.ColumnHeader) { hi.HitTest = GridHitTest.Column; hi.Column = ColumnAt(ht.ColumnIndex); }
            else if (ht.Type == DataGridViewHitTestType.TopLeftHeader) hi.HitTest = GridHitTest.ColumnPanel;
            else if (ht.Type == DataGridViewHitTestType.None) hi.HitTest = GridHitTest.EmptyRow;
            return hi;
        }
        #endregion

        #region Sorting, filtering, find panel
        internal void SortChanged(GridColumn c)
        {
            if (c != null)
            {
                if (c.SortOrder == ColumnSortOrder.None) c.sortIndex = -1;
                else if (c.sortIndex < 0) c.sortIndex = Columns.Count(o => o.sortIndex >= 0);
            }
            ApplySort();
        }
        void ApplySort()
        {
            foreach (var c in Columns) if (c.Dgc != null && !syncing) try { c.Dgc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None; } catch (Exception) { }
            if (dv == null) return;
            string s = string.Join(", ", Columns.Where(c => c.SortOrder != ColumnSortOrder.None && dv.Table.Columns.Contains(c.FieldName)).OrderBy(c => c.sortIndex)
                .Select(c => "[" + c.FieldName.Replace("]", "\\]") + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
            try { if (dv.Sort != s) dv.Sort = s; } catch (Exception) { }
        }
        public void ClearSorting() { foreach (var c in Columns) c.SetSort(ColumnSortOrder.None, -1); ApplySort(); }

        public string ActiveFilterString { get => filter; set { filter = value ?? ""; ApplyFilter(); } }
        public bool ActiveFilterEnabled { get => filterEnabled; set { filterEnabled = value; ApplyFilter(); } }
        public void ClearColumnsFilter() => ActiveFilterString = "";
        public string FindFilterText => find;
        public void ApplyFindFilter(string text) { find = text ?? ""; ApplyFilter(); }
        public void ShowFindPanel() { findShown = true; UpdateFindPanel(); GridControl?.FindBox.Focus(); }
        public void HideFindPanel() { findShown = false; UpdateFindPanel(); }
        public bool IsFindPanelVisible => findShown;
        void UpdateFindPanel()
        {
            if (GridControl == null || GridControl.MainView != this) return;
            // In this stub the auto filter row opens the same single search box as the find panel;
            // in DevExpress it is a row of per-column filter editors under the column headers.
            bool show = findShown || OptionsView.ShowAutoFilterRow;
            GridControl.FindPanel.Visible = show;
            if (!show && GridControl.FindBox.Text.Length > 0) GridControl.FindBox.Text = "";
        }

        void ApplyFilter()
        {
            if (dv == null) return;
            string findExpr = find.Trim().Length == 0 ? "" : string.Join(" OR ", Columns.Where(c => c.Visible && dv.Table.Columns.Contains(c.FieldName))
                .Select(c => "CONVERT([" + c.FieldName + "], 'System.String') LIKE '%" + Like(find.Trim().Replace("'", "''")) + "%'"));
            var parts = new[] { sourceFilter, filterEnabled ? ToRowFilter(filter) : "", findExpr }.Where(p => p.Trim().Length > 0).Select(p => "(" + p + ")");
            string f = string.Join(" AND ", parts);
            try { if (dv.RowFilter != f) dv.RowFilter = f; } catch (Exception) { }
        }
        static string Like(string v) => Regex.Replace(v, @"[\*%\[\]]", "[$0]");
        /// <summary>DevExpress criteria functions to DataView filter syntax.</summary>
        static string ToRowFilter(string s)
        {
            const string arg = @"\(\s*(\[[^\]]+\])\s*,\s*'((?:[^']|'')*)'\s*\)";
            s = Regex.Replace(s, "(?i)Contains" + arg, m => m.Groups[1] + " LIKE '%" + Like(m.Groups[2].Value) + "%'");
            s = Regex.Replace(s, "(?i)StartsWith" + arg, m => m.Groups[1] + " LIKE '" + Like(m.Groups[2].Value) + "%'");
            s = Regex.Replace(s, "(?i)EndsWith" + arg, m => m.Groups[1] + " LIKE '%" + Like(m.Groups[2].Value) + "'");
            return Regex.Replace(s, @"(?i)IsNullOrEmpty\(\s*(\[[^\]]+\])\s*\)", m => "(" + m.Groups[1] + " IS NULL OR " + m.Groups[1] + " = '')");
        }
        #endregion

        #region Summaries and footer
        internal object ComputeSummary(SummaryItemType type, string field)
        {
            if (type == SummaryItemType.Count) return RowCount;
            var values = new List<object>();
            for (int i = 0; i < RowCount; i++) { var v = GetRowCellValue(i, field); if (!DX.IsNull(v)) values.Add(v); }
            decimal Dec(object v) { try { return Convert.ToDecimal(v); } catch (Exception) { return 0m; } }
            switch (type)
            {
                case SummaryItemType.Sum: return values.Sum(Dec);
                case SummaryItemType.Average: return values.Count == 0 ? null : (object)values.Average(Dec);
                case SummaryItemType.Min: return values.Count == 0 ? null : values.Aggregate((a, b) => Comparer.Default.Compare(a, b) <= 0 ? a : b);
                case SummaryItemType.Max: return values.Count == 0 ? null : values.Aggregate((a, b) => Comparer.Default.Compare(a, b) >= 0 ? a : b);
                default: return null;
            }
        }

        internal void PaintFooter(Graphics gr, Rectangle r)
        {
            var g = Dgv; if (g == null) return;
            gr.Clear(SystemColors.Control);
            int x = g.Left + (g.RowHeadersVisible ? g.RowHeadersWidth : 0) - g.HorizontalScrollingOffset;
            foreach (var d in g.Columns.Cast<DataGridViewColumn>().Where(d => d.Visible).OrderBy(d => d.DisplayIndex))
            {
                var s = (d.Tag as GridColumn)?.SummaryItem;
                if (s != null && s.SummaryType != SummaryItemType.None)
                {
                    var cell = new Rectangle(x + 1, r.Y + 1, d.Width - 2, r.Height - 3);
                    gr.DrawRectangle(SystemPens.ControlDark, cell);
                    TextRenderer.DrawText(gr, s.GetDisplayText(s.SummaryValue), g.Font, cell, SystemColors.ControlText,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
                x += d.Width;
            }
        }
        #endregion

        #region Layout and export
        public void SaveLayoutToXml(string xmlFile) { using (var s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string xmlFile) { using (var s = File.OpenRead(xmlFile)) RestoreLayoutFromStream(s); }
        /// <summary>Columns (order, visibility, width, caption, sort) and the filter, as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // The XML is this stub's own format, holding only the columns and the filter;
            // DevExpress layout files use its serializer's format and store many more view
            // settings.
            new XElement("GridLayout", new XAttribute("Filter", filter),
                Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName), new XAttribute("Name", c.Name), new XAttribute("Caption", c.Caption),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.Visible ? c.VisibleIndex : -1), new XAttribute("Width", c.Width),
                    new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", c.sortIndex))))
                .Save(new StreamWriter(stream, new System.Text.UTF8Encoding(false)) { AutoFlush = true });
        }
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = XElement.Load(stream);
            BeginUpdate();
            try
            {
                foreach (var e in doc.Elements("Column"))
                {
                    string f = (string)e.Attribute("FieldName") ?? "";
                    var c = Columns[f];
                    if (c == null) { c = new GridColumn { FieldName = f }; Columns.Add(c); }
                    c.Name = (string)e.Attribute("Name") ?? c.Name;
                    c.Caption = (string)e.Attribute("Caption") ?? c.Caption;
                    c.Width = (int?)e.Attribute("Width") ?? c.Width;
                    c.visibleIndex = (bool?)e.Attribute("Visible") == true ? Math.Max(0, (int?)e.Attribute("VisibleIndex") ?? 0) : -1;
                    Enum.TryParse((string)e.Attribute("SortOrder") ?? "None", out ColumnSortOrder so);
                    c.SetSort(so, so == ColumnSortOrder.None ? -1 : (int?)e.Attribute("SortIndex") ?? 0);
                }
                filter = (string)doc.Attribute("Filter") ?? "";
                ColumnsMoved(null);
            }
            finally { EndUpdate(); }
            ApplyDisplayOrder();
            ApplySort();
            ApplyFilter();
        }

        /// <summary>Header row (captions) then the rows, visible columns in their order.</summary>
        List<object[]> ExportRows(bool asText = false)
        {
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var rows = new List<object[]> { cols.Select(c => (object)c.Caption).ToArray() };
            for (int h = 0; h < RowCount; h++)
                rows.Add(cols.Select(c =>
                {
                    var v = GetRowCellValue(h, c);
                    bool listEditor = c.ColumnEdit is RepositoryItemPopupBase p && (p.IsList || p is RepositoryItemCheckedComboBoxEdit) || c.ColumnEdit is RepositoryItemRadioGroup;
                    return !asText && !listEditor && (DX.IsNumber(v) || v is DateTime || v is bool) ? v : GetRowCellDisplayText(h, c);
                }).ToArray());
            return rows;
        }
        string SheetName => ViewCaption.Length > 0 ? ViewCaption : GridControl?.Name;
        public void ExportToXls(string filePath) => DX.WriteXls(filePath, SheetName, ExportRows(), true);
        public void ExportToXls(string filePath, XlsExportOptions options) => DX.WriteXls(filePath, options?.SheetName ?? SheetName, ExportRows(), true);
        public void ExportToXlsx(string filePath) => DX.WriteXlsx(filePath, SheetName, ExportRows(), true);
        public void ExportToXlsx(string filePath, XlsxExportOptions options) => DX.WriteXlsx(filePath, options?.SheetName ?? SheetName, ExportRows(), true);
        public void ExportToCsv(string filePath) => DX.WriteCsv(filePath, ExportRows(true));
        /// <summary>No printer here: nothing is printed.</summary>
        public void Print() { }
        /// <summary>
        /// No preview is shown in this stub; DevExpress opens a print preview window.
        /// </summary>
        public void ShowPrintPreview() { }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnPanel, Footer, EmptyRow }

    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InDataRow => InRow && RowHandle >= 0;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel;
        public bool IsValid => HitTest != GridHitTest.None;
    }
}
