using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// Tests of the SQL Server stand-in (stubs/sqlserver) through System.Data.SqlClient, the way the program
    /// connects, against the sample database it starts with.
    /// </summary>
    public class SqlServerStandInTests : IClassFixture<StandIn>
    {
        #region Fields

        private readonly StandIn m_standIn;

        #endregion

        #region Constructor

        public SqlServerStandInTests(StandIn standIn)
        {
            m_standIn = standIn;
        }

        #endregion

        #region Tests

        [Fact]
        public void ParameterisedQueryFiltersByItsValues()
        {
            using (var cn = Open("SampleDb"))
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = "select column_name from information_schema.columns where table_name = @tableName";
                cmd.Parameters.AddWithValue("@tableName", "products");
                var columns = new List<string>();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader.GetString(0));
                    }
                }
                Assert.Equal(new[] { "ProductId", "Code", "Name", "Price", "ListPrice", "Stock", "ReleaseDate", "Photo" }, columns);

                cmd.CommandText = "SELECT Name FROM dbo.Customers WHERE CustomerId > @id AND CreatedAt < @before AND IsActive = @active";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@id", 1);
                cmd.Parameters.AddWithValue("@before", new DateTime(2024, 12, 31));
                cmd.Parameters.AddWithValue("@active", true);
                Assert.Equal("Chen Wei", cmd.ExecuteScalar());

                cmd.CommandText = "SELECT LEN(@text)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@text", new string('x', 5000));
                Assert.Equal(5000, (int)cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void ReaderReturnsEachColumnTypeOfTheSample()
        {
            using (var cn = Open("SampleDb"))
            using (var cmd = new SqlCommand("SELECT CustomerId, Name, Email, IsActive, CreatedAt, Notes, RowGuid FROM dbo.Customers ORDER BY CustomerId; " +
                "SELECT ProductId, Code, Name, Price, ListPrice, Stock, ReleaseDate, Photo FROM dbo.Products ORDER BY ProductId", cn))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                var names = new List<string>();
                while (reader.Read())
                {
                    names.Add(reader.GetString(1));
                    Assert.IsType<int>(reader.GetValue(0));
                    Assert.IsType<DateTime>(reader.GetValue(4));
                    Assert.IsType<Guid>(reader.GetValue(6));
                }
                Assert.Equal(new[] { "Ana Lopez", "Björn Ek", "Chen Wei" }, names);

                Assert.True(reader.NextResult());
                Assert.True(reader.Read());
                Assert.Equal(1, reader.GetInt32(0));
                Assert.Equal("P-100", reader.GetString(1));
                Assert.Equal(3.50m, reader.GetDecimal(3));
                Assert.Equal(4.25m, reader.GetDecimal(4));
                Assert.Equal(1200L, reader.GetInt64(5));
                Assert.Equal(new DateTime(2023, 6, 1), reader.GetDateTime(6));
                var photo = new byte[4];
                Assert.Equal(4L, reader.GetBytes(7, 0, photo, 0, 4));
                Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, photo);
                Assert.True(reader.Read());
                Assert.Equal(5000000000L, reader.GetInt64(5));
                Assert.True(reader.IsDBNull(7));
                Assert.True(reader.Read());
                Assert.True(reader.IsDBNull(6));
                Assert.False(reader.Read());
            }

            using (var cn = Open("SampleDb"))
            using (var cmd = new SqlCommand("SELECT IsActive, CreatedAt, Notes, RowGuid, Email FROM dbo.Customers WHERE CustomerId = 2", cn))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                Assert.True(reader.Read());
                Assert.False(reader.GetBoolean(0));
                Assert.Equal(new DateTime(2024, 2, 10, 14, 0, 0, 250), reader.GetDateTime(1));
                Assert.True(reader.IsDBNull(2));
                Assert.Equal(new Guid("A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11"), reader.GetGuid(3));
                Assert.True(reader.IsDBNull(4));
            }
        }

        [Fact]
        public void BadQueryRaisesSqlExceptionWithItsNumber()
        {
            using (var cn = Open("SampleDb"))
            using (var cmd = new SqlCommand("SELECT * FROM dbo.NoSuchTable", cn))
            {
                var error = Assert.Throws<SqlException>(() => cmd.ExecuteReader().Dispose());
                Assert.Equal(208, error.Number);

                cmd.CommandText = "INSERT INTO dbo.Customers (Name) VALUES ('Ana Lopez')";
                Assert.Equal(2627, Assert.Throws<SqlException>(() => cmd.ExecuteNonQuery()).Number);

                cmd.CommandText = "SELECT count(*) Rows FROM [dbo].[Customers]";
                Assert.Equal(3, (int)cmd.ExecuteScalar());
            }
        }

        #endregion

        #region Helpers

        private SqlConnection Open(string database)
        {
            var cn = new SqlConnection(m_standIn.ConnectionString(database));
            cn.Open();
            return cn;
        }

        #endregion
    }
}
