using System;

namespace SelsaRen.Common.SourceControl.Exceptions
{
    /// <summary>
    /// An argument is missing or not valid.
    /// </summary>
    public class InvalidArgumentException : Exception
    {
        /// <summary>
        /// Creates the exception with a message.
        /// </summary>
        public InvalidArgumentException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with a message and its cause.
        /// </summary>
        public InvalidArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
