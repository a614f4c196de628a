/*
 * Event handlers for the main form. A background worker prints batches of order reports.
 * Navigation links open views, menu items save shortcuts, the tray icon shows and hides the
 * window, and the results grid gets a custom tooltip. Some editors update filter fields. Several
 * handlers depend on the shared isLoaded flag: row reloads only run while it is set, and
 * UpdateServiceLookupState clears it temporarily. ShowFromTray detaches and reattaches
 * HideOnMinimize around the restore.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using Microsoft.Win32;
using Pelmeto;
using Pelmeto.Utils;
using Pelmeto.Utils.enu;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.Skins;
using System.Xml.Serialization;
using System.Threading;

public sealed partial class MainForm : Pelmeto.Utils.FrmStandart
{

    /// <summary>
    /// Progress counter i is incremented twice per row, at start and end, and each report is
    /// i*50/rows, so the last row ends at 100. With 4 rows, row one reports 12 and then 25, and row
    /// two reports 37 and then 50. The shown order number is i/2+1, which gives 1, 2 and so on.
    /// </summary>
    private void PrintBatchWork(object sender, DoWorkEventArgs e)
    {
        Pelmeto.WorkerPasek work = sender as Pelmeto.WorkerPasek;



        // Arguments are read by position from ListaObiektow, so the caller must fill slots 0 to 6
        // in exactly this order and with these types.
        var Wiersze = (work.ListaObiektow[0] as DataRow[]);
        var Katalog = (string)work.ListaObiektow[1];
        var Sposob = (SposobDruku)work.ListaObiektow[2];
        var rodzajReport = (OrderKind)work.ListaObiektow[3];
        var idWybrEdit = (string)work.ListaObiektow[4];
        var UstawieniaWydruku = (bool)work.ListaObiektow[5];
        var IloscNaklejek = (int)work.ListaObiektow[6];

        int i = 0;

        foreach (var zmObj in Wiersze)
        {

            try
            {


                // For WydanieZewn neither branch matches, so the message starts directly with the
                // counter.
                string poczatekKomunikatu = "";

                if (rodzajReport == OrderKind.Zlecenie)
                {
                    poczatekKomunikatu = "Trwa wydruk Zlecenie nr ";
                }
                else if (rodzajReport == OrderKind.ZlecenieNaklejka)
                {
                    poczatekKomunikatu = "Trwa wydruk Naklejek Zlecenia nr ";
                }

                string komunikat = poczatekKomunikatu + ((i += 1) / 2 + 1).ToString() + " z " + Wiersze.Length.ToString() + " dla element Id " + zmObj[ColumnNames.GetName(ColumnNames.OrderColumns.ZpNumerPelny)];
                work.ReportProgress((i * 50) / Wiersze.Length, komunikat);


                XtraReport Raport = null;

                if (rodzajReport == OrderKind.WydanieZewn)
                {

                    // One report is printed per label copy, with d running from 1 to
                    // IloscNaklejek. A count of zero or less prints nothing for the row.
                    for (int d = 1; d <= IloscNaklejek; d++)
                    {

                        Raport = new WzDocumentReport((int)zmObj["zpi_ZpiId"], d);
                        Pelmeto.Utils.Report0.Drukowanie(Raport, Sposob, Katalog, Raport.DisplayName, false, this);

                    }
                }
                else if (rodzajReport == OrderKind.Zlecenie)
                {
                    Raport = new OrderReport(Convert.ToInt32(zmObj["zpi_ZpiId"]));
                    Pelmeto.Utils.Report0.Drukowanie(Raport, Sposob, Katalog, Raport.DisplayName, false, this);
                }
                else if (rodzajReport == OrderKind.ZlecenieNaklejka)
                {

                    // Reads the item rows belonging to the current order. Each returned row
                    // becomes its own ItemReport below.
                    string sNaklejki = " select " + ColumnNames.ItemColumns.ZpiId + @"  
                                ," + ColumnNames.ItemColumns.ZpiIlosc + @"
                                from " + Pelmeto.eTabl.Zzzqa_Gartaro_ZlecProdItem + " ztw "
                                                + @" where " + ColumnNames.ItemColumns.ZpiIdZlecProd + " = " + Convert.ToInt32(zmObj["zpi_ZpiId"]);


                    DataTable DtNaklejki = MsSqlU.ExeComToDataTable(sNaklejki);

                    foreach (DataRow DrNaklejka in DtNaklejki.Rows)
                    {


                        Raport = new ItemReport((int)DrNaklejka["zpi_ZpiId"], CutHelper.ReportVariant.TowarZBoku);
                        Pelmeto.Utils.Report0.Drukowanie(Raport, Sposob, Katalog, Raport.DisplayName, false, this);



                    }


                }



                work.ReportProgress(((i += 1) * 50) / Wiersze.Length, komunikat + " zakończony");
            }
            catch (Exception ex)
            {

                // A failing row is reported and the loop moves on to the next row, so one error
                // does not cancel the batch.
                MsgU.ErrorSfera(ex);



            }

        }



        // The output folder is opened only for print modes that come after DrukarkaWybor in the
        // enum order, and only when the settings flag is set.
        if (Sposob > SposobDruku.DrukarkaWybor && UstawieniaWydruku)
        {
            Process.Start(Katalog);
        }



    }
    public delegate string StateHandler(string text);





    /// <summary>
    /// The timer is stopped first so the dialog is not opened again on the next tick. Any dialog
    /// result other than OK ends the process with exit code 0.
    /// </summary>
    private void RunLoginTimer(object sender, EventArgs e)
    {
        var t = sender as System.Windows.Forms.Timer;
        t.Stop();

        bool c = new ActivationForm(t.Tag.ToString()).ShowDialog() == DialogResult.OK;
        if (!c)
        {
            Environment.Exit(0);
        }
    }


    /// <summary>
    /// Rows are reloaded only after loading has finished, so entering the grid during startup does
    /// not trigger a reload.
    /// </summary>
    private void gvProgramy_Enter(object sender, EventArgs e)
    {
        var gv = sender as Control;
        if (isLoaded) {

            WczytajWiersze(true, true);
        }
        gv.Select();
    }

    /// <summary>
    /// Each navigation handler opens a new view for one table key through otworzNowego.
    /// </summary>
    private void OpenBankStatements(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zest_Iwb_Wyciagi);
    }

    private void OpenCsvImport(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zest_ImportCsv);
    }

    private void OpenExternalDeliveries(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zzzqa_Gartaro_WydanieZewn);
    }

    private void OpenJournal(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zzzqa_Gartaro_Dziennik);
    }

    private void ShowMainView(object sender, NavBarLinkEventArgs e)
    {
        StartujNormalny();
    }

    private void ShowJournalView(object sender, NavBarLinkEventArgs e)
    {
        StartujDziennik();
    }

    private void NoOpLinkClick(object sender, NavBarLinkEventArgs e)
    {
    }

    /// <summary>
    /// The current configuration is encoded as command-line arguments of the shortcut. Any failure
    /// is shown as a message instead of propagating.
    /// </summary>
    private void SaveShortcutWithConfig(object sender, ItemClickEventArgs e)
    {
        try
        {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "pliki shortcut (*.lnk)|*.lnk";
                saveFileDialog1.FileName = Application.ProductName;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ShortcutManager.CreateShortcut(saveFileDialog1.FileName, Application.ExecutablePath, SaverConfigU.ConfigToArgsString());
                }
        }
        catch (Exception Ex)
        {
            MsgU.ErrorStandart(Ex.Message);
        }
    }

    private void SaveShortcutForConfigFile(object sender, ItemClickEventArgs e)
    {

        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.Filter = "pliki shortcut (*.lnk)|*.lnk";
        saveFileDialog1.FileName = Application.ProductName;

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {

            string OutputPath = saveFileDialog1.FileName;
            string OutputPathApp = Application.ExecutablePath;
            // The config file path is wrapped in quotes so a path with spaces stays a single
            // argument. Unlike the handler above, errors here are not caught.
            string ArgsConfig = @" " + eArgKeys.ConfigFile + @" """ + SaverConfigU.FileName + @""" ";
            ShortcutManager.CreateShortcut(OutputPath, OutputPathApp, ArgsConfig);
        }
    }

    private void ShowFromTray(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {

            // still minimised while shown: HideOnMinimize would hide it again at once
            this.Resize -= HideOnMinimize;
            Show();
            this.WindowState = FormWindowState.Normal;
            this.Resize += HideOnMinimize;
            // Switching TopMost on and then off brings the window to the front without leaving it
            // pinned above other windows.
            this.TopMost = true;
            this.TopMost = false;
            this.Activate();



        }
    }

    private void HideToTray(object sender, EventArgs e)
    {
        // The window is hidden only while the tray icon is visible, so there is always a way to
        // restore it.
        if (trayIcon.Visible)
        {

            this.Hide();
        }

    }

    private void ExitApplication(object sender, EventArgs e)
    {
        // zamknięcie okna (FormClosed zapisuje stan widoku; Application.Exit pod Mono go nie zgłasza)
        trayIcon.Visible = false;
        Close();
    }

    private void HideOnMinimize(object sender, EventArgs e)
    {
        if (trayIcon.Visible)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }
    }

    private void ShowGridTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // The finally block assigns Tp to e.Info on every path, including the early returns. When
        // no GridView is under the mouse, Tp is still null, so no tooltip is shown.
        if (e.SelectedControl == gridMain)
        {
            ToolTipControlInfo Tp = null;
            try
            {
                GridView view = gridMain.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null) return;

                // Create a new ToolTipControlInfo object for the hovered object.
                // It consists of row and column handles combined into a single 
                // object (CellToolTipInfo), and the hint caption.
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    // Hovering a day-begin cell shows the working-hour display text from the same
                    // row. Other cells keep the default tooltip.
                    if (info.Column.FieldName == "x_GartaroDayBegin")
                    {
                        Tp = new ToolTipControlInfo(new CellToolTipInfo(info.RowHandle, info.Column, "cellKey"),
                            ResultsGridView.GetRowCellDisplayText(info.RowHandle, "x_GartaroWorkingHour"));

                    }
                    else
                    {
                        Tp = e.Info;
                    }
                    return;
                }

                Tp = e.Info;
            }
            finally
            {
                e.Info = Tp;
            }
        }
    }


    private void UpdateServiceLookupState(object sender, ChangingEventArgs e)
    {
        // isLoaded is cleared while the editors change so handlers that check it do not reload
        // rows. The catch does not rethrow, so the saved value is always restored.
        var zaladowano = isLoaded;
        isLoaded = false;
        try
        {
            if (aktualnaZakladka() == eTabl.Zzzqa_Ama_UstUslug)
            {
                bool ciecie = false;

                // The second combo is enabled only when the new value is an int equal to Ciecie.
                // Any other value, including null, disables it and resets it to 0. The download
                // link mirrors its state.
                if (e.NewValue is int)
                {
                    if ((CutHelper.ServiceKind)e.NewValue == CutHelper.ServiceKind.Ciecie)
                    {
                        CheckedCombo2Edit.Enabled = true;
                        ciecie = true;
                    }
                }

                if (!ciecie)
                {
                    CheckedCombo2Edit.Enabled = false;
                    CheckedCombo2Edit.EditValue = 0;
                }

                downloadLink.Enabled = CheckedCombo2Edit.Enabled;

            }

        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
        isLoaded = zaladowano;
    }



    private void RecalculateDayCount(object sender, EventArgs e)
    {
        // The count is inclusive: from the 1st to the 3rd gives Days 2 plus 1, which is 3. Equal
        // dates give 1. Because TimeSpan.Days truncates, time-of-day parts below a whole day are
        // dropped.
        Text3Edit.Text = ((dateTo.DateTime - dateFrom.DateTime).Days + 1).ToString();
    }

    private void RecalculateDayCountOnChange(object sender, EventArgs e)
    {
        Text3Edit.Text = ((dateTo.DateTime - dateFrom.DateTime).Days + 1).ToString();
    }

    private void MoveFocusToPrimaryText(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            // Marking the key as handled stops the Enter character from reaching the editor. Rows
            // are then reloaded before focus moves on.
            e.Handled = true;
            WczytajWiersze(true, true);
            Text2Edit.Focus();
        }
    }

    private void MoveFocusToSecondaryText(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            e.Handled = true;
            WczytajWiersze(true, true);
            Text3Edit.Focus();
        }
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // Startup errors are shown as a message rather than escaping the Load event.
        try
        {
            StartujNormalny();
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

}
