using System;
using System.Collections.Generic;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Dependency
{
    /// <summary>
    /// Works out which loaded objects each object of a database refers to: names in the text of
    /// views, procedures, functions and triggers, the tables foreign keys reference, the table a
    /// trigger belongs to, the types, rules and defaults columns use.
    /// </summary>
    public partial class ServerParser
    {
        #region Fields

        private readonly List<IScripting> m_databases = new List<IScripting>();
        private readonly List<ParsedObject> m_parsed = new List<ParsedObject>();
        private readonly List<string> m_parsedDatabases = new List<string>();

        #endregion

        #region Properties

        /// <summary>Also make a table depend on its triggers.</summary>
        public bool ForceTableDependOnTrigger { get; set; }
        /// <summary>Report references to system objects.</summary>
        public bool ReportSystemObjects { get; set; }
        /// <summary>Report references to temporary (#) objects.</summary>
        public bool ReportTemporaryObjects { get; set; }
        /// <summary>Progress sink of long operations (none: null).</summary>
        public object ProgressInfo { get; set; }

        #endregion

        #region Methods

        public void ConnectToDatabases(IScripting[] databases)
        {
            m_databases.Clear();
            m_databases.AddRange(databases);
        }

        /// <summary>
        /// Parses the loaded objects of the database <paramref name="name"/>.
        /// </summary>
        public void ParseDatabase(string name)
        {
            IScripting database = m_databases.Find(d => string.Equals(d.Description.Name, name, StringComparison.OrdinalIgnoreCase));
            if (database == null)
            {
                throw new BaseException("Database " + name + " is not connected to the parser.");
            }
            foreach (SqlObject obj in database.Objects)
            {
                ItemClass kind = ItemClassOf(obj);
                if (kind == ItemClass.Unknown)
                {
                    continue;
                }
                ParsedObject parsed = new ParsedObject(obj, kind);
                FindReferences(database, obj, parsed);
                m_parsed.Add(parsed);
            }
            m_parsedDatabases.Add(name);
        }

        /// <summary>
        /// Orders options.ForObjects so that every object comes after the objects it refers to
        /// (before them with ReverseOrder), the GeneralPresort kinds first. The database must have
        /// been parsed by this parser.
        /// </summary>
        public OrderItemSet EstablishCreationOrder(CreationOrderOptions options, string databaseName)
        {
            if (!m_parsedDatabases.Exists(d => string.Equals(d, databaseName, StringComparison.OrdinalIgnoreCase)))
            {
                throw new BaseException("Database " + databaseName + " has not been parsed.");
            }
            List<ObjectRef> objects = new List<ObjectRef>(options.ForObjects ?? new ObjectRef[0]);
            OrderItemSet order = new OrderItemSet();
            HashSet<ObjectRef> placed = new HashSet<ObjectRef>();
            foreach (ItemClass kind in options.GeneralPresort ?? new ItemClass[0])
            {
                foreach (ObjectRef item in objects)
                {
                    if (item.ObjectType == kind)
                    {
                        Place(item, objects, order, placed);
                    }
                }
            }
            foreach (ObjectRef item in objects)
            {
                Place(item, objects, order, placed);
            }
            if (options.ReverseOrder)
            {
                order.Reverse();
            }
            return order;
        }

        /// <summary>
        /// Places the objects <paramref name="item"/> refers to, then the item (depth first; a
        /// cycle is cut where it closes).
        /// </summary>
        private static void Place(ObjectRef item, List<ObjectRef> objects, OrderItemSet order, HashSet<ObjectRef> placed)
        {
            if (!placed.Add(item))
            {
                return;
            }
            ParsedObject parsed = item as ParsedObject;
            if (parsed != null)
            {
                foreach (Dependency dependency in parsed.Dependencies)
                {
                    ObjectRef target = objects.Find(o => o is ParsedObject && ((ParsedObject)o).ScripterSqlObject == dependency.ScripterSqlObject);
                    if (target != null)
                    {
                        Place(target, objects, order, placed);
                    }
                }
            }
            order.Add(item);
        }

        public List<ParsedObject> GetAllParsedObjects()
        {
            return m_parsed;
        }

        /// <summary>The parser's kind of an engine object.</summary>
        public static ItemClass ItemClassOf(SqlObject obj)
        {
            switch (obj.ObjectClass)
            {
                case SqlObjClass.Table: return ItemClass.Tables;
                case SqlObjClass.View: return ItemClass.Views;
                case SqlObjClass.Procedure: return ItemClass.Procedures;
                case SqlObjClass.Function: return ItemClass.Functions;
                case SqlObjClass.Trigger: return ItemClass.Triggers;
                case SqlObjClass.Default: return ItemClass.DefaultsData;
                case SqlObjClass.Rule: return ItemClass.Rules;
                case SqlObjClass.UserDataType: return ItemClass.DataTypes;
                case SqlObjClass.User: return ItemClass.Users;
                case SqlObjClass.Role: return ItemClass.Roles;
                case SqlObjClass.ApplicationRole: return ItemClass.ApplicationRoles;
                case SqlObjClass.Schema: return ItemClass.Schemas;
                case SqlObjClass.Synonym: return ItemClass.Synonyms;
                case SqlObjClass.XmlSchemaCollection: return ItemClass.XmlSchemaCollections;
                case SqlObjClass.Assembly: return ItemClass.Assemblies;
                case SqlObjClass.DdlTrigger: return ItemClass.DdlTriggers;
                case SqlObjClass.Sequence: return ItemClass.Sequences;
                default: return ItemClass.Unknown;
            }
        }

        private void FindReferences(IScripting database, SqlObject obj, ParsedObject parsed)
        {
            SqlTable table = obj as SqlTable;
            if (table != null)
            {
                foreach (SqlForeignKey key in table.ForeignKeys)
                {
                    AddReference(database, obj, parsed, key.ReferencedOwner, key.ReferencedTable, ItemClass.Tables);
                }
                foreach (SqlColumn column in table.Columns)
                {
                    if (column.HasUserType)
                    {
                        AddReference(database, obj, parsed, column.UserTypeSchema, column.UserTypeName, ItemClass.DataTypes);
                    }
                }
                foreach (SqlBoundObject bound in table.BoundRules)
                {
                    AddReference(database, obj, parsed, bound.OwnerName, bound.Name, ItemClass.Rules);
                }
                foreach (SqlBoundObject bound in table.BoundDefaults)
                {
                    AddReference(database, obj, parsed, bound.OwnerName, bound.Name, ItemClass.DefaultsData);
                }
                if (ForceTableDependOnTrigger)
                {
                    foreach (SqlTrigger trigger in table.Triggers)
                    {
                        AddReference(database, obj, parsed, trigger.Owner, trigger.Name, ItemClass.Triggers);
                    }
                }
            }
            SqlTrigger dml = obj as SqlTrigger;
            if (dml != null)
            {
                AddReference(database, obj, parsed, dml.Parent.Owner, dml.Parent.Name, ItemClassOf(dml.Parent));
            }
            SqlCommentedObject module = obj as SqlCommentedObject;
            if (module != null)
            {
                foreach (ScannedName name in NameScanner.Scan(module.Body.Body))
                {
                    if (name.Name.StartsWith("#") && !ReportTemporaryObjects || name.Name.StartsWith("@"))
                    {
                        continue;
                    }
                    AddReference(database, obj, parsed, name.Schema, name.Name, ItemClass.Unknown);
                }
            }
        }

        /// <summary>
        /// Adds the loaded object named [schema].[name] (any schema when none is given, the
        /// referrer's own first) as a dependency; names of no loaded object are left out.
        /// </summary>
        private void AddReference(IScripting database, SqlObject referrer, ParsedObject parsed, string schema, string name,
            ItemClass kind)
        {
            SqlObject found = null;
            foreach (SqlObject candidate in database.Objects)
            {
                if (candidate == referrer || candidate is SqlSubObject || ItemClassOf(candidate) == ItemClass.Unknown
                    || !string.Equals(candidate.Name, name, StringComparison.OrdinalIgnoreCase)
                    || (kind != ItemClass.Unknown && ItemClassOf(candidate) != kind)
                    || (candidate.IsSystemObject && !ReportSystemObjects)
                    || candidate is SqlTrigger || candidate is SqlUser || candidate is SqlRole || candidate is Sql2005Schema)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(schema))
                {
                    if (string.Equals(candidate.Owner, schema, StringComparison.OrdinalIgnoreCase))
                    {
                        found = candidate;
                        break;
                    }
                }
                else if (found == null || string.Equals(candidate.Owner, referrer.Owner, StringComparison.OrdinalIgnoreCase))
                {
                    found = candidate;
                }
            }
            if (found == null || parsed.Dependencies.Exists(d => d.ScripterSqlObject == found))
            {
                return;
            }
            parsed.Dependencies.Add(new Dependency(found.Owner, found.Name, ItemClassOf(found), found));
        }

        #endregion
    }
}
