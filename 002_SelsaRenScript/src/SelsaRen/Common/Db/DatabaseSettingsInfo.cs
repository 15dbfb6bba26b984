using System.IO;
using System.Xml;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Db
{
    /// <summary>
    /// The settings file written beside a script folder: the source database's collation and
    /// the compatibility level its scripts were made for.
    /// </summary>
    public static class DatabaseSettingsInfo
    {
        /// <summary>Name of the settings file.</summary>
        public const string FILE_NAME = "DatabaseSettings.xml";

        /// <summary>
        /// Writes the settings file into <paramref name="folder"/> and returns its path.
        /// </summary>
        public static string Save(string folder, string collation, ScriptCompatibilityLevel compatibility)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, FILE_NAME);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DatabaseSettings");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("Collation")).InnerText = collation ?? string.Empty;
            root.AppendChild(doc.CreateElement("CompatibilityLevel")).InnerText = compatibility.ToString();
            doc.Save(path);
            return path;
        }
    }
}
