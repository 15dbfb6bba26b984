namespace SelsaRen.Script.UI.Controls
{
    internal partial class axScriptFormatOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(axScriptFormatOption));
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.axInfoTip1 = new axInfoTip();
            this.btnEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.cbBooleanOption = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBooleanOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.axInfoTip1);
            this.pnlMain.Controls.Add(this.btnEdit);
            this.pnlMain.Controls.Add(this.cbBooleanOption);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(569, 28);
            this.pnlMain.TabIndex = 2;
            // 
            // axInfoTip1
            // 
            this.axInfoTip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.axInfoTip1.ControlSize = axInfoTip.TipSize.Small;
            this.axInfoTip1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.axInfoTip1.Description = "";
            this.axInfoTip1.HeaderText = "";
            this.axInfoTip1.Icon = ((System.Drawing.Image)(resources.GetObject("axInfoTip1.Icon")));
            this.axInfoTip1.Location = new System.Drawing.Point(532, 5);
            this.axInfoTip1.MinimumSize = new System.Drawing.Size(16, 16);
            this.axInfoTip1.Name = "axInfoTip1";
            this.axInfoTip1.Size = new System.Drawing.Size(16, 16);
            this.axInfoTip1.TabIndex = 5;
            this.axInfoTip1.TabStop = false;
            this.axInfoTip1.TooltipText = null;
            this.axInfoTip1.TooltipTitle = null;
            // 
            // btnEdit
            // 
            this.btnEdit.EditValue = "Edit";
            this.btnEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnEdit.Location = new System.Drawing.Point(451, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Properties.AutoHeight = false;
            this.btnEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnEdit.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnEdit.Size = new System.Drawing.Size(75, 21);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cbBooleanOption
            // 
            this.cbBooleanOption.Location = new System.Drawing.Point(16, 3);
            this.cbBooleanOption.Name = "cbBooleanOption";
            this.cbBooleanOption.Properties.Caption = "Option";
            this.cbBooleanOption.Size = new System.Drawing.Size(97, 19);
            this.cbBooleanOption.TabIndex = 3;
            this.cbBooleanOption.CheckedChanged += new System.EventHandler(this.chkBooleanOption_CheckedChanged);
            // 
            // axScriptFormatOption
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMain);
            this.Name = "axScriptFormatOption";
            this.Size = new System.Drawing.Size(569, 28);
            this.Load += new System.EventHandler(this.axScriptFormatOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBooleanOption.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.CheckEdit cbBooleanOption;
        private DevExpress.XtraEditors.ButtonEdit btnEdit;
        private axInfoTip axInfoTip1;
    }
}
