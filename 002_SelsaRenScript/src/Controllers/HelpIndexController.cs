using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Knowledge base index controller
    /// </summary>
    internal class HelpIndexController : IController
    {
        /// <summary>
        /// Key for help controller
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Constructor
        /// </summary>
        public HelpIndexController(string key)
        {
            m_key = key;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            // Opens the knowledge base index with the shell's default handler for the address.
            System.Diagnostics.Process.Start("https://kb.example/table-contents/");
        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {
            // Enabled only while nothing is running.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }
    }
}
