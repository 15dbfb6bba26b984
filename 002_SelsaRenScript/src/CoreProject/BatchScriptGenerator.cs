/*
 * Builds one line of console switches from the current script project and application settings,
 * for use in a batch script. GetScript hands the work to GetProjectOrDefaultOptionsSwitches. That
 * method either returns only a project-file switch, or reads the ScriptProject.Instance,
 * ApplicationOptions.Instance and GuiOptions.Instance singletons and joins the fragments returned
 * by the private Get...Switches helpers in a fixed order. The helpers return switches that carry
 * their own trailing space, or an empty string when their options do not apply, so fragments are
 * joined with no separators. The class keeps only two pieces of static state: a path built from
 * the executable, and a flag that the source control helper can set.
 */
using System.Windows.Forms;
using SelsaRen.Common.Queries;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;
using static SelsaRen.Script.UI.Controls.AxSelectDbs;
using SelsaRen.Script.UI.Controls.Script;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Stateless apart from its two static fields; every switch value is read from the project and
    /// option singletons at the moment the script is generated.
    /// </summary>
    public class BatchScriptGenerator
    {
        /// <summary>
        /// Full path of the running executable with its extension changed to com. For example,
        /// C:\Apps\tool.exe becomes C:\Apps\tool.com. The single-placeholder format leaves the path
        /// text unchanged.
        /// </summary>
        public static readonly string INSTALLED_PATH_WITH_COM_FILE = string.Format(CultureInfo.
            CurrentCulture, @"{0}",
            Path.ChangeExtension(Application.ExecutablePath, "com"));
        /// <summary>
        /// Mutable static flag. The Team Foundation Server branch of GetSourceControlSwitches sets
        /// it to true when it writes placeholder credentials. Nothing in this class sets it back to
        /// false, so it stays true for later calls in the same process.
        /// </summary>
        public static bool checkIfWindowsAuthentication = false;
        /// <summary>
        /// Public entry point. The builder only wraps the string returned by
        /// GetProjectOrDefaultOptionsSwitches, so the result is exactly that switch line.
        /// </summary>
        public static string GetScript(BatchScriptProcessor processor)
        {
            StringBuilder sb = new StringBuilder();

            string extndedCommands = GetProjectOrDefaultOptionsSwitches(processor);

            sb.Append(extndedCommands);

            return sb.ToString();
        }

        /// <summary>
        /// Builds the whole switch line. Local values are prepared first, then the helper fragments
        /// are appended in the order that follows. The output type decides which blocks are added:
        /// script (TSQL) output gets encoding and file naming switches, while other outputs get
        /// package and create-database switches.
        /// </summary>
        private static string GetProjectOrDefaultOptionsSwitches(BatchScriptProcessor processor)
        {
            StringBuilder scriptCommandLine = new StringBuilder();

            // When the processor includes the project file, every other option is skipped and only
            // the project switch is returned. The path is written literally as %Path% joined with
            // the project file name, a placeholder that is resolved outside this class.
            if (processor.IncludeProjectFile)
            {
                return string.Format(@"/project:""{0}"" ",
                    Path.Combine("%Path%", ScriptProject.Instance.FileName));
            }

            // Output type and mode are read once here. The switch blocks below choose their text
            // from these locals.
            OutputType outputType = ScriptProject.Instance.Options.OutputType;
            Mode mode = ScriptProject.Instance.Options.Mode;

            // Defaults that the switches further down replace. Any mode other than Data or Both
            // stays "structure", and the output type defaults to "sql".
            string script_mode = string.Format(@"/mode:{0} ", "structure");
            string output_type = string.Format(@"/output_type:{0} ", "sql");
            string objects = GetFilteredObjects();
            Encoding filesEncoding = ScriptProject.Instance.Options.FilesEncoding;
            // Maps the project encoding to a console encoding name. Encoding has no == overload,
            // so each test compares the reference with the static ASCII, UTF7 and UTF8 instances.
            // Any other Encoding object, including one that is not one of those instances, falls
            // through to unicode.
            string encoding = string.Format(@"/encoding:{0} ", filesEncoding == Encoding.ASCII ? CLIEncoding.ascii
                : filesEncoding == Encoding.UTF7 ? CLIEncoding.utf7 : filesEncoding == Encoding.UTF8 ? CLIEncoding.utf8 : CLIEncoding.unicode);
            // When selected objects are exported to a file, the include switch points at
            // %Path%\%Name%_selected.xml. Otherwise the inline /inc: list from GetSelectedObjects
            // is used, which can be empty.
            string selectedObjects = processor.ExportSelectedObjects
                ? string.Format(@"/i:""{0}_selected.xml"" ", Path.Combine("%Path%", "%Name%"))
                : GetSelectedObjects();
            // Appended only for TSQL output that is not split by granularity, and only when a
            // separate file per database is requested.
            string separateFilePerEachDatabase = @"/create_file ";
            // Empty unless the processor exports folder mapping. That means a granular TSQL script
            // gets no mapping or output-name switch at all when this is off.
            string folderMapping = processor.ExportFolderMapping ? string.Format(@"/folder_mapping:""{0}_folder_mapping.xml"" ", Path.Combine("%Path%", "%Name%")) : string.Empty;

            string database_folder = "";
            string script_filename = "";
            #region setting values to local variables
            // Script file name: the application's SQL output folder if one is set, otherwise the
            // default export folder. The file name comes from the single-file template after date
            // and time replacement, with .sql added.
            if (outputType == OutputType.TSQL)
            {
                if (string.IsNullOrEmpty(ApplicationOptions.Instance.OutputDirSqlScript))
                {
                    script_filename = string.Format(@"/output_name:""{0}"" ",
                        Path.Combine(GuiOptions.Instance.DefaultExportDirectory,
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.FilenameTemplateSingle) + ".sql"));
                }
                else
                {
                    script_filename = string.Format(@"/output_name:""{0}"" ",
                        Path.Combine(ApplicationOptions.Instance.OutputDirSqlScript,
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.FilenameTemplateSingle) + ".sql"));
                }
            }
            // Four-way choice for the script folder target. The base is the configured
            // script-folder directory or else the default export directory. The folder name is the
            // configured name or else the default template, which carries %Date% and %Time%. Both
            // go through Commons.ReplaceDateTime.
            if (outputType == OutputType.ScriptFolder)
            {
                string defaultFolder = "Script_folder_%Date%_%Time%";
                if (string.IsNullOrEmpty(ApplicationOptions.Instance.OutputDirScriptFolder))
                {
                    if (string.IsNullOrEmpty(ApplicationOptions.Instance.ScriptFolderName))
                    {
                        database_folder = string.Format(@"/output_name:""{0}"" ",
                            Path.Combine(GuiOptions.Instance.DefaultExportDirectory,
                            Commons.ReplaceDateTime(defaultFolder)));
                    }
                    else
                    {
                        database_folder = string.Format(@"/output_name:""{0}"" ",
                            Path.Combine(GuiOptions.Instance.DefaultExportDirectory,
                            Commons.ReplaceDateTime(ApplicationOptions.Instance.ScriptFolderName)));
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(ApplicationOptions.Instance.ScriptFolderName))
                    {
                        database_folder = string.Format(@"/output_name:""{0}"" ",
                            Path.Combine(ApplicationOptions.Instance.OutputDirScriptFolder,
                            Commons.ReplaceDateTime(defaultFolder)));
                    }
                    else
                    {
                        database_folder = string.Format(@"/output_name:""{0}"" ",
                            Path.Combine(ApplicationOptions.Instance.OutputDirScriptFolder,
                            Commons.ReplaceDateTime(ApplicationOptions.Instance.ScriptFolderName)));
                    }
                }
            }

            // Used only for script folder, source control and TSQL outputs when the mode is not
            // Data. For C# and executable outputs the same switch comes from
            // GetCreateDBOptionsSwitches instead.
            string compLvl = string.Format("/db_compatibility_level:\"{0}\" ", ScriptProject.Instance.Options.DatabaseCompatibilityMode);
            #endregion setting values to local variables
            #region setting mode
            // Mode.Structure and any other value keep the "structure" default set above.
            switch (mode)
            {
              case Mode.Data:
                {
                    script_mode = string.Format(@"/mode:{0} ", "data");
                    break;
                }
              case Mode.Both:
                {
                    script_mode = string.Format(@"/mode:{0} ", "both");
                    break;
                }
            }
            #endregion setting mode
            #region setting output type
            // The TSQL case and the default case both give "sql". The ScriptFolder and
            // SourceControl cases decide which extra switches are appended further down.
            switch (outputType)
            {
              case OutputType.CSharp:
                {
                    output_type = string.Format(@"/output_type:{0} ", "csharp");
                    break;
                }
              case OutputType.NETExecutable:
                {
                    output_type = string.Format(@"/output_type:{0} ", "exe_installer");
                    break;
                }
              case OutputType.TSQL:
                {
                    output_type = string.Format(@"/output_type:{0} ", "sql");
                    break;
                }
              case OutputType.ScriptFolder:
                {
                    output_type = string.Format(@"/output_type:{0} ", "script_folder");
                    break;
                }
              case OutputType.SourceControl:
                {
                    output_type = string.Format(@"/output_type:{0} ", "source_control");
                    break;
                }
              default:
                {
                    output_type = string.Format(@"/output_type:{0} ", "sql");
                    break;
                }
            }
            #endregion SWITCH

            // Fixed order: connection, main, script processing, format and owner switches, then
            // objects and mode, then structure and data options, then output type. Structure and
            // data helpers return empty strings for the mode they do not cover.
            scriptCommandLine.Append(GetConnectionOptionsSwithces());
            scriptCommandLine.Append(GetMainOptionsSwitches());
            scriptCommandLine.Append(GetScriptProcessingOptionsSwitches());
            scriptCommandLine.Append(GetScriptFormatOptionsSwitches());
            scriptCommandLine.Append(GetOwnerOptionsSwitches());
            scriptCommandLine.Append(objects);
            scriptCommandLine.Append(script_mode);
            scriptCommandLine.Append(GetStructureOptionsSwitches());
            scriptCommandLine.Append(GetDataOptionsSwitches());
            scriptCommandLine.Append(output_type);
            // Reads the same OutputType that the local outputType holds. Source control switches
            // are therefore written here only for SourceControl output, and the TSQL block below
            // adds them for write-to-source-control scripts. The two cases cannot both apply in
            // one call.
            if (ScriptProject.Instance.Options.OutputType == OutputType.SourceControl)
            {
                scriptCommandLine.Append(GetSourceControlSwitches());
            }
            // Structure scripts for these three outputs get the compatibility level here.
            // Data-only mode leaves it out.
            if (outputType == OutputType.ScriptFolder || outputType == OutputType.SourceControl || outputType == OutputType.TSQL)
            {
                if (ScriptProject.Instance.Options.Mode != Mode.Data)
                    scriptCommandLine.Append(compLvl);
            }
            #region Compose Script or Package String
            if (outputType == OutputType.TSQL)
            {
                scriptCommandLine.Append(encoding);
                // With granularity on, the folder-mapping switch takes the place of the output
                // name and the per-database file switch. Both are skipped even if folderMapping is
                // empty.
                if (ScriptProject.Instance.Options.Granularity)
                {
                    scriptCommandLine.Append(folderMapping);
                }
                else
                {
                    scriptCommandLine.Append(script_filename);
                    if (ScriptProject.Instance.Options.CreateSeparateFileForEachDatabase)
                    {
                        scriptCommandLine.Append(separateFilePerEachDatabase);
                    }
                }
                if (ScriptProject.Instance.Options.IsWriteToScc)
                {
                    scriptCommandLine.Append(GetSourceControlSwitches());
                }
            }
            else
            {
                // Package switches come back empty for script folder and source control outputs.
                // Those outputs therefore get only the collation switch from
                // GetCreateDBOptionsSwitches.
                scriptCommandLine.Append(GetPackageOptionsSwitches());
                scriptCommandLine.Append(GetCreateDBOptionsSwitches());
            }
            #endregion Compose Script or Package String
            // The include list or selected-objects file comes after the output-specific switches.
            // The script folder output name is always last.
            scriptCommandLine.Append(selectedObjects);

            if (outputType == OutputType.ScriptFolder)
            {
                scriptCommandLine.Append(database_folder);
            }

            return scriptCommandLine.ToString();
        }
        /// <summary>
        /// Builds the /inc: list of checked objects for each supported type. Each checked row adds
        /// "N:Name ", where N is the type's numeric value. A type whose rows are all checked
        /// collapses to the wildcard "N:\w ". If every type is either fully checked or has no rows,
        /// or there is no model, the builder is cleared and an empty string is returned, so no
        /// include switch is written.
        /// </summary>
        private static string GetSelectedObjects()
        {
            StringBuilder sobjs = new StringBuilder();

            sobjs.Append("/inc:");
            // Becomes false only when some type has a row left unchecked. That is the only case in
            // which the list is kept.
            bool includedAllObjects = true;
            if (ScriptProject.Instance.Model != null)
            {
                foreach (SqlObjClass type in TypeExtension.GetSupprortedTypes())
                {
                    // Counts run across all databases in the model. Object names are not qualified
                    // by database, so the same name in two databases is listed twice.
                    var totalNumberOfObjectsPerType = 0UL;
                    var totalNumberOfObjectsPerTypeIncluded = 0UL;
                    // The type is written by its numeric value, not its enum name.
                    string tmpType = ((ulong)type).ToString();
                    string objs = string.Empty;
                    foreach (DBInfo dbInfo in ScriptProject.Instance.Model.Dbs.Values)
                    {
                        foreach (BaseRow objRow in dbInfo.StructureRows.Values)
                        {
                            if (objRow.Type == type)
                            {
                                totalNumberOfObjectsPerType++;
                                if (objRow.Checked)
                                {
                                    totalNumberOfObjectsPerTypeIncluded++;
                                    objs = objs + tmpType + ":";
                                    objs = objs + objRow.Name + " ";
                                }
                            }
                        }
                    }

                    // Example: three rows of type N, all checked, give "N:\w " in place of three
                    // named entries. Two of three checked give "N:A N:B " and mark the list as
                    // partial. A type with no rows matches neither branch and adds nothing.
                    if (totalNumberOfObjectsPerType == totalNumberOfObjectsPerTypeIncluded 
                        && totalNumberOfObjectsPerTypeIncluded > 0)
                    {
                        objs = string.Empty;
                        objs = objs + tmpType + ":";
                        // In a regular C# string this is a backslash followed by w, written as the
                        // wildcard for the whole type.
                        objs = objs + "\\w" + " ";
                    }
                    else if (totalNumberOfObjectsPerType != totalNumberOfObjectsPerTypeIncluded)
                    {
                        includedAllObjects = false;
                    }
                    sobjs.Append(objs);
                }
            }
            // Clearing also removes the "/inc:" prefix, so an all-included model produces no
            // switch at all.
            if (includedAllObjects)
            {
                sobjs.Clear();
            }

            return sobjs.ToString();
        }
        /// <summary>
        /// Returns an empty string, so the objects fragment appended after the owner switches adds
        /// nothing to the line.
        /// </summary>
        private static string GetFilteredObjects()
        {
            return string.Empty;
        }
        /// <summary>
        /// Writes the project's major, minor and build version numbers as three switches, in that
        /// order.
        /// </summary>
        private static string GetScriptVersionOptions()
        {
            StringBuilder sbScriptTags = new StringBuilder();

            string version_major = string.Format(@"/version_major:{0} ",
                ScriptProject.Instance.Options.MajorVersion);
            sbScriptTags.Append(version_major);

            string version_minor = string.Format(@"/version_minor:{0} ",
                ScriptProject.Instance.Options.MinorVersion);
            sbScriptTags.Append(version_minor);

            string version_build = string.Format(@"/version_build:{0} ",
                ScriptProject.Instance.Options.BuildVersion);
            sbScriptTags.Append(version_build);

            return sbScriptTags.ToString();
        }
        /// <summary>
        /// Writes the server, the checked database list, SQL login credentials and the Active
        /// Directory flag. The editor instance created first is not used when building the
        /// switches.
        /// </summary>
        private static string GetConnectionOptionsSwithces()
        {
            SqlServerDatasourceEditor dbx = new SqlServerDatasourceEditor();
            if (dbx == null) return string.Empty;

            StringBuilder sbConn = new StringBuilder();

            string server = string.Format(@"/server:""{0}"" ",
                ScriptProject.Instance.Database.DatabaseInfo.ServerName);
            sbConn.Append(server);

            // The prefix is written even when no database is checked. In that case it is followed
            // directly by whatever switch comes next.
            string databases = @"/database:";
            sbConn.Append(databases);

            foreach (DatabaseShow database in ScriptProject.Instance.DbList)
            {
                if (database.Checked)
                {
                    // Each checked database name is quoted and followed by a space, so several
                    // databases form one space-separated list after the single prefix.
                    sbConn.Append("\"" + database.Name + "\" ");
                }
            }
            // User and password are written only for SQL logins with a non-empty login. The
            // password is written in quotes.
            if (!ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection)
            {
                if (ScriptProject.Instance.Database.DatabaseInfo.Login != string.Empty)
                {
                    string server_login = string.Format(@"/user:{0} ",
                        ScriptProject.Instance.Database.DatabaseInfo.Login);
                    sbConn.Append(server_login);

                    string server_pass = string.Format(@"/password:""{0}"" ",
                        ScriptProject.Instance.Database.DatabaseInfo.Password);
                    sbConn.Append(server_pass);
                }
            }

            // Checked separately from TrustedConnection. Either Active Directory method adds the
            // switch alongside any user and password already written.
            if (ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod == System.Data.SqlClient.SqlAuthenticationMethod.ActiveDirectoryIntegrated ||
                ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod == System.Data.SqlClient.SqlAuthenticationMethod.ActiveDirectoryPassword)
            {
                string activeDirectory = @"/activedirectory ";
                sbConn.Append(activeDirectory);
            }

            return sbConn.ToString();
        }
        /// <summary>
        /// Writes nothing unless owner management is on. The mapping enum gives exclude or change,
        /// and any other value gives include.
        /// </summary>
        private static string GetOwnerOptionsSwitches()
        {
            StringBuilder sbOwner = new StringBuilder();

            if (ScriptProject.Instance.Options.IsManageOwners)
            {
                if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Exclude)
                {
                    sbOwner.Append("/owner_type:exclude ");
                }
                else if (ScriptProject.Instance.Options.OwnerMapping == OwnerMapping.Change)
                {
                    sbOwner.Append("/owner_type:change ");
                }
                else
                {
                    sbOwner.Append("/owner_type:include ");
                }

                // The mapping table's first two columns become "from;to " pairs inside one quoted
                // value. Example: rows (dbo, app) and (x, y) give /owner_map:"dbo;app x;y " with
                // the last pair's space inside the quotes.
                if (ScriptProject.Instance.Options.MappingUsers.Rows.Count > 0)
                {
                    sbOwner.Append("/owner_map:");
                    sbOwner.Append("\"");
                    foreach (System.Data.DataRow row in ScriptProject.Instance.Options.MappingUsers.Rows)
                    {
                        string mapping = string.Format("{0};{1} ", row.ItemArray[0], row.ItemArray[1]);
                        sbOwner.Append(mapping);
                    }
                    sbOwner.Append("\" ");
                }
            }

            return sbOwner.ToString();
        }
        /// <summary>
        /// Main switches. Transaction handling is turned off only for non-package outputs, and the
        /// version-increment and USE switches are written as negatives when their options are off.
        /// </summary>
        private static string GetMainOptionsSwitches()
        {
            StringBuilder sbOptions = new StringBuilder();
            ProjectOptions options = ScriptProject.Instance.Options;

            if (options.IncludeError)
            {
                // For C# and executable outputs nothing is added here: the builder is still empty,
                // so the Replace call leaves it unchanged.
                if (options.OutputType == OutputType.CSharp || options.OutputType == OutputType.NETExecutable)
                {
                    sbOptions.Replace("/no_transaction_handling ", string.Empty);
                }
                else
                {
                    string error = "/no_transaction_handling ";
                    sbOptions.Append(error);
                }
            }

            if (!options.IncrementBuildVersion)
            {
                string incrementBuildVer = "/no_increment_version ";
                sbOptions.Append(incrementBuildVer);
            }

            if (!options.IsUseDb)
            {
                string useDb = "/no_scr_use_db ";
                sbOptions.Append(useDb);
            }

            return sbOptions.ToString();
        }
        /// <summary>
        /// Pre- and post-scripts are handled the same way. External mode writes the user's file
        /// only when its path is not empty. Embedded mode always writes the project's embedded
        /// script path. Any other mode writes nothing.
        /// </summary>
        private static string GetScriptProcessingOptionsSwitches()
        {
            StringBuilder sbProcessing = new StringBuilder();
            if (ScriptProject.Instance.Options.PreScriptMode == ScriptProcessing.External)
            {
                if (ScriptProject.Instance.Options.PreScriptFile != string.Empty)
                {
                    string prescript = string.Format(@"/pre_script:""{0}"" ",
                        ScriptProject.Instance.Options.PreScriptFile);
                    sbProcessing.Append(prescript);
                }
            }

            if (ScriptProject.Instance.Options.PreScriptMode == ScriptProcessing.Embeded)
            {
                string prescript = string.Format(@"/pre_script:""{0}"" ",
                    ScriptProject.Instance.EmbedPreScriptPath);
                sbProcessing.Append(prescript);
            }

            if (ScriptProject.Instance.Options.PostScriptMode == ScriptProcessing.External)
            {
                if (ScriptProject.Instance.Options.PostScriptFile != string.Empty)
                {
                    string postscript = string.Format(@"/post_script:""{0}"" ",
                        ScriptProject.Instance.Options.PostScriptFile);
                    sbProcessing.Append(postscript);
                }
            }

            if (ScriptProject.Instance.Options.PostScriptMode == ScriptProcessing.Embeded)
            {
                string postscript = string.Format(@"/post_script:""{0}"" ",
                    ScriptProject.Instance.EmbedPostScriptPath);
                sbProcessing.Append(postscript);
            }

            return sbProcessing.ToString();
        }
        /// <summary>
        /// Database creation settings for packages. Folder, log folder, recovery, size and
        /// compatibility level are written only for C# and executable outputs. The collation switch
        /// is written for every output that reaches this method.
        /// </summary>
        private static string GetCreateDBOptionsSwitches()
        {
            StringBuilder sbCreateDB = new StringBuilder();

            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                string defaultDir = string.Format(@"/db_dir:""{0}"" ", ScriptProject.Instance.Options.PackDatabaseLocation);
                sbCreateDB.Append(defaultDir);
                string defaultLogDir = string.Format(@"/db_logdir:""{0}"" ", ScriptProject.Instance.Options.PackLogLocation);
                sbCreateDB.Append(defaultLogDir);
                string defaultRecovery = string.Format(@"/db_recovery:{0} ", ScriptProject.Instance.Options.PackRecoveryMode);
                sbCreateDB.Append(defaultRecovery);
                string defaultSize = string.Format(@"/db_size:""{0}"" ", ScriptProject.Instance.Options.PackDatabaseSize);
                sbCreateDB.Append(defaultSize);
                string comptlvl = string.Format(@"/db_compatibility_level:""{0}"" ", ScriptProject.Instance.Options.DatabaseCompatibilityMode);
                sbCreateDB.Append(comptlvl);
            }
            string defaultCollation = string.Format(@"/db_collation:""{0}"" ", ScriptProject.Instance.Options.PackCollate);
            sbCreateDB.Append(defaultCollation);

            return sbCreateDB.ToString();
        }
        /// <summary>
        /// Returns an empty string in Data mode. Otherwise each structure option adds its switch.
        /// Names and ANSI options are on by default in console mode, so they appear only as /no_
        /// switches when switched off.
        /// </summary>
        private static string GetStructureOptionsSwitches()
        {
            StringBuilder sbStructure = new StringBuilder();

            if (ScriptProject.Instance.Options.Mode == Mode.Data)
            {
                return sbStructure.ToString();
            }

            if (ScriptProject.Instance.Options.IncludeDependent)
            {
                string includeDependent = "/include_dependent ";
                sbStructure.Append(includeDependent);
            }

            if (ScriptProject.Instance.Options.IsScriptCreateDb)
            {
                string createDatabase = "/scr_create_db ";
                sbStructure.Append(createDatabase);
            }

            if (ScriptProject.Instance.Options.IsScriptFilegroups)
            {
                string includeFilegroups = "/scr_filegroups ";
                sbStructure.Append(includeFilegroups);
            }

            if (ScriptProject.Instance.Options.IncludeLogins)
            {
                string includeLogins = "/scr_logins ";
                sbStructure.Append(includeLogins);
            }

            if (!ScriptProject.Instance.Options.ScriptNames)
            {
                string includeNames = "/no_scr_names ";
                sbStructure.Append(includeNames);
            }

            if (ScriptProject.Instance.Options.ScriptCollations)
            {
                string includeCollations = "/scr_collations ";
                sbStructure.Append(includeCollations);
            }

            if (!ScriptProject.Instance.Options.IncludeAnsiOptions)
            {
                string noAnsiOptions = "/no_scr_ansi_options ";
                sbStructure.Append(noAnsiOptions);
            }

            if (ScriptProject.Instance.Options.IsScriptTrigger)
            {
                string includeTrigers = "/scr_triggers ";
                sbStructure.Append(includeTrigers);
            }

            if (ScriptProject.Instance.Options.ScriptPermissions)
            {
                string includePermission = "/scr_permissions ";
                sbStructure.Append(includePermission);
            }

            if (ScriptProject.Instance.Options.ScriptDrops)
            {
                string exportDrops = "/scr_drops ";
                sbStructure.Append(exportDrops);
            }

            // Written when ScriptExtendedProperties is on.
            if (ScriptProject.Instance.Options.ScriptExtendedProperties)
            {
                string extendedProp = "/scr_ex_properties ";
                sbStructure.Append(extendedProp);
            }

            return sbStructure.ToString();
        }
        /// <summary>
        /// Returns an empty string in Structure mode, so data switches appear only for Data and
        /// Both modes.
        /// </summary>
        private static string GetDataOptionsSwitches()
        {
            StringBuilder sbData = new StringBuilder();

            if (ScriptProject.Instance.Options.Mode == Mode.Structure)
            {
                return sbData.ToString();
            }

            // The switch is written when IsIdentityInsert is off.
            if (!ScriptProject.Instance.Options.IsIdentityInsert)
            {
                string removeIdentityInsert = "/no_data_identity_on ";
                sbData.Append(removeIdentityInsert);
            }

            if (ScriptProject.Instance.Options.IsDataDistinct)
            {
                string distinctRows = "/data_distinct ";
                sbData.Append(distinctRows);
            }

            // Insert is checked against three values in turn. At most one /data_rows switch is
            // written, and any other value writes none.
            if (ScriptProject.Instance.Options.Insert == Insert.All)
            {
                string insert_mode = "/data_rows:insert_all ";
                sbData.Append(insert_mode);
            }

            if (ScriptProject.Instance.Options.Insert == Insert.New)
            {
                string insert_when_new = "/data_rows:insert_new ";
                sbData.Append(insert_when_new);
            }

            if (ScriptProject.Instance.Options.Insert == Insert.Update)
            {
                string insert_when_add_or_upd = "/data_rows:insert_update ";
                sbData.Append(insert_when_add_or_upd);
            }

            // The batch row count is written only when the limit is enabled, whatever RowLimit
            // holds.
            if (ScriptProject.Instance.Options.IsRowLimit)
            {
                string rows_limit = string.Format("/data_batch_rows:{0} ",
                    ScriptProject.Instance.Options.RowLimit);
                sbData.Append(rows_limit);
            }

            // Exactly one date switch is always written in data modes: apply-date when the option
            // is on, otherwise the explicit format string in quotes.
            if (ScriptProject.Instance.Options.IsApplyDateFormat)
            {
                string apply_data_format = "/data_apply_date ";
                sbData.Append(apply_data_format);
            }
            else
            {
                string date_format = string.Format(@"/data_date_format:""{0}"" ",
                    ScriptProject.Instance.Options.DateFormat);
                sbData.Append(date_format);
            }

            if (ScriptProject.Instance.Options.IsTrimOpt)
            {
                string trimming = "/data_trim ";
                sbData.Append(trimming);
            }

            if (ScriptProject.Instance.Options.ConstraintDisable)
            {
                string check_constraints = "/data_disable_constraints ";
                sbData.Append(check_constraints);
            }

            return sbData.ToString();
        }
        /// <summary>
        /// Builds formatting switches in sbFormat and a separate /oe: list in sbOE. Author,
        /// date-time, legal, comments and prints add the codes a, dt, l, cmt and ps. The /oe: list
        /// is appended last. Example: author and comments on with the rest off gives /author:"X"
        /// /oe:a cmt after the other format switches.
        /// </summary>
        private static string GetScriptFormatOptionsSwitches()
        {
            StringBuilder sbFormat = new StringBuilder();
            StringBuilder sbOE = new StringBuilder();

            sbOE.Append("/oe:");
            if (ApplicationOptions.Instance.IsAuthor)
            {
                string author = string.Format(@"/author:""{0}"" ", ApplicationOptions.Instance.Author);
                sbFormat.Append(author);
                sbOE.Append("a ");
            }
            if (ApplicationOptions.Instance.IsDateAndTime)
            {
                sbOE.Append("dt ");
            }
            if (ApplicationOptions.Instance.IsLegal)
            {
                string legal = string.Format(@"/legal:""{0}"" ", ApplicationOptions.Instance.Legal);
                sbFormat.Append(legal);
                sbOE.Append("l ");
            }
            // With comments off, /no_format_comments is appended and then removed again for C# and
            // executable outputs, so only script outputs carry it.
            if (!ApplicationOptions.Instance.IsComments)
            {
                string noComments = "/no_format_comments ";
                sbFormat.Append(noComments);
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    sbFormat.Replace(noComments, string.Empty);
                }
            }
            else
            {
                sbOE.Append("cmt ");
            }
            // Object footer: script outputs get the footer switch and the footer file path. For C#
            // and executable outputs the Replace calls find nothing in the builder, so nothing is
            // written.
            if (ScriptProject.Instance.Options.IsObjFooter)
            {
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    string footerForObjects = "/format_obj_footer ";
                    sbFormat.Replace(footerForObjects, string.Empty);
                    string footerForObjPath = string.Format(@"/obj_footer:""{0}"" ", ScriptProject.Instance.ObjectFooterPath);
                    sbFormat.Replace(footerForObjPath, string.Empty);
                }
                else
                {
                    string footerForObjects = "/format_obj_footer ";
                    sbFormat.Append(footerForObjects);
                    string footerForObjPath = string.Format(@"/obj_footer:""{0}"" ", ScriptProject.Instance.ObjectFooterPath);
                    sbFormat.Append(footerForObjPath);
                }
            }

            // Object header follows the same rule as the object footer above: switch and path for
            // script outputs, nothing for package outputs.
            if (ScriptProject.Instance.Options.IsObjHeader)
            {
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    string headerForObjects = "/format_obj_header ";
                    sbFormat.Replace(headerForObjects, string.Empty);
                    string headerForObject = string.Format(@"/obj_header:""{0}"" ", ScriptProject.Instance.ObjectHeaderPath);
                    sbFormat.Replace(headerForObject, string.Empty);
                }
                else
                {
                    string headerForObjects = "/format_obj_header ";
                    sbFormat.Append(headerForObjects);
                    string headerForObject = string.Format(@"/obj_header:""{0}"" ", ScriptProject.Instance.ObjectHeaderPath);
                    sbFormat.Append(headerForObject);
                }
            }

            // Same pattern as comments. The negative switch stays only for script outputs, and the
            // ps code is added when prints are on.
            if (!ApplicationOptions.Instance.IsCommentsPrint)
            {
                string noPrints = "/no_format_prints ";
                sbFormat.Append(noPrints);
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    sbFormat.Replace(noPrints, string.Empty);
                }
            }
            else
            {
                sbOE.Append("ps ");
            }

            // Script footer: switch and path for script outputs only.
            if (ScriptProject.Instance.Options.IsScriptFooter)
            {
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    string footerForScript = "/format_scr_footer ";
                    sbFormat.Replace(footerForScript, string.Empty);
                    string footerPathForScript = string.Format(@"/script_footer:""{0}"" ", ScriptProject.Instance.ScriptFooterPath);
                    sbFormat.Replace(footerPathForScript, string.Empty);
                }
                else
                {
                    string footerForScript = "/format_scr_footer ";
                    sbFormat.Append(footerForScript);
                    string footerPathForScript = string.Format(@"/script_footer:""{0}"" ", ScriptProject.Instance.ScriptFooterPath);
                    sbFormat.Append(footerPathForScript);
                }
            }

            // The console mode writes the script header by default: when the header option is on,
            // the header path is written, and when it is off, /no_format_scr_header.
            if (ScriptProject.Instance.Options.IsScriptHeader)
            {
                // For package outputs both Replace calls find nothing in the builder, so no header
                // switch is written, whether the option is on or off.
                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                {
                    string noFormatScrheader = "/no_format_scr_header ";
                    sbFormat.Replace(noFormatScrheader, string.Empty);
                    string scriptHeader = string.Format(@"/script_header:""{0}"" ", ScriptProject.Instance.ScriptHeaderPath);
                    sbFormat.Replace(scriptHeader, string.Empty);
                }
                else
                {
                    string scriptHeader = string.Format(@"/script_header:""{0}"" ", ScriptProject.Instance.ScriptHeaderPath);
                    sbFormat.Append(scriptHeader);
                }
            }
            else if (ScriptProject.Instance.Options.OutputType != OutputType.CSharp && ScriptProject.Instance.Options.OutputType != OutputType.NETExecutable)
            {
                sbFormat.Append("/no_format_scr_header ");
            }

            // The altered database name pairs are written only when create-database scripting is
            // on and the shared alter-database item is checked. Its pair text is wrapped in one
            // pair of quotes.
            if (ScriptProject.Instance.Options.IsScriptCreateDb)
            {
                axAlterDatabaseItem adb = axAlterDatabaseItem.Instance;
                if (adb.Checked)
                {
                    string altdb_name = string.Format(@"""{0}""", adb.GetAlteredDbsInPairs());
                    altdb_name = string.Format("/alter_db_name:{0} ", altdb_name);
                    sbFormat.Append(altdb_name);
                }
            }
            // The condition tests exactly the five flags that add codes to sbOE, so an empty /oe:
            // prefix is never written.
            if (ApplicationOptions.Instance.IsAuthor || ApplicationOptions.Instance.IsLegal ||
                ApplicationOptions.Instance.IsComments || ApplicationOptions.Instance.IsDateAndTime ||
                ApplicationOptions.Instance.IsCommentsPrint)
            {
                sbFormat.Append(sbOE);
            }

            return sbFormat.ToString();
        }
        /// <summary>
        /// Package switches for C# solutions and executable installers. All other outputs get an
        /// empty string. The output file goes in the default export directory, with .exe or .sln
        /// added. The package name comes from the installer or solution name if one is set,
        /// otherwise from the package name template, and both go through Commons.ReplaceDateTime.
        /// </summary>
        private static string GetPackageOptionsSwitches()
        {
            StringBuilder sbPackage = new StringBuilder();
            OutputType outputType = ScriptProject.Instance.Options.OutputType;

            string defaultDir = GuiOptions.Instance.DefaultExportDirectory;
            string output_name = "";
            string package_name = "";

            // These fragments are formatted up front. Each is appended only if its matching
            // Pack... flag is on.
            string author = string.Format(@"/package_author:""{0}"" ", ApplicationOptions.Instance.PackageAuthor);
            string copyright = string.Format(@"/package_copyright:""{0}"" ", ApplicationOptions.Instance.PackageCopyright);
            string legal = string.Format(@"/package_legal:""{0}"" ", ApplicationOptions.Instance.PackageLegal);
            string comment = string.Format(@"/package_comments:""{0}"" ", ApplicationOptions.Instance.PackageComment);
            string defaultDb = string.Format(@"/indicate_default_db:""{0}"" ", ScriptProject.Instance.Options.PackDefaultDb);

            if (outputType == OutputType.NETExecutable)
            {
                if (string.IsNullOrEmpty(ApplicationOptions.Instance.ExeInstallerName))
                {
                    output_name = string.Format(@"/output_name:""{0}.exe"" ",
                        Path.Combine(defaultDir, Commons.ReplaceDateTime(ApplicationOptions.Instance.PackagenameTemplate)));
                    package_name = string.Format(@"/package_name:""{0}"" ",
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.PackagenameTemplate));
                }
                else
                {
                    output_name = string.Format(@"/output_name:""{0}.exe"" ",
                        Path.Combine(defaultDir, Commons.ReplaceDateTime(ApplicationOptions.Instance.ExeInstallerName)));
                    package_name = string.Format(@"/package_name:""{0}"" ",
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.ExeInstallerName));
                }
            }
            else if (outputType == OutputType.CSharp)
            {
                if (string.IsNullOrEmpty(ApplicationOptions.Instance.CSharpSolutionName))
                {
                    output_name = string.Format(@"/output_name:""{0}.sln"" ",
                        Path.Combine(defaultDir, Commons.ReplaceDateTime(ApplicationOptions.Instance.PackagenameTemplate)));
                    package_name = string.Format(@"/package_name:""{0}"" ",
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.PackagenameTemplate));
                }
                else
                {
                    output_name = string.Format(@"/output_name:""{0}.sln"" ",
                        Path.Combine(defaultDir, Commons.ReplaceDateTime(ApplicationOptions.Instance.CSharpSolutionName)));
                    package_name = string.Format(@"/package_name:""{0}"" ",
                        Commons.ReplaceDateTime(ApplicationOptions.Instance.CSharpSolutionName));
                }
            }
            if (outputType == OutputType.CSharp || outputType == OutputType.NETExecutable)
            {
                sbPackage.Append(output_name);
                if (ScriptProject.Instance.Options.NetCompression)
                {
                    sbPackage.Append("/package_compression ");
                }
                // The stored value is parsed as a short: 1 gives abort, 2 gives ignore, and 3 or
                // any other number gives ask. Text that is not a number makes short.Parse throw a
                // FormatException, which leaves this method without a result.
                if (ScriptProject.Instance.Options.PackTransaction != null)
                {
                    switch (short.Parse(ScriptProject.Instance.Options.PackTransaction))
                    {
                        case 1:
                            sbPackage.Append("/package_error:abort ");
                            break;
                        case 2:
                            sbPackage.Append("/package_error:ignore ");
                            break;
                        case 3:
                            sbPackage.Append("/package_error:ask ");
                            break;
                        default:
                            sbPackage.Append("/package_error:ask ");
                            break;
                    }
                }
                if (ScriptProject.Instance.Options.PackIsAuthor)
                {
                    sbPackage.Append(author);
                }
                if (ScriptProject.Instance.Options.PackIsCopyright)
                {
                    sbPackage.Append(copyright);
                }
                if (ScriptProject.Instance.Options.PackIsLegal)
                {
                    sbPackage.Append(legal);
                }
                if (ScriptProject.Instance.Options.PackIsComments)
                {
                    sbPackage.Append(comment);
                }
                if (ScriptProject.Instance.Options.PackIsAppName)
                {
                    sbPackage.Append(package_name);
                }
                // The solution version year is parsed as an int and mapped to a /vs_ver switch. An
                // unlisted year writes nothing, and text that is not a number makes int.Parse
                // throw.
                if (OutputProjectFileFormat.SolutionVSVersion != null)
                {
                    switch (int.Parse(OutputProjectFileFormat.SolutionVSVersion))
                    {
                        case 2005:
                            sbPackage.Append("/vs_ver:VS2005 ");
                            break;
                        case 2008:
                            sbPackage.Append("/vs_ver:VS2008 ");
                            break;
                        case 2010:
                            sbPackage.Append("/vs_ver:VS2010 ");
                            break;
                        case 2012:
                            sbPackage.Append("/vs_ver:VS2012 ");
                            break;
                        case 2013:
                            sbPackage.Append("/vs_ver:VS2013 ");
                            break;
                        case 2015:
                            sbPackage.Append("/vs_ver:VS2015 ");
                            break;
                        case 2017:
                            sbPackage.Append("/vs_ver:VS2017 ");
                            break;
                        case 2019:
                            sbPackage.Append("/vs_ver:VS2019 ");
                            break;
                        default:
                            break;
                    }
                }
                if (ScriptProject.Instance.Options.PackIsDefaultDb)
                {
                    sbPackage.Append(defaultDb);
                }
                // Run-now and the manifest, dat and com copy switches apply only to the executable
                // installer.
                if (outputType == OutputType.NETExecutable)
                {
                    if (ScriptProject.Instance.Options.NetRun)
                    {
                        sbPackage.Append("/run_exe_now ");
                    }
                    if (ScriptProject.Instance.Options.PackageCopyManifestFile)
                    {
                        sbPackage.Append("/create_mfs ");
                    }
                    if (ScriptProject.Instance.Options.PackageCopyDatFile)
                    {
                        sbPackage.Append("/create_dat ");
                    }
                    if (ScriptProject.Instance.Options.PackageCopyComFile)
                    {
                        sbPackage.Append("/create_com ");
                    }
                }
                
                // Opening the solution in the IDE applies only to C# solution output.
                if (outputType == OutputType.CSharp)
                {
                    if (ScriptProject.Instance.Options.NetOpenInVs)
                    {
                        sbPackage.Append("/open_vs ");
                    }
                }

                return sbPackage.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// True for any value other than the empty string, including null, because only
        /// string.Empty is compared.
        /// </summary>
        public static bool IsNotEmpty(string value)
          {
           if(value != string.Empty)
           {
            return true;
           }
           else
           {
            return false;
           }
          }
        /// <summary>
        /// Builds source control switches from the project's connection settings. The type text is
        /// matched with Contains, which is case-sensitive, against Perforce, Team Foundation
        /// Server, Working folder, Git or Mercurial, and Subversion. Perforce, Team Foundation
        /// Server and Working folder return an empty string when their required fields are missing.
        /// Label and comment switches are added after any branch, even when no type matched.
        /// </summary>
        private static string GetSourceControlSwitches()
        {
            StringBuilder sbVCS = new StringBuilder();
            string sourceControl = ScriptProject.Instance.Options.SourceControlConnection.SourceControlType;

            if (sourceControl == string.Empty)
            {
                return string.Empty;
            }

            // Default formatting of each field. Some branches below rebuild sRepository and sPath
            // with different contents before writing them.
            string scType = string.Format(@"/sct:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.SourceControlType);
            string server = string.Format(@"/scs:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.Server);
            string user = string.Format(@"/scu:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.UserName);
            string password = string.Format(@"/scp:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.Password);
            string sPath = string.Format(@"/scj:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.ProjectPath);
            string sRepository = string.Format(@"/scr:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.Repository);
            string root = @"/scj:$ ";

            string label = string.Format(@"/scl:""{0}"" ", ScriptProject.Instance.Options.SourceControlLabel);
            string comment = string.Format(@"/scc:""{0}"" ", ScriptProject.Instance.Options.SourceControlComment);
            string branch = string.Format(@"/scb:""{0}"" ", ScriptProject.Instance.Options.SourceControlConnection.Branch);

            if (sourceControl != string.Empty)
            {
                // Perforce needs workspace, depot, server and user. The depot is written as the
                // repository, and the workspace as the project path. Example: workspace "ws\\"
                // becomes /scj:"ws".
                if (sourceControl.Contains("Perforce"))
                {
                    if (ScriptProject.Instance.Options.SourceControlConnection.Workspace != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Depot != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Server != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.UserName != string.Empty)
                    {
                        sbVCS.Append(@"/sct:perforce ");
                        sbVCS.Append(user);
                        if (ScriptProject.Instance.Options.SourceControlConnection.Password != string.Empty)
                        {
                            sbVCS.Append(password);

                        }
                        sbVCS.Append(server);
                        sRepository = string.Format(@"/scr:""{0}"" ",
                            ScriptProject.Instance.Options.SourceControlConnection.Depot);
                        sbVCS.Append(sRepository);

                        string filteredWorkspace = ScriptProject.Instance.Options.SourceControlConnection.Workspace.TrimEnd('\\');
                        sPath = string.Format(@"/scj:""{0}"" ", filteredWorkspace);
                        sbVCS.Append(sPath);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }

                // Team Foundation Server needs server and project path. Credentials are written
                // only when both user name and password are set.
                if (sourceControl.Contains("Team Foundation Server"))
                {
                    if (ScriptProject.Instance.Options.SourceControlConnection.Server != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.ProjectPath != string.Empty)
                    {
                        sbVCS.Append(@"/sct:teamfoundationserver ");
                        sbVCS.Append(server);
                        if (ScriptProject.Instance.Options.SourceControlConnection.UserName != string.Empty
                            && ScriptProject.Instance.Options.SourceControlConnection.Password != string.Empty)
                        {
                            sbVCS.Append(user);
                            sbVCS.Append(password);
                        }
                        else if (IsNotEmpty(user) || IsNotEmpty(password))
                        {
                            checkIfWindowsAuthentication = true;
                            sbVCS.Append(@"/scu:%username% ");
                            sbVCS.Append(@"/scp:password ");
                        }
                        sbVCS.Append(sPath);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }

                if (sourceControl.Contains("Working folder"))
                {
                    // The type test is already met at this point, so only an empty repository
                    // makes this return an empty string.
                    if (ScriptProject.Instance.Options.SourceControlConnection.SourceControlType != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Repository != string.Empty)
                    {
                        sbVCS.Append(@"/sct:workingfolder ");
                        sbVCS.Append(sPath);
                        sbVCS.Append(sRepository);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                
                if (sourceControl.Contains("Git") || sourceControl.Contains("Mercurial"))
                {
                    // Server and repository are joined with a slash. Example: server "srv" and
                    // repository "repo" give /scr:"srv/repo".
                    sRepository = string.Format(@"/scr:""{0}/{1}"" ",
                        ScriptProject.Instance.Options.SourceControlConnection.Server,
                        ScriptProject.Instance.Options.SourceControlConnection.Repository);

                    // Remote repositories need server and working folder. Any other repository
                    // type needs user name, password, repository and working folder. If the check
                    // fails, no type switch is written, but the method does not return early, so
                    // label and comment can still be appended.
                    if (ScriptProject.Instance.Options.SourceControlConnection.RepositoryType == RepositoryType.Remote
                        ? (ScriptProject.Instance.Options.SourceControlConnection.Server != string.Empty &&
                           ScriptProject.Instance.Options.SourceControlConnection.WorkingFolder != string.Empty)
                        : (ScriptProject.Instance.Options.SourceControlConnection.UserName != string.Empty &&
                           ScriptProject.Instance.Options.SourceControlConnection.Password != string.Empty &&
                           ScriptProject.Instance.Options.SourceControlConnection.Repository != string.Empty &&
                           ScriptProject.Instance.Options.SourceControlConnection.WorkingFolder != string.Empty))
                    {
                        sbVCS.Append(scType);
                        if (!string.IsNullOrEmpty(ScriptProject.Instance.Options.SourceControlConnection.UserName))
                        {
                            sbVCS.Append(user);
                            if (!string.IsNullOrEmpty(ScriptProject.Instance.Options.SourceControlConnection.Password))
                            {
                                sbVCS.Append(password);
                            }
                        }
                        sbVCS.Append(sRepository);
                        // With no project path, the root path $ is written in its place.
                        if (ScriptProject.Instance.Options.SourceControlConnection.ProjectPath != string.Empty)
                        {
                            sbVCS.Append(sPath);
                        }
                        else
                        {
                            sbVCS.Append(root);
                        }
                        // The branch is written only for Git, and only when a project path is set.
                        if ((sourceControl.Contains("Git")) && ScriptProject.Instance.Options.SourceControlConnection.ProjectPath != string.Empty)
                        {
                            sbVCS.Append(branch);
                        }
                    }
                }
                else if (sourceControl.Contains("Subversion"))
                {
                    // For Subversion the server becomes the repository value and the repository
                    // becomes the project path. All four fields must be filled before anything is
                    // written.
                    sRepository = string.Format(@"/scr:""{0}"" ",
                        ScriptProject.Instance.Options.SourceControlConnection.Server);
                    sPath = string.Format(@"/scj:""{0}"" ",
                        ScriptProject.Instance.Options.SourceControlConnection.Repository);

                    if (ScriptProject.Instance.Options.SourceControlConnection.UserName != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Password != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Server != string.Empty &&
                        ScriptProject.Instance.Options.SourceControlConnection.Repository != string.Empty)
                    {
                        sbVCS.Append(scType);
                        sbVCS.Append(user);
                        sbVCS.Append(password);
                        sbVCS.Append(sRepository);
                        sbVCS.Append(sPath);
                    }
                }
            }
            else
            {
                return string.Empty;
            }

            // Runs after whichever type branch matched, including none. An unmatched type with a
            // label gives only the label switch.
            if (ScriptProject.Instance.Options.SourceControlLabel != string.Empty)
            {
                sbVCS.Append(label);
            }

            if (ScriptProject.Instance.Options.SourceControlComment != string.Empty)
            {
                sbVCS.Append(comment);
            }

            return sbVCS.ToString();
        }
        /// <summary>
        /// Tag switches. Author and legal are written only when the package flags are on and the
        /// application values are not empty. Each of the three custom tags is written when its
        /// value is not empty.
        /// </summary>
        private static string GetScriptTagsSwitches()
        {
            StringBuilder sbScriptTags = new StringBuilder();

            if (ScriptProject.Instance.Options.PackIsAuthor)
            {
                if (ApplicationOptions.Instance.Author != string.Empty)
                {
                    string author = string.Format(@"/tag_author:""{0}"" ",
                        ApplicationOptions.Instance.Author);
                    sbScriptTags.Append(author);
                }
            }
            if (ScriptProject.Instance.Options.PackIsLegal)
            {
                if (ApplicationOptions.Instance.Legal != string.Empty)
                {
                    string legal = string.Format(@"/tag_legal:""{0}"" ",
                        ApplicationOptions.Instance.Legal);
                    sbScriptTags.Append(legal);
                }
            }

            if (ApplicationOptions.Instance.Custom1 != string.Empty)
            {
                string custom1 = string.Format(@"/tag_custom1:""{0}"" ",
                    ApplicationOptions.Instance.Custom1);
                sbScriptTags.Append(custom1);
            }
            if (ApplicationOptions.Instance.Custom2 != string.Empty)
            {
                string custom2 = string.Format(@"/tag_custom2:""{0}"" ",
                    ApplicationOptions.Instance.Custom2);
                sbScriptTags.Append(custom2);
            }
            if (ApplicationOptions.Instance.Custom3 != string.Empty)
            {
                string custom3 = string.Format(@"/tag_custom3:""{0}"" ",
                    ApplicationOptions.Instance.Custom3);
                sbScriptTags.Append(custom3);
            }

            return sbScriptTags.ToString();
        }
    }
}
