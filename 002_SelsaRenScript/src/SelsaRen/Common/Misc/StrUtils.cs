using System.IO;
using System.Security;
using System.Xml;

namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// String helpers shared by the products.
    /// </summary>
    public static class StrUtils
    {
        #region Methods

        /// <summary>
        /// Escapes the five XML special characters, for text placed in an element or a quoted
        /// attribute; null gives an empty string.
        /// </summary>
        public static string XmlEncode(string text)
        {
            return SecurityElement.Escape(text ?? string.Empty);
        }

        /// <summary>
        /// The document as indented XML text.
        /// </summary>
        public static string GetFormattedXml(XmlDocument doc)
        {
            using (StringWriter writer = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = doc.FirstChild == null || doc.FirstChild.NodeType != XmlNodeType.XmlDeclaration;
                using (XmlWriter xml = XmlWriter.Create(writer, settings))
                {
                    doc.Save(xml);
                }
                return writer.ToString();
            }
        }

        /// <summary>
        /// Splits a command line into the executable (quoted or up to the first space) and the rest;
        /// false when the line is empty or a quote is not closed.
        /// </summary>
        public static bool SplitCmdLine(string cmdLine, out string exe, out string args)
        {
            exe = string.Empty;
            args = string.Empty;
            string line = (cmdLine ?? string.Empty).Trim();
            if (line.Length == 0)
            {
                return false;
            }

            int end;
            if (line[0] == '"')
            {
                end = line.IndexOf('"', 1);
                if (end < 0)
                {
                    return false;
                }
                exe = line.Substring(1, end - 1);
                end++;
            }
            else
            {
                end = line.IndexOf(' ');
                if (end < 0)
                {
                    end = line.Length;
                }
                exe = line.Substring(0, end);
            }
            args = line.Substring(end).Trim();
            return exe.Length > 0;
        }

        #endregion
    }
}
