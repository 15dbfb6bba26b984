using SelsaRen.Script.UI.Controls;

namespace SelsaRen.Script.UI.Forms
{
    internal partial class MainForm
    {
        /// <summary>
        /// Initializes component resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip34 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem34 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip37 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem37 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.pmSave = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmdSaveAsProject = new DevExpress.XtraBars.BarButtonItem();
            this.cmdSaveBatch = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.cmdNew = new DevExpress.XtraBars.BarButtonItem();
            this.lblChecked = new DevExpress.XtraBars.BarStaticItem();
            this.lblExcluded = new DevExpress.XtraBars.BarStaticItem();
            this.lblSourceServer = new DevExpress.XtraBars.BarStaticItem();
            this.lblSourceDatabase = new DevExpress.XtraBars.BarStaticItem();
            this.bsiDirection = new DevExpress.XtraBars.BarStaticItem();
            this.bbiExcelReport = new DevExpress.XtraBars.BarButtonItem();
            this.cmdOpen = new DevExpress.XtraBars.BarButtonItem();
            this.cmdEdit = new DevExpress.XtraBars.BarButtonItem();
            this.mftbClose = new DevExpress.XtraBars.BarButtonItem();
            this.cmdStructure = new DevExpress.XtraBars.BarCheckItem();
            this.cmdData = new DevExpress.XtraBars.BarCheckItem();
            this.cmdHtmlSimpleReport = new DevExpress.XtraBars.BarButtonItem();
            this.cmdiHtmlReport = new DevExpress.XtraBars.BarButtonItem();
            this.cmdViewDDl = new DevExpress.XtraBars.BarButtonItem();
            this.cmdCSV = new DevExpress.XtraBars.BarButtonItem();
            this.cmdRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.cmdSelectAllRb = new DevExpress.XtraBars.BarButtonItem();
            this.cmdCheckUncheck = new DevExpress.XtraBars.BarSubItem();
            this.bbiCheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUncheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUncheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cmdApplicationOptions = new DevExpress.XtraBars.BarButtonItem();
            this.cmdProjectDefaults = new DevExpress.XtraBars.BarButtonItem();
            this.cmdExPropEditor = new DevExpress.XtraBars.BarButtonItem();
            this.cmdGroupByDatabase = new DevExpress.XtraBars.BarCheckItem();
            this.cmdExpandGroups = new DevExpress.XtraBars.BarButtonItem();
            this.cmdCollapseGroups = new DevExpress.XtraBars.BarButtonItem();
            this.cmdObjectFilter = new DevExpress.XtraBars.BarCheckItem();
            this.cmdResHelp = new DevExpress.XtraBars.BarButtonItem();
            this.cmdSendLogs = new DevExpress.XtraBars.BarButtonItem();
            this.cmdSupportCenter = new DevExpress.XtraBars.BarButtonItem();
            this.cmdProductPage = new DevExpress.XtraBars.BarButtonItem();
            this.cmdAbout = new DevExpress.XtraBars.BarButtonItem();
            this.cmdActivate = new DevExpress.XtraBars.BarButtonItem();
            this.cmdGetUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.cmdShowFilterRow = new DevExpress.XtraBars.BarCheckItem();
            this.cmdSave = new DevExpress.XtraBars.BarButtonItem();
            this.cbCheckFieldsRb = new DevExpress.XtraBars.BarButtonItem();
            this.cbUncheckFieldsRb = new DevExpress.XtraBars.BarButtonItem();
            this.cmdGroupByType = new DevExpress.XtraBars.BarCheckItem();
            this.cmdMultiColumnSort = new DevExpress.XtraBars.BarCheckItem();
            this.cmdAutoSizeColumns = new DevExpress.XtraBars.BarCheckItem();
            this.cmdFieldsWindow = new DevExpress.XtraBars.BarCheckItem();
            this.cmdContactUs = new DevExpress.XtraBars.BarButtonItem();
            this.cmdScriptWizard = new DevExpress.XtraBars.BarButtonItem();
            this.cmdFields = new DevExpress.XtraBars.BarSubItem();
            this.cmdCheck = new DevExpress.XtraBars.BarButtonItem();
            this.cmdUncheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckSelectedColumns = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUncheckSelectedColumns = new DevExpress.XtraBars.BarButtonItem();
            this.cmdFitToScreen = new DevExpress.XtraBars.BarButtonItem();
            this.cmdBatchSave = new DevExpress.XtraBars.BarButtonItem();
            this.rtHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgProjects = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgResults = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rtView = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rgGrid = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rgGroupping = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pmExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.pmCheckUncheck = new DevExpress.XtraBars.PopupMenu(this.components);
            this.uiCmdManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.tabModes = new DevExpress.XtraTab.XtraTabControl();
            this.tpStructure = new DevExpress.XtraTab.XtraTabPage();
            this.axStructure = new SelsaRen.Script.UI.Controls.AxStructure();
            this.tpData = new DevExpress.XtraTab.XtraTabPage();
            this.axData = new SelsaRen.Script.UI.Controls.AxData();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmCheckUncheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabModes)).BeginInit();
            this.tabModes.SuspendLayout();
            this.tpStructure.SuspendLayout();
            this.tpData.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.ScaleIcons = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // pmSave
            // 
            this.pmSave.ItemLinks.Add(this.cmdSaveAsProject);
            this.pmSave.ItemLinks.Add(this.cmdSaveBatch);
            this.pmSave.Name = "pmSave";
            this.pmSave.Ribbon = this.ribbonMain;
            // 
            // cmdSaveAsProject
            // 
            this.cmdSaveAsProject.Caption = "Save as";
            this.cmdSaveAsProject.Id = 16;
            this.cmdSaveAsProject.Name = "cmdSaveAsProject";
            this.cmdSaveAsProject.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem1.Text = "Save current project with different name";
            superToolTip1.Items.Add(toolTipItem1);
            this.cmdSaveAsProject.SuperTip = superToolTip1;
            this.cmdSaveAsProject.Tag = "cmdSaveAsProject";
            // 
            // cmdSaveBatch
            // 
            this.cmdSaveBatch.Caption = "Save as automation script";
            this.cmdSaveBatch.Id = 23;
            this.cmdSaveBatch.Name = "cmdSaveBatch";
            this.cmdSaveBatch.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem2.Text = "Save project as a batch file or a PowerShell script in order to automate the proc" +
    "ess";
            superToolTip2.Items.Add(toolTipItem2);
            this.cmdSaveBatch.SuperTip = superToolTip2;
            this.cmdSaveBatch.Tag = "cmdSaveBatch";
            // 
            // ribbonMain
            // 
            this.ribbonMain.Controller = this.barAndDockingController1;
            this.ribbonMain.ExpandCollapseItem.Id = 0;
            this.ribbonMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonMain.ExpandCollapseItem,
            this.ribbonMain.SearchEditItem,
            this.cmdNew,
            this.lblChecked,
            this.lblExcluded,
            this.lblSourceServer,
            this.lblSourceDatabase,
            this.bsiDirection,
            this.bbiExcelReport,
            this.cmdOpen,
            this.cmdEdit,
            this.mftbClose,
            this.cmdSaveAsProject,
            this.cmdStructure,
            this.cmdData,
            this.cmdHtmlSimpleReport,
            this.cmdiHtmlReport,
            this.cmdViewDDl,
            this.cmdCSV,
            this.cmdSaveBatch,
            this.cmdRefresh,
            this.cmdSelectAllRb,
            this.cmdCheckUncheck,
            this.cmdApplicationOptions,
            this.cmdProjectDefaults,
            this.cmdExPropEditor,
            this.cmdGroupByDatabase,
            this.cmdExpandGroups,
            this.cmdCollapseGroups,
            this.cmdObjectFilter,
            this.cmdResHelp,
            this.cmdSendLogs,
            this.cmdSupportCenter,
            this.cmdProductPage,
            this.cmdAbout,
            this.cmdActivate,
            this.cmdGetUpdates,
            this.cmdShowFilterRow,
            this.cmdSave,
            this.cbCheckFieldsRb,
            this.cbUncheckFieldsRb,
            this.cmdGroupByType,
            this.cmdMultiColumnSort,
            this.cmdAutoSizeColumns,
            this.cmdFieldsWindow,
            this.cmdContactUs,
            this.cmdScriptWizard,
            this.cmdFields,
            this.cmdCheck,
            this.cmdUncheck,
            this.bbiCheckAll,
            this.bbiUncheckAll,
            this.bbiCheckSelected,
            this.bbiUncheckSelected,
            this.cmdFitToScreen,
            this.cmdBatchSave,
            this.bbiCheckSelectedColumns,
            this.bbiUncheckSelectedColumns});
            this.ribbonMain.Location = new System.Drawing.Point(0, 0);
            this.ribbonMain.Margin = new System.Windows.Forms.Padding(0);
            this.ribbonMain.MaxItemId = 16;
            this.ribbonMain.Name = "ribbonMain";
            this.ribbonMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rtHome,
            this.rtView});
            this.ribbonMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonMain.ShowCategoryInCaption = false;
            this.ribbonMain.ShowToolbarCustomizeItem = false;
            this.ribbonMain.Size = new System.Drawing.Size(967, 143);
            this.ribbonMain.StatusBar = this.ribbonStatusBar;
            this.ribbonMain.Toolbar.ShowCustomizeItem = false;
            // 
            // cmdNew
            // 
            this.cmdNew.Caption = "New";
            this.cmdNew.Id = 1;
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem3.Text = "Create a new project";
            superToolTip3.Items.Add(toolTipItem3);
            this.cmdNew.SuperTip = superToolTip3;
            this.cmdNew.Tag = "cmdNew";
            // 
            // lblChecked
            // 
            this.lblChecked.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblChecked.Caption = "Checked";
            this.lblChecked.Id = 26;
            this.lblChecked.Name = "lblChecked";
            this.lblChecked.Tag = "lblChecked";
            // 
            // lblExcluded
            // 
            this.lblExcluded.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblExcluded.Caption = "Excluded";
            this.lblExcluded.Id = 27;
            this.lblExcluded.Name = "lblExcluded";
            this.lblExcluded.Tag = "lblExcluded";
            // 
            // lblSourceServer
            // 
            this.lblSourceServer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.lblSourceServer.Caption = "Server";
            this.lblSourceServer.Id = 24;
            this.lblSourceServer.Name = "lblSourceServer";
            this.lblSourceServer.Tag = "lblSourceServer";
            // 
            // lblSourceDatabase
            // 
            this.lblSourceDatabase.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.lblSourceDatabase.Id = 25;
            this.lblSourceDatabase.Name = "lblSourceDatabase";
            this.lblSourceDatabase.Tag = "lblSourceDatabase";
            // 
            // bsiDirection
            // 
            this.bsiDirection.Id = 6;
            this.bsiDirection.Name = "bsiDirection";
            this.bsiDirection.Tag = "bsiDirection";
            // 
            // bbiExcelReport
            // 
            this.bbiExcelReport.Caption = "Excel report";
            this.bbiExcelReport.Id = 9;
            this.bbiExcelReport.Name = "bbiExcelReport";
            this.bbiExcelReport.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem4.Text = "Export to Excel report";
            superToolTip4.Items.Add(toolTipItem4);
            this.bbiExcelReport.SuperTip = superToolTip4;
            this.bbiExcelReport.Tag = "bbiExcelReport";
            // 
            // cmdOpen
            // 
            this.cmdOpen.Caption = "Open";
            this.cmdOpen.Id = 10;
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem5.Text = "Open an existing project";
            superToolTip5.Items.Add(toolTipItem5);
            this.cmdOpen.SuperTip = superToolTip5;
            this.cmdOpen.Tag = "cmdOpen";
            this.cmdOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdOpen_ItemClick);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Caption = "Edit";
            this.cmdEdit.Id = 11;
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem6.Text = "Edit current project settings";
            superToolTip6.Items.Add(toolTipItem6);
            this.cmdEdit.SuperTip = superToolTip6;
            this.cmdEdit.Tag = "cmdEdit";
            // 
            // mftbClose
            // 
            this.mftbClose.Caption = "Close";
            this.mftbClose.Id = 12;
            this.mftbClose.Name = "mftbClose";
            this.mftbClose.Tag = "mftbClose";
            // 
            // cmdStructure
            // 
            this.cmdStructure.Caption = "Structure";
            this.cmdStructure.GroupIndex = 1;
            this.cmdStructure.Id = 17;
            this.cmdStructure.Name = "cmdStructure";
            this.cmdStructure.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem7.Text = "Show the Structure view grid \r\n";
            superToolTip7.Items.Add(toolTipItem7);
            this.cmdStructure.SuperTip = superToolTip7;
            this.cmdStructure.Tag = "cmdStructure";
            this.cmdStructure.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdStructure_ItemClick);
            // 
            // cmdData
            // 
            this.cmdData.Caption = "Data";
            this.cmdData.GroupIndex = 1;
            this.cmdData.Id = 18;
            this.cmdData.Name = "cmdData";
            this.cmdData.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem8.Text = "Show the Data view grid \r\n";
            superToolTip8.Items.Add(toolTipItem8);
            this.cmdData.SuperTip = superToolTip8;
            this.cmdData.Tag = "cmdData";
            this.cmdData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdData_ItemClick);
            // 
            // cmdHtmlSimpleReport
            // 
            this.cmdHtmlSimpleReport.Caption = "HTML simple report";
            this.cmdHtmlSimpleReport.Id = 19;
            this.cmdHtmlSimpleReport.Name = "cmdHtmlSimpleReport";
            toolTipItem9.Text = "Export to HTML simple report";
            superToolTip9.Items.Add(toolTipItem9);
            this.cmdHtmlSimpleReport.SuperTip = superToolTip9;
            this.cmdHtmlSimpleReport.Tag = "cmdHtmlSimpleReport";
            // 
            // cmdiHtmlReport
            // 
            this.cmdiHtmlReport.Caption = "HTML report";
            this.cmdiHtmlReport.Id = 20;
            this.cmdiHtmlReport.Name = "cmdiHtmlReport";
            this.cmdiHtmlReport.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem10.Text = "Export to HTML report";
            superToolTip10.Items.Add(toolTipItem10);
            this.cmdiHtmlReport.SuperTip = superToolTip10;
            this.cmdiHtmlReport.Tag = "cmdiHtmlReport";
            // 
            // cmdViewDDl
            // 
            this.cmdViewDDl.Caption = "barButtonItem4";
            this.cmdViewDDl.Id = 21;
            this.cmdViewDDl.Name = "cmdViewDDl";
            this.cmdViewDDl.Tag = "cmdViewDDl";
            // 
            // cmdCSV
            // 
            this.cmdCSV.Caption = "CSV data export";
            this.cmdCSV.Id = 22;
            this.cmdCSV.Name = "cmdCSV";
            this.cmdCSV.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem11.Text = "Export to CSV file";
            superToolTip11.Items.Add(toolTipItem11);
            this.cmdCSV.SuperTip = superToolTip11;
            this.cmdCSV.Tag = "cmdCSV";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Caption = "Refresh";
            this.cmdRefresh.Id = 24;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem12.Text = "Refresh results";
            superToolTip12.Items.Add(toolTipItem12);
            this.cmdRefresh.SuperTip = superToolTip12;
            this.cmdRefresh.Tag = "cmdRefresh";
            this.cmdRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdRefresh_ItemClick);
            // 
            // cmdSelectAllRb
            // 
            this.cmdSelectAllRb.Caption = "Select all              ";
            this.cmdSelectAllRb.Id = 26;
            this.cmdSelectAllRb.Name = "cmdSelectAllRb";
            toolTipItem13.Text = "Select all rows in result grid";
            superToolTip13.Items.Add(toolTipItem13);
            this.cmdSelectAllRb.SuperTip = superToolTip13;
            this.cmdSelectAllRb.Tag = "cmdSelectAllRb";
            // 
            // cmdCheckUncheck
            // 
            this.cmdCheckUncheck.Caption = "Check/uncheck";
            this.cmdCheckUncheck.Id = 1;
            this.cmdCheckUncheck.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiUncheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCheckSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiUncheckSelected)});
            this.cmdCheckUncheck.Name = "cmdCheckUncheck";
            toolTipItem14.Text = "Check/uncheck rows in result grid";
            superToolTip14.Items.Add(toolTipItem14);
            this.cmdCheckUncheck.SuperTip = superToolTip14;
            // 
            // bbiCheckAll
            // 
            this.bbiCheckAll.Caption = "Check all";
            this.bbiCheckAll.Id = 5;
            this.bbiCheckAll.Name = "bbiCheckAll";
            // 
            // bbiUncheckAll
            // 
            this.bbiUncheckAll.Caption = "Uncheck all";
            this.bbiUncheckAll.Id = 6;
            this.bbiUncheckAll.Name = "bbiUncheckAll";
            // 
            // bbiCheckSelected
            // 
            this.bbiCheckSelected.Caption = "Check selected";
            this.bbiCheckSelected.Id = 7;
            this.bbiCheckSelected.Name = "bbiCheckSelected";
            // 
            // bbiUncheckSelected
            // 
            this.bbiUncheckSelected.Caption = "Uncheck selected";
            this.bbiUncheckSelected.Id = 8;
            this.bbiUncheckSelected.Name = "bbiUncheckSelected";
            // 
            // cmdApplicationOptions
            // 
            this.cmdApplicationOptions.Caption = "Options";
            this.cmdApplicationOptions.Id = 33;
            this.cmdApplicationOptions.Name = "cmdApplicationOptions";
            this.cmdApplicationOptions.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem15.Text = "Edit application options";
            superToolTip15.Items.Add(toolTipItem15);
            this.cmdApplicationOptions.SuperTip = superToolTip15;
            this.cmdApplicationOptions.Tag = "cmdApplicationOptions";
            // 
            // cmdProjectDefaults
            // 
            this.cmdProjectDefaults.Caption = "Defaults";
            this.cmdProjectDefaults.Id = 34;
            this.cmdProjectDefaults.Name = "cmdProjectDefaults";
            this.cmdProjectDefaults.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem16.Text = "Edit project defaults";
            superToolTip16.Items.Add(toolTipItem16);
            this.cmdProjectDefaults.SuperTip = superToolTip16;
            this.cmdProjectDefaults.Tag = "cmdProjectDefaults";
            // 
            // cmdExPropEditor
            // 
            this.cmdExPropEditor.Caption = "Extended property editor";
            this.cmdExPropEditor.Id = 35;
            this.cmdExPropEditor.Name = "cmdExPropEditor";
            this.cmdExPropEditor.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem17.Text = "Edit extended properties";
            superToolTip17.Items.Add(toolTipItem17);
            this.cmdExPropEditor.SuperTip = superToolTip17;
            this.cmdExPropEditor.Tag = "cmdExPropEditor";
            // 
            // cmdGroupByDatabase
            // 
            this.cmdGroupByDatabase.BindableChecked = true;
            this.cmdGroupByDatabase.Caption = "Group by database";
            this.cmdGroupByDatabase.Checked = true;
            this.cmdGroupByDatabase.Id = 38;
            this.cmdGroupByDatabase.Name = "cmdGroupByDatabase";
            this.cmdGroupByDatabase.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem18.Text = "Group grid results by database";
            superToolTip18.Items.Add(toolTipItem18);
            this.cmdGroupByDatabase.SuperTip = superToolTip18;
            this.cmdGroupByDatabase.Tag = "cmdGroupByDatabase";
            // 
            // cmdExpandGroups
            // 
            this.cmdExpandGroups.Caption = "Expand ";
            this.cmdExpandGroups.Id = 39;
            this.cmdExpandGroups.Name = "cmdExpandGroups";
            toolTipItem19.Text = "Expand all groups in the Results grid \r\n";
            superToolTip19.Items.Add(toolTipItem19);
            this.cmdExpandGroups.SuperTip = superToolTip19;
            this.cmdExpandGroups.Tag = "cmdExpandGroups";
            // 
            // cmdCollapseGroups
            // 
            this.cmdCollapseGroups.Caption = "Collapse";
            this.cmdCollapseGroups.Id = 40;
            this.cmdCollapseGroups.Name = "cmdCollapseGroups";
            toolTipItem20.Text = "Collapse all groups in the Results grid \r\n";
            superToolTip20.Items.Add(toolTipItem20);
            this.cmdCollapseGroups.SuperTip = superToolTip20;
            this.cmdCollapseGroups.Tag = "cmdCollapseGroups";
            // 
            // cmdObjectFilter
            // 
            this.cmdObjectFilter.BindableChecked = true;
            this.cmdObjectFilter.Caption = "Object filter";
            this.cmdObjectFilter.Checked = true;
            this.cmdObjectFilter.Id = 45;
            this.cmdObjectFilter.Name = "cmdObjectFilter";
            this.cmdObjectFilter.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            this.cmdObjectFilter.Tag = "cmdObjectFilter";
            this.cmdObjectFilter.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdObjectFilter_CheckedChanged);
            // 
            // cmdResHelp
            // 
            this.cmdResHelp.Caption = "Help";
            this.cmdResHelp.Id = 46;
            this.cmdResHelp.Name = "cmdResHelp";
            this.cmdResHelp.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem21.Text = "Go to help web page";
            superToolTip21.Items.Add(toolTipItem21);
            this.cmdResHelp.SuperTip = superToolTip21;
            this.cmdResHelp.Tag = "cmdResHelp";
            // 
            // cmdSendLogs
            // 
            this.cmdSendLogs.Caption = "Send logs";
            this.cmdSendLogs.Id = 47;
            this.cmdSendLogs.Name = "cmdSendLogs";
            this.cmdSendLogs.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem22.Text = "Send logs to support";
            superToolTip22.Items.Add(toolTipItem22);
            this.cmdSendLogs.SuperTip = superToolTip22;
            this.cmdSendLogs.Tag = "cmdSendLogs";
            // 
            // cmdSupportCenter
            // 
            this.cmdSupportCenter.Caption = "Support center";
            this.cmdSupportCenter.Id = 48;
            this.cmdSupportCenter.Name = "cmdSupportCenter";
            this.cmdSupportCenter.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem23.Text = "Go to support center web page";
            superToolTip23.Items.Add(toolTipItem23);
            this.cmdSupportCenter.SuperTip = superToolTip23;
            this.cmdSupportCenter.Tag = "cmdSupportCenter";
            // 
            // cmdProductPage
            // 
            this.cmdProductPage.Caption = "Product page";
            this.cmdProductPage.Id = 49;
            this.cmdProductPage.Name = "cmdProductPage";
            this.cmdProductPage.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem24.Text = "Go to application home page";
            superToolTip24.Items.Add(toolTipItem24);
            this.cmdProductPage.SuperTip = superToolTip24;
            this.cmdProductPage.Tag = "cmdProductPage";
            // 
            // cmdAbout
            // 
            this.cmdAbout.Caption = "About";
            this.cmdAbout.Id = 50;
            this.cmdAbout.Name = "cmdAbout";
            this.cmdAbout.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem25.Text = "Show SelsaRen Script details";
            superToolTip25.Items.Add(toolTipItem25);
            this.cmdAbout.SuperTip = superToolTip25;
            this.cmdAbout.Tag = "cmdAbout";
            // 
            // cmdActivate
            // 
            this.cmdActivate.Caption = "Activate";
            this.cmdActivate.Id = 52;
            this.cmdActivate.Name = "cmdActivate";
            this.cmdActivate.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem26.Text = "Activate application";
            superToolTip26.Items.Add(toolTipItem26);
            this.cmdActivate.SuperTip = superToolTip26;
            this.cmdActivate.Tag = "cmdActivate";
            // 
            // cmdGetUpdates
            // 
            this.cmdGetUpdates.Caption = "Get updates";
            this.cmdGetUpdates.Id = 53;
            this.cmdGetUpdates.Name = "cmdGetUpdates";
            this.cmdGetUpdates.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem27.Text = "Check for application updates";
            superToolTip27.Items.Add(toolTipItem27);
            this.cmdGetUpdates.SuperTip = superToolTip27;
            this.cmdGetUpdates.Tag = "cmdGetUpdates";
            // 
            // cmdShowFilterRow
            // 
            this.cmdShowFilterRow.Caption = "Row filter";
            this.cmdShowFilterRow.Id = 57;
            this.cmdShowFilterRow.Name = "cmdShowFilterRow";
            this.cmdShowFilterRow.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            this.cmdShowFilterRow.Tag = "cmdShowFilterRow";
            this.cmdShowFilterRow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdShowFilterRow_CheckedChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.cmdSave.Caption = "Save";
            this.cmdSave.DropDownControl = this.pmSave;
            this.cmdSave.Id = 65;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem28.Text = "Save current project";
            superToolTip28.Items.Add(toolTipItem28);
            this.cmdSave.SuperTip = superToolTip28;
            this.cmdSave.Tag = "cmdSave";
            // 
            // cbCheckFieldsRb
            // 
            this.cbCheckFieldsRb.Caption = "Check fields";
            this.cbCheckFieldsRb.Id = 68;
            this.cbCheckFieldsRb.Name = "cbCheckFieldsRb";
            this.cbCheckFieldsRb.Tag = "cbCheckFieldsRb";
            // 
            // cbUncheckFieldsRb
            // 
            this.cbUncheckFieldsRb.Caption = "Uncheck fields";
            this.cbUncheckFieldsRb.Id = 69;
            this.cbUncheckFieldsRb.Name = "cbUncheckFieldsRb";
            this.cbUncheckFieldsRb.Tag = "cbUncheckFieldsRb";
            // 
            // cmdGroupByType
            // 
            this.cmdGroupByType.BindableChecked = true;
            this.cmdGroupByType.Caption = "Group by type";
            this.cmdGroupByType.Checked = true;
            this.cmdGroupByType.Id = 71;
            this.cmdGroupByType.Name = "cmdGroupByType";
            this.cmdGroupByType.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem29.Text = "Group grid results by object type\r\n";
            superToolTip29.Items.Add(toolTipItem29);
            this.cmdGroupByType.SuperTip = superToolTip29;
            this.cmdGroupByType.Tag = "cmdGroupByType";
            // 
            // cmdMultiColumnSort
            // 
            this.cmdMultiColumnSort.Caption = "Multi column sort";
            this.cmdMultiColumnSort.Id = 72;
            this.cmdMultiColumnSort.Name = "cmdMultiColumnSort";
            this.cmdMultiColumnSort.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem30.Text = "Show the Sort by window \r\n";
            superToolTip30.Items.Add(toolTipItem30);
            this.cmdMultiColumnSort.SuperTip = superToolTip30;
            this.cmdMultiColumnSort.Tag = "cmdMultiColumnSort";
            // 
            // cmdAutoSizeColumns
            // 
            this.cmdAutoSizeColumns.Caption = "Auto-size columns";
            this.cmdAutoSizeColumns.Id = 73;
            this.cmdAutoSizeColumns.Name = "cmdAutoSizeColumns";
            this.cmdAutoSizeColumns.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem31.Text = "Auto-size columns in the Results grid\r\n";
            superToolTip31.Items.Add(toolTipItem31);
            this.cmdAutoSizeColumns.SuperTip = superToolTip31;
            this.cmdAutoSizeColumns.Tag = "cmdAutoSizeColumns";
            // 
            // cmdFieldsWindow
            // 
            this.cmdFieldsWindow.BindableChecked = true;
            this.cmdFieldsWindow.Caption = "Columns filter";
            this.cmdFieldsWindow.Checked = true;
            this.cmdFieldsWindow.Id = 74;
            this.cmdFieldsWindow.Name = "cmdFieldsWindow";
            this.cmdFieldsWindow.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            this.cmdFieldsWindow.Tag = "cmdFieldsWindow";
            this.cmdFieldsWindow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cmdFieldsWindow_CheckedChanged);
            // 
            // cmdContactUs
            // 
            this.cmdContactUs.Caption = "Contact us";
            this.cmdContactUs.Id = 75;
            this.cmdContactUs.Name = "cmdContactUs";
            this.cmdContactUs.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem32.Text = "Open contact us page in browser";
            superToolTip32.Items.Add(toolTipItem32);
            this.cmdContactUs.SuperTip = superToolTip32;
            this.cmdContactUs.Tag = "cmdContactUs";
            // 
            // cmdScriptWizard
            // 
            this.cmdScriptWizard.Caption = "Script";
            this.cmdScriptWizard.Id = 76;
            this.cmdScriptWizard.Name = "cmdScriptWizard";
            this.cmdScriptWizard.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem33.Text = "Run script wizard";
            superToolTip33.Items.Add(toolTipItem33);
            this.cmdScriptWizard.SuperTip = superToolTip33;
            this.cmdScriptWizard.Tag = "cmdScriptWizard";
            // 
            // cmdFields
            // 
            this.cmdFields.Caption = "Columns           ";
            this.cmdFields.Id = 2;
            this.cmdFields.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cmdCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.cmdUncheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCheckSelectedColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiUncheckSelectedColumns)});
            this.cmdFields.Name = "cmdFields";
            toolTipItem34.Text = "Expand the fields options menu";
            superToolTip34.Items.Add(toolTipItem34);
            this.cmdFields.SuperTip = superToolTip34;
            this.cmdFields.Tag = "cmdFields";
            // 
            // cmdCheck
            // 
            this.cmdCheck.Caption = "Check all";
            this.cmdCheck.Id = 3;
            this.cmdCheck.Name = "cmdCheck";
            toolTipItem35.Text = "Check all fields in result grid";
            superToolTip35.Items.Add(toolTipItem35);
            this.cmdCheck.SuperTip = superToolTip35;
            // 
            // cmdUncheck
            // 
            this.cmdUncheck.Caption = "Uncheck all";
            this.cmdUncheck.Id = 4;
            this.cmdUncheck.Name = "cmdUncheck";
            toolTipItem36.Text = "Uncheck all fields in result grid";
            superToolTip36.Items.Add(toolTipItem36);
            this.cmdUncheck.SuperTip = superToolTip36;
            // 
            // bbiCheckSelectedColumns
            // 
            this.bbiCheckSelectedColumns.Caption = "Check selected";
            this.bbiCheckSelectedColumns.Id = 4;
            this.bbiCheckSelectedColumns.Name = "bbiCheckSelectedColumns";
            // 
            // bbiUncheckSelectedColumns
            // 
            this.bbiUncheckSelectedColumns.Caption = "Uncheck selected";
            this.bbiUncheckSelectedColumns.Id = 5;
            this.bbiUncheckSelectedColumns.Name = "bbiUncheckSelectedColumns";
            // 
            // cmdFitToScreen
            // 
            this.cmdFitToScreen.Caption = "Fit to screen";
            this.cmdFitToScreen.Id = 2;
            this.cmdFitToScreen.Name = "cmdFitToScreen";
            this.cmdFitToScreen.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem37.Text = "Fit columns in the Results grid to screen size";
            superToolTip37.Items.Add(toolTipItem37);
            this.cmdFitToScreen.SuperTip = superToolTip37;
            // 
            // cmdBatchSave
            // 
            this.cmdBatchSave.Caption = "Save as batch";
            this.cmdBatchSave.Id = 3;
            this.cmdBatchSave.Name = "cmdBatchSave";
            // 
            // rtHome
            // 
            this.rtHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgProjects,
            this.rgView,
            this.rgActions,
            this.rgResults,
            this.rgTools});
            this.rtHome.Name = "rtHome";
            this.rtHome.Text = "Home";
            // 
            // rgProjects
            // 
            this.rgProjects.AllowTextClipping = false;
            this.rgProjects.ItemLinks.Add(this.cmdNew);
            this.rgProjects.ItemLinks.Add(this.cmdOpen);
            this.rgProjects.ItemLinks.Add(this.cmdEdit);
            this.rgProjects.ItemLinks.Add(this.cmdSave);
            this.rgProjects.ItemLinks.Add(this.cmdProjectDefaults);
            this.rgProjects.Name = "rgProjects";
            this.rgProjects.ShowCaptionButton = false;
            this.rgProjects.Tag = "rgProjects";
            this.rgProjects.Text = "Projects";
            // 
            // rgView
            // 
            this.rgView.AllowTextClipping = false;
            this.rgView.ItemLinks.Add(this.cmdStructure);
            this.rgView.ItemLinks.Add(this.cmdData);
            this.rgView.Name = "rgView";
            this.rgView.ShowCaptionButton = false;
            this.rgView.Tag = "rgView";
            this.rgView.Text = "View";
            // 
            // rgActions
            // 
            this.rgActions.AllowTextClipping = false;
            this.rgActions.ItemLinks.Add(this.cmdScriptWizard);
            this.rgActions.Name = "rgActions";
            this.rgActions.ShowCaptionButton = false;
            this.rgActions.Tag = "rgActions";
            this.rgActions.Text = "Actions";
            // 
            // rgResults
            // 
            this.rgResults.AllowTextClipping = false;
            this.rgResults.ItemLinks.Add(this.cmdRefresh);
            this.rgResults.ItemLinks.Add(this.cmdSelectAllRb, true);
            this.rgResults.ItemLinks.Add(this.cmdCheckUncheck);
            this.rgResults.ItemLinks.Add(this.cmdFields);
            this.rgResults.ItemsLayout = DevExpress.XtraBars.Ribbon.RibbonPageGroupItemsLayout.ThreeRows;
            this.rgResults.Name = "rgResults";
            this.rgResults.ShowCaptionButton = false;
            this.rgResults.Tag = "rgResults";
            this.rgResults.Text = "Results";
            // 
            // rgTools
            // 
            this.rgTools.AllowTextClipping = false;
            this.rgTools.ItemLinks.Add(this.cmdExPropEditor);
            this.rgTools.ItemLinks.Add(this.cmdApplicationOptions);
            this.rgTools.ItemLinks.Add(this.cmdGetUpdates);
            this.rgTools.Name = "rgTools";
            this.rgTools.ShowCaptionButton = false;
            this.rgTools.Tag = "rgTools";
            this.rgTools.Text = "Tools";
            // 
            // rtView
            // 
            this.rtView.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rgGrid,
            this.rgGroupping});
            this.rtView.Name = "rtView";
            this.rtView.Text = "View";
            // 
            // rgGrid
            // 
            this.rgGrid.AllowTextClipping = false;
            this.rgGrid.ItemLinks.Add(this.cmdGroupByDatabase);
            this.rgGrid.ItemLinks.Add(this.cmdGroupByType);
            this.rgGrid.ItemLinks.Add(this.cmdExpandGroups);
            this.rgGrid.ItemLinks.Add(this.cmdCollapseGroups);
            this.rgGrid.ItemLinks.Add(this.cmdMultiColumnSort);
            this.rgGrid.ItemLinks.Add(this.cmdAutoSizeColumns);
            this.rgGrid.ItemLinks.Add(this.cmdFitToScreen);
            this.rgGrid.ItemLinks.Add(this.cmdShowFilterRow);
            this.rgGrid.Name = "rgGrid";
            this.rgGrid.ShowCaptionButton = false;
            this.rgGrid.Tag = "rgGrid";
            this.rgGrid.Text = "Grid";
            // 
            // rgGroupping
            // 
            this.rgGroupping.AllowTextClipping = false;
            this.rgGroupping.ItemLinks.Add(this.cmdFieldsWindow);
            this.rgGroupping.ItemLinks.Add(this.cmdObjectFilter);
            this.rgGroupping.Name = "rgGroupping";
            this.rgGroupping.ShowCaptionButton = false;
            this.rgGroupping.Text = "Panels";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.lblSourceServer);
            this.ribbonStatusBar.ItemLinks.Add(this.lblSourceDatabase);
            this.ribbonStatusBar.ItemLinks.Add(this.lblChecked);
            this.ribbonStatusBar.ItemLinks.Add(this.lblExcluded);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 700);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonMain;
            this.ribbonStatusBar.Size = new System.Drawing.Size(967, 31);
            // 
            // pmExport
            // 
            this.pmExport.Name = "pmExport";
            // 
            // pmCheckUncheck
            // 
            this.pmCheckUncheck.Name = "pmCheckUncheck";
            // 
            // uiCmdManager
            // 
            this.uiCmdManager.Controller = this.barAndDockingController1;
            this.uiCmdManager.Form = this;
            this.uiCmdManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl"});
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "New";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large)));
            toolTipItem38.Text = "Create a new project";
            superToolTip38.Items.Add(toolTipItem38);
            this.barButtonItem2.SuperTip = superToolTip38;
            // 
            // tabModes
            // 
            this.tabModes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabModes.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabModes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabModes.Location = new System.Drawing.Point(0, 143);
            this.tabModes.Name = "tabModes";
            this.tabModes.SelectedTabPage = this.tpStructure;
            this.tabModes.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabModes.Size = new System.Drawing.Size(967, 557);
            this.tabModes.TabIndex = 59;
            this.tabModes.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpStructure,
            this.tpData});
            this.tabModes.Tag = "tabModes";
            // 
            // tpStructure
            // 
            this.tpStructure.Controls.Add(this.axStructure);
            this.tpStructure.Name = "tpStructure";
            this.tpStructure.Size = new System.Drawing.Size(961, 551);
            this.tpStructure.Tag = "tpStructure";
            // 
            // axStructure
            // 
            this.axStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axStructure.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.axStructure.Appearance.Options.UseFont = true;
            this.axStructure.Location = new System.Drawing.Point(0, 0);
            this.axStructure.Margin = new System.Windows.Forms.Padding(0);
            this.axStructure.Name = "axStructure";
            this.axStructure.ObjectFilterVisible = true;
            this.axStructure.Size = new System.Drawing.Size(966, 552);
            this.axStructure.TabIndex = 2;
            this.axStructure.Tag = "axStructure";
            // 
            // tpData
            // 
            this.tpData.Controls.Add(this.axData);
            this.tpData.Name = "tpData";
            this.tpData.Size = new System.Drawing.Size(961, 551);
            this.tpData.Tag = "tpData";
            // 
            // axData
            // 
            this.axData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.axData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.axData.Appearance.Options.UseFont = true;
            this.axData.FieldsPanelVisible = false;
            this.axData.Location = new System.Drawing.Point(0, 0);
            this.axData.Margin = new System.Windows.Forms.Padding(0);
            this.axData.Name = "axData";
            this.axData.Size = new System.Drawing.Size(961, 552);
            this.axData.TabIndex = 2;
            this.axData.Tag = "axData";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(967, 731);
            this.Controls.Add(this.tabModes);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonMain);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(977, 726);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonMain;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmCheckUncheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCmdManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabModes)).EndInit();
            this.tabModes.ResumeLayout(false);
            this.tpStructure.ResumeLayout(false);
            this.tpData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
