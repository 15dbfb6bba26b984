using System.IO;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// Where the scripts of one object type go: a folder name and a file extension.
    /// </summary>
    public class DbTypeToFileNameMapItem
    {
        public DbTypeToFileNameMapItem()
        {
        }

        public DbTypeToFileNameMapItem(SqlObjClass type)
        {
            Type = type;
            FileName = type.ToString();
            Extension = ".sql";
            WriteToSubfolder = true;
        }

        public SqlObjClass Type { get; set; }

        /// <summary>Name of the folder the type's scripts go to.</summary>
        public string FileName { get; set; }

        /// <summary>File extension, with its dot.</summary>
        public string Extension { get; set; }

        /// <summary>Whether the scripts go into the <see cref="FileName"/> folder.</summary>
        public bool WriteToSubfolder { get; set; }

        /// <summary>
        /// The relative file of an object: "[folder\][schema.]name extension"; without a name,
        /// the folder alone.
        /// </summary>
        public string BuildFileName(string server, string database, string schema, string name)
        {
            if (name == null)
            {
                return FileName;
            }
            string file = (string.IsNullOrEmpty(schema) ? name : schema + "." + name) + Extension;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                file = file.Replace(c, '_');
            }
            return WriteToSubfolder ? Path.Combine(FileName, file) : file;
        }
    }
}
