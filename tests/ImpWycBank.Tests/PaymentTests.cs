using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;
using Xunit;

[Collection("Baza")]
public sealed class PaymentTests
{
    readonly SqlStandIn baza;
    public PaymentTests(SqlStandIn baza) { this.baza = baza; }

    /// <summary>Payment file as the bank sends it: fields quoted, '|' between them, code page 852</summary>
    string Plik(params string[] wiersze)
    {
        // A new GUID name for each file, so tests never read each other's files.
        string plik = Path.Combine(baza.Katalog, Guid.NewGuid().ToString("N") + ".txt");
        // Every field is wrapped in quotes; for example the line a|b is written as "a"|"b", in
        // code page 852.
        File.WriteAllLines(plik, wiersze.Select(w => string.Join("|", w.Split('|').Select(p => "\"" + p + "\""))), Encoding.GetEncoding(852));
        return plik;
    }

    /// <summary>Runs a job on a MainForm showing the payment file as ImportFilesClick shows it</summary>
    void NaFormie(string plik, Action<MainForm, GridView, Dialogi> praca)
    {
        Dialogi.Watek(() =>
        {
            // the Sfera status event still holds the MainForms of earlier tests
            typeof(SferaU).GetField("OnStatusChangeSub", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var f = new MainForm(new[] { "ConfigFile", baza.ConfigFile }))
            using (var d = new Dialogi(DialogResult.OK, plik))
            {
                f.Show();
                // Program.MainForm is a static field; it is pointed at this form for code that
                // reaches the main form through it.
                typeof(MainForm).Assembly.GetType("Program").GetField("MainForm").SetValue(null, f);
                Dialogi.Menu(f, "Wyciąg", "Import plików");
                praca(f, Dialogi.Pole<GridView>(f, "ResultsGridView"), d);
                // Called while the form and the dialog collector still exist, before both are
                // disposed.
                SferaU.ZakonczWszystkie();
            }
        });
    }

    [Fact]
    public void J3_ImportFilesClickShowsThePayments()
    {
        NaFormie(Plik("20240305|83 1090 1014 0000 0000 0000 0101|120|12345|11102010260000999988887777|Jan Kowalski|Zapłata FS 1/2024|7",
                      "20241231|83109010140000000000000102|121|5|22102010260000999988887777|Nowakţi Syn|Wpłata|8"), (f, v, d) =>
        {
            var dt = (DataTable)v.GridControl.DataSource;
            // The amount 12345 becomes 123.45 and 5 becomes 0.05, an account written without
            // spaces comes back grouped in fours, and the ninth value is the last ten digits of
            // the account; the ţ in the second name comes back as a space.
            Assert.Equal(new object[] { new DateTime(2024, 3, 5), "83 1090 1014 0000 0000 0000 0101", "120", 123.45m, "11102010260000999988887777", "Jan Kowalski", "Zapłata FS 1/2024", 7, "0000000101", DBNull.Value, false }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { new DateTime(2024, 12, 31), "83 1090 1014 0000 0000 0000 0102", "121", 0.05m, "22102010260000999988887777", "Nowak i Syn", "Wpłata", 8, "0000000102", DBNull.Value, false }, dt.Rows[1].ItemArray);
            // The Kontrahent column shows a longer name than the file's name field.
            Assert.Equal("Jan Kowalski Usługi Remontowe", v.GetRowCellDisplayText(0, "Kontrahent"));
            // Only the Import and Rozrachunki columns can be edited; file values such as Kwota
            // cannot.
            Assert.True(v.Columns["Import"].OptionsColumn.AllowEdit && v.Columns["Rozrachunki"].OptionsColumn.AllowEdit);
            Assert.False(v.Columns["Kwota"].OptionsColumn.AllowEdit);
            // the statement edit belongs to the view's rows, not to the payments
            Dialogi.Menu(f, "Edycja", "Edycja Wyciągu");
            Assert.Empty(d.Teksty);
        });
    }

    [Theory]
    [InlineData("20240305|83 1090 1014 0000 0000 0000 0101|120|100", "Plik ma nieodpowiednią liczbę kolumn.")]
    [InlineData("20240305|12 3456 789|120|100|1|2|3|4", "Niepoprawny numer konta na liście: 1")]
    public void J3_BadFileSaysSoAndKeepsTheGrid(string wiersz, string blad)
    {
        NaFormie(Plik(wiersz), (f, v, d) =>
        {
            Assert.Equal(new[] { blad }, d.Teksty);
            Assert.StartsWith("Wierszy: ", Dialogi.Pole<BarStaticItem>(f, "recordCount").Caption);
            // After a bad file the grid source has no Import column, so no payment table was
            // loaded into it.
            Assert.False(((DataTable)v.GridControl.DataSource).Columns.Contains("Import"));
        });
    }

    /// <summary>Posts rows and gives the report</summary>
    static string Raport(Action zapisz)
    {
        // Starting one second early still finds a report whose write time falls in the same second
        // as the click.
        DateTime start = DateTime.Now.AddSeconds(-1);
        zapisz();
        var katalog = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConstU.cKatalogRaportow));
        // The first check runs at once, then every 100 ms, for up to 150 tries (about 15 seconds);
        // the extra 300 ms before reading gives the writer time to finish the file.
        for (int i = 0; i < 150; i++, Dialogi.Czekaj(100))
        {
            var r = Directory.Exists(katalog.FullName) ? katalog.GetFiles("Raport importu operacji bankowych*.txt").FirstOrDefault(p => p.LastWriteTime >= start) : null;
            if (r != null) { Dialogi.Czekaj(300); return File.ReadAllText(r.FullName); }
        }
        throw new TimeoutException("Brak raportu");
    }

    /// <summary>
    /// Gives the first column of the first row.
    /// </summary>
    static object Sql(string sql) { return MsSqlU.ExeComToDataRow(sql)[0]; }

    [Fact]
    public void J4_SaveChangesClickPostsTheCheckedPayments()
    {
        // Logging of every row, not only errors, so the report lists the successful posting too.
        MsSqlU.ExeCom("UPDATE Braretec_Iwb_Ustawienia SET UsLogiNieOtwPliku = 1, UsLogiTylkoBledy = 0");
        // An invoice for 100, all of it unpaid, on object 3.
        MsSqlU.ExeCom("INSERT INTO dks__Dokument (dks_Typ, dks_NrPelny, dks_Data, dks_TypObiektu, dks_IdObiektu, dks_Kwota, dks_Pozostalo) VALUES (1, 'FS J4', '2024-03-01', 1, 3, 100, 100)");
        int faktura = Convert.ToInt32(Sql("SELECT MAX(dks_Id) FROM dks__Dokument"));
        // 2 + 14 + 10 digits make a 26-digit account that differs on each run, so the query after
        // the import finds only this run's transfer.
        string konto = "55" + DateTime.Now.Ticks.ToString().Substring(4, 14) + "0000000103";
        // The two rows are 80.00 and 12.00; only the first gets a settlement and the Import tick.
        NaFormie(Plik("20240305|" + konto + "|120|8000|1|Anna|Za FS J4|1", "20240305|" + konto + "|120|1200|1|Anna|Nie|2"), (f, v, d) =>
        {
            var dt = (DataTable)v.GridControl.DataSource;
            // Links the first payment to the invoice by its number and id.
            dt.Rows[0]["Rozrachunki"] = "FS J4 /" + faktura;
            // a click on the check box: the cell stays in edit mode
            var g = v.GridControl.Controls.OfType<DataGridView>().Single();
            v.FocusedColumn = v.Columns["Import"];
            // The click is raised on the inner DataGridView, and the report below then counts one
            // posted payment out of one, so the tick made in edit mode is the one that counts.
            Dialogi.Wywolaj(g, "OnCellContentClick", new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, 0));
            string raport = Raport(() => Dialogi.Menu(f, "Edycja", "Zapisz zmiany"));
            Assert.Contains("Import wykonany pomyślnie, numer tytułu płatności: Zapłata za FS J4", raport);
            Assert.Contains("Zaimportowano płatności: 1 z 1", raport);
            Assert.DoesNotContain("Błędne", raport);
            Assert.Empty(d.Teksty);
        });
        var przelew = MsSqlU.ExeComToDataTable("SELECT dks_Id, dks_Typ, dks_Kwota, dks_Pozostalo, dks_Tytulem, dks_IdObiektu, rb_IdObiektu FROM dks__Dokument JOIN rb__RachBankowy ON rb_Id = dks_IdRachunkuObiektu WHERE dks_Id > " + faktura + " AND rb_Numer = '" + konto + "'");
        var p = przelew.Rows.Cast<DataRow>().Single();
        // A type-5 document for 80, nothing left to settle, with the invoice's title and object,
        // and the account also belonging to object 3.
        Assert.Equal(new object[] { 5, 80m, 0m, "Zapłata za FS J4", 3, 3 }, new[] { Convert.ToInt32(p[1]), Convert.ToDecimal(p[2]), Convert.ToDecimal(p[3]), p[4], Convert.ToInt32(p[5]), Convert.ToInt32(p[6]) });
        Assert.Equal(80m, Convert.ToDecimal(Sql("SELECT nzr_Kwota FROM nz__Rozliczenie WHERE nzr_IdRozliczanego = " + faktura + " AND nzr_IdDokumentu = " + p[0])));
        // The invoice keeps 100 - 80 = 20 to settle.
        Assert.Equal(20m, Convert.ToDecimal(Sql("SELECT dks_Pozostalo FROM dks__Dokument WHERE dks_Id = " + faktura)));
    }

    [Fact]
    public void J4_ErrorRowsAreCountedAndTheOthersPosted()
    {
        // Errors-only logging: the posted third row must not appear in the report.
        MsSqlU.ExeCom("UPDATE Braretec_Iwb_Ustawienia SET UsLogiNieOtwPliku = 1, UsLogiTylkoBledy = 1");
        try
        {
            string konto = "83 1090 1014 0000 0000 0000 0102", k = "20240306|" + konto + "|120|";
            // The same account and date for all three rows; the amounts are 0, 1.00 and 3.00.
            NaFormie(Plik(k + "0|1|Zero|Zero|1", k + "100|1|Brak|Brak|2", k + "300|1|Nowak|Dobra|3"), (f, v, d) =>
            {
                var dt = (DataTable)v.GridControl.DataSource;
                // Clearing the contractor of the second row gives it the settling-object error.
                dt.Rows[1]["Kontrahent"] = DBNull.Value;
                var w = new WorkerPasek(f, "Import płatności", (object)dt.Rows.Cast<DataRow>().ToArray());
                // ProcessPaymentsWork is looked up by reflection on PaymentImporter and bound as
                // the worker's DoWork, so the rows are posted without the menu.
                w.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), typeof(MainForm).Assembly.GetType("PaymentImporter").GetMethod("ProcessPaymentsWork"));
                string raport = Raport(() => Assert.True(w.Uruchom()));
                Assert.Contains("Płatność 1 z 3 na koncie " + konto + Environment.NewLine + LogiU.cLista + "Kwota nie może być zero!", raport);
                Assert.Contains("Płatność 2 z 3 na koncie " + konto + Environment.NewLine + LogiU.cLista + "Dodawanie tylko z obiektem rozliczającym!", raport);
                Assert.DoesNotContain("Płatność 3", raport);
                Assert.Contains("Zaimportowano płatności: 1 z 3", raport);
                Assert.Contains("Błędne wystąpienia: 2 z 3", raport);
            });
        }
        finally { MsSqlU.ExeCom("UPDATE Braretec_Iwb_Ustawienia SET UsLogiTylkoBledy = 0"); }
    }
}
