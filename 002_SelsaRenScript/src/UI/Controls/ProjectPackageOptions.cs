using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Project options page of the package (C# solution, executable installer): what the package
    /// shows about itself, and what it does on an error. Used like
    /// <see cref="ProjectStructureOptions"/>; CheckOptions refuses a checked item without its text.
    /// </summary>
    internal class ProjectPackageOptions : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Caption, ProjectOptions flag and ProjectOptions text (null: a flag alone) of every row.
        /// </summary>
        private static readonly string[,] s_items =
        {
            { "Author", "PackIsAuthor", "PackAuthor" },
            { "Copyright", "PackIsCopyright", "PackCopyright" },
            { "Legal", "PackIsLegal", "PackLegal" },
            { "Comments", "PackIsComments", "PackComments" },
            { "Default database", "PackIsDefaultDb", "PackDefaultDb" },
            { "Show the application name", "PackIsAppName", null },
            { "Show the date and time", "PackIsDataTime", null }
        };

        /// <summary>
        /// What the package does on an error, in PackTransaction order ("1", "2", "3").
        /// </summary>
        private static readonly string[] s_onError = { "Abort", "Ignore the error", "Ask the user" };

        private readonly List<CheckEdit> m_boxes = new List<CheckEdit>();
        private readonly List<TextEdit> m_texts = new List<TextEdit>();
        private ProjectOptions m_options;
        private ComboBoxEdit m_cmbOnError;

        #endregion

        #region Properties

        /// <summary>
        /// The options the page edits.
        /// </summary>
        public ProjectOptions Options
        {
            get { return m_options; }
            set { m_options = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the page (again, when called again).
        /// </summary>
        public void Init()
        {
            SuspendLayout();
            Controls.Clear();
            m_boxes.Clear();
            m_texts.Clear();
            int top = 8;
            for (int i = 0; i < s_items.GetLength(0); i++, top += 26)
            {
                CheckEdit box = new CheckEdit();
                box.Properties.Caption = s_items[i, 0];
                box.Location = new Point(8, top);
                box.Size = new Size(200, 20);
                Controls.Add(box);
                m_boxes.Add(box);
                TextEdit text = null;
                if (s_items[i, 2] != null)
                {
                    text = new TextEdit();
                    text.Location = new Point(212, top);
                    text.Size = new Size(300, 20);
                    Controls.Add(text);
                }
                m_texts.Add(text);
            }
            LabelControl label = new LabelControl();
            label.Text = "On an error:";
            label.Location = new Point(8, top + 3);
            m_cmbOnError = new ComboBoxEdit();
            m_cmbOnError.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbOnError.Items.AddRange(s_onError);
            m_cmbOnError.Location = new Point(212, top);
            m_cmbOnError.Size = new Size(200, 20);
            Controls.Add(label);
            Controls.Add(m_cmbOnError);
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the options' values.
        /// </summary>
        public void LoadOptions()
        {
            ShowValues(m_options);
        }

        /// <summary>
        /// Writes the page back to the options.
        /// </summary>
        public void SaveOptions()
        {
            for (int i = 0; i < m_boxes.Count; i++)
            {
                Property(i, 1).SetValue(m_options, m_boxes[i].Checked, null);
                if (m_texts[i] != null)
                {
                    Property(i, 2).SetValue(m_options, m_texts[i].Text, null);
                }
            }
            m_options.PackTransaction = (m_cmbOnError.SelectedIndex + 1).ToString();
        }

        /// <summary>
        /// Shows the values of new options (saved only by SaveOptions).
        /// </summary>
        public void SetDefault()
        {
            ShowValues(new ProjectOptions());
        }

        /// <summary>
        /// False, after telling the user, when a checked item has no text.
        /// </summary>
        public bool CheckOptions()
        {
            for (int i = 0; i < m_boxes.Count; i++)
            {
                if (m_boxes[i].Checked && m_texts[i] != null && m_texts[i].Text.Trim().Length == 0)
                {
                    MetroMessage.Info(this, string.Format(strings.SpecifyOrUncheckOption, s_items[i, 0]));
                    m_texts[i].Focus();
                    return false;
                }
            }
            return true;
        }

        private void ShowValues(ProjectOptions options)
        {
            for (int i = 0; i < m_boxes.Count; i++)
            {
                m_boxes[i].Checked = (bool)Property(i, 1).GetValue(options, null);
                if (m_texts[i] != null)
                {
                    m_texts[i].Text = (string)Property(i, 2).GetValue(options, null);
                }
            }
            // Values other than 1 and 2 ask the user, as the package does.
            int onError;
            int.TryParse(options.PackTransaction, out onError);
            m_cmbOnError.SelectedIndex = onError == 1 || onError == 2 ? onError - 1 : 2;
        }

        private static PropertyInfo Property(int row, int column)
        {
            return typeof(ProjectOptions).GetProperty(s_items[row, column]);
        }

        #endregion
    }
}
