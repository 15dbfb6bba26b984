/*
 * Holds the WizardLoad form's event handlers and small helpers. Selecting a node in the
 * object-type tree loads that type's objects, pattern control and saved pattern string on demand,
 * caching them in lookups keyed by the node's SqlObjClass tag. Check changes in the tree mark the
 * project dirty. Other handlers attempt a connection and move focus, block closing while the
 * database-list reload thread is alive, and route Escape through dialog-key processing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Controls;
using SelsaRen.Script.UI.Controls.Script;
using SelsaRen.Script.UI.Drawing;
using SelsaRen.Script.UI.Controls.Script.FolderManagement;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Controls.Script;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using SelsaRen.Common.UI.Controls.Script.ScriptOptions;

namespace SelsaRen.Script.UI.Forms
{
    internal partial class WizardLoad : XtraForm
    {
        private void RestoreCheckedObject(List<CheckState> checkedNodes)
        {
            // The saved states are indexed by node Id, so the list needs an entry for every node
            // Id; with zero or one entry nothing is restored.
            if (checkedNodes.Count > 1)
                foreach (TreeListNode childRow in tvObjects1.TreeView.NodesIterator.All)                
                    childRow.CheckState = checkedNodes[childRow.Id];                
        }

        private void ShowHelp()
        {
           // Opens the help page with the system's default handler for the address.
           Process.Start("https://help.example/knowledgebase-table-contents/");
        }

        private void SwitchToPage(string pageKey)
        {
            AfterStepsTabChanged();
        }

        private void TreeAddObjectType(TreeListNode tn, SqlObjClass cls)
        {
            int iconID = GridViewHelper.GetTypeIcon(cls);
            // The class is stored in Tag so AfterSelect can read it back; the same icon serves as
            // image, selected image and state image, and the node is added under tn.
            tvObjects1.TreeView.AppendNode(
                new object[] { cls.ConvertSqlToDataType() }, tn.Id, iconID, iconID, iconID).Tag = cls;
        }

        private void treeViewMain_Enter(object sender, EventArgs e)
        {
            // One-shot flag: it is cleared before focus moves, so later Enter events do nothing
            // until it is set again.
            if (isReturnFocus)
            {
                isReturnFocus = false;
                axSelectDbs.SetFocusOnGrid();
            }
        }

        private void TvObjects1_AfterSelect(object sender, NodeEventArgs e)
        {
            // Nodes without a SqlObjClass tag hide the pattern layout item and make every cached
            // pattern control visible.
            if (e.Node.Tag == null)
            {
                layoutControlItem24.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                foreach (AxObjectsByPatterns axCurrentObject in gridFilters.Values)                
                    axCurrentObject.Visible = true;                
                return;
            }

            layoutControlItem24.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            try
            {
                // Marks the load as coming from node selection; finally resets it even if loading
                // throws.
                isSelectPatternNode = true;

                // The pattern control is created only the first time a type is selected.
                if (gridFilters[(SqlObjClass)e.Node.Tag] == null)
                    gridFilters[(SqlObjClass)e.Node.Tag] = CreatePatternControl();

                // Objects load when the type has no entry yet or its flag is true.
                if (objectsNeedLoaded[(SqlObjClass)e.Node.Tag] == null ||
                    ((bool)objectsNeedLoaded[(SqlObjClass)e.Node.Tag]))
                    LoadObjects((SqlObjClass)e.Node.Tag);

                // Any database version above VERSION_2000 counts as 2005 or later.
                axObjectsByPatterns1.IsSql2005 =scriptProject.Database.DBVersion > SelsaRen.Common.Db.SqlCommon.VERSION_2000;
                axObjectsByPatterns1.LoadGrid((ArrayList)objectsLoaded[(SqlObjClass)e.Node.Tag], (SqlObjClass)e.Node.Tag);
                axObjectsByPatterns1.ObjectType = (SqlObjClass)e.Node.Tag;

                // A saved pattern string is reapplied only when one exists for this type.
                if (patterns[(SqlObjClass)e.Node.Tag] != null)
                    axObjectsByPatterns1.LoadPatterns(patterns[(SqlObjClass)e.Node.Tag] as string);

                this.CheckInterface();

                axObjectsByPatterns1.RefreshChecks();
            }
            finally
            {
                isSelectPatternNode = false;
            }
        }

        private void TvObjects1_TreeviewCheckChanged(SqlObjClass obj, bool check)
        {
            // The bitwise set is recomputed before the checks are applied, and the project is
            // marked dirty; an edited project is also flagged for reload.
            this.SetBitwiseSet();
            ApplyCheckingObjects();

            scriptProject.IsDirty = true;
            if (IsEditedProject)
                needReloadAfterEdit = true;
        }

        private void WizardLoad_Activated(object sender, EventArgs e)
        {
            bool isFocused = false;

            // ConnectClick reports through isFocused whether the database grid should take focus.
            ConnectClick(out isFocused);
            if (isFocused)
                axSelectDbs.SetFocusOnGrid();
        }

        private void WizardLoad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the reload thread is still alive, so the user must close
            // again once it ends.
            if (databaseListReloadThread != null && databaseListReloadThread.IsAlive)
                e.Cancel = true;
        }

        private void WizardLoad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                ProcessDialogKey(Keys.Escape);
        }

        private void WizardLoad_Shown(object sender, EventArgs e)
        {
            CheckEstablishedConnection();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases designer-created components before the base form disposes itself.
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
