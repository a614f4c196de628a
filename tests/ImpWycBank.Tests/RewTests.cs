using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;
using Xunit;
using static Dialogi;

[Collection("Baza")]
public sealed class RewTests
{
    readonly SqlStandIn baza;
    public RewTests(SqlStandIn baza) { this.baza = baza; }

    // A template of its own on the fixture's REW catalog; no items yet (all synthetic accounts)
    int Szablon(string rok)
    {
        string nazwa = "Rew " + Guid.NewGuid().ToString("N");
        MsSqlU.ExeCom("INSERT INTO Zzzqa_Anz_SzablonyKont (SkNazwa, SkRewSerwer, SkRewBaza, SkRewAutent, SkRewLogin, SkRewHaslo, SkSymbolRokObrotowy) VALUES (" +
            ValueConverter.s(nazwa) + ", '127.0.0.1," + baza.Port + "', 'REW', 0, 'sa', " + ValueConverter.s(SzyfrHaslaU.ZaKoduj(SqlStandIn.Haslo)) + ", " + ValueConverter.s(rok) + ")");
        return MsSqlU.ExeComToInt("SELECT SkId FROM Zzzqa_Anz_SzablonyKont WHERE SkNazwa = " + ValueConverter.s(nazwa));
    }

    // MainForm on the template view with the template's row focused; akcja(form, view, row)
    void WidokSzablonow(int skId, Action<MainForm, GridView, int> akcja)
    {
        Watek(() =>
        {
            using (var f = new MainForm(new[] { "ConfigFile", baza.ConfigFile }))
            {
                f.Show();
                Wywolaj(f, "otworzNowego", eTabl.Zzzqa_Anz_SzablonyKont);
                var v = Pole<GridView>(f, "ResultsGridView");
                // Single throws if the template is missing from the view or listed twice.
                int h = Enumerable.Range(0, v.RowCount).Single(i => Convert.ToInt32(v.GetRowCellValue(i, "SkId")) == skId);
                v.FocusedRowHandle = h;
                akcja(f, v, h);
            }
        });
    }

    // Runs praca once on the first T shown (inside its modal loop)
    static void Gdy<T>(Action<T> praca) where T : Form
    {
        var t = new Timer { Interval = 100 };
        t.Tick += delegate
        {
            var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            // The timer is disposed before praca runs, so praca runs once even when it opens
            // further dialogs.
            if (f != null) { t.Dispose(); praca(f); }
        };
        t.Start();
    }

    static void Klik(MainForm f, GridView v, int h)
    {
        Wywolaj(f, "HandleRowCellClick", v, new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0), h, v.Columns[">>"]));
    }

    static DataTable[] Siatki(MonthlyReportForm m)
    {
        // The order of the names fixes the indexes t[0] to t[4] used in the J9 tests.
        return new[] { "gridPokaz_", "gridPokaz3", "gridPokaz1", "gridPokaz2", "gridPokaz" }.Select(n => (DataTable)Pole<GridPodstawowy>(m, n).DataSource).ToArray();
    }

    [Fact]
    public void J8_TemplateClickRemoveAndOkWritesItems()
    {
        int skId = Szablon("2026");
        string[] zrodlo = null, docelowe = null;
        Func<GridPodstawowy, string[]> konta = x => ((DataTable)x.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["Symbol"]).ToArray();
        Func<string[]> items = () => MsSqlU.ExeComToDataTable("SELECT SkiTypPlanuKont, SkiIdPlanuKont FROM Zzzqa_Anz_SzablonyKontItem WHERE SkiIdSzablonu = " + skId + " ORDER BY SkiTypPlanuKont, SkiIdPlanuKont")
            .Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray();
        // the server takes one item of this template only: the error keeps the dialog open, OK again saves the rest
        MsSqlU.ExeCom("CREATE UNIQUE INDEX OdmowaPozycji ON Zzzqa_Anz_SzablonyKontItem (SkiIdSzablonu) WHERE SkiIdSzablonu = " + skId);
        bool otwarty = false;
        WidokSzablonow(skId, (f, v, h) =>
        {
            Gdy<PlanTemplateForm>(p =>
            {
                var g = Pole<GridPodstawowy>(p, "gridPodstawowyDocelowe");
                zrodlo = konta(Pole<GridPodstawowy>(p, "gridPodstawowyZrodlo"));
                var w = (GridView)g.MainView;
                w.ClearSelection();
                // Selects and deletes the second target account; 402 is the one the later Add
                // brings back.
                w.FocusedRowHandle = 1;
                w.SelectRow(1);
                Pole<HyperLinkEdit>(p, "hyperLinkEditDelete1").ShowBrowser();
                docelowe = konta(g);
                Pole<SimpleButton>(p, "btnOk").PerformClick();
                // After 300 ms a dialog still open after OK means the save failed; the test
                // records that it is visible, drops the index and presses OK again.
                var t = new Timer { Interval = 300, Enabled = true };
                t.Tick += delegate
                {
                    if (p.DialogResult != DialogResult.None) return;
                    t.Dispose();
                    otwarty = p.Visible;
                    MsSqlU.ExeCom("DROP INDEX OdmowaPozycji");
                    Pole<SimpleButton>(p, "btnOk").PerformClick();
                };
            });
            using (new Dialogi()) Klik(f, v, h);
        });
        Assert.True(otwarty);
        Assert.Equal(new[] { "700", "750" }, zrodlo);
        Assert.Equal(new[] { "401", "404" }, docelowe);
        // Items read as type:id in sorted order, so the four left after the delete are saved
        // despite the first refused attempt.
        Assert.Equal(new[] { "1:8", "1:11", "2:5", "2:7" }, items());
        // "Dodaj" puts back the plan's accounts the grid lacks, sub-accounts included
        WidokSzablonow(skId, (f, v, h) =>
        {
            Gdy<PlanTemplateForm>(p =>
            {
                Pole<HyperLinkEdit>(p, "hyperLinkEditAdd").ShowBrowser();
                // Both Add links run: the source gains the sub-accounts 700-01 and 700-02 and the
                // target gets 402 back, giving seven items.
                Pole<HyperLinkEdit>(p, "hyperLinkEditAdd1").ShowBrowser();
                zrodlo = konta(Pole<GridPodstawowy>(p, "gridPodstawowyZrodlo"));
                docelowe = konta(Pole<GridPodstawowy>(p, "gridPodstawowyDocelowe"));
                Pole<SimpleButton>(p, "btnOk").PerformClick();
            });
            Klik(f, v, h);
        });
        Assert.Equal(new[] { "700", "750", "700-01", "700-02" }, zrodlo);
        Assert.Equal(new[] { "401", "404", "402" }, docelowe);
        Assert.Equal(new[] { "1:8", "1:9", "1:10", "1:11", "2:5", "2:6", "2:7" }, items());
    }

    [Fact]
    public void J8_MissingTurnoverYearWarns()
    {
        int skId = Szablon("1999");
        string[] teksty = null;
        WidokSzablonow(skId, (f, v, h) =>
        {
            using (var d = new Dialogi()) { Klik(f, v, h); teksty = d.Teksty.ToArray(); }
        });
        // REW has no 1999 year, so clicking gives exactly this one message.
        Assert.Equal(new[] { "Nie można otworzyć szablonu konta, gdyż nie istnieje rok obrotowy '1999' w bazie systemu REW." }, teksty);
    }

    [Fact]
    public void J9_AccountBalanceComputesTheMonths()
    {
        int skId = Szablon("2026");
        DataTable[] t = null;
        WidokSzablonow(skId, (f, v, h) =>
        {
            Gdy<MonthlyReportForm>(m => { t = Siatki(m); m.Close(); });
            Menu(f, "Edycja", "Pokaż saldo konta");
        });
        // The first account row has 14500 in February and 42500 for the whole year.
        Assert.Equal(new object[] { "700", 14500m, 42500m }, new[] { "Symbol", "02.2026", "Razem 2026" }.Select(c => t[0].Rows[0][c]));
        Assert.Equal(200m, t[0].Rows[1]["05.2026"]);
        Assert.Equal(1500m, t[1].Select("Symbol = '402'")[0]["06.2026"]);
        Assert.Equal(new[] { 9500m, 1805m, 1805m }, t[2].Rows.Cast<DataRow>().Select(r => (decimal)r["02.2026"]));
        Assert.Equal(28200m, t[2].Rows[0]["Razem 2026"]);
        Assert.Equal(855m, t[3].Rows[3]["02.2026"]);
    }

    [Fact]
    public void J9_SettlementModesOfTheBankAccountRows()
    {
        int skId = Szablon("2026");
        // A connection of its own to REW, since the settings rows are added and removed through
        // it.
        var cn = MsSqlU.Polacz("127.0.0.1," + baza.Port, "REW", false, "sa", SqlStandIn.Haslo);
        try
        {
            // KSIEGOWOSC: 0 monthly, 1 quarterly (K documents in a quarter's last month), 2 quarterly turnover
            foreach (var tryb in new[] { new[] { 0, 1100, 15050, 7000 }, new[] { 1, 950, 15050, 7000 }, new[] { 2, 0, 25050, 0 } })
            {
                // The date 2099 marks the test's own settings row, so the deletes match only rows
                // dated after 2098.
                MsSqlU.ExeCom("INSERT INTO Ustawienia (KSIEGOWOSC, DATAKSH) VALUES (" + tryb[0] + ", '2099-01-01 00:00:00')", cn);
                DataTable b = null;
                Watek(() =>
                {
                    using (var m = new MonthlyReportForm(skId, 2, cn)) { m.Show(); b = Siatki(m)[4]; }
                });
                MsSqlU.ExeCom("DELETE FROM Ustawienia WHERE DATAKSH > '2098-01-01 00:00:00'", cn);
                // For each mode the three cells are February of row 1, March of row 0 and January
                // of row 2; mode 0 gives 1100, 15050 and 7000, mode 1 gives 950 in February, and
                // mode 2 gives 0, 25050 and 0.
                Assert.Equal(tryb.Skip(1).Select(x => (decimal)x), new[] { (decimal)b.Rows[1]["02.2026"], (decimal)b.Rows[0]["03.2026"], (decimal)b.Rows[2]["01.2026"] });
            }
        }
        finally
        {
            // Runs even when an assertion fails, so the next modes and tests start without the
            // test's settings row.
            MsSqlU.ExeCom("DELETE FROM Ustawienia WHERE DATAKSH > '2098-01-01 00:00:00'", cn);
            cn.Close();
        }
    }
}
