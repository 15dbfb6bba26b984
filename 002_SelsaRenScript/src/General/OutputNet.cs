using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.General
{
    /// <summary>
    /// Settings page of the .NET outputs: the C# solution or the executable installer. The name
    /// template (%Date%, %Time%… allowed) is an application option; the rest are project options.
    /// </summary>
    public class OutputNet : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Characters a file name cannot hold (on Windows, where the output is used).
        /// </summary>
        private static readonly char[] s_illegalNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        private ProjectOptions m_opts;
        private LabelControl m_lblName;
        private TextEdit m_txtName;
        private CheckEdit m_cbCompression;
        private CheckEdit m_cbOpen;
        private CheckEdit m_cbManifest;
        private CheckEdit m_cbDat;
        private CheckEdit m_cbCom;

        #endregion

        #region Construct

        public OutputNet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_lblName = new LabelControl();
            m_txtName = new TextEdit();
            m_cbCompression = NewCheck("Compress the scripts in the package", 70);
            m_cbOpen = NewCheck(string.Empty, 96);
            m_cbManifest = NewCheck("Create the manifest file", 122);
            m_cbDat = NewCheck("Create the data file", 148);
            m_cbCom = NewCheck("Create the command file", 174);
            SuspendLayout();
            m_lblName.Location = new Point(16, 16);
            m_txtName.Location = new Point(16, 36);
            m_txtName.Size = new Size(420, 20);
            Controls.AddRange(new Control[] { m_lblName, m_txtName, m_cbCompression, m_cbOpen, m_cbManifest, m_cbDat, m_cbCom });
            Name = "OutputNet";
            Size = new Size(460, 210);
            ResumeLayout(false);
        }

        private static CheckEdit NewCheck(string caption, int top)
        {
            CheckEdit check = new CheckEdit();
            check.Properties.Caption = caption;
            check.Location = new Point(16, top);
            check.Size = new Size(420, 20);
            return check;
        }

        #endregion

        #region Properties

        private bool IsExecutable
        {
            get { return m_opts != null && m_opts.OutputType == OutputType.NETExecutable; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the options' .NET settings.
        /// </summary>
        internal void LoadOptions(ProjectOptions options)
        {
            m_opts = options;
            CheckInterface();
            m_txtName.Text = IsExecutable ? ApplicationOptions.Instance.ExeInstallerName : ApplicationOptions.Instance.CSharpSolutionName;
            m_cbCompression.Checked = options.NetCompression;
            m_cbOpen.Checked = IsExecutable ? options.NetRun : options.NetOpenInVs;
            m_cbManifest.Checked = options.PackageCopyManifestFile;
            m_cbDat.Checked = options.PackageCopyDatFile;
            m_cbCom.Checked = options.PackageCopyComFile;
        }

        /// <summary>
        /// Writes the settings of the shown output back.
        /// </summary>
        internal void SaveOptions(ProjectOptions options)
        {
            m_opts = options;
            options.NetCompression = m_cbCompression.Checked;
            if (IsExecutable)
            {
                ApplicationOptions.Instance.ExeInstallerName = m_txtName.Text.Trim();
                options.NetRun = m_cbOpen.Checked;
                options.PackageCopyManifestFile = m_cbManifest.Checked;
                options.PackageCopyDatFile = m_cbDat.Checked;
                options.PackageCopyComFile = m_cbCom.Checked;
            }
            else
            {
                ApplicationOptions.Instance.CSharpSolutionName = m_txtName.Text.Trim();
                options.NetOpenInVs = m_cbOpen.Checked;
            }
        }

        /// <summary>
        /// Shows the captions and the settings of the chosen output (installer files only for the
        /// executable).
        /// </summary>
        internal void CheckInterface()
        {
            bool exe = IsExecutable;
            m_lblName.Text = exe ? strings.ExecFileName : strings.CSharpFileName;
            m_cbOpen.Properties.Caption = exe ? "Run the installer when it is built" : "Open the solution when it is built";
            m_cbManifest.Visible = m_cbDat.Visible = m_cbCom.Visible = exe;
        }

        /// <summary>
        /// "" when the name can be used for a file, otherwise the problem.
        /// </summary>
        internal string CheckCorrect()
        {
            if (m_txtName.Text.IndexOfAny(s_illegalNameChars) >= 0)
            {
                return IsExecutable ? strings.ExecIncorrectFormat : strings.CSharpIncorrectFormat;
            }
            return string.Empty;
        }

        #endregion
    }
}
