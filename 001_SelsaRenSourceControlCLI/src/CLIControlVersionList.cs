/*
 * Passes one CLIControlItem to the base list; only this assembly can construct it.
 */
using SelsaRen.Common.SourceControl;
namespace SelsaRen.SourceControl.CLI
{
    public class CLIControlVersionList : SourceControlVersionList
    {
        internal CLIControlVersionList(CLIControlItem item)
            : base(item)
        {
        }
    }
}
