using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The export jobs of the console mode, run as a process the way a user's batch file runs it: to a git
    /// repository through the CLI source-control driver, to a C# solution and to an executable installer.
    /// The program is the one built beside this assembly; the test run sits under xvfb-run, which the console
    /// mode needs for its hidden main form.
    /// </summary>
    [Collection("Console")]
    public class ExportTests : IClassFixture<StandIn>, IDisposable
    {
        #region Fields

        private readonly StandIn m_standIn;
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "selsaren-export-" + Guid.NewGuid().ToString("N"));

        #endregion

        #region Setup

        public ExportTests(StandIn standIn)
        {
            m_standIn = standIn;
            Directory.CreateDirectory(m_root);
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        #endregion

        #region Tests

        [Fact]
        public void SourceControlExportCommitsNewAndChangedScripts()
        {
            string repository = Clone();
            Sql("master", "CREATE DATABASE ScExport");
            Sql("ScExport", "CREATE TABLE dbo.Kept (a int NOT NULL)");
            Assert.Equal(0, Export("ScExport", repository, "first"));

            Sql("ScExport", "ALTER TABLE dbo.Kept ADD b int NULL");
            Sql("ScExport", "CREATE TABLE dbo.Added (a int NOT NULL)");
            Assert.Equal(0, Export("ScExport", repository, "second export"));

            string[] log = Git(m_root, "--git-dir remote.git log -1 --name-status --format=%s").Split('\n');
            Assert.Equal("second export", log[0]);
            string changed = log.Single(l => l.EndsWith("dbo.Kept.sql"));
            Assert.StartsWith("M\t", changed);
            Assert.StartsWith("A\t", log.Single(l => l.EndsWith("dbo.Added.sql")));
            Assert.Contains("[b]", Git(m_root, "--git-dir remote.git show HEAD:\"" + changed.Substring(2) + "\""));
        }

        [Fact]
        public void FailingTemplateCommandEndsWithSourceControlExitCode()
        {
            string repository = Clone();
            Git(repository, "remote set-url origin \"" + Path.Combine(m_root, "gone.git") + "\"");

            Assert.Equal(19, Export("SampleDb", repository, "never"));
            Assert.DoesNotContain("never", Git(m_root, "--git-dir remote.git log --format=%s"));
        }

        [Fact]
        public void CSharpOutputWritesASolutionWhoseProjectBuilds()
        {
            Assert.Equal(0, Run("mono", Program() + Connection("SampleDb") +
                " /output_type:csharp /output_name:\"" + Path.Combine(m_root, "Pkg.sln") + "\" /include:1:Customers"));
            Assert.Single(Directory.GetFiles(m_root, "*.sln"));
            string project = Directory.GetFiles(m_root, "*.csproj", SearchOption.AllDirectories).Single();

            Assert.Equal(0, Run("xbuild", "/nologo /v:q \"" + project + "\""));
            Assert.Single(Directory.GetFiles(Path.Combine(Path.GetDirectoryName(project), "bin"), "*.exe", SearchOption.AllDirectories));
        }

        [Fact]
        public void ExecutableInstallerRunsThePackagedScriptAgainstTheServer()
        {
            // Building the installer leaves the program's own settings folder (under the data folder Run gives it) alone.
            string settings = Path.Combine(m_root, ".data", "SelsaRen", "SelsaRen Script");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "kept.txt"), "kept");
            // No USE line: the installer runs the script in the database it is given.
            Assert.Equal(0, Run("mono", Program() + Connection("SampleDb") +
                " /output_type:exe_installer /output_name:\"" + Path.Combine(m_root, "Setup.exe") + "\" /include:1:Customers /nscu"));
            string installer = Directory.GetFiles(m_root, "*.exe").Single();
            Assert.True(File.Exists(Path.Combine(settings, "kept.txt")));

            Assert.Equal(0, Run("mono", "\"" + installer + "\" /server:" + m_standIn.Server + " /database:PackageFresh /user:sa /password:sa"));
            using (SqlConnection connection = new SqlConnection(m_standIn.ConnectionString("PackageFresh")))
            using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM sys.tables WHERE name = @name", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@name", "Customers");
                Assert.Equal(1, Convert.ToInt32(command.ExecuteScalar()));
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A bare remote with one commit and a clone of it (the driver's repository).
        /// </summary>
        private string Clone()
        {
            string repository = Path.Combine(m_root, "repository");
            Git(m_root, "init -q --bare remote.git");
            Git(m_root, "clone -q remote.git repository");
            Git(repository, "config user.email tests@localhost");
            Git(repository, "config user.name tests");
            File.WriteAllText(Path.Combine(repository, "README"), "scripts\n");
            Git(repository, "add README");
            Git(repository, "commit -q -m initial");
            Git(repository, "push -q origin HEAD");
            return repository;
        }

        private int Export(string database, string repository, string comment)
        {
            return Run("mono", Program() + Connection(database) + " /output_type:source_control /sct:cli /scj:$" +
                " /scr:\"" + repository + "\" /scf:\"" + Path.Combine(m_root, "working") + "\" /scc:\"" + comment + "\"");
        }

        private void Sql(string database, string sql)
        {
            using (SqlConnection connection = new SqlConnection(m_standIn.ConnectionString(database)))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private string Connection(string database)
        {
            return " /server:" + m_standIn.Server + " /user:sa /password:sa /database:" + database;
        }

        private static string Program()
        {
            return "\"" + Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "SelsaRenScript.exe") + "\"";
        }

        private static string Git(string folder, string arguments)
        {
            string output;
            Assert.True(Run("git", arguments, folder, out output) == 0, "git " + arguments + ": " + output);
            return output;
        }

        private int Run(string file, string arguments)
        {
            string output;
            return Run(file, arguments, m_root, out output);
        }

        /// <summary>
        /// Runs a process with its own application-data folders under the test's folder (the program keeps
        /// its settings and source-control temp files there) and returns its exit code; killed after 3 minutes.
        /// </summary>
        private static int Run(string file, string arguments, string folder, out string output)
        {
            var info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(folder, ".data");
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(folder, ".config");
            using (Process process = Process.Start(info))
            {
                var standardOutput = process.StandardOutput.ReadToEndAsync();
                var standardError = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(180000))
                {
                    process.Kill();
                    process.WaitForExit();
                }
                output = standardOutput.Result + standardError.Result;
                return process.ExitCode;
            }
        }

        #endregion
    }
}
