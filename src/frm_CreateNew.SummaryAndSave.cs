/*
 * Runs the summary and save stage of a campaign extraction form. It builds SQL text from grid
 * contents: column definitions read from syscolumns, per-row CSC updates into the session temp
 * table #URN, and aggregate columns chosen from the display and details grids. The summary grid
 * reads #Det_URN until a save succeeds. After that, BusinessLayer.g_Surf is true and summaries
 * read the saved [zAD_name] table instead. Saving records the grid settings in SavedExtractions,
 * copies #Det_URN into a permanent zAD_ table, then links the pending queries and imports to the
 * new TRID. State is shared through static BusinessLayer fields and the shared DatabaseLayer.con
 * connection, which holds the # temp tables, so every temp-table call must use that connection.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.Data;
using System.Data.SqlClient;

namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
        /// <summary>
        /// When the timer fires, the timed message box is closed; null sender and args are passed
        /// because the handler needs neither.
        /// </summary>
        private void autoCloseTimer_Tick(object sender, EventArgs e)
        {
            TimedMsgBox.Close(null, null);
        }

        /// <summary>
        /// Delegates straight to dl_GetTableColumns and returns its column-definition text
        /// unchanged.
        /// </summary>
        public string bl_GetTableColumns(string str_ServerName, string str_Database, string str_Table)
        {
            string str_QueryClause = "";
            str_QueryClause = dl_GetTableColumns(str_ServerName, str_Database, str_Table);
            return str_QueryClause;
        }

        #region Get Selected Table Columns
        /// <summary>
        /// Returns a comma-separated column definition list for an owner-qualified table, e.g.
        /// "[Id] int, [Name] varchar (50), [Amt] decimal (18, 2)". An empty string comes back when
        /// no column rows are read.
        /// </summary>
        public string dl_GetTableColumns(string str_Server, string str_Database, string str_Table)
        {
            string str_Col = "";
            string str_Col_Type = "";
            string str_Length = "";
            string str_Define = "";

            // Opens its own SQL-login connection from the given server and database plus the
            // BusinessLayer credentials, rather than using DatabaseLayer.con, so it can inspect
            // any database.
            string str_ConString = "Data Source=" + str_Server + ";Initial Catalog=" + str_Database + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password + "";
            SqlConnection conn = new SqlConnection(str_ConString);

            // The table must be given as "owner.name", e.g. "dbo.Orders", to match the
            // owner-qualified name built here. When nothing matches, ExecuteScalar yields null and
            // Convert.ToInt32 turns it into 0.
            int object_id = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                                                        "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = @Table)",
                                                        new SqlParameter("@Table", str_Table)));

            // The CASE turns syscolumns xtype codes into type names for the DataType column;
            // column 2 is prec and column 3 is scale, which the loop reads by ordinal.
            string str_Get_Tab_Cols = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_Get_Tab_Cols += " WHEN 40 THEN 'date' WHEN 41 THEN 'time' WHEN 42 THEN 'datetime2' WHEN 43 THEN 'datetimeoffset' ";
            str_Get_Tab_Cols += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_Get_Tab_Cols += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_Get_Tab_Cols += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            str_Get_Tab_Cols += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, [prec], [scale] ";

            // object_id is an int, so it is appended directly into the WHERE clause.
            str_Get_Tab_Cols = str_Get_Tab_Cols + " FROM syscolumns WHERE (id =" + object_id + ")";

            SqlDataReader dR_Reader;

            dR_Reader = SqlHelper.ExecuteReader(conn, CommandType.Text, str_Get_Tab_Cols);
            while (dR_Reader.Read())
            {
                // Column names are bracketed so names with spaces or reserved words stay valid in
                // a definition list.
                str_Col = "[" + dR_Reader.GetString(0).Trim() + "]";
                str_Col_Type = dR_Reader.GetString(1).Trim();

                //Concatenate Length Cols for Non Dateime and Int Values
                if (str_Col_Type.ToUpper() == "BINARY" || str_Col_Type.ToUpper() == "CHAR" || str_Col_Type.ToUpper() == "DECIMAL" ||
                    str_Col_Type.ToUpper() == "NCHAR" || str_Col_Type.ToUpper() == "NUMERIC" || str_Col_Type.ToUpper() == "NVARCHAR" ||
                    str_Col_Type.ToUpper() == "VARBINARY" || str_Col_Type.ToUpper() == "VARCHAR")
                {
                    // Only sized types get a length suffix. A prec of -1 is written as (MAX).
                    // Decimal and numeric also get the scale: prec 18 and scale 2 give " (18, 2),
                    // ", while varchar with prec 50 gives " (50), ".
                    if (dR_Reader.GetInt16(2) == -1)
                        str_Length = "(MAX), ";
                    else
                        str_Length = " (" + dR_Reader.GetInt16(2) + (str_Col_Type.ToUpper() == "DECIMAL" || str_Col_Type.ToUpper() == "NUMERIC" ? ", " + dR_Reader.GetInt32(3) : "") + "), ";
                }
                else
                    str_Length = ", ";

                // Each entry ends with ", ", so after the loop the text always carries one
                // trailing separator.
                str_Define = str_Define + str_Col + " " + str_Col_Type + str_Length;
            }
            dR_Reader.Close();
            // Cuts at the last comma to drop that trailing separator, e.g. "[Id] int, [Name]
            // varchar (50), " becomes "[Id] int, [Name] varchar (50)". The empty check avoids
            // LastIndexOf returning -1 on an empty list.
            if (str_Define.Trim() != "")
                str_Define = str_Define.Substring(0, str_Define.LastIndexOf(','));

            return str_Define;
        }
        #endregion

        #region Button Event Programs

        //Go to Next Tab
        private void btn_Next_Click(object sender, System.EventArgs e)
        {
            // CSC values are pushed into #URN before moving to the second tab, so later queries on
            // #URN see the grid edits.
            Update_CSC();
            this.tabControl1.SelectedTab = tabPage2;
        }


        //Update CSC based on Selected URN Information
        private void Update_CSC()
        {
            // Writes each grid row's CSC value into #URN, matched on the row's Code.
            int i = 0;
            int j = 1;
            string str_Dt;
            string str_URN = "";
            string str_CSC = "";
            string str_Code = "";

            i = 0;

            //Last row is an empty row.
            for (i = 0; i < (dg_Include.Rows.Count - 1); i++)
            {
                // The Code cell is the key for the UPDATE. Rows sharing a Code overwrite each
                // other, so the last such row's CSC wins.
                str_Code = dg_Include.Rows[i].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim();

                // Cell 15 holds the CSC. A missing value is written back as "" so the cell and the
                // stored CSC both end up as an empty string.
                if (dg_Include.Rows[i].Cells[15].Value != null && dg_Include.Rows[i].Cells[15].Value != "")
                {
                    str_CSC = dg_Include.Rows[i].Cells[15].Value.ToString().Trim();
                }
                else
                {
                    dg_Include.Rows[i].Cells[15].Value = "";
                    str_CSC = "";
                }


                // #URN is a session temp table, so this UPDATE only works on DatabaseLayer.con,
                // the connection that created it.
                str_Dt = "UPDATE tempdb.dbo.#URN SET CSC = @CSC WHERE (Code = @Code)";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Dt,
                                          new SqlParameter("@CSC", str_CSC),
                                          new SqlParameter("@Code", str_Code));

                j = j + 1;
            }
        }

        //Go to Previous Tab
        private void btn_Back_Click(object sender, System.EventArgs e)
        {
            if (BusinessLayer.g_Surf == true)    // Once saved the file can not extract again. Data is lost.
            {
                // The cumulative count button stays disabled after a save, so the count cannot be
                // rerun against data that has already been stored.
                btn_CumCount.Enabled = false;
            }
            this.tabControl1.SelectTab(0);
        }

        /// <summary>
        /// Splits the comparison list on commas and reads each non-empty entry as "expr AS alias",
        /// upper-casing it and taking the alias. For example, "T.Name as Cust" becomes
        /// "T.NAME$CUST", giving "CUST", which is compared with the trimmed, upper-cased source. A
        /// source of exactly "URN" returns true on the first pass.
        /// </summary>
        private bool bool_ValidColumn(string str_CompareCol, string str_ColSource)
        {
            bool bool_Valid = false;
            foreach (string str_Col in str_CompareCol.Split(','))
            {
                if (str_Col.Trim() != "")
                {                    
                    char[] charSeparators1 = new char[] { '$' };
                    string str_ColName = str_Col.ToUpper().Replace(" AS ", "$").Split(charSeparators1).GetValue(1).ToString();

                    if (str_ColSource.Trim().ToUpper() == str_ColName)
                    {
                        bool_Valid = true;
                        break;                        
                    }
                }
                if (str_ColSource == "URN")
                {
                    bool_Valid = true;
                    break; 
                }                
            }
            return bool_Valid;            
        }
     
        //Replace Dbase_Alias name in place of Table / Db View Name
        private string AD_ReplaceString(string str_Cols)
        {
            // Applies one replacement per Tbl_AttachConfig row, each on the previous result,
            // turning table names into their Db_Alias. For example, "SUM(Customers.Spend)," with
            // Tables "Customers" and Db_Alias "c" becomes "SUM(C.SPEND),". With no config rows the
            // input comes back unchanged; otherwise the whole string is upper-cased. It also
            // reassigns the form's DV field.
            string str_ReplaceCols = str_Cols;            
         
            DV = new DataView(Ds.Tables["Tbl_AttachConfig"]);            

            for (int i = 0; i < DV.Count; i++)
            {
                str_ReplaceCols = str_ReplaceCols.ToUpper().Replace(DV[i]["Tables"].ToString().ToUpper(),
                                                                     DV[i]["Db_Alias"].ToString().ToUpper());
            }

            return str_ReplaceCols;
        }

        /// <summary>
        /// A non-blank ShowAs value wins. Otherwise the source is read as "table.column" and the
        /// part after the first dot is used, e.g. "Orders.Total" gives "Total".
        /// </summary>
        private string Get_ColumnName(string str_ColumnSource, string str_ShowAs)
        {
            string str_ColumnStr = "";

            if (str_ShowAs.Trim() != "")
            {
                str_ColumnStr = str_ShowAs;
            }
            else
            {
                char[] charSeparators1 = new char[] { '.' };
                str_ColumnStr = str_ColumnSource.Split(charSeparators1).GetValue(1).ToString();
            }
            return str_ColumnStr;
        }

        /// <summary>
        /// Builds a single-table SELECT from the Tbl_AttachConfig row whose Tables value matches
        /// the text before the first dot of the conditions. It returns "" when there is no such
        /// row.
        /// </summary>
        private string QueryString(string str_AgrtCols, string str_CondCols)
        {
            string str_TableName;
            string str_AggCols;
            string str_QueryString = "";

            str_AggCols = str_AgrtCols;

            if (str_AggCols.Trim() != "")
            {
                str_AggCols = AD_ReplaceString(str_AggCols);
                // The aggregate list is expected to end with a separator character, which is
                // removed here, e.g. "SUM(O.AMT)," becomes "SUM(O.AMT)".
                str_AggCols = str_AggCols.Substring(0, str_AggCols.Length - 1);
            }            
            
            str_TableName = str_CondCols.Substring(0, str_CondCols.IndexOf('.')).Trim();

            DataView dv_Config = new DataView(Ds.Tables["Tbl_AttachConfig"]);

            // The filter compares the table name case-sensitively as written, so the name must
            // match Tbl_AttachConfig's Tables value.
            dv_Config.RowFilter = " Tables ='" + str_TableName + "'";
            if (dv_Config.Count > 0)
            {
                if (str_AggCols.Trim() != "")
                    str_QueryString = " Select " + dv_Config[0]["Db_Alias"].ToString().Trim() + "." + dv_Config[0]["Columns"].ToString().Trim() + " ," + str_AggCols;
                else
                    str_QueryString = " Select " + dv_Config[0]["Db_Alias"].ToString().Trim() + "." + dv_Config[0]["Columns"].ToString().Trim();                

                // Conditions go through the same alias replacement, which upper-cases them, string
                // literals included.
                str_CondCols = AD_ReplaceString(str_CondCols);

                if (dv_Config[0]["Databases"].ToString().IndexOf('.') > 0)
                {
                    str_QueryString = str_QueryString + " From " +
                                      dv_Config[0]["Databases"].ToString().Trim() + "." +
                                      dv_Config[0]["Tables"].ToString().Trim() + " " +
                                      dv_Config[0]["Db_Alias"].ToString().Trim() + " ";

                }
                else
                {
                    str_QueryString = str_QueryString + " From " + dv_Config[0]["Databases"].ToString().Trim() + "." +
                                      dv_Config[0]["Tables"].ToString().Trim() + " " +
                                      dv_Config[0]["Db_Alias"].ToString().Trim() + " ";
                }

                // The conditions are expected to end with a four-character connector such as "
                // AND". With Tables=Orders, Db_Alias=O, Columns=URN and Databases=Sales,
                // "Orders.Region = 1 AND" yields " Select O.URN ,SUM(O.AMT) From Sales.Orders O
                // Where O.REGION = 1".
                str_QueryString = str_QueryString + " Where " + str_CondCols.Substring(0, str_CondCols.Length - 4);
            }
            return str_QueryString; 
        }

        private void btn_Summary_Click(object sender, System.EventArgs e)
        {
            // Get_DisplayCols reads column names through row 0 of this grid, so a summary needs at
            // least one row.
            if (dgv_ShowDetails.Rows.Count == 0)
            {
                MessageBox.Show("Show details information is not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            Dislpay_Summary_Info();
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Builds and shows the URN count, first URN, last URN and any aggregate columns. It reads
        /// #Det_URN before saving and the saved zAD_ table after saving, then enables the save
        /// controls.
        /// </summary>
        private void Dislpay_Summary_Info()
        {
            string str_SummaryCol = "";
            string GetColumns = "";
            string AggregateCols = "";

            GetColumns = Generate_Cols();

            if (BusinessLayer.g_Surf == false)
            {
                // Every entry from Generate_Cols contains "(" after its start, so a positive index
                // means at least one aggregate exists. The trailing comma is then removed, e.g. "
                // SUM (QTY) As QTY," becomes " SUM (QTY) As QTY".
                if (GetColumns.IndexOf('(') > 0)
                {
                    AggregateCols = GetColumns.Substring(0, GetColumns.Length - 1);

                    str_SummaryCol = "SELECT DISTINCT COUNT(URN) as URN_Count, MIN(URN) As First_URN, Max(URN) As Last_URN, " + AggregateCols + " from #Det_URN";
                }
                else
                    str_SummaryCol = "SELECT DISTINCT COUNT(URN) as URN_Count, MIN(URN) As First_URN, Max(URN) As Last_URN from #Det_URN";
            }
            else
            {
                if (GetColumns.IndexOf('(') > 0)
                {
                    AggregateCols = GetColumns.Substring(0, GetColumns.Length - 1);

                    // After a save, BusinessLayer.str_Tab_Name holds the name without the zAD_
                    // prefix. The prefix is added here, and any "]" is doubled inside the
                    // brackets.
                    str_SummaryCol = "SELECT DISTINCT COUNT(URN) as URN_Count, MIN(URN) As First_URN, Max(URN) As Last_URN, " + AggregateCols + " FROM [zAD_" + BusinessLayer.str_Tab_Name.Replace("]", "]]") + "]";
                }
                else
                    str_SummaryCol = "SELECT DISTINCT COUNT(URN) as URN_Count, MIN(URN) As First_URN, Max(URN) As Last_URN FROM [zAD_" + BusinessLayer.str_Tab_Name.Replace("]", "]]") + "]";
            }

            DataTable dt_Info = new DataTable();
            DatabaseLayer dl = new DatabaseLayer();

            if (BusinessLayer.g_Surf == false)
            {
                dt_Info = dl.Fill_DataTable(str_SummaryCol, DatabaseLayer.con, "#Det_URN");
            }
            else
            {
                dt_Info = dl.Fill_DataTable(str_SummaryCol, DatabaseLayer.con, "zAD_" + BusinessLayer.str_Tab_Name);
            }

            dgv_SummaryInfo.DataSource = dt_Info;

            //Format Data
            try
            {
                // Every summary column is right-aligned. Only the first column, URN_Count, gets a
                // thousands format, so 1234567 shows as "1,234,567".
                for (int i = 0; i < dt_Info.Columns.Count; i++)
                {
                    DataGridViewCellStyle dg_Style = new DataGridViewCellStyle();
                    dg_Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv_SummaryInfo.Columns[i].DefaultCellStyle = dg_Style;
                }

                dgv_SummaryInfo.Columns[0].DefaultCellStyle.Format = "###,###,###,###,###.##";
            }
            catch (Exception ex) { }

            // Saving is enabled only after a summary has been produced, so btn_Save_Click always
            // follows a successful Dislpay_Summary_Info.
            btn_Save.Enabled = true;
            txt_Save.Enabled = true;
            grp_AdminSaveOption.Enabled = true;
        }

        //Generate Columns for SUM, COUNT, MAX, MIN, AVG
        private string Generate_Cols()
        {
            // Builds the aggregate column list for the summary. Each display column is matched to
            // one details row, and that row's table path, data type and aggregate go to
            // SummaryInfo_CollectCols. The result is a comma-terminated list, or "" when nothing
            // qualifies.
            string str_cols = "";
            string str_ReIssue_Cols = "";
            string str_Cols = Get_DisplayCols();

            string str_RePath = "";
            string str_DataType = "";
            string str_ColGet = "";

            string[] strings = str_Cols.Split(',');
            string[] str;
            char[] charSeparators1 = new char[] { '#' };

            int GetRowID;
            bool bl_TestNumeric;
            string str_Last_Char;
            string str_ColName;

            foreach (string str_ColSource in strings)
            {
                str_cols = str_ColSource.Trim().ToUpper();

                // The row count comes from Dt_ADetails while cells are read from dg_ADetails by
                // [row, column], so both must list the same rows in the same order. Column 8 is
                // the alias, 7 the table, 9 the column, 10 the data type and 0 the source column.
                for (GetRowID = 0; GetRowID < Dt_ADetails.Rows.Count; GetRowID++)
                {
                    // An alias match on column 8 takes priority for that row. The first matching
                    // row ends the scan.
                    if (dg_ADetails[GetRowID, 8].ToString().ToUpper().Trim() == str_cols)
                    {
                        str_RePath = (dg_ADetails[GetRowID, 7].ToString().ToUpper().Trim()) + "." + (dg_ADetails[GetRowID, 9].ToString().ToUpper().Trim());
                        str_DataType = dg_ADetails[GetRowID, 10].ToString().Trim().ToUpper();

                        str_ReIssue_Cols = SummaryInfo_CollectCols(GetRowID, str_cols, str_DataType, str_RePath, str_ReIssue_Cols);
                        break;
                    }
                    else
                    {
                        // A source of "table.column" is reduced to its column part, so it can be
                        // compared with display names that carry no table prefix.
                        if (dg_ADetails[GetRowID, 0].ToString().IndexOf('.') > 0)
                        {
                            charSeparators1 = new char[] { '.' };
                            str_ColGet = dg_ADetails[GetRowID, 0].ToString().ToUpper().Trim();
                            str = str_ColGet.Split(charSeparators1);                            
                            str_ColName = str[1].ToString();
                        }
                        else
                            str_ColName = dg_ADetails[GetRowID, 0].ToString().ToUpper().Trim();
                            
                        bl_TestNumeric = false;                        

                        // A display name ending in a digit is matched by row position rather than
                        // by name. Only its final character is read, so "AMOUNT1" selects row 1
                        // and "AMOUNT12" selects row 2.
                        str_Last_Char = str_cols.Substring(str_cols.Length - 1, 1);
                        if (str_Last_Char[0] >= '0' && str_Last_Char[0] <= '9')
                            bl_TestNumeric = true;

                        if (bl_TestNumeric)
                        {
                            if (GetRowID == Convert.ToInt32(str_Last_Char))
                            {
                                str_RePath = (dg_ADetails[GetRowID, 7].ToString().ToUpper().Trim()) + "." + (dg_ADetails[GetRowID, 9].ToString().ToUpper().Trim());
                                str_DataType = dg_ADetails[GetRowID, 10].ToString().Trim().ToUpper();
                                str_ReIssue_Cols = SummaryInfo_CollectCols(GetRowID, str_cols, str_DataType, str_RePath, str_ReIssue_Cols);
                                break;
                            }
                        }
                        else if (str_ColName == str_cols && dg_ADetails[GetRowID, 8].ToString().ToUpper().Trim() == "") //str_ColAs_Name
                        {
                            str_RePath = (dg_ADetails[GetRowID, 7].ToString().ToUpper().Trim()) + "." + (dg_ADetails[GetRowID, 9].ToString().ToUpper().Trim());
                            str_DataType = dg_ADetails[GetRowID, 10].ToString().Trim().ToUpper();
                            str_ReIssue_Cols = SummaryInfo_CollectCols(GetRowID, str_cols, str_DataType, str_RePath, str_ReIssue_Cols);
                            break;
                        }
                    }
                }
            }
            
            return str_ReIssue_Cols;
        }

        //Concatenate disply cols
        private string Get_DisplayCols()
        {
            // Joins the grid's column names from index 1 onward with commas, so column 0 is never
            // summarised. For example, columns URN, NAME, QTY give "NAME,QTY".
            string str_CollectCols = "";
            for (int i = 1; i < dgv_ShowDetails.Columns.Count; i++)
            {
                str_CollectCols = str_CollectCols + dgv_ShowDetails[i, 0].OwningColumn.Name + ",";
            }

            if (str_CollectCols.Trim() != "")
                str_CollectCols = str_CollectCols.Substring(0, str_CollectCols.Length - 1);

            return str_CollectCols;
        }

        //Collect cols for displaying calc summary information
        private string SummaryInfo_CollectCols(int RowID, string str_Cols, string str_Datatype, string str_ColSource, string str_ColsCollect)
        {
            // Numeric and date types take the aggregate named in details column 1, e.g. INT with
            // "max" gives "MAX (QTY) As QTY,". COUNT is always written as SUM over the column.
            // Text types are included only for COUNT, and other types are skipped. Each entry
            // keeps its own trailing comma.
            if (str_Datatype == "MONEY" || str_Datatype == "SMALLMONEY" || str_Datatype == "SMALLINT" || str_Datatype == "NUMERIC" ||
                str_Datatype == "INT" || str_Datatype == "FLOAT" || str_Datatype == "BIGINT" || str_Datatype == "DECIMAL" || str_Datatype == "DATETIME" || str_Datatype == "SMALLDATETIME")
            {
                if (dg_ADetails[RowID, 1].ToString().Trim() != "")
                {
                    if (dg_ADetails[RowID, 1].ToString().Trim().ToUpper() == "COUNT")
                        str_ColsCollect = str_ColsCollect + " SUM (" + str_Cols + ") As " + (str_Cols) + ",";
                    else
                        str_ColsCollect = str_ColsCollect + dg_ADetails[RowID, 1].ToString().Trim().ToUpper() + " (" + str_Cols + ") As " + str_Cols + ",";
                }
            }
            else if (str_Datatype == "VARCHAR" || str_Datatype == "CHAR" || str_Datatype == "NVARCHAR" || str_Datatype == "TEXT" || str_Datatype == "NTEXT")
            {
                if (dg_ADetails[RowID, 1].ToString().Trim() != "")
                {
                    if (dg_ADetails[RowID, 1].ToString().Trim().ToUpper() == "COUNT")
                        str_ColsCollect = str_ColsCollect + " SUM (" + str_Cols + ") As " + (str_Cols) + ",";
                }
            }
            return str_ColsCollect;
        }

        #region Save
        //Save Query Details
        private void btn_Save_Click(object sender, System.EventArgs e)
        {
            // Validates the inputs, builds the save name, and resolves a clash with an existing
            // save by refusing, or by overwriting after confirmation. It then records the save and
            // copies #Det_URN inside one transaction. Query and import linking run after the
            // commit, on the plain connection.
            string strInclCols = "";
            string strExclCols = "";
            string strLstCols = "";
            int nTRID = 0;
            string str_Dt;
            string str_CurrntUsr = "";
            BusinessLayer.str_CmbTableName = "";
            str_SavedTableName = txt_Save.Text;
            // Commas are stripped from the displayed count, so "12,345" is stored as "12345".
            string str_CumCount = txt_URNCount.Text.Trim().Replace(",","");

            // Cleared here, it is then set either from an existing saved record with the same
            // title or, after a successful save, to the new name.
            BusinessLayer.str_Tab_Name = "";

            if (txt_Save.Text.Trim() == "")
            {
                MessageBox.Show("Please enter name to save URN Details", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (Dt_ADetails.Rows.Count == 0)
            {
                MessageBox.Show("Items are not available in Select Columns of grid", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dgv_ShowDetails.Rows.Count == 0)
            {
                MessageBox.Show("Record Details Selected information is not available. Please click on 'Show Details' button.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            #region Set String based on options selected
            // The length test guards Substring(0, 6). A public name that already starts with
            // "Public" (case-sensitive) is kept as is, so "PublicSpring" stays unchanged while
            // "Spring" becomes "Public_Spring".
            if (rad_Public.Checked == true && txt_Save.Text.Trim().Length > 5)
            {
                if (txt_Save.Text.Trim().Substring(0, 6) != "Public")
                {
                    str_TableName = "Public_" + txt_Save.Text.Trim();
                }
                else if (txt_Save.Text.Trim().Substring(0, 6) == "Public")
                {
                    str_TableName = txt_Save.Text.Trim();
                }
            }
            else if (rad_Public.Checked == true && txt_Save.Text.Trim().Length < 6)
            {
                // Public names shorter than six characters cannot start with "Public", so they
                // always get the prefix.
                str_TableName = "Public_" + txt_Save.Text.Trim();
            }
            else
            {
                // Private saves are prefixed with the current user name with its spaces removed,
                // e.g. user "ops team" and name "Spring" give "opsteam_Spring".
                str_TableName = BusinessLayer.str_CurrentUser.Replace(" ", "") + "_" + txt_Save.Text.Trim();
            }
            #endregion Set Name

            //Check for duplicate if no duplicate insert
            SqlDataReader dR_Reader;
            bool bl_CheckTableAlreadyPresent = false;
            string strCheckSQL;
            // The unbracketed title is what SavedExtractions stores and matches on. The bracketed
            // identifier, with "]" doubled, names the physical table.
            string str_SaveTitle = "zAD_" + str_TableName.Trim();
            string str_SaveTableIdent = "[zAD_" + str_TableName.Trim().Replace("]", "]]") + "]";
            strCheckSQL = "SELECT TRID, Title from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title";

            // If several records share the title, the loop keeps the TRID and title of the last
            // row read.
            dR_Reader = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strCheckSQL, new SqlParameter("@Title", str_SaveTitle));
            if (dR_Reader.HasRows)
            {
                bl_CheckTableAlreadyPresent = true;
                while (dR_Reader.Read())
                {
                    nTRID = dR_Reader.GetInt32(0);
                    BusinessLayer.str_Tab_Name = dR_Reader.GetString(1);
                }
            }
            // The reader must be closed before the transaction starts, because the shared
            // connection cannot run further commands while a reader is open on it.
            dR_Reader.Close();

            // The transaction spans the overwrite deletes, the SavedExtractions insert and the
            // table copy, so a failure before Commit undoes all of them, including the dropped
            // table.
            SqlTransaction conn2 = DatabaseLayer.con.BeginTransaction();

            string str_User = "";
            // Ownership is judged by the name's first N characters, where N is the current user
            // name's length. For user "ops" and table "ops_Spring", str_User is "ops".
            int Validate_StrLen = BusinessLayer.str_CurrentUser.Length;
            if (str_TableName.Trim().Length >= Validate_StrLen)
                str_User = str_TableName.Substring(0, Validate_StrLen);
            else
                str_User = str_TableName.Trim();

            // Non-admins may not reuse a title they do not own. The transaction is rolled back so
            // the connection is left without an open transaction.
            if (bl_CheckTableAlreadyPresent == true && BusinessLayer.Str_UserType.ToUpper() != "ADMIN" && BusinessLayer.str_CurrentUser != str_User)
            {
                MessageBox.Show("A previous Campaign List has already been saved with this name. Please enter a different name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                conn2.Rollback();       // Table already there in the Db, trying to save the Same Table Name
                txt_Save.Focus();
                return;
            }

            if ((bl_CheckTableAlreadyPresent == true && BusinessLayer.Str_UserType.ToUpper() == "ADMIN") || (bl_CheckTableAlreadyPresent == true && BusinessLayer.str_CurrentUser == str_User))
            {
                if (MessageBox.Show("A previous Campaign List has already been saved with this name. Do you want to overwrite it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // The old table, its linked Import_AllRecords rows (matched by the old TRID)
                    // and its SavedExtractions record are removed, in that order, inside the
                    // transaction.
                    SqlHelper.ExecuteNonQuery(conn2, CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".." + str_SaveTableIdent);     // Drop the Table from the Database.

                    //delete the record from the Table "Import_AllRecords"
                    str_Dt = "DELETE from " + BusinessLayer.str_Database + "..Import_AllRecords WHERE (SavedAsRef = " + nTRID.ToString() + ")";                    
                    SqlHelper.ExecuteNonQuery(conn2, CommandType.Text, str_Dt);                    

                    str_Dt = "DELETE from " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TRID = " + nTRID.ToString();
                    SqlHelper.ExecuteNonQuery(conn2, CommandType.Text, str_Dt);                   
                }
                else
                {
                    conn2.Rollback();
                    txt_Save.Focus();
                    return;
                }
            }

            if (rad_Public.Checked == true && BusinessLayer.Str_UserType == "ADMIN")
            {
                str_CurrntUsr = BusinessLayer.str_CurrentUser;
            }
            else
            {
                str_CurrntUsr = BusinessLayer.str_CurrentUser;
            }
           
            // Each grid is serialised with List_Cols. Apostrophes are replaced by the text
            // CHAR(39), so "O'Neil" is stored as "OCHAR(39)Neil".
            strInclCols = List_Cols(dg_Include);
            strInclCols = strInclCols.Replace("'", "CHAR(39)");            

            strExclCols = List_Cols(dg_Exclude);
            strExclCols = strExclCols.Replace("'", "CHAR(39)");            

            strLstCols = List_Cols(dg_ADetails);
            strLstCols = strLstCols.Replace("'", "CHAR(39)");
            
            try
            {
                // Insert the Details in to the Master Database "SavedExtractions" table.
                if (rad_Public.Checked == true && BusinessLayer.Str_UserType == "ADMIN")
                {
                    // Status is 'Public' only for an ADMIN with the public option checked; a
                    // non-admin who picks public still gets a 'Private' record.
                    strCheckSQL = "insert into " + BusinessLayer.str_Database + ".dbo.SavedExtractions (TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS,CurrentUser,Status) " +
                                      "VALUES (@Title, GetDate(), @Incl, @Excl, @LstCols, @SelectedUrns, @CurrentUser, 'Public')";
                }
                else
                {
                    strCheckSQL = "insert into " + BusinessLayer.str_Database + ".dbo.SavedExtractions (TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS,CurrentUser,Status) " +
                                      "VALUES (@Title, GetDate(), @Incl, @Excl, @LstCols, @SelectedUrns, @CurrentUser, 'Private')";
                }
                SqlHelper.ExecuteNonQuery(conn2, CommandType.Text, strCheckSQL,
                                          new SqlParameter("@Title", str_SaveTitle),
                                          new SqlParameter("@Incl", strInclCols),
                                          new SqlParameter("@Excl", strExclCols),
                                          new SqlParameter("@LstCols", strLstCols.ToString()),
                                          new SqlParameter("@SelectedUrns", str_CumCount),
                                          new SqlParameter("@CurrentUser", str_CurrntUsr));
                //Create Same Table in the master table with the same columns as present in the "#Det_URN" table.
                strCheckSQL = "Select * into " + BusinessLayer.str_Database + ".dbo." + str_SaveTableIdent + " from #Det_URN";
                // SELECT INTO creates the saved table with #Det_URN's columns and rows. It has to
                // run on this connection, because #Det_URN exists only in that session.
                SqlHelper.ExecuteNonQuery(conn2, CommandType.Text, strCheckSQL);

                // From here on the statements run outside the transaction, so a failure after this
                // point leaves the saved record and table in place.
                conn2.Commit();

                strCheckSQL = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";

                // The new record's TRID is read back by title; the title is unique at this point
                // because any clash was removed above.
                nTRID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strCheckSQL, new SqlParameter("@Title", str_SaveTitle)));

                //*** Populate Data into Queries ***

                strCheckSQL = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries " +
                              "SELECT " + nTRID + " As TRID, A.* FROM [#UnsavedQueries] A";

                // Every pending row of #UnsavedQueries is copied with the TRID prepended, so its
                // columns must line up with SavedExtraction_Queries after TRID.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strCheckSQL);

                //Validate SavedQueries with Savedimports
                strCheckSQL = "SELECT Code from " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries " +
                              "WHERE ((Series = 'IMP') AND (Code <> '') AND (TRID = " + nTRID + ")) GROUP BY Code";

                DataSet ds = new DataSet();
                // GROUP BY gives each non-empty import code with series IMP once for this TRID.
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strCheckSQL);

                DV = new DataView(ds.Tables[0]);

                int n;
                string strID = "";

                // Each referenced import is linked to the new TRID. This must happen before the
                // cleanup below, which deletes every import row that has no SavedAsRef.
                for (n = 0; n < DV.Count; n++)
                {
                    strID = DV[n]["Code"].ToString();
                    strCheckSQL = "UPDATE " + BusinessLayer.str_Database + ".dbo.Import_AllRecords SET SavedAsRef = ";
                    strCheckSQL = strCheckSQL + nTRID + " WHERE Import_Id = @ImportId";

                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strCheckSQL, new SqlParameter("@ImportId", strID));
                }

                // Clean History Info
                strCheckSQL = "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE (SavedAsRef IS NULL)";
                // Only import rows still unlinked to any saved extraction are deleted here, so
                // imports used by earlier saves stay.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strCheckSQL);

                ClearTempTables_FE();

                //Truncate #UnSaved Queries
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "TRUNCATE table [#UnsavedQueries]");

                this.Cursor = Cursors.Arrow;

                MessageBox.Show("Campaign List saved successfully", "Message", MessageBoxButtons.OK , MessageBoxIcon.Asterisk);
                // Stored without the zAD_ prefix, which Dislpay_Summary_Info adds back. Setting
                // g_Surf makes later summaries read the saved table instead of #Det_URN.
                BusinessLayer.str_Tab_Name = str_TableName.Trim();
                BusinessLayer.g_Surf = true;

                // The extraction and save controls are locked and the report step is enabled, so
                // the same data cannot be saved twice from this form state.
                btn_ShowDetails.Enabled = false;
                txt_Save.Enabled = false;
                btn_Save.Enabled = false;
                btn_CumCount.Enabled = false;
                btn_Next1.Enabled = true;
                btn_Next1.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Cursor = Cursors.Arrow;
                // After Commit or Rollback, SqlTransaction.Connection is null. The rollback is
                // therefore attempted only while the transaction is still pending, i.e. when the
                // failure happened before Commit.
                if (conn2.Connection != null)
                    conn2.Rollback();
            }
        }
        #endregion

        #region List cols
        //Concatenate Datagrid Information to Sql
        public string List_Cols(DataGridView dgv_Ctrl)
        {
            // Serialises a DataGridView row by row, skipping the last row (the grid's new-row
            // line). Non-null cells are trimmed, commas removed and followed by "@". Each row with
            // any values ends with "#", so cells "A", null, "B,C" give "A@BC@#".
            string strCols = "";
            string strColDelimit = "";
            for (int i = 0; i < (dgv_Ctrl.RowCount - 1); i++)
            {
                strCols = "";
                for (int j = 0; j < dgv_Ctrl.ColumnCount; j++)
                {
                    if (dgv_Ctrl[j, i].Value != null)
                        strCols = strCols + dgv_Ctrl[j, i].Value.ToString().Trim().Replace(",", "") + '@';
                }
                if (strCols.Trim() != "")
                    strColDelimit = strColDelimit + strCols + '#';
            }
            return strColDelimit;
        }
        //Concatenate Cols
        public string List_Cols(DataGrid dg_Ctrl)
        {
            // Serialises a DataGrid through its DataTable source, including every row. Cells are
            // read with the DataGrid indexer [row, column], the reverse of DataGridView's [column,
            // row].
            string strCols = "";
            string strColDelimit = "";

            DataTable dtab = new DataTable();

            dtab = (DataTable)dg_Ctrl.DataSource;

            for (int i = 0; i <= (dtab.Rows.Count - 1); i++)
            {
                strCols = "";
                for (int j = 0; j <= (dtab.Columns.Count - 1); j++)
                {
                    // Every cell adds "@" even when its text is empty, so with at least one column
                    // each row is written. For example, "SUM" and "" give "SUM@@#".
                    strCols = strCols + dg_Ctrl[i, j].ToString().Trim() + '@';
                }
                if (strCols.Trim() != "")
                    strColDelimit = strColDelimit + strCols + '#';
            }
            return strColDelimit;
        }

        #endregion List cols
        #endregion

        /// <summary>
        /// Adds the shared DAO folder to this process's PATH, then generates the Access report
        /// through LinkAccess and drops the instance.
        /// </summary>
        private void btn_Next1_Click(object sender, System.EventArgs e)
        {
            string str_Path = "";
            string str_Path_Final = "";
            // If the variable is undefined, null concatenates as empty text, giving ";\microsoft
            // shared\DAO".
            string str_Common_Prog_Path = System.Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");

            str_Path = ";" + str_Common_Prog_Path + "\\microsoft shared\\DAO";
            str_Path_Final = System.Environment.GetEnvironmentVariable("Path");
            str_Path_Final += str_Path;
            // SetEnvironmentVariable without a target changes only this process's PATH. Each click
            // appends the folder again.
            System.Environment.SetEnvironmentVariable("path", str_Path_Final);

            if (this.LinkAccess == null)
            {
                this.LinkAccess = new ElleDex.LinkAccess();
            }
            this.LinkAccess.Generate_Access_Report();
            // The instance is released after each report, so the next click creates a fresh
            // LinkAccess.
            this.LinkAccess = null;
            this.Cursor = Cursors.Arrow;
        }
    }
}
