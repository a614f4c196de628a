// Stand-in of InsERT Sfera (ERP API) for running ImpWycBank here: not the InsERT product.
// FinDokument is a row of dks__Dokument; Rozliczenia.Rozlicz settles another document and
// Zapisz writes the document, its settlements (nz__Rozliczenie) and the settled documents' rest.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InsERT
{
    /// <summary>
    /// Rodzaje dokumentów finansowych (dks_Typ)
    /// </summary>
    public enum DokFinTypEnum
    {
        Naleznosc = 1,
        Zobowiazanie = 2,
        WplataBankowa = 3,
        WyplataBankowa = 4,
        PrzelewSaldujacySlownik = 5,
    }

    /// <summary>
    /// Rodzaje obiektów powiązanych z dokumentem (dks_TypObiektu)
    /// </summary>
    public enum DokFinObiektTypEnum
    {
        Brak = 0,
        KontrahentKrajowy = 1,
        KontrahentZagraniczny = 2,
        Pracownik = 3,
    }

    /// <summary>
    /// Dokument finansowy
    /// </summary>
    public class FinDokument
    {
        #region Pola
        private Podmiot podmiot;
        private decimal wartoscPoczatkowa;
        private decimal pozostaloZapisane;
        private decimal rozliczonoWPamieci;
        #endregion

        /// <summary>Nowy dokument</summary>
        internal FinDokument(Podmiot podmiot, DokFinTypEnum typ, int idRachunku)
        {
            this.podmiot = podmiot;
            Typ = typ;
            RachunekPodmiotuId = idRachunku;
            Data = DateTime.Today;
            NumerPelny = string.Empty;
            Tytulem = string.Empty;
            Rozliczenia = new FinRozliczenia(this);
        }

        /// <summary>Dokument zapisany</summary>
        internal FinDokument(Podmiot podmiot, DataRow dr)
        {
            this.podmiot = podmiot;
            Identyfikator = Sql.Int(dr["dks_Id"]);
            Typ = (DokFinTypEnum)Sql.Int(dr["dks_Typ"]);
            NumerPelny = dr["dks_NrPelny"].ToString();
            Data = dr["dks_Data"] is DateTime ? (DateTime)dr["dks_Data"] : dr["dks_Data"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(dr["dks_Data"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            RachunekPodmiotuId = Sql.Int(dr["dks_IdRachunku"]);
            ObiektRachBankId = Sql.Int(dr["dks_IdRachunkuObiektu"]);
            ObiektTyp = (DokFinObiektTypEnum)Sql.Int(dr["dks_TypObiektu"]);
            ObiektId = Sql.Int(dr["dks_IdObiektu"]);
            wartoscPoczatkowa = Sql.Dec(dr["dks_Kwota"]);
            pozostaloZapisane = Sql.Dec(dr["dks_Pozostalo"]);
            Tytulem = dr["dks_Tytulem"].ToString();
            WolnaSplata = Sql.Int(dr["dks_WolnaSplata"]) != 0;
            Rozliczenia = new FinRozliczenia(this);
        }

        #region Właściwości
        /// <summary>Identyfikator dks_Id (0 dopóki niezapisany)</summary>
        public int Identyfikator { get; private set; }
        public DokFinTypEnum Typ { get; private set; }
        public string NumerPelny { get; private set; }
        public DateTime Data { get; set; }
        public int RachunekPodmiotuId { get; private set; }
        /// <summary>Rachunek bankowy obiektu powiązanego (rb_Id)</summary>
        public int ObiektRachBankId { get; set; }
        public DokFinObiektTypEnum ObiektTyp { get; private set; }
        public int ObiektId { get; private set; }
        public bool WolnaSplata { get; set; }
        public string Tytulem { get; set; }
        public FinRozliczenia Rozliczenia { get; private set; }

        /// <summary>Kwota dokumentu</summary>
        public decimal WartoscPoczatkowaWaluta
        {
            get { return wartoscPoczatkowa; }
            set
            {
                if (Identyfikator != 0) throw new InvalidOperationException("Nie można zmienić kwoty zapisanego dokumentu " + NumerPelny + ".");
                wartoscPoczatkowa = value;
                pozostaloZapisane = value;
            }
        }

        /// <summary>Kwota pozostała do rozliczenia</summary>
        public decimal WartoscBiezaca
        {
            get { return pozostaloZapisane - rozliczonoWPamieci; }
        }

        internal Podmiot Podmiot
        {
            get
            {
                if (podmiot == null) throw new InvalidOperationException("Dokument został zamknięty.");
                return podmiot;
            }
        }
        #endregion

        #region Metody
        /// <summary>
        /// Wiąże dokument z obiektem (kontrahentem)
        /// </summary>
        public void ObiektPowiazanyWstaw(DokFinObiektTypEnum typ, int id)
        {
            object o = Sql.Skalar(Podmiot, "SELECT COUNT(*) FROM KH__Kontrahent WHERE Knt_KntId = " + id);
            if (Sql.Int(o) == 0) throw new Exception("Nie znaleziono kontrahenta o identyfikatorze " + id + ".");
            ObiektTyp = typ;
            ObiektId = id;
        }

        /// <summary>
        /// Tytuł z rozliczanych dokumentów albo z nazwy kontrahenta
        /// </summary>
        public string GenerujTytul()
        {
            if (Rozliczenia.Pozycje.Count > 0)
                return "Zapłata za " + string.Join(", ", Rozliczenia.Pozycje.Select(r => r.Numer).Distinct());
            if (ObiektId > 0)
            {
                object o = Sql.Skalar(Podmiot, "SELECT Knt_Nazwa1 FROM KH__Kontrahent WHERE Knt_KntId = " + ObiektId);
                return "Wpłata od " + Convert.ToString(o) + (WolnaSplata ? " (wolna spłata)" : string.Empty);
            }
            return "Wpłata";
        }

        /// <summary>
        /// Zapisuje dokument i jego rozliczenia
        /// </summary>
        public void Zapisz()
        {
            Podmiot p = Podmiot;
            if (wartoscPoczatkowa == 0) throw new Exception("Kwota dokumentu nie może być zerowa.");
            if (ObiektId == 0) throw new Exception("Nie wskazano obiektu powiązanego z dokumentem.");
            if (ObiektRachBankId < 0) throw new Exception("Niepoprawny rachunek bankowy obiektu powiązanego.");
            decimal pozostalo = WartoscBiezaca;
            if (Identyfikator == 0)
            {
                int nr = Sql.Int(Sql.Skalar(p, "SELECT COUNT(*) FROM dks__Dokument WHERE dks_Typ = " + (int)Typ
                    + " AND dks_Data >= " + Sql.Data(new DateTime(Data.Year, 1, 1)) + " AND dks_Data < " + Sql.Data(new DateTime(Data.Year + 1, 1, 1)))) + 1;
                NumerPelny = "WB " + nr + "/" + Data.Year;
                Sql.Wykonaj(p, "INSERT INTO dks__Dokument (dks_Typ, dks_NrPelny, dks_Data, dks_IdRachunku, dks_IdRachunkuObiektu, dks_TypObiektu, dks_IdObiektu, dks_Kwota, dks_Pozostalo, dks_Tytulem, dks_WolnaSplata, dks_DataZapisu) VALUES ("
                    + (int)Typ + ", " + Sql.Tekst(NumerPelny) + ", " + Sql.Data(Data) + ", " + RachunekPodmiotuId + ", " + ObiektRachBankId + ", "
                    + (int)ObiektTyp + ", " + ObiektId + ", " + Sql.Kwota(wartoscPoczatkowa) + ", " + Sql.Kwota(pozostalo) + ", "
                    + Sql.Tekst(Tytulem ?? string.Empty) + ", " + (WolnaSplata ? 1 : 0) + ", " + Sql.Data(DateTime.Now) + ")");
                Identyfikator = Sql.Int(Sql.Skalar(p, "SELECT MAX(dks_Id) FROM dks__Dokument WHERE dks_Typ = " + (int)Typ + " AND dks_NrPelny = " + Sql.Tekst(NumerPelny)));
            }
            else
            {
                Sql.Wykonaj(p, "UPDATE dks__Dokument SET dks_Tytulem = " + Sql.Tekst(Tytulem ?? string.Empty) + ", dks_Pozostalo = " + Sql.Kwota(pozostalo)
                    + ", dks_WolnaSplata = " + (WolnaSplata ? 1 : 0) + ", dks_IdRachunkuObiektu = " + ObiektRachBankId + " WHERE dks_Id = " + Identyfikator);
            }
            foreach (FinRozliczenie r in Rozliczenia.Pozycje.Where(x => !x.Zapisane))
            {
                Sql.Wykonaj(p, "INSERT INTO nz__Rozliczenie (nzr_IdDokumentu, nzr_IdRozliczanego, nzr_Kwota, nzr_Data) VALUES ("
                    + Identyfikator + ", " + r.IdDokumentu + ", " + Sql.Kwota(r.Kwota) + ", " + Sql.Data(Data) + ")");
                Sql.Wykonaj(p, "UPDATE dks__Dokument SET dks_Pozostalo = dks_Pozostalo - " + Sql.Kwota(r.Kwota) + " WHERE dks_Id = " + r.IdDokumentu);
                r.Zapisane = true;
            }
            pozostaloZapisane = pozostalo;
            rozliczonoWPamieci = 0;
        }

        /// <summary>
        /// Zwalnia dokument (niezapisane zmiany przepadają)
        /// </summary>
        public void Zamknij()
        {
            podmiot = null;
        }

        internal void Rozliczono(decimal kwota)
        {
            rozliczonoWPamieci += kwota;
        }
        #endregion
    }

    /// <summary>
    /// Rozliczenia dokumentu finansowego
    /// </summary>
    public class FinRozliczenia
    {
        private readonly FinDokument dokument;
        internal readonly List<FinRozliczenie> Pozycje = new List<FinRozliczenie>();

        internal FinRozliczenia(FinDokument dokument)
        {
            this.dokument = dokument;
        }

        public int Liczba { get { return Pozycje.Count; } }

        /// <summary>
        /// Rozlicza podany dokument kwotą (zapisywane przez Zapisz dokumentu rozliczającego)
        /// </summary>
        public void Rozlicz(FinDokument rozliczany, decimal kwota)
        {
            if (rozliczany == null) throw new ArgumentNullException(nameof(rozliczany));
            if (rozliczany.Identyfikator == 0) throw new Exception("Rozliczany dokument nie jest zapisany.");
            if (rozliczany == dokument || rozliczany.Identyfikator == dokument.Identyfikator) throw new Exception("Dokument nie może rozliczać samego siebie.");
            if (kwota <= 0) throw new Exception("Kwota rozliczenia musi być większa od zera.");
            if (kwota > dokument.WartoscBiezaca) throw new Exception("Kwota rozliczenia przekracza wartość do rozliczenia dokumentu.");
            if (kwota > rozliczany.WartoscBiezaca) throw new Exception("Kwota rozliczenia przekracza pozostałą wartość dokumentu " + rozliczany.NumerPelny + ".");
            if (dokument.ObiektId != 0 && rozliczany.ObiektId != dokument.ObiektId)
                throw new Exception("Dokument " + rozliczany.NumerPelny + " dotyczy innego kontrahenta.");
            Pozycje.Add(new FinRozliczenie { IdDokumentu = rozliczany.Identyfikator, Numer = rozliczany.NumerPelny, Kwota = kwota });
            dokument.Rozliczono(kwota);
            rozliczany.Rozliczono(kwota);
        }
    }

    internal class FinRozliczenie
    {
        public int IdDokumentu;
        public string Numer;
        public decimal Kwota;
        public bool Zapisane;
    }
}
