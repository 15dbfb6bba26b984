using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// Edits a SQL Server connection: server (with the recent servers), authentication, login and
    /// password. It is an <see cref="IDatabaseInfo"/>, so callers copy it into a
    /// <see cref="CurrentSession"/> or a <see cref="Database"/>.
    /// </summary>
    public class SqlServerDatasourceEditor : UserControl, IDatabaseInfo
    {
        #region Fields

        private const string WINDOWS = "Windows authentication";
        private const string SQL = "SQL Server authentication";
        private const string AD_PASSWORD = "Active Directory - Password";
        private const string AD_INTEGRATED = "Active Directory - Integrated";
        private const string AD_INTERACTIVE = "Active Directory - Universal with MFA";

        private readonly ComboBox m_server = new ComboBox();
        private readonly ComboBox m_authentication = new ComboBox();
        private readonly TextBox m_login = new TextBox();
        private readonly TextBox m_password = new TextBox();
        private readonly CheckBox m_savePassword = new CheckBox();
        private bool m_azureAuthenticationEnabled;
        private bool m_loading;

        #endregion

        #region Constructors

        /// <summary>An editor for the local server with Windows authentication.</summary>
        public SqlServerDatasourceEditor()
        {
            DatabaseName = string.Empty;
            Timeout = 15;
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Server:", m_server);
            AddRow(table, "Authentication:", m_authentication);
            AddRow(table, "Login:", m_login);
            AddRow(table, "Password:", m_password);
            AddRow(table, string.Empty, m_savePassword);
            Controls.Add(table);
            Size = new System.Drawing.Size(420, 145);
            m_savePassword.Text = "Save password";

            m_authentication.DropDownStyle = ComboBoxStyle.DropDownList;
            m_password.UseSystemPasswordChar = true;
            FillAuthentications();
            m_authentication.SelectedItem = WINDOWS;
            LoadRecentServers();
            m_server.Text = CurrentSession.DEFAULT_SERVER;

            m_server.TextChanged += (s, e) => RaiseOptionsChanged();
            m_login.TextChanged += (s, e) => RaiseOptionsChanged();
            m_password.TextChanged += (s, e) => RaiseOptionsChanged();
            m_authentication.SelectedIndexChanged += (s, e) =>
            {
                UpdateCredentialFields();
                RaiseOptionsChanged();
            };
            UpdateCredentialFields();
        }

        #endregion

        #region Events

        /// <summary>Raised when the user changes any connection setting.</summary>
        public event Action OptionsChanged;

        #endregion

        #region Properties

        public string ServerName
        {
            get { return m_server.Text.Trim(); }
            set { m_server.Text = value ?? string.Empty; }
        }

        /// <summary>The database to connect to; the editor shows no field for it.</summary>
        public string DatabaseName { get; set; }

        public string Login
        {
            get { return m_login.Text; }
            set { m_login.Text = value ?? string.Empty; }
        }

        public string Password
        {
            get { return m_password.Text; }
            set { m_password.Text = value ?? string.Empty; }
        }

        /// <summary>True for Windows authentication.</summary>
        public bool TrustedConnection
        {
            get { return WINDOWS.Equals(m_authentication.SelectedItem); }
        }

        /// <summary>
        /// The Azure AD method, or NotSpecified for the Windows and SQL Server logins. Setting an
        /// Azure method switches the Azure choices on.
        /// </summary>
        public SqlAuthenticationMethod AuthenticationMethod
        {
            get
            {
                string item = m_authentication.SelectedItem as string;
                if (item == AD_PASSWORD)
                {
                    return SqlAuthenticationMethod.ActiveDirectoryPassword;
                }
                if (item == AD_INTEGRATED)
                {
                    return SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                }
                if (item == AD_INTERACTIVE)
                {
                    return SqlAuthenticationMethod.ActiveDirectoryInteractive;
                }
                return SqlAuthenticationMethod.NotSpecified;
            }
            set
            {
                switch (value)
                {
                    case SqlAuthenticationMethod.ActiveDirectoryPassword:
                        AzureAuthenticationEnabled = true;
                        m_authentication.SelectedItem = AD_PASSWORD;
                        break;
                    case SqlAuthenticationMethod.ActiveDirectoryIntegrated:
                        AzureAuthenticationEnabled = true;
                        m_authentication.SelectedItem = AD_INTEGRATED;
                        break;
                    case SqlAuthenticationMethod.ActiveDirectoryInteractive:
                        AzureAuthenticationEnabled = true;
                        m_authentication.SelectedItem = AD_INTERACTIVE;
                        break;
                    default:
                        if (!TrustedConnection)
                        {
                            m_authentication.SelectedItem = SQL;
                        }
                        break;
                }
            }
        }

        /// <summary>Whether the Azure Active Directory methods are offered.</summary>
        public bool AzureAuthenticationEnabled
        {
            get { return m_azureAuthenticationEnabled; }
            set
            {
                if (m_azureAuthenticationEnabled == value)
                {
                    return;
                }
                m_azureAuthenticationEnabled = value;
                object selected = m_authentication.SelectedItem;
                FillAuthentications();
                m_authentication.SelectedItem = m_authentication.Items.Contains(selected) ? selected : WINDOWS;
            }
        }

        /// <summary>Whether the connection is encrypted.</summary>
        public bool Encrypt { get; set; }

        /// <summary>Whether the password is kept (encrypted) in the saved project: the "Save password" box.</summary>
        public bool StoreEncryptedPassword
        {
            get { return m_savePassword.Checked; }
            set { m_savePassword.Checked = value; }
        }

        /// <summary>Connect timeout in seconds.</summary>
        public uint Timeout { get; set; }

        /// <summary>The SqlClient connection string of the edited settings.</summary>
        public string ConnectionString
        {
            get { return ToSession().ConnectionString; }
        }

        #endregion

        #region Methods

        /// <summary>Shows the settings of <paramref name="info"/>.</summary>
        public void Initialize(IDatabaseInfo info)
        {
            if (info == null)
            {
                return;
            }
            m_loading = true;
            try
            {
                ServerName = info.ServerName;
                DatabaseName = info.DatabaseName ?? string.Empty;
                m_authentication.SelectedItem = info.TrustedConnection ? WINDOWS : SQL;
                Login = info.Login;
                Password = info.Password;
                CurrentSession session = info as CurrentSession;
                if (session != null)
                {
                    AuthenticationMethod = session.AuthenticationMethod;
                    Encrypt = session.Encrypt;
                    Timeout = session.Timeout;
                    StoreEncryptedPassword = session.StoreEncryptedPassword;
                }
            }
            finally
            {
                m_loading = false;
            }
        }

        /// <summary>
        /// Checks that a server is given and, for the logins that need one, a login name; unless
        /// <paramref name="silentMode"/>, tells the user what is missing.
        /// </summary>
        public bool ValidateUserInput(bool silentMode)
        {
            string problem = null;
            if (ServerName.Length == 0)
            {
                problem = "Specify the server name.";
            }
            else if (NeedsLogin() && Login.Trim().Length == 0)
            {
                problem = "Specify the login name.";
            }
            if (problem == null)
            {
                return true;
            }
            if (!silentMode)
            {
                MetroMessage.Warning(this, problem, MessageBoxButtons.OK);
            }
            return false;
        }

        /// <summary>Opens and closes a connection with the settings; tells the user why one fails.</summary>
        public bool CheckConnection()
        {
            try
            {
                using (new SourceControl.UI.WaitingOperation(this))
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException || ex is ArgumentException)
            {
                MetroMessage.Warning(this, "Could not connect to " + ServerName + ":\n" + ex.Message, MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>Puts the server at the top of the recent servers and stores them.</summary>
        public void SaveOptions()
        {
            RecentServerList list = RecentServerList.Load(RecentServerList.DefaultFile);
            list.Add(ServerName);
            try
            {
                list.Save(RecentServerList.DefaultFile);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            LoadRecentServers(list);
        }

        /// <summary>Lets the user set the encryption and timeout of an Azure connection.</summary>
        public void ShowAzureSqlConnectionOptionsForm()
        {
            using (Form form = new Form())
            using (CheckBox encrypt = new CheckBox())
            using (NumericUpDown timeout = new NumericUpDown())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "Azure SQL connection options";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new System.Drawing.Size(300, 110);
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                encrypt.Text = "Encrypt connection";
                encrypt.Checked = Encrypt;
                encrypt.SetBounds(12, 12, 270, 22);
                timeout.Minimum = 0;
                timeout.Maximum = 3600;
                timeout.Value = Math.Min(3600u, Timeout);
                timeout.SetBounds(150, 40, 80, 22);
                Label label = new Label { Text = "Timeout (seconds):", AutoSize = true, Left = 12, Top = 44 };
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(126, 76, 75, 24);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(207, 76, 75, 24);
                form.Controls.AddRange(new Control[] { encrypt, label, timeout, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Encrypt = encrypt.Checked;
                    Timeout = (uint)timeout.Value;
                    RaiseOptionsChanged();
                }
            }
        }

        private CurrentSession ToSession()
        {
            CurrentSession session = new CurrentSession(this);
            session.AuthenticationMethod = AuthenticationMethod;
            session.Encrypt = Encrypt;
            session.Timeout = Timeout;
            return session;
        }

        private bool NeedsLogin()
        {
            return !TrustedConnection && AuthenticationMethod != SqlAuthenticationMethod.ActiveDirectoryIntegrated;
        }

        private void FillAuthentications()
        {
            m_authentication.Items.Clear();
            m_authentication.Items.Add(WINDOWS);
            m_authentication.Items.Add(SQL);
            if (m_azureAuthenticationEnabled)
            {
                m_authentication.Items.Add(AD_PASSWORD);
                m_authentication.Items.Add(AD_INTEGRATED);
                m_authentication.Items.Add(AD_INTERACTIVE);
            }
        }

        private void UpdateCredentialFields()
        {
            bool needsLogin = NeedsLogin();
            m_login.Enabled = needsLogin;
            m_password.Enabled = needsLogin && AuthenticationMethod != SqlAuthenticationMethod.ActiveDirectoryInteractive;
        }

        private void LoadRecentServers(RecentServerList list = null)
        {
            string text = m_server.Text;
            m_server.Items.Clear();
            try
            {
                m_server.Items.AddRange((list ?? RecentServerList.Load(RecentServerList.DefaultFile)).Servers);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            m_server.Text = text;
        }

        private void RaiseOptionsChanged()
        {
            if (!m_loading)
            {
                OptionsChanged?.Invoke();
            }
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Dock = DockStyle.Fill;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            table.RowCount++;
        }

        #endregion
    }
}
