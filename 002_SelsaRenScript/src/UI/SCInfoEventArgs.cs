/*
 * Passes an SCInfo to an event handler. It is null until assigned through the property.
 */
namespace SelsaRen.Script.UI
{
	#region Using Directives

	using System;


	#endregion

	public class SCInfoEventArgs: EventArgs
	{
		#region Fields


		SCInfo scInfo;

		#endregion

		#region Constructors

		public SCInfoEventArgs()
		{
		}
		#endregion

		#region Properties

		public SCInfo SCInfo
		{
			get { return scInfo; }
			set { scInfo = value; }
		}
		#endregion
	}
}
