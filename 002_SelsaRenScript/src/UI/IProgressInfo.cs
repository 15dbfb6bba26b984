using System.Collections.Generic;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// A piece of work that a progress panel runs step by step: the step captions, the work
    /// itself, and how it reports and is cancelled.
    /// </summary>
    public interface IProgressInfo
    {
        /// <summary>Where the work reports its steps.</summary>
        IProgressUpdate ProgressUpdate { get; set; }

        /// <summary>The captions of the steps, in order.</summary>
        List<string> InitializeSteps();

        /// <summary>Runs the work; false when it failed.</summary>
        bool StartWork();

        void CancelWork();
    }
}
