/*
 * Three reports, each of which loads its rows into DataSource as one DataTable returned by
 * MsSqlU.ExeComToDataTable and names itself after the id. The SQL is built by string
 * concatenation: each eTabl value is written as its enum member name, and the integer id is
 * appended as digits.
 */
using System.Data;
using DevExpress.XtraReports.UI;
using Pelmeto;
using Pelmeto.Utils;

/// <summary>
/// Dokument wydania zewnętrznego pozycji zlecenia
/// </summary>
public sealed class WzDocumentReport : XtraReport
{
    public WzDocumentReport(int idPozycji, int nrEgzemplarza)
    {
        // LEFT JOIN keeps the issue row even without a matching item, whose columns then come back
        // empty.
        DataSource = MsSqlU.ExeComToDataTable("SELECT w.zp_NumerPelny, w.Odbiorca, p.zpi_Nazwa, p.zpi_Ilosc FROM " + eTabl.Zzzqa_Gartaro_WydanieZewn +
            " w LEFT JOIN " + eTabl.Zzzqa_Gartaro_ZlecProdItem + " p ON p." + ColumnNames.ItemColumns.ZpiId + " = w.zpi_ZpiId WHERE w.zpi_ZpiId = " + idPozycji);
        DisplayName = "WZ_" + idPozycji + "_" + nrEgzemplarza;
    }
}

/// <summary>
/// Naklejka pozycji zlecenia produkcyjnego
/// </summary>
public sealed class ItemReport : XtraReport
{
    public ItemReport(int idPozycji, CutHelper.ReportVariant wariant)
    {
        DataSource = MsSqlU.ExeComToDataTable("SELECT * FROM " + eTabl.Zzzqa_Gartaro_ZlecProdItem + " WHERE " + ColumnNames.ItemColumns.ZpiId + " = " + idPozycji);
        DisplayName = "Naklejka_" + idPozycji + "_" + wariant;
    }
}

/// <summary>
/// Zlecenie produkcyjne: jego pozycje
/// </summary>
public sealed class OrderReport : XtraReport
{
    public OrderReport(int idZlecenia)
    {
        DataSource = MsSqlU.ExeComToDataTable("SELECT * FROM " + eTabl.Zzzqa_Gartaro_ZlecProdItem + " WHERE " + ColumnNames.ItemColumns.ZpiIdZlecProd + " = " + idZlecenia);
        DisplayName = "Zlecenie_" + idZlecenia;
    }
}
