namespace SelsaRen.Script.CoreProject
{
	using System;
	using System.Data;

	/// <summary>
	/// Used for localization purposes to display the Property Grid property names localized
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field), Serializable]
	public class DisplayNameAttribute : Attribute
	{
		/// <summary>
		/// An instance of property name to be displayed
		/// </summary>
		private string m_displayName;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="displayName">The string representation of property name 
		/// to be displayed
		/// </param>
		public DisplayNameAttribute(string displayName)
		{
			// The name is stored as given; callers supply the text shown in the property grid.
			m_displayName = displayName;
		}

		/// <summary>
		/// Gets the name to be displayed
		/// </summary>
		public string DisplayName
		{
			get
			{
				return m_displayName;
			}
		}
	}
}
