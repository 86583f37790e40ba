/*
 * Handles the Users & Privileges part of the Configuration form, working against tables in the
 * database named by BusinessLayer.str_Database. A user's group list is kept as one comma-separated
 * Code value in AccessRights. Save_Groups writes that value and Display_SelectedGroups reads it
 * back, while the admin, zero-count and import flags come from User_Privileges. Delete-key
 * handlers on four grids remove users, drill-down rows and attach rows, each after a Yes/No
 * prompt. Finishing runs Validate_Privileges, loads the current user's flags and restarts the
 * application, and connection settings go to server.ini as one encrypted line written by
 * Ini_Settings and parsed by Read_ini.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ElleDex 
{
    /// <summary>
    /// Represents the Configuration class
	/// This class initializes the 'Users & Privileges' functionality
    /// </summary>
    public partial class Configuration : System.Windows.Forms.Form
    {
        //Doubles single quotes so that a value can be used inside a SQL string literal
        private static string Escape_Sql(string str_Value)
        {
            // A null value passes through as null. Otherwise each quote is doubled, so it's
            // becomes it''s and the value stays inside the quotes that every caller wraps around
            // it.
            return str_Value == null ? null : str_Value.Replace("'", "''");
        }

        //Saves the 'Security Groups'
        private void Save_Groups()
        {
            // Collects the first column of every checked group as a comma-terminated list. With A
            // and B checked the result is "A,B,", and the trailing comma survives the later Trim
            // calls, which only remove whitespace.
            string str_Code = "";
            int int_Count=0;
            for (int_Count=0; int_Count<chklst_UGroups.Items.Count; int_Count++)
            {
                if (chklst_UGroups.GetItemChecked(int_Count))
                {
                    // The check list's item indexes are used as row indexes of its bound
                    // DataTable, so both must list the groups in the same order.
                    str_Code = str_Code + ((DataTable)this.chklst_UGroups.DataSource).Rows[int_Count].ItemArray[0] + ",";
                }
            }
            DataView dv_UPDetails = new DataView();
            // Any row for the user with a Code decides this branch. The update then targets the
            // user's row whose Databases, Tables and Columns are all null, which is the row that
            // carries the group list.
            dv_UPDetails = SqlHelper.ExecuteDataset(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.AccessRights where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Code is not null").Tables[0].DefaultView;
            if (dv_UPDetails.Count > 0)
            {
                // An empty list stores null rather than an empty string, so Display_SelectedGroups
                // finds no Code row for this user afterwards.
                if (str_Code.Trim() != "")
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Update " + BusinessLayer.str_Database + ".dbo.AccessRights " + " set code='" + Escape_Sql(str_Code.Trim()) + "' where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is null and Tables is null and Columns is null");
                else
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Update " + BusinessLayer.str_Database + ".dbo.AccessRights " + " set code=null where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is null and Tables is null and Columns is null");
            }
            else
            {

                // With no Code row yet, an existing group row with a null Code is reused before a
                // new one is inserted. Clearing and then refilling the list therefore writes to
                // the same row instead of adding another.
                dv_UPDetails = SqlHelper.ExecuteDataset(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.AccessRights where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Code is null " +
                                              " and Databases is null and Tables is null and Columns is null").Tables[0].DefaultView;
                if (dv_UPDetails.Count > 0)
                {
                    if (str_Code.Trim() != "")
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Update " + BusinessLayer.str_Database + ".dbo.AccessRights " + " set code='" + Escape_Sql(str_Code) + "' where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is null and Tables is null and Columns is null");
                    else
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Update " + BusinessLayer.str_Database + ".dbo.AccessRights " + " set code=null where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is null and Tables is null and Columns is null");
                                                    
                }
                else
                {
                    // With nothing checked and no group row present, nothing is written.
                    if (str_Code.Trim() != "")
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "insert into " + BusinessLayer.str_Database + ".dbo.AccessRights (UserName,Code) values ('" + Escape_Sql(cmb_Users.Text.Trim()) + "','" + Escape_Sql(str_Code.Trim()) + "')");
                }
            }
        }

        //Clears the saved 'Across' database and table details of the user
        private void Save_ADetails()
        {
            string str_queryInsert = "Insert into " + BusinessLayer.str_Database + ".dbo.AccessRights (UserName, Databases , Tables, Columns ) values(";
            DataView dv_UPDetails = new DataView();
            // Only rows with both a database and a table count as across details. The group row,
            // where both are null, is left alone by this select and by the delete below.
            dv_UPDetails = SqlHelper.ExecuteDataset(con, CommandType.Text, "select * from " + 
                                    BusinessLayer.str_Database + ".dbo.AccessRights where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is not null and Tables is not null").Tables[0].DefaultView;
            if (dv_UPDetails.Count > 0)
            {
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.AccessRights where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Databases is not null and  Tables  is  not null  ");
            }
            
            
        }       

        //Function to double click the user
        private void dgv_Users_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks report a negative row or column index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // Also ignores a row index past the end of the bound DataTable, such as the grid's
            // new-row line.
            if (((DataTable)dgv_Users.DataSource).Rows.Count <= e.RowIndex)
                return;
            // Order matters here. Display_SavedUserSetting sets cmb_Users.Text, and the two calls
            // after it use that text as the user name in their queries.
            Display_SavedUserSetting();
            Display_SelectedGroups();
            Display_SelectedADetails();
        }

		//Function to display the saved settings of the selected user
		private void Display_SavedUserSetting()
        {
            int int_SelectedRow;
            // The user comes from column 0 of the grid's current row, not from the row index
            // passed to the event.
            int_SelectedRow = dgv_Users.CurrentCell.RowIndex;
            SqlDataReader dr_UPrivileges = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where UserName='" + Escape_Sql(dgv_Users[0,int_SelectedRow].Value.ToString().Trim()) + "'");
            if (dr_UPrivileges.HasRows)
            {
                // Only the first matching row is read.
                dr_UPrivileges.Read();
                // cmb_Users.Text is set only when a row is found. Otherwise it keeps its previous
                // value, and the group and across displays then query that earlier user.
                cmb_Users.Text = dr_UPrivileges["UserName"].ToString().Trim();
                // IsAdmin, Zero_Counts and Import are cast straight to bool, so each must hold a
                // non-null bit value for the user.
                if ((bool)dr_UPrivileges["IsAdmin"] == true)
                {
                    chk_IsAdmin.Checked = true;
                }
                else
                {
                    chk_IsAdmin.Checked = false;
                }

                if ((bool)dr_UPrivileges["Zero_Counts"] == true)
                    chk_ZeroCounts.Checked = true;
                else
                    chk_ZeroCounts.Checked = false;

                if ((bool)dr_UPrivileges["Import"] == true)
                    chk_Import.Checked = true;
                else
                    chk_Import.Checked = false;
            }
            dr_UPrivileges.Close();
        }

        //Function to display the selected groups
        private void Display_SelectedGroups()
        {
            // Starts as a one-slot array holding null. When the user has no Code row, the match
            // loop sees only that null and checks nothing.
            string[] arr_Codes = new string[1];
            int int_Count;
            // Every box is cleared first, so the list shows only the stored codes and nothing left
            // over from the previous user.
            for (int_Count = 0; int_Count < chklst_UGroups.Items.Count; int_Count++)
                chklst_UGroups.SetItemChecked(int_Count, false);
            SqlDataReader dr_UPrivileges = SqlHelper.ExecuteReader(con, CommandType.Text, "Select Code from " + BusinessLayer.str_Database + ".dbo.AccessRights where UserName='" + Escape_Sql(cmb_Users.Text.Trim()) + "' and Code is not null");
            if (dr_UPrivileges.HasRows)
            {
                // Only the first Code row is used.
                dr_UPrivileges.Read();
                // Splitting "A,B," as Save_Groups writes it gives A, B and an empty entry, and the
                // empty entry is skipped by the test below.
                arr_Codes = new string[dr_UPrivileges["Code"].ToString().Split(',').Length];
                arr_Codes = dr_UPrivileges["Code"].ToString().Split(',');
            }
            dr_UPrivileges.Close();
            int int_TempCount1;
            int int_TempCount2;
            string str_Code;
            for (int_TempCount1 = 0; int_TempCount1 < arr_Codes.Length; int_TempCount1++)
            {
                if (arr_Codes.GetValue(int_TempCount1) != null && arr_Codes.GetValue(int_TempCount1).ToString().Trim() != "")
                    for (int_TempCount2 = 0; int_TempCount2 < chklst_UGroups.Items.Count; int_TempCount2++)
                    {
                        // Codes are compared trimmed and upper-cased, so a stored "a " checks the
                        // group whose first column is A. The inner search stops at the first
                        // match.
                        str_Code = ((DataTable)this.chklst_UGroups.DataSource).Rows[int_TempCount2].ItemArray[0].ToString().Trim().ToUpper();
                        if (str_Code == arr_Codes.GetValue(int_TempCount1).ToString().Trim().ToUpper())
                        {
                            chklst_UGroups.SetItemChecked(int_TempCount2, true);
                            break;
                        }
                    }
            }
        }

        //Function to display the selected applicaton D&T
        private void Display_SelectedADetails()
        {
            string[] arr_rows;
            // Databases holds either a bare name or a server-qualified one. For SRV.Sales.Dbo,
            // charindex gives 4 and substring from 0 for 4 returns SRV; the rest, Sales.Dbo, loses
            // .Dbo to give Sales. A value with no dot yields (Local) and the name unchanged.
            string str_Query = "select  "
                              + "Case "
                              + " when charindex('.', Databases )>0 "
                              + " then substring(Databases,0,charindex('.', Databases )) "
                              + " else '(Local)' "
                              + " end "
                              + " as 'Server Name', "
                              + " Case "
                              + " when charindex('.', Databases)>0 "
                              + " then  replace (SUBSTRING( Databases,charindex('.', Databases )+1,len(Databases)),'.Dbo','') "
                              + " else Databases "
                              + " end "
                              + " as 'Database Name', "
                              + "tables as 'Table Name', Columns as 'Col. Name' "
                              + "from " + BusinessLayer.str_Database + ".dbo.AccessRights " + " where UserName='" + Escape_Sql(cmb_Users.Text.Trim())
                              + "' and Databases is not null and Tables is not null";


            SqlDataReader dr_UPrivileges = SqlHelper.ExecuteReader(con, CommandType.Text, str_Query);

            if (dr_UPrivileges.HasRows)
            {
                // Each row fills a new four-slot array in the order server, database, table,
                // column.
                while (dr_UPrivileges.Read())
                {
                    arr_rows = new string[4];

                    // A DBNull column value is not null in C#, so it passes these tests and
                    // becomes an empty string through ToString.
                    if (dr_UPrivileges["Server Name"] != null)
                        arr_rows[0] = dr_UPrivileges["Server Name"].ToString().Trim();
                    if (dr_UPrivileges["Database Name"] != null)
                        arr_rows[1] = dr_UPrivileges["Database Name"].ToString().Trim();
                    if (dr_UPrivileges["Table Name"] != null)
                        arr_rows[2] = dr_UPrivileges["Table Name"].ToString().Trim();
                    if (dr_UPrivileges["Col. Name"] != null)
                        arr_rows[3] = dr_UPrivileges["Col. Name"].ToString().Trim();
                }
            }
            dr_UPrivileges.Close();
        }

        //Function to delete the selected users
        private void dgv_Users_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 46 is the Delete key; any other key falls through untouched.
            if (e.KeyValue == 46)
            {
                DialogResult res;
                res = MessageBox.Show("Do you want to delete selected records?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (res == DialogResult.No)
                {
                    // SuppressKeyPress keeps the grid from acting on the Delete itself once the
                    // user declines.
                    e.SuppressKeyPress = true;
                    return;
                }
                string str_Query = "";
                // The administrators among the selected rows are not counted, as they would be
                // deleted; the check happens before anything is deleted.
                int int_CountAdmin = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges WHERE (IsAdmin = 1)"));
                // For example, with two administrators and both selected, the count drops to 0 and
                // the deletion is refused; with one selected it stays at 1 and goes ahead. Only a
                // boxed true in column 2 counts as an admin.
                for (int int_Count = 0; int_Count < dgv_Users.RowCount; int_Count++)
                    if (dgv_Users[0, int_Count].Selected && true.Equals(dgv_Users[2, int_Count].Value))
                        int_CountAdmin--;
                if (int_CountAdmin == 0)
                {
                    btn_Next_User.Enabled = false;
                    MessageBox.Show("You need to have at least one Administrator. If you wish to delete this record, first create or assign and 'Administrator' and try again", "Deletion Forbidden",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    e.SuppressKeyPress = true;
                    return;
                }
                // Returns 1 when a ElleDex_Trial database exists on the server, as the save checks.
                bool bl_UpDex = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b"));
                // Each selected row with a non-blank user name loses its User_Privileges and
                // AccessRights rows in the database named by the str_DB field rather than
                // BusinessLayer.str_Database.
                for (int int_Count = 0; int_Count < dgv_Users.RowCount; int_Count++)
                {
                    if (dgv_Users[0, int_Count].Selected == true)
                    {
                        if (dgv_Users[0, int_Count].Value != null && dgv_Users[0, int_Count].Value.ToString().Trim() != "")
                        {
                            str_Query = "Delete from " + str_DB + ".dbo.User_Privileges where UserName='" + Escape_Sql(dgv_Users[0, int_Count].Value.ToString().Trim()) + "'";
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);

                            str_Query = "Delete from " + str_DB + ".dbo.AccessRights where UserName ='" + Escape_Sql(dgv_Users[0, int_Count].Value.ToString().Trim()) + "'";
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);

                            // The same rows are also removed from the ElleDex_Trial database, when
                            // there is one, whatever BusinessLayer.str_Database is.
                            if (bl_UpDex == true)
                            {
                                str_Query = "Delete from ElleDex_Trial.dbo.User_Privileges where UserName='" + Escape_Sql(dgv_Users[0, int_Count].Value.ToString().Trim()) + "'";
                                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);

                                str_Query = "Delete from ElleDex_Trial.dbo.AccessRights where UserName ='" + Escape_Sql(dgv_Users[0, int_Count].Value.ToString().Trim()) + "'";
                                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);
                            }
                        }
                    }
                }
                Display_UserDetails();
            }
        }

        //Function to delete the 'Drill Down Config' information of the selected tables
        private void dgv_DDAll_KeyDown(object sender, KeyEventArgs e)
        {
            string str_Query="";
			
            // Delete removes the DrillDown_Config rows of each selected table. Column 0 holds the
            // server, 1 the database and 2 the table name.
            if (e.KeyValue == 46)
            {
                DialogResult res;
                res = MessageBox.Show("Do you want to delete selected records?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (res == DialogResult.No)
                {
                    e.SuppressKeyPress = true;
                    return;
                }
                for (int int_Count = 0; int_Count < dgv_DDAll.RowCount; int_Count++)
                {
                    if (dgv_DDAll[0, int_Count].Selected == true)
                    {
                        if (dgv_DDAll[0, int_Count].Value != null && dgv_DDAll[0, int_Count].Value.ToString().Trim() != "")
                        {
                            // A table is stored in DrillDown_Config by its bare database name; a
                            // remote one is also matched by its server.
                            if (dgv_DDAll[0, int_Count].Value.ToString().Trim().ToUpper().StartsWith("(LOCAL)") 
                                || (dgv_DDAll[0, int_Count].Value.ToString().Trim().ToUpper() == str_LocalServer))
                            {
                                // A server starting with (LOCAL), or equal to str_LocalServer
                                // after upper-casing, is treated as local and matched without
                                // Servers. The equality only holds when str_LocalServer is itself
                                // upper case.
                                str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where FlatTable_Database='" + Escape_Sql(dgv_DDAll[1, int_Count].Value.ToString().Trim()) + "' and FlatTable_Name='" + Escape_Sql(dgv_DDAll[2, int_Count].Value.ToString().Trim()) + "'";
                            }
                            else
                            {
                                // Any other server must also match the Servers column with the
                                // cell's trimmed text.
                                str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where FlatTable_Database='" + Escape_Sql(dgv_DDAll[1, int_Count].Value.ToString().Trim()) + "' and Servers='" + Escape_Sql(dgv_DDAll[0, int_Count].Value.ToString().Trim()) + "' and FlatTable_Name='" + Escape_Sql(dgv_DDAll[2, int_Count].Value.ToString().Trim()) + "'";
                            }
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);
                            // The detail grid is emptied because it may list columns of a table
                            // that was just removed.
                            dgv_DrillDown.DataSource = null;
                        }
                    }
                }
                dgv_DrillDown.DataSource = null;
            }
        }

        // Function to delete 'Drill Down Config' information for the the selected table.
        private void dgv_DrillDown_KeyDown(object sender, KeyEventArgs e)
        {
            string str_Query = "";            
            // The server, database and table come from the current row of dgv_DDAll. They are read
            // on every key press, not only on Delete, so with no current cell there the key does
            // nothing.
            if (dgv_DDAll.CurrentCell == null)
                return;
            int int_Row = dgv_DDAll.CurrentCell.RowIndex;
            string str_Server = dgv_DDAll[0, int_Row].Value.ToString().Trim();
            string str_Database = dgv_DDAll[1, int_Row].Value.ToString().Trim();
            string str_Table = dgv_DDAll[2, int_Row].Value.ToString().Trim();
            if (e.KeyValue == 46)
            {
                DialogResult res;

                res = MessageBox.Show("Do you want to delete selected records?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (res == DialogResult.No)
                {
                    e.SuppressKeyPress = true;
                    return;
                }

                // Each selected detail row is one column of the current table, with its
                // FlatTable_Column name in column 0. The same local-or-remote rule as
                // dgv_DDAll_KeyDown decides whether Servers is matched.
                for (int int_Count = 0; int_Count < dgv_DrillDown.RowCount; int_Count++)
                {

                    if (dgv_DrillDown[0, int_Count].Selected == true)
                    {
                        string Column = dgv_DrillDown[0, int_Count].Value.ToString().Trim();
                        if (str_Server.ToUpper().StartsWith("(LOCAL)")
                            || (str_Server.ToUpper() == str_LocalServer))
                        {
                            str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where FlatTable_Database='" + Escape_Sql(str_Database) + "' and FlatTable_Name='" + Escape_Sql(str_Table) + "' and FlatTable_Column='" + Escape_Sql(Column) + "'";
                        }
                        else
                        {
                            str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where FlatTable_Database='" + Escape_Sql(str_Database) + "' and Servers='" + Escape_Sql(str_Server) + "' and FlatTable_Name='" + Escape_Sql(str_Table) + "' and FlatTable_Column='" + Escape_Sql(Column) + "'";
                        }
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);
                    }
                }
                // After the deletes the grid is refilled from what remains for the same table,
                // sorted by column name, so it shows only the surviving columns.
                if (str_Server.ToUpper().StartsWith("(LOCAL)")
                    || (str_Server.ToUpper() == str_LocalServer))
                {
                    str_Query = " FlatTable_Database ='" + Escape_Sql(str_Database) + "'";
                }
                else
                {
                    str_Query = " FlatTable_Database ='" + Escape_Sql(str_Database) + "' and Servers ='" + Escape_Sql(str_Server) + "'";
                }
                str_Query = str_Query + " and FlatTable_Name ='" + Escape_Sql(str_Table) + "'";
 
                str_Query = "Select FlatTable_Column, Col_DataType, Control_Label, Control_Type, Control_Width from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where " + str_Query + " ORDER BY FlatTable_Column";
                dgv_DrillDown.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Query).Tables[0];
            }
        }

        //Function to delete the 'Attach Config' information of the selected tables
        private void dgv_ADAll_KeyDown(object sender, KeyEventArgs e)
        {
            string str_Query = "";
            string str_Query1 = "";
            if (e.KeyValue == 46)
            {
                DialogResult res;
                res = MessageBox.Show("Do you want to delete selected records?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (res == DialogResult.No)
                {
                    e.SuppressKeyPress = true;
                    return;
                }
                for (int int_Count = 0; int_Count < dgv_ADAll.RowCount; int_Count++)
                {
                    if (dgv_ADAll[0, int_Count].Selected == true)
                    {
                        if (dgv_ADAll[0, int_Count].Value != null && dgv_ADAll[0, int_Count].Value.ToString().Trim() != "")
                        {
                            // Uses the same local-or-remote test as the drill-down grid: column 0
                            // is the server, 1 the database and 2 the table.
                            if (dgv_ADAll[0, int_Count].Value.ToString().Trim().ToUpper().StartsWith("(LOCAL)") || (dgv_ADAll[0, int_Count].Value.ToString().Trim().ToUpper() == str_LocalServer))
                            {
                                // Rows sharing the alias are deleted before the row itself. If the
                                // second query ran first, this subquery would find nothing.
                                str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.Attach_Config where DbTbl_Alias IN (select DbTbl_Alias from " + BusinessLayer.str_Database + ".dbo.Attach_Config where Databases='" + Escape_Sql(dgv_ADAll[1, int_Count].Value.ToString().Trim()) + "' and Tables='" + Escape_Sql(dgv_ADAll[2, int_Count].Value.ToString().Trim()) + "')";
                                str_Query1 = "Delete from " + BusinessLayer.str_Database + ".dbo.Attach_Config where Databases='" + Escape_Sql(dgv_ADAll[1, int_Count].Value.ToString().Trim()) + "' and Tables='" + Escape_Sql(dgv_ADAll[2, int_Count].Value.ToString().Trim()) + "'";
                            }
                            else
                            {
                                str_Query = "Delete from " + BusinessLayer.str_Database + ".dbo.Attach_Config where DbTbl_Alias IN (select DbTbl_Alias from " + BusinessLayer.str_Database + ".dbo.Attach_Config where Servers='" + Escape_Sql(dgv_ADAll[0, int_Count].Value.ToString().Trim()) + "' and Databases='" + Escape_Sql(dgv_ADAll[1, int_Count].Value.ToString().Trim()) + "' and Tables='" + Escape_Sql(dgv_ADAll[2, int_Count].Value.ToString().Trim()) + "')";
                                str_Query1 = "Delete from " + BusinessLayer.str_Database + ".dbo.Attach_Config where Servers='" + Escape_Sql(dgv_ADAll[0, int_Count].Value.ToString().Trim()) + "' and Databases='" + Escape_Sql(dgv_ADAll[1, int_Count].Value.ToString().Trim()) + "' and Tables='" + Escape_Sql(dgv_ADAll[2, int_Count].Value.ToString().Trim()) + "'";
                            }
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query);
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Query1);
                            // The attach detail grid is emptied because it may show rows that were
                            // just deleted.
                            dgv_ADetails.DataSource = null;
                        }
                    }
                }
            }
        }

        private void btn_Next_DD_Click(object sender, EventArgs e)
        {
			// The following redirects the user to the Comms tab page.
            this.tabControl1.TabPages.Add(this.tab_Comms);
            this.tabControl1.SelectedTab = this.tab_Comms;
            // The button is disabled after one use, so this click adds the Comms page only once.
            this.btn_Next_DD.Enabled = false;
        }

        private void btn_Next_AD_Click(object sender, EventArgs e)
        {
            this.tabControl1.TabPages.Add(this.tab_Drilldown);
			// The following redirects the user to the Drill Down/Across tab page.
            this.tabControl1.SelectedTab = this.tab_Drilldown;
            // Disabling the button keeps this click from adding the Drill Down page again.
            this.btn_Next_AD.Enabled=false;
        }

        private void btn_Finish_Click(object sender, EventArgs e)
        {            
            // Validate_Privileges returns true to stop, in which case the finish is abandoned and
            // the form stays open.
            if (Validate_Privileges())
                return;
            // The current user's flags are loaded before the form closes and the application
            // restarts.
            Apply_Settings();
            b_Exit = true;
            MessageBox.Show("The application will now restart", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            b_Exit = true;            
            this.Close();
            // Application.Restart shuts down the running instance and starts a new one.
            Application.Restart();
        }
        
        #region Validate User Privileges
        /// <summary>
        /// Returns true when finishing must stop. The drill-down and attach checks only warn and
        /// let the user go on, while a missing User_Privileges row for str_CurrentUser always stops
        /// and switches to the Users &amp; Privileges tab.
        /// </summary>
        private bool Validate_Privileges()
        {
            SqlDataReader dr_DrDnConfig;
            // On every path, each reader is closed before the next query opens another one on con.
            dr_DrDnConfig = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config");
            if (!dr_DrDnConfig.HasRows)
            {
                if (MessageBox.Show("Drilldown is not configured. Do you want to continue", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    dr_DrDnConfig.Close();
                    return true;
                }
            }
            dr_DrDnConfig.Close();

            // The .. form names the table in the default schema of that database.
            dr_DrDnConfig = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + "..Attach_Config");
            if (!dr_DrDnConfig.HasRows)
            {
                if (MessageBox.Show("Attach Details is not configured. Do you want to continue", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    dr_DrDnConfig.Close();
                    return true;
                }
            }
            dr_DrDnConfig.Close();

            dr_DrDnConfig = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + "..User_Privileges where UserName='" + Escape_Sql(str_CurrentUser) + "'");
            if (!dr_DrDnConfig.HasRows)
            {
                MessageBox.Show("Please configure Users & Privileges for '" + str_CurrentUser + "' to run Elledex application", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dr_DrDnConfig.Close();
                this.tabControl1.SelectedTab = this.tab_UserPrivileges;
                return true;
            }
            dr_DrDnConfig.Close();
            return false;
        }
        #endregion

        //Function to save the configuration
        private void Apply_Settings()
        {
            User_Settings();
        }
 
        //Function to save the settings in the initialization file
        private void Ini_Settings()
        {
            string iniPath;
            string str_ini = "";
            iniPath = Application.StartupPath.ToString() + "\\server.ini";
            // The file is overwritten with a single line.
            StreamWriter outputFile = new StreamWriter(iniPath);
            // The four values are joined with no separator, as in
            // SERVER=S1DATABASE=D1USER_ID=U1PASSWORD=P1. Read_ini splits them again by searching
            // for each key, and the whole line is encrypted before it is written.
            str_ini = "SERVER=" + BusinessLayer.str_Server.Trim() + "DATABASE=" + BusinessLayer.str_Database.Trim() +"USER_ID="+ BusinessLayer.str_UserID.Trim()+"PASSWORD="+ BusinessLayer.str_Password.Trim();
            str_ini = BusinessLayer.Encrypt(str_ini, true);
            outputFile.Write(str_ini);
            outputFile.Close();
        }
        /// <summary>
        /// Returns true on error, meaning there are no usable settings: a missing file, an empty
        /// first line, or an empty server, database or user. An empty password is accepted, and
        /// only the first line of the file is read.
        /// </summary>
        public bool Read_ini()
        {
            bool bool_error = false;
            string iniPath;
            string str_ini;
            string str_Search;

            iniPath = Application.StartupPath.ToString() + "\\server.ini";
            // A missing file, as on a fresh install, is a first run like an empty one.
            if (!File.Exists(iniPath))
                return true;
            StreamReader inputFile = new StreamReader(iniPath);
            str_Search = "";
            int int_SearchPos = 0;
            str_ini = inputFile.ReadLine();
            if ((str_ini != "") && (str_ini != null))
            {
                // The decrypted text must hold the four keys in the order Ini_Settings writes
                // them, and each value runs up to the next key.
                str_ini = BusinessLayer.Decrypt(str_ini, true);
                str_Search = "DATABASE=";
                int_SearchPos = str_ini.IndexOf(str_Search, 0);
                // With SERVER=S1DATABASE=D1USER_ID=U1PASSWORD=P1, DATABASE= is found at 9, so the
                // server is the 2 characters after the 7-character SERVER=, which gives S1. The
                // text is then cut after the 9 characters of DATABASE=.
                BusinessLayer.str_Server = str_ini.Substring(7, int_SearchPos - 7);
                this.txt_Server_CDB.Text = BusinessLayer.str_Server;
                str_ini = str_ini.Substring(int_SearchPos + 9, str_ini.Length - (int_SearchPos + 9));

                str_Search = "USER_ID=";
                int_SearchPos = str_ini.IndexOf(str_Search, 0);
                // The remaining text starts with the database, so the database ends where USER_ID=
                // begins; 8 is that key's length.
                BusinessLayer.str_Database = str_ini.Substring(0, int_SearchPos);
                this.txt_Database_CDB.Text = BusinessLayer.str_Database;
                str_ini = str_ini.Substring(int_SearchPos + 8, str_ini.Length - (int_SearchPos + 8));

                str_Search = "PASSWORD=";
                int_SearchPos = str_ini.IndexOf(str_Search, 0);
                // Likewise the user ends at PASSWORD= (9 characters), and everything left after it
                // is the password, which is not copied to any text box.
                BusinessLayer.str_UserID = str_ini.Substring(0, int_SearchPos);
                this.txt_AdminUser_CDB.Text = BusinessLayer.str_UserID;
                str_ini = str_ini.Substring((int_SearchPos + 9), str_ini.Length - (int_SearchPos + 9));
                BusinessLayer.str_Password = str_ini.Substring(0, str_ini.Length);
            }
            else
                bool_error = true;
            if (!bool_error)
            {
                if (BusinessLayer.str_Database.Equals(""))
                    bool_error = true;
                if (BusinessLayer.str_Server.Equals(""))
                    bool_error = true;
                if (BusinessLayer.str_UserID.Equals(""))
                    bool_error = true;
            }
            inputFile.Close();
            return bool_error;
        }

        //Function for saving configurations for the user
        private void User_Settings()
        {
            SqlDataReader dr_UPrivileges;
            // Copies the current user's IsAdmin, Zero_Counts and Import flags into str_UserType,
            // Bool_ZeroCounts and Bool_ImportOption. When the user has no row, those fields keep
            // their earlier values.
            dr_UPrivileges = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where UserName='" + Escape_Sql(str_CurrentUser) + "'");
            if (dr_UPrivileges.HasRows)
            {
                dr_UPrivileges.Read();
                str_UserType = (bool)dr_UPrivileges["IsAdmin"];
                Bool_ZeroCounts = (bool)dr_UPrivileges["Zero_Counts"];
                Bool_ImportOption = (bool)dr_UPrivileges["Import"];
            }
            dr_UPrivileges.Close();
        }

        //Function to populate databases in the mapping combo box depending upon the server name
        private void PopulateMapDBName()
        {
            try
            {
                // The box is emptied first, so a failed lookup leaves it empty rather than still
                // showing the previous server's databases.
                cmb_MapDBName.Items.Clear();
                cmb_MapDBName.Text = "";
                string istr_Connstring = "";
                // Connects to master on the server typed in cmb_MapServer, using the SQL login
                // held in BusinessLayer.
                istr_Connstring = "Data Source=" + cmb_MapServer.Text + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                SqlCommand cmd;
                cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // sp_HelpDB returns one row per database on that server, with its name in the name
                // column.
                cmd.CommandText = "sp_HelpDB";
                SqlConnection conn = new SqlConnection(istr_Connstring);
                cmd.Connection = conn;
                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill opens the closed connection for the query and closes it again afterwards.
                da.Fill(ds);
                for (int Count = 0; Count < ds.Tables[0].Rows.Count; Count++)
                {
                    cmb_MapDBName.Items.Add(ds.Tables[0].Rows[Count]["name"].ToString());
                }
            }
            catch (SqlException) //catch the exception and throw a new one for the user.
            {
                // A SqlException, such as one from an unreachable server, is rethrown to the
                // caller as a plain Exception with a fixed message. The catch below does not catch
                // that throw; it only shows a message box for other errors.
                throw new Exception("Databases could not be populated.");
            }
            catch (Exception)
            {
                MessageBox.Show("Error Occured!." + "  \nDatabases could not be populated.", "Error");
            }
        }
      
        //Function to populate the database names in the 'SEG DB Selection Box'
        public string[] PopulateDBName(string ConnString)
        {
            string strHoldDB = "";
            string strRetDB = "";
            string[] arrStringAll; ;
            
            // Reads the server's database list through GetSchema("Databases"), whose rows carry
            // the name in database_name, and opens and closes the connection around that one call.
            try
            {
                //Create the database connection.
                SqlConnection mySQLConnection = new SqlConnection(ConnString);
                //Open the database connection.
                mySQLConnection.Open();

                //Create a data table to populate with all the available databases.
                DataTable myData = mySQLConnection.GetSchema("Databases");

                // Close Connection
                mySQLConnection.Close();

                //Populate the array with all the available databases.
                foreach (DataRow myRow in myData.Rows)
                {
                    strHoldDB += myRow["database_name"] + ",";
                }
            }
            catch (SqlException) //catch the exception and throw a new one for the user.
            {
                throw new Exception("Databases could not be populated.");
            }
            catch (Exception)
            {
                // After a non-SQL error the method carries on with strHoldDB as built so far. With
                // nothing read, it returns two empty entries.
                MessageBox.Show("Error Occured!." + "  \nDatabases could not be populated.", "Error");
            }

            // For example, databases b and a give "b,a,", which splits into b, a and an empty
            // string. Sorting puts the empty string first, rejoining gives ",a,b,", and the final
            // split returns an empty entry, a, b and another empty entry, so callers get blank
            // first and last items.
            arrStringAll = strHoldDB.Split(',');
            Array.Sort(arrStringAll);
            foreach (string arrStringAll1 in arrStringAll)
            {
                strRetDB = strRetDB + arrStringAll1 + ",";
            }

            strRetDB = strRetDB.Trim();
            arrStringAll = strRetDB.Split(',');   
            return arrStringAll;
        }

        //Function to populate the database names in the 'SegDestDB Selection Box' for creating the flat table
        private void PopulateSEGDBName()
        {
            // Fills cmb_MapDBName from sp_HelpDB on the server in cmb_MapServer exactly as
            // PopulateMapDBName does, with the same connection string and error handling.
            try
            {
                cmb_MapDBName.Items.Clear ();
                cmb_MapDBName.Text = "";
                string istr_Connstring="";
                istr_Connstring="Data Source="+cmb_MapServer.Text+";Initial Catalog=master;User="+BusinessLayer.str_UserID +";password="+BusinessLayer .str_Password;
                SqlCommand cmd;
                cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_HelpDB";
                SqlConnection conn = new SqlConnection(istr_Connstring);
                cmd.Connection = conn;
                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
                for (int Count = 0; Count < ds.Tables[0].Rows.Count; Count++)
                {
                    cmb_MapDBName.Items.Add(ds.Tables[0].Rows[Count]["name"].ToString());
                }
            }
            catch (SqlException) //catch the exception and throw a new one for the user.
            {
                throw new Exception("Databases could not be populated.");
            }
            catch (Exception)
            {
                MessageBox.Show("Error Occured!." + "  \nDatabases could not be populated.", "Error");
            }
        }
    }
}
