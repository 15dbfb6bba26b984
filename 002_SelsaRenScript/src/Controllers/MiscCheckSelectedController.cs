using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Check only selected rows. If flag is true check selected rows, if false, uncheck selected rows
	/// </summary>
	class MiscCheckSelectedController : IController
	{
		private readonly bool m_flag;
		private readonly string m_key;

		/// <summary>
		/// Initialize instance of the MiscCheckSelectedController class.
		/// </summary>
		/// <param name="key">Key of the controller.</param>
		/// <param name="flag">Check flag.</param>
		public MiscCheckSelectedController(string key, bool flag)
		{
			m_key = key;
			m_flag = flag;
		}


		/// <summary>
		/// Executes the command.
		/// </summary>
		public void Execute()
		{
			// Shows the waiting state for the whole operation and ends it on dispose, even if
			// checking throws.
			using( new WaitingOperation( MainForm.Instance ) )
			{
				if ( MainForm.Instance.VisibleMode == Enums.GridMode.Structure )
				{
					MainForm.Instance.AxStructure.CheckSelectedRows( m_flag );
				}
				else if ( MainForm.Instance.VisibleMode == Enums.GridMode.Data )
				{
					MainForm.Instance.AxData.CheckSelectedAxDataRows( m_flag );
					// Unlike check-all, the data and fields grids are refreshed here regardless of
					// LoadMode.
					MainForm.Instance.UpdateDataAndFieldsGrids();
				}
			}
		}

		/// <summary>
		/// Updates the state of the command.
		/// </summary>
		public void Update()
		{
			bool show = !(MainForm.Instance.RunMode) && MainForm.Instance.LoadMode && MainForm.Instance.ObjectMode;
			MainForm.Instance.ToggleCommandEnabledState(m_key, show);
			// Visible only in SelectedMode, independent of the enabled state above.
			MainForm.Instance.ToggleCommandVisibility(m_key, MainForm.Instance.SelectedMode);	
		}
	}
}
