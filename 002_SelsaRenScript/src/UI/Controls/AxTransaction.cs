using System.Windows.Forms;
using SelsaRen.Script.UI.Dialogs;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Library;
using SelsaRen.Script.Properties;
using SelsaRen.Script.Loaders;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Class used to present 'Transaction' settings
    /// </summary>
    internal partial class AxTransaction : AxManageOptions
    {

        const string hlpTransaction = "Script_Wizard/General_both.htm";

        /// <summary>
        /// Constructor
        /// </summary>
        public AxTransaction()
            : base()
        {
            InitializeComponent();

            // Both checkboxes report edits through InterfaceChanged. The handlers are attached
            // after InitializeComponent so the designer setup does not trigger them.
            cbTransaction.CheckedChanged += InterfaceChanged;
            cbTreatAsExcluded.CheckedChanged += InterfaceChanged;
        }
            
        /// <summary>
        /// Get the header of the Main page
        /// </summary>
        public override string MainHeader
        {
            get
            {
                return Properties.strings.WizScrTransactionH1;
            }
        }

        /// <summary>
        /// Get the header of the Child page
        /// </summary>
        public override string ChildHeader
        {
            get
            {
                return Properties.strings.WizScrTransactionH2;
            }
        }

        /// <summary>
        /// Get the help file topic name for the current options panel
        /// </summary>
        public override string HelpTopicName
        {
            get { return hlpTransaction; }
        }
         
        /// <summary>
        /// Read params into controls
        /// </summary>
        protected override void LoadOptionsTemplate()
        {
            // srcipt task
            if (opts.SourceType == ScriptSourceType.ScriptsFolder)
            {
                // For a scripts folder the whole layout is hidden, covering both the transaction
                // and the exclusion checkboxes, yet both values are still loaded and saved.
                axOptionlayoutControl.Visible = axOptionlayoutControl.Enabled = false;
                axOptionlayoutControl.Top = 10;
            }

            cbTransaction.Checked = opts.IncludeError;

            // Transaction handling can be edited only for separate, VBScript and .NET executable
            // output. For any other output type the stored value is shown but locked, so saving
            // writes it back unchanged.
            if (opts.OutputType == OutputType.Separate || opts.OutputType == OutputType.VBScript || opts.OutputType == OutputType.NETExecutable)
            {
                cbTransaction.Enabled = true;
            }
            else
            {
                cbTransaction.Enabled = false;
            }

            cbTreatAsExcluded.Checked = opts.TreatObjsScr;
        }

        /// <summary>
        /// Save controls into params
        /// </summary>
        protected override void SaveOptionsTemplate()
        {
            // The transaction checkbox is stored in IncludeError, the same option it was loaded
            // from.
            opts.IncludeError = cbTransaction.Checked;
            opts.TreatObjsScr = cbTreatAsExcluded.Checked;
        }
    }
}
