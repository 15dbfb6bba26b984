namespace SelsaRen.Script.UI.Controls
{
    partial class AxScriptComments
    {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            this.tblPage = new DevExpress.XtraEditors.PanelControl();
            this.tblOptionalScriptElementsEdited = new DevExpress.XtraEditors.GroupControl();
            this.cbObjectFooter = new DevExpress.XtraEditors.CheckEdit();
            this.cbObjectHeader = new DevExpress.XtraEditors.CheckEdit();
            this.cbScriptFooter = new DevExpress.XtraEditors.CheckEdit();
            this.cbScriptHeader = new DevExpress.XtraEditors.CheckEdit();
            this.lblOptionalScriptElementsEdited = new DevExpress.XtraEditors.LabelControl();
            this.tblOptionalScriptElements = new DevExpress.XtraEditors.GroupControl();
            this.cbPrint = new DevExpress.XtraEditors.CheckEdit();
            this.cbComments = new DevExpress.XtraEditors.CheckEdit();
            this.lblOptionalScriptElements = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tblPage)).BeginInit();
            this.tblPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblOptionalScriptElementsEdited)).BeginInit();
            this.tblOptionalScriptElementsEdited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOptionalScriptElements)).BeginInit();
            this.tblOptionalScriptElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComments.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tblPage
            // 
            this.tblPage.Controls.Add(this.tblOptionalScriptElementsEdited);
            this.tblPage.Controls.Add(this.tblOptionalScriptElements);
            this.tblPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPage.Location = new System.Drawing.Point(0, 0);
            this.tblPage.Name = "tblPage";
            this.tblPage.Size = new System.Drawing.Size(461, 416);
            this.tblPage.TabIndex = 0;
            // 
            // tblOptionalScriptElementsEdited
            // 
            this.tblOptionalScriptElementsEdited.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tblOptionalScriptElementsEdited.Controls.Add(this.cbObjectFooter);
            this.tblOptionalScriptElementsEdited.Controls.Add(this.cbObjectHeader);
            this.tblOptionalScriptElementsEdited.Controls.Add(this.cbScriptFooter);
            this.tblOptionalScriptElementsEdited.Controls.Add(this.cbScriptHeader);
            this.tblOptionalScriptElementsEdited.Controls.Add(this.lblOptionalScriptElementsEdited);
            this.tblOptionalScriptElementsEdited.Location = new System.Drawing.Point(23, 95);
            this.tblOptionalScriptElementsEdited.Name = "tblOptionalScriptElementsEdited";
            this.tblOptionalScriptElementsEdited.Size = new System.Drawing.Size(435, 318);
            this.tblOptionalScriptElementsEdited.TabIndex = 1;
            // 
            // cbObjectFooter
            // 
            this.cbObjectFooter.Location = new System.Drawing.Point(23, 85);
            this.cbObjectFooter.Name = "cbObjectFooter";
            this.cbObjectFooter.Properties.Caption = "Object Footer";
            this.cbObjectFooter.Size = new System.Drawing.Size(365, 19);
            this.cbObjectFooter.TabIndex = 28;
            // 
            // cbObjectHeader
            // 
            this.cbObjectHeader.Location = new System.Drawing.Point(23, 65);
            this.cbObjectHeader.Name = "cbObjectHeader";
            this.cbObjectHeader.Properties.Caption = "Object Header";
            this.cbObjectHeader.Size = new System.Drawing.Size(365, 19);
            this.cbObjectHeader.TabIndex = 27;
            // 
            // cbScriptFooter
            // 
            this.cbScriptFooter.Location = new System.Drawing.Point(23, 45);
            this.cbScriptFooter.Name = "cbScriptFooter";
            this.cbScriptFooter.Properties.Caption = "Scri&pt Footer";
            this.cbScriptFooter.Size = new System.Drawing.Size(365, 19);
            this.cbScriptFooter.TabIndex = 26;
            // 
            // cbScriptHeader
            // 
            this.cbScriptHeader.EditValue = true;
            this.cbScriptHeader.Location = new System.Drawing.Point(23, 25);
            this.cbScriptHeader.Name = "cbScriptHeader";
            this.cbScriptHeader.Properties.Caption = "Scri&pt Header";
            this.cbScriptHeader.Size = new System.Drawing.Size(365, 19);
            this.cbScriptHeader.TabIndex = 25;
            // 
            // lblOptionalScriptElementsEdited
            // 
            this.lblOptionalScriptElementsEdited.Location = new System.Drawing.Point(3, 3);
            this.lblOptionalScriptElementsEdited.Name = "lblOptionalScriptElementsEdited";
            this.lblOptionalScriptElementsEdited.Size = new System.Drawing.Size(162, 13);
            this.lblOptionalScriptElementsEdited.TabIndex = 24;
            this.lblOptionalScriptElementsEdited.Text = "Optional Script Elements(Editable)";
            // 
            // tblOptionalScriptElements
            // 
            this.tblOptionalScriptElements.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tblOptionalScriptElements.Controls.Add(this.cbPrint);
            this.tblOptionalScriptElements.Controls.Add(this.cbComments);
            this.tblOptionalScriptElements.Controls.Add(this.lblOptionalScriptElements);
            this.tblOptionalScriptElements.Location = new System.Drawing.Point(23, 23);
            this.tblOptionalScriptElements.Name = "tblOptionalScriptElements";
            this.tblOptionalScriptElements.Size = new System.Drawing.Size(435, 66);
            this.tblOptionalScriptElements.TabIndex = 0;
            // 
            // cbPrint
            // 
            this.cbPrint.EditValue = true;
            this.cbPrint.Location = new System.Drawing.Point(23, 46);
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.Properties.Caption = "PR&INT Statements";
            this.cbPrint.Size = new System.Drawing.Size(365, 19);
            this.cbPrint.TabIndex = 27;
            // 
            // cbComments
            // 
            this.cbComments.EditValue = true;
            this.cbComments.Location = new System.Drawing.Point(23, 23);
            this.cbComments.Name = "cbComments";
            this.cbComments.Properties.Caption = "Co&mments";
            this.cbComments.Size = new System.Drawing.Size(365, 19);
            this.cbComments.TabIndex = 26;
            // 
            // lblOptionalScriptElements
            // 
            this.lblOptionalScriptElements.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOptionalScriptElements.Location = new System.Drawing.Point(3, 3);
            this.lblOptionalScriptElements.Name = "lblOptionalScriptElements";
            this.lblOptionalScriptElements.Size = new System.Drawing.Size(134, 13);
            this.lblOptionalScriptElements.TabIndex = 25;
            this.lblOptionalScriptElements.Text = "Optional Script Elements";
            // 
            // AxScriptComments
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tblPage);
            this.Name = "AxScriptComments";
            this.Size = new System.Drawing.Size(461, 416);
            ((System.ComponentModel.ISupportInitialize)(this.tblPage)).EndInit();
            this.tblPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblOptionalScriptElementsEdited)).EndInit();
            this.tblOptionalScriptElementsEdited.ResumeLayout(false);
            this.tblOptionalScriptElementsEdited.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScriptHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblOptionalScriptElements)).EndInit();
            this.tblOptionalScriptElements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComments.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl tblPage;
        private DevExpress.XtraEditors.GroupControl tblOptionalScriptElementsEdited;
        private DevExpress.XtraEditors.GroupControl tblOptionalScriptElements;
        private DevExpress.XtraEditors.LabelControl lblOptionalScriptElements;
        private DevExpress.XtraEditors.CheckEdit cbComments;
        private DevExpress.XtraEditors.CheckEdit cbPrint;
        private DevExpress.XtraEditors.LabelControl lblOptionalScriptElementsEdited;
        private DevExpress.XtraEditors.CheckEdit cbScriptHeader;
        private DevExpress.XtraEditors.CheckEdit cbScriptFooter;
        private DevExpress.XtraEditors.CheckEdit cbObjectHeader;
        private DevExpress.XtraEditors.CheckEdit cbObjectFooter;
    }
}
