/*
 * Fills DevExpress lookup and checked-combo editors from database queries or enum values, and
 * saves or restores a grid view's column layout as UTF-8 text in the PaUklad column of the memory
 * table, keyed by the view's eTabl number. Each filler binds DataSource, ValueMember and
 * DisplayMember first and sets the edit value last. A filler whose query returns null leaves the
 * editor untouched. SaveGridLayout writes the text that LoadGridLayout later reads back.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;

/// <summary>
/// Wypełnianie edytorów i zapamiętywanie układu siatek
/// </summary>
internal static partial class BindingHelper
{
    #region Edytory
    /// <summary>
    /// Lista usług (towarów rodzaju usługa z systemu ERP) z pozycją "nic nie wybrano"
    /// </summary>
    public static void AddServicesLookUpEdit(LookUpEdit edit, string pierwszaPozycja, int wartosc)
    {
        DataTable dt = MsSqlU.ExeComToDataTable("SELECT tw_Id AS Id, tw_Nazwa AS Nazwa FROM tw__Towar WHERE tw_Rodzaj = 2 ORDER BY tw_Nazwa");
        if (dt == null) return;
        // The placeholder row with Id 0 goes in at index 0 so it is listed first, and a stored
        // value of 0 selects it.
        DataRow dr = dt.NewRow();
        dr["Id"] = 0;
        dr["Nazwa"] = pierwszaPozycja;
        dt.Rows.InsertAt(dr, 0);
        edit.Properties.DataSource = dt;
        edit.Properties.ValueMember = "Id";
        edit.Properties.DisplayMember = "Nazwa";
        edit.EditValue = wartosc;
    }

    /// <summary>
    /// Lista tabel dziennika z pozycją "wszystko"
    /// </summary>
    public static void AddItemsLookUpEdit(LookUpEdit edit, string wszystko, object wartosc)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("Id", typeof(int));
        dt.Columns.Add("Nazwa", typeof(string));
        dt.Rows.Add(0, wszystko);
        // Each eTabl member becomes a row keyed by its numeric value and labelled with its member
        // name.
        foreach (eTabl t in Enum.GetValues(typeof(eTabl)))
            dt.Rows.Add((int)t, t.ToString());
        edit.Properties.DataSource = dt;
        edit.Properties.ValueMember = "Id";
        edit.Properties.DisplayMember = "Nazwa";
        // Null and DBNull select the "all" row (0); any other value goes through Convert.ToInt32,
        // which throws on text that is not a number.
        edit.EditValue = wartosc is DBNull || wartosc == null ? 0 : Convert.ToInt32(wartosc);
    }

    /// <summary>
    /// Rachunki wyciągów do wyboru, zaznaczone według zapamiętanej wartości
    /// </summary>
    public static void AddItemsCheckedComboBoxEdit(CheckedComboBoxEdit edit, object wartosc)
    {
        DataTable dt = MsSqlU.ExeComToDataTable("SELECT DISTINCT TwRachunek FROM " + eTabl.Zest_Iwb_Wyciagi + " WHERE TwRachunek IS NOT NULL ORDER BY TwRachunek");
        if (dt == null) return;
        edit.Properties.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            edit.Properties.Items.Add(dr[0].ToString());
        // DBNull is turned into null so the editor starts with nothing checked.
        edit.SetEditValue(wartosc is DBNull ? null : wartosc);
    }

    /// <summary>
    /// Kontrahenci systemu ERP jako lista wyboru kolumny
    /// </summary>
    public static void UstawRepoItemGridLookUpEdit(RepositoryItemLookUpEdit ri, string polaczenie)
    {
        // polaczenie is inserted verbatim between the derived table and ORDER BY, so it has to
        // bring in KH__Kontrahent, since Knt_Nazwa1 is read under that name.
        ri.DataSource = MsSqlU.ExeComToDataTable("SELECT TabX.IdKntNumer, KH__Kontrahent.Knt_Nazwa1 FROM (SELECT DISTINCT Knt_KntNumer AS IdKntNumer FROM dbo.KH__Kontrahent) TabX " + polaczenie + " ORDER BY TabX.IdKntNumer");
        ri.ValueMember = "IdKntNumer";
        ri.DisplayMember = "Knt_Nazwa1";
        ri.NullText = string.Empty;
    }
    #endregion

    #region Układ siatki
    /// <summary>
    /// Zapisuje układ kolumn widoku w Zzzqa_Iwb_Pamietanie
    /// </summary>
    public static void SaveGridLayout(eTabl tabl, GridView view)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            view.SaveLayoutToStream(ms);
            // Only an existing row with a matching PaIdView is updated; for a view with no such
            // row the UPDATE changes nothing and the layout is not kept.
            MsSqlU.ExeCom("UPDATE " + eTabl.Zzzqa_Iwb_Pamietanie + " SET PaUklad = " + ValueConverter.s(Encoding.UTF8.GetString(ms.ToArray())) + " WHERE PaIdView = " + (int)tabl);
        }
    }

    /// <summary>
    /// Przywraca zapamiętany układ kolumn widoku
    /// </summary>
    public static void LoadGridLayout(object uklad, GridView view)
    {
        // Only a non-empty string is restored; null, DBNull or an empty string leave the view's
        // current layout as it is.
        if (uklad is string && ((string)uklad).Length > 0)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes((string)uklad)))
            {
                view.RestoreLayoutFromStream(ms);
            }
        }
    }
    #endregion
}
