using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Pelmeto.Utils;
using Xunit;

/// <summary>
/// Starts the SQL Server stand-in on a free loopback port with fresh databases and connects MsSqlU to it
/// </summary>
public sealed class SqlStandIn : IDisposable
{
    public const string Haslo = "Test1";
    /// <summary>
    /// Walked up from the test binaries to the folder holding the solution file.
    /// </summary>
    public static readonly string Root = FindRoot();
    public readonly string Katalog = Path.Combine(Path.GetTempPath(), "impwycbank-tests-" + Guid.NewGuid().ToString("N"));
    public readonly int Port;
    public readonly string ConfigFile;
    readonly Process serwer;

    public SqlStandIn()
    {
        Directory.CreateDirectory(Katalog);
        // Port 0 lets the server choose a port; ImpWycBank is built from two scripts.
        serwer = Process.Start(new ProcessStartInfo("dotnet",
            "\"" + Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll") + "\" 0 \"" + Katalog + "\" --login sa --password " + Haslo +
            " --db ImpWycBank=database/ImpWycBank.sql --db ImpWycBank=stubs/InsERT/ERP.sql --db REW=stubs/SqlServer/REW.sql")
        { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
        // The first output line ends with the port after its last colon, so "...:51234" gives
        // 51234.
        string linia = serwer.StandardOutput.ReadLine();
        Port = int.Parse(linia.Substring(linia.LastIndexOf(':') + 1));
        ConfigFile = NapiszConfig(Haslo);
        // MsSqlU takes its server and login from this config.
        SaverConfigU.ReadStartArgs(new[] { "ConfigFile", ConfigFile });
        Assert.True(MsSqlU.Polacz());
        // the chart-of-accounts template points at the REW catalog of this server
        MsSqlU.ExeCom("UPDATE Zzzqa_Anz_SzablonyKont SET SkRewSerwer = '127.0.0.1," + Port + "', SkRewHaslo = " + ValueConverter.s(SzyfrHaslaU.ZaKoduj(Haslo)));
    }

    public string NapiszConfig(string haslo, int port = 0)
    {
        // Password and port are in the name, so each pair gets its own file, for example
        // "ImpWycBankTest10.config".
        string plik = Path.Combine(Katalog, "ImpWycBank" + haslo + port + ".config");
        File.WriteAllText(plik, "<ImpWycBank><Server>127.0.0.1," + (port == 0 ? Port : port) + "</Server><Database>ImpWycBank</Database><Login>sa</Login><Password>" + haslo + "</Password></ImpWycBank>");
        return plik;
    }

    static string FindRoot()
    {
        string d = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(d, "ImpWycBank.slnx")))
            d = Path.GetDirectoryName(d.TrimEnd('/'));
        return d;
    }

    public static int WolnyPort()
    {
        // Port 0 makes the system choose a free port; once the listener stops, nothing listens on
        // it.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    public void Dispose()
    {
        MsSqlU.Rozlacz();
        serwer.Kill();
        serwer.WaitForExit();
    }
}

/// <summary>
/// One server is shared by every class in "Baza", and xUnit runs that collection's tests one at a
/// time.
/// </summary>
[CollectionDefinition("Baza")]
public sealed class BazaCollection : ICollectionFixture<SqlStandIn> { }

/// <summary>
/// Answers the program's modal dialogs (message boxes, file dialogs) while a job runs
/// </summary>
public sealed class Dialogi : IDisposable
{
    readonly Timer timer = new Timer { Interval = 100 };
    public readonly System.Collections.Generic.List<string> Teksty = new System.Collections.Generic.List<string>();

    /// <param name="odpowiedz">Button of a message box to press</param>
    /// <param name="plik">File name typed into a file dialog</param>
    public Dialogi(DialogResult odpowiedz = DialogResult.OK, string plik = null)
    {
        timer.Tick += delegate
        {
            // Copied first, because clicking closes forms and changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Matched by type name; the editable combo of such a form takes the file name.
                if (f.GetType().Name.Contains("FileDialog") || f.GetType().Name == "DialogForm")
                {
                    var pole = Wszystkie(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (pole != null && plik != null) { pole.Text = plik; Wszystkie(f).OfType<Button>().First(b => b.DialogResult == DialogResult.OK || b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick(); }
                }
                else if (f.GetType().Name.Contains("MessageBox"))
                {
                    // The private text field holds the message; without it, the caption is
                    // recorded.
                    var pole = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Teksty.Add(pole != null ? (string)pole.GetValue(f) : f.Text);
                    // The button whose text is the enum name, such as "Yes"; otherwise the first
                    // button.
                    var b = Wszystkie(f).OfType<Button>().FirstOrDefault(x => x.Text == odpowiedz.ToString()) ?? Wszystkie(f).OfType<Button>().First();
                    b.PerformClick();
                }
            }
        };
        timer.Start();
    }

    static System.Collections.Generic.IEnumerable<Control> Wszystkie(Control c)
    {
        foreach (Control d in c.Controls)
        {
            yield return d;
            foreach (Control e in Wszystkie(d)) yield return e;
        }
    }

    public void Dispose() { timer.Dispose(); }

    /// <summary>
    /// Runs a job's forms on a thread of their own, so that the timers they start end with it
    /// </summary>
    public static void Watek(Action praca)
    {
        // Caught on the thread and rethrown here, so the test fails on the caller's thread with
        // the original as the inner exception.
        Exception blad = null;
        // mono's WindowsFormsSynchronizationContext posts through one static control made on the first UI thread: point it at this one (BackgroundWorker events)
        var t = new System.Threading.Thread(() => { try { var c = new Control(); c.CreateControl(); typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.SetValue(null, c); praca(); } catch (Exception ex) { blad = ex; } });
        t.SetApartmentState(System.Threading.ApartmentState.STA);
        t.Start();
        t.Join();
        if (blad != null)
            throw new Exception(blad.Message, blad);
    }

    /// <summary>
    /// Lets the message loop run for a while
    /// </summary>
    public static void Czekaj(int ms)
    {
        var sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    /// <summary>
    /// Clicks an item of the form's menu bar by its captions, through the items a user sees
    /// </summary>
    public static void Menu(Form f, params string[] sciezka)
    {
        ToolStripItemCollection pozycje = Wszystkie(f).OfType<MenuStrip>().First().Items;
        ToolStripMenuItem pozycja = null;
        foreach (string tekst in sciezka)
        {
            // Single requires exactly one visible item per caption; "&" mnemonics are ignored.
            pozycja = pozycje.OfType<ToolStripMenuItem>().Single(p => p.Available && p.Text.Replace("&", "") == tekst);
            pozycje = pozycja.DropDownItems;
        }
        pozycja.PerformClick();
    }

    public static T Pole<T>(object obiekt, string nazwa)
    {
        return (T)obiekt.GetType().GetField(nazwa, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(obiekt);
    }

    public static object Wywolaj(object obiekt, string nazwa, params object[] argumenty)
    {
        // The first method with that name and argument count is called.
        return obiekt.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
            .First(m => m.Name == nazwa && m.GetParameters().Length == argumenty.Length).Invoke(obiekt, argumenty);
    }
}
