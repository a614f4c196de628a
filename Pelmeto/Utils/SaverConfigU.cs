using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Klucze parametrów uruchomienia: pary "klucz wartość"
    /// </summary>
    public enum eArgKeys
    {
        /// <summary>Plik konfiguracji połączenia</summary>
        ConfigFile,
        /// <summary>Serwer SQL (zastępuje wartość z pliku)</summary>
        Server,
        /// <summary>Baza danych (zastępuje wartość z pliku)</summary>
        Database,
        /// <summary>Login (zastępuje wartość z pliku)</summary>
        Login,
        /// <summary>Hasło (zastępuje wartość z pliku)</summary>
        Password,
    }

    /// <summary>
    /// Konfiguracja połączenia: parametry uruchomienia i plik konfiguracji.
    /// Plik (XML):
    /// &lt;ImpWycBank&gt;
    ///   &lt;Server&gt;127.0.0.1,1433&lt;/Server&gt; &lt;Database&gt;ImpWycBank&lt;/Database&gt;
    ///   &lt;Login&gt;sa&lt;/Login&gt; &lt;Password&gt;hasło jawne albo z SzyfrHaslaU.ZaKoduj&lt;/Password&gt;
    ///   &lt;bCen&gt;baza centralna (domyślnie Database)&lt;/bCen&gt; &lt;Autent&gt;false&lt;/Autent&gt; (logowanie Windows)
    /// &lt;/ImpWycBank&gt;
    /// </summary>
    public class SaverConfigU
    {
        #region Właściwości
        /// <summary>Pełna ścieżka pliku konfiguracji</summary>
        public static string FileName { get; private set; }
        public static string Server { get; private set; }
        public static string Database { get; private set; }
        public static string Login { get; private set; }
        public static string Password { get; private set; }
        /// <summary>Nazwa bazy centralnej</summary>
        public static string bCen { get; private set; }
        /// <summary>Logowanie zintegrowane (Windows)</summary>
        public static bool Autent { get; private set; }
        /// <summary>Parametry uruchomienia</summary>
        public static Dictionary<eArgKeys, string> Argumenty { get; private set; } = new Dictionary<eArgKeys, string>();
        #endregion

        #region Metody
        /// <summary>
        /// Odczytuje parametry uruchomienia (pary "eArgKeys wartość") i plik konfiguracji
        /// </summary>
        public static void ReadStartArgs(string[] args)
        {
            Argumenty = new Dictionary<eArgKeys, string>();
            args = args ?? new string[0];
            for (int i = 0; i < args.Length; i++)
            {
                eArgKeys klucz;
                string nazwa = args[i].TrimStart('-', '/');
                if (!Enum.TryParse(nazwa, true, out klucz) || !Enum.IsDefined(typeof(eArgKeys), klucz))
                    throw new ArgumentException(@"Nieznany parametr uruchomienia: '" + args[i] + @"'.");
                if (i + 1 >= args.Length)
                    throw new ArgumentException(@"Brak wartości parametru uruchomienia: '" + args[i] + @"'.");
                Argumenty[klucz] = args[++i];
            }

            string plik;
            if (!Argumenty.TryGetValue(eArgKeys.ConfigFile, out plik))
                plik = DomyslnyPlik();
            ReadConfig(plik);

            string w;
            if (Argumenty.TryGetValue(eArgKeys.Server, out w)) Server = w;
            if (Argumenty.TryGetValue(eArgKeys.Database, out w)) Database = w;
            if (Argumenty.TryGetValue(eArgKeys.Login, out w)) Login = w;
            if (Argumenty.TryGetValue(eArgKeys.Password, out w)) Password = SzyfrHaslaU.OdKoduj(w);
        }

        /// <summary>
        /// Odczytuje plik konfiguracji (ścieżka względna: od katalogu bieżącego, potem od katalogu programu)
        /// </summary>
        public static void ReadConfig(string plik)
        {
            string sciezka = plik;
            if (!Path.IsPathRooted(sciezka) && !File.Exists(sciezka))
                sciezka = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plik);
            sciezka = Path.GetFullPath(sciezka);
            if (!File.Exists(sciezka))
                throw new FileNotFoundException(@"Nie znaleziono pliku konfiguracji: " + sciezka, sciezka);

            var xml = new XmlDocument();
            xml.Load(sciezka);
            FileName = sciezka;
            Server = Wartosc(xml, @"Server");
            Database = Wartosc(xml, @"Database");
            Login = Wartosc(xml, @"Login");
            Password = SzyfrHaslaU.OdKoduj(Wartosc(xml, @"Password"));
            bCen = Wartosc(xml, @"bCen");
            if (bCen.Length == 0) bCen = Database;
            string a = Wartosc(xml, @"Autent");
            Autent = a == @"1" || a.Equals(@"true", StringComparison.OrdinalIgnoreCase);
            if (Server.Length == 0 || Database.Length == 0)
                throw new Exception(@"Plik konfiguracji " + sciezka + @" nie podaje serwera (Server) lub bazy (Database).");
        }

        /// <summary>
        /// Parametry uruchomienia wskazujące bieżący plik konfiguracji
        /// </summary>
        public static string ConfigToArgsString()
        {
            string plik = FileName ?? DomyslnyPlik();
            if (plik.IndexOf(' ') >= 0) plik = "\"" + plik + "\"";
            return eArgKeys.ConfigFile + @" " + plik;
        }

        private static string DomyslnyPlik()
        {
            Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, a.GetName().Name + ConstU.cRozszerzenieKonfiguracji);
        }

        private static string Wartosc(XmlDocument xml, string nazwa)
        {
            XmlNode n = xml.DocumentElement == null ? null : xml.DocumentElement.SelectSingleNode(nazwa);
            return n == null ? string.Empty : n.InnerText.Trim();
        }
        #endregion
    }
}
