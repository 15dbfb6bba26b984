using System.Data.SqlClient;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// SQL Server facts shared by the products.
    /// </summary>
    public static class SqlCommon
    {
        /// <summary>Compatibility level of SQL Server 2000.</summary>
        public const int VERSION_2000 = 80;

        /// <summary>Compatibility level of SQL Server 2012.</summary>
        public const int VERSION_2012 = 110;

        /// <summary>
        /// The collation of the connection's current database.
        /// </summary>
        public static string GetCollationInfo(SqlConnection connection)
        {
            using (SqlCommand command = new SqlCommand("SELECT DATABASEPROPERTYEX(DB_NAME(), 'Collation')", connection))
            {
                return System.Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
