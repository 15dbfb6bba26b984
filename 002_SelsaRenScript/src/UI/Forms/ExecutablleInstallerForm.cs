using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.General;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the executable installer output settings over the current project's options; OK saves them once the page finds them
    /// correct.
    /// </summary>
    internal class ExecutablleInstallerForm : XtraForm
    {
        #region Fields

        private readonly ProjectOptions m_options = ScriptProject.Instance.Options;
        private OutputNet m_page;
        private PanelControl m_pnlButtons;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        public ExecutablleInstallerForm()
        {
            InitializeComponent();
            m_page.LoadOptions(m_options);
        }

        private void InitializeComponent()
        {
            m_page = new OutputNet();
            m_pnlButtons = new PanelControl();
            m_btnOk = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_page.Dock = DockStyle.Fill;
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.Height = 44;
            m_btnOk.Text = "OK";
            m_btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnOk.Click += BtnOk_Click;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_pnlButtons.Controls.AddRange(new Control[] { m_btnOk, m_btnCancel });
            ClientSize = new Size(m_page.Width, m_page.Height + m_pnlButtons.Height);
            m_btnCancel.Location = new Point(ClientSize.Width - 87, 10);
            m_btnOk.Location = new Point(ClientSize.Width - 168, 10);
            Controls.Add(m_page);
            Controls.Add(m_pnlButtons);
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Executable installer settings";
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string problem = m_page.CheckCorrect();
            if (!string.IsNullOrEmpty(problem))
            {
                MetroMessage.Info(this, problem);
                return;
            }
            m_page.SaveOptions(m_options);
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
