/*
 * A wizard options page that shows script format choices (comments, PRINT statements, script and
 * object headers and footers) as six check boxes and copies them to and from the shared opts
 * object inherited from AxManageOptions. LoadOptionsTemplate fills the boxes from opts and
 * SaveOptionsTemplate writes them back using the same mapping. Every box reports edits through the
 * base InterfaceChanged handler.
 */
using SelsaRen.Script.Library;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI.Dialogs;
using SelsaRen.Script.Loaders;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Class used to present 'Format' settings
    /// </summary>
    internal partial class AxScriptComments : AxManageOptions
    {

        const string hlpFormat = "Script_Wizard/wiz_ScriptFormat.htm";

        /// <summary>
        /// Constructor
        /// </summary>
        public AxScriptComments(): base ()
        {
            // The check boxes are created here, so handlers can only be attached afterward; this
            // also keeps the designer's initial values from raising InterfaceChanged.
            InitializeComponent();

            // A new check box needs its own subscription here plus matching lines in both load and
            // save.
            cbPrint.CheckedChanged += InterfaceChanged;
            cbComments.CheckedChanged += InterfaceChanged;
            cbScriptHeader.CheckedChanged += InterfaceChanged;
            cbScriptFooter.CheckedChanged += InterfaceChanged;
            cbObjectHeader.CheckedChanged += InterfaceChanged;
            cbObjectFooter.CheckedChanged += InterfaceChanged;
        }
            
        /// <summary>
        /// Get the header of the Child page
        /// </summary>
        public override string ChildHeader
        {
            get
            {
                return Properties.strings.WizScrFormatH2;
            }
        }

        /// <summary>
        /// Get the header of the Main page
        /// </summary>
        public override string MainHeader
        {
            get
            {
                return Properties.strings.WizScrFormatH1;
            }
        }

        /// <summary>
        /// Get the help file topic name for the current options panel
        /// </summary>
        public override string HelpTopicName
        {
            get { return hlpFormat; }
        }
      
        /// <summary>
        /// Read params into controls
        /// </summary>
        protected override void LoadOptionsTemplate()
        {
            //selected objects
            if (opts.SourceType == ScriptSourceType.IndividualScripts || opts.SourceType == ScriptSourceType.ScriptsFolder)
            {
                // For individual scripts or a scripts folder, the object header and footer boxes
                // and the first group's label are hidden and disabled. The hidden boxes are still
                // loaded and saved below, so their opts values are written back as loaded.
                lblOptionalScriptElements.Visible = lblOptionalScriptElements.Enabled = false;
                cbObjectFooter.Visible = cbObjectFooter.Enabled = false;
                cbObjectHeader.Visible = cbObjectHeader.Enabled = false;
            }

            // These values replace the designer defaults, which start script header, comments and
            // PRINT as checked.
            cbScriptHeader.Checked = opts.IsScriptHeader;
            cbScriptFooter.Checked = opts.IsScriptFooter;
            cbComments.Checked = opts.IsComments;
            cbPrint.Checked = opts.IsCommentsPrint;
            cbObjectHeader.Checked = opts.IsObjHeader;
            cbObjectFooter.Checked = opts.IsObjFooter;
        }

        /// <summary>
        /// Save controls into params
        /// </summary>
        protected override void SaveOptionsTemplate()
        {
            // Each box goes back to the same opts property it was loaded from.
            opts.IsScriptHeader = cbScriptHeader.Checked;
            opts.IsScriptFooter = cbScriptFooter.Checked;
            opts.IsComments = cbComments.Checked;
            opts.IsCommentsPrint = cbPrint.Checked;
            opts.IsObjHeader = cbObjectHeader.Checked;
            opts.IsObjFooter = cbObjectFooter.Checked;
        }
    }
}
