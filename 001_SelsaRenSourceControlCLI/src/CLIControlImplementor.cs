/*
 * Connects the CLI driver to the common source-control framework. Login records the local
 * repository path and reads the "repository" connection parameter, which CreateRoot then uses to
 * build the root folder item, and Logout clears the stored values. The LocalPath setter passes a
 * new path on to the root folder whenever one exists, so the root and the implementor stay in
 * step. Labels are reported as unsupported, and comment length is effectively unlimited.
 */
using System;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.CLI;
using SelsaRen.Common.SourceControl.Exceptions;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.SourceControl.CLI
{
    public class CLIControlImplementor : SourceControlImplementor
    {
        #region Constants

        /// <summary>
        /// Set to int.MaxValue so CommentMaxLength puts no practical limit on changeset comments.
        /// </summary>
        private const int COMMENT_MAX_LENGTH = int.MaxValue;

        #endregion

        #region Methods - Protected
        protected override void Login(ConnectionParameters connectionParameters, string localRepositoryPath, bool connectToRemote)
        {
            // An InvalidArgumentException raised while reading the parameters is rethrown as
            // AuthenticationException, with the original kept as the inner exception, so callers
            // see a login failure.
            try
            {
                m_localPath = localRepositoryPath;
                Repository = connectionParameters.GetValue("repository");
            }
            catch (InvalidArgumentException ex)
            {
                throw new AuthenticationException(Properties.Resources.SVNCOULDNTLOGINMISSINGPARAM, ex);
            }
        }

        protected override ISourceControlFolder CreateRoot()
        {
            // The root is built from the Repository value set in Login and has no parent; the
            // as-cast yields null if the created item is not a folder.
            return CLIControlItem.CreateInstance(Repository, null, this) as ISourceControlFolder;
        }

        protected override ISourceControlChangeSet CreateChangeset()
        {
            return new CLIControlChangeSet(this);
        }
        #endregion

        #region Methods - Public

        public override void Logout()
        {
            // m_localPath is not cleared here, so LocalPath keeps its value after logout.
            m_username = String.Empty;
            m_password = String.Empty;
            m_url = String.Empty;
            Repository = String.Empty;
        }
        #endregion

        #region Properties - Public
        /// <summary>
        /// Gets or sets local path of repository root
        /// </summary>
        public override string LocalPath
        {
            get
            {
                return m_localPath;
            }
            set
            {
                // When a root folder exists it gets the path first; CLIControlFolder.SetLocalPath
                // stores a normalized form (unified slashes, no final slash), while m_localPath
                // below keeps the value as given.
                if (Root != null)
                {
                    Root.SetLocalPath(value, true);
                }
                m_localPath = value;
            }

        }

        public override string LoginName
        {
            get { return m_username; }
        }
        /// <summary>
        /// Indicates whether trackbacking labels are supported or not.
        /// </summary>
        public override bool IsLabelsSupported
        {
            get { return false; }

        }

        /// <summary>
        /// Gets the maximum allow length of the changeset comment
        /// </summary>
        public override int CommentMaxLength
        {
            get { return COMMENT_MAX_LENGTH; }
        }

        /// <summary>
        /// Gets and sets the repository URL, the path on the server
        /// </summary>
        public string Repository
        {
            get { return m_repository; }
            set { m_repository = value; }
        }
        /// <summary>
        /// Gets and sets the active branch
        /// </summary>
        public override string Activebranch { get; set; }
        #endregion

        #region Fields - Private
        private string m_username;
        private string m_password;
        private string m_repository;
        private string m_url;
        private string m_localPath;
        #endregion
    }
}
