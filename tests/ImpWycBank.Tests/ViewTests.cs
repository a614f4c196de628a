/*
 * Opens the main form on table views and checks grid contents, filters, saved layouts, the
 * batch-edit dialog and deletion. Okno runs a test body against a freshly shown form and its grid
 * view, and Ma searches a column's display texts. Id and W insert rows and return their identity,
 * and Z makes an eight-character unique text so each run can find its own rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;
using Xunit;
using static Dialogi;

[Collection("Baza")]
public sealed class ViewTests
{
    readonly SqlStandIn baza;
    public ViewTests(SqlStandIn baza) { this.baza = baza; }

    public static void Okno(SqlStandIn b, eTabl t, Action<MainForm, GridView> co) => Watek(() =>
    {
        using (var f = new MainForm(new[] { "ConfigFile", b.ConfigFile })) { f.Show(); Czekaj(200); Wywolaj(f, "otworzNowego", t); co(f, Pole<GridView>(f, "ResultsGridView")); }
    });

    /// <summary>
    /// Polls every 100 ms for an open form of exactly type T; the first hit disposes the timer and
    /// runs co once.
    /// </summary>
    public static void Gdy<T>(Action<T> co) where T : Form
    {
        var t = new Timer { Interval = 100, Enabled = true };
        t.Tick += delegate { var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType() == typeof(T)); if (f != null) { t.Dispose(); co((T)f); } };
    }

    public static bool Ma(GridView gv, string k, object w) => Enumerable.Range(0, gv.RowCount).Any(h => gv.GetRowCellDisplayText(h, k) == w.ToString());
    public static int Id(string t, string k, string w) { MsSqlU.ExeCom("INSERT INTO " + t + " (" + k + ") VALUES (" + w + ")"); return MsSqlU.ExeComToInt("SELECT SCOPE_IDENTITY()"); }
    public static string Z() => Guid.NewGuid().ToString("N").Remove(8);

    /// <summary>
    /// Clears every statement row of product tw, then inserts one named n of kind rodzaj and
    /// returns its id; a null n only clears and returns 0.
    /// </summary>
    static int W(int tw, string n, int rodzaj = 1)
    {
        MsSqlU.ExeCom("DELETE FROM Zest_Iwb_Wyciagi WHERE TwIdTowaru = " + tw);
        return n == null ? 0 : Id("Zest_Iwb_Wyciagi", "TwIdTowaru, TwNazwa, TwRodzaj", tw + ", '" + n + "', " + rodzaj);
    }

    [Fact]
    public void J2_ViewsShowTheirRowsAndAFilterReReads()
    {
        string z = Z();
        W(1, z); W(2, z + "b", 2);
        Id("Zzzqa_Gartaro_WydanieZewn", "zpi_ZpiId, Odbiorca", -Environment.TickCount + ", '" + z + "'");
        // Triples of view, column and a value that view must show; most values are ids of rows
        // inserted right here.
        var w = new object[] { eTabl.Zest_ImportCsv, "IcId", Id("Zest_ImportCsv", "IcData", "GETDATE()"), eTabl.Zzzqa_Ama_UstUslug, "UuId", Id("Zzzqa_Ama_UstUslug", "UuIdUslugi", "3"),
            eTabl.Zzzqa_Ama_Dziennik, "DzId", Id("Zzzqa_Ama_Dziennik", "DzTabela", "1"), eTabl.Zzzqa_Anz_SzablonyKont, "SkNazwa", "Szablon 2026", eTabl.Zzzqa_Gartaro_WydanieZewn, "Odbiorca", z,
            eTabl.Zzzqa_Gartaro_Dziennik, "GdId", Id("Zzzqa_Gartaro_Dziennik", "GdOpis", "''"), eTabl.Zest_Iwb_Wyciagi, "TwNazwa", z };
        Okno(baza, eTabl.Zest_ImportCsv, (f, gv) =>
        {
            for (int i = 0; i < w.Length; i += 3)
            {
                Wywolaj(f, "otworzNowego", w[i]);
                Assert.True(Ma(gv, (string)w[i + 1], w[i + 2]));
            }
            // Filter 2 keeps kind-2 rows: z + "b" was inserted with kind 2 and z with kind 1, so
            // one must show and the other not.
            Pole<BaseEdit>(f, "Lookup2Edit").EditValue = 2;
            Assert.True(Ma(gv, "TwNazwa", z + "b") && !Ma(gv, "TwNazwa", z));
        });
    }

    [Fact]
    public void J2_SavedFiltersAndColumnsComeBack()
    {
        Okno(baza, eTabl.Zzzqa_Ama_Dziennik, (f, gv) =>
        {
            gv.Columns["DzPolecenie"].Visible = false;
            gv.Columns["DzData"].Width = 222;
            Pole<BaseEdit>(f, "Lookup1Edit").EditValue = 1;
            // The second Okno opens a new form, which must restore the filter, the hidden column
            // and the width saved here.
            using (new Dialogi()) Wywolaj(f, "SaveFormState", f, null);
        });
        Okno(baza, eTabl.Zzzqa_Ama_Dziennik, (f, gv) => Assert.Equal(new object[] { 1, false, 222 },
            new[] { Pole<BaseEdit>(f, "Lookup1Edit").EditValue, gv.Columns["DzPolecenie"].Visible, gv.Columns["DzData"].Width }));
        // Clears the saved filter and layout so later windows start from the defaults.
        MsSqlU.ExeCom("UPDATE Zzzqa_Iwb_Pamietanie SET PaLook1 = NULL, PaUklad = NULL WHERE PaIdView = 4");
    }

    [Fact]
    public void J5_EditStatementSavesNames()
    {
        string z = Z();
        W(1, z);
        W(3, null);
        // the name "x" is taken (a unique index): the dialog stays open, and OK again does not insert the new row twice
        W(2, "x");
        // The filtered unique index makes only the name x fail.
        MsSqlU.ExeCom("CREATE UNIQUE INDEX Odmowa ON Zest_Iwb_Wyciagi (TwNazwa) WHERE TwNazwa = 'x'");
        Okno(baza, eTabl.Zest_Iwb_Wyciagi, (f, gv) =>
        {
            gv.ClearSelection();
            gv.SelectRow(0);
            gv.SelectRow(2);
            using (var t = new Timer { Interval = 300, Enabled = true })
            using (var d = new Dialogi())
            {
                t.Tick += delegate
                {
                    var o = Application.OpenForms.OfType<DataRowsGridForm>().FirstOrDefault();
                    // Skips ticks before the dialog opens and after it has closed.
                    if (o == null || o.DialogResult != DialogResult.None) return;
                    var g = Pole<GridView>(o, "GVPodstawowy");
                    // On the first pass, before any message, row 0 gets the taken name x and the
                    // save fails with one message. The next pass gives both rows z plus their
                    // WykonawcaUslugi value and succeeds.
                    for (int h = 0; h < 2; h++) g.SetRowCellValue(h, "TwNazwa", d.Teksty.Count == 0 && h == 0 ? "x" : z + g.GetRowCellValue(h, "WykonawcaUslugi"));
                    Pole<DevExpress.XtraEditors.SimpleButton>(o, "btnOk").PerformClick();
                };
                Wywolaj(f, "EditStatementClick", null, null);
                Assert.Single(d.Teksty);
            }
            Assert.True(Ma(gv, "TwNazwa", z + 1) && Ma(gv, "TwNazwa", z + 3) && gv.RowCount == 3);
        });
        MsSqlU.ExeCom("DROP INDEX Odmowa");
        // Product 3 had no rows after W(3, null), so exactly one row shows that the failed first
        // OK left no extra insert.
        Assert.Equal(1, MsSqlU.ExeComToInt("SELECT COUNT(*) FROM Zest_Iwb_Wyciagi WHERE TwIdTowaru = 3"));
    }

    [Fact]
    public void J7_DeleteAsksDeletesAndJournals()
    {
        int w2 = W(2, Z());
        Okno(baza, eTabl.Zest_Iwb_Wyciagi, (f, gv) =>
        {
            gv.ClearSelection();
            gv.SelectRow(1);
            // No must leave the row in the grid, and Yes must remove it.
            foreach (var odp in new[] { DialogResult.No, DialogResult.Yes })
            {
                using (new Dialogi(odp)) Wywolaj(f, "DeleteSelectedClick", null, null);
                Assert.Equal(odp == DialogResult.No, Ma(gv, "Id", w2));
            }
        });
        // One journal entry of this kind minus no remaining row gives 1; a row left behind or a
        // missing entry gives 0.
        Assert.Equal(1, MsSqlU.ExeComToInt("SELECT COUNT(*) FROM Zzzqa_Ama_Dziennik WHERE DzOperacja = 4 AND DzTabela = 1 AND DzIdWiersza1 = '" + w2 + "'") - MsSqlU.ExeComToInt("SELECT COUNT(*) FROM Zest_Iwb_Wyciagi WHERE TwId = " + w2));
    }
}
