// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// A grid row over a DataGridView row: its bound object, selection and check state.
    /// </summary>
    public class GridEXRow
    {
        #region Fields

        private readonly GridEX m_Grid;
        private readonly DataGridViewRow m_Row;

        #endregion

        internal GridEXRow(GridEX grid, DataGridViewRow row)
        {
            m_Grid = grid;
            m_Row = row;
        }

        #region Properties

        /// <summary>
        /// The object the row is bound to (null in an unbound grid).
        /// </summary>
        public object DataRow
        {
            get { return m_Row.DataBoundItem; }
        }

        /// <summary>
        /// The stand-in does not group, so every row is a record.
        /// </summary>
        public RowType RowType
        {
            get { return RowType.Record; }
        }

        public bool Selected
        {
            get { return m_Row.Selected; }
        }

        public bool IsChecked
        {
            get { return m_Grid.GetCheckState(m_Row) == RowCheckState.Checked; }
            set { m_Grid.SetCheckState(m_Row, value ? RowCheckState.Checked : RowCheckState.Unchecked); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The rows under a group row; a record has none.
        /// </summary>
        public GridEXRow[] GetChildRows()
        {
            return new GridEXRow[0];
        }

        #endregion
    }
}
