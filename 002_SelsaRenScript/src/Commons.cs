using System;
using SelsaRen.Common;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using System.Text;
using System.Data.SqlClient;
using SelsaRen.Common.Shared;
using SelsaRen.Common.Logging;
using SelsaRen.Script.UI;
using SelsaRen.Common.Licensing;
using SelsaRen.Common.Ui.Forms;
using SelsaRen.CommonUI.Shared;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Actions;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Scripting.Engine;
using SelsaRen.Common.Scripting.Types;
using SelsaRen.Common.Scripting.Diagram;
using SelsaRen.Common.UI.SummaryTable;
using SelsaRen.Common.Services.Database.Scripting;

namespace SelsaRen.Script
{
    #region common objects

    /// <summary>
    /// Static helpers shared by the console, standalone and add-in builds; all state here is
    /// process-wide and unsynchronized.
    /// </summary>
    public static class Commons
    {
        #region Declaration

        public enum ApplicationKind
        {
            CLI,              //console application
            Standalone,       //stand alone GUI
            Addin             //add-in
        }


        /// <summary>
        /// Created without a connection string and never opened here; commands built from it fail
        /// until something else opens it.
        /// </summary>
        private static SqlConnection connectionmaster = new SqlConnection();


        // Used for Console version of -Log option
        public static string Message = "";

        /// <summary>
        /// Bare file name, resolved under MyDocumentsPath by ProjectFileName.
        /// </summary>
        private static string m_ProjectFileName = @"ScriptAdventureWorks2018.axsc";

        private static string m_ScriptHeader = "ScriptHeader.sql";
        private static string m_ScriptObjectHeader = "ObjectHeader.sql";

        public const string COMPANY_NAME = "SelsaRen";
        public const string PRODUCT_PAGE = "https://www.vendor.example/sql_tools_script.aspx";
        public const string LOGS_RECIPIENT = "bugs@vendor.example";
        public const string CONTACT_US = "http://www.vendor.example/comp_contact.aspx";
        public const string SUPPORT_CENTER = "http://www.vendor.example/support/";
        public const string HELP_URL = "https://knowledgebase.vendor.example/script-knowledgebase-table-contents/";
        

        //used to check for selsaren prereqs
        internal const string LinkToRequirements = "http://www.vendor.example/requirements.asp";

        private static bool m_advancedOptionsExpanded = false;
        internal static bool AdvancedOptionsExpanded
        {
            get { return m_advancedOptionsExpanded; }
            set { m_advancedOptionsExpanded = value; }
        }

        private static bool s_inCw = false;

        internal static bool InComparisonWizard
        {
            get { return s_inCw; }
            set { s_inCw = value; } 
        }

        #endregion Declaration

        #region Project Properties

        /// <summary>
        /// Returns the current project
        /// </summary>
        public static ScriptCore CurrentProject
        {
            // Reads through to ScriptCore.StructureProject, so a project assigned there directly
            // is also returned here.
            get
            {
                return ScriptCore.StructureProject;
            }
            set
            {
                // The handler is attached to the newly assigned project, so assigning null throws
                // after the static is already set to null.
                ScriptCore.StructureProject = value;
                // Each assignment adds another subscription, and the same project assigned twice
                // gets the handler twice. Multicast invocation returns the last handler's result,
                // and since they are all the same method the name is unchanged.
                ScriptCore.StructureProject.OnGetQualifiedName += GetQualifiedName;
            }
        }

        /// <summary>
        /// Returns documents data path
        /// </summary>
        public static string MyDocumentsPath
        {
            get
            {
                return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), @"SelsaRen\SelsaRen Script");
            }
        }

        /// <summary>
        /// Returns export folder path
        /// </summary>
        public static string MyDocumentsExportPath
        {
            get
            {
                // If the folder cannot be created, the working directory is returned instead, so
                // callers may get a path outside the documents tree.
                var path = System.IO.Path.Combine(MyDocumentsPath, "Export");
                if (!System.IO.Directory.Exists(path))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    catch
                    {
                        // Any creation failure (access, bad path, I/O) falls back here silently.
                        // The next call retries the creation.
                        return Environment.CurrentDirectory;
                    }
                }
                return path;
            }
        }


        /// <summary>
        /// Returns local data path
        /// </summary>
        public static string LocalAppDataPath
        {
            get
            {
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"SelsaRen\SelsaRen Script");
            }
        }

        /// <summary>
        /// Returns local logs folder path
        /// </summary>
        public static string LocalAppLogDirectory
        {
            get
            {
                // Unlike the export path, a creation failure here propagates to the caller.
                string folder = System.IO.Path.Combine(LocalAppDataPath, "Log");
                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }
                return folder;
            }
        }


        ///<summary>
        /// Returns local temp path
        ///</summary>
        public static string LocalAppDataTempPath
        {
            get
            {
                return System.IO.Path.Combine(LocalAppDataPath, @"temp");
            }
        }

        /// <summary>
        /// Returns path to options
        /// </summary>
        public static string OptionsFilename
        {
            get
            {
                return System.IO.Path.Combine(LocalAppDataPath, @"Options.xml");
            }
        }

        /// <summary>
        /// Returns path to *.axsc file for loading specific project
        /// </summary>
        public static string ProjectFileName
        {
            get
            {
                return System.IO.Path.Combine(MyDocumentsPath, m_ProjectFileName);
            }
        }

        /// <summary>
        /// Returns local path to script header 
        /// </summary>
        public static string ScriptHeader
        {
            get
            {
                return System.IO.Path.Combine(LocalAppDataPath, m_ScriptHeader);
            }
        }

        /// <summary>
        /// Returns local path to script object header 
        /// </summary>
        public static string ScriptObjectHeader
        {
            get
            {
                return System.IO.Path.Combine(LocalAppDataPath, m_ScriptObjectHeader);
            }
        }

        private static string m_PrePath = "Pre-processingScript.sql";

        /// <summary>
        /// Returns local path to pre processing script
        /// </summary>
        public static string PrePathOutputFile
        {
            get
            {
                return System.IO.Path.Combine(Commons.MyDocumentsPath, m_PrePath);
            }
        }

        private static string m_defaultConsoleLoggingOutputFileName = "Output.txt";
        /// <summary>
        /// Returns local path to default file name for Console -Log option
        /// </summary>
        public static string DefaultConsoleLoggingOutputFile
        {
            get
            {
                // Reading this property creates the Log folder as a side effect.
                return System.IO.Path.Combine(LocalAppLogDirectory, m_defaultConsoleLoggingOutputFileName);
            }
        }


        /// <summary>
        /// Returns current temporarily project
        /// </summary>
        public static ScriptCore TemporaryProject
        {
            get
            {              
                return ScriptCore.TempProject;
            }
        }
        #endregion Project Properties

        #region Project Methods

        private static SqlConnection Connection
        {
            get
            {
               return connectionmaster;
            }
        }

        /// <summary>
        /// Creates and returns a Command object for the supplied SQL statement
        /// </summary>
        /// <param name="sql">The SQL statement text</param>
        /// <returns>A Command object</returns>
        private static SqlCommand Command(string sql)
        {
            SqlCommand command = Connection.CreateCommand();
            // Two hours, in seconds. Long-running scripting queries must not hit the default
            // 30-second timeout.
            command.CommandTimeout = 7200;
            command.CommandText = sql;
            command.CommandType = System.Data.CommandType.Text;
            return command;
        }

        /// <summary>
        /// Executes a SQL statement that returns a scalar value
        /// </summary>
        /// <param name="sql">A SQL statement</param>
        /// <returns>The first column of the first row in the result set, or a null reference if the result set is empty</returns>
        public static object ExecuteScalar(string sql)
        {
            // Needs Connection to be open; the command is not disposed after use.
            return Command(sql).ExecuteScalar();
        }

        
        /// <summary>
        /// Determines whether the specified name contains a space
        /// </summary>
        /// <param name="name">The object name</param>
        /// <returns>True if the object name contains a space, else false</returns>
        private static bool IllegalName(string name)
        {
            // Only spaces trigger bracketing; other characters that would need quoting in T-SQL
            // pass through unchanged.
            return name != null && name.Contains(" ");
        }


        /// <summary>
        /// Returns qualified name of the specified object
        /// </summary>
        /// <param name="owner">The object owner</param>
        /// <param name="name">The object name</param>
        /// <returns>The object name without owner if the owner is empty or dbo; else the owner qualified object name</returns>
        /// <remarks>This method shortens quantity of the code written and increases code readability</remarks>
        public static string GetQualifiedName(string owner, string name)
        {
            // Built even when it is discarded for an empty or dbo owner.
            string append = (IllegalName(owner) ? "[" + owner + "]" : owner) + ".";
            
            // The dbo test ignores case, so "DBO.Orders" and "dbo.Orders" both shorten to
            // "Orders". For owner "my schema" and name "order lines" the result is "[my
            // schema].[order lines]".
            return (string.IsNullOrEmpty(owner) || string.Equals(owner, "dbo", StringComparison.InvariantCultureIgnoreCase) ? 
                string.Empty : append) + (IllegalName(name) ? "[" + name + "]" : name);
        }

        public static string EncloseInBrackets(string text)
        {
            // No escaping: a closing bracket inside text ends the identifier early.
            return "[" + text + "]";
        }
        public static string EncloseInQuotes(string text)
        {
            return "\"" + text + "\"";
        }

        /// <summary>
        /// When false, prerequisite messages go to the console instead of a dialog.
        /// </summary>
        public static bool IsGUIMode = true;

        /// <summary>
        /// This method safely deletes a directory path and does not care for 
        /// readonly, hidden, or system files
        /// </summary>
        /// <param name="folder"></param>
        public static void SafeDeleteDir(string folder)
        {
            try
            {
                // Read-only files are cleared one by one first, because Directory.Delete with
                // recursion fails on them.
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(folder);
                System.IO.FileInfo[] fia = di.GetFiles("*", System.IO.SearchOption.AllDirectories);
                foreach (System.IO.FileInfo fi in fia)
                {
                    try
                    {
                        fi.IsReadOnly = false;
                        fi.Delete();
                    }
                    catch (Exception e)
                    {
                        // Rethrowing here resets the stack trace, and the outer catch swallows it
                        // anyway, so one undeletable file stops the whole deletion silently.
                        throw e;
                    }
                }
                // Removes the now-empty subdirectories and the root. Directories with a read-only
                // attribute can still make this throw, and that is swallowed too.
                System.IO.Directory.Delete(folder, true);
            }


            catch
            {
                // Suppress!!! Message to user is useless at this point.
            }
        }

        /// <summary>
        /// Checks for any software pre-requisites 
        /// </summary>

        public static bool CheckPreReqs(bool checkADO, bool checkWHS)
        {
            int missingCount = 0;
            bool CheckPreqsPassed = true;

            StringBuilder missingPreReqNames = new StringBuilder();

            // checkADO is accepted but not consulted; only the scripting-runtime check exists.
            if (checkWHS)
            {
                if (MissingMSScriptRuntime())
                {
                    missingCount++;

                    missingPreReqNames.Append("MISSING PRE-REQUISITE ");
                    missingPreReqNames.Append(missingCount);
                    missingPreReqNames.Append(": Attempting to use Microsoft Script Runtime (scrrun.dll) Component.  Microsoft Windows Script is a required prerequisite of this product\n");
                    missingPreReqNames.Append("To download this software see http://msdn.microsoft.com/library/default.asp?url=/downloads/list/webdev.asp \n\n");

                    CheckPreqsPassed = false;
                }
            }


            // If the prereqs are not met, then generate some text with instructions about what is missing
            if (!CheckPreqsPassed)
            {
                // The Inserts run in reverse order, each at position 0, so the final text reads
                // "There are 1 pre-requisite(s) for <product> missing on this computer" followed
                // by the details.
                missingPreReqNames.Insert(0, " missing on this computer\n\n");
                missingPreReqNames.Insert(0, Application.ProductName);
                missingPreReqNames.Insert(0, " pre-requisite(s) for ");
                missingPreReqNames.Insert(0, missingCount);
                missingPreReqNames.Insert(0, "There are ");
                missingPreReqNames.AppendFormat("More information on SelsaRen software Pre-requisites can be found on the Download section of vendor.example see {0}.", LinkToRequirements);
                Message = missingPreReqNames.ToString();
            }
            return CheckPreqsPassed;
        }

        /// <summary>
        /// Wrapper for CheckPreReqs method with message display
        /// </summary>
        public static bool CheckPreReqsMessage(bool checkADO, bool checkWHS)
        {
            bool CheckPreqsPassed = CheckPreReqs(checkADO, checkWHS);
            if (!CheckPreqsPassed)
            {
                // In GUI mode the message is shown in a dialog; otherwise it is written to the
                // console. Both paths return false.
                if (IsGUIMode)
                {
                    MetroMessage.Warning(null, Message, MessageBoxButtons.OK);
                    return CheckPreqsPassed;
                }
                else
                    SelsaRen.Common.Misc.Console.WriteLine(Message);
            }

            return CheckPreqsPassed;
        }

        //function to check for Microsoft Windows Script
        private static bool MissingMSScriptRuntime()
        {

            // Null when the ProgID is not registered, which counts as missing.
            Type oFileSys = Type.GetTypeFromProgID("Scripting.FileSystemObject");
            if (oFileSys != null)
            {
                try
                {
                    //need this code
                    object oInstance = Activator.CreateInstance(oFileSys);
                    oFileSys.InvokeMember("GetTempName",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, oInstance, null);
                    return false;
                }
                catch
                {
                }
            }
            return true;
        }

        #endregion Project Methods

        #region Public Methods

        /// <summary>
        /// Get company name
        /// </summary>
        /// <returns>Company name</returns>
        public static string GetCompanyName()
        {
            return COMPANY_NAME;
        }

        #endregion Public Methods

        #region Misc Methods

        /// <summary>
        /// Converts a database version number into the script compatibility level
        /// </summary>
        /// <param name="dbVersion">Database version number</param>
        /// <returns>Script compatibility level</returns>
        public static ScriptCompatibilityLevel GetDbCompLevel(int dbVersion)
        {
            ScriptCompatibilityLevel type;

            // Negative values are markers for cloud targets, not real version numbers.
            switch (dbVersion)
            {
                case 0: type = ScriptCompatibilityLevel.Default; break;
                case 70: type = ScriptCompatibilityLevel.Sql70; break;
                case 80: type = ScriptCompatibilityLevel.Sql80; break;
                case 90: type = ScriptCompatibilityLevel.Sql90; break;
                case 100: type = ScriptCompatibilityLevel.Sql100; break;
                case 105: type = ScriptCompatibilityLevel.Sql105; break;
                case 110: type = ScriptCompatibilityLevel.Sql110; break;
                case 120: type = ScriptCompatibilityLevel.Sql120; break;
                case 130: type = ScriptCompatibilityLevel.Sql130; break;
                case 140: type = ScriptCompatibilityLevel.Sql140; break;
                case 150: type = ScriptCompatibilityLevel.Sql150; break;
                case -110: type = ScriptCompatibilityLevel.SqlAzure; break;
                case -120: type = ScriptCompatibilityLevel.SqlManagedInstance; break;
                // Unknown versions, including newer servers, map to the highest listed level,
                // Sql150.
                default:
                    type = ScriptCompatibilityLevel.Sql150;
                    break;
            }
            return type;
        }


        /// <summary>
        /// Converts the comboboxes script format item into the script compatibility level.
        /// </summary>
        /// <param name="dbLevel">Combobox item as text</param>
        /// <returns>Script compatibility level</returns>
        public static ScriptCompatibilityLevel GetDbCompLevel(string dbLevel)
        {
            ScriptCompatibilityLevel type = ScriptCompatibilityLevel.Sql150;

            switch (dbLevel)
            {
                case "SQL Server 2019":
                    type = ScriptCompatibilityLevel.Sql150;
                    break;
                case "SQL Server 2017":
                    type = ScriptCompatibilityLevel.Sql140;
                    break;
                case "SQL Server 2016":
                    type = ScriptCompatibilityLevel.Sql130;
                    break;
                case "SQL Server 2014":
                    type = ScriptCompatibilityLevel.Sql120;
                    break;
                case "SQL Server 2012":
                    type = ScriptCompatibilityLevel.Sql110;
                    break;
                case "SQL Server 2008":
                    type = ScriptCompatibilityLevel.Sql105;
                    break;
                case "SQL Server 2005":
                    type = ScriptCompatibilityLevel.Sql90;
                    break;
                case "Azure SQL Database":
                    type = ScriptCompatibilityLevel.SqlAzure;
                    break;
                default: 
                    type = ScriptCompatibilityLevel.Sql150;
                    break;
            }

            return type;
        }


        /// <summary>
        /// Index into a list ordered 2005..2019 with Azure last at 7. Unknown names return 0, the
        /// same as Sql2005, so the list order and these numbers must change together.
        /// </summary>
        public static int GetDbCompLevelIndex(string level)
        {
            int index = 0;
            switch (level)
            {
                case "Sql2019":                
                    index = 6;
                    break;
                case "Sql2017":
                    index = 5; 
                    break;
                case "Sql2016":
                    index = 4;
                    break;
                case "Sql2014":
                    index = 3;
                    break;
                case "Sql2012":
                    index = 2;
                    break;
                case "Sql2008":
                    index = 1;
                    break;
                case "Sql2005":
                    index = 0;
                    break;
                case "SqlAzure":
                    index = 7;
                    break;
            }

            return index;
        }

        /// <summary>
        /// Formats a numeric value with invariant separators depending on its data type
        /// </summary>
        /// <param name="dataType">SQL data type name</param>
        /// <param name="val">Value as text</param>
        /// <returns>Formatted value</returns>
        public static string FormatNumber(string dataType, string val)
        {
            decimal number;
            // Fixed "." separators and no grouping keep the output parseable as a T-SQL literal
            // whatever the user's culture.
            System.Globalization.NumberFormatInfo numberFormat = new System.Globalization.NumberFormatInfo
            {
                CurrencyDecimalSeparator = ".",
                CurrencyGroupSeparator = "",
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = "",
                PercentDecimalSeparator = ".",
                PercentGroupSeparator = ""
            };

            // ToLower uses the current culture. Under a Turkish culture, for example, "REAL" does
            // not lower to "real", so such values fall to the default branch.
            string typeName = dataType.ToLower();
            switch (typeName)
            {
                case "numeric":
                case "decimal":
                    // Parses with the current culture, so input must use the local decimal
                    // separator. Empty text throws here, unlike the money branch.
                    number = Convert.ToDecimal(val);
                    // Keeps at least one fraction digit: 5 becomes "5.0" and 1.25 becomes "1.25".
                    return number.ToString("#0.0###########################", numberFormat);
                case "float":
                case "real":
                    // Always scientific notation: 1500 becomes "1.5E+3".
                    return Convert.ToDouble(val).ToString("#0.0################E+0", numberFormat);
                case "money":
                case "smallmoney":
                    // Empty money values pass through, since they cannot be parsed.
                    if (val.Length == 0)
                        return val;
                    number = Convert.ToDecimal(val);
                    // At most four fraction digits, which is money's scale: 12.3 becomes "12.3".
                    return number.ToString("#0.0###", numberFormat);
                default:
                    return val;
            }
        }

        /// <summary>
        /// Opens specified url in browser
        /// </summary>
        /// <param name="url">Web address</param>
        public static void OpenBrowser(string url)
        {
            try
            {
                // Hands the URL to the shell, which opens the default browser. Only these three
                // exception types are shown; any other propagates.
                System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception win32ex)
            {
                MetroMessage.Exception(null, win32ex);
            }
            catch (System.ObjectDisposedException objectDisposedEx)
            {
                MetroMessage.Exception(null, objectDisposedEx);
            }
            catch (System.IO.FileNotFoundException ioFileNotFoundEx)
            {
                MetroMessage.Exception(null, ioFileNotFoundEx);
            }
        }

        /// <summary>
        /// Encode illegal characters on non system partition
        /// </summary>
        /// <param name="fileName">File name - full path</param>
        /// <returns>String</returns>
        public static string EncodeFileName(string fileName)
        {
            // Maps each character that is invalid in Windows file names to a fixed substitute.
            // Path separators and drive colons are replaced as well, so pass only the name part
            // unless you want the whole path flattened: "C:\a" becomes "C-@a". The mapping is not
            // reversible, because "-", "@" and "'" may already appear in the input.
            StringBuilder sb = new StringBuilder(fileName);
            sb.Replace(":", "-");
            sb.Replace(">", "}");
            sb.Replace("<", "{");
            sb.Replace(Convert.ToChar(34).ToString(), "'");
            sb.Replace("\\", "@");
            sb.Replace("/", "&");
            sb.Replace("|", "^");
            sb.Replace("*", "%");
            sb.Replace("?", ";");
            return sb.ToString();
        }

        /// <summary>
        /// Uppercase first letter
        /// </summary>
        /// <param name="text"></param>
        /// <returns>String</returns>
        public static string UpperCaseFirstLetter(string text)
        {
            if (text == null)
                return string.Empty;

            // A single-character string is returned unchanged, not uppercased.
            return text.Length > 1
                ? char.ToUpper(text[0]) + text.Substring(1)
                : text;
        }

        /// <summary>
        /// TrimComma
        /// </summary>
        /// <param name="text"></param>
        /// <returns>String</returns>
        public static string TrimComma(string text)
        {
            // Removes only trailing commas after whitespace is trimmed: "a, b, " becomes "a, b".
            // Whitespace between commas, as in "a , ,", is kept. Null throws.
            return text.Trim().TrimEnd(',');
        }


        /// <summary>
        /// Extracts the file path from specified path
        /// </summary>
        /// <param name="fullFileName">File name with full path</param>
        /// <returns>Path</returns>
        public static string ExtractFilePath(string fullFileName)
        {
            if (string.IsNullOrEmpty(fullFileName))
                return string.Empty;

            int lastIndex = fullFileName.Length - 1;
            // Searches backward from the last character over the whole string except index 0. A
            // separator at position 0 is therefore never found, so "\file" yields an empty string.
            int directoryIndex = fullFileName.LastIndexOf("\\", lastIndex, lastIndex);
            if (directoryIndex == -1)
                return string.Empty;

            // Remove the file name from path
            return fullFileName.Substring(0, directoryIndex);
        }

        /// <summary>
        /// Writes a file as unicode string
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="str">File content</param>
        public static void WriteFileUnicodeString(string fileName, string str)
        {
            // Overwrites any existing file with UTF-16 LE and a byte-order mark.
            using (System.IO.StreamWriter tw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.Unicode))
            {
                tw.Write(str);
            }
        }

        /// <summary>
        /// Appends a file as string
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="s">Content</param>
        public static void AppendFileString(string fileName, string s)
        {
            // Appends using the StreamWriter default encoding, UTF-8 without a byte-order mark,
            // which differs from WriteFileUnicodeString.
            using (System.IO.StreamWriter tw = new System.IO.StreamWriter(fileName, true))
            {
                tw.Write(s);
                // Redundant, because disposing the writer flushes it.
                tw.Flush();
            }
        }

        /// <summary>
        /// Replace optional output elements
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ReplaceOptionalOutputElements(this string s)
        {
            return new StringBuilder(s)
                .Replace("%Author%", ApplicationOptions.Instance.Author)
                .Replace("%Legal%", ApplicationOptions.Instance.Legal)
                .Replace("%Date% %Time%", DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm:ss"))
                .Replace("%Server%", SelsaRen.Script.CoreProject.ScriptProject.Instance.Database.DatabaseInfo.ServerName)
                .Replace("%MajorVersion%.%MinorVersion%.%Build%", SelsaRen.Script.CoreProject.ScriptProject.Instance.Options.MajorVersion+"."+
                    SelsaRen.Script.CoreProject.ScriptProject.Instance.Options.MinorVersion.ToString("D2")+"."+
                    SelsaRen.Script.CoreProject.ScriptProject.Instance.Options.BuildVersion.ToString("D4"))
                .Replace("%ObjectList%", SelsaRen.Script.CoreProject.ScriptProject.Instance.Model.GetObjectList()).ToString();
        }

        /// <summary>
        /// Replace %Date%, %Time% in all file names
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ReplaceDateTime(this string s)
        {
            // Dashes instead of colons keep the time valid in file names. Only all-upper and
            // all-lower token spellings are replaced, and DateTime.Now is read separately for each
            // value, so the parts can straddle a second boundary.
            return new StringBuilder(s).Replace("%Date%", DateTime.Now.ToString("yyyyMMdd")).Replace("%Time%", DateTime.Now.ToString("HH-mm-ss")).Replace("%date%", DateTime.Now.ToString("yyyyMMdd")).Replace("%time%", DateTime.Now.ToString("HH-mm-ss")).ToString();
        }

        /// <summary>
        /// Show help
        /// </summary>

        internal static void GoToHelpPage()
        {
            System.Diagnostics.Process.Start(HELP_URL);
        }

        public static void SetTheme()
        {
            // The default theme is assigned only when none is stored, so a user's choice survives.
            if (string.IsNullOrEmpty(GuiOptions.Instance.Theme))
            {
                GuiOptions.Instance.Theme = Theming.GetDefaultTheme();
            }
            Theming.ApplyThemes(GuiOptions.Instance);
        }

        public static string AsDataSourceTypeName(this ScriptSourceType type)
        {
            switch (type)
            {
                case ScriptSourceType.Database:
                    return "Database";
                case ScriptSourceType.IndividualScripts:
                    return "Snapshot";
                case ScriptSourceType.Backup:
                    return "Backup";
                case ScriptSourceType.SourceControl:
                    return "Source control";
                case ScriptSourceType.ScriptsFolder:
                    return "Script folder";
                default:
                    // Unrecognized source types yield an empty string rather than throwing.
                    return "";
            }
        }


        #endregion Misc Methods
        internal static string SuggestedDefaultOutputPath(string filePath)
        {
            try
            {
                var dir = System.IO.Path.GetDirectoryName(filePath);
                // Uses the file's folder only if it exists; otherwise, or for an empty path, it
                // falls back to the log folder. An invalid path throws and also lands on the log
                // folder.
                return !(string.IsNullOrEmpty(filePath) || !System.IO.Directory.Exists(dir))
                    ? dir : LocalAppLogDirectory;
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return LocalAppLogDirectory;
            }
        }
    }

    #endregion
}
