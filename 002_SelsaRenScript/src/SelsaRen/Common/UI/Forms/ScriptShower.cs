using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>
    /// Shows a script in a <see cref="SqlEditor"/>; it may let the user run the script against a
    /// database, save it to a file or copy it.
    /// </summary>
    public class ScriptShower : Form
    {
        #region Fields

        private readonly SqlEditor m_editor = new SqlEditor();
        private readonly IDatabaseInfo m_databaseInfo;
        private readonly string m_fileName;

        #endregion

        /// <summary>
        /// A window showing <paramref name="scriptText"/>.
        /// </summary>
        /// <param name="scriptText">The script.</param>
        /// <param name="databaseInfo">Database the script may run against (null: none).</param>
        /// <param name="allowExecute">Whether an Execute button is offered (needs a database).</param>
        /// <param name="fileName">File the Save button offers first (null: none).</param>
        /// <param name="allowSave">Whether a Save button is offered.</param>
        /// <param name="allowCopy">Whether a Copy button is offered.</param>
        public ScriptShower(string scriptText, IDatabaseInfo databaseInfo, bool allowExecute, string fileName,
            bool allowSave, bool allowCopy)
        {
            m_databaseInfo = databaseInfo;
            m_fileName = fileName;
            Text = "Script";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button close = AddButton(buttons, "Close", (s, e) => Close());
            CancelButton = close;
            if (allowCopy)
            {
                AddButton(buttons, "Copy", (s, e) => CopyScript());
            }
            if (allowSave)
            {
                AddButton(buttons, "Save", (s, e) => SaveScript());
            }
            if (allowExecute && databaseInfo != null)
            {
                AddButton(buttons, "Execute", (s, e) => ExecuteScript());
            }
            m_editor.Dock = DockStyle.Fill;
            Controls.Add(m_editor);
            Controls.Add(buttons);
            ScriptText = scriptText;
        }

        #region Properties

        /// <summary>The script as it stands in the editor.</summary>
        public string ScriptText
        {
            get { return m_editor.Text; }
            set { m_editor.Text = value; }
        }

        /// <summary>Whether the script may be edited.</summary>
        public bool ReadOnly
        {
            get { return m_editor.ReadOnly; }
            set { m_editor.ReadOnly = value; }
        }

        /// <summary>Whether the user ran the script successfully.</summary>
        public bool IsScriptExecuted { get; private set; }

        #endregion

        #region Methods

        private void CopyScript()
        {
            if (ScriptText.Length > 0)
            {
                Clipboard.SetText(ScriptText);
            }
        }

        private void SaveScript()
        {
            string path = DialogHelper.ShowSaveFileDialog(this, "Save script", "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*",
                m_fileName, m_fileName == null ? null : System.IO.Path.GetDirectoryName(m_fileName));
            if (path != null)
            {
                System.IO.File.WriteAllText(path, ScriptText);
            }
        }

        /// <summary>Runs the script batch by batch (batches split at GO lines).</summary>
        private void ExecuteScript()
        {
            CurrentSession session = new CurrentSession(m_databaseInfo);
            try
            {
                using (new SourceControl.UI.WaitingOperation(this))
                using (SqlConnection connection = new SqlConnection(session.ConnectionString))
                {
                    connection.Open();
                    foreach (string batch in Regex.Split(ScriptText, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        if (batch.Trim().Length == 0)
                        {
                            continue;
                        }
                        using (SqlCommand command = new SqlCommand(batch, connection))
                        {
                            command.CommandTimeout = session.ExecutionTimeout;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                IsScriptExecuted = true;
                MetroMessage.Info(this, "The script was executed successfully.");
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException)
            {
                MetroMessage.Exception(this, ex);
            }
        }

        private static Button AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        #endregion
    }
}
