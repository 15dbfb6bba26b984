using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SelsaRen.Common.SC;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.General
{
    /// <summary>
    /// Settings page of the source control output: the driver and its connection (repository,
    /// project path, folder of the scripts, user), the commit comment and the optional label.
    /// </summary>
    public class SourceControlInfo : XtraUserControl
    {
        #region Fields

        private ComboBoxEdit m_cmbDriver;
        private TextEdit m_txtServer;
        private ButtonEdit m_txtRepository;
        private TextEdit m_txtProject;
        private TextEdit m_txtFolder;
        private TextEdit m_txtUser;
        private TextEdit m_txtPassword;
        private TextEdit m_txtComment;
        private CheckEdit m_cbLabel;
        private TextEdit m_txtLabel;
        private int m_top = 16;

        #endregion

        #region Construct

        public SourceControlInfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_cmbDriver = new ComboBoxEdit();
            m_cmbDriver.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (SourceControlDriver driver in SourceControlDriverCollection.Instance)
            {
                m_cmbDriver.Items.Add(driver.Descriptor.UniqueName);
            }
            AddRow("Source control driver:", m_cmbDriver);
            m_txtServer = AddRow("Server:", new TextEdit());
            m_txtRepository = AddRow("Repository:", new ButtonEdit());
            m_txtRepository.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            m_txtRepository.ButtonClick += TxtRepository_ButtonClick;
            m_txtProject = AddRow("Project path or branch:", new TextEdit());
            m_txtFolder = AddRow("Scripts folder in the repository:", new TextEdit());
            m_txtUser = AddRow("User:", new TextEdit());
            m_txtPassword = AddRow("Password:", new TextEdit());
            m_txtPassword.UseSystemPasswordChar = true;
            m_txtComment = AddRow("Commit comment:", new TextEdit());
            m_cbLabel = new CheckEdit();
            m_cbLabel.Properties.Caption = "Set a label:";
            m_cbLabel.CheckedChanged += (s, e) => CheckInterface();
            m_txtLabel = AddRow(null, new TextEdit());
            m_cbLabel.Location = new Point(16, m_txtLabel.Top);
            m_cbLabel.Size = new Size(200, 20);
            Controls.Add(m_cbLabel);
            Name = "SourceControlInfo";
            Size = new Size(640, m_top + 10);
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts an editor with its caption on the next row.
        /// </summary>
        private T AddRow<T>(string caption, T editor) where T : Control
        {
            if (caption != null)
            {
                LabelControl label = new LabelControl();
                label.Text = caption;
                label.Location = new Point(16, m_top + 3);
                Controls.Add(label);
            }
            editor.Location = new Point(230, m_top);
            editor.Size = new Size(390, 20);
            Controls.Add(editor);
            m_top += 30;
            return editor;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the options' source control settings.
        /// </summary>
        internal void SetProjectOptions(ProjectOptions options)
        {
            ScConnectionInfo connection = options.SourceControlConnection;
            if (!string.IsNullOrEmpty(connection.SourceControlType) && !m_cmbDriver.Items.Contains(connection.SourceControlType))
            {
                m_cmbDriver.Items.Add(connection.SourceControlType);
            }
            m_cmbDriver.SelectedItem = connection.SourceControlType;
            m_txtServer.Text = connection.Server;
            m_txtRepository.Text = connection.Repository;
            m_txtProject.Text = connection.ProjectPath;
            m_txtFolder.Text = connection.SourceControlFolder;
            m_txtUser.Text = connection.UserName;
            m_txtPassword.Text = connection.Password;
            m_txtComment.Text = options.SourceControlComment;
            m_cbLabel.Checked = options.SourceControlSetLabel;
            m_txtLabel.Text = options.SourceControlLabel;
            CheckInterface();
        }

        /// <summary>
        /// Writes the settings back; a driver of the collection is a native driver.
        /// </summary>
        internal void SaveProjectOptions(ProjectOptions options)
        {
            ScConnectionInfo connection = options.SourceControlConnection;
            connection.SourceControlType = (string)m_cmbDriver.SelectedItem ?? string.Empty;
            SourceControlDriver driver;
            connection.IsNative = SourceControlDriverCollection.Instance.TryGetValue(connection.SourceControlType, out driver);
            connection.Server = m_txtServer.Text.Trim();
            connection.Repository = m_txtRepository.Text.Trim();
            connection.ProjectPath = m_txtProject.Text.Trim();
            connection.SourceControlFolder = m_txtFolder.Text.Trim();
            connection.UserName = m_txtUser.Text.Trim();
            connection.Password = m_txtPassword.Text;
            options.SourceControlComment = m_txtComment.Text;
            options.SourceControlSetLabel = m_cbLabel.Checked;
            options.SourceControlLabel = m_txtLabel.Text.Trim();
        }

        /// <summary>
        /// The label can be typed only while labelling is on.
        /// </summary>
        internal void CheckInterface()
        {
            m_txtLabel.Enabled = m_cbLabel.Checked;
        }

        /// <summary>
        /// "" when the settings are complete, otherwise the problem.
        /// </summary>
        internal string CheckCorrect()
        {
            if (m_cmbDriver.SelectedItem == null)
            {
                return strings.SCEmptyDriver;
            }
            if (m_txtRepository.Text.Trim().Length == 0)
            {
                return strings.SCEmptyConfig;
            }
            if (m_cbLabel.Checked && UI.Forms.MainForm.ContainsWhiteSpaces(m_txtLabel.Text.Trim()))
            {
                return strings.SCLabelWhiteSpacesError;
            }
            return string.Empty;
        }

        private void TxtRepository_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (XtraFolderBrowserDialog dialog = new XtraFolderBrowserDialog())
            {
                dialog.SelectedPath = m_txtRepository.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_txtRepository.Text = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}
