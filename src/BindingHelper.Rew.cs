using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;

/// <summary>
/// Siatki kont z planu kont systemu REW (szablony planu kont, zestawienie miesięczne)
/// </summary>
internal static partial class BindingHelper
{
    #region Plan kont REW
    /// <summary>Tabela planu kont w bazie REW (kolumny: id, Symbol, nmPl, Grupa, TypPlanu, IdNadrzednego)</summary>
    const string PlanKontRew = "PlanKont";

    /// <summary>
    /// Pozycje szablonu danego typu planu: konta planu REW zapisane w szablonie,
    /// a gdy szablon nie ma jeszcze pozycji tego typu - wszystkie konta syntetyczne tego typu
    /// </summary>
    /// <param name="zId">identyfikator szablonu</param>
    /// <param name="typ">typ planu kont (1, 2)</param>
    /// <returns>warunek WHERE na planie kont REW albo null przy błędzie</returns>
    static string WarunekPlanu(int zId, int typ)
    {
        DataTable dt = MsSqlU.ExeComToDataTable("SELECT " + ColumnNames.tNagU.SkiIdPlanuKont + " FROM " + eTabl.Zzzqa_Anz_SzablonyKontItem +
                                                " WHERE " + ColumnNames.tNagU.SkiIdSzablonu + " = " + zId + " AND " + ColumnNames.tNagU.SkiTypPlanuKont + " = " + typ);
        if (dt == null) return null;
        // When the template has no items of this type, the condition selects every account of the
        // type that has no parent.
        if (dt.Rows.Count == 0) return "TypPlanu = " + typ + " AND IdNadrzednego IS NULL";
        // The leading 0 avoids a leading comma. For example, ids 5 and 9 give "id IN (0,5,9)".
        string lista = "0";
        foreach (DataRow dr in dt.Rows)
            lista = lista + "," + Convert.ToInt32(dr[0]);
        return "id IN (" + lista + ")";
    }

    /// <summary>
    /// Konta planu REW spełniające warunek (kolumny id, Symbol, nmPl, Grupa)
    /// </summary>
    public static DataTable KontaPlanu(string warunek, SqlConnection cn)
    {
        return MsSqlU.ExeComToDataTable("SELECT id, Symbol, " + ColumnIds.Get(ColumnIds.eTablOther.nmPl) + ", " + ColumnIds.Get(ColumnIds.eTablOther.Grupa) +
                                        " FROM " + PlanKontRew + " WHERE " + warunek + " ORDER BY Symbol", cn);
    }

    /// <summary>
    /// Wypełnia siatkę szablonu kontami planu REW danego typu (kolumny id, Symbol, nmPl, Grupa)
    /// </summary>
    public static void TablaPlanu(GridPodstawowy grid, int zId, CutHelper.PlanyKont plan, SqlConnection cn)
    {
        try
        {
            string warunek = WarunekPlanu(zId, (int)plan);
            // A null condition means the error was already shown, and the grid keeps its previous
            // content.
            if (warunek == null) return;
            DataTable dt = KontaPlanu(warunek, cn);
            if (dt == null) return;
            // The columns come from the bound table, so they can only be set after binding.
            grid.DataSource = dt;

            GridView v = grid.MainView as GridView;
            UstawKolumne(v, "id", null, 0);
            UstawKolumne(v, "Symbol", "Konto", 90);
            UstawKolumne(v, ColumnIds.Get(ColumnIds.eTablOther.nmPl), "Nazwa konta", 300);
            UstawKolumne(v, ColumnIds.Get(ColumnIds.eTablOther.Grupa), "Grupa", 200);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    /// <summary>
    /// Wypełnia siatkę zestawienia miesięcznego kontami szablonu: ID (ukryta), Symbol, nmPl;
    /// kolumny miesięcy dokłada zestawienie od czwartej kolumny
    /// </summary>
    /// <param name="idSzablonu">identyfikator szablonu</param>
    /// <param name="rodzaj">Rachunek - konta typu 1, Kredyt - konta typu 2</param>
    public static void FillGrid(GridPodstawowy grid, int idSzablonu, CutHelper.GridKind rodzaj, SqlConnection cn)
    {
        try
        {
            string warunek = WarunekPlanu(idSzablonu, (int)rodzaj);
            // On failure an empty table with the same three columns is bound, so the month columns
            // added from the fourth position still find the layout they expect.
            DataTable dt = warunek == null ? null :
                MsSqlU.ExeComToDataTable("SELECT id AS " + ColumnIds.Get(ColumnIds.KeyColumns.ID) + ", Symbol, " + ColumnIds.Get(ColumnIds.eTablOther.nmPl) +
                                         " FROM " + PlanKontRew + " WHERE " + warunek + " ORDER BY Symbol", cn);
            if (dt == null)
            {
                dt = new DataTable();
                dt.Columns.Add(ColumnIds.Get(ColumnIds.KeyColumns.ID), typeof(int));
                dt.Columns.Add("Symbol", typeof(string));
                dt.Columns.Add(ColumnIds.Get(ColumnIds.eTablOther.nmPl), typeof(string));
            }
            grid.DataSource = dt;

            GridView v = grid.MainView as GridView;
            UstawKolumne(v, ColumnIds.Get(ColumnIds.KeyColumns.ID), null, 0);
            UstawKolumne(v, "Symbol", "Konto", 65);
            UstawKolumne(v, ColumnIds.Get(ColumnIds.eTablOther.nmPl), rodzaj == CutHelper.GridKind.Rachunek ? "Konto przychodów" : "Konto kosztów", 165);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    /// <summary>
    /// Nagłówek i szerokość kolumny tylko do odczytu; szerokość 0 ukrywa kolumnę
    /// </summary>
    static void UstawKolumne(GridView v, string pole, string naglowek, int szerokosc)
    {
        // A missing view or column is skipped without error.
        GridColumn c = v == null ? null : v.Columns[pole];
        if (c == null) return;
        c.OptionsColumn.AllowEdit = false;
        // A hidden column keeps its caption and width.
        if (szerokosc == 0)
        {
            c.Visible = false;
            return;
        }
        c.Caption = naglowek;
        c.Width = szerokosc;
    }
    #endregion
}
