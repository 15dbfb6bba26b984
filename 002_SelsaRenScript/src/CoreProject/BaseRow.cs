/*
 * Wraps one scripting SqlObject as a row of a script-project grid and produces the T-SQL that
 * creates or drops it. Row state lives in the row: names, owners, database, check flags and sort
 * orders. Type, id, options and script text come from the referenced object. Each scripting member
 * copies the project's check-if-exists setting into the object's shared formatter options, may
 * force other options and rewrite owner names, asks the object for its script, then restores what
 * it changed and resets CheckForExistence to false. Five comparers let callers sort rows by
 * forward order, reverse order, name, type, or type then name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using SelsaRen.Common.Dependency;
using static SelsaRen.Common.Dependency.ServerParser;
using SelsaRen.Common.Scripting;
using SelsaRen.Mask;
using SelsaRen.Script.UI;
using SelsaRen.Common.Shared;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Subclasses supply XML export and import; the constructor binds each row to one SqlObject,
    /// which the readonly field keeps for the row's whole life.
    /// </summary>
    internal abstract class BaseRow : IGridData
    {
        /// <summary>
        /// Sorts rows by ascending m_order. If two rows both have order -19 and both references are
        /// SqlRole objects, membership breaks the tie: a role with members sorts after one without,
        /// and two roles that both have members stay equal. For example, a with 3 members and b
        /// with none gives 1, so a follows b.
        /// </summary>
        private class ForwardSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // Stays -1 when either argument is not a BaseRow, so such a pair reports "less
                // than" whichever side it is on.
                int res = -1;
                BaseRow arow = x as BaseRow;
                BaseRow brow = y as BaseRow;

                if (arow != null && brow != null)
                {
                    // Exception:
                    //
                    // System.ArgumentException: Unable to sort because the
                    // IComparer.Compare() method returns inconsistent results.
                    // Either a value does not compare equal to itself, or one
                    // value repeatedly compared to another value yields
                    // different results. IComparer:
                    // 'System.Collections.Comparer'.""
                    res = arow.m_order == brow.m_order ? 0 :
                        (arow.m_order < brow.m_order ? -1 : 1);
                    // Only the first row's order is tested, but res == 0 already means both orders
                    // match, so both rows are -19 here.
                    if (arow.m_order == -19 && res == 0)
                    {
                        SqlRole aRole = arow.m_reference as SqlRole;
                        SqlRole bRole = brow.m_reference as SqlRole;
                        if (aRole != null && bRole != null)
                        {
                            if (aRole.RoleMembers.Count > 0)
                            {
                                res = 1;
                            }
                            if (bRole.RoleMembers.Count > 0)
                            {
                                res = -1;
                            }
                            // Runs after the two one-sided checks, so the case where both roles
                            // have members ends as a tie again.
                            if (aRole.RoleMembers.Count > 0 && bRole.RoleMembers.Count > 0)
                            {
                                res = 0;
                            }
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Uses string.Compare, which is culture-sensitive and case-sensitive, and sorts a null
        /// Name before any non-null one.
        /// </summary>
        private class NameSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                int res = -1;
                BaseRow arow = x as BaseRow;
                BaseRow brow = y as BaseRow;

                if (arow != null && brow != null)
                {
                    res = string.Compare(arow.Name, brow.Name);
                }
                return res;
            }
        }

        /// <summary>
        /// Sorts by ascending m_inverseOrder. Rows never given an InverseOrder keep Int32.MaxValue
        /// and land after every row that has one.
        /// </summary>
        private class ReverseSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                int res = -1;
                BaseRow arow = x as BaseRow;
                BaseRow brow = y as BaseRow;

                if (arow != null && brow != null)
                {
                    // Exception:
                    //
                    // System.ArgumentException: Unable to sort because the
                    // IComparer.Compare() method returns inconsistent results.
                    // Either a value does not compare equal to itself, or one
                    // value repeatedly compared to another value yields
                    // different results. IComparer:
                    // 'System.Collections.Comparer'.""
                    res = (arow.m_inverseOrder == brow.m_inverseOrder) ? 0 :
                        ((arow.m_inverseOrder < brow.m_inverseOrder) ? -1 : 1);

                    // The role tie-break runs when the inverse orders are equal and the first
                    // row's Order is -19. It is the reverse of the forward comparer: a role with
                    // members now sorts before one without.
                    if (arow.m_order == -19 && res == 0)
                    {
                        SqlRole aRole = arow.m_reference as SqlRole;
                        SqlRole bRole = brow.m_reference as SqlRole;
                        if (aRole != null && bRole != null)
                        {
                            if (aRole.RoleMembers.Count > 0)
                            {
                                res = -1;
                            }
                            if (bRole.RoleMembers.Count > 0)
                            {
                                res = 1;
                            }
                            if (aRole.RoleMembers.Count > 0 && bRole.RoleMembers.Count > 0)
                            {
                                res = 0;
                            }
                        }
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Compares only ObjectTypeName, so two rows of the same type compare equal and their
        /// relative order is up to the sort routine.
        /// </summary>
        private class TypeSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                int res = -1;
                BaseRow arow = x as BaseRow;
                BaseRow brow = y as BaseRow;

                if (arow != null && brow != null)
                {
                    res = string.Compare(arow.ObjectTypeName, brow.ObjectTypeName);
                }
                return res;
            }
        }

        /// <summary>
        /// Sorts by type name, then by Name within a type. For example, two rows of the same type
        /// named "B" and "A" end with "A" first.
        /// </summary>
        private class TypeNameSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                int res = -1;
                BaseRow arow = x as BaseRow;
                BaseRow brow = y as BaseRow;

                if (arow != null && brow != null)
                {
                    res = string.Compare(arow.ObjectTypeName, brow.ObjectTypeName);
                    if (res == 0)
                    {
                        res = string.Compare(arow.Name, brow.Name);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Starts true, so changes to Checked mark the project dirty until a caller sets IsLoad to
        /// false.
        /// </summary>
        private bool m_isLoad = true;
        private string m_name = string.Empty;
        private string m_owner = string.Empty;
        private string m_ownerStore = string.Empty;
        private string m_alias = string.Empty;

        private bool m_check;
        private bool m_filtered;
        private bool m_matched;
        private bool m_orderIsSet;

        /// <summary>
        /// Fallback name passed in through the Database setter; it is read only when the referenced
        /// object has no Db.
        /// </summary>
        private string m_databaseName = string.Empty;
        private string m_typeName = string.Empty;

        /// <summary>
        /// Most members dereference this without a null test, so a row needs a non-null object.
        /// </summary>
        private readonly SelsaRen.Common.Scripting.SqlObject m_reference;
        /// <summary>
        /// Key for ForwardSortComparer; it is 2 until set through Order, and the value -19 enables
        /// the role tie-break.
        /// </summary>
        private int m_order = 2;
        private const int MIN_SYSTEM_ROLE_ID = 16384;
        private const int MAX_SYSTEM_ROLE_ID = 16400;
        private const string PUBLIC_ROLE_NAME = "public";

        /// <summary>
        /// Key for ReverseSortComparer; it is Int32.MaxValue until set, so unset rows sort last
        /// there.
        /// </summary>
        private int m_inverseOrder = Int32.MaxValue;

        private bool m_isDependent;

        // Dependency key to object list
        private readonly Hashtable m_dependencies = new Hashtable();

        // Trigger key to object list
        private Hashtable m_triggers = new Hashtable();

        private bool m_is2005;
        private BaseRow m_parent;
        /// <summary>
        /// Cache for Identifier; null means not yet built.
        /// </summary>
        private string m_identifier;
        /// <summary>
        /// Filled by ScriptPrimary when a columnstore index CREATE statement is cut out of a table
        /// script in Mode.Both.
        /// </summary>
        private bool m_hasColumnStoreIndex;
        private string m_columnStoreIndexStatement;
        /// <summary>
        /// Cache for Database; null means not yet resolved, so an empty string counts as resolved.
        /// </summary>
        private string m_database;

        /// <summary>
        /// Each comparer property builds a new instance on every read. The comparers hold no state,
        /// so any instance behaves the same.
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

        protected BaseRow(SelsaRen.Common.Scripting.SqlObject obj)
        {
            m_reference = obj;
        }

        public abstract void ExportToXml(XmlNode rootElement);
        public abstract void ImportFromXml(XmlNode rootElement);

        #region Property
        public int Id
        {
            get { return m_reference.Id; }
        }



        public string Database
        {
            // Resolves once and then caches in m_database. Server-root rows get the fixed label
            // "Server level objects". Other rows take the referenced object's Db name, or the
            // setter's value when Db is null. A value set after the first read is not seen by
            // later reads.
            get
            {
                if (m_database != null)
                {
                    return m_database;
                }

                if (Type == SelsaRen.Common.Scripting.SqlObjClass.ServerRoot)
                {
                    m_database = "Server level objects";
                }
                else
                {
                    m_database = m_reference.Db == null ? m_databaseName : m_reference.Db.Name;
                }
                return m_database;
            }
            set
            {
                m_databaseName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BaseRow"/> is checked.
        /// </summary>
        /// <value><c>true</c> if check; otherwise, <c>false</c>.</value>
        public bool Checked
        {
            get { return m_check; }
            // Only a real change while IsLoad is true sets the project's IsDirty. Assigning the
            // same value, or any value while IsLoad is false, leaves the flag as it was; this
            // setter never clears it.
            set
            {
                if (m_isLoad && m_check != value)
                {
                    ScriptProject.Instance.IsDirty = true;
                }
                m_check = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BaseRow"/> is filtered.
        /// </summary>
        /// <value><c>true</c> if filtered; otherwise, <c>false</c>.</value>
        public bool Filtered
        {
            get { return m_filtered; }
            set { m_filtered = value; }
        }

        public bool Matched
        {
            get { return m_matched; }
            set { m_matched = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoad
        {
            get { return m_isLoad; }
            set { m_isLoad = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the order is set.
        /// </summary>
        /// <value><c>true</c> if the order is set; otherwise, <c>false</c>.</value>
        public bool OrderIsSet
        {
            get { return m_orderIsSet; }
            set { m_orderIsSet = value; }
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public string Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        /// <summary>
        /// Gets or sets the owner store.
        /// </summary>
        /// <value>The owner store.</value>
        public string OwnerStore
        {
            get { return m_ownerStore; }
            set { m_ownerStore = value; }
        }

        /// <summary>
        /// Gets or sets the Alias.
        /// </summary>
        /// <value>The name.</value>
        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }

        /// <summary>
        /// Gets or sets the type of the objects
        /// </summary>
        /// <value>The type of the header object</value>
        public SelsaRen.Common.Scripting.SqlObjClass Type
        {
            get
            {
                return m_reference.ObjectClass;
            }

        }

        /// <summary>
        /// Gets or sets the type of the objects
        /// </summary>
        /// <value>The type of the statement object</value>
        public string ObjectTypeStatement
        {
            get { return m_reference.ObjectClassName; }
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public BaseRow Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }

        /// <summary>
        /// Gets or sets the type icon.
        /// </summary>
        /// <value>The type icon.</value>
        public Image TypeIcon
        {
            get
            {
                // The image and the index are looked up from the object class on every read and
                // are not stored.
                return ObjectTypeImageHelper.GetImageByClass(Type);
            }

        }

        /// <summary>
        /// Gets or sets the type index.
        /// </summary>
        /// <value>The type index.</value>
        public int TypeIndex
        {
            get
            {
                return ObjectTypeImageHelper.GetIndexByClass(Type);
            }
        }

        /// <summary>
        /// Gets or sets the type name.
        /// </summary>
        /// <value>The name of the type.</value>
        public string ObjectTypeName
        {
            get { return m_typeName; }
            set { m_typeName = value; }
        }

        /// <summary>
        /// Gets or sets the reference object.
        /// </summary>
        /// <value>The reference object.</value>
        public ISqlObject Reference
        {
            get { return m_reference; }
        }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        public int Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        public int InverseOrder
        {
            set { m_inverseOrder = value; }
            get { return m_inverseOrder; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dependent.
        /// </summary>
        /// <value><c>true</c> if this instance is dependent; otherwise, <c>false</c>.</value>
        public bool IsDependent
        {
            get { return m_isDependent; }
            set { m_isDependent = value; }
        }


        public Hashtable Dependencies
        {
            get { return m_dependencies; }
        }

        public Hashtable Triggers
        {
            get { return m_triggers; }
            set { m_triggers = value; }
        }

        public bool Is2005
        {
            get { return m_is2005; }
            set { m_is2005 = value; }
        }

        public string FullQualifiedName
        {
            // Built from the row's Owner and Name, not the referenced object's.
            // StoreFullQualifiedName below uses OwnerStore in place of Owner.
            get { return ScriptCore.BuildIdentifier(m_owner, m_name); }
        }

        public string StoreFullQualifiedName
        {
            get { return ScriptCore.BuildIdentifier(m_ownerStore, m_name); }
        }

        public string Identifier
        {
            // Built on first read and cached, so later changes to Owner or Name do not change the
            // returned identifier.
            get
            {
                if (m_identifier != null)
                {
                    return m_identifier;
                }

                // Server-scoped objects also carry the referenced object's owner, giving
                // "[Class].[Owner].F" where F is FullQualifiedName. All other objects give
                // "[Class].F".
                if (m_reference is SelsaRen.Common.Scripting.ISql2005ServerScopedObject)
                    m_identifier = string.Format("[{0}].[{1}].{2}", m_reference.ObjectClass, m_reference.Owner, FullQualifiedName);
                else
                    m_identifier = string.Format("[{0}].{1}", m_reference.ObjectClass, FullQualifiedName);

                return m_identifier;
            }
        }

        public string CreateObjectHeader
        {
            // Returns zero, one or two parts depending on the formatter options. Both suppress
            // flags set give an empty string.
            get
            {
                string headerMsg = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                {
                    // Line breaks are stripped from the name so the comment stays on one line.
                    headerMsg += string.Format("-- Create {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                }

                if (!m_reference.Formater.Options.SuppressPrintStatements)
                {
                    // Single quotes in the name are doubled so it stays a valid T-SQL string
                    // literal; a'b is printed as a''b. The GO ends the Print as its own batch.
                    headerMsg += string.Format("Print 'Create {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);
                }

                return headerMsg;
            }
        }

        public string Create
        {
            get
            {
                // The built-in schemas dbo, sys, INFORMATION_SCHEMA and guest are matched
                // case-insensitively and get no CREATE SCHEMA. Only their permissions are
                // scripted, behind the header, and an empty string is returned when there are
                // none.
                if (m_reference.ObjectClass == SqlObjClass.Schema)
                {
                    if (string.Compare("dbo", m_reference.Name, true, CultureInfo.InvariantCulture) == 0
                        || string.Compare("sys", m_reference.Name, true, CultureInfo.InvariantCulture) == 0
                        || string.Compare("INFORMATION_SCHEMA", m_reference.Name, true, CultureInfo.InvariantCulture) == 0
                        || string.Compare("guest", m_reference.Name, true, CultureInfo.InvariantCulture) == 0)
                    {
                        string checkScript = string.Empty;
                        var stream = new MemoryStream();
                        var streamWriter = new StreamWriter(stream, m_reference.Formater.Options.ScriptEncoding);
                        m_reference.ScriptCreatePermissions(streamWriter);
                        ScriptFormatProvider.MemoryStreamToString(stream, out checkScript);
                        streamWriter.Close();

                        if (!string.IsNullOrEmpty(checkScript))
                            return this.CreateObjectHeader + checkScript;

                        return string.Empty;
                    }
                }
                bool isNameEmpty = false;
                string res = string.Empty;
                // The header is built before the options are forced on below, so it follows the
                // caller's settings. Forcing them keeps the object's own script from adding a
                // second comment and Print. The outer finally restores both flags.
                string header = CreateObjectHeader;
                bool comment = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool print = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;

                // Check-if-exists is set from the project here and reset in the finally, so the
                // formatter leaves this call with CheckForExistence false.
                SetCheckExistBeforeCreate();
                try
                {
                    ApplyOwnerMappingForExProperties(true);

                    // A Sql2005Schema with an empty name borrows the row's Name while scripting
                    // and is emptied again afterwards, so the referenced object ends as it
                    // started.
                    var db2005 = m_reference as Sql2005Schema;
                    if (db2005 != null && string.IsNullOrEmpty(db2005.Name))
                    {
                        isNameEmpty = true;
                        db2005.Name = Name;
                    }

                    try
                    {
                        // First pass: anything that is not a commented object, plus assembly
                        // modules even though they are commented objects. The second pass below
                        // takes exactly the other case, so only one pass scripts a given object.
                        if (!(m_reference is SqlCommentedObject) || m_reference is ISql2005AssemblyModule)
                        {
                            // A full-text catalog is scripted with IncludeError off, and the
                            // finally puts the caller's value back even if scripting throws.
                            if (m_reference is SelsaRen.Common.Scripting.SqlFulltextCatalog)
                            {
                                bool newIncludeErrorOption = m_reference.Formater.Options.IncludeError;
                                try
                                {
                                    m_reference.Formater.Options.IncludeError = false;
                                    m_reference.ScriptCreate(out res);
                                }
                                finally
                                {
                                    m_reference.Formater.Options.IncludeError = newIncludeErrorOption;
                                }
                            }
                            else if (m_reference is SqlTable)
                            {
                                // Tables go through GetCreateScriptForTable so the table script
                                // and its index script come back as one text.
                                res = GetCreateScriptForTable();
                            }
                            else
                            {
                                m_reference.ScriptCreate(out res);
                            }

                            res = header + res;
                        }
                    }
                    catch (Exception)
                    {
                        // A failure replaces the whole result with one comment line naming the
                        // row, so the caller still gets text and can go on to other rows.
                        res = string.Format("-- Script object '{0}' generate error{1}", Name, "\r\n");
                    }

                    if (isNameEmpty)
                        db2005.Name = string.Empty;

                    try
                    {
                        // Second pass, for commented objects that are not assembly modules. The
                        // stored body is swapped for an owner-mapped copy, scripted, and put back
                        // in the finally, so the object's body is not left changed. Triggers are
                        // rendered by ReformatBodyInSqlObject instead of ScriptCreate.
                        if (m_reference is SqlCommentedObject && !(m_reference is SelsaRen.Common.Scripting.ISql2005AssemblyModule))
                        {
                            // Correct object name
                            string body = (m_reference as SqlCommentedObject).Body.Body;
                            try
                            {
                                (m_reference as SqlCommentedObject).Body.Body = ApplyOwnerMapping(body);

                                if (m_reference.ObjectClass == SqlObjClass.Trigger)
                                    res = ReformatBodyInSqlObject(m_reference);
                                else
                                    m_reference.ScriptCreate(out res);
                            }
                            finally
                            {
                                (m_reference as SqlCommentedObject).Body.Body = body;
                            }
                            res = header + res;
                        }
                    }
                    catch (Exception)
                    {
                        res = string.Format("-- Script object '{0}' generate error{1}", Name, "\r\n");
                    }
                }
                finally
                {
                    // Runs even when a step above throws. Extended-property owners go back to
                    // OwnerStore, CheckForExistence returns to false, and the caller's comment and
                    // print flags are restored.
                    ApplyOwnerMappingForExProperties(false);
                    ResetCheckExist();

                    m_reference.Formater.Options.SuppressComments = comment;
                    m_reference.Formater.Options.SuppressPrintStatements = print;
                }

                return res;
            }
        }

        /// <summary>
        /// Writes every body of a commented object into an in-memory stream and reads it back as
        /// one string. A non-commented object would fail at the cast to SqlCommentedObject.
        /// </summary>
        private string ReformatBodyInSqlObject(SqlObject obj)
        {
            string res;
            ObjectNameHandlingParameters stub = new ObjectNameHandlingParameters();

            SqlCommentedObject cobj = obj as SqlCommentedObject;

            var ms = new MemoryStream();
            StreamWriter w = new StreamWriter(ms);
            cobj.Bodies.ScriptCreate(w);
            w.Flush();
            // Flush moves the writer's buffered text into the stream, and Seek rewinds it before
            // conversion.
            ms.Seek(0, SeekOrigin.Begin);
            ScriptFormatProvider.MemoryStreamToString(ms, out res);
            w.Close();

            // For a trigger, the text goes through ScriptTools.HandleObjectNames with an empty
            // parameter set and an Inspect target holding the parent's name and owner. A trigger
            // without a parent leaves those unset, and any other object returns the raw body text.
            SqlTrigger trg = obj as SqlTrigger;
            if (obj.ObjectClass == SqlObjClass.Trigger && trg != null)
            {
                ObjectNameHandlingParameters target = new ObjectNameHandlingParameters();
                target.Including = IncludingType.Inspect;
                if (trg.Parent != null)
                {
                    target.ObjectName = trg.Parent.Name;
                    target.ObjectOwnerSchema = trg.Parent.Owner;
                }
                res = ScriptTools.HandleObjectNames(res, stub, target, true, true);
            }

            return res;
        }



        /// <summary>
        /// Unlike Create, this adds no header, leaves the formatter options and CheckForExistence
        /// untouched, applies no owner mapping and has no special cases for commented objects or
        /// built-in schemas.
        /// </summary>
        public string Ddl
        {
            get
            {
                bool isNameEmpty = false;
                string res;

                var db2005 = m_reference as Sql2005Schema;
                if (db2005 != null && string.IsNullOrEmpty(db2005.Name))
                {
                    isNameEmpty = true;
                    db2005.Name = Name;
                }

                try
                {
                    if (m_reference is SqlTable)
                    {
                        res = GetCreateScriptForTable();
                    }
                    else
                    {
                        m_reference.ScriptCreate(out res);
                    }
                }
                catch (Exception)
                {
                    res = string.Format("-- Script object '{0}' generate error{1}", Name, "\r\n");
                }

                if (isNameEmpty)
                    db2005.Name = string.Empty;

                return res;
            }
        }

        /// <summary>
        /// Scripts the primary.
        /// </summary>
        /// <param name="options">The project options</param>
        public string ScriptPrimary(ProjectOptions options)
        {
            // Returns the table part of a table's create script. Any other object gets an empty
            // string after the same setup and cleanup.
            SetCheckExistBeforeCreate();

            ApplyOwnerMappingForExProperties(true);
            string res = string.Empty;
            SqlTable sqlTable = m_reference as SqlTable;
            if (sqlTable != null)
            {
                // Bound rules and defaults get their owner names rewritten by the project's owner
                // mapping before the table is scripted.
                ApplyOwnerMappingForBoundObjects(sqlTable.BoundRules);
                ApplyOwnerMappingForBoundObjects(sqlTable.BoundDefaults);
                string header = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                {
                    header += string.Format("-- Create {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                }

                if (!m_reference.Formater.Options.SuppressPrintStatements)
                {
                    header += string.Format("Print 'Create {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);
                }

                bool comment = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool print = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;

                try
                {
                    string indexScript;
                    // ScriptCreate splits a table into its table script (res) and a separate index
                    // script; only the first part is used here, and ScriptSecondary returns the
                    // second.
                    sqlTable.ScriptCreate(out res, out indexScript);

                    //In case the script mode has been set to Both
                    if (options.Mode == SelsaRen.Script.Enums.Mode.Both)
                    {
                        //Check if the script contains columnstore indexes.
                        //If it does, remove them and save to this row
                        int csiIndex = res.IndexOf("COLUMNSTORE INDEX");
                        // A match at position 0 is not handled, because csiIndex must be greater
                        // than zero.
                        if (csiIndex > 0)
                        {
                            // Find the starting point of the CREATE statement containing the columnstore index
                            var match = Regex.Match(res.Substring(0, csiIndex), @"\bCREATE\b", RegexOptions.RightToLeft);
                            if (match.Success)
                            {
                                // The flag is set as soon as CREATE is found, even if no GO
                                // follows and nothing is cut out.
                                HasColumnstoreIndex = true;
                                int start = match.Index;

                                //Find the first occurence of GO that comes after the beginning or the CREATE stamentement
                                var endMatch = Regex.Match(res.Substring(start, res.Length - start), @"\bGO\b");
                                if (endMatch.Success)
                                {
                                    // end points just past "GO". Example: with start 100 and GO
                                    // found 50 characters on, end is 152. The kept statement
                                    // covers positions 100 through 153, that is, GO plus the two
                                    // characters after it (the line break when GO ends a line).
                                    int end = start + endMatch.Index + 2;
                                    //Insert the statement into the row
                                    this.ColumnStoreIndexStatement = res.Substring(start, end + 2 - start);
                                    //Remove
                                    string left = res.Substring(0, start);
                                    // The rest of the script is the text before start joined to
                                    // the text from end + 2 (154 in the example). If fewer than
                                    // two characters follow GO, Substring throws and the catch
                                    // returns the error line.
                                    string right = res.Substring(end + 2, res.Length - end - 2);
                                    res = left + right;
                                }
                            }
                        }

                    }

                    // The header is added after the cut, so it stays at the top of the remaining
                    // script.
                    res = header + res;
                }
                catch (Exception)
                {
                    res = string.Format("-- Script object '{0}' generate error{1}", Name, "\r\n");
                }
                finally
                {
                    m_reference.Formater.Options.SuppressComments = comment;
                    m_reference.Formater.Options.SuppressPrintStatements = print;
                }
            }
            ApplyOwnerMappingForExProperties(false);
            ResetCheckExist();
            return res;
        }

        public string ScriptSecondary
        {
            get
            {
                // Returns the index part (the second output) of the table's ScriptCreate, with the
                // same check-if-exists and extended-property setup as ScriptPrimary. The table
                // script is generated again and thrown away. Non-tables give an empty string.
                SetCheckExistBeforeCreate();

                ApplyOwnerMappingForExProperties(true);
                string res = string.Empty;
                if (m_reference is SqlTable)
                {
                    try
                    {
                        string tableScript;
                        (m_reference as SqlTable).ScriptCreate(out tableScript, out res);
                    }
                    catch (Exception)
                    {
                        res = string.Format("-- Script object '{0}' generate error{1}", Name, "\r\n");
                    }
                }

                ApplyOwnerMappingForExProperties(false);
                ResetCheckExist();
                return res;
            }
        }

        public string ScriptFulltextIndexes
        {
            get
            {
                // Scripts the table's full-text index if it has one. Tables without one, and
                // non-tables, give an empty string; a failure gives a comment naming the row.
                SetCheckExistBeforeCreate();

                ApplyOwnerMappingForExProperties(true);
                string res = string.Empty;
                if (m_reference is SqlTable)
                {
                    try
                    {
                        if ((m_reference as SqlTable).FulltextIndex != null)
                        {
                            (m_reference as SqlTable).FulltextIndex.ScriptCreate(out res);
                        }
                    }
                    catch (Exception)
                    {
                        res = string.Format("-- Script fulltext index for object '{0}' generate error{1}",
                            Name, "\r\n");
                    }
                }

                ApplyOwnerMappingForExProperties(false);
                ResetCheckExist();
                return res;
            }
        }


        /// <summary>
        /// Gets the Drop FK.
        /// </summary>
        /// <value>The drop FK.</value>
        public string DropFk
        {
            get
            {
                // Builds a drop statement for each foreign key of a table, with check-if-exists
                // from the project. No owner mapping is applied here.
                SetCheckExistBeforeDrop();

                string res = string.Empty;
                if (m_reference is SqlTable)
                {
                    StringBuilder result = new StringBuilder();
                    foreach (SqlSubObject fk in (m_reference as SqlTable).ForeignKeys)
                    {
                        // Each key has its own try, so a failing key adds an error comment and the
                        // remaining keys are still scripted.
                        try
                        {
                            string fkText;
                            fk.ScriptDrop(out fkText);
                            result.Append(fkText);
                        }
                        catch (Exception)
                        {
                            result.AppendFormat("-- Script drop object '{0}' generate error{1}",
                                Name, "\r\n");
                        }
                    }
                    res = result.ToString();
                }

                ResetCheckExist();
                return res;
            }
        }

        public void WriteDrop(TextWriter writer)
        {
            // Writes the drop script straight to writer. Tables and views are handled here with a
            // hand-built existence test, written whatever CheckForExistence says. Sql2005 table
            // and view types query sys.objects by object_id; the others query dbo.sysobjects by
            // id. The type is 'U' for tables and 'V' for views.
            bool isNameEmpty = false;
            SetCheckExistBeforeDrop();
            var db2005 = m_reference as Sql2005Schema;
            if (db2005 != null && string.IsNullOrEmpty(db2005.Name))
            {
                isNameEmpty = true;
                db2005.Name = Name;
            }

            if (m_reference is SqlTable)
            {
                if (!m_reference.Formater.Options.SuppressComments)
                {
                    writer.WriteLine("-- Drop Table {0}", FullQualifiedName);
                }

                if (!m_reference.Formater.Options.SuppressPrintStatements)
                {
                    writer.WriteLine("Print 'Drop Table {0}'", FullQualifiedName.Replace("'", "''"));
                }

                // The name is quote-doubled inside the N'...' literal, but is written as is in the
                // DROP line that follows.
                if (m_reference is Sql2005Table)
                {
                    const string checkFmt2005 = "IF (EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N'{0}') AND [type]='U'))";
                    writer.WriteLine(checkFmt2005, FullQualifiedName.Replace("'", "''"));
                }
                else
                {
                    const string checkFmt = "IF (EXISTS(SELECT * FROM dbo.sysobjects WHERE [id] = OBJECT_ID(N'{0}') AND [type]='U'))";
                    writer.WriteLine(checkFmt, FullQualifiedName.Replace("'", "''"));
                }

                writer.WriteLine("DROP TABLE {0}", FullQualifiedName);
                writer.WriteLine("GO");

                // The error-handling batch is added only when IncludeError is on and Order is
                // positive.
                if (m_reference.Formater.Options.IncludeError && Order > 0)
                {
                    WriteErrorHandlingBlock(writer);
                }
            }
            else if (m_reference is SqlView)
            {
                if (!m_reference.Formater.Options.SuppressComments)
                {
                    writer.WriteLine("-- Drop View {0}", FullQualifiedName);
                }

                if (!m_reference.Formater.Options.SuppressPrintStatements)
                {
                    writer.WriteLine("Print 'Drop View {0}'", FullQualifiedName.Replace("'", "''"));
                }

                if (m_reference is Sql2005View)
                {
                    const string checkFmt2005 = "IF (EXISTS(SELECT * FROM sys.objects WHERE [object_id] = OBJECT_ID(N'{0}') AND [type]='V'))";
                    writer.WriteLine(checkFmt2005, FullQualifiedName.Replace("'", "''"));
                }
                else
                {
                    const string checkFmt = "IF (EXISTS(SELECT * FROM dbo.sysobjects WHERE [id] = OBJECT_ID(N'{0}') AND [type]='V'))";
                    writer.WriteLine(checkFmt, FullQualifiedName.Replace("'", "''"));
                }
                writer.WriteLine("DROP VIEW {0}", FullQualifiedName);
                writer.WriteLine("GO");

                if (m_reference.Formater.Options.IncludeError && Order > 0)
                {
                    WriteErrorHandlingBlock(writer);
                }
            }
            else
            {
                // For all other objects, the header is built before the options are forced on, as
                // in Create, and the finally restores the caller's flags.
                string header = string.Empty;
                if (!m_reference.Formater.Options.SuppressComments)
                {
                    header += string.Format("-- Drop {0} {1}{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("\r\n", string.Empty), Environment.NewLine);
                }

                if (!m_reference.Formater.Options.SuppressPrintStatements)
                {
                    header += string.Format("Print 'Drop {0} {1}'{2}GO{2}", m_reference.ObjectClassName, FullQualifiedName.Replace("'", "''"), Environment.NewLine);
                }

                bool comment = m_reference.Formater.Options.SuppressComments;
                m_reference.Formater.Options.SuppressComments = true;
                bool print = m_reference.Formater.Options.SuppressPrintStatements;
                m_reference.Formater.Options.SuppressPrintStatements = true;
                try
                {
                    string res;
                    // Sql2005Role is tested before SqlRole because a Sql2005Role is also a SqlRole
                    // (it is passed to ScriptDropRole2000 below). Swapping the tests would send
                    // 2005 roles down the 2000 path.
                    if (m_reference is SelsaRen.Common.Scripting.Sql2005Role)
                    {
                        ScriptDropRole2005(m_reference as SelsaRen.Common.Scripting.Sql2005Role, out res);
                    }
                    else if (m_reference is SelsaRen.Common.Scripting.SqlRole)
                    {
                        ScriptDropRole2000(m_reference as SelsaRen.Common.Scripting.SqlRole, out res);
                    }
                    else
                    {
                        // With Alter scripting and check-for-existence both on, the drop is
                        // generated under ScriptType Create, and the Alter setting is put back
                        // afterwards.
                        if ((m_reference.Formater.Options.ScriptType == ObjectScriptType.Alter)
                            && (m_reference.Formater.Options.CheckForExistence))
                        {
                            ObjectScriptType saveScriptType = m_reference.Formater.Options.ScriptType;
                            m_reference.Formater.Options.ScriptType = ObjectScriptType.Create;
                            m_reference.ScriptDrop(out res);
                            m_reference.Formater.Options.ScriptType = saveScriptType;
                        }
                        else
                        {
                            m_reference.ScriptDrop(out res);
                        }
                    }

                    // A result that begins with a line break and GO is taken as having no
                    // statement, so neither the header nor the text is written.
                    if (!res.StartsWith("\r\nGO"))
                    {
                        writer.Write(header);
                        writer.WriteLine(res);
                    }
                }
                catch (Exception)
                {
                    writer.WriteLine("-- Script drop object '{0}' generate error", Name);
                }
                finally
                {
                    m_reference.Formater.Options.SuppressComments = comment;
                    m_reference.Formater.Options.SuppressPrintStatements = print;
                }
            }

            // Undoes the borrowed schema name from the start of the method, after every branch.
            if (isNameEmpty)
                db2005.Name = string.Empty;

            ResetCheckExist();
        }

        /// <summary>
        /// Gets or sets the HasColumnstoreIndex.
        /// This should be set when the row contains a columnstore index
        /// </summary>
        /// <value>The HasColumnstoreIndex</value>
        public bool HasColumnstoreIndex
        {
            get { return m_hasColumnStoreIndex; }
            set { m_hasColumnStoreIndex = value; }
        }

        /// <summary>
        /// Gets or sets the ColumnStoreIndexStatement.
        /// </summary>
        /// <value>The value is a SqlStatement object as string</value>
        public string ColumnStoreIndexStatement
        {
            get { return m_columnStoreIndexStatement; }
            set { m_columnStoreIndexStatement = value; }
        }

        /// <summary>
        /// Determines whether [is SYS roles with member].
        /// </summary>
        /// <returns></returns>
        public bool IsSysRolesWithMembers()
        {
            // True for a system role, a fixed database role or public that has members. The
            // exception is a role whose only member is found under "dbo" with a non-null value.
            // For example, a role with just dbo gives false, while dbo plus one other member gives
            // true. Non-roles give false.
            if (Reference is SqlRole)
            {
                if (Reference.IsSystemObject || Reference.Name.AreEqual("db_accessadmin") || Reference.Name.AreEqual("db_backupoperator") ||
                    Reference.Name.AreEqual("db_datareader") || Reference.Name.AreEqual("db_datawriter") ||
                    Reference.Name.AreEqual("db_ddladmin") || Reference.Name.AreEqual("db_denydatareader") ||
                    Reference.Name.AreEqual("db_denydatawriter") || Reference.Name.AreEqual("db_owner") ||
                    Reference.Name.AreEqual("db_securityadmin") || Reference.Name.AreEqual(PUBLIC_ROLE_NAME))
                {
                    if (((SqlRole)Reference).Members.Count > 0)
                    {
                        string member;
                        // Count == 1 together with a hit on "dbo" means dbo is the sole member.
                        if (((SqlRole)Reference).Members.Count == 1 && ((SqlRole)Reference).Members.TryGetValue("dbo", out member) && member != null)
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance is sys role.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is sys role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSysRole()
        {
            return IsSysRole(Reference as SqlRole);
        }

        /// <summary>
        /// Uses the same name list as IsSysRolesWithMembers but without the membership test. A null
        /// role, such as a non-role reference cast with as, gives false.
        /// </summary>
        private static bool IsSysRole(SqlRole role)
        {
            if (role != null)
            {
                if (role.IsSystemObject || role.Name.AreEqual("db_accessadmin") ||
                    role.Name.AreEqual("db_backupoperator") ||
                    role.Name.AreEqual("db_datareader") || role.Name.AreEqual("db_datawriter") ||
                    role.Name.AreEqual("db_ddladmin") || role.Name.AreEqual("db_denydatareader") ||
                    role.Name.AreEqual("db_denydatawriter") || role.Name.AreEqual("db_owner") ||
                    role.Name.AreEqual("db_securityadmin") || role.Name.AreEqual(PUBLIC_ROLE_NAME))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Qualifies the name of the object.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="own">The own.</param>
        /// <param name="name">The name.</param>
        /// <param name="include">if set to <c>true</c> [include].</param>
        /// <returns></returns>
        private static string QualifyObjectName(string script, string own, string name, bool include)
        {
            // Splits the script on a line break followed by GO. Because the pattern is a capturing
            // group, Regex.Split keeps each separator as its own element, so the batches can be
            // joined back in order. An empty script gives an empty string.
            StringBuilder result = new StringBuilder();
            if (script.HasLength())
            {
                // IgnoreCase lets lower-case go split too, but such a captured separator does not
                // equal "\r\nGO" below and is passed to the name handler like a batch.
                Regex batchSeparator = new Regex(@"(" + "\r\n" + "GO)", RegexOptions.IgnoreCase);
                string[] batches = batchSeparator.Split(script);
                foreach (string batch in batches)
                {
                    if (batch != "\r\nGO")
                    {
                        try
                        {
                            ObjectNameHandlingParameters p = new ObjectNameHandlingParameters();
                            // include chooses Inspect over Reject. Names are bracket-delimited by
                            // the ByIdentical rule.
                            p.Including = include ? IncludingType.Inspect : IncludingType.Reject;
                            p.ObjectOwnerSchema = own;
                            p.ObjectName = name;
                            p.Delimiter = QuoteType.Brackets;
                            p.Rule = DelimitingRule.ByIdentical;
                            result.Append(ScriptTools.HandleObjectNames(batch, p, false));
                        }
                        catch (Exception)
                        {
                            // A batch the handler cannot process is copied unchanged, so one bad
                            // batch does not drop the rest.
                            result.Append(batch);
                        }
                    }
                    else
                    {
                        result.Append("\r\nGO");
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Corrects the name of the object.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private static string CorrectObjectName(string script, string name)
        {
            // Runs the name handler once over the whole script, with Including Ignore and no
            // owner. Any exception leaves the script exactly as passed in.
            string res = script;
            if (script.HasLength())
            {
                try
                {
                    ObjectNameHandlingParameters p = new ObjectNameHandlingParameters();
                    p.Including = IncludingType.Ignore;
                    p.ObjectName = name;
                    p.Delimiter = SelsaRen.Common.Dependency.QuoteType.Brackets;
                    p.Rule = SelsaRen.Common.Dependency.DelimitingRule.ByIdentical;
                    res = ScriptTools.HandleObjectNames(script, p, false);
                }
                catch
                {
                }
            }
            return res;
        }

        private static void WriteErrorHandlingBlock(TextWriter writer)
        {
            writer.WriteLine();
            // If the previous batch raised an error or no transaction is open, this rolls back any
            // open transaction and sets NOEXEC ON, so SQL Server compiles but does not execute the
            // batches that follow.
            string error = @"IF @@ERROR<>0 OR @@TRANCOUNT=0 BEGIN IF @@TRANCOUNT>0 ROLLBACK SET NOEXEC ON END";
            writer.WriteLine(error);
            writer.WriteLine("GO");
            writer.WriteLine();
        }

        private static bool ScriptDropMembers(SqlRole role, StreamWriter script)
        {
            // The guard reads Members.Count while the loop below walks RoleMembers. A role with no
            // members writes nothing, and the method returns true in every case.
            if (role.Members.Count > 0)
            {
                string header = string.Format(CultureInfo.InvariantCulture,
                    @"Clean Membership In Role {0}", role.Formater.SqlQuoted(role.Name));
                script.Write(role.Formater.GetPrintAndComment(header));
                role.Formater.AddSummary(header, ScriptActionType.DropMember, role);
                // dbo and db_owner are skipped, so no sp_droprolemember is written for them.
                foreach (string name in role.RoleMembers)
                {
                    if (name != "dbo" && name != "db_owner")
                    {
                        script.Write(string.Format(CultureInfo.InvariantCulture,
                            @"EXEC sp_droprolemember @rolename=N{0}, @membername =N{1}{2}", role.Formater.SqlQuoted(role.Name),
                            role.Formater.SqlQuoted(name), role.Formater.Cr));
                    }
                }

                script.Write(role.Formater.Delimiter);
                script.Flush();
            }
            return true;
        }

        private static void ScriptCheckBeforeDrop(ISqlObject role1, ISqlObject role2, StreamWriter script)
        {
            // Writes an IF combining both objects' existence tests only when the script type is
            // not Alter and check-for-existence is on. The next statement written becomes its
            // body.
            if (role1.Formater.Options.ScriptType != ObjectScriptType.Alter
                && role1.Formater.Options.CheckForExistence)
            {
                script.Write("IF ({0} AND\r\n    {1})\r\n", role1.ExistsStatement,
                    role2.ExistsStatement);
                script.Flush();
            }
        }

        #region Specific role behavior

        /// <summary>
        /// Drops in this order: extended properties, permissions, memberships, then the role. The
        /// result is always true.
        /// </summary>
        private static bool ScriptDropRole2000(SqlRole role, StreamWriter script)
        {
            role.DropExProperties(script);
            role.DropPermissions(script);
            ScriptDropMembers(role, script);
            // System and fixed roles skip sp_droprole, so they lose only their members and
            // permissions. The delimiter and flush follow in both cases.
            if (!IsSysRole(role))
            {
                script.Write(role.Formater.ProcessSummary(ScriptActionType.Drop, role));
                role.ScriptCheckBeforeDrop(script);
                script.Write(string.Format(CultureInfo.InvariantCulture,
                    @"EXEC sp_droprole N{0}", role.Formater.SqlQuoted(role.Name)));
            }
            script.Write(role.Formater.Delimiter);
            script.Flush();
            return true;
        }

        private static bool ScriptDropRole2005(Sql2005Role role, StreamWriter script)
        {
            // The formatter's compatibility level, not the object's type alone, decides between
            // the pre-2005 procedures and DROP syntax.
            var compatibility = role.Formater.Options.ScriptCompatibility;
            if (compatibility < SelsaRen.Common.Scripting.ScriptCompatibility.SQLServer2005)
            {
                // Below SQL Server 2005 compatibility, database roles use the 2000 path. Any other
                // role class falls through to sp_dropapprole.
                if (role.ObjectClass == SqlObjClass.DBRole)
                {
                    return ScriptDropRole2000(role, script);
                }
                role.DropExProperties(script);
                script.Write(role.Formater.ProcessSummary(ScriptActionType.Drop, role));
                role.ScriptCheckBeforeDrop(script);
                script.Write(string.Format(CultureInfo.InvariantCulture,
                    @"EXEC sp_dropapprole N{0}{1}", role.Formater.SqlQuoted(role.Name),
                    role.Formater.Delimiter));
                script.Flush();
            }
            else
            {
                // From 2005 on, permissions are dropped before extended properties, the reverse of
                // the 2000 path.
                role.DropPermissions(script);
                role.DropExProperties(script);
                ScriptDropMembers(role, script);
                if (!IsSysRole(role))
                {
                    script.Write(role.Formater.ProcessSummary(ScriptActionType.Drop, role));
                    role.ScriptCheckBeforeDrop(script);
                    // Writes DROP, the class name upper-cased in the invariant culture, and the
                    // square-quoted role name.
                    script.Write("DROP {0} {1}", role.ObjectClassName.ToUpperInvariant(),
                        role.Formater.SquareQuoted(role.Name));
                    script.Write(role.Formater.Delimiter);
                }
                script.Flush();
            }

            return true;
        }

        private static bool ScriptDropRole2005(Sql2005Role role, out string script)
        {
            // The writer overload flushes before returning, which puts the text in the memory
            // stream before it is converted. Its result is always true, so the conversion always
            // runs. The encoding comes from the formatter options.
            script = string.Empty;
            var stream = new MemoryStream();
            var streamWriter = new StreamWriter(stream, role.Formater.Options.ScriptEncoding);
            bool scriptResult = ScriptDropRole2005(role, streamWriter);
            if (scriptResult)
            {
                ScriptFormatProvider.MemoryStreamToString(stream, out script);
            }
            streamWriter.Close();
            return scriptResult;
        }

        private static bool ScriptDropRole2000(SqlRole role, out string script)
        {
            // Same buffering as the 2005 overload above, for pre-2005 roles.
            script = string.Empty;
            var stream = new MemoryStream();
            var streamWriter = new StreamWriter(stream, role.Formater.Options.ScriptEncoding);
            bool scriptResult = ScriptDropRole2000(role, streamWriter);
            if (scriptResult)
            {
                ScriptFormatProvider.MemoryStreamToString(stream, out script);
            }
            streamWriter.Close();
            return scriptResult;
        }

        #endregion Specific role behavior

        /// <summary>
        /// Applies the owner mapping for bound objects.
        /// </summary>
        /// <param name="objects">The objects.</param>
        private void ApplyOwnerMappingForBoundObjects(SelsaRen.Common.Scripting.SubObjectsCollection objects)
        {
            // Only acts during a script process with managed owners; otherwise the bound objects
            // are left alone.
            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess)
            {
                if (ScriptProject.Instance.Options.IsManageOwners && m_reference != null)
                {
                    foreach (SqlBoundObject item in objects)
                    {
                        // The new owner depends on the mapping. Under Change, a schema takes its
                        // own name (or the row Name if that is empty), and other objects take
                        // Owner, or OwnerStore when Owner is empty. Under Explicit, schemas are
                        // handled the same way and other objects take OwnerStore. Any other mode
                        // keeps OwnerStore. For example, Change with Owner "" and OwnerStore "dbo"
                        // gives "dbo".
                        string newOwner = m_ownerStore;
                        if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                        {
                            if (m_reference is Sql2005Schema)
                            {
                                newOwner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                            }
                            else
                            {
                                newOwner = m_owner.HasLength() ? m_owner : m_ownerStore;
                            }
                        }
                        else if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Explicit)
                        {
                            if (m_reference is Sql2005Schema)
                            {
                                newOwner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                            }
                            else
                            {
                                newOwner = m_ownerStore;
                            }
                        }

                        item.OwnerName = newOwner;
                    }
                }
            }
        }


        private string ApplyOwnerMapping(string script)
        {
            string res = script;

            // Outside a script process the body comes back unchanged. Inside one, each
            // OwnerMapping mode may qualify the object's name through QualifyObjectName.
            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess)
            {
                bool handled = false;
                if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.AsIs)
                {
                    if (m_ownerStore.HasLength())
                    {
                        res = QualifyObjectName(script, m_ownerStore, m_name, false);
                        handled = true;
                    }
                }
                else if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                {
                    if (m_owner.HasLength())
                    {
                        // Maps is keyed by the stored owner. A missing or non-string entry falls
                        // to the else branch, which qualifies the name with an empty owner.
                        string map = ScriptProject.Instance.Model.Maps[m_ownerStore] as string;
                        if (map != null)
                        {
                            res = QualifyObjectName(script, map, m_name, true);
                            handled = true;
                        }
                        else
                        {
                            res = QualifyObjectName(script, string.Empty, m_name, false);
                            handled = true;
                        }
                    }
                    else
                    {
                        res = QualifyObjectName(script, string.Empty, m_name, false);
                        handled = true;
                    }

                }
                else if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Explicit)
                {
                    if (m_owner.HasLength())
                    {
                        res = QualifyObjectName(script, m_ownerStore, m_name, true);
                        handled = true;
                    }
                }
                // Cases with no match, such as AsIs without a stored owner, Explicit without an
                // Owner, or an unknown mode, only correct the object name via CorrectObjectName.
                if (!handled)
                {
                    res = CorrectObjectName(script, m_name);
                }
            }
            return res;
        }

        private void ApplyOwnerMappingForExProperties(bool apply)
        {
            // Called with true before scripting and with false after, from the same members.
            // Outside a script process, or without managed owners, it does nothing.
            if (ScriptProject.Instance.Model != null && ScriptProject.Instance.Model.IsScriptProcess)
            {
                if (ScriptProject.Instance.Options.IsManageOwners && m_reference != null)
                {
                    // Each extended property is visited on both calls. The owner is worked out the
                    // same way as in ApplyOwnerMappingForBoundObjects.
                    foreach (SqlExProperty expr in m_reference.ExProperties)
                    {
                        if (apply)
                        {
                            string newOwner = m_ownerStore;
                            if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Change)
                            {
                                if (m_reference is Sql2005Schema)
                                {
                                    newOwner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                                }
                                else
                                {
                                    newOwner = m_owner.HasLength() ? m_owner : m_ownerStore;
                                }
                            }
                            else if (ScriptProject.Instance.Options.OwnerMapping == SelsaRen.Script.Enums.OwnerMapping.Explicit)
                            {
                                if (m_reference is Sql2005Schema)
                                {
                                    newOwner = (m_reference as Sql2005Schema).Name.HasLength() ? (m_reference as Sql2005Schema).Name : Name;
                                }
                                else
                                {
                                    newOwner = m_ownerStore;
                                }
                            }

                            // Only level-0 types SCHEMA and USER are rewritten, and never for a
                            // SqlUser reference, whose properties keep their level-0 name.
                            if ((expr.Level0Type.ToString().AreEqual("SCHEMA") || expr.Level0Type.ToString().AreEqual("USER")) && !(m_reference is SqlUser))
                            {
                                expr.Level0Name = newOwner;
                            }
                        }
                        else
                        {
                            // The restore sets OwnerStore rather than the value held before the
                            // apply call, so it assumes the level-0 name was OwnerStore to begin
                            // with.
                            if (expr.Level0Type.ToString().AreEqual("SCHEMA") || expr.Level0Type.ToString().AreEqual("USER"))
                            {
                                if (!(m_reference is SqlUser))
                                {
                                    expr.Level0Name = m_ownerStore;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Private methods

        private void SetCheckExistBeforeCreate()
        {
            // The create and drop variants copy the same project option. The scripting members
            // pair each of them with ResetCheckExist.
            m_reference.Formater.Options.CheckForExistence = ScriptProject.Instance.Options.IncludeCheckIfExist;
        }


        private void SetCheckExistBeforeDrop()
        {
            m_reference.Formater.Options.CheckForExistence = ScriptProject.Instance.Options.IncludeCheckIfExist;
        }

        /// <summary>
        /// Leaves CheckForExistence false between calls, so a later script that never sets it gets
        /// no existence checks.
        /// </summary>
        private void ResetCheckExist()
        {
            m_reference.Formater.Options.CheckForExistence = false;
        }

        /// <summary>
        /// Joins the table script and the index script from one ScriptCreate call into a single
        /// text.
        /// </summary>
        private string GetCreateScriptForTable()
        {
            StringBuilder res = new StringBuilder();
            string tableScript, indexScript;
            (m_reference as SqlTable).ScriptCreate(out tableScript, out indexScript);
            res.Append(tableScript);
            // A line break is added only when the table script is non-empty and does not already
            // end with one. For example, "CREATE TABLE t (a int)" followed by an index script
            // comes out on separate lines. An empty table script yields the index script alone.
            if (!string.IsNullOrEmpty(tableScript)
            && !(tableScript.EndsWith(Environment.NewLine) || tableScript.EndsWith("\n")))
                res.AppendLine();
            res.Append(indexScript);

            return res.ToString();
        }


        #endregion
    }
}
