/*
 * Rewrites brace-style tags in a template into their percent-style forms, pairing each key in
 * tagKeys with the entry at the same index in tagText.
 */
using System;

using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Script.UI
{
    class LegacyTagsSupport
    {
        /// <summary>
        /// Must keep the same length and order as tagKeys. The last two entries equal their keys,
        /// so they pass through unchanged.
        /// </summary>
        internal static string[] tagText =
            new string[] { "%Server%", "%Database%", "%Username%", "%Password%", "%FilePath%",
                "%Date%", "%Time%", "%Time12%", "%Time24%", "%MajorVersion%", "%MinorVersion%",
                "%Build%", "%Mode%", "%ObjectList%", "%Owner%", "%ObjectName%", "%LongName%",
                "%TypeShort%", "%TypeCustom1%", "%TypeCustom2%", "%Author%", "%Company%", "%Legal%",
                "%Custom1%", "%Custom2%", "%Custom3%", "Script Level Tags", "Object Level Tags"};

        internal static string[] tagKeys =
            new string[] { "{Server}", "{Database}", "{Username}", "{Password}", "{FilePath}",
                "{Date}", "{Time}", "{Time12}", "{Time24}", "{MajorVersion}", "{MinorVersion}",
                "{Build}", "{Mode}", "{ObjectList}" , "{Owner}", "{ObjectName}", "{LongName}",
                "{TypeShort}", "{TypeCustom1}", "{TypeCustom2}", "{Author}", "{Company}", "{Legal}",
                "{Custom1}", "{Custom2}", "{Custom3}", "Script Level Tags", "Object Level Tags"};

        public static string ReplaceTags(string template)
        {
            // The enumerator only counts the passes, while i indexes both arrays, so '{Date}
            // {Time}' becomes '%Date% %Time%'. Every key ends in a closing brace, so none occurs
            // inside another and the order of replacement does not matter.
            var tagenum = tagKeys.GetEnumerator();
            int i = 0;
            while (tagenum.MoveNext())
            {
                template = template.Replace(tagKeys[i], tagText[i]);
                i++;
            }
            return template;
        }

    }
}
