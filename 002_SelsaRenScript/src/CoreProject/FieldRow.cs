/*
 * Turns one SqlColumn into a row of column metadata and writes values read for that column as
 * T-SQL literal text. The constructor copies the column's metadata and then derives the type flags
 * once in InitTypesProperties, so later changes through setters such as IsGeneratedAlways do not
 * recompute them. WriteStringRepresentation picks a formatter by null-ness, then the CLR case,
 * then the native type id, then the derived flags; several formatters read trim and date options
 * from ScriptProject.Instance.Options. GetColumnForSelectFormat and GetClrValue work as a pair:
 * given the same flag, the select list gets an extra ToString() column, and GetClrValue reads it
 * at the next ordinal. Owner, parent name, ordinal position and key flags are set from outside,
 * and SortByOrder orders rows by ordinal position.
 */
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject.Data;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Text;

namespace SelsaRen.Script.CoreProject
{
    internal class FieldRow: IGridData
    {
        #region variables

        /// <summary>
        /// These two fields are static, so every FieldRow instance and every thread shares them.
        /// FormatDateTimeSpecific overwrites both on each call.
        /// </summary>
        private static long lastTicks = -1;
        private static string lastFormattedValue = string.Empty;

        /// <summary>
        /// Starts as true, but the only constructor always overwrites it with whether the column's
        /// parent is a SqlTable.
        /// </summary>
        private readonly bool m_isTableParent = true;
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
        private readonly int m_nativeTypeId;
        private readonly int m_userTypeId;
        private readonly bool m_isClr;
        private readonly ScriptCompatibilityLevel m_scriptCompatibilityLevel;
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
        /// <summary>
        /// Starts as true and changes only through the Matched setter.
        /// </summary>
        private bool m_matched = true;
        private bool m_isUnique;
        /// <summary>
        /// Starts as true and changes only through the IsInCustomKey setter.
        /// </summary>
        private bool m_isInCustomKey = true;

        #region properties

        /// <summary>
        /// Field order matters here. InitTypesProperties reads m_datatype, m_isComputed,
        /// m_nativeTypeId and IsGeneratedAlways, so all four must be assigned before it is called.
        /// </summary>
        public FieldRow(SqlColumn col)
        {
            //table/view/function/others
            m_isTableParent = col.Parent is SqlTable;

            m_nativeTypeId = col.NativeTypeId;

            m_userTypeId = col.UserTypeId;
            m_name = col.Name;
            m_datatype = col.NativeTypeName;
            m_isComputed = col.IsComputed;
            m_isNullable = col.IsNullable;
            // The Length property returns this value, which is the column's Precision and not a
            // separate length.
            m_length = col.Precision;
            m_isIdentity = col.IsIdentity;
            // Takes the user type's name when the column has one, and otherwise the full type
            // statement reported by the column.
            m_datatypeAndLength = col.HasUserType ? col.UserTypeName : col.TypeStatement;
            m_isGuid = col.IsRowGuidCol;
            m_collation = col.Collation;
            m_isTimeStamp = col.IsTimestamp;
            // Defaults to false. Only a Sql2016Column can turn it on, and it does so for any
            // nonzero GeneratedAlwaysType.
            IsGeneratedAlways = false;
            if (col is Sql2016Column column)
            {
                IsGeneratedAlways = column.GeneratedAlwaysType != 0;
            }

            InitTypesProperties();
            // The enum value is read once. WriteStringRepresentation compares it against Sql80 to
            // decide whether text and varchar literals get the N prefix.
            m_scriptCompatibilityLevel = col.Formater.Options.ScriptCompatibility;

            m_isClr = (col.NativeTypeId == NativeTypeId.Clr);
        }

       public bool IsInCustomKey
		{
            get { return m_isInCustomKey; }
            set { m_isInCustomKey = value;}
		}

	public bool IsClr
	{
		get { return m_isClr; }
	}

        /// <summary>
        /// Setting this after construction does not update m_isScriptable, because
        /// InitTypesProperties reads it only during the constructor.
        /// </summary>
        public bool IsGeneratedAlways { get; set; }

        public string Collation
        {
            get { return m_collation; }
        }

        public bool IsUnique
        {
            get { return m_isUnique; }
            set { m_isUnique = value; }
        }

        public bool Matched
        {
            get { return m_matched; }
            set { m_matched = value; }
        }

        /// <summary>
        /// Brackets the three parts inline without escaping. For example, owner dbo, parent Orders
        /// and name Id give "[dbo].[Orders].[Id]".
        /// </summary>
        public string Identifier
        {
            get { return "[" + m_parentOwner + "].[" + m_parentName + "].[" + m_name + "]"; }
        }

        public bool IsComputed
        {
            get
            {
                return m_isComputed;
            }
        }

        public bool IsNullable
        {
            get
            {
                return m_isNullable;
            }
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

        /// <summary>
        /// The setter can override the value derived in InitTypesProperties.
        /// WriteStringRepresentation reads this property, not the field's original derivation.
        /// </summary>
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

        /// <summary>
        /// WriteStringRepresentation checks this after its NeedQuoted branch. Ntext also satisfies
        /// IsUnicode and therefore NeedQuoted, so its values are written as text literals rather
        /// than hex.
        /// </summary>
        public bool IsBinary
        {
            get
            {
                switch (m_nativeTypeId)
                {
                    case NativeTypeId.Image:
                    case NativeTypeId.Text:
                    case NativeTypeId.Ntext:
                    case NativeTypeId.Varbinary:
                    case NativeTypeId.Binary:
                        return true;
                }
                return false;
            }
        }

        public bool IsBit
        {
            get
            {
                return NativeTypeId.Bit == m_nativeTypeId;
            }
        }

        /// <summary>
        /// Values of these ids go through DecimalRepresentation. The same ids exclude the column
        /// from NeedQuoted, so their values are written without quotes.
        /// </summary>
        public bool HasDecimalDelimiter
        {
            get
            {
                switch (m_nativeTypeId)//m_datatype
                {
                    case NativeTypeId.Real:
                    case NativeTypeId.Money:
                    case NativeTypeId.Float:
                    case NativeTypeId.Decimal:
                    case NativeTypeId.Numeric:
                    case NativeTypeId.Smallmoney:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A true result makes NeedQuoted true for the column and gives its text literals the N
        /// prefix. Xml counts as Unicode here as well.
        /// </summary>
        public bool IsUnicode
        {
            get
            {
                switch (m_nativeTypeId)
                {
                    case NativeTypeId.Ntext:
                    case NativeTypeId.Nvarchar:
                    case NativeTypeId.Nchar:
                    case NativeTypeId.Xml:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This is the first flag tested in WriteStringRepresentation's chain. In
        /// InitTypesProperties it also blocks IsDatetime, IsSmallDatetime and NeedQuoted.
        /// </summary>
        public bool IsInteger
        {
            get
            {
                switch (m_nativeTypeId)
                {
                    case NativeTypeId.Tinyint:
                    case NativeTypeId.Smallint:
                    case NativeTypeId.Int:
                    case NativeTypeId.Bigint:
                        return true;
                }
                return false;
            }
        }

        public bool IsUniqueidentifier
        {
            get { return NativeTypeId.Uniqueidentifier == m_nativeTypeId; }
        }

        public int TypeId
        {
            get { return m_nativeTypeId; }
        }

        public bool IsSqlVariant
        {
            get { return m_nativeTypeId == NativeTypeId.SqlVariant; }
        }

        public bool IsText
        {
            get { return m_nativeTypeId == NativeTypeId.Text; }
        }

        /// <summary>
        /// Delegates to ScriptCore.BuildIdentifier, unlike Identifier, which builds its brackets
        /// inline.
        /// </summary>
        public string ParentIdentifier
        {
            get
            {
                return ScriptCore.BuildIdentifier(ParentOwner, ParentName);
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public string DatatypeAndLength
        {
            get
            {
                return m_datatypeAndLength;
            }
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
            get
            {
                return m_datatype;
            }
        }

        public string ParentOwner
        {
            get { return m_parentOwner; }
            set { m_parentOwner = value; }
        }

        /// <summary>
        /// SortComparer orders rows by this value.
        /// </summary>
        public int OrdinalPosition
        {
            get { return m_ordinalPosition; }
            set { m_ordinalPosition = value; }
        }

        public int Length
        {
            get { return m_length; }
        }

        #endregion

        /// <summary>
        /// Runs once, from the constructor. When m_datatype is null, every flag derived here keeps
        /// its default of false.
        /// </summary>
        private void InitTypesProperties()
        {
            if (m_datatype != null)
            {
                // True for a type named timestamp, for a computed column, or for a
                // generated-always column.
                m_isScriptable = m_datatype == "timestamp" || m_isComputed || IsGeneratedAlways;
                m_isDatetime = !IsInteger && m_datatype == "datetime";
                m_isSmallDatetime = !IsInteger && m_datatype == "smalldatetime";
                // First excludes integer, sql_variant, decimal-family and bit ids. It then quotes
                // datetime, smalldatetime, Unicode types, text, ntext, xml, uniqueidentifier, and
                // any type name starting with char or varchar. For example, nvarchar qualifies
                // through IsUnicode, while money fails at HasDecimalDelimiter.
                m_needQuoted = !IsInteger && !IsSqlVariant && !HasDecimalDelimiter && !IsBit &&
                               (m_isDatetime || m_isSmallDatetime || IsUnicode ||
                                m_datatype == "text" || m_datatype == "ntext" || m_datatype == "xml" ||
                                IsUniqueidentifier || m_datatype.StartsWith("char") || m_datatype.StartsWith("varchar"));
            }
        }

        /// <summary>
        /// Requires the type id to be 240 and otherwise throws InvalidOperationException. Returns
        /// null when the value is DBNull or the SqlBytes is null. Otherwise it wraps the bytes in a
        /// SpatialValue or a ClrValue chosen by user type id.
        /// </summary>
        public ClrValue GetClrValue(SqlDataReader reader, bool useTextualRepresentationForClrData)
        {
            if (240 != m_nativeTypeId)
                throw new InvalidOperationException();

            ClrValue result = null;
            // Resolves the column by name on every call, so the reader's result must contain a
            // column with exactly this Name.
            int ordinal = reader.GetOrdinal(Name);
            if (reader.IsDBNull(ordinal)) return null;

            var sqlBytes = reader.GetSqlBytes(ordinal);
            if (sqlBytes.IsNull) return null;

            string textualRepresentation = null;
            // The textual form is read from the column right after this one. That is where
            // GetColumnForSelectFormat places the ToString() expression when given the same flag,
            // so both calls need matching flags.
            if (useTextualRepresentationForClrData)
                textualRepresentation = reader.GetString(ordinal + 1);

            switch (m_userTypeId)
            {
                // The first argument to SpatialValue is false for GEOMETRY and true for GEOGRAPHY.
                // Any other user type id becomes a plain ClrValue.
                case UserTypeId.GEOMETRY:
                    result = new SpatialValue(false, sqlBytes.Buffer, textualRepresentation);
                    break;
                case UserTypeId.GEOGRAPHY:
                    result = new SpatialValue(true, sqlBytes.Buffer, textualRepresentation);
                    break;
                default:
                    result = new ClrValue(sqlBytes.Buffer, textualRepresentation);
                    break;
            }

            return result;
        }

        /// <summary>
        /// The order of checks decides the format. Null or DBNull comes first, then CLR data, then
        /// the four date and time ids. After that comes the flag chain. Because datetime and
        /// uniqueidentifier also make NeedQuoted true, their own branches must come before the
        /// NeedQuoted branch to get date and GUID formatting.
        /// </summary>
        public void WriteStringRepresentation(TextWriter tw, object data)
        {
            if (data == null || data.GetType() == typeof(DBNull))
            {
                tw.Write("NULL");
                return;
            }

            // For a CLR column, data that is not a ClrValue, such as a raw byte array, is written
            // as NULL.
            if (IsClr)
            {
                var clrData = data as ClrValue;
                if (clrData == null)
                    tw.Write("NULL");
                else
                    clrData.WriteStringValueForInsert(tw);
                return;
            }

            switch (m_nativeTypeId)
            {
                case NativeTypeId.Date:
                    tw.Write(DateRepresentation(data));
                    return;
                case NativeTypeId.Time:
                    // Convert.ToString of a TimeSpan uses its default form. For example, 1:02:03
                    // becomes '01:02:03'.
                    tw.Write(SqlQuoted(Convert.ToString(data)));
                    return;
                case NativeTypeId.Datetimeoffset:
                    // The cast requires that data already be a DateTimeOffset; any other type
                    // throws InvalidCastException.
                    tw.Write(SqlQuoted(IsoFormatedDateTimeOffset((DateTimeOffset)data)));
                    return;
                case NativeTypeId.Datetime2:
                    tw.Write(Datetime2Representation(data));
                    return;
            }

            if (IsInteger)
                tw.Write(IntegerRepresentation(data));
            else if (IsBit)
                tw.Write(BitRepresentation(data));
            else if (IsDatetime)
                tw.Write(DatetimeRepresentation(data));
            else if (IsSmallDatetime)
                tw.Write(SmallDatetimeRepresentation(data));
            else if (HasDecimalDelimiter)
                tw.Write(DecimalRepresentation(data));
            else if (IsUniqueidentifier)
                tw.Write(GuidRepresentation(data));
            else if (NeedQuoted)
            {
                // Above Sql80, text and varchar ids also get the N prefix. For example, a varchar
                // value abc is written as N'abc', while at Sql80 it is written as 'abc'.
                bool unicode = IsUnicode || ((m_scriptCompatibilityLevel > ScriptCompatibilityLevel.Sql80) && ((m_nativeTypeId == NativeTypeId.Text) || m_nativeTypeId == NativeTypeId.Varchar));

                tw.Write(TextRepresentation(data, ScriptProject.Instance.Options.IsTrimOpt, unicode));
            }
            else if (IsSqlVariant)
                tw.Write(VariantRepresentation(data));
            else if (IsBinary)
                WriteHexRepresentation(tw, data);
            else if (IsTimestamp)
                tw.Write(HexRepresentation(data));
            else
                tw.Write(DefaultRepresentation(data));
        }

        /// <summary>
        /// The value comes from fldData, but the CONVERT target type comes from the reader's
        /// SqlValue at this column's ordinal. Each recognized Sql type becomes CONVERT(type,
        /// 'value'), and anything unrecognized falls back to Convert.ToString.
        /// </summary>
        public string GetSqlVariantString(object fldData, SqlDataReader reader)
        {
            var ordinal = reader.GetOrdinal(Name);
            var sqlValue = reader.GetSqlValue(ordinal);
            if (sqlValue == null)
                return "NULL";

            // DBNull in fldData gives NULL even when the reader's SqlValue object is non-null.
            if (fldData is DBNull)
                return "NULL";

            if (sqlValue is SqlDecimal)
            {
                var val = (SqlDecimal)sqlValue;
                // The precision and scale come from the value itself. For example, 123.45 with
                // precision 5 and scale 2 becomes CONVERT(numeric(5,2), '123.45').
                return $"CONVERT(numeric({val.Precision},{val.Scale}), '{val.Value.ToString(NumberFormatInfo.InvariantInfo)}')";
            }

            if (sqlValue is SqlString)
            {
                string dataValue;
                if (ScriptProject.Instance.Options.IsTrimOpt)
                    dataValue = fldData.ToString().Trim();
                else
                    dataValue = fldData.ToString();
                // A sql_variant holds at most 4000 nvarchar characters; a longer string is varchar.
                return dataValue.Length > 4000
                    ? $"CONVERT(varchar({dataValue.Length}), '{dataValue.Replace("'", "''")}')"
                    : $"CONVERT(nvarchar({Math.Max(dataValue.Length, 1)}), N'{dataValue.Replace("'", "''")}')";
            }

            // These integer cases use fldData's own ToString inside the quotes.
            if (sqlValue is SqlByte)
                return $"CONVERT(tinyint, '{fldData}')";

            if (sqlValue is SqlInt16)
                return $"CONVERT(smallint, '{fldData}')";

            if (sqlValue is SqlInt32)
                return $"CONVERT(int, '{fldData}')";

            if (sqlValue is SqlInt64)
                return $"CONVERT(bigint, '{fldData}')";

            if (sqlValue is SqlGuid)
            {
                var val = (SqlGuid)sqlValue;
                var str = val.Value.ToString();
                return $"CONVERT(uniqueidentifier, '{str}')";
            }

            // DatetimeRepresentation already adds quotes, so no extra quotes are placed around it
            // here.
            if (sqlValue is SqlDateTime)
                return $"CONVERT(datetime, {DatetimeRepresentation(fldData)})";

            if (sqlValue is SqlMoney)
            {
                var val = (SqlMoney)sqlValue;
                return $"CONVERT(money, '{val.Value.ToString(NumberFormatInfo.InvariantInfo)}')";
            }

            if (sqlValue is SqlBoolean)
            {
                var val = (SqlBoolean)sqlValue;
                return $"CONVERT(bit, '{(val.Value ? "1" : "0")}')";
            }

            if (sqlValue is SqlSingle)
            {
                var val = (SqlSingle)sqlValue;
                return $"CONVERT(real, '{val.Value.ToString(NumberFormatInfo.InvariantInfo)}')";
            }

            if (sqlValue is SqlDouble)
            {
                var val = (SqlDouble)sqlValue;
                return $"CONVERT(float, '{val.Value.ToString(NumberFormatInfo.InvariantInfo)}')";
            }

            // Binary data is returned as a bare hex literal, with no CONVERT around it.
            if (sqlValue is SqlBinary)
            {
                return HexRepresentation(fldData);
            }

            return Convert.ToString(fldData);
        }

        /// <summary>
        /// Doubles each single quote and wraps the result. For example, it's becomes 'it''s'.
        /// </summary>
        internal static string SqlQuoted(string val)
        {
            return "'" + val.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Used for sql_variant columns in WriteStringRepresentation. It matches on the lowercased
        /// CLR type name: an Int32 matches int32, while a byte array's type name, byte[], matches
        /// no case and goes to HexRepresentation.
        /// </summary>
        private string VariantRepresentation(object data)
        {
            if (data == null || data.GetType() == typeof(DBNull))
                return "NULL";

            var dataType = data.GetType().Name;
            switch (dataType.ToLower())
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
                    return IntegerRepresentation(data);
                case "bool":
                case "boolean":
                    return "CAST(" + BitRepresentation(data) + " AS bit)";
                case "single":
                case "double":
                    // Both single and double are cast to float. A decimal, handled below, is cast
                    // to money rather than numeric.
                    return "CAST(" + DecimalRepresentation(data) + " AS float)";
                case "decimal":
                    return "CAST(" + DecimalRepresentation(data) + " AS money)";
                case "char":
                case "string":
                    // The N prefix is used only when the string has at most 4000 characters; a
                    // longer string becomes a plain quoted literal.
                    return TextRepresentation(data, ScriptProject.Instance.Options.IsTrimOpt, (data.ToString().Length <= 4000));
                case "timespam":
                case "datetime":
                    return "CAST(" + DatetimeRepresentation(data) + " AS datetime)";
                case "guid":
                    return string.Format("CAST('{0}' AS uniqueidentifier)", data);
                case "byte":
                    return "CAST(" + IntegerRepresentation(data) + " AS tinyint)";
                // Any unmatched type goes to HexRepresentation, which yields just "0x" unless data
                // is a byte array.
                default:
                    return HexRepresentation(data);
            }
        }

        /// <summary>
        /// Each byte is formatted right-aligned to width 2, and then spaces are turned into zeros.
        /// For example, bytes 0x0A and 0xFF give " A" and "FF", so the result is "0x0AFF".
        /// </summary>
        internal static string HexRepresentation(object data)
        {
            var val = data as byte[];
            if (val == null)
                return "0x";

            var builder = new StringBuilder();
            builder.Append("0x");
            foreach (var b in val)
                builder.AppendFormat("{0,2:X}", b);

            builder.Replace(' ', '0');
            return builder.ToString();
        }

        /// <summary>
        /// Produces the same text as HexRepresentation, but writes it to tw one byte at a time
        /// instead of building one string.
        /// </summary>
        internal static void WriteHexRepresentation(TextWriter tw, object data)
        {
            var val = data as byte[];
            if (val == null)
            {
                tw.Write("0x");
                return;
            }

            tw.Write("0x");
            foreach (var b in val)
                tw.Write(string.Format("{0,2:X}", b).Replace(' ', '0'));
        }

        /// <summary>
        /// Always returns the bracketed name. For a Clr id with the flag set, it appends a second,
        /// null-guarded ToString() expression. For example, Shape becomes "[Shape], case when
        /// [Shape] is null then null else [Shape].ToString() end", which GetClrValue reads at the
        /// next ordinal.
        /// </summary>
        internal string GetColumnForSelectFormat(bool useTextualRepresentationForClrData)
        {
            var result = SquareQuoted(Name);

            if (useTextualRepresentationForClrData)
            {
                switch (m_nativeTypeId)
                {
                    case NativeTypeId.Clr:
                        result = $"{result}, case when {result} is null then null else {result}.ToString() end";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Doubles each closing bracket. For example, a]b becomes [a]]b].
        /// </summary>
        private static string SquareQuoted(string val)
        {
            return "[" + val.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Uses only Offset.Hours and Offset.Minutes, and both go through Math.Abs. The
        /// sign is taken from the whole offset. For example, +05:30 gives "+05:30".
        /// </summary>
        private static string IsoFormatedDateTimeOffset(DateTimeOffset dto)
        {
            // dto.DateTime is the clock time in the value's own offset, written with seven
            // fraction digits. For example, an offset of -00:30 has Hours 0 and Minutes -30 and is
            // written as "-00:30".
            return string.Format("{0}{1}{2:00}:{3:00}",
              dto.DateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"),
              (dto.Offset < TimeSpan.Zero) ? "-" : "+",
              Math.Abs(dto.Offset.Hours),
              Math.Abs(dto.Offset.Minutes));
        }

        /// <summary>
        /// A DateTime is used as is, and anything else goes through Convert.ToDateTime, which
        /// throws on values it cannot convert. The time part is dropped.
        /// </summary>
        private static string DateRepresentation(object data)
        {
            DateTime datetime;
            if (data is DateTime)
                datetime = (DateTime)data;
            else
                datetime = Convert.ToDateTime(data);

            // operation on vatriable DateTime.Date without time
            return SqlQuoted(datetime.Date.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Plain ToString with no quoting. Values that match no earlier branch in
        /// WriteStringRepresentation end up here.
        /// </summary>
        private static string DefaultRepresentation(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Splits on NUL characters so they can be written as CHAR(0) between quoted pieces. A
        /// value with no NUL becomes a single literal. For example, ab NUL cd becomes N'ab' +
        /// CHAR(0) + N'cd' when unicode is set (assuming HasLength is false for an empty piece).
        /// </summary>
        private static string TextRepresentation(object data, bool needTrim, bool unicode)
        {
            if (needTrim)
            {
                data = data.ToString().Trim();
            }

            // Quotes are doubled before the split, so every piece is already escaped.
            string val = data.ToString().Replace("'", "''");
            string[] items = val.Split('\0');
            var builder = new StringBuilder();

            if (items.Length == 1)
            {
                builder.Append(String.Format(unicode ? "N'{0}'" : "'{0}'", val));
            }
            else
            {
                // A value that is exactly one NUL is therefore written as an empty literal rather
                // than as CHAR(0).
                if (val != "\0") //this is how unicode zero("\0") looks if we write value from model			
                {
                    bool isFirst = true;
                    bool nullsBefore = false;
                    int i = 1;

                    foreach (string s in items)
                    {
                        bool hasContent = StrUtilsEx.HasLength(s);

                        if (isFirst)
                        {
                            isFirst = false;
                            // An empty first piece means the value starts with NUL. For example,
                            // NUL ab gives CHAR(0) + N'ab'.
                            if (!hasContent)
                            {
                                nullsBefore = true;
                                builder.Append("CHAR(0)");
                            }
                            else
                            {
                                nullsBefore = false;

                                builder.Append(unicode ? "N'" : "'");
                                builder.Append(s);
                                if (items.Length == 1)
                                    builder.Append("'");
                            }
                        }
                        else if (!hasContent)
                        {
                            if (!nullsBefore)
                            {
                                // An empty middle piece stands for two adjacent NULs: one for the
                                // split before it and one for the split after it. For example, a
                                // NUL NUL b gives N'a' + CHAR(0) + CHAR(0) + N'b'. An empty last
                                // piece means the value ends with a single NUL.
                                if (items.Length == i)
                                    builder.Append("' + CHAR(0)");
                                else
                                    builder.Append("' + CHAR(0) + CHAR(0)");

                                nullsBefore = true;
                            }
                            else if (items.Length != i)
                                builder.Append(" + CHAR(0)");
                        }
                        else
                        {
                            // After a CHAR(0), the next quoted piece starts fresh. Otherwise, the
                            // open literal is closed, one CHAR(0) for the split is added, and a
                            // new literal is opened.
                            if (nullsBefore)
                            {
                                builder.Append(unicode ? " + N'" : " + '");
                            }
                            else
                            {
                                builder.Append(unicode ? "' + CHAR(0) + N'" : "' + CHAR(0) + '");
                            }
                            nullsBefore = false;

                            builder.Append(s);
                            if (items.Length == i)
                                builder.Append("'");
                        }

                        i++;
                    }
                }
                else
                {
                    builder.Append(unicode ? "N''" : "''");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// A value whose text is empty or whitespace returns an empty string with no quotes, not
        /// NULL.
        /// </summary>
        private static string SmallDatetimeRepresentation(object data)
        {
            string val = string.Empty;

            if (data.ToString().Trim().Length == 0)
                return val;

            DateTime date = Convert.ToDateTime(data);
            string Fmt = ScriptProject.Instance.Options.DateFormat.Trim();
            val = date.ToString("yyyyMMdd HH:mm:ss.fff");
            try
            {
                // With IsApplyDateFormat set, the user's DateFormat is used. If formatting with it
                // throws, the code falls back to a seconds-only format. If that also throws, the
                // earlier default with milliseconds stays in place.
                if (ScriptProject.Instance.Options.IsApplyDateFormat)
                    val = date.ToString(Fmt);
                else
                    val = date.ToString("yyyyMMdd HH:mm:ss.fff");
            }
            catch
            {
                //add catch on date error
                try
                {
                    if (ScriptProject.Instance.Options.IsApplyDateFormat)
                        val = date.ToString("yyyyMMdd HH:mm:ss");
                    else
                        val = date.ToString("yyyyMMdd HH:mm:ss.fff");
                }
                catch
                {
                }
            }

            val = "'" + val.Replace("'", "''") + "'";
            return val;
        }

        /// <summary>
        /// Plain ToString with no quotes.
        /// </summary>
        private static string IntegerRepresentation(object data)
        {
            return data.ToString();
        }

        /// <summary>
        /// Removes a "{guid " prefix and collapses "}}" to "}" before quoting. A System.Guid's
        /// ToString has no braces, so only the surrounding quotes are added to it.
        /// </summary>
        private static string GuidRepresentation(object data)
        {
            var val = new StringBuilder(data.ToString());
            val.Replace("{guid ", string.Empty);
            val.Replace("}}", "}");
            val.Replace("'", "''");
            val.Insert(0, "'");
            val.Append("'");
            return val.ToString();
        }

        /// <summary>
        /// Convert.ToBoolean treats any nonzero number as true and parses "True" or "False"
        /// strings. Values it cannot convert throw.
        /// </summary>
        private static string BitRepresentation(object data)
        {
            if (!Convert.ToBoolean(data))
                return "0";

            return "1";
        }

        /// <summary>
        /// Builds "yyyyMMdd HH:mm:ss.fff" digit by digit with arithmetic, so the separators are
        /// always literal and never depend on culture. Only 21 of the 256 array slots are used.
        /// </summary>
        public static string FormatDateTimeSpecific(DateTime dt)
        {
            char[] array = new char[256];
            int mid;

            int index = 0;
            // Splits the year into four digits. For example, 1987 gives 1 with remainder 987, then
            // 9 with remainder 87, then 8 and 7.
            int high = Math.DivRem(dt.Year, 1000, out mid);
            mid = Math.DivRem(mid, 100, out var low);
            low = Math.DivRem(low, 10, out var last);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            array[index++] = (char)(48 + low);
            array[index++] = (char)(48 + last);
            high = Math.DivRem(dt.Month, 10, out mid);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            high = Math.DivRem(dt.Day, 10, out mid);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            array[index++] = ' ';

            high = Math.DivRem(dt.Hour, 10, out mid);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            array[index++] = ':';
            high = Math.DivRem(dt.Minute, 10, out mid);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            array[index++] = ':';
            high = Math.DivRem(dt.Second, 10, out mid);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);

            array[index++] = '.';
            // Milliseconds become three digits. For example, 45 gives 0, 4 and 5, written as
            // "045".
            high = Math.DivRem(dt.Millisecond, 100, out mid);
            mid = Math.DivRem(mid, 10, out low);
            array[index++] = (char)(48 + high);
            array[index++] = (char)(48 + mid);
            array[index++] = (char)(48 + low);

            lastFormattedValue = new string(array, 0, index);
            lastTicks = dt.Ticks;

            return lastFormattedValue;
        }

        /// <summary>
        /// If Convert.ToDateTime throws, the result is an empty string with no quotes.
        /// </summary>
        private static string DatetimeRepresentation(object data)
        {
            string val = string.Empty;
            DateTime date;
            try
            {
                date = Convert.ToDateTime(data);
            }
            catch
            {
                return string.Empty;
            }

            string Fmt = ScriptProject.Instance.Options.DateFormat.Trim();

            // Without IsApplyDateFormat, FormatDateTimeSpecific is used, which keeps ':' literal.
            // With it, a custom format string's ':' takes the current culture's time separator.
            try
            {
                if (ScriptProject.Instance.Options.IsApplyDateFormat)
                    val = date.ToString(Fmt);
                else
                    val = FormatDateTimeSpecific(date);
            }
            catch
            {
                // If the user's format throws, the code retries with a fixed format: seconds-only
                // when IsApplyDateFormat is set, milliseconds otherwise. The innermost catch
                // always falls back to the milliseconds form.
                try
                {
                    if (ScriptProject.Instance.Options.IsApplyDateFormat)
                        val = date.ToString("yyyyMMdd HH:mm:ss");
                    else
                        val = date.ToString("yyyyMMdd HH:mm:ss.fff");
                }
                catch
                {
                    val = date.ToString("yyyyMMdd HH:mm:ss.fff");
                }
            }

            val = "'" + val.Replace("'", "''") + "'";
            return val;
        }

        /// <summary>
        /// A DateTime is used as is; anything else is converted with Convert.ToDateTime. The result
        /// is an ISO form with seven fraction digits. For example, a time of 13:45:30.5 ends in
        /// T13:45:30.5000000.
        /// </summary>
        private static string Datetime2Representation(object data)
        {
            DateTime datetime;
            if (data is DateTime)
                datetime = (DateTime)data;
            else
                datetime = Convert.ToDateTime(data);

            return SqlQuoted(datetime.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"));
        }

        /// <summary>
        /// Double and float use round-trip "R" with the invariant culture, so 0.1 is written as
        /// "0.1" and never "0,1". Any other type goes to Commons.FormatNumber together with
        /// Datatype.
        /// </summary>
        private string DecimalRepresentation(object data)
        {
            if (data is double)
                return ((double)data).ToString("R", CultureInfo.InvariantCulture);

            if (data is float)
                return ((float)data).ToString("R", CultureInfo.InvariantCulture);

            if (data is SqlDecimal)
                return ((SqlDecimal)data).ToString();

            if (data is decimal)
                return ((decimal)data).ToString(CultureInfo.InvariantCulture);

            return Commons.FormatNumber(Datatype, data.ToString());
        }

        #endregion

        #region IGridData Members

        /// <summary>
        /// Returns a new comparer on every call.
        /// </summary>
        public static IComparer SortByOrder
        {
            get
            {
                return new SortComparer();
            }
        }

        private class SortComparer : IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Orders rows by ascending ordinal position, returning 0 when two positions are equal.
            /// If either argument is not a FieldRow, the result is -1.
            /// </summary>
            public int Compare(object x, object y)
            {
                int result = -1;
                FieldRow x1 = x as FieldRow;
                FieldRow x2 = y as FieldRow;
                if (x1 != null && x2 != null)
                {
                    result = (x1.m_ordinalPosition == x2.m_ordinalPosition) ? 0 : (x1.m_ordinalPosition < x2.m_ordinalPosition ? -1 : 1);
                }

                return result;
            }

            #endregion
        }

        #endregion
    }
}
