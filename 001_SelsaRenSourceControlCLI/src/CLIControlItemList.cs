using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Classes;

namespace SelsaRen.SourceControl.CLI
{
    /// <summary>
    /// Represents a collection of items
    /// </summary>
    public class CLIControlItemList : SourceControlItemList
    {
		#region //------------------------------------------------Properties - Private

		/// <summary>
		/// Gets folder of list
		/// </summary>
		private CLIControlFolder SubversionFolder
		{
			get
			{
				return Folder as CLIControlFolder;
			}
		}


		#endregion //------------------------------------------------Properties - Private

		#region //------------------------------------------------Constructors - Public

        /// <summary>
        /// Represents a collection of items
        /// </summary>
        public CLIControlItemList(CLIControlFolder folder)
            : base(folder)
        {
            // Loads at once with the folder's recursive setting. Load is empty and sealed, so the
            // list starts with nothing in it unless the base class adds items.
            Load(folder.LoadItemsRecursive);
        }


		#endregion //------------------------------------------------Constructors - Public

		#region Methods - Protected

        /// <summary>
        /// Load source control on server type of assemblies
        /// </summary>
        protected override sealed void Load(bool recursive)
        {
        }

        #endregion
    }
}
