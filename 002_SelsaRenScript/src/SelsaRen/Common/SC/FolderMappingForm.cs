using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.SourceControl.UI.Controls;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The dialog that edits the folder mapping of a script folder; <see cref="Map"/> is the
    /// edited copy, to be taken when the dialog returns OK.
    /// </summary>
    public class FolderMappingForm : Form
    {
        #region Fields

        private readonly MapFolders m_mapFolders = new MapFolders();

        #endregion

        /// <summary>
        /// A dialog for <paramref name="map"/>, for the script folder
        /// <paramref name="outputDirectory"/>; <paramref name="objectTypes"/> names the object types
        /// of the server.
        /// </summary>
        public FolderMappingForm(DbTypeToFileNameMap map, string outputDirectory, string objectTypes)
        {
            Text = "Folder mapping";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 460);
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label folder = new Label();
            folder.Dock = DockStyle.Top;
            folder.Height = 36;
            folder.Text = "Script folder: " + outputDirectory + "\r\nObject types: " + objectTypes;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            m_mapFolders.Dock = DockStyle.Fill;
            m_mapFolders.Map = map;
            Controls.Add(m_mapFolders);
            Controls.Add(folder);
            Controls.Add(buttons);
        }

        /// <summary>The edited copy of the map.</summary>
        public DbTypeToFileNameMap Map
        {
            get { return m_mapFolders.Map; }
        }
    }
}
