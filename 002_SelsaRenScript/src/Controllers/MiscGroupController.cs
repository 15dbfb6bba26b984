using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Group by box
    /// </summary>
    internal class MiscGroupController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscGroupController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // Enabled with a loaded database and no run in progress, the same rule as the other
            // grid commands.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode && MainForm.Instance.LoadMode);
        }
    }
}
