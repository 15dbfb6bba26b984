// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// A grid row over a DataGridView row: its bound object, cells, selection and check state.
    /// </summary>
    public class GridEXRow
    {
        #region Fields

        private readonly GridEX m_Grid;
        private readonly DataGridViewRow m_Row;
        private readonly GridEXCellCollection m_Cells;

        #endregion

        internal GridEXRow(GridEX grid, DataGridViewRow row)
        {
            m_Grid = grid;
            m_Row = row;
            m_Cells = new GridEXCellCollection(row);
        }

        #region Properties

        /// <summary>
        /// The grid the row belongs to.
        /// </summary>
        public GridEX GridEX
        {
            get { return m_Grid; }
        }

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

        public GridEXCellCollection Cells
        {
            get { return m_Cells; }
        }

        public bool Selected
        {
            get { return m_Row.Selected; }
        }

        /// <summary>
        /// Whether a group row shows its children (a record has none).
        /// </summary>
        public bool Expanded { get; set; }

        public RowCheckState CheckState
        {
            get { return m_Grid.GetCheckState(m_Row); }
            set { m_Grid.SetCheckState(m_Row, value); }
        }

        public bool IsChecked
        {
            get { return CheckState == RowCheckState.Checked; }
            set { CheckState = value ? RowCheckState.Checked : RowCheckState.Unchecked; }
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

        /// <summary>
        /// Redraws the row so that it shows its data's current state.
        /// </summary>
        public void Format()
        {
            if (m_Row.Index >= 0)
            {
                m_Grid.InvalidateRow(m_Row.Index);
            }
        }

        #endregion
    }

    /// <summary>
    /// A row's cells by column name.
    /// </summary>
    public class GridEXCellCollection
    {
        private readonly DataGridViewRow m_Row;

        internal GridEXCellCollection(DataGridViewRow row)
        {
            m_Row = row;
        }

        public GridEXCell this[string columnKey]
        {
            get { return new GridEXCell(m_Row.Cells[columnKey]); }
        }
    }

    /// <summary>
    /// A grid cell; Text is its value as shown.
    /// </summary>
    public class GridEXCell
    {
        private readonly DataGridViewCell m_Cell;

        internal GridEXCell(DataGridViewCell cell)
        {
            m_Cell = cell;
        }

        public string Text
        {
            get { return m_Cell.Value == null ? string.Empty : System.Convert.ToString(m_Cell.Value); }
        }
    }

    /// <summary>
    /// A selected item of the grid, pointing at its row.
    /// </summary>
    public class GridEXSelectedItem
    {
        private readonly GridEXRow m_Row;

        public GridEXSelectedItem(GridEXRow row)
        {
            m_Row = row;
        }

        public GridEXRow GetRow()
        {
            return m_Row;
        }
    }
}
