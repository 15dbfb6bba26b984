using System;
using System.Globalization;
using System.Text;
using System.Xml;

using SelsaRen.Common.Misc;

using Janus.Windows.GridEX;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Wrapping columns filter with exclude flag
    /// </summary>
    public class FullFilterCondition
    {
        bool m_exclude;
        GridEXFilterCondition m_columnsFilter;

        public FullFilterCondition(bool exclude, GridEXFilterCondition columnsFilter)
        {
            m_exclude = exclude;
            m_columnsFilter = columnsFilter;
        }

        public bool Exclude
        {
            get { return m_exclude; }
            set { m_exclude = value; }
        }
        public GridEXFilterCondition ColumnsFilter
        {
            get { return m_columnsFilter; }
            set { m_columnsFilter = value; }
        }
        public string AsXml
        {
            get
            {
                StringBuilder xml = new StringBuilder();
                // Output shape: FilterCondition with Exclude "1" or "0", wrapping one nested Item
                // tree. No declaration or root element is written, so the caller must supply one.
                xml.AppendFormat("\t<FilterCondition Exclude=\"{0}\">", this.Exclude ? "1" : "0");

                this.ToXml(ref xml, this.ColumnsFilter);

                xml.Append("\r\n\t</FilterCondition>");
                return xml.ToString();
            }
        }

        public void FromXml(XmlNode node)
        {
            if (node.Attributes["Exclude"] != null)
            {
                m_exclude = string.Compare(node.Attributes["Exclude"].Value,
                    "1", StringComparison.Ordinal) == 0;
            }
            // The old filter is dropped before parsing, so XML without any Item leaves
            // ColumnsFilter null.
            m_columnsFilter = null;
            this.FromChildXml(node, null);
        }

        /// <summary>
        /// A shallow copy, so the clone shares the same GridEXFilterCondition tree with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        private void ToXml(ref StringBuilder xml, GridEXFilterCondition condition)
        {
            if (null == condition) return;

            string strValue1, strValue2;
            strValue1 = (null == condition.Value1) ? string.Empty : StrUtils.XmlEncode(condition.Value1.ToString());
            strValue2 = (null == condition.Value2) ? string.Empty : StrUtils.XmlEncode(condition.Value2.ToString());

            string strPattern = "\r\n\t<Item Column=\"{0}\" Operator=\"{1}\" Value1=\"{2}\" Value2=\"{3}\" LogicalOperator=\"{4}\">\r\n";

            // Column key and operator names are written without XML encoding; only the two values
            // are encoded.
            xml.AppendFormat(CultureInfo.InvariantCulture,
                                strPattern,
                                condition.Column.Key,
                                condition.ConditionOperator.ToString(),
                                strValue1,
                                strValue2,
                                condition.LogicalOperator);

            // Child conditions are written inside the parent Item, and FromChildXml rebuilds the
            // tree from that nesting.
            if (null != condition.Conditions)
            {
                foreach (GridEXFilterCondition c in condition.Conditions)
                {
                    this.ToXml(ref xml, c);
                }
            }

            xml.Append("\r\n\t</Item>\r\n");
        }

        /// <summary>
        /// Each Item becomes a condition. A top-level Item replaces m_columnsFilter, so if there
        /// are several sibling roots only the last one is kept. A nested Item is added to its
        /// parent under its own logical operator.
        /// </summary>
        private void FromChildXml(XmlNode node, GridEXFilterCondition parentCondition)
        {
            XmlNodeList children = node.SelectNodes("Item");

            if (null == children) return;

            foreach (XmlNode child in children)
            {
                if (child.Attributes["Column"] != null && child.Attributes["Operator"] != null)
                {
                    string strColumn = child.Attributes["Column"].Value;
                    string strOperator = child.Attributes["Operator"].Value;
                    // Only Column and Operator are checked. A missing LogicalOperator, Value1 or
                    // Value2 throws, and unknown enum names make Enum.Parse throw.
                    string strLogical = child.Attributes["LogicalOperator"].Value;
                    GridEXColumn col = new GridEXColumn(strColumn);

                    GridEXFilterCondition c = new GridEXFilterCondition();
                    c.Column = col;
                    c.ConditionOperator = (ConditionOperator)Enum.Parse(typeof(ConditionOperator), strOperator, false);
                    // Values come back as strings whatever type they had when exported.
                    c.Value1 = child.Attributes["Value1"].Value;
                    c.Value2 = child.Attributes["Value2"].Value;
                    c.LogicalOperator = (LogicalOperator)Enum.Parse(typeof(LogicalOperator), strLogical, false);

                    if (parentCondition != null)
                    {
                        parentCondition.AddCondition(c.LogicalOperator, c);
                    }
                    else
                    {
                        m_columnsFilter = c;
                    }

                    this.FromChildXml(child, c);
                }
            }
        }
    }
}
