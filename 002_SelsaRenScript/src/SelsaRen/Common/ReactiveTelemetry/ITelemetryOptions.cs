using System;

namespace SelsaRen.Common.ReactiveTelemetry
{
    /// <summary>
    /// The user's choice about usage data, as the options page edits it.
    /// </summary>
    public interface ITelemetryOptions
    {
        /// <summary>Whether usage data may be recorded.</summary>
        bool TelemetryOn { get; set; }

        /// <summary>Raised after the options were saved.</summary>
        event Action TelemetryOptionsChanged;
    }
}
