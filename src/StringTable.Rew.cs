/*
 * Fills a shared lookup table, keyed by integers, with the texts used by windows working on the
 * REW database: control names and captions, row and column labels, format strings, and fragments
 * of SQL queries that callers join together with values. KwotaRew builds the shared tail of the
 * amount queries, so several entries differ only in the expression summed and the account filter.
 */
using System.Collections.Generic;

/// <summary>
/// Teksty okien korzystających z bazy systemu REW (MonthlyReportForm, PlanTemplateForm)
/// </summary>
public static partial class StringTable
{
    /// <summary>
    /// The dictionary indexer adds or replaces, so setting a key twice keeps the last text instead
    /// of throwing.
    /// </summary>
    static partial void DodajRew(Dictionary<int, string> t)
    {
        #region MonthlyReportForm - kontrolki
        t[1875784466] = "Tahoma";
        t[1875773627] = "MonthlyReportForm";
        t[1875773599] = "Saldo kont - zestawienie miesięczne";
        t[1875773758] = "TitleLabel";
        t[1875784573] = "Konta przychodów:";
        t[1875773707] = "MonthLabel";
        t[1875784696] = "Konta kosztów:";
        t[1875773723] = "gridPokaz";
        t[1875773801] = "gridPokaz2";
        t[1875784249] = "gridPokaz3";
        t[1875784592] = "gridPokaz_";
        t[1875773614] = "gridPokaz1";
        t[1875773819] = "panelControl1";
        t[1875773875] = "panelControl2";
        t[1875783415] = "panelControl3";
        t[1875773783] = "hScrollBar1";
        t[1875773857] = "vScrollBar1";
        t[1875773827] = "BalanceLabel";
        t[1875773855] = "Rachunek bankowy:";
        t[1875773928] = "PlanLabel";
        t[1875773890] = "Podatek w księgach REW:";
        t[1875773477] = "ConnectionLabel";
        t[1875773483] = "YearLabel";
        t[1875773446] = "<rok>";
        t[1875772572] = "PeriodLabel";
        t[1875773451] = "Rok obrotowy:";
        t[1875773543] = "ValueLabel";
        t[1875784113] = "SeparatorLabel";
        t[1875773558] = "Firma:";
        t[1875782121] = "hyperLinkEdit1";
        t[1875782042] = "Drukuj";
        t[1875773511] = "SectionTitleLabel";
        t[1875773521] = "Dochód i podatek wg szablonu:";
        #endregion

        #region MonthlyReportForm - wiersze i kolumny
        // Some labels are fragments that are joined around a value, for example "Zaliczki wpłacone
        // w " + <rok> + " r.".
        t[1875801888] = "Pozycja";
        t[1875801919] = "Dochód";
        t[1875801867] = "Podatek 19%";
        t[1875801885] = "Podatek należny";
        t[1875801955] = "Zaliczki wpłacone w ";
        t[1875801936] = " r.";
        t[1875802020] = "Pozostało do zapłaty";
        t[1875802013] = "Wpływy na rachunek";
        t[1875802096] = "Wypływy z rachunku";
        t[1875802060] = "Saldo obrotów";
        t[1875801657] = "Razem ";
        // Format strings: a month.year pattern, numbers with two decimals and group separators,
        // and a composite format that wraps the same "n2" pattern.
        t[1875801619] = "MM.yyyy";
        t[1875776887] = "n2";
        t[1875801612] = "{0:n2}";
        t[1875784445] = "(baza: ";
        t[1875773652] = ", serwer: ";
        t[1875784415] = ")";
        #endregion

        #region MonthlyReportForm - zapytania do bazy REW
        // (SELECT) DATA, DATAWYST, NAZWA FROM Obroty WHERE ID = <rok> / (SELECT) Nazwa FROM Adresy WHERE Typ = 1 ORDER BY Id ASC
        t[1875784389] = ", ";
        // Keyword fragments keep their own surrounding spaces so they can be concatenated directly
        // with column and table names.
        t[1875784366] = " FROM ";
        t[1875784381] = " WHERE ";
        t[1875784323] = " = ";
        t[1875773636] = " = 1 ORDER BY ";
        t[1875786416] = " ASC";
        // obroty konta (i jego kont analitycznych) w miesiącu: kolumny Wn, Ma
        t[1875801702] = "SELECT ISNULL(SUM(o.Wn), 0) AS Wn, ISNULL(SUM(o.Ma), 0) AS Ma FROM ObrotyKont o INNER JOIN PlanKont k ON k.id = o.KontoId INNER JOIN" +
                        " (SELECT 0 AS RkId, '' AS DataOd, '' AS DataDo, 0 AS KontoId, 0 AS IdNadrzednego UNION ALL SELECT ";
        // These separators go between the values appended after the UNION ALL SELECT; the leading
        // row of zeros and empty strings fixes the column names of the derived table p.
        t[1875801724] = ", ";
        // A custom date format in which the backslashes make the apostrophes and colons literal,
        // so DateTime.ToString yields a quoted SQL date whose separators do not depend on culture.
        t[1875801667] = @"\'yyyy-MM-dd HH\:mm\:ss\'";
        t[1875801765] = ", ";
        // An account row is counted when it is the requested account itself or when it shares that
        // account's IdNadrzednego value.
        t[1875801775] = ") p ON p.RkId = o.RkId WHERE o.DATA BETWEEN p.DataOd AND p.DataDo AND (k.id = p.KontoId OR k.IdNadrzednego = p.IdNadrzednego)";
        t[1875801729] = "Wn";
        t[1875801750] = "Ma";
        // sposób rozliczania: SELECT TOP 1 KSIEGOWOSC FROM Ustawienia ORDER BY DATAKSH DESC
        t[1875801285] = "SELECT TOP 1 ";
        t[1875801297] = " ORDER BY ";
        t[1875800864] = " DESC";
        // kwota z obrotów w okresie: początek zapytania + warunek + wyrażenie i konta
        t[1875801831] = "SELECT ISNULL(SUM(CASE WHEN (o.DATA BETWEEN ";
        t[1875801586] = " AND ";
        t[1875801184] = "Kwota";
        // The income entry sums o.Ma - o.Wn over plan types 1 and 2; the other entries filter on
        // account symbol prefixes and choose which side to sum.
        t[1875801560] = KwotaRew("o.Ma - o.Wn", "k.TypPlanu IN (1, 2)");
        t[1875801205] = KwotaRew("o.Ma", "k.Symbol LIKE N'222%'");
        t[1875801277] = KwotaRew("o.Wn", "k.Symbol LIKE N'222%'");
        t[1875800884] = KwotaRew("o.Wn", "k.Symbol LIKE N'13%'");
        t[1875800956] = KwotaRew("o.Ma", "k.Symbol LIKE N'13%'");
        t[1875800964] = KwotaRew("o.Wn - o.Ma", "k.Symbol LIKE N'13%'");
        // rozliczenie kwartalne: w ostatnim miesiącu kwartału także dokumenty kwartalne
        t[1875801036] = " AND o.OKRES IN (N'M'";
        t[1875800637] = ", N'K')";
        t[1875800618] = ")";
        // The quarterly keys reuse exactly the same tails as the monthly account-13 amounts.
        t[1875800580] = t[1875800884];
        t[1875800685] = t[1875800956];
        t[1875800650] = t[1875800964];
        #endregion

        #region MonthlyReportForm - wydruk
        t[1875778792] = "Wydruk zestawienia miesięcznego";
        t[1875778480] = "Saldo kont";
        #endregion
    }

    /// <summary>
    /// Dalsza część zapytania o kwotę z obrotów: wyrażenie w okresie, konta
    /// </summary>
    static string KwotaRew(string wyrazenie, string konta)
    {
        // The two closing parentheses match SUM( and ISNULL( from the opening fragment;
        // KwotaRew("o.Ma", "k.Symbol LIKE N'222%'") ends in "WHERE k.Symbol LIKE N'222%'".
        return " THEN " + wyrazenie + " ELSE 0 END), 0) AS Kwota FROM ObrotyKont o INNER JOIN PlanKont k ON k.id = o.KontoId WHERE " + konta;
    }
}
