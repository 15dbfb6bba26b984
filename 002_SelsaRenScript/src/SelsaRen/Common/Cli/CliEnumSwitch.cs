using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch whose value is a member of an enum, named by the member's name, its CliAlias or
    /// its description (case, spaces, '_' and '-' ignored), e.g. /mode:data. For a [Flags] enum
    /// several members may follow (/oe:a dt cmt or /oe:a,dt) and are combined.
    /// </summary>
    public class CliEnumSwitch : CliSwitch
    {
        #region Fields

        private readonly Type m_enumType;
        private readonly object m_defaultValue;
        private readonly List<long> m_given = new List<long>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the switch.
        /// </summary>
        /// <param name="shortName">The short name.</param>
        /// <param name="fullName">The full name.</param>
        /// <param name="description">The help text.</param>
        /// <param name="enumType">The enum whose members are the values.</param>
        /// <param name="defaultValue">The value when the switch is not given (may be null).</param>
        public CliEnumSwitch(string shortName, string fullName, string description, Type enumType, object defaultValue)
            : base(shortName, fullName, description)
        {
            m_enumType = enumType;
            m_defaultValue = defaultValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The member given (flags combined), boxed as the enum type; the default when the switch
        /// was not given.
        /// </summary>
        public object Value
        {
            get
            {
                if (!IsApplied || m_given.Count == 0)
                {
                    return m_defaultValue;
                }

                return Enum.ToObject(m_enumType, Combined);
            }
        }

        /// <summary>
        /// Whether the enum is a [Flags] enum, whose members can be combined.
        /// </summary>
        protected bool IsFlags
        {
            get { return m_enumType.IsDefined(typeof(FlagsAttribute), false); }
        }

        /// <inheritdoc/>
        protected internal override bool TakesManyValues
        {
            get { return IsFlags; }
        }

        /// <inheritdoc/>
        protected override string TelemetryValue
        {
            get { return Convert.ToString(Value); }
        }

        /// <summary>
        /// The help lines of the values, for the help text.
        /// </summary>
        internal string[] HelpForArguments
        {
            get { return GetHelpForArguments(); }
        }

        private long Combined
        {
            get
            {
                long combined = 0;
                foreach (long given in m_given)
                {
                    combined |= given;
                }

                return combined;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the value holds a member: for a non-zero member, all its bits are set; for the
        /// zero member (e.g. None), it was named on the command line or the value is zero.
        /// </summary>
        public bool HasValueOf(object member)
        {
            long bits = ToLong(member);
            object value = Value;
            long current = value == null ? 0 : ToLong(value);
            if (bits == 0)
            {
                return (IsApplied && m_given.Contains(0)) || (value != null && current == 0);
            }

            return value != null && (current & bits) == bits;
        }

        /// <summary>
        /// The help lines of the values: "name [alias] - description" per member, then whether
        /// they can be combined.
        /// </summary>
        protected virtual string[] GetHelpForArguments()
        {
            List<string> lines = new List<string>();
            foreach (FieldInfo field in m_enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                StringBuilder line = new StringBuilder(field.Name);
                CliAliasAttribute alias = (CliAliasAttribute)Attribute.GetCustomAttribute(field, typeof(CliAliasAttribute));
                if (alias != null)
                {
                    line.AppendFormat(" [{0}]", alias.Alias);
                }

                string description = GetDescription(field);
                if (!string.IsNullOrEmpty(description))
                {
                    line.AppendFormat(" - {0}", description);
                }

                lines.Add(line.ToString());
            }

            lines.Add(IsFlags ? "Values can be combined." : "Values cannot be combined.");
            return lines.ToArray();
        }

        /// <inheritdoc/>
        protected internal override void AddValue(string value)
        {
            if (value == null)
            {
                throw new CliException(5, string.Format("The switch {0} needs a value.", DisplayName));
            }

            foreach (string part in value.Split(new[] { ',', ';', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (m_given.Count > 0 && !IsFlags)
                {
                    throw new CliException(5, string.Format("The values of the switch {0} cannot be combined.", DisplayName));
                }

                m_given.Add(ToLong(FindMember(part)));
            }
        }

        /// <inheritdoc/>
        protected override void ClearValue()
        {
            m_given.Clear();
        }

        /// <summary>
        /// The member a command-line word names: by name first, then alias, then description.
        /// </summary>
        private object FindMember(string word)
        {
            string key = Normalize(word);
            FieldInfo[] fields = m_enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
            for (int pass = 0; pass < 3; pass++)
            {
                foreach (FieldInfo field in fields)
                {
                    string name = pass == 0 ? field.Name
                        : pass == 1 ? ((CliAliasAttribute)Attribute.GetCustomAttribute(field, typeof(CliAliasAttribute)))?.Alias
                        : GetDescription(field);
                    if (name != null && Normalize(name) == key)
                    {
                        return field.GetValue(null);
                    }
                }
            }

            throw InvalidValue(word);
        }

        private static string GetDescription(FieldInfo field)
        {
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? null : description.Description;
        }

        private static string Normalize(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char ch in text)
            {
                if (char.IsLetterOrDigit(ch))
                {
                    result.Append(char.ToLowerInvariant(ch));
                }
            }

            return result.ToString();
        }

        private long ToLong(object member)
        {
            return Type.GetTypeCode(Enum.GetUnderlyingType(m_enumType)) == TypeCode.UInt64
                ? unchecked((long)Convert.ToUInt64(member))
                : Convert.ToInt64(member);
        }

        #endregion
    }
}
