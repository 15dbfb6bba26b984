using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Controls;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Saves the current project as an automation script: the batch export page chooses the
    /// output and shows the script; Save writes it and closes the window.
    /// </summary>
    internal class SaveProjectAsBatch : XtraForm
    {
        #region Fields

        private AxBatchExport m_batchExport;
        private PanelControl m_pnlButtons;
        private SimpleButton m_btnSave;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        /// <summary>
        /// Starts on the project's output type.
        /// </summary>
        public SaveProjectAsBatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts on the given output type.
        /// </summary>
        public SaveProjectAsBatch(OutputType outputType)
            : this()
        {
            m_batchExport.SelectOutputType(outputType);
        }

        private void InitializeComponent()
        {
            m_batchExport = new AxBatchExport();
            m_pnlButtons = new PanelControl();
            m_btnSave = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_batchExport.Dock = DockStyle.Fill;
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.Height = 44;
            m_btnSave.Text = GuiStrings.MainSave;
            m_btnSave.Location = new Point(652, 10);
            m_btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnSave.Click += BtnSave_Click;
            m_btnCancel.Text = GuiStrings.MainCancel;
            m_btnCancel.Location = new Point(733, 10);
            m_btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_pnlButtons.Controls.AddRange(new Control[] { m_btnSave, m_btnCancel });
            ClientSize = new Size(820, 600);
            Controls.Add(m_batchExport);
            Controls.Add(m_pnlButtons);
            CancelButton = m_btnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save as automation script";
            ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The batch export page.
        /// </summary>
        public AxBatchExport AxBatchExport
        {
            get { return m_batchExport; }
        }

        #endregion

        #region Methods

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (m_batchExport.Save())
            {
                MetroMessage.Info(this, strings.BatchScriptSaved);
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
