using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// What the parser and the program need of an engine.
    /// </summary>
    public interface IScripting
    {
        ScriptFormatProvider FormatProvider { get; }
        DatabaseDescription Description { get; }
        ObjectsCollection<SqlObject> Objects { get; }
    }

    /// <summary>
    /// The version facts of a connected database (implemented by SelsaRen.Common.Db.Database).
    /// </summary>
    public interface BaseDatabase
    {
        bool IsSQLAzure { get; }
        int DBVersion { get; }
    }

    /// <summary>
    /// The database an engine loads.
    /// </summary>
    public class DatabaseDescription
    {
        public string Name { get; set; }
        public string ServerName { get; set; }
        /// <summary>sys.database_filestream_options.non_transacted_access_desc (OFF, READ_ONLY, FULL).</summary>
        public string FileStreamNonTransactedAccessLevel { get; set; }
        public string FileStreamDirectoryName { get; set; }
        /// <summary>Major server version x 10.</summary>
        public int ServerVersion { get; set; }
    }

    /// <summary>
    /// The scripting engine of one database: Init takes the connection, Reload reads the kinds of
    /// objects that FormatProvider.Options.Load lists from the catalog views, and each loaded
    /// object scripts itself through FormatProvider.
    /// </summary>
    public class Scripting : IScripting
    {
        #region Fields

        private readonly ScriptFormatProvider m_formatProvider = new ScriptFormatProvider();
        private readonly DatabaseDescription m_description = new DatabaseDescription();
        private readonly ObjectsCollection<SqlObject> m_objects = new ObjectsCollection<SqlObject>();
        private readonly ObjectsCollection<SqlTable> m_tables = new ObjectsCollection<SqlTable>();
        private readonly ObjectsCollection<SqlView> m_views = new ObjectsCollection<SqlView>();
        private readonly ObjectsCollection<Sql2005Schema> m_schemas = new ObjectsCollection<Sql2005Schema>();
        private readonly ObjectsCollection<SqlTrigger> m_triggers = new ObjectsCollection<SqlTrigger>();
        private readonly ObjectsCollection<SqlUser> m_users = new ObjectsCollection<SqlUser>();
        private readonly Dictionary<string, Sql2005Schema> m_unlistedSchemas = new Dictionary<string, Sql2005Schema>(StringComparer.OrdinalIgnoreCase);
        private string m_connectionString;

        #endregion

        #region Properties

        public ScriptFormatProvider FormatProvider
        {
            get { return m_formatProvider; }
        }

        public DatabaseDescription Description
        {
            get { return m_description; }
        }

        /// <summary>Every loaded object, in load order.</summary>
        public ObjectsCollection<SqlObject> Objects
        {
            get { return m_objects; }
        }

        public ObjectsCollection<SqlTable> Tables
        {
            get { return m_tables; }
        }

        public ObjectsCollection<SqlView> Views
        {
            get { return m_views; }
        }

        public ObjectsCollection<Sql2005Schema> Schemas
        {
            get { return m_schemas; }
        }

        public ObjectsCollection<SqlTrigger> Triggers
        {
            get { return m_triggers; }
        }

        public ObjectsCollection<SqlUser> Users
        {
            get { return m_users; }
        }

        /// <summary>Whether the server is SQL Server 2005 or later (schemas, sys.* views).</summary>
        public bool IsSQL2005
        {
            get { return m_description.ServerVersion == 0 || m_description.ServerVersion >= 90; }
        }

        /// <summary>Read the text of encrypted modules (not possible through the catalog: they load without text).</summary>
        public bool UseDecry { get; set; }
        public bool UseDecry2005 { get; set; }

        #endregion

        #region Events

        /// <summary>Raised between the steps of a load; a handler cancels by throwing ECancelException.</summary>
        public event Action OnCheckCancel;

        #endregion

        #region Methods

        /// <summary>
        /// Takes the database to load from <paramref name="connection"/> (its connection string;
        /// the engine opens its own connection when it loads).
        /// </summary>
        public void Init(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new OpenConnectionException("No connection to initialise the scripting from.");
            }
            m_connectionString = connection.ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(m_connectionString);
            m_description.Name = builder.InitialCatalog;
            m_description.ServerName = builder.DataSource;
        }

        /// <summary>
        /// Loads the objects of the kinds in Options.Load. False when there is nothing to load from.
        /// </summary>
        public bool Reload()
        {
            if (m_connectionString == null)
            {
                return false;
            }
            Clear();
            try
            {
                using (SqlConnection connection = new SqlConnection(m_connectionString))
                {
                    connection.Open();
                    m_description.Name = connection.Database;
                    m_description.ServerVersion = new Version(connection.ServerVersion).Major * 10;
                    m_formatProvider.CurrentUser = new SqlConnectionStringBuilder(m_connectionString).UserID;
                    new CatalogLoader(this, connection).Load();
                }
            }
            catch (SqlException ex)
            {
                if (ex.Number == 229 || ex.Number == 230)
                {
                    throw new NotEnoughRightsException(ex.Message);
                }
                throw new ReloadingErrorException(ex.Message, ex);
            }
            return true;
        }

        /// <summary>
        /// Loads the list of objects (the same as Reload: the catalog gives names and texts at once).
        /// </summary>
        public bool ReloadObjectsList()
        {
            return Reload();
        }

        /// <summary>
        /// Loads the objects' details (the same as Reload).
        /// </summary>
        public bool ReloadObjectsMetadata()
        {
            return Reload();
        }

        /// <summary>
        /// Lets the OnCheckCancel handlers cancel the load.
        /// </summary>
        internal void CheckCancel()
        {
            if (OnCheckCancel != null)
            {
                OnCheckCancel();
            }
        }

        /// <summary>The schema named <paramref name="name"/>, or null.</summary>
        public Sql2005Schema FindSchema(string name)
        {
            return m_schemas.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds a loaded object to Objects and to its kind's list; an object of a schema is bound
        /// to the schema object of its owner (one not loaded is made once per name, unlisted).
        /// </summary>
        internal void Add(SqlObject obj)
        {
            if (obj is ISql2005SchemaScopedObject && !string.IsNullOrEmpty(obj.Owner))
            {
                Sql2005Schema schema = FindSchema(obj.Owner);
                if (schema == null && !m_unlistedSchemas.TryGetValue(obj.Owner, out schema))
                {
                    schema = new Sql2005Schema(this, obj.Owner, null);
                    m_unlistedSchemas[obj.Owner] = schema;
                }
                obj.BindSchema(schema);
            }
            m_objects.Add(obj);
            if (obj is SqlTable)
            {
                m_tables.Add((SqlTable)obj);
            }
            else if (obj is SqlView)
            {
                m_views.Add((SqlView)obj);
            }
            else if (obj is Sql2005Schema)
            {
                m_schemas.Add((Sql2005Schema)obj);
            }
            else if (obj is SqlTrigger)
            {
                m_triggers.Add((SqlTrigger)obj);
            }
            else if (obj is SqlUser)
            {
                m_users.Add((SqlUser)obj);
            }
        }

        /// <summary>
        /// Takes a schema out of Objects and Schemas; the objects bound to it keep it.
        /// </summary>
        internal void Unlist(Sql2005Schema schema)
        {
            m_objects.Remove(schema);
            m_schemas.Remove(schema);
            m_unlistedSchemas[schema.Name] = schema;
        }

        private void Clear()
        {
            m_objects.Clear();
            m_tables.Clear();
            m_views.Clear();
            m_schemas.Clear();
            m_triggers.Clear();
            m_users.Clear();
            m_unlistedSchemas.Clear();
        }

        #endregion
    }

    #region Exceptions

    /// <summary>The login may not read the catalog.</summary>
    public class NotEnoughRightsException : Exception
    {
        public NotEnoughRightsException(string message) : base(message)
        {
        }
    }

    /// <summary>The database's compatibility level is too low for the engine.</summary>
    public class IncreaseCompatibilityLevelException : Exception
    {
        public IncreaseCompatibilityLevelException(string message) : base(message)
        {
        }
    }

    /// <summary>The engine could not connect.</summary>
    public class OpenConnectionException : Exception
    {
        public OpenConnectionException(string message) : base(message)
        {
        }
    }

    /// <summary>Reading the catalog failed.</summary>
    public class ReloadingErrorException : Exception
    {
        public ReloadingErrorException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>The user cancelled a long operation.</summary>
    public class ECancelException : Exception
    {
        public ECancelException() : base("Cancelled")
        {
        }
    }

    #endregion
}
