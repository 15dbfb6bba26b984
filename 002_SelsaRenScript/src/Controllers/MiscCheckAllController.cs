using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Check all rows. If check flag is true checks all rows, if check flag is false, 
	/// unchecks all rows
	/// </summary>
	class MiscCheckAllController : IController
	{
		private readonly bool m_flag;
		private readonly string m_key;

		/// <summary>
		/// Initialize instance of the MiscCheckAllController class.
		/// </summary>
		/// <param name="key">Key of the controller.</param>
		/// <param name="flag">Check flag.</param>
		public MiscCheckAllController(string key, bool flag)
		{
			m_key = key;
			m_flag = flag;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		public void Execute()
		{
			// Nothing to check without a project, so the command does nothing.
			if (ScriptProject.Instance.IsExists == false)
			{
				return;
			}
			// Shows the waiting state for the whole operation and ends it on dispose, even if
			// checking throws.
			using (new WaitingOperation(MainForm.Instance))
			{
				if (MainForm.Instance.VisibleMode == Enums.GridMode.Structure)
				{
					MainForm.Instance.AxStructure.CheckAllRows(m_flag);
				}
				else if (MainForm.Instance.VisibleMode == Enums.GridMode.Data)
				{
					MainForm.Instance.AxData.CheckAllAxDataRows(m_flag);
					// Only in LoadMode are the check flags pushed down to the fields and both
					// grids refreshed; otherwise only the data rows change.
					if (MainForm.Instance.LoadMode)
					{
						ScriptProject.Instance.Model.SetCheckFlagToFields();
						MainForm.Instance.UpdateDataAndFieldsGrids();
					}
				}
			}
		}

		/// <summary>
		/// Updates the state of the command.
		/// </summary>
		public void Update()
		{
			// Enabled only outside RunMode, with a project loaded and object mode on.
			bool show = !(MainForm.Instance.RunMode) && MainForm.Instance.LoadMode && MainForm.Instance.ObjectMode;
			MainForm.Instance.ToggleCommandEnabledState(m_key, show);
		}
	}
}
