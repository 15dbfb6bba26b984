using SelsaRen.Updater;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Check for updates
    /// </summary>
    internal class HelpCheckUpdateController : IController
    {
        /// <summary>
        /// Key for help controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public HelpCheckUpdateController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            // Update checks need the activation manager as well as the owner form.
            ProductUpdater.CheckForUpdates(MainForm.Instance, ScriptCore.GetActivationManagerInstance());
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // Enabled only while nothing is running, the same as the other help commands.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }
    }
}
