using System;
using System.IO;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// The run of a command-line tool: Run parses the arguments into the tool's switches
    /// (CreateSwitches), shows the help for /? or no arguments, writes the HTML help for
    /// /help_to_html, then calls InitializeAndValidateOptions and Process. A CliException ends
    /// the run with its exit code, any other error with 1.
    /// </summary>
    public abstract class CliProcessor
    {
        #region Fields

        private CliSwitchCollection m_switches;

        #endregion

        #region Properties

        /// <summary>
        /// The address where users report errors; shown in the help and with unexpected errors.
        /// </summary>
        protected virtual string ProductSupportForum
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The tool's options as text, for the report of an unexpected error (verbose runs).
        /// </summary>
        protected virtual string AppOptionsAsString
        {
            get { return string.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the tool with the arguments and returns the process exit code.
        /// </summary>
        public int Run(string[] args)
        {
            args = args ?? new string[0];
            try
            {
                m_switches = CreateSwitches();
                m_switches.Parse(args);
                if (args.Length == 0 || m_switches.IsHelp)
                {
                    CliHelp.Write(m_switches, Console.Out, ProductSupportForum);
                    return 0;
                }

                if (m_switches.HelpToHtml.IsApplied)
                {
                    WriteHtmlHelp(m_switches.HelpToHtml.StringValue);
                }

                InitializeAndValidateOptions(m_switches);
                return Process();
            }
            catch (CliException e)
            {
                Console.Error.WriteLine(e.Message);
                if (e.InnerException != null)
                {
                    Console.Error.WriteLine(e.InnerException.Message);
                }

                return e.ExitCode;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Unexpected error: " + e.Message);
                if (!string.IsNullOrEmpty(ProductSupportForum))
                {
                    Console.Error.WriteLine("Please report it on the support forum: " + ProductSupportForum);
                }

                if (m_switches != null && m_switches.Verbose)
                {
                    Console.Error.WriteLine(e);
                    Console.Error.WriteLine(OptionsForReport());
                }

                return 1;
            }
        }

        /// <summary>
        /// Creates the tool's switches.
        /// </summary>
        protected abstract CliSwitchCollection CreateSwitches();

        /// <summary>
        /// Takes the parsed switches and checks them; throws CliException for a bad combination.
        /// </summary>
        protected abstract void InitializeAndValidateOptions(CliSwitchCollection cliSwitches);

        /// <summary>
        /// Does the tool's work and returns the exit code.
        /// </summary>
        protected abstract int Process();

        /// <summary>
        /// Writes text to the output.
        /// </summary>
        public void Write(string text)
        {
            Console.Out.Write(text);
        }

        /// <summary>
        /// Writes a line to the output.
        /// </summary>
        public void WriteLine(string text)
        {
            Console.Out.WriteLine(text);
        }

        /// <summary>
        /// Writes text to the output when /verbose was given.
        /// </summary>
        public void WriteVerbose(string text)
        {
            if (m_switches != null && m_switches.Verbose)
            {
                Write(text);
            }
        }

        /// <summary>
        /// Writes a line to the output when /verbose was given.
        /// </summary>
        public void WriteVerboseLine(string text)
        {
            if (m_switches != null && m_switches.Verbose)
            {
                WriteLine(text);
            }
        }

        /// <summary>
        /// Writes the HTML help to the file given, or to the output when none is.
        /// </summary>
        private void WriteHtmlHelp(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                CliHelp.WriteHtml(m_switches, Console.Out);
                return;
            }

            using (StreamWriter writer = new StreamWriter(fileName))
            {
                CliHelp.WriteHtml(m_switches, writer);
            }

            WriteVerboseLine("The help was written to " + fileName);
        }

        private string OptionsForReport()
        {
            try
            {
                return AppOptionsAsString;
            }
            catch (Exception e)
            {
                return "The options could not be read: " + e.Message;
            }
        }

        #endregion
    }
}
