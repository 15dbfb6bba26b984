// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Grid stand-in over the Windows Forms DataGridView: its rows, columns, data binding and selection are the
    /// base control's. It does not group, so every row is a record; each row keeps a check state.
    /// </summary>
    public class GridEX : DataGridView
    {
        #region Fields

        private readonly GridEXTable m_RootTable;
        private readonly Dictionary<DataGridViewRow, RowCheckState> m_CheckStates = new Dictionary<DataGridViewRow, RowCheckState>();

        #endregion

        public GridEX()
        {
            m_RootTable = new GridEXTable(this);
        }

        #region Properties

        /// <summary>
        /// The table of the grid's columns.
        /// </summary>
        public GridEXTable RootTable
        {
            get { return m_RootTable; }
        }

        /// <summary>
        /// Index of the current column, or -1 when no cell is current.
        /// </summary>
        public int Col
        {
            get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex; }
        }

        #endregion

        #region Rows

        /// <summary>
        /// The grid's top-level rows (the new-row placeholder left out).
        /// </summary>
        public GridEXRow[] GetRows()
        {
            return Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => new GridEXRow(this, r)).ToArray();
        }

        internal RowCheckState GetCheckState(DataGridViewRow row)
        {
            RowCheckState state;
            return m_CheckStates.TryGetValue(row, out state) ? state : RowCheckState.Unchecked;
        }

        /// <summary>
        /// Keeps the row's check state and shows it in the column that acts as selector, if there is one.
        /// </summary>
        internal void SetCheckState(DataGridViewRow row, RowCheckState state)
        {
            m_CheckStates[row] = state;
            GridEXColumn selector = m_RootTable.Columns.Selector;
            if (selector != null && row.Index >= 0)
            {
                row.Cells[selector.Column.Index].Value = state == RowCheckState.Checked;
            }
        }

        protected override void OnDataSourceChanged(System.EventArgs e)
        {
            m_CheckStates.Clear();
            base.OnDataSourceChanged(e);
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            foreach (DataGridViewRow row in m_CheckStates.Keys.Where(r => r.DataGridView == null).ToList())
            {
                m_CheckStates.Remove(row);
            }
            base.OnRowsRemoved(e);
        }

        #endregion
    }
}
