using System;
using System.Collections.Specialized;
using System.Text;
using SelsaRen.Common.Cli;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Console
{
    /// <summary>
    /// Translates a string argument to one of the specified enum values
    /// </summary>
    public class CliEnumSwitchEx : CliEnumSwitch
    {
        private readonly Type m_enumType;

        /// <summary>
        /// Initializes a new instance of the CliEnumSwitchEx class.
        /// </summary>
        /// <param name="shortName">The short name.</param>
        /// <param name="fullName">The full name.</param>
        /// <param name="description">About the switch.</param>
        /// <param name="type">The enum type to use when interpreting the argument.</param>
        /// <param name="defaultValue">The default value (optional).</param>
        public CliEnumSwitchEx(string shortName, string fullName, string description, Type type, object defaultValue)
            : base(shortName, fullName, description, type, defaultValue)
        {
            m_enumType = type;
        }

        /// <summary>
        /// Gets the help for arguments of this type.
        /// </summary>
        /// <value>An array of string, each rep. possible value.</value>
        protected override string[] GetHelpForArguments()
        {
            // Lists each enum member, then one closing line that says whether values can be
            // combined.
            StringCollection helpStrings = new StringCollection();

            // Enum members are the public static fields; the instance field holding the underlying
            // value is skipped by the IsStatic test.
            foreach (System.Reflection.FieldInfo fi in m_enumType.GetFields())
            {
                if (fi.IsStatic)
                {
                    helpStrings.Add(GetEnumValueHelp(fi));
                }
            }

            // Added last, so the line always follows the member list, even for an enum with no
            // members.
            helpStrings.Add(IsFlags 
                ? CliStrings.ArgumentsCanBeCombined
                : CliStrings.ArgumentsCanNotBeCombined);
            
            string[] helpStringsArr = new string[helpStrings.Count];
            helpStrings.CopyTo(helpStringsArr, 0);

            return helpStringsArr;
        }

        /// <summary>
        /// Get help information for this enum value
        /// </summary>
        /// <param name="fi">FieldInfo gathered through reflection</param>
        /// <returns>Full help string for the specified value</returns>
        private string GetEnumValueHelp(System.Reflection.FieldInfo fi)
        {
            // Help line format is "Name [short] - description", where each part after the name
            // appears only when it has text.
            StringBuilder ret = new StringBuilder(fi.Name);
            string desc = string.Empty;
            // Stays null here, so the bracketed short-name part is never written.
            string shortName = null;

            // If several Description attributes were present, the last one read would win; with
            // none, desc stays empty and only the name is shown.
            foreach (object o in fi.GetCustomAttributes(false))
            {
                if (o is System.ComponentModel.DescriptionAttribute dattr)
                {
                    desc = dattr.Description;
                }
            }

            if (StrUtilsEx.HasLength(shortName))
            {
                ret.AppendFormat(@" [{0}]", shortName);
            }

            if (StrUtilsEx.HasLength(desc))
            {
                ret.AppendFormat(@" - {0}", desc);
            }

            return ret.ToString();
        }
    }
}
