/*
 * Looks up code pages for collation names in the shared CollationWithCodePage table, infers case
 * sensitivity from the name, and checks names against the list Get yields.
 */
using System;
using System.Collections.Generic;

namespace SelsaRen.Script
{
    public static partial class Collations
    {
        public static Dictionary<string, int> CollationWithCodePage;

        public static int GetCodePage(string collation)
        {
            int codePage;
            if (CollationWithCodePage.TryGetValue(collation, out codePage))
            {
                return codePage;
            }

            // -1 signals a name with no table entry.
            return -1;
        }

        public static bool IsCaseSensitive(string collation)
        {
            if (collation == null)
            {
                throw new ArgumentException(SelsaRen.Script.Properties.strings.SpecifiedCollationCannotBeNull);
            }

            // The search is ordinal, so "Latin1_General_CI_AS" counts as case-insensitive, while a
            // lowercase "_ci_" is not matched and the name counts as case-sensitive.
            return collation.IndexOf("_CI_", StringComparison.Ordinal) < 0;
        }

        public static bool IsKnownCollation(string collation)
        {
            if (collation == null)
            {
                throw new ArgumentException(SelsaRen.Script.Properties.strings.SpecifiedCollationCannotBeNull);
            }

            foreach (string s in Get())
            {
                // String == is exact and case-sensitive, so a name must match one of Get's entries
                // character for character.
                if (s == collation)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
