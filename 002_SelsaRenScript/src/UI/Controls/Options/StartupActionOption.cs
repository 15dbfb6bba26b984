/*
 * Edits the application's startup action through three radio-style check boxes: LoadOptions copies
 * ApplicationOptions.Instance.StartupAction into the boxes, SaveOptions writes the checked box
 * back, and CancelChanges restores the value captured when the control was constructed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SelsaRen.Script.UI.Controls.Options
{
    internal partial class StartupActionOption : axOption
    {
        /// <summary>
        /// Captured at construction, so CancelChanges reverts to the value from before any
        /// SaveOptions call made through this control.
        /// </summary>
        private StartupActionType startupActionType = ApplicationOptions.Instance.StartupAction;
        public StartupActionOption()
        {
            InitializeComponent();
        }

        public override void LoadOptions()
        {
            rbShowProjectDialog.Checked = ApplicationOptions.Instance.StartupAction == StartupActionType.ShowWizard;
            rbLastOpened.Checked = ApplicationOptions.Instance.StartupAction == StartupActionType.LastOpenedProject;
            rbNone.Checked = ApplicationOptions.Instance.StartupAction == StartupActionType.None;
        }

        public override void SaveOptions()
        {
            // Anything other than the first two boxes, including no box checked, is saved as None.
            if (rbShowProjectDialog.Checked)
            {
                ApplicationOptions.Instance.StartupAction = StartupActionType.ShowWizard;
            }
            else if (rbLastOpened.Checked)
            {
                ApplicationOptions.Instance.StartupAction = StartupActionType.LastOpenedProject;
            }
            else
            {
                ApplicationOptions.Instance.StartupAction = StartupActionType.None;
            }
        }

        public override void SetDefault()
        {
            // Only the boxes change; the setting itself is written by a later SaveOptions.
            rbShowProjectDialog.Checked = true;
            rbLastOpened.Checked = rbNone.Checked = false;
        }

        public void CancelChanges()
        {
            ApplicationOptions.Instance.StartupAction = startupActionType;

            // The boxes share RadioGroupIndex 0, so checking one clears the others; a value
            // outside these three cases leaves them unchanged.
            switch (startupActionType)
            {
                case StartupActionType.ShowWizard:
                    rbShowProjectDialog.Checked = true;
                    break;
                case StartupActionType.LastOpenedProject:
                    rbLastOpened.Checked = true;
                    break;
                case StartupActionType.None:
                    rbNone.Checked = true;
                    break;
            }
        }
    }
}
