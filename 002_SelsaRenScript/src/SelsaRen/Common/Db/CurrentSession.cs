using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// The connection settings of a session: server, database, credentials and timeouts. It is the
    /// class behind <see cref="Database.DatabaseInfo"/> and builds the SqlClient connection string.
    /// </summary>
    public class CurrentSession : IDatabaseInfo
    {
        #region Constants

        /// <summary>Server used when nothing else was chosen.</summary>
        public const string DEFAULT_SERVER = "(local)";

        #endregion

        #region Constructors

        /// <summary>
        /// A session with the defaults: the local server, no database, Windows authentication.
        /// </summary>
        public CurrentSession()
        {
            ServerName = DEFAULT_SERVER;
            DatabaseName = string.Empty;
            Login = string.Empty;
            Password = string.Empty;
            TrustedConnection = true;
            AuthenticationMethod = SqlAuthenticationMethod.NotSpecified;
            Timeout = 15;
            ExecutionTimeout = 30;
        }

        /// <summary>
        /// A session that copies another connection's details.
        /// </summary>
        public CurrentSession(IDatabaseInfo info)
            : this()
        {
            Clone(info);
        }

        /// <summary>
        /// A session for the given server, database and credentials.
        /// </summary>
        public CurrentSession(string serverName, string databaseName, bool trustedConnection, string login,
            string password)
            : this()
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            TrustedConnection = trustedConnection;
            Login = login;
            Password = password;
        }

        /// <summary>
        /// A session for the given server, database, credentials and authentication method.
        /// </summary>
        public CurrentSession(string serverName, string databaseName, bool trustedConnection, string login,
            string password, SqlAuthenticationMethod authenticationMethod, bool storeEncryptedPassword)
            : this(serverName, databaseName, trustedConnection, login, password)
        {
            AuthenticationMethod = authenticationMethod;
            StoreEncryptedPassword = storeEncryptedPassword;
        }

        #endregion

        #region Properties

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public bool TrustedConnection { get; set; }

        /// <summary>Authentication method for Azure AD logins; NotSpecified for the classic ones.</summary>
        public SqlAuthenticationMethod AuthenticationMethod { get; set; }

        /// <summary>Connect timeout in seconds.</summary>
        public uint Timeout { get; set; }

        /// <summary>Command timeout in seconds.</summary>
        public int ExecutionTimeout { get; set; }

        public bool Encrypt { get; set; }

        /// <summary>Whether the password may be kept (encrypted) in saved settings.</summary>
        public bool StoreEncryptedPassword { get; set; }

        /// <summary>
        /// The Windows user (DOMAIN\user) that a trusted connection logs in as.
        /// </summary>
        public static string WinAuthUserName
        {
            get { return Environment.UserDomainName + "\\" + Environment.UserName; }
        }

        /// <summary>
        /// The SqlClient connection string for these settings.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = ServerName ?? string.Empty;
                builder.InitialCatalog = DatabaseName ?? string.Empty;
                builder.ConnectTimeout = (int)Timeout;
                builder.Encrypt = Encrypt;
                if (AuthenticationMethod != SqlAuthenticationMethod.NotSpecified)
                {
                    builder.Authentication = AuthenticationMethod;
                }
                if (TrustedConnection && AuthenticationMethod == SqlAuthenticationMethod.NotSpecified)
                {
                    builder.IntegratedSecurity = true;
                }
                else if (AuthenticationMethod != SqlAuthenticationMethod.ActiveDirectoryIntegrated)
                {
                    builder.UserID = Login ?? string.Empty;
                    builder.Password = Password ?? string.Empty;
                    // The opened connection is handed on (Scripting.Init), which connects again
                    // with its connection string: the password has to stay in it.
                    builder.PersistSecurityInfo = true;
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// The settings as one XML element; the password is written, encrypted, only when
        /// <see cref="StoreEncryptedPassword"/> is set. Setting it reads such an element back
        /// (an XmlException for malformed text).
        /// </summary>
        public string AsXml
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement el = doc.CreateElement("session");
                el.SetAttribute("server", ServerName ?? string.Empty);
                el.SetAttribute("database", DatabaseName ?? string.Empty);
                el.SetAttribute("trusted", TrustedConnection ? "1" : "0");
                el.SetAttribute("login", Login ?? string.Empty);
                el.SetAttribute("authentication", AuthenticationMethod.ToString());
                el.SetAttribute("timeout", Timeout.ToString(CultureInfo.InvariantCulture));
                el.SetAttribute("executiontimeout", ExecutionTimeout.ToString(CultureInfo.InvariantCulture));
                el.SetAttribute("encrypt", Encrypt ? "1" : "0");
                if (StoreEncryptedPassword)
                {
                    el.SetAttribute("pwd", Crypto.Encrypt(Password ?? string.Empty));
                }
                return el.OuterXml;
            }
            set
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(value);
                XmlElement el = doc.DocumentElement;
                ServerName = el.GetAttribute("server");
                DatabaseName = el.GetAttribute("database");
                TrustedConnection = el.GetAttribute("trusted") == "1";
                Login = el.GetAttribute("login");
                SqlAuthenticationMethod method;
                AuthenticationMethod = Enum.TryParse(el.GetAttribute("authentication"), out method)
                    ? method
                    : SqlAuthenticationMethod.NotSpecified;
                uint seconds;
                int number;
                if (uint.TryParse(el.GetAttribute("timeout"), NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds))
                {
                    Timeout = seconds;
                }
                if (int.TryParse(el.GetAttribute("executiontimeout"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    ExecutionTimeout = number;
                }
                Encrypt = el.GetAttribute("encrypt") == "1";
                StoreEncryptedPassword = el.HasAttribute("pwd");
                Password = StoreEncryptedPassword ? Crypto.Decrypt(el.GetAttribute("pwd")) : string.Empty;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the connection details of <paramref name="info"/>; from another session every
        /// setting is copied.
        /// </summary>
        public void Clone(IDatabaseInfo info)
        {
            ServerName = info.ServerName;
            DatabaseName = info.DatabaseName;
            Login = info.Login;
            Password = info.Password;
            TrustedConnection = info.TrustedConnection;

            CurrentSession session = info as CurrentSession;
            if (session != null)
            {
                AuthenticationMethod = session.AuthenticationMethod;
                Timeout = session.Timeout;
                ExecutionTimeout = session.ExecutionTimeout;
                Encrypt = session.Encrypt;
                StoreEncryptedPassword = session.StoreEncryptedPassword;
            }
            else if (info is SelsaRen.Common.UI.Controls.SqlServerDatasourceEditor editor)
            {
                StoreEncryptedPassword = editor.StoreEncryptedPassword;
            }
        }

        #endregion
    }
}
