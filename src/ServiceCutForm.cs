/*
 * Dialog for adding or editing one record in the service settings table: the service it applies
 * to, the Ciecie and Giecie flags and a cutting type. On load it sets validation rules, fills the
 * service lookup and the type list, and in edit mode reads the stored row into the editors.
 * Closing with OK runs Modyfikuj, which validates, builds an INSERT or UPDATE from the editors and
 * sends it through SqlOperationLog.WriteLog; a false result cancels the close. The nested rules
 * check that a service is chosen and not used by another record, and that at least one box is
 * ticked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

using Pelmeto;
using Pelmeto.Utils;

public sealed class ServiceCutForm : FrmStandart  //Ustawienia ciecia uslug
{
    #region Fields
    private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
    private DevExpress.XtraEditors.ImageComboBoxEdit EditImgCieciaUslugi;
    private DevExpress.XtraEditors.LookUpEdit EditUslugi;
    public DevExpress.XtraEditors.LabelControl serviceLabel;
    public DevExpress.XtraEditors.LabelControl cutTypeLabel;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Starts as add mode; the constructor changes it only when a positive id is given.
    /// </summary>
    private FormMode TrybUzycia = FormMode.Dodaj;
    private DevExpress.XtraEditors.CheckEdit CheckEditCiecie;
    private DevExpress.XtraEditors.CheckEdit CheckEditGiecie;
    /// <summary>
    /// Record read and updated in edit mode and left out of the duplicate check; 0 means none.
    /// </summary>
    int IdUstawienia = 0;
    public DevExpress.XtraEditors.LabelControl cutLabel;
    #endregion

    #region Constructor
    public ServiceCutForm()
    {
        InitializeComponent();
    }
    public ServiceCutForm(FormMode TrybUzycia, int IdUstawienia)
        : this()
    {
        // With an id of 0 or less the mode argument is ignored, so (FormMode.Edytuj, 0) still
        // opens in Dodaj mode.
        if (IdUstawienia > 0)
        {
            this .TrybUzycia = TrybUzycia;
            this.IdUstawienia = IdUstawienia;
        }
    }
    #endregion


    #region Methods
    /// <summary>Zwalnia zasoby używane przez forma.</summary>
    /// <param name="disposing">True jeśli zarządzane zasoby powinny zostać zlikwidowane; False wpp.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region InitializeComponent
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
        this.EditImgCieciaUslugi = new DevExpress.XtraEditors.ImageComboBoxEdit();
        this.EditUslugi = new DevExpress.XtraEditors.LookUpEdit();
        this.serviceLabel = new DevExpress.XtraEditors.LabelControl();
        this.cutTypeLabel = new DevExpress.XtraEditors.LabelControl();
        this.CheckEditCiecie = new DevExpress.XtraEditors.CheckEdit();
        this.CheckEditGiecie = new DevExpress.XtraEditors.CheckEdit();
        this.cutLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.EditImgCieciaUslugi.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.EditUslugi.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckEditCiecie.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckEditGiecie.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Location = new System.Drawing.Point(210, 129);
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(293, 129);
        // 
        // EditImgCieciaUslugi
        // 
        this.EditImgCieciaUslugi.Location = new System.Drawing.Point(225, 38);
        this.EditImgCieciaUslugi.Name = "EditImgCieciaUslugi";
        this.EditImgCieciaUslugi.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        this.EditImgCieciaUslugi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.EditImgCieciaUslugi.Properties.DropDownRows = 13;
        this.EditImgCieciaUslugi.Properties.Sorted = true;
        this.EditImgCieciaUslugi.Size = new System.Drawing.Size(141, 20);
        this.EditImgCieciaUslugi.TabIndex = 807;
        // 
        // EditUslugi
        // 
        this.EditUslugi.Location = new System.Drawing.Point(91, 12);
        this.EditUslugi.Name = "EditUslugi";
        this.EditUslugi.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        this.EditUslugi.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
        this.EditUslugi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.EditUslugi.Properties.DropDownRows = 13;
        this.EditUslugi.Properties.NullText = "(Wybierz usługę z listy)";
        this.EditUslugi.Properties.PopupSizeable = false;
        this.EditUslugi.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
        this.EditUslugi.Properties.ShowFooter = false;
        this.EditUslugi.Properties.ShowHeader = false;
        this.EditUslugi.Size = new System.Drawing.Size(275, 20);
        this.EditUslugi.TabIndex = 805;
        // 
        // serviceLabel
        // 
        this.serviceLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.serviceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.serviceLabel.Location = new System.Drawing.Point(1, 15);
        this.serviceLabel.Name = "lLOperacja";
        this.serviceLabel.Size = new System.Drawing.Size(84, 13);
        this.serviceLabel.TabIndex = 804;
        this.serviceLabel.Text = "Wybór operacji:";
        // 
        // cutTypeLabel
        // 
        this.cutTypeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.cutTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.cutTypeLabel.Location = new System.Drawing.Point(166, 41);
        this.cutTypeLabel.Name = "lLUsluga";
        this.cutTypeLabel.Size = new System.Drawing.Size(53, 13);
        this.cutTypeLabel.TabIndex = 806;
        this.cutTypeLabel.Text = "Wybór Typu:";
        // 
        // CheckEditCiecie
        // 
        this.CheckEditCiecie.EditValue = true;
        this.CheckEditCiecie.Location = new System.Drawing.Point(89, 38);
        this.CheckEditCiecie.Name = "CheckEditCiecie";
        this.CheckEditCiecie.Properties.Caption = "Ciecie";
        this.CheckEditCiecie.Size = new System.Drawing.Size(77, 19);
        this.CheckEditCiecie.TabIndex = 808;
        this.CheckEditCiecie.CheckedChanged += new System.EventHandler(this.CheckEditCiecie_CheckedChanged);
        // 
        // CheckEditGiecie
        // 
        this.CheckEditGiecie.EditValue = true;
        this.CheckEditGiecie.Location = new System.Drawing.Point(89, 63);
        this.CheckEditGiecie.Name = "CheckEditGiecie";
        this.CheckEditGiecie.Properties.Caption = "Giecie";
        this.CheckEditGiecie.Size = new System.Drawing.Size(77, 19);
        this.CheckEditGiecie.TabIndex = 809;
        // 
        // cutLabel
        // 
        this.cutLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.cutLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.cutLabel.Location = new System.Drawing.Point(-1, 41);
        this.cutLabel.Name = "LLGiecie";
        this.cutLabel.Size = new System.Drawing.Size(84, 13);
        this.cutLabel.TabIndex = 810;
        this.cutLabel.Text = "Usługa dodatkowa:";
        // 
        // ServiceCutForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(381, 165);
        this.Controls.Add(this.cutLabel);
        this.Controls.Add(this.CheckEditCiecie);
        this.Controls.Add(this.CheckEditGiecie);
        this.Controls.Add(this.EditImgCieciaUslugi);
        this.Controls.Add(this.EditUslugi);
        this.Controls.Add(this.serviceLabel);
        this.Controls.Add(this.cutTypeLabel);
        this.MinimumSize = new System.Drawing.Size(200, 130);
        this.Name = "ServiceCutForm";
        this.ShowIcon = true;
        this.Text = "Zdefiniuj Ustawienia Ciecia Usług";
        this.Load += new System.EventHandler(this.FormUstUslug_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUstUslug_FormClosing);
        this.Controls.SetChildIndex(this.btnOk, 0);
        this.Controls.SetChildIndex(this.btnCancel, 0);
        this.Controls.SetChildIndex(this.cutTypeLabel, 0);
        this.Controls.SetChildIndex(this.serviceLabel, 0);
        this.Controls.SetChildIndex(this.EditUslugi, 0);
        this.Controls.SetChildIndex(this.EditImgCieciaUslugi, 0);
        this.Controls.SetChildIndex(this.CheckEditGiecie, 0);
        this.Controls.SetChildIndex(this.CheckEditCiecie, 0);
        this.Controls.SetChildIndex(this.cutLabel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.EditImgCieciaUslugi.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.EditUslugi.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckEditCiecie.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckEditGiecie.Properties)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    #region Walidacja
    void UstawWalidacje()
    {
        try
        {
            // Only edit mode excludes its own record; otherwise 0 is passed and every record
            // already holding the service counts as a duplicate.
            dxValidationProvider.SetValidationRule(EditUslugi, new UniqueServiceRule(TrybUzycia == FormMode.Edytuj ? IdUstawienia : 0));
            // The rule sits on CheckEditCiecie but also reads CheckEditGiecie, so the error marker
            // appears on the first box.
            dxValidationProvider.SetValidationRule(CheckEditCiecie, new AtLeastOneCheckRule(CheckEditGiecie));
            dxValidationProvider.SetValidationRule(EditImgCieciaUslugi , new VrEditValueWiekszeOdZera ("Typ Ciecia"));
        }
        catch (Exception ex)
        {
            MsgU.ErrorStandart(ex.Message);
        }
    }
    #endregion

    #region zdarzenia form
    private void FormUstUslug_Load(object sender, EventArgs e)
    {
        // Rules are only attached here; they run when Modyfikuj calls Validate.
        UstawWalidacje();
        BindingHelper.AddServicesLookUpEdit(EditUslugi, "(Wybierz usługę z listy)", 0);
        
        //---ckb---
        foreach (CutHelper.TypCiecia tc in Enum.GetValues(typeof(CutHelper.TypCiecia)))
        {
            // Wszystkie is kept out of the list, so a record gets one concrete type.
            if (tc != CutHelper.TypCiecia.Wszystkie)
            {
                EditImgCieciaUslugi .Properties .Items .Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(CutHelper.NazwaTypuCiecia(tc), (int)tc, -1));
            }
        }
        // Preselects the item with value 1; edit mode overwrites it with the stored type.
        EditImgCieciaUslugi.EditValue = 1;

        //---
        this.Text = CutHelper.OpisTabeli(eTabl.Zzzqa_Ama_UstUslug) + " - ";
        // Powiel has no case here, so its title ends in " - " and no stored data is loaded.
        switch (TrybUzycia)
        {
            case FormMode.Dodaj:
                this.Text += "Dodaj";
                this.Icon = ImageResources.LoadIcon07();
                break;
            case FormMode.Edytuj:
                this.Text += "Edytuj";
                this.Icon = ImageResources.LoadIcon12();
                //---Uzyskanie danych----
                DataRow DR = MsSqlU.ExeComToDataRow(StringTable.Get(1875787313) + eTabl.Zzzqa_Ama_UstUslug + " WHERE " + ColumnNames.CutColumns.UuId + " = " + IdUstawienia);
                EditUslugi.EditValue = DR[ColumnNames.CutColumns.UuIdUslugi.ToString()];
                EditImgCieciaUslugi.EditValue = DR[ColumnNames.CutColumns.UuTypCiecia.ToString()];
                CheckEditCiecie.Checked = (bool)DR[ColumnNames.CutColumns.UuCiecie.ToString()];
                CheckEditGiecie.Checked = (bool)DR[ColumnNames.CutColumns.UuGiecie.ToString()];
                //---
                break;
        }
    }
    void FormUstUslug_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            // A failed validation or write keeps the dialog open for correction.
            e.Cancel = !Modyfikuj();
        }
    }
    #endregion

    #region Modyfikuj
    private bool Modyfikuj()
    {
        bool bRes = true;

        //Sprawdz
        if (bRes)
        {
            // Runs every rule set in UstawWalidacje, including the database query of
            // UniqueServiceRule.
            bRes = dxValidationProvider.Validate();
        }

        if (bRes)
        {
            string sSQL = String.Empty;
            switch (TrybUzycia)
            {
                case FormMode.Dodaj:
                // Powiel shares the insert path, so it creates a new record and leaves the source
                // unchanged.
                case FormMode.Powiel:
                    sSQL =
                        "INSERT INTO " + eTabl.Zzzqa_Ama_UstUslug +
                        " (" +
                            ColumnNames.CutColumns.UuIdUslugi + "," +
                            ColumnNames.CutColumns.UuCiecie + "," +
                            ColumnNames.CutColumns.UuGiecie + "," +
                            ColumnNames.CutColumns.UuTypCiecia +
                        ") VALUES ( " +
                            EditUslugi.EditValue + "," +
                            ValueConverter.b(CheckEditCiecie.Checked) + "," +
                            ValueConverter.b(CheckEditGiecie.Checked) + "," +
                            EditImgCieciaUslugi.EditValue +
                        " )";
                    bRes = SqlOperationLog.WriteLog(sSQL, eTabl.Zzzqa_Ama_UstUslug, eOperacje.Dodaj);
                    break;
                case FormMode.Edytuj:
                    sSQL =
                        StringTable.Get(1875787376) + eTabl.Zzzqa_Ama_UstUslug +
                        " SET " +
                            ColumnNames.CutColumns.UuIdUslugi + "=" + EditUslugi.EditValue + "," +
                            ColumnNames.CutColumns.UuTypCiecia + "=" + EditImgCieciaUslugi.EditValue + "," +
                            ColumnNames.CutColumns.UuCiecie + "=" + ValueConverter.b(CheckEditCiecie.Checked) + "," +
                            ColumnNames.CutColumns.UuGiecie + "=" + ValueConverter.b(CheckEditGiecie.Checked) +
                        " WHERE " + ColumnNames.CutColumns.UuId + "=" + IdUstawienia;
                    // The edited id goes to the log; inserts pass none and WriteLog takes the new
                    // identity value.
                    bRes = SqlOperationLog.WriteLog(sSQL, eTabl.Zzzqa_Ama_UstUslug, eOperacje.Edytuj, IdUstawienia);
                    break;
            }
        };
        return bRes;
    }


    #endregion

    #region UniqueServiceRule
    public sealed class UniqueServiceRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        private int IdUstawienia = 0;

        public UniqueServiceRule(int IdUstawienia)
        {
            this.IdUstawienia = IdUstawienia;
        }
        public override bool Validate(Control control, object value)
        {
            bool bRes;
            // An ItemIndex of 0 or below counts as no service chosen, so the first list entry is
            // never accepted.
            if ((control as DevExpress.XtraEditors.LookUpEdit).ItemIndex > 0 )
            {
                this.ErrorText = "Ustawienia pasuje już do wybranej Usługa";
                // Looks for another record with the same service; editing record 5 for service 12
                // passes when only record 5 has service 12.
                string sZapytanie = StringTable.Get(1875784280) + ColumnNames.CutColumns.UuId + " FROM " + eTabl.Zzzqa_Ama_UstUslug + " WHERE " + ColumnNames.CutColumns.UuIdUslugi + " = " + ValueConverter.i((control as DevExpress.XtraEditors.LookUpEdit).EditValue) + " AND " + ColumnNames.CutColumns.UuId + " <> " + IdUstawienia;
                DataTable DT = MsSqlU.ExeComToDataTable(sZapytanie);
                bRes = (DT.Rows.Count == 0);
            }
            else
            {
                this.ErrorText = "Wybierz Usługę";
                bRes = false;
            }
            return bRes;
        }
    }
    #endregion
    #region AtLeastOneCheckRule
    public sealed class AtLeastOneCheckRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        private DevExpress.XtraEditors.CheckEdit CheckEditGiecie;
        public AtLeastOneCheckRule(DevExpress.XtraEditors.CheckEdit CheckEditGiecie)
        {
            this.CheckEditGiecie = CheckEditGiecie;
        }
        public override bool Validate(Control control, object value)
        {
            bool bRes;

            // Fails only when both boxes are clear.
            if (!((control as DevExpress.XtraEditors.CheckEdit).Checked || CheckEditGiecie.Checked))
            {
                this.ErrorText = "Zaznacz Ciecie lub Giecie.";
                bRes = false;
            }
            else
            {
                bRes = true;
            }
            return bRes;
        }
    }
    #endregion

    #region Ustawienia controlek
    private void CheckEditCiecie_CheckedChanged(object sender, EventArgs e)
    {
        //---Zachowanie sie controlek---
        EditImgCieciaUslugi.Enabled = CheckEditCiecie.Checked;
        cutTypeLabel.Enabled = EditImgCieciaUslugi.Enabled;
        if (!CheckEditCiecie.Checked)
        {
            // With Ciecie unticked the type becomes 0, and that 0 is what Modyfikuj writes for the
            // type column.
            EditImgCieciaUslugi.EditValue = 0;
        }
    }
    #endregion
    #endregion

}
