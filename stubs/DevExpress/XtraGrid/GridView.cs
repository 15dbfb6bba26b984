// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a grid's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl m_grid;

        public string Name { get; set; }
        public object Images { get; set; }
        public object HtmlImages { get; set; }

        /// <summary>The grid that shows the view.</summary>
        public GridControl GridControl
        {
            get { return m_grid; }
            set
            {
                if (m_grid == value)
                {
                    return;
                }
                m_grid = value;
                if (value != null)
                {
                    OnAttached();
                }
            }
        }

        /// <summary>The grid's data source.</summary>
        public object DataSource { get { return m_grid?.DataSource; } }

        public bool IsVisible { get { return m_grid != null && m_grid.Visible; } }

        protected int InitCount { get; private set; }

        public void BeginInit()
        {
            InitCount++;
        }

        public void EndInit()
        {
            InitCount--;
            if (InitCount == 0)
            {
                OnDataSourceChanged();
            }
        }

        /// <summary>Called when the view is attached to its grid.</summary>
        protected abstract void OnAttached();

        /// <summary>Rebuilds the columns and rows from the data source.</summary>
        internal protected abstract void OnDataSourceChanged();

        /// <summary>Re-reads the rows.</summary>
        public abstract void RefreshData();
    }

    /// <summary>A view made of columns.</summary>
    public abstract class ColumnView : BaseView
    {
        public abstract List<GridColumn> VisibleColumns { get; }
        public abstract GridColumnCollection Columns { get; }
        public abstract int GroupCount { get; set; }

        internal abstract void OnColumnsChanged();

        internal abstract void OnColumnWidthChanged(GridColumn column);

        internal abstract Type GetColumnType(GridColumn column);
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    #region Options
    public class GridOptionsView
    {
        private bool m_showAutoFilterRow;
        private bool m_showGroupedColumns;
        private bool m_columnAutoWidth = true;

        /// <summary>Called when an option that changes the shown rows or columns is set.</summary>
        internal Action Changed { get; set; }

        /// <summary>Called when ColumnAutoWidth is set.</summary>
        internal Action AutoWidthChanged { get; set; }

        /// <summary>Spreads the columns over the grid's width; off, each column has its own width.</summary>
        public bool ColumnAutoWidth { get { return m_columnAutoWidth; } set { m_columnAutoWidth = value; AutoWidthChanged?.Invoke(); } }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;

        /// <summary>Shows an editable row above the data rows whose values filter the columns.</summary>
        public bool ShowAutoFilterRow { get { return m_showAutoFilterRow; } set { m_showAutoFilterRow = value; Changed?.Invoke(); } }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public DefaultBoolean ShowVerticalLines { get; set; }

        /// <summary>Shows the grouped columns in the data rows as well.</summary>
        public bool ShowGroupedColumns { get { return m_showGroupedColumns; } set { m_showGroupedColumns = value; Changed?.Invoke(); } }
        public bool ShowDetailButtons { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public int CheckBoxSelectorColumnWidth { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
        public DetailMode DetailMode { get; set; }
        public bool ShowDetailTabs { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public DefaultBoolean ShowEmbeddedDetailIndent { get; set; }
    }

    public class GridOptionsBehavior
    {
        public EditorShowMode EditorShowMode { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool ShowAllTableValuesInFilterPopup { get; set; }
    }
    #endregion

    /// <summary>
    /// A table view over its GridControl (a DataGridView in virtual mode). Data row handles are indexes into
    /// the rows left after filtering and sorting; group rows have the handles -1, -2, ... in the order they
    /// are made; the grid shows the auto filter row, the group rows and the data rows of expanded groups.
    /// </summary>
    public partial class GridView : ColumnView
    {
        #region Fields
        private readonly GridColumnCollection m_columns;
        private readonly GridColumnSortInfoCollection m_sortInfo;
        private readonly List<object> m_rows = new List<object>();
        private IList m_list;
        private PropertyDescriptorCollection m_props;
        private int m_selectionLock;
        private int m_sortLock;
        private bool m_selectionDirty;
        private int m_focusedRow = GridControl.InvalidRowHandle;
        private bool m_building;
        private bool m_editing;
        private object m_editValue;
        private readonly HashSet<int> m_expandedMasters = new HashSet<int>();
        private readonly List<GroupRow> m_groups = new List<GroupRow>();
        private readonly HashSet<string> m_expandedGroups = new HashSet<string>();
        private readonly List<int> m_shown = new List<int>();
        private readonly Dictionary<int, int> m_shownIndex = new Dictionary<int, int>();
        #endregion

        #region Construction
        public GridView()
        {
            m_columns = new GridColumnCollection(this);
            m_sortInfo = new GridColumnSortInfoCollection(this);
            OptionsView.Changed = RefreshData;
            OptionsView.AutoWidthChanged = SizeColumns;
        }

        public GridView(IContainer container)
            : this()
        {
            container?.Add(this);
        }
        #endregion

        #region Properties
        public override GridColumnCollection Columns { get { return m_columns; } }
        public GridColumnSortInfoCollection SortInfo { get { return m_sortInfo; } }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string GroupFormat { get; set; }
        public int FixedLineWidth { get; set; }
        public int LevelIndent { get; set; }

        /// <summary>Shown columns in their order.</summary>
        public override List<GridColumn> VisibleColumns
        {
            get { return m_columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        /// <summary>Columns the rows are grouped by, in group order.</summary>
        public List<GridColumn> GroupedColumns
        {
            get { return m_columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList(); }
        }

        /// <summary>Number of grouping columns; lowering it ungroups the last ones.</summary>
        public override int GroupCount
        {
            get { return GroupedColumns.Count; }
            set
            {
                List<GridColumn> grouped = GroupedColumns;
                for (int i = Math.Max(0, value); i < grouped.Count; i++)
                {
                    grouped[i].UnGroup();
                }
            }
        }

        /// <summary>Columns the rows are sorted by.</summary>
        public List<GridColumn> SortedColumns
        {
            get { return m_columns.Where(c => c.SortOrder != ColumnSortOrder.None).ToList(); }
        }

        /// <summary>Number of group and data rows shown.</summary>
        public int RowCount { get { return m_shown.Count - (OptionsView.ShowAutoFilterRow ? 1 : 0); } }

        public int DataRowCount { get { return m_rows.Count; } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>The focused row, or InvalidRowHandle.</summary>
        public int FocusedRowHandle
        {
            get { return m_focusedRow; }
            set
            {
                var grid = GridControl;
                int index = ShownIndex(value);
                if (grid == null || index < 0 || index >= grid.RowCount)
                {
                    return;
                }
                int col = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
                if (col >= 0)
                {
                    grid.CurrentCell = grid.Rows[index].Cells[col];
                }
                SetFocused(value);
            }
        }

        /// <summary>The column of the focused cell.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                var grid = GridControl;
                return grid?.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                var grid = GridControl;
                DataGridViewColumn c = FindGridColumn(value);
                if (grid != null && c != null && ShownIndex(m_focusedRow) >= 0 && c.Visible)
                {
                    grid.CurrentCell = grid.Rows[ShownIndex(m_focusedRow)].Cells[c.Index];
                }
            }
        }

        /// <summary>The editor open in the focused cell, or null.</summary>
        public BaseEdit ActiveEditor { get { return GridControl?.EditingControl as BaseEdit; } }

        /// <summary>Index of the first row shown.</summary>
        public int TopRowIndex
        {
            get { return GridControl == null ? 0 : Math.Max(0, GridControl.FirstDisplayedScrollingRowIndex); }
            set
            {
                if (GridControl != null && value >= 0 && value < m_shown.Count)
                {
                    GridControl.FirstDisplayedScrollingRowIndex = value;
                }
            }
        }
        #endregion
    }
}
