/*
 * Expands or collapses every group in both the structure and data grids of the main form, with the
 * direction fixed for each instance when it is constructed. Update enables the command only when
 * the grid for the current visible mode has grouped columns and the form's run, load and object
 * flags allow it.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// ExpandCollapse controller
    /// </summary>
    class ExpandCollapseController : IController
    {
        /// <summary>
        /// Command key
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Is expand command? If false is collapse command.
        /// </summary>
        readonly bool m_isExpand;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">Command key</param>
        public ExpandCollapseController(string key, bool isExpand)
        {
            m_key = key;
            m_isExpand = isExpand;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public void Execute()
        {
            // Both grids are changed whichever one is visible.
            if (m_isExpand)
            {
                MainForm.Instance.GrdStructures.ExpandAllGroups();
                MainForm.Instance.GrdData.ExpandAllGroups();
            }
            else
            {
                MainForm.Instance.GrdStructures.CollapseAllGroups();
                // After collapsing, focus moves to row handle 0 only if the grid has data rows. An
                // empty grid keeps its current focused handle.
                if (MainForm.Instance.GrdStructures.DataRowCount > 0)
                {
                    MainForm.Instance.GrdStructures.FocusedRowHandle = 0;
                }
                MainForm.Instance.GrdData.CollapseAllGroups();
                if (MainForm.Instance.GrdData.DataRowCount > 0)
                {
                    MainForm.Instance.GrdData.FocusedRowHandle = 0;
                }
            }
        }

        /// <summary>
        /// Update view
        /// </summary>
        public void Update()
        {
            // Becomes true only when the visible grid exists and has at least one grouped column.
            // In any other mode, or with a null grid, it stays false and the command is disabled.
            var groupCount = false;

            if (MainForm.Instance.VisibleMode == Enums.GridMode.Structure)
            {
                if (MainForm.Instance.GrdStructures != null)
                    groupCount = MainForm.Instance.GrdStructures.GroupCount > 0;
            }
            else if (MainForm.Instance.VisibleMode == Enums.GridMode.Data)
            {
                if (MainForm.Instance.GrdData != null)
                    groupCount = MainForm.Instance.GrdData.GroupCount > 0;
            }

            // Check if we can enable or disable command
            var isEnable = !MainForm.Instance.RunMode &&
                            MainForm.Instance.LoadMode &&
                            groupCount &&
                            MainForm.Instance.ObjectMode;

            MainForm.Instance.ToggleCommandEnabledState(m_key, isEnable);
        }
    }
}
