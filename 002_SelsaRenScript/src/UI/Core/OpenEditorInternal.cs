using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;

using SelsaRen.Common.Application;
using SelsaRen.Common.Application.SelsaRenComponents;
using SelsaRen.Common.Db;
using SelsaRen.Common.Editor;
using SelsaRen.Common.Enums;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Parser;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Common.UI.Classes.Options;
using SelsaRen.Common.UI.CommandLine;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.UI.Core
{
    /// <summary>
    /// All state is static and shared. Each built-in viewer call overwrites ScriptText and
    /// IsScriptExecuted, so callers must read them right after the call returns, before another
    /// script is opened.
    /// </summary>
    public class OpenEditorInternal
    {
        /// <summary>
        /// 3145728 bytes is 3 × 1024 × 1024.
        /// </summary>
        private const int MAXEDITORFILESIZE = 3145728;
        private static Icon s_logotypeIcon = null;
        /// <summary>
        /// Set only by the overload taking isCheckSyntax and never reset, so the last value carries
        /// over to later calls.
        /// </summary>
        private static bool s_isCheckSyntax = true;
        private static string s_scriptText = string.Empty;
        private static bool s_isScriptExecuted = false;
        private static string s_preProcessingScript = string.Empty;
        private static string s_postProcessingScript = string.Empty;
        private static string s_preProcessingFile   = string.Empty;
        private static string s_postProcessingFile  = string.Empty;
        /// <summary>
        /// Defaults to UTF-16 little-endian.
        /// </summary>
        private static Encoding s_encoding = System.Text.Encoding.Unicode;
        
        /// <summary>
        /// Current script text
        /// </summary>
        public static string ScriptText
        {
            set { s_scriptText = value; }
            get { return s_scriptText; }
        }

        /// <summary>
        /// Is script executed on editor's close
        /// </summary>
        public static bool IsScriptExecuted 
        {
            get { return s_isScriptExecuted; }
        }

        /// <summary>
        /// Logo icon
        /// </summary>
        public static Icon LogotypeIcon
        {
            set
            {
                s_logotypeIcon = value;
            }
        }

        /// <summary>
        /// Pre-processing script
        /// </summary>
        public static string PreProcessingScript
        {
            get { return s_preProcessingScript; }
            set 
            { 
                s_preProcessingScript = value;
            }
        }

        /// <summary>
        /// Post-processing script
        /// </summary>
        public static string PostProcessingScript
        {
            get { return s_postProcessingScript; }
            set
            {
                s_postProcessingScript = value;
            }
        }

        /// <summary>
        /// Pre-processing script file
        /// </summary>
        public static string PreProcessingFile
        {
            get {
                 return s_preProcessingFile; 
            }
            set 
            {
                s_preProcessingFile = value;
            }
        }

        /// <summary>
        /// Post-processing script file
        /// </summary>
        public static string PostProcessingFile
        {
            get
            {
                return s_postProcessingFile;
            }
            set
            {
                s_postProcessingFile = value;
            }
        }

        /// <summary>
        /// Script encoding
        /// </summary>
        public static Encoding Encoding
        {
            set
            {
                s_encoding = value;
            }
            get
            {
                return s_encoding;
            }
        }

        /// <summary>
        /// Opens script in editor
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="scriptPath">Script path</param>
        /// <param name="et">Editor type</param>
        /// <param name="noExecute">No execute flag</param>
        /// <param name="caption">Custom title</param>
        public static void OpenScript(IDatabaseInfo databaseInfo, string scriptPath,
                                        EditorType et, bool noExecute, string caption, System.Drawing.Icon logoIcon)
        {
            // The icon is kept in static state before delegating, so it outlives this call.
            LogotypeIcon = logoIcon;
            OpenScript(databaseInfo, scriptPath, et, noExecute, caption);
        }

        /// <summary>
        /// Opens script in editor
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="scriptPath">Script path</param>
        /// <param name="et">Editor type</param>
        /// <param name="noExecute">No execute flag</param>
        /// <param name="caption">Custom title</param>
        public static void OpenScript(IDatabaseInfo databaseInfo, string scriptPath,
                                        EditorType et, bool noExecute, string caption, System.Drawing.Icon logoIcon,
                                        bool isCheckSyntax)
        {
            LogotypeIcon = logoIcon;
            s_isCheckSyntax = isCheckSyntax;
            OpenScript(databaseInfo, scriptPath, et, noExecute, caption);
        }

        /// <summary>
        /// Opens script in editor
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="scriptPath">Script path</param>
        /// <param name="et">Editor type</param>
        /// <param name="noExecute">No execute flag</param>
        /// <param name="caption">Custom title</param>
        public static void OpenScript(IDatabaseInfo databaseInfo, string scriptPath,
                                        EditorType et, bool noExecute, string caption)
        {
            // Only AEC shows the built-in viewer. Every other EditorType launches Management
            // Studio.
            if (et == EditorType.AEC)
            {
                OpenApexEditor(databaseInfo, scriptPath, noExecute, caption, et);
            }
            else
                OpenManagementStudio(databaseInfo, scriptPath);
        }

        /// <summary>
        /// Opens SelsaRen Editor
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="fileName">Script's path</param>
        /// <param name="noExecute">No execute flag</param>
        /// <param name="caption">Custom title</param>
        /// <param name="type">Editor's type</param>
        public static void OpenApexEditor(IDatabaseInfo databaseInfo, string fileName,
                                        bool noExecute, string caption, EditorType type)
        {
            // OpenText reads as UTF-8 unless a byte-order mark says otherwise, and the Encoding
            // property is not applied here. The whole file is held in memory.
            string scriptText;
            using (StreamReader reader = (new FileInfo(fileName)).OpenText())
                scriptText = reader.ReadToEnd();
            using (ScriptShower shower = new ScriptShower(scriptText, null, false, null, true, true))
            {
                shower.Text = caption;
                shower.ShowIcon = false;
                
                // Modal, so the results below are read only after the window closes.
                shower.ShowDialog();

                s_scriptText = shower.ScriptText;
                s_isScriptExecuted = shower.IsScriptExecuted;
            }
        }

        /// <summary>
        /// Opens SelsaRen Editor
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="fileName">Script's path</param>
        /// <param name="noExecute">No execute flag</param>
        /// <param name="caption">Custom title</param>
        /// <param name="type">Editor's type</param>
        public static void OpenApexEditor(IDatabaseInfo databaseInfo, string fileName,
                                        bool noExecute, string caption, EditorType type, bool checkSyntax,
                                        bool isMemoryMode, System.Drawing.Point[] positions, bool readOnly)
        {
            // CheckFileSize always returns true, so this never returns early.
            if(!CheckFileSize(fileName, type))
                return;

            // Shows s_scriptText rather than the file at fileName, so ScriptText must be set
            // before the call. databaseInfo must be non-null because ToString is called on it.
            using (ScriptShower shower = new ScriptShower(databaseInfo.ToString(), null, false, null, true, true))
            {
                shower.ScriptText = s_scriptText;
                shower.ReadOnly = readOnly;
                shower.Text = caption;
                shower.ShowIcon = false;
                // Owned by the main form so the dialog stays above it.
                shower.ShowDialog(MainForm.Instance);

                s_scriptText = shower.ScriptText;
                s_isScriptExecuted = shower.IsScriptExecuted;
            }
        }


        /// <summary>
        /// Open script in Query Analyzer
        /// </summary>
        /// <param name="databaseInfo">Database info</param>
        /// <param name="scriptPath">Script path</param>
        public static void OpenQueryAnalyzer(IDatabaseInfo databaseInfo,
                                                string scriptPath)
        {
            // Search order: a relative "isqlw.exe" in the current directory, then Program Files
            // under the first non-empty of SystemDrive, WinDir or SystemRoot. A match on PATH
            // below overrides all of these.
            string path = "isqlw.exe";
            if (!File.Exists(path))
            {
                string systemDrive = Environment.GetEnvironmentVariable("SystemDrive");
                if (systemDrive.Length > 0)
                {
                    path = systemDrive + "\\Program Files\\Microsoft SQL Server\\80\\Tools\\Binn\\isqlw.exe";
                }
                else
                {
                    systemDrive = Environment.GetEnvironmentVariable("WinDir");
                    if (systemDrive.Length > 0)
                    {
                        // From WinDir "C:\Windows", "C:\Windows\..\Program Files\..." resolves to
                        // "C:\Program Files\...".
                        path = systemDrive + "\\..\\Program Files\\Microsoft SQL Server\\80\\Tools\\Binn\\isqlw.exe";
                    }
                    else
                    {
                        systemDrive = Environment.GetEnvironmentVariable("SystemRoot");
                        if (systemDrive.Length > 0)
                        {
                            path = systemDrive + "\\..\\Program Files\\Microsoft SQL Server\\80\\Tools\\Binn\\isqlw.exe";
                        }
                    }
                }
            }

            string mssqpath = string.Empty;
            string pathVar = Environment.GetEnvironmentVariables()["Path"] as string;
            if (pathVar != null)
                foreach (string s in pathVar.Split(new char[] { ';' }))
                    if (File.Exists(s + "\\isqlw.exe"))
                    {
                        // Stops at the first PATH directory holding isqlw.exe.
                        mssqpath = s + "\\isqlw.exe";
                        break;
                    }

            if (mssqpath != string.Empty)
                path = mssqpath;

            if (System.IO.File.Exists(path))
            {
                // Quoted so spaces under Program Files keep the path as one executable name.
                path = "\"" + path + "\"";
                
                StringBuilder strExec = new StringBuilder();
                // Server and database go in square brackets. For example, server SRV1 and database
                // Sales give " -S [SRV1] -d [Sales] ".
                strExec.AppendFormat(" -S [{0}] -d [{1}] ", 
                    databaseInfo.ServerName, databaseInfo.DatabaseName);

                // A trusted connection sends -E and leaves out login and password.
                if(databaseInfo.TrustedConnection)
                    strExec.AppendFormat("-E -f \"{0}\"", scriptPath);
                else
                    strExec.AppendFormat("-U {0} -P {1} -f \"{2}\"",
                        databaseInfo.Login, databaseInfo.Password, scriptPath);

                System.Diagnostics.Process.Start(path, strExec.ToString());
            }
            else
            {
                string msg = "Query Analizer executable file (isqlw.exe) is not found in the standard paths";
                MetroMessage.Info(MainForm.Instance, msg);
            }
        }

        /// <summary>
        /// Open Script with Microsoft SQL Server Management Studio
        /// </summary>
        /// <param name="databaseInfo">Database connecvtion</param>
        /// <param name="scriptPath">Script path</param>
        public static void OpenManagementStudio(IDatabaseInfo databaseInfo,
                                               string scriptPath)
        {
            // The bare name is first handed to Process.Start, which uses shell execution by
            // default on .NET Framework and can resolve it through PATH or the registered
            // application paths.
            string path = "ssms.exe";
            StringBuilder strExec = new StringBuilder();

            // Example: server SRV1, database Sales, trusted connection and script C:\s.sql give `
            // -S "SRV1" -d "Sales" -E "C:\s.sql"`.
            strExec.AppendFormat(" -S \"{0}\" -d \"{1}\" ",
                databaseInfo.ServerName, databaseInfo.DatabaseName);

            if (databaseInfo.TrustedConnection)
                strExec.Append("-E");
            else
            {
                // -P is left out when the password is empty, so only the login is passed.
                if(StrUtilsEx.HasLength(databaseInfo.Password))
                    strExec.AppendFormat("-U \"{0}\" -P \"{1}\"",
                        databaseInfo.Login, databaseInfo.Password);
                else
                    strExec.AppendFormat("-U \"{0}\"",
                        databaseInfo.Login);
            }
                
            strExec.AppendFormat(" \"{0}\"", scriptPath);

            try
            {
                System.Diagnostics.Process.Start("\"" + path + "\"", strExec.ToString());
            }
            catch (Exception)
            {
                // Reached on any launch failure. Each PATH directory is checked for sqlwb.exe,
                // then ssms.exe.
                string mssqpath = string.Empty;
                string pathVar = Environment.GetEnvironmentVariables()["Path"] as string;
                if (pathVar != null)
                    foreach (string s in pathVar.Split(new char[] { ';' }))
                        foreach (string file in new string[]{"sqlwb.exe", "ssms.exe"})
                        {
                            if (File.Exists(s + "\\" + file))
                            {
                                mssqpath = s + "\\" + file;
                                break;
                            }
                        }
                       
                if (mssqpath != string.Empty)
                    path = mssqpath;

                if (System.IO.File.Exists(path))
                {
                    path = "\"" + path + "\"";
                    // Not inside a try block, so a failure here reaches the caller.
                    System.Diagnostics.Process.Start(path, strExec.ToString());
                }
                else
                {
                    string msg = "Microsoft SQL Server Management Studio 17 executable file (ssms.exe) is not found in the standard paths";
                    MetroMessage.Info(MainForm.Instance, msg);
                }
            }
        }
        /// <summary>
        /// Checks if executable file for Microsoft SQL Server Management Studio is found.
        /// </summary>
        /// <param name="askToContinue">Should the user be asked if he's sure 
        /// he wants to continue if exe is not found</param>
        /// <param name="version">Management Studio version shown in the message</param>
        /// <returns>false if user chooses not to continue; false if exe does not exist and 
        /// askToContinue is set to false;true otherwise.</returns>
        public static bool CheckManagementStudio(bool askToContinue, string version)
        {
            string msg = "Microsoft SQL Server Management Studio " + version +
                " executable file (Ssms.exe) is not found in the standard paths.";
            // Only PATH directories are searched.
            if (!CheckExe("Ssms.exe"))
            {
                if (askToContinue)
                {
                    // Answering Yes returns true although the executable is missing, which lets
                    // the options be saved.
                    return (MetroMessage.Question(MainForm.Instance, msg + " Do you want to save options with selected editor settings?", MessageBoxButtons.YesNo) == DialogResult.Yes);
                }
                else
                {
                    MetroMessage.Info(MainForm.Instance, msg);
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Checkes if executable file for Query Analizer is found.
        /// </summary>
        /// <param name="askToContinue">Should the user be asked if he's sure 
        /// he wants to continue if exe is not found</param>
        /// <returns>false if user chooses not to continue; false if exe does not exist and 
        /// askToContinue is set to false;true otherwise.</returns>
        public static bool CheckQueryAnalizer(bool askToContinue)
        {
            string msg = "Query Analizer executable file (isqlw.exe) is not found in the standard paths";
            if (!CheckExe("isqlw.exe"))
            {
                if (askToContinue)
                {
                    return (MetroMessage.Question(MainForm.Instance, msg + " Do you want to save options with selected editor settings?", MessageBoxButtons.YesNo) == DialogResult.Yes);
                }
                else
                {
                    MetroMessage.Info(MainForm.Instance, msg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checkes if given executable file (for some other editor) is found.
        /// </summary>
        /// <param name="exeName">file name of exe file</param>
        /// <param name="askToContinue">Should the user be asked if he's sure 
        /// he wants to continue if exe is not found</param>
        /// <returns>false if user chooses not to continue; false if exe does not exist and 
        /// askToContinue is set to false;true otherwise.</returns>
        public static bool CheckOtherEditor(string exeName, bool askToContinue)
        {
            // exeName must be a bare file name, because it is appended to each PATH directory.
            string msg = string.Format("Executable file ({0}) is not found.", exeName);
            if (!CheckExe(exeName))
            {
                if (askToContinue)
                {
                    return (MetroMessage.Question(MainForm.Instance, msg + " Do you want to save options with selected editor settings?", MessageBoxButtons.YesNo) == DialogResult.Yes);
                }
                else
                {
                    MetroMessage.Info(MainForm.Instance, msg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if given exe is found
        /// </summary>
        /// <param name="exeName">Exectuable name</param>
        /// <returns>true if exe is found; false otherwise.</returns>
        public static bool CheckExe(string exeName)
        {
            // Entries are tested as given. An empty entry from ";;" yields "\name", which tests
            // the root of the current drive.
            string pathVar = Environment.GetEnvironmentVariables()["Path"] as string;
            if (pathVar != null)
                foreach (string s in pathVar.Split(new char[] { ';' }))
                    if (File.Exists(s + "\\" + exeName))
                        return true;

            return false;
        }

        /// <summary>
        /// Check if file size is proper
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="type">Proper editor for file size</param>
        /// <returns></returns>
        private static bool CheckFileSize(string fileName, EditorType type)
        {
            //we never need a limitation
            return true;
        }
    }
}
