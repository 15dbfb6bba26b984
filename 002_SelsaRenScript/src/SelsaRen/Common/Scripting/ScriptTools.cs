using System;
using System.Text;
using SelsaRen.Common.Dependency;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// Rewrites the names of one object inside T-SQL text (outside comments and strings).
    /// </summary>
    public static class ScriptTools
    {
        /// <summary>
        /// Rewrites each [owner].[name] of <paramref name="p"/>'s object: Inspect qualifies it with
        /// p.ObjectOwnerSchema (none when empty), Reject drops the owner, Ignore keeps the owner as
        /// written; the name is delimited as p.Delimiter says.
        /// </summary>
        public static string HandleObjectNames(string script, ServerParser.ObjectNameHandlingParameters p, bool allNames)
        {
            if (string.IsNullOrEmpty(script) || string.IsNullOrEmpty(p.ObjectName))
            {
                return script;
            }
            StringBuilder result = new StringBuilder();
            int position = 0;
            foreach (ScannedName name in NameScanner.Scan(script))
            {
                if (name.Parts.Count > 2 || !string.Equals(name.Name, p.ObjectName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string owner = p.Including == IncludingType.Inspect ? p.ObjectOwnerSchema
                    : p.Including == IncludingType.Reject ? null : name.Schema;
                result.Append(script, position, name.Index - position);
                if (!string.IsNullOrEmpty(owner))
                {
                    result.Append(Delimit(owner, p.Delimiter)).Append('.');
                }
                result.Append(Delimit(name.Name, p.Delimiter));
                position = name.Index + name.Length;
                if (!allNames)
                {
                    break;
                }
            }
            result.Append(script, position, script.Length - position);
            return result.ToString();
        }

        /// <summary>
        /// Rewrites the names of <paramref name="source"/>'s object, then those of
        /// <paramref name="target"/>'s object, in every place (<paramref name="allNames"/>).
        /// </summary>
        public static string HandleObjectNames(string script, ServerParser.ObjectNameHandlingParameters source,
            ServerParser.ObjectNameHandlingParameters target, bool allNames, bool targetAllNames)
        {
            string result = HandleObjectNames(script, source, allNames);
            return HandleObjectNames(result, target, targetAllNames);
        }

        private static string Delimit(string name, QuoteType quote)
        {
            switch (quote)
            {
                case QuoteType.Brackets:
                    return "[" + name.Replace("]", "]]") + "]";
                case QuoteType.DoubleQuotes:
                    return "\"" + name + "\"";
                default:
                    return name;
            }
        }
    }
}
