/*
 * Forwards info and warning messages to the shared Logger only while a static flag is set; the
 * flag starts false, so nothing is written until Logging is set true.
 */
using SelsaRen.Common.Logging;

namespace SelsaRen.Script.CoreProject
{
    static class AppLog
    {
        #region Fields

        private static bool _logging = false;

        #endregion
        #region Properties

        /// <summary>
        /// Write-only, so callers can switch logging on or off but cannot read the current setting.
        /// </summary>
        internal static bool Logging
        {
            set { _logging = value; }
        }

        #endregion Properties

        #region Methods

        internal static void Info(string msg)
        {
            if (_logging)
                Logger.Info(msg);
        }
        
        internal static void Warning(string msg)
        {
            if (_logging)
                Logger.Warning(msg);
        }
        
        #endregion
    }
}
