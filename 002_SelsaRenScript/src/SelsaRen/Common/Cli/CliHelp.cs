using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Writes the help of a switch collection, as text or HTML: the switches by category (the
    /// additional options and switches of no category last), the values of enum switches, and
    /// the table of return codes.
    /// </summary>
    internal static class CliHelp
    {
        #region Methods

        /// <summary>
        /// Writes the help as text.
        /// </summary>
        internal static void Write(CliSwitchCollection switches, TextWriter writer, string supportForum)
        {
            writer.WriteLine(Title);
            writer.WriteLine("Usage: {0} /switch[:value] ...", ProgramName);
            foreach (KeyValuePair<string, List<CliSwitch>> group in Groups(switches))
            {
                writer.WriteLine();
                writer.WriteLine(group.Key + ":");
                foreach (CliSwitch cliSwitch in group.Value)
                {
                    writer.WriteLine("  {0,-36} {1}", Names(cliSwitch), cliSwitch.Description);
                    foreach (string line in Values(cliSwitch))
                    {
                        writer.WriteLine("  {0,-36}   {1}", string.Empty, line);
                    }
                }
            }

            writer.WriteLine();
            writer.WriteLine("Return codes:");
            foreach (CliSwitchCollection.ReturnCode code in switches.ExtractReturnCodes())
            {
                writer.WriteLine("  {0,3}  {1,-20} {2}", code.Code, code.Name, code.Description);
            }

            if (!string.IsNullOrEmpty(supportForum))
            {
                writer.WriteLine();
                writer.WriteLine("Support: " + supportForum);
            }
        }

        /// <summary>
        /// Writes the help as an HTML page.
        /// </summary>
        internal static void WriteHtml(CliSwitchCollection switches, TextWriter writer)
        {
            writer.WriteLine("<html><head><title>{0}</title></head><body>", Html(Title));
            writer.WriteLine("<h1>{0}</h1><p>Usage: {1} /switch[:value] ...</p>", Html(Title), Html(ProgramName));
            foreach (KeyValuePair<string, List<CliSwitch>> group in Groups(switches))
            {
                writer.WriteLine("<h2>{0}</h2><table>", Html(group.Key));
                foreach (CliSwitch cliSwitch in group.Value)
                {
                    List<string> lines = new List<string> { Html(cliSwitch.Description) };
                    foreach (string line in Values(cliSwitch))
                    {
                        lines.Add(Html(line));
                    }

                    writer.WriteLine("<tr><td><code>{0}</code></td><td>{1}</td></tr>", Html(Names(cliSwitch)), string.Join("<br/>", lines));
                }

                writer.WriteLine("</table>");
            }

            writer.WriteLine("<h2>Return codes</h2><table>");
            foreach (CliSwitchCollection.ReturnCode code in switches.ExtractReturnCodes())
            {
                writer.WriteLine("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", code.Code, Html(code.Name), Html(code.Description));
            }

            writer.WriteLine("</table></body></html>");
        }

        private static string Title
        {
            get
            {
                AssemblyName name = (Assembly.GetEntryAssembly() ?? typeof(CliHelp).Assembly).GetName();
                return name.Name + " " + name.Version;
            }
        }

        private static string ProgramName
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(CliHelp).Assembly).GetName().Name; }
        }

        /// <summary>
        /// The headings with their switches: the categories in order, then the additional options.
        /// </summary>
        private static List<KeyValuePair<string, List<CliSwitch>>> Groups(CliSwitchCollection switches)
        {
            List<KeyValuePair<string, List<CliSwitch>>> groups = new List<KeyValuePair<string, List<CliSwitch>>>();
            CliCategory additional = null;
            foreach (CliCategory category in switches.Categories)
            {
                List<CliSwitch> members = switches.ExtractCliSwitchesByCategory(category.Key);
                if (category.Key == CliSwitchCollection.AdditionalCategory)
                {
                    additional = category;
                }
                else if (members.Count > 0)
                {
                    groups.Add(new KeyValuePair<string, List<CliSwitch>>(category.Description, members));
                }
            }

            List<CliSwitch> rest = switches.ExtractCliSwitchesByCategory(string.Empty);
            if (additional != null)
            {
                rest.InsertRange(0, switches.ExtractCliSwitchesByCategory(additional.Key));
            }

            groups.Add(new KeyValuePair<string, List<CliSwitch>>(additional != null ? additional.Description : "Other options", rest));
            return groups;
        }

        private static string Names(CliSwitch cliSwitch)
        {
            string value = cliSwitch is CliBooleanSwitch ? string.Empty
                : cliSwitch is CliIntegerSwitch ? ":<number>"
                : cliSwitch is CliEnumSwitch ? (cliSwitch.TakesManyValues ? ":<value> [<value> ...]" : ":<value>")
                : cliSwitch.TakesManyValues ? ":<text> [<text> ...]" : ":<text>";
            return string.Format("/{0}, /{1}{2}", cliSwitch.ShortName, cliSwitch.FullName, value);
        }

        private static string[] Values(CliSwitch cliSwitch)
        {
            CliEnumSwitch enumSwitch = cliSwitch as CliEnumSwitch;
            return enumSwitch == null ? new string[0] : enumSwitch.HelpForArguments;
        }

        private static string Html(string text)
        {
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }

        #endregion
    }
}
