namespace SelsaRen.Common.UI
{
    /// <summary>
    /// Options the update check reads.
    /// </summary>
    public interface IUpdaterOptions
    {
        /// <summary>Whether patch releases are offered too.</summary>
        bool ShowPatches { get; set; }

        /// <summary>Whether the renewal reminder is hidden.</summary>
        bool DontShowRenewal { get; set; }
    }
}
