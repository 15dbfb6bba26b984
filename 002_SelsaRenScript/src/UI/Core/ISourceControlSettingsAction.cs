/*
 * Adds UI actions to the source control settings: filling driver, provider and config lists,
 * marking a bad parameter by IncorrectParameters, and events raised when a project is needed or a
 * connection test is asked.
 */
using System;
using System.Collections.Generic;

namespace SelsaRen.Script.UI.Core
{
	public interface ISourceControlSettingsAction: ISourceControlSettings
	{
		/// <summary>
		/// Write-only; it cannot be read back here.
		/// </summary>
		bool NeedLocalFolder { set; }
		void SelectIncorrectSettings(IncorrectParameters prms);
		void SetNativeDrivers(Dictionary<string, string> providers);
		void SetSccProviders(Dictionary<string, string> providers);
		void SetVssConfigs(List<string> configs);
        event EventHandler<TestEventArgs> NeedNativeDriverProject;
        event EventHandler<ProjectEventArgs> NeedSccProject;
		event EventHandler<TestEventArgs> NeedVssProject;
        event OptionsChangedEvent OptionsChanged;
		event EventHandler<TestEventArgs> TestNativeDriverConnection;
		event EventHandler<TestEventArgs> TestVssConnection;
	}
}
