/*
 * Shows a small dialog with a message and, when the user confirms, asks for an XML key file,
 * checks it and registers it in the database through a stored procedure. CheckLicenseFile reads
 * the file's first row and runs its checks in stages: the Sektor prefix, then the Sign length and
 * checksum, then that Przedsiebiorstwo matches a value read from ConfigDB. Each stage runs only if
 * the one before it left the shared OK flag true. The form's closing handler calls this check and
 * keeps the dialog open on failure. Program sets up DevExpress skins before starting MainForm.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using Pelmeto;
using Pelmeto.Utils;
public sealed class ActivationForm : FrmStandart
        {
        private LabelControl lblInfo;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The label text can only be set after InitializeComponent, which creates lblInfo; the OK
        /// button caption comes from SzyfrHaslaU.OdKoduj applied to a fixed string.
        /// </summary>
        public ActivationForm(string info)
            {
            InitializeComponent();
            Text = "Plik wymaga weryfikacji";
            btnOk.Text = SzyfrHaslaU.OdKoduj("4041294348395677712238325545503264378145");
            lblInfo.Text = info;
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(29, 52);
            this.btnOk.Size = new System.Drawing.Size(140, 23);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(177, 52);
            this.btnCancel.Text = "Zamknij";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(22, 13);
            this.lblInfo.TabIndex = 210;
            this.lblInfo.Text = "labelControl1";
            // 
            // ActivationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 88);
            this.Controls.Add(this.lblInfo);
            this.Name = "ak";
            this.Text = "Plik wymaga weryfikacji";
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActivationForm_FormClosing);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        /// <summary>
        /// Grows the form to fit the label plus a 30 px margin, but never shrinks it. For example,
        /// a 300 px label on a 265 px form gives a width of 330. The height always follows the
        /// label, at the label height plus 47.
        /// </summary>
        private void ActivationForm_Load(object sender, EventArgs e)
            {
            if (lblInfo.Width + 30 > Width)
                {
                Width = lblInfo.Width + 30;
                }
            Height = lblInfo.Height + 47;
            }

        /// <summary>
        /// Only an OK close runs the key check; if the check fails, the close is cancelled so the
        /// user can pick another file or leave with the Zamknij button.
        /// </summary>
        private void ActivationForm_FormClosing(object sender, FormClosingEventArgs e)
            {
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                e.Cancel = !CheckLicenseFile();
                }
            }

        /// <summary>
        /// Doubles single quotes so a value can sit inside an N'...' literal: a'b becomes a''b.
        /// Null becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
            {
            return value == null ? String.Empty : value.ToString().Replace("'", "''");
            }

        /// <summary>
        /// Returns false when the file dialog is cancelled, when any check fails, or when an
        /// exception is raised; each failure path except the cancel shows a message first.
        /// </summary>
        public static bool CheckLicenseFile()
            {
            bool Wynik = true;
            try
                {
                OpenFileDialog fdl = new OpenFileDialog();
                fdl.Filter = "Plik klucza rejestracji Przedsiębiorstwo Inwestor|*.xml";
                if (fdl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                    XmlReader xmlReader = XmlReader.Create(fdl.FileName);
                    DataTable dtKlucz = new DataTable();
                    dtKlucz.ReadXml(xmlReader);
                    bool OK = false;
                    
                    string Sign = String.Empty;
                    int SignSuma = -12;
                    if (dtKlucz.Rows.Count > 0)
                        {
                        int Sektor = -4;
                        // Sektor is read as hexadecimal. Formatting with X6 pads to at least six
                        // digits, so Substring(0, 3) cannot fail. The length test then limits the
                        // value to 0xFFFFFF. For example, "777ABC" passes, but "1777ABC" gives
                        // seven digits and fails.
                        if (int.TryParse(dtKlucz.Rows[0]["Sektor"].ToString(), System.Globalization.NumberStyles.HexNumber, null, out Sektor))
                            {
                            if ((Sektor.ToString("X6").Substring(0, 3) == "777") && (Sektor.ToString("X6").Length == 6))
                                {
                                Sign = dtKlucz.Rows[0]["Sign"].ToString();
                                if (Sign.Length == 32)
                                    {
                                    OK = true;
                                    }
                                }
                            }

                        if (OK)
                            {
                            OK = false;
                            // The first two hex characters of Sign must parse to a positive sum.
                            // For example, "0A" gives 10, while "00" stops the check.
                            if (int.TryParse(Sign.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out SignSuma))
                                {
                                if (SignSuma > 0)
                                    {
                                    // Characters 2 to 31 of the 32-character Sign each become one
                                    // byte from 0 to 15. A non-hex character makes byte.Parse
                                    // throw, and the catch block reports it.
                                    byte[] b = new byte[30];
                                    for(int i = 0; i < 30; i++)
                                        {
                                        b[i] = byte.Parse(Sign.Substring(i + 2, 1), System.Globalization.NumberStyles.HexNumber);
                                        }

                                    if (SignSuma == MatmaU.Checksum(b))
                                        {
                                        OK = true;
                                        }
                                    }
                                }
                            }

                        if (OK)
                            {
                            // The query result and the key's Przedsiebiorstwo value are both
                            // trimmed and stripped of CRLF before comparing. A mismatch throws, so
                            // control goes straight to the catch block with this message.
                            string SqlPrzedsiebiorstwo = "SELECT 160 AS Sector, " + ColumnIds.AddressColumns.OGÓLNE + 
                                " AS przOperat" + ColumnIds.ItemColumns.pNazPrzed + 
                                ", '' AS etykieta FROM ConfigDB WHERE fdOpisKrotki = 'GłówneImpCUDParametry' AND fdTyp = " + ColumnIds.AddressColumns.Obszar;
                            string GSopWersja = MsSqlU.ExeComToString(SqlPrzedsiebiorstwo).Trim().Replace("\r\n", String.Empty).Replace("\r\n", String.Empty);
                            string KluczopWersja = dtKlucz.Rows[0]["Przedsiebiorstwo"].ToString().Trim().Replace("\r\n", String.Empty).Replace("\r\n", String.Empty);
                            if (KluczopWersja != GSopWersja)
                                {
                                throw new Exception("Klucz nie jest przeznaczony dla tej bazy danych.");
                                }
                            }

                        if (OK)
                            {
                            OK = false;
                            // Text fields pass through SqlText and Sektor through
                            // SzyfrHaslaU.ZaKoduj. The Rejestracja values are appended as they
                            // appear in the file. OK becomes true again only if MsSqlU.ExeCom
                            // reports success.
                            string SQL = "EXEC QSP_RejestracjaProgramu" +
                            ", @Sektor=" + SzyfrHaslaU.ZaKoduj(Sektor.ToString()) +
                            ", @Przedsiebiorstwo=N'" + SqlText(dtKlucz.Rows[0]["Nazwa"]) + "'" +
                            ", @RejestracjaMW=" + dtKlucz.Rows[0]["RejestracjaMW"] +
                            ", @RejestracjaTRN=" + dtKlucz.Rows[0]["RejestracjaTRN"] +
                            ", @RejestracjaDEC=" + dtKlucz.Rows[0]["RejestracjaDEC"] +
                            ", @RejestracjaWST=" + dtKlucz.Rows[0]["RejestracjaWST"] +
                            ", @RejestracjaPFD=" + dtKlucz.Rows[0]["RejestracjaPFD"] +
                            ", @RejestracjaKP=" + dtKlucz.Rows[0]["RejestracjaKP"] +
                            ", @KluczopWersja=N'' " +
                            ", @GSopWersja=N'" + SqlText(dtKlucz.Rows[0]["Przedsiebiorstwo"]) + "'" +
                            ", @RejestracjaWB=" + dtKlucz.Rows[0]["RejestracjaWB"] +
                            ", @RejestracjaIMP=" + dtKlucz.Rows[0]["RejestracjaIMP"] +
                            ", @Sign='" + SqlText(dtKlucz.Rows[0]["Sign"]) + "'";
                            if (MsSqlU.ExeCom(SQL))
                                {
                                MsgU.InfoStandart(SzyfrHaslaU.OdKoduj("32383528375552374230552352465129363330"));
                                OK = true;
                                }
                            }
                        }
                    xmlReader.Close();
                    // A single warning covers every failed stage that did not throw.
                    if (!OK)
                        {
                        MsgU.UwagaStandart(SzyfrHaslaU.OdKoduj("3332393228404241646345274126316434504043"));
                        Wynik = false;
                        }
                    }
                else 
                    {
                    Wynik = false;
                    }
                }
            catch (Exception ex)
                {
                MsgU.ErrorStandart(ex.Message);
                Wynik = false;
                }
            return Wynik;
            }
        }
internal static class Program
        {
/// <summary>
/// Set in Main before the message loop starts, so other code can reach the running main window
/// through it.
/// </summary>
static public MainForm MainForm;

        [STAThread]
        static void Main(string[] args)
            {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();

            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "MetropolisDark";
            DevExpress.LookAndFeel.UserLookAndFeel.Default.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.UseWindowsXPTheme = false;
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
            // Waits five seconds on the UI thread after the skin setup and before MainForm is
            // built.
            System.Threading.Thread.Sleep(5000);
            MainForm = new MainForm(args);
            Application.Run(MainForm);
            }
        /// <summary>
        /// Looks for another process with the same process name whose main module path equals this
        /// assembly's location with every "/" removed. It returns the first such process, or null
        /// when none matches.
        /// </summary>
        static public System.Diagnostics.Process FindPreviousInstance()
            {
            System.Diagnostics.Process CurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] prsList = System.Diagnostics.Process.GetProcessesByName(CurrentProcess.ProcessName);
            foreach (System.Diagnostics.Process prs in prsList)
                {
                if (prs.Id != CurrentProcess.Id)
                    {
                    if (System.Reflection.Assembly.GetExecutingAssembly().Location.Replace("/", String.Empty) == prs.MainModule.FileName)
                        {
                        return prs;
                        }
                    }
                }
            return null;
            }
        }
internal sealed class Diagnostics2
        {

        public Diagnostics2()
            {
            
            }
        /// <summary>
        /// Joins a fixed prefix, the runtime type name, a fixed separator and the argument's
        /// ToString text. The argument must not be null, since GetType is called on it.
        /// </summary>
        public static string FormatObjectInfo(object ClassName)
            {
            string Result = "A1614414A143414E414C323145342048323321303624 " + ClassName.GetType().Name + " 21253" + ClassName;
            return Result;
            }

        /// <summary>
        /// Codes 1 to 10 map to 32 to 41, which is the code plus 31. Codes 100001 to 100004 map to
        /// 43 to 46, so 100002 gives 44. Any other code gives 0, and 42 is never returned.
        /// </summary>
        public static int MapErrorCode(int Rodzaj)
            {
            switch (Rodzaj)
                {
                case 1:
                    return 32;
                case 2:
                    return 33;
                case 3:
                    return 34;
                case 4:
                    return 35;
                case 5:
                    return 36;
                case 6:
                    return 37;
                case 7:
                    return 38;
                case 8:
                    return 39;
                case 9:
                    return 40;
                case 10:
                    return 41;
                case 100001:
                    return 43;
                case 100002:
                    return 44;
                case 100003:
                    return 45;
                case 100004:
                    return 46;
                default:
                    return 0;
                }
            }

            public sealed class CodeTables
            {

                public sealed class CodeBlock
                    {
                    private int Dokument;
                    private int Pozycja;
                    private int wybDok;
                    private int wybPoz;
                    private int RozDok;
                    private int RozPoz;
                    }
            }
        }
