/*
 * Passes a project name to an event handler, which reports back through IsOK and Message.
 */
namespace SelsaRen.Script.UI
{
	#region Using Directives

	using System;


	#endregion

	public class SCSettingsEventArgs: EventArgs
	{
		#region Fields

		bool isOK;
		string project;
		string message = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Uses an empty project name. IsOK starts false and Message starts empty.
		/// </summary>
		public SCSettingsEventArgs() : this (string.Empty)

		{
		}
        
		public SCSettingsEventArgs(string project)
		{
			this.project = project;
		}
		#endregion

		#region Properties

		public string Project
		{
			get { return project; }
			set { project = value; }
		}

		public bool IsOK
		{
			get { return isOK; }
			set { isOK = value; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}
		#endregion
	}
}
