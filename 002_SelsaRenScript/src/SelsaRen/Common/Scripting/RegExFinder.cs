using System.Text.RegularExpressions;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// A user's filter pattern (a regular expression; empty matches everything). The constructor
    /// throws ArgumentException for a pattern that does not parse.
    /// </summary>
    public class RegExFinder
    {
        private readonly Regex m_regex;

        public RegExFinder(string pattern, bool caseSensitive)
        {
            m_regex = new Regex(pattern ?? string.Empty, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        public bool HasMatches(string input)
        {
            return m_regex.IsMatch(input ?? string.Empty);
        }
    }
}
