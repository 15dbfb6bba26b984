using System.Globalization;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch with a whole-number value, e.g. /data_batch_rows:500.
    /// </summary>
    public class CliIntegerSwitch : CliSwitch
    {
        #region Fields

        private readonly int m_defaultValue;
        private int m_value;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the switch, 0 when not given.
        /// </summary>
        public CliIntegerSwitch(string shortName, string fullName, string description)
            : this(shortName, fullName, description, 0)
        {
        }

        /// <summary>
        /// Creates the switch with the value it has when not given.
        /// </summary>
        public CliIntegerSwitch(string shortName, string fullName, string description, int defaultValue)
            : base(shortName, fullName, description)
        {
            m_defaultValue = defaultValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value given; the default when the switch was not given.
        /// </summary>
        public int IntegerValue
        {
            get { return IsApplied ? m_value : m_defaultValue; }
        }

        /// <inheritdoc/>
        protected override string TelemetryValue
        {
            get { return IntegerValue.ToString(CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected internal override void AddValue(string value)
        {
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out m_value))
            {
                throw InvalidValue(value);
            }
        }

        /// <inheritdoc/>
        protected override void ClearValue()
        {
            m_value = m_defaultValue;
        }

        #endregion
    }
}
