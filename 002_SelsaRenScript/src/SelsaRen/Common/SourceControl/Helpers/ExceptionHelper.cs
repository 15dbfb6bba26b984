using System;
using System.Text;

namespace SelsaRen.Common.SourceControl.Helpers
{
    /// <summary>
    /// Text of exceptions for source control responses.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// The message of an exception followed by the messages of its inner exceptions.
        /// </summary>
        public static string GetExceptionInfo(this Exception exception)
        {
            StringBuilder info = new StringBuilder();
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                if (info.Length > 0)
                {
                    info.Append(" ---> ");
                }
                info.Append(e.Message);
            }
            return info.ToString();
        }
    }
}
