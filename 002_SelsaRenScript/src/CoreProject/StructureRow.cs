/*
 * Represents a scripted database structure object and stores its checked, filtered and matched
 * flags in an XML element, then reads them back. Export writes the identifier plus the three flags
 * as "1" or "0" attributes, while import restores only the flags.
 */
using System.Xml;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script.CoreProject
{
    internal class StructureRow : BaseRow
    {
        public StructureRow(SqlObject obj)
            : base(obj)
        {
        }

        public bool IsNoTransaction
        {
            get
            {
                SqlObjClass objClass = Reference.ObjectClass;

                // Stored procedures, table-valued functions, their CLR variants and CLR aggregates
                // report true; every other object class reports false.
                if (objClass == SqlObjClass.StoredProcedure ||
                    objClass == SqlObjClass.ClrStoredProcedure ||
                    objClass == SqlObjClass.TableValuedFunction ||
                    objClass == SqlObjClass.InlineTableValuedFunction ||
                    objClass == SqlObjClass.ClrTableValuedFunction ||
                    objClass == SqlObjClass.CLRAggregateFunction)
                {
                    return true;
                }

                return false;
            }
        }

        public override void ExportToXml(XmlNode rootElement)
        {
            // RemoveAll drops the existing attributes and child nodes, so the element ends with
            // exactly id, ch, fl and mc.
            rootElement.RemoveAll();

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
            rootElement.Attributes["id"].Value = Identifier;

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
            rootElement.Attributes["ch"].Value = Checked ? "1" : "0";
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
            rootElement.Attributes["fl"].Value = Filtered ? "1" : "0";
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
            rootElement.Attributes["mc"].Value = Matched ? "1" : "0";            
        }

        public override void ImportFromXml(XmlNode rootElement)
        {
            try
            {
                // The id attribute is not read back. IsLoad is false while the flags are assigned,
                // and the finally block sets it back to true even if a missing attribute throws.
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
