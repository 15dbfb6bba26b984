// Stand-in for the maker's update service: there is no update server, nothing goes to the network,
// and no update is ever offered.
using System.Windows.Forms;
using SelsaRen.Activation;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Updater
{
    /// <summary>
    /// Checks for a newer build of the product.
    /// </summary>
    public static class ProductUpdater
    {
        /// <summary>
        /// Looks for an update and tells the user the result.
        /// </summary>
        /// <param name="owner">Window that owns the message.</param>
        /// <param name="manager">Licence of the running product.</param>
        /// <returns>True when an update is being installed and the program should close; always
        /// false here, as no update is available.</returns>
        public static bool CheckForUpdates(IWin32Window owner, ActivationManager manager)
        {
            MetroMessage.Info(owner, "No update is available: you are using the latest version.");
            return false;
        }
    }
}
