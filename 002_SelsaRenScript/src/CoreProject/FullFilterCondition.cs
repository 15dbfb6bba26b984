using System;
using System.Xml;
using System.Text;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Information about filter condition
    /// </summary>
    public class FullFilterCondition
    {
        /// <summary>
        /// True if entire component defined by this condition should be excluded from scripting
        /// </summary>
        bool m_exclude;

        #region Public properties
        /// <summary>
        /// Gets or sets value that indicate exclude action
        /// </summary>
        public bool Exclude
        {
            get { return m_exclude; }
            set { m_exclude = value; }
        }

        /// <summary>
        /// Gets this filter in xml format
        /// </summary>
        public string AsXml
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Only the Exclude flag is written; the element is left open and closed on the
                // next line, so nothing else of this condition survives a save and reload.
                sb.AppendFormat("\t<FilterCondition Exclude=\"{0}\">", Exclude ? "1" : "0");
                sb.Append("\r\n\t</FilterCondition>");
                return sb.ToString();
            }
        }

        #endregion

        #region Public functions
        /// <summary>
        /// Restores filter state from xml
        /// </summary>
        public void FromXml(XmlNode node)
        {
            // A missing Exclude attribute keeps the current value, while any value other than
            // exactly "1" (including "true") clears it.
            if (node.Attributes["Exclude"] != null)
                m_exclude = string.Compare(node.Attributes["Exclude"].Value, "1", StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// Clones object
        /// </summary>
        public object Clone()
        {
            // Shallow copy; with only a bool field the copy is fully independent.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
