/*
 * Selects every row of the grid shown in the current mode: the structures grid in Structure mode
 * and the data grid in Data mode. The fields grid is never selected, and other modes do nothing.
 */
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Select all from current tab
    /// </summary>
    internal class MiscSelectAllController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscSelectAllController(string key)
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
                MainForm.Instance.GrdStructures.SelectAll();
            }
            else if (MainForm.Instance.VisibleMode == GridMode.Data)
            {
                MainForm.Instance.GrdData.SelectAll();
            }                        
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // Despite its name, bVisible sets only the enabled state. The command needs run mode
            // off, LoadMode on and ObjectMode on.
            bool bVisible = !MainForm.Instance.RunMode && MainForm.Instance.LoadMode && MainForm.Instance.ObjectMode;
            MainForm.Instance.ToggleCommandEnabledState(m_key, bVisible);
        }
    }
}
