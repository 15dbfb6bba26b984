// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// The grid's table of columns.
    /// </summary>
    public class GridEXTable
    {
        private readonly GridEXColumnCollection m_Columns;

        internal GridEXTable(GridEX grid)
        {
            m_Columns = new GridEXColumnCollection(grid);
        }

        /// <summary>
        /// The grid's columns.
        /// </summary>
        public GridEXColumnCollection Columns
        {
            get { return m_Columns; }
        }
    }

    /// <summary>
    /// The grid's columns by index or by name; each DataGridView column gets one lasting GridEXColumn.
    /// </summary>
    public class GridEXColumnCollection
    {
        private readonly GridEX m_Grid;
        private readonly Dictionary<DataGridViewColumn, GridEXColumn> m_Items = new Dictionary<DataGridViewColumn, GridEXColumn>();

        internal GridEXColumnCollection(GridEX grid)
        {
            m_Grid = grid;
        }

        public GridEXColumn this[int index]
        {
            get { return Wrap(m_Grid.Columns[index]); }
        }

        public GridEXColumn this[string key]
        {
            get { return Wrap(m_Grid.Columns[key]); }
        }

        /// <summary>
        /// The column that acts as the rows' check box, or null.
        /// </summary>
        internal GridEXColumn Selector
        {
            get { return m_Items.Values.FirstOrDefault(c => c.ActAsSelector && c.Column.DataGridView == m_Grid); }
        }

        private GridEXColumn Wrap(DataGridViewColumn column)
        {
            if (column == null)
            {
                return null;
            }
            GridEXColumn item;
            if (!m_Items.TryGetValue(column, out item))
            {
                item = new GridEXColumn(column);
                m_Items.Add(column, item);
            }
            return item;
        }
    }

    /// <summary>
    /// A grid column; ActAsSelector makes its cells show the rows' check states.
    /// </summary>
    public class GridEXColumn
    {
        private readonly DataGridViewColumn m_Column;

        internal GridEXColumn(DataGridViewColumn column)
        {
            m_Column = column;
        }

        internal DataGridViewColumn Column
        {
            get { return m_Column; }
        }

        /// <summary>
        /// Whether this column is the rows' check box.
        /// </summary>
        public bool ActAsSelector { get; set; }
    }
}
