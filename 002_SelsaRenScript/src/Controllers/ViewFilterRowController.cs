using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Shows or hides the filter row of the structure and data grids; both grids always show it
	/// together.
	/// </summary>
	class ViewFilterRowController : IController
	{
		#region Fields

		private readonly string m_key;
		private readonly GridView m_structureGrid;
		private readonly GridView m_dataGrid;
		private readonly BarCheckItem m_button;
		private bool m_isStructureModeSelected = true;

		#endregion

		#region Constructor

		/// <summary>
		/// Initialize instance of the ViewFilterRowController class.
		/// </summary>
		/// <param name="key">Key of the controller.</param>
		/// <param name="structureGrid">Grid of the structure view.</param>
		/// <param name="dataGrid">Grid of the data view.</param>
		/// <param name="button">Toolbar element kept in step with the filter row, or null.</param>
		public ViewFilterRowController(string key, GridView structureGrid, GridView dataGrid, BarCheckItem button)
		{
			m_key = key;
			m_structureGrid = structureGrid;
			m_dataGrid = dataGrid;
			m_button = button;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the structure view is the one shown; its grid decides the new state.
		/// </summary>
		public bool IsStructureModeSelected
		{
			get { return m_isStructureModeSelected; }
			set { m_isStructureModeSelected = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Flips the filter row of the shown grid and gives the other grid the same state. Hiding the
		/// row drops the conditions typed in it, so no hidden condition keeps filtering.
		/// </summary>
		public void Execute()
		{
			GridView current = m_isStructureModeSelected ? m_structureGrid : m_dataGrid;
			bool show = !current.OptionsView.ShowAutoFilterRow;

			foreach (GridView grid in new[] { m_structureGrid, m_dataGrid })
			{
				grid.OptionsView.ShowAutoFilterRow = show;
				if (!show)
				{
					grid.ResetAutoFilterConditions();
				}
			}

			// Resetting the conditions may drop the object filter's own condition of the structure
			// grid as well, so that filter is applied again.
			if (!show && CoreProject.ScriptProject.Instance.Model != null)
			{
				MainForm.Instance.ObjectFilter_DataChanged(this, System.EventArgs.Empty);
			}

			if (m_button != null)
			{
				m_button.Checked = show;
			}
		}

		/// <summary>
		/// Updates the state of the command.
		/// </summary>
		public void Update()
		{
			MainForm.Instance.ToggleCommandVisibility(m_key, true);
			MainForm.Instance.ToggleCommandEnabledState(m_key, !MainForm.Instance.RunMode);
		}

		#endregion
	}
}
