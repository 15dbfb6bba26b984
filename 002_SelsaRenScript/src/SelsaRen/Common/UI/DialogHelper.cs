using System.IO;
using System.Windows.Forms;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// File dialogs with the program's defaults.
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>
        /// Asks for a file to save to.
        /// </summary>
        /// <param name="owner">Window that owns the dialog (may be null).</param>
        /// <param name="title">Dialog title.</param>
        /// <param name="filter">File type filter, e.g. "SQL scripts (*.sql)|*.sql".</param>
        /// <param name="fileName">File name offered at first.</param>
        /// <param name="initialDirectory">Folder shown at first; ignored when it does not exist.</param>
        /// <returns>The chosen path, or null when the user cancelled.</returns>
        public static string ShowSaveFileDialog(IWin32Window owner, string title, string filter, string fileName,
            string initialDirectory)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = title;
                dialog.Filter = filter;
                dialog.OverwritePrompt = true;
                dialog.FileName = string.IsNullOrEmpty(fileName) ? string.Empty : Path.GetFileName(fileName);
                if (!string.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory))
                {
                    dialog.InitialDirectory = initialDirectory;
                }
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                return result == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
