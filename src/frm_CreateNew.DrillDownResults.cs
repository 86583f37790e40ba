/*
 * Turns drill-down and VCC selections into named respondent sets, lists them in the Include and
 * Exclude grids, and asks the server for cumulative counts. The Include and Exclude buttons check
 * the code and description. Fill_DD_Details or Fill_VCC_Details then copies the session table
 * #DDCount or #vccCount into a temp table named after the code, logs that statement in
 * #UnsavedQueries, and hands off to the DD_ or VCC_ fill methods that add the grid row.
 * DrillDown_Result and VCC_Result read both grids back into parameter strings for
 * SP_Campaign_CumCount, and the Fill_*Result_IncludeGrid methods write the returned per-code
 * counts into the work-count column. All queries share DatabaseLayer.con, so the # temp tables
 * exist only for that connection's session.
 */
#region Using Directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.ApplicationBlocks.Data;
#endregion
namespace ElleDex
{
    public partial class frm_CreateNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds the current drill-down selection to the Include grid under the code typed by the
        /// user, then resets the drill-down inputs when a row was actually added.
        /// </summary>
        private void btn_DDInclude_Click(object sender, System.EventArgs e)
        {
            // Any earlier cumulative count is cleared before the grids change, even when the
            // validation below ends the click.
            Clear_CumCount();

            // A blank or whitespace-only code or description stops here with focus on the
            // description box and nothing saved.
            if (txt_DDDescription.Text.Trim().Equals("") || txt_DDCode.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please enter a Code and a Description for your selection", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txt_DDDescription.Focus();
                return;
            }
            // Fill_DD_Details returns quietly when the code is already taken, so comparing the row
            // count before and after is how this handler knows whether a row was added; when none
            // was, the entered values stay so the user can change the code.
            int iRowsBefore = dg_Include.Rows.Count;
            Fill_DD_Details("INCLUDE");
            if (dg_Include.Rows.Count == iRowsBefore)
                return;
            // After a successful add, the drill-down work table, the code, description and count
            // boxes are emptied and the action buttons, btn_Next included, are disabled.
            Dt_DrillDown.Rows.Clear();
            btn_DDExclude.Enabled = false;
            btn_DDInclude.Enabled = false;
            btn_DDClear.Enabled = false;
            txt_DDCode.Text = "";
            txt_DDDescription.Text = "";
            txt_DDCount.Text = "";
            btn_Next.Enabled = false;
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Mirrors btn_DDInclude_Click for the Exclude grid, and also unbinds dg_DrillDown after a
        /// successful add; unlike the include path it resets the cursor to the arrow before showing
        /// the validation message.
        /// </summary>
        private void btn_DDExclude_Click(object sender, System.EventArgs e)
        {
            Clear_CumCount();

            if (txt_DDDescription.Text.Trim().Equals("") || txt_DDCode.Text.Trim().Equals(""))
            {
                Cursor = Cursors.Arrow;
                MessageBox.Show("Please enter a Code and a Description for your selection", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txt_DDDescription.Focus();
                return;
            }
            // Same row-count test as the include path: dg_Exclude grows only when Fill_DD_Details
            // got past both duplicate checks.
            int iRowsBefore = dg_Exclude.Rows.Count;
            Fill_DD_Details("EXCLUDE");
            if (dg_Exclude.Rows.Count == iRowsBefore)
                return;
            Dt_DrillDown.Rows.Clear();
            dg_DrillDown.DataSource = null;
            btn_DDExclude.Enabled = false;
            btn_DDInclude.Enabled = false;
            btn_DDClear.Enabled = false;
            txt_DDCode.Text = "";
            txt_DDDescription.Text = "";
            txt_DDCount.Text = "";
            btn_Next.Enabled = false;
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Fill Selected Drildown items in Include Grid
        /// </summary>
        private void DD_FillInclude(string str_Code, string str_Desctiption, string str_Count)
        {
            // iCount is both the index handed to RunningTotal and the row whose Not cell is ticked
            // after the add.
            int iCount = 0;
            // Column 0 gets the row count before the add as text, column 2 the type DrillDown,
            // columns 3 to 5 code, description and count, column 8 the value 100; column 14 is
            // filled below.
            object[] objData = { dg_Include.Rows.Count.ToString(), "", "DrillDown", str_Code, str_Desctiption, str_Count, null, "", 100, "", "",
                                  "", "", "", null }; ;
                  
            // With exactly one row in the grid, column 14 is the selection's own count and iCount
            // stays 0; otherwise iCount is Rows.Count - 1 and column 14 is whatever RunningTotal
            // returns for dg_Include, that index and str_Count. Example: 3 rows before the add
            // give iCount 2.
            if (dg_Include.Rows.Count == 1)
            {
                    objData[14] = str_Count ;
            }
            else
            {
               iCount = dg_Include.Rows.Count - 1;
                    objData[14] = RunningTotal(dg_Include, iCount, str_Count);
            }

            dg_Include.Rows.Add(objData);
            // The Not cell of row iCount is set to 1; DrillDown_Result counts only include rows
            // whose Not cell formats as true. AlignGrid and SetCountInGrid then run on the grown
            // grid.
            dg_Include.Rows[iCount].Cells[(int)DexGridViewColumns.dgVQDesign_Not].Value = 1;
            this.AlignGrid();
            this.SetCountInGrid();
        }

        /// <summary>
        /// Fill Selected VCC items in Include Grid
        /// </summary>
        private void VCC_FillInclude(string str_Code, string str_Desctiption, string str_Count)
        {
            // Same row layout and running-total rule as DD_FillInclude, with type VCC in column 2,
            // which is the value VCC_Result filters on.
            int iCount = 0;
            object[] objData = { dg_Include.Rows.Count.ToString(), "", "VCC", str_Code, str_Desctiption, str_Count, null, "", 100, "", "",
                                  "", "", "", null }; ;

            if (dg_Include.Rows.Count == 1)
            {
                objData[14] = str_Count;
            }
            else
            {
                iCount = dg_Include.Rows.Count - 1;
                objData[14] = RunningTotal(dg_Include, iCount, str_Count);
            }

            dg_Include.Rows.Add(objData);
            dg_Include.Rows[iCount].Cells[(int)DexGridViewColumns.dgVQDesign_Not].Value = 1;
            this.AlignGrid();
            this.SetCountInGrid();
        }

        /// <summary>
        /// Save the selected Drilldown items under the entered code and add them to the Include or Exclude Grid
        /// </summary>
        /// <param name="str_FillGrid">INCLUDE or EXCLUDE</param>
        private void Fill_DD_Details(string str_FillGrid)
        {
            Int32 intCount = 0;
            // The trimmed code is used as the segmentation key, inside the temp-table name, and as
            // the value stored in #UnsavedQueries.
            string strCode = txt_DDCode.Text.Trim();
            // Builds a bracketed temp-table name; each ] is doubled so the code cannot close the
            // bracket early. Example: code A]B gives [#A]]B].
            string strTempName = "[#" + strCode.Replace("]", "]]") + "]";
            string str = "SELECT DISTINCT COUNT(Code) As CntCode FROM " + BusinessLayer.str_Database + ".dbo.segmentation WHERE CODE = @Code";
            string strQry = "";

            // First duplicate check: any row in the database's segmentation table with this code
            // rejects it with a message and no grid row.
            intCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@Code", strCode)));

            if (intCount > 0)
            {
                MessageBox.Show("There is already a '" + strCode + "' code in your " + BusinessLayer.str_Database + ".dbo.Segmentation table. Please enter another code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            intCount = 0;
            // Second duplicate check: OBJECT_ID on the temp name in tempdb finds a table this
            // session already made for the same code, so each code is accepted once per
            // connection.
            str = "use tempdb SELECT DISTINCT COUNT(OBJECT_NAME(OBJECT_ID(@TempName)))";
            intCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@TempName", strTempName)));

            if (intCount > 0)
            {
                MessageBox.Show("You have already used '" + strCode + "' as a code in this session. Please enter another code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Copies every URN from the session table #DDCount, which must already exist on this
            // connection, into the new temp table with the code as a constant column; quotes in
            // the code are doubled for the literal, so X'Y becomes 'X''Y'.
            str = "SELECT URN, '" + strCode.Replace("'", "''") + "' As Code INTO " + strTempName + " FROM #DDCount";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str);

            // The batch number is the highest SEL/DD batch in #UnsavedQueries, or 1 when there is
            // none, and is stored in BusinessLayer.b. Example: batches 1 and 4 give 4.
            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT coalesce(max(Batch),1)+0 as BS FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (Series = 'DD'))"));

            // The statement just run is stored as text; every single quote is rewritten as
            // CHAR(39) so none remains to close the outer string literal of the INSERT.
            strQry = str.Replace("'", "CHAR(39)");
            // The row holds batch, section SEL, series DD, the value 3, the code as a parameter
            // and the statement text; the column order of #UnsavedQueries must match this VALUES
            // list.
            strQry = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'SEL', 'DD', 3, @Code, '" + strQry + "')";

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQry, new SqlParameter("@Code", strCode));


            // Every row of that SEL/DD batch is then given this code, not only the row just
            // inserted.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "UPDATE [#UnsavedQueries] SET Code = @Code WHERE ((SECTION = 'SEL') AND (Series = 'DD') AND (Batch = " + BusinessLayer.b + "))", new SqlParameter("@Code", strCode));

            // The mode string is trimmed and uppercased, so include or Exclude also match; any
            // other value saves the temp table but adds no grid row.
            if (str_FillGrid.Trim().ToUpper().Equals("INCLUDE"))
            {
                DD_FillInclude(strCode, txt_DDDescription.Text, txt_DDCount.Text);
            }
            else if (str_FillGrid.Trim().ToUpper().Equals("EXCLUDE"))
            {
                DD_FillExclude(strCode, txt_DDDescription.Text, txt_DDCount.Text);
            }
        }

        /// <summary>
        /// Save the selected VCC items under the entered code and add them to the Include or Exclude Grid
        /// </summary>
        /// <param name="str_FillGrid">INCLUDE or EXCLUDE</param>
        private void Fill_VCC_Details(string str_FillGrid)
        {
            Int32 intCount = 0;
            // Follows the same steps as Fill_DD_Details but reads the VCC text boxes, copies from
            // #vccCount, and logs and numbers batches under series VCC.
            string strCode = txt_vccCode.Text.Trim();
            string strTempName = "[#" + strCode.Replace("]", "]]") + "]";
            string str = "SELECT DISTINCT COUNT(Code) As CntCode FROM " + BusinessLayer.str_Database + ".dbo.segmentation WHERE CODE = @Code";
            string strQry = "";

            intCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@Code", strCode)));

            if (intCount > 0)
            {
                MessageBox.Show("There is already a '" + strCode + "' code in your " + BusinessLayer.str_Database + ".dbo.Segmentation table. Please enter another code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            intCount = 0;
            str = "use tempdb SELECT DISTINCT COUNT(OBJECT_NAME(OBJECT_ID(@TempName)))";
            intCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@TempName", strTempName)));

            if (intCount > 0)
            {
                MessageBox.Show("You have already used '" + strCode + "' as a code in this session. Please enter another code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            str = "SELECT URN, '" + strCode.Replace("'", "''") + "' As Code INTO " + strTempName + " FROM #vccCount";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str);

            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT coalesce(max(Batch),1) + 0 as BS FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (Series = 'VCC'))"));

            strQry = str.Replace("'", "CHAR(39)");
            strQry = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'SEL', 'VCC', 3,  @Code, '" + strQry + "')";

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQry, new SqlParameter("@Code", strCode));

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "UPDATE [#UnsavedQueries] SET Code = @Code WHERE ((SECTION = 'SEL') AND (Series = 'VCC') AND (Batch = " + BusinessLayer.b + "))", new SqlParameter("@Code", strCode));


            if (str_FillGrid.Trim().ToUpper().Equals("INCLUDE"))
            {
                VCC_FillInclude(strCode, txt_vccDescription.Text, txt_vccCount.Text);
            }
            else if (str_FillGrid.Trim().ToUpper().Equals("EXCLUDE"))
            {
                VCC_FillExclude(strCode, txt_vccDescription.Text, txt_vccCount.Text);
            }
        }

        /// <summary>
        /// Fill selected Drilldown items in Exclude Grid
        /// </summary>
        private void DD_FillExclude(string str_Code, string str_Desctiption, string str_Count)
        {
            // Exclude rows have eight cells: type, code, description, count and four blanks; the
            // type text is what DrillDown_Result and VCC_Result branch on.
            object[] objData = { "DrillDown", str_Code, str_Desctiption, str_Count, "", "", "", "" };
            dg_Exclude.Rows.Add(objData);
        }

        /// <summary>
        /// Same eight-cell layout as DD_FillExclude, with type VCC.
        /// </summary>
        private void VCC_FillExclude(string str_Code, string str_Desctiption, string str_Count)
        {
            object[] objData = { "VCC", str_Code, str_Desctiption, str_Count, "", "", "", "" };
            dg_Exclude.Rows.Add(objData);
        }

        /// <summary>
        /// Cummulative count for the VCC selections
        /// </summary>
        private void CumCountFor_VCC()
        {
            string strResult = "";

            strResult = VCC_Result();

            // Only a non-blank result is parsed; VCC_Result gives an empty string when no VCC
            // include row is ticked or the procedure call failed before reading a count.
            if (strResult.Trim() != "")
            {
                Fill_vccResult_IncludeGrid(strResult);
            }
        }

        /// <summary>
        /// Fill Parameters for DrillDown Campaign Command Execute Function
        /// </summary>
        private SqlParameter[] getParams(string str_Incl, string str_Excel, string Str_ValExcl, string Str_CateExcl)
        {
            // Packs the four strings built by DrillDown_Result or VCC_Result as VarChar inputs of
            // declared size 2000, under the parameter names passed to SP_Campaign_CumCount.
            ArrayList al = new ArrayList();

            SqlParameter param = new SqlParameter("@Str_Incl", SqlDbType.VarChar, 2000);
            param.Value = str_Incl;
            al.Add(param);

            param = new SqlParameter("@Str_Excl", SqlDbType.VarChar, 2000);
            param.Value = str_Excel;
            al.Add(param);

            param = new SqlParameter("@Str_ValExcl", SqlDbType.VarChar, 2000);
            param.Value = Str_ValExcl;
            al.Add(param);

            param = new SqlParameter("@Str_CateExcl", SqlDbType.VarChar, 2000);
            param.Value = Str_CateExcl;
            al.Add(param);

            if (al.Count > 0)
            {
                al.TrimToSize();
                return (SqlParameter[])(al.ToArray(typeof(SqlParameter)));
            }
            else
                return null;
        }

        /// <summary>
        /// Fill Parameters for VCC Campaign Command Execute Function
        /// </summary>
        private SqlParameter[] getParams(string str_Incl, string str_Excel, string str_result)
        {
            // Three-parameter variant: two VarChar(2000) inputs and @Str_Return, an output of the
            // same size preset to a single space, whose value can be read from the array after
            // execution.
            ArrayList al = new ArrayList();

            SqlParameter param = new SqlParameter("@Str_Incl", SqlDbType.VarChar, 2000);
            param.Value = str_Incl;
            al.Add(param);

            param = new SqlParameter("@Str_Excl", SqlDbType.VarChar, 2000);
            param.Value = str_Excel;
            al.Add(param);

            param = new SqlParameter("@Str_Return", SqlDbType.VarChar, 2000);
            param.Value = " ";
            param.Direction = ParameterDirection.Output;
            al.Add(param);

            if (al.Count > 0)
            {
                al.TrimToSize();
                return (SqlParameter[])(al.ToArray(typeof(SqlParameter)));
            }
            else
                return null;
        }

        /// <summary>
        /// Based on the DrillDown Items in Include and Exlude Grid Do a Cummulative 
        /// count for seeing the resultant count of Respondents for the selections made.
        /// </summary>
        private string DrillDown_Result()
        {
            Int32 iLpCount = 0;
            string str_IDD = "";
            string str_EDD = "";
            string str_RCount = "";
            string str_SBV = "";
            string str_Categories = "";

            // Collects the codes of ticked DrillDown include rows, uppercased and trimmed, each
            // followed by a comma; the trailing comma is kept. Example: codes ab and cd give
            // AB,CD,.
            for (iLpCount = 0; iLpCount < dg_Include.Rows.Count; iLpCount++)
            {
                if ((bool)dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Not].FormattedValue && dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().ToUpper().Equals("DRILLDOWN"))
                {
                    str_IDD = str_IDD + dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().ToUpper().Trim() + ",";
                }
            }
            // The exclude loop stops one row short of Rows.Count, so the final grid row is never
            // read; each row is sorted by its type cell into one of three lists.
            for (iLpCount = 0; iLpCount < dg_Exclude.Rows.Count - 1; iLpCount++)
            {
                if (dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().ToUpper().Equals("DRILLDOWN"))
                {
                    // DrillDown exclude codes become a quoted list with quotes doubled, for
                    // example 'AB','CD' once the trailing comma is cut below.
                    str_EDD = str_EDD + "'" + dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().ToUpper().Trim().Replace("'", "''") + "',";
                }
                else if (dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().ToUpper() == "SEGMENTBYVALUE")
                {
                    if (str_SBV.Trim() == "")
                    {
                        // A SegmentByValue row becomes a SELECT of AR_URN from MR_Segmentation
                        // where Code is cell 7 and Data, converted to the type in cell 4, meets
                        // the condition text in cell 5; later rows are appended with Union.
                        str_SBV = "Select AR_URN from " + BusinessLayer.str_Database + ".dbo. MR_Segmentation where (Code = '" + dg_Exclude.Rows[iLpCount].Cells[7].Value.ToString().Replace("'", "''") + "' and convert(" + dg_Exclude.Rows[iLpCount].Cells[4].Value + ",Data) " + dg_Exclude.Rows[iLpCount].Cells[5].Value + ")";
                    }
                    else
                    {
                        str_SBV = str_SBV + "Union Select AR_URN from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where (Code = '" + dg_Exclude.Rows[iLpCount].Cells[7].Value.ToString().Replace("'", "''") + "' and convert(" + dg_Exclude.Rows[iLpCount].Cells[4].Value + ",Data) " + dg_Exclude.Rows[iLpCount].Cells[5].Value + ")";
                    }
                }
                else
                {
                    // Rows of any other type are gathered as quoted codes for one IN list.
                    if (str_Categories.Trim() != "") str_Categories = str_Categories + ", '" + Convert.ToString(dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value).Replace("'", "''") + "'";
                    else str_Categories = "'" + Convert.ToString(dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value).Replace("'", "''") + "'";
                }
            }

            // The category codes are wrapped into a single SELECT of AR_URN where Code is in that
            // list; with none, that parameter stays empty.
            if (str_Categories.Trim() != "")
                str_Categories = " select AR_URN from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where Code in (" + str_Categories.Trim() + ")";

            if (str_EDD.Trim() != "")
                str_EDD = str_EDD.Substring(0, str_EDD.Length - 1);

            // Nothing is sent to the server when no DrillDown include row is ticked; the caller
            // gets an empty string.
            if (str_IDD.Trim() == "")
                return "";

            SqlParameter[] param = getParams(str_IDD, str_EDD, str_SBV, str_Categories);
            if (param == null)
                return "";

            // Any failure in the call or the bulk copy is swallowed, leaving the result empty or
            // holding the value already read.
            try
            {
                // The first cell of the first result set is the returned string; a second
                // non-empty result set is bulk-copied into the session temp table #urn on the same
                // connection, so #urn must already exist with matching columns.
                DataSet dsCount = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.StoredProcedure, BusinessLayer.str_Database + ".dbo.SP_Campaign_CumCount", param);
                if (dsCount.Tables.Count > 0 && dsCount.Tables[0].Rows.Count > 0)
                {
                    str_RCount = dsCount.Tables[0].Rows[0][0].ToString();

                }
                if (dsCount.Tables.Count > 1 && dsCount.Tables[1].Rows.Count > 0)
                {
                    SqlBulkCopy sb = new SqlBulkCopy(DatabaseLayer.con);
                    sb.DestinationTableName = "#urn";
                    sb.WriteToServer(dsCount.Tables[1]);
                }
            }
            catch (Exception)
            {
            }


            return str_RCount;
        }

        /// <summary>
        /// Based on the VCC items in Include and Exlude Grid Do a Cummulative 
        /// count for seeing the resultant count of Respondents for the selections made.
        /// </summary>
        private string VCC_Result()
        {
            // Same steps as DrillDown_Result, except that the include and exclude rows matched by
            // type are VCC, so DrillDown exclude rows fall into the category IN list here.
            Int32 iLpCount = 0;
            string str_IDD = "";
            string str_EDD = "";
            string str_RCount = "";
            string str_SBV = "";
            string str_Categories = "";

            for (iLpCount = 0; iLpCount < dg_Include.Rows.Count; iLpCount++)
            {
                if ((bool)dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Not].FormattedValue && dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value.ToString().ToUpper().Equals("VCC"))
                {
                    str_IDD = str_IDD + dg_Include.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().ToUpper().Trim() + ",";
                }
            }
            for (iLpCount = 0; iLpCount < dg_Exclude.Rows.Count - 1; iLpCount++)
            {
                if (dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().ToUpper().Equals("VCC"))
                {
                    str_EDD = str_EDD + "'" + dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().ToUpper().Trim().Replace("'", "''") + "',";
                }
                else if (dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Type].Value.ToString().ToUpper() == "SEGMENTBYVALUE")
                {
                    if (str_SBV.Trim() == "")
                    {
                        str_SBV = "Select AR_URN from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where (Code = '" + dg_Exclude.Rows[iLpCount].Cells[7].Value.ToString().Replace("'", "''") + "' and convert(" + dg_Exclude.Rows[iLpCount].Cells[4].Value + ",Data) " + dg_Exclude.Rows[iLpCount].Cells[5].Value + ")";
                    }
                    else
                    {
                        str_SBV = str_SBV + "Union Select AR_URN from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where (Code = '" + dg_Exclude.Rows[iLpCount].Cells[7].Value.ToString().Replace("'", "''") + "' and convert(" + dg_Exclude.Rows[iLpCount].Cells[4].Value + ",Data) " + dg_Exclude.Rows[iLpCount].Cells[5].Value + ")";
                    }
                }
                else
                {
                    if (str_Categories.Trim() != "") str_Categories = str_Categories + ", '" + Convert.ToString(dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value).Replace("'", "''") + "'";
                    else str_Categories = "'" + Convert.ToString(dg_Exclude.Rows[iLpCount].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value).Replace("'", "''") + "'";
                }
            }

            if (str_Categories.Trim() != "")
                str_Categories = " select AR_URN from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where Code in (" + str_Categories.Trim() + ")";

            if (str_EDD.Trim() != "")
                str_EDD = str_EDD.Substring(0, str_EDD.Length - 1);

            if (str_IDD.Trim() == "")
                return "";

            SqlParameter[] param = getParams(str_IDD, str_EDD, str_SBV, str_Categories);
            if (param == null)
                return "";
            try
            {
                DataSet dsCount = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.StoredProcedure, BusinessLayer.str_Database + ".dbo.SP_Campaign_CumCount", param);
                if (dsCount.Tables.Count > 0 && dsCount.Tables[0].Rows.Count > 0)
                {
                    str_RCount = dsCount.Tables[0].Rows[0][0].ToString();

                }
                if (dsCount.Tables.Count > 1 && dsCount.Tables[1].Rows.Count > 0)
                {
                    SqlBulkCopy sb = new SqlBulkCopy(DatabaseLayer.con);
                    sb.DestinationTableName = "#urn";
                    sb.WriteToServer(dsCount.Tables[1]);
                }
            }
            catch (Exception)
            {
            }


            return str_RCount;
        }

        /// <summary>
        /// Fill Cummulative results in Include Grid for DrillDown Selections
        /// </summary>
        /// <param name="str_Restult"></param>
        private void Fill_DDResult_IncludeGrid(string str_Restult)
        {
            string str_Result = str_Restult;
            for (int iLpCounToken = 0; iLpCounToken < str_Result.Split('.').Length; iLpCounToken++)
            {
                if (str_Result.Split('.')[iLpCounToken].Trim() != "")
                {
                    string[] strToken = str_Result.Split('.')[iLpCounToken].Split(',');
                    if (strToken[1] == "I")
                    {
                        for (int iLpCount = 0; iLpCount < dg_Include.RowCount - 1; iLpCount++)
                        {
                            // Grid codes are trimmed and uppercased before comparison but the
                            // token code is not, so only an uppercase token code matches; the last
                            // grid row is not searched and only the first match is updated.
                            if (dg_Include[(int)DexGridViewColumns.dgVQDesign_Code, iLpCount].Value.ToString().Trim().ToUpper().Equals(strToken[0]))
                            {
                                dg_Include[(int)DexGridViewColumns.dgVQDesign_WorkCount, iLpCount].Value = strToken[2];
                                // An Import row whose code starts with IMP is also appended to
                                // str_ImpGridCols as a quoted code followed by a comma.
                                if (dg_Include[(int)DexGridViewColumns.dgVQDesign_Type, iLpCount].Value.ToString().Trim().ToUpper().Equals("IMPORT") && strToken[0].Trim().ToUpper().Substring(0, 3).Equals("IMP"))
                                    str_ImpGridCols = str_ImpGridCols + "'" + strToken[0] + "',";
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fill Cummulative results in Include Grid for VCC Selections
        /// </summary>
        /// <param name="str_Restult"></param>
        private void Fill_vccResult_IncludeGrid(string str_Restult)
        {
            // Same parsing and update as Fill_DDResult_IncludeGrid; CumCountFor_VCC feeds it the
            // VCC_Result output.
            string str_Result = str_Restult;
            for (int iLpCounToken = 0; iLpCounToken < str_Result.Split('.').Length; iLpCounToken++)
            {
                if (str_Result.Split('.')[iLpCounToken].Trim() != "")
                {
                    string[] strToken = str_Result.Split('.')[iLpCounToken].Split(',');
                    if (strToken[1] == "I")
                    {
                        for (int iLpCount = 0; iLpCount < dg_Include.RowCount - 1; iLpCount++)
                        {
                            if (dg_Include[(int)DexGridViewColumns.dgVQDesign_Code, iLpCount].Value.ToString().Trim().ToUpper().Equals(strToken[0]))
                            {
                                dg_Include[(int)DexGridViewColumns.dgVQDesign_WorkCount, iLpCount].Value = strToken[2];
                                if (dg_Include[(int)DexGridViewColumns.dgVQDesign_Type, iLpCount].Value.ToString().Trim().ToUpper().Equals("IMPORT") && strToken[0].Trim().ToUpper().Substring(0, 3).Equals("IMP"))
                                    str_ImpGridCols = str_ImpGridCols + "'" + strToken[0] + "',";
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Open Import Campaign Dialog
        /// </summary>
        private void rad_ImportCompare_Click(object sender, System.EventArgs e)
        {
            // If selections have not been refreshed, the user must agree to RefreshData before the
            // import dialog opens; declining leaves the panes as they were.
            if (!BusinessLayer.bool_Refreshed)
            {
                if (MessageBox.Show("Before opening the Import dialog, ElleDex needs to refresh your existing selections. Would you like to do this?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.RefreshData();
                }
                else
                {
                    return;
                }
            }
            // Only the import group stays visible when the dialog is opened.
            this.ResetImportPanes();

            grp_SgmtCategory.Visible = false;
            grp_SgmtGroup.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = true;
            grp_VCC.Visible = false;

            this.OpenImportDialog();
        }

        /// <summary>
        /// ON Closing Import Dialog Fill matched and unmatched records grid.
        /// </summary>
        private void frm_Imp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The grids are reloaded only when the import dialog reported completion; the flag is
            // reset afterwards so a later close without completion leaves them alone, and frm_Imp
            // is released in every case.
            if (frm_ImportCompare.bl_Completed)
            {
                dgv_NonMatch.DataSource = null;
                // Each temp table is read only when BsLayer.Check_TempTable returns true for it
                // with the session's temp-table id; the unmatched grid shows all of its rows.
                if (BsLayer.Check_TempTable("#Unmatched_Records", BusinessLayer.str_TempTableID))
                {
                    dgv_NonMatch.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, " Select * from #Unmatched_Records ").Tables[0];
                    lbl_NonMatch.Text = "Unmatched Records from Import table: " + ((System.Data.DataTable)dgv_NonMatch.DataSource).Rows.Count + " Rows";
                }

                dgv_Match.DataSource = null;
                if (BsLayer.Check_TempTable("#Matched_Records", BusinessLayer.str_TempTableID))
                {
                    // The matched grid shows at most 20 rows, while the label takes a separate
                    // COUNT(*) so it reports the full number.
                    dgv_Match.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select Top 20 * from #Matched_Records").Tables[0];
                    lbl_Match.Text = "Matched Records from Import Table: " + SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Matched_Records").ToString() + " Rows";
                }

                grp_Import.Visible = true;
                frm_ImportCompare.bl_Completed = false;
                grp_Import.Visible = true;
            }

            frm_Imp = null;
        }

        /// <summary>
        /// Get AR Restrict Tables and Columns of Tables.
        /// </summary>
        /// <param name="str_CompareItem">
        /// Tables -  Return Restrict Table names.
        /// Columns- Return Restrict Column Names.
        /// </param>
        private string GetRestrictTablesCols(string str_CompareItem)
        {
            string strValue = "";

            // Reads Tbl_AR, which build_Treeviews loads into Ds, so the form must have loaded
            // first; the shared DV view is replaced here.
            DV = new DataView(Ds.Tables["Tbl_AR"]);

            if (str_CompareItem.Trim().ToUpper().Equals("TABLES"))
            {
                // TABLES returns Databases.Tables pairs for the current user's rows that name a
                // table but no columns, for example Db1.T1,Db1.T2.
                DV.RowFilter = " UserName='" + BusinessLayer.str_CurrentUser.Trim().ToUpper() + "' and Databases is not null  and Tables is not null and columns is null ";
                for (int iLp = 0; iLp < DV.Count; iLp++)
                {
                    strValue = strValue + DV[iLp][2].ToString().Trim() + "." + DV[iLp][3].ToString().Trim() + ",";
                }
            }
            else if (str_CompareItem.Trim().ToUpper().Equals("COLUMNS"))
            {
                // COLUMNS expands each comma-separated Columns entry into Database.Table.Column
                // and skips blanks, so a row with Columns A,B gives Db1.T1.A,Db1.T1.B; any other
                // argument returns an empty string.
                DV.RowFilter = " UserName='" + BusinessLayer.str_CurrentUser.Trim().ToUpper() + "' and Databases is not null and Tables is not null and columns is not null";
                for (int iLp = 0; iLp < DV.Count; iLp++)
                {
                    foreach (string str_Column in DV[iLp][4].ToString().Trim().Split(','))
                    {
                        if (str_Column.Trim() != "")
                            strValue = strValue + DV[iLp][2].ToString().Trim() + "." + DV[iLp][3].ToString().Trim() + "." + str_Column.Trim() + ",";
                    }
                }
            }

            // Only the trailing comma is removed; an empty result stays empty.
            if (strValue.Trim() != "")
            {
                strValue = strValue.Substring(0, strValue.Length - 1);
            }

            return strValue;
        }

        /// <summary>
        /// Event to drag
        /// </summary>
        private void tvw_ADetails_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The dragged node is kept in DragNode for the drop target, while the drag data is
            // only the node's ToString text, which is what the DragEnter handlers test for.
            DragNode = (TreeNode)e.Item;
            string strText = e.Item.ToString();
            DoDragDrop(strText, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void tvw_VCC_DragEnter(object sender, DragEventArgs e)
        {
            // Text drags are accepted as Move only; anything else is refused.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void tvw_ADetails_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }
    }
}
