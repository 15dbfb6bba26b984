namespace SelsaRen.Script.UI.Controls
{
    using SelsaRen.Common.Shared;
    using SelsaRen.Common.UI;
    using SelsaRen.Common.UI.Controls;
    using SelsaRen.Common.UI.Forms;

    partial class AxBatchExport
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private axInfoTip axInfoTipExportObjectFooter;
        private DevExpress.XtraEditors.ButtonEdit btnObjectFoot;
        private axInfoTip axInfoTipExportObjectHeader;
        private DevExpress.XtraEditors.ButtonEdit txtObjectHed;
        private axInfoTip axInfoTipExportScriptFooter;
        private DevExpress.XtraEditors.ButtonEdit btnScriptFooter;
        private axInfoTip axInfoTipExportScriptHeader;
        private DevExpress.XtraEditors.ButtonEdit txtScriptHead;
        private DevExpress.XtraEditors.CheckEdit cbExportObjectFooter;
        private DevExpress.XtraEditors.CheckEdit cbExportObjectHeader;
        private DevExpress.XtraEditors.CheckEdit cbExportScriptFooter;
        private DevExpress.XtraEditors.CheckEdit cbExportScriptHeader;
        private DevExpress.XtraEditors.LabelControl lblExportHeaderFooterScripts;
        private MetroButton btnExeSettings;
        private MetroButton btnExe;
        private MetroButton btnCsharpSettings;
        private MetroButton btnCsharp;
        private MetroButton btnSurceCSettings;
        private MetroButton btnSourceControl;
        private MetroButton btnScriptFolderSettings;
        private MetroButton btnScriptFolder;
        private MetroButton btnSQLScriptLocation;
        private MetroButton btnSyncScript;
        private DevExpress.XtraEditors.LabelControl lblOutputs;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem lciSqlScriptSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem lciScriptFolderSettings;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem lciSourceControlSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem lciCSharpSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem lciExecutableInstaller;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraEditors.CheckEdit cbIsProject;
        private DevExpress.XtraEditors.LabelControl lblProjOptions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private axInfoTip axInfoTipExportPostScript;
        private axInfoTip axInfoTipExportPreScript;
        private DevExpress.XtraEditors.ButtonEdit txtPostScript;
        private DevExpress.XtraEditors.ButtonEdit txtPreScript;
        private DevExpress.XtraEditors.CheckEdit cbExportPostScript;
        private DevExpress.XtraEditors.CheckEdit cbExportPreScript;
        private DevExpress.XtraEditors.LabelControl lblExportEmbeddedPrePostScripts;
        private axInfoTip axInfoTipProjectFile;
        private DevExpress.XtraEditors.ButtonEdit txtProjectFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private SelsaRen.Common.UI.Controls.AxSaveAsBatch axSaveAsBatch1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxBatchExport));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.axSaveAsBatch1 = new SelsaRen.Common.UI.Controls.AxSaveAsBatch();
            this.axInfoTipExportPostScript = new axInfoTip();
            this.axInfoTipExportPreScript = new axInfoTip();
            this.txtPostScript = new DevExpress.XtraEditors.ButtonEdit();
            this.txtPreScript = new DevExpress.XtraEditors.ButtonEdit();
            this.cbExportPostScript = new DevExpress.XtraEditors.CheckEdit();
            this.cbExportPreScript = new DevExpress.XtraEditors.CheckEdit();
            this.lblExportEmbeddedPrePostScripts = new DevExpress.XtraEditors.LabelControl();
            this.axInfoTipProjectFile = new axInfoTip();
            this.txtProjectFile = new DevExpress.XtraEditors.ButtonEdit();
            this.cbIsProject = new DevExpress.XtraEditors.CheckEdit();
            this.lblProjOptions = new DevExpress.XtraEditors.LabelControl();
            this.axInfoTipExportObjectFooter = new axInfoTip();
            this.btnObjectFoot = new DevExpress.XtraEditors.ButtonEdit();
            this.axInfoTipExportObjectHeader = new axInfoTip();
            this.txtObjectHed = new DevExpress.XtraEditors.ButtonEdit();
            this.axInfoTipExportScriptFooter = new axInfoTip();
            this.btnScriptFooter = new DevExpress.XtraEditors.ButtonEdit();
            this.axInfoTipExportScriptHeader = new axInfoTip();
            this.txtScriptHead = new DevExpress.XtraEditors.ButtonEdit();
            this.cbExportObjectFooter = new DevExpress.XtraEditors.CheckEdit();
            this.cbExportObjectHeader = new DevExpress.XtraEditors.CheckEdit();
            this.cbExportScriptFooter = new DevExpress.XtraEditors.CheckEdit();
            this.cbExportScriptHeader = new DevExpress.XtraEditors.CheckEdit();
            this.lblExportHeaderFooterScripts = new DevExpress.XtraEditors.LabelControl();
            this.btnExeSettings = new MetroButton();
            this.btnExe = new MetroButton();
            this.btnCsharpSettings = new MetroButton();
            this.btnCsharp = new MetroButton();
            this.btnSurceCSettings = new MetroButton();
            this.btnSourceControl = new MetroButton();
            this.btnScriptFolderSettings = new MetroButton();
            this.btnScriptFolder = new MetroButton();
            this.btnSQLScriptLocation = new MetroButton();
            this.btnSyncScript = new MetroButton();
            this.lblOutputs = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciSqlScriptSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciScriptFolderSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciSourceControlSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciCSharpSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciExecutableInstaller = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportPostScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportPreScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnObjectFoot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObjectHed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScriptFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportObjectFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportObjectHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportScriptFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportScriptHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSqlScriptSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciScriptFolderSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceControlSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCSharpSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExecutableInstaller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.axSaveAsBatch1);
            this.layoutControl1.Controls.Add(this.axInfoTipExportPostScript);
            this.layoutControl1.Controls.Add(this.axInfoTipExportPreScript);
            this.layoutControl1.Controls.Add(this.txtPostScript);
            this.layoutControl1.Controls.Add(this.txtPreScript);
            this.layoutControl1.Controls.Add(this.cbExportPostScript);
            this.layoutControl1.Controls.Add(this.cbExportPreScript);
            this.layoutControl1.Controls.Add(this.lblExportEmbeddedPrePostScripts);
            this.layoutControl1.Controls.Add(this.axInfoTipProjectFile);
            this.layoutControl1.Controls.Add(this.txtProjectFile);
            this.layoutControl1.Controls.Add(this.cbIsProject);
            this.layoutControl1.Controls.Add(this.lblProjOptions);
            this.layoutControl1.Controls.Add(this.axInfoTipExportObjectFooter);
            this.layoutControl1.Controls.Add(this.btnObjectFoot);
            this.layoutControl1.Controls.Add(this.axInfoTipExportObjectHeader);
            this.layoutControl1.Controls.Add(this.txtObjectHed);
            this.layoutControl1.Controls.Add(this.axInfoTipExportScriptFooter);
            this.layoutControl1.Controls.Add(this.btnScriptFooter);
            this.layoutControl1.Controls.Add(this.axInfoTipExportScriptHeader);
            this.layoutControl1.Controls.Add(this.txtScriptHead);
            this.layoutControl1.Controls.Add(this.cbExportObjectFooter);
            this.layoutControl1.Controls.Add(this.cbExportObjectHeader);
            this.layoutControl1.Controls.Add(this.cbExportScriptFooter);
            this.layoutControl1.Controls.Add(this.cbExportScriptHeader);
            this.layoutControl1.Controls.Add(this.lblExportHeaderFooterScripts);
            this.layoutControl1.Controls.Add(this.btnExeSettings);
            this.layoutControl1.Controls.Add(this.btnExe);
            this.layoutControl1.Controls.Add(this.btnCsharpSettings);
            this.layoutControl1.Controls.Add(this.btnCsharp);
            this.layoutControl1.Controls.Add(this.btnSurceCSettings);
            this.layoutControl1.Controls.Add(this.btnSourceControl);
            this.layoutControl1.Controls.Add(this.btnScriptFolderSettings);
            this.layoutControl1.Controls.Add(this.btnScriptFolder);
            this.layoutControl1.Controls.Add(this.btnSQLScriptLocation);
            this.layoutControl1.Controls.Add(this.btnSyncScript);
            this.layoutControl1.Controls.Add(this.lblOutputs);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(822, 663);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // axSaveAsBatch1
            // 
            this.axSaveAsBatch1.Location = new System.Drawing.Point(2, 379);
            this.axSaveAsBatch1.Margin = new System.Windows.Forms.Padding(8);
            this.axSaveAsBatch1.Name = "axSaveAsBatch1";
            this.axSaveAsBatch1.ScriptFilename = null;
            this.axSaveAsBatch1.Size = new System.Drawing.Size(818, 282);
            this.axSaveAsBatch1.TabIndex = 47;
            // 
            // axInfoTipExportPostScript
            // 
            this.axInfoTipExportPostScript.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportPostScript.Description = "";
            this.axInfoTipExportPostScript.HeaderText = "";
            this.axInfoTipExportPostScript.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportPostScript.Icon")));
            this.axInfoTipExportPostScript.Location = new System.Drawing.Point(800, 351);
            this.axInfoTipExportPostScript.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportPostScript.Name = "axInfoTipExportPostScript";
            this.axInfoTipExportPostScript.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportPostScript.TabIndex = 25;
            this.axInfoTipExportPostScript.TabStop = false;
            this.axInfoTipExportPostScript.TooltipText = null;
            this.axInfoTipExportPostScript.TooltipTitle = null;
            // 
            // axInfoTipExportPreScript
            // 
            this.axInfoTipExportPreScript.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportPreScript.Description = "";
            this.axInfoTipExportPreScript.HeaderText = "";
            this.axInfoTipExportPreScript.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportPreScript.Icon")));
            this.axInfoTipExportPreScript.Location = new System.Drawing.Point(800, 323);
            this.axInfoTipExportPreScript.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportPreScript.Name = "axInfoTipExportPreScript";
            this.axInfoTipExportPreScript.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportPreScript.TabIndex = 24;
            this.axInfoTipExportPreScript.TabStop = false;
            this.axInfoTipExportPreScript.TooltipText = null;
            this.axInfoTipExportPreScript.TooltipTitle = null;
            // 
            // txtPostScript
            // 
            this.txtPostScript.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostScript.Location = new System.Drawing.Point(98, 353);
            this.txtPostScript.Name = "txtPostScript";
            this.txtPostScript.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.txtPostScript.Size = new System.Drawing.Size(698, 20);
            this.txtPostScript.StyleController = this.layoutControl1;
            this.txtPostScript.TabIndex = 44;
            this.txtPostScript.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPostScript_ButtonClick);
            this.txtPostScript.EditValueChanged += new System.EventHandler(this.txtPostScript_EditValueChanged_1);
            // 
            // txtPreScript
            // 
            this.txtPreScript.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPreScript.Location = new System.Drawing.Point(98, 325);
            this.txtPreScript.Name = "txtPreScript";
            this.txtPreScript.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.txtPreScript.Size = new System.Drawing.Size(698, 20);
            this.txtPreScript.StyleController = this.layoutControl1;
            this.txtPreScript.TabIndex = 43;
            this.txtPreScript.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPreScript_ButtonClick);
            this.txtPreScript.EditValueChanged += new System.EventHandler(this.txtPreScript_EditValueChanged);
            // 
            // cbExportPostScript
            // 
            this.cbExportPostScript.Location = new System.Drawing.Point(17, 353);
            this.cbExportPostScript.Name = "cbExportPostScript";
            this.cbExportPostScript.Properties.Caption = "Post-script:";
            this.cbExportPostScript.Properties.HotTrackWhenReadOnly = false;
            this.cbExportPostScript.Size = new System.Drawing.Size(77, 19);
            this.cbExportPostScript.StyleController = this.layoutControl1;
            this.cbExportPostScript.TabIndex = 2;
            this.cbExportPostScript.EditValueChanged += new System.EventHandler(this.cbExportPostScript_EditValueChanged);
            // 
            // cbExportPreScript
            // 
            this.cbExportPreScript.Location = new System.Drawing.Point(17, 325);
            this.cbExportPreScript.Name = "cbExportPreScript";
            this.cbExportPreScript.Properties.Caption = "Pre-script:";
            this.cbExportPreScript.Properties.HotTrackWhenReadOnly = false;
            this.cbExportPreScript.Size = new System.Drawing.Size(77, 19);
            this.cbExportPreScript.StyleController = this.layoutControl1;
            this.cbExportPreScript.TabIndex = 47;
            this.cbExportPreScript.EditValueChanged += new System.EventHandler(this.cbExportPreScript_EditValueChanged);
            // 
            // lblExportEmbeddedPrePostScripts
            // 
            this.lblExportEmbeddedPrePostScripts.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblExportEmbeddedPrePostScripts.Appearance.Options.UseFont = true;
            this.lblExportEmbeddedPrePostScripts.Location = new System.Drawing.Point(2, 299);
            this.lblExportEmbeddedPrePostScripts.Name = "lblExportEmbeddedPrePostScripts";
            this.lblExportEmbeddedPrePostScripts.Size = new System.Drawing.Size(227, 18);
            this.lblExportEmbeddedPrePostScripts.StyleController = this.layoutControl1;
            this.lblExportEmbeddedPrePostScripts.TabIndex = 18;
            this.lblExportEmbeddedPrePostScripts.Text = "Export embedded pre/post scripts:";
            // 
            // axInfoTipProjectFile
            // 
            this.axInfoTipProjectFile.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipProjectFile.Description = "";
            this.axInfoTipProjectFile.HeaderText = "";
            this.axInfoTipProjectFile.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipProjectFile.Icon")));
            this.axInfoTipProjectFile.Location = new System.Drawing.Point(800, 269);
            this.axInfoTipProjectFile.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipProjectFile.Name = "axInfoTipProjectFile";
            this.axInfoTipProjectFile.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipProjectFile.TabIndex = 45;
            this.axInfoTipProjectFile.TabStop = false;
            this.axInfoTipProjectFile.TooltipText = null;
            this.axInfoTipProjectFile.TooltipTitle = null;
            // 
            // txtProjectFile
            // 
            this.txtProjectFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectFile.Location = new System.Drawing.Point(98, 271);
            this.txtProjectFile.Name = "txtProjectFile";
            this.txtProjectFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.txtProjectFile.Size = new System.Drawing.Size(698, 20);
            this.txtProjectFile.StyleController = this.layoutControl1;
            this.txtProjectFile.TabIndex = 42;
            this.txtProjectFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtProjectFile_ButtonClick);
            this.txtProjectFile.EditValueChanged += new System.EventHandler(this.txtProjectFile_EditValueChanged);
            // 
            // cbIsProject
            // 
            this.cbIsProject.Location = new System.Drawing.Point(17, 271);
            this.cbIsProject.Name = "cbIsProject";
            this.cbIsProject.Properties.AutoWidth = true;
            this.cbIsProject.Properties.Caption = "Project file:";
            this.cbIsProject.Size = new System.Drawing.Size(77, 19);
            this.cbIsProject.StyleController = this.layoutControl1;
            this.cbIsProject.TabIndex = 41;
            this.cbIsProject.CheckedChanged += new System.EventHandler(this.cbIsProject_CheckedChanged);
            // 
            // lblProjOptions
            // 
            this.lblProjOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblProjOptions.Appearance.Options.UseFont = true;
            this.lblProjOptions.Location = new System.Drawing.Point(2, 245);
            this.lblProjOptions.Name = "lblProjOptions";
            this.lblProjOptions.Size = new System.Drawing.Size(96, 18);
            this.lblProjOptions.StyleController = this.layoutControl1;
            this.lblProjOptions.TabIndex = 40;
            this.lblProjOptions.Text = "Project options";
            // 
            // axInfoTipExportObjectFooter
            // 
            this.axInfoTipExportObjectFooter.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportObjectFooter.Description = "";
            this.axInfoTipExportObjectFooter.HeaderText = "";
            this.axInfoTipExportObjectFooter.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportObjectFooter.Icon")));
            this.axInfoTipExportObjectFooter.Location = new System.Drawing.Point(800, 112);
            this.axInfoTipExportObjectFooter.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportObjectFooter.Name = "axInfoTipExportObjectFooter";
            this.axInfoTipExportObjectFooter.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportObjectFooter.TabIndex = 23;
            this.axInfoTipExportObjectFooter.TabStop = false;
            this.axInfoTipExportObjectFooter.TooltipText = null;
            this.axInfoTipExportObjectFooter.TooltipTitle = null;
            // 
            // btnObjectFoot
            // 
            this.btnObjectFoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnObjectFoot.Location = new System.Drawing.Point(327, 114);
            this.btnObjectFoot.Name = "btnObjectFoot";
            this.btnObjectFoot.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.btnObjectFoot.Size = new System.Drawing.Size(469, 20);
            this.btnObjectFoot.StyleController = this.layoutControl1;
            this.btnObjectFoot.TabIndex = 46;
            this.btnObjectFoot.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnObjectFoot_ButtonClick);
            this.btnObjectFoot.EditValueChanged += new System.EventHandler(this.btnObjectFoot_EditValueChanged);
            // 
            // axInfoTipExportObjectHeader
            // 
            this.axInfoTipExportObjectHeader.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportObjectHeader.Description = "";
            this.axInfoTipExportObjectHeader.HeaderText = "";
            this.axInfoTipExportObjectHeader.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportObjectHeader.Icon")));
            this.axInfoTipExportObjectHeader.Location = new System.Drawing.Point(800, 84);
            this.axInfoTipExportObjectHeader.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportObjectHeader.Name = "axInfoTipExportObjectHeader";
            this.axInfoTipExportObjectHeader.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportObjectHeader.TabIndex = 22;
            this.axInfoTipExportObjectHeader.TabStop = false;
            this.axInfoTipExportObjectHeader.TooltipText = null;
            this.axInfoTipExportObjectHeader.TooltipTitle = null;
            // 
            // txtObjectHed
            // 
            this.txtObjectHed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObjectHed.Location = new System.Drawing.Point(327, 86);
            this.txtObjectHed.Name = "txtObjectHed";
            this.txtObjectHed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.txtObjectHed.Size = new System.Drawing.Size(469, 20);
            this.txtObjectHed.StyleController = this.layoutControl1;
            this.txtObjectHed.TabIndex = 45;
            this.txtObjectHed.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtObjectHed_ButtonClick);
            this.txtObjectHed.EditValueChanged += new System.EventHandler(this.txtObjectHed_EditValueChanged);
            // 
            // axInfoTipExportScriptFooter
            // 
            this.axInfoTipExportScriptFooter.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportScriptFooter.Description = "";
            this.axInfoTipExportScriptFooter.HeaderText = "";
            this.axInfoTipExportScriptFooter.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportScriptFooter.Icon")));
            this.axInfoTipExportScriptFooter.Location = new System.Drawing.Point(800, 56);
            this.axInfoTipExportScriptFooter.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportScriptFooter.Name = "axInfoTipExportScriptFooter";
            this.axInfoTipExportScriptFooter.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportScriptFooter.TabIndex = 21;
            this.axInfoTipExportScriptFooter.TabStop = false;
            this.axInfoTipExportScriptFooter.TooltipText = null;
            this.axInfoTipExportScriptFooter.TooltipTitle = null;
            // 
            // btnScriptFooter
            // 
            this.btnScriptFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScriptFooter.Location = new System.Drawing.Point(327, 58);
            this.btnScriptFooter.Name = "btnScriptFooter";
            this.btnScriptFooter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.btnScriptFooter.Size = new System.Drawing.Size(469, 20);
            this.btnScriptFooter.StyleController = this.layoutControl1;
            this.btnScriptFooter.TabIndex = 44;
            this.btnScriptFooter.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnScriptFooter_ButtonClick);
            this.btnScriptFooter.EditValueChanged += new System.EventHandler(this.btnScriptFooter_EditValueChanged);
            // 
            // axInfoTipExportScriptHeader
            // 
            this.axInfoTipExportScriptHeader.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipExportScriptHeader.Description = "";
            this.axInfoTipExportScriptHeader.HeaderText = "";
            this.axInfoTipExportScriptHeader.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipExportScriptHeader.Icon")));
            this.axInfoTipExportScriptHeader.Location = new System.Drawing.Point(800, 28);
            this.axInfoTipExportScriptHeader.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipExportScriptHeader.Name = "axInfoTipExportScriptHeader";
            this.axInfoTipExportScriptHeader.Size = new System.Drawing.Size(20, 24);
            this.axInfoTipExportScriptHeader.TabIndex = 20;
            this.axInfoTipExportScriptHeader.TabStop = false;
            this.axInfoTipExportScriptHeader.TooltipText = null;
            this.axInfoTipExportScriptHeader.TooltipTitle = null;
            // 
            // txtScriptHead
            // 
            this.txtScriptHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScriptHead.Location = new System.Drawing.Point(327, 30);
            this.txtScriptHead.MinimumSize = new System.Drawing.Size(395, 20);
            this.txtScriptHead.Name = "txtScriptHead";
            this.txtScriptHead.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.txtScriptHead.Size = new System.Drawing.Size(469, 20);
            this.txtScriptHead.StyleController = this.layoutControl1;
            this.txtScriptHead.TabIndex = 43;
            this.txtScriptHead.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtScriptHead_ButtonClick);
            this.txtScriptHead.EditValueChanged += new System.EventHandler(this.txtScriptHead_EditValueChanged);
            // 
            // cbExportObjectFooter
            // 
            this.cbExportObjectFooter.Location = new System.Drawing.Point(222, 114);
            this.cbExportObjectFooter.MinimumSize = new System.Drawing.Size(98, 20);
            this.cbExportObjectFooter.Name = "cbExportObjectFooter";
            this.cbExportObjectFooter.Properties.Caption = "Object footer:";
            this.cbExportObjectFooter.Size = new System.Drawing.Size(101, 20);
            this.cbExportObjectFooter.StyleController = this.layoutControl1;
            this.cbExportObjectFooter.TabIndex = 2;
            this.cbExportObjectFooter.EditValueChanged += new System.EventHandler(this.cbExportObjectFooter_EditValueChanged);
            // 
            // cbExportObjectHeader
            // 
            this.cbExportObjectHeader.Location = new System.Drawing.Point(222, 86);
            this.cbExportObjectHeader.MinimumSize = new System.Drawing.Size(98, 20);
            this.cbExportObjectHeader.Name = "cbExportObjectHeader";
            this.cbExportObjectHeader.Properties.Caption = "Object header:";
            this.cbExportObjectHeader.Size = new System.Drawing.Size(101, 20);
            this.cbExportObjectHeader.StyleController = this.layoutControl1;
            this.cbExportObjectHeader.TabIndex = 10;
            this.cbExportObjectHeader.EditValueChanged += new System.EventHandler(this.cbExportObjectHeader_EditValueChanged);
            // 
            // cbExportScriptFooter
            // 
            this.cbExportScriptFooter.Location = new System.Drawing.Point(222, 58);
            this.cbExportScriptFooter.MinimumSize = new System.Drawing.Size(98, 20);
            this.cbExportScriptFooter.Name = "cbExportScriptFooter";
            this.cbExportScriptFooter.Properties.Caption = "Script footer:";
            this.cbExportScriptFooter.Size = new System.Drawing.Size(101, 20);
            this.cbExportScriptFooter.StyleController = this.layoutControl1;
            this.cbExportScriptFooter.TabIndex = 3;
            this.cbExportScriptFooter.EditValueChanged += new System.EventHandler(this.cbExportScriptFooter_EditValueChanged);
            // 
            // cbExportScriptHeader
            // 
            this.cbExportScriptHeader.Location = new System.Drawing.Point(222, 30);
            this.cbExportScriptHeader.MinimumSize = new System.Drawing.Size(98, 20);
            this.cbExportScriptHeader.Name = "cbExportScriptHeader";
            this.cbExportScriptHeader.Properties.Caption = "Script header:";
            this.cbExportScriptHeader.Size = new System.Drawing.Size(101, 20);
            this.cbExportScriptHeader.StyleController = this.layoutControl1;
            this.cbExportScriptHeader.TabIndex = 10;
            this.cbExportScriptHeader.EditValueChanged += new System.EventHandler(this.cbExportScriptHeader_EditValueChanged);
            // 
            // lblExportHeaderFooterScripts
            // 
            this.lblExportHeaderFooterScripts.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblExportHeaderFooterScripts.Appearance.Options.UseFont = true;
            this.lblExportHeaderFooterScripts.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblExportHeaderFooterScripts.Location = new System.Drawing.Point(204, 4);
            this.lblExportHeaderFooterScripts.Margin = new System.Windows.Forms.Padding(0);
            this.lblExportHeaderFooterScripts.MinimumSize = new System.Drawing.Size(182, 18);
            this.lblExportHeaderFooterScripts.Name = "lblExportHeaderFooterScripts";
            this.lblExportHeaderFooterScripts.Size = new System.Drawing.Size(182, 18);
            this.lblExportHeaderFooterScripts.StyleController = this.layoutControl1;
            this.lblExportHeaderFooterScripts.TabIndex = 17;
            this.lblExportHeaderFooterScripts.Text = "Export header/footer script";
            // 
            // btnExeSettings
            // 
            this.btnExeSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExeSettings.Caption = "";
            this.btnExeSettings.Checked = false;
            this.btnExeSettings.Image = null;
            this.btnExeSettings.Location = new System.Drawing.Point(152, 204);
            this.btnExeSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnExeSettings.MinimumSize = new System.Drawing.Size(30, 35);
            this.btnExeSettings.Name = "btnExeSettings";
            this.btnExeSettings.Size = new System.Drawing.Size(31, 35);
            this.btnExeSettings.TabIndex = 48;
            this.btnExeSettings.Tag = "ExeS";
            this.btnExeSettings.Tooltip = null;
            this.btnExeSettings.Visible = false;
            this.btnExeSettings.Click += new System.EventHandler(this.btnExeSettings_Click);
            // 
            // btnExe
            // 
            this.btnExe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExe.Caption = "Executable installer";
            this.btnExe.Checked = false;
            this.btnExe.Image = null;
            this.btnExe.Location = new System.Drawing.Point(2, 204);
            this.btnExe.Margin = new System.Windows.Forms.Padding(4);
            this.btnExe.MinimumSize = new System.Drawing.Size(148, 34);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new System.Drawing.Size(148, 35);
            this.btnExe.TabIndex = 43;
            this.btnExe.Tag = "Exe";
            this.btnExe.Tooltip = null;
            this.btnExe.Click += new System.EventHandler(this.metroRadioButtonClicked_Click);
            // 
            // btnCsharpSettings
            // 
            this.btnCsharpSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCsharpSettings.Caption = "";
            this.btnCsharpSettings.Checked = false;
            this.btnCsharpSettings.Image = null;
            this.btnCsharpSettings.Location = new System.Drawing.Point(105, 160);
            this.btnCsharpSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnCsharpSettings.MinimumSize = new System.Drawing.Size(35, 35);
            this.btnCsharpSettings.Name = "btnCsharpSettings";
            this.btnCsharpSettings.Size = new System.Drawing.Size(36, 40);
            this.btnCsharpSettings.TabIndex = 47;
            this.btnCsharpSettings.Tag = "SCharp";
            this.btnCsharpSettings.Tooltip = null;
            this.btnCsharpSettings.Visible = false;
            this.btnCsharpSettings.Click += new System.EventHandler(this.btnCsharpSettings_Click);
            // 
            // btnCsharp
            // 
            this.btnCsharp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCsharp.Caption = "C# solution";
            this.btnCsharp.Checked = false;
            this.btnCsharp.Image = null;
            this.btnCsharp.Location = new System.Drawing.Point(2, 160);
            this.btnCsharp.Margin = new System.Windows.Forms.Padding(4);
            this.btnCsharp.MinimumSize = new System.Drawing.Size(96, 40);
            this.btnCsharp.Name = "btnCsharp";
            this.btnCsharp.Size = new System.Drawing.Size(99, 40);
            this.btnCsharp.TabIndex = 42;
            this.btnCsharp.Tag = "CSharp";
            this.btnCsharp.Tooltip = null;
            this.btnCsharp.Click += new System.EventHandler(this.metroRadioButtonClicked_Click);
            // 
            // btnSurceCSettings
            // 
            this.btnSurceCSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSurceCSettings.Caption = "";
            this.btnSurceCSettings.Checked = false;
            this.btnSurceCSettings.Image = null;
            this.btnSurceCSettings.Location = new System.Drawing.Point(123, 116);
            this.btnSurceCSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnSurceCSettings.MinimumSize = new System.Drawing.Size(35, 35);
            this.btnSurceCSettings.Name = "btnSurceCSettings";
            this.btnSurceCSettings.Size = new System.Drawing.Size(36, 40);
            this.btnSurceCSettings.TabIndex = 46;
            this.btnSurceCSettings.Tag = "SourceC";
            this.btnSurceCSettings.Tooltip = null;
            this.btnSurceCSettings.Visible = false;
            this.btnSurceCSettings.Click += new System.EventHandler(this.btnSurceCSettings_Click);
            // 
            // btnSourceControl
            // 
            this.btnSourceControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSourceControl.Caption = "Source control";
            this.btnSourceControl.Checked = false;
            this.btnSourceControl.Image = null;
            this.btnSourceControl.Location = new System.Drawing.Point(2, 116);
            this.btnSourceControl.Margin = new System.Windows.Forms.Padding(4);
            this.btnSourceControl.MinimumSize = new System.Drawing.Size(114, 40);
            this.btnSourceControl.Name = "btnSourceControl";
            this.btnSourceControl.Size = new System.Drawing.Size(117, 40);
            this.btnSourceControl.TabIndex = 41;
            this.btnSourceControl.Tag = "SourceControl";
            this.btnSourceControl.Tooltip = null;
            this.btnSourceControl.Click += new System.EventHandler(this.metroRadioButtonClicked_Click);
            // 
            // btnScriptFolderSettings
            // 
            this.btnScriptFolderSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScriptFolderSettings.Caption = "";
            this.btnScriptFolderSettings.Checked = false;
            this.btnScriptFolderSettings.Image = null;
            this.btnScriptFolderSettings.Location = new System.Drawing.Point(110, 72);
            this.btnScriptFolderSettings.Margin = new System.Windows.Forms.Padding(4);
            this.btnScriptFolderSettings.MinimumSize = new System.Drawing.Size(35, 35);
            this.btnScriptFolderSettings.Name = "btnScriptFolderSettings";
            this.btnScriptFolderSettings.Size = new System.Drawing.Size(36, 40);
            this.btnScriptFolderSettings.TabIndex = 45;
            this.btnScriptFolderSettings.Tag = "SFolder";
            this.btnScriptFolderSettings.Tooltip = null;
            this.btnScriptFolderSettings.Visible = false;
            this.btnScriptFolderSettings.Click += new System.EventHandler(this.btnScriptFolderSettings_Click);
            // 
            // btnScriptFolder
            // 
            this.btnScriptFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnScriptFolder.Caption = "Script folder";
            this.btnScriptFolder.Checked = false;
            this.btnScriptFolder.Image = null;
            this.btnScriptFolder.Location = new System.Drawing.Point(2, 72);
            this.btnScriptFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnScriptFolder.MinimumSize = new System.Drawing.Size(101, 40);
            this.btnScriptFolder.Name = "btnScriptFolder";
            this.btnScriptFolder.Size = new System.Drawing.Size(104, 40);
            this.btnScriptFolder.TabIndex = 40;
            this.btnScriptFolder.Tag = "ScriptFolder";
            this.btnScriptFolder.Tooltip = null;
            this.btnScriptFolder.Click += new System.EventHandler(this.metroRadioButtonClicked_Click);
            // 
            // btnSQLScriptLocation
            // 
            this.btnSQLScriptLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSQLScriptLocation.Caption = "";
            this.btnSQLScriptLocation.Checked = false;
            this.btnSQLScriptLocation.Image = null;
            this.btnSQLScriptLocation.Location = new System.Drawing.Point(97, 28);
            this.btnSQLScriptLocation.Margin = new System.Windows.Forms.Padding(4);
            this.btnSQLScriptLocation.MinimumSize = new System.Drawing.Size(35, 35);
            this.btnSQLScriptLocation.Name = "btnSQLScriptLocation";
            this.btnSQLScriptLocation.Size = new System.Drawing.Size(36, 40);
            this.btnSQLScriptLocation.TabIndex = 44;
            this.btnSQLScriptLocation.Tag = "SyncScript";
            this.btnSQLScriptLocation.Tooltip = null;
            this.btnSQLScriptLocation.Visible = false;
            this.btnSQLScriptLocation.Click += new System.EventHandler(this.btnSQLScriptLocation_Click);
            // 
            // btnSyncScript
            // 
            this.btnSyncScript.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSyncScript.Caption = "SQL script";
            this.btnSyncScript.Checked = false;
            this.btnSyncScript.Image = null;
            this.btnSyncScript.Location = new System.Drawing.Point(2, 28);
            this.btnSyncScript.Margin = new System.Windows.Forms.Padding(4);
            this.btnSyncScript.MinimumSize = new System.Drawing.Size(95, 40);
            this.btnSyncScript.Name = "btnSyncScript";
            this.btnSyncScript.Size = new System.Drawing.Size(95, 40);
            this.btnSyncScript.TabIndex = 39;
            this.btnSyncScript.Tag = "SQLScript";
            this.btnSyncScript.Tooltip = null;
            this.btnSyncScript.Click += new System.EventHandler(this.metroRadioButtonClicked_Click);
            // 
            // lblOutputs
            // 
            this.lblOutputs.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblOutputs.Appearance.Options.UseFont = true;
            this.lblOutputs.Location = new System.Drawing.Point(2, 4);
            this.lblOutputs.Name = "lblOutputs";
            this.lblOutputs.Size = new System.Drawing.Size(79, 18);
            this.lblOutputs.StyleController = this.layoutControl1;
            this.lblOutputs.TabIndex = 38;
            this.lblOutputs.Text = "Output type";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.lciSqlScriptSettings,
            this.layoutControlItem4,
            this.lciScriptFolderSettings,
            this.emptySpaceItem4,
            this.layoutControlItem6,
            this.emptySpaceItem5,
            this.lciSourceControlSettings,
            this.layoutControlItem8,
            this.emptySpaceItem6,
            this.lciCSharpSettings,
            this.layoutControlItem10,
            this.emptySpaceItem7,
            this.lciExecutableInstaller,
            this.emptySpaceItem8,
            this.layoutControlItem12,
            this.emptySpaceItem9,
            this.emptySpaceItem10,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.emptySpaceItem11,
            this.layoutControlItem17,
            this.emptySpaceItem12,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.emptySpaceItem13,
            this.layoutControlItem26,
            this.emptySpaceItem14,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.layoutControlItem29,
            this.emptySpaceItem15,
            this.layoutControlItem30,
            this.layoutControlItem31,
            this.emptySpaceItem18,
            this.layoutControlItem32,
            this.layoutControlItem33,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem36});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(822, 663);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lblOutputs;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(83, 26);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(83, 26);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem1.Size = new System.Drawing.Size(83, 26);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(83, 0);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(119, 0);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(119, 10);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(119, 26);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnSyncScript;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(95, 44);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(95, 44);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(95, 44);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(135, 26);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(55, 44);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(55, 44);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(65, 44);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciSqlScriptSettings
            // 
            this.lciSqlScriptSettings.Control = this.btnSQLScriptLocation;
            this.lciSqlScriptSettings.Location = new System.Drawing.Point(95, 26);
            this.lciSqlScriptSettings.MaxSize = new System.Drawing.Size(40, 44);
            this.lciSqlScriptSettings.MinSize = new System.Drawing.Size(40, 44);
            this.lciSqlScriptSettings.Name = "lciSqlScriptSettings";
            this.lciSqlScriptSettings.Size = new System.Drawing.Size(40, 44);
            this.lciSqlScriptSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSqlScriptSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lciSqlScriptSettings.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnScriptFolder;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 70);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(108, 44);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(108, 44);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(108, 44);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // lciScriptFolderSettings
            // 
            this.lciScriptFolderSettings.Control = this.btnScriptFolderSettings;
            this.lciScriptFolderSettings.Location = new System.Drawing.Point(108, 70);
            this.lciScriptFolderSettings.MaxSize = new System.Drawing.Size(40, 44);
            this.lciScriptFolderSettings.MinSize = new System.Drawing.Size(40, 44);
            this.lciScriptFolderSettings.Name = "lciScriptFolderSettings";
            this.lciScriptFolderSettings.Size = new System.Drawing.Size(40, 44);
            this.lciScriptFolderSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciScriptFolderSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lciScriptFolderSettings.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(148, 70);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(50, 44);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(50, 44);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(52, 44);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnSourceControl;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 114);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(121, 44);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(121, 44);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(121, 44);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(161, 114);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(35, 44);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(35, 44);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(39, 44);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciSourceControlSettings
            // 
            this.lciSourceControlSettings.Control = this.btnSurceCSettings;
            this.lciSourceControlSettings.Location = new System.Drawing.Point(121, 114);
            this.lciSourceControlSettings.MaxSize = new System.Drawing.Size(40, 44);
            this.lciSourceControlSettings.MinSize = new System.Drawing.Size(40, 44);
            this.lciSourceControlSettings.Name = "lciSourceControlSettings";
            this.lciSourceControlSettings.Size = new System.Drawing.Size(40, 44);
            this.lciSourceControlSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSourceControlSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lciSourceControlSettings.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.btnCsharp;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 158);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(103, 44);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(103, 44);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(103, 44);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(143, 158);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(55, 44);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(55, 44);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(57, 44);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciCSharpSettings
            // 
            this.lciCSharpSettings.Control = this.btnCsharpSettings;
            this.lciCSharpSettings.Location = new System.Drawing.Point(103, 158);
            this.lciCSharpSettings.MaxSize = new System.Drawing.Size(40, 44);
            this.lciCSharpSettings.MinSize = new System.Drawing.Size(40, 44);
            this.lciCSharpSettings.Name = "lciCSharpSettings";
            this.lciCSharpSettings.Size = new System.Drawing.Size(40, 44);
            this.lciCSharpSettings.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCSharpSettings.TextSize = new System.Drawing.Size(0, 0);
            this.lciCSharpSettings.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.btnExe;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 202);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(150, 39);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(150, 39);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(150, 39);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(185, 202);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(15, 39);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(15, 39);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(15, 39);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciExecutableInstaller
            // 
            this.lciExecutableInstaller.Control = this.btnExeSettings;
            this.lciExecutableInstaller.Location = new System.Drawing.Point(150, 202);
            this.lciExecutableInstaller.MaxSize = new System.Drawing.Size(35, 39);
            this.lciExecutableInstaller.MinSize = new System.Drawing.Size(35, 39);
            this.lciExecutableInstaller.Name = "lciExecutableInstaller";
            this.lciExecutableInstaller.Size = new System.Drawing.Size(35, 39);
            this.lciExecutableInstaller.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExecutableInstaller.TextSize = new System.Drawing.Size(0, 0);
            this.lciExecutableInstaller.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(325, 138);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(473, 103);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.lblExportHeaderFooterScripts;
            this.layoutControlItem12.Location = new System.Drawing.Point(202, 0);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(186, 26);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(186, 26);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem12.Size = new System.Drawing.Size(186, 26);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(388, 0);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(431, 0);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(434, 26);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(200, 26);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(20, 215);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(20, 215);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(20, 215);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.cbExportScriptHeader;
            this.layoutControlItem13.Location = new System.Drawing.Point(220, 26);
            this.layoutControlItem13.MaxSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem13.Size = new System.Drawing.Size(105, 28);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.cbExportScriptFooter;
            this.layoutControlItem14.Location = new System.Drawing.Point(220, 54);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem14.Size = new System.Drawing.Size(105, 28);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.cbExportObjectHeader;
            this.layoutControlItem15.Location = new System.Drawing.Point(220, 82);
            this.layoutControlItem15.MaxSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem15.Size = new System.Drawing.Size(105, 28);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.cbExportObjectFooter;
            this.layoutControlItem16.Location = new System.Drawing.Point(220, 110);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(105, 28);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem16.Size = new System.Drawing.Size(105, 28);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(220, 138);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(105, 103);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(105, 103);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(105, 103);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.txtScriptHead;
            this.layoutControlItem17.Location = new System.Drawing.Point(325, 26);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem17.Size = new System.Drawing.Size(473, 28);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(798, 138);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(24, 103);
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.axInfoTipExportScriptHeader;
            this.layoutControlItem18.Location = new System.Drawing.Point(798, 26);
            this.layoutControlItem18.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem18.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.btnScriptFooter;
            this.layoutControlItem19.Location = new System.Drawing.Point(325, 54);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem19.Size = new System.Drawing.Size(473, 28);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.axInfoTipExportScriptFooter;
            this.layoutControlItem20.Location = new System.Drawing.Point(798, 54);
            this.layoutControlItem20.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.txtObjectHed;
            this.layoutControlItem21.Location = new System.Drawing.Point(325, 82);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem21.Size = new System.Drawing.Size(473, 28);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.axInfoTipExportObjectHeader;
            this.layoutControlItem22.Location = new System.Drawing.Point(798, 82);
            this.layoutControlItem22.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem22.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.btnObjectFoot;
            this.layoutControlItem23.Location = new System.Drawing.Point(325, 110);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem23.Size = new System.Drawing.Size(473, 28);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextVisible = false;
            // 
            // layoutControlItem24
            // 
            this.layoutControlItem24.Control = this.axInfoTipExportObjectFooter;
            this.layoutControlItem24.Location = new System.Drawing.Point(798, 110);
            this.layoutControlItem24.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem24.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            // 
            // layoutControlItem25
            // 
            this.layoutControlItem25.Control = this.lblProjOptions;
            this.layoutControlItem25.Location = new System.Drawing.Point(0, 241);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem25.Size = new System.Drawing.Size(100, 26);
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(100, 241);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(722, 26);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem26
            // 
            this.layoutControlItem26.Control = this.cbIsProject;
            this.layoutControlItem26.Location = new System.Drawing.Point(15, 267);
            this.layoutControlItem26.MaxSize = new System.Drawing.Size(81, 27);
            this.layoutControlItem26.MinSize = new System.Drawing.Size(81, 27);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem26.Size = new System.Drawing.Size(81, 28);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextVisible = false;
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(0, 267);
            this.emptySpaceItem14.MaxSize = new System.Drawing.Size(15, 28);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(15, 28);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(15, 28);
            this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.txtProjectFile;
            this.layoutControlItem27.Location = new System.Drawing.Point(96, 267);
            this.layoutControlItem27.MinSize = new System.Drawing.Size(200, 28);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem27.Size = new System.Drawing.Size(702, 28);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.axInfoTipProjectFile;
            this.layoutControlItem28.Location = new System.Drawing.Point(798, 267);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.lblExportEmbeddedPrePostScripts;
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 295);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem29.Size = new System.Drawing.Size(231, 26);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(231, 295);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(591, 26);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.cbExportPreScript;
            this.layoutControlItem30.Location = new System.Drawing.Point(15, 321);
            this.layoutControlItem30.MaxSize = new System.Drawing.Size(81, 28);
            this.layoutControlItem30.MinSize = new System.Drawing.Size(81, 28);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem30.Size = new System.Drawing.Size(81, 28);
            this.layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.cbExportPostScript;
            this.layoutControlItem31.Location = new System.Drawing.Point(15, 349);
            this.layoutControlItem31.MaxSize = new System.Drawing.Size(81, 27);
            this.layoutControlItem31.MinSize = new System.Drawing.Size(81, 27);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem31.Size = new System.Drawing.Size(81, 28);
            this.layoutControlItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // emptySpaceItem18
            // 
            this.emptySpaceItem18.AllowHotTrack = false;
            this.emptySpaceItem18.Location = new System.Drawing.Point(0, 321);
            this.emptySpaceItem18.MaxSize = new System.Drawing.Size(15, 56);
            this.emptySpaceItem18.MinSize = new System.Drawing.Size(15, 56);
            this.emptySpaceItem18.Name = "emptySpaceItem18";
            this.emptySpaceItem18.Size = new System.Drawing.Size(15, 56);
            this.emptySpaceItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.txtPreScript;
            this.layoutControlItem32.Location = new System.Drawing.Point(96, 321);
            this.layoutControlItem32.MinSize = new System.Drawing.Size(200, 28);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem32.Size = new System.Drawing.Size(702, 28);
            this.layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.txtPostScript;
            this.layoutControlItem33.Location = new System.Drawing.Point(96, 349);
            this.layoutControlItem33.MinSize = new System.Drawing.Size(200, 28);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 4);
            this.layoutControlItem33.Size = new System.Drawing.Size(702, 28);
            this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.axInfoTipExportPreScript;
            this.layoutControlItem34.Location = new System.Drawing.Point(798, 321);
            this.layoutControlItem34.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem34.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.axInfoTipExportPostScript;
            this.layoutControlItem35.Location = new System.Drawing.Point(798, 349);
            this.layoutControlItem35.MaxSize = new System.Drawing.Size(24, 0);
            this.layoutControlItem35.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(24, 28);
            this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem35.TextVisible = false;
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.axSaveAsBatch1;
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 377);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(822, 286);
            this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(822, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 663);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(822, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 663);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(822, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 663);
            // 
            // AxBatchExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AxBatchExport";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.Size = new System.Drawing.Size(822, 675);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPostScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportPostScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportPreScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnObjectFoot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObjectHed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScriptFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScriptHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportObjectFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportObjectHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportScriptFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportScriptHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSqlScriptSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciScriptFolderSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceControlSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCSharpSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExecutableInstaller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
