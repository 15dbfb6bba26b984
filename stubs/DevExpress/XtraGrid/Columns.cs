// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Conditions of the auto filter row.</summary>
    public enum AutoFilterCondition { Default, Like, NotLike, Equals, DoesNotEqual, BeginsWith, EndsWith, Contains, DoesNotContain, Greater, GreaterOrEqual, Less, LessOrEqual }

    /// <summary>Kind of a column's filter popup.</summary>
    public enum FilterPopupMode { Default, List, CheckedList, DateSmart, Excel }

    /// <summary>What a column lets the user do (stored; AllowEdit and AllowSort are honoured).</summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>Filter options of a column.</summary>
    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column filter written as "[Field] == value".</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
        {
        }

        public ColumnFilterInfo(string filterString)
        {
            FilterString = filterString;
        }

        public string FilterString { get; private set; }

        /// <summary>True when the value passes the filter (an empty or unreadable filter passes all).</summary>
        internal bool Accepts(object value)
        {
            if (string.IsNullOrEmpty(FilterString))
            {
                return true;
            }
            string[] parts = FilterString.Split(new[] { "==", "=" }, 2, StringSplitOptions.None);
            if (parts.Length != 2)
            {
                return true;
            }
            string wanted = parts[1].Trim().Trim('\'');
            return string.Equals(Convert.ToString(value), wanted, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A column of a grid view; a visible column shows the FieldName value of each row.</summary>
    public class GridColumn
    {
        #region Fields
        private string m_fieldName = string.Empty;
        private string m_caption;
        private bool m_visible;
        private int m_visibleIndex = -1;
        private int m_width = 75;
        private RepositoryItem m_columnEdit;
        private ColumnFilterInfo m_filterInfo = new ColumnFilterInfo();
        private ColumnSortOrder m_sortOrder;
        private int m_groupIndex = -1;
        #endregion

        #region Properties
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public Image Image { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public string UnboundExpression { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public int SortIndex { get; set; } = -1;

        /// <summary>Reads the value of an unbound column from a row object.</summary>
        internal Func<object, object> UnboundGet { get; set; }

        /// <summary>Writes the value of an unbound column to a row object.</summary>
        internal Action<object, object> UnboundSet { get; set; }

        /// <summary>The value typed into the auto filter row for this column, or null.</summary>
        internal object AutoFilterValue { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public Type ColumnType { get { return View?.GetColumnType(this) ?? typeof(object); } }
        public int VisibleWidth { get { return m_visible ? m_width : 0; } }

        /// <summary>The data field the column shows.</summary>
        public string FieldName { get { return m_fieldName; } set { m_fieldName = value ?? string.Empty; Changed(); } }

        /// <summary>The header text (the field name when unset).</summary>
        public string Caption { get { return string.IsNullOrEmpty(m_caption) ? m_fieldName : m_caption; } set { m_caption = value; Changed(); } }

        public string GetCaption()
        {
            return Caption;
        }

        /// <summary>Whether the column is shown; showing it puts it last.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible == value)
                {
                    return;
                }
                m_visible = value;
                if (value && m_visibleIndex < 0)
                {
                    m_visibleIndex = View == null ? 0 : View.VisibleColumns.Count;
                }
                else if (!value)
                {
                    m_visibleIndex = -1;
                }
                Changed();
            }
        }

        /// <summary>Position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_visible ? m_visibleIndex : -1; }
            set
            {
                m_visibleIndex = value;
                m_visible = value >= 0;
                Changed();
            }
        }

        public int Width { get { return m_width; } set { m_width = value; View?.OnColumnWidthChanged(this); } }

        /// <summary>The in-place editor settings (check, spin, button, text ...).</summary>
        public RepositoryItem ColumnEdit { get { return m_columnEdit; } set { m_columnEdit = value; Changed(); } }

        /// <summary>The editor in force (ColumnEdit, or null for the default text editor).</summary>
        public RepositoryItem RealColumnEdit { get { return m_columnEdit; } }

        public ColumnFilterInfo FilterInfo
        {
            get { return m_filterInfo; }
            set { m_filterInfo = value ?? new ColumnFilterInfo(); View?.RefreshData(); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; View?.RefreshData(); }
        }

        /// <summary>Index among grouping columns, -1 when not grouped.</summary>
        public int GroupIndex
        {
            get { return m_groupIndex; }
            set { m_groupIndex = value; View?.RefreshData(); }
        }
        #endregion

        #region Methods
        /// <summary>Groups the view by this column (rows are ordered by it).</summary>
        public void Group()
        {
            if (m_groupIndex < 0)
            {
                GroupIndex = View == null ? 0 : View.GroupCount;
            }
        }

        /// <summary>Stops grouping by this column.</summary>
        public void UnGroup()
        {
            GroupIndex = -1;
        }

        /// <summary>DPI scaling is left to Windows Forms auto scaling.</summary>
        public void UpdateHighDpi()
        {
        }

        private void Changed()
        {
            View?.OnColumnsChanged();
        }

        public override string ToString()
        {
            return Caption;
        }
        #endregion
    }

    /// <summary>A sort order entry of a view.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort order of a view; changing it re-sorts the rows.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView m_view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            m_view = view;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
            {
                Items.Add(info);
                info.Column.SortOrder = info.SortOrder;
            }
            m_view.RefreshData();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            item.Column.SortOrder = item.SortOrder;
        }

        protected override void ClearItems()
        {
            foreach (GridColumnSortInfo info in this)
            {
                info.Column.SortOrder = ColumnSortOrder.None;
            }
            base.ClearItems();
        }
    }

    /// <summary>The columns of a view.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView m_view;

        internal GridColumnCollection(ColumnView view)
        {
            m_view = view;
        }

        /// <summary>The column showing that field, or null.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in this)
            {
                if (c.FieldName == fieldName)
                {
                    return c;
                }
            }
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in this)
            {
                if (c.Name == name)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>Adds a hidden column for the field.</summary>
        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(c);
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns)
            {
                Items.Add(c);
                c.View = m_view;
            }
            m_view.OnColumnsChanged();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = m_view;
            m_view.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            m_view.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_view.OnColumnsChanged();
        }
    }
}
