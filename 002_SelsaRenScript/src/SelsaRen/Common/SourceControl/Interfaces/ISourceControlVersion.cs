using System;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// One version (revision) of an item.
    /// </summary>
    public interface ISourceControlVersion
    {
        /// <summary>Gets the version number.</summary>
        long VersionNumber { get; }

        /// <summary>Gets the commit comment.</summary>
        string Comment { get; }

        /// <summary>Gets the commit date.</summary>
        DateTime Date { get; }

        /// <summary>Gets the login of the author.</summary>
        string UserLogin { get; }

        /// <summary>Gets the name of the author.</summary>
        string UserName { get; }

        /// <summary>Debug text, indented by alignPosition tabs.</summary>
        string ToString(int alignPosition, string paramName);
    }
}
