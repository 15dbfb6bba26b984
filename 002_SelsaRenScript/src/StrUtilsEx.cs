using System;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// String extensions the program uses for names (object, owner, database names compare
    /// without case, as SQL Server's default collation does).
    /// </summary>
    internal static class StrUtilsEx
    {
        /// <summary>Whether the string has at least one character.</summary>
        public static bool HasLength(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>Whether two names are equal, ignoring case.</summary>
        public static bool AreEqual(this string text, string other)
        {
            return string.Equals(text, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The text made safe as a file name (<see cref="Commons.EncodeFileName"/>).</summary>
        public static string EncodeFileName(this string text)
        {
            return Commons.EncodeFileName(text);
        }
    }
}
