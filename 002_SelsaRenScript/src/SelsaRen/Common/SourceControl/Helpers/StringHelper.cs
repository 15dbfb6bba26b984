using System;

namespace SelsaRen.Common.SourceControl.Helpers
{
    /// <summary>
    /// String helpers of the source control drivers.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// A string of count tabs (none for zero or less).
        /// </summary>
        public static string GetMultiTabString(int count)
        {
            return count > 0 ? new string('\t', count) : string.Empty;
        }

        /// <summary>
        /// Whether two strings are equal, case ignored.
        /// </summary>
        public static bool CompareIgnoreCase(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }
}
