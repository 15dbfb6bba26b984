/*
 * Starts a new project through the load wizard. The save prompt appears only when the
 * PromptNewOpenProject option is on. A ProjectFactory with the default accessor factory builds a
 * blank project that is cloned into the wizard's project. If the current project has databases,
 * its server name and, for a non-trusted connection, its login settings carry over. On OK the
 * databases are loaded into the main form with reload always requested.
 */
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Execute new project menu item
    /// </summary>
    internal class FileNewProjController : IController
	{
		private readonly string m_key;
		/// <summary>
		/// initialize controller
		/// </summary>
		/// <param name="key"></param>
		public FileNewProjController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			// With PromptNewOpenProject off the prompt is skipped, so unsaved changes of the
			// current project are not offered for saving.
			if (!ApplicationOptions.Instance.PromptNewOpenProject || MainForm.Instance.AskToSaveProject())
			{
				using (new WaitingOperation(MainForm.Instance))
				{
					using (WizardLoad wiz = new WizardLoad())
					{
						ProjectFactory factory = new ProjectFactory();
						factory.ProjectAccessorFactory = new DefaultProjectAccessorFactory();

						// The cast throws InvalidCastException if the factory returns a different
						// project type.
						wiz.ScriptProject.Clone((ScriptProject)factory.CreateNewProject());

						// make clone databse
						if (ScriptProject.Instance.DbList.Count != 0)
						{
							wiz.ScriptProject.Database.DatabaseInfo.ServerName = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
							// For a trusted connection only the server name is copied; otherwise
							// TrustedConnection becomes false and login, password and the
							// password-storing flag follow it.
							if (!ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection)
							{
								wiz.ScriptProject.Database.DatabaseInfo.TrustedConnection = ScriptProject.Instance.Database.DatabaseInfo.TrustedConnection;
								wiz.ScriptProject.Database.DatabaseInfo.Login = ScriptProject.Instance.Database.DatabaseInfo.Login;
								wiz.ScriptProject.Database.DatabaseInfo.Password = ScriptProject.Instance.Database.DatabaseInfo.Password;
								wiz.ScriptProject.Database.DatabaseInfo.StoreEncryptedPassword = ScriptProject.Instance.Database.DatabaseInfo.StoreEncryptedPassword;
							}
						}

						if (System.Windows.Forms.DialogResult.OK == wiz.ShowDialog(MainForm.Instance))
						{
							System.Windows.Forms.Application.DoEvents();
							// Passes true for reload, unlike edit, which uses the wizard's
							// NeedReloadAfterEdit.
							MainForm.Instance.LoadDatabases(wiz.ScriptProject, wiz.IsEditedProject, true);
						}
					}
				}
			}
		}
		public void Update()
		{
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode);
		}
	}
}
