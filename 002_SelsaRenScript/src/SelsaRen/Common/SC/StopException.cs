using System;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The user stopped a source control operation.
    /// </summary>
    [Serializable]
    public class StopException : Exception
    {
        public StopException(string message)
            : base(message)
        {
        }
    }
}
