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
        public DefaultBoolean ShowTabHeader { get; set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }
    }
}
