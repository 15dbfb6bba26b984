using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// The text of a module as the catalog keeps it (sys.sql_modules.definition).
    /// </summary>
    public class SqlBody
    {
        public SqlBody(string body)
        {
            Body = body;
        }

        public string Body { get; set; }
    }

    /// <summary>
    /// The texts of a module, written one batch each.
    /// </summary>
    public class SqlBodies : List<SqlBody>
    {
        private readonly SqlCommentedObject m_owner;

        public SqlBodies(SqlCommentedObject owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Writes each text as its own batch.
        /// </summary>
        public void ScriptCreate(TextWriter writer)
        {
            foreach (SqlBody body in this)
            {
                writer.Write(m_owner.AsScriptType(body.Body));
                writer.Write(m_owner.Formater.Delimiter);
            }
            writer.Flush();
        }
    }

    /// <summary>
    /// An object whose CREATE is its own text (views, procedures, functions, triggers, rules,
    /// defaults).
    /// </summary>
    public abstract class SqlCommentedObject : SqlObject
    {
        private static readonly Regex s_create = new Regex(@"^(\s*(--[^\n]*\n|/\*.*?\*/)?)*\s*CREATE\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly SqlBodies m_bodies;

        protected SqlCommentedObject(Scripting scripting, SqlObjClass objectClass, string owner, string name, string text)
            : base(scripting, objectClass, owner, name)
        {
            m_bodies = new SqlBodies(this);
            m_bodies.Add(new SqlBody(text ?? string.Empty));
        }

        /// <summary>The module's text.</summary>
        public SqlBody Body
        {
            get { return m_bodies[0]; }
        }

        public SqlBodies Bodies
        {
            get { return m_bodies; }
        }

        /// <summary>Whether the text is encrypted (not readable from the catalog).</summary>
        public bool IsEncrypted
        {
            get { return string.IsNullOrEmpty(Body.Body); }
        }

        protected override bool MustStartBatch
        {
            get { return true; }
        }

        /// <summary>
        /// The text with its leading CREATE turned into ALTER when the options script ALTERs.
        /// </summary>
        public string AsScriptType(string text)
        {
            text = text.Trim();
            if (Formater.Options.ScriptType == ObjectScriptType.Alter)
            {
                Match match = s_create.Match(text);
                if (match.Success)
                {
                    text = text.Substring(0, match.Length - 6) + "ALTER" + text.Substring(match.Length);
                }
            }
            return text;
        }

        public override string CreateStatement()
        {
            if (IsEncrypted)
            {
                return "-- The text of " + QualifiedName + " is encrypted";
            }
            return AsScriptType(Body.Body);
        }
    }

    /// <summary>
    /// A view.
    /// </summary>
    public class SqlView : SqlCommentedObject, ISqlTriggeredObject
    {
        private readonly List<SqlColumn> m_columns = new List<SqlColumn>();
        private readonly SubObjectsCollection m_indexes = new SubObjectsCollection();
        private readonly ObjectsCollection<SqlTrigger> m_triggers = new ObjectsCollection<SqlTrigger>();

        public SqlView(Scripting scripting, string owner, string name, string text)
            : base(scripting, SqlObjClass.View, owner, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "View"; }
        }

        public List<SqlColumn> Columns
        {
            get { return m_columns; }
        }

        /// <summary>Indexes of an indexed view.</summary>
        public SubObjectsCollection Indexes
        {
            get { return m_indexes; }
        }

        public ObjectsCollection<SqlTrigger> Triggers
        {
            get { return m_triggers; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'V'"); }
        }

        protected override void WriteCreate(StringBuilder text)
        {
            base.WriteCreate(text);
            if (!Formater.Options.IgnoreIndexes)
            {
                foreach (SqlSubObject index in m_indexes)
                {
                    text.Append(index.CheckedCreate()).Append(Formater.Delimiter);
                }
            }
        }
    }

    /// <summary>
    /// A view of SQL Server 2005 and later.
    /// </summary>
    public class Sql2005View : SqlView, ISql2005SchemaScopedObject
    {
        public Sql2005View(Scripting scripting, string owner, string name, string text)
            : base(scripting, owner, name, text)
        {
        }
    }

    /// <summary>
    /// A stored procedure (T-SQL, CLR or extended).
    /// </summary>
    public class SqlProcedure : SqlCommentedObject, ISql2005SchemaScopedObject
    {
        public SqlProcedure(Scripting scripting, string owner, string name, string text)
            : base(scripting, SqlObjClass.Procedure, owner, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "Procedure"; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'P', 'PC', 'X'"); }
        }
    }

    /// <summary>
    /// A user-defined function (scalar, inline or multi-statement table-valued).
    /// </summary>
    public class SqlFunction : SqlCommentedObject, ISql2005SchemaScopedObject
    {
        public SqlFunction(Scripting scripting, string owner, string name, string text)
            : base(scripting, SqlObjClass.Function, owner, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "Function"; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'FN', 'IF', 'TF', 'FS', 'FT', 'AF'"); }
        }
    }

    /// <summary>
    /// A DML trigger of a table or view.
    /// </summary>
    public class SqlTrigger : SqlCommentedObject, ISql2005SchemaScopedObject
    {
        public SqlTrigger(SqlObject parent, string name, string text)
            : base(parent.Scripting, SqlObjClass.Trigger, parent.Owner, name, text)
        {
            Parent = parent;
        }

        /// <summary>The table or view the trigger belongs to.</summary>
        public SqlObject Parent { get; private set; }

        public bool IsDisabled { get; set; }

        public override string ObjectClassName
        {
            get { return "Trigger"; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'TR'"); }
        }

        protected override void WriteCreate(StringBuilder text)
        {
            base.WriteCreate(text);
            if (IsDisabled && !Formater.Options.IgnoreEnabledState)
            {
                text.AppendFormat("DISABLE TRIGGER {0} ON {1}", QualifiedName, Parent.QualifiedName).Append(Formater.Delimiter);
            }
        }
    }

    /// <summary>
    /// A DDL trigger of the database.
    /// </summary>
    public class SqlDdlTrigger : SqlCommentedObject, ISql2005ServerScopedObject
    {
        public SqlDdlTrigger(Scripting scripting, string name, string text)
            : base(scripting, SqlObjClass.DdlTrigger, string.Empty, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "DDL Trigger"; }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.triggers WHERE [parent_class] = 0 AND [name] = N{0})", Formater.SqlQuoted(Name));
            }
        }

        public override string DropStatement()
        {
            return string.Format("DROP TRIGGER {0} ON DATABASE", Formater.SquareQuoted(Name));
        }
    }

    /// <summary>
    /// A rule (CREATE RULE), bound to columns or types.
    /// </summary>
    public class SqlRule : SqlCommentedObject, ISql2005SchemaScopedObject
    {
        public SqlRule(Scripting scripting, string owner, string name, string text)
            : base(scripting, SqlObjClass.Rule, owner, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "Rule"; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'R'"); }
        }
    }

    /// <summary>
    /// A default object (CREATE DEFAULT), bound to columns or types.
    /// </summary>
    public class SqlDefault : SqlCommentedObject, ISql2005SchemaScopedObject
    {
        public SqlDefault(Scripting scripting, string owner, string name, string text)
            : base(scripting, SqlObjClass.Default, owner, name, text)
        {
        }

        public override string ObjectClassName
        {
            get { return "Default"; }
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'D'"); }
        }
    }
}
