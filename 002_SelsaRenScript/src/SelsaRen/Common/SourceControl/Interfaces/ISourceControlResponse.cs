namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The messages (errors, warnings, successes) that a source control operation reports.
    /// </summary>
    public interface ISourceControlResponse
    {
        /// <summary>
        /// Gets whether any error was reported.
        /// </summary>
        bool IsError { get; }

        /// <summary>
        /// Gets whether nothing at all was reported.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Gets the error messages, one a line.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Adds an error; with arguments the message is a format string.
        /// </summary>
        void AddError(string message, params object[] args);

        /// <summary>
        /// Adds a warning; with arguments the message is a format string.
        /// </summary>
        void AddWarning(string message, params object[] args);

        /// <summary>
        /// Adds a success message.
        /// </summary>
        void AddSuccess(string message);

        /// <summary>
        /// Appends every message of another response.
        /// </summary>
        void Join(ISourceControlResponse other);
    }
}
