/*
 * Turns a pipe-separated bank payment file into a grid of payments and later books selected rows
 * as bank operations in the ERP. ImportPaymentFile reads the file, reshapes each record into a
 * table whose column order follows eCol plus a trailing Import checkbox, binds it to the grid and
 * sets up editors for the contractor, settlement and amount columns. ProcessPaymentsWork runs on a
 * WorkerPasek: for each given row it checks the amount and contractor, makes sure the contractor
 * holds the payer's account, creates a balancing transfer, settles it against documents named in
 * the settlement text and saves it, reporting progress and writing a log report.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using InsERT;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;


internal sealed class PaymentImporter
{
    /// <summary>
    /// Nazwa kolumny zaznaczenia importu
    /// </summary>
    private const string cImport = @"Import";

    /// <summary>
    /// Kolumny tabeli płatności
    /// </summary>
    public enum eCol
    {
        /// <summary>
        /// Each ordinal is used both as a column position in the raw file table and as the column
        /// index in the grid table, so reordering members changes which file field lands where.
        /// </summary>
        DataOperacji = 0,
        IdPlatnosci = 1,
        KodTransakcji = 2,
        Kwota = 3,
        RachZleceniod = 4,
        DaneZleceniod = 5,
        TytulPlatn = 6,
        NrWplaty = 7,
        IdKontrahenta = 8,
        IdRozrach = 9,
    }

    /// <summary>
    /// Zwraca nazwę kolumny
    /// </summary>
    /// <param name="col">Kolumna</param>
    /// <returns>Nazwa kolumny</returns>
    public static string ColumnName(eCol col)
    {
        // Members without a name fall to the default and get an empty caption.
        switch (col)
        {
            case eCol.DataOperacji:
                return @"Data operacji";
            case eCol.IdPlatnosci:
                return @"Id płatności";
            case eCol.KodTransakcji:
                return @"Kod transakcji";
            case eCol.Kwota:
                return @"Kwota";
            case eCol.RachZleceniod:
                return @"Rachunek zleceniodawcy";
            case eCol.DaneZleceniod:
                return @"Dane zleceniodawcy";
            case eCol.TytulPlatn:
                return @"Tytuł płatności";
            case eCol.NrWplaty:
                return @"Nr wpłaty";
            case eCol.IdKontrahenta:
                return @"Kontrahent";
            case eCol.IdRozrach:
                return @"Rozrachunki";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Zwraca typ kolumny
    /// </summary>
    /// <param name="col">Kolumna</param>
    /// <returns>Typ danych kolumny</returns>
    public static Type ColumnType(eCol col)
    {
        // Only the date, amount and payment number are typed; everything else, including the two
        // lookup columns, stays a string.
        switch (col)
        {
            case eCol.DataOperacji:
                return typeof(DateTime);
            case eCol.Kwota:
                return typeof(decimal);
            case eCol.NrWplaty:
                return typeof(int);
            default:
                return typeof(string);
        }
    }

    /// <summary>
    /// Wypełnia tablicę z pliku ściennego
    /// </summary>
    /// <param name="nazwaPliku">Nazwa pliku</param>
    /// <param name="_grid">Grid</param>
    public static void ImportPaymentFile(string nazwaPliku, GridPodstawowy _grid)
    {
        // The file is read with code page 852, '"' as quote and '|' as field separator.
        DataTable dt = FileHelperU.TextFileToDataTable(nazwaPliku, System.Text.Encoding.GetEncoding(852), '"', '|', false);

        // eCol has ten members, so the file must supply at least eight columns; the contractor and
        // settlement columns are not read from the file.
        if (dt.Columns.Count < Enum.GetValues(typeof(eCol)).Length - 2)
            throw new Exception(@"Plik ma nieodpowiednią liczbę kolumn.");

        // ważne kolumny
        dt.Columns.Add(ColumnName(eCol.IdKontrahenta), typeof(string));
        dt.Columns.Add(ColumnName(eCol.IdRozrach), typeof(string));

        // Columns are added in enum order, so each dtg column index equals its eCol ordinal and
        // row writes by (int)eCol land in the right place.
        DataTable dtg = new DataTable();

        foreach (eCol item in Enum.GetValues(typeof(eCol)))
        {
            dtg.Columns.Add(ColumnName(item), ColumnType(item));
        }

        // The Import checkbox sits after all eCol columns and starts unchecked for every row.
        DataColumn dc = new DataColumn(cImport, typeof(bool));
        dc.DefaultValue = false;
        dtg.Columns.Add(dc);

        // Przetworzenie pliku
        foreach (DataRow item in dt.Rows)
        {
            // The account number is compacted first; fewer than ten digits stops the whole import.
            string _nrKontaRozpisany = ((string)item[(int)eCol.IdPlatnosci]).Replace(@" ", string.Empty);
            if (_nrKontaRozpisany.Length < 10)
            {
                // The reported list position is 1-based.
                throw new Exception(@"Niepoprawny numer konta na liście: " + (dt.Rows.IndexOf(item) + 1));
            }
            DataRow dr = dtg.NewRow();
            // The first four characters are parsed as year, the next two as month and the next two
            // as day; anything else throws.
            string d = (string)item[(int)eCol.DataOperacji];
            // data typu string: yyyyMMdd
            dr[(int)eCol.DataOperacji] = new DateTime(int.Parse(d.Substring(0, 4)), int.Parse(d.Substring(4, 2)), int.Parse(d.Substring(6, 2)));
            // The rest of the account number is regrouped below.
            string _nrK = _nrKontaRozpisany.Substring(2);
            // Re-spaces the account as two digits then groups of four: a space is inserted before
            // a character whenever the built string's length plus one is a multiple of five, so
            // "12345678901234" becomes "12 3456 7890 1234".
            dr[(int)eCol.IdPlatnosci] = _nrKontaRozpisany.Substring(0, 2) + @" " + _nrK.ToCharArray().Aggregate(string.Empty, (string b, char c) => b = b + (!string.IsNullOrEmpty(b) && (((b.Length + 1) % 5) == 0) ? @" " : string.Empty) + c.ToString());
            dr[(int)eCol.RachZleceniod] = item[(int)eCol.RachZleceniod];
            dr[(int)eCol.KodTransakcji] = item[(int)eCol.KodTransakcji];
            dr[(int)eCol.NrWplaty] = Convert.ToInt32(item[(int)eCol.NrWplaty]);
            // The file carries amounts in hundredths, so 12345 becomes 123.45.
            dr[(int)eCol.Kwota] = Convert.ToDecimal(item[(int)eCol.Kwota]) / 100;
            // The character 'ţ' in the title and payer fields is turned into a space.
            dr[(int)eCol.TytulPlatn] = item[(int)eCol.TytulPlatn].ToString().Replace('ţ', ' ');
            dr[(int)eCol.DaneZleceniod] = item[(int)eCol.DaneZleceniod].ToString().Replace('ţ', ' ');
            // The contractor column is prefilled with the last ten characters of the compacted
            // account, e.g. "5678901234" from the example above; the length check guarantees at
            // least ten.
            dr[ColumnName(eCol.IdKontrahenta)] = _nrKontaRozpisany.Substring(_nrKontaRozpisany.Length - 10);
            dtg.Rows.Add(dr);
        }

        // Prezentacja w Gridzie
        GridView gridView = _grid.MainView as GridView;
        // Clearing the source and columns before binding makes the view rebuild its columns from
        // dtg, so their absolute indexes match eCol ordinals.
        _grid.DataSource = null;
        gridView.Columns.Clear();
        _grid.DataSource = dtg;

        // Edycja wyglądu
        foreach (GridColumn gc in gridView.Columns)
        {
            // Captions come from the column position; the Import column has no eCol name and gets
            // an empty caption.
            gc.Caption = ColumnName((eCol)gc.AbsoluteIndex);
            // Everything starts read-only; only the contractor and settlement columns are
            // re-enabled below.
            gc.OptionsColumn.AllowEdit = false;
        }

        // Rozliczany kontrahent jako LookUpEdit
        DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit _ri = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
        // The contractor lookup is limited by this join on KH__Kontrahent.
        BindingHelper.UstawRepoItemGridLookUpEdit(_ri, @"LEFT JOIN dbo.KH__Kontrahent ON KH__Kontrahent.Knt_KntNumer = TabX.IdKntNumer AND KH__Kontrahent.Knt_Akwizytor = 0 AND KH__Kontrahent.Knt_Konsolidacja = 0 AND KH__Kontrahent.Knt_CDim_Handlowiec_Val = 1 AND KH__Kontrahent.Knt_GIDFirma = 0");
        gridView.Columns[ColumnName(eCol.IdKontrahenta)].ColumnEdit = _ri;

        // Kwota jako SpinEdit z maską
        DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit _ric = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        // The numeric "f" mask is also used as the display format.
        _ric.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        _ric.Mask.EditMask = @"f";
        _ric.Mask.UseMaskAsDisplayFormat = true;
        gridView.Columns[ColumnName(eCol.Kwota)].ColumnEdit = _ric;

        gridView.Columns[ColumnName(eCol.DataOperacji)].OptionsColumn.FixedWidth = true;
        gridView.Columns[ColumnName(eCol.DataOperacji)].Width = 75;
        gridView.Columns[ColumnName(eCol.NrWplaty)].OptionsColumn.FixedWidth = true;
        gridView.Columns[ColumnName(eCol.NrWplaty)].Width = 45;
        gridView.Columns[ColumnName(eCol.Kwota)].OptionsColumn.FixedWidth = true;
        gridView.Columns[ColumnName(eCol.Kwota)].Width = 70;
        gridView.Columns[ColumnName(eCol.IdKontrahenta)].OptionsColumn.AllowEdit = true;
        gridView.Columns[ColumnName(eCol.IdRozrach)].OptionsColumn.AllowEdit = true;
        // The transaction code is hidden and cannot be brought back from the customization form.
        gridView.Columns[ColumnName(eCol.KodTransakcji)].Visible = false;
        gridView.Columns[ColumnName(eCol.KodTransakcji)].OptionsColumn.ShowInCustomizationForm = false;
        // The amount footer shows the column sum with two decimals.
        gridView.Columns[ColumnName(eCol.Kwota)].SummaryItem.DisplayFormat = @"{0:N2}";
        gridView.Columns[ColumnName(eCol.Kwota)].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
        // The Import checkbox column is configured through MsSqlU.UstawColCheck.
        MsSqlU.UstawColCheck(gridView.Columns[cImport]);
    }

    #region import i aktualizacja wybranych
    /// <summary>
    /// Thread pracujący w tle
    /// </summary>
    /// <param name="sender">Obiekt BackgroundWorker</param>
    /// <param name="e">DoWorkEventArgs</param>
    public static void ProcessPaymentsWork(object sender, DoWorkEventArgs e)
    {
        // The sender must be a WorkerPasek whose first list object is the array of grid rows to
        // book.
        WorkerPasek workerPasek = sender as WorkerPasek;
        DataRow[] _tabl = (workerPasek.ListaObiektow[0] as DataRow[]);

        string zapSelectUstawienia;
        zapSelectUstawienia = @"select * from "
                    + eTabl.Braretec_Iwb_Ustawienia
                    + @" where " + ColumnNames.Ustawienia.UsId + @" = 1";
        // Settings are read once for the whole run from the row with UsId = 1.
        DataRow dr = MsSqlU.ExeComToDataRow(zapSelectUstawienia);
        // Per-row success lines are written only when the errors-only setting is off.
        bool _loguj = (bool)dr[ColumnNames.Ustawienia.UsLogiTylkoBledy.ToString()] == false;
        // The settings' account id is used for every bank operation created below.
        int _idNumeruKontaPd = (int)dr[ColumnNames.Ustawienia.UsIdNumeruKontaPd.ToString()];

        // One builder collects header, per-row lines and the summary for the final report.
        StringBuilder _sb = LogiU.Naglowek(@"Import płatności z pliku");
        int _liczbaZaimportowanych = 0;
        int _liczbaWszystkich = 0;
        int _liczbaBledow = 0;
        int _liczbaPkt = _tabl.Length;
        // The UI refresh delegate is created lazily once and reused for every row.
        Action _a = null;
        foreach (DataRow _dr in _tabl)
        {
            // The all-rows counter is bumped twice per row, so before row k it equals 2k; after ++
            // dividing by two and adding one gives the 1-based position k+1.
            string _lb = $@"Płatność {(++_liczbaWszystkich) / 2 + 1} z {_liczbaPkt} na koncie {_dr[(int)eCol.IdPlatnosci]}";

            // informacje o rozliczeniu
            FinDokument _przelew = null;
            Kontrahent _kontrahent = null;

            try
            {
                // Rejestracja informacji w logu
                if (_loguj)
                {
                    _sb.AppendLine(LogiU.cPocz + _lb);
                }
                // Progress is half-way through the row's share: with four rows, row 0 reports 12
                // here and 25 when done.
                workerPasek.ReportProgress(_liczbaWszystkich * 50 / _liczbaPkt, _lb);


                // zapisanie obiektu rozliczającego
                decimal _kwota = (decimal)_dr[(int)eCol.Kwota];
                // Validation failures are thrown so the catch below logs them and counts an error.
                if (_kwota == 0) throw new Exception(@"Kwota nie może być zero!");
                // A DBNull contractor cell is not a string and is rejected here.
                if (!(_dr[ColumnName(eCol.IdKontrahenta)] is string)) throw new Exception(@"Dodawanie tylko z obiektem rozliczającym!");
                string _idKontrahenta = (string)_dr[ColumnName(eCol.IdKontrahenta)];
                if (_idKontrahenta.Length == 0) throw new Exception(@"Dodawanie tylko z obiektem rozliczającym!");
                string _rozliczaneIdDokumenty = string.Empty;
                if (_dr[ColumnName(eCol.IdRozrach)] is string)
                    _rozliczaneIdDokumenty = (string)_dr[ColumnName(eCol.IdRozrach)];
                // Collects digit runs that follow '/' and are followed by ')', spaces or the end
                // of text, so "FS/123 FZ/45)" yields 123 and 45 as document ids.
                MatchCollection _idsDokumentow = Regex.Matches(_rozliczaneIdDokumenty, @"(?<=/)([0-9]+)(?=[)]|( +)|$)");

                // zapisanie rachunku bankowego
                string _nrKonta = ((string)_dr[ColumnName(eCol.IdPlatnosci)]).Replace(@" ", string.Empty);
                _kontrahent = BazaERP.Podmiot().KontrahenciManager.WczytajKontrahenta(_idKontrahenta);
                // A result of 0 means no contractor account with this number exists yet.
                int _idRachBank = ColumnIds.tab.GetIdRachBankKhByNumerKonta(_nrKonta);
                if (_idRachBank == 0)
                {
                    // The new account is stored on the contractor and saved, then looked up again
                    // to get its id.
                    KhRachunek _ra = _kontrahent.Rachunki.Dodaj(_nrKonta) as KhRachunek;
                    _ra.Bank = @" ";
                    _kontrahent.Zapisz();
                    _idRachBank = ColumnIds.tab.GetIdRachBankKhByNumerKonta(_nrKonta);
                }
                // utworzenie przelewu i zapisanie
                _przelew = BazaERP.Podmiot().FinManager.DodajOperacjeBankowa(DokFinTypEnum.PrzelewSaldujacySlownik, _idNumeruKontaPd);
                _przelew.ObiektRachBankId = _idRachBank;
                _przelew.WartoscPoczatkowaWaluta = _kwota;
                _przelew.Data = (DateTime)_dr[ColumnName(eCol.DataOperacji)];
                // The transfer is linked to the loaded contractor.
                _przelew.ObiektPowiazanyWstaw(DokFinObiektTypEnum.KontrahentKrajowy, (int)_kontrahent.Identyfikator);

                // bez numery dokumentów
                if (_idsDokumentow.Count == 0)
                {
                    // With no document ids the whole amount is left as an unsettled payment.
                    _przelew.WolnaSplata = true;
                }
                else
                {
                    // rozliczenie dokumentów
                    foreach (Match mt in _idsDokumentow)
                    {
                        // Each id is parsed and the document loaded; a non-numeric id is
                        // impossible given the regex.
                        FinDokument _doc = BazaERP.Podmiot().FinManager.WczytajDokument(int.Parse(mt.Value));
                        try
                        {
                            // Settlement is attempted only while both the transfer and the
                            // document have a positive current value.
                            if ((_przelew.WartoscBiezaca > 0) && (_doc.WartoscBiezaca > 0))
                            {
                                decimal _wielkoscRozl = 0;
                                // The settled amount is the smaller of the two current values,
                                // e.g. 100 against 60 gives 60.
                                if (_przelew.WartoscBiezaca >= _doc.WartoscBiezaca)
                                {
                                    _wielkoscRozl = _doc.WartoscBiezaca;
                                }
                                else
                                {
                                    _wielkoscRozl = _przelew.WartoscBiezaca;
                                }
                                _przelew.Rozliczenia.Rozlicz(_doc, _wielkoscRozl);
                            }
                        }
                        finally
                        {
                            // The document is closed even when settling it throws.
                            _doc.Zamknij();
                        }
                    }
                }
                // The title is generated after settlement and before saving.
                _przelew.Tytulem = _przelew.GenerujTytul();
                _przelew.Zapisz();
                if (_loguj)
                {
                    _sb.AppendLine(LogiU.cLista + "Import wykonany pomyślnie, numer tytułu płatności: " + _przelew.Tytulem);
                }
                _liczbaZaimportowanych++;

                // The second increment ends the row's share of the progress bar; the trailing "+"
                // marks success.
                workerPasek.ReportProgress((++_liczbaWszystkich) * 50 / _liczbaPkt, _lb + "+");

                if (_a == null) _a = () => Global.ImpWycBank.Win.XtraViewSzablony.UpdateCurrentRow();
                // The grid refresh is marshalled to the main form's thread.
                Program.MainForm.Invoke(_a);
            }
            catch (Exception ex)
            {
                // When success logging is off the row header was not written yet, so it is added
                // before the error.
                if (!_loguj)
                {
                    _sb.AppendLine(LogiU.cPocz + _lb);
                }
                _sb.AppendLine(LogiU.cLista + MsgU.ErrorSfera(ex, false));

                // The failed row still gets its second increment so positions and progress stay in
                // step.
                workerPasek.ReportProgress(++_liczbaWszystkich * 50 / _liczbaPkt, _lb + System.Environment.NewLine + @"!!! BŁĘDNY IMPORT !!!");

                // dodaj do błędów
                _liczbaBledow++;
            }
            finally
            {
                // Transfer and contractor are closed whether the row succeeded or failed, and
                // cleared before the next row.
                if (_przelew != null)
                {
                    _przelew.Zamknij();
                    _przelew = null;
                }
                if (_kontrahent != null)
                {
                    _kontrahent.Zamknij();
                    _kontrahent = null;
                }
            }
        }
        // The summary lines appear only for non-zero counts.
        _sb.AppendLine();
        _sb.AppendLine();
        if (_liczbaZaimportowanych > 0)
        {
            _sb.AppendLine($@"Zaimportowano płatności: {_liczbaZaimportowanych} z {_liczbaPkt}");
        }
        if (_liczbaBledow > 0)
        {
            _sb.AppendLine($@"Błędne wystąpienia: {_liczbaBledow} z {_liczbaPkt}");
        }
        // The last argument is true only when there were no errors and the UsLogiNieOtwPliku
        // setting is true.
        LogiU.UtworzPlik(@"Raport importu operacji bankowych", _sb, _liczbaBledow <= 0 && (bool)dr[ColumnNames.Ustawienia.UsLogiNieOtwPliku.ToString()]);
    }
    #endregion
}
