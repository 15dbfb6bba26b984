using System.Windows.Forms;
using SelsaRen.Script.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	/// Execute exit menu item
	/// </summary>
	internal class FileExitController : IController
	{
		private readonly string m_key;
		/// <summary>
		/// Initialize controller
		/// </summary>
		/// <param name="key"></param>
		public FileExitController(string key)
		{
			m_key = key;
		}
		public void Execute()
		{
			// Closing goes through the main form's normal close path.
			MainForm.Instance.Close();
		}
		public void Update()
		{
			// Exit stays disabled while something is running.
			UI.Forms.MainForm.Instance.ToggleCommandEnabledState(m_key, !UI.Forms.MainForm.Instance.RunMode);
		}
	}
}
