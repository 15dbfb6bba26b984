using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SelsaRen.Common.Db;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The vendor library's foundation: Database against the SQL Server stand-in.
    /// </summary>
    public class FoundationTests : IClassFixture<StandIn>
    {
        private readonly StandIn m_standIn;

        public FoundationTests(StandIn standIn)
        {
            m_standIn = standIn;
        }

        private Database Open(string database, string password)
        {
            Database db = new Database(new CurrentSession(m_standIn.Server, database, false, "sa", password));
            db.Connect();
            return db;
        }

        [Fact]
        public void Database_ConnectsWithSqlLoginAndReadsAQuery()
        {
            Database db = Open("SampleDb", "sa");
            try
            {
                Assert.True(db.Connected);
                Assert.True(db.ServerVersion >= 90);
                Assert.True(db.DBVersion >= 90);
                Assert.False(db.IsSQLAzure);

                DataTable table = db.ExecuteQuery("SELECT [name] FROM sys.tables WHERE [name] = @name",
                    new SqlParameter("@name", "Customers"));
                Assert.Equal("Customers", Assert.Single(table.Rows.Cast<DataRow>())[0]);

                using (SqlDataReader reader = db.ExecuteReader("SELECT COUNT(*) FROM sys.tables"))
                {
                    Assert.True(reader.Read());
                    Assert.True(reader.GetInt32(0) > 0);
                }
                Assert.False(string.IsNullOrEmpty(SqlCommon.GetCollationInfo(db.Connection)));
            }
            finally
            {
                db.CloseConnection();
            }
            Assert.False(db.Connected);
        }

        [Fact]
        public void Database_WrongPasswordFailsTheLogin()
        {
            SqlException ex = Assert.Throws<SqlException>(() => Open("SampleDb", "wrong"));
            Assert.Equal(18456, ex.Number);
        }
    }
}
