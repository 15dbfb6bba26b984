using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// The switches a command-line tool knows, in categories, with the switches every tool has
    /// (category "Additional": /?, /verbose, /force, /help_to_html), the parse of the arguments,
    /// the checks of required and incompatible switches, and the table of return codes.
    /// </summary>
    public class CliSwitchCollection : IEnumerable<CliSwitch>
    {
        #region ReturnCode

        /// <summary>
        /// One exit code of the tools, with its name and meaning.
        /// </summary>
        public class ReturnCode
        {
            /// <summary>
            /// Creates the entry.
            /// </summary>
            public ReturnCode(int code, string name, string description)
            {
                Code = code;
                Name = name;
                Description = description;
            }

            /// <summary>
            /// The exit code.
            /// </summary>
            public int Code { get; }

            /// <summary>
            /// The name of the code, e.g. "Success".
            /// </summary>
            public string Name { get; }

            /// <summary>
            /// What the code means.
            /// </summary>
            public string Description { get; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The key of the category of the switches every tool has.
        /// </summary>
        public const string AdditionalCategory = "Additional";

        private static readonly ReturnCode[] s_returnCodes =
        {
            new ReturnCode(0, "Success", "the run ended without errors"),
            new ReturnCode(1, "GeneralError", "general error (switches, metadata, mapping, drivers)"),
            new ReturnCode(CLIError.PARSE_ERROR, "ParseError", "nothing to process was found"),
            new ReturnCode(CLIError.EXECUTION_FILE_ERROR, "FileError", "a file could not be processed"),
            new ReturnCode(CLIError.APPLICATION_CANT_WRITE_TO_FILE, "WriteDenied", "a file could not be written (no access)"),
            new ReturnCode(5, "InvalidSwitches", "a switch, its value or a combination of switches is not valid"),
            new ReturnCode(6, "MissingSwitch", "a switch was given without the switch it works with"),
            new ReturnCode(7, "ConflictingValues", "values that exclude each other were combined"),
            new ReturnCode(11, "UnsupportedServer", "the server version is not supported"),
            new ReturnCode(16, "FatalError", "a project, input or output file could not be loaded, written or built"),
            new ReturnCode(19, "SourceControlError", "a source control operation failed"),
            new ReturnCode(21, "ConnectionError", "the server could not be reached or the database was not found")
        };

        private readonly List<CliSwitch> m_switches = new List<CliSwitch>();
        private readonly List<CliCategory> m_categories = new List<CliCategory>();
        private readonly CliBooleanSwitch m_swHelp;
        private readonly CliBooleanSwitch m_swVerbose;
        private readonly CliBooleanSwitch m_swForce;
        private readonly CliStringSwitch m_swHelpToHtml;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the collection with the switches every tool has.
        /// </summary>
        public CliSwitchCollection()
        {
            CliCategory additional = AddCategory(AdditionalCategory, "Additional options");
            m_swHelp = new CliBooleanSwitch("?", "help", "show this help");
            additional.Add(m_swHelp);
            m_swVerbose = new CliBooleanSwitch("v", "verbose", "write what the run does");
            additional.Add(m_swVerbose);
            m_swForce = new CliBooleanSwitch("f", "force", "overwrite existing output files");
            additional.Add(m_swForce);
            m_swHelpToHtml = new CliStringSwitch("hth", "help_to_html", "write this help as HTML to the file given (to the console if none)");
            additional.Add(m_swHelpToHtml);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Whether /verbose was given.
        /// </summary>
        public bool Verbose
        {
            get { return m_swVerbose.BooleanValue; }
        }

        /// <summary>
        /// Whether /force was given: existing output is overwritten.
        /// </summary>
        public bool ForceOverwrite
        {
            get { return m_swForce.BooleanValue; }
        }

        /// <summary>
        /// Whether /? was given.
        /// </summary>
        internal bool IsHelp
        {
            get { return m_swHelp.BooleanValue; }
        }

        /// <summary>
        /// The /help_to_html switch.
        /// </summary>
        internal CliStringSwitch HelpToHtml
        {
            get { return m_swHelpToHtml; }
        }

        /// <summary>
        /// The categories in the order they were added.
        /// </summary>
        internal IList<CliCategory> Categories
        {
            get { return m_categories; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a category for the help.
        /// </summary>
        /// <param name="key">The key the switches of the category carry.</param>
        /// <param name="description">The heading of the category.</param>
        public CliCategory AddCategory(string key, string description)
        {
            CliCategory category = new CliCategory(this, key, description);
            m_categories.Add(category);
            return category;
        }

        /// <summary>
        /// Adds a switch (a switch of no category is shown with the additional options).
        /// </summary>
        public void Add(CliSwitch cliSwitch)
        {
            if (!m_switches.Contains(cliSwitch))
            {
                m_switches.Add(cliSwitch);
            }
        }

        /// <summary>
        /// Throws CliException (exit code 5) when a given switch lacks a switch it requires or
        /// comes with one it is incompatible with.
        /// </summary>
        public void CheckIcompatibleAndRequiredSwitches()
        {
            foreach (CliSwitch cliSwitch in m_switches)
            {
                if (cliSwitch.IsApplied)
                {
                    cliSwitch.CheckRelations();
                }
            }
        }

        /// <summary>
        /// The switches of a category.
        /// </summary>
        public List<CliSwitch> ExtractCliSwitchesByCategory(string key)
        {
            return m_switches.FindAll(cliSwitch => string.Equals(cliSwitch.Category, key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The table of return codes.
        /// </summary>
        public List<ReturnCode> ExtractReturnCodes()
        {
            return new List<ReturnCode>(s_returnCodes);
        }

        /// <summary>
        /// Reads the arguments into the switches: /name or -name, short or full name, the value
        /// after the first colon (/name:value, surrounding quotes dropped); the arguments after a
        /// list switch up to the next switch are further values. Throws CliException (exit code
        /// 5) for an unknown switch, a stray argument or a bad value.
        /// </summary>
        internal void Parse(string[] args)
        {
            foreach (CliSwitch cliSwitch in m_switches)
            {
                cliSwitch.Reset();
            }

            CliSwitch listSwitch = null;
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg))
                {
                    continue;
                }

                if (arg[0] != '/' && arg[0] != '-')
                {
                    if (listSwitch == null)
                    {
                        throw new CliException(5, string.Format("Unexpected argument '{0}'.", arg));
                    }

                    listSwitch.AddValue(Unquote(arg));
                    continue;
                }

                string body = arg.TrimStart('/', '-');
                int colon = body.IndexOf(':');
                string name = colon < 0 ? body : body.Substring(0, colon);
                CliSwitch found = m_switches.Find(cliSwitch => cliSwitch.HasName(name));
                if (found == null)
                {
                    throw new CliException(5, string.Format("Unknown switch '{0}'.", arg));
                }

                found.Apply(name);
                found.AddValue(colon < 0 ? null : Unquote(body.Substring(colon + 1)));
                listSwitch = found.TakesManyValues ? found : null;
            }
        }

        /// <inheritdoc/>
        public IEnumerator<CliSwitch> GetEnumerator()
        {
            return m_switches.GetEnumerator();
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static string Unquote(string value)
        {
            return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"'
                ? value.Substring(1, value.Length - 2)
                : value;
        }

        #endregion
    }
}
