/*
 * Lets the user pick preview, a printer or a file export, plus a copy count and an output
 * directory. The choice is remembered per key in an XML file under the user's application data.
 * The constructor lists the modes, loads any stored entry for the key and then applies the
 * caller's arguments, and the caller reads the result through the properties. Settings are saved
 * only in FormClosing after OK. A stored "do not ask again" makes ShowDialog return OK without a
 * window unless Shift is held.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Pelmeto.Utils.enu;

namespace Pelmeto.Utils
{
    /// <summary>
    /// Okno wyboru sposobu wydruku: podgląd, drukarka albo plik, liczba kopii, katalog, "nie pytaj ponownie".
    /// Wybór zapamiętywany jest pod kluczem w pliku ustawień użytkownika.
    /// </summary>
    public class FrmSposobDruku : FrmStandart
    {
        #region Pola
        private readonly string klucz;
        private readonly bool niePytajDozwolone;
        private LabelControl lblSposob;
        private ComboBox cmbSposob;
        private LabelControl lblKopie;
        private SpinEdit spinKopie;
        private LabelControl lblKatalog;
        private TextEdit txtKatalog;
        private SimpleButton btnKatalog;
        private CheckEdit chkNiePytaj;
        #endregion

        /// <summary>
        /// Okno wyboru sposobu wydruku
        /// </summary>
        /// <param name="tytul">Tytuł okna</param>
        /// <param name="katalog">Katalog plików (pusty: zapamiętany albo Dokumenty\nazwa)</param>
        /// <param name="nazwa">Nazwa wydruku (podkatalog domyślny, część klucza ustawień)</param>
        /// <param name="plikiDozwolone">Czy można zapisać do pliku</param>
        /// <param name="kopieDozwolone">Czy można podać liczbę kopii</param>
        /// <param name="iloscKopii">Liczba kopii</param>
        /// <param name="niePytajDozwolone">Czy pokazać "nie pytaj ponownie"</param>
        /// <param name="klucz">Klucz zapamiętanych ustawień</param>
        public FrmSposobDruku(string tytul, string katalog, string nazwa, bool plikiDozwolone, bool kopieDozwolone, int iloscKopii, bool niePytajDozwolone, string klucz)
        {
            // The caller's key (or Domyslny) is combined with the report name, e.g. klucz null and
            // nazwa Faktura give Domyslny|Faktura, so each report keeps its own entry.
            this.klucz = (string.IsNullOrEmpty(klucz) ? @"Domyslny" : klucz) + @"|" + (nazwa ?? string.Empty);
            this.niePytajDozwolone = niePytajDozwolone;
            InitializeComponent();
            Text = string.IsNullOrEmpty(tytul) ? @"Sposób wydruku" : tytul;

            // Values up to 3 are preview and the printers. File modes are listed only when
            // plikiDozwolone is set, so at least three items are always present.
            foreach (SposobDruku s in Enum.GetValues(typeof(SposobDruku)))
                if (plikiDozwolone || (int)s <= 3)
                    cmbSposob.Items.Add(new RadioGroupItem(s, Opis(s)));

            // ustawienia zapamiętane, potem podane
            SposobDruku sposob = SposobDruku.Podglad;
            string kat = string.Empty;
            // The copy count is not stored, so it always comes from iloscKopii, raised to at least
            // 1.
            int kopie = Math.Max(1, iloscKopii);
            bool niePytaj = false;
            XElement u = Ustawienia().Elements(@"Ustawienie").FirstOrDefault(x => (string)x.Attribute(@"Klucz") == this.klucz);
            if (u != null)
            {
                // A missing or unparsable mode leaves sposob at 0, which matches no item, so the
                // first item (preview) is selected below. The same happens to a stored file mode
                // when files are not allowed.
                Enum.TryParse((string)u.Attribute(@"Sposob"), out sposob);
                kat = (string)u.Attribute(@"Katalog") ?? string.Empty;
                niePytaj = (string)u.Attribute(@"NiePytaj") == @"true";
            }
            // A directory passed by the caller overrides the stored one. With neither, Documents
            // (or the temp folder) plus the report name is used.
            if (!string.IsNullOrEmpty(katalog)) kat = katalog;
            if (kat.Length == 0) kat = Path.Combine(DomyslnyKatalog(), nazwa ?? string.Empty);

            cmbSposob.SelectedItem = cmbSposob.Items.Cast<RadioGroupItem>().FirstOrDefault(i => (SposobDruku)i.Value == sposob) ?? cmbSposob.Items[0];
            spinKopie.Value = kopie;
            spinKopie.Enabled = kopieDozwolone;
            txtKatalog.Text = kat;
            // A stored "do not ask" flag counts only when the caller allows the option.
            chkNiePytaj.Checked = niePytaj && niePytajDozwolone;
            chkNiePytaj.Visible = niePytajDozwolone;
            UstawKontrolki();
        }

        #region Właściwości
        /// <summary>Wybrany sposób wydruku</summary>
        public SposobDruku SposobDruku { get { return (SposobDruku)((RadioGroupItem)cmbSposob.SelectedItem).Value; } }
        /// <summary>Katalog zapisu plików</summary>
        public string Katalog { get { return txtKatalog.Text.Trim(); } }
        /// <summary>Liczba kopii</summary>
        public int IloscKopii { get { return Math.Max(1, (int)spinKopie.Value); } }
        /// <summary>Nie pytaj ponownie o sposób wydruku</summary>
        public bool NiePytaj { get { return chkNiePytaj.Checked; } }
        #endregion

        #region Metody
        /// <summary>
        /// Pokazuje okno; przy zapamiętanym "nie pytaj ponownie" zwraca OK bez okna (Shift pokazuje okno)
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// Pokazuje okno; przy zapamiętanym "nie pytaj ponownie" zwraca OK bez okna (Shift pokazuje okno)
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window wlasciciel)
        {
            // This hides rather than overrides Form.ShowDialog, so the shortcut applies only
            // through a FrmSposobDruku reference. When the window is skipped, FormClosing does not
            // run, the stored settings stay unchanged and the properties return the values loaded
            // in the constructor.
            if (NiePytaj && (Control.ModifierKeys & Keys.Shift) == 0)
            {
                DialogResult = DialogResult.OK;
                return DialogResult.OK;
            }
            return base.ShowDialog(wlasciciel);
        }

        /// <summary>
        /// Katalog domyślny: Dokumenty użytkownika (albo katalog tymczasowy)
        /// </summary>
        public static string DomyslnyKatalog()
        {
            string k = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return string.IsNullOrEmpty(k) ? Path.GetTempPath() : k;
        }

        private static string Opis(SposobDruku s)
        {
            switch (s)
            {
                case SposobDruku.Podglad: return @"Podgląd wydruku";
                case SposobDruku.Drukarka: return @"Drukarka domyślna";
                case SposobDruku.DrukarkaWybor: return @"Drukarka (wybór)";
                case SposobDruku.Txt: return @"Plik tekstowy (*.txt)";
                case SposobDruku.Png: return @"Obraz (*.png)";
                // File modes without their own text get e.g. Plik PDF (*.pdf) for Pdf, with the
                // extension from Report0.Rozszerzenie.
                default: return @"Plik " + s.ToString().ToUpperInvariant() + @" (*" + Report0.Rozszerzenie(s) + @")";
            }
        }

        private static string PlikUstawien()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Pelmeto", @"SposobDruku.xml");
        }

        private static XElement Ustawienia()
        {
            try
            {
                // An unreadable file shows a warning and yields an empty root, so a later save
                // writes a file holding only the current entry.
                if (File.Exists(PlikUstawien())) return XElement.Load(PlikUstawien());
            }
            catch (Exception ex)
            {
                MsgU.UwagaStandart(@"Nie można odczytać ustawień wydruku: " + ex.Message);
            }
            return new XElement(@"SposobDruku");
        }

        private void ZapiszUstawienia()
        {
            XElement x = Ustawienia();
            // Any entry with the same key is replaced. The mode is stored by its name, which
            // Enum.TryParse reads back in the constructor.
            x.Elements(@"Ustawienie").Where(e => (string)e.Attribute(@"Klucz") == klucz).Remove();
            x.Add(new XElement(@"Ustawienie", new XAttribute(@"Klucz", klucz), new XAttribute(@"Sposob", SposobDruku),
                new XAttribute(@"Katalog", Katalog), new XAttribute(@"NiePytaj", NiePytaj ? @"true" : @"false")));
            Directory.CreateDirectory(Path.GetDirectoryName(PlikUstawien()));
            x.Save(PlikUstawien());
        }

        private void UstawKontrolki()
        {
            // Directory controls are enabled only for file modes (values above 3). The null check
            // covers the time before an item is selected.
            bool plik = cmbSposob.SelectedItem != null && (int)SposobDruku > 3;
            txtKatalog.Enabled = btnKatalog.Enabled = lblKatalog.Enabled = plik;
        }

        private void btnKatalog_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog { SelectedPath = Katalog })
            {
                if (fbd.ShowDialog(this) == DialogResult.OK) txtKatalog.Text = fbd.SelectedPath;
            }
        }

        private void FrmSposobDruku_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or closing the window skips validation and saving.
            if (DialogResult != DialogResult.OK) return;
            try
            {
                // For file modes an empty directory keeps the dialog open; otherwise the directory
                // is created before the settings are saved.
                if ((int)SposobDruku > 3)
                {
                    if (Katalog.Length == 0)
                    {
                        MsgU.UwagaStandart(@"Podaj katalog zapisu plików.");
                        e.Cancel = true;
                        return;
                    }
                    Directory.CreateDirectory(Katalog);
                }
                ZapiszUstawienia();
            }
            catch (Exception ex)
            {
                // A failure creating the directory or writing the settings file is shown and keeps
                // the dialog open.
                MsgU.ErrorStandart(ex.Message);
                e.Cancel = true;
            }
        }

        private void InitializeComponent()
        {
            lblSposob = new LabelControl();
            cmbSposob = new ComboBox();
            lblKopie = new LabelControl();
            spinKopie = new SpinEdit();
            lblKatalog = new LabelControl();
            txtKatalog = new TextEdit();
            btnKatalog = new SimpleButton();
            chkNiePytaj = new CheckEdit();
            SuspendLayout();
            lblSposob.Location = new Point(12, 15);
            lblSposob.Text = @"Sposób wydruku:";
            cmbSposob.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSposob.Location = new Point(110, 12);
            cmbSposob.Size = new Size(278, 21);
            cmbSposob.SelectedIndexChanged += (s, e) => UstawKontrolki();
            lblKopie.Location = new Point(12, 44);
            lblKopie.Text = @"Liczba kopii:";
            spinKopie.Location = new Point(110, 41);
            spinKopie.Size = new Size(70, 20);
            spinKopie.Properties.MinValue = 1;
            spinKopie.Properties.MaxValue = 99;
            spinKopie.Properties.IsFloatValue = false;
            lblKatalog.Location = new Point(12, 73);
            lblKatalog.Text = @"Katalog plików:";
            txtKatalog.Location = new Point(110, 70);
            txtKatalog.Size = new Size(246, 20);
            btnKatalog.Location = new Point(362, 69);
            btnKatalog.Size = new Size(26, 22);
            btnKatalog.Text = @"...";
            btnKatalog.Click += btnKatalog_Click;
            chkNiePytaj.Location = new Point(108, 98);
            chkNiePytaj.Size = new Size(280, 20);
            chkNiePytaj.Text = @"Nie pytaj ponownie (Shift przy wydruku pokaże to okno)";
            btnOk.Location = new Point(232, 130);
            btnCancel.Location = new Point(313, 130);
            ClientSize = new Size(400, 165);
            Controls.AddRange(new Control[] { lblSposob, cmbSposob, lblKopie, spinKopie, lblKatalog, txtKatalog, btnKatalog, chkNiePytaj });
            Name = @"FrmSposobDruku";
            FormClosing += FrmSposobDruku_FormClosing;
            ResumeLayout(false);
        }
        #endregion
    }
}
