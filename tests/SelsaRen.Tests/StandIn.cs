using System;
using System.Diagnostics;
using System.IO;

namespace SelsaRen.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/sqlserver) with its sample database on a free port for the test run,
    /// and stops it by its PID when the run ends.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process m_process;

        public StandIn()
        {
            string root = FindRoot();
            var info = new ProcessStartInfo("python3",
                $"\"{Path.Combine(root, "stubs", "sqlserver", "server.py")}\" --port 0 --init \"{Path.Combine(root, "stubs", "sqlserver", "sample.sql")}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            m_process = Process.Start(info);
            // Its log is read and dropped: a stand-in left behind by a crashed run holds no pipe of the runner's.
            m_process.BeginErrorReadLine();
            string line;
            while ((line = m_process.StandardOutput.ReadLine()) != null)
            {
                if (line.StartsWith("READY "))
                {
                    Port = int.Parse(line.Substring(6).Trim());
                    return;
                }
            }
            throw new InvalidOperationException("The SQL Server stand-in did not start.");
        }

        public int Port { get; }

        public string Server => "127.0.0.1," + Port;

        public string ConnectionString(string database, string password = "sa")
        {
            return $"Data Source={Server};User ID=sa;Password={password};Initial Catalog={database};Encrypt=false;ConnectRetryCount=0";
        }

        public static string FindRoot()
        {
            // The runner's -noappdomain leaves BaseDirectory at the runner: start from this assembly.
            string dir = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
            while (dir != null && !File.Exists(Path.Combine(dir, "SelsaRen.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        public void Dispose()
        {
            try
            {
                if (!m_process.HasExited)
                {
                    m_process.Kill();
                }
                m_process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
