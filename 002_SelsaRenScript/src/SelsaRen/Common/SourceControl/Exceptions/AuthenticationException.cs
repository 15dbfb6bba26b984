using System;

namespace SelsaRen.Common.SourceControl.Exceptions
{
    /// <summary>
    /// Logging in to source control failed.
    /// </summary>
    public class AuthenticationException : Exception
    {
        /// <summary>
        /// Creates the exception with a message.
        /// </summary>
        public AuthenticationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with a message and its cause.
        /// </summary>
        public AuthenticationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
