/*
 * Flips the shared GroupByDatabase option and applies it to the main form's two grids. Execute
 * toggles ApplicationOptions.Instance.GroupByDatabase, then updates the structures grid through
 * UpdateGridViewGroups and the data grid through UpdateGridGroups. Both static methods read only
 * that shared flag, so it must be changed before either is called.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using SelsaRen.Common.UI;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    class GroupByDatabaseController : IController
    {
        private string name;

        private BarCheckItem cmdGroupByDatabase;

        /// <summary>
        /// Initializes a new instance of the GroupByDatabaseController class.
        /// </summary>
        /// <param name="name">Unique name of controller instance.</param>
        /// <param name="cmdGroupByDatabase">Visual element in titlebar.</param>
        public GroupByDatabaseController(string name, BarCheckItem cmdGroupByDatabase)
        {
            this.name = name;
            this.cmdGroupByDatabase = cmdGroupByDatabase;
        }

        /// <summary>
        /// Updates the grid by grouping by database.
        /// </summary>
        /// <param name="grid">Grid to update.</param>
        public static void UpdateGridGroups(GridView grid)
        {
            bool found = false;
            // Scans the grouped columns for any whose Name contains "Database"; found stops the
            // later step from grouping a second time.
            for (int i = 0; i < grid.GroupCount; i++)
            {
                GridColumn column = grid.GroupedColumns[i];
                if (column.Name.Contains("Database"))
                {
                    found = true;
                    // Sets the icon on the "Database" column, whichever grouped column matched.
                    grid.Columns["Database"].Image = IconsExtensions.Small(Icons.Database, 0);
                    if (ApplicationOptions.Instance.GroupByDatabase == false)
                    {
                        // Ungrouping removes the column from GroupedColumns, which shifts the
                        // indices, so the loop breaks rather than keep walking a changed list.
                        grid.Columns[column.FieldName].UnGroup();
                        break;
                    }
                }
            }
            
            // Groups only when the option is on and no match was grouped; if "Database" is already
            // grouped, nothing changes.
            if (ApplicationOptions.Instance.GroupByDatabase == true && found == false)
            {
                grid.OptionsView.ShowGroupedColumns = false;
                GridViewHelper.GroupByColumn(grid, "Database", false);
            }
        }

        /// <summary>
        /// Update the grid with group set by the controller.
        /// </summary>
        /// <param name="grid">Grid to update.</param>
        public static void UpdateGridViewGroups(GridView grid)
        {   
            if (ApplicationOptions.Instance.GroupByDatabase)
            {
                // Groups without checking for an existing group, unlike UpdateGridGroups.
                GridViewHelper.GroupByColumn(grid, "Database", false);
            }
            else
            {
                GridColumn column = grid.Columns["Database"];
                // A GroupIndex of -1 means the column is not grouped, so UnGroup is skipped.
                if (column.GroupIndex >= 0)
                    column.UnGroup();
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            ApplicationOptions.Instance.GroupByDatabase = !ApplicationOptions.Instance.GroupByDatabase;
            // The flag was flipped above, so both updates see the new value.
            UpdateGridViewGroups(MainForm.Instance.GrdStructures);
            UpdateGridGroups(MainForm.Instance.GrdData);
        }

        public void Update()
        {
        }
    }
}
