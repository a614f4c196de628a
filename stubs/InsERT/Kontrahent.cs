// Stand-in of InsERT Sfera (ERP API) for running ImpWycBank here: not the InsERT product.
// Kontrahent reads KH__Kontrahent and its bank accounts (rb__RachBankowy, rb_TypObiektu = 1);
// Zapisz writes the accounts added through Rachunki.Dodaj.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InsERT
{
    /// <summary>
    /// Kontrahent wczytany z bazy podmiotu
    /// </summary>
    public class Kontrahent
    {
        private Podmiot podmiot;

        internal Kontrahent(Podmiot podmiot, DataRow dr)
        {
            this.podmiot = podmiot;
            Identyfikator = Sql.Int(dr["Knt_KntId"]);
            Symbol = dr["Knt_KntNumer"].ToString();
            Akronim = dr["Knt_Akronim"].ToString();
            Nazwa = dr["Knt_Nazwa1"].ToString();
            NIP = dr["Knt_Nip"].ToString();
            Rachunki = new KhRachunki(this);
            foreach (DataRow r in Sql.Pobierz(podmiot, "SELECT rb_Id, rb_Numer, rb_Bank, rb_Podstawowy FROM rb__RachBankowy WHERE rb_TypObiektu = 1 AND rb_IdObiektu = " + Identyfikator + " ORDER BY rb_Id").Rows)
                Rachunki.lista.Add(new KhRachunek(Sql.Int(r["rb_Id"]), r["rb_Numer"].ToString(), r["rb_Bank"].ToString(), Sql.Int(r["rb_Podstawowy"]) != 0));
        }

        #region Właściwości
        public int Identyfikator { get; private set; }
        public string Symbol { get; private set; }
        public string Akronim { get; private set; }
        public string Nazwa { get; private set; }
        public string NIP { get; private set; }
        public KhRachunki Rachunki { get; private set; }

        internal Podmiot Podmiot
        {
            get
            {
                if (podmiot == null) throw new InvalidOperationException("Obiekt kontrahenta został zamknięty.");
                return podmiot;
            }
        }
        #endregion

        /// <summary>
        /// Zapisuje nowe rachunki bankowe kontrahenta
        /// </summary>
        public void Zapisz()
        {
            Podmiot p = Podmiot;
            bool jestPodstawowy = Rachunki.Any(r => r.Podstawowy);
            foreach (KhRachunek r in Rachunki.Where(x => x.Id == 0).ToList())
            {
                if (!jestPodstawowy) r.Podstawowy = jestPodstawowy = true;
                Sql.Wykonaj(p, "INSERT INTO rb__RachBankowy (rb_IdObiektu, rb_TypObiektu, rb_Numer, rb_Bank, rb_Podstawowy) VALUES ("
                    + Identyfikator + ", 1, " + Sql.Tekst(r.Numer) + ", " + Sql.Tekst((r.Bank ?? string.Empty).Trim()) + ", " + (r.Podstawowy ? 1 : 0) + ")");
                r.Id = Sql.Int(Sql.Skalar(p, "SELECT MAX(rb_Id) FROM rb__RachBankowy WHERE rb_TypObiektu = 1 AND rb_IdObiektu = " + Identyfikator));
            }
        }

        /// <summary>
        /// Zwalnia obiekt kontrahenta (niezapisane zmiany przepadają)
        /// </summary>
        public void Zamknij()
        {
            podmiot = null;
        }
    }

    /// <summary>
    /// Rachunki bankowe kontrahenta
    /// </summary>
    public class KhRachunki : IEnumerable<KhRachunek>
    {
        private readonly Kontrahent kontrahent;
        internal readonly List<KhRachunek> lista = new List<KhRachunek>();

        internal KhRachunki(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public int Liczba { get { return lista.Count; } }

        /// <summary>
        /// Dodaje rachunek (zapisywany przez Kontrahent.Zapisz)
        /// </summary>
        /// <param name="numer">Numer rachunku (cyfry, spacje są pomijane)</param>
        /// <returns>Nowy KhRachunek</returns>
        public object Dodaj(string numer)
        {
            string nr = (numer ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            if (nr.Length < 10 || nr.Length > 34 || !nr.All(char.IsLetterOrDigit))
                throw new ArgumentException("Niepoprawny numer rachunku bankowego: '" + numer + "'.");
            if (lista.Any(r => r.Numer == nr))
                throw new Exception("Kontrahent " + kontrahent.Symbol + " ma już rachunek " + nr + ".");
            var ra = new KhRachunek(0, nr, string.Empty, false);
            lista.Add(ra);
            return ra;
        }

        public IEnumerator<KhRachunek> GetEnumerator() { return lista.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return lista.GetEnumerator(); }
    }

    /// <summary>
    /// Rachunek bankowy kontrahenta (rb__RachBankowy)
    /// </summary>
    public class KhRachunek
    {
        internal KhRachunek(int id, string numer, string bank, bool podstawowy)
        {
            Id = id;
            Numer = numer;
            Bank = bank;
            Podstawowy = podstawowy;
        }

        /// <summary>Identyfikator rb_Id (0 dopóki niezapisany)</summary>
        public int Id { get; internal set; }
        public string Numer { get; private set; }
        public string Bank { get; set; }
        public bool Podstawowy { get; set; }
    }
}
