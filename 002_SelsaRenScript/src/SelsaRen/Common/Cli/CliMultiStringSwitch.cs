using System.Collections.Generic;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch with a list of text values: the value after the colon and each argument after it
    /// up to the next switch, e.g. /database:"db1" "db2". Repeating the switch adds to the list.
    /// </summary>
    public class CliMultiStringSwitch : CliSwitch
    {
        private readonly List<string> m_values = new List<string>();

        /// <summary>
        /// Creates the switch.
        /// </summary>
        public CliMultiStringSwitch(string shortName, string fullName, string description)
            : base(shortName, fullName, description)
        {
        }

        #region Properties

        /// <summary>
        /// The values given, in order; empty when none were.
        /// </summary>
        public string[] StringArray
        {
            get { return m_values.ToArray(); }
        }

        /// <inheritdoc/>
        protected internal override bool TakesManyValues
        {
            get { return true; }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected internal override void AddValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                m_values.Add(value);
            }
        }

        /// <inheritdoc/>
        protected override void ClearValue()
        {
            m_values.Clear();
        }

        #endregion
    }
}
