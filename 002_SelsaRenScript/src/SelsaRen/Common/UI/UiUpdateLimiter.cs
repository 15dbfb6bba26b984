using System.Diagnostics;

namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Thins out frequent progress updates: at most one redraw per <see cref="Interval"/>.
    /// </summary>
    public class UiUpdateLimiter
    {
        #region Fields

        /// <summary>Shortest time between two redraws, in milliseconds.</summary>
        private const int Interval = 100;

        private readonly Stopwatch m_watch = new Stopwatch();
        private bool m_first = true;

        #endregion

        /// <summary>
        /// True for the first call after creation or <see cref="Reset"/>, and afterwards once the
        /// interval has passed since the last true.
        /// </summary>
        public bool UpdateNeeded()
        {
            if (m_first || m_watch.ElapsedMilliseconds >= Interval)
            {
                m_first = false;
                m_watch.Restart();
                return true;
            }
            return false;
        }

        /// <summary>Lets the next call redraw at once.</summary>
        public void Reset()
        {
            m_first = true;
        }
    }
}
