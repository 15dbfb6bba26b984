using System.Collections.Generic;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// A part of a table or view that is created and dropped on its own: a key, index, check,
    /// foreign key, trigger or bound object.
    /// </summary>
    public abstract class SqlSubObject : SqlObject
    {
        protected SqlSubObject(SqlObject parent, SqlObjClass objectClass, string name)
            : base(parent.Scripting, objectClass, parent.Owner, name)
        {
            Parent = parent;
        }

        public SqlObject Parent { get; private set; }

        public override string Owner
        {
            get { return Parent == null ? base.Owner : Parent.Owner; }
            set { base.Owner = value; }
        }

        public override string Key
        {
            get { return Parent.Key + "." + Formater.SquareQuoted(Name); }
        }
    }

    /// <summary>
    /// A column of a table or view.
    /// </summary>
    public class SqlColumn : SqlSubObject
    {
        public SqlColumn(SqlObject parent, string name)
            : base(parent, SqlObjClass.Unknown, name)
        {
        }

        public int ColumnId { get; set; }
        public int NativeTypeId { get; set; }
        public string NativeTypeName { get; set; }
        public int UserTypeId { get; set; }
        public string UserTypeName { get; set; }
        public string UserTypeSchema { get; set; }
        /// <summary>Whether the column is of a user-defined data type.</summary>
        public bool HasUserType { get; set; }
        /// <summary>Length in characters (-1 for max) or numeric precision.</summary>
        public int Precision { get; set; }
        public int MaxLength { get; set; }
        public int Scale { get; set; }
        public string Collation { get; set; }
        public bool IsNullable { get; set; }
        public bool IsIdentity { get; set; }
        public long IdentitySeed { get; set; }
        public long IdentityIncrement { get; set; }
        public bool IsRowGuidCol { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedText { get; set; }
        public string DefaultName { get; set; }
        public string DefaultText { get; set; }

        public bool IsTimestamp
        {
            get { return NativeTypeId == 189; }
        }

        /// <summary>The column's type as T-SQL writes it: nvarchar(50), decimal(18, 2), [dbo].[Phone] ...</summary>
        public string TypeStatement
        {
            get
            {
                if (HasUserType)
                {
                    return Formater.SquareQuoted(UserTypeSchema) + "." + Formater.SquareQuoted(UserTypeName);
                }
                return NativeType(NativeTypeName, MaxLength, Precision, Scale);
            }
        }

        /// <summary>
        /// A built-in type as T-SQL writes it, from its catalog name, max_length (bytes, -1 for
        /// max), precision and scale.
        /// </summary>
        internal static string NativeType(string type, int maxLength, int precision, int scale)
        {
            switch (type)
            {
                case "varchar":
                case "char":
                case "varbinary":
                case "binary":
                case "nvarchar":
                case "nchar":
                    return string.Format("[{0}]({1})", type, maxLength == -1 ? "max" : (type.StartsWith("n") ? maxLength / 2 : maxLength).ToString());
                case "decimal":
                case "numeric":
                    return string.Format("[{0}]({1}, {2})", type, precision, scale);
                case "datetime2":
                case "time":
                case "datetimeoffset":
                    return string.Format("[{0}]({1})", type, scale);
                default:
                    return "[" + type + "]";
            }
        }

        /// <summary>The column's definition inside CREATE TABLE.</summary>
        public string Definition
        {
            get
            {
                IScriptingOptions options = Formater.Options;
                StringBuilder text = new StringBuilder(Formater.SquareQuoted(Name)).Append(' ');
                if (IsComputed)
                {
                    return text.Append("AS ").Append(ComputedText).ToString();
                }
                text.Append(TypeStatement);
                if (!options.IgnoreCollations && !string.IsNullOrEmpty(Collation) && !HasUserType)
                {
                    text.Append(" COLLATE ").Append(Collation);
                }
                if (IsIdentity)
                {
                    text.AppendFormat(" IDENTITY({0}, {1})", IdentitySeed, IdentityIncrement);
                }
                if (IsRowGuidCol)
                {
                    text.Append(" ROWGUIDCOL");
                }
                text.Append(IsNullable ? " NULL" : " NOT NULL");
                if (!options.IgnoreDefaults && DefaultText != null)
                {
                    if (!options.IgnoreConstraintNames && !string.IsNullOrEmpty(DefaultName))
                    {
                        text.Append(" CONSTRAINT ").Append(Formater.SquareQuoted(DefaultName));
                    }
                    text.Append(" DEFAULT ").Append(DefaultText);
                }
                return text.ToString();
            }
        }

        public override string CreateStatement()
        {
            return string.Format("ALTER TABLE {0} ADD {1}", Parent.QualifiedName, Definition);
        }

        public override string DropStatement()
        {
            return string.Format("ALTER TABLE {0} DROP COLUMN {1}", Parent.QualifiedName, Formater.SquareQuoted(Name));
        }
    }

    /// <summary>
    /// A column of SQL Server 2016 and later (system-versioned tables).
    /// </summary>
    public class Sql2016Column : SqlColumn
    {
        public Sql2016Column(SqlObject parent, string name)
            : base(parent, name)
        {
        }

        /// <summary>sys.columns.generated_always_type: 0 none, 1 row start, 2 row end.</summary>
        public int GeneratedAlwaysType { get; set; }
    }

    /// <summary>
    /// A column of an index or key, with its order.
    /// </summary>
    public class SqlIndexColumn
    {
        public SqlIndexColumn(string name, bool descending, bool included)
        {
            Name = name;
            IsDescending = descending;
            IsIncluded = included;
        }

        public string Name { get; private set; }
        public bool IsDescending { get; private set; }
        public bool IsIncluded { get; private set; }
    }

    /// <summary>
    /// An index of a table or view; also the base of primary keys and unique constraints.
    /// </summary>
    public class SqlIndex : SqlSubObject
    {
        private readonly List<SqlIndexColumn> m_columns = new List<SqlIndexColumn>();

        public SqlIndex(SqlObject parent, string name)
            : base(parent, SqlObjClass.Index, name)
        {
        }

        public List<SqlIndexColumn> Columns
        {
            get { return m_columns; }
        }

        public bool IsUnique { get; set; }
        public bool IsClustered { get; set; }
        public string Filter { get; set; }
        public string FileGroup { get; set; }

        public override string ObjectClassName
        {
            get { return "Index"; }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.indexes WHERE [object_id] = OBJECT_ID(N{0}) AND [name] = N{1})",
                    Formater.SqlQuoted(Parent.QualifiedName), Formater.SqlQuoted(Name));
            }
        }

        /// <summary>The key columns: ([a], [b] DESC).</summary>
        protected string ColumnList(bool included)
        {
            List<string> names = new List<string>();
            foreach (SqlIndexColumn column in m_columns)
            {
                if (column.IsIncluded == included)
                {
                    names.Add(Formater.SquareQuoted(column.Name) + (column.IsDescending ? " DESC" : string.Empty));
                }
            }
            return string.Join(", ", names.ToArray());
        }

        protected string OnFileGroup()
        {
            return Formater.Options.IgnoreFileGroups || string.IsNullOrEmpty(FileGroup)
                ? string.Empty
                : " ON " + Formater.SquareQuoted(FileGroup);
        }

        public override string CreateStatement()
        {
            string included = ColumnList(true);
            return string.Format("CREATE {0}{1}INDEX {2} ON {3} ({4}){5}{6}{7}",
                IsUnique ? "UNIQUE " : string.Empty, IsClustered ? "CLUSTERED " : "NONCLUSTERED ",
                Formater.SquareQuoted(Name), Parent.QualifiedName, ColumnList(false),
                included.Length == 0 ? string.Empty : " INCLUDE (" + included + ")",
                string.IsNullOrEmpty(Filter) ? string.Empty : " WHERE " + Filter, OnFileGroup());
        }

        public override string DropStatement()
        {
            return string.Format("DROP INDEX {0} ON {1}", Formater.SquareQuoted(Name), Parent.QualifiedName);
        }
    }

    /// <summary>
    /// A PRIMARY KEY or UNIQUE constraint.
    /// </summary>
    public class SqlPrimaryKey : SqlIndex
    {
        public SqlPrimaryKey(SqlObject parent, string name, bool primary)
            : base(parent, name)
        {
            IsPrimary = primary;
            IsUnique = true;
        }

        public bool IsPrimary { get; private set; }

        public override string ObjectClassName
        {
            get { return IsPrimary ? "Primary Key" : "Unique"; }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N{0}) AND [parent_object_id] = OBJECT_ID(N{1}))",
                    Formater.SqlQuoted(Formater.SquareQuoted(Owner) + "." + Formater.SquareQuoted(Name)), Formater.SqlQuoted(Parent.QualifiedName));
            }
        }

        /// <summary>The constraint as written inside CREATE TABLE.</summary>
        public string Definition
        {
            get
            {
                string name = Formater.Options.IgnoreConstraintNames ? string.Empty : "CONSTRAINT " + Formater.SquareQuoted(Name) + " ";
                return string.Format("{0}{1} {2} ({3}){4}", name, IsPrimary ? "PRIMARY KEY" : "UNIQUE",
                    IsClustered ? "CLUSTERED" : "NONCLUSTERED", ColumnList(false), OnFileGroup());
            }
        }

        public override string CreateStatement()
        {
            return string.Format("ALTER TABLE {0} ADD {1}", Parent.QualifiedName, Definition);
        }

        public override string DropStatement()
        {
            return string.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", Parent.QualifiedName, Formater.SquareQuoted(Name));
        }
    }

    /// <summary>
    /// A constraint added with ALTER TABLE ... ADD CONSTRAINT (foreign keys, checks).
    /// </summary>
    public abstract class SqlConstraint : SqlSubObject
    {
        protected SqlConstraint(SqlObject parent, string name)
            : base(parent, SqlObjClass.Unknown, name)
        {
        }

        public bool IsDisabled { get; set; }
        public bool IsNotForReplication { get; set; }

        /// <summary>
        /// [name]: a constraint is named by one part where its table is given (ALTER TABLE ...
        /// NOCHECK CONSTRAINT [name]).
        /// </summary>
        public override string QualifiedName
        {
            get { return Formater.SquareQuoted(Name); }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N{0}) AND [parent_object_id] = OBJECT_ID(N{1}))",
                    Formater.SqlQuoted(base.QualifiedName), Formater.SqlQuoted(Parent.QualifiedName));
            }
        }

        /// <summary>The constraint's body after its name (FOREIGN KEY ..., CHECK (...)).</summary>
        protected abstract string Body { get; }

        public override string CreateStatement()
        {
            string text = string.Format("ALTER TABLE {0} WITH {1}CHECK ADD CONSTRAINT {2} {3}", Parent.QualifiedName,
                IsDisabled ? "NO" : string.Empty, Formater.SquareQuoted(Name), Body);
            if (IsDisabled && !Formater.Options.IgnoreEnabledState)
            {
                text += Formater.Cr + string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT {1}", Parent.QualifiedName, Formater.SquareQuoted(Name));
            }
            return text;
        }

        public override string DropStatement()
        {
            return string.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", Parent.QualifiedName, Formater.SquareQuoted(Name));
        }
    }

    /// <summary>
    /// A FOREIGN KEY constraint.
    /// </summary>
    public class SqlForeignKey : SqlConstraint
    {
        public SqlForeignKey(SqlObject parent, string name)
            : base(parent, name)
        {
            Columns = new List<string>();
            ReferencedColumns = new List<string>();
        }

        public List<string> Columns { get; private set; }
        public string ReferencedOwner { get; set; }
        public string ReferencedTable { get; set; }
        public List<string> ReferencedColumns { get; private set; }
        public string DeleteAction { get; set; }
        public string UpdateAction { get; set; }

        public override string ObjectClassName
        {
            get { return "Foreign Key"; }
        }

        protected override string Body
        {
            get
            {
                StringBuilder text = new StringBuilder();
                text.AppendFormat("FOREIGN KEY ({0}) REFERENCES {1}.{2} ({3})", Quote(Columns),
                    Formater.SquareQuoted(ReferencedOwner), Formater.SquareQuoted(ReferencedTable), Quote(ReferencedColumns));
                if (!string.IsNullOrEmpty(DeleteAction) && DeleteAction != "NO_ACTION")
                {
                    text.Append(" ON DELETE ").Append(DeleteAction.Replace('_', ' '));
                }
                if (!string.IsNullOrEmpty(UpdateAction) && UpdateAction != "NO_ACTION")
                {
                    text.Append(" ON UPDATE ").Append(UpdateAction.Replace('_', ' '));
                }
                if (IsNotForReplication)
                {
                    text.Append(" NOT FOR REPLICATION");
                }
                return text.ToString();
            }
        }

        private string Quote(List<string> names)
        {
            return string.Join(", ", names.ConvertAll(n => Formater.SquareQuoted(n)).ToArray());
        }
    }

    /// <summary>
    /// A CHECK constraint.
    /// </summary>
    public class SqlCheckConstraint : SqlConstraint
    {
        public SqlCheckConstraint(SqlObject parent, string name, string definition)
            : base(parent, name)
        {
            Definition = definition;
        }

        public string Definition { get; private set; }

        public override string ObjectClassName
        {
            get { return "Check Constraint"; }
        }

        protected override string Body
        {
            get { return "CHECK " + (IsNotForReplication ? "NOT FOR REPLICATION " : string.Empty) + Definition; }
        }
    }

    /// <summary>
    /// A rule or default bound to a column of a table (sp_bindrule / sp_bindefault).
    /// </summary>
    public class SqlBoundObject : SqlSubObject
    {
        public SqlBoundObject(SqlObject parent, string ownerName, string name, string columnName, bool isRule)
            : base(parent, isRule ? SqlObjClass.Rule : SqlObjClass.Default, name)
        {
            OwnerName = ownerName;
            ColumnName = columnName;
        }

        /// <summary>Owner of the bound rule or default (the mapping may change it).</summary>
        public string OwnerName { get; set; }
        public string ColumnName { get; private set; }

        public override string CreateStatement()
        {
            return string.Format("EXEC {0} N{1}, N{2}", ObjectClass == SqlObjClass.Rule ? "sp_bindrule" : "sp_bindefault",
                Formater.SqlQuoted(Formater.SquareQuoted(OwnerName) + "." + Formater.SquareQuoted(Name)),
                Formater.SqlQuoted(Parent.QualifiedName + "." + Formater.SquareQuoted(ColumnName)));
        }

        public override string DropStatement()
        {
            return string.Format("EXEC {0} N{1}", ObjectClass == SqlObjClass.Rule ? "sp_unbindrule" : "sp_unbindefault",
                Formater.SqlQuoted(Parent.QualifiedName + "." + Formater.SquareQuoted(ColumnName)));
        }
    }

    /// <summary>
    /// A default object bound to a column.
    /// </summary>
    public class SqlBoundDefault : SqlBoundObject
    {
        public SqlBoundDefault(SqlObject parent, string ownerName, string name, string columnName)
            : base(parent, ownerName, name, columnName, false)
        {
        }
    }

    /// <summary>
    /// The full-text index of a table.
    /// </summary>
    public class SqlFulltextIndex : SqlSubObject
    {
        public SqlFulltextIndex(SqlObject parent, string catalog, string keyIndex)
            : base(parent, SqlObjClass.Index, keyIndex)
        {
            Catalog = catalog;
            Columns = new List<string>();
        }

        public string Catalog { get; private set; }
        public List<string> Columns { get; private set; }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.fulltext_indexes WHERE [object_id] = OBJECT_ID(N{0}))",
                    Formater.SqlQuoted(Parent.QualifiedName));
            }
        }

        public override string CreateStatement()
        {
            return string.Format("CREATE FULLTEXT INDEX ON {0} ({1}) KEY INDEX {2} ON {3}", Parent.QualifiedName,
                string.Join(", ", Columns.ConvertAll(c => Formater.SquareQuoted(c)).ToArray()),
                Formater.SquareQuoted(Name), Formater.SquareQuoted(Catalog));
        }

        public override string DropStatement()
        {
            return "DROP FULLTEXT INDEX ON " + Parent.QualifiedName;
        }
    }
}
