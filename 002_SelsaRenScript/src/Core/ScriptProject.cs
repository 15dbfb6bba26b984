/*
 * Keeps a database scripting project as an XML document and moves its parts in and out of memory:
 * connection settings, options, a type and object filter, and the structure and data selections,
 * each under its own profile element. Loading runs DoLoad, then SetProjectAsXml, then
 * ReadProjectDocument(true), which reads the connection, options and filter; a later
 * ReadProjectDocument(false) creates the Model if there is none and imports the selections into
 * it. Saving runs GetProjectAsXml, then FillProjectDocument, which writes the selections either
 * from the model or, before a model exists, from the checked entries of DbList. LoadObjectList
 * connects to each listed database in turn to collect objects of one type for the filter. The
 * StageStart and UpdateProgress methods raise events so listeners can report progress on long
 * stages.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Janus.Windows.EditControls;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.UI.Windows;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;

namespace SelsaRen.Script.Core
{
    using System.Collections.Generic;
    using SelsaRen.Script.UI.Controls;
    using SelsaRen.Script.UI.Controls.Script;

    /// <summary>
    /// Derives from the shared Project base, which supplies the document (doc, xe), GetXmlElement
    /// and the file state flags; this class fills that document and reads it back.
    /// </summary>
    internal class ScriptProject : SelsaRen.Common.Misc.Project
    {
        #region Constants

        /// <summary>
        /// StageStart passes the stage and item count to listeners unchanged.
        /// </summary>
        internal delegate void DelegateOnStageStart(ProgressStage stage, long countItems);
        internal delegate void DelegateOnUpdateProgress(string text);
        /// <summary>
        /// Profile names given to GetXmlElement, one per section of the project document.
        /// </summary>
        public const string PROFILE_SELECTION_STRUCTURE = "SelectionStructure";
        public const string PROFILE_SELECTION_DATA = "SelectionData";
        public const string PROFILE_CONNECTION_PARAMS = "ConnectionParameters";
        public const string PROFILE_FILTER_PARAMS = "ProjectFilter";
        internal const string PROFILE_OPTIONS_PARAMS = "ProjectOptions";
        /// <summary>
        /// Declared for a progress count that is not known.
        /// </summary>
        internal const long UNDEFINED_PROGRESS = -1;

        /// <summary>
        /// Dialog filter in description|pattern pairs: project files first, then all files.
        /// </summary>
        private const string PROJECT_FILTER = "SelsaRen Script projects (*.axsc)|*.axsc|All files (*.*)|*.*";
        private const string PROJECT_EXT = "axsc";

        private const string PROFILE_SELECTION_FILE = "SelectionFile";
        /// <summary>
        /// Name of the root attribute that holds the processed time in the universal sortable "u"
        /// form.
        /// </summary>
        private const string PROCESSED = "Processed";
        /// <summary>
        /// Marks "not processed"; when DateProcessed equals it, the PROCESSED attribute is removed
        /// instead of written.
        /// </summary>
        private static readonly DateTime s_notProcessed = DateTime.MinValue;
        /// <summary>
        /// Root attribute that stores ExcludeSystemDb as "1" or "0".
        /// </summary>
        private const string EXCLUDE_SYSTEM_DBS = "ExcludeSystemDb";

        #endregion // Constants

        #region Class ObjInfo

        /// <summary>
        /// One database object picked for the filter: its type, database, owner and name, plus
        /// Checked and Matched flags. It round-trips through the "fo" elements written by
        /// ExportFilter and read by ImportFilter.
        /// </summary>
        public class ObjInfo : IGridData
        {
            #region Fields

            private string m_dbName;
            private string m_owner;
            private string m_name;
            private SqlObjClass m_type;

            /// <summary>
            /// Both flags start true, so an object found by LoadObjectList starts checked and
            /// matched until ImportFromXml reads other values.
            /// </summary>
            private bool m_check = true;
            private bool m_matched = true;

            #endregion // Fields

            #region Constructor

            public ObjInfo()
            {
            }

            public ObjInfo(SqlObjClass type, string dbName, string owner, string name)
            {
                m_type = type;
                m_dbName = dbName;
                m_owner = owner;
                m_name = name;
            }

            #endregion // Constructor

            #region Properties

            /// <summary>
            /// Get empty string for non schema scoped objects
            /// </summary>
            public string OwnerForDisplay
            {
                // Whether the owner shows depends only on IsSchemaScoped for the type; the stored
                // owner is kept either way.
                get { return IsSchemaScoped(m_type) ? m_owner : string.Empty; }
            }

            public string Name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            public SqlObjClass Type
            {
                get { return m_type; }
                set { m_type = value; }
            }

            public string DbName
            {
                get { return m_dbName; }
                set { m_dbName = value; }
            }

            public string Owner
            {
                get { return m_owner; }
                set { m_owner = value; }
            }

            public bool Checked
            {
                get { return m_check; }
                set { m_check = value; }
            }

            public bool Matched
            {
                get { return m_matched; }
                set { m_matched = value; }
            }

            public string Identifier
            {
                // Uses type, owner and name but not the database, so the same object in two
                // databases gives the same text; an enum value that has a name prints that name.
                get { return string.Format("[{0}].[{1}].[{2}]", m_type, m_owner, m_name); }
            }

            #endregion // Properties

            #region Methods

            /// <summary>
            /// Writes db, ch, mc, nm and ow. The type is not written, because ImportFilter takes it
            /// from the enclosing type element. The node is cleared first so a reused node keeps no
            /// old attributes or children.
            /// </summary>
            public void ExportToXml(XmlNode rootElement)
            {
                // delete attributes
                rootElement.RemoveAll();
                rootElement.Attributes.RemoveAll();

                // Each attribute is created and appended, and then its value is set through the
                // name indexer; a null name or owner still produces the attribute.
                rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("db"));
                rootElement.Attributes["db"].Value = DbName;

                rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
                rootElement.Attributes["ch"].Value = Checked ? "1" : "0";

                rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
                rootElement.Attributes["mc"].Value = Matched ? "1" : "0";

                rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("nm"));
                rootElement.Attributes["nm"].Value = Name;

                rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ow"));
                rootElement.Attributes["ow"].Value = Owner;
            }

            /// <summary>
            /// Expects all five attributes. A missing one makes the indexer return null and .Value
            /// throw; ImportFilter catches that and drops the whole list for that type. Flags are
            /// true only for the exact text "1", and Type is left for the caller to set.
            /// </summary>
            public void ImportFromXml(XmlNode rootElement)
            {
                Checked = rootElement.Attributes["ch"].Value == "1";
                Matched = rootElement.Attributes["mc"].Value == "1";
                DbName = rootElement.Attributes["db"].Value;
                Owner = rootElement.Attributes["ow"].Value;
                Name = rootElement.Attributes["nm"].Value;
            }

            /// <summary>
            /// Matches exact values only: a value listed below returns true, and any other value,
            /// including a combination of several of them, returns false.
            /// </summary>
            internal static bool IsSchemaScoped(SqlObjClass objectClass)
            {
                switch (objectClass)
                {
                    case (SqlObjClass)1L:
                    case (SqlObjClass)4L:
                    case (SqlObjClass)8L:
                    case (SqlObjClass)16L:
                    case (SqlObjClass)64L:
                    case (SqlObjClass)128L:
                    case (SqlObjClass)256L:
                    case (SqlObjClass)4096L:
                    case (SqlObjClass)32768L:
                    case (SqlObjClass)131072L:
                    case (SqlObjClass)16777216L:
                        return true;
                    default:
                        return false;
                }
            }

            #endregion // Methods
        }

        #endregion // Class ObjInfo

        #region Fields

        /// <summary>
        /// Maps SqlObjClass to an ArrayList of ObjInfo. It is read-only and exposed by
        /// FilterByObjs, so callers change its contents in place; ImportFilter and Clone refill it.
        /// </summary>
        private readonly Hashtable m_filterByObjs = new Hashtable();
        /// <summary>
        /// FillProjectDocument casts each entry to AxSelectDbs.DatabaseShow, so only such items
        /// belong here; Clone copies the entries by reference with AddRange.
        /// </summary>
        private readonly ArrayList m_dbList = new ArrayList();

        /// <summary>
        /// Starting set of checked types, given as a raw number; ImportFilter replaces it when the
        /// document has a CheckedTypes attribute that parses.
        /// </summary>
        private SqlObjClass m_checkedTypes = (SqlObjClass)26408948593149L;

        /// <summary>
        /// Starts at zero, meaning no type flags, until ImportFilter or Clone sets it.
        /// </summary>
        private SqlObjClass m_filteredTypes;

        /// <summary>
        /// Maps SqlObjClass to the pattern string saved in each type element's "pt" attribute.
        /// </summary>
        private Hashtable m_patterns = new Hashtable();
        private ProjectOptions m_options = new ProjectOptions();
        private Model m_model;
        /// <summary>
        /// Set only by InitModel; FillProjectDocument uses it to choose between exporting from the
        /// model and writing the structure section from DbList.
        /// </summary>
        private bool m_isInitModel;
        /// <summary>
        /// Shared by connection checks and LoadObjectList; LoadObjectList overwrites its
        /// DatabaseName for each database it visits.
        /// </summary>
        private SelsaRen.Common.Db.Database m_database = new SelsaRen.Common.Db.Database();

        /// <summary>
        /// Holds s_notProcessed until a processed time is set or read from the document.
        /// </summary>
        private DateTime m_dateProcessed = s_notProcessed;

        private bool m_excludeSystemDb;

        #endregion // Fields

        #region Constructor

        public ScriptProject()
        {
        }

        /// <summary>
        /// Raised by StageStart and UpdateProgress, on the caller's thread, only when listeners are
        /// attached.
        /// </summary>
        internal event DelegateOnStageStart OnStageStart;

        internal event DelegateOnUpdateProgress OnUpdateProgress;

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Created on the first read while empty. The setter can swap in another project, and
        /// setting null makes the next read create a fresh, empty one.
        /// </summary>
        public static ScriptProject Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new ScriptProject();
                }

                return s_instance;
            }

            set { s_instance = value; }
        }

        /// <summary>
        /// returns a list of checked databases with their case sensitive names
        /// </summary>
        public SortedList CheckedDbsInFile
        {
            // Reads the saved document rather than the model. It adds the nm of every child of the
            // structure and data sections; for a child named "so" it also adds the connection's
            // database attribute. Keys equal values, so duplicates collapse, and the list sorts by
            // key. If a child lacks nm, the exception is swallowed and the names gathered so far
            // are returned.
            get
            {
                SortedList checkedDbs = new SortedList();

                try
                {
                    foreach (XmlNode ell in GetXmlElement(PROFILE_SELECTION_STRUCTURE).ChildNodes)
                    {
                        if (ell.Name == "so")
                        {
                            XmlElement el = GetXmlElement(PROFILE_CONNECTION_PARAMS);
                            XmlAttribute attr = el.Attributes["database"];

                            if (attr != null)
                            {
                                checkedDbs[attr.Value] = attr.Value;
                            }
                        }

                        checkedDbs[ell.Attributes["nm"].Value] = ell.Attributes["nm"].Value;
                    }

                    foreach (XmlNode ell in GetXmlElement(PROFILE_SELECTION_DATA).ChildNodes)
                    {
                        checkedDbs[ell.Attributes["nm"].Value] = ell.Attributes["nm"].Value;
                    }
                }
                catch
                {
                }

                return checkedDbs;
            }
        }

        /// <summary>
        /// The setter writes the root attribute at once when the value changes, without setting
        /// IsDirty. FillProjectDocument writes the same attribute again on save.
        /// </summary>
        public DateTime DateProcessed
        {
            get { return m_dateProcessed; }
            set
            {
                if (m_dateProcessed != value)
                {
                    m_dateProcessed = value;
                    if (m_dateProcessed != s_notProcessed)
                    {
                        // The value is converted to UTC and formatted with "u", whose trailing Z
                        // lets ReadProjectDocument parse it back.
                        xe.SetAttribute(PROCESSED, m_dateProcessed.ToUniversalTime().ToString("u"));
                    }
                    else
                    {
                        xe.RemoveAttribute(PROCESSED);
                    }
                }
            }
        }

        /// <summary>
        /// Exclude system databases when comparing project with the connected server
        /// </summary>
        public bool ExcludeSystemDb
        {
            get { return m_excludeSystemDb; }
            set
            {
                // IsDirty is raised only on a real change; FillProjectDocument saves the flag as
                // "1" or "0".
                if (m_excludeSystemDb != value)
                {
                    m_excludeSystemDb = value;
                    IsDirty = true;
                }
            }
        }

        public SqlObjClass CheckedTypes
        {
            get { return m_checkedTypes; }
            set { m_checkedTypes = value; }
        }

        public SqlObjClass FilteredTypes
        {
            get { return m_filteredTypes; }
            set { m_filteredTypes = value; }
        }

        public Hashtable FilterByObjs
        {
            get { return m_filterByObjs; }
        }

        public Hashtable Patterns
        {
            get { return m_patterns; }
            set { m_patterns = value; }
        }

        /// <summary>
        /// With no model this returns a new empty list, so GetDbsName then yields an empty string;
        /// otherwise it returns whatever the model's CheckedDbs gives.
        /// </summary>
        public SortedList<string, string> CheckedDbs
        {
            get
            {
                SortedList<string, string> checkedDbs = new SortedList<string, string>();
                if (m_model != null)
                {
                    checkedDbs = m_model.CheckedDbs;
                }

                return checkedDbs;
            }
        }

        public ProjectOptions Options
        {
            get { return m_options; }
            set { m_options = value; }
        }

        public Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        public SelsaRen.Common.Db.Database Database
        {
            get { return m_database; }
            set { m_database = value; }
        }

        /// <summary>
        /// List of databases in the connected server
        /// </summary>
        public ArrayList DbList
        {
            get { return m_dbList; }
        }

        #endregion

        #region Overriden SelsaRen.Common.Misc.Project implementation

        public override string ProjectFolder
        {
            get
            {
                // The folder is kept in ApplicationOptions, so every project shares it; an empty
                // value falls back to Constants.DefaultPath.
                return ApplicationOptions.Instance.CurrentDir != string.Empty ? 
                    ApplicationOptions.Instance.CurrentDir : Constants.DefaultPath;
            }

            set { ApplicationOptions.Instance.CurrentDir = value; }
        }

        public override string CurrentExt
        {
            get { return PROJECT_EXT; }
        }

        public override string Filter
        {
            get { return PROJECT_FILTER; }
        }

        #endregion // Overriden SelsaRen.Common.Misc.Project implementation

        #region Methods

        /// <summary>
        /// Copies another project's state into this one. The XML is reparsed from OuterXml, so this
        /// doc gets its own nodes; if the source is empty or fails to parse, this doc keeps its old
        /// content. Patterns and filter entries copy references, so both projects share the same
        /// ArrayList and ObjInfo objects. The model, the init flag and the processed date are not
        /// copied.
        /// </summary>
        public void Clone(ScriptProject project)
        {
            try
            {
                if (!string.IsNullOrEmpty(project.doc.OuterXml))
                {
                    doc.LoadXml(project.doc.OuterXml);
                }
            }
            catch
            {
            }

            m_database.DatabaseInfo.Clone(project.Database.DatabaseInfo);

            m_checkedTypes = project.m_checkedTypes;
            m_filteredTypes = project.m_filteredTypes;

            m_patterns.Clear();
            foreach (DictionaryEntry de in project.m_patterns)
            {
                m_patterns.Add(de.Key, de.Value);
            }

            m_filterByObjs.Clear();
            foreach (DictionaryEntry de in project.m_filterByObjs)
            {
                m_filterByObjs.Add(de.Key, de.Value);
            }

            m_dbList.Clear();
            // Entries are shared by reference; the list itself is new content in this project's
            // own ArrayList.
            m_dbList.AddRange(project.DbList);

            m_options = project.m_options.Clone();

            // Sets the base field directly, while the other state goes through properties.
            fileName = project.FileName;
            FileTypeName = project.FileTypeName;
            IsNew = project.IsNew;
            IsDirty = project.IsDirty;
            IsExists = project.IsExists;
            m_excludeSystemDb = project.ExcludeSystemDb;
        }

        /// <summary>
        /// Builds the candidate list for one type. Entries of exists whose database is in dbsList
        /// come first, in their order; then, for each database, objects of the type that FindObject
        /// does not find in exists are appended. An exception outside the inner connect block ends
        /// the loop and returns what was collected.
        /// </summary>
        public ArrayList LoadObjectList(ArrayList dbsList, SqlObjClass type, ArrayList exists)
        {
            ArrayList result = new ArrayList();

            // process existing objects
            if (exists != null)
            {
                foreach (ObjInfo oi in exists)
                {
                    if (ObjectInDbs(dbsList, oi))
                    {
                        result.Add(oi);
                    }
                }
            }

            // go through all dbs and get the objects of type
            try
            {
                foreach (string dbname in dbsList)
                {
                    // This changes the shared connection's database; after the loop it holds the
                    // last name in dbsList.
                    m_database.DatabaseInfo.DatabaseName = dbname;
                    try
                    {
                        // Connect is tried and the connection is closed at once; a failure is
                        // ignored, and Scripting.Init still gets the same Connection object.
                        m_database.Connect();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        m_database.CloseConnection();
                    }

                    Scripting scripting = new Scripting();
                    scripting.Init(m_database.Connection);
                    // The load list is emptied first so that the reload fetches only the requested
                    // type.
                    RemoveAllObjectTypesFromLoadList(scripting);
                    
                    scripting.FormatProvider.Options.Load.Add(type);
                    // Functions also load Types, and AddObjectToList accepts those Types objects
                    // under the Functions type.
                    if (type == SqlObjClass.Functions)
                    {
                        scripting.FormatProvider.Options.Load.Add(SqlObjClass.Types);
                    }

                    // Objects are gathered only when the reload reports success; otherwise this
                    // database adds nothing.
                    if (scripting.ReloadObjectsList())
                    {
                        AddObjectToList(type, exists, result, dbname, scripting);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Drops the model and server database list and marks the project new and clean; the
        /// document, filter and options stay as they are.
        /// </summary>
        public void Close()
        {
            m_dbList.Clear();
            m_model = null;

            IsNew = true;
            IsDirty = false;
            IsExists = false;
        }

        /// <summary>
        /// Changes only the three version numbers in the options section of the saved file, using a
        /// separate project so the in-memory document is untouched. New projects are skipped. If
        /// the file has no options element, it is not rewritten, and any error leaves the file as
        /// it was.
        /// </summary>
        public void UpdateVersion()
        {
            if (!IsNew)
            {
                ScriptProject scrProject = new ScriptProject();

                try
                {
                    scrProject.doc.LoadXml(File.ReadAllText(fileName));

                    XmlElement el = scrProject.GetXmlElement(PROFILE_OPTIONS_PARAMS);

                    if (el != null)
                    {
                        // The file's own options are applied first so every option except the
                        // version numbers keeps its stored value.
                        scrProject.m_options.ApplyXmlProfile(el);

                        scrProject.m_options.BuildVersion = m_options.BuildVersion;
                        scrProject.m_options.MajorVersion = m_options.MajorVersion;
                        scrProject.m_options.MinorVersion = m_options.MinorVersion;

                        el.InnerXml = scrProject.m_options.ExportToXmlNode();

                        StrUtils.WriteFileUnicodeString(fileName, StrUtils.GetFormattedXml(scrProject.doc));
                    }
                }
                catch
                {
                }

                scrProject = null;
            }
        }

        #region checked

        /// <summary>
        /// Joins the display names of the checked databases, in CheckedDbs order, with the
        /// separator. A name is swapped for its AlterName when the mapper has an entry with Alter
        /// set and a non-empty AlterName. Example: "A" and "B", with "B" mapped to "B2" and Alter
        /// true, and separator ", " give "A, B2".
        /// </summary>
        public string GetDbsName(string separate)
        {
            bool first = true;

            StringBuilder dbNames = new StringBuilder();

            foreach (string dbname in CheckedDbs.Values)
            {
                axAlterDatabaseItem alterDb = null;
                AxAlterDatabaseName.AlterDbNameMapper
                    .TryGetValue(dbname, out alterDb);
                var dbNameForDisplay = dbname;
                if (alterDb != null)
                {
                    dbNameForDisplay = alterDb.Alter 
                        && alterDb.AlterName != string.Empty 
                        ? alterDb.AlterName 
                        : dbNameForDisplay;
                }

                if (first)
                {
                    first = false;
                    dbNames.Append(dbNameForDisplay);
                }
                else
                {
                    dbNames.AppendFormat("{0}{1}", separate, dbNameForDisplay);
                }
            }

            return dbNames.ToString();
        }

        #endregion // checked

        #region Model manipulation

        /// <summary>
        /// Create new model
        /// </summary>
        public void InitModel()
        {
            // Replaces any model already present; the model gets the shared database object and
            // this project.
            m_model = new Model(m_database, this);
            m_isInitModel = true;
        }

        #endregion // Model manipulation

        #region Import/Export to XML

        /// <summary>
        /// for GUI mode - fill model
        /// </summary>
        public override bool ReadProjectDocument(bool firstTime)
        {
            // Reset first, so a missing or unreadable PROCESSED attribute leaves the project
            // marked not processed.
            m_dateProcessed = s_notProcessed;

            if (firstTime)
            {
                if (!ImportDbConnection())
                {
                    return false;
                }

                if (!ImportOptions())
                {
                    return false;
                }

                ImportFilter(GetXmlElement(PROFILE_FILTER_PARAMS));
            }
            else
            {
                if (!m_isInitModel)
                {
                    InitModel();
                }

                if (!m_model.ImportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure, true))
                {
                    return false;
                }

                if (!m_model.ImportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data, true))
                {
                    return false;
                }

                if (!m_model.ImportFileSelection(GetXmlElement(PROFILE_SELECTION_FILE)))
                {
                    return false;
                }
            }

            // exclude system database
            m_excludeSystemDb = false;
            // Only the exact text "1" turns the exclusion on; a missing attribute or any other
            // value leaves it off.
            if (xe.HasAttribute(EXCLUDE_SYSTEM_DBS) && xe.GetAttribute(EXCLUDE_SYSTEM_DBS) == "1")
            {
                m_excludeSystemDb = true;
            }

            // processed
            try
            {
                string processed = xe.GetAttribute(PROCESSED);
                if (!string.IsNullOrEmpty(processed))
                {
                    // Invariant parsing reads the "u" text written on save; with its Z the result
                    // comes back as local time, matching what the setter converted from.
                    m_dateProcessed = DateTime.Parse(processed, 
                        System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (SystemException)
            {
            }

            return true;
        }

        public void ReadProjectDocumentAfterLazyLoad()
        {
            // Needs a model; call it only after InitModel or a second-pass ReadProjectDocument.
            m_model.ImportSelectionAfterLazyLoad(GetXmlElement(PROFILE_SELECTION_DATA));
        }

        public void ReadProjectDocumentForUnload(ArrayList unloadDbs)
        {
            // Passes the structure and data sections, with the databases being unloaded, to the
            // model; the file selection is not involved.
            m_model.ImportSelectionForUnload(GetXmlElement(PROFILE_SELECTION_STRUCTURE),
                Mode.Structure, unloadDbs);

            m_model.ImportSelectionForUnload(GetXmlElement(PROFILE_SELECTION_DATA),
                Mode.Data, unloadDbs);
        }

        public void CheckProjectDocumentForUnload(string unloadDbs,
                ref bool checkStr, ref bool checkData, ref bool checkStrAll, ref bool checkDataAll)
        {
            // Each section's result goes to its own ref flag, and the model also sets the matching
            // "All" flag through ref.
            checkStr = Model.CheckSelectionForUnload(GetXmlElement(PROFILE_SELECTION_STRUCTURE),
                unloadDbs, ref checkStrAll);

            checkData = Model.CheckSelectionForUnload(GetXmlElement(PROFILE_SELECTION_DATA),
                unloadDbs, ref checkDataAll);
        }

        /// <summary>
        /// for GUI mode - export model
        /// </summary>
        public override void FillProjectDocument()
        {
            ExportDbConnection();
            ExportOptions();
            ExportFilter(GetXmlElement(PROFILE_FILTER_PARAMS), m_options.TreatObjsLoad);

            if (!m_isInitModel)
            {
                InitModel();

                // RemoveAll clears the old children of the section before the checked databases
                // are written.
                XmlElement parentEl = GetXmlElement(PROFILE_SELECTION_STRUCTURE);
                parentEl.RemoveAll();

                foreach (AxSelectDbs.DatabaseShow dbs in m_dbList)
                {
                    if (dbs.Checked)
                    {
                        XmlElement el = parentEl.OwnerDocument.CreateElement("sb");
                        el.RemoveAll();

                        el.Attributes.Append(el.OwnerDocument.CreateAttribute("nm"));
                        el.Attributes["nm"].Value = dbs.Name;
                        el.Attributes.Append(el.OwnerDocument.CreateAttribute("ch"));
                        // Always "1" here, because only checked entries reach this line.
                        el.Attributes["ch"].Value = dbs.Checked ? "1" : "0";

                        parentEl.AppendChild(el);
                    }
                }
            }
            else
            {
                m_model.ExportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure);
                m_model.ExportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data);
                m_model.ExportFileSelection(GetXmlElement(PROFILE_SELECTION_FILE));
            }

            // processed
            if (m_dateProcessed != s_notProcessed)
            {
                xe.SetAttribute(PROCESSED, m_dateProcessed.ToUniversalTime().ToString("u"));
            }
            else
            {
                xe.RemoveAttribute(PROCESSED);
            }

            // exclude system database
            xe.SetAttribute(
                EXCLUDE_SYSTEM_DBS, 
                m_excludeSystemDb ? "1" : "0");
        }

        /// <summary>
        /// Update database list in the xml part of a project
        /// </summary>
        /// <param name="checkedDbs">List of checked databases</param>
        public void UpdateDatabaseListInXml(IEnumerable<string> checkedDbs)
        {
            if (checkedDbs == null)
            {
                return;
            }

            // make a copy of the list
            List<string> listCheckedDbs = new List<string>(checkedDbs);

            // Removals wait until the loop ends, because removing nodes from ChildNodes while
            // enumerating it would disturb the iteration.
            List<XmlNode> unneededDbs = new List<XmlNode>();

            XmlElement parentEl = GetXmlElement(PROFILE_SELECTION_STRUCTURE);            

            // check and update existing elements
            foreach (XmlNode el in parentEl.ChildNodes)
            {
                string elName = el.Attributes["nm"].Value;
                
                // element exists
                string foundName = null;
                foreach (string dbName in listCheckedDbs) 
                {
                    if (dbName == elName)
                    {
                        foundName = dbName;
                        break;
                    }
                }
                
                // remove element if not found
                if (foundName == null)
                {
                    unneededDbs.Add(el);
                }
                else
                {
                    // remove checked db from copied checked dbs list
                    listCheckedDbs.Remove(foundName);
                }
            }

            // remove unneeded dbs
            foreach (XmlNode el in unneededDbs)
            {
                parentEl.RemoveChild(el);
            }

            // create new elements
            foreach (string dbName in listCheckedDbs)
            {
                XmlElement newElement = parentEl.OwnerDocument.CreateElement("sb");
                newElement.RemoveAll();

                newElement.Attributes.Append(newElement.OwnerDocument.CreateAttribute("nm"));
                newElement.Attributes["nm"].Value = dbName;
                newElement.Attributes.Append(newElement.OwnerDocument.CreateAttribute("ch"));
                newElement.Attributes["ch"].Value = "1";

                parentEl.AppendChild(newElement);
            }
        }

        /// <summary>
        /// Reads the filter section written by ExportFilter. Each child gives a type by its nm,
        /// parsed case-insensitively, a pattern from pt, and ObjInfo entries from its own children.
        /// A bad child is skipped, but if its pattern was stored before the failure, that pattern
        /// stays while its object list is dropped. A null element changes nothing.
        /// </summary>
        public void ImportFilter(XmlElement el)
        {
            if (el != null)
            {
                try
                {
                    try
                    {
                        // ExportFilter writes the types as Int64 text, such as "4096", and
                        // Enum.Parse accepts numeric text as well as names. Patterns and object
                        // filters are cleared only when both attributes parse.
                        m_checkedTypes = (SqlObjClass) Enum.Parse(typeof (SqlObjClass), el.Attributes["CheckedTypes"].Value, true);
                        m_filteredTypes = (SqlObjClass) Enum.Parse(typeof (SqlObjClass), el.Attributes["FilteredTypes"].Value, true);
                        m_patterns.Clear();
                        m_filterByObjs.Clear();
                    }
                    catch
                    {
                    }

                    try
                    {
                        // bool.Parse accepts the "True" or "False" that ExportFilter writes; a
                        // missing or unreadable value keeps the current option.
                        m_options.TreatObjsLoad = bool.Parse(el.Attributes["TreatSelection"].Value);
                    }
                    catch
                    {
                    }

                    foreach (XmlNode ell in el.ChildNodes)
                    {
                        try
                        {
                            SqlObjClass key = (SqlObjClass) Enum.Parse(typeof (SqlObjClass), ell.Attributes["nm"].Value, true);
                            m_patterns[key] = ell.Attributes["pt"].Value;
                            ArrayList l = new ArrayList();
                            foreach (XmlNode roEl in ell.ChildNodes)
                            {
                                ObjInfo oi = new ObjInfo();
                                oi.ImportFromXml(roEl);
                                // The object's type comes from the enclosing element, because
                                // ExportToXml does not store it.
                                oi.Type = key;

                                l.Add(oi);
                            }

                            m_filterByObjs[key] = l;
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clears the element and writes both type sets as Int64 decimal text, the treatSelection
        /// flag, and one "type" element per key of the object filter. A pattern whose type has no
        /// object filter entry is not written; a type without a pattern gets an empty pt. An
        /// exception is swallowed and can leave the element partly written.
        /// </summary>
        public void ExportFilter(XmlElement el, bool treatSelection)
        {
            if (el != null)
            {
                try
                {
                    el.RemoveAll();

                    el.Attributes.Append(el.OwnerDocument.CreateAttribute("CheckedTypes"));
                    el.Attributes["CheckedTypes"].Value = Convert.ToInt64(m_checkedTypes).ToString();
                    el.Attributes.Append(el.OwnerDocument.CreateAttribute("FilteredTypes"));
                    el.Attributes["FilteredTypes"].Value = Convert.ToInt64(m_filteredTypes).ToString();
                    el.Attributes.Append(el.OwnerDocument.CreateAttribute("TreatSelection"));
                    el.Attributes["TreatSelection"].Value = treatSelection.ToString();
                    
                    foreach (SqlObjClass key in m_filterByObjs.Keys)
                    {
                        XmlElement el1 = el.OwnerDocument.CreateElement("type");
                        el1.RemoveAll();

                        el1.Attributes.Append(el1.OwnerDocument.CreateAttribute("nm"));
                        // Enum names are written here, while the two type sets at the top are
                        // numbers; ImportFilter's Enum.Parse reads both forms.
                        el1.Attributes["nm"].Value = key.ToString();
                        el1.Attributes.Append(el1.OwnerDocument.CreateAttribute("pt"));
                        el1.Attributes["pt"].Value = m_patterns[key] as string ?? string.Empty;

                        // A value that is not an ArrayList still produces its type element, just
                        // with no "fo" children.
                        ArrayList l = m_filterByObjs[key] as ArrayList;
                        if (l != null)
                        {
                            foreach (ObjInfo oi in l)
                            {
                                XmlElement el2 = el1.OwnerDocument.CreateElement("fo");
                                oi.ExportToXml(el2);

                                el1.AppendChild(el2);
                            }
                        }

                        el.AppendChild(el1);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion // Import/Export to XML

        #region Check connection

        /// <summary>
        /// Opens and closes the shared connection; returns false when Connect throws, showing the
        /// error only in GUI mode.
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                m_database.Connect();
            }
            catch (Exception ex)
            {
                if (UiHelper.IsGUIMode)
                {
                    MetroMessage.Exception(ex);
                }

                return false;
            }
            finally
            {
                m_database.CloseConnection();
            }

            return true;
        }

        /// <summary>
        /// Copies another model's structure and data selections into this document; the file
        /// selection section is not touched.
        /// </summary>
        internal void SaveSelectionFromModel(Model anotherModel)
        {
            if (anotherModel != null)
            {
                anotherModel.ExportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure);
                anotherModel.ExportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data);
            }
        }

        /// <summary>
        /// Loads this document's structure and data selections into the given model, passing false
        /// where ReadProjectDocument passes true.
        /// </summary>
        internal void RestoreSelectionToModel(Model anotherModel)
        {
            if (anotherModel != null)
            {
                anotherModel.ImportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE),
                                             Mode.Structure,
                                             false);
                anotherModel.ImportSelection(GetXmlElement(PROFILE_SELECTION_DATA),
                                             Mode.Data,
                                             false);
            }
        }

        #endregion // Check connection

        #region Broadcast events

        /// <summary>
        /// Runs the handlers synchronously; with no handlers the call does nothing.
        /// </summary>
        internal void StageStart(ProgressStage stage, long countItems)
        {
            if (OnStageStart != null)
            {
                OnStageStart(stage, countItems);
            }
        }

        internal void UpdateProgress(string text)
        {
            if (OnUpdateProgress != null)
            {
                OnUpdateProgress(text);
            }
        }

        #endregion // Broadcast events

        #endregion // Methods

        #region Overriden SelsaRen.Common.Misc.Project implementation

        /// <summary>
        /// Reads the file, parses it and runs the first read pass. Only on success are the name and
        /// state flags set. A read, parse or import failure returns false, warning the user in GUI
        /// mode.
        /// </summary>
        protected override bool DoLoad(string fileName)
        {
            string errMessage = "The file is not a valid MelroLor project file";

            try
            {
                if (!SetProjectAsXml(File.ReadAllText(fileName)))
                {
                    if (UiHelper.IsGUIMode)
                        MetroMessage.Warning(errMessage, MessageBoxButtons.OK);
                    return false;
                }

                FileName = fileName;
                IsNew = false;
                IsDirty = false;
                IsExists = true;

                return true;
            }
            catch
            {
                if (UiHelper.IsGUIMode)
                    MetroMessage.Warning(errMessage, MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// Exceptions clear the document, but a false from ReadProjectDocument leaves the parsed
        /// content loaded.
        /// </summary>
        protected bool SetProjectAsXml(string value)
        {
            try
            {
                doc.LoadXml(value);
                return ReadProjectDocument(true);
            }
            catch
            {
                doc.RemoveAll();
                return false;
            }
        }

        /// <summary>
        /// Stamps the current product version and name before FillProjectDocument, so the saved
        /// file carries the version that UseCrypto2 checks on the next load. The root is written as
        /// indented UTF-16 with an XML declaration.
        /// </summary>
        protected override string GetProjectAsXml()
        {
            Version = ((IProductInfo)ProductInfo.Instance).Version.ToString();
            AppName = ((IProductInfo)ProductInfo.Instance).ProductName;

            FillProjectDocument();

            string xml;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlTextWriter writer = new XmlTextWriter(ms, Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                xe.WriteTo(writer);
                writer.Flush();
                writer.Close();

                xml = Encoding.Unicode.GetString(ms.ToArray());
            }

            int pos = xml.IndexOf("<?");
            // Anything before the declaration, such as a decoded byte-order mark, is cut; text
            // that starts with "<?" is returned unchanged.
            return pos == 0 ? xml : xml.Substring(pos);
        }

        #endregion // Overriden SelsaRen.Common.Misc.Project implementation

        #region internal implementation

        /// <summary>
        /// Empties the Load list of a fixed set of types so LoadObjectList can add back only the
        /// one it wants.
        /// </summary>
        private static void RemoveAllObjectTypesFromLoadList(IScripting scripting)
        {
            #region remove all object types from load list

            scripting.FormatProvider.Options.Load.Remove(SqlObjClass.Types);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)134217728L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)8589934592L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)536870912L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)67108864L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)262144L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)4096L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)524288L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)64L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)1073741824L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)65536L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)1L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)33554432L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)1048576L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)2097152L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)16L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)16777216L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)2147483648L);
            scripting.FormatProvider.Options.Load.Remove(SqlObjClass.Functions);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)8388608L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)128L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)16384L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)4194304L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)4294967296L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)131072L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)8L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)256L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)8192L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)4L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)32768L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)17179869184L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)17592186044416L);
            scripting.FormatProvider.Options.Load.Remove((SqlObjClass)8796093022208L);

            #endregion // remove all object types from load list
        }

        /// <summary>
        /// Adds the scripting objects of one type to the result. It skips the named built-in users
        /// and route, and skips system objects other than roles. The entry records the requested
        /// type, so Types gathered under Functions are stored as Functions. An object already in
        /// exists, matched by database, owner and name, is left out.
        /// </summary>
        private static void AddObjectToList(SqlObjClass type, ArrayList exists, ArrayList result, string dbname, Scripting scripting)
        {
            #region add object to list

            foreach (SqlObject so in scripting.Objects)
            {
                bool igrList = (so is SqlUser && so.Name == "guest") ||
                               (so is SqlUser && so.Name == "dbo") ||
                               (so is SqlUser && so.Name == "sys") ||
                               (so is Sql2005Route && so.Name == "AutoCreatedLocal");

                if (igrList)
                {
                    continue;
                }

                if (so.IsSystemObject && !(so is SqlRole))
                {
                    continue;
                }

                if (so.ObjectClass == type ||
                    (type == SqlObjClass.Functions && so.ObjectClass == SqlObjClass.Types))
                {
                    string owner = so.Owner;

                    // In this mode only schema-scoped objects keep an owner, their schema name or
                    // empty when the schema is null; every other branch gives an empty owner.
                    // Outside this mode the object's Owner is used.
                    if (scripting.IsSQL2005)
                    {
                        if (so is ISql2005SchemaScopedObject)
                        {
                            owner = (so as ISql2005SchemaScopedObject).Schema == null
                                        ? string.Empty
                                        : (so as ISql2005SchemaScopedObject).Schema.Name;
                        }
                        else if (so is ISql2005ServerScopedObject)
                        {
                            owner = string.Empty;
                        }
                        else if (so is Sql2005Schema)
                        {
                            owner = string.Empty;
                        }
                        else if (so is Sql2005PartitionFunction)
                        {
                            owner = string.Empty;
                        }
                        else if (so is Sql2005PartitionScheme)
                        {
                            owner = string.Empty;
                        }
                        else if (so is Sql2005Role)
                        {
                            owner = string.Empty;
                        }
                        else if (so is Sql2005User)
                        {
                            owner = string.Empty;
                        }
                        else
                        {
                            owner = string.Empty;
                        }
                    }

                    ObjInfo oi = new ObjInfo(type, dbname, owner, so.Name);
                    if (exists != null)
                    {
                        if (!FindObject(exists, oi))
                        {
                            result.Add(oi);
                        }
                    }
                    else
                    {
                        result.Add(oi);
                    }
                }
            }

            #endregion // add object to list
        }

        /// <summary>
        /// Linear scan comparing database, owner and name with StrUtilsEx.AreEqual; the type is not
        /// compared.
        /// </summary>
        private static bool FindObject(ArrayList lst, ObjInfo oi)
        {
            foreach (ObjInfo obj in lst)
            {
                if (StrUtilsEx.AreEqual(obj.DbName, oi.DbName) &&
                    StrUtilsEx.AreEqual(obj.Owner, oi.Owner) &&
                    StrUtilsEx.AreEqual(obj.Name, oi.Name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any listed database name matches the object's database under
        /// StrUtilsEx.AreEqual.
        /// </summary>
        private static bool ObjectInDbs(ArrayList lst, ObjInfo oi)
        {
            foreach (string dbname in lst)
            {
                if (StrUtilsEx.AreEqual(dbname, oi.DbName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decides how the stored password was encrypted, using the Version read from the document.
        /// An empty or unparsable version gives false. Example: "2008.1.5" gives false,
        /// "2008.2.0.0" gives true, because a set build of 0 ranks above the unset build of the
        /// threshold.
        /// </summary>
        private bool UseCrypto2()
        {
            try
            {
                Version ver = new Version(Version);

                if (ver >= new Version(2008, 2))
                {
                    return true;
                }
            }
            catch (SystemException)
            {
            }

            return false;
        }

        /// <summary>
        /// Resets the connection settings from a new CurrentSession, so anything absent from the
        /// file takes those values. It returns false when the section or its integratedsecurity
        /// attribute is missing, or when a SQL login has no user attribute; fields set before such
        /// a failure remain.
        /// </summary>
        private bool ImportDbConnection()
        {
            bool ret = true;
            XmlElement el = GetXmlElement(PROFILE_CONNECTION_PARAMS);
            m_database.DatabaseInfo.Clone(new SelsaRen.Common.Db.CurrentSession());

            if (el != null)
            {
                try
                {
                    XmlAttribute intSec = el.Attributes["integratedsecurity"];
                    XmlAttribute serv = el.Attributes["server"];
                    XmlAttribute db = el.Attributes["database"];

                    // Only "1" selects a trusted connection; any other value takes the login path,
                    // which requires a user attribute.
                    if (intSec.Value == "1")
                    {
                        m_database.DatabaseInfo.TrustedConnection = true;
                    }
                    else
                    {
                        XmlAttribute user = el.Attributes["user"];

                        m_database.DatabaseInfo.TrustedConnection = false;
                        m_database.DatabaseInfo.Login = user.Value;

                        XmlAttribute pwd = el.Attributes["pwd"];

                        // A missing pwd leaves the password from the session reset and
                        // StoreEncryptedPassword unchanged.
                        if (pwd != null)
                        {
                            m_database.DatabaseInfo.StoreEncryptedPassword = true;

                            try
                            {
                                if (UseCrypto2())
                                {
                                    m_database.DatabaseInfo.Password = Crypto2.Decrypt(pwd.Value);
                                }
                                else
                                {
                                    m_database.DatabaseInfo.Password = Crypto.Decrypt(pwd.Value);
                                }
                            }
                            catch (Exception)
                            {
                                // A password that fails to decrypt becomes empty, and the import
                                // still succeeds.
                                m_database.DatabaseInfo.Password = string.Empty;
                            }
                        }
                    }

                    if (serv != null)
                    {
                        m_database.DatabaseInfo.ServerName = serv.Value;
                    }

                    if (db != null)
                    {
                        m_database.DatabaseInfo.DatabaseName = db.Value;
                    }
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Replaces all attributes of the connection section. A trusted connection writes server,
        /// database and integratedsecurity "1"; a login also writes user, plus pwd only when
        /// StoreEncryptedPassword is set. Writing always uses Crypto2, while reading picks by
        /// version.
        /// </summary>
        private bool ExportDbConnection()
        {
            bool ret = true;
            XmlElement el = GetXmlElement(PROFILE_CONNECTION_PARAMS);
            if (el != null)
            {
                try
                {
                    el.Attributes.RemoveAll();

                    el.Attributes.Append(el.OwnerDocument.CreateAttribute("server"));
                    el.Attributes["server"].Value = StrUtils.XmlEncode(m_database.DatabaseInfo.ServerName);

                    el.Attributes.Append(el.OwnerDocument.CreateAttribute("database"));
                    el.Attributes["database"].Value = StrUtils.XmlEncode(m_database.DatabaseInfo.DatabaseName);

                    if (m_database.DatabaseInfo.TrustedConnection)
                    {
                        el.Attributes.Append(el.OwnerDocument.CreateAttribute("integratedsecurity"));
                        el.Attributes["integratedsecurity"].Value = StrUtils.XmlEncode("1");
                    }
                    else
                    {
                        el.Attributes.Append(el.OwnerDocument.CreateAttribute("integratedsecurity"));
                        el.Attributes["integratedsecurity"].Value = StrUtils.XmlEncode("0");

                        el.Attributes.Append(el.OwnerDocument.CreateAttribute("user"));
                        el.Attributes["user"].Value = StrUtils.XmlEncode(m_database.DatabaseInfo.Login);

                        if (m_database.DatabaseInfo.StoreEncryptedPassword)
                        {
                            el.Attributes.Append(el.OwnerDocument.CreateAttribute("pwd"));

                            el.Attributes["pwd"].Value = StrUtils.XmlEncode(Crypto2.Encrypt(m_database.DatabaseInfo.Password));
                        }
                    }
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// False when the options section is missing or ApplyXmlProfile throws; options applied
        /// before the exception stay.
        /// </summary>
        private bool ImportOptions()
        {
            bool ret = true;
            XmlElement el = GetXmlElement(PROFILE_OPTIONS_PARAMS);
            if (el != null)
            {
                try
                {
                    m_options.ApplyXmlProfile(el);
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Replaces the section's content with the options' exported XML; returns false when the
        /// section is missing or the XML cannot be set.
        /// </summary>
        private bool ExportOptions()
        {
            bool ret = true;
            XmlElement el = GetXmlElement(PROFILE_OPTIONS_PARAMS);

            if (el != null)
            {
                try
                {
                    el.InnerXml = m_options.ExportToXmlNode();
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        #endregion // internal implementation

        /// <summary>
        /// Backing field for Instance; it stays null until the first read or an explicit set.
        /// </summary>
        private static ScriptProject s_instance = null;
    }
}
