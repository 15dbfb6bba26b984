// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        #region Events
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseWheel;
        #endregion

        #region Grid wiring
        protected override void OnAttached()
        {
            GridControl grid = GridControl;
            grid.CellValueNeeded += (s, e) => e.Value = CellValue(e.RowIndex, e.ColumnIndex);
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CurrentCellChanged += (s, e) => SetFocused(grid.CurrentCell == null ? GridControl.InvalidRowHandle : HandleAt(grid.CurrentCell.RowIndex));
            grid.SelectionChanged += (s, e) => RaiseSelectionChanged(new SelectionChangedEventArgs());
            grid.CellBeginEdit += (s, e) =>
            {
                int rowHandle = HandleAt(e.RowIndex);
                var args = new CancelEventArgs(IsGroupRow(rowHandle) || (rowHandle != GridControl.AutoFilterRowHandle && IsReadOnly(ColumnOf(e.ColumnIndex))));
                if (!args.Cancel)
                {
                    ShowingEditor?.Invoke(this, args);
                }
                e.Cancel = args.Cancel;
                m_editing = !e.Cancel;
                m_editValue = CellValue(e.RowIndex, e.ColumnIndex);
            };
            grid.EditingControlShowing += (s, e) =>
            {
                if (e.Control is GridEditingTextBox box)
                {
                    box.Bind(ColumnOf(grid.CurrentCell.ColumnIndex)?.ColumnEdit);
                }
                if (ActiveEditor != null)
                {
                    ShownEditor?.Invoke(this, EventArgs.Empty);
                }
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty)
                {
                    OnCurrentCellEdited();
                }
            };
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
            grid.MouseWheel += (s, e) => MouseWheel?.Invoke(this, e);
            grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
            grid.CellMouseClick += OnGroupRowClick;
            grid.CellMouseDoubleClick += OnGroupRowClick;
            grid.RowPrePaint += OnRowPrePaint;
            grid.MouseUp += OnMouseUp;
            grid.ColumnWidthChanged += (s, e) =>
            {
                if (!m_building && e.Column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill && e.Column.Tag is GridColumn c)
                {
                    c.Width = e.Column.Width;
                }
            };
            grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            OnDataSourceChanged();
        }

        /// <summary>Reads the list and its fields from the grid's data source and rebuilds everything.</summary>
        internal protected override void OnDataSourceChanged()
        {
            var grid = GridControl;
            if (grid == null || InitCount > 0)
            {
                return;
            }
            m_list = grid.DataSource == null ? null : ListBindingHelper.GetList(grid.DataSource, grid.DataMember) as IList;
            m_props = m_list == null ? null : ListBindingHelper.GetListItemProperties(m_list);
            if (m_list != null && m_columns.Count == 0 && m_props != null)
            {
                m_building = true;
                int i = 0;
                foreach (PropertyDescriptor pd in m_props)
                {
                    if (pd.IsBrowsable)
                    {
                        m_columns.Add(new GridColumn { FieldName = pd.Name, Name = "col" + pd.Name, Caption = pd.DisplayName, VisibleIndex = i++ });
                    }
                }
                m_building = false;
            }
            BuildGridColumns();
            RefreshData();
        }

        internal override void OnColumnsChanged()
        {
            if (!m_building)
            {
                BuildGridColumns();
            }
        }

        internal override void OnColumnWidthChanged(GridColumn column)
        {
            DataGridViewColumn c = FindGridColumn(column);
            if (c != null && !m_building && c.Width != column.Width)
            {
                c.Width = Math.Max(c.MinimumWidth, column.Width);
            }
        }

        /// <summary>Makes one DataGridView column per view column: check boxes for check editors and bools.</summary>
        private void BuildGridColumns()
        {
            var grid = GridControl;
            if (grid == null || InitCount > 0)
            {
                return;
            }
            m_building = true;
            try
            {
                grid.RowCount = 0;
                grid.Columns.Clear();
                int order = 0;
                foreach (GridColumn column in m_columns.OrderBy(c => c.Visible ? c.VisibleIndex : int.MaxValue))
                {
                    bool check = column.ColumnEdit is RepositoryItemCheckEdit || GetColumnType(column) == typeof(bool);
                    DataGridViewColumn c = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn { ThreeState = false, CellTemplate = new GridCheckCell() }
                        : new DataGridViewColumn(new GridTextCell());
                    c.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                    c.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                    c.Tag = column;
                    c.Visible = ShownInRows(column);
                    c.MinimumWidth = Math.Max(2, column.MinWidth);
                    c.ReadOnly = !OptionsView.ShowAutoFilterRow && IsReadOnly(column);
                    c.SortMode = DataGridViewColumnSortMode.Programmatic;
                    SizeColumn(c, column);
                    grid.Columns.Add(c);
                    c.DisplayIndex = order++;
                }
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.RowCount = grid.Columns.Count == 0 ? 0 : m_shown.Count;
            }
            finally
            {
                m_building = false;
            }
        }

        /// <summary>Sizes the grid's columns as ColumnAutoWidth asks.</summary>
        private void SizeColumns()
        {
            foreach (DataGridViewColumn c in GridControl?.Columns.Cast<DataGridViewColumn>() ?? Enumerable.Empty<DataGridViewColumn>())
            {
                SizeColumn(c, (GridColumn)c.Tag);
            }
        }

        /// <summary>Spreads the column over the grid's width with the others while ColumnAutoWidth is on, else gives it its own width.</summary>
        private void SizeColumn(DataGridViewColumn c, GridColumn column)
        {
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            c.Width = Math.Max(c.MinimumWidth, column.Width);
            if (OptionsView.ColumnAutoWidth && !column.OptionsColumn.FixedWidth)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                c.FillWeight = Math.Max(1, column.Width);
            }
        }

        /// <summary>True when the column's cells of data rows cannot be edited (the auto filter row's always can).</summary>
        private bool IsReadOnly(GridColumn column)
        {
            return !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || !OptionsBehavior.Editable
                || OptionsBehavior.ReadOnly || (column.UnboundSet == null && (Property(column.FieldName)?.IsReadOnly ?? true));
        }

        private object CellValue(int rowIndex, int columnIndex)
        {
            GridColumn column = ColumnOf(columnIndex);
            return column == null ? null : GetRowCellValue(HandleAt(rowIndex), column);
        }

        /// <summary>
        /// Writes an edit that changed the cell's value into the row, once (Mono's grid pushes the value again whenever
        /// it ends or commits an edit), and gives the row back the value the edit began with when ValidateRow refuses it.
        /// </summary>
        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ColumnOf(e.ColumnIndex);
            int rowHandle = HandleAt(e.RowIndex);
            if (column == null || !m_editing || Equals(Convert.ToString(m_editValue), Convert.ToString(e.Value)))
            {
                return;
            }
            m_editing = false;
            SetRowCellValue(rowHandle, column, e.Value);
            if (!IsRowValid(rowHandle))
            {
                SetRowCellValue(rowHandle, column, m_editValue);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnOf(e.ColumnIndex);
            int rowHandle = HandleAt(e.RowIndex);
            if (rowHandle == GridControl.AutoFilterRowHandle)
            {
                e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = SystemColors.Info;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            if (column == null || !IsDataRow(rowHandle))
            {
                return;
            }
            if (RowCellStyle != null)
            {
                var appearance = new AppearanceObject();
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, e.Value, appearance));
                if (appearance.Font != null)
                {
                    e.CellStyle.Font = appearance.Font;
                }
                if (!appearance.ForeColor.IsEmpty)
                {
                    e.CellStyle.ForeColor = appearance.ForeColor;
                }
                if (!appearance.BackColor.IsEmpty)
                {
                    e.CellStyle.BackColor = appearance.BackColor;
                }
            }
            if (!(GridControl.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                e.Value = DisplayText(column, e.Value, rowHandle);
                e.FormattingApplied = true;
            }
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                if (CustomDrawColumnHeader != null)
                {
                    var args = new ColumnHeaderCustomDrawEventArgs(e, column, new AppearanceObject());
                    CustomDrawColumnHeader(this, args);
                    e.Handled = args.Handled;
                }
                return;
            }
            if (CustomDrawCell == null || !IsDataRow(HandleAt(e.RowIndex)))
            {
                return;
            }
            GridCellInfo cell = GetCellInfo(HandleAt(e.RowIndex), column, e.CellBounds);
            var draw = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, cell, new AppearanceObject());
            CustomDrawCell(this, draw);
            var info = cell.ViewInfo as TextEditViewInfo;
            if (draw.Handled)
            {
                e.Handled = true;
            }
            else if (info?.ContextImage != null || draw.DisplayText != cell.DisplayText)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                Rectangle b = info.Bounds;
                int x = b.X + 2;
                if (info.ContextImage != null)
                {
                    e.Graphics.DrawImage(info.ContextImage, x, b.Y + (b.Height - info.ContextImage.Height) / 2);
                    x += info.ContextImage.Width + 2;
                }
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                Color fore = !info.Appearance.ForeColor.IsEmpty ? info.Appearance.ForeColor : selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                TextRenderer.DrawText(e.Graphics, draw.DisplayText, e.CellStyle.Font, new Rectangle(x, b.Y, Math.Max(0, b.Right - x), b.Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
        }

        /// <summary>Raises ValidateRow for a data row; a refused row raises InvalidRowException, whose mode Ignore lets it pass.</summary>
        private bool IsRowValid(int rowHandle)
        {
            if (ValidateRow == null || !IsDataRow(rowHandle))
            {
                return true;
            }
            var args = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow(this, args);
            if (args.Valid)
            {
                return true;
            }
            var invalid = new InvalidRowExceptionEventArgs(rowHandle, args.Row, args.ErrorText);
            InvalidRowException?.Invoke(this, invalid);
            if (invalid.ExceptionMode == ExceptionMode.DisplayError)
            {
                MessageBox.Show(GridControl, invalid.ErrorText, invalid.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return invalid.ExceptionMode == ExceptionMode.Ignore;
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (e.Button != MouseButtons.Left || column == null || column.OptionsColumn.AllowSort == DefaultBoolean.False || !OptionsCustomization.AllowSort)
            {
                return;
            }
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginSort();
            ClearSorting();
            column.SortOrder = order;
            EndSort();
            GridControl.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        /// <summary>Right click: asks PopupMenuShowing, then shows the menu's items.</summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            GridHitInfo hit = CalcHitInfo(e.Location);
            GridMenuType type = hit.InColumnPanel ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            var menu = new GridViewMenu();
            if (type == GridMenuType.Column && OptionsMenu.EnableColumnMenu && hit.Column != null)
            {
                GridColumn column = hit.Column;
                menu.Items.Add(new DXMenuItem("Sort Ascending", (s, a) => { BeginSort(); ClearSorting(); column.SortOrder = ColumnSortOrder.Ascending; EndSort(); }));
                menu.Items.Add(new DXMenuItem("Sort Descending", (s, a) => { BeginSort(); ClearSorting(); column.SortOrder = ColumnSortOrder.Descending; EndSort(); }));
                menu.Items.Add(new DXMenuItem("Clear Sorting", (s, a) => { BeginSort(); ClearSorting(); EndSort(); }));
            }
            var args = new PopupMenuShowingEventArgs(type, menu, hit, e.Location);
            PopupMenuShowing?.Invoke(this, args);
            if (!args.Allow || menu.Items.Count == 0)
            {
                return;
            }
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items)
            {
                DXMenuItem i = item;
                if (i.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                strip.Items.Add(new ToolStripMenuItem(i.Caption, i.GetImage(), (s, a) => i.PerformClick()) { Enabled = i.Enabled });
            }
            strip.Show(GridControl, e.Location);
        }
        #endregion

        #region Group rows
        /// <summary>Draws a group row across the grid: its expand box, the grouped column's caption and value, and its row count.</summary>
        private void OnRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            int rowHandle = HandleAt(e.RowIndex);
            if (!IsGroupRow(rowHandle))
            {
                return;
            }
            GroupRow group = Group(rowHandle);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            Rectangle bounds = e.RowBounds;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Control, bounds);
            Rectangle box = GroupBox(e.RowIndex, group.Level);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
            e.Graphics.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + box.Height / 2, box.Right - 2, box.Top + box.Height / 2);
            if (!group.Expanded)
            {
                e.Graphics.DrawLine(SystemPens.ControlText, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2);
            }
            string text = string.Format("{0}: {1} ({2})", group.Column.Caption, DisplayText(group.Column, group.Value, rowHandle), group.DataRowCount);
            int x = box.Right + 6;
            // The text may name images of HtmlImages as <image=name>: they are drawn in its place.
            foreach (string part in Regex.Split(text, "(<image=[^>]*>)"))
            {
                Match tag = Regex.Match(part, "^<image=([^>]*)>$");
                Image image = tag.Success ? (HtmlImages as ImageCollection)?.Images[tag.Groups[1].Value] : null;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, bounds.Y + (bounds.Height - image.Height) / 2);
                    x += image.Width;
                }
                else if (!tag.Success)
                {
                    TextRenderer.DrawText(e.Graphics, part, GridControl.Font, new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height),
                        selected ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis);
                    x += TextRenderer.MeasureText(e.Graphics, part, GridControl.Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                }
            }
            e.Handled = true;
        }

        /// <summary>The expand box of the group row the grid shows at the index.</summary>
        private Rectangle GroupBox(int index, int level)
        {
            Rectangle bounds = GridControl.GetRowDisplayRectangle(index, false);
            int left = bounds.X + (GridControl.RowHeadersVisible ? GridControl.RowHeadersWidth : 0) + 4 + level * 16;
            return new Rectangle(left, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
        }

        /// <summary>A click on a group row's expand box, or a double click on the row, expands or collapses it.</summary>
        private void OnGroupRowClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int rowHandle = HandleAt(e.RowIndex);
            if (!IsGroupRow(rowHandle) || e.Button != MouseButtons.Left || e.ColumnIndex < 0)
            {
                return;
            }
            Rectangle box = GroupBox(e.RowIndex, Group(rowHandle).Level);
            int x = GridControl.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X + e.X;
            if (e.Clicks > 1 || (x >= box.Left - 2 && x <= box.Right + 2))
            {
                SetExpanded(new[] { Group(rowHandle) }, !Group(rowHandle).Expanded);
            }
        }
        #endregion

        #region Hit testing, layout and editing
        /// <summary>Raises CellValueChanging for the current cell's edit; a check box edit is committed at once.</summary>
        internal void OnCurrentCellEdited()
        {
            GridControl grid = GridControl;
            if (grid?.CurrentCell == null)
            {
                return;
            }
            GridColumn c = ColumnOf(grid.CurrentCell.ColumnIndex);
            object value = grid.CurrentCell is DataGridViewCheckBoxCell ? grid.CurrentCell.EditedFormattedValue : grid.EditingControl?.Text;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(HandleAt(grid.CurrentCell.RowIndex), c, value));
            if (grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>What lies under the point (grid client coordinates).</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo();
            if (GridControl == null)
            {
                return info;
            }
            DataGridView.HitTestInfo hit = GridControl.HitTest(pt.X, pt.Y);
            info.Column = ColumnOf(hit.ColumnIndex);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = HandleAt(hit.RowIndex);
                    info.HitTest = IsGroupRow(info.RowHandle) ? GridHitTest.Row : GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = HandleAt(hit.RowIndex);
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnPanel;
                    break;
                default:
                    info.HitTest = GridControl.RowCount == 0 || hit.Type == DataGridViewHitTestType.None ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        public GridViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        internal GridCellInfo GetCellInfo(int rowHandle, GridColumn column)
        {
            DataGridViewColumn c = FindGridColumn(column);
            Rectangle bounds = GridControl != null && c != null && ShownIndex(rowHandle) >= 0 ? GridControl.GetCellDisplayRectangle(c.Index, ShownIndex(rowHandle), false) : Rectangle.Empty;
            return GetCellInfo(rowHandle, column, bounds);
        }

        private GridCellInfo GetCellInfo(int rowHandle, GridColumn column, Rectangle bounds)
        {
            object value = GetRowCellValue(rowHandle, column);
            return new GridCellInfo(rowHandle, column, bounds, value, DisplayText(column, value, rowHandle), column?.ColumnEdit);
        }

        /// <summary>Opens the editor of the focused cell.</summary>
        public void ShowEditor()
        {
            GridControl?.BeginEdit(true);
        }

        /// <summary>Commits and closes the open editor.</summary>
        public void CloseEditor()
        {
            if (GridControl != null && GridControl.IsCurrentCellInEditMode)
            {
                GridControl.EndEdit();
            }
        }

        /// <summary>Sizes the shown columns to their content.</summary>
        public void BestFitColumns()
        {
            if (GridControl == null)
            {
                return;
            }
            foreach (DataGridViewColumn c in GridControl.Columns)
            {
                if (c.Visible && c.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                {
                    GridControl.AutoResizeColumn(c.Index, DataGridViewAutoSizeColumnMode.AllCells);
                }
            }
        }

        public void Focus()
        {
            GridControl?.Focus();
        }

        /// <summary>Copies the columns and options of another view.</summary>
        public void Assign(GridView view, bool copyEvents)
        {
            m_building = true;
            m_columns.Clear();
            foreach (GridColumn c in view.Columns)
            {
                m_columns.Add(new GridColumn { FieldName = c.FieldName, Name = c.Name, Caption = c.Caption, VisibleIndex = c.VisibleIndex, Width = c.Width, ColumnEdit = c.ColumnEdit });
            }
            m_building = false;
            if (copyEvents)
            {
                CustomDrawCell = view.CustomDrawCell;
                CustomColumnDisplayText = view.CustomColumnDisplayText;
                RowCellStyle = view.RowCellStyle;
            }
            BuildGridColumns();
            RefreshData();
        }

        /// <summary>DPI scaling is left to Windows Forms auto scaling.</summary>
        public void UpdateHighDpi()
        {
        }

        private string DisplayText(GridColumn column, object value, int rowHandle)
        {
            string text = column?.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value)
                : value == null || value == DBNull.Value ? string.Empty
                : !string.IsNullOrEmpty(column?.DisplayFormat.FormatString) && value is IFormattable f ? f.ToString(column.DisplayFormat.FormatString, null)
                : value.ToString();
            if (CustomColumnDisplayText != null && column != null)
            {
                var args = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        private GridColumn ColumnOf(int columnIndex)
        {
            var grid = GridControl;
            return grid == null || columnIndex < 0 || columnIndex >= grid.Columns.Count ? null : grid.Columns[columnIndex].Tag as GridColumn;
        }

        private DataGridViewColumn FindGridColumn(GridColumn column)
        {
            return GridControl?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
        }

        private int FirstVisibleGridColumn()
        {
            DataGridViewColumn c = GridControl?.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return c == null ? -1 : c.Index;
        }
        #endregion
    }

    /// <summary>A check box cell that hands its toggle to the view at once (Mono's grid raises no CurrentCellDirtyStateChanged).</summary>
    internal class GridCheckCell : DataGridViewCheckBoxCell
    {
        protected override void OnContentClick(DataGridViewCellEventArgs e)
        {
            base.OnContentClick(e);
            NotifyToggled();
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyUp(e, rowIndex);
            NotifyToggled();
        }

        private void NotifyToggled()
        {
            if (DataGridView != null && IsInEditMode && EditingCellValueChanged && !DataGridView.IsCurrentCellDirty)
            {
                ((DataGridView as GridControl)?.MainView as GridView)?.OnCurrentCellEdited();
            }
        }
    }

    /// <summary>A text cell edited by a GridEditingTextBox.</summary>
    internal class GridTextCell : DataGridViewTextBoxCell
    {
        public override Type EditType { get { return typeof(GridEditingTextBox); } }
    }

    /// <summary>The in-place editor of text cells: a ButtonEdit taking the column editor's settings.</summary>
    internal class GridEditingTextBox : ButtonEdit, IDataGridViewEditingControl
    {
        private RepositoryItem m_source;

        public override string EditorTypeName { get { return m_source?.EditorTypeName ?? "TextEdit"; } }

        internal void Bind(RepositoryItem source)
        {
            m_source = source;
            Properties.Buttons.Clear();
            if (source is RepositoryItemButtonEdit buttons)
            {
                foreach (EditorButton b in buttons.Buttons)
                {
                    Properties.Buttons.Add(b);
                }
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public object EditingControlFormattedValue { get { return Text; } set { Text = value as string; } }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return Cursors.IBeam; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            Font = style.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End || !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectAll();
            }
        }
    }
}
