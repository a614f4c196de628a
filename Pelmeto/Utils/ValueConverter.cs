/*
 * Turns arbitrary values into SQL literal text for building statements: strings, dates, booleans
 * and integers, with null and DBNull mapped to NULL (or 0 for booleans). StrToDecimal separately
 * parses amount text written with either decimal separator.
 */
using System;
using System.Globalization;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Wartości jako literały SQL
    /// </summary>
    public class ValueConverter
    {
        /// <summary>Tekst: N'...' (apostrofy podwojone) albo NULL dla pustego</summary>
        public static string s(object wartosc)
        {
            if (wartosc == null || wartosc is DBNull) return @"NULL";
            // Formattable values use the current culture, so a decimal 1.5 becomes "1,5" under a
            // comma-decimal culture.
            string t = wartosc is IFormattable ? ((IFormattable)wartosc).ToString(null, CultureInfo.CurrentCulture) : wartosc.ToString();
            // An empty result becomes NULL, so an empty string is never written as N''.
            if (t.Length == 0) return @"NULL";
            // Doubling apostrophes keeps the literal closed: "a'b" becomes N'a''b'.
            return @"N'" + t.Replace(@"'", @"''") + @"'";
        }

        /// <summary>Data: 'yyyy-MM-dd HH:mm:ss' albo NULL</summary>
        public static string d(object wartosc)
        {
            if (wartosc == null || wartosc is DBNull) return @"NULL";
            DateTime data;
            if (wartosc is DateTime) data = (DateTime)wartosc;
            else
            {
                string t = wartosc.ToString().Trim();
                if (t.Length == 0) return @"NULL";
                data = CzasU.StrToData(t);
            }
            // DateTime.MinValue counts as "no date" and gives NULL.
            if (data == DateTime.MinValue) return @"NULL";
            return @"'" + data.ToString(ConstU.cFormatDatyCzasu, CultureInfo.InvariantCulture) + @"'";
        }

        /// <summary>Wartość logiczna: 1 albo 0</summary>
        public static string b(object wartosc)
        {
            if (wartosc == null || wartosc is DBNull) return @"0";
            if (wartosc is string)
            {
                string t = ((string)wartosc).Trim();
                // Only "1" or "true" (any case) give 1; any other text, such as "yes", gives 0
                // rather than throwing.
                return t == @"1" || t.Equals(@"true", StringComparison.OrdinalIgnoreCase) ? @"1" : @"0";
            }
            return Convert.ToBoolean(wartosc, CultureInfo.InvariantCulture) ? @"1" : @"0";
        }

        /// <summary>Liczba całkowita albo NULL</summary>
        public static string i(object wartosc)
        {
            if (wartosc == null || wartosc is DBNull) return @"NULL";
            if (wartosc is Enum) return Convert.ToInt64(wartosc).ToString(CultureInfo.InvariantCulture);
            if (wartosc is string)
            {
                string t = ((string)wartosc).Trim();
                if (t.Length == 0) return @"NULL";
                // Parsing and re-formatting normalises the text, so " +007 " becomes 7;
                // non-integer text throws FormatException.
                return long.Parse(t, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            // Convert.ToInt64 rounds fractional numbers to even, so 2.5 gives 2 and 3.5 gives 4.
            return Convert.ToInt64(wartosc, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Kwota z tekstu: "1 234,56", "1234.56", "1.234,56", pusty = 0
        /// </summary>
        public static decimal StrToDecimal(string tekst)
        {
            // Ordinary, non-breaking and narrow non-breaking spaces are all removed as thousands
            // separators.
            string t = (tekst ?? string.Empty).Replace(@" ", string.Empty).Replace("\u00A0", string.Empty).Replace("\u202F", string.Empty).Trim();
            if (t.Length == 0) return 0m;
            int przecinek = t.LastIndexOf(',');
            int kropka = t.LastIndexOf('.');
            if (przecinek >= 0 && kropka >= 0)
            {
                // ostatni z nich jest separatorem dziesiętnym, drugi separatorem tysięcy
                if (przecinek > kropka) t = t.Replace(@".", string.Empty).Replace(',', '.');
                else t = t.Replace(@",", string.Empty);
            }
            else if (przecinek >= 0)
            {
                // A lone comma is taken as the decimal separator, so "1,5" gives 1.5 and "1,234"
                // gives 1.234.
                t = t.Replace(',', '.');
            }
            // Invariant culture with exponents allowed: "1234.56" and "1e3" both parse, and
            // anything else throws FormatException.
            return decimal.Parse(t, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);
        }
    }
}
