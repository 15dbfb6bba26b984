// Stand-in: the product's crash reporting sent reports to its maker. Here a crash is only written
// to the local log (Logger) and shown to the user; nothing leaves the machine.
using System;
using System.Windows.Forms;

namespace SelsaRen.Common.Logging
{
    /// <summary>
    /// Handles an exception that nothing else caught: logs it locally and tells the user.
    /// </summary>
    public static class ErrorHandlingSupport
    {
        /// <param name="owner">Window the message belongs to (may be null).</param>
        /// <param name="ex">The exception.</param>
        /// <param name="showMessage">Whether the user is shown the error.</param>
        public static void HandleCrash(IWin32Window owner, Exception ex, bool showMessage)
        {
            Logger.Exception(ex);
            if (showMessage)
            {
                MessageBox.Show(owner, ex.Message + Environment.NewLine + Environment.NewLine
                    + "Details were written to the log in " + Logger.LogFolder + ".",
                    "Unexpected error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
