/*
 * Shows standard error, warning and information message boxes and builds readable text from
 * exception chains. Every message is also written to standard error before the box appears.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Standardowe komunikaty programu
    /// </summary>
    public class MsgU
    {
        #region Komunikaty
        /// <summary>Komunikat błędu</summary>
        public static void ErrorStandart(string tekst)
        {
            Pokaz(tekst, @"Błąd", MessageBoxIcon.Error);
        }

        /// <summary>Komunikat ostrzeżenia</summary>
        public static void UwagaStandart(string tekst)
        {
            Pokaz(tekst, @"Uwaga", MessageBoxIcon.Warning);
        }

        /// <summary>Komunikat informacyjny</summary>
        public static void InfoStandart(string tekst)
        {
            Pokaz(tekst, @"Informacja", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Pokazuje błąd zgłoszony przez Sferę (z wyjątkami wewnętrznymi)
        /// </summary>
        /// <returns>Tekst błędu</returns>
        public static string ErrorSfera(Exception ex)
        {
            return ErrorSfera(ex, true);
        }

        /// <summary>
        /// Składa tekst błędu zgłoszonego przez Sferę (z wyjątkami wewnętrznymi)
        /// </summary>
        /// <param name="ex">Wyjątek</param>
        /// <param name="pokaz">Czy pokazać komunikat</param>
        /// <returns>Tekst błędu</returns>
        public static string ErrorSfera(Exception ex, bool pokaz)
        {
            var sb = new StringBuilder();
            // Walks the inner-exception chain, skipping TargetInvocationException wrappers that
            // carry an inner exception. For example, a wrapper around A with inner B gives A -> B.
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e is TargetInvocationException && e.InnerException != null) continue;
                if (sb.Length > 0) sb.Append(@" -> ");
                sb.Append(e.Message);
            }
            // An empty result, as for a null exception, gets a fixed text.
            string tekst = sb.Length == 0 ? @"Nieznany błąd Sfery." : sb.ToString();
            if (pokaz) ErrorStandart(tekst);
            return tekst;
        }
        #endregion

        #region Pokazanie
        private static void Pokaz(string tekst, string tytul, MessageBoxIcon ikona)
        {
            Console.Error.WriteLine(@"[" + tytul + @"] " + tekst);
            // When the first open form belongs to another thread, the box is shown through Invoke
            // on that form's thread and the caller waits until it is closed. Otherwise it is shown
            // on the calling thread.
            Form glowna = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (glowna != null && !glowna.IsDisposed && glowna.InvokeRequired)
                glowna.Invoke(new Action(() => XtraMessageBox.Show(tekst, tytul, MessageBoxButtons.OK, ikona)));
            else
                XtraMessageBox.Show(tekst, tytul, MessageBoxButtons.OK, ikona);
        }
        #endregion
    }
}
