/*
 * Gathers SQL Server metadata for one database into a DBInfo and writes per-database script output
 * for ScriptCore. LoadDbInfo connects to the named database and runs a series of catalog queries.
 * Each query sits in its own guard, so one failing query leaves the rest to run, and the
 * connection is closed at the end. The row checks (CheckParserEnable, CheckOneOnly, IsOneTypeOnly,
 * IsOneObject) count a row as selected when its Checked flag differs from Options.TreatObjsScr and
 * it is not Matched. ProcessStructures writes the structure script, while GenerateFileName,
 * CheckDuplicatedFileNames and GetTargetDirectory turn objects into output paths. The
 * m_isProcessingData flag, reset in ProcessStructures, decides whether mapped file names carry the
 * " [Data]" suffix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;

using SelsaRen.Common.Enums;
using SelsaRen.Common.Db;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Shared;
using SelsaRen.Diagnostic;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Controls.Script;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Do all the magic
    /// </summary>
    partial class ScriptCore
    {
        #region Methods

        #region Public methods

        /// <summary>
        /// Collects data about database from current connection
        /// </summary>
        /// <param name="dbi">database info</param>
        private void LoadDbInfo(DBInfo dbi)
        {
            // sysfiles reports size, maxsize and growth in 8 KB pages, so the query multiplies by
            // 8 to get KB text, and growth is shown as a percentage when that status bit is set.
            // Column 7 keeps the raw page count for the total computed below. The reader treats a
            // NULL filegroup as a log file.
            string sqlFiles =
@"select name, fileid, filename, 
	filegroup = filegroup_name(groupid), 
	'size' = convert(nvarchar(15), size * 8) + N' KB',
	'maxsize' = (case maxsize when -1 then N'Unlimited' when 268435456 then N'2 TB'
	else
	convert(nvarchar(15), maxsize * 8) + N' KB' end),
	'growth' = (case status & 0x100000 when 0x100000 then
	convert(nvarchar(3), growth) + N'%'
	else
	convert(nvarchar(15), growth * 8) + N' KB' end), size AS nativesize
	from sysfiles
	order by fileid";
            // Every column here is read back by position, so the order of the DATABASEPROPERTYEX
            // calls must stay in step with the reader: 0 is collation, 17 torn page detection, 18
            // updateability, 19 user access and 20 full text. {0} takes dbi.EscapedName.
            const string sqlProps =
@"SELECT DATABASEPROPERTYEX('{0}', 'Collation'), 
DATABASEPROPERTYEX('{0}', 'Recovery'), 
DATABASEPROPERTYEX('{0}', 'IsAutoClose'), 
DATABASEPROPERTYEX('{0}', 'IsAutoCreateStatistics'), 
DATABASEPROPERTYEX('{0}', 'IsAutoShrink'), 
DATABASEPROPERTYEX('{0}', 'IsAutoUpdateStatistics'), 
DATABASEPROPERTYEX('{0}', 'IsCloseCursorsOnCommitEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsLocalCursorsDefault'), 
DATABASEPROPERTYEX('{0}', 'IsAnsiNullDefault'),
DATABASEPROPERTYEX('{0}', 'IsAnsiNullsEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsAnsiPaddingEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsAnsiWarningsEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsArithmeticAbortEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsNullConcat'), 
DATABASEPROPERTYEX('{0}', 'IsNumericRoundAbortEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsQuotedIdentifiersEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsRecursiveTriggersEnabled'), 
DATABASEPROPERTYEX('{0}', 'IsTornPageDetectionEnabled'), 
DATABASEPROPERTYEX('{0}', 'Updateability'), 
DATABASEPROPERTYEX('{0}', 'UserAccess'), 
DATABASEPROPERTYEX('{0}', 'IsFulltextEnabled')";

            // Used only when m_isServer2005 is set; page_verify_option is read as a byte and
            // mapped to PageVerify2005 below.
            const string sqlPageVerify = @"SELECT [name], [page_verify_option] 
			FROM sys.databases WHERE [name]='{0}'";

            // Returns only the group name, so the filestream check below reads column 1 only on
            // the Is2005 path.
            const string strSelectUserFileGroups = @"SELECT groupname FROM sysfilegroups";

            // sys.filegroups also returns the type code in column 1, where "FD" marks a filestream
            // group.
            const string strSelectUserFileGroups2005 = @"SELECT name, type FROM sys.filegroups";

            // With default in every argument this lists the database-level extended properties as
            // name and value pairs.
            const string sqlExtended = @"SELECT name, value 
	FROM ::fn_listextendedproperty(default, default, default, default, default, default, default)";

            // Directory of the first file whose path can be parsed. Placeholder files for groups
            // without files are put there. It stays empty if no file row is read.
            string path = string.Empty;

            // A failure out here, such as Connect throwing, skips every later section, while the
            // finally block still closes the connection.
            try
            {
                // The target database name is stored in the shared m_database before Connect, and
                // all queries below use that connection.
                m_database.DatabaseInfo.DatabaseName = dbi.Name;
                m_database.Connect();

                try
                {
                    // If the Azure check throws, IsSqlAzure keeps whatever value dbi already had.
                    dbi.IsSqlAzure = m_database.IsSQLAzure;
                }
                catch (Exception)
                {
                }
                
                #region Collation Info    
                try
                {
                    // Collation details are read from the open connection; a failure leaves
                    // CollationInfo as it was.
                    dbi.CollationInfo = SqlCommon.GetCollationInfo(m_database.Connection);
                }
                catch { }
                #endregion

                #region find name from sysfiles
                try
                {
                    // Running total, in 8 KB pages, of every non-log file, taken from the
                    // nativesize column.
                    int intOffSet = 0;
                    using (SqlDataReader sw = (SqlDataReader)m_database.ExecuteReader(sqlFiles))
                    {
                        // Cleared inside the using block, so a reload replaces the list rather
                        // than appending to it; if ExecuteReader throws first, the old list
                        // remains.
                        dbi.FileInfos.Clear();

                        while (sw.Read())
                        {
                            DBInfo.FileInfo file = new DBInfo.FileInfo();
                            file.Name = sw.GetString(0).Trim();
                            file.FileName = sw.GetString(2).Trim();
                            // Only the first file whose directory parses sets path; a parse
                            // failure just lets the next row try.
                            if (!StrUtilsEx.HasLength(path))
                            {
                                try
                                {
                                    path = Path.GetDirectoryName(file.FileName);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // A NULL filegroup marks the row as a log file and leaves Filegroup
                            // unset.
                            if (sw.IsDBNull(3))
                            {
                                file.IsLog = true;
                            }
                            else
                            {
                                file.Filegroup = sw.GetString(3).Trim();
                            }

                            file.Size = sw.GetString(4).Trim();
                            file.Maxsize = sw.GetString(5).Trim();
                            file.Growth = sw.GetString(6).Trim();
                            // Log files are left out of the total, so a 1280-page data file plus a
                            // 640-page log gives intOffSet 1280.
                            if (!file.IsLog)
                                intOffSet += sw.GetInt32(7);

                            dbi.FileInfos.Add(file);
                        }
                    }
                    // The first PRIMARY file's size text is replaced by the total of all data
                    // files, scaled to KB, MB or GB. For example, 300000 pages are 2400000 KB,
                    // which is over 1024 and becomes 2343.75 MB, then over 1048576 and ends as
                    // 2.288818359375 GB. With a zero total, sizes stay as the server reported
                    // them.
                    foreach (DBInfo.FileInfo file in dbi.FileInfos)
                    {
                        if ((intOffSet != 0) && (file.Filegroup == "PRIMARY"))
                        {
                            string mask = "{0} {1}";
                            double dbSize = intOffSet * 8;

                            file.Size = string.Format(CultureInfo.CurrentCulture, mask, dbSize, "KB");
                            // The checks run one after another and each overwrites the last, so
                            // the largest unit whose threshold is passed wins; the number is not
                            // rounded.
                            if (dbSize > 1024) //more then 1024K
                                file.Size = string.Format(CultureInfo.CurrentCulture, mask, dbSize / 1024d, "MB");

                            if (dbSize > 1048576)                           //mor then 1024 MB
                                file.Size = string.Format(CultureInfo.CurrentCulture, mask, dbSize / 1048576d, "GB");

                            // Only one PRIMARY entry is rewritten, even when that group holds
                            // several files.
                            break;
                        }
                    }

                }
                catch (Exception)
                {
                }
                #endregion

                #region data groups
                try
                {
                    // Is2005 picks which catalog source lists the filegroups; both return the
                    // group name in column 0.
                    using (SqlDataReader sw = (SqlDataReader)
                        m_database.ExecuteReader(Is2005 ?
                            strSelectUserFileGroups2005 : strSelectUserFileGroups))
                    {
                        while (sw.Read())
                        {
                            bool isFound = false;
                            string strGroupName = sw.GetString(0).Trim();
                            // PRIMARY never gets a placeholder file.
                            if (!StrUtilsEx.AreEqual("PRIMARY", strGroupName))
                            {
                                foreach (DBInfo.FileInfo file in dbi.FileInfos)
                                {
                                    if (StrUtilsEx.HasLength(file.Filegroup) &&
                                        !StrUtilsEx.AreEqual("PRIMARY", file.Filegroup) &&
                                        StrUtilsEx.AreEqual(file.Filegroup, strGroupName))
                                    {

                                        isFound = true;
                                    }
                                }

                                // A group that no listed file belongs to gets a placeholder
                                // FileInfo with fixed size, max size and growth text. A group
                                // named Archive yields Name ArchiveGr and FileName
                                // path\ArchiveGr.ndf. The placeholder joins FileInfos, so later
                                // groups also see it.
                                if (!isFound)
                                {
                                    DBInfo.FileInfo file = new DBInfo.FileInfo();
                                    file.Filegroup = strGroupName;
                                    file.Name = strGroupName + "Gr";
                                    file.FileName = path + "\\" + file.Name + ".ndf";
                                    file.Size = "1 MB";
                                    file.Maxsize = "Unlimited";
                                    file.Growth = "10%";
                                    if (Is2005)
                                    {
                                        try
                                        {
                                            // The type code is trimmed and upper-cased before
                                            // comparing with "FD"; a read failure leaves
                                            // IsFilestream as the new FileInfo set it.
                                            file.IsFilestream = sw.GetString(1).Trim().ToUpper() == "FD";
                                        }
                                        catch { }
                                    }
                                    dbi.FileInfos.Add(file);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion



                #region SQL 2005
                try
                {
                    // Page verify is read only when m_isServer2005 is set, and applied only when
                    // dbi is a DBInfo2005.
                    if (m_isServer2005)
                    {
                        using (SqlDataReader sw = (SqlDataReader)m_database.ExecuteReader(string.Format(CultureInfo.CurrentCulture, sqlPageVerify, dbi.EscapedName)))
                        {
                            while (sw.Read())
                            {
                                if (dbi is DBInfo2005)
                                {
                                    // 0, 1 and 2 map to None, TornPageDetection and Checksum; any
                                    // other byte leaves PageVerify unchanged.
                                    switch (sw.GetByte(1))
                                    {
                                        case 0:
                                            ((DBInfo2005)(dbi)).PageVerify = PageVerify2005.None;
                                            break;
                                        case 1:
                                            ((DBInfo2005)(dbi)).PageVerify = PageVerify2005.TornPageDetection;
                                            break;
                                        case 2:
                                            ((DBInfo2005)(dbi)).PageVerify = PageVerify2005.Checksum;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion
                
                #region other properties
                try
                {
                    // {0} in the property query is filled with dbi.EscapedName.
                    using (SqlDataReader sw = (SqlDataReader)
                        m_database.ExecuteReader(string.Format(CultureInfo.CurrentCulture, sqlProps, dbi.EscapedName)))
                    {
                        // A SELECT without FROM returns one row. Each property is copied only when
                        // non-NULL, so a NULL keeps the value dbi already holds.
                        while (sw.Read())
                        {
                            if (!sw.IsDBNull(0))
                                dbi.Collate = sw.GetString(0);

                            if (!sw.IsDBNull(1))
                                dbi.Recovery = sw.GetString(1);

                            // Flag properties arrive as integers and become true only for 1; 0 or
                            // any other value gives false.
                            if (!sw.IsDBNull(2))
                                dbi.AutoClose = (sw.GetInt32(2) == 1);

                            if (!sw.IsDBNull(3))
                                dbi.AutoCreateStat = (sw.GetInt32(3) == 1);

                            if (!sw.IsDBNull(4))
                                dbi.AutoShrink = (sw.GetInt32(4) == 1);

                            if (!sw.IsDBNull(5))
                                dbi.AutoUpdateStat = (sw.GetInt32(5) == 1);

                            if (!sw.IsDBNull(6))
                                dbi.CloseCursor = (sw.GetInt32(6) == 1);

                            // 1 means local cursors by default; any other value, including 0,
                            // selects Global.
                            if (!sw.IsDBNull(7))
                                dbi.DefCursor = (sw.GetInt32(7) == 1 ? DefCursor.Local : DefCursor.Global);

                            if (!sw.IsDBNull(8))
                                dbi.AnsiNullDef = (sw.GetInt32(8) == 1);

                            if (!sw.IsDBNull(9))
                                dbi.AnsiNulls = (sw.GetInt32(9) == 1);

                            if (!sw.IsDBNull(10))
                                dbi.AnsiPadding = (sw.GetInt32(10) == 1);

                            if (!sw.IsDBNull(11))
                                dbi.AnsiWarning = (sw.GetInt32(11) == 1);

                            if (!sw.IsDBNull(12))
                                dbi.ArithAbort = (sw.GetInt32(12) == 1);

                            if (!sw.IsDBNull(13))
                                dbi.ConcatenateNulls = (sw.GetInt32(13) == 1);

                            if (!sw.IsDBNull(14))
                                dbi.NumRoundAbort = (sw.GetInt32(14) == 1);

                            if (!sw.IsDBNull(15))
                                dbi.QuotedIdent = (sw.GetInt32(15) == 1);

                            if (!sw.IsDBNull(16))
                                dbi.RecursTriggers = (sw.GetInt32(16) == 1);

                            // Torn page detection is stored only on a DBInfo2000; other DBInfo
                            // types ignore this column.
                            if (!sw.IsDBNull(17) && dbi is DBInfo2000)
                                ((DBInfo2000)(dbi)).PageVerify = ((sw.GetInt32(17) == 1) ? PageVerify.Torn : PageVerify.None);

                            // Any updateability text other than READ_ONLY clears DbReadOnly.
                            if (!sw.IsDBNull(18))
                                dbi.DbReadOnly = (sw.GetString(18) == "READ_ONLY");

                            if (!sw.IsDBNull(19))
                            {
                                // Unrecognised user-access text leaves RestrAccess unchanged.
                                switch (sw.GetString(19))
                                {
                                    case "SINGLE_USER":
                                        dbi.RestrAccess = RestrictAccess.Single;
                                        break;
                                    case "RESTRICTED_USER":
                                        dbi.RestrAccess = RestrictAccess.Restricted;
                                        break;
                                    case "MULTI_USER":
                                        dbi.RestrAccess = RestrictAccess.Multiple;
                                        break;
                                }
                            }

                            if (!sw.IsDBNull(20))
                                dbi.IsFulltext = (sw.GetInt32(20) == 1);
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                #region extended postperties
                try
                {
                    // Cleared before the query so a reload does not keep old properties; values
                    // read before a failure stay in the collection.
                    dbi.ExProperties.Clear();
                    using (SqlDataReader sw = (SqlDataReader)
                        m_database.ExecuteReader(sqlExtended))
                    {
                        while (sw.Read())
                        {
                            // The value is stored exactly as GetValue returns it, without
                            // conversion.
                            dbi.ExProperties.Add(sw.GetString(0).Trim(), sw.GetValue(1));
                        }
                    }
                }
                catch (Exception)
                {
                }
                #endregion
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every exit path, including failures that skipped the remaining sections.
                m_database.CloseConnection();
            }
        }

        /// <summary>
        /// Rules are tried in order and the first match decides. Including dependents in AllObjects
        /// or Both mode returns true before anything else. Otherwise Granularity returns false, as
        /// does a selection of at most one structure row in Both or AllObjects mode, or a selection
        /// made only of one type listed in CheckOneOnly.
        /// </summary>
        private bool CheckParserEnable(DBInfo dbi)
        {
            #region check
            if (Options.IncludeDependent)
            {
                if (Options.Mode == SelsaRen.Script.Enums.Mode.AllObjects || Options.Mode == SelsaRen.Script.Enums.Mode.Both)
                    return true;
            }

            if (Options.Granularity)
                return false;

            // IsOneObject also returns true when no row is selected, so an empty selection returns
            // false here in Both mode.
            if (IsOneObject(dbi, true) && (Options.Mode == SelsaRen.Script.Enums.Mode.Both))
                return false;

            // Checked before the AllObjects single-row rule; both lead to false, so the order only
            // changes which test ends the method.
            if (CheckOneOnly(dbi))
                return false;

            if ((Options.Mode == SelsaRen.Script.Enums.Mode.AllObjects) && IsOneObject(dbi, true))
                return false;
            #endregion

            return true;
        }

        /// <summary>
        /// Returns true when every selected structure row has the same type, and that type is one
        /// of the listed ones. Types tied to newer servers are tested only once
        /// m_database.DBVersion reaches them. With no selected rows, the first test, for Function,
        /// already returns true.
        /// </summary>
        private bool CheckOneOnly(DBInfo dbi)
        {
            #region check one only

            if (IsOneTypeOnly(dbi, SqlObjClass.Function))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.User))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.Procedure))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.Default))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.UserDataType))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.Procedure_ExtendedStp))
                return true;
            if (IsOneTypeOnly(dbi, SqlObjClass.Role))
                return true;
            #region SQL 2005 only
            // Strictly greater than VERSION_2000, so a server at that version skips these types.
            if (m_database.DBVersion > SqlCommon.VERSION_2000)
            {
                if (IsOneTypeOnly(dbi, SqlObjClass.PartitionFunction))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Schema))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Service))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Route))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Synonym))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Assembly))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Queue))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Certificate))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.DDLTrigger))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.PartitionScheme))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Aggregate))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.Login))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.EventNotification))
                    return true;
            }
            #endregion
            #region SQL 2012 only
            // From VERSION_2012 upward the two XML-related types are also tested.
            if (m_database.DBVersion >= SqlCommon.VERSION_2012)
            {
                if (IsOneTypeOnly(dbi, SqlObjClass.SelectiveXmlIndex))
                    return true;
                if (IsOneTypeOnly(dbi, SqlObjClass.XmlSchemaCollection))
                    return true;
            }
            #endregion
            #endregion

            return false;
        }

        /// <summary>
        /// Scans every structure row and returns false as soon as a selected row of another type
        /// appears. Rows of the given type and unselected rows never change the result, so an empty
        /// or fully unselected set gives true.
        /// </summary>
        private bool IsOneTypeOnly(DBInfo dbi, SqlObjClass type)
        {
            bool oneTypeOnly = true;

            foreach (BaseRow row in dbi.StructureRows.Values)
            {
                if (row.Type != type)
                {
                    // Selected means Checked differs from Options.TreatObjsScr and the row is not
                    // Matched; with TreatObjsScr true, an unchecked and unmatched row counts as
                    // selected.
                    if ((row.Checked ^ Options.TreatObjsScr) && !row.Matched)
                    {
                        oneTypeOnly = false;
                        break;
                    }
                }
            }

            return oneTypeOnly;
        }

        /// <summary>
        /// Tests if only one object of all objects is checked.
        /// </summary>
        /// <param name="dbi">The <see cref="DBInfo"/>.</param>
        /// <param name="isStr">Indicates if the test is performed for structures or data rows.</param>
        /// <returns>
        /// Whether only one object of all objects is checked or not.
        /// </returns>
        private bool IsOneObject(DBInfo dbi, bool isStr)
        {
            // Counts rows selected by the same XOR rule as IsOneTypeOnly, drawn from StructureRows
            // when isStr is true and from DataRows otherwise.
            int numChecked = 0;

            foreach (BaseRow row in ((isStr) ? dbi.StructureRows.Values : dbi.DataRows.Values))
            {
                if ((row.Checked ^ Options.TreatObjsScr) && !row.Matched)
                {
                    numChecked++;
                }

                // Stops at the second selected row instead of scanning the rest.
                if (numChecked > 1)
                {
                    return false;
                }
            }

            // Reached with zero or one selected row, so an empty selection also gives true.
            return true;
        }

        /// <summary>
        /// Collects every output path the run will produce for dbi into files, with the path as
        /// both key and value, so the SortedList holds each path once and in sorted order. Object
        /// paths come from GenerateFileName without creating directories. Pre-processing,
        /// post-processing and create-database files are added only when their options are on.
        /// </summary>
        private void FillFileNamesList(string targetDirectory, SortedList<string, string> files, ICollection objects, DBInfo dbi)
        {
            foreach (BaseRow row in objects)
            {
                // false keeps GenerateFileName from creating folders, so building this list makes
                // no directories.
                string fileName = GenerateFileName(targetDirectory, dbi, row, false);
                if (!files.ContainsKey(fileName))
                {
                    files.Add(fileName, fileName);
                }
            }

            if (Options.PreScriptMode != ScriptProcessing.None)
            {
                // The literal already ends in .sql and the extension is appended after it. With
                // target out and SQL file output this gives out\preprocessing.sql.sql; otherwise
                // it gives out\preprocessing.sql.vbs.
                string fileName = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}.{2}",
                    targetDirectory,
                    "preprocessing.sql",
                    (Options.OutputType == OutputType.SQLFile) ? "sql" : "vbs");
                if (!files.ContainsKey(fileName))
                {
                    files.Add(fileName, fileName);
                }
            }
            if (Options.PostScriptMode != ScriptProcessing.None)
            {
                string fileName = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}.{2}",
                    targetDirectory,
                    "postprocessing.sql",
                    (Options.OutputType == OutputType.SQLFile) ? "sql" : "vbs");
                if (!files.ContainsKey(fileName))
                {
                    files.Add(fileName, fileName);
                }
            }

            // One file per server and database, named server_database plus the extension, when
            // create-database or filegroup scripting is on; EncodeFileName is applied only to that
            // name, not to the directory.
            if ((Options.IsScriptCreateDb || Options.IsScriptFilegroups))
            {
                string dbname = string.Format(CultureInfo.CurrentCulture, "{0}_{1}.{2}"
                    , m_project.Database.DatabaseInfo.ServerName
                    , dbi.Name
                    , (Options.OutputType == OutputType.SQLFile) ? "sql" : "vbs");

                string fileName = string.Format(CultureInfo.CurrentCulture, "{0}\\{1}",
                    targetDirectory,
                    dbname.EncodeFileName());
                if (!files.ContainsKey(fileName))
                {
                    files.Add(fileName, fileName);
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Processes structures.
        /// </summary>
        /// <param name="dbi">database info object</param>
        /// <param name="isFirst">is first database</param>
        private void ProcessStructures(DBInfo dbi, bool isFirst)
        {
            // Reset so any GenerateFileName call during this pass strips the " [Data]" suffix from
            // mapped names.
            m_isProcessingData = false;
            // The rows returned here are what WriteObjectsWithTransactions writes further down.
            ArrayList arrSortedRows = GetSortedCheckedObjects(dbi.StructureRows.Values);

            // Package outputs (C# or .NET executable) get a different progress message from plain
            // script output.
            if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
            {
                string text = string.Format(CultureInfo.CurrentCulture, strings.ProgressGenScriptPackage2, dbi.Name);
                SetCliMessage(text);
            }
            else
            {
                string text = string.Format(CultureInfo.CurrentCulture, strings.ProgressGenScript2, dbi.Name);
                SetCliMessage(text);
            }
            
            string DbInfoName = dbi.Name;
            // dbi.Name is swapped for the altered name while writing, so the file path and the
            // DBInfo writers below see that name; the original is put back once the writer is
            // closed.
            dbi.Name = CheckIfNameIsAltered(dbi.Name);
            
            string filePath = GetFilePathForSingleFile(dbi.Name);

            // The file is created or truncated for the first database and appended to for later
            // ones, so several databases share one script file.
            using (StreamWriter sw = new StreamWriter(filePath, !isFirst, Options.FilesEncoding))
            {
                // Preprocessing and the level setup are written once, at the head of the shared
                // file.
                if (isFirst)
                {
                    PreprocessingScript(sw, dbi);
                    sw.Write(ScriptLevelForSingle(true, dbi, true)); // create levels
                }

                // Create-database output takes precedence and receives the filegroup option
                // itself. When it is off, filegroups are written only if requested and dbi has
                // them. The flag passed to WriteFilegroups is true for package output types.
                if (Options.IsScriptCreateDb)
                {
                    dbi.WriteCreateDatabase(sw, Options.IsScriptFilegroups, Options);

                    String textToBeWriten = String.Format("Creating database script for {0}", dbi.Name);
                    SetCliMessage(textToBeWriten);
                }
                else if (Options.IsScriptFilegroups && dbi.IsFileGroups)
                {
                    dbi.WriteFilegroups(
                        sw,
                        Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable);

                    String textToBeWriten = String.Format("Creating filegroup script for {0}", dbi.Name);
                    SetCliMessage(textToBeWriten);
                }
                
                // After any create statement come the USE statement, then extended properties,
                // then the objects, in that order.
                WriteUseDatabaseStatement(sw, dbi, false);
                dbi.WriteExtendedProperties(sw, Options);
                WriteObjectsWithTransactions(sw, dbi, arrSortedRows);
                
                // Only the first call records the file in m_generatedFiles; later databases append
                // to that same file.
                if (isFirst)
                {                    
                    var singleResult = new SeparateResult(dbi);
                    singleResult.FileName = filePath;
                    m_generatedFiles.Add(singleResult);
                }
            }

            // Puts the real database name back so later steps see it instead of the altered one.
            dbi.Name = DbInfoName;            
        }

        /// <summary>
        /// Checks if database alter name option is checked and the name is altered
        /// </summary>
        /// <param name="name">Database name</param>
        /// <returns></returns>
        public string  CheckIfNameIsAltered(string name)
        {
            #region CLI
            // use name for wich flag is turned on
            if(!ScriptProject.IsGuiMode)
            {
                // In CLI mode the rename map comes from the project options, keyed by original
                // database name; a name without an entry is returned as is.
                Dictionary<string, string> dbFlags = ScriptProject.Instance.Options.AlterDbNames;

                if (dbFlags.ContainsKey(name))
                    return dbFlags[name];
                else
                    return name;
            }
            #endregion
            #region GUI
            else
            {
                // In GUI mode the axAlterDatabaseItem singleton decides both whether a rename
                // applies and what the new name is.
                if (axAlterDatabaseItem.Instance.isDbNameChanged(name))
                    return axAlterDatabaseItem.Instance.GetAlterDbName(name);
                else
                    return name;
            }
            #endregion
        }

        /// <summary>
        /// Embedds postprocessing script after script generation.
        /// </summary>
        /// <param name="sw">Text writer - opened script file.</param>
        /// <param name="dbi">database info object.</param>
        private void PostprocessingScript(TextWriter sw, DBInfo dbi)
        {
            // Any exception, such as a missing post-script file, is swallowed so generation
            // continues; text already written to sw stays.
            try
            {
                // Modes other than Embeded and External write nothing; a null dbi only changes the
                // progress message.
                switch (Options.PostScriptMode)
                {
                    case ScriptProcessing.Embeded:
                        {
                            if (dbi == null)
                            {
                                SetCliMessage("Creating postprocessing script");
                            }
                            else
                            {
                                String textToBeWriten = 
                                    String.Format(
                                    CultureInfo.CurrentCulture, 
                                    "Creating postprocessing script for {0}", 
                                    dbi.Name);

                                SetCliMessage(textToBeWriten);
                            }

                            // The newline comes before the post script so the script starts on its
                            // own line after the last generated text.
                            sw.WriteLine();
                            sw.Write(Options.PostScriptEmbeded);
                        }
                        break;
                    case ScriptProcessing.External:
                        {
                            if (dbi == null)
                            {
                                SetCliMessage("Creating postprocessing script");
                            }
                            else
                            {
                                String textToBeWriten =
                                    String.Format(
                                    CultureInfo.CurrentCulture,
                                    "Creating postprocessing script for {0}",
                                    dbi.Name);
                                SetCliMessage(textToBeWriten);
                            }
                            sw.WriteLine();
                            // The whole file is read into memory and copied; StreamReader defaults
                            // to UTF-8 with byte-order-mark detection, independent of
                            // Options.FilesEncoding.
                            using (StreamReader sr = new StreamReader(Options.PostScriptFile))
                                sw.Write(sr.ReadToEnd());

                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Embedds preprocessing script after script generation.
        /// </summary>
        /// <param name="sw">Text writer - opened script file.</param>
        /// <param name="dbi">database info object.</param>
        private void PreprocessingScript(TextWriter sw, DBInfo dbi)
        {
            // Mirrors PostprocessingScript, but the newline follows the script text so the
            // generated output starts on a fresh line; failures are swallowed the same way.
            try
            {
                switch (Options.PreScriptMode)
                {
                    case ScriptProcessing.Embeded:
                        {
                            if (dbi == null)
                            {
                                SetCliMessage("Creating preprocessing script");
                            }
                            else
                            {
                                String textToBeWriten =
                                  String.Format(
                                  CultureInfo.CurrentCulture,
                                  "Creating preprocessing script for {0}",
                                  dbi.Name);
                                SetCliMessage(textToBeWriten);
                            }

                            sw.Write(Options.PreScriptEmbeded);
                            sw.WriteLine();
                        }
                        break;
                    case ScriptProcessing.External:
                        {
                            if (dbi == null)
                            {
                                SetCliMessage("Creating preprocessing script");
                            }
                            else
                            {
                                String textToBeWriten =
                                  String.Format(
                                  CultureInfo.CurrentCulture,
                                  "Creating preprocessing script for {0}",
                                  dbi.Name);
                                SetCliMessage(textToBeWriten);
                            }

                            // If the file cannot be opened, neither its text nor the following
                            // newline is written.
                            using (StreamReader sr = new StreamReader(Options.PreScriptFile))
                                sw.Write(sr.ReadToEnd());
                            sw.WriteLine();
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks for duplicated file names and renames them appropriately.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// The new file name, which is either the same as the one provided, 
        /// or a new one if the one provided already exists.
        /// </returns>
        private string CheckDuplicatedFileNames(string fileName)
        {
            // Trimmed first so names that differ only by outer spaces map to the same key.
            fileName = fileName.Trim();

            int fileCount;
            // m_dicFileNames maps each used name to the last suffix number handed out for it; when
            // it is null nothing is tracked and the trimmed name comes back unchanged.
            if (m_dicFileNames != null && m_dicFileNames.TryGetValue(fileName, out fileCount))
            {
                fileCount++;

                int index = fileName.LastIndexOf(".");
                string name = string.Empty;
                string extension = string.Empty;

                // Requiring index > 0 keeps a leading dot as part of the name, so ".sql" gets no
                // extension split and becomes ".sql(1)".
                if (index > 0)
                {
                    name = fileName.Substring(0, index);
                    extension = fileName.Substring(index);
                }
                else
                {
                    name = fileName;
                }

                // Cap the number of times to try to rename a duplicated file at max int - 
                // Shouldn't be a problem, that is unlikely to happen.
                for (int i = fileCount; i < int.MaxValue; i++)
                {
                    // Example: "Orders.sql" seen once has count 0, so the first try is
                    // "Orders(1).sql". If that is free, "Orders.sql" is set to 1 and
                    // "Orders(1).sql" is registered with 0, so the next duplicate starts at
                    // "Orders(2).sql".
                    string temp = string.Format(CultureInfo.CurrentCulture, "{0}({1}){2}", name, i, extension);
                    if (!m_dicFileNames.ContainsKey(temp))
                    {
                        // Storing i lets the next search resume after it instead of rescanning
                        // from 1; registering the new name makes a later file with that exact name
                        // get renamed too.
                        m_dicFileNames[fileName] = i;
                        m_dicFileNames.Add(temp, 0);

                        return temp;
                    }
                }
            }
            else
            {
                if (m_dicFileNames != null)
                {
                    m_dicFileNames.Add(fileName, 0);
                }
            }

            // Reached for first-time names and whenever no tracking dictionary exists.
            return fileName;
        }

        /// <summary>
        /// With createDbDirectory set, output goes into a subfolder named after the encoded,
        /// trimmed database name; otherwise Options.OutputDirectory is returned unchanged.
        /// </summary>
        private string GetTargetDirectory(DBInfo dbi, bool createDbDirectory)
        {
            if (createDbDirectory)
            {
                // Path.Combine does not end its result with a separator, so one is added only when
                // OutputDirectory itself ended in a backslash: out\ with database Sales gives
                // out\Sales\, while out gives out\Sales.
                string targetDir = Path.Combine(Options.OutputDirectory, dbi.Name.EncodeFileName().Trim());

                // make sure that the target dir ends in / to avoid some problems with raltive
                // paths in the generated files.
                if (Options.OutputDirectory.EndsWith("\\") && !targetDir.EndsWith("\\"))
                    targetDir = targetDir + "\\";

                return targetDir;
            }
            else
            {
                return Options.OutputDirectory;
            }
        }

        /// <summary>
        /// Builds the full path of one object's script file. It uses the type-to-file-name mapping
        /// when one exists for the object's type, and a database_owner_name_type.sql pattern
        /// otherwise. The parent directory is created only when createDir is true.
        /// </summary>
        private string GenerateFileName(string targetDirectory, DBInfo dbi, BaseRow obj, bool createDir)
        {
            // Extended stored procedures share the Procedure mapping entry.
            SqlObjClass objType = obj.Type == SqlObjClass.Procedure_ExtendedStp ? SqlObjClass.Procedure : obj.Type;

            // A null item means no mapping for this type. The item is shared, and its FileName is
            // edited in place below: " [Data]" is appended once when processing data for source
            // control or script-folder output, and removed otherwise, so each call corrects the
            // suffix left by the previous one.
            DbTypeToFileNameMapItem fileNameMapItem = Options.MapDbTypeToFileName[objType];
            string fileName;

            // There is a new rule that files must be unique.
            // If we are processing data we must suffix data file names with " [Data]".
            // However, the File Name Mapping feature allows users
            // to specify file name and path for any type of (supported) database object.
            if (fileNameMapItem != null)
            {
                // make sure that we don't ad the  " [Data]" suffix multiple times.
                if (m_isProcessingData && (ScriptProject.Instance.Options.IsWriteToScc || ScriptProject.Instance.Options.OutputType == OutputType.ScriptFolder))
                    while (fileNameMapItem.FileName.Contains(" [Data]") == false)
                        fileNameMapItem.FileName = fileNameMapItem.FileName + " [Data]";
                else
                    while (fileNameMapItem.FileName.Contains(" [Data]"))
                        fileNameMapItem.FileName = fileNameMapItem.FileName.Replace(" [Data]", String.Empty);

                // Schema-scoped types use SchemaName when the row implements
                // ISql2005SchemaScopedObject and fall back to Owner; other types pass an empty
                // schema.
                string schema = string.Empty;
                if (DbTypeToFileNameMap.IsSchemaScoped(obj.Type))
                {
                    ISql2005SchemaScopedObject ssrow =  obj as ISql2005SchemaScopedObject;
                    schema = ssrow == null ?  obj.Owner : ssrow.SchemaName;
                }               

                // The server name comes from the project's connection info, not from dbi.
                fileName = fileNameMapItem.BuildFileName(
                    m_project.Database.DatabaseInfo.ServerName, 
                    dbi.Name, 
                    schema, 
                    obj.Name);
            }
            else
            {
                // Default pattern: database Sales, owner dbo, object Orders and ObjectTypeName
                // Table give Sales_dbo_Orders_Table, which is then trimmed, passed through
                // EncodeFileName and given .sql.
                fileName = string.Format(CultureInfo.CurrentCulture, "{0}_{1}_{2}_{3}",
                    dbi.Name,
                    obj.Owner,
                    obj.Name,
                    obj.ObjectTypeName);
                fileName = fileName.Trim().EncodeFileName();

                // without these extensions SVN doesn't add the files.
                fileName += ".sql";
            }

            // Build the complete path to the file.
            string fileWithPath = System.IO.Path.Combine(targetDirectory, fileName);

            // make sure that the directory is created before attempting to write the file.
            string objTypeDir = System.IO.Path.GetDirectoryName(fileWithPath);
            // The directory is taken from the combined path, so any folders the mapped file name
            // adds are created too when createDir is set.
            if (createDir && !System.IO.Directory.Exists(objTypeDir))
            {
                System.IO.Directory.CreateDirectory(objTypeDir);
            }

            return fileWithPath;
        }
        #endregion

        #endregion
    }
}
