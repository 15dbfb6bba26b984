namespace SelsaRen.Script.CoreProject
{
    using System.ComponentModel;
    using System.IO;
    using SelsaRen.Script.Enums;

    /// <summary>
    /// The class is used to obtain from database storage database options and for manipulating database options
    /// that are SQL server 2005 specific     
    /// </summary>
    internal class DBInfo2005 : DBInfo
    {
        #region Fields

        /// <summary>
        /// Choose how page errors (torn pages) should be detected. Options include TornPageDetection and CheckSum.
        /// The default is CheckSum
        /// </summary>
        private PageVerify2005 m_pageVerify = PageVerify2005.Checksum;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Provides access to page verify property data
        /// </summary>
        [DisplayName("Page Verify")]
        [Category("Recovery")]
        public PageVerify2005 PageVerify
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
        /// Modifies database with the page verify option
        /// </summary>
        protected override void AlterPageVerify(TextWriter writer)
        {
            // NONE stays the result when the value matches no case below, such as an integer cast
            // to the enum, so the statement is always complete.
            string pageVerify = "NONE";

            switch (m_pageVerify)
            {
                case PageVerify2005.None:
                    pageVerify = "NONE";
                    break;

                case PageVerify2005.TornPageDetection:
                    pageVerify = "TORN_PAGE_DETECTION";
                    break;

                case PageVerify2005.Checksum:
                    pageVerify = "CHECKSUM";
                    break;
            }

            // This version uses the PAGE_VERIFY option with one of three keywords, not the on/off
            // TORN_PAGE_DETECTION switch.
            writer.WriteLine(
                "ALTER DATABASE {0} SET PAGE_VERIFY {1}",
                Commons.EncloseInBrackets(Name),
                pageVerify);

            // GO ends the batch so the next generated statement runs separately.
            writer.WriteLine("GO");
        }

        #endregion Private methods
    }
}
