using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>
    /// The messages a source control operation reports, in the order they were added.
    /// </summary>
    public class SourceControlResponse : ISourceControlResponse
    {
        #region Fields

        private readonly List<KeyValuePair<bool, string>> m_messages = new List<KeyValuePair<bool, string>>();
        private bool m_isError;

        #endregion

        #region Methods

        /// <summary>
        /// Adds an error; with arguments the message is a format string.
        /// </summary>
        public void AddError(string message, params object[] args)
        {
            m_isError = true;
            m_messages.Add(new KeyValuePair<bool, string>(true, Format(message, args)));
        }

        /// <summary>
        /// Adds a warning; with arguments the message is a format string.
        /// </summary>
        public void AddWarning(string message, params object[] args)
        {
            m_messages.Add(new KeyValuePair<bool, string>(false, Format(message, args)));
        }

        /// <summary>
        /// Adds a success message.
        /// </summary>
        public void AddSuccess(string message)
        {
            m_messages.Add(new KeyValuePair<bool, string>(false, message));
        }

        /// <summary>
        /// Appends the messages of another response (null adds nothing).
        /// </summary>
        public void Join(ISourceControlResponse other)
        {
            SourceControlResponse response = other as SourceControlResponse;
            if (response != null)
            {
                m_messages.AddRange(response.m_messages);
                m_isError |= response.m_isError;
            }
            else if (other != null && other.IsError)
            {
                AddError(other.ErrorMessage);
            }
        }

        /// <summary>
        /// A message without arguments is taken as it is (it may hold braces, e.g. a tool's output);
        /// a missing format leaves the arguments joined.
        /// </summary>
        private static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return message;
            }
            return message == null ? string.Join(" ", args) : string.Format(message, args);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether any error was reported.
        /// </summary>
        public bool IsError
        {
            get { return m_isError; }
        }

        /// <summary>
        /// Gets whether nothing was reported.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_messages.Count == 0; }
        }

        /// <summary>
        /// Gets the error messages, one a line.
        /// </summary>
        public string ErrorMessage
        {
            get { return string.Join(Environment.NewLine, m_messages.Where(m => m.Key).Select(m => m.Value)); }
        }

        #endregion
    }
}
