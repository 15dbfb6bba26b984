/*
 * Runs the scripting engine from the command line. Validated switches drive the shared
 * ScriptProject singleton through loading a project, connecting to one or more databases,
 * selecting objects and writing the output. Process is the entry point and calls LoadProject,
 * ConnectToServer, SetTagsHelperOptions, TestForOverwrite, ProcessScript and UpdateVersion in that
 * order; each reads m_switches and writes options on ScriptProject.Instance,
 * ApplicationOptions.Instance and TagsHelper.Instance, so later steps see what earlier ones left.
 * InitializeAndValidateOptions must run first because it assigns m_switches. Failures either
 * return a nonzero code from Process or throw CliException carrying a code, and source control
 * output is first written to a temporary folder and then handed to an exporter.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Microsoft.Win32;

using SelsaRen.Script.CoreProject;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.Core;
using SelsaRen.Script.Enums;
using SelsaRen.Common.Db;
using SelsaRen.Script.Package;
using SelsaRen.Common.Dependency;
using SelsaRen.Script.Properties;

using SelsaRen.Common;
using SelsaRen.Common.Cli;
using SelsaRen.Common.FilterModel.Objects;
using SelsaRen.Common.SC;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.UI.Controls.Script;
using ReturnCode = SelsaRen.Common.Cli.CliSwitchCollection.ReturnCode;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Licensing;
using SelsaRen.Common.Licensing.Cli;
using SelsaRen.Common.Misc;
using SelsaRen.Common.ReactiveTelemetry;

using SelsaRen.Script.UI.Forms.Upgrade;

namespace SelsaRen.Script.Console
{
    /// <summary>
    /// Console version of MelroLor
    /// </summary>
    class ScriptProcessor: CliProcessor
    {

        /// <summary>
        /// Names of the databases to load, filled by ConnectToServer from the Database switch
        /// values or from the project's checked databases. It starts as an empty array, so LoadAll
        /// in ProcessScript gets an empty list if nothing filled it.
        /// </summary>
        string[] m_dbsNames = new string[0];
        /// <summary>
        /// Typed switch collection assigned in InitializeAndValidateOptions; every other member
        /// reads it, so it is null until that method has run.
        /// </summary>
        ScriptSwitches m_switches;

        /// <summary>
        /// No-op IProgressInfo handed to Model.LoadAll in ProcessScript, so loading reports
        /// progress nowhere. StopNeeded ignores writes and always reads false, so loading is never
        /// asked to stop early.
        /// </summary>
        private class ProgressInfoDummy : IProgressInfo
        {
            public bool StopNeeded
            {
                set {}
                get { return false; }
            }

            public void SetText(string text) {}
            public void SetMin(int minValue) {}
            public void SetMax(int maxValue) {}
            public void SetTo(int value) {}
            public void Inc() {}
        }

        protected override string ProductSupportForum
        {
            get { return "http://www.forum.example/forum/forum_topics.asp?FID=6"; }
        }

        /// <summary>
        /// Reads the options text built by Options.GetForErrorReport from the shared project at the
        /// moment the property is asked for.
        /// </summary>
        protected override string AppOptionsAsString
        {
            get
            {
                return ScriptProject.Instance.Options.GetForErrorReport();
            }
        }

        /// <summary>
        /// Returns a ScriptSwitches collection; InitializeAndValidateOptions later casts the parsed
        /// collection back to this type.
        /// </summary>
        protected override CliSwitchCollection CreateSwitches()
        {
            return new ScriptSwitches();
        }

        protected override void InitializeAndValidateOptions(
            CliSwitchCollection cliSwitches)
        {
            // The as-cast yields null for any other collection type, and that case becomes a
            // CliException with code 1 instead of a later NullReferenceException.
            m_switches = cliSwitches as ScriptSwitches;
            if (null == m_switches)
                throw new CliException(1, CliStrings.InitSwError);

            // Switch checks that need no project run here; checks that depend on the loaded
            // project wait for CheckProjectArguments in Process.
            m_switches.CheckArguments();
        }

        /// <summary>
        /// Processing of the script module
        /// </summary>
        protected override int Process()
        {
            // Usage telemetry is recorded before any work, so the applied switches are reported
            // even when a later step fails.
            Telemetry.Instance.Config("CLI", "UsedSwitches", this.GetTelemetryData());
            // exitCode mirrors the returned value on the failure paths; it is only read for
            // telemetry at the end.
            int exitCode = 0;
            // Forced off for every run; LoadProject turns it back on only when the
            // CreateFileForEachDatabase switch is applied.
            ScriptProject.Instance.Options.CreateSeparateFileForEachDatabase = false;
            MainForm.Instance.IsVerbose = m_switches.Verbose;

            // Load project
            if (!LoadProject())
            {
                // A bad project path, an unreadable file, a missing output folder or a non-native
                // source control connection all end here with fatal code 16; LoadProject has
                // already printed the reason.
                exitCode = 16;
                return 16;
            }

            // Runs only after LoadProject, because these checks depend on options the project file
            // supplied.
            m_switches.CheckProjectArguments();

            // Connect to server
            if (!ConnectToServer())
            {
                // With the help-to-HTML switch a failed connection step ends the run with 0;
                // otherwise any connection failure gives code 21. ConnectToServer prints its own
                // message in each failing case except the silent help case with no databases.
                if(m_switches.HelpToHtmlSwitch)
                {
                    exitCode = 0;
                    return 0;
                }
                else
                {
                    exitCode = 21;
                    return 21;
                }
                 
            }

            // Must follow ConnectToServer, because the output file name is built from the server
            // and database names set while connecting.
            SetTagsHelperOptions();

            // Replaces any value LoadProject set from the source control switch, so from here on
            // source control output depends only on OutputType being SourceControl.
            ScriptProject.Instance.Options.IsWriteToScc = ScriptProject.Instance.Options.OutputType == OutputType.SourceControl;

            // First overwrite check, against the paths computed so far; ProcessScript repeats the
            // check after source control output may have moved the output folder.
            if (!TestForOverwrite())
            {
                exitCode = 16;
                return 16;
            }
            try
            {
                // ProcessScript reports most failures by throwing CliException, which is not
                // caught here and leaves Process; only CompileException is turned into code 16
                // after its details are printed.
                ProcessScript();
            }
            catch (CompileException exc)
            {
                Write(exc.ErrorDetails);
                exitCode = 16;
                return 16; // Error with code 16: fatal error.
            }

            // Runs only when ProcessScript returned without throwing, so the build number advances
            // once per such run.
            UpdateVersion();

            // Success messages appear only when both a file name and an output type were given on
            // the command line. Each Replace collapses a doubled extension, for example
            // "out.sql.sql" becomes "out.sql".
            if (m_switches.IsFilename && m_switches.IsOutputType)
            {
                if (m_switches.OutputType == CLIOutputType.sql_script)
                {
                    WriteVerboseLine(string.Format(@"The script was generated successfully and saved to ""{0}""", ScriptProject.Instance.Options.OutputFile).Replace(".sql.sql", ".sql"));
                    Telemetry.Instance.Config("CLI.Output", "SQLScript", null);
                }
                else if (m_switches.OutputType == CLIOutputType.exe_installer)
                {
                    WriteVerboseLine(string.Format(@"The executable installer was generated successfully and saved to ""{0}""", ScriptProject.Instance.Options.OutputFile).Replace(".exe.exe", ".exe"));
                    Telemetry.Instance.Config("CLI.Output", "ExecutableInstaller", null);
                }
                else if (m_switches.OutputType == CLIOutputType.csharp)
                {
                    WriteVerboseLine(string.Format(@"The C# solution was generated successfully and saved to ""{0}""", ScriptProject.Instance.Options.OutputFile).Replace(".sln.sln", ".sln"));
                    Telemetry.Instance.Config("CLI.Output", "CSharpSolution", null);
                }
                else if (m_switches.OutputType == CLIOutputType.script_folder)
                {
                    // Script folder output reports the directory rather than one file, because
                    // SetTagsHelperOptions forced granularity on for it.
                    WriteVerboseLine(string.Format(@"The scripts were generated successfully and saved to ""{0}""", ScriptProject.Instance.Options.OutputDirectory));
                    Telemetry.Instance.Config("CLI.Output", "ScriptFolder", null);
                }
            }


            // Every failure path above returns or throws earlier, so exitCode is still 0 here and
            // the telemetry records the name registered for code 0.
            Telemetry.Instance.Config("CLI.ExitCode", this.GetTextFromExitCode(exitCode), null);
            
            return 0;
        }

        /// <summary>
        /// Collects key/value pairs from each applied switch. Keys must be distinct across all
        /// applied switches, because Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        private Dictionary<string, string> GetTelemetryData()
        {
            Dictionary<string, string> usedSwitches = new Dictionary<string, string>();
            foreach (CliSwitch cliSwitch in m_switches)
            {
                if (cliSwitch.IsApplied)
                {
                    foreach (var switchInfo in cliSwitch.GetTelemetryData())
                    {
                        usedSwitches.Add(switchInfo.Key,switchInfo.Value);
                    }
                }
            }

            return usedSwitches;
        }

        /// <summary>
        /// If the swithc does not contain codes we will return an empty string. 
        /// </summary>
        /// <param name="exitCode">The exit code returned by the program</param>
        /// <returns>The text associated with the exit code</returns>
        private string GetTextFromExitCode(int exitCode)
        {
            try
            {
                // Finds the return code whose numeric value matches and takes its name; any
                // exception during the lookup, such as reading Name from a missing match, is
                // swallowed and gives an empty string.
                return m_switches.ExtractReturnCodes().Find(code => code.Code == exitCode).Name;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Points output at the source control exporter's temporary directory. The directory is
        /// emptied by deleting and recreating it, with read-only attributes cleared first so
        /// Directory.Delete does not fail on them; any file system error is ignored and the run
        /// continues with whatever the folder holds.
        /// </summary>
        private static void SetSccOutput()
        {
            string tmpDir = SourceControlExporterBase.TempDirectory;

            try
            {
                if (Directory.Exists(tmpDir))
                {
                    RemoveReadOnly(tmpDir);
                    Directory.Delete(tmpDir, true);
                }
                Directory.CreateDirectory(tmpDir);
            }
            catch (Exception)
            {
            }

            // With granularity each object gets its own file under OutputDirectory; without it
            // only the single OutputFile is moved and keeps its name, so "C:\out\db.sql" becomes
            // "db.sql" inside TempDirectory.
            ScriptProject.Instance.Options.OutputDirectory = tmpDir;
            if (!ScriptProject.Instance.Options.Granularity)
            {
                string file = System.IO.Path.GetFileName(ScriptProject.Instance.Options.OutputFile);
                ScriptProject.Instance.Options.OutputFile = Path.Combine(tmpDir, file);
            }
        }

        /// <summary>
        /// Sets the directory and every entry below it to Normal attributes, recursing into
        /// subfolders. An exception stops the walk for that directory silently and leaves the rest
        /// of it unchanged.
        /// </summary>
        private static void RemoveReadOnly(string path)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                dirInfo.Attributes = FileAttributes.Normal;

                foreach (FileSystemInfo sysInfo in dirInfo.GetFileSystemInfos())
                {
                    sysInfo.Attributes = FileAttributes.Normal;
                }

                foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                {
                    RemoveReadOnly(subDirInfo.FullName);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only T-SQL and VBScript outputs advance the build number, and only when
        /// IncrementBuildVersion is set; ScriptProject.UpdateVersion then stores the new value.
        /// </summary>
        private static void UpdateVersion()
        {
            if (ScriptProject.Instance.Options.OutputType == OutputType.TSQL
                || ScriptProject.Instance.Options.OutputType == OutputType.VBScript)
            {
                if (ScriptProject.Instance.Options.IncrementBuildVersion)
                {
                    ScriptProject.Instance.Options.BuildVersion++;

                    // Wraps the build number back into range: 9999 plus one gives 10000, and
                    // subtracting 9999 makes it 1.
                    if (ScriptProject.Instance.Options.BuildVersion > 9999)
                    {
                        ScriptProject.Instance.Options.BuildVersion -= 9999;
                    }

                    ScriptProject.Instance.UpdateVersion();
                }
            }
        }

        /// <summary>
        /// Returns false, after printing the existing path, when single-file output would replace a
        /// file. The force-overwrite switch or granular output skips the whole check; granular
        /// output is checked per object by Model.TestForOverwrite instead.
        /// </summary>
        private bool TestForOverwrite()
        {
            bool bOk = true;
            if (!m_switches.ForceOverwrite && !ScriptProject.Instance.Options.Granularity)
            {
                switch (ScriptProject.Instance.Options.OutputType)
                {
                    case OutputType.CSharp:
                    {
                        string str;
                        // Solution.TestForOverwrite reports the conflicting path through str.
                        if (!Solution.TestForOverwrite(out str))
                        {
                            WriteLine(string.Format(CultureInfo.InvariantCulture,
                                strings.CliCSharpFileExists, str));
                            bOk = false;
                        }
                        break;
                    }
                    case OutputType.NETExecutable:
                    {
                        if (File.Exists(ScriptProject.Instance.Options.NetExeName))
                        {
                            WriteLine(string.Format(CultureInfo.InvariantCulture,
                                strings.CliFileExists, ScriptProject.Instance.Options.NetExeName));
                            bOk = false;
                        }
                        break;
                    }
                    // Every other output type, VBScript included, is checked against a single file
                    // named server.database.sql inside OutputDirectory.
                    default:
                    {
                        string server = Commons.EncodeFileName(
                            ScriptProject.Instance.Database.DatabaseInfo.ServerName);
                        // Appends a trailing backslash to OutputDirectory itself, so the option
                        // stays changed for later steps. Example: "C:\out", server "srv" and
                        // database "Sales" give "C:\out\srv.Sales.sql", with the server name first
                        // passed through Commons.EncodeFileName.
                        char chSlash = ScriptProject.Instance.Options.OutputDirectory[
                            ScriptProject.Instance.Options.OutputDirectory.Length - 1];
                        if (!chSlash.Equals('\\'))
                        {
                            ScriptProject.Instance.Options.OutputDirectory += @"\";
                        }
                        string file = string.Format(CultureInfo.InvariantCulture, @"{0}{1}.{2}.sql",
                            ScriptProject.Instance.Options.OutputDirectory, server,
                            ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);

                        if (File.Exists(file))
                        {
                            WriteLine(string.Format(CultureInfo.InvariantCulture,
                                strings.CliFileExists, file));
                            bOk = false;
                        }
                        break;
                    }
                }
            }
            return bOk;
        }

        /// <summary>
        /// Applies the server, database list, credentials and authentication method from the
        /// switches, then connects to each database in turn to confirm it exists. It returns false
        /// on a duplicate name, an empty list, a failed connection or a database that cannot be
        /// found; otherwise res becomes true once a database is confirmed.
        /// </summary>
        private bool ConnectToServer()
        {
            bool res = false;
            bool isFirst = true;
            string strRealDbName = string.Empty;

            // Additional command parameters
            if (m_switches.IsSqlServer)
            {
                ScriptProject.Instance.Database.DatabaseInfo.ServerName = m_switches.SqlServer;
            }

            if (m_switches.IsDatabase)
            {
                // A Hashtable keyed by name catches repeats: giving the same database twice prints
                // CliDbTwice and fails the step. Empty names are skipped, and the default key
                // comparison is case-sensitive, so "Sales" and "sales" both pass.
                Hashtable dbs = new Hashtable();
                foreach (string dbName in m_switches.Database)
                {
                    if (dbName.Length > 0)
                    {
                        if (dbs[dbName] != null)
                        {
                            string str = string.Format(CultureInfo.InvariantCulture,
                                strings.CliDbTwice, dbName);
                            WriteLine(str);
                            return false;
                        }
                        dbs[dbName] = dbName;
                    }
                }

                // If every given name was empty, no database remains and the step fails.
                if (dbs.Count == 0)
                {
                    WriteLine(strings.CliDbNotSpec);
                    return false;
                }

                int j = 0;
                // The array is filled from the Hashtable's values, so it holds each distinct name
                // once.
                m_dbsNames = new string[dbs.Count];
                foreach (string rec in dbs.Values)
                {	// copy databases in array sorted as they are entered
                    m_dbsNames[j] = rec;
                    j++;
                }
            }
            else
            {
                // Without the Database switch, the databases checked in the loaded project are
                // used; an empty set fails, silently when the help-to-HTML switch is present.
                System.Collections.ArrayList names = new System.Collections.ArrayList(
                    ScriptProject.Instance.CheckedDbsInFile.Values);
                m_dbsNames = (string[]) names.ToArray(typeof(string));
                if (names.Count == 0)
                {
                    if (!m_switches.HelpToHtmlSwitch)
                    {
                        WriteLine(strings.CliDbNotSpec);
                    }
                    return false;
                }
            }

            // An applied user switch with an empty value selects a trusted connection; any other
            // value becomes a SQL login with the given password. With neither user, database nor
            // server switches, the credentials stored in the project stay as they were.
            if (m_switches.IsUser)
            {
                ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection =
                    !m_switches.User.HasLength();
                ScriptProject.Instance.Database.DatabaseInfo.Login = m_switches.User;
                ScriptProject.Instance.Database.DatabaseInfo.Password = m_switches.Password;
            }
            else if (m_switches.IsDatabase || m_switches.IsSqlServer)
            {
                // Using the default credentials that are stored and persistent in different scripting modules
                ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection = true;
                ScriptProject.Instance.Database.DatabaseInfo.Login = string.Empty;
                ScriptProject.Instance.Database.DatabaseInfo.Password = string.Empty;
            }

            // Active Directory authentication is chosen only when its switch is applied: the
            // password variant when that flag is set, integrated otherwise. Without the switch the
            // method stored in the project is kept.
            if(m_switches.IsActiveDirectory)
            {
                if(m_switches.IsActiveDirectoryPasswordAuth)
                {
                    ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod = System.Data.SqlClient.SqlAuthenticationMethod.ActiveDirectoryPassword;
                }
                else
                {
                    ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod = System.Data.SqlClient.SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                }
            }

            foreach(string databaseName in m_dbsNames)
            {
                strRealDbName = string.Empty;
                try
                {
                    ScriptProject.Instance.Database.DatabaseInfo.DatabaseName = databaseName;
                    ScriptProject.Instance.Database.Connect();
                    // The server message is printed once, on the first successful connect.
                    if (isFirst)
                    {
                        string str = string.Format(CultureInfo.InvariantCulture,
                            strings.CliConnectTo, ScriptProject.Instance.Database.DatabaseInfo.ServerName);
                        WriteVerboseLine(str);
                    }

                    isFirst = false;

                    try
                    {
                        // For IsSQLAzure the requested name is taken as is; otherwise it is
                        // matched case-insensitively against the server's database list, so
                        // "sales" resolves to "Sales" as the server spells it. Any error while
                        // listing is swallowed, which leaves strRealDbName empty, and the database
                        // is then reported as not found below.
                        if (ScriptProject.Instance.Database.IsSQLAzure)
                        {
                            strRealDbName = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                        }
                        else
                        {
                            IList<ScriptProject.DBName> dbs = ScriptProject.Instance.GetDatabasesList(
                                true, ScriptProject.Instance.Database);
                            foreach (ScriptProject.DBName dbName in dbs)
                            {
                                if (string.Compare(dbName.Name, ScriptProject.Instance.Database.DatabaseInfo.DatabaseName,
                                    StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    strRealDbName = dbName.Name;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
                catch (UnsupportedSqlServerException e) {
                    // An unsupported server version aborts the whole run with code 11 and the
                    // product message instead of returning false.
                    throw new CliException(11,
                        e.ConstructProductMessage());
                }
                catch (Exception e)
                {
                    // Any other connect error prints the server switch value and the exception
                    // text, and fails the step without trying the remaining databases.
                    string msg = string.Format(CultureInfo.InvariantCulture,
                        strings.CliConnectFailed, m_switches.SqlServer, e.Message);
                    WriteLine(msg);
                    return false;
                }
                finally
                {
                    // Each connection is held only for this check and is closed whether the
                    // connect succeeded or threw.
                    if (ScriptProject.Instance.Database != null)
                        ScriptProject.Instance.Database.CloseConnection();
                }

                try
                {
                    // strRealDbName is cleared at the start of each iteration, so every missing
                    // database is reported.
                    if (!strRealDbName.HasLength())
                    {
                        string str = string.Format(CultureInfo.InvariantCulture,
                            strings.CliDbNotFound, ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                        WriteLine(str);
                        return false;
                    }
                    else
                    {
                        // res is set as soon as one database is confirmed, and it stays true
                        // through later iterations unless a later database makes the method return
                        // false.
                        res = true;
                        WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                            strings.CliConnectToDb, ScriptProject.Instance.Database.DatabaseInfo.DatabaseName));

                        // Default package names are filled only while still empty, so the first
                        // confirmed database decides them. Example: OutputDirectory "C:\out",
                        // server "srv" and database "Sales" give "C:\out\srv.Sales.exe" and
                        // "C:\out\srv.Sales.sln".
                        if (!ScriptProject.Instance.Options.NetExeName.HasLength())
                        {
                            string server = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.ServerName);
                            ScriptProject.Instance.Options.NetExeName = string.Format(CultureInfo.InvariantCulture,
                                @"{0}\{1}.{2}.exe", ScriptProject.Instance.Options.OutputDirectory,
                                server, ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                        }

                        if (!ScriptProject.Instance.Options.NetName.HasLength())
                        {
                            string server = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.ServerName);
                            ScriptProject.Instance.Options.NetName = string.Format(CultureInfo.InvariantCulture,
                                @"{0}\{1}.{2}.sln", ScriptProject.Instance.Options.OutputDirectory,
                                server, ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                        }

                        // The package application name is server.database, such as "srv.Sales". It
                        // is rewritten on every iteration, so the last database wins unless a
                        // template or file name below replaces it.
                        ApplicationOptions.Instance.PackageAppName =
                            ScriptProject.Instance.Database.DatabaseInfo.ServerName + "." +
                            ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;

                        // The filename template is loaded into TagsHelper together with the
                        // server, mode and version numbers. Package outputs take their package,
                        // solution and executable names from the helper for the current database.
                        // Other outputs get one OutputFile named from GetDbsName with "_", ending
                        // in .vbs for VBScript and .sql otherwise.
                        if (m_switches.IsFilenameTemplate)
                        {
                            ProjectOptions options = ScriptProject.Instance.Options;
                            ApplicationOptions.Instance.FilenameTemplateSingle = m_switches.FilenameTemplate;
                            TagsHelper filenameHelper = TagsHelper.Instance;
                            filenameHelper.Template = m_switches.FilenameTemplate;
                            filenameHelper.Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                            filenameHelper.Mode = options.Mode;
                            filenameHelper.Major = options.MajorVersion;
                            filenameHelper.Minor = options.MinorVersion;
                            filenameHelper.Build = options.BuildVersion;

                            switch (options.OutputType)
                            {
                                case OutputType.CSharp:
                                case OutputType.NETExecutable:
                                    filenameHelper.Database = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                                    ApplicationOptions.Instance.PackageAppName = filenameHelper.GetPackage();
                                    options.NetName = filenameHelper.GetSolutionName();
                                    options.NetExeName = filenameHelper.GetExecutableName();
                                    break;
                                default:
                                    filenameHelper.Database = ScriptProject.Instance.GetDbsName("_");

                                    ScriptProject.Instance.Options.OutputFile = filenameHelper.GetFilenameSingle() + (options.OutputType != OutputType.VBScript ? ".sql" : ".vbs");
                                    break;
                            }
                        }

                        // The filename switch follows the same pattern as the template block and
                        // runs after it, so when both switches are given its names replace the
                        // template's.
                        if (m_switches.IsFilename)
                        {
                            ProjectOptions options = ScriptProject.Instance.Options;
                            TagsHelper filenameHelper = TagsHelper.Instance;
                            filenameHelper.Name = m_switches.Filename;
                            // A name containing "_." gets the database tag inserted right after
                            // its last underscore: in "proj_.sql", "_." is at index 4, pos becomes
                            // 5, and the name becomes "proj_%Database%.sql".
                            if (filenameHelper.Name.Contains("_."))
                            {
                                int pos = filenameHelper.Name.LastIndexOf("_.") + 1;
                                filenameHelper.Name = filenameHelper.Name.Insert(pos,"%Database%");
                            }
                            filenameHelper.Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                            switch (options.OutputType)
                            {
                                case OutputType.CSharp:
                                case OutputType.NETExecutable:
                                    filenameHelper.Database = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                                    ApplicationOptions.Instance.PackageAppName = filenameHelper.GetPackage();
                                    options.NetName = filenameHelper.GetSolutionName();
                                    options.NetExeName = filenameHelper.GetExecutableName();
                                    break;
                                default:
                                    filenameHelper.Database = ScriptProject.Instance.GetDbsName("_");

                                    ScriptProject.Instance.Options.OutputFile = filenameHelper.GetFilenameSingle() + (options.OutputType != OutputType.VBScript ? ".sql" : ".vbs");
                                    break;
                            }
                        }


                    }
                }
                catch (Exception e)
                {
                    // Errors while building names are printed, and the loop goes on with the next
                    // database; res keeps the value it already had.
                    string msg = string.Format(CultureInfo.InvariantCulture,
                        strings.CliConnectFailed, m_switches.Database, e.Message);
                    WriteLine(msg);
                }
            }

            // After the loop DatabaseInfo.DatabaseName holds the last name tried, and TagsHelper
            // and the output options hold the values from the last confirmed database;
            // ProcessScript relies on both.
            return res;
        }

        /// <summary>
        /// Generate the script.
        /// </summary>
        private void ProcessScript()
        {
            // Loads metadata, selects objects, resolves output paths and formats, then writes the
            // output and exports it to source control when that is the output type. Failures throw
            // CliException: code 1 for metadata or folder mapping errors, 16 for an invalid
            // profile, a missing package folder or a failed write, and 19 for source control
            // errors. An existing output file without force-overwrite instead prints a message and
            // returns early.
            string error;
            ScriptProject.Instance.Options.IsOpenInEditor = true;
            // The profile supplies the selection only when neither include nor exclude is given;
            // if the profile is invalid, the run ends with a fatal error.
            if (m_switches.IsSelectionProfile && !m_switches.IsInclude && !m_switches.IsExclude)
            {
                if (!LoadProfile())
                    throw new CliException(16, strings.NotValidProfile);
            }
            // Sets Options.MapDbTypeToFileName from the mapping file before any metadata is loaded
            // or written.
            ApplyFolderMapping();

            // Server version
            ScriptProject.Instance.Model.IsServer2005 = ScriptProject.Instance.Database.DBVersion >= 90;

            // DBVersion 90 or higher, such as 100, marks the model as IsServer2005 before loading
            // starts.
            try
            {
                ProgressInfoDummy pinfo = new ProgressInfoDummy();
                // Loads every database in m_dbsNames using the dummy progress reporter, then marks
                // objects from the include and exclude switches. ApplicationException and
                // SqlException from either call become CliException code 1, with the original kept
                // as the inner exception.
                ScriptProject.Instance.Model.LoadAll(new ArrayList(m_dbsNames), true, pinfo, pinfo);
                ScriptProject.Instance.Model.CheckAll(m_switches.Include, m_switches.Exclude,
                                                      m_switches.ScriptDataForViews);
            }
            catch (ApplicationException e)
            {
                throw new CliException(1,
                                       CliStrings.ErrorLoadingMetadata, e);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new CliException(1,
                                       CliStrings.ErrorLoadingMetadata, e);
            }

            // With a project file and no selection profile, the project document is read into the
            // loaded model, and include or exclude switches then re-mark objects on top of it.
            // Otherwise, for a database source, CheckAll runs once more so the switches decide the
            // selection.
            if (m_switches.IsProjectFile && !m_switches.IsSelectionProfile)
            {
                ScriptProject.Instance.ReadProjectDocument(false);

                if (m_switches.IsInclude || m_switches.IsExclude)
                {	// Not filter by -p then we must re-select objects in model
                    ScriptProject.Instance.Model.CheckAll(m_switches.Include, m_switches.Exclude,
                                                          m_switches.ScriptDataForViews);
                }
            }
            else if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
            {
                ScriptProject.Instance.Model.CheckAll(m_switches.Include, m_switches.Exclude,
                                                      m_switches.ScriptDataForViews);
            }

            // Alter-database names arrive as ";"-separated entries, each "old,new" or just "new".
            // For "Old,New;Other" the map gets Old to New and the connected database to Other, and
            // creating the database in the script is switched on.
            if (m_switches.IsAlterDatabaseName)
            {
                ScriptProject.Instance.Options.IsScriptCreateDb = true;
                string[] names = m_switches.AlterDatabaseName.Split(';');
                foreach (string rec in names)
                {
                    string[] pair = rec.Split(',');
                    ScriptProject.Instance.Options.AlterDbNames.Add(
                        pair.Length == 1 ? ScriptProject.Instance.Database.DatabaseInfo.DatabaseName : pair[0],
                        pair.Length == 1 ? pair[0] : pair[1]);
                    if (pair.Length == 1)
                    {
                        axAlterDatabaseItem item = new axAlterDatabaseItem(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                        item.Alter = true;
                        item.AlterName = pair[0];
                    }
                    else
                    {
                        axAlterDatabaseItem item = new axAlterDatabaseItem(pair[0]);
                        item.Alter = true;
                        item.AlterName = pair[1];
                    }
                }
            }

            // Owner mappings apply only to a database source.
            if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                ScriptProject.Instance.Model.SetOwnerMappings();

            // Runs after selection, so switch-driven options are in place before the paths below
            // are checked.
            m_switches.SetGuiOptions();

            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                // The folder checked is the executable's for NETExecutable and the solution's for
                // CSharp; an empty directory part means the current directory. NetExeName always
                // ends in .exe afterwards: "pkg" becomes "pkg.exe", while "pkg.exe" is left alone.
                string exePath = Path.GetDirectoryName(ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable ? ScriptProject.Instance.Options.NetExeName : ScriptProject.Instance.Options.NetName);
                string exeExt = Path.GetExtension(ScriptProject.Instance.Options.NetExeName);
                if (!(exeExt.AreEqual("exe") || exeExt.AreEqual(".exe")))
                {
                    ScriptProject.Instance.Options.NetExeName = String.Concat(ScriptProject.Instance.Options.NetExeName, ".exe");
                }

                // A named package folder that does not exist aborts with code 16.
                if (exePath.HasLength() && !Directory.Exists(exePath))
                {
                    throw new CliException(16, strings.CliFolderExc);
                }

                if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp)
                    WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                                                   strings.CliOutputFolderExe,
                                                   exePath.HasLength()
                                                       ? exePath
                                                       : Directory.GetCurrentDirectory()));

                else
                    WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                                                   strings.CliOutputFile, ScriptProject.Instance.Options.NetExeName).Replace(".exe.exe", ".exe"));
            }

            // Output to source control will go into the temp folder.
            if (ScriptProject.Instance.Options.IsWriteToScc)
            {
                // Runs after the package path checks and before the overwrite tests below, so
                // those tests look at the temporary folder.
                SetSccOutput();
            }

            // Without force-overwrite, granular output is checked per object by
            // Model.TestForOverwrite and single-file output by TestForOverwrite. A conflict
            // returns without writing anything and without throwing.
            if (!m_switches.ForceOverwrite)
            {
                if (ScriptProject.Instance.Options.Granularity)
                {
                    string str;
                    if (!ScriptProject.Instance.Model.TestForOverwrite(out str))
                    {
                        WriteLine(string.Format(CultureInfo.InvariantCulture,
                            strings.CliOutputFileNotExists, str));
                        return;
                    }
                }
                else if (!TestForOverwrite())
                {
                    return;
                }
            }

            switch (ScriptProject.Instance.Options.OutputType)
            {
                case OutputType.TSQL:
                case OutputType.VBScript:
                    // For granular T-SQL or VBScript output the file list is printed; a count of
                    // zero means no object produces a file, and the method returns before
                    // formatting or writing.
                    if (ScriptProject.Instance.Options.Granularity)
                    {
                        int count;
                        string listStr = ScriptProject.Instance.Model.FileList(out count);
                        if (count == 0)
                        {
                            WriteVerboseLine(CliStrings.NoFiles);
                            return;
                        }
                        WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                          strings.CliOutputFiles, listStr));
                    }
                    else
                        WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                                                       strings.CliOutputFile, ScriptProject.Instance.Options.OutputFile));
                    break;
            }

            // T-SQL uses ApplySqlScriptFormat, which writes the author and legal settings on
            // ApplicationOptions, while package outputs use ApplyScriptFormat, which writes the
            // Pack fields of the project options.
            if (ScriptProject.Instance.Options.OutputType == OutputType.TSQL)
            {
                // SQLScript format options
                ApplySqlScriptFormat();
            }

            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                // SQLPackage format options.
                ApplyScriptFormat();
            }

            // CheckSelected runs with the final mode and create-database flag just before
            // Model.Process writes output for the database name ConnectToServer left in
            // DatabaseInfo.
            ScriptProject.Instance.Model.CheckSelected(ScriptProject.Instance.Options.Mode,
                                                       ScriptProject.Instance.Options.IsScriptCreateDb, out error);
            // Source control export runs only if scripting succeeded; a failed run (the result
            // file could not be written) ends with exit code 16.
            if (ScriptProject.Instance.Model.Process(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName))
            {	// was processing successful ?
                // Export runs only for source control output, after the files were written to the
                // temporary folder chosen by SetSccOutput.
                if (ScriptProject.Instance.Options.IsWriteToScc)
                {
                    WriteVerboseLine(string.Format(
                        SelsaRen.Script.Properties.CliStrings.OutputToSC,
                        ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));
                    ProcessScc();
                }
            }
            else
            {
                throw new CliException(16, strings.CliFileExc);
            }
        }

        /// <summary>
        /// Sets the SQLScript output format options.
        /// </summary>
        private void ApplySqlScriptFormat()
        {
            // Does nothing unless the output elements switch was applied, so the project's own
            // settings stay in force. The None flag wins over every other flag and turns off
            // author, legal, comments and print statements.
            CliEnumSwitch elements = m_switches.OutputElements;
            if (!elements.IsApplied)
                return;

            switch (elements.HasValueOf(ScriptSwitches.OutputElementFlags.None))
            {
                case true:
                    ApplicationOptions.Instance.IsAuthor = false;
                    ApplicationOptions.Instance.IsLegal = false;
                    ScriptProject.Instance.Options.IsComments = false;
                    ScriptProject.Instance.Options.IsCommentsPrint = false;
                    return;
            }

            // Author and legal text need both their flag in the element list and their own switch;
            // date/time, comments and print statements follow their flags alone, so leaving a flag
            // out turns that element off.
            if (elements.HasValueOf(ScriptSwitches.OutputElementFlags.Author) &&
                m_switches.IsAuthor)
            {
                ApplicationOptions.Instance.Author = m_switches.Author;
                ApplicationOptions.Instance.IsAuthor = m_switches.IsAuthor;
            }
            ApplicationOptions.Instance.IsDateAndTime =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.DateTime);

            if (elements.HasValueOf(ScriptSwitches.OutputElementFlags.Legal) &&
                m_switches.IsLegal)
            {
                ApplicationOptions.Instance.Legal = m_switches.Legal;
                ApplicationOptions.Instance.IsLegal = m_switches.IsLegal;
            }
            ScriptProject.Instance.Options.IsComments =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.Comments);
            ScriptProject.Instance.Options.IsCommentsPrint =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.PrintStatements);
        }

        /// <summary>
        /// Sets the SQLPackage output options.
        /// </summary>
        private void ApplyScriptFormat()
        {
            // Same pattern as ApplySqlScriptFormat, but for package output: None and then Default
            // are tested in that order, and either one ends the method.
            CliEnumSwitch elements = m_switches.OutputElements;
            if (!elements.IsApplied)
                return;

            ProjectOptions options = ScriptProject.Instance.Options;

            // ProcessScript calls this only for CSharp or NETExecutable, so on that path package
            // is true and both helpers reset the Pack flags.
            bool package = options.OutputType == OutputType.CSharp || options.OutputType == OutputType.NETExecutable;

            switch (elements.HasValueOf(ScriptSwitches.OutputElementFlags.None))
            {
                case true:
                    SetOutputElementsToNone(options, package);
                    return;
            }

            switch (elements.HasValueOf(ScriptSwitches.OutputElementFlags.Default))
            {
                case true:
                    SetOutputElementsToDefault(options, package);
                    return;
            }
            // As in the T-SQL path, author and legal text also require their own switch besides
            // the flag.
            if (elements.HasValueOf(ScriptSwitches.OutputElementFlags.Author) &&
                m_switches.IsAuthor)
            {
                options.PackAuthor = m_switches.Author;
                options.PackIsAuthor = m_switches.IsAuthor;
            }
            options.PackIsDataTime =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.DateTime);

            if (elements.HasValueOf(ScriptSwitches.OutputElementFlags.Legal) &&
                m_switches.IsLegal)
            {
                options.PackLegal = m_switches.Legal;
                options.PackIsLegal = m_switches.IsLegal;
            }
            options.IsComments =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.Comments);
            options.IsCommentsPrint =
              m_switches.OutputElements.HasValueOf(ScriptSwitches.OutputElementFlags.PrintStatements);
        }

        /// <summary>
        /// Default keeps comments and print statements but drops the author, date/time and legal
        /// text of package output.
        /// </summary>
        private void SetOutputElementsToDefault(ProjectOptions options, bool package)
        {
            if (package)
            {

                options.PackIsAuthor = false;
                options.PackIsDataTime = false;
                options.PackIsLegal = false;
            }
            options.IsComments = true;
            options.IsCommentsPrint = true;
        }

        /// <summary>
        /// None clears comments and print statements, plus the package author, date/time and legal
        /// flags when package is true.
        /// </summary>
        private void SetOutputElementsToNone(ProjectOptions options, bool package)
        {
            if (package)
            {

                options.PackIsAuthor = false;
                options.PackIsDataTime = false;
                options.PackIsLegal = false;
            }
            options.IsComments = false;
            options.IsCommentsPrint = false;
        }

        /// <summary>
        /// Populates TagsHelper with appropriate values
        /// </summary>
        private void SetTagsHelperOptions()
        {
            // Fills the shared TagsHelper from the application and project options and rebuilds
            // OutputFile from it, replacing any OutputFile that ConnectToServer computed; a Name
            // set there from the filename switch stays on the helper.
            TagsHelper hlp = TagsHelper.Instance;
            hlp.Template = ApplicationOptions.Instance.FilenameTemplateSingle;
            hlp.Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
            hlp.Database = ScriptProject.Instance.GetDbsName("_");

            if (m_switches.IsOutputType)
            {
                // The switch value is cast straight to OutputType, so CLIOutputType values must
                // line up with OutputType values; this cast also covers script_folder, which
                // SetProjectOutputType has no branch for.
                ScriptProject.Instance.Options.OutputType = (OutputType)m_switches.OutputType;
            }

            // Script folder output forces granularity on; the |= never turns granularity off once
            // it is set.
            ScriptProject.Instance.Options.Granularity |=
                ScriptProject.Instance.Options.OutputType == OutputType.ScriptFolder;

            hlp.Mode = ScriptProject.Instance.Options.Mode;
            hlp.Major = ScriptProject.Instance.Options.MajorVersion;
            hlp.Minor = ScriptProject.Instance.Options.MinorVersion;
            hlp.Build = ScriptProject.Instance.Options.BuildVersion;

            // OutputFile is OutputDirectory combined with the template result. For CSharp and
            // NETExecutable it is then replaced by "dir\name.sln" or "dir\name.exe", which also
            // becomes NetName or NetExeName.
            ScriptProject.Instance.Options.OutputFile = Path.Combine(ScriptProject.Instance.Options.OutputDirectory, hlp.GetFilenameSingle());

            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp)
            {
                ScriptProject.Instance.Options.OutputFile = ScriptProject.Instance.Options.NetName = String.Format(CultureInfo.InvariantCulture,
                                                             @"{0}\{1}.sln", ScriptProject.Instance.Options.OutputDirectory,
                                                             hlp.GetFilenameSingle());
            }
            else if (ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                ScriptProject.Instance.Options.OutputFile = ScriptProject.Instance.Options.NetExeName = String.Format(CultureInfo.InvariantCulture,
                                                            @"{0}\{1}.exe", ScriptProject.Instance.Options.OutputDirectory,
                                                            hlp.GetFilenameSingle());
            }
        }

        /// <summary>
        /// Proccessing of source control
        /// </summary>
        private void ProcessScc()
        {
            // Logs the connection type, exports through the exporter MainForm creates for the
            // current options, and passes its verbose messages on to the console. The handler is
            // detached in finally and the exporter disposed by using whether or not DoExport
            // throws; SourceControlErrorException becomes CliException code 19, and the completion
            // line is logged either way.
            SelsaRen.Script.CoreProject.AppLog.Info(String.Format("Exporting to source control. IsNative:{0}. Type:{1}",
                                                     ScriptProject.Instance.Options.SourceControlConnection.IsNative,
                                                     ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));
            try
            {
                using (var exporter = MainForm.Instance.CreateExporter(
                    ScriptProject.Instance.Options))
                {
                    try
                    {
                        exporter.VerboseMessage += ExporterVerboseMessage;
                        exporter.DoExport(false);
                        Telemetry.Instance.Config("CLI.Output", "SourceControl", null);
                    }
                    finally
                    {
                        exporter.VerboseMessage -= ExporterVerboseMessage;
                    }
                }
            }
            catch (SourceControlErrorException e)
            {
                throw new CliException(19, CliStrings.ErrorLoadingMetadata, e);
            }
            finally
            {
                AppLog.Info(@"Exporting completed");
            }
        }

        void ExporterVerboseMessage(string msg)
        {
            // Relays exporter message text to this processor's verbose output.
            this.WriteVerbose(msg);
        }

        /// <summary>
        ///  Load profile
        /// </summary>
        private bool LoadProfile()
        {
            try
            {
                // The expected root element is the product name plus "SelectionProfile" with
                // spaces removed; for example "My Tool" gives "MyToolSelectionProfile".
                string profileLabel = (ProductInfo.Instance.ProductName + "SelectionProfile").Replace(" ", string.Empty);
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external resources that the
                // file refers to.
                doc.XmlResolver = null;
                doc.Load(m_switches.SelectionProfile);
                XmlElement root = doc[profileLabel];

                // A missing root or ProjectFilter element throws into the catch below, so a
                // malformed, unreadable or missing file always ends with the same NotValidProfile
                // message and false.
                if (root == null)
                    throw new Exception();

                XmlElement xeFilter = root["ProjectFilter"];

                if (xeFilter == null)
                    throw new Exception();

                // The ProjectFilter element becomes the project's object selection through
                // ImportFilter.
                ScriptProject.Instance.ImportFilter(xeFilter);
                WriteVerboseLine(String.Format(CultureInfo.InvariantCulture, strings.CliApplyProfile,
                    m_switches.SelectionProfile));
            }
            catch (Exception)
            {
                WriteLine(strings.NotValidProfile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Apply the folder mapping if specified using the folder option.
        /// </summary>
        private void ApplyFolderMapping()
        {
            // Applies only when the folder mapping switch is present. The map reaches the options
            // only after ImportFromFile succeeds, and any failure aborts with CliException code 1
            // carrying the original exception.
            if (m_switches.IsFolderMapping)
            {
                DbTypeToFileNameMap map = new DbTypeToFileNameMap();
                try
                {
                    map.ImportFromFile(m_switches.FolderMappingFile);
                    WriteVerboseLine(String.Format(CultureInfo.InvariantCulture,
                        "Applied folder mapping file: {0}", m_switches.FolderMappingFile));

                    ScriptProject.Instance.Options.MapDbTypeToFileName = map;
                }
                catch (Exception e)
                {
                    throw new CliException(1,
                        "Failed to load folder mapping file.", e);
                }
            }
        }

        /// <summary>
        /// Returns current project name.
        /// </summary>
        private string GetProjectName()
        {
            string projectName = ScriptProject.Instance.ProjectName;

            // A project name of "*" is replaced by the project file's name, so "C:\p\nightly.xml"
            // gives "nightly.xml".
            if (projectName.Equals("*") && m_switches.ProjectFile != String.Empty)
                projectName = Path.GetFileName(m_switches.ProjectFile);

            return projectName;
        }

        /// <summary>
        /// Loads project from file; checks and fills project options.
        /// </summary>
        private bool LoadProject()
        {
            // Returns false after printing a reason, and throws CliException with code 5 for a
            // missing source control user or code 6 for ExcludeDependent without Exclude. Without
            // a project file the existing project state is kept and only the switches are applied
            // to it.
            string file = m_switches.ProjectFile;
            ConsoleInteraction inter = new ConsoleInteraction(this);

            if (!string.IsNullOrEmpty(file))
            {
                string str = string.Empty;
                try  // may be error in path or filename
                {
                    // FileInfo resolves a relative path against the current directory, so "p.xml"
                    // run from "C:\work" becomes "C:\work\p.xml"; a malformed path throws and is
                    // reported as a load failure.
                    file = (new FileInfo(file)).FullName;
                }
                catch (Exception e)
                {
                    str = string.Format(CultureInfo.InvariantCulture,
                        strings.CliCannotLoadProject, m_switches.ProjectFile, Environment.NewLine, e.Message);
                    WriteLine(str);
                    return false;
                }
                try
                {
                    // Only IOException and UnauthorizedAccessException become a false result; any
                    // other exception from loading leaves this method.
                    ScriptProject.Instance.LoadFromFile(file);
                }
                catch (IOException e)
                {
                    str = string.Format(CultureInfo.InvariantCulture,
                        strings.CliCannotLoadProject, m_switches.ProjectFile, Environment.NewLine, e.Message);
                    WriteLine(str);
                    return false;
                }
                catch (UnauthorizedAccessException e)
                {
                    str = string.Format(CultureInfo.InvariantCulture,
                        strings.CliCannotLoadProject, m_switches.ProjectFile, Environment.NewLine, e.Message);
                    WriteLine(str);
                    return false;
                }

                // Use of Source device integration
                if (m_switches.IsSourceControl)
                {
                    ISCConnectionInfo info = ScriptProject.Instance.Options.SourceControlConnection;
                    // A user must come from the SC user switch, the project file switch or the
                    // stored connection; otherwise the run stops with code 5.
                    if (!m_switches.IsScUser && !m_switches.IsProjectFile &&
                        string.IsNullOrEmpty(info.UserName))
                    {
                        throw new CliException(5,
                            CliStrings.SCUserNotSpecified);
                    }
                    ScriptProject.Instance.Options.IsWriteToScc = true;
                }

                // Cleared so that SetTagsHelperOptions and ConnectToServer build the output file
                // name anew instead of reusing the one stored in the project.
                ScriptProject.Instance.Options.OutputFile = string.Empty;

                str = string.Format(CultureInfo.InvariantCulture, strings.CliLoadProject,
                    GetProjectName());
                WriteVerboseLine(str);
                // Source control output goes ahead only over a native connection; otherwise a
                // message is printed and loading fails.
                if (ScriptProject.Instance.Options.IsWriteToScc &&
                    !ScriptProject.Instance.Options.SourceControlConnection.IsNative)
                {
                    WriteVerboseLine(CliStrings.MsscciNotSupported);
                    return false;
                }
            }

            // The model is created only after the project file has loaded, and its Interaction is
            // the ConsoleInteraction built over this processor.
            ScriptProject.Instance.InitModel();
            ScriptProject.Instance.Model.Interaction = inter;

            // Mode
            if (m_switches.IsMode)
            {
                SetProjectMode();
                string strMode = string.Format(CultureInfo.InvariantCulture, strings.CliScriptingMode,
                    GetCurrentModeTag(m_switches.Mode));
                WriteVerboseLine(strMode);
            }

            // Output type
            if (m_switches.IsOutputType)
            {
                // SetProjectOutputType runs before the package settings below, which depend on the
                // resulting OutputType.
                SetProjectOutputType();
                string strOutputType = string.Format(CultureInfo.InvariantCulture, strings.CliOutputType,
                    EnumHelper.GetAttributeOfType<CliDescriptionAttribute>(m_switches.OutputType).Description);
                WriteVerboseLine(strOutputType);
            }

            // Database compatibility level
            if (m_switches.IsDbCompatibilityLevel)
            {
                SetProjectDbCompatibilityLevel();
            }

            // Package outputs get a fixed set of options: no granularity, error scripting,
            // comments or header, a GO after every 100 rows, and compression, opening and running
            // turned off. Other outputs only take the encoding switch.
            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                    || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                ScriptProject.Instance.Options.Granularity = false;
                ScriptProject.Instance.Options.IncludeError = false;
                ScriptProject.Instance.Options.IncludeErrorData = false;
                ScriptProject.Instance.Options.IsComments = false;
                ScriptProject.Instance.Options.IsScriptHeader = false;
                ScriptProject.Instance.Options.IsCommentsPrint = false;
                ScriptProject.Instance.Options.IsGoAfterNumRow = true;
                ScriptProject.Instance.Options.RowAfterGo = 100;
                ScriptProject.Instance.Options.NetCompression = false;
                ScriptProject.Instance.Options.NetOpenInVs = false;
                ScriptProject.Instance.Options.NetOpenInVs2005 = false;
                ScriptProject.Instance.Options.NetRun = false;
            }
            else  // File encoding
            {
                SetOutputEncoding();
            }

            // These run after the fixed package settings, so switches such as NetRun or
            // open-in-IDE can turn those options back on.
            if (ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
            {
                SetNETExecutableOptions();
            }

            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp)
            {
                SetCSharpOptions();
            }

            // Separate result
            if (m_switches.IsSeparateResult)
            {
                // Applied after the package settings, so this switch can turn granularity on again
                // even for package output.
                ScriptProject.Instance.Options.Granularity = m_switches.SeparateResult;
            }

            // Create file for each database.
            if (m_switches.IsCreateFileForEachDatabase)
            {
                ScriptProject.Instance.Options.CreateSeparateFileForEachDatabase = m_switches.CreateFileForEachDatabase;
            }

            // Check and fill output folder.
            if (m_switches.IsOutputFolder)
            {
                // The folder switch value is stored before it is checked, and a missing folder
                // fails the load. Without the switch, only granular output requires the project's
                // folder to exist at this point.
                ScriptProject.Instance.Options.OutputDirectory = m_switches.OutputFolder;
                if (!Directory.Exists(m_switches.OutputFolder))  //not exists
                {
                    WriteLine(string.Format(CultureInfo.InvariantCulture,
                        strings.CliNotExistsOutputFolder, m_switches.OutputFolder));
                    return false;
                }
            }
            else  //option folder is not set
            {
                if (ScriptProject.Instance.Options.Granularity &&
                    !Directory.Exists(ScriptProject.Instance.Options.OutputDirectory))
                {
                    WriteLine(string.Format(CultureInfo.InvariantCulture,
                        strings.CliNotExistsOutputFolder,
                        ScriptProject.Instance.Options.OutputDirectory));
                    return false;
                }
            }

            // Filter mode
            if (m_switches.IsFilterMode)
            {
                // The filter mode switch turns on the model's command-line filter with the given
                // value.
                ScriptProject.Instance.Model.IsCliFilter = true;
                ScriptProject.Instance.Model.CliFilter = m_switches.FilterMode;
            }

            // Select all database objects flag if switch include or exclude is used.
            if (m_switches.IsInclude || m_switches.IsExclude)
                ScriptProject.Instance.Model.IsIncOrExcSwitch = true;

            // Exclude all objects that depends of excluded switches.
            if (m_switches.IsExcludeDependent)
                ScriptProject.Instance.Model.IsExcludeDependent = true;

            // SeparateResult is read straight from the switch, so this message follows the switch
            // value, not the final Granularity option.
            if (m_switches.SeparateResult)
            {	// Each script in a individual file
                WriteVerboseLine(strings.CliScrInIndividual);

                WriteVerboseLine(string.Format(CultureInfo.InvariantCulture,
                    strings.CliOutputFolder, ScriptProject.Instance.Options.OutputDirectory));
            }

            // Redundant swiches warning
            if (m_switches.IsProjectFile || m_switches.IsOutputType)
            {
                // The remaining checks only print warnings about overlapping selection switches,
                // except ExcludeDependent without Exclude, which aborts with code 6 and names that
                // code in its message.
                if (m_switches.IsSelectionProfile && !m_switches.IsInclude && !m_switches.IsExclude)
                    WriteVerboseLine(strings.CliIncludesWarning1);
            }

            // If ExcludeDependent used without Exclude switch
            if (m_switches.IsExcludeDependent && !m_switches.IsExclude)
                throw new CliException(6,
                    strings.CliExcludesWarning + Environment.NewLine + "SelsaRen Script return error code is " +
                6.ToString());

            // Redundant swiches warning
            if (m_switches.IsProjectFile || m_switches.IsOutputType || m_switches.IsSelectionProfile)
            {
                if (m_switches.IsInclude && !m_switches.IsExclude)
                    WriteVerboseLine(strings.CliIncludesWarning2);
            }

            // Redundant swiches warning
            if (m_switches.IsProjectFile || m_switches.IsOutputType || m_switches.IsSelectionProfile || m_switches.IsInclude)
            {
                if (m_switches.IsExclude)
                    WriteVerboseLine(strings.CliIncludesWarning3);
            }

            return true;
        }

        /// <summary>
        /// Maps the mode switch to display text for the verbose log; an unlisted value gives an
        /// empty string.
        /// </summary>
        private string GetCurrentModeTag(CLIMode mode)
        {
            string modeTag = string.Empty;
            switch (mode)
            {
                case CLIMode.structure:
                    modeTag = "Structure";
                    break;
                case CLIMode.data:
                    modeTag = "Data";
                    break;
                case CLIMode.both:
                    modeTag = "Structure and data";
                    break;
            }

            return modeTag;
        }

        /// <summary>
        /// Sets the project database compatibility mode.
        /// </summary>
        private void SetProjectDbCompatibilityLevel()
        {
            // CliDbCompatibilityMode supplies both the display text and the option value for the
            // chosen level.
            string compabilityModeString = CliDbCompatibilityMode.GetString(m_switches.DbCompatibilityLevel);

            ScriptProject.Instance.Options.DatabaseCompatibilityMode = CliDbCompatibilityMode.GetValue(m_switches.DbCompatibilityLevel);

            string dbCompatibilityLevelSwitchMessage = string.Format(CultureInfo.InvariantCulture,
                SelsaRen.Script.Properties.CliStrings.DbCompatibilityLevel,
                compabilityModeString);

            WriteVerboseLine(dbCompatibilityLevelSwitchMessage);
        }

        /// <summary>
        /// Sets the project C#-specific SQLPackage options.
        /// </summary>
        private void SetCSharpOptions()
        {
            // Options for C# package - Visual Studio for opening *.sln
            if (m_switches.IsVisualStudioVersion)
                switch (m_switches.VisualStudioVersion)
                {
                    // Each version value sets the solution format by its year string; any other
                    // value leaves the format unchanged.
                    case CLIVisualStudioVersion.VS2005:
                        OutputProjectFileFormat.SetVSVersion("2005");
                        break;
                    case CLIVisualStudioVersion.VS2008:
                        OutputProjectFileFormat.SetVSVersion("2008");
                        break;
                    case CLIVisualStudioVersion.VS2010:
                        OutputProjectFileFormat.SetVSVersion("2010");
                        break;
                    case CLIVisualStudioVersion.VS2012:
                        OutputProjectFileFormat.SetVSVersion("2012");
                        break;
                    case CLIVisualStudioVersion.VS2013:
                        OutputProjectFileFormat.SetVSVersion("2013");
                        break;
                    case CLIVisualStudioVersion.VS2015:
                        OutputProjectFileFormat.SetVSVersion("2015");
                        break;
                    case CLIVisualStudioVersion.VS2017:
                        OutputProjectFileFormat.SetVSVersion("2017");
                        break;
                    case CLIVisualStudioVersion.VS2019:
                        OutputProjectFileFormat.SetVSVersion("2019");
                        break;
                }
            // Opening in the IDE changes only when its switch is applied; LoadProject has already
            // reset it to false for package output.
            if (m_switches.IsOpenInVisualStudio)
                ScriptProject.Instance.Options.NetOpenInVs = m_switches.OpenInVisualStudio;
        }

        /// <summary>
        /// Sets the project NET executable-specific SQLPackage options.
        /// </summary>
        private void SetNETExecutableOptions()
        {
            // Each option is copied only when its switch is applied and otherwise keeps the
            // project or application value; NetRun was reset to false by LoadProject just before.
            if (m_switches.IsNetRun)
            {
                ScriptProject.Instance.Options.NetRun = m_switches.NetRun;
            }

            // Manifest file
            if (m_switches.IsCreateManifestFile)
            {
                ApplicationOptions.Instance.PackageCopyManifestFile = m_switches.CreateManifestFile;
            }

            // Database credentials file
            if (m_switches.IsCreateDatFile)
            {
                ApplicationOptions.Instance.PackageCopyDatFile = m_switches.CreateDatFile;
            }

            // Change scripts
            if (m_switches.IsCreateComFile)
            {
                ApplicationOptions.Instance.PackageCopyComFile = m_switches.CreateComFile;
            }
        }

        /// <summary>
        /// Sets the file encoding option.
        /// </summary>
        private void SetOutputEncoding()
        {
            if (m_switches.IsEncoding)
            {
                // The label starts as "Unicode"; an encoding value outside the four cases leaves
                // FilesEncoding as it was.
                string encodingType = "Unicode";

                switch (m_switches.Encoding)
                {
                    case CLIEncoding.ascii:
                        ScriptProject.Instance.Options.FilesEncoding = Encoding.ASCII;
                        encodingType = "ASCII";
                        break;
                    case CLIEncoding.unicode:
                        ScriptProject.Instance.Options.FilesEncoding = Encoding.Unicode;
                        encodingType = "Unicode";
                        break;
                    case CLIEncoding.utf7:
                        ScriptProject.Instance.Options.FilesEncoding = Encoding.UTF7;
                        encodingType = "UTF7";
                        break;
                    case CLIEncoding.utf8:
                        ScriptProject.Instance.Options.FilesEncoding = Encoding.UTF8;
                        encodingType = "UTF8";
                        break;
                }

                string encodingSwitchMessage = string.Format(CultureInfo.InvariantCulture,
                    SelsaRen.Script.Properties.CliStrings.FileEncoding,
                    encodingType);

                WriteVerboseLine(encodingSwitchMessage);
            }
        }

        /// <summary>
        /// Sets the project output type.
        /// </summary>
        private void SetProjectOutputType()
        {
            // Output type
            if (m_switches.OutputType == CLIOutputType.sql_script)
                ScriptProject.Instance.Options.OutputType = OutputType.TSQL;
            else if (m_switches.OutputType == CLIOutputType.csharp)
                ScriptProject.Instance.Options.OutputType = OutputType.CSharp;
            else if (m_switches.OutputType == CLIOutputType.exe_installer)
                ScriptProject.Instance.Options.OutputType = OutputType.NETExecutable;
        }

        /// <summary>
        /// Sets the project scripting mode.
        /// </summary>
        private void SetProjectMode()
        {
            // Values other than the three listed leave Mode unchanged.
            if (m_switches.Mode == CLIMode.structure)
                ScriptProject.Instance.Options.Mode = Mode.Structure;
            else if (m_switches.Mode == CLIMode.data)
                ScriptProject.Instance.Options.Mode = Mode.Data;
            else if (m_switches.Mode == CLIMode.both)
                ScriptProject.Instance.Options.Mode = Mode.Both;
        }
    }
}
