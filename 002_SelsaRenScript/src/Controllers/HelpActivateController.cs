/*
 * Handles the activate command. A product that is both Activated and on the Full version only gets
 * an info message, and any other state opens the activation dialog. Update enables the command
 * outside run mode and hides it once the state is Activated, whatever the version.
 */
using SelsaRen.Activation;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Shows activation dialog
    /// </summary>
    internal class HelpActivateController : IController
    {
        /// <summary>
        /// Key for help controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public HelpActivateController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            ActivationManager instance = ScriptCore.GetActivationManagerInstance();
            // Both checks must hold. An Activated state with a version other than Full falls
            // through to the activation dialog, although Update hides the command for any
            // Activated state.
            if (instance.State == ActivationState.Activated && instance.Version == ActivationVersion.Full)
            {
                string sMessage = "Product is already activated";
                MetroMessage.Info(MainForm.Instance, sMessage);
            }
            else
            {
                SelsaRen.Common.UI.Classes.ActivationUI.ShowActivation(MainForm.Instance, ScriptCore.GetActivationManagerInstance(), false);
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            ActivationManager instance = ScriptCore.GetActivationManagerInstance();
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
            // Visibility depends only on the activation state, while the enabled state depends
            // only on run mode.
            MainForm.Instance.ToggleCommandVisibility(m_key, instance.State != ActivationState.Activated);
        }
    }
}
