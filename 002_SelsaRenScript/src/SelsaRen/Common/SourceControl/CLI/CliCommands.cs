namespace SelsaRen.Common.SourceControl.CLI
{
    /// <summary>
    /// The commands a command-line source control driver runs; each has a template.
    /// </summary>
    public enum CliCommands
    {
        /// <summary>Gets the latest version into the repository.</summary>
        GetLatest,

        /// <summary>Adds new files.</summary>
        Add,

        /// <summary>Marks changed files.</summary>
        Modify,

        /// <summary>Deletes files.</summary>
        Delete,

        /// <summary>Updates the repository before a commit.</summary>
        Update,

        /// <summary>Commits with a comment.</summary>
        Commit
    }
}
