/*
 * Keeps one filter item per SQL object type plus an "all objects" item, saves and loads their
 * settings as XML, and tests structure rows against a frozen copy of them. Import and Export move
 * settings between the live items and XML. BuildFilterConditions copies the live items into
 * m_appliedAllObjectsItem and m_appliedObjectFilter, pointing each column condition at a private
 * unbound grid that has Name and Schema columns. CheckStructureRow then writes a row's name and
 * owner into that grid's one row and evaluates the all-objects filter, then each filter whose type
 * matches. BuildFilterConditions must run before CheckStructureRow, because
 * m_appliedAllObjectsItem stays unset until it does.
 */
using System;
using System.Collections.Generic;
using SelsaRen.Common.Scripting;
using Janus.Windows.GridEX;
using System.Xml;

namespace SelsaRen.Script.Core
{
	class ObjectFilterItemCollection : IDisposable
	{
		/// <summary>
		/// Category names passed as the third constructor argument. They group the type items, for
		/// example Table, View and Synonym under General.
		/// </summary>
		private const string GENERAL = "General";
		private const string PROGRAMMABILITY = "Programmability";
		private const string STORAGE = "Storage";
		private const string SECURITY = "Security";
		private const string SERVICE_BROKER = "Service broker";

		/// <summary>
		/// Every type item starts checked. The first argument is the check state, as
		/// BuildFilterConditions shows when it rebuilds items from filter.Check.
		/// </summary>
		readonly ObjectFilterItem m_objectDataFilterItem = new ObjectFilterItem(true, SqlObjClass.UserTypeEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectDefault = new ObjectFilterItem(true, SqlObjClass.DefaultEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectFulltextCatalog = new ObjectFilterItem(true, SqlObjClass.FulltextCatalogEnum, STORAGE);
		readonly ObjectFilterItem m_objectFunction = new ObjectFilterItem(true, SqlObjClass.FuncEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectProcedure = new ObjectFilterItem(true, SqlObjClass.ProcEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectRole = new ObjectFilterItem(true, SqlObjClass.RoleEnum, SECURITY);
		readonly ObjectFilterItem m_objectRule = new ObjectFilterItem(true, SqlObjClass.RuleEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectTable = new ObjectFilterItem(true, SqlObjClass.TableEnum, GENERAL);
		readonly ObjectFilterItem m_objectTrigger = new ObjectFilterItem(true, SqlObjClass.TriggerEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectUser = new ObjectFilterItem(true, SqlObjClass.UserEnum, SECURITY);
		readonly ObjectFilterItem m_objectView = new ObjectFilterItem(true, SqlObjClass.ViewEnum, GENERAL);
		readonly ObjectFilterItem m_objectAssembly = new ObjectFilterItem(true, SqlObjClass.AssemblyEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectContract = new ObjectFilterItem(true, SqlObjClass.ContractEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectCredential = new ObjectFilterItem(true, SqlObjClass.CredentialEnum, SECURITY);
		readonly ObjectFilterItem m_objectDdlTrigger = new ObjectFilterItem(true, SqlObjClass.DdlTriggerEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectEventNotification = new ObjectFilterItem(true, SqlObjClass.EventNotificationEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectFulltextStoplist = new ObjectFilterItem(true, SqlObjClass.FulltextStoplistEnum, STORAGE);
		readonly ObjectFilterItem m_objectMessageFilterItem = new ObjectFilterItem(true, SqlObjClass.MessageTypeEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectPartitionFunction = new ObjectFilterItem(true, SqlObjClass.PartitionFunctionEnum, STORAGE);
		readonly ObjectFilterItem m_objectPartitionScheme = new ObjectFilterItem(true, SqlObjClass.PartitionSchemeEnum, STORAGE);
		readonly ObjectFilterItem m_objectQueue = new ObjectFilterItem(true, SqlObjClass.QueueEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectRemoteServiceBinding = new ObjectFilterItem(true, SqlObjClass.RemoteServiceBindingEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectRoute = new ObjectFilterItem(true, SqlObjClass.RouteEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectSchema = new ObjectFilterItem(true, SqlObjClass.SchemaEnum, SECURITY);
		readonly ObjectFilterItem m_objectService = new ObjectFilterItem(true, SqlObjClass.ServiceEnum, SERVICE_BROKER);
		readonly ObjectFilterItem m_objectSynonym = new ObjectFilterItem(true, SqlObjClass.SynonymEnum, GENERAL);
		readonly ObjectFilterItem m_objectXmlSchemaCollection = new ObjectFilterItem(true, SqlObjClass.XmlSchemaCollectionEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectSearchPropertyList = new ObjectFilterItem(true, SqlObjClass.SearchPropertyListEnum, PROGRAMMABILITY);
		readonly ObjectFilterItem m_objectSequence = new ObjectFilterItem(true, SqlObjClass.SequenceEnum, PROGRAMMABILITY);

		/// <summary>
		/// m_allObjectsItem is the live item created in Fill. m_appliedAllObjectsItem is the copy
		/// that CheckStructureRow evaluates.
		/// </summary>
		ObjectFilterItem m_allObjectsItem;
		ObjectFilterItem m_appliedAllObjectsItem;

		/// <summary>
		/// Nothing in this class adds status items. When some exist, Items places them ahead of the
		/// object items.
		/// </summary>
		List<ObjectFilterItem> m_statusItems = new List<ObjectFilterItem>();
		List<ObjectFilterItem> m_objectItems = new List<ObjectFilterItem>();

		/// <summary>
		/// CheckStructureRow reads only this copy, so edits to the live items have no effect on row
		/// checks until BuildFilterConditions runs again.
		/// </summary>
		List<ObjectFilterItem> m_appliedObjectFilter = new List<ObjectFilterItem>();

		GridEX m_grid;
		GridEXRow m_row;

		public ObjectFilterItemCollection()
		{
			Fill();
			m_grid = new GridEX();
			m_grid.BoundMode = BoundMode.Unbound;
			m_grid.RootTable = new GridEXTable();
			m_grid.RootTable.Columns.Add(new GridEXColumn("Name", ColumnType.Text));
			m_grid.RootTable.Columns.Add(new GridEXColumn("Schema", ColumnType.Text));
			// This is the only row in the grid. Every call to EvaluateStructureRow overwrites its
			// cells before filtering, so evaluations cannot overlap.
			m_row = m_grid.AddItem();
		}

		public List<ObjectFilterItem> ObjectItems
		{
			get { return m_objectItems; }
		}

		public List<ObjectFilterItem> Items
		{
			get
			{
				// Builds a new list on each call. Adding to or removing from it leaves the
				// collection unchanged, but the item objects in it are shared.
				List<ObjectFilterItem> items = new List<ObjectFilterItem>(m_statusItems);
				items.AddRange(m_objectItems);
				return items;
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
		/// Writes the all-objects item first, then the status items, then the type items in Fill
		/// order. AllObjectsItem is not part of Items, so it is written only once.
		/// </summary>
		public string Export()
		{
			string xml = "<ObjectsFilter>\r\n";
			xml += AllObjectsItem.AsXml;
			foreach (var item in Items)
			{
				xml += item.AsXml;
			}
			xml += "\r\n</ObjectsFilter>";
			return xml;
		}

		public void Dispose()
		{
			if (m_grid != null)
				m_grid.Dispose();
		}

		public void Import(XmlDocument doc)
		{
			// Nodes are matched to items by their Type attribute, ignoring case. Nodes without
			// Type, or with an unknown type, are skipped, and items that no node names keep their
			// current settings.
			var nl = doc.SelectNodes("ObjectsFilter/ObjectFilter");
			foreach (XmlNode node in nl)
			{
				if (node.Attributes["Type"] != null &&
					String.Compare(node.Attributes["Type"].Value, AllObjectsItem.Type, StringComparison.OrdinalIgnoreCase) == 0)
				{
					AllObjectsItem.FromXml(node);
					continue;
				}

				// The loop does not stop at the first match, so every item that shares the node's
				// type reads the same node.
				foreach (var item in Items)
				{
					if (node.Attributes["Type"] != null &&
						String.Compare(node.Attributes["Type"].Value, item.Type, StringComparison.OrdinalIgnoreCase) == 0)
					{
						item.FromXml(node);
					}
				}
			}
		}

		public void Import(string xmlObjectFilter)
		{
			// A null or empty string leaves all current settings as they are.
			if (String.IsNullOrEmpty(xmlObjectFilter))
				return;
			XmlDocument doc = new XmlDocument();
			// Clearing XmlResolver keeps the load from fetching external DTDs or entities.
			doc.XmlResolver = null;
			doc.LoadXml(xmlObjectFilter);
			Import(doc);
		}

		public void ImportFromFile(string filename)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(filename);
			Import(doc);
		}

		/// <summary>
		/// Result rules: an unchecked item always fails the row. An item with no column filter
		/// returns defaultFilterMatch. Otherwise the grid match is inverted when Exclude is set, so
		/// a name that matches an exclude filter gives false, and a non-match gives true.
		/// </summary>
		public bool EvaluateStructureRow(ObjectFilterItem filterItem, StructureRow srow, bool defaultFilterMatch)
		{
			if (filterItem.Check == false)
			{
				return false;
			}
			if (filterItem.FilterCondition.ColumnsFilter == null)
			{
				return defaultFilterMatch;
			}

			// Writes the row's Name and Owner into the scratch row, because GridEX conditions are
			// evaluated against a GridEXRow.
			m_row.BeginEdit();
			m_row.Cells["Name"].Value = srow.Name;
			m_row.Cells["Schema"].Value = srow.Owner;
			m_row.EndEdit();

			if (filterItem.FilterCondition.ColumnsFilter.EvaluateRow(m_row))
			{
				return filterItem.FilterCondition.Exclude ? false : true;
			}
			return filterItem.FilterCondition.Exclude ? true : false;
		}

		public bool CheckStructureRow(StructureRow srow)
		{
			bool check = true;
			// A null row or one with Matched unset is rejected before any filter is evaluated.
			if (srow == null) return false;
			if (!srow.Matched) return false;

			// The all-objects filter is evaluated first, starting from true, and its result
			// becomes the default for the type filters.
			check = EvaluateStructureRow(m_appliedAllObjectsItem, srow, check);

			foreach (var filter in m_appliedObjectFilter)
			{
				// Spaces and case are ignored on both sides, so a type written "User Table"
				// matches "usertable". Filters for other types leave the result unchanged.
				if (String.Compare(filter.Type.Replace(" ", String.Empty), srow.ObjectTypeName.Replace(" ", String.Empty), StringComparison.OrdinalIgnoreCase) == 0)
				{
					check = EvaluateStructureRow(filter, srow, check);
				}

				// Stops at the first false result, so later filters are not evaluated.
				if (!check)
					break;
			}
			return check;
		}

		public void BuildFilterConditions()
		{
			bool filtercondition = true;
			if (filtercondition)
			{
				m_appliedObjectFilter.Clear();
				// ObjType.Value is read here, so the all-objects item needs an object type, which
				// Fill always sets.
				m_appliedAllObjectsItem = new ObjectFilterItem(m_allObjectsItem.Check, m_allObjectsItem.ObjType.Value, m_allObjectsItem.Category);
				m_appliedAllObjectsItem.FilterCondition = new FullFilterCondition(m_allObjectsItem.FilterCondition.Exclude, null);
				m_appliedAllObjectsItem.FilterCondition.ColumnsFilter = BuildFilterConditionForGrid(m_allObjectsItem.FilterCondition.ColumnsFilter);
				foreach (var filter in Items)
				{
					ObjectFilterItem item;
					// Items without an object type are rebuilt from their Type string and Image
					// instead.
					if (filter.HasObjectType)
					{
						item = new ObjectFilterItem(filter.Check, filter.ObjType.Value, filter.Category);
					}
					else
					{
						item = new ObjectFilterItem(filter.Check, filter.Type, filter.Image);
					}
					// Copies only the Exclude flag. The column filter is then rebuilt so that it
					// refers to this class's grid columns.
					item.FilterCondition = new FullFilterCondition(filter.FilterCondition.Exclude, null);
					item.FilterCondition.ColumnsFilter = BuildFilterConditionForGrid(filter.FilterCondition.ColumnsFilter);
					m_appliedObjectFilter.Add(item);
				}
			}
		}

		/// <summary>
		/// Changes the condition tree in place and returns the same object. A column keyed Name,
		/// ignoring case, is pointed at the grid's Name column, and Schema or Owner at its Schema
		/// column; other columns are left as they are. Nested conditions are handled the same way
		/// by recursion.
		/// </summary>
		private GridEXFilterCondition BuildFilterConditionForDataSource(GridEXFilterCondition filterCondition, bool source)
		{
			if (filterCondition == null) return null;

			if (filterCondition.Column != null)
			{
				if (String.Compare(filterCondition.Column.Key, "Name", StringComparison.OrdinalIgnoreCase) == 0)
				{
					filterCondition.Column = m_grid.RootTable.Columns["Name"];
				}
				else if (String.Compare(filterCondition.Column.Key, "Schema", StringComparison.OrdinalIgnoreCase) == 0 ||
					String.Compare(filterCondition.Column.Key, "Owner", StringComparison.OrdinalIgnoreCase) == 0)
				{
					filterCondition.Column = m_grid.RootTable.Columns["Schema"];
				}
			}

			foreach (GridEXFilterCondition condition in filterCondition.Conditions)
			{
				BuildFilterConditionForDataSource(condition, source);
			}

			return filterCondition;
		}

		/// <summary>
		/// Remaps two clones, so the caller's condition is never modified. They are combined as
		/// first OR second under a new root, and null input gives null.
		/// </summary>
		private GridEXFilterCondition BuildFilterConditionForGrid(GridEXFilterCondition filterCondition)
		{
			if (filterCondition == null) return null;
			GridEXFilterCondition fc = new GridEXFilterCondition();
			GridEXFilterCondition fcSource = filterCondition.Clone();
			GridEXFilterCondition fcRow = filterCondition.Clone();
			BuildFilterConditionForDataSource(fcSource, true);
			BuildFilterConditionForDataSource(fcRow, false);

			fc.AddCondition(fcSource);
			fc.AddCondition(LogicalOperator.Or, fcRow);
			return fc;
		}

		private void Fill()
		{
			// The all-objects item's Items refers to the same m_objectItems list, so it sees every
			// type item added below. The order of these Adds sets the order used by Items, Export
			// and the applied filter list.
			m_allObjectsItem = new ObjectFilterItem(true, SqlObjClass.SysObjectEnum, "All objects");
			m_allObjectsItem.Items = m_objectItems;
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
