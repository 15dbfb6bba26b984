using System;
using System.Data.Common;
using SelsaRen.Common.SourceControl.Exceptions;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>
    /// The values of a "key=value;key=value" source control connection string (keys ignore case).
    /// </summary>
    public class ConnectionParameters
    {
        #region Fields

        private readonly DbConnectionStringBuilder m_values = new DbConnectionStringBuilder();

        #endregion

        #region Constructors

        /// <summary>
        /// Parses a connection string; null or empty gives no values.
        /// </summary>
        public ConnectionParameters(string connectionString)
        {
            m_values.ConnectionString = connectionString ?? string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the value of a key.
        /// </summary>
        /// <exception cref="InvalidArgumentException">The key is missing.</exception>
        public string GetValue(string key)
        {
            object value;
            if (!m_values.TryGetValue(key, out value))
            {
                throw new InvalidArgumentException(string.Format("The connection parameter '{0}' is missing.", key));
            }
            return Convert.ToString(value);
        }

        #endregion
    }
}
