/*
 * Runs a tabbed wizard that loads a delimited text file into the session temp table
 * #ExternalRecords, shaped like dbo.Import_AllRecords. It then splits those rows into
 * #Matched_Records and #Unmatched_Records by comparing them with either the imported-records table
 * or a configured base table. The tabs run in this order: file choice, comparison table,
 * identity-column comparison, column mapping, then the result grids. Each Next handler validates
 * its tab before moving on, and later steps read the temp tables that earlier steps created on
 * DatabaseLayer.con, so the steps must run in wizard order on that one connection. Most statements
 * are also logged into #UnsavedQueries under batch BusinessLayer.b, with step numbers carried in
 * BusinessLayer.ss_I, and Finish stamps that batch with a new Imp code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using Microsoft.ApplicationBlocks.Data;
using ADODB;
using System.Resources;
namespace ElleDex
{
    public partial class frm_ImportCompare : Form
    {
        public static string str_SelImpCols = "";
        public static string str_SelBaseCols = "";
        /// <summary>
        /// Comma-separated column names of the comparison table from bl_GetCols; each name becomes
        /// one row of the mapping grid.
        /// </summary>
        public static string str_BaseTableColsCollect = "";
        /// <summary>
        /// Name of the key column read from Import_Config at load. Each imported file must have a
        /// header with exactly this name, and the comparison queries link #ExternalRecords to
        /// #Matched_Records_URN through it.
        /// </summary>
        public static string str_IFK = "";
        /// <summary>
        /// Becomes true only in btn_Finish_Click; the Cancel handlers close without touching it.
        /// Being static, it keeps its value across instances of this form.
        /// </summary>
        public static bool bl_Completed = false;
        /// <summary>
        /// Failure flag of ImportExternalRecords: cleared at its start and set on every path that
        /// stops the import, so btn_Next1_Click stays on the first tab when it is true.
        /// </summary>
        public static bool ImpF = false;
        ADODB.ConnectionClass L_Con;
        ADODB.CommandClass L_Cmd = new ADODB.CommandClass();
        ADODB.RecordsetClass Rs_Adodb = new ADODB.RecordsetClass();
        BusinessLayer BsLayer = new BusinessLayer();
        /// <summary>
        /// Used here for bl_GetCols, which lists the comparison table's columns.
        /// </summary>
        Configuration frmCon = new Configuration();
        /// <summary>
        /// Built by btn_Next4_Click; holds the FR side of the concatenated match expression, that
        /// is the #ExternalRecords columns taken from cell 1 of the mapping grid.
        /// </summary>
        string str_BaseMatchString = "";
        string str_ImportMatchString = "";
        /// <summary>
        /// Shared buffer for the log INSERT statements sent to #UnsavedQueries.
        /// </summary>
        string strSQLQ = "";
        /// <summary>
        /// Column names of #ExternalRecords, filled in btn_Next3_Click and bound lazily as the
        /// choice list of each import-column combo cell in dgv_Selections.
        /// </summary>
        public static string[] str_Cols_I;
        private System.Data.SqlClient.SqlDataReader drQ;
        /// <summary>
        /// Step counter for logging: loaded from BusinessLayer.ss_I, raised by one per logged
        /// statement and written back, so step numbers within a batch keep rising across handlers.
        /// </summary>
        int ss = 0;

        public frm_ImportCompare()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All Cancel buttons just close the form; temp tables and rows already logged in
        /// #UnsavedQueries are left as they are.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_FileOpen_Click(object sender, EventArgs e)
        {
            if (cmb_Provider.Text.Trim() == "")
            {
                MessageBox.Show("Please select provider from combo box", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_Provider.Focus();
                return;
            }
            openFileDialog1.FileName = "";
            // Only these two provider texts set a filter; any other provider text keeps the
            // dialog's previous filter.
            if (this.cmb_Provider.Text.Trim() == "CSV Files [*.csv]")
            {
                openFileDialog1.Filter = "CSV File(*.CSV)|*.csv";
            }
            else if (this.cmb_Provider.Text.Trim() == "Text files [*.txt]")
            {
                openFileDialog1.Filter = "Text File(*.TXT)|*.txt";
            }

            // The dialog result is not checked; on cancel FileName stays empty because it was
            // cleared above, so both text boxes end up empty.
            openFileDialog1.ShowDialog();
            this.txt_FilePath.Text = openFileDialog1.FileName;
            txt_FileName.Text = "";
            if (txt_FilePath.Text.Trim() != "")
            {
                int len = this.txt_FilePath.Text.Length;
                // The name is the text after the last separator, e.g. dir/sub/a.csv has its last
                // separator at index 7, so pos is 8 and Substring(8, 5) gives a.csv.
                int pos = this.txt_FilePath.Text.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                // pos is LastIndexOf plus 1, so it is at least 0; a path with no separator gives
                // the whole path as the name.
                if (pos != -1)
                {
                    this.txt_FileName.Text = this.txt_FilePath.Text.Substring(pos, len - pos);
                }

            }

        }

        /// <summary>
        /// Clears the chosen file so that a path picked under one provider is not kept under
        /// another.
        /// </summary>
        private void cmb_Provider_SelectedIndexChanged(object sender, EventArgs e)
        {
            txt_FilePath.Text = "";
            txt_FileName.Text = "";
        }

        private void btn_Next1_Click(object sender, EventArgs e)
        {
            if (cmb_Provider.Text.Trim() == "")
            {
                MessageBox.Show("Please select Data Provider from combo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_Provider.Focus();
                return;
            }
            if (this.txt_FilePath.Text.Trim() == "")
            {
                MessageBox.Show("Please select a file", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btn_FileOpen.Focus();
                return;
            }
            if (this.txt_FileName.Text.Trim() == "")
            {
                MessageBox.Show("Please select File name from combo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txt_FileName.Focus();
                return;
            }
            // Starts a new log batch: the next Batch number for section IMP in #UnsavedQueries, or
            // 1 when none exists, e.g. existing batches 1 to 4 give 5.
            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+1, 1) as Batch FROM [#UnsavedQueries] WHERE (SECTION = 'IMP')"));
            // The step counter restarts at 0, the step the file path itself takes when the import
            // succeeds.
            BusinessLayer.ss_I = 0;
            MessageBox.Show("The selected file will now be imported" + "\n" + "Depending on the number of records, this may take sometime during which ElleDex may appear to be inactive." + "\n" + "Please be patient.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // ImportExternalRecords reports failure only through ImpF, after it has shown its own
            // message, so the wizard then stays on this tab.
            ImportExternalRecords();
            if (!ImpF)
            {
                this.tabControl1.SelectedTab = tabPage2;
            }
        }

        private void frm_ImportCompare_Load(object sender, EventArgs e)
        {
            // ExecuteScalar returns the first column of the first row, so only one Import_Config
            // row is used; a missing row gives null, which Convert.ToString turns into an empty
            // string.
            str_IFK = Convert.ToString(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT ImpCol FROM " + BusinessLayer.str_Database + ".dbo.Import_Config"));

            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(this.btn_Next1, "Next");
            ToolTip1.SetToolTip(this.btn_Next2, "Next");
            ToolTip1.SetToolTip(this.btn_Next3, "Next");
            ToolTip1.SetToolTip(this.btn_Next4, "Next");
            ToolTip1.SetToolTip(this.btn_Cancel, "Exit Import Module");
            ToolTip1.SetToolTip(this.btn_Cancel1, "Exit Import Module");
            ToolTip1.SetToolTip(this.btn_Cancel3, "Exit Import Module");
            ToolTip1.SetToolTip(this.btn_Cancel4, "Exit Import Module");
            ToolTip1.SetToolTip(this.btn_Cancel5, "Exit Import Module");
            ToolTip1.SetToolTip(this.btn_Previous2, "Back");
            ToolTip1.SetToolTip(this.btn_Prvs3, "Back");
            ToolTip1.SetToolTip(this.btn_Prvs4, "Back");
            ToolTip1.SetToolTip(this.btn_Prv5, "Back");
            ToolTip1.SetToolTip(this.btn_Finish, "Finish");
            // Clears the code of any earlier finished import; btn_Finish_Click sets it again.
            BusinessLayer.str_Code = "";
            cmb_Provider.Text = "CSV Files [*.csv]";


        }


        private void btn_Next3_Click(object sender, EventArgs e)
        {
            // Removes the results of any earlier comparison so the SELECT ... INTO statements that
            // follow can create these tables again, which also lets the user go back and repeat
            // this step.
            BsLayer.Drop_TempTable("#Matched_Records_URN", BusinessLayer.str_TempTableID);
            BsLayer.Drop_TempTable("#Matched_Records", BusinessLayer.str_TempTableID);
            BsLayer.Drop_TempTable("#Unmatched_Records", BusinessLayer.str_TempTableID);
            ss = BusinessLayer.ss_I;
            ss += 1;
            // The two drop statements are logged as the next two steps. Their quotes become the
            // text CHAR(39) so each fits inside the quoted literal of the INSERT, e.g. N'U' is
            // stored as NCHAR(39)UCHAR(39).
            strSQLQ = "IF OBJECT_ID (N'tempdb.dbo.#Matched_Records',N'U') IS NOT NULL drop table #Matched_Records";
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            ss += 1;
            strSQLQ = "IF OBJECT_ID (N'tempdb.dbo.#Unmatched_Records',N'U') IS NOT NULL drop table #Unmatched_Records";
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            BusinessLayer.ss_I = ss;
            // With identity comparison ticked, the single-column join in ImportFKMatch builds the
            // results and the mapping tab is skipped; otherwise the mapping grid is prepared.
            if (this.chk_Compare.Checked)
            {
                ImportFKMatch();
                this.Cursor = Cursors.Arrow;
                this.Text = "Matched & Non-Matched records";
                this.tabControl1.SelectedTab = tabPage5;
            }
            else
            {
                string[] result = new string[1];
                string[] finalRes = new string[8];
                str_BaseTableColsCollect = frmCon.bl_GetCols(txt_Server.Text.Trim(), txt_Database.Text.Trim(), txt_Table.Text.Trim());
                // With the imported-records table the last name in the list is removed before the
                // grid is filled, e.g. A,B,C becomes A,B.
                if (rad_Import.Checked)
                {
                    str_BaseTableColsCollect = str_BaseTableColsCollect.Substring(0, str_BaseTableColsCollect.LastIndexOf(','));
                }
                result = str_BaseTableColsCollect.Split(',');
                this.dgv_Selections.DataSource = null;
                if (this.dgv_Selections.RowCount > 0)
                {
                    this.dgv_Selections.Rows.Clear();
                }
                for (int v = 0; v < result.Length; v++)
                {
                    // Each base column becomes one grid row. Cell 0 holds its name and cells 1 and
                    // 3 to 7 start empty; cell 2, the match tick, is null here and set to 0 just
                    // after.
                    finalRes[0] = result[v];
                    finalRes[1] = "";
                    finalRes[3] = "";
                    finalRes[4] = "";
                    finalRes[5] = "";
                    finalRes[6] = "";
                    finalRes[7] = "";
                    // On Mono the value array is cut to the grid's column count before Rows.Add.
                    this.dgv_Selections.Rows.Add(Type.GetType("Mono.Runtime") != null ? finalRes.Take(this.dgv_Selections.ColumnCount).ToArray() : finalRes);
                    this.dgv_Selections[2, v].Value = 0;
                }
                // RowCount - 1 skips the grid's new-row placeholder. The identity column shown in
                // txt_BaseCol is compared on its own tab, so its row is removed, matched
                // case-insensitively, and only the first match is removed.
                for (int u = 0; u < (this.dgv_Selections.Rows.Count - 1); u++)
                {
                    if (this.dgv_Selections[0, u].Value.ToString().Trim().ToUpper() == this.txt_BaseCol.Text.Trim().ToUpper())
                    {
                        DataGridViewRow rw = (DataGridViewRow)dgv_Selections.Rows[u];
                        dgv_Selections.Rows.Remove(rw);
                        break;
                    }
                }

                // Reads the column names of this session's #ExternalRecords. OBJECT_ID resolves
                // the session's own temp table, whose tempdb name differs from #ExternalRecords,
                // and the join on sysobjects keeps only that object's rows.
                string strQ = "SELECT COLUMN_Name FROM tempdb.INFORMATION_SCHEMA.COLUMNS TIC INNER JOIN tempdb..sysobjects T ON TIC.TABLE_NAME=T.name WHERE T.id=OBJECT_ID('tempdb..#ExternalRecords')";
                string str_TableCols = "";
                drQ = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, strQ);
                while (drQ.Read())
                {
                    str_TableCols += drQ.GetString(0).Trim() + ",";
                }
                drQ.Close();
                // Removes the trailing comma; with no columns the list stays empty and Split
                // yields one empty name.
                if (str_TableCols.Trim() != "")
                {
                    str_TableCols = str_TableCols.Substring(0, str_TableCols.LastIndexOf(','));
                }

                str_Cols_I = new string[str_TableCols.Length];
                str_Cols_I = str_TableCols.Split(',');
                this.Text = "Mapping Import & Base table columns";
                this.tabControl1.SelectedTab = tabPage4;
            }
        }

        private void btn_Next4_Click(object sender, EventArgs e)
        {
            bool blnCol = false;
            bool blnMat = false;
            bool blnMid = false;
            bool blnLen = false;
            bool blnQuery = false;
            // Mono's check cells take true when ticked, not the column's TrueValue "1".
            if (Type.GetType("Mono.Runtime") != null)
                foreach (DataGridViewRow r in dgv_Selections.Rows) if (Equals(r.Cells[2].Value, true)) r.Cells[2].Value = "1";
            // blnCol is true when at least one row has an import column mapped in cell 1. Mapped
            // columns are refused together with identity comparison, and with no mapping at all
            // there is nothing to compare.
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[1, v].Value.ToString().Trim() != "")
                {
                    blnCol = true;
                    break;
                }
            }
            if (blnCol && this.chk_Compare.Checked)
            {
                MessageBox.Show("You have already selected Identity Column comparison. Please go back and remove this option if you wish to use another comparison method", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (blnCol == false)
            {
                MessageBox.Show("Please perform Column Mapping", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[1, v].Value.ToString() != "")
                {
                    blnCol = true;
                    break;
                }
            }
            // blnMat is true when at least one row has its match box ticked, which the check cells
            // hold as the text 1.
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[2, v].Value.ToString() == "1")
                {
                    blnMat = true;
                    break;
                }
            }
            if (blnMat == false && blnCol == false && chk_Compare.Checked == false)
            {
                MessageBox.Show("You need to select a comparison method before you can proceed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // blnMid, blnLen and blnQuery record whether any row has a function in cell 3, a
            // Length1 in cell 4 or free criteria in cell 6.
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[3, v].Value.ToString() != "")
                {
                    blnMid = true;
                    break;
                }
            }
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[4, v].Value.ToString() != "")
                {
                    blnLen = true;
                    break;
                }
            }
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[6, v].Value.ToString() != "")
                {
                    blnQuery = true;
                    break;
                }
            }
            // These are grid-wide tests: a function or criteria anywhere needs a ticked row
            // somewhere, and a function anywhere needs a Length1 somewhere. The per-row rule
            // follows.
            if ((blnMat == false && blnMid != false) || (blnMat == false && blnQuery != false) || (blnMid == true && blnLen == false))
            {
                MessageBox.Show("You have either checked the MatchString check box and have not provided criteria or vice versa or entered a function without parameters", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Per row, the function Mid, in any letter case, needs both Length1 and Length2; any
            // other function needs only Length1.
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[3, v].Value.ToString().Trim() != "")
                {
                    if (dgv_Selections[3, v].Value.ToString().Trim().ToUpper() == "MID")
                    {
                        if (dgv_Selections[4, v].Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Please enter Length1 for " + dgv_Selections[0, v].Value, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        if (dgv_Selections[5, v].Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Please enter Length2 for " + dgv_Selections[0, v].Value, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        if (dgv_Selections[4, v].Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Please enter Length1 for " + dgv_Selections[0, v].Value, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
            }


            // Old result tables are dropped and the three drop statements are logged before the
            // new comparison runs.
            BsLayer.Drop_TempTable("#Matched_Records_URN", BusinessLayer.str_TempTableID);
            BsLayer.Drop_TempTable("#Matched_Records", BusinessLayer.str_TempTableID);
            BsLayer.Drop_TempTable("#Unmatched_Records", BusinessLayer.str_TempTableID);
            ss = BusinessLayer.ss_I;
            ss += 1;
            strSQLQ = "IF OBJECT_ID (N'tempdb.dbo.#Matched_Records_URN',N'U') IS NOT NULL drop table #Matched_Records_URN";
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            ss += 1;
            strSQLQ = "IF OBJECT_ID (N'tempdb.dbo.#Matched_Records',N'U') IS NOT NULL drop table #Matched_Records";
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            ss += 1;
            strSQLQ = "IF OBJECT_ID (N'tempdb.dbo.#Unmatched_Records',N'U') IS NOT NULL drop table #Unmatched_Records";
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            string strIDMatch = "";
            string str_MatchString = "";
            string strBase = "";
            string str_Compare = "";
            string str_Where = "";
            string str_QueryWhere = "";
            string str_MatchWhere = "";
            str_BaseMatchString = "";
            // Each row can add to three parts of the join condition: the cell 6 criteria of ticked
            // rows, joined by AND; a concatenated match expression from ticked rows; and plain
            // equality for mapped rows that are not ticked.
            for (int v = 0; v < dgv_Selections.RowCount - 1; v++)
            {
                if (dgv_Selections[2, v].Value.ToString() == "1" && dgv_Selections[6, v].Value.ToString() != "")
                {
                    if (str_QueryWhere != "")
                    {
                        str_QueryWhere = str_QueryWhere + " AND ";
                    }
                    str_QueryWhere = str_QueryWhere + " " + dgv_Selections[6, v].Value.ToString();
                }
                // Ticked rows without a function add their column with spaces, commas, dots and
                // hyphens removed. All ticked rows are concatenated on each side, FR from cell 1
                // and AR from cell 0, so two ticked rows give REPLACE(..FR.b..) +
                // REPLACE(..FR.d..) = REPLACE(..AR.a..) + REPLACE(..AR.c..).
                if (dgv_Selections[2, v].Value.ToString() == "1" && dgv_Selections[3, v].Value.ToString() == "")
                {
                    // Both strings are empty only before the first ticked row, and the AR side
                    // then starts with the equals sign instead of a plus.
                    if (str_BaseMatchString != "" && str_MatchString != "")
                    {
                        str_BaseMatchString = str_BaseMatchString + " + ";
                        str_MatchString = str_MatchString + " + ";
                    }
                    else
                    {
                        str_MatchString = " = ";
                    }
                    str_BaseMatchString = str_BaseMatchString + " REPLACE(REPLACE(REPLACE(REPLACE(FR." + dgv_Selections[1, v].Value.ToString() + ", ' ', ''), ',', ''), '.', ''),'-', '')";
                    str_MatchString = str_MatchString + " REPLACE(REPLACE(REPLACE(REPLACE(AR." + dgv_Selections[0, v].Value.ToString() + ", ' ', ''), ',', ''), '.', ''),'-', '')";
                }
                // Ticked rows with a function wrap the stripped column in it. Only the exact text
                // Mid is rewritten to SUBSTRING; other names go in as typed. Mid with Length1 2
                // and Length2 3 gives SUBSTRING (REPLACE(...), 2, 3), and Left with Length1 4
                // gives Left (REPLACE(...), 4).
                if (dgv_Selections[2, v].Value.ToString() == "1" && dgv_Selections[3, v].Value.ToString() != "")
                {
                    if (str_BaseMatchString != "" && str_MatchString != "")
                    {
                        str_BaseMatchString = str_BaseMatchString + " + ";
                        str_MatchString = str_MatchString + " + ";
                    }
                    else
                    {
                        str_MatchString = " = ";
                    }
                    str_BaseMatchString = str_BaseMatchString + " " + dgv_Selections[3, v].Value.ToString().Replace("Mid", "SUBSTRING") + " (REPLACE(REPLACE(REPLACE(REPLACE(FR." + dgv_Selections[1, v].Value.ToString() + ", ' ', ''), ',', ''), '.', ''),'-', ''), " + dgv_Selections[4, v].Value.ToString();
                    str_MatchString = str_MatchString + " " + dgv_Selections[3, v].Value.ToString().Replace("Mid", "SUBSTRING") + " (REPLACE(REPLACE(REPLACE(REPLACE(AR." + dgv_Selections[0, v].Value.ToString() + ", ' ', ''), ',', ''), '.', ''),'-', ''), " + dgv_Selections[4, v].Value.ToString();
                    if (dgv_Selections[5, v].Value.ToString() != "")
                    {
                        str_BaseMatchString = str_BaseMatchString + ", " + dgv_Selections[5, v].Value.ToString();
                        str_MatchString = str_MatchString + ", " + dgv_Selections[5, v].Value.ToString();
                    }
                    str_BaseMatchString = str_BaseMatchString + ")";
                    str_MatchString = str_MatchString + ")";
                }
                // Mapped rows that are not ticked compare the raw columns, FR.import = AR.base,
                // each term followed by AND.
                if (dgv_Selections[1, v].Value.ToString() != "" && dgv_Selections[2, v].Value.ToString() != "1")
                {
                    strIDMatch = strIDMatch + " FR." + dgv_Selections[1, v].Value.ToString() + " = AR." + dgv_Selections[0, v].Value.ToString() + " AND ";
                }
            }
            if (strIDMatch != "")
            {
                // Drops the last five characters, the trailing " AND ".
                strIDMatch = strIDMatch.Substring(0, strIDMatch.Length - 5);
            }
            if (strIDMatch != "")
            {
                str_MatchWhere = strIDMatch;
            }
            // Assembly order: equality terms first, then the concatenated comparison joined by
            // AND, or the comparison alone. Criteria are appended only when one of those is
            // present.
            if (str_MatchWhere != "" && str_BaseMatchString != "" && str_MatchString != "")
            {
                str_MatchWhere = str_MatchWhere + " AND " + str_BaseMatchString + " " + str_MatchString;
            }
            if (str_MatchWhere == "" && str_BaseMatchString != "" && str_MatchString != "")
            {
                str_MatchWhere = str_MatchWhere + str_BaseMatchString + " " + str_MatchString;
            }
            if (str_MatchWhere != "" && str_QueryWhere != "")
            {
                str_MatchWhere = str_MatchWhere + " AND " + str_QueryWhere + " ";
            }
            // The key list comes from an inner join with the imported-records table in the
            // application database or, for the base table, the table named by Str_AllRecPath.
            // DISTINCT keeps one key row even when a record matches several AR rows.
            if (this.rad_Import.Checked)
            {
                str_Compare = "SELECT DISTINCT FR." + str_IFK + " INTO #Matched_Records_URN from #ExternalRecords as FR INNER JOIN " + BusinessLayer.str_Database + ".dbo.Import_Allrecords AS AR ON " + str_MatchWhere;
                // Unmatched rows are the external rows whose key has no entry in
                // #Matched_Records_URN, found with LEFT OUTER JOIN ... IS NULL.
                str_Where = "SELECT DISTINCT ER.* INTO #Unmatched_Records from #ExternalRecords as ER LEFT OUTER JOIN #Matched_Records_URN as MR ON ER." + str_IFK + " = MR." + str_IFK + " WHERE (MR." + str_IFK + " IS NULL)";
            }
            else if (this.rad_Base.Checked)
            {
                str_Compare = "SELECT DISTINCT FR." + str_IFK + " INTO #Matched_Records_URN from #ExternalRecords as FR INNER JOIN " + BusinessLayer.Str_AllRecPath + " as AR ON" + str_MatchWhere;
                str_Where = "SELECT DISTINCT ER.* INTO #Unmatched_Records from #ExternalRecords as ER LEFT OUTER JOIN #Matched_Records_URN as MR ON ER." + str_IFK + " = MR." + str_IFK + " WHERE (MR." + str_IFK + " IS NULL)";
            }
            // #Unmatched_Records reads #Matched_Records_URN, so the key list must be built first;
            // both statements are logged after they run.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, str_Compare);
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, str_Where);
            ss += 1;
            strSQLQ = str_Compare.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            ss += 1;
            strSQLQ = str_Where.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            // Matched rows are the full external rows whose key is in the key list, so the two
            // result tables split #ExternalRecords by key.
            str_Compare = "SELECT DISTINCT ER.* INTO #Matched_Records from #ExternalRecords as ER INNER JOIN #Matched_Records_URN AS MR ON ER." + str_IFK + " = MR." + str_IFK ;
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, str_Compare);
            ss += 1;
            strSQLQ = str_Compare.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            
            this.dgv_Match.DataSource = null;
            this.dgv_NonMatch.DataSource = null;
            this.dgv_Match.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "Select * from #Matched_Records").Tables[0];
            this.dgv_NonMatch.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "Select * from #Unmatched_Records").Tables[0];
            this.lbl_NonMatch.Text = "Unmatched Records from Import Table: " + SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Unmatched_Records").ToString() + " Rows";
            
            this.lbl_Match.Text = "Matched Records from Import Table: " + SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Matched_Records").ToString() + " Rows";
            // Stores the last step number so the next handler continues the sequence.
            BusinessLayer.ss_I = ss;
            this.Text = "Matched & Non-Matched records";
            this.tabControl1.SelectedTab = tabPage5;
        }

        private void btn_Prvs4_Click(object sender, EventArgs e)
        {
            this.Text = "Identity column selection";
            // Back from the mapping tab to the identity comparison tab.
            this.tabControl1.SelectedTab = tabPage3; ;

        }

        private void btn_Prvs3_Click(object sender, EventArgs e)
        {
            this.Text = "Base Table";
            this.tabControl1.SelectedTab = tabPage2;
        }

        private void btn_Previous2_Click(object sender, EventArgs e)
        {
            this.Text = "Importing Table";
            this.tabControl1.SelectedTab = tabPage1;
        }

        private void btn_Next2_Click(object sender, EventArgs e)
        {
            if (!rad_Base.Checked && !rad_Import.Checked)
            {
                MessageBox.Show("You must choose a comparison table", "No Comparison Table Selected");
                return;
            }
            // Both choices fill txt_BaseCol from the same AllRecords identity setting; only the
            // instruction text and the group caption differ.
            if (this.rad_Base.Checked)
            {
                this.txt_BaseCol.Text = BusinessLayer.Str_AllRecords_IDColumn;
                this.textBox2.Text = "Tick to compare Identity Columns of External Records against the Base table OR click next for other comparison options";
                this.grp_SourceID.Text = "Identity Column from Base table";
            }
            else if (this.rad_Import.Checked)
            {
                this.txt_BaseCol.Text = BusinessLayer.Str_AllRecords_IDColumn;
                this.textBox2.Text = "Tick to compare Identity Columns of External Records against the Imported Records table OR click next for other comparison options";
                this.grp_SourceID.Text = "Identity Column from Imported Records table";
            }

           
            // Connect_Server returns true on failure, so the wizard advances only when server,
            // database and table all exist. Moving on clears the identity comparison option and
            // hides its groups.
            bool Check_HasError = Connect_Server();
            if (Check_HasError)
            {
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
                this.Text = "Identity column selection";
                this.chk_Compare.Checked = false;
                this.grp_ImportID.Visible = false;
                grp_SourceID.Visible = false;

                this.tabControl1.SelectedTab = tabPage3; ;
            }
        }
        /// <summary>
        /// Returns true when a check fails, the reverse of the BsLayer checks, which give false for
        /// a missing server, database or table. The checks run in that order and stop at the first
        /// failure; only the table failure shows a message here.
        /// </summary>
        private bool Connect_Server()
        {
            bool Check_HasError = BsLayer.Check_Server(txt_Server.Text.Trim());
            if (Check_HasError == false)
            {
                return (true);
            }

            Check_HasError = BsLayer.Check_Database(txt_Server.Text.Trim(), txt_Database.Text.Trim());
            if (Check_HasError == false)
            {
                return true;
            }
            Check_HasError = BsLayer.CheckTable(txt_Server.Text.Trim(), txt_Database.Text.Trim(), txt_Table.Text.Trim());
            if (Check_HasError == false)
            {
                MessageBox.Show(txt_Table.Text + " is not available ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Identity comparison: external rows are joined to the comparison table on one column, the
        /// import column chosen in cmb_ImpCol against txt_BaseCol, rather than on the mapped
        /// expressions of btn_Next4_Click.
        /// </summary>
        private void ImportFKMatch()
        {
            string strFKMatch = "";
            string strFKMatchRec = "";
            string str_SearchCriteria = "";
            // Included wins when both boxes are ticked; with neither ticked, no INCEXC filter is
            // added.
            if (chk_Included.Checked)
            {
                str_SearchCriteria = "INC";
            }
            else if (chk_Excluded.Checked)
            {
                str_SearchCriteria = "EXC";
            }
            if (rad_Import.Checked)
            {
                strFKMatch = "SELECT DISTINCT FR.* INTO #Matched_Records from #ExternalRecords as FR INNER JOIN " + BusinessLayer.str_Database + ".dbo.Import_Allrecords AS AR on FR." + cmb_ImpCol.Text.Trim() + " = AR." + this.txt_BaseCol.Text.Trim();
                strFKMatchRec = "SELECT DISTINCT FR.* INTO #Unmatched_Records from #ExternalRecords as FR LEFT OUTER JOIN " + BusinessLayer.str_Database + ".dbo.Import_Allrecords AS AR on FR." + cmb_ImpCol.Text.Trim() + " = AR." + this.txt_BaseCol.Text.Trim() + " WHERE (AR." + this.txt_BaseCol.Text.Trim() + " IS NULL)";
                // The filter applies only with the imported-records table. INCEXC is unqualified,
                // and #ExternalRecords loses that column at creation, so it names the AR column.
                // For unmatched rows the condition goes into the ON clause, e.g. on FR.X = AR.Y
                // AND (INCEXC = 'INC') WHERE (AR.Y IS NULL), so rows whose only AR matches carry
                // the other flag count as unmatched.
                if (str_SearchCriteria != "")
                {
                    strFKMatch = strFKMatch + " WHERE (INCEXC = '" + str_SearchCriteria + "')";
                    strFKMatchRec = strFKMatchRec.Replace(" WHERE ", " AND (INCEXC = '" + str_SearchCriteria + "') WHERE ");
                }
            }
            else if (this.rad_Base.Checked)
            {
                strFKMatch = "SELECT DISTINCT FR.* INTO #Matched_Records from #ExternalRecords as FR INNER JOIN " + BusinessLayer.Str_AllRecPath + " as AR on FR." + cmb_ImpCol.Text.Trim() + " = AR." + this.txt_BaseCol.Text.Trim();
                strFKMatchRec = "SELECT DISTINCT FR.* INTO #Unmatched_Records from #ExternalRecords as FR LEFT OUTER JOIN " + BusinessLayer.Str_AllRecPath + " as AR on FR." + cmb_ImpCol.Text.Trim() + " = AR." + this.txt_BaseCol.Text.Trim() + " WHERE (AR." + this.txt_BaseCol.Text.Trim() + " IS NULL)";
            }

            // Both tables are built before logging; the step numbers continue from
            // BusinessLayer.ss_I, after the two drop steps logged by btn_Next3_Click.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strFKMatch);
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strFKMatchRec);

            ss = BusinessLayer.ss_I;
            ss += 1;
            strSQLQ = strFKMatch.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            ss += 1;
            strSQLQ = strFKMatchRec.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', " + ss + ", '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);
            BusinessLayer.ss_I = ss;
            this.dgv_Match.DataSource = null;
            this.dgv_NonMatch.DataSource = null;
            // Results are sorted by the chosen import column.
            this.dgv_Match.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "Select * from #Matched_Records order by " + cmb_ImpCol.Text.Trim()).Tables[0];
            this.dgv_NonMatch.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "Select * from #Unmatched_Records order by " + cmb_ImpCol.Text.Trim()).Tables[0];
            this.lbl_NonMatch.Text = "Unmatched Records from Import Table: " + SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Unmatched_Records").ToString() + " Rows";
            this.lbl_Match.Text = "Matched Records from Import Table: " + SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Matched_Records").ToString() + " Rows";
        }


        private void ImportExternalRecords()
        {
            ImpF = false;
            string strSQL = "";
            string strSourcePath = "";
            // Drops any earlier #ExternalRecords first, so a repeated Next on the first tab starts
            // with no table.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#ExternalRecords',N'U') IS NOT NULL drop table #ExternalRecords");
            // Rebuilds the folder of the chosen file from every path segment except the last, each
            // followed by the separator, e.g. dir/sub/a.csv gives dir/sub/. The Jet text driver
            // takes the folder as its data source and the file name as the table.
            for (int str_Cnt = 0; str_Cnt < this.txt_FilePath.Text.Split(Path.DirectorySeparatorChar).Length - 1; str_Cnt++)
            {
                strSourcePath = strSourcePath + this.txt_FilePath.Text.Split(Path.DirectorySeparatorChar).GetValue(str_Cnt) + Path.DirectorySeparatorChar;
            }
            string strExcelQuery = "";
            // HDR=Yes makes the file's first line the column names, and FMT=Delimited reads the
            // file as delimited text.
            strExcelQuery = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSourcePath + ";Extended Properties='text;HDR=Yes;FMT=Delimited'";
            OleDbConnection MyExcelConn = null;
            bool blnMono = Type.GetType("Mono.Runtime") != null;

            try
            {
                // On Mono no OleDb connection is made; the file is parsed further down instead.
                if (!blnMono) MyExcelConn = new OleDbConnection(strExcelQuery);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: Failed to connect to the Import data source. \n{0}", ex.Message);
                ImpF = true;
                return;
            }
            try
            {
                // FileInfo supplies only Name, the part of txt_FileName after its last separator,
                // which is joined to the folder again for the Mono parser.
                FileInfo f = new FileInfo(txt_FileName.Text);
                DataTable dtExcel = new DataTable("ImpTable");
                if (blnMono)
                {
                    // Mono has no Jet text driver: the file is read with TextFieldParser
                    using (TextFieldParser csv = new TextFieldParser(strSourcePath + f.Name))
                    {
                        csv.SetDelimiters(",");
                        // The first record gives the column names and each later record becomes a
                        // row, every field held as text.
                        foreach (string h in csv.ReadFields()) dtExcel.Columns.Add(h);
                        while (!csv.EndOfData) dtExcel.Rows.Add(csv.ReadFields());
                    }
                }
                else
                {
                OleDbCommand MyCommand = new OleDbCommand(string.Format("SELECT * FROM [{0}]", f.Name), MyExcelConn);
                MyExcelConn.Open();
                OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter(MyCommand);
                MyDataAdapter.Fill(dtExcel);
                MyExcelConn.Close();
                }
                // #ExternalRecords copies the column definitions of dbo.Import_AllRecords in the
                // application database and then drops Import_Id, INCEXC and SavedAsRef, so that
                // table must have those three columns or the ALTER fails.
                string strTableQuery = "dbo.Import_AllRecords";
                strSQL = "";
                strSQL = "CREATE Table #ExternalRecords (";
                strSQL = strSQL + bl_GetTableColumns(BusinessLayer.str_Server, BusinessLayer.str_Database, strTableQuery);
                strSQL = strSQL + ") " +
                    "ALTER table #ExternalRecords DROP COLUMN [Import_Id], [INCEXC], [SavedAsRef]";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQL);

                // Confirms that the temp table exists on this connection after the batch; 0 means
                // creation did not take effect, and the import stops.
                strSQL = "DECLARE @b bit IF OBJECT_ID (N'tempdb.dbo.#ExternalRecords',N'U') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b";
                Int16 WorkTable = Convert.ToInt16(SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSQL));
                if (WorkTable == 0)
                {
                    MessageBox.Show("ElleDex was unable to create an imported data table. Please ensure that the column headings in the csv file provide a column name as well as the column data type (see 'How to Created a csv file for Import' in the Knowledge Base)", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ImpF = true;
                    return;
                }
                // Each file row is inserted with positional VALUES, so the file's columns must
                // match the remaining table columns in order and number.
                DataRow[] rows = dtExcel.Select();
                if (rows.Length > 0)
                {
                    bool blnFKCheck = false;
                    string str_ImpValue = "";
                    string str_ImpInsert = "";
                    foreach (DataRow r in rows)
                    {
                        List<SqlParameter> impParams = new List<SqlParameter>();
                        foreach (DataColumn c in r.Table.Columns)
                        {
                            // Values are passed as @p0, @p1 and so on in column order, and an
                            // empty cell becomes NULL. With three columns the statement becomes
                            // INSERT INTO #ExternalRecords VALUES(@p0,@p1,@p2) once the trailing
                            // comma is cut.
                            string str_ParamName = "@p" + impParams.Count;
                            string str_CellValue = Convert.ToString(r[c]);
                            impParams.Add(new SqlParameter(str_ParamName, str_CellValue == "" ? (object)DBNull.Value : str_CellValue));
                            str_ImpInsert = str_ParamName + ",";
                            str_ImpValue += str_ImpInsert.Trim();
                            // The key check compares header names with str_IFK, case-sensitively.
                            // Every row has the same columns, so the first row decides, and the
                            // flag is never reset.
                            if (c.ColumnName == str_IFK)
                            {
                                blnFKCheck = true;
                            }
                        }
                        if (blnFKCheck == false)
                        {
                            MessageBox.Show("Foreign Key does not match. Please ensure that the format of the csv file you are trying to import complies with the import mappings your administrator has provided in the ElleDex Configuration module", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ImpF = true;
                            return;
                        }
                        str_ImpValue = str_ImpValue.Substring(0, str_ImpValue.Length - 1);
                        strSQL = "INSERT INTO #ExternalRecords VALUES(" + str_ImpValue + ")";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQL, impParams.ToArray());
                        str_ImpValue = "";
                        
                    }
                    // The file's column names become the choices for the identity comparison
                    // column.
                    cmb_ImpCol.Items.Clear();
                    foreach (DataColumn c in dtExcel.Columns) cmb_ImpCol.Items.Add(c.ColumnName);
                }
                else
                {
                    MessageBox.Show("Import failed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ImpF = true;
                    return;
                }
            }
            catch (Exception e)
            {
                // Any error while reading, creating or inserting stops the import with ImpF set;
                // rows inserted before the error stay in #ExternalRecords.
                ImpF = true;
                MessageBox.Show("Failed to retrieve the required data from the DataBase.\n" + e.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            

            // On success the file path is logged as step 0 of the batch, with its quotes turned
            // into the text CHAR(39).
            strSQLQ = this.txt_FilePath.Text;
            strSQLQ = strSQLQ.Replace("'", "CHAR(39)");
            strSQLQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'IMP', 'IMP', 0, '', '" + strSQLQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSQLQ);

        }
        /// <summary>
        /// Returns the column definition list from dl_GetTableColumns unchanged.
        /// </summary>
        public string bl_GetTableColumns(string str_ServerName, string str_Database, string str_Table)
        {

            string str_Cols = "";
            str_Cols = dl_GetTableColumns(str_ServerName, str_Database, str_Table);
         
            return str_Cols;
        }

        private void btn_Prv5_Click(object sender, EventArgs e)
        {
            // Goes back to the tab that produced the results: identity comparison when it is
            // ticked, otherwise the mapping tab.
            if (chk_Compare.Checked)
            {
                this.Text = "Identity column selection";
                this.tabControl1.SelectedTab = tabPage3;
            }
            else
            {
                this.Text = "Mapping Import & Base table columns";
                this.tabControl1.SelectedTab = tabPage4;
            }
        }



        /// <summary>
        /// Returns a column definition list for CREATE TABLE, read from the catalog of the given
        /// server and database, e.g. [Name] varchar (50), [Amt] decimal (10, 2), [Id] int.
        /// </summary>
        public string dl_GetTableColumns(string str_Server, string str_Database, string str_Table)
        {
            string str_Col_Name = "";
            string str_Col_Type = "";
            string str_Col_Len = "";
            string str_FillResult = "";
            string str_Connection = "";
            Int16 int_length = 0;
            int int_objId;

   
            // Opens its own connection, built from the server and database arguments and the
            // stored user and password, separate from DatabaseLayer.con.
            str_Connection = "Data Source=" + str_Server + ";Initial Catalog=" + str_Database + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection con = new SqlConnection(str_Connection);
            // str_Table must be owner-qualified, such as dbo.Import_AllRecords, because the lookup
            // compares owner name + '.' + name. With no match ExecuteScalar returns null,
            // Convert.ToInt32 makes that 0, and the result is an empty list.
            int_objId = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = @Table)", new SqlParameter("@Table", str_Table)));


            // The CASE turns each column's xtype into a type name, and prec and scale supply the
            // sizes used below; a column whose xtype is not listed gets a NULL type name.
            string strQ = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            strQ += " WHEN 40 THEN 'date' WHEN 41 THEN 'time' WHEN 42 THEN 'datetime2' WHEN 43 THEN 'datetimeoffset' ";
            strQ += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            strQ += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            strQ += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            strQ += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, [prec], [scale] ";
            strQ += " FROM syscolumns WHERE (id =" + int_objId + ")";

            SqlDataReader rdr = SqlHelper.ExecuteReader(con, CommandType.Text, strQ);
            while (rdr.Read())
            {
                str_Col_Name = "[" + rdr.GetString(0).Trim() + "]";
                str_Col_Type = rdr.GetString(1).Trim();

                // Only these eight types take a size. A prec of -1 becomes (MAX); decimal and
                // numeric add the scale, so prec 10 and scale 2 give (10, 2); the others get just
                // (prec). Every entry ends in a comma and a space.
                if ((str_Col_Type.ToUpper() == "BINARY") || (str_Col_Type.ToUpper() == "CHAR") || (str_Col_Type.ToUpper() == "DECIMAL") || (str_Col_Type.ToUpper() == "NCHAR") 
                    || (str_Col_Type.ToUpper() == "NUMERIC") || (str_Col_Type.ToUpper() == "NVARCHAR") || (str_Col_Type.ToUpper() == "VARBINARY") || (str_Col_Type.ToUpper() == "VARCHAR"))
                {
                    (int_length) = rdr.GetInt16(2);
                    if ((int_length) == -1)
                    {
                        str_Col_Len = "(MAX), ";
                    }
                    else
                    {
                         str_Col_Len = " (" + (int_length) + ((str_Col_Type.ToUpper() == "DECIMAL") || (str_Col_Type.ToUpper() == "NUMERIC") ? ", " + rdr.GetInt32(3) : "") + "), ";
                    }
                    
                }
                else
                {
                    str_Col_Len = ", ";
                }
                str_FillResult = str_FillResult + str_Col_Name + " " + str_Col_Type + str_Col_Len;

            }
            rdr.Close();
            if (str_FillResult.Trim() != "")
            {
                // Cuts from the last comma on, removing the trailing separator.
                str_FillResult = str_FillResult.Substring(0, str_FillResult.LastIndexOf(','));
            }

            return str_FillResult;
        }
        private System.Windows.Forms.DataGridView.HitTestInfo hitTestGridView;
        /// <summary>
        /// Keeps the mapping grid consistent on each cell click; header clicks, which have row
        /// index -1, are ignored.
        /// </summary>
        private void dgv_Selections_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            hitTestGridView = this.dgv_Selections.HitTest(e.X, e.Y);
            int s = dgv_Selections.CurrentCell.RowIndex;
            int v = dgv_Selections.CurrentCell.ColumnIndex;
            DataGridViewComboBoxCell comboColumn = (DataGridViewComboBoxCell)dgv_Selections.Rows[e.RowIndex].Cells["Column2"];
            // A match box stays ticked only on a row that has an import column; on a row with
            // empty cell 1 the tick is set back to 0.
            if (v == 2)
            {
                if (dgv_Selections[1, s].Value.ToString() == "")
                {
                    dgv_Selections[2, s].Value = 0;
                }
            }
            // The import column combo gets the #ExternalRecords column names as its list on its
            // first click; a cell that already has a list keeps it.
            if (v == 1)
            {
                if (comboColumn.DataSource == null)
                {
                    try
                    {
                        comboColumn.DataSource = str_Cols_I;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

            }
        }

        private void chk_Compare_Click(object sender, EventArgs e)
        {
            // The identity column groups are visible only while identity comparison is ticked.
            if (chk_Compare.Checked == true)
            {
                grp_ImportID.Visible = true;
                grp_SourceID.Visible = true;
            }
            else
            {
                grp_ImportID.Visible = false;
                grp_SourceID.Visible = false;
            }
        }

        private void btn_Cancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Cancel3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Cancel4_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Cancel5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Finish_Click(object sender, EventArgs e)
        {
            // Finishing marks the import complete and stamps every unlabelled step of this batch
            // with a new import code.
            bl_Completed = true;
            string strCode = "";
            int impInt;
            // The number in each Import_Id is read from position 4 for LEN-5 characters, dropping
            // three leading and two trailing characters. The highest number plus one is used, or 1
            // for an empty table, so a highest value of 41 gives the code Imp42.
            strCode = "SELECT COALESCE(MAX(CONVERT(int, SUBSTRING(Import_Id, 4,((LEN(Import_Id)) -2)-3)))+1, 1) as impID from " + BusinessLayer.str_Database + ".dbo.Import_Allrecords ";
            impInt = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strCode));
            BusinessLayer.str_Code = "Imp" + impInt;

            // Only rows of the current batch in section IMP with an empty Code get the new code;
            // these are the rows this wizard logged with an empty fifth value.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "UPDATE [#UnsavedQueries] SET Code = '" + BusinessLayer.str_Code + "' WHERE ((SECTION = 'IMP') AND (Code = '') AND (Batch = " + BusinessLayer.b + "))");
            this.Close();

        }

        private void rad_Base_Click(object sender, EventArgs e)
        {
            // Comparison against the base table: server, database and table come from the
            // AllRecords settings. The INC/EXC boxes are hidden because ImportFKMatch applies them
            // only to the imported-records table.
            this.txt_Server.Text = BusinessLayer.str_AllRecords_Srvr;
            this.txt_Database.Text = BusinessLayer.str_AllRecords_Dbase;
            this.txt_Table.Text = BusinessLayer.str_AllRecords_Table;
            this.chk_Excluded.Visible = false;
            this.chk_Included.Visible = false;
        }

        private void rad_Import_Click(object sender, EventArgs e)
        {
            // Comparison against the imported-records table in the application database, with the
            // INC/EXC filters offered.
            this.txt_Server.Text = BusinessLayer.str_Server;
            this.txt_Database.Text = BusinessLayer.str_Database;
            this.txt_Table.Text = "Import_AllRecords";
            this.chk_Excluded.Visible = true;
            this.chk_Included.Visible = true;
        }

        private void btn_ClearFields_Click(object sender, EventArgs e)
        {
            // Resets the mapping of the current row. The match cell is set to false, whose text
            // False is not 1, so btn_Next4_Click treats the row as unticked.
            int rowId = Convert.ToInt16(dgv_Selections.CurrentCell.RowIndex);
            dgv_Selections[1, rowId].Value = "";
            dgv_Selections[2, rowId].Value = false;
            dgv_Selections[3, rowId].Value = "";
            dgv_Selections[4, rowId].Value = "";
            dgv_Selections[5, rowId].Value = "";
            dgv_Selections[6, rowId].Value = "";
        }

        


    }
}
