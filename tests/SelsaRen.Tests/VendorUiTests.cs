using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SelsaRen.Activation;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// Rules of the vendor UI library: recent lists, the connection editor, licensing and telemetry
    /// stand-ins.
    /// </summary>
    public class VendorUiTests : IClassFixture<StandIn>
    {
        private readonly StandIn m_standIn;

        public VendorUiTests(StandIn standIn)
        {
            m_standIn = standIn;
        }

        #region Recent lists

        [Fact]
        public void RecentFilesPutTheLatestFirstOnceAndKeepTheLimit()
        {
            RecentFileList list = new RecentFileList();
            for (int i = 0; i < RecentFileList.MaxCount + 3; i++)
            {
                list.Add(@"C:\p\project" + i + ".xml");
            }
            list.Add(@"c:\P\PROJECT5.xml");

            Assert.Equal(RecentFileList.MaxCount, list.Count);
            Assert.Equal(@"C:\p\project5.xml", list[0].FilePath);
            Assert.Equal(@"C:\p\project17.xml", list[1].FilePath);
            Assert.Equal(1, list.Count(f => f.FilePath.EndsWith("project5.xml")));
            Assert.DoesNotContain(list, f => f.FilePath.EndsWith("project0.xml"));
            Assert.True(list.Remove(@"C:\P\project17.XML"));
            Assert.False(list.Remove(@"C:\p\missing.xml"));
        }

        [Fact]
        public void RecentFilesListPinnedFirstAndSurviveTheOptionsFile()
        {
            RecentFileList list = new RecentFileList();
            list.Add("a.xml");
            list.Add("b.xml");
            list.Add("c.xml");
            list[2].Pinned = true;

            Assert.Equal(new[] { "a.xml", "c.xml", "b.xml" }, list.GetArraySortedByPin().Select(f => f.FilePath));

            XmlSerializer serializer = new XmlSerializer(typeof(RecentFileList));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, list);
            RecentFileList read = (RecentFileList)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(new[] { "c.xml", "b.xml", "a.xml" }, read.Select(f => f.FilePath));
            Assert.True(read[2].Pinned);
        }

        [Fact]
        public void RecentServersPutTheLatestFirstKeepTheLimitAndRoundTrip()
        {
            RecentServerList list = new RecentServerList();
            for (int i = 0; i < RecentServerList.MaxCount + 2; i++)
            {
                list.Add("server" + i);
            }
            list.Add(" SERVER4 ");
            list.Add("");

            Assert.Equal(RecentServerList.MaxCount, list.Servers.Length);
            Assert.Equal("SERVER4", list.Servers[0]);
            Assert.Equal("server11", list.Servers[1]);
            Assert.DoesNotContain("server1", list.Servers);

            string path = Path.Combine(Path.GetTempPath(), "vendorui-" + Guid.NewGuid().ToString("N"), "servers.txt");
            try
            {
                list.Save(path);
                Assert.Equal(list.Servers, RecentServerList.Load(path).Servers);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
            Assert.Empty(RecentServerList.Load(path).Servers);
        }

        #endregion

        #region Connection editor

        [Fact]
        public void ConnectionEditorBuildsTheConnectionItsCallerOpens()
        {
            using (SqlServerDatasourceEditor editor = new SqlServerDatasourceEditor())
            {
                editor.Initialize(new CurrentSession(m_standIn.Server, "master", false, "sa", "sa"));
                Assert.True(editor.ValidateUserInput(true));
                Assert.False(editor.TrustedConnection);

                CurrentSession session = new CurrentSession(editor);
                session.DatabaseName = "master";
                using (SqlConnection connection = new SqlConnection(session.ConnectionString + ";ConnectRetryCount=0"))
                using (SqlCommand command = new SqlCommand("SELECT 1", connection))
                {
                    connection.Open();
                    Assert.Equal(1, Convert.ToInt32(command.ExecuteScalar()));
                }

                SqlConnectionStringBuilder built = new SqlConnectionStringBuilder(editor.ConnectionString);
                Assert.Equal(m_standIn.Server, built.DataSource);
                Assert.Equal("sa", built.UserID);
                Assert.False(built.IntegratedSecurity);
            }
        }

        [Fact]
        public void ConnectionEditorRefusesAMissingServerOrLogin()
        {
            using (SqlServerDatasourceEditor editor = new SqlServerDatasourceEditor())
            {
                editor.ServerName = "";
                Assert.False(editor.ValidateUserInput(true));

                editor.Initialize(new CurrentSession("srv", "", false, "", ""));
                Assert.False(editor.ValidateUserInput(true));

                editor.Initialize(new CurrentSession("srv", "", true, "", ""));
                Assert.True(editor.ValidateUserInput(true));
                Assert.True(new SqlConnectionStringBuilder(editor.ConnectionString).IntegratedSecurity);
            }
        }

        #endregion
    }
}
