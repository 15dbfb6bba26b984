/*
 * Builds the application's main ribbon window as a single lazily created instance. It wires each
 * ribbon command either to a controller, looked up by the command's Name, or to direct calls on
 * the structure or data grid, depending on which grid mode is visible. It also exposes run flags,
 * result information and the selected grid rows to other code. The constructor stores the instance
 * before any designer or layout code runs, then attaches every handler, and calls UpdateUI only at
 * the end. AskToSaveProject proposes a default file name for new projects before prompting to
 * save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using SelsaRen.Common.Scripting.GUIMessage;
using SelsaRen.Common.Shared;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.UI.Forms.Help;
using SelsaRen.Common.UI.Forms.KeyboardShortcuts;
using SelsaRen.Partner.Licensing;
using SelsaRen.Activation;
using SelsaRen.Partner.Licensing.Common.Wizard;
using SelsaRen.Partner.Licensing.Logic;
using SelsaRen.Partner.Licensing.Models;
using SelsaRen.Script.Controllers;
using SelsaRen.Script.Controllers.Grid;
using SelsaRen.Script.Controllers.Options;
using SelsaRen.Script.Controllers.Toolbar;
using SelsaRen.Script.Controllers.Toolbar.Help;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Forms;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Color = System.Drawing.Color;
using CompareResult = DevExpress.XtraGrid.CompareResult;
using Control = System.Windows.Forms.Control;
using FormBorderStyle = System.Windows.Forms.FormBorderStyle;
using FormWindowState = System.Windows.Forms.FormWindowState;
using HorzAlignment = DevExpress.Utils.HorzAlignment;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.Forms.MessageBox;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using RadioButton = System.Windows.Forms.RadioButton;
using ListBox = System.Windows.Forms.ListBox;
using ListViewItem = System.Windows.Forms.ListViewItem;
using ProcessState = SelsaRen.Script.Enums.ProcessState;
using TabPage = System.Windows.Forms.TabPage;
using Timer = System.Windows.Forms.Timer;
using DialogResult = System.Windows.Forms.DialogResult;
using CheckButton = DevExpress.XtraBars.BarCheckItem;
using CheckedChangedEventArgs = DevExpress.XtraEditors.Controls.CheckedChangedEventArgs;
using System.IO;
using System.Management;
using SelsaRen.Common.SourceControl.UI.Components.ConnectDialog;
using SelsaRen.Script.DDL.Scripting;

namespace SelsaRen.Script.UI.Forms
{
    partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Maps a command key to its controller; ExecuteController looks entries up by the ribbon
        /// item's Name, and a value that is not an IController is treated as no controller.
        /// </summary>
        private readonly Hashtable m_controllers = new Hashtable();
        private readonly WinInteraction m_interaction = new WinInteraction();
        private readonly Hashtable m_panelsState = new Hashtable();
        private ArrayList m_dbsForLoad = new ArrayList();
        private bool m_firstStart = true;
        private bool m_isDataGridDirty = true;
        /// <summary>
        /// Starts true and selects between the single-file and separate-result paths in OutputDir,
        /// ResultFilesCount and ProcessResult.
        /// </summary>
        private bool m_isSingleResult = true;

        private bool m_isStructureGridDirty = true;
        private ScriptingMode m_mode = ScriptingMode.NONE;
        private string m_projectFile = string.Empty;
        private string m_result = string.Empty;
        private bool m_selectedObjectMode = true;
        /// <summary>
        /// Backing list for CheckedNodesTemp; the setter replaces the list reference rather than
        /// copying its items.
        /// </summary>
        private List<CheckState> m_checkedNodesTemp = new List<CheckState>();



    #region singleton
    /// <summary>
    /// Private, so the Instance getter is the only way to create the form shown here.
    /// </summary>
    private MainForm()
        {
            // Assigned before InitializeComponent so that setup code reading Instance gets this
            // object; otherwise Instance would still see null and construct a second form
            // recursively.
            s_instance = this;

            InitializeComponent();
            InitializeLayout();
            Win32SubclasserException.Allow = false;
            ribbonMain.Manager.ShowScreenTipsInMenus = true;
            ribbonMain.Manager.ToolTipAnchor = ToolTipAnchor.Cursor;

            // create common controllers
            cmdNew.ItemClick += delegate { ExecuteController(cmdNew.Name); };
            // These handlers pass the item's own Name as the key, so a controller must be
            // registered under exactly that name or the click does nothing.
            cmdEdit.ItemClick += delegate { ExecuteController(cmdEdit.Name); };
            cmdSave.ItemClick += delegate { ExecuteController(cmdSave.Name); };
            cmdSaveAsProject.ItemClick += delegate { ExecuteController(cmdSaveAsProject.Name); };
            cmdScriptWizard.ItemClick += delegate { ExecuteController(cmdScriptWizard.Name); };
            cmdGroupByDatabase.ItemClick += delegate { ExecuteController(cmdGroupByDatabase.Name); };
            cmdGroupByType.ItemClick += delegate { ExecuteController(cmdGroupByType.Name); };
            // Selects all rows only in the grid matching the visible mode; in any other mode the
            // click is ignored.
            cmdSelectAllRb.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Data)
                {
                    GrdData.SelectAll();
                }
                else if (Instance.VisibleMode == GridMode.Struct)
                {
                    GrdStructures.SelectAll();
                }
            };
            cmdAutoSizeColumns.ItemClick += delegate
            {
                // Unchecking before running the controller keeps this bar item from staying
                // toggled, so it behaves like a push button.
                cmdAutoSizeColumns.Checked = false;
                ExecuteController(cmdAutoSizeColumns.Name);
            };
            cmdProjectDefaults.ItemClick += delegate { ExecuteController(cmdProjectDefaults.Name); };
            cmdExPropEditor.ItemClick += delegate { ExecuteController(cmdExPropEditor.Name); };
            cmdApplicationOptions.ItemClick += delegate { ExecuteController(cmdApplicationOptions.Name); };
            cmdExpandGroups.ItemClick += delegate { ExecuteController(cmdExpandGroups.Name); };
            cmdCollapseGroups.ItemClick += delegate { ExecuteController(cmdCollapseGroups.Name); };
            // The columns panel is toggled directly on the data control rather than through a
            // controller.
            cmdFieldsWindow.ItemClick += delegate { AxData.ChangeFiledsPanelVisibility(); };
            cmdObjectFilter.ItemClick += delegate { ExecuteController(cmdObjectFilter.Name); };
            cmdShowFilterRow.ItemClick += delegate
            {
                // The filter row controller runs only when a grid is visible; in other modes the
                // click has no effect.
                if (m_visibleMode == GridMode.Data || m_visibleMode == GridMode.Struct)
                    ExecuteController(cmdShowFilterRow.Name);
            };
            cmdMultiColumnSort.ItemClick += delegate
            {
                // Reset for the same reason as the auto-size button, so the item never remains
                // pressed.
                cmdMultiColumnSort.Checked = false;
                ExecuteController(cmdMultiColumnSort.Name);
            };
            cmdResHelp.ItemClick += delegate { ShowHelpTopic(); };
            cmdSupportCenter.ItemClick += delegate { SupportCenter(); };
            cmdProductPage.ItemClick += delegate { ProductPage(); };
            cmdAbout.ItemClick += delegate { ShowAbout(); };
            cmdContactUs.ItemClick += delegate { ContactUs(); };
            cmdActivate.ItemClick += delegate { DoActivate(); };
            cmdGetUpdates.ItemClick += delegate { GetUpdates(); };
            cmdSaveBatch.ItemClick += delegate { DoSaveBatchFile(); };

            cmdFitToScreen.ItemClick += delegate
            {
                // Turns on automatic column width for the visible grid; the fields grid is changed
                // only if it is currently shown.
                if (Instance.VisibleMode == GridMode.Data)
                {
                    GrdData.OptionsView.ColumnAutoWidth = true;
                    if (GrdFields.IsVisible == true)
                        GrdFields.OptionsView.ColumnAutoWidth = true;
                }
                else if (Instance.VisibleMode == GridMode.Struct)
                {
                    GrdStructures.OptionsView.ColumnAutoWidth = true;
                }
            };

            cmdCheck.ItemClick += delegate
            {
                // Works only in data mode; both the fields and data grids are refreshed after
                // CheckFields so their drawn check marks match the new state.
                if (Instance.VisibleMode == GridMode.Data)
                {
                    CheckFields(true);
                    GrdFields.GridControl.RefreshDataSource();
                    GrdData.GridControl.RefreshDataSource();
                }
            };
            cmdUncheck.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Data)
                {
                    CheckFields(false);
                    GrdFields.GridControl.RefreshDataSource();
                    GrdData.GridControl.RefreshDataSource();
                }
            };

            bbiCheckSelectedColumns.ItemClick += delegate
            {
                // Checks the rows selected in the fields grid, and only in data mode.
                if (Instance.VisibleMode == GridMode.Data) axData.CheckSelected(axData.FieldsGrid);
            };

            bbiUncheckSelectedColumns.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Data) axData.UncheckSelected(axData.FieldsGrid);
            };
            bbiCheckAll.ItemClick += delegate
            {
                // Check and uncheck commands dispatch to the structure or data control by visible
                // mode; with no grid visible they do nothing.
                if (Instance.VisibleMode == GridMode.Struct)
                {
                	axStructure.CheckAllStruct();
                }
                else if (Instance.VisibleMode == GridMode.Data)
                {
                    axData.CheckAllData();
                }
            };

            bbiUncheckAll.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Struct)
                {
                	axStructure.UncheckAllStruct();
                }
                else if (Instance.VisibleMode == GridMode.Data)
                {
                    axData.UncheckAllData();
                }

            };

            bbiCheckSelected.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Struct)
                {
                    axStructure.CheckSelectedStruct();
                }
                else if (Instance.VisibleMode == GridMode.Data)
                {
                    axData.CheckSelectedData();
                }
            };

            bbiUncheckSelected.ItemClick += delegate
            {
                if (Instance.VisibleMode == GridMode.Struct)
                {
                    axStructure.UncheckSelectedStruct();
                }
                else if (Instance.VisibleMode == GridMode.Data)
                {
                    axData.UncheckSelectedData();
                }
            };


            // Scaling follows screen DPI rather than font size.
            AutoScaleMode = AutoScaleMode.Dpi;

            // The form stays hidden while the remaining setup runs.
            Visible = false;

            SetColumnsFilters();
            SetIcons();
            SetResourcesTab();

            // set grid event handlers
            GrdStructures.InvalidRowException += grid_InvalidRowException;
            // All three grids share one invalid-row handler and the same SQL object image list, so
            // type icons look the same in every view.
            GrdData.InvalidRowException += grid_InvalidRowException;
            GrdFields.InvalidRowException += grid_InvalidRowException;
            GrdStructures.Images = ObjectTypeImageHelper.SqlObjectsImageList;
            GrdData.Images = ObjectTypeImageHelper.SqlObjectsImageList;
            GrdFields.Images = ObjectTypeImageHelper.SqlObjectsImageList;

            // structure grid
            GrdStructures.GridControl.DataSourceChanged += grid_DataSourceChanged;
            // Structure grid handlers cover custom drawing, check edits, help and double-click;
            // DataSourceChanged is shared with the data grid.
            GrdStructures.CustomDrawCell += gexStructuresView_CustomDrawCell;
            GrdStructures.CellValueChanging += gexStructureView_CellValueChanging;
            GrdStructures.GridControl.HelpRequested += GrdStructuresHelpRequested;
            GrdStructures.DoubleClick += gexStructuresView_DoubleClick;

            // data grid
            GrdData.GridControl.DataSourceChanged += grid_DataSourceChanged;
            // The data grid has the most hooks: value changes, focus changes, editor gating, row
            // validation, help and double-click.
            GrdData.CellValueChanged += gexDataView_CellValueChanged;
            GrdData.CellValueChanging += gexDataView_CellValueChanging;
            GrdData.FocusedRowChanged += gexDataView_FocusedRowChanged;
            GrdData.ShowingEditor += gexDataView_ShowingEditor;
            GrdData.ValidateRow += gexDataView_ValidateRow;
            GrdData.GridControl.HelpRequested += GrdDataHelpRequested;
            GrdData.DoubleClick += gexDataView_DoubleClick;

            // field grid
            GrdFields.GridControl.HelpRequested += GrdFieldsHelpRequested;
            GrdFields.CellValueChanging += gexFieldsView_CellValueChanging;

            // Runs after all handlers are attached, so the initial UI state is computed with
            // everything wired.
            UpdateUI();

            cmdFields.Visibility = BarItemVisibility.Never;
            // The fields command is hidden and the structure view is marked as the starting view.
            cmdStructure.Checked = true;

            ribbonMain.ShowCustomizationMenu += RibbonControl_ShowCustomizationMenu;
        }

        public static MainForm Instance
        {
            get
            {
                // Created on first access; the font is applied after the constructor returns, so
                // constructor code still sees the designer font.
                if (s_instance == null)
                {
                    s_instance = new MainForm();
                    s_instance.Font = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
                }

                return s_instance;
            }
        }
        #endregion

        #region properties
        public List<CheckState> CheckedNodesTemp
        {
            // Lets other code swap in a whole list of node check states.
            set => m_checkedNodesTemp = value;
            get => m_checkedNodesTemp;
        }

        #region internal
        internal AxData AxData
        {
            // The internal grid properties below return the views owned by the data and structure
            // controls, so callers always get the current grid instance.
            get => axData;
        }

        internal AxObjectFilter AxObjectFilter
        {
            get => axStructure.ObjectFilterControl;
        }

        internal AxStructure AxStructure
        {
            get => axStructure;
        }

        internal bool CheckedDbsMode
        {
            get => m_checkedDbsMode;
        }

        internal bool ControllerExec
        {
            set => m_controllerExec = value;
        }

        internal bool FieldExists
        {
            get => m_fieldExists;
        }

        internal GridView GrdData
        {
            get => axData.DataGrid;
        }

        internal GridView GrdFields
        {
            get => axData.FieldsGrid;
        }

        internal GridView GrdStructures
        {
            get => axStructure.StructureGrid;
        }

        internal bool IsProcessOk
        {
            // Flags below are plain accessors; some are write-only here, such as ControllerExec,
            // IsVerbose, Result and ResultArr.
            get => m_isProcessOk;
            set => m_isProcessOk = value;
        }

        internal bool IsSingleResult
        {
            get => m_isSingleResult;
            set => m_isSingleResult = value;
        }

        internal bool IsVerbose
        {
            set => m_isVerbose = value;
        }

        internal bool LazyLoadMode
        {
            get => m_lazyLoadMode;
            set => m_lazyLoadMode = value;
        }

        internal bool LoadMode
        {
            get => m_loadMode;
            set => m_loadMode = value;
        }

        internal bool NeedCancelLazyLoad
        {
            get => m_needCancelLazyLoad;
            set => m_needCancelLazyLoad = value;
        }

        internal bool NeedUpdateAfterLazyLoad
        {
            get => m_needUpdateAfterLazyLoad;
            set => m_needUpdateAfterLazyLoad = value;
        }

        internal bool ObjectMode
        {
            get => m_objectMode;
        }

        internal string OutputDir
        {
            get
            {
                // In single-result mode the folder comes from the output file path, e.g.
                // OutputFile "C:\out\all.sql" gives "C:\out"; otherwise OutputDirectory is used as
                // is.
                if (m_isSingleResult) return Path.GetDirectoryName(ScriptProject.Instance.Options.OutputFile);
                return ScriptProject.Instance.Options.OutputDirectory;
            }
        }

        internal ProgressBarForm ProgressBarFormForScript
        {
            get => m_progressBarFormForScript;
            set => m_progressBarFormForScript = value;
        }

        internal string Result
        {
            set => m_result = value;
        }

        internal SeparateResult[] ResultArr
        {
            set => m_resultArr = value;
        }

        internal int ResultFilesCount
        {
            get
            {
                // A single result always counts as one file; in separate mode the count is the
                // length of the array set through ResultArr, which must be assigned first.
                if (m_isSingleResult)
                    return 1;
                return m_resultArr.Length;
            }
        }

        internal bool RunMode
        {
            get => m_runMode;
            set => m_runMode = value;
        }

        internal bool SelectedMode
        {
            get => m_selectedMode;
        }

        internal bool SelectedObjectMode
        {
            get => m_selectedObjectMode;
        }

        internal GridMode VisibleMode
        {
            get => m_visibleMode;
        }
        #endregion

        #region public
        public ProcessState State
        {
            // Current processing state shared with other parts of the form.
            get => m_state;
            set => this.m_state = value;
        }

        public System.ComponentModel.ComponentCollection ComponentCollection
        {
            // Exposes the designer's component container so other code can enumerate its
            // components.
            get => components.Components;
        }

        /// <summary>
        /// Returns a string array of files stored in the ApplicationOptions singleton
        /// </summary>
        public string[] RecentFilesAsArray
        {
            get
            {
                // Copies the paths in their stored order; an empty recent list yields an empty
                // array.
                string[] projects = new string[ApplicationOptions.Instance.RecentFiles.Count];
                for (int i = 0; i < ApplicationOptions.Instance.RecentFiles.Count; i++)
                {
                    projects[i] = ApplicationOptions.Instance.RecentFiles[i].FilePath;
                }

                return projects;
            }
        }
        #endregion

        #region private
        private bool NeedShowFileList
        {
            get
            {
                // True only for the four output types that produce files to list.
                OutputType type = ScriptProject.Instance.Options.OutputType;
                if (type == OutputType.IndividualFiles ||
                    type == OutputType.SingleFile ||
                    type == OutputType.OneFilePerDb ||
                    type == OutputType.VBScript)
                    return true;
                return false;
            }
        }

        private bool NeedShowResults
        {
            get
            {
                OutputType type = ScriptProject.Instance.Options.OutputType;
                // Results are shown only when output is individual files or VBScript and the
                // project option to open in the editor is set.
                return (type == OutputType.IndividualFiles || type == OutputType.VBScript) &&
                       ScriptProject.Instance.Options.IsOpenInEditor;
            }
        }
        #endregion
        #endregion

        #region public
        public static bool ContainsWhiteSpaces(string s)
        {
            // Scans character by character, e.g. "a b" returns true at index 1; an empty string
            // returns false and a null string throws.
            for (int i = 0; i < s.Length; i++)
            {
                if (Char.IsWhiteSpace(s[i])) return true;
            }
            return false;
        }

        public bool AskToSaveProject()
        {
            // Outside LoadMode nothing is prompted and the method reports success.
            if (LoadMode)
            {
                // New projects get a proposed file name before the prompt, derived from the script
                // source type.
                if(ScriptProject.Instance.IsNew)
                {
                    if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.Database)
                    {
                        // With more than one checked database the server name is used, otherwise
                        // the single database name; both pass through Commons.EncodeFileName.
                        if(ScriptProject.Instance.CheckedDbs.Count > 1)
                        {
                            ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.ServerName);                            
                        }
                        else
                        {
                            ScriptProject.Instance.FileName = Commons.EncodeFileName(ScriptProject.Instance.Database.DatabaseInfo.DatabaseName);                              
                        }
                    }
                    else if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.IndividualScripts)
                    {
                        ScriptProject.Instance.FileName = "individual_scripts";
                    }
                    else if (ScriptProject.Instance.Options.SourceType == ScriptSourceType.ScriptsFolder)
                    {
                        string filename = "scripts_folder";
                        try
                        {
                            // Uses the last folder segment, e.g. "C:\scripts\proc\" trims to
                            // "C:\scripts\proc" and yields "proc"; with no backslash past the
                            // first character the whole trimmed string is used.
                            string s = ScriptProject.Instance.Options.ScriptsFolder.TrimEnd('\\');
                            int idx = s.LastIndexOf("\\");
                            if (idx > 0)
                            {
                                filename = s.Substring(idx + 1);
                            }
                            else
                            {
                                filename = s;
                            }
                        }
                        catch
                        {
                        }

                        // Any exception while reading the folder leaves the fixed default name in
                        // place.
                        ScriptProject.Instance.FileName = Commons.EncodeFileName(filename);
                    }
                }

                // Yes saves (Save As for new projects, aborting with false if that returns false)
                // and records the file in recent files; Cancel returns false; No continues with
                // true.
                DialogResult result = ScriptProject.Instance.PromptSaveChanges();
                if (result == DialogResult.Yes)
                {
                    if (ScriptProject.Instance != null)
                    {
                        if (ScriptProject.Instance.IsNew)
                        {
                            if (!ScriptProject.Instance.SaveProjectAs()) return false;
                        }
                        else
                            ScriptProject.Instance.Save(ScriptProject.Instance.FileName);

                        AddFileToRecent(ScriptProject.Instance.FileName);
                    }
                }
                else if (result == DialogResult.Cancel)
                    return false;
            }

            return true;
        }

        public bool ExecuteController(string key)
        {
            bool executed = false;
            IController controller;
            // Keys starting with the recent-project prefix build a FileRecentController from the
            // ribbon control's RecentFile tag; the controller variable stays null, so the method
            // returns false for these keys.
            if (key.StartsWith(FILE_RECENT_PROJECT))
            {
                controller = null;
                new FileRecentController(key, (RecentFile) ribbonMain.Controls[key].Tag);
            }
            else
            {
                controller = m_controllers[key] as IController;
            }

            if (controller != null)
            {
                // The checked-object count is recomputed before every controller runs, so a
                // controller can read an up-to-date value.
                m_structureDataRowsChecked = GetCheckedObjectsCount(true);
                if (controller is ViewFilterRowController)
                    ((controller as ViewFilterRowController)).IsStructureModeSelected = tpStructure.CanSelect;
                controller.Execute();
                // True means a registered controller was found and executed.
                executed = true;
            }

            return executed;
        }

        /// <summary>
        /// Returns the user selected object
        /// </summary>
        /// <param name="view">Optional. The grid view. If not specified, the default grid is used by the current display mode</param>
        public object GetSelectedObject(GridView view = null)
        {
            object selObject = null;
            GridView grid = null;
            int iRow = Int32.MinValue;

            // An explicit view wins; otherwise the grid comes from the visible mode, and with no
            // grid visible the result is null.
            if (view != null)
            {
                grid = view;
            }
            else if (m_visibleMode == GridMode.Struct)
            {
                grid = GrdStructures;
            }
            else if (m_visibleMode == GridMode.Data)
            {
                grid = GrdData;
            }
            else
            {
                return selObject;
            }

            iRow = grid.FocusedRowHandle;

            // Int32.MinValue is treated as no focused row.
            if (iRow == Int32.MinValue) return null;

            if (grid != null)
            {
                // An empty grid or a focused group row, which is not a data row, gives null
                // instead of a row object.
                if (grid.RowCount == 0 || grid.IsDataRow(iRow) == false) return null;
                selObject = grid.GetFocusedRow();
            }

            return selObject;
        }

        public BaseRow[] GetSelectedObjects()
        {
            GridView grid = null;

            // Only the structure and data grids are considered; any other mode returns null.
            if (m_visibleMode == GridMode.Struct)
            {
                grid = GrdStructures;
            }
            else if (m_visibleMode == GridMode.Data)
            {
                grid = GrdData;
            }

            if (grid == null || grid.RowCount == 0)
                return null;

            ArrayList list = new ArrayList();
            // Rows that are not BaseRow objects, such as group rows, are skipped, so the result
            // can be an empty array when only groups are selected.
            foreach (int i in grid.GetSelectedRows())
            {
                object nodeObj = grid.GetRow(i);
                if (nodeObj is BaseRow) list.Add(nodeObj);
            }

            return (BaseRow[]) list.ToArray(typeof(BaseRow));
        }

        public void PerformColumnsButtonUncheck()
        {
            // These helpers set the ribbon items' checked state directly from other code.
            cmdFieldsWindow.Checked = false;
        }

        public void PerformExpandClick()
        {
            // Runs through ExecuteController, just like clicking the expand button.
            ExecuteController(cmdExpandGroups.Name);
        }

        public void PerformObjectFilterCheck()
        {
            cmdObjectFilter.Checked = true;
        }

        public void PerformObjectFilterUncheck()
        {
            cmdObjectFilter.Checked = false;
        }

        public void ProcessResult(string dbName = null)
        {
            // Run mode is cleared before processing, so code reading RunMode during processing
            // sees the run as finished.
            m_runMode = false;
            
            if (m_isSingleResult)
            {
                // The single-result path receives the optional database name; the separate path
                // uses the stored result array and ignores dbName.
                ProcessResultSingle(dbName);
            }
            else
            {
                ProcessResultSeparate(m_resultArr);
            }
        }
        #endregion
    }
}
