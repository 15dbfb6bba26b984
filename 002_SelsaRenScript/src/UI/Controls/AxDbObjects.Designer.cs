using SelsaRen.Common.Scripting;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System.Collections;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Controls
{
    internal class AxDbObjects : SelsaRen.Script.UI.Controls.AxManageOptions
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl tlpMain;
        private DevExpress.XtraEditors.CheckEdit cbViews;
        private DevExpress.XtraEditors.CheckEdit cbUsers;
        private DevExpress.XtraEditors.CheckEdit cbTriggers;
        private DevExpress.XtraEditors.CheckEdit cbTables;
        private DevExpress.XtraEditors.CheckEdit cbRules;
        private DevExpress.XtraEditors.CheckEdit cbRoles;
        private DevExpress.XtraEditors.CheckEdit cbProcedures;
        private DevExpress.XtraEditors.CheckEdit cbFunctions;
        private DevExpress.XtraEditors.CheckEdit cbFulltextCatalog;
        private DevExpress.XtraEditors.CheckEdit cbDefaults;
        private DevExpress.XtraEditors.CheckEdit cbDatatypes;
        private DevExpress.XtraEditors.CheckEdit cbObejctTypesCommon;
        private DevExpress.XtraEditors.CheckEdit cbUseFilterCommon;
        private DevExpress.XtraEditors.CheckEdit cbViewsUF;
        private DevExpress.XtraEditors.CheckEdit cbUsersUF;
        private DevExpress.XtraEditors.CheckEdit cbTriggersUF;
        private DevExpress.XtraEditors.CheckEdit cbTablesUF;
        private DevExpress.XtraEditors.CheckEdit cbRulesUF;
        private DevExpress.XtraEditors.CheckEdit cbRolesUF;
        private DevExpress.XtraEditors.CheckEdit cbProceduresUF;
        private DevExpress.XtraEditors.CheckEdit cbFunctionsUF;
        private DevExpress.XtraEditors.CheckEdit cbFulltextCatalogUF;
        private DevExpress.XtraEditors.CheckEdit cbDefaultsUF;
        private DevExpress.XtraEditors.CheckEdit cbDatatypesUF;
        private DevExpress.XtraEditors.CheckEdit cbSynonymUF;
        private DevExpress.XtraEditors.CheckEdit cbServiceUF;
        private DevExpress.XtraEditors.CheckEdit cbSequencesUF;
        private DevExpress.XtraEditors.CheckEdit cbSearchPropertyListsUF;
        private DevExpress.XtraEditors.CheckEdit cbSchemaUF;
        private DevExpress.XtraEditors.CheckEdit cbRouteUF;
        private DevExpress.XtraEditors.CheckEdit cbRemoteServiceBindingsUF;
        private DevExpress.XtraEditors.CheckEdit cbQueueUF;
        private DevExpress.XtraEditors.CheckEdit cbPartitionSchemeUF;
        private DevExpress.XtraEditors.CheckEdit cbPartitionFunctionUF;
        private DevExpress.XtraEditors.CheckEdit cbFulltextStoplistsUF;
        private DevExpress.XtraEditors.CheckEdit cbEventNotificationsUF;
        private DevExpress.XtraEditors.CheckEdit cbDDLTriggerUF;
        private DevExpress.XtraEditors.CheckEdit cbMessageTypeUF;
        private DevExpress.XtraEditors.CheckEdit cbCredentialUF;
        private DevExpress.XtraEditors.CheckEdit cbContractUF;
        private DevExpress.XtraEditors.CheckEdit cbAssemblyUF;
        private DevExpress.XtraEditors.CheckEdit cbUseFilterOther;
        private DevExpress.XtraEditors.CheckEdit cbXmlSchemaCollection;
        private DevExpress.XtraEditors.CheckEdit cbSynonym;
        private DevExpress.XtraEditors.CheckEdit cbService;
        private DevExpress.XtraEditors.CheckEdit cbSequences;
        private DevExpress.XtraEditors.CheckEdit cbSearchPropertyLists;
        private DevExpress.XtraEditors.CheckEdit cbSchema;
        private DevExpress.XtraEditors.CheckEdit cbRoute;
        private DevExpress.XtraEditors.CheckEdit cbRemoteServiceBindings;
        private DevExpress.XtraEditors.CheckEdit cbQueue;
        private DevExpress.XtraEditors.CheckEdit cbPartitionScheme;
        private DevExpress.XtraEditors.CheckEdit cbPartitionFunction;
        private DevExpress.XtraEditors.CheckEdit cbMessageType;
        private DevExpress.XtraEditors.CheckEdit cbFulltextStoplists;
        private DevExpress.XtraEditors.CheckEdit cbEventNotifications;
        private DevExpress.XtraEditors.CheckEdit cbDDLTrigger;
        private DevExpress.XtraEditors.CheckEdit cbCredential;
        private DevExpress.XtraEditors.CheckEdit cbContract;
        private DevExpress.XtraEditors.CheckEdit cbAssembly;
        private DevExpress.XtraEditors.CheckEdit cbObejctTypesOther;
        private DevExpress.XtraEditors.SidePanel tlp2005;
        private DevExpress.XtraEditors.SidePanel tlp2000;
        private DevExpress.XtraEditors.CheckEdit cbXmlSchemaCollectionUF;
        private DevExpress.XtraEditors.CheckEdit cbMessageTypeUF1;
        public bool IsSqlAzure = false;
        private SelsaRen.Script.CoreProject.ScriptProject project;

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.tlpMain = new DevExpress.XtraEditors.PanelControl();
            this.tlp2005 = new DevExpress.XtraEditors.SidePanel();
            this.cbMessageTypeUF1 = new DevExpress.XtraEditors.CheckEdit();
            this.cbXmlSchemaCollectionUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbSynonymUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbServiceUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbSequencesUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbSearchPropertyListsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbSchemaUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbRouteUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbRemoteServiceBindingsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbQueueUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbPartitionSchemeUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbPartitionFunctionUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbFulltextStoplistsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbEventNotificationsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbDDLTriggerUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbCredentialUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbContractUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbAssemblyUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbUseFilterOther = new DevExpress.XtraEditors.CheckEdit();
            this.cbXmlSchemaCollection = new DevExpress.XtraEditors.CheckEdit();
            this.cbSynonym = new DevExpress.XtraEditors.CheckEdit();
            this.cbService = new DevExpress.XtraEditors.CheckEdit();
            this.cbSequences = new DevExpress.XtraEditors.CheckEdit();
            this.cbSearchPropertyLists = new DevExpress.XtraEditors.CheckEdit();
            this.cbSchema = new DevExpress.XtraEditors.CheckEdit();
            this.cbRoute = new DevExpress.XtraEditors.CheckEdit();
            this.cbDDLTrigger = new DevExpress.XtraEditors.CheckEdit();
            this.cbRemoteServiceBindings = new DevExpress.XtraEditors.CheckEdit();
            this.cbQueue = new DevExpress.XtraEditors.CheckEdit();
            this.cbPartitionScheme = new DevExpress.XtraEditors.CheckEdit();
            this.cbPartitionFunction = new DevExpress.XtraEditors.CheckEdit();
            this.cbMessageType = new DevExpress.XtraEditors.CheckEdit();
            this.cbFulltextStoplists = new DevExpress.XtraEditors.CheckEdit();
            this.cbEventNotifications = new DevExpress.XtraEditors.CheckEdit();
            this.cbCredential = new DevExpress.XtraEditors.CheckEdit();
            this.cbContract = new DevExpress.XtraEditors.CheckEdit();
            this.cbAssembly = new DevExpress.XtraEditors.CheckEdit();
            this.cbObejctTypesOther = new DevExpress.XtraEditors.CheckEdit();
            this.tlp2000 = new DevExpress.XtraEditors.SidePanel();
            this.cbViewsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbUsersUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbTriggersUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbTablesUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbRulesUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbRolesUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbProceduresUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbFunctionsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbFulltextCatalogUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbDefaultsUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbDatatypesUF = new DevExpress.XtraEditors.CheckEdit();
            this.cbUseFilterCommon = new DevExpress.XtraEditors.CheckEdit();
            this.cbViews = new DevExpress.XtraEditors.CheckEdit();
            this.cbUsers = new DevExpress.XtraEditors.CheckEdit();
            this.cbTriggers = new DevExpress.XtraEditors.CheckEdit();
            this.cbTables = new DevExpress.XtraEditors.CheckEdit();
            this.cbRules = new DevExpress.XtraEditors.CheckEdit();
            this.cbRoles = new DevExpress.XtraEditors.CheckEdit();
            this.cbProcedures = new DevExpress.XtraEditors.CheckEdit();
            this.cbFunctions = new DevExpress.XtraEditors.CheckEdit();
            this.cbFulltextCatalog = new DevExpress.XtraEditors.CheckEdit();
            this.cbDefaults = new DevExpress.XtraEditors.CheckEdit();
            this.cbDatatypes = new DevExpress.XtraEditors.CheckEdit();
            this.cbObejctTypesCommon = new DevExpress.XtraEditors.CheckEdit();
            this.cbMessageTypeUF = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpMain)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlp2005.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageTypeUF1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXmlSchemaCollectionUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSynonymUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServiceUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequencesUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchPropertyListsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchemaUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRouteUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoteServiceBindingsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQueueUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionSchemeUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionFunctionUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextStoplistsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventNotificationsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDDLTriggerUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCredentialUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContractUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAssemblyUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseFilterOther.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXmlSchemaCollection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSynonym.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequences.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchPropertyLists.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDDLTrigger.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoteServiceBindings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQueue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionScheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionFunction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextStoplists.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventNotifications.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCredential.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAssembly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObejctTypesOther.Properties)).BeginInit();
            this.tlp2000.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbViewsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsersUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTriggersUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTablesUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRulesUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRolesUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProceduresUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFunctionsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextCatalogUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultsUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDatatypesUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseFilterCommon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbViews.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTriggers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTables.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRules.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProcedures.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFunctions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextCatalog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDatatypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObejctTypesCommon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageTypeUF.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpMain.Controls.Add(this.tlp2005);
            this.tlpMain.Controls.Add(this.tlp2000);
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Size = new System.Drawing.Size(464, 456);
            this.tlpMain.TabIndex = 0;
            // 
            // tlp2005
            // 
            this.tlp2005.Controls.Add(this.cbMessageTypeUF1);
            this.tlp2005.Controls.Add(this.cbXmlSchemaCollectionUF);
            this.tlp2005.Controls.Add(this.cbSynonymUF);
            this.tlp2005.Controls.Add(this.cbServiceUF);
            this.tlp2005.Controls.Add(this.cbSequencesUF);
            this.tlp2005.Controls.Add(this.cbSearchPropertyListsUF);
            this.tlp2005.Controls.Add(this.cbSchemaUF);
            this.tlp2005.Controls.Add(this.cbRouteUF);
            this.tlp2005.Controls.Add(this.cbRemoteServiceBindingsUF);
            this.tlp2005.Controls.Add(this.cbQueueUF);
            this.tlp2005.Controls.Add(this.cbPartitionSchemeUF);
            this.tlp2005.Controls.Add(this.cbPartitionFunctionUF);
            this.tlp2005.Controls.Add(this.cbFulltextStoplistsUF);
            this.tlp2005.Controls.Add(this.cbEventNotificationsUF);
            this.tlp2005.Controls.Add(this.cbDDLTriggerUF);
            this.tlp2005.Controls.Add(this.cbCredentialUF);
            this.tlp2005.Controls.Add(this.cbContractUF);
            this.tlp2005.Controls.Add(this.cbAssemblyUF);
            this.tlp2005.Controls.Add(this.cbUseFilterOther);
            this.tlp2005.Controls.Add(this.cbXmlSchemaCollection);
            this.tlp2005.Controls.Add(this.cbSynonym);
            this.tlp2005.Controls.Add(this.cbService);
            this.tlp2005.Controls.Add(this.cbSequences);
            this.tlp2005.Controls.Add(this.cbSearchPropertyLists);
            this.tlp2005.Controls.Add(this.cbSchema);
            this.tlp2005.Controls.Add(this.cbRoute);
            this.tlp2005.Controls.Add(this.cbDDLTrigger);
            this.tlp2005.Controls.Add(this.cbRemoteServiceBindings);
            this.tlp2005.Controls.Add(this.cbQueue);
            this.tlp2005.Controls.Add(this.cbPartitionScheme);
            this.tlp2005.Controls.Add(this.cbPartitionFunction);
            this.tlp2005.Controls.Add(this.cbMessageType);
            this.tlp2005.Controls.Add(this.cbFulltextStoplists);
            this.tlp2005.Controls.Add(this.cbEventNotifications);
            this.tlp2005.Controls.Add(this.cbCredential);
            this.tlp2005.Controls.Add(this.cbContract);
            this.tlp2005.Controls.Add(this.cbAssembly);
            this.tlp2005.Controls.Add(this.cbObejctTypesOther);
            this.tlp2005.Location = new System.Drawing.Point(232, 0);
            this.tlp2005.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlp2005.Name = "tlp2005";
            this.tlp2005.Size = new System.Drawing.Size(231, 408);
            this.tlp2005.TabIndex = 1;
            this.tlp2005.Text = "sidePanel1";
            // 
            // cbMessageTypeUF1
            // 
            this.cbMessageTypeUF1.EditValue = true;
            this.cbMessageTypeUF1.Location = new System.Drawing.Point(165, 380);
            this.cbMessageTypeUF1.Name = "cbMessageTypeUF1";
            this.cbMessageTypeUF1.Properties.Caption = "checkEdit28";
            this.cbMessageTypeUF1.Size = new System.Drawing.Size(17, 19);
            this.cbMessageTypeUF1.TabIndex = 126;
            this.cbMessageTypeUF1.Tag = "2000";
            // 
            // cbXmlSchemaCollectionUF
            // 
            this.cbXmlSchemaCollectionUF.EditValue = true;
            this.cbXmlSchemaCollectionUF.Location = new System.Drawing.Point(165, 360);
            this.cbXmlSchemaCollectionUF.Name = "cbXmlSchemaCollectionUF";
            this.cbXmlSchemaCollectionUF.Properties.Caption = "checkEdit39";
            this.cbXmlSchemaCollectionUF.Size = new System.Drawing.Size(17, 19);
            this.cbXmlSchemaCollectionUF.TabIndex = 37;
            this.cbXmlSchemaCollectionUF.Tag = "2000";
            this.cbXmlSchemaCollectionUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSynonymUF
            // 
            this.cbSynonymUF.EditValue = true;
            this.cbSynonymUF.Location = new System.Drawing.Point(165, 340);
            this.cbSynonymUF.Name = "cbSynonymUF";
            this.cbSynonymUF.Properties.Caption = "checkEdit38";
            this.cbSynonymUF.Size = new System.Drawing.Size(17, 19);
            this.cbSynonymUF.TabIndex = 36;
            this.cbSynonymUF.Tag = "2000";
            this.cbSynonymUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbServiceUF
            // 
            this.cbServiceUF.EditValue = true;
            this.cbServiceUF.Location = new System.Drawing.Point(165, 320);
            this.cbServiceUF.Name = "cbServiceUF";
            this.cbServiceUF.Properties.Caption = "checkEdit37";
            this.cbServiceUF.Size = new System.Drawing.Size(17, 19);
            this.cbServiceUF.TabIndex = 35;
            this.cbServiceUF.Tag = "2000";
            this.cbServiceUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSequencesUF
            // 
            this.cbSequencesUF.EditValue = true;
            this.cbSequencesUF.Location = new System.Drawing.Point(165, 300);
            this.cbSequencesUF.Name = "cbSequencesUF";
            this.cbSequencesUF.Properties.Caption = "checkEdit36";
            this.cbSequencesUF.Size = new System.Drawing.Size(17, 19);
            this.cbSequencesUF.TabIndex = 34;
            this.cbSequencesUF.Tag = "2000";
            this.cbSequencesUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSearchPropertyListsUF
            // 
            this.cbSearchPropertyListsUF.EditValue = true;
            this.cbSearchPropertyListsUF.Location = new System.Drawing.Point(165, 280);
            this.cbSearchPropertyListsUF.Name = "cbSearchPropertyListsUF";
            this.cbSearchPropertyListsUF.Properties.Caption = "checkEdit35";
            this.cbSearchPropertyListsUF.Size = new System.Drawing.Size(17, 19);
            this.cbSearchPropertyListsUF.TabIndex = 33;
            this.cbSearchPropertyListsUF.Tag = "2000";
            this.cbSearchPropertyListsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSchemaUF
            // 
            this.cbSchemaUF.EditValue = true;
            this.cbSchemaUF.Location = new System.Drawing.Point(165, 260);
            this.cbSchemaUF.Name = "cbSchemaUF";
            this.cbSchemaUF.Properties.Caption = "checkEdit34";
            this.cbSchemaUF.Size = new System.Drawing.Size(17, 19);
            this.cbSchemaUF.TabIndex = 32;
            this.cbSchemaUF.Tag = "2000";
            this.cbSchemaUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRouteUF
            // 
            this.cbRouteUF.EditValue = true;
            this.cbRouteUF.Location = new System.Drawing.Point(165, 240);
            this.cbRouteUF.Name = "cbRouteUF";
            this.cbRouteUF.Properties.Caption = "checkEdit33";
            this.cbRouteUF.Size = new System.Drawing.Size(17, 19);
            this.cbRouteUF.TabIndex = 31;
            this.cbRouteUF.Tag = "2000";
            this.cbRouteUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRemoteServiceBindingsUF
            // 
            this.cbRemoteServiceBindingsUF.EditValue = true;
            this.cbRemoteServiceBindingsUF.Location = new System.Drawing.Point(165, 220);
            this.cbRemoteServiceBindingsUF.Name = "cbRemoteServiceBindingsUF";
            this.cbRemoteServiceBindingsUF.Properties.Caption = "checkEdit32";
            this.cbRemoteServiceBindingsUF.Size = new System.Drawing.Size(17, 19);
            this.cbRemoteServiceBindingsUF.TabIndex = 30;
            this.cbRemoteServiceBindingsUF.Tag = "2000";
            this.cbRemoteServiceBindingsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbQueueUF
            // 
            this.cbQueueUF.EditValue = true;
            this.cbQueueUF.Location = new System.Drawing.Point(165, 200);
            this.cbQueueUF.Name = "cbQueueUF";
            this.cbQueueUF.Properties.Caption = "checkEdit31";
            this.cbQueueUF.Size = new System.Drawing.Size(17, 19);
            this.cbQueueUF.TabIndex = 29;
            this.cbQueueUF.Tag = "2000";
            this.cbQueueUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbPartitionSchemeUF
            // 
            this.cbPartitionSchemeUF.EditValue = true;
            this.cbPartitionSchemeUF.Location = new System.Drawing.Point(165, 180);
            this.cbPartitionSchemeUF.Name = "cbPartitionSchemeUF";
            this.cbPartitionSchemeUF.Properties.Caption = "checkEdit30";
            this.cbPartitionSchemeUF.Size = new System.Drawing.Size(17, 19);
            this.cbPartitionSchemeUF.TabIndex = 28;
            this.cbPartitionSchemeUF.Tag = "2000";
            this.cbPartitionSchemeUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbPartitionFunctionUF
            // 
            this.cbPartitionFunctionUF.EditValue = true;
            this.cbPartitionFunctionUF.Location = new System.Drawing.Point(165, 160);
            this.cbPartitionFunctionUF.Name = "cbPartitionFunctionUF";
            this.cbPartitionFunctionUF.Properties.Caption = "checkEdit29";
            this.cbPartitionFunctionUF.Size = new System.Drawing.Size(17, 19);
            this.cbPartitionFunctionUF.TabIndex = 27;
            this.cbPartitionFunctionUF.Tag = "2000";
            this.cbPartitionFunctionUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFulltextStoplistsUF
            // 
            this.cbFulltextStoplistsUF.EditValue = true;
            this.cbFulltextStoplistsUF.Location = new System.Drawing.Point(165, 140);
            this.cbFulltextStoplistsUF.Name = "cbFulltextStoplistsUF";
            this.cbFulltextStoplistsUF.Properties.Caption = "checkEdit27";
            this.cbFulltextStoplistsUF.Size = new System.Drawing.Size(17, 19);
            this.cbFulltextStoplistsUF.TabIndex = 25;
            this.cbFulltextStoplistsUF.Tag = "2000";
            this.cbFulltextStoplistsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbEventNotificationsUF
            // 
            this.cbEventNotificationsUF.EditValue = true;
            this.cbEventNotificationsUF.Location = new System.Drawing.Point(165, 120);
            this.cbEventNotificationsUF.Name = "cbEventNotificationsUF";
            this.cbEventNotificationsUF.Properties.Caption = "checkEdit26";
            this.cbEventNotificationsUF.Size = new System.Drawing.Size(17, 19);
            this.cbEventNotificationsUF.TabIndex = 24;
            this.cbEventNotificationsUF.Tag = "2000";
            this.cbEventNotificationsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDDLTriggerUF
            // 
            this.cbDDLTriggerUF.EditValue = true;
            this.cbDDLTriggerUF.Location = new System.Drawing.Point(165, 100);
            this.cbDDLTriggerUF.Name = "cbDDLTriggerUF";
            this.cbDDLTriggerUF.Properties.Caption = "checkEdit25";
            this.cbDDLTriggerUF.Size = new System.Drawing.Size(17, 19);
            this.cbDDLTriggerUF.TabIndex = 23;
            this.cbDDLTriggerUF.Tag = "2000";
            this.cbDDLTriggerUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbCredentialUF
            // 
            this.cbCredentialUF.EditValue = true;
            this.cbCredentialUF.Location = new System.Drawing.Point(165, 80);
            this.cbCredentialUF.Name = "cbCredentialUF";
            this.cbCredentialUF.Properties.Caption = "checkEdit24";
            this.cbCredentialUF.Size = new System.Drawing.Size(17, 19);
            this.cbCredentialUF.TabIndex = 22;
            this.cbCredentialUF.Tag = "2000";
            this.cbCredentialUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbContractUF
            // 
            this.cbContractUF.EditValue = true;
            this.cbContractUF.Location = new System.Drawing.Point(165, 60);
            this.cbContractUF.Name = "cbContractUF";
            this.cbContractUF.Properties.Caption = "checkEdit23";
            this.cbContractUF.Size = new System.Drawing.Size(17, 19);
            this.cbContractUF.TabIndex = 21;
            this.cbContractUF.Tag = "2000";
            this.cbContractUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbAssemblyUF
            // 
            this.cbAssemblyUF.EditValue = true;
            this.cbAssemblyUF.Location = new System.Drawing.Point(165, 40);
            this.cbAssemblyUF.Name = "cbAssemblyUF";
            this.cbAssemblyUF.Properties.Caption = "checkEdit22";
            this.cbAssemblyUF.Size = new System.Drawing.Size(17, 19);
            this.cbAssemblyUF.TabIndex = 20;
            this.cbAssemblyUF.Tag = "2000";
            this.cbAssemblyUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbUseFilterOther
            // 
            this.cbUseFilterOther.Location = new System.Drawing.Point(165, 8);
            this.cbUseFilterOther.Name = "cbUseFilterOther";
            this.cbUseFilterOther.Properties.Caption = "Filter";
            this.cbUseFilterOther.Size = new System.Drawing.Size(61, 19);
            this.cbUseFilterOther.TabIndex = 125;
            this.cbUseFilterOther.Tag = "";
            this.cbUseFilterOther.Click += new System.EventHandler(this.cbUseFilterOther_CheckedChanged);
            // 
            // cbXmlSchemaCollection
            // 
            this.cbXmlSchemaCollection.Location = new System.Drawing.Point(10, 360);
            this.cbXmlSchemaCollection.Name = "cbXmlSchemaCollection";
            this.cbXmlSchemaCollection.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbXmlSchemaCollection.Properties.Caption = "<image=#Object_Xml_Scheme_Collection_small> &Xml Schema Collections";
            this.cbXmlSchemaCollection.Size = new System.Drawing.Size(142, 19);
            this.cbXmlSchemaCollection.TabIndex = 18;
            this.cbXmlSchemaCollection.Tag = "2005";
            this.cbXmlSchemaCollection.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSynonym
            // 
            this.cbSynonym.Location = new System.Drawing.Point(10, 340);
            this.cbSynonym.Name = "cbSynonym";
            this.cbSynonym.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbSynonym.Properties.Caption = "<image=#Object_Synonim_small> Synonyms";
            this.cbSynonym.Size = new System.Drawing.Size(80, 19);
            this.cbSynonym.TabIndex = 17;
            this.cbSynonym.Tag = "2005";
            this.cbSynonym.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbService
            // 
            this.cbService.Location = new System.Drawing.Point(10, 320);
            this.cbService.Name = "cbService";
            this.cbService.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbService.Properties.Caption = "<image=#Object_Service_small> Services";
            this.cbService.Size = new System.Drawing.Size(80, 19);
            this.cbService.TabIndex = 16;
            this.cbService.Tag = "2005";
            this.cbService.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSequences
            // 
            this.cbSequences.Location = new System.Drawing.Point(10, 300);
            this.cbSequences.Name = "cbSequences";
            this.cbSequences.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbSequences.Properties.Caption = "<image=#Object_Sequence_small> Sequences";
            this.cbSequences.Size = new System.Drawing.Size(96, 19);
            this.cbSequences.TabIndex = 15;
            this.cbSequences.Tag = "2005";
            this.cbSequences.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSearchPropertyLists
            // 
            this.cbSearchPropertyLists.Location = new System.Drawing.Point(10, 280);
            this.cbSearchPropertyLists.Name = "cbSearchPropertyLists";
            this.cbSearchPropertyLists.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbSearchPropertyLists.Properties.Caption = "<image=#Object_Search_Property_List_small> Search Property Lists";
            this.cbSearchPropertyLists.Size = new System.Drawing.Size(144, 19);
            this.cbSearchPropertyLists.TabIndex = 14;
            this.cbSearchPropertyLists.Tag = "2005";
            this.cbSearchPropertyLists.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbSchema
            // 
            this.cbSchema.Location = new System.Drawing.Point(10, 260);
            this.cbSchema.Name = "cbSchema";
            this.cbSchema.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbSchema.Properties.Caption = "<image=#Object_Schema_small> Sche&mas";
            this.cbSchema.Size = new System.Drawing.Size(96, 19);
            this.cbSchema.TabIndex = 13;
            this.cbSchema.Tag = "2005";
            this.cbSchema.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRoute
            // 
            this.cbRoute.Location = new System.Drawing.Point(10, 240);
            this.cbRoute.Name = "cbRoute";
            this.cbRoute.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbRoute.Properties.Caption = "<image=#Object_Route_small> Routes";
            this.cbRoute.Size = new System.Drawing.Size(88, 19);
            this.cbRoute.TabIndex = 12;
            this.cbRoute.Tag = "2005";
            this.cbRoute.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDDLTrigger
            // 
            this.cbDDLTrigger.Location = new System.Drawing.Point(10, 100);
            this.cbDDLTrigger.Name = "cbDDLTrigger";
            this.cbDDLTrigger.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbDDLTrigger.Properties.Caption = "<image=#Object_Ddl_Trigger_small> DDL Triggers";
            this.cbDDLTrigger.Size = new System.Drawing.Size(128, 19);
            this.cbDDLTrigger.TabIndex = 4;
            this.cbDDLTrigger.Tag = "2005";
            this.cbDDLTrigger.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRemoteServiceBindings
            // 
            this.cbRemoteServiceBindings.Location = new System.Drawing.Point(10, 220);
            this.cbRemoteServiceBindings.Name = "cbRemoteServiceBindings";
            this.cbRemoteServiceBindings.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbRemoteServiceBindings.Properties.Caption = "<image=#Object_Remote_Service_Binding_small> Re&mote Service Bindings";
            this.cbRemoteServiceBindings.Size = new System.Drawing.Size(150, 19);
            this.cbRemoteServiceBindings.TabIndex = 11;
            this.cbRemoteServiceBindings.Tag = "2005";
            this.cbRemoteServiceBindings.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbQueue
            // 
            this.cbQueue.Location = new System.Drawing.Point(10, 200);
            this.cbQueue.Name = "cbQueue";
            this.cbQueue.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbQueue.Properties.Caption = "<image=#Object_Queue_small> &Queues";
            this.cbQueue.Size = new System.Drawing.Size(80, 19);
            this.cbQueue.TabIndex = 10;
            this.cbQueue.Tag = "2005";
            this.cbQueue.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbPartitionScheme
            // 
            this.cbPartitionScheme.Location = new System.Drawing.Point(10, 180);
            this.cbPartitionScheme.Name = "cbPartitionScheme";
            this.cbPartitionScheme.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbPartitionScheme.Properties.Caption = "<image=#Object_Partition_Scheme_small> Partition Schemes";
            this.cbPartitionScheme.Size = new System.Drawing.Size(128, 19);
            this.cbPartitionScheme.TabIndex = 9;
            this.cbPartitionScheme.Tag = "2005";
            this.cbPartitionScheme.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbPartitionFunction
            // 
            this.cbPartitionFunction.Location = new System.Drawing.Point(10, 160);
            this.cbPartitionFunction.Name = "cbPartitionFunction";
            this.cbPartitionFunction.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbPartitionFunction.Properties.Caption = "<image=#Object_Partition_Function_small> Partition Functions";
            this.cbPartitionFunction.Size = new System.Drawing.Size(136, 19);
            this.cbPartitionFunction.TabIndex = 8;
            this.cbPartitionFunction.Tag = "2005";
            this.cbPartitionFunction.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbMessageType
            // 
            this.cbMessageType.Location = new System.Drawing.Point(10, 380);
            this.cbMessageType.Name = "cbMessageType";
            this.cbMessageType.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbMessageType.Properties.Caption = "<image=#Object_Message_Type_small> &Message Types";
            this.cbMessageType.Size = new System.Drawing.Size(120, 19);
            this.cbMessageType.TabIndex = 7;
            this.cbMessageType.Tag = "2005";
            this.cbMessageType.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFulltextStoplists
            // 
            this.cbFulltextStoplists.Location = new System.Drawing.Point(10, 140);
            this.cbFulltextStoplists.Name = "cbFulltextStoplists";
            this.cbFulltextStoplists.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbFulltextStoplists.Properties.Caption = "<image=#Object_Fulltext_Stoplist_small> &Fulltext Stoplists";
            this.cbFulltextStoplists.Size = new System.Drawing.Size(128, 19);
            this.cbFulltextStoplists.TabIndex = 6;
            this.cbFulltextStoplists.Tag = "2005";
            this.cbFulltextStoplists.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbEventNotifications
            // 
            this.cbEventNotifications.Location = new System.Drawing.Point(10, 120);
            this.cbEventNotifications.Name = "cbEventNotifications";
            this.cbEventNotifications.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbEventNotifications.Properties.Caption = "<image=#Object_Event_Notify_small> E&vent Notifications";
            this.cbEventNotifications.Size = new System.Drawing.Size(120, 19);
            this.cbEventNotifications.TabIndex = 5;
            this.cbEventNotifications.Tag = "2005";
            this.cbEventNotifications.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbCredential
            // 
            this.cbCredential.Location = new System.Drawing.Point(10, 80);
            this.cbCredential.Name = "cbCredential";
            this.cbCredential.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbCredential.Properties.Caption = "<image=#Object_Credential_small> Cre&dentials";
            this.cbCredential.Size = new System.Drawing.Size(128, 19);
            this.cbCredential.TabIndex = 3;
            this.cbCredential.Tag = "2005";
            this.cbCredential.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbContract
            // 
            this.cbContract.Location = new System.Drawing.Point(10, 60);
            this.cbContract.Name = "cbContract";
            this.cbContract.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbContract.Properties.Caption = "<image=#Object_Contract_small> C&ontracts";
            this.cbContract.Size = new System.Drawing.Size(112, 19);
            this.cbContract.TabIndex = 2;
            this.cbContract.Tag = "2005";
            this.cbContract.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbAssembly
            // 
            this.cbAssembly.Location = new System.Drawing.Point(10, 40);
            this.cbAssembly.Name = "cbAssembly";
            this.cbAssembly.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbAssembly.Properties.Caption = "<image=#Object_Assembly_small> Ass&emblies";
            this.cbAssembly.Size = new System.Drawing.Size(112, 19);
            this.cbAssembly.TabIndex = 1;
            this.cbAssembly.Tag = "2005";
            this.cbAssembly.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbObejctTypesOther
            // 
            this.cbObejctTypesOther.Location = new System.Drawing.Point(10, 8);
            this.cbObejctTypesOther.Name = "cbObejctTypesOther";
            this.cbObejctTypesOther.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbObejctTypesOther.Properties.Caption = "Other";
            this.cbObejctTypesOther.Size = new System.Drawing.Size(96, 19);
            this.cbObejctTypesOther.TabIndex = 0;
            this.cbObejctTypesOther.Click += new System.EventHandler(this.cbObejctTypesOther_CheckedChanged);
            // 
            // tlp2000
            // 
            this.tlp2000.Controls.Add(this.cbViewsUF);
            this.tlp2000.Controls.Add(this.cbUsersUF);
            this.tlp2000.Controls.Add(this.cbTriggersUF);
            this.tlp2000.Controls.Add(this.cbTablesUF);
            this.tlp2000.Controls.Add(this.cbRulesUF);
            this.tlp2000.Controls.Add(this.cbRolesUF);
            this.tlp2000.Controls.Add(this.cbProceduresUF);
            this.tlp2000.Controls.Add(this.cbFunctionsUF);
            this.tlp2000.Controls.Add(this.cbFulltextCatalogUF);
            this.tlp2000.Controls.Add(this.cbDefaultsUF);
            this.tlp2000.Controls.Add(this.cbDatatypesUF);
            this.tlp2000.Controls.Add(this.cbUseFilterCommon);
            this.tlp2000.Controls.Add(this.cbViews);
            this.tlp2000.Controls.Add(this.cbUsers);
            this.tlp2000.Controls.Add(this.cbTriggers);
            this.tlp2000.Controls.Add(this.cbTables);
            this.tlp2000.Controls.Add(this.cbRules);
            this.tlp2000.Controls.Add(this.cbRoles);
            this.tlp2000.Controls.Add(this.cbProcedures);
            this.tlp2000.Controls.Add(this.cbFunctions);
            this.tlp2000.Controls.Add(this.cbFulltextCatalog);
            this.tlp2000.Controls.Add(this.cbDefaults);
            this.tlp2000.Controls.Add(this.cbDatatypes);
            this.tlp2000.Controls.Add(this.cbObejctTypesCommon);
            this.tlp2000.Location = new System.Drawing.Point(0, 0);
            this.tlp2000.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlp2000.Name = "tlp2000";
            this.tlp2000.Size = new System.Drawing.Size(221, 408);
            this.tlp2000.TabIndex = 0;
            // 
            // cbViewsUF
            // 
            this.cbViewsUF.EditValue = true;
            this.cbViewsUF.Location = new System.Drawing.Point(165, 240);
            this.cbViewsUF.Name = "cbViewsUF";
            this.cbViewsUF.Properties.Caption = "";
            this.cbViewsUF.Size = new System.Drawing.Size(17, 19);
            this.cbViewsUF.TabIndex = 127;
            this.cbViewsUF.Tag = "2000";
            this.cbViewsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbUsersUF
            // 
            this.cbUsersUF.EditValue = true;
            this.cbUsersUF.Location = new System.Drawing.Point(165, 220);
            this.cbUsersUF.Name = "cbUsersUF";
            this.cbUsersUF.Properties.Caption = "";
            this.cbUsersUF.Size = new System.Drawing.Size(17, 19);
            this.cbUsersUF.TabIndex = 126;
            this.cbUsersUF.Tag = "2000";
            this.cbUsersUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbTriggersUF
            // 
            this.cbTriggersUF.EditValue = true;
            this.cbTriggersUF.Location = new System.Drawing.Point(165, 200);
            this.cbTriggersUF.Name = "cbTriggersUF";
            this.cbTriggersUF.Properties.Caption = "";
            this.cbTriggersUF.Size = new System.Drawing.Size(17, 19);
            this.cbTriggersUF.TabIndex = 125;
            this.cbTriggersUF.Tag = "2000";
            this.cbTriggersUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbTablesUF
            // 
            this.cbTablesUF.EditValue = true;
            this.cbTablesUF.Location = new System.Drawing.Point(165, 180);
            this.cbTablesUF.Name = "cbTablesUF";
            this.cbTablesUF.Properties.Caption = "";
            this.cbTablesUF.Size = new System.Drawing.Size(17, 19);
            this.cbTablesUF.TabIndex = 124;
            this.cbTablesUF.Tag = "2000";
            this.cbTablesUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRulesUF
            // 
            this.cbRulesUF.EditValue = true;
            this.cbRulesUF.Location = new System.Drawing.Point(165, 160);
            this.cbRulesUF.Name = "cbRulesUF";
            this.cbRulesUF.Properties.Caption = "";
            this.cbRulesUF.Size = new System.Drawing.Size(17, 19);
            this.cbRulesUF.TabIndex = 123;
            this.cbRulesUF.Tag = "2000";
            this.cbRulesUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRolesUF
            // 
            this.cbRolesUF.EditValue = true;
            this.cbRolesUF.Location = new System.Drawing.Point(165, 140);
            this.cbRolesUF.Name = "cbRolesUF";
            this.cbRolesUF.Properties.Caption = "";
            this.cbRolesUF.Size = new System.Drawing.Size(17, 19);
            this.cbRolesUF.TabIndex = 122;
            this.cbRolesUF.Tag = "2000";
            this.cbRolesUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbProceduresUF
            // 
            this.cbProceduresUF.EditValue = true;
            this.cbProceduresUF.Location = new System.Drawing.Point(165, 120);
            this.cbProceduresUF.Name = "cbProceduresUF";
            this.cbProceduresUF.Properties.Caption = "";
            this.cbProceduresUF.Size = new System.Drawing.Size(17, 19);
            this.cbProceduresUF.TabIndex = 120;
            this.cbProceduresUF.Tag = "2000";
            this.cbProceduresUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFunctionsUF
            // 
            this.cbFunctionsUF.EditValue = true;
            this.cbFunctionsUF.Location = new System.Drawing.Point(165, 100);
            this.cbFunctionsUF.Name = "cbFunctionsUF";
            this.cbFunctionsUF.Properties.Caption = "";
            this.cbFunctionsUF.Size = new System.Drawing.Size(17, 19);
            this.cbFunctionsUF.TabIndex = 119;
            this.cbFunctionsUF.Tag = "2000";
            this.cbFunctionsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFulltextCatalogUF
            // 
            this.cbFulltextCatalogUF.EditValue = true;
            this.cbFulltextCatalogUF.Location = new System.Drawing.Point(165, 80);
            this.cbFulltextCatalogUF.Name = "cbFulltextCatalogUF";
            this.cbFulltextCatalogUF.Properties.Caption = "";
            this.cbFulltextCatalogUF.Size = new System.Drawing.Size(17, 19);
            this.cbFulltextCatalogUF.TabIndex = 118;
            this.cbFulltextCatalogUF.Tag = "2000";
            this.cbFulltextCatalogUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDefaultsUF
            // 
            this.cbDefaultsUF.EditValue = true;
            this.cbDefaultsUF.Location = new System.Drawing.Point(165, 60);
            this.cbDefaultsUF.Name = "cbDefaultsUF";
            this.cbDefaultsUF.Properties.Caption = "";
            this.cbDefaultsUF.Size = new System.Drawing.Size(17, 19);
            this.cbDefaultsUF.TabIndex = 117;
            this.cbDefaultsUF.Tag = "2000";
            this.cbDefaultsUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDatatypesUF
            // 
            this.cbDatatypesUF.EditValue = true;
            this.cbDatatypesUF.Location = new System.Drawing.Point(165, 40);
            this.cbDatatypesUF.Name = "cbDatatypesUF";
            this.cbDatatypesUF.Properties.Caption = "";
            this.cbDatatypesUF.Size = new System.Drawing.Size(17, 19);
            this.cbDatatypesUF.TabIndex = 116;
            this.cbDatatypesUF.Tag = "2000";
            this.cbDatatypesUF.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbUseFilterCommon
            // 
            this.cbUseFilterCommon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbUseFilterCommon.Location = new System.Drawing.Point(165, 8);
            this.cbUseFilterCommon.Name = "cbUseFilterCommon";
            this.cbUseFilterCommon.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbUseFilterCommon.Properties.AutoHeight = false;
            this.cbUseFilterCommon.Properties.Caption = "Filter";
            this.cbUseFilterCommon.Size = new System.Drawing.Size(48, 19);
            this.cbUseFilterCommon.TabIndex = 115;
            this.cbUseFilterCommon.Tag = "2000";
            this.cbUseFilterCommon.Click += new System.EventHandler(this.cbUseFilterCommon_CheckedChanged);
            // 
            // cbViews
            // 
            this.cbViews.Location = new System.Drawing.Point(10, 240);
            this.cbViews.Name = "cbViews";
            this.cbViews.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbViews.Properties.Caption = "<image=#Object_View_small> &Views";
            this.cbViews.Size = new System.Drawing.Size(80, 19);
            this.cbViews.TabIndex = 11;
            this.cbViews.Tag = "2000";
            this.cbViews.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbUsers
            // 
            this.cbUsers.Location = new System.Drawing.Point(10, 220);
            this.cbUsers.Name = "cbUsers";
            this.cbUsers.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbUsers.Properties.Caption = "<image=#Object_User_small> &Users";
            this.cbUsers.Size = new System.Drawing.Size(80, 19);
            this.cbUsers.TabIndex = 10;
            this.cbUsers.Tag = "2000";
            this.cbUsers.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbTriggers
            // 
            this.cbTriggers.Location = new System.Drawing.Point(10, 200);
            this.cbTriggers.Name = "cbTriggers";
            this.cbTriggers.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbTriggers.Properties.Caption = "<image=#Object_Trigger_small> Tri&ggers";
            this.cbTriggers.Size = new System.Drawing.Size(80, 19);
            this.cbTriggers.TabIndex = 9;
            this.cbTriggers.Tag = "2000";
            this.cbTriggers.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbTables
            // 
            this.cbTables.Location = new System.Drawing.Point(10, 180);
            this.cbTables.Name = "cbTables";
            this.cbTables.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbTables.Properties.Caption = "<image=#Object_Table_small> &Tables";
            this.cbTables.Size = new System.Drawing.Size(80, 19);
            this.cbTables.TabIndex = 8;
            this.cbTables.Tag = "2000";
            this.cbTables.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRules
            // 
            this.cbRules.Location = new System.Drawing.Point(10, 160);
            this.cbRules.Name = "cbRules";
            this.cbRules.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbRules.Properties.Caption = "<image=#Object_Rule_small> &Rules";
            this.cbRules.Size = new System.Drawing.Size(80, 19);
            this.cbRules.TabIndex = 7;
            this.cbRules.Tag = "2000";
            this.cbRules.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbRoles
            // 
            this.cbRoles.Location = new System.Drawing.Point(10, 140);
            this.cbRoles.Name = "cbRoles";
            this.cbRoles.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbRoles.Properties.Caption = "<image=#Object_Role_small> R&oles";
            this.cbRoles.Size = new System.Drawing.Size(80, 19);
            this.cbRoles.TabIndex = 6;
            this.cbRoles.Tag = "2000";
            this.cbRoles.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbProcedures
            // 
            this.cbProcedures.Location = new System.Drawing.Point(10, 120);
            this.cbProcedures.Name = "cbProcedures";
            this.cbProcedures.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbProcedures.Properties.Caption = "<image=#Object_Procedure_small> &Procedures";
            this.cbProcedures.Size = new System.Drawing.Size(96, 19);
            this.cbProcedures.TabIndex = 5;
            this.cbProcedures.Tag = "2000";
            this.cbProcedures.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFunctions
            // 
            this.cbFunctions.Location = new System.Drawing.Point(10, 100);
            this.cbFunctions.Name = "cbFunctions";
            this.cbFunctions.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbFunctions.Properties.Caption = "<image=#Object_Function_small> &Functions";
            this.cbFunctions.Size = new System.Drawing.Size(104, 19);
            this.cbFunctions.TabIndex = 4;
            this.cbFunctions.Tag = "2000";
            this.cbFunctions.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbFulltextCatalog
            // 
            this.cbFulltextCatalog.Location = new System.Drawing.Point(10, 80);
            this.cbFulltextCatalog.Name = "cbFulltextCatalog";
            this.cbFulltextCatalog.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbFulltextCatalog.Properties.Caption = "<image=#Object_Fulltext_Catalog_small> F&ulltext Catalogs";
            this.cbFulltextCatalog.Size = new System.Drawing.Size(128, 19);
            this.cbFulltextCatalog.TabIndex = 3;
            this.cbFulltextCatalog.Tag = "2000";
            this.cbFulltextCatalog.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDefaults
            // 
            this.cbDefaults.Location = new System.Drawing.Point(10, 60);
            this.cbDefaults.Name = "cbDefaults";
            this.cbDefaults.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbDefaults.Properties.Caption = "<image=#Object_Default_small> &Defaults";
            this.cbDefaults.Size = new System.Drawing.Size(80, 19);
            this.cbDefaults.TabIndex = 2;
            this.cbDefaults.Tag = "2000";
            this.cbDefaults.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbDatatypes
            // 
            this.cbDatatypes.Location = new System.Drawing.Point(10, 40);
            this.cbDatatypes.Name = "cbDatatypes";
            this.cbDatatypes.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.cbDatatypes.Properties.Caption = "<image=#Object_Datatype_small> Datat&ypes";
            this.cbDatatypes.Size = new System.Drawing.Size(112, 19);
            this.cbDatatypes.TabIndex = 1;
            this.cbDatatypes.Tag = "2000";
            this.cbDatatypes.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cbObejctTypesCommon
            // 
            this.cbObejctTypesCommon.Location = new System.Drawing.Point(10, 10);
            this.cbObejctTypesCommon.Name = "cbObejctTypesCommon";
            this.cbObejctTypesCommon.Properties.Caption = "Common";
            this.cbObejctTypesCommon.Size = new System.Drawing.Size(80, 19);
            this.cbObejctTypesCommon.TabIndex = 0;
            this.cbObejctTypesCommon.Click += new System.EventHandler(this.cbObejctTypesCommon_CheckedChanged);
            // 
            // cbMessageTypeUF
            // 
            this.cbMessageTypeUF.Location = new System.Drawing.Point(165, 380);
            this.cbMessageTypeUF.Name = "cbMessageTypeUF";
            this.cbMessageTypeUF.Properties.Caption = "checkEdit28";
            this.cbMessageTypeUF.Size = new System.Drawing.Size(17, 19);
            this.cbMessageTypeUF.TabIndex = 0;
            // 
            // AxDbObjects
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.tlpMain);
            this.DoubleBuffered = true;
            this.Name = "AxDbObjects";
            this.Size = new System.Drawing.Size(468, 461);
            ((System.ComponentModel.ISupportInitialize)(this.tlpMain)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlp2005.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageTypeUF1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXmlSchemaCollectionUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSynonymUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServiceUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequencesUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchPropertyListsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchemaUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRouteUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoteServiceBindingsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQueueUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionSchemeUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionFunctionUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextStoplistsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventNotificationsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDDLTriggerUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCredentialUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContractUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAssemblyUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseFilterOther.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbXmlSchemaCollection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSynonym.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequences.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchPropertyLists.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDDLTrigger.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoteServiceBindings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQueue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionScheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPartitionFunction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextStoplists.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventNotifications.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCredential.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAssembly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObejctTypesOther.Properties)).EndInit();
            this.tlp2000.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbViewsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsersUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTriggersUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTablesUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRulesUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRolesUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProceduresUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFunctionsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextCatalogUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultsUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDatatypesUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseFilterCommon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbViews.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTriggers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTables.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRules.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRoles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProcedures.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFunctions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFulltextCatalog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDatatypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObejctTypesCommon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMessageTypeUF.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private bool isSql2005 = true;
        public bool IsSql2005
        {
            get { return isSql2005; }
            set
            {
                loadingState = true;
                isSql2005 = value;

                if (!isSql2005)
                {
                    SetCheckStateForAll(false, "2005");
                }
                this.tlp2005.Visible = isSql2005;
                loadingState = false;
            }
        }

        [System.ComponentModel.Category("SelsaRen")]
        public bool IsNotEmpty
        {
            get
            {
                foreach (object o in checks.Values)
                    if (((CheckPair)o).T.Checked)
                        return true;
                return false;
            }
        }

        public bool GetChecked(SelsaRen.Common.Scripting.SqlObjClass cls)
        {
            if (checks[cls] == null || !SupportedInAzure(cls))
                return false;
            return ((CheckPair)checks[cls]).T.Checked;
        }
        
        public bool GetFilter(SelsaRen.Common.Scripting.SqlObjClass cls)
        {
            if (checks[cls] == null || !SupportedInAzure(cls))
                return false;
            return ((CheckPair)checks[cls]).F.Checked;
        }

        public void SetChecked(SelsaRen.Common.Scripting.SqlObjClass cls, bool value)
        {
            ((CheckPair)checks[cls]).T.Checked = value;
        }
        
        public void SetFilter(SelsaRen.Common.Scripting.SqlObjClass cls, bool value)
        {
            ((CheckPair)checks[cls]).F.Checked = value;
        }

        public class CheckPair
        {
            private readonly CheckEdit chkType, chkFilter;

            public CheckEdit T { get { return (chkType); } }
            public CheckEdit F { get { return (chkFilter); } }

            public CheckPair(CheckEdit chkType, CheckEdit chkFilter)
            {
                this.chkType = chkType;
                this.chkFilter = chkFilter;
            }
        }

        private readonly Hashtable checks = new Hashtable();

        private ulong oldBitwiseSet = 0xFFFFFFFFFFFFFFFF;
        private ulong newBitwiseSet = 0xFFFFFFFFFFFFFFFF;

        public bool IsSetChangedFromLastSave
        {
            get
            {
                return !(oldBitwiseSet == newBitwiseSet);
            }
            set
            {
                oldBitwiseSet = newBitwiseSet - (ulong)(value ? 1 : 0);
            }
        }

        public AxDbObjects()
        {
            InitializeComponent();

            checks[SqlObjClass.DATATYPES] = new CheckPair(cbDatatypes, cbDatatypesUF);
            checks[SqlObjClass.DEFAULTS] = new CheckPair(cbDefaults, cbDefaultsUF);
            checks[SqlObjClass.FUNCTIONS] = new CheckPair(cbFunctions, cbFunctionsUF);
            checks[SqlObjClass.PROCEDURES] = new CheckPair(cbProcedures, cbProceduresUF);
            checks[SqlObjClass.ROLES] = new CheckPair(cbRoles, cbRolesUF);
            checks[SqlObjClass.RULES] = new CheckPair(cbRules, cbRulesUF);
            checks[SqlObjClass.TABLES] = new CheckPair(cbTables, cbTablesUF);
            checks[SqlObjClass.TRIGGERS] = new CheckPair(cbTriggers, cbTriggersUF);
            checks[SqlObjClass.USERS] = new CheckPair(cbUsers, cbUsersUF);
            checks[SqlObjClass.VIEWS] = new CheckPair(cbViews, cbViewsUF);
            checks[SqlObjClass.SCHEMAS] = new CheckPair(cbSchema, cbSchemaUF);
            checks[SqlObjClass.XML_SCHEMA_COLLECTION] = new CheckPair(cbXmlSchemaCollection, cbXmlSchemaCollectionUF);
            checks[SqlObjClass.FULLTEXTCATALOG] = new CheckPair(cbFulltextCatalog, cbFulltextCatalogUF);
            checks[SqlObjClass.SYNONYMS] = new CheckPair(cbSynonym, cbSynonymUF);
            checks[SqlObjClass.CREDENTIAL] = new CheckPair(cbCredential, cbCredentialUF);
            checks[SqlObjClass.DDL_TRIGGER] = new CheckPair(cbDDLTrigger, cbDDLTriggerUF);
            checks[SqlObjClass.PARTITION_FUNCTION] = new CheckPair(cbPartitionFunction, cbPartitionFunctionUF);
            checks[SqlObjClass.PARTITION_SCHEME] = new CheckPair(cbPartitionScheme, cbPartitionSchemeUF);
            checks[SqlObjClass.SERVICE] = new CheckPair(cbService, cbServiceUF);
            checks[SqlObjClass.REMOTE_SERVICE_BINDING] = new CheckPair(cbRemoteServiceBindings, cbRemoteServiceBindingsUF);
            checks[SqlObjClass.ROUTE] = new CheckPair(cbRoute, cbRouteUF);
            checks[SqlObjClass.QUEUE] = new CheckPair(cbQueue, cbQueueUF);
            checks[SqlObjClass.MESSAGE_TYPE] = new CheckPair(cbMessageType, cbMessageTypeUF1);
            checks[SqlObjClass.CONTRACT] = new CheckPair(cbContract, cbContractUF);
            checks[SqlObjClass.ASSEMBLY] = new CheckPair(cbAssembly, cbAssemblyUF);
            checks[SqlObjClass.EVENT_NOTIFICATION] = new CheckPair(cbEventNotifications, cbEventNotificationsUF);
            checks[SqlObjClass.FULLTEXT_STOPLIST] = new CheckPair(cbFulltextStoplists, cbFulltextStoplistsUF);
            checks[SqlObjClass.SEARCH_PROPERTY_LIST] = new CheckPair(cbSearchPropertyLists, cbSearchPropertyListsUF);
            checks[SqlObjClass.SEQUENCE] = new CheckPair(cbSequences, cbSequencesUF);

            MakeBitwiseSet();
            if (this.CreateGraphics().DpiX == 120f)
            {
                RelocateControls();
            }
        }

        private void RelocateControls()
        {
            this.cbXmlSchemaCollection.Width += 5;
        }

        public void LoadDefaultOptions()
        {
            SetCheckStateForAll(true, "2000");
            SetCheckUseFilterAll(false, "2000");
            SetCheckStateForAll(true, "2005");
            SetCheckUseFilterAll(false, "2005");
            cbObejctTypesCommon.Checked = true;
        }

        public void SetOptions(SelsaRen.Script.CoreProject.ScriptProject prj)
        {
            project = prj;
        }

        public void LoadOption(SelsaRen.Script.CoreProject.ScriptProject prj)
        {
            loadingState = true;
            foreach (SelsaRen.Common.Scripting.SqlObjClass c in checks.Keys)
            {
                bool b = ((c & prj.CheckedTypes) == c);
                SetChecked(c, b);
                bool bb = ((c & prj.FilteredTypes) == c);
                SetFilter(c, bb);
            }
            CheckInterface();
            MakeBitwiseSet();
            loadingState = false;
        }

        public void SaveOption(SelsaRen.Script.CoreProject.ProjectOptions opts, bool preserveOpts)
        {
            if (project != null && !loadingState)
                SaveOptionsTemplate();
        }

        protected override void SaveOptionsTemplate()
        {
            if (project != null)
            {
                project.CheckedTypes = SqlObjClass.None;
                project.FilteredTypes = SqlObjClass.None;
                foreach (SelsaRen.Common.Scripting.SqlObjClass c in checks.Keys)
                {
                    if (GetChecked(c))
                        project.CheckedTypes |= c;
                    if (GetFilter(c))
                        project.FilteredTypes |= c;
                }
            }
        }

        private void MakeBitwiseSet()
        {
            newBitwiseSet = 0;

            foreach (SqlObjClass key in checks.Keys)
                if (((CheckPair)checks[key]).T.Checked && SupportedInAzure(key))
                    newBitwiseSet += (ulong)key;
        }

        protected override void InterfaceChanged(object sender, System.EventArgs e)
        {
            CheckInterface();
            MakeBitwiseSet();
            base.InterfaceChanged(sender, e);
        }

        private void chk_CheckedChanged(object sender, System.EventArgs e)
        {
            InterfaceChanged(this, new System.EventArgs());
            cbObejctTypesCommon.Checked = All2000Checked();
            cbObejctTypesOther.Checked = All2005Checked();
            cbUseFilterCommon.Checked = All2000UseFilterChecked();
            cbUseFilterOther.Checked = All2005UseFilterChecked();
        }

        private void SetCheckAllStates(CheckEdit chkCheckAll, CheckEdit chkCheckAllFilter, object tag)
        {
            bool all = true, allFilter = true;
            bool anythingChecked = false;
            foreach (CheckPair p in checks.Values)
            {
                if (tag == p.T.Tag)
                {

                    p.F.Enabled = p.T.Checked;

                    anythingChecked |= p.F.Enabled;
                    all &= p.T.Checked;
                    allFilter &= p.F.Checked;
                }
            }
            chkCheckAll.Checked = all;
            chkCheckAllFilter.Checked = allFilter;
            chkCheckAllFilter.Enabled = anythingChecked;
        }

        private void CheckInterface()
        {
            SetCheckAllStates(cbObejctTypesCommon, cbUseFilterCommon, "2000");
            SetCheckAllStates(cbObejctTypesOther, cbUseFilterOther, "2005");
        }

        /// <summary>
        /// Sets all the checkboxes 
        /// </summary>
        /// <param name="b"> true(ALL checked) or false(ALL not checked)</param>
        /// <param name="tag">"2000" or "2005"</param>
        private void SetCheckStateForAll(bool b, object tag)
        {
            foreach (CheckPair p in checks.Values)
            {
                if (p.T.Tag == tag)
                    p.T.Checked = b;
            }

            InterfaceChanged(this, new System.EventArgs());
        }

        /// <summary>
        /// Sets the filter state of all checked types based on the parameter b
        /// </summary>
        private void SetCheckUseFilterAll(bool b, object tag)
        {
            foreach (CheckPair p in checks.Values)
            {
                if (p.T.Checked && p.T.Tag == tag)
                    p.F.Checked = b;
            }
            InterfaceChanged(this, new System.EventArgs());
        }

        private bool All2000Checked()
        {
            bool res = true;
            foreach (CheckPair p in checks.Values)
            {
                if (string.Compare((string)p.T.Tag, "2000") == 0 && p.T.Checked == false)
                    return false;
            }
            return res;
        }


        private bool All2005Checked()
        {
            bool res = true;
            foreach (CheckPair p in checks.Values)
            {
                if (string.Compare((string)p.T.Tag, "2005") == 0 && p.T.Checked == false)
                    return false;
            }
            return res;
        }


        private bool All2000UseFilterChecked()
        {
            bool res = true;
            foreach (CheckPair item in checks.Values)
            {
                if (string.Compare((string)item.T.Tag, "2000") == 0 && item.F.Checked == false)
                    return false;
            }
            return res;
        }


        private bool All2005UseFilterChecked()
        {
            bool res = true;
            foreach (CheckPair item in checks.Values)
            {
                if (string.Compare((string)item.T.Tag, "2005") == 0 && item.F.Checked == false)
                    return false;
            }
            return res;
        }

        private void cbObejctTypesCommon_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckStateForAll(cbObejctTypesCommon.Checked, "2000");
        }

        private void cbUseFilterCommon_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckUseFilterAll(cbUseFilterCommon.Checked, "2000");
        }

        private void cbObejctTypesOther_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckStateForAll(cbObejctTypesOther.Checked, "2005");
        }

        private void cbUseFilterOther_CheckedChanged(object sender, System.EventArgs e)
        {
            SetCheckUseFilterAll(cbUseFilterOther.Checked, "2005");
        }
    }
}
