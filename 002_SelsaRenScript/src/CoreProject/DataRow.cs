/*
 * Keeps the scripting state of one table or view and turns its rows into a data script. That state
 * is its fields keyed by column name, candidate keys, row limit, filter and flags. ExportToXml and
 * ImportFromXml store and restore that state under short attribute names. ImportFromXml only sets
 * Checked on fields that already exist, so LoadFields must run before it for field selections to
 * take effect. GenerateInserts picks the key through CurrentKey, so Keys (filled by
 * FillCustomKeyFields and FillTimestampKeyFields) should be set up first. It then reads every row
 * with a SqlDataReader and builds each row's values list, key condition and SET list in three
 * scratch files before copying them into the output.
 */
namespace SelsaRen.Script.CoreProject
{
    using System;
    using System.Collections;
	using System.Text;
	using System.Xml;
	using System.IO;
	using System.Data;
	using System.Data.SqlClient;
	using System.Globalization;

	using SelsaRen.Script.Enums;
	using SelsaRen.Common.Scripting.Forms;
    using SelsaRen.Common.Db;
    using SelsaRen.Common.Scripting;
    internal class DataRow: BaseRow
	{
		private FieldRow identityField;
		/// <summary>
		/// The default of -1 means no per-object limit: GetTopLimit only emits TOP for this object
		/// when Top is greater than zero. The value round-trips through the "tp" XML attribute.
		/// </summary>
		private int top= -1;
		/// <summary>
		/// GenerateWarningForNoRows treats 0 as an empty object and skips all scripting for it. For
		/// views the count is fetched once by UpdateViewRowCount.
		/// </summary>
		private long rows;
		/// <summary>
		/// Raw SQL condition that GetWhereString appends after "WHERE" unchanged. Null or empty
		/// means no filter.
		/// </summary>
		private string where;
		private bool hasTriggers;
		private bool hasIdentity;
		private bool isRowLoad;
		/// <summary>
		/// FieldRow values keyed by column name. Hashtable enumeration order is not column order,
		/// so code that needs column order copies the values and sorts them with
		/// FieldRow.SortByOrder.
		/// </summary>
		private Hashtable fields= new Hashtable(); 
		/// <summary>
		/// Candidate KeyRow objects. CurrentKey chooses the first one marked IsUsed, otherwise the
		/// first in the list.
		/// </summary>
		private ArrayList keys = new ArrayList();

		public DataRow(SqlObject obj):base (obj) 
		{
		}

		/// <summary>
		/// Builds a field for each column of the table or view the row refers to, in column order. A
		/// field that is there already is kept.
		/// </summary>
		public void LoadFields()
		{
			// Only tables and views have columns. Any other referenced object leaves fields
			// unchanged.
			System.Collections.Generic.List<SqlColumn> columns = Reference is SqlTable ? ((SqlTable)Reference).Columns
				: Reference is SqlView ? ((SqlView)Reference).Columns : null;
			if (columns == null)
			{
				return;
			}
			// Positions are 1-based and count every column, including ones already loaded. For
			// example, the third column always gets OrdinalPosition 3.
			int position = 0;
			foreach (SqlColumn column in columns)
			{
				position++;
				// Skipping names already present keeps their Checked state and position, so
				// calling this again only adds new columns.
				if (!fields.ContainsKey(column.Name))
				{
					FieldRow field = new FieldRow(column);
					field.ParentName = Name;
					field.ParentOwner = Owner;
					field.OrdinalPosition = position;
					fields.Add(column.Name, field);
				}
			}
		}

		public string FieldImage
		{
			get
			{
				string s= "Not Selected";

				// "Selected" means at least one field is checked. This counts the raw Checked
				// flag, without the TreatObjsScr inversion used when scripting.
				if(CheckedFieldCount >0)
				{
					s= "Selected";
				}
				
				return s;
			}
		}
		
		public string IdentityImage
		{
			get
			{
				if(!HasIdentity)
					return "False";
				else
					return "True";
			}
		}

		public string TriggerImage
		{
			get
			{
				if(!HasTriggers)
					return "False";
				else
					return "True";
			}
		}

		public string WhereImage
		{
			get
			{
				if(!Where.HasLength())
					return "False";
				else
					return "True";
			}
		}
		
		

		/// <summary>
		/// Counts fields whose Checked flag is set, looping over all fields on each call.
		/// </summary>
		public int CheckedFieldCount
		{
			get
			{
				int count= 0;
				
				if(fields.Count >0)
				{
					foreach ( FieldRow fieldRow in fields.Values )
					{
						if(fieldRow.Checked)
							count++;
					}
							
				}
				
				return count;
			}
		}

		public int Top
		{
			get{ return top;}
			set{ top= value;}
		}

		public long Rows
		{
			get{ return rows;}
			set{ rows= value;}
		}

		public string Where
		{
			get{ return where;}
			set{ where= value;}
		}

		public bool HasTriggers
		{
			get{ return hasTriggers;}
			set{ hasTriggers= value;}
		}

		public bool HasIdentity
		{
			get{ return hasIdentity;}
			set{ hasIdentity= value;}
		}

		public bool IsRowLoad
		{
			get{ return isRowLoad;}
			set{ isRowLoad= value;}
		}

		public Hashtable Fields
		{
			get{ return fields;}
		}

		public ArrayList Keys
		{
			get{ return keys;}
		}

		public KeyRow CurrentKey
		{
			get
			{
				KeyRow result= null;

				// The first key marked IsUsed wins. Without one, the first key is used, and with
				// no keys at all the result is null.
				foreach ( KeyRow kRow in keys )
				{
					if( kRow.IsUsed)
					{
						result= kRow;
						break;
					}
				}

				if (result == null && keys.Count > 0)
				{
					result = keys[0] as KeyRow;
				}

				return result;
			}
		}

		internal FieldRow IdentityField
		{
			get { return this.identityField; }
        }

        #region IPersistable Members

        public override void ExportToXml(XmlNode rootElement)
		{

			// Clearing the children and attributes first lets the same node be exported again
			// without duplicate attributes or fld elements.
			rootElement.RemoveAll();
			rootElement.Attributes.RemoveAll();

			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
			rootElement.Attributes["id"].Value= Identifier;
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
			rootElement.Attributes["ch"].Value= Checked?"1":"0";
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
			rootElement.Attributes["fl"].Value= Filtered?"1":"0";
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("al"));
			rootElement.Attributes["al"].Value= Alias;
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("wh"));
			rootElement.Attributes["wh"].Value= where;
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("tp"));
			// The top value is written with ToString and read back with int.Parse in
			// ImportFromXml.
			rootElement.Attributes["tp"].Value= top.ToString();
			rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
			rootElement.Attributes["mc"].Value= Matched?"1":"0";

			// One fld element per field holds its name and checked flag. Element order follows
			// Hashtable enumeration, which is harmless because import looks fields up by name.
			foreach ( FieldRow fRow in fields.Values)
			{
				
				XmlElement eField= rootElement.OwnerDocument.CreateElement("fld");
				
				eField.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("nm"));
				eField.Attributes["nm"].Value= fRow.Name;

				eField.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
				eField.Attributes["ch"].Value= fRow.Checked?"1":"0";
				
				rootElement.AppendChild(eField);
				
			}
		}

		public override void ImportFromXml(XmlNode rootElement)
		{
			try
			{

				// IsLoad stays false while the imported values are applied. The finally block
				// restores it to true even when an attribute is missing or tp fails to parse, in
				// which case the exception still propagates.
				IsLoad= false;

				// Any value other than "1" reads as false, for ch, fl and mc alike.
				Checked= rootElement.Attributes["ch"].Value == "1";
				Filtered= rootElement.Attributes["fl"].Value == "1";
				Alias= rootElement.Attributes["al"].Value;
				where= rootElement.Attributes["wh"].Value;
				top= int.Parse(rootElement.Attributes["tp"].Value);
				Matched= rootElement.Attributes["mc"].Value == "1";
				
				FieldRow fieldRow;
				foreach ( XmlNode node in rootElement.ChildNodes )
				{
					// A fld element whose name has no loaded field is ignored, and fields with no
					// fld element keep their current state. This is why fields must be loaded
					// first.
					fieldRow= fields[node.Attributes["nm"].Value] as FieldRow;

					if(fieldRow != null)
					{
						{
							if(node.Attributes["ch"].Value == "1")
							{
								fieldRow.Checked= true;
							}
							else
							{
								fieldRow.Checked= false;
							}	
						}

					}
				}


			}
			finally
			{
				IsLoad= true;
			}

		}

		/// <summary>
		/// Applies only the per-field check states from a previously exported node, leaving the
		/// object-level attributes untouched. This suits the case where fields are loaded after the
		/// object's own settings were imported.
		/// </summary>
		public void ImportFromXmlAfterLazyLoad(XmlNode rootElement)
		{
			FieldRow fieldRow;
			foreach ( XmlNode node in rootElement.ChildNodes )
			{
				fieldRow= fields[node.Attributes["nm"].Value] as FieldRow;

				if(fieldRow != null)
				{
					if(node.Attributes["ch"].Value == "1")
					{
						fieldRow.Checked= true;
					}
					else
					{
						fieldRow.Checked= false;
					}	
				}
			}
		}

		/// <summary>
		/// Fills the custom key fields.
		/// </summary>
		public void FillCustomKeyFields()
		{
			// The custom key holds every field in ordinal order, so a row is matched on all its
			// columns.
			CoreProject.KeyRow keyRow = new CoreProject.KeyRow(string.Empty, true);
			ArrayList alFields = new ArrayList(Fields.Values);
			alFields.Sort(FieldRow.SortByOrder);

			foreach (FieldRow fieldsRow in alFields)
			{
				keyRow.Fields.Add(fieldsRow);
			} 
			
			// The custom key becomes the used key only when no other key exists yet. If
			// FillTimestampKeyFields ran first, the timestamp keys are already present and this
			// key is added unused.
			if (Keys.Count == 0)
			{
				keyRow.IsUsed = keyRow.IsCustomVisible = true;
			}

			// An object with no fields gets no custom key.
			if (keyRow.Fields.Count > 0)
			{
				this.Keys.Add(keyRow);
			}
		}
		/// <summary>
		/// Fills the timestamp key fields.
		/// </summary>
		public void FillTimestampKeyFields()
		{
			// Each timestamp column gets its own single-field key, named for example "RowVer
			// (timestamp)". These keys are added unused, so CurrentKey picks one only when no key
			// is marked used and it is first in the list.
			foreach (FieldRow fieldRow in Fields.Values)
			{
				if (fieldRow.IsTimestamp)
				{
					CoreProject.KeyRow keyRow = new CoreProject.KeyRow(string.Format("{0} (timestamp)", fieldRow.Name), false);
					keyRow.Fields.Add(fieldRow);
					Keys.Add(keyRow);
				}
			}
		}
        #endregion

        #region writing

        /// <summary>
        /// The alias, when not empty, replaces the name. With owner management on, Change maps
        /// OwnerStore through model.Maps and Explicit uses OwnerStore directly; any other mapping
        /// leaves the name unqualified. Without owner management the current Owner qualifies it, so
        /// alias "P" with owner "dbo" gives BuildIdentifier("dbo", "P").
        /// </summary>
        internal string GetQulifiedName(ScriptCore model)
        {
            string objName = (!string.IsNullOrEmpty(Alias)) ? Alias : Name;
            if (model.Options.IsManageOwners)
            {
                if (model.Options.OwnerMapping == Enums.OwnerMapping.Change)
                {
                    objName = ScriptCore.BuildIdentifier(model.Maps[this.OwnerStore] as string, objName);
                }
                else if (model.Options.OwnerMapping == Enums.OwnerMapping.Explicit)
                {
                    objName = ScriptCore.BuildIdentifier(this.OwnerStore, objName);
                }
            }
            else
            {
                objName = ScriptCore.BuildIdentifier(this.Owner, objName);
            }

            return objName;
        }

        /// <summary>
        /// Copies the whole file into the writer in 4096-character chunks, decoding it with the
        /// project's file encoding. A Read returning 0 marks the end.
        /// </summary>
        internal void WriteFromFile(TextWriter tw, string fileName, ProjectOptions options)
        {
            int BUFFER_SIZE = 4096;
            int read;
            Char[] buffer = new Char[BUFFER_SIZE];

            using (TextReader tr = new StreamReader(fileName, options.FilesEncoding))
            {
                do
                {
                    read = tr.Read(buffer, 0, BUFFER_SIZE);

                    if (read > 0)
                    {
                        tw.Write(buffer, 0, read);
                    }
                }
                while (read > 0);
            }
        }

        /// <summary>
        /// Copies exactly dataLen characters from the start of a scratch file. The file may hold
        /// more than that, because each row rewrites it from position 0 without truncating it.
        /// </summary>
        internal void WriteFromStream(TextWriter tw, StreamReader tr, Int64 dataLen)
        {
            int BUFFER_SIZE = 4096;
            int read;
            Int64 totalRead = 0;
            Char[] buffer = new Char[BUFFER_SIZE];

            // The reader shares its FileStream with a writer that has just rewritten it. The
            // position is reset and the reader's buffer is discarded so that characters buffered
            // from the previous row are not returned again.
            tr.BaseStream.Position = 0; //alowe reading from beginning
            tr.DiscardBufferedData();

            do
            {
                read = tr.Read(buffer, 0, BUFFER_SIZE);
                // Trims the last chunk to the current row's length. For example, if an earlier row
                // left 30 characters and this row wrote 20, Read returns 30 and read is cut to 20,
                // so the leftover tail is never copied.
                if (totalRead + read > dataLen)
                {
                    read = (int)(dataLen - totalRead);
                }

                if (read > 0)
                {
                    tw.Write(buffer, 0, read);
                }

                totalRead += read;
            }
            while (read > 0 && totalRead < dataLen);
        }

        /// <summary>
        /// The stream position after a flush is the byte length of the current row's fragment.
        /// Those bytes are read back and decoded to count characters, because WriteFromStream
        /// counts characters. In UTF-8, for example, "é" is 2 bytes but 1 character. The position
        /// is restored so the caller's view of the stream is unchanged.
        /// </summary>
        private static Int64 GetCharCount(FileStream fs, Encoding encoding)
        {
            Int64 byteLen = fs.Position;
            byte[] bytes = new byte[byteLen];
            int total = 0;
            fs.Position = 0;
            while (total < byteLen)
            {
                int n = fs.Read(bytes, total, (int)(byteLen - total));
                if (n <= 0)
                    break;
                total += n;
            }
            fs.Position = byteLen;
            return encoding.GetCharCount(bytes, 0, total);
        }

        internal void GenerateInserts(ScriptCore model, TextWriter sw, DBInfo dbi)
        {
            ProjectOptions options = model.Options;

            // Identity insert applies when an identity field is selected and the IsIdentityInsert
            // option is on. The XOR with TreatObjsScr inverts the selection: with TreatObjsScr
            // true, an unchecked field counts as selected. In Update mode this flag switches from
            // an UPDATE to a delete-and-reinsert.
            bool identityInsert = (this.IdentityField != null && (this.IdentityField.Checked ^ options.TreatObjsScr)) && options.IsIdentityInsert;
            // Passed to both the SELECT builder and ReadData so that CLR columns are selected and
            // read in the same textual form.
            bool rawData = true;
            string strAlias = this.GetObjectAlias(options);

            // The row count must be known before the no-rows check, and views get it only here.
            UpdateViewRowCount(model, dbi);
            // Both early returns write at most a comment or PRINT line and open no connection.
            if (GenerateWarningForNoRows(options, sw))
                return;

            if (GenerateWarningForNoFields(options, sw))
                return;

            string strSQL = this.GetSelectStatement(options, rawData);

            // A separate connection is opened for the database named by dbi, reusing the server
            // and credentials of the model's database.
            SelsaRen.Common.Db.Database dbScript = new SelsaRen.Common.Db.Database(new CurrentSession(model.Database.DatabaseInfo.ServerName,
                dbi.Name, model.Database.DatabaseInfo.TrustedConnection, model.Database.DatabaseInfo.Login, model.Database.DatabaseInfo.Password));

            GenerateObjectComment(options, sw);
            AddIdentityInsert(options, sw, strAlias, true);

            // start of actual insert construction 
            StringBuilder sbInsert = new StringBuilder(string.Format("INSERT INTO {0} (", strAlias));

            // Sorting by ordinal makes the INSERT column list and each row's value list follow the
            // same column order. UpdateFieldNameListAndWarnings may also write warning comments to
            // the script before the first row.
            ArrayList lstFields = new ArrayList(Fields.Values);
            lstFields.Sort(FieldRow.SortByOrder);
            UpdateFieldNameListAndWarnings(options, lstFields, sw, sbInsert);

            sbInsert.Append(") VALUES (");

            // Rows written since the last GO, compared against RowAfterGo below.
            int countToDelimiter = 0; // count of inserts for "Rows after GO"
            int countInFile = 0;      // count of inserts in file

            #region DataReader execution

            dbScript.Connect();

            // Three scratch files hold, per row, the VALUES list, the key condition and the SET
            // list. Each file has a writer and a reader on the same FileStream, and
            // FileMode.Create empties any existing file.
            string nameForValuesFile = ScriptCore.NameForTemporaryValuesFile;

            FileStream fileStreamOfValues = new FileStream(nameForValuesFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter tw_Values = new StreamWriter(fileStreamOfValues, options.FilesEncoding, 4096);
            StreamReader tr_Values = new StreamReader(fileStreamOfValues, options.FilesEncoding);
            
            tw_Values.Flush();
            Int64 positionForValues = 0;

            FileStream fileStreamOfWhere = new FileStream(ScriptCore.NameForTemporaryWhereFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter tw_Where = new StreamWriter(fileStreamOfWhere, options.FilesEncoding, 4096);
            StreamReader tr_Where = new StreamReader(fileStreamOfWhere, options.FilesEncoding);
            
            tw_Where.Flush();
            Int64 positionForWhere = 0;

            FileStream fileStreamOfUpdate = new FileStream(ScriptCore.NameForTemporaryUpdateFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter tw_Update = new StreamWriter(fileStreamOfUpdate, options.FilesEncoding, 4096);
            StreamReader tr_Upadate = new StreamReader(fileStreamOfUpdate, options.FilesEncoding);
            
            tw_Update.Flush();
            Int64 positionForUpdate = 0;

            try
            {
                using (System.Data.SqlClient.SqlDataReader rd = (System.Data.SqlClient.SqlDataReader)dbScript.ExecuteReader(strSQL))
                {
                    while (rd.Read())
                    {
                        countToDelimiter++;
                        countInFile++;
                        if (countInFile == 8000)
                        {
                            countInFile = 0;
                        }

                        // Only the files the current mode uses are rewound. Values are used by
                        // every mode except Delete, the key condition by New, Update and Delete,
                        // and the SET list only by Update without identity insert.
                        if (options.Insert != SelsaRen.Script.Enums.Insert.Delete)
                        {
                            fileStreamOfValues.Position = 0; // file for values
                        }
                        if (options.Insert == SelsaRen.Script.Enums.Insert.New ||
                            options.Insert == SelsaRen.Script.Enums.Insert.Update ||
                            options.Insert == SelsaRen.Script.Enums.Insert.Delete)
                        {
                            fileStreamOfWhere.Position = 0; // file for key
                        }
                        if (options.Insert == SelsaRen.Script.Enums.Insert.Update) // file for update
                            if (!identityInsert)
                                fileStreamOfUpdate.Position = 0;


                        // These flags decide separators within one row, so they are reset for
                        // every row.
                        bool firstKeyField = true;
                        bool firstInsField = true;
                        bool firstUpdField = true;

                        foreach (FieldRow fRow in lstFields)
                        {
                            object value = this.ReadData(rd, fRow, rawData);

                            #region generate where clause

                            if (options.Insert == SelsaRen.Script.Enums.Insert.New ||
                                options.Insert == SelsaRen.Script.Enums.Insert.Update ||
                                options.Insert == SelsaRen.Script.Enums.Insert.Delete)
                            {
                                // Key columns build the WHERE condition whether or not they are
                                // selected for scripting. For a key of Id and Code with Code NULL,
                                // it reads "[Id]=<value> AND [Code] IS NULL". Binary key columns
                                // use LIKE.
                                if (this.CurrentKey.IsFieldInKey(fRow))
                                {
                                    if (!firstKeyField)
                                        tw_Where.Write(" AND ");
                                    firstKeyField = false;

                                    // A NULL key is written as IS NULL because "= NULL" never
                                    // matches a row.
                                    if (value is System.DBNull)
                                    {
                                        tw_Where.Write(string.Format("[{0}] IS NULL", fRow.Name));
                                    }
                                    else if (!fRow.IsBinary)
                                    {
                                        tw_Where.Write(string.Format("[{0}]=", fRow.Name));
                                        fRow.WriteStringRepresentation(tw_Where, value);
                                    }
                                    else
                                    {
                                        //use LIKE for binary values, as "=" is not valid operator
                                        tw_Where.Write(string.Format("[{0}] LIKE ", fRow.Name));
                                        fRow.WriteStringRepresentation(tw_Where, value);
                                    }
                                }
                            }
                            #endregion

                            // This filter matches GenerateWarningForNoFields. Binary columns are
                            // skipped under DISTINCT because GetSelectStatement leaves them out of
                            // the SELECT, so the reader has no such column.
                            if ((fRow.Checked ^ options.TreatObjsScr) && !fRow.IsScriptable && !(options.IsDataDistinct && fRow.IsBinary))
                            {
                                // Identity values are scripted only when identity insert is
                                // enabled, matching the column list built by
                                // UpdateFieldNameListAndWarnings.
                                if (!fRow.IsIdentity || options.IsIdentityInsert)
                                {
                                    if (options.Insert != SelsaRen.Script.Enums.Insert.Delete)
                                    {
                                        if (!firstInsField)
                                            tw_Values.Write(", ");
                                        firstInsField = false;
                                        // sql_variant values are formatted from the reader as well
                                        // as the value, through GetSqlVariantString.
                                        if (fRow.IsSqlVariant)
                                        {
                                            tw_Values.Write(fRow.GetSqlVariantString(value, rd));
                                        }
                                        else
                                        {
                                            fRow.WriteStringRepresentation(tw_Values, value);
                                        }
                                    }

                                    // The SET list is skipped under identity insert, because that
                                    // path deletes and reinserts the row instead of updating it.
                                    if (options.Insert == SelsaRen.Script.Enums.Insert.Update)
                                        if (!identityInsert)
                                        {

                                            tw_Update.Write(firstUpdField ? "[{0}]=" : ", [{0}]=", fRow.Name);
                                            fRow.WriteStringRepresentation(tw_Update, value);
                                            firstUpdField = false;
                                        }
                                }
                            }
                        }

                        // Flushing pushes the writer's buffered text into the FileStream so its
                        // position equals the byte length of this row's fragment before it is
                        // measured.
                        if (tw_Values != null)
                        {
                            tw_Values.Flush();
                            // Converts the written bytes to a character count for
                            // WriteFromStream by decoding them with the writer's encoding.
                            positionForValues = GetCharCount(fileStreamOfValues, tw_Values.Encoding);
                        }

                        if (tw_Where != null)
                        {
                            tw_Where.Flush();
                            positionForWhere = GetCharCount(fileStreamOfWhere, tw_Where.Encoding);
                        }

                        if (tw_Update != null)
                        {
                            tw_Update.Flush();
                            positionForUpdate = GetCharCount(fileStreamOfUpdate, tw_Update.Encoding);
                        }

                        // write insertions
                        string exists = string.Format("IF NOT EXISTS(SELECT * FROM {0} WHERE ", strAlias);

                        if (options.Insert == SelsaRen.Script.Enums.Insert.New)
                        {
                            sw.Write(exists);
                            WriteFromStream(sw, tr_Where, positionForWhere);
                            sw.WriteLine(")");
                            sw.Write("\t"); // indent with tab for better readability
                            sw.Write(sbInsert); // write INSERT INTO [Alias] (..., ...)
                            WriteFromStream(sw, tr_Values, positionForValues);
                            sw.WriteLine(")");
                        }
                        else if (options.Insert == SelsaRen.Script.Enums.Insert.Delete)
                        {
                            // Delete mode writes only a DELETE per row using the key condition, so
                            // no values are needed.
                            sw.Write(string.Format("DELETE FROM {0} WHERE ", strAlias));
                            WriteFromStream(sw, tr_Where, positionForWhere);
                            sw.WriteLine();
                        }
                        else if (options.Insert == SelsaRen.Script.Enums.Insert.Replace)
                        {
                            // Replace writes a plain INSERT with no existence check.
                            sw.Write(sbInsert); // write INSERT INTO [Alias] (..., ...)
                            WriteFromStream(sw, tr_Values, positionForValues);
                            sw.WriteLine(")");
                        }
                        else if (options.Insert == SelsaRen.Script.Enums.Insert.Update) // update action
                        {
                            // Update mode inserts the row when no row matches the key, and
                            // otherwise falls to the ELSE branch below.
                            sw.Write(exists);
                            WriteFromStream(sw, tr_Where, positionForWhere);
                            sw.WriteLine(")");
                            sw.Write("\t"); // indent with tab for better readability
                            sw.Write(sbInsert); // write INSERT INTO [Alias] (..., ...)
                            WriteFromStream(sw, tr_Values, positionForValues);
                            sw.WriteLine(")");

                            sw.WriteLine("ELSE");
                            sw.Write("\t");
                            // write UPDATE dbo.Products SET Col1 = someVal, Col2 = someVal2, ... WHERE (Id=1)


                            if (identityInsert)
                            {
                                // SQL Server does not allow an identity column to be updated, so
                                // with identity insert the matching row is deleted and reinserted
                                // inside a BEGIN/END block.
                                sw.Write(string.Format("BEGIN\r\n\t\tDELETE FROM {0} WHERE ", strAlias));
                                WriteFromStream(sw, tr_Where, positionForWhere);
                                sw.WriteLine();
                                sw.Write("\t\t"); // indent with 2 tabs for better readability
                                sw.Write(sbInsert); // write INSERT INTO [Alias] (..., ...)
                                WriteFromStream(sw, tr_Values, positionForValues);
                                sw.WriteLine(")");
                                sw.WriteLine("\tEND");
                            }
                            else
                            {
                                sw.Write(string.Format("UPDATE {0} SET ", strAlias));
                                WriteFromStream(sw, tr_Upadate, positionForUpdate);
                                sw.Write(" WHERE ");
                                WriteFromStream(sw, tr_Where, positionForWhere);
                                sw.WriteLine();
                            }
                        }
                        // if IsGOAfter N rows append GO
                        if (options.IsGoAfterNumRow)
                        {
                            // After every RowAfterGo rows a GO is written and the counter
                            // restarts. With RowAfterGo 0 the count, which is at least 1 here,
                            // never matches, so no GO is written between rows.
                            if (options.RowAfterGo == countToDelimiter)
                            {
                                sw.WriteLine("GO");
                                countToDelimiter = 0;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The scratch files and the connection are closed even when the query or a row
                // fails. The files themselves are left on disk.
                fileStreamOfValues.Close();
                fileStreamOfWhere.Close();
                fileStreamOfUpdate.Close();
                dbScript.CloseConnection();
            }
            #endregion

            if (options.IsGoAfterNumRow) // write GO after last row to avoid hanging commands
            {
                // With RowAfterGo 100 and 250 rows, GOs follow rows 100 and 200, and this one
                // follows row 250. With exactly 200 rows the count is 0 and no extra GO is
                // written. With RowAfterGo 0, the single GO comes only here.
                if (options.RowAfterGo == 0 || countToDelimiter != 0)
                {
                    sw.WriteLine("GO");
                    countToDelimiter = 0;
                }
            }

            // Turns IDENTITY_INSERT back off under the same conditions that turned it on, so ON
            // and OFF always pair.
            AddIdentityInsert(options, sw, strAlias, false);
            sw.WriteLine();
        }

        private object ReadData(SqlDataReader reader, FieldRow objField, bool useTextualRepresentationForClrData)
        {
            object value;

            // A null CLR value becomes DBNull so that the IS NULL and value-writing code treats it
            // like any other NULL column.
            if (objField.IsClr)
            {
                //need to use GetSqlValue because GetValue for some CLR types (Point) will throw SqlNullValueException if data is NULL  
                //but since SqlNull has no '.Value' method (though it has 'is SqlNull' typecast), need to keep DBNull for others 
                value = objField.GetClrValue(reader, useTextualRepresentationForClrData);
                if (value == null)
                {
                    value = System.DBNull.Value;
                }
            }
            else
            {
                try
                {
                    // If indexing by name overflows, the provider-specific SqlValue at the same
                    // ordinal is used instead.
                    value = reader[objField.Name];
                }
                catch (OverflowException)
                {
                    //when have variant columns reader[objField.Name] in some cases tryes to get value diferent than virant contain (Binary data)
                    value = reader.GetSqlValue(reader.GetOrdinal(objField.Name));
                }
            }

            return value;
        }

        private bool GenerateWarningForNoRows(ProjectOptions options, TextWriter sw)
        {
            // notify them in comments
            if (this.Rows == 0)
            {
                if (options.IsComments)
                {
                    sw.Write("-- No rows are in ");
                    sw.WriteLine(this.Name);
                }

                if (options.IsCommentsPrint)
                {
                    sw.Write("PRINT 'No rows are in ");
                    // Quotes are doubled inside the PRINT literal, so O'Brien becomes O''Brien.
                    // The comment line needs no escaping.
                    sw.Write(this.Name.Replace("'", "''"));
                    sw.WriteLine("'");
                }

                return true;
            }

            return false;
        }

        private bool GenerateWarningForNoFields(ProjectOptions options, TextWriter sw)
        {
            bool bNothingToScript = true;

            // A field counts as scriptable under the same rules as the value loop in
            // GenerateInserts: selected after the TreatObjsScr inversion, not IsScriptable, not
            // binary under DISTINCT, and not identity unless identity insert is on.
            foreach (FieldRow fRow in this.Fields.Values)
            {
                //omit this field if it is not selected for scripting, is marked scriptable or is binary in a distinct select
                if (!(fRow.Checked ^ options.TreatObjsScr) || fRow.IsScriptable || (options.IsDataDistinct && fRow.IsBinary))
                {
                    continue;
                }

                if (fRow.IsIdentity && !options.IsIdentityInsert) { continue; }

                bNothingToScript = false;
            }

            // nothing to print, notify them in comments 
            if (bNothingToScript && options.Insert != SelsaRen.Script.Enums.Insert.Delete)
            {
                if (options.IsComments)
                {
                    sw.Write("-- No fields selected for scripting in ");
                    sw.WriteLine(this.Name);
                }

                if (options.IsCommentsPrint)
                {
                    sw.Write("PRINT 'No fields selected for scripting in ");
                    sw.Write(this.Name.Replace("'", "''"));
                    sw.WriteLine("'");
                }

                return true;
            }

            return false;
        }

        private void UpdateViewRowCount(ScriptCore model, DBInfo dbi)
        {
            // Only views get their count here, and only once per object. Tables keep whatever Rows
            // already holds.
            if (Reference is SqlView && !this.IsRowLoad)
            {
                this.Rows = model.GetViewRowCount(this.StoreFullQualifiedName, dbi.Name);
                this.IsRowLoad = true;
            }
        }

        private string GetObjectAlias(ProjectOptions options)
        {
            if (options.IsManageOwners)
            {
                // With owner management and Change mapping the owner passed is empty, so the
                // script name is not qualified with the source owner. Unlike GetQulifiedName, Maps
                // is not consulted here.
                string owner = options.OwnerMapping == OwnerMapping.Change ? string.Empty : this.Owner;
                return this.Alias.HasLength() ? ScriptCore.BuildIdentifier(owner, this.Alias) : ScriptCore.BuildIdentifier(owner, this.Name);
            }
            return this.Alias.HasLength() ? ScriptCore.BuildIdentifier(this.Owner, this.Alias) : ScriptCore.BuildIdentifier(this.Owner, this.Name);
        }
        private string GetTopLimit(ProjectOptions options)
        {
            // TOP limit
            if (options.IsRowLimit)
            {
                //return row limit in data row which was set in project options 
                if (this.Top > 0)
                {
                    return string.Format(CultureInfo.CurrentCulture, "TOP {0}", this.Top);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                //return row limit which was set in project userSettings
                return string.Format(CultureInfo.CurrentCulture, "TOP {0}", options.RowLimit);
            }
        }
        public string GetSelectStatement(ProjectOptions options, bool useTextualRepresentationForClrData)
        {
            string topLimit = this.GetTopLimit(options);

            StringBuilder sbSelect = new StringBuilder();
            if (options.IsDataDistinct)
                sbSelect.AppendFormat(CultureInfo.CurrentCulture, "SELECT DISTINCT {0} ", topLimit);
            else
                sbSelect.AppendFormat(CultureInfo.CurrentCulture, "SELECT {0} ", topLimit);

            bool firstFld = true;
            // Every field is selected whether or not it is checked, since key columns are needed
            // for the WHERE clause. Hashtable order is fine here because ReadData reads columns by
            // name. A result looks like "SELECT TOP 10 o.<col>, o.<col> FROM <full name> AS o
            // WHERE <filter>".
            foreach (FieldRow fRow in this.Fields.Values)
            {
                if (fRow.IsBinary && options.IsDataDistinct)
                    // Must not include binary cols in Distinct or error occurs
                    continue;

                if (!firstFld)
                    sbSelect.Append(", ");

                firstFld = false;

                sbSelect.AppendFormat("o.{0}", fRow.GetColumnForSelectFormat(useTextualRepresentationForClrData));
            }

            return sbSelect.AppendFormat(" FROM {0} AS o {1}", this.StoreFullQualifiedName, this.GetWhereString()).ToString();
        }

        private string GetWhereString()
        {
            // The stored filter is used verbatim after "WHERE". Null and empty both mean no
            // clause.
            if (this.Where == null || this.Where.Equals(string.Empty))
            {
                return string.Empty;
            }
            else
            {
                return "WHERE " + this.Where;
            }
        }

        private void GenerateObjectComment(ProjectOptions options, TextWriter sw)
        {
            if (options.IsComments)
            {
                // Delete mode is labelled "Delete" and every other mode "Insert". Any reference
                // that is not a table is labelled a view.
                sw.WriteLine("-- {0} scripts for {1}: {2}", options.Insert == SelsaRen.Script.Enums.Insert.Delete ? "Delete" : "Insert", (this.Reference is SqlTable) ? "table" : "view", this.Name);
            }

            if (options.IsCommentsPrint)
            {
                sw.WriteLine("PRINT '{0} {1}: {2}'",
                    options.Insert == SelsaRen.Script.Enums.Insert.Delete ? "Deleting rows from" : "Inserting rows into",
                    (this.Reference is SqlTable) ? "table" : "view", this.Name.Replace("'", "''"));
            }
        }

        /// <summary>
        /// Appends the bracketed names of the scripted columns to the INSERT prefix in the given
        /// order. Timestamp, computed and generated-always columns are left out of the list, and
        /// each kind gets a single warning comment when comments are on and the mode is not Delete.
        /// For example, with identity Id, Name and timestamp Ts, and identity insert off, the
        /// prefix becomes "INSERT INTO X ([Name]" and one timestamp warning is written.
        /// </summary>
        private void UpdateFieldNameListAndWarnings(ProjectOptions options, ArrayList lstFields, TextWriter sw, StringBuilder sbTemp)
        {
            bool firstField = true;

            bool bWarnedIdentity = false;
            bool bWarnedTimestamp = false;
            bool bWarnedComputed = false;
            bool bWarnedGenerated = false;

            for (int i = 0; i < lstFields.Count; i++)
            {
                FieldRow fRow = lstFields[i] as FieldRow;

                if (fRow != null && (fRow.Checked ^ options.TreatObjsScr) && !(options.IsDataDistinct && fRow.IsBinary))
                {
                    // The identity warning depends only on Update mode and comments being on, not
                    // on whether identity insert is enabled.
                    if (fRow.IsIdentity && options.Insert == SelsaRen.Script.Enums.Insert.Update)
                    {
                        if (options.IsComments && !bWarnedIdentity)
                        {
                            bWarnedIdentity = true;
                            sw.WriteLine("-- Warning - Identity columns not supported for Update scripts");
                        }
                    }
                    if (!fRow.IsIdentity || options.IsIdentityInsert)
                    {
                        if (fRow.IsTimestamp)
                        {
                            if (options.IsComments && !bWarnedTimestamp && options.Insert != SelsaRen.Script.Enums.Insert.Delete)
                            {
                                bWarnedTimestamp = true;
                                string message = "-- Warning - TIMESTAMP datatype not supported for Insert scripts";
                                sw.WriteLine(message);
                            }
                        }
                        else if (fRow.IsComputed)
                        {
                            if (options.IsComments && !bWarnedComputed && options.Insert != SelsaRen.Script.Enums.Insert.Delete)
                            {
                                bWarnedComputed = true;
                                string message = "-- Warning - Computed columns cannot be listed in INSERT statements";
                                sw.WriteLine(message);
                            }
                        }
                        else if (fRow.IsGeneratedAlways)
                        {
                            if (options.IsComments && !bWarnedGenerated && options.Insert != SelsaRen.Script.Enums.Insert.Delete)
                            {
                                bWarnedGenerated = true;
                                string message = "-- Warning - Generated always columns cannot be listed in INSERT statements";
                                sw.WriteLine(message);
                            }
                        }
                        else if (firstField)
                        {
                            sbTemp.AppendFormat("[{0}]", fRow.Name);
                            firstField = false;
                        }
                        else
                        {
                            sbTemp.AppendFormat(", [{0}]", fRow.Name);
                        }
                    }
                }
            }
        }

        private void AddIdentityInsert(ProjectOptions options, TextWriter sw, string strAlias, bool isOn)
        {
            // ON and OFF are written only when the option is set, the object is flagged as having
            // an identity, and an identity field is selected. ON is followed by a blank line and
            // OFF preceded by one.
            if (options.IsIdentityInsert && this.HasIdentity)
            {
                bool bHasIdentity = false;

                foreach (FieldRow fieldRow in this.Fields.Values)
                {
                    // This applies the same TreatObjsScr inversion to Checked as used elsewhere.
                    if ((fieldRow.Checked ^ options.TreatObjsScr) && fieldRow.IsIdentity)
                    {
                        bHasIdentity = true;
                        break;
                    }
                }

                if (bHasIdentity)
                {
                    if (isOn)
                    {
                        sw.WriteLine("SET IDENTITY_INSERT {0} ON", strAlias);
                        sw.WriteLine();
                    }
                    else
                    {
                        sw.WriteLine();
                        sw.WriteLine("SET IDENTITY_INSERT {0} OFF", strAlias);
                    }
                }
            }
        }
        #endregion
    }
}
