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

        private readonly Dictionary<DataGridViewRow, RowCheckState> m_CheckStates = new Dictionary<DataGridViewRow, RowCheckState>();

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

        internal void SetCheckState(DataGridViewRow row, RowCheckState state)
        {
            m_CheckStates[row] = state;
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
