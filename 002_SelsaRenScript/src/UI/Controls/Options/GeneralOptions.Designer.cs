namespace SelsaRen.Script.UI.Controls.Options
{
    partial class GeneralOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptions));
            this.tblMain = new DevExpress.XtraEditors.PanelControl();
            this.themeChooser = new SelsaRen.Common.UI.Controls.ThemeChooser();
            this.nudRecentCount = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblRecentProjects = new DevExpress.XtraEditors.LabelControl();
            this.lblStartUpAction = new DevExpress.XtraEditors.LabelControl();
            this.telemetryOptions1 = new SelsaRen.Common.UI.Controls.TelemetryOptions();
            this.axInfoTipMaximumItems = new axInfoTip();
            this.startupActionOption = new SelsaRen.Script.UI.Controls.Options.StartupActionOption();
            this.axInfoTipStartupAction = new axInfoTip();
            ((System.ComponentModel.ISupportInitialize)(this.tblMain)).BeginInit();
            this.tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecentCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tblMain.Controls.Add(this.telemetryOptions1);
            this.tblMain.Controls.Add(this.themeChooser);
            this.tblMain.Controls.Add(this.axInfoTipMaximumItems);
            this.tblMain.Controls.Add(this.nudRecentCount);
            this.tblMain.Controls.Add(this.labelControl1);
            this.tblMain.Controls.Add(this.lblRecentProjects);
            this.tblMain.Controls.Add(this.startupActionOption);
            this.tblMain.Controls.Add(this.axInfoTipStartupAction);
            this.tblMain.Controls.Add(this.lblStartUpAction);
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.Size = new System.Drawing.Size(560, 341);
            this.tblMain.TabIndex = 0;
            // 
            // themeChooser
            // 
            this.themeChooser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.themeChooser.Location = new System.Drawing.Point(3, 178);
            this.themeChooser.Name = "themeChooser";
            this.themeChooser.Size = new System.Drawing.Size(256, 59);
            this.themeChooser.TabIndex = 22;
            this.themeChooser.ThemeOptions = null;
            // 
            // nudRecentCount
            // 
            this.nudRecentCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudRecentCount.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudRecentCount.Location = new System.Drawing.Point(247, 155);
            this.nudRecentCount.Name = "nudRecentCount";
            this.nudRecentCount.Properties.AllowFocused = false;
            this.nudRecentCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudRecentCount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudRecentCount.Properties.IsFloatValue = false;
            this.nudRecentCount.Properties.Mask.EditMask = "N00";
            this.nudRecentCount.Properties.MaxValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudRecentCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.nudRecentCount.Size = new System.Drawing.Size(41, 20);
            this.nudRecentCount.TabIndex = 18;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(25, 159);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(213, 13);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "Maximum items shown in recent projects list:";
            // 
            // lblRecentProjects
            // 
            this.lblRecentProjects.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblRecentProjects.Appearance.Options.UseFont = true;
            this.lblRecentProjects.Location = new System.Drawing.Point(6, 124);
            this.lblRecentProjects.Name = "lblRecentProjects";
            this.lblRecentProjects.Size = new System.Drawing.Size(102, 18);
            this.lblRecentProjects.TabIndex = 20;
            this.lblRecentProjects.Text = "Recent Projects";
            // 
            // lblStartUpAction
            // 
            this.lblStartUpAction.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblStartUpAction.Appearance.Options.UseFont = true;
            this.lblStartUpAction.Location = new System.Drawing.Point(6, 7);
            this.lblStartUpAction.Name = "lblStartUpAction";
            this.lblStartUpAction.Size = new System.Drawing.Size(91, 18);
            this.lblStartUpAction.TabIndex = 19;
            this.lblStartUpAction.Text = "Startup Action";
            // 
            // telemetryOptions1
            // 
            this.telemetryOptions1.Location = new System.Drawing.Point(3, 238);
            this.telemetryOptions1.Name = "telemetryOptions1";
            this.telemetryOptions1.Size = new System.Drawing.Size(283, 71);
            this.telemetryOptions1.TabIndex = 23;
            this.telemetryOptions1.TelemetryOption = null;
            // 
            // axInfoTipMaximumItems
            // 
            this.axInfoTipMaximumItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.axInfoTipMaximumItems.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipMaximumItems.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.axInfoTipMaximumItems.Description = "";
            this.axInfoTipMaximumItems.HeaderText = "";
            this.axInfoTipMaximumItems.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipMaximumItems.Icon")));
            this.axInfoTipMaximumItems.Location = new System.Drawing.Point(292, 159);
            this.axInfoTipMaximumItems.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipMaximumItems.Name = "axInfoTipMaximumItems";
            this.axInfoTipMaximumItems.Size = new System.Drawing.Size(20, 16);
            this.axInfoTipMaximumItems.TabIndex = 7;
            this.axInfoTipMaximumItems.TabStop = false;
            this.axInfoTipMaximumItems.TooltipText = null;
            this.axInfoTipMaximumItems.TooltipTitle = null;
            // 
            // startupActionOption
            // 
            this.startupActionOption.Location = new System.Drawing.Point(25, 31);
            this.startupActionOption.Margin = new System.Windows.Forms.Padding(0);
            this.startupActionOption.Name = "startupActionOption";
            this.startupActionOption.Size = new System.Drawing.Size(208, 87);
            this.startupActionOption.TabIndex = 0;
            // 
            // axInfoTipStartupAction
            // 
            this.axInfoTipStartupAction.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTipStartupAction.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.axInfoTipStartupAction.Description = "";
            this.axInfoTipStartupAction.HeaderText = "";
            this.axInfoTipStartupAction.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTipStartupAction.Icon")));
            this.axInfoTipStartupAction.Location = new System.Drawing.Point(99, 8);
            this.axInfoTipStartupAction.MinimumSize = new System.Drawing.Size(16, 19);
            this.axInfoTipStartupAction.Name = "axInfoTipStartupAction";
            this.axInfoTipStartupAction.Size = new System.Drawing.Size(22, 19);
            this.axInfoTipStartupAction.TabIndex = 7;
            this.axInfoTipStartupAction.TabStop = false;
            this.axInfoTipStartupAction.TooltipText = null;
            this.axInfoTipStartupAction.TooltipTitle = null;
            // 
            // GeneralOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tblMain);
            this.Name = "GeneralOptions";
            this.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.Size = new System.Drawing.Size(567, 344);
            ((System.ComponentModel.ISupportInitialize)(this.tblMain)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecentCount.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl tblMain;
        private DevExpress.XtraEditors.LabelControl lblStartUpAction;
        private axInfoTip axInfoTipStartupAction;
        private SelsaRen.Script.UI.Controls.Options.StartupActionOption startupActionOption;
        private DevExpress.XtraEditors.LabelControl lblRecentProjects;
        private SelsaRen.Common.UI.Controls.ThemeChooser themeChooser;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit nudRecentCount;
        private axInfoTip axInfoTipMaximumItems;
        private SelsaRen.Common.UI.Controls.TelemetryOptions telemetryOptions1;
    }
}
