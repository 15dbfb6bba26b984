/*
 * Event handlers and helpers for a multi-page wizard that sets up a database scripting project:
 * connecting to a server, choosing databases, setting options and filtering objects by type or
 * pattern. The navigation bar drives the page frame, and each change of navigation element is
 * first validated; the schema mapping and object filter pages load database data on demand.
 * Changes to the connection or the database selection clear cached object lists and set
 * needLoadDbData, scriptProject.IsDirty and, once the wizard is loaded, needReloadAfterEdit, so
 * later steps reload. Database lists load on a thread; an options change during a running load
 * only sets databaseListReloadDirty, which ConnectionCheckedHandler turns into a delayed reload
 * through databaseListReloadTimer. OK validates the pages in turn, checks every selected database,
 * copies patterns and loaded objects into the project, optionally saves it and closes.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections;
using System.Text;
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Common.XML.Hashtable;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using SelsaRen.Common.Extensions;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.Reporting;
using System.Threading;
using DevExpress.XtraBars.Navigation;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl;
using System.Windows.Forms;
using SelsaRen.Script.Properties;
using System.Management;
using SelsaRen.Common;
using DevExpress.XtraTreeList.Nodes;
using System.Resources;
using ScriptObj = SelsaRen.Script.CoreProject.ScriptProject.ObjInfo;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Wizard Project form
    /// </summary>
    internal partial class WizardLoad : XtraForm
    {
        private void accordionControl1_SelectedElementChanged(object sender,
        SelectedElementChangedEventArgs e)
        {
            // Validation gets both the element being left and the one being entered, so a page can
            // refuse to be left before the frame switches.
            if (!navigationBar_ValidateCurrentPage(m_currentlySelectedElement,
                e.Element))
            {
                //if validate current element is false we have to return navigation form to last selectedelement
                navigationBar.SelectedElementChanged -=
                    accordionControl1_SelectedElementChanged;
                // The handler is detached around this assignment because setting SelectedElement
                // raises SelectedElementChanged again, which would re-run validation and page
                // switching for the element being restored.
                navigationBar.SelectedElement = m_currentlySelectedElement;
                navigationBar.SelectedElementChanged +=
                    accordionControl1_SelectedElementChanged;
                return;
            }
            if (e.Element == btnSelectDbs)
            {
                frameWizard.SelectedPage = pageSelectDatabase;
            }
            else if (e.Element == btnOptions)
            {
                frameWizard.SelectedPage = pageOptions;
            }
            else if (e.Element == btnPackage)
            {
                frameWizard.SelectedPage = pagePackage;
            }
            else if (e.Element == btnSchemaMapping)
            {
                // Both data pages force needLoadDbData before calling LoadDbData; the page only
                // switches when LoadDbData returns true, otherwise the frame stays on its current
                // page.
                needLoadDbData = true;
                if (LoadDbData())
                {
                    frameWizard.SelectedPage = pageSchemaMapping;
                    axOwnersOptions.Activate();
                }
            }
            else if (e.Element == btnObjectFilter)
            {
                needLoadDbData = true;
                // With no checked database there is nothing to list, so the user is sent to the
                // database page instead; that assignment raises this handler again for
                // btnSelectDbs.
                if (!axSelectDbs.HasCheckedDbs)
                {
                    string m = "Select at least one database to continue";
                    MetroMessage.Info(this, m);
                    navigationBar.SelectedElement = btnSelectDbs;
                }
                else
                {
                    if (LoadDbData())
                    {
                        SetupTree();
                        axDbObjects1.Activate();
                        frameWizard.SelectedPage = pageObjectFilter;
                        // After the tree is rebuilt by SetupTree, focus goes to the node whose Id
                        // is 2, and the pattern control then applies its dictionary to the fresh
                        // tree.
                        tvObjects1.TreeView.FocusedNode = tvObjects1.TreeView.FindNode(x => x.Id == 2);
                        axObjectsByPatterns1.ApplyDict();
                    }
                }
            }
            else if (e.Element == btnAdditionalScripts)
            {
                frameWizard.SelectedPage = pageAdditionalScripts;
            }
            // Recorded last so the next change validates against the element just entered.
            m_currentlySelectedElement = e.Element;
        }

        private void AfterStepsTabChanged()
        {
            if (isLoadButtonsBar)
                return;
        }

        /// <summary>
        /// Copies the Checked and Matched flags saved in the project's filter onto freshly loaded
        /// objects of one type, so a reload keeps the user's earlier choices.
        /// </summary>
        private void ApplyChecksToLoadedObjectFilterObjects(SqlObjClass objType)
        {
            ArrayList loaded = (objectsLoaded[objType] as ArrayList);
            // No loaded objects for the type means nothing to restore; SaveAxopsAndUnload is
            // called instead and the filter is left untouched.
            if (null == loaded || loaded.Count == 0)
            {
                SaveAxopsAndUnload();
                return;
            }
            
            ArrayList fromFilter = (scriptProject.FilterByObjs[objType] as ArrayList);
            if (null == fromFilter || fromFilter.Count == 0)
                return;

            foreach (ScriptObj obj1 in loaded)
            {
                foreach (ScriptObj obj2 in fromFilter)
                {
                    // Objects match on database, owner and name, all compared ignoring case, so
                    // "dbo.Orders" in "Sales" matches "DBO.orders" in "SALES". The inner loop
                    // breaks on the first match, so a duplicate in the filter list never overrides
                    // it.
                    if (string.Compare(obj1.DbName, obj2.DbName, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(obj1.Owner, obj2.Owner, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(obj1.Name, obj2.Name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        obj1.Checked = obj2.Checked;
                        obj1.Matched = obj2.Matched;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Turns each database name stored in the project file into a checked entry in
        /// scriptProject.DbList; names already present in DbList are not checked for, so repeated
        /// calls add duplicates.
        /// </summary>
        private void ApplyProjectSettingsFromFile()
        {
            foreach (string fileDb in scriptProject.CheckedDbsInFile.Values)
            {
                var ds = new AxSelectDbs.DatabaseShow();
                ds.Name = fileDb;
                ds.Checked = true;
                scriptProject.DbList.Add(ds);
            }
        }
        private void axConnectToDB_Load(object sender, EventArgs e)
        {
        }
        private void axConnectToDB_OptionsChanged()
        {
            // && binds tighter than ||, so this reads as "a reload thread exists and is running,
            // or a delayed reload is already pending". In either case the change is only flagged;
            // ConnectionCheckedHandler or the timer picks it up when the running load ends.
            if (databaseListReloadThread != null &&
                databaseListReloadThread.ThreadState == System.Threading.ThreadState.Running ||
                databaseListReloadDirty)
            {
                databaseListReloadDirty = true;
                return;
            }

            // Login information, with or without chosen database list has changed 
            SetConnectionDirty(true);

            // A new login invalidates everything derived from the old connection: the database
            // list, the loaded and pending object lists and the grid filters, and the button goes
            // back to "Connect".
            axSelectDbs.DatabaseInfo = null;
            axSelectDbs.FillDbsList(null, null);
            needLoadDbData = true;
            objectsNeedLoaded.Clear();
            objectsLoaded.Clear();
            gridFilters.Clear();
            scriptProject.IsDirty = true;
            btnConnect.Text = "Connect";
            btnConnect.ImageOptions.Image = SelsaRen.Common.UI.Icons.Connect.Small(Overlays.CheckMark_CB);
            if (wizardIsLoaded)
                needReloadAfterEdit = true;
            CheckInterface();
        }
        /// <summary>
        /// Runs after default options are applied, reloading the option controls from the project
        /// options without defaults.
        /// </summary>
        private void axDefaults_PostApplyDefaultOptionsHandler()
        {
            LoadOptions(false);
        }
        /// <summary>
        /// Runs before defaults are saved, so values still being edited in the controls are written
        /// into the options first.
        /// </summary>
        private void axDefaults_PreSaveDefaultOptionsHandler()
        {
            SaveOptions();
        }
        private void axObjectsByPatterns_CheckedObjectsChanged(object sender, EventArgs e)
        {
            // Changes raised while isSelectPatternNode is set are skipped, so only user edits mark
            // the project dirty.
            if (!isSelectPatternNode)
            {
                // Patterns are stored per object type, keyed by the sender's ObjectType, so one
                // handler serves every pattern control created by CreatePatternControl.
                patterns[((AxObjectsByPatterns)sender).ObjectType] = ((AxObjectsByPatterns)sender).SavePatterns();
                scriptProject.IsDirty = true;
                CheckInterface();
            }
        }
        private void axProjectDescription_OptionsChanged()
        {
            scriptProject.IsDirty = true;
            CheckInterface();
        }
        /// <summary>
        /// Unlike a connection change, a new database selection clears only the pending objects;
        /// objectsLoaded is kept.
        /// </summary>
        private void axSelectDbs_OptionsChanged()
        {
            objectsNeedLoaded.Clear();
            scriptProject.IsDirty = true;
            needLoadDbData = true;
            if (wizardIsLoaded)
                needReloadAfterEdit = true;
            CheckInterface();
        }
        /// <summary>
        /// Resets all four option controls to their built-in defaults; m_editProject is not touched
        /// here.
        /// </summary>
        private void btnSelsaRenDefaultsOptions_Click(object sender, EventArgs e)
        {
            projectStructureOptions.SetDefault();
            projectDataOptions.SetDefault();
            projectPackageOptions.SetDefault();
            projectScriptFormattingOptions1.SetDefault();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An edited project asks before discarding; on refusal DialogResult is set to None,
            // which keeps a modal form open.
            if (IsEditedProject)
            {
                if (ScriptProject.PromtCancelEditing1() == DialogResult.Yes)
                {
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            Close();
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            tvObjects1.DoExport();
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            tvObjects1.DoImport();
        }
        private void btnMyDefaultsOptions_Click(object sender, EventArgs e)
        {
            ProjectOptions editOptions = new ProjectOptions();
            // Snapshot of m_editProject taken through an XML round trip; it is imported back at
            // the end, so whatever the default import and LoadOptions calls do to m_editProject is
            // overwritten by the saved state.
            editOptions.ImportFromXml(m_editProject.ExportToXmlNode());

            // The user's stored defaults replace the project options, and each option control then
            // reloads from them; the package options are left to the separate package button.
            scriptProject.Options.ImportFromXml(GuiOptions.Instance.MyDefaultOptionsStatic);
            projectStructureOptions.LoadOptions();
            projectDataOptions.LoadOptions();
            projectScriptFormattingOptions1.LoadOptions();
            m_editProject.ImportFromXml(editOptions.ExportToXmlNode());
        }
        void btnMyDefaultsOptionsp_Click(object sender, EventArgs e)
        {
            // Package-page variant of the same snapshot, import and restore sequence, touching
            // only the package options control.
            ProjectOptions editOptions = new ProjectOptions();
            editOptions.ImportFromXml(m_editProject.ExportToXmlNode());

            scriptProject.Options.ImportFromXml(GuiOptions.Instance.MyDefaultOptionsStatic);
            projectPackageOptions.LoadOptions();
            m_editProject.ImportFromXml(editOptions.ExportToXmlNode());
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The check state of every tree node is recorded in iteration order into a shared list
            // on the main form, before any validation that might return early.
            MainForm.Instance.CheckedNodesTemp.Clear();
            foreach (TreeListNode node in tvObjects1.TreeView.NodesIterator.All)
            {
                MainForm.Instance.CheckedNodesTemp.Add(node.CheckState);
            }

            // check Additional Scripts Options
            if (!axScriptProcessing.ValidateOptions())
            {
                // Each failed check sets closed, moves the navigation bar to the page holding the
                // bad input and returns without closing the form.
                closed = true;
                navigationBar.SelectedElement = btnAdditionalScripts;
                return;
            }

            // check Script Formatting Options
            if (!projectScriptFormattingOptions1.ValidateOptions())
            {
                closed = true;
                navigationBar.SelectedElement = btnOptions;
                return;
            }

            // check Package Options
            if (!projectPackageOptions.CheckOptions())
            {
                closed = true;
                navigationBar.SelectedElement = btnPackage;
                return;
            }
            
            // check Additional Scripts Options
            if (!axScriptProcessing.ValidateOptions())
            {
                closed = true;
                navigationBar.SelectedElement = btnAdditionalScripts;
                return;
            }
            
            // An empty server name is rejected before databases are checked, since every later
            // step connects with these settings.
            if (string.IsNullOrEmpty(axConnectToDB.ServerName))
            {
                MetroMessage.Info(this, "Specify the Server information in order to proceed");
                closed = true;
                navigationBar.SelectedElement = btnSelectDbs;
                return;
            }

            if (axSelectDbs.CheckedDatabases.Count == 0)
            {
                // The message depends on whether the last Connect or Refresh click passed input
                // validation, as recorded in m_connectedToServer.
                if (m_connectedToServer)
                {
                    MetroMessage.Info(this, GuiStrings.CheckDatabase);
                }
                else
                {
                    MetroMessage.Info(this, GuiStrings.ConnectAndCheckDatabase);
                }
                closed = true;
                navigationBar.SelectedElement = btnSelectDbs;
                return;
            }

            // When the object filter was never opened, a short connection is made only to read
            // IsSQLAzure for the object control, and the tree is then built from it; the finally
            // block closes the connection even if Connect throws.
            if (!isObjectFilterLoaded && needLoadDbData)
            {
                Database db = new Database();
                db.DatabaseInfo.Clone(axConnectToDB);
                try
                {
                    db.Connect();
                    axDbObjects1.IsSqlAzure = db.IsSQLAzure;
                }
                finally
                {
                    db.CloseConnection();
                }

                SetupTree();
            }

            // CheckDbs(false) shows its own messages and navigates, so this branch only sets
            // closed and returns.
            if (!CheckDbs(false))
            {
                closed = true;
                return;
            }

            SetDbList();

            // Patterns are copied from the form's table into the project, then objects are loaded
            // for each type that has patterns.
            scriptProject.Patterns.Clear();
            foreach (DictionaryEntry de in patterns)
            {
                scriptProject.Patterns.Add(de.Key, de.Value);
            }

            foreach (SqlObjClass s in scriptProject.Patterns.Keys)
            {
                LoadObjects(s);
            }

            RefreshFilteredTypes(ScriptProject);

            // FilterByObjs is rebuilt only from types included in FilteredTypes; any object that
            // did not match a pattern is unchecked so only matched objects remain selected.
            scriptProject.FilterByObjs.Clear();
            foreach (SqlObjClass objType in this.objectsLoaded.Keys)
            {
                if (scriptProject.FilteredTypes.HasFlag(objType))
                {
                    scriptProject.FilterByObjs[objType] = this.objectsLoaded[objType];

                    var coll = this.objectsLoaded[objType] as System.Collections.ICollection;
                    if (null == coll)
                        continue;
                    foreach (ScriptObj oi in coll)
                    {
                        if (!oi.Matched)
                            oi.Checked = false;
                    }
                }
            }
            SaveOptions();

            // DialogResult is set before saving so the caller sees OK once Close runs below.
            DialogResult = DialogResult.OK;
            if (isSaveProject)
            {
                if (SelsaRen.Script.CoreProject.ScriptProject.Instance.IsNew)
                {
                    // A new project gets a file name from the server name when more than one
                    // database is checked, otherwise from the database name, passed through
                    // Commons.EncodeFileName.
                    if (SelsaRen.Script.CoreProject.ScriptProject.Instance.CheckedDbs.Count > 1)
                    {
                        scriptProject.FileName = Commons.EncodeFileName(SelsaRen.Script.CoreProject.ScriptProject.Instance.Database.DatabaseInfo.ServerName);
                    }
                    else
                    {
                        scriptProject.FileName = Commons.EncodeFileName(SelsaRen.Script.CoreProject.ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                    }
                }
                // Cleared before Save so a second OK does not save again unless isSaveProject is
                // set anew.
                isSaveProject = false;
                scriptProject.Save(scriptProject.FileName);
                MainForm.Instance.AddFileToRecent(scriptProject.FileName);
            }
            scriptProject.DateProcessed = DateTime.Now;
            // The session is built from the connection control after the project is saved, so it
            // carries the login used for the wizard.
            CurrentSession = new CurrentSession(axConnectToDB);
            HideControls();
            Close();
            RefreshGrid();
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // m_connectedToServer becomes true when input validation passes and a load thread is
            // started; it says nothing yet about the server answering.
            ConnectClick(out m_connectedToServer);
            if (m_connectedToServer)
            {
                axSelectDbs.SetFocusOnGrid();
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }
        private void btnSave1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveProject(false);
        }
        private void btnSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveProject(true);
        }
        private void btnSaveAsMyDefaultsOptions_Click(object sender, EventArgs e)
        {
            ProjectOptions editOptions = new ProjectOptions();
            editOptions.ImportFromXml(m_editProject.ExportToXmlNode());
            
            projectStructureOptions.SaveOptions();
            projectDataOptions.SaveOptions();
            projectScriptFormattingOptions1.SaveOptions();
            GuiOptions.Instance.MyDefaultOptionsStatic = scriptProject.Options.ExportToXmlNode();
            m_editProject.ImportFromXml(editOptions.ExportToXmlNode());
        }
        private void btnSaveAsMyDefaultsOptionsP_Click(object sender, EventArgs e)
        {
            ProjectOptions editOptions = new ProjectOptions();
            editOptions.ImportFromXml(m_editProject.ExportToXmlNode());

            projectPackageOptions.SaveOptions();
            GuiOptions.Instance.MyDefaultOptionsStatic = scriptProject.Options.ExportToXmlNode();
            m_editProject.ImportFromXml(editOptions.ExportToXmlNode());
        }
        /// <summary>
        /// Save project as...
        /// </summary>
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            if (LoadData(true, false, false))
            {
                if (CheckCorrect(false))
                {
                    try
                    {
                        scriptProject.IsExists = true;
                        // The FileSave handler is attached only for this save; removing it with a
                        // new delegate instance works because delegates compare equal by target
                        // and method.
                        scriptProject.FileSave += new SelsaRen.Common.Misc.Project.FileActionEvent(scriptProject_FileSave);
                        StrUtilsEx.HasLength(scriptProject.Name);
                        scriptProject.SaveProjectAs();
                        // scriptProjectCopy is brought in line with the saved project;
                        // ConnectionCheckedHandler reads it when called with reset.
                        scriptProjectCopy.Clone(scriptProject);
                    }
                    finally
                    {
                        scriptProject.FileSave -= new SelsaRen.Common.Misc.Project.FileActionEvent(scriptProject_FileSave);
                        // Whether or not saving succeeds, DbList is rebuilt from every database
                        // shown in the selector, not only the checked ones.
                        scriptProject.DbList.Clear();
                        scriptProject.DbList.AddRange(axSelectDbs.Databases);
                    }
                }
            }
            CheckInterface();
        }
        /// <summary>
        /// Rejects a database whose compatibility level is below 70, for example a level of 65. The
        /// user is sent to the database page; silent mode throws ApplicationException instead of
        /// showing the warning.
        /// </summary>
        private bool CheckCompatibility(AxSelectDbs.DatabaseShow ds, bool silent)
        {
            if (ds.CmptLevel < 70)
            {
                SwitchToPage("SelectDatabases");
                btnSelectDbs.Enabled = true;
                isReturnFocus = true;
                axSelectDbs.SetFocusOnGrid();
                if (!silent)
                {
                    MetroMessage.Warning(this,string.Format(strings.DbCmptLevelWarning, ds.Name), MessageBoxButtons.OK);
                }
                else
                {
                    throw new ApplicationException(string.Format(strings.DbCmptLevelWarning, ds.Name));
                }
                return false;
            }
            return true;
        }
        private bool CheckConnection(bool silentMode)
        {
            // A disposing form has no controls left to read, so the check fails immediately.
            if (this.Disposing || this.IsDisposed)
            {
                return false;
            }

            if (axConnectToDB.ValidateUserInput(silentMode))
            {
                // Interactive Active Directory sign-in shows the Azure options form before the
                // connection test.
                if (axConnectToDB.AuthenticationMethod == SqlAuthenticationMethod.ActiveDirectoryInteractive)
                {
                    axConnectToDB.ShowAzureSqlConnectionOptionsForm();
                }

                if (axConnectToDB.CheckConnection())
                {
                    // After a successful test the settings are saved and copied into
                    // scriptProject.Database, and the selector gets a session carrying the same
                    // login and password.
                    axConnectToDB.SaveOptions();
                    scriptProject.Database.DatabaseInfo.Clone(axConnectToDB);
                    // Use user name and password from the connection control
                    CurrentSession cs = new CurrentSession(axConnectToDB);
                    axSelectDbs.DatabaseInfo = cs;
                    try
                    {
                        scriptProject.Database.Connect();
                        // A brief connect reads the server version; is2005 is set when it is 90 or
                        // higher, and the finally block closes the connection whatever happens.
                        is2005 = scriptProject.Database.ServerVersion >= 90;
                    }
                    finally
                    {
                        scriptProject.Database.CloseConnection();
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks for correct project.
        /// </summary>
        private bool CheckCorrect(bool checkDbs)
        {
            bool result = false;
            bool noError = true;

            // With checkDbs false the database check is skipped and the project is always updated,
            // so the method then returns true.
            if (checkDbs)
            {
                // check if database selected
                noError = CheckDbs(false);
            }
            if (noError)
            {
                SetDbList();

                scriptProject.FilterByObjs.Clear();
                scriptProject.Patterns.Clear();
                foreach (DictionaryEntry de in patterns)
                {
                    scriptProject.Patterns.Add(de.Key, de.Value);
                }
                foreach (object key in objectsLoaded.Keys)
                {
                    // Both values are cast to int and ANDed, so a type is copied when it shares
                    // any bit with FilteredTypes: FilteredTypes 6 (binary 110) and key 2 gives 2,
                    // which is greater than 0, so the key is copied.
                    if ((ulong)((int)scriptProject.FilteredTypes & (int)key) > 0)
                        scriptProject.FilterByObjs[key] = this.objectsLoaded[key];
                }

                // A new project is named after the server for several checked databases and after
                // the single database for one; with none checked, FileName stays as it was.
                if (scriptProject.IsNew)
                {
                    if (axSelectDbs.CheckedDatabases.Count > 1)
                    {
                        scriptProject.FileName = Commons.EncodeFileName(scriptProject.Database.DatabaseInfo.ServerName);
                    }
                    else if (axSelectDbs.CheckedDatabases.Count == 1)
                    {
                        scriptProject.FileName = Commons.EncodeFileName((axSelectDbs.CheckedDatabases[0] as AxSelectDbs.DatabaseShow).Name);
                    }
                }
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Returns false whenever source control integration is enabled and true otherwise; message
        /// is always left empty. The WaitingOperation is disposed on return by the using block.
        /// </summary>
        private bool CheckCorrectSourceControl(out string message)
        {
            using (new SelsaRen.Common.SourceControl.UI.WaitingOperation(this))
            {
                bool correct = true;
                message = string.Empty;
                if (scriptProject.Options.UseScIntegration)
                {
                    correct = false;
                }
                return correct;
            }
        }
        /// <summary>
        /// Check if databases are selected.
        /// In silent mode throws ApplicationException instead of showing a message
        /// </summary>
        /// <returns>
        /// true - if selected and accessible
        /// </returns>
        private bool CheckDbs(bool silent)
        {
            // valuesFound turns true as soon as one checked database gets past the first
            // compatibility check, even if connecting to it later fails with a general exception.
            bool valuesFound = false;
            isObjectFilterLoaded = false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (AxSelectDbs.DatabaseShow ds in axSelectDbs.CheckedDatabases)
            {
                // A level of 0 means not yet known; such databases are checked after connecting,
                // once DBVersion supplies the level.
                if ((ds.CmptLevel > 0) && !CheckCompatibility(ds, silent)) return false;

                valuesFound = true;

                Database database = new Database();
                database.DatabaseInfo.Clone(axConnectToDB);
                database.DatabaseInfo.DatabaseName = ds.Name;
                try
                {
                    database.Connect();

                    if (ds.CmptLevel == 0)
                    {
                        ds.CmptLevel = database.DBVersion;
                        if (!CheckCompatibility(ds, silent)) return false;
                    }

                    //Check if the current user has the DBO rights over the database
                    try
                    {
                        // dbOwnerWarnings holds names already queried, so each database is asked
                        // about db_owner membership at most once while its name stays there, and
                        // later calls never warn again for it.
                        if (!dbOwnerWarnings.Contains(ds.Name))
                        {
                            dbOwnerWarnings.Add(ds.Name);

                            // IS_MEMBER returns 1 for a member. Any failure of this query,
                            // including a result that does not cast to int, is swallowed, so that
                            // database is simply left off the warning list.
                            if ((int)database.ExecuteScalar("SELECT IS_MEMBER('db_owner')") != 1)
                            {
                                // Names are collected as a quoted, comma-separated list: databases
                                // A and B give "'A', 'B'".
                                if (sb.Length == 0)
                                    sb.AppendFormat("'{0}'", ds.Name);
                                else
                                    sb.AppendFormat(", '{0}'", ds.Name);
                            }
                        }
                    }
                    catch (Exception) { }
                }
                catch (SqlException ex)
                {
                    // A failed connection sends the user back to the database grid; silent mode
                    // rethrows the message as ApplicationException.
                    SwitchToPage("SelectDatabases");
                    btnSelectDbs.Enabled = true;
                    isReturnFocus = true;
                    axSelectDbs.SetFocusOnGrid();
                    if (!silent)
                    {
                        MetroMessage.Exception(this, ex);
                    }
                    else
                        throw new ApplicationException(ex.Message);
                    return false;
                }
                catch (UnsupportedSqlServerException ex)
                {
                    // An unsupported server always shows a warning, even in silent mode, and stops
                    // the check.
                    MetroMessage.Warning(this, ex.ConstructProductMessage(), MessageBoxButtons.OK);
                    return false;
                }
                catch (Exception) { }
                finally
                {
                    // The connection is closed on every path, including the early returns inside
                    // the try.
                    database.CloseConnection();
                }
            }

            if (!valuesFound)
            {
                SwitchToPage("SelectDatabases");
                navigationBar.SelectedElement = btnSelectDbs;
                btnSelectDbs.Enabled = true;
                isReturnFocus = true;
                axSelectDbs.SetFocusOnGrid();
                if (!silent)
                {
                    MetroMessage.Info(this, strings.SelectDbWarning);
                }
                else
                {
                    MetroMessage.Info(this, strings.SelectDbWarning);
                }
                return false;
            }

            if (sb.Length > 0)
            {
                // The collected names fill {0} and a line break fills {1} of the message.
                // Answering No returns to the database page and fails the check; Yes accepts the
                // missing rights.
                string msg = string.Format(GuiStrings.NoDboOwner, sb, "\r\n");
                if (MetroMessage.Question(this, msg, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    SwitchToPage("SelectDatabases");
                    navigationBar.SelectedElement = btnSelectDbs;
                    btnSelectDbs.Enabled = true;
                    isReturnFocus = true;
                    axSelectDbs.SetFocusOnGrid();
                    if (silent)
                        throw new ApplicationException(strings.SelectDbWarning);
                    return false;
                }
            }

            return true;
        }
        private void CheckEstablishedConnection()
        {
            bool success = false;
            ConnectClick(out success);
            if (success)
            {
                axSelectDbs.SetFocusOnGrid();
            }
        }
        /// <summary>
        /// Returns 1 when only the login equals string.Empty, 2 when only the password does, 3 when
        /// both do and 0 when neither does; for example a login "sa" with password "" gives 2.
        /// </summary>
        private int CheckForUsernameAndPasswordEntries()
        {
            bool usernameIsEmptyOrNull = !(axConnectToDB.Login != string.Empty);
            bool passwordIsEmptyOrNull = !(axConnectToDB.Password != string.Empty);

            if (usernameIsEmptyOrNull && passwordIsEmptyOrNull == false)
                return 1;
            else if (usernameIsEmptyOrNull == false && passwordIsEmptyOrNull)
                return 2;
            else if (usernameIsEmptyOrNull && passwordIsEmptyOrNull)
                return 3;
            else
                return 0;
        }
        private void CheckInterface()
        {
            navigationBar.StyleController = null;

            // The caption shows the project name, or an empty string while no project exists.
            Text = string.Format(strings.ProjectWizCaption, scriptProject == null ? string.Empty : scriptProject.ProjectName);
        }
        /// <summary>
        /// Checks if at least one database object type is filter-selected
        /// </summary>
        private bool CheckObjectTypesSelected()
        {
            // The check only applies while the object filter page is selected; on any other page
            // an empty type selection passes.
            if (navigationBar.SelectedElement == btnObjectFilter && !axDbObjects1.IsNotEmpty)
            {
                MetroMessage.Warning(this, strings.PleaseSelectAtLeastOneObjectType, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
        private void ConnectClick(out bool success)
        {
            success = false;

            // success means the input passed validation and a background load was started; the
            // outcome of that load arrives later through ConnectionCheckedHandler.
            if (axConnectToDB.ValidateUserInput(false))
            {
                this.LoadDatabasesInThread(true);
                success = true;
            }
        }
        void ConnectionCheckedHandler(bool add, bool reset, bool connectionSuccess)
        {
            // With reset, databases are restored from scriptProjectCopy instead of the project
            // being edited.
            ScriptProject sp = reset ? scriptProjectCopy : scriptProject;

            // A change arrived while this load ran, so another load is scheduled through the timer
            // and the controls stay as they are until it completes.
            if (databaseListReloadDirty)
            {
                LoadDatabasesWithDelay();
                return;
            }

            if (connectionSuccess)
            {
                // remove dbs that are not available anymore and mark connection as clean
                axSelectDbs.FillDbsList(sp.CheckedDbsInFile, null);
                SetConnectionDirty(false);
                btnConnect.Text = "Refresh";
                btnConnect.ImageOptions.Image = SelsaRen.Common.UI.Icons.Refresh.Small(default(SelsaRen.Common.UI.BackColorType));
            }


            // Connect button, connection control and database grid are re-enabled and the progress
            // indicator hidden whether or not the connection succeeded.
            btnConnect.Enabled = axConnectToDB.Enabled = axSelectDbs.Visible = true;
            axProgress.Visible = false;

            btnOK.Enabled = true;

            CheckInterface();
        }

        private AxObjectsByPatterns CreatePatternControl()
        {
            AxObjectsByPatterns axObjectsByPatterns = new AxObjectsByPatterns();
            // Each control reports edits to the shared handler, which stores patterns under the
            // control's ObjectType.
            axObjectsByPatterns.CheckedObjectsChanged += new EventHandler(axObjectsByPatterns_CheckedObjectsChanged);
            axObjectsByPatterns.CheckRefreshed = false;
            axObjectsByPatterns.Font = new System.Drawing.Font("Tahoma", 8F);
            axObjectsByPatterns.Loaded = false;
            axObjectsByPatterns.Location = new System.Drawing.Point(168, 8);
            axObjectsByPatterns.Name = "axObjectsByPatterns";
            axObjectsByPatterns.Size = new System.Drawing.Size(664, 368);
            axObjectsByPatterns.TabIndex = 11;
            // Dock Fill makes the control fill its parent, so the location and size set above are
            // replaced once it is placed in a container.
            axObjectsByPatterns.Dock = DockStyle.Fill;

            return axObjectsByPatterns;
        }

        private void databaseListReloadTimer_Tick(object sender, EventArgs e)
        {
            // The timer fires once: the flag is cleared and the timer stopped and dropped before
            // reloading, so a change arriving during the new load can start a fresh delay.
            databaseListReloadDirty = false;
            databaseListReloadTimer.Stop();
            databaseListReloadTimer = null;
            if (!wizardIsLoaded)
                return;
            LoadDatabasesInThread(false);
        }

        /// <summary>
        /// Only an existing project reloads databases automatically; with SQL authentication it
        /// also needs a stored password. New project gives false; existing with trusted connection
        /// gives true; existing with SQL login and empty password gives false.
        /// </summary>
        private bool DatabasesShouldBeReloaded()
        {
            if (!scriptProject.IsNew)
            {
                if (!axConnectToDB.TrustedConnection && string.IsNullOrEmpty(axConnectToDB.Password))
                    return false;
                return true;
            }
            return false;
        }

        private void DbObjectsLoadDefaultOptions()
        {
            axDbObjects1.LoadDefaultOptions();
            SetupTree();
        }
        private void DbObjectsLoadOptions(bool toDefault)
        {
            // Loading options into the control can mark the project dirty; the earlier flag is
            // restored in finally, so loading alone never counts as an edit, even if loading
            // throws.
            bool dirty = ScriptProject.IsDirty;
            try
            {
                if (toDefault)
                    axDbObjects1.LoadDefaultOptions();
                else
                    axDbObjects1.LoadOptions();
            }
            finally
            {
                ScriptProject.IsDirty = dirty;
            }

            SetupTree();
        }
        private void DbObjectsLoadOptions(bool toDefault, bool import)
        {
            // Same as the one-argument overload; import does not affect what happens.
            bool dirty = ScriptProject.IsDirty;
            try
            {
                if (toDefault)
                    axDbObjects1.LoadDefaultOptions();
                else
                    axDbObjects1.LoadOptions();
            }
            finally
            {
                ScriptProject.IsDirty = dirty;
            }

            SetupTree();
        }
        private bool DbObjectsSaveOptions()
        {
            // Saving is refused when the object filter page is selected with no object type
            // chosen, after a warning.
            if (!CheckObjectTypesSelected())
            {
                return false;
            }

            axDbObjects1.SaveOptions();
            return true;
        }
        private int GetBitwiseSet()
        {
            // EditValue must hold a boxed int; any other type, or null, makes this unboxing cast
            // throw.
            return (int)txtBitwiseSet.EditValue;
        }
        /// <summary>
        /// Gets all the checked objects for a specific source control query type
        /// </summary>
        /// <param name="sqlType">SqlType object used to filter checked object based on the type</param>
        /// <returns>A string containing all the checked objects in XML formatting that has been converted to a string</returns>
        private string GetCheckedAsXmlFor(SqlObjClass sqlType)
        {
            // Types missing from SqlTypeToCheckedAsXml give an empty string rather than null.
            if (!SqlTypeToCheckedAsXml.TryGetValue(sqlType, out var result))
                return string.Empty;

            return result;
        }
        private void HideControls()
        {
        }
        private void InitBB()
        {
            btnSelectDbs.Enabled = true;
        }
        private void InitOptions()
        {
            // All four option controls share the one ProjectOptions instance, so an edit on any
            // page writes straight into scriptProject.Options; each control gets it before its
            // Init runs.
            ProjectOptions options = scriptProject.Options;
            projectStructureOptions.Options = options;
            projectStructureOptions.Init();

            projectDataOptions.Options = options;
            projectDataOptions.Init();

            projectScriptFormattingOptions1.Options = options;
            projectScriptFormattingOptions1.Init();

            projectPackageOptions.Options = options;
            projectPackageOptions.Init();
        }
        private void InitTvObjectsNodes(SqlObjClass nodesFilterStates)
        {
            // Only leaf nodes are visited; each leaf's Tag must hold a SqlObjClass value, which
            // the cast below relies on.
            IEnumerator nodes = tvObjects1.TreeView.GetNodeList().FindAll(node => { return !node.HasChildren; }).ToArray().GetEnumerator();
            bool check = false;
            while (nodes.MoveNext())
            {
                TreeListNode currentNode = nodes.Current as TreeListNode;
                SqlObjClass currentNodeSqlClass = (SqlObjClass)currentNode.Tag;

                // A leaf is checked when every bit of its type is set in nodesFilterStates, and
                // unchecked otherwise, so the tree mirrors the flags exactly.
                check = nodesFilterStates.HasFlag(currentNodeSqlClass);
                currentNode.Checked = check;
            }
        }
        private bool IsObjectFiltered(SqlObjClass objectType)
        {
            int selected = (int)objectType;
            // True only when all bits of the type are set: a set of 6 with type 2 gives 6 & 2 = 2,
            // so true; with type 3 it gives 2, not 3, so false.
            return (GetBitwiseSet() & selected) == selected;
        }
    }
}
