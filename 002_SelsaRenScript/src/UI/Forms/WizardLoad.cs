/*
 * WizardLoad is the modal wizard where a scripting project is opened or edited: it connects to a
 * server, picks databases and options, and filters object types. A project is loaded into the
 * private scriptProject, either cloned from an .axsc file by OpenProject or from a caller's
 * project by ShowWithProject, and a snapshot goes to scriptProjectCopy. OnLoad then hides the
 * form, loads options, restores the dirty flag saved before loading, and shows the form again. The
 * object-type tree is read back through ApplyCheckingObjects into m_objectsFilter, and GetChecked
 * folds that table into one flags value for the project. Profile import and export share one
 * file-dialog helper that remembers a separate folder for each direction.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.IComparison;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Utils;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Controls.Utils;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Common.UI.Utils;
using SelsaRen.Common.UI.Enums;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Controls.News;
using SelsaRen.Script.UI.Controls.Script;
using SelsaRen.Script.UI.Core;
using SelsaRen.Script.UI.LicenseCheck;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Classes.MessageBoxHelper;
using SelsaRen.Common.UI.Controls.DropDownGrid;
using SelsaRen.Common.UI.Helpers;
using SelsaRen.Common.UI.Interfaces;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.UI.Controls.Sagas;
using SelsaRen.Script.UI.Extensions;
using SqlObjectType = SelsaRen.Common.IComparison.SqlObjectType;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    ///     Wizard Load.
    /// </summary>
    internal partial class WizardLoad : XtraForm
    {
        #region IDs or Control

        /// <summary>
        ///     Help page for the additional scripts.
        /// </summary>
        private const string HELP_ADDITIONAL_SCRIPT = "Additional_Scripts.htm";

        /// <summary>
        ///     Help page for the data script.
        /// </summary>
        private const string HELP_DATA_SCRIPT = "Data_Script.htm";

        /// <summary>
        ///     Help page for the select database(s) to work with.
        /// </summary>
        private const string HELP_DATABASES = "Select_Databases.htm";

        /// <summary>
        ///     Help page for the database object filter.
        /// </summary>
        private const string HELP_OBJECT_FILTER = "Object_Filter.htm";

        /// <summary>
        ///     Help page for the script package.
        /// </summary>
        private const string HELP_PACKAGE = "Package.htm";

        /// <summary>
        ///     Help page for the schema mapping.
        /// </summary>
        private const string HELP_SCHEMA_MAPPING = "Schema_Mapping.htm";

        /// <summary>
        ///     Help page for the script formatting.
        /// </summary>
        private const string HELP_SCRIPT_FORMATTING = "Script_Formatting.htm";

        /// <summary>
        ///     Help page for the structure script.
        /// </summary>
        private const string HELP_STRUCTURE_SCRIPT = "Structure_Script.htm";

        #endregion

        #region File Method

        /// <summary>
        ///     Export the profile.
        /// </summary>
        /// <returns></returns>
        public static string ExportProfile(string filename)
        {
            // The save dialog is disposed when the using block ends, after RunFileDialog has read
            // the chosen name from it.
            using (XtraSaveFileDialog dlg = new XtraSaveFileDialog())
            {
                // Returns the chosen path, or String.Empty on cancel; the remembered export folder
                // changes only when the user confirms.
                return RunFileDialog(filename, ref lastExportPath, dlg);
            }
        }

        /// <summary>
        ///     Import the profile.
        /// </summary>
        /// <returns></returns>
        public static string ImportProfile(string filename)
        {
            // Mirrors ExportProfile with an open dialog and the separate remembered import folder,
            // so the two directions never overwrite each other's last location.
            using (XtraOpenFileDialog dlg = new XtraOpenFileDialog())
            {
                // Returns String.Empty when the user cancels, so callers must test for an empty
                // string rather than null.
                return RunFileDialog(filename, ref lastImportPath, dlg);
            }
        }

        #endregion

        #region Method

        /// <summary>
        ///     Method apply changes of objects.
        /// </summary>
        public void ApplyCheckingObjects()
        {
            // Only leaf nodes are visited, so group nodes that have children never go into the
            // filter.
            IEnumerator tvObjects1KeysItr = tvObjects1.TreeView
                .FindNodes(node => !node.HasChildren)
                .GetEnumerator();
            // Declared outside the loop, but assigned again for each node before it is used.
            bool isChecked = false;

            while (tvObjects1KeysItr.MoveNext())
            {
                // Each leaf's Tag must hold a boxed SqlObjClass; a leaf with any other tag makes
                // the cast below throw.
                TreeListNode node = (TreeListNode)tvObjects1KeysItr.Current;
                SqlObjClass type = (SqlObjClass)node.Tag;
                isChecked = node.Checked;

                // Existing keys are updated in place and missing ones are added; keys are never
                // removed, so a type whose node is gone keeps its last stored value.
                if (m_objectsFilter.ContainsKey(type))
                {
                    m_objectsFilter[type] = isChecked;
                }
                else
                {
                    m_objectsFilter.Add(type, isChecked);
                }
            }
        }

        /// <summary>
        ///     Populates list of available databases.
        /// </summary>
        public void FillDbList()
        {
            // Hands the project's database list to the selection control, which fills its list
            // from it.
            axSelectDbs.SetDatabaseList(ScriptProject.DbList);
        }

        /// <summary>
        ///     Get checked objects types
        /// </summary>
        /// <returns>Checked objects</returns>
        public SqlObjClass GetChecked()
        {
            // Starts from no flags, so an empty filter table, or one with every value false,
            // returns zero.
            SqlObjClass objectType = (SqlObjClass)0L;

            // Goes over the same Hashtable that ApplyCheckingObjects fills; its keys are
            // SqlObjClass and its values are booleans.
            IEnumerator objKeys = GetObjectsFilter.Keys.GetEnumerator();
            while (objKeys.MoveNext())
            {
                // Hashtable keys come back as object and have to be unboxed to the enum before
                // they can be ORed.
                SqlObjClass key = (SqlObjClass)objKeys.Current;

                // The value must be a boxed bool, otherwise the cast throws; only true entries add
                // their bits.
                if ((bool)GetObjectsFilter[key])
                {
                    // Use Bitwise OR to get filtered types
                    objectType |= key;
                }
            }

            // For example, if keys with values 1 and 4 are true and 2 is false, the OR gives 5.
            return objectType;
        }
        
        
        /// <summary>
        ///     Opens recently saved project.
        /// </summary>
        public void openRecentProject(object sender, EventArgs e)
        {
            // The sender is expected to be the BarManager that raised the recent-file click; its
            // pressed link is read before anything else.
            BarManager manager = sender as BarManager;
            _ = manager.PressedLink.Item;
            // In load mode the main form updates its check mode before the project is opened.
            if (MainForm.Instance.LoadMode)
            {
                MainForm.Instance.UpdateCheckMode();
            }

            // The waiting indicator covers the whole open and reload sequence and ends when this
            // block exits.
            using (new WaitingOperation(this))
            {
                // The temporary wizard exists only for this block, but its constructor also
                // overwrites the static Instance with itself.
                using (new WizardLoad())
                {
                    // The clicked item's Tag holds the project file path, which is converted with
                    // ToString; a result of OK means the project was loaded into this form.
                    if(DialogResult.OK == OpenProject(MainForm.Instance, (e as ItemClickEventArgs).Item.Tag.ToString()))
                    {
                        // Processes pending window messages before the options are reloaded.
                        Application.DoEvents();

                        // Reloads the options from the project just opened.
                        LoadOptions(true);

                        // Triggers the refresh handler as if it were clicked from the connect
                        // button, so the database data matches the new project.
                        btnRefresh_Click(btnConnect, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///     Refresh filtered DbObjects types if toggled.
        ///     Only for current project if project is not specified.
        /// </summary>
        /// <param name="project">Project to refresh</param>
        public void RefreshFilteredTypes(ScriptProject project = null)
        {
            // Must run first so the filter table reflects the tree's current check boxes before
            // GetChecked reads it.
            ApplyCheckingObjects();
            // With no project argument, the result goes to the shared ScriptProject.Instance
            // instead of a specific project.
            if (project != null)
            {
                project.FilteredTypes = GetChecked();
            }
            else
            {
                ScriptProject.Instance.FilteredTypes = GetChecked();
            }
        }

        /// <summary>
        ///     Open project.
        /// </summary>
        /// <param name="owner">Window owner</param>
        /// <param name="file">Project to open</param>
        /// <returns></returns>
        internal DialogResult OpenProject(IWin32Window owner, string file)
        {
            // The factory gets a default project accessor factory.
            ProjectFactory projFactory = new ProjectFactory
            {
                ProjectAccessorFactory = new DefaultProjectAccessorFactory()
            };

            //Open project
            if (file != null && File.Exists(file))
            {
                // The file is parsed into a fresh project, so a file that fails to load leaves
                // scriptProject untouched up to that point.
                ScriptProject proj = new ScriptProject();

                proj.LoadFromFile(file);

                // Copies the loaded project into the wizard's own scriptProject, which the
                // defaults controls were bound to in the constructor.
                scriptProject.Clone(proj);

                // Saved so that OnLoad can put the dirty flag back after its own option loading
                // has run.
                isDirtyBeforeLoad = scriptProject.IsDirty;

                // The file joins the main form's recent list as soon as it has loaded, before any
                // dialog is shown.
                MainForm.Instance.AddFileToRecent(file);

                // The connection editor is filled from the project's stored database info, and the
                // login, password and authentication method are set again on it.
                axConnectToDB.Initialize(scriptProject.Database.DatabaseInfo);
                axConnectToDB.Login = scriptProject.Database.DatabaseInfo.Login;
                axConnectToDB.Password = scriptProject.Database.DatabaseInfo.Password;
                axConnectToDB.AuthenticationMethod = scriptProject.Database.DatabaseInfo.AuthenticationMethod;

                // Looks through the application's open forms for one named "WizardLoad" to decide
                // whether a dialog is already up.
                bool exists = false;
                foreach (Form f in Application.OpenForms)
                    if (f.Name == "WizardLoad")
                        exists = true;

                // If such a form is open, the loaded data is already in place, so OK is returned
                // without opening a second dialog.
                if (exists)
                {
                    return DialogResult.OK;
                }

                // The Shown handler is attached just before the modal dialog opens.
                Shown += WizardLoad_Shown;

                // The dialog is shown modally with the main form as owner, and its result goes
                // back to the caller.
                return ShowDialog(MainForm.Instance);
            }

            // A null path or a file that does not exist gives Cancel and changes nothing.
            return DialogResult.Cancel;
        }

        /// <summary>
        ///     Open project.
        /// </summary>
        /// <param name="owner">Window owner</param>
        /// <returns></returns>
        internal DialogResult OpenProject(IWin32Window owner)
        {
            // Lets the user pick an .axsc project file and then hands the choice to the file-based
            // overload.
            var dlg = new XtraOpenFileDialog();
            dlg.DefaultExt = "axsc";
            dlg.Filter = "SelsaRen Script projects (*.axsc)|*.axsc";
            dlg.RestoreDirectory = true;
            dlg.Title = "Open project";
            // The dialog's result is not checked; an empty or missing FileName makes the overload
            // return Cancel.
            dlg.ShowDialog();

            // The chosen name goes to the other overload, which does the loading and shows the
            // wizard.
            return OpenProject(owner, dlg.FileName);
        }

        /// <summary>
        ///     Show dialog with assigned project.
        /// </summary>
        /// <param name="project">Assigned project.</param>
        /// <returns></returns>
        internal DialogResult ShowWithProject(ScriptProject project)
        {
            // Clones the caller's project into the wizard, so edits go into the wizard's own
            // instance first.
            scriptProject.Clone(project);
            // Takes the snapshot from the already cloned scriptProject, so both copies start out
            // equal.
            scriptProjectCopy.Clone(scriptProject);

            // Recorded before OnLoad so that the options loading cannot leave the project looking
            // modified when the user has changed nothing.
            isDirtyBeforeLoad = scriptProject.IsDirty;

            Shown += WizardLoad_Shown;
            // Modal and owned by the main form; the caller receives the dialog result.
            return ShowDialog(MainForm.Instance);
        }

        /// <summary>
        ///     This method is called when UI language is changed.
        /// </summary>
        protected void ApplyUILanguage()
        {
            // Both captions are read from the GUI string resources, so they follow the current UI
            // language.
            btnSave.Text = SelsaRen.Script.Properties.GuiStrings.MainSave;
            lblObjectFilterDescription.Text = SelsaRen.Script.Properties.GuiStrings.DbObjectFilterLabel;
        }

        #endregion

        #region Events                                             

        #region Protected Method

        /// <summary>
        ///     Fire at wizard window closed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Only passes the event on to the base form.
            base.OnClosed(e);
        }

        /// <summary>
        ///     Fire at wizard window closing.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is vetoed while the database reload thread is still running, or once when
            // the closed flag is set.
            if (databaseListReloadThread != null && databaseListReloadThread.IsAlive || closed)
            {
                e.Cancel = true;
                // Clears the flag so that it blocks just this one close attempt and the next one
                // can go ahead.
                closed = false;
                return;
            }

            // These values are saved only for closes that go ahead: the advanced tabs expansion
            // state in Commons, and the selected navigation element in lastSelectedTab.
            Commons.InComparisonWizard = true;
            Commons.AdvancedOptionsExpanded = btnAdvancedTabs.Expanded;
            lastSelectedTab = navigationBar.SelectedElement;
           
            // Stores the last open tab after lastSelectedTab has been set just above.
            SaveLastOpenTab();
        }

        /// <summary>
        ///     Raises the <see cref="E:System.Windows.Forms.Form.HelpButtonClicked" /> event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // Shows the wizard's own help for the current page.
            ShowHelp();

            // Cancelling stops WinForms from entering its question-mark help cursor mode.
            e.Cancel = true;
        }

        /// <summary>
        ///     Raises the HelpRequested event.
        /// </summary>
        /// <param name="hevent">A HelpEventArgs that contains the event data.</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Only the first handler to see the request opens help; an event that is already
            // handled is passed on as it is.
            if (!hevent.Handled)
            {
                ShowHelp();

                hevent.Handled = true;
            }

            // The base call raises HelpRequested, so subscribers receive it already marked
            // handled.
            base.OnHelpRequested(hevent);
        }

        /// <summary>
        ///     On form load.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // in case the form is loaded in designer mode
            // don't do anything to keep the designer working
            if (DesignMode)
            {
                // In the designer, only the base load runs, because the project fields are never
                // created there.
                base.OnLoad(e);

                return;
            }

            // Snapshots the current project before any options are loaded into the controls.
            scriptProjectCopy.Clone(scriptProject);
            // The client size is saved and the form hidden, so that the layout and option loading
            // below happen out of view.
            Size tmpSize = ClientSize;
            Visible = false;

            // The base load runs while the form is hidden.
            base.OnLoad(e);

            ApplyUILanguage();

            // Restores the size captured before the base load, undoing any resize made during it.
            ClientSize = tmpSize;

            // At 120 DPI the connect button moves 20 pixels right and down; on screens 768 pixels
            // tall or less, the frame also shrinks by 76 and the form by 45.
            if (CreateGraphics().DpiX == 120)
            {
                btnConnect.Left += 20;
                btnConnect.Top += 20;

                if (Screen.PrimaryScreen.Bounds.Height <= 768)
                {
                    frameWizard.Height -= 76;
                    Height -= 45;
                }
            }

            // Puts the initial focus on Cancel.
            btnCancel.Select();

            // Options are set up first and then loaded, in that order, before the interface state
            // is checked.
            InitOptions();

            LoadOptions(true);

            CheckInterface();

            // Undoes any dirty marking caused by loading options, putting back the flag recorded
            // before the wizard opened.
            scriptProject.IsDirty = isDirtyBeforeLoad;
            Visible = true;

            // Marks the wizard as loaded only after the setup above has finished.
            wizardIsLoaded = true;

            // The button's caption picks the icon: "Connect" gets the restore icon with an
            // overlay, and any other caption gets a warning icon.
            if (btnConnect.Text == "Connect")
                btnConnect.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.
                    Small(SelsaRen.Common.UI.Icons.Restore, SelsaRen.Common.UI.Overlays.Default, SelsaRen.Common.UI.OverlayDock.BottomRight, SelsaRen.Common.UI.OverlaySize.Small, SelsaRen.Common.UI.BackColorType.Light);
            else
            {
                btnConnect.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.
                    Small(SelsaRen.Common.UI.Icons.Warning, SelsaRen.Common.UI.BackColorType.Light);
            }
        }

        /// <summary>
        ///     Fires when key is down
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape closes the wizard; Escape with Shift, Ctrl or Alt goes to the
            // default handling.
            if (ModifierKeys == Keys.None
                && keyData == Keys.Escape)
            {
                // Close still passes through OnClosing, so a running reload thread or the closed
                // flag can still block it.
                Close();

                // Returning true marks the key as handled.
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #endregion

        #region Private Method

        /// <summary>
        ///     Try to find the 'objClass' among the object db objects.
        /// </summary>
        /// <param name="nodes">Nodes to go through</param>
        /// <param name="objClass">Database objects that are filtered.</param>
        /// <returns>Return node which is query for.</returns>
        private static TreeListNode FindNode(TreeListNodes nodes, SqlObjClass objClass)
        {
            // A depth-first search where each node is tested before its children, so the first
            // match in tree order is returned.
            foreach (TreeListNode node in nodes)
            {
                // The type check comes before Equals, so a boxed enum matches only if it is a
                // SqlObjClass with the same value.
                if (node.Tag is SqlObjClass && objClass.Equals(node.Tag))
                {
                    return node;
                }

                // Searches this node's subtree before moving on to its next sibling.
                TreeListNode tmpNode = FindNode(node.Nodes, objClass);

                if (tmpNode != null)
                {
                    return tmpNode;
                }
            }

            // Returns null when no node in the whole subtree carries the requested class.
            return null;
        }

        /// <summary>
        ///     Runs the file dialog
        /// </summary>
        /// <param name="filename">File name</param>
        /// <param name="initPath">Inital location in the file system</param>
        /// <param name="objDialog">Instance of the file dialog</param>
        /// <returns>Reurns the file name</returns>
        private static string RunFileDialog(string filename, ref string initPath, FileDialogBase objDialog)
        {
            // Opens in the folder stored in the caller's ref variable; an empty or null value
            // leaves the start folder to the dialog.
            objDialog.InitialDirectory = initPath;
            // Defaults to .axrp profiles but also allows all files.
            objDialog.DefaultExt = "axrp";
            objDialog.Filter = "SelsaRen Script profiles (*.axrp)|*.axrp|All files (*.*)|*.*";
            // Pre-fills the suggested file name given by the caller.
            objDialog.FileName = filename;

            // The folder is stored back only on OK, so a cancelled dialog leaves the remembered
            // location as it was.
            if (objDialog.ShowDialog() == DialogResult.OK)
            {
                // The remembered folder becomes the directory part of the chosen path.
                initPath = Path.GetDirectoryName(objDialog.FileName);

                return objDialog.FileName;
            }

            // Cancel is reported as an empty string, never null.
            return String.Empty;
        }
        #endregion

        #region Variables

        /// <summary>
        /// Holds the navigation element that was selected when the wizard last closed.
        /// </summary>
        public AccordionControlElement lastSelectedTab;

        /// <summary>
        /// Holds the most recently constructed wizard and is overwritten by each constructor run.
        /// </summary>
        private static WizardLoad m_instance;

        /// <summary>
        /// Created once in the constructor and never reassigned.
        /// </summary>
        private readonly ProjectOptions m_editProject;

        /// Scripting project being edited in scripting wizard.
        private readonly ScriptProject scriptProject;

        /// <summary>
        /// A snapshot of scriptProject, taken in ShowWithProject and again in OnLoad.
        /// </summary>
        private readonly ScriptProject scriptProjectCopy;

        /// <summary>
        /// When true, the next close attempt is vetoed and the flag is cleared again.
        /// </summary>
        private bool closed;

        /// <summary>
        /// A flag for the database list reload.
        /// </summary>
        private bool databaseListReloadDirty;

        /// <summary>
        ///     Database list reload thread.
        /// </summary>
        private Thread databaseListReloadThread;

        /// <summary>
        ///     Database list reload timer.
        /// </summary>
        private System.Windows.Forms.Timer databaseListReloadTimer;

        /// <summary>
        ///     Database warnings
        /// </summary>
        private readonly List<string> dbOwnerWarnings = new List<string>();

        /// <summary>
        ///     Indicates if work is with Microsoft SQLServer 2005.
        /// </summary>
        private bool is2005;
        /// <summary>
        /// Holds the project's dirty state from before loading; OnLoad restores it after loading
        /// options.
        /// </summary>
        private bool isDirtyBeforeLoad;
        private bool isEditedProject;
        /// <summary>
        /// State flags for loading the buttons bar, the object filter, focus return, project saving
        /// and pattern node selection.
        /// </summary>
        private bool isLoadButtonsBar;

        private bool isObjectFilterLoaded;

        private bool isReturnFocus;

        private bool isSaveProject;

        private bool isSelectPatternNode;

        /// <summary>
        /// Untyped tables used for grid filters, loaded and pending objects, and patterns.
        /// </summary>
        private readonly Hashtable gridFilters = new Hashtable();
        private readonly Hashtable objectsLoaded = new Hashtable();
        private readonly Hashtable objectsNeedLoaded = new Hashtable();
        private readonly Hashtable patterns = new Hashtable();

        /// <summary>
        /// A map from SqlObjClass to string; it starts out empty.
        /// </summary>
        private readonly Dictionary<SqlObjClass, string> SqlTypeToCheckedAsXml =
        new Dictionary<SqlObjClass, string>();

        /// <summary>
        /// Tracks whether the wizard is connected to a server.
        /// </summary>
        private bool m_connectedToServer;

        /// <summary>
        /// Starts at the database selection element, set in the constructor.
        /// </summary>
        private AccordionControlElement m_currentlySelectedElement;

        /// <summary>
        /// Keys are SqlObjClass values and values are booleans; ApplyCheckingObjects fills it and
        /// GetChecked reads it.
        /// </summary>
        private Hashtable m_objectsFilter = new Hashtable();

        /// <summary>
        /// Flags for loading database data and loading databases; when needLoadDbs is true,
        /// CountProcessedDatabases counts from the project file.
        /// </summary>
        private bool needLoadDbData;

        private bool needLoadDbs;

        private bool needReloadAfterEdit;

        /// <summary>
        ///     Thread progress bar form
        /// </summary>
        private ProgressBarForm progressBarFormForReloading;

        /// <summary>
        /// Set at the end of OnLoad once setup is complete.
        /// </summary>
        private bool wizardIsLoaded;

        #endregion

        #region Designer Controls

        /// <summary>
        /// Container of designer components, filled by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pbExclamation;
        private System.Windows.Forms.Label lblObjectFilterDescription;
        private SelsaRen.Script.UI.Controls.AxDefaults axDefaultsStructure;
        private SelsaRen.Script.UI.Controls.AxDefaults axDefaultsData;
        private SelsaRen.Script.UI.Controls.AxDefaults axDefaultsScriptFormatting;
        private SelsaRen.Script.UI.Controls.AxDefaults axDefaultsPackage;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveAs;
        private DevExpress.XtraBars.BarButtonItem btnSave1;
        private DevExpress.XtraBars.BarButtonItem btnSaveAs;
        private DevExpress.XtraBars.Navigation.NavigationFrame frameWizard;
        private DevExpress.XtraBars.Navigation.NavigationPage pageSelectDatabase;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblRecentSessions;
        private DevExpress.XtraEditors.SimpleButton btnConnect;
        private SelsaRen.Script.UI.Controls.AxProgress axProgress;
        private DevExpress.XtraEditors.LabelControl lblDatabases;
        private SelsaRen.Common.UI.Controls.SqlServerDatasourceEditor axConnectToDB;
        private DevExpress.XtraBars.Navigation.NavigationPage pageOptions;
        private DevExpress.XtraBars.Navigation.NavigationPage pagePackage;
        private DevExpress.XtraBars.Navigation.NavigationPage pageSchemaMapping;
        private DevExpress.XtraBars.Navigation.NavigationPage pageObjectFilter;
        private DevExpress.XtraBars.Navigation.NavigationPage pageAdditionalScripts;
        private SelsaRen.Script.UI.Controls.AxScriptProcessing axScriptProcessing;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.DropDownButton btnSave;
        private DevExpress.XtraBars.Navigation.AccordionControl navigationBar;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnSelectDbs;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnOptions;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnAdvancedTabs;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnPackage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnSchemaMapping;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnObjectFilter;
        private DevExpress.XtraBars.Navigation.AccordionControlElement btnAdditionalScripts;
        private SelsaRen.Script.UI.Controls.AxOwnersOptions axOwnersOptions;
        private SelsaRen.Script.UI.Controls.AxSelectDbs axSelectDbs;
        private SelsaRen.Script.UI.Controls.AxDbObjects axDbObjects1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraLayout.LayoutControl layoutControlBottom;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControlSelectDbs;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControl layoutControlObjectFilter;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControl layoutControlSchemaMapping;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControl layoutControlAdditionalScripts;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControl layoutControlPackage;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private SelsaRen.Script.UI.Controls.ProjectScriptFormattingOptions projectScriptFormattingOptions1;
        private SelsaRen.Script.UI.Controls.ProjectDataOptions projectDataOptions;
        private SelsaRen.Script.UI.Controls.ProjectStructureOptions projectStructureOptions;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.SimpleButton btnSaveAsMyDefaultsOptionsP;
        private DevExpress.XtraEditors.SimpleButton btnMyDefaultsOptionsp;
        private DevExpress.XtraEditors.SimpleButton btnSelsaRenDefaultsOptionsP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SelsaRen.Script.UI.Controls.Script.axTreeView tvObjects1;
        private SelsaRen.Script.UI.Controls.axInfoTip axInfoTipBitwiseSet1;
        private DevExpress.XtraEditors.TextEdit txtBitwiseSet;
        private DevExpress.XtraEditors.LabelControl lblBitwiseSet;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private SelsaRen.Script.UI.Controls.AxObjectsByPatterns axObjectsByPatterns1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.SimpleButton btnSaveAsMyDefaultsOptions;
        private DevExpress.XtraEditors.SimpleButton btnMyDefaultsOptions;
        private DevExpress.XtraEditors.SimpleButton btnSelsaRenDefaultsOptions;
        private DevExpress.XtraLayout.LayoutControlGroup buttonLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private SelsaRen.Script.UI.Controls.ProjectPackageOptions projectPackageOptions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;

        #endregion

        /// <summary>
        /// A flag that can be set from outside the form.
        /// </summary>
        public bool IsFirst { get; set; }

        /// <summary>
        ///     Constructor.
        /// </summary>
        public WizardLoad()
        {
            // Don't execute code in design mode as it contains 
            // initializations that are not compatible with VS designer.
            if (!DesignMode)
            {
                // Both projects are created only outside the designer, so in design mode these
                // readonly fields stay null.
                scriptProject = new ScriptProject();
                scriptProjectCopy = new ScriptProject();

                isDirtyBeforeLoad = scriptProject.IsDirty;

                // Turns on double buffering for the form's painting.
                SetStyle(ControlStyles.DoubleBuffer, true);

                // Must run before any control is touched below, because it creates all the
                // designer fields.
                InitializeComponent();

                // The static instance is set only after the controls exist.
                m_instance = this;

                // Mouse-wheel handling is hooked up for the controls inside the scrollable options
                // area.
                ScrollHelper xtraScrollableControlHelper = new ScrollHelper(xtraScrollableControl1);
                if (xtraScrollableControl1.Controls != null)
                {
                    xtraScrollableControlHelper.SubscribeToMouseWheel(xtraScrollableControl1.Controls);
                }
                // Form scaling follows the font.
                AutoScaleMode = AutoScaleMode.Font;

                // Controls are hidden before icons and handlers are set up.
                HideControls();

                // The shared 16-pixel image list is resized to the DPI-dependent small size before
                // the tree uses it.
                var icons = ImageHelper.Instance.ImageList16;
                icons.ImageSize = HighDpi.GetSizeSmall();

                tvObjects1.TreeView.SelectImageList = icons;

                tvObjects1.TreeView.SelectImageList = ImageHelper.Instance.ImageList16;

                this.btnSave1.ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE];
                this.btnSaveAs.ImageOptions.Image = ImageHelper.Instance[ImageHelper.Png16.SAVE_AS];

                pbExclamation.SizeMode = PictureBoxSizeMode.StretchImage;
                // The exclamation picture is stretched to its box and shows a small circle icon.
                pbExclamation.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Circle, SelsaRen.Common.UI.BackColorType.Light);
                // The server name starts as "(local)" before any project's connection info
                // replaces it.
                axConnectToDB.ServerName = "(local)";
                axConnectToDB.OptionsChanged += axConnectToDB_OptionsChanged;

                axSelectDbs.OptionsChanged += axSelectDbs_OptionsChanged;
                // All four defaults controls are bound to the same project instance, so applying
                // defaults changes the project the wizard edits.
                axDefaultsStructure.Project = axDefaultsData.Project = axDefaultsScriptFormatting.Project =
                                               axDefaultsPackage.Project = scriptProject;

                // Every defaults control shares one pre-save handler and one post-apply handler,
                // so all four behave the same way.
                axDefaultsStructure.PreSaveDefaultOptionsHandler += axDefaults_PreSaveDefaultOptionsHandler;
                axDefaultsData.PreSaveDefaultOptionsHandler += axDefaults_PreSaveDefaultOptionsHandler;
                axDefaultsPackage.PreSaveDefaultOptionsHandler += axDefaults_PreSaveDefaultOptionsHandler;
                axDefaultsScriptFormatting.PreSaveDefaultOptionsHandler += axDefaults_PreSaveDefaultOptionsHandler;

                axDefaultsStructure.PostApplyDefaultOptionsHandler += axDefaults_PostApplyDefaultOptionsHandler;
                axDefaultsData.PostApplyDefaultOptionsHandler += axDefaults_PostApplyDefaultOptionsHandler;
                axDefaultsPackage.PostApplyDefaultOptionsHandler += axDefaults_PostApplyDefaultOptionsHandler;
                axDefaultsScriptFormatting.PostApplyDefaultOptionsHandler += axDefaults_PostApplyDefaultOptionsHandler;

                // The wizard opens on the database selection page, and that element is also
                // recorded as currently selected.
                navigationBar.SelectedElement = m_currentlySelectedElement = btnSelectDbs;

                // The advanced tabs start in the expansion state that OnClosing saved last time.
                btnAdvancedTabs.Expanded = Commons.AdvancedOptionsExpanded;

                InitBB();
                SetIcons();

                // Default options for the database objects are loaded after the icons and buttons
                // are set up.
                DbObjectsLoadDefaultOptions();

                m_editProject = new ProjectOptions();

                // The bitwise-set tooltip text comes from the tooltip resources.
                axInfoTipBitwiseSet1.HeaderText = SelsaRen.Script.Properties.Tooltips.BitwiseSet;
                axInfoTipBitwiseSet1.Description = SelsaRen.Script.Properties.Tooltips.BitwiseSetDesc;
                // Changes to the pattern-based selection are reported through this handler.
                axObjectsByPatterns1.CheckedObjectsChanged += axObjectsByPatterns_CheckedObjectsChanged;
                tvObjects1.DisableEditableOption();

                // Azure authentication is offered in the connection editor.
                axConnectToDB.AzureAuthenticationEnabled = true;
            }
        }

        #region Delegates / Events / Event Handlers

        /// <summary>
        /// Raised to report the result of a connection check.
        /// </summary>
        public event ConnectionCheckedEventHandler ConnectionChecked;

        #endregion

        #region Properties

        /// <summary>
        /// Static access to the wizard kept in m_instance; the setter lets other code replace it.
        /// </summary>
        public static WizardLoad Instance
        {
            get { return m_instance; }
            set { m_instance = value; }
        }


        /// <summary>
        /// Exposes the connection editor so that other code can read or set connection details.
        /// </summary>
        public SqlServerDatasourceEditor ConnectToDB
        {
            get { return axConnectToDB; }
        }

        /// <summary>
        /// Returns the live filter table itself, so changes made through it change the wizard's
        /// filter.
        /// </summary>
        public Hashtable GetObjectsFilter
        {
            get { return m_objectsFilter; }
        }

        /// <summary>
        /// The session this wizard works with, settable from outside.
        /// </summary>
        public CurrentSession CurrentSession { get; set; }

        /// <summary>
        ///     Indicates if edited project flag when context menu is shown.
        /// </summary>
        public bool IsEditedProject
        {
            // Set by other code when the context menu is shown.
            get { return isEditedProject; }
            set { isEditedProject = value; }
        }

        /// <summary>
        ///     Indicates if Project was changed.
        /// </summary>
        public bool NeedReloadAfterEdit
        {
            // Read-only from outside; it can only be changed inside the class.
            get { return needReloadAfterEdit; }
        }

        public ScriptProject ScriptProject
        {
            // The project being edited, as opposed to the snapshot in scriptProjectCopy.
            get { return scriptProject; }
        }

        /// <summary>
        /// Exposes the database selection control.
        /// </summary>
        public AxSelectDbs SelectDbs
        {
            get { return axSelectDbs; }
        }

        /// <summary>
        ///     Number of processed databases.
        /// </summary>
        private int CountProcessedDatabases
        {
            get
            {
                // While databases still have to be loaded, the count comes from the databases
                // checked in the project file; otherwise it comes from the selection control.
                if (needLoadDbs)
                {
                    return scriptProject.CheckedDbsInFile.Count;
                }
                return axSelectDbs.CheckedDatabases.Count;
            }
        }
        #endregion
    }
}
