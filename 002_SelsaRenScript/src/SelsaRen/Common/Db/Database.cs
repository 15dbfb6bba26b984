using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// One SQL Server connection over System.Data.SqlClient, opened from <see cref="DatabaseInfo"/>,
    /// with the version facts the program branches on and helpers that run a statement on it.
    /// </summary>
    public class Database : BaseDatabase
    {
        #region Constants

        /// <summary>Oldest server (major version x 10) that the program supports: SQL Server 2000.</summary>
        public const int MIN_SERVER_VERSION = 80;

        /// <summary>SERVERPROPERTY('EngineEdition') of Azure SQL Database.</summary>
        private const int ENGINE_EDITION_AZURE = 5;

        #endregion

        #region Fields

        private CurrentSession m_databaseInfo;
        private SqlConnection m_connection;
        private int m_serverVersion;
        private int m_dbVersion;
        private bool m_isSQLAzure;

        #endregion

        #region Constructors

        /// <summary>
        /// A database with the default session settings.
        /// </summary>
        public Database()
        {
            m_databaseInfo = new CurrentSession();
        }

        /// <summary>
        /// A database that connects with a copy of <paramref name="info"/>.
        /// </summary>
        public Database(IDatabaseInfo info)
        {
            m_databaseInfo = new CurrentSession(info);
        }

        #endregion

        #region Properties

        /// <summary>The connection settings; changes apply at the next <see cref="Connect"/>.</summary>
        public CurrentSession DatabaseInfo
        {
            get { return m_databaseInfo; }
        }

        /// <summary>The open connection, or null.</summary>
        public SqlConnection Connection
        {
            get { return m_connection; }
        }

        public bool Connected
        {
            get { return m_connection != null && m_connection.State == ConnectionState.Open; }
        }

        /// <summary>Server major version x 10 (e.g. 150 for SQL Server 2019), read at connect.</summary>
        public int ServerVersion
        {
            get { return m_serverVersion; }
        }

        /// <summary>Compatibility level of the connected database (80, 90 ... 150), read at connect.</summary>
        public int DBVersion
        {
            get { return m_dbVersion; }
        }

        /// <summary>Whether the server is Azure SQL Database, read at connect.</summary>
        public bool IsSQLAzure
        {
            get { return m_isSQLAzure; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the connection (if not open yet) and reads the server version, the database's
        /// compatibility level and the engine edition. Throws SqlException when the server refuses
        /// the login or database, and <see cref="UnsupportedSqlServerException"/> for a server
        /// older than SQL Server 2000.
        /// </summary>
        public void Connect()
        {
            if (Connected)
            {
                return;
            }

            CloseConnection();
            m_connection = new SqlConnection(m_databaseInfo.ConnectionString);
            m_connection.Open();

            Version version = new Version(m_connection.ServerVersion);
            m_serverVersion = version.Major * 10;
            if (m_serverVersion < MIN_SERVER_VERSION)
            {
                string text = m_connection.ServerVersion;
                CloseConnection();
                throw new UnsupportedSqlServerException(text);
            }

            m_isSQLAzure = Convert.ToInt32(ExecuteScalar("SELECT SERVERPROPERTY('EngineEdition')"),
                CultureInfo.InvariantCulture) == ENGINE_EDITION_AZURE;
            object level = ExecuteScalar(m_serverVersion >= 90
                ? "SELECT [compatibility_level] FROM sys.databases WHERE [name] = DB_NAME()"
                : "SELECT [cmptlevel] FROM master.dbo.sysdatabases WHERE [name] = DB_NAME()");
            m_dbVersion = level == null || level == DBNull.Value
                ? m_serverVersion
                : Convert.ToInt32(level, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Closes the connection; safe to call when it is not open. The closed connection stays in
        /// <see cref="Connection"/>, so its connection string can be handed on (Scripting.Init).
        /// </summary>
        public void CloseConnection()
        {
            if (m_connection != null)
            {
                m_connection.Close();
            }
        }

        /// <summary>
        /// Runs <paramref name="sql"/> and returns its reader; the caller closes it.
        /// </summary>
        public SqlDataReader ExecuteReader(string sql, params SqlParameter[] parameters)
        {
            return CreateCommand(sql, parameters).ExecuteReader();
        }

        /// <summary>
        /// Runs <paramref name="sql"/> and returns its first result set as a table.
        /// </summary>
        public DataTable ExecuteQuery(string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            table.Locale = CultureInfo.InvariantCulture;
            using (SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(sql, parameters)))
            {
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Runs <paramref name="sql"/> and returns the first column of its first row (null for none).
        /// </summary>
        public object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlCommand command = CreateCommand(sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// A command on the open connection (connecting first if needed) with the session's
        /// execution timeout and the given parameters.
        /// </summary>
        private SqlCommand CreateCommand(string sql, SqlParameter[] parameters)
        {
            if (!Connected)
            {
                Connect();
            }

            SqlCommand command = new SqlCommand(sql, m_connection);
            command.CommandTimeout = m_databaseInfo.ExecutionTimeout;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

        #endregion
    }
}
