using System;
using System.Collections;
using System.IO;
using SelsaRen.Script;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The scripting engine as the program drives it: ScriptProject and ScriptCore load the
    /// stand-in's sample database and write its script to a file.
    /// </summary>
    [Collection("Console")]
    public class ScriptingTests : IClassFixture<StandIn>, IDisposable
    {
        #region Fields

        private readonly StandIn m_standIn;
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "scripting-tests-" + Guid.NewGuid().ToString("N"));

        #endregion

        public ScriptingTests(StandIn standIn)
        {
            m_standIn = standIn;
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        #region Helpers

        /// <summary>
        /// Loads SampleDb with every object checked, lets <paramref name="setOptions"/> change the
        /// project's options, and returns the script Model.Process writes.
        /// </summary>
        private string Script(Action<ProjectOptions> setOptions = null, bool manageOwners = true)
        {
            ScriptProject project = new ScriptProject();
            ScriptProject.Instance = project;
            var info = project.Database.DatabaseInfo;
            info.ServerName = m_standIn.Server;
            info.DatabaseName = "SampleDb";
            info.TrustedConnection = false;
            info.Login = "sa";
            info.Password = "sa";
            project.Database.Connect();
            try
            {
                project.InitModel();
                project.Model.IsServer2005 = true;
                setOptions?.Invoke(project.Options);
                project.Model.LoadAll(new ArrayList { "SampleDb" }, true, new NoProgress(), new NoProgress());
                project.Model.CheckAll(new string[0], new string[0], false);
                string file = Path.Combine(m_dir, Guid.NewGuid().ToString("N") + ".sql");
                project.Options.OutputFile = file;
                project.Options.OutputDirectory = m_dir;
                project.Options.CreateSeparateFileForEachDatabase = false;
                // As the console's SetGuiOptions does: owners managed, kept as they are (the
                // window's default leaves them unmanaged).
                project.Options.IsManageOwners = manageOwners;
                project.Model.SetOwnerMappings();
                string error;
                Assert.True(project.Model.CheckSelected(project.Options.Mode, false, out error), error);
                Assert.True(project.Model.Process("SampleDb"));
                return File.Exists(file) ? File.ReadAllText(file) : null;
            }
            finally
            {
                project.Database.CloseConnection();
            }
        }

        private static int At(string script, string text)
        {
            int index = script.IndexOf(text, StringComparison.Ordinal);
            Assert.True(index >= 0, "Missing: " + text);
            return index;
        }

        #endregion

        #region Jobs

        [Fact]
        public void StructureScriptsTableViewAndProcedure()
        {
            string script = Script();
            Assert.Contains("CREATE TABLE [dbo].[Products] (", script);
            Assert.Contains("[ProductId] [int] IDENTITY(1, 1) NOT NULL,", script);
            Assert.Contains("[Price] [decimal](10, 2) NOT NULL,", script);
            Assert.Contains("[Stock] [bigint] NOT NULL CONSTRAINT [DF_Products_Stock] DEFAULT (0),", script);
            Assert.Contains("CONSTRAINT [PK_Products] PRIMARY KEY CLUSTERED ([ProductId])", script);
            Assert.Contains("CONSTRAINT [UQ_Products_Code] UNIQUE NONCLUSTERED ([Code])", script);
            Assert.Contains("CREATE NONCLUSTERED INDEX [IX_Orders_OrderDate] ON [Sales].[Orders] ([OrderDate] DESC, [CustomerId])", script);
            Assert.Contains("REFERENCES [Sales].[Orders] ([OrderId]) ON DELETE CASCADE", script);
            Assert.Contains("CREATE VIEW [dbo].[vActiveCustomers]", script);
            Assert.Contains("CREATE PROCEDURE [Sales].[usp_GetOrdersByCustomer]", script);
            Assert.Contains("CREATE USER [SampleUser] WITHOUT LOGIN WITH DEFAULT_SCHEMA = [Sales]", script);
        }

        [Fact]
        public void StructureScriptsAliasTypesSynonymsAndSequences()
        {
            string script = Script();
            int type = At(script, "CREATE TYPE [dbo].[Phone] FROM [nvarchar](20) NULL");
            Assert.True(type < At(script, "CREATE TABLE [dbo].[Customers]"));
            Assert.Contains("[Phone] [dbo].[Phone] NULL", script);
            Assert.Contains("CREATE SYNONYM [dbo].[Clients] FOR [dbo].[Customers]", script);
            Assert.Contains("CREATE SEQUENCE [Sales].[InvoiceNumbers] AS [int] START WITH 1000 INCREMENT BY 1 "
                + "MINVALUE -2147483648 MAXVALUE 2147483647", script);
        }

        [Fact]
        public void DataModeWritesInserts()
        {
            string script = Script(o => o.Mode = Mode.Data);
            Assert.Contains("SET IDENTITY_INSERT [dbo].[Products] ON", script);
            Assert.Contains("VALUES (2, 'P-200', N'Pen', 1.25, 1.5000, 5000000000, '2023-07-15', NULL)", script);
            Assert.Contains("INSERT INTO [Sales].[OrderLines] ([OrderId], [LineNo], [ProductId], [Quantity], [UnitPrice]) VALUES (1, 1, 1, 3, 3.50)", script);
            Assert.DoesNotContain("No rows are in", script);
            Assert.DoesNotContain("CREATE TABLE", script);
            Assert.Contains("ALTER TABLE [Sales].[Orders] NOCHECK CONSTRAINT [FK_Orders_Customers]", script);
            Assert.Contains("ALTER TABLE [dbo].[Products] CHECK CONSTRAINT [CK_Products_Price]", script);
            // The checked trigger is kept from firing while its table's rows go in.
            int disable = At(script, "ALTER TABLE [Sales].[OrderLines] DISABLE TRIGGER [trg_OrderLines_Total]");
            Assert.True(disable < At(script, "INSERT INTO [Sales].[OrderLines]"));
            Assert.True(At(script, "INSERT INTO [Sales].[OrderLines]") < At(script, "ALTER TABLE [Sales].[OrderLines] ENABLE TRIGGER [trg_OrderLines_Total]"));

            // A multi-byte file encoding keeps every value of a row.
            string utf8 = Script(o => { o.Mode = Mode.Data; o.FilesEncoding = System.Text.Encoding.UTF8; });
            Assert.Contains("VALUES (2, 'P-200', N'Pen', 1.25, 1.5000, 5000000000, '2023-07-15', NULL)", utf8);
        }

        [Fact]
        public void DependencyOrderPutsWhatAnObjectReadsFirst()
        {
            string script = Script();
            int schema = At(script, "CREATE SCHEMA [Sales]");
            Assert.True(schema < At(script, "CREATE TABLE [Sales].[Orders]"));
            Assert.True(schema < At(script, "CREATE PROCEDURE [Sales].[usp_GetOrdersByCustomer]"));
            Assert.True(At(script, "CREATE TABLE [dbo].[Customers]") < At(script, "CREATE VIEW [dbo].[vActiveCustomers]"));
            Assert.True(At(script, "CREATE TABLE [Sales].[OrderLines]") < At(script, "CREATE FUNCTION [dbo].[ufn_OrderTotal]"));
            Assert.True(At(script, "CREATE FUNCTION [dbo].[ufn_OrderTotal]") < At(script, "CREATE TRIGGER [Sales].[trg_OrderLines_Total]"));
        }

        [Fact]
        public void ExistenceCheckAndDropsChangeTheScript()
        {
            string plain = Script(o => o.IncludeCheckIfExist = false);
            Assert.DoesNotContain("IF (NOT EXISTS", plain);
            Assert.DoesNotContain("DROP TABLE", plain);

            string checkedScript = Script(o => { o.IncludeCheckIfExist = true; o.ScriptDrops = true; });
            int drop = At(checkedScript, "DROP TABLE [dbo].[Customers]");
            Assert.True(drop < At(checkedScript, "CREATE TABLE [dbo].[Customers]"));
            Assert.Contains("IF (NOT EXISTS", checkedScript);
            Assert.Contains("DROP SCHEMA [Sales]", checkedScript);
            Assert.DoesNotContain("DROP SCHEMA [dbo]", checkedScript);
        }

        [Fact]
        public void UnmanagedOwnersKeepEachObjectsSchema()
        {
            string script = Script(null, false);
            Assert.Contains("CREATE TABLE [Sales].[Orders] (", script);
            Assert.Contains("CREATE TABLE [dbo].[Customers] (", script);
            Assert.Contains("CREATE SCHEMA [Sales]", script);
        }

        [Fact]
        public void OwnersLeftOutForEveryObjectOfASchema()
        {
            string script = Script(o => o.ManageOwners = SelsaRen.Common.Scripting.IncludingOwners.Default, false);
            Assert.Contains("CREATE TABLE [Orders] (", script);
            Assert.Contains("CREATE TABLE [OrderLines] (", script);
            Assert.Contains("CREATE SCHEMA [Sales]", script);

            // Managed owners kept for dbo only leave out every other schema, in the table and in its data.
            string dboOnly = Script(o => { o.ManageOwners = SelsaRen.Common.Scripting.IncludingOwners.Dbo; o.Mode = Mode.Both; });
            Assert.Contains("CREATE TABLE [dbo].[Customers] (", dboOnly);
            Assert.Contains("CREATE TABLE [Orders] (", dboOnly);
            Assert.Contains("INSERT INTO [Orders] (", dboOnly);
        }

        [Fact]
        public void ScriptFolderUsesTheKindsNamesAndSkipsBareBuiltInSchemas()
        {
            bool gui = ScriptProject.IsGuiMode;
            // As the console runs: no window to hand the folder on to.
            ScriptProject.IsGuiMode = false;
            try
            {
                Script(o => o.OutputType = OutputType.ScriptFolder);
            }
            finally
            {
                ScriptProject.IsGuiMode = gui;
            }
            Assert.True(File.Exists(Path.Combine(m_dir, "Table", "dbo.Customers.sql")));
            Assert.True(File.Exists(Path.Combine(m_dir, "Procedure", "Sales.usp_GetOrdersByCustomer.sql")));
            Assert.True(File.Exists(Path.Combine(m_dir, "Schema", "Sales.sql")));
            Assert.False(File.Exists(Path.Combine(m_dir, "Schema", "dbo.sql")));
        }

        #endregion

        private sealed class NoProgress : IProgressInfo
        {
            public bool StopNeeded { get; set; }

            public void SetText(string text) { }

            public void SetMin(int minValue) { }

            public void SetMax(int maxValue) { }

            public void SetTo(int value) { }

            public void Inc() { }
        }
    }
}
