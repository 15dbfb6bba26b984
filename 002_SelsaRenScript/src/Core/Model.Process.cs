/*
 * Drives script generation for the loaded databases and answers the UI's questions about which
 * rows are checked, filtered or matched. Rows carry three flags: Checked (chosen by the user),
 * Filtered (hidden by the project filter) and Matched (set by the grid search). CheckAll and
 * SetDataFilter set these flags, the counting and Has* methods read them, and Process walks the
 * checked databases through parsing, ordering and writing of structure and data scripts. Process
 * also fills m_generatedFiles while it runs and nulls it on exit, so that list is only valid
 * during a generation. The preview helpers fill the shared TagsHelper singleton before rendering a
 * template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using SelsaRen.Common.Db;
using SelsaRen.Common.Dependency;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Misc.Encoding;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Core.AddIns;
using SelsaRen.Script.DAL;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Logging;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.Core
{
    internal partial class Model
    {
        #region Methods

        #region Data access

        /// <summary>
        /// Set DataRows filter
        /// </summary>
        internal ArrayList SetDataFilter(string check, string name, string owner,
                string field, string identity, string trigger, string where, string type, string database)
        {
            // Stays null when there are no displayed data rows, so callers get null rather than an
            // empty list in that case.
            ArrayList removedRow = null;
            if (m_displayDataRow != null)
            {
                removedRow = new ArrayList();

                // A pattern that fails to compile leaves its finder null, so a non-empty criterion
                // with a null finder rejects every row.
                RegExFinder checkRegExp = null, nameRegExp = null;
                RegExFinder identityRegExp = null, triggerRegExp = null, whereRegExp = null;

                try
                {
                    // An invalid check pattern is swallowed silently; only the name pattern below
                    // warns the user.
                    checkRegExp = new RegExFinder(check, false);
                }
                catch { name = string.Empty; }
                try
                {
                    nameRegExp = new RegExFinder(name, false);
                }
                catch (ArgumentException ex)
                {
                    // Clearing the name makes check2 pass for every row, so a bad name pattern
                    // stops filtering by name instead of hiding all rows.
                    name = string.Empty;
                    string match = string.Format(CultureInfo.CurrentCulture, "{0}\n", GuiStrings.InvalidPtrnVal);
                    MetroMessage.Warning(string.Format(match + "\n" + ex.Message));
                }
                try
                {
                    identityRegExp = new RegExFinder(identity, false);
                }
                catch { identity = string.Empty; }
                try
                {
                    triggerRegExp = new RegExFinder(trigger, false);
                }
                catch { trigger = string.Empty; }
                try
                {
                    whereRegExp = new RegExFinder(where, false);
                }
                catch { where = string.Empty; }

                // Every displayed row starts as Matched and is turned to false only if it passes
                // all nine criteria, so a row that fails any one of them keeps Matched = true.
                foreach (DataRow drow in m_displayDataRow)
                {
                    drow.Matched = true;

                    // Each check passes when its criterion is empty. The check pattern is tested
                    // against the string form of the row's Checked value.
                    bool check1 = !StrUtilsEx.HasLength(check) || (checkRegExp != null && checkRegExp.HasMatches(drow.Checked.ToString()));
                    bool check2 = !StrUtilsEx.HasLength(name) || (nameRegExp != null && nameRegExp.HasMatches(drow.Name));
                    bool check3 = !StrUtilsEx.HasLength(owner) || StrUtilsEx.AreEqual(owner, drow.Owner);
                    // The field criterion uses string.Compare, which is culture-sensitive and
                    // case-sensitive, unlike the AreEqual helper used for owner, type and
                    // database.
                    bool check4 = !StrUtilsEx.HasLength(field) || string.Compare(field, drow.FieldImage) == 0;
                    bool check5 = !StrUtilsEx.HasLength(identity) || (identityRegExp != null && identityRegExp.HasMatches(drow.IdentityImage));
                    bool check6 = !StrUtilsEx.HasLength(trigger) || (triggerRegExp != null && triggerRegExp.HasMatches(drow.TriggerImage));
                    bool check7 = !StrUtilsEx.HasLength(where) || (whereRegExp != null && whereRegExp.HasMatches(drow.WhereImage));
                    bool check8 = !StrUtilsEx.HasLength(type) || StrUtilsEx.AreEqual(type, drow.ObjectTypeName);
                    bool check9 = !StrUtilsEx.HasLength(database) || StrUtilsEx.AreEqual(database, drow.Database);
                    // With name "^Ord", owner "dbo" and all else empty, a row named Orders owned
                    // by dbo passes, gets Matched = false and is returned, while a row named
                    // Customers keeps Matched = true.
                    if (check1 && check2 && check3 && check4 && check5 && check6 && check7 && check8 && check9)
                    {
                        drow.Matched = false;
                        removedRow.Add(drow);
                    }
                }
            }
            return removedRow;
        }

        /// <summary>
        /// Set Check flag to the Fields if Data row is checked
        /// </summary>
        internal void SetCheckFlagToFields()
        {
            // m_displayDataRow must be non-null here, because foreach over null throws; unlike
            // SetDataFilter there is no guard.
            foreach (DataRow drow in m_displayDataRow)
            {
                foreach (FieldRow field in drow.Fields.Values)
                {
                    // Fields follow their row, so a checked table has all its columns selected and
                    // an unchecked one has none.
                    field.Checked = drow.Checked;
                }
            }
        }

        #endregion

        internal Encoding GetCodePage(string collation)
        {
            // Maps a collation name to the encoding used for its text; the lookup does nothing
            // special for an unknown collation.
            return m_dicCollationToCodePage[collation];
        }

        #region Get objects

        /// <summary>
        /// Resets selection for every database: excludes win over includes, and with neither the
        /// project filter alone decides. Only the row kinds the current Mode scripts are touched.
        /// </summary>
        internal void CheckAll(string[] includes, string[] excludes, bool scriptDataForViews)
        {
            foreach (DBInfo dbi in m_dbs.Values)
            {
                dbi.Checked = true;

                // Reset per database so a pattern warning from one database does not carry over
                // into the next.
                m_isPatternWarning = false;
                if (excludes.Length > 0)
                {
                    // check objects
                    if (Options.Mode == Mode.Data || Options.Mode == Mode.Both)
                    {
                        // Exclude mode starts from everything checked and lets CheckExcludes clear
                        // the rows that match an exclude pattern.
                        foreach (DataRow drow in dbi.DataRows.Values)
                        {
                            // Filtered and Matched are both reset so earlier filtering or
                            // searching cannot hide rows from the exclude result.
                            drow.Filtered = false;
                            drow.Matched = true;

                            drow.Checked = true;
                            foreach (FieldRow field in drow.Fields.Values)
                            {
                                field.Checked = true;
                            }

                            CheckExcludes(drow, excludes);
                        }
                    }
                    if (Options.Mode == Mode.Structure || Options.Mode == Mode.Both)
                    {
                        foreach (StructureRow srow in dbi.StructureRows.Values)
                        {
                            srow.Filtered = false;
                            srow.Matched = true;

                            srow.Checked = true;

                            CheckExcludes(srow, excludes);
                        }
                    }
                }
                else if (includes.Length > 0)
                {
                    // uncheck objects
                    if (Options.Mode == Mode.Data || Options.Mode == Mode.Both)
                    {
                        // Include mode starts from everything unchecked and lets CheckIncludes
                        // turn on the rows that match an include pattern.
                        foreach (DataRow drow in dbi.DataRows.Values)
                        {
                            drow.Filtered = false;
                            drow.Matched = true;

                            drow.Checked = false;
                            foreach (FieldRow field in drow.Fields.Values)
                            {
                                // Fields are checked even though the row is not, so a row later
                                // turned on by CheckIncludes scripts all its columns.
                                field.Checked = true;
                            }

                            // Data rows for views are only offered to the include patterns when
                            // scriptDataForViews is set; otherwise they stay unchecked.
                            if (scriptDataForViews || drow.Reference.ObjectClass != SqlObjClass.View)
                                CheckIncludes(drow, includes);
                        }
                    }
                    if (Options.Mode == Mode.Structure || Options.Mode == Mode.Both)
                    {
                        foreach (StructureRow srow in dbi.StructureRows.Values)
                        {
                            srow.Filtered = false;
                            srow.Matched = true;

                            srow.Checked = false;

                            CheckIncludes(srow, includes);
                        }
                    }
                }
                else
                {
                    // check all
                    if (Options.Mode == Mode.Data || Options.Mode == Mode.Both)
                    {
                        foreach (DataRow drow in dbi.DataRows.Values)
                        {
                            // When view data is not scripted, view rows are skipped entirely here,
                            // so they keep whatever flags they had before.
                            if (scriptDataForViews || drow.Reference.ObjectClass != SqlObjClass.View)
                            {
                                drow.Matched = true;
                                // Rows start hidden and unchecked; only those CheckFiltered
                                // accepts for this database become visible and checked.
                                drow.Filtered = true;

                                drow.Checked = false;

                                if (CheckFiltered(dbi.Db, drow.Reference))
                                {
                                    drow.Filtered = false;
                                    drow.Checked = true;

                                    foreach (FieldRow field in drow.Fields.Values)
                                    {
                                        field.Checked = true;
                                    }
                                }
                            }
                        }
                    }
                    if (Options.Mode == Mode.Structure || Options.Mode == Mode.Both)
                    {
                        foreach (StructureRow srow in dbi.StructureRows.Values)
                        {
                            srow.Matched = true;
                            srow.Filtered = true;

                            srow.Checked = false;

                            // Structure rows take the same filter path as data rows, but have no
                            // fields to propagate the check to.
                            if (CheckFiltered(dbi.Db, srow.Reference))
                            {
                                srow.Filtered = false;
                                srow.Checked = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Runs a whole generation and returns false if it was stopped or failed with an access, IO
        /// or source control error, each of which is reported through the progress form. Other
        /// exceptions propagate after the finally block has cleaned up.
        /// </summary>
        internal bool Process(string name)
        {
            bool ret = true;
            // Per-run state is reset first because the same model instance serves repeated
            // generations.
            m_isParseUse = false;
            m_parserWarnings.Length = 0;
            m_setStatementsScripted = false;

            string result = String.Empty;
            
            // Every file written during this run is recorded here; the list is only alive between
            // this line and the finally block.
            m_generatedFiles = new List<SeparateResult>();
            m_isScriptProcess = true;
            m_isProcessingData = false;

            string message = string.Format("Generation {0}. Mode: {1}.", Options.OutputType.ToString(), Options.Mode.ToString());
            AppLog.Info(message);

            try
            {
                ArrayList currentDbInfos = new ArrayList();
                
                // Only checked databases that should be scripted are processed. For C# and
                // executable output only the database whose name equals the name argument is used.
                if (Options.SourceType == SourceType.Database)
                {
                    ArrayList unchecked_list = new ArrayList();
                    foreach (DBInfo dbInfo in m_dbs.Values)
                    {
                        if (dbInfo.Checked)
                        {
                            if (dbInfo.ShouldBeScripted)
                            {
                                // Structure ordering is prepared for databases that have not been
                                // parsed yet, before any scripting step needs it.
                                if (!dbInfo.IsParsed && !dbInfo.IsStrParsed)
                                    SetPreOrderStructure(dbInfo);

                                if (Options.OutputType == OutputType.CSharp || Options.OutputType == OutputType.NETExecutable)
                                {
                                    if (StrUtilsEx.AreEqual(dbInfo.Name, name))
                                        currentDbInfos.Add(dbInfo);
                                }
                                else
                                    currentDbInfos.Add(dbInfo);
                            }
                        }
                        else
                        {
                            unchecked_list.Add(dbInfo);
                        }
                    }

                    // Unchecked databases are dropped from m_dbs after the loop, because removing
                    // entries while enumerating its Values would throw.
                    foreach (DBInfo dbInfo in unchecked_list)
                    {
                        m_dbs[dbInfo.Name] = null;
                        m_dbs.Remove(dbInfo.Name);
                    }
                }

                string fileName;

                bool no_files = true;

                #region CLI filter

                // The command-line filter is applied only when it was not already expressed
                // through include or exclude switches.
                if (m_isCliFilter && !IsIncOrExcSwitch)
                    ApplyCliFilter();

                #endregion

                #region Setting scc
                // For source control output the temporary export folder is wiped and recreated,
                // and all output is redirected into it. Errors while preparing the folder are
                // ignored, so a locked folder still becomes the output directory.
                if (ScriptProject.Instance.Options.IsWriteToScc)
                {
                    string temp = SourceControlExporterBase.TempDirectory;
                    try
                    {
                        if (Directory.Exists(temp))
                        {
                            FileUtility.RemoveReadOnly(temp);
                            Directory.Delete(temp, true);
                        }
                        Directory.CreateDirectory(temp);
                    }
                    catch (Exception) { }
                    Options.OutputDirectory = temp;

                }
                #endregion
                
                #region Process preprocessing and postprocessing script
                // With granularity, the pre- and post-processing scripts are written once as their
                // own files and recorded among the results before any database is scripted.
                if (Options.SourceType == SourceType.Database && Options.Granularity)
                {
                    if (Options.PreScriptMode != SeparateMode.None)
                    {
                        fileName = Path.Combine(Options.OutputDirectory, "preprocessing.sql");
                        using (StreamWriter w = new StreamWriter(fileName, false, Options.FilesEncoding))
                        {
                            // Flush is called inside the using block so the content is on disk
                            // before the file name is recorded.
                            PreprocessingScript(w, null);
                            w.Flush();
                        }
                        SeparateResult pre = new SeparateResult();
                        pre.Result = fileName;
                        m_generatedFiles.Add(pre);
                    }

                    if (Options.PostScriptMode != SeparateMode.None)
                    {
                        fileName = Path.Combine(Options.OutputDirectory, "postprocessing.sql");
                        using (StreamWriter w = new StreamWriter(fileName, false, Options.FilesEncoding))
                        {
                            PostprocessingScript(w, null);
                            w.Flush();
                        }
                        SeparateResult post = new SeparateResult();
                        post.Result = fileName;
                        m_generatedFiles.Add(post);
                    }
                }

                #endregion

                #region 2. Include logins

                // Logins are loaded only for database sources whose mode includes structure.
                if (Options.SourceType == SourceType.Database && Options.IncludeLogins && Options.Mode != Mode.Data) {
                    m_project.StageStart(ProgressStage.Reloading, -1);
                    LoginInfo.LoadLogins(m_database, m_logins, m_database.DBVersion >= 90);
                }

                #endregion

                #region 3. Parse source

                // Each database gets its scripting options before parsing. Where the parser is not
                // enabled, only role membership dependencies are built.
                m_project.StageStart(ProgressStage.Parsing, -1);
                foreach (DBInfo dbInfo in currentDbInfos)
                {
                    SetOptionsForScripting(dbInfo);
                    try
                    {
                        if (CheckParserEnable(dbInfo))
                        {
                            string status = string.Format(CultureInfo.CurrentCulture, strings.ProgressParsingDb, dbInfo.Name);
                            SetCliMessage(status);

                            m_isParseUse = true;
                            m_parserCurrentDatabase = dbInfo.Name;
                            ParseObjectModel(dbInfo);
                        }
                        else
                            SetRoleUserDeps(dbInfo);
                    }
                    catch (Exception) { }
                }

                #endregion

                #region 5. Start scripting

                m_project.StageStart(ProgressStage.GenerationScript, -1);
                int i = 0;
                foreach (DBInfo checkedDBInfo in currentDbInfos)
                {
                    // A project-wide compatibility level, when set, overrides the formatter's
                    // level for this database.
                    if (m_project.Options.DatabaseCompatibilityMode != ScriptCompatibilityLevel.None)
                        checkedDBInfo.Scripting.FormatProvider.Options.ScriptCompatibility =
                            m_project.Options.DatabaseCompatibilityMode;

                    try
                    {
                        // A fresh parser is used for each database. If ordering through it fails,
                        // dependencies are cleared and the order is recalculated recursively from
                        // the structure rows alone.
                        m_parser = new ServerParser();
                        GetObjectsOrder(checkedDBInfo);
                    }
                    catch
                    {
                        ClearDependent(checkedDBInfo);

                        CalculateOrderRecurse(checkedDBInfo.StructureRows.Values);
                    }

                    // Data rows take the order computed for structure rows, so table data is
                    // emitted in dependency order.
                    CopyOrderInDataRows(checkedDBInfo);
                    SetPostOrderStructure(checkedDBInfo);

                    i++;

                    try
                    {
                        // Owner mapping is switched on for scripting and switched off in the
                        // finally block, so it is undone even when scripting throws.
                        ApplyOwnerMapping(true, checkedDBInfo);

                        // The file name registry is rebuilt per database and compares
                        // case-insensitively, so names differing only in case count as the same
                        // file.
                        if (Options.Granularity)
                            m_dicFileNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

                        #region 5.3. Start separate scripting
                        if (Options.Mode == Mode.Structure)
                        {
                            if (Options.Granularity)
                            {
                                message = String.Format("Process structures with granularity for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                // The flag tells the separate processors whether more than one
                                // database is being scripted in this run.
                                ProcessStructuresSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                            }
                            else
                            {
                                message = String.Format("Process structures for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                // no_files is true for the first database; after each database it
                                // becomes CreateSeparateFileForEachDatabase, which decides whether
                                // later databases start new files.
                                ProcessStructures(checkedDBInfo, no_files);
                            }
                        }

                        else if (Options.Mode == Mode.Data)
                        {
                            if (Options.Granularity)
                            {
                                message = String.Format("Process data with granularity for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                ProcessDataSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                                if (Options.IsWriteToScc)
                                {
                                    // For source control, data is written a second time with
                                    // m_serializeStaticData set, and the flag is cleared right
                                    // after so later passes write normally.
                                    m_serializeStaticData = true;
                                    ProcessDataSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                                    m_serializeStaticData = false;
                                }
                            }
                            else
                            {
                                message = String.Format("Process data with granularity for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                ProcessData(checkedDBInfo, no_files);
                            }
                        }
                        else
                        {
                            if(Options.Granularity)
                            {
                                message = String.Format("Process structures with granularity for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                ProcessStructuresSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                                message = String.Format("Process data with granularity for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                ProcessDataSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                                if (Options.IsWriteToScc)
                                {
                                    m_serializeStaticData = true;
                                    ProcessDataSeparate(checkedDBInfo, (currentDbInfos.Count > 1));
                                    m_serializeStaticData = false;
                                }
                            }
                            else
                            {
                                message = String.Format("Process structures for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                ProcessStructures(checkedDBInfo, no_files);
                                message = String.Format("Process data for {0}", checkedDBInfo.Name);
                                AppLog.Info(message);
                                // In combined mode the data pass always gets false, so it appends
                                // to the output the structure pass just opened.
                                ProcessData(checkedDBInfo, false);
                            }
                        }
                        #endregion
                    }
                    finally
                    {
                        m_dicFileNames = null;
                        // Runs even on failure, so the next database starts with no file name
                        // registry and owner mapping undone.
                        no_files = Options.CreateSeparateFileForEachDatabase;

                        ApplyOwnerMapping(false, checkedDBInfo);
                        SetOptionsForDdl(checkedDBInfo);
                    }
                }
                #endregion

                #region Results

                SeparateResult[] results = m_generatedFiles.ToArray();

                if (m_interaction != null)
                {
                    // A single result is reported unless multiple files were generated from a
                    // database source for SQL output; in that case the array of generated files is
                    // reported instead.
                    if (!Options.GenerateMultipleFiles || Options.SourceType != SourceType.Database
                        || Options.OutputType == OutputType.NETExecutable || Options.OutputType == OutputType.CSharp)
                    {
                        m_interaction.Interaction(Thread.CurrentThread, new InteractionArgs(false, string.Empty, InteractionArgs.Status.Result)
                        {
                            Result = result
                        });
                    }
                    else
                        m_interaction.Interaction(Thread.CurrentThread, new InteractionArgs(false, string.Empty, InteractionArgs.Status.ResultArray)
                        {
                            ResultArray = results
                        });
                }

                #endregion

                #region scc

                if (UiHelper.IsGUIMode && ScriptProject.Instance.Options.IsWriteToScc &&
                    ScriptProject.Instance.Options.OutputType == OutputType.SQLScript)
                {
                    // A native source control connection gets a sized progress stage of the result
                    // file count plus one; other connections get an open-ended stage.
                    if (ScriptProject.Instance.Options.SourceControlConnection.IsNative)
                        m_project.StageStart(ProgressStage.ProcessScc,
                            MainForm.Instance.ResultFilesCount + 1);
                    else
                        m_project.StageStart(ProgressStage.ProcessScc, -1);
                    
                    MainForm.Instance.ProcessScc();

                    #region Reset Output directory

                    if (UiHelper.IsGUIMode && Options.IsWriteToScc &&
                        Options.OutputType == OutputType.SQLScript)
                    {
                        for (int j = 0; j < results.Length; j++)
                        {
                            var res = results[j];
                            // Each path is made relative by removing the UI output folder and then
                            // rooted in the source control working folder. The entry is stored
                            // back into the array so the array holds the rewritten path.
                            res.Result = res.Result.Replace(MainForm.Instance.OutputDir, string.Empty);
                            res.Result = Path.Combine(Options.SourceControlConnection.WorkingFolder,
                                res.Result);
                            results[j] = res;
                        }
                    }
                    #endregion
                }
                
                #endregion
            }

            catch (StopException) { ret = false; }
            catch (UnauthorizedAccessException ex)
            {
                ret = false;
                String msg = String.Format("Generation {0} failed.", Options.OutputType.ToString());
                MainForm.Instance.ProgressBarFormForScript.ReportError(msg, ex.Message);
            }
            catch (IOException io)
            {
                ret = false;
                String msg = String.Format("Generation {0} failed.", Options.OutputType.ToString());
                MainForm.Instance.ProgressBarFormForScript.ReportError(msg, io.Message);
            }
            catch (SourceControlErrorException exc)
            {
                ret = false;
                String msg = String.Format("Generation {0} failed.", Options.OutputType.ToString());
                MainForm.Instance.ProgressBarFormForScript.ReportError(msg, exc.Message);
            }
            finally
            {
                // Temporary WHERE, UPDATE and VALUES files are removed whatever the outcome, and
                // the run flags are cleared so later calls see no generation in progress.
                CleanupFile(NameForTemporaryWhereFile);
                CleanupFile(NameForTemporaryUpdateFile);
                CleanupFile(NameForTemporaryValuesFile);   

                m_isScriptProcess = false;
                m_generatedFiles = null;
            }

            message = String.Format("Generation {0} finished", Options.OutputType.ToString());
            AppLog.Info(message);

            return ret;
        }

        /// <summary>
        /// Returns false and lists, one per line, every target file that already exists. Structure
        /// and data rows are both considered regardless of the current mode.
        /// </summary>
        internal bool TestForOverwrite(out string fileList)
        {
            bool ret = true;

            // Sorted keys keep the reported list in file name order.
            SortedList<string, string> files = new SortedList<string, string>();
            string targetDir;

            foreach (DBInfo dbInfo in m_dbs.Values)
            {
                // Whether more than one database is loaded decides whether GetTargetDirectory
                // gives each database its own target directory.
                targetDir = GetTargetDirectory(dbInfo, m_dbs.Count > 1);

                FillFileNamesList(targetDir, files, GetSortedCheckedObjects(dbInfo.StructureRows.Values), dbInfo);
                FillFileNamesList(targetDir, files, GetSortedCheckedObjectsForData(dbInfo.DataRows.Values), dbInfo);
            }

            StringBuilder sb = new StringBuilder();
            foreach (string fileName in files.Keys)
            {
                if (File.Exists(fileName))
                {
                    ret = false;
                    sb.AppendLine(fileName);
                }
            }
            fileList = sb.ToString();
            return ret;
        }

        /// <summary>
        /// Builds the sorted list of files the next generation would write, restricted to the row
        /// kinds the current mode scripts, and returns their number through count.
        /// </summary>
        internal string FileList(out int count)
        {
            SortedList<string, string> files = new SortedList<string, string>();
            string targetDir;

            foreach (DBInfo dbInfo in m_dbs.Values)
            {
                targetDir = GetTargetDirectory(dbInfo, m_dbs.Count > 1);

                if (ScriptProject.Instance.Options.Mode == Mode.Both || ScriptProject.Instance.Options.Mode == Mode.Structure)
                    FillFileNamesList(targetDir, files, GetSortedCheckedObjects(dbInfo.StructureRows.Values), dbInfo);

                if (ScriptProject.Instance.Options.Mode == Mode.Both || ScriptProject.Instance.Options.Mode == Mode.Data)
                    FillFileNamesList(targetDir, files, GetSortedCheckedObjectsForData(dbInfo.DataRows.Values), dbInfo);
            }

            count = files.Count;

            StringBuilder sb = new StringBuilder();
            foreach (string fileName in files.Keys)
            {
                sb.AppendLine(fileName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// isTreat inverts the test: with false it looks for a checked row, with true for an
        /// unchecked one, and in both cases the row must be unfiltered and matched.
        /// </summary>
        internal bool HasCheckedObjectsForData(string dbname, bool isTreat)
        {
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.DataRows.Values)
                {
                    if ((row.Checked ^ isTreat) && ! row.Filtered && row.Matched)
                        return true;
                }
            }
            else
            {
                // For a database not loaded in memory, the answer comes from the flags stored in
                // the project document.
                bool struct_filtered = false;
                bool struct_checked = false;
                bool data_filtered = false;
                bool data_checked = false;
                m_project.CheckProjectDocumentForUnload(dbname, ref struct_filtered, ref struct_checked, ref data_filtered, ref data_checked);
                // Tracing the flags with isTreat true: data_checked gives false; neither flag set
                // gives true; otherwise struct_checked is returned. With isTreat false the result
                // is simply struct_checked.
                if (data_checked)
                    if (isTreat)
                        return false;
                if (!struct_checked && !data_checked)
                    if (isTreat)
                        return true;
                return struct_checked;
            }
            return false;
        }

        internal int GetObjectsCountForStructure(string dbname)
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                // Counts all structure rows regardless of flags, and gives 0 when the database is
                // not loaded.
                count += db.StructureRows.Values.Count;
            }

            return count;
        }

        internal int GetObjectsCountForData(string dbname)
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                count += db.DataRows.Values.Count;
            }

            return count;
        }

        internal int GetCheckedObjectsCountForStructure(string dbname, bool isTreat) 
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.StructureRows.Values)
                {
                    // XOR with isTreat: a checked row counts when isTreat is false, an unchecked
                    // one when it is true.
                    if ((row.Checked ^ isTreat) && !row.Filtered && row.Matched)
                        count++;
                }
            }

            return count;
        }
        
        /// <summary>
        /// Counts checked, visible, matched data rows across all loaded databases; databases not
        /// loaded contribute nothing.
        /// </summary>
        internal int GetCheckedObjectsCountForData()
        {
            int count = 0;

            foreach (DBInfo db in m_dbs.Values)
            {
                if (db.IsLoad)
                {
                    foreach (BaseRow row in db.DataRows.Values)
                    {
                        if (row.Checked && !row.Filtered && row.Matched)
                            count++;
                    }
                }
            }
            return count;
        }

        internal int GetCheckedObjectsCountForStructure()
        {
            int count = 0;
            
            foreach (DBInfo db in m_dbs.Values)
            {
                if (db.IsLoad)
                {
                    foreach (BaseRow row in db.StructureRows.Values)
                    {
                        if (row.Checked && !row.Filtered && row.Matched)
                            count++;
                    }
                }
            }

            return count;
        }

        internal int GetCheckedObjectsCountForData(string dbname, bool isTreat)
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.DataRows.Values)
                {
                    if ((row.Checked ^ isTreat) && !row.Filtered && row.Matched)
                        count++;
                }
            }

            return count;
        }

        internal bool HasCheckedObjectsForStructure(string dbname, bool isTreat)
        {
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.StructureRows.Values)
                {
                    if ((row.Checked ^ isTreat) && !row.Filtered && row.Matched)
                        return true;
                }
            }
            else
            {
                bool struct_filtered = false;
                bool struct_checked = false;
                bool data_filtered = false;
                bool data_checked = false;
                m_project.CheckProjectDocumentForUnload(dbname, ref struct_filtered, ref struct_checked, ref data_filtered, ref data_checked);
                // For an unloaded database this branch reads the filtered flags: with isTreat
                // true, data_filtered gives false, neither flag gives true, and otherwise
                // struct_filtered is returned.
                if (data_filtered)
                    if (isTreat)
                        return false;
                if(!struct_filtered && !data_filtered)
                    if (isTreat)
                        return true;
                return struct_filtered;
            }
            return false;
        }

        internal bool HasCheckedObjectsForFile(bool isTreat, bool ignoreTreat)
        {
            bool isDbExist = false;
            // File rows are tested with Matched false, the reverse of the database row tests
            // above.
            foreach (FileRow file in FileRows)
            {
                // Remembers whether any checked, visible, unmatched file exists, for the isTreat
                // fallback below.
                if (file.Checked && !file.Filtered && !file.Matched)
                    isDbExist = true;

                // With isTreat true this returns on the first unchecked, visible, unmatched file;
                // with false, on the first checked one.
                if ((file.Checked ^ isTreat) && !file.Filtered && !file.Matched)
                    return true;
            }
            // When looking for unchecked files and none was found, ignoreTreat still gives true as
            // long as some checked file exists.
            if (isTreat)
            {
                if (isDbExist)
                {
                    if (ignoreTreat)
                        return true;
                }
            }
            return false;
        }

        internal int GetExcludedObjectsCountForStructure(string dbname)
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.StructureRows.Values)
                {
                    // Excluded rows are visible rows whose Matched flag is false, which is how
                    // SetDataFilter marks the rows it returns.
                    if ( !row.Filtered && !row.Matched)
                        count++;
                }
            }

            return count;
        }

        internal int GetExcludedObjectsCountForData(string dbname)
        {
            int count = 0;
            DBInfo db = GetLoadedDbsByName(dbname);
            if (db != null)
            {
                foreach (BaseRow row in db.DataRows.Values)
                {
                    if (!row.Filtered && !row.Matched)
                        count++;
                }
            }

            return count;
        }

        internal bool HasObjects(string dbname)
        {
            DBInfo db = GetLoadedDbsByName(dbname);
            // A database that is not loaded is assumed to have objects.
            return db == null || db.StructureRows.Count > 0;           
        }

        internal bool HasCheckedObjectsForDataCurrent()
        {
            // Looks only at the current data row collection, not at every database.
            foreach (BaseRow row in m_dataRows.Values)
            {
                if (row.Checked && !row.Filtered && row.Matched)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the search result by marking every displayed row matched again, which undoes
        /// SetDataFilter.
        /// </summary>
        internal void SetMatched(bool isStructure)
        {
            IEnumerable rows;
            if (isStructure)
                rows = m_displayStructureRow;
            else
                rows = m_displayDataRow;

            if (rows != null)
            {
                foreach (BaseRow row in rows)
                    row.Matched = true;
            }
        }

        internal void SetFileMatched()
        {
            if (m_displayFileRow != null)
            {
                foreach (FileRow fileRow in m_displayFileRow)
                {
                    fileRow.Matched = true;
                }
            }
        }
        #endregion


        #region Helpers

        /// <summary>
        /// Adds the transitive dependencies of row that pass the filter of row's database into col,
        /// keyed by Identifier. Skipping identifiers already present stops the recursion on
        /// dependency cycles.
        /// </summary>
        internal void RecurseIncludeDep(ref Hashtable col, BaseRow row)
        {
            if (row.Dependencies.Count > 0)
            {
                foreach (BaseRow dependency in row.Dependencies.Values)
                {
                    if (CheckFiltered(row.Database, dependency.Reference) && col[dependency.Identifier] == null)
                    {
                        col[dependency.Identifier] = dependency;
                        RecurseIncludeDep(ref col, dependency);
                    }
                }
            }
        }

        private static string BuildFileNameForDb(string serverName, string dbName)
        {
            // For server SRV and database Sales the name is SRV_Sales.sql before EncodeFileName is
            // applied to it.
            return StrUtils.EncodeFileName(String.Format(CultureInfo.CurrentCulture, "{0}_{1}.sql", serverName, dbName));
        }

        /// <summary>
        /// Renders the script-level header template for preview. It overwrites the shared
        /// TagsHelper state, so it should not run while a generation is using that state.
        /// </summary>
        internal string ScriptLevelForPreview(string template, ProjectOptions opts)
        {
            StringBuilder tmplbuilder = new StringBuilder(template);
            // The object list tag becomes the table list for database sources and the file list
            // otherwise.
            string scriptList = opts.SourceType == SourceType.Database ? GetScriptTableList(true, null, null) : GetScriptFilesList();
            tmplbuilder.Replace(TagsHelper.Instance.tagObjectList.Key, scriptList);
            TagsHelper.Instance.Template = tmplbuilder.ToString();
            TagsHelper.Instance.ObjName = opts.SourceType == SourceType.Database ? m_database.DatabaseInfo.DatabaseName : "files";
            TagsHelper.Instance.ObjOwner = String.Empty;
            TagsHelper.Instance.ObjType = 0;
            TagsHelper.Instance.Database = opts.SourceType == SourceType.Database ? ScriptProject.Instance.GetDbsName("; ") : "none";
            TagsHelper.Instance.Mode = opts.Mode;
            TagsHelper.Instance.Server = opts.SourceType == SourceType.Database ? m_database.DatabaseInfo.ServerName : "none";
            // m_database is read for the user even for file sources, so it must be set whenever
            // this method runs.
            TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection ? CurrentSession.WinAuthUserName : m_database.DatabaseInfo.Login;
            TagsHelper.Instance.Major = opts.MajorVersion;
            TagsHelper.Instance.Minor = opts.MinorVersion;
            TagsHelper.Instance.Build = opts.BuildVersion;

            return TagsHelper.Instance.GetFull();
        }

        /// <summary>
        /// Renders the object-level template against a fixed sample table owned by dbo, using the
        /// current database and server for the other tags.
        /// </summary>
        internal string ObjectLevelForPreview(string template, ProjectOptions opts)
        {
            StringBuilder tmplbuilder = new StringBuilder(template);
            tmplbuilder.Replace(TagsHelper.Instance.tagObjectList.Key, GetScriptTableList(true, null, null));
            TagsHelper.Instance.Template = tmplbuilder.ToString();
            TagsHelper.Instance.ObjName = "sample";
            TagsHelper.Instance.ObjOwner = "dbo";
            TagsHelper.Instance.ObjType = SqlObjClass.Table;
            TagsHelper.Instance.Database = m_database.DatabaseInfo.DatabaseName;
            TagsHelper.Instance.Mode = opts.Mode;
            TagsHelper.Instance.Server = m_database.DatabaseInfo.ServerName;
            TagsHelper.Instance.User = m_database.DatabaseInfo.TrustedConnection ? CurrentSession.WinAuthUserName : m_database.DatabaseInfo.Login;
            TagsHelper.Instance.Major = opts.MajorVersion;
            TagsHelper.Instance.Minor = opts.MinorVersion;
            TagsHelper.Instance.Build = opts.BuildVersion;

            return TagsHelper.Instance.GetFull();
        }
        #endregion


        #region Roles and users

        /// <summary>
        /// For each database role, each member name is looked up first as a user, then as a role,
        /// then as a schema. The first hit becomes a dependency of the role row, and unresolved
        /// members are ignored.
        /// </summary>
        private static void SetRoleUserDeps(DBInfo dbi)
        {
            try
            {
                foreach (StructureRow srow in dbi.StructureRows.Values)
                {
                    if (srow.Type == SqlObjClass.DatabaseRole)
                    {
                        SqlRole role = srow.Reference as SqlRole;
                        if (role != null)
                            foreach (string member in role.RoleMembers)
                            {
                                BaseRow brow = FindObjectByName("*", member, SqlObjClass.Users.ToString(), dbi);
                                if (brow != null)
                                {
                                    // Dependencies are keyed by Identifier, so a member listed
                                    // twice adds only one entry.
                                    srow.Dependencies[brow.Identifier] = brow;
                                    continue;
                                }

                                brow = FindObjectByName("*", member, SqlObjClass.DatabaseRole.ToString(), dbi);
                                if (brow != null)
                                {
                                    srow.Dependencies[brow.Identifier] = brow;
                                    continue;
                                }

                                brow = FindObjectByName("*", member, SqlObjClass.Schema.ToString(), dbi);
                                if (brow != null)
                                {
                                    srow.Dependencies[brow.Identifier] = brow;
                                    continue;
                                }
                            }
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
