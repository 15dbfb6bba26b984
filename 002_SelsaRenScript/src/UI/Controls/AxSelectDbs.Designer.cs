using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Script.CoreProject;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.UI.Controls
{
	class AxSelectDbs : DevExpress.XtraEditors.XtraUserControl
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.PopupMenu uiContextMenu;
		private DevExpress.XtraEditors.PanelControl panelControlGrid;
		private DevExpress.XtraGrid.GridControl gexDatabases;
		private DevExpress.XtraGrid.Views.Grid.GridView gexDatabasesView;
		private DevExpress.XtraBars.BarButtonItem cxmSelectAll;
		private DevExpress.XtraBars.BarButtonItem cxmCheckAll;
		private DevExpress.XtraBars.BarButtonItem cxmUncheckAll;
		private DevExpress.XtraBars.BarButtonItem cxmCheckSelected;
		private DevExpress.XtraBars.BarButtonItem cxmUncheckSelected;
		private DevExpress.XtraBars.BarManager MainManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private ScriptProject scriptProject;
		private IDatabaseInfo databaseInfo;
		private bool DefValueForChecked;
		private ArrayList ExcludeDbs;
		private bool m_bInited;
		private bool checkDbsState;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.uiContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.cxmSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this.cxmCheckAll = new DevExpress.XtraBars.BarButtonItem();
			this.cxmUncheckAll = new DevExpress.XtraBars.BarButtonItem();
			this.cxmCheckSelected = new DevExpress.XtraBars.BarButtonItem();
			this.cxmUncheckSelected = new DevExpress.XtraBars.BarButtonItem();
			this.MainManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.gexDatabases = new DevExpress.XtraGrid.GridControl();
			this.gexDatabasesView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControlGrid = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MainManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gexDatabases)).BeginInit();
			this.gexDatabases.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gexDatabasesView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlGrid)).BeginInit();
			this.panelControlGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiContextMenu
			// 
			this.uiContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckSelected)});
			this.uiContextMenu.Manager = this.MainManager;
			this.uiContextMenu.Name = "uiContextMenu";
			this.uiContextMenu.Popup += new System.EventHandler(this.uiContextMenu1_Popup);
			// 
			// cxmSelectAll
			// 
			this.cxmSelectAll.Caption = "Select all";
			this.cxmSelectAll.Enabled = false;
			this.cxmSelectAll.Id = 0;
			this.cxmSelectAll.Name = "cxmSelectAll";
			// 
			// cxmCheckAll
			// 
			this.cxmCheckAll.Caption = "Check all";
			this.cxmCheckAll.Enabled = false;
			this.cxmCheckAll.Id = 1;
			this.cxmCheckAll.Name = "cxmCheckAll";
			// 
			// cxmUncheckAll
			// 
			this.cxmUncheckAll.Caption = "Uncheck all";
			this.cxmUncheckAll.Enabled = false;
			this.cxmUncheckAll.Id = 2;
			this.cxmUncheckAll.Name = "cxmUncheckAll";
			// 
			// cxmCheckSelected
			// 
			this.cxmCheckSelected.Caption = "Check selected";
			this.cxmCheckSelected.Id = 3;
			this.cxmCheckSelected.Name = "cxmCheckSelected";
			this.cxmCheckSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// cxmUncheckSelected
			// 
			this.cxmUncheckSelected.Caption = "Uncheck selected";
			this.cxmUncheckSelected.Id = 4;
			this.cxmUncheckSelected.Name = "cxmUncheckSelected";
			this.cxmUncheckSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// MainManager
			// 
			this.MainManager.Controller = this.barAndDockingController1;
			this.MainManager.DockControls.Add(this.barDockControlTop);
			this.MainManager.DockControls.Add(this.barDockControlBottom);
			this.MainManager.DockControls.Add(this.barDockControlLeft);
			this.MainManager.DockControls.Add(this.barDockControlRight);
			this.MainManager.Form = this.gexDatabases;
			this.MainManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cxmSelectAll,
            this.cxmCheckAll,
            this.cxmUncheckAll,
            this.cxmCheckSelected,
            this.cxmUncheckSelected});
			this.MainManager.MaxItemId = 5;
			this.MainManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MainManager_ItemClick);
			// 
			// barAndDockingController1
			// 
			this.barAndDockingController1.PropertiesBar.ScaleIcons = false;
			this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.MainManager;
			this.barDockControlTop.Size = new System.Drawing.Size(355, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 478);
			this.barDockControlBottom.Manager = this.MainManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(355, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.MainManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 478);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(355, 0);
			this.barDockControlRight.Manager = this.MainManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 478);
			// 
			// gexDatabases
			// 
			this.gexDatabases.Cursor = System.Windows.Forms.Cursors.Default;
			this.gexDatabases.Dock = DockStyle.Fill;
			this.gexDatabases.Location = new System.Drawing.Point(0, 0);
			this.gexDatabases.MainView = this.gexDatabasesView;
			this.gexDatabases.Name = "gexDatabases";
			this.gexDatabases.Size = new System.Drawing.Size(355, 478);
			this.gexDatabases.TabIndex = 6;
			this.gexDatabases.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gexDatabasesView});
			this.gexDatabases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gexDatabases_KeyDown);
			// 
			// gexDatabasesView
			// 
			this.gexDatabasesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gexDatabasesView.GridControl = this.gexDatabases;
			this.gexDatabasesView.Name = "gexDatabasesView";
			this.gexDatabasesView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gexDatabasesView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gexDatabasesView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gexDatabasesView.OptionsCustomization.AllowColumnMoving = false;
			this.gexDatabasesView.OptionsCustomization.AllowColumnResizing = false;
			this.gexDatabasesView.OptionsCustomization.AllowFilter = false;
			this.gexDatabasesView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gexDatabasesView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gexDatabasesView.OptionsSelection.MultiSelect = true;
			this.gexDatabasesView.OptionsSelection.UseIndicatorForSelection = false;
			this.gexDatabasesView.OptionsView.ShowAutoFilterRow = true;
			this.gexDatabasesView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gexDatabasesView.OptionsView.ShowGroupPanel = false;
			this.gexDatabasesView.OptionsView.ShowIndicator = false;
			this.gexDatabasesView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gexDatabasesView_CustomDrawColumnHeader);
			this.gexDatabasesView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gexDatabasesView_CustomDrawCell);
			this.gexDatabasesView.RowCellStyle += new RowCellStyleEventHandler(this.gexDatabasesView_RowCellStyle);
            this.gexDatabasesView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gexDatabasesView_PopupMenuShowing);
			this.gexDatabasesView.SelectionChanged += new SelectionChangedEventHandler(this.gexDatabasesView_SelectionChanged);
			this.gexDatabasesView.ShownEditor += new System.EventHandler(this.gexDatabasesView_ShownEditor);
            this.gexDatabasesView.CellValueChanging += gexDatabasesView_CellValueChanging;
			this.gexDatabasesView.MouseDown += new MouseEventHandler(this.gexDatabasesView_MouseDown);
			// 
			// panelControlGrid
			// 
			this.panelControlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlGrid.Controls.Add(this.gexDatabases);
			this.panelControlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControlGrid.Location = new System.Drawing.Point(0, 0);
			this.panelControlGrid.Name = "panelControlGrid";
			this.panelControlGrid.Size = new System.Drawing.Size(355, 478);
			this.panelControlGrid.TabIndex = 11;
            //
            // AxSelectDbs
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControlGrid);
            this.DoubleBuffered = true;
			this.Name = "AxSelectDbs";
            this.Size = new System.Drawing.Size(355, 478);
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MainManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gexDatabases)).EndInit();
			this.gexDatabases.ResumeLayout(false);
			this.gexDatabases.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gexDatabasesView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlGrid)).EndInit();
			this.panelControlGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        public event Action OptionsChanged;

        List<DatabaseShow> databases = new List<DatabaseShow>();

        public AxSelectDbs()
        {
            InitializeComponent();
            DevExpress.Utils.Filtering.ExcelFilterOptions.Default.ShowNulls = false;
        }

        public bool HasCheckedDbs
        {
            get
            {
                foreach (DatabaseShow item in databases)
                {
                    if (item.Checked)
                        return true;
                }
                return false;
            }
        }

        public IDatabaseInfo DatabaseInfo
        {
            get { return this.databaseInfo; }
            set { this.databaseInfo = value; }
        }
        public List<DatabaseShow> Databases
        {
            get
            {
                int[] rows = GridViewHelper.GetAllRows(gexDatabasesView);
                this.CheckToFieldDatabaseShow(rows);
                return databases;
            }
        }

        public ArrayList CheckedDatabases
        {
            get { return GetDatabasesWithState(true); }
        }

        public bool IsInited
        {
            get { return m_bInited; }
        }

        public void FieldToCheckDatabaseShow(int[] dataRows)
        {
            GridView view = this.gexDatabasesView;
            foreach (int dataRow in dataRows)
            {
                if (view.IsDataRow(dataRow))
                {
                    DatabaseShow item = view.GetRow(dataRow) as DatabaseShow;
                    view.SetRowCellValue(dataRow, "Checked", item.Checked);
                }
            }
        }

        public void CheckToFieldDatabaseShow(int[] dataRows)
        {
            GridView view = this.gexDatabasesView;
            foreach (int dataRow in dataRows)
            {
                if (view.IsDataRow(dataRow))
                {
                    string name = view.GetRowCellValue(dataRow, "Name").ToString();
                    bool check = (bool)view.GetRowCellValue(dataRow, "Checked");
                    DatabaseShow item = gexDatabasesView.GetRow(dataRow) as DatabaseShow;
                    try
                    {
                        item.Checked = check;
                    }
                    catch
                    {
                        string.IsNullOrEmpty(name);
                    }
                }
            }
        }

        public void SetFocusOnGrid()
        {
            this.gexDatabases.Focus();
        }

        /// <summary>
        /// Gets each database description
        /// </summary>
        /// <param name="dbInfo">The database information</param>
        /// <param name="databases">list with databases</param>
        public void GetDatabaseDescriptionList(Database dbInfo, List<DatabaseShow> databases)
        {
            if (dbInfo != null && databases != null && databases.Count > 0)
            {
                string cmdText=string.Empty;
                for (int i = 0; i < databases.Count; i++)
                {
                    if (databases[i].CmptLevel > 80)
                    {
                        if (cmdText.Length > 0 && i > 0) cmdText += "\r\nUNION";
                        cmdText += "\r\nSELECT '" + (databases[i].Name ?? string.Empty).Replace("'", "''") + "', value FROM [" + (databases[i].Name ?? string.Empty).Replace("]", "]]") + "].sys.extended_properties WHERE class=0 and name='MS_Description'";

                    }
                }
                if (cmdText.Length == 0) return;


                using (System.Data.SqlClient.SqlDataReader reader = (System.Data.SqlClient.SqlDataReader)dbInfo.ExecuteReader(cmdText))
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        string description = reader.GetString(1);
                        for (int i = 0; i < databases.Count; i++)
                        {
                            if (string.Compare(databases[i].Name, name,false)==0)
                            {
                                databases[i].Description = description;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load database to SelectDbs
        /// </summary>
        /// <param name="checkedDbs">Sorted list with database that are checked</param>
        /// <param name="excludeDbs">Databases that will not be shown on the list</param>
        public void FillDbsList(SortedList checkedDbs, ArrayList excludeDbs)
        {
            bool alreadyConnected;
            if (checkedDbs == null)
            {
                checkedDbs = new SortedList();
                foreach (DatabaseShow item in CheckedDatabases)
                {
                    checkedDbs.Add(item.Name, item);
                }
            }
            ExcludeDbs = excludeDbs;

            databases = new List<DatabaseShow>();

            if (databaseInfo != null)
            {
                Database dbInfo = new Database(databaseInfo);
                alreadyConnected = dbInfo.Connected;

                try
                {
                    dbInfo.Connect();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    SelsaRen.Common.UI.Forms.MetroMessage.Warning(this,
                        Properties.strings.FailedConnect + "\n" + ex,
                            MessageBoxButtons.OK);
                    return;
                }

                List<ScriptProject.DBName> l = new List<ScriptProject.DBName>(ScriptProject.Instance.
                    GetDatabasesList(!scriptProject.ExcludeSystemDb,
                        dbInfo));
                try
                {
                    foreach (ScriptProject.DBName item in l)
                    {
                        DatabaseShow newDb = new DatabaseShow();
                        if (checkedDbs == null)
                        {
                            newDb.Checked = DefValueForChecked;
                        }
                        else
                        {
                            newDb.Checked = checkedDbs.ContainsKey(item.Name);
                        }

                        if (ExcludeDbs == null ||
                                ExcludeDbs.Contains(item.Name) == false)
                        {
                            newDb.Name = item.Name;
                            newDb.CmptLevel = item.CmptLevel;
                            databases.Add(newDb);
                        }
                    }

                    // define each database description
                    GetDatabaseDescriptionList(dbInfo, databases);
                }
                catch (Exception) { }

                if (!alreadyConnected) dbInfo.CloseConnection();
            }
            gexDatabases.DataSource = Databases;
            gexDatabasesView.ClearSelection();
            SetupColumnsProperties();
            int[] rows = Enumerable.Range(0, gexDatabasesView.DataRowCount).ToArray();
            this.FieldToCheckDatabaseShow(rows);
        }
        
        private void SetupColumnsProperties()
        {
            gexDatabasesView.Columns["Checked"].Width = 20;
            gexDatabasesView.Columns["Checked"].Caption = string.Empty;
            gexDatabasesView.Columns["Checked"].OptionsColumn.ShowCaption = false;
            gexDatabasesView.Columns["Checked"].OptionsColumn.AllowSort = DefaultBoolean.False;

            gexDatabasesView.Columns["Name"].OptionsColumn.AllowEdit =false ;
            gexDatabasesView.Columns["Description"].OptionsColumn.AllowEdit = false;
            
            gexDatabasesView.Columns["CmptLevel"].Visible =false;            
            gexDatabasesView.Columns["Description"].Visible = false;
            gexDatabasesView.Columns["Checked"].Visible = true;
            gexDatabasesView.Columns["Checked"].MinWidth = 54;
            gexDatabasesView.Columns["Checked"].MaxWidth = 54;


        }

        public void SetProject(ScriptProject project)
        {
            this.scriptProject = project;
        }

        public void SetDatabaseList(ArrayList dbList)
        {
            ExcludeDbs = null;
            databases.Clear();
            foreach (DatabaseShow item in dbList)
            {
                databases.Add(item);
            }
            gexDatabases.DataSource = databases;
            gexDatabases.ForceInitialize();
            SetupColumnsProperties();

            int[] rows = GridViewHelper.GetAllRows(gexDatabasesView);

            this.FieldToCheckDatabaseShow(rows);

            gexDatabases.RefreshDataSource();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cxmCheckAll.ImageOptions.Image=IconsExtensions.Button(Icons.Checkbox);
            cxmUncheckAll.ImageOptions.Image=IconsExtensions.Button(Icons.Xcross16);
            cxmCheckSelected.ImageOptions.Image=IconsExtensions.Button( Icons.MetroTickSmall);
            cxmUncheckSelected.ImageOptions.Image =IconsExtensions.Button(Icons.MetroCrossSmall);
            cxmSelectAll.ImageOptions.Image =IconsExtensions.Button(Icons.SelectAll);
            this.AddCheckEdit();
            m_bInited = true;
        }

        private void AddCheckEdit()
        {
            var checkEdit = new RepositoryItemCheckEdit();
            checkEdit.Name = "checkDbs";
            this.gexDatabases.RepositoryItems.Add(checkEdit);
        }

        private ArrayList GetDatabasesWithState(bool check)
        {
            ArrayList list = new ArrayList();
            foreach (DatabaseShow item in databases)
            {
                if (check == item.Checked)
                    list.Add(item);
            }
            return list;
        }

        void uiContextMenu1_Popup(object sender, EventArgs e)
        {
            if(gexDatabasesView.SelectedRowsCount >= 0 && gexDatabasesView.DataRowCount > 0)
            {
                cxmCheckAll.Enabled = true;
                cxmUncheckAll.Enabled = true;
                cxmSelectAll.Enabled = true;
            }
            else
            {
                cxmCheckAll.Enabled = false;
                cxmUncheckAll.Enabled = false;
                cxmSelectAll.Enabled = false;
            }

            if (gexDatabasesView.SelectedRowsCount >= 1)
            {
                cxmCheckSelected.Visibility = BarItemVisibility.Always;
                cxmUncheckSelected.Visibility = BarItemVisibility.Always;
            }
            else
            {
                cxmCheckSelected.Visibility = BarItemVisibility.Never;
                cxmUncheckSelected.Visibility = BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// Fired every time if cell event is fired
        /// </summary>
        /// <param name="sender">name of the grid</param>
        /// <param name="e">Cell event argument</param>
        private void gexDatabasesView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle != GridControl.NewItemRowHandle && e.RowHandle != GridControl.AutoFilterRowHandle&&e.Column.Name=="colName")
                GridViewHelper.InsertCellImage(e.Cell, IconsExtensions.Grid(Icons.DatabaseMall), false);
        }

        /// <summary>
        /// Fired every time the row selection changes
        /// </summary>
        /// <param name="sender">Name of the grid</param>
        /// <param name="e">Event argument</param>
        private void gexDatabasesView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int[] rows = GridViewHelper.GetAllRows(gexDatabasesView);
            CheckToFieldDatabaseShow(rows);
            gexDatabases.Refresh();
        }

        private void gexDatabases_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {
                this.gexDatabasesView.SelectAll();
            }
        }

        private void gexDatabasesView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle == GridControl.AutoFilterRowHandle) return;
            if (view.IsDataRow(e.RowHandle))
            {
                DatabaseShow row = (DatabaseShow)view.GetRow(e.RowHandle);
                row.Checked = (bool)e.Value;
            }
            int[] rows = GridViewHelper.GetAllRows(view);
            this.CheckToFieldDatabaseShow(rows);
            view.RefreshData();
            view.CloseEditor();

            OptionsChanged.Invoke();
        }

        private void gexDatabasesView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.InDataRow)
            {
                e.Allow = false;
                this.uiContextMenu.ShowPopup(gexDatabases.PointToScreen(e.Point));
            }
            else if (e.MenuType == GridMenuType.Column || e.MenuType == GridMenuType.AutoFilter)
                GridViewHelper.ScaleDpiContextMenuItemsIcons(e.Menu, 16);
        }

        private void MainManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Equals(cxmSelectAll))
            {
                this.gexDatabasesView.SelectAll();
            }
            else if (e.Item.Equals(cxmCheckAll))
            {
                this.SetAll(true);
            }
            else if (e.Item.Equals(cxmUncheckAll))
            {
                this.SetAll(false);
            }
            else if (e.Item.Equals(cxmCheckSelected))
            {
                this.SetSelected(true);
            }
            else if (e.Item.Equals(cxmUncheckSelected))
            {
                this.SetSelected(false);
            }
        }

        private void gexDatabasesView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            string[] systemDb = { "master", "model", "msdb", "tempdb" };
            if (e.Column.Name == "colName" && e.CellValue != null && systemDb.Contains(e.CellValue.ToString()))
            {
                var _newAppearance = new AppearanceObject();
                FontFamily family = new FontFamily("Tahoma");
                _newAppearance.Font = new Font(family, 8.25f, FontStyle.Italic);
                e.CombineAppearance(_newAppearance);
            }
        }

        private void gexDatabasesView_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = this.gexDatabasesView.CalcHitInfo(e.Location);
            if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Column)
            {
                if (e.Button != MouseButtons.Left) return;
                if (hitInfo.Column.Name == "colChecked")
                {
                    if (checkDbsState)
                        UnCheckAll();
                    else
                        CheckAll();

                    checkDbsState = !checkDbsState;
                    FieldToCheckDatabaseShow(GridViewHelper.GetAllRows(gexDatabasesView));
                    OptionsChanged.Invoke();
                }
            }
            ((DXMouseEventArgs)e).Handled = false;
        }

        protected void DrawCheckBox(Graphics g, AppearanceObject a, Rectangle r, bool Checked)
        {
            RepositoryItemCheckEdit ri = gexDatabases.RepositoryItems["checkDbs"] as
                    RepositoryItemCheckEdit;
            DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo info = ri.CreateViewInfo() as
                DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
            DevExpress.XtraEditors.Drawing.CheckEditPainter painter = ri.CreatePainter() as
                DevExpress.XtraEditors.Drawing.CheckEditPainter;
            info.EditValue = Checked;
            info.Bounds = r;
            info.CalcViewInfo(g);
            info.CheckInfo.Caption = string.Empty;
            DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs args = new DevExpress.XtraEditors.Drawing.
                ControlGraphicsInfoArgs(info, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
            painter.Draw(args);
            args.Cache.Dispose();
        }

        private void gexDatabasesView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e?.Column?.Name == "colChecked")
            {
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                DrawCheckBox(e.Graphics, e.Appearance, e.Bounds, this.AreAllChecked());
                e.Handled = true;
            }
        }
        /// <summary>
        /// Select all database and define them like checked or uncheck
        /// </summary>
        /// <param name="state">In wihch state need to be all databases</param>
        private void SetAll(bool state)
        {
            foreach (DatabaseShow item in gexDatabasesView.DataSource as List<DatabaseShow>)
            {
                item.Checked = state;
            }
            int[] rows = GridViewHelper.GetAllRows(this.gexDatabasesView);
            FieldToCheckDatabaseShow(rows);
            this.gexDatabases.RefreshDataSource();
        }

        /// <summary>
        /// Select databases and define them like checked/uncheck
        /// </summary>
        /// <param name="state">In which state need to be database</param>
        private void SetSelected(bool state)
        {
            int[] rows = GridViewHelper.GetAllRows(this.gexDatabasesView);
            foreach (int row in rows)
            {
                if (this.gexDatabasesView.IsRowSelected(row))
                {
                    (this.gexDatabasesView.GetRow(row) as DatabaseShow).Checked = state;
                }
            }
            FieldToCheckDatabaseShow(rows);
            this.gexDatabases.RefreshDataSource();
        }

        /// <summary>
        /// Check all data base
        /// </summary>
        /// <param name="state">In which state wold be database checked/uncheck</param>
        private void CheckAll(bool state = true)
        {
            foreach (DatabaseShow item in gexDatabases.DataSource as List<DatabaseShow>)
            {
                item.Checked = state;
            }
            gexDatabases.RefreshDataSource();

            OptionsChanged.Invoke();
        }

        /// <summary>
        /// Uncheck all database
        /// </summary>
        private void UnCheckAll()
        {
            this.CheckAll(false);
        }

        private bool AreAllChecked()
        {
            if (this.Databases.Count == 0)
                return false;

            bool allAreChecked = true;

            foreach (DatabaseShow item in gexDatabases.DataSource as List<DatabaseShow>)
            {
                if (item.Checked == false)
                {
                    allAreChecked = false;
                    break;
                }
            }
            return allAreChecked;
        }

        private void gexDatabasesView_ShownEditor(object sender, System.EventArgs e)
        {
            GridView view = sender as GridView;
            if (view.ActiveEditor.EditorTypeName.Equals("TextEdit"))
            {
                (view.ActiveEditor as TextEdit).Properties.BeforeShowMenu += (object s, BeforeShowMenuEventArgs ev) =>
                {
                    GridViewHelper.ScaleDpiContextMenuItemsIcons(ev.Menu, 16);
                };
            }
        }

        #region DatabaseShow
        /// <summary>
        /// Represent database object 
        /// </summary>
        public class DatabaseShow
        {
            private bool m_check;
            private string m_name;
            private string m_description;
            private int m_cmptLevel;
            /// <summary>
            /// Database is checked
            /// </summary>
            public bool Checked
            {
                get
                {
                    return m_check;
                }
                set
                {
                    m_check = value;
                }
            }
            /// <summary>
            /// Database Name
            /// </summary>
            public string Name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }
            /// <summary>
            /// Database Description
            /// </summary>
            public string Description
            {
                get
                {
                    return m_description;
                }
                set
                {
                    m_description = value;
                }
            }
            public int CmptLevel
            {
                get
                {
                    return m_cmptLevel;
                }
                set
                {
                    m_cmptLevel = value;
                }
            }

            public static explicit operator DatabaseShow(System.Data.DataRow v)
            {
                return new DatabaseShow
                {
                    Name = v.ItemArray[1].ToString(),
                    Description = v.ItemArray[2].ToString(),
                };
            }
        }//end DatabaseShow
        #endregion
    }
}
