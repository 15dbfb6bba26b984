using System;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// A source control operation failed; the message says what and why.
    /// </summary>
    [Serializable]
    public class SourceControlErrorException : Exception
    {
        public SourceControlErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// An operation on <paramref name="folder"/> failed with <paramref name="response"/>'s error.
        /// </summary>
        public SourceControlErrorException(string message, ISourceControlFolder folder, ISourceControlResponse response)
            : base(message + (folder != null ? " (" + folder.Name + ")" : string.Empty)
                + (response != null && !string.IsNullOrEmpty(response.ErrorMessage) ? Environment.NewLine + response.ErrorMessage : string.Empty))
        {
        }
    }
}
