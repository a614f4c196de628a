using System;
using System.Data.SqlClient;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Sesja Sfery (InsERT): uruchomienie i zakończenie
    /// </summary>
    public class SferaU
    {
        public delegate void StatusChangeDelegate(string status);

        /// <summary>Zmiana stanu Sfery (może przyjść z wątku roboczego)</summary>
        public static event StatusChangeDelegate OnStatusChangeSub;

        /// <summary>Czy sesja Sfery jest uruchomiona</summary>
        public static bool Uruchomiona { get { return BazaERP.podmiot != null; } }

        internal static void ZmienStatus(string status)
        {
            OnStatusChangeSub?.Invoke(status);
        }

        /// <summary>
        /// Kończy sesję Sfery i zamyka jej połączenie
        /// </summary>
        public static void ZakonczWszystkie()
        {
            lock (BazaERP.zamek)
            {
                if (BazaERP.podmiot == null) return;
                try
                {
                    BazaERP.podmiot.Zakoncz();
                }
                finally
                {
                    BazaERP.podmiot = null;
                    ZmienStatus(@"Sfera zakończona");
                }
            }
        }
    }

    /// <summary>
    /// Podmiot ERP otwarty przez Sferę na bazie programu
    /// </summary>
    public class BazaERP
    {
        internal static readonly object zamek = new object();
        internal static InsERT.Podmiot podmiot;

        /// <summary>
        /// Podmiot Sfery; przy pierwszym użyciu otwierany na osobnym połączeniu z bazą połączenia głównego
        /// </summary>
        public static InsERT.Podmiot Podmiot()
        {
            lock (zamek)
            {
                if (podmiot != null && podmiot.Otwarty) return podmiot;
                if (string.IsNullOrEmpty(MsSqlU.ConnectionString))
                    throw new Exception(@"Nie można uruchomić Sfery: brak połączenia z bazą danych.");
                SferaU.ZmienStatus(@"Uruchamianie Sfery...");
                var cn = new SqlConnection(MsSqlU.ConnectionString);
                try
                {
                    cn.Open();
                    podmiot = new InsERT.Podmiot(cn);
                }
                catch (Exception ex)
                {
                    cn.Dispose();
                    SferaU.ZmienStatus(@"Błąd uruchomienia Sfery: " + ex.Message);
                    throw;
                }
                SferaU.ZmienStatus(@"Sfera uruchomiona (" + cn.Database + @")");
                return podmiot;
            }
        }
    }
}
