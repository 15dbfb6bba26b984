using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SelsaRen.Common.Editor;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// The general page of the T-SQL output: the output folder, and whether the script is opened in
    /// an editor (and which one) or only written to the file. The option controls are static so that
    /// the granularity page can switch them for individual files (AxGranularity); the control created
    /// last owns them.
    /// </summary>
    public class OutputTSQLGeneral : XtraUserControl
    {
        #region Fields

        internal static CheckEdit rbDisplay;
        internal static CheckEdit rb2Write;
        internal static axInfoTip infoTip;
        internal static LabelControl lblSave;
        internal static ComboBoxEdit ebEditor;
        internal static SimpleButton btnEditor;

        private LabelControl m_lblFolder;
        private ButtonEdit m_txtFolder;

        #endregion

        #region Construct

        public OutputTSQLGeneral()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_lblFolder = new LabelControl();
            m_txtFolder = new ButtonEdit();
            rbDisplay = new CheckEdit();
            rb2Write = new CheckEdit();
            lblSave = new LabelControl();
            ebEditor = new ComboBoxEdit();
            btnEditor = new SimpleButton();
            infoTip = new axInfoTip();
            SuspendLayout();
            m_lblFolder.Location = new Point(16, 16);
            m_lblFolder.Text = "Output folder:";
            m_txtFolder.Location = new Point(16, 36);
            m_txtFolder.Size = new Size(420, 20);
            m_txtFolder.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            m_txtFolder.ButtonClick += TxtFolder_ButtonClick;
            rbDisplay.Location = new Point(16, 72);
            rbDisplay.Size = new Size(420, 20);
            rbDisplay.Properties.Caption = "Open the script in an editor";
            rbDisplay.Properties.RadioGroupIndex = 0;
            rb2Write.Location = new Point(16, 130);
            rb2Write.Size = new Size(420, 20);
            rb2Write.Properties.Caption = "Only write the script to the file";
            rb2Write.Properties.RadioGroupIndex = 0;
            lblSave.Location = new Point(36, 100);
            lblSave.Text = "Editor:";
            ebEditor.Location = new Point(90, 97);
            ebEditor.Size = new Size(250, 20);
            ebEditor.DropDownStyle = ComboBoxStyle.DropDownList;
            ebEditor.Items.AddRange(Enum.GetNames(typeof(EditorType)));
            btnEditor.Location = new Point(346, 96);
            btnEditor.Size = new Size(90, 22);
            btnEditor.Text = "Program...";
            btnEditor.Click += BtnEditor_Click;
            infoTip.Location = new Point(16, 160);
            infoTip.HeaderText = "Individual files";
            infoTip.Description = "One file is written per object, so the scripts are not opened in an editor.";
            infoTip.Visible = false;
            Controls.AddRange(new Control[] { m_lblFolder, m_txtFolder, rbDisplay, lblSave, ebEditor, btnEditor, rb2Write, infoTip });
            Name = "OutputTSQLGeneral";
            Size = new Size(460, 200);
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the options' output folder and editor choice.
        /// </summary>
        internal void LoadOptions(ProjectOptions options)
        {
            m_txtFolder.Text = options.OutputDirectory;
            rbDisplay.Checked = options.IsOpenInEditor;
            rb2Write.Checked = !options.IsOpenInEditor;
            ebEditor.SelectedItem = ApplicationOptions.Instance.CurrentEditorType.ToString();
        }

        /// <summary>
        /// Writes the output folder and the editor choice back.
        /// </summary>
        internal void SaveOptions(ProjectOptions options)
        {
            options.OutputDirectory = m_txtFolder.Text;
            options.IsOpenInEditor = rbDisplay.Checked;
            if (ebEditor.SelectedItem != null)
            {
                ApplicationOptions.Instance.CurrentEditorType = (EditorType)Enum.Parse(typeof(EditorType), (string)ebEditor.SelectedItem);
            }
        }

        /// <summary>
        /// "" when the output folder can be used, otherwise the problem.
        /// </summary>
        internal string CheckCorrect()
        {
            string folder = m_txtFolder.Text.Trim();
            if (folder.Length == 0)
            {
                return GuiStrings.SelectOutputFolder;
            }
            if (folder.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return string.Format(GuiStrings.IllegalCharacters, "output folder");
            }
            return string.Empty;
        }

        /// <summary>
        /// True when a file of that name already exists in the output folder.
        /// </summary>
        internal bool CheckFileExistence(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || CheckCorrect().Length != 0 || fileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            return File.Exists(Path.Combine(m_txtFolder.Text.Trim(), fileName));
        }

        private void TxtFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (XtraFolderBrowserDialog dialog = new XtraFolderBrowserDialog())
            {
                dialog.Description = GuiStrings.SelectOutputFolder;
                dialog.SelectedPath = m_txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Picks the program used as the "Other" editor.
        /// </summary>
        private void BtnEditor_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
                dialog.FileName = ApplicationOptions.Instance.OtherEditorString;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ApplicationOptions.Instance.OtherEditorString = dialog.FileName;
                    ebEditor.SelectedItem = EditorType.Other.ToString();
                }
            }
        }

        #endregion
    }
}
