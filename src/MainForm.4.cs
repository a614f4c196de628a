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

    private void BwlProgramyPracy_DoWork(object sender, DoWorkEventArgs e)
    {
        Pelmeto.WorkerPasek work = sender as Pelmeto.WorkerPasek;



        var ListaId = (work.ListaObiektow[0] as DataRow[]);
        var Nazwa = (string)work.ListaObiektow[1];
        var Sposob = (Pelmeto.Utils.enu.SposobDruku)work.ListaObiektow[2];
        var rodzajReport = (OrderKind)work.ListaObiektow[3];
        var idWybrEdit = (string)work.ListaObiektow[4];
        var UstawieniaWydruku = (bool)work.ListaObiektow[5];
        var IloscNaklejek = (int)work.ListaObiektow[6];

        int i = 0;

        foreach (var zmObj in ListaId)
        {

            try
            {


                string stringdodatkowyStart = "";

                if (rodzajReport == OrderKind.Zlecenie)
                {
                    stringdodatkowyStart = "Trwa wydruk Zlecenie nr ";
                }
                else if (rodzajReport == OrderKind.ZlecenieNaklejka)
                {
                    stringdodatkowyStart = "Trwa wydruk Naklejek Zlecenia nr ";
                }

                string komunikatStart = stringdodatkowyStart + ((i += 1) / 2 + 1).ToString() + " z " + ListaId.Length.ToString() + " dla element Id " + zmObj[ColumnNames.GetName(ColumnNames.OrderColumns.ZpNumerPelny)];
                work.ReportProgress((i * 50) / ListaId.Length, komunikatStart);


                XtraReport RaportStart = null;

                if (rodzajReport == OrderKind.WydanieZewn)
                {

                    for (int d = 1; d <= IloscNaklejek; d++)
                    {

                        RaportStart = new WzDocumentReport((int)zmObj["zpi_ZpiId"], d);
                        Pelmeto.Utils.Report0.Drukowanie(RaportStart, Sposob, Nazwa, RaportStart.DisplayName, false, this);

                    }
                }
                else if (rodzajReport == OrderKind.ZlecenieNaklejka)
                {

                    string sNaklejkaStart2 = " select " + ColumnNames.ItemColumns.ZpiId + @"  
                                ," + ColumnNames.ItemColumns.ZpiIlosc + @"
                                from " + Pelmeto.eTabl.Zzzqa_Gartaro_ZlecProdItem + " ztw "
                                                + @" where " + ColumnNames.ItemColumns.ZpiIdZlecProd + " = " + Convert.ToInt32(zmObj["zpi_ZpiId"]);


                    DataTable DtNaklejkaStart = MsSqlU.ExeComToDataTable(sNaklejkaStart2);

                    foreach (DataRow DrStart in DtNaklejkaStart.Rows)
                    {


                        RaportStart = new ItemReport((int)DrStart["zpi_ZpiId"], CutHelper.ReportVariant.TowarZBoku);
                        Pelmeto.Utils.Report0.Drukowanie(RaportStart, Sposob, Nazwa, RaportStart.DisplayName, false, this);



                    }


                }



                work.ReportProgress(((i += 1) * 50) / ListaId.Length, komunikatStart + " zakończony");
            }
            catch (Exception exStart)
            {

                MsgU.ErrorSfera(exStart);



            }

        }



        if (3 < (int)Sposob && UstawieniaWydruku)
        {
            Process.Start(Nazwa);
        }



    }
    public delegate string StateHandler(string text);





    private void timerStart1_Tick(object sender, EventArgs e)
    {
        var t = sender as System.Windows.Forms.Timer;
        t.Stop();

        bool c = new ActivationForm(t.Tag.ToString()).ShowDialog() == DialogResult.OK;
        if (!c)
        {
            Environment.Exit(0);
        }
    }


    private void gvProgramy_Enter(object sender, EventArgs e)
    {
        var gv = sender as Control;
        if (gvLoaded) {

            PobierzZazncznoNaFormatkachStart(true, true);
        }
        gv.Select();
    }

    private void tsmiZest_Iwb_Wyciagi_Click(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zest_Iwb_Wyciagi);
    }

    private void tsmiZest_ImportCsv_Click(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zest_ImportCsv);
    }

    private void tsmiZzzqa_Gartaro_WydanieZewn_Click(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zzzqa_Gartaro_WydanieZewn);
    }

    private void tsmiZzzqa_Gartaro_Dziennik_Click(object sender, NavBarLinkEventArgs e)
    {
        otworzNowego(eTabl.Zzzqa_Gartaro_Dziennik);
    }

    private void olinkKoryguj_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        StartujNormalny();
    }

    private void olinkOptymalizuj_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
        StartujOptymalizacjeNormalna();
    }

    private void olinkDrukuj_LinkClicked(object sender, NavBarLinkEventArgs e)
    {
    }

    private void btnKreatorPozycji_Click(object sender, ItemClickEventArgs e)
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

    private void btnKreator2_ItemClick(object sender, ItemClickEventArgs e)
    {

        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.Filter = "pliki shortcut (*.lnk)|*.lnk";
        saveFileDialog1.FileName = Application.ProductName;

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {

            string OutputPath = saveFileDialog1.FileName;
            string OutputPathApp = Application.ExecutablePath;
            string ArgsConfig = @" " + eArgKeys.ConfigFile + @" " + SaverConfigU.FileName + @" ";
            ShortcutManager.CreateShortcut(OutputPath, OutputPathApp, ArgsConfig);
        }
    }

    private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {

            Show();
            this.TopMost = true;
            this.TopMost = false;
            this.Activate();



        }
    }

    private void btnRekonsolidacja_ItemClick(object sender, EventArgs e)
    {
        if (notifyIcon1.Visible)
        {

            this.Hide();
        }

    }

    private void tsmCloseStart_Click(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void btnKreator0_ItemClick(object sender, EventArgs e)
    {
        if (notifyIcon1.Visible)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }
    }

    private void gridView2_ToolTipControllerGetActiveObjectInfoStart(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (e.SelectedControl == gridControl0)
        {
            ToolTipControlInfo Tp = null;
            try
            {
                GridView view = gridControl0.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null) return;

                // Create a new ToolTipControlInfo object for the hovered object.
                // It consists of row and column handles combined into a single 
                // object (CellToolTipInfo), and the hint caption.
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    if (info.Column.FieldName == "x_GartaroDayBegin")
                    {
                        Tp = new ToolTipControlInfo(new CellToolTipInfo(info.RowHandle, info.Column, "cellKey"),
                            gridView7.GetRowCellDisplayText(info.RowHandle, "x_GartaroWorkingHour"));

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


    private void optionsLayoutGroup3_TextChanged(object sender, ChangingEventArgs e)
    {
        var wyl1 = gvLoaded;
        gvLoaded = false;
        try
        {
            if (aktualnaZakladka() == eTabl.Zest_PlanowaneDostawy)
            {
                bool ciecie = false;

                if (e.NewValue is int)
                {
                    if ((CutHelper.ServiceKind)e.NewValue == CutHelper.ServiceKind.Ciecie)
                    {
                        (ckMatGlown).Enabled = true;
                        ciecie = true;
                    }
                }

                if (!ciecie)
                {
                    (ckMatGlown).Enabled = false;
                    ckMatGlown.EditValue = 0;
                }

                olinkMatGlowny.Enabled = ckMatGlown.Enabled;

            }

        }
        catch (Exception exStart)
        {
            MsgU.ErrorStandart(exStart.Message);
        }
        gvLoaded = wyl1;
    }



    private void optionsLayoutGroup3_TextChanged(object sender, EventArgs e)
    {
        txtDniStart.Text = ((deKoniec.DateTime - deStart.DateTime).Days + 1).ToString();
    }

    private void optionsLayoutGroup3_SelectedPageChanged(object sender, EventArgs e)
    {
        txtDniStart.Text = ((deKoniec.DateTime - deStart.DateTime).Days + 1).ToString();
    }

    private void rgMaskaNrH_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            e.Handled = true;
            PobierzZazncznoNaFormatkachStart(true, true);
            EdPracownik.Focus();
        }
    }

    private void EdPracownik_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            e.Handled = true;
            PobierzZazncznoNaFormatkachStart(true, true);
            txtPracownik.Focus();
        }
    }

    private void Frm0_Load(object sender, EventArgs e)
    {
        try
        {
        }
        catch (Exception exStart)
        {
            MsgU.ErrorStandart(exStart.Message);
        }
    }

}
