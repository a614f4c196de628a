// Stand-in for the DevExpress WinForms suite, used to build and run ImpWycBank here (not DevExpress code).
// Namespaces: DevExpress.Utils, DevExpress.Utils.Menu, DevExpress.Data, DevExpress.Skins,
// DevExpress.LookAndFeel, DevExpress.UserSkins. Shared helpers for the other files live here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Collection that tells its owner about every change.</summary>
    public class DXCollection<T> : Collection<T>
    {
        internal Action<T> Inserted, Removed;
        internal Action Changed;
        public void AddRange(params T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Inserted?.Invoke(item); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { Removed?.Invoke(this[index]); base.SetItem(index, item); Inserted?.Invoke(item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { var o = this[index]; base.RemoveItem(index); Removed?.Invoke(o); Changed?.Invoke(); }
        protected override void ClearItems() { var all = this.ToList(); base.ClearItems(); foreach (var o in all) Removed?.Invoke(o); Changed?.Invoke(); }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class FormatInfo
    {
        FormatType type; string format = "";
        internal Action Changed;
        public FormatType FormatType { get => type; set { type = value; Changed?.Invoke(); } }
        public string FormatString { get => format; set { format = value ?? ""; if (type == FormatType.None && format.Length > 0) type = FormatType.Custom; Changed?.Invoke(); } }
        public IFormatProvider Format { get; set; }
        public bool IsEmpty => type == FormatType.None || format.Length == 0;
        public string GetDisplayText(object v) => DX.Format(v, IsEmpty ? null : format);
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        HorzAlignment h; VertAlignment v; WordWrap w;
        internal Action Changed;
        public HorzAlignment HAlignment { get => h; set { h = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get => v; set { v = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get => w; set { w = value; Changed?.Invoke(); } }
    }

    /// <summary>Colours, font and text options that a control applies when it paints.</summary>
    public class AppearanceObject
    {
        Font font; Color fore = Color.Empty, back = Color.Empty, back2 = Color.Empty, border = Color.Empty;
        internal event Action Changed;
        public AppearanceObject() { TextOptions.Changed = () => { Options.UseTextOptions = true; Changed?.Invoke(); }; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        internal bool FontSet => font != null;
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Options.UseFont = value != null; Changed?.Invoke(); } }
        public Color ForeColor { get => fore; set { fore = value; Options.UseForeColor = !value.IsEmpty; Changed?.Invoke(); } }
        public Color BackColor { get => back; set { back = value; Options.UseBackColor = !value.IsEmpty; Changed?.Invoke(); } }
        public Color BackColor2 { get => back2; set { back2 = value; Changed?.Invoke(); } }
        public Color BorderColor { get => border; set { border = value; Options.UseBorderColor = !value.IsEmpty; Changed?.Invoke(); } }
        internal void ApplyTo(DataGridViewCellStyle s)
        {
            if (!fore.IsEmpty) s.ForeColor = fore;
            if (!back.IsEmpty && back.A > 0) s.BackColor = back;
            if (font != null) s.Font = font;
        }
    }

    public abstract class BaseToolTipItem { public string Text { get; set; } }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipItemCollection : DXCollection<BaseToolTipItem> { }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        /// <summary>
        /// Hover shows this joined text, so title and items come out as plain lines with empty ones
        /// dropped. A real SuperToolTip draws its title and items in their own styled layout.
        /// </summary>
        public override string ToString() => string.Join(Environment.NewLine, Items.Select(i => i.Text).Where(t => !string.IsNullOrEmpty(t)));
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public ToolTipControlInfo(object @object, string text, string title) : this(@object, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        { SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition; }
        public Control SelectedControl { get; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its GetActiveObjectInfo handlers what to show for the point under the mouse and shows it.</summary>
    public class ToolTipController : Component
    {
        static ToolTipController defaultController;
        ToolTip tip; string shown;
        public static ToolTipController DefaultController => defaultController ?? (defaultController = new ToolTipController());
        public int AutoPopDelay { get; set; } = 5000;
        /// <summary>
        /// InitialDelay is stored but never applied in this stub, because Hover passes only
        /// AutoPopDelay to the WinForms ToolTip. DevExpress waits this many milliseconds before
        /// showing a tip.
        /// </summary>
        public int InitialDelay { get; set; } = 500;
        /// <summary>
        /// AllowHtmlText is stored but never read in this stub, so tips are always shown as plain
        /// text by the WinForms ToolTip. DevExpress renders its HTML-like formatting tags when this
        /// is true.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        internal bool HasHandlers => GetActiveObjectInfo != null;

        internal void Hover(Control control, Point pt)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, pt);
            GetActiveObjectInfo?.Invoke(this, e);
            string text = e.Info == null ? null : (e.Info.SuperTip?.ToString() ?? e.Info.Text);
            if (string.IsNullOrEmpty(text)) { if (shown != null) { tip?.Hide(control); shown = null; } return; }
            if (text == shown) return;
            if (tip == null) tip = new ToolTip();
            tip.AutoPopDelay = AutoPopDelay;
            shown = text;
            try { tip.Show(text, control, pt.X + 12, pt.Y + 16, AutoPopDelay); } catch { }
        }
        protected override void Dispose(bool disposing) { if (disposing) tip?.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Component that stands for the application-wide tool tip controller.</summary>
    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipController DefaultController => ToolTipController.DefaultController;
        /// <summary>
        /// This stub ignores both arguments and does nothing. DevExpress turns HTML text formatting
        /// on or off for that control's tool tips.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
    }

    /// <summary>Helpers shared by the stand-in's editors, grid and reports.</summary>
    internal static class DX
    {
        public static bool IsNull(object v) => v == null || v is DBNull;

        public static bool ValuesEqual(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            if (a.Equals(b)) return true;
            if (IsNumber(a) && IsNumber(b))
                try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); } catch { return false; }
            if (a is bool || b is bool) return false;
            return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.Ordinal);
        }

        public static bool IsNumber(object v) => v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is ushort || v is sbyte;

        public static string Format(object v, string format)
        {
            if (IsNull(v)) return string.Empty;
            if (!string.IsNullOrEmpty(format))
                try { return format.Contains("{0") ? string.Format(format, v) : v is IFormattable f ? f.ToString(format, null) : v.ToString(); }
                catch (FormatException) { }
            if (v is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
            return Convert.ToString(v);
        }

        /// <summary>The rows of a data source (DataTable, DataView, DataSet+member, IListSource, IList, IEnumerable).</summary>
        public static IList GetList(object ds, string member)
        {
            if (ds is DataSet set) ds = !string.IsNullOrEmpty(member) && set.Tables.Contains(member) ? set.Tables[member] : set.Tables.Count > 0 ? set.Tables[0] : null;
            if (ds is IListSource ls) return ls.GetList();
            if (ds is IList l) return l;
            if (ds is IEnumerable e) return new ArrayList(e.Cast<object>().ToArray());
            return null;
        }

        public static object GetField(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is DataRowView v) { var t = v.Row.Table; return t.Columns.Contains(field) && v.Row.RowState != DataRowState.Deleted ? v.Row[field] : null; }
            if (row is DataRow r) return r.Table.Columns.Contains(field) && r.RowState != DataRowState.Deleted ? r[field] : null;
            var pd = TypeDescriptor.GetProperties(row).Find(field, true);
            return pd?.GetValue(row);
        }

        public static IEnumerable<string> FieldNames(IList list)
        {
            PropertyDescriptorCollection props = list is ITypedList tl ? tl.GetItemProperties(null)
                : list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor p in props)
                if (!typeof(IList).IsAssignableFrom(p.PropertyType) && !typeof(IListSource).IsAssignableFrom(p.PropertyType))
                    yield return p.Name;
        }

        public static Type FieldType(IList list, string field)
        {
            if (list is DataView dv) return dv.Table.Columns.Contains(field) ? dv.Table.Columns[field].DataType : null;
            var props = list is ITypedList tl ? tl.GetItemProperties(null) : list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : null;
            return props?.Find(field, true)?.PropertyType;
        }

        public static void SetField(object row, string field, object value)
        {
            DataRow r = (row as DataRowView)?.Row ?? row as DataRow;
            if (r != null) { var c = r.Table.Columns[field]; r[field] = ConvertTo(value, c.DataType) ?? (object)DBNull.Value; return; }
            var pd = row == null ? null : TypeDescriptor.GetProperties(row).Find(field, true);
            pd?.SetValue(row, ConvertTo(value, pd.PropertyType));
        }

        public static object ConvertTo(object v, Type t)
        {
            if (IsNull(v)) return null;
            if (t == null || t.IsInstanceOfType(v)) return v;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (v is string s && s.Trim().Length == 0 && t != typeof(string)) return null;
            return t == typeof(object) ? v : TypeDescriptor.GetConverter(t).CanConvertFrom(v.GetType())
                ? TypeDescriptor.GetConverter(t).ConvertFrom(null, CultureInfo.CurrentCulture, v) : Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
        }

        /// <summary>Runs the action on the control's UI thread.</summary>
        public static void UI(Control c, Action a)
        {
            if (c != null && c.IsHandleCreated && c.InvokeRequired) { try { c.BeginInvoke(a); } catch (InvalidOperationException) { } }
            else a();
        }

        #region Export files (rows of cells; the first row is written as a header when header is true)
        public static void WriteCsv(string path, IEnumerable<object[]> rows)
        {
            var sb = new StringBuilder();
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            foreach (var r in rows)
                sb.AppendLine(string.Join(sep, r.Select(c => { var s = c is string str ? str : Format(c, null); return s.Contains(sep) || s.IndexOfAny(new[] { '"', '\n', '\r' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s; })));
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
        }

        /// <summary>SpreadsheetML 2003 workbook (opens in Excel and LibreOffice).</summary>
        public static void WriteXls(string path, string sheet, IList<object[]> rows, bool header)
        {
            using (var w = XmlWriter.Create(path, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ns);
                w.WriteAttributeString("xmlns", "ss", null, ns);
                w.WriteStartElement("Styles", ns);
                w.WriteStartElement("Style", ns); w.WriteAttributeString("ss", "ID", ns, "d");
                w.WriteStartElement("NumberFormat", ns); w.WriteAttributeString("ss", "Format", ns, "Short Date"); w.WriteEndElement(); w.WriteEndElement();
                w.WriteStartElement("Style", ns); w.WriteAttributeString("ss", "ID", ns, "h");
                w.WriteStartElement("Font", ns); w.WriteAttributeString("ss", "Bold", ns, "1"); w.WriteEndElement(); w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("Worksheet", ns); w.WriteAttributeString("ss", "Name", ns, SheetName(sheet));
                w.WriteStartElement("Table", ns);
                for (int i = 0; i < rows.Count; i++)
                {
                    w.WriteStartElement("Row", ns);
                    foreach (var c in rows[i])
                    {
                        w.WriteStartElement("Cell", ns);
                        string type = "String", text;
                        if (IsNull(c)) text = "";
                        else if (IsNumber(c)) { type = "Number"; text = Convert.ToString(c, CultureInfo.InvariantCulture); }
                        else if (c is bool b) text = b ? "True" : "False";
                        else if (c is DateTime d) { type = "DateTime"; text = d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); w.WriteAttributeString("ss", "StyleID", ns, "d"); }
                        else text = Convert.ToString(c);
                        if (header && i == 0) w.WriteAttributeString("ss", "StyleID", ns, "h");
                        w.WriteStartElement("Data", ns); w.WriteAttributeString("ss", "Type", ns, type); w.WriteString(Clean(text)); w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement();
            }
        }

        /// <summary>Minimal Office Open XML workbook with one sheet (inline strings, date and bold styles).</summary>
        public static void WriteXlsx(string path, string sheet, IList<object[]> rows, bool header)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string pkg = "http://schemas.openxmlformats.org/package/2006/relationships";
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"" + main + "\"><sheetData>");
            for (int i = 0; i < rows.Count; i++)
            {
                sb.Append("<row r=\"").Append(i + 1).Append("\">");
                for (int j = 0; j < rows[i].Length; j++)
                {
                    object c = rows[i][j];
                    if (IsNull(c)) continue;
                    string r = ColumnLetters(j) + (i + 1), s = header && i == 0 ? " s=\"2\"" : "";
                    if (IsNumber(c)) sb.Append($"<c r=\"{r}\"{s}><v>{Convert.ToString(c, CultureInfo.InvariantCulture)}</v></c>");
                    else if (c is bool b) sb.Append($"<c r=\"{r}\" t=\"b\"{s}><v>{(b ? 1 : 0)}</v></c>");
                    else if (c is DateTime d) sb.Append($"<c r=\"{r}\" s=\"1\"><v>{d.ToOADate().ToString(CultureInfo.InvariantCulture)}</v></c>");
                    else sb.Append($"<c r=\"{r}\" t=\"inlineStr\"{s}><is><t xml:space=\"preserve\">{Escape(Convert.ToString(c))}</t></is></c>");
                }
                sb.Append("</row>");
            }
            sb.Append("</sheetData></worksheet>");
            if (File.Exists(path)) File.Delete(path);
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                void Put(string name, string text) { using (var s = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) s.Write(text); }
                Put("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/></Types>");
                Put("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"" + pkg + "\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Put("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"" + main + "\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + Escape(SheetName(sheet)) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Put("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"" + pkg + "\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + "<Relationship Id=\"rId2\" Type=\"" + rel + "/styles\" Target=\"styles.xml\"/></Relationships>");
                Put("xl/styles.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><styleSheet xmlns=\"" + main + "\">"
                    + "<fonts count=\"2\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>"
                    + "<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>"
                    + "<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>"
                    + "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>"
                    + "<cellXfs count=\"3\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/><xf numFmtId=\"14\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>"
                    + "<xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/></cellXfs></styleSheet>");
                Put("xl/worksheets/sheet1.xml", sb.ToString());
            }
        }

        static string SheetName(string s) { s = new string((s ?? "").Where(ch => "[]:*?/\\".IndexOf(ch) < 0).ToArray()); return s.Length == 0 ? "Sheet1" : s.Length > 31 ? s.Substring(0, 31) : s; }
        static string ColumnLetters(int i) { string s = ""; for (i++; i > 0; i = (i - 1) / 26) s = (char)('A' + (i - 1) % 26) + s; return s; }
        static string Clean(string s) => new string((s ?? "").Where(ch => ch == '\t' || ch == '\n' || ch == '\r' || ch >= ' ').ToArray());
        static string Escape(string s) => System.Security.SecurityElement.Escape(Clean(s));
        #endregion
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that can show the context menus of editors and grids (BarManager).</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Both methods have empty bodies in this stub, so forms keep plain WinForms borders and
        /// title bars. DevExpress turns on skin painting of form title bars and of MDI forms.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>
    /// This stub has an empty body and registers nothing. DevExpress registers its extra skins here
    /// so they can be chosen by name afterwards.
    /// </summary>
    public static class BonusSkins { public static void Register() { } }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Look-and-feel settings: accepted, nothing changes (plain WinForms painting).</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "DevExpress Style";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseWindowsXPTheme { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        /// <summary>
        /// This stub only stores the name, and nothing reads it to paint. DevExpress switches the
        /// look-and-feel to that skin and repaints the controls that use it.
        /// </summary>
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    /// <summary>
    /// This stub has an empty body, so nothing is notified. DevExpress raises the default
    /// look-and-feel's change notification so the controls that follow it update their painting.
    /// </summary>
    public static class LookAndFeelHelper { public static void ForceDefaultLookAndFeelChanged() { } }
}
