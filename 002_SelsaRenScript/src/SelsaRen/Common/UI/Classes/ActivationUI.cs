// The activation dialog talks to a stand-in of the maker's licence server (ActivationManager.Activate),
// which refuses every key: no licence is made here and the program stays the free edition.
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Activation;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.UI.Classes
{
    /// <summary>
    /// The About and Activate dialogs.
    /// </summary>
    public static class ActivationUI
    {
        #region Methods

        /// <summary>
        /// Shows the product, its version and the licence state.
        /// </summary>
        /// <param name="owner">Window that owns the dialog.</param>
        /// <param name="manager">Licence of the running product (may be null).</param>
        /// <param name="numberOfLicenses">Seats of the licence; negative when there is no valid licence.</param>
        public static void ShowAbout(IWin32Window owner, ActivationManager manager, int numberOfLicenses)
        {
            string licence = manager == null || numberOfLicenses < 0
                ? "Not activated (" + ActivationVersion.Free + " edition)"
                : manager.Version + " edition, " + numberOfLicenses + " licence(s)";
            ProductInfo product = ProductInfo.Instance;
            string text = product.ProductName + Environment.NewLine
                + "Version " + product.FormatVersion + Environment.NewLine + Environment.NewLine
                + "Licence: " + licence;
            MetroMessage.Info(owner, text);
        }

        /// <summary>
        /// Asks for an activation key and sends it to the licence server.
        /// </summary>
        /// <param name="owner">Window that owns the dialog.</param>
        /// <param name="manager">Licence of the running product.</param>
        /// <param name="trialExpired">Whether the dialog opens because the evaluation ended.</param>
        /// <returns>True when the product was activated; always false here.</returns>
        public static bool ShowActivation(IWin32Window owner, ActivationManager manager, bool trialExpired)
        {
            using (ActivationForm form = new ActivationForm(manager, trialExpired))
            {
                form.ShowDialog(owner);
                return form.Activated;
            }
        }

        #endregion

        /// <summary>
        /// The dialog that takes a key; it stays open until a key is accepted or the user closes it.
        /// </summary>
        private sealed class ActivationForm : Form
        {
            private readonly ActivationManager m_manager;
            private readonly TextBox m_key = new TextBox();
            private readonly Label m_result = new Label();

            public ActivationForm(ActivationManager manager, bool trialExpired)
            {
                m_manager = manager;
                Text = trialExpired ? "The evaluation period has ended - Activate" : "Activate";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                MinimizeBox = MaximizeBox = ShowInTaskbar = false;
                ClientSize = new Size(420, 130);
                Label label = new Label { Text = "Activation key:", AutoSize = true, Left = 12, Top = 16 };
                m_key.SetBounds(110, 12, 298, 22);
                m_result.SetBounds(12, 44, 396, 40);
                m_result.ForeColor = Color.DarkRed;
                Button activate = new Button { Text = "Activate" };
                activate.SetBounds(252, 96, 75, 24);
                activate.Click += (s, e) => TryActivate();
                Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
                close.SetBounds(333, 96, 75, 24);
                Controls.AddRange(new Control[] { label, m_key, m_result, activate, close });
                AcceptButton = activate;
                CancelButton = close;
            }

            public new bool Activated { get; private set; }

            private void TryActivate()
            {
                string message = "The licence manager is not available.";
                Activated = m_manager != null && m_manager.Activate(m_key.Text, out message);
                if (Activated)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                m_result.Text = message;
            }
        }
    }
}
