namespace SelsaRen.Script.CoreProject
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using SelsaRen.Script.Properties;

	/// <summary>
	/// A class that serves as a TypeConverter for Bool type properties - <see cref="ProjectOptions.SaveScriptResult"/>
	/// </summary>
	public class BooleanTypeConverter:BooleanConverter
	{
		/// <summary>
		/// Overrides the ConvertTo method
		/// </summary>
		/// <param name="context">The current context</param>
		/// <param name="culture">The current culture</param>
		/// <param name="value">The value to convert</param>
		/// <param name="destType">The destination type</param>
		/// <returns>Returns the string representation of Bool value
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
		             object value, System.Type destType)
		{
			// If true, return the save script text, else return "No"
			return (((bool) value)? strings.SaveSQLScript : strings.No);
		}

		/// <summary>
		/// Overrides the ConvertFrom method
		/// </summary>
		/// <param name="context">The current context</param>
		/// <param name="culture">The current culture</param>
		/// <param name="value">The value to convert</param>
		/// <returns>Returns a boolean representation of the value converted from string</returns>
		public override object ConvertFrom(ITypeDescriptorContext context,
		             System.Globalization.CultureInfo culture, Object value)
		{
			// Any value other than the exact localized save-script text, including null or a
			// non-string, reads back as false, so the grid round-trips only the two labels
			// ConvertTo produces.
			return ((value is string) && ((string) value == strings.SaveSQLScript));
		}
	}

	/// <summary>
	/// A class that serves as a TypeConverter for Collection type properties - 
	/// <see cref="ProjectOptions.DisplayOrder"/>
	/// </summary>
	public class CollectionTypeConverter:TypeConverter
	{
		/// <summary>
		/// Overrides the CanConvertTo method
		/// </summary>
		/// <param name="context">The current context</param>
		/// <param name="destType">The destination type</param>
		/// <returns>True if the conversion could be performed, false otherwise</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, 
		                          System.Type destType)
		{
			// Only string is offered, so the grid shows the fixed label and never tries to expand
			// or edit the collection through this converter.
			return (destType == typeof(string));
		}

		/// <summary>
		/// Overrides the ConvertTo method
		/// </summary>
		/// <param name="context">The current context</param>
		/// <param name="culture">The current culture</param>
		/// <param name="value">The object to convert</param>
		/// <param name="destType">The destination type</param>
		/// <returns>Always returns "Collection"</returns>
		public override object ConvertTo(ITypeDescriptorContext context, 
		             System.Globalization.CultureInfo culture, 
		             object value, System.Type destType)
		{
			// Always return "Collection" string
			return strings.Collection;
		}
	}
}
