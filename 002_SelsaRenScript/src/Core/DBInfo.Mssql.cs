using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;

using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using Janus.Windows.Common;

namespace SelsaRen.Script.Core
{
	internal class DBInfo2000 : DBInfo
	{
		private Enums.PageVerify m_pageVerify;
		
		[DisplayName("Page Verify")]
		[Category("Recovery")]
		public Enums.PageVerify PageVerify
		{
			get { return m_pageVerify; }
			set
			{
				m_pageVerify = value;
			}
		}

        protected override void AlterPageVerify(TextWriter writer)
        {
            // TORN_PAGE_DETECTION is ON only when the page-verify value is the enum's default
            // member; any other value writes OFF.
            writer.WriteLine( "ALTER DATABASE {0} SET TORN_PAGE_DETECTION {1}",
                StrUtils.EncloseInBrackets(this.Name),
                (m_pageVerify == default(Enums.PageVerify) ? "ON" : "OFF") );
            writer.WriteLine("GO");
        }
	}

    internal class DBInfo2005 : DBInfo
    {
        Enums.PageVerify2005 m_pageVerify = Enums.PageVerify2005.Checksum;

        [DisplayName("Page Verify")]
        [Category("Recovery")]
        public Enums.PageVerify2005 PageVerify
        {
            get { return m_pageVerify; }
            set
            {
                m_pageVerify = value;
            }
        }

        /// <summary>
        /// Writes PAGE_VERIFY with the chosen mode; the field starts at Checksum, so a new instance
        /// scripts CHECKSUM.
        /// </summary>
        protected override void AlterPageVerify(TextWriter writer)
        {
            // Starts as NONE so an enum value with no case below still yields a valid PAGE_VERIFY
            // clause.
            string strVal = "NONE";
            switch( m_pageVerify )
            {
                case Enums.PageVerify2005.None: strVal = "NONE"; break;
                case Enums.PageVerify2005.TornPageDetection: strVal = "TORN_PAGE_DETECTION"; break;
                case Enums.PageVerify2005.Checksum: strVal = "CHECKSUM"; break;
            }

            writer.WriteLine("ALTER DATABASE {0} SET PAGE_VERIFY {1}",
                StrUtils.EncloseInBrackets(this.Name),
                strVal);
            writer.WriteLine("GO");
        }
    }
}
