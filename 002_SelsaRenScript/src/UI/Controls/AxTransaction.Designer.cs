namespace SelsaRen.Script.UI.Controls
{
    partial class AxTransaction
    {
        private System.ComponentModel.IContainer components;
        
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
        void InitializeComponent()
        {
            this.cbTransactionitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxTransactionitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.cbTreatAsExcludeditem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gbxBehaviouritem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.cbTreatAsExcluded = new DevExpress.XtraEditors.CheckEdit();
            this.axOptionlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cbTransaction = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTransactionitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTransactionitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTreatAsExcludeditem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxBehaviouritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTreatAsExcluded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl)).BeginInit();
            this.axOptionlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTransaction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbTransactionitem
            // 
            this.cbTransactionitem.Control = this.cbTransaction;
            this.cbTransactionitem.Location = new System.Drawing.Point(0, 0);
            this.cbTransactionitem.Name = "cbTransactionitem";
            this.cbTransactionitem.Size = new System.Drawing.Size(5822, 312);
            this.cbTransactionitem.TextSize = new System.Drawing.Size(0, 0);
            this.cbTransactionitem.TextVisible = false;
            // 
            // groupBoxTransactionitem
            // 
            this.groupBoxTransactionitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.cbTransactionitem});
            this.groupBoxTransactionitem.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTransactionitem.Name = "groupBoxTransactionitem";
            this.groupBoxTransactionitem.Size = new System.Drawing.Size(6176, 495);
            this.groupBoxTransactionitem.Text = "Transaction";
            // 
            // cbTreatAsExcludeditem
            // 
            this.cbTreatAsExcludeditem.Control = this.cbTreatAsExcluded;
            this.cbTreatAsExcludeditem.Location = new System.Drawing.Point(0, 0);
            this.cbTreatAsExcludeditem.Name = "cbTreatAsExcludeditem";
            this.cbTreatAsExcludeditem.Size = new System.Drawing.Size(5822, 850);
            this.cbTreatAsExcludeditem.TextSize = new System.Drawing.Size(0, 0);
            this.cbTreatAsExcludeditem.TextVisible = false;
            // 
            // gbxBehaviouritem
            // 
            this.gbxBehaviouritem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.cbTreatAsExcludeditem});
            this.gbxBehaviouritem.Location = new System.Drawing.Point(0, 495);
            this.gbxBehaviouritem.Name = "gbxBehaviouritem";
            this.gbxBehaviouritem.Size = new System.Drawing.Size(6176, 1033);
            this.gbxBehaviouritem.Text = "Behaviour";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gbxBehaviouritem,
            this.groupBoxTransactionitem});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(6496, 1676);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // cbTreatAsExcluded
            // 
            this.cbTreatAsExcluded.Location = new System.Drawing.Point(384, 790);
            this.cbTreatAsExcluded.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.cbTreatAsExcluded.Name = "cbTreatAsExcluded";
            this.cbTreatAsExcluded.Properties.Caption = "Treat &Object Selections as Exclude";
            this.cbTreatAsExcluded.Size = new System.Drawing.Size(5728, 19);
            this.cbTreatAsExcluded.StyleController = this.axOptionlayoutControl;
            this.cbTreatAsExcluded.TabIndex = 0;
            // 
            // axOptionlayoutControl
            // 
            this.axOptionlayoutControl.Controls.Add(this.cbTransaction);
            this.axOptionlayoutControl.Controls.Add(this.cbTreatAsExcluded);
            this.axOptionlayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axOptionlayoutControl.Location = new System.Drawing.Point(0, 0);
            this.axOptionlayoutControl.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.axOptionlayoutControl.Name = "axOptionlayoutControl";
            this.axOptionlayoutControl.OptionsView.UseParentAutoScaleFactor = true;
            this.axOptionlayoutControl.Root = this.layoutControlGroup1;
            this.axOptionlayoutControl.Size = new System.Drawing.Size(6496, 1676);
            this.axOptionlayoutControl.TabIndex = 97;
            // 
            // cbTransaction
            // 
            this.cbTransaction.Location = new System.Drawing.Point(24, 42);
            this.cbTransaction.Name = "cbTransaction";
            this.cbTransaction.Properties.Caption = "Include &Transaction Handling";
            this.cbTransaction.Size = new System.Drawing.Size(358, 19);
            this.cbTransaction.StyleController = this.axOptionlayoutControl;
            this.cbTransaction.TabIndex = 0;
            // 
            // AxTransaction
            // 
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.axOptionlayoutControl);
            this.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.Name = "AxTransaction";
            this.Size = new System.Drawing.Size(6496, 1676);
            ((System.ComponentModel.ISupportInitialize)(this.cbTransactionitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTransactionitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTreatAsExcludeditem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxBehaviouritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTreatAsExcluded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axOptionlayoutControl)).EndInit();
            this.axOptionlayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbTransaction.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControlItem cbTransactionitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupBoxTransactionitem;
        private DevExpress.XtraLayout.LayoutControlItem cbTreatAsExcludeditem;
        private DevExpress.XtraLayout.LayoutControlGroup gbxBehaviouritem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.CheckEdit cbTreatAsExcluded;
        private DevExpress.XtraLayout.LayoutControl axOptionlayoutControl;
        private DevExpress.XtraEditors.CheckEdit cbTransaction;

    }
}
