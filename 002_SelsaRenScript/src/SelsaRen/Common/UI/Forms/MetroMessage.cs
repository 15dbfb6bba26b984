using System;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>
    /// The program's message boxes: information, warning, question and error, with the product's
    /// caption. The owner may be any object; a window owns the box, anything else is ignored.
    /// </summary>
    public static class MetroMessage
    {
        #region Fields

        /// <summary>Caption of every message box.</summary>
        private const string Caption = "SelsaRen Script";

        #endregion

        #region Info

        /// <summary>Shows an information message with an OK button.</summary>
        public static DialogResult Info(object owner, string text)
        {
            return Show(owner, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Shows an information message with an OK button, owned by no window.</summary>
        public static DialogResult Info(string text)
        {
            return Info(null, text);
        }

        #endregion

        #region Warning

        /// <summary>Shows a warning with the given buttons.</summary>
        public static DialogResult Warning(object owner, string text, MessageBoxButtons buttons)
        {
            return Show(owner, text, buttons, MessageBoxIcon.Warning);
        }

        /// <summary>Shows a warning with the given buttons, owned by no window.</summary>
        public static DialogResult Warning(string text, MessageBoxButtons buttons)
        {
            return Warning(null, text, buttons);
        }

        #endregion

        #region Question

        /// <summary>Asks a question; returns the button the user chose.</summary>
        public static DialogResult Question(object owner, string text, MessageBoxButtons buttons)
        {
            return Show(owner, text, buttons, MessageBoxIcon.Question);
        }

        #endregion

        #region Exception

        /// <summary>Shows the message of an exception as an error.</summary>
        public static DialogResult Exception(object owner, Exception ex)
        {
            return Show(owner, ex == null ? string.Empty : ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows the message of an exception as an error, owned by no window.</summary>
        public static DialogResult Exception(Exception ex)
        {
            return Exception(null, ex);
        }

        #endregion

        private static DialogResult Show(object owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            IWin32Window window = owner as IWin32Window;
            Control control = owner as Control;
            if (control != null && control.IsDisposed)
            {
                window = null;
            }
            return window == null
                ? MessageBox.Show(text ?? string.Empty, Caption, buttons, icon)
                : MessageBox.Show(window, text ?? string.Empty, Caption, buttons, icon);
        }
    }
}
