using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Toggles grouping of the structure and data grids by the ObjectTypeName column, driven by
    /// ApplicationOptions.
    /// </summary>
    class GroupByTypeController :IController
    {
        private readonly string m_key;
        private BarCheckItem m_button;

        /// <summary>
        /// Initialize instance of the GroupByTypeContoller class.
        /// </summary>
        /// <param name="key">Key of the controller.</param>
        /// <param name="button">Toolbar element for group by type.</param>
        public GroupByTypeController(string key, BarCheckItem button)
        {
            m_key = key;
            m_button = button;
        }

        /// <summary>
        /// Update the grid with groups set by the controller.
        /// </summary>
        /// <param name="grid">Grid to update.</param>
        public static void UpdateGridGroups(GridView grid)
        {
            bool found = false;
            string columnName = "ObjectTypeName";
            // If the grid has no ObjectTypeName column this is null, and Group or UnGroup below
            // would throw.
            GridColumn column = grid.Columns[columnName];
            if (grid.GroupedColumns.Contains(column))
            {
                found = true;
                if (ApplicationOptions.Instance.GroupByType == false)
                {
                    column.UnGroup();
                }
            }

            // Groups only when the column is not grouped already, so repeated calls stay
            // idempotent.
            if (ApplicationOptions.Instance.GroupByType && !found)
            {
                column.Group();
            }
        }

        /// <summary>
        /// Update the grid with group set by the controller.
        /// </summary>
        /// <param name="grid">Grid to update.</param>
        public static void UpdateGridViewGroups(GridView grid)
        {
            bool found = false;
            // Same logic as UpdateGridGroups; both grids are kept in step through these two
            // methods.
            GridColumn column = grid.Columns["ObjectTypeName"];
            if (grid.GroupedColumns.Contains(column))
            {
                found = true;
                if (ApplicationOptions.Instance.GroupByType == false)
                {
                    column.UnGroup();
                }
            }

            if (ApplicationOptions.Instance.GroupByType == true && found == false)
            {
                column.Group();
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // The option is flipped before the updates, which read it to decide grouping.
            ApplicationOptions.Instance.GroupByType = !ApplicationOptions.Instance.GroupByType;
            UpdateGridViewGroups(MainForm.Instance.GrdStructures);
            UpdateGridGroups(MainForm.Instance.GrdData);
        }

        public void Update()
        {
        }
    }
}
