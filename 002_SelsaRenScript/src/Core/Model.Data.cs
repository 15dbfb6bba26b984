/*
 * Writes the SQL script files for one database. ProcessStructuresSeparate writes an optional
 * settings file, then a create-database or filegroup script, then one file per checked structure
 * object through ScriptObject. ProcessData appends a database's data script to one shared file,
 * while ProcessDataSeparate writes one data file per checked row. The data paths bracket their
 * DELETE and INSERT statements with WriteConstraints and a transaction. Every file written is
 * recorded in m_generatedFiles. ScriptObject temporarily changes flags on
 * dbi.Scripting.FormatProvider.Options, so code that reads those flags during the call sees the
 * changed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SelsaRen.Common;
using SelsaRen.Common.Cli;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logger;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Scripting.Options;
using SelsaRen.Common.UI;
using System.Linq;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI;

namespace SelsaRen.Script.Core
{
    internal partial class Model
    {
        /// <summary>
        /// Writes the structure scripts into the database's target directory, in this order: the
        /// settings file, then either the create-database script or the filegroup-only script, then
        /// one file per checked object. Every file is overwritten (append false) and added to
        /// m_generatedFiles.
        /// </summary>
        private void ProcessStructuresSeparate(DBInfo dbi, bool createDbDirectory)
        {
            // Only checked structure rows are returned, already sorted, and that order is the
            // order in which the object files are produced.
            ICollection rows = GetSortedCheckedObjects(dbi.StructureRows.Values);

            string targetDirectory = GetTargetDirectory(dbi, createDbDirectory);

            // CSharp and NETExecutable outputs get the "package" progress text and every other
            // output type gets the plain script text; ProcessData and ProcessDataSeparate repeat
            // the same split.
            if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
            {
                SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScriptPackage2, dbi.Name));
            }
            else
            {
                SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScript2, dbi.Name));
            }

            if (Options.CreateDatabaseSettingsFile)
            {
                // The settings file stores the collation and script compatibility, and its result
                // is the only one built with the second constructor argument set to true.
                string file = DatabaseSettingsInfo.Save(targetDirectory, dbi.Collate, dbi.Scripting.FormatProvider.Options.ScriptCompatibility);
                m_generatedFiles.Add(new SeparateResult(dbi, true) { Result = file });
            }

            if (Options.IsScriptCreateDb)
            {
                // The create-database file and the filegroup file get the same name from server
                // and database name, and only one of the two branches runs for a given call.
                string file = Path.Combine(targetDirectory, BuildFileNameForDb(m_project.Database.DatabaseInfo.ServerName, dbi.Name));

                using (StreamWriter sw = new StreamWriter(file, false, Options.FilesEncoding))
                {
                    string statusMessage = string.Format(CultureInfo.CurrentCulture, "Creating database script for {0}", dbi.Name);
                    SetCliMessage(statusMessage);

                    // A header and footer from ScriptLevelForSeparate with a null object wrap the
                    // database-level statements.
                    sw.Write(ScriptLevelForSeparate(true, null, dbi));
                    // Filegroups are passed in through IsScriptFilegroups here, which is why the
                    // filegroup-only branch runs only when the create-database script is off.
                    dbi.WriteCreateDatabase(sw, Options.IsScriptFilegroups, Options);
                    sw.Write(ScriptLevelForSeparate(false, null, dbi));

                    // Unlike the per-object results, this result carries no DBInfo.
                    m_generatedFiles.Add(new SeparateResult { Result = file });

                    sw.Flush();
                    sw.Close();
                }
            }
            else if (Options.IsScriptFilegroups && dbi.IsFileGroups)
            {
                string tableFilegroups = BuildFileNameForDb(m_project.Database.DatabaseInfo.ServerName, dbi.Name);
                string fileNameFilegroup = Path.Combine(targetDirectory, tableFilegroups);

                using (StreamWriter sw = new StreamWriter(fileNameFilegroup, false, Options.FilesEncoding))
                {
                    sw.Write(ScriptLevelForSeparate(true, null, dbi));

                    if (Options.IsScriptFilegroups && dbi.IsFileGroups)
                    {
                        string statusMessage = string.Format(CultureInfo.CurrentCulture,
                            "Creating filegroup script for {0}", dbi.Name);
                        SetCliMessage(statusMessage);

                        // The second argument is true only for CSharp and NETExecutable outputs,
                        // the same test used for the progress message.
                        dbi.WriteFilegroups(sw, (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable));
                    }
                    sw.Write(ScriptLevelForSeparate(false, null, dbi));

                    m_generatedFiles.Add(new SeparateResult { Result = fileNameFilegroup });

                    sw.Flush();
                    sw.Close();
                }
            }

            foreach (BaseRow obj in rows)
            {
                // The path returned by CheckDuplicatedFileNames is the one opened and recorded, so
                // a changed name there changes the file name in m_generatedFiles as well.
                string file = GenerateFileName(targetDirectory, dbi, obj, true);
                file = CheckDuplicatedFileNames(file);

                using (StreamWriter sw = new StreamWriter(file, false, Options.FilesEncoding))
                {
                    SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScriptForObj, obj.ObjectTypeName, obj.Name));

                    // dataMode is false, so the USE statement follows IsUseDb rather than
                    // IsUseDbData.
                    ScriptObject(sw, obj, dbi, false);
                    m_generatedFiles.Add(new SeparateResult(dbi) { Result = file });

                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Returns the one file that data for a database is written to. When Granularity is set it
        /// throws InvalidOperationException, because no single path exists then. CSharp and
        /// NETExecutable use TempFile. With GenerateMultipleFiles the path is OutputDirectory
        /// joined with TagsHelper's per-database name. Otherwise Singlefile uses OutputFile and any
        /// other type uses TempFile; for example, VBScript without multiple files goes to TempFile.
        /// </summary>
        private String GetFilePathForSingleFile(string dbName)
        {
            if (Options.Granularity)
            {
                throw new InvalidOperationException();
            }

            switch (Options.OutputType)
            {
                case OutputType.CSharp:
                case OutputType.NETExecutable:
                    return Options.TempFile;

                default:
                    string filePath;
                    if (Options.GenerateMultipleFiles)
                    {
                        string fileName = TagsHelper.Instance.GetFilenameSingleForDB(dbName, Options);
                        filePath = Path.Combine(Options.OutputDirectory, fileName);
                    }
                    else
                    {
                        filePath = Options.OutputType == OutputType.Singlefile ? Options.OutputFile : Options.TempFile;
                    }
                    return filePath;
            }
        }

        /// <summary>
        /// For a view whose count is not loaded yet, this queries GetViewRowCount and sets
        /// IsRowLoad, so later calls reuse the cached obj.Rows. For tables and already-loaded views
        /// it returns obj.Rows unchanged.
        /// </summary>
        private long GetScriptedRowCount(DBInfo dbi, DataRow obj)
        {
            if (obj.Reference is SqlView && !obj.IsRowLoad)
            {
                obj.Rows = GetViewRowCount(obj.StoreFullQualifiedName, dbi.Name);
                obj.IsRowLoad = true;
            }

            return obj.Rows;
        }

        /// <summary>
        /// Writes one database's data into the single output file. isFirst marks the first database
        /// written. The order is: optional preprocessing and header, USE, transaction start, SET
        /// options, constraints before, optional DELETEs, INSERTs, constraints after, transaction
        /// end, footer and postprocessing.
        /// </summary>
        private void ProcessData(DBInfo dbi, bool isFirst)
        {
            // The flag is set before the empty check, so it stays set even when this database has
            // no data rows.
            m_isProcessingData = true;

            ArrayList rows = GetSortedCheckedObjectsForData(dbi.DataRows.Values);
            // With no checked data rows it returns before opening the file, so nothing is written
            // or recorded for this database.
            if (rows.Count == 0)
            {
                return;
            }

            if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
            {
                if (Options.Mode == Mode.Data)
                {
                    SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScriptPackage2, dbi.Name));
                }
            }
            else
            {
                if (Options.Mode == Mode.Data)
                {
                    SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScript2, dbi.Name));
                }
            }

            string dbName = dbi.Name;
            // When CheckIfNameIsAltered gives a different name, that name is used to build the
            // file path instead of dbi.Name.
            if (dbi.Name != CheckIfNameIsAltered(dbi.Name))
            {
                dbName = CheckIfNameIsAltered(dbi.Name);
            }

            string filePath = GetFilePathForSingleFile(dbName);

            // if script is in data (1) by default should only append existing file but
            // for some reason if file does not exists it must create new one... that is even 
            // if generation is set to "Both"(2)
            // For the second mode we must to create file if file does not exists
            // so it is logic to have that we add data if we are not first
            bool appendToFile;
            // Example for Data mode with three databases: the first call opens with append false
            // and truncates the file, and the second and third calls append. In Both mode every
            // call appends.
            if (Options.Mode == Mode.Both)
            {
                appendToFile = true;
            }
            else
            {
                appendToFile = !isFirst;
            }

            // With append true, StreamWriter still creates the file when it does not exist yet.
            StreamWriter sw = new StreamWriter(filePath, appendToFile, Options.FilesEncoding);
            try
            {
                // The preprocessing script and the single-file header are written only once, for
                // the first database, and only in Data mode; in Both mode this method writes
                // neither.
                if (Options.Mode == Mode.Data)
                {
                    if (isFirst)
                    {
                        PreprocessingScript(sw, dbi);
                        sw.Write(ScriptLevelForSingle(true, dbi, false));
                    }
                }

                if (Options.Mode == Mode.Data)
                {
                    // In Data mode only Singlefile and VBScript outputs get a USE statement, and
                    // dataMode true makes IsUseDbData the controlling option.
                    if (Options.OutputType == OutputType.Singlefile ||
                        Options.OutputType == OutputType.VBScript)
                    {
                        WriteUseDatabaseStatement(sw, dbi, true);
                    }
                }
                
                WriteTransactionStart(sw, false);

                sw.WriteLine("SET NOEXEC OFF");
                sw.WriteLine("SET IMPLICIT_TRANSACTIONS OFF");
                // The six session options inside this block are skipped when
                // m_setStatementsScripted is set, while NOEXEC, IMPLICIT_TRANSACTIONS,
                // QUOTED_IDENTIFIER, ANSI_NULLS and ANSI_PADDING are always written. This method
                // never changes the flag.
                if (!m_setStatementsScripted)
                {
                    sw.WriteLine("SET ANSI_WARNINGS ON");
                    sw.WriteLine("SET XACT_ABORT ON");
                    sw.WriteLine("SET ARITHABORT ON");
                    sw.WriteLine("SET NOCOUNT ON");
                    sw.WriteLine("SET NUMERIC_ROUNDABORT OFF");
                    sw.WriteLine("SET CONCAT_NULL_YIELDS_NULL ON");
                }
                sw.WriteLine("SET QUOTED_IDENTIFIER ON");
                sw.WriteLine("SET ANSI_NULLS ON");
                sw.WriteLine("SET ANSI_PADDING ON");
                sw.WriteLine("GO");
                sw.WriteLine();

                ArrayList generateConstraints = new ArrayList();
                // Without Truncate, only rows whose GetScriptedRowCount is positive take part in
                // the constraint steps. With Truncate every row is included, because every row
                // also gets a DELETE.
                if (!Options.Truncate)
                {
                    foreach (DataRow obj in rows)
                    {
                        long count = GetScriptedRowCount(dbi, obj);
                        if (count > 0)
                        {
                            generateConstraints.Add(obj);
                        }
                    }
                }
                else
                {
                    // This is the same list instance as rows, not a copy.
                    generateConstraints = rows;
                }

                // Called with true before any DELETE or INSERT and with false after all inserts,
                // so both calls cover the same generateConstraints list.
                WriteConstraints(sw, generateConstraints, true);

                if (Options.Truncate)
                {
                    int n = 0;
                    ArrayList sortedRows = new ArrayList(rows);
                    // A copy is sorted with SortByReverseOrder so rows keeps the order used for
                    // the inserts below.
                    sortedRows.Sort(BaseRow.SortByReverseOrder);

                    foreach (DataRow obj in sortedRows)
                    {
                        n++;
                        // The alias, when present, is used only in the comment and PRINT text; the
                        // DELETE target comes from GetQulifiedName.
                        string normalizedName = BuildIdentifier(string.Empty, StrUtilsEx.HasLength(obj.Alias) ? obj.Alias : obj.Name);

                        if (Options.IsComments)
                            sw.WriteLine("-- Deleting from {0}: {1}", obj.Reference is SqlTable ? "table" : "view", normalizedName);
                        if (Options.IsCommentsPrint)
                            sw.WriteLine("PRINT 'Deleting from {0}: {1}'", obj.Reference is SqlTable ? "table" : "view", normalizedName.Replace("'", "''"));

                        sw.Write("DELETE FROM ");
                        sw.WriteLine(obj.GetQulifiedName(this));
                        // A GO is emitted after every RowAfterGo DELETEs and the counter restarts.
                        // Example: with RowAfterGo 2 and five tables, GO follows the 2nd and 4th
                        // DELETE, and n ends at 1.
                        if (Options.IsGoAfterNumRow && Options.RowAfterGo == n)
                        {
                            sw.WriteLine("GO");
                            n = 0;
                        }
                    }

                    if (Options.IsGoAfterNumRow)
                    {
                        // A closing GO is added when the last batch is partly filled (n is 1 in
                        // the example above) or when RowAfterGo is 0. In the 0 case n never equals
                        // 0 inside the loop, so this is the only GO.
                        if (Options.RowAfterGo == 0 || n != 0)
                        {
                            sw.WriteLine("GO");
                            n = 0;
                        }
                    }

                    sw.WriteLine();
                }

                foreach (DataRow obj in rows)
                {
                    try
                    {
                        SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScriptForObj, obj.ObjectTypeName, obj.Name));
                        obj.GenerateInserts(this, sw, dbi);
                        // After a row's inserts, a pending columnstore index statement is written
                        // when ScriptPrimary is non-empty, then cleared so a later call for the
                        // same row does not write it again.
                        if (obj.ScriptPrimary(Options) != string.Empty && obj.HasColumnstoreIndex)
                        {
                            sw.WriteLine(obj.ColumnStoreIndexStatement);
                            obj.HasColumnstoreIndex = false;
                            obj.ColumnStoreIndexStatement = string.Empty;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                WriteConstraints(sw, generateConstraints, false);
                sw.WriteLine();

                WriteTransactionEnd(sw, false, true);
                sw.WriteLine();
                sw.Write(ScriptLevelForSingle(false, dbi, true));
                PostprocessingScript(sw, dbi);

                sw.Flush();
                // The path is recorded only when the file was opened without append, that is, for
                // the first database in Data mode; appending calls and Both mode add no entry
                // here.
                if (!appendToFile)
                {
                    m_generatedFiles.Add(new SeparateResult(dbi) { Result = filePath });
                }
            }
            catch { throw; }
            finally
            {
                // The writer is closed in finally, so it is released even when GenerateInserts
                // throws.
                sw.Close();
                sw = null;
            }
        }

        /// <summary>
        /// Writes one data file per checked data row. With IsWriteToScc, rows with no primary-key
        /// field get no file at all. Such files also get no header, USE, SET options, DELETE,
        /// transaction or footer. With m_serializeStaticData as well, the table contents are
        /// serialized through FileUtility rather than written as INSERTs.
        /// </summary>
        private void ProcessDataSeparate(DBInfo dbi, bool createDbDirectory)
        {
            // Set before the empty check, as in ProcessData.
            m_isProcessingData = true;

            ArrayList rows = GetSortedCheckedObjectsForData(dbi.DataRows.Values);
            if (rows.Count == 0)
            {
                return;
            }
            if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
            {
                if (Options.Mode == Mode.Data)
                {
                    SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScriptPackage2, dbi.Name));
                }
            }
            else
            {
                if (Options.Mode == Mode.Data)
                {
                    SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProgressGenScript2, dbi.Name));
                }
            }

            string targetDirectory = GetTargetDirectory(dbi, createDbDirectory);
            foreach (DataRow obj in rows)
            {
                string file = GenerateFileName(targetDirectory, dbi, obj, true);
                if (Options.IsWriteToScc)
                {
                    bool hasPrimaryKeyField = false;
                    foreach (FieldRow field in obj.Fields.Values)
                    {
                        if (field.IsInPrimaryKey)
                        {
                            hasPrimaryKeyField = true;
                            break;
                        }
                    }

                    // A row without any primary-key field is skipped before a writer is opened, so
                    // no file and no result entry are produced for it.
                    if (!hasPrimaryKeyField)
                    {
                        continue;
                    }

                    if (m_serializeStaticData)
                    {
                        // The extension changes to xml before the writer opens, so the writer
                        // creates the .xml file.
                        file = Path.ChangeExtension(file, "xml");
                    }
                }

                StreamWriter sw;
                // In Both mode, when ContainsCheckedObj(obj, true) is true, the data is appended
                // to the existing file for that object without the duplicate-name check. Every
                // other case renames through CheckDuplicatedFileNames and overwrites.
                if (Options.Mode == Mode.Both && ContainsCheckedObj(obj, true))
                {
                    sw = new StreamWriter(file, true, Options.FilesEncoding);
                }
                else
                {
                    file = CheckDuplicatedFileNames(file);
                    sw = new StreamWriter(file, false, Options.FilesEncoding);
                }
                try
                {
                    if (!Options.IsWriteToScc)
                    {
                        // The header is written unless this is a Both-mode append to an existing
                        // object file, which already has one.
                        if (Options.Mode != Mode.Both || Options.Mode == Mode.Both && !ContainsCheckedObj(obj, true))
                        {
                            sw.Write(ScriptLevelForSeparate(true, obj, dbi));
                        }

                        WriteUseDatabaseStatement(sw, dbi, true);
                        WriteTransactionStart(sw, false);

                        // Unlike ProcessData, every SET option here is written for each file
                        // regardless of m_setStatementsScripted.
                        sw.WriteLine("SET NOEXEC OFF");
                        sw.WriteLine("SET ANSI_WARNINGS ON");
                        sw.WriteLine("SET XACT_ABORT ON");
                        sw.WriteLine("SET IMPLICIT_TRANSACTIONS OFF");
                        sw.WriteLine("SET ARITHABORT ON");
                        sw.WriteLine("SET NOCOUNT ON");
                        sw.WriteLine("SET QUOTED_IDENTIFIER ON");
                        sw.WriteLine("SET NUMERIC_ROUNDABORT OFF");
                        sw.WriteLine("SET CONCAT_NULL_YIELDS_NULL ON");
                        sw.WriteLine("SET ANSI_NULLS ON");
                        sw.WriteLine("SET ANSI_PADDING ON");
                        sw.WriteLine("GO");
                        sw.WriteLine();
                    }

                    // Constraint handling is limited to this one row by wrapping it in a
                    // single-element list.
                    WriteConstraints(sw, new ArrayList(new DataRow[] { obj }), true);
                    sw.WriteLine();

                    if (Options.Truncate && !Options.IsWriteToScc)
                    {
                        string normalizedName = BuildIdentifier(string.Empty, !string.IsNullOrEmpty(obj.Alias) ? obj.Alias : obj.Name);

                        if (Options.IsComments)
                            sw.WriteLine("-- Deleting from {0}: {1}", obj.Reference is SqlTable ? "table" : "view", obj.Name);
                        if (Options.IsCommentsPrint)
                            sw.WriteLine("PRINT 'Deleting from {0}: {1}'", obj.Reference is SqlTable ? "table" : "view", obj.Name.Replace("'", "''"));
                        sw.Write("DELETE FROM ");

                        // DELETE target, with the alias preferred in each case. ManageOwners with
                        // Change maps OwnerStore through m_maps. Delete builds the name with an
                        // empty owner. Any other mapping keeps OwnerStore. Without ManageOwners,
                        // obj.Owner is used.
                        if (Options.ManageOwners)
                        {
                            if (Options.OwnerMapping == OwnerMapping.Change)
                            {
                                string mappedName = BuildIdentifier(m_maps[obj.OwnerStore] as string,
                                                                    StrUtilsEx.HasLength(obj.Alias)
                                                                        ? obj.Alias
                                                                        : obj.Name);
                                sw.Write(mappedName);
                            }
                            else
                            {
                                if (Options.OwnerMapping == OwnerMapping.Delete)
                                {
                                    sw.Write(normalizedName);
                                }
                                else
                                {
                                    string newName = BuildIdentifier(obj.OwnerStore,
                                                                     StrUtilsEx.HasLength(obj.Alias)
                                                                         ? obj.Alias
                                                                         : obj.Name);
                                    sw.Write(newName);
                                }
                            }
                        }
                        else
                        {
                            string name = BuildIdentifier(obj.Owner, StrUtilsEx.HasLength(obj.Alias)
                                                                         ? obj.Alias
                                                                         : obj.Name);
                            sw.Write(name);
                        }
                        sw.WriteLine();

                        // Each file holds a single DELETE, so a GO follows it whenever
                        // IsGoAfterNumRow is on and RowAfterGo is not consulted.
                        if (Options.IsGoAfterNumRow)
                        {
                            sw.WriteLine("GO");
                        }

                        sw.WriteLine();
                    }
                    
                    try
                    {
                        //serialize static data in SCC DB
                        if (!m_serializeStaticData)
                        {
                            SetCliMessage(string.Format(CultureInfo.CurrentCulture, Properties.strings.ProcessData, obj.ObjectTypeName, obj.Name));
                            obj.GenerateInserts(this, sw, dbi);
                        }
                        sw.WriteLine();
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // The closing constraints, transaction end and footer are written only outside
                    // source-control mode, matching the opening block.
                    if (!Options.IsWriteToScc)
                    {
                        WriteConstraints(sw, new ArrayList(new DataRow[] { obj }), false);
                        sw.WriteLine();

                        WriteTransactionEnd(sw, false, true);
                        sw.WriteLine();
                        sw.Write(ScriptLevelForSeparate(false, obj, dbi));
                        sw.Flush();
                    }
                }
                catch { throw; }
                finally
                {
                    sw.Close();
                    sw = null;
                    // The file is recorded unless it was a Both-mode append to an object file that
                    // is already recorded. In source-control mode it is always recorded. For
                    // source-control serialization of a path containing " [Data]", the table is
                    // read with a select statement and written through FileUtility in the writer's
                    // closed file. The path recorded then has a .zip extension.
                    if (Options.Mode != Mode.Both || ScriptProject.Instance.Options.IsWriteToScc || (Options.Mode == Mode.Both && !ContainsCheckedObj(obj, true)))
                    {
                        //serialize static data in SCC DB
                        if (Options.IsWriteToScc && file.Contains(" [Data]") && m_serializeStaticData)
                        {
                            String sql = obj.GetSelectStatement(Options, true);
                            // Column names come from INFORMATION_SCHEMA by table name, in the
                            // order the reader returns them.
                            List<string> sortedFields = GetSortedFields(obj.Name);
                            FileUtility.SerializeDatatableWithStaticData(this, obj.Fields, sql, file, dbi, sortedFields);
                            file = Path.ChangeExtension(file, ".zip");
                        }
                        m_generatedFiles.Add(new SeparateResult(dbi) { Result = file });
                    }
                }
            }
        }

        /// <summary>
        /// Reads column names for a table from INFORMATION_SCHEMA.COLUMNS with a parameterized
        /// query, and a null name becomes an empty string. The query has no ORDER BY. On
        /// SqlException in command-line mode it throws CliException with code 1. In GUI mode the
        /// exception is swallowed and the names read so far, possibly none, are returned.
        /// </summary>
        private List<string> GetSortedFields(string tableName)
        {
            List<string> fieldsName = new List<string>();
            using (SqlConnection conn = new SqlConnection(m_database.Connection.ConnectionString))
            {
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select column_name from information_schema.columns where table_name = @tableName";
                    cmd.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);
                    try
                    {
                        conn.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                fieldsName.Add(dr.GetString(0));
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        if (!UiHelper.IsGUIMode)
                        {
                            throw new CliException(1, ex.Message);
                        }
                    }
                }
            }
            return fieldsName;
        }

        /// <summary>
        /// Builds a text command with the database's configured ExecutionTimeout; the caller owns
        /// and disposes it.
        /// </summary>
        private SqlCommand Command(SqlConnection connection, string sql)
        {
#pragma warning disable 612,618
            SqlCommand cmd = connection.CreateCommand();
#pragma warning restore 612,618
            cmd.CommandTimeout = this.m_database.DatabaseInfo.ExecutionTimeout;
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }

        /// <summary>
        /// Writes one structure object's script: the header, then USE when IsUseDb applies
        /// (dataMode false), an optional transaction, the DROP, the login, the CREATE text and the
        /// transaction end. After these come full-text indexes and, unless held back for data, the
        /// footer.
        /// </summary>
        private void ScriptObject(TextWriter writer, BaseRow obj, DBInfo dbi, bool dataMode)
        {
            writer.Write(ScriptLevelForSeparate(true, obj, dbi));

            WriteUseDatabaseStatement(writer, dbi, dataMode);

            writer.WriteLine();

            // Saved so IncludeError can be restored after the CREATE text, whichever branch below
            // changes it.
            bool oldErrorStatus = dbi.Scripting.FormatProvider.Options.IncludeError;

            // From: http://msdn.microsoft.com/en-us/library/ms345290.aspx
            // Applies to: SQL Server 2005 Enterprise Edition (and later versions)
            // Online index operations are not available in every edition of SQL Server.
            // To determine which editions support online index operations, see http://msdn.microsoft.com/en-us/library/cc645993.aspx.
            if (obj.Order > 0 || (dbi.Is2005 && 
                                  (obj.Type == SqlObjClass.okVIEW 
                                  || obj.Type == SqlObjClass.okIndex 
                                  || obj.Type == SqlObjClass.okUser)))
            {
                // Online index operations are not available in every edition of SQL Server.
                WriteTransactionStart(writer, true);
            }
            else
            {
                dbi.Scripting.FormatProvider.Options.IncludeError = false;
            }

            // The DROP is written with extended properties and permissions suppressed, and both
            // flags are restored right after.
            if (Options.ScriptDrops)
            {
                bool oldIgnoreExtendedProperties = dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties;
                bool oldIgnorePermissions = dbi.Scripting.FormatProvider.Options.IgnorePermissions;

                dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = true;
                dbi.Scripting.FormatProvider.Options.IgnorePermissions = true;

                obj.WriteDrop(writer);

                dbi.Scripting.FormatProvider.Options.IgnoreExtendedProperties = oldIgnoreExtendedProperties;
                dbi.Scripting.FormatProvider.Options.IgnorePermissions = oldIgnorePermissions;
            }

            // The login is found by scanning m_logins keys with StrUtilsEx.AreEqual; the first
            // match wins and no match means no login script.
            if ((obj.Type == SqlObjClass.okUser) && Options.IncludeLogins)
            {
                SqlUser user = obj.Reference as SqlUser;
                if (user != null)
                {
                    string login = user.Login;
                    LoginInfo loginInfo = null;

                    foreach (string key in m_logins.Keys)
                    {
                        if (StrUtilsEx.AreEqual(key, login))
                        {
                            loginInfo = m_logins[key];
                            break;
                        }
                    }

                    if (loginInfo != null)
                    {
                        loginInfo.WriteScript(writer, dbi.Scripting.FormatProvider.Options.IncludeError);
                    }
                }
            }

            // ScriptLevelObj wraps only the CREATE text, inside the outer ScriptLevelForSeparate
            // header and footer.
            writer.Write(ScriptLevelObj(true, obj, dbi));
            writer.WriteLine(obj.Create);
            writer.Write(ScriptLevelObj(false, obj, dbi));

            // This repeats the opening condition so a transaction end is written only where a
            // start was written.
            if (obj.Order > 0 || (dbi.Is2005 && 
                                 (obj.Type == SqlObjClass.okVIEW
                                 || obj.Type == SqlObjClass.okIndex
                                 || obj.Type == SqlObjClass.okUser)))
            {
                WriteTransactionEnd(writer, true, true);
            }

            dbi.Scripting.FormatProvider.Options.IncludeError = oldErrorStatus;

            // With project-level IncludeError on, full-text indexes of Sql2005Table references are
            // written with IncludeError off. The flag is then set to true, so after this block it
            // is true rather than oldErrorStatus.
            if (Options.IncludeError)
            {
                dbi.Scripting.FormatProvider.Options.IncludeError = false;
                SqlTable table = obj.Reference as Sql2005Table;
                if (table != null)
                {
                    string str = obj.ScriptFulltextIndexes;
                    if (!String.IsNullOrEmpty(str))
                    {
                        writer.Write(str);
                    }
                }
                dbi.Scripting.FormatProvider.Options.IncludeError = true;
            }

            // The footer is left out in Both mode when ContainsCheckedObj(obj, false) is true.
            if (Options.Mode != Mode.Both || (Options.Mode == Mode.Both && !ContainsCheckedObj(obj, false)))
            {
                writer.Write(ScriptLevelForSeparate(false, obj, dbi));
            }
        }

        /// <summary>
        /// dataMode picks the option: IsUseDbData for data scripts, IsUseDb for structure scripts.
        /// Either way the USE line is followed by its own GO.
        /// </summary>
        private void WriteUseDatabaseStatement(TextWriter writer, DBInfo dbi, bool dataMode)
        {
            if ((!dataMode && Options.IsUseDb) || (dataMode && Options.IsUseDbData))
            {
                writer.WriteLine();
                writer.WriteLine("USE [{0}]", dbi.Name);
                writer.WriteLine("GO");
            }
        }

        /// <summary>
        /// Writes ALTER TABLE DISABLE TRIGGER for each enabled trigger of obj that is a checked
        /// trigger row, or for every enabled trigger when IsScriptTrigger is on. The comment and
        /// PRINT lines come once, before the first statement, and a blank line closes the block.
        /// Example: with trigger A enabled and checked and B disabled, only A is written and it
        /// returns true.
        /// </summary>
        private bool ScriptDisableTriggers(String qualifiedName, ISqlTriggeredObject obj, TextWriter stream)
        {
            bool changes = false;
            ISqlObject o = obj as ISqlObject;
            foreach (SqlTrigger trigger in obj.Triggers)
            {
                SqlTrigger value = trigger;
                if (!trigger.IsDisabled)
                {
                    // The lookup uses the trigger's QualifiedName against the dictionary of
                    // checked trigger rows, which is rebuilt on each call.
                    if (SqlTriggers().TryGetValue(value.QualifiedName, out value) || Options.IsScriptTrigger)
                    {
                        if (!changes)
                        {
                            if (Options.IsComments)
                            {
                                var comment = string.Format("-- Trigger Disable's for {0}: {1}", o.ObjectClassName, qualifiedName);
                                stream.WriteLine(comment);
                            }
                            if (Options.IsCommentsPrint)
                            {
                                var comment = string.Format("Print 'Trigger Disable''s for {0}: {1}'", o.ObjectClassName, qualifiedName.Replace("'", "''"));
                                stream.WriteLine(comment);
                            }
                        }
                        changes = true;

                        var triggerText = string.Format("ALTER TABLE {0} DISABLE TRIGGER {1}", qualifiedName, SquareQuoted(trigger.Name));
                        stream.WriteLine(triggerText);
                    }
                }
            }

            if (changes)
            {
                stream.WriteLine();
            }

            return changes;
        }

        /// <summary>
        /// Maps StoreFullQualifiedName to the SqlTrigger of each checked row whose type name is
        /// "Trigger". The value is null when Reference is not a SqlTrigger, and ToDictionary throws
        /// ArgumentException on a duplicate key.
        /// </summary>
        private Dictionary<string, SqlTrigger> SqlTriggers()
        {
            var rows = m_structureRows.Values.Cast<StructureRow>()
                .Where(structureRow => structureRow.Checked && structureRow.ObjectTypeName == "Trigger").ToList();

            var triggers = rows.ToDictionary(trigger => trigger.StoreFullQualifiedName, trigger => trigger.Reference as SqlTrigger);
            return triggers;
        }

        /// <summary>
        /// Uses the same filter as ScriptDisableTriggers, so exactly the triggers disabled there
        /// are enabled again, and triggers that were already disabled stay off.
        /// </summary>
        private bool ScriptEnableTriggers(String qualifiedName, ISqlTriggeredObject obj, TextWriter stream)
        {
            bool changes = false;
            ISqlObject o = obj as ISqlObject;
            foreach (SqlTrigger trigger in obj.Triggers)
            {
                SqlTrigger value = trigger;
                if (!trigger.IsDisabled)
                {
                    if (SqlTriggers().TryGetValue(value.QualifiedName, out value) || Options.IsScriptTrigger)
                    {
                        if (!changes)
                        {
                            if (Options.IsComments)
                            {
                                string comment = string.Format("-- Trigger Enable's for {0}: {1}", o.ObjectClassName, qualifiedName);
                                stream.WriteLine(comment);
                            }
                            if (Options.IsCommentsPrint)
                            {
                                string comment = string.Format("Print 'Trigger Enable''s for {0}: {1}'", o.ObjectClassName, qualifiedName.Replace("'", "''"));
                                stream.WriteLine(comment);
                            }
                        }
                        changes = true;

                        string triggerText = string.Format("ALTER TABLE {0} ENABLE TRIGGER {1}", qualifiedName, SquareQuoted(trigger.Name));
                        stream.WriteLine(triggerText);
                    }
                }
            }

            if (changes)
            {
                stream.WriteLine();
            }

            return changes;
        }

        /// <summary>
        /// Writes NOCHECK CONSTRAINT for each foreign key that is currently enabled. Keys already
        /// disabled are skipped, so the matching enable step leaves them off. It returns whether
        /// any statement was written.
        /// </summary>
        private bool ScriptDisableForeignKeys(String qualifiedName, SqlTable obj, TextWriter stream)
        {
            bool changes = false;
            foreach (SqlForeignKey fk in obj.ForeignKeys)
            {
                if (!fk.IsDisabled)
                {
                    if (!changes)
                    {
                        if (Options.IsComments)
                        {
                            string comment = string.Format("-- Foreign Key Constraint Disable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
                            stream.WriteLine(comment);
                        }
                        if (Options.IsCommentsPrint)
                        {
                            string comment = string.Format("Print 'Foreign Key Constraint Disable''s for {0}: {1}'",
                                                           obj.ObjectClassName, qualifiedName.Replace("'", "''"));
                            stream.WriteLine(comment);
                        }
                    }
                    changes = true;

                    string fkText = string.Format("ALTER TABLE {0} NOCHECK CONSTRAINT {1}", qualifiedName, fk.QualifiedName);
                    stream.WriteLine(fkText);
                }
            }
            
            if (changes)
            {
                stream.WriteLine();
            }

            return changes;
        }

        /// <summary>
        /// Mirrors ScriptDisableForeignKeys with CHECK CONSTRAINT over the same enabled keys,
        /// emitting the same header once and a trailing blank line.
        /// </summary>
        private bool ScriptEnableForeignKeys(String qualifiedName, SqlTable obj, TextWriter stream)
        {
            bool changes = false;
            foreach (SqlForeignKey fk in obj.ForeignKeys)
            {
                if (!fk.IsDisabled)
                {
                    if (!changes)
                    {
                        if (Options.IsComments)
                        {
                            string comment = string.Format("-- Foreign Key Constraint Enable's for {0}: {1}", obj.ObjectClassName, qualifiedName);
                            stream.WriteLine(comment);
                        }
                        if (Options.IsCommentsPrint)
                        {
                            string comment = string.Format("Print 'Foreign Key Constraint Enable''s for {0}: {1}'",
                                                           obj.ObjectClassName, qualifiedName.Replace("'", "''"));
                            stream.WriteLine(comment);
                        }
                    }
                    changes = true;

                    string fkText = string.Format("ALTER TABLE {0} CHECK CONSTRAINT {1}", qualifiedName, fk.QualifiedName);
                    stream.WriteLine(fkText);
                }
            }
            
            if (changes)
            {
                stream.WriteLine();
            }

            return changes;
        }
    }
}
