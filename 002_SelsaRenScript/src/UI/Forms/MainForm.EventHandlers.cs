/*
 * Holds the main ribbon form's handlers and helpers for its Structure, Data and File grid modes.
 * The idle handler re-derives mode flags from grid row counts and enables commands based on
 * whether a script project exists. Check-box edits in the grids flow into the StructureRow,
 * DataRow and FieldRow objects, cascading from an object to its fields. Other helpers count
 * checked or excluded objects across the checked databases, build structure filters, open and
 * connect projects, and launch activation, update and batch-save dialogs. Most state is shared
 * through the form's m_ fields and the singleton CoreProject.ScriptProject.Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace SelsaRen.Script.UI.Forms
{
    internal partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Runs each time the application goes idle, so it keeps command states, the caption, the
        /// status bar and the mode flags in step with the grids and the current project without
        /// explicit calls from other handlers.
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            if (this.m_visibleMode == Enums.GridMode.Structure)
            {
                // In Structure mode, m_objectMode means the structure grid has at least one row,
                // e.g. 0 rows gives false and 12 rows gives true.
                this.m_objectMode = this.GrdStructures.RowCount != 0;

                if (this.AxObjectFilter.Enabled != this.AxObjectFilter.Enabled)
                {
                    this.AxObjectFilter.RefreshGrid();
                    this.DoApplyStructureFilter();
                }

                this.AxObjectFilter.RefreshGrid();

                this.cmdObjectFilter.Enabled = true;
                this.cmdShowFilterRow.Enabled = true;
            }
            else if (this.m_visibleMode == Enums.GridMode.Data)
            {
                // In Data mode, both flags come from row counts: m_objectMode from the data grid
                // and m_fieldExists from the fields grid.
                this.m_objectMode = this.GrdData.RowCount != 0;
                this.m_fieldExists = this.GrdFields.RowCount != 0;

                this.cmdObjectFilter.Enabled = true;
                this.cmdShowFilterRow.Enabled = true;
                // Mirrors the fields panel's real visibility onto the toggle button, so the button
                // stays correct however the panel was shown or hidden.
                this.cmdFieldsWindow.Checked = this.AxData.FieldsPanel.Visible;
            }

            // The check mode is refreshed only once a project has loaded and no run is in
            // progress.
            if (!this.m_runMode && this.m_loadMode)
            {
                this.UpdateCheckMode();
            }

            this.cmdAbout.Enabled = true;
            this.cmdEdit.Enabled = this.cmdEdit.Enabled = CoreProject.ScriptProject.Instance.IsExists;
            this.cmdSave.Enabled = this.cmdSave.Enabled = CoreProject.ScriptProject.Instance.IsExists;
            this.cmdSaveAsProject.Enabled = CoreProject.ScriptProject.Instance.IsExists;
            // Action, result, refresh and wizard commands all depend on a project being open; the
            // View group then follows the Actions group's state.
            this.rgActions.Enabled = this.rgResults.Enabled = this.cmdRefresh.Enabled =
                this.cmdScriptWizard.Enabled = CoreProject.ScriptProject.Instance.IsExists;
            this.rgView.Enabled = this.rgActions.Enabled;
            SetCaption();
            UpdateStatusBar();
            UpdateControls();
        }

        /// <summary>
        /// Applies the filter for the given mode only when that mode's grid shows its auto-filter
        /// row and a model is loaded; for any other mode, such as File, grid stays null and nothing
        /// happens.
        /// </summary>
        private void ApplyFilterIfChecked(SelsaRen.Script.Enums.GridMode mode)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = null;
            switch (mode)
            {
                case SelsaRen.Script.Enums.GridMode.Structure:
                    grid = this.GrdStructures;
                    break;
                case SelsaRen.Script.Enums.GridMode.Data:
                    grid = this.GrdData;
                    break;
            }

            // bFlag is the auto-filter row visibility; with no grid it is false.
            bool bFlag = grid != null && grid.OptionsView.ShowAutoFilterRow;

            if (CoreProject.ScriptProject.Instance.Model != null && grid != null)
            {
                if (bFlag)
                {
                    if (mode == Enums.GridMode.Structure)
                    {
                        this.ApplyStructureFilter();
                    }
                    else if (mode == Enums.GridMode.Data)
                    {
                        this.ApplyDataFilter();
                    }
                }

            }
        }

        /// <summary>
        /// Brackets BuildFilterConditions between SetRowsMatched(true) and SetRowsMatched(false),
        /// so the build always runs with that setting switched on and it is switched off again
        /// afterwards.
        /// </summary>
        private void ApplyStructureFilterConditions()
        {
            this.SetRowsMatched(true);
            this.AxObjectFilter.ObjectTypes.BuildFilterConditions();
            this.SetRowsMatched(false);
        }

        /// <summary>
        /// Opens a fixed knowledge base page in the default handler when help is requested on the
        /// structure control.
        /// </summary>
        private void axStructure_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            System.Diagnostics.Process.Start("https://knowledgebase.example/script-table-contents/");
        }

        /// <summary>
        /// Brings the selection of the given rows to b: true selects rows not yet selected, false
        /// unselects rows that are selected. Group rows are skipped through IsDataRow, and rows
        /// already in the wanted state are left untouched.
        /// </summary>
        private void CheckAll(DevExpress.XtraGrid.Views.Grid.GridView grid, int[] rowHandles, bool b)
        {
            foreach (int i in rowHandles)
            {
                if (grid.IsDataRow(i))
                {
                    if (b && grid.IsRowSelected(i) == false)
                    {
                        grid.SelectRow(i);
                    }
                    else
                    {
                        if (b == false && grid.IsRowSelected(i) == true)
                        {
                            grid.UnselectRow(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Checked to state on every row of the fields grid, treating each row as a FieldRow.
        /// </summary>
        private void CheckFields(bool state)
        {
            foreach (int i in GridViewHelper.GetAllRows(this.GrdFields))
            {
                CoreProject.FieldRow fieldRow = (this.GrdFields.GetRow(i) as CoreProject.FieldRow);
                fieldRow.Checked = state;
            }
        }

        /// <summary>
        /// Sends one ping to a fixed IP address and reports true only on an IPStatus.Success reply;
        /// any exception, for example with no network stack, gives false.
        /// </summary>
        private bool CheckForInternetConnection()
        {
            try
            {
                System.Net.NetworkInformation.Ping localGoogleDns = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply replyStatus = localGoogleDns.Send("8.8.8.8");

                if (replyStatus.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the default value of the machine-wide mail clients registry key, with "none"
        /// returned when the value is absent. The result is true only when that name equals a fixed
        /// client name, ignoring case.
        /// </summary>
        private bool CheckMailClient()
        {
            string clientName = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Clients\\Mail",
                string.Empty, "none")?.ToString();
            if (String.Equals(clientName, "Microsoft Outlook", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Switches to the Data tab and mode, shows the Fields command and unchecks the Structure
        /// button, so the two mode buttons act as a pair.
        /// </summary>
        private void cmdData_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.tabModes.SelectedTabPage = tpData;
            this.m_visibleMode = Enums.GridMode.Data;
            this.cmdFields.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            this.cmdStructure.Checked = false;
        }

        /// <summary>
        /// Rebuilds the tooltip on each toggle so its text describes what the next click will do:
        /// hide the panel when it is checked, show it when it is not.
        /// </summary>
        private void cmdFieldsWindow_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            DevExpress.Utils.SuperToolTip toolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();

            if (this.cmdFieldsWindow.Checked)
            {
                toolTipItem.Text = "Hide the Columns filter panel in the Data view";
            }
            else
            {
                toolTipItem.Text = "Show the Columns filter panel in the Data view";
            }

            toolTip.Items.Add(toolTipItem);
            this.cmdFieldsWindow.SuperTip = toolTip;
        }

        private void cmdObjectFilter_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SetObjectFilterToolTip();
        }

        /// <summary>
        /// Refreshes the check mode first when a project is loaded, so its state is current before
        /// any save prompt.
        /// </summary>
        private void cmdOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.m_loadMode)
            {
                this.UpdateCheckMode();
            }

            // When the prompt option is off, opening goes ahead directly; otherwise it goes ahead
            // only if AskToSaveProject returns true.
            if (
                    !ApplicationOptions.Instance.PromptNewOpenProject ||
                    Instance.AskToSaveProject()
                )
            {
                // Both the waiting indicator and the load wizard are disposed when the block ends,
                // whatever OpenProject returns.
                using (new Common.SourceControl.UI.WaitingOperation(Instance))
                using (SelsaRen.Script.UI.Forms.WizardLoad load = new SelsaRen.Script.UI.Forms.WizardLoad())
                {
                    var result = load.OpenProject(Instance);

                    if (result == DialogResult.OK)
                    {
                        // DoEvents lets pending window messages run after the wizard closes and
                        // before the potentially long database load starts.
                        Application.DoEvents();
                        Instance.LoadDatabases(load.ScriptProject, load.IsEditedProject, true);
                    }
                }
            }
        }

        private void cmdShowFilterRow_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SetFilterRowTooltip();
        }

        /// <summary>
        /// Mirror of cmdData_ItemClick: shows the Structure tab, sets the mode, hides the Fields
        /// command and unchecks the Data button.
        /// </summary>
        private void cmdStructure_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.tabModes.SelectedTabPage = tpStructure;
            this.m_visibleMode = Enums.GridMode.Structure;
            this.cmdFields.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.cmdData.Checked = false;
        }

        /// <summary>
        /// Connects the given project's database and loads its model, then, on the lazy path,
        /// copies the project's state into the singleton project. Both exit paths return true.
        /// </summary>
        private bool Connect(CoreProject.ScriptProject project, bool refresh)
        {
            // In GUI mode all three grids are unbound first, so none keeps showing rows from the
            // previous model while loading runs.
            if (CoreProject.ScriptProject.IsGuiMode)
            {
                this.GrdFields.GridControl.DataSource = null;
                this.GrdData.GridControl.DataSource = null;
                this.GrdStructures.GridControl.DataSource = null;
            }

            // Any exception from Connect is caught and dropped, so the method carries on to the
            // model load either way.
            try
            {
                project.Database.Connect();
            }
            catch (Exception)
            {
            }

            // Without a refresh and with DbiIsLoad set, the model is loaded fully under a waiting
            // indicator and the method returns straight away, skipping the copy into the singleton
            // below.
            if (refresh == false && project.Model.DbiIsLoad)
            {
                using (new SelsaRen.Common.SourceControl.UI.WaitingOperation(this))
                {
                    project.Model.Load(refresh);
                }
                return true;
            }

            // Otherwise the model loads lazily for the project's database name, and the database
            // info, model, options and flags are copied onto ScriptProject.Instance.
            project.Model.LazyLoad(refresh, project.Database.DatabaseInfo.DatabaseName);

            SelsaRen.Script.CoreProject.ScriptProject.Instance.Database.DatabaseInfo.Clone(project.Database.DatabaseInfo);
            SelsaRen.Script.CoreProject.ScriptProject.Instance.Model = project.Model;
            SelsaRen.Script.CoreProject.ScriptProject.Instance.Options = project.Options;
            SelsaRen.Script.CoreProject.ScriptProject.Instance.IsDirty = project.IsDirty;
            SelsaRen.Script.CoreProject.ScriptProject.Instance.IsExists = project.IsExists;
            SelsaRen.Script.CoreProject.ScriptProject.Instance.IsNew = project.IsNew;

            // The file name is copied only when the singleton has none yet, so an existing name is
            // kept.
            if (!CoreProject.StrUtilsEx.HasLength(CoreProject.ScriptProject.Instance.FileName))
            {
                CoreProject.ScriptProject.Instance.FileName = project.FileName;
            }

            // Records that metadata still has to be loaded lazily after this connect.
            this.m_needLazyLoadMetadata = true;

            return true;
        }

        /// <summary>
        /// Opens a fixed contact web page through Help.ShowHelp.
        /// </summary>
        void ContactUs()
        {
            Help.ShowHelp(this, "http://www.vendor.example/comp_contact.aspx");
        }

        /// <summary>
        /// Counts data rows that hold a checked StructureRow; group rows and rows of any other type
        /// add nothing. For example, three data rows with two checked give 2.
        /// </summary>
        private int CountChecked(DevExpress.XtraGrid.Views.Grid.GridView grid)
        {
            int[] rows = GridViewHelper.GetAllRows(grid);
            int result = 0;
            foreach (int rowHandle in rows)
            {
                if (grid.IsDataRow(rowHandle))
                {
                    CoreProject.StructureRow s = grid.GetRow(rowHandle) as CoreProject.StructureRow;
                    if (s != null && s.Checked)
                    {
                        result++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the model for a view's row count once and caches it on the object; IsRowLoad stops
        /// later calls from querying again.
        /// </summary>
        private void CountRowsForView(SelsaRen.Script.CoreProject.DataRow obj)
        {
            if (obj.IsRowLoad == false)
            {
                obj.Rows = CoreProject.ScriptProject.Instance.Model.GetViewRowCount(obj.FullQualifiedName,
                    CoreProject.ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);
                obj.IsRowLoad = true;
            }
        }

        /// <summary>
        /// Shows an info message when the Professional edition is already licensed; in every other
        /// version or state it opens the activation dialog.
        /// </summary>
        private void DoActivate()
        {
            if ((ScriptCore.GetActivationManagerInstance().Version == Activation.ActivationVersion.Professional) &&
                (ScriptCore.GetActivationManagerInstance().State == Activation.ActivationState.Licensed))
            {
                Common.UI.Forms.MetroMessage.Info(this, "Professional edition of SelsaRen Script has already been activated");
            }
            else
            {
                Common.UI.Classes.ActivationUI.ShowActivation(
                    this, ScriptCore.GetActivationManagerInstance(), false);
            }
        }

        /// <summary>
        /// Rebuilds the structure filter from scratch: all column filters are cleared, match
        /// conditions are rebuilt, and then only rows whose Matched column is true are shown.
        /// </summary>
        private void DoApplyStructureFilter()
        {
            this.GrdStructures.ClearColumnsFilter();

            this.ApplyStructureFilterConditions();

            string filter = "[Matched] == true";
            // If the grid has no Matched column, the grid is left with no column filter at all
            // after the clear above.
            if (this.GrdStructures.Columns["Matched"] != null)
            {
                this.GrdStructures.Columns["Matched"].FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(filter);
            }

            this.UpdateStatusBar();
        }

        /// <summary>
        /// In any edition other than free, opens the batch-save dialog; the free edition gets an
        /// upgrade notice instead.
        /// </summary>
        private void DoSaveBatchFile()
        {
            if (ScriptCore.GetActivationManagerInstance().Version != Activation.ActivationVersion.EditionFree)
            {
                int checkedStructureCount = CoreProject.ScriptProject.Instance.Model.GetCheckedObjectsCountForStructure();
                int checkedDataCount = CoreProject.ScriptProject.Instance.Model.GetCheckedObjectsCountForData();

                // At least one object must be checked in either the structure or data lists; with
                // none, the user is told and nothing is saved.
                if (checkedStructureCount == 0 && checkedDataCount == 0)
                {
                    Common.UI.Forms.MetroMessage.Info(Instance, Properties.strings.InfoSaveAsAutomationScript);
                    return;
                }

                if (!CoreProject.ScriptProject.Instance.IsExists)
                {
                    Common.UI.Forms.MetroMessage.Info(this, "No opened projects to be saved");
                    return;
                }

                // A telemetry sensor carrying the project's output type is handed to the dialog's
                // export control before the dialog is shown, and the dialog is disposed when it
                // closes.
                using (SelsaRen.Script.UI.Forms.SaveProjectAsBatch batch = new SelsaRen.Script.UI.Forms.SaveProjectAsBatch())
                {
                    SelsaRen.Script.Core.Telemetry.Sensors.SaveAsBatchFeatureSensor featureSensor = new SelsaRen.Script.Core.Telemetry.Sensors.SaveAsBatchFeatureSensor("MainForm", "SaveAsAutomationScript", batch);
                    featureSensor.OutputType = CoreProject.ScriptProject.Instance.Options.OutputType;
                    batch.AxBatchExport.SaveAsBatchFeatureSensor = featureSensor;

                    batch.ShowDialog(this);
                }
            }
            else
            {
                EditionNoticeForm notice = new EditionNoticeForm();
                notice.NoticeContent("",
                    String.Format(SelsaRen.Script.Properties.GuiStrings.SaveAsBatchEditionInfo, "\n\r\n\r", "Professional edition ", "upgrade now", "\n\r\n\r"));
                // The notice is sized at a base of 520 by 160, scaled for the screen's DPI
                // setting.
                notice.Width = Common.UI.Classes.HighDpi.GetSizeDpiScaled(520);
                notice.Height = Common.UI.Classes.HighDpi.GetSizeDpiScaled(160);
                notice.ShowInTaskbar = false;
                notice.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handles a space-bar toggle in the fields grid: the project is marked dirty, and when
        /// TreatObjsScr is off the selected object's check follows its fields. For example, a
        /// CheckedFieldCount of 0 unchecks the object and 3 checks it.
        /// </summary>
        private void FieldsGridSpacePress(int rowHandle)
        {
            CoreProject.ScriptProject.Instance.IsDirty = true;
            CoreProject.DataRow obj = this.GetSelectedObject() as CoreProject.DataRow;

            if (obj != null && (!CoreProject.ScriptProject.Instance.Options.TreatObjsScr))
            {
                obj.Checked = (obj.CheckedFieldCount > 0 ? true : false);
            }
        }

        /// <summary>
        /// Binds the fields grid to a new ArrayList built from the given values, so the grid works
        /// on its own list rather than the source collection.
        /// </summary>
        private void FillFields(System.Collections.ICollection values)
        {
            this.GrdFields.GridControl.DataSource = new ArrayList(values);
        }

        /// <summary>
        /// Shows the fields of the selected data object, using the given view when supplied. With
        /// no DataRow selected, the fields grid is unbound and m_selectedObjectMode is cleared.
        /// </summary>
        private void FillFieldsForCurrentObject(DevExpress.XtraGrid.Views.Grid.GridView view = null)
        {
            CoreProject.DataRow obj = this.GetSelectedObject(view) as CoreProject.DataRow;

            if (obj != null)
            {
                this.FillFieldsForObject(obj);
            }
            else
            {
                this.m_selectedObjectMode = false;
                this.GrdFields.GridControl.DataSource = null;
            }
        }

        /// <summary>
        /// For views the row count is loaded on demand first, and the data grid is refreshed so the
        /// new count is drawn before the fields are bound.
        /// </summary>
        private void FillFieldsForObject(CoreProject.DataRow obj)
        {
            if (obj.Type == Common.Scripting.SqlObjClass.View)
            {
                this.CountRowsForView(obj);
                this.GrdData.GridControl.Refresh();
            }

            this.FillFields(obj.Fields.Values);
        }

        /// <summary>
        /// Returns the values of the model's CheckedDbs dictionary in its enumeration order.
        /// </summary>
        private string[] GetCheckedDatabases()
        {
            List<string> dbs = new List<string>();
            foreach (KeyValuePair<string, string> pair in
                    CoreProject.ScriptProject.Instance.Model.CheckedDbs)
            {
                dbs.Add(pair.Value);
            }

            return dbs.ToArray();
        }

        /// <summary>
        /// Sums the checked-object counts over every checked database, for structure or data as
        /// structureMode selects, honouring the TreatObjsScr option. Without a model the result is
        /// 0.
        /// </summary>
        public int GetCheckedObjectsCount(bool structureMode)
        {
            int result = 0;
            if (CoreProject.ScriptProject.Instance.Model == null)
            {
                return result;
            }

            foreach (string db in CoreProject.ScriptProject.Instance.Model.CheckedDbs.Values)
            {
                if (structureMode)
                {
                    result += CoreProject.ScriptProject.Instance.Model.GetCheckedObjectsCountForStructure(db,
                        CoreProject.ScriptProject.Instance.Options.TreatObjsScr);
                }
                else
                {
                    result += CoreProject.ScriptProject.Instance.Model.GetCheckedObjectsCountForData(db,
                        CoreProject.ScriptProject.Instance.Options.TreatObjsScr);
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the checked database names with ", " and no trailing separator, e.g. A, B and C
        /// give "A, B, C"; an empty list gives an empty string.
        /// </summary>
        private string GetDatabaseListAsString()
        {
            List<CoreProject.DBInfo> dbs = CoreProject.ScriptProject.Instance.Model.GetCheckedDbs();
            string result = String.Empty;

            for (int i = 0; i < dbs.Count; i++)
            {
                result += dbs[i].Name;
                if (i < dbs.Count - 1)
                {
                    result += ", ";
                }
            }
            return result;
        }

        /// <summary>
        /// Same summing pattern as GetCheckedObjectsCount, but for excluded objects.
        /// </summary>
        private int GetExcludedObjectsCount(bool structureMode)
        {
            int result = 0;
            foreach (string db in CoreProject.ScriptProject.Instance.Model.CheckedDbs.Values)
            {
                if (structureMode)
                {
                    result += CoreProject.ScriptProject.Instance.Model.GetExcludedObjectsCountForStructure(db);
                }
                else
                {
                    result += CoreProject.ScriptProject.Instance.Model.GetExcludedObjectsCountForData(db);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the single output file from the options when m_isSingleResult is set, otherwise
        /// every file name from m_resultArr in array order.
        /// </summary>
        private string[] GetResultFiles()
        {
            List<string> result = new List<string>();

            if (this.m_isSingleResult)
            {
                result.Add(CoreProject.ScriptProject.Instance.Options.OutputFile);
            }
            else
            {
                for (int i = 0; i < this.m_resultArr.Length; i++)
                {
                    result.Add(this.m_resultArr[i].FileName);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Collects the distinct object type names of the displayed structure rows. The list is
        /// re-sorted after each row, so the returned array is in sorted order.
        /// </summary>
        private string[] GetTypes()
        {
            List<string> list = new List<string>();

            foreach (CoreProject.StructureRow current in System.Linq.Enumerable.ToList<CoreProject.StructureRow>(CoreProject.ScriptProject.Instance.Model.DisplayStructureRow))
            {
                string typename = current.ObjectTypeName;
                if (!list.Contains(typename))
                {
                    list.Add(typename);
                }

                list.Sort();
            }
            return list.ToArray();
        }

        /// <summary>
        /// Closes the main form whenever the update check returns true.
        /// </summary>
        private void GetUpdates()
        {
            if (SelsaRen.Updater.ProductUpdater.CheckForUpdates(this, ScriptCore.GetActivationManagerInstance()))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Edits to the Max or Alias columns mark the project dirty. Setting the data check box
        /// cascades the new value to every field of that object, and the fields grid re-reads its
        /// source to show it.
        /// </summary>
        private void gexDataView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.Column.Name == "colMax" || e.Column.Name == "colAlias")
            {
                CoreProject.ScriptProject.Instance.IsDirty = true;
            }

            if (e.Column.Name == "colDataChecked")
            {
                SelsaRen.Script.CoreProject.DataRow dataRow =
                    gridView.GetRow(e.RowHandle) as SelsaRen.Script.CoreProject.DataRow;
                dataRow.Checked = (bool)e.Value;
                foreach (SelsaRen.Script.CoreProject.FieldRow field in dataRow.Fields.Values)
                {
                    field.Checked = dataRow.Checked;
                }
                this.GrdFields.GridControl.RefreshDataSource();
            }
        }

        /// <summary>
        /// Runs the same check cascade while the value is still changing, so fields, the data grid
        /// and the status bar update as soon as the box is clicked rather than when the edit is
        /// committed.
        /// </summary>
        private void gexDataView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.Column.Name == "colDataChecked")
            {
                SelsaRen.Script.CoreProject.DataRow dataRow =
                    gridView.GetRow(e.RowHandle) as SelsaRen.Script.CoreProject.DataRow;
                dataRow.Checked = (bool)e.Value;
                gridView.RefreshData();

                foreach (SelsaRen.Script.CoreProject.FieldRow field in dataRow.Fields.Values)
                {
                    field.Checked = dataRow.Checked;
                }
                this.GrdFields.GridControl.RefreshDataSource();
                this.UpdateStatusBar();
            }
        }

        /// <summary>
        /// A double click inside a row opens the DDL view, except while a Max or Alias edit has set
        /// m_isEditDataGrid.
        /// </summary>
        private void gexDataView_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.Utils.DXMouseEventArgs eArgs = e as DevExpress.Utils.DXMouseEventArgs;

            if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(eArgs.Location).InRow)
            {
                if (!m_isEditDataGrid)
                {
                    ExecuteController(this.cmdViewDDl.Name);
                }
            }
        }

        /// <summary>
        /// Focus changes reuse the selection logic, which refills the fields grid.
        /// </summary>
        void gexDataView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.grdDataSelectionChangedFunc();
        }

        private void gexDataView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Editor rules for the data grid, matched on parts of the column name: Max or Alias
        /// columns set the edit flag read by the double-click handler, while Identity, Triggers and
        /// Fields columns cannot be edited at all.
        /// </summary>
        private void gexDataView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn col = this.GrdData.FocusedColumn;

            if (col.Name.Contains("Max") ||
                col.Name.Contains("Alias"))
            {
                m_isEditDataGrid = true;
            }

            if (col.Name.Contains("Identity") ||
                col.Name.Contains("Triggers") ||
                col.Name.Contains("Fields"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rejects a row whose non-empty alias equals another displayed row's alias, ignoring case
        /// under the current culture; for example, "Orders" clashes with "ORDERS". The row itself
        /// is skipped by reference, and the first clash shows a warning and stops the search.
        /// </summary>
        private void gexDataView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            SelsaRen.Script.CoreProject.DataRow dataRow = e.Row as SelsaRen.Script.CoreProject.DataRow;
            string alias = dataRow.Alias;

            if (dataRow != null && alias.Length > 0)
            {
                foreach (SelsaRen.Script.CoreProject.DataRow otherRow in
                          CoreProject.ScriptProject.Instance.Model.DisplayDataRow)
                {
                    if (!ReferenceEquals(dataRow, otherRow) &&
                            string.Compare(alias, otherRow.Alias, true,
                                                    CultureInfo.CurrentCulture) == 0)
                    {
                        string msg = string.Format(CultureInfo.CurrentCulture, "'{0}' alias already exists", otherRow.Alias);
                        Common.UI.Forms.MetroMessage.Warning(this, msg, MessageBoxButtons.OK);
                        // ErrorText is cleared because the warning box above has already told the
                        // user.
                        e.ErrorText = string.Empty;
                        e.Valid = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a field's check box straight into its FieldRow, then redraws the focused data row
        /// so its field-based values update, refreshes this view and closes the editor so the
        /// change applies at once.
        /// </summary>
        private void gexFieldsView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Column.Name == "colChecked")
            {
                SelsaRen.Script.CoreProject.FieldRow field =
                    gridView.GetRow(e.RowHandle) as SelsaRen.Script.CoreProject.FieldRow;
                field.Checked = (bool)e.Value;
            }

            if (this.GrdData.IsDataRow(this.GrdData.FocusedRowHandle))
            {
                this.GrdData.RefreshRow(this.GrdData.FocusedRowHandle);
            }

            gridView.RefreshData();
            gridView.CloseEditor();
        }

        /// <summary>
        /// Draws the object-type image in group rows of the type column. groupLevelsCount is the
        /// last grouped index, so with two grouped columns it is 1 and levels 0 and 1 map to
        /// GroupedColumns[0] and [1]; deeper rows get no column.
        /// </summary>
        private void gexStructuresView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Columns.GridColumn column = null;

            int groupLevelsCount = gridView.GroupedColumns.Count - 1;
            int groupLevel = gridView.GetRowLevel(e.RowHandle);

            if ((groupLevel <= groupLevelsCount) && (groupLevel >= 0))
            {
                column = gridView.GroupedColumns[groupLevel];
            }

            if (gridView.IsGroupRow(e.RowHandle) && (column.Name == "colType"))
            {
                Image image = ObjectTypeImageHelper.GetImageByString(gridView.GetGroupRowValue(e.RowHandle).ToString());
                GridViewHelper.SetImageInCell(e.Cell as DevExpress.XtraGrid.Views.Base.GridCell, image, true);
            }
        }

        /// <summary>
        /// A double click inside a structure row always opens the DDL view; there is no edit flag
        /// here, unlike the data grid.
        /// </summary>
        private void gexStructuresView_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.Utils.DXMouseEventArgs eArgs = e as DevExpress.Utils.DXMouseEventArgs;

            if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(eArgs.Location).InRow)
            {
                ExecuteController(this.cmdViewDDl.Name);
            }
        }

        /// <summary>
        /// The auto-filter row is skipped, since it holds filter input rather than a StructureRow.
        /// </summary>
        private void gexStructureView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                return;
            }

            if (e.Column.Name == "colChecked")
            {
                SelsaRen.Script.CoreProject.StructureRow structure =
                    gridView.GetRow(e.RowHandle) as SelsaRen.Script.CoreProject.StructureRow;
                // After storing the check, the row and its parent group row are redrawn so
                // group-level display follows the change.
                structure.Checked = (bool)e.Value;
                gridView.RefreshRow(e.RowHandle);

                try
                {
                    int parentRowHandle = gridView.GetParentRowHandle(e.RowHandle);
                    gridView.RefreshRow(parentRowHandle);
                }
                finally
                {
                    this.UpdateStatusBar();
                }
            }
        }

        void GrdDataHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            System.Diagnostics.Process.Start("https://knowledgebase.example/script-table-contents/");
        }

        /// <summary>
        /// Acts only in Data mode: m_selectedMode is set when more than one row is selected, e.g. 3
        /// rows give true and 1 gives false, and the fields grid is refilled for the current
        /// object.
        /// </summary>
        void grdDataSelectionChangedFunc()
        {
            int rowsSelected = this.GrdData.SelectedRowsCount;

            if (this.m_visibleMode == Enums.GridMode.Data)
            {
                this.m_selectedMode = rowsSelected > 1 ? true : false;
                this.FillFieldsForCurrentObject();
            }
        }

        void GrdFieldsHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            System.Diagnostics.Process.Start("https://knowledgebase.example/script-table-contents/");
        }
        /// <summary>
        /// In File mode with a single selection, m_selectedObjectMode is true only when the
        /// selected object is a FileRow.
        /// </summary>
        private void grdFiles_SelectionChanged(object sender, EventArgs e)
        {
            if (this.m_visibleMode == Enums.GridMode.File
                && !this.m_selectedMode)
            {
                var currentObject = this.GetSelectedObject();

                if (currentObject is CoreProject.FileRow)
                {
                    this.m_selectedObjectMode = true;
                }
                else
                {
                    this.m_selectedObjectMode = false;
                }
            }
        }

        void GrdStructuresHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            System.Diagnostics.Process.Start("https://knowledgebase.example/script-table-contents/");
        }

        private void grid_DataSourceChanged(object sender, EventArgs e)
        {
            // The sender must be a GridControl whose main view is a GridView.
            DevExpress.XtraGrid.Views.Grid.GridView view =
                (sender as DevExpress.XtraGrid.GridControl).MainView as DevExpress.XtraGrid.Views.Grid.GridView;

            //Expands all nodes when selected only one database
            if (CoreProject.ScriptProject.Instance.Model.CheckedDbs.Count == 1)
            {
                view.ExpandAllGroups();
            }
        }

        private void grid_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            //Suppress error message about invalid operations.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Applies the filter for whichever mode is currently visible.
        /// </summary>
        private void GridOnApplyFilterIfChecked()
        {
            this.ApplyFilterIfChecked(this.m_visibleMode);
        }

    }
}
