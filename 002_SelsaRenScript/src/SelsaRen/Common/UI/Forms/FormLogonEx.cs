using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>
    /// The logon dialog: a connection editor and the database to use. OK first checks the
    /// connection; only a connection that opens closes the dialog and is written back into the
    /// session it was given.
    /// </summary>
    public class FormLogonEx : Form
    {
        #region Fields

        private readonly CurrentSession m_session;
        private readonly SqlServerDatasourceEditor m_editor = new SqlServerDatasourceEditor();
        private readonly TextBox m_database = new TextBox();

        #endregion

        /// <summary>A dialog that edits <paramref name="session"/>.</summary>
        public FormLogonEx(CurrentSession session)
        {
            m_session = session;
            Text = "Connect to SQL Server";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 200);

            m_editor.SetBounds(8, 8, 424, 120);
            Label label = new Label { Text = "Database:", AutoSize = true, Left = 11, Top = 136 };
            m_database.SetBounds(138, 133, 294, 22);
            Button ok = new Button { Text = "OK" };
            ok.SetBounds(276, 166, 75, 24);
            ok.Click += (s, e) => Confirm();
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(357, 166, 75, 24);
            Controls.AddRange(new Control[] { m_editor, label, m_database, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            if (session != null)
            {
                m_editor.Initialize(session);
                m_database.Text = session.DatabaseName;
            }
        }

        /// <summary>Whether the Azure Active Directory logins are offered.</summary>
        public bool AzureAuthenticationEnabled
        {
            get { return m_editor.AzureAuthenticationEnabled; }
            set { m_editor.AzureAuthenticationEnabled = value; }
        }

        private void Confirm()
        {
            m_editor.DatabaseName = m_database.Text.Trim();
            if (!m_editor.ValidateUserInput(false) || !m_editor.CheckConnection())
            {
                return;
            }
            m_editor.SaveOptions();
            if (m_session != null)
            {
                m_session.Clone(m_editor);
                m_session.AuthenticationMethod = m_editor.AuthenticationMethod;
                m_session.Encrypt = m_editor.Encrypt;
                m_session.Timeout = m_editor.Timeout;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
