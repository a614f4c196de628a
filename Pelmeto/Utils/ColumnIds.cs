using System;
using System.Globalization;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Nazwy kolumn i tabel baz ERP (InsERT) i REW, których używa program.
    /// Nazwa kolumny to nazwa pozycji wyliczenia (Get zwraca nazwę, etw_Rodzaj nazwę wyświetlaną).
    ///  REW:  RokiObrotowe (RkId, RkSymbol)                     - lata obrotowe
    ///        Obroty (ID, DATA, DATAWYST, NAZWA)                 - okres obrotów: początek, koniec, nazwa roku
    ///        Adresy (Id, Nazwa, Typ)                            - adresy (nazwa firmy)
    ///        Ustawienia (KSIEGOWOSC, DATAKSH)                   - sposób rozliczania
    ///        plan kont: ID/id, nmPl, Grupa
    ///  ERP:  rb__RachBankowy (rb_Id, rb_IdObiektu, rb_TypObiektu 0 = podmiot / 1 = kontrahent, rb_Numer bez spacji, rb_Bank, rb_Podstawowy)
    ///        KH__Kontrahent (Knt_KntId, Knt_KntNumer, Knt_Akronim, Knt_Nazwa1, ...) - patrz stubs/InsERT/ERP.sql
    ///  Inne: ConfigDB (fdOpisKrotki, fdTyp, OGÓLNE, Obszar), kolumna pNazPrzed, kolumna WykonawcaUslugi
    /// </summary>
    public class ColumnIds
    {
        #region Wyliczenia nazw
        /// <summary>Rodzaj roku obrachunkowego w filtrze wyciągów</summary>
        public enum etw_Rodzaj
        {
            Wszystkie = 0,
            Biezacy = 1,
            Poprzedni = 2,
        }

        /// <summary>Kolumny identyfikatorów</summary>
        public enum IdColumn
        {
            WykonawcaUslugi,
        }

        /// <summary>Kolumny lat i okresów obrotowych REW</summary>
        public enum TurnoverKind
        {
            ID,
            DATA,
            DATAWYST,
            NAZWA,
            RkId,
            RkSymbol,
        }

        /// <summary>Kolumny adresów i konfiguracji</summary>
        public enum AddressColumns
        {
            Id,
            Nazwa,
            Typ,
            OGÓLNE,
            Obszar,
        }

        /// <summary>Tabele REW i kolumna nazwy przedsiębiorstwa</summary>
        public enum ItemColumns
        {
            pNazPrzed,
            RokiObrotowe,
            Obroty,
            Adresy,
            Ustawienia,
        }

        /// <summary>Kolumny kluczy</summary>
        public enum KeyColumns
        {
            ID,
        }

        /// <summary>Kolumny ustawień REW</summary>
        public enum SettingColumns
        {
            KSIEGOWOSC,
            DATAKSH,
        }

        /// <summary>Kolumny planu kont REW</summary>
        public enum eTablOther
        {
            nmPl,
            Grupa,
        }
        #endregion

        #region Metody
        /// <summary>
        /// Nazwa kolumny (tabeli) albo nazwa wyświetlana rodzaju
        /// </summary>
        public static string Get(Enum pozycja)
        {
            if (pozycja is etw_Rodzaj)
            {
                switch ((etw_Rodzaj)pozycja)
                {
                    case etw_Rodzaj.Wszystkie: return @"Wszystkie";
                    case etw_Rodzaj.Biezacy: return @"Bieżący";
                    case etw_Rodzaj.Poprzedni: return @"Poprzedni";
                }
            }
            return pozycja.ToString();
        }
        #endregion

        /// <summary>
        /// Odczyty z tabel ERP
        /// </summary>
        public static class tab
        {
            public const string RachBankowy = @"rb__RachBankowy";
            public const string Kontrahent = @"KH__Kontrahent";

            /// <summary>
            /// Identyfikator rachunku bankowego kontrahenta o podanym numerze
            /// </summary>
            /// <param name="numerKonta">Numer rachunku (spacje są pomijane)</param>
            /// <returns>rb_Id albo 0 gdy brak; błąd bazy jest zgłaszany wyjątkiem</returns>
            public static int GetIdRachBankKhByNumerKonta(string numerKonta)
            {
                string nr = (numerKonta ?? string.Empty).Replace(@" ", string.Empty);
                string sql = @"SELECT rb_Id FROM " + RachBankowy + @" WHERE rb_TypObiektu = 1 AND rb_Numer = " + ValueConverter.s(nr) + @" ORDER BY rb_Id";
                System.Data.DataTable dt = MsSqlU.ExeComToDataTable(sql);
                if (dt == null) throw new Exception(@"Nie można odczytać rachunku bankowego " + nr + @".");
                if (dt.Rows.Count == 0 || dt.Rows[0][0] is DBNull) return 0;
                return Convert.ToInt32(dt.Rows[0][0], CultureInfo.InvariantCulture);
            }
        }
    }
}
