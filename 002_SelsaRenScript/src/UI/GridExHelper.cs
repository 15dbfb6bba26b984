/*
 * Keeps the check state of Janus GridEX rows and of their IGridData items in step. Each walk goes
 * down the row tree: record rows are handled directly, and every other row type is handled through
 * its child rows. The public methods start a walk from a whole grid or from one group row, setting
 * both sides at once or copying the flag one way.
 */
using Janus.Windows.GridEX;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI
{
    internal static class GridExHelper
    {
        #region Check rows

        /// <summary>
        /// Sets both the data item's Checked and the row's IsChecked so the two stay equal. Record
        /// rows whose DataRow is not IGridData are skipped.
        /// </summary>
        private static void CheckAllRows(GridEXRow[] gexRows, bool isChecked)
        {
            foreach (var row in gexRows)
            {
                if (row.RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    var gd = row.DataRow as IGridData;
                    if (gd != null)
                    {
                        gd.Checked = isChecked;
                        row.IsChecked = isChecked;
                    }
                }
                else
                {
                    CheckAllRows(row.GetChildRows(), isChecked);
                }
            }
        }

        /// <summary>
        /// Only selected record rows change. Group rows are always descended into, so selected
        /// records inside an unselected group are still checked.
        /// </summary>
        private static void CheckAllSelectedRows(GridEXRow[] gexRows, bool isChecked)
        {
            foreach (var row in gexRows)
            {
                if (row.RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    var gd = row.DataRow as IGridData;
                    if (gd != null && row.Selected)
                    {
                        gd.Checked = isChecked;
                        row.IsChecked = isChecked;
                    }
                }
                else
                {
                    CheckAllSelectedRows(row.GetChildRows(), isChecked);
                }
            }
        }

        #endregion

        #region Sync data

        /// <summary>
        /// Copies Checked from each record's data item to its row. Each record row's DataRow must
        /// be an IGridData here, as it is used without a null check.
        /// </summary>
        private static void SyncRowsDataToGui(GridEXRow[] gexRows)
        {
            foreach (var row in gexRows)
            {
                if (row.RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    var gd = row.DataRow as IGridData;
                    row.IsChecked = gd.Checked;
                }
                else
                {
                    SyncRowsDataToGui(row.GetChildRows());
                }
            }
        }

        /// <summary>
        /// Copies in the opposite direction, from row IsChecked to the data item's Checked, under
        /// the same requirement that each record carries an IGridData.
        /// </summary>
        private static void SyncRowsGuiToData(GridEXRow[] gexRows)
        {
            foreach (var row in gexRows)
            {
                if (row.RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    var gd = row.DataRow as IGridData;
                    gd.Checked = row.IsChecked;
                }
                else
                {
                    SyncRowsGuiToData(row.GetChildRows());
                }
            }
        }

        public static void SyncDataToGui(GridEX grid)
        {
            SyncRowsDataToGui(grid.GetRows());
        }

        public static void SyncGuiToData(GridEX grid)
        {
            SyncRowsGuiToData(grid.GetRows());
        }

        #endregion

        #region External methods

        public static void CheckAll(GridEX grid, bool isChecked)
        {
            CheckAllRows(grid.GetRows(), isChecked);
        }

        public static void CheckSelected(GridEX grid, bool isChecked)
        {
            CheckAllSelectedRows(grid.GetRows(), isChecked);
        }

        /// <summary>
        /// Changes only the rows below the given group, including those in nested groups.
        /// </summary>
        public static void CheckGroup(GridEXRow group, bool isChecked)
        {
            CheckAllRows(group.GetChildRows(), isChecked);
        }

        #endregion
    }
}
