/*
 * Reopens a project from one recent-files entry. Execute checks that the file exists, and may ask
 * to save the current project. It loads the file into a new ScriptProject behind a wait indicator,
 * passes it to a load wizard, and on OK hands the wizard's project to MainForm.LoadDatabases. A
 * missing file, a false load result or any exception removes the path from the recent list. Update
 * is empty, so this controller never changes the command's state.
 */
using System.IO;
using System.Windows.Forms;
using SelsaRen.Common.SourceControl.UI;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Script.Properties;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.UI;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// File recent controller
    /// </summary>
    class FileRecentController : IController
    {
        /// <summary>
        /// Command key
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Recent file
        /// </summary>
        private readonly RecentFile m_file;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">Command key</param>
        /// <param name="file">File object</param>
        public FileRecentController(string key, RecentFile file)
        {
            m_key = key;
            m_file = file;
        }

        /// <summary>
        /// Execute command
        /// </summary>
        public void Execute()
        {
            if (File.Exists(m_file.FilePath))
            {
                // With PromptNewOpenProject off the save prompt is skipped. Otherwise a false
                // result from AskToSaveProject cancels the open and leaves the recent list as it
                // is.
                if (!ApplicationOptions.Instance.PromptNewOpenProject || MainForm.Instance.AskToSaveProject())
                {
                    try
                    {
                        // The wait indicator is disposed at the end of the using block, also when
                        // an exception escapes to the catch below.
                        using (new WaitingOperation(MainForm.Instance))
                        {
                            var scriptProject = new ScriptProject();
                            if (scriptProject.LoadFromFile(m_file.FilePath))
                            {
                                // The path is recorded as recent as soon as the file loads, before
                                // the wizard runs. Cancelling the wizard does not undo this.
                                MainForm.Instance.AddFileToRecent(m_file.FilePath);

                                // Init and display wizard for loading
                                using (var wizard = new WizardLoad())
                                {
                                    // The loaded project reaches the wizard through its
                                    // ScriptProject.Clone. LoadDatabases later takes
                                    // wizard.ScriptProject, not the local instance.
                                    wizard.ScriptProject.Clone(scriptProject);
                                    wizard.Font = new System.Drawing.Font("Tahoma", 8F,
                                        System.Drawing.FontStyle.Regular,
                                        System.Drawing.GraphicsUnit.Point, ((byte)(204)));

                                    if (wizard.ShowDialog(MainForm.Instance) == DialogResult.OK)
                                    {
                                        // Processes pending window messages after the dialog
                                        // closes and before the databases are loaded.
                                        Application.DoEvents();

                                        MainForm.Instance.LoadDatabases(wizard.ScriptProject,
                                            wizard.IsEditedProject,
                                            true);
                                    }
                                }
                            }
                            else
                            {
                                // A false result from LoadFromFile removes the entry silently,
                                // unlike the catch and missing-file paths, which warn first.
                                ApplicationOptions.Instance.RecentFiles.Remove(m_file.FilePath);
                            }
                        }
                    }
                    catch
                    {
                        // File is not valid, or loading of some parts are failed
                        MetroMessage.Warning(MainForm.Instance, strings.NotValidProject, MessageBoxButtons.OK);
                        // Any exception in the try, including one from the wizard or
                        // LoadDatabases, ends here: the user is warned and the entry is dropped.
                        ApplicationOptions.Instance.RecentFiles.Remove(m_file.FilePath);
                    }
                }
            }
            else
            {
                // Not exists, warn user and remove file from list of recent
                MetroMessage.Warning(MainForm.Instance, string.Format(strings.FileNotFound, m_file), MessageBoxButtons.OK);
                ApplicationOptions.Instance.RecentFiles.Remove(m_file.FilePath);
            }
        }

        /// <summary>
        /// Update command
        /// </summary>
        public void Update()
        {
        }
    }
}
