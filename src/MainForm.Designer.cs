using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using Pelmeto.Utils;

public sealed partial class MainForm : FrmStandart
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
        DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.barManager = new DevExpress.XtraBars.BarManager(this.components);
        this.topBar = new DevExpress.XtraBars.Bar();
        this.statementMenu = new DevExpress.XtraBars.BarSubItem();
        this.importFilesItem = new DevExpress.XtraBars.BarButtonItem();
        this.printBatchItem = new DevExpress.XtraBars.BarButtonItem();
        this.fetchDocumentsItem = new DevExpress.XtraBars.BarButtonItem();
        this.fetchCustomersItem = new DevExpress.XtraBars.BarButtonItem();
        this.commentItem = new DevExpress.XtraBars.BarButtonItem();
        this.editMenu = new DevExpress.XtraBars.BarSubItem();
        this.editStatementItem = new DevExpress.XtraBars.BarButtonItem();
        this.cancelChangesItem = new DevExpress.XtraBars.BarButtonItem();
        this.deleteSelectedItem = new DevExpress.XtraBars.BarButtonItem();
        this.accountBalanceItem = new DevExpress.XtraBars.BarButtonItem();
        this.currencyBalanceItem = new DevExpress.XtraBars.BarButtonItem();
        this.restoreColumnsItem = new DevExpress.XtraBars.BarButtonItem();
        this.saveChangesItem = new DevExpress.XtraBars.BarButtonItem();
        this.shortcutMenu = new DevExpress.XtraBars.BarSubItem();
        this.shortcutWithConfigItem = new DevExpress.XtraBars.BarButtonItem();
        this.shortcutForConfigFileItem = new DevExpress.XtraBars.BarButtonItem();
        this.closeItem = new DevExpress.XtraBars.BarButtonItem();
        this.tableMenu = new DevExpress.XtraBars.BarSubItem();
        this.quickFilterItem = new DevExpress.XtraBars.BarButtonItem();
        this.sendMailItem = new DevExpress.XtraBars.BarButtonItem();
        this.printItem = new DevExpress.XtraBars.BarButtonItem();
        this.exportToExcelItem = new DevExpress.XtraBars.BarButtonItem();
        this.helpMenu = new DevExpress.XtraBars.BarSubItem();
        this.helpItem = new DevExpress.XtraBars.BarButtonItem();
        this.cygnusItem = new DevExpress.XtraBars.BarButtonItem();
        this.supportItem = new DevExpress.XtraBars.BarButtonItem();
        this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
        this.updateScriptItem = new DevExpress.XtraBars.BarButtonItem();
        this.bottomBar = new DevExpress.XtraBars.Bar();
        this.ConnectionStatusItem = new DevExpress.XtraBars.BarStaticItem();
        this.recordCount = new DevExpress.XtraBars.BarStaticItem();
        this.DateStatusItem = new DevExpress.XtraBars.BarStaticItem();
        this.dockTop = new DevExpress.XtraBars.BarDockControl();
        this.dockBottom = new DevExpress.XtraBars.BarDockControl();
        this.dockLeft = new DevExpress.XtraBars.BarDockControl();
        this.dockRight = new DevExpress.XtraBars.BarDockControl();
        this.reportPreview = new DevExpress.XtraBars.BarButtonItem();
        this.reportSettings = new DevExpress.XtraBars.BarButtonItem();
        this.lastImportItem = new DevExpress.XtraBars.BarButtonItem();
        this.toolbarEdit = new DevExpress.XtraBars.BarButtonItem();
        this.toolbarExport = new DevExpress.XtraBars.BarButtonItem();
        this.toolbarPrint = new DevExpress.XtraBars.BarButtonItem();
        this.menuOpen = new DevExpress.XtraBars.BarButtonItem();
        this.menuAbout = new DevExpress.XtraBars.BarButtonItem();
        this.menuLicense = new DevExpress.XtraBars.BarButtonItem();
        this.toolbarPin = new DevExpress.XtraBars.BarCheckItem();
        this.filterPanel = new DevExpress.XtraEditors.PanelControl();
        this.gridMain = new Pelmeto.Utils.GridPodstawowy();
        this.donorsLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.issuesLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.Text3Label = new DevExpress.XtraEditors.LabelControl();
        this.Text3Edit = new DevExpress.XtraEditors.TextEdit();
        this.Text2Label = new DevExpress.XtraEditors.LabelControl();
        this.Text2Edit = new DevExpress.XtraEditors.TextEdit();
        this.Text1Label = new DevExpress.XtraEditors.LabelControl();
        this.releaseNotesLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.LogoPictureBox = new System.Windows.Forms.PictureBox();
        this.CheckedCombo2Label = new DevExpress.XtraEditors.LabelControl();
        this.CheckedCombo2Edit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
        this.CheckedCombo1Label = new DevExpress.XtraEditors.LabelControl();
        this.CheckedCombo1Edit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
        this.navigator = new DevExpress.XtraNavBar.NavBarControl();
        this.navGroupMain = new DevExpress.XtraNavBar.NavBarGroup();
        this.navItemInvoices = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemOrders = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemUsers = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemSettings = new DevExpress.XtraNavBar.NavBarItem();
        this.navGroupTools = new DevExpress.XtraNavBar.NavBarGroup();
        this.navItemReports = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemHome = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemArchive = new DevExpress.XtraNavBar.NavBarItem();
        this.navItemExport = new DevExpress.XtraNavBar.NavBarItem();
        this.contactLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.guideLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.headerLabel = new DevExpress.XtraEditors.LabelControl();
        this.Lookup3Label = new DevExpress.XtraEditors.LabelControl();
        this.Lookup1Label = new DevExpress.XtraEditors.LabelControl();
        this.Lookup2Label = new DevExpress.XtraEditors.LabelControl();
        this.DateToLabel = new DevExpress.XtraEditors.LabelControl();
        this.DateFromLabel = new DevExpress.XtraEditors.LabelControl();
        this.dateFrom = new DevExpress.XtraEditors.DateEdit();
        this.dateTo = new DevExpress.XtraEditors.DateEdit();
        this.Lookup1Edit = new DevExpress.XtraEditors.LookUpEdit();
        this.Lookup2Edit = new DevExpress.XtraEditors.LookUpEdit();
        this.Lookup3Edit = new DevExpress.XtraEditors.LookUpEdit();
        this.viewModeGroup = new DevExpress.XtraEditors.RadioGroup();
        this.viewLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.manualLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.donateLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.feedbackLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.homepageLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.Text1Edit = new DevExpress.XtraEditors.TextEdit();
        this.wikiLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.downloadLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.supportLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.forumLink = new DevExpress.XtraEditors.HyperLinkEdit();
        this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
        this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.trayExit = new System.Windows.Forms.ToolStripMenuItem();
        this.helpProvider = new System.Windows.Forms.HelpProvider();
        this.toolTips = new DevExpress.Utils.DefaultToolTipController(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
        this.filterPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.donorsLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.issuesLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text3Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text2Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.releaseNotesLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckedCombo2Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckedCombo1Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.contactLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.guideLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup1Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup2Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup3Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewModeGroup.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.manualLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.donateLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.feedbackLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.homepageLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text1Edit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.wikiLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.downloadLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.supportLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.forumLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
        this.trayMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Location = new System.Drawing.Point(763, 433);
        this.btnOk.Visible = false;
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(846, 433);
        this.btnCancel.Visible = false;
        // 
        // barManager
        // 
        this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
        this.topBar,
        this.bottomBar});
        this.barManager.DockControls.Add(this.dockTop);
        this.barManager.DockControls.Add(this.dockBottom);
        this.barManager.DockControls.Add(this.dockLeft);
        this.barManager.DockControls.Add(this.dockRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.ConnectionStatusItem,
        this.DateStatusItem,
        this.editMenu,
        this.editStatementItem,
        this.tableMenu,
        this.exportToExcelItem,
        this.closeItem,
        this.reportPreview,
        this.reportSettings,
        this.statementMenu,
        this.importFilesItem,
        this.lastImportItem,
        this.deleteSelectedItem,
        this.toolbarEdit,
        this.printItem,
        this.recordCount,
        this.restoreColumnsItem,
        this.saveChangesItem,
        this.toolbarExport,
        this.toolbarPrint,
        this.menuOpen,
        this.printBatchItem,
        this.menuAbout,
        this.menuLicense,
        this.sendMailItem,
        this.quickFilterItem,
        this.toolbarPin,
        this.shortcutMenu,
        this.shortcutWithConfigItem,
        this.shortcutForConfigFileItem,
        this.fetchCustomersItem,
        this.currencyBalanceItem,
        this.commentItem,
        this.fetchDocumentsItem,
        this.accountBalanceItem,
        this.helpMenu,
        this.helpItem,
        this.cygnusItem,
        this.aboutItem,
        this.updateScriptItem,
        this.supportItem,
        this.cancelChangesItem});
        this.barManager.MainMenu = this.topBar;
        this.barManager.MaxItemId = 68;
        this.barManager.StatusBar = this.bottomBar;
        // 
        // topBar
        // 
        this.topBar.BarName = "Main menu";
        this.topBar.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)(((((DevExpress.XtraBars.BarCanDockStyle.Floating | DevExpress.XtraBars.BarCanDockStyle.Left) 
        | DevExpress.XtraBars.BarCanDockStyle.Top) 
        | DevExpress.XtraBars.BarCanDockStyle.Right) 
        | DevExpress.XtraBars.BarCanDockStyle.Bottom)));
        this.topBar.DockCol = 0;
        this.topBar.DockRow = 0;
        this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.statementMenu),
        new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
        new DevExpress.XtraBars.LinkPersistInfo(this.tableMenu),
        new DevExpress.XtraBars.LinkPersistInfo(this.helpMenu)});
        this.topBar.OptionsBar.AllowQuickCustomization = false;
        this.topBar.OptionsBar.DisableClose = true;
        this.topBar.OptionsBar.DisableCustomization = true;
        this.topBar.OptionsBar.DrawDragBorder = false;
        this.topBar.OptionsBar.UseWholeRow = true;
        this.topBar.Text = "Main menu";
        // 
        // statementMenu
        // 
        this.statementMenu.Caption = "&Wyciąg";
        this.statementMenu.Id = 11;
        this.statementMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.importFilesItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.lastImportItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.printBatchItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.fetchDocumentsItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.fetchCustomersItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.commentItem, true)});
        this.statementMenu.Name = "Menu";
        // 
        // importFilesItem
        // 
        this.importFilesItem.Caption = "&Import plików";
        this.importFilesItem.Glyph = ImageResources.LoadImage26();
        this.importFilesItem.Id = 14;
        this.importFilesItem.LargeGlyph = ImageResources.LoadImage27();
        this.importFilesItem.Name = "ImportPlikow";
        this.importFilesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportFilesClick);
        // 
        // printBatchItem
        // 
        this.printBatchItem.Caption = "&Wydruk paczki";
        this.printBatchItem.Glyph = ImageResources.LoadImage61();
        this.printBatchItem.Id = 43;
        this.printBatchItem.LargeGlyph = ImageResources.LoadImage45();
        this.printBatchItem.Name = "PrintGrid";
        this.printBatchItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintBatchClick);
        // 
        // fetchDocumentsItem
        // 
        this.fetchDocumentsItem.Caption = "&Dokumenty";
        this.fetchDocumentsItem.Glyph = ImageResources.LoadImage72();
        this.fetchDocumentsItem.Id = 59;
        this.fetchDocumentsItem.LargeGlyph = ImageResources.LoadImage73();
        this.fetchDocumentsItem.Name = "PobierzDokumenty";
        this.fetchDocumentsItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.fetchDocumentsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FetchDocumentsClick);
        // 
        // fetchCustomersItem
        // 
        this.fetchCustomersItem.Caption = "&Klienci";
        this.fetchCustomersItem.Glyph = ImageResources.LoadImage09();
        this.fetchCustomersItem.Id = 56;
        this.fetchCustomersItem.LargeGlyph = ImageResources.LoadImage10();
        this.fetchCustomersItem.Name = "PobierzKlientow";
        this.fetchCustomersItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.fetchCustomersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FetchCustomersClick);
        // 
        // commentItem
        // 
        this.commentItem.Caption = "&Komentarz";
        this.commentItem.Id = 58;
        this.commentItem.Name = "Komentarz";
        this.commentItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.commentItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CommentClick);
        // 
        // editMenu
        // 
        this.editMenu.Caption = "E&dycja";
        this.editMenu.Id = 2;
        this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.editStatementItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.cancelChangesItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.deleteSelectedItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.accountBalanceItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.currencyBalanceItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.restoreColumnsItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.saveChangesItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.shortcutMenu),
        new DevExpress.XtraBars.LinkPersistInfo(this.closeItem, true)});
        this.editMenu.Name = "Wyciag";
        // 
        // editStatementItem
        // 
        this.editStatementItem.Caption = "&Edycja Wyciągu";
        this.editStatementItem.Glyph = ImageResources.LoadImage67();
        this.editStatementItem.Id = 4;
        this.editStatementItem.LargeGlyph = ImageResources.LoadImage68();
        this.editStatementItem.Name = "Edycja";
        this.editStatementItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditStatementClick);
        // 
        // cancelChangesItem
        // 
        this.cancelChangesItem.Caption = "&Anuluj zmiany";
        this.cancelChangesItem.Glyph = ImageResources.LoadImage01();
        this.cancelChangesItem.Id = 67;
        this.cancelChangesItem.Name = "CofnijZmiany";
        this.cancelChangesItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.cancelChangesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelChangesClick);
        // 
        // deleteSelectedItem
        // 
        this.deleteSelectedItem.Caption = "&-";
        this.deleteSelectedItem.Glyph = ImageResources.LoadImage38();
        this.deleteSelectedItem.Id = 31;
        this.deleteSelectedItem.LargeGlyph = ImageResources.LoadImage39();
        this.deleteSelectedItem.Name = "btnUsunWybrane";
        this.deleteSelectedItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSelectedClick);
        // 
        // accountBalanceItem
        // 
        this.accountBalanceItem.Caption = "&Pokaż saldo konta";
        this.accountBalanceItem.Id = 60;
        this.accountBalanceItem.Name = "PokazSaldoKonta";
        this.accountBalanceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAccountBalanceClick);
        // 
        // currencyBalanceItem
        // 
        this.currencyBalanceItem.Caption = "&Pokaż saldo waluty";
        this.currencyBalanceItem.Glyph = ImageResources.LoadImage64();
        this.currencyBalanceItem.Id = 57;
        this.currencyBalanceItem.LargeGlyph = ImageResources.LoadImage65();
        this.currencyBalanceItem.Name = "PokazSaldoWaluty";
        this.currencyBalanceItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.currencyBalanceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowCurrencyBalanceClick);
        // 
        // restoreColumnsItem
        // 
        this.restoreColumnsItem.Caption = "&Powrót do kolumn";
        this.restoreColumnsItem.Id = 35;
        this.restoreColumnsItem.Name = "PowrotDoKolumn";
        this.restoreColumnsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RestoreColumnsClick);
        // 
        // saveChangesItem
        // 
        this.saveChangesItem.Caption = "&Zapisz zmiany";
        this.saveChangesItem.Id = 36;
        this.saveChangesItem.Name = "ZatwierdzZmiany";
        this.saveChangesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveChangesClick);
        // 
        // shortcutMenu
        // 
        this.shortcutMenu.Caption = "Co&fnij";
        this.shortcutMenu.Id = 53;
        this.shortcutMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.shortcutWithConfigItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.shortcutForConfigFileItem)});
        this.shortcutMenu.Name = "Cofnij";
        // 
        // shortcutWithConfigItem
        // 
        this.shortcutWithConfigItem.Caption = "&Ctrl+Z";
        this.shortcutWithConfigItem.Id = 54;
        this.shortcutWithConfigItem.Name = "Ctrlz";
        this.shortcutWithConfigItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveShortcutWithConfig);
        // 
        // shortcutForConfigFileItem
        // 
        this.shortcutForConfigFileItem.Caption = "&Ctrl+Z+Z";
        this.shortcutForConfigFileItem.Id = 55;
        this.shortcutForConfigFileItem.Name = "CtrlzCtrlz";
        this.shortcutForConfigFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveShortcutForConfigFile);
        // 
        // closeItem
        // 
        this.closeItem.Caption = "&Zamknij";
        this.closeItem.Id = 7;
        this.closeItem.Name = "Zamknij";
        this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseClick);
        // 
        // tableMenu
        // 
        this.tableMenu.Caption = "T&abela";
        this.tableMenu.Id = 5;
        this.tableMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.quickFilterItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.sendMailItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.exportToExcelItem)});
        this.tableMenu.Name = "Menu2";
        // 
        // quickFilterItem
        // 
        this.quickFilterItem.Caption = "&Szybkie filtrowanie";
        this.quickFilterItem.Glyph = ImageResources.LoadImage48();
        this.quickFilterItem.Id = 50;
        this.quickFilterItem.LargeGlyph = ImageResources.LoadImage49();
        this.quickFilterItem.Name = "szybkiefiltrowanie";
        this.quickFilterItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.quickFilterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.QuickFilterClick);
        // 
        // sendMailItem
        // 
        this.sendMailItem.Caption = "&Wyślij";
        this.sendMailItem.Glyph = ImageResources.LoadImage78();
        this.sendMailItem.Id = 48;
        this.sendMailItem.LargeGlyph = ImageResources.LoadImage79();
        this.sendMailItem.Name = "wyslijmail";
        this.sendMailItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SendMailClick);
        // 
        // printItem
        // 
        this.printItem.Caption = "&Wydrukuj";
        this.printItem.Glyph = ImageResources.LoadImage32();
        this.printItem.Id = 33;
        this.printItem.LargeGlyph = ImageResources.LoadImage33();
        this.printItem.Name = "Drukuj";
        this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintClick);
        // 
        // exportToExcelItem
        // 
        this.exportToExcelItem.Caption = "&Excel";
        this.exportToExcelItem.Glyph = ImageResources.LoadImage35();
        this.exportToExcelItem.Id = 6;
        this.exportToExcelItem.LargeGlyph = ImageResources.LoadImage36();
        this.exportToExcelItem.Name = "btnExportuj";
        this.exportToExcelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportToExcelClick);
        // 
        // helpMenu
        // 
        this.helpMenu.Caption = "P&omoc";
        this.helpMenu.Id = 61;
        this.helpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.helpItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.cygnusItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.supportItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.aboutItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.updateScriptItem)});
        this.helpMenu.Name = "Pomoc";
        this.helpMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        // 
        // helpItem
        // 
        this.helpItem.Caption = "&Pomoc";
        this.helpItem.Id = 62;
        this.helpItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
        this.helpItem.Name = "Pomocbtn";
        // 
        // cygnusItem
        // 
        this.cygnusItem.Caption = "&Cygnus";
        this.cygnusItem.Id = 63;
        this.cygnusItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
        this.cygnusItem.Name = "cygnus";
        // 
        // supportItem
        // 
        this.supportItem.Caption = "&Wsparcie";
        this.supportItem.Id = 66;
        this.supportItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
        this.supportItem.Name = "stronainternetowa";
        // 
        // aboutItem
        // 
        this.aboutItem.Caption = "O &programie";
        this.aboutItem.Id = 64;
        this.aboutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
        this.aboutItem.Name = "oprograminie";
        // 
        // updateScriptItem
        // 
        this.updateScriptItem.Caption = "Skrypt aktualizacji foo";
        this.updateScriptItem.Id = 65;
        this.updateScriptItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
        this.updateScriptItem.Name = "skryptaktualizacjifoo";
        // 
        // bottomBar
        // 
        this.bottomBar.BarName = "Status bar";
        this.bottomBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        this.bottomBar.DockCol = 0;
        this.bottomBar.DockRow = 0;
        this.bottomBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        this.bottomBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.ConnectionStatusItem),
        new DevExpress.XtraBars.LinkPersistInfo(this.recordCount),
        new DevExpress.XtraBars.LinkPersistInfo(this.DateStatusItem)});
        this.bottomBar.OptionsBar.AllowQuickCustomization = false;
        this.bottomBar.OptionsBar.DrawDragBorder = false;
        this.bottomBar.OptionsBar.UseWholeRow = true;
        this.bottomBar.Text = "Status bar";
        // 
        // ConnectionStatusItem
        // 
        this.ConnectionStatusItem.Caption = "barStaticItem1";
        this.ConnectionStatusItem.Id = 0;
        this.ConnectionStatusItem.Name = "btnOperator";
        this.ConnectionStatusItem.TextAlignment = System.Drawing.StringAlignment.Near;
        this.ConnectionStatusItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        // 
        // recordCount
        // 
        this.recordCount.Caption = "barStaticItem2";
        this.recordCount.Id = 34;
        this.recordCount.Name = "wyswietlanie";
        this.recordCount.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // DateStatusItem
        // 
        this.DateStatusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        this.DateStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.DateStatusItem.Caption = "barStaticItem3";
        this.DateStatusItem.Id = 1;
        this.DateStatusItem.Name = "info";
        this.DateStatusItem.TextAlignment = System.Drawing.StringAlignment.Near;
        // 
        // dockTop
        // 
        this.toolTips.SetAllowHtmlText(this.dockTop, DevExpress.Utils.DefaultBoolean.Default);
        this.dockTop.CausesValidation = false;
        this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.dockTop.Location = new System.Drawing.Point(0, 0);
        this.dockTop.Size = new System.Drawing.Size(934, 22);
        // 
        // dockBottom
        // 
        this.toolTips.SetAllowHtmlText(this.dockBottom, DevExpress.Utils.DefaultBoolean.Default);
        this.dockBottom.CausesValidation = false;
        this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.dockBottom.Location = new System.Drawing.Point(0, 461);
        this.dockBottom.Size = new System.Drawing.Size(934, 25);
        // 
        // dockLeft
        // 
        this.toolTips.SetAllowHtmlText(this.dockLeft, DevExpress.Utils.DefaultBoolean.Default);
        this.dockLeft.CausesValidation = false;
        this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.dockLeft.Location = new System.Drawing.Point(0, 22);
        this.dockLeft.Size = new System.Drawing.Size(0, 439);
        // 
        // dockRight
        // 
        this.toolTips.SetAllowHtmlText(this.dockRight, DevExpress.Utils.DefaultBoolean.Default);
        this.dockRight.CausesValidation = false;
        this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.dockRight.Location = new System.Drawing.Point(934, 22);
        this.dockRight.Size = new System.Drawing.Size(0, 439);
        // 
        // reportPreview
        // 
        this.reportPreview.Caption = "barButtonItem6";
        this.reportPreview.Id = 8;
        this.reportPreview.Name = "barButtonItem1";
        toolTipTitleItem1.Text = "barButtonItem6";
        superToolTip1.Items.Add(toolTipTitleItem1);
        this.reportPreview.SuperTip = superToolTip1;
        this.reportPreview.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.reportPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditStatementClick);
        // 
        // reportSettings
        // 
        this.reportSettings.Caption = "&Zamknij";
        this.reportSettings.Id = 10;
        this.reportSettings.Name = "btnClose";
        toolTipTitleItem2.Text = "&Zamknij";
        superToolTip2.Items.Add(toolTipTitleItem2);
        this.reportSettings.SuperTip = superToolTip2;
        this.reportSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseClick);
        // 
        // lastImportItem
        // 
        this.lastImportItem.Caption = "&Wybierz ostatni import";
        this.lastImportItem.Id = 17;
        this.lastImportItem.Name = "WybierzOstatnioZimportowane";
        toolTipTitleItem3.Text = "Wybierz ostatni import";
        superToolTip3.Items.Add(toolTipTitleItem3);
        this.lastImportItem.SuperTip = superToolTip3;
        this.lastImportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportFilesClick);
        // 
        // toolbarEdit
        // 
        this.toolbarEdit.Caption = "&-";
        this.toolbarEdit.Id = 32;
        this.toolbarEdit.Name = "USunWyciagiWhereFirmaOperator";
        this.toolbarEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        this.toolbarEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSelectedClick);
        // 
        // toolbarExport
        // 
        this.toolbarExport.Caption = "Cofnij";
        this.toolbarExport.Id = 39;
        this.toolbarExport.Name = "Cofnij";
        toolTipTitleItem4.Text = "Cofnij";
        superToolTip4.Items.Add(toolTipTitleItem4);
        this.toolbarExport.SuperTip = superToolTip4;
        // 
        // toolbarPrint
        // 
        this.toolbarPrint.Caption = "Ctrl";
        this.toolbarPrint.Id = 40;
        this.toolbarPrint.Name = "CtrlzCtrlz";
        toolTipTitleItem5.Text = "Ctrl";
        superToolTip5.Items.Add(toolTipTitleItem5);
        this.toolbarPrint.SuperTip = superToolTip5;
        // 
        // menuOpen
        // 
        this.menuOpen.Caption = "Ctrl";
        this.menuOpen.Id = 42;
        this.menuOpen.Name = "Ctrlz";
        toolTipTitleItem6.Text = "Ctrl";
        superToolTip6.Items.Add(toolTipTitleItem6);
        this.menuOpen.SuperTip = superToolTip6;
        // 
        // menuAbout
        // 
        this.menuAbout.Caption = "SpisReczny";
        this.menuAbout.Id = 44;
        this.menuAbout.Name = "SpisReczny";
        toolTipTitleItem7.Text = "SpisReczny";
        superToolTip7.Items.Add(toolTipTitleItem7);
        this.menuAbout.SuperTip = superToolTip7;
        this.menuAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintBatchClick);
        // 
        // menuLicense
        // 
        this.menuLicense.Caption = "btnWYDRUKUJ";
        this.menuLicense.Id = 46;
        this.menuLicense.Name = "btnWYDRUKUJ";
        toolTipTitleItem8.Text = "btnWYDRUKUJ";
        superToolTip8.Items.Add(toolTipTitleItem8);
        this.menuLicense.SuperTip = superToolTip8;
        // 
        // toolbarPin
        // 
        this.toolbarPin.Caption = "przypnij";
        this.toolbarPin.Id = 51;
        this.toolbarPin.Name = "przypnij";
        // 
        // filterPanel
        // 
        this.toolTips.SetAllowHtmlText(this.filterPanel, DevExpress.Utils.DefaultBoolean.Default);
        this.filterPanel.Controls.Add(this.gridMain);
        this.filterPanel.Controls.Add(this.donorsLink);
        this.filterPanel.Controls.Add(this.issuesLink);
        this.filterPanel.Controls.Add(this.Text3Label);
        this.filterPanel.Controls.Add(this.Text3Edit);
        this.filterPanel.Controls.Add(this.Text2Label);
        this.filterPanel.Controls.Add(this.Text2Edit);
        this.filterPanel.Controls.Add(this.Text1Label);
        this.filterPanel.Controls.Add(this.releaseNotesLink);
        this.filterPanel.Controls.Add(this.LogoPictureBox);
        this.filterPanel.Controls.Add(this.CheckedCombo2Label);
        this.filterPanel.Controls.Add(this.CheckedCombo2Edit);
        this.filterPanel.Controls.Add(this.CheckedCombo1Label);
        this.filterPanel.Controls.Add(this.CheckedCombo1Edit);
        this.filterPanel.Controls.Add(this.navigator);
        this.filterPanel.Controls.Add(this.contactLink);
        this.filterPanel.Controls.Add(this.guideLink);
        this.filterPanel.Controls.Add(this.headerLabel);
        this.filterPanel.Controls.Add(this.Lookup3Label);
        this.filterPanel.Controls.Add(this.Lookup1Label);
        this.filterPanel.Controls.Add(this.Lookup2Label);
        this.filterPanel.Controls.Add(this.DateToLabel);
        this.filterPanel.Controls.Add(this.DateFromLabel);
        this.filterPanel.Controls.Add(this.dateFrom);
        this.filterPanel.Controls.Add(this.dateTo);
        this.filterPanel.Controls.Add(this.Lookup1Edit);
        this.filterPanel.Controls.Add(this.Lookup2Edit);
        this.filterPanel.Controls.Add(this.Lookup3Edit);
        this.filterPanel.Controls.Add(this.viewModeGroup);
        this.filterPanel.Controls.Add(this.viewLink);
        this.filterPanel.Controls.Add(this.manualLink);
        this.filterPanel.Controls.Add(this.donateLink);
        this.filterPanel.Controls.Add(this.feedbackLink);
        this.filterPanel.Controls.Add(this.homepageLink);
        this.filterPanel.Controls.Add(this.Text1Edit);
        this.filterPanel.Controls.Add(this.wikiLink);
        this.filterPanel.Controls.Add(this.downloadLink);
        this.filterPanel.Controls.Add(this.supportLink);
        this.filterPanel.Controls.Add(this.forumLink);
        this.filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.filterPanel.Location = new System.Drawing.Point(0, 22);
        this.filterPanel.Name = "panelControl1";
        this.filterPanel.Size = new System.Drawing.Size(934, 439);
        this.filterPanel.TabIndex = 762;
        // 
        // gridMain
        // 
        this.gridMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.gridMain.Location = new System.Drawing.Point(5, 86);
        this.gridMain.MeniWidok = false;
        this.gridMain.MenuManager = this.barManager;
        this.gridMain.Name = "gridControl1";
        this.gridMain.Size = new System.Drawing.Size(924, 347);
        this.gridMain.TabIndex = 44;
        // 
        // donorsLink
        // 
        this.donorsLink.EditValue = "http://help.example/knowledgebase.php";
        this.donorsLink.Location = new System.Drawing.Point(146, 36);
        this.donorsLink.Name = "hyperLinkEdit8";
        this.donorsLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.donorsLink.Properties.Appearance.Options.UseBackColor = true;
        this.donorsLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.donorsLink.Size = new System.Drawing.Size(76, 18);
        this.donorsLink.TabIndex = 796;
        // 
        // issuesLink
        // 
        this.issuesLink.EditValue = "http://support.example/";
        this.issuesLink.Location = new System.Drawing.Point(714, 6);
        this.issuesLink.Name = "webPomoc";
        this.issuesLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.issuesLink.Properties.Appearance.Options.UseBackColor = true;
        this.issuesLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.issuesLink.Size = new System.Drawing.Size(140, 18);
        this.issuesLink.TabIndex = 793;
        // 
        // Text3Label
        // 
        this.Text3Label.Location = new System.Drawing.Point(339, 65);
        this.Text3Label.Name = "labelControl28";
        this.Text3Label.Size = new System.Drawing.Size(10, 13);
        this.Text3Label.TabIndex = 792;
        this.Text3Label.Text = "Do:";
        this.Text3Label.Visible = false;
        // 
        // Text3Edit
        // 
        this.Text3Edit.Location = new System.Drawing.Point(356, 62);
        this.Text3Edit.Name = "sumNetto";
        this.Text3Edit.Properties.ReadOnly = true;
        this.Text3Edit.Size = new System.Drawing.Size(32, 20);
        this.Text3Edit.TabIndex = 791;
        // 
        // Text2Label
        // 
        this.Text2Label.Location = new System.Drawing.Point(449, 65);
        this.Text2Label.Name = "labelControl29";
        this.Text2Label.Size = new System.Drawing.Size(10, 13);
        this.Text2Label.TabIndex = 790;
        this.Text2Label.Text = "Dn:";
        this.Text2Label.Visible = false;
        // 
        // Text2Edit
        // 
        this.Text2Edit.Location = new System.Drawing.Point(465, 62);
        this.Text2Edit.Name = "dokumentNumer";
        this.Text2Edit.Properties.ValidateOnEnterKey = true;
        this.Text2Edit.Size = new System.Drawing.Size(26, 20);
        this.Text2Edit.TabIndex = 789;
        this.Text2Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MoveFocusToSecondaryText);
        // 
        // Text1Label
        // 
        this.Text1Label.Location = new System.Drawing.Point(400, 65);
        this.Text1Label.Name = "labelControl27";
        this.Text1Label.Size = new System.Drawing.Size(10, 13);
        this.Text1Label.TabIndex = 788;
        this.Text1Label.Text = "Dn:";
        this.Text1Label.Visible = false;
        // 
        // releaseNotesLink
        // 
        this.releaseNotesLink.EditValue = "Sortuj rosnąco/malejąco";
        this.releaseNotesLink.Location = new System.Drawing.Point(482, 6);
        this.releaseNotesLink.Name = "hyperLinkEdit4";
        this.releaseNotesLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.releaseNotesLink.Properties.Appearance.Options.UseBackColor = true;
        this.releaseNotesLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.releaseNotesLink.Size = new System.Drawing.Size(56, 18);
        this.releaseNotesLink.TabIndex = 768;
        // 
        // LogoPictureBox
        // 
        this.toolTips.SetAllowHtmlText(this.LogoPictureBox, DevExpress.Utils.DefaultBoolean.Default);
        this.LogoPictureBox.Location = new System.Drawing.Point(5, 5);
        this.LogoPictureBox.Name = "pictureBox1";
        this.LogoPictureBox.Size = new System.Drawing.Size(48, 48);
        this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.LogoPictureBox.TabIndex = 783;
        this.LogoPictureBox.TabStop = false;
        this.LogoPictureBox.Click += new System.EventHandler(this.OnNoOpAction);
        // 
        // CheckedCombo2Label
        // 
        this.CheckedCombo2Label.Location = new System.Drawing.Point(789, 65);
        this.CheckedCombo2Label.Name = "labelControl18";
        this.CheckedCombo2Label.Size = new System.Drawing.Size(12, 13);
        this.CheckedCombo2Label.TabIndex = 782;
        this.CheckedCombo2Label.Text = "Do:";
        this.CheckedCombo2Label.Visible = false;
        // 
        // CheckedCombo2Edit
        // 
        this.CheckedCombo2Edit.Location = new System.Drawing.Point(807, 62);
        this.CheckedCombo2Edit.Name = "KodPocztowyDo";
        this.CheckedCombo2Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.CheckedCombo2Edit.Properties.DropDownRows = 13;
        this.CheckedCombo2Edit.Properties.MaxLength = 255;
        this.CheckedCombo2Edit.Properties.PopupSizeable = false;
        this.CheckedCombo2Edit.Properties.ShowButtons = false;
        this.CheckedCombo2Edit.Properties.ShowPopupCloseButton = false;
        this.CheckedCombo2Edit.Properties.ShowPopupShadow = false;
        this.CheckedCombo2Edit.Size = new System.Drawing.Size(35, 20);
        this.CheckedCombo2Edit.TabIndex = 781;
        this.CheckedCombo2Edit.Visible = false;
        // 
        // CheckedCombo1Label
        // 
        this.CheckedCombo1Label.Location = new System.Drawing.Point(734, 65);
        this.CheckedCombo1Label.Name = "labelControl23";
        this.CheckedCombo1Label.Size = new System.Drawing.Size(12, 13);
        this.CheckedCombo1Label.TabIndex = 780;
        this.CheckedCombo1Label.Text = "Do:";
        this.CheckedCombo1Label.Visible = false;
        // 
        // CheckedCombo1Edit
        // 
        this.CheckedCombo1Edit.Location = new System.Drawing.Point(752, 62);
        this.CheckedCombo1Edit.Name = "kodPocztowy";
        this.CheckedCombo1Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.CheckedCombo1Edit.Properties.DropDownRows = 13;
        this.CheckedCombo1Edit.Properties.MaxLength = 255;
        this.CheckedCombo1Edit.Properties.PopupSizeable = false;
        this.CheckedCombo1Edit.Properties.ShowButtons = false;
        this.CheckedCombo1Edit.Properties.ShowPopupCloseButton = false;
        this.CheckedCombo1Edit.Properties.ShowPopupShadow = false;
        this.CheckedCombo1Edit.Size = new System.Drawing.Size(29, 20);
        this.CheckedCombo1Edit.TabIndex = 779;
        this.CheckedCombo1Edit.Visible = false;
        // 
        // navigator
        // 
        this.navigator.ActiveGroup = this.navGroupMain;
        this.navigator.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
        this.navGroupMain,
        this.navGroupTools});
        this.navigator.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
        this.navItemOrders,
        this.navItemInvoices,
        this.navItemReports,
        this.navItemArchive,
        this.navItemSettings,
        this.navItemExport,
        this.navItemUsers,
        this.navItemHome});
        this.navigator.Location = new System.Drawing.Point(819, 66);
        this.navigator.Name = "nawigatorMenuPodreczne";
        this.navigator.OptionsNavPane.ExpandedWidth = 110;
        this.navigator.Size = new System.Drawing.Size(110, 435);
        this.navigator.TabIndex = 772;
        this.navigator.Text = "nawigatorMenuPodreczne";
        this.navigator.Visible = false;
        // 
        // navGroupMain
        // 
        this.navGroupMain.Caption = "Widok";
        this.navGroupMain.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
        this.navGroupMain.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
        this.navGroupMain.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemInvoices),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemOrders),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemUsers),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemSettings)});
        this.navGroupMain.Name = "Rozliczenia";
        // 
        // navItemInvoices
        // 
        this.navItemInvoices.Caption = "&Wydruk paczki";
        this.navItemInvoices.LargeImage = ImageResources.LoadImage27();
        this.navItemInvoices.Name = "print";
        this.navItemInvoices.Visible = false;
        this.navItemInvoices.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OpenCsvImport);
        // 
        // navItemOrders
        // 
        this.navItemOrders.Caption = "&Dodaj";
        this.navItemOrders.LargeImage = ImageResources.LoadImage62();
        this.navItemOrders.Name = "dodaj";
        this.navItemOrders.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OpenBankStatements);
        // 
        // navItemUsers
        // 
        this.navItemUsers.Caption = "&Dokumenty";
        this.navItemUsers.LargeImage = ImageResources.LoadImage73();
        this.navItemUsers.Name = "PobierzDokumenty";
        this.navItemUsers.Visible = false;
        this.navItemUsers.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OpenExternalDeliveries);
        // 
        // navItemSettings
        // 
        this.navItemSettings.Caption = "&Klienci";
        this.navItemSettings.LargeImage = ImageResources.LoadImage10();
        this.navItemSettings.Name = "PobierzKlientow";
        this.navItemSettings.Visible = false;
        this.navItemSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.OpenJournal);
        // 
        // navGroupTools
        // 
        this.navGroupTools.Caption = "Akcje";
        this.navGroupTools.Expanded = true;
        this.navGroupTools.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Small;
        this.navGroupTools.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
        this.navGroupTools.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemReports),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemHome),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemArchive),
        new DevExpress.XtraNavBar.NavBarItemLink(this.navItemExport)});
        this.navGroupTools.Name = "Sortowanie";
        // 
        // navItemReports
        // 
        this.navItemReports.Caption = "&Edycja";
        this.navItemReports.LargeImage = ImageResources.LoadImage68();
        this.navItemReports.Name = "edytuj";
        this.navItemReports.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ShowMainView);
        // 
        // navItemHome
        // 
        this.navItemHome.Caption = "&Anuluj zmiany";
        this.navItemHome.LargeImage = ImageResources.LoadImage02();
        this.navItemHome.Name = "CofnijZmiany";
        this.navItemHome.Visible = false;
        this.navItemHome.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CancelChangesLinkClicked);
        // 
        // navItemArchive
        // 
        this.navItemArchive.Caption = "&Usuń";
        this.navItemArchive.LargeImage = ImageResources.LoadImage39();
        this.navItemArchive.Name = "usunwybrane";
        this.navItemArchive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ShowJournalView);
        // 
        // navItemExport
        // 
        this.navItemExport.Caption = "P&okaż saldo waluty";
        this.navItemExport.LargeImage = ImageResources.LoadImage65();
        this.navItemExport.Name = "showbalanceofcurrency";
        this.navItemExport.Visible = false;
        this.navItemExport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NoOpLinkClick);
        // 
        // contactLink
        // 
        this.contactLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.contactLink.EditValue = "Sortuj rosnąco/malejąco";
        this.contactLink.Location = new System.Drawing.Point(846, 37);
        this.contactLink.Name = "sortkosztzysk";
        this.contactLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.contactLink.Properties.Appearance.Options.UseBackColor = true;
        this.contactLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.contactLink.Size = new System.Drawing.Size(83, 18);
        this.contactLink.TabIndex = 757;
        this.contactLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.SortByCostOpenLink);
        // 
        // guideLink
        // 
        this.guideLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.guideLink.EditValue = "Sortuj rosnąco/malejąco";
        this.guideLink.Location = new System.Drawing.Point(794, 37);
        this.guideLink.Name = "sortkwota";
        this.guideLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.guideLink.Properties.Appearance.Options.UseBackColor = true;
        this.guideLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.guideLink.Size = new System.Drawing.Size(46, 18);
        this.guideLink.TabIndex = 754;
        // 
        // headerLabel
        // 
        this.headerLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
        this.headerLabel.Location = new System.Drawing.Point(59, 5);
        this.headerLabel.Name = "labelControl20";
        this.headerLabel.Size = new System.Drawing.Size(58, 25);
        this.headerLabel.TabIndex = 747;
        this.headerLabel.Text = "Waluta";
        // 
        // Lookup3Label
        // 
        this.Lookup3Label.Location = new System.Drawing.Point(276, 64);
        this.Lookup3Label.Name = "labelControl19";
        this.Lookup3Label.Size = new System.Drawing.Size(11, 13);
        this.Lookup3Label.TabIndex = 753;
        this.Lookup3Label.Text = "Dok:";
        this.Lookup3Label.Visible = false;
        // 
        // Lookup1Label
        // 
        this.Lookup1Label.Location = new System.Drawing.Point(47, 64);
        this.Lookup1Label.Name = "labelControl11";
        this.Lookup1Label.Size = new System.Drawing.Size(14, 13);
        this.Lookup1Label.TabIndex = 745;
        this.Lookup1Label.Text = "OD:";
        this.Lookup1Label.Visible = false;
        // 
        // Lookup2Label
        // 
        this.Lookup2Label.Location = new System.Drawing.Point(108, 63);
        this.Lookup2Label.Name = "labelControl12";
        this.Lookup2Label.Size = new System.Drawing.Size(11, 13);
        this.Lookup2Label.TabIndex = 746;
        this.Lookup2Label.Text = "Do:";
        this.Lookup2Label.Visible = false;
        // 
        // DateToLabel
        // 
        this.DateToLabel.Location = new System.Drawing.Point(629, 66);
        this.DateToLabel.Name = "labelControl14";
        this.DateToLabel.Size = new System.Drawing.Size(12, 13);
        this.DateToLabel.TabIndex = 751;
        this.DateToLabel.Text = "Do:";
        this.DateToLabel.Visible = false;
        // 
        // DateFromLabel
        // 
        this.DateFromLabel.Location = new System.Drawing.Point(512, 66);
        this.DateFromLabel.Name = "labelControl16";
        this.DateFromLabel.Size = new System.Drawing.Size(12, 13);
        this.DateFromLabel.TabIndex = 750;
        this.DateFromLabel.Text = "OD:";
        this.DateFromLabel.Visible = false;
        // 
        // dateFrom
        // 
        this.dateFrom.EditValue = new System.DateTime(2011, 1, 25, 0, 0, 0, 0);
        this.dateFrom.Location = new System.Drawing.Point(537, 62);
        this.dateFrom.Name = "datadok";
        this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateFrom.Size = new System.Drawing.Size(83, 20);
        this.dateFrom.TabIndex = 748;
        this.dateFrom.Visible = false;
        this.dateFrom.EditValueChanged += new System.EventHandler(this.RecalculateDayCount);
        // 
        // dateTo
        // 
        this.dateTo.EditValue = new System.DateTime(2011, 1, 25, 0, 0, 0, 0);
        this.dateTo.Location = new System.Drawing.Point(647, 62);
        this.dateTo.Name = "dataDokKoniec";
        this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateTo.Size = new System.Drawing.Size(83, 20);
        this.dateTo.TabIndex = 749;
        this.dateTo.Visible = false;
        this.dateTo.EditValueChanged += new System.EventHandler(this.RecalculateDayCountOnChange);
        // 
        // Lookup1Edit
        // 
        this.Lookup1Edit.Location = new System.Drawing.Point(67, 60);
        this.Lookup1Edit.Name = "lookUpFirma";
        this.Lookup1Edit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
        this.Lookup1Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.Lookup1Edit.Properties.DropDownItemHeight = 20;
        this.Lookup1Edit.Properties.DropDownRows = 13;
        this.Lookup1Edit.Properties.NullText = "";
        this.Lookup1Edit.Properties.PopupSizeable = false;
        this.Lookup1Edit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
        this.Lookup1Edit.Properties.ShowFooter = false;
        this.Lookup1Edit.Properties.ShowHeader = false;
        this.Lookup1Edit.Size = new System.Drawing.Size(35, 20);
        this.Lookup1Edit.TabIndex = 743;
        this.Lookup1Edit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.UpdateServiceLookupState);
        // 
        // Lookup2Edit
        // 
        this.Lookup2Edit.Location = new System.Drawing.Point(125, 60);
        this.Lookup2Edit.Name = "lookUpOprowadzil";
        this.Lookup2Edit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
        this.Lookup2Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.Lookup2Edit.Properties.DropDownItemHeight = 20;
        this.Lookup2Edit.Properties.DropDownRows = 13;
        this.Lookup2Edit.Properties.NullText = "";
        this.Lookup2Edit.Properties.PopupSizeable = false;
        this.Lookup2Edit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
        this.Lookup2Edit.Properties.ShowFooter = false;
        this.Lookup2Edit.Properties.ShowHeader = false;
        this.Lookup2Edit.Size = new System.Drawing.Size(32, 20);
        this.Lookup2Edit.TabIndex = 744;
        // 
        // Lookup3Edit
        // 
        this.Lookup3Edit.Location = new System.Drawing.Point(293, 61);
        this.Lookup3Edit.Name = "LookUpWaluta";
        this.Lookup3Edit.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
        this.Lookup3Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.Lookup3Edit.Properties.DropDownItemHeight = 20;
        this.Lookup3Edit.Properties.DropDownRows = 13;
        this.Lookup3Edit.Properties.NullText = "";
        this.Lookup3Edit.Properties.PopupSizeable = false;
        this.Lookup3Edit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
        this.Lookup3Edit.Properties.ShowFooter = false;
        this.Lookup3Edit.Properties.ShowHeader = false;
        this.Lookup3Edit.Size = new System.Drawing.Size(28, 20);
        this.Lookup3Edit.TabIndex = 752;
        // 
        // viewModeGroup
        // 
        this.viewModeGroup.EditValue = ((object)(false));
        this.viewModeGroup.Location = new System.Drawing.Point(913, 66);
        this.viewModeGroup.MenuManager = this.barManager;
        this.viewModeGroup.Name = "radioGroup";
        this.viewModeGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.viewModeGroup.Properties.Appearance.Options.UseBackColor = true;
        this.viewModeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.viewModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Przychody"),
        new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Rozchody")});
        this.viewModeGroup.Size = new System.Drawing.Size(92, 50);
        this.viewModeGroup.TabIndex = 766;
        this.viewModeGroup.Visible = false;
        // 
        // viewLink
        // 
        this.viewLink.EditValue = "Widok";
        this.viewLink.Location = new System.Drawing.Point(150, 12);
        this.viewLink.Name = "widok";
        this.viewLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.viewLink.Properties.Appearance.Options.UseBackColor = true;
        this.viewLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.viewLink.Size = new System.Drawing.Size(37, 18);
        this.viewLink.TabIndex = 41;
        // 
        // manualLink
        // 
        this.manualLink.EditValue = "Kwota bez zm. (brutto):";
        this.manualLink.Location = new System.Drawing.Point(465, 30);
        this.manualLink.Name = "kwotawalbeznettobrutto";
        this.manualLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.manualLink.Properties.Appearance.Options.UseBackColor = true;
        this.manualLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.manualLink.Size = new System.Drawing.Size(30, 18);
        this.manualLink.TabIndex = 42;
        // 
        // donateLink
        // 
        this.donateLink.EditValue = "Ceny sprzedaży";
        this.donateLink.Location = new System.Drawing.Point(439, 6);
        this.donateLink.Name = "hyperLinkEdit5";
        this.donateLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.donateLink.Properties.Appearance.Options.UseBackColor = true;
        this.donateLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.donateLink.Size = new System.Drawing.Size(37, 18);
        this.donateLink.TabIndex = 767;
        this.donateLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.SalePricesOpenLink);
        // 
        // feedbackLink
        // 
        this.feedbackLink.EditValue = "Pomoc";
        this.feedbackLink.Location = new System.Drawing.Point(620, 6);
        this.feedbackLink.Name = "WebPomoc";
        this.feedbackLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.feedbackLink.Properties.Appearance.Options.UseBackColor = true;
        this.feedbackLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.feedbackLink.Size = new System.Drawing.Size(139, 18);
        this.feedbackLink.TabIndex = 786;
        // 
        // homepageLink
        // 
        this.homepageLink.EditValue = "Wyczyść Filtr";
        this.homepageLink.Location = new System.Drawing.Point(620, 37);
        this.homepageLink.Name = "wyczysckolumny";
        this.homepageLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.homepageLink.Properties.Appearance.Options.UseBackColor = true;
        this.homepageLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.homepageLink.Size = new System.Drawing.Size(89, 18);
        this.homepageLink.TabIndex = 771;
        this.homepageLink.Visible = false;
        this.homepageLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ClearColumnsOpenLink);
        // 
        // Text1Edit
        // 
        this.Text1Edit.Location = new System.Drawing.Point(416, 62);
        this.Text1Edit.Name = "dataDokOpcjaWStronach";
        this.Text1Edit.Properties.ValidateOnEnterKey = true;
        this.Text1Edit.Size = new System.Drawing.Size(27, 20);
        this.Text1Edit.TabIndex = 787;
        this.Text1Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MoveFocusToPrimaryText);
        // 
        // wikiLink
        // 
        this.wikiLink.EditValue = "Dostaw dnia wstecz";
        this.wikiLink.Location = new System.Drawing.Point(515, 37);
        this.wikiLink.Name = "pokazwydaniaspozasortowaniazaz2";
        this.wikiLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.wikiLink.Properties.Appearance.Options.UseBackColor = true;
        this.wikiLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.wikiLink.Size = new System.Drawing.Size(89, 18);
        this.wikiLink.TabIndex = 795;
        // 
        // downloadLink
        // 
        this.downloadLink.EditValue = "Magazyny";
        this.downloadLink.Location = new System.Drawing.Point(59, 36);
        this.downloadLink.Name = "hyperLinkEdit11";
        this.downloadLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.downloadLink.Properties.Appearance.Options.UseBackColor = true;
        this.downloadLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.downloadLink.Size = new System.Drawing.Size(81, 18);
        this.downloadLink.TabIndex = 798;
        // 
        // supportLink
        // 
        this.supportLink.EditValue = "Cena netto";
        this.supportLink.Location = new System.Drawing.Point(206, 6);
        this.supportLink.Name = "ceny";
        this.supportLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.supportLink.Properties.Appearance.Options.UseBackColor = true;
        this.supportLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.supportLink.Size = new System.Drawing.Size(34, 18);
        this.supportLink.TabIndex = 40;
        // 
        // forumLink
        // 
        this.forumLink.EditValue = "Zmiana [%]";
        this.forumLink.Location = new System.Drawing.Point(443, 31);
        this.forumLink.Name = "plantpercentchange";
        this.forumLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.forumLink.Properties.Appearance.Options.UseBackColor = true;
        this.forumLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.forumLink.Size = new System.Drawing.Size(36, 18);
        this.forumLink.TabIndex = 43;
        // 
        // trayIcon
        // 
        this.trayIcon.ContextMenuStrip = this.trayMenu;
        this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ne.Icon")));
        this.trayIcon.Text = "Analiza wyciagów";
        this.trayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowFromTray);
        // 
        // trayMenu
        // 
        this.toolTips.SetAllowHtmlText(this.trayMenu, DevExpress.Utils.DefaultBoolean.Default);
        this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.trayExit});
        this.trayMenu.Name = "mojeExportMenu";
        this.trayMenu.Size = new System.Drawing.Size(115, 26);
        // 
        // trayExit
        // 
        this.trayExit.Name = "testPowiadVToolStripMenuItem";
        this.trayExit.Size = new System.Drawing.Size(114, 22);
        this.trayExit.Text = "Powiadomienia";
        this.trayExit.Click += new System.EventHandler(this.ExitApplication);
        // 
        // helpProvider
        // 
        this.helpProvider.HelpNamespace = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Exp.chm");
        // 
        // toolTips
        // 
        this.toolTips.DefaultController.AutoPopDelay = 10000;
        this.toolTips.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowGridTooltip);
        // 
        // MainForm
        // 
        this.toolTips.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(934, 486);
        this.Controls.Add(this.filterPanel);
        this.Controls.Add(this.dockLeft);
        this.Controls.Add(this.dockRight);
        this.Controls.Add(this.dockBottom);
        this.Controls.Add(this.dockTop);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = true;
        this.MinimumSize = new System.Drawing.Size(950, 520);
        this.Name = "Imp_WycBank";
        this.helpProvider.SetShowHelp(this, true);
        this.ShowIcon = true;
        this.ShowInTaskbar = true;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Import Wyciągów";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.Shown += new System.EventHandler(this.HideToTray);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SaveFormState);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HideToTrayOnClose);
        this.Resize += new System.EventHandler(this.HideOnMinimize);
        this.Controls.SetChildIndex(this.dockTop, 0);
        this.Controls.SetChildIndex(this.dockBottom, 0);
        this.Controls.SetChildIndex(this.dockRight, 0);
        this.Controls.SetChildIndex(this.dockLeft, 0);
        this.Controls.SetChildIndex(this.btnOk, 0);
        this.Controls.SetChildIndex(this.btnCancel, 0);
        this.Controls.SetChildIndex(this.filterPanel, 0);
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
        this.filterPanel.ResumeLayout(false);
        this.filterPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.donorsLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.issuesLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text3Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text2Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.releaseNotesLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckedCombo2Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CheckedCombo1Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.contactLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.guideLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup1Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup2Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Lookup3Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewModeGroup.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.manualLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.donateLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.feedbackLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.homepageLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Text1Edit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.wikiLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.downloadLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.supportLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.forumLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
        this.trayMenu.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
