/*
 * Covers desktop tools of the main form: both shortcut handlers, checked by reading the saved
 * shortcut file back; hiding to and restoring from the tray; rejecting a key file; and an FTP
 * round trip against a local pyftpdlib server started for the test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelmeto.Utils;
using Xunit;
using static Dialogi;

[Collection("Baza")]
public sealed class ToolsTests
{
    readonly SqlStandIn baza;
    public ToolsTests(SqlStandIn baza) { this.baza = baza; }

    [Theory]
    [InlineData("SaveShortcutWithConfig")]
    [InlineData("SaveShortcutForConfigFile")]
    public void J12_ShortcutStartsTheProgramWithItsConfig(string obsluga)
    {
        string lnk = Path.Combine(baza.Katalog, obsluga + ".lnk");
        // a config file in a folder with a space in its name
        string config = Path.Combine(Directory.CreateDirectory(Path.Combine(baza.Katalog, "z spacja")).FullName, "ImpWycBank.config");
        File.Copy(baza.ConfigFile, config, true);
        Watek(() =>
        {
            using (var f = new MainForm(new[] { "ConfigFile", config }))
            using (new Dialogi(DialogResult.OK, lnk))
                Wywolaj(f, obsluga, null, null);
        });
        byte[] b = File.ReadAllBytes(lnk);
        var teksty = new List<string>();
        // Walks length-prefixed strings starting at 0x4C plus the Int32 read there. Each holds a
        // UInt16 count of UTF-16 characters followed by the characters, so a count of 5 moves p by
        // 12 bytes, and a count of 0 ends the walk.
        for (int p = 0x4C + BitConverter.ToInt32(b, 0x4C), n; (n = BitConverter.ToUInt16(b, p)) > 0; p += 2 + 2 * n)
            teksty.Add(Encoding.Unicode.GetString(b, p + 2, 2 * n));
        // The second string is resolved against baza.Katalog, where the shortcut was saved, and
        // must name this program.
        Assert.Equal(Application.ExecutablePath, Path.GetFullPath(Path.Combine(baza.Katalog, teksty[1])));
        // the arguments as the system splits them: quotes keep a path with spaces whole
        SaverConfigU.ReadStartArgs(Regex.Matches(teksty[3], "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray());
        Assert.Equal(config, SaverConfigU.FileName);
        // Points SaverConfigU back at the shared config, which the parse above replaced.
        SaverConfigU.ReadStartArgs(new[] { "ConfigFile", baza.ConfigFile });
    }

    [Fact]
    public void J13_TrayHidesShowsAndExits()
    {
        var widoczne = new List<bool>();
        Watek(() =>
        {
            var f = new MainForm(new[] { "ConfigFile", baza.ConfigFile });
            var t = new Timer { Interval = 300 };
            Action[] kroki =
            {
                () => f.Close(),
                () => Wywolaj(f, "ShowFromTray", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)),
                () => Pole<ToolStripMenuItem>(f, "trayExit").PerformClick(),
            };
            // Each tick records whether both form and tray icon are visible, then runs the next
            // step, so the three records fall before Close, after ShowFromTray and before
            // trayExit.
            t.Tick += delegate { widoczne.Add(f.Visible && Pole<NotifyIcon>(f, "trayIcon").Visible); kroki[widoczne.Count - 1](); };
            t.Start();
            Application.Run(f);
        });
        Assert.Equal(new[] { true, false, true }, widoczne);
    }

    [Fact]
    public void J14_ActivationRefusesAKeyFileThatFailsItsRules()
    {
        var dt = new DataTable("Klucz") { Columns = { "Sektor", "Sign" } };
        dt.Rows.Add("777ABC", "FF" + new string('0', 30));
        string plik = Path.Combine(baza.Katalog, "klucz.xml");
        dt.WriteXml(plik, XmlWriteMode.WriteSchema);
        using (var d = new Dialogi(DialogResult.OK, plik))
        {
            // Dialogi types the key file path into the file dialog and presses OK on the message
            // box, whose text must appear exactly once.
            Watek(() => Assert.False(ActivationForm.CheckLicenseFile()));
            Assert.Single(d.Teksty, SzyfrHaslaU.OdKoduj("3332393228404241646345274126316434504043"));
        }
    }

    [Fact]
    public void J16_FtpUploadThenListShowsTheFile()
    {
        int port = SqlStandIn.WolnyPort();
        var serwer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + baza.Katalog + " -u jan -P tajne") { UseShellExecute = false, RedirectStandardError = true });
        try
        {
            // Blocks until the server reports it is starting, so the first connection finds it
            // listening.
            while (!serwer.StandardError.ReadLine().Contains("starting FTP")) { }
            var ftp = new FtpTransfer("127.0.0.1:" + port, "jan", "tajne");
            ftp.UploadFile(Encoding.UTF8.GetBytes("wyciag"), "a.txt");
            Assert.Contains("a.txt", ftp.DownloadText());
            // 213 is the FTP file-status reply; a file that does not exist gives an empty string.
            Assert.StartsWith("213 ", ftp.GetStatus("a.txt"));
            Assert.Equal("", ftp.GetStatus("brak.txt"));
        }
        finally
        {
            serwer.Kill();
        }
    }
}
