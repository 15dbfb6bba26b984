using System;
using System.Diagnostics;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	///  Help Process Support Controller
	/// </summary>
	class HelpProcessController : IController
	{
		private readonly string m_key;
		private readonly string m_url;

		/// <summary>
		/// Initializes the Help Process Support page controller
		/// </summary>
		/// <param name="key">Controller key for current controller instance</param>
		/// <param name="url">URL that shows course information page</param>
		public HelpProcessController( string key, string url )
		{
			m_key = key;
			m_url = url;
		}

		/// <summary>
		/// Executes after selecting a Help Process menu item
		/// </summary>
		public void Execute()
		{
			try
			{
				// Process.Start hands the URL to the shell, which opens the default browser.
				Process.Start( m_url );
			}
			catch ( SystemException ex )
			{
				MetroMessage.Exception( UI.Forms.MainForm.Instance, ex );
			}
		}

		/// <summary>
		/// Updates current controller
		/// </summary>
		public void Update()
		{
            // The command stays disabled while RunMode is on.
            UI.Forms.MainForm.Instance.ToggleCommandEnabledState( m_key, !UI.Forms.MainForm.Instance.RunMode );
		}
	}
}
