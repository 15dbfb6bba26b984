using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Controls;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits one comment format of the options (script or object header or footer) in the SQL
    /// editor page; OK writes the text back, Default puts the standard template in the editor.
    /// </summary>
    internal class ScriptFormatEditor : XtraForm
    {
        #region Fields

        private readonly ProjectOptions m_options;
        private AxSqlEditor m_editor;
        private PanelControl m_pnlButtons;
        private SimpleButton m_btnDefault;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        /// <summary>
        /// Edits the format of <paramref name="commentType"/>; null options mean the current
        /// project's.
        /// </summary>
        public ScriptFormatEditor(AxSqlEditor.CmtType commentType, ProjectOptions options)
        {
            m_options = options ?? ScriptProject.Instance.Options;
            InitializeComponent();
            Text = GetCaption(commentType);
            m_editor.SetMode(commentType);
            m_editor.LoadOption(m_options);
            m_editor.ActivateOptionPage();
        }

        private void InitializeComponent()
        {
            m_editor = new AxSqlEditor();
            m_pnlButtons = new PanelControl();
            m_btnDefault = new SimpleButton();
            m_btnOk = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_editor.Dock = DockStyle.Fill;
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.Height = 44;
            m_btnDefault.Text = "Default";
            m_btnDefault.Location = new Point(10, 10);
            m_btnDefault.Click += BtnDefault_Click;
            m_btnOk.Text = "OK";
            m_btnOk.Location = new Point(412, 10);
            m_btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnOk.Click += BtnOk_Click;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Location = new Point(493, 10);
            m_btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_pnlButtons.Controls.AddRange(new Control[] { m_btnDefault, m_btnOk, m_btnCancel });
            ClientSize = new Size(580, 360);
            Controls.Add(m_editor);
            Controls.Add(m_pnlButtons);
            CancelButton = m_btnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        private static string GetCaption(AxSqlEditor.CmtType commentType)
        {
            switch (commentType)
            {
                case AxSqlEditor.CmtType.Footer:
                    return "Script footer";
                case AxSqlEditor.CmtType.ObjHeader:
                    return "Object header";
                case AxSqlEditor.CmtType.ObjComment:
                    return "Object comment";
                case AxSqlEditor.CmtType.ObjFooter:
                    return "Object footer";
                default:
                    return "Script header";
            }
        }

        private void BtnDefault_Click(object sender, EventArgs e)
        {
            m_editor.SetDefault();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            m_editor.SaveOption(m_options, true);
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
