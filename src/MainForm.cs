/*
 * Builds the main window around one master grid. The constructor runs the designer setup, then
 * turns the grid's main view and two new read-only detail views into a two-level master-detail
 * tree. It sends every change in the lookup, date and checked-combo filters to one shared handler
 * and hooks the help menu items and hyperlinks to their handlers. It also subscribes to status and
 * connection events on static utility classes and starts three timers. If the first connection
 * fails, or any setup step throws, the user sees an error message and the process exits with code
 * 0.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class MainForm : Pelmeto.Utils.FrmStandart
{
    /// <summary>
    /// Container for designer-created components; Dispose releases it only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar topBar;
    private DevExpress.XtraBars.Bar bottomBar;
    private DevExpress.XtraBars.BarDockControl dockTop;
    private DevExpress.XtraBars.BarDockControl dockBottom;
    private DevExpress.XtraBars.BarDockControl dockLeft;
    private DevExpress.XtraBars.BarDockControl dockRight;
    private DevExpress.XtraBars.BarStaticItem ConnectionStatusItem;
    private DevExpress.XtraBars.BarStaticItem DateStatusItem;
    private DevExpress.XtraBars.BarSubItem editMenu;
    private DevExpress.XtraBars.BarButtonItem editStatementItem;
    private DevExpress.XtraBars.BarSubItem tableMenu;
    private DevExpress.XtraBars.BarButtonItem exportToExcelItem;
    private DevExpress.XtraBars.BarButtonItem closeItem;
    private DevExpress.XtraBars.BarButtonItem reportPreview;
    private DevExpress.XtraBars.BarButtonItem reportSettings;
    private DevExpress.XtraEditors.PanelControl filterPanel;
    private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
    private DevExpress.XtraBars.BarSubItem statementMenu;
    private DevExpress.XtraEditors.HyperLinkEdit viewLink;
    private DevExpress.XtraEditors.HyperLinkEdit supportLink;
    private DevExpress.XtraEditors.HyperLinkEdit manualLink;
    private DevExpress.XtraEditors.HyperLinkEdit forumLink;
    private Pelmeto.Utils.GridPodstawowy gridMain;
    private DevExpress.XtraEditors.LabelControl headerLabel;
    private DevExpress.XtraEditors.LabelControl Lookup3Label;
    private DevExpress.XtraEditors.LabelControl Lookup1Label;
    private DevExpress.XtraEditors.LabelControl Lookup2Label;
    private DevExpress.XtraEditors.LabelControl DateToLabel;
    private DevExpress.XtraEditors.LabelControl DateFromLabel;
    private DevExpress.XtraEditors.DateEdit dateFrom;
    private DevExpress.XtraEditors.DateEdit dateTo;
    private DevExpress.XtraEditors.HyperLinkEdit guideLink;
    private DevExpress.XtraBars.BarButtonItem importFilesItem;
    private DevExpress.XtraEditors.HyperLinkEdit contactLink;
    private DevExpress.XtraBars.BarButtonItem lastImportItem;
    private DevExpress.XtraEditors.LookUpEdit Lookup1Edit;
    private DevExpress.XtraEditors.LookUpEdit Lookup2Edit;
    private DevExpress.XtraEditors.LookUpEdit Lookup3Edit;
    private DevExpress.XtraEditors.RadioGroup viewModeGroup;
    private DevExpress.XtraBars.BarButtonItem deleteSelectedItem;
    private DevExpress.XtraBars.BarButtonItem toolbarEdit;
    private DevExpress.XtraBars.BarButtonItem printItem;
    private DevExpress.XtraBars.BarStaticItem recordCount;
    private DevExpress.XtraBars.BarButtonItem restoreColumnsItem;
    private DevExpress.XtraBars.BarButtonItem saveChangesItem;
    private DevExpress.XtraBars.BarButtonItem toolbarExport;
    private DevExpress.XtraBars.BarButtonItem toolbarPrint;
    private DevExpress.XtraEditors.HyperLinkEdit donateLink;
    private DevExpress.XtraEditors.HyperLinkEdit releaseNotesLink;
    private DevExpress.XtraBars.BarButtonItem menuOpen;
    private DevExpress.XtraBars.BarButtonItem printBatchItem;
    private DevExpress.XtraBars.BarButtonItem menuAbout;
    private DevExpress.XtraBars.BarButtonItem menuLicense;
    private DevExpress.XtraEditors.HyperLinkEdit homepageLink;
    private DevExpress.XtraNavBar.NavBarControl navigator;
    private DevExpress.XtraNavBar.NavBarGroup navGroupMain;
    private DevExpress.XtraNavBar.NavBarGroup navGroupTools;
    private DevExpress.XtraNavBar.NavBarItem navItemOrders;
    private DevExpress.XtraNavBar.NavBarItem navItemInvoices;
    private DevExpress.XtraNavBar.NavBarItem navItemReports;
    private DevExpress.XtraNavBar.NavBarItem navItemArchive;
    private DevExpress.XtraBars.BarButtonItem sendMailItem;
    private System.Windows.Forms.NotifyIcon trayIcon;
    private System.Windows.Forms.ContextMenuStrip trayMenu;
    private System.Windows.Forms.ToolStripMenuItem trayExit;
    private DevExpress.XtraEditors.LabelControl CheckedCombo2Label;
    private DevExpress.XtraEditors.CheckedComboBoxEdit CheckedCombo2Edit;
    private DevExpress.XtraEditors.LabelControl CheckedCombo1Label;
    private DevExpress.XtraEditors.CheckedComboBoxEdit CheckedCombo1Edit;
    private System.Windows.Forms.HelpProvider helpProvider;
    private DevExpress.XtraBars.BarButtonItem quickFilterItem;
    private System.Windows.Forms.PictureBox LogoPictureBox;
    private DevExpress.XtraBars.BarCheckItem toolbarPin;
    private DevExpress.XtraBars.BarSubItem shortcutMenu;
    private DevExpress.XtraBars.BarButtonItem shortcutWithConfigItem;
    private DevExpress.XtraBars.BarButtonItem shortcutForConfigFileItem;
    private DevExpress.XtraBars.BarButtonItem fetchCustomersItem;
    private DevExpress.XtraNavBar.NavBarItem navItemSettings;
    private DevExpress.XtraBars.BarButtonItem currencyBalanceItem;
    private DevExpress.XtraNavBar.NavBarItem navItemExport;
    private DevExpress.XtraBars.BarButtonItem commentItem;
    private DevExpress.XtraBars.BarButtonItem fetchDocumentsItem;
    private DevExpress.XtraNavBar.NavBarItem navItemUsers;
    private DevExpress.XtraBars.BarButtonItem accountBalanceItem;
    private DevExpress.XtraBars.BarSubItem helpMenu;
    private DevExpress.XtraBars.BarButtonItem helpItem;
    private DevExpress.XtraBars.BarButtonItem cygnusItem;
    private DevExpress.XtraBars.BarButtonItem aboutItem;
    private DevExpress.XtraBars.BarButtonItem updateScriptItem;
    private DevExpress.XtraBars.BarButtonItem supportItem;
    private DevExpress.Utils.DefaultToolTipController toolTips;
    private DevExpress.XtraEditors.HyperLinkEdit feedbackLink;
    private DevExpress.XtraEditors.LabelControl Text1Label;
    private DevExpress.XtraEditors.LabelControl Text3Label;
    private DevExpress.XtraEditors.TextEdit Text3Edit;
    private DevExpress.XtraEditors.LabelControl Text2Label;
    private DevExpress.XtraEditors.TextEdit Text2Edit;
    private DevExpress.XtraEditors.TextEdit Text1Edit;
    private DevExpress.XtraEditors.HyperLinkEdit issuesLink;
    private DevExpress.XtraEditors.HyperLinkEdit wikiLink;
    private DevExpress.XtraEditors.HyperLinkEdit downloadLink;
    private DevExpress.XtraEditors.HyperLinkEdit donorsLink;
    private DevExpress.XtraBars.BarButtonItem cancelChangesItem;
    private DevExpress.XtraNavBar.NavBarItem navItemHome;
    private Pelmeto.eTabl CurrentTable;
    private bool isLoaded = false;
    /// <summary>
    /// Shared generator used only for the two randomized timer intervals in the constructor.
    /// </summary>
    private Random random = new Random();
    /// <summary>
    /// Detail view built in the constructor as the pattern for the first relation level.
    /// </summary>
    private GridView detailGridOne;
    /// <summary>
    /// Detail view built in the constructor as the pattern for the second relation level.
    /// </summary>
    private GridView detailGridTwo;
    /// <summary>
    /// The grid's main view cast to GridView; it receives the click, editor, row style and cell
    /// editor handlers.
    /// </summary>
    private GridView ResultsGridView;
    /// <summary>
    /// Delegate that wraps RefreshStatus, created right after the designer setup so other code can
    /// call back into this form.
    /// </summary>
    public StateHandler Refresher;

    /// <summary>
    /// Setup order matters: designer controls first, then views, event wiring, timers, and finally
    /// the connection; a throw at any step leaves the form half wired, and the catch ends the
    /// process.
    /// </summary>
    public MainForm(string[] args)
    {
        // Must run first, because every field touched below is created here and would still be
        // null otherwise.
        InitializeComponent();
        Refresher = new StateHandler(RefreshStatus);
        try
        {
            // The program name-and-version text becomes both the window title and the tray icon
            // tooltip.
            this.Text = Pelmeto.Utils.GloU.NazwaWersjaProg();
            trayIcon.Text = this.Text;
            // Start arguments are read before the connection is attempted at the end of the
            // constructor.
            Pelmeto.Utils.SaverConfigU.ReadStartArgs(args);

            // The as cast yields null if the main view is not a GridView; the next line would then
            // throw NullReferenceException, which the catch turns into an error message and exit.
            ResultsGridView = gridMain.MainView as GridView;
            ResultsGridView.RowCellClick += HandleRowCellClick;
            ResultsGridView.ShowingEditor += OnShowingEditor;
            ResultsGridView.RowStyle += OnRowStyle;
            ResultsGridView.CustomRowCellEdit += OnCustomRowCellEdit;

            // Adding the view to ViewCollection makes the grid own it; both detail views get
            // identical settings: not editable, no group panel or footer, and a 40-pixel indicator
            // column.
            detailGridOne = new GridView();
            gridMain.ViewCollection.Add(detailGridOne);
            detailGridOne.OptionsView.ShowGroupPanel = false;
            detailGridOne.ColumnPanelRowHeight = 24;
            detailGridOne.IndicatorWidth = 40;
            detailGridOne.OptionsView.ShowFooter = false;
            detailGridOne.OptionsBehavior.Editable = false;
            detailGridOne.OptionsSelection.EnableAppearanceFocusedCell = false;
            detailGridOne.OptionsView.EnableAppearanceEvenRow = true;
            detailGridOne.OptionsView.EnableAppearanceOddRow = true;

            detailGridTwo = new GridView();
            gridMain.ViewCollection.Add(detailGridTwo);
            detailGridTwo.OptionsView.ShowGroupPanel = false;
            detailGridTwo.ColumnPanelRowHeight = 24;
            detailGridTwo.IndicatorWidth = 40;
            detailGridTwo.OptionsView.ShowFooter = false;
            detailGridTwo.OptionsBehavior.Editable = false;
            detailGridTwo.OptionsSelection.EnableAppearanceFocusedCell = false;
            detailGridTwo.OptionsView.EnableAppearanceEvenRow = true;
            detailGridTwo.OptionsView.EnableAppearanceOddRow = true;

            // The grid uses a level's pattern view for detail rows whose relation name in the data
            // source equals RelationName, so these names must match the relations the bound data
            // exposes.
            GridLevelNode firstLevel = new GridLevelNode();
            firstLevel.LevelTemplate = detailGridOne;
            firstLevel.RelationName = StringTable.Get(1875781403);
            GridLevelNode secondLevel = new GridLevelNode();
            secondLevel.LevelTemplate = detailGridTwo;
            secondLevel.RelationName = StringTable.Get(1875784733);
            // Both levels are added as children of the root, so each master row can open either
            // detail.
            gridMain.LevelTree.Nodes.AddRange(new GridLevelNode[] { firstLevel, secondLevel });

            // The detail views reuse the grid's own indicator drawing handler, so indicator cells
            // are drawn the same way on every level.
            detailGridOne.CustomDrawRowIndicator += gridMain.mainView_CustomDrawRowIndicator;
            detailGridTwo.CustomDrawRowIndicator += gridMain.mainView_CustomDrawRowIndicator;

            // All seven filter editors share FilterChanged, so a change in any one of them runs
            // the same handler; the three text editors are not wired here.
            Lookup1Edit.EditValueChanged += FilterChanged;
            Lookup2Edit.EditValueChanged += FilterChanged;
            Lookup3Edit.EditValueChanged += FilterChanged;
            dateFrom.EditValueChanged += FilterChanged;
            dateTo.EditValueChanged += FilterChanged;
            CheckedCombo1Edit.EditValueChanged += FilterChanged;
            CheckedCombo2Edit.EditValueChanged += FilterChanged;

            helpItem.ItemClick += HelpClick;
            cygnusItem.ItemClick += CygnusClick;
            aboutItem.ItemClick += AboutClick;
            updateScriptItem.ItemClick += UpdateScriptClick;
            supportItem.ItemClick += SupportClick;

            guideLink.OpenLink += GuideLinkOpen;
            supportLink.OpenLink += SupportLinkOpen;
            viewLink.OpenLink += ViewLinkOpen;
            forumLink.OpenLink += ForumLinkOpen;
            manualLink.OpenLink += ManualLinkOpen;
            releaseNotesLink.OpenLink += ReleaseNotesLinkOpen;
            feedbackLink.OpenLink += FeedbackLinkOpen;
            issuesLink.OpenLink += IssuesLinkOpen;
            wikiLink.OpenLink += WikiLinkOpen;
            donorsLink.OpenLink += DonorsLinkOpen;
            downloadLink.OpenLink += DownloadLinkOpen;

            // Status changes raised by the static SferaU class are routed to this form's handler.
            Pelmeto.Utils.SferaU.OnStatusChangeSub += new Pelmeto.Utils.SferaU.StatusChangeDelegate(OnSferaStatusChanged);

            // Timer resolves to the Windows Forms timer, so ticks run on the UI thread; it
            // refreshes the date caption once every 1000 ms.
            Timer clockTimer = new Timer();
            clockTimer.Tick += UpdateDateCaption;
            clockTimer.Interval = 1000;
            clockTimer.Start();

            Timer firstRandomTimer = new Timer();
            firstRandomTimer.Tick += ValidateSettingsOnStart;
            // Next excludes its upper bound, so the first tick comes after 16383 to 32766 ms,
            // roughly 16 to 33 seconds; the timer keeps repeating unless its handler stops it.
            firstRandomTimer.Interval = random.Next(16383, 32767);
            firstRandomTimer.Start();

            Timer secondRandomTimer = new Timer();
            // The range 32767 to 65533 ms starts just above the first timer's maximum, so this
            // timer's first tick always comes after the first timer's first tick.
            secondRandomTimer.Interval = random.Next(32767, 65534);
            secondRandomTimer.Tick += VerifyConnectionKey;
            secondRandomTimer.Start();
            // The tray icon becomes visible only once the form has first been shown.
            Shown += delegate { trayIcon.Visible = true; };

            // Subscribing before InitializeConnection lets state changes raised during the first
            // connection attempt reach the handler.
            Pelmeto.Utils.MsSqlU.ConnectStateChange += new Pelmeto.Utils.MsSqlU.ConnectStateChangeDelegate(OnConnectionStateChanged);

            // A false result is treated as fatal: the user sees an error message and the process
            // exits.
            if (!InitializeConnection(false))
            {
                Pelmeto.Utils.MsgU.ErrorStandart(StringTable.Get(1875781500));
                // Exit code 0 is returned even though startup failed.
                Environment.Exit(0);
            }
        }
        catch (Exception ex)
        {
            Pelmeto.Utils.MsgU.ErrorStandart(ex.Message);
            Environment.Exit(0);
        }
    }

    /// <summary>
    /// Standard designer disposal: owned components are released only on explicit disposal, then
    /// the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
