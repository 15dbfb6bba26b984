using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Tells the user that a feature needs another edition of the program.
    /// </summary>
    internal class EditionNoticeForm : XtraForm
    {
        #region Fields

        private LabelControl m_lblTitle;
        private LabelControl m_lblContent;
        private SimpleButton m_btnOk;

        #endregion

        #region Construct

        public EditionNoticeForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_lblTitle = new LabelControl();
            m_lblContent = new LabelControl();
            m_btnOk = new SimpleButton();
            SuspendLayout();
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Font = new Font(Font, FontStyle.Bold);
            m_lblTitle.Padding = new Padding(8);
            m_lblContent.Dock = DockStyle.Fill;
            m_lblContent.Padding = new Padding(8);
            m_btnOk.Text = "OK";
            m_btnOk.DialogResult = DialogResult.OK;
            m_btnOk.Dock = DockStyle.Bottom;
            ClientSize = new Size(520, 160);
            Controls.Add(m_lblContent);
            Controls.Add(m_lblTitle);
            Controls.Add(m_btnOk);
            AcceptButton = m_btnOk;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edition notice";
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the notice's title and text.
        /// </summary>
        public void NoticeContent(string title, string content)
        {
            m_lblTitle.Text = title;
            m_lblTitle.Visible = !string.IsNullOrEmpty(title);
            m_lblContent.Text = content;
        }

        #endregion
    }
}
