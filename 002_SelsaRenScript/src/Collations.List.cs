using System.Collections.Generic;

namespace SelsaRen.Script
{
    public static partial class Collations
    {
        /// <summary>
        /// Names of the collations offered for a new database: the Windows collations of the common
        /// code pages and the SQL Server collations, each case- and accent-sensitive and -insensitive.
        /// </summary>
        private static readonly string[] s_bases =
        {
            "Latin1_General", "Latin1_General_100", "SQL_Latin1_General_CP1", "Arabic", "Chinese_PRC", "Cyrillic_General",
            "Czech", "Danish_Norwegian", "Finnish_Swedish", "French", "German_PhoneBook", "Greek", "Hebrew", "Hungarian",
            "Japanese", "Korean_Wansung", "Modern_Spanish", "Polish", "Romanian", "Thai", "Turkish", "Ukrainian", "Vietnamese"
        };

        /// <summary>
        /// The collation names, in order.
        /// </summary>
        public static IEnumerable<string> Get()
        {
            foreach (string name in s_bases)
            {
                foreach (string suffix in new[] { "_CI_AI", "_CI_AS", "_CS_AS" })
                {
                    yield return name + suffix;
                }
            }
        }
    }
}
