/*
 * Builds and checks the command-line switch set for the scripting console, then copies the chosen
 * values into the loaded project. The constructor creates named categories and fills them with
 * typed switches. The source control switches exist only when at least one driver is installed,
 * and their type switch takes its allowed values from an enum emitted at runtime from the driver
 * names. Properties pair each value with an IsX flag that says whether the user supplied that
 * switch. CheckArguments rejects bad combinations for a stand-alone run, and CheckProjectArguments
 * applies the output-type and mode rules to a project's stored options; both throw CliException
 * with a numeric code at the first rule broken. SetGuiOptions writes only applied switches into
 * the ScriptProject and ApplicationOptions singletons, apart from a few values it always sets.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using SelsaRen.Common.Logging;
using SelsaRen.Common.Cli;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl;

namespace SelsaRen.Script.Console
{
    /// <summary>
    /// Script's specified switch collection
    /// </summary>
    internal class ScriptSwitches : CliSwitchCollection
    {
        /// <summary>
        /// Bit flags for the /output_elements switch. Each member is a distinct power of two, so
        /// several elements can be combined in one value. The CliAlias attribute on each member
        /// gives the short token the user may type in place of the member name.
        /// </summary>
        [Flags]
        internal enum OutputElementFlags
        {
            /// <summary>
            /// Zero has no bit of its own, so None cannot be found by masking against a combined
            /// value; CheckOutputElementsOpts handles its combination rule through HasValueOf calls
            /// instead.
            /// </summary>
            [CliAliasAttribute("n")] None = 0x00,
            [CliAliasAttribute("a")] Author = 0x01,
            [CliAliasAttribute("dt")] DateTime = 0x02,
            [CliAliasAttribute("l")] Legal = 0x04,
            [CliAliasAttribute("cmt")] Comments = 0x08,
            [CliAliasAttribute("ps")] PrintStatements = 0x10,

            /// <summary>
            /// Also passed as the switch's default in the constructor, so omitting /oe selects
            /// comments and PRINT statements and nothing else.
            /// </summary>
            [CliAliasAttribute("dft")] Default = Comments | PrintStatements
        }
        /// <summary>
        /// Three SwitchMode flags OR-ed into one mask. Every field below tagged with CliMode
        /// carries this same mask, so changing it changes the tag on all of them at once.
        /// </summary>
        private const SwitchMode NET_TSQL_EXE_MODE = SwitchMode.NET
                                          | SwitchMode.TSql
                                          | SwitchMode.Exe;

        #region Cli categories

        /// <summary>
        /// Each category is created by AddCategory in the constructor. Its Key is what
        /// CheckCategoryNotApplied, CheckDatabaseOpts and CheckEnableSourceSwitches compare with
        /// each switch's Category to find the applied switches of one group.
        /// </summary>
        private readonly CliCategory m_catSpecific;
        private readonly CliCategory m_catConnection;
        private readonly CliCategory m_catMainOptions;
        private readonly CliCategory m_catScriptProcessing;
        private readonly CliCategory m_catStructureGeneral;
        private readonly CliCategory m_catDatabase;
        private readonly CliCategory m_catFormat;
        private readonly CliCategory m_catDataGeneral;
        private readonly CliCategory m_catVersion;
        private readonly CliCategory m_catPackage;
        private readonly CliCategory m_catScriptTags;
        private readonly CliCategory m_catOwnerOptions;
        /// <summary>
        /// Created even when no source control driver exists. In that case nothing is added to it,
        /// so loops that look for applied switches in this category find none.
        /// </summary>
        private readonly CliCategory m_catSourceControl;

        #endregion

        #region Cli switches

        #region Logging mode

        /// <summary>
        /// Static, so one logging switch instance is shared by every ScriptSwitches object and can
        /// be read through LoggingMode without an instance. The constructor still adds it to each
        /// new collection, outside any category.
        /// </summary>
        private static readonly CliBooleanSwitch s_loggingMode = new CliBooleanSwitch(
            "lg", "logging", "Logging mode");

        internal static CliBooleanSwitch LoggingMode
        {
            get { return s_loggingMode; }
        }

        #endregion Logging mode

        #region Source control server name

        /// <summary>
        /// Like every source control switch, this is assigned only inside the constructor's driver
        /// block, so it stays null when SourceControlDriverCollection has no drivers.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScServer;

        internal bool IsScServer
        {
            get { return m_swScServer.IsApplied; }
        }

        #endregion Source control server name

        #region Source control user

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScUser;

        internal bool IsScUser
        {
            get { return m_swScUser.IsApplied; }
        }

        #endregion Source control user

        #region Source control project

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScProject;

        internal bool IsScProject
        {
            get { return m_swScProject.IsApplied; }
        }

        #endregion

        #region Source control working folder

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScWorkingFolder;

        internal bool IsScWorkingFolder
        {
            get { return m_swScWorkingFolder.IsApplied; }
        }

        #endregion Source control working folder

        #region Source control branch

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScBranch;

        internal bool IsBranch
        {
            get { return m_swScBranch.IsApplied; }
        }

        #endregion Source control branch

        #region Object selection

        #region Include objects

        /// <summary>
        /// Each entry has the form type:pattern[:pattern...]. The part before the first colon is a
        /// numeric object-class mask and the rest are name patterns. CheckPatterns compiles the
        /// patterns, CheckSelectObjs validates the mask, and CheckedTypes reads the mask of the
        /// first entry.
        /// </summary>
        private readonly CliMultiStringSwitch m_swIncludeObjs;

        internal string[] Include
        {
            get { return m_swIncludeObjs.StringArray; }
        }

        internal bool IsInclude
        {
            get { return m_swIncludeObjs.IsApplied; }
        }

        #endregion

        #region Exclude objects

        /// <summary>
        /// Uses the same type:pattern entry format as the include list and goes through the same
        /// pattern and mask checks.
        /// </summary>
        private readonly CliMultiStringSwitch m_swExcludeObjs;

        /// <summary>
        /// Defaults to false; IsExcludeDependent reports only whether /eso was given, not its
        /// value.
        /// </summary>
        private readonly CliBooleanSwitch m_swExcludeDependent;

        internal string[] Exclude
        {
            get { return m_swExcludeObjs.StringArray; }
        }

        internal bool IsExcludeDependent
        {
            get { return m_swExcludeDependent.IsApplied; }
        }

        internal bool IsExclude
        {
            get { return m_swExcludeObjs.IsApplied; }
        }

        #endregion

        #endregion Object selection

        #region Server name

        /// <summary>
        /// Constructed with "(local)" as its default, so SqlServer yields a server name even when
        /// /s is absent, while IsSqlServer still reports false in that case.
        /// </summary>
        private readonly CliStringSwitch m_swServer;

        internal string SqlServer
        {
            get { return m_swServer.StringValue; }
        }

        internal bool IsSqlServer
        {
            get { return m_swServer.IsApplied; }
        }

        #endregion Server name

        #region Databases list

        /// <summary>
        /// Multi-value switch. CheckArguments refuses to run without it unless a project file or
        /// the help-to-HTML switch is supplied.
        /// </summary>
        private readonly CliMultiStringSwitch m_swDatabase;

        internal string[] Database
        {
            get { return m_swDatabase.StringArray; }
        }

        internal bool IsDatabase
        {
            get { return m_swDatabase.IsApplied; }
        }

        #endregion Databases list

        #region User

        private readonly CliStringSwitch m_swUser;

        internal string User
        {
            get { return m_swUser.StringValue; }
        }

        internal bool IsUser
        {
            get { return m_swUser.IsApplied; }
        }

        #endregion User

        #region Password

        private readonly CliStringSwitch m_swPassword;

        internal string Password
        {
            get { return m_swPassword.StringValue; }
        }

        internal bool IsPassword
        {
            get { return m_swPassword.IsApplied; }
        }

        #endregion Password

        #region Active Directory auth

        private readonly CliBooleanSwitch m_swActiveDirectory;

        internal bool IsActiveDirectory
        {
            get { return m_swActiveDirectory.IsApplied; }
        }

        /// <summary>
        /// True only when all three parts are present: the Active Directory switch, a non-empty
        /// user and a non-empty password.
        /// </summary>
        internal bool IsActiveDirectoryPasswordAuth
        {
            get
            {
                // The IsUser and IsPassword tests come before each Equals call, so the string
                // comparisons run only on switches that were applied. For example, /ad /u:name
                // with no /p yields false.
                return IsActiveDirectory && IsUser && !User.Equals(string.Empty) && IsPassword && !Password.Equals(string.Empty);
            }
        }

        #endregion Active Directory auth

        #region Project file

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swProjectFile;

        internal string ProjectFile
        {
            get { return m_swProjectFile.StringValue; }
        }

        internal bool IsProjectFile
        {
            get { return m_swProjectFile.IsApplied; }
        }

        #endregion Project file

        #region Output mode

        /// <summary>
        /// Defaults to CLIOutputType.sql. The checks treat csharp and exe_installer as the .NET
        /// outputs, which forbid format, version and source control switches and certain output
        /// options.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliEnumSwitch m_swOutputType;

        internal CLIOutputType OutputType
        {
            get { return (CLIOutputType)m_swOutputType.Value; }
        }

        internal bool IsOutputType
        {
            get { return m_swOutputType.IsApplied; }
        }

        #endregion Output mode

        #region Filter mode

        private readonly CliStringSwitch m_swFilter;

        /// <summary>
        /// Parses the raw /o text on each read, case-insensitively, accepting either a member name
        /// or a number. Text that matches neither makes Enum.Parse throw ArgumentException from
        /// this getter.
        /// </summary>
        internal SqlObjClass FilterMode
        {
            get
            {
                return (SqlObjClass)Enum.Parse(typeof(SqlObjClass), m_swFilter.StringValue, true);
            }
        }

        internal bool IsFilterMode
        {
            get { return m_swFilter.IsApplied; }
        }

        #endregion Filter mode

        #region Script mode

        /// <summary>
        /// Defaults to CLIMode.structure. CheckArguments forbids data-general switches in structure
        /// mode and structure-general switches in data mode.
        /// </summary>
        private readonly CliEnumSwitch m_swMode;

        internal CLIMode Mode
        {
            get { return (CLIMode)m_swMode.Value; }
        }

        internal bool IsMode
        {
            get { return m_swMode.IsApplied; }
        }

        #endregion Script mode

        #region Filename

        /// <summary>
        /// Holds either a folder or a file path. OutputFolder and IsOutputFolder treat a value
        /// without an extension as a folder; Filename and IsFilenameTemplate use only its last path
        /// segment.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swOutputName;

        /// <summary>
        /// The legacy /fl switch. When it is applied it takes priority over /on in OutputFolder,
        /// and it is considered first in IsOutputFolder.
        /// </summary>
        private readonly CliStringSwitch m_swFolder;

        /// <summary>
        /// Resolves the output folder from /fl first, then from /on. For example, /on:"C:\out"
        /// gives "C:\out", and /on:"C:\out\db.sql" gives "C:\out".
        /// </summary>
        internal string OutputFolder
        {
            get
            {
                if (m_swFolder.IsApplied)
                {
                    return m_swFolder.StringValue;
                }

                // A value with no extension is taken to be the folder itself; this also covers an
                // empty value, because HasExtension reports false for it.
                if (!Path.HasExtension(m_swOutputName.StringValue))
                {
                    return m_swOutputName.StringValue;
                }

                // A value with an extension is a file path, so the folder is the part before the
                // file name.
                return Path.GetDirectoryName(m_swOutputName.StringValue);
            }
        }

        /// <summary>
        /// Answers whether the resolved output folder exists. Reading this property can create the
        /// folder on disk when /on names a path without an extension.
        /// </summary>
        internal bool IsOutputFolder
        {
            get
            {
                // Only a non-empty /fl value takes this branch, and it is only tested for
                // existence, never created. An applied but empty /fl falls through to the /on
                // logic.
                if (m_swFolder.IsApplied && !string.IsNullOrEmpty(m_swFolder.StringValue))
                {
                    return Directory.Exists(m_swFolder.StringValue);
                }

                // An empty output name means no folder was named, so there is nothing to test.
                if (m_swOutputName.StringValue == string.Empty)
                {
                    return false;
                }

                if (!Path.HasExtension(m_swOutputName.StringValue))
                {
                    // For an extension-less /on value the folder is created on demand. Errors from
                    // the creation are logged instead of thrown, and the final Exists call then
                    // decides the result.
                    try
                    {
                        if (!Directory.Exists(m_swOutputName.StringValue))
                        {
                            Directory.CreateDirectory(m_swOutputName.StringValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }

                    return Directory.Exists(m_swOutputName.StringValue);
                }

                // For a file path only the parent folder is tested. GetDirectoryName may return
                // null, which counts as no folder.
                string dir = Path.GetDirectoryName(m_swOutputName.StringValue);

                return dir != null && Directory.Exists(dir);
            }
        }

        #endregion Filename

        #region Separate Result

        private readonly CliBooleanSwitch m_swSeparateResult;

        /// <summary>
        /// SeparateResult is the parsed value, while IsSeparateResult only says the switch was
        /// given. CheckArguments tests the value when it combines this switch with /cf or with .NET
        /// outputs.
        /// </summary>
        internal bool SeparateResult
        {
            get { return m_swSeparateResult.BooleanValue; }
        }

        internal bool IsSeparateResult
        {
            get { return m_swSeparateResult.IsApplied; }
        }

        #endregion Separate Result

        #region Create file for each database

        /// <summary>
        /// Cannot be combined with /individual. SetIncompatibleAndRequiredSwitches registers that
        /// rule, CheckArguments tests it again for stand-alone runs, and CheckProjectArguments
        /// tests it against the project's granularity.
        /// </summary>
        private readonly CliBooleanSwitch m_swCreateFileForEachDatabase;

        internal bool CreateFileForEachDatabase
        {
            get { return m_swCreateFileForEachDatabase.BooleanValue; }
        }

        internal bool IsCreateFileForEachDatabase
        {
            get { return m_swCreateFileForEachDatabase.IsApplied; }
        }

        #endregion Create file for each database

        #region Script Output elements

        /// <summary>
        /// The switch object itself is exposed rather than a cast value, so callers and
        /// CheckOutputElementsOpts can test individual flags with HasValueOf.
        /// </summary>
        private readonly CliEnumSwitch m_swOutputElements;

        internal CliEnumSwitch OutputElements
        {
            get { return m_swOutputElements; }
        }

        internal bool IsOutputElements
        {
            get { return m_swOutputElements.IsApplied; }
        }

        #endregion Script Output elements

        #region Author

        private readonly CliStringSwitch m_swAuthor;

        internal bool IsAuthor
        {
            get { return m_swAuthor.IsApplied; }
        }

        internal string Author
        {
            get { return m_swAuthor.StringValue; }
        }

        #endregion Author

        #region Legal

        private readonly CliStringSwitch m_swLegal;

        internal bool IsLegal
        {
            get { return m_swLegal.IsApplied; }
        }

        internal string Legal
        {
            get { return m_swLegal.StringValue; }
        }

        #endregion Legal

        #region Alter database name

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiAlterDatabaseName;

        public bool IsAlterDatabaseName
        {
            get { return m_swGuiAlterDatabaseName.IsApplied; }
        }

        /// <summary>
        /// Returned unparsed. The help text in the constructor shows the expected form: old and new
        /// names separated by a comma, with pairs separated by semicolons.
        /// </summary>
        public string AlterDatabaseName
        {
            get { return m_swGuiAlterDatabaseName.StringValue; }
        }

        #endregion Alter database name

        #region Encoding

        private readonly CliEnumSwitch m_swEncoding;

        internal CLIEncoding Encoding
        {
            get { return (CLIEncoding)m_swEncoding.Value; }
        }

        internal bool IsEncoding
        {
            get { return m_swEncoding.IsApplied; }
        }

        #endregion Encoding

        #region Is Net run

        /// <summary>
        /// The /ren switch. IsNetRun tells whether it was given and NetRun gives its value; the
        /// same IsX and X pairing is used by the package switches that follow.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliBooleanSwitch m_swIsNetRun;

        internal bool IsNetRun
        {
            get { return m_swIsNetRun.IsApplied; }
        }

        internal bool NetRun
        {
            get { return m_swIsNetRun.BooleanValue; }
        }

        #endregion Net Run

        #region Open in visual studio

        private readonly CliBooleanSwitch m_swPackOpenInVisualStudio;

        internal bool IsOpenInVisualStudio
        {
            get { return m_swPackOpenInVisualStudio.IsApplied; }
        }

        internal bool OpenInVisualStudio
        {
            get { return m_swPackOpenInVisualStudio.BooleanValue; }
        }

        #endregion Open in visual studio

        #region Create manifest file

        private readonly CliBooleanSwitch m_swPackCreateManifestFile;

        internal bool IsCreateManifestFile
        {
            get { return m_swPackCreateManifestFile.IsApplied; }
        }

        internal bool CreateManifestFile
        {
            get { return m_swPackCreateManifestFile.BooleanValue; }
        }

        #endregion Create manifest file

        #region Create dat file

        private readonly CliBooleanSwitch m_swPackCreateDatFile;

        internal bool IsCreateDatFile
        {
            get { return m_swPackCreateDatFile.IsApplied; }
        }

        internal bool CreateDatFile
        {
            get { return m_swPackCreateDatFile.BooleanValue; }
        }

        #endregion Create dat file

        #region Create com file

        private readonly CliBooleanSwitch m_swPackCreateComFile;

        internal bool IsCreateComFile
        {
            get { return m_swPackCreateComFile.IsApplied; }
        }

        internal bool CreateComFile
        {
            get { return m_swPackCreateComFile.BooleanValue; }
        }

        #endregion Create com file

        #region Visual Studio Version

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliEnumSwitch m_swGuiPackVisualStudioVersion;

        internal CLIVisualStudioVersion VisualStudioVersion
        {
            get { return (CLIVisualStudioVersion)m_swGuiPackVisualStudioVersion.Value; }
        }

        internal bool IsVisualStudioVersion
        {
            get { return m_swGuiPackVisualStudioVersion.IsApplied; }
        }

        #endregion Visual Studio Version

        #region File name

        /// <summary>
        /// Only the last segment of /on is returned. For example, "C:\out\db.sql" gives "db.sql"; a
        /// folder-only value gives its last folder name.
        /// </summary>
        internal string Filename
        {
            get { return Path.GetFileName(m_swOutputName.StringValue); }
        }

        /// <summary>
        /// Defined as the exact opposite of IsFilenameTemplate, so any output name without a
        /// placeholder counts as a plain file name, even an empty one.
        /// </summary>
        internal bool IsFilename
        {
            get { return !IsFilenameTemplate; }
        }

        /// <summary>
        /// Returns the same text as Filename; any %time% or %date% placeholders are left in it as
        /// they were typed.
        /// </summary>
        internal string FilenameTemplate
        {
            get { return Filename; }
        }

        internal bool IsFilenameTemplate
        {
            // Detects a template by the literal placeholders. For example, "C:\out\db_%date%.sql"
            // is a template and "C:\out\db.sql" is not. The test is case-sensitive.
            get { return m_swOutputName.StringValue.Contains("%time%") || m_swOutputName.StringValue.Contains("%date%"); }
        }

        #endregion File name

        #region Selection profile

        private readonly CliStringSwitch m_swSelectionProfile;

        internal string SelectionProfile
        {
            get { return m_swSelectionProfile.StringValue; }
        }

        internal bool IsSelectionProfile
        {
            get { return m_swSelectionProfile.IsApplied; }
        }

        #endregion Selection profile

        #region Source control system

        /// <summary>
        /// The /sct switch, whose value type is the enum emitted in the constructor from the
        /// installed drivers. It stays null when no driver is installed.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliEnumSwitch m_swScSystem;

        internal bool IsSourceControl
        {
            // The null test comes first because the switch exists only when drivers were found;
            // without it, a run with no drivers would fail on IsApplied.
            get { return m_swScSystem != null && m_swScSystem.IsApplied; }
        }

        /// <summary>
        /// Holds the runtime enum built by the constructor. Its literal names are the lowercased,
        /// space-free driver names, which GetScDriver maps back to drivers.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly System.Type m_sourceControlTypes;
        #endregion Source control system

        #region Source control file path mapping

        /// <summary>
        /// The path of a folder-mapping file. CheckProjectArguments accepts this switch only when
        /// the project writes separate results per object.
        /// </summary>
        private readonly CliStringSwitch m_swFolderMapping;

        internal bool IsFolderMapping
        {
            get { return m_swFolderMapping.IsApplied; }
        }

        internal string FolderMappingFile
        {
            get { return m_swFolderMapping.StringValue; }
        }

        #endregion Source control file path mapping

        #region Source control password

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScPassword;

        #endregion Source control password

        #region Source control repository

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScRepository;

        #endregion Source control repository

        #region Source control label

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScLabel;

        #endregion Source control label

        #region Source control comment

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swScComment;

        #endregion Source control comment

        #region Source control default working folder

        /// <summary>
        /// Fallback working folder for source control, under the user's local application data
        /// folder. SetSourceControlOpts uses it whenever /scf is not given.
        /// </summary>
        private string m_scWorkingFolderDefaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelsaRen", "SelsaRen Script", "SourceControl");

        private string m_scWorkingFolderDefaultPathNew = Path.Combine(ProjectOptions.DefaultOptions.SourceControlConnection.SourceControlFolder);

        #endregion Source control default working folder

        #region Transaction handling

        /// <summary>
        /// A "no_" switch: when applied, SetGuiOptions stores its inverted value into both
        /// error-inclusion options. CheckArguments and CheckProjectArguments reject it for .NET
        /// outputs.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiTransactionHandling;

        #endregion Transaction handling

        #region Increment version

        /// <summary>
        /// Also inverted when applied: /niv set to true turns the project's automatic build-number
        /// increment off.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliBooleanSwitch m_swGuiIncrementVersion;

        #endregion Increment version

        #region Checked Types

        public int CheckedTypes
        {
            get
            {
                // Only the first include entry is parsed, because Select is lazy and
                // FirstOrDefault stops after one element. For example, entries "12:a*" and "3:b*"
                // give 12. An empty include list gives 0. A first entry whose type part is not an
                // integer makes int.Parse throw.
                return Include
                    .Select((strs) => strs.Split(':'))
                    .Select((objs) => int.Parse(objs[0]))
                    .FirstOrDefault();
            }
        }

        #endregion Checked Types

        #region Help to HTML

        public bool HelpToHtmlSwitch
        {
            get
            {
                // Looks the switch up by its applied name "hth" inside the "Additional" category,
                // which this constructor does not create. When nothing matches, the result is null
                // and the property yields false.
                CliSwitch helpToHtml = ExtractCliSwitchesByCategory("Additional")
                    .Find((cli) => cli.AppliedName.Equals("hth"));

                return helpToHtml != null && helpToHtml.IsApplied;
            }
        }

        #endregion Help to HTML

        #region Script object checking for existence

        /// <summary>
        /// The structure-general switches below apply to structure mode.
        /// CheckStructureGeneralSwitches rejects every applied one when the mode is data, and
        /// SetStrGeneralOpts copies the applied ones into the project.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiStrCheckExist;

        #region Include dependent objects

        private readonly CliBooleanSwitch m_swGuiStrIncludeDep;

        #endregion Include dependent objects

        #region Script create database

        private readonly CliBooleanSwitch m_swGuiStrCreateDb;

        #endregion Script create database

        #region Script filegroups

        private readonly CliBooleanSwitch m_swGuiStrFilegroups;

        #endregion Script filegroups

        #region Script logins

        private readonly CliBooleanSwitch m_swGuiStrLogins;

        #endregion Script logins

        #region Script names

        /// <summary>
        /// A "no_" switch: SetStrGeneralOpts stores its inverted value in ScriptNames.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiStrNames;

        #endregion Script names

        #region Script collations (tables only)

        private readonly CliBooleanSwitch m_swGuiStrCollations;

        #endregion Script collations (tables only)

        #region Script ANSI options

        /// <summary>
        /// Also a "no_" switch, inverted into IncludeAnsiOptions.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiStrAnsi;
        #endregion Script ANSI options

        #region Script triggers

        private readonly CliBooleanSwitch m_swGuiStrTriggers;

        #endregion Script triggers

        #region Script permissions

        private readonly CliBooleanSwitch m_swGuiStrPermissions;

        #endregion Script permissions

        #region Script drops

        private readonly CliBooleanSwitch m_swGuiStrDrops;

        #endregion Script drops

        #region Script ex properties

        private readonly CliBooleanSwitch m_swGuiStrExProps;

        #endregion Script ex properties

        #region Script "use" database name statement

        /// <summary>
        /// Belongs to the main-options category, not structure-general. SetStrGeneralOpts sets both
        /// use-database options to true unless this switch is applied with a true value.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiStrUseDb;

        #endregion Script "use" database name statement

        #region Script compatibility level for database

        /// <summary>
        /// Defaults to CLIDatabaseCompatibilityLevel.Default. It sits in the structure-general
        /// category, so applying it in data mode is rejected.
        /// </summary>
        private readonly CliEnumSwitch m_swDbCompLvl;

        internal bool IsDbCompatibilityLevel
        {
            get { return m_swDbCompLvl.IsApplied; }
        }

        internal CLIDatabaseCompatibilityLevel DbCompatibilityLevel
        {
            get { return (CLIDatabaseCompatibilityLevel)m_swDbCompLvl.Value; }
        }

        #endregion Script compatibility level for database

        #endregion Object checking for existence

        #region Format options

        #region Script header

        /// <summary>
        /// Every format switch, including these header and footer template paths, is rejected for
        /// .NET outputs by CheckFormatSwitches. For other outputs, CheckFormatFiles requires each
        /// applied template file to exist.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliBooleanSwitch m_swGuiFormatScrHeader;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiFormatScrHeaderTxt;

        #endregion Script header

        #region Script footer

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliBooleanSwitch m_swGuiFormatScrFooter;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiFormatScrFooterTxt;

        #endregion Script footer

        #region Object header

        /// <summary>
        /// Object headers and footers use plain inclusion switches, while the script header switch
        /// is the inverted "no_format_scr_header" form.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiFormatObjHeader;

        private readonly CliStringSwitch m_swGuiFormatObjHeaderTxt;

        #endregion Object header

        #region Object footer

        private readonly CliBooleanSwitch m_swGuiFormatObjFooter;

        private readonly CliStringSwitch m_swGuiFormatObjFooterTxt;

        #endregion Object footer

        #region Comments

        /// <summary>
        /// Inverted when applied: /nfc set to true turns comments off.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiFormatComments;

        #endregion Comments

        #region Print statements

        /// <summary>
        /// Inverted when applied: /nfp set to true turns PRINT comments off.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiFormatPrints;

        #endregion Print statements

        #endregion Format options

        #region Data options

        /// <summary>
        /// The data-general switches below apply to data mode. CheckDataGeneralSwitches rejects
        /// every applied one when the mode is structure.
        /// </summary>
        private readonly CliBooleanSwitch m_swGuiDataIdentity;

        private readonly CliBooleanSwitch m_swGuiDataDistinct;

        private readonly CliBooleanSwitch m_swGuiDataDelete;

        private readonly CliEnumSwitch m_swGuiDataInsertType;

        /// <summary>
        /// Defaults to 1000. SetDataGeneralOpts turns a value of zero or less into no batching and
        /// a positive value into a GO after that many rows.
        /// </summary>
        private readonly CliIntegerSwitch m_swGuiDataBatch;

        private readonly CliBooleanSwitch m_swGuiDataFormat;

        /// <summary>
        /// Date format text, defaulting to "yyyyMMdd HH:mm:ss". It is stored only when the switch
        /// is applied.
        /// </summary>
        private readonly CliStringSwitch m_swGuiDataFormatTxt;

        private readonly CliBooleanSwitch m_swGuiDataTrim;

        private readonly CliBooleanSwitch m_swGuiDataIntegrity;

        #region Script data for views

        private readonly CliBooleanSwitch m_swScriptDataForViews;

        internal bool ScriptDataForViews
        {
            // Requires both: the switch was given and its value is true. For example, an explicit
            // /sdv with a false value yields false.
            get { return m_swScriptDataForViews.IsApplied && m_swScriptDataForViews.BooleanValue; }
        }

        #endregion Script data for views

        #endregion Data options

        #region Package options

        /// <summary>
        /// Package switches. For non-.NET outputs CheckPackage rejects every applied one, so they
        /// only take effect with csharp or exe_installer output or through a project.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliBooleanSwitch m_swGuiPackUseCompression;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliEnumSwitch m_swGuiPackErr;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiPackAuthor;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiPackName;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiPackCopy;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiPackLegal;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiPackComments;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swGuiIndicateDefaultDatabase;

        #endregion Package options

        #region Owner options

        /// <summary>
        /// Owner mapping switches. CheckOwnerOpts requires /owt whenever /owmp is given, and
        /// requires its value to be change.
        /// </summary>
        private readonly CliEnumSwitch m_swGuiOwnerType;

        private readonly CliStringSwitch m_swGuiOwnerMap;

        #endregion Owner options

        #region Script processing

        /// <summary>
        /// Pre- and post-processing script paths. CheckScriptProcessing requires the named files to
        /// exist, and SetScriptProcessing switches the matching mode to External.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swPreprocScript;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliStringSwitch m_swPostprocScript;

        #endregion Script processing

        #region Version

        /// <summary>
        /// Version numbers. They are rejected for .NET outputs by CheckVersionSwitches and stored
        /// only when applied.
        /// </summary>
        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliIntegerSwitch m_swVersionMajor;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliIntegerSwitch m_swVersionMinor;

        [CliMode(NET_TSQL_EXE_MODE)]
        private readonly CliIntegerSwitch m_swVersionBuild;

        #endregion Version

        #region Database options

        /// <summary>
        /// Database file options. CheckDatabaseOpts allows them only for sql output in structure
        /// mode together with /scr_create_db; SetDatabaseOpts applies them to every database in the
        /// model.
        /// </summary>
        private readonly CliStringSwitch m_swDbDir;

        private readonly CliStringSwitch m_swDbLogDir;

        private readonly CliStringSwitch m_swDbCollation;

        private readonly CliEnumSwitch m_swDbRecovery;

        private readonly CliStringSwitch m_swDbSize;

        #endregion Database options

        #endregion Cli switches

        #region Constructor

        /// <summary>
        /// Creates the categories first, so each switch can be added to an existing category, then
        /// builds the switches group by group and finally registers the cross-switch rules.
        /// </summary>
        public ScriptSwitches()
        {
            m_catConnection = AddCategory("Connection", CliStrings.CatConnection);
            m_catSpecific = AddCategory("Specific", CliStrings.CatSpecific);
            m_catOwnerOptions = AddCategory("OwnerOptions", CliStrings.CatOwnerOpts);
            m_catMainOptions = AddCategory("MainOptions", CliStrings.CatMainOpts);
            m_catScriptProcessing = AddCategory("ScriptProcessing", CliStrings.CatScrProc);
            m_catStructureGeneral = AddCategory("StrGeneral", CliStrings.CatStrGenOpts);
            m_catDatabase = AddCategory("Database", CliStrings.CatStrDbOpts);
            m_catDataGeneral = AddCategory("DataGeneral", CliStrings.CatDataGenOpts);
            m_catFormat = AddCategory("Format", CliStrings.CatScrFormat);
            m_catVersion = AddCategory("Version", CliStrings.CatVersion);
            m_catPackage = AddCategory("Package", CliStrings.CatPackage);
            // The source control category is added with literal text rather than a CliStrings
            // entry, and it is created whether or not any driver exists.
            m_catSourceControl = AddCategory("Source control", "Source control options");
            m_catScriptTags = AddCategory("ScriptTags", CliStrings.CatTags);

            // Added straight to the collection rather than to a category, so category-based checks
            // never see the logging switch.
            Add(s_loggingMode);

            // Connection
            m_swServer = new CliStringSwitch("s", "server", CliStrings.SwConnectionServer, "(local)");
            // The server default "(local)" is the fourth constructor argument; switches built
            // without one have no default value.
            m_catConnection.Add(m_swServer);
            m_swDatabase = new CliMultiStringSwitch("d", "database", CliStrings.SwConnectionDb);
            m_catConnection.Add(m_swDatabase);
            m_swUser = new CliStringSwitch("u", "user", CliStrings.SwConnectionUser);
            m_catConnection.Add(m_swUser);
            m_swPassword = new CliStringSwitch("p", "password", CliStrings.SwConnectionPwd);
            m_catConnection.Add(m_swPassword);
            m_swActiveDirectory = new CliBooleanSwitch("ad", "activedirectory", CliStrings.SwActiveDirectory);
            m_catConnection.Add(m_swActiveDirectory);

            // Specific
            m_swProjectFile = new CliStringSwitch("pr", "project", CliStrings.SwSpecificProject);
            m_catSpecific.Add(m_swProjectFile);
            // The /o filter gets a default value here, but IsFilterMode still reports only whether
            // the user typed it, which is what CheckArguments tests against /inc.
            m_swFilter = new CliStringSwitch("o", "object_types", CliStrings.SwSpecificObjTypes, "0x0FFFFFFF");
            m_catSpecific.Add(m_swFilter);
            m_swOutputType = new CliEnumSwitch("ot", "output_type", CliStrings.SwSpecificOutputTypes, typeof(CLIOutputType), CLIOutputType.sql);
            m_catSpecific.Add(m_swOutputType);
            m_swMode = new CliEnumSwitch("m", "mode", CliStrings.SwSpecificMode, typeof(CLIMode), CLIMode.structure);
            m_catSpecific.Add(m_swMode);
            m_swSelectionProfile = new CliStringSwitch("i", "includes", CliStrings.SwSpecificProfile);
            m_catSpecific.Add(m_swSelectionProfile);
            m_swFolderMapping = new CliStringSwitch("fm", "folder_mapping", "path to folder mapping file (default mapping if omitted)");
            m_catSpecific.Add(m_swFolderMapping);
            m_swSeparateResult = new CliBooleanSwitch("in", "individual", CliStrings.SwSpecificGranularity);
            m_catSpecific.Add(m_swSeparateResult);
            m_swCreateFileForEachDatabase = new CliBooleanSwitch("cf", "create_file", CliStrings.SwSpecificCreateSeparateFileForEachDatabase);
            m_catSpecific.Add(m_swCreateFileForEachDatabase);
            // The enum switch is typed with the nested OutputElementFlags, so its aliases and the
            // Default member apply to /oe values.
            m_swOutputElements = new CliEnumSwitch("oe", "output_elements", CliStrings.SwSpecificOutputElements, typeof(OutputElementFlags), OutputElementFlags.Default);
            m_catSpecific.Add(m_swOutputElements);
            m_swAuthor = new CliStringSwitch("a", "author", "Author");
            m_catSpecific.Add(m_swAuthor);
            m_swLegal = new CliStringSwitch("l", "legal", "Legal");
            m_catSpecific.Add(m_swLegal);
            m_swEncoding = new CliEnumSwitch("e", "encoding", CliStrings.SwSpecificEncoding, typeof(CLIEncoding), CLIEncoding.unicode);
            m_catSpecific.Add(m_swEncoding);
            m_swOutputName = new CliStringSwitch("on", "output_name", CliStrings.SwSpecificFileName);
            m_catSpecific.Add(m_swOutputName);
            // The help text itself steers users to /output_name; the switch is still registered
            // and honoured by OutputFolder.
            m_swFolder = new CliStringSwitch("fl", "folder", "Legacy support for older automation scripts. Use /output_name switch instead");
            m_catSpecific.Add(m_swFolder);
            m_swIncludeObjs = new CliMultiStringSwitch("inc", "include", CliStrings.SwSpecificInclude);
            m_catSpecific.Add(m_swIncludeObjs);
            m_swExcludeObjs = new CliMultiStringSwitch("exc", "exclude", CliStrings.SwSpecificExclude);
            m_catSpecific.Add(m_swExcludeObjs);
            m_swExcludeDependent = new CliBooleanSwitch("eso", "exclude_schema_objects", CliStrings.SwExcludeDependentObjects, false);
            m_catSpecific.Add(m_swExcludeDependent);

            // Main options
            m_swGuiTransactionHandling = new CliBooleanSwitch("nth", "no_transaction_handling", CliStrings.SwMainOptsTransaction, false);
            // The main options hold inverted "no_" switches. Their value is stored negated in
            // SetGuiOptions and its helpers.
            m_catMainOptions.Add(m_swGuiTransactionHandling);
            m_swGuiIncrementVersion = new CliBooleanSwitch("niv", "no_increment_version", CliStrings.SwMainOptsIncVersion, false);
            m_catMainOptions.Add(m_swGuiIncrementVersion);
            m_swGuiStrUseDb = new CliBooleanSwitch("nscu", "no_scr_use_db", "no script USE for database", false);
            m_catMainOptions.Add(m_swGuiStrUseDb);

            // Structure general options
            m_swGuiStrCheckExist = new CliBooleanSwitch("sbe", "scr_check_before_exist", "check for object existence", false);
            m_catStructureGeneral.Add(m_swGuiStrCheckExist);
            m_swGuiStrIncludeDep = new CliBooleanSwitch("sid", "include_dependent", "include dependent database objects", false);
            m_catStructureGeneral.Add(m_swGuiStrIncludeDep);
            m_swGuiStrCreateDb = new CliBooleanSwitch("scdb", "scr_create_db", "script CREATE DATABASE", false);
            m_catStructureGeneral.Add(m_swGuiStrCreateDb);
            m_swGuiStrFilegroups = new CliBooleanSwitch("srf", "scr_filegroups", "script filegroups", false);
            m_catStructureGeneral.Add(m_swGuiStrFilegroups);
            m_swGuiStrLogins = new CliBooleanSwitch("srl", "scr_logins", "script logins with users", false);
            m_catStructureGeneral.Add(m_swGuiStrLogins);
            m_swGuiStrNames = new CliBooleanSwitch("scn", "no_scr_names", "no script names", false);
            m_catStructureGeneral.Add(m_swGuiStrNames);
            m_swGuiStrCollations = new CliBooleanSwitch("sccl", "scr_collations", "script collation (table only)", false);
            m_catStructureGeneral.Add(m_swGuiStrCollations);
            m_swGuiStrAnsi = new CliBooleanSwitch("nsca", "no_scr_ansi_options", "no script ANSI options", false);
            m_catStructureGeneral.Add(m_swGuiStrAnsi);
            m_swGuiStrTriggers = new CliBooleanSwitch("srt", "scr_triggers", "script triggers with parent table or view", false);
            m_catStructureGeneral.Add(m_swGuiStrTriggers);
            m_swGuiStrPermissions = new CliBooleanSwitch("scpm", "scr_permissions", "script permissions", false);
            m_catStructureGeneral.Add(m_swGuiStrPermissions);
            m_swGuiStrDrops = new CliBooleanSwitch("scd", "scr_drops", "script drops", false);
            m_catStructureGeneral.Add(m_swGuiStrDrops);
            m_swGuiStrExProps = new CliBooleanSwitch("sce", "scr_ex_properties", "script extended properties", false);
            m_catStructureGeneral.Add(m_swGuiStrExProps);
            m_swDbCompLvl = new CliEnumSwitch("dbcl", "db_compatibility_level", "set script compatibility level for database (\"default\" if omitted)", typeof(CLIDatabaseCompatibilityLevel), CLIDatabaseCompatibilityLevel.Default);
            m_catStructureGeneral.Add(m_swDbCompLvl);

            // Format options
            m_swGuiFormatComments = new CliBooleanSwitch("nfc", "no_format_comments", "exclude comments", false);
            m_catFormat.Add(m_swGuiFormatComments);
            m_swGuiFormatObjFooter = new CliBooleanSwitch("fof", "format_obj_footer", "include object footer", false);
            m_catFormat.Add(m_swGuiFormatObjFooter);
            m_swGuiFormatObjHeader = new CliBooleanSwitch("foh", "format_obj_header", "include object header", false);
            m_catFormat.Add(m_swGuiFormatObjHeader);
            m_swGuiFormatPrints = new CliBooleanSwitch("nfp", "no_format_prints", "exclude PRINT statements", false);
            m_catFormat.Add(m_swGuiFormatPrints);
            m_swGuiFormatScrFooter = new CliBooleanSwitch("fsf", "format_scr_footer", "include script footer", false);
            m_catFormat.Add(m_swGuiFormatScrFooter);
            m_swGuiFormatScrHeader = new CliBooleanSwitch("nfsh", "no_format_scr_header", "exclude script header", false);
            m_catFormat.Add(m_swGuiFormatScrHeader);
            m_swGuiFormatObjFooterTxt = new CliStringSwitch("objf", "obj_footer", "object footer template file");
            m_catFormat.Add(m_swGuiFormatObjFooterTxt);
            m_swGuiFormatObjHeaderTxt = new CliStringSwitch("objh", "obj_header", "object header template file");
            m_catFormat.Add(m_swGuiFormatObjHeaderTxt);
            m_swGuiFormatScrFooterTxt = new CliStringSwitch("scrf", "script_footer", "script footer template file");
            m_catFormat.Add(m_swGuiFormatScrFooterTxt);
            m_swGuiFormatScrHeaderTxt = new CliStringSwitch("scrh", "script_header", "script header template file");
            m_catFormat.Add(m_swGuiFormatScrHeaderTxt);
            m_swGuiAlterDatabaseName = new CliStringSwitch("adn", "alter_db_name", "alter database name\t\t\t (example: /adn:\"AdventureWorks2012, AW2012; AdventureWorks2014, AW2014\")");
            m_catFormat.Add(m_swGuiAlterDatabaseName);

            // Data general options
            m_swGuiDataIdentity = new CliBooleanSwitch("ndio", "no_data_identity_on", "no set identity insert on", false);
            m_catDataGeneral.Add(m_swGuiDataIdentity);
            m_swGuiDataDistinct = new CliBooleanSwitch("ddr", "data_distinct", "script distinct rows", false);
            m_catDataGeneral.Add(m_swGuiDataDistinct);
            m_swGuiDataDelete = new CliBooleanSwitch("dd", "data_delete", "add DELETE statements", false);
            m_catDataGeneral.Add(m_swGuiDataDelete);
            m_swGuiDataInsertType = new CliEnumSwitch("drs", "data_rows", "rows to script (\"insert_all\" if omitted)", typeof(CLIInsertType), CLIInsertType.insert_all);
            m_catDataGeneral.Add(m_swGuiDataInsertType);
            // The help text states the batch rule that SetDataGeneralOpts applies: 1000 when
            // omitted and 0 for no batches.
            m_swGuiDataBatch = new CliIntegerSwitch("dbr", "data_batch_rows", "batch every N rows (1000 rows if omitted, 0 - no batches)", 1000);
            m_catDataGeneral.Add(m_swGuiDataBatch);
            m_swGuiDataFormat = new CliBooleanSwitch("dad", "data_apply_date", "apply date format", false);
            m_catDataGeneral.Add(m_swGuiDataFormat);
            m_swGuiDataFormatTxt = new CliStringSwitch("ddf", "data_date_format", "date format (\"yyyyMMdd HH:mm:ss\" if omitted)", "yyyyMMdd HH:mm:ss");
            m_catDataGeneral.Add(m_swGuiDataFormatTxt);
            m_swGuiDataTrim = new CliBooleanSwitch("dtt", "data_trim", "trim trailing spaces", false);
            m_catDataGeneral.Add(m_swGuiDataTrim);
            m_swGuiDataIntegrity = new CliBooleanSwitch("ddac", "data_disable_constraints", "disable all triggers and constraints prior to loading data", false);
            m_catDataGeneral.Add(m_swGuiDataIntegrity);
            m_swScriptDataForViews = new CliBooleanSwitch("sdv", "script_data_for_views", "script data for view objects", false);
            m_catDataGeneral.Add(m_swScriptDataForViews);

            // Package options
            m_swGuiPackUseCompression = new CliBooleanSwitch("pkc", "package_compression", "use compression", false);
            m_catPackage.Add(m_swGuiPackUseCompression);
            m_swGuiPackErr = new CliEnumSwitch("pke", "package_error", "package error handling (\"ask\" if omitted)", typeof(CLIPackEH), CLIPackEH.ask);
            m_catPackage.Add(m_swGuiPackErr);
            m_swGuiPackAuthor = new CliStringSwitch("pkaa", "package_author", "package author");
            m_catPackage.Add(m_swGuiPackAuthor);
            m_swGuiPackName = new CliStringSwitch("pknm", "package_name", "sets the package name as the title in the package window ");
            m_catPackage.Add(m_swGuiPackName);
            m_swGuiPackCopy = new CliStringSwitch("pkar", "package_copyright", "package copyright");
            m_catPackage.Add(m_swGuiPackCopy);
            m_swGuiPackLegal = new CliStringSwitch("pkal", "package_legal", "package legal");
            m_catPackage.Add(m_swGuiPackLegal);
            m_swGuiPackComments = new CliStringSwitch("pkac", "package_comments", "package comments");
            m_catPackage.Add(m_swGuiPackComments);
            // The visual studio version defaults to VS2019, which is the value read when /vsv is
            // absent.
            m_swGuiPackVisualStudioVersion = new CliEnumSwitch("vsv", "vs_ver", "visual studio version (\"2019\" if omitted)", typeof(CLIVisualStudioVersion), CLIVisualStudioVersion.VS2019);
            m_catPackage.Add(m_swGuiPackVisualStudioVersion);
            m_swGuiIndicateDefaultDatabase = new CliStringSwitch("ddb", "indicate_default_db", "indicate default database");
            m_catPackage.Add(m_swGuiIndicateDefaultDatabase);
            m_swIsNetRun = new CliBooleanSwitch("ren", "run_exe_now", "run executable now", false);
            m_catPackage.Add(m_swIsNetRun);
            m_swPackCreateManifestFile = new CliBooleanSwitch("cmf", "create_mfs", "create manifest file", false);
            m_catPackage.Add(m_swPackCreateManifestFile);
            m_swPackCreateDatFile = new CliBooleanSwitch("cdf", "create_dat", "create dat file", false);
            m_catPackage.Add(m_swPackCreateDatFile);
            m_swPackCreateComFile = new CliBooleanSwitch("ccf", "create_com", "create com file", false);
            m_catPackage.Add(m_swPackCreateComFile);
            m_swPackOpenInVisualStudio = new CliBooleanSwitch("ovs", "open_vs", "open in visual studio", false);
            m_catPackage.Add(m_swPackOpenInVisualStudio);

            // Owner options
            m_swGuiOwnerType = new CliEnumSwitch("owt", "owner_type", "owner mapping type (\"include\" if omitted)", typeof(CLIOwnerType), CLIOwnerType.include);
            m_catOwnerOptions.Add(m_swGuiOwnerType);
            m_swGuiOwnerMap = new CliStringSwitch("owmp", "owner_map", "owner map (example: \"old;new dbo;test\")");
            m_catOwnerOptions.Add(m_swGuiOwnerMap);

            // Source control
            ProductInfoInternal.ProductName = ProductInfo.Instance.ProductName;
            // The source control switches are built only when this collection has at least one
            // driver. Otherwise every source control field stays null, which IsSourceControl,
            // CheckEnableSourceSwitches and SetSourceControlOpts test for.
            SourceControlDriverCollection drivers = SourceControlDriverCollection.Instance;
            if (drivers.Count > 0)
            {
                // A fresh run-only dynamic assembly is defined on each constructor call to hold
                // the enum of driver names.
                AssemblyName assemblyName = new AssemblyName("NDEnum");
                assemblyName.Version = new Version("1.0.0.0");

                // The emitted enum has an int underlying type, matching the int index values given
                // to its literals.
                EnumBuilder enumBuilder = AppDomain.CurrentDomain
                    .DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run)
                    .DefineDynamicModule("NDEnum")
                    .DefineEnum("SourceControlDriver", TypeAttributes.Public, typeof(int));

                // Each literal gets a DescriptionAttribute with the driver's display name, built
                // from the string-argument constructor fetched here.
                ConstructorInfo descriptionCtor = typeof(DescriptionAttribute).GetConstructor(new[] { typeof(string) });

                // The index advances only for drivers that get a literal, so the values stay
                // contiguous from 0 even when a driver is skipped.
                int index = 0;
                foreach (SourceControlDriver driver in drivers)
                {
                    // The "Working folder" driver gets no literal, so it cannot be chosen with
                    // /sct.
                    if (driver.Descriptor.UniqueName.Equals("Working folder"))
                    {
                        continue;
                    }

                    CustomAttributeBuilder description = new CustomAttributeBuilder(descriptionCtor, new object[] { driver.Descriptor.UniqueName });
                    // Literal names are the unique names lowercased with spaces removed. For
                    // example, "Team Foundation Server" becomes "teamfoundationserver".
                    // GetScDriver applies the same conversion to find the driver again, so both
                    // places must stay in step.
                    enumBuilder.DefineLiteral(driver.Descriptor.UniqueName.ToLower().Replace(" ", string.Empty), index).SetCustomAttribute(description);
                    index++;
                }

                // CreateType finalizes the enum; it must run after all literals are defined,
                // because the builder accepts no new literals after that.
                m_sourceControlTypes = enumBuilder.CreateType();

                // The enum switch is given the emitted type and a null default, so the user must
                // pick a driver by one of the generated names.
                m_swScSystem = new CliEnumSwitch("sct", "sourcecontrol_type", "Type of source control used as the destination:", m_sourceControlTypes, null);
                m_catSourceControl.Add(m_swScSystem);
                m_swScUser = new CliStringSwitch("scu", "sourcecontrol_user", "Source control username");
                m_catSourceControl.Add(m_swScUser);
                m_swScPassword = new CliStringSwitch("scp", "sourcecontrol_password", "Source control password (used with /sourcecontrol_user switch)");
                m_catSourceControl.Add(m_swScPassword);
                m_swScServer = new CliStringSwitch("scs", "sourcecontrol_server", "Name of the source control server (TFS server, Perforce host)");
                m_catSourceControl.Add(m_swScServer);
                m_swScRepository = new CliStringSwitch("scr", "sourcecontrol_repository", "Repository of the source control server(Git, Mercurial, Subversion repository, and Perforce depot)");
                m_catSourceControl.Add(m_swScRepository);
                // The help text names "master" as the branch default, and SetSourceControlOpts
                // applies that value itself for Git when /scb is absent.
                m_swScBranch = new CliStringSwitch("scb", "sourcecontrol_branch", "Branch name for Git source control type(\"master\" if omitted)");
                m_catSourceControl.Add(m_swScBranch);
                // The project path defaults to "$".
                m_swScProject = new CliStringSwitch("scj", "sourcecontrol_project", "Project path containing script files on the source control server (Git, Mercurial, Subversion, TFS folder, Perforce workspace)", "$");
                m_catSourceControl.Add(m_swScProject);
                m_swScLabel = new CliStringSwitch("scl", "sourcecontrol_label", "Label name to be applied to source control project");
                m_catSourceControl.Add(m_swScLabel);
                m_swScWorkingFolder = new CliStringSwitch("scf", "sourcecontrol_folder", "Path of a local working folder with script files(when source control is used as the source)");
                m_catSourceControl.Add(m_swScWorkingFolder);
                m_swScComment = new CliStringSwitch("scc", "sourcecontrol_comment", "Comment for source control operations");
                m_catSourceControl.Add(m_swScComment);
            }

            // Script processing
            m_swPreprocScript = new CliStringSwitch("pre", "pre_script", "preprocessing script file");
            // The script processing, version and database switches are created whether or not
            // drivers exist.
            m_catScriptProcessing.Add(m_swPreprocScript);
            m_swPostprocScript = new CliStringSwitch("pst", "post_script", "postprocessing script file");
            m_catScriptProcessing.Add(m_swPostprocScript);

            // Version
            m_swVersionMajor = new CliIntegerSwitch("vmj", "version_major", "major version number");
            m_catVersion.Add(m_swVersionMajor);
            m_swVersionMinor = new CliIntegerSwitch("vmr", "version_minor", "minor version number");
            m_catVersion.Add(m_swVersionMinor);
            m_swVersionBuild = new CliIntegerSwitch("vbd", "version_build", "build number");
            m_catVersion.Add(m_swVersionBuild);

            // Database
            m_swDbDir = new CliStringSwitch("dbd", "db_dir", "database directory");
            m_catDatabase.Add(m_swDbDir);
            m_swDbLogDir = new CliStringSwitch("dbld", "db_logdir", "database log directory");
            m_catDatabase.Add(m_swDbLogDir);
            m_swDbCollation = new CliStringSwitch("dbc", "db_collation", "database collation");
            m_catDatabase.Add(m_swDbCollation);
            m_swDbRecovery = new CliEnumSwitch("dbrv", "db_recovery", "database recovery mode (\"simple\" if omitted)", typeof(CLIRecovery), CLIRecovery.simple);
            m_catDatabase.Add(m_swDbRecovery);
            m_swDbSize = new CliStringSwitch("dbs", "db_size", "database size (example: '1024 KB')");
            m_catDatabase.Add(m_swDbSize);

            // Runs last because both rule pairs refer to switches that must already be
            // constructed.
            SetIncompatibleAndRequiredSwitches();
        }

        #endregion Constructor

        #region Argument checks

        /// <summary>
        /// Validates a parsed command line in a fixed order and throws CliException at the first
        /// broken rule. Most output-type and mode rules are skipped when a project file is given,
        /// since CheckProjectArguments applies them to the project's own settings.
        /// </summary>
        public void CheckArguments()
        {
            // Pattern and cross-switch rules run before anything reads dependent values, such as
            // OutputType or the include entries.
            CheckIcompatibleAndRequiredSwitches();
            CheckPatterns();

            // A database or project file is required; the help-to-HTML switch is the only
            // exemption, so that a help export works with no connection target.
            if (!IsDatabase && !IsProjectFile && !HelpToHtmlSwitch)
            {
                throw new CliException(5, strings.CliDbNotSpec);
            }

            // For example, /cf together with /in fails here, with both display names in the
            // message.
            if (!IsProjectFile && CreateFileForEachDatabase && SeparateResult)
            {
                string message = string.Format(CliStrings.SwitchErrWith, m_swCreateFileForEachDatabase.DisplayName, m_swSeparateResult.DisplayName);
                throw new CliException(5, message);
            }

            // Individual results are refused for the two .NET outputs; /ot:csharp with /in fails
            // with code 5.
            if (!IsProjectFile && SeparateResult
                && (OutputType == CLIOutputType.csharp || OutputType == CLIOutputType.exe_installer))
            {
                throw new CliException(5, string.Format(CliStrings.SwitchErrTh, m_swSeparateResult.DisplayName));
            }

            if (!IsProjectFile && IsEncoding
                && (OutputType == CLIOutputType.csharp || OutputType == CLIOutputType.exe_installer))
            {
                throw new CliException(5, string.Format(CliStrings.SwitchErrTh, m_swEncoding.DisplayName));
            }

            // The selection profile file must exist. An unusable path gives the
            // CliSelectionIncorrect text and a missing file gives code 16.
            CheckFileName(m_swSelectionProfile, strings.CliSelectionNotFound, strings.CliSelectionIncorrect);
            CheckOwnerOpts();
            CheckOutputElementsOpts();

            // This rule does not test IsProjectFile, so it also applies to project runs when the
            // command-line output type is csharp or exe_installer.
            if (m_swGuiTransactionHandling.IsApplied
                && (OutputType == CLIOutputType.csharp || OutputType == CLIOutputType.exe_installer))
            {
                string message = string.Format(CliStrings.SwitchErrTh, m_swGuiTransactionHandling.DisplayName);
                throw new CliException(5, message);
            }

            // In data mode, every structure-general switch is rejected.
            if (!IsProjectFile && Mode == CLIMode.data)
            {
                CheckStructureGeneralSwitches();
            }

            if (!IsProjectFile)
            {
                // .NET outputs forbid the format, source control and version categories outright,
                // while other outputs need existing template files and forbid package switches.
                if (OutputType == CLIOutputType.csharp || OutputType == CLIOutputType.exe_installer)
                {
                    CheckFormatSwitches();
                    CheckSourceControlSwitches();
                    CheckVersionSwitches();
                }
                else
                {
                    CheckFormatFiles();
                    CheckPackage();
                }
            }

            // Source control switches other than the type itself need /sct unless a project file
            // is given; the check returns at once when no drivers exist.
            CheckEnableSourceSwitches();

            // In structure mode, every data-general switch is rejected.
            if (!IsProjectFile && Mode == CLIMode.structure)
            {
                CheckDataGeneralSwitches();
            }

            // Object masks, pre and post scripts, and database options are checked for project
            // runs as well, since these calls have no IsProjectFile test.
            CheckSelectObjs();
            CheckScriptProcessing();
            CheckDatabaseOpts();
            CheckIcompatibleAndRequiredSwitches();

            // A password without a user is rejected with a message naming both switches.
            if (m_swPassword.IsApplied && !m_swUser.IsApplied)
            {
                string message = string.Format(CliStrings.SwitchErrWith, m_swPassword.DisplayName, m_swUser.DisplayName);
                throw new CliException(5, message);
            }

            // An object-type filter and an explicit include list are mutually exclusive.
            if (IsFilterMode && IsInclude)
            {
                string message = string.Format(CliStrings.SwitchErrWithout, m_swFilter.DisplayName, m_swIncludeObjs.DisplayName);
                throw new CliException(5, message);
            }
        }

        /// <summary>
        /// OutputElementFlags.None may not be combined with Default or with any single element. Default is
        /// Comments | PrintStatements, which is 0x18.
        /// </summary>
        private void CheckOutputElementsOpts()
        {
            bool isNone = OutputElements.HasValueOf(OutputElementFlags.None);
            bool isDefault = OutputElements.HasValueOf(OutputElementFlags.Default);
            // isCustom is true when any single element flag is reported, including Comments and
            // PrintStatements, which are also the parts of Default.
            bool isCustom = OutputElements.HasValueOf(OutputElementFlags.Author)
                            || OutputElements.HasValueOf(OutputElementFlags.DateTime)
                            || OutputElements.HasValueOf(OutputElementFlags.Legal)
                            || OutputElements.HasValueOf(OutputElementFlags.Comments)
                            || OutputElements.HasValueOf(OutputElementFlags.PrintStatements);

            // Exits with code 7 rather than the code 5 used by the other combination checks.
            if (isNone && (isDefault || isCustom))
            {
                string message = "Argument 'None' cannot be combined with other custom switches";
                throw new CliException(7, message);
            }
        }

        /// <summary>
        /// Counterpart to CheckArguments for project runs. It does nothing without /pr, and
        /// otherwise judges switches against the loaded project's stored output type, mode and
        /// granularity instead of the command-line values.
        /// </summary>
        public void CheckProjectArguments()
        {
            if (!IsProjectFile)
            {
                return;
            }

            ProjectOptions options = ScriptProject.Instance.Options;
            // CSharp and NETExecutable in the project play the role of csharp and exe_installer on
            // the command line.
            bool isNetOutput = options.OutputType == Enums.OutputType.CSharp
                               || options.OutputType == Enums.OutputType.NETExecutable;

            // Creating a file per database conflicts with a project that already writes separate
            // results.
            if (CreateFileForEachDatabase && options.Granularity)
            {
                string message = string.Format(CliStrings.SwitchErrWithout, m_swCreateFileForEachDatabase.DisplayName, m_swSeparateResult.DisplayName);
                throw new CliException(5, message);
            }

            // A folder mapping file is only accepted when the project writes separate results.
            if (IsFolderMapping && !options.Granularity)
            {
                string message = string.Format(CliStrings.SwitchErrWith, m_swFolderMapping.DisplayName, m_swSeparateResult.DisplayName);
                throw new CliException(5, message);
            }

            if (SeparateResult && isNetOutput)
            {
                throw new CliException(5, string.Format(CliStrings.SwitchErrTh, m_swSeparateResult.DisplayName));
            }

            if (IsEncoding && isNetOutput)
            {
                throw new CliException(5, string.Format(CliStrings.SwitchErrTh, m_swEncoding.DisplayName));
            }

            if (m_swGuiTransactionHandling.IsApplied && isNetOutput)
            {
                string message = string.Format(CliStrings.SwitchErrTh, m_swGuiTransactionHandling.DisplayName);
                throw new CliException(5, message);
            }

            // The same category rules as for stand-alone runs follow, keyed on the project's mode
            // and output type.
            if (options.Mode == Enums.Mode.Data)
            {
                CheckStructureGeneralSwitches();
            }

            if (isNetOutput)
            {
                CheckFormatSwitches();
                CheckSourceControlSwitches();
                CheckVersionSwitches();
            }
            else
            {
                CheckFormatFiles();
                CheckPackage();
            }

            if (options.Mode == Enums.Mode.Structure)
            {
                CheckDataGeneralSwitches();
            }
        }

        /// <summary>
        /// Compiles every name pattern of every entry so that a bad pattern is reported before
        /// scripting starts.
        /// </summary>
        private static void CheckPatternsInStrArray(string[] strArray)
        {
            foreach (string item in strArray)
            {
                // For example, "5:dbo.*:Sales*" splits into the type "5" and the patterns "dbo.*"
                // and "Sales*"; an entry with no colon has no patterns and passes.
                string[] parts = item.Split(':');
                try
                {
                    // The first part is the object type, the rest are name patterns
                    foreach (string pattern in parts.Skip(1))
                    {
                        // The RegExFinder is built only to see whether construction throws; the
                        // instance is discarded.
                        new RegExFinder(pattern, false);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure becomes code 5, with the original exception message inserted
                    // into CliPtrnWarning.
                    throw new CliException(5, string.Format(strings.CliPtrnWarning, ex.Message));
                }
            }
        }

        /// <summary>
        /// Shorthand that supplies the generic FilenameIncorrect text for paths that cannot be
        /// parsed.
        /// </summary>
        private static void CheckFileName(CliStringSwitch sw, string errorMessage)
        {
            CheckFileName(sw, errorMessage, CliStrings.FilenameIncorrect);
        }

        /// <summary>
        /// Checks that an applied file switch names an existing file. An unapplied switch passes. A
        /// path FileInfo rejects gives code 5 with errorMessage2, and a well-formed path to a
        /// missing file gives code 16 with errorMessage.
        /// </summary>
        private static void CheckFileName(CliStringSwitch sw, string errorMessage, string errorMessage2)
        {
            if (!sw.IsApplied)
            {
                return;
            }

            FileInfo file;
            try
            {
                // FileInfo throws SystemException subclasses, such as ArgumentException or
                // NotSupportedException, for empty or malformed paths; these are caught here.
                file = new FileInfo(sw.StringValue);
            }
            catch (SystemException)
            {
                throw new CliException(5, errorMessage2);
            }

            if (!file.Exists)
            {
                throw new CliException(16, errorMessage);
            }
        }

        /// <summary>
        /// Maps a /sct enum literal back to its driver by applying the constructor's naming rule to
        /// every driver name. For example, "Team Foundation Server" matches "teamfoundationserver".
        /// </summary>
        private static SourceControlDriver GetScDriver(string shortName)
        {
            SourceControlDriver found = null;
            // The loop covers every installed driver, including "Working folder", which never has
            // an enum literal, so only real /sct values match in practice.
            foreach (SourceControlDriver driver in SourceControlDriverCollection.Instance)
            {
                if (StrUtilsEx.AreEqual(driver.Descriptor.UniqueName.ToLower().Replace(" ", string.Empty), shortName))
                {
                    found = driver;
                    break;
                }
            }

            // No match throws code 1, so callers always receive a driver.
            if (found == null)
            {
                string message = string.Format("Source Control driver '{0}' is not found", shortName);
                throw new CliException(1, message);
            }

            return found;
        }

        private void CheckPatterns()
        {
            // Each list is checked only when it was supplied and is non-empty.
            if (m_swIncludeObjs.IsApplied && Include.Length != 0)
            {
                CheckPatternsInStrArray(Include);
            }

            if (m_swExcludeObjs.IsApplied && Exclude.Length != 0)
            {
                CheckPatternsInStrArray(Exclude);
            }
        }

        /// <summary>
        /// Database file options matter only for plain SQL output; every other output type skips
        /// these rules.
        /// </summary>
        private void CheckDatabaseOpts()
        {
            if (OutputType != CLIOutputType.sql)
            {
                return;
            }

            // In data mode any applied database option is an error, using the structure-general
            // message.
            if (Mode == CLIMode.data)
            {
                foreach (CliSwitch sw in this)
                {
                    if (StrUtilsEx.AreEqual(sw.Category, m_catDatabase.Key) && sw.IsApplied)
                    {
                        throw new CliException(5, string.Format(CliStrings.SwitchErrStrGen, sw.DisplayName));
                    }
                }
            }

            // In structure mode each applied database option also needs /scr_create_db to be
            // applied. For example, /dbd:"D:\db" without /scdb fails with code 5.
            foreach (CliSwitch sw in this)
            {
                if (StrUtilsEx.AreEqual(sw.Category, m_catDatabase.Key) && sw.IsApplied && !m_swGuiStrCreateDb.IsApplied)
                {
                    string message = string.Format(CliStrings.SwitchErrWith, sw.DisplayName, m_swGuiStrCreateDb.DisplayName);
                    throw new CliException(5, message);
                }
            }
        }

        private void CheckScriptProcessing()
        {
            CheckFileName(m_swPreprocScript, CliStrings.PreprocNotFound);
            CheckFileName(m_swPostprocScript, CliStrings.PostprocNotFound);
        }

        private void CheckSelectObjs()
        {
            // When a selection profile is given the include and exclude masks are not validated
            // here, so the profile decides the selection.
            if (IsInclude && !IsSelectionProfile)
            {
                CheckObjClassValues(Include, m_swIncludeObjs);
            }

            if (IsExclude && !IsSelectionProfile)
            {
                CheckObjClassValues(Exclude, m_swExcludeObjs);
            }
        }

        /// <summary>
        /// Validates the numeric type mask at the start of each entry. It must parse and must share
        /// at least one bit with some SqlObjClass member, unless it names the member whose value is
        /// zero.
        /// </summary>
        private static void CheckObjClassValues(string[] values, CliMultiStringSwitch sw)
        {
            foreach (string value in values)
            {
                string[] parts = value.Split(':');
                string typeName;
                List<SqlObjClass> matchedClasses;

                try
                {
                    // The mask is parsed twice: as int for the name lookup and as ulong for the
                    // bit test. "abc", an empty type part, "-1" (ulong fails) and values above
                    // int.MaxValue (int fails) all throw here.
                    typeName = Enum.GetName(typeof(SqlObjClass), int.Parse(parts[0]));
                    SqlObjClass currentValue = (SqlObjClass)(long)ulong.Parse(parts[0]);
                    // Collects every SqlObjClass member whose bits overlap the given mask; an
                    // empty list means no known class is selected.
                    matchedClasses = Enum.GetValues(typeof(SqlObjClass))
                        .Cast<SqlObjClass>()
                        .Where((objClass) => (objClass & currentValue) != 0)
                        .ToList();
                }
                catch (Exception)
                {
                    // Any parse or lookup failure becomes code 5 with the BitwiseError text naming
                    // the bad part and the switch.
                    string message = string.Format(CliStrings.BitwiseError, parts[0], sw.DisplayName);
                    throw new CliException(5, message);
                }

                // A mask with no matching bits is allowed only when its name is that of the
                // zero-valued default member.
                if (matchedClasses.Count == 0 && typeName != default(SqlObjClass).ToString())
                {
                    string message = string.Format(CliStrings.BitwiseInvalid, parts[0], sw.DisplayName);
                    throw new CliException(5, message);
                }
            }
        }

        private void CheckEnableSourceSwitches()
        {
            // Returns when no drivers exist, because the category is then empty, or when /sct is
            // applied, because the other source control switches are then allowed.
            if (m_swScSystem == null || m_swScSystem.IsApplied)
            {
                return;
            }

            foreach (CliSwitch sw in this)
            {
                // A project file supplies its own source control setup, so these switches are
                // tolerated without /sct in that case.
                if (StrUtilsEx.AreEqual(sw.Category, m_catSourceControl.Key) && sw.IsApplied && !IsProjectFile)
                {
                    string message = string.Format(CliStrings.SwitchErrWith, sw.DisplayName, m_swScSystem.DisplayName);
                    throw new CliException(5, message);
                }
            }
        }

        private void CheckSourceControlSwitches()
        {
            CheckCategoryNotApplied(m_catSourceControl, CliStrings.SwitchErrTh);
        }

        private void CheckOwnerOpts()
        {
            // An owner map needs an owner type, and that type must be change; the second message
            // appends ":change" to say so.
            if (m_swGuiOwnerMap.IsApplied && !m_swGuiOwnerType.IsApplied)
            {
                string message = string.Format(CliStrings.SwitchErrWith, m_swGuiOwnerMap.DisplayName, m_swGuiOwnerType.DisplayName);
                throw new CliException(5, message);
            }

            if (m_swGuiOwnerMap.IsApplied && m_swGuiOwnerType.IsApplied
                && (CLIOwnerType)m_swGuiOwnerType.Value != CLIOwnerType.change)
            {
                string message = string.Format(CliStrings.SwitchErrWith, m_swGuiOwnerMap.DisplayName, m_swGuiOwnerType.DisplayName + ":change");
                throw new CliException(5, message);
            }
        }

        private void CheckFormatSwitches()
        {
            CheckCategoryNotApplied(m_catFormat, CliStrings.SwitchErrTh);
        }

        private void CheckVersionSwitches()
        {
            CheckCategoryNotApplied(m_catVersion, CliStrings.SwitchErrTh);
        }

        private void CheckPackage()
        {
            CheckCategoryNotApplied(m_catPackage, CliStrings.SwitchErrPk);
        }

        private void CheckStructureGeneralSwitches()
        {
            CheckCategoryNotApplied(m_catStructureGeneral, CliStrings.SwitchErrStrGen);
        }

        private void CheckDataGeneralSwitches()
        {
            CheckCategoryNotApplied(m_catDataGeneral, CliStrings.SwitchErrDataGen);
        }

        /// <summary>
        /// Walks the whole collection and throws code 5 for the first applied switch whose Category
        /// equals the given key, inserting that switch's display name into errorFormat.
        /// </summary>
        private void CheckCategoryNotApplied(CliCategory category, string errorFormat)
        {
            foreach (CliSwitch sw in this)
            {
                if (StrUtilsEx.AreEqual(sw.Category, category.Key) && sw.IsApplied)
                {
                    throw new CliException(5, string.Format(errorFormat, sw.DisplayName));
                }
            }
        }

        /// <summary>
        /// The same FileInfo-based checks as the selection profile; missing template files give
        /// code 16.
        /// </summary>
        private void CheckFormatFiles()
        {
            CheckFileName(m_swGuiFormatObjFooterTxt, CliStrings.ObjFooterNotFound);
            CheckFileName(m_swGuiFormatObjHeaderTxt, CliStrings.ObjHeaderNotFound);
            CheckFileName(m_swGuiFormatScrFooterTxt, CliStrings.ScrFooterNotFound);
            CheckFileName(m_swGuiFormatScrHeaderTxt, CliStrings.ScrHeaderNotFound);
        }

        /// <summary>
        /// Registers switch-level rules on the switch objects. Password needs user, and create-file
        /// excludes individual results.
        /// </summary>
        private void SetIncompatibleAndRequiredSwitches()
        {
            m_swPassword.AddRequiredSwitch(m_swUser);
            m_swCreateFileForEachDatabase.AddIncompatibleSwitch(m_swSeparateResult);
        }

        #endregion Argument checks

        #region Applying options

        /// <summary>
        /// Copies applied switches into the project held by ScriptProject.Instance, so the project
        /// must already be loaded. Unapplied switches leave the project's values as they were,
        /// except for the use-database, owner-management and batch settings, which are always
        /// written.
        /// </summary>
        public void SetGuiOptions()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swGuiTransactionHandling.IsApplied)
            {
                // /nth set to true turns both error options off; set to false it turns them on.
                options.IncludeError = !m_swGuiTransactionHandling.BooleanValue;
                options.IncludeErrorData = !m_swGuiTransactionHandling.BooleanValue;
            }

            SetStrGeneralOpts();

            if (m_swGuiFormatComments.IsApplied)
            {
                // Like the other "no_" switches, the stored value is the negation of the switch
                // value.
                options.IsComments = !m_swGuiFormatComments.BooleanValue;
            }

            if (m_swGuiFormatObjFooter.IsApplied)
            {
                options.IsObjFooter = m_swGuiFormatObjFooter.BooleanValue;
            }

            if (m_swGuiFormatObjHeader.IsApplied)
            {
                options.IsObjHeader = m_swGuiFormatObjHeader.BooleanValue;
            }

            if (m_swGuiFormatPrints.IsApplied)
            {
                options.IsCommentsPrint = !m_swGuiFormatPrints.BooleanValue;
            }

            if (m_swGuiFormatScrFooter.IsApplied)
            {
                options.IsScriptFooter = m_swGuiFormatScrFooter.BooleanValue;
            }

            if (m_swGuiFormatScrHeader.IsApplied)
            {
                // The script header switch is inverted, while the script footer switch above is
                // not.
                options.IsScriptHeader = !m_swGuiFormatScrHeader.BooleanValue;
            }

            // Template files are read after the format flags, and the remaining groups are applied
            // in turn.
            LoadFormatFiles();
            SetDataGeneralOpts();
            SetPackageOpts();
            SetOwnerOpts();
            SetSourceControlOpts();
            SetScriptProcessing();
            SetVersionOpts();
            SetDatabaseOpts();
        }

        /// <summary>
        /// Applies the database file options to every database in the model. Each file keeps its
        /// name and only its folder changes, and the project-wide option is written again for each
        /// database with the same value.
        /// </summary>
        private void SetDatabaseOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            foreach (DBInfo db in ScriptProject.Instance.Model.Dbs.Values)
            {
                // For example, a DbFile of "C:\data\Sales.mdf" with /dbd:"D:\db" becomes
                // "D:\db\Sales.mdf".
                string dbFileName = Path.GetFileName(db.DbFile);
                string logFileName = Path.GetFileName(db.LogFile);

                if (m_swDbDir.IsApplied)
                {
                    options.PackDatabaseLocation = m_swDbDir.StringValue;
                    db.Db = Path.Combine(options.PackDatabaseLocation, dbFileName);
                }

                if (m_swDbLogDir.IsApplied)
                {
                    options.PackLogLocation = m_swDbLogDir.StringValue;
                    db.Log = Path.Combine(options.PackLogLocation, logFileName);
                }

                if (m_swDbCollation.IsApplied)
                {
                    options.PackCollate = m_swDbCollation.StringValue;
                    db.Collate = options.PackCollate;
                }

                if (m_swDbSize.IsApplied)
                {
                    options.PackDatabaseSize = m_swDbSize.StringValue;
                    db.DbSize = options.PackDatabaseSize;
                }

                if (m_swGuiIndicateDefaultDatabase.IsApplied)
                {
                    options.PackDefaultDb = m_swGuiIndicateDefaultDatabase.StringValue;
                    db.DefaultName = options.PackDefaultDb;
                }

                if (m_swDbRecovery.IsApplied)
                {
                    // Maps the recovery enum to the SQL Server recovery model keywords; a value
                    // outside the three cases leaves the previous PackRecoveryMode, which is still
                    // copied to the database.
                    switch ((CLIRecovery)m_swDbRecovery.Value)
                    {
                        case CLIRecovery.simple:
                            options.PackRecoveryMode = "SIMPLE";
                            break;
                        case CLIRecovery.full:
                            options.PackRecoveryMode = "FULL";
                            break;
                        case CLIRecovery.bulklogged:
                            options.PackRecoveryMode = "BULK_LOGGED";
                            break;
                    }

                    db.Recovery = options.PackRecoveryMode;
                }
            }
        }

        private void SetVersionOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swVersionMajor.IsApplied)
            {
                options.MajorVersion = m_swVersionMajor.IntegerValue;
            }

            if (m_swVersionMinor.IsApplied)
            {
                options.MinorVersion = m_swVersionMinor.IntegerValue;
            }

            if (m_swVersionBuild.IsApplied)
            {
                options.BuildVersion = m_swVersionBuild.IntegerValue;
            }

            if (m_swGuiIncrementVersion.IsApplied)
            {
                // /niv set to true disables the build-number increment.
                options.IncrementBuildVersion = !m_swGuiIncrementVersion.BooleanValue;
            }
        }

        private void SetScriptProcessing()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            // Supplying a script file switches the matching processing mode to External as well as
            // storing the path.
            if (m_swPreprocScript.IsApplied)
            {
                options.PreScriptMode = ScriptProcessing.External;
                options.PreScriptFile = m_swPreprocScript.StringValue;
            }

            if (m_swPostprocScript.IsApplied)
            {
                options.PostScriptMode = ScriptProcessing.External;
                options.PostScriptFile = m_swPostprocScript.StringValue;
            }
        }

        /// <summary>
        /// Fills the project's source control connection from the switches. It does nothing when no
        /// drivers exist or /sct is absent. Provider-specific fields are set by comparing the
        /// driver's unique name with fixed provider names, and the generic fields follow.
        /// </summary>
        private void SetSourceControlOpts()
        {
            ScConnectionInfo connection = ScriptProject.Instance.Options.SourceControlConnection;

            if (m_swScSystem == null || !m_swScSystem.IsApplied)
            {
                return;
            }

            // Any applied /sct marks the project as writing to source control, even before the
            // driver lookup.
            ScriptProject.Instance.Options.IsWriteToScc = true;
            // The enum value's ToString is its literal name, which GetScDriver converts back to a
            // driver or throws code 1.
            SourceControlDriver driver = GetScDriver(m_swScSystem.Value.ToString());
            if (driver != null)
            {
                connection.IsNative = true;
                connection.SourceControlType = driver.Descriptor.UniqueName;
            }

            // For Team Foundation Server only the server is taken from the switches here; the
            // project path is set further down.
            if (connection.SourceControlType.Equals("Team Foundation Server") && m_swScServer.IsApplied)
            {
                connection.Server = m_swScServer.StringValue;
            }

            // Perforce maps /scs to the host, /scr to the depot and /scj to the workspace.
            if (connection.SourceControlType.Equals("Perforce"))
            {
                if (m_swScServer.IsApplied)
                {
                    connection.Server = m_swScServer.StringValue;
                }

                if (m_swScRepository.IsApplied)
                {
                    connection.Depot = m_swScRepository.StringValue;
                }

                if (m_swScProject.IsApplied)
                {
                    connection.Workspace = m_swScProject.StringValue;
                }
            }

            if (connection.SourceControlType.Equals("Git") || connection.SourceControlType.Equals("Mercurial"))
            {
                string repository = m_swScRepository.StringValue ?? string.Empty;
                int slash = repository.LastIndexOf('/');
                // Math.Max covers a value without a slash: "repo" gives index -1, so Remove(0)
                // yields an empty server and Substring(0) keeps "repo". A null switch value
                // becomes empty text first, leaving both fields empty.
                connection.Server = repository.Remove(Math.Max(slash, 0));
                connection.Repository = repository.Substring(slash + 1);

                if (connection.SourceControlType.Equals("Git"))
                {
                    // For Git the project path holds the branch, "master" by default. An applied
                    // /scj later replaces it.
                    connection.ProjectPath = m_swScBranch.IsApplied ? m_swScBranch.StringValue : "master";
                }
            }

            if (connection.SourceControlType.Equals("Subversion"))
            {
                string repository = m_swScRepository.StringValue ?? string.Empty;
                // Subversion uses the same last-'/' split as Git and Mercurial.
                int slash = repository.LastIndexOf('/');
                connection.Server = repository.Remove(Math.Max(slash, 0));
                connection.Repository = repository.Substring(slash + 1);
            }

            // The CLI driver takes the repository text whole, without the split.
            if (connection.SourceControlType.Equals("CLI") && m_swScRepository.IsApplied)
            {
                connection.Repository = m_swScRepository.StringValue;
            }

            if (m_swScUser.IsApplied)
            {
                connection.UserName = m_swScUser.StringValue;
            }

            if (m_swScPassword.IsApplied)
            {
                connection.Password = m_swScPassword.StringValue;
            }

            // The working folder is always written, using the default under local application data
            // when /scf is absent.
            connection.WorkingFolder = m_swScWorkingFolder.IsApplied ? m_swScWorkingFolder.StringValue : m_scWorkingFolderDefaultPath;

            if (m_swScProject.IsApplied)
            {
                // /scj sets both the project path and the workspace, after the provider-specific
                // blocks, so it replaces a Git branch or a Perforce workspace set above.
                connection.ProjectPath = connection.Workspace = m_swScProject.StringValue;
            }

            if (m_swScLabel.IsApplied)
            {
                string label = m_swScLabel.StringValue;
                // An empty label is ignored. A non-empty one turns labelling on and is passed
                // through TagsHelper.GetLabel before being stored.
                if (!string.IsNullOrEmpty(label))
                {
                    ScriptProject.Instance.Options.SourceControlSetLabel = true;
                    ScriptProject.Instance.Options.SourceControlLabel = TagsHelper.Instance.GetLabel(label);
                }
            }

            if (m_swScComment.IsApplied)
            {
                ScriptProject.Instance.Options.SourceControlComment = m_swScComment.StringValue;
            }
        }

        /// <summary>
        /// Always turns owner management on, even when no owner switch is given, then applies the
        /// mapping type and the owner map.
        /// </summary>
        private void SetOwnerOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;
            options.IsManageOwners = true;

            // include maps to Explicit and exclude to Suppress, and every other owner type, change
            // among them, maps to Change.
            if (m_swGuiOwnerType.IsApplied)
            {
                CLIOwnerType ownerType = (CLIOwnerType)m_swGuiOwnerType.Value;
                if (ownerType == CLIOwnerType.include)
                {
                    options.OwnerMapping = OwnerMapping.Explicit;
                }
                else if (ownerType == CLIOwnerType.exclude)
                {
                    options.OwnerMapping = OwnerMapping.Suppress;
                }
                else
                {
                    options.OwnerMapping = OwnerMapping.Change;
                }
            }

            if (!m_swGuiOwnerMap.IsApplied)
            {
                return;
            }

            // The map text is split into space-separated pairs such as "old;new". Any exception
            // stops the mapping silently, leaving rows already changed as they are.
            try
            {
                foreach (string pair in m_swGuiOwnerMap.StringValue.Split(' '))
                {
                    string[] names = pair.Split(';');
                    // Pairs without exactly one semicolon are skipped, as is the whole map when
                    // the project has no MappingUsers table.
                    if (names.Length != 2 || options.MappingUsers == null)
                    {
                        continue;
                    }

                    // Only the first row whose Name matches the old owner gets the new Owner
                    // value.
                    foreach (System.Data.DataRow row in options.MappingUsers.Rows)
                    {
                        if (StrUtilsEx.AreEqual(row["Name"] as string, names[0]))
                        {
                            row["Owner"] = names[1];
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Package switches write a flag on the project and, for the text fields, the text itself
        /// on the application-wide ApplicationOptions instance, so that text outlives the current
        /// project.
        /// </summary>
        private void SetPackageOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swGuiPackUseCompression.IsApplied)
            {
                options.NetCompression = m_swGuiPackUseCompression.BooleanValue;
            }

            if (m_swGuiPackErr.IsApplied)
            {
                // Each error-handling choice is stored in PackTransaction as a string code; every
                // value other than abort and ask takes the last branch.
                CLIPackEH errorHandling = (CLIPackEH)m_swGuiPackErr.Value;
                if (errorHandling == CLIPackEH.abort)
                {
                    options.PackTransaction = "1";
                }
                else if (errorHandling == CLIPackEH.ask)
                {
                    options.PackTransaction = "3";
                }
                else
                {
                    options.PackTransaction = "2";
                }
            }

            if (m_swGuiPackAuthor.IsApplied)
            {
                options.PackIsAuthor = true;
                ApplicationOptions.Instance.PackageAuthor = m_swGuiPackAuthor.StringValue;
            }

            if (m_swGuiPackName.IsApplied)
            {
                options.PackIsAppName = true;
                ApplicationOptions.Instance.PackagenameTemplate = m_swGuiPackName.StringValue;
            }

            if (m_swGuiPackComments.IsApplied)
            {
                options.PackIsComments = true;
                ApplicationOptions.Instance.PackageComment = m_swGuiPackComments.StringValue;
            }

            if (m_swGuiPackCopy.IsApplied)
            {
                options.PackIsCopyright = true;
                ApplicationOptions.Instance.PackageCopyright = m_swGuiPackCopy.StringValue;
            }

            if (m_swGuiPackLegal.IsApplied)
            {
                options.PackIsLegal = true;
                ApplicationOptions.Instance.PackageLegal = m_swGuiPackLegal.StringValue;
            }
        }

        /// <summary>
        /// Copies the applied structure-general switches. Most are direct copies, while the ANSI
        /// and names switches are stored inverted because they are "no_" forms.
        /// </summary>
        private void SetStrGeneralOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swGuiStrAnsi.IsApplied)
            {
                options.IncludeAnsiOptions = !m_swGuiStrAnsi.BooleanValue;
            }

            if (m_swGuiStrCollations.IsApplied)
            {
                options.ScriptCollations = m_swGuiStrCollations.BooleanValue;
            }

            if (m_swGuiStrCreateDb.IsApplied)
            {
                options.IsScriptCreateDb = m_swGuiStrCreateDb.BooleanValue;
            }

            if (m_swGuiStrDrops.IsApplied)
            {
                options.ScriptDrops = m_swGuiStrDrops.BooleanValue;
            }

            if (m_swGuiStrExProps.IsApplied)
            {
                options.ScriptExtendedProperties = m_swGuiStrExProps.BooleanValue;
            }

            if (m_swGuiStrFilegroups.IsApplied)
            {
                options.IsScriptFilegroups = m_swGuiStrFilegroups.BooleanValue;
            }

            if (m_swGuiStrIncludeDep.IsApplied)
            {
                options.IncludeDependent = m_swGuiStrIncludeDep.BooleanValue;
            }

            if (m_swGuiStrLogins.IsApplied)
            {
                options.IncludeLogins = m_swGuiStrLogins.BooleanValue;
            }

            if (m_swGuiStrNames.IsApplied)
            {
                options.ScriptNames = !m_swGuiStrNames.BooleanValue;
            }

            if (m_swGuiStrPermissions.IsApplied)
            {
                options.ScriptPermissions = m_swGuiStrPermissions.BooleanValue;
            }

            if (m_swGuiStrTriggers.IsApplied)
            {
                options.IsScriptTrigger = m_swGuiStrTriggers.BooleanValue;
            }

            // Written on every call. For example, no /nscu gives true, /nscu:true gives false and
            // /nscu:false gives true, and both the structure and data options receive the same
            // value.
            options.IsUseDb = options.IsUseDbData = !m_swGuiStrUseDb.IsApplied || !m_swGuiStrUseDb.BooleanValue;

            if (m_swGuiStrCheckExist.IsApplied)
            {
                options.IncludeCheckIfExist = m_swGuiStrCheckExist.BooleanValue;
            }
        }

        /// <summary>
        /// Copies the applied data-general switches, mapping enum choices to project enums, and
        /// always sets the batching options.
        /// </summary>
        private void SetDataGeneralOpts()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swGuiDataIdentity.IsApplied)
            {
                options.IsIdentityInsert = !m_swGuiDataIdentity.BooleanValue;
            }

            if (m_swGuiDataDistinct.IsApplied)
            {
                options.IsDataDistinct = m_swGuiDataDistinct.BooleanValue;
            }

            if (m_swGuiDataDelete.IsApplied)
            {
                // The /dd "add DELETE statements" switch is stored in the Truncate option.
                options.Truncate = m_swGuiDataDelete.BooleanValue;
            }

            if (m_swGuiDataInsertType.IsApplied)
            {
                // Only the three listed insert types are mapped; any other value leaves the
                // project's Insert setting unchanged.
                CLIInsertType insertType = (CLIInsertType)m_swGuiDataInsertType.Value;
                if (insertType == CLIInsertType.insert_all)
                {
                    options.Insert = Insert.All;
                }
                else if (insertType == CLIInsertType.insert_new)
                {
                    options.Insert = Insert.New;
                }
                else if (insertType == CLIInsertType.insert_update)
                {
                    options.Insert = Insert.Update;
                }
            }

            if (m_swGuiDataFormat.IsApplied)
            {
                options.IsApplyDateFormat = m_swGuiDataFormat.BooleanValue;
            }

            if (m_swGuiDataFormatTxt.IsApplied)
            {
                options.DateFormat = m_swGuiDataFormatTxt.StringValue;
            }

            if (m_swGuiDataTrim.IsApplied)
            {
                options.IsTrimOpt = m_swGuiDataTrim.BooleanValue;
            }

            if (m_swGuiDataIntegrity.IsApplied)
            {
                options.ConstraintDisable = m_swGuiDataIntegrity.BooleanValue;
            }

            // Without /dbr the project always gets batches of 1000 rows, replacing whatever it
            // held before.
            if (!m_swGuiDataBatch.IsApplied)
            {
                options.IsGoAfterNumRow = true;
                options.RowAfterGo = 1000;
                return;
            }

            // For example, /dbr:500 gives a GO every 500 rows, while /dbr:0 or a negative value
            // turns batching off and leaves RowAfterGo untouched.
            if (m_swGuiDataBatch.IntegerValue > 0)
            {
                options.IsGoAfterNumRow = true;
                options.RowAfterGo = m_swGuiDataBatch.IntegerValue;
            }
            else
            {
                options.IsGoAfterNumRow = false;
            }
        }

        /// <summary>
        /// Reads each applied template file whole into the project. A read failure is swallowed and
        /// keeps the previous text; for non-.NET stand-alone runs, CheckFormatFiles has already
        /// required the files to exist.
        /// </summary>
        private void LoadFormatFiles()
        {
            ProjectOptions options = ScriptProject.Instance.Options;

            if (m_swGuiFormatObjFooterTxt.IsApplied)
            {
                try
                {
                    options.ObjFooter = File.ReadAllText(m_swGuiFormatObjFooterTxt.StringValue);
                }
                catch
                {
                }
            }

            if (m_swGuiFormatObjHeaderTxt.IsApplied)
            {
                try
                {
                    options.ObjHeader = File.ReadAllText(m_swGuiFormatObjHeaderTxt.StringValue);
                }
                catch
                {
                }
            }

            if (m_swGuiFormatScrFooterTxt.IsApplied)
            {
                try
                {
                    options.ScriptFooter = File.ReadAllText(m_swGuiFormatScrFooterTxt.StringValue);
                }
                catch
                {
                }
            }

            if (m_swGuiFormatScrHeaderTxt.IsApplied)
            {
                try
                {
                    options.ScriptHeader = File.ReadAllText(m_swGuiFormatScrHeaderTxt.StringValue);
                }
                catch
                {
                }
            }
        }

        #endregion Applying options
    }
}
