using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SelsaRen.Common.Dependency
{
    /// <summary>
    /// A (one- to four-part) name found in T-SQL text: where it stands and its parts, unquoted.
    /// </summary>
    public class ScannedName
    {
        public int Index { get; set; }
        public int Length { get; set; }
        public List<string> Parts { get; set; }

        /// <summary>The last part (the object's own name).</summary>
        public string Name
        {
            get { return Parts[Parts.Count - 1]; }
        }

        /// <summary>The part before the name (schema), or null.</summary>
        public string Schema
        {
            get { return Parts.Count > 1 ? Parts[Parts.Count - 2] : null; }
        }
    }

    /// <summary>
    /// Finds the names in T-SQL text, outside comments and string literals.
    /// </summary>
    public static class NameScanner
    {
        private const string Part = @"(\[(?:[^\]]|\]\])*\]|""[^""]*""|[A-Za-z_#@][\w#@$]*)";
        private static readonly Regex s_token = new Regex(
            @"(--[^\n]*|/\*.*?\*/|N?'(?:[^']|'')*')|" + Part + @"(\s*\.\s*" + Part + @"?){0,3}",
            RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly Regex s_part = new Regex(Part + "|(?<=\\.)(?=\\s*\\.)");

        public static List<ScannedName> Scan(string text)
        {
            List<ScannedName> names = new List<ScannedName>();
            foreach (Match match in s_token.Matches(text ?? string.Empty))
            {
                if (match.Groups[1].Success)
                {
                    continue;
                }
                List<string> parts = new List<string>();
                foreach (Match part in s_part.Matches(match.Value))
                {
                    parts.Add(Unquote(part.Value));
                }
                names.Add(new ScannedName { Index = match.Index, Length = match.Length, Parts = parts });
            }
            return names;
        }

        public static string Unquote(string part)
        {
            if (part.StartsWith("[") && part.EndsWith("]"))
            {
                return part.Substring(1, part.Length - 2).Replace("]]", "]");
            }
            if (part.StartsWith("\"") && part.EndsWith("\"") && part.Length > 1)
            {
                return part.Substring(1, part.Length - 2);
            }
            return part;
        }
    }
}
