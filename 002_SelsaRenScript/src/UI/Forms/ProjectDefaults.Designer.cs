namespace SelsaRen.Script.UI.Forms
{
    partial class ProjectDefaults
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnDefault = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elStructureScript = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elDataScript = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elScriptFormatting = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elPackage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elFolderMapping = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.frameDefaults = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.pageStructureScript = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.projectStructureOptions = new SelsaRen.Script.UI.Controls.ProjectStructureOptions();
            this.pageDataScript = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.projectDataOptions = new SelsaRen.Script.UI.Controls.ProjectDataOptions();
            this.pageScriptFormatting = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.projectScriptFormattingOptions = new SelsaRen.Script.UI.Controls.ProjectScriptFormattingOptions();
            this.pagePackage = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.projectPackageOptions = new SelsaRen.Script.UI.Controls.ProjectPackageOptions();
            this.pageFolderMapping = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.projectFolderMapping = new SelsaRen.Common.SourceControl.UI.Controls.MapFolders();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameDefaults)).BeginInit();
            this.frameDefaults.SuspendLayout();
            this.pageStructureScript.SuspendLayout();
            this.pageDataScript.SuspendLayout();
            this.pageScriptFormatting.SuspendLayout();
            this.pagePackage.SuspendLayout();
            this.pageFolderMapping.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 9;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel.Controls.Add(this.btnDefault, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.btnCancel, 7, 1);
            this.tableLayoutPanel.Controls.Add(this.btnOK, 5, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 603);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(820, 46);
            this.tableLayoutPanel.TabIndex = 201;
            // 
            // btnDefault
            // 
            this.btnDefault.AllowFocus = false;
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDefault.Location = new System.Drawing.Point(6, 13);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDefault.Size = new System.Drawing.Size(75, 25);
            this.btnDefault.TabIndex = 7;
            this.btnDefault.Text = "Defaults";
            this.btnDefault.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowFocus = false;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(739, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AllowFocus = false;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(650, 13);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // accordionControl1
            // 
            this.accordionControl1.AllowItemSelection = true;
            this.accordionControl1.AnimationType = DevExpress.XtraBars.Navigation.AnimationType.Default;
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement1});
            this.accordionControl1.Location = new System.Drawing.Point(0, 0);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
            this.accordionControl1.ShowToolTips = false;
            this.accordionControl1.Size = new System.Drawing.Size(140, 603);
            this.accordionControl1.TabIndex = 202;
            this.accordionControl1.Text = "accordionControl1";
            this.accordionControl1.SelectedElementChanged += new DevExpress.XtraBars.Navigation.SelectedElementChangedEventHandler(this.accordionControl1_SelectedElementChanged);
            // 
            // accordionControlElement1
            // 
            this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.elStructureScript,
            this.elDataScript,
            this.elScriptFormatting,
            this.elPackage,
            this.elFolderMapping});
            this.accordionControlElement1.Expanded = true;
            this.accordionControlElement1.HeaderVisible = false;
            this.accordionControlElement1.Name = "accordionControlElement1";
            this.accordionControlElement1.Text = "Element1";
            // 
            // elStructureScript
            // 
            this.elStructureScript.Name = "elStructureScript";
            this.elStructureScript.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elStructureScript.Text = "Structure";
            // 
            // elDataScript
            // 
            this.elDataScript.Name = "elDataScript";
            this.elDataScript.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elDataScript.Text = "Data";
            // 
            // elScriptFormatting
            // 
            this.elScriptFormatting.Name = "elScriptFormatting";
            this.elScriptFormatting.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elScriptFormatting.Text = "Script formatting";
            // 
            // elPackage
            // 
            this.elPackage.Name = "elPackage";
            this.elPackage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elPackage.Text = "Package";
            // 
            // elFolderMapping
            // 
            this.elFolderMapping.Name = "elFolderMapping";
            this.elFolderMapping.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elFolderMapping.Text = "Folder mapping";
            // 
            // frameDefaults
            // 
            this.frameDefaults.Controls.Add(this.pageStructureScript);
            this.frameDefaults.Controls.Add(this.pageDataScript);
            this.frameDefaults.Controls.Add(this.pageScriptFormatting);
            this.frameDefaults.Controls.Add(this.pagePackage);
            this.frameDefaults.Controls.Add(this.pageFolderMapping);
            this.frameDefaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameDefaults.Location = new System.Drawing.Point(140, 0);
            this.frameDefaults.Name = "frameDefaults";
            this.frameDefaults.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.pageStructureScript,
            this.pageDataScript,
            this.pageScriptFormatting,
            this.pagePackage,
            this.pageFolderMapping});
            this.frameDefaults.SelectedPage = this.pageStructureScript;
            this.frameDefaults.Size = new System.Drawing.Size(680, 603);
            this.frameDefaults.TabIndex = 203;
            this.frameDefaults.Text = "navigationFrame1";
            this.frameDefaults.TransitionAnimationProperties.FrameCount = 0;
            this.frameDefaults.TransitionAnimationProperties.FrameInterval = 0;
            this.frameDefaults.TransitionType = DevExpress.Utils.Animation.Transitions.Shape;
            // 
            // pageStructureScript
            // 
            this.pageStructureScript.Caption = "pageStructureScript";
            this.pageStructureScript.Controls.Add(this.projectStructureOptions);
            this.pageStructureScript.Name = "pageStructureScript";
            this.pageStructureScript.Size = new System.Drawing.Size(680, 603);
            // 
            // projectStructureOptions
            // 
            this.projectStructureOptions.AutoScroll = true;
            this.projectStructureOptions.Location = new System.Drawing.Point(0, 0);
            this.projectStructureOptions.Margin = new System.Windows.Forms.Padding(0);
            this.projectStructureOptions.Name = "projectStructureOptions";
            this.projectStructureOptions.Options = null;
            this.projectStructureOptions.Size = new System.Drawing.Size(680, 603);
            this.projectStructureOptions.TabIndex = 0;
            // 
            // pageDataScript
            // 
            this.pageDataScript.Caption = "pageDataScript";
            this.pageDataScript.Controls.Add(this.projectDataOptions);
            this.pageDataScript.Name = "pageDataScript";
            this.pageDataScript.Size = new System.Drawing.Size(680, 603);
            // 
            // projectDataOptions
            // 
            this.projectDataOptions.AutoScroll = true;
            this.projectDataOptions.Location = new System.Drawing.Point(0, 0);
            this.projectDataOptions.Margin = new System.Windows.Forms.Padding(0);
            this.projectDataOptions.MaximumSize = new System.Drawing.Size(400, 490);
            this.projectDataOptions.MinimumSize = new System.Drawing.Size(400, 490);
            this.projectDataOptions.Name = "projectDataOptions";
            this.projectDataOptions.Options = null;
            this.projectDataOptions.Size = new System.Drawing.Size(400, 490);
            this.projectDataOptions.TabIndex = 0;
            // 
            // pageScriptFormatting
            // 
            this.pageScriptFormatting.Caption = "pageScriptFormatting";
            this.pageScriptFormatting.Controls.Add(this.projectScriptFormattingOptions);
            this.pageScriptFormatting.Name = "pageScriptFormatting";
            this.pageScriptFormatting.Size = new System.Drawing.Size(680, 603);
            // 
            // projectScriptFormattingOptions
            // 
            this.projectScriptFormattingOptions.AutoScroll = true;
            this.projectScriptFormattingOptions.Location = new System.Drawing.Point(0, 0);
            this.projectScriptFormattingOptions.Margin = new System.Windows.Forms.Padding(0);
            this.projectScriptFormattingOptions.MaximumSize = new System.Drawing.Size(475, 458);
            this.projectScriptFormattingOptions.MinimumSize = new System.Drawing.Size(475, 458);
            this.projectScriptFormattingOptions.Name = "projectScriptFormattingOptions";
            this.projectScriptFormattingOptions.Options = null;
            this.projectScriptFormattingOptions.Size = new System.Drawing.Size(475, 458);
            this.projectScriptFormattingOptions.TabIndex = 0;
            // 
            // pagePackage
            // 
            this.pagePackage.Caption = "pagePackage";
            this.pagePackage.Controls.Add(this.projectPackageOptions);
            this.pagePackage.Name = "pagePackage";
            this.pagePackage.Size = new System.Drawing.Size(680, 603);
            // 
            // projectPackageOptions
            // 
            this.projectPackageOptions.AutoScroll = true;
            this.projectPackageOptions.Location = new System.Drawing.Point(0, 0);
            this.projectPackageOptions.Name = "projectPackageOptions";
            this.projectPackageOptions.Options = null;
            this.projectPackageOptions.Size = new System.Drawing.Size(680, 603);
            this.projectPackageOptions.TabIndex = 0;
            // 
            // pageFolderMapping
            // 
            this.pageFolderMapping.Caption = "pageFolderMapping";
            this.pageFolderMapping.Controls.Add(this.projectFolderMapping);
            this.pageFolderMapping.Name = "pageFolderMapping";
            this.pageFolderMapping.Size = new System.Drawing.Size(680, 603);
            // 
            // projectFolderMapping
            // 
            this.projectFolderMapping.AutoScroll = true;
            this.projectFolderMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectFolderMapping.Location = new System.Drawing.Point(0, 0);
            this.projectFolderMapping.Margin = new System.Windows.Forms.Padding(0);
            this.projectFolderMapping.Name = "projectFolderMapping";
            this.projectFolderMapping.Size = new System.Drawing.Size(680, 603);
            this.projectFolderMapping.TabIndex = 56;
            // 
            // ProjectDefaults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(820, 649);
            this.Controls.Add(this.frameDefaults);
            this.Controls.Add(this.accordionControl1);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 688);
            this.Name = "ProjectDefaults";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project defaults";
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameDefaults)).EndInit();
            this.frameDefaults.ResumeLayout(false);
            this.pageStructureScript.ResumeLayout(false);
            this.pageDataScript.ResumeLayout(false);
            this.pageScriptFormatting.ResumeLayout(false);
            this.pagePackage.ResumeLayout(false);
            this.pageFolderMapping.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnDefault;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elStructureScript;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elDataScript;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elScriptFormatting;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elPackage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elFolderMapping;
        private DevExpress.XtraBars.Navigation.NavigationFrame frameDefaults;
        private DevExpress.XtraBars.Navigation.NavigationPage pageStructureScript;
        private SelsaRen.Script.UI.Controls.ProjectStructureOptions projectStructureOptions;
        private DevExpress.XtraBars.Navigation.NavigationPage pageDataScript;
        private SelsaRen.Script.UI.Controls.ProjectDataOptions projectDataOptions;
        private DevExpress.XtraBars.Navigation.NavigationPage pageScriptFormatting;
        private DevExpress.XtraBars.Navigation.NavigationPage pagePackage;
        private DevExpress.XtraBars.Navigation.NavigationPage pageFolderMapping;
        private SelsaRen.Script.UI.Controls.ProjectPackageOptions projectPackageOptions;
        private SelsaRen.Common.SourceControl.UI.Controls.MapFolders projectFolderMapping;
        private SelsaRen.Script.UI.Controls.ProjectScriptFormattingOptions projectScriptFormattingOptions;
    }
}
