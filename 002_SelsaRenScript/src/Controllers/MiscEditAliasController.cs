using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Class implements the controller to edit alias.
	/// </summary>
	class MiscEditAliasController : IController
	{
		private readonly string m_key;
		private bool m_visiblityState;

		/// <summary>
		/// Initialize instance of the MiscEditAliasController class.
		/// </summary>
		/// <param name="key">Key of the controller.</param>
		public MiscEditAliasController(string key)
		{
			m_key = key;
			// Starts as true when the data grid is visible, which makes the first Update toggle
			// visibility.
			m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Data;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		public void Execute()
		{
			var objects = MainForm.Instance.GetSelectedObjects();
			if (objects != null && objects.Length > 0)
			{
				string text = string.Empty;
				// Prefills the current alias only for a single object; with several the box starts
				// empty and the entered text overwrites all of them.
				if (objects.Length == 1)
				{
					text = objects[0].Alias;
				}

				// On cancel no alias changes and the project is not marked dirty.
				if (InputBox.Show("&Enter the new object alias:", "Edit object alias", ref text))
				{
					foreach (CoreProject.BaseRow row in objects)
					{
						row.Alias = text;
					}
					CoreProject.ScriptProject.Instance.IsDirty = true;
				}
			}
		    // Refreshed on every call, even when nothing was selected or the input was cancelled.
		    GridView grdData = MainForm.Instance.GrdData;
		    grdData.RefreshData();
		}

		/// <summary>
		/// Forces command to be updated.
		/// </summary>
		public void Update()
		{
			bool show = !MainForm.Instance.RunMode && MainForm.Instance.LoadMode && 
                !MainForm.Instance.SelectedMode && MainForm.Instance.SelectedObjectMode && 
                MainForm.Instance.ObjectMode;
			MainForm.Instance.ToggleCommandEnabledState( m_key, show );

			// show this command only when data grid is visible
			if ( m_visiblityState != ( MainForm.Instance.VisibleMode == Enums.GridMode.Structure ) )
			{
				MainForm.Instance.ToggleCommandVisibility( m_key, MainForm.Instance.VisibleMode == Enums.GridMode.Data );
				m_visiblityState = MainForm.Instance.VisibleMode == Enums.GridMode.Structure;
			}

		}
	}
}
