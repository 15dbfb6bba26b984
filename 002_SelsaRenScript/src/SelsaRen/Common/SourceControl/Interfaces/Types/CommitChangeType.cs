namespace SelsaRen.Common.SourceControl.Interfaces.Types
{
    /// <summary>
    /// The kind of a change queued for commit. Add/Edit are the same values as Addition/Modification.
    /// </summary>
    public enum CommitChangeType
    {
        /// <summary>Not known by the caller; the change set decides.</summary>
        None,

        /// <summary>A new file.</summary>
        Addition,

        /// <summary>A changed file.</summary>
        Modification,

        /// <summary>A deleted file.</summary>
        Deletion,

        /// <summary>Same as <see cref="Addition"/>.</summary>
        Add = Addition,

        /// <summary>Same as <see cref="Modification"/>.</summary>
        Edit = Modification
    }
}
