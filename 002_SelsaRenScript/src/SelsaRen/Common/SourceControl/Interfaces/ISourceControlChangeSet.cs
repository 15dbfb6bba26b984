using SelsaRen.Common.SourceControl.Interfaces.Types;

namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// The changes queued for one commit.
    /// </summary>
    public interface ISourceControlChangeSet
    {
        /// <summary>
        /// Queues a change of a path in the working copy.
        /// </summary>
        ISourceControlResponse AddChangeForCommit(string targetPath, CommitChangeType changeType, string resolutionType = null);

        /// <summary>
        /// Applies a local file to a path in the working copy and queues the change.
        /// </summary>
        ISourceControlResponse AddChangeForCommit(string sourcePath, string targetPath, CommitChangeType changeType, string resolutionType = null);

        /// <summary>
        /// Commits the queued changes.
        /// </summary>
        ISourceControlResponse CommitChanges(string repositoryPath, string comment, bool commitRemotely = false);

        /// <summary>
        /// Reverts the pending changes of the working copy.
        /// </summary>
        void RevertChanges(bool offline = true);
    }

    /// <summary>
    /// Calls of the exporter that the change sets take in their own form.
    /// </summary>
    public static class SourceControlChangeSetExtensions
    {
        /// <summary>
        /// Commits the queued changes; the timeout (seconds) is the exporter's, the change sets run
        /// their commands to the end.
        /// </summary>
        public static ISourceControlResponse CommitChanges(this ISourceControlChangeSet changeSet, string repositoryPath, string comment, bool commitRemotely, int timeout)
        {
            return changeSet.CommitChanges(repositoryPath, comment, commitRemotely);
        }
    }
}
