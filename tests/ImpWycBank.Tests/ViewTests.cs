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

    public static void Okno(SqlStandIn b, Action<MainForm, GridView> co)
    {
        Watek(() => { using (var f = new MainForm(new[] { "ConfigFile", b.ConfigFile })) { f.Show(); Czekaj(200); co(f, Pole<GridView>(f, "ResultsGridView")); } });
    }

    /// <summary>Runs co once on the first open T</summary>
    public static void Gdy<T>(Action<T> co) where T : Form
    {
        var t = new Timer { Interval = 100 };
        t.Tick += delegate { var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible); if (f != null) { t.Dispose(); co(f); } };
        t.Start();
    }

    public static int H(GridView gv, string kol, object w) => Enumerable.Range(0, gv.RowCount).Where(h => gv.GetRowCellDisplayText(h, kol) == w.ToString()).DefaultIfEmpty(-1).First();
    public static int Id(string sql) { MsSqlU.ExeCom(sql); return MsSqlU.ExeComToInt("SELECT SCOPE_IDENTITY()"); }
    public static string Z() => Guid.NewGuid().ToString("N").Substring(0, 8);
    static void Otworz(MainForm f, eTabl t) => Wywolaj(f, "otworzNowego", t);

    /// <summary>The statement row of a product (none when nazwa is null)</summary>
    static int Wyciag(int tw, string nazwa, string rach = "R", int rodzaj = 1)
    {
        MsSqlU.ExeCom("DELETE FROM Zest_Iwb_Wyciagi WHERE TwIdTowaru = " + tw);
        return nazwa == null ? 0 : Id("INSERT INTO Zest_Iwb_Wyciagi (TwIdTowaru, TwNazwa, TwRachunek, TwKod, TwRodzaj) VALUES (" + tw + ", '" + nazwa + "', '" + rach + "', '" + nazwa + "', " + rodzaj + ")");
    }

    [Fact]
    public void J2_EachViewShowsItsRowsAndAFilterReReads()
    {
        string z = Z();
        Wyciag(1, z); Wyciag(2, z + "b", "R", 2);
        int zpi = Id("INSERT INTO Zzzqa_Gartaro_ZlecProdItem (zpi_IdZlecProd) VALUES (0)");
        MsSqlU.ExeCom("INSERT INTO Zzzqa_Gartaro_WydanieZewn (zpi_ZpiId, Odbiorca) VALUES (" + zpi + ", '" + z + "')");
        var w = new object[] { eTabl.Zest_Iwb_Wyciagi, "TwNazwa", z, eTabl.Zest_ImportCsv, "IcId", Id("INSERT INTO Zest_ImportCsv (IcData) VALUES (GETDATE())"),
            eTabl.Zzzqa_Ama_UstUslug, "UuId", Id("INSERT INTO Zzzqa_Ama_UstUslug (UuIdUslugi) VALUES (3)"), eTabl.Zzzqa_Ama_Dziennik, "DzId", Id("INSERT INTO Zzzqa_Ama_Dziennik (DzTabela) VALUES (1)"),
            eTabl.Zzzqa_Anz_SzablonyKont, "SkNazwa", "Szablon 2026", eTabl.Zzzqa_Gartaro_WydanieZewn, "Odbiorca", z, eTabl.Zzzqa_Gartaro_Dziennik, "GdId", Id("INSERT INTO Zzzqa_Gartaro_Dziennik (GdOpis) VALUES ('x')") };
        Okno(baza, (f, gv) =>
        {
            for (int i = 0; i < w.Length; i += 3)
            {
                Otworz(f, (eTabl)w[i]);
                Assert.True(H(gv, (string)w[i + 1], w[i + 2]) >= 0, w[i].ToString());
            }
            Otworz(f, eTabl.Zest_Iwb_Wyciagi);
            Pole<LookUpEdit>(f, "Lookup2Edit").EditValue = 2;
            Assert.True(H(gv, "TwNazwa", z + "b") >= 0 && H(gv, "TwNazwa", z) < 0);
        });
    }

    [Fact]
    public void J2_FiltersOfEachViewNarrowTheRows()
    {
        string z = Z();
        int w1 = Wyciag(1, z, z), w2 = Wyciag(2, z + "b", z);
        int ic = Id("INSERT INTO Zest_ImportCsv (IcData) VALUES (DATEADD(day, -3, GETDATE()))");
        int uu = Id("INSERT INTO Zzzqa_Ama_UstUslug (UuIdUslugi, UuGiecie) VALUES (2, 1)");
        int usun = Id("INSERT INTO Zzzqa_Ama_Dziennik (DzTabela, DzOperacja) VALUES (2, 4)"), dodaj = Id("INSERT INTO Zzzqa_Ama_Dziennik (DzTabela, DzOperacja) VALUES (2, 1)");
        Okno(baza, (f, gv) =>
        {
            Pole<CheckedComboBoxEdit>(f, "CheckedCombo1Edit").EditValue = z;
            Assert.Equal(new[] { w1, w2 }, Enumerable.Range(0, gv.RowCount).Select(h => Convert.ToInt32(gv.GetRowCellValue(h, "Id"))));
            var kod = Pole<TextEdit>(f, "Text1Edit");
            kod.Text = z + "b";
            Wywolaj(f, "MoveFocusToPrimaryText", kod, new KeyPressEventArgs('\r'));
            Assert.Equal(1, gv.RowCount);
            Otworz(f, eTabl.Zest_ImportCsv);
            Assert.True(H(gv, "IcId", ic) < 0);
            Pole<DateEdit>(f, "dateFrom").DateTime = DateTime.Today.AddDays(-3);
            Assert.True(H(gv, "IcId", ic) >= 0);
            Otworz(f, eTabl.Zzzqa_Ama_UstUslug);
            Pole<LookUpEdit>(f, "Lookup1Edit").EditValue = (int)CutHelper.ServiceKind.Ciecie;
            Assert.True(H(gv, "UuId", uu) < 0);
            Pole<LookUpEdit>(f, "Lookup1Edit").EditValue = (int)CutHelper.ServiceKind.Giecie;
            Assert.True(H(gv, "UuId", uu) >= 0);
            Otworz(f, eTabl.Zzzqa_Ama_Dziennik);
            Pole<LookUpEdit>(f, "Lookup1Edit").EditValue = 2;
            Pole<LookUpEdit>(f, "Lookup2Edit").EditValue = "Usun";
            Assert.True(H(gv, "DzId", usun) >= 0 && H(gv, "DzId", dodaj) < 0 && H(gv, "DzTabela", 4) < 0);
        });
    }

    [Fact]
    public void J2_ClosingRemembersFiltersAndColumnsForTheNextStart()
    {
        DateTime od = new DateTime(2021, 3, 4);
        try
        {
            Okno(baza, (f, gv) =>
            {
                Otworz(f, eTabl.Zzzqa_Ama_Dziennik);
                gv.Columns["DzPolecenie"].Visible = false;
                gv.Columns["DzData"].Width = 222;
                Pole<LookUpEdit>(f, "Lookup1Edit").EditValue = 3;
                Pole<DateEdit>(f, "dateFrom").DateTime = od;
                Wywolaj(f, "SaveFormState", f, new FormClosedEventArgs(CloseReason.UserClosing));
            });
            Okno(baza, (f, gv) =>
            {
                Otworz(f, eTabl.Zzzqa_Ama_Dziennik);
                Assert.Equal(3, Pole<LookUpEdit>(f, "Lookup1Edit").EditValue);
                Assert.Equal(od, Pole<DateEdit>(f, "dateFrom").DateTime);
                Assert.False(gv.Columns["DzPolecenie"].Visible);
                Assert.Equal(222, gv.Columns["DzData"].Width);
            });
        }
        finally { MsSqlU.ExeCom("UPDATE Zzzqa_Iwb_Pamietanie SET PaLook1 = NULL, PaDate1 = NULL, PaUklad = NULL WHERE PaIdView = 4"); }
    }

    [Fact]
    public void J5_EditStatementSavesTheNamesOfTheSelectedRows()
    {
        string z = Z();
        int w1 = Wyciag(1, "stara");
        Wyciag(3, null);
        Okno(baza, (f, gv) =>
        {
            gv.ClearSelection();
            gv.SelectRow(H(gv, "Id", w1));
            gv.SelectRow(H(gv, "WykonawcaUslugi", 3));
            Gdy<DataRowsGridForm>(d =>
            {
                var g = Pole<GridView>(d, "GVPodstawowy");
                for (int h = 0; h < g.RowCount; h++) g.SetRowCellValue(h, "TwNazwa", z + g.GetRowCellValue(h, "WykonawcaUslugi"));
                d.DialogResult = DialogResult.OK;
            });
            Wywolaj(f, "EditStatementClick", null, null);
            Assert.True(H(gv, "TwNazwa", z + 1) >= 0 && H(gv, "TwNazwa", z + 3) >= 0);
        });
        Assert.Equal(w1, MsSqlU.ExeComToInt("SELECT TwId FROM Zest_Iwb_Wyciagi WHERE TwNazwa = '" + z + "1'"));
        Assert.Equal(3, MsSqlU.ExeComToInt("SELECT TwIdTowaru FROM Zest_Iwb_Wyciagi WHERE TwNazwa = '" + z + "3'"));
    }

    [Fact]
    public void J7_DeleteSelectedAsksThenDeletesAndJournals()
    {
        int w2 = Wyciag(2, Z());
        Okno(baza, (f, gv) =>
        {
            foreach (var odp in new[] { DialogResult.No, DialogResult.Yes })
            {
                gv.ClearSelection();
                gv.SelectRow(H(gv, "Id", w2));
                using (new Dialogi(odp)) Wywolaj(f, "DeleteSelectedClick", null, null);
                Assert.Equal(odp == DialogResult.No, H(gv, "Id", w2) >= 0);
            }
        });
        Assert.Equal(0, MsSqlU.ExeComToInt("SELECT COUNT(*) FROM Zest_Iwb_Wyciagi WHERE TwId = " + w2));
        Assert.Equal(1, MsSqlU.ExeComToInt("SELECT COUNT(*) FROM Zzzqa_Ama_Dziennik WHERE DzOperacja = 4 AND DzTabela = 1 AND DzIdWiersza1 = '" + w2 + "'"));
    }
}
