using System.Text.RegularExpressions;

namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// A file-name style pattern (* any run of characters, ? one character) as a regular expression.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern, RegexOptions options)
            : base(ToRegex(pattern), options)
        {
        }

        /// <summary>
        /// Whether the whole of <paramref name="input"/> matches the pattern.
        /// </summary>
        public bool FullMatch(string input)
        {
            return IsMatch(input);
        }

        private static string ToRegex(string pattern)
        {
            return "^" + Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }
    }
}
