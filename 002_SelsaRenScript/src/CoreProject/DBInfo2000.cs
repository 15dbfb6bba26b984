namespace SelsaRen.Script.CoreProject
{
    using SelsaRen.Script.Enums;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// The class is used to obtain from database storage database options 
    /// and for manipulating database options that are SQL server 2000 specific
    /// </summary>
    internal class DBInfo2000 : DBInfo
    {
        #region Fields

        /// <summary>
        /// Choose how page errors (torn pages) should be detected. Options include TornPageDetection and none. 
        /// The default is TornPageDetection
        /// </summary>
        private PageVerify m_pageVerify;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Provides access to page verify property data
        /// </summary>
        [DisplayName("Page Verify")]
        [Category("Recovery")]
        public PageVerify PageVerify
        {
            get
            {
                return m_pageVerify;
            }
            set
            {
                m_pageVerify = value;
            }
        }

        #endregion Properties
        #region Private methods

        /// <summary>
        /// Updates database with the page verify option
        /// </summary>
        protected override void AlterPageVerify(TextWriter writer)
        {
            // Only TornPageDetection turns the option ON. Every other value, including the field's
            // unset default, is written as OFF.
            writer.WriteLine(
                "ALTER DATABASE {0} SET TORN_PAGE_DETECTION {1}",
                Commons.EncloseInBrackets(Name),
                (m_pageVerify == PageVerify.TornPageDetection) ? "ON" : "OFF");

            // GO is the batch separator of the script tools, so the next generated statement
            // starts its own batch.
            writer.WriteLine("GO");
        }

        #endregion Private methods
    }
}
