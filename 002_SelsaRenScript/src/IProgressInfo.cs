namespace SelsaRen.Script
{
    /// <summary>
    /// Progress of loading the model (ScriptCore.LoadAll): a text and a bar from min to max.
    /// </summary>
    internal interface IProgressInfo
    {
        /// <summary>Set when the user asked to stop.</summary>
        bool StopNeeded { get; set; }

        void SetText(string text);

        void SetMin(int minValue);

        void SetMax(int maxValue);

        void SetTo(int value);

        void Inc();
    }
}
