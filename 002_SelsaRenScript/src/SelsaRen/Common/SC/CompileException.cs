using System;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// A generated package did not compile; <see cref="ErrorDetails"/> holds the compiler's messages.
    /// </summary>
    [Serializable]
    public class CompileException : Exception
    {
        public CompileException(string message, string errorDetails)
            : base(message)
        {
            ErrorDetails = errorDetails;
        }

        public string ErrorDetails { get; private set; }
    }
}
