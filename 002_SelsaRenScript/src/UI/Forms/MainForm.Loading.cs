/*
 * Loads a script project into the shared ScriptProject.Instance and rebuilds the grids, turns
 * script results into output paths and result dialogs, and handles form lifecycle events.
 * LoadDatabase serves two kinds of source. Script-folder sources load their files directly.
 * Database sources connect and may start a background metadata thread. LoadDatabases reloads the
 * checked databases inside a progress dialog whose OnStartWork runs LoadDatabasesWorkRoutine,
 * which fills m_dbsForLoad for the caller to apply once the dialog closes. Both loaders first wait
 * for any running lazy load, set m_runMode and clear m_loadMode while working, and restore both in
 * finally.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Skins;
using DevExpress.Skins.Info;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logging;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.SourceControl.UI.Controls;
using SelsaRen.Common.SourceControl.UI.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.UI.Helpers;
using SelsaRen.Script.Controllers;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.CoreProject.AddIns;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Helpers;
using SelsaRen.Script.Properties;
using SelsaRen.Script.Serializers;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Core;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Main form
    /// </summary>
    internal partial class MainForm
    {
        #region Methods

        /// <summary>
        /// Load core project
        /// </summary>
        internal void LoadDatabase(bool refresh, ScriptProject project)
        {
            // The outer finally restores the run and load flags, may start the background metadata
            // thread and updates the status bar, whichever branch runs and even if loading throws.
            try
            {
                // If source is a scripts folder or individual scripts
                if ((project.Options.SourceType == ScriptSourceType.ScriptsFolder) ||
                    (project.Options.SourceType == ScriptSourceType.IndividualScripts))
                {
                    // Script-folder and individual-script sources need no database connection: the
                    // project's model is loaded from files, installed as the shared model, and the
                    // grids are rebuilt in file grouping.
                    try
                    {
                        // m_runMode and m_loadMode are flipped for the duration of the load and
                        // restored by the inner finally, even when a step throws.
                        m_runMode = true;
                        m_loadMode = false;

                        ScriptProject.Instance.Clone(project);

                        // A project that has no model yet gets one here, so every later
                        // project.Model access has an object to work on.
                        if (project.Model == null)
                        {
                            project.InitModel();
                        }

                        //Import file selection
                        XmlDocument document = new XmlDocument();
                        // On refresh, the current file selection is saved into this detached SP
                        // element before LoadFiles runs and imported back afterwards, so checked
                        // files survive the reload; on a first load the element stays empty and
                        // unused.
                        XmlElement spNode = document.CreateElement("SP");
                        if (refresh)
                        {
                            project.Model.ExportFileSelection(spNode);
                        }

                        //Load model structures
                        project.Model.Interaction = m_interaction;

                        //Replace core project model
                        ScriptProject.Instance.Model = project.Model;
                        // SetProject points the model, which came from the argument project, back
                        // at the shared instance.
                        ScriptProject.Instance.Model.SetProject(ScriptProject.Instance);

                        //Load files
                        project.Model.LoadFiles(false);

                        //Read project document
                        if (!refresh)
                        {
                            // Only a first load reads the project document, and IsExists is set
                            // only when that read reports success.
                            if (ScriptProject.Instance.ReadProjectDocument(false))
                            {
                                ScriptProject.Instance.IsExists = true;
                            }
                        }
                        else
                        {                        
                            //Import structure selection
                            ScriptProject.Instance.Model.ImportFileSelection(spNode);
                        }

                        // Script sources always use file grouping, unlike database sources, which
                        // choose type or file grouping from VisibleMode.
                        ChangeGroupType(GridMode.File);

                        RefreshGrid();

                        // The auto-filter conditions of both grids are reset once per form
                        // lifetime, on the first load that reaches this point.
                        if (m_firstStart)
                        {
                            m_firstStart = false;
                            GrdData.ResetAutoFilterConditions();
                            GrdStructures.ResetAutoFilterConditions();
                        }

                        // Filters are applied after RefreshGrid so that they act on the rebuilt
                        // rows.
                        ApplyStructureFilter();
                        ApplyDataFilter();
                    }
                    finally
                    {
                        m_runMode = false;
                        m_loadMode = true;
                    }

                    // Returning here skips the database path, but the outer finally still runs.
                    return;
                }

                // m_isDbRefresh records whether this is a refresh. m_needLazyLoadMetadata is
                // cleared so that the finally block starts a metadata thread only if something
                // during this load sets it again.
                m_isDbRefresh = refresh;
                m_needLazyLoadMetadata = false;

                // Before touching the model, the method blocks inside a WaitingOperation scope,
                // polling every 100 ms, until m_lazyLoadMode is false, so the load does not start
                // while that flag is set.
                using (new WaitingOperation(this))
                {
                    while (m_lazyLoadMode)
                    {
                        Thread.Sleep(100);
                    }
                }

                m_runMode = true;
                m_loadMode = false;

                // The grid-layout flag is only ever set here, never cleared.
                if (!m_gridLayoutLoadMode)
                    m_gridLayoutLoadMode = true;

                if (project.Model == null)
                {
                    project.InitModel();
                }

                project.Model.Interaction = m_interaction;

                //Import structure selection
                XmlDocument doc = new XmlDocument();
                // Structure selection goes into a local SP element, but data selection is kept in
                // the m_dp field, so it outlives this call. Both are filled only on refresh and
                // imported back after RefreshGrid.
                m_dp = doc.CreateElement("DP");
                XmlElement spNode2 = doc.CreateElement("SP");
                if (refresh)
                {
                    project.Model.ExportSelection(spNode2, Mode.Structure);
                    project.Model.ExportSelection(m_dp, Mode.Data);
                }

                // An empty model database name is taken from the first value of CheckedDbs, if
                // there is one, and the shared instance then inherits that name when its own is
                // empty. Example: an empty name with CheckedDbs values Sales and Hr gives Sales,
                // and an empty shared name also becomes Sales.
                if (string.IsNullOrEmpty(project.Model.Database.DatabaseInfo.DatabaseName))
                {
                    if (project.Model.CheckedDbs.Count > 0)
                        project.Model.Database.DatabaseInfo.DatabaseName = project.Model.CheckedDbs.Values[0];
                }

                if (string.IsNullOrEmpty(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName))
                {
                    ScriptProject.Instance.Database.DatabaseInfo.DatabaseName =
                      project.Model.Database.DatabaseInfo.DatabaseName;
                }

                //Check is it default project 
                bool isDefaultProject = !project.Model.DbiIsLoad;
                
                // isDefaultProject, computed from DbiIsLoad before connecting, decides whether a
                // first load reads the project document. This block runs only when Connect
                // succeeds; otherwise the grids are still refreshed with whatever the model holds.
                if (Connect(project, refresh))
                {
                    if (!refresh)
                    {
                        if (isDefaultProject)
                        {
                            if (ScriptProject.Instance.ReadProjectDocument(false))
                            {
                                ScriptProject.Instance.IsExists = true;
                            }
                        }
                    }

                    // A true VisibleMode groups by type; false groups by file.
                    GridMode newMode = ScriptProject.Instance.Options.VisibleMode ? GridMode.Type : GridMode.File;
                    ChangeGroupType(newMode);
                    // The package name joins server and database with a dot, so server SRV1 and
                    // database Sales give SRV1.Sales; the database name also becomes the default
                    // pack database.
                    ApplicationOptions.Instance.PackageAppName = $"{ScriptProject.Instance.Database.DatabaseInfo.ServerName}.{ScriptProject.Instance.Database.DatabaseInfo.DatabaseName}";
                    ScriptProject.Instance.Options.PackDefaultDb = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                }

                RefreshGrid();

                // Selections are restored only after RefreshGrid has rebuilt the rows, with false
                // passed through to ImportSelection.
                if (refresh)
                {
                    //Import structure selection
                    ScriptProject.Instance.Model.ImportSelection(spNode2, Mode.Structure, false);
                    ScriptProject.Instance.Model.ImportSelection(m_dp, Mode.Data, false);
                }

                SetColumnInDataMode();
                SetColumnInServerType();

                // This is the first-load filter reset; here the data grid has its column filters
                // cleared, rather than its auto-filter conditions reset as in the other loaders.
                if (m_firstStart)
                {
                    m_firstStart = false;
                    GrdData.ClearColumnsFilter();
                    GrdStructures.ResetAutoFilterConditions();
                }

                ApplyStructureFilter();
                ApplyDataFilter();
            }
            finally
            {
                m_runMode = false;
                m_loadMode = true;

                // DoEvents first lets pending UI messages run after the grid rebuild, and the
                // completion handler is subscribed before the thread starts, so a completion
                // raised by the thread cannot be missed.
                if (m_needLazyLoadMetadata)
                {
                    Application.DoEvents();
                    ScriptProject.Instance.Model.OnLazyLoadComplete += Model_OnLazyLoadComplete;
                    Instance.LazyLoadMode = true;
                    // The thread runs LazyLoadMetadata on the model currently held by
                    // ScriptProject.Instance, not on the project argument. That matters only if
                    // the two could differ at this point.
                    m_lazyLoadThread = new Thread(ScriptProject.Instance.Model.LazyLoadMetadata);
                    // Highest priority is set before Start; the running thread is kept in
                    // m_lazyLoadThread.
                    m_lazyLoadThread.Priority = ThreadPriority.Highest;
                    m_lazyLoadThread.Start();
                }

                // The status bar is updated on every exit, including the early return and
                // exceptions.
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// Reloads the databases chosen in the project's DbList through a modal progress dialog,
        /// then installs the result as the shared project. When editing without needing a reload,
        /// the shared instance only clones the project; the finally block still restores the flags
        /// and updates the status bar.
        /// </summary>
        internal void LoadDatabases(ScriptProject project, bool isEdit, bool needReload)
        {
            try
            {
                if (isEdit && !needReload)
                {
                    ScriptProject.Instance.Clone(project);
                    return;
                }

                m_needLazyLoadMetadata = false;

                // Waits for any running background lazy load, polling every 100 ms.
                using (new WaitingOperation(this))
                {
                    while (m_lazyLoadMode)
                    {
                        Thread.Sleep(100);
                    }
                }

                m_runMode = true;
                m_loadMode = false;
                // DoEvents lets queued UI messages run before the progress dialog opens.
                Application.DoEvents();

                if (!m_gridLayoutLoadMode)
                    m_gridLayoutLoadMode = true;

                if (project.Model == null)
                {
                    project.InitModel();
                }

                // When editing, the selection of the current shared model is saved on the incoming
                // project and restored into the new model after the reload.
                if (isEdit)
                {
                    project.SaveSelectionFromModel(ScriptProject.Instance.Model);
                }

                project.Model.Interaction = m_interaction;

                // The dialog's work is LoadDatabasesWorkRoutine, reached through OnStartWork, and
                // the project's progress events are forwarded to the progress info; Refresh is
                // always true on this path.
                ReloadingObjectListProgressInfo progressInfo = new ReloadingObjectListProgressInfo();
                m_progressBarFormForReloading = new ProgressBarForm(progressInfo, true);
                progressInfo.ProgressForm = m_progressBarFormForReloading;
                progressInfo.Project = project;
                progressInfo.Refresh = true;
                progressInfo.OnStartWork += LoadDatabasesWorkRoutine;
                progressInfo.Project.OnUpdateProgress += progressInfo.UpdateProgress;

                // Any result other than OK, such as a cancel, abandons the reload: the shared
                // project keeps its previous model and only the finally block runs.
                if (DialogResult.OK != m_progressBarFormForReloading.ShowDialog(this))
                {
                    m_progressBarFormForReloading = null;
                    return;
                }

                m_progressBarFormForReloading = null;

                m_needLazyLoadMetadata = true;

                // Model and Options are assigned explicitly after Clone, and then SetProject
                // points the model at the shared instance, so the shared instance ends up holding
                // the reloaded model and options.
                ScriptProject.Instance.Clone(project);

                ScriptProject.Instance.Model = project.Model;

                ScriptProject.Instance.Options = project.Options;
                ScriptProject.Instance.Model.SetProject(ScriptProject.Instance);

                // Opens a connection and closes it straight away, so a failing connection throws
                // out of the method before the project document is read; CloseConnection runs
                // either way.
                try
                {
                    ScriptProject.Instance.Database.Connect();
                }
                finally
                {
                    ScriptProject.Instance.Database.CloseConnection();
                }

                // m_dbsForLoad was filled by the work routine with every checked database name, so
                // the new model's checked set matches the choice made in the dialog.
                ScriptProject.Instance.Model.SetCheckedDbs(m_dbsForLoad);
                if (ScriptProject.Instance.ReadProjectDocument(false))
                {
                    //Project file is ready to load
                    ScriptProject.Instance.IsExists = true;
                }

                // Both grids are marked dirty so that they are rebuilt rather than reused.
                m_isStructureGridDirty = m_isDataGridDirty = true;

                GridMode newMode = ScriptProject.Instance.Options.VisibleMode ? GridMode.Type : GridMode.File;
                ChangeGroupType(newMode);

                ApplicationOptions.Instance.PackageAppName = $"{ScriptProject.Instance.Database.DatabaseInfo.ServerName}.{ScriptProject.Instance.Database.DatabaseInfo.DatabaseName}";
                ScriptProject.Instance.Options.PackDefaultDb = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;

                if (isEdit)
                {
                    ScriptProject.Instance.RestoreSelectionToModel(ScriptProject.Instance.Model);
                }

                RefreshGrid();
                SetColumnInDataMode();
                SetColumnInServerType();

                if (m_firstStart)
                {
                    m_firstStart = false;
                    GrdData.ResetAutoFilterConditions();
                    GrdStructures.ResetAutoFilterConditions();
                }

                // The Database column is shown only when the model holds more than one database:
                // two loaded databases show it, and a single one hides it.
                if (null != ScriptProject.Instance && null != ScriptProject.Instance.Model && ScriptProject.Instance.Model.Dbs.Count > 1)
                {
                    GrdStructures.Columns["Database"].Visible = true;
                    GrdData.Columns["Database"].Visible = true;
                }
                else
                {
                    GrdStructures.Columns["Database"].Visible = false;
                    GrdData.Columns["Database"].Visible = false;
                }

                // The object filter is refreshed before the structure and data filters are
                // applied.
                AxObjectFilter.RefreshGrid();

                ApplyStructureFilter();
                ApplyDataFilter();
            }
            finally
            {
                m_runMode = false;
                m_loadMode = true;

                UpdateStatusBar();
            }
        }

        /// <summary>
        /// Runs as the progress dialog's work. It gathers the checked databases, reads the server
        /// version through master, then loads each database and reports progress on the project.
        /// </summary>
        internal void LoadDatabasesWorkRoutine(ScriptProject project, bool refresh)
        {
            project.StageStart(ProgressStage.Connecting, -1);
            string dbName = string.Empty;

            // m_dbsForLoad is rebuilt from scratch in DbList order, and dbName keeps the first
            // checked name. Example: checking Sales and Hr gives m_dbsForLoad [Sales, Hr] and
            // dbName Sales. With nothing checked, both stay empty and the loading loop does
            // nothing.
            m_dbsForLoad.Clear();
            foreach (AxSelectDbs.DatabaseShow showDb in project.DbList)
            {
                if (showDb.Checked)
                {
                    if (string.IsNullOrEmpty(dbName))
                        dbName = showDb.Name;

                    m_dbsForLoad.Add(showDb.Name);
                }
            }

            State = ProcessState.Processing;

            //Check server version
            try
            {
                // The version is read over a connection to master, which is closed in finally even
                // if Connect or the version read throws; afterwards the database name is set to
                // the first checked one.
                project.Model.Database.DatabaseInfo.DatabaseName = "master";
                project.Model.Database.Connect();
                double version = ((BaseDatabase)(project.Model.Database)).DBVersion;

                // A DBVersion of 90 or more sets IsServer2005 to true; 100 gives true, and 80
                // gives false.
                project.Model.IsServer2005 = version >= 90 ? true : false;
            }
            finally
            {
                project.Model.Database.CloseConnection();
            }

            project.Model.Database.DatabaseInfo.DatabaseName = dbName;

            // The stage is sized at four steps per database, so three databases give 12.
            project.StageStart(ProgressStage.Reloading, m_dbsForLoad.Count * 4);

            foreach (string dbSelected in m_dbsForLoad)
            {
                // Each database is loaded and then has its metadata loaded here, with false as the
                // second argument, instead of on the background thread that LoadDatabase uses.
                project.UpdateProgress("Loading database [" + dbSelected + "]");

                project.Model.LazyLoad(refresh, dbSelected);
                project.Model.LazyLoadMetadata(dbSelected, false);
            }
        }

        /// <summary>
        /// Collects output paths from non-hidden results, switching to VBScript file names when
        /// that output type is set. Then, in GUI mode, it either opens a single result, asks
        /// whether to open a file or folder, or shows a summary grouped by database.
        /// </summary>
        internal void ProcessResultSeparate(SeparateResult[] results)
        {
            // The run flag is cleared first, before any file work or dialogs.
            m_runMode = false;

            StringCollection multipleFiles = new StringCollection();

            if (results != null)
            {
                // The session is built once from the shared database info; only its database name
                // changes per result.
                CurrentSession sesion = new CurrentSession(ScriptProject.Instance.Database.DatabaseInfo);

                foreach (SeparateResult result in results)
                {
                    if (!result.Hidden)
                    {
                        // Results with an empty file name add no path.
                        if (string.IsNullOrEmpty(result.FileName))
                            continue;

                        string fileName = result.FileName;
                        //create vbscript file
                        if (ScriptProject.Instance.Options.OutputType == OutputType.VBScript)
                        {
                            // For VBScript output, the source file is first copied over the temp
                            // file. A name ending in .sql gets a .vbs extension, so out.sql
                            // becomes out.vbs. Any other name not ending in .vbs gets .vbs
                            // appended, so out.txt becomes out.txt.vbs. In both cases the original
                            // file is deleted. A name already ending in .vbs is kept and not
                            // deleted.
                            File.Copy(result.FileName, ScriptProject.Instance.Options.TempFile, true);
                            bool deleteSql = false;
                            if (fileName.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                            {
                                fileName = Path.ChangeExtension(fileName, ".vbs");
                                deleteSql = true;
                            }
                            else if (!fileName.EndsWith(".vbs", StringComparison.OrdinalIgnoreCase))
                            {
                                fileName += ".vbs";
                                deleteSql = true;
                            }

                            // Access and I/O errors show a message and end the whole method,
                            // skipping later results and dialogs; any other system error is shown
                            // and processing continues.
                            try
                            {
                                sesion.DatabaseName = result.DbInfo.Name;
                                if (deleteSql)
                                    File.Delete(result.FileName);
                            }
                            catch (System.UnauthorizedAccessException ex)
                            {
                                MetroMessage.Exception(this, ex);
                                return;
                            }
                            catch (IOException ex)
                            {
                                MetroMessage.Exception(this, ex);
                                return;
                            }
                            catch (SystemException ex)
                            {
                                ShowUnhandledException(ex);
                            }
                        }

                        // A leading backslash is trimmed because Path.Combine returns a rooted
                        // second argument unchanged, which would drop the output directory; \a.sql
                        // becomes a.sql and is joined to OutputDirectory.
                        if (fileName.StartsWith("\\"))
                        {
                            fileName = fileName.TrimStart('\\');
                        }

                        multipleFiles.Add(Path.Combine(ScriptProject.Instance.Options.OutputDirectory, fileName));
                    }
                }
            }

            // Nothing is shown outside GUI mode, or when neither NeedShowResults nor
            // NeedShowFileList is set.
            if (ScriptProject.IsGuiMode)
            {
                if (NeedShowResults || NeedShowFileList)
                {
                    // The choices are checked in order. One file with NeedShowResults opens
                    // directly. Otherwise, one file with SQL output asks before opening, and one
                    // file with ScriptFolder output asks to open OutputDir. Anything else gets the
                    // summary dialog.
                    if (multipleFiles.Count == 1 && NeedShowResults)
                    {
                        ShowSingleResult(multipleFiles[0]);
                    }
                    else
                    {
                        OutputType type = ScriptProject.Instance.Options.OutputType;
                        if (multipleFiles.Count == 1 && type == OutputType.SQL)
                        {
                            string question = "Script has been saved to " + multipleFiles[0] + "\n\nDo you want to open the file?";

                            if (MetroMessage.Question(this, question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                ShowSingleResult(multipleFiles[0]);
                            }
                        }
                        else if (multipleFiles.Count == 1 && type == OutputType.ScriptFolder)
                        {
                            string question = "Scripts have been saved to " + OutputDir + "\n\nDo you want to open the folder?";

                            if (MetroMessage.Question(this, question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // If the folder does not exist, the method returns without
                                // starting Explorer.
                                if (!Directory.Exists(OutputDir))
                                {
                                    return;
                                }

                                Process.Start("explorer.exe", "\"" + OutputDir + "\"");
                            }
                        }
                        else
                        {
                            StringBuilder builder = new StringBuilder();

                            ProjectOptions opt = ScriptProject.Instance.Options;

                            // The summary starts with a heading only for source-control or
                            // script-folder output; other output types begin directly with the
                            // database sections.
                            if (opt.OutputType == OutputType.SourceControl)
                            {
                                builder.AppendLine(
                                    string.Format(SelsaRen.Script.Properties.GuiStrings.CommittingScriptsToSpecRepository,
                                        opt.SourceControlConnection.SourceControlType));
                                builder.AppendLine(opt.FullSourceControlRepositoryUrl);
                            }
                            else if (opt.OutputType == OutputType.ScriptFolder)
                            {
                                builder.AppendLine(SelsaRen.Script.Properties.GuiStrings.CreatingScriptsForScriptFolder);
                                builder.AppendLine(opt.OutputDirectory);
                            }

                            //for each database in results
                            var resList = results.Where(x => x.DbInfo != null).GroupBy(x => x.DbInfo.Name)
                                .Select(g => new {DatabaseName = g.Key, Results = g.Select(x => x)});
                            // Results without DbInfo are left out and the rest are grouped by
                            // database name. Each group gets a heading plus one tab-indented line
                            // per result whose ToString is not empty.
                            foreach (var dbResult in resList)
                            {
                                if (dbResult.Results.Count() > 0)
                                {
                                    builder.AppendLine("");
                                    builder.AppendLine(string.Format(SelsaRen.Script.Properties.GuiStrings.CreatingScriptsForDatabase, dbResult.DatabaseName));
                                }

                                //for each file per database
                                foreach (SeparateResult dbResult2 in dbResult.Results)
                                {
                                    string fileLink = dbResult2.ToString();
                                    if (!string.IsNullOrEmpty(fileLink))
                                    {
                                        builder.AppendLine("\t" + fileLink);
                                    }
                                }
                            }

                            // The completion line is added only when at least one result exists.
                            if (results.Count() > 0)
                            {
                                builder.AppendLine();
                                if (opt.OutputType == OutputType.SourceControl)
                                {
                                    builder.AppendLine(SelsaRen.Script.Properties.GuiStrings.CommittingScriptsToTheSourceControlRepositoryWasSuccessfullyCompleted);
                                }
                                else if (opt.OutputType == OutputType.ScriptFolder)
                                {
                                    builder.AppendLine(SelsaRen.Script.Properties.GuiStrings.CreatingScriptsInTheScriptFolderWasSuccessfullyCompleted);
                                }
                            }

                            using (ResultsForm dialog = new ResultsForm(builder.ToString()))
                            {
                                dialog.ShowDialog(this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an exporter for the current options, forwards its Status events to Update, runs
        /// the export and disposes the exporter when the using block ends; the start and end of the
        /// export are logged.
        /// </summary>
        internal void ProcessScc()
        {
            AppLog.Info(string.Format("Exporting to source control. IsNative:{0}. Type:{1}",
                ScriptProject.Instance.Options.SourceControlConnection.IsNative,
                ScriptProject.Instance.Options.SourceControlConnection.SourceControlType));

            using (SourceControlExporterBase extension =
                CreateExporter(ScriptProject.Instance.Options))
            {
                extension.Status += Update;

                // non-native plugins are run on the UI thread
                if (InvokeRequired && !ScriptProject.Instance.Options.SourceControlConnection.IsNative)
                {
                    // Invoke blocks the calling thread until DoExport has finished on the UI
                    // thread.
                    Invoke(new DoExportDelegate(extension.DoExport), false);
                }
                else
                {
                    extension.DoExport(false);
                }
            }

            AppLog.Info("Exporting completed");
        }

        /// <summary>
        /// In GUI mode the grids are refreshed in the order structure, data, file, followed by
        /// UpdateUI; any exception is shown and logged but not rethrown. Outside GUI mode only the
        /// scripting mode is reset.
        /// </summary>
        internal void RefreshGrid()
        {
            //Before each refresh set main mode
            m_mode = ScriptingMode.SCRIPT;

            if (ScriptProject.IsGuiMode)
            {
                try
                {
                    RefreshGridStructure();
                    RefreshGridData();
                    RefreshGridFile();

                    UpdateUI();
                }
                catch (Exception ex)
                {
                    MetroMessage.Exception(this, ex);
                    Logger.Info("Error refreshing grid: {0}", ex.Message);
                }
            }
        }

        internal void ToggleCommandEnabledState(string commandKey, bool isEnabled)
        {
        }

        internal void ToggleCommandVisibility(string commandKey, bool isVisible)
        {
        }

        /// <summary>
        /// if a data grid changes selection, keep it in sync with field grid and vice-versa
        /// </summary>
        /// <param name="rowHandle">-2147483648 singal to refresh focused row</param>
        internal void UpdateDataAndFieldsGrids(int rowHandle = int.MinValue)
        {
            // The default int.MinValue means the focused row is used; any other value is taken as
            // a row handle.
            object checkedRow = null;
            if (rowHandle == int.MinValue)
            {
                checkedRow = GrdData.GetFocusedRow();
            }
            else
            {
                checkedRow = GrdData.GetRow(rowHandle);
            }

            if (checkedRow != null)
            {
                DataRow dataRow = checkedRow as DataRow;

                // Only DataRow objects are handled. Every row handle from GetAllRows is passed to
                // CheckAll with this row's Checked value, then the field grid is synced through
                // CheckToField and the grid control is repainted.
                if (null != dataRow)
                {
                    int[] rows = GridViewHelper.GetAllRows(GrdData);
                    CheckAll(GrdData, rows, dataRow.Checked);
                    GridViewHelper.CheckToField(GrdFields);
                    GrdData.GridControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Non-ribbon forms use the base painter. Ribbon forms use the borderless painter when
        /// FormBorderStyle is None, else the glass painter when IsGlassForm is set, else
        /// RibbonFormPainterEx.
        /// </summary>
        protected override FormPainter CreateFormBorderPainter()
        {
            if (!this.IsRibbonStyle)
            {
                return base.CreateFormBorderPainter();
            }

            if (this.FormBorderStyle == FormBorderStyle.None)
            {
                return new RibbonBorderlessFormPainter(this, this.LookAndFeel);
            }

            if (this.IsGlassForm)
            {
                return new RibbonGlassFormPainter(this, this.LookAndFeel);
            }

            return new RibbonFormPainterEx(this, this.LookAndFeel);
        }

        /// <summary>
        /// This method is overriden by the Component Designer to dispose resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true.
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Every exception during closing is swallowed, so an error while saving options or
            // layouts does not cancel the close.
            try
            {
                base.OnClosing(e);

                //check if we should ask for confirmation of closing application
                if(ApplicationOptions.Instance.PromptAppClose)
                {
                    //call function which promp user to save porject if it is dirty
                    if (!AskToSaveProject())
                    {
                        //user did not permited to close application
                        //and in that case nothing should happen
                        e.Cancel = true;
                        return;
                    }
                }
               
                // Size and location are recorded as they are at closing, and Maximized records the
                // window state separately.
                GuiOptions.Instance.Layouts.Height = Height;
                GuiOptions.Instance.Layouts.Width = Width;
                GuiOptions.Instance.Layouts.Left = Location.X;
                GuiOptions.Instance.Layouts.Top = Location.Y;

                if (WindowState == FormWindowState.Maximized)
                {
                    GuiOptions.Instance.Layouts.Maximized = true;
                }
                else
                {
                    GuiOptions.Instance.Layouts.Maximized = false;
                }

                // GUI options, object filter items and application options are saved before the
                // two panel layouts.
                GuiOptions.Instance.SaveGuiOptions();
                ApplicationOptions.Instance.ObjectFilterItems = AxObjectFilter.ObjectTypes.Export();
                ApplicationOptions.Instance.Save();

                AxObjectFilter.SaveLayout();
                axStructure.SaveLayout();
            }
            catch
            {
            }
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            ShowHelp();

            // Setting Cancel stops the default help-button handling once the form's own help has
            // been shown.
            e.Cancel = true;
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Help is shown only if no earlier handler has marked the event handled; marking it
            // here keeps it from being shown twice.
            if (!hevent.Handled)
            {
                ShowHelp();

                hevent.Handled = true;
            }

            base.OnHelpRequested(hevent);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Wires events and commands, restores layouts, shows the form and only then
            // initialises the shared project's model.
            base.OnLoad(e);

            OpenEditorInternal.LogotypeIcon = Icon;

            Application.DoEvents();
            GrdStructures.OptionsView.ShowAutoFilterRow = false;
            // Auto-filter rows start hidden in both grids.
            GrdData.OptionsView.ShowAutoFilterRow = false;

            AxObjectFilter.ChangeData += ObjectFilter_DataChanged;

            InitCommand();
            axStructure.LoadLayout();

            if (!GrdData.OptionsView.EnableAppearanceEvenRow)
            {
                // When even-row appearance is off, both grid controls are explicitly enabled.
                GrdData.GridControl.Enabled = GrdFields.GridControl.Enabled = true;
            }

            Text = ProductInfo.Instance.ProductName;

            try
            {
                // If showing the form throws, it is shown once more; a second failure leaves
                // OnLoad with that exception.
                Visible = true;
            }
            catch
            {
                Visible = true;
            }

            UpdateControls();

            //subscribe on application idle
            Application.Idle += Application_Idle;

            // The shared model is initialised here, so later loads find a model already in place.
            ScriptProject.Instance.InitModel();

            //load panel layouts and wizard
            this.BeginInvoke(new EventHandler(LoadPanelLayouts), this, EventArgs.Empty);
            // The wizard is queued after the panel layouts; both run only after OnLoad returns and
            // the message loop processes them.
            this.BeginInvoke(new EventHandler(LoadWizard), this, EventArgs.Empty);
            
            Instance.axStructure.ObjectFilterVisible = cmdObjectFilter.Checked;

            // Grouping check states come from the application options, and the grouping
            // controllers then apply them to both grids.
            cmdGroupByDatabase.Checked = ApplicationOptions.Instance.GroupByDatabase;
            cmdGroupByType.Checked = ApplicationOptions.Instance.GroupByType;

            GroupByDatabaseController.UpdateGridViewGroups(GrdStructures);
            GroupByDatabaseController.UpdateGridViewGroups(GrdData);

            GroupByTypeController.UpdateGridGroups(GrdStructures);
            GroupByTypeController.UpdateGridGroups(GrdData);

            tabModes.Show();

            SetTooltips();
        }      

        /// <summary>
        /// Creates the default directory when it is missing; any failure is ignored.
        /// </summary>
        private static void CreateDefaultDir()
        {
            try
            {
                if (!Directory.Exists(Constants.DefaultPath))
                    Directory.CreateDirectory(Constants.DefaultPath);
            }
            catch {/*no error handler required now*/}
        }

        /// <summary>
        /// In GUI mode the exception is shown in a dialog; otherwise only its message is written to
        /// the console.
        /// </summary>
        private static void ShowReadOnlyException(Exception e)
        {
            if (ScriptProject.IsGuiMode)
            {
                MetroMessage.Exception(Instance, e);
            }
            else
            {
                SelsaRen.Common.Misc.Console.WriteLine(e.Message);
            }
        }
        #endregion

    }
}
