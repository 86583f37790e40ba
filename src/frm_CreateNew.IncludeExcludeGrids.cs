/*
 * Backs the include and exclude query grids of the new-design form: it re-aligns grids after
 * sorting, sums and comma-formats record counts, and cleans up server-side state when a row is
 * deleted. On the Delete key, each KeyDown handler first clears cumulative counts, then reads the
 * selected row's code and type. It then removes the matching rows or temp tables through SqlHelper
 * on DatabaseLayer.con, and finally calls Renumber_Rows. The # tables are SQL Server local
 * temporary tables, which belong to one session. LogicCount collects the include grid's Not ticks
 * into an array for its bool[] overload, and the two Clear methods drop fixed sets of temp tables.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using Microsoft.ApplicationBlocks.Data;
using Microsoft.SqlServer.Management.Smo;

namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        private void dgv_ShowDetails_Sorted(object sender, EventArgs e)
        {
            // Resets column 0 to right alignment each time the grid is sorted; the other columns
            // keep whatever style they had.
            dgv_ShowDetails.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
        private void dgv_SummaryInfo_Sorted(object sender, EventArgs e)
        {
            // Applies right alignment to every column, so all summary values line up after a sort.
            for (int i = 0; i < dgv_SummaryInfo.Columns.Count; i++)
            {
                dgv_SummaryInfo.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        // A new include row's running total: the counts of the rows above it plus its own. Category
        // rows leave column 14 empty, so it is summed afresh.
        private int RunningTotal(DataGridView grid, int rowsAbove, string str_Count)
        {
            // Commas are stripped before parsing. For example, str_Count "1,200" with rows above
            // holding "300" and "50" returns 1550. A null cell or text outside the int range
            // throws, and nothing here catches it.
            int cumCount = Convert.ToInt32(str_Count.Replace(",", ""));
            for (int r = 0; r < rowsAbove; r++)
                cumCount += Convert.ToInt32(grid.Rows[r].Cells[(int)DexGridViewColumns.dgVQDesign_RecCount].Value.ToString().Replace(",", ""));
            return cumCount;
        }

        /// <summary>
        /// Rewrites each count cell by parsing it as a long after removing commas and passing it to
        /// BusinessLayer.ConvertToComma, so values already formatted round-trip. Include rows
        /// reformat four count columns; exclude rows reformat only the record count.
        /// </summary>
        private void SetCountInGrid()
        {
            for (int i = 0; i < dg_Include.Rows.Count; i++)
            {
                try
                {
                    // All four cells share one try, so a failure stops the rest of that row: cells
                    // already rewritten stay changed, later ones keep their old text, and the loop
                    // moves on to the next row.
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, i].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(dg_Include[(int)DexGridViewColumns.dgVQDesign_RecCount, i].Value.ToString().Replace(",", "")));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_WorkCount, i].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(dg_Include[(int)DexGridViewColumns.dgVQDesign_WorkCount, i].Value.ToString().Replace(",", "")));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_GrossCount, i].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(dg_Include[(int)DexGridViewColumns.dgVQDesign_GrossCount, i].Value.ToString().Replace(",", "")));
                    dg_Include[(int)DexGridViewColumns.dgVQDesign_UniqueRec, i].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(dg_Include[(int)DexGridViewColumns.dgVQDesign_UniqueRec, i].Value.ToString().Replace(",", "")));

                }
                catch (Exception)
                {
                }
            }

            for (int j = 0; j < dg_Exclude.Rows.Count; j++)
            {
                try
                {
                    dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, j].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_RecCount, j].Value.ToString().Replace(",", "")));
                }
                catch (Exception)
                {
                }
            }
            
        }

        #region KeyDown

        /// <summary>
        /// Cleanup is keyed on the row's type: segment-by-value, drilldown or VCC, and import each
        /// touch different server objects. Every type then has its own code removed from
        /// #UnsavedQueries.
        /// </summary>
        private void dg_Include_KeyDown(object sender, KeyEventArgs e)
        {
            string _code = "";
            string _type = "";
            string sql = "";

            // 46 is the Delete key. Cumulative counts are cleared before the removal, because they
            // are no longer valid once a row goes. The grid removes the selected row, and none when
            // only a cell is selected, so then nothing is cleaned up.
            if (e.KeyValue == 46 && dg_Include.SelectedRows.Count > 0)
            {
                // For clearing cumulative count after removing grid record
                Clear_CumCount();

                try
                {
                    // Any failure here or below is swallowed by the empty catch. That includes a
                    // null cell value or a SQL error. Statements already run stay applied.
                    // The selected row is the one cleaned up: Mono's row header click selects the
                    // row without making it current.
                    int rindex = dg_Include.SelectedRows[0].Index;
                    // A null Code or Type cell throws here, so no cleanup runs for that row.
                    _code = dg_Include[(int)DexGridViewColumns.dgVQDesign_Code, rindex].Value.ToString().Trim();
                    _type = dg_Include[(int)DexGridViewColumns.dgVQDesign_Type, rindex].Value.ToString().Trim().ToUpper();

                    // For removing from the temp tables on removing from the queries grid

                    if (_type == "SEGMENTBYVALUE")
                    {
                        // Segment-by-value entries are rows in #SBV matched on CS; the OBJECT_ID
                        // guard makes this a no-op if the table was never created.
                        sql = "IF OBJECT_ID (N'tempdb.dbo.#SBV',N'U') IS NOT NULL DELETE FROM #SBV WHERE (CS = @Code)";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", _code));

                    }
                    else if (_type == "DRILLDOWN" || _type == "VCC")
                    {
                        // The table name is built from the code, so it is bracketed with ]
                        // doubled, and ' is doubled again for the OBJECT_ID string literal. For
                        // example, code A]B becomes [#A]]B].
                        string tableName = "[#" + _code.Replace("]", "]]") + "]";
                        sql = "IF OBJECT_ID (N'tempdb.dbo." + tableName.Replace("'", "''") + "',N'U') IS NOT NULL drop table " + tableName;
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql);
                    }



                    // Import rows also have records in Import_AllRecords, tagged INC for this
                    // grid, which are deleted by import id.
                    if (_type == "IMPORT")
                    {
                        sql = "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE ((Import_Id = @ImportID) AND (INCEXC = 'INC'))";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@ImportID", _code));

                        // The last two characters are dropped to get the shared base code; a code
                        // shorter than two characters throws here, and the empty catch then skips
                        // the final delete and Renumber_Rows.
                        int strlen = _code.Length - 2;
                        string str = _code.Substring(0, strlen);

                        string result = "";
                        sql = "SELECT COALESCE(Code, 'False') FROM [#UnsavedQueries] WHERE (Code = @Code)";
                        object scalar = SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", str + "_E"));
                        // No matching row gives a null scalar, read as "False". The base code is
                        // therefore removed only when the _E partner is absent from
                        // #UnsavedQueries.
                        result = scalar == null ? "False" : scalar.ToString();
                        if (result == "False")
                        {
                            sql = "DELETE FROM [#UnsavedQueries] WHERE (Code = @Code)";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", str));
                        }
                    }

                    // For removing from the temp tables on removing from the queries grid

                    sql = "DELETE FROM [#UnsavedQueries] WHERE (Code = @Code)";
                    // Runs for every type, including those with no branch above, after any
                    // type-specific cleanup.
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", _code));

                    Renumber_Rows();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Mirrors the include handler for the exclude grid, with its own column indexes.
        /// </summary>
        private void dg_Exclude_KeyDown(object sender, KeyEventArgs e)
        {
            string _code = "";
            string _type = "";
            string sql = "";

            if (e.KeyValue == 46 && dg_Exclude.SelectedRows.Count > 0)
            {
                // For clearing cumulative count after removing grid record
                Clear_CumCount();

                try
                {
                    int rindex = dg_Exclude.SelectedRows[0].Index;
                    _code = dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_Code, rindex].Value.ToString().Trim();
                    _type = dg_Exclude[(int)DexGridViewColumns.dgVEXQDesign_Type, rindex].Value.ToString().Trim().ToUpper();

                    // For removing from the temp tables on removing from the queries grid

                    if (_type == "SEGMENTBYVALUE")
                    {
                        sql = "IF OBJECT_ID (N'tempdb.dbo.#SBV',N'U') IS NOT NULL DELETE FROM #SBV WHERE (CS = @Code)";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", _code));
                    }
                    else if (_type == "DRILLDOWN" || _type == "VCC")
                    {
                        string tableName = "[#" + _code.Replace("]", "]]") + "]";
                        sql = "IF OBJECT_ID (N'tempdb.dbo." + tableName.Replace("'", "''") + "',N'U') IS NOT NULL drop table " + tableName;
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql);
                    }


                    if (_type == "IMPORT")
                    {
                        // Exclude-side import records are tagged EXC, so include records for the
                        // same id are left in place.
                        sql = "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE ((Import_Id = @ImportID) AND (INCEXC = 'EXC'))";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@ImportID", _code));

                        int strlen = _code.Length - 2;
                        string str = _code.Substring(0, strlen);

                        string result = "";
                        sql = "SELECT COALESCE(Code, 'False') FROM [#UnsavedQueries] WHERE (Code = @Code)";
                        // The partner checked here is the _I entry, so the base code survives
                        // while the include side still holds it.
                        object scalar = SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", str + "_I"));
                        result = scalar == null ? "False" : scalar.ToString();
                        if (result == "False")
                        {
                            sql = "DELETE FROM [#UnsavedQueries] WHERE (Code = @Code)";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", str));
                        }
                    }

                    // For removing from the temp tables on removing from the queries grid

                    sql = "DELETE FROM [#UnsavedQueries] WHERE (Code = @Code)";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sql, new SqlParameter("@Code", _code));

                    Renumber_Rows();
                }
                catch
                {

                }
            }
        }
        #endregion KeyDown

        public void LogicCount()
        {
            
            // One flag per include row, in grid order, so index i in the array always refers to
            // row i.
            bool[] bStringNot = new bool[dg_Include.Rows.Count];

            for (int i = 0; i < dg_Include.Rows.Count; i++)
            {
                // EditedFormattedValue reads the checkbox as currently shown, including a tick
                // that has not been committed yet. Mono's hands back the value itself, which Up and
                // Down leave as the string "1" or "0".
                object tick = ((DataGridViewCheckBoxCell)dg_Include.Rows[i].Cells[(int)DexGridViewColumns.dgVQDesign_Not]).EditedFormattedValue;
                // On Mono the value is converted to an int first, so "1" gives true and "0" gives
                // false.
                bStringNot[i] = Convert.ToBoolean(Type.GetType("Mono.Runtime") != null ? Convert.ToInt32(tick) : tick);
            }
            // The bool[] overload does the counting.
            LogicCount(bStringNot);
        }

        /// <summary>
        /// Each drop is guarded by OBJECT_ID, so calling this when some or all of the tables are
        /// absent does nothing and raises no error.
        /// </summary>
        private void ClearTempTables()
        {
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#URN',N'U') IS NOT NULL drop table #URN");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#GrossOutput_URN',N'U') IS NOT NULL drop table #GrossOutput_URN");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#GrpURN',N'U') IS NOT NULL drop table #GrpURN");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#TempURN',N'U') IS NOT NULL drop table #TempURN");
        }

        /// <summary>
        /// Same guarded drops for the detail tables. A SQL error on one drop stops the remaining
        /// drops and reaches the caller.
        /// </summary>
        private void ClearADetailsTempTables()
        {
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#Det_URN',N'U') IS NOT NULL drop table #Det_URN");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb..#Attach_Config',N'U') IS NOT NULL drop table #Attach_Config");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#Dt_ADetails',N'U') IS NOT NULL drop table #Dt_ADetails");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#Sum_Dty',N'U') IS NOT NULL drop table #Sum_Dty");
        }
    }
}
