namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// A progress display that a long job reports its steps to.
    /// </summary>
    public interface IProgressUpdate
    {
        /// <summary>Starts the next step, of <paramref name="maxSteps"/> items (0 when unknown).</summary>
        void StartStep(int maxSteps);
    }
}
