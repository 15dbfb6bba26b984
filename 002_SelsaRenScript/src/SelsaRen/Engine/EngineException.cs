using System;

namespace SelsaRen.Engine
{
    /// <summary>
    /// A backup file that the engine cannot read.
    /// </summary>
    [Serializable]
    public class EngineException : Exception
    {
        public EngineException(string message)
            : base(message)
        {
        }
    }
}
