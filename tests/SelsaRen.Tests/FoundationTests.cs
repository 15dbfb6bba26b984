using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The vendor library's foundation: Database against the SQL Server stand-in, and a project
    /// file that keeps its connection (with the encrypted password) across save and load.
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

        [Fact]
        public void Project_SaveAndLoadKeepConnectionAndEncryptedPassword()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".axsc");
            try
            {
                TestProject saved = new TestProject();
                saved.Session = new CurrentSession("srv", "db", false, "user", "p&ss") { StoreEncryptedPassword = true };
                saved.Save(file);
                Assert.False(saved.IsNew);
                Assert.DoesNotContain("p&amp;ss", File.ReadAllText(file));

                TestProject loaded = new TestProject();
                Assert.True(loaded.LoadFromFile(file));
                Assert.Equal(file, loaded.FileName);
                Assert.True(loaded.IsExists);
                Assert.Equal("srv", loaded.Session.ServerName);
                Assert.Equal("user", loaded.Session.Login);
                Assert.Equal("p&ss", loaded.Session.Password);

                File.WriteAllText(file, "not xml");
                Assert.Throws<XmlException>(() => new TestProject().LoadFromFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A project that keeps one connection in its "Connection" element.
        /// </summary>
        private class TestProject : Project
        {
            public CurrentSession Session = new CurrentSession();

            public override string CurrentExt => "axsc";

            public override string Filter => "*.axsc|*.axsc";

            public override void FillProjectDocument()
            {
                GetXmlElement("Connection").InnerXml = Session.AsXml;
            }

            public override bool ReadProjectDocument(bool firstTime)
            {
                Session.AsXml = GetXmlElement("Connection").InnerXml;
                return true;
            }
        }
    }
}
