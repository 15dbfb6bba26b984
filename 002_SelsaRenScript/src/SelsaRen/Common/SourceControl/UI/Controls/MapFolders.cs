using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.SC;

namespace SelsaRen.Common.SourceControl.UI.Controls
{
    /// <summary>
    /// Edits a copy of a folder mapping (object type → file name, extension, subfolder) in a grid.
    /// Setting <see cref="Map"/> copies the given map; reading it gives the edited copy.
    /// </summary>
    public class MapFolders : UserControl
    {
        #region Fields

        private readonly DataGridView m_grid = new DataGridView();
        private readonly BindingSource m_binding = new BindingSource();
        private DbTypeToFileNameMap m_map = new DbTypeToFileNameMap();

        #endregion

        /// <summary>An editor of an empty map.</summary>
        public MapFolders()
        {
            m_grid.Dock = DockStyle.Fill;
            m_grid.AutoGenerateColumns = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.RowHeadersVisible = false;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_grid.DataSource = m_binding;
            Controls.Add(m_grid);
        }

        #region Properties

        /// <summary>The edited copy of the map.</summary>
        public DbTypeToFileNameMap Map
        {
            get
            {
                m_grid.EndEdit();
                return m_map;
            }
            set
            {
                DbTypeToFileNameMap copy = new DbTypeToFileNameMap();
                if (value != null)
                {
                    copy.InitFrom(value);
                }
                m_map = copy;
                m_binding.DataSource = m_map.Items.Cast<object>().ToList();
            }
        }

        /// <summary>Whether the row selector column is shown.</summary>
        public bool ShowSelectorColumn
        {
            get { return m_grid.RowHeadersVisible; }
            set { m_grid.RowHeadersVisible = value; }
        }

        #endregion
    }
}
