/*
 * Provides a base dialog form with OK and Cancel buttons and fixed dialog styling, and a
 * validation rule for DevExpress editors that requires a positive value. Derived forms add their
 * controls in their own constructors after the base constructor has placed the buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Formularz standardowy: okno dialogowe z przyciskami OK i Anuluj w prawym dolnym rogu
    /// </summary>
    public class FrmStandart : XtraForm
    {
        #region Pola
        protected SimpleButton btnOk;
        protected SimpleButton btnCancel;
        #endregion

        public FrmStandart()
        {
            SuspendLayout();
            ClientSize = new Size(400, 200);
            // Tab indexes 900 and 901 put the buttons after any control with a lower tab index.
            btnOk = new SimpleButton { Name = @"btnOk", Text = @"OK", DialogResult = DialogResult.OK, Size = new Size(75, 23), TabIndex = 900 };
            btnCancel = new SimpleButton { Name = @"btnCancel", Text = @"Anuluj", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), TabIndex = 901 };
            // With the 400x200 client area, OK lands at (234, 165) and Cancel at (317, 165);
            // derived forms may move them.
            btnOk.Location = new Point(ClientSize.Width - 2 * (btnOk.Width + 8), ClientSize.Height - btnOk.Height - 12);
            btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 8, ClientSize.Height - btnCancel.Height - 12);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// Przyciski zakotwiczone do prawego dolnego rogu dopiero po ułożeniu formularza pochodnego
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Anchors are set only here, so size and position changes made by derived forms before
            // loading do not drag the buttons. From this point they follow the bottom-right corner
            // on resize.
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            base.OnLoad(e);
        }

        /// <summary>
        /// Esc zamyka okno przyciskiem Anuluj (albo OK, gdy Anuluj jest ukryty); bez przycisków nic
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // A CancelButton already chosen by a derived form is kept.
            if (CancelButton == null)
                CancelButton = btnCancel.Visible ? btnCancel : btnOk.Visible ? btnOk : null;
            base.OnShown(e);
        }
    }

    /// <summary>
    /// Reguła walidacji: wartość edytora większa od zera
    /// </summary>
    public class VrEditValueWiekszeOdZera : ValidationRule
    {
        private readonly string nazwaPola;

        public VrEditValueWiekszeOdZera(string nazwaPola)
        {
            this.nazwaPola = nazwaPola;
            ErrorText = @"Wartość pola '" + nazwaPola + @"' musi być większa od zera.";
        }

        public override bool Validate(Control control, object value)
        {
            ErrorText = @"Wartość pola '" + nazwaPola + @"' musi być większa od zera.";
            if (value == null || value is DBNull) return false;
            decimal d;
            // Strings are parsed with the current culture, e.g. 0,5 under Polish settings is 0.5
            // and passes. Other values go through Convert.ToDecimal, and any conversion error
            // counts as invalid.
            if (value is string)
                return decimal.TryParse((string)value, out d) && d > 0;
            try
            {
                return Convert.ToDecimal(value) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
