using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.CLI;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Types;

namespace SelsaRen.SourceControl.CLI
{
    /// <summary>
    /// Represents a CLI change set
    /// </summary>
    public class CLIControlChangeSet : ISourceControlChangeSet
    {
        /// <summary>
        /// Keyed by path, so each path can hold only one pending change; a second
        /// AddChangeForCommit for the same path throws and is reported as an error.
        /// </summary>
        private readonly Dictionary<string, CommitChangeType> m_pathsForCommit;

        private readonly CLIControlImplementor m_CLIImplementator;

        /// <summary>
        /// Initializes a new instance of the <see cref="CLIControlChangeSet" /> class.
        /// </summary>
        /// <param name="CLIImplementator">The CLI implementer.</param>
        public CLIControlChangeSet(CLIControlImplementor CLIImplementator)
        {
            m_CLIImplementator = CLIImplementator;
            m_pathsForCommit = new Dictionary<string, CommitChangeType>();
        }
        
        /// <summary>
        /// Commits changes on repository
        /// </summary>
        /// <param name="repositoryPath">Path to repository</param>
        /// <param name="comment">Commit comment</param>
        /// <param name="commitRemotely">Indicates is process remotely or not</param>
        /// <returns>Result of checkin</returns>
        public ISourceControlResponse CommitChanges(string repositoryPath, string comment, bool commitRemotely = false)
        {
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                List<string> addFilesList = new List<string>();
                List<string> modifyFilesList = new List<string>();
                List<string> deleteFilesList = new List<string>();


                foreach (var path in m_pathsForCommit)
                {
                    // IndexOf is ordinal and case-sensitive here, so a path differing only in case
                    // from repositoryPath is not stripped and is appended whole to the working
                    // copy root.
                    int indexOfRepoPath = path.Key.IndexOf(repositoryPath);
                    //Replace repository path
                    string newPath = indexOfRepoPath < 0 ? path.Key : path.Key.Remove(indexOfRepoPath, repositoryPath.Length);

                    // Plain concatenation, not a path combine: with Repository "C:\wc" and newPath
                    // "\a\b.txt" the result is "C:\wc\a\b.txt", so the separator must come from
                    // the remainder of the key.
                    string localTargetPath = m_CLIImplementator.Repository + newPath;

                    // Change types other than these three are skipped silently and never reach any
                    // command.
                    switch (path.Value)
                    {
                        case CommitChangeType.Addition:
                            CopyPath(path.Key, localTargetPath, true);
                            addFilesList.Add(newPath);
                            break;
                        case CommitChangeType.Modification:
                            CopyPath(path.Key, localTargetPath, true);
                            modifyFilesList.Add(newPath);
                            break;
                        case CommitChangeType.Deletion:
                            // File.Delete does not throw when the file is already gone, so a
                            // deletion queued twice through different paths still reaches the
                            // delete command.
                            File.Delete(localTargetPath);
                            deleteFilesList.Add(newPath);
                            break;
                    }
                }

                // The queue is cleared before any command runs, so if add, modify, delete, update
                // or commit then fails, the queued changes are lost rather than retried.
                m_pathsForCommit.Clear();

                string result = string.Empty;

                // Order matters: files must be added and deleted in the working copy before the
                // update and commit pick them up. Any non-empty output is treated as failure and
                // stops the sequence.
                result = RunCliCommand(CliCommands.Add, addFilesList);

                if (!string.IsNullOrEmpty(result))
                {
                    response.AddError(result);
                    return response;
                }

                result = RunCliCommand(CliCommands.Modify, modifyFilesList);

                if (!string.IsNullOrEmpty(result))
                {
                    response.AddError(result);
                    return response;
                }

                result = RunCliCommand(CliCommands.Delete, deleteFilesList);

                if (!string.IsNullOrEmpty(result))
                {
                    response.AddError(result);
                    return response;
                }

                // Update runs after the local changes are applied so the commit goes against the
                // latest repository state; the comment is passed even though update has no use for
                // it.
                string getCmd = CommandLineHelper.GetCommand(CliCommands.Update, null, comment);

                result = CommandLineHelper.RunCommand(getCmd, m_CLIImplementator.Repository);

                if (!string.IsNullOrEmpty(result))
                {
                    response.AddError(result);
                    return response;
                }

                string commitCmd = CommandLineHelper.GetCommand(CliCommands.Commit, null, comment);

                result = CommandLineHelper.RunCommand(commitCmd, m_CLIImplementator.Repository);

                if (!string.IsNullOrEmpty(result))
                {
                    response.AddError(result);
                    return response;
                }

                response.AddSuccess("Success!");
            }
            catch (Exception ex)
            {
                // Every exception, including copy failures, is reported with the "not a working
                // copy" message.
                response.AddError(SelsaRen.SourceControl.CLI.Properties.Resources.SVNCHECKINFILENOTWORKINGCOPY, repositoryPath, ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Adds change to be committed
        /// </summary>
        /// <param name="targetPath">Path on repository</param>
        /// <param name="changeType">Type of change: Add, Modify, Delete</param>
        /// <param name="resolutionType">Conflict resolution used when conflict detected</param>
        /// <returns>Result of adding the localPath to the commit list</returns>
        public ISourceControlResponse AddChangeForCommit(string targetPath, CommitChangeType changeType, string resolutionType = null)
        {
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                // Only queues the path; the file itself is copied or deleted later, in
                // CommitChanges.
                m_pathsForCommit.Add(targetPath, changeType);
            }
            catch (Exception ex)
            {
                response.AddError("Applying changes to working copy failed!", ExceptionHelper.GetExceptionInfo(ex));
            }

            return response;
        }

        /// <summary>
        /// Adds change to be committed
        /// </summary>
        /// <param name="sourcePath">Path to local working copy where changes are made</param>
        /// <param name="targetPath">Path on source control where changes should be applied</param>
        /// <param name="changeType">Type of change: Add, Modify, Delete</param>
        /// <param name="resolutionType">Conflict resolution used when conflict detected</param>
        /// <returns>Result of adding the local path to the commit list</returns>
        public ISourceControlResponse AddChangeForCommit(string sourcePath, string targetPath, CommitChangeType changeType, string resolutionType = null)
        {
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                // A change of unknown type (the exporter's new files) is resolved to an addition.
                changeType = changeType == CommitChangeType.None ? CommitChangeType.Addition : changeType;
                switch (changeType)
                {
                    case CommitChangeType.Addition:
                        // Unlike the other overload, this copies into targetPath right away, and
                        // the copy overwrites an existing file.
                        CopyPath(sourcePath, targetPath, true);
                        m_pathsForCommit.Add(targetPath, changeType);
                        break;
                    case CommitChangeType.Modification:
                        CopyPath(sourcePath, targetPath, true);
                        m_pathsForCommit.Add(targetPath, changeType);
                        break;
                    case CommitChangeType.Deletion:
                        File.Delete(targetPath);
                        m_pathsForCommit.Add(targetPath, changeType);
                        break;
                }
            }
            catch (Exception ex)
            {
                response.AddError("Applying changes to working copy failed!", ExceptionHelper.GetExceptionInfo(ex));
            }

            return response;
        }

        /// <summary>
        /// Reverts pending changes on local working copy
        /// </summary>
        /// <param name="offline">Indicates to work offline or online, by default it is off</param>
        public void RevertChanges(bool offline = true)
        {
            return;
        }

        /// <summary>
        /// The recursive flag is not used; only a single file is copied, after making sure its
        /// destination folder exists.
        /// </summary>
        private void CopyPath(string sourcePath, string destinationPath, bool recursive)
        {
            var path = Path.GetDirectoryName(destinationPath);

            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            FileInfo fi = new FileInfo(sourcePath);
            fi.CopyTo(destinationPath, true);
        }

        /// <summary>
        /// Each path is formatted and joined with a leading space; an empty list runs no command
        /// and returns empty, which the caller reads as success.
        /// </summary>
        private string RunCliCommand(CliCommands cmdType, List<string> paths)
        {
            string pathsForAdd = string.Empty;
            string cmd = string.Empty;

            foreach (var path in paths)
            {
                pathsForAdd = pathsForAdd + " " + CommandLineHelper.FormatFilePathBasedOnScType(path);
            }

            if (!string.IsNullOrEmpty(pathsForAdd))
            {
                cmd = CommandLineHelper.GetCommand(cmdType, pathsForAdd, null);
                return CommandLineHelper.RunCommand(cmd, m_CLIImplementator.Repository);
            }
            return string.Empty;
        }
    }
}
