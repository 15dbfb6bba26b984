/*
 * Source control settings: the SourceControlType, an optional label with its UseLabel switch, VSS
 * config and credentials, SCC provider, project and paths, and the native driver name.
 */
using SelsaRen.Common.Shared.SC;
using System.Collections.Generic;

namespace SelsaRen.Script.UI.Core
{
    public interface ISourceControlSettings
    {
        SourceControlType SourceControlType { get; set; }
        string Label { get; set; }
        bool UseLabel { get; set; }
        string VssConfig { get; set; }
        string VssUser { get; set; }
        string VssPwd { get; set; }
        string VssProject { get; set; }
        string SccProvider { get; set; }
        string SccProject { get; set; }
        string SccLocalPath { get; set; }
        string SccAuxPath { get; set; }
        string SccUser { get; set; }
        string NativeDriver { get; set; }
        /// <summary>
        /// Get-only: callers change entries, keyed by string, not the dictionary itself.
        /// </summary>
        Dictionary<string, INativeDriverOptions> NativeDriverOption { get; }
    }
}
