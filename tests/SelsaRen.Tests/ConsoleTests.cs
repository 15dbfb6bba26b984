using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SelsaRen.Script;
using SelsaRen.Script.CoreProject;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The console mode as a user runs it: the built SelsaRenScript.exe under Mono against the
    /// stand-in's sample database, and the project file it reads.
    /// </summary>
    [Collection("Console")]
    public class ConsoleTests : IClassFixture<StandIn>, IDisposable
    {
        #region Fields

        private readonly StandIn m_standIn;
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "console-tests-" + Guid.NewGuid().ToString("N"));
        private string m_output = string.Empty;

        #endregion

        public ConsoleTests(StandIn standIn)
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
        /// Runs the exe with the switches (each one quoted) and returns its exit code; its console
        /// output lands in m_output.
        /// </summary>
        private int Run(params string[] switches)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ConsoleTests).Assembly.Location), "SelsaRenScript.exe");
            if (!File.Exists(exe))
            {
                exe = Path.Combine(StandIn.FindRoot(), "002_SelsaRenScript", "bin", "Debug", "SelsaRenScript.exe");
            }

            string args = "\"" + exe + "\" " + string.Join(" ", switches.Select(s => "\"" + s + "\""));
            bool display = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
            var info = new ProcessStartInfo(display ? "mono" : "xvfb-run", display ? args : "-a mono " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = m_dir,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                m_output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException("The console mode did not end: " + m_output);
                }
                m_output += error.Result;
                return process.ExitCode;
            }
        }

        /// <summary>Runs against SampleDb as sa, writing to the output name given.</summary>
        private int RunSample(string outputName, params string[] switches)
        {
            return Run(new[] { "/server:" + m_standIn.Server, "/user:sa", "/password:sa", "/database:SampleDb",
                "/output_name:" + Path.Combine(m_dir, outputName) }.Concat(switches).ToArray());
        }

        private string Read(string name)
        {
            return File.ReadAllText(Path.Combine(m_dir, name));
        }

        #endregion

        #region Jobs

        [Fact]
        public void StructureGoesToOneSqlFile()
        {
            Assert.Equal(0, RunSample("out.sql"));
            string script = Read("out.sql");
            Assert.Contains("CREATE TABLE [dbo].[Customers]", script);
            Assert.Contains("CREATE TABLE [Sales].[Orders]", script);
            Assert.Contains("CREATE VIEW [dbo].[vActiveCustomers]", script);
            Assert.Contains("CREATE PROCEDURE [Sales].[usp_GetOrdersByCustomer]", script);
        }

        [Fact]
        public void DataModeWritesInserts()
        {
            Assert.Equal(0, RunSample("data.sql", "/mode:data"));
            string script = Read("data.sql");
            Assert.Contains("INSERT INTO [dbo].[Customers]", script);
            Assert.DoesNotContain("CREATE TABLE", script);
        }

        [Theory]
        [InlineData("/include:1:Cust", true)]
        [InlineData("/exclude:1:Orders", false)]
        public void PatternsNarrowTheObjects(string pattern, bool include)
        {
            Assert.Equal(0, RunSample("narrow.sql", pattern));
            string script = Read("narrow.sql");
            Assert.Contains("CREATE TABLE [dbo].[Customers]", script);
            Assert.DoesNotContain("CREATE TABLE [Sales].[Orders]", script);
            Assert.Equal(!include, script.Contains("CREATE TABLE [dbo].[Products]"));
        }

        [Theory]
        [InlineData("/individual")]
        [InlineData("/output_type:script_folder")]
        public void OneFilePerObject(string sw)
        {
            Assert.Equal(0, RunSample("folder", sw));
            string[] files = Directory.GetFiles(Path.Combine(m_dir, "folder"), "*.sql", SearchOption.AllDirectories);
            string customers = files.Single(f => Path.GetFileName(f) == "dbo.Customers.sql");
            Assert.Contains("CREATE TABLE [dbo].[Customers]", File.ReadAllText(customers));
            Assert.DoesNotContain("CREATE TABLE [dbo].[Products]", File.ReadAllText(customers));
            Assert.Contains(files, f => Path.GetFileName(f) == "dbo.vActiveCustomers.sql");
        }

        [Fact]
        public void BothModeKeepsTheStructureAndTheDataOfEachObjectInItsFile()
        {
            Assert.Equal(0, RunSample("both", "/mode:both", "/individual"));
            string customers = File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "both"), "dbo.Customers.sql", SearchOption.AllDirectories).Single());
            int create = customers.IndexOf("CREATE TABLE [dbo].[Customers]", StringComparison.Ordinal);
            Assert.True(create >= 0, customers);
            Assert.True(create < customers.IndexOf("INSERT INTO [dbo].[Customers]", StringComparison.Ordinal));
        }

        [Fact]
        public void HeaderOptionsPutTheirLinesInTheHeaderComment()
        {
            Assert.Equal(0, RunSample("header.sql", "/include:1:Products", "/output_elements:a,dt,l", "/author:Jane Q", "/legal:(c) Us"));
            Assert.Matches(@"^/\*\r\nMode:      Structure\r\nDatabase:  SampleDb\r\nDate:      \d\d-\d\d-\d{4} \d\d:\d\d:\d\d\r\n"
                + @"Server:    127\.0\.0\.1,\d+\r\nUsername:  sa\r\nAuthor:    Jane Q\r\nVersion:   1\.01\.\d{4}\r\nLegal:     \(c\) Us\r\n"
                + @"\r\nDATABASE:\tSampleDb\r?\n\tTables:\r?\n\t\tProducts\r?\n\*/", Read("header.sql"));
        }

        [Fact]
        public void WrongPasswordExitsWith21()
        {
            Assert.Equal(21, Run("/server:" + m_standIn.Server, "/user:sa", "/password:wrong", "/database:SampleDb",
                "/output_name:" + Path.Combine(m_dir, "out.sql")));
            Assert.Contains("Login failed", m_output);
            Assert.False(File.Exists(Path.Combine(m_dir, "out.sql")));
        }

        [Fact]
        public void InvalidSelectionProfileExitsWith16()
        {
            File.WriteAllText(Path.Combine(m_dir, "profile.xml"), "<Selection/>");
            Assert.Equal(16, RunSample("profiled.sql", "/i:" + Path.Combine(m_dir, "profile.xml")));
            Assert.False(File.Exists(Path.Combine(m_dir, "profiled.sql")));
        }

        [Fact]
        public void AnOutputFileThatCannotBeWrittenExitsWith16()
        {
            // A folder stands where the script file would go.
            Directory.CreateDirectory(Path.Combine(m_dir, "out.sql"));
            Assert.Equal(16, RunSample("out.sql"));
            Assert.Contains("The file cannot be created.", m_output);
        }

        [Fact]
        public void BadSwitchExitsWith5()
        {
            Assert.Equal(5, RunSample("out.sql", "/no_such_switch"));
            Assert.Contains("/no_such_switch", m_output);
        }

        [Fact]
        public void HelpListsTheSwitchesAndReturnCodes()
        {
            Assert.Equal(0, Run("/?"));
            Assert.Contains("/s, /server:", m_output);
            Assert.Contains("/on, /output_name:", m_output);
            Assert.Contains("21  ConnectionError", m_output);
        }

        [Fact]
        public void ProjectFileScriptsWhatItSelects()
        {
            string file = Path.Combine(m_dir, "sample.axsc");
            ScriptProject project = NewProject();
            project.Database.Connect();
            project.InitModel();
            project.Model.IsServer2005 = true;
            project.Model.LoadAll(new ArrayList { "SampleDb" }, true, new NoProgress(), new NoProgress());
            project.Model.CheckAll(new string[0], new string[0], false);
            foreach (BaseRow row in project.Model.Dbs["SampleDb"].StructureRows.Values)
            {
                row.Checked = row.Name == "Products";
            }
            project.Save(file);
            project.Database.CloseConnection();

            Assert.Equal(0, Run("/project:" + file, "/output_name:" + Path.Combine(m_dir, "project.sql")));
            string script = Read("project.sql");
            Assert.Contains("CREATE TABLE [dbo].[Products]", script);
            Assert.DoesNotContain("CREATE TABLE [dbo].[Customers]", script);
        }

        #endregion

        #region Project file

        [Fact]
        public void ProjectRoundTripKeepsSettingsAndEncryptedPassword()
        {
            string file = Path.Combine(m_dir, "roundtrip.axsc");
            ScriptProject project = NewProject();
            project.Database.DatabaseInfo.Password = "p@ss";
            project.Options.Mode = SelsaRen.Script.Enums.Mode.Both;
            project.Options.MajorVersion = 3;
            project.Options.IsComments = false;
            project.Save(file);

            string text = File.ReadAllText(file);
            Assert.Contains("pwd=", text);
            Assert.DoesNotContain("p@ss", text);
            var loaded = new ScriptProject();
            Assert.True(loaded.LoadFromFile(file));
            var info = loaded.Database.DatabaseInfo;
            Assert.Equal(m_standIn.Server, info.ServerName);
            Assert.Equal("SampleDb", info.DatabaseName);
            Assert.Equal("sa", info.Login);
            Assert.Equal("p@ss", info.Password);
            Assert.True(info.StoreEncryptedPassword);
            Assert.Equal(SelsaRen.Script.Enums.Mode.Both, loaded.Options.Mode);
            Assert.Equal(3, loaded.Options.MajorVersion);
            Assert.False(loaded.Options.IsComments);
        }

        /// <summary>
        /// A new shared project with a SQL login to the sample whose password is stored.
        /// </summary>
        private ScriptProject NewProject()
        {
            ScriptProject project = new ScriptProject();
            ScriptProject.Instance = project;
            var info = project.Database.DatabaseInfo;
            info.ServerName = m_standIn.Server;
            info.DatabaseName = "SampleDb";
            info.TrustedConnection = false;
            info.Login = "sa";
            info.Password = "sa";
            info.StoreEncryptedPassword = true;
            return project;
        }

        private sealed class NoProgress : IProgressInfo
        {
            public bool StopNeeded { get; set; }

            public void SetText(string text) { }

            public void SetMin(int minValue) { }

            public void SetMax(int maxValue) { }

            public void SetTo(int value) { }

            public void Inc() { }
        }

        #endregion
    }
}
