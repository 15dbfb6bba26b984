using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;
using System.Windows.Forms;
using SelsaRen.Script.Enums;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Where edit data controller for more than one row on grid
    /// </summary>
    class DataEditWhereController : Controllers.IController
    {
        /// <summary>
        /// Command key
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Visibility state - TRUE if menu is visible for Data grid, FALSE otherwise
        /// </summary>
        private bool m_visiblityState;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">Command key</param>
        public DataEditWhereController(string key)
        {
            m_key = key;
            m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Data;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public void Execute()
        {
            var rows = MainForm.Instance.GetSelectedObjects();

            if (rows != null && rows.Length > 0)
            {
                // Only the first selected row's condition is shown for editing, but the result is
                // written to all selected rows.
                var dataRow = rows[0] as DataRow;
                var where = dataRow.Where;

                if (where == null)
                    where = string.Empty;

                // Remove keyword WHERE for edit mode
                else
                {
                   // Only an exact upper-case "WHERE " prefix of 6 characters is stripped.
                   // Example: "WHERE id > 5" becomes "id > 5"; "where id > 5" is left as it is.
                   if (where.StartsWith("WHERE "))
                        where = where.Substring(6);
                }

                // Set intellisense
                var list = ScriptProject.Instance.Model.GetObjectsForIntellisence(rows[0] as DataRow);
                var qualifyName = ApplicationOptions.GetQualifyName(dataRow.Owner, dataRow.Name, false);
                var image = ObjectTypeImageHelper.GetImageByClass(dataRow.Type);

                // On OK a non-empty condition that does not start with "where" in any case, after
                // trimming, gets "WHERE " prepended, so "id > 5" is stored as "WHERE id > 5"; an
                // empty condition is stored empty.
                if (WhereForm.ShowWhere(MainForm.Instance, "Data_Mode_Main_Grid.htm", qualifyName, ref where,
                        ScriptProject.Instance.Database, string.Empty, true, list, image))
                {
                    // Add keyword WHERE if doesn't exists
                    if (!string.IsNullOrEmpty(where) && !where.Trim().ToLower().StartsWith("where"))
                        where = "WHERE " + where;

                    // All selected rows get the same condition, replacing what each row had.
                    foreach (var baseRow in rows)
                    {
                        ((DataRow)baseRow).Where = where;
                    }

                    // The project is marked dirty only when the where dialog is accepted.
                    ScriptProject.Instance.IsDirty = true;
                }
            }

            MainForm.Instance.GrdData.RefreshData();
        }

        /// <summary>
        /// Update view
        /// </summary>
        public void Update()
        {
            // Check if we can enable or disable command
            var isEnable = !MainForm.Instance.RunMode &&
                            MainForm.Instance.LoadMode &&
                            MainForm.Instance.SelectedObjectMode &&
                            MainForm.Instance.ObjectMode && !MainForm.Instance.SelectedMode;

            // Enabled only when SelectedMode is false, in addition to the conditions the max
            // commands use.
            MainForm.Instance.ToggleCommandEnabledState(m_key, isEnable);

            // Check if state is changed
            if (m_visiblityState != (MainForm.Instance.VisibleMode == GridMode.Structure))
            {
                MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.VisibleMode ==
                                                                    GridMode.Data);
                m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Structure;
            }
        }
    }
}
