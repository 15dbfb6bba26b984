using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Script.UI.Controls
{
    partial class axGroup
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
            this.lblServerUsage = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblServerUsage
            // 
            this.lblServerUsage.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblServerUsage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lblServerUsage.Appearance.Options.UseFont = true;
            this.lblServerUsage.Appearance.Options.UseForeColor = true;
            this.lblServerUsage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblServerUsage.Location = new System.Drawing.Point(0, 0);
            this.lblServerUsage.Name = "lblServerUsage";
            this.lblServerUsage.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblServerUsage.Size = new System.Drawing.Size(99, 19);
            this.lblServerUsage.TabIndex = 18;
            this.lblServerUsage.Text = "Server usage";
            // 
            // axGroup
            // 
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblServerUsage);
            this.Name = "axGroup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private int m_bottomSpacing = 10;
        private DevExpress.XtraEditors.LabelControl lblServerUsage;
        readonly List<axOption> options = new List<axOption>();
    }
}
