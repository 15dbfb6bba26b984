// Part of the stand-in for the maker's telemetry service (see Telemetry.cs).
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
