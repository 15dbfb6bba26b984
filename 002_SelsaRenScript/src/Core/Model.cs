/*
 * Part of the Model class that converts between three ways of naming database object kinds and
 * uses them to prepare scripting. Plural display names such as "Tables" map to the SqlObjClass
 * enum and back, and ItemClass flag values expand into lists of SqlObjClass values. CheckSelected
 * walks the checked databases, sets each one's ShouldBeScripted flag, and then reports whether
 * anything at all will be scripted. The static helpers at the end copy name, database, type and
 * owner from an ISqlObject into a StructureRow. They also turn a table's unique constraints,
 * unique indexes and primary keys into KeyRow entries on a DataRow, matching its FieldRows by
 * column name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using SelsaRen.Common;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Db;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Script.UI;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Core
{
    internal partial class Model
    {
        /// <summary>
        /// Readonly, so it can only be assigned by a constructor or field initializer of Model.
        /// </summary>
        private readonly Database m_database;
        private bool m_is2005;
        private bool m_isServer2005;
        private bool m_isSqlAzure;
        private Scripting m_scripting;
        private ScriptProject m_project;
        private ServerParser m_parser;
        private bool m_isParseUse;
        private List<DataRow> m_displayDataRow;
        /// <summary>
        /// Kept as a set, so a StructureRow added twice is held once under the row type's equality
        /// rules.
        /// </summary>
        private HashSet<StructureRow> m_displayStructureRow;
        private IInteraction m_interaction;
        /// <summary>
        /// Set to false here; the other bool fields also start false, as the language default.
        /// </summary>
        private bool m_isScriptProcess = false;
        private bool m_isCliFilter;
        private bool m_isIncOrExcSwitch;
        private bool m_isPatternWarning;
        private Dictionary<string, int> m_dicFileNames;
        private List<SeparateResult> m_generatedFiles;
        private Dictionary<string, Encoding> m_dicCollationToCodePage;
        private bool m_setStatementsScripted;
        private bool m_isProcessingData;
        private bool m_serializeStaticData;
        /// <summary>
        /// Static, so one reference is shared by every Model in the process rather than held per
        /// object.
        /// </summary>
        private static Model s_instance;

        /// <summary>
        /// Maps a plural display name back to its object kind. Any name not listed falls through to
        /// SqlObjClass.All. The input is matched as given, spaces included.
        /// </summary>
        public static SqlObjClass SqlObjClassByName(string className)
        {
            // A C# string switch compares ordinally and case-sensitively: "Tables" gives Table,
            // but "tables" gives All.
            switch (className)
            {
                case "Functions":
                    return SqlObjClass.Function;
                case "Views":
                    return SqlObjClass.View;
                case "Tables":
                    return SqlObjClass.Table;
                case "Data types":
                    return SqlObjClass.Type;
                case "Procedures":
                    return SqlObjClass.Procedure;
                case "Roles":
                    return SqlObjClass.Role;
                case "Defaults":
                    return SqlObjClass.Default;
                case "Rules":
                    return SqlObjClass.Rule;
                case "Triggers":
                    return SqlObjClass.Trigger;
                case "App roles":
                    return SqlObjClass.AppRole;
                case "Users":
                    return SqlObjClass.User;
                case "Schemas":
                    return SqlObjClass.Schema;
                case "XML schema collections":
                    return SqlObjClass.XmlSchemaCollection;
                case "Fulltext catalogs":
                    return SqlObjClass.FullTextCatalog;
                case "Synonyms":
                    return SqlObjClass.Synonym;
                case "Credentials":
                    return SqlObjClass.Credential;
                case "DDL Triggers":
                    return SqlObjClass.DdlTrigger;
                case "Partition functions":
                    return SqlObjClass.PartitionFunction;
                case "Partition schemes":
                    return SqlObjClass.PartitionScheme;
                case "Services":
                    return SqlObjClass.Service;
                case "Routes":
                    return SqlObjClass.Route;
                case "Queues":
                    return SqlObjClass.Queue;
                case "Message types":
                    return SqlObjClass.MessageType;
                case "Contracts":
                    return SqlObjClass.Contract;
                case "Assemblies":
                    return SqlObjClass.Assembly;
                case "Event notifications":
                    return SqlObjClass.EventNotification;
                case "Remote service bindings":
                    return SqlObjClass.RemoteServiceBinding;
                case "Fulltext stoplists":
                    return SqlObjClass.FullTextStopList;
                case "Search propertyLists":
                    return SqlObjClass.SearchPropertyList;
                case "Sequences":
                    return SqlObjClass.Sequence;
                default:
                    return SqlObjClass.All;
            }
        }
        /// <summary>
        /// Returns false for the fifteen object kinds listed in the switch and true for every other
        /// value, including All, Table, View, Procedure, Synonym, Queue and Sequence. The stacked
        /// case labels all fall through to a single return false.
        /// </summary>
        internal static bool IsSqlObjClassSupportsSchema(SqlObjClass sqlClass)
        {
            switch (sqlClass)
            {
                case SqlObjClass.Role: 
                case SqlObjClass.User: 
                case SqlObjClass.Schema:
                case SqlObjClass.FullTextCatalog:
                case SqlObjClass.DdlTrigger:
                case SqlObjClass.PartitionFunction:
                case SqlObjClass.PartitionScheme:
                case SqlObjClass.Service:
                case SqlObjClass.Route:
                case SqlObjClass.MessageType:
                case SqlObjClass.Contract:
                case SqlObjClass.EventNotification:
                case SqlObjClass.RemoteServiceBinding:
                case SqlObjClass.FullTextStopList:
                case SqlObjClass.SearchPropertyList:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Produces the plural display name for an object kind. Explicit cases cover kinds whose
        /// names need spaces or a fixed spelling. Every other kind falls to the default, which
        /// builds the name from the enum member's own text.
        /// </summary>
        internal static string SqlObjClassToString(SqlObjClass objClass)
        {
            
            switch (objClass)
            {
                case SqlObjClass.All:
                    return "All";  
                case SqlObjClass.Assembly:
                    return "Assemblies";
                case SqlObjClass.AppRole:
                    return "Roles";
                case SqlObjClass.Type:
                    return "Data types";
                case SqlObjClass.DdlTrigger:
                    return "DDL triggers";
                case SqlObjClass.EventNotification:
                    return "Event notifications";
                case SqlObjClass.FullTextCatalog:
                    return "Fulltext catalogs";
                case SqlObjClass.FullTextStopList:
                    return "Fulltext stoplists";
                case SqlObjClass.MessageType:
                    return "Message types";
                case SqlObjClass.PartitionFunction:
                    return "Partition functions";
                case SqlObjClass.PartitionScheme:
                    return "Partition schemes";
                case SqlObjClass.RemoteServiceBinding:
                    return "Remote service bindings";
                case SqlObjClass.XmlSchemaCollection:
                    return "XML schema collections";
                case SqlObjClass.SearchPropertyList:
                    return "Search property lists";
                case SqlObjClass.Sequence:
                    return "Sequences";
                default:
                    // Takes the last character of the enum member's name, for example 'e' for
                    // Table or 'e' for Rule.
                    var obClass = objClass.ToString()[objClass.ToString().Length - 1];
                    // Only a lowercase s at the end counts; a name that already ends in s is
                    // returned unchanged, and any other gets one appended. Example: Procedure
                    // becomes "Procedures" and Trigger becomes "Triggers". A value with no named
                    // member prints as its number, so it gets an s after the digits.
                    if (!obClass.ToString().Equals("s"))
                    {
                        return objClass + "s";
                    }
                    // Reached only when the enum name already ends in s, so no second s is added.
                    return objClass.ToString();
            }
        }

        /// <summary>
        /// Check if anything is checked for the script, and returns a warning message if not
        /// </summary>
        internal bool CheckSelected(Mode mode, bool isScriptCreateDb, out string msg)
        {
            var scriptSource = ScriptSourceType.Database;
            // Passed as false to every per-database check below; nothing in this method changes
            // it.
            bool isCliFilterApplied = false;
            // Cleared up front so that callers see an empty message whenever the method returns
            // true.
            msg = string.Empty;
            if (scriptSource == ScriptSourceType.Database)
            {
                // Becomes true once any checked database qualifies and is never reset, so one
                // qualifying database is enough for success.
                bool hasCheckedItem = false;
                // A mode value other than these three matches no case. That leaves every flag
                // untouched and hasCheckedItem false, so the warning is returned.
                switch (mode)
                {
                    case Mode.Structure:
                        {
                            // CheckedDbs values are database names used as keys into Dbs. Each
                            // database gets ShouldBeScripted assigned, true or false, so a flag
                            // left from an earlier call is always overwritten.
                            foreach (string dbName in CheckedDbs.Values)
                            {
                                var db = Dbs[dbName];
                                // When isScriptCreateDb is true, the database qualifies without
                                // looking at its objects. The || short-circuits, so
                                // HasCheckedObjectsForStructure is then not called at all.
                                if (isScriptCreateDb || HasCheckedObjectsForStructure(dbName, isCliFilterApplied))
                                {
                                    db.ShouldBeScripted = true;
                                    hasCheckedItem = true;
                                }
                                else
                                {
                                    db.ShouldBeScripted = false;
                                }
                            }
                            break;
                        }
                    case Mode.Data:
                        {
                            foreach (string dbName in CheckedDbs.Values)
                            {
                                var db = Dbs[dbName];
                                // Data mode ignores isScriptCreateDb: a database qualifies only if
                                // it has objects checked for data.
                                if (HasCheckedObjectsForData(dbName, isCliFilterApplied))
                                {
                                    db.ShouldBeScripted = true;
                                    hasCheckedItem = true;
                                }
                                else
                                {
                                    db.ShouldBeScripted = false;
                                }
                            }
                            break;
                        }
                    case Mode.Both:
                        {
                            foreach (string dbName in CheckedDbs.Values)
                            {
                                var db = Dbs[dbName];
                                // Evaluated left to right with short-circuiting. The data check
                                // runs only when isScriptCreateDb is false, and the structure
                                // check runs only when the data check also returns false. Example:
                                // isScriptCreateDb false, data check false and structure check
                                // true gives ShouldBeScripted true.
                                if (isScriptCreateDb || HasCheckedObjectsForData(dbName, isCliFilterApplied) || HasCheckedObjectsForStructure(dbName, isCliFilterApplied))
                                {
                                    db.ShouldBeScripted = true;
                                    hasCheckedItem = true;
                                }
                                else
                                {
                                    db.ShouldBeScripted = false;
                                }
                            }
                            break;
                        }
                }
                // Also reached when CheckedDbs is empty, since no loop body runs. The per-database
                // flags set above stay in place even though false is returned.
                if (!hasCheckedItem)
                {
                    // The warning text comes from the string resources, so msg is non-empty
                    // whenever false is returned from here.
                    msg = Properties.strings.SelectObjWarning;
                    return false;
                }
            }
            else
            {
                if (!HasCheckedObjectsForFile(isCliFilterApplied, false))
                {
                    msg = Properties.strings.SelectIndividualScriptsWarning;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a single ItemClass value to its SqlObjClass. result starts as All and is replaced
        /// only by a matching case, so any value without a case, including a combination of several
        /// flags, comes back as All. DataType and UserDefinedType both map to Type; StoredProcedure
        /// maps to Procedure and UserDefinedFunction to Function.
        /// </summary>
        private static SqlObjClass ItemClassToType(ItemClass itemClass)
        {
            SqlObjClass result = SqlObjClass.All;

            switch (itemClass)
            {
                case ItemClass.Role:
                    result = SqlObjClass.Role;
                    break;
                case ItemClass.Table:
                    result = SqlObjClass.Table;
                    break;
                case ItemClass.View:
                    result = SqlObjClass.View;
                    break;
                case ItemClass.StoredProcedure:
                    result = SqlObjClass.Procedure;
                    break;
                case ItemClass.Trigger:
                    result = SqlObjClass.Trigger;
                    break;
                case ItemClass.Default:
                    result = SqlObjClass.Default;
                    break;
                case ItemClass.Rule:
                    result = SqlObjClass.Rule;
                    break;
                case ItemClass.Schema:
                    result = SqlObjClass.Schema;
                    break;
                case ItemClass.DataType:
                    result = SqlObjClass.Type;
                    break;
                case ItemClass.UserDefinedType:
                    result = SqlObjClass.Type;
                    break;
                case ItemClass.UserDefinedFunction:
                    result = SqlObjClass.Function;
                    break;
                case ItemClass.XmlSchemaCollection:
                    result = SqlObjClass.XmlSchemaCollection;
                    break;
                case ItemClass.FullTextCatalog:
                    result = SqlObjClass.FullTextCatalog;
                    break;
                case ItemClass.Synonym:
                    result = SqlObjClass.Synonym;
                    break;
                case ItemClass.Credential:
                    result = SqlObjClass.Credential;
                    break;
                case ItemClass.DdlTrigger:
                    result = SqlObjClass.DdlTrigger;
                    break;
                case ItemClass.PartitionFunction:
                    result = SqlObjClass.PartitionFunction;
                    break;
                case ItemClass.PartitionScheme:
                    result = SqlObjClass.PartitionScheme;
                    break;
                case ItemClass.Assembly:
                    result = SqlObjClass.Assembly;
                    break;
                case ItemClass.EventNotification:
                    result = SqlObjClass.EventNotification;
                    break;
                case ItemClass.RemoteServiceBinding:
                    result = SqlObjClass.RemoteServiceBinding;
                    break;
                case ItemClass.Service:
                    result = SqlObjClass.Service;
                    break;
                case ItemClass.Route:
                    result = SqlObjClass.Route;
                    break;
                case ItemClass.Queue:
                    result = SqlObjClass.Queue;
                    break;
                case ItemClass.MessageType:
                    result = SqlObjClass.MessageType;
                    break;
                case ItemClass.Contract:
                    result = SqlObjClass.Contract;
                    break;
                case ItemClass.User:
                    result = SqlObjClass.User;
                    break;
                case ItemClass.BrokerPriority:
                    result = SqlObjClass.BrokerPriority;
                    break;
                case ItemClass.AppRole:
                    result = SqlObjClass.AppRole;
                    break;
                case ItemClass.FullTextStopList:
                    result = SqlObjClass.FullTextStopList;
                    break;
                case ItemClass.SearchPropertyList:
                    result = SqlObjClass.SearchPropertyList;
                    break;
                case ItemClass.Sequence:
                    result = SqlObjClass.Sequence;
                    break;
            }

            return result;
        }
        /// <summary>
        /// Expands an ItemClass flag combination into SqlObjClass values. It tests each known flag
        /// in a fixed order and converts each set flag through ItemClassToType. A test passes only
        /// if every bit of that flag is set in itemClass. The list can hold duplicates, since
        /// DataType and UserDefinedType both add Type. Example: Table | View | DataType yields
        /// [Type, Table, View], in the order the checks appear.
        /// </summary>
        private static List<SqlObjClass> GetItemClassList(ItemClass itemClass)
        {
            List<SqlObjClass> result = new List<SqlObjClass>();
            if ((itemClass & ItemClass.AppRole) == ItemClass.AppRole)
            {
                result.Add(ItemClassToType(ItemClass.AppRole));
            }
            if ((itemClass & ItemClass.Assembly) == ItemClass.Assembly)
            {
                result.Add(ItemClassToType(ItemClass.Assembly));
            }
            if ((itemClass & ItemClass.BrokerPriority) == ItemClass.BrokerPriority)
            {
                result.Add(ItemClassToType(ItemClass.BrokerPriority));
            }
            if ((itemClass & ItemClass.Column) == ItemClass.Column)
            {
                result.Add(ItemClassToType(ItemClass.Column));
            }
            if ((itemClass & ItemClass.Contract) == ItemClass.Contract)
            {
                result.Add(ItemClassToType(ItemClass.Contract));
            }
            if ((itemClass & ItemClass.Credential) == ItemClass.Credential)
            {
                result.Add(ItemClassToType(ItemClass.Credential));
            }
            if ((itemClass & ItemClass.DataType) == ItemClass.DataType)
            {
                result.Add(ItemClassToType(ItemClass.DataType));
            }
            if ((itemClass & ItemClass.DdlTrigger) == ItemClass.DdlTrigger)
            {
                result.Add(ItemClassToType(ItemClass.DdlTrigger));
            }
            if ((itemClass & ItemClass.Default) == ItemClass.Default)
            {
                result.Add(ItemClassToType(ItemClass.Default));
            }
            if ((itemClass & ItemClass.EventNotification) == ItemClass.EventNotification)
            {
                result.Add(ItemClassToType(ItemClass.EventNotification));
            }
            if ((itemClass & ItemClass.FullTextCatalog) == ItemClass.FullTextCatalog)
            {
                result.Add(ItemClassToType(ItemClass.FullTextCatalog));
            }
            if ((itemClass & ItemClass.MessageType) == ItemClass.MessageType)
            {
                result.Add(ItemClassToType(ItemClass.MessageType));
            }
            if ((itemClass & ItemClass.PartitionFunction) == ItemClass.PartitionFunction)
            {
                result.Add(ItemClassToType(ItemClass.PartitionFunction));
            }
            if ((itemClass & ItemClass.PartitionScheme) == ItemClass.PartitionScheme)
            {
                result.Add(ItemClassToType(ItemClass.PartitionScheme));
            }
            if ((itemClass & ItemClass.Queue) == ItemClass.Queue)
            {
                result.Add(ItemClassToType(ItemClass.Queue));
            }
            if ((itemClass & ItemClass.RemoteServiceBinding) == ItemClass.RemoteServiceBinding)
            {
                result.Add(ItemClassToType(ItemClass.RemoteServiceBinding));
            }
            if ((itemClass & ItemClass.Role) == ItemClass.Role)
            {
                result.Add(ItemClassToType(ItemClass.Role));
            }
            if ((itemClass & ItemClass.Route) == ItemClass.Route)
            {
                result.Add(ItemClassToType(ItemClass.Route));
            }
            if ((itemClass & ItemClass.Rule) == ItemClass.Rule)
            {
                result.Add(ItemClassToType(ItemClass.Rule));
            }
            if ((itemClass & ItemClass.Schema) == ItemClass.Schema)
            {
                result.Add(ItemClassToType(ItemClass.Schema));
            }
            if ((itemClass & ItemClass.Service) == ItemClass.Service)
            {
                result.Add(ItemClassToType(ItemClass.Service));
            }
            if ((itemClass & ItemClass.StoredProcedure) == ItemClass.StoredProcedure)
            {
                result.Add(ItemClassToType(ItemClass.StoredProcedure));
            }
            if ((itemClass & ItemClass.Synonym) == ItemClass.Synonym)
            {
                result.Add(ItemClassToType(ItemClass.Synonym));
            }
            if ((itemClass & ItemClass.Table) == ItemClass.Table)
            {
                result.Add(ItemClassToType(ItemClass.Table));
            }
            if ((itemClass & ItemClass.Trigger) == ItemClass.Trigger)
            {
                result.Add(ItemClassToType(ItemClass.Trigger));
            }
            if ((itemClass & ItemClass.User) == ItemClass.User)
            {
                result.Add(ItemClassToType(ItemClass.User));
            }
            if ((itemClass & ItemClass.UserDefinedFunction) == ItemClass.UserDefinedFunction)
            {
                result.Add(ItemClassToType(ItemClass.UserDefinedFunction));
            }
            if ((itemClass & ItemClass.UserDefinedType) == ItemClass.UserDefinedType)
            {
                result.Add(ItemClassToType(ItemClass.UserDefinedType));
            }
            if ((itemClass & ItemClass.View) == ItemClass.View)
            {
                result.Add(ItemClassToType(ItemClass.View));
            }
            if ((itemClass & ItemClass.XmlSchemaCollection) == ItemClass.XmlSchemaCollection)
            {
                result.Add(ItemClassToType(ItemClass.XmlSchemaCollection));
            }
            // The checks above run roughly alphabetically. These last three come after View and
            // XmlSchemaCollection, so their entries always land at the end of the list.
            if ((itemClass & ItemClass.FullTextStopList) == ItemClass.FullTextStopList)
            {
                result.Add(ItemClassToType(ItemClass.FullTextStopList));
            }
            if ((itemClass & ItemClass.SearchPropertyList) == ItemClass.SearchPropertyList)
            {
                result.Add(ItemClassToType(ItemClass.SearchPropertyList));
            }
            if ((itemClass & ItemClass.Sequence) == ItemClass.Sequence)
            {
                result.Add(ItemClassToType(ItemClass.Sequence));
            }
            return result;
        }

        /// <summary>
        /// Fills a StructureRow for an object of the 2005-style model and marks the row with
        /// Is2005. Only schema-scoped objects get an owner: the name of their schema, or an empty
        /// string when the schema is null. Every other object gets an empty owner, and OwnerStore
        /// is then set to the same value as Owner.
        /// </summary>
        private static void Load2005StructureRow(ISqlObject obj, ref StructureRow sr, DBInfo db)
        {
            sr.Name = obj.Name;
            sr.Database = db.Name;
            // The type name is the plural display name from SqlObjClassToString; for example, a
            // table gets "Tables".
            sr.ObjectTypeName = Model.SqlObjClassToString(obj.ObjectClass);
            sr.Is2005 = true;
            // Tested first, so an object that is schema-scoped and also matches a later type still
            // takes its schema name.
            if (obj is ISql2005SchemaScopedObject)
            {
                // The cast is repeated for the null test and for the read; a null Schema yields an
                // empty string instead of dereferencing null.
                sr.Owner = (obj as ISql2005SchemaScopedObject).Schema == null ? string.Empty : (obj as ISql2005SchemaScopedObject).Schema.Name;
            }
            else if (obj is Sql2005RemoteServiceBinding)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is ISql2005ServerScopedObject)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is Sql2005Schema)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is Sql2005PartitionFunction)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is Sql2005PartitionScheme)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is Sql2005Role)
            {
                sr.Owner = string.Empty;
            }
            else if (obj is Sql2005User)
            {
                sr.Owner = string.Empty;
            }
            else
            {
                sr.Owner = string.Empty;
            }
            sr.OwnerStore = sr.Owner;
        }
        /// <summary>
        /// Fills the same fields as the 2005 version, but the owner comes straight from obj.Owner,
        /// except for SqlRole objects, which get an empty owner. Is2005 is not touched here, so the
        /// row keeps whatever value it already had.
        /// </summary>
        private static void Load2000StructureRow(ISqlObject obj, StructureRow sr, DBInfo db)
        {
            sr.Name = obj.Name;
            sr.Database = db.Name;
            sr.ObjectTypeName = Model.SqlObjClassToString(obj.ObjectClass);
            sr.Owner = obj is SqlRole ? string.Empty : obj.Owner;
            // Repeats the role test so that OwnerStore receives the same value as Owner.
            sr.OwnerStore = obj is SqlRole ? string.Empty : obj.Owner;
        }
        /// <summary>
        /// Turns each unique constraint of the table into a KeyRow named after the constraint and
        /// adds it to dr. It also flags the matching FieldRows as unique. Constraints whose
        /// IsUnique is false are skipped entirely.
        /// </summary>
        private static void FillUniqueFields(SqlTable obj, DataRow dr)
        {
            foreach (SqlIndexedConstraint ind in obj.Uniques)
            {
                if (ind.IsUnique)
                {
                    KeyRow uniqueKey = new KeyRow(ind.Name, false);
                    // An entry may be a SqlIndexColumn or a SqlColumn; both are matched to dr's
                    // fields by name, and any other entry type is ignored.
                    foreach (object col in ind.Columns)
                    {
                        if (col is SqlIndexColumn)
                        {
                            // The lookup result is cast with as, so an entry that is not a
                            // FieldRow becomes null and is skipped, just like a null lookup.
                            FieldRow fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                // The field is marked unique as soon as it matches, even when
                                // other columns of the same constraint have no field in dr.
                                fr.IsUnique = true;
                                uniqueKey.Fields.Add(fr);
                            }
                        }
                        else if (col is SqlColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                fr.IsUnique = true;
                                uniqueKey.Fields.Add(fr);
                            }
                        }
                    }
                    // A key is added only if at least one column matched. Example: a constraint on
                    // columns A and B, where dr has only A, adds a key holding just A.
                    if (uniqueKey.Fields.Count > 0)
                    {
                        dr.Keys.Add(uniqueKey);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same steps as FillUniqueFields but reads from a sub-object collection.
        /// Entries that are not SqlIndex, or whose IsUnique is false, are passed over.
        /// </summary>
        private static void FillUniqueIndexFields(SubObjectsCollection indexCollection, DataRow dr)
        {
            foreach (SqlSubObject currentSqlSubObject in indexCollection)
            {
                var index = currentSqlSubObject as SqlIndex;
                // The as cast gives null for any sub-object that is not a SqlIndex, so the null
                // test filters out the other kinds.
                if (index != null && index.IsUnique)
                {
                    KeyRow uniqueKey = new KeyRow(index.Name, false);
                    foreach (object col in index.Columns)
                    {
                        if (col is SqlIndexColumn)
                        {
                            var fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                fr.IsUnique = true;
                                uniqueKey.Fields.Add(fr);
                            }
                        }
                        else if (col is SqlColumn)
                        {
                            var fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                fr.IsUnique = true;
                                uniqueKey.Fields.Add(fr);
                            }
                        }
                    }
                    if (uniqueKey.Fields.Count > 0)
                    {
                        dr.Keys.Add(uniqueKey);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a KeyRow for each SqlPrimaryKey found in the collection. Unlike the unique
        /// helpers, it does not set IsUnique on the fields; instead, the finished key is flagged
        /// with IsUsed and IsPK.
        /// </summary>
        private static void FillPrimaryKeyFields(SubObjectsCollection indexCollection, DataRow dr)
        {
            foreach (SqlSubObject currentSqlSubObject in indexCollection)
            {
                var pk = currentSqlSubObject as SqlPrimaryKey;
                // If the collection holds more than one SqlPrimaryKey, each one that matches a
                // field adds its own key.
                if (pk != null)
                {
                    KeyRow primaryKey = new KeyRow(pk.Name, false);
                    foreach (object col in pk.Columns)
                    {
                        if (col is SqlIndexColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                primaryKey.Fields.Add(fr);
                            }
                        }
                        else if (col is SqlColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                primaryKey.Fields.Add(fr);
                            }
                        }
                    }
                    // A primary key whose columns match no field in dr is dropped, so dr can end
                    // up with no key flagged IsPK.
                    if (primaryKey.Fields.Count > 0)
                    {
                        // Chained assignment: IsPK is set to true, and that same value is then
                        // assigned to IsUsed.
                        primaryKey.IsUsed = primaryKey.IsPK = true;
                        dr.Keys.Add(primaryKey);
                    }
                }
            }
        }
    }
}
