/*
 * Event handlers and layout logic for the main window's results screen. ApplyTableLayout takes a
 * row of remembered settings and, depending on the current table, shows, captions, positions and
 * fills the filter controls above the grid, then restores saved values into them. SaveFormState
 * writes those same controls back to the remembered-settings table on close, so both methods must
 * agree on the column names PaLook1–3, PaDate1–2, PaCheckedCombo1–2 and PaTxt1–2. The grid click
 * handler opens a template editor over a second database connection, or starts row editing on
 * double-click. Two timer handlers wait for the shared connection to open, stop themselves, check
 * stored licence fields and, on failure, start a further timer handled by RunLoginTimer, with its
 * message text in the timer's Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pelmeto;
using Pelmeto.Utils;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;

public sealed partial class MainForm : FrmStandart
{
    /// <summary>
    /// Lays the controls out left to right. Each editor starts at its label's Left plus the label's
    /// Width plus twice the label's right margin, and the next label starts four right margins past
    /// the previous editor's right edge. Example: a label at 10, width 60, margin 3 puts its editor
    /// at 76, and an editor 100 wide puts the next label at 188. The row dr must hold every Pa*
    /// column that the chosen case reads, because the DataRow indexer throws on an unknown column
    /// name.
    /// </summary>
    void ApplyTableLayout(DataRow dr)
    {
        // Each case sets only the controls it names. Any control a case leaves out, such as
        // CheckedCombo2 in the first case or Text2 and Text3 in the two Ama cases, keeps whatever
        // visibility the previously applied layout gave it.
        switch (CurrentTable)
        {
            case eTabl.Zest_Iwb_Wyciagi:
                ResultsGridView.ColumnPanelRowHeight = 40;
                Lookup1Label.Visible = false;
                Lookup1Edit.Visible = false;
                // Lookup1 is hidden here, so Lookup2's label takes the leftmost slot, aligned with
                // the logo.
                Lookup2Label.Left = LogoPictureBox.Left;
                Lookup2Label.Text = "Rok obrachunkowy";
                Lookup2Label.Visible = Lookup2Edit.Visible = true;
                Lookup2Edit.Left = Lookup2Label.Left + Lookup2Label.Width + 2 * Lookup2Label.Margin.Right;
                Lookup2Edit.Width = 100;


                // The lookup source gets one row per etw_Rodzaj value, with the display text from
                // ColumnIds.Get and Id holding the enum's integer. The saved PaLook2 value is then
                // matched against Id.
                var dtZrodlo = new DataTable();
                dtZrodlo.Columns.Add("Nazwa", typeof(string));
                dtZrodlo.Columns.Add("Id", typeof(int));

                foreach (ColumnIds.etw_Rodzaj o in Enum.GetValues(typeof(ColumnIds.etw_Rodzaj)))
                    dtZrodlo.Rows.Add(ColumnIds.Get(o), (int)o);

                SetLookup(Lookup2Edit, dtZrodlo, dr["PaLook2"], "Id", true);

                Lookup3Label.Visible = false;
                Lookup3Edit.Visible = false;
                Text2Label.Visible = false;
                Text2Edit.Visible = false;
                Text3Label.Visible = false;
                Text3Edit.Visible = false;
                DateFromLabel.Visible = false;
                dateFrom.Visible = false;
                DateToLabel.Visible = false;
                dateTo.Visible = false;

                CheckedCombo1Label.Text = "Rachunek";
                CheckedCombo1Label.Left = Lookup2Edit.Left + Lookup2Edit.Width + 4 * Lookup2Edit.Margin.Right;
                CheckedCombo1Label.Visible = CheckedCombo1Edit.Visible = true;

                CheckedCombo1Edit.Left = CheckedCombo1Label.Left + CheckedCombo1Label.Width + 2 * CheckedCombo1Label.Margin.Right;
                CheckedCombo1Edit.Width = 150;
                BindingHelper.AddItemsCheckedComboBoxEdit(CheckedCombo1Edit, dr["PaCheckedCombo1"]);

                Text1Label.Text = "Kod";
                Text1Label.Left = CheckedCombo1Edit.Left + CheckedCombo1Edit.Width + 4 * CheckedCombo1Edit.Margin.Right;
                Text1Label.Visible = true;

                Text1Edit.Left = Text1Label.Left + Text1Label.Width + 2 * Text1Label.Margin.Right;
                Text1Edit.Width = 150;
                Text1Edit.Visible = true;
                Text1Edit.EditValue = dr["PaTxt1"];

                // This preset range is only a default. After the switch, PaDate1 and PaDate2
                // replace it whenever they hold DateTime values.
                CzasU.SetOkresRok(dateFrom, dateTo, 0);

                break;

            case eTabl.Zest_ImportCsv:
                ResultsGridView.ColumnPanelRowHeight = 40;
                Lookup1Label.Visible = false;
                Lookup1Edit.Visible = false;
                Lookup2Label.Visible = false;
                Lookup2Edit.Visible = false;
                Lookup3Label.Visible = false;
                Lookup3Edit.Visible = false;

                DateFromLabel.Text = "Wyciągi z dni od";
                DateFromLabel.Left = LogoPictureBox.Left;
                DateFromLabel.Visible = true;

                dateFrom.Left = DateFromLabel.Left + DateFromLabel.Width + 2 * DateFromLabel.Margin.Right;
                dateFrom.Visible = true;

                DateToLabel.Text = "do";
                DateToLabel.Left = dateFrom.Left + dateFrom.Width + 4 * dateFrom.Margin.Right;
                DateToLabel.Visible = true;

                dateTo.Left = DateToLabel.Left + DateToLabel.Width + 2 * DateToLabel.Margin.Right;
                dateTo.Visible = true;


                CheckedCombo1Label.Visible = false;
                CheckedCombo1Edit.Visible = false;
                CheckedCombo2Label.Visible = false;
                CheckedCombo2Edit.Visible = false;
                Text1Label.Visible = false;
                Text1Edit.Visible = false;

                Text2Label.Visible = false;
                Text2Edit.Visible = false;
                Text3Label.Visible = false;
                Text3Edit.Visible = false;

                // The range set here does not survive: because this table takes the first branch
                // after the switch, both dates are set to today.
                CzasU.SetOkresRok(dateFrom, dateTo, 0);

                break;

            case eTabl.Zzzqa_Ama_UstUslug:
                ResultsGridView.ColumnPanelRowHeight = 40;
                Lookup1Label.Text = "Rodzaj";
                Lookup1Label.Visible = Lookup1Edit.Visible = true;
                // Lookup1Label keeps its current Left, and the editor is placed relative to it.
                Lookup1Edit.Left = Lookup1Label.Left + Lookup1Label.Width + 2 * Lookup1Label.Margin.Right;
                Lookup1Edit.Width = 100;


                var dtZrodlo2 = new DataTable();
                dtZrodlo2.Columns.Add("Nazwa", typeof(string));
                dtZrodlo2.Columns.Add("Id", typeof(int));

                foreach (CutHelper.ServiceKind o in Enum.GetValues(typeof(CutHelper.ServiceKind)))
                    dtZrodlo2.Rows.Add(CutHelper.NazwaRodzajuUslugi(o), (int)o);

                SetLookup(Lookup1Edit, dtZrodlo2, dr["PaLook1"], "Id", true);

                Lookup2Label.Visible = false;
                Lookup2Edit.Visible = false;
                CheckedCombo1Label.Visible = Text1Label.Visible = false;
                CheckedCombo1Edit.Visible = Text1Edit.Visible = false;
                CheckedCombo2Label.Visible = false;
                CheckedCombo2Edit.Visible = false;
                Lookup3Label.Visible = false;
                Lookup3Edit.Visible = false;
                DateFromLabel.Visible = false;
                dateFrom.Visible = false;
                DateToLabel.Visible = false;
                dateTo.Visible = false;
                break;
            case eTabl.Zzzqa_Ama_Dziennik:
                ResultsGridView.ColumnPanelRowHeight = 40;
                Lookup1Label.Text = "Typ zapisu";
                Lookup1Label.Visible = Lookup1Edit.Visible = true;
                Lookup1Edit.Width = 130;
                Lookup1Edit.Left = Lookup1Label.Left + Lookup1Label.Width + 2 * Lookup1Label.Margin.Right;
                BindingHelper.AddItemsLookUpEdit(Lookup1Edit, "Wszystko", dr["PaLook1"]);
                Lookup2Label.Text = "Rok";
                Lookup2Label.Left = Lookup1Edit.Left + Lookup1Edit.Width + 4 * Lookup1Edit.Margin.Right;
                Lookup2Label.Visible = Lookup2Edit.Visible = true;
                Lookup2Edit.Width = 80;
                Lookup2Edit.Left = Lookup2Label.Left + Lookup2Label.Width + 2 * Lookup2Label.Margin.Right;



                // This table has only a name column, one row per eOperacje value, so SetLookup is
                // called without a value-member argument.
                var dtZrodlo4 = new DataTable();
                dtZrodlo4.Columns.Add("Nazwa", typeof(string));

                foreach (eOperacje o in Enum.GetValues(typeof(eOperacje)))
                    dtZrodlo4.Rows.Add(CutHelper.NazwaOperacji(o));

                SetLookup(Lookup2Edit, dtZrodlo4, dr["PaLook2"]);



                Lookup3Label.Visible = false;
                Lookup3Edit.Visible = false;

                DateFromLabel.Text = "Okres od";
                DateFromLabel.Left = Lookup2Edit.Left + Lookup2Edit.Width + 4 * Lookup2Edit.Margin.Right;
                DateFromLabel.Visible = true;

                dateFrom.Left = DateFromLabel.Left + DateFromLabel.Width + 2 * DateFromLabel.Margin.Right;
                dateFrom.Visible = true;

                DateToLabel.Text = "do";
                DateToLabel.Left = dateFrom.Left + dateFrom.Width + 4 * dateFrom.Margin.Right;
                DateToLabel.Visible = true;

                dateTo.Left = DateToLabel.Left + DateToLabel.Width + 2 * DateToLabel.Margin.Right;
                dateTo.Visible = true;


                CheckedCombo1Label.Visible = Text1Label.Visible = false;
                CheckedCombo1Edit.Visible = Text1Edit.Visible = false;
                CheckedCombo2Label.Visible = false;
                CheckedCombo2Edit.Visible = false;


                // As in the first case, this month preset stays only when the saved dates are not
                // DateTime values.
                CzasU.SetOkresMies(dateFrom, dateTo, 0);
                
                break;

            // Any other table gets no filter controls at all; only the grid's column header height
            // is set.
            default:
                ResultsGridView.ColumnPanelRowHeight = 40;
                Lookup1Label.Visible = false;
                Lookup1Edit.Visible = false;
                Lookup2Label.Visible = false;
                Lookup2Edit.Visible = false;
                Lookup3Label.Visible = false;
                Lookup3Edit.Visible = false;
                DateFromLabel.Visible = false;
                dateFrom.Visible = false;
                DateToLabel.Visible = false;
                dateTo.Visible = false;
                CheckedCombo1Label.Visible = false;
                CheckedCombo1Edit.Visible = false;
                CheckedCombo2Label.Visible = false;
                CheckedCombo2Edit.Visible = false;
                Text1Label.Visible = false;
                Text1Edit.Visible = false;
                Text2Label.Visible = false;
                Text2Edit.Visible = false;
                Text3Label.Visible = false;
                Text3Edit.Visible = false;
                break;

        }

        // Runs after the switch so that restored dates override the presets set by SetOkresRok or
        // SetOkresMies. A DBNull in PaDate1 or PaDate2 fails the is-DateTime test and leaves that
        // editor's current date unchanged.
        if (CurrentTable == eTabl.Zest_ImportCsv)
        {
            dateFrom.DateTime = DateTime.Today;
            dateTo.DateTime = DateTime.Today;
        }
        else
        {
            if (dr["PaDate1"] is DateTime)
                dateFrom.DateTime = (DateTime)dr["PaDate1"];

            if (dr["PaDate2"] is DateTime)
                dateTo.DateTime = (DateTime)dr["PaDate2"];
        }

        
    }
    /// <summary>
    /// Two independent parts, each with its own try/catch, so a failure in the template part still
    /// lets the double-click part run. The first part reacts to clicks of any count on the
    /// "&gt;&gt;" column of the account-template table. The second part reacts only to
    /// double-clicks.
    /// </summary>
    void HandleRowCellClick(object sender, RowCellClickEventArgs e)
    {
        try
        {
            if (aktualnaZakladka() == eTabl.Zzzqa_Anz_SzablonyKont)
            {
                if (e.Column.FieldName == ">>")
                {
                    // The unboxing cast throws if the cell is null. The catch below then shows the
                    // exception's message.
                    int skId = (int) ResultsGridView.GetRowCellValue(e.RowHandle, ResultsGridView.Columns["SkId"]);
                    DataRow dr = MsSqlU.ExeComToDataRow(
                        @"SELECT * FROM " + eTabl.Zzzqa_Anz_SzablonyKont + @" WHERE SkId = " + skId);
                    // The connection parameters, including the decoded password, come from the
                    // template row. The using statement's body is the single if statement below,
                    // so the connection is disposed once the dialog has closed.
                    using (SqlConnection cn = MsSqlU.Polacz((string)dr["SkRewSerwer"], (string)dr["SkRewBaza"],
                        (bool)dr["SkRewAutent"], (string)dr["SkRewLogin"],
                        SzyfrHaslaU.OdKoduj((string)dr["SkRewHaslo"])))

                    if (cn.State == ConnectionState.Open)
                    {
                        // Looks up the fiscal-year id in the other database by the template's
                        // fiscal-year symbol, through the connection just opened.
                        string s = @"SELECT " + ColumnIds.TurnoverKind.RkId +
                                   @" FROM " + ColumnIds.ItemColumns.RokiObrotowe +
                                   @" WHERE " + ColumnIds.TurnoverKind.RkSymbol +
                                   @" = " + ValueConverter.s(dr["SkSymbolRokObrotowy"]);

                        int rkId = MsSqlU.ExeComToInt(s, cn);

                        // A result of 0 or less is treated as meaning no such fiscal year exists,
                        // and the user gets a warning naming the symbol.
                        if (rkId > 0)
                        {
                            // ShowDialog is modal, so the connection handed to the form stays open
                            // for the whole time the form is shown.
                            var f = new PlanTemplateForm(skId, (string)dr["SkNazwa"], rkId, cn);
                            f.ShowDialog();
                        }
                        else
                        {
                            MsgU.UwagaStandart(string.Concat(@"Nie można otworzyć szablonu konta, gdyż nie istnieje rok obrotowy '",
                                dr["SkSymbolRokObrotowy"], "' w bazie systemu REW."));
                        }
                    }
                }
            }
        }

        catch(Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }

        if (e.Clicks == 2)
        {
            try
            {
                // Negative row handles belong to group rows and other non-data rows in the
                // DevExpress grid, so only real data rows pass.
                if (e.RowHandle > -1)
                {
                    if (aktualnaZakladka() == eTabl.Zest_Iwb_Wyciagi)
                    {
                        // On the statements table, a double-click on any column except
                        // HistMsgIdValuStms opens editing for the selected rows.
                        if (e.Column.FieldName != "HistMsgIdValuStms")
                            EditSelectedRows(sender,
                                new OpenLinkEventArgs(string.Empty));
                    }

                }

            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
            }
        }
    }
    /// <summary>
    /// Timer tick handler. It does nothing until the shared connection reports Open, then stops its
    /// own timer so the check runs only once.
    /// </summary>
    void ValidateSettingsOnStart(object sender, EventArgs e)
    {
        if (MsSqlU.ConnectState == ConnectionState.Open)
        {
            ((Timer) sender).Stop();
            string s = string.Concat(@"SELECT * FROM ", eTabl.Zzzqa_Iwb_Ustawienia, @" WHERE UsId > 0");
            var dr = MsSqlU.ExeComToDataRow(s);
            string licNumer = dr["LicNumer"].ToString();

            // The check runs only for a 32-character LicNumer; any other length skips it without
            // action.
            if (licNumer.Length == 32)
            {
                string kody = SzyfrHaslaU.OdKoduj("0123456789ABCDEF");
                byte uStart = 0;

                // The signed text joins the trimmed company-name, tax-number, registration and
                // account fields with a fixed suffix. Editing any of these settings therefore
                // changes the expected value.
                string tekst = dr["UsNazwa1"].ToString().Trim()
                    + dr["UsNazwa2"].ToString().Trim()
                    + dr["UsNip"].ToString().Trim()
                    + dr["UsNrRegon"].ToString().Trim()
                    + dr["UsNrRejs1"].ToString().Trim()
                    + dr["UsNrRejs2"].ToString().Trim()
                    + dr["UsKonto1"].ToString().Trim()
                    + dr["UsKonto2"].ToString().Trim()
                    + dr["UsKontoMa"].ToString().Trim()
                    + dr["UsKontoWn"].ToString().Trim()
                    + "9H2G5D6S4QB7AD";

                if (licNumer.Length == 32)
                {
                    // Each byte is read from two adjacent LicNumer characters, using their
                    // positions in kody as high and low digits. Example: positions 3 and 12 give
                    // 3*16+12 = 60. A character missing from kody yields -1, which, in the default
                    // unchecked context, wraps when cast to byte.
                    uStart = (byte) (kody.IndexOf(licNumer.Substring(30, 1))*16 +
                                     kody.IndexOf(licNumer.Substring(31, 1)));
                    byte r1 = (byte) (kody.IndexOf(licNumer.Substring(20, 1))*16 +
                                      kody.IndexOf(licNumer.Substring(21, 1)));
                    byte r2 = (byte) (kody.IndexOf(licNumer.Substring(10, 1))*16 +
                                      kody.IndexOf(licNumer.Substring(11, 1)));

                    // r1 and r2 are appended as decimal text (60 becomes "60"), and the third
                    // element of the podpisz result is compared with uStart.
                    if (MatmaU.podpisz(tekst + r1.ToString() + r2.ToString())[2] != uStart)
                    {
                        // On a mismatch, a timer with a 5000 ms interval is started, with
                        // RunLoginTimer as its Tick handler. Its Tag holds two decoded strings
                        // joined by a newline.
                        var timer = new Timer
                        {
                            Interval = 5000,
                            Tag = SzyfrHaslaU.OdKoduj("57b59dbabfba56ba7fbcb3bb9dae9ebb9aa5bbb8") + Environment.NewLine
                                  + SzyfrHaslaU.OdKoduj("4dbaa197bbbfb7be40a5be6b386b9a9cb89d7c99bbbdb1a096907583a2627f73")
                        };

                        timer.Tick += RunLoginTimer;
                        timer.Start();
                    }
                }




            }
        }
    }
    void UpdateDateCaption(object sender, EventArgs e)
    {
        // Shows the 24-hour time, for example "Czas  14:05", with two spaces after the word.
        DateStatusItem.Caption = string.Concat("Czas  ", DateTime.Now.ToString("HH:mm"));
    }


    void HideToTrayOnClose(object sender, FormClosingEventArgs e)
    {
        // While the tray icon is visible, every close reason except Application.Exit, including
        // the user's close button and system shutdown, hides the form and cancels the close. The
        // application then keeps running in the tray.
        if (trayIcon.Visible)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                Hide();
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Saves the grid layout under aktualnaZakladka(), then writes the filter values to the
    /// remembered row whose PaIdView equals CurrentTable's integer. Lookups and checked combos
    /// store EditValue, while text fields store Text. An exception at any step skips the rest,
    /// including SferaU.ZakonczWszystkie.
    /// </summary>
    void SaveFormState(object sender, FormClosedEventArgs e)
    {
        try
        {
            BindingHelper.SaveGridLayout(aktualnaZakladka(), ResultsGridView);

            string s = 
                    @"UPDATE " + eTabl.Zzzqa_Iwb_Pamietanie +
                    @" SET PaLook1 = " + ValueConverter.s(Lookup1Edit.EditValue) + 
                    @", PaLook2 = " + ValueConverter.s(Lookup2Edit.EditValue) +
                    @", PaLook3 = " + ValueConverter.s(Lookup3Edit.EditValue) +
                    @", PaDate1 = " + ValueConverter.d(dateFrom.DateTime) +
                    @", PaDate2 = " + ValueConverter.d(dateTo.DateTime) +
                    @", PaCheckedCombo1 = " + ValueConverter.s(CheckedCombo1Edit.EditValue) +
                    @", PaCheckedCombo2 = " + ValueConverter.s(CheckedCombo2Edit.EditValue) +
                    @", PaTxt1 = " + ValueConverter.s(Text1Edit.Text) +
                    @", PaTxt2 = " + ValueConverter.s(Text2Edit.Text) +
                    @" WHERE PaIdView = " + (int)CurrentTable;
            

            MsSqlU.ExeCom(s);

            SferaU.ZakonczWszystkie();
        }
        catch (Exception er)
        {
            MsgU.ErrorStandart(er.Message);
        }
    }


    /// <summary>
    /// Also a once-only timer tick after the connection opens. It reads the settings row with UsId
    /// = -1, and an empty LicNumer ends the check silently.
    /// </summary>
    void VerifyConnectionKey(object sender, EventArgs e)
    {
        if (MsSqlU.ConnectState == ConnectionState.Open)
        {
            ((Timer) sender).Stop();

            try
            {
                string s = string.Concat(@"SELECT * FROM ", eTabl.Zzzqa_Iwb_Ustawienia, @" WHERE UsId = -1");
                var dr = MsSqlU.ExeComToDataRow(s);
                string licNumer = dr["LicNumer"].ToString();

                if (licNumer.Length > 0)
                {
                    string kody = SzyfrHaslaU.OdKoduj("0123456789ABCDEF");
                    // Parsing the decoded LicStart throws on non-numeric text. That sends control
                    // to the catch block.
                    int dataPodpisu = int.Parse(SzyfrHaslaU.OdKoduj(dr["LicStart"].ToString()));

                    // ToString("000000") pads to at least six digits, so 42 becomes "000042". The
                    // first three characters are then compared with the fixed prefix, and if they
                    // do not match, the else branch starts the timer.
                    if (dataPodpisu.ToString("000000").Substring(0, 3) == "@Y!"
                        && dataPodpisu.ToString("000000").Length == 6)
                    {
                        // These bytes come from LicNumer positions 20–21 and 6–7, using the same
                        // two-character scheme as the startup check. A LicNumer shorter than 22
                        // characters makes Substring throw, which also leads to the catch.
                        byte uStart = (byte) (
                            (kody.IndexOf(licNumer.Substring(20, 1))*16) +
                            kody.IndexOf(licNumer.Substring(21, 1)));

                        string envia = uStart.ToString();
                        byte r1 = (byte) (kody.IndexOf(licNumer.Substring(6, 1))*16 + kody.IndexOf(licNumer.Substring(7, 1)));

                        // The bare throw routes a signature mismatch into the catch below, so it
                        // is handled like any other failure.
                        if (MatmaU.podpisz(@"LROOK" + dataPodpisu + @"SKANTEXT" + envia)[1] != r1) throw new Exception();
                    }
                    else
                    {
                        var timer = new Timer
                        {
                            Tag = SzyfrHaslaU.OdKoduj("adafab45adae7|cfbbbafb5c") + Environment.NewLine
                                  + SzyfrHaslaU.OdKoduj("4dbaa197bbbfb7be40a5be6b386b9a9cb89d7c99bbbdb1a096907583a2627f73"),
                            Interval = 6553
                        };
                        
                        timer.Tick += RunLoginTimer;
                        timer.Start();
                    }
                }
            }
            catch
            {
                // Reached by a parse error, a missing column, a short LicNumer or the explicit
                // throw above. Each of these starts a 6553 ms timer handled by RunLoginTimer, with
                // its own message in the Tag.
                var timer = new Timer
                {
                    Tag = SzyfrHaslaU.OdKoduj("c1bdca6b8df0cc0caf") + Environment.NewLine
                          + SzyfrHaslaU.OdKoduj("4dbaa197bbbfb7be40a5be6b386b9a9cb89d7c99bbbdb1a096907583a2627f73"),
                    Interval = 6553
                };
                
                timer.Tick += RunLoginTimer;
                timer.Start();
            }
        }
    }

    void OnConnectionStateChanged(object sender, StateChangeEventArgs e)
    {
        try
        {
            // While the connection is open, the title shows the database, the data source and the
            // program name and version, and the status bar shows the database and server. In any
            // other state, only the program name is shown, with a "no connection" caption.
            if (e.CurrentState == ConnectionState.Open)
            {
                Text = string.Concat(MsSqlU.Connection.Database, " @ ", MsSqlU.Connection.DataSource,
                    " - ", GloU.NazwaWersjaProg());
                ConnectionStatusItem.Caption = string.Concat("Baza: ", MsSqlU.Connection.Database,
                    " (serwer: ", MsSqlU.GetServerName(), ")");
            }
            else
            {
                Text = GloU.NazwaWersjaProg();
                ConnectionStatusItem.Caption = "Brak połączenia";
            }
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

}
