/*
 * Wraps a SqlObject as a grid row and treats certain object classes as no-transaction. It also
 * saves and restores the row's check, filter and match flags as attributes of an XML node. Export
 * and import round-trip the ch, fl and mc attributes; id is written but never read back.
 */
using System.Xml;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script.Core
{
    internal class StructureRow : BaseRow
    {
        public StructureRow(SqlObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Compares the exact numeric value of the object class against the six listed values. Any
        /// other value, including zero, gives false.
        /// </summary>
        public bool IsNoTransaction
        {
            get
            {
                SqlObjClass objectClass = base.Reference.ObjectClass;

                switch ((long)objectClass)
                {
                    case 32L:
                    case 512L:
                    case 8192L:
                    case 65536L:
                    case 17179869184L:
                    case 17592186044416L:
                        return true;
                }

                return false;
            }
        }

        public override void ExportToXml(XmlNode rootElement)
        {
            // RemoveAll first drops existing children and attributes, so exporting twice into the
            // same node leaves no duplicates or stale content.
            rootElement.RemoveAll();
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
            rootElement.Attributes["id"].Value = Identifier;
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
            rootElement.Attributes["ch"].Value = (Checked ? "1" : "0");
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
            rootElement.Attributes["fl"].Value = (Filtered ? "1" : "0");
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
            rootElement.Attributes["mc"].Value = (Matched ? "1" : "0");
        }

        public override void ImportFromXml(XmlNode rootElement)
        {
            try
            {
                // Only the text "1" reads as true, so any other value reads as false. IsLoad is
                // false only while the three flags are assigned. The finally block sets it back to
                // true even when a missing attribute makes the indexer return null and .Value
                // throws.
                IsLoad = false;
                Checked = rootElement.Attributes["ch"].Value == "1";
                Filtered = rootElement.Attributes["fl"].Value == "1";
                Matched = rootElement.Attributes["mc"].Value == "1";
            }
            finally
            {
                IsLoad = true;
            }
        }
    }
}
