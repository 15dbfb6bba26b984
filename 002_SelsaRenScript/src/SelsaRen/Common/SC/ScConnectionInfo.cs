using System;
using System.Data.Common;
using System.Xml.Serialization;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The settings of one source control connection, as project and application options keep them
    /// (XmlSerializer). The password is written only encrypted, and only when
    /// <see cref="StoreEncryptedPassword"/> is set.
    /// </summary>
    public class ScConnectionInfo : ISCConnectionInfo
    {
        #region Constructors

        public ScConnectionInfo()
        {
            SourceControlType = string.Empty;
            Server = string.Empty;
            Repository = string.Empty;
            ProjectPath = string.Empty;
            AuxProjectPath = string.Empty;
            WorkingFolder = string.Empty;
            SourceControlFolder = string.Empty;
            Workspace = string.Empty;
            Depot = string.Empty;
            Label = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
        }

        #endregion

        #region Properties

        public bool IsNative { get; set; }

        public string SourceControlType { get; set; }

        public string Server { get; set; }

        public string Repository { get; set; }

        public RepositoryType RepositoryType { get; set; }

        /// <summary>Path of the scripts in the repository (for Git: the branch).</summary>
        public string ProjectPath { get; set; }

        /// <summary>The MSSCCI provider's auxiliary project path.</summary>
        public string AuxProjectPath { get; set; }

        /// <summary>Local folder the repository is worked in.</summary>
        public string WorkingFolder { get; set; }

        /// <summary>Folder inside the repository that holds the scripts.</summary>
        public string SourceControlFolder { get; set; }

        public string Workspace { get; set; }

        public string Depot { get; set; }

        /// <summary>Label to get the scripts by.</summary>
        public string Label { get; set; }

        public string UserName { get; set; }

        [XmlIgnore]
        public string Password { get; set; }

        public bool StoreEncryptedPassword { get; set; }

        /// <summary>The password as stored: encrypted, or absent when it is not to be stored.</summary>
        [XmlElement("Password")]
        public string EncryptedPassword
        {
            get { return StoreEncryptedPassword && !string.IsNullOrEmpty(Password) ? Crypto.Encrypt(Password) : null; }
            set { Password = string.IsNullOrEmpty(value) ? string.Empty : Crypto.Decrypt(value); }
        }

        /// <summary>The branch of a Git repository (kept in <see cref="ProjectPath"/>).</summary>
        [XmlIgnore]
        public string Branch
        {
            get { return ProjectPath; }
        }

        /// <summary>
        /// The connection as "key=value;" pairs for the driver (server, repository, branch, ...).
        /// </summary>
        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder["server"] = Server;
                builder["repository"] = Repository;
                builder["repositorytype"] = RepositoryType.ToString();
                builder["branch"] = Branch;
                builder["project"] = ProjectPath;
                builder["workspace"] = Workspace;
                builder["depot"] = Depot;
                builder["workingfolder"] = WorkingFolder;
                builder["user"] = UserName;
                builder["password"] = Password;
                return builder.ConnectionString;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the settings of <paramref name="source"/> (all of them from another
        /// ScConnectionInfo); a null source leaves these settings as they are. The two flags tell
        /// about the scripted server and the caller and do not change what is copied.
        /// </summary>
        public void Init(ISCConnectionInfo source, bool isSqlAzure, bool isCommandLine)
        {
            if (source == null)
            {
                return;
            }

            IsNative = source.IsNative;
            SourceControlType = source.SourceControlType;
            UserName = source.UserName;

            ScConnectionInfo other = source as ScConnectionInfo;
            if (other != null)
            {
                Server = other.Server;
                Repository = other.Repository;
                RepositoryType = other.RepositoryType;
                ProjectPath = other.ProjectPath;
                AuxProjectPath = other.AuxProjectPath;
                WorkingFolder = other.WorkingFolder;
                SourceControlFolder = other.SourceControlFolder;
                Workspace = other.Workspace;
                Depot = other.Depot;
                Label = other.Label;
                Password = other.Password;
                StoreEncryptedPassword = other.StoreEncryptedPassword;
            }
        }

        /// <summary>The connection string (what a driver is given).</summary>
        public override string ToString()
        {
            return ConnectionString;
        }

        #endregion
    }
}
