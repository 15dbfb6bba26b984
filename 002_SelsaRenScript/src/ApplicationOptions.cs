/*
 * Keeps the application-wide settings in one shared object and stores it as XML in Options.xml.
 * The first read of Instance or GetCurrent calls Load, which deserializes the current file and
 * copies recent files over from a previous-version file. LoadExtensions then adds the built-in
 * type extensions. Most properties are plain get/set pairs that XmlSerializer reads and writes;
 * some enum settings are stored through int twins, and their typed forms are ignored. Save writes
 * the shared instance through a temporary file and then raises TelemetryOptionsChanged. Static
 * helpers look up custom key/value options and build optionally bracketed owner.name strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SelsaRen.Common.Editor;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SC;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.ReactiveTelemetry;

namespace SelsaRen.Script
{
    [Serializable]
    public class ApplicationOptions : IEditorOptions, ITelemetryOptions
    {
        /// <summary>
        /// The constructor sets this to true, so the setting stays on whenever it is missing from
        /// Options.xml.
        /// </summary>
        public bool TelemetryOn { get; set; }

        /// <summary>
        /// Location of the current settings file; Load reads it and Save writes it.
        /// </summary>
        private static readonly string s_optionsFilePath = Commons.LocalAppDataPath + @"\Options.xml";
        /// <summary>
        /// Settings file in the older location. Load reads only its recent-file list from it, then
        /// deletes it.
        /// </summary>
        static readonly string s_optionsFilePathPreviousVersion = Commons.LocalAppDataTempPath + @"\Options.xml";

        /// <summary>
        /// Shared instance filled lazily by Instance and GetCurrent. ResetDefaults replaces it, and
        /// so can the Instance setter.
        /// </summary>
        private static ApplicationOptions s_instance = null;
        const string LAST_SAVED_PROJECT_ELEMENT = "LastSavedProject";
        /// <summary>
        /// Created once in the constructor and never reassigned; the MapDbTypeToFileName setter
        /// copies into this object instead of replacing it.
        /// </summary>
        private readonly DbTypeToFileNameMap m_mapDbTypeToFileName;
        string m_selectedFolder;

        /// <summary>
        /// XmlSerializer also runs this constructor, so these values and all field initializers
        /// become the defaults for anything the file omits.
        /// </summary>
        public ApplicationOptions()
        {
            m_mapDbTypeToFileName = new DbTypeToFileNameMap(TypeExtension.GetSupprortedTypes());
            TelemetryOn = true;
        }


        /// <summary>
        /// Raised from Save's finally block, so it fires after every save attempt, including one
        /// that failed.
        /// </summary>
        public event Action TelemetryOptionsChanged;

        /// <summary>
        /// Getting this delegates to GetCurrent, which runs the load from disk when no instance
        /// exists yet. Setting it replaces the shared object without loading anything.
        /// </summary>
        public static ApplicationOptions Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = GetCurrent;
                return s_instance;
            }
            set => s_instance = value;
        }

        /// <summary>
        /// Passes the project-level default options through as an XML string, so they are saved
        /// inside this file. Setting null resets them to the export of a newly constructed
        /// ProjectOptions.
        /// </summary>
        public string DefaultOptions
        {
            get { return SelsaRen.Script.CoreProject.ProjectOptions.DefaultOptions.ExportToXmlNode(); }
            set
            {
                if (value != null)
                    SelsaRen.Script.CoreProject.ProjectOptions.DefaultOptions.ImportFromXml(value);
                else
                    SelsaRen.Script.CoreProject.ProjectOptions.DefaultOptions.ImportFromXml(new SelsaRen.Script.CoreProject.ProjectOptions().ExportToXmlNode());
            }
        }

        private string m_lastSavedPathForBatch = Commons.MyDocumentsExportPath;
        private readonly List<string> m_recentFolders = new List<string>();
        private RecentFileList m_recentFiles = new RecentFileList();
        private FilterMode m_generate = FilterMode.all;
        private FilterMode m_dataGenerate = FilterMode.table | FilterMode.view;
        private ArrayList m_customOptions = new ArrayList();
        private ArrayList m_typeExtensions = new ArrayList();
        private string m_otherEditor = AxEditors.DefaultOtherEditorString;
        private string m_otherEditorArgs = AxEditors.DefaultOtherEditorArgsString;
        private bool m_groupByDatabase = true;
        private bool m_groupByType = true;
        private string m_extPropertyEditorConnectionParameters;
        private SelsaRen.Common.Editor.EditorType m_editorType;
        private bool m_ownerQualification;
        private bool m_promptWizardClose;

        private StartupActionType m_startupAction;

        private string m_author;
        private string m_company;
        private string m_legal;
        private bool m_isAuthor;
        private bool m_isLegal;
        private bool m_isComments;
        private bool m_isHeader;
        private bool m_isDateAndTime;
        private bool m_isCommentsPrint;

        private bool m_packageCopyComFile;
        private bool m_packageCopyDatFile;
        private bool m_packageCopyManifestFile;

        private SelsaRen.Common.Scripting.ScriptCompatibilityLevel m_compLevel;
        private bool m_useSpecificDbCompLevel;
        private string m_objectFilterItems;

        private SelsaRen.Common.SC.ScConnectionInfo[] m_recentScConnections;

        public string ColorSchemeName { get; set; } = "Blue";

        public string ObjectFilterItems
        {
            get => m_objectFilterItems;
            set => m_objectFilterItems = value;
        }

        public string LastSavedPathForBatch
        {
            get => m_lastSavedPathForBatch;
            set => m_lastSavedPathForBatch = value;
        }

        /// <summary>
        /// The getter returns a new array each time, so changing that array does not change the
        /// stored list. The setter clears the list first, and null leaves it empty.
        /// </summary>
        public string[] RecentFolders
        {
            get => m_recentFolders.ToArray();
            set
            {
                m_recentFolders.Clear();
                if ((value != null))
                    m_recentFolders.AddRange(value);
            }
        }

        /// <summary>
        /// Each entry is written as a CustomOption element whose key and value are attributes.
        /// </summary>
        [XmlArray("CustomOptions")]
        [XmlArrayItem("CustomOption", typeof(CustomOption))]
        public ArrayList CustomOptions
        {
            get => m_customOptions;
            set => m_customOptions = value;
        }

        /// <summary>
        /// Reading this property also cleans the list: any entry whose Type is ServerDdlTrigger is
        /// removed. Such an entry therefore never reaches callers or the saved file.
        /// </summary>
        [XmlArray("TypeExtensions")]
        [XmlArrayItem("TypeExtension", typeof(TypeExtension))]
        public ArrayList TypeExtensions
        {
            get
            {
                // Only the first matching entry is removed on each read. A second match would
                // survive until the next read.
                TypeExtension nonDdlTriggerOption = m_typeExtensions.OfType<TypeExtension>().ToList().FirstOrDefault((c) => c.Type == SqlObjClass.ServerDdlTrigger);
                if (nonDdlTriggerOption != null && m_typeExtensions.Contains(nonDdlTriggerOption))
                    m_typeExtensions.Remove(nonDdlTriggerOption);
                return m_typeExtensions;
            }
            set => m_typeExtensions = value;
        }

        public string CurrentDir
        {
            get => m_currentDir;
            set => m_currentDir = value;
        }


        public bool OwnerQualification
        {
            get => m_ownerQualification;
            set => m_ownerQualification = value;
        }


        public bool PromptWizardClose
        {
            get => m_promptWizardClose;
            set => m_promptWizardClose = value;
        }


        public bool PromptAppClose
        {
            get => m_promptAppClose;
            set => m_promptAppClose = value;
        }


        public bool PromptNewOpenProject
        {
            get => m_promptNewOpenProject;
            set => m_promptNewOpenProject = value;
        }


        /// <summary>
        /// Defaults to 7 through its field initializer.
        /// </summary>
        public int RecentCount
        {
            get => m_recentCount;
            set => m_recentCount = value;
        }


        public StartupActionType StartupAction
        {
            get => m_startupAction;
            set => m_startupAction = value;
        }


        public bool AutoSelectTable
        {
            get => m_autoSelectTable;
            set => m_autoSelectTable = value;
        }


        public bool PackageCopyDatFile
        {
            get => m_packageCopyDatFile;
            set => m_packageCopyDatFile = value;
        }


        public bool PackageCopyManifestFile
        {
            get => m_packageCopyManifestFile;
            set => m_packageCopyManifestFile = value;
        }


        public bool PackageCopyComFile
        {
            get => m_packageCopyComFile;
            set => m_packageCopyComFile = value;
        }


        public string PackageAuthor
        {
            get => m_packageAuthor;
            set => m_packageAuthor = value;
        }


        public string PackageCopyright
        {
            get => m_packageCopyright;
            set => m_packageCopyright = value;
        }


        public string PackageComment
        {
            get => m_packageComment;
            set => m_packageComment = value;
        }


        public string PackageAppName
        {
            get => m_packageAppName;
            set => m_packageAppName = value;
        }


        public string PackageLegal
        {
            get => m_packageLegal;
            set => m_packageLegal = value;
        }


        public string Author
        {
            get => m_author;
            set => m_author = value;
        }

        public bool IsHeader
        {
            get => m_isHeader;
            set => m_isHeader = value;
        }

        public bool IsAuthor
        {
            get => m_isAuthor;
            set => m_isAuthor = value;
        }

        public bool IsLegal
        {
            get => m_isLegal;
            set => m_isLegal = value;
        }

        public bool IsComments
        {
            get => m_isComments;
            set => m_isComments = value;
        }

        public bool IsCommentsPrint
        {
            get => m_isCommentsPrint;
            set => m_isCommentsPrint = value;
        }

        public bool IsDateAndTime
        {
            get => m_isDateAndTime;
            set => m_isDateAndTime = value;
        }

        public string Company
        {
            get => m_company;
            set => m_company = value;
        }


        public string Legal
        {
            get => m_legal;
            set => m_legal = value;
        }


        public string Custom1
        {
            get => m_custom1;
            set => m_custom1 = value;
        }


        public string Custom2
        {
            get => m_custom2;
            set => m_custom2 = value;
        }


        public string Custom3
        {
            get => m_custom3;
            set => m_custom3 = value;
        }


        public RecentFileList RecentFiles
        {
            get => m_recentFiles;
            set => m_recentFiles = value;
        }

        public string ExtPropertyEditorConnectionParameters
        {
            get => m_extPropertyEditorConnectionParameters;
            set => m_extPropertyEditorConnectionParameters = value;
        }

        public bool GroupByDatabase
        {
            get => m_groupByDatabase;
            set => m_groupByDatabase = value;
        }

        /// <summary>
        /// The name of the current editor enum value, for example the string form of m_editorType.
        /// </summary>
        public string EditorName => m_editorType.ToString();

        public bool GroupByType
        {
            get => m_groupByType;
            set => m_groupByType = value;
        }

        public string OtherEditorString
        {
            get => m_otherEditor;
            set => m_otherEditor = value;
        }

        public string OtherEditorArguments
        {
            get => m_otherEditorArgs;
            set => m_otherEditorArgs = value;
        }

        /// <summary>
        /// The int form of the editor type, which is what gets serialized. Any int is cast to
        /// EditorType without a range check.
        /// </summary>
        public int Editor { get => (int)m_editorType; set => m_editorType = (SelsaRen.Common.Editor.EditorType)value; }

        /// <summary>
        /// Typed view of the same field as Editor, kept out of the XML so the value is not stored
        /// twice.
        /// </summary>
        [XmlIgnore]
        public SelsaRen.Common.Editor.EditorType CurrentEditorType { get => m_editorType; set => m_editorType = value; }

        [CoreProject.Options("ScriptFolderName")]
        public string ScriptFolderName { get => m_scriptFolderName; set => m_scriptFolderName = value; }

        public string OutputDirScriptFolder
        { get => m_outputDirScriptFolder; set => m_outputDirScriptFolder = value; }

        [CoreProject.Options("FilenameTemplateSingle")]
        public string FilenameTemplateSingle { get; set; } = "Script_%Date%_%Time%";

        /// <summary>
        /// Two templates are stored, one for database sources and one for every other source. The
        /// current ScriptProject's SourceType decides which one is read or written, including while
        /// the options are serialized or deserialized. With a database source, for example, the
        /// getter returns "Package_%Date%_%Time%" by default; otherwise it returns "Scripts
        /// Installer".
        /// </summary>
        [CoreProject.Options("PackagenameTemplate")]
        public string PackagenameTemplate
        {
            get => CoreProject.ScriptProject.Instance.Options.SourceType == UI.ScriptSourceType.Database ? m_packagenameTemplate : m_packagenameFileTemplate;
            set
            {
                if (CoreProject.ScriptProject.Instance.Options.SourceType == UI.ScriptSourceType.Database)
                    m_packagenameTemplate = value;
                else
                    m_packagenameFileTemplate = value;
            }
        }

        public string OutputDirSqlScript { get => m_outputDirSqlScript; set => m_outputDirSqlScript = value; }

        public bool UseDefaultDbCompLevel { get => m_useDefaultDbCompLevel; set => m_useDefaultDbCompLevel = value; }

        public ScriptCompatibilityLevel DbCompLevel { get => m_compLevel; set => m_compLevel = value; }

        public bool UseSpecificDbCompLevel { get => m_useSpecificDbCompLevel; set => m_useSpecificDbCompLevel = value; }

        /// <summary>
        /// Filter and DataFilter are the serialized int forms of the FilterMode flag fields.
        /// Generate and DataGenerate, which are marked XmlIgnore, give typed access to the same
        /// fields.
        /// </summary>
        public int Filter { get => (int)m_generate; set => m_generate = (FilterMode)value; }

        public int DataFilter { get => (int)m_dataGenerate; set => m_dataGenerate = (FilterMode)value; }

        [XmlIgnore]
        public SelsaRen.Script.Enums.FilterMode Generate
        {
            get => m_generate;
            set => m_generate = value;
        }

        [XmlIgnore]
        public FilterMode DataGenerate
        {
            get => m_dataGenerate;
            set => m_dataGenerate = value;
        }

        public string SelectedFolder
        {
            get => m_selectedFolder;
            set => m_selectedFolder = value;
        }

        /// <summary>
        /// The setter never swaps the object. Null resets the existing map; any other value is
        /// copied into it with InitFrom.
        /// </summary>
        public DbTypeToFileNameMap MapDbTypeToFileName
        {
            get => m_mapDbTypeToFileName;
            set
            {
                if (value == null)
                    m_mapDbTypeToFileName.Reset();
                else
                    m_mapDbTypeToFileName.InitFrom(value);
            }
        }

        public string PathToSaveLargeScript
        {
            get => m_pathToSaveLargeScript;
            set => m_pathToSaveLargeScript = value;
        }

        public string AppToShowLargeScript
        {
            get => m_appToShowLargeScript;
            set => m_appToShowLargeScript = value;
        }

        public bool IsSaveLargeScript
        {
            get => m_isSaveLargeScript;
            set => m_isSaveLargeScript = value;
        }


        public ScConnectionInfo[] RecentScConnections
        {
            get => m_recentScConnections;
            set => m_recentScConnections = value;
        }

        public string RestoredDirectoryEXE { get => m_sfdRestoredDirEXE; set => m_sfdRestoredDirEXE = value; }

        public string RestoredDirectoryNET { get => m_sfdRestoredDirNET; set => m_sfdRestoredDirNET = value; }

        public string ExeInstallerName { get => m_exeInstallerName; set => m_exeInstallerName = value; }

        public string CSharpSolutionName { get => m_cSharpName; set => m_cSharpName = value; }

        /// <summary>
        /// Loads the settings from disk only on first use. It then appends the built-in type
        /// extensions to whatever list was deserialized.
        /// </summary>
        static internal ApplicationOptions GetCurrent
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = ApplicationOptions.Load();
                    // Reading TypeExtensions here also removes any ServerDdlTrigger entry before
                    // the built-in entries are added.
                    s_instance.LoadExtensions(s_instance.TypeExtensions);
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Field defaults declared here also apply to values missing from the file, because
        /// XmlSerializer constructs the object before it assigns any elements.
        /// </summary>
        private bool m_autoSelectTable = true;
        private string m_currentDir = string.Empty;
        private int m_recentCount = 7;
        private bool m_promptAppClose = true;
        private bool m_promptNewOpenProject = true;
        private string m_workfile = string.Empty;
        private string m_revision = string.Empty;
        private string m_changeLog = string.Empty;
        private string m_custom1 = string.Empty;
        private string m_custom2 = string.Empty;
        private string m_custom3 = string.Empty;
        private string m_packageAuthor = string.Empty;
        private string m_packageAppName = string.Empty;
        private string m_packageCopyright = string.Empty;
        private string m_packageComment = string.Empty;
        private string m_packageLegal = string.Empty;

        internal static void ApplyProfile(string fileName)
        {
            var xd = new XmlDocument();
            xd.Load(fileName);
        }

        /// <summary>
        /// Writes the shared instance to Options.xml. Access and I/O failures are shown to the user
        /// in a message box and are not rethrown; other exceptions propagate once the finally block
        /// has run.
        /// </summary>
        internal void Save()
        {
            FileStream fs = null;
            try
            {
                // The options are written to a temporary file first, so the previous contents stay
                // in place until the write has finished.
                fs = new FileStream(s_optionsFilePath + ".tmp", FileMode.Create);
                var xs = new XmlSerializer(typeof(ApplicationOptions));
                var xtw = new XmlTextWriter(fs, Encoding.Unicode);
                xtw.Formatting = Formatting.Indented;
                // The object written is GetCurrent, not necessarily this object, so saving from an
                // instance that is no longer shared writes the shared one.
                xs.Serialize(xtw, GetCurrent);
                xtw.Close();
                // The overwrite step runs only after the writer has closed; if serialization
                // fails, the existing Options.xml is left untouched.
                File.Copy(s_optionsFilePath + ".tmp", s_optionsFilePath, true);
                File.Delete(s_optionsFilePath + ".tmp");
            }
            catch (UnauthorizedAccessException ex)
            {
                MetroMessage.Exception(MainForm.Instance, ex);
            }
            catch (IOException ex)
            {
                MetroMessage.Exception(MainForm.Instance, ex);
            }
            finally
            {
                // Closing the stream here covers the case where an exception skipped xtw.Close.
                if (null != fs)
                    fs.Close();

                TelemetryOptionsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Scans the shared instance's custom options in order and returns the value of the first
        /// entry whose key matches exactly. It returns defaultValue when no entry matches.
        /// </summary>
        internal static string GetCustomOption(string key, string defaultValue)
        {
            string temp = defaultValue;
            foreach (CustomOption option in GetCurrent.CustomOptions)
            {
                if (option.Key == key)
                {
                    temp = option.Value;
                    break;
                }
            }
            return temp;
        }

        /// <summary>
        /// Works like GetCustomOption but converts the matched value to bool. The default is used
        /// only when no key matches.
        /// </summary>
        internal static bool GetCustomOptionBool(string key, bool defaultValue)
        {
            bool temp = defaultValue;
            foreach (CustomOption option in GetCurrent.CustomOptions)
            {
                if (option.Key == key)
                {
                    // Parsing is culture-invariant and ignores case, so "True" and "false" both
                    // work. A null value gives false, and any other text throws FormatException.
                    temp = Convert.ToBoolean(option.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
            return temp;
        }

        /// <summary>
        /// Builds an owner.name string. With qualify set, both parts are always bracketed: owner
        /// "dbo" and name "T" give "[dbo].[T]", and an empty owner gives "[T]". Without qualify,
        /// "dbo" is dropped and only names containing special characters are bracketed: ("sales",
        /// "My Table") gives "sales.[My Table]", and ("dbo", "T") gives "T".
        /// </summary>
        internal static string GetQualifyName(string owner, string name, bool qualify)
        {
            StringBuilder sb = new StringBuilder();
            if (qualify)
            {
                if (CoreProject.StrUtilsEx.HasLength(owner))
                    sb.AppendFormat(@"[{0}].", owner);
                sb.AppendFormat(@"[{0}]", name);
            }
            else
            {
                // The owner prefix is left out when StrUtilsEx.AreEqual judges it equal to "dbo"
                // or when it has no length.
                if (CoreProject.StrUtilsEx.HasLength(owner) && !CoreProject.StrUtilsEx.AreEqual(owner, @"dbo"))
                    sb.AppendFormat(HasSpecChar(owner) ? @"[{0}]." : @"{0}.", owner);
                sb.AppendFormat(HasSpecChar(name) ? @"[{0}]" : @"{0}", name);
            }
            return sb.ToString();
        }

        /// <summary>
        /// True if str contains a space, a bracket, a quote, a backslash or any of ~ ! * , . ( ).
        /// str must not be null.
        /// </summary>
        internal static bool HasSpecChar(string str)
        {
            return str.IndexOfAny("~!*,.()'\"[]\\ ".ToCharArray()) >= 0;
        }

        /// <summary>
        /// Replaces the shared instance with a fresh default one. Only this object's custom options
        /// are kept, and the built-in type extensions are added again. Callers still holding the
        /// old object keep its values, and nothing is written to disk until Save.
        /// </summary>
        internal void ResetDefaults()
        {
            s_instance = new ApplicationOptions();
            // This assigns the same ArrayList, so the old and new instances share one
            // custom-option list.
            s_instance.CustomOptions = CustomOptions;
            s_instance.LoadExtensions(s_instance.TypeExtensions);
        }

        internal void SetRecentFolders(IEnumerable<string> folders)
        {
            m_recentFolders.Clear();
            m_recentFolders.AddRange(folders);
        }

        /// <summary>
        /// A key/value pair stored as two XML attributes. XmlSerializer needs the parameterless
        /// constructor to rebuild it.
        /// </summary>
        [Serializable]
        public class CustomOption
        {
            private string m_key;
            private string m_val;

            public CustomOption()
            {
            }

            public CustomOption(string key, string val)
            {
                m_key = key;
                m_val = val;
            }

            [XmlAttribute("key")]
            public string Key { get => m_key; set => m_key = value; }

            [XmlAttribute("value")]
            public string Value { get => m_val; set => m_val = value; }
        }

        /// <summary>
        /// Updates the value of the first entry with a matching key, or appends a new entry if none
        /// matches, so this method never adds a duplicate key. The value is stored as
        /// val.ToString(); a bool is stored as "True" or "False", which GetCustomOptionBool can
        /// read back. A null val throws.
        /// </summary>
        internal void SetCustomOption(string key, object val)
        {
            bool isSet = false;
            foreach (CustomOption option in m_customOptions)
            {
                if (option.Key == key)
                {
                    option.Value = val.ToString();
                    isSet = true;
                    break;
                }
            }
            if (!isSet)
                m_customOptions.Add(new CustomOption(key, val.ToString()));
        }

        /// <summary>
        /// Removes only the first entry with a matching key; nothing happens when the key is
        /// absent.
        /// </summary>
        internal void RemoveCustomOption(string key)
        {
            bool foundItem = false;
            CustomOption itemFound = null;
            foreach (CustomOption option in m_customOptions)
            {
                if (option.Key == key)
                {
                    foundItem = true;
                    itemFound = option;
                    break;
                }
            }
            if (foundItem)
            {
                m_customOptions.Remove(itemFound);
            }
        }

        /// <summary>
        /// Adds ext only if ArrayList.Contains, which uses TypeExtension's Equals, finds no equal
        /// entry already in the list.
        /// </summary>
        private static void SafeAddExt(TypeExtension ext, ArrayList typeExtensions)
        {
            if (!typeExtensions.Contains(ext))
                typeExtensions.Add(ext);
        }

        /// <summary>
        /// Replaces options with the deserialized object. If XmlSerializer reports invalid content
        /// with InvalidOperationException, the file is deleted and options keeps the object it had
        /// on entry.
        /// </summary>
        private static void DeserializeOptioons(string path, ref ApplicationOptions options)
        {
            XmlSerializer xs = null;
            XmlTextReader xtr = new XmlTextReader(path);
            // With no resolver set, the reader does not fetch external resources that the file
            // refers to.
            xtr.XmlResolver = null;
            try
            {
                xs = new XmlSerializer(typeof(ApplicationOptions));
                options = (ApplicationOptions)xs.Deserialize(xtr);
                xtr.Close();
            }
            catch (InvalidOperationException)
            {
                // The reader is closed before the delete because an open reader still holds the
                // file.
                xtr.Close();
                File.Delete(path);
            }
        }

        /// <summary>
        /// Starts from two default objects. The previous-version file fills options, and only its
        /// recent files are used. The current file fills newOptions, which is returned. For
        /// example, if the old file lists two recent files and Options.xml is absent, the result
        /// has default settings plus those two file paths.
        /// </summary>
        public static ApplicationOptions Load()
        {
            ApplicationOptions options = new ApplicationOptions();
            ApplicationOptions newOptions = new ApplicationOptions();
            // The previous-version file is deleted after it is read, so this migration happens at
            // most once.
            if (File.Exists(s_optionsFilePathPreviousVersion))
            {
                DeserializeOptioons(s_optionsFilePathPreviousVersion, ref options);
                File.Delete(s_optionsFilePathPreviousVersion);
            }
            if (File.Exists(s_optionsFilePath))
                DeserializeOptioons(s_optionsFilePath, ref newOptions);
            // Each old entry is added by path to the current file's list.
            if (options.RecentFiles != null && options.RecentFiles.Count > 0)
            {
                foreach (RecentFile rf in options.RecentFiles)
                    newOptions.RecentFiles.Add(rf.FilePath);
            }
            return newOptions;
        }

        /// <summary>
        /// Adds each built-in extension from m_extensions that the given list does not already
        /// contain. This keeps entries loaded from the file while making sure every built-in type
        /// has an entry.
        /// </summary>
        private void LoadExtensions(ArrayList typeExtensions)
        {
            foreach (TypeExtension te in m_extensions)
                SafeAddExt(te, typeExtensions);
        }

        /// <summary>
        /// Default settings for large scripts: the save path is script.sql under the UI's default
        /// path, saving is on, and no viewer application is set.
        /// </summary>
        private string m_pathToSaveLargeScript = Path.Combine(SelsaRen.Script.UI.Constants.DefaultPath, "script.sql");
        private string m_appToShowLargeScript = string.Empty;
        private bool m_isSaveLargeScript = true;

        private string m_sfdRestoredDirEXE = "";
        private string m_sfdRestoredDirNET = "";
        private string m_exeInstallerName = "";
        private string m_cSharpName = "";
        private string m_scriptFolderName = "";

        private string m_outputDirSqlScript = string.Empty;

        private string m_outputDirScriptFolder = string.Empty;

        /// <summary>
        /// Default package-name templates for the two source kinds that PackagenameTemplate
        /// switches between.
        /// </summary>
        private string m_packagenameTemplate = "Package_%Date%_%Time%";
        private string m_packagenameFileTemplate = "Scripts Installer";
        private bool m_useDefaultDbCompLevel = true;

        /// <summary>
        /// Built-in type extensions. Each entry pairs an object class with a number, an image, a
        /// display name and a three-letter file extension, and each one is added to TypeExtensions
        /// whenever no equal entry exists there.
        /// </summary>
        private TypeExtension[] m_extensions = new TypeExtension[]
        {
            new TypeExtension(1, SqlObjClass.Assembly, ObjectTypeImageHelper.Assembly, "Assembly", "asm"),
            new TypeExtension(3, SqlObjClass.Contract, ObjectTypeImageHelper.Contract, "Contract", "cnt"),
            new TypeExtension(4, SqlObjClass.Credential, ObjectTypeImageHelper.Credential, "Credential", "crd"),
            new TypeExtension(5, SqlObjClass.DataType, ObjectTypeImageHelper.DataType, "User defined data type", "dtt"),
            new TypeExtension(6, SqlObjClass.DdlTrigger, ObjectTypeImageHelper.DdlTrigger, "DDL trigger", "ddl"),
            new TypeExtension(7, SqlObjClass.Default, ObjectTypeImageHelper.Default, "Default", "dft"),
            new TypeExtension(8, SqlObjClass.EventNotification, ObjectTypeImageHelper.EventNotification, "Event notification", "evn"),
            new TypeExtension(9, SqlObjClass.FulltextCatalog, ObjectTypeImageHelper.FulltextCatalog, "Fulltext catalog", "ftc"),
            new TypeExtension(10, SqlObjClass.FulltextStopList, ObjectTypeImageHelper.FulltextStopList, "Fulltext stoplist", "fts"),
            new TypeExtension(11, SqlObjClass.Function, ObjectTypeImageHelper.Function, "Function", "fnc"),
            new TypeExtension(12, SqlObjClass.MessageType, ObjectTypeImageHelper.MessageType, "Message type", "msg"),
            new TypeExtension(13, SqlObjClass.PartitionFunction, ObjectTypeImageHelper.PartitionFunction, "Partition function", "pfn"),
            new TypeExtension(14, SqlObjClass.PartitionScheme, ObjectTypeImageHelper.PartitionScheme, "Partition scheme", "psc"),
            new TypeExtension(15, SqlObjClass.Procedure, ObjectTypeImageHelper.Procedure, "Stored procedure", "prc"),
            new TypeExtension(16, SqlObjClass.Queue, ObjectTypeImageHelper.Queue, "Queue", "que"),
            new TypeExtension(17, SqlObjClass.RemoteServiceBinding, ObjectTypeImageHelper.RemoteServiceBinding, "Remote service binding", "rsb"),
            new TypeExtension(18, SqlObjClass.Role, ObjectTypeImageHelper.Role, "Role", "rol"),
            new TypeExtension(19, SqlObjClass.Route, ObjectTypeImageHelper.Route, "Route", "rot"),
            new TypeExtension(20, SqlObjClass.Rule, ObjectTypeImageHelper.Rule, "Rule", "rul"),
            new TypeExtension(21, SqlObjClass.Schema, ObjectTypeImageHelper.Schema, "Schema", "sch"),
            new TypeExtension(22, SqlObjClass.Service, ObjectTypeImageHelper.Service, "Service", "srv"),
            new TypeExtension(23, SqlObjClass.Synonym, ObjectTypeImageHelper.Synonym, "Synonym", "syn"),
            new TypeExtension(24, SqlObjClass.Table, ObjectTypeImageHelper.Table, "Table", "tbl"),
            new TypeExtension(25, SqlObjClass.Trigger, ObjectTypeImageHelper.Trigger, "Trigger", "trg"),
            new TypeExtension(26, SqlObjClass.User, ObjectTypeImageHelper.User, "User", "usr"),
            new TypeExtension(27, SqlObjClass.View, ObjectTypeImageHelper.View, "View", "viw"),
            new TypeExtension(28, SqlObjClass.XmlSchemaCollection, ObjectTypeImageHelper.XmlSchemaCollection, "XML schema collection", "xsc"),
            new TypeExtension(29, SqlObjClass.SearchPropertyList, ObjectTypeImageHelper.SearchPropertyList, "Search property list", "spl"),
            new TypeExtension(30, SqlObjClass.Sequence, ObjectTypeImageHelper.Sequence, "Sequence", "seq")
        };
    }
}
