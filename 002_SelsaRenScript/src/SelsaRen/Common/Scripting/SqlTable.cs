using System.Collections.Generic;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// An object that can carry DML triggers (tables and views).
    /// </summary>
    public interface ISqlTriggeredObject
    {
        ObjectsCollection<SqlTrigger> Triggers { get; }
    }

    /// <summary>
    /// An object that lives in a schema (SQL Server 2005 and later).
    /// </summary>
    public interface ISql2005SchemaScopedObject
    {
        /// <summary>The schema object the object belongs to; its Name is the object's owner.</summary>
        Sql2005Schema Schema { get; }
        string SchemaName { get; }
    }

    /// <summary>
    /// An object of the server rather than of a schema.
    /// </summary>
    public interface ISql2005ServerScopedObject
    {
    }

    /// <summary>
    /// An object made from a CLR assembly.
    /// </summary>
    public interface ISql2005AssemblyModule
    {
    }

    /// <summary>
    /// A user table: its columns and the keys, constraints, indexes and bound objects that belong
    /// to it. Its script comes in two parts: the table (columns, primary and unique keys, checks,
    /// bindings) and the secondary part (indexes and foreign keys) that runs once every table exists.
    /// </summary>
    public class SqlTable : SqlObject, ISqlTriggeredObject
    {
        #region Fields

        private readonly List<SqlColumn> m_columns = new List<SqlColumn>();
        private readonly SubObjectsCollection m_primaryKeys = new SubObjectsCollection();
        private readonly ObjectsCollection<SqlIndex> m_uniques = new ObjectsCollection<SqlIndex>();
        private readonly SubObjectsCollection m_indexes = new SubObjectsCollection();
        private readonly SubObjectsCollection m_foreignKeys = new SubObjectsCollection();
        private readonly SubObjectsCollection m_checks = new SubObjectsCollection();
        private readonly SubObjectsCollection m_boundRules = new SubObjectsCollection();
        private readonly SubObjectsCollection m_boundDefaults = new SubObjectsCollection();
        private readonly ObjectsCollection<SqlTrigger> m_triggers = new ObjectsCollection<SqlTrigger>();

        #endregion

        #region Constructors

        public SqlTable(Scripting scripting, string owner, string name)
            : base(scripting, SqlObjClass.Table, owner, name)
        {
        }

        #endregion

        #region Properties

        public override string ObjectClassName
        {
            get { return "Table"; }
        }

        public List<SqlColumn> Columns
        {
            get { return m_columns; }
        }

        public SubObjectsCollection PrimaryKeys
        {
            get { return m_primaryKeys; }
        }

        /// <summary>UNIQUE constraints (SqlPrimaryKey with IsPrimary false).</summary>
        public ObjectsCollection<SqlIndex> Uniques
        {
            get { return m_uniques; }
        }

        /// <summary>Indexes that are not keys.</summary>
        public SubObjectsCollection Indexes
        {
            get { return m_indexes; }
        }

        public SubObjectsCollection ForeignKeys
        {
            get { return m_foreignKeys; }
        }

        public SubObjectsCollection Checks
        {
            get { return m_checks; }
        }

        public SubObjectsCollection BoundRules
        {
            get { return m_boundRules; }
        }

        public SubObjectsCollection BoundDefaults
        {
            get { return m_boundDefaults; }
        }

        public ObjectsCollection<SqlTrigger> Triggers
        {
            get { return m_triggers; }
        }

        public SqlFulltextIndex FulltextIndex { get; set; }
        public long RowCount { get; set; }
        public string FileGroup { get; set; }

        public bool HasIdentity
        {
            get { return m_columns.Exists(c => c.IsIdentity); }
        }

        public bool HasTriggers
        {
            get { return m_triggers.Count > 0; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'U'"); }
        }

        #endregion

        #region Methods

        public override string CreateStatement()
        {
            IScriptingOptions options = Formater.Options;
            List<string> lines = new List<string>();
            foreach (SqlColumn column in m_columns)
            {
                lines.Add(column.Definition);
            }
            if (!options.IgnorePrimaryKeys)
            {
                foreach (SqlPrimaryKey key in m_primaryKeys)
                {
                    lines.Add(key.Definition);
                }
            }
            if (!options.IgnoreUniques)
            {
                foreach (SqlIndex key in m_uniques)
                {
                    lines.Add(key is SqlPrimaryKey ? ((SqlPrimaryKey)key).Definition : key.CreateStatement());
                }
            }
            string fileGroup = options.IgnoreFileGroups || string.IsNullOrEmpty(FileGroup)
                ? string.Empty
                : " ON " + Formater.SquareQuoted(FileGroup);
            return string.Format("CREATE TABLE {0} ({1}  {2}{1}){3}", QualifiedName, Formater.Cr,
                string.Join("," + Formater.Cr + "  ", lines.ToArray()), fileGroup);
        }

        /// <summary>
        /// The table's whole script in two parts (see the class summary).
        /// </summary>
        public bool ScriptCreate(out string tableScript, out string indexScript)
        {
            IScriptingOptions options = Formater.Options;
            StringBuilder text = new StringBuilder();
            text.Append(Formater.ProcessSummary(ScriptActionType.Create, this));
            text.Append(CheckExists(CreateStatement(), true)).Append(Formater.Delimiter);
            if (!options.IgnoreChecks)
            {
                AppendParts(text, m_checks);
            }
            if (!options.IgnoreBoundRules)
            {
                AppendParts(text, m_boundRules);
            }
            if (!options.IgnoreBoundDefaults)
            {
                AppendParts(text, m_boundDefaults);
            }
            WriteExProperties(text);
            WritePermissions(text);
            tableScript = text.ToString();

            StringBuilder secondary = new StringBuilder();
            if (!options.IgnoreIndexes)
            {
                AppendParts(secondary, m_indexes);
            }
            if (!options.IgnoreForeignKeys)
            {
                AppendParts(secondary, m_foreignKeys);
            }
            if (FulltextIndex != null && !options.IgnoreFullTextIndexes && !options.DontScriptFulltextIndexesInsideTable)
            {
                AppendParts(secondary, new[] { FulltextIndex });
            }
            indexScript = secondary.ToString();
            return true;
        }

        protected override void WriteCreate(StringBuilder text)
        {
            string tableScript;
            string indexScript;
            ScriptCreate(out tableScript, out indexScript);
            text.Length = 0;
            text.Append(tableScript).Append(indexScript);
        }

        private void AppendParts(StringBuilder text, IEnumerable<SqlSubObject> parts)
        {
            foreach (SqlSubObject part in parts)
            {
                text.Append(part.CheckedCreate()).Append(Formater.Delimiter);
            }
        }

        #endregion
    }

    /// <summary>
    /// A table of SQL Server 2005 and later (in a schema).
    /// </summary>
    public class Sql2005Table : SqlTable, ISql2005SchemaScopedObject
    {
        public Sql2005Table(Scripting scripting, string owner, string name)
            : base(scripting, owner, name)
        {
        }
    }
}
