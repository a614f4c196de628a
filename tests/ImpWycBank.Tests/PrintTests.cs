/*
 * Tests printing and exporting of the external issue view (Zzzqa_Gartaro_WydanieZewn) and of
 * Report0. Each test instance takes a new marker z from ViewTests.Z and an output folder of the
 * same name, so files and rows are its own. Wz adds an order item and an issue row carrying z.
 * Wydania opens the view through ViewTests.Okno and answers the print-method dialog with the
 * chosen kind and that folder. The checks then read the files written there, opening xlsx files as
 * zip archives.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using Pelmeto;
using Pelmeto.Utils;
using Pelmeto.Utils.enu;
using Xunit;
using static Dialogi;
using static ViewTests;

[Collection("Baza")]
public sealed class PrintTests
{
    readonly SqlStandIn baza;
    readonly string z = Z(), kat;
    public PrintTests(SqlStandIn baza) { this.baza = baza; kat = Directory.CreateDirectory(Path.Combine(baza.Katalog, z)).FullName; }

    int Wz()
    {
        int id = Id("Zzzqa_Gartaro_ZlecProdItem", "zpi_IdZlecProd", "0");
        // The issue row points at the new item and holds the marker as the recipient and, prefixed
        // with h, as the working hour.
        Id("Zzzqa_Gartaro_WydanieZewn", "zpi_ZpiId, zp_NumerPelny, Odbiorca, x_GartaroWorkingHour", id + ", 'WZ " + id + "', '" + z + "', 'h" + z + "'");
        return id;
    }

    void Wydania(SposobDruku s, Action<MainForm, GridView> co) => Okno(baza, eTabl.Zzzqa_Gartaro_WydanieZewn, (f, gv) =>
    {
        // The combo index is the enum value minus one, so value 1 picks the first entry.
        Gdy<FrmSposobDruku>(d => { Pole<ComboBox>(d, "cmbSposob").SelectedIndex = (int)s - 1; Pole<Control>(d, "txtKatalog").Text = kat; d.DialogResult = DialogResult.OK; });
        co(f, gv);
    });

    static string Arkusz(string plik)
    {
        // An xlsx file is a zip archive; the first sheet's XML holds the cell texts searched
        // below.
        using (var zip = ZipFile.OpenRead(plik)) return new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()).ReadToEnd();
    }

    [Fact]
    public void J10_PrintAndExcelWriteTheGrid()
    {
        Wz();
        var plik = Path.Combine(kat, "w.xlsx");
        Wydania(SposobDruku.Csv, (f, gv) =>
        {
            Wywolaj(f, "PrintClick", null, null);
            gv.Columns["x_GartaroWorkingHour"].Visible = false;
            // The working-hour column is hidden only after the CSV print, so the CSV has h+z and
            // the workbook must not.
            using (new Dialogi(DialogResult.OK, plik)) Wywolaj(f, "ExportToExcelClick", null, null);
        });
        // The recipient is followed by an empty field and then the working hour.
        Assert.Contains("," + z + ",,h" + z, File.ReadAllText(Path.Combine(kat, "Zzzqa_Gartaro_WydanieZewn.csv")));
        var s = Arkusz(plik);
        Assert.True(s.Contains(">Odbiorca<") && s.Contains(">" + z + "<") && !s.Contains("h" + z));
    }

    [Fact]
    public void J10_PrintBatchWritesEachSelectedWz()
    {
        int[] wz = { Wz(), Wz() };
        Id("Zzzqa_Gartaro_ZlecProdItem", "zpi_IdZlecProd, zpi_Nazwa", wz[0] + ", 'poz" + z + "'");
        Wydania(SposobDruku.Txt, (f, gv) =>
        {
            gv.ClearSelection();
            // Selects the last two rows, where the test expects its two new issues.
            gv.SelectRange(gv.RowCount - 2, gv.RowCount - 1);
            // Mono posts worker events to a control of the first UI thread: here, to f
            var p = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", (System.Reflection.BindingFlags)40);
            var stary = p.GetValue(null);
            p.SetValue(null, f);
            Menu(f, "Wyciąg", "Wydruk paczki");
            // Waits up to five seconds for the two issue files.
            for (int i = 0; i < 50 && Directory.GetFiles(kat).Length < 2; i++) Czekaj(100);
            // an order's batch prints the order with its items
            var w = new WorkerPasek(f, "Wydruk paczki", MsSqlU.ExeComToDataTable("SELECT * FROM Zzzqa_Gartaro_WydanieZewn WHERE zpi_ZpiId = " + wz[0]).Select(), kat, SposobDruku.Txt, OrderKind.Zlecenie, string.Empty, false, 1);
            w.DoWork += (s, e) => Wywolaj(f, "PrintBatchWork", s, e);
            w.RunWorkerAsync();
            for (int i = 0; i < 50 && Directory.GetFiles(kat).Length < 3; i++) Czekaj(100);
            p.SetValue(null, stary);
        });
        // Two issue files and one order file.
        Assert.Equal(3, Directory.GetFiles(kat).Length);
        foreach (int id in wz) Assert.Contains("WZ " + id + "  " + z, File.ReadAllText(Path.Combine(kat, "WZ_" + id + "_1.txt")));
        Assert.Contains("poz" + z, File.ReadAllText(Path.Combine(kat, "Zlecenie_" + wz[0] + ".txt")));
    }

    [Fact]
    public void J11_SendMailExportsTheGrid()
    {
        Wz();
        Wydania(0, (f, gv) => { using (new Dialogi()) Wywolaj(f, "SendMailClick", null, null); });
        // Reads the matching temp file whose name sorts last.
        Assert.Contains(">" + z + "<", Arkusz(Directory.GetFiles(Path.GetTempPath(), "Zzzqa_Gartaro_WydanieZewn_*.xlsx").Max()));
    }

    [Fact]
    public void Report0_OnlyFileKindsWriteTheData()
    {
        var dt = MsSqlU.ExeComToDataTable("SELECT '" + z + "' AS A");
        Watek(() =>
        {
            // Closes any form that appears while the report runs.
            Gdy<Form>(p => p.Close());
            foreach (SposobDruku s in Enum.GetValues(typeof(SposobDruku)))
            {
                var plik = Report0.Drukowanie(new XtraReport { DataSource = dt, DisplayName = "R" + s }, s, kat, null, false, null);
                // Only kinds with a value above 3 return a file path; PNG output is not read as
                // text.
                Assert.Equal((int)s > 3, plik != null);
                if (plik != null && s != SposobDruku.Png)
                    Assert.Contains(z, s == SposobDruku.Xlsx ? Arkusz(plik) : File.ReadAllText(plik));
            }
        });
        // Eight files land in this test's own folder.
        Assert.Equal(8, Directory.GetFiles(kat).Length);
    }
}
