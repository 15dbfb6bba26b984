namespace SelsaRen.Script.UI.Controls
{
    partial class AxPackDatabaseProperties
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
                          
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelsaRen.Script.UI.Controls.AxPackDatabaseProperties));
            this.tlpPage = new DevExpress.XtraEditors.PanelControl();
            this.tlpMainDbProp = new DevExpress.XtraEditors.GroupControl();
            this.txtDBSize = new DevExpress.XtraEditors.SpinEdit();
            this.axInfoTipDatabaseSize = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipCompatibility = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipRecoveryMode = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipCollation = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipLogDirectory = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipDatabaseDirectory = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.axInfoTipDatabase = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.cmbCompatibilityMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCompatibility = new DevExpress.XtraEditors.LabelControl();
            this.cmbSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbRecovery = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSize = new DevExpress.XtraEditors.LabelControl();
            this.lblRecovery = new DevExpress.XtraEditors.LabelControl();
            this.cmbCollation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCollation = new DevExpress.XtraEditors.LabelControl();
            this.cmbLogDir = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblLogDir = new DevExpress.XtraEditors.LabelControl();
            this.cmbDBDir = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDbDir = new DevExpress.XtraEditors.LabelControl();
            this.cmbDbs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDbs = new DevExpress.XtraEditors.LabelControl();
            this.tlpIndicateDb = new DevExpress.XtraEditors.GroupControl();
            this.axInfoTipVisualStudio = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.cmbVSVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblVSVersion = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).BeginInit();
            this.tlpPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlpMainDbProp)).BeginInit();
            this.tlpMainDbProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDBSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompatibilityMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRecovery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCollation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLogDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDBDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDbs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpIndicateDb)).BeginInit();
            this.tlpIndicateDb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVSVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpPage
            // 
            this.tlpPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpPage.Controls.Add(this.tlpMainDbProp);
            this.tlpPage.Controls.Add(this.tlpIndicateDb);
            this.tlpPage.Location = new System.Drawing.Point(0, 0);
            this.tlpPage.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.Size = new System.Drawing.Size(428, 229);
            this.tlpPage.TabIndex = 0;
            // 
            // tlpMainDbProp
            // 
            this.tlpMainDbProp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpMainDbProp.Controls.Add(this.txtDBSize);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipDatabaseSize);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipCompatibility);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipRecoveryMode);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipCollation);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipLogDirectory);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipDatabaseDirectory);
            this.tlpMainDbProp.Controls.Add(this.axInfoTipDatabase);
            this.tlpMainDbProp.Controls.Add(this.cmbCompatibilityMode);
            this.tlpMainDbProp.Controls.Add(this.lblCompatibility);
            this.tlpMainDbProp.Controls.Add(this.cmbSize);
            this.tlpMainDbProp.Controls.Add(this.cmbRecovery);
            this.tlpMainDbProp.Controls.Add(this.lblSize);
            this.tlpMainDbProp.Controls.Add(this.lblRecovery);
            this.tlpMainDbProp.Controls.Add(this.cmbCollation);
            this.tlpMainDbProp.Controls.Add(this.lblCollation);
            this.tlpMainDbProp.Controls.Add(this.cmbLogDir);
            this.tlpMainDbProp.Controls.Add(this.lblLogDir);
            this.tlpMainDbProp.Controls.Add(this.cmbDBDir);
            this.tlpMainDbProp.Controls.Add(this.lblDbDir);
            this.tlpMainDbProp.Controls.Add(this.cmbDbs);
            this.tlpMainDbProp.Controls.Add(this.lblDbs);
            this.tlpMainDbProp.Location = new System.Drawing.Point(0, 25);
            this.tlpMainDbProp.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMainDbProp.Name = "tlpMainDbProp";
            this.tlpMainDbProp.Size = new System.Drawing.Size(416, 200);
            this.tlpMainDbProp.TabIndex = 2;
            this.tlpMainDbProp.Text = "groupControl1";
            // 
            // txtDBSize
            // 
            this.txtDBSize.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDBSize.Location = new System.Drawing.Point(104, 172);
            this.txtDBSize.Margin = new System.Windows.Forms.Padding(0);
            this.txtDBSize.Name = "txtDBSize";
            this.txtDBSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDBSize.Properties.MinValue = ((decimal)(0));
            this.txtDBSize.Properties.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDBSize.Size = new System.Drawing.Size(65, 20);
            this.txtDBSize.TabIndex = 144;
            this.txtDBSize.EditValueChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // axInfoTipDatabaseSize
            // 
            this.axInfoTipDatabaseSize.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipDatabaseSize.Description = "";
            this.axInfoTipDatabaseSize.HeaderText = "";
            this.axInfoTipDatabaseSize.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipDatabaseSize.Icon")));
            this.axInfoTipDatabaseSize.Location = new System.Drawing.Point(241, 174);
            this.axInfoTipDatabaseSize.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabaseSize.Name = "axInfoTipDatabaseSize";
            this.axInfoTipDatabaseSize.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabaseSize.TabIndex = 143;
            this.axInfoTipDatabaseSize.TabStop = false;
            this.axInfoTipDatabaseSize.TooltipText = null;
            this.axInfoTipDatabaseSize.TooltipTitle = null;
            // 
            // axInfoTipCompatibility
            // 
            this.axInfoTipCompatibility.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipCompatibility.Description = "";
            this.axInfoTipCompatibility.HeaderText = "";
            this.axInfoTipCompatibility.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipCompatibility.Icon")));
            this.axInfoTipCompatibility.Location = new System.Drawing.Point(397, 149);
            this.axInfoTipCompatibility.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipCompatibility.Name = "axInfoTipCompatibility";
            this.axInfoTipCompatibility.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipCompatibility.TabIndex = 142;
            this.axInfoTipCompatibility.TabStop = false;
            this.axInfoTipCompatibility.TooltipText = null;
            this.axInfoTipCompatibility.TooltipTitle = null;
            // 
            // axInfoTipRecoveryMode
            // 
            this.axInfoTipRecoveryMode.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipRecoveryMode.Description = "";
            this.axInfoTipRecoveryMode.HeaderText = "";
            this.axInfoTipRecoveryMode.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipRecoveryMode.Icon")));
            this.axInfoTipRecoveryMode.Location = new System.Drawing.Point(397, 121);
            this.axInfoTipRecoveryMode.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipRecoveryMode.Name = "axInfoTipRecoveryMode";
            this.axInfoTipRecoveryMode.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipRecoveryMode.TabIndex = 141;
            this.axInfoTipRecoveryMode.TabStop = false;
            this.axInfoTipRecoveryMode.TooltipText = null;
            this.axInfoTipRecoveryMode.TooltipTitle = null;
            // 
            // axInfoTipCollation
            // 
            this.axInfoTipCollation.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipCollation.Description = "";
            this.axInfoTipCollation.HeaderText = "";
            this.axInfoTipCollation.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipCollation.Icon")));
            this.axInfoTipCollation.Location = new System.Drawing.Point(397, 92);
            this.axInfoTipCollation.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipCollation.Name = "axInfoTipCollation";
            this.axInfoTipCollation.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipCollation.TabIndex = 140;
            this.axInfoTipCollation.TabStop = false;
            this.axInfoTipCollation.TooltipText = null;
            this.axInfoTipCollation.TooltipTitle = null;
            // 
            // axInfoTipLogDirectory
            // 
            this.axInfoTipLogDirectory.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipLogDirectory.Description = "";
            this.axInfoTipLogDirectory.HeaderText = "";
            this.axInfoTipLogDirectory.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipLogDirectory.Icon")));
            this.axInfoTipLogDirectory.Location = new System.Drawing.Point(397, 65);
            this.axInfoTipLogDirectory.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipLogDirectory.Name = "axInfoTipLogDirectory";
            this.axInfoTipLogDirectory.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipLogDirectory.TabIndex = 139;
            this.axInfoTipLogDirectory.TabStop = false;
            this.axInfoTipLogDirectory.TooltipText = null;
            this.axInfoTipLogDirectory.TooltipTitle = null;
            // 
            // axInfoTipDatabaseDirectory
            // 
            this.axInfoTipDatabaseDirectory.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipDatabaseDirectory.Description = "";
            this.axInfoTipDatabaseDirectory.HeaderText = "";
            this.axInfoTipDatabaseDirectory.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipDatabaseDirectory.Icon")));
            this.axInfoTipDatabaseDirectory.Location = new System.Drawing.Point(397, 37);
            this.axInfoTipDatabaseDirectory.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabaseDirectory.Name = "axInfoTipDatabaseDirectory";
            this.axInfoTipDatabaseDirectory.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabaseDirectory.TabIndex = 138;
            this.axInfoTipDatabaseDirectory.TabStop = false;
            this.axInfoTipDatabaseDirectory.TooltipText = null;
            this.axInfoTipDatabaseDirectory.TooltipTitle = null;
            // 
            // axInfoTipDatabase
            // 
            this.axInfoTipDatabase.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipDatabase.Description = "";
            this.axInfoTipDatabase.HeaderText = "";
            this.axInfoTipDatabase.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipDatabase.Icon")));
            this.axInfoTipDatabase.Location = new System.Drawing.Point(397, 9);
            this.axInfoTipDatabase.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabase.Name = "axInfoTipDatabase";
            this.axInfoTipDatabase.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipDatabase.TabIndex = 137;
            this.axInfoTipDatabase.TabStop = false;
            this.axInfoTipDatabase.TooltipText = null;
            this.axInfoTipDatabase.TooltipTitle = null;
            // 
            // cmbCompatibilityMode
            // 
            this.cmbCompatibilityMode.Location = new System.Drawing.Point(104, 146);
            this.cmbCompatibilityMode.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.cmbCompatibilityMode.Name = "cmbCompatibilityMode";
            this.cmbCompatibilityMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompatibilityMode.Properties.Items.AddRange(new object[] {
            "SQL 2005",
            "SQL 2008",
            "SQL 2012",
            "SQL 2014",
            "SQL 2016",
            "SQL 2017",
            "SQL 2019"});
            this.cmbCompatibilityMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCompatibilityMode.Size = new System.Drawing.Size(287, 20);
            this.cmbCompatibilityMode.TabIndex = 136;
            this.cmbCompatibilityMode.SelectedValueChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // lblCompatibility
            // 
            this.lblCompatibility.Location = new System.Drawing.Point(2, 149);
            this.lblCompatibility.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompatibility.Name = "lblCompatibility";
            this.lblCompatibility.Size = new System.Drawing.Size(94, 13);
            this.lblCompatibility.TabIndex = 135;
            this.lblCompatibility.Text = "Compatibility mode:";
            // 
            // cmbSize
            // 
            this.cmbSize.Location = new System.Drawing.Point(178, 172);
            this.cmbSize.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.cmbSize.Name = "cmbSize";
            this.cmbSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSize.Properties.Items.AddRange(new object[] {
            "KB",
            "MB",
            "GB"});
            this.cmbSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSize.Size = new System.Drawing.Size(60, 20);
            this.cmbSize.TabIndex = 134;
            this.cmbSize.SelectedValueChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // cmbRecovery
            // 
            this.cmbRecovery.Location = new System.Drawing.Point(104, 118);
            this.cmbRecovery.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cmbRecovery.Name = "cmbRecovery";
            this.cmbRecovery.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRecovery.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbRecovery.Size = new System.Drawing.Size(287, 20);
            this.cmbRecovery.TabIndex = 131;
            this.cmbRecovery.SelectedValueChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(2, 177);
            this.lblSize.Margin = new System.Windows.Forms.Padding(0);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(23, 13);
            this.lblSize.TabIndex = 130;
            this.lblSize.Text = "Size:";
            // 
            // lblRecovery
            // 
            this.lblRecovery.Location = new System.Drawing.Point(2, 121);
            this.lblRecovery.Margin = new System.Windows.Forms.Padding(0);
            this.lblRecovery.Name = "lblRecovery";
            this.lblRecovery.Size = new System.Drawing.Size(81, 13);
            this.lblRecovery.TabIndex = 129;
            this.lblRecovery.Text = "Recovery model:";
            // 
            // cmbCollation
            // 
            this.cmbCollation.Location = new System.Drawing.Point(104, 89);
            this.cmbCollation.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cmbCollation.Name = "cmbCollation";
            this.cmbCollation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCollation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCollation.Size = new System.Drawing.Size(287, 20);
            this.cmbCollation.TabIndex = 127;
            this.cmbCollation.SelectedValueChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // lblCollation
            // 
            this.lblCollation.Location = new System.Drawing.Point(2, 93);
            this.lblCollation.Margin = new System.Windows.Forms.Padding(0);
            this.lblCollation.Name = "lblCollation";
            this.lblCollation.Size = new System.Drawing.Size(45, 13);
            this.lblCollation.TabIndex = 126;
            this.lblCollation.Text = "Collation:";
            // 
            // cmbLogDir
            // 
            this.cmbLogDir.Location = new System.Drawing.Point(104, 62);
            this.cmbLogDir.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cmbLogDir.Name = "cmbLogDir";
            this.cmbLogDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLogDir.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLogDir.Size = new System.Drawing.Size(287, 20);
            this.cmbLogDir.TabIndex = 124;
            this.cmbLogDir.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
            this.cmbLogDir.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmb_EditValueChanging);
            // 
            // lblLogDir
            // 
            this.lblLogDir.Location = new System.Drawing.Point(2, 65);
            this.lblLogDir.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogDir.Name = "lblLogDir";
            this.lblLogDir.Size = new System.Drawing.Size(67, 13);
            this.lblLogDir.TabIndex = 123;
            this.lblLogDir.Text = "Log directory:";
            // 
            // cmbDBDir
            // 
            this.cmbDBDir.Location = new System.Drawing.Point(104, 34);
            this.cmbDBDir.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cmbDBDir.Name = "cmbDBDir";
            this.cmbDBDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDBDir.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDBDir.Size = new System.Drawing.Size(287, 20);
            this.cmbDBDir.TabIndex = 121;
            this.cmbDBDir.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
            this.cmbDBDir.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cmb_EditValueChanging);
            // 
            // lblDbDir
            // 
            this.lblDbDir.Location = new System.Drawing.Point(2, 37);
            this.lblDbDir.Margin = new System.Windows.Forms.Padding(0);
            this.lblDbDir.Name = "lblDbDir";
            this.lblDbDir.Size = new System.Drawing.Size(48, 13);
            this.lblDbDir.TabIndex = 120;
            this.lblDbDir.Text = "Directory:";
            // 
            // cmbDbs
            // 
            this.cmbDbs.Location = new System.Drawing.Point(104, 6);
            this.cmbDbs.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.cmbDbs.Name = "cmbDbs";
            this.cmbDbs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDbs.Size = new System.Drawing.Size(287, 20);
            this.cmbDbs.TabIndex = 118;
            this.cmbDbs.SelectedIndexChanged += new System.EventHandler(this.cmbDbs_SelectedIndexChanged);
            // 
            // lblDbs
            // 
            this.lblDbs.Location = new System.Drawing.Point(2, 9);
            this.lblDbs.Margin = new System.Windows.Forms.Padding(0);
            this.lblDbs.Name = "lblDbs";
            this.lblDbs.Size = new System.Drawing.Size(79, 13);
            this.lblDbs.TabIndex = 117;
            this.lblDbs.Text = "Database name:";
            // 
            // tlpIndicateDb
            // 
            this.tlpIndicateDb.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpIndicateDb.Controls.Add(this.axInfoTipVisualStudio);
            this.tlpIndicateDb.Controls.Add(this.cmbVSVersion);
            this.tlpIndicateDb.Controls.Add(this.lblVSVersion);
            this.tlpIndicateDb.Location = new System.Drawing.Point(0, 0);
            this.tlpIndicateDb.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIndicateDb.Name = "tlpIndicateDb";
            this.tlpIndicateDb.Size = new System.Drawing.Size(416, 27);
            this.tlpIndicateDb.TabIndex = 0;
            // 
            // axInfoTipVisualStudio
            // 
            this.axInfoTipVisualStudio.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipVisualStudio.Description = "";
            this.axInfoTipVisualStudio.HeaderText = "";
            this.axInfoTipVisualStudio.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipVisualStudio.Icon")));
            this.axInfoTipVisualStudio.Location = new System.Drawing.Point(230, 4);
            this.axInfoTipVisualStudio.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipVisualStudio.Name = "axInfoTipVisualStudio";
            this.axInfoTipVisualStudio.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipVisualStudio.TabIndex = 113;
            this.axInfoTipVisualStudio.TabStop = false;
            this.axInfoTipVisualStudio.TooltipText = null;
            this.axInfoTipVisualStudio.TooltipTitle = null;
            // 
            // cmbVSVersion
            // 
            this.cmbVSVersion.Location = new System.Drawing.Point(143, 3);
            this.cmbVSVersion.Margin = new System.Windows.Forms.Padding(10, 3, 0, 0);
            this.cmbVSVersion.Name = "cmbVSVersion";
            this.cmbVSVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVSVersion.Properties.Items.AddRange(new object[] {
            "2005",
            "2008",
            "2010",
            "2012",
            "2013",
            "2015",
            "2017",
            "2019"});
            this.cmbVSVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbVSVersion.Size = new System.Drawing.Size(83, 20);
            this.cmbVSVersion.TabIndex = 112;
            this.cmbVSVersion.SelectedIndexChanged += new System.EventHandler(this.cmbVSVersion_SelectedIndexChanged);
            // 
            // lblVSVersion
            // 
            this.lblVSVersion.Location = new System.Drawing.Point(2, 6);
            this.lblVSVersion.Margin = new System.Windows.Forms.Padding(0);
            this.lblVSVersion.Name = "lblVSVersion";
            this.lblVSVersion.Size = new System.Drawing.Size(134, 13);
            this.lblVSVersion.TabIndex = 109;
            this.lblVSVersion.Text = "Select Visual Studio version:";
            // 
            // AxPackDatabaseProperties
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpPage);
            this.Name = "AxPackDatabaseProperties";
            this.Size = new System.Drawing.Size(428, 332);
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).EndInit();
            this.tlpPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlpMainDbProp)).EndInit();
            this.tlpMainDbProp.ResumeLayout(false);
            this.tlpMainDbProp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDBSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompatibilityMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRecovery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCollation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLogDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDBDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDbs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpIndicateDb)).EndInit();
            this.tlpIndicateDb.ResumeLayout(false);
            this.tlpIndicateDb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVSVersion.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl tlpPage;
        private DevExpress.XtraEditors.GroupControl tlpIndicateDb;
        private DevExpress.XtraEditors.LabelControl lblVSVersion;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVSVersion;
        private DevExpress.XtraEditors.GroupControl tlpMainDbProp;
        private DevExpress.XtraEditors.LabelControl lblDbs;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDbs; 
        private DevExpress.XtraEditors.ComboBoxEdit cmbDBDir;
        private DevExpress.XtraEditors.LabelControl lblDbDir;
        private DevExpress.XtraEditors.LabelControl lblLogDir;
        private DevExpress.XtraEditors.ComboBoxEdit cmbLogDir;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCollation;
        private DevExpress.XtraEditors.LabelControl lblCollation;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRecovery;
        private DevExpress.XtraEditors.LabelControl lblSize;
        private DevExpress.XtraEditors.LabelControl lblRecovery;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSize;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCompatibilityMode;
        private DevExpress.XtraEditors.LabelControl lblCompatibility;
        private axInfoTip axInfoTipCompatibility;
        private axInfoTip axInfoTipRecoveryMode;
        private axInfoTip axInfoTipCollation;
        private axInfoTip axInfoTipLogDirectory;
        private axInfoTip axInfoTipDatabaseDirectory;
        private axInfoTip axInfoTipDatabase;
        private axInfoTip axInfoTipDatabaseSize;
        private DevExpress.XtraEditors.SpinEdit txtDBSize;
        private axInfoTip axInfoTipVisualStudio;
    }
}
