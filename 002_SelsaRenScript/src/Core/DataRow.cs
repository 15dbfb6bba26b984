/*
 * Holds the scripting state of one table or view (columns, candidate keys, row count, TOP and
 * WHERE settings) and turns its rows into T-SQL data scripts. GenerateInserts drives the work. It
 * refreshes view row counts and stops early with comments when there are no rows or no scriptable
 * columns. It builds a SELECT through GetSelectStatement. Then, for each row, it writes WHERE,
 * VALUES and SET fragments into three temporary files and copies them into the output with
 * WriteFromStream according to the Insert mode. ExportToXml and ImportFromXml save and restore the
 * selection with short attribute codes, and fields must already be in Fields for imported checks
 * to apply.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using SelsaRen.Common.Scripting;
using SelsaRen.Common.Db;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Forms;


namespace SelsaRen.Script.Core
{
    class DataRow : BaseRow
    {
        /// <summary>
        /// Starts at -1; saved as the tp attribute by ExportToXml and parsed back by ImportFromXml.
        /// </summary>
        private int top = -1;
        private Hashtable fields = new Hashtable(); //lista polja selektovane tabele
        private ArrayList keys = new ArrayList(); //lista kljuceva selektovane tabele
        private FieldRow identityField = null; //identityfield - koristi se i kao bool za optimizaciju 
        /// <summary>
        /// Zero makes GenerateInserts emit only a no-rows notice; for views it is fetched from the
        /// database once by UpdateViewRowCount.
        /// </summary>
        private long rows = 0;//broj zapisa
        /// <summary>
        /// Appended verbatim after "FROM ... AS o" by GetSelectStatement, so it must carry its own
        /// WHERE keyword; null or empty adds nothing.
        /// </summary>
        private string where;
        private bool hasTriggers = false;
        private bool hasIdentity = false;

        /// <summary>
        /// Set once UpdateViewRowCount has fetched a view's row count, so later script runs reuse
        /// Rows instead of querying again.
        /// </summary>
        private bool isRowLoad = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj"></param>
        public DataRow(SqlObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Information about field selection - Not Selected or selected
        /// </summary>
        public string FieldImage
        {
            get
            {
                string strReturn = "Not Selected";

                if (CheckedFieldCount > 0)
                    strReturn = "Selected";

                return strReturn;
            }
        }

        /// <summary>
        /// Wheter the table has identity column or not
        /// </summary>
        public string IdentityImage
        {
            get
            {
                if (!HasIdentity)
                    return "False";
                else
                    return "True";
            }
        }

        /// <summary>
        /// Does table have triggers
        /// </summary>
        public string TriggerImage
        {
            get
            {
                if (!HasTriggers)
                    return "False";

                return "True";
            }
        }

        /// <summary>
        /// Has the WHERE cluase
        /// </summary>
        public string WhereImage
        {
            get
            {
                if (!StrUtilsEx.HasLength(Where))
                    return "False";
                else
                    return "True";
            }
        }

        /// <summary>
        /// Returns the number of selected columns
        /// </summary>
        public int CheckedFieldCount
        {
            get
            {
                // Counts the raw Checked flag only, without the TreatObjsScr inversion that the
                // script generators apply.
                int retval = 0;

                if (fields.Count > 0)
                {
                    foreach (FieldRow fld in fields.Values)
                        if (fld.Checked)
                            retval++;
                }

                return retval;
            }
        }

        /// <summary>
        /// For model object populates top part of select statement 'SELECT <objTop>'
        /// </summary>
        public int Top
        {
            get
            {
                return top;    // -1 means no top clause, 0 = all rows, > 0 set the number of TOP rows selected
            }
            set
            {
                top = value;
            }
        }

        /// <summary>
        /// For model object - Populated how many rows should expect to be stored in this data row
        /// </summary>
        public long Rows
        {
            get { return rows; }
            set
            {
                rows = value;
            }
        }

        /// <summary>
        /// For model object - Optional WHERE clause that will be applied on this data row 
        /// </summary>
        public string Where
        {
            get { return where; }
            set { where = value; }
        }

        /// <summary>
        /// Does table has settings
        /// </summary>
        public bool HasTriggers
        {
            get { return hasTriggers; }
            set { hasTriggers = value; }
        }
        
        /// <summary>
        /// Does table has identity column
        /// </summary>
        public bool HasIdentity
        {
            get { return hasIdentity; }
            set { hasIdentity = value; }
        }

        public bool IsRowLoad
        {
            get
            {
                return isRowLoad;
            }

            set
            {
                isRowLoad = value;
            }
        }

        /// <summary>
        /// Ispolnjava field row hashtabelot so vrednosti
        /// </summary>
        public Hashtable Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Ispolnjava keys arraylist so vrednosti
        /// </summary>
        public ArrayList Keys
        {
            get
            {
                return keys;
            }
        }

        public KeyRow CurrentKey
        {
            get { 

                // Picks the first key flagged IsUsed, otherwise the first key in the list, and
                // returns null only when Keys is empty. GenerateInserts calls IsFieldInKey on the
                // result in New, Update and Delete modes, so those modes need at least one key.
                KeyRow retval = null;
                foreach (KeyRow row in keys)
                    if (row.IsUsed)
                    {
                        retval = row;
                        break;
                    }

                if (retval == null && keys.Count > 0)
                    retval = keys[0] as KeyRow;

                return retval;
            }
        }

        internal FieldRow IdentityField
        {
            get { return identityField; }
        }

        /// <summary>
        /// Export specific object in XML
        /// </summary>
        /// <param name="rootElement">XML element representing root element of this object</param>
        public override void ExportToXml(XmlNode rootElement)
        {
            // Clear object and attributes (in case of refresh)
            rootElement.RemoveAll();
            rootElement.Attributes.RemoveAll();

            // Create the node for identity, checked state, filtered state and where clause
            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("id"));
            // Attribute codes: id is Identifier, ch Checked, fl Filtered, al Alias, wh where, tp
            // top, mc Matched. ImportFromXml reads all of them back except id.
            rootElement.Attributes["id"].Value = Identifier;

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
            rootElement.Attributes["ch"].Value = Checked ? "1" : "0";

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("fl"));
            rootElement.Attributes["fl"].Value = Filtered ? "1" : "0";

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("al"));
            rootElement.Attributes["al"].Value = Alias;

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("wh"));
            rootElement.Attributes["wh"].Value = where;

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("tp"));
            rootElement.Attributes["tp"].Value = top.ToString();

            rootElement.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("mc"));
            rootElement.Attributes["mc"].Value = Matched ? "1" : "0";


            // Create fields
            XmlElement objField;
            // One fld child per field, with nm holding the field name that ImportFromXml uses as
            // the Fields lookup key and ch its checked state. Order follows Hashtable enumeration.
            foreach (FieldRow row in Fields.Values)
            {
                objField = rootElement.OwnerDocument.CreateElement("fld");
                objField.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("nm"));
                objField.Attributes["nm"].Value = row.Name;

                objField.Attributes.Append(rootElement.OwnerDocument.CreateAttribute("ch"));
                objField.Attributes["ch"].Value = row.Checked ? "1" : "0";

                rootElement.AppendChild(objField);
            }
        }

        /// <summary>
        /// Impoutr specific object from XML
        /// </summary>
        /// <param name="rootElement">XML element representing root element of this object</param>
        public override void ImportFromXml(XmlNode rootElement)
        {
            try
            {
                // IsLoad stays false while properties are restored. The finally block sets it back
                // to true even when an attribute is missing or tp fails int.Parse and the
                // exception propagates.
                IsLoad = false;

                Checked = rootElement.Attributes["ch"].Value == "1";
                Filtered = rootElement.Attributes["fl"].Value == "1";
                Alias = rootElement.Attributes["al"].Value;
                where = rootElement.Attributes["wh"].Value;
                // tp must parse as an integer; -1 restores the no-TOP state.
                top = int.Parse(rootElement.Attributes["tp"].Value);
                Matched = rootElement.Attributes["mc"].Value == "1";

                // Fields
                FieldRow column;
                foreach (XmlNode node in rootElement.ChildNodes)
                {
                    // Only fields already present in Fields are updated. Names in the XML that no
                    // longer exist are skipped, and fields absent from the XML keep their current
                    // checked state.
                    column = fields[node.Attributes["nm"].Value] as FieldRow;

                    if (column != null)
                    {
                        if (node.Attributes["ch"].Value == "1")
                            column.Checked = true;
                        else
                            column.Checked = false;
                    }
                }
            }
            finally
            {
                IsLoad = true;
            }
        }

        /// <summary>
        /// Repeats the field part of ImportFromXml without touching IsLoad or the object-level
        /// attributes, so it can be run again once Fields holds the columns.
        /// </summary>
        public void ImportFromXmlAfterLazyLoad(XmlNode rootElement)
        {
            // Fields
            FieldRow column;
            foreach (XmlNode node in rootElement.ChildNodes)
            {
                column = fields[node.Attributes["nm"].Value] as FieldRow;

                if (column != null)
                {
                    if (node.Attributes["ch"].Value == "1")
                        column.Checked = true;
                    else
                        column.Checked = false;
                }
            }
        }

        /// <summary>
        /// Adds a key object from all checked fields
        /// </summary>
        public void FillCustomKeyFields()
        {
            // Every field, checked or not, goes into one unnamed key in SortByOrder order.
            KeyRow objKey = new KeyRow(string.Empty, true);
            // Napravimo ArrayList od svih polja da bi mogli da ih sortiramo a da ne sortiramo DataRow.Fields
            // jer ih sortiramo prema istom kljucu radi dobijanja selektovanih polja.
            ArrayList sortedFields = new ArrayList(Fields.Values);
            sortedFields.Sort(FieldRow.SortByOrder);

            foreach (FieldRow field in sortedFields)
                objKey.Fields.Add(field);

            // When this is the first key it becomes the one CurrentKey returns and is marked
            // custom visible; otherwise existing keys keep priority.
            if (this.Keys.Count == 0)
                objKey.IsUsed = objKey.IsCustomVisible = true;

            // A table with no fields gets no custom key.
            if (objKey.Fields.Count > 0)
                this.Keys.Add(objKey);
        }

        /// <summary>
        /// Populates keys with timestamp keys
        /// </summary>
        public void FillTimestampKeyFields()
        {
            KeyRow objKey;
            foreach (FieldRow column in Fields.Values)
            {
                // Each timestamp column gets its own single-field key, e.g. column RowVer gives
                // "RowVer (timestamp)". The key is not marked used.
                if (column.IsTimestamp)
                {
                    objKey = new KeyRow(string.Format("{0} (timestamp)", column.Name), false);
                    objKey.Fields.Add(column);
                    Keys.Add(objKey);
                }
            }
        }

        internal string GetQulifiedName(Model model)
        {
            // A non-empty Alias wins over Name. With ManageOwners, Change looks the stored owner
            // up in model.Maps, Explicit uses OwnerStore directly, and any other mapping leaves
            // the bare name. Without ManageOwners, Owner is prefixed.
            string retVal = !string.IsNullOrEmpty(Alias) ? Alias : Name;
            if (model.Options.ManageOwners)
            {
                if (model.Options.OwnerMapping == OwnerMapping.Change)
                {
                    retVal = Model.BuildIdentifier(model.Maps[OwnerStore] as string, retVal);
                }
                else if (model.Options.OwnerMapping == OwnerMapping.Explicit)
                {
                    retVal = Model.BuildIdentifier(OwnerStore, retVal);
                }
            }
            else
            {
                retVal = Model.BuildIdentifier(Owner, retVal);
            }
            return retVal;
        }

        internal void WriteFromFile(TextWriter tw, string fileName, ProjectOptions options)
        {
            // Copies the whole file into tw in 4096-character blocks, decoding with the project
            // file encoding; a Read of 0 marks the end.
            const int blockSize = 4096;
            int read;
            char[] buffer = new char[blockSize];

            using (TextReader tr = new StreamReader(fileName, options.FilesEncoding))
            {
                do
                {
                    read = tr.Read(buffer, 0, blockSize);
                    if (read > 0)
                        tw.Write(buffer, 0, read);
                } while (read > 0);
            }
        }

        /// <summary>
        /// Rewinds tr's underlying stream to 0 and discards its buffer so each call rereads from
        /// the start; tr must be a StreamReader. At most dataLen characters are copied because the
        /// temp files are reused per row without truncation. Example: this row wrote 12 characters
        /// but the file still holds 30 from an earlier row. The first Read returns 30, read is cut
        /// to 12, 12 are written and the loop ends.
        /// </summary>
        internal void WriteFromStream(TextWriter tw, TextReader tr, long dataLen)
        {
            const int blockSize = 4096;
            int read;
            long totalLen = 0;
            char[] buffer = new char[blockSize];
            ((tr as StreamReader).BaseStream).Position = 0;
            (tr as StreamReader).DiscardBufferedData();

            do
            {
                read = tr.Read(buffer, 0, blockSize);
                if (totalLen + read > dataLen) // we may have wrote extra spaces at te end of inner string
                    read = (int)(dataLen - totalLen);
                if (read > 0)
                    tw.Write(buffer, 0, read);
                totalLen += read;
            } while (read > 0 && totalLen < dataLen);
        }

        internal void GenerateInserts(Model model, TextWriter sw, DBInfo dbi)
        {
            ProjectOptions options = model.Options;
            // Since ^ binds tighter than &&, this is true only when an identity field exists, is
            // selected under the TreatObjsScr inversion, and identity insert is on. Update mode
            // then replaces matching rows by DELETE plus INSERT instead of UPDATE.
            bool useIdentityUpdate = this.IdentityField != null && this.IdentityField.Checked ^ options.TreatObjsScr && options.IsIdentityInsert;
            bool useTextualRepresentationForClrData = true;
            // Name used as the target of the generated statements; the SELECT reads from
            // StoreFullQualifiedName instead.
            string strAlias = GetObjectAlias(options);

            // Must run before the no-rows check so a view has a real Rows value.
            UpdateViewRowCount(model, dbi);

            if (GenerateWarningForNoRows(options, sw))
                return;

            // In Delete mode this never stops the script, since DELETE statements need only the
            // key columns.
            if (GenerateWarningForNoFields(options, sw))
                return;

            string SQL = GetSelectStatement(options, useTextualRepresentationForClrData);
            // A separate connection on the model's server and credentials, but to database
            // dbi.Name; it is opened below and closed in the finally block.
            SelsaRen.Common.Db.Database apexDB = new SelsaRen.Common.Db.Database(new CurrentSession(model.Database.DatabaseInfo.ServerName,
                dbi.Name, model.Database.DatabaseInfo.TrustedConnection, model.Database.DatabaseInfo.Login, model.Database.DatabaseInfo.Password));

            GenerateObjectComment(options, sw);
            // Writes SET IDENTITY_INSERT ON when needed; the matching OFF comes after the closing
            // GO at the end.
            AddIdentityInsert(options, sw, strAlias, true);

            StringBuilder sbInsert = new StringBuilder(string.Format("INSERT INTO {0} (", strAlias));

            //Napraviti ArrayList od svih polja da bi mogii da ih sortiramo a da ne sortiramo DataRow.Fields
            //Jer ih sortiramo prema istom kljucu radi dobijanja selektovanih polja
            ArrayList lstFields;
            lstFields = new ArrayList(Fields.Values);
            lstFields.Sort(FieldRow.SortByOrder);

            // Completes the INSERT column list and writes any column warnings before row output
            // begins.
            UpdateFieldNameListAndWarnings(options, lstFields, sw, sbInsert);
            sbInsert.Append(") VALUES (");

            // any counts rows since the last GO and drives batch splitting.
            int any = 0;
            int split = 0;

            apexDB.Connect();

            // Each temp file has a writer and a reader over one FileStream: the writer builds a
            // fragment for the current row and WriteFromStream reads it back. FileMode.Create
            // discards content left from a previous table.
            FileStream fsInsert = new FileStream(Model.NameForTemporaryValuesFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter twsInsert = new StreamWriter(fsInsert, options.FilesEncoding, 4096);
            TextReader trsInsert = new StreamReader(fsInsert, options.FilesEncoding);
            twsInsert.Flush();
            long lenInsert = 0;

            FileStream fsWhere = new FileStream(Model.NameForTemporaryWhereFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter twsWhere = new StreamWriter(fsWhere, options.FilesEncoding, 4096);
            TextReader trsWhere = new StreamReader(fsWhere, options.FilesEncoding);
            twsWhere.Flush();
            long lenWhere = 0;

            FileStream fsUpdate = new FileStream(Model.NameForTemporaryUpdateFile, FileMode.Create, FileAccess.ReadWrite);
            TextWriter twsUpdate = new StreamWriter(fsUpdate, options.FilesEncoding, 4096);
            TextReader trsUpdate = new StreamReader(fsUpdate, options.FilesEncoding);
            twsUpdate.Flush();
            long lenUpdate = 0;


            try
            {
                using (SqlDataReader reader = apexDB.ExecuteReader(SQL))
                {
                    while (reader.Read())
                    {
                        any++;
                        split++;

                        //Check to see if we have to split due to 64k char limit
                        if (split == 8000)//32K - manje od 40 kolona u insert iskljucuje greske
                            split = 0;

                        // Rewinding lets each row overwrite the previous row's fragment in place;
                        // the lengths computed after the field loop tell WriteFromStream how much
                        // belongs to this row.
                        if (options.Insert != Insert.Delete)
                            fsInsert.Position = 0;

                        if (options.Insert == Insert.New || options.Insert == Insert.Update || options.Insert == Insert.Delete)
                            fsWhere.Position = 0;

                        if (options.Insert == Insert.Update && !useIdentityUpdate)
                            fsUpdate.Position = 0;

                        bool firstWhereColumn = true, firstColumnInInsert = true;
                        bool firstColumnInUpdate = true;
                        foreach (FieldRow field in lstFields)
                        {
                            // Every field is read, selected or not, because key columns may be
                            // needed for WHERE. Reads are by column name, so the SELECT column
                            // order does not matter.
                            object data = ReadData(reader, field, useTextualRepresentationForClrData);

                            // Key columns from CurrentKey form the WHERE fragment joined by AND:
                            // NULL becomes IS NULL, binary values use LIKE, others use =. Example:
                            // key (Id, Code) with values 5 and NULL gives [Id]=<literal of 5> AND
                            // [Code] IS NULL.
                            if (options.Insert == Insert.New || options.Insert == Insert.Update || options.Insert == Insert.Delete)
                            {
                                KeyRow crkey = this.CurrentKey;
                                if (crkey.IsFieldInKey(field))
                                {
                                    if (!firstWhereColumn) twsWhere.Write(" AND ");
                                    firstWhereColumn = false;
                                    if (data is DBNull)
                                        twsWhere.Write(string.Format("[{0}] IS NULL", field.Name));
                                    else if (!field.IsBinary)
                                    {
                                        twsWhere.Write(string.Format("[{0}]=", field.Name));
                                        field.WriteStringRepresentation(twsWhere, data);
                                    }
                                    else
                                    {
                                        twsWhere.Write(string.Format("[{0}] LIKE ", field.Name));
                                        field.WriteStringRepresentation(twsWhere, data);
                                    }
                                }
                            }
                            // Same selection rule as GenerateWarningForNoFields: Checked XOR
                            // TreatObjsScr, not IsScriptable, and binary columns dropped under
                            // DISTINCT. Identity columns also need IsIdentityInsert.
                            if (field.Checked ^ options.TreatObjsScr && !field.IsScriptable && !(options.IsDataDistinct & field.IsBinary))
                            {
                                if (!field.IsIdentity || options.IsIdentityInsert)
                                {
                                    if (options.Insert != Insert.Delete)
                                    {
                                        if (!firstColumnInInsert) twsInsert.Write(", ");
                                        firstColumnInInsert = false;
                                        // sql_variant values take their text from
                                        // GetSqlVariantString, which also receives the reader.
                                        if (field.IsSqlVariant)
                                        {
                                            twsInsert.Write(field.GetSqlVariantString(data, reader));
                                        }
                                        else
                                        {
                                            field.WriteStringRepresentation(twsInsert, data);
                                        }


                                    }
                                    // The SET fragment is built only for plain UPDATE; with
                                    // useIdentityUpdate the ELSE branch reuses the VALUES fragment
                                    // instead.
                                    if (options.Insert == Insert.Update && !useIdentityUpdate)
                                    {
                                        twsUpdate.Write(firstColumnInUpdate ? "[{0}]=" : ", [{0}]=", field.Name);
                                        field.WriteStringRepresentation(twsUpdate, data);
                                        firstColumnInUpdate = false;
                                    }
                                }
                            }
                        }
                        if (twsInsert != null)
                        {
                            twsInsert.Flush();
                            lenInsert = fsInsert.Position / (twsInsert.Encoding.IsSingleByte ? 1 : 2);
                        }
                        if (twsWhere != null)
                        {
                            twsWhere.Flush();
                            lenWhere = fsWhere.Position / (twsWhere.Encoding.IsSingleByte ? 1 : 2);
                        }
                        if (twsUpdate != null)
                        {
                            twsUpdate.Flush();
                            lenUpdate = fsUpdate.Position / (twsUpdate.Encoding.IsSingleByte ? 1 : 2);
                        }
                        {

                            // Guard shared by New and Update: the INSERT runs only when no row
                            // matches the key WHERE fragment.
                            string sWhere = string.Format("IF NOT EXISTS(SELECT * FROM {0} WHERE ", strAlias);
                            if (options.Insert == Insert.New)
                            {
                                sw.Write(sWhere);
                                WriteFromStream(sw, trsWhere, lenWhere);
                                sw.WriteLine(")");

                                sw.Write("\t");
                                sw.Write(sbInsert);

                                WriteFromStream(sw, trsInsert, lenInsert);

                                sw.WriteLine(")");
                            }
                            else if (options.Insert == Insert.Delete)
                            {
                                //use the user-provided key fields (use distinct)
                                sw.Write(String.Format("DELETE FROM {0} WHERE ", strAlias));
                                WriteFromStream(sw, trsWhere, lenWhere);
                                sw.WriteLine();
                            }
                            else if (options.Insert == Insert.None)
                            {
                                // None mode writes a bare INSERT per row with no existence check.
                                sw.Write(sbInsert);
                                WriteFromStream(sw, trsInsert, lenInsert);
                                sw.WriteLine(")");
                            }
                            else if (options.Insert == Insert.Update)
                            {
                                sw.Write(sWhere);
                                WriteFromStream(sw, trsWhere, lenWhere);
                                sw.WriteLine(")");

                                sw.Write("\t");
                                sw.Write(sbInsert);

                                WriteFromStream(sw, trsInsert, lenInsert);
                                sw.WriteLine(")");

                                sw.WriteLine("ELSE");
                                sw.Write("\t");
                                // posto MSSQL ne dozvoljava UPDATE identity kolone ovde se brise stari red pa ubacuje novi drugom komandom
                                if (useIdentityUpdate)
                                {
                                    sw.Write(string.Format("BEGIN\r\n\t\tDELETE FROM {0} WHERE ", strAlias));
                                    WriteFromStream(sw, trsWhere, lenWhere);
                                    sw.WriteLine();
                                    sw.Write("\t\t");
                                    sw.Write(sbInsert);

                                    WriteFromStream(sw, trsInsert, lenInsert);
                                    sw.WriteLine(")");
                                    sw.WriteLine("\tEND");
                                }
                                else
                                {
                                    // Plain UPDATE: the SET fragment followed by the same key
                                    // WHERE fragment used in the guard.
                                    sw.Write(string.Format("UPDATE {0} SET ", strAlias));
                                    WriteFromStream(sw, trsUpdate, lenUpdate);
                                    sw.Write(" WHERE ");

                                    WriteFromStream(sw, trsWhere, lenWhere);

                                    sw.WriteLine();
                                }
                            }

                            // Writes GO after every RowAfterGo rows and restarts the count. With
                            // RowAfterGo 0 this never matches, because any is at least 1 here.
                            if (options.IsGoAfterNumRow && options.RowAfterGo == any)
                            {
                                sw.WriteLine("GO");
                                any = 0;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Temp files and the connection are released even if the query or a write throws;
                // the reader has already been disposed by its using block.
                fsInsert.Close();
                fsWhere.Close();
                fsUpdate.Close();
                apexDB.CloseConnection();
            }

            // Closes the last partial batch, or writes the only GO when RowAfterGo is 0. Example:
            // RowAfterGo 100 and 250 rows give GOs after rows 100 and 200 in the loop and one here
            // for the remaining 50. With exactly 200 rows, any is 0 and no extra GO is written.
            if (options.IsGoAfterNumRow)
            {
                if (options.RowAfterGo == 0 || any != 0)
                {
                    sw.WriteLine("GO");
                    any = 0;
                }
            }

            AddIdentityInsert(options, sw, strAlias, false);

            sw.WriteLine();

        }

        /// <summary>
        /// CLR-typed columns go through GetClrValue, and a null result becomes DBNull so callers
        /// need one null test. Other columns are read by name. If conversion to the .NET type
        /// overflows, as with a SQL decimal beyond System.Decimal range, the provider-specific Sql
        /// value is returned instead.
        /// </summary>
        private object ReadData(SqlDataReader reader, FieldRow objField, bool useTextualRepresentationForClrData)
        {
            object data;

            if (objField.IsClr)
            {
                data = objField.GetClrValue(reader, useTextualRepresentationForClrData);
                if (data == null)
                    data = DBNull.Value;                
            }
            else
            {
                try
                {
                    data = reader[objField.Name];
                }
                catch (OverflowException)
                {
                    data = reader.GetSqlValue(reader.GetOrdinal(objField.Name));
                }
            }
            return data;
        }

        private bool GenerateWarningForNoRows(ProjectOptions options, TextWriter sw)
        {
            // Returning true makes GenerateInserts skip the object. Single quotes in the name are
            // doubled so the PRINT literal stays valid T-SQL.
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
                    sw.Write(this.Name.Replace("'", "''"));
                    sw.WriteLine("'");
                }
                return true;
            }
            return false;
        }

        private bool GenerateWarningForNoFields(ProjectOptions options, TextWriter sw)
        {
            // Ignorise se ako je IsScriptable ine bi u delete komandu dodalo i .NET kolone koje su PK

            bool retval = false;
            // Becomes true at the first field that passes the same filter GenerateInserts applies
            // to VALUES columns.
            foreach (FieldRow field in this.Fields.Values)
            {
                if (field.Checked ^ options.TreatObjsScr && !field.IsScriptable && !(options.IsDataDistinct & field.IsBinary))
                {
                    if (!field.IsIdentity || options.IsIdentityInsert)
                    {
                        retval = true;
                        break;
                    }
                }
            }

            if (!retval && options.Insert != Insert.Delete)
            {
                if (options.IsComments)
                {
                    sw.Write("-- No fields selected for scripting in ");
                    sw.WriteLine(Name);
                }
                if (options.IsCommentsPrint)
                {
                    sw.Write("PRINT 'No fields selected for scripting in ");
                    sw.Write(Name.Replace("'", "''"));
                    sw.WriteLine("'");
                }
                return true;
            }

            return false;
        }
        private void UpdateViewRowCount(Model model, DBInfo dbi)
        {
            // Counts only views, and only once per object; table row counts come from elsewhere
            // through Rows.
            if (this.Reference is SqlView && !IsRowLoad)
            {
                this.Rows = model.GetViewRowCount(this.StoreFullQualifiedName, dbi.Name);
                IsRowLoad = true;
            }
        }

        private string GetObjectAlias(ProjectOptions options)
        {
            // With ManageOwners, OwnerMapping None drops the owner and other mappings keep Owner.
            // Without ManageOwners, Owner is used. Alias replaces Name whenever it has length.
            return (options.ManageOwners) 
                ? 
                    Model.BuildIdentifier(options.OwnerMapping == OwnerMapping.None ? string.Empty : this.Owner, StrUtilsEx.HasLength(this.Alias) ? this.Alias : this.Name)
                    :
                    Model.BuildIdentifier(this.Owner, StrUtilsEx.HasLength(this.Alias) ? this.Alias : this.Name);
        }

        private string GetTopLimit(ProjectOptions options)
        {
            if (!options.IsRowLimit)
                return string.Format(CultureInfo.CurrentCulture, "TOP {0}", options.RowLimit);
            else if (Top > 0)
                return string.Format(CultureInfo.CurrentCulture, "TOP {0}", Top);
            else
                return string.Empty;
        }

        public string GetSelectStatement(ProjectOptions options, bool useTextualRepresentationForClrData)
        {
            string strTop = GetTopLimit(options);
            StringBuilder sbSelect = new StringBuilder();
            // Under DISTINCT, binary columns are also left out of the select list below, matching
            // the filters in the generators.
            if (options.IsDataDistinct)
                sbSelect.AppendFormat(CultureInfo.CurrentCulture, "SELECT DISTINCT {0} ", strTop);
            else
                sbSelect.AppendFormat(CultureInfo.CurrentCulture, "SELECT {0} ", strTop);

            bool addComa = true;
            // All other fields are selected, not only checked ones, since key values for WHERE
            // come from the same result. Each column is prefixed with the o alias and formatted by
            // GetColumnForSelectFormat.
            foreach (FieldRow field in this.Fields.Values)
            {
                if (!field.IsBinary || !options.IsDataDistinct)
                {
                    if (!addComa)
                        sbSelect.Append(", ");
                    addComa = false;

                    sbSelect.AppendFormat("o.{0}", field.GetColumnForSelectFormat(useTextualRepresentationForClrData));
                }
            }

            // Example: Where "WHERE Id > 10" gives "SELECT o.<col>, ... FROM
            // <StoreFullQualifiedName> AS o WHERE Id > 10".
            return sbSelect.AppendFormat(" FROM {0} AS o {1}", this.StoreFullQualifiedName, this.Where).ToString();
        }

        private void GenerateObjectComment(ProjectOptions options, TextWriter sw)
        {
            // The comment and PRINT name the operation (Delete or Insert) and call the object a
            // table when Reference is SqlTable, otherwise a view.
            if (options.IsComments)
                sw.WriteLine("-- {0} scripts for {1}: {2}", options.Insert == Insert.Delete ? "Delete" : "Insert", this.Reference is SqlTable ? "table" : "view", this.Name);

            if (options.IsCommentsPrint)
                sw.WriteLine("PRINT '{0} {1}: {2}'", options.Insert == Insert.Delete ? "Deleting rows from" : "Inserting rows into",
                                                       this.Reference is SqlTable ? "table" : "view", this.Name.Replace("'", "''"));
        }

        /// <summary>
        /// Appends the bracketed names of selected columns to the INSERT list in lstFields order,
        /// the same order GenerateInserts writes values in. Timestamp and computed columns are left
        /// out, each with at most one warning per object. An identity column in Update mode gets a
        /// one-time warning as well.
        /// </summary>
        private void UpdateFieldNameListAndWarnings(ProjectOptions options, ArrayList lstFields, TextWriter sw,
                                                                        StringBuilder sbTemp)
        {
            bool first = true;
            bool firstIdentityWarning = true;
            bool firstTimestampWarning = true;
            bool firstComputedWarning = true;

            for (int i = 0; i < lstFields.Count; i++)
            {
                FieldRow fldObj = lstFields[i] as FieldRow;

                if (fldObj != null && fldObj.Checked ^ options.TreatObjsScr && !(options.IsDataDistinct & fldObj.IsBinary))
                {
                    if (fldObj.IsIdentity && options.Insert == Insert.Update && options.IsComments)
                    {
                        if (firstIdentityWarning)
                        {
                            firstIdentityWarning = false;
                            sw.WriteLine("-- Warning - Identity columns not supported for Update scripts");
                        }
                    }
                    if (!fldObj.IsIdentity || options.IsIdentityInsert)
                    {
                        if (fldObj.IsTimestamp)
                        {
                            if (options.IsComments)
                            {
                                if (firstTimestampWarning && options.Insert != Insert.Delete)
                                {
                                    firstTimestampWarning = false;
                                    string warning = "-- Warning - TIMESTAMP datatype not supported for Insert scripts";
                                    sw.WriteLine(warning);
                                }
                            }
                        }
                        else if (fldObj.IsComputed)
                        {
                            if (options.IsComments)
                            {
                                if (firstComputedWarning && options.Insert != Insert.Delete)
                                {
                                    firstComputedWarning = false;
                                    string strWarning = "-- Warning - Computed columns cannot be listed in INSERT statements";
                                    sw.WriteLine(strWarning);
                                }
                            }
                        }
                        else
                        {
                            if (first)
                            {
                                sbTemp.AppendFormat("[{0}]", fldObj.Name);
                                first = false;
                            }
                            else
                            {
                                sbTemp.AppendFormat(", [{0}]", fldObj.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emits ON when isOn is true (before the rows) or OFF (after them), but only when identity
        /// insert is enabled, HasIdentity is set, and some identity field is selected.
        /// GenerateInserts passes the same alias both times, so the pair always matches.
        /// </summary>
        private void AddIdentityInsert(ProjectOptions options, TextWriter sw, string strAlias, bool isOn)
        {
            if (options.IsIdentityInsert)
            {
                if (HasIdentity)
                {
                    bool flag = false;

                    foreach (FieldRow fldObj in Fields.Values)
                    {
                        // Uses Checked XOR TreatObjsScr, like the column filter.
                        if ((fldObj.Checked ^ options.TreatObjsScr) && fldObj.IsIdentity)
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (flag)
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
        }
    }
}
