/*
 * Holds a project's scripting options as public properties tagged with an Options attribute, and
 * moves them to and from an XML profile by reflection. ExportToXmlNode walks the public properties
 * and writes each tagged one as an Option element with id and val attributes, or as nested
 * serialized XML when the attribute is marked serializable. ApplyXmlProfile reads those elements
 * back. It matches plain values by attribute name and serialized ones by property name, and
 * converts the text according to the property's type. A shared static DefaultOptions instance
 * exists, and Clone and GetTempCopy make shallow copies. Nested types hold per-driver connection
 * settings and ordered individual script paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI.Controls.AxDateFormat;
using SelsaRen.Script.Core.AddIns;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Exceptions;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Core;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Project options
    /// </summary>
    public class ProjectOptions : IDateFormat
    {
        /// <summary>
        /// Default scripter option
        /// </summary>
        public static ProjectOptions DefaultOptions
        {
            // Returns the instance created when the type is initialized, unless a caller has since
            // replaced it through the setter.
            get { return s_defaultOptions; }
            // Replaces the shared instance; code that already holds the previous reference keeps
            // using that object.
            set { s_defaultOptions = value; }
        }

        #region Core Options

        /// <summary>
        /// Has no setter, yet ApplyXmlProfile still accepts this property because of its type check
        /// and refills the existing list in place; export writes each entry as a nested script
        /// element.
        /// </summary>
        [Options("IndividualScripts")]
        public List<IIndividualScript> IndividualScripts
        {
            get { return m_individualScripts; }
        }

        /// <summary>
        /// Starts as an empty string and is saved and loaded as plain text under the same id.
        /// </summary>
        [Options("ScriptsFolder")]
        public string ScriptsFolder
        {
            get { return m_scriptsFolder; }
            set { m_scriptsFolder = value; }
        }
        /// <summary>
        /// Booleans like this one load as true only when the XML text is "true" in any letter case;
        /// any other text, including "1", loads as false.
        /// </summary>
        [Options("UseSCIntegration")]
        public bool UseScIntegration
        {
            get { return m_useScIntegration; }
            set { m_useScIntegration = value; }
        }

        [Options("UseLabel")]
        public bool UseLabel
        {
            get { return m_useLabel; }
            set { m_useLabel = value; }
        }

        /// <summary>
        /// Defaults to true, so a fresh instance reports true until a profile or caller turns it
        /// off.
        /// </summary>
        [Options("ClearFolderBeforeGet")]
        public bool ClearFolderBeforeGet
        {
            get { return m_clearFolderBeforeGet; }
            set { m_clearFolderBeforeGet = value; }
        }

        [Options("InputSource")]
        public ScriptSourceType SourceType
        {
            get { return ScriptSourceType.Database; }
            // The stored value decides which of the paired fields PackagenameTemplate and
            // ScriptHeader read and write, so it must be set before those templates are assigned.
            set { m_sourceType = value; }
        }
        /// <summary>
        /// Enum-typed options are exported as their integer value and loaded through Enum.Parse,
        /// which accepts either a name or a number.
        /// </summary>
        [Options("PreScriptMode")]
        public ScriptProcessing PreScriptMode
        {
            get { return m_preScriptMode; }
            set { m_preScriptMode = value; }
        }
        [Options("PostScriptMode")]
        public ScriptProcessing PostScriptMode
        {
            get { return m_postScriptMode; }
            set { m_postScriptMode = value; }
        }
        /// <summary>
        /// Held as free text with no validation; PreScriptMode is stored separately and is not
        /// consulted here.
        /// </summary>
        [Options("PreScriptEmbeded")]
        public string PreScriptEmbeded
        {
            get { return m_preScriptEmbeded; }
            set { m_preScriptEmbeded = value; }
        }
        [Options("PostScriptEmbeded")]
        public string PostScriptEmbeded
        {
            get { return m_postScriptEmbeded; }
            set { m_postScriptEmbeded = value; }
        }
        /// <summary>
        /// File paths are stored exactly as given; nothing here checks that the file exists.
        /// </summary>
        [Options("PreScriptFile")]
        public string PreScriptFile
        {
            get { return m_preScriptFile; }
            set { m_preScriptFile = value; }
        }
        [Options("PostScriptFile")]
        public string PostScriptFile
        {
            get { return m_postScriptFile; }
            set { m_postScriptFile = value; }
        }
        [Options("TreatObjsScr")]
        public bool TreatObjsScr
        {
            get { return m_treatObjsScr; }
            set { m_treatObjsScr = value; }
        }
        [Options("TreatObjsLoad")]
        public bool TreatObjsLoad
        {
            get { return m_treatObjsLoad; }
            set { m_treatObjsLoad = value; }
        }
        [Options("IncludeLogins")]
        public bool IncludeLogins
        {
            get { return m_includeLogins; }
            set { m_includeLogins = value; }
        }
        [Options("IncrementBuildVersion")]
        public bool IncrementBuildVersion
        {
            get { return m_incrementBuildVersion; }
            set { m_incrementBuildVersion = value; }
        }
        /// <summary>
        /// Defaults to 1. When loaded from XML, text that int.Parse rejects becomes 0 rather than
        /// leaving the value unchanged, so val='abc' sets this to 0.
        /// </summary>
        [Options("MajorVersion")]
        public int MajorVersion
        {
            get { return m_majorVersion; }
            set { m_majorVersion = value; }
        }
        [Options("MinorVersion")]
        public int MinorVersion
        {
            get { return m_minorVersion; }
            set { m_minorVersion = value; }
        }
        /// <summary>
        /// Starts at 1 like MajorVersion and MinorVersion; this class only stores it and never
        /// increments it.
        /// </summary>
        [Options("BuildVersion")]
        public int BuildVersion
        {
            get { return m_buildVersion; }
            set { m_buildVersion = value; }
        }
        [Options("IsScriptCreateDb")]
        public bool IsScriptCreateDb
        {
            get { return m_isScriptCreateDb; }
            set { m_isScriptCreateDb = value; }
        }
        [Options("IsScriptFilegroups")]
        public bool IsScriptFilegroups
        {
            get { return m_isScriptFilegroups; }
            set { m_isScriptFilegroups = value; }
        }
        [Options("VisibleMode")]
        public bool VisibleMode
        {
            get { return m_visibleMode; }
            set { m_visibleMode = value; }
        }
        /// <summary>
        /// The Pack options hold installer metadata as plain strings and flags; each string keeps
        /// its default until a profile or caller overrides it.
        /// </summary>
        [Options("PackIsDefaultDb")]
        public bool PackIsDefaultDb
        {
            get { return m_packIsDefaultDb; }
            set { m_packIsDefaultDb = value; }
        }
        [Options("PackDefaultDb")]
        public string PackDefaultDb
        {
            get { return m_packDefaultDb; }
            set { m_packDefaultDb = value; }
        }
        [Options("PackIsAppName")]
        public bool PackIsAppName
        {
            get { return m_packIsAppName; }
            set { m_packIsAppName = value; }
        }
        [Options("PackIsAuthor")]
        public bool PackIsAuthor
        {
            get { return m_packIsAuthor; }
            set { m_packIsAuthor = value; }
        }
        [Options("PackIsCopyright")]
        public bool PackIsCopyright
        {
            get { return m_packIsCopyright; }
            set { m_packIsCopyright = value; }
        }
        [Options("PackIsComments")]
        public bool PackIsComments
        {
            get { return m_packIsComments; }
            set { m_packIsComments = value; }
        }
        [Options("PackIsLegal")]
        public bool PackIsLegal
        {
            get { return m_packIsLegal; }
            set { m_packIsLegal = value; }
        }
        [Options("PackComments")]
        public string PackComments
        {
            get { return m_packComments; }
            set { m_packComments = value; }
        }
        [Options("PackAuthor")]
        public string PackAuthor
        {
            get { return m_packAuthor; }
            set { m_packAuthor = value; }
        }
        [Options("PackCopyright")]
        public string PackCopyright
        {
            get { return m_packCopyright; }
            set { m_packCopyright = value; }
        }
        [Options("PackLegal")]
        public string PackLegal
        {
            get { return m_packLegal; }
            set { m_packLegal = value; }
        }
        /// <summary>
        /// Kept as free text such as the default "10 MB"; no size parsing happens in this class.
        /// </summary>
        [Options("PackDatabaseSize")]
        public string PackDatabaseSize
        {
            get { return m_packDatabaseSize; }
            set { m_packDatabaseSize = value; }
        }
        [Options("PackDatabaseLocation")]
        public string PackDatabaseLocation
        {
            get { return m_packDatabaseLocation; }
            set { m_packDatabaseLocation = value; }
        }
        [Options("PackLogLocation")]
        public string PackLogLocation
        {
            get { return m_packLogLocation; }
            set { m_packLogLocation = value; }
        }
        [Options("PackCollate")]
        public string PackCollate
        {
            get { return m_packCollate; }
            set { m_packCollate = value; }
        }
        [Options("PackRecoveryMode")]
        public string PackRecoveryMode
        {
            get { return m_packRecoveryMode; }
            set { m_packRecoveryMode = value; }
        }
        [Options("PackTransaction")]
        public string PackTransaction
        {
            get { return m_packTransaction; }
            set { m_packTransaction = value; }
        }
        /// <summary>
        /// Defaults to Constants.DefaultPath and is saved and loaded as plain text.
        /// </summary>
        [Options("OutputDirectory")]
        public string OutputDirectory
        {
            get { return m_outputDirectory; }
            set
            {
                // Trims leading and trailing white space and keeps null as null, so " out " is
                // stored as "out".
                m_outputDirectory = value != null ? value.Trim() : value;
            }
        }

        /// <summary>
        /// Has no Options attribute, so it is never exported or loaded; it is rebuilt on every
        /// read.
        /// </summary>
        public string ScTempDirectory
        {
            get
            {
                // Current User AppData folder
                string szPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The trailing separator in the literal makes Path.Combine append the product
                // folder directly beneath it.
                szPath = Path.Combine(szPath, "SelsaRen\\");

                // Exact product sub folder
                szPath = Path.Combine(szPath, ProductInfo.Instance.ProductName.Replace(" ", string.Empty));
                
                // The result always ends in a separator. For a product name "A B" it reads
                // LocalApplicationData\SelsaRen\AB\.
                return szPath + "\\";
            }
        }

        /// <summary>
        /// Builds its path by the same steps as ScTempDirectory, on each read; no directory is
        /// created here.
        /// </summary>
        public string ScDataDirectory
        {
            get
            {
                string szPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                szPath = Path.Combine(szPath, "SelsaRen\\");

                // Exact product sub folder
                szPath = Path.Combine(szPath, ProductInfo.Instance.ProductName.Replace(" ", string.Empty));
                
                return szPath + "\\";
            }
        }

        /// <summary>
        /// Stored under the XML id NetExeName and defaults to an empty string.
        /// </summary>
        [Options("NetExeName")]
        public string NetExeName
        {
            get { return m_netExeName; }
            set { m_netExeName = value; }
        }
        /// <summary>
        /// The XML id NetProjectName differs from the property name, and plain-value loading
        /// matches on the id.
        /// </summary>
        [Options("NetProjectName")]
        public string NetName
        {
            get { return m_netName; }
            set { m_netName = value; }
        }
        [Options("IsOpenInEditor")]
        public bool IsOpenInEditor
        {
            get { return m_isOpenInEditor; }
            set { m_isOpenInEditor = value; }
        }
        [Options("IsWriteToSCC")]
        public bool IsWriteToScc
        {
            get { return m_isWriteToScc; }
            set { m_isWriteToScc = value; }
        }
        /// <summary>
        /// True when either flag is set. CreateSeparateFileForEachDatabase defaults to true, so a
        /// fresh instance already reports true here.
        /// </summary>
        internal bool GenerateMultipleFiles
        {
            get {return Granularity || CreateSeparateFileForEachDatabase;}
        }
        /// <summary>
        /// Defaults to true, which is why GenerateMultipleFiles starts true.
        /// </summary>
        [Options("CreateSeparateFileForEachDatabase")]
        public bool CreateSeparateFileForEachDatabase
        {
            get { return m_createSeparateFileForEachDatabase; }
            set { m_createSeparateFileForEachDatabase = value; }
        }
        [Options("IncludeDependent")]
        public bool IncludeDependent
        {
            get { return m_includeDependent; }
            set { m_includeDependent = value; }
        }
        [Options("NetIsOpenInVS")]
        public bool NetOpenInVs
        {
            get { return m_netOpenInVs; }
            set { m_netOpenInVs = value; }
        }
        [Options("NetIsOpenInVS2005")]
        public bool NetOpenInVs2005
        {
            get { return m_netOpenInVs2005; }
            set { m_netOpenInVs2005 = value; }
        }
        [Options("NetRun")]
        public bool NetRun
        {
            get { return m_netRun; }
            set { m_netRun = value; }
        }
        /// <summary>
        /// The three PackageCopy flags default to false because their fields have no initializer.
        /// </summary>
        [Options("PackageCopyDatFile")]
        public bool PackageCopyDatFile
        {
            get { return m_packageCopyDatFile; }
            set { m_packageCopyDatFile = value; }
        }
        [Options("PackageCopyManifestFile")]
        public bool PackageCopyManifestFile
        {
            get { return m_packageCopyManifestFile; }
            set { m_packageCopyManifestFile = value; }
        }
        [Options("PackageCopyComFile")]
        public bool PackageCopyComFile
        {
            get { return m_packageCopyComFile; }
            set { m_packageCopyComFile = value; }
        }
        [Options("NetCompression")]
        public bool NetCompression
        {
            get { return m_netCompression; }
            set { m_netCompression = value; }
        }
        /// <summary>
        /// Stored in XML under the id IsExludeSystemTable, and loading matches on that id rather
        /// than on the property name.
        /// </summary>
        [Options("IsExludeSystemTable")]
        public bool ExcludeSysTables
        {
            get { return m_excludeSysTables; }
            set { m_excludeSysTables = value; }
        }
        /// <summary>
        /// Get or set numebr of row after GO in the case data scripting
        /// </summary>
        [Options("NumberRowAfterGO")]
        public int RowAfterGo
        {
            // Defaults to 1000 and is paired with IsGoAfterNumRow; a non-numeric value in a
            // profile loads as 0.
            get { return m_rowAfterGo;  }
            set { m_rowAfterGo = value; }
        }
        /// <summary>
        /// Get or set alternative to INSERT statement
        /// </summary>
        [Options("Insert")]
        public Insert Insert
        {
            // Stored as the enum's integer value; loading accepts that number or the member name
            // in any case.
            get { return m_insert; }
            set { m_insert = value; }
        }
        /// <summary>
        /// Written to XML as one of five names (ascii, default, unicode, utf7, utf8). Any other
        /// encoding exports with an empty val, and an empty or unknown name loads back as Unicode.
        /// </summary>
        [Options("FilesEncoding")]
        public Encoding FilesEncoding
        {
            get { return m_filesEncoding; }
            set { m_filesEncoding = value; }
        }
        /// <summary>
        /// A two-column table (Name, Owner) that is saved as "name:owner;" pairs. For example, rows
        /// (a, dbo) and (b, x) become "a:dbo;b:x;".
        /// </summary>
        [Options("MappingUsers")]
        public DataTable MappingUsers
        {
            get { return m_mappingUsers; }
            set { m_mappingUsers = value; }
        }
        /// <summary>
        /// A profile that contains OwnerMapping but no ManageOwners entry turns ManageOwners on
        /// when it is loaded.
        /// </summary>
        [Options("OwnerMapping")]
        public OwnerMapping OwnerMapping
        {
            get { return m_ownerMapping; }
            set { m_ownerMapping = value; }
        }
        [Options("ManageOwners")]
        public bool ManageOwners
        {
            get { return m_manageOwners; }
            set { m_manageOwners = value; }
        }
        /// <summary>
        /// Defaults to false since its field is uninitialised; saved and loaded as a plain boolean.
        /// </summary>
        [Options("IsDataDistinct")]
        public bool IsDataDistinct
        {
            get { return m_isDataDistinct; }
            set { m_isDataDistinct = value; }
        }
        [Options("ScriptExtendedProperties")]
        public bool ScriptExtendedProperties
        {
            get { return m_scriptExtendedProperties; }
            set { m_scriptExtendedProperties = value; }
        }
        [Options("ScriptingMode")]
        public Mode Mode
        {
            // Together with Granularity and OutputType, this decides CreateDatabaseSettingsFile.
            get { return m_mode; }
            set { m_mode = value; }
        }
        /// <summary>
        /// Get or set Granularity
        /// </summary>
        [Options("Granularity")]
        public bool Granularity
        {
            // Feeds both GenerateMultipleFiles and CreateDatabaseSettingsFile.
            get { return m_granularity; }
            set { m_granularity = value; }
        }

        /// <summary>
        /// Gets wheather to produce database settings file or not
        /// True == produce file, false == do not produce file
        /// </summary>
        internal bool CreateDatabaseSettingsFile
        {
            // Internal and untagged, so it is computed from the other options and never saved.
            get
            {
                bool bResult = false;

                // Both conditions must hold. With Granularity false, or any output type other than
                // SingleFile, the result stays false whatever the mode.
                if (Granularity && OutputType == OutputType.SingleFile)
                {
                    // Only Structure and Both give true; any other mode leaves the result false.
                    switch (m_mode)
                    {
                        case Mode.Structure:
                        case Mode.Both:
                            bResult = true;
                            break;
                    }
                }

                return bResult;
            }
        }

        /// <summary>
        /// Get or set filename template
        /// </summary>
        [Options("FilenameTemplateSingle")]
        public string FilenameTemplateSingle
        {
            get { return m_filenameTemplateSingle; }
            set { m_filenameTemplateSingle = value; }
        }
        /// <summary>
        /// Get or set package name
        /// </summary>
        [Options("PackagenameTemplate")]
        public string PackagenameTemplate
        {
            // Reads one of two fields selected by the source type: Database selects
            // m_packagenameTemplate (default "%Server%.%Database%"), and any other value selects
            // m_packagenameFileTemplate (default "Scripts Installer").
            get
            {
                return ((m_sourceType == ScriptSourceType.Database) ? m_packagenameTemplate : m_packagenameFileTemplate);
            }
            set
            {
                // Writes only the field chosen by the current source type, so a value loaded from
                // a profile lands in whichever field that type selects at load time.
                if (m_sourceType == ScriptSourceType.Database)
                    m_packagenameTemplate = value;
                else
                    m_packagenameFileTemplate = value;
            }
        }
        /// <summary>
        /// Get or set scripter output (SIngle or Multiple)
        /// </summary>
        [Options("OutputType")]
        public OutputType OutputType
        {
            // Stored as an enum and exported as its integer value.
            get { return m_outputType; }
            set { m_outputType = value; }
        }
        [Options("IsIncludeErrorHandling")]
        public bool IncludeError
        {
            get { return m_includeError; }
            set { m_includeError = value; }
        }
        [Options("IsIncludeErrorHandlingData")]
        public bool IncludeErrorData
        {
            get { return m_includeErrorData; }
            set { m_includeErrorData = value; }
        }
        [Options("IsScriptDrops")]
        public bool ScriptDrops
        {
            get { return m_scriptDrops; }
            set { m_scriptDrops = value; }
        }
        /// <summary>
        /// Internal and untagged, so it is neither exported nor loaded; its initial value comes
        /// from the working directory at construction time.
        /// </summary>
        internal string OutputFile
        {
            get
            {
                return m_outputFile;
            }
            set
            {
                // Trims white space as OutputDirectory does and keeps null unchanged.
                m_outputFile = value != null ? value.Trim() : value;
            }
        }
        [Options("IsRowLimit")]
        public bool IsRowLimit
        {
            get { return m_isRowLimit; }
            set { m_isRowLimit = value; }
        }
        [Options("RowLimit")]
        public int RowLimit
        {
            // Defaults to 1000 and applies alongside IsRowLimit, which defaults to true.
            get { return m_rowLimit; }
            set { m_rowLimit = value; }
        }
        [Options("IsUseComments")]
        public bool IsComments
        {
            get { return m_isComments; }
            set { m_isComments = value; }
        }
        [Options("IsUsePRINTStatement")]
        public bool IsCommentsPrint
        {
            // The XML id is IsUsePRINTStatement; loading matches on that id.
            get { return m_isCommentsPrint; }
            set { m_isCommentsPrint = value; }
        }
        [Options("IsIdentityInsert")]
        public bool IsIdentityInsert
        {
            get { return m_isIdentityInsert; }
            set { m_isIdentityInsert = value; }
        }
        [Options("IsScriptTriggerForParentTable")]
        public bool IsScriptTrigger
        {
            get { return m_isScriptTrigger; }
            set { m_isScriptTrigger = value; }
        }
        [Options("IsGoAfterNumberRow")]
        public bool IsGoAfterNumRow
        {
            // Backed by m_isGoAfterEachRow and stored under the id IsGoAfterNumberRow.
            get { return m_isGoAfterEachRow; }
            set { m_isGoAfterEachRow = value; }
        }
        [Options("IsUseDB")]
        public bool IsUseDb
        {
            get { return m_isUseDb; }
            set { m_isUseDb = value; }
        }
        [Options("IsUseDBData")]
        public bool IsUseDbData
        {
            get { return m_isUseDbData; }
            set { m_isUseDbData = value; }
        }
        [Options("IsRTrim")]
        public bool IsTrimOpt
        {
            // The XML id is IsRTrim, so a profile entry with id "isrtrim" in any case sets this
            // property.
            get { return m_isTrimOpt; }
            set { m_isTrimOpt = value; }
        }
        [Options("IsApplyDateFormat")]
        public bool IsApplyDateFormat
        {
            get { return m_isApplyDateFormat; }
            set { m_isApplyDateFormat = value; }
        }
        [Options("IsUseScriptHeader")]
        public bool IsScriptHeader
        {
            get { return m_isScriptsHeader; }
            set { m_isScriptsHeader = value; }
        }
        [Options("IsUseScriptFooter")]
        public bool IsScriptFooter
        {
            get { return m_isScriptsFooter; }
            set { m_isScriptsFooter = value; }
        }
        [Options("ScriptHeader")]
        public string ScriptHeader
        {
            // Uses the same two-field scheme as PackagenameTemplate. Database reads
            // m_scriptsHeader, and any other source type reads m_scriptsFileHeader; both defaults
            // come from string resources.
            get
            {
                return ((m_sourceType == ScriptSourceType.Database) ? m_scriptsHeader : m_scriptsFileHeader);
            }
            set
            {
                // Only the field for the current source type is written; the other keeps its
                // previous value.
                if(m_sourceType == ScriptSourceType.Database)
                    m_scriptsHeader = value;
                else
                    m_scriptsFileHeader = value;
            }
        }
        [Options("ScriptFooter")]
        public string ScriptFooter
        {
            // A single field, unlike ScriptHeader, so it does not depend on the source type.
            get { return m_scriptsFooter; }
            set { m_scriptsFooter = value; }
        }
        [Options("IsObjHeader")]
        public bool IsObjHeader
        {
            get { return m_isObjHeader; }
            set { m_isObjHeader = value; }
        }
        [Options("IsObjFooter")]
        public bool IsObjFooter
        {
            get { return m_isObjFooter; }
            set { m_isObjFooter = value; }
        }
        /// <summary>
        /// Both object header and footer default to empty strings.
        /// </summary>
        [Options("ObjHeader")]
        public string ObjHeader
        {
            get { return m_objHeader; }
            set { m_objHeader = value; }
        }
        [Options("ObjFooter")]
        public string ObjFooter
        {
            get { return m_objFooter; }
            set { m_objFooter = value; }
        }
        [Options("IsUDDT")]
        public bool IsUddt
        {
            get { return m_isUddt; }
            set { m_isUddt = value; }
        }
        [Options("IsFileGroups")]
        public bool IsFileGroups
        {
            get { return m_isFileGroups; }
            set { m_isFileGroups = value; }
        }
        [Options("DateFormat")]
        public string DateFormat
        {
            // Shares m_dateFormat with CurrentFormat, so a change through either property shows in
            // both.
            get { return m_dateFormat; }
            set { m_dateFormat = value; }
        }
        public string[] AvailableFormats
        {
            // Returns the array instance itself rather than a copy, so editing its elements
            // changes the list for this object and any shallow copy of it.
            get { return m_dateFormats; }
        }
        public string CurrentFormat
        {
            // Exposes the same field as DateFormat for the IDateFormat contract.
            get { return m_dateFormat; }
            set { m_dateFormat = value; }
        }
        [Options("ConstraintDisable")]
        public bool ConstraintDisable
        {
            get { return m_constraintDisable; }
            set { m_constraintDisable = value; }
        }
        [Options("Truncate")]
        public bool Truncate
        {
            get { return m_truncate; }
            set { m_truncate = value; }
        }
        [Options("IsScriptPermissions")]
        public bool ScriptPermissions
        {
            get { return m_scriptPermissions; }
            set { m_scriptPermissions = value; }
        }
        [Options("IncludeANSIOptions")]
        public bool IncludeAnsiOptions
        {
            get { return m_includeAnsiOptions; }
            set { m_includeAnsiOptions = value; }
        }
        [Options("IsScriptCollations")]
        public bool ScriptCollations
        {
            get { return m_scriptCollations; }
            set { m_scriptCollations = value; }
        }
        [Options("IsScriptNames")]
        public bool ScriptNames
        {
            get { return m_scriptNames; }
            set { m_scriptNames = value; }
        }
        /// <summary>
        /// Loading does not replace this object; a deserialized value is copied into the existing
        /// instance through Init. Error-report export may substitute its content.
        /// </summary>
        [Options("SourceControlConnection",true,true)]
        public ScConnectionInfo SourceControlConnection
        {
            get { return m_sourceControlConnection; }
            set { m_sourceControlConnection= value; }
        }
        [Options("SourceControlSetLabel")]
        public bool SourceControlSetLabel
        {
            get { return m_sourceControlSetLabel; }
            set { m_sourceControlSetLabel = value; }
        }
        [Options("SourceControlLabel")]
        public string SourceControlLabel
        {
            get { return m_sourceControlLabel; }
            set { m_sourceControlLabel = value; }
        }
        [Options("SourceControlComment")]
        public string SourceControlComment
        {
            get
            {
                // A null or empty comment is replaced by the resource default and stored, so
                // reading has a side effect and export never writes an empty comment.
                if(string.IsNullOrEmpty(m_sourceControlComment))
                {
                    m_sourceControlComment = strings.DefaultScComment;
                }
                return m_sourceControlComment;
            }
            set { m_sourceControlComment = value; }
        }
        [Options("DatabaseCompatibilityMode")]
        public ScriptCompatibilityLevel DatabaseCompatibilityMode
        {
            // Defaults to the enum's zero value, since its field is not initialised.
            get { return m_compatibilityMode; }
            set { m_compatibilityMode = value; }
        }
        #endregion

        /// <summary>
        /// Read-only and untagged; it always returns Constants.TemporaryFile as set at
        /// construction.
        /// </summary>
        public string TempFile
        {
            get { return m_tempFile; }
        }
        /// <summary>
        /// Get or set the option for specifying output file name for various node types when scripting multiple files
        /// </summary>
        [Options("MapDbTypeToFileName", true)]
        public DbTypeToFileNameMap MapDbTypeToFileName
        {
            // Always returns the same instance built in the constructor.
            get { return m_mapDbTypeToFileName; }
            set
            {
                // The setter never swaps the readonly instance: null resets it, and any other
                // value is copied in through InitFrom. Assigning a map therefore changes the
                // existing object, which shallow copies also share.
                if (value == null)
                    m_mapDbTypeToFileName.Reset();
                else
                    m_mapDbTypeToFileName.InitFrom(value);
            }
        }

        #region Private and Protected variables and methods
        /// <summary>
        /// Written as the version attribute of the exported Options root. On load, the number read
        /// back is given to the source-control converter.
        /// </summary>
        private const int VERSION = 2;

        /// <summary>
        /// Created when the type is initialised, so it runs the instance constructor once before
        /// any caller touches DefaultOptions.
        /// </summary>
        private static ProjectOptions s_defaultOptions = new ProjectOptions();

        /// <summary>
        /// Readonly and assigned in the constructor; every shallow copy shares this one instance.
        /// </summary>
        private readonly DbTypeToFileNameMap
            m_mapDbTypeToFileName;
        /// <summary>
        /// Used by PackagenameTemplate and ScriptHeader to choose between their paired fields.
        /// </summary>
        private ScriptSourceType m_sourceType;
        private bool m_useScIntegration;
        private bool m_useLabel;
        private Mode m_mode;
        private OutputType m_outputType;
        private bool m_isOpenInEditor;
        private bool m_isWriteToScc;
        private bool m_granularity;
        private bool m_includeLogins;
        private bool m_isScriptCreateDb;
        private bool m_isScriptFilegroups;
        private bool m_manageOwners;
        private bool m_scriptDrops;
        private bool m_isScriptsFooter;
        private bool m_isObjHeader;
        private bool m_isObjFooter;
        private bool m_isScriptTrigger;
        private bool m_isUseDb;
        private bool m_isUseDbData;
        private bool m_isTrimOpt;
        private bool m_isApplyDateFormat;
        private bool m_truncate;
        private bool m_scriptPermissions;
        private bool m_scriptCollations;
        private bool m_packageCopyDatFile;
        private bool m_packageCopyManifestFile;
        private bool m_packageCopyComFile;
        private Insert m_insert;
        private bool m_isDataDistinct;
        private bool m_scriptExtendedProperties;
        private bool m_netOpenInVs2005;
        private bool m_netCompression;
        private bool m_packIsDefaultDb;
        private bool m_treatObjsScr;
        private bool m_treatObjsLoad;
        private ScriptProcessing m_preScriptMode;
        private ScriptProcessing m_postScriptMode;
        private string m_preScriptEmbeded;
        private string m_postScriptEmbeded;
        private string m_preScriptFile;
        private string m_postScriptFile;
        private readonly Dictionary<string, INativeDriverOptions> m_ndOptionSource =
            new Dictionary<string, INativeDriverOptions>();
        /// <summary>
        /// Readonly, so loading fills and clears this same list instead of replacing it.
        /// </summary>
        private readonly List<IIndividualScript> m_individualScripts =
            new List<IIndividualScript>();
        private readonly string m_tempFile = Constants.TemporaryFile;
        /// <summary>
        /// Nine patterns: three date layouts (no separator, dashes, slashes), each with seconds,
        /// with milliseconds, or as date only.
        /// </summary>
        private readonly string[] m_dateFormats = new string[]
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
        private string m_scriptsFolder = string.Empty;
        private bool m_clearFolderBeforeGet = true;
        private bool m_visibleMode = true;
        /// <summary>
        /// Evaluated per instance at construction, so it uses whatever the working directory is at
        /// that moment.
        /// </summary>
        private string m_outputFile = Environment.CurrentDirectory + @"\script.sql";
        private bool m_createSeparateFileForEachDatabase = true;
        private bool m_excludeSysTables = true;
        /// <summary>
        /// Unicode here is UTF-16 little-endian; this is also the fallback whenever a profile names
        /// an unknown encoding.
        /// </summary>
        private Encoding m_filesEncoding = Encoding.Unicode;
        private DataTable m_mappingUsers = new DataTable();
        private OwnerMapping m_ownerMapping = OwnerMapping.Explicit;
        private bool m_includeError = true;
        private bool m_includeErrorData = true;
        private bool m_isRowLimit = true;
        private bool m_isScriptsHeader = true;
        private string m_scriptsHeader = strings.ScriptHeaderTemplate;
        private string m_scriptsFileHeader = strings.ScriptFileHeaderTemplate;
        private string m_scriptsFooter = strings.ScriptsFooterTemplate;
        private string m_objHeader = string.Empty;
        private string m_objFooter = string.Empty;
        private bool m_isComments = true;
        private bool m_isCommentsPrint = true;
        private int m_majorVersion = 1;
        private int m_minorVersion = 1;
        private int m_buildVersion = 1;
        private bool m_incrementBuildVersion = true;
        private bool m_isIdentityInsert = true;
        private bool m_isGoAfterEachRow = true;
        private bool m_isFileGroups = true;
        private bool m_constraintDisable = true;
        private bool m_includeAnsiOptions = true;
        private bool m_scriptNames = true;
        private bool m_isUddt = true;
        /// <summary>
        /// The row limit and the GO interval both start at 1000.
        /// </summary>
        private int m_rowLimit = 1000;
        private int m_rowAfterGo = 1000;
        /// <summary>
        /// Matches the first entry of m_dateFormats.
        /// </summary>
        private string m_dateFormat = "yyyyMMdd HH:mm:ss";
        /// <summary>
        /// The single-file name and package name templates share this default text.
        /// </summary>
        private string m_filenameTemplateSingle = "%Server%.%Database%";
        private string m_packagenameTemplate = "%Server%.%Database%";
        private string m_packagenameFileTemplate = "Scripts Installer";
        private string m_netExeName = string.Empty;
        private string m_netName = string.Empty;
        private bool m_netOpenInVs = true;
        private bool m_netRun = true;
        private bool m_includeDependent = true;
        private string m_outputDirectory = Constants.DefaultPath;
        private string m_packDatabaseSize = "10 MB";
        private string m_packDatabaseLocation = "{Server default}";
        private string m_packLogLocation = "{Server default}";
        private string m_packCollate = "{Server default}";
        private string m_packRecoveryMode = "FULL";
        private string m_packTransaction = "3";
        private string m_packComments = "[Insert comments]";
        private string m_packAuthor = "";
        private string m_packCopyright = "";
        private string m_packLegal = "Copyright";
        private bool m_packIsAppName = true;
        private bool m_packIsAuthor = true;
        private bool m_packIsCopyright = true;
        private bool m_packIsComments = true;
        private bool m_packIsLegal = true;
        private string m_packDefaultDb = string.Empty;
        /// <summary>
        /// Created here so that loading can always call Init on an existing instance.
        /// </summary>
        private ScConnectionInfo m_sourceControlConnection = new ScConnectionInfo();
        private bool m_sourceControlSetLabel;
        private string m_sourceControlLabel = string.Empty;
        private string m_sourceControlComment = string.Empty;
        private ScriptCompatibilityLevel m_compatibilityMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectOptions()
        {
            // Users mapping
            m_mappingUsers.Columns.Add("Name", typeof(string));
            // These column names must match the ones used by export (row["Name"], row["Owner"])
            // and by the table rebuilt during loading.
            m_mappingUsers.Columns.Add("Owner", typeof(string));
            // The file-name map is built over the supported types reported by TypeExtension.
            m_mapDbTypeToFileName = new DbTypeToFileNameMap(TypeExtension.GetSupprortedTypes());
        }
        public ProjectOptions Clone()
        {
            // MemberwiseClone is shallow: value and string fields become independent, but the
            // lists, table, map and connection object are shared with the original.
            return (ProjectOptions)this.MemberwiseClone();
        }
        private static int GetVersion(XmlElement node)
        {
            int version;

            // GetAttribute returns an empty string when the attribute is absent, which TryParse
            // then rejects.
            var versionAttribute = node.GetAttribute("version");

            if (!int.TryParse(versionAttribute, NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
            {
                // A missing or non-integer version gives -1. For example, version="2" yields 2,
                // while no attribute yields -1.
                version = -1;
            }

            return version;
        }

        /// <summary>
        /// Apply XML options to current project
        /// </summary>
        internal void ApplyXmlProfile(XmlNode rootElement)
        {
            // These flags record which owner options the profile actually contained, for the
            // compatibility rule applied after the loop.
            bool bManageOwnersFound = false;
            bool bOwnerMapingFound = false;

            XmlElement options;

            // The node may be the Options element itself (name compared case-insensitively) or a
            // parent of one. If neither is true, options stays null and GetVersion throws.
            if(0 == string.Compare(rootElement.Name, "Options", true))
            {
                options = (XmlElement)rootElement;
            }
            else
            {
                // SelectSingleNode with a bare name looks only at direct children and compares the
                // name case-sensitively.
                options = (XmlElement)rootElement.SelectSingleNode("Options");
            }

            XmlNode nodeId, nodeValue;
            Type type;
            object result;

            int version = GetVersion(options);

            // GetProperties returns public properties only, so internal ones such as OutputFile
            // and CreateDatabaseSettingsFile are never loaded.
            PropertyInfo[] info = this.GetType().GetProperties();

            // The converter sees each plain-value option first and may consume it. After the loop,
            // its collected result initialises the source-control connection unless conversion was
            // suppressed.
            SourceControlOptionsConverter converter = new SourceControlOptionsConverter(version);

            // GetElementsByTagName searches every descendant, not just direct children, so Option
            // elements nested at any depth are visited.
            foreach (XmlElement node in options.GetElementsByTagName("Option"))
            {
                nodeId = node.Attributes.GetNamedItem("id");
                nodeValue = node.Attributes.GetNamedItem("val");

                // An Option without a val attribute carries serialized XML as its first child.
                // Only properties marked Serializable are tried, and they match on the property
                // name, not the attribute name.
                if (nodeValue == null)
                {
                    foreach (PropertyInfo pi in info)
                    {
                        OptionsAttribute attrib = Attribute.GetCustomAttribute(pi, typeof(OptionsAttribute)) as OptionsAttribute;

                        if (attrib != null && attrib.Serializable)
                        {
                            if (0 == string.Compare(pi.Name, nodeId.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                // The connection is merged into the existing object, and
                                // conversion of older plain settings is suppressed. If
                                // deserialization throws, the connection stays as it was and
                                // conversion still runs at the end.
                                if (pi.PropertyType == typeof(ScConnectionInfo))
                                {
                                    XmlSerializer serializer = new XmlSerializer(typeof(ScConnectionInfo));

                                    using (var xRead = new XmlNodeReader(node.FirstChild))
                                    {
                                        try
                                        {
                                            var val = (ScConnectionInfo)serializer.Deserialize(xRead);
                                            m_sourceControlConnection.Init(val);
                                            converter.SuppressConversion = true;
                                        }
                                        catch (SystemException)
                                        {
                                        }
                                    }

                                    // Skips the general setter path, which would otherwise
                                    // deserialize this element a second time.
                                    continue;
                                }

                                // Other serialized types need a setter. The serializer reads the
                                // first child using the property's declared type, so a type
                                // mismatch throws and is ignored.
                                if (pi.CanWrite)
                                {
                                    XmlSerializer serializer = new XmlSerializer(pi.PropertyType);

                                    using (var xRead = new XmlNodeReader(node.FirstChild))
                                    {
                                        try
                                        {
                                            object val = serializer.Deserialize(xRead);
                                            pi.SetValue(this, val, null);
                                        }
                                        catch (SystemException)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else if (!converter.ConvertOption(nodeId.Value, nodeValue.Value))
                {
                    // Reached only when the converter did not claim the id. Each non-serializable
                    // property is then compared case-insensitively on its attribute name.
                    foreach (PropertyInfo pi in info)
                    {
                        OptionsAttribute attrib = Attribute.GetCustomAttribute(pi, typeof(OptionsAttribute)) as OptionsAttribute;

                        if(attrib != null && !attrib.Serializable)
                        {
                            if (attrib.Name.ToLower() == nodeId.Value.ToLower())
                            {
                                // Noted for the rule after the loop that enables ManageOwners.
                                if (StrUtilsEx.AreEqual("OwnerMapping", attrib.Name))
                                    bOwnerMapingFound = true;

                                if (StrUtilsEx.AreEqual("ManageOwners", attrib.Name))
                                    bManageOwnersFound = true;

                                // Read-only list and dictionary properties are let through because
                                // they are filled in place through their getters.
                                if (pi.CanWrite ||
                                    pi.PropertyType == typeof(List<IIndividualScript>) ||
                                    pi.PropertyType == typeof(Dictionary<string, INativeDriverOptions>))
                                {
                                    // An exception while converting one option is swallowed, so
                                    // that property keeps its earlier value or partial content and
                                    // the loop goes on.
                                    try
                                    {
                                        if (pi.PropertyType == typeof(string))
                                            pi.SetValue(this, nodeValue.Value, null);
                                        else if (pi.PropertyType == typeof(int))
                                        {
                                            // A parse failure leaves 0 and still assigns it, so
                                            // val='12x' sets the property to 0 instead of keeping
                                            // the old value.
                                            int nValue = 0;
                                            try { nValue = int.Parse(nodeValue.Value); }
                                            catch { }

                                            pi.SetValue(this, nValue, null);
                                        }
                                        else if (pi.PropertyType == typeof(bool))
                                        {
                                            bool bValue = false;
                                            // The comparison uses lower-cased text, so "True" and
                                            // "TRUE" both give true; exported booleans use
                                            // bool.ToString, which is "True" or "False".
                                            if (nodeValue.Value.ToLower() == "true")
                                                bValue = true;

                                            pi.SetValue(this, bValue, null);
                                        }
                                        else if (pi.PropertyType == typeof(Encoding))
                                        {
                                            // An unrecognised name keeps this Unicode starting
                                            // value, so the property is always assigned.
                                            Encoding enc = Encoding.Unicode;

                                            try
                                            {
                                                if (nodeValue.Value.ToLower() == "ascii")
                                                    enc = Encoding.ASCII;
                                                else if (nodeValue.Value.ToLower() == "default")
                                                    enc = Encoding.Default;
                                                else if (nodeValue.Value.ToLower() == "unicode")
                                                    enc = Encoding.Unicode;
                                                else if (nodeValue.Value.ToLower() == "utf7")
                                                    enc = Encoding.UTF7;
                                                else if (nodeValue.Value.ToLower() == "utf8")
                                                    enc = Encoding.UTF8;
                                            }
                                            catch { }

                                            if (enc != null)
                                                pi.SetValue(this, enc, null);
                                        }
                                        else if (pi.PropertyType == typeof(Mode) ||
                                                 pi.PropertyType == typeof(Insert) ||
                                                 pi.PropertyType == typeof(OutputType) ||
                                                 pi.PropertyType == typeof(OwnerMapping) ||
                                                 pi.PropertyType == typeof(ScriptProcessing))
                                        {
                                            // Parsing ignores case. Text that is neither a member
                                            // name nor a number throws ArgumentException and
                                            // leaves the current value; a bare number such as "99"
                                            // parses even if no member has that value.
                                            result = null;

                                            try
                                            {
                                                result = Enum.Parse(pi.PropertyType,
                                                                    nodeValue.Value, true);
                                            }
                                            catch (ArgumentException)
                                            {
                                            } // Catch this exceptions - use default values!

                                            if (result != null)
                                                pi.SetValue(this, result, null);
                                        }
                                        else if(pi.PropertyType == typeof(DataTable))
                                        {
                                            // A new table replaces the old one entirely, with the
                                            // same two columns the constructor creates.
                                            DataTable table = new DataTable();
                                            table.Columns.Add("Name", typeof(string));
                                            table.Columns.Add("Owner", typeof(string));

                                            // Splitting "a:dbo;b:x;" gives "a:dbo", "b:x" and a
                                            // trailing empty piece. Only pieces with exactly one
                                            // colon become rows, so the empty piece and "a:b:c"
                                            // are skipped.
                                            string[] elements = nodeValue.Value.Split(new char[]{';'});

                                            foreach (string el in elements)
                                            {
                                                string [] keys = el.Split(new char[]{':'});

                                                if (keys.Length == 2)
                                                    table.Rows.Add(new object [] {keys[0], keys[1]});
                                            }

                                            pi.SetValue(this, table, null);
                                        }
                                        else if(pi.PropertyType == typeof(List<IIndividualScript>))
                                        {
                                            List<IIndividualScript> list = pi.GetValue(this,null) as List<IIndividualScript>;

                                            if(list != null)
                                            {
                                                // The list is cleared even when no script children
                                                // follow, so an empty list option empties it.
                                                list.Clear();

                                                foreach(XmlNode scriptNode in node.ChildNodes)
                                                {
                                                    if(0 == string.Compare(scriptNode.Name,"script", true))
                                                    {
                                                        // A missing path or order attribute, or a
                                                        // non-integer order, throws. The outer catch then
                                                        // stops the loop, leaving the scripts added so far.
                                                        XmlNode pathNode = scriptNode.Attributes.GetNamedItem("path");
                                                        XmlNode orderNode = scriptNode.Attributes.GetNamedItem("order");

                                                        IndividualScript script = new IndividualScript(
                                                            int.Parse(orderNode.Value),
                                                            pathNode.Value);

                                                        list.Add(script);
                                                    }
                                                }
                                            }
                                        }
                                        else if(pi.PropertyType == typeof(Dictionary<string, INativeDriverOptions>))
                                        {
                                            Dictionary<string, INativeDriverOptions> dict =
                                                pi.GetValue(this, null) as Dictionary<string, INativeDriverOptions>;

                                            if(dict != null)
                                            {
                                                // The dictionary is cleared before refilling, just
                                                // as the script list is.
                                                dict.Clear();

                                                foreach (XmlNode scriptNode in node.ChildNodes)
                                                {
                                                    if (0 == string.Compare(scriptNode.Name, "nd_option", true))
                                                    {
                                                        XmlNode typeNode = scriptNode.Attributes.GetNamedItem("type");
                                                        XmlNode hostNode = scriptNode.Attributes.GetNamedItem("host");
                                                        XmlNode userNode = scriptNode.Attributes.GetNamedItem("user");
                                                        XmlNode passNode = scriptNode.Attributes.GetNamedItem("userp");
                                                        XmlNode repositoryNode = scriptNode.Attributes.GetNamedItem("repository");
                                                        XmlNode projectNode = scriptNode.Attributes.GetNamedItem("project");

                                                        // The userp attribute is passed as the password
                                                        // argument and stored as given, the same raw form
                                                        // that export reads back through NativeDriverUserp.
                                                        NativeDriverOptions element =
                                                            new NativeDriverOptions(
                                                                hostNode.Value,
                                                                userNode.Value,
                                                                passNode.Value,
                                                                repositoryNode.Value,
                                                                projectNode.Value);

                                                        // The indexer overwrites existing keys, so if two
                                                        // entries share a type, the later one wins.
                                                        dict[typeNode.Value] = element;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }

            // When a profile sets OwnerMapping without ManageOwners, ManageOwners is forced on;
            // when both appear, the stored value stands.
            if (bOwnerMapingFound && !bManageOwnersFound)
                m_manageOwners = true;

            // This runs after every option is read, even when the profile had none, unless a
            // serialized connection was loaded successfully.
            if (!converter.SuppressConversion)
                m_sourceControlConnection.Init(converter.DoConversion());
        }
        /// <summary>
        /// Import options from XML
        /// </summary>
        public void ImportFromXml(string xmlOptions)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser fetches no external DTDs or entities while loading.
            doc.XmlResolver = null;
            try
            {
                // Any failure, from malformed text to an exception inside ApplyXmlProfile, is
                // swallowed, and options applied before the failure remain.
                doc.LoadXml(xmlOptions);

                // Uses the first Options element anywhere in the document; if there is none,
                // nothing is applied.
                XmlElement root = doc.GetElementsByTagName("Options").Item(0) as XmlElement;
                if (root != null)
                    this.ApplyXmlProfile(root);
            }
            catch{}
        }
        public string ExportToXmlNode()
        {
            // Writes every readable tagged property with its real value.
            return ExportToXmlNode(false);
        }
        public string GetForErrorReport()
        {
            // Produces the same XML, except that properties flagged as possibly confidential get
            // substitute text.
            return ExportToXmlNode(true);
        }

        private string ExportToXmlNode(bool forErrorReport)
        {
            StringBuilder sb = new StringBuilder();
            // Collects child markup for the current property; it is reset on each iteration, and a
            // non-empty value switches to the open-and-close element form.
            StringBuilder sub = new StringBuilder();

            // The version written here is what GetVersion reads back on load.
            sb.AppendFormat("<Options version=\"{0}\">",VERSION);

            object[] objs = this.GetType().GetProperties();

            OptionsAttribute attrib;
            string szValue, szKey;
            object obj;

            foreach (PropertyInfo pi in objs)
            {
                attrib = Attribute.GetCustomAttribute(pi, typeof(OptionsAttribute)) as OptionsAttribute;
                if (attrib != null)
                {
                    sub.Length = 0;
                    szValue = string.Empty;
                    // The id is the attribute name, XML-encoded, so loading must compare against
                    // attribute names rather than property names for these entries.
                    szKey = StrUtils.XmlEncode(attrib.Name);

                    // Even when a property cannot be read, an Option element with an empty val is
                    // still written.
                    if (pi.CanRead)
                    {
                        try
                        {
                            // if for error report and property should be obfuscated
                            if (forErrorReport && attrib.CanContainConfidentialData)
                            {
                                // The substitute text replaces the real value and is written as a
                                // plain val, even for serializable properties.
                                var clearValue = OptionsAttribute.SubstituteConfidentialData(pi.GetValue(this, null));
                                szValue = StrUtils.XmlEncode(clearValue);
                                sb.AppendFormat("<Option id='{0}' val='{1}'/>",
                                                    szKey,
                                                    szValue);
                                // don't continue processing current element since it's obfuscated
                                continue;
                            }

                            // Serializable values are written as child XML without a val
                            // attribute, which is the form the loader's no-val branch expects. A
                            // null value writes nothing at all.
                            if (attrib.Serializable)
                            {
                                obj = pi.GetValue(this, null);

                                if (obj != null)
                                {
                                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                                    // The StringWriter wraps the same builder, so the serialized
                                    // XML is appended directly into the output in order.
                                    using (StringWriter textWriter = new StringWriter(sb))
                                    using (XmlTextWriter writer = new XmlTextWriter(textWriter))
                                    {
                                        writer.Indentation = 2;

                                        XmlWriterSettings settings = new XmlWriterSettings();
                                        settings.OmitXmlDeclaration = true;
                                        settings.Indent = true;
                                        // Fragment conformance with no declaration lets an element
                                        // be written in the middle of the existing text.
                                        settings.ConformanceLevel = ConformanceLevel.Fragment;

                                        using (XmlWriter writerCtx = XmlWriter.Create(writer, settings))
                                        {
                                            writerCtx.WriteStartElement("Option");
                                            writerCtx.WriteAttributeString("id", szKey);

                                            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                                            // Registering an empty prefix stops XmlSerializer from
                                            // adding its default xsi and xsd namespace
                                            // declarations.
                                            ns.Add(string.Empty, string.Empty);

                                            serializer.Serialize(writerCtx, obj, ns);

                                            writerCtx.WriteEndElement();
                                            writerCtx.Close();
                                        }

                                    }
                                }
                                continue;
                            }

                            if (pi.PropertyType.IsEnum)
                            {
                                // Enums are saved by their integer value. For example, a member
                                // whose underlying value is 1 is written as val='1', which
                                // Enum.Parse accepts on load.
                                szValue = StrUtils.XmlEncode(Convert.ToInt32(pi.GetValue(this, null)).ToString());
                            }
                            else if (pi.PropertyType == typeof(Encoding))
                            {
                                Encoding enc = pi.GetValue(this,null) as Encoding;
                                if (enc != null)
                                {
                                    // Compares by reference against the static encoding instances;
                                    // Encoding.Default depends on the platform.
                                    if (enc == Encoding.ASCII)
                                        szValue = "ascii";
                                    else if (enc == Encoding.Default)
                                        szValue = "default";
                                    else if (enc == Encoding.Unicode)
                                        szValue = "unicode";
                                    else if (enc == Encoding.UTF7)
                                        szValue = "utf7";
                                    else if (enc == Encoding.UTF8)
                                        szValue = "utf8";
                                }
                                else //default
                                {
                                    // A null encoding is saved as unicode, matching the loader's
                                    // fallback.
                                    szValue = "unicode";
                                }
                            }
                            else if(pi.PropertyType == typeof(DataTable))
                            {
                                DataTable table = pi.GetValue(this,null) as DataTable;

                                if(table != null)
                                {
                                    try
                                    {
                                        foreach (DataRow row in table.Rows)
                                        {
                                            // Each row adds "Name:Owner;", so the loader's split
                                            // by ';' and then ':' rebuilds the same rows.
                                            string val = row["Name"].ToString() + ":" + row["Owner"].ToString() + ";";
                                            szValue += StrUtils.XmlEncode(val);
                                        }
                                    }
                                    catch
                                    {
                                        // Any error while reading rows discards the partial text
                                        // and saves an empty value.
                                        szValue = string.Empty;
                                    }
                                }
                            }
                            else if(pi.PropertyType == typeof(List<IIndividualScript>))
                            {
                                List<IIndividualScript> list = pi.GetValue(this,null) as List<IIndividualScript>;

                                if(list != null)
                                {
                                    // The val text is only a marker; the loader ignores it and
                                    // reads the script children instead.
                                    szValue = "list";
                                    foreach (IIndividualScript script in list)
                                        sub.AppendFormat("<script path='{0}' order='{1}'/>", 
                                            StrUtils.XmlEncode(script.Path),
                                            script.Order);
                                }
                                else
                                {
                                    szValue = "null";
                                }
                            }
                            else if(pi.PropertyType == typeof(Dictionary<string, INativeDriverOptions>))
                            {
                                Dictionary<string, INativeDriverOptions> dict =
                                    pi.GetValue(this, null) as Dictionary<string, INativeDriverOptions>;

                                if (dict != null)
                                {
                                    szValue = "nd_options";
                                    foreach (string key in dict.Keys)
                                    {
                                        NativeDriverOptions option =
                                            dict[key] as NativeDriverOptions;

                                        if (option != null)
                                        {
                                            // Attribute names here must match those read back by
                                            // the nd_option branch of ApplyXmlProfile.
                                            const string format = "<nd_option "+
                                            "type='{0}' "+
                                            "host='{1}' "+
                                            "user='{2}' "+
                                            "userp='{3}' "+
                                            "repository='{4}' "+
                                            "project='{5}'/>";

                                            // The password goes through NativeDriverUserp, which
                                            // returns the stored field without passing it through
                                            // Crypto.
                                            sub.AppendFormat(format,
                                                StrUtils.XmlEncode(key),
                                                StrUtils.XmlEncode(option.NativeDriverHost),
                                                StrUtils.XmlEncode(option.NativeDriverUser),
                                                StrUtils.XmlEncode(option.NativeDriverUserp),
                                                StrUtils.XmlEncode(option.NativeDriverRepository),
                                                StrUtils.XmlEncode(option.NativeDriverProject));
                                        }
                                    }
                                }
                                else
                                {
                                    szValue = "null";
                                }
                            }
                            else
                            {
                                // Other types use ToString, so booleans become "True" or "False"
                                // and numbers use current-culture formatting.
                                obj = pi.GetValue(this, null);
                                if (obj == null)
                                {
                                    szValue = string.Empty;
                                }
                                else
                                {
                                    szValue = StrUtils.XmlEncode(obj.ToString());
                                }
                            }
                        }
                        catch { }
                    }

                    // With no child markup, a self-closing element is written; an empty script
                    // list therefore appears as val='list' with no children.
                    if(sub.Length == 0)
                    {
                        sb.AppendFormat("<Option id='{0}' val='{1}'/>",
                                         szKey,
                                         szValue);
                    }
                    else
                    {
                        sb.AppendFormat("<Option id='{0}' val='{1}'>{2}</Option>",
                                         szKey,
                                         szValue,
                                         sub);
                    }
                }
            }

            // The closing tag is always appended, so the result is one complete Options element.
            sb.Append("</Options>");
            return sb.ToString();
        }

        #endregion

        #region IDateFormat Members

        /// <summary>
        /// Checks characters only: each must be a date or time letter, f, or one of the separators
        /// . / \ space : -. So "yyyy-MM-dd" passes, "yyyyMMddT" fails, and an empty string passes.
        /// </summary>
        public static bool IsDateTimeFormatValidHeavy(string format)
        {
            char ch;
            foreach (char ch2 in format)
            {
                // Lower-casing with the invariant culture lets upper- and lower-case pattern
                // letters pass the same test.
                ch = char.ToLower(ch2,CultureInfo.InvariantCulture);
                if (ch != 'd' && ch != 'm' && ch != 'y' && ch != 'h' && ch != 's' &&
                    ch != 'D' && ch != 'M' && ch != 'Y' &&  ch != 'H' && ch != 'S' &&
                    ch != 'f' && ch != 'F' && ch != '.' && ch != '/' && ch != '\\' &&
                    ch != ' ' && ch != ':' && ch != '-')
                    return false;
            }

            return true;
        }

        public ProjectOptions GetTempCopy()
        {
            // This is the same shallow copy as Clone; reference-type members are shared with the
            // source.
            ProjectOptions copy = (ProjectOptions)this.MemberwiseClone();
            return copy;
        }
        #endregion

        /// <summary>
        /// Holds five connection strings for one driver entry; two accessors use the same password
        /// field in different forms.
        /// </summary>
        public class NativeDriverOptions : INativeDriverOptions
        {
            private string m_nativeDriverHost = string.Empty;
            private string m_nativeDriverUser = string.Empty;
            private string m_nativeDriverPwd = string.Empty;
            private string m_nativeDriverRepository = string.Empty;
            private string m_currentNdProject = string.Empty;

            public NativeDriverOptions() { }
            /// <summary>
            /// Every argument is stored as given, including the password, which is not passed
            /// through Crypto here.
            /// </summary>
            public NativeDriverOptions(string nativeDriverHost, string nativeDriverUser,
                string nativeDriverPwd, string nativeDriverRepository, string currentNdProject)
            {
                m_nativeDriverHost = nativeDriverHost;
                m_nativeDriverUser = nativeDriverUser;
                m_nativeDriverPwd = nativeDriverPwd;
                m_nativeDriverRepository = nativeDriverRepository;
                m_currentNdProject = currentNdProject;
            }

            public string NativeDriverHost
            {
                get { return m_nativeDriverHost; }
                set { m_nativeDriverHost = value; }
            }

            public string NativeDriverUser
            {
                get { return m_nativeDriverUser; }
                set { m_nativeDriverUser = value; }
            }

            /// <summary>
            /// Gives raw access to the stored password field; export and import use this form.
            /// </summary>
            public string NativeDriverUserp
            {
                get { return m_nativeDriverPwd; }
                set { m_nativeDriverPwd = value; }
            }

            /// <summary>
            /// Reading passes the stored field to Crypto.Decrypt, and writing stores the output of
            /// Crypto.Encrypt.
            /// </summary>
            public string NativeDriverPwd
            {
                get { return Crypto.Decrypt(m_nativeDriverPwd); }
                set { m_nativeDriverPwd = Crypto.Encrypt(value); }
            }
            public string NativeDriverRepository
            {
                get { return m_nativeDriverRepository; }
                set { m_nativeDriverRepository = value; }
            }

            public string NativeDriverProject
            {
                get { return m_currentNdProject; }
                set { m_currentNdProject = value; }
            }

            public INativeDriverOptions Clone()
            {
                // Copies all five fields directly, so the stored password keeps its form without
                // going through Crypto.
                return new NativeDriverOptions()
                {
                    m_currentNdProject = this.m_currentNdProject,
                    m_nativeDriverHost = this.m_nativeDriverHost,
                    m_nativeDriverPwd = this.m_nativeDriverPwd,
                    m_nativeDriverRepository = this.m_nativeDriverRepository,
                    m_nativeDriverUser = this.m_nativeDriverUser
                };
            }
        }

        /// <summary>
        /// Created by ApplyXmlProfile from script elements; export reads back only Path and Order.
        /// </summary>
        private class IndividualScript : IIndividualScript
        {
            /// <summary>
            /// Defaults to order 0 and an empty path when built by the parameterless constructor.
            /// </summary>
            private int m_order = 0;
            private string m_path = string.Empty;

            public IndividualScript() { }
            public IndividualScript(int order, string path)
            {
                m_order = order;
                m_path = path;
            }

            #region IIndividualScript Members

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

            #endregion
        }
    }
}
