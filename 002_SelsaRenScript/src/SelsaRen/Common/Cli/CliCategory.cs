namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A group of switches under one heading of the help; adding a switch here adds it to the
    /// collection too.
    /// </summary>
    public class CliCategory
    {
        #region Fields

        private readonly CliSwitchCollection m_owner;
        private readonly string m_key;
        private readonly string m_description;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the category of a collection.
        /// </summary>
        internal CliCategory(CliSwitchCollection owner, string key, string description)
        {
            m_owner = owner;
            m_key = key;
            m_description = description;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The key switches name as their Category.
        /// </summary>
        public string Key
        {
            get { return m_key; }
        }

        /// <summary>
        /// The heading of the category in the help.
        /// </summary>
        public string Description
        {
            get { return m_description; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a switch to this category and to the collection.
        /// </summary>
        public void Add(CliSwitch cliSwitch)
        {
            cliSwitch.Category = m_key;
            m_owner.Add(cliSwitch);
        }

        #endregion
    }
}
