/*
 * Holds the settings of a scripting project and converts them to and from an XML options profile.
 * Each setting is a property tagged with an Options attribute. ExportToXmlNode walks those
 * properties by reflection and writes an Options root element with a version attribute.
 * ImportFromXml parses such text, and ApplyXmlProfile maps each Option element back onto the
 * property it names. Simple values travel in a val attribute, properties whose attribute reports
 * Serializable travel as XmlSerializer content, and source control settings also pass through a
 * converter keyed by the profile's version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SelsaRen.Common.Db;
using SelsaRen.Common.Errors;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.UI.Dialogs;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Controls.axDateFormat;
using SelsaRen.Script.UI.Core;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Options class of a project. Have all options of a project.
    /// </summary>
    public class ProjectOptions : IDateFormat
    {
        /// <summary>
        /// Individual script file with its order in the project
        /// </summary>
        class IndividualScript : IIndividualScript
        {
            /// <summary>
            /// Position of the script within the project's list; export writes it as the order
            /// attribute of a script element and import reads it back with Int32.Parse.
            /// </summary>
            int m_order;
            string m_path = string.Empty;

            public IndividualScript() { }

            /// <summary>
            /// Used by ApplyXmlProfile to rebuild each script element read from a profile. The path
            /// is stored exactly as given, with no trimming or normalisation.
            /// </summary>
            public IndividualScript(int order, string path)
            {
                m_order = order;
                m_path = path;
            }

            public int Order
            {
                get
                {
                    return m_order;
                }
                set
                {
                    m_order = value;
                }
            }

            public string Path
            {
                get
                {
                    return m_path;
                }
                set
                {
                    m_path = value;
                }
            }
        } // private class IndividualScript : IIndividualScript

        /// <summary>
        /// Connection settings for one native driver, kept per driver type in a dictionary keyed by
        /// that type. The password field always holds the value in the form that Crypto.Encrypt
        /// produced, never the plain text.
        /// </summary>
        public class NativeDriverOptions : INativeDriverOptions
        {
            string m_currentNdProject = string.Empty;
            string m_nativeDriverHost = string.Empty;
            /// <summary>
            /// Holds the password in its stored form: NativeDriverPwd encrypts on set and decrypts
            /// on get, while NativeDriverUserp and the constructor read and write this field
            /// untouched.
            /// </summary>
            string m_nativeDriverPwd = string.Empty;
            string m_nativeDriverRepository = string.Empty;
            string m_nativeDriverUser = string.Empty;

            public NativeDriverOptions() { }

            /// <summary>
            /// The password argument is stored as given, without encryption, so callers must pass
            /// it already in stored form, as ApplyXmlProfile does with the userp attribute it reads
            /// from a profile.
            /// </summary>
            public NativeDriverOptions(string nativeDriverHost, string nativeDriverUser, string nativeDriverPwd, string nativeDriverRepository, string currentNdProject)
            {
                m_nativeDriverHost = nativeDriverHost;
                m_nativeDriverUser = nativeDriverUser;
                m_nativeDriverPwd = nativeDriverPwd;
                m_nativeDriverRepository = nativeDriverRepository;
                m_currentNdProject = currentNdProject;
            }

            public string NativeDriverHost
            {
                get
                {
                    return m_nativeDriverHost;
                }
                set
                {
                    m_nativeDriverHost = value;
                }
            }

            public string NativeDriverProject
            {
                get
                {
                    return m_currentNdProject;
                }
                set
                {
                    m_currentNdProject = value;
                }
            }

            public string NativeDriverPwd
            {
                get
                {
                    // Decrypts on every read, so callers receive plain text while only the stored
                    // form stays in memory.
                    return Crypto.Decrypt(m_nativeDriverPwd);
                }
                set
                {
                    // Encrypts on every write; assigning the same plain text twice calls
                    // Crypto.Encrypt each time, and the stored result is what later gets exported.
                    m_nativeDriverPwd = Crypto.Encrypt(value);
                }
            }

            public string NativeDriverRepository
            {
                get
                {
                    return m_nativeDriverRepository;
                }
                set
                {
                    m_nativeDriverRepository = value;
                }
            }

            public string NativeDriverUser
            {
                get
                {
                    return m_nativeDriverUser;
                }
                set
                {
                    m_nativeDriverUser = value;
                }
            }

            /// <summary>
            /// Exposes the password in stored form without decrypting it. Export writes this value
            /// into the userp attribute, and import hands it back to the constructor, so the
            /// profile round-trips the stored form unchanged.
            /// </summary>
            public string NativeDriverUserp
            {
                get
                {
                    return m_nativeDriverPwd;
                }
                set
                {
                    m_nativeDriverPwd = value;
                }
            }

            /// <summary>
            /// Copies the fields directly rather than going through the properties, so the password
            /// is copied in stored form without a decrypt and encrypt round trip. The returned
            /// object shares no mutable state with this one, because all fields are strings.
            /// </summary>
            public INativeDriverOptions Clone()
            {
                NativeDriverOptions ndOptions = new NativeDriverOptions();
                ndOptions.m_currentNdProject = m_currentNdProject;
                ndOptions.m_nativeDriverHost = m_nativeDriverHost;
                ndOptions.m_nativeDriverPwd = m_nativeDriverPwd;
                ndOptions.m_nativeDriverRepository = m_nativeDriverRepository;
                ndOptions.m_nativeDriverUser = m_nativeDriverUser;
                return ndOptions;
            }
        } // public class NativeDriverOptions : INativeDriverOptions

        internal static class Keys
        {
            public const string ObjectsPatterns = "ObjectPatterns";
        } // internal static class Keys

        /// <summary>
        /// Written as the version attribute of the Options root on export. On import GetVersion
        /// reads it back and hands it to SourceControlOptionsConverter.
        /// </summary>
        private const int VERSION = 2;

        /// <summary>
        /// Built in the static initializer, so the first use of ProjectOptions runs one full
        /// constructor and every field initializer below, including the calls to
        /// GuiOptions.Instance, Commons and Properties.strings.
        /// </summary>
        static ProjectOptions s_defaultOptions = new ProjectOptions();
        /// <summary>
        /// Choices offered through AvailableFormats; m_dateFormat starts as the first entry.
        /// IsDateTimeFormatValidHeavy accepts each of these because they use only the characters it
        /// allows.
        /// </summary>
        readonly string[] m_dateFormats = new string[]
		{
			"yyyyMMdd HH:mm:ss",
			"yyyyMMdd HH:mm:ss.fff",
			"yyyyMMdd",
			"yyyy-MM-dd HH:mm:ss",
			"yyyy-MM-dd HH:mm:ss.fff",
			"yyyy-MM-dd",
			"yyyy/MM/dd HH:mm:ss",
			"yyyy/MM/dd HH:mm:ss.fff",
			"yyyy/MM/dd"
		};
        /// <summary>
        /// Readonly and exposed without a setter, so import clears and refills this same list
        /// instead of replacing it, and any caller holding the list sees the change.
        /// </summary>
        readonly List<IIndividualScript> m_individualScripts = new List<IIndividualScript>();
        /// <summary>
        /// Native driver settings keyed by driver type; assigning through the dictionary indexer
        /// means a later entry with the same type replaces an earlier one.
        /// </summary>
        readonly Dictionary<string, INativeDriverOptions> m_ndOptionSource = new Dictionary<string, INativeDriverOptions>();
        /// <summary>
        /// Read once per instance at construction; TempFile returns this cached value.
        /// </summary>
        readonly string m_tempFile = Constants.TemporaryFile;
        ScriptCompatibilityLevel m_compatibilityMode;
        int m_buildVersion = 1;
        bool m_clearFolderBeforeGet = true;
        bool m_constraintDisable = true;
        bool m_createSeparateFileForEachDatabase = true;
        /// <summary>
        /// Shared by CurrentFormat and DateFormat, so setting either one changes both.
        /// </summary>
        string m_dateFormat = "yyyyMMdd HH:mm:ss";
        bool m_excludeSysTables = true;
        /// <summary>
        /// Export writes only the five encodings it recognises by name; import maps the same names
        /// back and falls back to Unicode for anything else.
        /// </summary>
        Encoding m_filesEncoding = Encoding.Unicode;
        bool m_granularity;
        bool m_includeAnsiOptions = true;
        bool m_includeDependent = true;
        bool m_includeError = true;
        bool m_includeErrorData = true;
        bool m_includeLogins;
        Insert m_insert;
        bool m_incrementBuildVersion = true;
        bool m_isApplyDateFormat;
        bool m_isComments = true;
        bool m_isCommentsPrint = true;
        bool m_isDataDistinct;
        bool m_isFileGroups = true;
        bool m_isGoAfterEachRow = true;
        bool m_isIdentityInsert = true;
        bool m_isManageOwners;
        bool m_isObjFooter;
        bool m_isObjHeader;
        bool m_isOpenInEditor;
        bool m_isRowLimit = true;
        bool m_isScriptCreateDb;
        bool m_isScriptFilegroups;
        bool m_isScriptsFooter;
        bool m_isScriptsHeader = true;
        bool m_isScriptTrigger;
        bool m_isTrimOpt;
        bool m_isUddt = true;
        bool m_isUseDb;
        bool m_isUseDbData;
        bool m_isWriteToScc;
        /// <summary>
        /// Evaluated when each instance is constructed, so changing the application log directory
        /// later does not affect existing instances.
        /// </summary>
        string m_loggingDirectory = Commons.LocalAppLogDirectory;
        bool m_logging;
        int m_majorVersion = 1;
        /// <summary>
        /// Imported from the ManageOwners option; ApplyXmlProfile records its presence to decide
        /// whether IsManageOwners must be forced on.
        /// </summary>
        IncludingOwners m_manageOwners;
        /// <summary>
        /// Dictionry of <db object class type, extension for a file in source control>
        /// </summary>
        readonly DbTypeToFileNameMap m_mapDbTypeToFileName;
        /// <summary>
        /// Gets its Name and Owner columns in the constructor; import replaces the whole table with
        /// a new one built the same way.
        /// </summary>
        DataTable m_mappingUsers = new DataTable();
        int m_minorVersion = 1;
        Mode m_mode;
        bool m_netCompression;
        string m_netExeName = string.Empty;
        string m_netName = string.Empty;
        bool m_netOpenInVs = true;
        bool m_netOpenInVs2005;
        bool m_netRun = true;
        string m_objFooter = Properties.strings.ObjectFooterTemplate;
        string m_objHeader = Properties.strings.ObjectHeaderTemplate;
        /// <summary>
        /// Read from GuiOptions when the instance is created; the OutputDirectory setter trims any
        /// value assigned later.
        /// </summary>
        string m_outputDirectory = GuiOptions.Instance.DefaultExportDirectory;
        /// <summary>
        /// Built from the process current directory at construction time, so two instances created
        /// after a directory change start with different paths.
        /// </summary>
        string m_outputFile = Environment.CurrentDirectory + "\\script.sql";
        OutputType m_outputType;
        /// <summary>
        /// Import notes whether OwnerMapping appeared in a profile; if it did and ManageOwners did
        /// not, IsManageOwners is turned on.
        /// </summary>
        OwnerMapping m_ownerMapping = OwnerMapping.Explicit;
        bool m_packageCopyComFile;
        bool m_packageCopyDatFile;
        bool m_packageCopyManifestFile;
        bool m_packIsAuthor;
        string m_packAuthor = "";
        /// <summary>
        /// Placeholder texts such as this are stored as ordinary strings and written to the profile
        /// as they are.
        /// </summary>
        string m_packCollate = "{Server default}";
        string m_packComments = "";
        string m_packCopyright = "";
        string m_packDatabaseLocation = "{Server default}";
        string m_packDatabaseSize = "10 MB";
        string m_packDefaultDb = string.Empty;
        bool m_packIsAppName = true;
        bool m_packIsComments;
        bool m_packIsCopyright;
        bool m_packIsDataTime = true;
        bool m_packIsDefaultDb;
        bool m_packIsLegal;
        string m_packLegal = "";
        string m_packLogLocation = "{Server default}";
        string m_packRecoveryMode = "FULL";
        /// <summary>
        /// Kept as a string rather than a number, so import copies the val text without parsing it.
        /// </summary>
        string m_packTransaction = "3";
        /// <summary>
        /// Null until WorkingFolderPerforce is first read; that getter builds and caches the path.
        /// </summary>
        string m_workingFolderPerforce;
        string m_postScriptEmbeded;
        string m_postScriptFile;
        ScriptProcessing m_postScriptMode;
        string m_preScriptEmbeded;
        string m_preScriptFile;
        ScriptProcessing m_preScriptMode;
        /// <summary>
        /// Number of rows between GO statements; import sets it to 0 when the stored text does not
        /// parse as an integer.
        /// </summary>
        int m_rowAfterGo = 1000;
        /// <summary>
        /// Row limit for data scripting; like every int option, an unparsable value in a profile
        /// becomes 0.
        /// </summary>
        int m_rowLimit = 1000;
        bool m_scriptCollations;
        bool m_scriptDrops;
        bool m_scriptExtendedProperties;
        bool m_scriptNames = true;
        bool m_scriptPermissions;
        string m_scriptsFileHeader = Properties.strings.ScriptFileHeaderTemplate;
        string m_scriptsFolder = string.Empty;
        string m_scriptsFooter = Properties.strings.ScriptsFooterTemplate;
        string m_scriptsHeader = Properties.strings.ScriptHeaderTemplate;
        bool m_sourceControlSetLabel;
        string m_sourceControlComment = string.Empty;
        ScConnectionInfo m_sourceControlConnection = new ScConnectionInfo();
        string m_sourceControlLabel = string.Empty;
        ScriptSourceType m_sourceType = ScriptSourceType.Database;
        bool m_treatObjsLoad;
        bool m_treatObjsScr;
        bool m_truncate;
        bool m_useLabel;
        bool m_useScIntegration;
        bool m_visibleMode = true;
        /// <summary>
        /// DB alter names
        /// {original name, new name}
        /// </summary>
        Dictionary<string, string> m_alterdbnames = new Dictionary<string, string>();

        /// <summary>
        /// Sets up the two mapping-table columns that ApplyXmlProfile also creates and that export
        /// reads as row["Name"] and row["Owner"].
        /// </summary>
        public ProjectOptions()
        {
            m_mappingUsers.Columns.Add("Name", typeof(string));
            m_mappingUsers.Columns.Add("Owner", typeof(string));
            // Creates the map once from the supported types; the field is readonly, so the
            // MapDbTypeToFileName setter copies into this instance and never swaps it out.
            m_mapDbTypeToFileName = new DbTypeToFileNameMap(TypeExtension.GetSupprortedTypes()); 
        }

        #region public properties

        /// <summary>
        /// specifies DefaultOptions property
        /// </summary>
        public static ProjectOptions DefaultOptions
        {
            // Returns the shared instance itself, so changes made through it are seen by every
            // caller of DefaultOptions.
            get
            {
                return s_defaultOptions;
            }
            set
            {
                s_defaultOptions = value;
            }
        }

        /// <summary>
        /// Possible values of date format
        /// </summary>
        public string[] AvailableFormats
        {
            get
            {
                // Returns the array instance itself rather than a copy, so a caller that changes
                // an element changes the list offered by this object.
                return m_dateFormats;
            }
        }

        /// <summary>
        /// Current build version
        /// </summary>
        [Options("BuildVersion")]
        public int BuildVersion
        {
            get
            {
                return m_buildVersion;
            }
            set
            {
                m_buildVersion = value;
            }
        }

        /// <summary>
        /// Indicates whether all files in local work folder should be deleted before pulling new script files in the folder
        /// </summary>
        [Options("ClearFolderBeforeGet")]
        public bool ClearFolderBeforeGet
        {
            get
            {
                return m_clearFolderBeforeGet;
            }
            set
            {
                m_clearFolderBeforeGet = value;
            }
        }

        /// <summary>
        /// Indicates wether constraints should be disabled during update or not
        /// </summary>
        [Options("ConstraintDisable")]
        public bool ConstraintDisable
        {
            get
            {
                return m_constraintDisable;
            }
            set
            {
                m_constraintDisable = value;
            }
        }

        /// <summary>
        /// Defines will be separate file for every database, when many databases are selected
        /// </summary>
        [Options("CreateSeparateFileForEachDatabase")]
        public bool CreateSeparateFileForEachDatabase
        {
            get
            {
                return m_createSeparateFileForEachDatabase;
            }
            set
            {
                m_createSeparateFileForEachDatabase = value;
            }
        }

        /// <summary>
        /// Currens format. Used in axLibrary
        /// </summary>
        public string CurrentFormat
        {
            // Same backing field as DateFormat; this name is the one used through the IDateFormat
            // interface.
            get
            {
                return m_dateFormat;
            }
            set
            {
                m_dateFormat = value;
            }
        }

        /// <summary>
        /// Compatiblity level of scripting database
        /// </summary>
        [Options("DatabaseCompatibilityMode", true)]
        public ScriptCompatibilityLevel DatabaseCompatibilityMode
        {
            get
            {
                return m_compatibilityMode;
            }
            set
            {
                m_compatibilityMode = value;
            }
        }

        /// <summary>
        /// Holds date and time format used in headers/footers  
        /// </summary>
        [Options("DateFormat")]
        public string DateFormat
        {
            // Not checked against AvailableFormats; IsDateTimeFormatValidHeavy is a separate check
            // callers may apply first.
            get
            {
                return m_dateFormat;
            }
            set
            {
                m_dateFormat = value;
            }
        }

        /// <summary>
        /// Indicates wether system tables should be scripted or not
        /// </summary>
        [Options("IsExludeSystemTable")]
        public bool ExcludeSysTables
        {
            get
            {
                return m_excludeSysTables;
            }
            set
            {
                m_excludeSysTables = value;
            }
        }

        /// <summary>
        /// Indicates encoding used for files in NET package 
        /// </summary>
        [Options("FilesEncoding")]
        public Encoding FilesEncoding
        {
            get
            {
                return m_filesEncoding;
            }
            set
            {
                m_filesEncoding = value;
            }
        }

        /// <summary>
        /// Defines will be separate file for evary database and for evary object, when many databases are selected
        /// </summary>
        [Options("Granularity")]
        public bool Granularity
        {
            get
            {
                return m_granularity;
            }
            set
            {
                m_granularity = value;
            }
        }

        /// <summary>
        /// Indicates wether to include ANST options during scripting
        /// </summary>
        [Options("IncludeANSIOptions")]
        public bool IncludeAnsiOptions
        {
            get
            {
                return m_includeAnsiOptions;
            }
            set
            {
                m_includeAnsiOptions = value;
            }
        }

        /// <summary>
        /// Indicates wether to include dependent content during scripting
        /// </summary>
        [Options("IncludeDependent")]
        public bool IncludeDependent
        {
            get
            {
                return m_includeDependent;
            }
            set
            {
                m_includeDependent = value;
            }
        }

        /// <summary>
        /// Indicates wether to include error handling flag in output
        /// </summary>
        [Options("IsIncludeErrorHandling")]
        public bool IncludeError
        {
            get
            {
                return m_includeError;
            }
            set
            {
                m_includeError = value;
            }
        }

        /// <summary>
        /// A string-to-string dictionary from original database name to new name; it has a setter,
        /// so assignment replaces the whole dictionary rather than filling the existing one.
        /// </summary>
        [Options("IsAlterDatabaseName")]
        public Dictionary<string, string> AlterDbNames
        {
            get
            {
                return m_alterdbnames;
            }
            set
            {
                m_alterdbnames = value;
            }
        }

        /// <summary>
        /// Indicates wether to include error handling flag for data in output
        /// </summary>
        [Options("IsIncludeErrorHandlingData")]
        public bool IncludeErrorData
        {
            get
            {
                return m_includeErrorData;
            }
            set
            {
                m_includeErrorData = value;
            }
        }

        /// <summary>
        /// Indicates wether to include IF EXISTS basecheck clause in output
        /// </summary>
        [Options("IsIncludeCheckIfExist")]
        public bool IncludeCheckIfExist { get; set; }

        /// <summary>
        /// Indicates wether to include logins during scripting
        /// </summary>
        [Options("IncludeLogins")]
        public bool IncludeLogins
        {
            get
            {
                return m_includeLogins;
            }
            set
            {
                m_includeLogins = value;
            }
        }

        /// <summary>
        /// Indicates whether build version should be incremented automatically after every database upgrade
        /// </summary>
        [Options("IncrementBuildVersion")]
        public bool IncrementBuildVersion
        {
            get
            {
                return m_incrementBuildVersion;
            }
            set
            {
                m_incrementBuildVersion = value;
            }
        }

        /// <summary>
        /// Individual script files that project includes
        /// </summary>
        [Options("IndividualScripts")]
        public List<IIndividualScript> IndividualScripts
        {
            // No setter is defined, so ApplyXmlProfile allows this property explicitly by type and
            // fills the returned list in place.
            get
            {
                return m_individualScripts;
            }
        }

        /// <summary>
        /// Defines type of insert sentence in output
        /// </summary>
        [Options("Insert")]
        public Insert Insert
        {
            get
            {
                return m_insert;
            }
            set
            {
                m_insert = value;
            }
        }

        [Options("IsApplyDateFormat")]
        public bool IsApplyDateFormat
        {
            get
            {
                return m_isApplyDateFormat;
            }
            set
            {
                m_isApplyDateFormat = value;
            }
        }

        /// <summary>
        /// Indicates wether to include comments in output
        /// </summary>
        [Options("IsUseComments")]
        public bool IsComments
        {
            get
            {
                return m_isComments;
            }
            set
            {
                m_isComments = value;
            }
        }

        /// <summary>
        /// Indicates wether to use PRINT statement in comments
        /// </summary>
        [Options("IsUsePRINTStatement")]
        public bool IsCommentsPrint
        {
            get
            {
                return m_isCommentsPrint;
            }
            set
            {
                m_isCommentsPrint = value;
            }
        }

        /// <summary>
        /// Defines wether to script only distinct data rows from database
        /// </summary>
        [Options("IsDataDistinct")]
        public bool IsDataDistinct
        {
            get
            {
                return m_isDataDistinct;
            }
            set
            {
                m_isDataDistinct = value;
            }
        }

        /// <summary>
        /// Indicates wether to script filegoups and partition schemes information for each table or not
        /// </summary>
        [Options("IsFileGroups")]
        public bool IsFileGroups
        {
            get
            {
                return m_isFileGroups;
            }
            set
            {
                m_isFileGroups = value;
            }
        }

        /// <summary>
        /// Indicates wether to put GO statement in output after each number of rows
        /// </summary>
        [Options("IsGoAfterNumberRow")]
        public bool IsGoAfterNumRow
        {
            get
            {
                return m_isGoAfterEachRow;
            }
            set
            {
                m_isGoAfterEachRow = value;
            }
        }

        /// <summary>
        /// Indicates wether to script data for identity columns in database
        /// </summary>
        [Options("IsIdentityInsert")]
        public bool IsIdentityInsert
        {
            get
            {
                return m_isIdentityInsert;
            }
            set
            {
                m_isIdentityInsert = value;
            }
        }

        /// <summary>
        /// Indicates wether to manage owners during scripting
        /// </summary>
        [Options("IsManageOwners")]
        public bool IsManageOwners
        {
            get
            {
                return m_isManageOwners;
            }
            set
            {
                m_isManageOwners = value;
            }
        }

        /// <summary>
        /// Indicates wether to use footer for objects during scripting
        /// </summary>
        [Options("IsObjFooter")]
        public bool IsObjFooter
        {
            get
            {
                return m_isObjFooter;
            }
            set
            {
                m_isObjFooter = value;
            }
        }

        /// <summary>
        /// Indicates wether to use header for objects during scripting
        /// </summary>
        [Options("IsObjHeader")]
        public bool IsObjHeader
        {
            get
            {
                return m_isObjHeader;
            }
            set
            {
                m_isObjHeader = value;
            }
        }

        [Options("IsOpenInEditor")]
        public bool IsOpenInEditor
        {
            get
            {
                return m_isOpenInEditor;
            }
            set
            {
                m_isOpenInEditor = value;
            }
        }

        /// <summary>
        /// Indicates wether to script data per row limit
        /// </summary>
        [Options("IsRowLimit")]
        public bool IsRowLimit
        {
            get
            {
                return m_isRowLimit;
            }
            set
            {
                m_isRowLimit = value;
            }
        }

        /// <summary>
        /// Indicates wether to create database during scripting or not
        /// </summary>
        [Options("IsScriptCreateDb")]
        public bool IsScriptCreateDb
        {
            get
            {
                return m_isScriptCreateDb;
            }
            set
            {
                m_isScriptCreateDb = value;
            }
        }

        /// <summary>
        /// Indicates wether to create Filegroups during scripting or not
        /// </summary>
        [Options("IsScriptFilegroups")]
        public bool IsScriptFilegroups
        {
            get
            {
                return m_isScriptFilegroups;
            }
            set
            {
                m_isScriptFilegroups = value;
            }
        }

        /// <summary>
        /// Indicates wether to use footer for scripts during scripting
        /// </summary>
        [Options("IsUseScriptFooter")]
        public bool IsScriptFooter
        {
            get
            {
                return m_isScriptsFooter;
            }
            set
            {
                m_isScriptsFooter = value;
            }
        }

        /// <summary>
        /// Indicates wether to use header for scripts during scripting
        /// </summary>
        [Options("IsUseScriptHeader")]
        public bool IsScriptHeader
        {
            get
            {
                return m_isScriptsHeader;
            }
            set
            {
                m_isScriptsHeader = value;
            }
        }

        /// <summary>
        /// Indicates wether to script trigger information during scripting or not
        /// </summary>
        [Options("IsScriptTriggerForParentTable")]
        public bool IsScriptTrigger
        {
            get
            {
                return m_isScriptTrigger;
            }
            set
            {
                m_isScriptTrigger = value;
            }
        }

        [Options("IsRTrim")]
        public bool IsTrimOpt
        {
            get
            {
                return m_isTrimOpt;
            }
            set
            {
                m_isTrimOpt = value;
            }
        }

        /// <summary>
        /// Indicates wether to script UDDT type information during scripting or not
        /// </summary>
        [Options("IsUDDT")]
        public bool IsUddt
        {
            get
            {
                return m_isUddt;
            }
            set
            {
                m_isUddt = value;
            }
        }

        /// <summary>
        /// Indicates wether to include USE DB clause during scripting or not
        /// </summary>
        [Options("IsUseDB")]
        public bool IsUseDb
        {
            get
            {
                return m_isUseDb;
            }
            set
            {
                m_isUseDb = value;
            }
        }

        /// <summary>
        /// Indicates wether to include USE DB clause in output during data scripting or not
        /// </summary>
        [Options("IsUseDBData")]
        public bool IsUseDbData
        {
            get
            {
                return m_isUseDbData;
            }
            set
            {
                m_isUseDbData = value;
            }
        }

        /// <summary>
        /// Indicates wether to use source control integration or not
        /// </summary>
        [Options("IsWriteToSCC")]
        public bool IsWriteToScc
        {
            get
            {
                return m_isWriteToScc;
            }
            set
            {
                m_isWriteToScc = value;
            }
        }

        /// <summary>
        /// Indicates wether to log execute script or not
        /// </summary>
        [Options("Package logging folder")]
        public bool Logging
        {
            get
            {
                return m_logging;
            }
            set
            {
                m_logging = value;
            }
        }

        /// <summary>
        /// Path to the directory that will be used for logging
        /// </summary>
        [Options("LoggingDirectory")]
        public string LoggingDirectory
        {
            get
            {
                return m_loggingDirectory;
            }
            set
            {
                m_loggingDirectory = value;
            }
        }

        /// <summary>
        /// Indicates what is major build version when option IsIncreaseBuildVersion is seelected
        /// </summary>
        [Options("MajorVersion")]
        public int MajorVersion
        {
            get
            {
                return m_majorVersion;
            }
            set
            {
                m_majorVersion = value;
            }
        }

        /// <summary>
        /// Level of including owners in output
        /// </summary>
        [Options("ManageOwners")]
        public IncludingOwners ManageOwners
        {
            get
            {
                return m_manageOwners;
            }
            set
            {
                m_manageOwners = value;
            }
        }

        /// <summary>
        /// Dictionry of <db object class type, extension for a file in source control>
        /// </summary>
        [Options("MapDbTypeToFileName", true)]
        public DbTypeToFileNameMap MapDbTypeToFileName
        {
            // Returns the single map created in the constructor, so callers always share that one
            // instance.
            get
            {
                return m_mapDbTypeToFileName;
            }
            set
            {
                // A null value restores the map's defaults through Reset rather than storing null,
                // so the getter never returns null.
                if (value == null)
                {
                    m_mapDbTypeToFileName.Reset();
                }
                else
                {
                    // Copies the entries of the given map into the existing one, so later changes
                    // to value do not affect these options.
                    m_mapDbTypeToFileName.InitFrom(value);
                }
            }
        }

        /// <summary>
        /// Table that holds information about owners mappings. In table 2 columns and set number of rows as number of selected owners:
        /// Name - Name of the owner from source
        /// Owner - New name of the owner
        /// </summary>
        [Options("MappingUsers")]
        public DataTable MappingUsers
        {
            get
            {
                return m_mappingUsers;
            }
            // Replaces the table reference; the replacement should carry Name and Owner columns,
            // because export reads those columns from each row.
            set
            {
                m_mappingUsers = value;
            }
        }

        /// <summary>
        /// Indicates what is minor build version when option IsIncreaseBuildVersion is seelected
        /// </summary>
        [Options("MinorVersion")]
        public int MinorVersion
        {
            get
            {
                return m_minorVersion;
            }
            set
            {
                m_minorVersion = value;
            }
        }

        /// <summary>
        /// Mode of scripting a database: metadata or data or both
        /// </summary>
        [Options("ScriptingMode")]
        public Mode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                m_mode = value;
            }
        }

        /// <summary>
        /// Indicates wether to use compession for files in NET package file
        /// </summary>
        [Options("NetCompression")]
        public bool NetCompression
        {
            get
            {
                return m_netCompression;
            }
            set
            {
                m_netCompression = value;
            }
        }

        /// <summary>
        /// Indicates name of the executable service file that is generated within NET package
        /// </summary>
        [Options("NetExeName")]
        public string NetExeName
        {
            get
            {
                return m_netExeName;
            }
            set
            {
                m_netExeName = value;
            }
        }

        /// <summary>
        /// Indicates name of the NET package file
        /// </summary>
        [Options("NetProjectName")]
        public string NetName
        {
            get
            {
                return m_netName;
            }
            set
            {
                m_netName = value;
            }
        }

        [Options("NetIsOpenInVS")]
        public bool NetOpenInVs
        {
            get
            {
                return m_netOpenInVs;
            }
            set
            {
                m_netOpenInVs = value;
            }
        }

        /// <summary>
        /// Indicates wether to open NET package in Visual studio
        /// </summary>
        [Options("NetIsOpenInVS2005")]
        public bool NetOpenInVs2005
        {
            get
            {
                return m_netOpenInVs2005;
            }
            set
            {
                m_netOpenInVs2005 = value;
            }
        }

        /// <summary>
        /// Indicates wether to launch executable file from NET package after scripting
        /// </summary>
        [Options("NetRun")]
        public bool NetRun
        {
            get
            {
                return m_netRun;
            }
            set
            {
                m_netRun = value;
            }
        }

        /// <summary>
        /// Template of footer for every object in output for every executed database
        /// </summary>
        [Options("ObjFooter")]
        public string ObjFooter
        {
            get
            {
                return m_objFooter;
            }
            set
            {
                m_objFooter = value;
            }
        }

        /// <summary>
        /// Template of header for every object in output for every executed database
        /// </summary>
        [Options("ObjHeader")]
        public string ObjHeader
        {
            get
            {
                return m_objHeader;
            }
            set
            {
                m_objHeader = value;
            }
        }

        /// <summary>
        /// Shows directory that will be used to write output files
        /// </summary>
        [Options("OutputDirectory")]
        public string OutputDirectory
        {
            get
            {
                return m_outputDirectory;
            }
            set
            {
                // Trims surrounding whitespace, so " C:\out " is stored as "C:\out"; null is kept
                // as null.
                if (value != null)
                {
                    m_outputDirectory = value.Trim();
                }
                else
                {
                    m_outputDirectory = value;
                }
            }
        }

        /// <summary>
        /// Type of output to use during scripting one or more databases
        /// </summary>
        [Options("OutputType")]
        public OutputType OutputType
        {
            get
            {
                return m_outputType;
            }
            set
            {
                m_outputType = value;
            }
        }

        /// <summary>
        /// Ownership mapping option
        /// </summary>
        [Options("OwnerMapping")]
        public OwnerMapping OwnerMapping
        {
            get
            {
                return m_ownerMapping;
            }
            set
            {
                m_ownerMapping = value;
            }
        }

        /// <summary>
        /// Indicates wether to include install executables in NET package after scripting or not
        /// </summary>
        [Options("PackageCopyComFile")]
        public bool PackageCopyComFile
        {
            get
            {
                return m_packageCopyComFile;
            }
            set
            {
                m_packageCopyComFile = value;
            }
        }

        /// <summary>
        /// Indicates wether to include data file in NET package after scripting or not
        /// </summary>
        [Options("PackageCopyDatFile")]
        public bool PackageCopyDatFile
        {
            get
            {
                return m_packageCopyDatFile;
            }
            set
            {
                m_packageCopyDatFile = value;
            }
        }

        /// <summary>
        /// Indicates wether to include custom manifest file in NET package after scripting or not
        /// </summary>
        [Options("PackageCopyManifestFile")]
        public bool PackageCopyManifestFile
        {
            get
            {
                return m_packageCopyManifestFile;
            }
            set
            {
                m_packageCopyManifestFile = value;
            }
        }

        /// <summary>
        /// Path to the directory where source control client looks for script files
        /// </summary>
        public string WorkingFolderPerforce
        {
            get
            {
                // Computed on first read and cached, so later changes to the product name do not
                // move the folder for this instance.
                if (m_workingFolderPerforce == null)
                {
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    path = Path.Combine(path, Commons.GetCompanyName());
                    // Spaces are removed from the product name, so a product called "Ren Script"
                    // gives a "RenScript" folder under the company folder.
                    path = Path.Combine(path, ProductInfo.Instance.ProductName.Replace(" ", string.Empty));
                    path = Path.Combine(path, "SourceControl");
                    // Ends with a directory separator so callers can append a file name directly.
                    m_workingFolderPerforce = (path + Path.DirectorySeparatorChar);
                }
                return m_workingFolderPerforce;
            }
        }

        /// <summary>
        /// Defines author 
        /// </summary>
        [Options("PackAuthor")]
        public string PackAuthor
        {
            get
            {
                return m_packAuthor;
            }
            set
            {
                m_packAuthor = value;
            }
        }

        /// <summary>
        /// Defines collate of the database
        /// </summary>
        [Options("PackCollate")]
        public string PackCollate
        {
            get
            {
                return m_packCollate;
            }
            set
            {
                m_packCollate = value;
            }
        }

        /// <summary>
        /// Gets or sets packing comments
        /// </summary>
        [Options("PackComments")]
        public string PackComments
        {
            get
            {
                return m_packComments;
            }
            set
            {
                m_packComments = value;
            }
        }

        /// <summary>
        /// Defines copyright
        /// </summary>
        [Options("PackCopyright")]
        public string PackCopyright
        {
            get
            {
                return m_packCopyright;
            }
            set
            {
                m_packCopyright = value;
            }
        }

        /// <summary>
        /// Defines database logical and physical location location
        /// </summary>
        [Options("PackDatabaseLocation")]
        public string PackDatabaseLocation
        {
            get
            {
                return m_packDatabaseLocation;
            }
            set
            {
                m_packDatabaseLocation = value;
            }
        }

        /// <summary>
        /// Defines database log size and log location
        /// </summary>
        [Options("PackDatabaseSize")]
        public string PackDatabaseSize
        {
            get
            {
                return m_packDatabaseSize;
            }
            set
            {
                m_packDatabaseSize = value;
            }
        }

        [Options("PackDefaultDb")]
        public string PackDefaultDb
        {
            get
            {
                return m_packDefaultDb;
            }
            set
            {
                m_packDefaultDb = value;
            }
        }

        /// <summary>
        /// Defines wether to include app name fomr source in output
        /// </summary>
        [Options("PackIsAppName")]
        public bool PackIsAppName
        {
            get
            {
                return m_packIsAppName;
            }
            set
            {
                m_packIsAppName = value;
            }
        }    

        /// <summary>
        /// Indicates wether to include author name in output
        /// </summary>
        [Options("PackIsAuthor")]
        public bool PackIsAuthor
        {
            get
            {
                return m_packIsAuthor;
            }
            set
            {
                m_packIsAuthor = value;
            }
        }   

        /// <summary>
        /// Indicates wether to include comments in NET package
        /// </summary>
        [Options("PackIsComments")]
        public bool PackIsComments
        {
            get
            {
                return m_packIsComments;
            }
            set
            {
                m_packIsComments = value;
            }
        }

        /// <summary>
        /// Indicates wether to include copyright name in output
        /// </summary>
        [Options("PackIsCopyright")]
        public bool PackIsCopyright
        {
            get
            {
                return m_packIsCopyright;
            }
            set
            {
                m_packIsCopyright = value;
            }
        }    

        /// <summary>
        /// Defines wether to include datatime in output
        /// </summary>
        [Options("PackIsDataTime")]
        public bool PackIsDataTime
        {
            get
            {
                return m_packIsDataTime;
            }
            set
            {
                m_packIsDataTime = value;
            }
        }

        /// <summary>
        /// Indicates wether to include default database name from source in output
        /// </summary>
        [Options("PackIsDefaultDb")]
        public bool PackIsDefaultDb
        {
            get
            {
                return m_packIsDefaultDb;
            }
            set
            {
                m_packIsDefaultDb = value;
            }
        }

        /// <summary>
        /// Indicates wether to include legal text in output
        /// </summary>
        [Options("PackIsLegal")]
        public bool PackIsLegal
        {
            get
            {
                return m_packIsLegal;
            }
            set
            {
                m_packIsLegal = value;
            }
        }

        /// <summary>
        /// Defines legal text
        /// </summary>
        [Options("PackLegal")]
        public string PackLegal
        {
            get
            {
                return m_packLegal;
            }
            set
            {
                m_packLegal = value;
            }
        }

        /// <summary>
        /// Defines log location of the database
        /// </summary>
        [Options("PackLogLocation")]
        public string PackLogLocation
        {
            get
            {
                return m_packLogLocation;
            }
            set
            {
                m_packLogLocation = value;
            }
        }

        /// <summary>
        /// Defines recovery mode of the database
        /// </summary>
        [Options("PackRecoveryMode")]
        public string PackRecoveryMode
        {
            get
            {
                return m_packRecoveryMode;
            }
            set
            {
                m_packRecoveryMode = value;
            }
        }

        /// <summary>
        /// Defines transaction number
        /// </summary>
        [Options("PackTransaction")]
        public string PackTransaction
        {
            get
            {
                return m_packTransaction;
            }
            set
            {
                m_packTransaction = value;
            }
        }

        /// <summary>
        /// Content of the T-SQL script that is configured as post script in a project
        /// </summary>
        [Options("PostScriptEmbeded")]
        public string PostScriptEmbeded
        {
            get
            {
                return m_postScriptEmbeded;
            }
            set
            {
                m_postScriptEmbeded = value;
            }
        }

        /// <summary>
        /// Path to the file with T-SQL script that is configured as post script in a project
        /// </summary>
        [Options("PostScriptFile")]
        public string PostScriptFile
        {
            get
            {
                return m_postScriptFile;
            }
            set
            {
                m_postScriptFile = value;
            }
        }

        /// <summary>
        /// Indicates wether post script should be used at all and should it be executed if db and apply steps are skipped
        /// </summary>
        [Options("PostScriptMode")]
        public ScriptProcessing PostScriptMode
        {
            get
            {
                return m_postScriptMode;
            }
            set
            {
                m_postScriptMode = value;
            }
        }

        /// <summary>
        /// Content of the T-SQL script that is configured as prescript in a project
        /// </summary>
        [Options("PreScriptEmbeded")]
        public string PreScriptEmbeded
        {
            get
            {
                return m_preScriptEmbeded;
            }
            set
            {
                m_preScriptEmbeded = value;
            }
        }

        /// <summary>
        /// Path to the file with T-SQL script that is configured as prescript in a project
        /// </summary>
        [Options("PreScriptFile")]
        public string PreScriptFile
        {
            get
            {
                return m_preScriptFile;
            }
            set
            {
                m_preScriptFile = value;
            }
        }

        /// <summary>
        /// Indicates wether prescript should be used at all and should it be executed if db and apply steps are skipped
        /// </summary>
        [Options("PreScriptMode")]
        public ScriptProcessing PreScriptMode
        {
            get
            {
                return m_preScriptMode;
            }
            set
            {
                m_preScriptMode = value;
            }
        }

        /// <summary>
        /// Defines number of rows between two GO statements in output
        /// </summary>
        [Options("NumberRowAfterGO")]
        public int RowAfterGo
        {
            get
            {
                return m_rowAfterGo;
            }
            set
            {
                m_rowAfterGo = value;
            }
        }

        /// <summary>
        /// Defines row limit to script for table data in teh output
        /// </summary>
        [Options("RowLimit")]
        public int RowLimit
        {
            get
            {
                return m_rowLimit;
            }
            set
            {
                m_rowLimit = value;
            }
        }

        /// <summary>
        /// Path to working directory of source control
        /// </summary>
        public string ScDataDirectory
        {
            get
            {
                // Rebuilt on every read from the local application data folder, "Temp\SelsaRen"
                // and the product name, and always ends with a directory separator.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp\\SelsaRen\\"), ProductInfo.Instance.ProductName) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Indicates wether to script collation info from database
        /// </summary>
        [Options("IsScriptCollations")]
        public bool ScriptCollations
        {
            get
            {
                return m_scriptCollations;
            }
            set
            {
                m_scriptCollations = value;
            }
        }

        /// <summary>
        /// Indicates wether to script drop stetements for objects that are dropped in the process of scripting
        /// </summary>
        [Options("IsScriptDrops")]
        public bool ScriptDrops
        {
            get
            {
                return m_scriptDrops;
            }
            set
            {
                m_scriptDrops = value;
            }
        }

        /// <summary>
        /// Indicates wether extended properties should be scripted or not with database objects
        /// </summary>
        [Options("ScriptExtendedProperties")]
        public bool ScriptExtendedProperties
        {
            get
            {
                return m_scriptExtendedProperties;
            }
            set
            {
                m_scriptExtendedProperties = value;
            }
        }

        /// <summary>
        /// Template of footer for every script in output for every executed database
        /// </summary>
        [Options("ScriptFooter")]
        public string ScriptFooter
        {
            get
            {
                return m_scriptsFooter;
            }
            set
            {
                m_scriptsFooter = value;
            }
        }

        /// <summary>
        /// Template of header for every script in output for every executed database
        /// </summary>
        [Options("ScriptHeader")]
        public string ScriptHeader
        {
            get
            {
                // Two header templates exist; m_sourceType, which only the SourceType setter
                // changes, picks the database template or the file template on read.
                return (m_sourceType == ScriptSourceType.Database ? m_scriptsHeader : m_scriptsFileHeader);
            }
            set
            {
                // The write goes to whichever template m_sourceType currently selects, so setting
                // the source type after the header leaves the other template unchanged.
                if (m_sourceType == ScriptSourceType.Database)
                {
                    m_scriptsHeader = value;
                }
                else
                {
                    m_scriptsFileHeader = value;
                }
            }
        }

        /// <summary>
        /// Indicates wether to script object names in output when many objects are scripted in the same file
        /// </summary>
        [Options("IsScriptNames")]
        public bool ScriptNames
        {
            get
            {
                return m_scriptNames;
            }
            set
            {
                m_scriptNames = value;
            }
        }

        /// <summary>
        /// Indicates wether to script permissions of database object
        /// </summary>
        [Options("IsScriptPermissions")]
        public bool ScriptPermissions
        {
            get
            {
                return m_scriptPermissions;
            }
            set
            {
                m_scriptPermissions = value;
            }
        }

        /// <summary>
        /// Path to the work folder where project is using script files
        /// </summary>
        [Options("ScriptsFolder")]
        public string ScriptsFolder
        {
            get
            {
                return m_scriptsFolder;
            }
            set
            {
                m_scriptsFolder = value;
            }
        }

        /// <summary>
        /// Path to the temporary directory that the library uses
        /// </summary>
        public string ScTempDirectory
        {
            get
            {
                // Unlike ScDataDirectory, this path has no Temp segment: local application data,
                // then SelsaRen, then the product name, with a trailing separator.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelsaRen\\"), ProductInfo.Instance.ProductName) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Comments made by user at commit time when source control client connects to the source control provider
        /// that supports comments
        /// </summary>
        [Options("SourceControlComment")]
        public string SourceControlComment
        {
            get
            {
                // A null or empty comment is replaced by the default comment text and stored, so
                // reads give the default when the field is empty.
                if (String.IsNullOrEmpty(m_sourceControlComment))
                {
                    m_sourceControlComment = Properties.strings.DefaultScComment;
                }
                return m_sourceControlComment;
            }
            set
            {
                m_sourceControlComment = value;
            }
        }

        /// <summary>
        /// Contains the connection to the source control integration.
        /// </summary>
        [Options("SourceControlConnection", true, true)]
        public ScConnectionInfo SourceControlConnection
        {
            get
            {
                return m_sourceControlConnection;
            }
            set
            {
                // Replaces the reference; ApplyXmlProfile instead fills the existing object
                // through Init, so callers holding the old reference see imported values only when
                // import runs.
                m_sourceControlConnection = value;
            }
        }

        /// <summary>
        /// Source control client can assign label to the commited script files or leave it empty if empty lable is
        /// supported by source control provider. This property holds the text of the label assigned to the 
        /// commited script file.
        /// </summary>
        [Options("SourceControlLabel")]
        public string SourceControlLabel
        {
            get
            {
                return m_sourceControlLabel;
            }
            set
            {
                m_sourceControlLabel = value;
            }
        }

        /// <summary>
        /// Indicates wether to set label after commiting script to source control provider or not
        /// </summary>
        [Options("SourceControlSetLabel")]
        public bool SourceControlSetLabel
        {
            get
            {
                return m_sourceControlSetLabel;
            }
            set
            {
                m_sourceControlSetLabel = value;
            }
        }

        /// <summary>
        /// Defines source type of input that library uses
        /// </summary>
        [Options("InputSource")]
        public ScriptSourceType SourceType
        {
            get
            {
                return ScriptSourceType.Database;
            }
            set
            {
                m_sourceType = value;
            }
        }

        /// <summary>
        /// Gets full path to source control repository
        /// </summary>
        public string FullSourceControlRepositoryUrl
        {
            get
            {
                // Compared in lower case, so "Git" and "GIT" select the same case; an unrecognised
                // type gives an empty string.
                switch (SourceControlConnection.SourceControlType.ToLower())
                {
                    case "git":
                    case "mercurial":
                        // Server, a slash, the repository name and the project path with every "$"
                        // removed; for example Server "S", Repository "R" and ProjectPath "$/P"
                        // give "S/R/P".
                        return SourceControlConnection.Server + "/" +
                               SourceControlConnection.Repository +
                               SourceControlConnection.ProjectPath.Replace("$", "");
                    // Subversion and Team Foundation Server build the same string: server followed
                    // by the project path with "$" removed and no separator added.
                    case "subversion":
                        return SourceControlConnection.Server +
                               SourceControlConnection.ProjectPath.Replace("$", "");
                    case "team foundation server":
                        return SourceControlConnection.Server +
                               SourceControlConnection.ProjectPath.Replace("$", "");
                    // Perforce uses depot and workspace, joined with a slash, instead of server
                    // and project path.
                    case "perforce":
                        return SourceControlConnection.Depot + "/" +
                               SourceControlConnection.Workspace;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Path to the temporary file
        /// </summary>
        public string TempFile
        {
            get
            {
                return m_tempFile;
            }
        }

        /// <summary>
        /// Indicates wether to use treat objects as indicidual files during project build
        /// </summary>
        [Options("TreatObjsLoad")]
        public bool TreatObjsLoad
        {
            get
            {
                return m_treatObjsLoad;
            }
            set
            {
                m_treatObjsLoad = value;
            }
        }

        /// <summary>
        /// Indicates wether to use treat objects as indicidual files during scripting
        /// </summary>
        [Options("TreatObjsScr")]
        public bool TreatObjsScr
        {
            get
            {
                return m_treatObjsScr;
            }
            set
            {
                m_treatObjsScr = value;
            }
        }

        /// <summary>
        /// Indicates wether to include TRUNCATE statement during data scripting or not
        /// </summary>
        [Options("Truncate")]
        public bool Truncate
        {
            get
            {
                return m_truncate;
            }
            set
            {
                m_truncate = value;
            }
        }

        /// <summary>
        /// Use option indicates wether or not to use label during source control integration
        /// </summary>
        [Options("UseLabel")]
        public bool UseLabel
        {
            get
            {
                return m_useLabel;
            }
            set
            {
                m_useLabel = value;
            }
        }

        /// <summary>
        /// Use option indicates wether or not to use source control integration
        /// </summary>
        [Options("UseSCIntegration")]
        public bool UseScIntegration
        {
            get
            {
                return m_useScIntegration;
            }
            set
            {
                m_useScIntegration = value;
            }
        }

        /// <summary>
        /// Indicates wether the mode of executing should be visible to user or not
        /// </summary>
        [Options("VisibleMode")]
        public bool VisibleMode
        {
            get
            {
                return m_visibleMode;
            }
            set
            {
                m_visibleMode = value;
            }
        }

        /// <summary>
        /// Indicates wether it should be created settings file based on selected database for scripting
        /// </summary>
        internal bool CreateDatabaseSettingsFile
        {
            get
            {
                // True only when Granularity is on, output goes to a file, script folder or source
                // control, and the mode includes metadata; for example Granularity with mode Data
                // alone gives false.
                return (this.Granularity &&
                        (OutputType.File == OutputType ||
                         OutputType.ScriptFolder == OutputType ||
                         OutputType.SourceControl == OutputType) &&
                        (Mode.Metadata == m_mode || Mode.Both == m_mode));
            }
        }

        internal bool GenerateMultipleFiles
        {
            get
            {
                // Either option on its own is enough to split the output into several files.
                return Granularity || CreateSeparateFileForEachDatabase;
            }
        }

        internal string OutputFile
        {
            get
            {
                return m_outputFile;
            }
            set
            {
                // Same trimming rule as OutputDirectory: whitespace is removed from both ends and
                // null is stored unchanged.
                if (value != null)
                {
                    m_outputFile = value.Trim();
                }
                else
                {
                    m_outputFile = value;
                }
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Checks an object is a Valid DateTime format string or not
        /// </summary>
        /// <param name="format">The string needed to check</param>
        /// <returns>true if the string object is a Valid DateTime format string, false if not</returns>        
        public static bool IsDateTimeFormatValidHeavy(string format)
        {
            // Only the character set is checked, not the order of the characters: "yyyy-MM-dd" and
            // "dd MMM yyyy" both pass, while "HH:mm tt" fails on 't'. An empty string passes
            // because the loop never runs.
            string filteredFormat = format;

            for (int index = 0; index < filteredFormat.Length; index++)
            {
                // Lower-casing with the invariant culture lets 'M' and 'H' pass through the same
                // tests as 'm' and 'h'.
                char ch = char.ToLower(filteredFormat[index], CultureInfo.InvariantCulture);
                if (ch != 'd' && ch != 'y' && ch != 'm' && ch != 'f' && ch != 'h' && ch != 's' &&
                    ch != '.' && ch != '/' && ch != '\\' && ch != ' ' && ch != ':' && ch != '-')
                {
                    return false;
                }
            }

            // Reached only when every character belongs to the allowed set.
            return true;
        }

        /// <summary>
        /// Make copy of the instance
        /// </summary>
        /// <returns>Copy of the instance</returns>
        public ProjectOptions Clone()
        {
            // MemberwiseClone makes a shallow copy: the individual scripts list, the native driver
            // dictionary, the mapping table, the alter-names dictionary, the connection object and
            // the file-name map are shared with the original. For example, clearing
            // IndividualScripts on the clone also empties the original's list.
            ProjectOptions newOptions = (ProjectOptions)this.MemberwiseClone();
            return newOptions;
        }

        /// <summary>
        /// Copy this project options
        /// </summary>
        /// <returns>A copy of this project options</returns>
        public ProjectOptions Copy()
        {
            // Does the same shallow copy as Clone, so the same reference fields are shared between
            // the copy and the original.
            return (ProjectOptions)MemberwiseClone();
        }

        /// <summary>
        /// Export options in Xml.
        /// </summary>
        /// <returns>Options in Xml.</returns>
        public string ExportToXmlNode()
        {
            // Writes every option with its real value; GetForErrorReport is the variant that hides
            // confidential data.
            return ExportToXmlNode(false);
        }

        /// <summary>
        /// Returns string representation of project options xml for error reporting module.
        /// </summary>
        /// <returns>String representation of project options xml for error reporting module.</returns>
        public string GetForErrorReport()
        {
            // Passing true makes export replace the value of each option whose attribute reports
            // CanContainConfidentialData with the result of SubstituteConfidentialData.
            return ExportToXmlNode(true);
        }

        /// <summary>
        /// Import project from xml node.
        /// </summary>
        /// <param name="xmlOptions">Project options in Xml format.</param>
        public void ImportFromXml(string xmlOptions)
        {
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities named in the
            // text while loading.
            xdoc.XmlResolver = null;
            try
            {
                // Any exception from parsing or from applying the profile ends in the empty catch
                // below, so a failure part-way leaves the options already applied in place and
                // reports nothing to the caller.
                xdoc.LoadXml(xmlOptions);

                // Item(0) is null when no Options element exists anywhere, and the type test is
                // then false, so text without one changes nothing.
                if (xdoc.GetElementsByTagName("Options").Item(0) is XmlElement)
                {
                    // Passes the document's first child; ApplyXmlProfile accepts either the
                    // Options element itself or a node with an Options child.
                    ApplyXmlProfile(xdoc.FirstChild);
                }
            }
            catch
            {
            }

        }
        #endregion

        #region private methods
        internal void ApplyXmlProfile(XmlNode rootElement)
        {
            // Record whether OwnerMapping and ManageOwners appeared in the profile; after the loop
            // they decide whether IsManageOwners is forced on.
            bool wasManageOwners = false;
            bool isManageOwners = false;

            XmlElement optionsElement;
            // The name comparison ignores case, so an "options" root element is accepted as well.
            if (String.Compare(rootElement.Name, "Options", true) == 0)
            {
                optionsElement = (XmlElement)rootElement;
            }
            else
            {
                optionsElement = (XmlElement)rootElement.SelectSingleNode("Options");
            }
            // A missing or non-numeric version attribute gives -1, which is what the converter
            // then receives.
            int version = GetVersion(optionsElement);

            // GetElementsByTagName searches all descendants, so Option elements nested at any
            // depth inside the root are processed.
            XmlNodeList xnl = optionsElement.GetElementsByTagName("Option");
            // Properties are read from the runtime type, so a derived class's tagged properties
            // are also matched here.
            PropertyInfo[] properties = this.GetType().GetProperties();
            // The converter sees each val option first and gathers source control values from it;
            // at the end it builds the connection unless a serialized connection was read.
            SourceControlOptionsConverter scConverter = new SourceControlOptionsConverter(version);
            foreach (XmlElement xn in xnl)
            {
                XmlNode attId = xn.Attributes.GetNamedItem("id");
                XmlNode attVal = xn.Attributes.GetNamedItem("val");
                // No val attribute means the value is stored as element content written by
                // XmlSerializer, so only properties whose attribute reports Serializable are
                // candidates.
                if (null == attVal)
                {
                    foreach (PropertyInfo pi in properties)
                    {
                        OptionsAttribute optionAttribute = Attribute.GetCustomAttribute(pi, typeof(OptionsAttribute)) as OptionsAttribute;
                        if (null != optionAttribute && true == optionAttribute.Serializable)
                        {
                            // Matching uses the C# property name, not the attribute name, compared
                            // case-insensitively, so an element-content option only loads while
                            // its id equals its property name.
                            if (0 == String.Compare(pi.Name, attId.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                // The connection is not assigned through the setter; its content
                                // is copied into the existing object so the reference held by the
                                // options stays the same.
                                if (pi.PropertyType == typeof(ScConnectionInfo))
                                {
                                    XmlSerializer deserializer = new XmlSerializer(typeof(ScConnectionInfo));
                                    using (XmlNodeReader reader = new XmlNodeReader(xn.FirstChild))
                                    {
                                        try
                                        {
                                            ScConnectionInfo sci = (ScConnectionInfo)deserializer.Deserialize(reader);
                                            // Init also receives the IsSQLAzure flag of the
                                            // current project's database, which must be a
                                            // BaseDatabase for the cast to succeed.
                                            m_sourceControlConnection.Init(
                                                sci,
                                                ((BaseDatabase)ScriptProject.Instance.Database).IsSQLAzure, false);
                                            // Stops the end-of-method conversion from overwriting
                                            // the connection just read with values gathered from
                                            // val options.
                                            scConverter.SuppressConversion = true;
                                        }
                                        catch (SystemException)
                                        {
                                            // A deserialization failure skips to the next property
                                            // in the inner loop, leaving the connection as it was.
                                            continue;
                                        }
                                    }
                                }
                                else if (pi.CanWrite)
                                {
                                    // A serializer is built for the declared property type, so the
                                    // element content must be that type's XmlSerializer form, as
                                    // export writes it.
                                    XmlSerializer xs = new XmlSerializer(pi.PropertyType);

                                    using (XmlNodeReader reader = new XmlNodeReader(xn.FirstChild))
                                    {
                                        try
                                        {
                                            object value = xs.Deserialize(reader);
                                            // Assigns through the property setter, so setter logic
                                            // such as MapDbTypeToFileName copying into its
                                            // existing map still applies.
                                            pi.SetValue(this, value, null);
                                        }
                                        catch (SystemException)
                                        {
                                            // Malformed content for this property is ignored and
                                            // its current value is kept.
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Every val option goes to the converter first; when it reports a conversion,
                    // the option is not matched against properties at all.
                    bool bWasConversion = scConverter.ConvertOption(attId.Value, attVal.Value);
                    if (!bWasConversion)
                    {
                        foreach (PropertyInfo pi in properties)
                        {
                            OptionsAttribute optionAttribute = Attribute.GetCustomAttribute(pi, typeof(OptionsAttribute)) as OptionsAttribute;
                            // Val options match properties whose attribute is not Serializable, by
                            // the attribute name ignoring case; for example id
                            // "IsExludeSystemTable" sets ExcludeSysTables.
                            if (null != optionAttribute && false == optionAttribute.Serializable &&
                                0 == String.Compare(optionAttribute.Name, attId.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                // Only the presence of these two options is recorded here; their
                                // values are still set by the code below.
                                if (StrUtilsEx.AreEqual("OwnerMapping", optionAttribute.Name))
                                {
                                    wasManageOwners = true;
                                }
                                else if (StrUtilsEx.AreEqual("ManageOwners", optionAttribute.Name))
                                {
                                    isManageOwners = true;
                                }


                                // Read-only properties are skipped, except the list and dictionary
                                // types, which are filled in place through their getters.
                                if (pi.CanWrite || typeof(List<IIndividualScript>) == pi.PropertyType || typeof(Dictionary<string, INativeDriverOptions>) == pi.PropertyType)
                                {
                                    try
                                    {
                                        if (pi.PropertyType == typeof(String))
                                        {
                                            pi.SetValue(this, attVal.Value, null);
                                        }
                                        else if (pi.PropertyType == typeof(Int32))
                                        {
                                            // Text that does not parse gives 0 rather than keeping
                                            // the old value; for example "1,000" or "abc" sets the
                                            // property to 0.
                                            int iVal = 0;
                                            try
                                            {
                                                iVal = Int32.Parse(attVal.Value);
                                            }
                                            catch
                                            {
                                                // push trough
                                            }
                                            pi.SetValue(this, iVal, null);
                                        }
                                        else if (pi.PropertyType == typeof(Boolean))
                                        {
                                            bool bVal = false;
                                            // Only "true", in any case, gives true; "True" written
                                            // by export matches, while "1" or "yes" gives false.
                                            if (attVal.Value.ToLower() == "true")
                                            {
                                                bVal = true;
                                            }
                                            pi.SetValue(this, bVal, null);
                                        }
                                        else if (pi.PropertyType == typeof(Encoding))
                                        {
                                            // Starts at Unicode, so a name outside the five known
                                            // ones, including the empty value export writes for an
                                            // unknown encoding, sets Unicode.
                                            Encoding enVal = Encoding.Unicode;
                                            try
                                            {
                                                if (attVal.Value.ToLower() == "ascii")
                                                {
                                                    enVal = Encoding.ASCII;
                                                }
                                                else if (attVal.Value.ToLower() == "default")
                                                {
                                                    enVal = Encoding.Default;
                                                }
                                                else if (attVal.Value.ToLower() == "unicode")
                                                {
                                                    enVal = Encoding.Unicode;
                                                }
                                                else if (attVal.Value.ToLower() == "utf7")
                                                {
                                                    enVal = Encoding.UTF7;
                                                }
                                                else if (attVal.Value.ToLower() == "utf8")
                                                {
                                                    enVal = Encoding.UTF8;
                                                }
                                            }
                                            catch
                                            {
                                                // push trough
                                            }
                                            if (enVal != null)
                                            {
                                                pi.SetValue(this, enVal, null);
                                            }
                                        }
                                        else if (pi.PropertyType == typeof(Mode) || pi.PropertyType == typeof(Insert) ||
                                                pi.PropertyType == typeof(OutputType) || pi.PropertyType == typeof(OwnerMapping) ||
                                                pi.PropertyType == typeof(ScriptProcessing) || pi.PropertyType == typeof(IncludingOwners)
                                        )
                                        {
                                            object objVal = null;
                                            try
                                            {
                                                // Enum.Parse accepts names in any case and numeric
                                                // strings, so the integers export writes parse back;
                                                // an unknown name raises ArgumentException and the
                                                // property keeps its value.
                                                objVal = Enum.Parse(pi.PropertyType, attVal.Value, true);
                                            }
                                            catch (ArgumentException)
                                            {
                                                // just push through
                                            }
                                            if (objVal != null)
                                            {
                                                pi.SetValue(this, objVal, null);
                                            }
                                        }
                                        else if (pi.PropertyType == typeof(DataTable))
                                        {
                                            // A new table replaces the old one, so rows not
                                            // present in the profile are dropped.
                                            DataTable tblVal = new DataTable();
                                            tblVal.Columns.Add("Name", typeof(String));
                                            tblVal.Columns.Add("Owner", typeof(String));
                                            // Pairs are separated by ';' and split on ':'; for
                                            // "dbo:app;sales:app;" two rows are added, and the
                                            // empty entry after the final ';' is skipped because
                                            // it has one part.
                                            foreach (string _mapping in attVal.Value.Split(';'))
                                            {
                                                string[] _split = _mapping.Split(':');
                                                // Only entries with exactly one ':' become rows;
                                                // "a:b:c" has three parts and is ignored.
                                                if (_split.Length == 2)
                                                {
                                                    tblVal.Rows.Add(_split[0], _split[1]);
                                                }
                                            }
                                            pi.SetValue(this, tblVal, null);
                                        }
                                        else if (pi.PropertyType == typeof(List<IIndividualScript>))
                                        {
                                            // The list is filled through the getter because the
                                            // property has no setter; the val text, "list" on
                                            // export, is not read.
                                            List<IIndividualScript> lstVal = pi.GetValue(this, null) as List<IIndividualScript>;
                                            if (null != lstVal)
                                            {
                                                // Cleared first so the profile's scripts replace the
                                                // current ones rather than being appended to them.
                                                lstVal.Clear();
                                                foreach (XmlNode node in xn.ChildNodes)
                                                {
                                                    if (0 == String.Compare(node.Name, "script", true))
                                                    {
                                                        XmlNode xnPath = node.Attributes.GetNamedItem("path");
                                                        // A missing path or order attribute, or an order
                                                        // that does not parse, throws; the outer catch then
                                                        // stops reading, leaving only the scripts added so
                                                        // far.
                                                        IIndividualScript iscript = new IndividualScript(Int32.Parse(node.Attributes.GetNamedItem("order").Value), xnPath.Value);
                                                        lstVal.Add(iscript);
                                                    }
                                                }
                                            }
                                        }
                                        else if (pi.PropertyType == typeof(Dictionary<string, INativeDriverOptions>))
                                        {
                                            // Filled in place like the script list; the val marker
                                            // written by export is not read.
                                            Dictionary<string, INativeDriverOptions> dictVal = pi.GetValue(this, null) as Dictionary<string, INativeDriverOptions>;
                                            if (null != dictVal)
                                            {
                                                // Cleared first, so driver types absent from the
                                                // profile are removed.
                                                dictVal.Clear();
                                                foreach (XmlNode node in xn.ChildNodes)
                                                {
                                                    if (0 == String.Compare(node.Name, "nd_option", true))
                                                    {
                                                        XmlNode xnNdType = node.Attributes.GetNamedItem("type");
                                                        XmlNode xnNdHost = node.Attributes.GetNamedItem("host");
                                                        XmlNode xnNdUser = node.Attributes.GetNamedItem("user");
                                                        XmlNode xnNdUserp = node.Attributes.GetNamedItem("userp");
                                                        XmlNode xnNdRepository = node.Attributes.GetNamedItem("repository");
                                                        XmlNode xnNdProject = node.Attributes.GetNamedItem("project");

                                                        // A missing attribute throws, and the catch below
                                                        // stops reading the remaining entries. The userp
                                                        // text goes into the constructor, which stores it
                                                        // without encrypting, matching the stored form that
                                                        // export wrote.
                                                        INativeDriverOptions ndOptions = new NativeDriverOptions(xnNdHost.Value, xnNdUser.Value, xnNdUserp.Value, xnNdRepository.Value, xnNdProject.Value);
                                                        // The type attribute is the key; a repeated type
                                                        // replaces the entry read before it.
                                                        dictVal[xnNdType.Value] = ndOptions;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch // just push trough
                                    {
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // A profile with OwnerMapping but no ManageOwners option turns owner management on;
            // when both appear, the imported value of each is kept.
            if (wasManageOwners && !isManageOwners)
            {
                m_isManageOwners = true;
            }

            // Still false when no serialized connection was read, so the connection is then built
            // from what the converter gathered from val options.
            if (scConverter.SuppressConversion == false)
            {
                m_sourceControlConnection.Init(scConverter.DoConversion(), ((BaseDatabase)ScriptProject.Instance.Database).IsSQLAzure, false);
            }
        }

        /// <summary>
        /// Reads the version attribute of the Options element with invariant culture; a missing or
        /// non-numeric value gives -1, while "2" gives 2.
        /// </summary>
        static int GetVersion(XmlElement node)
        {
            int v;
            if (!Int32.TryParse(node.GetAttribute("version"), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                v = -1;
            return v;
        }

        string ExportToXmlNode(bool forErrorReport)
        {
            // sb collects the whole Options document; sb1 holds the child elements of the current
            // option and is emptied for each property.
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            // The version written here is what GetVersion reads back on import.
            sb.AppendFormat("<Options version=\"{0}\">", VERSION);
            // Looked up by name, so properties come from ProjectOptions itself even when this is a
            // derived instance; if the lookup fails, the result is an empty string.
            Type t = Type.GetType("SelsaRen.Script.CoreProject.ProjectOptions");
            if (t == null)
            {
                return string.Empty;
            }
            object[] props = t.GetProperties();
            foreach (object o in props)
            {
                PropertyInfo pi = (PropertyInfo)o;
                object[] attrProp = Attribute.GetCustomAttributes(pi, typeof(OptionsAttribute));

                // Only properties tagged with an Options attribute are written; the others, such
                // as TempFile and ScDataDirectory, are left out.
                if (attrProp.Length > 0)
                {
                    sb1.Length = 0;
                    string value = string.Empty;
                    // The id is the attribute's name, which is what ApplyXmlProfile matches val
                    // options against.
                    string result = StrUtils.XmlEncode(((OptionsAttribute)attrProp[0]).Name);
                    if (pi.CanRead)
                    {
                        try
                        {
                            // For an error report, confidential options are written as a val
                            // attribute holding the substituted text, before any other formatting,
                            // even when the option is otherwise serializable.
                            if (forErrorReport && ((OptionsAttribute)attrProp[0]).CanContainConfidentialData)
                            {
                                value = StrUtils.XmlEncode(OptionsAttribute.SubstituteConfidentialData(pi.GetValue(this, null)));
                                sb.AppendFormat("<Option id='{0}' val='{1}'/>", result, value);
                                continue;
                            }
                            // Serializable options are written as element content; a null value
                            // writes no element, so import leaves that property unchanged.
                            if (((OptionsAttribute)attrProp[0]).Serializable)
                            {
                                object ogetObj = pi.GetValue(this, null);
                                if (ogetObj != null)
                                {
                                    XmlSerializer serializer = new XmlSerializer(ogetObj.GetType());
                                    // The StringWriter wraps sb itself, so the serialized element
                                    // is appended straight into the Options document at this
                                    // position.
                                    using (StringWriter writer = new StringWriter(sb))
                                    using (XmlTextWriter xmlTextWriter = new XmlTextWriter(writer))
                                    {
                                        xmlTextWriter.Indentation = 2;
                                        XmlWriterSettings xmlSettings = new XmlWriterSettings();
                                        xmlSettings.OmitXmlDeclaration = true;
                                        xmlSettings.Indent = true;
                                        // Fragment conformance allows writing a bare Option
                                        // element without a document root or XML declaration.
                                        xmlSettings.ConformanceLevel = ConformanceLevel.Fragment;
                                        using (XmlWriter xmlWriter = XmlWriter.Create(xmlTextWriter, xmlSettings))
                                        {
                                            xmlWriter.WriteStartElement("Option");
                                            xmlWriter.WriteAttributeString("id", result);
                                            XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
                                            // An empty prefix mapped to an empty namespace keeps
                                            // the serializer from adding its default namespace
                                            // declarations to the output.
                                            xmlNamespaces.Add(string.Empty, string.Empty);
                                            serializer.Serialize(xmlWriter, ogetObj, xmlNamespaces);
                                            xmlWriter.WriteEndElement();
                                            xmlWriter.Close();
                                        }
                                    }
                                }
                                // Skips the val attribute formatting at the end, which would
                                // otherwise add a second Option element for this property.
                                continue;
                            }
                            if (pi.PropertyType.IsEnum)
                            {
                                // Enums are written as their integer value, which Enum.Parse on
                                // import accepts as a numeric string.
                                value = StrUtils.XmlEncode(Convert.ToInt32(pi.GetValue(this, null)).ToString());
                            }
                            else if (pi.PropertyType == typeof(Encoding))
                            {
                                Encoding oEnc = pi.GetValue(this, null) as Encoding;
                                if (oEnc != null)
                                {
                                    // The comparisons are reference equality against the static
                                    // Encoding instances, so a separately created encoding object
                                    // leaves the value empty, and import then sets Unicode.
                                    if (oEnc == Encoding.ASCII)
                                    {
                                        value = "ascii";
                                    }
                                    else if (oEnc == Encoding.Default)
                                    {
                                        value = "default";
                                    }
                                    else if (oEnc == Encoding.Unicode)
                                    {
                                        value = "unicode";
                                    }
                                    else if (oEnc == Encoding.UTF7)
                                    {
                                        value = "utf7";
                                    }
                                    else if (oEnc == Encoding.UTF8)
                                    {
                                        value = "utf8";
                                    }
                                }
                                else
                                {
                                    // A null encoding is written as "unicode", which matches the
                                    // import default.
                                    value = "unicode";
                                }
                            }
                            else if (pi.PropertyType == typeof(DataTable))
                            {
                                DataTable dtUserMapping = pi.GetValue(this, null) as DataTable;
                                if (dtUserMapping != null)
                                {
                                    try
                                    {
                                        foreach (System.Data.DataRow row in dtUserMapping.Rows)
                                        {
                                            // Each row becomes "Name:Owner;", for example
                                            // "dbo:app;", which is the format import splits on ';'
                                            // and ':'.
                                            string s = row["Name"].ToString() + ":" + row["Owner"].ToString() + ";";
                                            value = value + StrUtils.XmlEncode(s);
                                        }
                                    }
                                    catch
                                    {
                                        // fine then just don't include
                                        value = string.Empty;
                                    }
                                }
                            }
                            else if (pi.PropertyType == typeof(List<IIndividualScript>))
                            {
                                List<IIndividualScript> scripts = pi.GetValue(this, null) as List<IIndividualScript>;
                                if (scripts != null)
                                {
                                    // The val text is only a marker; the scripts themselves go
                                    // into sb1 as child script elements carrying path and order.
                                    value = "list";
                                    foreach (IIndividualScript script in scripts)
                                    {
                                        sb1.AppendFormat("<script path='{0}' order='{1}'/>", StrUtils.XmlEncode(script.Path), script.Order);
                                    }
                                }
                                else
                                {
                                    // The "null" marker has no children, so import clears the list
                                    // and adds nothing.
                                    value = "null";
                                }
                            }
                            else if (pi.PropertyType == typeof(Dictionary<string, INativeDriverOptions>))
                            {
                                Dictionary<string, INativeDriverOptions> dictVal = pi.GetValue(this, null) as Dictionary<string, INativeDriverOptions>;
                                if (null != dictVal)
                                {
                                    // Each driver entry becomes an nd_option child carrying its
                                    // key as the type attribute, with all values XML-encoded.
                                    value = "nd_options";
                                    foreach (string key in dictVal.Keys)
                                    {
                                        NativeDriverOptions ndOptions = dictVal[key] as NativeDriverOptions;
                                        if (null != ndOptions)
                                        {
                                            // The userp attribute receives NativeDriverUserp, the
                                            // password in stored form, which import passes back to
                                            // the constructor unchanged.
                                            string szTag = @"<nd_option type='{0}' host='{1}' user='{2}' userp='{3}' repository='{4}' project='{5}'/>";
                                            sb1.AppendFormat(szTag,
                                                StrUtils.XmlEncode(key),
                                                StrUtils.XmlEncode(ndOptions.NativeDriverHost),
                                                StrUtils.XmlEncode(ndOptions.NativeDriverUser),
                                                StrUtils.XmlEncode(ndOptions.NativeDriverUserp),
                                                StrUtils.XmlEncode(ndOptions.NativeDriverRepository),
                                                StrUtils.XmlEncode(ndOptions.NativeDriverProject)
                                                );
                                        }
                                    }
                                }
                                else
                                {
                                    value = "null";
                                }
                            }

                            else
                            {
                                object o1 = pi.GetValue(this, null);
                                if (o1 == null)
                                {
                                    value = string.Empty;
                                }
                                else
                                {
                                    // Other types use ToString, so strings are written as they are
                                    // and booleans as "True" or "False", which import reads
                                    // case-insensitively.
                                    value = StrUtils.XmlEncode(o1.ToString());
                                }
                            }
                        }
                        catch
                        {
                            // catch if something wrong with reflection
                            // just not encluding the value
                        }
                    }
                    // Options without child elements are written self-closing; options with
                    // children, such as the script list, wrap them in the Option element.
                    if (sb1.Length == 0)
                    {
                        sb.AppendFormat("<Option id='{0}' val='{1}'/>", result, value);
                    }
                    else
                    {
                        sb.AppendFormat("<Option id='{0}' val='{1}'>{2}</Option>", result, value, sb1);
                    }
                }
            }
            // Closes the root opened at the start; the returned string has no XML declaration.
            sb.Append("</Options>");
            return sb.ToString();
        }
        #endregion
    }
}
