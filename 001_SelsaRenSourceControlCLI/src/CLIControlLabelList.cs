using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Classes;

namespace SelsaRen.SourceControl.CLI
{
	/// <summary>
	/// A readonly collection of labels
	/// </summary>
	public class CLIControlLabelList: SourceControlLabelList
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CLIControlLabelList"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public CLIControlLabelList(CLIControlItem item)
            : base(item)
        {
        }
	}
}
