/*
 * Builds a DevExpress report that prints monthly account balances from tables the caller passes
 * in. The constructor copies each non-null table into one DataSet. Through Dodaj it also flattens
 * them into a single Zestawienie table: each section gets a title row, then one row per source row
 * with amounts rounded to two decimals. The report is bound to Zestawienie. The report header
 * holds four stacked labels, the page header shows the column names, and the detail band has one
 * cell bound to each column, in the same ordinal order.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;

/// <summary>
/// Wydruk zestawienia miesięcznego sald kont (MonthlyReportForm)
/// </summary>
public sealed class MonthlyPrintReport : XtraReport
{
    #region Konstruktor
    /// <summary>
    /// Wydruk z tabel okna zestawienia
    /// </summary>
    /// <param name="kontaPrzychodow">konta przychodów (ID, Symbol, nmPl, miesiące, razem)</param>
    /// <param name="kontaKosztow">konta kosztów</param>
    /// <param name="wynik">dochód i podatek wg szablonu (Pozycja, miesiące, razem)</param>
    /// <param name="podatek">podatek w księgach REW</param>
    /// <param name="rachunek">rachunek bankowy</param>
    /// <param name="firma">nazwa firmy</param>
    /// <param name="rok">rok obrotowy</param>
    /// <param name="nrKopii">numer egzemplarza</param>
    public MonthlyPrintReport(DataTable kontaPrzychodow, DataTable kontaKosztow, DataTable wynik, DataTable podatek, DataTable rachunek,
                              string firma, string rok, int nrKopii)
    {
        Name = "MonthlyPrintReport";
        DisplayName = "Saldo_kont_" + rok + "_" + nrKopii;

        var ds = new DataSet("SaldoKont");
        DataTable zest = ds.Tables.Add("Zestawienie");
        zest.Columns.Add("Pozycja", typeof(string));
        // Amount columns come only from wynik, skipping its first column; other tables fill only
        // the columns whose names match, and with wynik null the printout has the Pozycja column
        // alone.
        if (wynik != null)
            for (int i = 1; i < wynik.Columns.Count; i++)
                zest.Columns.Add(wynik.Columns[i].ColumnName, typeof(decimal));

        // The call order fixes the order of the sections; a null table gets neither a title row
        // nor a copy.
        Dodaj(ds, zest, "KontaPrzychodow", "Konta przychodów", kontaPrzychodow);
        Dodaj(ds, zest, "KontaKosztow", "Konta kosztów", kontaKosztow);
        Dodaj(ds, zest, "Wynik", "Dochód i podatek wg szablonu", wynik);
        Dodaj(ds, zest, "Podatek", "Podatek w księgach REW", podatek);
        Dodaj(ds, zest, "Rachunek", "Rachunek bankowy", rachunek);
        DataSource = ds;
        DataMember = zest.TableName;

        var naglowek = new ReportHeaderBand { Name = "ReportHeader" };
        naglowek.Controls.Add(Etykieta("lblTytul", "Saldo kont - zestawienie miesięczne", 0));
        naglowek.Controls.Add(Etykieta("lblFirma", "Firma: " + firma, 25));
        naglowek.Controls.Add(Etykieta("lblRok", "Rok obrotowy: " + rok, 50));
        naglowek.Controls.Add(Etykieta("lblKopia", "Egzemplarz: " + nrKopii, 75));
        Bands.Add(naglowek);

        var kolumny = new XRTableRow { Name = "rowKolumny" };
        foreach (DataColumn c in zest.Columns)
            kolumny.Cells.Add(new XRTableCell { Name = "cell" + c.Ordinal, Text = c.ColumnName });
        var tabela = new XRTable { Name = "tblKolumny" };
        tabela.Rows.Add(kolumny);
        var strona = new PageHeaderBand { Name = "PageHeader" };
        strona.Controls.Add(tabela);
        Bands.Add(strona);
        // pozycje: komórki związane z kolumnami zestawienia
        var pozycje = new XRTableRow { Name = "rowPozycje" };
        foreach (DataColumn c in zest.Columns)
        {
            var komorka = new XRTableCell { Name = "cellPozycja" + c.Ordinal };
            komorka.DataBindings.Add("Text", null, zest.TableName + "." + c.ColumnName);
            pozycje.Cells.Add(komorka);
        }
        var tabelaPozycji = new XRTable { Name = "tblPozycje" };
        tabelaPozycji.Rows.Add(pozycje);
        var detail = new DetailBand { Name = "Detail" };
        detail.Controls.Add(tabelaPozycji);
        Bands.Add(detail);
    }
    #endregion

    #region Pomocnicze
    /// <summary>
    /// Kopia tabeli w danych wydruku oraz jej wiersze (nagłówek części, pozycje z kwotami) w zestawieniu
    /// </summary>
    static void Dodaj(DataSet ds, DataTable zest, string nazwa, string tytul, DataTable zrodlo)
    {
        if (zrodlo == null) return;
        // Copy leaves the caller's table and its name untouched, and a table can belong to one
        // DataSet only.
        DataTable kopia = zrodlo.Copy();
        kopia.TableName = nazwa;
        ds.Tables.Add(kopia);

        // A single string fills the first column, Pozycja, so the title row has no amounts.
        zest.Rows.Add(tytul);
        foreach (DataRow r in kopia.Rows)
        {
            // Copy keeps row states, and reading the values of a deleted row throws.
            if (r.RowState == DataRowState.Deleted) continue;
            DataRow w = zest.NewRow();
            // With a Symbol column the label joins it with the next column by position, e.g. 701
            // and its name give "701 name"; otherwise the first column's value is used.
            w["Pozycja"] = kopia.Columns.Contains("Symbol") ? r["Symbol"] + " " + r[kopia.Columns["Symbol"].Ordinal + 1] : r[0];
            // Only columns also present in the source are filled, skipping Pozycja and DBNull
            // values, which stay blank. Adding 0.00m gives at least two decimal places (5 becomes
            // 5.00); Round then rounds half to even: 1.005 gives 1.00, 1.015 gives 1.02.
            foreach (DataColumn c in zest.Columns)
                if (c.Ordinal > 0 && kopia.Columns.Contains(c.ColumnName) && r[c.ColumnName] != DBNull.Value)
                    w[c] = decimal.Round(Convert.ToDecimal(r[c.ColumnName]) + 0.00m, 2);
            zest.Rows.Add(w);
        }
    }

    static XRLabel Etykieta(string nazwa, string tekst, float y)
    {
        return new XRLabel { Name = nazwa, Text = tekst, LocationFloat = new DevExpress.Utils.PointFloat(0, y), SizeF = new System.Drawing.SizeF(650, 23) };
    }
    #endregion
}
