/*
 * Sends a DevExpress report to preview, a printer or one of the file formats in SposobDruku.
 * Drukowanie handles the three interactive modes directly and returns null. For file modes it
 * builds a unique file name using Rozszerzenie, exports the report and returns the path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Pelmeto.Utils.enu;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Drukowanie raportów: drukarka, podgląd albo zapis do pliku wybranego rodzaju
    /// </summary>
    public class Report0
    {
        /// <summary>
        /// Drukuje raport wybranym sposobem
        /// </summary>
        /// <param name="raport">Raport</param>
        /// <param name="sposob">Sposób wydruku</param>
        /// <param name="katalog">Katalog zapisu plików</param>
        /// <param name="nazwa">Nazwa pliku (bez rozszerzenia)</param>
        /// <param name="pokaz">Plik: otwórz po zapisie; drukarka: pokaż okno wyboru drukarki</param>
        /// <param name="wlasciciel">Okno nadrzędne (podgląd i okna pokazywane w jego wątku)</param>
        /// <returns>Ścieżka zapisanego pliku albo null</returns>
        public static string Drukowanie(XtraReport raport, SposobDruku sposob, string katalog, string nazwa, bool pokaz, IWin32Window wlasciciel)
        {
            Control okno = wlasciciel as Control;
            // Preview and printing are re-run on the owner's thread, with the same arguments, when
            // called from another thread. File exports stay on the calling thread.
            if (okno != null && okno.InvokeRequired && (int)sposob <= 3)
                return (string)okno.Invoke(new Func<string>(() => Drukowanie(raport, sposob, katalog, nazwa, pokaz, wlasciciel)));

            switch (sposob)
            {
                case SposobDruku.Podglad:
                    raport.ShowPreviewDialog();
                    return null;
                case SposobDruku.Drukarka:
                    // Here pokaz asks for the printer selection dialog; for files it means opening
                    // the saved file.
                    if (pokaz) raport.PrintDialog();
                    else raport.Print();
                    return null;
                case SposobDruku.DrukarkaWybor:
                    raport.PrintDialog();
                    return null;
            }

            if (string.IsNullOrEmpty(katalog)) katalog = FrmSposobDruku.DomyslnyKatalog();
            Directory.CreateDirectory(katalog);
            // The name falls back to the report's DisplayName, then to Wydruk. Invalid file-name
            // characters become underscores.
            string n = string.IsNullOrEmpty(nazwa) ? (raport.DisplayName.Length > 0 ? raport.DisplayName : @"Wydruk") : nazwa;
            foreach (char c in Path.GetInvalidFileNameChars()) n = n.Replace(c, '_');
            string rozsz = Rozszerzenie(sposob);
            string plik = Path.Combine(katalog, n + rozsz);
            // Existing files are never overwritten: Raport.pdf is followed by Raport (2).pdf,
            // Raport (3).pdf and so on.
            for (int i = 2; File.Exists(plik); i++) plik = Path.Combine(katalog, n + @" (" + i + @")" + rozsz);

            switch (sposob)
            {
                case SposobDruku.Pdf: raport.ExportToPdf(plik); break;
                case SposobDruku.Xls: raport.ExportToXls(plik); break;
                case SposobDruku.Xlsx: raport.ExportToXlsx(plik); break;
                case SposobDruku.Rtf: raport.ExportToRtf(plik); break;
                case SposobDruku.Html: raport.ExportToHtml(plik); break;
                case SposobDruku.Csv: raport.ExportToCsv(plik); break;
                case SposobDruku.Txt: raport.ExportToText(plik); break;
                case SposobDruku.Png: raport.ExportToImage(plik); break;
                // Reached only for values outside the defined modes, since modes 1 to 3 returned
                // above.
                default: throw new ArgumentException(@"Nieznany sposób wydruku: " + sposob);
            }
            // Opens the file with the program associated with its extension.
            if (pokaz) Process.Start(plik);
            return plik;
        }

        /// <summary>
        /// Rozszerzenie pliku dla sposobu wydruku (pusty dla drukarki i podglądu)
        /// </summary>
        public static string Rozszerzenie(SposobDruku sposob)
        {
            switch (sposob)
            {
                case SposobDruku.Pdf: return @".pdf";
                case SposobDruku.Xls: return @".xls";
                case SposobDruku.Xlsx: return @".xlsx";
                case SposobDruku.Rtf: return @".rtf";
                case SposobDruku.Html: return @".html";
                case SposobDruku.Csv: return @".csv";
                case SposobDruku.Txt: return @".txt";
                case SposobDruku.Png: return @".png";
                // Preview and printer modes, and any undefined value, have no extension.
                default: return string.Empty;
            }
        }
    }
}
