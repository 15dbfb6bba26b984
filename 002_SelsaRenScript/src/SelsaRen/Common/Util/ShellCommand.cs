using System;
using System.Diagnostics;
using System.Text;

namespace SelsaRen.Common.Util
{
    /// <summary>
    /// Runs a command line through the system shell (cmd.exe on Windows, /bin/sh elsewhere).
    /// </summary>
    public static class ShellCommand
    {
        #region Properties

        /// <summary>
        /// Gets whether the shell is cmd.exe.
        /// </summary>
        public static bool IsWindows
        {
            get { return Environment.OSVersion.Platform != PlatformID.Unix && Environment.OSVersion.Platform != PlatformID.MacOSX; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Quotes one argument for the shell.
        /// </summary>
        public static string Quote(string argument)
        {
            argument = argument ?? string.Empty;
            return IsWindows
                ? "\"" + argument.Replace("\"", "\\\"") + "\""
                : "'" + argument.Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Runs a command line in a folder and waits for it; returns the exit code, with the
        /// standard output and error together in output.
        /// </summary>
        public static int Run(string commandLine, string workingDirectory, out string output)
        {
            ProcessStartInfo info = IsWindows
                ? new ProcessStartInfo("cmd.exe", "/s /c \"" + commandLine + "\"")
                : new ProcessStartInfo("/bin/sh", "-c " + Quote(commandLine));
            info.WorkingDirectory = workingDirectory;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;

            StringBuilder text = new StringBuilder();
            using (Process process = new Process { StartInfo = info })
            {
                DataReceivedEventHandler collect = (sender, e) =>
                {
                    if (e.Data != null)
                    {
                        lock (text)
                        {
                            text.AppendLine(e.Data);
                        }
                    }
                };
                process.OutputDataReceived += collect;
                process.ErrorDataReceived += collect;
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
                output = text.ToString().Trim();
                return process.ExitCode;
            }
        }

        #endregion
    }
}
