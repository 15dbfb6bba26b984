namespace SelsaRen.Script.CoreProject
{
	using System;
	using System.ComponentModel;
	using SelsaRen.Script.Properties;

	/// <summary>
	/// A class that serves as a TypeConverter for Enum type properties
	/// </summary>
	public class EnumTypeConverter:EnumConverter
	{
		/// <summary>
		/// An instance of enum type
		/// </summary>
		private Type enumType;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="type">The enum type</param>
		public EnumTypeConverter(Type type):base(type)
		{
			// Save the type in the private instance
			enumType = type;
		}

		/// <summary>
		/// Overrides the CanConvertTo method
		/// </summary>
		/// <param name="context">The current context</param>
		/// <param name="destType">The destination type</param>
		/// <returns>True if the conversion could be performed, false otherwise</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, 
		                          System.Type destType)
		{
			// return true if the destination type is a string
			return (destType == typeof(string));
		}
	}
}
