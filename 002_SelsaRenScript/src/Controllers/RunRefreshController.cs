/*
 * Reloads the current script project's database into the main form, but only when the project
 * exists. The command is enabled only outside run mode while LoadMode is on.
 */
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// The run refresh
    /// </summary>
    internal class RunRefreshController : IController
    {
        /// <summary>
        /// Key for controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public RunRefreshController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            // With no existing project there is nothing to load, so Execute returns without
            // touching the form.
            if (!ScriptProject.Instance.IsExists)
            {
                return;
            }

            lock (new object())
            {
                MainForm.Instance.LoadDatabase(true, ScriptProject.Instance);
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            bool bVisible = !MainForm.Instance.RunMode && MainForm.Instance.LoadMode;
            MainForm.Instance.ToggleCommandEnabledState(m_key, bVisible);
        }
    }
}
