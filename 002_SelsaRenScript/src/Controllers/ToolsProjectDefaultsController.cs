/*
 * Shows the project defaults dialog modally over the main form with the main form's icon, and
 * enables the command only when the main form is not in run mode.
 */
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.SourceControl.UI;


namespace SelsaRen.Script.Controllers
{
    class ToolsProjectDefaultsController :IController
    {
        private readonly string m_key;

        public ToolsProjectDefaultsController(string key)
        {
            m_key = key;
        }


        #region IController Members

        public void Execute()
        {
            using (new WaitingOperation(MainForm.Instance))
            using (ProjectDefaults form = new ProjectDefaults())
            {
                form.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                form.Icon = MainForm.Instance.Icon;
                // The dialog result is ignored; nothing else happens after the dialog closes.
                form.ShowDialog(MainForm.Instance);
            }
        }

        public void Update()
        {
            MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
        }

        #endregion
    }
}
