/*
 * Holds the SQL object type filters, each starting checked and tagged with a category label, plus
 * an all-objects item whose children are the same list of type items. Callers or Import and
 * ImportFromPath change these live items, and Export writes them back as XML.
 * BuildFilterConditions copies the live state into a separate applied list, and CheckStructureRow
 * tests rows only against that copy. BuildFilterConditions must therefore run after any change and
 * before rows are checked.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.CoreProject
{
    internal class ObjectFilterItemCollection : IDisposable
    {
        /// <summary>
        /// Category labels given to each type item; in this class they are only passed to the
        /// ObjectFilterItem constructor.
        /// </summary>
        private const string GENERAL = "General";
        private const string PROGRAMMABILITY = "Programmability";
        private const string STORAGE = "Storage";
        private const string SECURITY = "Security";
        private const string SERVICE_BROKER = "Service broker";


        /// <summary>
        /// Every type item is created with Check true, so before any import all object types pass.
        /// </summary>
        private readonly ObjectFilterItem m_objectDataFilterItem
            = new ObjectFilterItem(true, SqlObjClass.DefaultConstraint, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectDefault
            = new ObjectFilterItem(true, SqlObjClass.Default, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectFulltextCatalog
            = new ObjectFilterItem(true, SqlObjClass.FulltextCatalog, STORAGE);

        private readonly ObjectFilterItem m_objectFunction
            = new ObjectFilterItem(true, SqlObjClass.Function, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectProcedure
            = new ObjectFilterItem(true, SqlObjClass.Procedure, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectRole
            = new ObjectFilterItem(true, SqlObjClass.Role, SECURITY);

        private readonly ObjectFilterItem m_objectRule
            = new ObjectFilterItem(true, SqlObjClass.Rule, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectTable
            = new ObjectFilterItem(true, SqlObjClass.Table, GENERAL);

        private readonly ObjectFilterItem m_objectTrigger
            = new ObjectFilterItem(true, SqlObjClass.Trigger, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectUser
            = new ObjectFilterItem(true, SqlObjClass.User, SECURITY);

        private readonly ObjectFilterItem m_objectView
            = new ObjectFilterItem(true, SqlObjClass.View, GENERAL);

        private readonly ObjectFilterItem m_objectAssembly
            = new ObjectFilterItem(true, SqlObjClass.Assembly, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectContract
            = new ObjectFilterItem(true, SqlObjClass.Contract, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectCredential
            = new ObjectFilterItem(true, SqlObjClass.Credential, SECURITY);

        private readonly ObjectFilterItem m_objectDdlTrigger
            = new ObjectFilterItem(true, SqlObjClass.DdlTrigger, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectEventNotification
            = new ObjectFilterItem(true, SqlObjClass.EventNotification, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectFulltextStoplist
            = new ObjectFilterItem(true, SqlObjClass.FulltextStoplist, STORAGE);

        private readonly ObjectFilterItem m_objectMessageFilterItem
            = new ObjectFilterItem(true, SqlObjClass.MessageType, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectPartitionFunction
            = new ObjectFilterItem(true, SqlObjClass.PartitionFunction, STORAGE);

        private readonly ObjectFilterItem m_objectPartitionScheme
            = new ObjectFilterItem(true, SqlObjClass.PartitionScheme, STORAGE);

        private readonly ObjectFilterItem m_objectQueue
            = new ObjectFilterItem(true, SqlObjClass.Queue, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectRemoteServiceBinding
            = new ObjectFilterItem(true, SqlObjClass.RemoteServiceBinding, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectRoute
            = new ObjectFilterItem(true, SqlObjClass.Route, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectSchema
            = new ObjectFilterItem(true, SqlObjClass.Schema, SECURITY);

        private readonly ObjectFilterItem m_objectService
            = new ObjectFilterItem(true, SqlObjClass.Service, SERVICE_BROKER);

        private readonly ObjectFilterItem m_objectSynonym
            = new ObjectFilterItem(true, SqlObjClass.Synonym, GENERAL);

        private readonly ObjectFilterItem m_objectXmlSchemaCollection
            = new ObjectFilterItem(true, SqlObjClass.XmlSchemaCollection, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectSearchPropertyList
            = new ObjectFilterItem(true, SqlObjClass.SearchPropertyList, PROGRAMMABILITY);

        private readonly ObjectFilterItem m_objectSequence
            = new ObjectFilterItem(true, SqlObjClass.Sequence, PROGRAMMABILITY);

        /// <summary>
        /// Built in Fill rather than in an initializer because it takes m_objectItems as its child
        /// list.
        /// </summary>
        private ObjectFilterItem m_allObjectsItem;
        /// <summary>
        /// Copy of the all-objects item made by BuildFilterConditions; CheckStructureRow does not
        /// read it.
        /// </summary>
        private ObjectFilterItem m_appliedAllObjectsItem;
        /// <summary>
        /// Items lists these ahead of the object items; this class adds none.
        /// </summary>
        private List<ObjectFilterItem> m_statusItems = new List<ObjectFilterItem>();

        private List<ObjectFilterItem> m_objectItems = new List<ObjectFilterItem>();

        /// <summary>
        /// Snapshot read by CheckStructureRow. It stays empty until BuildFilterConditions runs, and
        /// while empty every matched row passes.
        /// </summary>
        private List<ObjectFilterItem> m_appliedObjectFilter = new List<ObjectFilterItem>();

        public ObjectFilterItemCollection()
        {
            Fill();
        }

        public List<ObjectFilterItem> ObjectItems
        {
            get { return m_objectItems; }
        }

        /// <summary>
        /// Builds a new list on every get, status items first and then object items. Adding to the
        /// result leaves the collection unchanged, but the item objects are shared, so changing one
        /// changes the live filter.
        /// </summary>
        public List<ObjectFilterItem> Items
        {
            get
            {
                var result = new List<ObjectFilterItem>(m_statusItems);
                result.AddRange(m_objectItems);
                return result;
            }
        }

        public ObjectFilterItem AllObjectsItem
        {
            get { return m_allObjectsItem; }
        }

        public List<ObjectFilterItem> StatusItems
        {
            get { return m_statusItems; }
        }

        /// <summary>
        /// Wraps the all-objects item's XML and then each item's XML, in Items order, inside an
        /// ObjectsFilter root.
        /// </summary>
        public string Export()
        {
            var result = "<ObjectsFilter>\r\n";
            result += AllObjectsItem.AsXml;
            foreach (var item in Items)
            {
                result += item.AsXml;
            }
            result += "\r\n</ObjectsFilter>";
            return result;
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Null or empty input does nothing, and malformed XML throws from LoadXml. Each
        /// ObjectFilter node under the root is matched on its Type attribute, ignoring case. A node
        /// naming the all-objects type updates that item. Any other node updates every item of that
        /// type whose Check is currently true, so an item that is already unchecked keeps its
        /// state. Nodes without a Type attribute are ignored.
        /// </summary>
        public void Import(string xmlObjectFilter)
        {
            if (string.IsNullOrEmpty(xmlObjectFilter))
            {
                return;
            }
            var doc = new XmlDocument();
            doc.LoadXml(xmlObjectFilter);
            var nodes = doc.SelectNodes("ObjectsFilter/ObjectFilter");
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes != null && (node.Attributes["Type"] != null
                    && string.Compare(node.Attributes["Type"].Value, AllObjectsItem.Type, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    AllObjectsItem.FromXml(node);
                }
                else
                {
                    foreach (var item in Items)
                    {
                        if (node.Attributes != null && (node.Attributes["Type"] != null && item.Check
                            && string.Compare(node.Attributes["Type"].Value, item.Type, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            item.FromXml(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same matching as Import, but the argument is a file path read with
        /// XmlDocument.Load instead of XML text; a missing file or bad XML throws.
        /// </summary>
        public void ImportFromPath(string xmlObjectFilter)
        {
            if (string.IsNullOrEmpty(xmlObjectFilter))
            {
                return;
            }
            var doc = new XmlDocument();
            doc.Load(xmlObjectFilter);
            var nodes = doc.SelectNodes("ObjectsFilter/ObjectFilter");
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes != null && (node.Attributes["Type"] != null && string.Compare(
                    node.Attributes["Type"].Value, AllObjectsItem.Type, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    AllObjectsItem.FromXml(node);
                }
                else
                {
                    foreach (var item in Items)
                    {
                        if (node.Attributes != null && (node.Attributes["Type"] != null && item.Check && string.Compare
                            (node.Attributes["Type"].Value, item.Type, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            item.FromXml(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or unmatched row returns false. Otherwise the row's type is tested against the
        /// applied snapshot. Filters of other types leave the result as it is, so a type with no
        /// filter passes.
        /// </summary>
        public bool CheckStructureRow(StructureRow srow)
        {
            var result = true;
            if (srow == null || !srow.Matched)
            {
                return false;
            }

            foreach (var filter in m_appliedObjectFilter)
            {
                // Spaces are removed from both sides before the case-insensitive compare, so a
                // type written with spaces matches the same name written without them.
                var type = filter.Type.Replace(" ", string.Empty);
                var objtype = srow.ObjectTypeName.Replace(" ", string.Empty);
                var tmp = string.Compare(type, objtype, StringComparison.OrdinalIgnoreCase) == 0;
                if (tmp)
                {
                    result = filter.Check;
                }
                // The result starts true and takes the Check of a matching filter, so a row of an
                // unchecked type returns false.
                if (!result)
                {
                    // Stops at the first false, so a later filter of the same type cannot let the
                    // row pass again.
                    break;
                }
            }
            return result;
        }

        public void BuildFilterConditions()
        {
            // Clearing first keeps a rebuild from doubling the applied list.
            m_appliedObjectFilter.Clear();
            // New objects are made, so Check changes on the live items reach CheckStructureRow
            // only when this runs again. ObjType.Value needs the all-objects item to have a type,
            // which Fill gives it.
            m_appliedAllObjectsItem = new ObjectFilterItem(m_allObjectsItem.Check, m_allObjectsItem.ObjType.Value, m_allObjectsItem.Category);
            foreach (var item in Items)
            {
                // Items that have an object type are copied by type value and category. Others are
                // copied by type name and image. Each copy is added to the applied list.
                if (item.HasObjectType)
                {
                    var filterItem = new ObjectFilterItem(item.Check, item.ObjType.Value, item.Category);
                    m_appliedObjectFilter.Add(filterItem);
                }
                else
                {
                    var filterItem = new ObjectFilterItem(item.Check, item.Type, item.Image);
                    m_appliedObjectFilter.Add(filterItem);
                }
            }
        }

        /// <summary>
        /// Called once from the constructor. The all-objects item is handed m_objectItems itself,
        /// so the Add calls here also fill its children. Their order is the order used by Items,
        /// Export and the applied filter.
        /// </summary>
        private void Fill()
        {
            m_allObjectsItem = new ObjectFilterItem(true, SqlObjClass.All, "All objects") {Items = m_objectItems};
            m_objectItems.Add(m_objectDataFilterItem);
            m_objectItems.Add(m_objectDefault);
            m_objectItems.Add(m_objectFulltextCatalog);
            m_objectItems.Add(m_objectFunction);
            m_objectItems.Add(m_objectProcedure);
            m_objectItems.Add(m_objectRole);
            m_objectItems.Add(m_objectRule);
            m_objectItems.Add(m_objectTable);
            m_objectItems.Add(m_objectTrigger);
            m_objectItems.Add(m_objectUser);
            m_objectItems.Add(m_objectView);
            m_objectItems.Add(m_objectAssembly);
            m_objectItems.Add(m_objectContract);
            m_objectItems.Add(m_objectCredential);
            m_objectItems.Add(m_objectDdlTrigger);
            m_objectItems.Add(m_objectEventNotification);
            m_objectItems.Add(m_objectFulltextStoplist);
            m_objectItems.Add(m_objectMessageFilterItem);
            m_objectItems.Add(m_objectPartitionFunction);
            m_objectItems.Add(m_objectPartitionScheme);
            m_objectItems.Add(m_objectQueue);
            m_objectItems.Add(m_objectRemoteServiceBinding);
            m_objectItems.Add(m_objectRoute);
            m_objectItems.Add(m_objectSchema);
            m_objectItems.Add(m_objectService);
            m_objectItems.Add(m_objectSynonym);
            m_objectItems.Add(m_objectXmlSchemaCollection);
            m_objectItems.Add(m_objectSearchPropertyList);
            m_objectItems.Add(m_objectSequence);
        }
    }
}
