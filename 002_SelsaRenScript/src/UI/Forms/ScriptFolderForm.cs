using SelsaRen.Script.General;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the script folder output settings over the current project's options.
    /// </summary>
    internal class ScriptFolderForm : OutputSettingsForm
    {
        public ScriptFolderForm()
            : this(new ScriptFolder())
        {
        }

        private ScriptFolderForm(ScriptFolder page)
            : base(page, "Script folder settings", page.LoadOptions, page.CheckCorrect, page.SaveOptions)
        {
        }
    }
}
