using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Field chooser
    /// </summary>
    internal class MiscFieldChooserController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public MiscFieldChooserController(string key)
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
