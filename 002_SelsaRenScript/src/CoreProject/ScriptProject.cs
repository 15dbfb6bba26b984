/*
 * Holds one scripting project in memory and moves it to and from an XML project document. The
 * in-memory part is the database connection settings, project options, object-type masks, per-type
 * object filters and replace patterns, and the database and object selection. Saving goes through
 * GetProjectAsXml, which calls FillProjectDocument to write the connection, options, filter and
 * selection sections plus two root attributes before serializing. Loading goes through DoLoad and
 * SetProjectAsXml, which parse the text and call ReadProjectDocument(true) for the connection,
 * options and filter. A later ReadProjectDocument(false) creates the ScriptCore model if needed
 * and imports the selections into it. A lazily created static Instance, with TempProject and
 * LastSavedProject, is shared across the application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Enums;
using static SelsaRen.Script.UI.Controls.AxSelectDbs;
using SelsaRen.Script.UI.Controls.Script;
using SelsaRen.Script.UI.Controls.SelectTables;

namespace SelsaRen.Script.CoreProject
{
  /// <summary>
  /// Document plumbing such as m_doc, xe, GetXmlElement, FileName and the IsNew, IsDirty and
  /// IsExists flags comes from the Project base, which calls the overrides below.
  /// </summary>
  internal class ScriptProject : Project
  {
    /// <summary>
    /// Sentinel for "never processed". DateProcessed and FillProjectDocument drop the Processed
    /// attribute when the date equals it, and ReadProjectDocument resets to it before parsing.
    /// </summary>
    private static readonly DateTime s_notProcessed = DateTime.MinValue;
    /// <summary>
    /// Section names passed to GetXmlElement; each names one child section of the project document
    /// (connection, options, filter, selections, patterns).
    /// </summary>
    public const string ObjectsPatterns = "ObjectPatterns";
    internal const string PROFILE_OPTIONS_PARAMS = "ProjectOptions";
    public const string PROFILE_FILTER_PARAMS = "ProjectFilter";
    private const string PROJECT_EXT = "axsc";
    private const string PROJECT_FILTER = "SelsaRen Script project file (*.axsc)|*.axsc";
    public const string PROFILE_CONNECTION_PARAMS = "ConnectionParameters";
    public const string PROFILE_SELECTION_STRUCTURE = "SelectionStructure";
    public const string PROFILE_SELECTION_DATA = "SelectionData";
    private const string PROFILE_SELECTION_FILE = "SelectionFile";
    /// <summary>
    /// Root attribute holding DateProcessed as a UTC string in the universal sortable "u" format.
    /// </summary>
    private const string PROCESSED = "Processed";
    /// <summary>
    /// Root attribute holding "1" or "0" for ExcludeSystemDb; ReadProjectDocument treats anything
    /// but "1" as false.
    /// </summary>
    private const string EXCLUDE_SYSTEM_DBS = "ExcludeSystemDb";
    internal const Int64 UNDEFINED_PROGRESS = -1;
    private static string lastSavedProject;
    private static ScriptProject tempProject;
    /// <summary>
    /// Defaults to true; when false, CheckConnection and DoLoad report failures only through their
    /// return values, without message boxes.
    /// </summary>
    private static bool isGuiMode = true;
    /// <summary>
    /// Backing field for Instance, created on the first read of Instance.
    /// </summary>
    private static ScriptProject s_instance;

    #region Fields

    /// <summary>
    /// Holds DatabaseShow items; FillProjectDocument appends an "sb" element to the structure
    /// selection for each checked one.
    /// </summary>
    private readonly ArrayList m_dbList = new ArrayList();
    /// <summary>
    /// Maps a SqlObjClass to an ArrayList of ObjInfo. ExportFilter writes it as "type" elements
    /// with "fo" children, and ImportFilter rebuilds it.
    /// </summary>
    private readonly Hashtable m_filterByObjs = new Hashtable();
    /// <summary>
    /// Starting mask of checked object types; ImportFilter replaces it from the CheckedTypes
    /// attribute and Clone copies it from another project.
    /// </summary>
    private SqlObjClass m_checkedTypes = (SqlObjClass)26408948593149L;

    private Database m_database = new Database();
    /// <summary>
    /// Stays at the sentinel until it is set or read back from the Processed attribute.
    /// </summary>
    private DateTime m_dateProcessed = s_notProcessed;
    private bool m_excludeSystemDb;
    private SqlObjClass m_filteredTypes;
    /// <summary>
    /// Set only by InitModel. It decides whether FillProjectDocument exports the model's selection
    /// or creates the model first, and whether ReadProjectDocument(false) must create the model.
    /// </summary>
    private bool m_isInitModel;
    private ScriptCore m_model;
    private ProjectOptions m_options = new ProjectOptions();
    /// <summary>
    /// Maps a SqlObjClass to a replace pattern string, exported as the "pt" attribute of the
    /// matching filter "type" element.
    /// </summary>
    private Hashtable m_patterns = new Hashtable();
    private string m_objectHeaderPath;
    private string m_objectFooterPath;
    private string m_scriptHeaderPath;
    private string m_scriptFooterPath;
    private string m_embedPreScriptPath;
    private string m_embedPostScriptPath;
    private string m_batchScriptLocation;

    #endregion Fields

    #region Constructors (1)

    public ScriptProject()
    {
    }

    #endregion Constructors

    #region Delegates and Events (4)

    // Delegates (2)

    internal delegate void DelegateOnStageStart(ProgressStage stage, Int64 countItems);

    internal delegate void DelegateOnUpdateProgress(string text);

    // Events (2)

    internal event DelegateOnStageStart OnStageStart;

    /// <summary>
    /// Both events are raised only through StageStart and UpdateProgress, which skip them when no
    /// handler is attached.
    /// </summary>
    internal event DelegateOnUpdateProgress OnUpdateProgress;

    #endregion Delegates and Events

    #region Properties

    /// <summary>
    /// Gets or sets the SQL script embedded pre script path
    /// </summary>
    public string EmbedPreScriptPath
    {
      get { return m_embedPreScriptPath; }
      set { m_embedPreScriptPath = value; }
    }

    /// <summary>
    /// Gets or sets the SQL script embedded post script path
    /// </summary>
    public string EmbedPostScriptPath
    {
      get { return m_embedPostScriptPath; }
      set { m_embedPostScriptPath = value; }
    }

    /// <summary>
    /// Gets or sets the SQL scriptfooter script path
    /// </summary>
    public string ScriptFooterPath
    {
      get { return m_scriptFooterPath; }
      set { m_scriptFooterPath = value; }
    }

    /// <summary>
    /// Gets or sets the SQL script header path
    /// </summary>
    public string ScriptHeaderPath
    {
      get { return m_scriptHeaderPath; }
      set { m_scriptHeaderPath = value; }
    }
    /// <summary>
    /// Gets or sets the SQL object header path
    /// </summary>
    public string ObjectHeaderPath
    {
      get { return m_objectHeaderPath; }
      set { m_objectHeaderPath = value; }
    }
    /// <summary>
    /// Gets or sets the SQL object footer path
    /// </summary>
    public string ObjectFooterPath
    {
      get { return m_objectFooterPath; }
      set { m_objectFooterPath = value; }
    }

    /// <summary>
    /// Gets or sets the batch script location
    /// </summary>
    public string BatchScriptLocation
    {
      get { return m_batchScriptLocation; }
      set { m_batchScriptLocation = value; }
    }

    public static ScriptProject Instance
    {
      get
      {
        // Setting Instance to null makes the next read create a fresh, empty project.
        if (s_instance == null)
          s_instance = new ScriptProject();

        return s_instance;
      }
      set { s_instance = value; }
    }

    public static bool IsGuiMode
    {
      get { return isGuiMode; }
      set { isGuiMode = value; }
    }

    public static string LastSavedProject
    {
      get { return lastSavedProject; }
      set { lastSavedProject = value; }
    }

    public static ScriptProject TempProject
    {
      get { return tempProject; }
      set { tempProject = value; }
    }

    public SortedList<string, string> CheckedDbs
    {
      get
      {
        SortedList<string, string> lst = new SortedList<string, string>();

        // Returns the model's CheckedDbs when a model exists; otherwise it returns a new empty
        // list on each call.
        if (m_model != null)
          lst = m_model.CheckedDbs;
        return lst;
      }
    }

    public SortedList CheckedDbsInFile
    {
      get
      {
        SortedList lst = new SortedList();

        // Reads names straight from the saved XML rather than the model. A missing section or
        // attribute throws, and the empty catch returns the names gathered before the failure.
        try
        {
          foreach (XmlNode childNode in GetXmlElement(PROFILE_SELECTION_STRUCTURE).ChildNodes)
          {
            // A structure child named "so" also adds the database named in the connection section.
            // Every structure child then adds its own nm value.
            if (childNode.Name == "so")
            {
              XmlAttribute dbName = GetXmlElement(PROFILE_CONNECTION_PARAMS).Attributes["database"];
              if (dbName != null)
              {
                // Keys and values are the same name, so a database listed twice collapses to one
                // entry.
                lst[dbName.Value] = dbName.Value;
              }
            }
            lst[childNode.Attributes["nm"].Value] = childNode.Attributes["nm"].Value;
          }

          // Children of the data selection add their names to the same list.
          foreach (XmlNode childNode in GetXmlElement(PROFILE_SELECTION_DATA).ChildNodes)
          {
            lst[childNode.Attributes["nm"].Value] = childNode.Attributes["nm"].Value;
          }
        }
        catch
        {
        }

        return lst;
      }
    }

    public SqlObjClass CheckedTypes
    {
      get { return m_checkedTypes; }
      set { m_checkedTypes = value; }
    }

    public override string CurrentExt
    {
      get { return PROJECT_EXT; }
    }

    public Database Database
    {
      get { return m_database; }
      set { m_database = value; }
    }

    /// <summary>
    /// Gets or sets the process date
    /// </summary>
    public DateTime DateProcessed
    {
      get { return m_dateProcessed; }
      set
      {
        // The setter writes straight through to the xe attribute, so the document matches without
        // a full FillProjectDocument. A local time is stored after ToUniversalTime, and setting
        // the sentinel removes the attribute. Unlike ExcludeSystemDb, this setter does not set
        // IsDirty.
        if (m_dateProcessed != value)
        {
          m_dateProcessed = value;

          if (m_dateProcessed != s_notProcessed)
          {
            xe.SetAttribute(PROCESSED, m_dateProcessed.ToUniversalTime().ToString("u"));
          }
          else
          {
            xe.RemoveAttribute(PROCESSED);
          }
        }
      }
    }

    public ArrayList DbList
    {
      get { return m_dbList; }
    }

    /// <summary>
    /// Gets or sets the value whether to exclude system databases
    /// </summary>
    public bool ExcludeSystemDb
    {
      get { return m_excludeSystemDb; }
      set
      {
        // Only a real change marks the project dirty. The root attribute itself is written later
        // by FillProjectDocument.
        if (m_excludeSystemDb != value)
        {
          m_excludeSystemDb = value;
          IsDirty = true;
        }
      }
    }

    public override string Filter
    {
      get { return PROJECT_FILTER; }
    }

    public Hashtable FilterByObjs
    {
      get { return m_filterByObjs; }
    }

    public SqlObjClass FilteredTypes
    {
      get { return m_filteredTypes; }
      set { m_filteredTypes = value; }
    }

    public ScriptCore Model
    {
      get { return m_model; }
      set { m_model = value; }
    }

    /// <summary>
    /// Gets the store and save replace patterns for programable objects.
    /// </summary>
    public XmlElement ObjectPatterns
    {
      get { return GetXmlElement(ObjectsPatterns); }
      // Copies only the children of value into the existing section; the section element and its
      // own attributes stay as they were.
      set { GetXmlElement(ObjectsPatterns).InnerXml = value.InnerXml; }
    }

    public ProjectOptions Options
    {
      get { return m_options; }
      set { m_options = value; }
    }

    public Hashtable Patterns
    {
      get { return m_patterns; }
      set { m_patterns = value; }
    }

    public override string ProjectFolder
    {
      get
      {
        // Falls back to the documents export path when no current directory is stored. The setter
        // writes to the application-wide options, so every project sees the new folder.
        if (ApplicationOptions.Instance.CurrentDir == string.Empty)
        {
          return Commons.MyDocumentsExportPath;
        }

        return ApplicationOptions.Instance.CurrentDir;
      }
      set { ApplicationOptions.Instance.CurrentDir = value; }
    }

    #endregion Properties

    #region Methods

    // Public Methods

    public bool CheckConnection()
    {
      // Opens and then closes a connection as a test. UnsupportedSqlServerException is rethrown to
      // the caller, and any other error returns false, shown in a message box only in GUI mode.
      // The finally block closes the connection on every path.
      try
      {
        m_database.Connect();
      }
      catch (UnsupportedSqlServerException ex)
      {
        throw ex;
      }
      catch (Exception ex)
      {
        if (IsGuiMode)
        {
          MetroMessage.Exception(this, ex);
        }
        return false;
      }
      finally
      {
        m_database.CloseConnection();
      }

      return true;
    }

    public void CheckProjectDocumentForUnload(string unloadDbs, ref bool checkStr, ref bool checkData,
                                              ref bool checkStrAll, ref bool checkDataAll)
    {
      // Asks ScriptCore whether the saved structure and data selections involve the given
      // databases and reports through the ref flags; the project itself is not changed.
      checkStr = ScriptCore.CheckSelectionForUnload(GetXmlElement(PROFILE_SELECTION_STRUCTURE), unloadDbs,
                                                    ref checkStrAll);
      checkData = ScriptCore.CheckSelectionForUnload(GetXmlElement(PROFILE_SELECTION_DATA), unloadDbs,
                                                     ref checkDataAll);
    }

    /// <summary>
    /// Clone project
    /// </summary>
    /// <param name="project">Project to clone</param>
    public void Clone(ScriptProject project)
    {
      // The document is reparsed from the source's XML text, so the two documents share no nodes.
      // A failed parse is ignored, and the rest of the state is still copied.
      try
      {
        if (!string.IsNullOrEmpty(project.m_doc.OuterXml))
        {
          m_doc.LoadXml(project.m_doc.OuterXml);
        }
      }
      catch
      {
      }

      m_database.DatabaseInfo.Clone(project.Database.DatabaseInfo);
      m_checkedTypes = project.m_checkedTypes;
      m_filteredTypes = project.m_filteredTypes;
      m_patterns.Clear();

      // The hashtables get fresh entries, but each ArrayList value in m_filterByObjs and each
      // DbList item is the same object the source project holds.
      foreach (DictionaryEntry entry in project.m_patterns)
      {
        m_patterns.Add(entry.Key, entry.Value);
      }

      m_filterByObjs.Clear();

      foreach (DictionaryEntry entry in project.m_filterByObjs)
      {
        m_filterByObjs.Add(entry.Key, entry.Value);
      }

      m_dbList.Clear();
      m_dbList.AddRange(project.DbList);
      // Options are copied through their own Clone. The file state flags are copied last, so the
      // clone reports the same saved, new and dirty state as its source.
      m_options = project.m_options.Clone();

      FileName = project.FileName;
      FileTypeName = project.FileTypeName;
      IsNew = project.IsNew;
      IsDirty = project.IsDirty;
      IsExists = project.IsExists;
      m_excludeSystemDb = project.ExcludeSystemDb;
    }

    public void Close()
    {
      // Resets the project to a new, clean, unsaved state and drops the model. The XML document,
      // connection, options and filters are left untouched.
      m_dbList.Clear();
      m_model = null;
      IsNew = true;
      IsDirty = false;
      IsExists = false;
    }

    public void ExportFilter(XmlElement el, bool treatSelection)
    {
      // A null element is ignored. Otherwise RemoveAll drops the old attributes and children, and
      // the element is rebuilt from scratch.
      if (el != null)
      {
        try
        {
          el.RemoveAll();
          el.Attributes.Append(el.OwnerDocument.CreateAttribute("CheckedTypes"));
          // Masks are stored as decimal Int64 strings; for example, a mask with bits 1 and 4 set
          // is written as "5". ImportFilter parses them back with Enum.Parse.
          el.Attributes["CheckedTypes"].Value = Convert.ToInt64(m_checkedTypes).ToString();
          el.Attributes.Append(el.OwnerDocument.CreateAttribute("FilteredTypes"));
          el.Attributes["FilteredTypes"].Value = Convert.ToInt64(m_filteredTypes).ToString();
          el.Attributes.Append(el.OwnerDocument.CreateAttribute("TreatSelection"));
          el.Attributes["TreatSelection"].Value = treatSelection.ToString();

          // Each key of m_filterByObjs becomes a "type" element with the enum name, its pattern or
          // an empty string, and one "fo" child per ObjInfo. A pattern whose type has no
          // m_filterByObjs entry is not written, and an exception leaves el partly built.
          foreach (SqlObjClass objType in m_filterByObjs.Keys)
          {
            XmlElement type = el.OwnerDocument.CreateElement("type");
            type.RemoveAll();
            type.Attributes.Append(type.OwnerDocument.CreateAttribute("nm"));
            type.Attributes["nm"].Value = objType.ToString();
            type.Attributes.Append(type.OwnerDocument.CreateAttribute("pt"));
            string str = m_patterns[objType] as string;
            type.Attributes["pt"].Value = (str ?? string.Empty);
            ArrayList objs = m_filterByObjs[objType] as ArrayList;

            if (objs != null)
            {
              foreach (ObjInfo objInfo in objs)
              {
                XmlElement obj = type.OwnerDocument.CreateElement("fo");
                objInfo.ExportToXml(obj);
                type.AppendChild(obj);
              }
            }

            el.AppendChild(type);
          }
        }
        catch
        {
        }
      }
    }

    public DialogResult PromtCancelEditing1()
    {
      DialogResult res = DialogResult.Cancel;
      // Asks only when the project already exists on disk; otherwise it returns Cancel without
      // showing a dialog.
      if (IsExists)
      {
        res = MetroMessage.Question(null, "Do you want to cancel project editing?", MessageBoxButtons.YesNo);
      }

      return res;
    }

    /// <summary>
    /// Prompt cancel editing.
    /// </summary>
    /// <returns>Dialog result</returns>
    public DialogResult PromtCancelEditing()
    {
      DialogResult res = DialogResult.Cancel;
      // Asks only for a new project; for any other project it returns Cancel without showing a
      // dialog.
      if (IsNew)
      {
        res = MetroMessage.Question(null, "Do you want to cancel project editing?", MessageBoxButtons.YesNo);
      }

      return res;
    }

    public override void FillProjectDocument()
    {
      // Brings every section of the document up to date from memory before serializing. The
      // results of the connection and options exports are not checked.
      ExportDbConnection();
      ExportOptions();
      ExportFilter(GetXmlElement(PROFILE_FILTER_PARAMS), m_options.TreatObjsLoad);

      // With no model yet, a model is created and the selection sections are left as they are.
      // Otherwise the model writes the structure, data and file selections.
      if (!m_isInitModel)
      {
        InitModel();
      }
      else
      {
        m_model.ExportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure);
        m_model.ExportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data);
        m_model.ExportFileSelection(GetXmlElement(PROFILE_SELECTION_FILE));
      }

      // Checked DbList entries are appended to the structure section as "sb" elements after the
      // model has written it, so the ch attribute is always "1".
      XmlElement elStruct = GetXmlElement(PROFILE_SELECTION_STRUCTURE);

      foreach (DatabaseShow database in m_dbList)
      {
        if (database.Checked)
        {
          XmlElement el = elStruct.OwnerDocument.CreateElement("sb");
          el.RemoveAll();
          el.Attributes.Append(el.OwnerDocument.CreateAttribute("nm"));
          el.Attributes["nm"].Value = database.Name;
          el.Attributes.Append(el.OwnerDocument.CreateAttribute("ch"));
          el.Attributes["ch"].Value = database.Checked ? "1" : "0";
          elStruct.AppendChild(el);
        }
      }

      // The date is written as UTC in the "u" format and removed when the project is unprocessed.
      if (m_dateProcessed != s_notProcessed)
      {
        xe.SetAttribute(PROCESSED, m_dateProcessed.ToUniversalTime().ToString("u"));
      }
      else
      {
        xe.RemoveAttribute(PROCESSED);
      }

      xe.SetAttribute(EXCLUDE_SYSTEM_DBS, (m_excludeSystemDb ? "1" : "0"));
    }

    public string GetDbsName(string separate)
    {
      // Joins the checked database names with separate, in the sorted order of CheckedDbs. For
      // example, databases A and B, with B renamed to C and ", " as separator, give "A, C". No
      // checked databases give an empty string.
      bool first = true;
      StringBuilder res = new StringBuilder();

      foreach(string db in CheckedDbs.Values)
      {
        axAlterDatabaseItem setting;
        // TryGetValue leaves setting null when the name has no mapping, so the original name is
        // kept.
        AxAlterDatabaseName.AlterDbNameMapper.TryGetValue(db, out setting);
        string name = db;
        if (setting != null)
        {
          // The alternative name is used only when Alter is set and AlterName is not empty.
          name = !setting.Alter || setting.AlterName == string.Empty ? name : setting.AlterName;
        }

        if (first)
        {
          first = false;
          res.Append(name);
        }
        else
        {
          res.AppendFormat("{0}{1}", separate, name);
        }
      }

      return res.ToString();
    }

    public void ImportFilter(XmlElement el)
    {
      // Reverses ExportFilter. A null element is ignored, and any failure outside the inner blocks
      // is swallowed.
      if (el != null)
      {
        try
        {
          try
          {
            // Enum.Parse accepts the decimal numbers written by ExportFilter. Patterns and object
            // filters are cleared only when both type masks parse.
            m_checkedTypes =
              (SqlObjClass)Enum.Parse(typeof (SqlObjClass), el.Attributes["CheckedTypes"].Value, true);
            m_filteredTypes =
              (SqlObjClass)Enum.Parse(typeof (SqlObjClass), el.Attributes["FilteredTypes"].Value, true);
            m_patterns.Clear();
            m_filterByObjs.Clear();
          }
          catch
          {
          }

          // A missing or unparsable TreatSelection attribute leaves TreatObjsLoad as it was.
          try
          {
            m_options.TreatObjsLoad = bool.Parse(el.Attributes["TreatSelection"].Value);
          }
          catch
          {
          }

          // Each type is parsed on its own, and a bad "type" element, or a bad "fo" child inside
          // it, drops only that type.
          foreach (XmlNode type in el.ChildNodes)
          {
            try
            {
              SqlObjClass objType = (SqlObjClass)
                Enum.Parse(typeof (SqlObjClass), type.Attributes["nm"].Value, true);
              // Entries are assigned by key, so a repeated "type" element replaces the earlier one
              // for the same class.
              m_patterns[objType] = type.Attributes["pt"].Value;
              ArrayList objs = new ArrayList();

              foreach (XmlNode obj in type.ChildNodes)
              {
                ObjInfo objInfo = new ObjInfo();
                objInfo.ImportFromXml(obj);
                // The type comes from the enclosing element, because ImportFromXml reads only the
                // ch, mc, db, ow and nm attributes.
                objInfo.Type = objType;
                objs.Add(objInfo);
              }

              m_filterByObjs[objType] = objs;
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

    public void InitModel()
    {
      // Creates a fresh ScriptCore over the shared Database and this project; any earlier model
      // and its selection are replaced.
      m_model = new ScriptCore(m_database, this);
      m_isInitModel = true;
    }

    public ArrayList LoadObjectList(ArrayList dbsList, SqlObjClass type, ArrayList exists)
    {
      // Builds the object list for one type across dbsList. Items of exists whose database is in
      // dbsList come first, in their original order, and new objects from each database follow in
      // list order.
      ArrayList result = new ArrayList();

      if (exists != null)
      {
        foreach (ObjInfo checkedItem in exists)
        {
          if (ObjectInDbs(dbsList, checkedItem))
          {
            result.Add(checkedItem);
          }
        }
      }

      // An exception while processing any database stops the loop and returns what was collected
      // so far.
      try
      {
        foreach (string checkedDbName in dbsList)
        {
          // The shared Database is pointed at each name in turn, so DatabaseName is left at the
          // last listed database afterwards.
          m_database.DatabaseInfo.DatabaseName = checkedDbName;

          // Connect and CloseConnection only test the settings. A failure is swallowed, and
          // Scripting is still initialized with the connection.
          try
          {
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
          // The load list is cleared of the classes named in RemoveAllObjectTypesFromLoadList and
          // given the requested type, so ReloadObjectsList fetches that class.
          RemoveAllObjectTypesFromLoadList(scripting);
          scripting.FormatProvider.Options.Load.Add(type);

          // A schema request also loads server roles, which AddObjectToList then accepts under the
          // schema type.
          if (type == SqlObjClass.sqlSchema)
          {
            scripting.FormatProvider.Options.Load.Add(SqlObjClass.sqlServerRole);
          }

          if (scripting.ReloadObjectsList())
          {
            AddObjectToList(type, exists, result, checkedDbName, scripting);
          }
        }
      }
      catch
      {
      }

      return result;
    }
    public DialogResult PromptSaveChanges()
    {
      return PromptSaveChanges(true);
    }

    /// <summary>
    /// Prompt save changes.
    /// </summary>
    public DialogResult PromptSaveChanges(bool showCancel)
    {
      // Returns No without asking when nothing has changed. The file name is quoted only for a
      // project that exists and is not new. For example, with FileTypeName "Project" and
      // FileNameOnly "Demo", the message is: Save changes to project "Demo"?
      DialogResult res = DialogResult.No;
      if (IsDirty)
      {
        string message = IsExists && !IsNew
                           ? " \"" + FileNameOnly + "\""
                           : string.Empty;
        res = MetroMessage.Question(null, string.Format("Save changes to {0}{1}?", FileTypeName.ToLower(), message),
                                     showCancel
                                       ? MessageBoxButtons.YesNoCancel
                                       : MessageBoxButtons.YesNo);
      }

      return res;
    }
    
    /// <summary>
    /// Works in two passes. With firstTime true it loads the connection and options, failing on
    /// either, then the filter, whose errors are swallowed. With false it creates the model if
    /// needed and imports the structure, data and file selections, failing when any import does.
    /// Both passes then reread ExcludeSystemDb and the Processed date.
    /// </summary>
    public override bool ReadProjectDocument(bool firstTime)
    {
      // Reset first, so a missing or unparsable Processed attribute leaves the project
      // unprocessed.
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

      m_excludeSystemDb = false;

      // Only the exact value "1" turns the flag on; any other value, or no attribute, leaves it
      // false.
      if (xe.HasAttribute(EXCLUDE_SYSTEM_DBS) && xe.GetAttribute(EXCLUDE_SYSTEM_DBS) == "1")
      {
        m_excludeSystemDb = true;
      }

      try
      {
        string saved = xe.GetAttribute(PROCESSED);
        if (!string.IsNullOrEmpty(saved))
        {
          // Parsed with the invariant culture. The trailing Z of the "u" format makes
          // DateTime.Parse return the value converted to local time.
          m_dateProcessed = DateTime.Parse(saved, CultureInfo.InvariantCulture);
        }
      }
      catch (SystemException)
      {
        ;
      }

      return true;
    }

    public void ReadProjectDocumentAfterLazyLoad()
    {
      // Passes the saved data selection to the model's ImportSelectionAfterLazyLoad; m_model must
      // already exist.
      m_model.ImportSelectionAfterLazyLoad(GetXmlElement(PROFILE_SELECTION_DATA));
    }

    public void ReadProjectDocumentForUnload(ArrayList unloadDbs)
    {
      // Passes the saved structure and data selections, together with the databases to unload, to
      // the model; m_model must already exist.
      m_model.ImportSelectionForUnload(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure, unloadDbs);
      m_model.ImportSelectionForUnload(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data, unloadDbs);
    }

    public bool SaveProjectAs()
    {
      // The suggested name follows the pattern Project_yyyyMMdd_HH-mm-ss, and the dialog opens in
      // ProjectFolder. A cancelled dialog or an empty result returns false.
      string border = DialogHelper.ShowSaveFileDialog(null, "Save project as", Filter,
                                                      "Project_" + DateTime.Now.ToString("yyyyMMdd") + "_" +
                                                      DateTime.Now.ToString("HH-mm-ss"), ProjectFolder);
      if (!string.IsNullOrEmpty(border))
      {
        // The .axsc extension is added if missing. The file name is then recorded on the shared
        // Instance, which need not be this object.
        border = CheckName(border);
        Save(border);
        ScriptProject.Instance.FileName = border;
        return true;
      }

      return false;
    }

    /// <summary>
    /// This function allow user to choose small amount of databases to script.
    /// </summary>
    /// <param name="checkedDbs">Conatin only checked databases.</param>
    public void UpdateDatabaseListInXml(IEnumerable<string> checkedDbs)
    {
      // Makes the structure selection match checkedDbs, and a null list leaves it untouched.
      // Children whose nm is not in the list are removed, and names already present are kept as
      // they are. Each remaining new name is appended as an "sb" element with ch "1". For example,
      // section A, B with list B, C keeps B, removes A and adds C.
      if (checkedDbs == null)
      {
        return;
      }

      List<string> checkList = new List<string>(checkedDbs);
      List<XmlNode> nodesToRemove = new List<XmlNode>();
      XmlElement selectedDbs = GetXmlElement(PROFILE_SELECTION_STRUCTURE);

      foreach (XmlNode db in selectedDbs.ChildNodes)
      {
        // Every child must have an nm attribute. Matching is exact and case-sensitive, and each
        // list entry is consumed by one node, so a second node with the same name is removed.
        string dbName = db.Attributes["nm"].Value;
        string foundDb = null;

        foreach (string checkedDb in checkList)
        {
          if (checkedDb == dbName)
          {
            foundDb = checkedDb;
            break;
          }
        }

        if (foundDb == null)
        {
          nodesToRemove.Add(db);
        }
        else
        {
          checkList.Remove(foundDb);
        }
      }

      // Removal waits until after the scan, so ChildNodes is not changed while it is being
      // enumerated.
      foreach (XmlNode node in nodesToRemove)
      {
        selectedDbs.RemoveChild(node);
      }

      foreach (string db in checkList)
      {
        XmlElement el = selectedDbs.OwnerDocument.CreateElement("sb");
        el.RemoveAll();
        el.Attributes.Append(el.OwnerDocument.CreateAttribute("nm"));
        el.Attributes["nm"].Value = db;
        el.Attributes.Append(el.OwnerDocument.CreateAttribute("ch"));
        el.Attributes["ch"].Value = "1";
        selectedDbs.AppendChild(el);
      }
    }

    public void UpdateVersion()
    {
      // For a saved project, rewrites only the version numbers in the file on disk. The file is
      // loaded into a separate project, its options are applied and given this project's build,
      // major and minor versions, and the file is written back formatted. This object's own
      // document is not touched, and any failure is ignored.
      if (!IsNew)
      {
        ScriptProject project = new ScriptProject();

        try
        {
          project.m_doc.LoadXml(File.ReadAllText(FileName));

          XmlElement options = project.GetXmlElement(PROFILE_OPTIONS_PARAMS);

          if (options != null)
          {
            project.m_options.ApplyXmlProfile(options);
            project.m_options.BuildVersion = m_options.BuildVersion;
            project.m_options.MajorVersion = m_options.MajorVersion;
            project.m_options.MinorVersion = m_options.MinorVersion;
            options.InnerXml = project.m_options.ExportToXmlNode();
            Commons.WriteFileUnicodeString(FileName, StrUtils.GetFormattedXml(project.m_doc));
          }
        }
        catch
        {
        }

        project = null;
      }
    }

    // Internal Methods (4)

    internal void RestoreSelectionToModel(ScriptCore anotherModel)
    {
      // Lets another ScriptCore read the saved structure and data selections. The third argument
      // is false here, where ReadProjectDocument passes true.
      if (anotherModel != null)
      {
        anotherModel.ImportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure, false);
        anotherModel.ImportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data, false);
      }
    }

    internal void SaveSelectionFromModel(ScriptCore anotherModel)
    {
      // Writes another model's structure and data selections into this document; the file
      // selection that FillProjectDocument exports is not written.
      if (anotherModel != null)
      {
        anotherModel.ExportSelection(GetXmlElement(PROFILE_SELECTION_STRUCTURE), Mode.Structure);
        anotherModel.ExportSelection(GetXmlElement(PROFILE_SELECTION_DATA), Mode.Data);
      }
    }

    internal void StageStart(ProgressStage stage, Int64 countItems)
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

    // Protected Methods (3)

    protected override bool DoLoad(string fileName)
    {
      // A text that fails to parse, or fails the first ReadProjectDocument pass, returns false
      // with a warning in GUI mode. A file read error returns false silently.
      string msg = "The file is not a valid SelsaRen Script project file";

      try
      {
        if (!SetProjectAsXml(File.ReadAllText(fileName)))
        {
          if (IsGuiMode)
          {
            MetroMessage.Warning(this, msg, MessageBoxButtons.OK);
          }
          return false;
        }
        // On success the project is marked as existing, saved and clean.
        FileName = fileName;
        IsNew = false;
        IsDirty = false;
        IsExists = true;
        return true;
      }
      catch
      {
        return false;
      }
    }

    protected override string GetProjectAsXml()
    {
      // Stamps the product version and name, refreshes every section through FillProjectDocument,
      // then serializes the xe element as indented UTF-16 text.
      Version = ProductInfo.Instance.Version.ToString();
      AppName = ProductInfo.Instance.ProductName;
      FillProjectDocument();
      string str;

      using (MemoryStream memory = new MemoryStream())
      {
        XmlTextWriter output = new XmlTextWriter(memory, Encoding.Unicode);
        output.Formatting = Formatting.Indented;
        output.WriteStartDocument();
        xe.WriteTo(output);
        output.Flush();
        output.Close();
        str = Encoding.Unicode.GetString(memory.ToArray());
      }

      // Anything before the first "<?" is dropped, so the returned text starts at the XML
      // declaration that WriteStartDocument wrote.
      int firstXmlCharacter = str.IndexOf("<?");

      return firstXmlCharacter == 0 ? str : str.Substring(firstXmlCharacter);
    }

    protected bool SetProjectAsXml(string value)
    {
      // Any parse or read exception empties the document and returns false. A false result from
      // ReadProjectDocument leaves the parsed document in place.
      try
      {
        m_doc.LoadXml(value);
        return ReadProjectDocument(true);
      }
      catch
      {
        m_doc.RemoveAll();
        return false;
      }
    }

    // Private Methods

    private static void AddObjectToList(SqlObjClass type, ArrayList exists, ArrayList result, string dbname,
                                        Scripting scripting)
    {
      // Turns loaded objects into ObjInfo entries for one type. System objects are skipped, except
      // roles. The guest, dbo and sys users and the AutoCreatedLocal route are always skipped.
      string owner;

      foreach (SqlObject obj in scripting.Objects)
      {
        if ((!obj.IsSystemObject) || (obj is SqlRole))
        {
          if ((obj is SqlUser && obj.Name == "guest") ||
              (obj is SqlUser && obj.Name == "dbo") ||
              (obj is SqlUser && obj.Name == "sys") ||
              (obj is Sql2005Route && obj.Name == "AutoCreatedLocal"))
          {
            continue;
          }

          // A schema request also accepts server-role objects, by comparing the class values as
          // longs.
          if (obj.ObjectClass == type
              || type == SqlObjClass.sqlSchema && (long)obj.ObjectClass == (long)SqlObjClass.sqlServerRole)
          {
            owner = obj.Owner;

            // When IsSQL2005 is true, owner is the schema name for schema-scoped objects and empty
            // for every other kind. Otherwise obj.Owner is kept.
            if (scripting.IsSQL2005)
            {
              if (obj is ISql2005SchemaScopedObject)
              {
                // A schema-scoped object whose Schema is null gets an empty owner.
                owner = (obj as ISql2005SchemaScopedObject).Schema == null
                          ? string.Empty
                          : (obj as ISql2005SchemaScopedObject).Schema.Name;
              }
              else if (obj is ISql2005ServerScopedObject)
              {
                owner = string.Empty;
              }
              else if (obj is Sql2005Schema)
              {
                owner = string.Empty;
              }
              else if (obj is Sql2005PartitionFunction)
              {
                owner = string.Empty;
              }
              else if (obj is Sql2005PartitionScheme)
              {
                owner = string.Empty;
              }
              else if (obj is Sql2005Role)
              {
                owner = string.Empty;
              }
              else if (obj is Sql2005User)
              {
                owner = string.Empty;
              }
              else
              {
                owner = string.Empty;
              }
            }

            // The stored type is the requested one, so server roles found for a schema request are
            // recorded under sqlSchema.
            ObjInfo objInfo = new ObjInfo(type, dbname, owner, obj.Name);

            // Objects matching an entry in exists by database, owner and name are left out,
            // because those entries are already in result.
            if (exists != null)
            {
              if (!FindObject(exists, objInfo))
                result.Add(objInfo);
            }
            else
            {
              result.Add(objInfo);
            }
          }
        }
      }
    }

    private static bool FindObject(ArrayList lst, ObjInfo oi)
    {
      // Compares database, owner and name through StrUtilsEx.AreEqual; the type is not compared.
      foreach (ObjInfo objInfo in lst)
      {
        if (StrUtilsEx.AreEqual(objInfo.DbName, oi.DbName) &&
            StrUtilsEx.AreEqual(objInfo.Owner, oi.Owner) &&
            StrUtilsEx.AreEqual(objInfo.Name, oi.Name))
        {
          return true;
        }
      }

      return false;
    }

    private static bool ObjectInDbs(ArrayList lst, ObjInfo oi)
    {
      // Every element of lst must be a string, or the cast throws.
      foreach (object dbName in lst)
      {
        if (StrUtilsEx.AreEqual((string)dbName, oi.DbName))
        {
          return true;
        }
      }

      return false;
    }

    private static void RemoveAllObjectTypesFromLoadList(IScripting scripting)
    {
      // Removes a fixed set of classes from the load list, so the caller can add back the one it
      // needs; classes not named here stay.
      scripting.FormatProvider.Options.Load.Remove(SqlObjClass.sqlServerRole);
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
      scripting.FormatProvider.Options.Load.Remove(SqlObjClass.sqlSchema);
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
    }

    private string CheckName(string fname)
    {
      // For example, "proj" becomes "proj.axsc", while any name that already ends in "axsc" is
      // returned unchanged.
      if (!fname.EndsWith(PROJECT_EXT))
      {
        fname += ".axsc";
      }

      return fname;
    }

    private bool ExportDbConnection()
    {
      // Rewrites the connection section's attributes, always server and database, with values
      // passed through StrUtils.XmlEncode. Returns false when the section is missing or writing
      // throws.
      bool res = true;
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

          // A trusted connection stores only integratedsecurity "1". Otherwise it stores "0", the
          // user name and, only when StoreEncryptedPassword is set, the encrypted password.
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
              el.Attributes["pwd"].Value = StrUtils.XmlEncode(Crypto.Encrypt(m_database.DatabaseInfo.Password));
            }
          }
        }
        catch
        {
          res = false;
        }
      }
      else
      {
        res = false;
      }

      return res;
    }

    private bool ExportOptions()
    {
      bool res = true;
      // Replaces the options section's children with the XML text from ProjectOptions; returns
      // false when the section is missing or the text fails to parse.
      XmlElement el = GetXmlElement(PROFILE_OPTIONS_PARAMS);

      if (el != null)
      {
        try
        {
          el.InnerXml = m_options.ExportToXmlNode();
        }
        catch
        {
          res = false;
        }
      }
      else
      {
        res = false;
      }

      return res;
    }

    private bool ImportDbConnection()
    {
      bool res = true;
      XmlElement el = GetXmlElement(PROFILE_CONNECTION_PARAMS);
      // Starts from the settings of a new CurrentSession, then overrides them from the connection
      // section. Returns false when the section is missing.
      m_database.DatabaseInfo.Clone(new CurrentSession());

      if (el != null)
      {
        try
        {
          XmlAttribute integSec = el.Attributes["integratedsecurity"];
          XmlAttribute srv = el.Attributes["server"];
          XmlAttribute db = el.Attributes["database"];

          // A missing integratedsecurity attribute, or a missing user when it is not "1", throws
          // and gives false, with the settings applied so far kept.
          if (integSec.Value == "1")
          {
            m_database.DatabaseInfo.TrustedConnection = true;
          }
          else
          {
            m_database.DatabaseInfo.TrustedConnection = false;

            XmlAttribute usr = el.Attributes["user"];
            m_database.DatabaseInfo.Login = usr.Value;

            XmlAttribute pwd = el.Attributes["pwd"];
            // A stored pwd turns on StoreEncryptedPassword. A password that fails to decrypt
            // becomes empty instead of failing the load.
            if (pwd != null)
            {
              m_database.DatabaseInfo.StoreEncryptedPassword = true;

              try
              {
                if (UseCrypto2())
                {
                  m_database.DatabaseInfo.Password = Crypto.Decrypt(pwd.Value);
                }
                else
                {
                  m_database.DatabaseInfo.Password = Crypto.Decrypt(pwd.Value);
                }
              }
              catch (Exception)
              {
                m_database.DatabaseInfo.Password = string.Empty;
              }
            }
          }

          // Server and database are applied only when their attributes are present; otherwise the
          // session values stay.
          if (srv != null)
          {
            m_database.DatabaseInfo.ServerName = srv.Value;
          }

          if (db != null)
          {
            m_database.DatabaseInfo.DatabaseName = db.Value;
          }
        }
        catch
        {
          res = false;
        }
      }
      else
      {
        res = false;
      }

      return res;
    }

    private bool ImportOptions()
    {
      bool res = true;
      // Applies the options section onto the existing options object; returns false when the
      // section is missing or applying it throws.
      XmlElement el = GetXmlElement(PROFILE_OPTIONS_PARAMS);

      if (el != null)
      {
        try
        {
          m_options.ApplyXmlProfile(el);
        }
        catch
        {
          res = false;
        }
      }
      else
      {
        res = false;
      }

      return res;
    }

    private bool UseCrypto2()
    {
      try
      {
        // Compares the project's Version string with 2008.2. For example, "2008.1.5" gives false
        // and "2008.2" gives true. A null or malformed version makes the Version constructor throw
        // and counts as older.
        return new Version(Version) >= new Version(2008, 2);
      }
      catch (SystemException)
      {
        ;
      }

      return false;
    }
    public DBName[] GetDatabasesList(bool showSystemDatabases, SelsaRen.Common.Db.Database database)
    {
      // Lists databases from master.dbo.sysdatabases, sorted by name, with their compatibility
      // levels. With showSystemDatabases false, master, msdb, tempdb and model are excluded.
      string selectStmt;
      if (database.IsSQLAzure)
      {
        if(showSystemDatabases)
        {
          selectStmt = "select [name], [cmptlevel] from master.dbo.sysdatabases order by [name]";
        }
        else
        {
          selectStmt = "select [name], [cmptlevel] from master.dbo.sysdatabases where [name] not in ('master', 'msdb', 'tempdb', 'model') order by [name]";
        }
      }
      else
      {
        // Outside Azure, only databases the login can access are listed, or all of them for a
        // sysadmin.
        if (showSystemDatabases)
        {
          selectStmt =
            "select [name], [cmptlevel] from master.dbo.sysdatabases where (is_srvrolemember('sysadmin')=1 or has_dbaccess([name])=1) order by [name]";
        }
        else
        {
          selectStmt =
            "select [name], [cmptlevel] from master.dbo.sysdatabases where (is_srvrolemember('sysadmin')=1 or has_dbaccess([name])=1) and [name] not in ('master', 'msdb', 'tempdb', 'model') order by [name]";
        }
      }
      

      ArrayList dbNames = new ArrayList();
      SqlDataReader reader = null;

      // The reader is closed even when reading fails; errors propagate to the caller.
      try
      {
        reader = (SqlDataReader)database.ExecuteReader(selectStmt);

        while (reader.Read())
        {
          // cmptlevel is read as a byte and widened to int.
          DBName dbName = new DBName(reader.GetString(0), reader.GetByte(1));
          dbNames.Add(dbName);
        }
      }
      finally
      {
        if (reader != null)
        {
          reader.Close();
        }
      }

      return (DBName[]) dbNames.ToArray(typeof (DBName));
    }
    #endregion Methods

    #region Nested Classes (2)

    /// <summary>
    /// One object entry in a filter: type, database, owner and name, plus Checked and Matched flags
    /// that are both true for a new instance. ExportToXml and ImportFromXml round-trip every field
    /// except the type, which the enclosing "type" element carries.
    /// </summary>
    public class ObjInfo : IGridData
    {
      #region Fields

      private string m_dbName;
      private string m_name;
      private string m_owner;
      private SqlObjClass m_type;

      private bool m_check = true;
      private bool m_matched = true;

      #endregion Fields

      #region Constructors (2)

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

      #endregion Constructors

      #region Properties

      public bool Checked
      {
        get { return m_check; }
        set { m_check = value; }
      }

      public string DbName
      {
        get { return m_dbName; }
        set { m_dbName = value; }
      }

      public string Identifier
      {
        // Formats the value as [type].[owner].[name]; for example, a schema named sales with an
        // empty owner gives [sqlSchema].[].[sales]. The database is not part of it.
        get { return string.Format("[{0}].[{1}].[{2}]", this.m_type, this.m_owner, this.m_name); }
      }

      public bool Matched
      {
        get { return m_matched; }
        set { m_matched = value; }
      }

      public string Name
      {
        get { return m_name; }
        set { m_name = value; }
      }

      public string Owner
      {
        get { return m_owner; }
        set { m_owner = value; }
      }

      public string OwnerForDisplay
      {
        // Shows the owner only for the classes IsSchemaScoped lists, and an empty string for all
        // others.
        get { return IsSchemaScoped(m_type) ? m_owner : string.Empty; }
      }

      public SqlObjClass Type
      {
        get { return m_type; }
        set { m_type = value; }
      }

      #endregion Properties

      #region Methods

      // Public Methods (2)

      public void ExportToXml(XmlNode rootElement)
      {
        // Clears the node's children and attributes, then writes db, ch, mc, nm and ow, with the
        // flags as "1" or "0".
        rootElement.RemoveAll();
        rootElement.Attributes.RemoveAll();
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

      public void ImportFromXml(XmlNode rootElement)
      {
        // Each of the five attributes must exist or the lookup throws. Only exactly "1" counts as
        // true.
        Checked = rootElement.Attributes["ch"].Value == "1";
        Matched = rootElement.Attributes["mc"].Value == "1";
        DbName = rootElement.Attributes["db"].Value;
        Owner = rootElement.Attributes["ow"].Value;
        Name = rootElement.Attributes["nm"].Value;
      }

      // Internal Methods (1)

      internal static bool IsSchemaScoped(SqlObjClass objectClass)
      {
        // Returns true for a fixed set of class values and false for all others.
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

      #endregion Methods
    }


    /// <summary>
    /// Name and compatibility level of one database, as GetDatabasesList returns them. ToString
    /// returns the name, so lists display it directly.
    /// </summary>
    public struct DBName
    {
      public DBName(string name, int cmptlevel)
      {
        Name = name;
        CmptLevel = cmptlevel;
      }

      public int CmptLevel
      {
        get;
        set;
      }

      public string Name
      {
        get;
        set;
      }

      public override string ToString()
      {
        return Name;
      }
    }
    #endregion
  }
}
