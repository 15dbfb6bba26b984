using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits one output's settings page over the current project's options; OK saves them once the page finds them
    /// correct.
    /// </summary>
    internal class OutputSettingsForm : XtraForm
    {
        #region Fields

        private readonly ProjectOptions m_options = ScriptProject.Instance.Options;
        private readonly Control m_page;
        private readonly Func<string> m_checkCorrect;
        private readonly Action<ProjectOptions> m_saveOptions;
        private PanelControl m_pnlButtons;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        protected OutputSettingsForm(Control page, string caption, Action<ProjectOptions> loadOptions,
            Func<string> checkCorrect, Action<ProjectOptions> saveOptions)
        {
            m_page = page;
            m_checkCorrect = checkCorrect;
            m_saveOptions = saveOptions;
            InitializeComponent(caption);
            loadOptions(m_options);
        }

        private void InitializeComponent(string caption)
        {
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
            Text = caption;
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string problem = m_checkCorrect();
            if (!string.IsNullOrEmpty(problem))
            {
                MetroMessage.Info(this, problem);
                return;
            }
            m_saveOptions(m_options);
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
