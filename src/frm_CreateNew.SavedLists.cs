/*
 * Manages saved campaign lists: opening one into a grid, copying it under a new name, renaming it,
 * overwriting it with refreshed data and deleting it, plus some grid and criteria event handlers.
 * Each saved list is a "zAD_<title>" table paired with a SavedExtractions row of the same title
 * and SavedExtraction_Queries rows keyed by that row's TRID, and every operation keeps the three
 * in step. In the dropdown the title appears without its "zAD_" prefix and with '@' shown as '/',
 * and handlers turn it back by replacing '/' with '@' and adding the prefix. State is shared
 * through BusinessLayer flags, the form's bl_Fill flag, the Rename/Overwrite caption of
 * btn_Overwrite, and the session temp tables #UnsavedQueries and #Det_URN, which
 * ClearTempTables_FE leaves alone or drops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using ADOX;
using Microsoft.SqlServer.Management.Smo;
using ElleDex.Report;
using ADODB;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Deployment.Application;
using Microsoft.ApplicationBlocks.Data;
using System.Net.NetworkInformation;

namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        /// <summary>
        /// A change to a segment date or operator means the count shown no longer matches the
        /// criteria, so the count is blanked and both include and exclude are disabled; the two
        /// operator handlers below do the same.
        /// </summary>
        void cmb_SgvalDateTo_TextChanged(object sender, EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        void cmb_SgvalOpr1_TextChanged(object sender, EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }

        void cmb_SgvalOpr2_TextChanged(object sender, EventArgs e)
        {
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
        }



        private void btn_Quit_NewTab1_Click(object sender, EventArgs e)
        {
            // The flag is set before Application.Exit, so it is already true while the forms
            // close.
            b_Exit = true;
            Application.Exit();
            // Mono's Exit closes every form but ends only the innermost message loop, so a Create New
            // shown as a dialog would leave the program running.
            if (Type.GetType("Mono.Runtime") != null && Application.OpenForms.Count == 0) Environment.Exit(0);
        }

        private void btn_Refresh_NewTab1_Click(object sender, EventArgs e)
        {
            // Clearing g_Surf first means that leaving column 14 of dg_Include no longer resets
            // the cumulative count until g_Surf is set again.
            BusinessLayer.g_Surf = false;
            RefreshData();

            // After a refresh the user can move on with Next, and no cumulative count is offered.
            btn_CumCount.Enabled = false;
            btn_Next.Enabled = true;

        }

        private void dg_Include_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving column 1 always invalidates the cumulative count; column 14 counts only
            // while g_Surf is set, and because g_Surf is cleared below, that happens once per time
            // it is set (btn_Back_OpenExist sets it).
            if (dg_Include.CurrentCell.ColumnIndex == 1 || (BusinessLayer.g_Surf && dg_Include.CurrentCell.ColumnIndex == 14))
            {
                Clear_CumCount();

                // Next stays disabled until the cumulative count is run again.
                btn_Next.Enabled = false;
                btn_CumCount.Enabled = true;


                //'g_Surf means don't visit this section again
                BusinessLayer.g_Surf = false;
                this.Cursor = Cursors.Arrow;
            }
        }
        private void btn_SaveAs_Click(object sender, EventArgs e)
        {
            string str_Sql = "";
            string str_Tab_Name = "";
            int int_Row_Count, int_ColCnt;
            string str_Status = "";

            // Index 0 is taken to be the placeholder row that the list query unions in ahead of
            // the titles.
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }
            if (txt_Save_Exist.Text.Trim() == "")
            {
                MessageBox.Show("Please enter another name under which to save this Campaign List. The original will not be overwritten.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Maps the displayed title back to the stored form: "Public_Q1/Q2" becomes table
            // "zAD_Public_Q1@Q2".
            str_Tab_Name = dd_SavedResults.Text.Replace('/', '@').Trim();
            string new_Tab_name = txt_Save_Exist.Text.Trim();

            // The owner prefix decides who may later rename or delete the list: "Public_" for
            // public lists, or the user name with spaces removed (user "ab cd" gives "abcd_").
            if (radioButton3.Checked)
            {
                new_Tab_name = "Public_" + new_Tab_name;
                str_Status = "Public";
            }
            else
            {
                new_Tab_name = BusinessLayer.str_CurrentUser.Replace(" ", "") + "_" + new_Tab_name;
                str_Status = "Private";
            }
            // Only the catalog title is checked for a clash; the check compares against "zAD_"
            // plus the prefixed new name.
            SqlDataReader dr_Saved = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "SELECT * from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title", new SqlParameter("@Title", "zAD_" + new_Tab_name));
            if (dr_Saved.HasRows)
            {
                MessageBox.Show("Results already saved with this name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txt_Save_Exist.Focus();
                // The reader is closed on both paths because further commands are run on the same
                // connection.
                dr_Saved.Close();
                return;
            }
            dr_Saved.Close();

            // SELECT INTO creates the new table and copies every row of the source table in one
            // statement.
            str_Sql = "SELECT * into " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + new_Tab_name) + " FROM " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + str_Tab_Name);
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql);

            str_Sql = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
            // Despite its name, int_Row_Count holds the source list's TRID; an unknown title makes
            // ExecuteScalar return null, which Convert.ToInt32 turns into 0.
            int_Row_Count = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Sql, new SqlParameter("@Title", "zAD_" + str_Tab_Name)));

            // The new catalog row copies the criteria columns (Incl, Excl, Lst_Cols,
            // SELECTED_URNS) from the source row but takes a new title, the current time, the
            // current user and the chosen status.
            str_Sql = "Insert into " + BusinessLayer.str_Database + ".dbo.SavedExtractions (TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS, CurrentUser, [Status]) ";
            str_Sql = str_Sql + "SELECT @Title, { fn NOW() } , Incl, Excl, Lst_Cols, SELECTED_URNS, @CurrentUser, @Status ";
            str_Sql = str_Sql + "FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TRID = " + int_Row_Count + "";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql,
                new SqlParameter("@Title", "zAD_" + new_Tab_name),
                new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser),
                new SqlParameter("@Status", str_Status));

            str_Sql = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
            // The new row's TRID is looked up by title; it is needed to attach the copied query
            // rows to the new list.
            int_ColCnt = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Sql, new SqlParameter("@Title", "zAD_" + new_Tab_name)));

            // Each stored query row of the source TRID is duplicated under the new TRID, with the
            // other columns unchanged.
            str_Sql = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries SELECT " + int_ColCnt + " As TRID, A.Batch, ";
            str_Sql = str_Sql + "A.SECTION, A.Series, A.LineNumber, A.Code, A.SQL_Script FROM " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries A WHERE (TRID = " + int_Row_Count + ")";

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql);

            DataSet ds_Tab_list;
            // Rebuilds the dropdown: SUBSTRING from position 5 drops the 4-character "zAD_" prefix
            // and '@' is shown as '/', so "zAD_Public_Q1@Q2" is listed as "Public_Q1/Q2".
            ds_Tab_list = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select ' ===SELECT SAVED CAMPAIGN LIST=== ' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
            dd_SavedResults.DataSource = ds_Tab_list.Tables[0];
            dd_SavedResults.DisplayMember = "Title";
            dd_SavedResults.Refresh();
            // Shows the new copy as the current text in the rebuilt list.
            dd_SavedResults.Text = new_Tab_name;

            // Drops this session's working temp tables so nothing from the list that was open
            // carries over to the copy.
            ClearTempTables_FE();
            MessageBox.Show("A new Campaign List has been saved as " + new_Tab_name + " using the same data and selection criteria as " + str_Tab_Name + ". " +
                        "The original Campaign List has been left intact.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            pgb_Status.Visible = false;
            txt_RefreshedDataWarning.Visible = false;
            BusinessLayer.Bool_UpdateOpenExist = false;
            txt_Save_Exist.Text = "";
            txt_Save_Exist.Visible = false;
            grp_SaveOptions_Exist.Visible = false;
            btn_Delete.Visible = false;
            btn_Overwrite.Visible = false;
            btn_SaveAs.Visible = false;
            btn_RefreshData.Visible = false;
            btn_Overwrite.Visible = false;

            btn_Back.Enabled = true;
            btn_Next.Enabled = true;

            // Later steps take the copy, not the original, as the current list.
            BusinessLayer.str_Tab_Name = new_Tab_name;




        }
        /// <summary>
        /// Drops every temp table of this session in tempdb except this user's "#Test_&lt;user&gt;"
        /// tables and "#UnsavedQueries". It runs whenever a list is opened, copied or started fresh.
        /// </summary>
        public void ClearTempTables_FE()
        {
            string sSQL = "";
            string Str_Temp_Table_Name = "";
            string Str_Final_Temp_Table_Name = "";
            string Str_Temp_Tabl = "";
            string Str_Table_Prefix = "";
            int intColCnt = 0;

            DataSet ds;

            ds = new DataSet();
            // The user name is used as it stands, spaces included, so only tables starting exactly
            // with "#Test_<user>" match (the comparison is case-sensitive).
            Str_Temp_Table_Name = "#Test_" + BusinessLayer.str_CurrentUser;
            // intColCnt is the length of the protected prefix; for user "ab" it is 8 ("#Test_ab").
            intColCnt = Str_Temp_Table_Name.Length;

            sSQL = "SELECT TABLE_NAME FROM tempdb.INFORMATION_SCHEMA.TABLES";

            // tempdb reports temp tables under padded internal names, so the checks below use
            // prefixes and never whole names.
            ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, sSQL);
            DataView dv = new DataView(ds.Tables[0]);


            int B_Row_Count = 0;
            for (B_Row_Count = 0; B_Row_Count < dv.Count; B_Row_Count++)
            {
                bool delete = true;
                Str_Temp_Tabl = dv[B_Row_Count]["TABLE_NAME"].ToString();
                // Names no longer than the prefix get "" and so can never count as a protected
                // "#Test_" table.
                if (Str_Temp_Tabl.Length > intColCnt)
                {
                    Str_Final_Temp_Table_Name = Str_Temp_Tabl.Substring(0, intColCnt);
                }
                else
                {
                    Str_Final_Temp_Table_Name = "";
                }
                // For names over 15 characters the part before the first '_' is used, so a padded
                // "#UnsavedQueries___..._000000000012" yields "#UnsavedQueries", which is exactly
                // 15 characters.
                if (Str_Temp_Tabl.Length > 15)
                {
                    Str_Table_Prefix = Str_Temp_Tabl.Split('_')[0];
                }
                else
                {
                    Str_Table_Prefix = Str_Temp_Tabl;
                }

                // Takes the second character of the name; this needs at least two characters, and
                // Convert.ToChar needs the trimmed result to be exactly one character.
                char B_Str_User_Id = Convert.ToChar(Str_Temp_Tabl.Substring(1, 1).Trim());

                if (Str_Final_Temp_Table_Name == Str_Temp_Table_Name)
                {
                    delete = false;
                }
                if (Str_Table_Prefix == "#UnsavedQueries")
                {
                    delete = false;
                }
                // System objects such as table variables ("#1A2B3C4D") are left alone.
                if (char.IsDigit(B_Str_User_Id))
                {
                    delete = false;
                }
                if (delete)
                {
                    // Other sessions' temp tables are listed too but cannot be reached, so only
                    // the ones this session can name are dropped.
                    sSQL = "IF OBJECT_ID(@Name, N'U') IS NOT NULL DROP table " + QuoteTableName(Str_Temp_Tabl);
                    // The name is bracket-quoted both for the existence check and for the DROP, so
                    // names containing spaces or ']' are still read as a single identifier.
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@Name", "tempdb.." + QuoteTableName(Str_Temp_Tabl)));

                }

            }
        }

        private static string QuoteTableName(string str_Name)
        {
            // Wraps the name in brackets and doubles any ']', so "a]b" becomes "[a]]b]".
            return "[" + str_Name.Replace("]", "]]") + "]";
        }

        private void dd_SavedResults_MouseClick(object sender, MouseEventArgs e)
        {
            // The grid is loaded only when bl_Fill is set, so a click marks the next selection as
            // the user's own choice.
            bl_Fill = true;
        }

        private void dd_SavedResults_SelectedIndexChanged(object sender, EventArgs e)
        {


            String _Sql = "";

            // A newly opened list starts as not refreshed; btn_Back_OpenExist uses this flag to
            // decide whether the refresh buttons are shown.
            BusinessLayer.bool_Refreshed = false;

            // #UnsavedQueries is emptied and not dropped, since ClearTempTables_FE keeps it and it
            // is refilled at the end of this handler.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "TRUNCATE table [#UnsavedQueries]");

            ClearTempTables_FE();

            dg_Exclude.Rows.Clear();
            dg_Include.Rows.Clear();
            dg_ADetails.DataSource = null;
            // The empty-grid value depends on the runtime: null under Mono and an empty string
            // otherwise.
            dgv_ShowDetails.DataSource = Type.GetType("Mono.Runtime") != null ? null : "";
            dgv_SummaryInfo.DataSource = Type.GetType("Mono.Runtime") != null ? null : "";

            // Discards import rows that no saved list has claimed; the Overwrite branch of
            // btn_Overwrite_Click claims rows by setting SavedAsRef.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE (SavedAsRef IS NULL)");

            // Set before the bl_Fill check, so the current table name follows the selection even
            // when the grid is not loaded.
            BusinessLayer.str_Tab_Name = this.dd_SavedResults.Text.Replace('/', '@').Trim();
            // bl_Fill is false while btn_Overwrite_Click rebinds the list, so selection changes
            // raised during that rebinding skip loading the grid.
            if (bl_Fill)
            {
                try
                {
                    // Loads the whole saved table for display; choosing the placeholder names a
                    // table that does not exist, the query throws, and the catch below empties the
                    // grid.
                    _Sql = "SELECT * from " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + this.dd_SavedResults.Text.Replace('/', '@').Trim());
                    DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, _Sql);
                    dgv_OpenExist.DataSource = ds.Tables[0];

                    // COUNT(*) returns one row holding the row count of the saved table, shown as
                    // the record count.
                    txt_NoOfRecords.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) from " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + this.dd_SavedResults.Text.Replace('/', '@').Trim()))));

                    btn_Delete.Visible = true;

                    // The same button renames here; btn_RefreshData_Click switches its caption to
                    // "Overwrite", and btn_Overwrite_Click chooses its branch by that caption.
                    btn_Overwrite.Text = "Rename";
                    ToolTip controlToolTip = new ToolTip();
                    controlToolTip.SetToolTip(this.btn_Overwrite, "Rename");
                    btn_Overwrite.Visible = true;
                    txt_Save_Exist.Visible = true;
                    grp_SaveOptions_Exist.Visible = true;
                    btn_SaveAs.Visible = true;


                    txt_Save_Exist.Visible = true;
                    btn_RefreshData.Visible = true;
                    txt_NoOfRecords.Visible = true;
                    lbl_NoOfRecords.Visible = true;

                    grp_AdminSaveOption.Visible = true;

                    btn_Back.Enabled = true;
                    btn_Next.Enabled = true;

                    btn_Back_OpenExist.Enabled = true;
                    btn_Next_OpenExist.Enabled = true;

                    txt_RefreshedDataWarning.Visible = false;
                    pgb_Status.Visible = false;
                    BusinessLayer.Bool_UpdateOpenExist = true;

                    // Columns whose type name is "Currency" get a right-aligned thousands format,
                    // so 1234567.5 shows as "1,234,567.5".
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        if (ds.Tables[0].Columns[i].DataType.Name == "Currency")
                        {
                            DataGridViewCellStyle NumberFormat = new DataGridViewCellStyle();
                            NumberFormat.Format = "###,###,###,###,###.##";
                            NumberFormat.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgv_OpenExist.Columns[i].DefaultCellStyle = NumberFormat;
                        }
                    }

                }
                catch (Exception Ex)
                {
                    // Any failure while loading leaves the grid empty, and no message is shown.
                    dgv_OpenExist.DataSource = null;
                }
            }


            _Sql = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
            // This runs whether or not the grid was loaded; an unknown title gives TRID 0 through
            // Convert.ToInt32(null).
            int _Row_Count = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, _Sql, new SqlParameter("@Title", "zAD_" + BusinessLayer.str_Tab_Name)));

            // Copies the list's stored query rows into the session's #UnsavedQueries so they can
            // be worked on before being saved again.
            _Sql = "INSERT INTO [#UnsavedQueries] SELECT Batch, Section, Series, LineNumber, Code, SQL_Script FROM " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries WHERE TRID = " + _Row_Count;
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, _Sql);

            this.Cursor = Cursors.Arrow;
        }

        private void btn_Overwrite_Click(object sender, EventArgs e)
        {
            string str_Sql = "";
            string str_Tab_Name = "";
            string Incl = "", Excl = "";
            int int_Row_Count = 0;
            long lng_SELECTED_URNS;
            string str_Status = "";
            // Cleared so that selection changes raised while the dropdown is rebound below skip
            // loading the grid; it is set again at the end of the handler.
            bl_Fill = false;

            BusinessLayer.str_Tab_Name = dd_SavedResults.Text.Replace('/', '@').Trim();
            str_Tab_Name = BusinessLayer.str_Tab_Name;

            // Index ends up just past the first '_'. The check below takes the dropdown text
            // before that point, and it needs the text to contain a '_'.
            int Index = str_Tab_Name.IndexOf("_");
            Index++;

            // The inner if is the whole body of this if. For non-admins, the owner prefix must
            // equal the user name with spaces removed: "ab_List" passes for user "a b", and a
            // "Public_" list is refused.
            if (BusinessLayer.Str_UserType.Trim().ToUpper() != "ADMIN")

                if (dd_SavedResults.Text.Substring(0, Index - 1) != BusinessLayer.str_CurrentUser.Replace(" ", ""))
                {
                    MessageBox.Show("You have no authority to rename or overwrite this Campaign List. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

            // The two caption checks are separate ifs, but the caption holds one value at a time,
            // so at most one branch runs and the UI reset after them always runs.
            if (btn_Overwrite.Text == "Rename")
            {
                // With no new name the other actions are hidden and nothing is changed.
                if (txt_Save_Exist.Text == "")
                {
                    btn_SaveAs.Visible = false;
                    btn_RefreshData.Visible = false;
                    btn_Delete.Visible = false;
                    MessageBox.Show("Please provide a new name for this saved Campaign List", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                string new_name;
                string old_Name;


                DataSet ds;
                new_name = txt_Save_Exist.Text;

                // Rename takes its public/private choice from radioButton3, as Save As does, and
                // builds the new owner prefix the same way.
                if (radioButton3.Checked)
                {
                    new_name = "Public_" + new_name;
                    str_Status = "Public";
                }
                else
                {
                    new_name = BusinessLayer.str_CurrentUser.Replace(" ", "") + "_" + new_name;
                    str_Status = "Private";
                }

                old_Name = dd_SavedResults.Text.Substring(0, dd_SavedResults.Text.Length).Trim();
                Index = old_Name.IndexOf("_");
                // The catalog title and the table name are changed in one batch, which keeps them
                // identical.
                str_Sql = "UPDATE " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET TITLE = @NewTitle, ";

                str_Sql = str_Sql + "DATE_TIME = GetDate(), CurrentUser = @CurrentUser, STATUS = @Status ";
                str_Sql = str_Sql + "WHERE TITLE = @OldTitle ";



                // USE switches the batch to the list database so sp_rename finds the table
                // "zAD_<old>" and renames it to the same new title given to the catalog row.
                str_Sql = str_Sql + "USE [" + BusinessLayer.str_Database + "] EXEC sp_rename @OldTitle, @NewTitle";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql,
                    new SqlParameter("@NewTitle", "zAD_" + new_name),
                    new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser.Replace(" ", "")),
                    new SqlParameter("@OldTitle", "zAD_" + str_Tab_Name), new SqlParameter("@Status", str_Status));

                // Rebinding the dropdown may raise SelectedIndexChanged; because bl_Fill is false,
                // that handler does not reload the grid.
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select ' ===SELECT SAVED CAMPAIGN LIST=== ' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
                dd_SavedResults.DataSource = ds.Tables[0];
                dd_SavedResults.DisplayMember = "Title";
                dd_SavedResults.Text = new_name;

                MessageBox.Show("Saved Campaign List has been renamed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }




            // Reached after btn_RefreshData_Click, when the refreshed rows are held in #Det_URN.
            if (btn_Overwrite.Text == "Overwrite")
            {
                txt_Save_Exist.Text = "";
                txt_Save_Exist.Visible = false;
                // Overwrite reads its status from rad_Public, a different radio button from the
                // one the rename branch uses.
                str_Status = rad_Public.Checked ? "Public" : "Private";
                // The saved table is dropped and rebuilt from #Det_URN, so it takes the refreshed
                // rows and their columns.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + str_Tab_Name));
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Select * into " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + str_Tab_Name) + " FROM #Det_URN");

                str_Sql = "SELECT DISTINCT COUNT(*) from " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + str_Tab_Name);
                // The new row count is stored as SELECTED_URNS in the catalog row.
                lng_SELECTED_URNS = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Sql));

                str_Sql = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
                // The TRID is looked up by the unchanged title, so the same catalog row and query
                // rows stay attached.
                int_Row_Count = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Sql, new SqlParameter("@Title", "zAD_" + BusinessLayer.str_Tab_Name)));


                Incl = List_Cols(dg_Include);
                // Each apostrophe in the criteria text is replaced by the literal text "CHAR(39)"
                // before it is stored.
                Incl = Incl.Replace("'", "CHAR(39)");
                Excl = List_Cols(dg_Exclude);
                Excl = Excl.Replace("'", "CHAR(39)");


                // Updates the existing row in place, by TRID, with the new criteria, count, time,
                // user and status.
                str_Sql = "UPDATE " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET TITLE = @Title, ";
                str_Sql = str_Sql + "DATE_TIME = GetDate(), INCL = @Incl, EXCL = @Excl, SELECTED_URNS = " + lng_SELECTED_URNS + ", ";
                str_Sql = str_Sql + "CurrentUser = @CurrentUser, STATUS = @Status WHERE TRID = " + int_Row_Count;
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql,
                    new SqlParameter("@Title", "zAD_" + str_Tab_Name),
                    new SqlParameter("@Incl", Incl),
                    new SqlParameter("@Excl", Excl),
                    new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser.Replace(" ", "")),
                    new SqlParameter("@Status", str_Status));

                // Collects the distinct non-empty Codes used by this list's stored queries.
                str_Sql = "SELECT Code from " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries WHERE ((Code <> '') AND (TRID = " + int_Row_Count + ")) GROUP BY Code";
                DataSet ds;

                ds = new DataSet();
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);

                // DV is a field of the form, so this assignment replaces whatever view it held
                // before.
                DV = new DataView(ds.Tables[0]);
                int i = 0;

                string str_ImportID;
                for (i = 0; i < DV.Count; i++)
                {
                    str_ImportID = DV[i]["Code"].ToString();
                    // Each import whose Import_Id matches a Code is claimed for this list, so it
                    // survives the cleanup of unclaimed imports when a list is selected.
                    str_Sql = "UPDATE " + BusinessLayer.str_Database + ".dbo.Import_AllRecords SET SavedAsRef = " + int_Row_Count + " WHERE Import_Id = @ImportId";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Sql, new SqlParameter("@ImportId", str_ImportID));
                }

                MessageBox.Show("Old data overwritten successfully with refreshed data", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (BusinessLayer.Bool_UpdateOpenExist)
                {
                    pgb_Status.Visible = false;
                }
            }
            // Both branches, or neither, end with the same reset, which hides the save and edit
            // controls until another list is opened.
            ClearSelection();
            BusinessLayer.Bool_UpdateOpenExist = false;
            btn_Delete.Visible = false;
            btn_Overwrite.Visible = false;

            btn_RefreshData.Visible = false;
            btn_SaveAs.Visible = false;
            txt_Save_Exist.Text = "";
            txt_Save_Exist.Visible = false;
            grp_SaveOptions_Exist.Visible = false;
            pgb_Status.Visible = false;
            txt_RefreshedDataWarning.Visible = false;
            btn_Back_OpenExist.Enabled = true;
            btn_Next_OpenExist.Enabled = true;
            // Restores bl_Fill, so later selections load the grid again.
            bl_Fill = true;
            this.Cursor = Cursors.Arrow;
        }
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            // Rejects the placeholder row at index 0.
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }
            // Non-admins may delete only lists whose text before the first '_' matches their user
            // name; the check ignores case, and a text without '_' is compared whole.
            if (BusinessLayer.Str_UserType.Trim().ToUpper() != "ADMIN")
            {
                string str_User_Name = dd_SavedResults.Text;
                string[] arr_User = str_User_Name.Split('_');
                string str = arr_User.GetValue(0).ToString();

                if (!(str.ToUpper().Equals(BusinessLayer.str_CurrentUser.ToUpper().Trim())))
                {
                    MessageBox.Show("You do not have Permissions to  Delete Administrator Table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // All deletion runs inside one transaction in Delete_ValidateTable.
            Delete_ValidateTable();
        }


        /// <summary>
        /// Deletes the catalog row, its query rows and claimed imports, and drops the table in one
        /// transaction, so either all go or, on any error, all remain.
        /// </summary>
        private void Delete_ValidateTable()
        {
            // BeginTransaction requires DatabaseLayer.con to be open; every statement below must
            // pass sqlTrans to run inside the transaction.
            SqlTransaction sqlTrans = DatabaseLayer.con.BeginTransaction();
            try
            {

                // The query rows and the claimed imports are found through the catalog title, so
                // they are deleted before the catalog row they depend on.
                SqlHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, "delete from " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries where TRID IN (SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title) "
                    + "delete from " + BusinessLayer.str_Database + ".dbo.Import_AllRecords where SavedAsRef IN (SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title)", new SqlParameter("@Title", "zAD_" + this.dd_SavedResults.Text.Replace('/', '@').Trim()));
                // The catalog row is deleted only after the rows that are looked up through it.
                SqlHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, "delete from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title", new SqlParameter("@Title", "zAD_" + this.dd_SavedResults.Text.Replace('/', '@').Trim()));

                // The table itself is dropped last, inside the same transaction.
                SqlHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, "Drop table " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + this.dd_SavedResults.Text.Replace('/', '@').Trim()));
                sqlTrans.Commit();
                btn_Back_OpenExist.Enabled = false;
                btn_Next_OpenExist.Enabled = false;
                btn_SaveAs.Visible = false;
                btn_Delete.Visible = false;
                btn_RefreshData.Visible = false;

                btn_Overwrite.Visible = false;

                txt_Save_Exist.Visible = false;
                grp_SaveOptions_Exist.Visible = false;
                txt_Save_Exist.Visible = false;
                txt_NoOfRecords.Visible = false;
                lbl_NoOfRecords.Visible = false;
                // Rebinds the dropdown from the catalog so the deleted title disappears.
                DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select ' ===SELECT SAVED CAMPAIGN LIST=== ' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
                dd_SavedResults.DataSource = ds.Tables[0];
                dd_SavedResults.DisplayMember = "Title";
                dgv_OpenExist.DataSource = null;
                MessageBox.Show("Saved Campaign List deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception e)
            {
                // SqlTransaction.Connection becomes null once the transaction has been committed
                // or rolled back, so an error raised after Commit skips the rollback; in every
                // case the error is swallowed without a message.
                if (sqlTrans.Connection != null)
                    sqlTrans.Rollback();
            }
        }


        private void btn_Back_OpenExist_Click(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, and an empty grid means the saved table failed to load
            // or holds no rows.
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select from Elledex Saved Results", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dgv_OpenExist.Rows.Count == 0)
            {

                MessageBox.Show("Your selection has not returned any data. If you believe that data should have been displayed please ask your system administrator");
                return;
            }
            // g_Surf makes leaving column 14 of dg_Include reset the cumulative count once; the
            // other flags and the stored table name are left for OpenExisting and later steps.
            BusinessLayer.g_Surf = true;
            BusinessLayer.bool_OpenExist = true;
            BusinessLayer.bool_Unload = true;
            BusinessLayer.str_CmbTableName = dd_SavedResults.Text.Replace('/', '@').Trim();
            txt_Save.Text = BusinessLayer.str_Tab_Name;
            btn_CumCount.Enabled = false;

            // The refresh buttons on the edit tabs are offered only when this list has not been
            // refreshed since it was selected.
            if (BusinessLayer.bool_Refreshed)
            {
                btn_Refresh_NewTab1.Visible = false;
                btn_Refresh_NewTab2.Visible = false;
            }
            else
            {
                btn_Refresh_NewTab1.Visible = true;
                btn_Refresh_NewTab2.Visible = true;
            }

            // OpenExisting runs after the flags and the table name are set, then the form moves to
            // the second tab.
            OpenExisting();

            tabControl1.SelectedTab = this.tabPage2;

            this.Cursor = Cursors.Arrow;
        }

        private void btn_New_Click(object sender, EventArgs e)
        {
            // Temp tables are cleared first; #UnsavedQueries survives that, so it is emptied
            // separately.
            ClearTempTables_FE();

            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "TRUNCATE table [#UnsavedQueries]");


            tabControl1.SelectedTab = this.tabPage1;

            // Starts the new list by running the category segmentation handler with the same
            // sender and arguments.
            rad_SegmentationbyCategory_Click(sender, e);
        }
        private void btn_RefreshData_Click(object sender, EventArgs e)
        {

            // Refuses the placeholder at index 0 and a blank text.
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }

            if (dd_SavedResults.Text.Trim().ToUpper().Equals(" ===SELECT SAVED CAMPAIGN LIST=== ") || ((dd_SavedResults.Text.Trim().Equals(""))))
            {
                MessageBox.Show("Please select from Elledex Saved Results", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dgv_OpenExist.Rows.Count == 0)
            {

                MessageBox.Show("The source data is not currently available. Update and Refresh is not available for this saved selection. If you wish to have this facility, please ask your system administrator to load the relevant data.");
                return;
            }
            // Sets the open-existing and update flags before OpenExisting and RefreshData run;
            // g_Surf is cleared so column 14 does not reset the count.
            BusinessLayer.str_CmbTableName = dd_SavedResults.Text.Replace('/', '@').Trim();
            BusinessLayer.bool_OpenExist = true;
            BusinessLayer.bool_Unload = true;
            BusinessLayer.Bool_UpdateOpenExist = true;
            BusinessLayer.g_Surf = false;



            // OpenExisting runs before RefreshData, and the handler then reads the refreshed rows
            // from #Det_URN.
            OpenExisting();

            RefreshData();

            // The grid now shows #Det_URN, the data that the Overwrite branch of
            // btn_Overwrite_Click copies into the saved table.
            DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "SELECT * from #Det_URN");

            dgv_OpenExist.DataSource = ds.Tables[0];

            // Applies the same currency format used when a saved list is opened.
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Columns[i].DataType.Name == "Currency")
                {
                    DataGridViewCellStyle NumberFormat = new DataGridViewCellStyle();
                    NumberFormat.Format = "###,###,###,###,###.##";
                    NumberFormat.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv_OpenExist.Columns[i].DefaultCellStyle = NumberFormat;
                }
            }

            // Switches btn_Overwrite to its overwrite branch for the next click.
            btn_Overwrite.Text = "Overwrite";
            ToolTip controlToolTip = new ToolTip();
            controlToolTip.SetToolTip(this.btn_Overwrite, "Overwrite");

            // The record count now reflects the refreshed rows in #Det_URN, not the saved table.
            txt_NoOfRecords.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) from #Det_URN")));

            btn_Delete.Visible = false;
            btn_SaveAs.Text = "Save As";

            btn_SaveAs.Visible = true;
            btn_RefreshData.Visible = false;
            txt_Save.Enabled = true;
            btn_Save.Enabled = true;
            grp_AdminSaveOption.Enabled = true;


            // Moving between tabs is blocked and a warning is shown, so the refreshed data is
            // dealt with first by Overwrite or Save As.
            btn_Back_OpenExist.Enabled = false;
            btn_Next_OpenExist.Enabled = false;
            txt_RefreshedDataWarning.Visible = true;
            btn_Overwrite.Visible = true;
            pgb_Status.Visible = true;
            btn_CumCount.Enabled = false;

            btn_Next.Enabled = true;



            txt_Save_Exist.Visible = true;
            grp_SaveOptions_Exist.Visible = true;



            this.Cursor = Cursors.Arrow;
        }
        private void dg_Include_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Renumbers the remaining include rows after any row is removed.
            Renumber_Rows();
        }

    }
}
