using System.Windows.Forms;
using SelsaRen.Common.ReactiveTelemetry;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// The check box that switches usage data on or off in <see cref="TelemetryOption"/>.
    /// </summary>
    public class TelemetryOptions : UserControl
    {
        #region Fields

        private readonly CheckBox m_on = new CheckBox();
        private ITelemetryOptions m_option;

        #endregion

        /// <summary>An unchecked box bound to nothing.</summary>
        public TelemetryOptions()
        {
            m_on.Text = "Send anonymous usage data (kept on this machine)";
            m_on.AutoSize = true;
            m_on.CheckedChanged += (s, e) =>
            {
                if (m_option != null)
                {
                    m_option.TelemetryOn = m_on.Checked;
                }
            };
            Controls.Add(m_on);
            Height = 24;
        }

        /// <summary>The options edited; setting them shows their choice.</summary>
        public ITelemetryOptions TelemetryOption
        {
            get { return m_option; }
            set
            {
                m_option = null;
                m_on.Checked = value != null && value.TelemetryOn;
                m_option = value;
            }
        }
    }
}
