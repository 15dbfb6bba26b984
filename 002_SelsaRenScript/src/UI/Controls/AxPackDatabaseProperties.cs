/*
 * Edits the database settings used when scripting or packing: data and log directories, collation,
 * recovery model, compatibility mode and initial size, plus a Visual Studio version selector in
 * pack mode. LoadOptionsTemplate first fills the editors from the shared opts defaults. When the
 * chosen database has an entry in ScriptProject.Instance.Model.Dbs, those per-database values
 * override the defaults. SaveOptionsTemplate writes the editors back to both places. Choosing
 * another database in cmbDbs reloads the editors for it, and SetMode decides which groups show and
 * which headers and help topic are reported.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Script.CoreProject;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SelsaRen.Common.UI;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Common.Db;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using ChangingEventArgs = DevExpress.XtraEditors.Controls.ChangingEventArgs;
using SelsaRen.Common.Scripting;
 

namespace SelsaRen.Script.UI.Controls
{
    internal partial class AxPackDatabaseProperties : AxManageOptions
    {
        /// <summary>
        /// Builds the editor lists after InitializeComponent has created the controls. Selecting
        /// "2019" raises the designer-wired cmbVSVersion_SelectedIndexChanged, so
        /// OutputProjectFileFormat receives that version straight away. With exactly one checked
        /// database the name combo becomes a text box. With several, it lists each checked database
        /// and selects the first. With no model, it stays empty.
        /// </summary>
        public AxPackDatabaseProperties()
        {
            InitializeComponent();
            SetIcons();

            //Set default as VS 2019 
            cmbVSVersion.SelectedItem = "2019";
            foreach (string recoveryMode in m_recovery)
            {
                cmbRecovery.Properties.Items.Add(recoveryMode);
            }            
            // Index 0 is the placeholder that GetIdFromCollationText turns into an empty
            // collation, so the default selection below means the server's own collation.
            cmbCollation.Properties.Items.Add("{Server default}");
            foreach (String collation in Collations.Get())
            {
                cmbCollation.Properties.Items.Add(collation);
            }
            // Index 0 selects "Full", the first entry of m_recovery.
            cmbRecovery.SelectedIndex = 0;
            cmbCollation.SelectedIndex = 0;

            //Set database name to same as selected database
            //If more than 1 create combo box otherwise text box
            if (ScriptProject.Instance.Model != null)
            {
                if (ScriptProject.Instance.Model.CheckedDbs.Count == 1)
                {
                    // The combo box is swapped for a text box holding the current database name.
                    // The typed text reaches db.DefaultName through edit_EditValueChanged and
                    // SaveOptionsTemplate.
                    ConvertEditorType("TextEdit", cmbDbs);
                }
                else
                {
                    // Only the values of CheckedDbs are listed; LoadOptionsTemplate and
                    // SaveOptionsTemplate later use the selected string as a key into Model.Dbs.
                    foreach (string str in ScriptProject.Instance.Model.CheckedDbs.Values)
                    {
                        cmbDbs.Properties.Items.Add(str);
                    }
                    // This raises cmbDbs_SelectedIndexChanged, which reloads the form only when
                    // opts is already set.
                    cmbDbs.SelectedIndex = 0;
                }
            }
            
            // Index 1 is "MB" in the KB/MB/GB list; LoadOptionsTemplate falls back to the same
            // index when a stored size has no unit.
            cmbSize.SelectedIndex = 1;

            //Events
            cmbRecovery.SelectedIndexChanged += InterfaceChanged;
            cmbCollation.SelectedIndexChanged += InterfaceChanged;
            // Text changes are reported as well because a folder picked through Browse is set as
            // text and is not one of the list items.
            cmbLogDir.TextChanged += InterfaceChanged;
            cmbDBDir.TextChanged += InterfaceChanged;
            cmbDbs.SelectedIndexChanged += cmbDbs_SelectedIndexChanged;
            cmbSize.SelectedIndexChanged += InterfaceChanged;
                 

            //Set text for Tooltips
            axInfoTipDatabase.HeaderText = Tooltips.PackDatabase;
            axInfoTipDatabase.Description = Tooltips.PackDatabaseDesc;
            axInfoTipDatabaseDirectory.HeaderText = Tooltips.PackDatabaseDirectory;
            axInfoTipDatabaseDirectory.Description = Tooltips.PackDatabaseDirectoryDesc;
            axInfoTipLogDirectory.HeaderText = Tooltips.PackLogDirectory;
            axInfoTipLogDirectory.Description = Tooltips.PackLogDirectoryDesc;
            axInfoTipCollation.HeaderText = Tooltips.PackCollation;
            axInfoTipCollation.Description = Tooltips.PackCollationDesc;
            axInfoTipRecoveryMode.HeaderText = Tooltips.PackRecoveryMode;
            axInfoTipRecoveryMode.Description = Tooltips.PackRecoveryModeDesc;
            axInfoTipDatabaseSize.HeaderText = Tooltips.PackDatabaseSize;
            axInfoTipDatabaseSize.Description = Tooltips.PackDatabaseSizeDesc;
            axInfoTipCompatibility.HeaderText = Tooltips.CompatibilityMode;
            axInfoTipCompatibility.Description = Tooltips.CompatibilityModeDesc;
            axInfoTipVisualStudio.HeaderText = "Visual Studio";
            axInfoTipVisualStudio.Description = "Set the Visual Studio version";            
            // The Browse entry is handled by cmb_SelectedValueChanged, which compares against this
            // exact string, so both must stay identical.
            cmbDBDir.Properties.Items.AddRange(new object[] { "{Server default}", "<Browse...>" });
            cmbLogDir.Properties.Items.AddRange(new object[] { "{Server default}", "<Browse...>" });
        }

        /// <summary>
        /// Sets icons for pack database
        /// </summary>
        private void SetIcons()
        {
            // All eight tips share the same small info icon, replacing the images the designer
            // loaded from resources.
            axInfoTipCollation.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipCompatibility.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipDatabase.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipDatabaseDirectory.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipDatabaseSize.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipLogDirectory.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipRecoveryMode.Icon = Icons.TooltipInfoWhite.Small();
            axInfoTipVisualStudio.Icon = Icons.TooltipInfoWhite.Small();
        }

        /// <summary>
        /// Swap editor
        /// From combo box to text edit if unique database 
        /// </summary>
        /// <param name="editorTypeName">Text edit</param>
        /// <param name="sourceEditor">combo box</param>
        private void ConvertEditorType(string editorTypeName, DevExpress.XtraEditors.BaseEdit sourceEditor)
        {
            // Looks up the DevExpress editor registered under editorTypeName; when none is
            // registered, the source editor is left in place untouched.
            var editorClassInfo = EditorRegistrationInfo.Default.Editors[editorTypeName];
            if (editorClassInfo == null)
            {
                return;
            }

            // The new editor takes over the position, size, parent and repository properties of
            // the old one, so it appears exactly where the combo box was.
            DevExpress.XtraEditors.BaseEdit newEditor = editorClassInfo.CreateEditor();
            newEditor.Location = sourceEditor.Location;
            newEditor.Size = sourceEditor.Size;
            newEditor.Parent = sourceEditor.Parent;
            newEditor.Properties.Assign(sourceEditor.Properties);
            newEditor.EditValueChanged += edit_EditValueChanged;
            // Starts with the project's current database name. This line needs
            // ScriptProject.Instance.Model to be non-null, which the constructor checks before
            // calling.
            newEditor.Text = ScriptProject.Instance.Model.Database.DatabaseInfo.DatabaseName;
            // Disposing removes the combo box from its parent. Single-database code elsewhere
            // therefore reads the name from the project rather than from cmbDbs.
            sourceEditor.Dispose();
            sourceEditor = null;
        }

        /// <summary>
        /// Value change method
        /// </summary>
        /// <param name="sender">Edit</param>
        /// <param name="e">Value</param>
        private void edit_EditValueChanged(object sender, EventArgs e)
        {
            // Attached only to the text box built by ConvertEditorType, so sender is that
            // TextEdit; the text is kept for SaveOptionsTemplate.
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            m_defaultDatabaseName = edit.Text;
        }
         
        /// <summary>
        /// Database tab
        /// </summary>
        public override string MainHeader
        {
            get
            {
                // m_packMode stays false until SetMode is called, so a fresh control reports the
                // plain database headers and help topic.
                if (!m_packMode)
                {
                    return SelsaRen.Script.Properties.strings.WizScrDatabaseH1;
                }
                return SelsaRen.Script.Properties.strings.WizScrPackDbPropH1;
            }
        }
        /// <summary>
        /// Properties tab
        /// </summary>
        public override string ChildHeader
        {
            get
            {
                if (!m_packMode)
                {
                    return SelsaRen.Script.Properties.strings.WizScrDatabaseH2;
                }
                return SelsaRen.Script.Properties.strings.WizScrPackDbPropH2;
            }
        }

        /// <summary>
        /// Help page location
        /// </summary>
        public override string HelpTopicName
        {
            get
            {
                //Detect if from pack or database
                if (!m_packMode)
                {
                    return HLPDATABASE;
                }
                return HLPPACKDATABASE;
            }
        }

        /// <summary>
        /// Both groups are made visible first, so an earlier call cannot leave one hidden. Pack
        /// mode with Mode.Data hides the database property group, and non-pack mode hides the
        /// Visual Studio group. For example, SetMode(true, false, Mode.Data) shows only the version
        /// selector.
        /// </summary>
        internal void SetMode(bool isPack, bool isCreate, Mode mode)
        {
            m_packMode = isPack;
            tlpIndicateDb.Visible = true;
            tlpMainDbProp.Visible = true;
            if (isPack)
            {
                if (mode == Mode.Data)
                {
                    tlpMainDbProp.Visible = false;
                }

            }
            else
            {
                tlpIndicateDb.Visible = false;
            }
        }

        /// <summary>
        /// Returns the first problem found as a message, or an empty string when both directories
        /// pass. Emptiness is checked before path characters, so an empty data directory is
        /// reported even when the log path is also bad. The "{Server default}" placeholder,
        /// compared after trimming and ignoring case, skips the invalid-character test.
        /// </summary>
        internal string CheckCorrect()
        {
            // checks if required fields are not blank
            if (string.IsNullOrEmpty(cmbDBDir.Text))
            {
                return "Database directory cannot be empty.";
            }

            if (string.IsNullOrEmpty(cmbLogDir.Text))
            {
                return "Log directory cannot be empty.";
            }

            // checks if folder paths contain invalid characters
            if (string.Compare(cmbDBDir.Text.Trim(), "{Server default}", true, CultureInfo.CurrentCulture) != 0
                && cmbDBDir.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return "Database directory contains invalid path char.";
            }
            if (string.Compare(cmbLogDir.Text.Trim(), "{Server default}", true, CultureInfo.CurrentCulture) != 0
                && cmbLogDir.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return "Log directory contains invalid path char.";
            }

            return string.Empty;
        }
        /// <summary>
        /// Sets default properties
        /// </summary>
        protected override void LoadOptionsTemplate()
        {
            try
            {
                //Major
                 loadingState = true;
                // The shared opts values are applied first. They remain when no entry exists for
                // the chosen database and are overwritten when one does. Compatibility is read
                // from ApplicationOptions.Instance.DbCompLevel, not from opts, and has no
                // per-database override.
                cmbDBDir.Text = opts.PackDatabaseLocation;
                cmbLogDir.Text = opts.PackLogLocation;
                cmbCollation.SelectedItem = GetTextFromCollationId(opts.PackCollate);
                cmbRecovery.SelectedItem = GetTextFromRecoveryModeId(opts.PackRecoveryMode);
                //Not really the compatibility level, but what the user wish to be compatible with
                cmbCompatibilityMode.SelectedItem = LoadCompatibilityLevel();

                // With one checked database the name comes from the project, because cmbDbs was
                // replaced by a text box in that case; with several it is the selected list entry.
                string dbName = string.Empty;

                if (ScriptProject.Instance.Model.CheckedDbs.Count == 1)
                {
                    dbName = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
                }
                else
                {
                    dbName = cmbDbs.SelectedItem.ToString();
                }

                if (ScriptProject.Instance.Model != null)
                {
                    DBInfo db = null;

                    // A failed lookup is swallowed, so db stays null and the opts defaults are
                    // kept.
                    try
                    {
                        db = ScriptProject.Instance.Model.Dbs[dbName];
                    }
                    catch
                    { }

                    if (db != null)
                    {
                        cmbDBDir.Text = db.Db;
                        cmbLogDir.Text = db.Log;
                        cmbCollation.SelectedItem = GetTextFromCollationId(db.Collate);
                        cmbRecovery.SelectedItem = GetTextFromRecoveryModeId(db.Recovery);

                        //Set Database size values
                        //When you select another database it sets the existing database values
                        string[] strSizeArr = db.DbSize.Split(' ');
                        // DbSize holds a number and an optional unit separated by a space, as
                        // written by SaveOptionsTemplate. For example, "250 GB" gives 250 and
                        // selects "GB", while "250" alone gives 250 with "MB". A unit matching no
                        // list item leaves the current unit selected.
                        if (strSizeArr.Length == 1)
                        {
                            txtDBSize.Text = strSizeArr[0];
                            cmbSize.SelectedIndex = 1;
                        }
                        else
                        {
                            txtDBSize.Text = strSizeArr[0];
                            foreach (object var in cmbSize.Properties.Items)
                            {
                                if (StrUtilsEx.AreEqual(var.ToString(), strSizeArr[1]))
                                {
                                    cmbSize.SelectedItem = var;
                                    break;
                                }
                            }
                        }
                        // Returning here still runs the finally block, so loadingState is cleared
                        // on this path too.
                        return;
                    }
                }
                 
                //Set Database size values
                string[] dbSizeArr = opts.PackDatabaseSize.Split(' ');
                // Same number-and-unit parsing as above, applied to the opts default size when no
                // per-database entry was found.
                if (dbSizeArr.Length == 1)
                {
                    txtDBSize.Text = dbSizeArr[0];
                    cmbSize.SelectedIndex = 1;
                }
                else
                {
                    txtDBSize.Text = dbSizeArr[0];
                    foreach (object var in cmbSize.Properties.Items)
                    {
                        if (StrUtilsEx.AreEqual(var.ToString(), dbSizeArr[1]))
                        {
                            cmbSize.SelectedItem = var;
                            break;
                        }
                    }
                }

            }
            finally
            {
                //Re-activate events
                loadingState = false;
            }
        }
        /// <summary>
        /// Save preferences
        /// </summary>
        protected override void SaveOptionsTemplate()
        {
            // The size is stored as number, space, unit, the shape LoadOptionsTemplate splits on a
            // space. For example, 250 with "GB" becomes "250 GB".
            opts.PackDatabaseSize = $"{txtDBSize.EditValue} {cmbSize.Text}";
            opts.PackDatabaseLocation = cmbDBDir.Text.Trim();
            opts.PackLogLocation = cmbLogDir.Text.Trim();
            opts.PackCollate = GetIdFromCollationText(cmbCollation.Text.Trim());
            opts.PackRecoveryMode = GetIdFromRecoveryModeText(cmbRecovery.Text.Trim());
            // Compatibility is written only to opts, never to the per-database entry.
            opts.DatabaseCompatibilityMode = SetCompatibilityMode();
            // The Visual Studio choice is pushed again on save, in addition to the push made
            // whenever the combo selection changes.
            OutputProjectFileFormat.SetVSVersion(cmbVSVersion.Text);

            string dbName = string.Empty;

            // Same name choice as in LoadOptionsTemplate, except that the multi-database case
            // reads the combo text.
            if (ScriptProject.Instance.Model.CheckedDbs.Count == 1)
            {
                dbName = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
            }
            else
            {
                dbName = cmbDbs.Text;
            }

            //Check if exist keyvalue pair
            if (ScriptProject.Instance.Model != null)
            {
                DBInfo db = null;
                // TryGetValue leaves db null for an unknown name; in that case only the shared
                // opts were updated.
                ScriptProject.Instance.Model.Dbs.TryGetValue(dbName, out db);
                if (db != null)
                {
                    // Only the single-database text box feeds m_defaultDatabaseName, so
                    // DefaultName is written only in that case.
                    if (ScriptProject.Instance.Model.CheckedDbs.Count == 1)
                    {
                        //Change default name to what the user have set in the textbox
                        db.DefaultName = m_defaultDatabaseName;
                    }
                    db.Collate = GetIdFromCollationText(cmbCollation.Text.Trim());
                    db.Recovery = GetIdFromRecoveryModeText(cmbRecovery.Text.Trim());
                    db.DbSize = $"{txtDBSize.EditValue} {cmbSize.Text}";
                    db.Db = cmbDBDir.Text.Trim();
                    db.Log = cmbLogDir.Text.Trim();
                }
            }
        }
        /// <summary>
        /// Check values
        /// </summary>
        /// <param name="sender">axManageOption</param>
        /// <param name="e">value</param>
        protected override void InterfaceChanged(object sender, EventArgs e)
        {
            //Not used
        }
        /// <summary>
        /// Collects compatibility mode from combo box
        /// </summary>
        /// <returns>Compatibility mode level as number</returns>
        private ScriptCompatibilityLevel SetCompatibilityMode()
        {

            // Maps the chosen display text to a level. "SQL 2008" stores SQLServer2008R2, which
            // LoadCompatibilityLevel maps back to "SQL 2008", so the round trip is stable.
            switch (cmbCompatibilityMode.SelectedItem.ToString())
            {
                case "SQL 2019":
                    return ScriptCompatibilityLevel.SQLServer2019;

                case "SQL 2017":
                    return ScriptCompatibilityLevel.SQLServer2017;

                case "SQL 2016":
                    return ScriptCompatibilityLevel.SQLServer2016;

                case "SQL 2014":
                    return ScriptCompatibilityLevel.SQLServer2014;

                case "SQL 2012":
                    return ScriptCompatibilityLevel.SQLServer2012;

                case "SQL 2008":
                    return ScriptCompatibilityLevel.SQLServer2008R2;

                case "SQL 2005":
                    return ScriptCompatibilityLevel.SQLServer2005;

                default:
                    // For any other text, a model with more than one database uses the lowest
                    // CmptLevel among all of them; otherwise the result is SQLServer2019. For
                    // example, levels 110 and 130 give a minimum of 110 and SQLServer2012. A
                    // minimum not listed below also yields SQLServer2019.
                    if (ScriptProject.Instance.Model.Dbs.Count > 1)
                    {
                        List<DBInfo> match = new List<DBInfo>();

                        foreach (var kv in ScriptProject.Instance.Model.Dbs)
                        {
                            match.Add(kv.Value);
                        }

                        int min = match.Min(d => d.CmptLevel);

                        switch (min)
                        {
                            case 90:
                                return ScriptCompatibilityLevel.SQLServer2005;

                            case 105:
                                return ScriptCompatibilityLevel.SQLServer2008R2;

                            case 110:
                                return ScriptCompatibilityLevel.SQLServer2012;

                            case 120:
                                return ScriptCompatibilityLevel.SQLServer2014;

                            case 130:
                                return ScriptCompatibilityLevel.SQLServer2016;

                            case 140:
                                return ScriptCompatibilityLevel.SQLServer2017;

                            default:
                                return ScriptCompatibilityLevel.SQLServer2019;
                        }

                    }
                    return ScriptCompatibilityLevel.SQLServer2019;
            }

            
        }
        /// <summary>
        /// Compatibility mode
        /// </summary>
        /// <returns>SQL server version</returns>
        private string LoadCompatibilityLevel()
        {
            // SQLServer2008 and SQLServer2008R2 both show as "SQL 2008". Any level not listed,
            // including SQLServer2019, shows as "SQL 2019".
            switch (ApplicationOptions.Instance.DbCompLevel)
            {
                case ScriptCompatibilityLevel.SQLServer2005:
                    return "SQL 2005";

                case ScriptCompatibilityLevel.SQLServer2008:
                case ScriptCompatibilityLevel.SQLServer2008R2:
                    return "SQL 2008";

                case ScriptCompatibilityLevel.SQLServer2012:
                    return "SQL 2012";

                case ScriptCompatibilityLevel.SQLServer2014:
                    return "SQL 2014";

                case ScriptCompatibilityLevel.SQLServer2016:
                    return "SQL 2016";

                case ScriptCompatibilityLevel.SQLServer2017:
                    return "SQL 2017";

                default:
                    return "SQL 2019";
            }
            
        }

        /// <summary>
        /// Get recovery mode from name
        /// </summary>
        /// <param name="input">Name of recovery mode</param>
        /// <returns>name of recovery mode</returns>
        private static string GetIdFromRecoveryModeText(string input)
        {
            // Null is treated as empty. Matching uses the lowercased, trimmed text, so
            // "Bulk-logged" from m_recovery becomes "BULK_LOGGED". Unmatched or empty text falls
            // back to "FULL".
            if (input == null)
                input = string.Empty;
            //Need to use invariant culture to avoid problems with some languages
            input = input.ToLower(CultureInfo.InvariantCulture).Trim();
            switch (input)
            {
                case "bulk-logged":
                    return "BULK_LOGGED";

                case "full":
                    return "FULL";

                case "simple":
                    return "SIMPLE";

                case "none":
                    return "NONE";

                default:
                    return "FULL";
            }
        }

        /// <summary>
        /// GetTextFromRecoveryModeId method
        /// </summary>
        /// <param name="input">String input</param>
        /// <returns>String</returns>
        private static string GetTextFromRecoveryModeId(string input)
        {
            // Inverse of GetIdFromRecoveryModeText, matching case-insensitively through
            // upper-casing. An unknown id yields an empty string, which is not one of the recovery
            // list items.
            input = input.ToUpper(CultureInfo.InvariantCulture).Trim();
            switch (input)
            {
                case "BULK_LOGGED":
                    return "Bulk-logged";

                case "FULL":
                    return "Full";

                case "SIMPLE":
                    return "Simple";

                case "NONE":
                    return "None";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// GetIdFromCollationText method
        /// </summary>
        /// <param name="input">String input</param>
        /// <returns>String</returns>
        private static string GetIdFromCollationText(string input)
        {
            // The placeholder means no explicit collation and is stored as an empty string; any
            // other text is stored unchanged.
            if (input == "{Server default}")
            {
                return string.Empty;
            }
            return input;
        }

        /// <summary>
        /// GetTextFromCollationId method
        /// </summary>
        /// <param name="input">String input</param>
        /// <returns>String</returns>
        private static string GetTextFromCollationId(string input)
        {
            // string.Compare treats null as different from empty, so a null id comes back as null;
            // only an empty id becomes the placeholder.
            if (string.Compare(input, string.Empty) != 0)
            {
                return input;
            }
            return "{Server default}";
        }
        /// <summary>
        /// Database
        /// </summary>
        /// <param name="sender">ComboBox</param>
        /// <param name="e">index</param>
        private void cmbDbs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading needs opts; without it nothing happens. When set, every editor is refilled
            // from opts and from the newly selected database's entry, discarding unsaved edits
            // made for the previous database.
            if (opts != null)
            {
                LoadOptionsTemplate();
            }
        }
        /// <summary>
        /// VS Version
        /// </summary>
        /// <param name="sender">ComboBox</param>
        /// <param name="e">Event data</param>
        private void cmbVSVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards each version pick to OutputProjectFileFormat at once, so the choice takes
            // effect without waiting for SaveOptionsTemplate.
            DevExpress.XtraEditors.ComboBoxEdit edit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (edit != null)
            {
                OutputProjectFileFormat.SetVSVersion(edit.Text);
            }
        }
        /// <summary>
        /// Value changing
        /// </summary>
        /// <param name="sender">Edit</param>
        /// <param name="e">Value</param>
        private void cmb_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // EditValueChanging fires before the value changes, so tempPath keeps the directory
            // shown before the user picked an entry. cmb_SelectedValueChanged restores it when
            // Browse is cancelled.
            tempPath = e.OldValue as string;
        }
        /// <summary>
        /// Value selection
        /// </summary>
        /// <param name="sender">Edit</param>
        /// <param name="e">Value</param>
        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit edit = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            if (edit.SelectedItem == null)
            {
                return;
            }

            // Choosing Browse opens a folder dialog. A chosen folder replaces the text, while an
            // empty result puts tempPath back. For example, with "{Server default}" shown, picking
            // Browse and cancelling restores "{Server default}" instead of leaving "<Browse...>".
            if (edit.SelectedItem.Equals("<Browse...>"))
            {
                string folderPath = DialogHelp.ShowFolderDialog();
                if (!string.IsNullOrEmpty(folderPath))
                {
                    edit.Text = folderPath;
                }
                else
                {
                    edit.Text = tempPath;
                }
            }
        }

        #region Definitions
        /// <summary>
        /// Display names in list order. Index 0, "Full", is the default, and in lowercase they
        /// match the cases in GetIdFromRecoveryModeText.
        /// </summary>
        private readonly string[] m_recovery = new string[] { "Full", "Bulk-logged", "Simple", "None" };
        /// <summary>
        /// Shared by both directory combos; it holds only the value captured by the most recent
        /// EditValueChanging.
        /// </summary>
        private string tempPath = string.Empty;
        /// <summary>
        /// Written only by the single-database text box and copied into DefaultName by
        /// SaveOptionsTemplate.
        /// </summary>
        private string m_defaultDatabaseName = string.Empty;
        private const string HLPDATABASE = "Script_Wizard/Script_Database.htm";
        private const string HLPPACKDATABASE = "Script_Wizard/package_Database_Properties.htm";
        /// <summary>
        /// Set by SetMode; chooses between the pack and plain headers and help topics.
        /// </summary>
        private bool m_packMode;
        #endregion
       
    }
}
