using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Shows the results of a scripting run (the files written) as read-only text.
    /// </summary>
    internal class ResultsForm : XtraForm
    {
        #region Fields

        private TextBox m_txtResults;
        private SimpleButton m_btnClose;

        #endregion

        #region Construct

        public ResultsForm(string results)
        {
            InitializeComponent();
            m_txtResults.Text = results;
        }

        private void InitializeComponent()
        {
            m_txtResults = new TextBox();
            m_btnClose = new SimpleButton();
            SuspendLayout();
            m_txtResults.Dock = DockStyle.Fill;
            m_txtResults.Multiline = true;
            m_txtResults.ReadOnly = true;
            m_txtResults.ScrollBars = ScrollBars.Both;
            m_btnClose.Dock = DockStyle.Bottom;
            m_btnClose.Text = "Close";
            m_btnClose.DialogResult = DialogResult.OK;
            ClientSize = new Size(600, 400);
            Controls.Add(m_txtResults);
            Controls.Add(m_btnClose);
            AcceptButton = m_btnClose;
            CancelButton = m_btnClose;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Results";
            ResumeLayout(false);
        }

        #endregion
    }
}
