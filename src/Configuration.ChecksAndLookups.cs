/*
 * Checks server and database choices, shows the stored licence on the Licence tab, lists
 * databases, tables and columns and builds SQL text from column metadata, moves kept import rows
 * into a new import table, and runs the Licence tab's Next step. Most queries build their
 * connections from the static BusinessLayer server, database and login values. Display_LicenceTab
 * and the import transfer run on the form's con connection. btn_Next_Licence_Click sets that state
 * up in order: it posts the licence, opens the connection on the database, and only then reads the
 * licence back and moves to the Users & Privileges tab.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    {
        #region Server and Database checks
        /// <summary>
        /// True when the named SQL Server answers: the machine's own name and "(local)" names
        /// count as answering, any other name must accept a connection to master with the
        /// BusinessLayer login. Never throws.
        /// </summary>
        public bool Valid_ServerName(string str_ServerName)
        {
            try
            {
                // Null becomes empty, and upper-casing makes the local-name checks
                // case-insensitive: "  (local)\sql " becomes "(LOCAL)\SQL", which starts with
                // "(LOCAL)" and returns true without connecting.
                string str_Name = (str_ServerName ?? "").Trim().ToUpper();
                if (str_Name == "")
                {
                    return false;
                }
                // str_LocalServer is compared with the upper-cased name, so it only matches when
                // it is held in upper case; an empty str_LocalServer is never used as a match.
                if (str_Name == Environment.MachineName.ToUpper() || str_Name.StartsWith("(LOCAL)") || (str_LocalServer != "" && str_Name == str_LocalServer))
                {
                    return true;
                }

                // The trimmed text as typed, not upper-cased, goes into the connection string; a
                // refused login or an unreachable server makes Open throw, which ends in the catch
                // below.
                SqlConnection conn = new SqlConnection("Data Source=" + str_ServerName.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password);
                conn.Open();
                conn.Close();
                return true;
            }
            catch (Exception)
            {
                // Every exception, whatever its cause, is reported as false, so callers cannot
                // tell a bad name from a bad login.
                return false;
            }
        }

        /// <summary>
        /// True when the database is listed on the server that ConnString (a master connection)
        /// reaches.
        /// </summary>
        private bool dbExistence(string ConnString, string str_DbName)
        {
            // Empty names are skipped and the match ignores case, so "elledex" finds "ElleDex"; an
            // empty str_DbName therefore never matches and gives false.
            foreach (string str_Name in PopulateDBName(ConnString))
            {
                if (str_Name != "" && string.Equals(str_Name, str_DbName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks that BusinessLayer's database is an ElleDex database.
        /// </summary>
        public bool VerifyDatabase()
        {
            // The master database of BusinessLayer's server is used to look into BusinessLayer's
            // database by a three-part name.
            return VerifyDatabase("Data Source=" + BusinessLayer.str_Server + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password, BusinessLayer.str_Database);
        }

        /// <summary>
        /// An ElleDex database holds the configuration tables that CheckIncompleteConfig counts.
        /// ConnString is a master connection to the database's server.
        /// </summary>
        private bool VerifyDatabase(string ConnString, string str_DbName)
        {
            // All six tables must be present; there are six @T parameters to match, one for each
            // entry.
            string[] str_Tables = { "Licence", "User_Privileges", "Import_Config", "Attach_Config", "DrillDown_Config", "Tbl_Mapping" };
            int i_Found = 0;
            try
            {
                SqlConnection conn = new SqlConnection(ConnString);
                // The database name is put into a three-part name through QuoteDbName, and the
                // table names are passed as parameters; xtype 'U' counts user tables only.
                i_Found = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT COUNT(*) FROM " + QuoteDbName(str_DbName) + "..sysobjects WHERE xtype = 'U' AND name IN (@T1, @T2, @T3, @T4, @T5, @T6)",
                    new SqlParameter("@T1", str_Tables[0]), new SqlParameter("@T2", str_Tables[1]), new SqlParameter("@T3", str_Tables[2]),
                    new SqlParameter("@T4", str_Tables[3]), new SqlParameter("@T5", str_Tables[4]), new SqlParameter("@T6", str_Tables[5])));
            }
            catch (Exception ex)
            {
                // A failed connection or query is shown and counts as not an ElleDex database,
                // without the second message below.
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // For example, a database with five of the six tables gives 5 < 6, so the user is told
            // and false is returned.
            if (i_Found < str_Tables.Length)
            {
                MessageBox.Show("The database '" + str_DbName + "' is not an ElleDex database. Please select the ElleDex database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// First time installation: server, login, password (twice, the same) and database.
        /// </summary>
        private bool Validation()
        {
            // The checks run in a fixed order and stop at the first failure, which gets one
            // message and the focus, so only one problem is reported per call.
            if (cmb_FTI_Server.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_FTI_Server.Focus();
                return false;
            }
            else if (txt_FTI_AdminLogIn.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the administrator login", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_FTI_AdminLogIn.Focus();
                return false;
            }
            else if (txt_FTI_Password.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the password", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_FTI_Password.Focus();
                return false;
            }
            else if (txt_FTI_Password.Text.Trim() != txt_FTI_ConPassword.Text.Trim())
            {
                MessageBox.Show("The password and confirm password do not match. Please re-enter", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_FTI_ConPassword.Focus();
                return false;
            }
            else if (cmb_FTI_CDB.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_FTI_CDB.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Change Connected Database: the same checks on the cmb_CCD_/txt_CCD_ fields.
        /// </summary>
        private bool Validation_Change()
        {
            // The same order as Validation: server, login, password, confirmation, then database.
            if (cmb_CCD_Server.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_CCD_Server.Focus();
                return false;
            }
            else if (txt_CCD_AdminLogIn.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the administrator login", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_CCD_AdminLogIn.Focus();
                return false;
            }
            else if (txt_CCD_Password.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the password", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_CCD_Password.Focus();
                return false;
            }
            else if (txt_CCD_Password.Text.Trim() != txt_CCD_ConPassword.Text.Trim())
            {
                MessageBox.Show("The password and confirm password do not match. Please re-enter", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_CCD_ConPassword.Focus();
                return false;
            }
            else if (cmb_CCD_CDB.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_CCD_CDB.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called when a typed password has leading or trailing spaces. The connection uses the
        /// trimmed password, so the boxes are trimmed to what is used and the user is told.
        /// </summary>
        private void ChangePassword()
        {
            // All four password boxes are trimmed, on both tabs, whichever one held the spaces.
            MessageBox.Show("A password cannot begin or end with a space. The spaces have been removed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            txt_FTI_Password.Text = txt_FTI_Password.Text.Trim();
            txt_FTI_ConPassword.Text = txt_FTI_ConPassword.Text.Trim();
            txt_CCD_Password.Text = txt_CCD_Password.Text.Trim();
            txt_CCD_ConPassword.Text = txt_CCD_ConPassword.Text.Trim();
        }
        #endregion

        #region Licence
        /// <summary>
        /// The server of this installation, stored in Licence.Field3.
        /// </summary>
        private string GetServerName()
        {
            // This is the BusinessLayer value held in memory; no Licence query is made here.
            return BusinessLayer.str_Server;
        }

        /// <summary>
        /// The main ElleDex database of this installation, stored in Licence.Field4 and read back
        /// into str_DB; str_DB stays empty when only ElleDex_Trial has been connected.
        /// </summary>
        private string GetDatabaseName()
        {
            // A non-empty str_DB takes precedence; otherwise the connected BusinessLayer database
            // is returned.
            if (str_DB != "")
            {
                return str_DB;
            }
            return BusinessLayer.str_Database;
        }

        /// <summary>
        /// Shows the current Licence (row 'C') and the licence key (row 'L') on the Licence tab.
        /// Without a current row the tab is left as it is.
        /// </summary>
        private void Display_LicenceTab()
        {
            // The Licence table is named in full with the quoted database, so the query works
            // whatever catalog con is on.
            string str_Table = QuoteDbName(BusinessLayer.str_Database) + ".dbo.Licence";
            string str_Key = "";
            string str_Expiry = "";
            bool bl_Found = false;

            // Field9 holds the encrypted row marker, so the lookup works only if Encrypt gives the
            // same text for "C" each time it is called.
            SqlDataReader dr = SqlHelper.ExecuteReader(con, CommandType.Text, "SELECT SCSKey, Field1, Field2, Field6, Field7, Field8 FROM " + str_Table + " WHERE (Field9 = @Field9)",
                new SqlParameter("@Field9", BusinessLayer.Encrypt("C", true)));
            // Only the first matching row is read.
            if (dr.Read())
            {
                bl_Found = true;
                // SCSKey is read as stored and trimmed, while the other fields are decrypted; a
                // NULL column becomes an empty box.
                str_Key = dr.IsDBNull(0) ? "" : dr.GetString(0).Trim();
                txt_Organisation.Text = dr.IsDBNull(1) ? "" : BusinessLayer.Decrypt(dr.GetString(1), true);
                txt_InstallationDate.Text = dr.IsDBNull(2) ? "" : BusinessLayer.Decrypt(dr.GetString(2), true);
                str_Expiry = dr.IsDBNull(3) ? "" : BusinessLayer.Decrypt(dr.GetString(3), true);
                txt_EMail.Text = dr.IsDBNull(4) ? "" : BusinessLayer.Decrypt(dr.GetString(4), true);
                txt_NoOfUsers.Text = dr.IsDBNull(5) ? "" : BusinessLayer.Decrypt(dr.GetString(5), true);
            }
            // The reader is closed before the second query on the same connection.
            dr.Close();
            // Without a current row the group boxes stay as they were, and the licence key is not
            // read.
            if (!bl_Found)
            {
                return;
            }

            // 'PPPP' stands in the current row until an Activation Key is entered.
            txt_ActivationKey.Text = str_Key == "PPPP" ? "" : str_Key;
            // The same 'PPPP' test picks the label, so the day count below means days to
            // activation before activation and days to renewal after it.
            lbl_DaysToActivation.Text = str_Key == "PPPP" ? "Days to Activation" : "Days to Renewal";
            txt_ExpiryDate.Text = str_Expiry;

            DateTime dt_Expiry;
            // This exact text stands for a licence with no end date and is shown as U/L instead of
            // a count.
            if (str_Expiry == "Unlimited Use")
            {
                txt_DaysToActivation.Text = "U/L";
            }
            else if (DateTime.TryParse(str_Expiry, out dt_Expiry))
            {
                // Counted as at start-up: days to midnight of the expiry date, plus one.
                TimeSpan Diff_dates = new DateTime(dt_Expiry.Year, dt_Expiry.Month, dt_Expiry.Day, 0, 0, 0).Subtract(DateTime.Now);
                // Days truncates toward zero. At 14:00, an expiry two days later gives 1 day 10 h,
                // so 2 is shown; an expiry of today gives -14 h, so 1 is shown; an expiry of
                // yesterday gives -1 day 14 h, so 0 is shown.
                txt_DaysToActivation.Text = Convert.ToString(1 + Diff_dates.Days);
            }
            else
            {
                // An expiry date that cannot be parsed leaves the count blank instead of raising
                // an error.
                txt_DaysToActivation.Text = "";
            }

            // If the 'L' row is missing or its key is NULL, txt_LicenceKey keeps whatever text it
            // already had.
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, "SELECT SCSKey FROM " + str_Table + " WHERE (Field9 = @Field9)",
                new SqlParameter("@Field9", BusinessLayer.Encrypt("L", true)));
            if (dr.Read() && !dr.IsDBNull(0))
            {
                txt_LicenceKey.Text = dr.GetString(0).Trim();
            }
            dr.Close();

            // The three groups are shown only after a current row was found.
            grp_LicenceDetails.Visible = true;
            grp_NewLicenceRequirements.Visible = true;
            grp_Activation.Visible = true;
        }
        #endregion

        #region Databases, Tables and Columns
        /// <summary>
        /// The databases on the server, comma separated.
        /// </summary>
        public string bl_Get_Databases(string str_ServerName)
        {
            // For example, the names "master", "ElleDex" and "" give "master,ElleDex": empty names
            // are dropped and the trailing comma is cut off; no names gives "".
            string str_Databases = "";
            foreach (string str_Name in PopulateDBName("Data Source=" + str_ServerName + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password))
            {
                if (str_Name != "")
                {
                    str_Databases = str_Databases + str_Name + ",";
                }
            }
            if (str_Databases != "")
            {
                str_Databases = str_Databases.Substring(0, str_Databases.Length - 1);
            }
            return str_Databases;
        }

        /// <summary>
        /// Name, type name, length (or precision) and scale of each column of the table, in column order. The table is
        /// "OWNER.NAME" as the table lists give it, or a bare name of the database's own tables
        /// (Import_AllRecords, Temp_Import_AllRecords).
        /// </summary>
        private DataTable dl_ReadTableColumns(string str_Server, string str_Database, string str_Table)
        {
            // This connects to the named database, not master, because sys.objects and syscolumns
            // are read for that database.
            string str_ConString = "Data Source=" + str_Server + ";Initial Catalog=" + str_Database + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection conn = new SqlConnection(str_ConString);

            // The table matches as "owner.name" or as a bare name, and ExecuteScalar takes the
            // first row. When nothing matches it returns null, Convert.ToInt32 turns that into 0,
            // no columns are found, and callers get empty strings.
            int object_id = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = @Table OR name = @Table)",
                new SqlParameter("@Table", str_Table)));

            // The CASE turns each syscolumns xtype code into a type name; a code not listed gives
            // NULL, which callers read as an empty type name.
            string str_Get_Tab_Cols = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_Get_Tab_Cols += " WHEN 40 THEN 'date' WHEN 41 THEN 'time' WHEN 42 THEN 'datetime2' WHEN 43 THEN 'datetimeoffset' ";
            str_Get_Tab_Cols += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_Get_Tab_Cols += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_Get_Tab_Cols += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            // prec and scale become row[2] and row[3]; for the (MAX) types syscolumns gives prec
            // -1, which dl_GetTableColumns tests for.
            str_Get_Tab_Cols += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, [prec], [scale] ";
            str_Get_Tab_Cols += " FROM syscolumns WHERE (id = @id) ORDER BY colid";

            // Ordering by colid keeps the columns in their defined order, so the lists built from
            // this line up with SELECT * order.
            return SqlHelper.ExecuteDataset(conn, CommandType.Text, str_Get_Tab_Cols, new SqlParameter("@id", object_id)).Tables[0];
        }

        /// <summary>
        /// Column names, comma separated: "URN,Code,Data".
        /// </summary>
        public string dl_GetTableColumnNames(string str_Server, string str_Database, string str_Table)
        {
            string str_Cols = "";
            // The names are not bracketed, and the pickers that use them split on commas.
            foreach (DataRow row in dl_ReadTableColumns(str_Server, str_Database, str_Table).Rows)
            {
                str_Cols = str_Cols + Convert.ToString(row[0]).Trim() + ",";
            }
            if (str_Cols != "")
            {
                str_Cols = str_Cols.Substring(0, str_Cols.Length - 1);
            }
            return str_Cols;
        }

        /// <summary>
        /// Feeds the column pickers, which split the result on ','.
        /// </summary>
        public string bl_GetCols(string str_ServerName, string str_Database, string str_Table)
        {
            string str_Cols = "";
            str_Cols = dl_GetTableColumnNames(str_ServerName, str_Database, str_Table);
            return str_Cols;
        }

        /// <summary>
        /// Column definitions for a CREATE TABLE: "[URN] int, [Name] varchar (50)".
        /// </summary>
        public string dl_GetTableColumns(string str_Server, string str_Database, string str_Table)
        {
            string str_Col_Type = "";
            string str_Length = "";
            string str_Define = "";

            foreach (DataRow row in dl_ReadTableColumns(str_Server, str_Database, str_Table).Rows)
            {
                // Column 1 is the type name from the CASE, and it may be empty for an unlisted
                // type.
                str_Col_Type = Convert.ToString(row[1]).Trim();

                //Concatenate Length Cols for Non Dateime and Int Values
                if (str_Col_Type.ToUpper() == "BINARY" || str_Col_Type.ToUpper() == "CHAR" || str_Col_Type.ToUpper() == "DECIMAL" ||
                    str_Col_Type.ToUpper() == "NCHAR" || str_Col_Type.ToUpper() == "NUMERIC" || str_Col_Type.ToUpper() == "NVARCHAR" ||
                    str_Col_Type.ToUpper() == "VARBINARY" || str_Col_Type.ToUpper() == "VARCHAR")
                {
                    if (Convert.ToInt32(row[2]) == -1)
                        str_Length = "(MAX), ";
                    else
                        str_Length = " (" + Convert.ToInt32(row[2]) + (str_Col_Type.ToUpper() == "DECIMAL" || str_Col_Type.ToUpper() == "NUMERIC" ? ", " + Convert.ToInt32(row[3]) : "") + "), ";
                }
                else
                    str_Length = ", ";

                // Each name goes through EscapeSqlIdentifier and is then put in brackets, and is
                // followed by its type and size.
                str_Define = str_Define + "[" + EscapeSqlIdentifier(Convert.ToString(row[0]).Trim()) + "] " + str_Col_Type + str_Length;
            }
            // The cut is at the last comma, which is always the trailing separator: "[URN] int,
            // [Price] decimal (18, 2), " becomes "[URN] int, [Price] decimal (18, 2)".
            if (str_Define.Trim() != "")
                str_Define = str_Define.Substring(0, str_Define.LastIndexOf(','));

            return str_Define;
        }

        /// <summary>
        /// Gives the column definitions that the revised mapping grid shows as its new columns.
        /// </summary>
        public string bl_GetTableColumns(string str_ServerName, string str_Database, string str_Table)
        {
            string str_QueryClause = "";
            str_QueryClause = dl_GetTableColumns(str_ServerName, str_Database, str_Table);
            return str_QueryClause;
        }

        /// <summary>
        /// Column names in brackets for a SELECT list: "[URN],[Code]".
        /// </summary>
        public string bl_GetTableColumnNames(string str_ServerName, string str_Database, string str_Table)
        {
            string str_Cols = "";
            // For example, columns URN and Code give "[URN],[Code]", and an empty table gives "".
            foreach (DataRow row in dl_ReadTableColumns(str_ServerName, str_Database, str_Table).Rows)
            {
                str_Cols = str_Cols + "[" + EscapeSqlIdentifier(Convert.ToString(row[0]).Trim()) + "],";
            }
            if (str_Cols != "")
            {
                str_Cols = str_Cols.Substring(0, str_Cols.Length - 1);
            }
            return str_Cols;
        }

        /// <summary>
        /// As bl_GetTableColumnNames, with COLLATE DATABASE_DEFAULT after each character column,
        /// so the two sides of a UNION compare without a collation conflict.
        /// </summary>
        public string bl_GetTableColumnNames_Collation(string str_ServerName, string str_Database, string str_Table)
        {
            string str_Cols = "";
            string str_Col_Type = "";
            foreach (DataRow row in dl_ReadTableColumns(str_ServerName, str_Database, str_Table).Rows)
            {
                str_Col_Type = Convert.ToString(row[1]).Trim().ToUpper();
                str_Cols = str_Cols + "[" + EscapeSqlIdentifier(Convert.ToString(row[0]).Trim()) + "]";
                // text and ntext are included with the char types; for example, URN int and Name
                // varchar give "[URN],[Name] COLLATE DATABASE_DEFAULT".
                if (str_Col_Type == "CHAR" || str_Col_Type == "VARCHAR" || str_Col_Type == "NCHAR" || str_Col_Type == "NVARCHAR" || str_Col_Type == "TEXT" || str_Col_Type == "NTEXT")
                {
                    str_Cols = str_Cols + " COLLATE DATABASE_DEFAULT";
                }
                str_Cols = str_Cols + ",";
            }
            if (str_Cols != "")
            {
                str_Cols = str_Cols.Substring(0, str_Cols.Length - 1);
            }
            return str_Cols;
        }
        #endregion

        #region Import table revised mapping
        /// <summary>
        /// The mapping is complete when every column of the new import table has an old column
        /// or a user query (which may be '' for a blank field).
        /// </summary>
        private bool ImpMapping_Complete()
        {
            // The grid's blank new row is skipped. EditedFormattedValue also counts a cell still
            // being edited, so a value typed but not yet committed already counts as mapped.
            foreach (DataGridViewRow row in dg_ImpTbl_RevisedMapping.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // Column 1 is the old column and column 2 the user query; the text '' is not empty
                // after Trim, so it counts as a mapping.
                if (Convert.ToString(row.Cells[1].EditedFormattedValue).Trim() == "" && Convert.ToString(row.Cells[2].EditedFormattedValue).Trim() == "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The completeness check runs again on each cell leave, so exactly one of the two buttons
        /// is visible.
        /// </summary>
        private void dg_ImpTbl_RevisedMapping_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            bool bl_Complete = ImpMapping_Complete();
            btn_ImpMapping_Completed.Visible = bl_Complete;
            btn_ImpMapping_NotCompleted.Visible = !bl_Complete;
        }

        /// <summary>
        /// A value outside the Old Import Table list is left as it is instead of raising the
        /// grid's error dialog.
        /// </summary>
        private void dg_ImpTbl_RevisedMapping_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only the exception is suppressed; the cell keeps its value and the mapping check
            // still reads it through EditedFormattedValue.
            e.ThrowException = false;
        }

        /// <summary>
        /// Transfers the rows kept in Temp_Import_AllRecords into the new Import_AllRecords as
        /// mapped (user query, else old column), with their Import_Id, INCEXC and SavedAsRef, then
        /// drops Temp_Import_AllRecords.
        /// </summary>
        private void btn_ImpMapping_Completed_Click(object sender, EventArgs e)
        {
            // The check runs again here so that an incomplete grid never reaches the INSERT.
            if (!ImpMapping_Complete())
            {
                MessageBox.Show("Please map every column of the new Import table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string str_NewCols = "";
            string str_OldCols = "";
            string str_NewCol = "";
            string str_OldCol = "";
            string str_Query = "";
            // The quoted database name is used for both three-part table names in the INSERT.
            string sDb = QuoteDbName(BusinessLayer.str_Database);

            foreach (DataGridViewRow row in dg_ImpTbl_RevisedMapping.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // "[Name] varchar (50)": the column is the bracketed name before the type.
                str_NewCol = Convert.ToString(row.Cells[0].Value).Trim();
                // Everything up to the last ']' is kept, so "[Name] varchar (50)" gives "[Name]";
                // with no ']', LastIndexOf returns -1 and the name becomes "".
                str_NewCol = str_NewCol.Substring(0, str_NewCol.LastIndexOf(']') + 1);
                str_OldCol = Convert.ToString(row.Cells[1].EditedFormattedValue).Trim();
                str_Query = Convert.ToString(row.Cells[2].EditedFormattedValue).Trim();

                str_NewCols = str_NewCols + str_NewCol + ", ";
                // A user query is put into the SELECT list word for word; otherwise the old column
                // is escaped and bracketed.
                if (str_Query != "")
                {
                    str_OldCols = str_OldCols + str_Query + ", ";
                }
                else
                {
                    str_OldCols = str_OldCols + "[" + EscapeSqlIdentifier(str_OldCol) + "], ";
                }
            }

            // Mapping [URN] int to URN and [Name] varchar (50) to 'x' gives INSERT INTO
            // [db].dbo.Import_AllRecords ([URN], [Name], [Import_Id], [INCEXC], [SavedAsRef])
            // SELECT [URN], 'x', [Import_Id], [INCEXC], [SavedAsRef] FROM
            // [db].dbo.Temp_Import_AllRecords; the fixed three columns take up the trailing ", "
            // of each list.
            string str_SQL = "INSERT INTO " + sDb + ".dbo.Import_AllRecords (" + str_NewCols + "[Import_Id], [INCEXC], [SavedAsRef]) SELECT " + str_OldCols
                + "[Import_Id], [INCEXC], [SavedAsRef] FROM " + sDb + ".dbo.Temp_Import_AllRecords";
            try
            {
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
            }
            catch (Exception ex)
            {
                // On failure the temporary table is not dropped, so the rows stay there and the
                // mapping can be tried again.
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This runs outside the try, so an error here is not caught by this method. The name
            // in the N'' literal has its quotes doubled, and the drop uses the bracketed name.
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, "IF OBJECT_ID (N'" + BusinessLayer.str_Database.Replace("'", "''") + ".dbo.Temp_Import_AllRecords',N'U') IS NOT NULL drop table " + sDb + ".dbo.Temp_Import_AllRecords");

            dg_ImpTbl_RevisedMapping.Visible = false;
            btn_ImpMapping_Completed.Visible = false;
            btn_ImpMapping_NotCompleted.Visible = false;
            MessageBox.Show("The existing import data has been transferred to the new Import table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region First Time Installation controls
        /// <summary>
        /// All three text boxes pass their edits to the database combo's TextChanged handler, so
        /// each reacts as the database box does.
        /// </summary>
        private void txt_FTI_AdminLogIn_TextChanged(object sender, EventArgs e)
        {
            cmb_FTI_CDB_TextChanged(sender, e);
        }

        private void txt_FTI_Password_TextChanged(object sender, EventArgs e)
        {
            cmb_FTI_CDB_TextChanged(sender, e);
        }

        private void txt_FTI_ConPassword_TextChanged(object sender, EventArgs e)
        {
            cmb_FTI_CDB_TextChanged(sender, e);
        }

        /// <summary>
        /// Key presses are passed on to the database combo's KeyPress handler in the same way.
        /// </summary>
        private void txt_FTI_AdminLogIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            cmb_FTI_CDB_KeyPress(sender, e);
        }

        private void txt_FTI_Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            cmb_FTI_CDB_KeyPress(sender, e);
        }

        private void txt_FTI_ConPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            cmb_FTI_CDB_KeyPress(sender, e);
        }

        /// <summary>
        /// The typed server is trimmed but TARGETSERVERNAME is not, and the comparison is
        /// case-sensitive; an empty TARGETSERVERNAME means no target has been recorded yet, so
        /// nothing is reset.
        /// </summary>
        private void cmb_FTI_Server_Leave(object sender, EventArgs e)
        {
            try
            {
                // A different server means nothing made so far would be rolled back there.
                if (cmb_FTI_Server.Text.Trim() != TARGETSERVERNAME && TARGETSERVERNAME != "")
                {
                    // DatabaseCreated is the flag btn_Next_Licence_Click tests before RollBack;
                    // the other four flags are reset together with it.
                    DatabaseCreated = "NO";
                    ScriptRun = "NO";
                    UserCreated = "NO";
                    addUser = "NO";
                    makeOwner = "NO";
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region Licence tab
        /// <summary>
        /// Posts the licence that was typed. For a database that does not exist yet
        /// (EXISTINGDB "FALSE") it first creates the database and runs the schema script shipped
        /// beside the exe (Database\ElleDex.sql, batches split on GO lines); then server.ini is
        /// written, con opened on the database and Users &amp; Privileges is next, as for an
        /// existing database. On failure what was made is rolled back.
        /// </summary>
        private void btn_Next_Licence_Click(object sender, EventArgs e)
        {
            try
            {
                // The licence details are gathered before any database is created, so an error
                // here rolls nothing back unless DatabaseCreated is already "YES".
                PopulateLicenceDetails();
                // Only the exact text "FALSE" leads to creating the database; any other value
                // treats it as one that already exists.
                if (EXISTINGDB == "FALSE")
                {
                    // The target is recorded from BusinessLayer, and cmb_FTI_Server_Leave compares
                    // a changed server against TARGETSERVERNAME.
                    TARGETSERVERNAME = BusinessLayer.str_Server;
                    TARGETDBNAME = BusinessLayer.str_Database;
                    TARGETAUTHMODE = "SQL";
                    TARGETSQLUSER = BusinessLayer.str_UserID;
                    TARGETSQLPWD = BusinessLayer.str_Password;
                    // con is rebuilt from the static ConnString, which must reach the server so
                    // that CREATE DATABASE can run; DatabaseCreated is set only after it succeeds,
                    // so a failed CREATE causes no rollback.
                    con = new SqlConnection(ConnString);
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "CREATE DATABASE " + QuoteDbName(TARGETDBNAME));
                    DatabaseCreated = "YES";

                    // The script runs on its own connection to the new database, so its objects
                    // are created there and not in master.
                    SqlConnection dbCon = new SqlConnection("Data Source=" + TARGETSERVERNAME + ";Initial Catalog=" + TARGETDBNAME + ";User=" + TARGETSQLUSER + ";password=" + TARGETSQLPWD);
                    string script = System.IO.File.ReadAllText(Application.StartupPath + "\\Database\\ElleDex.sql");
                    // GO is a client batch separator, not T-SQL, so the script is split on lines
                    // holding only GO in any case. Multiline lets ^ and $ match at each line, and
                    // \s* also takes the \r of Windows line ends; empty pieces are skipped.
                    foreach (string batch in System.Text.RegularExpressions.Regex.Split(script, @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        if (batch.Trim() != "")
                            SqlHelper.ExecuteNonQuery(dbCon, CommandType.Text, batch);
                    ScriptRun = "YES";
                }
                // The licence is posted for a new database and an existing one alike.
                PostToLicenceTable();
                LicenseInfo = "YES";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The rollback happens only when a database was created. A failure against an
                // existing database just returns, leaving the form on the Licence tab with Next
                // still enabled.
                if (DatabaseCreated == "YES")
                {
                    con.Close();
                    RollBack();
                    DatabaseCreated = "NO";
                    ScriptRun = "NO";
                }
                return;
            }
            // The connection is opened with the database as its initial catalog and
            // MultipleActiveResultSets=True. This must happen before Display_LicenceTab and
            // User_Config below.
            Open_Connection("workstation id=" + BusinessLayer.str_Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + BusinessLayer.str_UserID
                + ";password=" + BusinessLayer.str_Password + ";server=" + BusinessLayer.str_Server + ";persist security info=False;initial catalog=" + BusinessLayer.str_Database);
            Ini_Settings();
            txt_Server_CDB.Text = BusinessLayer.str_Server;
            txt_Database_CDB.Text = BusinessLayer.str_Database;
            txt_AdminUser_CDB.Text = BusinessLayer.str_UserID;
            grp_ConnectedDatabase.Visible = true;
            grp_DatabaseMigration.Visible = true;
            // Connected Database and Migration are shown in place of First Time Installation, now
            // that the database is in use.
            grp_FirstTimeInstallation.Visible = false;
            // Next is disabled so the licence cannot be posted a second time.
            btn_Next_Licence.Enabled = false;

            // The Users & Privileges tab is added only at this point and then selected.
            tabControl1.TabPages.Add(tab_UserPrivileges);
            tabControl1.SelectedTab = tab_UserPrivileges;
            // This reads back the licence rows just posted and fills the Licence tab from them.
            Display_LicenceTab();
            User_Config();
        }
        #endregion
    }
}
