using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits a data object's alias or its maximum number of rows.
    /// </summary>
    internal class InputForm : XtraForm
    {
        #region Fields

        private readonly bool m_isMaxRows;
        private LabelControl m_lblName;
        private TextEdit m_txtValue;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        /// <summary>
        /// Edits the alias of the object.
        /// </summary>
        public InputForm(string objectName, string alias)
        {
            InitializeComponent("Edit object alias", objectName);
            m_txtValue.Text = alias;
        }

        /// <summary>
        /// Edits the maximum number of rows of the object.
        /// </summary>
        public InputForm(string objectName, int maxRows)
        {
            m_isMaxRows = true;
            InitializeComponent("Edit max value", objectName);
            m_txtValue.Text = maxRows < 0 ? "0" : maxRows.ToString();
        }

        private void InitializeComponent(string caption, string objectName)
        {
            m_lblName = new LabelControl();
            m_txtValue = new TextEdit();
            m_btnOk = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_lblName.Location = new Point(12, 12);
            m_lblName.Text = objectName;
            m_txtValue.Location = new Point(12, 36);
            m_txtValue.Size = new Size(336, 20);
            m_btnOk.Location = new Point(192, 68);
            m_btnOk.Text = "OK";
            m_btnOk.Click += BtnOk_Click;
            m_btnCancel.Location = new Point(273, 68);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(360, 102);
            Controls.AddRange(new Control[] { m_lblName, m_txtValue, m_btnOk, m_btnCancel });
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = caption;
            ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The alias entered.
        /// </summary>
        public string NewAlias
        {
            get { return m_txtValue.Text.Trim(); }
        }

        /// <summary>
        /// The maximum number of rows entered; 0 means all rows.
        /// </summary>
        public int NewMaxRows { get; private set; }

        #endregion

        #region Methods

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (m_isMaxRows)
            {
                int value;
                if (!int.TryParse(m_txtValue.Text.Trim(), out value) || value < 0)
                {
                    XtraMessageBox.Show(this, "Enter a whole number of 0 or more.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                NewMaxRows = value;
            }
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
