// Stand-in of InsERT Sfera (ERP API) for running ImpWycBank here: not the InsERT product.
// Podmiot and its managers work on the ERP tables (ERP.sql) in the SQL database reached through
// the SqlConnection handed over by Pelmeto's BazaERP; what is saved goes back to those tables.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace InsERT
{
    /// <summary>
    /// Otwarty podmiot (firma) w Sferze
    /// </summary>
    public class Podmiot : IDisposable
    {
        #region Pola
        private SqlConnection polaczenie;
        #endregion

        /// <summary>
        /// Otwiera podmiot na podanym połączeniu z bazą ERP
        /// </summary>
        /// <param name="polaczenie">Otwarte połączenie z bazą podmiotu</param>
        public Podmiot(SqlConnection polaczenie)
        {
            if (polaczenie == null) throw new ArgumentNullException(nameof(polaczenie));
            if (polaczenie.State != ConnectionState.Open) polaczenie.Open();
            this.polaczenie = polaczenie;
            KontrahenciManager = new KontrahenciManager(this);
            FinManager = new FinManager(this);
        }

        #region Właściwości
        public KontrahenciManager KontrahenciManager { get; private set; }
        public FinManager FinManager { get; private set; }
        public bool Otwarty { get { return polaczenie != null; } }

        internal SqlConnection Polaczenie
        {
            get
            {
                if (polaczenie == null) throw new InvalidOperationException("Podmiot został zamknięty.");
                return polaczenie;
            }
        }
        #endregion

        /// <summary>
        /// Kończy pracę z podmiotem i zamyka połączenie
        /// </summary>
        public void Zakoncz()
        {
            if (polaczenie == null) return;
            polaczenie.Close();
            polaczenie = null;
        }

        public void Dispose()
        {
            Zakoncz();
        }
    }

    /// <summary>
    /// Dostęp do kontrahentów (tabela KH__Kontrahent)
    /// </summary>
    public class KontrahenciManager
    {
        private readonly Podmiot podmiot;

        internal KontrahenciManager(Podmiot podmiot)
        {
            this.podmiot = podmiot;
        }

        /// <summary>
        /// Wczytuje kontrahenta o podanym symbolu (Knt_KntNumer)
        /// </summary>
        public Kontrahent WczytajKontrahenta(string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol)) throw new ArgumentException("Nie podano symbolu kontrahenta.");
            DataTable dt = Sql.Pobierz(podmiot,
                "SELECT Knt_KntId, Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, Knt_Nip FROM KH__Kontrahent WHERE Knt_KntNumer = "
                + Sql.Tekst(symbol.Trim()) + " ORDER BY Knt_KntId");
            if (dt.Rows.Count == 0) throw new Exception("Nie znaleziono kontrahenta o symbolu '" + symbol + "'.");
            return new Kontrahent(podmiot, dt.Rows[0]);
        }

        /// <summary>
        /// Wczytuje kontrahenta o podanym identyfikatorze
        /// </summary>
        public Kontrahent WczytajKontrahenta(int identyfikator)
        {
            DataTable dt = Sql.Pobierz(podmiot,
                "SELECT Knt_KntId, Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, Knt_Nip FROM KH__Kontrahent WHERE Knt_KntId = " + identyfikator);
            if (dt.Rows.Count == 0) throw new Exception("Nie znaleziono kontrahenta o identyfikatorze " + identyfikator + ".");
            return new Kontrahent(podmiot, dt.Rows[0]);
        }
    }

    /// <summary>
    /// Dostęp do dokumentów finansowych (tabela dks__Dokument)
    /// </summary>
    public class FinManager
    {
        private readonly Podmiot podmiot;

        internal FinManager(Podmiot podmiot)
        {
            this.podmiot = podmiot;
        }

        /// <summary>
        /// Tworzy nową (niezapisaną) operację bankową na rachunku podmiotu
        /// </summary>
        /// <param name="typ">Rodzaj dokumentu</param>
        /// <param name="idRachunku">Identyfikator rachunku podmiotu (rb__RachBankowy, rb_TypObiektu = 0)</param>
        public FinDokument DodajOperacjeBankowa(DokFinTypEnum typ, int idRachunku)
        {
            object o = Sql.Skalar(podmiot, "SELECT COUNT(*) FROM rb__RachBankowy WHERE rb_Id = " + idRachunku + " AND rb_TypObiektu = 0");
            if (Convert.ToInt32(o) == 0) throw new Exception("Nie znaleziono rachunku bankowego podmiotu o identyfikatorze " + idRachunku + ".");
            return new FinDokument(podmiot, typ, idRachunku);
        }

        /// <summary>
        /// Wczytuje zapisany dokument finansowy
        /// </summary>
        public FinDokument WczytajDokument(int identyfikator)
        {
            DataTable dt = Sql.Pobierz(podmiot, "SELECT * FROM dks__Dokument WHERE dks_Id = " + identyfikator);
            if (dt.Rows.Count == 0) throw new Exception("Nie znaleziono dokumentu finansowego o identyfikatorze " + identyfikator + ".");
            return new FinDokument(podmiot, dt.Rows[0]);
        }
    }

    /// <summary>
    /// Polecenia SQL na bazie podmiotu (literały w prostym T-SQL)
    /// </summary>
    internal static class Sql
    {
        public static string Tekst(string s)
        {
            return s == null ? "NULL" : "N'" + s.Replace("'", "''") + "'";
        }

        public static string Data(DateTime d)
        {
            return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        public static string Kwota(decimal k)
        {
            return k.ToString("0.00##", CultureInfo.InvariantCulture);
        }

        public static DataTable Pobierz(Podmiot p, string sql)
        {
            var dt = new DataTable();
            using (var da = new SqlDataAdapter(new SqlCommand(sql, p.Polaczenie)))
                da.Fill(dt);
            return dt;
        }

        public static object Skalar(Podmiot p, string sql)
        {
            using (var cmd = new SqlCommand(sql, p.Polaczenie))
                return cmd.ExecuteScalar();
        }

        public static int Wykonaj(Podmiot p, string sql)
        {
            using (var cmd = new SqlCommand(sql, p.Polaczenie))
                return cmd.ExecuteNonQuery();
        }

        public static int Int(object o)
        {
            return o == null || o is DBNull ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        public static decimal Dec(object o)
        {
            return o == null || o is DBNull ? 0m : Convert.ToDecimal(o, CultureInfo.InvariantCulture);
        }
    }
}
