using System.Collections.Generic;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The script files of a source control folder, got through a product's driver.
    /// </summary>
    public abstract class ScFolderInfoBase
    {
        /// <summary>The connection the files are got through.</summary>
        protected ScConnectionInfo m_connectionInfo = new ScConnectionInfo();

        /// <summary>Whether the files must be got again before they are listed.</summary>
        public bool NeedReload { get; set; }

        /// <summary>Gets one file again; false when it could not be got.</summary>
        public abstract bool ReloadFile(string fileName);

        /// <summary>The files of an object type, where <paramref name="map"/> puts them.</summary>
        protected abstract IList<string> GetFilesInternal(SqlObjClass type, DbTypeToFileNameMap map);
    }
}
