using System;

public sealed  partial class DataRowsGridForm : Pelmeto.Utils.FrmStandart
{
    private Pelmeto.Utils.GridPodstawowy gridStPodstUslug;
    /// <summary>
    /// Wymagana zmienna projektanta.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Wyczyść wszystkie używane zasoby.
    /// </summary>
    /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Kod generowany przez Projektanta składników

    /// <summary>
    /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
    /// jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
        this.gridStPodstUslug = new Pelmeto.Utils .GridPodstawowy ();
        ((System.ComponentModel.ISupportInitialize)(this.gridStPodstUslug)).BeginInit();
        this .SuspendLayout();
        // 
        // btnOk
        //
        this.btnOk.Location = new System.Drawing.Point(593, 376);
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(676, 376);
        // 
        // gridStPodstUslug
        // 
        this.gridStPodstUslug.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.gridStPodstUslug.Location = new System.Drawing.Point(12, 12);
        this.gridStPodstUslug.Name = "gridStPodstUslug";
        this.gridStPodstUslug.Size = new System.Drawing.Size(740, 357);
        this.gridStPodstUslug.TabIndex = 797;
        // 
        // MdUstalTyp_FormUslugi
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(764, 412);
        this.Controls.Add(this.gridStPodstUslug);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.MaximizeBox = true;
        this.MinimumSize = new System.Drawing.Size(600, 350);
        this.Name = "MdUstalTyp_FormUslugi";
        this.Text = "Usługi, do których przypisano Operacje";
        this.Load += new System.EventHandler(this.FormUslugi_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUslugi_FormClosing);
        this.Controls.SetChildIndex(this.btnOk, 0);
        this.Controls.SetChildIndex(this.btnCancel, 0);
        this.Controls.SetChildIndex(this.gridStPodstUslug, 0);
        ((System.ComponentModel.ISupportInitialize)(this.gridStPodstUslug)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}
