/*
 * Wires the main window's ribbon commands, restores its position, chooses a startup action and
 * rebinds the result grids. InitCommand fills m_controllers with one controller per ribbon
 * command, keyed by that command's Name. ExecuteController later dispatches by that name, as
 * LoadWizard and cmdRefresh_ItemClick do. The Refresh methods switch the shared
 * ScriptProject.Instance.Model into structure, data or file mode and rebind the matching grid. The
 * structure and data refreshes also clear their dirty flags. Model_OnLazyLoadComplete finishes a
 * lazy load on the form's thread, importing either a pending database-refresh selection or
 * project-document changes, and then unsubscribes itself.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Helpers;
using SelsaRen.Script.Properties;
using SelsaRen.Script.Controllers;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Blending;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

using SelsaRen.Common.Scripting;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Scripting.Enums;

namespace SelsaRen.Script.UI.Forms
{
	partial class MainForm
	{
		#region Methods

		/// <summary>
		/// Initializes the command.
		/// </summary>
		private void InitCommand()
		{
			IController c = null;
			// Clearing first means a repeated call rebuilds the command map instead of adding on
			// top of earlier entries; every key is the Name of the ribbon item the controller
			// serves.
			m_controllers.Clear();

			c = new Controllers.FileNewProjController(cmdNew.Name);
			m_controllers.Add(cmdNew.Name, c);
			
			c = new Controllers.FileEditProjController(cmdEdit.Name);
			m_controllers.Add(cmdEdit.Name, c);
			
			c = new Controllers.FileSaveProjController(cmdSave.Name);
			m_controllers.Add(cmdSave.Name, c);

			c = new Controllers.RunWizardController(cmdScriptWizard.Name);
			m_controllers.Add(cmdScriptWizard.Name,c);

			c = new Controllers.RunRefreshController(cmdRefresh.Name);
			m_controllers.Add(cmdRefresh.Name, c);

			c = new Controllers.ToolsOptionsController(cmdApplicationOptions.Name);
			m_controllers.Add(cmdApplicationOptions.Name, c);

			c = new Controllers.ToolsProjectDefaultsController(cmdProjectDefaults.Name);
			m_controllers.Add(cmdProjectDefaults.Name, c);

			c = new Controllers.ToolsExtendedPropertiesEditorController(cmdExPropEditor.Name);
			m_controllers.Add(cmdExPropEditor.Name, c);

			c = new Controllers.FileSaveAsProjController(cmdSaveAsProject.Name);
			m_controllers.Add(cmdSaveAsProject.Name, c);

			// Only the group-by-database controller receives its ribbon item; the group-by-type
			// and object-filter controllers are given null for that argument.
			c = new Controllers.GroupByDatabaseController(cmdGroupByDatabase.Name, cmdGroupByDatabase);
			m_controllers.Add(cmdGroupByDatabase.Name, c);

			c = new Controllers.GroupByTypeController(cmdGroupByType.Name, null);
			m_controllers.Add(cmdGroupByType.Name, c);

			// One controller type serves both commands: true is paired with the expand command
			// below, and false with the collapse command.
			c = new Controllers.ExpandCollapseController(cmdExpandGroups.Name, true);
			m_controllers.Add(cmdExpandGroups.Name, c);

			c = new Controllers.ExpandCollapseController(cmdCollapseGroups.Name, false);
			m_controllers.Add(cmdCollapseGroups.Name, c);

			c = new Controllers.MiscSortController(cmdMultiColumnSort.Name);
			m_controllers.Add(cmdMultiColumnSort.Name, c);

			c = new Controllers.MiscAutoSizeController(cmdAutoSizeColumns.Name);
			m_controllers.Add(cmdAutoSizeColumns.Name, c);

			c = new Controllers.FieldsViewController(cmdFields.Name);
			m_controllers.Add(cmdFields.Name, c);

			c = new Controllers.ObjectFilterVisibleController(cmdObjectFilter.Name, null);
			m_controllers.Add(cmdObjectFilter.Name, c);

			// This controller is handed both the structure view and the data view, so one toggle
			// command has access to either grid.
			c = new Controllers.ViewFilterRowController(cmdShowFilterRow.Name, GrdStructures, GrdData, null);
			m_controllers.Add(cmdShowFilterRow.Name, c);

			// As with expand and collapse, one controller type serves both commands: true goes
			// with the check command and false with the uncheck command.
			c = new Controllers.DataCheckFieldController(cmdCheck.Name, true);
			m_controllers.Add(cmdCheck.Name, c);

			c = new Controllers.DataCheckFieldController(cmdUncheck.Name, false);
			m_controllers.Add(cmdUncheck.Name, c);

			c = new Controllers.MiscViewDdlController(cmdViewDDl.Name);
			m_controllers.Add(cmdViewDDl.Name, c);
		}

		/// <summary>
		/// Initialize the position for the Form
		/// </summary>
		private void InitializeLayout()
		{
			// A saved maximized flag takes precedence over any stored bounds.
			if (GuiOptions.Instance.Layouts.Maximized)
			{
				WindowState = FormWindowState.Maximized;
			}
			else
			{
				// All four stored values at zero count as no saved layout, so the form opens
				// maximized rather than at a zero size.
				if ((GuiOptions.Instance.Layouts.Width == 0) &&
					(GuiOptions.Instance.Layouts.Height == 0) &&
					(GuiOptions.Instance.Layouts.Top == 0) &&
					(GuiOptions.Instance.Layouts.Left == 0))
				{
					WindowState = FormWindowState.Maximized;
				}
				else
				{
					Width = GuiOptions.Instance.Layouts.Width;
					Height = GuiOptions.Instance.Layouts.Height;
					// Negative coordinates are clamped to 0 in the shared options object itself,
					// so later reads see the corrected value; for example Left -8 and Top 20 place
					// the form at (0, 20).
					if (GuiOptions.Instance.Layouts.Left < 0)
					{
						GuiOptions.Instance.Layouts.Left = 0;
					}
					if (GuiOptions.Instance.Layouts.Top < 0)
					{
						GuiOptions.Instance.Layouts.Top = 0;
					}
					Location = new System.Drawing.Point(GuiOptions.Instance.Layouts.Left, GuiOptions.Instance.Layouts.Top);
				}
			}
		}

		/// <summary>
		/// Load result view layout.
		/// </summary>
		private void LoadPanelLayouts(object sender, EventArgs args)
		{
			// Loading the panel layouts always starts the grids in structure grouping.
			ChangeGroupType(GridMode.Structure);
		}

		/// <summary>
		/// Load Scripting Wizard form.
		/// </summary>
		private void LoadWizard(object sender, EventArgs args)
		{
			// A project supplied at start, with m_isStartWithProject already set, takes priority
			// over the configured startup action.
			if (m_isStartWithProject)
			{
				StartWithProject();
				return;
			}

			// For LastOpenedProject the first recent entry is opened, and an empty recent list
			// does nothing; startup actions other than this and NewProject also do nothing.
			if (ApplicationOptions.Instance.StartupAction == StartupActionType.LastOpenedProject)
			{
				if (ApplicationOptions.Instance.RecentFiles.Count > 0)
				{
					// Setting the flag and m_projectFile sends this case down the same
					// StartWithProject route as a project supplied at start.
					m_isStartWithProject = true;
					m_projectFile = ApplicationOptions.Instance.RecentFiles[0].FilePath;
					StartWithProject();
				}
			}
			else if (ApplicationOptions.Instance.StartupAction == StartupActionType.NewProject)
			{
				// Dispatches through the controller that InitCommand registered under the New
				// command's name.
				ExecuteController(cmdNew.Name);
			}
		}

		/// <summary>
		/// Handles the OnLazyLoadComplete  event of the model.
		/// </summary>
		private void Model_OnLazyLoadComplete(object sender, EventArgs e)
		{
			// The event can be raised off the form's thread; in that case the else branch re-posts
			// the call with BeginInvoke, so the grid work below runs on the UI thread.
			if (InvokeRequired == false)
			{
				try
				{
					// The import runs only when an update was requested. In either case the outer
					// finally unsubscribes this handler, so each subscription produces at most one
					// run.
					if (m_needUpdateAfterLazyLoad)
					{
						try
						{
							// A database refresh imports the pending selection m_dp in data mode,
							// then clears both m_isDbRefresh and m_dp so a later lazy load does
							// not reapply it.
							if (m_isDbRefresh)
							{
								ScriptProject.Instance.Model.ImportSelection(m_dp, Mode.Data, false);
								m_isDbRefresh = false;
								m_dp = null;
							}
							else
							{
								//Import changes from the lazy load in the project document
								ScriptProject.Instance.ReadProjectDocumentAfterLazyLoad();
							}

							// The data grid is rebound only when it is the visible view.
							if (m_visibleMode == GridMode.Data)
							{
								RefreshGridData();
								GrdData.GridControl.Refresh();
								gexDataView_SelectionChanged(this, EventArgs.Empty as SelectionChangedEventArgs);
							}
						}
						finally
						{
							// Resetting the flag in finally clears the request even if the import
							// or the grid refresh throws.
							m_needUpdateAfterLazyLoad = false;
						}
					}
				}
				finally
				{
					//Remove handler
					ScriptProject.Instance.Model.OnLazyLoadComplete -= Model_OnLazyLoadComplete;
				}
			}
			else
			{
				// The handler ignores its arguments, so re-posting it with a null sender behaves
				// the same as the original call.
				BeginInvoke(new EventHandler(Model_OnLazyLoadComplete), new object[] { null, EventArgs.Empty });
			}
        }

		/// <summary>
		/// Reload the grid in terms of filtering conditions when filter data has changed.
		/// </summary>
		public void ObjectFilter_DataChanged(object sender, EventArgs e)
		{
			// The current row, the selected items and the first visible row are captured so the
			// user's place can be put back after the filter changes the row set.
			GridViewHelper.SelectedRow.SaveSelectedRow(GrdStructures);
			GridViewHelper.SelectedItems.SaveSelectedList(GrdStructures);
			GridViewHelper.FirstVisibleRow.SaveFirstVisibleRow(GrdStructures);
            ApplyStructureFilter();
            DoApplyStructureFilter();
            // The scroll position is restored before the selected row, so the selection is
            // reapplied against the refiltered rows.
            GridViewHelper.FirstVisibleRow.RestoreFirstVisibleRow(GrdStructures);
			GridViewHelper.SelectedRow.RestoreSelectedRow(GrdStructures);

			// The status bar is updated last so that it reflects the filtered grid.
			UpdateStatusBar();
		}

		/// <summary>
		/// Opens product page.
		/// </summary>
		private void ProductPage()
		{
			// Opens the product page through the help system, with this form as the parent.
			Help.ShowHelp(this, "https://www.vendor.example/sql_tools_product.aspx");
		}

		/// <summary>
		/// Shows last opened files.
		/// </summary>
		private void RecentListShow()
		{
			// first remove all items except the first one
			if (ribbonMain.Controls.Count > 2)
			{
				// Removing from the end down to index 2 keeps lower indexes valid during deletion;
				// with 5 controls it removes indexes 4, 3 and 2 and keeps 0 and 1.
				for (int i = ribbonMain.Controls.Count - 1; i > 1; --i)
				{
					ribbonMain.Controls.RemoveAt(i);
				}
			}

			// Pinned entries come first, and the list is capped at the RecentCount setting; for
			// example 12 files with RecentCount 10 give 10 entries.
			RecentFile[] arrayPinned = ApplicationOptions.Instance.RecentFiles.GetArraySortedByPin();
			int count = arrayPinned.Length;
			if (count > 0)
			{
                if (count > ApplicationOptions.Instance.RecentCount) 
                    count = ApplicationOptions.Instance.RecentCount;

				for (int i = 0; i < count; i++)
				{
					RecentFile rf = arrayPinned[i];
					string fileName = Path.GetFileName(rf.FilePath);
					// The first nine entries get a numbered mnemonic from 1 to 9, and later ones
					// get spaces instead. For example, index 0 with file a.scp gives "&1  a.scp",
					// and index 9 gives "   " plus the file name.
					string fileCaption = ((i < 9) ? "&" + (i + 1).ToString(CultureInfo.CurrentCulture) + "  " : "   ") + fileName;
					new BarButtonItem().Tag = rf;
				}
			}
		}

        /// <summary>
        /// Reloads data grid.
        /// </summary>
        private void RefreshGridData()
        {
            // The fields grid is unbound first, so it does not keep showing the previous object's
            // fields; FillFieldsForCurrentObject refills it only when a model exists.
            GrdFields.GridControl.DataSource = null;

            // A default ascending sort on Name is applied only when no column is sorted, so a sort
            // the user chose is kept.
            if (GrdData.SortedColumns.Count == 0)
                GrdData.Columns["Name"].SortOrder = ColumnSortOrder.Ascending;
            if (ScriptProject.Instance.Model != null)
            {
                // The model switches to data mode for the currently checked databases before
                // binding, so DisplayDataRow reflects that selection.
                ScriptProject.Instance.Model.SetDataMode(GetCheckedDatabases());
                // Setting the source to null first makes the grid rebind even if the model hands
                // back the same collection instance.
                GrdData.GridControl.DataSource = null;
                GrdData.GridControl.DataSource = ScriptProject.Instance.Model.DisplayDataRow;

                FillFieldsForCurrentObject(GrdData);
                GrdData.OptionsView.ColumnAutoWidth = true;
            }
            // The flag is cleared even when there is no model, so the grid stays marked clean
            // until something marks it dirty again.
            m_isDataGridDirty = false;
        }

		/// <summary>
		/// Reloads file grid.
		/// </summary>
		private void RefreshGridFile()
		{
			if (ScriptProject.Instance.Model != null)
			{
				ScriptProject.Instance.Model.SetFileMode();
				// The selection handler is called directly after the mode switch, so the views
				// that depend on the file selection update without a user click.
				grdFiles_SelectionChanged(this, new EventArgs());
				GrdFields.OptionsView.ColumnAutoWidth = true;
			}
        }

		/// <summary>
        /// Queries db for the newest data.
        /// </summary>
        private void cmdRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
			//Remove the event handler when double clicking on the datagrid to prevent additional executions of cmdRefresh!
			cmdRefresh.ItemClick -= cmdRefresh_ItemClick;
			ExecuteController(cmdRefresh.Name);
			// The handler is re-attached only after the controller returns, so clicks that arrive
			// while the refresh runs do not start another refresh.
			cmdRefresh.ItemClick +=cmdRefresh_ItemClick;
        }

		/// <summary>
		/// Reloads structure grid.
		/// </summary>
		private void RefreshGridStructure()
		{
			// When nothing is sorted, colName gets a default ascending sort through
			// GridViewHelper, as the data grid does with Name.
			if (GrdStructures.SortedColumns.Count == 0)
				GridViewHelper.SortByColumnAsc(GrdStructures, "colName", true);

			if (ScriptProject.Instance.Model != null)
			{
				ScriptProject.Instance.Model.SetStructureMode(GetCheckedDatabases());
				GrdStructures.GridControl.DataSource = null;
                // ToList materializes the model's rows into a list, so the grid binds to a fixed
                // snapshot rather than the model's live sequence.
                GrdStructures.GridControl.DataSource = ScriptProject.Instance.Model.DisplayStructureRow.ToList();
				GrdStructures.OptionsView.ColumnAutoWidth = true;
			}
			m_isStructureGridDirty = false;
		}

		/// <summary>
		/// Handles the ShowCustomizationMenu event of the ribbonControl.
		/// </summary>
		private void RibbonControl_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e)
		{
			// Turning the flag off suppresses the ribbon's built-in customization menu.
			e.ShowCustomizationMenu = false;
		}

		/// <summary>
		/// Set the caption for the current foreground window.[O' "File name" - ] O' "Product name" file.
		/// </summary>
		private void SetCaption()
		{
			// With an existing project the caption reads "ProjectName - ProductName"; otherwise it
			// is only the product name.
			object file = ScriptProject.Instance.IsExists ? String.Format("{0} - ", ScriptProject.Instance.ProjectName) : String.Empty;
			Text = String.Format("{0}{1}", file, Application.ProductName);
		}

		/// <summary>
		/// Sets the column properties in data mode.
		/// </summary>
		private void SetColumnInDataMode()
		{
			// Columns are looked up through GridViewHelper.GetFieldName from their column names.
			// The colMax column is shown only when the project options enable a row limit.
			GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colMax")].Visible = ScriptProject.Instance.Options.IsRowLimit;

			// These columns show their filter popup as a list of values.
			GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colDataType")].OptionsFilter.FilterPopupMode = FilterPopupMode.List;
			GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colFields")].OptionsFilter.FilterPopupMode = FilterPopupMode.List;
			GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colIndentity")].OptionsFilter.FilterPopupMode = FilterPopupMode.List;
			GridColumn whereColumn = GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colWhere")];
			GrdData.Columns[GridViewHelper.GetFieldName(GrdData, "colTriggers")].OptionsFilter.FilterPopupMode = FilterPopupMode.List;
		}

		/// <summary>
		/// Sets the column properties in server type.
		/// </summary>
		private void SetColumnInServerType()
		{
			// On Is2005 models the Owner column is captioned Schema in both the data and structure
			// grids; otherwise it keeps the Owner caption.
			if (ScriptProject.Instance.Model.Is2005)
			{
				GrdData.Columns["Owner"].Caption = SelsaRen.Script.Properties.strings.Schema;
				GrdStructures.Columns["Owner"].Caption = SelsaRen.Script.Properties.strings.Schema;
			}
			else
			{
				GrdData.Columns["Owner"].Caption = SelsaRen.Script.Properties.strings.Owner;
				GrdStructures.Columns["Owner"].Caption = SelsaRen.Script.Properties.strings.Owner;
			}
		}

		/// <summary>
		/// Sets the Grid Columns to contain type
		/// </summary>
		private void SetColumnsFilters()
		{
			// The auto filter row matches any part of the text in these columns, including the
			// column found at position 9.
			GrdData.Columns["Name"].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			GrdData.Columns["Owner"].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			GrdData.Columns["Alias"].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			GrdData.Columns[9].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			GrdData.Columns["Database"].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
		}
		
		/// <summary>
		/// Assigns the ribbon and status-bar images: Large for main commands, Small for compact
		/// items and Status for status-bar labels. Some images are a base icon with an overlay
		/// docked at a given corner.
		/// </summary>
		private void SetIcons()
		{
		    cmdNew.ImageOptions.Image = IconsExtensions.Large(Icons.NewMelroLorDocument);
		    cmdOpen.ImageOptions.Image = IconsExtensions.Large(Icons.OpenMelroLorDocument);
		    cmdEdit.ImageOptions.Image = IconsExtensions.Large(Icons.AlterMelroLorDocument);
		    cmdSave.ImageOptions.Image = IconsExtensions.Large(Icons.SaveMelroLorDocument);
		    cmdSaveAsProject.ImageOptions.Image = IconsExtensions.Large(Icons.SaveAsMelroLorDocument);
		    cmdSaveBatch.ImageOptions.Image = IconsExtensions.Large(Icons.SaveMelroLorScripts);
		    cmdStructure.ImageOptions.Image = IconsExtensions.Large(Icons.StructureGroup);
		    cmdData.ImageOptions.Image = IconsExtensions.Large(Icons.Data);
		    cmdScriptWizard.ImageOptions.Image = IconsExtensions.Large(Icons.ScriptingWizardMelroLor);
		    cmdRefresh.ImageOptions.Image = IconsExtensions.Large(Icons.Refresh);
		    cmdSelectAllRb.ImageOptions.Image = IconsExtensions.Small(Icons.CheckUncheckAllStructureObjects);
		    cmdCheckUncheck.ImageOptions.Image = IconsExtensions.Small(Icons.Checkbox, Overlays.Notloaded,OverlayDock.BottomRight);
		    cmdFields.ImageOptions.Image = IconsExtensions.Small(Icons.Fields);
		    cmdCheck.ImageOptions.Image = IconsExtensions.Small(Icons.Check);
		    cmdUncheck.ImageOptions.Image = IconsExtensions.Small(Icons.UncheckBlue);
		    cmdExPropEditor.ImageOptions.Image = IconsExtensions.Large(Icons.ExtendedPropertiesEditor);
		    cmdApplicationOptions.ImageOptions.Image = IconsExtensions.Large(Icons.Options);
		    cmdProjectDefaults.ImageOptions.Image = IconsExtensions.Large(Icons.Tune);
		    cmdGroupByDatabase.ImageOptions.Image = IconsExtensions.Large(Icons.Database);
		    cmdGroupByType.ImageOptions.Image = IconsExtensions.Large(Icons.SchemaObject);
		    cmdExpandGroups.ImageOptions.Image = IconsExtensions.Small(Icons.ExpandAll);
		    cmdCollapseGroups.ImageOptions.Image = IconsExtensions.Small(Icons.CollapseAll);
		    cmdMultiColumnSort.ImageOptions.Image = IconsExtensions.Large(Icons.Sortingbymultiplecolumns);
		    cmdAutoSizeColumns.ImageOptions.Image = IconsExtensions.Large(Icons.ColumnAutowidth);
		    cmdFieldsWindow.ImageOptions.Image = IconsExtensions.Large(Icons.Fields);
		    cmdObjectFilter.ImageOptions.Image = IconsExtensions.Large(Icons.Filter);
		    cmdShowFilterRow.ImageOptions.Image = IconsExtensions.Large(Icons.Filter, Overlays.Flag,OverlayDock.TopLeft);
		    cmdFitToScreen.ImageOptions.Image = IconsExtensions.Large(Icons.AdjustToWindowWidth);
		    bbiCheckAll.ImageOptions.Image = IconsExtensions.Small(Icons.Check);
		    bbiUncheckAll.ImageOptions.Image = IconsExtensions.Small(Icons.UncheckBlue);
		    bbiCheckSelected.ImageOptions.Image = IconsExtensions.Small(Icons.CheckBoth);
		    bbiUncheckSelected.ImageOptions.Image = IconsExtensions.Small(Icons.UncheckRed);
		    bbiCheckSelectedColumns.ImageOptions.Image = IconsExtensions.Small(Icons.CheckBoth);
		    bbiUncheckSelectedColumns.ImageOptions.Image = IconsExtensions.Small(Icons.UncheckRed);
		    lblChecked.ImageOptions.Image = IconsExtensions.Status(Icons.InProgress);
		    lblSourceDatabase.ImageOptions.Image = lblSourceDatabase.ImageOptions.Image = IconsExtensions.Status(Icons.SourceDatabase);
		    lblSourceServer.ImageOptions.Image = lblSourceServer.ImageOptions.Image = IconsExtensions.Status(Icons.SourceInstance);
		    bsiDirection.ImageOptions.Image = IconsExtensions.Status(Icons.Connect);
        }

		/// <summary>
		/// Adds resources into ribbon bar
		/// </summary>
		private void SetResourcesTab()
		{
			// The resources tab is built on ribbonMain with this form as its owner.
			// GenerateResourcesTab(false) runs before the About and Activate events are hooked to
			// ShowAbout and DoActivate.
			m_resourcesTab = new ResourcesTab(ribbonMain, this, "https://knowledgebase.vendor.example/product-knowledgebase-table-contents/", "https://www.vendor.example/sql_tools_product.aspx");
			m_resourcesTab.GenerateResourcesTab(false);
			m_resourcesTab.AboutClicked += ShowAbout;
			m_resourcesTab.ActivateClicked += DoActivate;
		}
		#endregion
	}
}
