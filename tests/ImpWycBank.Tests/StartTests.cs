/*
 * Starts the program two ways: in-process, checking the title, status bar and first view once
 * connected, and as a separate process with a wrong password or an unused port, where it must
 * print the connection-failure text to standard error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto.Utils;
using Xunit;

[Collection("Baza")]
public sealed class StartTests
{
    readonly SqlStandIn baza;
    public StartTests(SqlStandIn baza) { this.baza = baza; }

    [Fact]
    public void J1_StartConnectsAndShowsTheStartView()
    {
        Dialogi.Watek(() =>
        {
            using (var f = new MainForm(new[] { "ConfigFile", baza.ConfigFile }))
            {
                f.Show();
                // Lets the form's load and first query finish before the checks.
                Dialogi.Czekaj(1500);
                Assert.StartsWith("ImpWycBank @ 127.0.0.1," + baza.Port + " - ImpWycBank ", f.Text);
                Assert.Equal("Baza: ImpWycBank (serwer: " + MsSqlU.GetServerName() + ")", Dialogi.Pole<DevExpress.XtraBars.BarStaticItem>(f, "ConnectionStatusItem").Caption);
                Assert.StartsWith("Czas  " + DateTime.Now.ToString("HH:"), Dialogi.Pole<DevExpress.XtraBars.BarStaticItem>(f, "DateStatusItem").Caption);
                Assert.Equal(3, Dialogi.Pole<GridView>(f, "ResultsGridView").RowCount);
            }
        });
    }

    [Theory]
    [InlineData("zle-haslo", 0)]
    [InlineData(SqlStandIn.Haslo, -1)]
    public void J1_NoConnectionSaysSoAndExits(string haslo, int port)
    {
        // A negative port asks for a free loopback port with nothing listening; 0 keeps the
        // server's own port, so only the password is wrong.
        string config = baza.NapiszConfig(haslo, port < 0 ? SqlStandIn.WolnyPort() : port);
        var p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(SqlStandIn.Root, "src/bin/Debug/net48/ImpWycBank.exe") + "\" ConfigFile \"" + config + "\"")
            { UseShellExecute = false, RedirectStandardError = true });
        string linia;
        // Reads until the expected line or the end of the stream; linia is null only if the stream
        // ended first.
        while ((linia = p.StandardError.ReadLine()) != null && !linia.Contains(StringTable.Get(1875781500))) { }
        p.Kill();
        Assert.NotNull(linia);
    }
}
