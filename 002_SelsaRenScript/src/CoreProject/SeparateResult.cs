using System.Data.SqlClient;
using SelsaRen.Common.Db;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script.CoreProject
{
    /// <summary>
    /// Per-object scripting result; the constructor used decides which fields are filled, and
    /// FileName is the only member settable after construction.
    /// </summary>
    internal struct SeparateResult
    {
        private readonly DBInfo m_dbInfo;

        /// <summary>
        /// script data is invalid (broken project, old options etc)
        /// </summary>
        internal SeparateResult(DBInfo dbi)
        {
            m_dbInfo = dbi;
            m_hidden = false;
            ObjectTypeName = string.Empty;
            FullQualifiedName = string.Empty;
            FileName = string.Empty;
            m_isStaticData = false;
        }

        /// <summary>
        /// successfully scripted object, no file name yet
        /// </summary>
        internal SeparateResult(DBInfo dbi, BaseRow row, bool isStaticData = false)
        {
            m_dbInfo = dbi;
            m_hidden = false;
            ObjectTypeName = row.ObjectTypeStatement;
            FullQualifiedName = row.FullQualifiedName;
            FileName = string.Empty;
            m_isStaticData = isStaticData;
        }

        /// <summary>
        /// additional file, e.g. DDL trigger defined at the database level
        /// </summary>
        internal SeparateResult(DBInfo dbi, bool isHidden)
        {
            m_dbInfo = dbi;
            m_hidden = isHidden;
            ObjectTypeName = string.Empty;
            FullQualifiedName = string.Empty;
            FileName = string.Empty;
            m_isStaticData = false;
        }

        public string FileName { get; set; }
        public string FullQualifiedName { get; private set; }

        /// <summary>
        /// additional file, like DDL trigger at the database level
        /// </summary>
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
        }
        readonly bool m_hidden;

        public string ObjectTypeName { get; private set; }

        internal DBInfo DbInfo
        {
            get
            {
                return m_dbInfo;
            }
        }

        public override string ToString()
        {
            //avoid 0 or null reference error in trigger list view
            if (string.IsNullOrEmpty(FullQualifiedName))
            {
                // Empty names yield an empty string so rows without an object (invalid data or
                // hidden files) show blank.
                return string.Empty;
            }

            // For example, "PROCEDURE" and "dbo.GetOrders" give "PROCEDURE dbo.GetOrders", with "
            // - Static Data" appended for static-data rows.
            string result = ObjectTypeName + " " + FullQualifiedName;

            if (m_isStaticData)
            {
                result += " - Static Data";
            }

            return result;
        }

        readonly bool m_isStaticData;
    }
}
