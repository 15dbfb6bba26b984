namespace SelsaRen.Script.UI.Controls.Script
{
    internal partial class AxGranularity
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private static AxGranularity s_instance;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new DevExpress.Utils.ToolTipController(this.components);
            this.tlpPage = new DevExpress.XtraEditors.PanelControl();
            this.groupControlTop = new DevExpress.XtraEditors.GroupControl();
            this.cmbGranularity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblGranularity = new DevExpress.XtraEditors.LabelControl();
            this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
            this.lblOptions = new DevExpress.XtraEditors.LabelControl();
            this.groupControlDown = new DevExpress.XtraEditors.GroupControl();
            this.tabOutputFile = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabSingle = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.lblExampleTSingle = new DevExpress.XtraEditors.LabelControl();
            this.lblATPSingle = new DevExpress.XtraEditors.LabelControl();
            this.txtPreviewSingle = new DevExpress.XtraEditors.TextEdit();
            this.lblExampleSingle = new DevExpress.XtraEditors.LabelControl();
            this.lblATSingle = new DevExpress.XtraEditors.LabelControl();
            this.lblPreviewSingle = new DevExpress.XtraEditors.LabelControl();
            this.txtFTSingle = new DevExpress.XtraEditors.TextEdit();
            this.lblFTSingle = new DevExpress.XtraEditors.LabelControl();
            this.cbCreateSeparateFileForEachDatabase = new DevExpress.XtraEditors.CheckEdit();
            this.tabIndividual = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.btnMapping = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).BeginInit();
            this.tlpPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTop)).BeginInit();
            this.groupControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGranularity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDown)).BeginInit();
            this.groupControlDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOutputFile)).BeginInit();
            this.tabOutputFile.SuspendLayout();
            this.tabSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewSingle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFTSingle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCreateSeparateFileForEachDatabase.Properties)).BeginInit();
            this.tabIndividual.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPage
            // 
            this.tlpPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpPage.Controls.Add(this.groupControlTop);
            this.tlpPage.Controls.Add(this.groupControlDown);
            this.tlpPage.Location = new System.Drawing.Point(0, 0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.Size = new System.Drawing.Size(729, 326);
            this.tlpPage.TabIndex = 13;
            // 
            // groupControlTop
            // 
            this.groupControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlTop.Controls.Add(this.cmbGranularity);
            this.groupControlTop.Controls.Add(this.cmbEncoding);
            this.groupControlTop.Controls.Add(this.lblGranularity);
            this.groupControlTop.Controls.Add(this.lblEncoding);
            this.groupControlTop.Controls.Add(this.lblOptions);
            this.groupControlTop.Location = new System.Drawing.Point(14, 3);
            this.groupControlTop.Name = "groupControlTop";
            this.groupControlTop.Size = new System.Drawing.Size(710, 90);
            this.groupControlTop.TabIndex = 1;
            // 
            // cmbGranularity
            // 
            this.cmbGranularity.EditValue = "Script all objhects into a single file";
            this.cmbGranularity.Location = new System.Drawing.Point(120, 64);
            this.cmbGranularity.Name = "cmbGranularity";
            this.cmbGranularity.Properties.AutoHeight = false;
            this.cmbGranularity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGranularity.Properties.Items.AddRange(new object[] {
            "Script all objects into a single file",
            "Script each object into an individual file"});
            this.cmbGranularity.Size = new System.Drawing.Size(350, 22);
            this.cmbGranularity.TabIndex = 13;
            this.cmbGranularity.SelectedIndexChanged += new System.EventHandler(this.cmbGranularity_SelectedIndexChanged);
            // 
            // cmbEncoding
            // 
            this.cmbEncoding.Location = new System.Drawing.Point(120, 30);
            this.cmbEncoding.Name = "cmbEncoding";
            this.cmbEncoding.Properties.AutoHeight = false;
            this.cmbEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEncoding.Size = new System.Drawing.Size(350, 22);
            this.cmbEncoding.TabIndex = 12;
            this.cmbEncoding.SelectedIndexChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // lblGranularity
            // 
            this.lblGranularity.Location = new System.Drawing.Point(14, 65);
            this.lblGranularity.Name = "lblGranularity";
            this.lblGranularity.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblGranularity.Size = new System.Drawing.Size(62, 13);
            this.lblGranularity.TabIndex = 11;
            this.lblGranularity.Text = "Granularity:";
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEncoding.Location = new System.Drawing.Point(14, 35);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblEncoding.Size = new System.Drawing.Size(100, 13);
            this.lblEncoding.TabIndex = 10;
            this.lblEncoding.Text = "File encoding:";
            // 
            // lblOptions
            // 
            this.lblOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblOptions.Appearance.Options.UseFont = true;
            this.lblOptions.Location = new System.Drawing.Point(3, 4);
            this.lblOptions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 10);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(55, 19);
            this.lblOptions.TabIndex = 9;
            this.lblOptions.Text = "Options";
            // 
            // groupControlDown
            // 
            this.groupControlDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlDown.Controls.Add(this.tabOutputFile);
            this.groupControlDown.Location = new System.Drawing.Point(14, 92);
            this.groupControlDown.Name = "groupControlDown";
            this.groupControlDown.Size = new System.Drawing.Size(714, 236);
            this.groupControlDown.TabIndex = 0;
            // 
            // tabOutputFile
            // 
            this.tabOutputFile.Controls.Add(this.tabSingle);
            this.tabOutputFile.Controls.Add(this.tabIndividual);
            this.tabOutputFile.Location = new System.Drawing.Point(0, 0);
            this.tabOutputFile.Name = "tabOutputFile";
            this.tabOutputFile.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabSingle,
            this.tabIndividual});
            this.tabOutputFile.RegularSize = new System.Drawing.Size(709, 231);
            this.tabOutputFile.SelectedPage = this.tabSingle;
            this.tabOutputFile.Size = new System.Drawing.Size(709, 231);
            this.tabOutputFile.TabIndex = 5;
            // 
            // tabSingle
            // 
            this.tabSingle.AccessibleName = "Single";
            this.tabSingle.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabSingle.Caption = "Single";
            this.tabSingle.Controls.Add(this.lblExampleTSingle);
            this.tabSingle.Controls.Add(this.lblATPSingle);
            this.tabSingle.Controls.Add(this.txtPreviewSingle);
            this.tabSingle.Controls.Add(this.lblExampleSingle);
            this.tabSingle.Controls.Add(this.lblATSingle);
            this.tabSingle.Controls.Add(this.lblPreviewSingle);
            this.tabSingle.Controls.Add(this.txtFTSingle);
            this.tabSingle.Controls.Add(this.lblFTSingle);
            this.tabSingle.Controls.Add(this.cbCreateSeparateFileForEachDatabase);
            this.tabSingle.Name = "tabSingle";
            this.tabSingle.Size = new System.Drawing.Size(705, 202);
            // 
            // lblExampleTSingle
            // 
            this.lblExampleTSingle.Appearance.Options.UseTextOptions = true;
            this.lblExampleTSingle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblExampleTSingle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblExampleTSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExampleTSingle.Location = new System.Drawing.Point(97, 114);
            this.lblExampleTSingle.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblExampleTSingle.Name = "lblExampleTSingle";
            this.lblExampleTSingle.Size = new System.Drawing.Size(610, 24);
            this.lblExampleTSingle.TabIndex = 3;
            this.lblExampleTSingle.Text = "%Server%_%Database%_%Date%";
            // 
            // lblATPSingle
            // 
            this.lblATPSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblATPSingle.Location = new System.Drawing.Point(97, 85);
            this.lblATPSingle.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblATPSingle.Name = "lblATPSingle";
            this.lblATPSingle.Size = new System.Drawing.Size(610, 29);
            this.lblATPSingle.TabIndex = 1;
            this.lblATPSingle.Text = "%Server%, %Database%, %MajorVersion%, %MinorVersion%, %Build%, %Date%, %Time24%, " +
    "%Mode%";
            // 
            // txtPreviewSingle
            // 
            this.txtPreviewSingle.Location = new System.Drawing.Point(97, 60);
            this.txtPreviewSingle.Name = "txtPreviewSingle";
            this.txtPreviewSingle.Properties.AutoHeight = false;
            this.txtPreviewSingle.Properties.ReadOnly = true;
            this.txtPreviewSingle.Size = new System.Drawing.Size(511, 22);
            this.txtPreviewSingle.TabIndex = 11;
            this.txtPreviewSingle.TabStop = false;
            // 
            // lblExampleSingle
            // 
            this.lblExampleSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExampleSingle.Location = new System.Drawing.Point(0, 114);
            this.lblExampleSingle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblExampleSingle.Name = "lblExampleSingle";
            this.lblExampleSingle.Size = new System.Drawing.Size(121, 24);
            this.lblExampleSingle.TabIndex = 2;
            this.lblExampleSingle.Text = "Example:";
            // 
            // lblATSingle
            // 
            this.lblATSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblATSingle.Location = new System.Drawing.Point(0, 85);
            this.lblATSingle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblATSingle.Name = "lblATSingle";
            this.lblATSingle.Size = new System.Drawing.Size(121, 29);
            this.lblATSingle.TabIndex = 0;
            this.lblATSingle.Text = "Accepted tags:";
            // 
            // lblPreviewSingle
            // 
            this.lblPreviewSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPreviewSingle.Location = new System.Drawing.Point(0, 57);
            this.lblPreviewSingle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblPreviewSingle.Name = "lblPreviewSingle";
            this.lblPreviewSingle.Size = new System.Drawing.Size(121, 28);
            this.lblPreviewSingle.TabIndex = 10;
            this.lblPreviewSingle.Text = "Preview:";
            // 
            // txtFTSingle
            // 
            this.txtFTSingle.Location = new System.Drawing.Point(97, 33);
            this.txtFTSingle.Name = "txtFTSingle";
            this.txtFTSingle.Properties.AutoHeight = false;
            this.txtFTSingle.Size = new System.Drawing.Size(511, 22);
            this.txtFTSingle.TabIndex = 9;
            this.txtFTSingle.TextChanged += new System.EventHandler(this.InterfaceChanged);
            this.txtFTSingle.Click += new System.EventHandler(this.txtFTSingle_Click);
            this.txtFTSingle.DoubleClick += new System.EventHandler(this.txtFTSingle_DoubleClick);
            this.txtFTSingle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.edtFtMulti_MouseUp);
            // 
            // lblFTSingle
            // 
            this.lblFTSingle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblFTSingle.Location = new System.Drawing.Point(0, 29);
            this.lblFTSingle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblFTSingle.Name = "lblFTSingle";
            this.lblFTSingle.Size = new System.Drawing.Size(121, 28);
            this.lblFTSingle.TabIndex = 8;
            this.lblFTSingle.Text = "Filename template:";
            // 
            // cbCreateSeparateFileForEachDatabase
            // 
            this.cbCreateSeparateFileForEachDatabase.Location = new System.Drawing.Point(4, 8);
            this.cbCreateSeparateFileForEachDatabase.Name = "cbCreateSeparateFileForEachDatabase";
            this.cbCreateSeparateFileForEachDatabase.Properties.AllowFocused = false;
            this.cbCreateSeparateFileForEachDatabase.Properties.AutoHeight = false;
            this.cbCreateSeparateFileForEachDatabase.Properties.Caption = "Create separate file for each database";
            this.cbCreateSeparateFileForEachDatabase.Size = new System.Drawing.Size(221, 20);
            this.cbCreateSeparateFileForEachDatabase.TabIndex = 7;
            // 
            // tabIndividual
            // 
            this.tabIndividual.AccessibleName = "Individual";
            this.tabIndividual.BackgroundPadding = new System.Windows.Forms.Padding(0);
            this.tabIndividual.Caption = "Individual";
            this.tabIndividual.Controls.Add(this.btnMapping);
            this.tabIndividual.Name = "tabIndividual";
            this.tabIndividual.Size = new System.Drawing.Size(707, 202);
            // 
            // btnMapping
            // 
            this.btnMapping.Location = new System.Drawing.Point(5, 22);
            this.btnMapping.Name = "btnMapping";
            this.btnMapping.Size = new System.Drawing.Size(190, 23);
            this.btnMapping.TabIndex = 0;
            this.btnMapping.Text = "Configure mappings";
            this.btnMapping.Click += new System.EventHandler(this.btnMapping_Click);
            // 
            // AxGranularity
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpPage);
            this.Name = "AxGranularity";
            this.Size = new System.Drawing.Size(729, 326);
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).EndInit();
            this.tlpPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTop)).EndInit();
            this.groupControlTop.ResumeLayout(false);
            this.groupControlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGranularity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDown)).EndInit();
            this.groupControlDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabOutputFile)).EndInit();
            this.tabOutputFile.ResumeLayout(false);
            this.tabSingle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPreviewSingle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFTSingle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCreateSeparateFileForEachDatabase.Properties)).EndInit();
            this.tabIndividual.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ToolTipController toolTip;
        private DevExpress.XtraEditors.PanelControl tlpPage;
        private DevExpress.XtraEditors.GroupControl groupControlTop;
        private DevExpress.XtraEditors.GroupControl groupControlDown;
        private DevExpress.XtraEditors.LabelControl lblGranularity;
        private DevExpress.XtraEditors.LabelControl lblEncoding;
        private DevExpress.XtraEditors.LabelControl lblOptions;
        private DevExpress.XtraBars.Navigation.TabPane tabOutputFile;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabSingle;
        private DevExpress.XtraEditors.LabelControl lblExampleTSingle;
        private DevExpress.XtraEditors.LabelControl lblATPSingle;
        private DevExpress.XtraEditors.TextEdit txtPreviewSingle;
        private DevExpress.XtraEditors.LabelControl lblExampleSingle;
        private DevExpress.XtraEditors.LabelControl lblATSingle;
        private DevExpress.XtraEditors.LabelControl lblPreviewSingle;
        private DevExpress.XtraEditors.TextEdit txtFTSingle;
        private DevExpress.XtraEditors.LabelControl lblFTSingle;
        private DevExpress.XtraEditors.CheckEdit cbCreateSeparateFileForEachDatabase;
        private DevExpress.XtraBars.Navigation.TabNavigationPage tabIndividual;
        private DevExpress.XtraEditors.SimpleButton btnMapping;
        private DevExpress.XtraEditors.ComboBoxEdit cmbGranularity;
        private DevExpress.XtraEditors.ComboBoxEdit cmbEncoding;
    }
}
