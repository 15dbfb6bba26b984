/*
 * Shows the options dialog over the project's database settings and the application options. The
 * main form is refreshed only when the dialog returns OK, and the command is enabled only outside
 * run mode.
 */
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.SourceControl.UI;

namespace SelsaRen.Script.Controllers
{
    class ToolsOptionsController : IController
    {
        private readonly string m_key;

        public ToolsOptionsController(string key)
        {
            m_key = key;
        }

        #region IController Members

        public void Execute()
        {
            using (new WaitingOperation(MainForm.Instance))
            using (OptionsForm options = new OptionsForm(CoreProject.ScriptProject.Instance.Database.DatabaseInfo, ApplicationOptions.Instance))
            {
                options.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                options.ShowIcon = false;
                // Cancel closes the dialog without refreshing the main form.
                if (options.ShowDialog(MainForm.Instance) == DialogResult.OK)
                {
                    MainForm.Instance.Update();
                }
            }
        }

        public void Update()
        {
            // Disabled while the main form is in run mode.
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }

        #endregion
    }
}
