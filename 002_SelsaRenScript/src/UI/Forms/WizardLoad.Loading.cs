/*
 * Drives loading, validating and saving for the project wizard form. LoadDatabases checks the
 * connection only when `needLoadDbs` or a reset asks for it, then raises `ConnectionChecked`.
 * LoadDbData runs LoadDbDataWorkRoutine inside a modal progress dialog: it builds a new model,
 * probes `master` for server flags and lazy-loads each checked database. The flags `needLoadDbs`,
 * `needLoadDbData` and `objectsNeedLoaded` decide when reloads happen, and successful loads clear
 * them. Page navigation is gated by edition, selected databases and per-page validation, while
 * saving runs CheckCorrect, SaveOptions and then SaveProject. SetupTree rebuilds the object-type
 * tree, and SetBitwiseSet sums the checked types into one value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using SelsaRen.Activation;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.Shared;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls.DevEx;
using SelsaRen.Common.UI.Controls.Script;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Properties;
using SelsaRen.Script;
using SelsaRen.Script.Controllers;
using SelsaRen.Script.CoreProject;

using DevExpress.XtraBars;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Script.UI.Controls;
using static SelsaRen.Script.UI.Controls.AxSelectDbs;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace SelsaRen.Script.UI.Forms
{
   internal partial class WizardLoad : XtraForm
   {
        /// <summary>
        /// Rebuilds and shows the recent-projects popup on each left click. Items from the previous
        /// popup are found by their name prefix and removed first, so names stay unique. For
        /// example, with 12 recent files and RecentCount 5, the first five entries of the
        /// pin-sorted array become menu items.
        /// </summary>
        private void lblRecentSessions_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Other mouse buttons do nothing, and no popup is shown.
            if (e.MouseArgs.Button == MouseButtons.Left)
            {
                // clear old recent menu actions
                for (var i = barManager1.Items.Count - 1; i >= 0; i--)
                {
                    // Looping from the last index down means RemoveAt only shifts items already
                    // checked. The match is a substring test, so any item whose name contains the
                    // prefix is removed.
                    if (barManager1.Items[i].Name.Contains("cmdRecentProject"))
                    {
                        barManager1.Items.RemoveAt(i);
                    }

                }
                // Clears only the menu links; the bar items themselves were removed from the
                // manager above.
                popupMenu2.ClearLinks();
                var tmpPoint = new Point(e.MouseArgs.X, e.MouseArgs.Y);
                // The mouse coordinates are relative to the label, and ShowPopup needs a screen
                // point.
                tmpPoint = (lblRecentSessions).PointToScreen(tmpPoint);
                // The entries come in the order GetArraySortedByPin returns, and the loop below
                // takes them from the front.
                var all = ApplicationOptions.Instance.RecentFiles.GetArraySortedByPin();
                var count = all.Length;
                if (count > 0)
                {
                    // show only the configured number of recent projects
                    if (count > ApplicationOptions.Instance.RecentCount)
                    {
                        // For example, 8 files with RecentCount 3 gives count 3, so entries 0 to 2
                        // are shown.
                        count = ApplicationOptions.Instance.RecentCount;
                    }

                    // The suffix counts up with i, which gives names cmdRecentProject0,
                    // cmdRecentProject1 and so on. The old ones were removed above, so the lookup
                    // by name below finds the item just added.
                    var suffix = 0;
                    for (var i = 0; i < count; i++)
                    {
                        var x = all[i];
                        var item = new BarButtonItem();
                        var itemName = "cmdRecentProject" + suffix.ToString();
                        suffix++;
                        item.Name = itemName;
                        // For a path such as dir\a.srs, the caption becomes "[a.srs], dir\a.srs".
                        item.Caption = $@"[{Path.GetFileName(x.FilePath)}], {x.FilePath}";
                        // The full path is kept in Tag for the shared click handler
                        // openRecentProject.
                        item.Tag = x.FilePath;
                        item.ImageOptions.Image = Icons.ProjectSQLscript.Small();
                        item.Tag = x.FilePath;
                        item.ItemClick += openRecentProject;
                        barManager1.Items.Add(item);
                        // The link is added by looking the item up by name in the bar manager it
                        // was just added to.
                        popupMenu2.ItemLinks.Add(barManager1.Items[itemName]);
                    }
                }
                else
                {
                    // With no recent files, a single placeholder entry is shown, and its click
                    // handler does nothing.
                    var item = new BarButtonItem();
                    item.Name = "cmdEmpty";
                    item.Caption = "No recent projects";
                    item.ItemClick += (s, r) =>
                    {
                    };
                    barManager1.Items.Add(item);
                    popupMenu2.ItemLinks.Add(barManager1.Items["cmdEmpty"]);
                }
                // Opens the menu at the screen point of the click.
                popupMenu2.ShowPopup(tmpPoint);
            }
        }

        /// <summary>
        /// Load databases with options
        /// </summary>
        /// <param name="ignoreStep"></param>
        /// <param name="all"></param>
        /// <param name="reset"></param>
        /// <returns></returns>
        private bool LoadData(bool ignoreStep, bool all, bool reset)
        {
            // Returns true whatever the arguments are, so the check in SaveProject always passes.
            return true;
        }

        /// <summary>
        /// Load databases for current step
        /// </summary>
        /// <param name="all"></param>
        /// <param name="reset"></param>
        /// <returns></returns>
        private bool LoadDatabases(bool all, bool reset)
        {
            // Gets its result in one of two ways. If the connection is marked dirty or a reset is
            // asked for, it calls CheckConnection(true). Otherwise it reports connected without
            // connecting. Either way, `ConnectionChecked` is raised with the original arguments
            // and the result.
            var connected = false;
            if (needLoadDbs || reset)
            {
                if (CheckConnection(true))
                {
                    connected = true;
                }
                else
                {
                    connected = false;
                }
            }
            else
            {
                // Without a reload, the pending reload mark is cleared and the existing list is
                // treated as usable.
                databaseListReloadDirty = false;
                connected = true;
            }
            // The event may have no subscribers, so it is only invoked when set.
            if (ConnectionChecked != null)
            {
                ConnectionChecked(all, reset, connected);
            }
            return connected;
        }

        /// <summary>
        /// Load databases asynchronously
        /// </summary>
        /// <param name="reset"></param>
        private void LoadDatabasesInThread(bool reset)
        {
            // Subscribes ConnectionCheckedHandler before loading, so the handler receives the
            // event raised inside LoadDatabases. The load always runs with all and reset set to
            // true, under a wait indicator.
            try
            {
                ConnectionChecked += ConnectionCheckedHandler;
                // The WaitingOperation is disposed when the using block is left, including on the
                // early return.
                using (new WaitingOperation(this))
                {
                    LoadDatabases(true, true);
                    return;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Load databases in threads
        /// </summary>
        /// <param name="param"></param>
        private void LoadDatabasesThreadProc(object param)
        {
            // The object parameter fits a thread-start delegate. It must be a boxed bool, or the
            // cast throws.
            var refresh = (bool)param;
            LoadDatabases(true, refresh);
        }

        /// <summary>
        /// Load databases with deley
        /// </summary>
        /// <returns></returns>
        private bool LoadDatabasesWithDelay()
        {
            // Does nothing but return true until the database selector is initialized.
            if (!axSelectDbs.IsInited)
            {
                return true;
            }
            // Stops and replaces any pending timer, so repeated calls restart the countdown. For
            // example, calls at 0 s and 2 s give a single tick at about 5 s.
            if (databaseListReloadTimer != null)
            {
                databaseListReloadTimer.Stop();
                databaseListReloadTimer = null;
            }
            databaseListReloadTimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer, so its Tick is raised on the UI thread after 3000 ms.
            databaseListReloadTimer.Interval = 3000;
            databaseListReloadTimer.Tick += databaseListReloadTimer_Tick;
            databaseListReloadTimer.Start();
            return true;
        }

        /// <summary>
        /// Actions performed when loading data applied to specified highlighting and matching the filter options
        /// </summary>
        /// <returns></returns>
        private bool LoadDbData()
        {
            // Skips the dialog when nothing has been marked as needing a reload.
            if (!needLoadDbData)
            {
                return true;
            }

            // Wires the progress info to its dialog and project. The dialog's start-work event
            // runs LoadDbDataWorkRoutine, which reports through this form.
            var reloadingObjectListProgressInfo = new ReloadingObjectListProgressInfo();
            progressBarFormForReloading = new ProgressBarForm(reloadingObjectListProgressInfo, true);
            reloadingObjectListProgressInfo.ProgressForm = progressBarFormForReloading;
            reloadingObjectListProgressInfo.Project = scriptProject;
            reloadingObjectListProgressInfo.OnStartWork += LoadDbDataWorkRoutine;
            // Blocks until the dialog closes. Any result other than OK makes LoadDbData return
            // false.
            if (DialogResult.OK != progressBarFormForReloading.ShowDialog(this))
            {
                // The field is cleared on both paths so that later error reports don't target a
                // closed dialog.
                progressBarFormForReloading = null;
                return false;
            }
            progressBarFormForReloading = null;

            return true;
        }

        /// <summary>
        /// Reloading of all data base objects based on specified highlighting and matching the filter options
        /// </summary>
        /// <param name="project"></param>
        /// <param name="refresh"></param>
        private void LoadDbDataWorkRoutine(ScriptProject project, bool refresh)
        {
            // The progress dialog may call this from another thread. In that case it re-invokes
            // itself synchronously on the UI thread, passing the `scriptProject` field and the
            // refresh flag.
            if (InvokeRequired)
            {
                Invoke(new ReloadingObjectListProgressInfo.DelegateOnStartWork(LoadDbDataWorkRoutine), new object[] { scriptProject, refresh });
                return;
            }

            scriptProject.StageStart(ProgressStage.Connecting, -1);
            var currentProject = this.scriptProject;
            // A new model replaces any previous one on every run.
            currentProject.Model = new CoreProject.ScriptCore(this.scriptProject.Database, this.scriptProject);
            // When the connection is marked dirty, the selector is emptied and a reset load runs.
            // Its result is also passed straight to ConnectionCheckedHandler.
            if (needLoadDbs)
            {
                axSelectDbs.DatabaseInfo = null;
                axSelectDbs.FillDbsList(null, null);
                var loaded = LoadDatabases(true, true);
                ConnectionCheckedHandler(true, true, loaded);
                // On failure the routine stops early and `needLoadDbData` stays true, so the next
                // LoadDbData call tries again.
                if (!loaded)
                {
                    ReportProgressError(progressBarFormForReloading, null, "Error connecting to datasources");
                    return;
                }
            }
            try
            {
                // Only ApplicationException is caught and reported here; other exceptions
                // propagate to the caller.
                CheckDbs(true);
            }
            catch (ApplicationException exc)
            {
                ReportProgressError(progressBarFormForReloading, exc, "Error connecting to datasources");
                return;
            }

            // Copies the selector's databases into the project before their Checked flags are
            // read.
            SetDbList();

            // Collects the names of checked databases in list order, and keeps the first one. For
            // example, with A unchecked and B and C checked, the list is [B, C] and firstDb is B.
            // With none checked, firstDb stays empty.
            var arrangeList = new ArrayList();
            string firstDb = string.Empty;
            arrangeList.Clear();
            foreach (DatabaseShow dbShow in this.scriptProject.DbList)
            {
                if (dbShow.Checked)
                {
                    if (string.IsNullOrEmpty(firstDb))
                    {
                        firstDb = dbShow.Name;
                    }
                    arrangeList.Add(dbShow.Name);
                }
            }

            // Model should be created even if databases are not selected!!!
            if (currentProject.Model == null)
            {
                currentProject.Model = new CoreProject.ScriptCore(this.scriptProject.Database, this.scriptProject);
            }

            try
            {
                // Connects to master to read server properties that don't depend on the selected
                // databases.
                currentProject.Model.Database.DatabaseInfo.DatabaseName = "master";
                currentProject.Model.Database.Connect();
                // A DBVersion of 90 or more sets IsServer2005. The Azure flag is then copied to
                // the object list, which disables unsupported types.
                currentProject.Model.IsServer2005 = currentProject.Model.Database.DBVersion >= 90;
                currentProject.Model.IsSqlAzure = currentProject.Model.Database.IsSQLAzure;
                axDbObjects1.IsSqlAzure = currentProject.Model.IsSqlAzure;
                axDbObjects1.DisableObjectsNotSuppByAzure();
                axDbObjects1.IsSql2005 = currentProject.Database.DBVersion >= 90;

            }
            catch
            {
            }
            finally
            {
                // Runs even when the probe fails. The catch above lets loading go on with whatever
                // flags were set before the failure.
                currentProject.Model.Database.CloseConnection();
            }
            // Points the connection back at the first checked database, or at an empty name when
            // none is checked.
            currentProject.Model.Database.DatabaseInfo.DatabaseName = firstDb;
            // Starts a stage sized to the number of checked databases, then lazy-loads each one
            // with a progress message.
            scriptProject.StageStart(ProgressStage.Reloading, arrangeList.Count);
            foreach (string db in arrangeList)
            {
                scriptProject.UpdateProgress("Loading database [" + db + "]");
                currentProject.Model.LazyLoad(refresh, db);
            }
            // Cleared only when the routine reaches its end. The early returns above leave it set.
            needLoadDbData = false;
        }

        /// <summary>
        /// Loading of all objects for a specified highlighting and matching the filter options
        /// </summary>
        /// <param name="objClass"></param>
        private void LoadObjects(SqlObjClass objClass)
        {
            // A null entry counts as needing a load, as does an entry of true. For example, a
            // class seen for the first time loads, while one marked false is skipped.
            if (objectsNeedLoaded[objClass] == null || (bool)objectsNeedLoaded[objClass])
            {
                using (new WaitingOperation(this))
                {
                    var arrangeList = new ArrayList();
                    foreach (DatabaseShow db in scriptProject.DbList)
                    {
                        if (db.Checked)
                        {
                            arrangeList.Add(db.Name);
                        }
                    }

                    // Passes the previous list, or null, to LoadObjectList, and the returned list
                    // replaces the entry. The filter checks are then applied to it.
                    objectsLoaded[objClass] = scriptProject.LoadObjectList(arrangeList, objClass, objectsLoaded[objClass] as ArrayList);
                    ApplyChecksToLoadedObjectFilterObjects(objClass);
                }
                // Marked as loaded only after the load and the check update have finished without
                // throwing.
                objectsNeedLoaded[objClass] = false;
            }
        }

        /// <summary>
        /// Loading options when connecting to database
        /// </summary>
        /// <param name="loadConnectOptions"></param>
        private void LoadOptions(bool loadConnectOptions)
        {
            // `scriptProjectCopy` is refreshed from the current project here and again after each
            // save.
            ProjectOptions options = scriptProject.Options;
            scriptProjectCopy.Clone(scriptProject);

            CurrentSession session = new CurrentSession();

            // With connection options, the selector is bound to the project. An existing project
            // gets its connection settings and database list back, and "Refresh" if it has any
            // databases. A new project gets "Connect" and the options-changed handler. Without
            // connection options, the button just resets to "Connect".
            if (loadConnectOptions)
            {
                axSelectDbs.SetProject(scriptProject);
                if (scriptProject.IsExists)
                {
                    axConnectToDB.Initialize(scriptProject.Database.DatabaseInfo);
                    axSelectDbs.SetDatabaseList(scriptProject.DbList);
                    if (scriptProject.DbList.Count > 0)
                    {
                        btnConnect.Text = "Refresh";
                        btnConnect.ImageOptions.Image = Icons.Refresh.Small();
                    }
                }
                else
                {
                    btnConnect.Text = "Connect";
                    btnConnect.ImageOptions.Image = Icons.Database.Small(Overlays.Delete, OverlayDock.BottomRight, OverlaySize.Small);
                    axConnectToDB_OptionsChanged();
                }
            }
            else
            {
                btnConnect.Text = "Connect";
                btnConnect.ImageOptions.Image = Icons.Database.Small(Overlays.Delete, OverlayDock.BottomRight, OverlaySize.Small);
            }

            projectStructureOptions.LoadOptions();
            projectDataOptions.LoadOptions();
            projectScriptFormattingOptions1.LoadOptions();
            projectPackageOptions.LoadOptions();
            axOwnersOptions.LoadOption(options);
            axOwnersOptions.SetProject(scriptProject);

            // Refills the form's working copy of the patterns. SaveAxopsAndUnload copies it back
            // into the project.
            patterns.Clear();
            foreach (DictionaryEntry de in scriptProject.Patterns)
            {
                patterns.Add(de.Key, de.Value);
            }

            axScriptProcessing.LoadOption(options);

            // Marks the connection and the database data as stale, so the next LoadDatabases and
            // LoadDbData calls reload.
            if (loadConnectOptions)
            {
                SetConnectionDirty(true);
                needLoadDbData = true;
            }
        }

        /// <summary>
        /// Validate current page based on other pages
        /// </summary>
        /// <param name="prevElement"></param>
        /// <param name="newElement"></param>
        /// <returns></returns>
        private bool navigationBar_ValidateCurrentPage(AccordionControlElement prevElement, AccordionControlElement newElement)
        {
            // Returns false to keep the current page. On the Standard edition, the Package and
            // Additional Scripts pages are refused after a notice is shown. Leaving Schema Mapping
            // or Object Filter saves the owner options. Entering Schema Mapping needs at least one
            // checked database. Leaving Options or Package runs that page's checks.
            if(ScriptCore.GetActivationManagerInstance().Version == ActivationVersion.Standard)
            {
                if(newElement == btnPackage)
                {
                    var editionNotice = new EditionNoticeForm();
                    editionNotice.NoticeContent("", string.Format(GuiStrings.PackageProNotification,"\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    // The notice size is scaled for the current DPI, starting from 520 by 160.
                    editionNotice.Width = HighDpi.GetSizeDpiScaled(520);
                    editionNotice.Height = HighDpi.GetSizeDpiScaled(160);
                    editionNotice.ShowInTaskbar = false;
                    editionNotice.ShowDialog(this);
                    return false;
                }

                if (newElement == btnAdditionalScripts)
                {
                    var editionNotice = new EditionNoticeForm();
                    editionNotice.NoticeContent("", string.Format(GuiStrings.AdditionalScriptsProNotification, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                    editionNotice.Width = HighDpi.GetSizeDpiScaled(520);
                    editionNotice.Height = HighDpi.GetSizeDpiScaled(160);
                    editionNotice.ShowInTaskbar = false;
                    editionNotice.ShowDialog(this);
                    return false;
                }
            }
            bool valid = true;
            using (new WaitingOperation(this))
            {
            }

            if (valid)
            {
                // Saves the owner options when leaving the page, so edits there are not lost.
                if (prevElement == btnSchemaMapping)
                {
                    axOwnersOptions.SaveOptions();
                }
                if (newElement == btnSchemaMapping)
                {
                    // Without a checked database, the user is told and sent back to Select
                    // Databases, and navigation is refused.
                    if (!axSelectDbs.HasCheckedDbs)
                    {
                        string msg = "Select at least one database to continue";
                        MetroMessage.Info(this, msg);
                        navigationBar.SelectedElement = btnSelectDbs;
                        return false;
                    }

                    // Entering the page marks the project dirty and reloads the owner options into
                    // the page.
                    Cursor.Current = Cursors.WaitCursor;
                    scriptProject.IsDirty = true;
                    axOwnersOptions.LoadOptions();
                }
                if (prevElement == btnObjectFilter)
                {
                    axOwnersOptions.SaveOptions();
                }
                if (newElement == btnObjectFilter)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    scriptProject.IsDirty = true;
                    axOwnersOptions.LoadOptions();
                }
                if (prevElement == btnOptions)
                {
                    // A failing validation keeps the user on the Options page.
                    if (!projectScriptFormattingOptions1.ValidateOptions())
                    {
                        return false;
                    }
                }
                if (prevElement == btnPackage)
                {
                    // A failing package check keeps the user on the Package page.
                    if (!projectPackageOptions.CheckOptions())
                    {
                        return false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Refresh grid
        /// </summary>
        private void RefreshGrid()
        {
            // Creates a refresh controller with the argument "none" and runs it at once.
            var refreshController = new RunRefreshController("none");
            refreshController.Execute();
        }

        /// <summary>
        /// Show messages about project progress errors
        /// </summary>
        /// <param name="progressForm"></param>
        /// <param name="ex"></param>
        /// <param name="errorMessage"></param>
        private void ReportProgressError(ProgressBarForm progressForm, Exception ex, string errorMessage)
        {
            // With no progress form, an exception is shown if one is given, otherwise the warning
            // text. With a progress form, only an exception is shown, and the text is not
            // displayed.
            if (progressForm == null)
            {
                if (ex != null)
                {
                    MetroMessage.Exception(this, ex);
                }
                else
                {
                    MetroMessage.Warning(this, errorMessage, MessageBoxButtons.OK);
                }
            }
            else if (ex != null)
            {
                MetroMessage.Exception(this, ex);
            }
        }

        /// <summary>
        /// Reset all filtered objects 
        /// </summary>
        private void ResetObjectsLoaded()
        {
            // Clears the loaded flag and dictionary of every per-database filter entry, so each
            // one loads again later.
            foreach (AxObjectsByPatterns axobjs in scriptProject.CheckedDbsInFile.Values)
            {
                axobjs.Loaded = false;
                axobjs.Dict.Clear();
            }
        }

        /// <summary>
        /// Save axop options if is not  loaded property and unload object filter
        /// </summary>
        private void SaveAxopsAndUnload()
        {
            // If the object filter page was never loaded, the tree is built when data is pending,
            // and the form is made visible.
            if (!isObjectFilterLoaded)
            {
                if (needLoadDbData)
                {
                    SetupTree();
                    axObjectsByPatterns1.RefreshChecks();
                }
                Visible = true;
            }
            // If the database check fails, the form is marked closed and nothing below runs, so
            // the patterns are not copied back.
            if (!CheckDbs(false))
            {
                closed = true;
                return;
            }

            SetDbList();

            // Replaces the project's patterns with the form's working copy.
            scriptProject.Patterns.Clear();
            foreach (DictionaryEntry de in patterns)
            {
                scriptProject.Patterns.Add(de.Key, de.Value);
            }
            // Loads the object list for each class in the patterns. LoadObjects skips classes
            // already marked as loaded.
            foreach (SqlObjClass objClass in scriptProject.Patterns.Keys)
            {
                LoadObjects(objClass);
            }
            scriptProject.FilterByObjs.Clear();
            // Rebuilds FilterByObjs from the loaded classes whose bit is set in FilteredTypes.
            // Objects that didn't match a pattern are unchecked. For example, if FilteredTypes
            // holds only the table and view bits, a loaded index list is skipped.
            foreach (SqlObjClass objClass in objectsLoaded.Keys)
            {
                // Both values are compared as 64-bit patterns, and any shared bit gives a result
                // greater than zero.
                if ((((ulong)(long)scriptProject.FilteredTypes) & (ulong)(long)objClass) > 0)
                {
                    scriptProject.FilterByObjs[objClass] = objectsLoaded[objClass];
                    ICollection col = objectsLoaded[objClass] as ICollection;
                    if (col != null)
                    {
                        foreach (ScriptProject.ObjInfo oi in col)
                        {
                            if (!oi.Matched)
                            {
                                oi.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save last open tab situated in the schemas project
        /// </summary>
        private void SaveLastOpenTab()
        {
            // Maps the last selected page to a stored tab value. The first matching branch
            // returns, and if none match, LastOpenTab keeps its previous value.
            if (lastSelectedTab == btnSelectDbs)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.SelectDatabase;
                return;
            }
            if (lastSelectedTab == btnOptions)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.StructureScript;
                return;
            }
            if (lastSelectedTab == btnOptions)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.DataScript;
                return;
            }
            if (lastSelectedTab == btnOptions)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.ScriptFormating;
                return;
            }
            if (lastSelectedTab == btnPackage)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.Package;
                return;
            }
            if (lastSelectedTab == btnSchemaMapping)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.SchemaMapping;
                return;
            }
            if (lastSelectedTab == btnObjectFilter)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.ObjectFilter;
                return;
            }
            if (lastSelectedTab == btnAdditionalScripts)
            {
                GuiOptions.Instance.LastOpenTab = GuiOptions.LastTab.AdditionalScripts;
                return;
            }
        }

        /// <summary>
        /// Save options from all pages of settings and check correctness
        /// </summary>
        private void SaveOptions()
        {
            // The connection page saves first, so that its settings are current when they are
            // cloned into the project's DatabaseInfo. Each options page then writes its values
            // back.
            axConnectToDB.SaveOptions();
            scriptProject.Database.DatabaseInfo.Clone(axConnectToDB);
            projectStructureOptions.SaveOptions();
            projectDataOptions.SaveOptions();
            projectScriptFormattingOptions1.SaveOptions();
            projectPackageOptions.SaveOptions();
            axOwnersOptions.SaveOptions();
            axDbObjects1.SaveOption(null, false);
            axScriptProcessing.SaveOptions();
            SavePatterns();
        }

        /// <summary>
        /// Save options and project
        /// </summary>
        private void SaveOptionsAndProject(bool saveAs)
        {
            // Runs CheckCorrect(false) before saving the options, and the project is saved last,
            // once all page values have been written.
            CheckCorrect(false);
            SaveOptions();
            SaveProject(saveAs);
        }

        /// <summary>
        /// Save patterns from selected pages
        /// </summary>
        private void SavePatterns()
        {
            var p = scriptProject.ObjectPatterns;
        }

        /// <summary>
        /// Save project using new configuration
        /// </summary>
        private void SaveProject(bool saveAs)
        {
            // LoadData returns true, so the save always goes ahead, and CheckInterface runs
            // afterwards either way.
            if (LoadData(true, false, false))
            {
                try
                {
                    scriptProject.IsExists = true;
                    // The handler is attached only for this save, so it updates the recent list
                    // and caption. It is detached in finally.
                    scriptProject.FileSave += scriptProject_FileSave;
                    SetDbList();
                    // An existing, non-new project is saved to its current file name. Save As, or
                    // a new project, goes through SaveProjectAs.
                    if (!saveAs && !ScriptProject.IsNew)
                        ScriptProject.Save(scriptProject.FileName);
                    else
                        scriptProject.SaveProjectAs();

                    // The snapshot copy now matches the saved project.
                    scriptProjectCopy.Clone(scriptProject);
                }
                finally
                {
                    scriptProject.FileSave -= scriptProject_FileSave;
                    // Refills the project's list from the selector even when the save throws.
                    scriptProject.DbList.Clear();
                    scriptProject.DbList.AddRange(axSelectDbs.Databases);
                }
            }
            CheckInterface();
        }

        /// <summary>
        /// Save file and add it to recent
        /// </summary>
        /// <param name="filename"></param>
        private void scriptProject_FileSave(string filename)
        {
            // Adds the project's current FileName to the recent list, and puts the project name in
            // the window caption.
            MainForm.Instance.AddFileToRecent(scriptProject.FileName);
            Text = string.Format(strings.ProjectWizCaption, scriptProject.ProjectName);
            CheckInterface();
        }

        /// <summary>
        /// Set the bitwise set option value
        /// </summary>
        private void SetBitwiseSet()
        {
            // Sums the type values of checked leaf nodes. Leaves sit at level 2, below the root
            // and a group node, as SetupTree builds them.
            decimal types = 0;
            foreach (TreeListNode node in tvObjects1.TreeView.GetNodeList())
            {
                if ((node.Checked) &&
                    (node.Level == 2))
                {//leaf node
                    // The node's tag holds its type (TreeAddObjectType); without one, the display
                    // text without spaces must parse as a SqlObjClass name, and any text
                    // containing "Assemb" is mapped by hand.
                    string objType = node.GetDisplayText(0).Replace(" ", string.Empty);
                    SqlObjClass sqlObjClass;
                    if (node.Tag is SqlObjClass)
                    {
                        sqlObjClass = (SqlObjClass)node.Tag;
                    }
                    else if (objType.Contains("Assemb"))
                    {
                        sqlObjClass = SqlObjClass.Assembly;
                    }
                    else
                    {
                        // Throws ArgumentException when the text is not a SqlObjClass name.
                        sqlObjClass = (SqlObjClass)Enum.Parse(typeof(SqlObjClass), objType, ignoreCase: true);
                    }
                    // SetupTree adds each type once, so this sum has one term per checked type.
                    // The decimal total holds the full ulong range.
                    types += (ulong)sqlObjClass;
                }
            }
            // The editor shows the combined value as one number.
            txtBitwiseSet.EditValue = types;
        }

        /// <summary>
        /// Set conenction dirty
        /// </summary>
        private void SetConnectionDirty(bool dirty)
        {
            // Only sets the flag. LoadDatabases and LoadDbDataWorkRoutine read it to decide
            // whether to reconnect.
            needLoadDbs = dirty;
        }

        /// <summary>
        /// Set list of all databases
        /// </summary>
        private void SetDbList()
        {
            // The project's list is replaced with the selector's current databases.
            scriptProject.DbList.Clear();
            scriptProject.DbList.AddRange(axSelectDbs.Databases);
        }

        /// <summary>
        /// Set icons
        /// </summary>
        private void SetIcons()
        {
            btnSelsaRenDefaultsOptions.ImageOptions.Image = Icons.SelsaRen.Small();
            btnMyDefaultsOptions.ImageOptions.Image = Icons.FileDataHome.Small();
            btnSaveAsMyDefaultsOptions.ImageOptions.Image = Icons.ReportAdd.Small();
            btnSaveAsMyDefaultsOptionsP.ImageOptions.Image = Icons.ReportAdd.Small();
            btnSelsaRenDefaultsOptionsP.ImageOptions.Image = Icons.SelsaRen.Small();
            btnMyDefaultsOptionsp.ImageOptions.Image = Icons.FileDataHome.Small();
            btnSaveAsMyDefaultsOptions.ImageOptions.Image = Icons.ReportAdd.Small();
            btnImport.ImageOptions.Image = Icons.OrganizationAdd.Small();
            btnExport.ImageOptions.Image = Icons.Export.Small();
            axInfoTipBitwiseSet1.Icon = Icons.Information.Small();
        }

        /// <summary>
        /// Setup tree by adding options
        /// </summary>
        private void SetupTree()
        {
            // Rebuilds the object-type tree, keeping its check states and focus. The focused
            // node's tag is saved here, so the same type can be refocused after the rebuild.
            object tag = null;//holds focused object
            if (tvObjects1.TreeView.FocusedNode != null)
            {
                tag = tvObjects1.TreeView.FocusedNode.Tag;
            }
            List<CheckState> focusedNodeList = new List<CheckState>();
            // For a project not being edited, the current check states are stored on the main
            // form. An edited project takes the stored states back.
            if (IsEditedProject == false)
            {
                foreach (TreeListNode tanode in tvObjects1.TreeView.NodesIterator.All)
                {
                    focusedNodeList.Add(tanode.CheckState);
                }

                // States are stored only when the tree had more than one node, so an empty tree
                // doesn't wipe the saved ones.
                if (focusedNodeList.Count > 1)
                {
                    MainForm.Instance.CheckedNodesTemp.Clear();
                    foreach (CheckState cs in focusedNodeList)
                    {
                        MainForm.Instance.CheckedNodesTemp.Add(cs);
                    }
                }
            }
            else
            {
                //Reset back previous state
                foreach (CheckState cs in MainForm.Instance.CheckedNodesTemp)
                {
                    focusedNodeList.Add(cs);
                }
            }

            try
            {
                // AfterSelect is detached while nodes are cleared and added, so the rebuild
                // doesn't run selection logic.
                tvObjects1.AfterSelect -= TvObjects1_AfterSelect;
                tvObjects1.TreeView.BeginUpdate();
                tvObjects1.TreeView.Nodes.Clear();
                tvObjects1.TreeView.BeginUnboundLoad();

                // The tree has the root at level 0, groups at level 1 and types at level 2, which
                // matches the leaf test in SetBitwiseSet.
                TreeListNode rootNode = tvObjects1.TreeView.AppendNode(new object[] { "All objects" }, null);
                rootNode.ImageIndex = rootNode.SelectImageIndex = -1;

                TreeListNode topNode = tvObjects1.TreeView.AppendNode(new object[] { "Common" }, rootNode);
                topNode.ImageIndex = topNode.SelectImageIndex = 64;
                TreeAddObjectType(topNode, SqlObjClass.Table_REG);
                TreeAddObjectType(topNode, SqlObjClass.StoredProcedure_EXTENDED);
                TreeAddObjectType(topNode, SqlObjClass.StoredProcedure_REG);
                TreeAddObjectType(topNode, SqlObjClass.Function_INLINE);
                TreeAddObjectType(topNode, SqlObjClass.Function_SCALAR);
                TreeAddObjectType(topNode, SqlObjClass.Function_TABLE);
                TreeAddObjectType(topNode, SqlObjClass.View_REG);
                TreeAddObjectType(topNode, SqlObjClass.Trigger_DDL);
                TreeAddObjectType(topNode, SqlObjClass.Trigger_REG);
                TreeAddObjectType(topNode, SqlObjClass.EncryptKey_MASTER);
                TreeAddObjectType(topNode, SqlObjClass.Database);
                topNode.ExpandAll();

                topNode = tvObjects1.TreeView.AppendNode(new object[] { "Other" }, rootNode);
                topNode.ImageIndex = topNode.SelectImageIndex = 64;
                TreeAddObjectType(topNode, SqlObjClass.Assembly);
                TreeAddObjectType(topNode, SqlObjClass.ApplicationRole);
                TreeAddObjectType(topNode, SqlObjClass.Certificate_SIGNED);
                TreeAddObjectType(topNode, SqlObjClass.Certificate_SELF_SIGNED);
                TreeAddObjectType(topNode, SqlObjClass.Database_Role);
                TreeAddObjectType(topNode, SqlObjClass.Schema);
                TreeAddObjectType(topNode, SqlObjClass.Signature_ASYMMETRIC);
                TreeAddObjectType(topNode, SqlObjClass.Signature_SYMMETRIC);
                TreeAddObjectType(topNode, SqlObjClass.SignatureCounterSig_ASYMMETRIC);
                TreeAddObjectType(topNode, SqlObjClass.SignatureCounterSig_SYMMETRIC);
                TreeAddObjectType(topNode, SqlObjClass.LoginSqlServer);
                TreeAddObjectType(topNode, SqlObjClass.LoginWindows);
                TreeAddObjectType(topNode, SqlObjClass.Index);
                TreeAddObjectType(topNode, SqlObjClass.StatisticsObject);
                TreeAddObjectType(topNode, SqlObjClass.FileGroup);
                TreeAddObjectType(topNode, SqlObjClass.FileGroup2);
                TreeAddObjectType(topNode, SqlObjClass.User);
                TreeAddObjectType(topNode, SqlObjClass.EventNotificationDatabase);
                topNode.ExpandAll();
            }
            finally
            {
                // Runs even if building fails, ending both update modes and reattaching the
                // handler.
                tvObjects1.TreeView.EndUpdate();
                tvObjects1.TreeView.EndUnboundLoad();
                tvObjects1.Refresh();
                tvObjects1.AfterSelect += TvObjects1_AfterSelect;
                tvObjects1.TreeView.Nodes.FirstNode.Expand();
                // Everything is checked first, and RestoreCheckedObject then applies the saved
                // states over that.
                tvObjects1.TreeView.Nodes.FirstNode.CheckAll();
                RestoreCheckedObject(focusedNodeList);
                tvObjects1.TreeviewCheckChanged += TvObjects1_TreeviewCheckChanged;
                // Computed after the restore, so the value reflects the restored checks.
                SetBitwiseSet();
            }

            // If the previously focused type is found again, it is selected and the early return
            // skips the code below.
            if (tag is SqlObjClass)
            {
                TreeListNode targetNode = FindNode(tvObjects1.TreeView.Nodes, (SqlObjClass)tag);
                if (targetNode != null)
                {
                    tvObjects1.TreeView.SelectNode(targetNode);
                    return;
                }
            }

            // An edited project has its nodes set from FilteredTypes.
            if (IsEditedProject)
            {
                InitTvObjectsNodes(ScriptProject.FilteredTypes);
                tvObjects1.Refresh();
            }

            // The handler was detached during the rebuild, so it is called by hand for the focused
            // node.
            TvObjects1_AfterSelect(this, new NodeEventArgs(tvObjects1.TreeView.FocusedNode));
        }
    }
}
