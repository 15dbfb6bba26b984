using SelsaRen.Script.General;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the C# solution output settings over the current project's options.
    /// </summary>
    internal class OutputNETForm : OutputSettingsForm
    {
        public OutputNETForm()
            : this(new OutputNet())
        {
        }

        private OutputNETForm(OutputNet page)
            : base(page, "C# solution settings", page.LoadOptions, page.CheckCorrect, page.SaveOptions)
        {
        }
    }
}
