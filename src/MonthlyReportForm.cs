/*
 * Builds a scrollable report window for one turnover year and one template, with five stacked
 * grids that each get one decimal column per month. The two template grids, gridPokaz_ and
 * gridPokaz3, are loaded through BindingHelper. gridUzupelnij then fills their month cells with
 * one database query per row and month, and records shadow Boolean flags that the RowCellStyle
 * handlers use to paint cells red. The Kredyt pass also fills the status grid, the four-row grid
 * and the three-row grid, and part of that comes from the Rachunek grid's footer sums. The load
 * handler then adds a yearly total column to every grid, stacks the grids vertically and sizes the
 * scroll bars; the link in the top bar prints all five tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Pelmeto;
using Pelmeto.Utils;

public sealed class MonthlyReportForm : FrmStandart
{
 #region Publiczne
	
 #endregion
 #region  		Prywatne
	/// <summary>
	/// Main view of gridPokaz, whose three fixed rows get month values only in the Kredyt pass of
	/// gridUzupelnij.
	/// </summary>
	GridView viewWploty;
	GridView viewWyplaty;
	GridView viewKredyty;
	/// <summary>
	/// Main view of gridPokaz_; its cell colours come from dtDaneRachunku.
	/// </summary>
	GridView viewRplaty;
	/// <summary>
	/// Main view of gridPokaz1; row 0 of its table is built from the footer sums of viewRplaty and
	/// viewKredyty.
	/// </summary>
	GridView ViewStatus;
	Int32 _IdSzablonu = 0;
	/// <summary>
	/// Flag table kept parallel to gridPokaz3's data: row r matches data row r. It has three
	/// unnamed placeholder columns and then one Boolean column per month. The handlers use the grid
	/// column's AbsoluteIndex directly as the column index here, so the placeholders put the first
	/// month flag at index 3.
	/// </summary>
	System.Data.DataTable dtDaneKredytu = new System.Data.DataTable();
	System.Data.DataTable dtDaneRachunku = new System.Data.DataTable();
	/// <summary>
	/// Replaced in the constructor by the caller's connection, which every query in this form uses.
	/// </summary>
	SqlConnection sqlCon = new SqlConnection();
	/// <summary>
	/// Year id that is concatenated into the year query and into every per-row month query.
	/// </summary>
	Int32 _IdRokuObrotowego = 0;
	/// <summary>
	/// Caches each grid's main view, which must be a GridView because the "as" casts are used
	/// without a null check. It gives the views a shared look and hooks cell styling on the two
	/// template views. It then widens every grid to 1248 px so the month columns fit, and lets the
	/// scroll bars handle overflow.
	/// </summary>
	public MonthlyReportForm(Int32 idSzablonu, Int32 idRokuObrotowego, SqlConnection sqlCon)
	{
		InitializeComponent();
		
		this.viewWploty = gridPokaz.MainView as GridView;
		this.viewWyplaty = gridPokaz2.MainView as GridView;
		this.viewKredyty = gridPokaz3.MainView as GridView;
		this.viewRplaty = gridPokaz_.MainView as GridView;
		this.ViewStatus = gridPokaz1.MainView as GridView;
		
		this.viewWploty.OptionsView.ShowGroupPanel = false;
		this.viewWploty.ColumnPanelRowHeight = 20;
		this.viewWploty.FooterPanelHeight = 20;
		this.viewWploty.OptionsSelection.MultiSelect = true;
		
		this.viewWyplaty.OptionsView.ShowGroupPanel = false;
		this.viewWyplaty.ColumnPanelRowHeight = 20;
		this.viewWyplaty.FooterPanelHeight = 20;
		this.viewWyplaty.OptionsSelection.MultiSelect = true;
		
		
		this.viewKredyty.OptionsView.ShowGroupPanel = false;
		this.viewKredyty.ColumnPanelRowHeight = 20;
		this.viewKredyty.FooterPanelHeight = 20;
		this.viewKredyty.OptionsSelection.MultiSelect = true;
		// Only the two template views get styling, since only they have flag tables.
		this.viewKredyty.RowCellStyle += new RowCellStyleEventHandler(viewKredyty_RowCellStyle);
		
		this.viewRplaty.OptionsView.ShowGroupPanel = false;
		this.viewRplaty.ColumnPanelRowHeight = 20;
		this.viewRplaty.FooterPanelHeight = 20;
		this.viewRplaty.OptionsSelection.MultiSelect = true;
		this.viewRplaty.RowCellStyle += new RowCellStyleEventHandler(viewRplaty_RowCellStyle);
		
		this.ViewStatus.OptionsView.ShowGroupPanel = false;
		this.ViewStatus.ColumnPanelRowHeight = 20;
		this.ViewStatus.FooterPanelHeight = 20;
		this.ViewStatus.OptionsSelection.MultiSelect = true;
		
		this._IdSzablonu = idSzablonu;
		this.sqlCon = sqlCon;
		
		this._IdRokuObrotowego = idRokuObrotowego;			
		
		// Shared grid width; the form is laid out at 784 px, so the inner panel overflows and
		// horizontal scrolling takes over.
		Int32 szerokosc = 1248;
		
		this.gridPokaz.Width  = szerokosc;
		this.gridPokaz1.Width = szerokosc;
		this.gridPokaz_.Width = szerokosc;			
		this.gridPokaz2.Width = szerokosc;
		this.gridPokaz3.Width = szerokosc;
		
		// The extra 20 px goes into the width that panelControl2_Resize compares against the
		// form's width.
		panelControl2.Width = szerokosc +20;
	}
	/// <summary>
	/// Releases the designer container, if any, before the base form is disposed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout. The Top values set here are only initial, because MonthlyReportForm_Load
	/// restacks the labels and grids from their real heights. Control names, texts and the font
	/// family come from StringTable.
	/// </summary>
	void InitializeComponent()
	{
        this.TitleLabel = new LabelControl();
        this.MonthLabel = new LabelControl();
        this.gridPokaz = new GridPodstawowy();
        this.gridPokaz2 = new GridPodstawowy();
        this.gridPokaz3 = new GridPodstawowy();
        this.gridPokaz_ = new GridPodstawowy();
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
        this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar();
        this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
        this.BalanceLabel = new LabelControl();
        this.PlanLabel = new LabelControl();
        this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
        this.ConnectionLabel = new LabelControl();
        this.YearLabel = new LabelControl();
        this.PeriodLabel = new LabelControl();
        this.ValueLabel = new LabelControl();
        this.SeparatorLabel = new LabelControl();
        this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
        this.SectionTitleLabel = new LabelControl();
        this.gridPokaz1 = new GridPodstawowy();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz_)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
        this.panelControl2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
        this.panelControl3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz1)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Location = new System.Drawing.Point(613, 576);
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(696, 576);
        // 
        // TitleLabel
        // 
        this.TitleLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.TitleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.TitleLabel.Location = new System.Drawing.Point(1, 4);
        this.TitleLabel.Name = StringTable.Get(1875773758);
        this.TitleLabel.Size = new System.Drawing.Size(54, 13);
        this.TitleLabel.TabIndex = 770;
        this.TitleLabel.Text = StringTable.Get(1875784573);
        // 
        // MonthLabel
        // 
        this.MonthLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.MonthLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.MonthLabel.Location = new System.Drawing.Point(1, 119);
        this.MonthLabel.Name = StringTable.Get(1875773707);
        this.MonthLabel.Size = new System.Drawing.Size(36, 13);
        this.MonthLabel.TabIndex = 791;
        this.MonthLabel.Text = StringTable.Get(1875784696);
        // 
        // gridPokaz
        // 
        this.gridPokaz.Location = new System.Drawing.Point(1, 455);
        this.gridPokaz.Name = StringTable.Get(1875773723);
        this.gridPokaz.Size = new System.Drawing.Size(771, 63);
        this.gridPokaz.TabIndex = 793;
        // 
        // gridPokaz2
        // 
        this.gridPokaz2.Location = new System.Drawing.Point(1, 324);
        this.gridPokaz2.Name = StringTable.Get(1875773801);
        this.gridPokaz2.Size = new System.Drawing.Size(771, 106);
        this.gridPokaz2.TabIndex = 792;
        // 
        // gridPokaz3
        // 
        this.gridPokaz3.Location = new System.Drawing.Point(1, 138);
        this.gridPokaz3.Name = StringTable.Get(1875784249);
        this.gridPokaz3.Size = new System.Drawing.Size(771, 61);
        this.gridPokaz3.TabIndex = 765;
        // 
        // gridPokaz_
        // 
        this.gridPokaz_.Location = new System.Drawing.Point(1, 23);
        this.gridPokaz_.Name = StringTable.Get(1875784592);
        this.gridPokaz_.Size = new System.Drawing.Size(771, 90);
        this.gridPokaz_.TabIndex = 764;
        // 
        // panelControl1
        // 
        this.panelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl1.Controls.Add(this.hScrollBar1);
        this.panelControl1.Controls.Add(this.vScrollBar1);
        this.panelControl1.Controls.Add(this.panelControl2);
        this.panelControl1.Location = new System.Drawing.Point(0, 26);
        this.panelControl1.Margin = new System.Windows.Forms.Padding(0);
        this.panelControl1.Name = StringTable.Get(1875773819);
        this.panelControl1.Size = new System.Drawing.Size(784, 541);
        this.panelControl1.TabIndex = 796;
        // 
        // hScrollBar1
        // 
        this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.hScrollBar1.Location = new System.Drawing.Point(0, 524);
        this.hScrollBar1.Name = StringTable.Get(1875773783);
        this.hScrollBar1.Size = new System.Drawing.Size(767, 17);
        this.hScrollBar1.TabIndex = 799;
        this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
        // 
        // vScrollBar1
        // 
        this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
        this.vScrollBar1.Location = new System.Drawing.Point(767, 0);
        this.vScrollBar1.Name = StringTable.Get(1875773857);
        this.vScrollBar1.Size = new System.Drawing.Size(17, 541);
        this.vScrollBar1.TabIndex = 796;
        this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
        // 
        // panelControl2
        // 
        this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl2.Controls.Add(this.SectionTitleLabel);
        this.panelControl2.Controls.Add(this.gridPokaz1);
        this.panelControl2.Controls.Add(this.BalanceLabel);
        this.panelControl2.Controls.Add(this.gridPokaz);
        this.panelControl2.Controls.Add(this.TitleLabel);
        this.panelControl2.Controls.Add(this.PlanLabel);
        this.panelControl2.Controls.Add(this.gridPokaz2);
        this.panelControl2.Controls.Add(this.gridPokaz_);
        this.panelControl2.Controls.Add(this.MonthLabel);
        this.panelControl2.Controls.Add(this.gridPokaz3);
        this.panelControl2.Location = new System.Drawing.Point(2, 0);
        this.panelControl2.Name = StringTable.Get(1875773875);
        this.panelControl2.Size = new System.Drawing.Size(775, 530);
        this.panelControl2.TabIndex = 798;
        // 
        // BalanceLabel
        // 
        this.BalanceLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.BalanceLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.BalanceLabel.Location = new System.Drawing.Point(0, 436);
        this.BalanceLabel.Name = StringTable.Get(1875773827);
        this.BalanceLabel.Size = new System.Drawing.Size(65, 13);
        this.BalanceLabel.TabIndex = 796;
        this.BalanceLabel.Text = StringTable.Get(1875773855);
        // 
        // PlanLabel
        // 
        this.PlanLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.PlanLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.PlanLabel.Location = new System.Drawing.Point(1, 305);
        this.PlanLabel.Name = StringTable.Get(1875773928);
        this.PlanLabel.Size = new System.Drawing.Size(101, 13);
        this.PlanLabel.TabIndex = 795;
        this.PlanLabel.Text = StringTable.Get(1875773890);
        // 
        // panelControl3
        // 
        this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl3.Controls.Add(this.ConnectionLabel);
        this.panelControl3.Controls.Add(this.YearLabel);
        this.panelControl3.Controls.Add(this.PeriodLabel);
        this.panelControl3.Controls.Add(this.ValueLabel);
        this.panelControl3.Controls.Add(this.SeparatorLabel);
        this.panelControl3.Controls.Add(this.hyperLinkEdit1);
        this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControl3.Location = new System.Drawing.Point(0, 0);
        this.panelControl3.Name = StringTable.Get(1875783415);
        this.panelControl3.Size = new System.Drawing.Size(784, 25);
        this.panelControl3.TabIndex = 797;
        // 
        // ConnectionLabel
        // 
        this.ConnectionLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.ConnectionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.ConnectionLabel.Location = new System.Drawing.Point(301, 7);
        this.ConnectionLabel.Name = StringTable.Get(1875773477);
        this.ConnectionLabel.Size = new System.Drawing.Size(54, 13);
        this.ConnectionLabel.TabIndex = 801;
        this.ConnectionLabel.Text = StringTable.Get(1875784573);
        // 
        // YearLabel
        // 
        this.YearLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.YearLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.YearLabel.Location = new System.Drawing.Point(141, 7);
        this.YearLabel.Name = StringTable.Get(1875773483);
        this.YearLabel.Size = new System.Drawing.Size(28, 13);
        this.YearLabel.TabIndex = 800;
        this.YearLabel.Text = StringTable.Get(1875773446);
        // 
        // PeriodLabel
        // 
        this.PeriodLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.PeriodLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.PeriodLabel.Location = new System.Drawing.Point(64, 7);
        this.PeriodLabel.Name = StringTable.Get(1875772572);
        this.PeriodLabel.Size = new System.Drawing.Size(71, 13);
        this.PeriodLabel.TabIndex = 799;
        this.PeriodLabel.Text = StringTable.Get(1875773451);
        // 
        // ValueLabel
        // 
        this.ValueLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.ValueLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.ValueLabel.Location = new System.Drawing.Point(233, 7);
        this.ValueLabel.Name = StringTable.Get(1875773543);
        this.ValueLabel.Size = new System.Drawing.Size(62, 13);
        this.ValueLabel.TabIndex = 798;
        this.ValueLabel.Text = StringTable.Get(1875784573);
        // 
        // SeparatorLabel
        // 
        this.SeparatorLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.SeparatorLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.SeparatorLabel.Location = new System.Drawing.Point(185, 7);
        this.SeparatorLabel.Name = StringTable.Get(1875784113);
        this.SeparatorLabel.Size = new System.Drawing.Size(42, 13);
        this.SeparatorLabel.TabIndex = 797;
        this.SeparatorLabel.Text = StringTable.Get(1875773558);
        // 
        // hyperLinkEdit1
        // 
        this.hyperLinkEdit1.EditValue = StringTable.Get(1875782042);
        this.hyperLinkEdit1.Location = new System.Drawing.Point(10, 5);
        this.hyperLinkEdit1.Name = StringTable.Get(1875782121);
        this.hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
        this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.hyperLinkEdit1.Size = new System.Drawing.Size(37, 18);
        this.hyperLinkEdit1.TabIndex = 794;
        this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
        // 
        // SectionTitleLabel
        // 
        this.SectionTitleLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1875784466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.SectionTitleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.SectionTitleLabel.Location = new System.Drawing.Point(1, 205);
        this.SectionTitleLabel.Name = StringTable.Get(1875773511);
        this.SectionTitleLabel.Size = new System.Drawing.Size(85, 13);
        this.SectionTitleLabel.TabIndex = 798;
        this.SectionTitleLabel.Text = StringTable.Get(1875773521);
        // 
        // gridPokaz1
        // 
        this.gridPokaz1.Location = new System.Drawing.Point(1, 222);
        this.gridPokaz1.Name = StringTable.Get(1875773614);
        this.gridPokaz1.Size = new System.Drawing.Size(771, 77);
        this.gridPokaz1.TabIndex = 797;
        // 
        // MonthlyReportForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(784, 612);
        this.Controls.Add(this.panelControl3);
        this.Controls.Add(this.panelControl1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.MaximizeBox = true;
        this.MinimumSize = new System.Drawing.Size(600, 450);
        this.Name = StringTable.Get(1875773627);
        this.Text = StringTable.Get(1875773599);
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Load += new System.EventHandler(this.MonthlyReportForm_Load);
        this.Resize += new System.EventHandler(this.panelControl2_Resize);
        this.Controls.SetChildIndex(this.panelControl1, 0);
        this.Controls.SetChildIndex(this.panelControl3, 0);
        this.Controls.SetChildIndex(this.btnOk, 0);
        this.Controls.SetChildIndex(this.btnCancel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz_)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
        this.panelControl2.ResumeLayout(false);
        this.panelControl2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
        this.panelControl3.ResumeLayout(false);
        this.panelControl3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridPokaz1)).EndInit();
        this.ResumeLayout(false);
	}
	#region
    public LabelControl TitleLabel;
    public LabelControl MonthLabel;
    private GridPodstawowy gridPokaz;
    private GridPodstawowy gridPokaz2;
    private GridPodstawowy gridPokaz3;
    private GridPodstawowy gridPokaz_;
    private PanelControl panelControl1;
    private VScrollBar vScrollBar1;
    public LabelControl BalanceLabel;
    public LabelControl PlanLabel;
    private HyperLinkEdit hyperLinkEdit1;
    private PanelControl panelControl2;
    private PanelControl panelControl3;
    private HScrollBar hScrollBar1;
    /// <summary>
    /// Holds the year's name from the load query and is passed to MonthlyPrintReport.
    /// </summary>
    public LabelControl YearLabel;
    public LabelControl PeriodLabel;
    /// <summary>
    /// Filled from a single-value query; its right edge is where ConnectionLabel is placed.
    /// </summary>
    public LabelControl ValueLabel;
    public LabelControl SeparatorLabel;
    public LabelControl ConnectionLabel;
    public LabelControl SectionTitleLabel;
    private GridPodstawowy gridPokaz1;
    /// <summary>
    /// Stays null unless designer components are added, which is why Dispose checks it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
	#endregion
 #endregion
 #region  Event Handler:
	/// <summary>
	/// Paints a cell red when its flag in dtDaneRachunku is false, meaning the month's wplyn was
	/// zero or no row came back, since flags default to false.
	/// </summary>
	void viewRplaty_RowCellStyle(object sender, RowCellStyleEventArgs e)
	{
		try
		{
			// Negative handles are not data rows and have no flag row.
			if (e.RowHandle >= 0)
			{
				// Maps the visible handle to the source row so sorting keeps flags aligned. For
				// example, handle 2 showing source row 5 in column 4 reads
				// dtDaneRachunku.Rows[5][4]. Only columns 3 to 14 are checked, which is the
				// twelve-month window, and the row-count test skips rows with no flag row.
				if (dtDaneRachunku.Rows.Count > viewRplaty.GetDataSourceRowIndex(e.RowHandle) &&  e.Column.AbsoluteIndex>2 && e.Column.AbsoluteIndex< 15  )
				{
					if (!Convert.ToBoolean(dtDaneRachunku.Rows[viewRplaty.GetDataSourceRowIndex(e.RowHandle)][e.Column.AbsoluteIndex]))
					{
	                    e.Appearance.ForeColor =System.Drawing.Color.Red;
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Errors are shown as a message instead of leaving the paint event.
			MsgU.ErrorStandart(ex.Message);
		}
	}
	/// <summary>
	/// Same scheme as viewRplaty_RowCellStyle, but on dtDaneKredytu, whose flags record a nonzero
	/// wyplyn.
	/// </summary>
	private void viewKredyty_RowCellStyle(object sender, RowCellStyleEventArgs e)
	{
		try
		{
			if (e.RowHandle >= 0)
			{
				if (dtDaneKredytu.Rows.Count > viewKredyty.GetDataSourceRowIndex(e.RowHandle) && e.Column.AbsoluteIndex > 2 && e.Column.AbsoluteIndex < 15 )
				{
					if (!Convert.ToBoolean(dtDaneKredytu.Rows[viewKredyty.GetDataSourceRowIndex(e.RowHandle)][e.Column.AbsoluteIndex]))
					{
	                    e.Appearance.ForeColor =System.Drawing.Color.Red;
					}
				}
			}
		}
		catch (Exception ex)
		{
			MsgU.ErrorStandart(ex.Message);
		}
	}
	
	/// <summary>
	/// The load order matters: the year row, then the fixed tables, then the template grids, then
	/// the flag tables, then the month columns, then the totals, and finally the layout.
	/// </summary>
	private void MonthlyReportForm_Load(object sender, EventArgs e)
	{			
		// Reads the year's start date (DATA), end date (DATAWYST) and name; dr supplies both dates
		// to every later step.
		String zapytanieBank = StringTable.Get(1875784280) + ColumnIds.TurnoverKind.DATA + StringTable.Get(1875784389) + ColumnIds.TurnoverKind.DATAWYST +
							   StringTable.Get(1875784389) + ColumnIds.TurnoverKind.NAZWA + StringTable.Get(1875784366) + ColumnIds.ItemColumns.Obroty +
							   StringTable.Get(1875784381) + ColumnIds.TurnoverKind.ID + StringTable.Get(1875784323) + _IdRokuObrotowego;
		DataRow dr = MsSqlU.ExeComToDataRow(zapytanieBank, sqlCon);
		YearLabel.Text = dr[ColumnIds.TurnoverKind.NAZWA.ToString()].ToString();
		// Single-value query whose text goes into ValueLabel.
		zapytanieBank = StringTable.Get(1875784280) + ColumnIds.AddressColumns.Nazwa + StringTable.Get(1875784366) + ColumnIds.ItemColumns.Adresy +
						StringTable.Get(1875784381) + ColumnIds.AddressColumns.Typ + StringTable.Get(1875773636) + ColumnIds.AddressColumns.Id + StringTable.Get(1875786416);
		ValueLabel.Text = MsSqlU.ExeComToString(zapytanieBank, sqlCon);
		// Shows the connection's database and server, then places the label after ValueLabel's
		// right edge plus twice its right margin.
		ConnectionLabel.Text = StringTable.Get(1875784445) + sqlCon.Database + StringTable.Get(1875773652) + sqlCon.DataSource + StringTable.Get(1875784415);
		ConnectionLabel.Left = ValueLabel.Left + ValueLabel.Width + ValueLabel.Margin.Right*2;
		
		// Three fixed text rows for the status grid; gridUzupelnij writes rows 0 to 2 of each
		// month column.
		System.Data.DataTable dt3 = new System.Data.DataTable();
		dt3.Columns.Add(StringTable.Get(1875801888), typeof(string));
		dt3.Rows.Add(StringTable.Get(1875801919));
		dt3.Rows.Add(StringTable.Get(1875801867));
		dt3.Rows.Add(StringTable.Get(1875801885));
		gridPokaz1.DataSource = dt3;
		ViewStatus.Columns[StringTable.Get(1875801888)].OptionsColumn.AllowEdit = false;
		ViewStatus.Columns[StringTable.Get(1875801888)].OptionsColumn.FixedWidth= true;
		ViewStatus.Columns[StringTable.Get(1875801888)].Width = 230;
					
		// Four fixed rows, the third of which includes the start year; gridUzupelnij fills rows 0
		// to 2 from queries and sets row 3 to row 1 minus row 2.
		System.Data.DataTable dt1 = new System.Data.DataTable();
		dt1.Columns.Add(StringTable.Get(1875801888), typeof(string));
		dt1.Rows.Add(StringTable.Get(1875801919));
		dt1.Rows.Add(StringTable.Get(1875801885));
		dt1.Rows.Add(StringTable.Get(1875801955)+((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year+StringTable.Get(1875801936));			
		dt1.Rows.Add(StringTable.Get(1875802020));
		gridPokaz2.DataSource = dt1;
		viewWyplaty.Columns[StringTable.Get(1875801888)].OptionsColumn.AllowEdit = false;
		viewWyplaty.Columns[StringTable.Get(1875801888)].OptionsColumn.FixedWidth= true;
		viewWyplaty.Columns[StringTable.Get(1875801888)].Width = 230;
		
		
		// Three fixed rows whose month values depend on the settlement mode read in gridUzupelnij.
		System.Data.DataTable dt = new System.Data.DataTable();
		dt.Columns.Add(StringTable.Get(1875801888), typeof(string));
		dt.Rows.Add(StringTable.Get(1875802013));
		dt.Rows.Add(StringTable.Get(1875802096));
		dt.Rows.Add(StringTable.Get(1875802060));
		gridPokaz.DataSource = dt;
		
		viewWploty.Columns[StringTable.Get(1875801888)].OptionsColumn.AllowEdit = false;
		viewWploty.Columns[StringTable.Get(1875801888)].OptionsColumn.FixedWidth= true;
		viewWploty.Columns[StringTable.Get(1875801888)].Width = 230;
		
		
		// After these calls both grids' DataSource values are read as DataTable below.
		BindingHelper.FillGrid(gridPokaz_, _IdSzablonu, CutHelper.GridKind.Rachunek, sqlCon);
		BindingHelper.FillGrid(gridPokaz3, _IdSzablonu, CutHelper.GridKind.Kredyt, sqlCon);
		
		// The three placeholders push the month flags to index 3, matching the AbsoluteIndex range
		// in the style handlers.
		for (Int32 i = 0; i < 3; i++)
		{
			dtDaneKredytu.Columns.Add(new System.Data.DataColumn());
			dtDaneRachunku.Columns.Add(new System.Data.DataColumn());
		}
		// Adds one blank flag row per data row, because gridUzupelnij writes flags by row counter
		// r.
		foreach (DataRow d in (gridPokaz3.DataSource as System.Data.DataTable).Rows)
		{
			dtDaneKredytu.Rows.Add(dtDaneKredytu.NewRow());
		}
		foreach (DataRow d in (gridPokaz_.DataSource as System.Data.DataTable).Rows)
		{
			dtDaneRachunku.Rows.Add(dtDaneRachunku.NewRow());
		}
		
		// The Rachunek pass must run first. The Kredyt pass computes status row 0 from
		// viewRplaty's footer sum for each month, so that sum column has to exist already.
		gridUzupelnij(gridPokaz_, (DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()], (DateTime)dr[ColumnIds.TurnoverKind.DATAWYST.ToString()], false);
		gridUzupelnij(gridPokaz3, (DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()], (DateTime)dr[ColumnIds.TurnoverKind.DATAWYST.ToString()], true);
		
		// Total columns are named with a StringTable prefix plus the start year. Only the two
		// template grids also get a Sum footer on the total.
		gridSprawdzKolumny(gridPokaz_, StringTable.Get(1875801657) + ((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year, true);
		gridSprawdzKolumny(gridPokaz3, StringTable.Get(1875801657) + ((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year, true);
		
		gridSprawdzKolumny(gridPokaz1, StringTable.Get(1875801657) + ((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year, false);
		gridSprawdzKolumny(gridPokaz2, StringTable.Get(1875801657) + ((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year, false);
		gridSprawdzKolumny(gridPokaz, StringTable.Get(1875801657) + ((DateTime)dr[ColumnIds.TurnoverKind.DATA.ToString()]).Year, false);
		
		// Sizing each grid to its rows' height shows every row, so only the outer panel scrolls.
		gridPokaz_.Height = gridPokaz_.ViewRowsHeight;
		gridPokaz3.Height = gridPokaz3.ViewRowsHeight;
		gridPokaz1.Height = gridPokaz1.ViewRowsHeight;
		gridPokaz2.Height = gridPokaz2.ViewRowsHeight;
		gridPokaz.Height = gridPokaz.ViewRowsHeight;
		
		// Restacks from the top down: gridPokaz_, MonthLabel, gridPokaz3, SectionTitleLabel,
		// gridPokaz1, PlanLabel, gridPokaz2, BalanceLabel, gridPokaz. Each item sits below the
		// previous one plus both margins, so any change in height shifts everything below it.
		MonthLabel.Top = gridPokaz_.Top + gridPokaz_.Height + gridPokaz_.Margin.Bottom + MonthLabel.Margin.Top;
		gridPokaz3.Top = MonthLabel.Top + MonthLabel.Height + MonthLabel.Margin.Bottom+ gridPokaz3.Margin.Top;
		
		SectionTitleLabel.Top = gridPokaz3.Top + gridPokaz3.Height + gridPokaz3.Margin.Bottom + SectionTitleLabel.Margin.Top;
		gridPokaz1.Top = SectionTitleLabel.Top + SectionTitleLabel.Height + SectionTitleLabel.Margin.Bottom + gridPokaz1.Margin.Top;  	
		
		PlanLabel.Top = gridPokaz1.Top + gridPokaz1.Height + gridPokaz1.Margin.Bottom + PlanLabel.Margin.Top;
		gridPokaz2.Top = PlanLabel.Top + PlanLabel.Height + PlanLabel.Margin.Bottom + gridPokaz2.Margin.Top;
		
		BalanceLabel.Top = gridPokaz2.Top + gridPokaz2.Height + gridPokaz2.Margin.Bottom + BalanceLabel.Margin.Top;
		gridPokaz.Top = BalanceLabel.Top + BalanceLabel.Height + BalanceLabel.Margin.Bottom + gridPokaz.Margin.Top;
		
		// The panel ends at the last grid; this height drives the vertical scroll range.
		panelControl2.Height = gridPokaz.Top + gridPokaz.Height + gridPokaz.Margin.Bottom;
		
		// Called directly so the scroll ranges reflect the new panel height.
		panelControl2_Resize(null,null);
	}
	/// <summary>
	/// Appends a decimal total column named nazwakol to the grid's table and view, then sets each
	/// row's total to the sum of the twelve columns just before it. Cells that are not decimal,
	/// such as text or DBNull, are skipped. For example, with month columns at indexes 1 to 12, the
	/// total at index 13 sums indexes 1 to 12. Reusing a name throws, because DataTable column
	/// names must be unique.
	/// </summary>
	private void gridSprawdzKolumny(GridPodstawowy grid,string nazwakol, Boolean czyplus)
	{
		GridView grview = grid.MainView as GridView;
		System.Data.DataTable table = grid.DataSource as System.Data.DataTable;
		table.Columns.Add(nazwakol, typeof(decimal));
		grview.Columns.AddVisible(nazwakol);
		grview.Columns[nazwakol].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		grview.Columns[nazwakol].DisplayFormat.FormatString = StringTable.Get(1875776887);
		if (czyplus)
		{
			// Footer sum only when requested, which in this form means the template grids.
			grview.Columns[nazwakol].SummaryItem.DisplayFormat = StringTable.Get(1875801612);
			grview.Columns[nazwakol].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
		}
		grview.Columns[nazwakol].OptionsColumn.AllowEdit = false;
		grview.Columns[nazwakol].OptionsColumn.FixedWidth= true;
		grview.Columns[nazwakol].Width = 90;
		
		Int32 indexkolumny = table.Columns.IndexOf(nazwakol);
		foreach (System.Data.DataRow ro in table.Rows)
		{
			decimal suma = 0; 
			for (Int32 i = indexkolumny - 12; i < indexkolumny; i++)
			{
				if (ro[i] is decimal)
					suma = suma + (decimal)ro[i];
			}
			ro[indexkolumny] = suma;
		}
	}
	/// <summary>
	/// Adds one column per month, stepping from dataod while the step is still before datado; if
	/// dataod is not before datado, no column is added. For example, from day 1 of month 1 to day
	/// 31 of month 12, the loop runs for months 1 to 12, giving twelve columns. czyplus selects the
	/// Kredyt behaviour, which also fills the three other grids.
	/// </summary>
	private void gridUzupelnij(GridPodstawowy grid, DateTime dataod, DateTime datado, Boolean czyplus)
	{
		GridView gridView = grid.MainView as GridView;
		System.Data.DataTable tabela = grid.DataSource as System.Data.DataTable;
		System.Data.DataTable tabelaWyplaty = gridPokaz2.DataSource as System.Data.DataTable;
		System.Data.DataTable tabelaWplywan = gridPokaz.DataSource as System.Data.DataTable;
		System.Data.DataTable tabelaStatus = gridPokaz1.DataSource as System.Data.DataTable;
		
		foreach (GridColumn col in gridView.Columns)
		{
			col.OptionsColumn.FixedWidth= true;
		}
					
		gridView.Columns[1].Width = 65;
		gridView.Columns[2].Width = 165;			
		
		DateTime poczatek = dataod ;
		Int32 mod = 0;
		while (poczatek < datado)
		{
			// The result is 0 for months 3, 6, 9 and 12, the last month of each calendar quarter;
			// the kwartalne and obroto branches use it.
			mod = poczatek.Month%3;

			DateTime poczatekmiesiaca = new  DateTime(poczatek.Year, poczatek.Month,1);
			DateTime konieczmiesiaca = new  DateTime(poczatek.Year, poczatek.Month, DateTime.DaysInMonth(poczatek.Year, poczatek.Month));
			// The same column name is the key for this month in every table and view touched
			// below.
			String nazwakol = poczatek.ToString(StringTable.Get(1875801619));
										
			// Defaults to false, so a row whose query returns nothing is painted red.
			DataColumn dtd =  new System.Data.DataColumn(nazwakol,typeof(Boolean));
			dtd.DefaultValue = false;
			if (!czyplus)
				dtDaneRachunku.Columns.Add(dtd);
			else
				dtDaneKredytu.Columns.Add(dtd);
			
			DataColumn dt = new System.Data.DataColumn(nazwakol,typeof(decimal));
			dt.DefaultValue = 0.0M;
			tabela.Columns.Add(dt);
			
			gridView.Columns.AddVisible(nazwakol);
			gridView.Columns[nazwakol].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridView.Columns[nazwakol].DisplayFormat.FormatString = StringTable.Get(1875776887);
			gridView.Columns[nazwakol].SummaryItem.DisplayFormat = StringTable.Get(1875801612);
			gridView.Columns[nazwakol].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			gridView.Columns[nazwakol].OptionsColumn.AllowEdit = false;
			gridView.Columns[nazwakol].OptionsColumn.FixedWidth= true;
			gridView.Columns[nazwakol].Width = 69;
			// Counts rows so that flag row r matches data row r; the flag table must have at least
			// as many rows.
			Int32 r = 0;
			foreach (System.Data.DataRow dr in tabela.Rows)
			{
				// One query per row and month, built from the year id, the month's first and last
				// days, and the row id used twice.
				String dzie = StringTable.Get(1875801702)+_IdRokuObrotowego+StringTable.Get(1875801724)+
						   poczatekmiesiaca.ToString(StringTable.Get(1875801667))+StringTable.Get(1875801765)+
						   konieczmiesiaca.ToString(StringTable.Get(1875801667))+StringTable.Get(1875801765)+
						   dr[ColumnIds.Get(ColumnIds.KeyColumns.ID)]+StringTable.Get(1875801765)+dr[ColumnIds.Get(ColumnIds.KeyColumns.ID)]+StringTable.Get(1875801775);
				DataRow dra = MsSqlU.ExeComToDataRow(dzie,sqlCon);
				if (dra != null)
				{
					decimal wplyn = ValueConverter.StrToDecimal(dra[StringTable.Get(1875801729)].ToString());
					decimal wyplyn = ValueConverter.StrToDecimal(dra[StringTable.Get(1875801750)].ToString());
					// The sign depends on the grid. For example, with wplyn 100 and wyplyn 40, the
					// Kredyt cell is 60 and its flag is true (wyplyn nonzero), while the Rachunek
					// cell is -60 and its flag is true (wplyn nonzero).
					if (czyplus)
					{
						dr[nazwakol] = wplyn- wyplyn;
						dtDaneKredytu.Rows[r][nazwakol] = (wyplyn != 0M);
					}
					else
					{
						dr[nazwakol] = wyplyn- wplyn;
						dtDaneRachunku.Rows[r][nazwakol] = (wplyn != 0M);
					}
				}
				r++;
			}
			// The three other grids get month columns only here, so each month column is created
			// once.
			if (czyplus)
			{
			
				dt = new System.Data.DataColumn(nazwakol, typeof(decimal));
				dt.DefaultValue = 0.0M;
				tabelaStatus.Columns.Add(dt);
				ViewStatus.Columns.AddVisible(nazwakol);
				ViewStatus.Columns[nazwakol].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				ViewStatus.Columns[nazwakol].DisplayFormat.FormatString = StringTable.Get(1875776887);
				ViewStatus.Columns[nazwakol].OptionsColumn.AllowEdit = false;
				ViewStatus.Columns[nazwakol].OptionsColumn.FixedWidth= true;
				ViewStatus.Columns[nazwakol].Width = 69;

				dt = new System.Data.DataColumn(nazwakol, typeof(decimal));
				dt.DefaultValue = 0.0M;
				tabelaWyplaty.Columns.Add(dt);
				viewWyplaty.Columns.AddVisible(nazwakol);
				viewWyplaty.Columns[nazwakol].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				viewWyplaty.Columns[nazwakol].DisplayFormat.FormatString = StringTable.Get(1875776887);
				viewWyplaty.Columns[nazwakol].OptionsColumn.AllowEdit = false;
				viewWyplaty.Columns[nazwakol].OptionsColumn.FixedWidth= true;
				viewWyplaty.Columns[nazwakol].Width = 69;
									
				dt = new System.Data.DataColumn(nazwakol, typeof(decimal));
				dt.DefaultValue = 0.0M;
				tabelaWplywan.Columns.Add(dt);
				viewWploty.Columns.AddVisible(nazwakol);
				viewWploty.Columns[nazwakol].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				viewWploty.Columns[nazwakol].DisplayFormat.FormatString = StringTable.Get(1875776887);
				viewWploty.Columns[nazwakol].OptionsColumn.AllowEdit = false;
				viewWploty.Columns[nazwakol].OptionsColumn.FixedWidth= true;
				viewWploty.Columns[nazwakol].Width = 69;
				
				// Status row 0 is the Rachunek footer sum minus the Kredyt footer sum. Row 1 is
				// 0.19 times row 0, and row 2 is row 1 rounded when it is not negative, otherwise
				// 0. For example, sums of 1000 and 400 give 600, 114 and 114, while -500 gives -95
				// and 0. Decimal Math.Round rounds halves to even, so 114.5 becomes 114.
				tabelaStatus.Rows[0][nazwakol] = (decimal)viewRplaty.Columns[nazwakol].SummaryItem.SummaryValue-  (decimal)viewKredyty.Columns[nazwakol].SummaryItem.SummaryValue ; 
				tabelaStatus.Rows[1][nazwakol] = 0.19M*(decimal)tabelaStatus.Rows[0][nazwakol];
				tabelaStatus.Rows[2][nazwakol] = 0;
				if ((decimal)tabelaStatus.Rows[1][nazwakol] >= 0)
					tabelaStatus.Rows[2][nazwakol] = Math.Round((decimal)tabelaStatus.Rows[1][nazwakol]);
				
				
				// Shared prefix holding the month's bounds; each suffix selects a different query,
				// and every reply is read from the same result column.
				String dzie = StringTable.Get(1875801831)+ValueConverter.d(poczatekmiesiaca)+StringTable.Get(1875801586)+ValueConverter.d(konieczmiesiaca)+StringTable.Get(1875784415);
				String zapytanie = dzie + StringTable.Get(1875801560);
				DataRow dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
				if ( dret != null)
					tabelaWyplaty.Rows[0][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());

				zapytanie = dzie + StringTable.Get(1875801205) ;
				dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
				if ( dret != null)
					tabelaWyplaty.Rows[1][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
				
				zapytanie = dzie + StringTable.Get(1875801277);
				dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
				if ( dret != null)
					tabelaWyplaty.Rows[2][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
				
				// Row 3 is derived from rows 1 and 2, so it must come after both queries.
				tabelaWyplaty.Rows[3][nazwakol] = (decimal)tabelaWyplaty.Rows[1][nazwakol] - (decimal)tabelaWyplaty.Rows[2][nazwakol];
				
				// Re-read on every month. The stored integer plus one is cast to SettlementMode,
				// and if it matches no branch, the three rows keep their default of 0.
				zapytanie = StringTable.Get(1875801285)+ColumnIds.SettingColumns.KSIEGOWOSC+StringTable.Get(1875784366)+ColumnIds.ItemColumns.Ustawienia+StringTable.Get(1875801297)+
							ColumnIds.SettingColumns.DATAKSH+StringTable.Get(1875800864);
				CutHelper.SettlementMode rozliczenie = (CutHelper.SettlementMode)(MsSqlU.ExeComToInt(zapytanie,sqlCon)+1);
				if (rozliczenie == CutHelper.SettlementMode.miesieczne)
				{
					zapytanie = dzie + StringTable.Get(1875800884);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[0][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());

					zapytanie = dzie + StringTable.Get(1875800956);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[1][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
					
					zapytanie = dzie +StringTable.Get(1875800964);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[2][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
				}
				else if (rozliczenie == CutHelper.SettlementMode.kwartalne)
				{
					// Quarter-end months and other months get different query fragments, chosen by
					// mod.
					zapytanie = dzie + StringTable.Get(1875801036) + ((mod == 0)?StringTable.Get(1875800637):StringTable.Get(1875800618))+ StringTable.Get(1875800580);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[0][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());

					zapytanie = dzie+ StringTable.Get(1875801036) + ((mod == 0)?StringTable.Get(1875800637):StringTable.Get(1875800618))+ StringTable.Get(1875800685);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[1][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
					
					zapytanie = dzie+ StringTable.Get(1875801036) + ((mod == 0)?StringTable.Get(1875800637):StringTable.Get(1875800618))+ StringTable.Get(1875800650);
					dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
					if ( dret != null)
						tabelaWplywan.Rows[2][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
				}
				else if (rozliczenie == CutHelper.SettlementMode.obroto)
				{
					// Only quarter-end months query, with the range widened back two months. Since
					// mod is 0 only for months 3, 6, 9 and 12, Month-2 is 1, 4, 7 or 10 and always
					// valid. For example, month 6 covers day 1 of month 4 through the end of month
					// 6, and every other month is set to 0.
					if (mod == 0)
					{
						poczatekmiesiaca = new DateTime(poczatek.Year, poczatek.Month-2,1);
						dzie = StringTable.Get(1875801831) + ValueConverter.d(poczatekmiesiaca) + StringTable.Get(1875801586) + ValueConverter.d(konieczmiesiaca) + StringTable.Get(1875784415);
						
						zapytanie = dzie + StringTable.Get(1875800884);
						dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
						if ( dret != null)
							tabelaWplywan.Rows[0][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());

						zapytanie = dzie + StringTable.Get(1875800956);
						dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
						if ( dret != null)
							tabelaWplywan.Rows[1][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
						
						zapytanie = dzie +StringTable.Get(1875800964);
						dret = MsSqlU.ExeComToDataRow(zapytanie, sqlCon);
						if ( dret != null)
							tabelaWplywan.Rows[2][nazwakol] = ValueConverter.StrToDecimal(dret[StringTable.Get(1875801184)].ToString());
					}
					else
					{
						tabelaWplywan.Rows[0][nazwakol] = 0M;
						tabelaWplywan.Rows[1][nazwakol] = 0M;
						tabelaWplywan.Rows[2][nazwakol] = 0M;
					}
				}										
			}
			// AddMonths clamps to the month's length and keeps the smaller day: starting on day
			// 31, the next steps fall on day 28 or 29 and stay there.
			poczatek = poczatek.AddMonths(1);
		}
	}
	
	/// <summary>
	/// panelControl
	/// </summary>
	private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
	{
		// A value of 0 puts the panel 5 px down; a value of N moves it up by N.
		panelControl2.Top = 5-vScrollBar1.Value;
	}
	/// <summary>
	/// panelControl
	/// </summary>
	private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
	{
		// Same offset rule as vertical scrolling, applied to the left edge.
		panelControl2.Left = 5-hScrollBar1.Value;
	}
	
	/// <summary>
	/// Sets each scroll range to how far the panel overflows the form, plus fixed allowances for
	/// the bars and the top panel, or 0 when it fits. For example, a 1268 px panel in a 1000 px
	/// form gives a horizontal maximum of 296. Each range change is followed by reapplying the
	/// offset, and the arguments are unused, so null is accepted.
	/// </summary>
	void panelControl2_Resize(object sender, EventArgs e)
	{
		int hdiff = panelControl2.Width - Width + 28;
		if (hdiff > 0)
		{
			hScrollBar1.Maximum = hdiff;
		}
		else
		{
			hScrollBar1.Maximum = 0;
		}
		hScrollBar1_Scroll(null, null);

		int vdiff = panelControl2.Height - Height + +115 + panelControl3.Height;
		if (vdiff > 0)
		{
			vScrollBar1.Maximum = vdiff;
		}
		else
		{
			vScrollBar1.Maximum = 0;
		}
		vScrollBar1_Scroll(null, null);
	}
	
	/// <summary>
	/// Asks for print settings, then builds one MonthlyPrintReport per copy from 1 to IloscKopii,
	/// using the five tables, the two label texts and the copy number. Each copy is printed in the
	/// chosen mode and folder. When NiePytaj is set, Process.Start opens Katalog. The using block
	/// disposes the dialog, and errors are shown as messages.
	/// </summary>
	private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
	{
		try
		{				
			using (FrmSposobDruku fsd=new FrmSposobDruku(StringTable.Get(1875778792), string.Empty, StringTable.Get(1875778480), true, true, 1, true, eTabl.Zzzqa_Iwb_Ustawienia.ToString()))
			if (fsd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				for (Int32 nrkopii = 1; nrkopii <= fsd.IloscKopii; nrkopii++)
				{			                
	                MonthlyPrintReport raport = new MonthlyPrintReport(gridPokaz_.DataSource as System.Data.DataTable, gridPokaz3.DataSource as System.Data.DataTable, gridPokaz1.DataSource as System.Data.DataTable, gridPokaz2.DataSource as System.Data.DataTable, gridPokaz.DataSource as System.Data.DataTable, ValueLabel.Text, YearLabel.Text, nrkopii);
					Report0.Drukowanie(raport,fsd.SposobDruku,fsd.Katalog,raport.DisplayName,false,this);
				}
				if (fsd.NiePytaj)
					System.Diagnostics.Process.Start(fsd.Katalog);
			}
		}
		catch (Exception x)
		{
			MsgU.ErrorStandart(x.Message);
		}
	}
 #endregion	
}
