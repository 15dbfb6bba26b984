/*
 * Sends info and warning messages to Logger only while logging has been switched on through the
 * write-only Logging property.
 */
using SelsaRen.Common.Logging;

namespace SelsaRen.Script.Core
{
    static class AppLog
    {
        /// <summary>
        /// Starts false, so nothing is logged until Logging is set.
        /// </summary>
        static bool s_logging;

        internal static bool Logging
        {
            set { s_logging = value; }
        }

        internal static void Info(string msg)
        {
            if (s_logging)
            {
                Logger.Info(msg);
            }
        }

        internal static void Warning(string msg)
        {
            if (s_logging)
            {
                Logger.Warning(msg);
            }
        }
    }
}
