using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Script.UI.Controls;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Modal progress window: runs the work of an <see cref="IProgressInfo"/> through its inline progress
    /// control, and closes with OK when the work succeeded, or Cancel when it failed or was stopped.
    /// </summary>
    internal class ProgressBarForm : XtraForm
    {
        #region Fields

        private readonly IProgressInfo m_progressInfo;
        private readonly bool m_cancelButtonVisible;
        private ScriptInlineProgress m_inLineProgress;

        #endregion

        #region Construct

        public ProgressBarForm(IProgressInfo progressInfo, bool cancelButtonVisible)
        {
            m_progressInfo = progressInfo;
            m_cancelButtonVisible = cancelButtonVisible;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_inLineProgress = new ScriptInlineProgress();
            SuspendLayout();
            m_inLineProgress.Dock = DockStyle.Fill;
            m_inLineProgress.OnFinish += InLineProgress_OnFinish;
            ClientSize = new Size(460, 110);
            Controls.Add(m_inLineProgress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Please wait";
            ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The progress control that the work reports to.
        /// </summary>
        public ScriptInlineProgress InLineProgress
        {
            get { return m_inLineProgress; }
        }

        #endregion

        #region Methods

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_inLineProgress.StartProcessing(m_progressInfo, m_cancelButtonVisible);
        }

        private void InLineProgress_OnFinish(bool succeeded)
        {
            DialogResult = succeeded ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
