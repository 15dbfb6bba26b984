using System.Text.RegularExpressions;

namespace SelsaRen.Script
{
    /// <summary>
    /// The Visual Studio version the generated C# solution is written for, and the solution and
    /// project file values that follow from it.
    /// </summary>
    internal static class OutputProjectFileFormat
    {
        /// <summary>The Visual Studio year (e.g. "2019"); null until one is chosen.</summary>
        public static string SolutionVSVersion { get; private set; }

        /// <summary>"Format Version" of the solution file.</summary>
        public static string SolutionFormatVersion { get; private set; } = "12.00";

        /// <summary>The project element's ToolsVersion attribute (empty for VS 2005).</summary>
        public static string ToolsVersion { get; private set; } = "ToolsVersion=\"15.0\"";

        /// <summary>
        /// Chooses the version by the year in <paramref name="version"/> (e.g. "2019" or
        /// "Visual Studio 2019"); text without a year changes nothing.
        /// </summary>
        public static void SetVSVersion(string version)
        {
            Match year = Regex.Match(version ?? string.Empty, @"\d{4}");
            if (!year.Success)
            {
                return;
            }

            SolutionVSVersion = year.Value;
            switch (year.Value)
            {
                case "2005":
                    SolutionFormatVersion = "9.00";
                    ToolsVersion = string.Empty;
                    break;
                case "2008":
                    SolutionFormatVersion = "10.00";
                    ToolsVersion = "ToolsVersion=\"3.5\"";
                    break;
                case "2010":
                    SolutionFormatVersion = "11.00";
                    ToolsVersion = "ToolsVersion=\"4.0\"";
                    break;
                case "2012":
                    SolutionFormatVersion = "12.00";
                    ToolsVersion = "ToolsVersion=\"4.0\"";
                    break;
                case "2013":
                    SolutionFormatVersion = "12.00";
                    ToolsVersion = "ToolsVersion=\"12.0\"";
                    break;
                case "2015":
                    SolutionFormatVersion = "12.00";
                    ToolsVersion = "ToolsVersion=\"14.0\"";
                    break;
                default:
                    SolutionFormatVersion = "12.00";
                    ToolsVersion = "ToolsVersion=\"15.0\"";
                    break;
            }
        }
    }
}
