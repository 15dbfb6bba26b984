using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Script;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Controls.Options;

namespace SelsaRen.Common.SourceControl.UI
{
    /// <summary>
    /// The application options dialog: the General page (startup action, recent projects, theme,
    /// telemetry) and the Script tags page. OK saves every page and the options files; Cancel
    /// undoes the pages' changes; Defaults resets the pages.
    /// </summary>
    /// <remarks>
    /// Compiled in the program's project because its pages are the program's own controls.
    /// </remarks>
    public class OptionsForm : Form
    {
        #region Fields

        private readonly ApplicationOptions m_options;
        private readonly GeneralOptions m_general = new GeneralOptions();
        private readonly ScriptTagsOptions m_tags = new ScriptTagsOptions();

        #endregion

        /// <summary>A dialog for <paramref name="options"/>; <paramref name="databaseInfo"/> is the project's connection.</summary>
        public OptionsForm(CurrentSession databaseInfo, ApplicationOptions options)
        {
            m_options = options;
            Text = "Options";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(720, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            AddPage(tabs, "General", m_general);
            AddPage(tabs, "Script tags", m_tags);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            Button defaults = new Button { Text = "Defaults" };
            ok.Click += (s, e) => SaveAll();
            cancel.Click += (s, e) => m_general.CancelChanges();
            defaults.Click += (s, e) =>
            {
                m_general.SetDefaults();
                m_tags.SetDefault();
            };
            buttons.Controls.AddRange(new Control[] { cancel, ok, defaults });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(tabs);
            Controls.Add(buttons);

            m_general.LoadOptions();
            m_tags.LoadOptions();
        }

        private void SaveAll()
        {
            m_general.SaveOptions();
            m_tags.SaveOptions();
            m_options.Save();
            GuiOptions.Instance.SaveGuiOptions();
            DialogResult = DialogResult.OK;
        }

        private static void AddPage(TabControl tabs, string caption, Control page)
        {
            TabPage tab = new TabPage(caption);
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            tabs.TabPages.Add(tab);
        }
    }
}
