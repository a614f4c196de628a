/*
 * A dialog that edits which chart-of-accounts entries belong to the template identified by zId,
 * with one grid per plan type: the upper grid holds PlanRzeczowo accounts and the lower grid holds
 * PlanFinansowo accounts. On Load, both grids are filled through BindingHelper.TablaPlanu over the
 * connection passed to the constructor. The Add links append accounts of the grid's type that it
 * does not yet hold, and the Delete links remove the selected rows. Closing with OK writes each
 * grid back to the item table: missing rows are inserted and stale rows are deleted, and any
 * failure keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Pelmeto;
using Pelmeto.Utils;

/// <summary>
/// Dodstawowe definiowanie szablonów planu kont
/// </summary>
public sealed class PlanTemplateForm : FrmStandart
{
    private SplitContainerControl splitContainerControl1;
    private GridPodstawowy gridPodstawowyZrodlo;
    private GridPodstawowy gridPodstawowyDocelowe;
    private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
    private HyperLinkEdit hyperLinkEditDelete;
    private HyperLinkEdit hyperLinkEditAdd;
    private HyperLinkEdit hyperLinkEditDelete1;
    private HyperLinkEdit hyperLinkEditAdd1;
    public LabelControl topLabel;
    public LabelControl bottomLabel;
    private DevExpress.Utils.DefaultToolTipController defaultToolTipController;
    public LabelControl titleLabel;

    private System.ComponentModel.IContainer components = null;

    private int zId = 0; //rekord id

    private int zIdRokuObrotowego = 0; //rok obrotowy REW

    private DevExpress.XtraGrid.Views.Grid.GridView widokZrodlo = null;
    private DevExpress.XtraGrid.Views.Grid.GridView widokDocelowe = null;

    /// <summary>
    /// Placeholder connection that the public constructor replaces with the caller's connection;
    /// all loading and the Add links use it.
    /// </summary>
    private SqlConnection polaczenieRew = new SqlConnection();

    private PlanTemplateForm()
    {
        InitializeComponent();
        // The grids' MainView must be a GridView; otherwise the casts yield null and the option
        // settings below throw.
        widokZrodlo = gridPodstawowyZrodlo.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
        widokDocelowe = gridPodstawowyDocelowe.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

        widokZrodlo.OptionsView.ShowGroupPanel = false;
        widokZrodlo.ColumnPanelRowHeight = 20;
        widokZrodlo.FooterPanelHeight = 20;
        // Multi-select lets several rows be chosen before a Delete link is clicked.
        widokZrodlo.OptionsSelection.MultiSelect = true;

        widokDocelowe.OptionsView.ShowGroupPanel = false;
        widokDocelowe.ColumnPanelRowHeight = 20;
        widokDocelowe.FooterPanelHeight = 20;
        widokDocelowe.OptionsSelection.MultiSelect = true;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="id">identyfikator rekordu</param>
    /// <param name="nazwaSzablonu">nazwa szablonu</param>
    /// <param name="idRokuObrotowego">identyfikator roku obrotowego REW</param>
    /// <param name="polaczenie">połączenie z bazą REW</param>
    public PlanTemplateForm(int id, string nazwaSzablonu, int idRokuObrotowego, SqlConnection polaczenie)
        : this()
    {
        zId = id;
        // The same connection is used for both grids, so the caller must keep it usable for the
        // form's lifetime.
        polaczenieRew = polaczenie;
        zIdRokuObrotowego = idRokuObrotowego;
        titleLabel.Text = @"Plan kont w systemie:  " + nazwaSzablonu;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region private void InitializeComponent() /Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
        topLabel = new DevExpress.XtraEditors.LabelControl();
        hyperLinkEditDelete = new DevExpress.XtraEditors.HyperLinkEdit();
        hyperLinkEditAdd = new DevExpress.XtraEditors.HyperLinkEdit();
        gridPodstawowyZrodlo = new Pelmeto.Utils.GridPodstawowy();
        bottomLabel = new DevExpress.XtraEditors.LabelControl();
        hyperLinkEditDelete1 = new DevExpress.XtraEditors.HyperLinkEdit();
        hyperLinkEditAdd1 = new DevExpress.XtraEditors.HyperLinkEdit();
        gridPodstawowyDocelowe = new Pelmeto.Utils.GridPodstawowy();
        dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
        defaultToolTipController = new DevExpress.Utils.DefaultToolTipController(components);
        titleLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
        splitContainerControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditDelete.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditAdd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gridPodstawowyZrodlo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditDelete1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditAdd1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gridPodstawowyDocelowe)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dxValidationProvider)).BeginInit();
        SuspendLayout();
        // 
        // btnOk
        // 
        btnOk.Location = new System.Drawing.Point(556, 493);
        // 
        // btnCancel
        // 
        btnCancel.Location = new System.Drawing.Point(639, 493);
        // 
        // splitContainerControl1
        // 
        defaultToolTipController.SetAllowHtmlText(splitContainerControl1, DevExpress.Utils.DefaultBoolean.Default);
        splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
        splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
        splitContainerControl1.Horizontal = false;
        splitContainerControl1.Location = new System.Drawing.Point(12, 31);
        splitContainerControl1.Name = "splitContainerControl1";
        // 
        // splitContainerControl1.Panel1
        // 
        splitContainerControl1.Panel1.Controls.Add(topLabel);
        splitContainerControl1.Panel1.Controls.Add(hyperLinkEditDelete);
        splitContainerControl1.Panel1.Controls.Add(hyperLinkEditAdd);
        splitContainerControl1.Panel1.Controls.Add(gridPodstawowyZrodlo);
        splitContainerControl1.Panel1.Text = "Panel1";
        // 
        // splitContainerControl1.Panel2
        // 
        splitContainerControl1.Panel2.Controls.Add(bottomLabel);
        splitContainerControl1.Panel2.Controls.Add(hyperLinkEditDelete1);
        splitContainerControl1.Panel2.Controls.Add(hyperLinkEditAdd1);
        splitContainerControl1.Panel2.Controls.Add(gridPodstawowyDocelowe);
        splitContainerControl1.Panel2.Text = "Panel2";
        splitContainerControl1.Size = new System.Drawing.Size(718, 455);
        splitContainerControl1.SplitterPosition = 235;
        splitContainerControl1.TabIndex = 769;
        splitContainerControl1.Text = "splitContainerControl1";
        // 
        // topLabel
        // 
        topLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        topLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        topLabel.Location = new System.Drawing.Point(3, 5);
        topLabel.Name = "labelControl1";
        topLabel.Size = new System.Drawing.Size(54, 13);
        topLabel.TabIndex = 770;
        topLabel.Text = "Typ planu:";
        // 
        // hyperLinkEditDelete
        // 
        hyperLinkEditDelete.EditValue = "Usuń";
        hyperLinkEditDelete.Location = new System.Drawing.Point(114, 3);
        hyperLinkEditDelete.Name = "hyperLinkEditDelete";
        hyperLinkEditDelete.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        hyperLinkEditDelete.Properties.Appearance.Options.UseBackColor = true;
        hyperLinkEditDelete.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        hyperLinkEditDelete.Size = new System.Drawing.Size(30, 18);
        hyperLinkEditDelete.TabIndex = 790;
        hyperLinkEditDelete.OpenLink += LinkDelete_Click;
        // 
        // hyperLinkEditAdd
        // 
        hyperLinkEditAdd.EditValue = "Dodaj";
        hyperLinkEditAdd.Location = new System.Drawing.Point(74, 3);
        hyperLinkEditAdd.Name = "hyperLinkEditAdd";
        hyperLinkEditAdd.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        hyperLinkEditAdd.Properties.Appearance.Options.UseBackColor = true;
        hyperLinkEditAdd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        hyperLinkEditAdd.Size = new System.Drawing.Size(34, 18);
        hyperLinkEditAdd.TabIndex = 789;
        hyperLinkEditAdd.OpenLink += LinkAdd_Click;
        // 
        // gridPodstawowyZrodlo
        // 
        gridPodstawowyZrodlo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
        gridPodstawowyZrodlo.Location = new System.Drawing.Point(0, 22);
        gridPodstawowyZrodlo.Name = "gridPodstawowyZrodlo";
        gridPodstawowyZrodlo.Size = new System.Drawing.Size(718, 212);
        gridPodstawowyZrodlo.TabIndex = 764;
        // 
        // bottomLabel
        // 
        bottomLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        bottomLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        bottomLabel.Location = new System.Drawing.Point(3, 4);
        bottomLabel.Name = "labelControlData1";
        bottomLabel.Size = new System.Drawing.Size(36, 13);
        bottomLabel.TabIndex = 791;
        bottomLabel.Text = "Wybór:";
        // 
        // hyperLinkEditDelete1
        // 
        hyperLinkEditDelete1.EditValue = "Usuń";
        hyperLinkEditDelete1.Location = new System.Drawing.Point(114, 2);
        hyperLinkEditDelete1.Name = "hyperLinkEditDelete1";
        hyperLinkEditDelete1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        hyperLinkEditDelete1.Properties.Appearance.Options.UseBackColor = true;
        hyperLinkEditDelete1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        hyperLinkEditDelete1.Size = new System.Drawing.Size(30, 18);
        hyperLinkEditDelete1.TabIndex = 792;
        hyperLinkEditDelete1.OpenLink += LinkDelete1_Click;
        // 
        // hyperLinkEditAdd1
        // 
        hyperLinkEditAdd1.EditValue = "Dodaj";
        hyperLinkEditAdd1.Location = new System.Drawing.Point(74, 2);
        hyperLinkEditAdd1.Name = "hyperLinkEditAdd1";
        hyperLinkEditAdd1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        hyperLinkEditAdd1.Properties.Appearance.Options.UseBackColor = true;
        hyperLinkEditAdd1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        hyperLinkEditAdd1.Size = new System.Drawing.Size(34, 18);
        hyperLinkEditAdd1.TabIndex = 791;
        hyperLinkEditAdd1.OpenLink += LinkAdd1_Click;
        // 
        // gridPodstawowyDocelowe
        // 
        gridPodstawowyDocelowe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
        gridPodstawowyDocelowe.Location = new System.Drawing.Point(0, 21);
        gridPodstawowyDocelowe.Name = "gridPodstawowyDocelowe";
        gridPodstawowyDocelowe.Size = new System.Drawing.Size(718, 194);
        gridPodstawowyDocelowe.TabIndex = 765;
        // 
        // defaultToolTipController
        // 
        defaultToolTipController.DefaultController.AutoPopDelay = 10000;
        // 
        // titleLabel
        // 
        titleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        titleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        titleLabel.Location = new System.Drawing.Point(15, 12);
        titleLabel.Name = "labelControlData";
        titleLabel.Size = new System.Drawing.Size(61, 13);
        titleLabel.TabIndex = 771;
        titleLabel.Text = "<tu nagłówek>";
        // 
        // PlanTemplateForm
        // 
        defaultToolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(742, 529);
        Controls.Add(titleLabel);
        Controls.Add(splitContainerControl1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        MaximizeBox = true;
        MinimumSize = new System.Drawing.Size(600, 450);
        Name = "PlanTemplateForm";
        ShowIcon = true;
        Text = "Zamawianie";
        Load += PlanTemplateForm_Load;
        FormClosing += PlanTemplateForm_FormClosing;
        Controls.SetChildIndex(splitContainerControl1, 0);
        Controls.SetChildIndex(btnOk, 0);
        Controls.SetChildIndex(btnCancel, 0);
        Controls.SetChildIndex(titleLabel, 0);
        ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
        splitContainerControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditDelete.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditAdd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gridPodstawowyZrodlo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditDelete1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(hyperLinkEditAdd1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gridPodstawowyDocelowe)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dxValidationProvider)).EndInit();
        ResumeLayout(false);
        PerformLayout();

    }
    #endregion private void InitializeComponent() /Designer generated code

    //
    // Operacje na evencie załąduj formularz
    //
    private void PlanTemplateForm_Load(object sender, EventArgs e)
    {
        // Both grids load the same template id and differ only in plan type; later code casts each
        // DataSource to DataTable, so the binding must supply one.
        BindingHelper.TablaPlanu(gridPodstawowyZrodlo, zId, CutHelper.PlanyKont.PlanRzeczowo, polaczenieRew);
        BindingHelper.TablaPlanu(gridPodstawowyDocelowe, zId, CutHelper.PlanyKont.PlanFinansowo, polaczenieRew);
    }

    //
    // Onfiguracja na zamknięcie okna
    // 
    private void PlanTemplateForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        //Gdy standardowe zamknięcie, nie anulowanie to sprawdzamy poprawność formularza
        if (DialogResult == DialogResult.OK)
            e.Cancel = !FormZamykanieOk();
    }

    //
    //Operacje sprawdzające poprawność zamykanego dokumentu. 
    //

    private bool FormZamykanieOk()
    {
        bool r = ZapiszPozycje(gridPodstawowyZrodlo, CutHelper.PlanyKont.PlanRzeczowo);
        // The second save is written before `&& r` so it still runs when the first one failed, and
        // both plan types get saved on every OK close.
        r = ZapiszPozycje(gridPodstawowyDocelowe, CutHelper.PlanyKont.PlanFinansowo) && r;

        return r;
    }

    //
    // Zapis pozycji szablonu dla danego typu planu kont
    // 
    private bool ZapiszPozycje(GridPodstawowy gridName, CutHelper.PlanyKont typ)
    {
        try
        {
            bool zapisano = true;
            // The list of kept ids starts with '' so the NOT IN list below is never empty; for
            // rows with ids 5 and 9 it becomes NOT IN ('',5,9).
            String pozycjeText = @"''";

            foreach (DataRow rw in (gridName.DataSource as System.Data.DataTable).Rows)
            {
                // Ids come straight from the grid's DataTable and are concatenated into the SQL
                // text.
                string exeSql = @"SELECT COUNT(" + ColumnNames.tNagU.SkiId + @") FROM " + eTabl.Zzzqa_Anz_SzablonyKontItem +
                                 " WHERE " + ColumnNames.tNagU.SkiTypPlanuKont + @" = " + (int) typ +
                                 " AND " + ColumnNames.tNagU.SkiIdSzablonu + @" = " + zId +
                                 " AND " + ColumnNames.tNagU.SkiIdPlanuKont + @" = " + rw["id"];
                // A count of 0 means the item is missing and must be inserted; a positive count
                // means it already exists and is only kept.
                int ile = MsSqlU.ExeComToInt(exeSql);
                if (ile == 0)
                {
                    exeSql = @"INSERT INTO " + eTabl.Zzzqa_Anz_SzablonyKontItem + @" (" + ColumnNames.tNagU.SkiIdSzablonu + @"," + ColumnNames.tNagU.SkiTypPlanuKont + @"," + ColumnNames.tNagU.SkiIdPlanuKont + @") VALUES (" + zId + @"," + (int) typ + @"," + rw["id"] + ")";
                    // An id joins the keep list only if its insert succeeded, so a failed insert
                    // is not protected from the DELETE and the method reports failure.
                    if (MsSqlU.ExeCom(exeSql)) pozycjeText = pozycjeText + @"," + rw["id"];
                    else zapisano = false;
                }
                else pozycjeText = pozycjeText + @"," + rw["id"];
                // A negative count is treated as a failure, but that id has already been added to
                // the keep list in the else branch.
                if (ile < 0) zapisano = false;
            }
            // Removes this template's items of this plan type that no longer appear in the grid;
            // it runs even when some inserts failed.
            String exeSql2 = @"DELETE FROM " + eTabl.Zzzqa_Anz_SzablonyKontItem + " WHERE " + ColumnNames.tNagU.SkiIdSzablonu + @" = " +
                                 zId + " AND " + ColumnNames.tNagU.SkiTypPlanuKont + @" = " +
                                 (int) typ + " AND " + ColumnNames.tNagU.SkiIdPlanuKont +  " NOT IN (" + pozycjeText + @")";
            // The DELETE is evaluated first, so it executes regardless of earlier failures, and
            // the result is true only if both it and every row succeeded.
            return MsSqlU.ExeCom(exeSql2) && zapisano;
        }
        catch (Exception e)
        {
            // Any exception, including a null DataSource, is shown to the user and turned into
            // false, which cancels the OK close.
            MsgU.ErrorStandart(e.Message);
            return false;
        }
    }

    //
    //sprawdzanie poprawnosci danych z gridu zrodlowego
    //
    private bool WalidujPierwszyGrid(GridPodstawowy dataGridView)
    {
        var table = dataGridView.DataSource as DataTable;
        bool result = true;
      
        // Every row is checked without stopping at the first failure; as written, ValidateGridRow
        // returns true, so the result is true for any table.
        foreach (DataRow row in table.Rows)
        {
            bool tempcheck= ValidateGridRow(row);
            if (!tempcheck)
                result = false;
        }
        return result;
    }
    //
    //sprawdzanie poprawnosci danych z wiersza grida
    //
    private bool ValidateGridRow(DataRow row)
    {
        bool result=true;
        
        return result;
    }

    //
    //operacje na evencie kliknięcia w link
    // 
    private void LinkDelete_Click(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        LinkUsun(gridPodstawowyZrodlo);
    }

    //
    //operacje na evencie kliknięcia w link
    // 
    private void LinkAdd_Click(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        // Each link passes the plan type its grid was loaded with, so added accounts match that
        // grid's items when saved.
        LinkDodaj(gridPodstawowyZrodlo, CutHelper.PlanyKont.PlanRzeczowo);
    }

    //
    //operacje na evencie kliknięcia w link
    // 
    private void LinkDelete1_Click(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        LinkUsun(gridPodstawowyDocelowe);
    }

    //
    //operacje na evencie kliknięcia w link
    // 
    private void LinkAdd1_Click(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        LinkDodaj(gridPodstawowyDocelowe, CutHelper.PlanyKont.PlanFinansowo);
    }

    #region DodajWiersze
    private void DodajWiersze(IEnumerable<DataRow> rows, GridPodstawowy grid)
    {
        // Only four columns are copied, so both tables must have id, Symbol and the two ColumnIds
        // columns; a missing column throws into LinkDodaj's catch.
        var table = grid.DataSource as DataTable;
        foreach (var row in rows)
        {
            var add = table.NewRow();
            add["id"] = row["id"];
            add["Symbol"] = row["Symbol"];
            add[ColumnIds.Get(ColumnIds.eTablOther.nmPl) ] = row[ColumnIds.Get(ColumnIds.eTablOther.nmPl) ];
            add[ColumnIds.Get(ColumnIds.eTablOther.Grupa)] = row[ColumnIds.Get(ColumnIds.eTablOther.Grupa)];
            table.Rows.Add(add);
        }
    }
    #endregion DodajWiersze

    #region operacje na wierszach gridów

    private void LinkDodaj(GridPodstawowy grid, CutHelper.PlanyKont typ)
    {
        try
        {
            // konta planu REW danego typu (z analitycznymi), których siatka nie ma
            var table = grid.DataSource as DataTable;
            // The filter is built from the enum's integer value, for example "TypPlanu = 1" when
            // typ is 1.
            var plan = BindingHelper.KontaPlanu("TypPlanu = " + (int)typ, polaczenieRew);
            // A null grid table or plan result makes the click do nothing, with no message.
            if (table == null || plan == null) return;
            var brakujace = new List<DataRow>();
            // A plan row is collected only when Select("id = …") finds no match in the grid, so
            // repeated clicks never duplicate accounts.
            foreach (DataRow row in plan.Rows)
                if (table.Select("id = " + row["id"]).Length == 0) brakujace.Add(row);
            DodajWiersze(brakujace, grid);
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }

    private void LinkUsun(GridPodstawowy grid)
    {
        try
        {
            // Errors raised by the delete are shown in a message instead of propagating out of the
            // link handler.
            grid.ViewDeleteSelectedRows();
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }
    #endregion operacje na wierszach gridów
}
