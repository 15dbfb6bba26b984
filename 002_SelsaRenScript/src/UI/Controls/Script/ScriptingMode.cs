using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Helpers;
using SelsaRen.Common.UI.Views;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;
using DevExpress.XtraEditors;
using SelsaRen.Common.Shared;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// Scripting mode control.
    /// This class represents control for choosing scripting mode (for Structure, Data or Both)
    /// </summary>
    public partial class ScriptingMode : XtraUserControl
    {
        /// <summary>
        /// Reference to the options.
        /// </summary>
        private ProjectOptions opts;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Constructor.
        /// Initialize scripting options control with default value for scripting mode which is structure.
        /// </summary>
        public ScriptingMode()
        {
            InitializeComponent();

            //Set icons.
            SetIcons();
            // Structure is the default until LoadOptions applies the saved mode.
            btnStructure.Checked = true;
        }

        /// <summary>
        /// Gets currently selected mode.
        /// </summary>
        internal Mode Mode
        {
            get
            {
                // All three buttons share GroupIndex 0, so checking one clears the others; if none
                // is checked, Both is reported.
                if (btnStructure.Checked)
                    return Mode.Structure;
                else if (btnData.Checked)
                    return Mode.Data;
                else
                    return Mode.Both;
            }
        }

        /// <summary>
        /// Load options on the UI.
        /// </summary>
        internal void LoadOptions(ProjectOptions options)
        {
            opts = options;

            // Only these three values move the buttons, so any other value leaves the Structure
            // default from the constructor in place.
            switch (opts.Mode)
            {
                case Mode.Structure:
                    btnStructure.Checked = true;
                    break;
                case Mode.Data:
                    btnData.Checked = true;
                    break;
                case Mode.Both:
                    btnStructureAndData.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Save options from the UI.
        /// </summary>
        internal void SaveOptions(ProjectOptions options)
        {
            options.Mode = Mode;
        }

        /// <summary>
        /// Data button click handler.
        /// Set data value for scripting mode.
        /// </summary>
        private void btnData_Click(object sender, EventArgs e)
        {
            // opts is only set by LoadOptions, so a click before it runs fails on null.
            btnData.Checked = true;
            // opts is set directly and then again through SaveOptions, which writes the value read
            // back from the buttons; checking the button first keeps the two the same.
            opts.Mode = Mode.Data;
            SaveOptions(opts);
        }

        /// <summary>
        /// Structure button click handler.
        /// Set structure value for scripting mode.
        /// </summary>
        private void btnStructure_Click(object sender, EventArgs e)
        {
            btnStructure.Checked = true;
            opts.Mode = Mode.Structure;
            SaveOptions(opts);
        }

        /// <summary>
        /// Both button click handler.
        /// Set both value for scripting mode.
        /// </summary>
        private void btnStructureAndData_Click(object sender, EventArgs e)
        {
            btnStructureAndData.Checked = true;
            opts.Mode = Mode.Both;
            SaveOptions(opts);
        }

        /// <summary>
        /// Set icons to the buttons.
        /// </summary>
        private void SetIcons()
        {
            btnData.ImageOptions.Image = Icons.Script.Large();
            btnStructure.ImageOptions.Image = Icons.Structure.Large();
            btnStructureAndData.ImageOptions.Image = Icons.Script.Large(Overlays.Data, OverlayDock.BottomRight);
        }

        /// <summary>
        /// Validate whether scripting mode is selected according to the selected objects
        /// </summary>
        /// <returns>True if validation succeeds; False otherwise.</returns>
        public bool ValidateScriptingOptions()
        {
            // SmartTextWrap is a static setting shared by every message box; MakeArgs turns it
            // off, so the caller's value is kept here and put back after each Show.
            var textWrap = XtraMessageBox.SmartTextWrap;
            // The check reads opts, not the buttons, so LoadOptions must run before this is
            // called; without it opts is null.
            var mode = opts.Mode;
            // Both counts are read up front whatever the mode, so a Structure check still asks the
            // model for the data count.
            var checkedStructureObjects = ScriptProject.Instance.Model.GetCheckedObjectsCountForStructure();
            var checkedDataObjects = ScriptProject.Instance.Model.GetCheckedObjectsCountForData();
            
            if (mode == Mode.Structure && checkedStructureObjects == 0)
            {
                // The format gets the mode name, the kind with nothing checked, a blank-line
                // separator, then the other kind, so the resource text must use that argument
                // order.
                XtraMessageBox.Show(MakeArgs(string.Format(GuiStrings.ScriptingModeChooseError,
                    "Structure", "Structure", "\n\n", 
                    "Data")));
                XtraMessageBox.SmartTextWrap = textWrap;
                return false;
            }
            else if (mode == Mode.Data && checkedDataObjects == 0)
            {
                XtraMessageBox.Show(MakeArgs(string.Format(GuiStrings.ScriptingModeChooseError,
                    "Data", "Data", "\n\n", 
                    "Structure")));
                XtraMessageBox.SmartTextWrap = textWrap;
                return false;
            }
            else if (mode == Mode.Both)
            {
                // In Both mode structure is checked first, so when neither kind has a checked
                // object only the structure message is shown.
                if (checkedStructureObjects == 0)
                {
                    XtraMessageBox.Show(MakeArgs(string.Format(GuiStrings.ScriptingModeChooseError,
                        "Structure and data", "Structure", "\n\n",
                        "Data")));
                    XtraMessageBox.SmartTextWrap = textWrap;
                    return false;
                }
                if (checkedDataObjects == 0)
                {
                    XtraMessageBox.Show(MakeArgs(string.Format(GuiStrings.ScriptingModeChooseError,
                        "Structure and data", "Data", "\n\n",
                        "Structure")));
                    XtraMessageBox.SmartTextWrap = textWrap;
                    return false;
                }
            }
            // A mode with at least one checked object of each kind it needs passes, and so does
            // any value outside the three handled modes.
            return true;
        }

        /// <summary>
        /// Creates an argument set to be used to form message box content
        /// </summary>
        /// <param name="text">Text to be shown in the message box</param>
        /// <returns>Arguments holding data to be used in message box</returns>
        private XtraMessageBoxArgs MakeArgs(string text)
        {
            // This changes a static setting that every XtraMessageBox uses, so each caller has to
            // restore it once its box has closed.
            XtraMessageBox.SmartTextWrap = false;
            XtraMessageBoxArgs args = new XtraMessageBoxArgs();
            args.Caption = "SelsaRen Script";
            args.Buttons = new[] { DialogResult.OK };
            // The icon wraps an HICON taken from the bitmap and is not freed here, so each box
            // shown creates a new handle.
            args.Icon = System.Drawing.Icon.FromHandle(Icons.Selected.Large().GetHicon());
            args.Text = text;

            return args;
        }
    }
}
