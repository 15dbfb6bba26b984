/*
 * Keeps one grid command's enabled state and visibility in step with the shared MainForm modes,
 * and does all its work when Update is polled. Visibility is written only when the grid mode
 * changes, not on every poll.
 */
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Controller for set check row
    /// </summary>
    internal class DataCheckFieldController : IController
    {
        private readonly bool m_flag;
        private readonly string m_key;
        private bool m_visiblityState;

        /// <summary>
        /// Create instance of <see cref="DataCheckFieldController"/>
        /// </summary>
        /// <param name="key">Controller key</param>
        /// <param name="flag">State</param>
        public DataCheckFieldController(string key, bool flag)
        {
            m_key = key;
            m_flag = flag;
            m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Data;
        }

        /// <summary>
        /// Execute controller behavior
        /// </summary>
        public void Execute()
        {
        }

        /// <summary>
        /// Update controller
        /// </summary>
        public void Update()
        {
            bool state = !MainForm.Instance.RunMode & MainForm.Instance.LoadMode & MainForm.Instance.ObjectMode & MainForm.Instance.FieldExists;

            MainForm.Instance.ToggleCommandEnabledState(m_key, state);

            // The flag starts opposite to this test when the mode is Data or Structure, so the
            // first Update writes visibility. After that, visibility is written only when the mode
            // moves into or out of Structure.
            if (m_visiblityState != (MainForm.Instance.VisibleMode == Enums.GridMode.Structure))
            {
                bool visibilityState = MainForm.Instance.VisibleMode == Enums.GridMode.Data & !MainForm.Instance.SelectedMode;
                MainForm.Instance.ToggleCommandVisibility(m_key, visibilityState);
                m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Structure;
            }
        }
    }
}
