/*
 * Drives the service-settings dialog from tests. Zatwierdz polls for the open ServiceCutForm,
 * fills it through a callback and presses OK; if the form stays open, it collects the validation
 * errors and cancels. The tests use it to add and then edit a setting through the main view, and
 * to show that each validation rule keeps the dialog open with its message. The remaining tests
 * check WriteLog journaling and the licence text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;
using Xunit;
using static Dialogi;

/// <summary>
/// Classes of this collection share one SqlStandIn and run one after another, so rows a test leaves
/// behind are seen by the others.
/// </summary>
[Collection("Baza")]
public sealed class ServiceTests
{
    readonly SqlStandIn baza;
    public ServiceTests(SqlStandIn baza) { this.baza = baza; }

    const string Dz = "SELECT COUNT(*) FROM Zzzqa_Ama_Dziennik WHERE DzTabela = 3 AND ";

    // Fills the dialog pokaz opens, presses OK; its errors if it stays open
    static string[] Zatwierdz(Action pokaz, Action<ServiceCutForm> wypelnij)
    {
        string[] bledy = null;
        ServiceCutForm f = null;
        // A forms timer ticks on this thread's message loop, here the modal loop that pokaz runs,
        // and the using stops it once pokaz returns.
        using (var t = new Timer { Interval = 300 })
        {
            t.Tick += delegate
            {
                var p = f == null ? null : Pole<DXValidationProvider>(f, "dxValidationProvider");
                // While f is unknown, a tick searches the open forms and returns if none is found.
                // The first tick that finds it calls wypelnij and presses OK. A later tick that
                // still sees it visible collects the error texts and presses Cancel. Once the form
                // has closed, every tick returns, so bledy stays null after a successful OK.
                if (f != null && f.Visible)
                    bledy = p.GetInvalidControls().Select(c => p.GetValidationRule(c).ErrorText).ToArray();
                else if (f != null || (f = Application.OpenForms.OfType<ServiceCutForm>().FirstOrDefault()) == null)
                    return;
                else
                    wypelnij(f);
                Pole<SimpleButton>(f, bledy == null ? "btnOk" : "btnCancel").PerformClick();
            };
            t.Start();
            pokaz();
        }
        return bledy;
    }

    [Fact]
    public void J6_AddAndEditAServiceSettingInItsView()
    {
        // The lowest service of kind 2 that has no setting yet, so the add cannot collide with an
        // existing row.
        int id = 0, usluga = MsSqlU.ExeComToInt("SELECT MIN(tw_Id) FROM tw__Towar WHERE tw_Rodzaj = 2 AND tw_Id NOT IN (SELECT UuIdUslugi FROM Zzzqa_Ama_UstUslug)");
        Watek(() =>
        {
            using (var f = new MainForm(new[] { "ConfigFile", baza.ConfigFile }))
            {
                f.Show();
                Wywolaj(f, "otworzNowego", eTabl.Zzzqa_Ama_UstUslug);
                var widok = Pole<GridView>(f, "ResultsGridView");
                Action edycja = () => Wywolaj(f, "EditStatementClick", null, null);
                string nazwa = (string)MsSqlU.ExeComToDataRow("SELECT tw_Nazwa FROM tw__Towar WHERE tw_Id = " + usluga)[0];
                // Both runs go through the same EditStatementClick handler: this one answers Yes
                // to any message box and must end with a new row, the next answers No and edits
                // the focused row.
                using (new Dialogi(DialogResult.Yes))
                    Assert.Null(Zatwierdz(edycja, s =>
                    {
                        // a choice with the arrow keys moves the list's index
                        var lista = Pole<LookUpEdit>(s, "EditUslugi").Controls.OfType<ComboBox>().Single();
                        lista.SelectedIndex = lista.Items.IndexOf(nazwa);
                        Pole<CheckEdit>(s, "CheckEditCiecie").Checked = false;
                    }));
                // The new row's id, found by the values the first run must leave: UuCiecie 0,
                // UuGiecie 1, UuTypCiecia 0.
                id = MsSqlU.ExeComToInt("SELECT UuId FROM Zzzqa_Ama_UstUslug WHERE UuCiecie = 0 AND UuGiecie = 1 AND UuTypCiecia = 0 AND UuIdUslugi = " + usluga);
                widok.FocusedRowHandle = widok.RowCount - 1;
                using (new Dialogi(DialogResult.No))
                    Assert.Null(Zatwierdz(edycja, s =>
                    {
                        Assert.Equal(usluga, Convert.ToInt32(Pole<LookUpEdit>(s, "EditUslugi").EditValue));
                        Pole<CheckEdit>(s, "CheckEditCiecie").Checked = true;
                        Pole<ImageComboBoxEdit>(s, "EditImgCieciaUslugi").EditValue = 3;
                    }));
                Assert.Equal(3, Convert.ToInt32(widok.GetFocusedRowCellValue("TypCiecia")));
            }
        });
        // Adding and editing each journal the row, hence 2 entries with DzOperacja below 3 for
        // that id.
        Assert.Equal(2, MsSqlU.ExeComToInt(Dz + "DzOperacja < 3 AND DzIdWiersza1 = '" + id + "'"));
        MsSqlU.ExeCom("DELETE FROM Zzzqa_Ama_UstUslug WHERE UuId = " + id);
    }

    [Theory]
    [InlineData(0, true, true, 1, "Wybierz Usługę")]
    [InlineData(-3, true, true, 1, "Ustawienia pasuje już")]
    [InlineData(3, false, false, 0, "Zaznacz Ciecie lub Giecie.")]
    [InlineData(3, true, false, 0, "Wartość pola 'Typ Ciecia' musi")]
    public void J6_RulesKeepTheDialogOpenWithTheirError(int usluga, bool ciecie, bool giecie, int typ, string blad)
    {
        // The negative case first inserts a setting for service 3, marked by UuTypCiecia -1, so
        // picking service 3 through Math.Abs(-3) hits the duplicate rule.
        if (usluga < 0)
            MsSqlU.ExeCom("INSERT INTO Zzzqa_Ama_UstUslug (UuIdUslugi, UuTypCiecia) VALUES (3, -1)");
        string[] bledy = null;
        Watek(() => bledy = Zatwierdz(() => new ServiceCutForm(FormMode.Dodaj, 0).ShowDialog(), s =>
        {
            Pole<LookUpEdit>(s, "EditUslugi").EditValue = Math.Abs(usluga);
            Pole<CheckEdit>(s, "CheckEditCiecie").Checked = ciecie;
            Pole<CheckEdit>(s, "CheckEditGiecie").Checked = giecie;
            Pole<ImageComboBoxEdit>(s, "EditImgCieciaUslugi").EditValue = typ;
        }));
        // The marker row is removed before the assert, so a failing assert does not leave it for
        // later tests.
        MsSqlU.ExeCom("DELETE FROM Zzzqa_Ama_UstUslug WHERE UuTypCiecia = -1");
        Assert.Contains(bledy, b => b.StartsWith(blad));
    }

    [Fact]
    public void J16_WriteLogJournalsOnlyAStatementThatRan()
    {
        string zly = "DELETE FROM Brak", dobry = "DELETE FROM Zzzqa_Ama_UstUslug WHERE UuId = -7";
        using (var d = new Dialogi())
        {
            Watek(() => Assert.False(SqlOperationLog.WriteLog(zly, eTabl.Zzzqa_Ama_UstUslug, eOperacje.Edytuj, -7)));
            Assert.Single(d.Teksty);
        }
        Assert.Equal(0, MsSqlU.ExeComToInt(Dz + "DzPolecenie = " + ValueConverter.s(zly)));
        Assert.True(SqlOperationLog.WriteLog(dobry, eTabl.Zzzqa_Ama_UstUslug, eOperacje.Usun, -7, "x"));
        Assert.Equal(1, MsSqlU.ExeComToInt(Dz + "DzIdWiersza1 = '-7' AND DzIdWiersza2 = 'x' AND DzPolecenie = " + ValueConverter.s(dobry)));
    }

    [Theory]
    [InlineData(120011234, "", "12 001 1234 DEMO, BRAK LICENCJI")]
    [InlineData(120021234, "Firma", "12 002 1234, Firma, ")]
    public void J16_LicenceTextFromTheSettingsRow(int nr, string nazwa, string tekst)
    {
        var dr = MsSqlU.ExeComToDataRow("SELECT * FROM Braretec_Iwb_Ustawienia WHERE UsId = 1");
        // Only the in-memory row is changed. The number is stored encoded, and the expected text
        // splits it as 12 001 1234, adding the demo note when the name is empty.
        dr["UsLicNr"] = SzyfrHaslaU.ZaKoduj(nr.ToString());
        dr["UsLicNazwa"] = nazwa;
        Assert.EndsWith(", Q" + Environment.NewLine + "Użytkownik licencji :" + tekst, LicenseInfo.FormatLicenseText(dr));
    }
}
