using System;
using System.Windows.Forms;

namespace SelsaRen.Common.SourceControl.UI
{
    /// <summary>
    /// Shows the wait cursor over a window for as long as it lives (use it in a using block); the
    /// window's cursor comes back on Dispose.
    /// </summary>
    public sealed class WaitingOperation : IDisposable
    {
        #region Fields

        private readonly Control m_control;
        private readonly bool m_previousUseWaitCursor;
        private readonly Cursor m_previousCursor;
        private bool m_disposed;

        #endregion

        /// <summary>Starts waiting over <paramref name="owner"/> (may be null).</summary>
        public WaitingOperation(IWin32Window owner)
        {
            m_control = owner as Control;
            m_previousCursor = Cursor.Current;
            if (m_control != null && !m_control.IsDisposed)
            {
                m_previousUseWaitCursor = m_control.UseWaitCursor;
                m_control.UseWaitCursor = true;
            }
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>Ends waiting.</summary>
        public void Dispose()
        {
            if (m_disposed)
            {
                return;
            }
            m_disposed = true;
            if (m_control != null && !m_control.IsDisposed)
            {
                m_control.UseWaitCursor = m_previousUseWaitCursor;
            }
            Cursor.Current = m_previousCursor;
        }
    }
}
