using DevExpress.XtraBars;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Controller to change visibility of filter panel.
	/// </summary>
	class ObjectFilterVisibleController : IController
	{
		private readonly BarButtonItem m_button;
		private readonly string m_key;

		/// <summary>
		/// Initialize instance of the ObjectFilterVisibleController class.
		/// </summary>
		/// <param name="key">Key of the controller.</param>
		/// <param name="button">Bar button to show.</param>
		public ObjectFilterVisibleController(string key, BarButtonItem button)
		{
			m_key = key;
			m_button = button;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		public void Execute()
		{
			// Reads the panel's current visibility, not the stored flag, so the toggle follows
			// what is actually shown.
			MainForm.Instance.AxStructure.ObjectFilterVisible = !MainForm.Instance.AxStructure.ObjectFilterPanel.Visible;
            // Stores the new state under the controller key.
            ApplicationOptions.GetCurrent.SetCustomOption(m_key, MainForm.Instance.AxStructure.ObjectFilterVisible);
		}

		/// <summary>
		/// Updates the state of the command.
		/// </summary>
		public void Update()
		{
			MainForm.Instance.ToggleCommandVisibility(m_key, true);
			MainForm.Instance.ToggleCommandEnabledState(m_key, !(MainForm.Instance.RunMode));
            // Writes the panel's visibility to the options on every Update, keeping the stored
            // value in step with the panel.
            ApplicationOptions.GetCurrent.SetCustomOption(m_key, MainForm.Instance.AxStructure.ObjectFilterPanel.Visible);
		}
	}
}
