/*
 * Edits the output-file settings of a script wizard page: file encoding, one file for all objects
 * or one per object, the single-file name template, a per-database split flag and per-type file
 * name mappings. LoadOptionsTemplate copies values from opts and ApplicationOptions into the
 * controls and then refreshes the page with loadingState set, and SaveOptionsTemplate writes the
 * control values back. Each refresh feeds TagsHelper with server, database, version and mode
 * values so the preview shows the name the template produces. It also switches the visible tab and
 * the General tab controls of OutputTSQLGeneral to match the granularity choice. The constructor
 * stores itself in a static field that Instance returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using SelsaRen.Common.Db;
using SelsaRen.Common.SC;
using SelsaRen.Common.Scripting;

using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Forms;

using strings = SelsaRen.Script.Properties.strings;


namespace SelsaRen.Script.UI.Controls.Script
{
    partial class AxGranularity : AxManageOptions
    {
        #region consts

        /// <summary>
        /// Help topic path returned by HelpTopicName.
        /// </summary>
        private const string HLP_FILE = "Script_Wizard/wiz_File.htm";

        #region encoding

        /// <summary>
        /// Display texts for cmbEncoding; load and save translate them to and from Encoding
        /// instances by comparing these exact strings, so both sides must use the same constants.
        /// </summary>
        private const string UNICODE = "Unicode";
        private const string ASCII = "ASCII";
        private const string UTF7 = "UTF7";
        private const string UTF8 = "UTF8";

        #endregion

        #endregion

        /// <summary>
        /// Set by CheckCorrect: true when per-object granularity is saved, which stops
        /// SetFocusOnIncorrectSettings from focusing the single-file template.
        /// </summary>
        private bool m_granularityIncorrectSettings;
        /// <summary>
        /// Not changed in this class; InstanceOnTagClick appends tags only while it is true.
        /// </summary>
        private bool m_isSingleMenu = true;

        public AxGranularity()
        {
            InitializeComponent();
            
            // Both tab headers are hidden, so the page shown is chosen only in code through
            // SelectedPage, driven by the granularity combo.
            tabOutputFile.Pages[0].PageVisible = false;
            tabOutputFile.Pages[1].PageVisible = false;

            ActivateOptionPage();

            #region Instance

            // The last constructed page is the one Instance returns.
            s_instance = this;

            #endregion
        }

        #region Properties

        #region Instance

        public static AxGranularity Instance
        {
            // With no stored page, the constructor of the new page stores it, so later calls
            // return that same object.
            get { return s_instance ?? new AxGranularity(); }
        }

        #endregion

        #region ChildHeader

        public override string ChildHeader
        {
            get { return strings.WizScrFileH2; }
        }

        #endregion

        #region MainHeader

        public override string MainHeader
        {
            get { return strings.WizScrFileH1; }
        }

        #endregion

        #region HelpTopicName

        public override string HelpTopicName
        {
            get { return HLP_FILE; }
        }

        #endregion

        #endregion

        #region interface methods

        /// <summary>
        /// Runs the full InterfaceChanged path with null arguments to refresh the preview and tabs
        /// on demand.
        /// </summary>
        public void CheckInterface()
        {
            InterfaceChanged(null, null);
        }

        public override void ActivateOptionPage()
        {
            #region Tags

            // Done before the base activation, so TagsHelper event state is reset on every
            // activation, including the one in the constructor.
            TagsHelper.Instance.ResetEvents();
            
            #endregion
            
            base.ActivateOptionPage();
        }

        public override void DeactivateOptionPage()
        {
            base.DeactivateOptionPage();
        }

        /// <summary>
        /// Returns a message for the first problem found, or an empty string when none is found. It
        /// reads the saved opts.Granularity, not the combo, so it reflects the last save.
        /// Per-object output is not checked, while a single-file template that trims to nothing
        /// yields strings.GranularityEmptyTemplate.
        /// </summary>
        public string CheckCorrect()
        {
            if (opts.Granularity)
            {
                m_granularityIncorrectSettings = true;
            }
            else
            {
                m_granularityIncorrectSettings = false;
                if (!txtFTSingle.Text.Trim().HasLength())
                    return strings.GranularityEmptyTemplate;
            }
            return string.Empty;
        }

        /// <summary>
        /// Intended for use after CheckCorrect returns a message; it moves focus only in
        /// single-file mode.
        /// </summary>
        public void SetFocusOnIncorrectSettings()
        {
            if (!m_granularityIncorrectSettings) txtFTSingle.Focus();
        }

        /// <summary>
        /// The designer wires this to the encoding combo and to template text changes; the base
        /// handler runs before the page refresh.
        /// </summary>
        protected override void InterfaceChanged(object sender, EventArgs e)
        {
            base.InterfaceChanged(sender, e);
            OnInterfaceChanged();
        }

        public void OnInterfaceChanged()
        {
            // opts is not available until options are loaded, and there is nothing to preview
            // then.
            if (opts == null)
                return;

            TagsHelper.Instance.Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
            TagsHelper.Instance.Mode = opts.Mode;
            // Fixed sample owner, type and name so the preview shows a representative file name.
            TagsHelper.Instance.ObjOwner = "Owner";
            TagsHelper.Instance.ObjType = SqlObjClass.Tables;
            TagsHelper.Instance.ObjName = "SampleTable";
            TagsHelper.Instance.Major = opts.MajorVersion;
            TagsHelper.Instance.Minor = opts.MinorVersion;
            TagsHelper.Instance.Build = opts.BuildVersion;
            TagsHelper.Instance.Database = ScriptProject.Instance.Database.DatabaseInfo.DatabaseName;
            TagsHelper.Instance.Template = txtFTSingle.Text;
            // This overwrites the Database value set two lines earlier, so the preview uses the
            // names from GetDbsName("_").
            TagsHelper.Instance.Database = ScriptProject.Instance.GetDbsName("_");
            SetPreviewSingleFileName();

            // Index 0 is the single-file item and index 1 is the individual-file item, in the
            // designer's item order.
            if (cmbGranularity.SelectedIndex == 0)
            {
                tabOutputFile.SelectedPage = tabSingle;
                SetGeneralTabOptions(true);
            }
            else
            {
                tabOutputFile.SelectedPage = tabIndividual;
                SetGeneralTabOptions(false);
                // SetGeneralTabOptions(false) unchecks and disables rbDisplay, so rb2Write is
                // checked instead.
                OutputTSQLGeneral.rb2Write.Checked = true;
            }
        }

        /// <summary>
        /// Sets/unsets General tab on Multi menu options when Granularity option used
        /// </summary>
        private void SetGeneralTabOptions(bool state)
        {
            // A true state (single file) enables the save controls, checks rbDisplay and hides the
            // info tip, and false reverses all of this. rbDisplay is re-checked on every
            // single-mode refresh.
            OutputTSQLGeneral.infoTip.Visible = !state;
            OutputTSQLGeneral.lblSave.Enabled = state;
            OutputTSQLGeneral.ebEditor.Enabled = state;
            OutputTSQLGeneral.btnEditor.Enabled = state;
            OutputTSQLGeneral.rbDisplay.Enabled = state;
            OutputTSQLGeneral.rbDisplay.Checked = state;
        }

        /// <summary>
        /// The preview is the TagsHelper single-file name plus "sql" when OutputType is TSQL and
        /// "vbs" otherwise; for example a name "Srv_Db" gives "Srv_Db.sql" for TSQL.
        /// </summary>
        public void SetPreviewSingleFileName(string n = "")
        {
            txtPreviewSingle.Text =
                $"{TagsHelper.Instance.GetFilenameSingle()}.{(((opts.OutputType == Enums.OutputType.TSQL) ? "sql" : "vbs"))}";
        }

        #endregion

        #region inherited

        protected override void LoadOptionsTemplate()
        {
            #region encoding

            // The items are rebuilt on every load so that repeated loads do not duplicate entries.
            cmbEncoding.Properties.Items.Clear();
            cmbEncoding.Properties.Items.Add(UNICODE);
            cmbEncoding.Properties.Items.Add(ASCII);
            cmbEncoding.Properties.Items.Add(UTF7);
            cmbEncoding.Properties.Items.Add(UTF8);

            // == on Encoding compares references, so only the static Encoding instances match; any
            // other value is shown as Unicode.
            if (opts.FilesEncoding == Encoding.ASCII)
                cmbEncoding.SelectedItem = ASCII;
            else
                if (opts.FilesEncoding == Encoding.UTF7)
                cmbEncoding.SelectedItem = UTF7;
            else
                    if (opts.FilesEncoding == Encoding.UTF8)
                cmbEncoding.SelectedItem = UTF8;
            else
                    cmbEncoding.SelectedItem = UNICODE;

            #endregion
            
            #region Single

            txtFTSingle.Text = ApplicationOptions.Instance.FilenameTemplateSingle;
            cbCreateSeparateFileForEachDatabase.Checked = opts.CreateSeparateFileForEachDatabase;
            
            #endregion

            // A true opts.Granularity maps to index 1, the per-object item.
            if (opts.Granularity)
                cmbGranularity.SelectedIndex = 1;
            else
                cmbGranularity.SelectedIndex = 0;            

            try
            {
                // The flag is held only during this refresh, and the finally block clears it even
                // if the refresh throws.
                loadingState = true;
                InterfaceChanged(this, null);
            }
            finally
            {
                loadingState = false;
            }
        }

        protected override void SaveOptionsTemplate()
        {
            #region encoding

            // A selection matching none of the constants, including null, saves Unicode, which
            // matches the fallback used on load.
            if ((string)cmbEncoding.SelectedItem == ASCII)
                opts.FilesEncoding = Encoding.ASCII;
            else
                if ((string)cmbEncoding.SelectedItem == UTF7)
                opts.FilesEncoding = Encoding.UTF7;
            else
                    if ((string)cmbEncoding.SelectedItem == UTF8)
                opts.FilesEncoding = Encoding.UTF8;
            else
                    opts.FilesEncoding = Encoding.Unicode;

            #endregion

            opts.CreateSeparateFileForEachDatabase = cbCreateSeparateFileForEachDatabase.Checked;

            // The template is stored in application-wide options, not in opts.
            ApplicationOptions.Instance.FilenameTemplateSingle = txtFTSingle.Text;
            opts.Granularity = (cmbGranularity.SelectedIndex == 1);
        }

        #endregion

        private void InstanceOnTagClick(string tag)
        {
            // The tag is appended at the end of the template, not at the caret.
            if (m_isSingleMenu && txtFTSingle != null && txtFTSingle.Text != null && !txtFTSingle.IsDisposed)
            {
                txtFTSingle.Text += tag;
            }
        }

        private void btnMapping_Click(object sender, EventArgs e)
        {
            // The types supported by the connected server's version are passed to the form as a
            // string with the current map and output directory, and the map is replaced only when
            // the dialog returns OK.
            DbTypeToFileNameMap supportedTypesMap = new DbTypeToFileNameMap(TypeExtension.GetSupprortedTypes(ScriptProject.Instance.Database.ServerVersion));
            using (var frm = new FolderMappingForm(opts.MapDbTypeToFileName, 
                       opts.OutputDirectory, supportedTypesMap.ToString()))
            {
                var parent = this.FindForm();
                frm.ShowIcon = false;
                if (DialogResult.OK == frm.ShowDialog(parent))
                {
                    opts.MapDbTypeToFileName = frm.Map;
                }
            }
        }

        private void cmbGranularity_SelectedIndexChanged(object sender, EventArgs e)
        {
            InterfaceChanged(this, null);
        }

        private void edtFtMulti_MouseUp(object sender, MouseEventArgs e)
        {
            // Gives the edit focus on mouse up.
            if (sender is TextEdit)
                ((TextEdit)sender).Focus();
        }

        /// <summary>
        /// A click inside a {...} tag selects the whole tag, braces included. For "a{Date}b" with
        /// the caret at 3, the braces are at 1 (open) and 6 (closed). The open brace at 1 lies
        /// before the caret, so startTag is 1, and the closing brace at 6 is at or after the caret,
        /// so endTag is 6. The selection then starts at 1 with length 6, which is "{Date}".
        /// </summary>
        private void txtFTSingle_Click(object sender, EventArgs e)
        {
            int currentPosition = txtFTSingle.SelectionStart;

            int startTag = -1;
            int endTag = -1;

            char[] charStream = txtFTSingle.Text.ToCharArray();

            var browserDictionary = new Dictionary<int, string>();

            for (int pos = 0; pos < txtFTSingle.Text.Length; pos++)
            {
                if (charStream[pos].Equals('{'))
                {
                    browserDictionary.Add(pos, "open");
                }
                else if (charStream[pos].Equals('}'))
                {
                    browserDictionary.Add(pos, "closed");
                }
            }

            bool openTag = false;

            foreach (var kvp in browserDictionary)
            {
                // After a pending open brace, the next brace must be a closing one at or after the
                // caret. Otherwise the pending start is dropped, and that brace is not itself
                // tried as a new opening.
                if (openTag)
                {
                    if (currentPosition <= kvp.Key && kvp.Value.Equals("closed"))
                    {
                        endTag = kvp.Key;
                        break;
                    }
                    openTag = false;
                    startTag = -1;
                }
                else if (currentPosition > kvp.Key && kvp.Value.Equals("open"))
                {
                    openTag = true;
                    startTag = kvp.Key;
                }
            }

            // Outside a matched tag, the selection is left as the click made it.
            if (startTag != -1 && endTag != -1)
            {
                txtFTSingle.SelectionStart = startTag;
                txtFTSingle.SelectionLength = endTag + 1 - startTag;
            }
        }

        private void txtFTSingle_DoubleClick(object sender, EventArgs e)
        {
            // A double-click selects the whole template.
            txtFTSingle.SelectAll();
        }
    }
}
