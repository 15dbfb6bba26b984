using System.Collections.Generic;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// One command-line switch, given as /short or /full_name, with an optional value after a
    /// colon (/name:value). The kinds below read the value; the collection parses the arguments.
    /// </summary>
    public abstract class CliSwitch
    {
        #region Fields

        private readonly string m_shortName;
        private readonly string m_fullName;
        private readonly string m_description;
        private readonly List<CliSwitch> m_required = new List<CliSwitch>();
        private readonly List<CliSwitch> m_incompatible = new List<CliSwitch>();
        private string m_category = string.Empty;
        private string m_appliedName;
        private bool m_isApplied;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the switch.
        /// </summary>
        /// <param name="shortName">The short name, e.g. "s".</param>
        /// <param name="fullName">The full name, e.g. "server".</param>
        /// <param name="description">The help text.</param>
        protected CliSwitch(string shortName, string fullName, string description)
        {
            m_shortName = shortName;
            m_fullName = fullName;
            m_description = description;
            m_appliedName = shortName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The short name.
        /// </summary>
        public string ShortName
        {
            get { return m_shortName; }
        }

        /// <summary>
        /// The full name.
        /// </summary>
        public string FullName
        {
            get { return m_fullName; }
        }

        /// <summary>
        /// The help text.
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        /// <summary>
        /// The name the switch is shown under in messages, e.g. "/server".
        /// </summary>
        public string DisplayName
        {
            get { return "/" + m_fullName; }
        }

        /// <summary>
        /// The key of the category the switch was added to; empty when it has none.
        /// </summary>
        public string Category
        {
            get { return m_category; }
            internal set { m_category = value ?? string.Empty; }
        }

        /// <summary>
        /// Whether the switch was given on the command line.
        /// </summary>
        public bool IsApplied
        {
            get { return m_isApplied; }
        }

        /// <summary>
        /// The name the switch was given under (short or full); the short name until it is given.
        /// </summary>
        public string AppliedName
        {
            get { return m_appliedName; }
        }

        /// <summary>
        /// Whether more than one value may follow the switch (/name:a b c).
        /// </summary>
        protected internal virtual bool TakesManyValues
        {
            get { return false; }
        }

        /// <summary>
        /// The value as telemetry may record it; empty for free text, which may hold names or
        /// passwords.
        /// </summary>
        protected virtual string TelemetryValue
        {
            get { return string.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Requires another switch whenever this one is given.
        /// </summary>
        public void AddRequiredSwitch(CliSwitch other)
        {
            m_required.Add(other);
        }

        /// <summary>
        /// Forbids another switch whenever this one is given.
        /// </summary>
        public void AddIncompatibleSwitch(CliSwitch other)
        {
            m_incompatible.Add(other);
        }

        /// <summary>
        /// The pairs telemetry records for this switch: its full name and its value.
        /// </summary>
        public Dictionary<string, string> GetTelemetryData()
        {
            return new Dictionary<string, string> { { m_fullName, TelemetryValue } };
        }

        /// <summary>
        /// Whether the name given on the command line is this switch's short or full name.
        /// </summary>
        internal bool HasName(string name)
        {
            return string.Equals(name, m_shortName, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, m_fullName, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Marks the switch as given under a name; a repeated single-value switch starts over.
        /// </summary>
        internal void Apply(string name)
        {
            if (!TakesManyValues)
            {
                ClearValue();
            }

            m_isApplied = true;
            m_appliedName = name;
        }

        /// <summary>
        /// Forgets an earlier run's parse.
        /// </summary>
        internal void Reset()
        {
            m_isApplied = false;
            m_appliedName = m_shortName;
            ClearValue();
        }

        /// <summary>
        /// Throws with exit code 5 when a required switch is missing or a forbidden one is given.
        /// </summary>
        internal void CheckRelations()
        {
            foreach (CliSwitch other in m_required)
            {
                if (!other.IsApplied)
                {
                    throw new CliException(5, string.Format("The switch {0} requires the switch {1}.",
                        DisplayName, other.DisplayName));
                }
            }

            foreach (CliSwitch other in m_incompatible)
            {
                if (other.IsApplied)
                {
                    throw new CliException(5, string.Format("The switch {0} cannot be used with the switch {1}.",
                        DisplayName, other.DisplayName));
                }
            }
        }

        /// <summary>
        /// Takes one value given after the colon or after the switch; null when the switch came
        /// without a value. Throws CliException (exit code 5) for a value of the wrong form.
        /// </summary>
        protected internal abstract void AddValue(string value);

        /// <summary>
        /// Drops the values taken so far.
        /// </summary>
        protected abstract void ClearValue();

        /// <summary>
        /// The error for a value the switch cannot take.
        /// </summary>
        protected CliException InvalidValue(string value)
        {
            return new CliException(5, string.Format("The value '{0}' is not valid for the switch {1}.",
                value, DisplayName));
        }

        #endregion
    }
}
