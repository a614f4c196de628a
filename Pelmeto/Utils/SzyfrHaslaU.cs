using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Szyfrowanie haseł i krótkich tekstów zapisywanych w bazie i konfiguracji.
    /// Postać zaszyfrowana: same cyfry, po trzy na bajt: suma kontrolna tekstu, potem bajty UTF-8
    /// przesunięte kluczem i poprzednim bajtem szyfru. Bezpieczna w SQL bez cudzysłowów.
    /// </summary>
    public static class SzyfrHaslaU
    {
        private static readonly byte[] Klucz = Encoding.ASCII.GetBytes(@"Pelmeto.Utils.SzyfrHaslaU#2017");

        /// <summary>
        /// Szyfruje tekst
        /// </summary>
        public static string ZaKoduj(string tekst)
        {
            byte[] b = Encoding.UTF8.GetBytes(tekst ?? string.Empty);
            var sb = new StringBuilder((b.Length + 1) * 3);
            int suma = 0, poprz = 0;
            foreach (byte x in b) suma += x;
            sb.Append((suma % 256).ToString(@"000", CultureInfo.InvariantCulture));
            for (int i = 0; i < b.Length; i++)
            {
                poprz = (b[i] + Klucz[i % Klucz.Length] + poprz) % 256;
                sb.Append(poprz.ToString(@"000", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Odszyfrowuje tekst zaszyfrowany przez ZaKoduj. Tekst w innej postaci (nie z ZaKoduj)
        /// zwracany jest bez zmian.
        /// </summary>
        public static string OdKoduj(string tekst)
        {
            if (string.IsNullOrEmpty(tekst)) return string.Empty;
            if (tekst.Length % 3 != 0) return tekst;
            foreach (char c in tekst)
                if (c < '0' || c > '9') return tekst;

            int n = tekst.Length / 3 - 1;
            var b = new byte[n];
            int suma = 0, poprz = 0;
            int kontrolna = int.Parse(tekst.Substring(0, 3), CultureInfo.InvariantCulture);
            if (kontrolna > 255) return tekst;
            for (int i = 0; i < n; i++)
            {
                int x = int.Parse(tekst.Substring(3 + i * 3, 3), CultureInfo.InvariantCulture);
                if (x > 255) return tekst;
                b[i] = (byte)((x - Klucz[i % Klucz.Length] - poprz + 512) % 256);
                poprz = x;
                suma += b[i];
            }
            if (suma % 256 != kontrolna) return tekst;
            try
            {
                return new UTF8Encoding(false, true).GetString(b);
            }
            catch (ArgumentException)
            {
                return tekst;
            }
        }
    }

    /// <summary>
    /// Funkcje matematyczne podpisów i sum kontrolnych
    /// </summary>
    public static class MatmaU
    {
        /// <summary>
        /// Podpis tekstu: skrót MD5 jego bajtów UTF-8 (16 bajtów)
        /// </summary>
        public static byte[] podpisz(string tekst)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Encoding.UTF8.GetBytes(tekst ?? string.Empty));
        }

        /// <summary>
        /// Suma kontrolna ciągu bajtów ważona pozycją, w zakresie 1..255
        /// </summary>
        public static int Checksum(byte[] dane)
        {
            long suma = 0;
            for (int i = 0; i < dane.Length; i++)
                suma += (long)dane[i] * (i % 7 + 1);
            return (int)(suma % 255) + 1;
        }

        /// <summary>
        /// 2 do potęgi n
        /// </summary>
        public static long Potega2(int n)
        {
            if (n < 0 || n > 62) throw new ArgumentOutOfRangeException(nameof(n));
            return 1L << n;
        }

        /// <summary>
        /// Zamienia znaki tekstu na ich pozycje w alfabecie
        /// </summary>
        public static byte[] StrToByte(string tekst, string alfabet)
        {
            var wynik = new byte[tekst.Length];
            for (int i = 0; i < tekst.Length; i++)
            {
                int p = alfabet.IndexOf(tekst[i]);
                if (p < 0 || p > 255) throw new FormatException(@"Znak '" + tekst[i] + @"' spoza alfabetu.");
                wynik[i] = (byte)p;
            }
            return wynik;
        }

        /// <summary>
        /// Łączy pary wartości 4-bitowych w bajty (starsza połowa pierwsza)
        /// </summary>
        public static byte[] ConvertFrom4To8(byte[] dane)
        {
            var wynik = new byte[(dane.Length + 1) / 2];
            for (int i = 0; i < wynik.Length; i++)
            {
                int mlodsza = 2 * i + 1 < dane.Length ? dane[2 * i + 1] & 0x0F : 0;
                wynik[i] = (byte)(((dane[2 * i] & 0x0F) << 4) | mlodsza);
            }
            return wynik;
        }

        /// <summary>
        /// Sprawdza sumę kontrolną: pierwszy bajt równy sumie pozostałych modulo 256
        /// </summary>
        public static bool TestSum(byte[] dane)
        {
            if (dane == null || dane.Length < 2) return false;
            int suma = 0;
            for (int i = 1; i < dane.Length; i++) suma += dane[i];
            return (suma & 0xFF) == dane[0];
        }
    }
}
