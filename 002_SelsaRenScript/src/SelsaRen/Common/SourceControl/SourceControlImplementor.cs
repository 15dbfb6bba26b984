using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>
    /// The base of the drivers' implementors: keeps the root folder and the change set of a session,
    /// and turns the connection string into the parameters the driver logs in with.
    /// </summary>
    public abstract class SourceControlImplementor : ISourceControlImplementor
    {
        #region Fields

        private ISourceControlFolder m_root;
        private ISourceControlChangeSet m_changeSet;

        #endregion

        #region Methods - Public

        /// <summary>
        /// Logs in: the connection string becomes <see cref="ConnectionParameters"/>, and the
        /// session starts with no loaded tree and an empty change set.
        /// </summary>
        public void Login(string connectionString, string localPath, bool connectToRemote, int timeout, bool option1, bool option2, bool option3)
        {
            Login(new ConnectionParameters(connectionString), localPath, connectToRemote);
            m_changeSet = null;
            Invalidate();
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        public abstract void Logout();

        /// <summary>
        /// Drops the loaded tree; the root is built again when next used.
        /// </summary>
        public virtual void Invalidate()
        {
            if (m_root != null)
            {
                m_root.Invalidate();
            }
            m_root = null;
        }

        /// <summary>
        /// Sets the folder where the client stores its own data; only drivers that keep such data
        /// override it.
        /// </summary>
        public virtual void SetClientLocalPath(string clientLocalPath, string connectionString)
        {
        }

        /// <summary>
        /// Removes the mapping of a local path; only drivers that map folders override it.
        /// </summary>
        public virtual void RemoveMapping(string localPath)
        {
        }

        #endregion

        #region Methods - Protected

        /// <summary>
        /// Logs in with the parsed connection parameters.
        /// </summary>
        protected abstract void Login(ConnectionParameters connectionParameters, string localRepositoryPath, bool connectToRemote);

        /// <summary>
        /// Builds the root folder of the repository.
        /// </summary>
        protected abstract ISourceControlFolder CreateRoot();

        /// <summary>
        /// Builds the change set of the session.
        /// </summary>
        protected abstract ISourceControlChangeSet CreateChangeset();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the root folder, built on first use; null when the driver finds none.
        /// </summary>
        public ISourceControlFolder Root
        {
            get
            {
                if (m_root == null)
                {
                    m_root = CreateRoot();
                }
                return m_root;
            }
        }

        /// <summary>
        /// Gets the change set of the session, built on first use.
        /// </summary>
        public ISourceControlChangeSet ChangeSet
        {
            get
            {
                if (m_changeSet == null)
                {
                    m_changeSet = CreateChangeset();
                }
                return m_changeSet;
            }
        }

        /// <summary>
        /// Gets or sets the local path of the repository root.
        /// </summary>
        public abstract string LocalPath { get; set; }

        /// <summary>
        /// Gets the login name.
        /// </summary>
        public abstract string LoginName { get; }

        /// <summary>
        /// Gets whether labels are supported.
        /// </summary>
        public abstract bool IsLabelsSupported { get; }

        /// <summary>
        /// Gets the longest commit comment allowed.
        /// </summary>
        public abstract int CommentMaxLength { get; }

        /// <summary>
        /// Gets or sets the active branch.
        /// </summary>
        public abstract string Activebranch { get; set; }

        #endregion
    }
}
