using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;

namespace SelsaRen.Script.General
{
    /// <summary>
    /// Settings page of the script folder output: the parent folder and the name template of the
    /// script folder made in it (%Date% and %Time% are replaced when the settings are saved).
    /// </summary>
    public class ScriptFolder : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Characters a file name cannot hold (on Windows, where the output is used).
        /// </summary>
        private static readonly char[] s_illegalNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// The folder name used when none is given (as the automation script uses).
        /// </summary>
        private const string DEFAULT_NAME = "Script_folder_%Date%_%Time%";

        private LabelControl m_lblFolder;
        private ButtonEdit m_txtFolder;
        private LabelControl m_lblName;
        private TextEdit m_txtName;

        #endregion

        #region Construct

        public ScriptFolder()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_lblFolder = new LabelControl();
            m_txtFolder = new ButtonEdit();
            m_lblName = new LabelControl();
            m_txtName = new TextEdit();
            SuspendLayout();
            m_lblFolder.Location = new Point(16, 16);
            m_lblFolder.Text = "Create the script folder in:";
            m_txtFolder.Location = new Point(16, 36);
            m_txtFolder.Size = new Size(420, 20);
            m_txtFolder.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            m_txtFolder.ButtonClick += TxtFolder_ButtonClick;
            m_lblName.Location = new Point(16, 70);
            m_lblName.Text = "Script folder name:";
            m_txtName.Location = new Point(16, 90);
            m_txtName.Size = new Size(420, 20);
            Controls.AddRange(new Control[] { m_lblFolder, m_txtFolder, m_lblName, m_txtName });
            Name = "ScriptFolder";
            Size = new Size(460, 130);
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the folder settings; with none stored, the default export folder and name.
        /// </summary>
        internal void LoadOptions(ProjectOptions options)
        {
            string folder = ApplicationOptions.Instance.OutputDirScriptFolder;
            m_txtFolder.Text = string.IsNullOrEmpty(folder) ? GuiOptions.Instance.DefaultExportDirectory : folder;
            string name = ApplicationOptions.Instance.ScriptFolderName;
            m_txtName.Text = string.IsNullOrEmpty(name) ? DEFAULT_NAME : name;
        }

        /// <summary>
        /// Stores the settings, and the script folder itself as the options' output folder.
        /// </summary>
        internal void SaveOptions(ProjectOptions options)
        {
            ApplicationOptions.Instance.OutputDirScriptFolder = m_txtFolder.Text.Trim();
            ApplicationOptions.Instance.ScriptFolderName = m_txtName.Text.Trim();
            options.OutputDirectory = Path.Combine(m_txtFolder.Text.Trim(), Commons.ReplaceDateTime(m_txtName.Text.Trim()));
        }

        /// <summary>
        /// "" when the folder and the name can be used, otherwise the problem.
        /// </summary>
        internal string CheckCorrect()
        {
            string folder = m_txtFolder.Text.Trim();
            if (folder.Length == 0)
            {
                return strings.SelectScriptsFolderWarning;
            }
            if (folder.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return string.Format(GuiStrings.IllegalCharacters, "folder");
            }
            string name = m_txtName.Text.Trim();
            if (name.Length == 0 || name.IndexOfAny(s_illegalNameChars) >= 0)
            {
                return string.Format(GuiStrings.IllegalCharacters, "script folder");
            }
            return string.Empty;
        }

        private void TxtFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (XtraFolderBrowserDialog dialog = new XtraFolderBrowserDialog())
            {
                dialog.Description = strings.SelectScriptsFolderWarning;
                dialog.SelectedPath = m_txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}
