// Stand-in for the maker's licensing service: no licence exists on these machines and none can be
// made, so the manager always reports the unlicensed (free) edition and the program's gates hold.
using System;

namespace SelsaRen.Activation
{
    /// <summary>
    /// Holds the licence state of the product. Without a licence server it finds no licence: the
    /// state is <see cref="ActivationState.NotActivated"/> and the edition
    /// <see cref="ActivationVersion.Free"/>.
    /// </summary>
    public class ActivationManager
    {
        #region Fields

        private static readonly object s_lock = new object();
        private static ActivationManager s_instance;

        #endregion

        #region Constructors

        private ActivationManager()
        {
        }

        #endregion

        #region Properties

        /// <summary>The licence state: never activated here.</summary>
        public ActivationState State
        {
            get { return ActivationState.NotActivated; }
        }

        /// <summary>The licensed edition: always the free one.</summary>
        public ActivationVersion Version
        {
            get { return ActivationVersion.Free; }
        }

        /// <summary>Whether a valid licence was found: never.</summary>
        public bool LicenseIsValid
        {
            get { return false; }
        }

        /// <summary>The number of seats the licence covers: none.</summary>
        public int NumberOfLicenses
        {
            get { return 0; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The one manager of the process.
        /// </summary>
        public static ActivationManager Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                {
                    s_instance = new ActivationManager();
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Sends an activation key to the licence server. The stand-in server refuses every key;
        /// the state stays as it is.
        /// </summary>
        /// <param name="key">The key the user typed.</param>
        /// <param name="message">Why the key was refused.</param>
        /// <returns>Always false.</returns>
        public bool Activate(string key, out string message)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                message = "Enter an activation key.";
                return false;
            }
            message = "The licence server is not available: the key could not be activated.";
            return false;
        }

        #endregion
    }
}
