/*
 * Wizard page that edits the script's version number with major, minor and build spin editors and
 * a check box for automatic build increments. LoadOptionsTemplate copies the shared opts values
 * into the editors, and SaveOptionsTemplate writes them back. Every editor change goes through
 * InterfaceChanged to the base page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// Summary description for AxVersion.
    /// </summary>
    internal partial class AxVersion : AxManageOptions
    {
        private const string HLP_OUTPUT_VERSION = @"Script_Wizard/Version.htm";

        public AxVersion()
        {
            // InitializeComponent must run first so the editors exist before handlers and tooltip
            // text are attached.
            InitializeComponent();
            SetIcons();
            nudMajor.ValueChanged += InterfaceChanged;
            nudMinor.ValueChanged += InterfaceChanged;
            nudBuild.ValueChanged += InterfaceChanged;
            cbAutoInc.CheckedChanged += InterfaceChanged;
            axInfoTipVersion.HeaderText = Tooltips.VersionNumber;
            axInfoTipVersion.Description = Tooltips.VersionNumberDesc;
        }

        private void SetIcons()
        {
            axInfoTipVersion.Icon = Icons.Information.Small();
        }

        #region AxManageOptions Members

        public override string ChildHeader
        {
            get { return strings.WizScrOutputVersionH2; }
        }

        public override string MainHeader
        {
            get { return strings.WizScrOutputVersionH1; }
        }

        public override string HelpTopicName
        {
            // Relative help page path handed to the base class for this wizard step.
            get { return HLP_OUTPUT_VERSION; }
        }

        protected override void InterfaceChanged(object sender, EventArgs e)
        {
            // Adds nothing of its own; the base page decides how a change is handled.
            base.InterfaceChanged(sender, e);
        }

        protected override void LoadOptionsTemplate()
        {
            cbAutoInc.Checked = opts.IncrementBuildVersion;
            // The spin editors bound the loaded values: build 1 to 9999, minor 0 to 99, major 0 to
            // 100000.
            nudBuild.Value = opts.BuildVersion;
            nudMajor.Value = opts.MajorVersion;
            nudMinor.Value = opts.MinorVersion;
        }

        protected override void SaveOptionsTemplate()
        {
            opts.IncrementBuildVersion = cbAutoInc.Checked;
            // The spin editors hold decimal values, and the cast drops any fraction toward zero,
            // so 12.7 becomes 12.
            opts.BuildVersion = (int) nudBuild.Value;
            opts.MajorVersion = (int) nudMajor.Value;
            opts.MinorVersion = (int) nudMinor.Value;
        }

        #endregion    
    }
}
