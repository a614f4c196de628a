using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using DevExpress.XtraEditors;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Informacje ogólne o programie
    /// </summary>
    public class GloU
    {
        /// <summary>
        /// Nazwa i wersja programu (atrybuty Product i Version programu startowego)
        /// </summary>
        public static string NazwaWersjaProg()
        {
            Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            var prod = (AssemblyProductAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyProductAttribute));
            string nazwa = prod != null && prod.Product.Length > 0 ? prod.Product : a.GetName().Name;
            return nazwa + @" " + a.GetName().Version.ToString(3);
        }
    }

    /// <summary>
    /// Stałe wspólne
    /// </summary>
    public class ConstU
    {
        public const string cFormatDaty = @"yyyy-MM-dd";
        public const string cFormatDatyCzasu = @"yyyy-MM-dd HH:mm:ss";
        public const string cFormatKwoty = @"N2";
        public const string cRozszerzenieKonfiguracji = @".config";
        public const string cKatalogRaportow = @"Raporty";
    }

    /// <summary>
    /// Operacje na datach i okresach
    /// </summary>
    public class CzasU
    {
        /// <summary>
        /// Ustawia okres na rok bieżący przesunięty o podaną liczbę lat
        /// </summary>
        public static void SetOkresRok(DateEdit dataOd, DateEdit dataDo, int przesuniecie)
        {
            int rok = DateTime.Today.Year + przesuniecie;
            dataOd.DateTime = new DateTime(rok, 1, 1);
            dataDo.DateTime = new DateTime(rok, 12, 31);
        }

        /// <summary>
        /// Ustawia okres na miesiąc bieżący przesunięty o podaną liczbę miesięcy
        /// </summary>
        public static void SetOkresMies(DateEdit dataOd, DateEdit dataDo, int przesuniecie)
        {
            DateTime poczatek = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(przesuniecie);
            dataOd.DateTime = poczatek;
            dataDo.DateTime = poczatek.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Data z tekstu: yyyyMMdd, yyyy-MM-dd (dowolny separator), dd.MM.yyyy
        /// </summary>
        public static DateTime StrToData(string tekst)
        {
            string t = (tekst ?? string.Empty).Trim();
            string cyfry = new string(Array.FindAll(t.ToCharArray(), char.IsDigit));
            DateTime d;
            if (cyfry.Length == 8 && t.Length >= 8)
            {
                bool rokNaPoczatku = t.Length == 8 || char.IsDigit(t[4]) == false;
                string f = rokNaPoczatku ? @"yyyyMMdd" : @"ddMMyyyy";
                if (DateTime.TryParseExact(cyfry, f, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return d;
            }
            if (DateTime.TryParse(t, CultureInfo.GetCultureInfo(@"pl-PL"), DateTimeStyles.None, out d))
                return d;
            throw new FormatException(@"Niepoprawna data: '" + tekst + @"'.");
        }
    }

    /// <summary>
    /// Raporty z operacji zapisywane do pliku tekstowego
    /// </summary>
    public class LogiU
    {
        /// <summary>Początek pozycji raportu</summary>
        public const string cPocz = @"* ";
        /// <summary>Wiersz listy pod pozycją</summary>
        public const string cLista = @"    - ";

        /// <summary>
        /// Nagłówek raportu
        /// </summary>
        public static StringBuilder Naglowek(string tytul)
        {
            var sb = new StringBuilder();
            sb.AppendLine(tytul);
            sb.AppendLine(@"Program: " + GloU.NazwaWersjaProg());
            sb.AppendLine(@"Data: " + DateTime.Now.ToString(ConstU.cFormatDatyCzasu));
            if (MsSqlU.Connection != null)
                sb.AppendLine(@"Baza: " + MsSqlU.Connection.Database + @" (serwer: " + MsSqlU.GetServerName() + @")");
            sb.AppendLine(@"Użytkownik: " + Environment.UserName);
            sb.AppendLine(new string('=', 70));
            sb.AppendLine();
            return sb;
        }

        /// <summary>
        /// Zapisuje raport do pliku w katalogu Raporty obok programu (albo w katalogu tymczasowym) i otwiera go
        /// </summary>
        /// <param name="nazwa">Nazwa raportu</param>
        /// <param name="tresc">Treść</param>
        /// <param name="nieOtwieraj">Nie otwieraj pliku po zapisie</param>
        /// <returns>Ścieżka pliku albo null przy błędzie</returns>
        public static string UtworzPlik(string nazwa, StringBuilder tresc, bool nieOtwieraj)
        {
            string plik = null;
            try
            {
                string n = nazwa;
                foreach (char c in Path.GetInvalidFileNameChars()) n = n.Replace(c, '_');
                n += @" " + DateTime.Now.ToString(@"yyyy-MM-dd HHmmss");
                foreach (string katalog in new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConstU.cKatalogRaportow),
                                                   Path.Combine(Path.GetTempPath(), @"ImpWycBank", ConstU.cKatalogRaportow) })
                {
                    try
                    {
                        Directory.CreateDirectory(katalog);
                        plik = Path.Combine(katalog, n + @".txt");
                        for (int i = 2; File.Exists(plik); i++) plik = Path.Combine(katalog, n + @" (" + i + @").txt");
                        File.WriteAllText(plik, tresc.ToString(), new UTF8Encoding(true));
                        break;
                    }
                    catch (UnauthorizedAccessException) { plik = null; }
                    catch (IOException) { plik = null; }
                }
                if (plik == null) throw new IOException(@"Nie można zapisać raportu '" + nazwa + @"'.");
                if (!nieOtwieraj)
                    System.Diagnostics.Process.Start(plik);
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
            }
            return plik;
        }

        /// <summary>
        /// Zapisuje raport i otwiera go
        /// </summary>
        public static string UtworzPlik(string nazwa, StringBuilder tresc)
        {
            return UtworzPlik(nazwa, tresc, false);
        }
    }
}
