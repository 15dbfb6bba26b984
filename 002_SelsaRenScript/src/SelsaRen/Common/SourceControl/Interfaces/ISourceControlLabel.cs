using System;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// A label put on a version.
    /// </summary>
    public interface ISourceControlLabel
    {
        /// <summary>Gets the label name.</summary>
        string Name { get; }

        /// <summary>Gets the login of the user who labelled.</summary>
        string UserLogin { get; }

        /// <summary>Gets the name of the user who labelled.</summary>
        string UserName { get; }

        /// <summary>Gets the label comment.</summary>
        string Comment { get; }

        /// <summary>Gets the labelled version number.</summary>
        long VersionNumber { get; }

        /// <summary>Gets the label date.</summary>
        DateTime Date { get; }

        /// <summary>Debug text, indented by alignPosition tabs.</summary>
        string ToString(int alignPosition, string paramName);
    }
}
