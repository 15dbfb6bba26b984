using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// Reads a database's objects from the SQL Server catalog views into a <see cref="Scripting"/>.
    /// </summary>
    internal class CatalogLoader
    {
        #region Fields

        private readonly Scripting m_scripting;
        private readonly SqlConnection m_connection;
        private readonly Dictionary<int, SqlObject> m_byId = new Dictionary<int, SqlObject>();
        private readonly Dictionary<string, SqlObject> m_principals = new Dictionary<string, SqlObject>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, string> m_principalNames = new Dictionary<int, string>();
        private readonly Dictionary<int, string> m_schemaNames = new Dictionary<int, string>();
        private readonly Dictionary<int, DataRow> m_types = new Dictionary<int, DataRow>();
        private Dictionary<int, string> m_modules;

        #endregion

        public CatalogLoader(Scripting scripting, SqlConnection connection)
        {
            m_scripting = scripting;
            m_connection = connection;
        }

        private bool Wants(SqlObjClass kind)
        {
            return m_scripting.FormatProvider.Options.Load.Contains(kind);
        }

        /// <summary>
        /// Runs <paramref name="sql"/> and returns its rows.
        /// </summary>
        private DataTable Query(string sql, params SqlParameter[] parameters)
        {
            using (SqlCommand command = new SqlCommand(sql, m_connection))
            {
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                table.Locale = CultureInfo.InvariantCulture;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }

        private static string Str(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? null : Convert.ToString(row[column], CultureInfo.InvariantCulture);
        }

        private static int Int(DataRow row, string column)
        {
            return row[column] == DBNull.Value ? 0 : Convert.ToInt32(row[column], CultureInfo.InvariantCulture);
        }

        private static bool Bool(DataRow row, string column)
        {
            return row[column] != DBNull.Value && Convert.ToBoolean(row[column], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Loads every wanted kind, then the parts that hang on them.
        /// </summary>
        public void Load()
        {
            LoadPrincipals();
            m_scripting.CheckCancel();
            LoadSchemas();
            LoadObjects();
            m_scripting.CheckCancel();
            LoadExtendedProperties();
            LoadPermissions();
            // A built-in schema (dbo, guest, sys ...) has nothing to script but its permissions.
            foreach (Sql2005Schema schema in m_scripting.Schemas.FindAll(s => s.IsSystemObject && s.Permissions.Count == 0))
            {
                m_scripting.Unlist(schema);
            }
        }

        #region Principals and schemas

        private void LoadPrincipals()
        {
            DataTable principals = Query("SELECT p.principal_id, p.name, p.type, p.default_schema_name, p.owning_principal_id, "
                + "SUSER_SNAME(p.sid) AS login_name FROM sys.database_principals AS p ORDER BY p.principal_id");
            foreach (DataRow row in principals.Rows)
            {
                m_principalNames[Int(row, "principal_id")] = Str(row, "name");
            }
            foreach (DataRow row in principals.Rows)
            {
                int id = Int(row, "principal_id");
                string name = Str(row, "name");
                string type = Str(row, "type");
                bool system = id < 5 || (id >= 16384 && id < 16400);
                SqlObject principal = null;
                if ((type == "S" || type == "U" || type == "G") && Wants(SqlObjClass.User))
                {
                    SqlUser user = new Sql2005User(m_scripting, name, Str(row, "login_name"));
                    user.DefaultSchema = Str(row, "default_schema_name");
                    principal = user;
                }
                else if (type == "R" && Wants(SqlObjClass.Role))
                {
                    string owner;
                    m_principalNames.TryGetValue(Int(row, "owning_principal_id"), out owner);
                    principal = new Sql2005Role(m_scripting, name, system ? null : owner);
                }
                else if (type == "A" && Wants(SqlObjClass.ApplicationRole))
                {
                    principal = new SqlAppRole(m_scripting, name, Str(row, "default_schema_name"));
                }
                if (principal != null)
                {
                    principal.Id = id;
                    principal.IsSystemObject = system;
                    m_principals[name] = principal;
                    m_scripting.Add(principal);
                }
            }
            if (!Wants(SqlObjClass.Role))
            {
                return;
            }
            DataTable members = Query("SELECT r.name AS role_name, m.name AS member_name FROM sys.database_role_members AS rm "
                + "JOIN sys.database_principals AS r ON r.principal_id = rm.role_principal_id "
                + "JOIN sys.database_principals AS m ON m.principal_id = rm.member_principal_id");
            foreach (DataRow row in members.Rows)
            {
                SqlObject role;
                if (m_principals.TryGetValue(Str(row, "role_name"), out role) && role is SqlRole)
                {
                    ((SqlRole)role).Members[Str(row, "member_name")] = Str(row, "member_name");
                }
            }
        }

        private void LoadSchemas()
        {
            DataTable schemas = Query("SELECT s.schema_id, s.name, s.principal_id FROM sys.schemas AS s ORDER BY s.schema_id");
            foreach (DataRow row in schemas.Rows)
            {
                int id = Int(row, "schema_id");
                string name = Str(row, "name");
                m_schemaNames[id] = name;
                if (!Wants(SqlObjClass.Schema))
                {
                    continue;
                }
                string owner;
                m_principalNames.TryGetValue(Int(row, "principal_id"), out owner);
                Sql2005Schema schema = new Sql2005Schema(m_scripting, name, owner);
                schema.Id = id;
                schema.IsSystemObject = id < 5 || id >= 16384;
                m_scripting.Add(schema);
            }
        }

        #endregion

        #region Schema objects

        private void LoadObjects()
        {
            m_modules = new Dictionary<int, string>();
            foreach (DataRow row in Query("SELECT m.object_id, m.definition FROM sys.sql_modules AS m").Rows)
            {
                m_modules[Int(row, "object_id")] = Str(row, "definition");
            }

            LoadTypes();
            DataTable objects = Query("SELECT o.object_id, o.name, o.type, o.parent_object_id, o.is_ms_shipped, o.schema_id "
                + "FROM sys.objects AS o ORDER BY o.object_id");
            List<DataRow> triggers = new List<DataRow>();
            foreach (DataRow row in objects.Rows)
            {
                int id = Int(row, "object_id");
                string type = (Str(row, "type") ?? string.Empty).Trim();
                string name = Str(row, "name");
                string owner;
                m_schemaNames.TryGetValue(Int(row, "schema_id"), out owner);
                string text;
                m_modules.TryGetValue(id, out text);
                SqlObject obj = null;
                switch (type)
                {
                    case "U":
                        obj = Wants(SqlObjClass.Table) ? new Sql2005Table(m_scripting, owner, name) : null;
                        break;
                    case "V":
                        obj = Wants(SqlObjClass.View) ? new Sql2005View(m_scripting, owner, name, text) : null;
                        break;
                    case "P":
                    case "PC":
                    case "X":
                        obj = Wants(SqlObjClass.Procedure) ? new SqlProcedure(m_scripting, owner, name, text) : null;
                        break;
                    case "FN":
                    case "IF":
                    case "TF":
                    case "FS":
                    case "FT":
                    case "AF":
                        obj = Wants(SqlObjClass.Function) ? new SqlFunction(m_scripting, owner, name, text) : null;
                        break;
                    case "R":
                        obj = Wants(SqlObjClass.Rule) ? new SqlRule(m_scripting, owner, name, text) : null;
                        break;
                    case "D":
                        // A default object stands alone; a default constraint hangs on a column.
                        obj = Int(row, "parent_object_id") == 0 && Wants(SqlObjClass.Default)
                            ? new SqlDefault(m_scripting, owner, name, text) : null;
                        break;
                    case "TR":
                        triggers.Add(row);
                        break;
                }
                if (obj != null)
                {
                    Register(obj, row);
                }
            }
            LoadSynonyms();
            LoadSequences();

            LoadColumns();
            LoadRowCounts();
            LoadIndexes();
            LoadForeignKeys();
            LoadChecks();
            LoadTriggers(triggers);
        }

        /// <summary>
        /// Adds an object of sys.objects (its object_id and is_ms_shipped in <paramref name="row"/>).
        /// </summary>
        private void Register(SqlObject obj, DataRow row)
        {
            obj.Id = Int(row, "object_id");
            obj.IsSystemObject = Bool(row, "is_ms_shipped");
            m_byId[obj.Id] = obj;
            m_scripting.Add(obj);
        }

        /// <summary>
        /// The type <paramref name="userTypeId"/> as T-SQL writes it: [schema].[name] for a user
        /// type, else the built-in type with the given length, precision and scale.
        /// </summary>
        private string TypeName(int userTypeId, int maxLength, int precision, int scale)
        {
            DataRow type = m_types[userTypeId];
            if (!Bool(type, "is_user_defined"))
            {
                return SqlColumn.NativeType(Str(type, "name"), maxLength, precision, scale);
            }
            m_schemaNames.TryGetValue(Int(type, "schema_id"), out string owner);
            return m_scripting.FormatProvider.SquareQuoted(owner) + "." + m_scripting.FormatProvider.SquareQuoted(Str(type, "name"));
        }

        /// <summary>
        /// Reads every type (the columns' and sequences' types) and, when wanted, the alias types.
        /// </summary>
        private void LoadTypes()
        {
            foreach (DataRow row in Query("SELECT t.user_type_id, t.system_type_id, t.name, t.schema_id, t.is_user_defined, t.max_length, "
                + "t.precision, t.scale, t.is_nullable, t.is_table_type, t.is_assembly_type FROM sys.types AS t ORDER BY t.user_type_id").Rows)
            {
                m_types[Int(row, "user_type_id")] = row;
            }
            if (!Wants(SqlObjClass.UserDataType))
            {
                return;
            }
            foreach (DataRow row in m_types.Values.Where(t => Bool(t, "is_user_defined") && !Bool(t, "is_table_type") && !Bool(t, "is_assembly_type")))
            {
                m_schemaNames.TryGetValue(Int(row, "schema_id"), out string owner);
                string definition = "FROM " + TypeName(Int(row, "system_type_id"), Int(row, "max_length"), Int(row, "precision"),
                    Int(row, "scale")) + (Bool(row, "is_nullable") ? " NULL" : " NOT NULL");
                SqlDataType type = new SqlDataType(m_scripting, owner, Str(row, "name"), definition);
                type.Id = Int(row, "user_type_id");
                m_scripting.Add(type);
            }
        }

        private void LoadSynonyms()
        {
            if (!Wants(SqlObjClass.Synonym))
            {
                return;
            }
            foreach (DataRow row in Query("SELECT s.object_id, s.name, s.schema_id, s.is_ms_shipped, s.base_object_name "
                + "FROM sys.synonyms AS s ORDER BY s.object_id").Rows)
            {
                m_schemaNames.TryGetValue(Int(row, "schema_id"), out string owner);
                Register(new Sql2005Synonym(m_scripting, owner, Str(row, "name"), "FOR " + Str(row, "base_object_name")), row);
            }
        }

        /// <summary>
        /// Sequences (SQL Server 2012 and later): type, start, increment, bounds, cycling and cache
        /// as the catalog gives them.
        /// </summary>
        private void LoadSequences()
        {
            int version = m_scripting.Description.ServerVersion;
            if (!Wants(SqlObjClass.Sequence) || (version > 0 && version < 110))
            {
                return;
            }
            foreach (DataRow row in Query("SELECT s.object_id, s.name, s.schema_id, s.is_ms_shipped, s.user_type_id, s.precision, s.scale, "
                + "s.start_value, s.increment, s.minimum_value, s.maximum_value, s.is_cycling, s.is_cached, s.cache_size "
                + "FROM sys.sequences AS s ORDER BY s.object_id").Rows)
            {
                m_schemaNames.TryGetValue(Int(row, "schema_id"), out string owner);
                string definition = string.Format("AS {0} START WITH {1} INCREMENT BY {2} MINVALUE {3} MAXVALUE {4}{5}{6}",
                    TypeName(Int(row, "user_type_id"), 0, Int(row, "precision"), Int(row, "scale")), Str(row, "start_value"),
                    Str(row, "increment"), Str(row, "minimum_value"), Str(row, "maximum_value"),
                    Bool(row, "is_cycling") ? " CYCLE" : string.Empty,
                    !Bool(row, "is_cached") ? " NO CACHE" : row["cache_size"] == DBNull.Value ? string.Empty : " CACHE " + Str(row, "cache_size"));
                Register(new SqlSequence(m_scripting, owner, Str(row, "name"), definition), row);
            }
        }

        /// <summary>
        /// Reads each table's row count from its heap or clustered index partitions.
        /// </summary>
        private void LoadRowCounts()
        {
            foreach (DataRow row in Query("SELECT p.object_id, SUM(p.[rows]) AS row_count FROM sys.partitions AS p "
                + "WHERE p.index_id IN (0, 1) GROUP BY p.object_id").Rows)
            {
                SqlObject obj;
                if (m_byId.TryGetValue(Int(row, "object_id"), out obj) && obj is SqlTable)
                {
                    ((SqlTable)obj).RowCount = Convert.ToInt64(row["row_count"], CultureInfo.InvariantCulture);
                }
            }
        }

        private void LoadColumns()
        {
            Dictionary<string, string> defaults = new Dictionary<string, string>();
            foreach (DataRow row in Query("SELECT d.parent_object_id, d.parent_column_id, d.name, d.definition FROM sys.default_constraints AS d").Rows)
            {
                string key = Int(row, "parent_object_id") + ":" + Int(row, "parent_column_id");
                defaults[key] = Str(row, "name");
                defaults[key + ":text"] = Str(row, "definition");
            }

            DataTable columns = Query("SELECT c.object_id, c.column_id, c.name, c.system_type_id, c.user_type_id, c.max_length, "
                + "c.precision, c.scale, c.collation_name, c.is_nullable, c.is_identity, c.is_rowguidcol, c.is_computed "
                + "FROM sys.columns AS c ORDER BY c.object_id, c.column_id");
            foreach (DataRow row in columns.Rows)
            {
                SqlObject parent;
                if (!m_byId.TryGetValue(Int(row, "object_id"), out parent) || !(parent is SqlTable || parent is SqlView))
                {
                    continue;
                }
                SqlColumn column = new Sql2016Column(parent, Str(row, "name"));
                column.ColumnId = Int(row, "column_id");
                column.NativeTypeId = Int(row, "system_type_id");
                column.UserTypeId = Int(row, "user_type_id");
                DataRow type;
                DataRow native;
                if (m_types.TryGetValue(column.UserTypeId, out type))
                {
                    column.HasUserType = Bool(type, "is_user_defined");
                    column.UserTypeName = Str(type, "name");
                    m_schemaNames.TryGetValue(Int(type, "schema_id"), out string typeSchema);
                    column.UserTypeSchema = typeSchema;
                }
                column.NativeTypeName = m_types.TryGetValue(column.NativeTypeId, out native) ? Str(native, "name") : column.UserTypeName;
                column.MaxLength = Int(row, "max_length");
                column.Scale = Int(row, "scale");
                column.Precision = column.NativeTypeName == "decimal" || column.NativeTypeName == "numeric"
                    ? Int(row, "precision")
                    : column.MaxLength == -1 ? -1 : column.NativeTypeName != null && column.NativeTypeName.StartsWith("n") && column.NativeTypeName != "numeric"
                        ? column.MaxLength / 2 : column.MaxLength;
                column.Collation = Str(row, "collation_name");
                column.IsNullable = Bool(row, "is_nullable");
                column.IsIdentity = Bool(row, "is_identity");
                column.IsRowGuidCol = Bool(row, "is_rowguidcol");
                column.IsComputed = Bool(row, "is_computed");
                string key = parent.Id + ":" + column.ColumnId;
                if (defaults.ContainsKey(key))
                {
                    column.DefaultName = defaults[key];
                    column.DefaultText = defaults[key + ":text"];
                }
                if (parent is SqlTable)
                {
                    ((SqlTable)parent).Columns.Add(column);
                }
                else
                {
                    ((SqlView)parent).Columns.Add(column);
                }
            }

            foreach (DataRow row in Query("SELECT i.object_id, i.column_id, i.seed_value, i.increment_value FROM sys.identity_columns AS i").Rows)
            {
                SqlColumn column = FindColumn(Int(row, "object_id"), Int(row, "column_id"));
                if (column != null)
                {
                    column.IdentitySeed = Convert.ToInt64(row["seed_value"], CultureInfo.InvariantCulture);
                    column.IdentityIncrement = Convert.ToInt64(row["increment_value"], CultureInfo.InvariantCulture);
                }
            }
            foreach (DataRow row in Query("SELECT c.object_id, c.column_id, c.definition FROM sys.computed_columns AS c").Rows)
            {
                SqlColumn column = FindColumn(Int(row, "object_id"), Int(row, "column_id"));
                if (column != null)
                {
                    column.ComputedText = Str(row, "definition");
                }
            }
        }

        private SqlColumn FindColumn(int objectId, int columnId)
        {
            SqlObject parent;
            if (!m_byId.TryGetValue(objectId, out parent))
            {
                return null;
            }
            List<SqlColumn> columns = parent is SqlTable ? ((SqlTable)parent).Columns : parent is SqlView ? ((SqlView)parent).Columns : null;
            return columns == null ? null : columns.Find(c => c.ColumnId == columnId);
        }

        private void LoadIndexes()
        {
            Dictionary<string, SqlIndex> indexes = new Dictionary<string, SqlIndex>();
            DataTable rows = Query("SELECT i.object_id, i.index_id, i.name, i.type, i.is_unique, i.is_primary_key, i.is_unique_constraint "
                + "FROM sys.indexes AS i WHERE i.index_id > 0 ORDER BY i.object_id, i.index_id");
            foreach (DataRow row in rows.Rows)
            {
                SqlObject parent;
                if (!m_byId.TryGetValue(Int(row, "object_id"), out parent) || Str(row, "name") == null)
                {
                    continue;
                }
                SqlIndex index;
                IList<SqlIndex> uniques = null;
                SubObjectsCollection list = null;
                if (Bool(row, "is_primary_key") || Bool(row, "is_unique_constraint"))
                {
                    SqlTable table = parent as SqlTable;
                    if (table == null)
                    {
                        continue;
                    }
                    index = new SqlPrimaryKey(parent, Str(row, "name"), Bool(row, "is_primary_key"));
                    if (Bool(row, "is_primary_key"))
                    {
                        list = table.PrimaryKeys;
                    }
                    else
                    {
                        uniques = table.Uniques;
                    }
                }
                else
                {
                    index = new SqlIndex(parent, Str(row, "name"));
                    index.IsUnique = Bool(row, "is_unique");
                    list = parent is SqlTable ? ((SqlTable)parent).Indexes : parent is SqlView ? ((SqlView)parent).Indexes : null;
                    if (list == null)
                    {
                        continue;
                    }
                }
                index.IsClustered = Int(row, "type") == 1;
                if (list != null)
                {
                    list.Add(index);
                }
                else
                {
                    uniques.Add(index);
                }
                indexes[Int(row, "object_id") + ":" + Int(row, "index_id")] = index;
            }

            DataTable columns = Query("SELECT ic.object_id, ic.index_id, ic.key_ordinal, ic.is_descending_key, ic.is_included_column, c.name "
                + "FROM sys.index_columns AS ic JOIN sys.columns AS c ON c.object_id = ic.object_id AND c.column_id = ic.column_id "
                + "ORDER BY ic.object_id, ic.index_id, ic.key_ordinal, ic.index_column_id");
            foreach (DataRow row in columns.Rows)
            {
                SqlIndex index;
                if (indexes.TryGetValue(Int(row, "object_id") + ":" + Int(row, "index_id"), out index))
                {
                    index.Columns.Add(new SqlIndexColumn(Str(row, "name"), Bool(row, "is_descending_key"), Bool(row, "is_included_column")));
                }
            }
        }

        private void LoadForeignKeys()
        {
            Dictionary<int, SqlForeignKey> keys = new Dictionary<int, SqlForeignKey>();
            DataTable rows = Query("SELECT f.object_id, f.name, f.parent_object_id, f.referenced_object_id, f.is_disabled, "
                + "f.is_not_for_replication, f.delete_referential_action_desc, f.update_referential_action_desc, "
                + "r.name AS referenced_name, r.schema_id AS referenced_schema_id "
                + "FROM sys.foreign_keys AS f JOIN sys.objects AS r ON r.object_id = f.referenced_object_id");
            foreach (DataRow row in rows.Rows)
            {
                SqlObject parent;
                if (!m_byId.TryGetValue(Int(row, "parent_object_id"), out parent) || !(parent is SqlTable))
                {
                    continue;
                }
                SqlForeignKey key = new SqlForeignKey(parent, Str(row, "name"));
                key.Id = Int(row, "object_id");
                key.IsDisabled = Bool(row, "is_disabled");
                key.IsNotForReplication = Bool(row, "is_not_for_replication");
                key.DeleteAction = Str(row, "delete_referential_action_desc");
                key.UpdateAction = Str(row, "update_referential_action_desc");
                key.ReferencedTable = Str(row, "referenced_name");
                m_schemaNames.TryGetValue(Int(row, "referenced_schema_id"), out string referencedOwner);
                key.ReferencedOwner = referencedOwner;
                ((SqlTable)parent).ForeignKeys.Add(key);
                keys[key.Id] = key;
            }
            DataTable columns = Query("SELECT fc.constraint_object_id, pc.name AS parent_column, rc.name AS referenced_column "
                + "FROM sys.foreign_key_columns AS fc "
                + "JOIN sys.columns AS pc ON pc.object_id = fc.parent_object_id AND pc.column_id = fc.parent_column_id "
                + "JOIN sys.columns AS rc ON rc.object_id = fc.referenced_object_id AND rc.column_id = fc.referenced_column_id "
                + "ORDER BY fc.constraint_object_id, fc.constraint_column_id");
            foreach (DataRow row in columns.Rows)
            {
                SqlForeignKey key;
                if (keys.TryGetValue(Int(row, "constraint_object_id"), out key))
                {
                    key.Columns.Add(Str(row, "parent_column"));
                    key.ReferencedColumns.Add(Str(row, "referenced_column"));
                }
            }
        }

        private void LoadChecks()
        {
            DataTable rows = Query("SELECT c.name, c.parent_object_id, c.definition, c.is_disabled, c.is_not_for_replication "
                + "FROM sys.check_constraints AS c");
            foreach (DataRow row in rows.Rows)
            {
                SqlObject parent;
                if (m_byId.TryGetValue(Int(row, "parent_object_id"), out parent) && parent is SqlTable)
                {
                    SqlCheckConstraint check = new SqlCheckConstraint(parent, Str(row, "name"), Str(row, "definition"));
                    check.IsDisabled = Bool(row, "is_disabled");
                    check.IsNotForReplication = Bool(row, "is_not_for_replication");
                    ((SqlTable)parent).Checks.Add(check);
                }
            }
        }

        private void LoadTriggers(List<DataRow> dmlTriggers)
        {
            Dictionary<int, bool> disabled = new Dictionary<int, bool>();
            DataTable rows = Query("SELECT t.object_id, t.name, t.parent_class, t.parent_id, t.is_disabled, t.is_ms_shipped FROM sys.triggers AS t");
            foreach (DataRow row in rows.Rows)
            {
                disabled[Int(row, "object_id")] = Bool(row, "is_disabled");
                if (Int(row, "parent_class") == 0 && Wants(SqlObjClass.DdlTrigger))
                {
                    string text;
                    m_modules.TryGetValue(Int(row, "object_id"), out text);
                    SqlDdlTrigger trigger = new SqlDdlTrigger(m_scripting, Str(row, "name"), text);
                    trigger.Id = Int(row, "object_id");
                    trigger.IsSystemObject = Bool(row, "is_ms_shipped");
                    m_scripting.Add(trigger);
                }
            }
            foreach (DataRow row in dmlTriggers)
            {
                SqlObject parent;
                if (!m_byId.TryGetValue(Int(row, "parent_object_id"), out parent) || !(parent is ISqlTriggeredObject))
                {
                    continue;
                }
                string text;
                m_modules.TryGetValue(Int(row, "object_id"), out text);
                SqlTrigger trigger = new SqlTrigger(parent, Str(row, "name"), text);
                trigger.Id = Int(row, "object_id");
                trigger.IsSystemObject = Bool(row, "is_ms_shipped");
                bool isDisabled;
                trigger.IsDisabled = disabled.TryGetValue(trigger.Id, out isDisabled) && isDisabled;
                ((ISqlTriggeredObject)parent).Triggers.Add(trigger);
                m_byId[trigger.Id] = trigger;
                if (Wants(SqlObjClass.Trigger))
                {
                    m_scripting.Add(trigger);
                }
            }
        }

        #endregion

        #region Properties and permissions

        /// <summary>
        /// Extended properties of objects (class 1), their columns (minor id) and schemas (class 3).
        /// </summary>
        private void LoadExtendedProperties()
        {
            DataTable rows = Query("SELECT e.class, e.major_id, e.minor_id, e.name, CAST(e.value AS nvarchar(4000)) AS value "
                + "FROM sys.extended_properties AS e WHERE e.class IN (1, 3)");
            foreach (DataRow row in rows.Rows)
            {
                SqlExProperty property = new SqlExProperty(Str(row, "name"), Str(row, "value") ?? string.Empty);
                SqlObject obj = null;
                if (Int(row, "class") == 3)
                {
                    obj = m_scripting.Schemas.Find(s => s.Id == Int(row, "major_id"));
                    if (obj != null)
                    {
                        property.Level0Type = "SCHEMA";
                        property.Level0Name = obj.Name;
                    }
                }
                else if (m_byId.TryGetValue(Int(row, "major_id"), out obj))
                {
                    SqlObject target = obj is SqlTrigger ? ((SqlTrigger)obj).Parent : obj;
                    property.Level0Type = "SCHEMA";
                    property.Level0Name = obj.Owner;
                    property.Level1Type = Level1Type(target);
                    property.Level1Name = target.Name;
                    if (obj is SqlTrigger)
                    {
                        property.Level2Type = "TRIGGER";
                        property.Level2Name = obj.Name;
                    }
                    else if (Int(row, "minor_id") > 0)
                    {
                        SqlColumn column = FindColumn(obj.Id, Int(row, "minor_id"));
                        property.Level2Type = "COLUMN";
                        property.Level2Name = column == null ? null : column.Name;
                    }
                }
                if (obj != null)
                {
                    obj.ExProperties.Add(property);
                }
            }
        }

        private static string Level1Type(SqlObject obj)
        {
            if (obj is SqlTable)
            {
                return "TABLE";
            }
            if (obj is SqlView)
            {
                return "VIEW";
            }
            if (obj is SqlProcedure)
            {
                return "PROCEDURE";
            }
            if (obj is SqlFunction)
            {
                return "FUNCTION";
            }
            if (obj is Sql2005Synonym)
            {
                return "SYNONYM";
            }
            if (obj is SqlSequence)
            {
                return "SEQUENCE";
            }
            return obj is SqlRule ? "RULE" : "DEFAULT";
        }

        /// <summary>
        /// GRANT/DENY on objects (class 1) and schemas (class 3).
        /// </summary>
        private void LoadPermissions()
        {
            DataTable rows = Query("SELECT p.class, p.major_id, p.minor_id, p.permission_name, p.state, g.name AS grantee "
                + "FROM sys.database_permissions AS p JOIN sys.database_principals AS g ON g.principal_id = p.grantee_principal_id "
                + "WHERE p.class IN (1, 3)");
            ScriptFormatProvider formater = m_scripting.FormatProvider;
            foreach (DataRow row in rows.Rows)
            {
                SqlObject obj;
                string target;
                if (Int(row, "class") == 3)
                {
                    obj = m_scripting.Schemas.Find(s => s.Id == Int(row, "major_id"));
                    target = obj == null ? null : "SCHEMA::" + formater.SquareQuoted(obj.Name);
                }
                else
                {
                    m_byId.TryGetValue(Int(row, "major_id"), out obj);
                    target = obj == null ? null : obj.QualifiedName;
                    if (obj != null && Int(row, "minor_id") > 0)
                    {
                        SqlColumn column = FindColumn(obj.Id, Int(row, "minor_id"));
                        target += column == null ? string.Empty : " (" + formater.SquareQuoted(column.Name) + ")";
                    }
                }
                if (obj == null)
                {
                    continue;
                }
                string state = (Str(row, "state") ?? "G").Trim();
                obj.Permissions.Add(string.Format("{0} {1} ON {2} TO {3}{4}", state == "D" ? "DENY" : "GRANT",
                    Str(row, "permission_name"), target, formater.SquareQuoted(Str(row, "grantee")),
                    state == "W" ? " WITH GRANT OPTION" : string.Empty));
            }
        }

        #endregion
    }
}
