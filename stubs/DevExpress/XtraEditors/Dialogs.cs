// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A file dialog over the Windows Forms one.</summary>
    public abstract class FileDialogBase : Component
    {
        private readonly FileDialog m_dialog;

        protected FileDialogBase(FileDialog dialog)
        {
            m_dialog = dialog;
        }

        public string FileName { get { return m_dialog.FileName; } set { m_dialog.FileName = value ?? string.Empty; } }
        public string[] FileNames { get { return m_dialog.FileNames; } }
        public string Filter { get { return m_dialog.Filter; } set { m_dialog.Filter = value; } }
        public int FilterIndex { get { return m_dialog.FilterIndex; } set { m_dialog.FilterIndex = value; } }
        public string DefaultExt { get { return m_dialog.DefaultExt; } set { m_dialog.DefaultExt = value; } }
        public string InitialDirectory { get { return m_dialog.InitialDirectory; } set { m_dialog.InitialDirectory = value; } }
        public bool RestoreDirectory { get { return m_dialog.RestoreDirectory; } set { m_dialog.RestoreDirectory = value; } }
        public string Title { get { return m_dialog.Title; } set { m_dialog.Title = value; } }
        public bool CheckFileExists { get { return m_dialog.CheckFileExists; } set { m_dialog.CheckFileExists = value; } }

        public DialogResult ShowDialog()
        {
            return m_dialog.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return m_dialog.ShowDialog(owner);
        }

        /// <summary>Puts every setting back to its default.</summary>
        public void Reset()
        {
            m_dialog.Reset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Asks for a file to open.</summary>
    public class XtraOpenFileDialog : FileDialogBase
    {
        public XtraOpenFileDialog()
            : base(new OpenFileDialog())
        {
        }
    }

    /// <summary>Asks for a file to save to.</summary>
    public class XtraSaveFileDialog : FileDialogBase
    {
        public XtraSaveFileDialog()
            : base(new SaveFileDialog())
        {
        }
    }

    /// <summary>Asks for a folder.</summary>
    public class XtraFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog m_dialog = new FolderBrowserDialog();

        public string SelectedPath { get { return m_dialog.SelectedPath; } set { m_dialog.SelectedPath = value ?? string.Empty; } }
        public string Description { get { return m_dialog.Description; } set { m_dialog.Description = value; } }
        public bool ShowNewFolderButton { get { return m_dialog.ShowNewFolderButton; } set { m_dialog.ShowNewFolderButton = value; } }

        public DialogResult ShowDialog()
        {
            return m_dialog.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return m_dialog.ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
