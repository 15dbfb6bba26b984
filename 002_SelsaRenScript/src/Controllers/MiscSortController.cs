/*
 * Opens a new sort dialog for the grid shown in the current mode, passing that grid and the main
 * form. Structure mode uses the structures grid and Data mode the data grid. In any other mode the
 * form is created but never shown.
 */
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Shows sort form
    /// </summary>
    internal class MiscSortController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscSortController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            SortForm sortForm = new SortForm();

            if (MainForm.Instance.VisibleMode == GridMode.Structure)
            {
                // HelpButton is set in each branch before ShowDialog is called.
                sortForm.HelpButton = true;
                sortForm.ShowDialog(MainForm.Instance.GrdStructures, MainForm.Instance);
            }
            else if (MainForm.Instance.VisibleMode == GridMode.Data)
            {
                sortForm.HelpButton = true;
                sortForm.ShowDialog(MainForm.Instance.GrdData, MainForm.Instance);
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // The command is enabled only when run mode is off and LoadMode is on.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode && MainForm.Instance.LoadMode);
        }
    }
}
