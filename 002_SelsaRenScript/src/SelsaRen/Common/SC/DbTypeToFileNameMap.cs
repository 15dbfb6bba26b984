using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The folder and extension each object type's scripts are written to; saved in options and
    /// folder mapping files (XmlSerializer).
    /// </summary>
    public class DbTypeToFileNameMap
    {
        #region Fields

        private readonly List<DbTypeToFileNameMapItem> m_items = new List<DbTypeToFileNameMapItem>();
        private SqlObjClass[] m_types = new SqlObjClass[0];

        #endregion

        #region Constructors

        public DbTypeToFileNameMap()
        {
        }

        /// <summary>
        /// A map with the default entry of each of <paramref name="types"/>.
        /// </summary>
        public DbTypeToFileNameMap(SqlObjClass[] types)
        {
            m_types = types;
            Reset();
        }

        #endregion

        #region Properties

        public List<DbTypeToFileNameMapItem> Items
        {
            get { return m_items; }
        }

        /// <summary>The entry of a type, or null.</summary>
        public DbTypeToFileNameMapItem this[SqlObjClass type]
        {
            get { return m_items.Find(i => i.Type == type); }
        }

        #endregion

        #region Methods

        /// <summary>Back to the default entries.</summary>
        public void Reset()
        {
            m_items.Clear();
            foreach (SqlObjClass type in m_types)
            {
                m_items.Add(new DbTypeToFileNameMapItem(type));
            }
        }

        /// <summary>Takes copies of the entries of <paramref name="other"/>.</summary>
        public void InitFrom(DbTypeToFileNameMap other)
        {
            m_items.Clear();
            foreach (DbTypeToFileNameMapItem item in other.Items)
            {
                m_items.Add(new DbTypeToFileNameMapItem(item.Type)
                {
                    FileName = item.FileName,
                    Extension = item.Extension,
                    WriteToSubfolder = item.WriteToSubfolder
                });
            }
        }

        public void ExportToFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                new XmlSerializer(typeof(DbTypeToFileNameMap)).Serialize(writer, this);
            }
        }

        /// <summary>Replaces the entries with those of a file written by <see cref="ExportToFile"/>.</summary>
        public void ImportFromFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
            {
                InitFrom((DbTypeToFileNameMap)new XmlSerializer(typeof(DbTypeToFileNameMap)).Deserialize(reader));
            }
        }

        /// <summary>
        /// Whether objects of the type belong to a schema (so their file names carry it).
        /// </summary>
        public static bool IsSchemaScoped(SqlObjClass type)
        {
            switch ((ulong)type)
            {
                case 1UL:
                case 4UL:
                case 8UL:
                case 16UL:
                case 64UL:
                case 128UL:
                case 256UL:
                case 4096UL:
                case 32768UL:
                case 131072UL:
                case 16777216UL:
                    return true;
                default:
                    return false;
            }
        }

        #endregion
    }
}
