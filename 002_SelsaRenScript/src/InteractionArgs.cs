using System;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script
{
    /// <summary>
    /// What the scripting core tells its interaction service (GUI or console): a result, a message,
    /// an error or a progress step. The service sets <see cref="Cancel"/> to end the job.
    /// </summary>
    public class InteractionArgs : EventArgs
    {
        /// <summary>
        /// The kind of interaction.
        /// </summary>
        public enum Status
        {
            Stop,
            Result,
            ResultArray,
            ShowWarning,
            Exception,
            CliMessage,
            UpdateProgress,
            [Obsolete]
            UpdateProgressPart,
            UpdateProgressPartTo,
            ClearProgress,
            ClearProgressPart,
            SetMaxProgress,
            [Obsolete]
            SetMaxProgressPart,
            SetStatus,
            [Obsolete]
            SetStatusPart
        }

        public InteractionArgs(bool cancel, string message, Status status)
        {
            Cancel = cancel;
            Message = message;
            InvokeStatus = status;
        }

        /// <summary>Set by the service when the job is to end.</summary>
        public bool Cancel { get; set; }

        public string Message { get; set; }

        public Status InvokeStatus { get; private set; }

        /// <summary>The single script file (Result).</summary>
        public string Result { get; set; }

        /// <summary>The generated files (ResultArray).</summary>
        internal SeparateResult[] ResultArray { get; set; }

        /// <summary>The error (Exception).</summary>
        public Exception Exception { get; set; }
    }
}
