namespace SelsaRen.Script.UI.Controls.Script
{
    using CoreProject;
    using Enums;

    using DevExpress.XtraEditors;

    public partial class OutputTsql : XtraUserControl
    {
        /// <summary>
        /// the project options
        /// </summary>
        private ProjectOptions m_opts = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputTsql"/> class.
        /// </summary>
        public OutputTsql()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Check the interface.
        /// </summary>
        public void CheckInterface()
        {
            // Until LoadOptions has stored the options this does nothing, so LoadOptions must run
            // first.
            if (m_opts != null)
            {
                // The database page is shown only when the project creates the database and does
                // not script data only.
                this.pageDatabaseProperties.Visible = m_opts.IsScriptCreateDb && m_opts.Mode != Mode.Data;
                // Distribute is always false on this panel; the database flag and mode are passed
                // on so the properties page matches the project.
                this.databaseProperties.SetMode(
                    false, // Distribute
                    m_opts.IsScriptCreateDb, // Database
                    m_opts.Mode); // Mode
            }
        }

        /// <summary>
        /// Load form options
        /// </summary>
        /// <param name="options">Data source: ProjectOptions object</param>
        internal void LoadOptions(ProjectOptions options)
        {
            // The reference is kept so that a later CheckInterface reads the current values of
            // these same options.
            m_opts = options;
            this.outputTSQLGeneral1.LoadOptions(options);
        }

        /// <summary>
        /// Set values into ProjectOptions object
        /// </summary>
        /// <param name="options">ProjectOptions object to be filled</param>
        internal void SaveOptions(ProjectOptions options)
        {
            this.outputTSQLGeneral1.SaveOptions(options);
        }

        /// <summary>
        /// Checks the file existence.
        /// </summary>       
        /// <returns>True: file doesn't exist</returns>
        internal bool CheckFileExistence(string fileName)
        {
            return this.outputTSQLGeneral1.CheckFileExistence(SelsaRen.Script.ApplicationOptions.Instance.PackageAppName);
        }

        /// <summary>
        /// Checks the correct.
        /// </summary>
        /// <returns>When file name is bad or folder is wrong, a message will return</returns>
        internal string CheckCorrect()
        {
            return this.outputTSQLGeneral1.CheckCorrect();
        }
    }
}
