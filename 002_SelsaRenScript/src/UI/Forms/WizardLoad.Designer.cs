namespace SelsaRen.Script.UI.Forms
{
    partial class WizardLoad
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnSave1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.layoutControlBottom = new DevExpress.XtraLayout.LayoutControl();
            this.btnSave = new DevExpress.XtraEditors.DropDownButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.navigationBar = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnSelectDbs = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnOptions = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnAdvancedTabs = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnPackage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnSchemaMapping = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnObjectFilter = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.btnAdditionalScripts = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.frameWizard = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.pageSelectDatabase = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.layoutControlSelectDbs = new DevExpress.XtraLayout.LayoutControl();
            this.axConnectToDB = new SelsaRen.Common.UI.Controls.SqlServerDatasourceEditor();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecentSessions = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.lblDatabases = new DevExpress.XtraEditors.LabelControl();
            this.axSelectDbs = new SelsaRen.Script.UI.Controls.AxSelectDbs();
            this.axProgress = new SelsaRen.Script.UI.Controls.AxProgress();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pageOptions = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.projectStructureOptions = new SelsaRen.Script.UI.Controls.ProjectStructureOptions();
            this.projectDataOptions = new SelsaRen.Script.UI.Controls.ProjectDataOptions();
            this.projectScriptFormattingOptions1 = new SelsaRen.Script.UI.Controls.ProjectScriptFormattingOptions();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.btnSelsaRenDefaultsOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnMyDefaultsOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAsMyDefaultsOptions = new DevExpress.XtraEditors.SimpleButton();
            this.buttonLayoutControl = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.axDefaultsStructure = new SelsaRen.Script.UI.Controls.AxDefaults();
            this.axDefaultsData = new SelsaRen.Script.UI.Controls.AxDefaults();
            this.axDefaultsScriptFormatting = new SelsaRen.Script.UI.Controls.AxDefaults();
            this.pagePackage = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.layoutControlPackage = new DevExpress.XtraLayout.LayoutControl();
            this.projectPackageOptions = new SelsaRen.Script.UI.Controls.ProjectPackageOptions();
            this.btnSelsaRenDefaultsOptionsP = new DevExpress.XtraEditors.SimpleButton();
            this.btnMyDefaultsOptionsp = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveAsMyDefaultsOptionsP = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.axDefaultsPackage = new SelsaRen.Script.UI.Controls.AxDefaults();
            this.pageSchemaMapping = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.layoutControlSchemaMapping = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.axOwnersOptions = new SelsaRen.Script.UI.Controls.AxOwnersOptions();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pageObjectFilter = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pbExclamation = new System.Windows.Forms.PictureBox();
            this.lblObjectFilterDescription = new System.Windows.Forms.Label();
            this.layoutControlObjectFilter = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tvObjects1 = new SelsaRen.Script.UI.Controls.Script.axTreeView();
            this.lblBitwiseSet = new DevExpress.XtraEditors.LabelControl();
            this.txtBitwiseSet = new DevExpress.XtraEditors.TextEdit();
            this.axInfoTipBitwiseSet1 = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.axObjectsByPatterns1 = new SelsaRen.Script.UI.Controls.AxObjectsByPatterns();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.axDbObjects1 = new SelsaRen.Script.UI.Controls.AxDbObjects();
            this.pageAdditionalScripts = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.layoutControlAdditionalScripts = new DevExpress.XtraLayout.LayoutControl();
            this.axScriptProcessing = new SelsaRen.Script.UI.Controls.AxScriptProcessing();
            this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBottom)).BeginInit();
            this.layoutControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            this.frameWizard.SuspendLayout();
            this.pageSelectDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSelectDbs)).BeginInit();
            this.layoutControlSelectDbs.SuspendLayout();
            this.pageOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            this.pagePackage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPackage)).BeginInit();
            this.layoutControlPackage.SuspendLayout();
            this.pageSchemaMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSchemaMapping)).BeginInit();
            this.layoutControlSchemaMapping.SuspendLayout();
            this.pageObjectFilter.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExclamation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlObjectFilter)).BeginInit();
            this.layoutControlObjectFilter.SuspendLayout();
            this.pageAdditionalScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAdditionalScripts)).BeginInit();
            this.layoutControlAdditionalScripts.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.ScaleIcons = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // barManager1
            // 
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSave1,
            this.btnSaveAs,
            this.barButtonSaveAs});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(900, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 620);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(900, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 620);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(900, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 620);
            // 
            // btnSave1
            // 
            this.btnSave1.Caption = "Save";
            this.btnSave1.Id = 0;
            this.btnSave1.Name = "btnSave1";
            this.btnSave1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave1_ItemClick);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Caption = "Save as...";
            this.btnSaveAs.Id = 1;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAs_ItemClick);
            // 
            // barButtonSaveAs
            // 
            this.barButtonSaveAs.Caption = "Save project as...";
            this.barButtonSaveAs.Id = 2;
            this.barButtonSaveAs.Name = "barButtonSaveAs";
            this.barButtonSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSaveAs_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.btnSave1);
            this.popupMenu1.ItemLinks.Add(this.btnSaveAs);
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // popupMenu2
            // 
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // layoutControlBottom
            // 
            this.layoutControlBottom.AllowCustomization = false;
            this.layoutControlBottom.Controls.Add(this.btnSave);
            this.layoutControlBottom.Controls.Add(this.btnOK);
            this.layoutControlBottom.Controls.Add(this.btnCancel);
            this.layoutControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutControlBottom.Location = new System.Drawing.Point(0, 584);
            this.layoutControlBottom.Name = "layoutControlBottom";
            this.layoutControlBottom.Root = this.layoutControlGroup2;
            this.layoutControlBottom.Size = new System.Drawing.Size(900, 36);
            this.layoutControlBottom.TabIndex = 2;
            this.layoutControlBottom.Text = "layoutControlBottom";
            // 
            // btnSave
            // 
            this.btnSave.DropDownControl = this.popupMenu1;
            this.btnSave.Location = new System.Drawing.Point(8, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 28);
            this.btnSave.StyleController = this.layoutControlBottom;
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(676, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 28);
            this.btnOK.StyleController = this.layoutControlBottom;
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(788, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 28);
            this.btnCancel.StyleController = this.layoutControlBottom;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.emptySpaceItem6,
            this.layoutControlItem4,
            this.layoutControlItem3});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(900, 36);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnSave;
            this.layoutControlItem5.Location = new System.Drawing.Point(6, 2);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(108, 32);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(114, 2);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(560, 32);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnOK;
            this.layoutControlItem4.Location = new System.Drawing.Point(674, 2);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(108, 32);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnCancel;
            this.layoutControlItem3.Location = new System.Drawing.Point(786, 2);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(108, 32);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.navigationBar);
            this.layoutControlMain.Controls.Add(this.frameWizard);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(900, 584);
            this.layoutControlMain.TabIndex = 1;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // navigationBar
            // 
            this.navigationBar.AllowItemSelection = true;
            this.navigationBar.AnimationType = DevExpress.XtraBars.Navigation.AnimationType.Default;
            this.navigationBar.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement1,
            this.btnAdvancedTabs});
            this.navigationBar.Location = new System.Drawing.Point(2, 2);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
            this.navigationBar.Size = new System.Drawing.Size(176, 580);
            this.navigationBar.TabIndex = 0;
            this.navigationBar.Text = "navigationBar";
            this.navigationBar.SelectedElementChanged += new DevExpress.XtraBars.Navigation.SelectedElementChangedEventHandler(this.accordionControl1_SelectedElementChanged);
            this.navigationBar.Enter += new System.EventHandler(this.treeViewMain_Enter);
            // 
            // accordionControlElement1
            // 
            this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.btnSelectDbs,
            this.btnOptions});
            this.accordionControlElement1.Expanded = true;
            this.accordionControlElement1.HeaderVisible = false;
            this.accordionControlElement1.Name = "accordionControlElement1";
            this.accordionControlElement1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Group;
            this.accordionControlElement1.Text = "Project";
            // 
            // btnSelectDbs
            // 
            this.btnSelectDbs.Name = "btnSelectDbs";
            this.btnSelectDbs.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnSelectDbs.Text = "Databases";
            // 
            // btnOptions
            // 
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnOptions.Text = "Options";
            // 
            // btnAdvancedTabs
            // 
            this.btnAdvancedTabs.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.btnPackage,
            this.btnSchemaMapping,
            this.btnObjectFilter,
            this.btnAdditionalScripts});
            this.btnAdvancedTabs.Name = "btnAdvancedTabs";
            this.btnAdvancedTabs.Style = DevExpress.XtraBars.Navigation.ElementStyle.Group;
            this.btnAdvancedTabs.Text = "Advanced";
            // 
            // btnPackage
            // 
            this.btnPackage.Name = "btnPackage";
            this.btnPackage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnPackage.Text = "Package";
            // 
            // btnSchemaMapping
            // 
            this.btnSchemaMapping.Name = "btnSchemaMapping";
            this.btnSchemaMapping.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnSchemaMapping.Text = "Schema mapping";
            // 
            // btnObjectFilter
            // 
            this.btnObjectFilter.Name = "btnObjectFilter";
            this.btnObjectFilter.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnObjectFilter.Text = "Object filter";
            // 
            // btnAdditionalScripts
            // 
            this.btnAdditionalScripts.Name = "btnAdditionalScripts";
            this.btnAdditionalScripts.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.btnAdditionalScripts.Text = "Additional scripts";
            // 
            // frameWizard
            // 
            this.frameWizard.Controls.Add(this.pageSelectDatabase);
            this.frameWizard.Controls.Add(this.pageOptions);
            this.frameWizard.Controls.Add(this.pagePackage);
            this.frameWizard.Controls.Add(this.pageSchemaMapping);
            this.frameWizard.Controls.Add(this.pageObjectFilter);
            this.frameWizard.Controls.Add(this.pageAdditionalScripts);
            this.frameWizard.Location = new System.Drawing.Point(188, 2);
            this.frameWizard.Name = "frameWizard";
            this.frameWizard.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.pageSelectDatabase,
            this.pageOptions,
            this.pagePackage,
            this.pageSchemaMapping,
            this.pageObjectFilter,
            this.pageAdditionalScripts});
            this.frameWizard.SelectedPage = this.pageSelectDatabase;
            this.frameWizard.Size = new System.Drawing.Size(710, 580);
            this.frameWizard.TabIndex = 1;
            this.frameWizard.Text = "frameWizard";
            this.frameWizard.TransitionAnimationProperties.FrameCount = 0;
            this.frameWizard.TransitionAnimationProperties.FrameInterval = 0;
            this.frameWizard.TransitionType = DevExpress.Utils.Animation.Transitions.Fade;
            // 
            // pageSelectDatabase
            // 
            this.pageSelectDatabase.Caption = "pageSelectDatabase";
            this.pageSelectDatabase.Controls.Add(this.layoutControlSelectDbs);
            this.pageSelectDatabase.Name = "pageSelectDatabase";
            this.pageSelectDatabase.Size = new System.Drawing.Size(710, 580);
            // 
            // layoutControlSelectDbs
            // 
            this.layoutControlSelectDbs.AllowCustomization = false;
            this.layoutControlSelectDbs.Controls.Add(this.axConnectToDB);
            this.layoutControlSelectDbs.Controls.Add(this.btnConnect);
            this.layoutControlSelectDbs.Controls.Add(this.lblRecentSessions);
            this.layoutControlSelectDbs.Controls.Add(this.lblDatabases);
            this.layoutControlSelectDbs.Controls.Add(this.axProgress);
            this.layoutControlSelectDbs.Controls.Add(this.axSelectDbs);
            this.layoutControlSelectDbs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlSelectDbs.Location = new System.Drawing.Point(0, 0);
            this.layoutControlSelectDbs.Name = "layoutControlSelectDbs";
            this.layoutControlSelectDbs.Root = this.layoutControlGroup3;
            this.layoutControlSelectDbs.Size = new System.Drawing.Size(710, 580);
            this.layoutControlSelectDbs.TabIndex = 0;
            this.layoutControlSelectDbs.Text = "layoutControlSelectDbs";
            // 
            // axConnectToDB
            // 
            this.axConnectToDB.Location = new System.Drawing.Point(2, 2);
            this.axConnectToDB.Name = "axConnectToDB";
            this.axConnectToDB.Size = new System.Drawing.Size(476, 126);
            this.axConnectToDB.TabIndex = 0;
            this.axConnectToDB.Load += new System.EventHandler(this.axConnectToDB_Load);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(482, 100);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(116, 28);
            this.btnConnect.StyleController = this.layoutControlSelectDbs;
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblRecentSessions
            // 
            this.lblRecentSessions.Location = new System.Drawing.Point(602, 2);
            this.lblRecentSessions.Name = "lblRecentSessions";
            this.lblRecentSessions.Size = new System.Drawing.Size(106, 20);
            this.lblRecentSessions.StyleController = this.layoutControlSelectDbs;
            this.lblRecentSessions.TabIndex = 2;
            this.lblRecentSessions.Text = "Recent sessions";
            this.lblRecentSessions.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblRecentSessions_HyperlinkClick);
            // 
            // lblDatabases
            // 
            this.lblDatabases.Location = new System.Drawing.Point(2, 134);
            this.lblDatabases.Name = "lblDatabases";
            this.lblDatabases.Size = new System.Drawing.Size(356, 20);
            this.lblDatabases.StyleController = this.layoutControlSelectDbs;
            this.lblDatabases.TabIndex = 3;
            this.lblDatabases.Text = "Databases:";
            // 
            // axProgress
            // 
            this.axProgress.Location = new System.Drawing.Point(362, 132);
            this.axProgress.Name = "axProgress";
            this.axProgress.Size = new System.Drawing.Size(346, 36);
            this.axProgress.TabIndex = 4;
            this.axProgress.Visible = false;
            // 
            // axSelectDbs
            // 
            this.axSelectDbs.Location = new System.Drawing.Point(2, 172);
            this.axSelectDbs.Name = "axSelectDbs";
            this.axSelectDbs.Size = new System.Drawing.Size(706, 406);
            this.axSelectDbs.TabIndex = 5;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem6,
            this.emptySpaceItem2,
            this.layoutControlItem8,
            this.layoutControlItem10,
            this.layoutControlItem9});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(710, 580);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.axConnectToDB;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(480, 130);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.btnConnect;
            this.layoutControlItem12.Location = new System.Drawing.Point(480, 98);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(120, 32);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.lblRecentSessions;
            this.layoutControlItem6.Location = new System.Drawing.Point(600, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(110, 24);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(480, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(120, 98);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.lblDatabases;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(360, 40);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.axProgress;
            this.layoutControlItem10.Location = new System.Drawing.Point(360, 130);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(350, 40);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            this.layoutControlItem10.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.axSelectDbs;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 170);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(710, 410);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // pageOptions
            // 
            this.pageOptions.Caption = "pageOptions";
            this.pageOptions.Controls.Add(this.layoutControl1);
            this.pageOptions.Controls.Add(this.axDefaultsStructure);
            this.pageOptions.Controls.Add(this.axDefaultsData);
            this.pageOptions.Controls.Add(this.axDefaultsScriptFormatting);
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.Size = new System.Drawing.Size(710, 580);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.xtraScrollableControl1);
            this.layoutControl1.Controls.Add(this.layoutControl2);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup4;
            this.layoutControl1.Size = new System.Drawing.Size(710, 580);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.projectStructureOptions);
            this.xtraScrollableControl1.Controls.Add(this.projectDataOptions);
            this.xtraScrollableControl1.Controls.Add(this.projectScriptFormattingOptions1);
            this.xtraScrollableControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(706, 536);
            this.xtraScrollableControl1.TabIndex = 0;
            // 
            // projectStructureOptions
            // 
            this.projectStructureOptions.Location = new System.Drawing.Point(0, 0);
            this.projectStructureOptions.Margin = new System.Windows.Forms.Padding(0);
            this.projectStructureOptions.Name = "projectStructureOptions";
            this.projectStructureOptions.Options = null;
            this.projectStructureOptions.Size = new System.Drawing.Size(680, 470);
            this.projectStructureOptions.TabIndex = 0;
            // 
            // projectDataOptions
            // 
            this.projectDataOptions.Location = new System.Drawing.Point(0, 470);
            this.projectDataOptions.Margin = new System.Windows.Forms.Padding(0);
            this.projectDataOptions.Name = "projectDataOptions";
            this.projectDataOptions.Options = null;
            this.projectDataOptions.Size = new System.Drawing.Size(680, 300);
            this.projectDataOptions.TabIndex = 1;
            // 
            // projectScriptFormattingOptions1
            // 
            this.projectScriptFormattingOptions1.Location = new System.Drawing.Point(0, 770);
            this.projectScriptFormattingOptions1.Margin = new System.Windows.Forms.Padding(0);
            this.projectScriptFormattingOptions1.Name = "projectScriptFormattingOptions1";
            this.projectScriptFormattingOptions1.Options = null;
            this.projectScriptFormattingOptions1.Size = new System.Drawing.Size(680, 542);
            this.projectScriptFormattingOptions1.TabIndex = 2;
            // 
            // layoutControl2
            // 
            this.layoutControl2.AllowCustomization = false;
            this.layoutControl2.Controls.Add(this.btnSelsaRenDefaultsOptions);
            this.layoutControl2.Controls.Add(this.btnMyDefaultsOptions);
            this.layoutControl2.Controls.Add(this.btnSaveAsMyDefaultsOptions);
            this.layoutControl2.Location = new System.Drawing.Point(2, 542);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.buttonLayoutControl;
            this.layoutControl2.Size = new System.Drawing.Size(706, 36);
            this.layoutControl2.TabIndex = 1;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // btnSelsaRenDefaultsOptions
            // 
            this.btnSelsaRenDefaultsOptions.Location = new System.Drawing.Point(2, 2);
            this.btnSelsaRenDefaultsOptions.Name = "btnSelsaRenDefaultsOptions";
            this.btnSelsaRenDefaultsOptions.Size = new System.Drawing.Size(146, 28);
            this.btnSelsaRenDefaultsOptions.StyleController = this.layoutControl2;
            this.btnSelsaRenDefaultsOptions.TabIndex = 0;
            this.btnSelsaRenDefaultsOptions.Text = "SelsaRen defaults";
            this.btnSelsaRenDefaultsOptions.Click += new System.EventHandler(this.btnSelsaRenDefaultsOptions_Click);
            // 
            // btnMyDefaultsOptions
            // 
            this.btnMyDefaultsOptions.Location = new System.Drawing.Point(152, 2);
            this.btnMyDefaultsOptions.Name = "btnMyDefaultsOptions";
            this.btnMyDefaultsOptions.Size = new System.Drawing.Size(146, 28);
            this.btnMyDefaultsOptions.StyleController = this.layoutControl2;
            this.btnMyDefaultsOptions.TabIndex = 1;
            this.btnMyDefaultsOptions.Text = "My defaults";
            this.btnMyDefaultsOptions.Click += new System.EventHandler(this.btnMyDefaultsOptions_Click);
            // 
            // btnSaveAsMyDefaultsOptions
            // 
            this.btnSaveAsMyDefaultsOptions.Location = new System.Drawing.Point(302, 2);
            this.btnSaveAsMyDefaultsOptions.Name = "btnSaveAsMyDefaultsOptions";
            this.btnSaveAsMyDefaultsOptions.Size = new System.Drawing.Size(166, 28);
            this.btnSaveAsMyDefaultsOptions.StyleController = this.layoutControl2;
            this.btnSaveAsMyDefaultsOptions.TabIndex = 2;
            this.btnSaveAsMyDefaultsOptions.Text = "Save as my defaults";
            this.btnSaveAsMyDefaultsOptions.Click += new System.EventHandler(this.btnSaveAsMyDefaultsOptions_Click);
            // 
            // buttonLayoutControl
            // 
            this.buttonLayoutControl.GroupBordersVisible = false;
            this.buttonLayoutControl.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem31,
            this.layoutControlItem15,
            this.emptySpaceItem4});
            this.buttonLayoutControl.Name = "buttonLayoutControl";
            this.buttonLayoutControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.buttonLayoutControl.Size = new System.Drawing.Size(706, 36);
            this.buttonLayoutControl.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.btnSelsaRenDefaultsOptions;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(150, 32);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.btnMyDefaultsOptions;
            this.layoutControlItem31.Location = new System.Drawing.Point(150, 0);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(150, 32);
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.btnSaveAsMyDefaultsOptions;
            this.layoutControlItem15.Location = new System.Drawing.Point(300, 0);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(170, 32);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(470, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(236, 32);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem13});
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup4.Size = new System.Drawing.Size(710, 580);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.xtraScrollableControl1;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(710, 540);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.layoutControl2;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 540);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(710, 40);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // axDefaultsStructure
            // 
            this.axDefaultsStructure.Location = new System.Drawing.Point(0, 0);
            this.axDefaultsStructure.Name = "axDefaultsStructure";
            this.axDefaultsStructure.Size = new System.Drawing.Size(402, 24);
            this.axDefaultsStructure.TabIndex = 1;
            this.axDefaultsStructure.Visible = false;
            // 
            // axDefaultsData
            // 
            this.axDefaultsData.Location = new System.Drawing.Point(0, 0);
            this.axDefaultsData.Name = "axDefaultsData";
            this.axDefaultsData.Size = new System.Drawing.Size(402, 24);
            this.axDefaultsData.TabIndex = 2;
            this.axDefaultsData.Visible = false;
            // 
            // axDefaultsScriptFormatting
            // 
            this.axDefaultsScriptFormatting.Location = new System.Drawing.Point(0, 0);
            this.axDefaultsScriptFormatting.Name = "axDefaultsScriptFormatting";
            this.axDefaultsScriptFormatting.Size = new System.Drawing.Size(402, 24);
            this.axDefaultsScriptFormatting.TabIndex = 3;
            this.axDefaultsScriptFormatting.Visible = false;
            // 
            // pagePackage
            // 
            this.pagePackage.Caption = "pagePackage";
            this.pagePackage.Controls.Add(this.layoutControlPackage);
            this.pagePackage.Controls.Add(this.axDefaultsPackage);
            this.pagePackage.Name = "pagePackage";
            this.pagePackage.Size = new System.Drawing.Size(710, 580);
            // 
            // layoutControlPackage
            // 
            this.layoutControlPackage.AllowCustomization = false;
            this.layoutControlPackage.Controls.Add(this.projectPackageOptions);
            this.layoutControlPackage.Controls.Add(this.btnSelsaRenDefaultsOptionsP);
            this.layoutControlPackage.Controls.Add(this.btnMyDefaultsOptionsp);
            this.layoutControlPackage.Controls.Add(this.btnSaveAsMyDefaultsOptionsP);
            this.layoutControlPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlPackage.Location = new System.Drawing.Point(0, 0);
            this.layoutControlPackage.Name = "layoutControlPackage";
            this.layoutControlPackage.Root = this.layoutControlGroup9;
            this.layoutControlPackage.Size = new System.Drawing.Size(710, 580);
            this.layoutControlPackage.TabIndex = 0;
            this.layoutControlPackage.Text = "layoutControlPackage";
            // 
            // projectPackageOptions
            // 
            this.projectPackageOptions.AutoScroll = true;
            this.projectPackageOptions.Location = new System.Drawing.Point(2, 2);
            this.projectPackageOptions.Name = "projectPackageOptions";
            this.projectPackageOptions.Options = null;
            this.projectPackageOptions.Size = new System.Drawing.Size(676, 526);
            this.projectPackageOptions.TabIndex = 0;
            // 
            // btnSelsaRenDefaultsOptionsP
            // 
            this.btnSelsaRenDefaultsOptionsP.Location = new System.Drawing.Point(2, 546);
            this.btnSelsaRenDefaultsOptionsP.Name = "btnSelsaRenDefaultsOptionsP";
            this.btnSelsaRenDefaultsOptionsP.Size = new System.Drawing.Size(146, 28);
            this.btnSelsaRenDefaultsOptionsP.StyleController = this.layoutControlPackage;
            this.btnSelsaRenDefaultsOptionsP.TabIndex = 1;
            this.btnSelsaRenDefaultsOptionsP.Text = "SelsaRen defaults";
            this.btnSelsaRenDefaultsOptionsP.Click += new System.EventHandler(this.btnSelsaRenDefaultsOptions_Click);
            // 
            // btnMyDefaultsOptionsp
            // 
            this.btnMyDefaultsOptionsp.Location = new System.Drawing.Point(152, 546);
            this.btnMyDefaultsOptionsp.Name = "btnMyDefaultsOptionsp";
            this.btnMyDefaultsOptionsp.Size = new System.Drawing.Size(146, 28);
            this.btnMyDefaultsOptionsp.StyleController = this.layoutControlPackage;
            this.btnMyDefaultsOptionsp.TabIndex = 2;
            this.btnMyDefaultsOptionsp.Text = "My defaults";
            this.btnMyDefaultsOptionsp.Click += new System.EventHandler(this.btnMyDefaultsOptionsp_Click);
            // 
            // btnSaveAsMyDefaultsOptionsP
            // 
            this.btnSaveAsMyDefaultsOptionsP.Location = new System.Drawing.Point(302, 546);
            this.btnSaveAsMyDefaultsOptionsP.Name = "btnSaveAsMyDefaultsOptionsP";
            this.btnSaveAsMyDefaultsOptionsP.Size = new System.Drawing.Size(166, 28);
            this.btnSaveAsMyDefaultsOptionsP.StyleController = this.layoutControlPackage;
            this.btnSaveAsMyDefaultsOptionsP.TabIndex = 3;
            this.btnSaveAsMyDefaultsOptionsP.Text = "Save as my defaults";
            this.btnSaveAsMyDefaultsOptionsP.Click += new System.EventHandler(this.btnSaveAsMyDefaultsOptionsP_Click);
            // 
            // layoutControlGroup9
            // 
            this.layoutControlGroup9.GroupBordersVisible = false;
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem28,
            this.emptySpaceItem8,
            this.emptySpaceItem9,
            this.layoutControlItem30,
            this.layoutControlItem29,
            this.layoutControlItem16,
            this.emptySpaceItem3});
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            this.layoutControlGroup9.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup9.Size = new System.Drawing.Size(710, 580);
            this.layoutControlGroup9.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.projectPackageOptions;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(680, 530);
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(680, 0);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(30, 530);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 530);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(710, 14);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.btnSelsaRenDefaultsOptionsP;
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 544);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(150, 32);
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.btnMyDefaultsOptionsp;
            this.layoutControlItem29.Location = new System.Drawing.Point(150, 544);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(150, 32);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.btnSaveAsMyDefaultsOptionsP;
            this.layoutControlItem16.Location = new System.Drawing.Point(300, 544);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(170, 32);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(470, 544);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(240, 32);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // axDefaultsPackage
            // 
            this.axDefaultsPackage.Location = new System.Drawing.Point(0, 0);
            this.axDefaultsPackage.Name = "axDefaultsPackage";
            this.axDefaultsPackage.Size = new System.Drawing.Size(402, 24);
            this.axDefaultsPackage.TabIndex = 1;
            this.axDefaultsPackage.Visible = false;
            // 
            // pageSchemaMapping
            // 
            this.pageSchemaMapping.Caption = "pageSchemaMapping";
            this.pageSchemaMapping.Controls.Add(this.layoutControlSchemaMapping);
            this.pageSchemaMapping.Name = "pageSchemaMapping";
            this.pageSchemaMapping.Size = new System.Drawing.Size(710, 580);
            // 
            // layoutControlSchemaMapping
            // 
            this.layoutControlSchemaMapping.AllowCustomization = false;
            this.layoutControlSchemaMapping.Controls.Add(this.labelControl2);
            this.layoutControlSchemaMapping.Controls.Add(this.axOwnersOptions);
            this.layoutControlSchemaMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlSchemaMapping.Location = new System.Drawing.Point(0, 0);
            this.layoutControlSchemaMapping.Name = "layoutControlSchemaMapping";
            this.layoutControlSchemaMapping.Root = this.layoutControlGroup7;
            this.layoutControlSchemaMapping.Size = new System.Drawing.Size(710, 580);
            this.layoutControlSchemaMapping.TabIndex = 0;
            this.layoutControlSchemaMapping.Text = "layoutControlSchemaMapping";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(2, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(706, 32);
            this.labelControl2.StyleController = this.layoutControlSchemaMapping;
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Map the schemas (owners) of the source databases to the schemas written in the scripts.";
            // 
            // axOwnersOptions
            // 
            this.axOwnersOptions.Location = new System.Drawing.Point(2, 38);
            this.axOwnersOptions.Name = "axOwnersOptions";
            this.axOwnersOptions.Size = new System.Drawing.Size(706, 540);
            this.axOwnersOptions.TabIndex = 1;
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem25,
            this.layoutControlItem26});
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup7.Size = new System.Drawing.Size(710, 580);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.labelControl2;
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(710, 36);
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.axOwnersOptions;
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(710, 544);
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextVisible = false;
            // 
            // pageObjectFilter
            // 
            this.pageObjectFilter.Caption = "pageObjectFilter";
            this.pageObjectFilter.Controls.Add(this.layoutControlObjectFilter);
            this.pageObjectFilter.Controls.Add(this.panel3);
            this.pageObjectFilter.Controls.Add(this.axDbObjects1);
            this.pageObjectFilter.Name = "pageObjectFilter";
            this.pageObjectFilter.Size = new System.Drawing.Size(710, 580);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblObjectFilterDescription);
            this.panel3.Controls.Add(this.pbExclamation);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(710, 34);
            this.panel3.TabIndex = 1;
            // 
            // pbExclamation
            // 
            this.pbExclamation.Location = new System.Drawing.Point(4, 9);
            this.pbExclamation.Name = "pbExclamation";
            this.pbExclamation.Size = new System.Drawing.Size(16, 16);
            this.pbExclamation.TabIndex = 0;
            this.pbExclamation.TabStop = false;
            // 
            // lblObjectFilterDescription
            // 
            this.lblObjectFilterDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblObjectFilterDescription.Location = new System.Drawing.Point(26, 0);
            this.lblObjectFilterDescription.Name = "lblObjectFilterDescription";
            this.lblObjectFilterDescription.Size = new System.Drawing.Size(680, 34);
            this.lblObjectFilterDescription.TabIndex = 1;
            this.lblObjectFilterDescription.Text = "Choose the object types to load; a type's patterns narrow it to the matching objects.";
            this.lblObjectFilterDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutControlObjectFilter
            // 
            this.layoutControlObjectFilter.AllowCustomization = false;
            this.layoutControlObjectFilter.Controls.Add(this.labelControl1);
            this.layoutControlObjectFilter.Controls.Add(this.tvObjects1);
            this.layoutControlObjectFilter.Controls.Add(this.lblBitwiseSet);
            this.layoutControlObjectFilter.Controls.Add(this.txtBitwiseSet);
            this.layoutControlObjectFilter.Controls.Add(this.axInfoTipBitwiseSet1);
            this.layoutControlObjectFilter.Controls.Add(this.btnImport);
            this.layoutControlObjectFilter.Controls.Add(this.btnExport);
            this.layoutControlObjectFilter.Controls.Add(this.axObjectsByPatterns1);
            this.layoutControlObjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlObjectFilter.Location = new System.Drawing.Point(0, 34);
            this.layoutControlObjectFilter.Name = "layoutControlObjectFilter";
            this.layoutControlObjectFilter.Root = this.layoutControlGroup6;
            this.layoutControlObjectFilter.Size = new System.Drawing.Size(710, 546);
            this.layoutControlObjectFilter.TabIndex = 0;
            this.layoutControlObjectFilter.Text = "layoutControlObjectFilter";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(2, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(226, 20);
            this.labelControl1.StyleController = this.layoutControlObjectFilter;
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Object types:";
            // 
            // tvObjects1
            // 
            this.tvObjects1.Location = new System.Drawing.Point(2, 26);
            this.tvObjects1.Name = "tvObjects1";
            this.tvObjects1.Size = new System.Drawing.Size(226, 426);
            this.tvObjects1.TabIndex = 1;
            this.tvObjects1.AfterSelect += new DevExpress.XtraTreeList.NodeEventHandler(this.TvObjects1_AfterSelect);
            // 
            // lblBitwiseSet
            // 
            this.lblBitwiseSet.Location = new System.Drawing.Point(2, 458);
            this.lblBitwiseSet.Name = "lblBitwiseSet";
            this.lblBitwiseSet.Size = new System.Drawing.Size(76, 20);
            this.lblBitwiseSet.StyleController = this.layoutControlObjectFilter;
            this.lblBitwiseSet.TabIndex = 2;
            this.lblBitwiseSet.Text = "Bitwise set:";
            // 
            // txtBitwiseSet
            // 
            this.txtBitwiseSet.Location = new System.Drawing.Point(82, 458);
            this.txtBitwiseSet.Name = "txtBitwiseSet";
            this.txtBitwiseSet.Properties.ReadOnly = true;
            this.txtBitwiseSet.Size = new System.Drawing.Size(116, 20);
            this.txtBitwiseSet.StyleController = this.layoutControlObjectFilter;
            this.txtBitwiseSet.TabIndex = 3;
            // 
            // axInfoTipBitwiseSet1
            // 
            this.axInfoTipBitwiseSet1.Location = new System.Drawing.Point(206, 460);
            this.axInfoTipBitwiseSet1.Name = "axInfoTipBitwiseSet1";
            this.axInfoTipBitwiseSet1.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipBitwiseSet1.TabIndex = 4;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(2, 484);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(111, 28);
            this.btnImport.StyleController = this.layoutControlObjectFilter;
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(117, 484);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(111, 28);
            this.btnExport.StyleController = this.layoutControlObjectFilter;
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // axObjectsByPatterns1
            // 
            this.axObjectsByPatterns1.Location = new System.Drawing.Point(238, 2);
            this.axObjectsByPatterns1.Name = "axObjectsByPatterns1";
            this.axObjectsByPatterns1.Size = new System.Drawing.Size(470, 542);
            this.axObjectsByPatterns1.TabIndex = 7;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.emptySpaceItem7,
            this.emptySpaceItem5,
            this.layoutControlItem24});
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup6.Size = new System.Drawing.Size(710, 546);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.labelControl1;
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(230, 24);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.tvObjects1;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(230, 430);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.lblBitwiseSet;
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 454);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.txtBitwiseSet;
            this.layoutControlItem20.Location = new System.Drawing.Point(80, 454);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.axInfoTipBitwiseSet1;
            this.layoutControlItem21.FillControlToClientArea = false;
            this.layoutControlItem21.Location = new System.Drawing.Point(204, 458);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(20, 20);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.btnImport;
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 482);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(115, 32);
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.btnExport;
            this.layoutControlItem23.Location = new System.Drawing.Point(115, 482);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(115, 32);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 514);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(230, 32);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(230, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(6, 546);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.axObjectsByPatterns1;
            this.layoutControlItem24.Location = new System.Drawing.Point(236, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(474, 546);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // axDbObjects1
            // 
            this.axDbObjects1.Location = new System.Drawing.Point(0, 34);
            this.axDbObjects1.Name = "axDbObjects1";
            this.axDbObjects1.Size = new System.Drawing.Size(468, 461);
            this.axDbObjects1.TabIndex = 2;
            this.axDbObjects1.Visible = false;
            // 
            // pageAdditionalScripts
            // 
            this.pageAdditionalScripts.Caption = "pageAdditionalScripts";
            this.pageAdditionalScripts.Controls.Add(this.layoutControlAdditionalScripts);
            this.pageAdditionalScripts.Name = "pageAdditionalScripts";
            this.pageAdditionalScripts.Size = new System.Drawing.Size(710, 580);
            // 
            // layoutControlAdditionalScripts
            // 
            this.layoutControlAdditionalScripts.AllowCustomization = false;
            this.layoutControlAdditionalScripts.Controls.Add(this.axScriptProcessing);
            this.layoutControlAdditionalScripts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlAdditionalScripts.Location = new System.Drawing.Point(0, 0);
            this.layoutControlAdditionalScripts.Name = "layoutControlAdditionalScripts";
            this.layoutControlAdditionalScripts.Root = this.layoutControlGroup8;
            this.layoutControlAdditionalScripts.Size = new System.Drawing.Size(710, 580);
            this.layoutControlAdditionalScripts.TabIndex = 0;
            this.layoutControlAdditionalScripts.Text = "layoutControlAdditionalScripts";
            // 
            // axScriptProcessing
            // 
            this.axScriptProcessing.Location = new System.Drawing.Point(2, 2);
            this.axScriptProcessing.Name = "axScriptProcessing";
            this.axScriptProcessing.Size = new System.Drawing.Size(706, 576);
            this.axScriptProcessing.TabIndex = 0;
            // 
            // layoutControlGroup8
            // 
            this.layoutControlGroup8.GroupBordersVisible = false;
            this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem27});
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            this.layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup8.Size = new System.Drawing.Size(710, 580);
            this.layoutControlGroup8.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.axScriptProcessing;
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(710, 580);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 584);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.navigationBar;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(180, 584);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(180, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(6, 584);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.frameWizard;
            this.layoutControlItem2.Location = new System.Drawing.Point(186, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(714, 584);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // WizardLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.layoutControlBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardLoad";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardLoad_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardLoad_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBottom)).EndInit();
            this.layoutControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            this.frameWizard.ResumeLayout(false);
            this.pageSelectDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSelectDbs)).EndInit();
            this.layoutControlSelectDbs.ResumeLayout(false);
            this.pageOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            this.pagePackage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPackage)).EndInit();
            this.layoutControlPackage.ResumeLayout(false);
            this.pageSchemaMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSchemaMapping)).EndInit();
            this.layoutControlSchemaMapping.ResumeLayout(false);
            this.pageObjectFilter.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbExclamation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlObjectFilter)).EndInit();
            this.layoutControlObjectFilter.ResumeLayout(false);
            this.pageAdditionalScripts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAdditionalScripts)).EndInit();
            this.layoutControlAdditionalScripts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
