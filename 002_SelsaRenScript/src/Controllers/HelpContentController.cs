using System;
using System.Diagnostics;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Script.Controllers
{
	/// <summary>
	///  Help Content Show Page Controller
	/// </summary>
	class HelpContentController : IController
	{
		private readonly string m_key;
		private readonly string m_url;

		/// <summary>
		/// Initializes the Help Content Show Page controller
		/// </summary>
		/// <param name="key">Controller key for current controller instance</param>
		/// <param name="url">URL that shows Help Contents page</param>
		public HelpContentController( string key, string url )
		{
			m_key = key;
			m_url = url;
		}

		/// <summary>
		/// Executes after selecting Help Contents menu item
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
