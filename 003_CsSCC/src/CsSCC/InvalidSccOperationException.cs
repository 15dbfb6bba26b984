/*
 * Defines an exception that reports its cause as an SccErrorResult through the read-only
 * ErrorStatus property.
 */
using System;

namespace CsSCC
{
    public class InvalidSccOperationException : System.SystemException
    {
        SccErrorResult m_errorResult;

        public SccErrorResult ErrorStatus
        {
            get
            {
                return m_errorResult;
            }
        }

    }
}
