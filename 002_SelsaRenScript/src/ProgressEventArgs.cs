using System;

namespace SelsaRen.Script
{
    /// <summary>
    /// A progress report: a message and how far the work is (percent).
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        /// <param name="message">What is being done.</param>
        /// <param name="percent">Progress of the whole work, 0 to 100.</param>
        /// <param name="item">Not kept: the callers pass null.</param>
        /// <param name="itemPercent">Not kept: the callers pass -1.</param>
        public ProgressEventArgs(string message, int percent, object item, int itemPercent)
        {
            Message = message;
            Percent = percent;
        }

        public string Message { get; private set; }

        public int Percent { get; private set; }
    }
}
