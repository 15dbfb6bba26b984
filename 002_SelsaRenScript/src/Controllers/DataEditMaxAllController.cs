using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using System.Collections;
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
    /// Max edit data controller for all rows in data grid
    /// </summary>
    class DataEditMaxAllController : Controllers.IController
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
        public DataEditMaxAllController(string key)
        {
            // The stored state is compared against Structure mode in Update, so the first Update
            // may toggle visibility once.
            m_key = key;
            m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Data;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public void Execute()
        {
            // Applies to every row bound to the data grid, not only the selection; a data source
            // that is not an ICollection is treated like an empty grid.
            var rows = MainForm.Instance.GrdData.DataSource as ICollection;

            if (rows != null && rows.Count > 0)
            {
                int max = 0;
                // The prompt always starts at 0 because no single current value is shown for many
                // rows.
                if (InputBox.Show("&Enter the new max value:", "Edit max value", ref max))
                {
                    foreach (DataRow dataRow in rows)
                    {
                        // Entering 0 stores -1; any other value is stored as entered. Example: 0
                        // gives -1, 500 gives 500.
                        dataRow.Top = max == 0 ? -1 : max;
                    }

                    // The project is marked dirty only when the input box is accepted.
                    ScriptProject.Instance.IsDirty = true;
                }
            }

            // The grid is refreshed even when the dialog was cancelled or the grid was empty.
            MainForm.Instance.GrdData.RefreshData();
        }

        /// <summary>
        /// Update view
        /// </summary>
        public void Update()
        {
            // Check if we can enable or disable command
            var isEnable = !MainForm.Instance.RunMode &
                            MainForm.Instance.LoadMode &
                            MainForm.Instance.ObjectMode;

            MainForm.Instance.ToggleCommandEnabledState(m_key, isEnable);

            // Check if state is changed
            if (m_visiblityState != (MainForm.Instance.VisibleMode == GridMode.Structure))
            {
                // Visibility is toggled only when the mode differs from the stored state, and the
                // stored state is then updated.
                MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.VisibleMode ==
                                                                    GridMode.Data);
                m_visiblityState = MainForm.Instance.VisibleMode == GridMode.Structure;
            }
        }
    }
}
