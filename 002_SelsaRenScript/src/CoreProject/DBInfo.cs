using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.CoreProject
{
    #region Class DBInfo
    internal abstract class DBInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds default database file size
        /// </summary>
        private const String DEFAULT_SIZE = "10 MB";

        #region Events

        /// <summary>
        /// Occurs when property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Name of changed property</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Nested Classes

        public class FileInfo
        {
            #region Fields Private

            private string m_name;
            private string m_fileName;
            private string m_filegroup;
            private string m_size;
            private string m_maxsize;
            private string m_growth;
            private bool m_isLog;
            private bool m_isFilestream;

            #endregion

            #region Properties Public

            public string FileName
            {
                get { return m_fileName; }
                set { m_fileName = value; }
            }

            public string Filegroup
            {
                get { return m_filegroup; }
                set { m_filegroup = value; }
            }

            public string Size
            {
                get { return m_size; }
                set { m_size = value; }
            }

            public string Maxsize
            {
                get { return m_maxsize; }
                set { m_maxsize = value; }
            }

            public string Growth
            {
                get { return m_growth; }
                set { m_growth = value; }
            }

            public bool IsLog
            {
                get { return m_isLog; }
                set { m_isLog = value; }
            }

            public bool IsFilestream
            {
                get { return m_isFilestream; }
                set { m_isFilestream = value; }
            }

            public string Name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            #endregion

            #region Methods Public

            /// <summary>
            /// A shallow copy is enough here because every field is a string or a bool. Strings are
            /// immutable, so changing the clone never affects the source.
            /// </summary>
            public FileInfo Clone()
            {
                return (FileInfo)MemberwiseClone();
            }

            #endregion
        }

        #endregion

        #region Fields Private

        private bool m_isFulltext;
        private bool m_isProjectStrApply;
        private bool m_isProjectDataApply;
        private Dictionary<string, object> m_exProperties = new Dictionary<string, object>();
        private readonly Hashtable m_dataRows = new Hashtable();
        private readonly Hashtable m_structureRows = new Hashtable();
        private String m_collationInfo = String.Empty;
        private ArrayList m_fileInfos = new ArrayList();
        private string m_alterName = String.Empty;
        private string m_defaultName = String.Empty;
        /// <summary>
        /// These defaults are compared as literal text in WriteCreateDatabase. "{Server default}"
        /// selects the server's path or collation, and changing the text changes which branch runs.
        /// </summary>
        private string m_recovery = "FULL";
        private string m_collate = "{Server default}";
        private string m_db = "{Server default}";
        private string m_log = "{Server default}";
        /// <summary>
        /// With the default CmptLevel of 80, COLLATE is written. Values below 80 suppress it.
        /// </summary>
        private int m_cmptLevel = 80;
        private bool m_checked;
        private string m_name;
        private bool m_alter;
        private bool m_autoClose;
        private bool m_autoCreateStat = true;
        private bool m_autoShrink;
        private bool m_autoUpdateStat = true;
        private bool m_closeCursor;
        private DefCursor m_defCursor = DefCursor.Global;
        private bool m_isLoad;
        private bool m_isParsed;
        private bool m_isStrParsed;
        private bool m_is2005;
        private bool m_isSqlAzure;
        private bool m_isAmazonRDS;
        private SelsaRen.Common.Scripting.Scripting m_scripting;
        private bool m_ansiNullDef;
        private bool m_ansiNulls;
        private bool m_ansiPadding;
        private bool m_ansiWarning;
        private bool m_arithAbort;
        private bool m_concatenateNulls;
        private bool m_numRoundAbort;
        private bool m_quotedIdent;
        private bool m_recursTriggers;
        private bool m_dbReadOnly;
        private RestrictAccess m_restrAccess;

        /// <summary>
        /// Should current database be scripted
        /// </summary>
        private bool m_shouldBeScripted = false;

        #endregion

        #region Methods Abstract
        /// <summary>
        /// Alter page verify
        /// </summary>
        /// <param name="writer">Containing scripting content</param>
        protected abstract void AlterPageVerify(TextWriter writer);
        #endregion

        #region Properties Public

        [DisplayName("Auto Close")]
        [Category("Auto")]
        public bool AutoClose
        {
            get { return m_autoClose; }
            set { m_autoClose = value; }
        }

        [DisplayName("Auto Create Statistics")]
        [Category("Auto")]
        public bool AutoCreateStat
        {
            get { return m_autoCreateStat; }
            set { m_autoCreateStat = value; }
        }

        [DisplayName("Auto Shrink")]
        [Category("Auto")]
        public bool AutoShrink
        {
            get { return m_autoShrink; }
            set { m_autoShrink = value; }
        }

        [DisplayName("Auto Update Statistics")]
        [Category("Auto")]
        public bool AutoUpdateStat
        {
            get { return m_autoUpdateStat; }
            set { m_autoUpdateStat = value; }
        }

        [DisplayName("Close Cursor on Commit Enabled")]
        [Category("Cursor")]
        public bool CloseCursor
        {
            get { return m_closeCursor; }
            set { m_closeCursor = value; }
        }

        [DisplayName("Default Cursor")]
        [Category("Cursor")]
        public DefCursor DefCursor
        {
            get { return m_defCursor; }
            set { m_defCursor = value; }
        }

        [DisplayName("ANSI NULL Default")]
        [Category("Miscellaneous")]
        public bool AnsiNullDef
        {
            get { return m_ansiNullDef; }
            set { m_ansiNullDef = value; }
        }

        [DisplayName("ANSI NULLS Enabled")]
        [Category("Miscellaneous")]
        public bool AnsiNulls
        {
            get { return m_ansiNulls; }
            set { m_ansiNulls = value; }
        }

        [DisplayName("ANSI Padding Enabled")]
        [Category("Miscellaneous")]
        public bool AnsiPadding
        {
            get { return m_ansiPadding; }
            set { m_ansiPadding = value; }
        }

        [DisplayName("ANSI Warnings Enabled")]
        [Category("Miscellaneous")]
        public bool AnsiWarning
        {
            get { return m_ansiWarning; }
            set { m_ansiWarning = value; }
        }

        [DisplayName("Arithmetic Abort Enabled")]
        [Category("Miscellaneous")]
        public bool ArithAbort
        {
            get { return m_arithAbort; }
            set { m_arithAbort = value; }
        }

        [DisplayName("Concatenate Null Yields Null")]
        [Category("Miscellaneous")]
        public bool ConcatenateNulls
        {
            get { return m_concatenateNulls; }
            set { m_concatenateNulls = value; }
        }

        [DisplayName("Numeric Round-Abort")]
        [Category("Miscellaneous")]
        public bool NumRoundAbort
        {
            get { return m_numRoundAbort; }
            set { m_numRoundAbort = value; }
        }

        [DisplayName("Quoted Identifiers Enabled")]
        [Category("Miscellaneous")]
        public bool QuotedIdent
        {
            get { return m_quotedIdent; }
            set { m_quotedIdent = value; }
        }

        [DisplayName("Recursive Triggers Enabled")]
        [Category("Miscellaneous")]
        public bool RecursTriggers
        {
            get { return m_recursTriggers; }
            set { m_recursTriggers = value; }
        }

        [DisplayName("Database Read-Only")]
        [Category("State")]
        public bool DbReadOnly
        {
            get { return m_dbReadOnly; }
            set { m_dbReadOnly = value; }
        }

        [DisplayName("Restrict Access")]
        [Category("State")]
        public RestrictAccess RestrAccess
        {
            get { return m_restrAccess; }
            set { m_restrAccess = value; }
        }

        /// <summary>
        /// Gets or sets primary database file name
        /// </summary>
        [Browsable(false)]
        public string DbFile
        {
            // Gets the first file whose filegroup is PRIMARY, or an empty string when there is
            // none. The setter changes only that first match and does nothing when there is none.
            get
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                    {
                        return fi.FileName;
                    }
                }
                return String.Empty;
            }
            set
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                    {
                        fi.FileName = value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets database size
        /// </summary>
        [Browsable(false)]
        public string DbSize
        {
            // Falls back to DEFAULT_SIZE ("10 MB") when no PRIMARY file exists. The setter does
            // nothing in that case.
            get
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                    {
                        return fi.Size;
                    }
                }
                return DEFAULT_SIZE;
            }
            set
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                    {
                        fi.Size = value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets transaction log file name
        /// </summary>
        [Browsable(false)]
        public string LogFile
        {
            // Uses the first file flagged IsLog. The setter changes only that file.
            get
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.IsLog)
                    {
                        return fi.FileName;
                    }
                }
                return String.Empty;
            }
            set
            {
                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.IsLog)
                    {
                        fi.FileName = value;
                        break;
                    }
                }
            }
        }

        [Browsable(false)]
        public bool HasChecked
        {
            // Structure rows are checked before data rows. Every value must be a BaseRow, or the
            // cast in the loop throws InvalidCastException.
            get
            {
                bool found = false;

                foreach (BaseRow row in StructureRows.Values)
                {
                    if (row.Checked)
                    {
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    foreach (BaseRow row in DataRows.Values)
                    {
                        if (row.Checked)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                return found;
            }
        }

        /// <summary>
        /// True as soon as any file has a filegroup other than PRIMARY. Files with a null filegroup
        /// do not count.
        /// </summary>
        [Browsable(false)]
        public bool IsFileGroups
        {
            get
            {
                bool retVal = false;

                foreach (FileInfo fi in FileInfos)
                {
                    if (fi.Filegroup != null && !StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                    {
                        retVal = true;
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Determines database name state if database has variant one part name
        /// </summary>
        public DatabaseNameState DbNameState { get; set; }

        #endregion

        #region Methods Public

        /// <summary>
        /// Writes guarded ADD FILEGROUP / ADD FILE statements for every file outside PRIMARY.
        /// Nothing is written when all files are PRIMARY or have no filegroup.
        /// </summary>
        public void WriteFilegroups(TextWriter writer, bool useTagInsteadOfDb)
        {
            ArrayList filegroups = new ArrayList();

            foreach (FileInfo fi in FileInfos)
            {
                if (fi.Filegroup != null && !StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY") && !filegroups.Contains(fi.Filegroup))
                {
                    filegroups.Add(fi);
                }
            }

            if (filegroups.Count > 0)
            {
                if (ScriptProject.Instance.Options.IsUseDb)
                {
                    writer.WriteLine("USE [{0}]", Name);
                }

                bool hasFilestream = false;

                foreach (FileInfo fi in filegroups)
                {
                    hasFilestream |= fi.IsFilestream;
                    if (ScriptProject.Instance.Options.IsComments)
                    {
                        writer.WriteLine("-- Create Filegroup {0}", fi.Filegroup);
                    }
                    if (ScriptProject.Instance.Options.IsCommentsPrint)
                    {
                        // Quotes are doubled because the name sits inside a T-SQL string literal.
                        writer.WriteLine("Print 'Create Filegroup {0}'", fi.Filegroup.Replace("'", "''"));
                    }

                    // The IS NULL guard lets the script be rerun without failing on a filegroup
                    // that already exists.
                    writer.WriteLine("IF FILEGROUP_ID({0}) IS NULL", "'" + fi.Filegroup.Replace("'", "''") + "'");
                    // When useTagInsteadOfDb is true, the literal {%#DBNAME%} token is written in
                    // place of the bracketed name.
                    writer.WriteLine("ALTER DATABASE {0}", useTagInsteadOfDb? "{%#DBNAME%}" : Commons.EncloseInBrackets(Name));
                    writer.WriteLine("ADD FILEGROUP {0}{1}",
                                     Commons.EncloseInBrackets(fi.Filegroup),
                                     fi.IsFilestream ? " CONTAINS FILESTREAM" : string.Empty);
                    writer.WriteLine("GO");
                    // The file is added only when the filegroup exists at this point.
                    writer.WriteLine("IF FILEGROUP_ID({0}) IS NOT NULL", "'" + fi.Filegroup.Replace("'", "''") + "'");
                    writer.WriteLine("ALTER DATABASE {0}", useTagInsteadOfDb? "{%#DBNAME%}" : Commons.EncloseInBrackets(Name));
                    writer.WriteLine("ADD FILE (Name={0}, Filename='{1}') TO FILEGROUP {2}",
								     Commons.EncloseInBrackets(fi.Name),
                                     fi.FileName,
                                     Commons.EncloseInBrackets(fi.Filegroup));
                    writer.WriteLine("GO");
                }

                // This is written once after the loop when any filegroup contains filestream data
                // and Scripting is set.
                if (hasFilestream && Scripting != null)
                {
                    writer.WriteLine("ALTER DATABASE {0} SET FILESTREAM( NON_TRANSACTED_ACCESS = {1}, DIRECTORY_NAME = N'{2}' )", useTagInsteadOfDb ? "{%#DBNAME%}" : Commons.EncloseInBrackets(Name), 
                        Scripting.Description.FileStreamNonTransactedAccessLevel, Scripting.Description.FileStreamDirectoryName);
                    writer.WriteLine("GO");
                }
            }
        }

        /// <summary>
        /// Writes the CREATE DATABASE script followed by one ALTER DATABASE per option, each ending
        /// in GO. DbFile and LogFile are overwritten on the FileInfo objects while the script is
        /// built. The finally block puts the caller's values back, even when writing throws.
        /// </summary>
        public void WriteCreateDatabase(TextWriter writer, bool withFilegroups, ProjectOptions opts)
        {
            // These values are captured before anything changes, because the DbFile and LogFile
            // setters below write into the shared FileInfo objects.
            string ldfPath = LogFile;
            string mdfPath = DbFile;

            if (opts.IsComments)
            {
                writer.WriteLine("-- CreateWrite Database {0}", Name);
            }
            if (opts.IsCommentsPrint)
            {
                writer.WriteLine("Print 'Create Database {0}'", Name.Replace("'", "''"));
            }

            string currentRecovery;

            try
            {
                bool defaultPath = false;
                bool defaultLogPath = false;

                // The "{Server default}" sentinel means the CREATE gets no ON clause. The primary
                // file name becomes Name + ".mdf", for example "Sales" gives "Sales.mdf".
                if (StrUtilsEx.AreEqual(Db, "{Server default}"))
                {
                    defaultPath = true;
                    DbFile = String.Format("{0}.mdf", Name);
                }
                else
                {
                    DbFile = Db;
                }

                if (StrUtilsEx.AreEqual(Log, "{Server default}"))
                {
                    defaultLogPath = true;
                    LogFile = String.Format("{0}_log.ldf", Name);
                }
                else
                {
                    LogFile = Log;
                }

                writer.WriteLine("CREATE DATABASE {0}", Commons.EncloseInBrackets(Name));

                // The ON PRIMARY and FILEGROUP clauses are written only when an explicit data path
                // was chosen. When the path is the server default, filegroups are added afterwards
                // through WriteFilegroups.
                if (!defaultPath)
                {
                    string str = GetFileGroups("PRIMARY", false, DbFile);

                    if (!String.IsNullOrEmpty(str))
                    {
                        writer.WriteLine("ON PRIMARY");
                        writer.Write(str);
                    }

                    if (withFilegroups)
                    {
                        ArrayList filegroups = new ArrayList();

                        foreach (FileInfo fi in FileInfos)
                        {
                            // A filegroup is listed once, and only when at least one of its files
                            // has a logical name.
                            if (fi.Filegroup != null && !String.IsNullOrEmpty(fi.Name) && !StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY") && !filegroups.Contains(fi.Filegroup))
                            {
                                filegroups.Add(fi.Filegroup);
                            }
                        }

                        foreach (string filegroup in filegroups)
                        {
                            // Non-primary files are moved under the path now held in DbFile. For
                            // example, DbFile "D:\Data" and FileName "C:\Old\fg1.ndf" give
                            // "D:\Data\fg1.ndf".
                            str = GetFileGroups(filegroup, true, DbFile);
                            if (!String.IsNullOrEmpty(str))
                            {
                                writer.WriteLine(",");
                                writer.WriteLine("FILEGROUP {0}", Commons.EncloseInBrackets(filegroup));
                                writer.Write(str);
                            }
                        }
                    }

                    writer.WriteLine();
                }

                // The LOG ON clause is written only when both the data path and the log path are
                // explicit.
                if (!defaultLogPath && !defaultPath)
                {
                    WriteLogFiles(writer);
                }

                // COLLATE is left out when it is empty, when it is the server-default sentinel, or
                // when CmptLevel is below 80.
                if (!String.IsNullOrEmpty(Collate) && Collate != "{Server default}" && CmptLevel >= 80)
                {
                    writer.WriteLine("COLLATE {0}", Collate);
                }

                writer.WriteLine("GO");

                // An empty Recovery falls back to FULL.
                currentRecovery = "FULL";

                if (!String.IsNullOrEmpty(Recovery))
                {
                    currentRecovery = Recovery;
                }

                // With the default path, the CREATE carried no SIZE, so the primary file size is
                // applied afterwards. Nothing is written if the primary file lacks a size or a
                // logical name.
                if (defaultPath)
                {
                    string sizeStr = string.Empty;
                    string logname = string.Empty;

                    foreach (FileInfo fi in FileInfos)
                    {
                        if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, "PRIMARY"))
                        {
                            sizeStr = fi.Size;
                            logname = fi.Name;
                            break;
                        }
                    }

                    if (!String.IsNullOrEmpty(sizeStr) && !String.IsNullOrEmpty(logname))
                    {
                        writer.WriteLine("ALTER DATABASE {0} MODIFY FILE (NAME = '{1}', SIZE = {2})", Commons.EncloseInBrackets(Name), Name, NormalizeDbSize(sizeStr));
                        writer.WriteLine("GO");
                    }
                }

                // The full-text call is wrapped in this check so the script still runs on
                // instances without full-text installed.
                writer.WriteLine("IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled'))");
                writer.WriteLine("BEGIN");
                writer.WriteLine("\tEXEC [{0}].[dbo].[sp_fulltext_database] @action = '{1}'", Name,
                    IsFulltext? "enable" : "disable");
                writer.WriteLine("END");
                writer.WriteLine("GO");
                // CmptLevel is written as a bare integer, so it must be a level the target server
                // accepts.
                writer.WriteLine("ALTER DATABASE {0} SET COMPATIBILITY_LEVEL = {1};", Commons.EncloseInBrackets(Name), CmptLevel);
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET RECOVERY {1}", Commons.EncloseInBrackets(Name), currentRecovery);
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET ANSI_NULL_DEFAULT {1}", Commons.EncloseInBrackets(Name), m_ansiNullDef ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET ANSI_NULLS {1}", Commons.EncloseInBrackets(Name), m_ansiNulls ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET ANSI_PADDING {1}", Commons.EncloseInBrackets(Name), m_ansiPadding ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET ANSI_WARNINGS {1}", Commons.EncloseInBrackets(Name), m_ansiWarning ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET ARITHABORT {1}", Commons.EncloseInBrackets(Name), m_arithAbort ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET AUTO_CLOSE {1}", Commons.EncloseInBrackets(Name), m_autoClose ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET AUTO_CREATE_STATISTICS {1}", Commons.EncloseInBrackets(Name), m_autoCreateStat ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET AUTO_SHRINK {1}", Commons.EncloseInBrackets(Name), m_autoShrink ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET AUTO_UPDATE_STATISTICS {1}", Commons.EncloseInBrackets(Name), m_autoUpdateStat ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET CURSOR_CLOSE_ON_COMMIT {1}", Commons.EncloseInBrackets(Name), m_closeCursor ? "ON" : "OFF");
                writer.WriteLine("GO");
                // Any DefCursor other than Local produces GLOBAL.
                writer.WriteLine("ALTER DATABASE {0} SET CURSOR_DEFAULT {1}", Commons.EncloseInBrackets(Name), m_defCursor == DefCursor.Local ? "LOCAL" : "GLOBAL");
                writer.WriteLine("GO");                
                writer.WriteLine("ALTER DATABASE {0} SET CONCAT_NULL_YIELDS_NULL {1}", Commons.EncloseInBrackets(Name), m_concatenateNulls ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET NUMERIC_ROUNDABORT {1}", Commons.EncloseInBrackets(Name), m_numRoundAbort ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET QUOTED_IDENTIFIER {1}", Commons.EncloseInBrackets(Name), m_quotedIdent ? "ON" : "OFF");
                writer.WriteLine("GO");
                writer.WriteLine("ALTER DATABASE {0} SET RECURSIVE_TRIGGERS {1}", Commons.EncloseInBrackets(Name), m_recursTriggers ? "ON" : "OFF");
                writer.WriteLine("GO");
                // The page-verify statement is supplied by the derived class and is placed between
                // the option settings and the read-only/access settings.
                AlterPageVerify(writer);
                // Read-only state and user-access restriction come after every other option, so
                // the earlier ALTER statements run before the database is limited.
                writer.WriteLine("ALTER DATABASE {0} SET {1}", Commons.EncloseInBrackets(Name), m_dbReadOnly ? "READ_ONLY" : "READ_WRITE");
                writer.WriteLine("GO");

                // Any RestrictAccess value other than Multi or Single produces RESTRICTED_USER.
                string strRes = m_restrAccess == RestrictAccess.Multi ? "MULTI_USER" : m_restrAccess == RestrictAccess.Single ? "SINGLE_USER" : "RESTRICTED_USER";
                writer.WriteLine("ALTER DATABASE {0} SET {1}", Commons.EncloseInBrackets(Name), strRes);
                writer.WriteLine("GO");

                // This is the counterpart of the skipped ON clause. Filegroups are added by ALTER
                // once the database exists. C# and .NET executable output use the {%#DBNAME%}
                // token instead of the bracketed name.
                if (defaultPath && withFilegroups)
                {
                    WriteFilegroups(writer, opts.OutputType == OutputType.CSharp || opts.OutputType == OutputType.NETExecutable);
                }
            }
            finally
            {
                // This restores the primary and log file names changed above. If FileInfos has no
                // PRIMARY or log entry, both the setter here and the setter above do nothing.
                DbFile = mdfPath;
                LogFile = ldfPath;
            }
        }

        /// <summary>
        /// Each extended property becomes one sp_addextendedproperty call. Values are converted
        /// with ToString, so a null value throws.
        /// </summary>
        public void WriteExtendedProperties(TextWriter writer, ProjectOptions opts)
        {
            if (opts.ScriptExtendedProperties)
            {
                foreach (string property in ExProperties.Keys)
                {
                    if (opts.IsComments)
                    {
                        writer.WriteLine("-- Create Extended Property {0} on {1}", property, Name);
                    }
                    if (opts.IsCommentsPrint)
                    {
                        writer.WriteLine("Print 'Create Extended Property {0} on {1}'", property.Replace("'", "''"), Name.Replace("'", "''"));
                    }

                    // Quotes are doubled in both name and value because each sits inside an N''
                    // literal.
                    writer.WriteLine("EXEC sp_addextendedproperty N'{0}', N'{1}'", property.Replace("'", "''"), ExProperties[property].ToString().Replace("'", "''"));
                    writer.WriteLine("GO");
                }
            }
        }

        #endregion

        #region Methods Internal

        /// <summary>
        /// Turns a "number unit" size into a whole number for SIZE. A fraction is truncated to KB
        /// for KB, to KB for MB, and to MB for GB. Examples: "1.5 MB" gives "1536 KB", "2.5 GB"
        /// gives "2560 MB", "3.7 KB" gives "3 KB" and "12.9" gives "12". Whole values such as "10
        /// MB" come back unchanged.
        /// </summary>
        internal static string NormalizeDbSize(string size)
        {
            string result = size;
            // A null size throws NullReferenceException here. A double space leaves parts[1]
            // empty, so no unit matches.
            string[] parts = size.Split(' ');

            if (parts.Length >= 1)
            {
                double dSize;
                // The invariant culture without thousands separators is tried first, then the
                // current culture, then the invariant culture with thousands separators. Text that
                // parses under none is returned as given, for example "UNLIMITED".
                if (!(double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dSize) || double.TryParse(parts[0], out dSize) || double.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dSize)))
                {
                    return size;
                }
                if (parts.Length > 1)
                {
                    try
                    {
                        // Only fractional values are rewritten. A fractional value with a unit
                        // other than KB, MB or GB is also left unchanged.
                        if (dSize != Math.Truncate(dSize))
                        {
                            if (StrUtilsEx.AreEqual(parts[1], "KB"))
                            {
                                result = Math.Truncate(dSize).ToString(CultureInfo.InvariantCulture.NumberFormat) + " KB";
                            }
                            else if (StrUtilsEx.AreEqual(parts[1], "MB"))
                            {
                                result = Math.Truncate((dSize * 1024)).ToString(CultureInfo.InvariantCulture.NumberFormat) + " KB";
                            }
                            else if (StrUtilsEx.AreEqual(parts[1], "GB"))
                            {
                                result = Math.Truncate((dSize * 1024)).ToString(CultureInfo.InvariantCulture.NumberFormat) + " MB";
                            }
                        }
                    }
                    catch (SystemException)
                    {
                    }
                }
                else
                {
                    result = Math.Truncate(dSize).ToString(CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            return result;
        }

        #endregion

        #region Methods Private

        /// <summary>
        /// Builds the file list for one filegroup, with entries joined by ",\n". It returns an
        /// empty string when no file belongs to the group, and callers then omit the whole clause.
        /// Maxsize and Growth are written verbatim.
        /// </summary>
        private string GetFileGroups(string name, bool updatePath, string newPath)
        {
            bool first = true;
            StringBuilder sb = new StringBuilder();

            foreach (FileInfo fi in FileInfos)
            {
                if (fi.Filegroup != null && StrUtilsEx.AreEqual(fi.Filegroup, name))
                {
                    if (!first)
                    {
                        sb.Append(",\n");
                    }

                    string str = "( NAME = N'{0}',\n   FILENAME = N'{1}',\n   SIZE = {2},\n   MAXSIZE = {3},\n   FILEGROWTH = {4})";
                    // When updatePath is true, only the file name part of FileName is kept and
                    // placed under newPath.
                    if (updatePath)
                    {
                        sb.AppendFormat(str, fi.Name, Path.Combine(newPath, Path.GetFileName(fi.FileName)), NormalizeDbSize(fi.Size), fi.Maxsize, fi.Growth);
                    }
                    else
                    {
                        sb.AppendFormat(str, fi.Name, fi.FileName, NormalizeDbSize(fi.Size), fi.Maxsize, fi.Growth);
                    }
                    first = false;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes "LOG ON" before the first log file and a comma before each later one. The closing
        /// newline is written only when at least one log file was written.
        /// </summary>
        private void WriteLogFiles(TextWriter writer)
        {
            bool first = true;
            int count = 0;

            foreach (FileInfo fi in FileInfos)
            {
                if (fi.IsLog)
                {
                    count++;

                    if (first)
                    {
                        writer.WriteLine("LOG ON");
                        first = false;
                    }
                    else
                    {
                        writer.WriteLine(",");
                    }

                    writer.WriteLine("( NAME = N'{0}',", fi.Name);
                    writer.WriteLine("   FILENAME = N'{0}',", fi.FileName);
                    writer.WriteLine("   SIZE = {0},", NormalizeDbSize(fi.Size));
                    writer.WriteLine("   MAXSIZE = {0},", fi.Maxsize);
                    // Write rather than WriteLine is used so that a following comma or the final
                    // newline continues this line.
                    writer.Write("   FILEGROWTH = {0})", fi.Growth);
                }
            }

            if (count > 0)
            {
                writer.WriteLine();
            }
        }
        #endregion

        #region Properties Internal
        internal SelsaRen.Common.Scripting.Scripting Scripting
        {
            get { return m_scripting; }
            set { m_scripting = value; }
        }

        internal bool IsFulltext
        {
            get { return m_isFulltext; }
            set { m_isFulltext = value; }
        }

        internal int CmptLevel
        {
            get { return m_cmptLevel; }
            set { m_cmptLevel = value; }
        }

        internal bool Is2005
        {
            get { return m_is2005; }
            set { m_is2005 = value; }
        }

        internal bool IsSqlAzure
        {
            get { return m_isSqlAzure; }
            set { m_isSqlAzure = value; }
        }

        internal bool IsAmazonRDS
        {
            get { return m_isAmazonRDS; }
            set { m_isAmazonRDS = value; }
        }

        internal bool IsStrParsed
        {
            get { return m_isStrParsed; }
            set{ m_isStrParsed = value; }
        }

        internal bool IsParsed
        {
            get { return m_isParsed; }
            set { m_isParsed = value; }
        }

        internal Hashtable StructureRows
        {
            get { return m_structureRows; }
        }

        internal Hashtable DataRows
        {
            get { return m_dataRows; }
        }

        internal bool IsLoad
        {
            get { return m_isLoad; }
            set { m_isLoad = value; }
        }

        internal string Log
        {
            get { return m_log; }
            set { m_log = value; }
        }

        internal string Db
        {
            get { return m_db; }
            set { m_db = value; }
        }

        internal string Collate
        {
            get { return m_collate; }
            set { m_collate = value; }
        }

        internal string Recovery
        {
            get { return m_recovery; }
            set { m_recovery = value; }
        }

        internal string DefaultName
        {
            get { return m_defaultName; }
            set { m_defaultName = value; }
        }

        internal string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Only Alter and AlterName raise PropertyChanged. Other setters change state without
        /// notifying listeners.
        /// </summary>
        internal bool Alter
        {
            get { return m_alter; }
            set
            {
                m_alter = value;
                RaisePropertyChanged("Alter");
            }
        }

        internal string AlterName
        {
            get { return m_alterName; }
            set
            {
                m_alterName = value;
                RaisePropertyChanged("AlterName");
            }
        }

        internal bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        internal ArrayList FileInfos
        {
            get { return m_fileInfos; }
            set { m_fileInfos = value; }
        }

        internal string CollationInfo
        {
            get { return m_collationInfo; }
            set { m_collationInfo = value; }
        }

        internal bool IsProjectDataApply
        {
            get { return m_isProjectDataApply; }
            set { m_isProjectDataApply = value; }
        }

        internal bool IsProjectStrApply
        {
            get { return m_isProjectStrApply; }
            set { m_isProjectStrApply = value; }
        }

        internal Dictionary<string, object> ExProperties
        {
            get { return m_exProperties; }
            set { m_exProperties = value; }
        }

        internal String EscapedName
        {
            // Quotes are doubled for use inside a T-SQL literal. A null Name throws here.
            get { return Name.Replace("'", "''"); }
        }

        /// <summary>
        /// Gets/sets should current database be scripted
        /// </summary>
        internal bool ShouldBeScripted
        {
            // Scripting requires both the flag and Checked, so setting the flag alone has no
            // effect while the database is unchecked.
            get
            {
                return (m_shouldBeScripted && Checked);
            }
            set
            {
                m_shouldBeScripted = value;
            }
        }
        #endregion
    }
    #endregion
}
