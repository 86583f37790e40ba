/*
 * Handles the grid and combo box events of the Configuration form's setup panels, and writes each
 * accepted edit straight to config tables in the database named by BusinessLayer.str_Database,
 * using SqlHelper on the shared connection con. Grid edits come in begin/end pairs: the begin
 * handler stores the old text in the shared Cell_Value field, and the end handler validates the
 * new text, restores the old text on failure, or builds an UPDATE keyed by the row selected in a
 * companion grid. Cascading combo handlers clear later choices when an earlier server, database or
 * table changes. Enter and click handlers fill column and server lists on demand, and the
 * remaining handlers show help text.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace ElleDex
{
    public partial class Configuration : Form
    {
        //Escapes a value for use inside a quoted SQL string literal
        private static string SqlText(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled, so O'Brien
            // becomes O''Brien and cannot end the surrounding literal early.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region DrillDown Panel procedures

        /// <summary>
        /// Saves an edited drill-down cell to DrillDown_Config. It relies on
        /// dgv_DrillDown_CellBeginEdit having stored the old text in Cell_Value, which is put back
        /// whenever the new text fails a check. It also relies on dgv_DDAll having a current row
        /// that names the flat table being configured.
        /// </summary>
        void dgv_DrillDown_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from the grid's current cell rather than from e, so the checks below
            // act on the cell that has focus when editing ends.
            int iRow = dgv_DrillDown.CurrentCell.RowIndex;

            // Column 3 holds the control type. The check trims and upper-cases the text, so '
            // popup ' passes, while 'List' is rejected, the previous value is restored and nothing
            // is saved.
            if (dgv_DrillDown.CurrentCell.ColumnIndex == 3)
            {
                if (dgv_DrillDown.CurrentCell.Value.ToString().Trim().ToUpper() != "TEXTBOX"
                    && dgv_DrillDown.CurrentCell.Value.ToString().Trim().ToUpper() != "COMBO"
                    && dgv_DrillDown.CurrentCell.Value.ToString().Trim().ToUpper() != "POPUP")
                {
                    MessageBox.Show("Control Type must be either 'Combo', 'PopUp', or Textbox'", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgv_DrillDown[3, iRow].Value = Cell_Value;
                    return;
                }
            }

            // Column 2 holds the label. A blank or all-space entry is rejected and the old label
            // is restored.
            if (dgv_DrillDown.CurrentCell.ColumnIndex == 2)
            {
                if (dgv_DrillDown.CurrentCell.Value.ToString().Trim().ToUpper() == "")
                {
                    MessageBox.Show("Control Label cannot be left blank", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgv_DrillDown[2, iRow].Value = Cell_Value;
                    return;
                }
            }

            //Paramaters to be used to create an SQLUpdate string
            int iSrc = dgv_DDAll.CurrentCell.RowIndex;
            // Server and table come from the selected row of dgv_DDAll, and the column name comes
            // from column 0 of the edited row. Together they form the WHERE clause of the update.
            string strServer = dgv_DDAll[1, iSrc].Value.ToString().Trim();
            string strTable = dgv_DDAll[2, iSrc].Value.ToString().Trim();
            string strColName = dgv_DrillDown[0, iRow].Value.ToString().Trim();
            string strCol = "";
            // Only columns 2 and 3 map to a config column; an edit of any other column is not
            // saved.
            if (dgv_DrillDown.CurrentCell.ColumnIndex == 2)
            {
                strCol = "Control_Label";
            }
            else if (dgv_DrillDown.CurrentCell.ColumnIndex == 3)
            {
                strCol = "Control_Type";
            }
            else
            {
                return;
            }
            // The stored value is trimmed but keeps its case, so ' popup ' is saved as 'popup'.
            string strValue = dgv_DrillDown.CurrentCell.Value.ToString().Trim();

            //Execute the Update        
            string strSQL = @"UPDATE " + BusinessLayer.str_Database + @".dbo.DrillDown_Config
                                                SET " + strCol + @" = '" + SqlText(strValue) + @"'
                                                WHERE ";
            strSQL += @"FlatTable_Name = '" + SqlText(strTable) + @"'
                                                AND FlatTable_Column = '" + SqlText(strColName) + @"'
                                                AND FlatTable_Database = '" + SqlText(strServer) + @"'";
            // Runs on every accepted edit, so each cell change is its own write, with no
            // confirmation and no grid reload afterwards.
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, strSQL);
        }

        void dgv_DrillDown_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Captures the text before editing so the end-edit handler can undo a rejected change.
            // Cell_Value is also written by dgv_ADetails_CellBeginEdit, and each begin-edit
            // overwrites it.
            Cell_Value = dgv_DrillDown.CurrentCell.Value.ToString().Trim();
        }

        #endregion

        #region Attach Config Panel procedures

        /// <summary>
        /// Loads the column details of the clicked Attach_Config table. Columns 0 to 4 of dgv_ADAll
        /// are passed in the same order in which btn_AD_AddNew_Click passes server, database,
        /// table, identity column and alias.
        /// </summary>
        void dgv_ADAll_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgv_ADAll.CurrentCell.RowIndex >= 0)
            {
                int iRow = dgv_ADAll.CurrentCell.RowIndex;
                Pop_dgv_ADetails(dgv_ADAll[0, iRow].Value.ToString().Trim(), dgv_ADAll[1, iRow].Value.ToString().Trim()
                        , dgv_ADAll[2, iRow].Value.ToString().Trim(), dgv_ADAll[3, iRow].Value.ToString().Trim()
                        , dgv_ADAll[4, iRow].Value.ToString().Trim());
            }
        }

        /// <summary>
        /// Adds or replaces one table in Attach_Config. It validates the inputs and, after the user
        /// agrees, removes any earlier configuration of the same server, database and table. It
        /// then links a remote server when needed, saves through UpdateADetailsConfig, refreshes
        /// both grids and selects the new row. The server and database combos are not checked for
        /// blank values here.
        /// </summary>
        void btn_AD_AddNew_Click(object sender, EventArgs e)
        {
            string strSQL = "";
            if (cmb_ADTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ADTable.Focus();
                return;
            }
            if (cmb_ADCols.Text.Trim() == "")
            {
                MessageBox.Show("Please select Identity column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ADCols.Focus();
                return;
            }
            if (txt_ADTblAlias.Text.Trim() == "")
            {
                MessageBox.Show("Please enter an Alias for this table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_ADTblAlias.Focus();
                return;
            }

            //Check if this table has already been save
            SqlDataReader rd;
            // Starts empty and stays empty when the table has not been configured before, so the
            // alias comparison further down only runs for an existing table.
            string strTblAlias;
            // A table is stored under its server and its bare database name, whether the server
            // is local or remote.
            strSQL = @" Servers ='" + SqlText(cmb_ADServer.Text.Trim()) + @"' and ";
            strSQL += @" Databases ='" + SqlText(cmb_ADDbase.Text.Trim()) + @"' and ";
            strSQL += @" Tables ='" + SqlText(cmb_ADTable.Text.Trim()) + @"'";
            strTblAlias = "";
            // strSQL now holds only the WHERE condition. The Delete below reuses it unchanged, so
            // both statements match the same rows.
            rd = SqlHelper.ExecuteReader(con, CommandType.Text, @"Select * from " + BusinessLayer.str_Database + @".dbo.Attach_Config where " + strSQL);
            if (rd.HasRows)
            {
                // Only the first matching row is read, so its alias stands for every stored row of
                // this table.
                rd.Read();
                // Column 0 holds the table alias. It is upper-cased so it can be compared with the
                // new alias regardless of case.
                strTblAlias = rd.GetString(0).ToUpper();
                if (MessageBox.Show("Attach Details already configured with this table. Do you want to update this table", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    // The reader is closed on both paths before any further command runs, because
                    // a SqlConnection cannot run another command while a reader is open on it
                    // unless multiple active result sets are enabled.
                    rd.Close();
                    return;
                }
                rd.Close();
                //Delete records from Tables start
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, @"Delete from " + BusinessLayer.str_Database + @".dbo.Attach_Config where " + strSQL);
                //Delete records from Tables end
                if (txt_ADTblAlias.Text.Trim().ToUpper() != strTblAlias)
                {
                    // When the alias changes, for example from CUST to CLIENT, rows stored under
                    // the old alias are also removed. This includes any that do not match the
                    // server, database and table condition used above.
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, @"Delete from " + BusinessLayer.str_Database + @".dbo.Attach_Config where (DbTbl_Alias ='" + SqlText(strTblAlias) + @"')");
                }
            }
            // Closes the reader in the case where no row matched.
            rd.Close();

            //If table is a remote table link to it from the Server
            if (str_CompName.Trim().ToUpper() != cmb_ADServer.Text.Trim().ToUpper() && !cmb_ADServer.Text.Trim().ToUpper().StartsWith("(LOCAL)") && cmb_ADServer.Text.Trim().ToUpper() != str_LocalServer)
            {
                // A server counts as remote only when it differs from str_CompName, does not start
                // with (LOCAL), and differs from str_LocalServer, all compared trimmed and
                // upper-cased. So '(local)\SQLEXPRESS' is never linked.
                DbLayer.dl_AddLinkedServer(cmb_ADServer.Text.Trim());
            }

            // Keeps the new alias before the inputs are cleared below, so the loop can still find
            // its row after the grid refresh.
            strTblAlias = txt_ADTblAlias.Text.Trim();
            
            //Save details of the selected table
            
            UpdateADetailsConfig(cmb_ADServer.Text, cmb_ADDbase.Text, cmb_ADTable.Text, cmb_ADCols.Text);

            //Refresh the update grid
            Display_ADSavedDetails();

            // Shows the column list of the newly saved table using the combo values, which are
            // still set at this point.
            Pop_dgv_ADetails(cmb_ADServer.Text, cmb_ADDbase.Text, cmb_ADTable.Text, cmb_ADCols.Text, txt_ADTblAlias.Text);

            //Select the newly added table
            for (int x = 0; x < dgv_ADAll.RowCount; x++)
            {
                // Compares column 4 exactly, case included, against the trimmed alias. If no row
                // matches, the selection is left as it was.
                if (dgv_ADAll[4, x].Value.ToString() == strTblAlias)
                {
                    dgv_ADAll.CurrentCell = dgv_ADAll[0, x];
                    dgv_ADAll.CurrentRow.Selected = false;
                    dgv_ADAll.Rows[x].Selected = true;
                    break;
                }
            }

            //Reset the fields
            cmb_ADServer.Text = "";
            cmb_ADDbase.Text = "";
            cmb_ADTable.Text = "";
            cmb_ADCols.Text = "";
            txt_ADTblAlias.Text = "";

            // Shown only after the fields are cleared, so the panel is ready for the next table
            // while the user reads it.
            MessageBox.Show("Table added. Please make any alterations you wish to apply to the configuration below", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        #endregion

        #region ADetails procedures

        /// <summary>
        /// Stores the pre-edit text in the same Cell_Value field that the drill-down grid uses, so
        /// dgv_ADetails_CellEndEdit can restore it.
        /// </summary>
        void dgv_ADetails_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Cell_Value = dgv_ADetails.CurrentCell.Value.ToString().Trim();
        }

        /// <summary>
        /// Saves an edited column alias to Attach_Config. The row is keyed by the table alias in
        /// column 4 of the current dgv_ADAll row and by the column name in column 0 of the edited
        /// row, so dgv_ADAll must still have the owning table selected.
        /// </summary>
        void dgv_ADetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iCell = dgv_ADetails.CurrentCell.RowIndex;
            if (dgv_ADetails.CurrentCell.ColumnIndex == 1)
            {
                // A blank alias is refused and the old text is restored. Only column 1 is checked.
                if (dgv_ADetails.CurrentCell.Value.ToString().Trim().ToUpper() == "")
                {
                    MessageBox.Show("Cell cannot be left blank", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgv_ADetails[1, iCell].Value = Cell_Value;
                    return;
                }
            }

            //Create paramaeters to be used to create an SQLUpdate string
            int iSrc = dgv_ADAll.CurrentCell.RowIndex;
            string strColName = dgv_ADetails[0, iCell].Value.ToString().Trim();
            string strTblAlias = dgv_ADAll[4, iSrc].Value.ToString().Trim();
            string strColAlias = dgv_ADetails.CurrentCell.Value.ToString().Trim();
           
            //Execute the Update        
            string strSQLUpdate = @"UPDATE " + BusinessLayer.str_Database + @".dbo.Attach_Config 
                                SET Col_Alias = '" + SqlText(strColAlias) + @"' WHERE ";
            strSQLUpdate += @"DbTbl_Alias = '" + SqlText(strTblAlias) + @"'
                AND Col_Name = '" + SqlText(strColName) + @"'";
            // Writes immediately without reloading dgv_ADetails, so the grid keeps showing the
            // typed text as entered.
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strSQLUpdate);
        }

        /// <summary>
        /// When Delete is pressed and confirmed, deletes the selected column rows of the current
        /// table from Attach_Config, then reloads the grid from the table so it shows what remains.
        /// Other keys pass through untouched.
        /// </summary>
        void dgv_ADetails_KeyDown(object sender, KeyEventArgs e)
        {
            string strSQLAll = "";
            // Without a selected table there is no alias to delete by, so the key is ignored.
            if (dgv_ADAll.CurrentCell == null)
                return;
            int iSrc = dgv_ADAll.CurrentCell.RowIndex;
            string strTblAlias = dgv_ADAll[4, iSrc].Value.ToString().Trim();
            if (e.KeyValue == 46) //delete key pressed
            {
                if (MessageBox.Show("Do you want to delete selected records?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // Walks every row of the grid. A row counts as selected only when its column 0
                    // cell is selected, and each such row gets its own DELETE.
                    for (int x = 0; x < dgv_ADetails.RowCount; x++)
                    {
                        if (dgv_ADetails[0, x].Selected == true)
                        {
                            string strCol = dgv_ADetails[0, x].Value.ToString().Trim();
                            strSQLAll = @"Delete from " + BusinessLayer.str_Database + @".dbo.Attach_Config where DbTbl_Alias='" + SqlText(strTblAlias) + @"' and Col_Name='" + SqlText(strCol) + @"'";
                            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strSQLAll);
                        }
                    }

                    //Refresh the Attach Table grid
                    strSQLAll = @"Select [Col_Name], Col_Alias from " + BusinessLayer.str_Database + @".dbo.Attach_Config where (DbTbl_Alias ='" + SqlText(strTblAlias) + @"') ORDER BY [Col_Name]";
                    // Rebinding from the database, ordered by column name, replaces the grid's
                    // rows rather than removing them one by one.
                    dgv_ADetails.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, strSQLAll).Tables[0];
                }
                else
                {
                    // Suppressing the key stops the grid from acting on Delete after the user
                    // declines.
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }

        void cmb_ADTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Proposes the table name as its alias. The user can still type a different alias
            // before adding.
            txt_ADTblAlias.Text = cmb_ADTable.Text.Trim();
        }

        void cmb_ADDbase_SelectedValueChanged(object sender, EventArgs e)
        {
            // A new database makes the chosen table, identity column and alias invalid, so all
            // three are cleared.
            cmb_ADTable.Text = "";
            cmb_ADCols.Text = "";
            txt_ADTblAlias.Text = "";
        }

        void cmb_ADTable_SelectedValueChanged(object sender, EventArgs e)
        {
            // A new table makes the chosen identity column and alias invalid.
            cmb_ADCols.Text = "";
            txt_ADTblAlias.Text = "";
        }

        #endregion

        #region DrillDown Config procedures
        /// <summary>
        /// Changing the server clears database, table and column, and drops the database list's
        /// data source so the old server's databases are no longer offered.
        /// </summary>
        void cmb_DDServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_DDDatabase.Text = "";
            cmb_DDTable.Text = "";
            cmb_DDColumn.Text = "";
            cmb_DDDatabase.DataSource = null;
        }

        /// <summary>
        /// Changing the database clears table and column but keeps the database list itself.
        /// </summary>
        void cmb_DDDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_DDTable.Text = "";
            cmb_DDColumn.Text = "";
        }

        /// <summary>
        /// Changing the table clears only the column choice.
        /// </summary>
        void cmb_DDTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_DDColumn.Text = "";
        }
        #endregion

        #region Segmentation Config procedures
        /// <summary>
        /// Same cascade for the MR segmentation mapping: a new server clears the database, the
        /// table and the URN, code and data column choices, and unbinds the database list.
        /// </summary>
        void cmb_MR_Seg_MapServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Mr_Seg_MapDBName.Text = "";
            cmb_Map_MRSegTable.Text = "";
            cmb_Map_MRSegCol_URN.Text = "";
            cmb_Map_MRSegCol_Code.Text = "";
            cmb_Map_MRSegCol_Data.Text = "";
            cmb_Mr_Seg_MapDBName.DataSource = null;
        }

        /// <summary>
        /// A new database keeps the server and database list but clears the table and its three
        /// column choices.
        /// </summary>
        void cmb_Mr_Seg_MapDBName_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Map_MRSegTable.Text = "";
            cmb_Map_MRSegCol_URN.Text = "";
            cmb_Map_MRSegCol_Code.Text = "";
            cmb_Map_MRSegCol_Data.Text = "";
        }

        /// <summary>
        /// Same cascade for the segmentation mapping, which maps four columns: category, code,
        /// description and value.
        /// </summary>
        void cmb_MapServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_MapDBName.Text = "";
            cmb_Map_SegTable.Text = "";
            cmb_Map_SegCol_Category.Text = "";
            cmb_Map_SegCol_Code.Text = "";
            cmb_Map_SegCol_Desc.Text = "";
            cmb_Map_SegCol_Value.Text = "";
            cmb_MapDBName.DataSource = null;
        }

        /// <summary>
        /// A new database clears the table and its four column choices.
        /// </summary>
        void cmb_MapDBName_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Map_SegTable.Text = "";
            cmb_Map_SegCol_Category.Text = "";
            cmb_Map_SegCol_Code.Text = "";
            cmb_Map_SegCol_Desc.Text = "";
            cmb_Map_SegCol_Value.Text = "";
        }

        /// <summary>
        /// Enables btn_Completed when the mapping grid loses focus and both segmentation mappings
        /// pass their checks. Nothing here disables it again, so it stays enabled after a later
        /// failed check.
        /// </summary>
        void dg_SegMapping_Leave(object sender, EventArgs e)
        {
            if (Validate_Segmentation() && Validate_Mr_segmentation())
            {
                btn_Completed.Enabled = true;
            }
        }

        /// <summary>
        /// A click on an empty table combo loads its list through the Enter handler. Once a table
        /// is chosen, clicks leave the list alone.
        /// </summary>
        void cmb_Map_MRSegTable_MouseClick(object sender, MouseEventArgs e)
        {
            if (cmb_Map_MRSegTable.Text == "")
            {
                cmb_Map_MRSegTable_Enter(sender, e);
            }
        }

        void cmb_Map_SegTable_MouseClick(object sender, MouseEventArgs e)
        {
            if (cmb_Map_SegTable.Text == "")
            {
                cmb_Map_SegTable_Enter(sender, e);
            }
        }

        /// <summary>
        /// Loads the URN column list only while the combo is blank, so an existing choice is never
        /// replaced. Server, database and table must all be set first; otherwise a message is shown
        /// and nothing loads.
        /// </summary>
        void cmb_Map_MRSegCol_URN_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_MRSegCol_URN.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MR_Seg_MapServer.Text.Trim() == "" || cmb_Mr_Seg_MapDBName.Text.Trim() == "" || cmb_Map_MRSegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            // dl_GetTableColumnNames returns one comma-separated string. 'URN,Code,Data' splits
            // into three items, and an empty string splits into one empty item.
            strColumns = dl_GetTableColumnNames(cmb_MR_Seg_MapServer.Text.Trim(), cmb_Mr_Seg_MapDBName.Text.Trim(), cmb_Map_MRSegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            // Binding a clone gives this combo its own array instead of one shared with another
            // binding.
            cmb_Map_MRSegCol_URN.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// Same lookup as the URN combo, used for the code column of the same table.
        /// </summary>
        void cmb_Map_MRSegCol_Code_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_MRSegCol_Code.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MR_Seg_MapServer.Text.Trim() == "" || cmb_Mr_Seg_MapDBName.Text.Trim() == "" || cmb_Map_MRSegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MR_Seg_MapServer.Text.Trim(), cmb_Mr_Seg_MapDBName.Text.Trim(), cmb_Map_MRSegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_MRSegCol_Code.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// Same lookup again, used for the data column.
        /// </summary>
        void cmb_Map_MRSegCol_Data_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_MRSegCol_Data.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MR_Seg_MapServer.Text.Trim() == "" || cmb_Mr_Seg_MapDBName.Text.Trim() == "" || cmb_Map_MRSegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MR_Seg_MapServer.Text.Trim(), cmb_Mr_Seg_MapDBName.Text.Trim(), cmb_Map_MRSegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_MRSegCol_Data.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// Category column list for the segmentation table. It requires the segmentation server,
        /// database and table, not the MR ones.
        /// </summary>
        void cmb_Map_SegCol_Category_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_SegCol_Category.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MapServer.Text.Trim() == "" || cmb_MapDBName.Text.Trim() == "" || cmb_Map_SegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MapServer.Text.Trim(), cmb_MapDBName.Text.Trim(), cmb_Map_SegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_SegCol_Category.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// Same lookup as the category combo, used for the code column.
        /// </summary>
        void cmb_Map_SegCol_Code_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_SegCol_Code.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MapServer.Text.Trim() == "" || cmb_MapDBName.Text.Trim() == "" || cmb_Map_SegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MapServer.Text.Trim(), cmb_MapDBName.Text.Trim(), cmb_Map_SegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_SegCol_Code.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// Same lookup, used for the description column.
        /// </summary>
        void cmb_Map_SegCol_Desc_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_SegCol_Desc.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MapServer.Text.Trim() == "" || cmb_MapDBName.Text.Trim() == "" || cmb_Map_SegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MapServer.Text.Trim(), cmb_MapDBName.Text.Trim(), cmb_Map_SegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_SegCol_Desc.DataSource = strArrCols.Clone();
        }


        /// <summary>
        /// Same lookup, used for the value column.
        /// </summary>
        void cmb_Map_SegCol_Value_Enter(object sender, EventArgs e)
        {
            if (cmb_Map_SegCol_Value.Text.Trim() != "")
            {
                return;
            }
            if (cmb_MapServer.Text.Trim() == "" || cmb_MapDBName.Text.Trim() == "" || cmb_Map_SegTable.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields above", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //Get colum names
            string[] strArrCols;
            string strColumns = "";
            strColumns = dl_GetTableColumnNames(cmb_MapServer.Text.Trim(), cmb_MapDBName.Text.Trim(), cmb_Map_SegTable.Text.Trim());

            strArrCols = new string[strColumns.Length];
            strArrCols = strColumns.Split(new Char[] { ',' });

            cmb_Map_SegCol_Value.DataSource = strArrCols.Clone();
        }

        /// <summary>
        /// A new segmentation table makes all four chosen columns invalid.
        /// </summary>
        void cmb_Map_SegTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Map_SegCol_Category.Text = "";
            cmb_Map_SegCol_Code.Text = "";
            cmb_Map_SegCol_Desc.Text = "";
            cmb_Map_SegCol_Value.Text = "";
        }

        /// <summary>
        /// A new MR segmentation table makes the URN, code and data choices invalid.
        /// </summary>
        void cmb_Map_MRSegTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Map_MRSegCol_URN.Text = "";
            cmb_Map_MRSegCol_Code.Text = "";
            cmb_Map_MRSegCol_Data.Text = "";
        }

        /// <summary>
        /// A click runs the same loader as entering the combo, which does nothing once a column is
        /// chosen.
        /// </summary>
        void cmb_Map_MRSegCol_URN_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_Map_MRSegCol_URN_Enter(sender, e);
        }

        void cmb_Map_SegCol_Category_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_Map_SegCol_Category_Enter(sender, e);
        }

        void cmb_Map_SegCol_Code_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_Map_SegCol_Code_Enter(sender, e);
        }

        void cmb_Map_SegCol_Desc_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_Map_SegCol_Desc_Enter(sender, e);
        }

        void cmb_Map_SegCol_Value_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_Map_SegCol_Value_Enter(sender, e);
        }
       #endregion

        #region Setup 4 controls
        /// <summary>
        /// Rebinds the server list on every click. Each combo gets its own copy of str_ArrServers,
        /// because combos bound to one array object share one binding position in the form's
        /// BindingContext and would change selection together.
        /// </summary>
        void cmb_FTI_Server_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_FTI_Server.DataSource = str_ArrServers.Clone();
        }

        void cmb_CCD_Server_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_CCD_Server.DataSource = str_ArrServers.Clone();
        }

        void cmb_ADServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_ADServer.DataSource = str_ArrServers.Clone();
        }

        void cmb_DDServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_DDServer.DataSource = str_ArrServers.Clone();
        }

        void cmb_MapServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_MapServer.DataSource = str_ArrServers.Clone();
        }

        void cmb_MR_Seg_MapServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_MR_Seg_MapServer.DataSource = str_ArrServers.Clone();
        }

        /// <summary>
        /// Fills the database list only while it is empty, so it loads once; later entries keep the
        /// list even if the server or login changes.
        /// </summary>
        void cmb_CCD_CDB_Enter(object sender, EventArgs e)
        {
            if (cmb_CCD_CDB.Items.Count == 0)
            {
                if (txt_CCD_Password.Text.Trim() != "" && txt_CCD_Password.Text.Trim() != txt_CCD_Password.Text)
                {
                    ChangePassword();
                }
                try
                {
                    // Connects to the master database with the server, admin login and password
                    // typed on this panel. Any failure, such as a wrong login, is shown as a
                    // message and leaves the list empty.
                    ConnString = "Data Source=" + cmb_CCD_Server.Text.Trim() + ";Initial Catalog=master"
                                + ";User=" + txt_CCD_AdminLogIn.Text.Trim() + ";password=" + txt_CCD_Password.Text.Trim();
                    // The names from PopulateDBName are cloned before binding, so the combo holds
                    // its own array.
                    cmb_CCD_CDB.DataSource = PopulateDBName(ConnString).Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
        }
        #endregion

        #region PictureBox descriptions
        /// <summary>
        /// Each picture box click shows fixed help text for the field beside it. None of these
        /// handlers read or change form state.
        /// </summary>
        void pb_Email_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Enter the email where the Activation Key should be sent", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        void pb_ReturnKey_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Click the Clipboard icon to copy the Return Key details and paste into the body of an email. Enster 'ElleDex Activation Key Required' in the subject line and send to support@helpdesk.example", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Help for the user registration row, covering the privilege check boxes offered there.
        /// </summary>
        void pb_User_Click(object sender, EventArgs e)
        {
            string strMessage = "Enter the Windows name of the user to be registered\r\n";
            strMessage = strMessage + "on this Licence and select privileges for this user.\r\n";
            strMessage = strMessage + "Check 'IsAdmin' if the user is to be designated 'Administrator'\r\n";
            strMessage = strMessage + "Check 'Zero Counts' to display zeros\r\n";
            strMessage = strMessage + "Check 'Import' to enable 'Import and Compare'";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        void pb_CDB_Click(object sender, EventArgs e)
        {
            string strMessage = "If this is a first installation specify where the 'ElleDex' database should be created.\r\n";
            strMessage = strMessage + "If this is not a first installation you can select from the dropdown to connect\r\n";
            strMessage = strMessage + "to the main 'ElleDex' database or if sample data has been loaded to ElleDex_Trial";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Help for the sample-data choice, naming the two databases the Yes option creates.
        /// </summary>
        void pb_SampleDataHelp_Y_Click(object sender, EventArgs e)
        {
            string strMessage = "The installer can load sample data for trial/training purposes.\r\n";
            strMessage = strMessage + "If you choose 'Yes', two databases will be created:\r\n(1) ElleDex_Trial (5Mb); and\r\n";
            strMessage = strMessage + "(2) ElleDex_SampleData (14Mb).\r\nN.B. ElleDex_Trial is automatically configured to work with ElleDex_SampleData.";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        void pb_SampleDataHelp_N_Click(object sender, EventArgs e)
        {
            string strMessage = "If you choose not to install the sample data, you will need to proceed to\r\n";
            strMessage = strMessage + "configure ElleDex for use with your data before you can use it";
            MessageBox.Show(strMessage, "information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        void pb_LinkDTHelp_Y_Click(object sender, EventArgs e)
        {
            string strMessage = "If you choose 'Yes', the 'ElleDex' database will not be configured.\r\n";
            strMessage = strMessage + "N.B. You will be able to configure it later from the 'Configuration' menu";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        void pb_LinkDTHelp_N_Click(object sender, EventArgs e)
        {
            string strMessage = "If you choose 'No', you will be asked to configure ElleDex to use your data now.\r\n";
            strMessage = strMessage + "N.B. Do you have useable data available (see Admin Manual)?";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Help for the import panel, which asks where constituent records are kept so a mirror
        /// table can hold imported records.
        /// </summary>
        void pb_Imp_Information_Click(object sender, EventArgs e)
        {
            string strMessage = "You may wish to compare an external list, against\r\nyour current records or previously inported records.\r\n";
            strMessage = strMessage + "To do this, you need to tell ElleDex where the records of your 'Constituents' (Names, addresses etc.) are kept.\r\n";
            strMessage = strMessage + "ElleDex will create a mirror of this table to keep imported\r\nrecords and give you comparison options";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Help for the attach list, which explains that removing a column hides it from users and
        /// that it can be restored later.
        /// </summary>
        void pb_ADListHelp_Click(object sender, EventArgs e)
        {
            string strMessage = "Insert in the 'Add' row below all the tables that contain the information users will need\r\nto compile a contact list e.g. names, addresses, sales details etc.\r\n";
            strMessage = strMessage + "ElleDex will display all the columns in the selected tables below.\r\nShould you wish to limit access to certain columns e.g. because they\r\n";
            strMessage = strMessage + "contain sensitive information, select and delete it below.\r\n. Columns removed can always be reinstated later from the 'Configuration menu.";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        void pb_ADTDHelp_Click(object sender, EventArgs e)
        {
            string strMessage = "You can alter columns to display user-fiendly names and\r\ndelete rows so that they are not available in the User Interface";
            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
    }
}
