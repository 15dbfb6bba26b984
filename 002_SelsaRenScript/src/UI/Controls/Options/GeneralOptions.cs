/*
 * Edits the general settings (startup action, recent-project count, theme and telemetry) held on
 * shared singleton option objects. The fields capture settings at construction as the undo
 * baseline. LoadOptions must run before SetDefaults or CancelChanges, since it binds the theme and
 * telemetry controls those methods dereference. SaveOptions writes the spin value back, and
 * CancelChanges restores the captured baseline.
 */
using SelsaRen.Common.Configuration;
using SelsaRen.Common.ReactiveTelemetry;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.UI.Controls.Options
{
    public partial class GeneralOptions: DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Undo baselines are read once when the control is built, and CancelChanges writes them
        /// back.
        /// </summary>
        int nudRecentValue = ApplicationOptions.Instance.RecentCount;
        string PreviousTheme = GuiOptions.Instance.Theme;
        bool PreviousTelemetryState = ApplicationOptions.Instance.TelemetryOn;

        public GeneralOptions()
        {
            InitializeComponent();
            SetIcons();
        }

        /// <summary>
        /// Sets the icons
        /// </summary>
        void SetIcons()
        {
            axInfoTipMaximumItems.Icon = Icons.Tooltip.Small();
            axInfoTipStartupAction.Icon = Icons.Tooltip.Small();
        }

        /// <summary>
        /// Loads options
        /// </summary>       
        internal void LoadOptions()
        {
            //Startup options
            startupActionOption.LoadOptions();
            nudRecentCount.Value = ApplicationOptions.Instance.RecentCount;
            lblStartUpAction.Text = GuiStrings.StartupAction;
            axInfoTipStartupAction.HeaderText = GuiStrings.StartupAction;
            axInfoTipStartupAction.Description = GuiStrings.StartupActionDesc;
            axInfoTipMaximumItems.HeaderText = Tooltips.RecentMaximumItems;
            axInfoTipMaximumItems.Description = Tooltips.RecentMaximumItemsDesc;
            lblRecentProjects.Text = GuiStrings.RecentProjects;
            // This binds the telemetry control to the shared options, which CancelChanges needs to
            // be non-null.
            telemetryOptions1.TelemetryOption = ApplicationOptions.Instance;

            //Themes options
            ApplyThemes();
        }

        /// <summary>
        /// Saves user changes to application.
        /// </summary>
        internal void SaveOptions()
        {
            //Startup options
            startupActionOption.SaveOptions();
            // The spin editor takes whole numbers up to 15 and its text box is disabled, so the
            // int cast drops no fraction.
            ApplicationOptions.Instance.RecentCount = (int)nudRecentCount.Value;

            //Themes
            ApplyThemes();
        }

        /// <summary>
        /// Appies themes
        /// </summary>
        void ApplyThemes()
        {
            // A null theme becomes the default before binding, so the chooser starts from a set
            // theme.
            if (GuiOptions.Instance.Theme == null)
                GuiOptions.Instance.Theme = Theming.GetDefaultTheme();
            themeChooser.ThemeOptions = GuiOptions.Instance;
        }

        /// <summary>
        /// Sets default properties
        /// </summary>
        public void SetDefaults()
        {
            // PreviousTheme keeps the theme seen at construction, so a later CancelChanges undoes
            // both a picked theme and this reset.
            startupActionOption.SetDefault();
            // This moves the baseline, so a later CancelChanges restores RecentCount as it stands
            // now rather than at construction. The spin value itself is left unchanged.
            nudRecentValue = ApplicationOptions.Instance.RecentCount;
            themeChooser.ThemeOptions.Theme = Theming.GetDefaultTheme();
        }

        /// <summary>
        /// Undoes changes user has made
        /// </summary>
        public void CancelChanges()
        {
            // After LoadOptions the chooser's options object is GuiOptions.Instance, so both sides
            // of this chain set the theme captured at construction on one object.
            themeChooser.ThemeOptions.Theme = GuiOptions.Instance.Theme = PreviousTheme;
            startupActionOption.CancelChanges();
            nudRecentCount.Value = ApplicationOptions.Instance.RecentCount = nudRecentValue;
            telemetryOptions1.TelemetryOption.TelemetryOn = PreviousTelemetryState;
        }
    }
}
