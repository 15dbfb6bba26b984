namespace SelsaRen.Script.UI.Controls
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using SelsaRen.Common.UI.Classes;
    using SelsaRen.Script.CoreProject;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;

    class AxData : XtraUserControl
    {
        #region Private Fields

        private object activator;
        private const int minFieldsHeight = 120;
        private bool m_fieldsPanelVisible;

        private SelsaRen.Script.CoreProject.DataRow selectedObj;
        private DevExpress.XtraGrid.Selection.GridCheckMarksSelection selector;
        private DevExpress.XtraGrid.Selection.GridCheckMarksSelection selectorFields;
        private readonly System.Collections.Hashtable m_controllers = new System.Collections.Hashtable();
        #endregion

        #region Properties

        public bool FieldsPanelVisible
        {
            get { return m_fieldsPanelVisible; }
            set
            {
                if (pnlFields.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden && value)
                {
                    pnlFields.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                }
                pnlFields.Visibility = (m_fieldsPanelVisible = value)
                    ? DevExpress.XtraBars.Docking.DockVisibility.Visible
                    : DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            }
        }

        internal GridView DataGrid
        {
            get { return gexDataView; }
        }

        internal GridView FieldsGrid
        {
            get { return gexFieldsView; }
        }

        internal DockPanel FieldsPanel
        {
            get { return pnlFields; }
        }
        #endregion

        #region Constructor
        public AxData()
        {
            InitializeComponent();
            this.selector = new DevExpress.XtraGrid.Selection.GridCheckMarksSelection(gexDataView);
            this.selector.CheckMarkColumn.Visible = false;
            this.selectorFields = new DevExpress.XtraGrid.Selection.GridCheckMarksSelection(gexFieldsView);
            this.selectorFields.CheckMarkColumn.Visible = false;
            this.selectorFields.refreshGrid += () => this.gexDataView.RefreshData();

            imageCollection1.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked));
            imageCollection1.IsDpiAware = DefaultBoolean.True;
            SetIcons();

            this.colRowFilter.UpdateHighDpi();
            this.gexDataView.UpdateHighDpi();
            this.colDataChecked.UpdateHighDpi();
            this.gexFieldsView.UpdateHighDpi();
            this.colChecked.UpdateHighDpi();
        }

        #endregion

        #region Private methods

        BarButtonItem barButtonItem1;
        BarButtonItem barButtonItem2;
        BarButtonItem barButtonItem3;

        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (System.Drawing.Imaging.ImageAttributes wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
        #region Working with Ax Data selection

        public void ChangeFiledsPanelVisibility()
        {
            this.pnlFields.Visibility = this.pnlFields.Visibility == DockVisibility.Hidden
                ? DockVisibility.Visible
                : DockVisibility.Hidden;
        }

        public void CheckAllAxDataRows(bool isChecked)
        {
            int[] selectedRows = GridViewHelper.GetAllRows(this.gexDataView);

            try
            {
                gexDataView.BeginSelection();
                gexDataView.ClearSelection();

                foreach (int rowHandle in selectedRows)
                {
                    if (this.gexDataView.IsDataRow(rowHandle))
                    {
                        CoreProject.IGridData hObject =
                            this.gexDataView.GetRow(rowHandle) as CoreProject.IGridData;
                        if (hObject != null)
                        {
                            hObject.Checked = isChecked;
                            //Mark row
                            if (isChecked)
                            {
                                this.gexDataView.SelectRow(rowHandle);
                            }
                        }
                    }
                }
            }
            finally
            {
                gexDataView.EndSelection();
            }

        }

        public void CheckAllData()
        {
            var grid = this.gexDataView;
            this.CheckAll(grid);
        }

        public void CheckSelected(GridView grid)
        {
            CheckObjects(grid, true, onlySelected: true);
        }

        public void CheckSelectedAxDataRows(bool isChecked)
        {
            int[] selectedRows = GridViewHelper.GetAllRows(this.gexDataView);
            foreach (int rowHandle in selectedRows)
            {
                if (this.gexDataView.IsDataRow(rowHandle))
                {
                    CoreProject.IGridData hObject =
                        this.gexDataView.GetRow(rowHandle) as CoreProject.IGridData;
                    if ((hObject != null) && (this.gexDataView.IsRowSelected(rowHandle)))
                    {
                        hObject.Checked = isChecked;
                    }
                }
            }

        }

        public void CheckSelectedData()
        {
            var grid = this.gexDataView;
            this.CheckSelected(grid);
        }

        #endregion

        public void SetWhereEclipseIcon()
        {
            ImageCollection imageWhere = new ImageCollection();
            Bitmap resized = ResizeImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Where), 7, 7);

            imageWhere.AddImage(resized);
            imageWhere.IsDpiAware = DefaultBoolean.True;

            this.rowFilterButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            this.rowFilterButtonEdit.Buttons[0].ImageOptions.ImageList = imageWhere;
            this.rowFilterButtonEdit.Buttons[0].ImageOptions.ImageIndex = 0;
        }

        public void SyncAxDataDataToGui()
        {
            GridViewHelper.FieldToCheck(gexDataView);
        }

        public void UncheckAllData()
        {
            var grid = this.gexDataView;
            this.UncheckAll(grid);
        }

        public void UncheckSelected(GridView grid)
        {
            CheckObjects(grid, false, onlySelected: true);
        }

        public void UncheckSelectedData()
        {
            var grid = this.gexDataView;
            this.UncheckSelected(grid);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // don't run this code in design mode
            if (DesignMode)
            {
                return;
            }

            if (ScriptProject.Instance.CheckedDbs.Count > 1)
            {
                this.gexDataView.CollapseAllGroups();
            }
            else if (ScriptProject.Instance.CheckedDbs.Count == 1)
            {
                this.gexDataView.ExpandAllGroups();
            }

            this.gexDataView.OptionsView.ColumnAutoWidth = false;
            this.gexDataView.BestFitColumns();
            this.gexDataView.Columns[1].Width += HighDpi.GetSizeDpiScaled(24);
        }

        private void CheckAll(GridView grid)
        {
            CheckObjects(grid, true);
        }

        private void CheckAllFields(CoreProject.DataRow row, bool state = true)
        {
            foreach (CoreProject.FieldRow field in row.Fields.Values)
            {
                field.Checked = state;
            }
        }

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
        
            foreach (int rowHandle in rows)
            {
                object hObject = grid.GetRow(rowHandle);
                if (hObject != null)
                {
                    if (hObject is CoreProject.DataRow)
                    {
                        (hObject as CoreProject.DataRow).Checked = state;
                        this.CheckAllFields(hObject as CoreProject.DataRow, state);
                    }
                    else
                    {
                        (hObject as CoreProject.FieldRow).Checked = state;
                    }
                }

                // update fields if table is checked
                if (grid == this.gexDataView && hObject is CoreProject.DataRow)
                {
                    this.CheckAllFields(hObject as CoreProject.DataRow, state);
                }
            }

            this.gexDataView.RefreshData();
            this.gexFieldsView.RefreshData();
        }

        private void dockManager1_Sizing(object sender, SizingEventArgs e)
        {
            if (e.NewSize.Height < minFieldsHeight)
            {
                e.Cancel = true;
            }
        }

        private void EditAlias(CoreProject.DataRow row)
        {
            string realName = row.Alias;
            Forms.InputForm iForm = new Forms.InputForm(row.FullQualifiedName, realName);
            if (iForm.ShowDialog() == DialogResult.OK)
            {
                row.Alias = iForm.NewAlias;
                this.gexDataView.RefreshData();
            }
        }

        private void EditMaxRows(CoreProject.DataRow row)
        {
            int maxRows = row.Top;
            Forms.InputForm iForm = new Forms.InputForm(row.FullQualifiedName, maxRows);
            if (iForm.ShowDialog() == DialogResult.OK)
            {
                row.Top = iForm.NewMaxRows;
                this.gexDataView.RefreshData();
            }
        }

        private void EditWhereForObject(CoreProject.DataRow row)
        {
            string where = row.Where;
            Forms.WhereForm.Intellisence[] objectsForIntellisence =
                ScriptProject.Instance.Model.GetObjectsForIntellisence(row);
            var conn = ScriptProject.Instance.Database.DatabaseInfo;
            //Other database
            string server = conn.ServerName;
            string database = row.Database;
            string userName = conn.Login;
            string password = conn.Password;
            bool trusted = ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection;

            SelsaRen.Common.Db.Database database2 =
                new SelsaRen.Common.Db.Database(
                    new SelsaRen.Common.Db.CurrentSession(server, database, trusted, userName, password,
                        ScriptProject.Instance.Database.DatabaseInfo.AuthenticationMethod, true));
            Image typeImage = ObjectTypeImageHelper.GetImageByClass(row.Type);

            if (Forms.WhereForm.ShowWhere(Forms.MainForm.Instance,
                string.Empty, row.GetQulifiedName(CoreProject.ScriptCore.Instance), ref @where, database2, string.Empty,
                true, objectsForIntellisence, typeImage))
            {
                row.Where = where;
                this.gexDataView.RefreshRowCell(this.gexDataView.FocusedRowHandle, this.colRowFilter);
            }
        }

        private string GetCustomColumnDisplayText(string groupValueText, int rowHandle = int.MinValue)
        {
            string image = "";
            if (rowHandle == int.MinValue)
            {
                image = "Database";
            }
            else
            {
                string objType = (this.gexDataView.GetRow(rowHandle) as CoreProject.DataRow).ObjectTypeName;
                image = string.Format("{0}", objType);
            }
            return string.Format(@"<image={0}> {1}", image, groupValueText);
        }

        private void gexData_DoubleClick(object sender, EventArgs e)
        {
            GridView view = this.gexDataView;
            GridHitInfo hitInfo = view.CalcHitInfo(PointToClient(Control.MousePosition));
            this.selectedObj = this.gexDataView.GetRow(hitInfo.RowHandle) as CoreProject.DataRow;
            if (view.IsDataRow(hitInfo.RowHandle))
            {
                var controllerClass =
                    new SelsaRen.Script.Controllers.MiscViewDdlController(string.Empty);
                controllerClass.Execute();
            }
        }

        private void gexData_Load(object sender, EventArgs e)
        {
            var topRow = this.gexDataView.TopRowIndex;
            this.gexDataView.FocusedRowHandle = topRow;
        }

        private void gexData_PaintEx(object sender, PaintExEventArgs e)
        {

        }

        private void gexDataView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var s = sender as GridView;
            if (!s.IsDataRow(e.RowHandle)) { return; }

            var row = s.GetRow(e.RowHandle) as CoreProject.BaseRow;
            var dataRow = s.GetRow(e.RowHandle) as CoreProject.DataRow;
            Image empty;
            var image = ObjectTypeImageHelper.GetImageByClass(row.Type);

            if (e.Column == this.colDataName)
            {
                GridViewHelper.InsertCellImage(e.Cell, image);
                return;
            }

            //Top
            if (e.Column == this.colMax)
            {
                if (int.Parse(e.CellValue.ToString()) <= 0)
                {
                    //Hide
                    e.DisplayText = string.Empty;
                }
                return;
            }

            //Identity
            if (e.Column == this.colIndentity)
            {
                if (dataRow.HasIdentity)
                {
                    empty = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                }
                e.DisplayText = string.Empty; ;
                return;
            }

            //Fields
            if (e.Column == this.colFields)
            {
                if (dataRow.FieldImage == "Selected")
                {
                    empty = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                }
                e.DisplayText = string.Empty;
                return;
            }

            //Triggers
            if (e.Column == this.colTriggers)
            {
                e.DisplayText = string.Empty;
                return;
            }

            //Where in
            if (e.Column == this.colRowFilter)
            {
                if (!String.IsNullOrEmpty(dataRow.Where))
                {
                    Image imageWhere = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                    GridViewHelper.InsertCellImageCentered(e.Cell, imageWhere);
                }
                e.DisplayText = string.Empty;
                return;
            }
        }

        private void gexDataView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = this.gexDataView;
            GridHitInfo hitInfo = this.gexDataView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell && hitInfo.Column.RealColumnEdit is RepositoryItemCheckEdit)
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                view.FocusedColumn = hitInfo.Column;
                view.FocusedRowHandle = hitInfo.RowHandle;
                view.ShowEditor();
                CheckEdit checkEdit = view.ActiveEditor as CheckEdit;
                if (checkEdit == null)
                {
                    return;
                }
                checkEdit.Toggle();
                view.CloseEditor();
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        private void gexDataView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var grid = sender as GridView;
            PopupMenu contextMenu = (grid == this.gexDataView) ? uiDataMenu : uiFieldsMenu;
            if (e.HitInfo.InDataRow)
            {
                e.Allow = false;
                this.activator = sender;
                contextMenu.ShowPopup(Control.MousePosition);
                return;
            }
            if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
            {
                GridViewHelper.ScaleDpiContextMenuItemsIcons(e.Menu);
            }
        }

        private void gexDataView_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            //HighDpi support
            RepositoryItemComboBox cb = e.ComboBox;
            int minWidth = HighDpi.GetSizeDpiScaled(140);
            int minHeight = HighDpi.GetSizeDpiScaled(90);
            cb.PopupFormMinSize = new Size(minWidth, minHeight);
        }

        private void gexDataView_ShownEditor(object sender, EventArgs e)
        {
            GridView grid = sender as GridView;
            if (grid.FocusedColumn == this.colMax && grid.FocusedRowHandle != GridControl.AutoFilterRowHandle)
            {
                var spinEdit = grid.ActiveEditor as SpinEdit;
                if (int.Parse(spinEdit.Value.ToString()) == -1)
                {
                    //All
                    spinEdit.Value = 0;
                }
            }
        }

        private void gexFieldsView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var field = (sender as GridView).GetRow(e.RowHandle) as CoreProject.FieldRow;

            if (e.Column == this.colName)
            {
                Image image;
                if (field.IsInPrimaryKey)
                {
                    image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Key);
                }
                else
                {
                    image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Field);
                }
                GridViewHelper.InsertCellImage(e.Cell, image);
                return;
            }

            //Identity column
            if (e.Column == this.colIndentety)
            {
                if (field.IsIdentity)
                {
                    Image img = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                    GridViewHelper.InsertCellImageCentered(e.Cell, img);
                }
                return;
            }

            //Nullable column
            if (e.Column == this.colNullable)
            {
                if (field.IsNullable)
                {
                    Image img = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                    GridViewHelper.InsertCellImageCentered(e.Cell, img);
                }
                e.DisplayText = string.Empty;
                return;
            }

            //Guid column
            if (e.Column == this.colGuid)
            {
                if (field.IsGuid)
                {
                    Image img = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                    GridViewHelper.InsertCellImageCentered(e.Cell, img);
                }
                e.DisplayText = string.Empty;
                return;
            }

            //Timestapm column
            if (e.Column == this.colTimestamp)
            {
                if (field.IsTimestamp)
                {
                    Image img = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                    GridViewHelper.InsertCellImageCentered(e.Cell, img);
                }
                e.DisplayText = string.Empty;
                return;
            }
        }

        private void grid_CustomColumnDisplayText(object sender,
            DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (!e.IsForGroupRow) { return; }

            var groupHandle = e.GroupRowHandle;
            int visibleRowCount = 0;

            // Retrieves the specified child row handle based on its index within the specified group. 
            int childRowHandle = this.gexDataView.GetChildRowHandle(groupHandle, visibleRowCount);

            if (e.Column.FieldName == "ObjectTypeName")
            {
                e.DisplayText = GetCustomColumnDisplayText(e.Value.ToString(), childRowHandle);
            }
            else if (e.Column.FieldName == "Database")
            {
                e.DisplayText = GetCustomColumnDisplayText(e.Value.ToString());
            }
        }

        private void MainMenuBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridView view = this.activator as GridView;
            Point point = PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = view.CalcHitInfo(point);

            if (e.Item == this.cxmRefresh)
            {
                var controllerClass =
                    new SelsaRen.Script.Controllers.RunRefreshController(string.Empty);
                controllerClass.Execute();
            }
            else if (e.Item == this.cxmScript)
            {
                var controllerClass =
                    new SelsaRen.Script.Controllers.RunWizardController(string.Empty);
                controllerClass.Execute();
            }
            else if (e.Item == this.cxmEditSettings)
            {
                var controllerClass =
                    new SelsaRen.Script.Controllers.FileEditProjController(string.Empty);
                controllerClass.Execute();
            }
            else if (e.Item == this.cxmViewDDL)
            {
                var controllerClass =
                    new SelsaRen.Script.Controllers.MiscViewDdlController(string.Empty);
                controllerClass.Execute();
            }
            else if (e.Item == this.cxmEditAlias)
            {
                this.EditAlias(selectedObj);
            }
            else if (e.Item == this.cxmEditSQLClause)
            {
                this.EditWhereForObject(selectedObj);
            }
            else if (e.Item == this.cxmEditMaxValue)
            {
                this.EditMaxRows(selectedObj);
            }
            else if (e.Item == this.cxmSelectAll)
            {
                view.SelectAll();
            }
            else if (e.Item == this.cxmCheckAll)
            {
                this.CheckAll(view);
            }
            else if (e.Item == this.cxmUncheckAll)
            {
                this.UncheckAll(view);
            }
            else if (e.Item == this.cxmCheckSelected)
            {
                this.CheckSelected(view);
            }
            else if (e.Item == this.cxmUncheckSelected)
            {
                this.UncheckSelected(view);
            }
            else if (e.Item == this.cxmGroupByDatabase)
            {
                Forms.MainForm.Instance.cmdGroupByDatabase.Checked = this.cxmGroupByDatabase.Down;
                ApplicationOptions.Instance.GroupByDatabase = !ApplicationOptions.Instance.GroupByDatabase;
                Controllers.GroupByDatabaseController.UpdateGridViewGroups(this.gexDataView);
                Controllers.GroupByDatabaseController.UpdateGridGroups(this.gexDataView);
            }
            else if (e.Item == this.cxmGroupByType)
            {
                Forms.MainForm.Instance.cmdGroupByType.Checked = this.cxmGroupByType.Down;
                ApplicationOptions.Instance.GroupByType = !ApplicationOptions.Instance.GroupByType;
                Controllers.GroupByTypeController.UpdateGridViewGroups(this.gexDataView);
                Controllers.GroupByTypeController.UpdateGridGroups(this.gexDataView);
            }
            else if (e.Item == this.cxmExpandAll)
            {
                if (hitInfo.InGroupRow)
                {
                    view.ExpandGroupRow(hitInfo.RowHandle);
                }
                else
                {
                    Forms.MainForm.Instance.ExecuteController("cmdExpandGroups");
                    gexData.Refresh();
                }
            }
            else if (e.Item == this.cxmCollapseAll)
            {
                if (hitInfo.InGroupRow)
                {
                    view.CollapseGroupRow(hitInfo.RowHandle);
                }
                else
                {
                    Forms.MainForm.Instance.ExecuteController("cmdCollapseGroups");
                    gexData.Refresh();
                }
            }
            view.RefreshData();
        }

        private void pnlFields_ClosedPanel(object sender, DockPanelEventArgs e)
        {
            Forms.MainForm.Instance.PerformColumnsButtonUncheck();
            Forms.MainForm.Instance.SetColumnsToolTip();
        }

        void SetGroupHeaderIcons()
        {
            groupRowHeaderImages.IsDpiAware = DefaultBoolean.True;
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Database), "Database");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.DataType), "DataType");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Default), "Default");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.FullTextCatalog), "FullTextCatalog");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Function), "Function");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Procedure), "Procedure");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Role), "Role");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Rule), "Rule");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Table), "Table");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Trigger), "Trigger");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.User), "User");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.View), "View");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Assembliy), "Assembliy");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Contract), "Contract");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Credential), "Credential");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.DdlTrigger), "DdlTrigger");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.EventNotification), "EventNotification");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.FullTextStopList), "FullTextStopList");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.MessageType), "MessageType");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.PartitionFunction), "PartitionFunction");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.PartitionScheme), "PartitionScheme");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Queue), "Queue");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.RemoteServiceBinding), "RemoteServiceBinding");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Route), "Route");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Schema), "Schema");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.SearchPropertyList), "SearchPropertyList");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Sequence), "Sequence");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Service), "Service");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Synonym), "Synonym");
            groupRowHeaderImages.AddImage(SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.XMLSchemaCollection), "XMLSchemaCollection");
        }

        private void SetIcons()
        {
            //MainMenu
            this.cxmRefresh.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Refresh);
            this.cxmScript.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Script);
            this.cxmEditSettings.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Where);
            this.cxmViewDDL.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.View_ddl);
            this.cxmSelectAll.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Select_all);
            this.cxmCheckAll.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Check_all);
            this.cxmUncheckAll.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Uncheck_all);
            this.cxmCheckSelected.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Check_selected);
            this.cxmUncheckSelected.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Uncheck_selected);
            this.cxmGroupByDatabase.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.DatabaseAdd);
            this.cxmGroupByType.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Objects);
            this.cxmExpandAll.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Data);
            this.cxmCollapseAll.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.DatabaseDelete);
            this.cxmEditFilters.ImageOptions.Image = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Search);

            this.SetGroupHeaderIcons();
            this.SetWhereEclipseIcon();
        }

        private void uiDataMenu_Popup(object sender, EventArgs e)
        {
            GridView view = this.activator as GridView;
            GridHitInfo hitInfo = this.gexDataView.CalcHitInfo(PointToClient(Control.MousePosition));
            this.cxmViewDDL.Enabled = hitInfo.InDataRow;
            this.selectedObj = this.gexDataView.GetRow(hitInfo.RowHandle) as CoreProject.DataRow;
            if (hitInfo.InGroupRow)
            {
                this.cxmExpandAll.Caption = "Expand group";
                this.cxmCollapseAll.Caption = "Collapse group";
            }
            else
            {
                this.cxmExpandAll.Caption = "Expand all";
                this.cxmCollapseAll.Caption = "Collapse all";
            }

            if (view.SelectedRowsCount > 0)
            {
                this.cxmCheckSelected.Visibility = BarItemVisibility.Always;
                this.cxmUncheckSelected.Visibility = BarItemVisibility.Always;
            }
            else
            {
                this.cxmCheckSelected.Visibility = BarItemVisibility.Never;
                this.cxmUncheckSelected.Visibility = BarItemVisibility.Never;
            }

            this.cxmGroupByDatabase.Down = this.gexDataView.GroupedColumns.Contains(this.colDatabase);
            this.cxmGroupByType.Down = this.gexDataView.GroupedColumns.Contains(this.colDataType);
        }

        private void UncheckAll(GridView grid)
        {
            CheckObjects(grid, false);
        }

        private void whereButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            int rowHandle = gexDataView.FocusedRowHandle;
            CoreProject.DataRow row = gexDataView.GetRow(rowHandle) as CoreProject.DataRow;
            this.EditWhereForObject(row);
            this.gexDataView.CloseEditor();
        }

        private void whereButtonEdit_CustomDrawButton(object sender, CustomDrawButtonEventArgs e)
        {
            ButtonEdit be = sender as ButtonEdit;
            if (be == null) return;
            int rowHandle = this.gexDataView.FocusedRowHandle;
            var column = this.gexDataView.FocusedColumn;

            var vi = this.gexDataView.GetViewInfo() as GridViewInfo;
            var rInfo = vi.GetGridRowInfo(rowHandle);
            var cInfo = vi.GetGridCellInfo(rowHandle, column);

            CoreProject.DataRow row = this.gexDataView.GetRow(rowHandle) as CoreProject.DataRow;
            if ((row.Where != null) && (row.Where.Length > 0))
            {
                Rectangle r = be.DisplayRectangle;
                Image img = SelsaRen.Common.UI.IconsExtensions.Small(SelsaRen.Common.UI.Icons.Checked);
                float xPos = ((r.Left + r.Right) / 2) - (img.Size.Width / 2) + 1;
                float yPos = ((r.Top + r.Bottom) / 2) - (img.Size.Height / 2);
                PointF pos = new PointF(xPos, yPos);
                e.Graphics.DrawImage(img, pos);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxData));
            this.gexData = new DevExpress.XtraGrid.GridControl();
            this.gexDataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDataChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFields = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.colRows = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.numMaxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIndentity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colTriggers = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowFilter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rowFilterButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRowFilterButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupRowHeaderImages = new DevExpress.Utils.ImageCollection(this.components);
            this.gexFields = new DevExpress.XtraGrid.GridControl();
            this.gexFieldsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNullable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDefault = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIndentety = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGuid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pnlData = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.MainMenuBar = new DevExpress.XtraBars.BarManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.pnlFields = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.cxmRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.cxmScript = new DevExpress.XtraBars.BarButtonItem();
            this.cxmSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.subCheckUncheck = new DevExpress.XtraBars.BarSubItem();
            this.cxmCheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmUncheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmCheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cxmUncheckSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cxmEditSettings = new DevExpress.XtraBars.BarButtonItem();
            this.cxmViewDDL = new DevExpress.XtraBars.BarButtonItem();
            this.cxmGroupByDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.cxmEditFilters = new DevExpress.XtraBars.BarButtonItem();
            this.subExpandCollapse = new DevExpress.XtraBars.BarSubItem();
            this.cxmExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.cxmEditAlias = new DevExpress.XtraBars.BarButtonItem();
            this.cxmEditSQLClause = new DevExpress.XtraBars.BarButtonItem();
            this.cxmEditMaxValue = new DevExpress.XtraBars.BarButtonItem();
            this.subGroupBy = new DevExpress.XtraBars.BarSubItem();
            this.cxmGroupByType = new DevExpress.XtraBars.BarButtonItem();
            this.uiDataMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.uiFieldsMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gexData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowFilterButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRowHeaderImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexFieldsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.pnlFields.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiDataMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiFieldsMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // gexData
            // 
            this.gexData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.gexData.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gexData.Location = new System.Drawing.Point(0, 0);
            this.gexData.MainView = this.gexDataView;
            this.gexData.Name = "gexData";
            this.gexData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.numMaxEdit,
            this.repositoryItemImageComboBox1,
            this.rowFilterButtonEdit,
            this.repositoryItemImageComboBox2});
            this.gexData.Size = new System.Drawing.Size(1129, 192);
            this.gexData.TabIndex = 5;
            this.gexData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gexDataView});
            this.gexData.PaintEx += new DevExpress.XtraGrid.PaintExEventHandler(this.gexData_PaintEx);
            this.gexData.Load += new System.EventHandler(this.gexData_Load);
            this.gexData.DoubleClick += new System.EventHandler(this.gexData_DoubleClick);
            // 
            // gexDataView
            // 
            this.gexDataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataChecked,
            this.colDataName,
            this.colOwner,
            this.colFields,
            this.colRows,
            this.colMax,
            this.colAlias,
            this.colIndentity,
            this.colTriggers,
            this.colRowFilter,
            this.colRowFilterButton,
            this.colDataType,
            this.colDatabase});
            this.gexDataView.FixedLineWidth = 1;
            this.gexDataView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gexDataView.GridControl = this.gexData;
            this.gexDataView.GroupCount = 2;
            this.gexDataView.GroupFormat = "{1}";
            this.gexDataView.HtmlImages = this.groupRowHeaderImages;
            this.gexDataView.Name = "gexDataView";
            this.gexDataView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gexDataView.OptionsDetail.EnableMasterViewMode = false;
            this.gexDataView.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.gexDataView.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gexDataView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gexDataView.OptionsSelection.MultiSelect = true;
            this.gexDataView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gexDataView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gexDataView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gexDataView.OptionsView.ShowGroupPanel = false;
            this.gexDataView.OptionsView.ShowIndicator = false;
            this.gexDataView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDatabase, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDataType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gexDataView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gexDataView_CustomDrawCell);
            this.gexDataView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gexDataView_PopupMenuShowing);
            this.gexDataView.ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(this.gexDataView_ShowFilterPopupListBox);
            this.gexDataView.ShownEditor += new System.EventHandler(this.gexDataView_ShownEditor);
            this.gexDataView.CustomColumnDisplayText += grid_CustomColumnDisplayText;
            this.gexDataView.MouseDown += gexDataView_MouseDown;
            // 
            // colDataChecked
            // 
            this.colDataChecked.FieldName = "Checked";
            this.colDataChecked.MaxWidth = 25;
            this.colDataChecked.Name = "colDataChecked";
            this.colDataChecked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDataChecked.OptionsColumn.ShowCaption = false;
            this.colDataChecked.Visible = true;
            this.colDataChecked.VisibleIndex = 0;
            this.colDataChecked.Width = 67;
            // 
            // colDataName
            // 
            this.colDataName.Caption = "Name";
            this.colDataName.FieldName = "Name";
            this.colDataName.MinWidth = 60;
            this.colDataName.Name = "colDataName";
            this.colDataName.OptionsColumn.AllowEdit = false;
            this.colDataName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colDataName.Visible = true;
            this.colDataName.VisibleIndex = 1;
            this.colDataName.Width = 274;
            // 
            // colOwner
            // 
            this.colOwner.Caption = "Schema";
            this.colOwner.FieldName = "Owner";
            this.colOwner.MinWidth = 60;
            this.colOwner.Name = "colOwner";
            this.colOwner.OptionsColumn.AllowEdit = false;
            this.colOwner.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colOwner.Visible = true;
            this.colOwner.VisibleIndex = 2;
            this.colOwner.Width = 102;
            // 
            // colFields
            // 
            this.colFields.Caption = "Checked columns";
            this.colFields.ColumnEdit = this.repositoryItemImageComboBox2;
            this.colFields.FieldName = "FieldImage";
            this.colFields.MinWidth = 60;
            this.colFields.Name = "colFields";
            this.colFields.OptionsColumn.AllowEdit = false;
            this.colFields.Visible = true;
            this.colFields.VisibleIndex = 3;
            this.colFields.Width = 92;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "Selected", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "Not Selected", -1)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            this.repositoryItemImageComboBox2.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // colRows
            // 
            this.colRows.Caption = "Rows";
            this.colRows.FieldName = "Rows";
            this.colRows.MinWidth = 60;
            this.colRows.Name = "colRows";
            this.colRows.OptionsColumn.AllowEdit = false;
            this.colRows.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRows.Visible = true;
            this.colRows.VisibleIndex = 4;
            this.colRows.Width = 92;
            // 
            // colMax
            // 
            this.colMax.Caption = "Max";
            this.colMax.ColumnEdit = this.numMaxEdit;
            this.colMax.FieldName = "Top";
            this.colMax.MinWidth = 60;
            this.colMax.Name = "colMax";
            this.colMax.Visible = true;
            this.colMax.VisibleIndex = 5;
            this.colMax.Width = 92;
            // 
            // numMaxEdit
            // 
            this.numMaxEdit.AutoHeight = false;
            this.numMaxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numMaxEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxEdit.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMaxEdit.IsFloatValue = false;
            this.numMaxEdit.Mask.EditMask = "N00";
            this.numMaxEdit.Name = "numMaxEdit";
            // 
            // colAlias
            // 
            this.colAlias.Caption = "Alias";
            this.colAlias.FieldName = "Alias";
            this.colAlias.MinWidth = 60;
            this.colAlias.Name = "colAlias";
            this.colAlias.Visible = true;
            this.colAlias.VisibleIndex = 6;
            this.colAlias.Width = 92;
            // 
            // colIndentity
            // 
            this.colIndentity.AppearanceCell.Options.UseTextOptions = true;
            this.colIndentity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIndentity.Caption = "Identity";
            this.colIndentity.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colIndentity.FieldName = "IdentityImage";
            this.colIndentity.MinWidth = 60;
            this.colIndentity.Name = "colIndentity";
            this.colIndentity.OptionsColumn.AllowEdit = false;
            this.colIndentity.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIndentity.Visible = true;
            this.colIndentity.VisibleIndex = 7;
            this.colIndentity.Width = 60;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "True", 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", "False", -1)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // colTriggers
            // 
            this.colTriggers.Caption = "Triggers";
            this.colTriggers.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colTriggers.FieldName = "TriggerImage";
            this.colTriggers.MinWidth = 60;
            this.colTriggers.Name = "colTriggers";
            this.colTriggers.OptionsColumn.AllowEdit = false;
            this.colTriggers.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTriggers.Visible = true;
            this.colTriggers.VisibleIndex = 8;
            this.colTriggers.Width = 60;
            // 
            // colRowFilter
            // 
            this.colRowFilter.Caption = "Row filter";
            this.colRowFilter.ColumnEdit = this.rowFilterButtonEdit;
            this.colRowFilter.MinWidth = 60;
            this.colRowFilter.Name = "colWhere";
            this.colRowFilter.Visible = true;
            this.colRowFilter.VisibleIndex = 9;
            this.colRowFilter.Width = 172;
            // 
            // rowFilterButtonEdit
            // 
            this.rowFilterButtonEdit.AutoHeight = false;
            this.rowFilterButtonEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rowFilterButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.rowFilterButtonEdit.Name = "rowFilterButtonEdit";
            this.rowFilterButtonEdit.ShowNullValuePromptWhenFocused = true;
            this.rowFilterButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.rowFilterButtonEdit.CustomDrawButton += new DevExpress.XtraEditors.Controls.CustomDrawButtonEventHandler(this.whereButtonEdit_CustomDrawButton);
            this.rowFilterButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.whereButtonEdit_ButtonClick);
            // 
            // colRowFilterButton
            // 
            this.colRowFilterButton.AppearanceCell.Options.UseTextOptions = true;
            this.colRowFilterButton.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRowFilterButton.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
            this.colRowFilterButton.AppearanceHeader.Options.UseBorderColor = true;
            this.colRowFilterButton.ColumnEdit = this.rowFilterButtonEdit;
            this.colRowFilterButton.Name = "colRowFilterButton";
            this.colRowFilterButton.OptionsColumn.AllowMove = false;
            this.colRowFilterButton.OptionsColumn.AllowSize = false;
            this.colRowFilterButton.OptionsColumn.FixedWidth = true;
            this.colRowFilterButton.OptionsColumn.ShowCaption = false;
            this.colRowFilterButton.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colRowFilterButton.Width = 20;
            // 
            // colDataType
            // 
            this.colDataType.Caption = "Type";
            this.colDataType.FieldName = "ObjectTypeName";
            this.colDataType.Name = "colDataType";
            this.colDataType.OptionsColumn.AllowEdit = false;
            this.colDataType.Visible = true;
            this.colDataType.VisibleIndex = 9;
            // 
            // colDatabase
            // 
            this.colDatabase.FieldName = "Database";
            this.colDatabase.Name = "colDatabase";
            this.colDatabase.OptionsColumn.AllowEdit = false;
            this.colDatabase.Visible = true;
            this.colDatabase.VisibleIndex = 10;
            // 
            // groupRowHeaderImages
            // 
            this.groupRowHeaderImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("groupRowHeaderImages.ImageStream")));
            // 
            // gexFields
            // 
            this.gexFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gexFields.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gexFields.Location = new System.Drawing.Point(0, 0);
            this.gexFields.MainView = this.gexFieldsView;
            this.gexFields.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gexFields.MinimumSize = new System.Drawing.Size(0, 171);
            this.gexFields.Name = "gexFields";
            this.gexFields.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gexFields.Size = new System.Drawing.Size(1121, 172);
            this.gexFields.TabIndex = 0;
            this.gexFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gexFieldsView});
            // 
            // gexFieldsView
            // 
            this.gexFieldsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colName,
            this.colType,
            this.colNullable,
            this.colDefault,
            this.colIndentety,
            this.colGuid,
            this.colTimestamp});
            this.gexFieldsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gexFieldsView.GridControl = this.gexFields;
            this.gexFieldsView.Name = "gexFieldsView";
            this.gexFieldsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gexFieldsView.OptionsCustomization.AllowGroup = false;
            this.gexFieldsView.OptionsMenu.EnableColumnMenu = false;
            this.gexFieldsView.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gexFieldsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gexFieldsView.OptionsSelection.MultiSelect = true;
            this.gexFieldsView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gexFieldsView.OptionsView.ColumnAutoWidth = false;
            this.gexFieldsView.OptionsView.ShowGroupPanel = false;
            this.gexFieldsView.OptionsView.ShowIndicator = false;
            this.gexFieldsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gexFieldsView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gexFieldsView_CustomDrawCell);
            this.gexFieldsView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gexDataView_PopupMenuShowing);
            // 
            // colChecked
            // 
            this.colChecked.FieldName = "Checked";
            this.colChecked.MaxWidth = 25;
            this.colChecked.MinWidth = 25;
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colChecked.OptionsColumn.ShowCaption = false;
            this.colChecked.Visible = true;
            this.colChecked.VisibleIndex = 0;
            this.colChecked.Width = 25;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 280;
            // 
            // colType
            // 
            this.colType.Caption = "Data type";
            this.colType.FieldName = "DatatypeAndLength";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 2;
            this.colType.Width = 280;
            // 
            // colNullable
            // 
            this.colNullable.Caption = "Nullable";
            this.colNullable.ColumnEdit = this.repositoryItemTextEdit1;
            this.colNullable.FieldName = "IsNullable";
            this.colNullable.Name = "colNullable";
            this.colNullable.OptionsColumn.AllowEdit = false;
            this.colNullable.OptionsColumn.AllowSize = false;
            this.colNullable.OptionsColumn.FixedWidth = true;
            this.colNullable.Visible = true;
            this.colNullable.VisibleIndex = 3;
            this.colNullable.Width = 60;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colDefault
            // 
            this.colDefault.Caption = "Default";
            this.colDefault.FieldName = "DefaultValue";
            this.colDefault.Name = "colDefault";
            this.colDefault.OptionsColumn.AllowEdit = false;
            this.colDefault.Visible = true;
            this.colDefault.VisibleIndex = 4;
            this.colDefault.Width = 286;
            // 
            // colIndentety
            // 
            this.colIndentety.Caption = "Indentety";
            this.colIndentety.FieldName = "IsIndentety";
            this.colIndentety.Name = "colIndentety";
            this.colIndentety.OptionsColumn.AllowEdit = false;
            this.colIndentety.OptionsColumn.AllowSize = false;
            this.colIndentety.OptionsColumn.FixedWidth = true;
            this.colIndentety.Visible = true;
            this.colIndentety.VisibleIndex = 5;
            this.colIndentety.Width = 60;
            // 
            // colGuid
            // 
            this.colGuid.Caption = "Guid";
            this.colGuid.ColumnEdit = this.repositoryItemTextEdit1;
            this.colGuid.FieldName = "IsGuid";
            this.colGuid.Name = "colGuid";
            this.colGuid.OptionsColumn.AllowEdit = false;
            this.colGuid.OptionsColumn.AllowSize = false;
            this.colGuid.OptionsColumn.FixedWidth = true;
            this.colGuid.Visible = true;
            this.colGuid.VisibleIndex = 6;
            this.colGuid.Width = 60;
            // 
            // colTimestamp
            // 
            this.colTimestamp.Caption = "Timestamp";
            this.colTimestamp.ColumnEdit = this.repositoryItemTextEdit1;
            this.colTimestamp.FieldName = "IsTimestamp";
            this.colTimestamp.Name = "colTimestamp";
            this.colTimestamp.OptionsColumn.AllowEdit = false;
            this.colTimestamp.OptionsColumn.AllowSize = false;
            this.colTimestamp.OptionsColumn.FixedWidth = true;
            this.colTimestamp.Visible = true;
            this.colTimestamp.VisibleIndex = 7;
            this.colTimestamp.Width = 60;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gexData);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(752, 503, 450, 400);
            this.layoutControl1.OptionsView.UseParentAutoScaleFactor = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1129, 194);
            this.layoutControl1.TabIndex = 7;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pnlData,
            this.simpleSeparator1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1129, 194);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // pnlData
            // 
            this.pnlData.Control = this.gexData;
            this.pnlData.FillControlToClientArea = false;
            this.pnlData.Location = new System.Drawing.Point(0, 0);
            this.pnlData.MinSize = new System.Drawing.Size(100, 20);
            this.pnlData.Name = "pnlData";
            this.pnlData.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.pnlData.Size = new System.Drawing.Size(1129, 192);
            this.pnlData.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.pnlData.TextSize = new System.Drawing.Size(0, 0);
            this.pnlData.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 192);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.simpleSeparator1.Size = new System.Drawing.Size(1129, 2);
            this.simpleSeparator1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            // 
            // MainMenuBar
            // 
            this.MainMenuBar.Controller = this.barAndDockingController1;
            this.MainMenuBar.DockControls.Add(this.barDockControlTop);
            this.MainMenuBar.DockControls.Add(this.barDockControlBottom);
            this.MainMenuBar.DockControls.Add(this.barDockControlLeft);
            this.MainMenuBar.DockControls.Add(this.barDockControlRight);
            this.MainMenuBar.DockManager = this.dockManager1;
            this.MainMenuBar.Form = this;
            this.MainMenuBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.cxmRefresh,
            this.cxmScript,
            this.cxmSelectAll,
            this.subCheckUncheck,
            this.cxmEditSettings,
            this.cxmViewDDL,
            this.cxmCheckAll,
            this.cxmUncheckAll,
            this.cxmCheckSelected,
            this.cxmUncheckSelected,
            this.cxmGroupByDatabase,
            this.cxmEditFilters,
            this.subExpandCollapse,
            this.cxmExpandAll,
            this.cxmCollapseAll,
            this.cxmEditAlias,
            this.cxmEditSQLClause,
            this.cxmEditMaxValue,
            this.subGroupBy,
            this.cxmGroupByType});
            this.MainMenuBar.MaxItemId = 23;
            this.MainMenuBar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MainMenuBar_ItemClick);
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
            this.barDockControlTop.Manager = this.MainMenuBar;
            this.barDockControlTop.Size = new System.Drawing.Size(1129, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 394);
            this.barDockControlBottom.Manager = this.MainMenuBar;
            this.barDockControlBottom.Size = new System.Drawing.Size(1129, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.MainMenuBar;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 394);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1129, 0);
            this.barDockControlRight.Manager = this.MainMenuBar;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 394);
            // 
            // dockManager1
            // 
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.MainMenuBar;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.pnlFields});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl"});
            this.dockManager1.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler(this.dockManager1_Sizing);
            // 
            // pnlFields
            // 
            this.pnlFields.AutoScroll = true;
            this.pnlFields.Controls.Add(this.dockPanel1_Container);
            this.pnlFields.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.pnlFields.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pnlFields.ID = new System.Guid("ed4d03b6-ffef-42f2-89b2-267953c3d0a6");
            this.pnlFields.Location = new System.Drawing.Point(0, 194);
            this.pnlFields.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.OriginalSize = new System.Drawing.Size(200, 200);
            this.pnlFields.SavedSizeFactor = 0D;
            this.pnlFields.Size = new System.Drawing.Size(1129, 200);
            this.pnlFields.Text = "Columns";
            this.pnlFields.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.pnlFields_ClosedPanel);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dockPanel1_Container.Controls.Add(this.gexFields);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 24);
            this.dockPanel1_Container.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1121, 172);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Refresh";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // cxmRefresh
            // 
            this.cxmRefresh.Caption = "Refresh";
            this.cxmRefresh.Id = 3;
            this.cxmRefresh.Name = "cxmRefresh";
            // 
            // cxmScript
            // 
            this.cxmScript.Caption = "Script checked objects";
            this.cxmScript.Id = 4;
            this.cxmScript.Name = "cxmScript";
            // 
            // cxmSelectAll
            // 
            this.cxmSelectAll.Caption = "Select all";
            this.cxmSelectAll.Id = 5;
            this.cxmSelectAll.Name = "cxmSelectAll";
            // 
            // subCheckUncheck
            // 
            this.subCheckUncheck.Caption = "Check/Uncheck";
            this.subCheckUncheck.Id = 6;
            this.subCheckUncheck.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCheckSelected, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmUncheckSelected)});
            this.subCheckUncheck.Name = "subCheckUncheck";
            // 
            // cxmCheckAll
            // 
            this.cxmCheckAll.Caption = "Check all";
            this.cxmCheckAll.Id = 9;
            this.cxmCheckAll.Name = "cxmCheckAll";
            // 
            // cxmUncheckAll
            // 
            this.cxmUncheckAll.Caption = "Uncheck all";
            this.cxmUncheckAll.Id = 10;
            this.cxmUncheckAll.Name = "cxmUncheckAll";
            // 
            // cxmCheckSelected
            // 
            this.cxmCheckSelected.Caption = "Check selected";
            this.cxmCheckSelected.Id = 11;
            this.cxmCheckSelected.Name = "cxmCheckSelected";
            // 
            // cxmUncheckSelected
            // 
            this.cxmUncheckSelected.Caption = "Uncheck selected";
            this.cxmUncheckSelected.Id = 12;
            this.cxmUncheckSelected.Name = "cxmUncheckSelected";
            // 
            // cxmEditSettings
            // 
            this.cxmEditSettings.Caption = "Edit current project settings";
            this.cxmEditSettings.Id = 7;
            this.cxmEditSettings.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.cxmEditSettings.Name = "cxmEditSettings";
            // 
            // cxmViewDDL
            // 
            this.cxmViewDDL.Caption = "View DDL for this object";
            this.cxmViewDDL.Id = 8;
            this.cxmViewDDL.Name = "cxmViewDDL";
            // 
            // cxmGroupByDatabase
            // 
            this.cxmGroupByDatabase.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cxmGroupByDatabase.Caption = "Database";
            this.cxmGroupByDatabase.Id = 13;
            this.cxmGroupByDatabase.Name = "cxmGroupByDatabase";
            // 
            // cxmEditFilters
            // 
            this.cxmEditFilters.Caption = "Edit filter for";
            this.cxmEditFilters.Id = 14;
            this.cxmEditFilters.Name = "cxmEditFilters";
            // 
            // subExpandCollapse
            // 
            this.subExpandCollapse.Caption = "Expand/Collapse";
            this.subExpandCollapse.Id = 15;
            this.subExpandCollapse.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmCollapseAll)});
            this.subExpandCollapse.Name = "subExpandCollapse";
            // 
            // cxmExpandAll
            // 
            this.cxmExpandAll.Caption = "Expand all";
            this.cxmExpandAll.Id = 16;
            this.cxmExpandAll.Name = "cxmExpandAll";
            // 
            // cxmCollapseAll
            // 
            this.cxmCollapseAll.Caption = "Collapse all";
            this.cxmCollapseAll.Id = 17;
            this.cxmCollapseAll.Name = "cxmCollapseAll";
            // 
            // cxmEditAlias
            // 
            this.cxmEditAlias.Caption = "Edit object alias";
            this.cxmEditAlias.Id = 18;
            this.cxmEditAlias.Name = "cxmEditAlias";
            // 
            // cxmEditSQLClause
            // 
            this.cxmEditSQLClause.Caption = "Edit SQL Where clause";
            this.cxmEditSQLClause.Id = 19;
            this.cxmEditSQLClause.Name = "cxmEditSQLClause";
            // 
            // cxmEditMaxValue
            // 
            this.cxmEditMaxValue.Caption = "Edit max value";
            this.cxmEditMaxValue.Id = 20;
            this.cxmEditMaxValue.Name = "cxmEditMaxValue";
            // 
            // subGroupBy
            // 
            this.subGroupBy.Caption = "Group by";
            this.subGroupBy.Id = 21;
            this.subGroupBy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmGroupByDatabase),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmGroupByType)});
            this.subGroupBy.Name = "subGroupBy";
            // 
            // cxmGroupByType
            // 
            this.cxmGroupByType.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cxmGroupByType.Caption = "Type";
            this.cxmGroupByType.Id = 22;
            this.cxmGroupByType.Name = "cxmGroupByType";
            // 
            // uiDataMenu
            // 
            this.uiDataMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmScript),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmEditSettings, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmViewDDL),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmEditAlias),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmEditSQLClause),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmEditMaxValue),
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.subCheckUncheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.subGroupBy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.subExpandCollapse, true)});
            this.uiDataMenu.Manager = this.MainMenuBar;
            this.uiDataMenu.Name = "uiDataMenu";
            this.uiDataMenu.Popup += new System.EventHandler(this.uiDataMenu_Popup);
            // 
            // uiFieldsMenu
            // 
            this.uiFieldsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.cxmSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.subCheckUncheck)});
            this.uiFieldsMenu.Manager = this.MainMenuBar;
            this.uiFieldsMenu.Name = "uiFieldsMenu";
            // 
            // AxData
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.pnlFields);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AxData";
            this.Size = new System.Drawing.Size(1129, 394);
            ((System.ComponentModel.ISupportInitialize)(this.gexData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexDataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowFilterButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRowHeaderImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gexFieldsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.pnlFields.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiDataMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiFieldsMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gexData;
        private DevExpress.XtraGrid.Views.Grid.GridView gexDataView;
        private DevExpress.XtraGrid.Columns.GridColumn colDataName;
        private DevExpress.XtraGrid.Columns.GridColumn colOwner;
        private DevExpress.XtraGrid.Columns.GridColumn colFields;
        private DevExpress.XtraGrid.Columns.GridColumn colRows;
        private DevExpress.XtraGrid.Columns.GridColumn colMax;
        private DevExpress.XtraGrid.Columns.GridColumn colAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colIndentity;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggers;
        private DevExpress.XtraGrid.Columns.GridColumn colRowFilter;
        private DevExpress.XtraGrid.Columns.GridColumn colDataType;
        private DevExpress.XtraGrid.Columns.GridColumn colDatabase;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit numMaxEdit;
        private DevExpress.XtraGrid.GridControl gexFields;
        private DevExpress.XtraGrid.Views.Grid.GridView gexFieldsView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colNullable;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDefault;
        private DevExpress.XtraGrid.Columns.GridColumn colIndentety;
        private DevExpress.XtraGrid.Columns.GridColumn colGuid;
        private DevExpress.XtraGrid.Columns.GridColumn colTimestamp;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem pnlData;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rowFilterButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colDataChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraBars.BarManager MainMenuBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu uiDataMenu;
        private DevExpress.XtraBars.BarButtonItem cxmRefresh;
        private DevExpress.XtraBars.BarButtonItem cxmScript;
        private DevExpress.XtraBars.BarButtonItem cxmSelectAll;
        private DevExpress.XtraBars.BarSubItem subCheckUncheck;
        private DevExpress.XtraBars.BarButtonItem cxmEditSettings;
        private DevExpress.XtraBars.BarButtonItem cxmViewDDL;
        private DevExpress.XtraBars.BarButtonItem cxmCheckAll;
        private DevExpress.XtraBars.BarButtonItem cxmUncheckAll;
        private DevExpress.XtraBars.BarButtonItem cxmCheckSelected;
        private DevExpress.XtraBars.BarButtonItem cxmUncheckSelected;
        private DevExpress.XtraBars.BarButtonItem cxmGroupByDatabase;
        private DevExpress.XtraBars.BarButtonItem cxmEditFilters;
        private DevExpress.XtraBars.BarSubItem subExpandCollapse;
        private DevExpress.XtraBars.BarButtonItem cxmExpandAll;
        private DevExpress.XtraBars.BarButtonItem cxmCollapseAll;
        private DevExpress.XtraBars.PopupMenu uiFieldsMenu;
        private DevExpress.Utils.ImageCollection groupRowHeaderImages;
        private DevExpress.XtraBars.BarButtonItem cxmEditAlias;
        private DevExpress.XtraBars.BarButtonItem cxmEditSQLClause;
        private DevExpress.XtraBars.BarButtonItem cxmEditMaxValue;
        private DevExpress.XtraBars.BarSubItem subGroupBy;
        private DevExpress.XtraBars.BarButtonItem cxmGroupByType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel pnlFields;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraGrid.Columns.GridColumn colRowFilterButton;
    }
}
