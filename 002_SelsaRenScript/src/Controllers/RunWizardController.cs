/*
 * Runs the scripting wizard command. Execute checks that a project exists and that databases,
 * objects or files are checked, then shows the WizardScripting dialog. For each selected database
 * it asks for output settings through RequestOutputOptions and runs generation inside a modal
 * ProgressBarForm, whose start-work callback is OnProcess. OnProcess reads the database name from
 * m_name, which Execute sets just before the form is shown, so that order must be kept. Project
 * options are saved before being overridden for C# and executable output, and finally blocks write
 * them back after each run. Update enables or disables the command by key from the main form's run
 * and load modes.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Properties;
using SelsaRen.Script.Core.Telemetry.Sensors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Common;
using SelsaRen.Common.Scripting;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Stateful command object: m_name is shared between Execute and the OnProcess callback, so one
    /// instance drives one run at a time.
    /// </summary>
    internal class RunWizardController : IController
    {
        #region Fields (2) 

        /// <summary>
        /// Command key passed to ToggleCommandEnabledState in Update; it is set once in the
        /// constructor and never changed.
        /// </summary>
        readonly private string m_key;
        /// <summary>
        /// Name of the Database/Table for script
        /// </summary>
        private String m_name;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        ///  Initializes a new instance of the <see cref="RunWizardController"/> class.
        /// </summary>
        public RunWizardController(string key)
        {
            // The key is stored as given; it is not validated or checked against null here.
            m_key = key;
        }
        #endregion Constructors 

        #region Methods (4) 
        // Public Methods (2) 

        public void Execute()
        {
            // Without an existing project there is nothing to script, so the command returns
            // silently with no message.
            if (!ScriptProject.Instance.IsExists)
            {
                return;
            }

            #region Wizard setting for run

            // Owner mapping is forced to Change before the wizard opens and again before each
            // database run, so both see the same value; it is not restored afterwards.
            ScriptProject.Instance.Options.OwnerMapping = OwnerMapping.Change;

            // The wizard runs only when databases are checked or the Files tab is visible;
            // otherwise control skips to the SelectDbWarning message at the end of the method.
            if (MainForm.Instance.CheckedDbsMode || MainForm.Instance.VisibleMode == GridMode.File)
            {
                // Names of the databases to script. On the Files tab it stays empty here, and the
                // single entry "script" is added later for non-database sources.
                List<string> listDbs = new List<string>();
                if (MainForm.Instance.VisibleMode != GridMode.File) // all dbs tabs																	
                {
                    // When the create-database option is off, at least one checked database must
                    // have checked data or structure objects, or have no objects at all. Otherwise
                    // the user is asked to select objects and the run stops.
                    if (!ScriptProject.Instance.Options.IsScriptCreateDb)
                    {
                        bool showWarning = false;

                        // The loop stops at the first database that meets any condition. For
                        // example, with two checked databases where only the second has checked
                        // structure objects, it breaks on the second and the wizard goes ahead.
                        foreach (string dbName in ScriptProject.Instance.Model.CheckedDbs.Values)
                        {
                            if (ScriptProject.Instance.Model.HasCheckedObjectsForData(dbName, ScriptProject.Instance.Options.TreatObjsScr) ||
                                ScriptProject.Instance.Model.HasCheckedObjectsForStructure(dbName, ScriptProject.Instance.Options.TreatObjsScr) ||
                                !ScriptProject.Instance.Model.HasObjects(dbName))
                            {
                                showWarning = true;
                                break;
                            }
                        }
                        // showWarning is still false here only when no checked database met any of
                        // the three conditions.
                        if (!showWarning)
                        {
                            MetroMessage.Info(MainForm.Instance, strings.SelectObjWarning);
                            // Moves focus back to the grid the user was working in so objects can
                            // be checked. Other grid modes leave focus unchanged.
                            switch (MainForm.Instance.VisibleMode)
                            {
                                case GridMode.Structure:
                                    MainForm.Instance.GrdStructures.GridControl.Select();
                                    break;
                                case GridMode.Data:
                                    MainForm.Instance.GrdData.GridControl.Select();
                                    break;
                            }
                            return;
                        }
                    }
               
                    // Every checked database name is added, in the order the CheckedDbs values
                    // enumerate.
                    foreach (string name in ScriptProject.Instance.Model.CheckedDbs.Values)
                    {
                        listDbs.Add(name);
                    }
                }
                else // FILES tab
                {
                    // On the Files tab the run needs at least one checked file object, judged with
                    // the same TreatObjsScr option. Otherwise a warning is shown and nothing runs.
                    if (!ScriptProject.Instance.Model.HasCheckedObjectsForFile(ScriptProject.Instance.Options.TreatObjsScr, true))
                    {
                        MetroMessage.Warning(MainForm.Instance, strings.SelectIndividualScriptsWarning, MessageBoxButtons.OK);//greska
                        return;
                    }
                }
                // Set only when the wizard closes with OK. Any other result skips generation and
                // goes straight to the structure grid refresh.
                bool showWizard = false;

                
                // Owner mappings are applied after the selection checks pass and before the wizard
                // opens, so the wizard works with the current mappings.
                ScriptProject.Instance.Model.SetOwnerMappings(); 
              

                // This waiting operation is disposed once the wizard closes, before any output
                // settings are requested.
                using (WaitingOperation waitingOperation = new WaitingOperation(MainForm.Instance)) // preventing user to click on another control
                {
                    using (WizardScripting dialog = new WizardScripting())
                    {
                        // The telemetry sensor is built from the dialog title and attached before
                        // ShowDialog. Spaces are removed and every lower-case w becomes W; for
                        // example, a title "Script wizard" gives "ScriptWizard".
                        ScriptingFeatureSensor featureSensor = new Core.Telemetry.Sensors.ScriptingFeatureSensor("Scripting", dialog.Text.Replace(" ", "").Replace("w", "W"), dialog);
                        dialog.ScriptingFeatureSensor = featureSensor;
                        dialog.ShowIcon = false;
                        // The dialog font is set in code before the dialog is shown.
                        dialog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        if (DialogResult.OK == dialog.ShowDialog(MainForm.Instance))
                        {
                            showWizard = true;
                        }
                    }
                }

                // Two generation paths follow. C# and .NET executable output are run once for each
                // scriptable database, with per-database result handling. Other output types share
                // one loop that stops after the first run for TSQL and VBScript.
                if (showWizard)
                {
                    // spremi prije promjena
                    string outputFile = ScriptProject.Instance.Options.OutputFile;
                    // Output file and directory are copied here because RequestOutputOptions may
                    // overwrite both for each database. Only the finally block of the non-package
                    // path writes them back.
                    string outputDirectory = ScriptProject.Instance.Options.OutputDirectory;

                    if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                        || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                    {
                        // With RunMode true, Update disables the command while generation runs.
                        MainForm.Instance.RunMode = true;

                        if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                        {
                            using (WaitingOperation waitingOperation = new WaitingOperation(MainForm.Instance))
                            {
                                // Blocks the calling thread in 300 ms steps until LazyLoadMode is
                                // cleared. The surrounding waiting operation keeps other controls
                                // from being clicked meanwhile.
                                while (MainForm.Instance.LazyLoadMode) //loading metainfo... disable press on Next button
                                {
                                    Thread.Sleep(300);
                                }
                            }
                            ArrayList dbs = new ArrayList();
                            // UnloadExists may fill dbs through the ref parameter. When it returns
                            // true, a DbLoader is built over the model with that list and the
                            // project document is read for it, so these steps finish before the
                            // loop looks up Model.Dbs.
                            if (ScriptProject.Instance.Model.UnloadExists(listDbs, ref dbs))
                            {
                                new DbLoader(ScriptProject.Instance.Model, dbs);
                                ScriptProject.Instance.ReadProjectDocumentForUnload(dbs);
                            }
                        }
                        else
                        {
                            // For non-database sources a single entry named "script" is processed;
                            // it is looked up in Model.Dbs like any database name.
                            listDbs.Add("script");
                        }
                        foreach (string dbName in listDbs)
                        {
                            DBInfo dbInfo;
                            // TryGetValue leaves dbInfo null for an unknown name. The check below
                            // skips such names along with databases whose ShouldBeScripted is
                            // false.
                            ScriptProject.Instance.Model.Dbs.TryGetValue(dbName, out dbInfo);
                            if (dbInfo == null || !dbInfo.ShouldBeScripted)
                            {
                                continue;
                            }
                            // A false result, from a declined prompt or a failed check, clears
                            // RunMode and ends the whole loop, not just this database.
                            if (RequestOutputOptions(dbName))
                            {
                                MainForm.Instance.RunMode = true;

                                // spremi prije promjena
                                bool granularityBkp = ScriptProject.Instance.Options.Granularity;
                                // These copies, together with granularity above, are written back
                                // in the finally block, so the overrides below last for one
                                // database only.
                                bool incErrBkp = ScriptProject.Instance.Options.IncludeError;
                                bool incDataErrBkp = ScriptProject.Instance.Options.IncludeErrorData;
                                bool isCommentsBkp = ScriptProject.Instance.Options.IsComments;
                                bool isCommentsPrintBkp = ScriptProject.Instance.Options.IsCommentsPrint;
                                bool isGoAfterNumRowBkp = ScriptProject.Instance.Options.IsGoAfterNumRow;
                                int rowAfterGoBkp = ScriptProject.Instance.Options.RowAfterGo;
                                bool isUseDbBkp = ScriptProject.Instance.Options.IsUseDb;
                                bool isUseDbDataBkp = ScriptProject.Instance.Options.IsUseDbData;
                                bool isScriptCreateDbBkp = ScriptProject.Instance.Options.IsScriptCreateDb;

                                try
                                {
                                    // For packages, granularity, comments, use-database and
                                    // create-database are turned off, and IsGoAfterNumRow is
                                    // turned on with RowAfterGo at 100. Error inclusion is turned
                                    // off for C# only, so executables keep the user's setting.
                                    ScriptProject.Instance.Options.OwnerMapping = OwnerMapping.Change;
                                    if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                                        || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                                    {
                                        ScriptProject.Instance.Options.Granularity = false;
                                        if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp)
                                        {
                                            ScriptProject.Instance.Options.IncludeError = false;
                                            ScriptProject.Instance.Options.IncludeErrorData = false;
                                        }
                                        ScriptProject.Instance.Options.IsComments = false;
                                        ScriptProject.Instance.Options.IsCommentsPrint = false;
                                        ScriptProject.Instance.Options.IsGoAfterNumRow = true;
                                        ScriptProject.Instance.Options.RowAfterGo = 100;
                                        ScriptProject.Instance.Options.IsUseDb = false;
                                        ScriptProject.Instance.Options.IsUseDbData = false;
                                        ScriptProject.Instance.Options.IsScriptCreateDb = false;
                                        // The Pack settings copy this database's collation,
                                        // recovery, size, data and log locations and default name.
                                        // They are not in the backup list, so they keep these
                                        // values after the run.
                                        if (dbInfo != null)
                                        {
                                            ScriptProject.Instance.Options.PackCollate = dbInfo.Collate;
                                            ScriptProject.Instance.Options.PackRecoveryMode = dbInfo.Recovery;
                                            ScriptProject.Instance.Options.PackDatabaseSize = dbInfo.DbSize;
                                            ScriptProject.Instance.Options.PackDatabaseLocation = dbInfo.Db;
                                            ScriptProject.Instance.Options.PackLogLocation = dbInfo.Log;
                                            ScriptProject.Instance.Options.PackDefaultDb = dbInfo.DefaultName;
                                        }
                                    }
                                    MainForm.Instance.State = ProcessState.Processing;
                                    // m_name must be set before the progress form is shown,
                                    // because OnProcess reads it when the form starts work.
                                    m_name = dbName;
                                    // These flags select the progress sections passed to
                                    // ScriptProgressInfo: package output for C# or executables,
                                    // logins for database sources outside data-only mode, and
                                    // source control for TSQL written to source control.
                                    bool showPackage = (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                                        || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable);
                                    bool showScripts = ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database && ScriptProject.Instance.Options.IncludeLogins && ScriptProject.Instance.Options.Mode != Mode.Data;
                                    bool showSourceControl = ScriptProject.Instance.Options.IsWriteToScc && ScriptProject.Instance.Options.OutputType == OutputType.TSQL;

                                    // The info object and the form refer to each other. MainForm
                                    // holds the form in ProgressBarFormForScript while it is open,
                                    // and the field is cleared once ShowDialog returns.
                                    ScriptProgressInfo progresInfo = new ScriptProgressInfo(showPackage, showScripts, showSourceControl);
                                    MainForm.Instance.ProgressBarFormForScript = new ProgressBarForm(progresInfo, true);
                                    progresInfo.ProgressForm = MainForm.Instance.ProgressBarFormForScript;
                                    
                                    progresInfo.Project = ScriptProject.Instance;
                                    // OnProcess becomes the work callback, and project progress
                                    // events are forwarded to the info object. Both handlers are
                                    // added again on every run.
                                    progresInfo.OnStartWork += OnProcess;
                                    ScriptProject.Instance.OnUpdateProgress += progresInfo.UpdateProgress;
                                    // Any result other than OK ends Execute at once. The finally
                                    // block still restores the options, but later databases are
                                    // not scripted and the structure grid is not refreshed.
                                    if (DialogResult.OK != MainForm.Instance.ProgressBarFormForScript.ShowDialog(MainForm.Instance))
                                    {
                                        MainForm.Instance.ProgressBarFormForScript = null;
                                        MainForm.Instance.RunMode = false;
                                        return;
                                    }
                                    MainForm.Instance.ProgressBarFormForScript = null;
                                }
                                catch (Exception ex)
                                {
                                    // An exception from a run is shown, the options are restored,
                                    // and the loop continues with the result check and the next
                                    // database.
                                    MainForm.ShowUnhandledException(ex);
                                }
                                finally
                                {
                                    ScriptProject.Instance.Options.Granularity = granularityBkp;
                                    ScriptProject.Instance.Options.IncludeError = incErrBkp;
                                    ScriptProject.Instance.Options.IncludeErrorData = incDataErrBkp;
                                    ScriptProject.Instance.Options.IsComments = isCommentsBkp;
                                    ScriptProject.Instance.Options.IsCommentsPrint = isCommentsPrintBkp;
                                    ScriptProject.Instance.Options.IsGoAfterNumRow = isGoAfterNumRowBkp;
                                    ScriptProject.Instance.Options.RowAfterGo = rowAfterGoBkp;
                                    ScriptProject.Instance.Options.IsUseDb = isUseDbBkp;
                                    ScriptProject.Instance.Options.IsUseDbData = isUseDbDataBkp;
                                    ScriptProject.Instance.Options.IsScriptCreateDb = isScriptCreateDbBkp;
                                }
                                // IsProcessOk is written by OnProcess. It is reset before
                                // ProcessResult, so each database's result is handled once and
                                // under that database's name.
                                if (MainForm.Instance.IsProcessOk)
                                {
                                    MainForm.Instance.IsProcessOk = false;
                                    MainForm.Instance.ProcessResult(dbInfo.Name);
                                }
                            }
                            else
                            {
                                MainForm.Instance.RunMode = false;
                                break;
                            }
                        }
                        // Cleared after the loop, whether it ran out of names or stopped on a
                        // declined prompt.
                        MainForm.Instance.RunMode = false;
                    }
                    else
                    {
                        // The outer finally restores output file and directory, handles a
                        // successful result and clears RunMode, even when a run returns early or
                        // throws.
                        try
                        {
                            MainForm.Instance.RunMode = true;
                            if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                            {
                                using (WaitingOperation waitingOperation = new WaitingOperation(MainForm.Instance))
                                {
                                    while (MainForm.Instance.LazyLoadMode) //loading metainfo... disable press on Next button
                                    {
                                        Thread.Sleep(300);
                                    }
                                }

                                ArrayList dbs = new ArrayList();
                                if (ScriptProject.Instance.Model.UnloadExists(listDbs, ref dbs))
                                {
                                    new DbLoader(ScriptProject.Instance.Model, dbs);
                                    ScriptProject.Instance.ReadProjectDocumentForUnload(dbs);
                                }
                            }
                            else
                            {
                                listDbs.Add("script");
                            }
                            // Same per-database steps as the package path. The differences are
                            // that a cancelled progress form leaves RunMode to the outer finally,
                            // and results are handled once after the loop.
                            foreach (string dbName in listDbs)
                            {
                                DBInfo dbInfo;
                                ScriptProject.Instance.Model.Dbs.TryGetValue(dbName, out dbInfo);
                                if (dbInfo == null || !dbInfo.ShouldBeScripted)
                                {
                                    continue;
                                }

                                // A false result clears RunMode and leaves the loop; the outer
                                // finally still runs.
                                if (RequestOutputOptions(dbName))
                                {
                                    MainForm.Instance.RunMode = true;

                                    // spremi prije promjena
                                    bool granularityBkp = ScriptProject.Instance.Options.Granularity;
                                    bool incErrBkp = ScriptProject.Instance.Options.IncludeError;
                                    bool incDataErrBkp = ScriptProject.Instance.Options.IncludeErrorData;
                                    bool isCommentsBkp = ScriptProject.Instance.Options.IsComments;
                                    bool isCommentsPrintBkp = ScriptProject.Instance.Options.IsCommentsPrint;
                                    bool isGoAfterNumRowBkp = ScriptProject.Instance.Options.IsGoAfterNumRow;
                                    int rowAfterGoBkp = ScriptProject.Instance.Options.RowAfterGo;
                                    bool isUseDbBkp = ScriptProject.Instance.Options.IsUseDb;
                                    bool isUseDbDataBkp = ScriptProject.Instance.Options.IsUseDbData;
                                    bool isScriptCreateDbBkp = ScriptProject.Instance.Options.IsScriptCreateDb;

                                    try
                                    {
                                        // The package overrides below apply only when the output
                                        // type is C# or executable, so in this path the backups
                                        // and restores usually leave the options as they were.
                                        ScriptProject.Instance.Options.OwnerMapping = OwnerMapping.Change;
                                        if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                                            || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable)
                                        {
                                            ScriptProject.Instance.Options.Granularity = false;
                                            if (ScriptProject.Instance.Options.OutputType == OutputType.CSharp)
                                            {
                                                ScriptProject.Instance.Options.IncludeError = false;
                                                ScriptProject.Instance.Options.IncludeErrorData = false;
                                            }
                                            ScriptProject.Instance.Options.IsComments = false;
                                            ScriptProject.Instance.Options.IsCommentsPrint = false;
                                            ScriptProject.Instance.Options.IsGoAfterNumRow = true;
                                            ScriptProject.Instance.Options.RowAfterGo = 100;
                                            ScriptProject.Instance.Options.IsUseDb = false;
                                            ScriptProject.Instance.Options.IsUseDbData = false;
                                            ScriptProject.Instance.Options.IsScriptCreateDb = false;
                                            if (dbInfo != null)
                                            {
                                                ScriptProject.Instance.Options.PackCollate = dbInfo.Collate;
                                                ScriptProject.Instance.Options.PackRecoveryMode = dbInfo.Recovery;
                                                ScriptProject.Instance.Options.PackDatabaseSize = dbInfo.DbSize;
                                                ScriptProject.Instance.Options.PackDatabaseLocation = dbInfo.Db;
                                                ScriptProject.Instance.Options.PackLogLocation = dbInfo.Log;
                                                ScriptProject.Instance.Options.PackDefaultDb = dbInfo.DefaultName;
                                            }
                                        }
                                        MainForm.Instance.State = ProcessState.Processing;
                                        // Set before the progress form opens, because OnProcess
                                        // reads it.
                                        m_name = dbName;
                                        bool showPackage = (ScriptProject.Instance.Options.OutputType == OutputType.CSharp
                                            || ScriptProject.Instance.Options.OutputType == OutputType.NETExecutable);
                                        bool showScripts = ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database && ScriptProject.Instance.Options.IncludeLogins && ScriptProject.Instance.Options.Mode != Mode.Data;
                                        bool showSourceControl = ScriptProject.Instance.Options.IsWriteToScc && ScriptProject.Instance.Options.OutputType == OutputType.TSQL;

                                        ScriptProgressInfo progresInfo = new ScriptProgressInfo(showPackage, showScripts, showSourceControl);
                                        MainForm.Instance.ProgressBarFormForScript = new ProgressBarForm(progresInfo,true);
                                        progresInfo.ProgressForm = MainForm.Instance.ProgressBarFormForScript;
			                            
                                        progresInfo.Project = ScriptProject.Instance;
                                        progresInfo.OnStartWork += OnProcess;
                                        ScriptProject.Instance.OnUpdateProgress += progresInfo.UpdateProgress;
                                        // Cancelling returns from Execute. The inner finally
                                        // restores the options, then the outer finally restores
                                        // the output paths and clears RunMode.
                                        if (DialogResult.OK != MainForm.Instance.ProgressBarFormForScript.ShowDialog(MainForm.Instance))
                                        {
                                            MainForm.Instance.ProgressBarFormForScript = null;
                                            return;
                                        }
                                        MainForm.Instance.ProgressBarFormForScript = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        // The exception is shown and execution continues with the
                                        // output-type check below.
                                        MainForm.ShowUnhandledException(ex);
                                    }
                                    finally
                                    {
                                        ScriptProject.Instance.Options.Granularity = granularityBkp;
                                        ScriptProject.Instance.Options.IncludeError = incErrBkp;
                                        ScriptProject.Instance.Options.IncludeErrorData = incDataErrBkp;
                                        ScriptProject.Instance.Options.IsComments = isCommentsBkp;
                                        ScriptProject.Instance.Options.IsCommentsPrint = isCommentsPrintBkp;
                                        ScriptProject.Instance.Options.IsGoAfterNumRow = isGoAfterNumRowBkp;
                                        ScriptProject.Instance.Options.RowAfterGo = rowAfterGoBkp;
                                        ScriptProject.Instance.Options.IsUseDb = isUseDbBkp;
                                        ScriptProject.Instance.Options.IsUseDbData = isUseDbDataBkp;
                                        ScriptProject.Instance.Options.IsScriptCreateDb = isScriptCreateDbBkp;
                                    }
                                }
                                else
                                {
                                    MainForm.Instance.RunMode = false;
                                    break;
                                }
                                // TSQL and VBScript stop after the first database that reached a
                                // run. Skipped names do not count, and other types continue with
                                // the next database.
                                if (ScriptProject.Instance.Options.OutputType == OutputType.TSQL)
                                {
                                    break;
                                }
                                else
                                {
                                    if (ScriptProject.Instance.Options.OutputType == OutputType.VBScript)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // The result is handled once for the whole loop with a null name,
                            // unlike the per-database call in the package path.
                            if (MainForm.Instance.IsProcessOk)
                            {
                                if (ScriptProject.Instance.Options.OutputType == OutputType.TSQL || ScriptProject.Instance.Options.OutputType == OutputType.VBScript)
                                {
                                    // The build number is advanced only for TSQL or VBScript
                                    // output, only after a successful run, and only when
                                    // IncrementBuildVersion is set.
                                    if (ScriptProject.Instance.Options.IncrementBuildVersion)
                                    {
                                        // The build wraps past 9999: 9999 becomes 10000, then
                                        // 10000 - 9999 = 1, so a value starting between 1 and 9999
                                        // stays in that range. UpdateVersion runs after the
                                        // change.
                                        ScriptProject.Instance.Options.BuildVersion++; //increment build for next app
                                        if (ScriptProject.Instance.Options.BuildVersion > 9999)
                                        {
                                            ScriptProject.Instance.Options.BuildVersion = ScriptProject.Instance.Options.BuildVersion - 9999;
                                        }
                                        ScriptProject.Instance.UpdateVersion();
                                    }
                                }
                                MainForm.Instance.IsProcessOk = false;
                                MainForm.Instance.ProcessResult(null);
                            }
                            // These values were copied before the loop, so per-database paths
                            // chosen by RequestOutputOptions do not outlast this run.
                            ScriptProject.Instance.Options.OutputFile = outputFile;
                            ScriptProject.Instance.Options.OutputDirectory = outputDirectory;
                            MainForm.Instance.RunMode = false;
                        }
                    }
                }

                // Reached after either path finishes and after a wizard that was not confirmed.
                MainForm.Instance.GrdStructures.RefreshData();
                return;
            }

            // Reached only when no database is checked and the Files tab is not visible.
            MetroMessage.Info(MainForm.Instance, strings.SelectDbWarning);
            switch (MainForm.Instance.VisibleMode)
            {
                case GridMode.Structure:
                    // Structure mode focuses the grid wrapper itself, while data mode selects its
                    // inner grid control.
                    MainForm.Instance.GrdStructures.Focus();
                    break;
                case GridMode.Data:
                    MainForm.Instance.GrdData.GridControl.Select();
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Execute sets RunMode true for the whole run, so the command is disabled during
        /// generation. It is also disabled whenever LoadMode is false.
        /// </summary>
        public void Update()
        {
            //if true, buttons are not disabled
            MainForm.Instance.ToggleCommandEnabledState(m_key, (!MainForm.Instance.RunMode && MainForm.Instance.LoadMode));
        }
        // Private Methods (2) 
        /// <summary>
        /// Requests options for output file
        /// </summary>
        /// <param name="name">Database name</param>
        /// <returns><b>true</b> if the Next button (Finish) is pressed, <b>false</b> if not.</returns>
        private static bool RequestOutputOptions(string name)
        {
            // Changes made through options persist in the project; Execute restores only the
            // output file and directory, and only on the non-package path.
            ProjectOptions options = ScriptProject.Instance.Options;
            if (options.OutputType == OutputType.CSharp
                || options.OutputType == OutputType.NETExecutable)
            {
                // The package name template is the installer name for executables or the solution
                // name for C# when that name is set; otherwise it is the general package template.
                // GetPackage then builds the name from server, database, mode and version, and
                // stores it in PackageAppName.
                if (options.OutputType == OutputType.NETExecutable
                    && ApplicationOptions.Instance.ExeInstallerName != String.Empty)
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.ExeInstallerName;
                }
                else if (options.OutputType == OutputType.CSharp
                    && ApplicationOptions.Instance.CSharpSolutionName != String.Empty)
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.CSharpSolutionName;
                }
                else
                {
                    TagsHelper.Instance.Template = ApplicationOptions.Instance.PackagenameTemplate;
                }

                // Non-database sources use "none" for both the server and database tags.
                TagsHelper.Instance.Server = (options.SourceType == ScriptSourceType.Database)
                    ? ScriptProject.Instance.Database.DatabaseInfo.ServerName
                    : "none";
                TagsHelper.Instance.Database = (options.SourceType == ScriptSourceType.Database)
                    ? name
                    : "none";
                TagsHelper.Instance.Mode = options.Mode;
                TagsHelper.Instance.Major = options.MajorVersion;
                TagsHelper.Instance.Minor = options.MinorVersion;
                TagsHelper.Instance.Build = options.BuildVersion;

                ApplicationOptions.Instance.PackageAppName = TagsHelper.Instance.GetPackage();
            }
            // Any output type other than SourceControl has IsWriteToScc cleared here, and Execute
            // does not restore it.
            if (options.OutputType != OutputType.SourceControl)
            {
                options.IsWriteToScc = false;
            }
            // Prompts, folder checks and file checks run only in GUI mode. Otherwise the method
            // returns true without them.
            if (ScriptProject.IsGuiMode)
            {
                if (options.OutputType == OutputType.TSQL
                    || options.OutputType == OutputType.VBScript)
                {
                    string tempDirectory = CoreProject.AddIns.SourceControlExporterBase.TempDirectory;
                    if (options.IsWriteToScc) // remove all from temp before new export
                    {
                        // Errors while deleting or recreating the temp directory are swallowed,
                        // and the export carries on.
                        try
                        {
                            if (Directory.Exists(tempDirectory))
                            {
                                // Read-only attributes are removed first, because Directory.Delete
                                // fails on read-only files.
                                FileUtility.RemoveReadOnly(tempDirectory);
                                Directory.Delete(tempDirectory, true);
                            }
                            Directory.CreateDirectory(tempDirectory);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (options.IsWriteToScc)
                    {
                        // Output written to source control goes to the temp directory instead of
                        // the user's folder.
                        options.OutputDirectory = tempDirectory;
                    }
                    else
                    {
                        // An existing output directory is used as is. A missing one is created
                        // only if the user answers Yes; No or Cancel aborts the run.
                        bool isOutputFolderOK = false;
                        if (!string.IsNullOrEmpty(options.OutputDirectory))
                        {
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(options.OutputDirectory);
                                if (!di.Exists)
                                {
                                    string message = string.Format("The output directory '{0}' doesn't exist. Would you like to create it?", di.FullName);
                                    if (DialogResult.Yes == MetroMessage.Question(MainForm.Instance, message, MessageBoxButtons.YesNoCancel))
                                    {
                                        di.Create();
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                isOutputFolderOK = true;
                            }
                            catch (SystemException)
                            {
                                // Invalid-path and creation errors show a warning and fall through
                                // to the folder browser instead of aborting.
                                string mes = string.Format("Cannot create output directory '{0}'.", options.OutputDirectory);
                                MetroMessage.Warning(MainForm.Instance, mes, MessageBoxButtons.OK);//greska
                            }
                        }
                        if (!isOutputFolderOK)
                        {
                            // The folder browser opens when the directory is empty or could not be
                            // used. It starts at the default path when none is set, and cancelling
                            // aborts the run.
                            using (XtraFolderBrowserDialog fbd = new XtraFolderBrowserDialog())
                            {
                                fbd.Description = GuiStrings.SelectOutputFolder;
                                if (string.IsNullOrEmpty(options.OutputDirectory))
                                {
                                    fbd.SelectedPath = Constants.DefaultPath;
                                }
                                else
                                {
                                    fbd.SelectedPath = options.OutputDirectory;
                                }
                                if (fbd.ShowDialog(MainForm.Instance) == DialogResult.OK)
                                {
                                    options.OutputDirectory = fbd.SelectedPath;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    TagsHelper.Instance.Major = options.MajorVersion;
                    TagsHelper.Instance.Minor = options.MinorVersion;
                    TagsHelper.Instance.Build = options.BuildVersion;

                    // A single-file name is built unless multiple files are generated from a
                    // database source; in that case OutputFile is not changed here.
                    if (!options.GenerateMultipleFiles || options.SourceType != ScriptSourceType.Database)
                    {
                        TagsHelper.Instance.Template = ApplicationOptions.Instance.FilenameTemplateSingle;
                        TagsHelper.Instance.Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                        // With one file per database, the database tag is this database's name.
                        // Otherwise it comes from GetDbsName with "_".
                        if (options.CreateSeparateFileForEachDatabase)
                        {
                            TagsHelper.Instance.Database = name;
                        }
                        else
                        {
                            TagsHelper.Instance.Database = ScriptProject.Instance.GetDbsName("_");
                        }
                        TagsHelper.Instance.Mode = options.Mode;
                        TagsHelper.Instance.Major = options.MajorVersion;
                        TagsHelper.Instance.Minor = options.MinorVersion;
                        TagsHelper.Instance.Build = options.BuildVersion;

                        // Database sources use the single-file template. Other sources use the
                        // passed name, so a non-database TSQL run that Execute started with
                        // "script" writes script.sql.
                        string fileName = ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database
                           ? TagsHelper.Instance.GetFilenameSingle() + ((options.OutputType == OutputType.VBScript) ? ".vbs" : ".sql")
                           : name + ((options.OutputType == OutputType.VBScript) ? ".vbs" : ".sql");
                        if (options.IsWriteToScc)
                        {
                            options.OutputFile = Path.Combine(tempDirectory, fileName);
                        }
                        else
                        {
                            options.OutputFile = Path.Combine(options.OutputDirectory, fileName);
                        }
                        try
                        {
                            // The call uses an empty string, and the handlers below turn
                            // UnauthorizedAccessException or IOException into a warning that
                            // cancels the run before any generation.
                            Commons.AppendFileString(options.OutputFile, string.Empty);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            MetroMessage.Warning(MainForm.Instance, ex.Message, MessageBoxButtons.OK);
                            return false;
                        }
                        catch (IOException ex)
                        {
                            MetroMessage.Warning(MainForm.Instance, ex.Message, MessageBoxButtons.OK);
                            return false;
                        }
                    }
                }
                else
                {
                    if (options.OutputType == OutputType.NETExecutable)
                    {
                        // The loop body runs once per call; again is reset at the top of each
                        // pass.
                        bool again = false;
                        do
                        {
                            again = false;
                            string file = options.NetExeName;
                            if (!string.IsNullOrEmpty(file))
                            {
                                // The check is case-insensitive and looks for ".exe" anywhere in
                                // the name. For example, "Setup" becomes "Setup.exe", while
                                // "Setup.EXE" and "app.exe.bak" are kept as they are.
                                if (file.ToLower().LastIndexOf(".exe") == -1)
                                {
                                    file += ".exe";
                                }
                                options.NetExeName = file;
                                // A name containing any character from Path.GetInvalidPathChars
                                // shows a format warning and cancels.
                                foreach (char invalidPathChar in Path.GetInvalidPathChars())
                                {
                                    if (options.NetExeName.IndexOf(invalidPathChar) >= 0)
                                    {
                                        MetroMessage.Warning(MainForm.Instance, strings.ExecIncorrectFormat, MessageBoxButtons.OK);
                                        return false;
                                    }
                                }
                                // Opening an existing executable for writing and closing it at
                                // once checks that it is not locked or read-only. On failure the
                                // message is shown and the run is cancelled.
                                if (File.Exists(options.NetExeName))
                                {
                                    try
                                    {
                                        using (File.OpenWrite(options.NetExeName))
                                        {

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MetroMessage.Exception(MainForm.Instance, ex);
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // An empty executable name clears RunMode and cancels without a
                                // message.
                                MainForm.Instance.RunMode = false;
                                return false;
                            }
                            // The folder of the final name, including any added extension, is
                            // remembered in RestoredDirectoryEXE.
                            ApplicationOptions.Instance.RestoredDirectoryEXE = Path.GetDirectoryName(file);
                        } while (again);
                    }
                    else if (options.OutputType == OutputType.CSharp)
                    {
                        // The C# name is checked for invalid path characters but gets no extension
                        // added. An empty name cancels, as in the executable case.
                        string file = options.NetName;
                        if (!string.IsNullOrEmpty(file))
                        {
                            options.NetName = file;
                            foreach (char invalidPathChar in Path.GetInvalidPathChars())
                            {
                                if (options.NetName.IndexOf(invalidPathChar) >= 0)
                                {
                                    MetroMessage.Warning(MainForm.Instance, strings.CSharpIncorrectFormat, MessageBoxButtons.OK);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            MainForm.Instance.RunMode = false;
                            return false;
                        }
                        // The folder of the C# name is remembered in RestoredDirectoryNET.
                        ApplicationOptions.Instance.RestoredDirectoryNET = Path.GetDirectoryName(file);
                    }
                }
            }
            // True tells Execute that the output settings are ready and generation can start for
            // this database.
            return true;
        }
        /// <summary>
        /// Runs the model's processing for the database named in m_name and records success in
        /// IsProcessOk, which Execute reads after the progress form closes. The returned 1 does not
        /// depend on the result.
        /// </summary>
        private int OnProcess()
        {
            MainForm.Instance.IsProcessOk = ScriptProject.Instance.Model.Process(m_name);
            return 1;
        }

        #endregion Methods 
    }
}
