/*
 * Rebuilds a saved extraction on the SQL Server session held by DatabaseLayer.con and refreshes
 * the record counts shown in the form's include and exclude grids. RefreshData looks up the
 * extraction's TRID, reloads any imported csv data into #ExternalRecords and gives the import a
 * new code, then replays the stored SQL scripts in sections (IMP, SEL, INC, EXC, and later ADL).
 * After the replay it counts records for each grid row, rebuilds the #URN selection from #tempURN,
 * and writes running totals back into the grids. Every phase works through # temporary tables,
 * which SQL Server scopes to one session, so the phases depend on all statements going through the
 * same connection and on running in this order. The progress bars advance to fixed percentages
 * between phases.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using ADOX;
using System.Text;
using Microsoft.ApplicationBlocks.Data;
using System.Configuration;


namespace ElleDex
{
    public partial class frm_CreateNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads BusinessLayer.str_Database, str_CmbTableName and bool_Refreshed. On a complete run
        /// it sets bool_Refreshed to true and g_Surf to false at the end. Several failure paths in
        /// the import phase return early, so the flag updates and the final button changes happen
        /// only when every phase finishes.
        /// </summary>
        public void RefreshData()
        {
            string strSQL = "";
            string strQry = "";

            lbl_RefreshingData.Visible = true;

            System.Data.SqlClient.SqlDataReader DR;
            System.Data.SqlClient.SqlDataReader DR1;

            int _TRID;
            // p1 and p2 are only local aliases for the progress bars on the two tabs, so each
            // progress step below moves all three bars together.
            ProgressBar p1 = pgb_NewTab1;
            ProgressBar p2 = pgb_NewTab2;
            pgb_Status.Visible = true;
            p1.Visible = true;
            p2.Visible = true;

            System.Data.DataSet schemaTbl = new System.Data.DataSet();

            int intTotalCount = 0;

            int _Q1 = 0;
            int _I1 = 0;

            pgb_Status.Value = 10;
            p1.Value = 10;
            p2.Value = 10;
            // ClearTempTables runs before #TempURN is created because CREATE TABLE fails if a
            // #TempURN from an earlier refresh is still on this session.
            ClearTempTables();


            // #TempURN holds URN rows per line. Its Exclude and Linenumber columns are what the
            // grouping near the end uses to credit each URN to a single include line.
            strSQL = "CREATE TABLE #TempURN([URN] [int] NOT NULL, [SNo] [int] NOT NULL, [Linenumber] [int] NOT NULL, [Exclude] [int] NOT NULL, [Selected] [int] NOT NULL, [Code] varchar(20) NOT NULL,[CSC] varchar(50) NULL, [UnionSource] varchar(10) NULL)";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            pgb_Status.Value = 20;
            p1.Value = 20;
            p2.Value = 20;

            strSQL = "SELECT TRID FROM "+BusinessLayer.str_Database+".dbo.SavedExtractions WHERE TITLE = @Title";
            // The saved extraction is found by its title, which is "zAD_" followed by the selected
            // table name. If no row matches, ExecuteScalar returns null and Convert.ToInt32 turns
            // that into 0, so every later TRID filter uses 0.
            _TRID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL, new SqlParameter("@Title", "zAD_" + BusinessLayer.str_CmbTableName)));

            int intBatch;
            string strImportName = "";
            string strImportID = "";

            // Update Import ID, if Import is included in the extraction.
            strSQL = "SELECT Batch FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'IMP')) GROUP BY Batch";
            // Grouping by Batch gives one row per import batch, so the loop below handles each
            // batch exactly once. No rows means the extraction has no import, and the whole import
            // phase is skipped.
            schemaTbl = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL);
            DataView dv = new DataView(schemaTbl.Tables[0]);

            String strOldLinkNumber;
            string strTmp;
            string strTmp2;

            if (dv.Count > 0)
            {
                MessageBox.Show("Imported data also need to be refereshed. Please ensure:\n1. That the new data source file has exactly the same name as the file it is replacinf\n2. It is closed and it is in the same location; and\n3. Be patient. Depending on the number of records, this may take sometime during which ElleDex may appear to be inactive", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                for (_I1 = 0; _I1 < dv.Count; _I1++)
                {
                    // The Batch value goes through its string form before being converted to int,
                    // and it is then embedded directly in the next queries.
                    intBatch = Convert.ToInt32(dv[_I1]["Batch"].ToString());
                    // This selects IMP-series rows of every section except EXC, ordered by
                    // LineNumber. The LineNumber 0 row of a batch holds the csv path and is
                    // handled specially. All other rows are scripts that are run as stored. The
                    // EXC rows are left for the general exclusion replay further down.
                    strSQL = "SELECT SQL_Script, LineNumber FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (Batch = " + intBatch + ") AND (Series = 'IMP') AND (NOT(SECTION = 'EXC'))) ORDER BY LineNumber";
                    DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);

                    if (DR.HasRows)
                    {
                        while (DR.Read())
                        {
                            if (DR.GetInt32(1) == 0)
                            {
                                strQry = "";
                                strTmp = "";
                                strTmp2 = "";
                                // Drops any #ExternalRecords left on the session, so that the
                                // CREATE further down does not fail when a second batch or a
                                // second refresh reaches this point.
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#ExternalRecords',N'U') IS NOT NULL drop table #ExternalRecords");

                                strSQL = "SELECT SQL_Script FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'IMP') AND (Batch = " + intBatch + ") AND (LineNumber = 0))";

                                // The path is fetched again with a scalar query. Stored text uses
                                // the literal "CHAR(39)" in place of apostrophes, so that text is
                                // turned back into ' before use. The same replacement is applied
                                // to every replayed script below.
                                strOldLinkNumber = Convert.ToString(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL)).Replace("CHAR(39)", "'");

                                // Rebuilds the folder part of the path: every backslash-separated
                                // segment except the last, each followed by a backslash. For
                                // "C:\data\in.csv" this gives strTmp "C:\data\" and strTmp2
                                // "in.csv". A path with no backslash leaves strTmp empty and
                                // strTmp2 as the whole string.
                                for (int p = 0; p < strOldLinkNumber.Split('\\').Length - 1; p++)
                                {
                                    strTmp = strTmp + strOldLinkNumber.Split('\\').GetValue(p).ToString() + "\\";
                                }

                                int IndexPos = strOldLinkNumber.LastIndexOf(@"\") + 1;
                                strTmp2 = strOldLinkNumber.Substring(IndexPos, strOldLinkNumber.Length - IndexPos);

                                string strConnectionString = "";
                                // With the Jet text driver, Data Source names the folder and each
                                // file in it acts as a table. HDR=Yes makes the first csv line
                                // supply the column names.
                                strConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strTmp + ";Extended Properties='text;HDR=Yes;FMT=Delimited'";

                                OleDbConnection Conn = null;

                                //** Open a Connection to the file
                                try
                                {

                                    // Creating the connection object does not open it. Opening
                                    // happens inside the next try block, so file errors surface
                                    // there with a message box rather than here.
                                    Conn = new OleDbConnection(strConnectionString);

                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Error: Failed to connect to the Import data source. \n{0}", ex.Message);
                                    return;
                                }
                                try
                                {
                                    FileInfo f = new FileInfo(strTmp2);
                                    // FileInfo.Name yields just the file name, which is used,
                                    // bracketed, as the table to read from the folder opened
                                    // above.
                                    OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM [{0}]", f.Name), Conn);
                                    Conn.Open();

                                    OleDbDataAdapter dr = new OleDbDataAdapter(cmd);
                                    DataTable dt = new DataTable("ImpTable");
                                    // The whole file is loaded into memory and the connection is
                                    // closed before any rows are sent to SQL Server.
                                    dr.Fill(dt);
                                    Conn.Close();
                                    DataColumnCollection columns = dt.Columns;

                                    string TblName = "dbo.Import_AllRecords";
                                    strQry = "";
                                    strQry = "CREATE Table #ExternalRecords (";
                                    // #ExternalRecords is built with the same column definitions
                                    // as Import_AllRecords, as returned by bl_GetTableColumns. The
                                    // three bookkeeping columns are then dropped, so the temp
                                    // table keeps only the data columns a csv row is expected to
                                    // fill.
                                    strQry += bl_GetTableColumns(BusinessLayer.str_Server, BusinessLayer.str_Database, TblName);
                                    strQry += ") ALTER table #ExternalRecords DROP COLUMN [Import_Id], [INCEXC], [SavedAsRef]";
                                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQry);

                                    strQry = "DECLARE @b bit IF OBJECT_ID (N'tempdb.dbo.#ExternalRecords',N'U') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b";

                                    // The existence check returns 1 or 0. A 0 means the CREATE
                                    // above did not leave a table, and the refresh stops with
                                    // guidance about the csv header format.
                                    int Chk = Convert.ToInt16(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                                    if (Chk == 0)
                                    {
                                        MessageBox.Show("ElleDex was unable to create an imported data table. Please ensure that the column headings in the csv file provide a column name as well as the column data type (see 'How to Created a csv file for Import' in the Knowledge Base)", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    // Select() with no filter returns every row. A csv with a
                                    // header but no data rows falls to the "Import failed" branch.
                                    DataRow[] results = dt.Select();
                                    if (results.Length > 0)
                                    {
                                        bool chkMatch = false;
                                        string strColName;
                                        string strTEXT;
                                        string strClause;

                                        // Import_Config supplies the name of the column that must
                                        // be present in the csv. ExecuteScalar takes the first
                                        // row's value if there are several.
                                        strColName = Convert.ToString(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT ImpCol FROM "+BusinessLayer.str_Database+".dbo.Import_Config"));
                                        strTEXT = "";
                                        strClause = "";
                                        foreach (DataRow element in results)
                                        {
                                            foreach (DataColumn colData in element.Table.Columns)
                                            {
                                                string strValue = Convert.ToString(element[colData]);
                                                // Each cell becomes one SQL literal followed by a
                                                // comma. Empty text becomes NULL, and other text is
                                                // quoted with apostrophes doubled. Values "5", ""
                                                // and "O'Neil" become '5',NULL,'O''Neil',.
                                                strClause = strValue == "" ? "NULL," : "'" + strValue.Replace("'", "''") + "'" + ",";

                                                strTEXT = strTEXT + strClause.Trim();
                                                // chkMatch turns true when any column name equals
                                                // the configured ImpCol. It is not reset between
                                                // rows, and every row shares the same columns, so
                                                // the first row decides the outcome for the whole
                                                // file.
                                                if (colData.ColumnName == strColName)
                                                {
                                                    chkMatch = true;
                                                }
                                            }
                                            if (chkMatch == false)
                                            {
                                                MessageBox.Show("Foreign Key does not match. Please ensure that the format of the csv file you are trying to import complies with the import mappings your administrator has provided in the ElleDex Configuration module", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return;
                                            }
                                            // Removes the trailing comma left by the last column,
                                            // so "'5',NULL," becomes "'5',NULL".
                                            strTEXT = strTEXT.Substring(0, strTEXT.Length - 1);

                                            // The VALUES list is positional, so the csv columns
                                            // must appear in the same order and number as the
                                            // columns kept in #ExternalRecords. Each csv row is
                                            // sent as its own INSERT.
                                            strQry = "INSERT INTO #ExternalRecords VALUES(" + strTEXT + ")";
                                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQry);
                                            strTEXT = "";

                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Import failed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while opening, reading or inserting ends the
                                    // refresh. It first hides the progress label and bars so the
                                    // form does not stay in its busy state.
                                    MessageBox.Show("Failed to retrieve the required data from the Import data source.\n" + ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    lbl_RefreshingData.Visible = false;
                                    pgb_Status.Visible = false;
                                    p1.Visible = false;
                                    p2.Visible = false;
                                    return;
                                }

                            }
                            else
                            {
                                // Lines other than 0 are the batch's stored scripts. They run in
                                // LineNumber order after #ExternalRecords has been filled.
                                strSQL = DR.GetString(0);
                                strSQL = strSQL.Replace("CHAR(39)", "'");
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                            }
                        }
                        DR.Close();
                        // Import_Id values are read as a three-character prefix, a number, and a
                        // two-character suffix: SUBSTRING from position 4 with length LEN-5. For
                        // "Imp12_I" this takes "12", and the result is 13. With no rows, COALESCE
                        // gives 1, so the new name here would be "Imp1".
                        strSQL = "SELECT COALESCE(MAX(CONVERT(int, SUBSTRING(Import_Id, 4,((LEN(Import_Id)) -2)-3)))+1, 1) as impID from "+BusinessLayer.str_Database+".dbo.Import_Allrecords";
                        intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL));
                        strImportName = "Imp" + intTotalCount;

                        //-- Select Inclusion/Exclusion from the queries table, based on trid, update Code field
                        strSQL = "SELECT Code FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") ";
                        strSQL = strSQL + "AND (SECTION = 'IMP') AND (Series = 'IMP') AND (Batch = " + intBatch + ")) GROUP BY Code";
                        // The Code stored for this batch's IMP rows is the import name the saved
                        // extraction used before. The statements below rename it to the new name.
                        strImportID = SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL).ToString();
                        // The rename is applied to #UnsavedQueries and #TempURN. Neither temp
                        // table gets rows from the statements shown here, so they must already
                        // hold rows for the old code for the updates to change anything.
                        strSQL = "UPDATE [#UnsavedQueries] SET Code = '" + strImportName + "' WHERE ((SECTION = 'IMP') AND (Series = 'IMP') AND (Code = '" + strImportID + "'))";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                        strSQL = "UPDATE [#TempURN] SET Code = '" + strImportName + "_I', UnionSource = '" + strImportName + "_I' WHERE (Code = '" + strImportID + "_I')";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

                        // Inclusions - Unmatched Records
                        _I1 = 0;
                        strSQL = "SELECT Code FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") ";
                        strSQL = strSQL + "AND (SECTION = 'INC') AND (Series = 'IMP') AND (Batch = " + intBatch + ") AND (Code = '" + strImportID + "_I'))";
                        // This reader is only used to test whether the saved extraction had an
                        // inclusion for this import (old code plus "_I"). Its rows are never read.
                        DR1 = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);
                        if (DR1.HasRows)
                        {
                            // Rows from #Unmatched_Records are copied into Import_Allrecords. The
                            // three literal values after M.* fill, by position, the columns that
                            // follow: the new import name with "_I", 'INC', and NULL.
                            strSQL = "Insert into " + BusinessLayer.str_Database + ".dbo.Import_Allrecords SELECT M.*, '" + strImportName + "_I', 'INC', NULL FROM #Unmatched_Records M";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                            _I1 = 0;
                            // Grid cells that still show the old inclusion code are switched to
                            // the new one. The count loop further down looks up Import_Allrecords
                            // by the code shown in the grid.
                            for (_I1 = 0; _I1 < dg_Include.RowCount - 1; _I1++)
                            {
                                if (dg_Include[(int)DexGridViewColumns.dgVQDesign_Code, _I1].Value.Equals(strImportID + "_I"))
                                {
                                    dg_Include[(int)DexGridViewColumns.dgVQDesign_Code, _I1].Value = strImportName + "_I";
                                }
                            }
                            strSQL = "UPDATE [#UnsavedQueries] SET Code = '" + strImportName + "_I' WHERE ((SECTION = 'INC') AND (Series = 'IMP') AND (Code = '" + strImportID + "_I'))";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                        }
                        DR1.Close();

                        // Exclusions - Matched Records
                        _I1 = 0;
                        strSQL = "SELECT Code FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") ";
                        strSQL = strSQL + "AND (SECTION = 'EXC') AND (Series = 'IMP') AND (Batch = " + intBatch + ") AND (Code = '" + strImportID + "_E'))";
                        // Mirrors the inclusion step: a saved exclusion for this import ("_E")
                        // causes #Matched_Records rows to be stored under the new name with 'EXC'.
                        // The exclude grid and #UnsavedQueries are then renamed the same way.
                        DR1 = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);
                        if (DR1.HasRows)
                        {
                            strSQL = "Insert into " + BusinessLayer.str_Database + ".dbo.Import_Allrecords SELECT M.*, '" + strImportName + "_E', 'EXC', NULL FROM #Matched_Records M";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                            _I1 = 0;
                            _I1 = 0;
                            for (_I1 = 0; _I1 < dg_Exclude.RowCount - 1; _I1++)
                            {
                                if (dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_Code, _I1].Value.Equals(strImportID + "_E"))
                                {
                                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_Code, _I1].Value = strImportName + "_E";
                                }
                            }
                            strSQL = "UPDATE [#UnsavedQueries] SET Code = '" + strImportName + "_E' WHERE ((SECTION = 'EXC') AND (Series = 'IMP') AND (Code = '" + strImportID + "_E'))";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                        }
                        DR1.Close();

                    }
                }
            }
            pgb_Status.Value = 35;
            p1.Value = 35;
            p2.Value = 35;

            //Recreate all selections
            strSQL = "SELECT SQL_Script FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'SEL')) ORDER BY Batch, LineNumber";
            // Selection scripts are replayed ordered by Batch and then LineNumber, so each batch's
            // statements run together in their saved order.
            DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);
            if (DR.HasRows)
            {
                while (DR.Read())
                {
                    strSQL = DR.GetString(0);
                    strSQL = strSQL.Replace("CHAR(39)", "'");
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                }
            }
            DR.Close();

            pgb_Status.Value = 50;
            p1.Value = 50;
            p2.Value = 50;

            //Recreate all Inclusions
            strSQL = "SELECT SQL_Script FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'INC') AND (NOT(SERIES = 'IMP'))) ORDER BY LineNumber";
            // IMP-series inclusion scripts are left out here because the import loop above already
            // ran every IMP-series script except the EXC ones. Running them again would repeat
            // their work.
            DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);

            if (DR.HasRows)
            {
                while (DR.Read())
                {
                    strSQL = DR.GetString(0);
                    strSQL = strSQL.Replace("CHAR(39)", "'");
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                }
            }
            DR.Close();

            pgb_Status.Value = 70;
            p1.Value = 70;
            p2.Value = 70;
            //Recreate all Exclusions
            strSQL = "SELECT SQL_Script FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'EXC')) ORDER BY LineNumber";
            // Exclusions are not filtered by series, because the import loop skipped EXC rows.
            // This is where IMP-series exclusion scripts run.
            DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);

            if (DR.HasRows)
            {
                while (DR.Read())
                {
                    strSQL = DR.GetString(0);
                    strSQL = strSQL.Replace("CHAR(39)", "'");
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                }
            }
            DR.Close();

            pgb_Status.Value = 80;
            p1.Value = 80;
            p2.Value = 80;

            intTotalCount = 0;

            string strString = "";
            int intLN;

            // Counts the records behind each include row except the grid's final row. The row's
            // Type cell picks the counting query, and the result is written to its RecCount cell.
            for (_Q1 = 0; _Q1 < dg_Include.Rows.Count - 1; _Q1++)
            {
                strString = "";
                if (dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().Trim().ToUpper() == "SEGMENTBYVALUE")
                {
                    strTmp = dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim();
                    // The segmentation code is the grid code minus its last five characters; a
                    // 9-character code yields its first 4. A code shorter than five characters
                    // makes Substring throw.
                    intLN = strTmp.Length - 5;
                    strOldLinkNumber = strTmp.Substring(0, intLN);
                    // #SBV is not created in this method, so it must already exist on the session.
                    // If several rows match, the last one read wins. If none match, all values
                    // stay empty.
                    strQry = "SELECT Opr1, Val1, Opr2, Val2, DataType FROM #SBV WHERE (CS = '" + strTmp + "')";
                    string VOpr1 = "", VVal1 = "", VOpr2 = "", VVal2 = "", VDataType = "";
                    DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strQry);
                    while (DR.Read())
                    {
                        VOpr1 = DR.GetString(0).ToString();
                        VVal1 = DR.GetString(1).ToString();
                        VOpr2 = DR.GetString(2).ToString();
                        VVal2 = DR.GetString(3).ToString();
                        VDataType = DR.GetString(4).ToString();
                    }
                    DR.Close();

                    // Date comparisons convert both sides with style 101, after removing hyphens
                    // from the stored values. Only Opr1 produces a single condition, and both
                    // operators produce a two-sided range.
                    if (VDataType.ToUpper() == "SMALLDATETIME" || VDataType.ToUpper() == "DATETIME")
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                           strString = "From  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (convert(datetime,data,101) " + VOpr1.Trim() + " convert(datetime,'" + VVal1.Replace("-", "") + "',101))) ";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "From  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (convert(datetime,data,101) " + VOpr1.Trim() + " convert(datetime,'" + VVal1.Replace("-", "") + "',101)) and (convert(datetime,data,101) " + VOpr2.Trim() + " convert(datetime,'" + VVal2.Replace("-", "") + "',101)))";
                        }
                    }
                    else if (VDataType.ToUpper() == "MONEY" || VDataType.ToUpper() == "SMALLMONEY")
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " Convert(Money," + VVal1 + ")))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " Convert(Money," + VVal1 + ")) and  (data " + VOpr2.Trim() + " Convert(Money," + VVal2 + "))) ";
                        }
                    }
                    else if (VDataType.ToUpper().Contains("CHAR") || VDataType.ToUpper().Contains("TEXT"))
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " @Val1))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " @Val1) and  (data " + VOpr2.Trim() + " @Val2))";
                        }
                    }
                    else
                    {
                        // Any other type embeds the stored values as bare SQL literals after the
                        // operator.
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " " + VVal1 + "))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " " + VVal1 + ") and  (data " + VOpr2.Trim() + " " + VVal2 + "))";
                        }
                    }

                    // When Opr1 is empty no branch sets strString. The statement then has no FROM
                    // clause and counts a single row. Both parameters are always passed, even
                    // where the SQL does not use them.
                    strQry = "SELECT DISTINCT COUNT(*) " + strString;
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry, new SqlParameter("@Val1", VVal1), new SqlParameter("@Val2", VVal2)));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().Trim().ToUpper() == "VCC")
                {
                    // VCC rows count a temp table named "#" followed by the row's code, which the
                    // replayed scripts are expected to have created.
                    strQry = "SELECT DISTINCT COUNT(*) FROM [#" + dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim() + "]";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().Trim().ToUpper() == "DRILLDOWN")
                {
                    strQry = "SELECT DISTINCT COUNT(*) FROM [#" + dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim() + "]";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().Trim().ToUpper() == "IMPORT")
                {
                    // IMPORT rows count Import_Allrecords rows under the code in the grid, which
                    // the import phase may just have renamed.
                    strQry = "SELECT DISTINCT COUNT(*) FROM "+BusinessLayer.str_Database+".dbo.Import_Allrecords ";
                    strQry = strQry + "WHERE (Import_ID = '" + dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim() + "')";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else
                {
                    // Any other type counts MR_Segmentation rows under the row's code.
                    strQry = "SELECT DISTINCT COUNT(*) FROM "+BusinessLayer.str_Database+".dbo.MR_Segmentation";
                    strQry = strQry + " WHERE (Code = '" + dg_Include.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim() + "')";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
            }

            // Same branching as the include loop, but it reads the dgVEXQDesign_ columns and
            // writes counts into dg_Exclude.
            for (_Q1 = 0; _Q1 < dg_Exclude.Rows.Count - 1; _Q1++)
            {
                strString = "";
                if (dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().Trim().ToUpper() == "SEGMENTBYVALUE")
                {
                    strTmp = dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().Trim();
                    intLN = strTmp.Length - 5;
                    strOldLinkNumber = strTmp.Substring(0, intLN);
                    strQry = "SELECT Opr1, Val1, Opr2, Val2, DataType FROM #SBV WHERE (CS = '" + strTmp + "')";
                    string VOpr1 = "", VVal1 = "", VOpr2 = "", VVal2 = "", VDataType = "";
                    DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strQry);
                    while (DR.Read())
                    {
                        VOpr1 = DR.GetString(0).ToString();
                        VVal1 = DR.GetString(1).ToString();
                        VOpr2 = DR.GetString(2).ToString();
                        VVal2 = DR.GetString(3).ToString();
                        VDataType = DR.GetString(4).ToString();
                    }
                    DR.Close();

                    if (VDataType.ToUpper() == "SMALLDATETIME" || VDataType.ToUpper() == "DATETIME")
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "From  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (convert(datetime,data,101) " + VOpr1.Trim() + " convert(datetime,'" + VVal1.Replace("-", "") + "',101))) ";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "From  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (convert(datetime,data,101) " + VOpr1.Trim() + " convert(datetime,'" + VVal1.Replace("-", "") + "',101)) and (convert(datetime,data,101) " + VOpr2.Trim() + " convert(datetime,'" + VVal2.Replace("-", "") + "',101)))";
                        }
                    }
                    else if (VDataType.ToUpper() == "MONEY" || VDataType.ToUpper() == "SMALLMONEY")
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " Convert(Money," + VVal1 + ")))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " Convert(Money," + VVal1 + ")) and  (data " + VOpr2.Trim() + " Convert(Money," + VVal2 + "))) ";
                        }
                    }
                    else if (VDataType.ToUpper().Contains("CHAR") || VDataType.ToUpper().Contains("TEXT"))
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " @Val1))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " @Val1) and  (data " + VOpr2.Trim() + " @Val2))";
                        }
                    }
                    else
                    {
                        if (VOpr1.Trim() != "" && VOpr2.Trim() == "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " " + VVal1 + "))";
                        }
                        else if (VOpr1.Trim() != "" && VOpr2.Trim() != "")
                        {
                            strString = "FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE ((Code = '" + strOldLinkNumber + "') and (data is not null) and (data " + VOpr1.Trim() + " " + VVal1 + ") and  (data " + VOpr2.Trim() + " " + VVal2 + "))";
                        }
                    }

                    strQry = "SELECT DISTINCT COUNT(*) " + strString;
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry, new SqlParameter("@Val1", VVal1), new SqlParameter("@Val2", VVal2)));
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().Trim().ToUpper() == "VCC")
                {
                    strQry = "SELECT DISTINCT COUNT(*) FROM [#" + dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().Trim() + "]";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().Trim().ToUpper() == "DRILLDOWN")
                {
                    strQry = "SELECT DISTINCT COUNT(*) FROM [#" + dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().Trim() + "]";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else if (dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().Trim().ToUpper() == "IMPORT")
                {
                    strQry = "SELECT DISTINCT COUNT(*) FROM  "+BusinessLayer.str_Database+".dbo.Import_Allrecords WHERE (Import_ID = '" + dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().Trim() + "')";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
                else
                {
                    strQry = "SELECT DISTINCT COUNT(*) FROM  "+BusinessLayer.str_Database+".dbo.MR_Segmentation WHERE (Code = '" + dg_Exclude.Rows[_Q1].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().Trim() + "')";
                    intTotalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strQry));
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, _Q1].Value = BusinessLayer.ConvertToComma(intTotalCount);
                }
            }

            //-- Recreate URN, from inc/exc in the Saved extraction.
            bool[] checkList = new bool[dg_Include.Rows.Count];

            intTotalCount = 0;

            for (_I1 = 0; _I1 < dg_Include.Rows.Count; _I1++)
            {
                checkList[_I1] = Convert.ToBoolean(((DataGridViewCheckBoxCell)this.dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_Not]).EditedFormattedValue);
            }

            strSQL = "SELECT URN, MIN(Linenumber) as LN into #GrpURN from #tempURN WHERE Exclude=0 GROUP BY URN ORDER BY Min(Linenumber)";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            // Joining back on both URN and line number recovers Selected, Code, CSC and
            // UnionSource from the row of the line the URN was credited to.
            strSQL = "SELECT #GrpURN.URN, #GrpURN.LN As Linenumber, #tempURN.Selected, #tempURN.Code, "
                 + "#tempURN.CSC, #tempURN.UnionSource INTO #GrossOutput_URN ";
            strSQL = strSQL + "FROM #GrpURN Inner Join #tempURN on #tempURN.URN = #GrpURN.URN AND #tempURN.Linenumber = #GrpURN.LN";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            strSQL = "CREATE TABLE #URN (URN integer, LineNumber integer, Selected integer, Code varchar(50), CSC varchar(250), UnionSource varchar(50)) ";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            string strPercent;
            for (_I1 = 0; _I1 < dg_Include.Rows.Count - 1; _I1++)
            {
                // The percentage is read from cell index 8 of the include row and embedded as TOP
                // (n) PERCENT.
                strPercent = " TOP (" + dg_Include.Rows[_I1].Cells[8].Value.ToString().Trim() + ") PERCENT ";

                // Grid row i corresponds to Linenumber i+1, so each include row takes its share
                // only from URNs credited to its own line with a matching code.
                strSQL = "INSERT INTO #URN SELECT " + strPercent + " * FROM #GrossOutput_URN WHERE CODE = '" + dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().Trim() + "' AND Linenumber = @Line";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL, new SqlParameter("@Line", _I1 + 1));
            }

            string str_SelCount = "";
            Int64 intTotalRecords = 0;
            Int64 intGrossRecords = 0;
            Int64 intGTG = 0;
            int _LN = 1;
            // For each line, WorkCount shows the URNs credited to that line. GrossCount is the
            // running total of those counts, and UniqueRec is the running total of selected URNs.
            // Gross counts of 100 and 50 give GrossCount values of 100 and 150.
            for (_I1 = 0; _I1 < dg_Include.Rows.Count - 1; _I1++)
            {
                Convert.ToInt64(dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_RecCount].Value.ToString().Replace(",", ""));
                strSQL = "SELECT DISTINCT COUNT(URN) FROM #GrossOutput_URN WHERE (Linenumber = " + _LN + ")";

                intGrossRecords = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL));
                dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_WorkCount].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(intGrossRecords));
                intTotalRecords += intGrossRecords;
                dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_GrossCount].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(intTotalRecords));

                strSQL = "SELECT DISTINCT COUNT(URN) FROM #URN WHERE (Linenumber = " + _LN + ")";
                Int64 intSelCount = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strSQL));
                intGTG += intSelCount;
                // The running selected total is narrowed to Int32 for formatting, and the last
                // value is also shown as the URN count.
                str_SelCount = BusinessLayer.ConvertToComma(Convert.ToInt32(intGTG));
                dg_Include.Rows[_I1].Cells[(int)DexGridViewColumns.dgVQDesign_UniqueRec].Value = str_SelCount;

                _LN++;
            }
            Update_CSC();

            txt_URNCount.Text = str_SelCount;

            pgb_Status.Value = 90;
            p1.Value = 90;
            p2.Value = 90;
            // #Dt_ADetails is created with CREATE TABLE and #Attach_Config with SELECT INTO. Both
            // fail if the table already exists on the session, so this clearing step has to run
            // first.
            ClearADetailsTempTables();

            strSQL = "CREATE TABLE #Dt_ADetails (RowId integer Primary Key, ColumnName varchar(100), Aggregation varchar(10), WhereAndOr varchar(5), FromDate varchar(50), Operator varchar(10), ToDate varchar(50), ";
            strSQL = strSQL + "FilterValue varchar(50), DatabaseName varchar(50), TableName varchar(50), ShowAs varchar(50), Source varchar(50), Datatype varchar(20), TblLtr varchar(2), ServerName varchar(50), FK varchar(50))";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            strSQL = "SELECT * INTO #Attach_Config FROM "+BusinessLayer.str_Database+".dbo.Attach_Config";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);

            //Recreate Attachments & Accompanied Details
            strSQL = "SELECT SQL_Script FROM "+BusinessLayer.str_Database+".dbo.SavedExtraction_Queries WHERE ((TRID = " + _TRID + ") AND (SECTION = 'ADL')) ORDER BY LineNumber";
            // Attachment and accompanied-detail scripts run last, in LineNumber order, after the
            // URN selection tables have been rebuilt.
            DR = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strSQL);

            if (DR.HasRows)
            {
                while (DR.Read())
                {
                    strSQL = DR.GetString(0);
                    strSQL = strSQL.Replace("CHAR(39)", "'");
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL);
                }
            }

            DR.Close();

            // #Det_URN is not created in this method, so it must exist once the ADL scripts have
            // run. Its row count replaces the selection total shown earlier.
            txt_URNCount.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) from #Det_URN")));

            // The first refresh builds the details display. bool_Refreshed is set to true below,
            // so later refreshes only set up the bottom frames.
            if (BusinessLayer.bool_Refreshed == false)
            {
                Display_Details();
            }
            else
            {
                SetUpADetails_BottomFrames();
            }

            // After a successful refresh, both refresh buttons are hidden and both Next buttons
            // are disabled, while btn_CumCount becomes available.
            btn_Refresh_NewTab1.Visible = false;
            btn_Refresh_NewTab2.Visible = false;
            btn_Next.Enabled = false;
            btn_Next1.Enabled = false;

            btn_CumCount.Enabled = true;

            // The bars are filled to their maximum just before they are hidden, together with the
            // label.
            pgb_Status.Value = pgb_Status.Maximum;
            p1.Value = p1.Maximum;
            p2.Value = p2.Maximum;
            BusinessLayer.bool_Refreshed = true;
            BusinessLayer.g_Surf = false;
            lbl_RefreshingData.Visible = false;
            pgb_Status.Visible = false;
            p1.Visible = false;
            p2.Visible = false;
        }


    }
}
