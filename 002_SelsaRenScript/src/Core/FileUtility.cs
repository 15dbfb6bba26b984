/*
 * Helpers for working folders and for saving a table's static data to a compressed file.
 * ClearFolder empties a folder and recreates it by calling RemoveReadOnly and then
 * DeleteDirectoryFull. SerializeDatatableWithStaticData runs a query and builds a DataTable whose
 * columns follow sortedValues, with column types taken from the SQL-to-CLR type map. It then
 * writes the rows with BinaryFormatter, or as XML if memory runs out. Its finally block passes the
 * result to ZipStaticDataFile, which gzips the file through CopyTo under a .zip name, and then
 * deletes the uncompressed file.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logging;
using System.IO.Compression;
using Microsoft.SqlServer.Types;
using System; 
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SelsaRen.Script.Core
{
    public static class FileUtility
    {
        /// <summary>
        /// Deletes depth first: files, then each subdirectory recursively, then the folder itself.
        /// A path that does not exist is ignored.
        /// </summary>
        public static void DeleteDirectoryFull(string path)
        {
            if (Directory.Exists(path))
            {
                foreach (string fileName in Directory.GetFiles(path))
                {
                    // A file that cannot be deleted is skipped silently, so the walk goes on with
                    // the rest of the tree.
                    try{File.Delete(fileName);}
                    catch(System.SystemException){}
                }

                foreach (string directoryName in Directory.GetDirectories(path))
                {
                    DeleteDirectoryFull(directoryName);
                }

                // If any file or subfolder was left behind, this delete fails and the failure is
                // swallowed. The folder then stays, with no error reported to the caller.
                try{Directory.Delete(path);}
                catch(System.SystemException){}
            }
        }

        /// <summary>
        /// Removes the read only.
        /// </summary>
        /// <param name="path">The path.</param>
        public static void RemoveReadOnly(string path)
        {
            // Resets attributes on this folder and its direct entries. Entries inside subfolders
            // are reset by the recursive calls below.
            DirectoryInfo directory = new DirectoryInfo(path);

            //Remove read-only/hidden/system flags
            directory.Attributes = FileAttributes.Normal;
            foreach(FileSystemInfo file in directory.GetFileSystemInfos())
            {
                file.Attributes = FileAttributes.Normal;
            }

            //recursive
            DirectoryInfo[] directories = directory.GetDirectories();
            for(int i = 0; i < directories.Length; ++i)
            {
                RemoveReadOnly(directories[i].FullName);
            }
        }

        /// <summary>
        /// Returns true only if all three steps finish without throwing. On an exception, message
        /// holds its text and the result stays false. DeleteDirectoryFull swallows its own
        /// failures, so true does not prove every old entry is gone.
        /// </summary>
        internal static bool ClearFolder(string folder, out string message)
        {
            bool result = false;
            message = string.Empty;

            try
            {
                // Attributes are cleared first so that read-only entries do not make the delete
                // below fail.
                RemoveReadOnly(folder);
                DeleteDirectoryFull(folder);
                // Recreated so the caller always gets an existing, empty folder after a successful
                // call.
                Directory.CreateDirectory(folder);
                result = true;
            }
            catch (System.Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }

        // Map SQL datatypes to C# types 
        private static readonly Dictionary<string, Type> m_sql_to_cshart_type = new Dictionary<string, Type>()
        {
            {"bit", typeof(bool)},
            {"tinyint", typeof(byte)},
            {"smallint", typeof(short)},
            {"int", typeof(int)},
            {"float", typeof(double)},
            {"real", typeof(double)},
            {"money", typeof(double)},
            {"smallmoney", typeof(float)},
            {"date", typeof(DateTime)},
            {"smalldatetime", typeof(DateTime)},
            {"time", typeof(TimeSpan)},
            {"datetime", typeof(DateTime)},
            {"datetime2", typeof(DateTime)},
            {"datetimeoffset", typeof(DateTimeOffset)},
            {"decimal", typeof(System.Data.SqlTypes.SqlDecimal)},
            {"numeric", typeof(System.Data.SqlTypes.SqlDecimal)},
            {"binary", typeof(byte[])},
            {"varbinary", typeof(byte[])},
            {"image", typeof(byte[])},
            {"varchar", typeof(string)},
            {"text", typeof(string)},
            {"char", typeof(string)},
            {"nvarchar", typeof(string)},
            {"ntext", typeof(string)},
            {"nchar", typeof(string)},
            {"xml", typeof(string)},
            {"uniqueidentifier", typeof(Guid)},
            {"geography", typeof(SqlGeography)},
            {"geometry", typeof(SqlGeometry)},   
            {"hierarchyid", typeof(SqlHierarchyId)},   
            {"sql_variant", typeof(object)},         
        };

        /// <summary>
        /// Serialize static columns used in script objects
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="fields">List of static columns used in scripted objects</param>
        /// <param name="strSql">Select sql containing static columns for specific table</param>
        /// <param name="filePath">ScriptOptionsPerDatabase->filePath</param>
        /// <param name="dbi">DBInfo</param>
        /// <param name="sortedValues">A collections containing sorted columns (list of columns sorted same as in clustered index)</param>
        internal static void SerializeDatatableWithStaticData(Model model, Hashtable fields, string strSql, string filePath, DBInfo dbi, List<string> sortedValues)
        {
            // A fresh connection is opened on the model's server, for the database named by dbi,
            // with the model's credentials.
            Database db = new Database(new CurrentSession(model.Database.DatabaseInfo.ServerName, dbi.Name, model.Database.DatabaseInfo.TrustedConnection, model.Database.DatabaseInfo.Login, model.Database.DatabaseInfo.Password));
            db.Connect();

            // FileMode.Create truncates any existing file at filePath. The finally block later
            // deletes this file once it has been zipped.
            FileStream fs = new FileStream(filePath, FileMode.Create);

            DataTable dtDataLoad = new DataTable();

            // Create the table schema 
            List<DataColumn> _primaryKeys = new List<DataColumn>();
            try
            {
                List<Dictionary<string, object[]>> tables = new List<Dictionary<string, object[]>>();
                BinaryFormatter binFormat = new BinaryFormatter();
                using (SqlDataReader reader = db.ExecuteReader(strSql))
                {
                    // Add field names to Data table
                    while (reader.Read())
                    {
                        DataRow row = dtDataLoad.NewRow();
                        // Columns are visited in sortedValues order, so the DataTable gets its
                        // columns in that order. Only names that match a field with a mapped
                        // datatype become columns. A name with no such field is left out.
                        for (int i = 0; i <= sortedValues.Count - 1; i++)
                        {
                            foreach (FieldRow field in fields.Values)
                            {
                                if (field.Name == sortedValues[i])
                                {
                                    // setup the unique flag for our DataColumn 
                                    field.IsUnique = field.IsUnique || field.IsInPrimaryKey;

                                    // create the column 
                                    Type ty = null;
                                    // A field whose Datatype is not a key in the map gets no
                                    // column, and the search goes on to the other fields.
                                    if (m_sql_to_cshart_type.TryGetValue(field.Datatype, out ty))
                                    {
                                        object obj;
                                        try
                                        {
                                            // Reading a decimal too large for System.Decimal
                                            // throws OverflowException. The SqlDecimal read below
                                            // keeps the full value, which matches the SqlDecimal
                                            // column type the map gives to decimal and numeric.
                                            obj = reader[field.Name];
                                        }
                                        catch (OverflowException)
                                        {
                                            obj = reader.GetSqlValue(reader.GetOrdinal(field.Name));
                                        }

                                        // Columns[name] is null until the column exists, so the
                                        // column is added on the first row only. Later rows find
                                        // it in the list and just store their value.
                                        if (!_primaryKeys.Contains(dtDataLoad.Columns[field.Name]))
                                        {
                                            DataColumn key = dtDataLoad.Columns.Add(field.Name, ty);
                                            _primaryKeys.Add(key);
                                        }
                                        row[field.Name] = obj;
                                        // Stops at the first matching field with a known type, so
                                        // a duplicate name in fields adds no second column.
                                        break;
                                    }
                                }
                            }
                        }
                        dtDataLoad.Rows.Add(row);
                    }
                }

                // Each row becomes a dictionary from column name to a two-item array holding the
                // value and the column's type. For example, {"Id": [5, Int32]}.
                foreach (DataRow dr in dtDataLoad.Rows)
                {
                    Dictionary<string, object[]> d = new Dictionary<string, object[]>();
                    foreach (DataColumn col in dtDataLoad.Columns)
                    {
                        //if sqlhierarchy type isn't converted to string it won't be serialized
                        if (col.DataType == typeof(SqlHierarchyId))
                        {
                            d.Add(col.ColumnName, new object[] { dr[col].ToString(), col.DataType });
                        }
                        else
                        {
                            d.Add(col.ColumnName, new object[] { dr[col], col.DataType });
                        }
                    }
                    tables.Add(d);
                }

                // The whole list is serialized in one call, so every row is held in memory first.
                // That is why memory exhaustion is handled separately below.
                binFormat.Serialize(fs, tables);
                fs.Flush();
                fs.Close();

            }
            catch (OutOfMemoryException ex)
            {
                //if serialization (Out of memory) fails save table's content as xml
                fs.Flush();
                fs.Close();
                Logger.Error(ex.Message);

                // The fallback writes the table with its schema to the same path, so the zip step
                // below compresses the XML instead.
                dtDataLoad.WriteXml(filePath, XmlWriteMode.WriteSchema, false);
                dtDataLoad.Dispose();
            }
            finally
            {
                // This runs even after a failure, so the zip is built from whatever was written to
                // filePath.
                ZipStaticDataFile(filePath);
                File.Delete(filePath);
            }
        }

        public static string ZipStaticDataFile(string filePath)
        {
            // For example, "C:\out\Orders.dat" becomes "C:\out\Orders.zip". The path is built
            // before any checks, so it is returned even when nothing was compressed.
            string newFilePath = filePath.Replace(Path.GetExtension(filePath), ".zip");
            FileInfo fileToCompress = new FileInfo(filePath);
            using (FileStream originalFileStream = fileToCompress.OpenRead())
            {
                // Hidden files and files that already end in .zip are not compressed. In that case
                // no .zip file is created.
                if ((File.GetAttributes(fileToCompress.FullName) &
                   FileAttributes.Hidden) != FileAttributes.Hidden & fileToCompress.Extension != ".zip")
                {
                    using (FileStream compressedFileStream = File.Create(newFilePath))
                    {
                        using (GZipStream zip = new GZipStream(compressedFileStream, CompressionMode.Compress))
                        {
                            CopyTo(originalFileStream, zip);
                        }
                    }
                }
            }
            return newFilePath;
        }

        private static long CopyTo(Stream source, Stream destination)
        {
            // Copies in 2048-byte chunks until Read returns 0, and returns the total number of
            // bytes copied.
            byte[] buffer = new byte[2048];
            int bytesRead;
            long totalBytes = 0;
            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, bytesRead);
                totalBytes += bytesRead;
            }
            return totalBytes;
        }
    }
}
