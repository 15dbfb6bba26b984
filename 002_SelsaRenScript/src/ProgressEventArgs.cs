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
        /// <param name="item">The item being worked on, or null.</param>
        /// <param name="itemPercent">Progress of the item, or -1 when not known.</param>
        public ProgressEventArgs(string message, int percent, object item, int itemPercent)
        {
            Message = message;
            Percent = percent;
            Item = item;
            ItemPercent = itemPercent;
        }

        public string Message { get; private set; }

        public int Percent { get; private set; }

        public object Item { get; private set; }

        public int ItemPercent { get; private set; }
    }
}
