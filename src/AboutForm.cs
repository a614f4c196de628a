using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Pelmeto;
using Pelmeto.Utils;
using DevExpress.XtraEditors;
using System.Reflection;
using DevExpress.XtraEditors.Controls;

/// <summary>
/// Dialog built on FrmStandart; it moves the inherited btnOk and hides the inherited btnCancel.
/// </summary>
public sealed class AboutForm : FrmStandart
{
    /// <summary>
    /// Zapytanie o identyfikator stanowiska (nr IDE)
    /// </summary>
    private const string IdRe = @"SELECT SERVERPROPERTY('MachineName')";
    private LabelControl lbl_Wersja;
    private HyperLinkEdit lnk_Wspar;
    private LabelControl lbl_Opis;
    private LabelControl lbl_Copyright;
    private LabelControl lbl_Nazwa;
    private PictureBox pic_Logo;
    private GroupControl grp_Licencja;
    private LabelControl lbl_OsobaKontaktowa;
    private LabelControl lbl_Uzytkownik;
    private LabelControl lbl_Telefon;
    private LabelControl lbl_Kontrahent;
    private LabelControl lbl_Otwarcie;
    private LabelControl lbl_Pin;
    private GroupControl grp_Kontakt;
    private LabelControl lbl_Separator;
    private LabelControl lbl_Producent;
    private HyperLinkEdit lnk_Producent;
    private LabelControl lbl_Wsparcie;
    private LabelControl lbl_Www;
    private HyperLinkEdit lnk_Produkt;
    private LabelControl lbl_Info;
    private HyperLinkEdit lnk_MailtoK;
    private LabelControl lbl_Email;
    private HelpProvider helpProvider;
    /// <summary>
    /// Designer container; released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public AboutForm()
    {
        InitializeComponent();
    }

    void Frm_A_Informacje_Load(object sender, EventArgs e)
    {
        // ToString(3) keeps major.minor.build and appends it after the "Wersja: " text set by the
        // designer.
        lbl_Wersja.Text += Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        // Runs outside the try block, so the assembly must carry an AssemblyCopyrightAttribute or
        // Load throws at the [0] index.
        lbl_Copyright.Text = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        lbl_Nazwa.Text = Application.ProductName;

        // Only the first row of the settings table is read; every licence and user field below
        // comes from it.
        string _zap = @"SELECT TOP 1 * FROM " + eTabl.Zzzqa_Iwb_Ustawienia + @" WITH(NOLOCK)";
        System.Data.DataRow _drU = MsSqlU.ExeComToDataRow(_zap);

        lbl_Otwarcie.Text = _drU["LicDataUrChar"].ToString();
        // The line break is added only when contractor, name and e-mail are not all empty, so the
        // address line starts the label otherwise.
        lbl_Kontrahent.Text = _drU["UzytkownikKontrahent"].ToString() + " - " + _drU["UzytkownikNazwa"].ToString()
            + (_drU["UzytkownikEmail"].ToString() == string.Empty ? string.Empty : ", " + _drU["UzytkownikEmail"].ToString())
            + (_drU["UzytkownikKontrahent"].ToString() + _drU["UzytkownikNazwa"].ToString() + _drU["UzytkownikEmail"].ToString() == string.Empty ? string.Empty : "\r\n")
            + _drU["UzytkownikAdres"].ToString() + " - " + _drU["UzytkownikMiasto"].ToString();

        // Each optional field is appended after the designer's caption, or its label is hidden
        // when the field is empty.
        if (_drU["UzytkownikImie"].ToString().Length > 0)
        {
            lbl_Uzytkownik.Text += _drU["UzytkownikImie"].ToString();
        }
        else
        {
            lbl_Uzytkownik.Visible = false;
        }

        if (_drU["UzytkownikNazwisko"].ToString().Length > 0)
        {
            lbl_OsobaKontaktowa.Text += _drU["UzytkownikNazwisko"].ToString();
        }
        else
        {
            lbl_OsobaKontaktowa.Visible = false;
        }

        if (_drU["UzytkownikTelefon"].ToString().Length > 0)
        {
            lbl_Telefon.Text += _drU["UzytkownikTelefon"].ToString();
        }
        else
        {
            lbl_Telefon.Visible = false;
        }

        // Every exception in this block, including the ones thrown on purpose, goes to the catch
        // below, which shows the message and exits.
        try
        {
            int _pin = -1;

            // The stored PIN is decoded first and must parse as an int; otherwise the else branch
            // throws.
            if ((int.TryParse(SzyfrHaslaU.OdKoduj(_drU["LicPinUzu"].ToString()), out _pin)))
            {
                lbl_Pin.Text += _pin.ToString("0");


                string _pvNm = _drU["LicNumer"].ToString();           // Nr mPV z Ustawien

                // A stored licence number selects the offline check; an empty one selects the
                // server lookup.
                if (_pvNm.Length > 0)
                {
                    if (_pvNm.Length != (int)MatmaU.Potega2(5))
                    {
                        throw new Exception(SzyfrHaslaU.OdKoduj(@"PzYSvIVBPhISVYJZPQjgCMHkbGwbLyikAQhpIzUuLwYBMCoiSScZUiM="));
                    }
                    // Keeps the 12 characters that start at index 2 after the length check.
                    _pvNm = _pvNm.Substring(2, 12);

                    byte[] bLcz4 = MatmaU.StrToByte(_pvNm, SzyfrHaslaU.OdKoduj(@"IhgcAAwMExwNExwDExwFExwEEh4PEhIQExgBExcPExYA"));
                    bLcz4 = MatmaU.ConvertFrom4To8(bLcz4);

                    if (MatmaU.TestSum(bLcz4) == false)
                    {
                        throw new Exception(SzyfrHaslaU.OdKoduj(@"PzYSvIVBPhISVYJZPQjgCMHkbGwbLyikAQhpIzUuLwYBMCoiSScZUiM="));
                    }
                    else
                    {
                        // Bytes 5, 3 and 4 are read as base-256 digits, high to low; bytes 1, 2
                        // and 3 give 65536 + 512 + 3 = 66051, which must equal the PIN.
                        long lcz4 = Convert.ToInt64(bLcz4[5] * 256 * 256 + bLcz4[3] * 256 + bLcz4[4]);
                        if (_pin != lcz4)
                        {
                            throw new Exception(@"Nieprawidłowy Pin mPv");
                        }
                    }
                }
                else
                {
                    // Any failure in the server path, including a regex with no match making
                    // _xmMt[0] throw, is replaced by the single message from the catch.
                    try
                    {
                        var pMet = Assembly.GetEntryAssembly().GetName().Name;
                        _zap = @"EXEC [" + MsSqlU.bCen + "].[dbo].[sp_GetLicencjaMpv] @ProgramNazwa = '" + SzyfrHaslaU.ZaKoduj(pMet) + "', @SprawdzPin = 1";
                        DataTable _dtL = MsSqlU.ExeComToDataTable(_zap);

                        object _xdNm = MsSqlU.ExeComToObject(IdRe); // Pobranie nr IDE

                        if (_dtL.Rows.Count > 0)
                        {
                            // The decoded licence text must contain the machine name, a semicolon,
                            // a date of four, two and two digits split by non-word characters, and
                            // a semicolon.
                            MatchCollection _xmMt = Regex.Matches(SzyfrHaslaU.OdKoduj(_dtL.Rows[0]["Licencjas"].ToString()), @"(?<IDH>" + _xdNm + @")\;(?<DT>\d{4}\W\d{2}\W\d{2})\;");
                            int _tdNm = int.Parse(DateTime.Today.ToString("yyyyMMdd"));       // Data bieżąca
                            DateTime _dtNm = CzasU.StrToData(_xmMt[0].Groups["DT"].Value); // Wyjęcie daty licencji

                            // Both dates are compared as yyyyMMdd integers, so a later calendar
                            // day always gives a larger number.
                            if (_tdNm > int.Parse(_dtNm.ToString("yyyyMMdd")))              // Data bieżąca 
                            {
                                // Before failing, the cache row is rewritten with the machine name
                                // and a date 14 days in the past, so that the next lookup also
                                // sees an expired date.
                                _zap = "UPDATE " + MsSqlU.bCen + "..sp_GetLicencjaMpvCache SET Licencjap = '" + SzyfrHaslaU.ZaKoduj(_xdNm + @";" + DateTime.Today.AddDays(-14).ToString(@"yyyyMMdd") + @";") +
                                        "' WHERE ID = " + _dtL.Rows[0]["IDs"];
                                MsSqlU.ExeCom(_zap);    // Skasowanie Cache z mPV
                                throw new Exception();
                            }

                            // The closing parenthesis is part of the format string and is copied
                            // literally.
                            lbl_Pin.Text += @"  (" + _dtNm.ToString(@"dd.MM.yyyy)");

                        }
                        else
                        {
                            throw new Exception();
                        }

                    }
                    catch
                    {
                        throw new Exception(SzyfrHaslaU.OdKoduj(@"Lw4EBiAPIBYDJAotGSoHOF9ZOB4kXyUxMh8UHxsMAwAaFBE="));
                    }
                }
            }
            else
            {
                throw new Exception(SzyfrHaslaU.OdKoduj(@"KxYfAzwIPAYjHCYvFQ8pJgoCEg8XDQYhIBQ6CBY6ExMTExQR"));
            }
        }
        catch (Exception _e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(_e.Message, @"Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Exit ends the whole process, not just this dialog.
            System.Environment.Exit(0);
        }
    }

    /// <summary>
    /// Link errors are only reported to the user, and the dialog stays open.
    /// </summary>
    void lbl_Wspar_OpenLink(object sender, OpenLinkEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(@"http://www.vendor.example/");
        }
        catch (Exception _e)
        {
            MsgU.ErrorStandart(_e.Message);
        }
    }

    void lbl_mailtoK_OpenLink(object sender, OpenLinkEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(@"mailto:office@vendor.example");
        }
        catch (Exception _e)
        {
            MsgU.ErrorStandart(_e.Message);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. It also hooks Load and the two OpenLink handlers; without these hooks the
    /// licence check would never run.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
        this.lbl_Wersja = new LabelControl();
        this.lnk_Wspar = new HyperLinkEdit();
        this.lbl_Opis = new LabelControl();
        this.lbl_Copyright = new LabelControl();
        this.lbl_Nazwa = new LabelControl();
        this.pic_Logo = new PictureBox();
        this.grp_Licencja = new GroupControl();
        this.lbl_OsobaKontaktowa = new LabelControl();
        this.lbl_Uzytkownik = new LabelControl();
        this.lbl_Telefon = new LabelControl();
        this.lbl_Kontrahent = new LabelControl();
        this.lbl_Otwarcie = new LabelControl();
        this.lbl_Pin = new LabelControl();
        this.grp_Kontakt = new GroupControl();
        this.lnk_MailtoK = new HyperLinkEdit();
        this.lbl_Email = new LabelControl();
        this.lbl_Separator = new LabelControl();
        this.lbl_Producent = new LabelControl();
        this.lnk_Producent = new HyperLinkEdit();
        this.lbl_Wsparcie = new LabelControl();
        this.lbl_Www = new LabelControl();
        this.lnk_Produkt = new HyperLinkEdit();
        this.lbl_Info = new LabelControl();
        this.helpProvider = new HelpProvider();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Wspar.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grp_Licencja)).BeginInit();
        this.grp_Licencja.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grp_Kontakt)).BeginInit();
        this.grp_Kontakt.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_MailtoK.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Producent.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Produkt.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Location = new Point(398, 471);
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new Point(315, 471);
        this.btnCancel.Visible = false;
        // 
        // lbl_Wersja
        // 
        this.lbl_Wersja.Location = new Point(223, 50);
        this.lbl_Wersja.Name = "lbl_Wersja";
        this.lbl_Wersja.Size = new Size(90, 13);
        this.lbl_Wersja.TabIndex = 718;
        this.lbl_Wersja.Text = "Wersja: ";
        // 
        // lnk_Wspar
        // 
        this.lnk_Wspar.EditValue = "www.vendor.example";
        this.lnk_Wspar.Location = new Point(14, 384);
        this.lnk_Wspar.Name = "lnk_Wspar";
        this.lnk_Wspar.Properties.Appearance.BackColor = Color.Transparent;
        this.lnk_Wspar.Properties.Appearance.Options.UseBackColor = true;
        this.lnk_Wspar.Properties.BorderStyle = BorderStyles.NoBorder;
        this.lnk_Wspar.Size = new Size(92, 18);
        this.lnk_Wspar.TabIndex = 717;
        this.lnk_Wspar.OpenLink += new OpenLinkEventHandler(this.lbl_Wspar_OpenLink);
        // 
        // lbl_Opis
        // 
        this.lbl_Opis.AllowDrop = true;
        this.lbl_Opis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.lbl_Opis.AutoSizeMode = LabelAutoSizeMode.None;
        this.lbl_Opis.Location = new Point(16, 400);
        this.lbl_Opis.Name = "lbl_Opis";
        this.lbl_Opis.Size = new Size(445, 46);
        this.lbl_Opis.TabIndex = 716;
        this.lbl_Opis.Text = resources.GetString("lbl_Opis.Text");
        // 
        // lbl_Copyright
        // 
        this.lbl_Copyright.Location = new Point(16, 446);
        this.lbl_Copyright.Name = "lbl_Copyright";
        this.lbl_Copyright.Size = new Size(47, 13);
        this.lbl_Copyright.TabIndex = 715;
        this.lbl_Copyright.Text = "Copyright";
        // 
        // lbl_Nazwa
        // 
        this.lbl_Nazwa.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        this.lbl_Nazwa.Location = new Point(223, 31);
        this.lbl_Nazwa.Name = "lbl_Nazwa";
        this.lbl_Nazwa.Size = new Size(183, 13);
        this.lbl_Nazwa.TabIndex = 714;
        this.lbl_Nazwa.Text = "ImpWycBank";
        // 
        // pic_Logo
        // 
        this.pic_Logo.Image = ((Image)(resources.GetObject("pic_Logo.Image")));
        this.pic_Logo.Location = new Point(12, 12);
        this.pic_Logo.Name = "pic_Logo";
        this.pic_Logo.Size = new Size(202, 67);
        this.pic_Logo.TabIndex = 713;
        this.pic_Logo.TabStop = false;
        // 
        // grp_Licencja
        // 
        this.grp_Licencja.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.grp_Licencja.Controls.Add(this.lbl_OsobaKontaktowa);
        this.grp_Licencja.Controls.Add(this.lbl_Uzytkownik);
        this.grp_Licencja.Controls.Add(this.lbl_Telefon);
        this.grp_Licencja.Controls.Add(this.lbl_Kontrahent);
        this.grp_Licencja.Controls.Add(this.lbl_Otwarcie);
        this.grp_Licencja.Controls.Add(this.lbl_Pin);
        this.grp_Licencja.Location = new Point(14, 238);
        this.grp_Licencja.Name = "grp_Licencja";
        this.grp_Licencja.Size = new Size(462, 140);
        this.grp_Licencja.TabIndex = 722;
        this.grp_Licencja.Text = "Licencja";
        // 
        // lbl_OsobaKontaktowa
        // 
        this.lbl_OsobaKontaktowa.Location = new Point(6, 101);
        this.lbl_OsobaKontaktowa.Name = "lbl_OsobaKontaktowa";
        this.lbl_OsobaKontaktowa.Size = new Size(35, 13);
        this.lbl_OsobaKontaktowa.TabIndex = 713;
        this.lbl_OsobaKontaktowa.Text = "Osoba: ";
        // 
        // lbl_Uzytkownik
        // 
        this.lbl_Uzytkownik.Location = new Point(6, 82);
        this.lbl_Uzytkownik.Name = "lbl_Uzytkownik";
        this.lbl_Uzytkownik.Size = new Size(25, 13);
        this.lbl_Uzytkownik.TabIndex = 712;
        this.lbl_Uzytkownik.Text = "Użytkownik: ";
        // 
        // lbl_Telefon
        // 
        this.lbl_Telefon.Location = new Point(6, 63);
        this.lbl_Telefon.Name = "lbl_Telefon";
        this.lbl_Telefon.Size = new Size(24, 13);
        this.lbl_Telefon.TabIndex = 711;
        this.lbl_Telefon.Text = "Telefon: ";
        // 
        // lbl_Kontrahent
        // 
        this.lbl_Kontrahent.Location = new Point(6, 44);
        this.lbl_Kontrahent.Name = "lbl_Kontrahent";
        this.lbl_Kontrahent.Size = new Size(28, 13);
        this.lbl_Kontrahent.TabIndex = 710;
        this.lbl_Kontrahent.Text = "Klient";
        // 
        // lbl_Otwarcie
        // 
        this.lbl_Otwarcie.Location = new Point(6, 25);
        this.lbl_Otwarcie.Name = "lbl_Otwarcie";
        this.lbl_Otwarcie.Size = new Size(32, 13);
        this.lbl_Otwarcie.TabIndex = 709;
        this.lbl_Otwarcie.Text = "Data";
        // 
        // lbl_Pin
        // 
        this.lbl_Pin.Location = new Point(6, 120);
        this.lbl_Pin.Name = "lbl_Pin";
        this.lbl_Pin.Size = new Size(52, 13);
        this.lbl_Pin.TabIndex = 702;
        this.lbl_Pin.Text = "PIN: ";
        // 
        // grp_Kontakt
        // 
        this.grp_Kontakt.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.grp_Kontakt.Controls.Add(this.lnk_MailtoK);
        this.grp_Kontakt.Controls.Add(this.lbl_Email);
        this.grp_Kontakt.Controls.Add(this.lbl_Separator);
        this.grp_Kontakt.Controls.Add(this.lbl_Producent);
        this.grp_Kontakt.Controls.Add(this.lnk_Producent);
        this.grp_Kontakt.Controls.Add(this.lbl_Wsparcie);
        this.grp_Kontakt.Controls.Add(this.lbl_Www);
        this.grp_Kontakt.Controls.Add(this.lnk_Produkt);
        this.grp_Kontakt.Controls.Add(this.lbl_Info);
        this.grp_Kontakt.Location = new Point(14, 85);
        this.grp_Kontakt.Name = "grp_Kontakt";
        this.grp_Kontakt.Size = new Size(462, 147);
        this.grp_Kontakt.TabIndex = 723;
        this.grp_Kontakt.Text = "Kontakt";
        // 
        // lnk_MailtoK
        // 
        this.lnk_MailtoK.EditValue = "office@vendor.example";
        this.lnk_MailtoK.Location = new Point(151, 118);
        this.lnk_MailtoK.Name = "lnk_MailtoK";
        this.lnk_MailtoK.Properties.Appearance.BackColor = Color.Transparent;
        this.lnk_MailtoK.Properties.Appearance.Options.UseBackColor = true;
        this.lnk_MailtoK.Properties.BorderStyle = BorderStyles.NoBorder;
        this.lnk_MailtoK.Size = new Size(94, 18);
        this.lnk_MailtoK.TabIndex = 718;
        this.lnk_MailtoK.OpenLink += new OpenLinkEventHandler(this.lbl_mailtoK_OpenLink);
        // 
        // lbl_Email
        // 
        this.lbl_Email.Location = new Point(6, 120);
        this.lbl_Email.Name = "lbl_Email";
        this.lbl_Email.Size = new Size(142, 13);
        this.lbl_Email.TabIndex = 717;
        this.lbl_Email.Text = "Adres e-mail:";
        // 
        // lbl_Separator
        // 
        this.lbl_Separator.Location = new Point(124, 82);
        this.lbl_Separator.Name = "lbl_Separator";
        this.lbl_Separator.Size = new Size(4, 13);
        this.lbl_Separator.TabIndex = 712;
        this.lbl_Separator.Text = "|";
        // 
        // lbl_Producent
        // 
        this.lbl_Producent.Location = new Point(6, 25);
        this.lbl_Producent.Name = "lbl_Producent";
        this.lbl_Producent.Size = new Size(125, 13);
        this.lbl_Producent.TabIndex = 708;
        this.lbl_Producent.Text = "Producent:";
        // 
        // lnk_Producent
        // 
        this.lnk_Producent.EditValue = "www.vendor.example";
        this.lnk_Producent.Location = new Point(40, 80);
        this.lnk_Producent.Name = "lnk_Producent";
        this.lnk_Producent.Properties.Appearance.BackColor = Color.Transparent;
        this.lnk_Producent.Properties.Appearance.Options.UseBackColor = true;
        this.lnk_Producent.Properties.BorderStyle = BorderStyles.NoBorder;
        this.lnk_Producent.Size = new Size(88, 18);
        this.lnk_Producent.TabIndex = 711;
        // 
        // lbl_Wsparcie
        // 
        this.lbl_Wsparcie.Location = new Point(6, 44);
        this.lbl_Wsparcie.Name = "lbl_Wsparcie";
        this.lbl_Wsparcie.Size = new Size(173, 13);
        this.lbl_Wsparcie.TabIndex = 3;
        this.lbl_Wsparcie.Text = "Wsparcie techniczne";
        // 
        // lbl_Www
        // 
        this.lbl_Www.Location = new Point(6, 82);
        this.lbl_Www.Name = "lbl_Www";
        this.lbl_Www.Size = new Size(32, 13);
        this.lbl_Www.TabIndex = 710;
        this.lbl_Www.Text = "WWW:";
        // 
        // lnk_Produkt
        // 
        this.lnk_Produkt.EditValue = "http://www.product.example";
        this.lnk_Produkt.Location = new Point(132, 80);
        this.lnk_Produkt.Name = "lnk_Produkt";
        this.lnk_Produkt.Properties.Appearance.BackColor = Color.Transparent;
        this.lnk_Produkt.Properties.Appearance.Options.UseBackColor = true;
        this.lnk_Produkt.Properties.BorderStyle = BorderStyles.NoBorder;
        this.lnk_Produkt.Size = new Size(118, 18);
        this.lnk_Produkt.TabIndex = 5;
        // 
        // lbl_Info
        // 
        this.lbl_Info.Location = new Point(6, 63);
        this.lbl_Info.Name = "lbl_Info";
        this.lbl_Info.Size = new Size(214, 13);
        this.lbl_Info.TabIndex = 709;
        this.lbl_Info.Text = "Informacje o programie";
        // 
        // helpProvider
        // 
        this.helpProvider.HelpNamespace = "ImpWycBank.chm";
        // 
        // AboutForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(486, 507);
        this.Controls.Add(this.grp_Kontakt);
        this.Controls.Add(this.grp_Licencja);
        this.Controls.Add(this.lbl_Wersja);
        this.Controls.Add(this.lnk_Wspar);
        this.Controls.Add(this.lbl_Opis);
        this.Controls.Add(this.lbl_Copyright);
        this.Controls.Add(this.lbl_Nazwa);
        this.Controls.Add(this.pic_Logo);
        this.helpProvider.SetHelpKeyword(this, "Informacje");
        this.helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        this.Name = "AboutForm";
        this.helpProvider.SetShowHelp(this, true);
        this.Text = "Informacje o programie";
        this.Load += new EventHandler(this.Frm_A_Informacje_Load);
        this.Controls.SetChildIndex(this.btnOk, 0);
        this.Controls.SetChildIndex(this.btnCancel, 0);
        this.Controls.SetChildIndex(this.pic_Logo, 0);
        this.Controls.SetChildIndex(this.lbl_Nazwa, 0);
        this.Controls.SetChildIndex(this.lbl_Copyright, 0);
        this.Controls.SetChildIndex(this.lbl_Opis, 0);
        this.Controls.SetChildIndex(this.lnk_Wspar, 0);
        this.Controls.SetChildIndex(this.lbl_Wersja, 0);
        this.Controls.SetChildIndex(this.grp_Licencja, 0);
        this.Controls.SetChildIndex(this.grp_Kontakt, 0);
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Wspar.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grp_Licencja)).EndInit();
        this.grp_Licencja.ResumeLayout(false);
        this.grp_Licencja.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grp_Kontakt)).EndInit();
        this.grp_Kontakt.ResumeLayout(false);
        this.grp_Kontakt.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_MailtoK.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Producent.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lnk_Produkt.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
