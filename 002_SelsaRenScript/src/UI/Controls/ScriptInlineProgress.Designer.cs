namespace SelsaRen.Script.UI.Controls
{
    partial class ScriptInlineProgress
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
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.pgProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutProgressGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutProgressBar = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgressGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.AllowCustomization = false;
            this.lcMain.Controls.Add(this.pgProgressBar);
            this.lcMain.Controls.Add(this.btnStop);
            this.lcMain.Controls.Add(this.progressPanel);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(923, 138, 929, 872);
            this.lcMain.OptionsView.UseParentAutoScaleFactor = true;
            this.lcMain.Root = this.layoutControlGroup1;
            this.lcMain.Size = new System.Drawing.Size(339, 71);
            this.lcMain.TabIndex = 0;
            this.lcMain.Text = "layoutControl1";
            // 
            // pgProgressBar
            // 
            this.pgProgressBar.Location = new System.Drawing.Point(2, 42);
            this.pgProgressBar.Name = "pgProgressBar";
            this.pgProgressBar.Properties.Maximum = 1000;
            this.pgProgressBar.Properties.ShowTitle = true;
            this.pgProgressBar.Properties.Step = 1;
            this.pgProgressBar.ShowProgressInTaskBar = true;
            this.pgProgressBar.ShowToolTips = false;
            this.pgProgressBar.Size = new System.Drawing.Size(335, 18);
            this.pgProgressBar.StyleController = this.lcMain;
            this.pgProgressBar.TabIndex = 11;
            // 
            // btnStop
            // 
            this.btnStop.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnStop.Location = new System.Drawing.Point(279, 2);
            this.btnStop.Name = "btnStop";
            this.btnStop.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnStop.Size = new System.Drawing.Size(58, 22);
            this.btnStop.StyleController = this.lcMain;
            this.btnStop.TabIndex = 6;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnStop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnStop_KeyUp);
            // 
            // progressPanel
            // 
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.Location = new System.Drawing.Point(2, 2);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowToolTips = false;
            this.progressPanel.Size = new System.Drawing.Size(273, 36);
            this.progressPanel.StyleController = this.lcMain;
            this.progressPanel.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutProgressGroup});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(339, 71);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutProgressGroup
            // 
            this.layoutProgressGroup.AllowDrawBackground = false;
            this.layoutProgressGroup.GroupBordersVisible = false;
            this.layoutProgressGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcStop,
            this.emptySpaceItem1,
            this.layoutProgress,
            this.layoutProgressBar});
            this.layoutProgressGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutProgressGroup.Name = "layoutProgressGroup";
            this.layoutProgressGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutProgressGroup.Size = new System.Drawing.Size(339, 71);
            this.layoutProgressGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutProgressGroup.TextVisible = false;
            // 
            // lcStop
            // 
            this.lcStop.Control = this.btnStop;
            this.lcStop.Location = new System.Drawing.Point(277, 0);
            this.lcStop.MaxSize = new System.Drawing.Size(62, 26);
            this.lcStop.MinSize = new System.Drawing.Size(62, 26);
            this.lcStop.Name = "lcStop";
            this.lcStop.Size = new System.Drawing.Size(62, 26);
            this.lcStop.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcStop.TextSize = new System.Drawing.Size(0, 0);
            this.lcStop.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(277, 26);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(62, 14);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutProgress
            // 
            this.layoutProgress.Control = this.progressPanel;
            this.layoutProgress.Location = new System.Drawing.Point(0, 0);
            this.layoutProgress.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutProgress.MinSize = new System.Drawing.Size(54, 40);
            this.layoutProgress.Name = "layoutProgress";
            this.layoutProgress.Size = new System.Drawing.Size(277, 40);
            this.layoutProgress.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutProgress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutProgress.TextVisible = false;
            // 
            // layoutProgressBar
            // 
            this.layoutProgressBar.Control = this.pgProgressBar;
            this.layoutProgressBar.Location = new System.Drawing.Point(0, 40);
            this.layoutProgressBar.Name = "layoutProgressBar";
            this.layoutProgressBar.Size = new System.Drawing.Size(339, 31);
            this.layoutProgressBar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutProgressBar.TextVisible = false;
            // 
            // ScriptInlineProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lcMain);
            this.Name = "DiffInlineProgress";
            this.Size = new System.Drawing.Size(339, 71);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgressGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutProgressBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraLayout.LayoutControlGroup layoutProgressGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcStop;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraLayout.LayoutControlItem layoutProgress;
        private DevExpress.XtraEditors.ProgressBarControl pgProgressBar;
        private DevExpress.XtraLayout.LayoutControlItem layoutProgressBar;
    }
}
