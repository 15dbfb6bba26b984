using System;
using System.Diagnostics;
using System.IO;
using SelsaRen.Common.SC;
using SelsaRen.Common.SourceControl.Exceptions;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The CLI source-control driver (001) with git: a bare remote and a clone of it as the
    /// driver's repository, driven the way the exporter drives it.
    /// </summary>
    public class SourceControlTests : IDisposable
    {
        #region Fields

        private readonly string m_root = Path.Combine(Path.GetTempPath(), "selsaren-sc-" + Guid.NewGuid().ToString("N"));
        private readonly string m_remote;
        private readonly string m_repository;
        private readonly string m_working;
        private readonly string m_scripts;

        #endregion

        #region Setup

        public SourceControlTests()
        {
            m_remote = Path.Combine(m_root, "remote.git");
            m_repository = Path.Combine(m_root, "repository");
            m_working = Path.Combine(m_root, "working");
            m_scripts = Path.Combine(m_root, "scripts");
            Directory.CreateDirectory(m_working);
            Directory.CreateDirectory(Path.Combine(m_scripts, "Tables"));

            Git(m_root, "init -q --bare remote.git");
            Git(m_root, "clone -q remote.git repository");
            Git(m_repository, "config user.email tests@localhost");
            Git(m_repository, "config user.name tests");
            File.WriteAllText(Path.Combine(m_repository, "changed.sql"), "CREATE VIEW v AS SELECT 1 AS a\n");
            Git(m_repository, "add changed.sql");
            Git(m_repository, "commit -q -m initial");
            Git(m_repository, "push -q origin HEAD");
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        #endregion

        #region Tests

        [Fact]
        public void FailingTemplateCommandIsAnError()
        {
            ISourceControlFolder root = Connect("repository=" + m_repository);
            File.WriteAllText(Path.Combine(m_scripts, "new.sql"), "SELECT 1\n");
            ISourceControlChangeSet changeSet = Driver().Implementor.ChangeSet;
            changeSet.AddChangeForCommit(Path.Combine(m_scripts, "new.sql"), Path.Combine(root.LocalPath, "new.sql"), CommitChangeType.None);
            Directory.Delete(m_remote, true);

            ISourceControlResponse response = changeSet.CommitChanges(root.LocalPath, "lost remote", true, 7200);

            Assert.True(response.IsError);
            Assert.Contains("git", response.ErrorMessage);
        }

        [Fact]
        public void GetLatestFillsAWorkingFolderWhosePathBeginsTheRepositorysPath()
        {
            string working = Path.Combine(m_root, "repo");
            Directory.CreateDirectory(working);

            ISourceControlFolder root = Connect("repository=" + m_repository, working);

            Assert.True(File.Exists(Path.Combine(working, "changed.sql")));

            // Without overwrite, a file only the working folder holds is kept.
            File.WriteAllText(Path.Combine(working, "local.sql"), "SELECT 2\n");
            Assert.False(root.GetLatestVersion(working, true, false).IsError);
            Assert.True(File.Exists(Path.Combine(working, "local.sql")));
        }

        [Fact]
        public void LoginWithoutRepositoryFails()
        {
            ISourceControlImplementor implementor = Driver().Implementor;

            Assert.Throws<AuthenticationException>(() => implementor.Login("server=x;branch=master", m_working, false, 0, false, false, false));
        }

        #endregion

        #region Helpers

        private static SourceControlDriver Driver()
        {
            SourceControlDriver driver;
            Assert.True(SourceControlDriverCollection.Instance.TryGetValue("CLI", out driver), "the CLI driver is installed beside the program");
            return driver;
        }

        /// <summary>
        /// Logs in and gets the latest version into the working folder, as the exporter does.
        /// </summary>
        private ISourceControlFolder Connect(string connectionString, string working = null)
        {
            working = working ?? m_working;
            ISourceControlImplementor implementor = Driver().Implementor;
            implementor.Logout();
            implementor.Login(connectionString, working, false, 0, false, false, false);
            implementor.Invalidate();
            ISourceControlFolder root = implementor.Root;
            root.SetLocalPath(working, true);
            ISourceControlResponse response = root.GetLatestVersion(working, true, true);
            Assert.False(response.IsError, response.ErrorMessage);
            return root;
        }

        private static string Git(string folder, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("git", arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "git " + arguments + ": " + error);
                return output;
            }
        }

        #endregion
    }
}
