using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Połączenie z bazą programu (MS SQL) i wykonywanie poleceń.
    /// Błędy pokazuje MsgU.ErrorStandart; ExeCom zwraca wtedy false, ExeComToInt -1, pozostałe null.
    /// </summary>
    public class MsSqlU
    {
        #region Pola i zdarzenia
        /// <summary>
        /// There is one shared connection for the whole process. Polacz replaces it and Rozlacz
        /// clears it.
        /// </summary>
        private static SqlConnection connection;
        private static string connectionString;

        public delegate void ConnectStateChangeDelegate(object sender, StateChangeEventArgs e);

        /// <summary>Zmiana stanu połączenia głównego</summary>
        public static event ConnectStateChangeDelegate ConnectStateChange;
        #endregion

        #region Właściwości
        /// <summary>Połączenie główne</summary>
        public static SqlConnection Connection { get { return connection; } }

        /// <summary>Stan połączenia głównego</summary>
        public static ConnectionState ConnectState
        {
            get { return connection == null ? ConnectionState.Closed : connection.State; }
        }

        /// <summary>Nazwa bazy centralnej (z konfiguracji, domyślnie baza programu)</summary>
        public static string bCen
        {
            get
            {
                if (!string.IsNullOrEmpty(SaverConfigU.bCen)) return SaverConfigU.bCen;
                // Without a configured value, this uses the database of the open connection, then
                // the configured database.
                return connection != null ? connection.Database : SaverConfigU.Database;
            }
        }

        /// <summary>Tekst ostatniego błędu połączenia</summary>
        public static string OstatniBlad { get; private set; }

        /// <summary>Parametry połączenia głównego (z hasłem) dla innych połączeń do tej bazy</summary>
        internal static string ConnectionString { get { return connectionString; } }
        #endregion

        #region Połączenie
        /// <summary>
        /// Łączy z bazą programu według SaverConfigU (serwer, baza, login, hasło)
        /// </summary>
        /// <param name="pokazBlad">Czy pokazać błąd połączenia</param>
        /// <returns>Czy połączono</returns>
        public static bool Polacz(bool pokazBlad)
        {
            try
            {
                if (string.IsNullOrEmpty(SaverConfigU.Server))
                    throw new Exception(@"Brak konfiguracji połączenia z bazą danych (SaverConfigU.ReadStartArgs).");
                // The previous connection is closed first, so only one main connection exists and
                // the old one loses its StateChange handler.
                Rozlacz();
                connectionString = BudujParametry(SaverConfigU.Server, SaverConfigU.Database, SaverConfigU.Autent, SaverConfigU.Login, SaverConfigU.Password);
                connection = new SqlConnection(connectionString);
                // The handler is attached before Open, so subscribers see the first change to
                // Open.
                connection.StateChange += Connection_StateChange;
                connection.Open();
                // This is cleared only after a successful open. On failure, the message stays
                // readable for callers of Polacz() that show no dialog.
                OstatniBlad = null;
                return true;
            }
            catch (Exception ex)
            {
                OstatniBlad = ex.Message;
                if (pokazBlad) MsgU.ErrorStandart(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Łączy z bazą programu według SaverConfigU, bez pokazywania błędu (tekst w OstatniBlad)
        /// </summary>
        public static bool Polacz()
        {
            return Polacz(false);
        }

        /// <summary>
        /// Otwiera osobne połączenie z podaną bazą
        /// </summary>
        /// <returns>Połączenie: otwarte, a po błędzie (pokazanym) zamknięte</returns>
        public static SqlConnection Polacz(string serwer, string baza, bool autent, string login, string haslo)
        {
            // The connection is created outside try, so the caller always gets an object and never
            // null, even when Open fails.
            var cn = new SqlConnection();
            try
            {
                cn.ConnectionString = BudujParametry(serwer, baza, autent, login, haslo);
                cn.Open();
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
            }
            return cn;
        }

        /// <summary>
        /// Otwiera osobne połączenie z podaną bazą (logowanie SQL)
        /// </summary>
        public static SqlConnection Polacz(string serwer, string baza, string login, string haslo)
        {
            return Polacz(serwer, baza, false, login, haslo);
        }

        /// <summary>
        /// Zamyka połączenie główne
        /// </summary>
        public static void Rozlacz()
        {
            // A repeated call returns at once.
            if (connection == null) return;
            connection.Close();
            // The handler is detached after Close, so subscribers still see the change to Closed.
            connection.StateChange -= Connection_StateChange;
            connection.Dispose();
            connection = null;
        }

        /// <summary>
        /// Nazwa serwera połączenia głównego
        /// </summary>
        public static string GetServerName()
        {
            return connection != null ? connection.DataSource : SaverConfigU.Server;
        }

        private static string BudujParametry(string serwer, string baza, bool autent, string login, string haslo)
        {
            var b = new SqlConnectionStringBuilder();
            b.DataSource = serwer ?? string.Empty;
            b.InitialCatalog = baza ?? string.Empty;
            // With integrated security, login and password are ignored.
            if (autent) b.IntegratedSecurity = true;
            else
            {
                b.UserID = login ?? string.Empty;
                b.Password = haslo ?? string.Empty;
            }
            // This keeps the password in SqlConnection.ConnectionString after opening. Without it,
            // the password is dropped from that property once the connection opens.
            b.PersistSecurityInfo = true;
            // A failed Open gives up after about 15 seconds.
            b.ConnectTimeout = 15;
            b.ApplicationName = GloU.NazwaWersjaProg();
            return b.ConnectionString;
        }

        private static void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            ConnectStateChange?.Invoke(sender, e);
        }

        private static readonly object blokadaOtwarcia = new object();

        private static SqlConnection Otwarte(SqlConnection cn)
        {
            // jeden wątek naraz łączy i otwiera: drugi nie zamyka ani nie podmienia otwieranego połączenia
            lock (blokadaOtwarcia)
            {
                if (cn == null)
                {
                    // Without an explicit connection, the main connection is opened on first use.
                    // The message carries OstatniBlad, so the caller's catch shows the cause.
                    if (connection == null && !Polacz(false)) throw new Exception(@"Brak połączenia z bazą danych: " + OstatniBlad);
                    cn = connection;
                }
                // Open works only on a Closed connection, so any other state, such as Broken, is
                // closed first.
                if (cn.State != ConnectionState.Open)
                {
                    if (cn.State != ConnectionState.Closed) cn.Close();
                    cn.Open();
                }
                return cn;
            }
        }
        #endregion

        #region Wykonywanie poleceń
        /// <summary>Wykonuje polecenie na połączeniu głównym</summary>
        public static bool ExeCom(string sql)
        {
            return ExeCom(sql, null);
        }

        /// <summary>Wykonuje polecenie</summary>
        /// <returns>Czy wykonano bez błędu</returns>
        public static bool ExeCom(string sql, SqlConnection cn)
        {
            try
            {
                cn = Otwarte(cn);
                // The lock on the connection lets only one thread at a time run a command on it.
                lock (cn)
                    using (var cmd = new SqlCommand(sql, cn))
                        cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
                return false;
            }
        }

        /// <summary>Pierwsza wartość wyniku (null przy błędzie)</summary>
        public static object ExeComToObject(string sql)
        {
            return ExeComToObject(sql, null);
        }

        /// <summary>Pierwsza wartość wyniku (null przy błędzie)</summary>
        public static object ExeComToObject(string sql, SqlConnection cn)
        {
            try
            {
                cn = Otwarte(cn);
                lock (cn)
                    using (var cmd = new SqlCommand(sql, cn))
                        return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
                return null;
            }
        }

        /// <summary>Pierwsza wartość wyniku jako tekst: pusty gdy brak wartości, null przy błędzie</summary>
        public static string ExeComToString(string sql)
        {
            return ExeComToString(sql, null);
        }

        /// <summary>Pierwsza wartość wyniku jako tekst: pusty gdy brak wartości, null przy błędzie</summary>
        public static string ExeComToString(string sql, SqlConnection cn)
        {
            // Reading through a DataTable turns DBNull into "" through Convert.ToString.
            DataTable dt = ExeComToDataTable(sql, cn);
            if (dt == null) return null;
            // A query returning no rows gives "", while an error gives null.
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0) return string.Empty;
            return Convert.ToString(dt.Rows[0][0]);
        }

        /// <summary>Pierwsza wartość wyniku jako liczba: 0 gdy brak wartości, -1 przy błędzie</summary>
        public static int ExeComToInt(string sql)
        {
            return ExeComToInt(sql, null);
        }

        /// <summary>Pierwsza wartość wyniku jako liczba: 0 gdy brak wartości, -1 przy błędzie</summary>
        public static int ExeComToInt(string sql, SqlConnection cn)
        {
            DataTable dt = ExeComToDataTable(sql, cn);
            if (dt == null) return -1;
            // A result of 0 covers both no rows and NULL. A stored -1 looks the same as an error.
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0 || dt.Rows[0][0] is DBNull) return 0;
            try
            {
                // This throws for text that is not a number or for values outside int. For
                // example, "12" gives 12, 3.7 gives 4 and 2.5 gives 2.
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
                return -1;
            }
        }

        /// <summary>Pierwszy wiersz wyniku (null gdy brak wierszy lub przy błędzie)</summary>
        public static DataRow ExeComToDataRow(string sql)
        {
            return ExeComToDataRow(sql, null);
        }

        /// <summary>Pierwszy wiersz wyniku (null gdy brak wierszy lub przy błędzie)</summary>
        public static DataRow ExeComToDataRow(string sql, SqlConnection cn)
        {
            DataTable dt = ExeComToDataTable(sql, cn);
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>Wynik polecenia (null przy błędzie)</summary>
        public static DataTable ExeComToDataTable(string sql)
        {
            return ExeComToDataTable(sql, null);
        }

        /// <summary>Wynik polecenia (null przy błędzie)</summary>
        public static DataTable ExeComToDataTable(string sql, SqlConnection cn)
        {
            try
            {
                cn = Otwarte(cn);
                var dt = new DataTable();
                lock (cn)
                    using (var da = new SqlDataAdapter(new SqlCommand(sql, cn)))
                        da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                MsgU.ErrorStandart(ex.Message);
                return null;
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// Ustawia kolumnę zaznaczenia: edytowalna, pierwsza, wąska
        /// </summary>
        public static void UstawColCheck(GridColumn kolumna)
        {
            if (kolumna == null) return;
            // An existing check editor is kept along with its settings.
            if (!(kolumna.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit))
                kolumna.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            kolumna.OptionsColumn.AllowEdit = true;
            kolumna.OptionsColumn.FixedWidth = true;
            kolumna.Width = 50;
            // Index 0 makes the column visible and moves it to the first position.
            kolumna.VisibleIndex = 0;
        }
        #endregion
    }
}
