/*
 * Reads a delimited text file into a DataTable of string columns. Podziel splits the whole text
 * into rows of fields in one character-by-character pass and honours quoted fields.
 * TextFileToDataTable then builds columns from the optional header row and widens the table
 * whenever a later row has more fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Operacje na plikach
    /// </summary>
    public class FileHelperU
    {
        /// <summary>
        /// Wczytuje plik tekstowy z polami rozdzielonymi separatorem do tabeli kolumn tekstowych.
        /// Pole w cudzysłowie może zawierać separator, koniec wiersza i podwojony cudzysłów.
        /// </summary>
        /// <param name="plik">Nazwa pliku</param>
        /// <param name="kodowanie">Kodowanie pliku</param>
        /// <param name="cudzyslow">Znak cudzysłowu</param>
        /// <param name="separator">Separator pól</param>
        /// <param name="naglowek">Czy pierwszy wiersz zawiera nazwy kolumn</param>
        public static DataTable TextFileToDataTable(string plik, Encoding kodowanie, char cudzyslow, char separator, bool naglowek)
        {
            string tekst = File.ReadAllText(plik, kodowanie);
            List<List<string>> wiersze = Podziel(tekst, cudzyslow, separator);

            var dt = new DataTable(Path.GetFileNameWithoutExtension(plik));
            int start = 0;
            if (naglowek && wiersze.Count > 0)
            {
                foreach (string n in wiersze[0])
                {
                    // Blank header cells become KolumnaN, where N is the 1-based position.
                    // Repeated names get a counter, e.g. Kwota, Kwota gives Kwota and Kwota2.
                    string nazwa = n.Trim().Length > 0 ? n.Trim() : @"Kolumna" + (dt.Columns.Count + 1);
                    for (int k = 2; dt.Columns.Contains(nazwa); k++) nazwa = n.Trim() + k;
                    dt.Columns.Add(nazwa, typeof(string));
                }
                start = 1;
            }
            // Longer rows add KolumnaN columns, leaving DBNull in the earlier rows. Shorter rows
            // are padded with empty strings.
            for (int w = start; w < wiersze.Count; w++)
            {
                List<string> pola = wiersze[w];
                while (dt.Columns.Count < pola.Count) dt.Columns.Add(@"Kolumna" + (dt.Columns.Count + 1), typeof(string));
                DataRow dr = dt.NewRow();
                for (int k = 0; k < dt.Columns.Count; k++) dr[k] = k < pola.Count ? pola[k] : string.Empty;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Dzieli tekst na wiersze i pola; puste wiersze są pomijane
        /// </summary>
        private static List<List<string>> Podziel(string tekst, char cudzyslow, char separator)
        {
            var wynik = new List<List<string>>();
            var wiersz = new List<string>();
            var pole = new StringBuilder();
            bool wCudzyslowie = false, bylCudzyslow = false;
            // A leading byte-order mark is skipped.
            int i = tekst.Length > 0 && tekst[0] == '\uFEFF' ? 1 : 0;
            // One extra step past the end supplies a line break, which flushes the last field and
            // row when the text lacks a final newline.
            for (; i <= tekst.Length; i++)
            {
                char c = i < tekst.Length ? tekst[i] : '\n';
                if (wCudzyslowie)
                {
                    // Inside quotes a doubled quote yields one literal quote and a single quote
                    // closes quoting. The end of the text closes an unterminated quote. Separators
                    // and line breaks stay in the field.
                    if (c == cudzyslow && i + 1 < tekst.Length && tekst[i + 1] == cudzyslow) { pole.Append(c); i++; }
                    else if (c == cudzyslow) wCudzyslowie = false;
                    else if (i < tekst.Length) pole.Append(c);
                    else wCudzyslowie = false;
                    if (wCudzyslowie || i < tekst.Length) continue;
                }
                // Quoting opens only at the start of a field and only once per field, so later
                // quotes are kept as text.
                if (c == cudzyslow && pole.Length == 0 && !bylCudzyslow) { wCudzyslowie = bylCudzyslow = true; }
                else if (c == separator) { wiersz.Add(pole.ToString()); pole.Clear(); bylCudzyslow = false; }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < tekst.Length && tekst[i + 1] == '\n') i++;
                    wiersz.Add(pole.ToString());
                    pole.Clear();
                    bylCudzyslow = false;
                    // A row holding one empty field is dropped, but a row of separators only, such
                    // as ;;, is kept with empty fields.
                    if (wiersz.Count > 1 || wiersz[0].Length > 0) wynik.Add(wiersz);
                    wiersz = new List<string>();
                }
                else pole.Append(c);
            }
            return wynik;
        }
    }
}
