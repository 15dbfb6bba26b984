/*
 * Loads controls from ProjectOptions, saves them back, and raises OptionsChanged.
 */
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI.Controls
{
	interface IManageOptions
	{
		void LoadOption(ProjectOptions opts);
		void SaveOption(ProjectOptions opts, bool preserveOpts);
		event OptionsChangedEvent OptionsChanged;
	}
}
