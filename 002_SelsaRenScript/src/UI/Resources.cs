using System.IO;
using System.Reflection;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// Static helpers only; the private constructor blocks creating instances.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Gets embedded resource stream
        /// </summary>
        /// <param name="resource">The resource name</param>
        /// <returns>Resource stream</returns>
        public static Stream GetEmbeddedResource(string resource)
        {
            // Looks in the assembly of the method that called this one, so the resource must be
            // embedded in the caller's assembly; a name that is not found gives null.
            return Assembly.GetCallingAssembly().GetManifestResourceStream(resource);
        }

        /// <summary>
        /// Gets embedded Common resource stream.
        /// This method is used so the blob module can access resources from another dll without referencing the PE
        /// </summary>
        /// <param name="resource">The resource name</param>
        /// <returns>Resource stream</returns>
        public static Stream GetCommonEmbeddedResource(string resource)
        {
            // Always looks in the assembly that defines Resources, whichever assembly makes the
            // call; a name that is not found gives null.
            return Assembly.GetAssembly(typeof(Resources)).GetManifestResourceStream(resource);
        }

        private Resources()
        {
        }
    }
}
