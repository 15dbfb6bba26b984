using SelsaRen.Script.General;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the executable installer output settings over the current project's options.
    /// </summary>
    internal class ExecutablleInstallerForm : OutputSettingsForm
    {
        public ExecutablleInstallerForm()
            : this(new OutputNet())
        {
        }

        private ExecutablleInstallerForm(OutputNet page)
            : base(page, "Executable installer settings", page.LoadOptions, page.CheckCorrect, page.SaveOptions)
        {
        }
    }
}
