namespace SelsaRen.Script.UI.Controls.Options
{
    partial class StartupActionOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbNone = new DevExpress.XtraEditors.CheckEdit();
            this.axOptionlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.rbShowProjectDialog = new DevExpress.XtraEditors.CheckEdit();
            this.rbLastOpened = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tlpMainitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.rbNoneitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.rbShowProjectDialogitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.rbLastOpeneditem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.rbNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl)).BeginInit();
            this.axOptionlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectDialog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOpened.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpMainitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbNoneitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectDialogitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOpeneditem)).BeginInit();
            this.SuspendLayout();
            // 
            // rbNone
            // 
            this.rbNone.Location = new System.Drawing.Point(0, 64);
            this.rbNone.Margin = new System.Windows.Forms.Padding(0);
            this.rbNone.Name = "rbNone";
            this.rbNone.Properties.AllowFocused = false;
            this.rbNone.Properties.AutoHeight = false;
            this.rbNone.Properties.Caption = "None";
            this.rbNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style27x27;
            this.rbNone.Properties.RadioGroupIndex = 0;
            this.rbNone.Size = new System.Drawing.Size(237, 17);
            this.rbNone.StyleController = this.axOptionlayoutControl;
            this.rbNone.TabIndex = 5;
            this.rbNone.TabStop = false;
            // 
            // axOptionlayoutControl
            // 
            this.axOptionlayoutControl.Controls.Add(this.rbNone);
            this.axOptionlayoutControl.Controls.Add(this.rbShowProjectDialog);
            this.axOptionlayoutControl.Controls.Add(this.rbLastOpened);
            this.axOptionlayoutControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.axOptionlayoutControl.Location = new System.Drawing.Point(0, 0);
            this.axOptionlayoutControl.Name = "axOptionlayoutControl";
            this.axOptionlayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(47, 121, 450, 400);
            this.axOptionlayoutControl.OptionsView.UseParentAutoScaleFactor = true;
            this.axOptionlayoutControl.Root = this.layoutControlGroup1;
            this.axOptionlayoutControl.Size = new System.Drawing.Size(237, 92);
            this.axOptionlayoutControl.TabIndex = 7;
            // 
            // rbShowProjectDialog
            // 
            this.rbShowProjectDialog.EditValue = true;
            this.rbShowProjectDialog.Location = new System.Drawing.Point(0, 0);
            this.rbShowProjectDialog.Margin = new System.Windows.Forms.Padding(0);
            this.rbShowProjectDialog.Name = "rbShowProjectDialog";
            this.rbShowProjectDialog.Properties.AllowFocused = false;
            this.rbShowProjectDialog.Properties.AutoHeight = false;
            this.rbShowProjectDialog.Properties.Caption = "Start new project";
            this.rbShowProjectDialog.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style27x27;
            this.rbShowProjectDialog.Properties.RadioGroupIndex = 0;
            this.rbShowProjectDialog.Size = new System.Drawing.Size(237, 30);
            this.rbShowProjectDialog.StyleController = this.axOptionlayoutControl;
            this.rbShowProjectDialog.TabIndex = 3;
            // 
            // rbLastOpened
            // 
            this.rbLastOpened.Location = new System.Drawing.Point(0, 32);
            this.rbLastOpened.Margin = new System.Windows.Forms.Padding(0);
            this.rbLastOpened.Name = "rbLastOpened";
            this.rbLastOpened.Properties.AllowFocused = false;
            this.rbLastOpened.Properties.AutoHeight = false;
            this.rbLastOpened.Properties.Caption = "Show last opened project";
            this.rbLastOpened.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style27x27;
            this.rbLastOpened.Properties.RadioGroupIndex = 0;
            this.rbLastOpened.Size = new System.Drawing.Size(237, 23);
            this.rbLastOpened.StyleController = this.axOptionlayoutControl;
            this.rbLastOpened.TabIndex = 4;
            this.rbLastOpened.TabStop = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tlpMainitem});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(237, 92);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tlpMainitem
            // 
            this.tlpMainitem.GroupBordersVisible = false;
            this.tlpMainitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.rbNoneitem,
            this.rbShowProjectDialogitem,
            this.rbLastOpeneditem});
            this.tlpMainitem.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.tlpMainitem.Location = new System.Drawing.Point(0, 0);
            this.tlpMainitem.Name = "tlpMainitem";
            this.tlpMainitem.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            new DevExpress.XtraLayout.ColumnDefinition(((System.Windows.Forms.SizeType)(System.Windows.Forms.SizeType.Percent)), 100F)});
            this.tlpMainitem.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            new DevExpress.XtraLayout.RowDefinition(((System.Windows.Forms.SizeType)(System.Windows.Forms.SizeType.Percent)), 33.33332824707031D),
            new DevExpress.XtraLayout.RowDefinition(((System.Windows.Forms.SizeType)(System.Windows.Forms.SizeType.Percent)), 33.33332824707031D),
            new DevExpress.XtraLayout.RowDefinition(((System.Windows.Forms.SizeType)(System.Windows.Forms.SizeType.Percent)), 33.33332824707031D)});
            this.tlpMainitem.Size = new System.Drawing.Size(237, 92);
            this.tlpMainitem.Text = " ";
            // 
            // rbNoneitem
            // 
            this.rbNoneitem.Control = this.rbNone;
            this.rbNoneitem.Location = new System.Drawing.Point(0, 61);
            this.rbNoneitem.MinSize = new System.Drawing.Size(45, 17);
            this.rbNoneitem.Name = "rbNoneitem";
            this.rbNoneitem.OptionsTableLayoutItem.RowIndex = 2;
            this.rbNoneitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 11);
            this.rbNoneitem.Size = new System.Drawing.Size(237, 31);
            this.rbNoneitem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.rbNoneitem.TextSize = new System.Drawing.Size(0, 0);
            this.rbNoneitem.TextVisible = false;
            // 
            // rbShowProjectDialogitem
            // 
            this.rbShowProjectDialogitem.Control = this.rbShowProjectDialog;
            this.rbShowProjectDialogitem.Location = new System.Drawing.Point(0, 0);
            this.rbShowProjectDialogitem.MinSize = new System.Drawing.Size(106, 19);
            this.rbShowProjectDialogitem.Name = "rbShowProjectDialogitem";
            this.rbShowProjectDialogitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rbShowProjectDialogitem.Size = new System.Drawing.Size(237, 30);
            this.rbShowProjectDialogitem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.rbShowProjectDialogitem.TextSize = new System.Drawing.Size(0, 0);
            this.rbShowProjectDialogitem.TextVisible = false;
            // 
            // rbLastOpeneditem
            // 
            this.rbLastOpeneditem.Control = this.rbLastOpened;
            this.rbLastOpeneditem.Location = new System.Drawing.Point(0, 30);
            this.rbLastOpeneditem.MinSize = new System.Drawing.Size(144, 19);
            this.rbLastOpeneditem.Name = "rbLastOpeneditem";
            this.rbLastOpeneditem.OptionsTableLayoutItem.RowIndex = 1;
            this.rbLastOpeneditem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 6);
            this.rbLastOpeneditem.Size = new System.Drawing.Size(237, 31);
            this.rbLastOpeneditem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.rbLastOpeneditem.TextSize = new System.Drawing.Size(0, 0);
            this.rbLastOpeneditem.TextVisible = false;
            // 
            // StartupActionOption
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.axOptionlayoutControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StartupActionOption";
            this.Size = new System.Drawing.Size(237, 92);
            ((System.ComponentModel.ISupportInitialize)(this.rbNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl)).EndInit();
            this.axOptionlayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectDialog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOpened.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpMainitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbNoneitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbShowProjectDialogitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOpeneditem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit rbNone;
        private DevExpress.XtraEditors.CheckEdit rbShowProjectDialog;
        private DevExpress.XtraEditors.CheckEdit rbLastOpened;
        private DevExpress.XtraLayout.LayoutControl axOptionlayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup tlpMainitem;
        private DevExpress.XtraLayout.LayoutControlItem rbNoneitem;
        private DevExpress.XtraLayout.LayoutControlItem rbLastOpeneditem;
        private DevExpress.XtraLayout.LayoutControlItem rbShowProjectDialogitem;
    }
}
