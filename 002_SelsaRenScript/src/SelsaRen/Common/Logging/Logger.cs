using System;
using System.Globalization;
using System.IO;

namespace SelsaRen.Common.Logging
{
    /// <summary>
    /// Appends time-stamped lines to the product's log file in <see cref="LogFolder"/>. Logging never
    /// throws: a line that cannot be written is dropped.
    /// </summary>
    public static class Logger
    {
        #region Fields

        private static readonly object s_lock = new object();

        #endregion

        #region Properties

        /// <summary>Folder of the log files (created on first use).</summary>
        public static string LogFolder
        {
            get
            {
                string folder = Path.Combine(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelsaRen"), "Logs");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        #endregion

        #region Methods

        public static void Info(string message, params object[] args)
        {
            Write("INFO", message, args);
        }

        public static void Warning(string message, params object[] args)
        {
            Write("WARN", message, args);
        }

        public static void Error(string message, params object[] args)
        {
            Write("ERROR", message, args);
        }

        public static void Exception(Exception ex)
        {
            Write("ERROR", "{0}", new object[] { ex });
        }

        private static void Write(string level, string message, object[] args)
        {
            try
            {
                string text = args == null || args.Length == 0
                    ? message
                    : string.Format(CultureInfo.InvariantCulture, message, args);
                string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}",
                    DateTime.Now, level, text, Environment.NewLine);
                lock (s_lock)
                {
                    File.AppendAllText(Path.Combine(LogFolder, "SelsaRen.log"), line);
                }
            }
            catch (SystemException)
            {
            }
        }

        #endregion
    }
}
