using System;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// An on/off switch: /name alone turns it on; /name:false (or no, off, 0, -) turns it off.
    /// </summary>
    public class CliBooleanSwitch : CliSwitch
    {
        #region Fields

        private readonly bool m_defaultValue;
        private bool m_value;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the switch, off when not given.
        /// </summary>
        public CliBooleanSwitch(string shortName, string fullName, string description)
            : this(shortName, fullName, description, false)
        {
        }

        /// <summary>
        /// Creates the switch with the value it has when not given.
        /// </summary>
        public CliBooleanSwitch(string shortName, string fullName, string description, bool defaultValue)
            : base(shortName, fullName, description)
        {
            m_defaultValue = defaultValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value given; the default when the switch was not given.
        /// </summary>
        public bool BooleanValue
        {
            get { return IsApplied ? m_value : m_defaultValue; }
        }

        /// <inheritdoc/>
        protected override string TelemetryValue
        {
            get { return BooleanValue.ToString(); }
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected internal override void AddValue(string value)
        {
            switch ((value ?? "true").Trim().ToLowerInvariant())
            {
                case "":
                case "true":
                case "yes":
                case "on":
                case "1":
                case "+":
                    m_value = true;
                    break;
                case "false":
                case "no":
                case "off":
                case "0":
                case "-":
                    m_value = false;
                    break;
                default:
                    throw InvalidValue(value);
            }
        }

        /// <inheritdoc/>
        protected override void ClearValue()
        {
            m_value = true;
        }

        #endregion
    }
}
