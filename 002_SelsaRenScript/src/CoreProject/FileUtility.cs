/*
 * Empties and recreates folders, and exports query results to a gzip file. ClearFolder clears
 * attributes with RemoveReadOnly, removes the tree with DeleteDirectoryFull and creates the folder
 * again. SerializeDatatableWithStaticData reads rows into a DataTable typed through
 * m_sql_to_cshart_type and binary-serializes them as per-row dictionaries. It then has
 * ZipStaticDataFile gzip the file, using CopyTo, and deletes the uncompressed file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using System.Runtime.InteropServices;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logging;
using SelsaRen.Common.Scripting;
using Microsoft.SqlServer.Types;

namespace SelsaRen.Script.CoreProject
{
	/// <summary>
	/// Utility class for deleteing dirs.
	/// </summary>
	public static class FileUtility
	{
		/// <summary>
		/// Removes the tree bottom-up: files first, then each subdirectory recursively, then the
		/// directory itself. A missing path is a no-op, and entries that cannot be deleted are
		/// skipped silently, so part of the tree can remain.
		/// </summary>
		public static void DeleteDirectoryFull(string path)
		{
			if (Directory.Exists(path))
			{
				string[] files = Directory.GetFiles(path);
				foreach (string file in files)
				{
					try
					{
						File.Delete(file);
					}
					catch (SystemException ex)
					{
						//don't worry if can't delete that file or dir
					}
				}
				string[] dirs = Directory.GetDirectories(path);
				foreach (string dir in dirs)
				{
					DeleteDirectoryFull(dir);
				}
				// Directory.Delete without the recursive flag throws if anything is left inside,
				// and that is swallowed, so one locked file keeps all its parent directories.
				try
				{
					Directory.Delete(path);
				}
				catch (SystemException ex)
				{
					//don't worry if can't delete that file or dir
				}
			}
		}

		/// <summary>
		/// Sets the directory and every entry beneath it to FileAttributes.Normal, which clears
		/// read-only along with hidden and the other flags. The path must exist, which ClearFolder
		/// checks first.
		/// </summary>
		public static void RemoveReadOnly(string path)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			di.Attributes = FileAttributes.Normal;
			foreach (FileSystemInfo fsi in di.GetFileSystemInfos())
			{
				fsi.Attributes = FileAttributes.Normal;
			}
			foreach (DirectoryInfo diSub in di.GetDirectories())
			{
				RemoveReadOnly(diSub.FullName);
			}
		}

        /// <summary>
        /// clears the folder
        /// </summary>
        /// <param name="folder">folder</param>
        /// <param name="message">message</param>
        /// <returns>if the folder clears</returns>

        internal static bool ClearFolder(string folder, out string message)
        {
            // Returns true only once the folder has been recreated, and any exception becomes
            // false with its text in message. DeleteDirectoryFull ignores failed deletes, so true
            // can come back with old files still present.
            bool result = false;
            message = string.Empty;
            try
            {
                if (Directory.Exists(folder))
                {
                    // RemoveReadOnly throws on a missing directory, hence the guard; a folder that
                    // does not exist yet is simply created.
                    RemoveReadOnly(folder);
                }
                DeleteDirectoryFull(folder);
                Directory.CreateDirectory(folder);
                result = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Runs strSql against database dbi.Name on the model's server with the model's credentials
        /// and writes the rows to filePath, which is then replaced by a gzipped .zip file. Only
        /// names in sortedValues whose field Datatype is a key of m_sql_to_cshart_type become
        /// columns, in sortedValues order.
        /// </summary>
        internal static void SerializeDatatableWithStaticData(ScriptCore model, Hashtable fields, string strSql, string filePath, DBInfo dbi, List<string> sortedValues)
        {
            Database dbs = new Database(new CurrentSession(model.Database.DatabaseInfo.ServerName, dbi.Name,
               model.Database.DatabaseInfo.TrustedConnection, model.Database.DatabaseInfo.Login,
               model.Database.DatabaseInfo.Password));
            dbs.Connect();
            FileStream fs = new FileStream(filePath, FileMode.Create);
            DataTable dt = new DataTable();
            List<DataColumn> comitedColumnList = new List<DataColumn>();
            
            try
            {
                List<Dictionary<string, object[]>> dataList = new List<Dictionary<string, object[]>>();
                BinaryFormatter binaryFormatter = new BinaryFormatter();

                using (SqlDataReader dr = (SqlDataReader)dbs.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        System.Data.DataRow row = dt.NewRow();
                        // Each name in sortedValues is found by scanning fields; the first field
                        // with that name and a mapped type supplies the value, and the break ends
                        // the scan.
                        for (int i = 0; i <= sortedValues.Count - 1; i++)
                        {
                            foreach (FieldRow field in fields.Values)
                            {
                                // A match also sets IsUnique on the shared FieldRow when the field
                                // is in the primary key, and that change outlives this call.
                                if (field.Name == sortedValues[i])
                                {
                                    // if the table has a primary key but it does not have a unique key
                                    // a unique key is nedded by datatable
                                    field.IsUnique = field.IsUnique || field.IsInPrimaryKey;

                                    Type fieldType;
                                    if (m_sql_to_cshart_type.TryGetValue(field.Datatype, out fieldType))
                                    {
                                        object dbvalue;

                                        try
                                        {
                                            dbvalue = dr[field.Name];
                                        }
                                        catch (System.OverflowException)
                                        {
                                            // The indexer converts to a CLR type and can overflow,
                                            // for example on a SQL decimal with more digits than
                                            // System.Decimal holds; GetSqlValue returns a
                                            // SqlDecimal, which fits the mapped column type.
                                            dbvalue = dr.GetSqlValue(dr.GetOrdinal(field.Name));
                                        }

                                        // dt.Columns[name] yields null before the column exists,
                                        // and the list never holds null, so each column is added
                                        // once, the first time a row reaches it.
                                        if (!comitedColumnList.Contains(dt.Columns[field.Name]))
                                        {
                                            DataColumn col = dt.Columns.Add(field.Name, fieldType);
                                            comitedColumnList.Add(col);
                                        }
                                        row[field.Name] = dbvalue;
                                        break;
                                    }
                                }
                            }
                        }     
                        dt.Rows.Add(row);
                    }
                }
                foreach (System.Data.DataRow dataRow in dt.Rows)
                {
                    Dictionary<string, object[]> data = new Dictionary<string, object[]>();
                    foreach (DataColumn dataColumn in dt.Columns)
                    {
                        if (dataColumn.DataType == typeof(SqlHierarchyId))
                        {
                            // hierarchyid values are stored as strings, while the pair still
                            // records SqlHierarchyId as the type.
                            data.Add(dataColumn.ColumnName, new object[]
                                                            {
                                                                dataRow[dataColumn].ToString(), 
                                                                dataColumn.DataType
                                                            });                            
                        }
                        else
                        {
                            data.Add(dataColumn.ColumnName, new object[] {dataRow[dataColumn], dataColumn.DataType});                                
                        }
                    }
                    dataList.Add(data);        
                }
                binaryFormatter.Serialize(fs, dataList);
                fs.Flush();
                fs.Close();
            }
            catch (OutOfMemoryException omex)
            {
                fs.Flush();
                fs.Close();

                // When memory runs out, the DataTable and its schema go to the same path as XML
                // instead. The return still runs finally, which compresses that XML and deletes
                // it.
                Logger.Error(omex.Message);

                //creating xml file in case of the Exception which states OutOfMemoryException.
                dt.WriteXml(filePath, XmlWriteMode.WriteSchema, false);

                //disposing the datatable as well since it's no more in use.
                dt.Dispose();
                return;
            }
            finally
            {
                // Runs after success or failure. The stream is closed so that ZipStaticDataFile
                // can reopen the file, and then the uncompressed file is removed. Exceptions other
                // than OutOfMemoryException still propagate afterwards.
                fs.Close();
                ZipStaticDataFile(filePath);
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Maps SQL Server type names, matched exactly and case-sensitively, to DataTable column
        /// types. decimal and numeric use SqlDecimal to hold values beyond System.Decimal, and the
        /// spatial and hierarchy types use Microsoft.SqlServer.Types classes.
        /// </summary>
        private static readonly Dictionary<string, Type> m_sql_to_cshart_type = new Dictionary<string, Type>
        {
            { "bit", typeof(bool) },

            { "tinyint", typeof(byte) },
            { "smallint", typeof(Int16) },
            { "int", typeof(Int32) },
            { "bigint", typeof(Int64) },
            { "float", typeof(Double) },
            
            { "real", typeof(Double) },
            { "money", typeof(Double) },
            { "smallmoney", typeof(float) },
            
            { "date", typeof(DateTime) },
            { "smalldatetime", typeof(DateTime) },
            { "time", typeof(TimeSpan) },
            { "datetime", typeof(DateTime) },
            { "datetime2", typeof(DateTime) },
            { "datetimeoffset", typeof(DateTimeOffset) },
            { "decimal", typeof(SqlDecimal) },
            { "numeric", typeof(SqlDecimal) },
            
            { "binary", typeof(byte[]) },
            { "varbinary", typeof(byte[]) },
            { "image", typeof(byte[]) },
            
            { "varchar", typeof(string) },
            { "text", typeof(string) },
            { "char", typeof(string) },
            
            { "nvarchar", typeof(string) },
            { "ntext", typeof(string) },
            { "nchar", typeof(string) }, 
            { "xml", typeof(string) },
            
            { "uniqueidentifier", typeof(Guid) },

            { "geography", typeof(SqlGeography) },
            { "geometry", typeof(SqlGeometry) },
            { "hierarchyid", typeof(SqlHierarchyId) },
           
            { "sql_variant", typeof(object) }
        };
        /// <summary>
        /// Gzips filePath into a file whose extension is swapped for .zip (data.bin gives data.zip)
        /// and returns that name. A hidden file, or one already ending in .zip, is not compressed,
        /// but its computed name is still returned.
        /// </summary>
        public static string ZipStaticDataFile(string filePath)
        {
            string newFileName = filePath.Replace(Path.GetExtension(filePath), ".zip");
            FileInfo fi = new FileInfo(filePath);
            using (FileStream fs = fi.OpenRead())
            {
                if (!((File.GetAttributes(fi.FullName) & FileAttributes.Hidden)
                    == FileAttributes.Hidden) & fi.Extension != ".zip")
                {
                    using (FileStream @out = File.Create(newFileName))
                    {
                        using (System.IO.Compression.GZipStream
                            Compress = new System.IO.Compression.GZipStream(@out,
                            System.IO.Compression.CompressionMode.Compress))
                        {
                            CopyTo(fs, Compress);
                        }
                    }
                }
            }
            return newFileName;
        }

        /// <summary>
        /// Copies in 2048-byte chunks until Read returns 0 and returns the byte count, which
        /// ZipStaticDataFile ignores.
        /// </summary>
        private static long CopyTo(Stream source, Stream destination)
        {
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
