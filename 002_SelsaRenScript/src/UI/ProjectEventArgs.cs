/*
 * Passes a project name to an event handler, which reports the outcome back through IsOK and
 * Message.
 */
namespace SelsaRen.Script.UI
{
	using System;

	/// <summary>
	/// Class that stores arguments for the AddDrop, Edit and ShowHistory event.
	/// </summary>
	public class ProjectEventArgs: EventArgs
	{
		#region Fields

		bool isOK;
		string project;
		string message = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Uses an empty project name. IsOK starts false and Message starts empty until a handler
		/// sets them.
		/// </summary>
		public ProjectEventArgs() : this (string.Empty)

		{
		}
        
		public ProjectEventArgs(string project)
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
