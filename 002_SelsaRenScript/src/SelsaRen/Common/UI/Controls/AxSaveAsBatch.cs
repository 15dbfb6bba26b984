using System;
using System.IO;
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// Saves an automation script: the batch file that runs the console program. Shows the output
    /// folder, the file name and a preview of the batch (the "rtbBatch" box); Text is the batch.
    /// </summary>
    public class AxSaveAsBatch : UserControl
    {
        #region Fields

        private readonly TextBox m_folder = new TextBox();
        private readonly TextBox m_fileName = new TextBox();
        private readonly RichTextBox rtbBatch = new RichTextBox();

        #endregion

        /// <summary>An empty batch.</summary>
        public AxSaveAsBatch()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            Button browse = new Button { Text = "...", Width = 30 };
            browse.Click += (s, e) => BrowseFolder();
            m_folder.Dock = m_fileName.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = "Output folder:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(m_folder, 1, 0);
            table.Controls.Add(browse, 2, 0);
            table.Controls.Add(new Label { Text = "File name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(m_fileName, 1, 1);
            rtbBatch.Name = "rtbBatch";
            rtbBatch.Dock = DockStyle.Fill;
            rtbBatch.WordWrap = true;
            table.Controls.Add(rtbBatch, 0, 2);
            table.SetColumnSpan(rtbBatch, 3);
            Controls.Add(table);
        }

        #region Properties

        /// <summary>Name of the batch file (".bat" is added when it has no extension).</summary>
        public string ScriptFilename
        {
            get { return m_fileName.Text; }
            set { m_fileName.Text = value ?? string.Empty; }
        }

        /// <summary>Folder the batch file is written to.</summary>
        public string ScriptOutputDirPath
        {
            get { return m_folder.Text; }
            set { m_folder.Text = value ?? string.Empty; }
        }

        /// <summary>The batch file's content.</summary>
        public override string Text
        {
            get { return rtbBatch.Text; }
            set { rtbBatch.Text = value ?? string.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes the batch that runs <paramref name="application"/> with
        /// <paramref name="arguments"/>; <paramref name="logFolder"/> is named in it as the folder of
        /// the console program's log.
        /// </summary>
        public void LoadOptions(string application, string arguments, string logFolder)
        {
            Text = "@echo off" + Environment.NewLine
                + "rem Log folder: \"" + logFolder + "\"" + Environment.NewLine
                + "\"" + application + "\" " + arguments + Environment.NewLine
                + "exit /b %ERRORLEVEL%" + Environment.NewLine;
        }

        /// <summary>
        /// Writes the batch into the output folder (made if missing); tells the user and returns
        /// false when the folder or name is missing or the file cannot be written.
        /// </summary>
        public bool Save()
        {
            if (ScriptOutputDirPath.Trim().Length == 0 || ScriptFilename.Trim().Length == 0)
            {
                MetroMessage.Warning(this, "Specify the output folder and the file name.", MessageBoxButtons.OK);
                return false;
            }
            string name = ScriptFilename.Trim();
            if (Path.GetExtension(name).Length == 0)
            {
                name += ".bat";
            }
            try
            {
                Directory.CreateDirectory(ScriptOutputDirPath);
                string path = Path.Combine(ScriptOutputDirPath, name);
                File.WriteAllText(path, Text);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException
                || ex is NotSupportedException)
            {
                MetroMessage.Exception(this, ex);
                return false;
            }
        }

        private void BrowseFolder()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = ScriptOutputDirPath;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    ScriptOutputDirPath = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}
