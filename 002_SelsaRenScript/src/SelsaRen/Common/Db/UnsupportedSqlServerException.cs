using System;
using System.Globalization;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// Thrown by <see cref="Database.Connect"/> when the server is older than the oldest version
    /// the product supports.
    /// </summary>
    [Serializable]
    public class UnsupportedSqlServerException : Exception
    {
        /// <param name="serverVersion">The version text the server reported.</param>
        public UnsupportedSqlServerException(string serverVersion)
            : base(string.Format(CultureInfo.CurrentCulture, "SQL Server version {0} is not supported.", serverVersion))
        {
            ServerVersion = serverVersion;
        }

        /// <summary>The version text the server reported.</summary>
        public string ServerVersion { get; private set; }

        /// <summary>
        /// The message shown to the user, naming the product and the oldest supported server.
        /// </summary>
        public string ConstructProductMessage()
        {
            return string.Format(CultureInfo.CurrentCulture,
                "{0} does not support SQL Server version {1}. It works with SQL Server 2000 and later.",
                ProductInfo.Instance.ProductName, ServerVersion);
        }
    }
}
