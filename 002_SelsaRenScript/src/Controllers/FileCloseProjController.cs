/*
 * Closes the current project after the user answers the save prompt, then detaches and unfilters
 * the structures, data and fields grids, disables the object filter and clears the main form's
 * load mode, all under a waiting indicator. Update enables the command whenever no run is in
 * progress.
 */
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Execute close project menu item
	/// </summary>
	internal class FileCloseProjController : IController
	{
		private readonly string m_key;
		/// <summary>
		/// Initialize controller
		/// </summary>
		/// <param name="key"></param>
		public FileCloseProjController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			// When AskToSaveProject returns false nothing is closed or cleared.
			if (MainForm.Instance.AskToSaveProject())
			{
				using (new Common.SourceControl.UI.WaitingOperation(MainForm.Instance))
				{
					ScriptProject.Instance.Close();
					MainForm.Instance.GrdStructures.GridControl.DataSource = null;
					MainForm.Instance.GrdStructures.ResetAutoFilterConditions();
					MainForm.Instance.GrdData.GridControl.DataSource = null;
					MainForm.Instance.GrdData.ClearColumnsFilter();
					MainForm.Instance.GrdFields.GridControl.DataSource = null;
					MainForm.Instance.AxObjectFilter.Enabled = false;
					// Clearing LoadMode turns off commands whose Update requires it, such as edit,
					// save and save-as.
					MainForm.Instance.LoadMode = false;
				}
			}
		}
		public void Update()
		{
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode);
		}
	}
}
