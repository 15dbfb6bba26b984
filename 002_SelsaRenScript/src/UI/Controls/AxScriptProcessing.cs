using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// The additional scripts page: a T-SQL script run before the generated script and one run after
    /// it, each either none, typed in (embedded) or read from a file (external).
    /// </summary>
    internal class AxScriptProcessing : XtraUserControl
    {
        #region Nested types

        /// <summary>
        /// The editors of one additional script.
        /// </summary>
        private sealed class ScriptSection
        {
            private readonly string m_name;
            private readonly RadioButton m_none = new RadioButton { Text = "None", AutoSize = true };
            private readonly RadioButton m_embedded = new RadioButton { Text = "Embedded script", AutoSize = true };
            private readonly RadioButton m_external = new RadioButton { Text = "External file", AutoSize = true };
            private readonly TextBox m_script = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            private readonly TextEdit m_file = new TextEdit();
            private readonly SimpleButton m_browse = new SimpleButton { Text = "...", Width = 28 };

            public ScriptSection(string name, Control host)
            {
                m_name = name;
                GroupControl group = new GroupControl { Text = name, Dock = DockStyle.Fill };
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.Controls.Add(m_none, 0, 0);
                table.Controls.Add(m_embedded, 0, 1);
                table.Controls.Add(m_script, 1, 1);
                table.SetColumnSpan(m_script, 2);
                table.Controls.Add(m_external, 0, 2);
                table.Controls.Add(m_file, 1, 2);
                table.Controls.Add(m_browse, 2, 2);
                m_script.Dock = DockStyle.Fill;
                m_file.Dock = DockStyle.Fill;
                group.Controls.Add(table);
                host.Controls.Add(group);

                m_none.CheckedChanged += (s, e) => UpdateEnabled();
                m_embedded.CheckedChanged += (s, e) => UpdateEnabled();
                m_external.CheckedChanged += (s, e) => UpdateEnabled();
                m_browse.Click += Browse_Click;
            }

            public ScriptProcessing Mode
            {
                get
                {
                    return m_embedded.Checked ? ScriptProcessing.Embeded
                        : m_external.Checked ? ScriptProcessing.External : ScriptProcessing.None;
                }
            }

            public string Script
            {
                get { return m_script.Text; }
            }

            public string File
            {
                get { return m_file.Text; }
            }

            public void Load(ScriptProcessing mode, string script, string file)
            {
                m_none.Checked = mode == ScriptProcessing.None;
                m_embedded.Checked = mode == ScriptProcessing.Embeded;
                m_external.Checked = mode == ScriptProcessing.External;
                m_script.Text = script ?? string.Empty;
                m_file.Text = file ?? string.Empty;
                UpdateEnabled();
            }

            /// <summary>
            /// "" when the chosen script can be used, else the problem.
            /// </summary>
            public string Check()
            {
                if (Mode == ScriptProcessing.Embeded && m_script.Text.Trim().Length == 0)
                {
                    return string.Format("Type the {0} or choose None", m_name.ToLowerInvariant());
                }

                if (Mode == ScriptProcessing.External && !System.IO.File.Exists(m_file.Text))
                {
                    return string.Format("Choose an existing file for the {0} or choose None", m_name.ToLowerInvariant());
                }

                return string.Empty;
            }

            private void UpdateEnabled()
            {
                m_script.Enabled = m_embedded.Checked;
                m_file.Enabled = m_browse.Enabled = m_external.Checked;
            }

            private void Browse_Click(object sender, EventArgs e)
            {
                string path = DialogHelp.ShowOpenFileDialog("Choose the " + m_name.ToLowerInvariant(),
                    "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*", m_file.Text, GuiOptions.GetDefaultWorkingDirectory());
                if (!string.IsNullOrEmpty(path))
                {
                    m_file.Text = path;
                }
            }
        }

        #endregion

        #region Fields

        private ProjectOptions m_options;
        private ScriptSection m_preScript;
        private ScriptSection m_postScript;

        #endregion

        #region Constructor

        public AxScriptProcessing()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            Panel prePanel = new Panel { Dock = DockStyle.Fill };
            Panel postPanel = new Panel { Dock = DockStyle.Fill };
            table.Controls.Add(prePanel, 0, 0);
            table.Controls.Add(postPanel, 0, 1);
            m_preScript = new ScriptSection("Pre-script", prePanel);
            m_postScript = new ScriptSection("Post-script", postPanel);
            Controls.Add(table);
            Name = "AxScriptProcessing";
            Size = new System.Drawing.Size(600, 400);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the additional scripts of the options; SaveOptions writes back to them.
        /// </summary>
        public void LoadOption(ProjectOptions options)
        {
            m_options = options;
            m_preScript.Load(options.PreScriptMode, options.PreScriptEmbeded, options.PreScriptFile);
            m_postScript.Load(options.PostScriptMode, options.PostScriptEmbeded, options.PostScriptFile);
        }

        public void SaveOptions()
        {
            if (m_options == null)
            {
                return;
            }

            m_options.PreScriptMode = m_preScript.Mode;
            m_options.PreScriptEmbeded = m_preScript.Script;
            m_options.PreScriptFile = m_preScript.File;
            m_options.PostScriptMode = m_postScript.Mode;
            m_options.PostScriptEmbeded = m_postScript.Script;
            m_options.PostScriptFile = m_postScript.File;
        }

        /// <summary>
        /// True when both scripts can be used; otherwise tells the user what is wrong.
        /// </summary>
        public bool ValidateOptions()
        {
            string problem = m_preScript.Check();
            if (problem.Length == 0)
            {
                problem = m_postScript.Check();
            }

            if (problem.Length > 0)
            {
                MetroMessage.Info(this, problem);
                return false;
            }

            return true;
        }

        #endregion
    }
}
