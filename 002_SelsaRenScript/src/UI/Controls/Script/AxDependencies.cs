/*
 * When "Include dependent objects" is on, this control finds, for each loaded database, the
 * objects pulled in by checked, unfiltered, matched objects that are not themselves checked, and
 * shows them in a master-detail grid grouped by database. RefreshDeps fills the static s_dbDeps
 * list once per instance. GetDataSourceFromDependences flattens that list into SqlObject rows,
 * each carrying DependentSqlObject children, and the grid binds to those rows. Check changes made
 * in the grid, by cell edit or context menu, go back to the matching ObjectDependencies through
 * SyncCheckedObject. The counter label is recomputed from s_dbDeps, and the export button writes
 * the grid in the format picked by the file extension.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Selection;
using SelsaRen.Script.UI.Controls.Script;
using DevExpress.Data;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GridCheckEdit = DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using System.Data;
using GridLevelNode = DevExpress.XtraGrid.GridLevelNode;

namespace SelsaRen.Script.UI.Controls.Script
{
    internal class AxDependencies : XtraUserControl
    {
        /// <summary>
        /// Check-mark selection helper attached to the master view. InitGridHelper hides its own
        /// column, so checking is done through the bound colChecked column instead.
        /// </summary>
        private GridCheckMarksSelection selector;

        /// <summary>
        /// Reload progress dialog. It is assigned only while the dialog is shown modally from
        /// chk_CheckedChanged and is set back to null once the dialog closes.
        /// </summary>
        private ProgressBarForm m_progressBarFormForReloading;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl tableLayoutPanel1;
        private DevExpress.XtraEditors.GroupControl groupControlGrid;
        private DevExpress.XtraGrid.GridControl gexDepsNew;
        private DevExpress.XtraGrid.Views.Grid.GridView gexDepsNewViewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDependenceType;
        private DevExpress.XtraGrid.Columns.GridColumn colObjName;
        private DevExpress.XtraGrid.Views.Grid.GridView gexDepsNewView;
        private DevExpress.XtraGrid.Columns.GridColumn colDbName;
        private DevExpress.XtraGrid.Columns.GridColumn colObject;
        private DevExpress.XtraEditors.SimpleButton btnCollapse;
        private DevExpress.XtraEditors.SimpleButton btnExpand;
        private DevExpress.XtraEditors.CheckEdit cbIncludeDependentObjects;
        private DevExpress.XtraEditors.LabelControl lblDependencies;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem cxmSelectAll;
        private DevExpress.XtraBars.BarButtonItem cxmCheckAll;
        private DevExpress.XtraBars.BarButtonItem cxmUncheckAll;
        private DevExpress.XtraBars.BarButtonItem cxmCheckSelected;
        private DevExpress.XtraBars.BarButtonItem cxmUncheckSelected;
        private DevExpress.XtraBars.PopupMenu uiPopupMenu;
        private DevExpress.XtraEditors.LabelControl lblDependentObjects;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection1;
        /// <summary>
        /// Holds each row's SqlObjClass. It is never made visible, but it is read to tell apart
        /// rows with the same database and object name.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colType;

        /// <summary>
        /// Class that holds data for sql objects
        /// </summary>
        public class SqlObject
        {
            //boolean property for Row is checked or not
            private bool m_checked = true;
            /// <summary>
            /// Bound to colChecked through the field name "Checked". Both constructors overwrite
            /// the true initial value with their state argument.
            /// </summary>
            public bool Checked
            {
                get
                {
                    return m_checked;
                }
                set
                {
                    m_checked = value;
                }
            }

            //string property for DbName
            private string m_DbName = "";
            /// <summary>
            /// Bound to colDbName. The master view groups on that column, so all rows with the same
            /// DbName appear under one database group row.
            /// </summary>
            public string DbName
            {
                get
                {
                    return m_DbName;
                }
                set
                {
                    m_DbName = value;
                }
            }

            //string property for Object
            private string m_Object = "";
            /// <summary>
            /// Bound to colObject. Together with DbName and Type, it is the key used to find the
            /// matching ObjectDependencies in s_dbDeps.
            /// </summary>
            public string Object
            {
                get
                {
                    return m_Object;
                }
                set
                {
                    m_Object = value;
                }
            }

            //sql object class property for Type
            private SqlObjClass m_type;
            /// <summary>
            /// Bound to the hidden colType column. The lookups compare it with Equals, so two
            /// objects that share a name but differ in type map to different entries.
            /// </summary>
            public SqlObjClass Type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            /// <summary>
            /// Holds DependentSqlObject items. It stays null when the four-argument constructor is
            /// used, which GetDataSourceFromDependences does for objects that have no dependencies.
            /// </summary>
            private ArrayList m_dependentObject;
            /// <summary>
            /// Its items are DependentSqlObject instances, whose DependencyType and ObjName members
            /// match the field names of the detail view's two columns.
            /// </summary>
            public ArrayList DependentObjects
            {
                get { return m_dependentObject; }
                set { m_dependentObject = value; }
            }

            /// <summary>
            /// constructor
            /// </summary>
            public SqlObject(string dbName, string sqlObject, SqlObjClass type, bool state)
            {
                this.Checked = state;
                this.DbName = dbName;
                this.Object = sqlObject;
                this.Type = type;
            }

            /// <summary>
            /// constructor with dependent objects
            /// </summary>
            public SqlObject(string dbName, string sqlObject, SqlObjClass type, bool state, ArrayList dependences)
            {
                this.Checked = state;
                this.DbName = dbName;
                this.Object = sqlObject;
                this.Type = type;
                // Stores the caller's list by reference rather than a copy, so later changes to
                // that list show through this property.
                this.DependentObjects = dependences;
            }
        }

        /// <summary>
        /// Class that hold data for dependent sql objects
        /// </summary>
        public class DependentSqlObject
        {
            //string property for DependencyType
            private string m_dependencyType = "";
            /// <summary>
            /// Bound to colDependenceType in the detail view. The value is copied from
            /// DependentObject.DependencyType when the data source is built.
            /// </summary>
            public string DependencyType
            {
                get
                {
                    return m_dependencyType;
                }
                set
                {
                    m_dependencyType = value;
                }
            }

            //string property for ObjName
            private string m_dependentObject = "";
            /// <summary>
            /// Bound to colObjName. The detail view sorts on that column in ascending order and
            /// draws the type icon in front of the name.
            /// </summary>
            public string ObjName
            {
                get
                {
                    return m_dependentObject;
                }
                set
                {
                    m_dependentObject = value;
                }
            }

            //sql object class  property for Type
            private SqlObjClass m_type;
            /// <summary>
            /// Read by the detail view's custom draw handler, which turns it into an icon with
            /// ConvertSqlToImage.
            /// </summary>
            public SqlObjClass Type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            /// <summary>
            /// constructor
            /// </summary>
            public DependentSqlObject(string depType, string name, SqlObjClass type)
            {
                DependencyType = depType;
                ObjName = name;
                Type = type;
            }
        }

        /// <summary>
        /// Because the field is static, every instance of the control shares this one list, and
        /// each new instance's constructor empties it. Entries are added only by RefreshDeps.
        /// </summary>
        public static List<DatabaseDependencies> s_dbDeps = new List<DatabaseDependencies>();

        /// <summary>
        /// True until the first RefreshDeps finishes. No member of this class sets it back to true,
        /// so later RefreshDeps calls on the same instance return without doing anything.
        /// </summary>
        private bool m_needRefreshDeps = true;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls that SetIcons and
        /// InitGridHelper use. s_dbDeps is cleared so that a new control does not start with
        /// entries left by an earlier one.
        /// </summary>
        public AxDependencies()
        {
            InitializeComponent();
            SetIcons();
            s_dbDeps.Clear();
            InitGridHelper();
        }

        /// <summary>
        /// initializes the check marks selection helper
        /// </summary>
        private void InitGridHelper()
        {
            selector = new GridCheckMarksSelection(gexDepsNewView);
            // Hides the helper's own check column, so the bound colChecked column in position 0 is
            // the only check box in each row.
            selector.CheckMarkColumn.Visible = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <remarks>This methods should be called before assigning datasource because both connection and DPI are not ready yet. In InitializeComponents it fails during designing UI.</remarks>
        private void SetIcons()
        {
            // Makes the image collection DPI aware before the database icon is added to it.
            imageCollection1.IsDpiAware = DevExpress.Utils.DefaultBoolean.True;
            // "Database" is the key that GetCustomColumnDisplayText writes into the <image=...>
            // tag of group rows. The tag resolves through the view's HtmlImages, which is this
            // collection.
            imageCollection1.AddImage(IconsExtensions.Small(Icons.DatabaseName, BackColorType.Default), "Database");
            btnCollapse.ImageOptions.Image = IconsExtensions.Small(Icons.Collapse, BackColorType.Default);
            btnExpand.ImageOptions.Image = IconsExtensions.Small(Icons.Expand, BackColorType.Default);
            btnExport.ImageOptions.Image = IconsExtensions.Small(Icons.Export, BackColorType.Default);
            cxmSelectAll.ImageOptions.Image = IconsExtensions.Small(Icons.Select, BackColorType.Default);
            cxmCheckAll.ImageOptions.Image = IconsExtensions.Small(Icons.Check, BackColorType.Default);
            cxmUncheckAll.ImageOptions.Image = IconsExtensions.Small(Icons.Uncheck, BackColorType.Default);
            cxmCheckSelected.ImageOptions.Image = IconsExtensions.Small(Icons.CheckObject, BackColorType.Default);
            cxmUncheckSelected.ImageOptions.Image = IconsExtensions.Small(Icons.UncheckObject, BackColorType.Default);

          
            // Sets the image of the skin's GridSkins.SkinPlusMinus element to stretch.
            // GetCurrentExpandOrCollapseIcon reads the expand and collapse images from an element
            // of the same name.
            GridSkins.GetSkin(gexDepsNew.LookAndFeel.ActiveLookAndFeel)[GridSkins.SkinPlusMinus].Image.Stretch = DevExpress.Skins.SkinImageStretch.Stretch;
        }

        /// <summary>
        /// loads user control's options
        /// </summary>
        /// <param name="options">the options to load</param>
        public void LoadOptions(ProjectOptions options)
        {
            // Returns at once in design mode, so that loading the designer never reaches
            // ScriptProject.Instance.
            if (DesignMode == true)
            {
                return;
            }

            // Runs before the check box is set. Setting Checked raises chk_CheckedChanged when the
            // value changes, and that handler binds the grid from s_dbDeps. By then
            // m_needRefreshDeps is false, so the refresh run by the reload dialog returns
            // immediately.
            this.RefreshDeps();
            this.cbIncludeDependentObjects.Checked = options.IncludeDependent;
            // Brings the counter in line with the current model and grid.
            RefreshDependentObjectsLabel();
        }

        /// <summary>
        /// Refresh dependent objects
        /// </summary>
        public void RefreshDepsWorkRoutine()
        {
            // Attached to OnStartWork of the reload dialog's info object. It reports the
            // Connecting stage with -1, refreshes, and then reports the Reloading stage with 0.
            ScriptProject.Instance.StageStart(ProgressStage.Connecting, -1);
            RefreshDeps();
            ScriptProject.Instance.StageStart(ProgressStage.Reloading, 0);
        }

        /// <summary>
        /// saves user control's options
        /// </summary>
        /// <param name="options">the options to save</param>
        internal void SaveOptions(ProjectOptions options)
        {
            // Same design-mode guard as LoadOptions. Only the check box state is written back to
            // the options.
            if (DesignMode == true)
            {
                return;
            }
            
            options.IncludeDependent = this.cbIncludeDependentObjects.Checked;
        }

        /// <summary>
        /// refreshes the dependencies
        /// </summary>
        private void RefreshDeps()
        {
            if (m_needRefreshDeps)
            {
                // Collects the rows reached by RecurseIncludeDep, which receives the table by ref.
                // The table is reused and cleared for each database, so entries never carry over
                // between databases.
                Hashtable list = new Hashtable();
                List<ObjectDependencies> listOfObjectDependencies = new List<ObjectDependencies>();

                // Walks every database in the model, but only loaded ones are processed.
                foreach (DBInfo dbInfo in ScriptProject.Instance.Model.Dbs.Values)
                {
                    if (dbInfo.IsLoad)
                    {
                        list.Clear();
                        listOfObjectDependencies.Clear();
                        // The database's object model is parsed before its StructureRows are read.
                        ScriptProject.Instance.Model.ParseObjectModel(dbInfo);

                        foreach (BaseRow objectInDb in dbInfo.StructureRows.Values)
                        {
                            // Seed rows are those that are checked, not filtered out, and matched.
                            // Only these start the recursive walk for dependencies.
                            if (objectInDb.Checked && objectInDb.Filtered == false && objectInDb.Matched)
                            {
                                ScriptProject.Instance.Model.RecurseIncludeDep(ref list, objectInDb);
                            }
                        }

                        if (list.Count > 0)
                        {
                            foreach (BaseRow dependentRow in list.Values)
                            {
                                // A row the recursion reaches that the user has already checked is
                                // left out. Only unchecked rows become dependency entries.
                                if (dependentRow.Checked == false)
                                {
                                    listOfObjectDependencies.Add(new ObjectDependencies(dependentRow));
                                }
                            }

                            // A database with no unchecked dependencies adds no entry. If no
                            // database adds one, s_dbDeps stays empty and the grid shows no rows.
                            if (listOfObjectDependencies.Count > 0)
                            {
                                // ToArray copies the entries, which is needed because
                                // listOfObjectDependencies is cleared and reused for the next
                                // database.
                                s_dbDeps.Add(new DatabaseDependencies(dbInfo, listOfObjectDependencies.ToArray()));
                            }
                        }
                    }
                }

                m_needRefreshDeps = false;
            }
        }

        /// <summary>
        /// gets database dependencies from given a database name
        /// </summary>
        /// <param name="dbDependences">all database dependencies</param>
        /// <param name="dbName">Database name that should be searched</param>
        /// <returns>returns database dependencies with the given database name</returns>
        private DatabaseDependencies GetDbDepFromDbName(List<DatabaseDependencies> dbDependences, string dbName)
        {
            // List.Find returns the first entry whose Name equals dbName by ordinal string
            // comparison, or null when no entry matches.
            return dbDependences.Find(deps => deps.Name == dbName);
        }

        /// <summary>
        /// gets object dependencies from given object name
        /// </summary>
        /// <param name="dbDept">database dependencies</param>
        /// <param name="objName">Object name (that should be searched)</param>
        /// <param name="type">Sql object type</param>
        /// <returns>returns object dependencies from given object name</returns>
        private ObjectDependencies GetObjDeptFromObjName(DatabaseDependencies dbDept, string objName, SqlObjClass type)
        {
            ObjectDependencies objDept = null;

            // Linear scan that returns the first entry matching both name and type, or null.
            // Checking the type as well keeps apart objects of different SqlObjClass that share a
            // name.
            foreach (ObjectDependencies objDependencu in dbDept.Dependencies)
            {
                if (objDependencu.Name == objName)
                {
                    if (objDependencu.Type.Equals(type))
                    {
                        objDept = objDependencu;
                        break;
                    }
                }
            }

            return objDept;
        }

        /// <summary>
        /// gets dependent object from given object dependency
        /// </summary>
        /// <param name="objDep">Object dependency</param>
        /// <param name="objName">Object name (that should be searched)</param>
        /// <param name="type">Sql object type</param>
        /// <returns>returns dependent object</returns>
        private DependentObject GetDepObjFromObjName(ObjectDependencies objDep, string objName, SqlObjClass type)
        {
            DependentObject depObj = null;

            // Same first-match scan as GetObjDeptFromObjName, applied to one object's
            // DependentObject array.
            foreach (DependentObject dependentObject in objDep.Dependencies)
            {
                if (dependentObject.Name == objName)
                {
                    if (dependentObject.Type.Equals(type))
                    {
                        depObj = dependentObject;
                        break;
                    }
                }
            }

            return depObj;
        }

        /// <summary>
        /// Reads the key cells of one master row, namely database name, object name and the hidden
        /// type, and looks up the matching model entry in s_dbDeps.
        /// </summary>
        private ObjectDependencies GetObjDepFromRowHandle(int rowHandle)
        {
            string dbName = gexDepsNewView.GetRowCellValue(rowHandle, colDbName).ToString();
            string objName = gexDepsNewView.GetRowCellValue(rowHandle, this.colObject).ToString();
            SqlObjClass type = (SqlObjClass)gexDepsNewView.GetRowCellValue(rowHandle, this.colType);

            return GetObjectDependencies(dbName, objName, type);
        }

        /// <summary>
        /// gets object dependencies from given database name, object name and object type
        /// </summary>
        /// <param name="dbName">Database name</param>
        /// <param name="objectName">Object name</param>
        /// <param name="type">Object type</param>
        /// <returns>returns the object dependencies from given database name, object name and object type</returns>
        private ObjectDependencies GetObjectDependencies(string dbName, string objectName, SqlObjClass type)
        {
            // Two-step lookup: first the database entry by name, then the object inside it by name
            // and type.
            DatabaseDependencies dbDept =  GetDbDepFromDbName(s_dbDeps, dbName);
            return GetObjDeptFromObjName(dbDept, objectName, type);                        
        }

        /// <summary>
        /// takes a list of database dependencies and creates an arraylist from it
        /// </summary>
        /// <param name="dbDependencies">List of database dependencies</param>
        /// <returns>an array list based on the list of database dependencies provided</returns>
        private ArrayList GetDataSourceFromDependences(List<DatabaseDependencies> dbDependencies)
        {
            // Produces one SqlObject per ObjectDependencies, in the order of s_dbDeps and each
            // Dependencies array. The grid then does its own grouping and sorting. Example:
            // database A with object X (two dependents) and object Y (none) gives two rows. X
            // carries a two-item list of DependentSqlObject, and Y has null DependentObjects.
            ArrayList dataSource = new ArrayList();

            bool stateOfCurrentObject = false;
            string dbName = string.Empty;
            string objName = string.Empty;
            SqlObjClass objType;

            //dependent object
            string dependentObjName = string.Empty;
            SqlObjClass dependentObjType;
            string depType = string.Empty;

            foreach (DatabaseDependencies dbDep in dbDependencies)
            {
                dbName = dbDep.Name;
                foreach (ObjectDependencies objDep in dbDep.Dependencies)
                {
                    objName = objDep.Name;
                    objType = objDep.Type;
                    // Each row starts with the model's current check state, so checks synced
                    // earlier show up again whenever the grid is rebound.
                    stateOfCurrentObject = objDep.Checked;

                    // A new list is created for each object, but it is attached only when the
                    // object has at least one dependent.
                    ArrayList dependents = new ArrayList();

                    if ((objDep.Dependencies.Length > 0)) // there are dependencies
                    {
                        foreach (DependentObject depObject in objDep.Dependencies)
                        {
                            dependentObjName = depObject.Name;
                            depType = depObject.DependencyType;
                            dependentObjType = depObject.Type;

                            dependents.Add(new DependentSqlObject(depType, dependentObjName, dependentObjType));
                        }

                        dataSource.Add(new SqlObject(dbName, objName, objType, stateOfCurrentObject, dependents));

                    }
                    else // there is no dependencies
                    {
                        dataSource.Add(new SqlObject(dbName, objName, objType, stateOfCurrentObject));
                    }

                }
            }

            return dataSource;
        }

        #region Check/Uncheck of current or all objects

        /// <summary>
        /// handles include dependent objects check state changed event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">event arguments</param>
        private void chk_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked: run the reload dialog, then bind the grid. Unchecked: save the counter text
            // and unbind the grid.
            if (cbIncludeDependentObjects.Checked)
            {
                // Restores the counter text that the unchecked branch saved in
                // m_tempDependentObjects.
                lblDependentObjects.Text = m_tempDependentObjects;
                // The dialog runs RefreshDepsWorkRoutine through OnStartWork. The info object
                // carries the dialog and the project so that the routine can report progress
                // stages.
                ReloadingDepsProgressInfo info = new ReloadingDepsProgressInfo();
                m_progressBarFormForReloading = new ProgressBarForm(info, true);
                info.ProgressForm = m_progressBarFormForReloading;
                info.Project = ScriptProject.Instance;
                info.OnStartWork += this.RefreshDepsWorkRoutine;
                // Any result other than OK leaves the grid as it is.
                if (DialogResult.OK != m_progressBarFormForReloading.ShowDialog(this))
                {
                    m_progressBarFormForReloading = null;
                    return;
                }
                m_progressBarFormForReloading = null;
                // A cancelled reload unbinds the grid. s_dbDeps keeps whatever the refresh stored.
                if (info.Canceled)
                {
                    gexDepsNew.DataSource = null;
                    return;
                }

                // Binds only when the grid has no data source. The unchecked branch sets the data
                // source to null, so each off-then-on toggle rebuilds the rows from s_dbDeps with
                // their current check states.
                if (gexDepsNew.DataSource == null)
                {
                    ArrayList dataSource = GetDataSourceFromDependences(s_dbDeps); // get the data source
                    gexDepsNew.DataSource = dataSource;
                    // Forces the view to build its data now, so the group rows exist before
                    // ExpandTopLevelItems expands them.
                    gexDepsNew.ForceInitialize();
                    ExpandTopLevelItems();
                }
            }
            else
            {
                // Keeps the current counter text so that checking the box again can restore it.
                m_tempDependentObjects = lblDependentObjects.Text;
                lblDependentObjects.Text = "Dependent objects: 0 / 0";
                // Unbinding empties the grid but leaves s_dbDeps and its check states unchanged.
                gexDepsNew.DataSource = null;                
            }
        }

        /// <summary>
        /// sets the check state on all databases
        /// </summary>
        /// <param name="check">state of check on all databases</param>
        private void CheckAll(bool check)
        {
            // Sets Checked on each DatabaseDependencies entry only. Grid rows and their
            // ObjectDependencies entries are not changed here.
            foreach (DatabaseDependencies dbDept in s_dbDeps)
            {
                dbDept.Checked = check;
            }
        }
        #endregion

        #region Expand/Collapse of all dependent objects

        /// <summary>
        /// handles expand all button click event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">event arguments</param>
        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            // Groups are expanded first so the data rows are visible. Data row handles run from 0
            // to DataRowCount - 1, so the loop expands the master row of each data row.
            gexDepsNewView.ExpandAllGroups();
            int rowIndex;
            for (rowIndex = 0; rowIndex < gexDepsNewView.DataRowCount; rowIndex++)
            {
                gexDepsNewView.ExpandMasterRow(rowIndex);
            }
        }

        /// <summary>
        /// handles collapse button click event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">event arguments</param>
        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            // Reverse order of expanding: detail rows are collapsed first, then the database
            // groups.
            int rowIndex;
            for (rowIndex = 0; rowIndex < gexDepsNewView.DataRowCount; rowIndex++)
            {
                gexDepsNewView.CollapseMasterRow(rowIndex);
            }

            gexDepsNewView.CollapseAllGroups();
        }

        /// <summary>
        /// expands top-level items
        /// </summary>
        private void ExpandTopLevelItems()
        {
            // The view has GroupCount 1, so level 0 is the database group level. This expands the
            // database groups and leaves detail rows collapsed.
            gexDepsNewView.ExpandGroupLevel(0);
        }
        #endregion

        protected void DrawCheckBox(GridCheckEdit edit, Graphics g, Rectangle r, object Checked)
        {
            // Builds a standalone check editor view info and painter from the repository item. It
            // lays them out in r for the given value and paints through a GraphicsCache wrapped
            // around g, which is disposed after drawing.
            CheckEditViewInfo info = edit.CreateViewInfo() as CheckEditViewInfo;
            CheckEditPainter painter = edit.CreatePainter() as CheckEditPainter;
            info.EditValue = Checked;
            info.Bounds = r;
            info.CalcViewInfo(g);
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
            painter.Draw(args);
            args.Cache.Dispose();
        }

        private void gexDepsNewView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridCellInfo info = e.Cell as GridCellInfo;
            // Only the first visible column, colChecked, is custom drawn here, and only when the
            // smart detail button mode is not AlwaysEnabled.
            if (e.Column.VisibleIndex == 0 && view.OptionsDetail.SmartDetailExpandButtonMode != DetailExpandButtonMode.AlwaysEnabled)
            {
                bool isEmptyRow;
                // In CheckAllDetails mode a row counts as empty only if every one of its relations
                // is empty. Otherwise only IsMasterRowEmpty decides.
                if (view.OptionsDetail.SmartDetailExpandButtonMode == DetailExpandButtonMode.CheckAllDetails)
                {
                    isEmptyRow = true;
                    for (int i = 0; i < view.GetRelationCount(e.RowHandle); i++)
                    {
                        if (!(view).IsMasterRowEmptyEx(e.RowHandle, i))
                        {
                            isEmptyRow = false;
                            break;
                        }
                    }
                }
                else
                {
                    isEmptyRow = view.IsMasterRowEmpty(e.RowHandle);
                }
                // An empty master row gets no expand button, so its button rectangle is cleared
                // and default drawing continues.
                if (isEmptyRow)
                {
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                }
                else
                {
                    // The expand or collapse skin image is drawn at the button rectangle moved up
                    // 2 pixels and scaled by the horizontal DPI factor.
                    Rectangle r = info.CellButtonRect;
                    bool isExpanded = view.GetMasterRowExpanded(info.RowHandle);
                    r.Offset(0, -2);
                    Image image = GetCurrentExpandOrCollapseIcon(isExpanded);
                    image = DpiImageHelper.ScaleImage(image, ScaleHelper.ScaleFactorHorz);
                    e.Graphics.DrawImage(image, r);
                    GridCheckEdit edit = info.Editor as GridCheckEdit;

                    //drw checkbox
                    DrawCheckBox(edit, e.Graphics, e.Bounds, e.CellValue);
                    // Handled stops the grid from drawing this cell itself, so the cell shows only
                    // the icon and the check box painted above. Empty rows fall through to default
                    // drawing.
                    e.Handled = true;
                }
            }

            // Database cells get a small database icon, built with the Selected back colour,
            // inserted before the text.
            if (e.Column == colDbName)
            {
                Image image = IconManager.Instance.GetImageWithDpi(Icons.DatabaseName, IconSize.Small, 2d, BackColorType.Selected, Overlays.None, OverlayDock.None, OverlaySize.Small);
                GridViewHelper.InsertCellImage(e.Cell, image, false);
            }
            else if(e.Column == this.colObject)
            {
                // Object cells get the type icon of the matching model entry. The lookup key is
                // database name, object name and the row's Type, the same key the rows were built
                // from in GetDataSourceFromDependences.
                string dbName = gexDepsNewView.GetRowCellValue(e.RowHandle, colDbName).ToString();
                string objName = (string)e.CellValue;
                SqlObjClass objType = ((gexDepsNewView.GetRow(e.RowHandle)) as SqlObject).Type;
                ObjectDependencies objDep = GetObjectDependencies(dbName, objName, objType);                
                GridViewHelper.InsertCellImage(e.Cell, objDep.Object.TypeIcon, false);
            } 
        }

        /// <summary>
        /// gets image icon for expand or collapse button
        /// </summary>
        /// <param name="isExpanded">Check whether there is an expanded row or not</param>
        /// <returns>Returns an image based on whether the row is expanded or not</returns>
        private Image GetCurrentExpandOrCollapseIcon(bool isExpanded)
        {
            // A temporary TreeList is created only to reach the active look and feel's skin, and
            // it is disposed once the element has been read.
            DevExpress.XtraTreeList.TreeList treeList = new DevExpress.XtraTreeList.TreeList();
            Skin Skin = GridSkins.GetSkin(treeList.LookAndFeel.ActiveLookAndFeel);
            string skin = GridSkins.SkinPlusMinus;
            SkinElement element = Skin[skin];
            treeList.Dispose();
            // Index 0 of the element's images is used for a collapsed row and index 1 for an
            // expanded one.
            int index_collapsed_icon = 0;
            if (isExpanded)
            {
                index_collapsed_icon = 1;
            }

            return element.Image.GetImages().Images[index_collapsed_icon];
        }

        /// <summary>
        /// Draws the object type icon in the object name cells of the detail view.
        /// </summary>
        private void gexDepsNewViewDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;           
            // Compares by column Name because this handler also runs for detail views cloned from
            // the template. The clones' columns are other objects than colObjName but keep its
            // name.
            if (e.Column.Name.Equals(colObjName.Name))
            {
                // The as cast yields null for any row that is not a DependentSqlObject, and such
                // rows are skipped below.
                DependentSqlObject depSqlObj = (view.GetRow(e.RowHandle))as DependentSqlObject;

                if (depSqlObj != null && depSqlObj.ObjName != null)
                {
                    // object icon to draw
                    Image image = depSqlObj.Type.ConvertSqlToImage();

                    // icon
                    TextEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as TextEditViewInfo;
                    // Places the type icon at the near side of the text editor. CalcViewInfo
                    // recomputes the layout so that the text is positioned after the image.
                    viewInfo.ContextImageAlignment = ContextImageAlignment.Near;
                    viewInfo.ContextImage = image;
                    viewInfo.CalcViewInfo();
                }
            }
        }

        /// <summary>
        /// handles master row expanded event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">event arguments</param>
        private void gexDepsNewView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // Copies the template's settings, columns and handlers onto the newly created detail
            // view, then fits its column widths to the content.
            GridView masterView = sender as GridView;
            GridView view = masterView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            view.Assign(gexDepsNewViewDetail, true);
            view.BestFitColumns();
        }

        /// <summary>
        /// handles custom column display text event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">Event arguments</param>
        private void gexDepsNewView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only database group rows are rewritten. With GroupFormat "{1} ", a group for
            // database Sales displays "<image=Database> Sales", and the image is resolved through
            // HtmlImages.
            if (e.IsForGroupRow && e.Column == colDbName)
            {
                e.DisplayText = GetCustomColumnDisplayText(e.Value.ToString());
            }
        }

        /// <summary>
        /// uses html image for group column
        /// </summary>
        string GetCustomColumnDisplayText(string groupValueText)
        {
             string image = "Database";
            return string.Format("<image={0}> {1}", image, groupValueText);
        }

        /// <summary>
        /// get number of checked objects
        /// </summary>
        public int CheckedNum()
        {
            // Counts from s_dbDeps rather than from the grid. Example: two databases with 3 and 2
            // entries, 4 of them checked, returns 4.
            int checkedNum = 0;
            foreach (DatabaseDependencies dbDep in s_dbDeps)
            {
                foreach (ObjectDependencies objDep in dbDep.Dependencies)
                {
                    if (objDep.Checked)
                    {
                        checkedNum++;
                    }
                }
            }
            return checkedNum;
        }

        /// <summary>
        /// get checked objects list
        /// </summary>
        public List<string> CheckedObjects(bool state = true)
        {
            // Returns bare object names without the database name, so the same name can occur more
            // than once. Passing false lists the unchecked names instead.
            List<string> result = new List<string>();
            foreach (DatabaseDependencies dbDep in s_dbDeps)
            {
                foreach (ObjectDependencies objDep in dbDep.Dependencies)
                {
                    if (objDep.Checked == state)
                    {
                        result.Add(objDep.Name);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// sync check state between grid and internal model object
        /// </summary>
        /// <param name="currentHandle">The target row need to be set</param>
        private void SyncCheckedObject(int currentHandle = Int32.MinValue, bool state = false)
        {
            // Works in two modes. When currentHandle is a data row, only that row is written, with
            // the passed state. Otherwise, including the Int32.MinValue default, every row from
            // GetAllRows is written with the state read from its colChecked cell.
            List<int> rows = new List<int>();
            bool containsHandle = true;
            if (gexDepsNewView.IsDataRow(currentHandle))
            {
                rows.Add(currentHandle);
                containsHandle = false;
            }
            else
            {
                rows.AddRange(GridViewHelper.GetAllRows(gexDepsNewView));
            }
            var arrayRows = rows.ToArray();
            foreach (int row in arrayRows)
            {
                SqlObject item = gexDepsNewView.GetRow(row) as SqlObject;
                string dbName = item.DbName;
                string objName = item.Object;
                SqlObjClass type = item.Type;
                if (containsHandle)
                {
                    // In all-rows mode the state argument is replaced per row by the grid's cell
                    // value.
                    state = (bool)gexDepsNewView.GetRowCellValue(row, this.colChecked);
                }
                DatabaseDependencies dbDep = GetDbDepFromDbName(s_dbDeps, dbName);
                ObjectDependencies objDep = GetObjDeptFromObjName(dbDep, objName, type);

                // Writes the check state into the shared model entry, which is what CheckedNum,
                // CheckedObjects and later rebinds read.
                objDep.Checked = state;
            }
        }

        /// <summary>
        /// Counter text saved when the include check box is cleared, and restored when it is
        /// checked again.
        /// </summary>
        private string m_tempDependentObjects;

        /// <summary>
        /// handle cell value change event
        /// </summary>
        /// <param name="sender">instance that fires the event</param>
        /// <param name="e">event arguments</param>
        private void gexDepsNewView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Raised while the check box is being edited, before the value is committed. e.Value
            // already holds the new value, so the model and counter update immediately. Only
            // colChecked is editable: colDbName and colObject disallow editing and colType is
            // hidden.
            SyncCheckedObject(e.RowHandle, (bool)e.Value);
            RefreshDependentObjectsLabel();
        }

        private void gexDepsNewView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            // Group rows have no model entry, so they are skipped, but the counter is still
            // refreshed. The handler detaches itself during the sync and reattaches afterwards so
            // it cannot run again inside its own call.
            if (view.IsDataRow(e.RowHandle))
            {
                gexDepsNewView.CellValueChanged -= gexDepsNewView_CellValueChanged;
                SyncCheckedObject(e.RowHandle, (bool)e.Value);
                gexDepsNewView.CellValueChanged += gexDepsNewView_CellValueChanged;
            }
            RefreshDependentObjectsLabel();
        }

        private void RefreshDependentObjectsLabel()
        {
            // The numerator comes from the model and the denominator from the bound grid. Example:
            // 5 data rows, 3 checked, gives "Dependent objects: 3 / 5".
            this.lblDependentObjects.Text = "Dependent objects: " +CheckedNum().ToString() + " / " + gexDepsNewView.DataRowCount.ToString();
        }

        /// <summary>
        /// Create action for different type of export
        /// </summary>
        /// <param name="action">export function</param>
        /// <returns>a delegate action</returns>
        private System.Action<string> CreateReport(Action<string> action)
        {
            // Wraps an export so that any exception becomes a message box instead of leaving the
            // click handler. An error whose message mentions "used by another process" is reported
            // as the file already being open.
            return new Action<string>(s =>
            {
                try
                {
                    action.Invoke(s);
                }
                catch (Exception exc)
                {
                    if (exc.Message.Contains("used by another process"))
                    {
                        string path = "File " + s + " already opened.";
                        MetroMessage.Info(this, path);
                    }
                    else
                    {
                        MetroMessage.Info(this, exc.Message);
                    }
                }
            });
        }

        private void gexDepsNewView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Suppresses the grid's built-in menu and shows this control's menu at the cursor's
            // screen position.
            e.Allow = false;
            this.uiPopupMenu.ShowPopup(Control.MousePosition);
        }

        private void uiPopupMenu_Popup(object sender, EventArgs e)
        {
            GridView currentGrid = gexDepsNewView;            
            currentGrid.CalcHitInfo(this.PointToClient(Control.MousePosition));
            // All five items are shown when at least one row is selected, and all are hidden
            // otherwise.
            if (currentGrid.SelectedRowsCount > 0)
            {
                this.cxmCheckSelected.Visibility = BarItemVisibility.Always;
                this.cxmUncheckSelected.Visibility = BarItemVisibility.Always;
                this.cxmCheckAll.Visibility = BarItemVisibility.Always;
                this.cxmUncheckAll.Visibility = BarItemVisibility.Always;
                this.cxmSelectAll.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.cxmCheckSelected.Visibility = BarItemVisibility.Never;
                this.cxmUncheckSelected.Visibility = BarItemVisibility.Never;
                this.cxmCheckAll.Visibility = BarItemVisibility.Never;
                this.cxmUncheckAll.Visibility = BarItemVisibility.Never;
                this.cxmSelectAll.Visibility = BarItemVisibility.Never;
            } 
        }

        private void BarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridView currentGrid = gexDepsNewView;
            if (e.Item == this.cxmSelectAll)
            {
                currentGrid.SelectAll();
            }
            else if (e.Item == this.cxmCheckAll)
            {
                CheckAll(currentGrid);
            }
            else if (e.Item == this.cxmUncheckAll)
            {
                UncheckAll(currentGrid);
            }
            else if (e.Item == this.cxmCheckSelected)
            {
                CheckSelected(currentGrid);
            }
            else if (e.Item == this.cxmUncheckSelected)
            {
                UncheckSelected(currentGrid);
            }

            // After any menu item, every row's colChecked value is copied into s_dbDeps and the
            // counter is recomputed.
            SyncCheckedObject();
            RefreshDependentObjectsLabel();
        }

        /// <summary>
        /// Picks either the selected rows or all rows and sets colChecked on each through
        /// SetRowCellValue, which raises CellValueChanged for each row. The control is then
        /// refreshed to repaint the check boxes.
        /// </summary>
        private void CheckObjects(GridView grid, bool state = true, bool onlySelected = false)
        {
            int[] rows;
            
            if (onlySelected)
            {
                rows = grid.GetSelectedRows();
            }
            else
            {
                rows = GridViewHelper.GetAllRows(grid);
            }
            foreach (int row in rows)
            {   
                grid.SetRowCellValue(row, colChecked, state);
            }
            grid.GridControl.Refresh();
        }

        private void CheckAll(GridView grid)
        {
            CheckObjects(grid);
        }

        /// <summary>
        /// Checks only the selected rows. The three sibling methods differ from CheckObjects only
        /// in which state and scope they pass.
        /// </summary>
        private void CheckSelected(GridView grid)
        {
            CheckObjects(grid, true, true);
        }

        private void UncheckAll(GridView grid)
        {
            CheckObjects(grid, false);
        }

        private void UncheckSelected(GridView grid)
        {
            CheckObjects(grid, false, true);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The text, HTML, PDF, CSV and XLSX exports write the master view directly. XML goes
            // through a DataTable built from the view and placed in a DataSet, because WriteXml
            // belongs to DataSet.
            GridView list = gexDepsNewView;
            DataSet ds = new DataSet();
            DataTable dt = GridViewHelper.GetDataTableFromGridView(gexDepsNewView);
            ds.Tables.Add(dt);

            // The keys must match the extensions in the dialog filter below, because the chosen
            // file's extension, lower-cased, selects the export.
            Dictionary<string, System.Action<string>> action = new Dictionary<string, Action<string>>{
                {".txt", CreateReport(s => list.ExportToText(s))},
                {".html", CreateReport(s => list.ExportToHtml(s))},
                {".pdf", CreateReport(s => list.ExportToPdf(s))},
                {".csv", CreateReport(s => list.ExportToCsv(s))},
                {".xlsx", CreateReport(s => list.ExportToXlsx(s))},
                {".xml", CreateReport(s => ds.WriteXml(s))}
            };

            XtraSaveFileDialog sfd = new XtraSaveFileDialog()
            {
                Filter = "Text file|*.txt|Web page|*.html|PDF|*.pdf|CSV (Comma delimited)|*.csv|Excel workbook|*.xlsx|XML file|*.xml",
                FileName = "Dependencies"
            };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Lower-casing lets an upper-case extension such as ".TXT" still select its entry.
                string extension = Path.GetExtension(sfd.FileName).ToLowerInvariant();
                action[extension].Invoke(sfd.FileName);
                MetroMessage.Info(this, "File " + sfd.FileName + " created successfully");
            }
        }

        private void gexDepsNewView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Closes any active in-place editor when the wheel turns, so an edit is ended before
            // the grid scrolls.
            gexDepsNewView.CloseEditor();
        }

        /// <summary>
        /// The detail template's CustomDrawCell subscription points here, and it forwards to the
        /// shared detail drawing handler.
        /// </summary>
        private void gexDepsNewViewDetail_CustomDrawCell_1(object sender, RowCellCustomDrawEventArgs e)
        {
            gexDepsNewViewDetail_CustomDrawCell(sender, e);
        }    

        protected override void Dispose(bool disposing)
        {
            // The components container owns the image collections, BarManager, controller and
            // popup menu created with it in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup. GroupCount 1 makes the first sort entry, colDbName, the group column,
        /// and the rows inside each group are sorted by colObject. The detail template lists
        /// DependencyType and ObjName, and the grid events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxDependencies));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.gexDepsNewViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDependenceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gexDepsNew = new DevExpress.XtraGrid.GridControl();
            this.gexDepsNewView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDbName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.tableLayoutPanel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.lblDependencies = new DevExpress.XtraEditors.LabelControl();
            this.btnCollapse = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpand = new DevExpress.XtraEditors.SimpleButton();
            this.cbIncludeDependentObjects = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlGrid = new DevExpress.XtraEditors.GroupControl();
            this.lblDependentObjects = new DevExpress.XtraEditors.LabelControl();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cxmSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmCheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmUncheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmCheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cxmUncheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.uiPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.dpiAwareImageCollection1 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNewViewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNewView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanel1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncludeDependentObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGrid)).BeginInit();
            this.groupControlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // gexDepsNewViewDetail
            // 
            this.gexDepsNewViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDependenceType,
            this.colObjName});
            this.gexDepsNewViewDetail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gexDepsNewViewDetail.GridControl = this.gexDepsNew;
            this.gexDepsNewViewDetail.Name = "gexDepsNewViewDetail";
            this.gexDepsNewViewDetail.OptionsBehavior.Editable = false;
            this.gexDepsNewViewDetail.OptionsCustomization.AllowColumnMoving = false;
            this.gexDepsNewViewDetail.OptionsCustomization.AllowColumnResizing = false;
            this.gexDepsNewViewDetail.OptionsCustomization.AllowFilter = false;
            this.gexDepsNewViewDetail.OptionsCustomization.AllowGroup = false;
            this.gexDepsNewViewDetail.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.gexDepsNewViewDetail.OptionsDetail.ShowDetailTabs = false;
            this.gexDepsNewViewDetail.OptionsDetail.ShowEmbeddedDetailIndent = DevExpress.Utils.DefaultBoolean.False;
            this.gexDepsNewViewDetail.OptionsSelection.CheckBoxSelectorColumnWidth = 20;
            this.gexDepsNewViewDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gexDepsNewViewDetail.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gexDepsNewViewDetail.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
            this.gexDepsNewViewDetail.OptionsSelection.UseIndicatorForSelection = false;
            this.gexDepsNewViewDetail.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gexDepsNewViewDetail.OptionsView.ShowColumnHeaders = false;
            this.gexDepsNewViewDetail.OptionsView.ShowDetailButtons = false;
            this.gexDepsNewViewDetail.OptionsView.ShowGroupPanel = false;
            this.gexDepsNewViewDetail.OptionsView.ShowIndicator = false;
            this.gexDepsNewViewDetail.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gexDepsNewViewDetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colObjName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gexDepsNewViewDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gexDepsNewViewDetail_CustomDrawCell_1);
            // 
            // colDependenceType
            // 
            this.colDependenceType.FieldName = "DependencyType";
            this.colDependenceType.MaxWidth = 70;
            this.colDependenceType.Name = "colDependenceType";
            this.colDependenceType.Visible = true;
            this.colDependenceType.VisibleIndex = 0;
            this.colDependenceType.Width = 70;
            // 
            // colObjName
            // 
            this.colObjName.FieldName = "ObjName";
            this.colObjName.Name = "colObjName";
            this.colObjName.Visible = true;
            this.colObjName.VisibleIndex = 1;
            // 
            // gexDepsNew
            // 
            this.gexDepsNew.CausesValidation = false;
            gridLevelNode1.LevelTemplate = this.gexDepsNewViewDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gexDepsNew.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gexDepsNew.Location = new System.Drawing.Point(0, 0);
            this.gexDepsNew.MainView = this.gexDepsNewView;
            this.gexDepsNew.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.gexDepsNew.Name = "gexDepsNew";
            this.gexDepsNew.Size = new System.Drawing.Size(537, 310);
            this.gexDepsNew.TabIndex = 5;
            this.gexDepsNew.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gexDepsNewView,
            this.gexDepsNewViewDetail});
            // 
            // gexDepsNewView
            // 
            this.gexDepsNewView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colDbName,
            this.colObject,
            this.colType});
            this.gexDepsNewView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gexDepsNewView.GridControl = this.gexDepsNew;
            this.gexDepsNewView.GroupCount = 1;
            this.gexDepsNewView.GroupFormat = "{1} ";
            this.gexDepsNewView.HtmlImages = this.imageCollection1;
            this.gexDepsNewView.LevelIndent = 22;
            this.gexDepsNewView.Name = "gexDepsNewView";
            this.gexDepsNewView.OptionsCustomization.AllowColumnMoving = false;
            this.gexDepsNewView.OptionsCustomization.AllowColumnResizing = false;
            this.gexDepsNewView.OptionsCustomization.AllowFilter = false;
            this.gexDepsNewView.OptionsCustomization.AllowGroup = false;
            this.gexDepsNewView.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.gexDepsNewView.OptionsDetail.ShowDetailTabs = false;
            this.gexDepsNewView.OptionsSelection.CheckBoxSelectorColumnWidth = 20;
            this.gexDepsNewView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gexDepsNewView.OptionsSelection.MultiSelect = true;
            this.gexDepsNewView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gexDepsNewView.OptionsSelection.UseIndicatorForSelection = false;
            this.gexDepsNewView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.gexDepsNewView.OptionsView.ShowColumnHeaders = false;
            this.gexDepsNewView.OptionsView.ShowGroupPanel = false;
            this.gexDepsNewView.OptionsView.ShowIndicator = false;
            this.gexDepsNewView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gexDepsNewView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDbName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colObject, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gexDepsNewView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gexDepsNewView_CustomDrawCell);
            this.gexDepsNewView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gexDepsNewView_MasterRowExpanded);
            this.gexDepsNewView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gexDepsNewView_PopupMenuShowing);
            this.gexDepsNewView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gexDepsNewView_CellValueChanged);
            this.gexDepsNewView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gexDepsNewView_CellValueChanging);
            this.gexDepsNewView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gexDepsNewView_CustomColumnDisplayText);
            this.gexDepsNewView.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.gexDepsNewView_MouseWheel);
            // 
            // colChecked
            // 
            this.colChecked.FieldName = "Checked";
            this.colChecked.MaxWidth = 10;
            this.colChecked.MinWidth = 10;
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.ShowCaption = false;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 32;
            // 
            // colDbName
            // 
            this.colDbName.FieldName = "DbName";
            this.colDbName.Name = "colDbName";
            this.colDbName.OptionsColumn.AllowEdit = false;
            this.colDbName.Visible = true;
            this.colDbName.VisibleIndex = 1;
            // 
            // colObject
            // 
            this.colObject.FieldName = "Object";
            this.colObject.Name = "colObject";
            this.colObject.OptionsColumn.AllowEdit = false;
            this.colObject.Visible = true;
            this.colObject.VisibleIndex = 1;
            this.colObject.Width = 503;
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tableLayoutPanel1.Controls.Add(this.btnExport);
            this.tableLayoutPanel1.Controls.Add(this.lblDependencies);
            this.tableLayoutPanel1.Controls.Add(this.btnCollapse);
            this.tableLayoutPanel1.Controls.Add(this.btnExpand);
            this.tableLayoutPanel1.Controls.Add(this.cbIncludeDependentObjects);
            this.tableLayoutPanel1.Controls.Add(this.groupControlGrid);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(557, 409);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.AllowFocus = false;
            this.btnExport.AutoSize = true;
            this.btnExport.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnExport.Location = new System.Drawing.Point(461, 43);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(16, 20);
            toolTipItem1.Text = "Export dependencies as txt, html, pdf, \r\ncsv, xlsx or xml";
            superToolTip1.Items.Add(toolTipItem1);
            this.btnExport.SuperTip = superToolTip1;
            this.btnExport.TabIndex = 7;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblDependencies
            // 
            this.lblDependencies.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblDependencies.Appearance.Options.UseFont = true;
            this.lblDependencies.Location = new System.Drawing.Point(14, 16);
            this.lblDependencies.Name = "lblDependencies";
            this.lblDependencies.Size = new System.Drawing.Size(90, 18);
            this.lblDependencies.TabIndex = 6;
            this.lblDependencies.Text = "Dependencies";
            // 
            // btnCollapse
            // 
            this.btnCollapse.AllowFocus = false;
            this.btnCollapse.AutoSize = true;
            this.btnCollapse.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCollapse.Location = new System.Drawing.Point(525, 43);
            this.btnCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new System.Drawing.Size(16, 20);
            toolTipItem2.Text = "Collapse all";
            superToolTip2.Items.Add(toolTipItem2);
            this.btnCollapse.SuperTip = superToolTip2;
            this.btnCollapse.TabIndex = 5;
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.AllowFocus = false;
            this.btnExpand.AutoSize = true;
            this.btnExpand.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnExpand.Location = new System.Drawing.Point(493, 43);
            this.btnExpand.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(16, 20);
            toolTipItem3.Text = "Expand all";
            superToolTip3.Items.Add(toolTipItem3);
            this.btnExpand.SuperTip = superToolTip3;
            this.btnExpand.TabIndex = 4;
            this.btnExpand.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // cbIncludeDependentObjects
            // 
            this.cbIncludeDependentObjects.Location = new System.Drawing.Point(34, 44);
            this.cbIncludeDependentObjects.Name = "cbIncludeDependentObjects";
            this.cbIncludeDependentObjects.Properties.Caption = "Include dependent objects";
            this.cbIncludeDependentObjects.Size = new System.Drawing.Size(148, 19);
            this.cbIncludeDependentObjects.TabIndex = 0;
            this.cbIncludeDependentObjects.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // groupControlGrid
            // 
            this.groupControlGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupControlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlGrid.Controls.Add(this.lblDependentObjects);
            this.groupControlGrid.Controls.Add(this.gexDepsNew);
            this.groupControlGrid.Location = new System.Drawing.Point(10, 75);
            this.groupControlGrid.Name = "groupControlGrid";
            this.groupControlGrid.ShowCaption = false;
            this.groupControlGrid.Size = new System.Drawing.Size(544, 334);
            this.groupControlGrid.TabIndex = 0;
            this.groupControlGrid.Text = "groupControl1";
            // 
            // lblDependentObjects
            // 
            this.lblDependentObjects.Location = new System.Drawing.Point(1, 317);
            this.lblDependentObjects.Name = "lblDependentObjects";
            this.lblDependentObjects.Size = new System.Drawing.Size(63, 13);
            this.lblDependentObjects.TabIndex = 6;
            this.lblDependentObjects.Text = "labelControl1";
            // 
            // BarManager
            // 
            this.BarManager.Controller = this.barAndDockingController1;
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.cxmSelectAll,
            this.cxmCheckAll,
            this.cxmUncheckAll,
            this.cxmCheckSelected,
            this.cxmUncheckSelected});
            this.BarManager.MaxItemId = 5;
            this.BarManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarManager_ItemClick);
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
            this.barDockControlTop.Manager = this.BarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(557, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 409);
            this.barDockControlBottom.Manager = this.BarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(557, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.BarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 409);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(557, 0);
            this.barDockControlRight.Manager = this.BarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 409);
            // 
            // cxmSelectAll
            // 
            this.cxmSelectAll.Caption = "Select all";
            this.cxmSelectAll.Id = 0;
            this.cxmSelectAll.Name = "cxmSelectAll";
            // 
            // cxmCheckAll
            // 
            this.cxmCheckAll.Caption = "Check all";
            this.cxmCheckAll.Id = 1;
            this.cxmCheckAll.Name = "cxmCheckAll";
            // 
            // cxmUncheckAll
            // 
            this.cxmUncheckAll.Caption = "Uncheck all";
            this.cxmUncheckAll.Id = 2;
            this.cxmUncheckAll.Name = "cxmUncheckAll";
            // 
            // cxmCheckSelected
            // 
            this.cxmCheckSelected.Caption = "Check selected";
            this.cxmCheckSelected.Id = 3;
            this.cxmCheckSelected.Name = "cxmCheckSelected";
            // 
            // cxmUncheckSelected
            // 
            this.cxmUncheckSelected.Caption = "Uncheck selected";
            this.cxmUncheckSelected.Id = 4;
            this.cxmUncheckSelected.Name = "cxmUncheckSelected";
            // 
            // uiPopupMenu
            // 
            this.uiPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckSelected)});
            this.uiPopupMenu.Manager = this.BarManager;
            this.uiPopupMenu.Name = "uiPopupMenu";
            this.uiPopupMenu.Popup += new System.EventHandler(this.uiPopupMenu_Popup);
            // 
            // dpiAwareImageCollection1
            // 
            this.dpiAwareImageCollection1.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection1.Stream")));
            // 
            // AxDependencies
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AxDependencies";
            this.Size = new System.Drawing.Size(557, 409);
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNewViewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDepsNewView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanel1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncludeDependentObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGrid)).EndInit();
            this.groupControlGrid.ResumeLayout(false);
            this.groupControlGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
