// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>A tab page.</summary>
    public class XtraTabPage : TabPage
    {
        public bool PageVisible { get; set; } = true;

        /// <summary>A control anchored on all sides at the page's corner fills the page, as the designer sized it.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (Control c in Controls)
            {
                if (c.Dock == DockStyle.None && c.Location.IsEmpty && c.Anchor == (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right))
                {
                    c.Size = ClientSize;
                }
            }
        }

        /// <summary>Lays out the page's anchored controls again when the page is shown.</summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                PerformLayout();
            }
        }
    }

    /// <summary>A tab control; SelectedTabPage is the shown page.</summary>
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        #region ISupportInitialize
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }
        #endregion

        public BorderStyles BorderStylePage { get; set; }
        public BorderStyles BorderStyle { get; set; }
        /// <summary>False hides the tab headers: the pages fill the control.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return m_showTabHeader; }
            set
            {
                m_showTabHeader = value;
                OnResize(System.EventArgs.Empty);
            }
        }

        private DefaultBoolean m_showTabHeader;

        public override System.Drawing.Rectangle DisplayRectangle
        {
            get { return m_showTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }
    }
}
