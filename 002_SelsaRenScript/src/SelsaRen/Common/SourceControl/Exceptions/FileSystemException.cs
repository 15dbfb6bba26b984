using System;

namespace SelsaRen.Common.SourceControl.Exceptions
{
    /// <summary>
    /// A local file or folder can't be used.
    /// </summary>
    public class FileSystemException : Exception
    {
        /// <summary>
        /// Creates the exception with a message.
        /// </summary>
        public FileSystemException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with a message and its cause.
        /// </summary>
        public FileSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
