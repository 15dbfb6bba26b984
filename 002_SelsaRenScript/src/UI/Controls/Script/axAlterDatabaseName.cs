/*
 * Lists one axAlterDatabaseItem row per checked database inside a panel that a vertical scrollbar
 * moves. On load it clears and refills the static AlterDbNameMapper and sizes the panel at 30
 * pixels per row. When there are fewer than five rows, it shrinks itself and hides the scrollbar.
 * Each row's Bind replaces the placeholder entry added here with the row that is actually shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// Control for alter script options
    /// </summary>
    public class AxAlterDatabaseName : DevExpress.XtraEditors.XtraUserControl
    {
        #region Constructor
        public AxAlterDatabaseName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so every instance shares it, and axAlterDatabaseItem.Bind reads it.
        /// </summary>
        public static Dictionary<string, axAlterDatabaseItem> AlterDbNameMapper = new Dictionary<string, axAlterDatabaseItem>();

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            AlterDbNameMapper.Clear();
            int count = ScriptProject.Instance.Model.CheckedDbs.Values.Count;
            int panelHeight = count * 30;

            panel.Left = 0;
            panel.Top = 0;
            panel.Height = panelHeight;

            // With the designer scrollbar height of 128 and six databases, the panel is 180 high
            // and Maximum is 180 - 128 + 30 = 82.
            this.axMetroScrollBar.Maximum = panelHeight - this.axMetroScrollBar.Height + 30;
            this.axMetroScrollBar.LargeChange = 30;
            if (count < 5)
            {
                // Example: three databases give a height of 90 and no scrollbar.
                this.Height = count * 30;
                this.axMetroScrollBar.Visible = false;
            }
            else
            {
                this.axMetroScrollBar.Visible = true;
            };
            int i = 1;
            foreach (string str in ScriptProject.Instance.Model.CheckedDbs.Values)
            {
                // Placeholder so the key exists; the row built next overwrites it from its Bind.
                AlterDbNameMapper.Add(str, new axAlterDatabaseItem());
                DisplayAlterDatabaseControls(str, i++);
            }
        }

        private void DisplayAlterDatabaseControls(string value, int count)
        {
            Control ctrl = new axAlterDatabaseItem(value);
            ctrl.Dock = DockStyle.Bottom;
            ctrl.Parent = this.panel;
        }

        #endregion

        #region Events

        private void axMetroScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Moves the panel up by the scroll position, so a value of 30 hides the first row.
            this.panel.Top = -e.NewValue;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel = new DevExpress.XtraEditors.PanelControl();
            this.tbpAlterDbName = new DevExpress.XtraEditors.PanelControl();
            this.axMetroScrollBar = new DevExpress.XtraEditors.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbpAlterDbName)).BeginInit();
            this.tbpAlterDbName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(563, 134);
            this.panel.TabIndex = 1;
            // 
            // tbpAlterDbName
            // 
            this.tbpAlterDbName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbpAlterDbName.Controls.Add(this.axMetroScrollBar);
            this.tbpAlterDbName.Location = new System.Drawing.Point(564, 0);
            this.tbpAlterDbName.Name = "tbpAlterDbName";
            this.tbpAlterDbName.Size = new System.Drawing.Size(27, 134);
            this.tbpAlterDbName.TabIndex = 2;
            // 
            // axMetroScrollBar
            // 
            this.axMetroScrollBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.axMetroScrollBar.Location = new System.Drawing.Point(4, 3);
            this.axMetroScrollBar.Name = "axMetroScrollBar";
            this.axMetroScrollBar.Size = new System.Drawing.Size(19, 128);
            this.axMetroScrollBar.TabIndex = 3;
            this.axMetroScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.axMetroScrollBar1_Scroll);
            // 
            // AxAlterDatabaseName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbpAlterDbName);
            this.Controls.Add(this.panel);
            this.Name = "AxAlterDatabaseName";
            this.Size = new System.Drawing.Size(591, 134);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbpAlterDbName)).EndInit();
            this.tbpAlterDbName.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel;
        private DevExpress.XtraEditors.PanelControl tbpAlterDbName;
         private DevExpress.XtraEditors.VScrollBar axMetroScrollBar;
    }
}
