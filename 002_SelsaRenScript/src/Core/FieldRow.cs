/*
 * Holds one column's metadata, copied from a SqlColumn, and turns that column's values into SQL
 * literal text for generated scripts. The constructor copies the column's type details and then
 * derives the quoting and date flags. WriteStringRepresentation reads those flags together with
 * the native type id to choose one formatter per value. CLR-typed columns take a paired path:
 * GetColumnForSelectFormat builds the select list, GetClrValue reads the values back, and the
 * ClrValue writes itself. Several formatters read ScriptProject.Instance.Options for trimming and
 * date format, so their output depends on those global options at the time of the call.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.Core.Data;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Core
{
	internal class FieldRow : IGridData
	{
		/// <summary>
		/// Orders FieldRow objects by ascending OrdinalPosition and is handed out through
		/// SortByOrder for sorting lists of rows.
		/// </summary>
		private class SortComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				int ret = -1;

				FieldRow f1 = x as FieldRow;
				FieldRow f2 = y as FieldRow;

				if (f1 != null && f2 != null)
				{
					ret = f1.m_ordinalPosition == f2.m_ordinalPosition ? 0 :
						(f1.m_ordinalPosition < f2.m_ordinalPosition ? -1 : 1);
				}

				return ret;
			}
		}

		private readonly bool m_isComputed;
		private readonly bool m_isNullable;
		private readonly int m_length;
		private readonly string m_name;
		private readonly string m_collation;
		private readonly string m_datatype;
		private readonly bool m_isTimeStamp;
		private readonly bool m_isIdentity;
		private readonly string m_datatypeAndLength;
		private readonly bool m_isGuid;
		
		/// <summary>
		/// Starts true, so every column counts as part of the custom key until a caller clears it.
		/// </summary>
		private bool m_isInCustomKey = true;
		private static long lastTicks = -1;
		private static string lastFormattedValue = string.Empty;
		private readonly int m_nativeTypeId;
		private readonly int m_userTypeId;

		private readonly bool m_isClr;
		/// <summary>
		/// Taken from the column formatter's options at construction; WriteStringRepresentation
		/// compares its numeric value with 80 to decide whether some non-Unicode text types get the
		/// N prefix.
		/// </summary>
		private readonly ScriptCompatibilityLevel m_scriptCompatibilityLevel;

		/// <summary>
		/// if we want, we can sort by order number
		/// </summary>
		/// <value>The sort by order.</value>
		public static IComparer SortByOrder
		{
			// Each read returns a new comparer, which holds no state.
			get { return new SortComparer(); }
		}

		private int m_ordinalPosition;
		private bool m_isInPrimaryKey;
		private string m_defaultValue;
		private string m_parentName;
		private string m_parentOwner;
		private bool m_isChecked;
		private bool m_isScriptable;
		private bool m_needQuoted;
		private bool m_isDatetime;
		private bool m_isSmallDatetime;
        private bool m_isUnique = false;
		/// <summary>
		/// The constructor overwrites this with whether the column's parent is a SqlTable, and
		/// NameImage uses it so that only table columns can show the primary-key image.
		/// </summary>
		private readonly bool m_isTableParent = true;

		public bool IsInCustomKey
		{
			get { return m_isInCustomKey; }
			set { m_isInCustomKey = value; }
		}

		public bool IsClr
		{
			get { return m_isClr; }
		}

		public string Collation
		{
			get { return m_collation; }
		}

        public bool IsUnique
        {
            get { return m_isUnique; }
            set { m_isUnique = value; }
        }

		public FieldRow(SqlColumn col)
		{
			m_isTableParent = col.Parent is SqlTable;
			m_nativeTypeId = col.NativeTypeId;
			m_userTypeId = col.UserTypeId;
			m_name = col.Name;
			m_datatype = col.NativeTypeName;
			m_isComputed = col.IsComputed;
			m_isNullable = col.IsNullable;
			// Length reports the column's Precision value.
			m_length = col.Precision;
			m_isIdentity = col.IsIdentity;
			// Columns with a user type expose the user type name; all others expose the column's
			// full type statement.
			m_datatypeAndLength = (col.HasUserType) ? col.UserTypeName : col.TypeStatement;
			m_isGuid = col.IsRowGuidCol;
			m_collation = col.Collation;
			m_isTimeStamp = col.IsTimestamp;
			
			// Must run after m_datatype, m_isComputed and m_nativeTypeId are assigned, because
			// every derived flag reads them; called earlier, m_datatype would still be null and
			// all the flags would stay false.
			InitTypesProperties();
			m_scriptCompatibilityLevel = col.Formater.Options.ScriptCompatibility;
			// Type id 240 marks CLR data, the same id that GetClrValue and
			// GetColumnForSelectFormat test.
			m_isClr = col.NativeTypeId == 240;
		}

		/// <summary>
		/// Starts true, and only the setter changes it.
		/// </summary>
		private bool m_matched = true;

		public bool Matched
		{
			get { return m_matched; }
			set { m_matched = value; }
		}

		public string Identifier
		{
			// Owner and parent are filled in by setters after construction. For example, owner
			// dbo, parent Orders and name Id give [dbo].[Orders].[Id]; before the setters run, the
			// null parts concatenate as empty text, as in [].[].[Id].
			get { return "[" + m_parentOwner + "]" + ".[" + m_parentName + "]" + ".[" + m_name + "]"; }
		}

		public Image NameImage
		{
			get
			{
				// A column under a view always gets the plain field image, even when
				// IsInPrimaryKey is set.
				if (m_isTableParent)
				{
					if (IsInPrimaryKey)
					{
						return Resources.Field_Primariy_small;
					}

					return Resources.Field_small;
				}

				return Resources.Field_small; //view
			}
		}

		public bool IsComputed
		{
			get { return m_isComputed; }
		}

		public bool IsNullable
		{
			get { return m_isNullable; }
		}

		public bool IsInPrimaryKey
		{
			get { return m_isInPrimaryKey; }
			set { m_isInPrimaryKey = value; }
		}

		public bool IsTimestamp
		{
			get { return m_isTimeStamp; }
		}

		public bool IsIdentity
		{
			get { return m_isIdentity; }
		}

		public bool IsGuid
		{
			get { return m_isGuid; }
		}

		public bool Checked
		{
			get { return m_isChecked; }
			set { m_isChecked = value; }
		}

		public bool IsScriptable
		{
			get { return m_isScriptable; }
			set { m_isScriptable = value; }
		}

		public bool NeedQuoted
		{
			get { return m_needQuoted; }
			set { m_needQuoted = value; }
		}

		public bool IsDatetime
		{
			get { return m_isDatetime; }
			set { m_isDatetime = value; }
		}

		public bool IsSmallDatetime
		{
			get { return m_isSmallDatetime; }
			set { m_isSmallDatetime = value; }
		}

		public bool IsBinary
		{
			get
			{
				// Text and ntext count as binary here as well. In WriteStringRepresentation they
				// still take the quoted branch, because NeedQuoted is set for the text and ntext
				// type names and is checked before IsBinary.
				switch (m_nativeTypeId)
				{
					case 34: // N-SQL_ID_IMAGE
					case 35: // N-SQL_ID_TEXT
					case 99: // N-SQL_ID_NTEXT
						return true;
					default:
						switch (m_nativeTypeId)
						{
							case 165: // N-SQL_ID_VARBINARY
							case 173: // N-SQL_ID_BINARY
								return true;
							default:
								{
									return false;
								}
						}
				}
			}
		}

		public bool IsBit
		{
			get { return (104 == m_nativeTypeId); }
		}

		public bool HasDecimalDelimiter
		{
			get
			{
				// The listed ids fall through to the final return true, and any other id returns
				// false; a true result excludes the column from NeedQuoted and sends its values to
				// DecimalRepresentation.
				switch (m_nativeTypeId)
				{
					case 59:
					case 60:
					case 62:
					case 106:
					case 108:
					case 122:
						break;
					default:
						{
							return false;
						}
				}

				return true;
			}
		}

		public bool IsUnicode
		{
			get
			{
				// The result feeds NeedQuoted and decides whether quoted text gets the N prefix.
				switch (m_nativeTypeId)
				{
					case 99:
					case 231:
					case 239:
					case 241:
						return true;
					default:
						return false;
				}
			}
		}

		public bool IsInteger
		{
			get
			{
				// Both InitTypesProperties and WriteStringRepresentation test this before any
				// other flag, so a column with one of these ids is never quoted or formatted as a
				// date.
				switch (m_nativeTypeId)
				{
					case 48:
					case 52:
					case 56:
					case 127:
						return true;
					default:
						{
							return false;
						}
				}
			}
		}

		public bool IsUniqueidentifier
		{
			get { return (36 == m_nativeTypeId); }
		}

		public int TypeId
		{
			get { return m_nativeTypeId; }
		}

		public bool IsSqlVariant
		{
			get { return (m_nativeTypeId == 98); }
		}

		public bool IsText
		{
			get { return (m_nativeTypeId == 35); }
		}

		public string ParentIdentifier
		{
			// Built from ParentOwner and ParentName, which are only set after construction.
			get { return Model.BuildIdentifier(ParentOwner, ParentName); }
		}

		public string Name
		{
			get { return m_name; }
		}

		public string DatatypeAndLength
		{
			get { return m_datatypeAndLength; }
		}

		public string DefaultValue
		{
			get { return m_defaultValue; }
			set { m_defaultValue = value; }
		}

		public string ParentName
		{
			get { return m_parentName; }
			set { m_parentName = value; }
		}

		public string Datatype
		{
			get { return m_datatype; }
		}

		public string ParentOwner
		{
			get { return m_parentOwner; }
			set { m_parentOwner = value; }
		}

		public int OrdinalPosition
		{
			get { return m_ordinalPosition; }
			set{m_ordinalPosition = value;}
		}

		public int Length
		{
			get { return m_length; }
		}

		public ClrValue GetClrValue(SqlDataReader reader, bool useTextualRepresentationForClrData)
		{
			// Any id other than CLR data throws InvalidOperationException, and a database NULL in
			// either check below returns null.
			if (240 != m_nativeTypeId)
			{
				throw new InvalidOperationException();
			}

			ClrValue ret = null;

			int ord = reader.GetOrdinal(Name);

			if (reader.IsDBNull(ord))
				return null;

			SqlBytes b = reader.GetSqlBytes(ord);

			if (b.IsNull)
				return null;

			string strRepresentation = null;
			if (useTextualRepresentationForClrData)
			{
				// The textual form is read from the next ordinal, ord + 1, which is where
				// GetColumnForSelectFormat places it in the select list; without that paired
				// select, this read takes whatever column follows.
				strRepresentation = reader.GetString(ord + 1);
			}

			// User type ids 129 and 130 get a SpatialValue, flagged true for geography and false
			// for geometry; every other CLR type gets a plain ClrValue holding the raw bytes.
			switch (m_userTypeId)
			{
				case 130: // geography
					ret = new SpatialValue(true, b.Buffer, strRepresentation);
					break;
				case 129: // geometry
					ret = new SpatialValue(false, b.Buffer, strRepresentation);
					break;
				default:
					ret = new ClrValue(b.Buffer, strRepresentation);
					break;
			}

			return ret;
		}

		public void WriteStringRepresentation(TextWriter tw, object data)
		{
			// Null checks come first, so no formatter below ever receives null or DBNull.
			if (data == null || data.GetType() == typeof (DBNull))
			{
				tw.Write("NULL");
				return;
			}

			// A CLR column's value writes itself; a value that is not a ClrValue is written as
			// NULL.
			if (IsClr)
			{
				ClrValue val = data as ClrValue;
                if (val == null)
				{
					tw.Write("NULL");
				}
                else 
				{
					val.WriteStringValueForInsert(tw);
				}

				return;
			}

			// Ids 40 to 43 are matched before any flag: 43 becomes a quoted ISO text with its
			// offset, 42 keeps seven fractional digits, 40 keeps only the date, and 41 is written
			// as its quoted Convert.ToString text.
			switch (m_nativeTypeId)
			{
				case 40:
					tw.Write(DateRepresentation(data));
					break;
				case 41:
					tw.Write(SqlQuoted(Convert.ToString(data)));
					break;
				case 43: // N_SQL_ID_DATETIMEOFFSET
					tw.Write(SqlQuoted(IsoFormatedDateTimeOffset((DateTimeOffset)data)));
					break;
				case 42:
					tw.Write(Datetime2Representation(data));
					break;
				default:
					// The order of these checks decides the format. Dates are caught before
					// NeedQuoted, even though NeedQuoted is also set for them, and NeedQuoted
					// comes before IsBinary, so text and ntext are quoted rather than written as
					// hex.
					if (IsInteger)
					{
						tw.Write(IntegerRepresentation(data));
					}
					else if (IsBit)
					{
						tw.Write(BitRepresentation(data));
					}
					else if (IsDatetime)
					{
						tw.Write(DatetimeRepresentation(data));
					}
					else if (IsSmallDatetime)
					{
						tw.Write(SmallDatetimeRepresentation(data));
					}
					else if (HasDecimalDelimiter)
					{
						tw.Write(DecimalRepresentation(data));
					}
					else if (IsUniqueidentifier)
					{
						tw.Write(GuidRepresentation(data));
					}
					else if(NeedQuoted)
					{
						// Example: at a compatibility level whose numeric value is above 80, type
						// id 35 gets N'...'; at 80 or below, only the IsUnicode ids get the N
						// prefix.
						bool unicode = IsUnicode || ((int)m_scriptCompatibilityLevel > 80 && (m_nativeTypeId == 35 || m_nativeTypeId == 167));

						tw.Write(TextRepresentation(data, ScriptProject.Instance.Options.IsTrimOpt, unicode));
					}
					else if (IsSqlVariant)
					{
						tw.Write(VariantRepresentation(data));
					}
					else if (IsBinary)
					{
						// Binary data goes straight to the writer byte by byte, while timestamps
						// below use HexRepresentation, which builds the string first.
						WriteHexRepresentation(tw, data);
					}
					else if (IsTimestamp)
					{
						tw.Write(HexRepresentation(data));
					}
					else
					{
						tw.Write(DefaultRepresentation(data));
					}
					break;
			}
		}

		public string GetSqlVariantString(object fldData, SqlDataReader reader)
		{
			int ord = reader.GetOrdinal(Name);

			// The provider-specific value shows the sql_variant's underlying type, and each branch
			// wraps fldData's text in a CONVERT to that type so the script keeps the same base
			// type.
			object val = reader.GetSqlValue(ord);
			if (val == null)
				return "NULL";
				
			if (fldData is DBNull )
				return "NULL";

			if (val is SqlDecimal)
			{
				SqlDecimal dec = (SqlDecimal) val; 
				// Example: a SqlDecimal with precision 5, scale 2 and value 123.45 becomes
				// CONVERT(numeric(5,2), '123.45'); invariant formatting keeps the dot separator
				// under any culture.
				return string.Format("CONVERT(numeric({0},{1}), '{2}')", dec.Precision, dec.Scale, dec.Value.ToString(NumberFormatInfo.InvariantInfo));
			}
			else if (val is SqlString)
			{
				string str; 
				// Trimming follows the global IsTrimOpt option, as it does in TextRepresentation.
				if (ScriptProject.Instance.Options.IsTrimOpt)
				{
					str = fldData.ToString().Trim();
				}
				else
				{
					str = fldData.ToString();
				}

				// Strings are always converted to nvarchar(4000), the longest nvarchar a sql_variant can hold.
				return string.Format("CONVERT(nvarchar(4000), N'{0}')", str.Replace("'", "''"));
			}
			else if (val is SqlByte)
			{
				// Integer kinds use fldData's default text as it is.
				return string.Format("CONVERT(tinyint, '{0}')", fldData);
			}
			else if (val is SqlInt16)
			{
				return string.Format("CONVERT(smallint, '{0}')", fldData);
			}
			else if (val is SqlInt32)
			{
				return string.Format("CONVERT(int, '{0}')", fldData);
			}
			else if (val is SqlInt64)
			{
				return string.Format("CONVERT(bigint, '{0}')", fldData);
			}
			else if (val is SqlGuid)
			{
				SqlGuid g = (SqlGuid)val;
				string str = g.Value.ToString();

				return string.Format("CONVERT(uniqueidentifier, '{0}')", str);
			}
			else if (val is SqlDateTime)
			{
				// DatetimeRepresentation already supplies the surrounding quotes.
				return "CONVERT(datetime, " + DatetimeRepresentation(fldData) + ")";
			}
			else if (val is SqlMoney)
			{
				SqlMoney money = (SqlMoney) val;
				return string.Format("CONVERT(money, '{0}')", money.Value.ToString(NumberFormatInfo.InvariantInfo));
			}
			else if (val is SqlBoolean)
			{
				SqlBoolean bit = (SqlBoolean) val;
				return string.Format("CONVERT(bit, '{0}')", bit.Value == true ? "1" : "0");
			}
			else if (val is SqlSingle)
			{
				SqlSingle f = (SqlSingle) val;
				return string.Format("CONVERT(real, '{0}')", f.Value.ToString(NumberFormatInfo.InvariantInfo));
			}
			else if (val is SqlDouble)
			{
				SqlDouble f = (SqlDouble) val;
				return string.Format("CONVERT(float, '{0}')", f.Value.ToString(NumberFormatInfo.InvariantInfo));
			}
			else if (val is SqlBinary)
			{
				// Binary values become an unquoted 0x literal with no CONVERT around it.
				return HexRepresentation(fldData);
			}

			// Any other provider type falls back to fldData's plain text.
			return Convert.ToString(fldData);
		}

		internal static string SqlQuoted(string val)
		{
			// Doubles every apostrophe inside the value, so it's becomes 'it''s'; a null val
			// throws a NullReferenceException.
			return "'" + val.Replace("'", "''") + "'";
		}

		internal static string HexRepresentation(object data)
		{
			// Anything that is not a byte array yields just 0x.
			byte[] b = data as byte[];
			if (b == null)
			{
				return "0x";
			}

			var sb = new StringBuilder();
			sb.Append("0x");
			
			foreach(byte bt in b)
			{
				// {0,2:X} right-aligns each byte in two characters padded with a space, so byte 10
				// gives a space then A, which the Replace below turns into 0A; the 0x prefix
				// contains no space, so only padding is changed.
				sb.AppendFormat("{0,2:X}", bt);
			}

			sb.Replace(' ', '0');
			return sb.ToString();
		}

		internal static void WriteHexRepresentation(TextWriter tw, object data)
		{
			
			byte[] b = data as byte[];
			if (b == null)
			{
				tw.Write("0x");
				return;
			}

			tw.Write("0x");
			foreach (byte bt in b)
			{
				// Produces the same text as HexRepresentation but writes it piece by piece, so the
				// full hex string is never held at once.
				tw.Write(string.Format("{0,2:X}", bt).Replace(' ', '0'));
			}
		}

		internal string GetColumnForSelectFormat(bool useTextualRepresentationForClrData)
		{
			string theName = SquareQuoted(Name);

			// For CLR columns with the textual option, a second expression follows the column. For
			// example, a column Shape gives [Shape], case when [Shape] is null then null else
			// [Shape].ToString() end, and GetClrValue reads that second column at ordinal + 1.
			if (useTextualRepresentationForClrData)
			{
				switch (m_nativeTypeId)
				{
					case 240: // CLR data
						return string.Format("{0}, case when {0} is null then null else {0}.ToString() end", theName);
				}
			}

			return theName;
		}

		private static string SquareQuoted(string val)
		{
			// Closing brackets are doubled so the name stays one identifier: a]b becomes [a]]b].
			return "[" + val.Replace("]", "]]") + "]";
		}

		/// <param name="dto">DateTimeOffset</param>
		private static string IsoFormatedDateTimeOffset(DateTimeOffset dto)
		{
			// Hours and minutes are taken from the offset separately. An offset of -05:30 gives
			// "-05:30", because the sign is written alone and Hours and Minutes pass through Math.Abs.
			string isoFormat =
				String.Format("{0}{1}{2:00}:{3:00}",
					dto.DateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"),
					dto.Offset < TimeSpan.Zero ? "-" : "+",
					Math.Abs(dto.Offset.Hours), Math.Abs(dto.Offset.Minutes));

			return isoFormat;
		}

		/// <summary>
		/// Converts a datetime to 'YYYY-MM-DD' format for INSERT scripts.
		/// </summary>
		private static string DateRepresentation(object data)
		{
			DateTime dt;
			if (data is DateTime)
			{
				dt = (DateTime)data;
			}
			else
			{
				// Convert.ToDateTime throws for values it cannot convert, and nothing here catches
				// the exception.
				dt = Convert.ToDateTime(data);
			}

			// a simple formatted string with just year, month and day
			string formattedDate = dt.Date.ToString("yyyy-MM-dd");

			// now that the date is formatted, put it in quotes and return it
			return SqlQuoted(formattedDate);
		}
		
		private static string DefaultRepresentation(object data)
		{
			return data.ToString();
		}

        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
        private static string TextRepresentation(object data, bool needTrim, bool unicode)
        {
            // Trimming, when requested, happens before apostrophes are doubled and before the
            // value is split on NUL characters.
            if (needTrim)
            {
                data = data.ToString().Trim();
            }

            // data.ToString().Trim() can return empty but not null string
            string txtValue = data.ToString().Replace("'", "''");
            string any = txtValue;
            // A value without NUL characters becomes a single literal, N-prefixed when unicode is
            // set.
            if (!any.Contains("\0"))
            {
                return (unicode) ? "N'" + txtValue + "'" : "'" + txtValue + "'";
            }

            // A value containing NULs is rebuilt as a concatenation in which text pieces become
            // literals and each NUL becomes CHAR(0). Example, taking both pieces as having length:
            // ab, NUL, cd gives 'ab' + CHAR(0) + 'cd'. A value that is exactly one NUL skips this
            // block and becomes an empty literal.
            if (txtValue != "\0")
            {
                var sb = new StringBuilder();

                string[] ss = any.Split('\0');
                // cnt is the 1-based index of the current piece, so ss.Length == cnt marks the
                // last piece, where an open literal gets its closing quote.
                int cnt = 1;
                bool fst = true;
                // fstNull records whether the previous piece failed HasLength, which tells the
                // next piece whether a literal is still open and must be closed before CHAR(0).
                bool fstNull = false;
                foreach (string s in ss)
                {
                    if (fst)
                    {
                        fst = false;
                        // A first piece failing HasLength starts the expression with CHAR(0)
                        // instead of a literal.
                        if (!StrUtilsEx.HasLength(s))
                        {
                            fstNull = true;
                            sb.Append("CHAR(0)");
                        }
                        else
                        {
                            fstNull = false;
                            sb.Append(unicode ? "N'" : "'");
                            sb.Append(s);
                            if (ss.Length == 1)
                            {
                                sb.Append("'");
                            }
                        }
                    }
                    else
                    {
                        if (!StrUtilsEx.HasLength(s))
                        {
                            if (fstNull)
                            {
                                // For a later piece failing HasLength: after another failing
                                // piece, a middle piece adds one CHAR(0) and the last piece adds
                                // nothing; otherwise the open literal is closed and one CHAR(0) is
                                // added for the last piece or two for a middle one.
                                if (ss.Length != cnt)
                                {
                                    sb.Append(" + CHAR(0)");
                                }
                            }
                            else if (ss.Length == cnt)
                            {
                                sb.Append("' + CHAR(0)");
                            }
                            else
                            {
                                sb.Append("' + CHAR(0) + CHAR(0)");
                            }

                            fstNull = true;
                        }
                        else
                        {
                            if (fstNull)
                            {
                                sb.Append(unicode ? " + N'" : " + '");
                            }
                            else
                            {
                                // A piece with length that follows a text piece closes the earlier
                                // literal and inserts the single CHAR(0) that separated the two
                                // pieces.
                                sb.Append(unicode ? "' + CHAR(0) + N'" : "' + CHAR(0) + '");
                            }

                            fstNull = false;
                            sb.Append(s);
                            if (ss.Length == cnt)
                            {
                                sb.Append("'");
                            }
                        }
                    }

                    cnt++;
                }

                return sb.ToString();
            }

            // Reached only when the whole value is a single NUL character.
            return (unicode) ? "N''" : "''";
        }

		private static string SmallDatetimeRepresentation(object data)
		{
			string dt = string.Empty;

			// A blank text form returns an empty string without quotes.
			if (data.ToString().Trim().Length == 0)
			{
				return dt;
			}

			DateTime val = Convert.ToDateTime(data);

			string dateFormat = ScriptProject.Instance.Options.DateFormat.Trim();

			// A preset default, so dt keeps this format if both formatting attempts below throw.
			dt = val.ToString("yyyyMMdd HH:mm:ss.fff");
			 
			// format the data
			try
			{
				// A custom DateFormat that ToString rejects throws, and the retry then uses a
				// format without milliseconds.
				dt = ScriptProject.Instance.Options.IsApplyDateFormat ?
						val.ToString(dateFormat) : val.ToString("yyyyMMdd HH:mm:ss.fff");
			}
			catch
			{
				try
				{
					dt = ScriptProject.Instance.Options.IsApplyDateFormat ?
							val.ToString("yyyyMMdd HH:mm:ss") : val.ToString("yyyyMMdd HH:mm:ss.fff");
				}
				catch
				{
				}
			}

			return "'" + dt.Replace("'", "''") + "'";
		}

		private static string IntegerRepresentation(object data)
		{
			return data.ToString();
		}

		private static string GuidRepresentation(object data)
		{
			// Text of the form {guid {X}} becomes {X}; a plain Guid's default text has no braces,
			// so it is only quoted.
			var sb = new StringBuilder(data.ToString());
			sb.Replace("{guid ", string.Empty);
			sb.Replace("}}", "}");
			sb.Replace("'", "''");
			sb.Insert(0, "'");
			sb.Append("'");
			return sb.ToString();
		}

		private static string BitRepresentation(object data)
		{
			return Convert.ToBoolean(data) == false ? "0" : "1";
		}

		public static string FormatDateTimeSpecific(DateTime dt)
		{
			// Builds yyyyMMdd HH:mm:ss.fff digit by digit with Math.DivRem, the same shape as the
			// fallback format in DatetimeRepresentation; only 21 of the 256 buffer characters are
			// used.
			var valChars = new char[256];
			int k, remainder, ret, units;
			int offset = 0;
			// The digit variables are reused between steps. Example: year 987 gives 0 with 987
			// left, then 9 with 87 left, then 8 and 7, so the text is 0987.
			k = Math.DivRem(dt.Year, 1000, out remainder);
			remainder = Math.DivRem(remainder, 100, out ret);
			ret = Math.DivRem(ret, 10, out units);
			// year
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			valChars[offset++] = (char) ('0' + ret);
			valChars[offset++] = (char) ('0' + units);

			// month
			k = Math.DivRem(dt.Month, 10, out remainder);
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			// day
			k = Math.DivRem(dt.Day, 10, out remainder);
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			valChars[offset++] = ' ';

			// hour
			k = Math.DivRem(dt.Hour, 10, out remainder);
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			valChars[offset++] = ':';
			// minute
			k = Math.DivRem(dt.Minute, 10, out remainder);
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			valChars[offset++] = ':';
			// second
			k = Math.DivRem(dt.Second, 10, out remainder);
			valChars[offset++] = (char) ('0' + k);
			valChars[offset++] = (char) ('0' + remainder);
			valChars[offset++] = '.';
			// second fraction
			k = Math.DivRem(dt.Millisecond, 100, out remainder);
			
			// Example: millisecond 45 gives 0 with 45 left in the first DivRem, and this one
			// splits 45 into 4 and 5, so the fraction is 045.
			remainder = Math.DivRem(remainder, 10, out ret);
			valChars[offset++] = (char) (k + '0');
			valChars[offset++] = (char) (remainder + '0');
			valChars[offset++] = (char) (ret + '0');

			// These statics are shared by every FieldRow and are overwritten on each call.
			lastFormattedValue = (new string(valChars, 0, offset));

			// save the data for later comparison
			lastTicks = dt.Ticks;

			return lastFormattedValue;
		}

		private static string DatetimeRepresentation(object data)
		{
			DateTime val;
			string dt = string.Empty;

			try
			{
				// A value Convert.ToDateTime rejects yields an empty string, not a quoted literal.
				val = Convert.ToDateTime(data);
			}
			catch
			{
				return string.Empty;
			}

			string dateFormat = ScriptProject.Instance.Options.DateFormat.Trim();

			// format the data
			try
			{
				// Without a custom format, the digit formatter above is used; if a custom format
				// throws, the retry drops milliseconds, and the last fallback keeps them.
				dt = ScriptProject.Instance.Options.IsApplyDateFormat ?
						val.ToString(dateFormat) : FormatDateTimeSpecific(val);
			}
			catch
			{
				try
				{
					dt = ScriptProject.Instance.Options.IsApplyDateFormat ?
							val.ToString("yyyyMMdd HH:mm:ss") : val.ToString("yyyyMMdd HH:mm:ss.fff");
				}
				catch
				{
					dt = val.ToString("yyyyMMdd HH:mm:ss.fff");
				}
			}

			// Apostrophes are doubled before quoting, since a custom DateFormat can put literal
			// text into the result.
			return "'" + dt.Replace("'", "''") + "'";
		}

		private static string Datetime2Representation(object data)
		{
			DateTime dt;
			if (data is DateTime)
			{
				dt = (DateTime)data;
			}
			else
			{
				dt = Convert.ToDateTime(data);
			}

			// Seven fractional digits keep the full tick resolution of a DateTime, which is 100
			// nanoseconds.
			return SqlQuoted(dt.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"));
		}

		private string DecimalRepresentation(object data)
		{
			if (data is double)
			{
				// The R format with invariant culture gives text that round-trips and always uses
				// a dot, so 0.1 stays 0.1 rather than a culture-specific 0,1.
				return ((double) data).ToString("R", CultureInfo.InvariantCulture);
			}
			
			if (data is Single)
			{
				return ((float) data).ToString("R", CultureInfo.InvariantCulture);
			}

			if (data is SqlDecimal)
			{
				return ((SqlDecimal) data).ToString();
			}
			
			if (data is decimal)
			{
				return ((decimal) data).ToString(CultureInfo.InvariantCulture);
			}

			// All other value types go through StrUtils.FormatNumber together with the column's
			// type name.
			return StrUtils.FormatNumber(Datatype, data.ToString());
		}

		private string VariantRepresentation(object data)
		{
			if (data == null || data.GetType() == typeof (DBNull))
			{
				return "NULL";
			}

			string type = data.GetType().Name;

			// Matches on the lowercased CLR type name, so Int32 becomes int32 and Boolean becomes
			// boolean.
			switch (type.ToLower())
			{
				case "int":
				case "int16":
				case "int32":
				case "int64":
				case "uint":
				case "uint16":
				case "uint32":
				case "uint64":
				case "long":
				case "short":
				case "ulong":
				case "ushort":
					{
						return IntegerRepresentation(data);
					}
				case "bool":
				case "boolean":
					{
						return "CAST(" + BitRepresentation(data) + " AS bit)";
					}
				case "single":
				case "double":
					{
						return "CAST(" + DecimalRepresentation(data) + " AS float)";
					}
				case "decimal":
					{
						return "CAST(" + DecimalRepresentation(data) + " AS money)";
					}
				case "char":
				case "string":
					{
						int txtValueLength = data.ToString().Length;
						// Strings of up to 4000 characters are passed as unicode and get the N
						// prefix; longer ones are written without it.
						bool isOneByteChar = (txtValueLength <= 4000);

						bool needTrim = ScriptProject.Instance.Options.IsTrimOpt;

						return TextRepresentation(data, needTrim, isOneByteChar);
					}
				case "timespam":
				case "datetime":
					{
						return "CAST(" + DatetimeRepresentation(data) + " AS datetime)";
					}
				case "guid":
					{
						return string.Format("CAST('{0}' AS uniqueidentifier)", data);
					}
				default:
					{
						// Unmatched types fall back to hex, which yields just 0x for anything that
						// is not a byte array.
						return HexRepresentation(data);
					}
			}
		}

		private void InitTypesProperties()
		{
			// With a null type name, every derived flag keeps its default of false.
			if (m_datatype != null)
			{
				// Scriptable is true for timestamp columns and computed columns.
				m_isScriptable = (m_datatype == "timestamp" || m_isComputed);

				m_isDatetime = !IsInteger && (m_datatype == "datetime");

				m_isSmallDatetime = !IsInteger && (m_datatype == "smalldatetime");

				// Quoting first rules out the integer, sql_variant, decimal-delimited and bit ids.
				// It then needs a date, Unicode, text, ntext, xml or uniqueidentifier type, or a
				// type name that starts with char or varchar.
				m_needQuoted = !IsInteger && !IsSqlVariant && !HasDecimalDelimiter && !IsBit &&
				               (m_isDatetime || m_isSmallDatetime || IsUnicode || m_datatype == "text" || m_datatype == "ntext"
				                || m_datatype == "xml" || IsUniqueidentifier || m_datatype.StartsWith("char") || m_datatype.StartsWith("varchar"));
			}
		}
	}
}
