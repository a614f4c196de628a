/*
 * Handles MainForm commands: opening a view, building its filtered SQL from the filter panel,
 * loading the result into the grid, and the menu actions for import, editing, deleting, printing,
 * export and links. Opening a view runs otworzNowego, then ApplyTableLayout, then WczytajWiersze,
 * which passes ZapytanieWidoku's SQL to PokazTabele, and finally restores the saved grid layout.
 * trybImportu is shared state: once a payment file is loaded into the grid it allows in-cell
 * editing and row highlighting and blocks the edit and delete dialogs, and every PokazTabele call
 * clears it again. isLoaded keeps FilterChanged from reloading while a view is being opened.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Pelmeto;
using Pelmeto.Utils;
using Pelmeto.Utils.enu;

public sealed partial class MainForm : FrmStandart
{
    /// <summary>
    /// True while the grid holds payments from an imported file rather than a table view.
    /// </summary>
    private bool trybImportu = false;
    /// <summary>
    /// Path of the last imported file; it is preselected only when the command comes from
    /// lastImportItem.
    /// </summary>
    private string ostatniImport = null;
    /// <summary>
    /// Built on first use and then reused for every cell of the TypCiecia column.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit typyCiecia = null;

    #region Połączenie i status
    /// <summary>
    /// Otwiera połączenie z bazą programu według pliku konfiguracji
    /// </summary>
    /// <param name="ponownie">Zamyka otwarte połączenie przed otwarciem</param>
    bool InitializeConnection(bool ponownie)
    {
        // With ponownie set, an open connection is closed first so Polacz starts afresh; otherwise
        // Polacz is called whatever the current state.
        if (ponownie && MsSqlU.ConnectState == ConnectionState.Open)
            MsSqlU.Rozlacz();
        return MsSqlU.Polacz();
    }

    string RefreshStatus(string text)
    {
        recordCount.Caption = text;
        return text;
    }

    void OnSferaStatusChanged(string status)
    {
        // Status can arrive off the UI thread, so it is marshalled through Refresher with Invoke,
        // and the status caption is only set on the form's thread.
        if (InvokeRequired)
            Invoke(Refresher, status);
        else
            RefreshStatus(status);
    }
    #endregion

    #region Widoki
    /// <summary>
    /// Aktualnie otwarty widok
    /// </summary>
    eTabl aktualnaZakladka()
    {
        return CurrentTable;
    }

    /// <summary>
    /// Otwiera widok z jego panelem filtrów i zapamiętanym stanem
    /// </summary>
    void otworzNowego(eTabl tabl)
    {
        try
        {
            // Cleared so that filter editor changes made by ApplyTableLayout do not trigger
            // FilterChanged reloads, and the view is queried once.
            isLoaded = false;
            trybImportu = false;
            // Must be set before WczytajWiersze, because ZapytanieWidoku picks its query from
            // CurrentTable.
            CurrentTable = tabl;
            // The stored row for the view supplies both the filter panel setup and, after loading,
            // the column layout in PaUklad.
            DataRow dr = MsSqlU.ExeComToDataRow("SELECT * FROM " + eTabl.Zzzqa_Iwb_Pamietanie + " WHERE PaIdView = " + (int)tabl);
            ApplyTableLayout(dr);
            WczytajWiersze(true, false);
            // The layout is restored after the rows are loaded, because PokazTabele may clear and
            // regenerate the columns and would discard a layout restored earlier.
            BindingHelper.LoadGridLayout(dr["PaUklad"], ResultsGridView);
            RecalculateDayCount(this, EventArgs.Empty);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
        // Set again even when opening failed, so later filter changes reload rows.
        isLoaded = true;
    }

    /// <summary>
    /// Zapytanie widoku z warunkami z panelu filtrów
    /// </summary>
    string ZapytanieWidoku()
    {
        // The date range is half-open: dateFrom on the 1st and dateTo on the 3rd give >= the 1st
        // and < the 4th, which covers every time on the 3rd.
        string od = ValueConverter.d(dateFrom.DateTime.Date), doDnia = ValueConverter.d(dateTo.DateTime.Date.AddDays(1));
        switch (CurrentTable)
        {
            case eTabl.Zest_Iwb_Wyciagi:
                // Services (tw_Rodzaj 2) are left-joined to their statement settings, so a service
                // with no settings row still appears, with Id 0 and its catalogue name.
                string s = "SELECT ISNULL(w.TwId, 0) AS Id, t.tw_Id AS WykonawcaUslugi, t.tw_Symbol AS Symbol, ISNULL(w.TwNazwa, t.tw_Nazwa) AS TwNazwa, w.TwRachunek AS Rachunek, w.TwKod AS Kod, w.TwRodzaj AS Rodzaj, w.HistMsgIdValuStms" +
                    " FROM tw__Towar t LEFT JOIN " + eTabl.Zest_Iwb_Wyciagi + " w ON w.TwIdTowaru = t.tw_Id WHERE t.tw_Rodzaj = 2";
                // Each of these filters tests a w column, so once any filter is active, services
                // without a settings row drop out of the result.
                if (Lookup2Edit.EditValue is int && (int)Lookup2Edit.EditValue > 0)
                    s += " AND w.TwRodzaj = " + Lookup2Edit.EditValue;
                // The checked combo gives a comma-separated list; each item is trimmed and quoted
                // with ValueConverter.s. An empty list adds no condition, and null becomes ""
                // through Convert.ToString.
                string rachunki = Convert.ToString(CheckedCombo1Edit.EditValue);
                if (rachunki.Length > 0)
                    s += " AND w.TwRachunek IN (" + string.Join(",", rachunki.Split(',').Select(r => ValueConverter.s(r.Trim()))) + ")";
                if (Text1Edit.Text.Length > 0)
                    s += " AND w.TwKod LIKE " + ValueConverter.s("%" + Text1Edit.Text + "%");
                return s + " ORDER BY t.tw_Nazwa";
            case eTabl.Zest_ImportCsv:
                return "SELECT * FROM " + eTabl.Zest_ImportCsv + " WHERE IcData >= " + od + " AND IcData < " + doDnia + " ORDER BY IcData";
            case eTabl.Zzzqa_Ama_UstUslug:
                string u = "SELECT u.UuId, t.tw_Nazwa AS Usluga, u.UuCiecie AS Ciecie, u.UuGiecie AS Giecie, u.UuTypCiecia AS TypCiecia FROM " + eTabl.Zzzqa_Ama_UstUslug +
                    " u LEFT JOIN tw__Towar t ON t.tw_Id = u.UuIdUslugi";
                // Lookup value 1 limits the list to cutting settings, 2 to bending; any other
                // value lists all of them.
                if (Lookup1Edit.EditValue is int && (int)Lookup1Edit.EditValue == (int)CutHelper.ServiceKind.Ciecie)
                    u += " WHERE u.UuCiecie = 1";
                else if (Lookup1Edit.EditValue is int && (int)Lookup1Edit.EditValue == (int)CutHelper.ServiceKind.Giecie)
                    u += " WHERE u.UuGiecie = 1";
                return u + " ORDER BY u.UuId";
            case eTabl.Zzzqa_Ama_Dziennik:
                string d = "SELECT * FROM " + eTabl.Zzzqa_Ama_Dziennik + " WHERE DzData >= " + od + " AND DzData < " + doDnia;
                if (Lookup1Edit.EditValue is int && (int)Lookup1Edit.EditValue > 0)
                    d += " AND DzTabela = " + Lookup1Edit.EditValue;
                eOperacje operacja;
                // The lookup value is parsed as an eOperacje name or number; if it cannot be
                // parsed the filter is skipped, and if it can, the operation is compared by its
                // byte code.
                if (Enum.TryParse(Convert.ToString(Lookup2Edit.EditValue), out operacja))
                    d += " AND DzOperacja = " + (byte)operacja;
                return d + " ORDER BY DzId DESC";
            case eTabl.Zzzqa_Anz_SzablonyKont:
                return "SELECT SkId, SkNazwa, SkSymbolRokObrotowy, SkRewSerwer, SkRewBaza, '>>' AS [>>] FROM " + eTabl.Zzzqa_Anz_SzablonyKont + " ORDER BY SkNazwa";
            default:
                // Views without their own case read the whole table unfiltered.
                return "SELECT * FROM " + CurrentTable;
        }
    }

    /// <summary>
    /// Wczytuje wiersze widoku według filtrów
    /// </summary>
    /// <param name="wczytaj">Wczytać dane z bazy</param>
    /// <param name="zachowajPozycje">Zachować zaznaczony wiersz</param>
    void WczytajWiersze(bool wczytaj, bool zachowajPozycje)
    {
        // Nothing is queried when wczytaj is false or the connection is not open.
        if (!wczytaj || MsSqlU.ConnectState != ConnectionState.Open)
            return;
        int pozycja = ResultsGridView.FocusedRowHandle;
        // The focus is put back only if the reload succeeded and the old handle still fits the new
        // row count; focus on row 7 of a 5-row result is left where the grid puts it.
        if (PokazTabele(ZapytanieWidoku()) && zachowajPozycje && pozycja >= 0 && pozycja < ResultsGridView.DataRowCount)
            ResultsGridView.FocusedRowHandle = pozycja;
    }

    void SetLookup(LookUpEdit edit, DataTable zrodlo, object wartosc, string pole = "Nazwa", bool ukryjPole = false)
    {
        edit.Properties.DataSource = zrodlo;
        edit.Properties.DisplayMember = "Nazwa";
        edit.Properties.ValueMember = pole;
        edit.Properties.Columns.Clear();
        edit.Properties.Columns.Add(new LookUpColumnInfo("Nazwa"));
        if (!ukryjPole && pole != "Nazwa")
            edit.Properties.Columns.Add(new LookUpColumnInfo(pole));
        // The value is converted to int when the value column is int and to text otherwise, so it
        // matches the lookup's keys; null or DBNull clears the editor.
        edit.EditValue = wartosc is DBNull || wartosc == null ? null : (zrodlo.Columns[pole].DataType == typeof(int) ? (object)Convert.ToInt32(wartosc) : wartosc.ToString());
    }

    void StartujNormalny()
    {
        otworzNowego(eTabl.Zest_Iwb_Wyciagi);
    }

    void StartujDziennik()
    {
        otworzNowego(eTabl.Zzzqa_Ama_Dziennik);
    }

    void FilterChanged(object sender, EventArgs e)
    {
        // Ignored while a view is being opened; afterwards every filter change reloads and keeps
        // the focused row.
        if (isLoaded)
            WczytajWiersze(true, true);
    }

    DataRow[] ZaznaczoneWiersze()
    {
        // Negative handles, which the grid uses for non-data rows such as group rows, are skipped,
        // and handles without a DataRow are dropped, so callers get data rows only.
        return ResultsGridView.GetSelectedRows().Where(h => h >= 0).Select(h => ResultsGridView.GetDataRow(h)).Where(r => r != null).ToArray();
    }
    #endregion

    #region Zdarzenia siatki
    void OnShowingEditor(object sender, CancelEventArgs e)
    {
        // Cells are editable only in import mode; table views stay read-only in the grid.
        e.Cancel = !trybImportu;
    }

    void OnRowStyle(object sender, RowStyleEventArgs e)
    {
        // true.Equals treats null and DBNull as false, so only rows whose Import cell is exactly
        // true are highlighted.
        if (trybImportu && e.RowHandle >= 0 && true.Equals(ResultsGridView.GetRowCellValue(e.RowHandle, "Import")))
            e.Appearance.BackColor = System.Drawing.Color.Honeydew;
    }

    void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        // Only the TypCiecia column of the service settings view, outside import mode, gets the
        // cut-type lookup; other cells keep their default editor.
        if (CurrentTable == eTabl.Zzzqa_Ama_UstUslug && !trybImportu && e.Column.FieldName == "TypCiecia")
        {
            if (typyCiecia == null)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(int));
                dt.Columns.Add("Nazwa", typeof(string));
                foreach (CutHelper.TypCiecia tc in Enum.GetValues(typeof(CutHelper.TypCiecia)))
                    dt.Rows.Add((int)tc, CutHelper.NazwaTypuCiecia(tc));
                typyCiecia = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                typyCiecia.DataSource = dt;
                typyCiecia.ValueMember = "Id";
                typyCiecia.DisplayMember = "Nazwa";
            }
            e.RepositoryItem = typyCiecia;
        }
    }

    void EditSelectedRows(object sender, OpenLinkEventArgs e)
    {
        DataRow[] wiersze = ZaznaczoneWiersze();
        // Edit dialogs are blocked in import mode and when nothing is selected.
        if (trybImportu || wiersze.Length == 0)
            return;
        using (DataRowsGridForm f = new DataRowsGridForm(wiersze))
        {
            if (f.ShowDialog(this) == DialogResult.OK)
                WczytajWiersze(true, true);
        }
    }
    #endregion

    #region Menu
    void ImportFilesClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            OpenFileDialog fdl = new OpenFileDialog();
            fdl.Filter = "Pliki płatności (*.txt;*.csv)|*.txt;*.csv|Wszystkie pliki|*.*";
            if (e.Item == lastImportItem && ostatniImport != null)
                fdl.FileName = ostatniImport;
            if (fdl.ShowDialog(this) == DialogResult.OK)
            {
                PaymentImporter.ImportPaymentFile(fdl.FileName, gridMain);
                ostatniImport = fdl.FileName;
                trybImportu = true;
                RefreshStatus("Plik: " + Path.GetFileName(fdl.FileName) + ", płatności: " + ResultsGridView.DataRowCount);
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void SaveChangesClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            ResultsGridView.CloseEditor();
            DataTable dt = gridMain.DataSource as DataTable;
            // Saving applies only to an imported payment list bound as a DataTable.
            if (!trybImportu || dt == null)
                return;
            // Only rows whose Import cell is exactly true are sent; with none, the user is warned
            // and nothing runs.
            DataRow[] doImportu = dt.Rows.Cast<DataRow>().Where(r => true.Equals(r["Import"])).ToArray();
            if (doImportu.Length == 0)
            {
                MsgU.UwagaStandart("Zaznacz płatności do importu.");
                return;
            }
            // The static AktualnyWidok is set before the worker starts.
            Global.ImpWycBank.Win.XtraViewSzablony.AktualnyWidok = ResultsGridView;
            // The cast to object makes params receive one element, the array itself; without it,
            // DataRow[] would be used as the object[] and each row would become a separate
            // ListaObiektow entry.
            WorkerPasek work = new WorkerPasek(this, "Import płatności", (object)doImportu);
            work.DoWork += PaymentImporter.ProcessPaymentsWork;
            // Started with RunWorkerAsync rather than Uruchom, so this method returns at once;
            // WorkerPasek's OnDoWork then posts the progress window to this form.
            work.RunWorkerAsync();
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void EditStatementClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            if (CurrentTable == eTabl.Zest_Iwb_Wyciagi)
            {
                EditSelectedRows(sender, new OpenLinkEventArgs(string.Empty));
            }
            else if (CurrentTable == eTabl.Zzzqa_Ama_UstUslug)
            {
                object id = ResultsGridView.FocusedRowHandle >= 0 ? ResultsGridView.GetFocusedRowCellValue("UuId") : null;
                // With no focused row a new setting is added without asking; otherwise Yes adds,
                // No edits the focused row and Cancel stops.
                DialogResult odp = id == null ? DialogResult.Yes : XtraMessageBox.Show("Dodać nowe ustawienie usługi?\r\n(Nie - edycja zaznaczonego)", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (odp == DialogResult.Cancel)
                    return;
                using (ServiceCutForm f = odp == DialogResult.Yes ? new ServiceCutForm(FormMode.Dodaj, 0) : new ServiceCutForm(FormMode.Edytuj, Convert.ToInt32(id)))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                        WczytajWiersze(true, true);
                }
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void DeleteSelectedClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            DataRow[] wiersze = ZaznaczoneWiersze();
            // kolumna klucza tabeli widoku
            string klucz = CurrentTable == eTabl.Zzzqa_Gartaro_WydanieZewn ? ColumnNames.ItemColumns.ZpiId : CutHelper.PrzedrostekKolumn(CurrentTable) + "Id";
            if (trybImportu || wiersze.Length == 0)
                return;
            if (XtraMessageBox.Show("Usunąć zaznaczone wiersze (" + wiersze.Length + ")?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (DataRow dr in wiersze)
            {
                // The statement view exposes its key under the alias Id (ISNULL(w.TwId, 0)), so
                // TwId is read from "Id", and services with no settings row (Id 0) are skipped.
                object id = dr[klucz == "TwId" ? "Id" : klucz];
                if (Convert.ToInt32(id) > 0)
                    SqlOperationLog.WriteLog("DELETE FROM " + CurrentTable + " WHERE " + klucz + " = " + id, CurrentTable, eOperacje.Usun, id);
            }
            // The focused position is not kept, since deleted rows shift the remaining ones.
            WczytajWiersze(true, false);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void CancelChangesClick(object sender, ItemClickEventArgs e)
    {
        WczytajWiersze(true, true);
    }

    void CancelChangesLinkClicked(object sender, NavBarLinkEventArgs e)
    {
        WczytajWiersze(true, true);
    }

    void CommentClick(object sender, ItemClickEventArgs e)
    {
        // Shows the focused cell's caption and display text; nothing happens without a focused
        // data cell.
        if (ResultsGridView.FocusedColumn != null && ResultsGridView.FocusedRowHandle >= 0)
            MsgU.InfoStandart(ResultsGridView.FocusedColumn.GetTextCaption() + ": " + ResultsGridView.GetRowCellDisplayText(ResultsGridView.FocusedRowHandle, ResultsGridView.FocusedColumn));
    }

    void FetchCustomersClick(object sender, ItemClickEventArgs e)
    {
        PokazTabele("SELECT Knt_KntNumer AS Symbol, Knt_Nazwa1 AS Nazwa FROM KH__Kontrahent ORDER BY Knt_Nazwa1");
    }

    void FetchDocumentsClick(object sender, ItemClickEventArgs e)
    {
        PokazTabele("SELECT * FROM dks__Dokument ORDER BY dks_Id");
    }

    /// <summary>
    /// Pokazuje w siatce wynik zapytania
    /// </summary>
    bool PokazTabele(string zapytanie)
    {
        DataTable dt = MsSqlU.ExeComToDataTable(zapytanie);
        // On a failed query the grid and import mode are left as they were.
        if (dt == null)
            return false;
        // te same kolumny (ponowny odczyt widoku): układ kolumn zostaje
        bool teSame = dt.Columns.Count == ResultsGridView.Columns.Count && ResultsGridView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().All(c => dt.Columns.Contains(c.FieldName));
        // Any newly shown result ends import mode.
        trybImportu = false;
        // The old table is unbound first, so clearing columns and binding the new table start from
        // an empty grid; PopulateColumns then creates columns from dt.
        gridMain.DataSource = null;
        if (!teSame)
            ResultsGridView.Columns.Clear();
        gridMain.DataSource = dt;
        if (!teSame)
            ResultsGridView.PopulateColumns();
        RefreshStatus("Wierszy: " + dt.Rows.Count);
        return true;
    }

    void RestoreColumnsClick(object sender, ItemClickEventArgs e)
    {
        foreach (DevExpress.XtraGrid.Columns.GridColumn kolumna in ResultsGridView.Columns)
            kolumna.Visible = true;
        // Hidden columns are shown again and all widths are refitted to their content.
        ResultsGridView.BestFitColumns();
    }

    void QuickFilterClick(object sender, ItemClickEventArgs e)
    {
        ResultsGridView.OptionsView.ShowAutoFilterRow = !ResultsGridView.OptionsView.ShowAutoFilterRow;
    }

    void ClearColumnsOpenLink(object sender, OpenLinkEventArgs e)
    {
        ResultsGridView.ClearColumnsFilter();
        e.Handled = true;
    }

    void CloseClick(object sender, ItemClickEventArgs e)
    {
        Close();
    }

    void OnNoOpAction(object sender, EventArgs e)
    {
    }

    void ShowAccountBalanceClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            // Works only in the account template view with a focused row.
            if (CurrentTable != eTabl.Zzzqa_Anz_SzablonyKont || ResultsGridView.FocusedRowHandle < 0)
                return;
            int skId = Convert.ToInt32(ResultsGridView.GetFocusedRowCellValue("SkId"));
            DataRow dr = MsSqlU.ExeComToDataRow("SELECT * FROM " + eTabl.Zzzqa_Anz_SzablonyKont + " WHERE SkId = " + skId);
            // The REW connection is built from the template row, with the stored password decoded
            // by SzyfrHaslaU.OdKoduj (text not in its encoded form is used as is); the using
            // statement covers the whole if block, so the connection stays open until the report
            // window closes.
            using (SqlConnection cn = MsSqlU.Polacz((string)dr["SkRewSerwer"], (string)dr["SkRewBaza"], (bool)dr["SkRewAutent"], (string)dr["SkRewLogin"], SzyfrHaslaU.OdKoduj((string)dr["SkRewHaslo"])))
            if (cn != null && cn.State == ConnectionState.Open)
            {
                // The fiscal year is looked up by symbol on the REW connection; only an id above 0
                // counts as found.
                int rkId = MsSqlU.ExeComToInt("SELECT " + ColumnIds.TurnoverKind.RkId + " FROM " + ColumnIds.ItemColumns.RokiObrotowe +
                    " WHERE " + ColumnIds.TurnoverKind.RkSymbol + " = " + ValueConverter.s(dr["SkSymbolRokObrotowy"]), cn);
                if (rkId > 0)
                {
                    using (MonthlyReportForm f = new MonthlyReportForm(skId, rkId, cn))
                        f.ShowDialog(this);
                }
                else
                    MsgU.UwagaStandart("Nie istnieje rok obrotowy '" + dr["SkSymbolRokObrotowy"] + "' w bazie systemu REW.");
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void ShowCurrencyBalanceClick(object sender, ItemClickEventArgs e)
    {
        // Shares the account balance action.
        ShowAccountBalanceClick(sender, e);
    }
    #endregion

    #region Linki panelu filtrów
    /// <summary>
    /// Sortuje widok według kolumny, naprzemiennie rosnąco i malejąco
    /// </summary>
    void SortujKolumne(string kolumna)
    {
        var gc = ResultsGridView.Columns[kolumna];
        if (gc == null)
            return;
        // Ascending becomes descending; descending or unsorted becomes ascending.
        DevExpress.Data.ColumnSortOrder porzadek = gc.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending;
        // Clearing first leaves this column as the only sort key.
        ResultsGridView.ClearSorting();
        gc.SortOrder = porzadek;
    }

    /// <summary>
    /// Pokazuje lub ukrywa kolumnę
    /// </summary>
    void PrzelaczKolumne(string kolumna)
    {
        var gc = ResultsGridView.Columns[kolumna];
        if (gc != null)
            gc.Visible = !gc.Visible;
    }

    /// <summary>
    /// In import mode the links act on imported payment columns, otherwise on statement view
    /// columns; a missing column is ignored.
    /// </summary>
    void GuideLinkOpen(object sender, OpenLinkEventArgs e) { SortujKolumne(trybImportu ? "Kwota" : "TwNazwa"); e.Handled = true; }
    void ReleaseNotesLinkOpen(object sender, OpenLinkEventArgs e) { SortujKolumne(trybImportu ? "Data operacji" : "Symbol"); e.Handled = true; }
    void SortByCostOpenLink(object sender, OpenLinkEventArgs e) { SortujKolumne(trybImportu ? "Kontrahent" : "Rachunek"); e.Handled = true; }
    void SupportLinkOpen(object sender, OpenLinkEventArgs e) { PrzelaczKolumne("Kwota"); e.Handled = true; }
    void ForumLinkOpen(object sender, OpenLinkEventArgs e) { PrzelaczKolumne("Rozrachunki"); e.Handled = true; }
    void ManualLinkOpen(object sender, OpenLinkEventArgs e) { PrzelaczKolumne("Tytuł płatności"); e.Handled = true; }
    void SalePricesOpenLink(object sender, OpenLinkEventArgs e) { PrzelaczKolumne("Dane zleceniodawcy"); e.Handled = true; }
    /// <summary>
    /// Each click moves the start date back by one day.
    /// </summary>
    void WikiLinkOpen(object sender, OpenLinkEventArgs e) { dateFrom.DateTime = dateFrom.DateTime.AddDays(-1); e.Handled = true; }
    void DownloadLinkOpen(object sender, OpenLinkEventArgs e) { PrzelaczKolumne("Rachunek zleceniodawcy"); e.Handled = true; }

    /// <summary>
    /// Wybór widoku
    /// </summary>
    void ViewLinkOpen(object sender, OpenLinkEventArgs e)
    {
        ContextMenuStrip menu = new ContextMenuStrip();
        // Disposal is posted with BeginInvoke instead of running inside Closed, so it happens
        // after the menu's own event handling has finished.
        menu.Closed += (s, a) => BeginInvoke(new Action(menu.Dispose));
        foreach (eTabl t in new[] { eTabl.Zest_Iwb_Wyciagi, eTabl.Zest_ImportCsv, eTabl.Zzzqa_Ama_UstUslug, eTabl.Zzzqa_Ama_Dziennik, eTabl.Zzzqa_Anz_SzablonyKont, eTabl.Zzzqa_Gartaro_WydanieZewn, eTabl.Zzzqa_Gartaro_Dziennik })
        {
            // Each item's handler opens the view it was created for.
            eTabl widok = t;
            menu.Items.Add(t.ToString(), null, (s, a) => otworzNowego(widok));
        }
        // Opens just below the link.
        menu.Show(viewLink, 0, viewLink.Height);
        e.Handled = true;
    }
    #endregion

    #region Pomoc i okna
    void OtworzAdres(string adres)
    {
        try
        {
            // Process.Start opens the address with its associated program; a failure is shown as
            // an error.
            Process.Start(adres);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void HelpClick(object sender, ItemClickEventArgs e) { OtworzAdres(helpProvider.HelpNamespace); }
    void CygnusClick(object sender, ItemClickEventArgs e) { OtworzAdres("http://www.product.example"); }
    void SupportClick(object sender, ItemClickEventArgs e) { OtworzAdres("http://www.vendor.example/"); }
    void UpdateScriptClick(object sender, ItemClickEventArgs e) { OtworzAdres(issuesLink.Text); }
    void FeedbackLinkOpen(object sender, OpenLinkEventArgs e) { OtworzAdres(helpProvider.HelpNamespace); e.Handled = true; }
    void IssuesLinkOpen(object sender, OpenLinkEventArgs e) { OtworzAdres(issuesLink.Text); e.Handled = true; }
    void DonorsLinkOpen(object sender, OpenLinkEventArgs e) { OtworzAdres(donorsLink.Text); e.Handled = true; }

    void AboutClick(object sender, ItemClickEventArgs e)
    {
        using (AboutForm f = new AboutForm())
            f.ShowDialog(this);
    }
    #endregion

    #region Wydruki i eksport
    void PrintClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            FrmSposobDruku fsd = new FrmSposobDruku("Wydruk", string.Empty, CurrentTable.ToString(), true, true, 1, true, eTabl.Zzzqa_Iwb_Ustawienia.ToString());
            if (fsd.ShowDialog(this) == DialogResult.OK)
            {
                // Each copy builds a new report bound to the grid's data source; copies after the
                // first get their number appended, e.g. copy 2 of "Dziennik operacji" becomes
                // "Dziennik operacji 2".
                for (int nrKopii = 1; nrKopii <= fsd.IloscKopii; nrKopii++)
                {
                    DevExpress.XtraReports.UI.XtraReport raport = new DevExpress.XtraReports.UI.XtraReport();
                    raport.DataSource = gridMain.DataSource;
                    raport.DisplayName = CutHelper.OpisTabeli(CurrentTable) + (nrKopii > 1 ? " " + nrKopii : string.Empty);
                    Report0.Drukowanie(raport, fsd.SposobDruku, fsd.Katalog, raport.DisplayName, false, this);
                }
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void PrintBatchClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            DataRow[] wiersze = ZaznaczoneWiersze();
            if (wiersze.Length == 0)
                return;
            // The production order item view prints as an external issue; every other view prints
            // as an order label.
            OrderKind rodzaj = CurrentTable == eTabl.Zzzqa_Gartaro_WydanieZewn ? OrderKind.WydanieZewn : OrderKind.ZlecenieNaklejka;
            FrmSposobDruku fsd = new FrmSposobDruku("Wydruk paczki", string.Empty, CurrentTable.ToString(), true, true, 1, true, eTabl.Zzzqa_Iwb_Ustawienia.ToString());
            if (fsd.ShowDialog(this) == DialogResult.OK)
            {
                // These arguments become ListaObiektow in this order: rows, folder, print mode,
                // order kind, empty text, NiePytaj, copy count.
                WorkerPasek work = new WorkerPasek(this, "Wydruk paczki", wiersze, fsd.Katalog, fsd.SposobDruku, rodzaj, string.Empty, fsd.NiePytaj, fsd.IloscKopii);
                work.DoWork += PrintBatchWork;
                work.RunWorkerAsync();
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    /// <summary>
    /// Eksport widocznych kolumn i wierszy siatki do pliku Excel
    /// </summary>
    string EksportujDoExcela(string plik)
    {
        // Exports the view as it is shown, with its visible columns and filtered rows.
        ResultsGridView.ExportToXlsx(plik);
        return plik;
    }

    void ExportToExcelClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Skoroszyt programu Excel (*.xlsx)|*.xlsx";
            sfd.FileName = CurrentTable + ".xlsx";
            if (sfd.ShowDialog(this) == DialogResult.OK)
                OtworzAdres(EksportujDoExcela(sfd.FileName));
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    void SendMailClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            // The temp file name joins CurrentTable with a yyyyMMdd_HHmmss stamp, so a later
            // export gets a new name unless it runs within the same second.
            string plik = EksportujDoExcela(Path.Combine(Path.GetTempPath(), CurrentTable + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx"));
            // The subject and attachment path are percent-encoded so spaces and symbols stay
            // inside the mailto address.
            OtworzAdres("mailto:?subject=" + Uri.EscapeDataString(CutHelper.OpisTabeli(CurrentTable)) + "&attachment=" + Uri.EscapeDataString(plik));
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }
    #endregion
}
