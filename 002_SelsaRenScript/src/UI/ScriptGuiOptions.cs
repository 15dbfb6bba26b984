using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelsaRen.Common.Editor;
using SelsaRen.Common.Logging;
using SelsaRen.Common.SC;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// Application GUI options
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class GuiOptions : IEditorOptions, IUpdaterOptions, INotifyPropertyChanged, IThemeOptions
    {
        #region Constant declarations

        private const int CURRENT_VERSION = 2;

        /// <summary>
        /// Default hatch pattern of the content of an empty cell in a grid control
        /// </summary>
        private const HatchStyle DEFAULT_EMPTY_CELL_PATTERN = HatchStyle.BackwardDiagonal;
        #endregion

        #region Variable declarations

        /// <summary>
        /// Selected data and schema synchronization script output type
        /// </summary>
        private string m_outputType = "SQL script";

        /// <summary>
        /// File encoding type
        /// </summary>
        private string m_encoding = "Unicode";

        /// <summary>
        /// Project folder
        /// </summary>
        private string m_projectFolder = Commons.MyDocumentsPath;
        
        /// <summary>
        /// Script editor type
        /// </summary>
        private EditorType m_scriptEditor;
        
        /// <summary>
        ///  Other editor's arguments
        /// </summary>
        private string m_otherEditorArguments;
        
        /// <summary>
        /// Other editor type
        /// </summary>
        private string m_otherEditorString;

        /// <summary>
        /// Stores the latest action type on the project's "destination"
        /// </summary>
        private AxProjectActions.ActionTypes m_projectAction;

        /// <summary>
        /// Stores the latest action selected folder on the project's "destination"
        /// </summary>
        private string m_selectedFolder = null;
        
        /// <summary>
        /// Store recent project files
        /// </summary>
        private RecentFileList m_recentProjects;

        /// <summary>
        /// [NonSerialized] affects only runtime serialization of this [Serializable] class.
        /// XmlSerializer ignores it and still writes the public Theme property.
        /// </summary>
        [NonSerialized] private string m_theme;

        /// <summary>
        /// SetDefaults does not reset this, so "Blue" comes only from this initializer.
        /// </summary>
        private string m_colorSchemeName = "Blue";

        /// <summary>
        /// Stores last schema source and destination objects selection information
        /// </summary>
        private string m_lastCoreOptions;

        /// <summary>
        /// Stores last data synchronization objects selection 
        /// </summary>
        private string m_dataLoadingObjectTypes;

        /// <summary>
        /// Stores last data synchronization objects patterns (Filters tab)
        /// </summary>
        private string m_lastObjectPatterns;

        /// <summary>
        /// Stores last data synchronization objects selection
        /// </summary>
        private string m_lastDataObjectSelection;

        /// <summary>
        /// Stores last table and view data synchronization objects selection
        /// </summary>
        private string m_lastObjectSelection;

        /// <summary>
        /// Store last used script path in AdditionalObjectsSelectionControl
        /// </summary>
        private string m_lastUsedScriptPath;

        /// <summary>
        /// Number of recent files shown in WelcomeForm
        /// </summary>
        private int m_recentFilesShownCount = 7;
        
        /// <summary>
        /// Db1 server location string
        /// </summary>
        private string m_lastDbInfo1 = string.Empty;

        /// <summary>
        /// Db2 server location string
        /// </summary>
        private string m_lastDbInfo2 = string.Empty;

        /// <summary>
        /// Defines path to csv file in 'Export' dialog
        /// </summary>
        private string m_csvReportPath = Commons.MyDocumentsExportPath;

        /// <summary>
        /// Defines path to excel file in 'Export' dialog
        /// </summary>
        private string m_excelReportPath = Commons.MyDocumentsExportPath;

        /// <summary>
        /// Defines default script file name
        /// </summary>
        private string m_defaultScriptFile = "Synchronize.sql";

        /// <summary>
        /// Defines default script directory
        /// </summary>
        private string m_defaultScriptDirectory = Commons.MyDocumentsExportPath;

        /// <summary>
        /// Defines default package directory
        /// </summary>
        private string m_defaultPackageDirectory = Commons.MyDocumentsExportPath;

        /// <summary>
        /// Defines default export directory
        /// </summary>
        private string m_defaultExportDirectory = Commons.MyDocumentsExportPath;
        
        /// <summary>
        /// Define where sys database is shown in the treelist, true - at the end, false - not shown
        /// </summary>
        private bool m_showSystemDatabase;

        /// <summary>
        /// Action taken at application start
        /// </summary>
        private StartupActionType m_startupAction = StartupActionType.ShowWizard;

        /// <summary>
        /// Select the last opened tab
        /// </summary>
        private LastTab m_lastOpenTab = LastTab.DataSources;

        /// <summary>
        /// Path where will be saved the script if size is larger than specified in options
        /// </summary>
        private string m_pathToSaveLargeScript = Path.Combine(Commons.MyDocumentsPath, "Synchronize.sql");

        /// <summary>
        /// Defines the app to show the file, due to its large size, if any is defined
        /// </summary>
        private string m_appToShowLargeScript = string.Empty;

        /// <summary>
        /// The list object is never replaced; the setters only clear and refill it.
        /// </summary>
        private readonly List<string> m_recentFolders = new List<string>();

        /// <summary>
        /// Indicates whether a large script is saved
        /// </summary>
        private bool m_isSaveLargeScript = true;

        /// <summary>
        /// Script execution warning message box enabled=true, disabled=false
        /// </summary>
        private bool m_showWarningDialog = true;

        /// <summary>
        /// Indicates whether to ask to save the script project on application close
        /// </summary>
        private bool m_askSaveProjectOnAppClose;

        /// <summary>
        /// Indicates whether to ask to save the script project on wizard close
        /// </summary>
        private bool m_askSaveProjectOnWizardClose;

        /// <summary>
        /// Indicates to ask whether script project is saved to file or not before open project from file
        /// </summary>
        private bool m_askSaveProjectOnNewOpenProject;

        /// <summary>
        /// Hatch pattern of the content of an empty cell in grid controls
        /// </summary>
        private HatchStyle m_emptyCellPattern = DEFAULT_EMPTY_CELL_PATTERN;
        
        /// <summary>
        /// Indicates if the advanced options should be shown in the main form's options tab
        /// </summary>
        private bool m_showAdvancedOptions = false;
        
        private readonly HighlightStyle m_sourceColumns = new HighlightStyle(Color.Empty, Color.Aquamarine);

        private readonly HighlightStyle m_destinationColumns = new HighlightStyle(Color.Empty, Color.PeachPuff);

        private readonly HighlightStyle m_identicalCells = new HighlightStyle(Color.Gray, Color.Empty);

        private readonly HighlightStyle m_nonIdenticalCells = new HighlightStyle(Color.Empty, Color.Thistle);

        private string m_lastShownEditionInfoVersion = string.Empty;

        private string m_lastUsedExportSCFolder = Commons.MyDocumentsPath;

        /// <summary>
        /// Own application data cache.
        /// </summary>
        private string m_dataCacheLocation = string.Empty;

        /// <summary>
        /// Defines the last program window position and size
        /// </summary>
        private Layouts m_layout = new Layouts();

        private static GuiOptions s_instance;

        private static string s_myDefaultOptionsStatic;

        #endregion

        /// <summary>
        /// Raised after the options have been saved
        /// </summary>
        public static EventHandler OptionsChanged;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public GuiOptions()
        {
            BackupSelectionPath = Commons.MyDocumentsPath;
            MapDbTypeToFileName = new DbTypeToFileNameMap();
            // Runs on every load as well, because XmlSerializer creates the object through this
            // constructor. These values hold only when the file has no matching element.
            m_exportTemplateMapper = GetDefaultTemplateMapper();
        }

        #region Properties

        private Dictionary<string, string> m_exportTemplateMapper;
        
        /// <summary>
        /// Internal and a Dictionary, so XmlSerializer skips it. Its value comes from the
        /// constructor on every load, and changes made at runtime are not kept across restarts.
        /// </summary>
        internal Dictionary<string, string> ExportTemplateMapper
        {
            get { return m_exportTemplateMapper; }
            set { m_exportTemplateMapper = value; }
        }

        internal string OutputType
        {
            get { return m_outputType; }
            set { m_outputType = value; }
        }

        public LastTab LastOpenTab
        {
            get { return m_lastOpenTab; }
            set
            {
                m_lastOpenTab = value;
                RaisePropertyChanged(nameof(LastOpenTab));
            }
        }

        public StartupActionType StartupAction
        {
            get { return m_startupAction; }
            set
            {
                m_startupAction = value;
                RaisePropertyChanged(nameof(StartupAction));
            }
        }

        public Layouts Layouts
        {
            get { return m_layout; }
            set { m_layout = value; }
        }

        public static GuiOptions Instance
        {
            // Load returns a defaulted instance when the file cannot be read, so the warning is
            // shown once and s_instance is set.
            get { return s_instance ?? (s_instance = Load()); }
            set { s_instance = value; }
        }

        /// <summary>
        /// Reading this loads Instance on first use. An empty DataCacheLocation falls back to the
        /// local application data temp folder.
        /// </summary>
        public static string TempPath
        {
            get
            {
                if (!string.IsNullOrEmpty(Instance.DataCacheLocation))
                    return Instance.DataCacheLocation;
                return Commons.LocalAppDataTempPath;
            }
        }

        /// <summary>
        /// Auto-property that starts false; only SetDefaults turns it on.
        /// </summary>
        public bool CheckForUpdatesAtStartup { get; set; }

        public string DataCacheLocation
        {
            get { return m_dataCacheLocation; }
            set { m_dataCacheLocation = value; }
        }

        /// <summary>
        /// Number of recent files shown in WelcomeForm
        /// </summary>
        public int RecentFilesShownCount
        {
            get { return m_recentFilesShownCount; }
            set { m_recentFilesShownCount = value; }
        }

        /// <summary>
        /// Static, so XmlSerializer does not write it; the value is held by
        /// ScriptProject.LastSavedProject.
        /// </summary>
        public static string LastSavedProject { get { return ScriptProject.LastSavedProject; } set { ScriptProject.LastSavedProject = value; } }

        public string LastUsedExportSCFolder { get { return m_lastUsedExportSCFolder; } set { m_lastUsedExportSCFolder = value; } }

        private string m_myDefaultOptions;

        /// <summary>
        /// The setter stores the value in both the instance field and the static field, but the
        /// getter reads only the instance field.
        /// </summary>
        public string MyDefaultOptionsStatic { get { return m_myDefaultOptions; } set { s_myDefaultOptionsStatic = m_myDefaultOptions = value; } }

        /// <summary>
        /// Gets script editor type
        /// </summary>
        public string EditorName
        {
            // Returns the enum member name, for example "SelsaRenText" or "Other".
            get { return m_scriptEditor.ToString(); }
        }
        
        /// <summary>
        /// Gets or sets file encoding type
        /// </summary>
        public string Encoding
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }

        /// <summary>
        /// Gets or sets the current editor type
        /// </summary>
        public EditorType CurrentEditorType
        {
            get { return m_scriptEditor; }
            set { m_scriptEditor = value; }
        }

        /// <summary>
        /// Gets or sets other editor's string
        /// </summary>
        public string OtherEditorString
        {
            get { return m_otherEditorString; }
            set { m_otherEditorString = value; }
        }

        /// <summary>
        /// Gets or sets other editor's arguments
        /// </summary>
        public string OtherEditorArguments
        {
            get { return m_otherEditorArguments; }
            set { m_otherEditorArguments = value; }
        }

        /// <summary>
        /// Gets or sets project folder
        /// </summary>
        public string ProjectFolder
        {
            get { return m_projectFolder; }
            set { m_projectFolder = value; }
        }

        /// <summary>
        /// Gets or sets the latest action type on the project's "destination"
        /// </summary>
        public AxProjectActions.ActionTypes ProjectAction
        {
            get { return m_projectAction; }
            set { m_projectAction = value; }
        }

        /// <summary>
        /// Gets or sets the latest action selected folder on the project's "destination"
        /// </summary>
        public string SelectedFolder
        {
            get { return m_selectedFolder; }
            set { m_selectedFolder = value; }
        }

        /// <summary>
        /// Gets or sets the latest folders opened from "Select folder" dialogs
        /// </summary>
        public string[] RecentFolders
        {
            // Returns a new array on each call, so changing that array leaves the stored list
            // unchanged. Assign through the setter or call SetRecentFolders instead.
            get { return m_recentFolders.ToArray(); }
            set
            {
                // A null value leaves the list empty instead of throwing.
                m_recentFolders.Clear();
                if (value != null)
                {
                    m_recentFolders.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets recent project files
        /// </summary>
        public RecentFileList RecentProjects
        {
            // Every read drops entries whose files no longer exist. This includes the read
            // XmlSerializer makes when saving, so saving also prunes the list on disk.
            get
            {
                if (m_recentProjects == null)
                    m_recentProjects = new RecentFileList();
                else
                    CheckRecentProjects(m_recentProjects);
                return m_recentProjects;
            }
            set { m_recentProjects = value; }
        }

        /// <summary>
        /// Check for "others editors" option
        /// </summary>
        public bool IsOtherEditor { get { return (CurrentEditorType == EditorType.Other); } }

        /// <summary>
        /// Check for "vb editor" option
        /// </summary>
        public bool IsVbEditor { get { return false; } }

        /// <summary>
        /// Check for "SelsaRen editor" option
        /// </summary>
        public bool IsSelsaRenEditor { get { return (CurrentEditorType == EditorType.SelsaRenText); } }

        /// <summary>
        /// Db1 server location string
        /// </summary>
        public string LastDbInfo1
        {
            get { return m_lastDbInfo1; }
            set { m_lastDbInfo1 = value; }
        }

        /// <summary>
        /// Db2 server location string
        /// </summary>
        public string LastDbInfo2
        {
            get { return m_lastDbInfo2; }
            set { m_lastDbInfo2 = value; }
        }

        /// <summary>
        /// Gets or sets the last schema source and destination objects selection information
        /// </summary>
        public string LastCoreOptions
        {
            get { return m_lastCoreOptions; }
            set { m_lastCoreOptions = value; }
        }

        /// <summary>
        /// Gets or sets the last data synchronization objects selection
        /// </summary>
        public string DataLoadingObjectTypes
        {
            get { return m_dataLoadingObjectTypes; }
            set { m_dataLoadingObjectTypes = value; }
        }

        /// <summary>
        /// Gets or sets last data synchronization objects patterns (Filters tab)
        /// </summary>
        public string LastObjectPatterns
        {
            get { return m_lastObjectPatterns; }
            set { m_lastObjectPatterns = value; }
        }

        /// <summary>
        /// Gets or sets last data synchronization objects selection
        /// </summary>
        public string LastDataObjectSelection
        {
            get { return m_lastDataObjectSelection; }
            set { m_lastDataObjectSelection = value; }
        }

        /// <summary>
        /// Gets or sets last table and view data synchronization objects selection
        /// </summary>
        public string LastObjectSelection
        {
            get { return m_lastObjectSelection; }
            set { m_lastObjectSelection = value; }
        }

        /// <summary>
        /// Gets or sets last script used in AdditionalObjectsSelectionControl
        /// </summary>
        public string LastUsedScriptPath
        {
            get { return m_lastUsedScriptPath; }
            set { m_lastUsedScriptPath = value; }
        }

        /// <summary>
        /// Gets or sets path to csv file
        /// </summary>
        public string CsvReportPath
        {
            get { return m_csvReportPath; }
            set { m_csvReportPath = value; }
        }

        /// <summary>
        /// Gets or sets path to excel file
        /// </summary>
        public string ExcelReportPath
        {
            get { return m_excelReportPath; }
            set { m_excelReportPath = value; }
        }
        
        /// <summary>
        /// Gets or sets path to default script directory
        /// </summary>
        public string DefaultScriptDirectory
        {
            get { return m_defaultScriptDirectory; }
            set { m_defaultScriptDirectory = value; }
        }

        /// <summary>
        /// Gets or sets path to default package directory
        /// </summary>
        public string DefaultPackageDirectory
        {
            get { return m_defaultPackageDirectory; }
            set { m_defaultPackageDirectory = value; }
        }

        /// <summary>
        /// Gets or sets path to default export directory
        /// </summary>
        public string DefaultExportDirectory
        {
            get { return m_defaultExportDirectory; }
            set { m_defaultExportDirectory = value; }
        }

        /// <summary>
        /// Gets or sets path to default script file
        /// </summary>
        public string DefaultScriptFile
        {
            get { return m_defaultScriptFile; }
            set { m_defaultScriptFile = value; }
        }

        /// <summary>
        /// Gets or sets whether sys database is shown in the treelist (true - at the end, false - not shown)
        /// </summary>
        public bool ShowSystemDatabase
        {
            get { return m_showSystemDatabase; }
            set { m_showSystemDatabase = value; }
        }

        public string LastShownEditionInfoVersion
        {
            get { return m_lastShownEditionInfoVersion; }
            set { m_lastShownEditionInfoVersion = value; }
        }

        public string PathToSaveLargeScript
        {
            get { return m_pathToSaveLargeScript; }
            set
            {
                m_pathToSaveLargeScript = value;
                RaisePropertyChanged(nameof(PathToSaveLargeScript));
            }
        }

        /// <summary>
        /// Defines the app to show the file, due to its large size
        /// </summary>
        public string AppToShowLargeScript
        {
            get { return m_appToShowLargeScript; }
            set { m_appToShowLargeScript = value; }
        }

        /// <summary>
        /// Defines if a large script should be saved 
        /// </summary>
        public bool IsSaveLargeScript
        {
            get { return m_isSaveLargeScript; }
            set { m_isSaveLargeScript = value; }
        }

        /// <summary>
        /// Script execution warning message box enabled=true, disabled=false
        /// </summary>
        public bool ShowWarningDialog
        {
            get { return m_showWarningDialog; }
            set
            {
                m_showWarningDialog = value;
                RaisePropertyChanged(nameof(ShowWarningDialog));
            }
        }

        /// <summary>
        /// Indicates whether to ask to save the script project on application close
        /// </summary>
        public bool AskSaveProjectOnAppClose
        {
            get { return m_askSaveProjectOnAppClose; }
            set
            {
                m_askSaveProjectOnAppClose = value;
                RaisePropertyChanged(nameof(AskSaveProjectOnAppClose));
            }
        }
        public bool AskSaveProjectOnWizardClose
        {
            get { return m_askSaveProjectOnWizardClose; }
            set { m_askSaveProjectOnWizardClose = value; }
        }

        /// <summary>
        /// Indicates whether ask to save script project before opening another project from file
        /// </summary>
        public bool AskSaveProjectOnNewOpenProject
        {
            get { return m_askSaveProjectOnNewOpenProject; }
            set { m_askSaveProjectOnNewOpenProject = value; }
        }

        /// <summary>
        /// Gets or sets the hatch pattern of the content of an empty cell in grid controls 
        /// </summary>
        public HatchStyle EmptyCellPattern
        {
            get { return m_emptyCellPattern; }
            // Values outside HatchStyle, such as (HatchStyle)999, fall back to BackwardDiagonal
            // instead of being stored.
            set
            {
                //Ensure that the hatch pattern value is defined in the list of hatch styles
                if (Enum.IsDefined(typeof(HatchStyle), value))
                {
                    m_emptyCellPattern = value;
                }
                else
                {
                    m_emptyCellPattern = DEFAULT_EMPTY_CELL_PATTERN;
                }
            }
        }

        /// <summary>
        /// Indicates if the advanced options should be shown in the main form's options tab
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowAdvancedOptions
        {
            // XmlSerializer omits the element while the value equals the DefaultValue of false, so
            // the element appears in the file only when the value is true.
            get { return m_showAdvancedOptions; }
            set { m_showAdvancedOptions = value; }
        }


        internal HighlightStyle SourceColumns
        {
            get { return m_sourceColumns; }
            // Copies into the existing object instead of replacing it, so the reference returned
            // by the getter stays the same for the life of this instance. The property is
            // internal, so these colours are not part of the saved file.
            set { m_sourceColumns.CopyFrom(value); }
        }

        internal HighlightStyle DestinationColumns
        {
            get { return m_destinationColumns; }
            set { m_destinationColumns.CopyFrom(value); }
        }

        internal HighlightStyle IdenticalCells
        {
            get { return m_identicalCells; }
            set { m_identicalCells.CopyFrom(value); }
        }

        internal HighlightStyle NonIdenticalCells
        {
            get { return m_nonIdenticalCells; }
            set { m_nonIdenticalCells.CopyFrom(value); }
        }

        public string BackupSelectionPath { get; set; }

        /// <summary>
        /// Never assigned in this class, so it stays null until a caller or a loaded file sets it.
        /// </summary>
        public ScConnectionInfo[] RecentSCConnections { get; set; }
    
        #region IUpdaterOptions interface implementation
            
        /// <summary>
        /// Map DB type to download file name
        /// </summary>
        public DbTypeToFileNameMap MapDbTypeToFileName { get; set; }
        public bool ShowPatches { get; set; }
        public bool DontShowRenewal { get; set; }
        #endregion

        #region INotifyPropertyChanged interface implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called without an argument, the calling member's name is used; every call shown
        /// here passes nameof explicitly.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Theme
        {
            get { return m_theme; }
            set
            {
                m_theme = value;
            }
        }

        public string ColorSchemeName
        {
            get { return m_colorSchemeName; }
            set
            {
                m_colorSchemeName = value;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Save current options to file
        /// </summary>
        public void SaveGuiOptions()
        {
            if (!Directory.Exists(Commons.LocalAppDataPath))
                Directory.CreateDirectory(Commons.LocalAppDataPath);

            if (!File.Exists(Commons.LocalAppDataPath + "\\GuiOptions.xml"))
                File.Create(Commons.LocalAppDataPath + "\\GuiOptions.xml").Dispose();

            // The options are written to a temporary file first, so the previous contents stay
            // in place until the write has finished.
            string options_temp_path = Commons.LocalAppDataPath + "\\GuiOptions.xml.tmp";
            using (var options_stream = new StreamWriter(options_temp_path))
            {
                try
                {
                    // XmlSerializer writes only public read/write properties and public instance
                    // fields. Internal members such as ExportTemplateMapper, OutputType and the
                    // four highlight styles are not written to the file, and neither are static
                    // ones such as LastSavedProject.
                    XmlSerializer writer = new XmlSerializer(typeof(GuiOptions));
                    writer.Serialize(options_stream, this);
                }
                catch (IOException ex)
                {
                    // Only IOException is caught here, and after it is logged OptionsChanged is
                    // not raised. Exceptions of other types, such as the InvalidOperationException
                    // that XmlSerializer throws, reach the caller.
                    Logger.Exception(ex);
                    return;
                }
            }
            File.Copy(options_temp_path, Commons.LocalAppDataPath + "\\GuiOptions.xml", true);
            File.Delete(options_temp_path);

            // OptionsChanged is a static delegate field, not an event. It is raised with this
            // instance as sender, and only after the write finishes without an IOException.
            OptionsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Load options from file
        /// </summary>
        public static GuiOptions Load()
        {
            GuiOptions temp_GuiOptions;
            // Same file path as in SaveGuiOptions, built the same way by concatenation, so keep
            // the two in step.
            string options_path = Commons.LocalAppDataPath + "\\GuiOptions.xml";

            try
            {
                if (!File.Exists(options_path))
                {
                    temp_GuiOptions = new GuiOptions();
                    temp_GuiOptions.SetDefaults();
                    return temp_GuiOptions;
                }

                using (var myOptionsStream = new StreamReader(options_path))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(GuiOptions));
                    // XmlSerializer runs the parameterless constructor and then the public
                    // setters, so the EmptyCellPattern check and the RecentFolders null handling
                    // apply to loaded values. SetDefaults is not called on this path, so elements
                    // absent from the file keep the field initializers: CurrentEditorType stays at
                    // the enum's zero value and CheckForUpdatesAtStartup stays false.
                    temp_GuiOptions = (GuiOptions)reader.Deserialize(myOptionsStream);
                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Cannot load options from {0}\r\n{1}", options_path, ex.Message);
                MetroMessage.Warning(null, "Last saved options could not be loaded.", MessageBoxButtons.OK);
                // Callers get a defaulted instance here, as with a missing file.
                temp_GuiOptions = new GuiOptions();
                temp_GuiOptions.SetDefaults();
                return temp_GuiOptions;
            }
            return temp_GuiOptions;
        }

        /// <summary>
        /// Set default option values
        /// </summary>
        public void SetDefaults()
        {
            // Reached when no options file exists and on explicit resets. ColorSchemeName, the
            // recent lists, the layout and the last-selection strings are left as they are.
            RecentFilesShownCount = 7;
            DataCacheLocation = string.Empty;
            Theme = Theming.GetDefaultTheme();
            
            CurrentEditorType = EditorType.SelsaRenText;
            ShowSystemDatabase = true;
            CheckForUpdatesAtStartup = true;

            OtherEditorString = AxEditors.DefaultOtherEditorString;
            // The tokens between percent signs are stored literally in this string.
            OtherEditorArguments = @"-S %Server% -d ""%Database%"" -E %FilePath%";

            AskSaveProjectOnWizardClose = true;
            // Assigns fields directly instead of going through the properties. As a result, no
            // PropertyChanged is raised during a reset for AskSaveProjectOnAppClose,
            // StartupAction, LastOpenTab, PathToSaveLargeScript or ShowWarningDialog.
            m_askSaveProjectOnAppClose = true;
            AskSaveProjectOnNewOpenProject = true;

            m_startupAction = StartupActionType.ShowWizard;
            m_lastOpenTab = LastTab.DataSources;

            CsvReportPath = Commons.MyDocumentsExportPath;
            // ExcelReportPath, DefaultScriptDirectory and DefaultPackageDirectory reset to
            // MyDocumentsPath, while their field initializers use MyDocumentsExportPath. A new
            // instance and a loaded file that lacks these elements therefore start from different
            // folders.
            ExcelReportPath = Commons.MyDocumentsPath;
            DefaultScriptDirectory = Commons.MyDocumentsPath;
            DefaultPackageDirectory = Commons.MyDocumentsPath;
            DefaultExportDirectory = Commons.MyDocumentsExportPath;
            DefaultScriptFile = "Synchronize.sql";

            IsSaveLargeScript = true;
            m_pathToSaveLargeScript = Path.Combine(Commons.MyDocumentsPath, "Synchronize.sql");
            AppToShowLargeScript = string.Empty;

            m_sourceColumns.Reset();
            m_destinationColumns.Reset();
            m_identicalCells.Reset();
            m_nonIdenticalCells.Reset();

            EmptyCellPattern = DEFAULT_EMPTY_CELL_PATTERN;
            m_showWarningDialog = true;
            
            m_exportTemplateMapper =  GetDefaultTemplateMapper();
        }

        /// <summary>
        /// Creates SelsaRen\SelsaRen Script under the user's Documents folder if it is absent. Any
        /// failure, including being unable to create the folder, falls back to the process's
        /// current directory.
        /// </summary>
        public static string GetDefaultWorkingDirectory()
        {
            try
            {
                string working_directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                working_directory = Path.Combine(working_directory, "SelsaRen");
                working_directory = Path.Combine(working_directory, "SelsaRen Script");
                if (!Directory.Exists(working_directory))
                    Directory.CreateDirectory(working_directory);

                return working_directory;
            }
            catch (Exception)
            {
                return Environment.CurrentDirectory;
            }
        }

        /// <summary>
        /// Keys are output type names and values are file name templates; for example, "SQL script"
        /// maps to "Script_%Date%_%Time%". The C# solution and the executable installer share the
        /// "Package" prefix.
        /// </summary>
        private Dictionary<string, string> GetDefaultTemplateMapper()
        {
            return new Dictionary<string, string>
            {
                {SQL_SCRIPT, "Script" + GENERAL_DEFAULT_TEMPLATE},
                {SCRIPT_FOLDER, "Script_folder" + GENERAL_DEFAULT_TEMPLATE},
                {CSHARP_SOLUTION, "Package" + GENERAL_DEFAULT_TEMPLATE},
                {EXE_INSTALLER, "Package" + GENERAL_DEFAULT_TEMPLATE},
                {AUTOMATION_SCRIPT, "AutomationScript" + GENERAL_DEFAULT_TEMPLATE},
            };
        }

        /// <summary>
        /// SCRIPT, PACKAGE, SCRIPTFOLDER and AUTOMATIONSCRIPT repeat the prefixes written as
        /// literals in GetDefaultTemplateMapper, so change both together.
        /// </summary>
        internal const string GENERAL_DEFAULT_TEMPLATE = "_%Date%_%Time%";
        internal const string SQL_SCRIPT = "SQL script";
        internal const string SCRIPT_FOLDER = "Script folder";
        internal const string CSHARP_SOLUTION = "C# solution";
        internal const string EXE_INSTALLER = "Executable installer";
        internal const string AUTOMATION_SCRIPT = "Automation script";
        internal const string SCRIPT = "Script";
        internal const string PACKAGE = "Package";
        internal const string SCRIPTFOLDER = "Script_folder";
        internal const string AUTOMATIONSCRIPT = "AutomationScript";
        

        /// <summary>
        /// Each entry is tested with File.Exists and removed by its path, so a list where every
        /// file is missing ends up empty.
        /// </summary>
        private static void CheckRecentProjects(RecentFileList recentProjects)
        {
            //Check all recently opened files and drop from list if file does not exist
            foreach (RecentFile file in recentProjects.GetArraySortedByPin())
            {
                if (!File.Exists(file.FilePath))
                {
                    recentProjects.Remove(file.FilePath);
                }
            }
        }

        internal void SetRecentFolders(IEnumerable<string> folders)
        {
            m_recentFolders.Clear();
            m_recentFolders.AddRange(folders);
            // The event carries the name "SetRecentFolders", not "RecentFolders", so listeners
            // must compare against that string. Unlike the RecentFolders setter, a null argument
            // throws from AddRange.
            RaisePropertyChanged(nameof(SetRecentFolders));
        }

        /// <summary>
        /// Last tab that was open.
        /// </summary>
        public enum LastTab
        {
            /// <summary>
            /// The data sources tab.
            /// </summary>
            DataSources = 0,

            /// <summary>
            /// The options tab.
            /// </summary>
            Options = 1,

            /// <summary>
            /// The package tab.
            /// </summary>
            Package = 2,

            /// <summary>
            /// The schema mapping tab.
            /// </summary>
            SchemaMapping = 3,

            /// <summary>
            /// The object filter tab.
            /// </summary>
            ObjectFilter = 4,

            /// <summary>
            /// The object mapping tab.
            /// </summary>
            ObjectMapping = 5,

            /// <summary>
            /// The additional scripts tab.
            /// </summary>
            AdditionalScripts = 6,

            /// <summary>
            /// The data script tab.
            /// </summary>
            DataScript = 7,

            /// <summary>
            /// The script formating tab.
            /// </summary>
            ScriptFormating = 8,

            /// <summary>
            /// The structure script tab.
            /// </summary>
            StructureScript = 9,
            SelectDatabase = 10
        }

        /// <summary>
        /// Startup action that will be taken when application starts.
        /// </summary>
        public enum StartupActionType
        {
            /// <summary>
            /// Show wizard.
            /// </summary>
            ShowWizard = 0,

            /// <summary>
            /// Last opened project.
            /// </summary>
            LastOpenedProject = 1,

            /// <summary>
            /// None.
            /// </summary>
            None = 2
        }

        /// <summary>
        /// Saves the whole options file, not only the updater settings, and raises OptionsChanged.
        /// </summary>
        public void SaveUpdaterOptions()
        {
            SaveGuiOptions();
        }
    }

    /// <summary>
    /// Application position settings
    /// </summary>
    [Serializable]
    public class Layouts
    {
        /// <summary>
        /// Required by XmlSerializer. All positions and sizes start at zero and Maximized at false
        /// until a saved layout is read.
        /// </summary>
        public Layouts()
        {

        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool Maximized { get; set; }
    }
}
