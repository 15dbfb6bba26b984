/*
 * Adds Space-key checking, check-state syncing and save/restore of grid state to a GridHelper over
 * a Janus GridEX. When more than one item is selected, KeyDown toggles every selected record and
 * sets lastKeyProcessed, which makes the following KeyUp skip. Otherwise, KeyUp toggles the
 * current row and moves to the next one. Toggles act on the grid check box for field rows and on
 * the IGridData Checked flag for other data, then raise SpacePress for each row and
 * OnApplyFilterIfChecked once. Selection, checked rows, the current row and the scroll position
 * can be saved and restored, matched by cell text rather than by row object.
 */
using System;
using System.Collections;

using Janus.Windows.GridEX;
using System.Collections.Generic;
using System.Windows.Forms;

using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;

using SelsaRen.Script.UI.Controls.AxSelectDbs;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Core;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// Receives each record row whose check state a Space press has toggled.
    /// </summary>
    public delegate void SpacePressEventHandler(GridEXRow row);

    class ScriptGridHelper : GridHelper
    {
        /// <summary>
        /// Set by OnKeyDown and read by OnKeyUp. It is true when a Space press has toggled a
        /// multi-row selection, so the matching KeyUp does nothing.
        /// </summary>
        private bool lastKeyProcessed;

        public event SpacePressEventHandler SpacePress;
        /// <summary>
        /// Runs only while the grid is visible and resets lastKeyProcessed on every key. A
        /// non-Space key, or Space with a single selected row, therefore leaves the work to KeyUp.
        /// Space presses are marked handled here.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (gridControl.Visible)
            {
                lastKeyProcessed = false;
                switch (e.KeyCode)
                {
                    case Keys.Space:
                        e.Handled = true;
                        // With 0 or 1 selected items this stays false, and the toggle happens on
                        // KeyUp instead.
                        lastKeyProcessed = (base.GridControl.SelectedItems.Count > 1);

                        if (lastKeyProcessed)
                        {
                            GridEXRow row;
                            foreach (GridEXSelectedItem item in base.GridControl.SelectedItems)
                            {
                                row = item.GetRow();

                                if (row.RowType == RowType.Record)
                                {
                                    // Field rows use the grid's own check box. Other data rows
                                    // flip IGridData.Checked and are reformatted so they redraw.
                                    // If CheckedEdited is set, the first non-field row consumes it
                                    // and skips its toggle; later rows in the selection are still
                                    // toggled.
                                    if(row.DataRow is FieldRow )
                                    {
                                        row.IsChecked = !row.IsChecked;
                                    }
                                    else
                                    {
                                        if (CheckedEdited)
                                        {
                                            CheckedEdited = false;
                                        }
                                        else
                                        {
                                            if (row.DataRow is IGridData data)
                                            {
                                                data.Checked = !data.Checked;
                                                row.Format();
                                            }
                                        }
                                    }

                                }
                            }

                            // change row's check state in the case if changing occurred outside grid
                            if (SpacePress != null)
                            {
                                // Handlers may change the selection, so it is saved by key first.
                                // The record rows are copied into a separate list before any
                                // handler runs, and the selection is reapplied afterwards.
                                this.SaveSelectedList();
                                System.Collections.ArrayList at = new System.Collections.ArrayList();

                                foreach (GridEXSelectedItem item in base.GridControl.SelectedItems)
                                {
                                    row = item.GetRow();

                                    if (row.RowType == RowType.Record)
                                    {
                                        at.Add(row);
                                    }
                                }

                                foreach (GridEXRow row2 in at)
                                {
                                    SpacePress(row2);
                                }

                                this.RestoreSelectedList();
                            }

                            // Fires once per multi-row press, after all toggles and handlers have
                            // run.
                            NotifyApplyFilterIfChecked();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns early when there is no current row or when KeyDown already handled a multi-row
        /// selection. On Space, group rows and other non-record rows only move the cursor on.
        /// Records are toggled unless the current column acts as a selector, in which case the
        /// cursor only moves. A Col of -1 means there is no current column and counts as a normal
        /// toggle.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (gridControl.Visible)
            {
                GridEXRow row = base.GridControl.GetRow();

                if (row == null)
                {
                    return;
                }
                if (lastKeyProcessed)
                {
                    return;
                }

                switch (e.KeyCode)
                {
                    case Keys.Space:
                        e.Handled = true;
                        if (row.RowType != RowType.Record)
                        {
                            base.GridControl.MoveNext();
                        }
                        else if (row.GridEX.Col == -1 || !row.GridEX.RootTable.Columns[row.GridEX.Col].ActAsSelector)
                        {
                            // A set CheckedEdited consumes this press: the flag is cleared and
                            // neither the toggle nor SpacePress happens. The cursor still moves
                            // and the filter notification still fires.
                            if (CheckedEdited)
                            {
                                CheckedEdited = false;
                            }
                            else
                            {
                                CheckCurrentRow();

                                // change row's check state in the case if changing occurred outside grid
                                if (SpacePress != null)
                                {
                                    SpacePress(row);
                                }
                            }

                            gridControl.MoveNext();
                            NotifyApplyFilterIfChecked();
                        }
                        else
                        {
                            base.GridControl.MoveNext();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Field rows and DatabaseShow rows toggle the grid check box. Any other IGridData toggles
        /// its Checked flag, and Format redraws the row. Non-record rows and rows holding other
        /// data are left as they are.
        /// </summary>
        private void CheckCurrentRow()
        {
            GridEXRow row = gridControl.GetRow();
            if(row == null){
                return;
            } 
            if (row.RowType == RowType.Record)
            {
                if (row.DataRow is FieldRow || row.DataRow is DatabaseShow)
                {
                    row.IsChecked = !row.IsChecked;
                }
                else
                {
                    if (row.DataRow is IGridData data)
                    {
                        data.Checked = !data.Checked;
                        row.Format();
                    }
                }
            }
        }

        #region .ctor
        /// <summary>
        /// Sets of row keys built as Type.Owner.Name from the cell text, with true as the value.
        /// Database is not part of the key, so rows with the same type, owner and name in different
        /// databases collapse into one entry.
        /// </summary>
        private Hashtable selectedList = new Hashtable(1000);
        private Hashtable checkedList = new Hashtable(1000);

        public ScriptGridHelper(GridEX gridEX, bool setSpaceHandler)
            : base(gridEX, setSpaceHandler)
        {
            gridControl.KeyDown += OnKeyDown;
            gridControl.KeyUp += OnKeyUp;
            
            gridControl.GroupsChanging += gridControl_GroupsChanging;
        }

        ~ScriptGridHelper()
        {
            gridControl.KeyDown -= OnKeyDown;
            gridControl.KeyUp -= OnKeyUp;
            gridControl.GroupsChanging -= gridControl_GroupsChanging;
        }

        /// <summary>
        /// Cancels a grouping change whenever GroupByForm.CheckGroupsChanging returns false.
        /// </summary>
        private void gridControl_GroupsChanging(object sender, GroupsChangingEventArgs e)
        {
            e.Cancel = !GroupByForm.CheckGroupsChanging(gridControl, e);
        }
        #endregion

        /// <summary>
        /// Copies each data object's Checked flag onto its grid check box; CheckToField copies in
        /// the other direction. Both walk all rows and recurse into the child rows of group
        /// headers.
        /// </summary>
        public void FieldToCheck()
        {
            FieldToCheck(base.GridControl.GetRows());
        }

        public void CheckToField()
        {
            CheckToField(base.GridControl.GetRows());
        }

        /// <summary>
        /// Records with null or non-IGridData data are skipped. Every non-record row is treated as
        /// a container, and its child rows are visited.
        /// </summary>
        private void FieldToCheck(GridEXRow[] gexRows)
        {
            foreach (GridEXRow row in gexRows)
            {
                if (row.RowType == RowType.Record)
                {
                    if (row.DataRow != null)
                    {
                        if (row.DataRow is IGridData data)
                        {
                            row.IsChecked = data.Checked;
                        }
                    }
                }
                else
                {
                    FieldToCheck(row.GetChildRows());
                }
            }
        }

        private void CheckToField(GridEXRow[] gexRows)
        {
            foreach (GridEXRow row in gexRows)
            {
                if (row.RowType == RowType.Record)
                {
                    if (row.DataRow != null)
                    {
                        if (row.DataRow is IGridData data)
                        {
                            // Copying from the grid also clears Matched on every record it
                            // touches.
                            data.Checked = row.IsChecked;
                            data.Matched = false;
                        }
                    }
                }
                else
                {
                    CheckToField(row.GetChildRows());
                }
            }
        }

        /// <summary>
        /// One-shot flag: when it is set, the next Space toggle of a non-field row is skipped and
        /// the flag is cleared.
        /// </summary>
        public bool CheckedEdited;

        /// <summary>
        /// Applies a check value to every selected DataRow record and to all of its FieldRow
        /// entries, then reformats the row. A group header is expanded into its children only when
        /// it is collapsed. The children of an expanded group are processed only if they are
        /// themselves selected.
        /// </summary>
        public void CheckSelectedDataMode(bool check)
        {
            foreach (GridEXSelectedItem item in gridControl.SelectedItems)
            {
                GridEXRow row = item.GetRow();

                switch (row.RowType)
                {
                    case RowType.Record:
                        if (row.DataRow is DataRow)
                        {
                            ((DataRow)row.DataRow).Checked = check;
                            row.CheckState = check ? RowCheckState.Unchecked : row.CheckState;

                            foreach (FieldRow field in ((DataRow)row.DataRow).Fields.Values)
                            {
                                if (!MainForm.IsCheckedDirect)
                                    field.Checked = false;

                                field.Checked = check;
                            }

                            row.Format();
                        }

                        break;
                    case RowType.GroupHeader:
                        if (!row.Expanded)
                            CheckAllDataMode(row.GetChildRows(), check);

                        break;
                }
            }

            NotifyApplyFilterIfChecked();
        }

        /// <summary>
        /// Sets the value on every DataRow record under the given rows, recursing through
        /// non-record rows.
        /// </summary>
        private void CheckAllDataMode(GridEXRow[] gexRows_, bool b)
        {
            foreach (GridEXRow row in gexRows_)
            {
                if (row.RowType == RowType.Record)
                {
                    if (row.DataRow is DataRow)
                    {
                        ((DataRow)row.DataRow).Checked = b;

                        foreach (FieldRow field in ((DataRow)row.DataRow).Fields.Values)
                            field.Checked = b;

                        row.Format();
                    }
                }
                else
                {
                    CheckAllDataMode(row.GetChildRows(), b);
                }
            }
        }

        /// <summary>
        /// Matched entries are removed from the caller's list, so each entry is applied at most
        /// once. Whatever remains afterwards either had no match or was skipped.
        /// </summary>
        public void CheckRowsDataMode(List<BaseRow> rows)
        {
            CheckRowsDataMode(base.GridControl.GetRows(), rows);
        }

        /// <summary>
        /// Records are matched by Database and Identifier using StrUtilsEx.AreEqual.
        /// </summary>
        public void CheckRowsDataMode(GridEXRow[] gexRows, List<BaseRow> rows)
        {
            foreach (GridEXRow row in gexRows)
            {
                if (row.RowType == RowType.Record)
                {
                    if (row.DataRow is DataRow item)
                    {
                        for (int i = 0; i < rows.Count; i++)
                        {
                            BaseRow row2 = rows[i];

                            if (StrUtilsEx.AreEqual(item.Database, row2.Database) && StrUtilsEx.AreEqual(item.Identifier, row2.Identifier))
                            {
                                // This condition is true only when both flags are true, so an
                                // entry that would check an already checked row is skipped and
                                // stays in the list. For example, an entry of true on an unchecked
                                // row applies true, and an entry of false always applies false.
                                if (row2.Checked && (!row2.Checked || item.Checked))
                                {
                                    break;
                                }
                                ((DataRow)row.DataRow).Checked = row2.Checked;

                                foreach (FieldRow field in item.Fields.Values)
                                    field.Checked = row2.Checked;

                                // Removing at index i is safe because the loop breaks immediately
                                // afterwards.
                                rows.RemoveAt(i);
                                row.Format();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    CheckRowsDataMode(row.GetChildRows(), rows);
                }
            }
        }

        /// <summary>
        /// Uses the same matching and skip rule as CheckRowsDataMode, but for a single database and
        /// identifier.
        /// </summary>
        public void CheckRowDataMode(bool b, string dbName, string identifier)
        {
            CheckRowDataMode(base.GridControl.GetRows(), b, dbName, identifier);
        }

        private void CheckRowDataMode(GridEXRow[] gexRows_, bool b, string dbName, string identifier)
        {
            foreach (GridEXRow row in gexRows_)
            {
                if (row.RowType == RowType.Record)
                {
                    if (row.DataRow is DataRow item)
                    {
                        if (StrUtilsEx.AreEqual(item.Database, dbName) && StrUtilsEx.AreEqual(item.Identifier, identifier))
                        {
                            if (b && (!b || item.Checked))
                            {
                                break;
                            }
                            ((DataRow)row.DataRow).Checked = b;

                            foreach (FieldRow field in item.Fields.Values)
                                field.Checked = b;

                            row.Format();
                            // This break only ends the loop at the current depth. Outer levels
                            // keep searching their remaining siblings, so matching rows in other
                            // groups are also set.
                            break;
                        }
                    }
                }
                else
                {
                    CheckRowDataMode(row.GetChildRows(), b, dbName, identifier);
                }
            }
        }

        /// <summary>
        /// Identifies a row by the text of its Database, Type, Owner and Name cells.
        /// </summary>
        internal struct ObjectRowKey
        {
            public string Database;
            public string Owner;
            public string Name;
            public string Type;

            /// <summary>
            /// Parameters come in the order Database, Type, Owner, Name, which differs from the
            /// field order.
            /// </summary>
            public ObjectRowKey(string Database,string Type, string Owner, string Name)
            {
                this.Database = Database;
                this.Owner = Owner;
                this.Name = Name;
                this.Type = Type;
            }
        }
        internal ObjectRowKey currentRow;

        /// <summary>
        /// When there is no current row, currentRow keeps its previous value.
        /// </summary>
        internal void SaveSelectedRow()
        {
            GridEXRow row = gridControl.GetRow();

            if (row != null)
            {
                currentRow = new ObjectRowKey(row.Cells["Database"].Text, row.Cells["Type"].Text,
                    row.Cells["Owner"].Text, row.Cells["Name"].Text);
            }
        }

        /// <summary>
        /// Finds the first row whose four cells all equal the saved text. Any exception, such as
        /// one from a missing column, is swallowed and the position stays unchanged.
        /// </summary>
        internal void RestoreSelectedRow()
        {
            try
            {
                GridEXFilterCondition condition = new GridEXFilterCondition(gridControl.RootTable.Columns["Database"],
                    ConditionOperator.Equal, currentRow.Database);
                condition.AddCondition(LogicalOperator.And, new GridEXFilterCondition(gridControl.RootTable.Columns["Type"], ConditionOperator.Equal,
                    currentRow.Type));
                condition.AddCondition(LogicalOperator.And, new GridEXFilterCondition(gridControl.RootTable.Columns["Owner"], ConditionOperator.Equal,
                    currentRow.Owner));
                condition.AddCondition(LogicalOperator.And, new GridEXFilterCondition(gridControl.RootTable.Columns["Name"], ConditionOperator.Equal,
                    currentRow.Name));
                gridControl.Find(condition, -1, 1);
            }
            catch
            { }
        }

        /// <summary>
        /// Clears the set first, so saving with nothing selected leaves it empty.
        /// </summary>
        public void SaveSelectedList()
        {
            selectedList.Clear();

            if (gridControl.SelectedItems.Count > 0)
            {
                GridEXRow row;

                foreach (GridEXSelectedItem item in gridControl.SelectedItems)
                {
                    row = item.GetRow();

                    if (row.RowType == RowType.Record)
                    {
                        selectedList[row.Cells["Type"].Text + "." + row.Cells["Owner"].Text + "." + row.Cells["Name"].Text] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keys come from GetCheckedRows, so they reflect the grid check boxes rather than the data
        /// flags.
        /// </summary>
        public void SaveCheckedList()
        {
            checkedList.Clear();

            if (gridControl.HasCheckedRows)
            {
                foreach (GridEXRow row in gridControl.GetCheckedRows())
                {
                    if (row.RowType == RowType.Record)
                    {
                        checkedList[row.Cells["Type"].Text + "." + row.Cells["Owner"].Text + "." + row.Cells["Name"].Text] = true;
                    }
                }
            }
        }

        /// <summary>
        /// An empty set leaves the current selection untouched. Otherwise the selection is cleared
        /// and rebuilt, by row index, from the matching record rows.
        /// </summary>
        public void RestoreSelectedList()
        {
            if (selectedList.Count > 0)
            {
                if (gridControl.RowCount > 0)
                {
                    gridControl.SelectedItems.Clear();
                    GridEXRow row;

                    for (int i = 0; i < gridControl.RowCount; i++)
                    {
                        row = gridControl.GetRow(i);

                        if (row.RowType == RowType.Record && selectedList.ContainsKey(row.Cells["Type"].Text + "." + row.Cells["Owner"].Text + "." + row.Cells["Name"].Text))
                        {
                            gridControl.SelectedItems.Add(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only sets matching rows to checked. Rows outside the set keep their current state, so a
        /// restore never unchecks anything.
        /// </summary>
        public void RestoreCheckedList()
        {
            if (checkedList.Count > 0)
            {
                if (gridControl.RowCount > 0)
                {
                    GridEXRow row;

                    for (int i = 0; i < gridControl.RowCount; i++)
                    {
                        row = gridControl.GetRow(i);

                        if (row.RowType == RowType.Record && checkedList.ContainsKey(row.Cells["Type"].Text + "." + row.Cells["Owner"].Text + "." + row.Cells["Name"].Text))
                        {
                            row.IsChecked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index of the topmost visible row, saved and written back to restore the scroll position.
        /// </summary>
        private int firstVisibleRow;
        internal void SaveFirstVisibleRow()
        {
            firstVisibleRow = gridControl.FirstRow;
        }

        internal void RestoreFirstVisibleRow()
        {
            gridControl.FirstRow = firstVisibleRow;
        }

        public delegate void ApplyFilterIfCheckedEventHandler();
        public event ApplyFilterIfCheckedEventHandler OnApplyFilterIfChecked;
        /// <summary>
        /// Raised after Space toggles and after CheckSelectedDataMode; it does nothing when no
        /// handler is attached.
        /// </summary>
        private void NotifyApplyFilterIfChecked()
        {
            if (OnApplyFilterIfChecked != null)
                OnApplyFilterIfChecked();
        }

        public delegate void RowCheckedStateChangedEventHandler(GridEXRow row);
    }
}
