// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A busy indicator with caption and description, over a panel.</summary>
    public class ProgressPanel : Panel
    {
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };
        private readonly Label m_description = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };
        private readonly ProgressBar m_bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 10 };

        public ProgressPanel()
        {
            Controls.Add(m_bar);
            Controls.Add(m_description);
            Controls.Add(m_caption);
        }

        public string Caption { get { return m_caption.Text; } set { m_caption.Text = value; } }
        public string Description { get { return m_description.Text; } set { m_description.Text = value; } }
        public bool ShowDescription { get { return m_description.Visible; } set { m_description.Visible = value; } }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public int BarAnimationElementThickness { get; set; }
        public bool ShowToolTips { get; set; }
        public IStyleController StyleController { get; set; }
    }
}
