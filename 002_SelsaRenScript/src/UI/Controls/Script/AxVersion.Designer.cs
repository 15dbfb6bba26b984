namespace SelsaRen.Script.UI.Controls.Script
{
    partial class AxVersion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            this.tlpPage = new DevExpress.XtraEditors.PanelControl();
            this.nudBuild = new DevExpress.XtraEditors.SpinEdit();
            this.nudMinor = new DevExpress.XtraEditors.SpinEdit();
            this.nudMajor = new DevExpress.XtraEditors.SpinEdit();
            this.lblBuild = new DevExpress.XtraEditors.LabelControl();
            this.lblMinor = new DevExpress.XtraEditors.LabelControl();
            this.lblMajor = new DevExpress.XtraEditors.LabelControl();
            this.cbAutoInc = new DevExpress.XtraEditors.CheckEdit();
            this.axInfoTipVersion = new SelsaRen.Script.UI.Controls.axInfoTip();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).BeginInit();
            this.tlpPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMajor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoInc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpPage
            // 
            this.tlpPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlpPage.Controls.Add(this.nudBuild);
            this.tlpPage.Controls.Add(this.nudMinor);
            this.tlpPage.Controls.Add(this.nudMajor);
            this.tlpPage.Controls.Add(this.lblBuild);
            this.tlpPage.Controls.Add(this.lblMinor);
            this.tlpPage.Controls.Add(this.lblMajor);
            this.tlpPage.Controls.Add(this.cbAutoInc);
            this.tlpPage.Controls.Add(this.axInfoTipVersion);
            this.tlpPage.Controls.Add(this.labelControl1);
            this.tlpPage.Location = new System.Drawing.Point(0, 0);
            this.tlpPage.Name = "tlpPage";
            this.tlpPage.Size = new System.Drawing.Size(386, 167);
            this.tlpPage.TabIndex = 5;
            // 
            // nudBuild
            // 
            this.nudBuild.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBuild.Location = new System.Drawing.Point(60, 85);
            this.nudBuild.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.nudBuild.Name = "nudBuild";
            this.nudBuild.Properties.Appearance.Options.UseTextOptions = true;
            this.nudBuild.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.nudBuild.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudBuild.Properties.DisplayFormat.FormatString = "0000";
            this.nudBuild.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudBuild.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudBuild.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBuild.Size = new System.Drawing.Size(60, 20);
            this.nudBuild.TabIndex = 107;
            // 
            // nudMinor
            // 
            this.nudMinor.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMinor.Location = new System.Drawing.Point(60, 57);
            this.nudMinor.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.nudMinor.Name = "nudMinor";
            this.nudMinor.Properties.Appearance.Options.UseTextOptions = true;
            this.nudMinor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.nudMinor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudMinor.Properties.DisplayFormat.FormatString = "00";
            this.nudMinor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudMinor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudMinor.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudMinor.Size = new System.Drawing.Size(60, 20);
            this.nudMinor.TabIndex = 106;
            // 
            // nudMajor
            // 
            this.nudMajor.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMajor.Location = new System.Drawing.Point(60, 29);
            this.nudMajor.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.nudMajor.Name = "nudMajor";
            this.nudMajor.Properties.Appearance.Options.UseTextOptions = true;
            this.nudMajor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.nudMajor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudMajor.Properties.Mask.EditMask = "n0";
            this.nudMajor.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudMajor.Size = new System.Drawing.Size(60, 20);
            this.nudMajor.TabIndex = 108;
            // 
            // lblBuild
            // 
            this.lblBuild.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBuild.Location = new System.Drawing.Point(20, 83);
            this.lblBuild.Margin = new System.Windows.Forms.Padding(0);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(36, 22);
            this.lblBuild.TabIndex = 105;
            this.lblBuild.Text = "Build:";
            // 
            // lblMinor
            // 
            this.lblMinor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMinor.Location = new System.Drawing.Point(20, 55);
            this.lblMinor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblMinor.Name = "lblMinor";
            this.lblMinor.Size = new System.Drawing.Size(36, 22);
            this.lblMinor.TabIndex = 104;
            this.lblMinor.Text = "Minor:";
            // 
            // lblMajor
            // 
            this.lblMajor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMajor.Location = new System.Drawing.Point(20, 27);
            this.lblMajor.Margin = new System.Windows.Forms.Padding(0);
            this.lblMajor.Name = "lblMajor";
            this.lblMajor.Size = new System.Drawing.Size(32, 22);
            this.lblMajor.TabIndex = 103;
            this.lblMajor.Text = "Major:";
            // 
            // cbAutoInc
            // 
            this.cbAutoInc.EditValue = true;
            this.cbAutoInc.Location = new System.Drawing.Point(20, 115);
            this.cbAutoInc.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.cbAutoInc.Name = "cbAutoInc";
            this.cbAutoInc.Properties.AllowFocused = false;
            this.cbAutoInc.Properties.Caption = "Increment build number automatically";
            this.cbAutoInc.Size = new System.Drawing.Size(204, 19);
            this.cbAutoInc.TabIndex = 102;
            this.cbAutoInc.CheckedChanged += new System.EventHandler(this.InterfaceChanged);
            // 
            // axInfoTipVersion
            // 
            this.axInfoTipVersion.ControlSize = SelsaRen.Script.UI.Controls.axInfoTip.TipSize.Small;
            this.axInfoTipVersion.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.axInfoTipVersion.Description = "";
            this.axInfoTipVersion.HeaderText = "";
            this.axInfoTipVersion.Icon = null;
            this.axInfoTipVersion.Location = new System.Drawing.Point(109, 2);
            this.axInfoTipVersion.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.axInfoTipVersion.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTipVersion.Name = "axInfoTipVersion";
            this.axInfoTipVersion.Size = new System.Drawing.Size(16, 16);
            this.axInfoTipVersion.TabIndex = 101;
            this.axInfoTipVersion.TabStop = false;
            this.axInfoTipVersion.TooltipText = null;
            this.axInfoTipVersion.TooltipTitle = null;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(102, 18);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Version number";
            // 
            // AxVersion
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpPage);
            this.Name = "AxVersion";
            this.Size = new System.Drawing.Size(387, 169);
            ((System.ComponentModel.ISupportInitialize)(this.tlpPage)).EndInit();
            this.tlpPage.ResumeLayout(false);
            this.tlpPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMajor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoInc.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl tlpPage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private axInfoTip axInfoTipVersion;
        private DevExpress.XtraEditors.SpinEdit nudBuild;
        private DevExpress.XtraEditors.SpinEdit nudMinor;
        private DevExpress.XtraEditors.SpinEdit nudMajor;
        private DevExpress.XtraEditors.LabelControl lblBuild;
        private DevExpress.XtraEditors.LabelControl lblMinor;
        private DevExpress.XtraEditors.LabelControl lblMajor;
        private DevExpress.XtraEditors.CheckEdit cbAutoInc;
    }
}
