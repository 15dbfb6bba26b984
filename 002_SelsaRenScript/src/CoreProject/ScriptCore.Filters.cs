/*
 * Builds and narrows the in-memory row sets that the scripting screens show for the loaded
 * databases. Lazy loading works in two passes over the tables and views of one database, and both
 * passes apply the same table and view tests so that the second finds the rows the first created.
 * The mode setters rebuild the display lists for files, data rows or structure rows. They gate
 * each row by type flags from application options and by CheckFiltered, while ApplyCliFilter sets
 * Checked from the CliFilter mask instead. The filter methods then narrow the current display
 * list, and owner mappings and intellisense entries are derived from the loaded databases and
 * rows.
 */
using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace SelsaRen.Script.CoreProject
{
	internal partial class ScriptCore
	{
		#region Public methods
		/// <summary>
		/// First pass of the lazy load: creates one light data row per non-system table and view
		/// with name, owner and type only. LazyLoadDataRowDetails then fills the heavy details for the
		/// same rows.
		/// </summary>
		internal void LazyLoadDataRows( DBInfo dbi, bool isCli )
		{
			foreach ( SqlTable table in dbi.Scripting.Tables )
			{
				// The cancel flag is polled once per object, so a cancel request stops the load
				// partway by throwing a plain Exception, and rows added so far remain in
				// m_dataRows.
				if ( MainForm.Instance.NeedCancelLazyLoad )
				{
					throw new Exception();
				}
				// When isCli is true, every non-system table is kept without consulting
				// CheckFiltered.
				if ( !table.IsSystemObject &&
					( isCli || CheckFiltered( dbi.Db, table ) ) )
				{
					DataRow sqlDataRow = new DataRow( table );
					sqlDataRow.Name = table.Name;
					sqlDataRow.Owner = table.Owner;
					sqlDataRow.OwnerStore = table.Owner;
					sqlDataRow.ObjectTypeName = table.ObjectClassName;
					// Is2005 is only set here when m_is2005 is true; otherwise the row keeps its
					// default.
					if ( this.m_is2005 )
					{
						sqlDataRow.Is2005 = true;
					}
					// LazyLoadDataRowDetails finds rows again by a key built from ObjectClass,
					// owner and name, so it fills only rows whose Identifier takes that same form.
					m_dataRows.Add( sqlDataRow.Identifier, sqlDataRow );
				}
			}

			foreach ( SqlView view in dbi.Scripting.Views )
			{
				if ( MainForm.Instance.NeedCancelLazyLoad )
				{
					throw new Exception();
				}
				// Views are gated by the project's CheckedTypes bit mask rather than
				// CheckFiltered, and isCli has no effect on them; a view is kept when its
				// ObjectClass bit is set in the mask.
				if ( !view.IsSystemObject &&
					( m_project.CheckedTypes & view.ObjectClass ) > 0 )
				{
					DataRow sqlDataRow = new DataRow( view );
					sqlDataRow.Name = view.Name;
					sqlDataRow.Owner = view.Owner;
					sqlDataRow.OwnerStore = view.Owner;
					sqlDataRow.ObjectTypeName = view.ObjectClassName;
					if ( this.m_is2005 )
					{
						sqlDataRow.Is2005 = true;
					}
					m_dataRows.Add( sqlDataRow.Identifier, sqlDataRow );
				}
			}
		}

		/// <summary>
		/// For tables and views that pass the same tests as LazyLoadDataRows, finds the existing
		/// row in dbi.DataRows and fills identity, trigger and row count data, the field list, the
		/// key-field sets and bound defaults; for system tables, any rows under their key are
		/// removed from both DataRows and StructureRows instead.
		/// </summary>
		internal void LazyLoadDataRowDetails( DBInfo dbi, bool isCli )
		{
			foreach ( SqlTable table in dbi.Scripting.Tables )
			{
				if ( !table.IsSystemObject )
				{
					if ( isCli || CheckFiltered( dbi.Db, table ) )
					{
						// Key example: a table Orders owned by dbo gives "[Table]." followed by
						// the result of BuildIdentifier("dbo", "Orders"), since the enum value
						// formats as its name.
						string key = string.Format( CultureInfo.CurrentCulture,
							"[{0}].{1}",
							table.ObjectClass,
							BuildIdentifier( table.Owner, table.Name ) );
						// Only a lookup result that is a DataRow gets filled; a key with no such
						// row is skipped silently.
						DataRow sqlDataRow = dbi.DataRows[key] as DataRow;
						if ( sqlDataRow != null )
						{
							sqlDataRow.HasIdentity = table.HasIdentity;
							sqlDataRow.HasTriggers = table.HasTriggers;
							sqlDataRow.Rows = table.RowCount;
							sqlDataRow.LoadFields();
							FillUniqueFields( table, sqlDataRow );
							FillUniqueIndexFields( table.Indexes, sqlDataRow );
							FillPrimaryKeyFields( table.PrimaryKeys, sqlDataRow );
							sqlDataRow.FillTimestampKeyFields();
							sqlDataRow.FillCustomKeyFields();
							FillBindDefaults( table, sqlDataRow, dbi );
						}
					}
				}
				else
				{
					// System tables get no details, and any entry under their key is dropped so
					// they appear in neither the data nor the structure lists.
					string key = string.Format( CultureInfo.CurrentCulture,
						"[{0}].{1}",
						table.ObjectClass,
						BuildIdentifier( table.Owner, table.Name ) );
					if ( dbi.DataRows[key] is DataRow )
					{
						dbi.DataRows.Remove( key );
					}
					if ( dbi.StructureRows[key] is StructureRow )
					{
						dbi.StructureRows.Remove( key );
					}
				}
			}

			// Views get only fields, unique index fields and the timestamp and custom key sets;
			// there is no identity, trigger, row count, primary key or bind default step for them.
			foreach ( SqlView view in dbi.Scripting.Views )
			{
				if ( !view.IsSystemObject &&
					( m_project.CheckedTypes & view.ObjectClass ) > 0 )
				{
					string key = string.Format( CultureInfo.CurrentCulture,
						"[{0}].{1}",
						view.ObjectClass,
						BuildIdentifier( view.Owner, view.Name ) );
					DataRow sqlDataRow = dbi.DataRows[key] as DataRow;
					if ( sqlDataRow != null )
					{
						sqlDataRow.LoadFields();
						FillUniqueIndexFields( view.Indexes, sqlDataRow );
						sqlDataRow.FillTimestampKeyFields();
						sqlDataRow.FillCustomKeyFields();
					}
				}
			}
		}

		/// <summary>
		/// Brings Options.MappingUsers in line with the owner names found in checked databases:
		/// schema names when m_is2005 is set, user names otherwise. Rows for names still present
		/// keep their Owner value, rows for names no longer present are deleted, and new names are
		/// added mapped to themselves.
		/// </summary>
		internal void SetOwnerMappings()
		{
			ArrayList owners = new ArrayList();
			foreach ( var item in m_dbs.Values )
			{
				if ( item.Checked )
				{
					// A failure while listing one database's schemas or users is swallowed, so
					// that database adds only the names read before the failure.
					try
					{
						if ( m_is2005 )
						{
							foreach ( Sql2005Schema schema in item.Scripting.Schemas )
							{
								// ArrayList.Contains uses Equals, so names are deduplicated
								// case-sensitively across databases.
								if ( !owners.Contains( schema.Name ) )
								{
									owners.Add( schema.Name );
								}
							}
						}
						else
						{
							foreach ( SqlUser user in item.Scripting.Users )
							{
								if ( !owners.Contains( user.Name ) )
								{
									owners.Add( user.Name );
								}
							}
						}
					}
					catch { }
				}
			}

			ArrayList removeList = new ArrayList();
			try
			{
				// Example: the checked databases list dbo and sales, and MappingUsers holds
				// dbo→app and old→old; old is deleted, dbo keeps app, and sales is added as
				// sales→sales.
				foreach ( System.Data.DataRow row in Options.MappingUsers.Rows )
				{
					if ( !owners.Contains( row["Name"] ) )
					{
						// Rows are collected and deleted after the loop, because Delete can remove
						// an added row from Rows while that collection is being enumerated.
						removeList.Add( row );
					}
					else
					{
						// Names already mapped are taken off owners, so the final loop adds only
						// new names and never overwrites an existing Owner value.
						owners.Remove( row["Name"] );
					}
				}
				foreach ( System.Data.DataRow row in removeList )
				{
					row.Delete();
				}
			}
			catch
			{
				// If reading or deleting fails, for example when MappingUsers is null or has no
				// Name column, it is replaced by an empty table with Name and Owner string
				// columns.
				Options.MappingUsers = new DataTable();
				Options.MappingUsers.Columns.Add( "Name", typeof( string ) );
				Options.MappingUsers.Columns.Add( "Owner", typeof( string ) );
			}
			finally
			{
				removeList = null;
			}

			foreach ( string item in owners )
			{
				Options.MappingUsers.Rows.Add( new object[] { item, item } );
			}
			owners = null;
		}

		/// <summary>
		/// Builds a three-level intellisense tree: one entry per distinct owner, under it one entry
		/// per data row with that owner, and under each of those one Field entry per field. The
		/// object whose Identifier equals main.Identifier is flagged IsMain.
		/// </summary>
		internal WhereForm.Intellisence[] GetObjectsForIntellisence( BaseRow main )
		{
			ArrayList intellisences = new ArrayList();
			Hashtable paired = new Hashtable();
			// paired records owners already emitted; for each new owner the inner loop rescans all
			// rows, so cost grows with the square of the row count, and owners appear in order of
			// first appearance in m_dataRows.
			foreach ( DataRow row in m_dataRows.Values )
			{
				if ( !paired.ContainsKey( row.Owner ) )
				{
					paired.Add( row.Owner, null );

					WhereForm.Intellisence intellisenceOwner = new WhereForm.Intellisence( row.Owner, WhereForm.IntellisenceObjectType.Owner );
					intellisences.Add( intellisenceOwner );

					ArrayList childs = new ArrayList();

					foreach ( DataRow childRow in m_dataRows.Values )
					{
						// Owner names are compared with ==, an ordinal case-sensitive match, so
						// dbo and DBO produce separate owner entries.
						if ( childRow.Owner == row.Owner )
						{
							WhereForm.Intellisence child = new WhereForm.Intellisence( childRow.Name
								, GetIntellisenceObjectTypeBySqlObjClass( childRow.Type ) );
							childs.Add( child );

							ArrayList subChilds = new ArrayList();
							foreach ( FieldRow fieldRow in childRow.Fields.Values )
							{
								WhereForm.Intellisence subChild = new WhereForm.Intellisence( fieldRow.Name
									, WhereForm.IntellisenceObjectType.Field );
								subChilds.Add( subChild );
							}

							child.Childs = (WhereForm.Intellisence[])subChilds.ToArray( typeof( WhereForm.Intellisence ) );

							if ( main.Identifier == childRow.Identifier )
							{
								child.IsMain = true;
							}
						}
					}

					intellisenceOwner.Childs = (WhereForm.Intellisence[])childs.ToArray( typeof( WhereForm.Intellisence ) );
				}
			}
			return (WhereForm.Intellisence[])intellisences.ToArray( typeof( WhereForm.Intellisence ) );
		}

		/// <summary>
		/// Makes every loaded file row visible: m_displayFileRow is rebuilt from m_fileRows with
		/// Filtered cleared on each row, and SetFileMatched runs after each addition.
		/// </summary>
		internal void SetFileMode()
		{
			m_displayFileRow = new List<FileRow>();
			foreach ( FileRow row in m_fileRows )
			{
				row.Filtered = false;
				m_displayFileRow.Add( row );
				SetFileMatched();
			}
		}

		/// <summary>
		/// Rebuilds m_displayDataRow from the named databases. A row is shown when its type is
		/// enabled in ApplicationOptions.DataGenerate and CheckFiltered accepts it; otherwise its
		/// Filtered flag is set and it is left out. A database whose lookup yields null is skipped.
		/// </summary>
		internal void SetDataMode( string[] dbs )
		{
			// filtered is true when the row's type is enabled, which is the opposite sense of the
			// row's Filtered flag set below.
			bool filtered = false;

			m_displayDataRow = new List<DataRow>();
			foreach ( string dbName in dbs )
			{
				DBInfo dbi = m_dbs[dbName];

				if ( dbi != null )
				{
					foreach ( DataRow row in dbi.DataRows.Values )
					{
						switch ( row.Type )
						{
							case SqlObjClass.View:
								// Example: with DataGenerate holding the table flag but not the
								// view flag, tables go on to CheckFiltered while every view ends
								// with Filtered true; other row types always pass this step.
								filtered = ( ApplicationOptions.Instance.DataGenerate & FilterMode.view ) != 0;
								break;
							case SqlObjClass.Table:
								filtered = ( ApplicationOptions.Instance.DataGenerate & FilterMode.table ) != 0;
								break;
							default:
								filtered = true;
								break;
						}

						if ( filtered && CheckFiltered( dbName, row.Reference ) )
						{
							row.Filtered = false;
							m_displayDataRow.Add( row );
						}
						else
						{
							row.Filtered = true;
						}

						SetMatched( false );
					}
				}
			}
		}

		/// <summary>
		/// Structure counterpart of SetDataMode: each row's type is checked against its flag in
		/// ApplicationOptions.Generate, types not named in the switch always pass, and
		/// CheckFiltered is applied next. SetMatched(true) runs once after all databases are
		/// processed.
		/// </summary>
		internal void SetStructureMode( string[] dbs )
		{
			bool filtered = false;

			// added holds server-qualified credential keys already shown, and it spans all
			// databases in this call.
			SortedList<string, string> added = new SortedList<string, string>();

			m_displayStructureRow = new HashSet<StructureRow>();
			foreach ( string dbName in dbs )
			{
				DBInfo dbi = m_dbs[dbName];

				if ( dbi != null )
				{
					foreach ( StructureRow row in dbi.StructureRows.Values )
					{
						switch ( row.Type )
						{
							case SqlObjClass.StoreProc:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.proc ) != 0;
								break;
							case SqlObjClass.View:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.view ) != 0;
								break;
							case SqlObjClass.Sql2005Schema:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.schema ) != 0;
								break;
							case SqlObjClass.Table:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.table ) != 0;
								break;
							case SqlObjClass.Function:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.function ) != 0;
								break;
							case SqlObjClass.Trigger:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.trigger ) != 0;
								break;
							case SqlObjClass.Default:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.defaults ) != 0;
								break;
							case SqlObjClass.Rule:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.rule ) != 0;
								break;
							case SqlObjClass.Synonym:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.synonym ) != 0;
								break;
							case SqlObjClass.Type:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.type ) != 0;
								break;
							case SqlObjClass.TableFunction:
							case SqlObjClass.Role:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.role ) != 0;
								break;
							case  SqlObjClass.User:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.user ) != 0;
								break;
							case SqlObjClass.Assembly:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.assembly ) != 0;
								break;
							case SqlObjClass.FullTextCatalog:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.fultextcatalog ) != 0;
								break;
							case SqlObjClass.XmlSchemaCollection:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.xmlschemacollection ) != 0;
								break;
							case SqlObjClass.PartitionFunction:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.partitionfunction ) != 0;
								break;
							case SqlObjClass.PartitionSchema:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.partitionschema ) != 0;
								break;
							case SqlObjClass.DdlTrigger:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.ddltrigger ) != 0;
								break;
							case SqlObjClass.Contract:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.contract ) != 0;
								break;
							case SqlObjClass.Credential:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.credential ) != 0;
								break;
							case SqlObjClass.EventNotification:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.eventnotification ) != 0;
								break;
							case SqlObjClass.FullTextStopList:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.fulltextstoplist ) != 0;
								break;
							case SqlObjClass.MessageType:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.messagetype ) != 0;
								break;
							case SqlObjClass.Queue:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.queue ) != 0;
								break;
							case SqlObjClass.Route:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.route ) != 0;
								break;
							case SqlObjClass.Service:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.service ) != 0;
								break;
							case SqlObjClass.RemoteServiceBinding:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.remoteservicebinding ) != 0;
								break;
							case SqlObjClass.SearchPropertyList:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.searchpropertylist ) != 0;
								break;
							case SqlObjClass.Sequence:
								filtered = ( ApplicationOptions.Instance.Generate & FilterMode.sequence ) != 0;
								break;
							default:
								filtered = true;
								break;
						}

						if ( filtered && CheckFiltered( dbName, row.Reference ) )
						{
							if ( row.Type == SqlObjClass.Credential )
							{
								// Credentials belong to the server rather than a database.
								// Example: two databases on server S each hold a credential row
								// with identifier X; the first yields key "S." plus X and is
								// displayed, and the second is skipped by continue without being
								// added.
								string name = string.Format( "{0}.{1}", dbi.Scripting.Description.ServerName, row.Identifier );
								if ( added.ContainsKey( name ) )
								{
									continue;
								}
								added.Add( name, name );
							}

							row.Filtered = false;
							m_displayStructureRow.Add( row );
						}
						else
						{
							row.Filtered = true;
						}
					}
				}
			}
			SetMatched( true );
		}

		/// <summary>
		/// Sets Checked on every structure row and data row of every loaded database from the
		/// CliFilter bit mask, without the ApplicationOptions type flags or CheckFiltered; types
		/// not named in a switch are always checked.
		/// </summary>
		internal void ApplyCliFilter()
		{
			bool filtered = false;

			foreach ( var dbItem in m_dbs.Values )
			{
				foreach ( BaseRow item in dbItem.StructureRows.Values )
				{
					switch ( item.Type )
					{
						case SqlObjClass.Default:
							filtered = ( CliFilter & SqlObjClass.Default ) != 0;
							break;
						case SqlObjClass.Function:
							filtered = ( CliFilter & SqlObjClass.Function ) != 0;
							break;
						case SqlObjClass.Rule:
							filtered = ( CliFilter & SqlObjClass.Rule ) != 0;
							break;
						case SqlObjClass.StoreProc:
							filtered = ( CliFilter & SqlObjClass.StoreProc ) != 0;
							break;
						case SqlObjClass.Table:
							filtered = ( CliFilter & SqlObjClass.Table ) != 0;
							break;
						case SqlObjClass.View:
							filtered = ( CliFilter & SqlObjClass.View ) != 0;
							break;
						case SqlObjClass.Trigger:
							filtered = ( CliFilter & SqlObjClass.Trigger ) != 0;
							break;
						case SqlObjClass.Type:
							filtered = ( CliFilter & SqlObjClass.Type ) != 0;
							break;
						case SqlObjClass.TableFunction:
							filtered = ( CliFilter & SqlObjClass.Role ) != 0;
							break;
						case SqlObjClass.Synonym:
							filtered = ( CliFilter & SqlObjClass.Synonym ) != 0;
							break;
						case SqlObjClass.Role:
							filtered = ( CliFilter & SqlObjClass.Role ) != 0;
							break;
						case SqlObjClass.User:
							filtered = ( CliFilter & SqlObjClass.User ) != 0;
							break;
						case SqlObjClass.Sql2005Schema:
							filtered = ( CliFilter & SqlObjClass.Sql2005Schema ) != 0;
							break;
						case SqlObjClass.XmlSchemaCollection:
							filtered = ( CliFilter & SqlObjClass.XmlSchemaCollection ) != 0;
							break;
						case SqlObjClass.Assembly:
							filtered = ( CliFilter & SqlObjClass.Assembly ) != 0;
							break;
						case SqlObjClass.FullTextCatalog:
							filtered = ( CliFilter & SqlObjClass.FullTextCatalog ) != 0;
							break;
						case SqlObjClass.PartitionSchema:
							filtered = ( CliFilter & SqlObjClass.PartitionSchema ) != 0;
							break;
						case SqlObjClass.PartitionFunction:
							filtered = ( CliFilter & SqlObjClass.PartitionFunction ) != 0;
							break;
						case SqlObjClass.MessageType:
							filtered = ( CliFilter & SqlObjClass.MessageType ) != 0;
							break;
						case SqlObjClass.DdlTrigger:
							filtered = ( CliFilter & SqlObjClass.DdlTrigger ) != 0;
							break;
						case SqlObjClass.Contract:
							filtered = ( CliFilter & SqlObjClass.Contract ) != 0;
							break;
						case SqlObjClass.Queue:
							filtered = ( CliFilter & SqlObjClass.Queue ) != 0;
							break;
						case SqlObjClass.Route:
							filtered = ( CliFilter & SqlObjClass.Route ) != 0;
							break;
						case SqlObjClass.Service:
							filtered = ( CliFilter & SqlObjClass.Service ) != 0;
							break;
						case SqlObjClass.RemoteServiceBinding:
							filtered = ( CliFilter & SqlObjClass.RemoteServiceBinding ) != 0;
							break;
						case SqlObjClass.EventNotification:
							filtered = ( CliFilter & SqlObjClass.EventNotification ) != 0;
							break;
						case SqlObjClass.FullTextStopList:
							filtered = ( CliFilter & SqlObjClass.FullTextStopList ) != 0;
							break;
						case SqlObjClass.Credential:
							filtered = ( CliFilter & SqlObjClass.Credential ) != 0;
							break;
						case SqlObjClass.SearchPropertyList:
							filtered = ( CliFilter & SqlObjClass.SearchPropertyList ) != 0;
							break;
						case SqlObjClass.Sequence:
							filtered = ( CliFilter & SqlObjClass.Sequence ) != 0;
							break;
						default:
							filtered = true;
							break;
					}

					item.Checked = filtered;
				}
			}

			// Data rows are gated only for views and tables; any other data row type is checked
			// unconditionally.
			foreach ( var dbItem in m_dbs.Values )
			{
				foreach ( BaseRow item in dbItem.DataRows.Values )
				{
					switch ( item.Type )
					{
						case SqlObjClass.View:
							filtered = ( CliFilter & SqlObjClass.View ) != 0;
							break;
						case SqlObjClass.Table:
							filtered = ( CliFilter & SqlObjClass.Table ) != 0;
							break;
						default:
							filtered = true;
							break;
					}

					item.Checked = filtered;
				}
			}
		}

		/// <summary>
		/// Narrows m_displayStructureRow by check pattern, name pattern, owner, type and database,
		/// and returns every displayed row in a new list, or null when m_displayStructureRow is
		/// null. Rows failing any test get Matched false; rows passing all tests are not touched
		/// here and keep their previous Matched value.
		/// </summary>
		internal ArrayList SetStructureFilter( string check, string name, string owner, string type, string database, bool checkEmptyOwner )
		{
			ArrayList list = null;

			if ( m_displayStructureRow != null )
			{
				list = new ArrayList();
				RegExFinder regexCheck = null;
				RegExFinder regexName = null;

				try
				{
					// An invalid check pattern is dropped silently by clearing check, which turns
					// the check test off.
					regexCheck = new RegExFinder( check, false );
				}
				catch
				{
					check = String.Empty;
				}

				try
				{
					// Only an ArgumentException from the name pattern is caught: name is cleared,
					// which turns the name test off, and a warning shows the exception message.
					regexName = new RegExFinder( name, false );
				}
				catch ( ArgumentException exc )
				{
					name = String.Empty;
					string msg = String.Format( CultureInfo.CurrentCulture, "{0}\n", GuiStrings.InvalidPtrnVal );
					SelsaRen.Common.UI.Forms.MetroMessage.Warning( this as IWin32Window, exc.Message, MessageBoxButtons.OK );
				}

				foreach ( BaseRow row in m_displayStructureRow )
				{
					// An empty criterion matches every row. The check pattern is tested against
					// the text of row.Checked, which for a bool is True or False.
					bool checkMatches = StrUtilsEx.HasLength( check ) ? ( regexCheck == null ) ? false : regexCheck.HasMatches( row.Checked.ToString() ) : true;
					bool nameMatches = StrUtilsEx.HasLength( name ) ? ( regexName == null ) ? false : regexName.HasMatches( row.Name ) : true;
					bool ownerMatches = StrUtilsEx.HasLength( owner ) ? StrUtilsEx.AreEqual( owner, row.Owner ) : true;
					bool databaseMatches = StrUtilsEx.HasLength( database ) ? StrUtilsEx.AreEqual( database, row.Database ) : true;

					// With checkEmptyOwner set, owner is compared with == even when empty, so an
					// empty owner matches only rows whose Owner is also an empty string, and a
					// null Owner does not match it.
					if ( checkEmptyOwner )
					{
						ownerMatches = owner == row.Owner;
					}

					bool typeMatches = StrUtilsEx.HasLength( type ) ? StrUtilsEx.AreEqual( type, row.ObjectTypeName ) : true;

					if ( !checkMatches || !nameMatches || !ownerMatches || !typeMatches || !databaseMatches )
						row.Matched = false;

					list.Add( row );
				}
			}
			return list;
		}

		/// <summary>
		/// File counterpart of SetStructureFilter that returns only rows passing both the check and
		/// name tests, or null when m_displayFileRow is null. Each row's Matched is reset to true
		/// and then set to false when it passes, so here Matched false marks a returned row.
		/// </summary>
		internal List<FileRow> SetFileFilter( string check, string name )
		{
			List<FileRow> list = null;

			if ( m_displayFileRow != null )
			{
				list = new List<FileRow>();
				RegExFinder regexCheck = null;
				RegExFinder regexName = null;

				try
				{
					regexCheck = new RegExFinder( check, false );
				}
				catch
				{
					// As in SetStructureFilter, an invalid check pattern is dropped silently and
					// the check test is turned off.
					check = String.Empty;
				}

				try
				{
					regexName = new RegExFinder( name, false );
				}
				catch ( ArgumentException exc )
				{
					name = String.Empty;
					string msg = String.Format( CultureInfo.CurrentCulture, "{0}\n", GuiStrings.InvalidPtrnVal );
					// The warning text here starts with the invalid-pattern message, followed by
					// the exception message.
					SelsaRen.Common.UI.Forms.MetroMessage.Warning( this as IWin32Window, msg + "\n" + exc.Message, MessageBoxButtons.OK );
				}

				foreach ( FileRow row in m_displayFileRow )
				{
					row.Matched = true;
					bool checkMatches = StrUtilsEx.HasLength( check ) ? ( regexCheck == null ) ? false : regexCheck.HasMatches( row.Checked.ToString() ) : true;
					bool nameMatches = StrUtilsEx.HasLength( name ) ? ( regexName == null ) ? false : regexName.HasMatches( row.Name ) : true;

					if ( checkMatches && nameMatches )
					{
						row.Matched = false;
						list.Add( row );
					}
				}
			}
			return list;
		}
		#endregion
	}
}
