using System;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// An error of a command-line run; CliProcessor prints its message and ends the run with
    /// ExitCode.
    /// </summary>
    public class CliException : Exception
    {
        #region Fields

        private readonly int m_exitCode;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the error with the exit code the run ends with.
        /// </summary>
        public CliException(int exitCode, string message)
            : base(message)
        {
            m_exitCode = exitCode;
        }

        /// <summary>
        /// Creates the error with the exit code and the exception that caused it.
        /// </summary>
        public CliException(int exitCode, string message, Exception innerException)
            : base(message, innerException)
        {
            m_exitCode = exitCode;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The process exit code of the failed run.
        /// </summary>
        public int ExitCode
        {
            get { return m_exitCode; }
        }

        #endregion
    }
}
