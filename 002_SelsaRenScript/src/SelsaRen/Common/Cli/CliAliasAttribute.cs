using System;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A short name an enum member is also accepted under on the command line, e.g. "n" for None.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CliAliasAttribute : Attribute
    {
        private readonly string m_alias;

        /// <summary>
        /// Creates the attribute with the alias.
        /// </summary>
        public CliAliasAttribute(string alias)
        {
            m_alias = alias;
        }

        /// <summary>
        /// The alias.
        /// </summary>
        public string Alias
        {
            get { return m_alias; }
        }
    }
}
