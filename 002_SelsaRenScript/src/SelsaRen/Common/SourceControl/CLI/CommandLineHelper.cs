using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using SelsaRen.Common.Util;

namespace SelsaRen.Common.SourceControl.CLI
{
    /// <summary>
    /// The command templates of the command-line driver and the running of its commands.
    /// The templates are read from CustomScripts\CliCommands.txt beside the driver assembly: one
    /// "Name=command" a line (names of <see cref="CliCommands"/>, plus "Type=" naming the tool),
    /// "#" lines are comments. In a command, {paths} becomes the quoted file paths and {comment}
    /// the quoted commit comment; a command left empty is not run.
    /// </summary>
    public static class CommandLineHelper
    {
        #region Constants

        /// <summary>
        /// The folder of the template file, beside the driver assembly.
        /// </summary>
        public const string TemplatesFolder = "CustomScripts";

        /// <summary>
        /// The template file name.
        /// </summary>
        public const string TemplatesFile = "CliCommands.txt";

        #endregion

        #region Fields

        private static readonly Dictionary<CliCommands, string> s_commands = new Dictionary<CliCommands, string>();

        #endregion

        #region Methods

        /// <summary>
        /// Reads the templates beside the calling driver's assembly and returns the tool type
        /// (e.g. "git").
        /// </summary>
        /// <exception cref="FileNotFoundException">There is no template file.</exception>
        /// <exception cref="InvalidDataException">A line names no known command.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PopulateCommandsAndGetType()
        {
            string folder = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            string path = Path.Combine(Path.Combine(folder, TemplatesFolder), TemplatesFile);
            string type = string.Empty;
            lock (s_commands)
            {
                s_commands.Clear();
                foreach (string line in File.ReadAllLines(path))
                {
                    string text = line.Trim();
                    int equals = text.IndexOf('=');
                    CliCommands command;
                    if (text.Length == 0 || text.StartsWith("#"))
                    {
                        continue;
                    }
                    if (equals > 0 && text.Substring(0, equals).Trim() == "Type")
                    {
                        type = text.Substring(equals + 1).Trim();
                    }
                    else if (equals > 0 && Enum.TryParse(text.Substring(0, equals).Trim(), out command))
                    {
                        s_commands[command] = text.Substring(equals + 1).Trim();
                    }
                    else
                    {
                        throw new InvalidDataException(string.Format("{0}: '{1}' is not \"Name=command\" with a known name.", path, line));
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Builds a command from its template; empty when the command has none.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="paths">File paths, already formatted (see <see cref="FormatFilePathBasedOnScType"/>).</param>
        /// <param name="comment">The commit comment; it is quoted here.</param>
        public static string GetCommand(CliCommands command, string paths, string comment)
        {
            string template;
            lock (s_commands)
            {
                if (!s_commands.TryGetValue(command, out template))
                {
                    return string.Empty;
                }
            }
            return template.Replace("{paths}", (paths ?? string.Empty).Trim()).Replace("{comment}", ShellCommand.Quote(comment));
        }

        /// <summary>
        /// Runs a command in a folder. Returns empty on success (exit code 0, whatever the tool
        /// wrote), else the error text with the tool's output.
        /// </summary>
        public static string RunCommand(string command, string workingDirectory)
        {
            if (string.IsNullOrWhiteSpace(command))
            {
                return string.Empty;
            }
            try
            {
                string output;
                int exitCode = ShellCommand.Run(command, workingDirectory, out output);
                return exitCode == 0 ? string.Empty : string.Format("'{0}' failed (exit code {1}): {2}", command, exitCode, output);
            }
            catch (Exception e)
            {
                return string.Format("'{0}' could not run in '{1}': {2}", command, workingDirectory, e.Message);
            }
        }

        /// <summary>
        /// Formats a path relative to the repository (e.g. "\Tables\dbo.My table.sql") for a
        /// command: no leading separator, "/" separators (which every tool of the templates takes),
        /// quoted for the shell.
        /// </summary>
        public static string FormatFilePathBasedOnScType(string path)
        {
            return ShellCommand.Quote(path.Replace('\\', '/').TrimStart('/'));
        }

        #endregion
    }
}
