/*
 * Input source settings: source type, individual scripts, scripts folder and source control
 * switches, with events that ask the host for source control info or options.
 */
using System;
using System.Collections.Generic;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI
{
	public interface IInputSources
	{
        ScriptSourceType ScriptSourceType { get; set; }
        /// <summary>
        /// Write-only: options are set in, never read through here.
        /// </summary>
        ProjectOptions Options { set; }
		List<IIndividualScript> IndividualScripts { get; }
		string ScriptsFolder { get; set; }
        bool UseSCIntegration { get; set; }
        bool UseLabel { get; set; }
        bool ClearFolderBeforeGet { get; set; }

        event EventHandler<SCInfoEventArgs> NeedSourceControlInfo;
        event EventHandler NeedLoadOptions;
        event OptionsChangedEvent OptionsChanged;
    }
}
