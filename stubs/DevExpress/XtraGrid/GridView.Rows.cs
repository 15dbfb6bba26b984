// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        #region Rows and values
        /// <summary>True for a handle of a shown data row.</summary>
        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < m_rows.Count;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle);
        }

        /// <summary>Always false: the stand-in shows no group rows.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        public int GetRowLevel(int rowHandle)
        {
            return 0;
        }

        public int GetParentRowHandle(int rowHandle)
        {
            return GridControl.InvalidRowHandle;
        }

        public int GetChildRowCount(int rowHandle)
        {
            return 0;
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            return GridControl.InvalidRowHandle;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            return null;
        }

        /// <summary>The data object of the row, or null.</summary>
        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? m_rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(m_focusedRow);
        }

        /// <summary>The value of the row's field shown by the column.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column != null && column.UnboundGet != null)
            {
                return IsDataRow(rowHandle) ? column.UnboundGet(m_rows[rowHandle]) : null;
            }
            string expr = column?.UnboundExpression;
            if (!string.IsNullOrEmpty(expr) && expr.Length >= 2 && expr[0] == '\'' && expr[expr.Length - 1] == '\'')
            {
                return IsDataRow(rowHandle) ? expr.Substring(1, expr.Length - 2) : null;
            }
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor pd = Property(fieldName);
            return row == null || pd == null ? null : pd.GetValue(row);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return DisplayText(column, GetRowCellValue(rowHandle, column));
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null && column.UnboundSet != null)
            {
                if (IsDataRow(rowHandle))
                {
                    column.UnboundSet(m_rows[rowHandle], value);
                    RefreshRow(rowHandle);
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
                }
            }
            else if (column != null)
            {
                SetRowCellValue(rowHandle, column.FieldName, value);
            }
        }

        /// <summary>Writes the value into the row's field and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor pd = Property(fieldName);
            if (row == null || pd == null || pd.IsReadOnly)
            {
                return;
            }
            pd.SetValue(row, ConvertTo(value, pd.PropertyType));
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, m_columns.ColumnByFieldName(fieldName), value));
        }

        /// <summary>Re-reads the rows from the data source, applying filters and sorting.</summary>
        public override void RefreshData()
        {
            if (m_building || InitCount > 0)
            {
                return;
            }
            object focused = GetFocusedRow();
            HashSet<object> selected = new HashSet<object>(GetSelectedRows().Select(GetRow));
            m_rows.Clear();
            if (m_list != null)
            {
                foreach (object item in m_list)
                {
                    if (m_columns.All(c => c.FilterInfo.Accepts(Property(c.FieldName)?.GetValue(item))))
                    {
                        m_rows.Add(item);
                    }
                }
            }
            if (m_sortLock == 0)
            {
                Sort();
            }
            var grid = GridControl;
            if (grid == null)
            {
                return;
            }
            m_selectionLock++;
            try
            {
                grid.RowCount = 0;
                grid.RowCount = m_rows.Count;
                grid.ClearSelection();
                for (int i = 0; i < m_rows.Count; i++)
                {
                    if (selected.Contains(m_rows[i]))
                    {
                        grid.Rows[i].Selected = true;
                    }
                }
            }
            finally
            {
                m_selectionLock--;
            }
            int index = focused == null ? -1 : m_rows.IndexOf(focused);
            if (index < 0 && m_rows.Count > 0)
            {
                index = 0;
            }
            if (index >= 0)
            {
                FocusedRowHandle = index;
            }
            else
            {
                SetFocused(GridControl.InvalidRowHandle);
            }
            grid.Invalidate();
        }

        public void RefreshRow(int rowHandle)
        {
            if (GridControl != null && IsDataRow(rowHandle))
            {
                GridControl.InvalidateRow(rowHandle);
            }
        }

        public void InvalidateRow(int rowHandle)
        {
            RefreshRow(rowHandle);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            DataGridViewColumn c = FindGridColumn(column);
            if (GridControl != null && c != null && IsDataRow(rowHandle))
            {
                GridControl.InvalidateCell(c.Index, rowHandle);
            }
        }

        public void UpdateCurrentRow()
        {
            GridControl?.EndEdit();
        }

        /// <summary>How much of the row shows in the grid.</summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            var grid = GridControl;
            if (grid == null || !IsDataRow(rowHandle))
            {
                return RowVisibleState.Hidden;
            }
            if (grid.Rows[rowHandle].Displayed)
            {
                int full = grid.DisplayedRowCount(false);
                int first = Math.Max(0, grid.FirstDisplayedScrollingRowIndex);
                return rowHandle < first + full ? RowVisibleState.Visible : RowVisibleState.PartiallyVisible;
            }
            return RowVisibleState.Hidden;
        }
        #endregion

        #region Selection
        /// <summary>Suspends SelectionChanged until EndSelection.</summary>
        public void BeginSelection()
        {
            m_selectionLock++;
        }

        /// <summary>Resumes SelectionChanged and raises it once if the selection changed.</summary>
        public void EndSelection()
        {
            if (m_selectionLock > 0)
            {
                m_selectionLock--;
            }
            if (m_selectionLock == 0 && m_selectionDirty)
            {
                m_selectionDirty = false;
                RaiseSelectionChanged(new SelectionChangedEventArgs());
            }
        }

        public void SelectRow(int rowHandle)
        {
            SetSelected(rowHandle, true);
        }

        public void UnselectRow(int rowHandle)
        {
            SetSelected(rowHandle, false);
        }

        public void InvertRowSelection(int rowHandle)
        {
            SetSelected(rowHandle, !IsRowSelected(rowHandle));
        }

        public bool IsRowSelected(int rowHandle)
        {
            return GridControl != null && IsDataRow(rowHandle) && GridControl.Rows[rowHandle].Selected;
        }

        /// <summary>Handles of the selected rows, in row order.</summary>
        public int[] GetSelectedRows()
        {
            var grid = GridControl;
            if (grid == null)
            {
                return new int[0];
            }
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public void SelectAll()
        {
            BeginSelection();
            for (int i = 0; i < m_rows.Count; i++)
            {
                SelectRow(i);
            }
            EndSelection();
        }

        public void ClearSelection()
        {
            BeginSelection();
            foreach (int i in GetSelectedRows())
            {
                UnselectRow(i);
            }
            EndSelection();
        }

        private void SetSelected(int rowHandle, bool selected)
        {
            if (GridControl == null || !IsDataRow(rowHandle) || GridControl.Rows[rowHandle].Selected == selected)
            {
                return;
            }
            m_selectionLock++;
            try
            {
                GridControl.Rows[rowHandle].Selected = selected;
            }
            finally
            {
                m_selectionLock--;
            }
            RaiseSelectionChanged(new SelectionChangedEventArgs(selected ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle));
        }

        private void RaiseSelectionChanged(SelectionChangedEventArgs e)
        {
            if (m_selectionLock > 0)
            {
                m_selectionDirty = true;
                return;
            }
            SelectionChanged?.Invoke(this, e);
        }
        #endregion

        #region Sorting, grouping and filtering
        public void BeginSort()
        {
            m_sortLock++;
        }

        public void EndSort()
        {
            m_sortLock--;
            if (m_sortLock == 0)
            {
                RefreshData();
            }
        }

        public void ClearSorting()
        {
            m_sortInfo.Clear();
            foreach (GridColumn c in m_columns)
            {
                c.SortOrder = ColumnSortOrder.None;
            }
        }

        public void ClearGrouping()
        {
            BeginSort();
            foreach (GridColumn c in m_columns)
            {
                c.GroupIndex = -1;
            }
            EndSort();
        }

        public void ClearColumnsFilter()
        {
            BeginSort();
            foreach (GridColumn c in m_columns)
            {
                c.FilterInfo = null;
            }
            EndSort();
        }

        public void ResetAutoFilterConditions()
        {
            ClearColumnsFilter();
        }

        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public void ExpandGroupRow(int rowHandle)
        {
        }

        public void CollapseGroupRow(int rowHandle)
        {
        }

        public void ExpandGroupLevel(int level)
        {
        }

        private void Sort()
        {
            var keys = GroupedColumns.Select(c => new KeyValuePair<GridColumn, bool>(c, c.SortOrder != ColumnSortOrder.Descending))
                .Concat(m_columns.Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)
                    .Select(c => new KeyValuePair<GridColumn, bool>(c, c.SortOrder == ColumnSortOrder.Ascending)))
                .ToList();
            if (keys.Count == 0)
            {
                return;
            }
            var sorted = m_rows.OrderBy(r => 0);
            foreach (var key in keys)
            {
                PropertyDescriptor pd = Property(key.Key.FieldName);
                if (pd == null)
                {
                    continue;
                }
                Func<object, object> value = r => pd.GetValue(r);
                sorted = key.Value ? sorted.ThenBy(value, Comparer<object>.Default) : sorted.ThenByDescending(value, Comparer<object>.Default);
            }
            List<object> rows = sorted.ToList();
            m_rows.Clear();
            m_rows.AddRange(rows);
        }
        #endregion

        #region Master-detail
        public int GetRelationCount(int rowHandle)
        {
            return 0;
        }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            return true;
        }

        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex)
        {
            return true;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            return m_expandedMasters.Contains(rowHandle);
        }

        /// <summary>Marks the row expanded and raises MasterRowExpanded.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            if (IsDataRow(rowHandle) && m_expandedMasters.Add(rowHandle))
            {
                MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
            }
        }

        public void CollapseMasterRow(int rowHandle)
        {
            m_expandedMasters.Remove(rowHandle);
        }

        /// <summary>The detail view of an expanded row (none: details are not shown).</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            return null;
        }
        #endregion

        #region Export
        public void ExportToText(string path)
        {
            Export(path, "\t");
        }

        public void ExportToCsv(string path)
        {
            Export(path, ",");
        }

        public void ExportToHtml(string path)
        {
            var sb = new StringBuilder("<html><body><table border=\"1\">\n<tr>");
            List<GridColumn> cols = VisibleColumns;
            foreach (GridColumn c in cols)
            {
                sb.Append("<th>").Append(System.Net.WebUtility.HtmlEncode(c.Caption)).Append("</th>");
            }
            sb.Append("</tr>\n");
            for (int i = 0; i < m_rows.Count; i++)
            {
                sb.Append("<tr>");
                foreach (GridColumn c in cols)
                {
                    sb.Append("<td>").Append(System.Net.WebUtility.HtmlEncode(GetRowCellDisplayText(i, c))).Append("</td>");
                }
                sb.Append("</tr>\n");
            }
            sb.Append("</table></body></html>\n");
            File.WriteAllText(path, sb.ToString());
        }

        /// <summary>Writes the rows as text (no PDF writer in the stand-in).</summary>
        public void ExportToPdf(string path)
        {
            Export(path, "\t");
        }

        /// <summary>Writes the rows as CSV (no XLSX writer in the stand-in).</summary>
        public void ExportToXlsx(string path)
        {
            Export(path, ",");
        }

        private void Export(string path, string separator)
        {
            List<GridColumn> cols = VisibleColumns;
            Func<string, string> quote = s => separator == "," && (s.Contains(",") || s.Contains("\"")) ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(separator, cols.Select(c => quote(c.Caption))));
            for (int i = 0; i < m_rows.Count; i++)
            {
                sb.AppendLine(string.Join(separator, cols.Select(c => quote(GetRowCellDisplayText(i, c) ?? string.Empty))));
            }
            File.WriteAllText(path, sb.ToString());
        }
        #endregion

        #region Helpers
        private PropertyDescriptor Property(string fieldName)
        {
            return string.IsNullOrEmpty(fieldName) || m_props == null ? null : m_props.Find(fieldName, true);
        }

        internal override Type GetColumnType(GridColumn column)
        {
            if (column.UnboundType == UnboundColumnType.Boolean)
            {
                return typeof(bool);
            }
            return Property(column.FieldName)?.PropertyType ?? typeof(object);
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value == DBNull.Value || type.IsInstanceOfType(value))
            {
                return value;
            }
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                return t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            {
                return value;
            }
        }

        private void SetFocused(int rowHandle)
        {
            if (m_focusedRow == rowHandle)
            {
                return;
            }
            m_focusedRow = rowHandle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(rowHandle));
        }
        #endregion
    }
}
