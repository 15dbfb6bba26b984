/*
 * Wraps one SQL object as an abstract grid row. The row holds the UI state for that object
 * (checked, filtered, matched, ordering, parent, owner names) and produces its SQL text: create,
 * table primary and secondary parts, fulltext indexes, foreign-key drops and drops. Each scripting
 * member changes options on the wrapped object's shared formatter (comment and print suppression,
 * CheckForExistence, IncludeError, ScriptType) and then puts them back or resets them, so option
 * state spans calls. Owner mapping from the script project is applied to extended properties,
 * bound objects and commented-object bodies around scripting. Nested comparers order rows for
 * script output and display.
 */
namespace SelsaRen.Script.Core
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Collections;
    using System.Drawing;
    using System.Xml;

    using SelsaRen.Script.UI;
    using SelsaRen.Script.Enums;
    using SelsaRen.Common.Scripting;
    using SelsaRen.Common.Misc;
    using SelsaRen.Common.Dependency;

    /// <summary>
    /// Defines the base class (generic type) for grid rows
    /// </summary>
    internal abstract class BaseRow : IGridData
    {
        #region Constants

        private const int MIN_SYSTEM_ROLE_ID = 16384;
        private const int MAX_SYSTEM_ROLE_ID = 16400;
        /// <summary>
        /// Compared with role names, next to the fixed db_ role names, in IsSysRole and
        /// IsSysRolesWithMembers.
        /// </summary>
        private const string PUBLIC_ROLE_NAME = "public";	

        #endregion

        #region Fields

        /// <summary>
        /// The wrapped object, set once in the constructor. Most properties read through it. Every
        /// scripting member also changes its Formater options, which callers share, and restores
        /// them afterwards.
        /// </summary>
        readonly SqlObject m_reference;
        /// <summary>
        /// Allocated once and never replaced; callers fill the table through the Dependencies
        /// getter.
        /// </summary>
        readonly Hashtable m_dependencies = new Hashtable();
        private bool m_check;
        private bool m_filtered;
        private bool m_matched;
        /// <summary>
        /// Starts true, so Checked changes mark the project dirty until a caller sets IsLoad to
        /// false.
        /// </summary>
        private bool m_isLoad = true;
        private bool m_orderIsSet;
        private bool m_isDependent;
        private bool m_is2005;
        private string m_name = string.Empty;
        private string m_owner = string.Empty;
        private string m_ownerStore = string.Empty;
        private string m_alias = string.Empty;
        private string m_databaseName = string.Empty;
        private string m_typeName = string.Empty;
        private BaseRow m_parent;
        /// <summary>
        /// Default forward order used by ForwardSortComparer. Rows whose order is -19 get an extra
        /// role tie-break in both order comparers.
        /// </summary>
        private int m_order = 2;
        /// <summary>
        /// Defaults to the largest int, so under ReverseSortComparer a row whose InverseOrder was
        /// never set sorts after every row that has one set.
        /// </summary>
        private int m_inverseOrder = Int32.MaxValue;
        private Hashtable m_triggers = new Hashtable();
        /// <summary>
        /// Filled lazily by Identifier and never cleared, so a later change to Owner or Name is not
        /// reflected in it.
        /// </summary>
        private string m_identifier;
        /// <summary>
        /// Set to true by ScriptPrimary when it finds a columnstore index CREATE in a table's
        /// primary script.
        /// </summary>
        private bool m_hasColumnStoreIndex;
        private string m_columnStoreIndexStatement;
        /// <summary>
        /// Cache for the Database getter. It stays null until the first read, then holds the
        /// computed label.
        /// </summary>
        private string m_database;

        #endregion

        #region Serialization

        /// <summary>
        /// Method for the export of the specific object to an XML file
        /// </summary>
        /// <param name="rootElement">XmlNode holding the root element for the objects being exported</param>
        public abstract void ExportToXml(XmlNode rootElement);

        /// <summary>
        /// Method for the import of specific sql objects from the Xml file
        /// </summary>
        /// <param name="rootElement">XmlNode holding the root element for the objects that are imported</param>
        public abstract void ImportFromXml(XmlNode rootElement);

        #endregion

        #region Construction

        /// <summary>
        /// Constructor (default for serialization and subclassing)
        /// </summary>
        protected BaseRow(SqlObject obj)
        {
            // Id, Type, Database and every scripting member dereference obj, so the row needs a
            // non-null object to be usable.
            m_reference = obj;
        }

        #endregion

        #region Sorting

        /// <summary>
        /// Each getter returns a fresh comparer. The comparers hold no state, so sharing or
        /// discarding them makes no difference.
        /// </summary>
        public static IComparer SortByForwardOrder
        {
            get { return new ForwardSortComparer(); }
        }

        public static IComparer SortByName
        {
            get { return new NameSortComparer(); }
        }

        public static IComparer SortByReverseOrder
        {
            get { return new ReverseSortComparer(); }
        }

        public static IComparer SortByObjectType
        {
            get { return new TypeSortComparer(); }
        }

        public static IComparer SortByObjectTypeName
        {
            get { return new TypeNameSortComparer(); }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the Id
        /// </summary>
        public int Id
        {
            // Read live from the wrapped object, not cached.
            get { return m_reference.Id; }
        }

        /// <summary>
        /// Gets the Database
        /// </summary>
        public string Database
        {
            get
            {
                // After the first read the cached value is returned, even if the reference's Db or
                // the setter value changes later.
                if (m_database != null) return m_database;

                // Logins have no database, so they are grouped under a fixed server-level label
                // instead.
                if (Type == SqlObjClass.Login)
                    m_database = "Server level objects";
                else
                {
                    // Uses the name stored by the setter only when the reference has no Db object.
                    m_database = m_reference.Db == null ? m_databaseName : m_reference.Db.Name;
                }

                return m_database;
            }
            // Stores only the fallback name. If the getter has already cached m_database, this
            // assignment no longer changes what Database returns.
            set { m_databaseName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether checked
        /// </summary>
        public bool Checked
        {
            get { return m_check; }
            set
            {
                // Marks the project dirty only while IsLoad is true and only on a real change.
                // Setting true on an already checked row leaves IsDirty alone.
                if (m_isLoad && m_check != value)
                {
                    ScriptProject.Instance.IsDirty = true;
                }

                m_check = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Filtered
        /// </summary>
        public bool Filtered
        {
            get { return m_filtered; }
            set { m_filtered = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Matched
        /// </summary>
        public bool Matched
        {
            get { return m_matched; }
            set { m_matched = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsLoad
        /// </summary>
        public bool IsLoad
        {
            get { return m_isLoad; }
            set { m_isLoad = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether order is set
        /// </summary>
        public bool OrderIsSet
        {
            get { return m_orderIsSet; }
            set { m_orderIsSet = value; }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets Owner
        /// </summary>
        public string Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        /// <summary>
        /// Gets or sets OwnerStore
        /// </summary>
        public string OwnerStore
        {
            get { return m_ownerStore; }
            set { m_ownerStore = value; }
        }

        /// <summary>
        /// Gets or sets Alias
        /// </summary>
        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }

        /// <summary>
        /// Gets Type
        /// </summary>
        public SqlObjClass Type
        {
            // Read live from the reference, so Database, Identifier, TypeIcon and TypeIndex all
            // follow the wrapped object's class.
            get { return m_reference.ObjectClass; }
        }

        /// <summary>
        /// Gets or sets the parent object of the sqlobject
        /// </summary>
        public BaseRow Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        /// Gets TypeIcon
        /// </summary>
        public Image TypeIcon
        {
            // Icon and index are looked up from Type on every read, with no caching.
            get { return ObjectTypeImageHelper.GetImageByClass(Type); }
        }

        /// <summary>
        /// Gets TypeIndex
        /// </summary>
        public int TypeIndex
        {
            get { return ObjectTypeImageHelper.GetIndexByClass(Type); }
        }

        /// <summary>
        /// Gets or sets ObjectTypeName
        /// </summary>
        public string ObjectTypeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }

        /// <summary>
        /// Gets the Reference
        /// </summary>
        public ISqlObject Reference
        {
            // Exposes the concrete SqlObject through its interface; the row itself keeps the
            // concrete type for scripting.
            get { return m_reference; }
        }

        /// <summary>
        /// Gets or sets Order
        /// </summary>
        public int Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        /// <summary>
        /// Gets or sets InverseOrder
        /// </summary>
        public int InverseOrder
        {
            get { return m_inverseOrder; }
            set { m_inverseOrder = value; }
        }

        /// <summary>
        /// Gets or sets IsDependent
        /// </summary>
        public bool IsDependent
        {
            get { return m_isDependent; }
            set { m_isDependent = value; }
        }

        /// <summary>
        /// Gets Dependencies
        /// </summary>
        public Hashtable Dependencies
        {
            get { return m_dependencies; }
        }

        /// <summary>
        /// Gets Triggers
        /// </summary>
        public Hashtable Triggers
        {
            get { return m_triggers; }
            set { m_triggers = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is Sql Server 2005 or newer
        /// </summary>
        public bool Is2005
        {
            get { return m_is2005; }
            set { m_is2005 = value; }
        }

        /// <summary>
        /// Gets full qualified name
        /// </summary>
        public string FullQualifiedName
        {
            // Built from the current owner. StoreFullQualifiedName below uses the source-store
            // owner with the same name.
            get { return Model.BuildIdentifier(m_owner, m_name); }
        }

        /// <summary>
        /// Gets source store full qualified name
        /// </summary>
        public string StoreFullQualifiedName
        {
            get { return Model.BuildIdentifier(m_ownerStore, m_name); }
        }

        /// <summary>
        /// Gets object identifier
        /// </summary>
        public string Identifier
        {
            get
            {
                // Computed once and cached in m_identifier.
                if (m_identifier != null) return m_identifier;

                // Server-scoped objects get the reference's own Owner as an extra bracketed part.
                // For example, a table row becomes "[Table]." followed by FullQualifiedName, while
                // a server-scoped object inserts "[owner]." between the class and the name.
                if (m_reference is ISql2005ServerScopedObject)
                    m_identifier = string.Format("[{0}].[{1}].{2}", m_reference.ObjectClass, m_reference.Owner, FullQualifiedName);
                else
                    m_identifier = string.Format("[{0}].{1}", m_reference.ObjectClass, FullQualifiedName);

                return m_identifier;
            }
        }

        /// <summary>
        /// Gets script object Create header
        /// </summary>
        public string CreateObjectHeader
        {
            // Builds the header from the formatter's current options. Create reads it before it
            // suppresses comments and prints, so the header follows the caller's settings.
            get
            {
                string script = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                    script += string.Format("-- Create {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                if (!m_reference.Formater.Options.SuppressPrintStatements)
                    script += string.Format("Print 'Create {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);
                return script;
            }
        }

        /// <summary>
        /// Gets create script
        /// </summary>
        public string Create
        {
            get
            {
                // Users and schemas named dbo, sys, INFORMATION_SCHEMA or guest (compared
                // case-insensitively) are not created. Only their permissions are scripted, and an
                // empty permission script gives an empty result with no header.
                if (m_reference is SqlUser || m_reference is Sql2005Schema)
                {
                    if ((String.Compare("dbo", m_reference.Name, true, CultureInfo.InvariantCulture) == 0) || (String.Compare("sys", m_reference.Name, true, CultureInfo.InvariantCulture) == 0)
                        || (String.Compare("INFORMATION_SCHEMA", m_reference.Name, true, CultureInfo.InvariantCulture) == 0) || (String.Compare("guest", m_reference.Name, true, CultureInfo.InvariantCulture) == 0))
                    {
                        var _createStatement = string.Empty;
                        // Permissions are written through a StreamWriter into memory and converted
                        // to a string before the writer is closed.
                        MemoryStream _output = new MemoryStream();
                        StreamWriter _writer = new StreamWriter(_output, m_reference.Formater.Options.ScriptEncoding);
                        m_reference.ScriptCreatePermissions(_writer);
                        ScriptFormatProvider.MemoryStreamToString(_output, out _createStatement);
                        _writer.Close();
                        if (!string.IsNullOrEmpty(_createStatement))
                            return CreateObjectHeader + _createStatement;
                        else return string.Empty;
                    }
                }
                // bUserRename records whether an unnamed schema was given the row name, so that
                // the name can be cleared again afterwards.
                var bUserRename = false;
                var body = string.Empty;
                // The header is captured here, before the options below are suppressed. The body
                // is then scripted without its own comments and prints, so they do not appear
                // twice.
                var _CreateObjectHeader = CreateObjectHeader;

                // The caller's suppression flags are saved here and restored in the outer finally.
                bool bOldSuppressComments = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool bOldSuppressPrintStatements = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;

                // Create scripts run with CheckForExistence false. ResetCheckExist in the finally
                // sets it false again rather than restoring the earlier value.
                SetCheckExistBeforeCreate();
                try
                {
                    // Extended properties get mapped owner names for the duration of scripting;
                    // the finally calls the same method with false to put OwnerStore back.
                    ApplyOwnerMappingForExProperties(true);

                    // a schema without a name gets the row name temporarily
                    Sql2005Schema schema = m_reference as Sql2005Schema;
                    if (schema != null && string.IsNullOrEmpty(schema.Name))
                    {
                        bUserRename = true;
                        schema.Name = Name;
                    }

                    try
                    {
                        // Objects without a commented body, and assembly modules, are scripted in
                        // this block. Commented objects are scripted in the second try block
                        // below, after their body is owner-mapped.
                        if (!(m_reference is SqlCommentedObject) || m_reference is ISql2005AssemblyModule)
                        {
                            if (m_reference is SqlFulltextCatalog) // Get GO included for create fulltext catalog.
                            {
                                // IncludeError is switched off just for the fulltext catalog and
                                // restored in the finally, even when ScriptCreate throws.
                                var _oldIncludeErrorOption = m_reference.Formater.Options.IncludeError;
                                try
                                {
                                    m_reference.Formater.Options.IncludeError = false;
                                    m_reference.ScriptCreate(out body);
                                }
                                finally
                                {
                                    m_reference.Formater.Options.IncludeError = _oldIncludeErrorOption;
                                }
                            }
                            else
                            {
                                //objects with bodies are scripted sepraretely by the
                                //sqlobject class, so don't perform this action for
                                //them
                                if (m_reference is SqlTable)
                                {
                                    // Tables are scripted as primary plus secondary parts joined
                                    // into one text.
                                    body = GetCreateScriptForTable();
                                }
                                else
                                {
                                    m_reference.ScriptCreate(out body);
                                }
                            }
                            // The header captured before suppression is put in front of the body.
                            body = _CreateObjectHeader + body;
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure is replaced by a one-line SQL comment naming the row, so the
                        // caller still gets printable text.
                        body = string.Format("-- Script object '{0}' generate error\r\n", Name);
                    }

                    // A temporary schema name is cleared here, before the commented-object branch
                    // runs.
                    if (bUserRename)
                    {
                        schema.Name = string.Empty;
                    }

                    try
                    {
                        // The body text is owner-mapped, scripted, and then put back in the
                        // finally, so the model object keeps its original body after the call.
                        if (m_reference is SqlCommentedObject && !(m_reference is ISql2005AssemblyModule))
                        {
                            string oldBody = (m_reference as SqlCommentedObject).Body.Body;
                            try
                            {
                                (m_reference as SqlCommentedObject).Body.Body = ApplyOwnerMapping(oldBody);
                                m_reference.ScriptCreate(out body);
                            }
                            finally
                            {
                                (m_reference as SqlCommentedObject).Body.Body = oldBody;
                            }
                            body = _CreateObjectHeader + body;
                        }
                    }
                    catch (Exception)
                    {
                        // Same fallback text as the first block; it replaces whatever body the
                        // first block produced.
                        body = string.Format("-- Script object '{0}' generate error\r\n", Name);
                    }
                }
                finally
                {
                    // Undoes the extended-property mapping and the option changes whether or not
                    // scripting succeeded.
                    ApplyOwnerMappingForExProperties(false);
                    ResetCheckExist();
                    m_reference.Formater.Options.SuppressComments = bOldSuppressComments;
                    m_reference.Formater.Options.SuppressPrintStatements = bOldSuppressPrintStatements;
                }

                return body;
            }
        }

        /// <summary>
        /// Gets DDL based on original name
        /// </summary>
        public string Ddl
        {
            get
            {
                // Unlike Create, this adds no header, changes no formatter options and applies no
                // owner mapping. Only an unnamed schema is given the row name for the duration of
                // the call.
                var bUserRename = false;

                Sql2005Schema schema = m_reference as Sql2005Schema;
                if (schema != null && string.IsNullOrEmpty(schema.Name))
                {
                    bUserRename = true;
                    schema.Name = Name;
                }

                string body;
                try
                {
                    if (m_reference is SqlTable)
                    {
                        body = GetCreateScriptForTable();
                    }
                    else
                    {
                        m_reference.ScriptCreate(out body);
                    }
                }
                catch (Exception)
                {
                    // A failure yields the same one-line error comment that Create produces.
                    body = string.Format("-- Script object '{0}' generate error\r\n", Name);
                }

                if (bUserRename)
                {
                    schema.Name = string.Empty;
                }
                return body;
            }
        }

        /// <summary>
        /// Gets script primary
        /// </summary>
        public string ScriptPrimary(ProjectOptions options)
        {
            // Only tables produce output. For other references the method still sets and resets
            // the options and returns an empty string.
            SetCheckExistBeforeCreate();
            ApplyOwnerMappingForExProperties(true);
            string result = string.Empty;

            if (m_reference is SqlTable)
            {
                SqlTable table = m_reference as SqlTable;

                // Add OwnerName to Bound objects
                ApplyOwnerMappingForBoundObjects(table.BoundRules);
                // Bound rules and defaults get their OwnerName set by owner mapping. Nothing here
                // sets those names back after scripting.
                ApplyOwnerMappingForBoundObjects(table.BoundDefaults);

                // The header is built from the caller's options before suppression, the same way
                // CreateObjectHeader builds it.
                string _createObjectHeader = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                    _createObjectHeader += string.Format("-- Create {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                if (!m_reference.Formater.Options.SuppressPrintStatements)
                    _createObjectHeader += string.Format("Print 'Create {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);

                bool bOldSuppressComments = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool bOldSuppressPrintStatements = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;

                try
                {
                    try
                    {
                        String resultSecondary;
                        // Only the primary part is used here. The secondary part is produced again
                        // by ScriptSecondary when that member is read.
                        table.ScriptCreate(out result, out resultSecondary);

                        // Only in Mode.Both is the columnstore index CREATE cut out of the primary
                        // script and kept separately in ColumnStoreIndexStatement.
                        if (options.Mode == Mode.Both)
                        {
                            // A match at position 0 is not handled, because the test requires an
                            // index greater than zero.
                            var columnStoreIndExists = result.IndexOf("COLUMNSTORE INDEX");
                            if (columnStoreIndExists > 0)
                            {
                                var equalSign = result.Substring(0, columnStoreIndExists);
                                // Searching right to left finds the last whole-word CREATE before
                                // the keyword, which is the start of the index statement.
                                Match indColumnstoreStatement =
                                    Regex.Match(equalSign, @"\bCREATE\b",
                                        RegexOptions.RightToLeft);
                                if (indColumnstoreStatement.Success)
                                {
                                    // The flag is set as soon as CREATE is found, even if no GO
                                    // follows. This method only ever sets it to true.
                                    HasColumnstoreIndex = true;
                                    var matchCreateStart = indColumnstoreStatement.Index;
                                    var restOfScript = result.Substring(matchCreateStart, result.Length - matchCreateStart);
                                    // The first whole-word GO after that CREATE ends the batch
                                    // that holds the index statement.
                                    Match indColumnstoreOneGo = Regex.Match(restOfScript, @"\bGO\b");
                                    if (indColumnstoreOneGo.Success)
                                    {
                                        // matchFullGoEnd points just past "GO", and two more
                                        // characters are taken after it. For example, CREATE at
                                        // 100 with GO at offset 50 gives 152, and the statement
                                        // covers positions 100 to 153.
                                        var matchFullGoEnd = matchCreateStart  + indColumnstoreOneGo.Index + 2;
                                        ColumnStoreIndexStatement = result.Substring(matchCreateStart, matchFullGoEnd + 2 - matchCreateStart);

                                        // The primary script is rejoined without the cut-out
                                        // batch. If fewer than two characters follow GO, Substring
                                        // throws and the catch replaces the whole result with the
                                        // error comment.
                                        var newResult = result.Substring(0, matchCreateStart);
                                        var newLastPart = result.Substring(matchFullGoEnd + 2, result.Length -
                                            matchFullGoEnd - 2);
                                        result = newResult + newLastPart;
                                    }
                                }
                            }
                        }

                        // The header is added after any cut, so it stays at the top of the
                        // remaining primary script.
                        result = _createObjectHeader + result;
                    }
                    catch (Exception)
                    {
                        result = string.Format("-- Script object '{0}' generate error\r\n", Name);
                    }
                }
                finally
                {
                    // Only the suppression flags are restored here. The extended-property undo and
                    // the check reset follow after the table block.
                    m_reference.Formater.Options.SuppressComments = bOldSuppressComments;
                    m_reference.Formater.Options.SuppressPrintStatements = bOldSuppressPrintStatements;
                }
            } //table

            ApplyOwnerMappingForExProperties(false);
            ResetCheckExist();
            return result;
        }

        /// <summary>
        /// Gets script secondary
        /// </summary>
        public string ScriptSecondary
        {
            get
            {
                // Wraps the same option and owner handling as ScriptPrimary, but adds no header
                // and does not suppress comments. Non-tables return an empty string.
                SetCheckExistBeforeCreate();
                ApplyOwnerMappingForExProperties(true);
                string resultSecondary = string.Empty;

                if (m_reference is SqlTable)
                {
                    try
                    {
                        // The table is scripted again in full; the primary part is discarded.
                        string resultPrimary;
                        (m_reference as SqlTable).ScriptCreate(out resultPrimary, out resultSecondary);
                    }
                    catch (Exception)
                    {
                        resultSecondary = string.Format("-- Script object '{0}' generate error\r\n", Name);
                    }
                } //table

                ApplyOwnerMappingForExProperties(false);
                ResetCheckExist();
                return resultSecondary;
            }
        }

        /// <summary>
        /// Gets script for fulltext indexes
        /// </summary>
        public string ScriptFulltextIndexes
        {
            get
            {
                SetCheckExistBeforeCreate();
                ApplyOwnerMappingForExProperties(true);
                string result = string.Empty;

                if (m_reference is SqlTable)
                {
                    try
                    {
                        // A table without a fulltext index returns an empty string, not an error.
                        if ((m_reference as SqlTable).FulltextIndex != null)
                            (m_reference as SqlTable).FulltextIndex.ScriptCreate(out result);
                    }
                    catch (Exception)
                    {
                        result = string.Format("-- Script fulltext index for object '{0}' generate error\r\n", Name);
                    }
                } //table

                ApplyOwnerMappingForExProperties(false);
                ResetCheckExist();
                return result;
            }
        }

        /// <summary>
        /// Gets script for DROP FK
        /// </summary>
        public string DropFk
        {
            get
            {
                // Drop scripts run with CheckForExistence true; the flag is set back to false at
                // the end.
                SetCheckExistBeforeDrop();
                string result = string.Empty;

                if (m_reference is SqlTable)
                {
                    StringBuilder sb = new StringBuilder();
                    SqlTable table = m_reference as SqlTable;
                    // Each foreign key is dropped in turn. A key that fails adds an error line
                    // naming this row, and the loop continues with the remaining keys.
                    foreach (SqlSubObject item in table.ForeignKeys)
                    {
                        try
                        {
                            string temp;
                            item.ScriptDrop(out temp);
                            sb.Append(temp);
                        }
                        catch (Exception)
                        {
                            sb.AppendFormat("-- Script drop object '{0}' generate error\r\n", Name);
                        }
                    }

                    result = sb.ToString();
                } //table

                ResetCheckExist();
                return result;
            }
        }

        /// <summary>
        /// Writes DROP script
        /// </summary>
        /// <param name="writer"></param>
        public void WriteDrop(TextWriter writer)
        {
            bool bUserRename = false;

            // Existence checking is turned on for the whole drop and set to false again at the
            // end.
            SetCheckExistBeforeDrop();

            Sql2005Schema schema = m_reference as Sql2005Schema;
            if (schema != null && string.IsNullOrEmpty(schema.Name))
            {
                bUserRename = true;
                schema.Name = Name;
            }

            // Tables and views are written directly with their own IF EXISTS guard. Every other
            // object type goes through the formatter's drop scripting in the else branch.
            if (m_reference is SqlTable)
            {
                if (!m_reference.Formater.Options.SuppressComments)
                    writer.WriteLine("-- Drop Table {0}", FullQualifiedName);
                if (!m_reference.Formater.Options.SuppressPrintStatements)
                    writer.WriteLine("Print 'Drop Table {0}'", FullQualifiedName.Replace("'", "''"));

                // Tables of the 2005 class are checked in sys.objects; other tables are checked in
                // dbo.sysobjects. Both checks filter on type 'U'.
                if (m_reference is Sql2005Table)
                {
                    const string EXISTS_CLAUSE = "IF (EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N'{0}') AND [type]='U'))";
                    // Quotes in the name are doubled because it is placed inside an N'...'
                    // literal.
                    writer.WriteLine(EXISTS_CLAUSE, FullQualifiedName.Replace("'", "''"));
                }
                else
                {
                    const string EXISTS_CLAUSE = "IF (EXISTS(SELECT * FROM dbo.sysobjects WHERE [id] = OBJECT_ID(N'{0}') AND [type]='U'))";
                    writer.WriteLine(EXISTS_CLAUSE, FullQualifiedName.Replace("'", "''"));
                }

                writer.WriteLine("DROP TABLE {0}", FullQualifiedName);
                writer.WriteLine("GO");
                // The error-handling batch is added only when IncludeError is on and the row's
                // Order is positive.
                if (m_reference.Formater.Options.IncludeError && this.Order > 0)
                {
                    WriteErrorHandlingBlock(writer);
                }
            }
            else if (m_reference is SqlView)
            {
                if (!m_reference.Formater.Options.SuppressComments)
                    writer.WriteLine("-- Drop View {0}", FullQualifiedName);
                if (!m_reference.Formater.Options.SuppressPrintStatements)
                    writer.WriteLine("Print 'Drop View {0}'", FullQualifiedName.Replace("'", "''"));

                if (m_reference is Sql2005View)
                {
                    // Same pattern as the table branch, with type 'V' for views.
                    const string EXISTS_CLAUSE = "IF (EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N'{0}') AND [type]='V'))";
                    writer.WriteLine(EXISTS_CLAUSE, FullQualifiedName.Replace("'", "''"));
                }
                else
                {
                    const string EXISTS_CLAUSE = "IF (EXISTS(SELECT * FROM dbo.sysobjects WHERE [id] = OBJECT_ID(N'{0}') AND [type]='V'))";
                    writer.WriteLine(EXISTS_CLAUSE, FullQualifiedName.Replace("'", "''"));
                }

                writer.WriteLine("DROP VIEW {0}", FullQualifiedName);
                writer.WriteLine("GO");
                if (m_reference.Formater.Options.IncludeError && this.Order > 0)
                {
                    WriteErrorHandlingBlock(writer);
                }
            }
            else
            {
                // The header is built from the caller's options before they are suppressed. It is
                // written only if a drop statement is produced.
                string _dropObjectHeader = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                    _dropObjectHeader += string.Format("-- Drop {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                if (!m_reference.Formater.Options.SuppressPrintStatements)
                    _dropObjectHeader += string.Format("Print 'Drop {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);

                bool bOldSuppressComments = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool bOldSuppressPrintStatements = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;

                try
                {
                    try
                    {
                        string _dropStatement;
                        // Sql2005Role is tested before SqlRole because it is accepted where a
                        // SqlRole is expected. Reversing the tests would send 2005 roles down the
                        // older drop path.
                        if (m_reference is Sql2005Role)
                            ScriptDropRole2005(m_reference as Sql2005Role, out _dropStatement);
                        else if (m_reference is SqlRole)
                            ScriptDropRole2000(m_reference as SqlRole, out _dropStatement);
                        else if (m_reference.Formater.Options.ScriptType == ObjectScriptType.WithCheckExist && m_reference.Formater.Options.CheckForExistence)
                        {
                            // With check-exist scripting and existence checking both on, the drop
                            // is produced in WithDrop mode and the previous ScriptType is put back
                            // afterwards.
                            ObjectScriptType _oldScriptType = m_reference.Formater.Options.ScriptType;
                            m_reference.Formater.Options.ScriptType = ObjectScriptType.WithDrop;
                            m_reference.ScriptDrop(out _dropStatement);
                            m_reference.Formater.Options.ScriptType = _oldScriptType;
                        }
                        else
                            m_reference.ScriptDrop(out _dropStatement);
                        // A statement that begins with a bare GO batch is skipped entirely, header
                        // included.
                        if (!_dropStatement.StartsWith("\r\nGO"))
                        {
                            writer.Write(_dropObjectHeader);
                            writer.WriteLine(_dropStatement);
                        }
                    }
                    catch (Exception)
                    {
                        // Failures write a single error comment line instead of the drop.
                        writer.WriteLine("-- Script drop object '{0}' generate error", Name);
                    }
                }
                finally
                {
                    m_reference.Formater.Options.SuppressComments = bOldSuppressComments;
                    m_reference.Formater.Options.SuppressPrintStatements = bOldSuppressPrintStatements;
                } //try_finally
            }

            // The temporary schema name is cleared only after the whole drop has been written.
            if (bUserRename)
            {
                schema.Name = string.Empty;
            }

            ResetCheckExist();
        }

        /// <summary>
        /// Gets a value indicating whether columnstore index 
        /// </summary>
        public bool HasColumnstoreIndex 
        {
            get { return m_hasColumnStoreIndex; }
            set { m_hasColumnStoreIndex = value; }
        }

        /// <summary>
        /// Gets Columnstore index statement
        /// </summary>
        public string ColumnStoreIndexStatement
        {
            get { return m_columnStoreIndexStatement; }
            set { m_columnStoreIndexStatement = value; }
        }

        /// <summary>
        /// Get if role has members and is system role
        /// </summary>
        /// <returns>boolean</returns>
        public bool IsSysRolesWithMembers()
        {
            // Returns true only for roles that are system objects or carry one of the fixed names
            // and that have at least one member.
            if (Reference is SqlRole)
            {
                if (Reference.IsSystemObject ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_accessadmin") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_backupoperator") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_datareader") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_datawriter") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_ddladmin") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_denydatareader") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_denydatawriter") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_owner") ||
                    StrUtilsEx.AreEqual(Reference.Name, "db_securityadmin") ||
                    StrUtilsEx.AreEqual(Reference.Name, PUBLIC_ROLE_NAME))
                {
                    if (((SqlRole) Reference).Members.Count > 0)
                    {
                        string s;
                        // Members is looked up by name. A role whose only member is dbo, with a
                        // non-null entry, counts as having no members: {dbo} gives false, while
                        // {dbo, u1} gives true.
                        if (((SqlRole) Reference).Members.Count == 1 &&
                            ((SqlRole) Reference).Members.TryGetValue("dbo", out s) && s != null)
                            return false;

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check if role is system role
        /// </summary>
        /// <returns>boolean</returns>
        public bool IsSysRole()
        {
            // A reference that is not a SqlRole becomes null here and yields false.
            return IsSysRole(Reference as SqlRole);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Check if role is system role
        /// </summary>
        /// <param name="role">Role object</param>
        /// <returns>boolean</returns>
        private static bool IsSysRole(SqlRole role)
        {
            // A null role is not a system role. Otherwise the test matches IsSysRolesWithMembers:
            // either the system-object flag or one of the fixed names via StrUtilsEx.AreEqual.
            if (role != null)
            {
                if (role.IsSystemObject ||
                    StrUtilsEx.AreEqual(role.Name, "db_accessadmin") ||
                    StrUtilsEx.AreEqual(role.Name, "db_backupoperator") ||
                    StrUtilsEx.AreEqual(role.Name, "db_datareader") ||
                    StrUtilsEx.AreEqual(role.Name, "db_datawriter") ||
                    StrUtilsEx.AreEqual(role.Name, "db_ddladmin") ||
                    StrUtilsEx.AreEqual(role.Name, "db_denydatareader") ||
                    StrUtilsEx.AreEqual(role.Name, "db_denydatawriter") ||
                    StrUtilsEx.AreEqual(role.Name, "db_owner") ||
                    StrUtilsEx.AreEqual(role.Name, "db_securityadmin") ||
                    StrUtilsEx.AreEqual(role.Name, PUBLIC_ROLE_NAME))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites object names in each batch of a script to the given owner and name. A script
        /// without length yields an empty string.
        /// </summary>
        private static string QualifyObjectName(string script, string own, string name, bool include)
        {
            StringBuilder sb = new StringBuilder();
            if (script.HasLength())
            {
                //we don't want to quilify objects in batch of Create OWNER/NAME
                //GO ... that is created by convert
                Regex regex = new Regex(@"(\r\nGO)", RegexOptions.IgnoreCase);
                string[] items = regex.Split(script);
                foreach (string item in items)
                {
                    // Delimiter items are re-emitted as an exact "\r\nGO". A lower-case match
                    // differs from this literal, so it is passed to the name handler like any
                    // other batch.
                    if (item != "\r\nGO")
                    {
                        try
                        {
                            ObjectNameHandlingParameters owParams = new ObjectNameHandlingParameters();
                            // include decides whether the schema name is written in front of the
                            // object name.
                            owParams.Including = include ? IncludingType.SchemaNameIncluded : IncludingType.SchemaNameNotIncluded;
                            owParams.ObjectOwnerSchema = own;
                            owParams.ObjectName = name;
                            owParams.Delimiter = QuoteType.Quote;
                            owParams.Rule = DelimitingRule.CaseInsensitive;
                            sb.Append(SelsaRen.Common.Dependency.ServerParser.ScriptTools.HandleObjectNames(item, owParams, false));
                        }
                        catch (Exception)
                        {
                            // A batch the handler cannot process is kept unchanged, so one bad
                            // batch does not lose the rest.
                            sb.Append(item);
                        }
                    }
                    else
                    {
                        sb.Append("\r\nGO");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Lets the handler decide whether to keep a schema prefix and fixes only the object name.
        /// Any failure returns the input script unchanged.
        /// </summary>
        private static string CorrectObjectName(string script, string name)
        {
            string result = script;
            if (script.HasLength())
            {
                try
                {
                    ObjectNameHandlingParameters owParams = new ObjectNameHandlingParameters();
                    owParams.Including = IncludingType.SchemaNameAutoDetermined;
                    owParams.ObjectName = name;
                    owParams.Delimiter = QuoteType.Quote;
                    owParams.Rule = DelimitingRule.CaseInsensitive;
                    result = SelsaRen.Common.Dependency.ServerParser.ScriptTools.HandleObjectNames(script, owParams, false);
                }
                catch
                {
                }
            }
            return result;
        }

        private static void WriteErrorHandlingBlock(TextWriter writer)
        {
            writer.WriteLine();
            // After a failed batch, or when no transaction is open, this rolls back any open
            // transaction and sets NOEXEC ON, so later batches compile but are not run.
            string IF_CLAUSE = @"IF @@ERROR<>0 OR @@TRANCOUNT=0 BEGIN IF @@TRANCOUNT>0 ROLLBACK SET NOEXEC ON END";
            writer.WriteLine(IF_CLAUSE);
            writer.WriteLine("GO");
            writer.WriteLine();
        }

        private static bool ScriptDropMembers(SqlRole role, StreamWriter script)
        {
            // Roles without members write nothing. The method returns true in every case.
            if (role.Members.Count > 0)
            {
                {
					// The header is written as a formatter print and comment and also recorded as
					// a remove action in the summary.
					string header = string.Format(CultureInfo.InvariantCulture, "Clean Membership In Role {0}", role.Formater.SqlQuoted(role.Name));
					script.Write(role.Formater.GetPrintAndComment(header));
                    role.Formater.AddSummary(header, ScriptActionType.ActionRemove, role);

                    // The count check uses Members, but the loop walks RoleMembers.
                    foreach (string m in role.RoleMembers)
                    {
                        // Members named exactly dbo or db_owner are skipped; the comparison is
                        // case-sensitive.
                        if (!(m == "dbo" || m == "db_owner"))
                            script.Write(string.Format(CultureInfo.InvariantCulture, "EXEC sp_droprolemember @rolename=N{0}, @membername =N{1}{2}", role.Formater.SqlQuoted(role.Name), role.Formater.SqlQuoted(m), role.Formater.Cr));
                    }
                    script.Write(role.Formater.Delimiter);
                    script.Flush();
                }
            }
            return true;
        }

        private static void ScriptCheckBeforeDrop(ISqlObject role1, ISqlObject role2, StreamWriter script)
        {
            // The IF guard combining both existence tests is written only when existence checking
            // is on and the script type is not WithCheckExist.
            if (role1.Formater.Options.ScriptType != ObjectScriptType.WithCheckExist && role1.Formater.Options.CheckForExistence)
            {
                //begin if
                script.Write("IF ({0} AND\r\n    {1})\r\n", role1.ExistsStatement, role2.ExistsStatement);
                script.Flush();
            }
        }

        private static bool ScriptDropRole2000(SqlRole role, StreamWriter script)
        {
            {
                // Order matters: extended properties, permissions and members are dropped first,
                // then the role. System roles keep the role itself and get only the cleanup and
                // the delimiter.
                role.DropExProperties(script);
                role.DropPermissions(script);
                ScriptDropMembers(role, script);

                if (!IsSysRole(role))
                {
                    script.Write(role.Formater.ProcessSummary(ScriptActionType.ActionDrop, role));
                    role.ScriptCheckBeforeDrop(script);

                    // The N prefix makes the quoted role name a Unicode literal for sp_droprole.
                    script.Write(string.Format(CultureInfo.InvariantCulture, "EXEC sp_droprole N{0}", role.Formater.SqlQuoted(role.Name)));
                }

                script.Write(role.Formater.Delimiter);
                script.Flush();
            }
            return true;
        }

        private static bool ScriptDropRole2005(Sql2005Role role, StreamWriter script)
        {
            // Below compatibility 90, application roles are dropped with sp_dropapprole, which
            // drops only extended properties before the role. Other roles take the older procedure
            // path.
            if ((int)role.Formater.Options.ScriptCompatibility < 90)
            {
                if (role.ObjectClass == SqlObjClass.ApplicationRole)
                {
                    {
                        role.DropExProperties(script);
                        script.Write(role.Formater.ProcessSummary(ScriptActionType.ActionDrop, role));
                        role.ScriptCheckBeforeDrop(script);
                        script.Write(string.Format(CultureInfo.InvariantCulture, "EXEC sp_dropapprole N{0}{1}", role.Formater.SqlQuoted(role.Name), role.Formater.Delimiter));
                        script.Flush();
                    }
                    return true;
                }
                return ScriptDropRole2000(role, script);
            }

            // In this path permissions are dropped before extended properties, the reverse of the
            // older path.
            role.DropPermissions(script);
            role.DropExProperties(script);

            ScriptDropMembers(role, script);

            {
                if (!IsSysRole(role))
                {
                    script.Write(role.Formater.ProcessSummary(ScriptActionType.ActionDrop, role));
                    role.ScriptCheckBeforeDrop(script);

                    // The statement keyword comes from the upper-cased class name, and the role
                    // name is square-bracket quoted.
                    script.Write("DROP {0} {1}", role.ObjectClassName.ToUpperInvariant(), role.Formater.SquareQuoted(role.Name));
                    script.Write(role.Formater.Delimiter);
                }
                script.Flush();
            }
            return true;
        }

        private static bool ScriptDropRole2005(Sql2005Role role, out string script)
        {
            script = string.Empty;
            //using MemoryStream is a little bit slower, but it is more safety then reading stream to string
            MemoryStream output = new MemoryStream();
            StreamWriter writer = new StreamWriter(output, role.Formater.Options.ScriptEncoding);
            // The stream is converted only on success. The helpers shown here always return true.
            bool result = ScriptDropRole2005(role, writer);
            if (result)
            {
                ScriptFormatProvider.MemoryStreamToString(output, out script);
            }
            // The writer is closed after conversion, which also releases the memory stream.
            writer.Close();
            return result;
        }

        private static bool ScriptDropRole2000(SqlRole role, out string script)
        {
            script = string.Empty;
            //using MemoryStream is a little bit slower, but it is more safety then reading stream to string
            MemoryStream output = new MemoryStream();
            StreamWriter writer = new StreamWriter(output, role.Formater.Options.ScriptEncoding);
            // Same wrapping as the overload above, for the older role drop.
            bool result = ScriptDropRole2000(role, writer);
            if (result)
            {
                ScriptFormatProvider.MemoryStreamToString(output, out script);
            }
            writer.Close();
            return result;
        }

        #endregion

        #region Protected Methods

        private void ApplyOwnerMappingForBoundObjects(SubObjectsCollection objects)
        {
            // Acts only during a script process with ManageOwners on. Otherwise the bound objects
            // keep their current owner names.
            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess  && ScriptProject.Instance.Options.ManageOwners && m_reference != null)
            {
                foreach (SqlBoundObject item in objects)
                {
                    // OwnerStore is the default owner. It covers every mapping mode other than
                    // Change and Explicit.
                    string owner = OwnerStore;
                    if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Change)
                    {
                        // Schemas use their own name, or the row Name when it is empty. In Change
                        // mode other objects prefer Owner and fall back to OwnerStore.
                        if (m_reference is Sql2005Schema)
                            owner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                        else
                            owner = this.Owner.HasLength() ? this.Owner : this.OwnerStore;
                    }
                    else if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Explicit)
                    {
                        // In Explicit mode non-schema objects always keep OwnerStore.
                        if (m_reference is Sql2005Schema)
                            owner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                        else
                            owner = OwnerStore;
                    }
                    item.OwnerName = owner;
                }
            }
        }

        /// <summary>
        /// Rewrites the names in a commented object's body according to the project's owner
        /// mapping. Outside a script process the text is returned unchanged.
        /// </summary>
        private string ApplyOwnerMapping(string script)
        {
            string result = script;

            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess)
            {
                bool processed = false;

                // Include mode qualifies with OwnerStore without a schema prefix, but only when
                // OwnerStore is non-empty.
                if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Include)
                {
                    if (OwnerStore.HasLength())
                    {
                        result = QualifyObjectName(script, OwnerStore, m_name, false);
                        processed = true;
                    }
                }
                else if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Change)
                {
                    if (Owner.HasLength())
                    {
                        //get target owner
                        string targetOwner = ScriptProject.Instance.Model.Maps[OwnerStore] as string;
                        if (targetOwner != null)
                        {
                            // For example, OwnerStore "a" mapped to "b" rewrites the names to
                            // owner "b" with the schema included. Without a mapping, the owner is
                            // emptied and the prefix dropped.
                            result = QualifyObjectName(script, targetOwner, m_name, true);
                            processed = true;
                        }
                        else
                        {
                            result = QualifyObjectName(script, string.Empty, m_name, false);
                            processed = true;
                        }
                    }
                    else
                    {
                        result = QualifyObjectName(script, string.Empty, m_name, false);
                        processed = true;
                    }
                }
                else if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Explicit)
                {
                    // Explicit mode applies only when Owner is set, and it qualifies with
                    // OwnerStore including the schema.
                    if (Owner.HasLength())
                    {
                        result = QualifyObjectName(script, OwnerStore, m_name, true);
                        processed = true;
                    }
                }

                // Any case not handled above falls back to correcting just the object name.
                if (!processed)
                {
                    result = CorrectObjectName(script, m_name);
                }
            }

            return result;
        }

        /// <summary>
        /// Change ex properties evel0 name to OwnerStore
        /// </summary>
        /// <param name="apply">Apply or pop</param>
        private void ApplyOwnerMappingForExProperties(bool apply)
        {
            // With apply true, extended properties at SCHEMA or USER level get the mapped owner as
            // Level0Name. With false, OwnerStore is put back. Callers pair the two calls around
            // scripting.
            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess && ScriptProject.Instance.Options.ManageOwners && m_reference != null)
            {
                SqlObject reference = m_reference;

                foreach (SqlExProperty item in reference.ExProperties)
                {
                    if (apply)
                    {
                        // Owner selection follows the same rules as in
                        // ApplyOwnerMappingForBoundObjects.
                        string owner = OwnerStore;
                        if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Change)
                        {
                            if (m_reference is Sql2005Schema)
                                owner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                            else
                                owner = this.Owner.HasLength() ? this.Owner : this.OwnerStore;
                        }
                        else if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Explicit)
                        {
                            if (m_reference is Sql2005Schema)
                                owner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                            else
                                owner = OwnerStore;
                        }

                        // Properties of user objects are left unchanged in both directions.
                        if ((item.Level0Type.ToString().AreEqual("SCHEMA") || item.Level0Type.ToString().AreEqual("USER")) && !(m_reference is SqlUser))
                            item.Level0Name = owner;
                    }
                    else
                    {
                        if (item.Level0Type.ToString().AreEqual("SCHEMA") || item.Level0Type.ToString().AreEqual("USER"))
                            if (!(m_reference is SqlUser))
                                item.Level0Name = OwnerStore;
                    }
                }
            }
        }

        /// <summary>
        /// Sets formater option CheckForExistence property to false
        /// </summary>
        private void SetCheckExistBeforeCreate()
        {
            // Sets CheckForExistence to false on the shared formatter options for create
            // scripting.
            m_reference.Formater.Options.CheckForExistence = false;
        }

        /// <summary>
        /// Sets formater option CheckForExistence property to true
        /// </summary>
        private void SetCheckExistBeforeDrop()
        {
            m_reference.Formater.Options.CheckForExistence = true;
        }

        /// <summary>
        /// Resets formater option CheckForExistance property 
        /// </summary>
        private void ResetCheckExist()
        {
            // Always sets the flag to false rather than restoring the value it had before the
            // call.
            m_reference.Formater.Options.CheckForExistence = false;
        }

        #endregion

        #region Compare classes

        /// <summary>
        /// Compares 2 objects by order
        /// </summary>
        private class ForwardSortComparer : IComparer
        {
            /// <summary>
            /// Compare two Objects
            /// </summary>
            /// <param name="x">Object for compare</param>
            /// <param name="y">Object for compare</param>
            /// <returns>0 if equal, -1 if x less y, 1 if x greater y</returns>
            public int Compare(Object x, Object y)
            {
                // If either argument is not a BaseRow, the result is -1 in both argument orders.
                int result = -1;
                BaseRow one = x as BaseRow;
                BaseRow two = y as BaseRow;
                if ((one != null) && (two != null))
                {
                    result = (one.m_order == two.m_order ?
                                0 :
                                (one.m_order < two.m_order ? -1 : 1));

                    // Equal orders mean both rows are -19. Between two roles, the one with members
                    // sorts after the one without. Two roles that both have members, or both have
                    // none, stay equal.
                    if ((one.m_order == -19) && (result == 0))
                    {
                        SqlRole role1 = one.m_reference as SqlRole;
                        SqlRole role2 = two.m_reference as SqlRole;

                        if ((role1 != null) && (role2 != null))
                        {
                            if (role1.RoleMembers.Count > 0)
                                result = 1;

                            if (role2.RoleMembers.Count > 0)
                                result = -1;

                            if ((role1.RoleMembers.Count > 0) && (role2.RoleMembers.Count > 0))
                                result = 0;
                        }

                    }
                }

                return result;
            }

        }

        /// <summary>
        /// Compares 2 objects by name
        /// </summary>
        private class NameSortComparer : IComparer
        {

            /// <summary>
            /// Compare two Objects
            /// </summary>
            /// <param name="x">Object for compare</param>
            /// <param name="y">Object for compare</param>
            /// <returns>0 if equal, -1 if x less y, 1 if x greater y</returns>
            public int Compare(Object x, Object y)
            {
                int result = -1;
                BaseRow one = x as BaseRow;
                BaseRow two = y as BaseRow;
                if ((one != null) && (two != null))
                {
                    // Uses string.Compare with its culture-sensitive default comparison.
                    result = string.Compare(one.Name, two.Name);
                }

                return result;
            }
        }

        /// <summary>
        /// Compares 2 objects by reverse order
        /// </summary>
        private class ReverseSortComparer : IComparer
        {

            /// <summary>
            /// Compare two Objects
            /// </summary>
            /// <param name="x">Object for compare</param>
            /// <param name="y">Object for compare</param>
            /// <returns>0 if equal, -1 if x less y, 1 if x greater y</returns>
            public int Compare(Object x, Object y)
            {
                int result = -1;
                BaseRow one = x as BaseRow;
                BaseRow two = y as BaseRow;
                if ((one != null) && (two != null))
                {
                    // Orders by InverseOrder. Rows with the default Int32.MaxValue end up last.
                    result = (one.m_inverseOrder == two.m_inverseOrder ?
                                0 :
                                (one.m_inverseOrder < two.m_inverseOrder ? -1 : 1));

                    // The tie-break is the reverse of the forward one: a role with members sorts
                    // first. The -19 test reads only the first row's forward order.
                    if ((one.m_order == -19) && (result == 0))
                    {
                        SqlRole role1 = one.m_reference as SqlRole;
                        SqlRole role2 = two.m_reference as SqlRole;

                        if ((role1 != null) && (role2 != null))
                        {
                            if (role1.RoleMembers.Count > 0)
                                result = -1;

                            if (role2.RoleMembers.Count > 0)
                                result = 1;

                            if ((role1.RoleMembers.Count > 0) && (role2.RoleMembers.Count > 0))
                                result = 0;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Compares 2 objects by type
        /// </summary>
        private class TypeSortComparer : IComparer
        {

            /// <summary>
            /// Compare two Objects
            /// </summary>
            /// <param name="x">Object for compare</param>
            /// <param name="y">Object for compare</param>
            /// <returns>0 if equal, -1 if x less y, 1 if x greater y</returns>
            public int Compare(Object x, Object y)
            {
                int result = -1;
                BaseRow one = x as BaseRow;
                BaseRow two = y as BaseRow;
                if ((one != null) && (two != null))
                {
                    // Despite the comparer's name, it compares ObjectTypeName strings, not the
                    // SqlObjClass.
                    result = string.Compare(one.ObjectTypeName, two.ObjectTypeName);
                }

                return result;
            }
        }

        /// <summary>
        /// Compares 2 objects by type name
        /// </summary>
        private class TypeNameSortComparer : IComparer
        {

            /// <summary>
            /// Compare two Objects
            /// </summary>
            /// <param name="x">Object for compare</param>
            /// <param name="y">Object for compare</param>
            /// <returns>0 if equal, -1 if x less y, 1 if x greater y</returns>
            public int Compare(Object x, Object y)
            {
                int result = -1;
                BaseRow one = x as BaseRow;
                BaseRow two = y as BaseRow;
                if ((one != null) && (two != null))
                {
                    // Type names decide first, and the row name only breaks ties between equal
                    // type names.
                    result = string.Compare(one.ObjectTypeName, two.ObjectTypeName);
                    if (result == 0)
                    {
                        result = string.Compare(one.Name, two.Name);
                    }
                }

                return result;
            }
        }



        #endregion


        #region Private methods

        /// <summary>
        /// Get create script for table - combine 2 stage scripts
        /// </summary>
        /// <returns></returns>
        private string GetCreateScriptForTable()
        {
            // Joins the table's primary and secondary scripts into one text, as used by Create and
            // Ddl.
            StringBuilder result = new StringBuilder();
            string resultPrimary, resultSecondary;
            (m_reference as SqlTable).ScriptCreate(out resultPrimary, out resultSecondary);
            result.Append(resultPrimary);

            // Append empty line if neccesary
            if (!string.IsNullOrEmpty(resultPrimary) && !resultPrimary.EndsWith(Environment.NewLine) && !resultPrimary.EndsWith("\n"))
                result.AppendLine();
            result.Append(resultSecondary);

            return result.ToString();
        }

        #endregion

    } // class BaseRow

} // namespace SelsaRen.Script.Core
