namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch with one text value, e.g. /server:"(local)".
    /// </summary>
    public class CliStringSwitch : CliSwitch
    {
        #region Fields

        private readonly string m_defaultValue;
        private string m_value;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the switch with an empty default.
        /// </summary>
        public CliStringSwitch(string shortName, string fullName, string description)
            : this(shortName, fullName, description, string.Empty)
        {
        }

        /// <summary>
        /// Creates the switch with the value it has when not given.
        /// </summary>
        public CliStringSwitch(string shortName, string fullName, string description, string defaultValue)
            : base(shortName, fullName, description)
        {
            m_defaultValue = defaultValue ?? string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value given; the default when the switch was not given, empty when it came alone.
        /// </summary>
        public string StringValue
        {
            get { return IsApplied ? m_value ?? string.Empty : m_defaultValue; }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected internal override void AddValue(string value)
        {
            m_value = value;
        }

        /// <inheritdoc/>
        protected override void ClearValue()
        {
            m_value = null;
        }

        #endregion
    }
}
