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
        /// <summary>True for a handle of a data row left after filtering.</summary>
        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < m_rows.Count;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle) || IsGroupRow(rowHandle);
        }

        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && rowHandle >= -m_groups.Count;
        }

        /// <summary>The grouping level of a group row; data rows lie one level below the last group.</summary>
        public int GetRowLevel(int rowHandle)
        {
            return IsGroupRow(rowHandle) ? Group(rowHandle).Level : m_groups.Count == 0 ? 0 : GroupCount;
        }

        /// <summary>The group row holding the row, or InvalidRowHandle.</summary>
        public int GetParentRowHandle(int rowHandle)
        {
            if (IsGroupRow(rowHandle))
            {
                return Group(rowHandle).Parent;
            }
            int index = m_groups.FindIndex(g => g.Children.Contains(rowHandle) && IsDataRow(rowHandle));
            return index < 0 ? GridControl.InvalidRowHandle : -index - 1;
        }

        public int GetChildRowCount(int rowHandle)
        {
            return IsGroupRow(rowHandle) ? Group(rowHandle).Children.Count : 0;
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            return GetChildRowCount(rowHandle) > childIndex && childIndex >= 0 ? Group(rowHandle).Children[childIndex] : GridControl.InvalidRowHandle;
        }

        public object GetGroupRowValue(int rowHandle)
        {
            return IsGroupRow(rowHandle) ? Group(rowHandle).Value : null;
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
            if (rowHandle == GridControl.AutoFilterRowHandle)
            {
                return column?.AutoFilterValue;
            }
            return IsDataRow(rowHandle) && column != null ? ItemValue(m_rows[rowHandle], column) : null;
        }

        /// <summary>The value a column shows for a row object: unbound, a quoted literal expression or its field.</summary>
        private object ItemValue(object item, GridColumn column)
        {
            if (column.UnboundGet != null)
            {
                return column.UnboundGet(item);
            }
            string expr = column.UnboundExpression;
            if (!string.IsNullOrEmpty(expr) && expr.Length >= 2 && expr[0] == '\'' && expr[expr.Length - 1] == '\'')
            {
                return expr.Substring(1, expr.Length - 2);
            }
            return Property(column.FieldName)?.GetValue(item);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor pd = Property(fieldName);
            return row == null || pd == null ? null : pd.GetValue(row);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return DisplayText(column, GetRowCellValue(rowHandle, column), rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle == GridControl.AutoFilterRowHandle && column != null)
            {
                column.AutoFilterValue = value is bool b && !b ? null : value;
                if (GridControl != null && GridControl.IsHandleCreated)
                {
                    GridControl.BeginInvoke(new Action(RefreshData));
                }
                else
                {
                    RefreshData();
                }
            }
            else if (column != null && column.UnboundSet != null)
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

        /// <summary>Re-reads the rows from the data source, applying filters, sorting and grouping.</summary>
        public override void RefreshData()
        {
            if (m_building || InitCount > 0)
            {
                return;
            }
            object focused = GetFocusedRow();
            int focusedGroup = m_focusedRow;
            List<object> selected = GetSelectedRows().Where(IsDataRow).Select(GetRow).ToList();
            m_rows.Clear();
            if (m_list != null)
            {
                foreach (object item in m_list)
                {
                    if (m_columns.All(c => c.FilterInfo.Accepts(Property(c.FieldName)?.GetValue(item)) && AutoFilterAccepts(c, ItemValue(item, c))))
                    {
                        m_rows.Add(item);
                    }
                }
            }
            if (m_sortLock == 0)
            {
                Sort();
            }
            BuildGroups();
            bool typing = GridControl != null && GridControl.ContainsFocus && focusedGroup == GridControl.AutoFilterRowHandle;
            int focus = focused != null ? m_rows.IndexOf(focused) : typing || IsGroupRow(focusedGroup) ? focusedGroup : -1;
            ShowRows(selected.Select(r => m_rows.IndexOf(r)), focus);
        }

        /// <summary>Gives the grid the rows to show, then selects and focuses the given rows (or their shown group rows).</summary>
        private void ShowRows(IEnumerable<int> selected, int focus)
        {
            m_shown.Clear();
            if (OptionsView.ShowAutoFilterRow)
            {
                m_shown.Add(GridControl.AutoFilterRowHandle);
            }
            if (m_groups.Count == 0)
            {
                m_shown.AddRange(Enumerable.Range(0, m_rows.Count));
            }
            for (int i = 0; i < m_groups.Count; i++)
            {
                if (m_groups[i].Level == 0)
                {
                    AddShown(-i - 1);
                }
            }
            m_shownIndex.Clear();
            for (int i = 0; i < m_shown.Count; i++)
            {
                m_shownIndex[m_shown[i]] = i;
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
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    GridColumn column = (GridColumn)c.Tag;
                    c.Visible = ShownInRows(column);
                    c.ReadOnly = !OptionsView.ShowAutoFilterRow && IsReadOnly(column);
                }
                grid.RowCount = grid.Columns.Count == 0 ? 0 : m_shown.Count;
                grid.ClearSelection();
                foreach (int i in selected.Select(ShownIndex).Where(i => i >= 0 && i < grid.RowCount))
                {
                    grid.Rows[i].Selected = true;
                }
            }
            finally
            {
                m_selectionLock--;
            }
            while (focus != GridControl.InvalidRowHandle && ShownIndex(focus) < 0)
            {
                focus = IsValidRowHandle(focus) ? GetParentRowHandle(focus) : GridControl.InvalidRowHandle;
            }
            if (focus == GridControl.InvalidRowHandle)
            {
                focus = m_shown.FirstOrDefault(h => h != GridControl.AutoFilterRowHandle);
            }
            if (ShownIndex(focus) >= 0)
            {
                FocusedRowHandle = focus;
            }
            else
            {
                SetFocused(GridControl.InvalidRowHandle);
            }
            grid.Invalidate();
        }

        private void AddShown(int rowHandle)
        {
            m_shown.Add(rowHandle);
            if (IsGroupRow(rowHandle) && Group(rowHandle).Expanded)
            {
                Group(rowHandle).Children.ForEach(AddShown);
            }
        }

        /// <summary>The grid row showing the handle, or -1.</summary>
        internal int ShownIndex(int rowHandle)
        {
            int index;
            return m_shownIndex.TryGetValue(rowHandle, out index) ? index : -1;
        }

        /// <summary>The handle of the row the grid shows at the index, or InvalidRowHandle.</summary>
        internal int HandleAt(int index)
        {
            return index >= 0 && index < m_shown.Count ? m_shown[index] : GridControl.InvalidRowHandle;
        }

        private bool ShownInRows(GridColumn column)
        {
            return column.Visible && (OptionsView.ShowGroupedColumns || column.GroupIndex < 0);
        }

        public void RefreshRow(int rowHandle)
        {
            if (GridControl != null && ShownIndex(rowHandle) >= 0)
            {
                GridControl.InvalidateRow(ShownIndex(rowHandle));
            }
        }

        public void InvalidateRow(int rowHandle)
        {
            RefreshRow(rowHandle);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            DataGridViewColumn c = FindGridColumn(column);
            if (GridControl != null && c != null && ShownIndex(rowHandle) >= 0)
            {
                GridControl.InvalidateCell(c.Index, ShownIndex(rowHandle));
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
            int index = ShownIndex(rowHandle);
            if (grid == null || index < 0)
            {
                return RowVisibleState.Hidden;
            }
            if (grid.Rows[index].Displayed)
            {
                int full = grid.DisplayedRowCount(false);
                int first = Math.Max(0, grid.FirstDisplayedScrollingRowIndex);
                return index < first + full ? RowVisibleState.Visible : RowVisibleState.PartiallyVisible;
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
            return GridControl != null && ShownIndex(rowHandle) >= 0 && GridControl.Rows[ShownIndex(rowHandle)].Selected;
        }

        /// <summary>Handles of the selected group and data rows, in the order shown.</summary>
        public int[] GetSelectedRows()
        {
            var grid = GridControl;
            if (grid == null)
            {
                return new int[0];
            }
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).Select(HandleAt)
                .Where(IsValidRowHandle).ToArray();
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
            int index = ShownIndex(rowHandle);
            if (GridControl == null || !IsValidRowHandle(rowHandle) || index < 0 || GridControl.Rows[index].Selected == selected)
            {
                return;
            }
            m_selectionLock++;
            try
            {
                GridControl.Rows[index].Selected = selected;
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
                c.AutoFilterValue = null;
            }
            EndSort();
        }

        public void ResetAutoFilterConditions()
        {
            ClearColumnsFilter();
        }

        public void ExpandAllGroups()
        {
            SetExpanded(m_groups, true);
        }

        public void CollapseAllGroups()
        {
            SetExpanded(m_groups, false);
        }

        public void ExpandGroupRow(int rowHandle)
        {
            SetExpanded(m_groups.Where((g, i) => -i - 1 == rowHandle), true);
        }

        public void CollapseGroupRow(int rowHandle)
        {
            SetExpanded(m_groups.Where((g, i) => -i - 1 == rowHandle), false);
        }

        public void ExpandGroupLevel(int level)
        {
            SetExpanded(m_groups.Where(g => g.Level == level), true);
        }

        /// <summary>Expands or collapses the groups (kept across refreshes by their values), keeping selection and focus.</summary>
        private void SetExpanded(IEnumerable<GroupRow> groups, bool expanded)
        {
            foreach (GroupRow g in groups.ToList())
            {
                g.Expanded = expanded;
                if (expanded)
                {
                    m_expandedGroups.Add(g.Key);
                }
                else
                {
                    m_expandedGroups.Remove(g.Key);
                }
            }
            ShowRows(GetSelectedRows(), m_focusedRow);
        }

        /// <summary>Makes the group rows of the grouped columns over the sorted rows.</summary>
        private void BuildGroups()
        {
            m_groups.Clear();
            List<GridColumn> grouped = GroupedColumns;
            var open = new int[grouped.Count];
            for (int row = 0; row < m_rows.Count && grouped.Count > 0; row++)
            {
                bool opened = row == 0;
                for (int level = 0; level < grouped.Count; level++)
                {
                    object value = ItemValue(m_rows[row], grouped[level]);
                    if (opened || !Equals(Group(open[level]).Value, value))
                    {
                        int parent = level == 0 ? GridControl.InvalidRowHandle : open[level - 1];
                        string key = (level == 0 ? string.Empty : Group(parent).Key) + "\u0001" + Convert.ToString(value);
                        m_groups.Add(new GroupRow { Level = level, Column = grouped[level], Value = value, Parent = parent, Key = key, Expanded = m_expandedGroups.Contains(key) });
                        open[level] = -m_groups.Count;
                        if (level > 0)
                        {
                            Group(parent).Children.Add(open[level]);
                        }
                        opened = true;
                    }
                    Group(open[level]).DataRowCount++;
                }
                Group(open[grouped.Count - 1]).Children.Add(row);
            }
        }

        private GroupRow Group(int rowHandle)
        {
            return m_groups[-rowHandle - 1];
        }

        /// <summary>True when the row's value passes the column's auto filter row condition.</summary>
        private static bool AutoFilterAccepts(GridColumn column, object value)
        {
            string wanted = Convert.ToString(column.AutoFilterValue);
            string text = Convert.ToString(value) ?? string.Empty;
            switch (column.OptionsFilter.AutoFilterCondition)
            {
                case AutoFilterCondition.Equals:
                    return wanted.Length == 0 || string.Equals(text, wanted, StringComparison.OrdinalIgnoreCase);
                case AutoFilterCondition.Contains:
                    return text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
                default:
                    return text.StartsWith(wanted, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>A group row: the rows sharing one value of a grouped column under their parent group.</summary>
        private class GroupRow
        {
            public int Level { get; set; }
            public GridColumn Column { get; set; }
            public object Value { get; set; }
            public int Parent { get; set; }
            public string Key { get; set; }
            public bool Expanded { get; set; }
            public int DataRowCount { get; set; }
            public List<int> Children { get; } = new List<int>();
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
