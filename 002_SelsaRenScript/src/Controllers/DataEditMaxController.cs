/*
 * Sets one max value on every data row selected in the main form's data grid. Execute commits any
 * pending cell edit, reads the selection, pre-fills the prompt from the row's Top when exactly one
 * row is selected, then writes the entered value to each selected row's Top. It stores 0 as -1,
 * marks the project dirty and refreshes the grid. Update recomputes the enabled state from
 * MainForm flags and toggles visibility when the grid mode changes.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Enums;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using System.Windows.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Max edit data controller
    /// </summary>
    class DataEditMaxController : Controllers.IController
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
        public DataEditMaxController(string key)
        {
            m_key = key;
            m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Data;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public void Execute()
        {
            // Activate focused cell if exists
            try
            {
                // Posts the focused cell's edit to its row before the selection is read; any
                // exception is swallowed so the command still goes on.
                MainForm.Instance.GrdData.UpdateCurrentRow();
            }
            catch
            {
            }

            var rows = MainForm.Instance.GetSelectedObjects();

            if (rows != null && rows.Length > 0)
            {
                int max = 0;
                // Only a single selection pre-fills the prompt, and several rows start at 0. A
                // negative Top shows as 0, so Top -1 gives a prompt of 0 and Top 50 gives 50.
                if (rows.Length == 1)
                {
                    if (((DataRow)rows[0]).Top < 0)
                        max = 0;
                    else
                        max = ((DataRow)rows[0]).Top;
                }
                // max is passed by ref and carries the entered value back. Rows change only when
                // InputBox returns true.
                if (InputBox.Show("&Enter the new max value:", "Edit max value", ref max))
                {
                    // Entering 0 stores -1 on each row, the value the single-row pre-fill turns
                    // back into 0. Any other value, negatives included, is stored as entered.
                    foreach (var baseRow in rows)
                    {
                        ((DataRow)baseRow).Top = max == 0 ? -1 : max;
                    }

                    ScriptProject.Instance.IsDirty = true;
                }
            }

            // Runs even when the prompt was cancelled or nothing was selected.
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
                            MainForm.Instance.ObjectMode;

            MainForm.Instance.ToggleCommandEnabledState(m_key, isEnable);

            // Check if state is changed
            if (m_visiblityState != (MainForm.Instance.VisibleMode == GridMode.Structure))
            {
                // The command is shown only while the visible grid mode is Data.
                MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.VisibleMode ==
                                                                    GridMode.Data);
                m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Structure;
            }
        }
    }
}
