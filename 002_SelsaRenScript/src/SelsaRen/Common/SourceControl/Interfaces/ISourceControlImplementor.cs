namespace SelsaRen.Common.SourceControl.Interfaces
{
    /// <summary>
    /// A source control driver's session with one repository.
    /// </summary>
    public interface ISourceControlImplementor
    {
        #region Properties

        /// <summary>
        /// Gets the root folder of the repository; null when there is none.
        /// </summary>
        ISourceControlFolder Root { get; }

        /// <summary>
        /// Gets the change set of the session.
        /// </summary>
        ISourceControlChangeSet ChangeSet { get; }

        /// <summary>
        /// Gets or sets the local path of the repository root.
        /// </summary>
        string LocalPath { get; set; }

        /// <summary>
        /// Gets the login name of the session.
        /// </summary>
        string LoginName { get; }

        /// <summary>
        /// Gets whether labels are supported.
        /// </summary>
        bool IsLabelsSupported { get; }

        /// <summary>
        /// Gets the longest commit comment allowed.
        /// </summary>
        int CommentMaxLength { get; }

        /// <summary>
        /// Gets or sets the active branch.
        /// </summary>
        string Activebranch { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Logs in with a "key=value;..." connection string; the local path is the working folder.
        /// The timeout (seconds) and the three options are for drivers that need them.
        /// </summary>
        void Login(string connectionString, string localPath, bool connectToRemote, int timeout, bool option1, bool option2, bool option3);

        /// <summary>
        /// Ends the session.
        /// </summary>
        void Logout();

        /// <summary>
        /// Drops the loaded repository tree, so it is loaded again when next used.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Sets the folder where the client keeps its own data for a connection.
        /// </summary>
        void SetClientLocalPath(string clientLocalPath, string connectionString);

        /// <summary>
        /// Removes the mapping of a local path onto the repository.
        /// </summary>
        void RemoveMapping(string localPath);

        #endregion
    }
}
