using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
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

    /// <summary>An external delivery with its item; returns its id</summary>
    int Wz(string nazwa)
    {
        int id = Id("INSERT INTO Zzzqa_Gartaro_ZlecProdItem (zpi_IdZlecProd, zpi_Nazwa) VALUES (0, '" + nazwa + "')");
        MsSqlU.ExeCom("INSERT INTO Zzzqa_Gartaro_WydanieZewn (zpi_ZpiId, zp_NumerPelny, Odbiorca, x_GartaroWorkingHour) VALUES (" + id + ", 'WZ " + id + "', '" + z + "', '" + z + "h')");
        return id;
    }

    void Wydania(Action<MainForm, DevExpress.XtraGrid.Views.Grid.GridView> co) => Okno(baza, (f, gv) => { Wywolaj(f, "otworzNowego", eTabl.Zzzqa_Gartaro_WydanieZewn); co(f, gv); });

    void Sposob(SposobDruku s) => Gdy<FrmSposobDruku>(d =>
    {
        var c = Pole<ComboBox>(d, "cmbSposob");
        c.SelectedItem = c.Items.Cast<RadioGroupItem>().First(i => (SposobDruku)i.Value == s);
        Pole<TextEdit>(d, "txtKatalog").Text = kat;
        d.DialogResult = DialogResult.OK;
    });

    static string Arkusz(string plik)
    {
        using (var zip = ZipFile.OpenRead(plik)) using (var r = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open())) return r.ReadToEnd();
    }

    [Fact]
    public void J10_PrintWritesTheViewsRowsIntoTheChosenFolder()
    {
        int id = Wz(z + "p");
        Wydania((f, gv) => { Sposob(SposobDruku.Csv); Wywolaj(f, "PrintClick", null, null); });
        Assert.Contains(id + ",WZ " + id + "," + z, File.ReadAllText(Path.Combine(kat, "Zzzqa_Gartaro_WydanieZewn.csv")));
    }

    /// <summary>Mono posts a worker's progress to the first UI thread of the process: post to this form's thread</summary>
    sealed class Kontekst : System.Threading.SynchronizationContext
    {
        readonly Control c;
        public Kontekst(Control c) { this.c = c; }
        public override void Post(System.Threading.SendOrPostCallback d, object s) { c.BeginInvoke(d, s); }
    }

    [Fact]
    public void J10_PrintBatchWritesAWzForEachSelectedRow()
    {
        int a = Wz(z + "a"), b = Wz(z + "b");
        Wydania((f, gv) =>
        {
            gv.ClearSelection();
            gv.SelectRow(H(gv, "zpi_ZpiId", a));
            gv.SelectRow(H(gv, "zpi_ZpiId", b));
            Sposob(SposobDruku.Txt);
            System.Threading.SynchronizationContext.SetSynchronizationContext(new Kontekst(f));
            Wywolaj(f, "PrintBatchClick", null, null);
            for (int i = 0; i < 50 && Directory.GetFiles(kat).Length < 2; i++) Czekaj(100);
        });
        Assert.Equal(2, Directory.GetFiles(kat).Length);
        Assert.Contains("WZ " + b + "  " + z + "  " + z + "b", File.ReadAllText(Path.Combine(kat, "WZ_" + b + "_1.txt")));
    }

    [Fact]
    public void J10_ExcelHasTheVisibleColumnsAndRows()
    {
        string plik = Path.Combine(kat, "w.xlsx");
        Wz(z);
        Wydania((f, gv) =>
        {
            gv.Columns["x_GartaroWorkingHour"].Visible = false;
            using (new Dialogi(DialogResult.OK, plik)) Wywolaj(f, "ExportToExcelClick", null, null);
        });
        string s = Arkusz(plik);
        Assert.Contains(">Odbiorca<", s);
        Assert.Contains(">" + z + "<", s);
        Assert.DoesNotContain("x_GartaroWorkingHour", s);
        Assert.DoesNotContain(z + "h", s);
    }

    [Fact]
    public void J11_SendMailExportsTheGridBeforeTheHandOver()
    {
        Wz(z);
        Wydania((f, gv) => { using (new Dialogi()) Wywolaj(f, "SendMailClick", null, null); });
        var plik = new DirectoryInfo(Path.GetTempPath()).GetFiles("Zzzqa_Gartaro_WydanieZewn_*.xlsx").OrderBy(p => p.LastWriteTime).Last();
        Assert.Contains(">" + z + "<", Arkusz(plik.FullName));
    }

    [Fact]
    public void Report0_FileKindsWriteTheDataPrinterAndPreviewWriteNothing()
    {
        var dt = new DataTable();
        dt.Columns.Add("A");
        dt.Rows.Add("Wiersz-" + z);
        string podglad = null;
        Watek(() =>
        {
            foreach (SposobDruku s in Enum.GetValues(typeof(SposobDruku)))
            {
                if (s == SposobDruku.Podglad) Gdy<Form>(p => { podglad = p.Controls[0].Text; p.Close(); });
                string plik = Report0.Drukowanie(new XtraReport { DataSource = dt, DisplayName = "R" + (int)s }, s, kat, null, false, null);
                Assert.Equal((int)s > 3, plik != null);
                if (plik != null && s != SposobDruku.Png)
                    Assert.Contains("Wiersz-" + z, s == SposobDruku.Xlsx ? Arkusz(plik) : File.ReadAllText(plik));
            }
        });
        Assert.Contains("Wiersz-" + z, podglad);
        Assert.Equal(Enumerable.Range(4, 8).Select(i => "R" + i), Directory.GetFiles(kat).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n.Length).ThenBy(n => n));
    }
}
