/*
 * Opens the about dialog for the main form using the shared activation manager, and keeps the
 * command enabled only outside run mode. Execute picks the third argument from the license state:
 * the license count when the license is valid, -1 otherwise.
 */
using SelsaRen.Common.UI.Classes;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Shows about dialog
    /// </summary>
    internal class HelpAboutController : IController
    {
        /// <summary>
        /// Key for help controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public HelpAboutController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            if (ScriptCore.GetActivationManagerInstance().LicenseIsValid)
            {
                // With a valid license, the manager's NumberOfLicenses is passed as the count
                // argument.
                ActivationUI.ShowAbout(MainForm.Instance, ScriptCore.GetActivationManagerInstance(), ScriptCore.GetActivationManagerInstance().NumberOfLicenses);
            }
            else
            {
                ActivationUI.ShowAbout(MainForm.Instance, ScriptCore.GetActivationManagerInstance(), -1);
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // The command is enabled whenever run mode is off, whatever the license state.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }
    }
}
