/*
 * Wraps DevExpress open, save and folder dialogs so callers receive the chosen path as a string,
 * or an empty string when the user cancels. The shorter open and save overloads pass empty strings
 * down to the four-argument versions. Those versions fall back to the process's current directory
 * and show the dialog over the main form. Two save helpers check the chosen path for a C# solution
 * or an installer executable, and the executable helper keeps showing its dialog until the path is
 * usable or the user cancels.
 */
namespace SelsaRen.Script.UI
{
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;

    internal static class DialogHelp
    {
        public static string ShowOpenFileDialog(string caption, string filter)
        {
            return ShowOpenFileDialog(caption, filter, string.Empty, string.Empty);
        }

        public static string ShowOpenFileDialog(string caption, string filter, string fileName)
        {
            return ShowOpenFileDialog(caption, filter, fileName, string.Empty);
        }

        /// <summary>
        /// A null or empty iniDir opens the dialog in Environment.CurrentDirectory. The dialog is
        /// disposed when the using block ends, after its FileName has been read.
        /// </summary>
        public static string ShowOpenFileDialog(string caption, string filter, string fileName, string iniDir)
        {
            using (var openDlg = new XtraOpenFileDialog()
            {
                Title = caption,
                InitialDirectory = !string.IsNullOrEmpty(iniDir) ? iniDir : Environment.CurrentDirectory,
                Filter = filter,
                FileName = fileName
            })
            {
                return DialogResult.OK == openDlg.ShowDialog(Forms.MainForm.Instance) ? openDlg.FileName : string.Empty;
            }
        }

        public static string ShowSaveFileDialog(string caption, string filter)
        {
            return ShowSaveFileDialog(caption, filter, string.Empty, string.Empty);
        }

        public static string ShowSaveFileDialog(string caption, string filter, string fileName)
        {
            return ShowSaveFileDialog(caption, filter, fileName, string.Empty);
        }

        public static string ShowSaveFileDialog(string caption, string filter, string fileName, string iniDir)
        {
            using (var saveDlg = new XtraSaveFileDialog()
            {
                Title = caption,
                InitialDirectory = !string.IsNullOrEmpty(iniDir) ? iniDir : Environment.CurrentDirectory,
                Filter = filter,
                FileName = fileName
            })
            {
                return DialogResult.OK == saveDlg.ShowDialog(Forms.MainForm.Instance) ? saveDlg.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Returns empty when the user cancels or when the chosen name contains any character from
        /// Path.GetInvalidPathChars. Otherwise it returns the path exactly as the dialog gave it,
        /// with no extension added.
        /// </summary>
        public static string GetNETSolutionFileName(string fileName)
        {
            XtraSaveFileDialog saveDlg = new XtraSaveFileDialog();
            saveDlg.RestoreDirectory = true;
            saveDlg.Title = "Save C# solution";
            saveDlg.Filter = "C# solution file (*.sln)|*.sln";
            saveDlg.FileName = fileName;
            string file = "";
            if (System.Windows.Forms.DialogResult.OK == saveDlg.ShowDialog())
                file = saveDlg.FileName;
            if (!string.IsNullOrEmpty(file))
            {
                char[] invalids = System.IO.Path.GetInvalidPathChars();
                foreach (char ch in invalids)
                {
                    if (file.IndexOf(ch) >= 0)
                        return string.Empty;
                }
            }
            else
                return string.Empty;
            return file;
        }

        /// <summary>
        /// Loops until it gets a usable installer path. An invalid character, or an existing file
        /// that cannot be opened for writing, sets isErr and shows the dialog again. A cancel
        /// returns empty at once.
        /// </summary>
        public static string GetNETExeFileName(string fileName)
        {
            string file = string.Empty;
            bool isErr = false;

            do
            {
                // Both values are reset on each pass so a failure from the previous attempt does
                // not carry over into the next one.
                isErr = false;
                file = string.Empty;
                XtraSaveFileDialog saveDlg = new XtraSaveFileDialog();
                saveDlg.RestoreDirectory = true;
                saveDlg.Title = "Save executable installer";
                saveDlg.Filter = "Executable installer file (*.exe)|*.exe";
                saveDlg.FileName = fileName;

                if (System.Windows.Forms.DialogResult.OK == saveDlg.ShowDialog())
                {
                    try
                    {
                        file = saveDlg.FileName;
                    }
                    catch
                    {
                    }
                }
                if (!string.IsNullOrEmpty(file))
                {
                    // This looks for ".exe" anywhere in the lowercased path, not only at the end.
                    // For example, "setup" becomes "setup.exe", but "C:\app.exe.d\setup" is left
                    // unchanged.
                    if (file.ToLower().LastIndexOf(".exe") == -1)
                        file += ".exe";
                    char[] invalids = System.IO.Path.GetInvalidPathChars();
                    foreach (char ch in invalids)
                    {
                        if (file.IndexOf(ch) >= 0)
                            isErr = true;
                    }

                    // Opening an existing file for writing and closing it at once tests whether it
                    // can be written to, without truncating or changing its contents.
                    if (File.Exists(file))
                    {
                        try
                        {
                            using (File.OpenWrite(file)) { };
                        }
                        catch
                        {
                            isErr = true;
                        }
                    }
                }
                else
                    return string.Empty;
            } while (isErr);
            return file;
        }

        /// <summary>
        /// Starts in Commons.MyDocumentsPath and returns the chosen folder, or empty on cancel.
        /// </summary>
        public static string ShowFolderDialog()
        {
            var folderDlg = new XtraFolderBrowserDialog { SelectedPath = Commons.MyDocumentsPath };
            return DialogResult.OK == folderDlg.ShowDialog() ? folderDlg.SelectedPath : string.Empty;
        }

        /// <summary>
        /// Works the same as the parameterless overload but starts at the given path.
        /// </summary>
        public static string ShowFolderDialog(string path)
        {
            var folderDlg = new XtraFolderBrowserDialog() { SelectedPath = path };
            return DialogResult.OK == folderDlg.ShowDialog() ? folderDlg.SelectedPath : string.Empty;
        }
    }
}
