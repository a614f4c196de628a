/*
 * Shows a copy of the given data rows in a grid where only the name column can be edited, and on
 * closing with OK writes every row back to the database. The row-array constructor chains to the
 * private one for designer setup and view options, then binds a DataTable copied from the rows and
 * hides three columns. The closing handler walks the bound table: rows whose hidden id column
 * holds 0 are inserted, the others are updated by that id. A failed statement or an exception
 * cancels the close, so the form stays open.
 */
using System;

using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;


using Pelmeto;
using Pelmeto.Utils;

public sealed partial class DataRowsGridForm : Pelmeto.Utils.FrmStandart
{
    #region Fields
    /// <summary>
    /// Main view of the grid, taken in the private constructor; later code assumes it is a
    /// GridView, since the cast uses "as" and another view type would leave it null.
    /// </summary>
    GridView GVPodstawowy = null;
    #endregion

    #region Constructor
    /// <summary>
    /// Only reachable through the row-array constructor, which chains here before any data is
    /// bound.
    /// </summary>
    private DataRowsGridForm()
    {
        InitializeComponent();
        GVPodstawowy = (gridStPodstUslug.MainView as GridView);
        GVPodstawowy.OptionsView.ShowGroupPanel = false;
        GVPodstawowy.OptionsView.ShowFooter = false;
        GVPodstawowy.ColumnPanelRowHeight = GVPodstawowy.FooterPanelHeight = 20;
        GVPodstawowy.OptionsView.RowAutoHeight = true;
        GVPodstawowy.OptionsSelection.MultiSelect = true; //On/Off Wielorakie ZAZNACZANIE 
    }
    public DataRowsGridForm(DataRow[] drUsluga) : this()
    {   
        // CopyToDataTable builds new rows, so grid edits change this copy and not the rows passed
        // in; it throws on an empty array.
        gridStPodstUslug.DataSource = drUsluga.CopyToDataTable<DataRow>();
        // Each hidden column is also removed from the customization form, so the user cannot bring
        // it back.
        GVPodstawowy.Columns[StringTable.Get(1875787128)].Visible = false;
        GVPodstawowy.Columns[StringTable.Get(1875787128)].OptionsColumn.ShowInCustomizationForm = false;
        GVPodstawowy.Columns[StringTable.Get(1875784345)].Visible = false;
        GVPodstawowy.Columns[StringTable.Get(1875784345)].OptionsColumn.ShowInCustomizationForm = false;
        GVPodstawowy.Columns[ ColumnIds.IdColumn.WykonawcaUslugi.ToString ()].Visible = false;
        GVPodstawowy.Columns[ColumnIds.IdColumn.WykonawcaUslugi.ToString()].OptionsColumn.ShowInCustomizationForm = false;

        //---Tylko do odczytu---
        foreach (DevExpress.XtraGrid.Columns.GridColumn GCCL in GVPodstawowy.Columns)
        {
            // Every column is locked first and only the name column is unlocked afterwards; in the
            // other order the loop would lock it again.
            GCCL.OptionsColumn.AllowEdit = false;
        }
        GVPodstawowy.Columns[ColumnNames.GetName(ColumnNames.ProductColumns.TwNazwa)].OptionsColumn.AllowEdit = true;
    }

    #endregion

    #region Methods
    #region private class Zdarzenia Formularza
    void FormUslugi_Load(object sender, EventArgs e)
    {
        try
        {
            this.Text = "Ustawione Typy Usług";
            this.Icon = ImageResources.LoadIcon12();
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }
    void FormUslugi_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            // Cancel and any other result close without writing anything.
            if (this.DialogResult == DialogResult.OK)
            {
                foreach (System.Data.DataRow DR in (gridStPodstUslug.DataSource as DataTable).Rows)
                {
                    // A zero id marks a row not yet stored; the cast needs an Int32 there, so
                    // DBNull or another type throws and lands in the catch.
                    if (((Int32)DR[StringTable.Get(1875784345)]) == 0)
                    {
                        // Writes the row's WykonawcaUslugi value into TwIdTowaru and its name,
                        // passed through ValueConverter.s, into TwNazwa.
                        string sSQL =
                            "INSERT INTO " + eTabl.Zest_Iwb_Wyciagi +
                                StringTable.Get(1875787160) + ColumnNames.ProductColumns.TwIdTowaru + "," + ColumnNames.ProductColumns.TwNazwa +
                                StringTable.Get(1875784396) + DR[ColumnIds.IdColumn.WykonawcaUslugi.ToString()] + "," + ValueConverter.s(DR[ColumnNames.GetName(ColumnNames.ProductColumns.TwNazwa)]) +
                            ")";
                        bool bRes = MsSqlU.ExeCom(sSQL);

                        // A failed insert only cancels the close; the loop goes on, so later rows
                        // are still written.
                        if (!bRes)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            // zapisany wiersz dostaje swój Id: ponowne OK po błędzie go nie powieli
                            DR[StringTable.Get(1875784345)] = MsSqlU.ExeComToInt("SELECT @@IDENTITY");
                        }
                    }
                    else
                    {
                        // Stored rows only have their name updated, matched by the id in the
                        // hidden column.
                        string sSQL =
                            StringTable.Get(1875787376) + eTabl.Zest_Iwb_Wyciagi +
                            " SET " + ColumnNames.ProductColumns.TwNazwa + "=" + ValueConverter.s(DR[ColumnNames.GetName(ColumnNames.ProductColumns.TwNazwa)]) +
                            " WHERE " + ColumnNames.ProductColumns.TwId + "=" + DR[StringTable.Get(1875784345)];
                        bool bRes = MsSqlU.ExeCom(sSQL);

                        if (!bRes)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The exception stops the loop part-way, so rows before it are already written and the
            // rest are not.
            MsgU.ErrorStandart(ex.Message);
            e.Cancel = true;
        }
    }
    #endregion
    #endregion
}
