using SelsaRen.Script.General;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the source control output settings over the current project's options.
    /// </summary>
    internal class SourceControlInfoForm : OutputSettingsForm
    {
        public SourceControlInfoForm()
            : this(new SourceControlInfo())
        {
        }

        private SourceControlInfoForm(SourceControlInfo page)
            : base(page, "Source control settings", page.SetProjectOptions, page.CheckCorrect, page.SaveProjectOptions)
        {
        }
    }
}
