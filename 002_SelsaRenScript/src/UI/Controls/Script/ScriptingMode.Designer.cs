namespace SelsaRen.Script.UI.Controls.Script
{
    partial class ScriptingMode
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblScriptingMode;
        private DevExpress.XtraEditors.CheckButton btnStructureAndData;
        private DevExpress.XtraEditors.CheckButton btnData;
        private DevExpress.XtraEditors.CheckButton btnStructure;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnStructureAndData = new DevExpress.XtraEditors.CheckButton();
            this.btnData = new DevExpress.XtraEditors.CheckButton();
            this.btnStructure = new DevExpress.XtraEditors.CheckButton();
            this.lblScriptingMode = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnStructureAndData);
            this.panelControl1.Controls.Add(this.btnData);
            this.panelControl1.Controls.Add(this.btnStructure);
            this.panelControl1.Controls.Add(this.lblScriptingMode);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(557, 368);
            this.panelControl1.TabIndex = 0;
            // 
            // btnStructureAndData
            // 
            this.btnStructureAndData.AllowFocus = false;
            this.btnStructureAndData.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnStructureAndData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStructureAndData.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnStructureAndData.Appearance.Options.UseFont = true;
            this.btnStructureAndData.Appearance.Options.UseTextOptions = true;
            this.btnStructureAndData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnStructureAndData.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnStructureAndData.AppearanceHovered.Options.UseTextOptions = true;
            this.btnStructureAndData.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnStructureAndData.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnStructureAndData.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnStructureAndData.GroupIndex = 0;
            this.btnStructureAndData.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnStructureAndData.ImageOptions.ImageToTextIndent = 20;
            this.btnStructureAndData.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnStructureAndData.Location = new System.Drawing.Point(35, 191);
            this.btnStructureAndData.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.btnStructureAndData.Name = "btnStructureAndData";
            this.btnStructureAndData.Size = new System.Drawing.Size(512, 60);
            this.btnStructureAndData.TabIndex = 43;
            this.btnStructureAndData.TabStop = false;
            this.btnStructureAndData.Text = "Structure and data<br><br><size=8.25>Script both structure and data</size></br></br>";
            this.btnStructureAndData.Click += new System.EventHandler(this.btnStructureAndData_Click);
            // 
            // btnData
            // 
            this.btnData.AllowFocus = false;
            this.btnData.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnData.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnData.Appearance.Options.UseFont = true;
            this.btnData.Appearance.Options.UseTextOptions = true;
            this.btnData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnData.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnData.AppearanceHovered.Options.UseTextOptions = true;
            this.btnData.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnData.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnData.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnData.GroupIndex = 0;
            this.btnData.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnData.ImageOptions.ImageToTextIndent = 20;
            this.btnData.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnData.Location = new System.Drawing.Point(35, 121);
            this.btnData.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.btnData.Name = "btnData";
            this.btnData.Size = new System.Drawing.Size(512, 60);
            this.btnData.TabIndex = 42;
            this.btnData.TabStop = false;
            this.btnData.Text = "Data<br><br><size=8.25>Script data</size></br></br>";
            this.btnData.Click += new System.EventHandler(this.btnData_Click);
            // 
            // btnStructure
            // 
            this.btnStructure.AllowFocus = false;
            this.btnStructure.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.btnStructure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStructure.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.btnStructure.Appearance.Options.UseFont = true;
            this.btnStructure.Appearance.Options.UseTextOptions = true;
            this.btnStructure.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnStructure.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnStructure.AppearanceHovered.Options.UseTextOptions = true;
            this.btnStructure.AppearanceHovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.btnStructure.AppearanceHovered.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.btnStructure.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnStructure.GroupIndex = 0;
            this.btnStructure.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.btnStructure.ImageOptions.ImageToTextIndent = 20;
            this.btnStructure.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnStructure.Location = new System.Drawing.Point(35, 51);
            this.btnStructure.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.btnStructure.Name = "btnStructure";
            this.btnStructure.Size = new System.Drawing.Size(517, 60);
            this.btnStructure.TabIndex = 41;
            this.btnStructure.TabStop = false;
            this.btnStructure.Text = "Structure<br><br><size=8.25>Script structure</size></br></br>";
            this.btnStructure.Click += new System.EventHandler(this.btnStructure_Click);
            // 
            // lblScriptingMode
            // 
            this.lblScriptingMode.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblScriptingMode.Appearance.Options.UseFont = true;
            this.lblScriptingMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblScriptingMode.Location = new System.Drawing.Point(15, 14);
            this.lblScriptingMode.Margin = new System.Windows.Forms.Padding(0);
            this.lblScriptingMode.Name = "lblScriptingMode";
            this.lblScriptingMode.Size = new System.Drawing.Size(102, 21);
            this.lblScriptingMode.TabIndex = 40;
            this.lblScriptingMode.Text = "Scripting mode:";
            // 
            // ScriptingMode
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Name = "ScriptingMode";
            this.Size = new System.Drawing.Size(557, 368);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
