using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// A running bar with a caption, shown while the wizard talks to the server; the wizard hides it
    /// when the work is done.
    /// </summary>
    internal class AxProgress : XtraUserControl
    {
        #region Fields

        private LabelControl lblCaption;
        private ProgressBar pbMarquee;

        #endregion

        #region Constructor

        public AxProgress()
        {
            InitializeComponent();
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.lblCaption = new DevExpress.XtraEditors.LabelControl();
            this.pbMarquee = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(300, 16);
            this.lblCaption.Text = "Connecting...";
            // 
            // pbMarquee
            // 
            this.pbMarquee.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbMarquee.MarqueeAnimationSpeed = 30;
            this.pbMarquee.Name = "pbMarquee";
            this.pbMarquee.Size = new System.Drawing.Size(300, 16);
            this.pbMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // AxProgress
            // 
            this.Controls.Add(this.pbMarquee);
            this.Controls.Add(this.lblCaption);
            this.Name = "AxProgress";
            this.Size = new System.Drawing.Size(300, 36);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
