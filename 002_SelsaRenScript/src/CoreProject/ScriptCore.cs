/*
 * Converts between object-class display names, item-class flag values and the SqlObjClass enum,
 * and fills display rows from scripted server objects. SqlObjClassToString produces display names
 * that SqlObjClassByName reads back after stripping spaces, while ItemClassToType maps one flag
 * and GetItemClassList expands a combined flag value into an ordered list of classes.
 * CheckSelected walks the checked databases and sets or clears each one's ShouldBeScripted flag
 * according to the scripting mode. The Load2005StructureRow and Load2000StructureRow helpers copy
 * name, database, type and owner into a StructureRow. The Fill helpers add KeyRow entries to a
 * DataRow from unique constraints, unique indexes and primary keys, finding each column by name
 * among the row's fields.
 */
#region

using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using SelsaRen.Common.Data;
using SelsaRen.Common.Db;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Shared;
using SelsaRen.Script.CmdLine;
using SelsaRen.Script.Reporting;

#endregion

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// This is a core class that contains almost all methods that are used in 
    /// this project
    /// </summary>
    partial class ScriptCore
    {
        /// <summary>
        /// Being readonly, this reference can only be set at its declaration or in a constructor,
        /// so it stays fixed for the lifetime of the instance.
        /// </summary>
        private readonly Database m_database;
        private bool m_is2005;
        private bool m_isServer2005;
        private bool m_isSqlAzure;
        private bool m_isAmazonRDS;
        private Scripting m_scripting;
        private ScriptProject m_project;
        private ServerParser m_parser;
        private bool m_isParseUse;
        private List<DataRow> m_displayDataRow;
        /// <summary>
        /// Held in a HashSet, so a StructureRow that compares equal to one already present is
        /// stored only once.
        /// </summary>
        private HashSet<StructureRow> m_displayStructureRow;
        private IInteraction m_interaction;
        private bool m_isScriptProcess;
        private bool m_isCliFilter;
        private bool m_isIncOrExcSwitch;
        private bool m_isExcludeDependent;
        private bool m_isPatternWarning;
        private Dictionary<string, int> m_dicFileNames;
        private List<SeparateResult> m_generatedFiles;
        private Dictionary<string, Encoding> m_dicCollationToCodePage;
        private bool m_setStatementsScripted;

        //if data is processing.
        private bool m_isProcessingData;
        private bool m_serializeStaticData;


        /// <summary>
        /// Static, so a single value is shared by every ScriptCore in the process rather than held
        /// per instance.
        /// </summary>
        private static ScriptCore s_instance;

        /// <summary>
        /// SQLOjbClass by class name.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        /// <returns></returns>
        public static SqlObjClass SqlObjClassByName(string className)
        {
            // Spaces are removed before matching, so display names such as "Data types" or "Event
            // notifications" match as "Datatypes" and "Eventnotifications"; matching is still
            // case-sensitive, so "tables" falls through to Unknown.
            switch (className.Replace(" ", string.Empty))
            {
                case "Functions":
                    return SqlObjClass.Functions;
                case "Views":
                    return SqlObjClass.Views;
                case "Tables":
                    return SqlObjClass.Tables;
                case "Datatypes":
                    return SqlObjClass.DataTypes;
                case "Procedures":
                    return SqlObjClass.Procedures;
                case "Roles":
                    return SqlObjClass.Roles;
                case "Defaults":
                    return SqlObjClass.Defaults;
                case "Rules":
                    return SqlObjClass.Rules;
                case "Triggers":
                    return SqlObjClass.Triggers;
                case "Approles":
                    return SqlObjClass.ApplicationRoles;
                case "Users":
                    return SqlObjClass.Users;
                case "Schemas":
                    return SqlObjClass.Schemas;
                // "XML schema collections" from SqlObjClassToString strips to this exact string,
                // so this class round-trips.
                case "XMLschemacollections":
                    return SqlObjClass.XmlSchemaCollections;
                case "Fulltextcatalogs":
                    return SqlObjClass.FulltextCatalogs;
                case "Synonyms":
                    return SqlObjClass.Synonyms;
                case "Credentials":
                    return SqlObjClass.Credentials;
                case "DDLTriggers":
                // "DDL triggers" strips to "DDLtriggers", the form SqlObjClassToString produces;
                // "DDLTriggers" is accepted as well.
                case "DDLtriggers":
                    return SqlObjClass.DdlTiggers;
                case "Partitionfunctions":
                    return SqlObjClass.PartitionFunctions;
                case "Partitionschemes":
                    return SqlObjClass.PartitionSchemes;
                case "Services":
                    return SqlObjClass.Services;
                case "Routes":
                    return SqlObjClass.Routes;
                case "Queues":
                    return SqlObjClass.Queues;
                case "Messagetypes":
                    return SqlObjClass.MessageTypes;
                case "Contracts":
                    return SqlObjClass.Contracts;
                case "Assemblies":
                    return SqlObjClass.Assemblies;
                case "Eventnotifications":
                    return SqlObjClass.EventNotifications;
                case "Remoteservicebindings":
                    return SqlObjClass.RemoteServiceBindings;
                case "Fulltextstoplists":
                    return SqlObjClass.FulltextStopLists;
                // The capital L in "SearchpropertyLists" must stay; SqlObjClassToString returns
                // "Search property lists", which strips to "Searchpropertylists", so both forms
                // are matched to keep the round trip.
                case "SearchpropertyLists":
                case "Searchpropertylists":
                    return SqlObjClass.SearchPropertyLists;
                case "Sequences":
                    return SqlObjClass.Sequences;
                // Any name not listed, including an empty string after spaces are stripped, yields
                // Unknown rather than an exception; callers must check for Unknown themselves.
                default:
                    return SqlObjClass.Unknown;
            }
        }

        /// <summary>
        ///  check if objType supports schema
        /// </summary>
        /// <param name="sqlClass"></param>
        /// <returns></returns>
        internal static bool IsSqlObjClassSupportsSchema(SqlObjClass sqlClass)
        {
            // Classes listed here are treated as having no schema; every other value, including
            // Unknown and All, falls to the default and is reported as schema-scoped.
            switch (sqlClass)
            {
                case SqlObjClass.Roles:
                case SqlObjClass.Users:
                case SqlObjClass.Schemas:
                case SqlObjClass.FulltextCatalogs:
                case SqlObjClass.DdlTiggers:
                case SqlObjClass.PartitionFunctions:
                case SqlObjClass.PartitionSchemes:
                case SqlObjClass.EventNotifications:
                case SqlObjClass.RemoteServiceBindings:
                case SqlObjClass.Services:
                case SqlObjClass.Routes:
                case SqlObjClass.MessageTypes:
                case SqlObjClass.Contracts:
                case SqlObjClass.FulltextStopLists:
                case SqlObjClass.SearchPropertyLists:
                    return false;
                // Returning true by default means any enum value not named above is treated as
                // belonging to a schema.
                default:
                    return true;
            }
        }

        /// <summary>
        /// SQLObjClass to string.
        /// </summary>
        /// <param name="objClass">Object class.</param>
        /// <returns>String repres of objClass.</returns>
        internal static string SqlObjClassToString(SqlObjClass objClass)
        {
            // Explicit cases cover the values whose display name differs from the enum name,
            // adding spaces or changing wording; all other values go through the pluralising
            // default below.
            switch (objClass)
            {
                case SqlObjClass.All:
                    return "All";
                case SqlObjClass.Assemblies:
                    return "Assemblies";
                case SqlObjClass.ApplicationRoles:
                    return "Roles";
                case SqlObjClass.DataTypes:
                    return "Data types";
                case SqlObjClass.DdlTiggers:
                    return "DDL triggers";
                case SqlObjClass.EventNotifications:
                    return "Event notifications";
                case SqlObjClass.FulltextCatalogs:
                    return "Fulltext catalogs";
                case SqlObjClass.FulltextStopLists:
                    return "Fulltext stoplists";
                case SqlObjClass.MessageTypes:
                    return "Message types";
                case SqlObjClass.PartitionFunctions:
                    return "Partition functions";
                case SqlObjClass.PartitionSchemes:
                    return "Partition schemes";
                case SqlObjClass.RemoteServiceBindings:
                    return "Remote service bindings";
                case SqlObjClass.XmlSchemaCollections:
                    return "XML schema collections";
                case SqlObjClass.SearchPropertyLists:
                    return "Search property lists";
                case SqlObjClass.Sequences:
                    return "Sequences";
                // Appends a lowercase "s" unless the enum name already ends in one. For example,
                // SqlObjClass.Synonyms gives "Synonyms" unchanged, while SqlObjClass.Unknown gives
                // "Unknowns". The test is case-sensitive, so a name ending in a capital "S" would
                // still get one appended.
                default:
                    // ReSharper disable once PossibleNullReferenceException
                    if (!objClass.ToString().ToCharArray()[objClass.ToString().Length - 1].ToString().Equals("s"))
                    {
                        return objClass + "s";
                    }
                    return objClass.ToString();
            }
        }

        /// <summary>
        /// Check if any object is selected to be scripted
        /// Automatically mark db as should be scripted
        /// </summary>
        internal bool CheckSelected(Enums.Mode mode, bool isScriptCreateDb, out string msg)
        {
            // Passed unchanged to both HasChecked helpers; it is never set to anything other than
            // false in this method.
            bool isDataOnlyObj = false;
            msg = string.Empty;
            bool hasSelectedAnObject = false;

            // Each mode rewrites ShouldBeScripted for every checked database, so values from an
            // earlier call are overwritten. A mode value not handled here leaves every database
            // untouched and ends in the warning path below.
            switch (mode)
            {
                case Enums.Mode.Structure:
                    // Each value of CheckedDbs is a database id that is then looked up in Dbs to
                    // get the object whose flag is set.
                    foreach (string dbId in CheckedDbs.Values)
                    {
                        var db = Dbs[dbId];
                        // When the create-database option is on, a database is scripted in
                        // structure mode even if none of its objects is checked.
                        if (isScriptCreateDb || HasCheckedObjectsForStructure(dbId, isDataOnlyObj))
                        {
                            db.ShouldBeScripted = true;
                            hasSelectedAnObject = true;
                        }
                        else
                        {
                            db.ShouldBeScripted = false;
                        }
                    }
                    break;
                case Enums.Mode.Data:
                    foreach (string dbId in CheckedDbs.Values)
                    {
                        var db = Dbs[dbId];
                        // Data mode ignores isScriptCreateDb, so a database is scripted only when
                        // it has objects checked for data.
                        if (HasCheckedObjectsForData(dbId, isDataOnlyObj))
                        {
                            db.ShouldBeScripted = true;
                            hasSelectedAnObject = true;
                        }
                        else
                        {
                            db.ShouldBeScripted = false;
                        }
                    }
                    break;
                case Enums.Mode.Both:
                    foreach (string dbId in CheckedDbs.Values)
                    {
                        var db = Dbs[dbId];
                        // Both mode scripts a database if create-database is requested or it has
                        // objects checked for either data or structure; the data test is evaluated
                        // first and short-circuits the structure test.
                        if (isScriptCreateDb || HasCheckedObjectsForData(dbId, isDataOnlyObj) ||
                            HasCheckedObjectsForStructure(dbId, isDataOnlyObj))
                        {
                            db.ShouldBeScripted = true;
                            hasSelectedAnObject = true;
                        }
                        else
                        {
                            db.ShouldBeScripted = false;
                        }
                    }
                    break;
            }

            // With no database flagged, the method returns false and fills msg with the localized
            // warning; on success msg stays empty.
            if (!hasSelectedAnObject)
            {
                msg = Properties.strings.SelectObjWarning;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Item class to the SQL object type 
        /// </summary>
        /// <param name="itemClass"></param>
        /// <returns></returns>
        private static SqlObjClass ItemClassToType(ItemClass itemClass)
        {
            // Starts as Unknown so that any ItemClass not handled below, including a value that
            // combines several flags, maps to Unknown.
            SqlObjClass objClass = SqlObjClass.Unknown;
            switch (itemClass)
            {
                case ItemClass.Assemblies:
                    objClass = SqlObjClass.Assemblies;
                    break;
                case ItemClass.AsymmetricKeys:
                    objClass = SqlObjClass.AsymmetricKeys;
                    break;
                case ItemClass.Contracts:
                    objClass = SqlObjClass.Contracts;
                    break;
                case ItemClass.DdlTriggers:
                    objClass = SqlObjClass.DdlTiggers;
                    break;
                case ItemClass.DefaultsData:
                    objClass = SqlObjClass.Defaults;
                    break;
                case ItemClass.EventNotifi:
                    objClass = SqlObjClass.EventNotifications;
                    break;
                case ItemClass.Functions:
                    objClass = SqlObjClass.Functions;
                    break;
                case ItemClass.FulltextCatalogs:
                    objClass = SqlObjClass.FulltextCatalogs;
                    break;
                case ItemClass.FullTextStoplists:
                    objClass = SqlObjClass.FulltextStopLists;
                    break;
                case ItemClass.Procedures:
                    objClass = SqlObjClass.Procedures;
                    break;
                case ItemClass.Roles:
                    objClass = SqlObjClass.Roles;
                    break;
                case ItemClass.Rules:
                    objClass = SqlObjClass.Rules;
                    break;
                case ItemClass.Schemas:
                    objClass = SqlObjClass.Schemas;
                    break;
                case ItemClass.Synonyms:
                    objClass = SqlObjClass.Synonyms;
                    break;
                // Both the singular and plural item classes map to the same DataTypes value.
                case ItemClass.DataType:
                case ItemClass.DataTypes:
                    objClass = SqlObjClass.DataTypes;
                    break;
                case ItemClass.Credentials:
                    objClass = SqlObjClass.Credentials;
                    break;
                case ItemClass.MessageType:
                    objClass = SqlObjClass.MessageTypes;
                    break;
                case ItemClass.PartitionFunctions:
                    objClass = SqlObjClass.PartitionFunctions;
                    break;
                case ItemClass.PartitionSchemes:
                    objClass = SqlObjClass.PartitionSchemes;
                    break;
                case ItemClass.RemoteServiceBindings:
                    objClass = SqlObjClass.RemoteServiceBindings;
                    break;
                case ItemClass.Queues:
                    objClass = SqlObjClass.Queues;
                    break;
                case ItemClass.Routes:
                    objClass = SqlObjClass.Routes;
                    break;
                case ItemClass.Services:
                    objClass = SqlObjClass.Services;
                    break;
                case ItemClass.Tables:
                    objClass = SqlObjClass.Tables;
                    break;
                case ItemClass.Triggers:
                    objClass = SqlObjClass.Triggers;
                    break;
                case ItemClass.ApplicationRoles:
                    objClass = SqlObjClass.ApplicationRoles;
                    break;
                case ItemClass.Users:
                    objClass = SqlObjClass.Users;
                    break;
                case ItemClass.Views:
                    objClass = SqlObjClass.Views;
                    break;
                case ItemClass.XmlSchemaCollections:
                    objClass = SqlObjClass.XmlSchemaCollections;
                    break;
                case ItemClass.SearchPropertyLists:
                    objClass = SqlObjClass.SearchPropertyLists;
                    break;
                case ItemClass.Sequences:
                    objClass = SqlObjClass.Sequences;
                    break;
            }

            // Returns a single class; to split a combined flag value into several classes, use
            // GetItemClassList.
            return objClass;
        }

        /// <summary>
        /// format to item class to list of types
        /// </summary>
        /// <param name="itemClass"></param>
        /// <returns></returns>
        private static List<SqlObjClass> GetItemClassList(ItemClass itemClass)
        {
            // The list order follows the order of the tests below, not the numeric order of the
            // flags.
            List<SqlObjClass> list = new List<SqlObjClass>();

            //Yes, it has to be checked in this order.
            if ((itemClass & ItemClass.ApplicationRoles) == ItemClass.ApplicationRoles)
            {
                // Each test requires every bit of the flag to be set in itemClass, so a flag made
                // of several bits is only added when all of them are present.
                list.Add(ItemClassToType(ItemClass.ApplicationRoles));
            }
            if ((itemClass & ItemClass.Assemblies) == ItemClass.Assemblies)
            {
                list.Add(ItemClassToType(ItemClass.Assemblies));
            }
            if ((itemClass & ItemClass.AsymmetricKeys) == ItemClass.AsymmetricKeys)
            {
                list.Add(ItemClassToType(ItemClass.AsymmetricKeys));
            }
            if ((itemClass & ItemClass.Defaults) == ItemClass.Defaults)
            {
                list.Add(ItemClassToType(ItemClass.Defaults));
            }
            if ((itemClass & ItemClass.Contracts) == ItemClass.Contracts)
            {
                list.Add(ItemClassToType(ItemClass.Contracts));
            }
            if ((itemClass & ItemClass.Credentials) == ItemClass.Credentials)
            {
                list.Add(ItemClassToType(ItemClass.Credentials));
            }
            // This test and the one for ItemClass.DataType both map to SqlObjClass.DataTypes, so a
            // value carrying both flags yields DataTypes twice in the list.
            if ((itemClass & ItemClass.DataTypes) == ItemClass.DataTypes)
            {
                list.Add(ItemClassToType(ItemClass.DataTypes));
            }
            if ((itemClass & ItemClass.DdlTriggers) == ItemClass.DdlTriggers)
            {
                list.Add(ItemClassToType(ItemClass.DdlTriggers));
            }
            if ((itemClass & ItemClass.DefaultsData) == ItemClass.DefaultsData)
            {
                list.Add(ItemClassToType(ItemClass.DefaultsData));
            }
            if ((itemClass & ItemClass.EventNotifi) == ItemClass.EventNotifi)
            {
                list.Add(ItemClassToType(ItemClass.EventNotifi));
            }
            if ((itemClass & ItemClass.FulltextCatalogs) == ItemClass.FulltextCatalogs)
            {
                list.Add(ItemClassToType(ItemClass.FulltextCatalogs));
            }
            if ((itemClass & ItemClass.MessageType) == ItemClass.MessageType)
            {
                list.Add(ItemClassToType(ItemClass.MessageType));
            }
            if ((itemClass & ItemClass.PartitionFunctions) == ItemClass.PartitionFunctions)
            {
                list.Add(ItemClassToType(ItemClass.PartitionFunctions));
            }
            if ((itemClass & ItemClass.PartitionSchemes) == ItemClass.PartitionSchemes)
            {
                list.Add(ItemClassToType(ItemClass.PartitionSchemes));
            }
            if ((itemClass & ItemClass.Queues) == ItemClass.Queues)
            {
                list.Add(ItemClassToType(ItemClass.Queues));
            }
            if ((itemClass & ItemClass.RemoteServiceBindings) == ItemClass.RemoteServiceBindings)
            {
                list.Add(ItemClassToType(ItemClass.RemoteServiceBindings));
            }
            if ((itemClass & ItemClass.Roles) == ItemClass.Roles)
            {
                list.Add(ItemClassToType(ItemClass.Roles));
            }
            if ((itemClass & ItemClass.Routes) == ItemClass.Routes)
            {
                list.Add(ItemClassToType(ItemClass.Routes));
            }
            if ((itemClass & ItemClass.Rules) == ItemClass.Rules)
            {
                list.Add(ItemClassToType(ItemClass.Rules));
            }
            if ((itemClass & ItemClass.Schemas) == ItemClass.Schemas)
            {
                list.Add(ItemClassToType(ItemClass.Schemas));
            }
            if ((itemClass & ItemClass.Services) == ItemClass.Services)
            {
                list.Add(ItemClassToType(ItemClass.Services));
            }
            if ((itemClass & ItemClass.Procedures) == ItemClass.Procedures)
            {
                list.Add(ItemClassToType(ItemClass.Procedures));
            }
            if ((itemClass & ItemClass.Synonyms) == ItemClass.Synonyms)
            {
                list.Add(ItemClassToType(ItemClass.Synonyms));
            }
            if ((itemClass & ItemClass.Tables) == ItemClass.Tables)
            {
                list.Add(ItemClassToType(ItemClass.Tables));
            }
            if ((itemClass & ItemClass.Triggers) == ItemClass.Triggers)
            {
                list.Add(ItemClassToType(ItemClass.Triggers));
            }
            if ((itemClass & ItemClass.Users) == ItemClass.Users)
            {
                list.Add(ItemClassToType(ItemClass.Users));
            }
            if ((itemClass & ItemClass.Functions) == ItemClass.Functions)
            {
                list.Add(ItemClassToType(ItemClass.Functions));
            }
            if ((itemClass & ItemClass.DataType) == ItemClass.DataType)
            {
                list.Add(ItemClassToType(ItemClass.DataType));
            }
            if ((itemClass & ItemClass.Views) == ItemClass.Views)
            {
                list.Add(ItemClassToType(ItemClass.Views));
            }
            if ((itemClass & ItemClass.XmlSchemaCollections) == ItemClass.XmlSchemaCollections)
            {
                list.Add(ItemClassToType(ItemClass.XmlSchemaCollections));
            }
            if ((itemClass & ItemClass.SearchPropertyLists) == ItemClass.SearchPropertyLists)
            {
                list.Add(ItemClassToType(ItemClass.SearchPropertyLists));
            }
            if ((itemClass & ItemClass.Sequences) == ItemClass.Sequences)
            {
                list.Add(ItemClassToType(ItemClass.Sequences));
            }
            // A value with no recognised flag set returns an empty list, not null.
            return list;
        }

        /// <summary>
        /// Load 2005 structure row
        /// </summary>
        /// <param name="obj">generic sql object</param>
        /// <param name="sr">structurerow to fill it</param>
        /// <param name="db">dbinfo object</param>
        private static void Load2005StructureRow(ISqlObject obj, ref StructureRow sr, DBInfo db)
        {
            // Name, database and type name are copied the same way as in Load2000StructureRow; the
            // type name uses the display form from SqlObjClassToString.
            sr.Name = obj.Name;
            sr.Database = db.Name;
            sr.ObjectTypeName = SqlObjClassToString(obj.ObjectClass);
            // Marks the row as built from a 2005-style object; Load2000StructureRow does not set
            // this property and leaves it as it was.
            sr.Is2005 = true;
            //Conditional operator less nested than all ifs below. That salves it...
            sr.Owner = obj is ISql2005SchemaScopedObject
                           ? (obj as ISql2005SchemaScopedObject).Schema == null
                                 ? string.Empty
                                 : (obj as ISql2005SchemaScopedObject).Schema.Name
                           : obj is Sql2005RemoteServiceBinding
                                 ? string.Empty
                                 : obj is ISql2005ServerScopedObject ? string.Empty
                                       : obj is Sql2005Schema ? string.Empty
                                             : obj is Sql2005PartitionFunction ? string.Empty
                                                   : obj is Sql2005PartitionScheme ? string.Empty
                                                         : obj is Sql2005Role ? string.Empty
                                                               : obj is Sql2005User ? string.Empty
                                                                     : string.Empty;
            // Owner is a schema name only for schema-scoped objects with a schema set; every other
            // branch gives an empty string. OwnerStore holds the same value as Owner.
            sr.OwnerStore = sr.Owner;
        }

        /// <summary>
        /// Load 2005 structure row
        /// </summary>
        /// <param name="obj">generic sql object</param>
        /// <param name="sr">structurerow to fill it</param>
        /// <param name="db">dbinfo object</param>
        private static void Load2000StructureRow(ISqlObject obj, StructureRow sr, DBInfo db)
        {
            // The 2000-style row takes the owner from the object itself rather than from a schema.
            sr.Name = obj.Name;
            sr.Database = db.Name;
            sr.ObjectTypeName = SqlObjClassToString(obj.ObjectClass);
            // Roles get an empty owner; every other object keeps its Owner value, and OwnerStore
            // receives the same value.
            sr.Owner = obj is SqlRole ? string.Empty : obj.Owner;
            sr.OwnerStore = obj is SqlRole ? string.Empty : obj.Owner;
        }

        /// <summary>
        /// Fill unique fields.
        /// </summary>
        /// <param name="obj">SQLTable object</param>
        /// <param name="dr">Data row.</param>
        private static void FillUniqueFields(SqlTable obj, DataRow dr)
        {
            // Walks the table's Uniques collection and builds one KeyRow for each entry whose
            // IsUnique is true; entries that are not unique are skipped.
            for (int i = 0; i < obj.Uniques.Count; i++)
            {
                if (obj.Uniques[i].IsUnique)
                {
                    KeyRow keyRow = new KeyRow(obj.Uniques[i].Name, false);
                    foreach (object col in obj.Uniques[i].Columns)
                    {
                        // Constraint columns may be either SqlIndexColumn or SqlColumn, and both
                        // are resolved by name against the row's Fields; any other column type is
                        // ignored.
                        if (col is SqlIndexColumn)
                        {
                            // A name with no matching entry, or an entry that is not a FieldRow,
                            // gives null and the column is skipped. A matched field is flagged
                            // unique on its own even when it is only one column of a multi-column
                            // key.
                            FieldRow fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                fr.IsUnique = true;
                                keyRow.Fields.Add(fr);
                            }
                        }
                        else if (col is SqlColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                fr.IsUnique = true;
                                keyRow.Fields.Add(fr);
                            }
                        }
                    }
                    // A key is added only if at least one of its columns was found. For example, a
                    // unique constraint on (A, B) where only A exists in the row adds a one-field
                    // key holding A.
                    if (keyRow.Fields.Count > 0)
                    {
                        dr.Keys.Add(keyRow);
                    }
                }
            }
        }

        /// <summary>
        /// Fill unique fields.
        /// </summary>
        /// <param name="indexCollection">SQLObjectCollection object</param>
        /// <param name="dr">Datarow.</param>
        private static void FillUniqueIndexFields(SubObjectsCollection indexCollection, DataRow dr)
        {
            // Same logic as FillUniqueFields, but walks an index collection; entries that are not
            // SqlIndex, or are SqlIndex with IsUnique false, are skipped.
            for (int i = 0; i < indexCollection.Count; i++)
            {
                // The "as" cast gives null for any collection entry that is not a SqlIndex, so
                // mixed collections are handled without exceptions.
                SqlIndex ixObj = indexCollection[i] as SqlIndex;
                if (ixObj != null)
                {
                    if (ixObj.IsUnique)
                    {
                        KeyRow keyRow = new KeyRow(ixObj.Name, false);
                        foreach (object col in ixObj.Columns)
                        {
                            if (col is SqlIndexColumn)
                            {
                                FieldRow fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                                if (fr != null)
                                {
                                    fr.IsUnique = true;
                                    keyRow.Fields.Add(fr);
                                }
                            }
                            else if (col is SqlColumn)
                            {
                                FieldRow fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                                if (fr != null)
                                {
                                    fr.IsUnique = true;
                                    keyRow.Fields.Add(fr);
                                }
                            }
                        }
                        // As for unique constraints, an index whose columns all fail to resolve
                        // adds no key.
                        if (keyRow.Fields.Count > 0)
                        {
                            dr.Keys.Add(keyRow);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fill primary key fields.
        /// </summary>
        /// <param name="indexCollection">Index Collection.</param>
        /// <param name="dr">Data row.</param>
        private static void FillPrimaryKeyFields(SubObjectsCollection indexCollection, DataRow dr)
        {
            // Every SqlPrimaryKey in the collection produces its own KeyRow; unlike the unique
            // helpers, the fields' IsUnique flag is left untouched.
            for (int i = 0; i < indexCollection.Count; i++)
            {
                SqlPrimaryKey pkObj = indexCollection[i] as SqlPrimaryKey;
                if (pkObj != null)
                {
                    // The KeyRow starts as non-primary and is promoted below only when it has
                    // fields, so an unresolved primary key is never added.
                    KeyRow keyRow = new KeyRow(pkObj.Name, false);
                    foreach (object col in pkObj.Columns)
                    {
                        if (col is SqlIndexColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlIndexColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                keyRow.Fields.Add(fr);
                            }
                        }
                        else if (col is SqlColumn)
                        {
                            FieldRow fr = dr.Fields[(col as SqlColumn).Name] as FieldRow;
                            if (fr != null)
                            {
                                keyRow.Fields.Add(fr);
                            }
                        }
                    }
                    if (keyRow.Fields.Count > 0)
                    {
                        // A resolved primary key is both marked as the primary key and marked
                        // used. For example, a key on (OrderId, LineNo) with both columns present
                        // adds one KeyRow holding two fields, with IsPK and IsUsed set to true.
                        keyRow.IsUsed = keyRow.IsPK = true;
                        dr.Keys.Add(keyRow);
                    }
                }
            }
        }
    }
}
