/*
 * Carries a pass or fail flag and a message to an event handler. The parameterless constructor
 * starts the flag as false.
 */
namespace SelsaRen.Script.UI
{
	#region Using Directives

	using System;


	#endregion

	public class TestEventArgs: EventArgs
	{
		#region Fields

		bool isOK;
		string message = string.Empty;

		#endregion

		#region Constructors

		public TestEventArgs() : this (false)
		{
		}

		public TestEventArgs(bool isOK)
		{
			this.isOK = isOK;
		}
		#endregion

		#region Properties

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
