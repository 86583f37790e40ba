/*
 * Counts the records picked by the include and exclude grids and writes per-line and running
 * totals back to dg_Include and txt_URNCount. LogicCount copies each include line's URNs into
 * #TempURN and flags URNs named by any exclude line. It then credits every surviving URN to the
 * lowest include line that holds it, and samples each line by its percentage into #URN. Each
 * generated statement is also logged to #UnsavedQueries under a batch and line number. All SQL
 * goes through DatabaseLayer.con, so a # table made in one call is seen by the next only within
 * that one session. The event handlers reset the bottom frame or the segment-by-value count when
 * their inputs change.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Globalization;
using System.IO.Compression;
using ADODB;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Exception = System.Exception;
using Microsoft.ApplicationBlocks.Data;
using DexConn.Util;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
namespace ElleDex
{
    public partial class frm_CreateNew : System.Windows.Forms.Form
    {
        #region Logic Count
        /// <summary>
        /// Expects OutputcheckedColumn to have an entry for each processed include row, indexed
        /// like dg_Include.Rows; a shorter array throws IndexOutOfRangeException. Include rows give
        /// the type in cell 2, the code in cell 3, the serial in cell 0, the percentage in cell 8
        /// and CSC in cell 15. Exclude rows give the type in cell 0 and the code in cell 1.
        /// </summary>
        private void LogicCount(bool[] OutputcheckedColumn)
        {
            int r = 0;
            // Starts at 1 and rises once per include row, so it always equals r + 1; the
            // percentage loop relies on this when it binds @Line.
            int Linenumber = 1;  // Iteration of Grid
            int i = 1;
            string SRNSelect = "";
            string CSC;
            string StrPercentage = "";
            string _sql;
            string strCode = "";
            string strImportCode = "";
            string strSeries = "";
            string strSection = "";
            string LogicQuery = "";
            string StrDatabase = BusinessLayer.str_Database;
            string IMPVariablecol = "";

            // ImpCol holds the column that import lines select As URN, and it is pasted into the
            // SQL as raw text. If the query returns no row, Convert.ToString(null) gives an empty
            // string.
            IMPVariablecol = Convert.ToString(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT ImpCol FROM " + StrDatabase + ".dbo.Import_Config"));

            // Called before any # table is created here; CREATE TABLE and SELECT INTO below fail
            // if a # table of the same name still exists in this session.
            ClearTempTables();

            // Only INC and EXC log rows are removed; SEL rows stay, because the batch lookups
            // below read them.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM [#UnsavedQueries] WHERE (SECTION = 'INC')");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM [#UnsavedQueries] WHERE (SECTION = 'EXC')");

            // #TempURN holds one row per URN per include line. Exclude starts at 0 and is set to 1
            // by the exclude loop, and Selected carries the line's output check.
            _sql = "CREATE TABLE #TempURN([URN] [int] NOT NULL, [SNo] [int] NOT NULL, [Linenumber] [int] NOT NULL, [Exclude] [int] NOT NULL, [Selected] [int] NOT NULL, [Code] varchar(20) NOT NULL," +
              "[CSC] varchar(50) NULL, [UnionSource] varchar(10) NULL)";

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);

            // Runs before the loop, so the serial copied from cell 0 into SNo is read after
            // renumbering.
            Renumber_Rows();

            // Stops one short of Rows.Count, so the grid's last row is never read; every loop over
            // dg_Include and dg_Exclude in this method uses the same bound.
            for (r = 0; r < dg_Include.Rows.Count - 1; r++)
            {
                // Selected is each row's own output column: 1 when checked, 0 otherwise.
                i = OutputcheckedColumn[r] ? 1 : 0;
                // A null cell 15 gives an empty CSC, which is written as an empty string rather
                // than NULL.
                CSC = "";
                if (dg_Include.Rows[r].Cells[15].Value == null)
                    CSC = "";
                else
                    CSC = dg_Include.Rows[r].Cells[15].Value.ToString().Trim();

                // Cell 2 picks one of five sources, compared without regard to case; any other
                // text falls through to the MR_Segmentation branch. A null cell 2 throws
                // NullReferenceException here.
                if (dg_Include.Rows[r].Cells[2].Value.ToString().Trim().ToUpper() == "SEGMENTBYVALUE")
                {
                    // g_LupSBV and g_Code are set before Return_SQL_CLASS is called. Its
                    // PassStrSQL is appended straight after the SELECT list, so it has to supply
                    // the FROM clause and any filter.
                    g_LupSBV = true;
                    g_Code = dg_Include.Rows[r].Cells[3].Value.ToString();
                    String STR = Return_SQL_CLASS().PassStrSQL;
                    strCode = dg_Include.Rows[r].Cells[3].Value.ToString().Trim();
                    strSection = "INC";
                    strSeries = "SBV";
                    // Values go in as literals: SNo, Linenumber and Selected unquoted, Code and
                    // CSC quoted after passing through SqlLiteral.
                    _sql = "INSERT INTO #TempURN(URN, SNo, Linenumber, Exclude, Selected, Code, CSC, UnionSource) SELECT AR_URN, " + dg_Include.Rows[r].Cells[0].Value + ", "
                               + Linenumber + ", 0, " + i + ", '" + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "', '" + SqlLiteral(CSC) + "' , 'Other' ";

                    _sql = _sql + STR;

                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                    BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(Max(Batch)+0, 1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBV') " +
                        "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                    BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBV') " +
                        "AND(Batch = " + BusinessLayer.b + "))"));
                    ss = BusinessLayer.ss_I;
                }
                else
                    if (dg_Include.Rows[r].Cells[2].Value.ToString().Trim().ToUpper() == "VCC")
                    {
                        strCode = dg_Include.Rows[r].Cells[3].Value.ToString().Trim();
                        strSection = "INC";
                        strSeries = "VCC";
                        // The source is a session temp table named # plus the code, escaped
                        // through SqlBracketName. It must already exist on this connection and
                        // have a URN column.
                        _sql = "INSERT INTO #TempURN(URN, SNo, Linenumber, Exclude, Selected, Code, CSC, UnionSource) SELECT URN, " + dg_Include.Rows[r].Cells[0].Value + ","
                                    + Linenumber + ", 0, " + i + ", '" + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "', '" + SqlLiteral(CSC) + "', 'Other' FROM [#" + SqlBracketName(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "]";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                        // Same batch and line rule as the segment-by-value branch, keyed on series
                        // VCC and this code.
                        BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+0,1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'VCC') " +
                        "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                        BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'VCC') " +
                        "AND(Batch = " + BusinessLayer.b + "))"));
                        ss = BusinessLayer.ss_I;
                    }
                    else
                        if (dg_Include.Rows[r].Cells[2].Value.ToString().Trim().ToUpper() == "DRILLDOWN")
                        {
                            strCode = dg_Include.Rows[r].Cells[3].Value.ToString().Trim();
                            strSection = "INC";
                            strSeries = "DD";
                            _sql = "INSERT INTO #TempURN(URN, SNo, Linenumber, Exclude, Selected, Code, CSC, UnionSource) SELECT URN, " + dg_Include.Rows[r].Cells[0].Value + ","
                                  + Linenumber + ", 0, " + i + ", '" + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "', '" + SqlLiteral(CSC) + "', 'Other' FROM [#" + SqlBracketName(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "]";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                            // Same batch and line rule, keyed on series DD and this code.
                            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+0,1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'DD') " +
                            "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                            BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'DD') " +
                            "AND(Batch = " + BusinessLayer.b + "))"));
                            ss = BusinessLayer.ss_I;
                        }
                        else
                            if (dg_Include.Rows[r].Cells[2].Value.ToString().Trim().ToUpper() == "IMPORT")
                            {
                                strCode = dg_Include.Rows[r].Cells[3].Value.ToString().Trim();
                                strSection = "INC";
                                strSeries = "IMP";
                                _sql = "INSERT INTO #TempURN(URN, SNo, Linenumber, Exclude, Selected, Code, CSC, UnionSource) ";
                                // UnionSource takes Import_Id instead of 'Other', so import rows
                                // carry their import id through to #URN.
                                _sql = _sql + "SELECT " + IMPVariablecol + " As URN, " + dg_Include.Rows[r].Cells[0].Value + "," + Linenumber + ", 0, " + i + ", '"
                                    + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "', '" + SqlLiteral(CSC) + "', Import_Id ";
                                _sql = _sql + "FROM " + StrDatabase + ".dbo.Import_Allrecords WHERE (Import_ID = '";
                                _sql = _sql + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "')";
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);

                                // The lookup code is the line code minus its last two characters,
                                // so ABCD01 gives ABCD. A code shorter than two characters makes
                                // Substring throw ArgumentOutOfRangeException.
                                int nLen = strCode.Length - 2;

                                strImportCode = strCode.Substring(0, nLen);

                                // This lookup has no COALESCE and no SECTION filter. With no
                                // matching row, ExecuteScalar returns null and Convert.ToInt32
                                // turns it into 0; with several, the first row returned is used.
                                SRNSelect = "SELECT Batch FROM [#UnsavedQueries] WHERE ((SERIES = 'IMP') AND (Code = @Code))";
                                BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect, new SqlParameter("@Code", strImportCode)));

                                SRNSelect = "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SERIES = 'IMP') AND (Batch = " + BusinessLayer.b + "))";
                                BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect));
                                ss = BusinessLayer.ss_I;
                            }
                            else
                            {
                                strCode = dg_Include.Rows[r].Cells[3].Value.ToString().Trim();
                                strSection = "INC";
                                strSeries = "SBC";
                                _sql = "INSERT INTO #TempURN(URN, SNo, Linenumber, Exclude, Selected, Code, CSC, UnionSource) SELECT AR_URN, "
                                    + dg_Include.Rows[r].Cells[0].Value + ", " + Linenumber + ", 0, " + i + ",'" + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "', '" + SqlLiteral(CSC) + "', 'Other' FROM  ";
                                _sql = _sql + BusinessLayer.str_Database + ".dbo.MR_Segmentation WHERE (Code = '" + SqlLiteral(dg_Include.Rows[r].Cells[3].Value.ToString().Trim()) + "')";
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                                // The SBC batch does not depend on the code: it is the highest SEL
                                // batch of the series overall, or 1 when there is none.
                                BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(Max(Batch),1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (Series = 'SBC'))"));
                                SRNSelect = "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBC') AND (Batch = " + BusinessLayer.b + "))";
                                BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect));
                                ss = BusinessLayer.ss_I;
                            }

                // The logged copy has every single quote replaced by the text CHAR(39), so WHERE
                // (Code = 'X') is stored as WHERE (Code = CHAR(39)XCHAR(39)).
                LogicQuery = _sql.Replace("'", "CHAR(39)");
                // The VALUES list is positional, so #UnsavedQueries must have exactly these six
                // columns in this order. The line number comes from the shared field ss set in the
                // branch that ran.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "INSERT INTO [#UnsavedQueries] VALUES (@Batch, @Section, @Series, @LineNumber, @Code, @Query)",
                    new SqlParameter("@Batch", BusinessLayer.b), new SqlParameter("@Section", strSection), new SqlParameter("@Series", strSeries),
                    new SqlParameter("@LineNumber", ss), new SqlParameter("@Code", strCode), new SqlParameter("@Query", LogicQuery));
                // Only the include loop advances Linenumber; exclude rows get no line of their
                // own.
                Linenumber++;
            }
            // ***********  Exclude  *********************************************************

            for (r = 0; r < dg_Exclude.Rows.Count - 1; r++)
            {
                // Exclude lines run after every include line, so each one flags its URNs on all
                // include lines at once, whatever the grid order. They add nothing to #TempURN,
                // and a URN absent from it is unaffected.
                if (dg_Exclude.Rows[r].Cells[0].Value.ToString().Trim().ToUpper() == "SEGMENTBYVALUE")
                {
                    // As in the include branch, the globals are set before Return_SQL_CLASS is
                    // called. Its SQL tail then completes the IN subquery.
                    g_LupSBV = true;
                    g_Code = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                    String STR = Return_SQL_CLASS().PassStrSQL;
                    strCode = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                    strSection = "EXC";
                    strSeries = "SBV";
                    _sql = "UPDATE #TempURN Set Exclude=1 WHERE URN in (SELECT AR_URN As URN " + STR + ")";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                    BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+0,1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBV') " +
                        "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                    BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBV') " +
                        "AND(Batch = " + BusinessLayer.b + "))"));
                    ss = BusinessLayer.ss_I;
                }
                else
                    if (dg_Exclude.Rows[r].Cells[0].Value.ToString().Trim().ToUpper() == "VCC")
                    {
                        strCode = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                        strSection = "EXC";
                        strSeries = "VCC";
                        // Uses the same # table naming as the include VCC branch. g_Code is not
                        // set here, while the DRILLDOWN, IMPORT and SBC exclude branches set it.
                        _sql = "UPDATE #TempURN SET Exclude=1 WHERE URN in(SELECT URN FROM [#" + SqlBracketName(dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim()) + "])";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                        BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+0,1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'VCC') " +
                        "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                        BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'VCC') " +
                        "AND(Batch = " + BusinessLayer.b + "))"));
                        ss = BusinessLayer.ss_I;
                    }
                    else
                        if (dg_Exclude.Rows[r].Cells[0].Value.ToString().Trim().ToUpper() == "DRILLDOWN")
                        {
                            g_Code = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strCode = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strSection = "EXC";
                            strSeries = "DD";
                            _sql = "UPDATE #TempURN SET Exclude=1 WHERE URN in(SELECT URN FROM [#" + SqlBracketName(dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim()) + "])";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+0,1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'DD') " +
                            "AND (Code = @Code))", new SqlParameter("@Code", strCode)));
                            BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'DD') " +
                            "AND(Batch = " + BusinessLayer.b + "))"));
                            ss = BusinessLayer.ss_I;
                        }
                        else if (dg_Exclude.Rows[r].Cells[0].Value.ToString().Trim().ToUpper() == "IMPORT")
                        {
                            g_Code = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strCode = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strSection = "EXC";
                            strSeries = "IMP";
                            // Matches on the same ImpCol column that the include import branch
                            // loaded as URN.
                            _sql = "UPDATE #TempURN SET Exclude=1 WHERE URN in (SELECT " + IMPVariablecol + " As URN FROM  " + StrDatabase + ".dbo.Import_Allrecords WHERE (Import_ID = '" + SqlLiteral(dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim()) + "'))";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);

                            // Same two-character trim and the same short-code exception as the
                            // include import branch.
                            int nLen = strCode.Length - 2;

                            strImportCode = strCode.Substring(0, nLen);

                            SRNSelect = "SELECT Batch FROM [#UnsavedQueries] WHERE ((SERIES = 'IMP') AND (Code = @Code))";
                            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect, new SqlParameter("@Code", strImportCode)));

                            SRNSelect = "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SERIES = 'IMP') AND (Batch = " + BusinessLayer.b + "))";
                            BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect));
                            ss = BusinessLayer.ss_I;
                        }
                        else
                        {
                            g_Code = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strCode = dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim();
                            strSection = "EXC";
                            strSeries = "SBC";
                            _sql = "UPDATE #TempURN SET Exclude=1 WHERE URN in (SELECT AR_URN As URN FROM  " + BusinessLayer.str_Database + ".dbo.MR_Segmentation WHERE code = '" + SqlLiteral(dg_Exclude.Rows[r].Cells[1].Value.ToString().Trim()) + "')";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
                            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(Max(Batch),1) FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (Series = 'SBC'))"));
                            SRNSelect = "SELECT COALESCE(MAX(LineNumber)+1, 1) as SS_I FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'SBC') AND (Batch = " + BusinessLayer.b + "))";
                            BusinessLayer.ss_I = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, SRNSelect));
                            ss = BusinessLayer.ss_I;
                        }

                // Logged under section EXC, with the batch and line number from whichever exclude
                // branch ran.
                LogicQuery = _sql.Replace("'", "CHAR(39)");
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "INSERT INTO [#UnsavedQueries] VALUES (@Batch, @Section, @Series, @LineNumber, @Code, @Query)",
                    new SqlParameter("@Batch", BusinessLayer.b), new SqlParameter("@Section", strSection), new SqlParameter("@Series", strSeries),
                    new SqlParameter("@LineNumber", ss), new SqlParameter("@Code", strCode), new SqlParameter("@Query", LogicQuery));
            }

            // ***********  Final Logic *********************************************************

            _sql = "SELECT URN, MIN(Linenumber) as LN into #GrpURN from #tempURN WHERE Exclude=0 GROUP BY URN ORDER BY Min(Linenumber)";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
            // Joining back on URN and that lowest line picks up the winning line's Selected, Code,
            // CSC and UnionSource. DISTINCT folds duplicate rows a source may have inserted for
            // the same line.
            _sql = "SELECT DISTINCT #GrpURN.URN, #GrpURN.LN As Linenumber, #tempURN.Selected, #tempURN.Code, #tempURN.CSC, #tempURN.UnionSource INTO #GrossOutput_URN ";
            _sql = _sql + "FROM #GrpURN Inner Join #tempURN on #tempURN.URN = #GrpURN.URN AND #tempURN.Linenumber = #GrpURN.LN";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
            // URN is the primary key, so each URN can enter #URN once; a second insert of the same
            // URN fails the statement.
            _sql = "CREATE TABLE #URN (URN integer Primary Key, LineNumber integer, Selected integer, Code varchar(50), CSC varchar(250), UnionSource varchar(50)) ";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql);
            StrPercentage = "";

            for (r = 0; r < dg_Include.Rows.Count - 1; r++)
            {
                // TOP PERCENT takes a share of each line's rows. SQL Server rounds a fractional
                // row count up, so 10 percent of 1,005 rows gives 101. With no ORDER BY, which
                // rows are kept is not fixed between runs.
                StrPercentage = " TOP (@Percentage) PERCENT ";
                // Cell 8 is parsed with the invariant culture and NumberStyles.Float, so 12.5
                // parses while 12,5 or a blank cell throws FormatException. SQL Server accepts TOP
                // PERCENT values only from 0 to 100.
                double percentage = double.Parse(dg_Include.Rows[r].Cells[8].Value.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

                // Rows are picked by Code and by line number, so each line samples only the URNs it
                // kept, even when two lines have the same code.
                _sql = "INSERT INTO #URN SELECT " + StrPercentage + " * FROM #GrossOutput_URN WHERE CODE = @Code AND Linenumber = @Line";
                // @Line is r + 1, which matches the Linenumber this row got in the include loop.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _sql, new SqlParameter("@Code", dg_Include.Rows[r].Cells[3].Value.ToString().Trim()),
                    new SqlParameter("@Percentage", percentage), new SqlParameter("@Line", r + 1));

            }

            Int64 count = 0;

            Int64 ExcludeCount = 0;
            Int64 Count2 = 0;
            Int64 Count1 = 0;
            Int64 Count4 = 0;
            Linenumber = 1;
            string Com = "";
            for (r = 0; r < dg_Include.Rows.Count - 1; r++)
            {
                // Cell 5 is read as a number after its commas are stripped, so 1,234 becomes 1234;
                // an empty or null cell throws.
                ExcludeCount = Convert.ToInt64(dg_Include.Rows[r].Cells[5].Value.ToString().Replace(",", ""));
                // DISTINCT applies to the single count row, so this counts rows. Each URN has one
                // row here after the grouping, so the count equals the line's unique URNs.
                _sql = "SELECT DISTINCT COUNT(URN) FROM #GrossOutput_URN WHERE (Linenumber = " + Linenumber + ")";
                count = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, _sql));
                // Cell 6 shows the line's net count after exclusion and de-duplication, and cell 7
                // shows the running total up to this line. Nets of 100 and 40 show 100 then 140 in
                // cell 7.
                dg_Include.Rows[r].Cells[6].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(count));
                Count1 = Count1 + count;
                dg_Include.Rows[r].Cells[7].Value = BusinessLayer.ConvertToComma(Convert.ToInt64(Count1));

                // These are the sampled counts from #URN. Cell 9 gets their running total, not the
                // line's own share.
                _sql = "SELECT DISTINCT COUNT(URN) FROM #URN WHERE (Linenumber = " + Linenumber + ")";
                Count2 = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, _sql));
                Count4 = Count4 + Count2;
                Com = BusinessLayer.ConvertToComma(Convert.ToInt64(Count4));
                dg_Include.Rows[r].Cells[9].Value = Com;
                Linenumber++;
            }

            // The last running sample total becomes the overall count; with no processed rows Com
            // stays empty and the box is cleared.
            txt_URNCount.Text = Com;
        }
        #endregion Logic Count
        #region Misc
        /// <summary>
        /// Disables saving and the next step and clears both detail grids. It reloads data unless
        /// BusinessLayer.bool_Refreshed is already true, then re-enables Show Details, so details
        /// for a changed selection have to be shown again.
        /// </summary>
        private void ClearAttachDetailBottomFrame()
        {
            btn_Save.Enabled = false;
            txt_Save.Enabled = false;
            grp_AdminSaveOption.Enabled = false;

            btn_Next1.Enabled = false;

            dgv_ShowDetails.DataSource = null;
            dgv_SummaryInfo.DataSource = null;
            if (BusinessLayer.bool_Refreshed == false)
                RefreshData();

            btn_ShowDetails.Enabled = true;


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal: it's becomes
        /// it''s. A null value throws NullReferenceException.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles each closing bracket so the value can sit inside square brackets: a]b becomes
        /// a]]b. Opening brackets are left as they are, which T-SQL allows inside a bracketed name.
        /// </summary>
        private static string SqlBracketName(string value)
        {
            return value.Replace("]", "]]");
        }
        #endregion
        #region All Events
        /// <summary>
        /// Closes the form; any exception raised while closing is caught and dropped.
        /// </summary>
        private void btnADNavigation_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Compares the text of the current DataGrid cell with the value kept from the previous
        /// call. On a change it resets the bottom frame and empties newGridValue, and either way
        /// oldGridValue ends up holding the current text. Any exception, such as from a null cell,
        /// is caught and ignored.
        /// </summary>
        private void dg_ADetails_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                newGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
                if (oldGridValue != newGridValue)
                {
                    ClearAttachDetailBottomFrame();
                    oldGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
                    newGridValue = "";
                }
                else
                    oldGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the same change check only while BusinessLayer.g_Surf is false, then sets column
        /// alignments. The alignment code is outside the try, so TableStyles[0] must exist with at
        /// least nine column styles; column 7 keeps its alignment.
        /// </summary>
        private void dg_ADetails_Leave(object sender, System.EventArgs e)
        {
            if (BusinessLayer.g_Surf == false)
            {
                try
                {
                    newGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
                    if (oldGridValue != newGridValue)
                    {
                        ClearAttachDetailBottomFrame();
                        oldGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
                        newGridValue = "";
                    }
                    else
                        oldGridValue = dg_ADetails[dg_ADetails.CurrentCell.RowNumber, dg_ADetails.CurrentCell.ColumnNumber].ToString();
                }
                catch (Exception ex)
                {
                }
            }
            GridColumnStylesCollection collection = dg_ADetails.TableStyles[0].GridColumnStyles;
            collection[0].Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            collection[1].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[2].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[3].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[4].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[5].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[6].Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            collection[8].Alignment = System.Windows.Forms.HorizontalAlignment.Left;
        }

        /// <summary>
        /// Any edit to a segment-by-value input blanks the shown count and disables both Include
        /// and Exclude. They stay off until other code enables them, so a count can't be applied to
        /// inputs changed after it was taken; the handlers below do the same.
        /// </summary>
        private void txt_SgmtValFrom_TextChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }
        private void txt_SgmtValTo_TextChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }
        /// <summary>
        /// Changing either date picker resets the count in the same way.
        /// </summary>
        private void dtp_SgvalDateFrom_ValueChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        private void dtp_SgvalDateTo_ValueChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        /// <summary>
        /// Toggling any bound's check box also counts as a change of inputs.
        /// </summary>
        private void chk_SgmtValDtFrom_CheckedChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        private void chk_SgValDtTo_CheckedChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        private void chk_SgValFrom_CheckedChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        private void chk_SgValTo_CheckedChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }
      
        /// <summary>
        /// Typing into the date-from combo resets the count in the same way.
        /// </summary>
        private void cmb_SgvalDateFrom_TextChanged(object sender, System.EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }
        
        #endregion
    }
}
