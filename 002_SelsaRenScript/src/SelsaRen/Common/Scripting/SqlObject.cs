using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// What the callers read of any loaded object.
    /// </summary>
    public interface ISqlObject
    {
        string Name { get; }
        string Owner { get; set; }
        string QualifiedName { get; }
        SqlObjClass ObjectClass { get; }
        string ObjectClassName { get; }
        bool IsSystemObject { get; }
        ScriptFormatProvider Formater { get; }
        /// <summary>A T-SQL condition that is true when the object exists.</summary>
        string ExistsStatement { get; }
        /// <summary>Kind and qualified name: unique within a database.</summary>
        string Key { get; }
    }

    /// <summary>
    /// An object loaded from a database's catalog that scripts its own CREATE and DROP, with
    /// existence checks, extended properties and permissions as the formatter's options say.
    /// </summary>
    public abstract class SqlObject : ISqlObject
    {
        #region Fields

        private readonly Scripting m_scripting;
        private readonly List<SqlExProperty> m_exProperties = new List<SqlExProperty>();
        private readonly List<string> m_permissions = new List<string>();
        private string m_owner;
        private Sql2005Schema m_schema;

        #endregion

        #region Constructors

        protected SqlObject(Scripting scripting, SqlObjClass objectClass, string owner, string name)
        {
            m_scripting = scripting;
            ObjectClass = objectClass;
            Owner = owner;
            Name = name;
        }

        #endregion

        #region Properties

        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The owner; for an object of a schema, the name of the schema object it belongs to, so
        /// renaming that schema (owner mapping) renames the owner of every object in it. Setting
        /// the owner takes the object out of its schema object.
        /// </summary>
        public virtual string Owner
        {
            get { return m_schema != null ? m_schema.Name : m_owner; }
            set
            {
                m_owner = value;
                m_schema = null;
            }
        }

        public SqlObjClass ObjectClass { get; protected set; }
        public bool IsSystemObject { get; set; }

        /// <summary>The kind as the scripts name it (Table, View, Stored Procedure ...).</summary>
        public virtual string ObjectClassName
        {
            get { return ObjectClass.ToString(); }
        }

        /// <summary>
        /// The schema object the object belongs to (bound when the engine adds a schema-scoped
        /// object), or null; its Name is the object's owner.
        /// </summary>
        public Sql2005Schema Schema
        {
            get { return m_schema; }
        }

        /// <summary>The name of the object's schema (its owner).</summary>
        public string SchemaName
        {
            get { return Owner; }
        }

        /// <summary>The engine that loaded the object.</summary>
        public Scripting Scripting
        {
            get { return m_scripting; }
        }

        /// <summary>The database the object belongs to.</summary>
        public DatabaseDescription Db
        {
            get { return m_scripting.Description; }
        }

        public ScriptFormatProvider Formater
        {
            get { return m_scripting.FormatProvider; }
        }

        /// <summary>[owner].[name], or [name] for an object without owner.</summary>
        public virtual string QualifiedName
        {
            get
            {
                return string.IsNullOrEmpty(Owner)
                    ? Formater.SquareQuoted(Name)
                    : Formater.SquareQuoted(Owner) + "." + Formater.SquareQuoted(Name);
            }
        }

        public virtual string Key
        {
            get { return "[" + ObjectClass + "]." + QualifiedName; }
        }

        public List<SqlExProperty> ExProperties
        {
            get { return m_exProperties; }
        }

        /// <summary>GRANT/DENY statements of the object (without batch separator).</summary>
        public List<string> Permissions
        {
            get { return m_permissions; }
        }

        public virtual string ExistsStatement
        {
            get { return null; }
        }

        /// <summary>The T-SQL keyword of the kind in CREATE/DROP (TABLE, VIEW, PROCEDURE ...).</summary>
        protected virtual string Keyword
        {
            get { return ObjectClassName.ToUpperInvariant(); }
        }

        /// <summary>Whether the CREATE must be the first statement of its batch.</summary>
        protected virtual bool MustStartBatch
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes <paramref name="schema"/> the schema object the object belongs to.
        /// </summary>
        internal void BindSchema(Sql2005Schema schema)
        {
            m_owner = schema.Name;
            m_schema = schema;
        }

        /// <summary>
        /// Scripts the object's CREATE (or ALTER) with what belongs to it.
        /// </summary>
        public bool ScriptCreate(out string script)
        {
            StringBuilder text = new StringBuilder();
            text.Append(Formater.ProcessSummary(ScriptActionType.Create, this));
            WriteCreate(text);
            script = text.ToString();
            return true;
        }

        /// <summary>
        /// Scripts the object's CREATE into <paramref name="writer"/>.
        /// </summary>
        public void ScriptCreate(TextWriter writer)
        {
            string script;
            ScriptCreate(out script);
            writer.Write(script);
            writer.Flush();
        }

        /// <summary>
        /// Scripts the object's DROP, behind an existence check when the options ask for it.
        /// </summary>
        public bool ScriptDrop(out string script)
        {
            StringBuilder text = new StringBuilder();
            text.Append(Formater.ProcessSummary(ScriptActionType.Drop, this));
            text.Append(CheckExists(DropStatement(), false)).Append(Formater.Delimiter);
            script = text.ToString();
            return true;
        }

        /// <summary>
        /// Writes the object's GRANT/DENY statements.
        /// </summary>
        public void ScriptCreatePermissions(TextWriter writer)
        {
            StringBuilder text = new StringBuilder();
            WritePermissions(text);
            writer.Write(text.ToString());
            writer.Flush();
        }

        /// <summary>
        /// The CREATE statement behind its existence check, without batch separator.
        /// </summary>
        public string CheckedCreate()
        {
            return CheckExists(CreateStatement(), true);
        }

        /// <summary>
        /// The CREATE (or ALTER) statement of the object alone.
        /// </summary>
        public abstract string CreateStatement();

        /// <summary>
        /// The DROP statement of the object alone.
        /// </summary>
        public virtual string DropStatement()
        {
            return string.Format("DROP {0} {1}", Keyword, QualifiedName);
        }

        public override string ToString()
        {
            return QualifiedName;
        }

        /// <summary>
        /// Appends CREATE, then the object's extended properties and permissions.
        /// </summary>
        protected virtual void WriteCreate(StringBuilder text)
        {
            text.Append(CheckExists(CreateStatement(), true)).Append(Formater.Delimiter);
            WriteExProperties(text);
            WritePermissions(text);
        }

        /// <summary>
        /// Puts <paramref name="statement"/> behind the existence check: run only when the object
        /// is missing (<paramref name="create"/>) or present. A statement that must start its batch
        /// runs through EXEC.
        /// </summary>
        protected string CheckExists(string statement, bool create)
        {
            IScriptingOptions options = Formater.Options;
            if (!options.CheckForExistence || ExistsStatement == null || statement.Length == 0
                || options.ScriptType == ObjectScriptType.Alter || options.ScriptType == ObjectScriptType.Ddl)
            {
                return statement;
            }
            string condition = string.Format(create ? "IF (NOT {0})" : "IF ({0})", ExistsStatement);
            if (create && MustStartBatch)
            {
                return condition + Formater.Cr + "EXEC(N" + Formater.SqlQuoted(statement) + ")";
            }
            return condition + Formater.Cr + "BEGIN" + Formater.Cr + statement + Formater.Cr + "END";
        }

        /// <summary>
        /// An existence test through sys.objects for the object's name and catalog type.
        /// </summary>
        protected string ObjectExists(string type)
        {
            return string.Format("EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N{0}) AND [type] IN ({1}))",
                Formater.SqlQuoted(QualifiedName), type);
        }

        protected void WriteExProperties(StringBuilder text)
        {
            if (Formater.Options.IgnoreExtendedProperties)
            {
                return;
            }
            foreach (SqlExProperty property in m_exProperties)
            {
                text.Append(property.ScriptCreate(Formater)).Append(Formater.Delimiter);
            }
        }

        protected void WritePermissions(StringBuilder text)
        {
            if (Formater.Options.IgnorePermissions)
            {
                return;
            }
            foreach (string permission in m_permissions)
            {
                text.Append(permission).Append(Formater.Delimiter);
            }
        }

        #endregion
    }
}
