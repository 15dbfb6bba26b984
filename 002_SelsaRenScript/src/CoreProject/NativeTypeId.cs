/*
 * Named integer constants for SQL Server type codes, used to compare against type identifiers read
 * from a server.
 */
namespace SelsaRen.Script.CoreProject
{
	/// <summary>
	/// Static with only const members, so it has no instances and each value is compiled into its
	/// callers.
	/// </summary>
	internal static class NativeTypeId
	{
		/// <summary>
		/// The native type identifiers used by SQL Server
		/// </summary>
		public const int  
			Image = 34, Text = 35, Uniqueidentifier = 36,
			Date = 40, Time = 41, Datetime2 = 42, Datetimeoffset = 43,
			Tinyint = 48, Smallint = 52, Int = 56, Smalldatetime = 58,
			Real = 59, Money = 60, Datetime = 61, Float = 62, SqlVariant = 98,
			Ntext = 99, Bit = 104, Decimal = 106, Numeric = 108, Smallmoney = 122,
            Bigint = 127, Varbinary = 165, Varchar = 167, Binary = 173,
            Char = 175, Timestamp = 189, Nvarchar = 231, Nchar = 239, Clr = 240,
            Xml = 241;
	}
}
