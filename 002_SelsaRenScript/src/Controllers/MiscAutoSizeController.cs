/*
 * Fits the columns of the visible grid to their content, then widens the second column by an extra
 * margin. In Data mode both the data grid and the fields grid are fitted. Any other mode leaves
 * every grid unchanged.
 */
using SelsaRen.Common.UI.Classes;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Auto size
    /// </summary>
    internal class MiscAutoSizeController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscAutoSizeController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            if (MainForm.Instance.VisibleMode == GridMode.Structure)
            {
                // Column auto width is switched off first so the best-fit widths stay in place
                // instead of being stretched back to the view width.
                MainForm.Instance.GrdStructures.OptionsView.ColumnAutoWidth = false;
                MainForm.Instance.GrdStructures.BestFitColumns();
                // Columns[1] needs at least two columns. The fixed 24 goes through
                // HighDpi.GetSizeDpiScaled before it is added to the fitted width.
                MainForm.Instance.GrdStructures.Columns[1].Width += HighDpi.GetSizeDpiScaled(24);
            }
            else if (MainForm.Instance.VisibleMode == GridMode.Data)
            {
                MainForm.Instance.GrdData.OptionsView.ColumnAutoWidth = false;
                MainForm.Instance.GrdData.BestFitColumns();
                MainForm.Instance.GrdData.Columns[1].Width += HighDpi.GetSizeDpiScaled(24);

                MainForm.Instance.GrdFields.OptionsView.ColumnAutoWidth = false;
                MainForm.Instance.GrdFields.BestFitColumns();
                MainForm.Instance.GrdFields.Columns[1].Width += HighDpi.GetSizeDpiScaled(24);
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
