/*
 * Opens the load wizard in edit mode on a copy of the current project. The live project first
 * fills its document, the wizard's project clones it and gets the checked database names, and the
 * connection page starts from the copied database info. Only when the dialog returns OK are the
 * databases reloaded into the main form, the grid refreshed and the object filter tree rebuilt
 * from the wizard's filtered types. Update requires a loaded project and no run in progress.
 */
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Execute edit project menu item
    /// </summary>
    internal class FileEditProjController : IController
	{
		private readonly string m_key;
		/// <summary>
		/// initialize controller
		/// </summary>
		/// <param name="key"></param>
		public FileEditProjController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			using (new WaitingOperation(MainForm.Instance))
			{
				using (WizardLoad wiz = new WizardLoad())
				{
					wiz.IsEditedProject = true;
					ScriptProject curProject = ScriptProject.Instance;
					// Runs before Clone, so the wizard's copy is taken after the project has
					// filled its document.
					curProject.FillProjectDocument();
					wiz.ScriptProject.Clone(curProject);
					wiz.ScriptProject.UpdateDatabaseListInXml(curProject.CheckedDbs.Keys);
					wiz.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular,
						System.Drawing.GraphicsUnit.Point, ((byte)(204)));

					wiz.ConnectToDB.Initialize(wiz.ScriptProject.Database.DatabaseInfo);
					if (System.Windows.Forms.DialogResult.OK == wiz.ShowDialog(MainForm.Instance))
					{
						// Lets pending window messages, such as repaints left by the closing
						// dialog, be handled before the reload starts.
						System.Windows.Forms.Application.DoEvents();
						MainForm.Instance.LoadDatabases(wiz.ScriptProject, wiz.IsEditedProject, wiz.NeedReloadAfterEdit);
						// refresh grid content

						MainForm.Instance.RefreshGrid();

						//fill TV objects after adding database
						MainForm.Instance.AxObjectFilter.InitTvObjectsNodes(wiz.ScriptProject.FilteredTypes);
						MainForm.Instance.AxObjectFilter.Refresh();
					}
				}
			}
		}
		public void Update()
		{
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode && UI.Forms.MainForm.Instance.LoadMode);
		}
	}
}
