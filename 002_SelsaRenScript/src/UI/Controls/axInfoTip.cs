/*
 * A 16×16 info icon that shows a DevExpress super tooltip. The title and text of that tooltip are
 * kept in m_superTipSettings through HeaderText and Description. superTip_GetActiveObjectInfo
 * rebuilds the tooltip from those two values each time it is about to show. TooltipTitle and
 * TooltipText keep their own pair of fields and send them through SetTooltipInner to attach a
 * super tip directly to the picture. The picture fills the control, and its clicks are raised as
 * this control's own Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.UI.Controls
{
    public class axInfoTip : DevExpress.XtraEditors.XtraUserControl
    {
        public enum TipSize
        {
            Small = 0,
            Big = 1
        }

        bool m_groupHeaderTip = false;
        /// <summary>
        /// Stores only the title and text; the GetActiveObjectInfo handler reads them whenever the
        /// tooltip is shown.
        /// </summary>
        DevExpress.Utils.ToolTipControlInfo m_superTipSettings = new DevExpress.Utils.ToolTipControlInfo();
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PictureEdit pbInfoTip;
        TipSize m_tipSize;
        string m_tooltipText;
        string m_tooltipTitle;


        public axInfoTip()
        {
            InitializeComponent();

            this.SetIcons();

            pbInfoTip.Properties.ContextMenuStrip = new ContextMenuStrip();
            // Setting ControlSize runs UpdateControl, which fixes the control at 16×16.
            this.ControlSize = axInfoTip.TipSize.Small;
            this.TabStop = false;
        }

        void SetIcons()
        {
            this.pbInfoTip.Image = Icons.InfoIcon.Small(SelsaRen.Common.UI.BackColorType.Undefined);
        }

        #region Instance properties

        public Image Icon
        {
            get { return pbInfoTip.Image; }
            set { this.pbInfoTip.Image = value; }
        }

        public string HeaderText
        {
            get => m_superTipSettings.Title;
            set => m_superTipSettings.Title = value;
        }

        public string Description
        {
            get => m_superTipSettings.Text;
            set => m_superTipSettings.Text = value;
        }

        public TipSize ControlSize
        {
            get { return m_tipSize; }
            set
            {
                m_tipSize = value;
                UpdateControl();
            }
        }

        internal bool GroupHeaderTip
        {
            get { return m_groupHeaderTip; }
            set
            {
                m_groupHeaderTip = value;
                UpdateControl();
            }
        }

        #endregion

        /// <summary>
        /// Acts only for Small; with Big the current size is kept unchanged.
        /// </summary>
        void UpdateControl()
        {
            if (m_tipSize == TipSize.Small)
            {
                Size s = this.Size;
                s.Width = 16;
                s.Height = 16;
                this.Size = s;
            }
        }

        /// <summary>
        /// The picture is docked to fill the control, so forwarding its click here is how
        /// subscribers to this control's Click event get notified.
        /// </summary>
        private void pbInfoTip_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        #region Properties
        /// <summary>
        /// Gets or sets tooltip text of axInfoTip
        /// </summary>
        public string TooltipText
        {
            get
            {
                return m_tooltipText;
            }
            set
            {
                // Skips rebuilding the tooltip when the value has not changed.
                if (m_tooltipText == value)
                    return;

                m_tooltipText = value;
               // Passes the stored title with the new text so the two stay paired. isFromProperty
               // is true because the field was already set above.
               SetTooltipInner(TooltipTitle, value, true);
            }
        }

        /// <summary>
        /// Gets or sets tooltip title of axInfoTip
        /// </summary>
        public string TooltipTitle
        {
            get
            {
                return m_tooltipTitle;
            }
            set
            {
                if (m_tooltipTitle == value)
                    return;

                m_tooltipTitle = value;
                SetTooltipInner(value, TooltipText, true);
            }
        }
        #endregion

        /// <summary>
        /// Uses the captioned layout only when the title has visible characters; otherwise the
        /// tooltip shows the description alone. When called from outside a property setter, it also
        /// writes both values back to the fields.
        /// </summary>
        void SetTooltipInner(string title, string description, bool isFromProperty)
        {
            DevExpress.Utils.SuperToolTip st = !string.IsNullOrWhiteSpace(title)
                ? BindingUtils.CreateSuperTipWithCaption(title, description)
                : BindingUtils.CreateSuperTooltip(description);

            this.superTip.SetSuperTip(pbInfoTip, st);

            if (isFromProperty)
                return;

            m_tooltipTitle = title;
            m_tooltipText = description;
        }

        /// <summary>
        /// Fires when tooltip is about to render
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void superTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // A new tooltip is built on every show, so changes to HeaderText or Description appear
            // the next time it opens. A LeftIndent of 0 lines the text up flush with the title.
            e.Info = new DevExpress.Utils.ToolTipControlInfo(superTip, Description, HeaderText);
            e.Info.SuperTip = new DevExpress.Utils.SuperToolTip();
            e.Info.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = HeaderText, LeftIndent = 0 });
            e.Info.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = Description, LeftIndent = 0 });
        }

        private void axInfoTip_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    break;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns superTip, which was created with that container, so disposing
            // components releases it as well.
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
            this.components = new System.ComponentModel.Container();
            this.pbInfoTip = new DevExpress.XtraEditors.PictureEdit();
            this.superTip = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfoTip.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pbInfoTip
            // 
            this.pbInfoTip.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbInfoTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbInfoTip.Location = new System.Drawing.Point(0, 0);
            this.pbInfoTip.Name = "pbInfoTip";
            this.pbInfoTip.Properties.AllowFocused = false;
            this.pbInfoTip.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pbInfoTip.Properties.Appearance.Options.UseBackColor = true;
            this.pbInfoTip.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbInfoTip.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pbInfoTip.Size = new System.Drawing.Size(16, 16);
            this.pbInfoTip.TabIndex = 0;
            this.pbInfoTip.ToolTipController = this.superTip;
            this.pbInfoTip.Click += new System.EventHandler(this.pbInfoTip_Click);
            // 
            // superTip
            // 
            this.superTip.ShowBeak = true;
            this.superTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.superTip.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.superTip_GetActiveObjectInfo);
            // 
            // axInfoTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbInfoTip);
            this.MinimumSize = new System.Drawing.Size(16, 16);
            this.Name = "axInfoTip";
            this.Size = new System.Drawing.Size(16, 16);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.axInfoTip_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfoTip.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the ToolTipController that is assigned to pbInfoTip; its GetActiveObjectInfo event
        /// is handled above.
        /// </summary>
        private DevExpress.Utils.ToolTipController superTip;
        #endregion
    }
}
