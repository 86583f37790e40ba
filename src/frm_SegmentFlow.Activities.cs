/*
 * Handles this plan-management form's segment-code deletion, tab navigation, activity/campaign
 * upkeep and the linking of life stage codes to activities. It does this through SqlHelper calls
 * on DatabaseLayer.con against the database named by BusinessLayer.str_Database. Each activity is
 * a SavedExtractions row titled "zAD_Public_" plus its name, with a table of the same name holding
 * URNs. The name is shown without that prefix and gets it back whenever it is used as a key.
 * ActivityMode is shared by Fill_Activity, clearAll, the grid double-click and btnActSave_Click,
 * and it decides whether saving inserts a new activity or only updates the dates of an existing
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;

namespace ElleDex
{
    public partial class frm_SegmentFlow : System.Windows.Forms.Form
    {
        #region "Private Functions"
        /// <summary>
        /// Queues a segment code in the delete grid, pre-ticked. Code, description and criteria are
        /// trimmed before they are stored, so btn_Delete_Click later sends the trimmed code to the
        /// database.
        /// </summary>
        private void Fill_DeleteGrid(string str_Code, string str_Criteria, string str_Description)
        {
            dgv_Delete.Rows.Add(new object[] { null, str_Code.Trim(), str_Description.Trim(), str_Criteria.Trim() });
            // Rows.Count includes any trailing new-row placeholder. With that placeholder present,
            // Count - 1 is the placeholder's index, and int_Count - 1 is the row just added. For
            // example, after the third Add, Count is 4, int_Count is 3, and the cell of row 2 is
            // ticked.
            int int_Count = dgv_Delete.Rows.Count - 1;
            // The tick value is boolean true when running on Mono and the integer 1 otherwise.
            // btn_Delete_Click accepts either form: a value whose text is "1", or one equal to
            // true.
            dgv_Delete.Rows[int_Count - 1].Cells[0].Value = Type.GetType("Mono.Runtime") != null ? (object)true : 1;
        }
        /// <summary>
        /// Reports whether a code is already queued in the delete grid. The case-insensitive
        /// comparison means "ab1" matches a stored "AB1". Stored values are trimmed before
        /// comparing but the argument is not, so callers should pass an already trimmed code.
        /// </summary>
        private bool bl_CodeExist(string str_Code)
        {
            bool bl_CodeExist = false;
            for (int int_RowCount = 0; int_RowCount < dgv_Delete.RowCount; int_RowCount++)
            {
                // Skips rows whose code cell is empty, such as the new-row placeholder, so
                // ToString is never called on a null value.
                if (dgv_Delete[1, int_RowCount].Value != null)
                    if (dgv_Delete[1, int_RowCount].Value.ToString().Trim().ToUpper() == str_Code.ToUpper())
                    {
                        bl_CodeExist = true;
                        break;
                    }
            }
            return bl_CodeExist;
        }
        /// <summary>
        /// Makes a string usable as a single bracket-delimited T-SQL identifier by doubling any
        /// closing bracket. For example, "zAD_Public_a]b" becomes "[zAD_Public_a]]b]". The
        /// activity-table CREATE, DROP and INSERT statements in this file rely on this, because
        /// activity names are typed by the user.
        /// </summary>
        private static string QuoteName(string str_Name)
        {
            return "[" + str_Name.Replace("]", "]]") + "]";
        }
        #endregion
        #region "Control Events"
        #region "Selection Tab"
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            // An empty code in the first row is taken to mean nothing has been queued for
            // deletion.
            if (dgv_Delete[1, 0].Value == null)
            {
                System.Windows.Forms.MessageBox.Show("Please select items from " + BusinessLayer.str_Database + ".dbo.Segmentation by Category to delete records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bool bl_IsDeleted = false;
            if (MessageBox.Show("Do you want to delete selected codes", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return;
            // For each ticked row with a non-blank code, the code is removed from five tables:
            // SegmentationMaster, Tbl_CodeCriteria, Tbl_Selections, Segment_Config and
            // MR_Segmentation. Each delete is a separate statement with no shared transaction, so
            // a failure part-way leaves the earlier deletes in place.
            for (int int_Row = 0; int_Row < dgv_Delete.RowCount; int_Row++)
            {
                if (dgv_Delete[1, int_Row].Value != null)
                    if ((dgv_Delete[0, int_Row].Value.ToString().Trim() == "1" || true.Equals(dgv_Delete[0, int_Row].Value)) && dgv_Delete[1, int_Row].Value.ToString().Trim() != "")
                    {
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where SegmentCode=@Code", new SqlParameter("@Code", dgv_Delete[1, int_Row].Value.ToString().Trim()));
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria where Code=@Code", new SqlParameter("@Code", dgv_Delete[1, int_Row].Value.ToString().Trim()));
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Selections where Code=@Code", new SqlParameter("@Code", dgv_Delete[1, int_Row].Value.ToString().Trim()));
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Segment_Config where Code=@Code", new SqlParameter("@Code", dgv_Delete[1, int_Row].Value.ToString().Trim()));
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where Code=@Code", new SqlParameter("@Code", dgv_Delete[1, int_Row].Value.ToString().Trim()));
                        bl_IsDeleted = true;
                        // Removing the row shifts every later row up by one. Setting int_Row to -1
                        // makes the loop increment restart the scan at row 0, so no shifted row is
                        // skipped. The scan ends after a full pass finds no ticked row left.
                        DataGridViewRow dgvrows = dgv_Delete.Rows[int_Row];
                        dgv_Delete.Rows.Remove(dgvrows);
                        int_Row = -1;
                        continue;
                    }
            }
            if (bl_IsDeleted == true)
            {
                // Re-binds the category list from SegmentationMaster, since the deletions may have
                // removed a category's last code. It then restores the category typed in
                // txt_Category and refreshes the dependent lists and trees.
                cmb_Category.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select distinct Category  from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster order by Category").Tables[0];
                cmb_Category.DisplayMember = "Category";
                cmb_Category.Text = this.txt_Category.Text;
                fill_AC_Category();
                Fill_SegmentCategory();
                Fill_SegmentValue();
                Fill_DrillDown();
                MessageBox.Show("Selected Records deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_Code.Text = "";
                txt_Description.Text = "";
                txt_Criteria.Text = "";
                txt_GetCount.Text = "";
                txt_DDCount.Text = "";
            }
        }
        private void btn_Cancel1_Click(object sender, EventArgs e)
        {
            dgv_Delete.Rows.Clear();
        }

        #endregion
        #region "Guideline Events"
        private void btn_Next1_Click(object sender, EventArgs e)
        {
            // Fill_Activity reloads the grid and resets ActivityMode to "ADD", so the creation tab
            // always opens ready to add a new activity.
            Fill_Activity();
            this.tabControl1.SelectedTab = this.tabPage4;
            this.Text = "Activity/Campaign Creation";
            txtActName.Text = "";
            // The name box is editable again here, because a grid double-click locks it while an
            // existing activity is being edited.
            txtActName.ReadOnly = false;
            dtp_ActStartDate.Value = System.DateTime.Now.Date;
            dtp_ActEndDate.Value = System.DateTime.Now.Date;
        }
        private void btn_Previous1_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage1;
            this.Text = "Plan Management Navigation Panel";
        }
        #endregion
        #region "Guideline Events"
        private void label2_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region "Guideline Events"
        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }
        #endregion
        #region "Guideline Events"
        private void cmb_GrpCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #region "Guideline Events"
        private void btn_GrpPrevious_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage1;
            this.Text = "Plan Management Navigation Panel";
        }
        #endregion
        #region "Guideline Events"

        private void dgv_GrpAll_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

        }
        #endregion
        #region "Guideline Events"
        private void dgv_GrpAll_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clears the form-level bl_IsDeleted flag, which is a different variable from the
            // local of the same name in btn_Delete_Click.
            bl_IsDeleted = false;
        }
        #endregion
        #region "Guideline Events"
        private void dgv_GrpAll_MouseDown(object sender, MouseEventArgs e)
        {
            bl_IsDeleted = false;
        }
        #endregion
        #region "Control Events"
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            txt_Code.Text = "";
            txt_Description.Text = "";
            txt_Criteria.Text = "";
            txt_GetCount.Text = "";
            txt_DDCount.Text = "";
            txt_SgvalCount.Text = "";
            txt_SgmtValFrom.Text = "";
            txt_SgmtValTo.Text = "";
            chk_SgmtValDtFrom.Checked = false;
            chk_SgValDtTo.Checked = false;
            chk_SgValFrom.Checked = false;
            chk_SgValTo.Checked = false;
            // Clears the rows of Dt_DrillDown along with the include and exclude grids, so the
            // drill-down and selection criteria start empty.
            Dt_DrillDown.Rows.Clear();
            dgv_Include.Rows.Clear();
            dgv_Exclude.Rows.Clear();
        }

        private void rad_Edit_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void tvw_SgmtCategory_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the node under the pointer whatever mouse button is pressed. This means a
            // right-click also moves SelectedNode before other handlers read it.
            tvw_SgmtCategory.SelectedNode = tvw_SgmtCategory.GetNodeAt(e.X, e.Y);
        }
        private void tvw_Drilldown_MouseDown(object sender, MouseEventArgs e)
        {
            tvw_Drilldown.SelectedNode = tvw_Drilldown.GetNodeAt(e.X, e.Y);
        }

        
        #endregion
    
        #region "Guideline Events"

        private void btn_GrpNext_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage4;
            this.Text = "Activity/Campaign Creation";
        }
        #endregion
        #endregion

        #region "Life Stage Code and Activity"

        private void btnLtjPrevious_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage1;
            this.Text = "Plan Management Navigation Panel";
        }

        private void btnLTJNext_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage5;
            // The activity checklist and category list are reloaded each time this tab is entered,
            // so activities added on the previous tab appear there.
            Fill_LSCActivity();
            Fill_ActivityChkList();
            fill_AC_Category();
            this.Text = "Activity/Campaign Code Relation";
        }
        #endregion
        #region "Activity Planning"
        private void btnATPrevious_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage1;
            this.Text = "Plan Management Navigation Panel";
        }
        
        /// <summary>
        /// Saves the activity in the name and date boxes. In "ADD" mode it inserts a new activity;
        /// in any other mode it updates the dates of the activity with that name. Any exception
        /// from the database is shown in a message box rather than propagated.
        /// </summary>
        private void btnActSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtActName.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter Activity/Campaign Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtActName.Focus();
                    return;
                }
                // Equal start and end dates are allowed; only a start later than the end is
                // rejected.
                if (dtp_ActStartDate.Value > dtp_ActEndDate.Value)
                {
                    MessageBox.Show("Activity Start Date should be less than the Activity End date", "Message");
                    return;
                }
                // Finds tasks tied to the activity by joining tbl_Task on TRID, using the prefixed
                // title as the key. When one exists, only the first row's end date is checked: the
                // new end date may not be earlier than it. For example, a stored EndDate of the
                // 20th rejects a new end date of the 15th but accepts the 25th.
                DataSet Tasks = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select DS.enddate from " + BusinessLayer.str_Database + ".dbo.SavedExtractions DS inner join " + BusinessLayer.str_Database + ".dbo.tbl_Task TT on DS.TRID = TT.TRID where LTRIM(RTRIM(Title)) =@Title", new SqlParameter("@Title", "zAD_Public_" + txtActName.Text.Trim()));
                if (Tasks.Tables.Count > 0 && Tasks.Tables[0].Rows.Count > 0)
                {
                    if (dtp_ActEndDate.Value < Convert.ToDateTime(Tasks.Tables[0].Rows[0]["EndDate"]))
                    {
                        MessageBox.Show("Activity end date an not be modified as Task(s) related to it.", "Message");
                        return;
                    }
                }
                string str = "";
                if (ActivityMode == "ADD")
                {
                    str = "insert into " + BusinessLayer.str_Database + ".dbo.SavedExtractions (TITLE, DATE_TIME, CurrentUser, [Status], StartDate, EndDate) VALUES (@Title,GetDate(),@CurrentUser, 'Public', @StartDate, @EndDate)";
                    // Dates are sent as "dd/MM/yyyy" text, not DateTime parameters, so the server
                    // converts them according to its own date settings.
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@Title", "zAD_Public_" + txtActName.Text.Trim()), new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser), new SqlParameter("@StartDate", dtp_ActStartDate.Value.ToString("dd/MM/yyyy")), new SqlParameter("@EndDate", dtp_ActEndDate.Value.ToString("dd/MM/yyyy")));
                    // Each new activity also gets a same-named table with one nullable URN column.
                    // btnSaveLscAct_Click later drops it and recreates it with URN and Code
                    // columns when the first life stage code is linked.
                    str = "Create Table " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + txtActName.Text.Trim()) + "  ([URN] [int] NULL) ON [PRIMARY]";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str);
                }
                else
                {
                    // The update matches on TITLE exactly. The name box is read-only in edit mode,
                    // so the title cannot change and the row being edited is the one updated.
                    str = "update " + BusinessLayer.str_Database + ".dbo.SavedExtractions Set StartDate =@StartDate, EndDate =@EndDate Where TITLE =@Title";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str, new SqlParameter("@StartDate", dtp_ActStartDate.Value.ToString("dd/MM/yyyy")), new SqlParameter("@EndDate", dtp_ActEndDate.Value.ToString("dd/MM/yyyy")), new SqlParameter("@Title", "zAD_Public_" + txtActName.Text.Trim()));
                }
                MessageBox.Show("Activity saved successfully");
                txtActName.ReadOnly = false;
                // Refreshing the grid and calling clearAll both put ActivityMode back to "ADD" for
                // the next save.
                Fill_Activity();
                clearAll();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
            }
        }


        private void Fill_Activity()
        {
            try
            {
                DatabaseLayer db = new DatabaseLayer();
                DataSet objDataSet = new DataSet();
                // The displayed name drops the first four characters of TITLE, then removes
                // "public_". For "zAD_Public_Spring", SUBSTRING from position 5 gives
                // "Public_Spring". Under a case-insensitive collation, REPLACE then leaves
                // "Spring". Only rows with Status 'Public' are listed.
                objDataSet.Tables.Add(db.Fill_DataTable("select DS.TRID as ActivityId, REPLACE(SUBSTRING( TITLE,5,LEN(TITLE)),'public_','') as 'Activity / Campaign Name', StartDate as 'Start Date', EndDate  as 'End Date' from " + BusinessLayer.str_Database + ".dbo.SavedExtractions DS where Status is not null and Status = 'Public'", DatabaseLayer.con, BusinessLayer.str_Database + ".dbo.SavedExtractions"));
                // The DataTable is added under the name passed to Fill_DataTable, and that same
                // name is used to pick it out for binding.
                dg_Activity.DataSource = objDataSet.Tables[BusinessLayer.str_Database + ".dbo.SavedExtractions"];
                // The widths assume the query's four columns in order: id, name, start date, end
                // date.
                dg_Activity.Columns[0].Width = 80;
                dg_Activity.Columns[1].Width = 335;
                dg_Activity.Columns[2].Width = 110;
                dg_Activity.Columns[3].Width = 110;
                for (int intCol = 0; intCol < dg_Activity.Columns.Count; intCol++)
                {
                    dg_Activity.Columns[intCol].ReadOnly = true;
                }
                // Reloading the list ends any edit in progress, so the next save inserts.
                ActivityMode = "ADD";
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
            }
        }

        /// <summary>
        /// Resets the activity fields and the task-planning fields, and returns ActivityMode to
        /// "ADD". It does not unlock the name box; callers that need it editable set ReadOnly
        /// themselves.
        /// </summary>
        private void clearAll()
        {
            txtActName.Text = "";
            dtp_ActStartDate.Value = System.DateTime.Now.Date;
            dtp_ActEndDate.Value = System.DateTime.Now.Date;
            ActivityMode = "ADD";
            txt_CPCompletion.Text = "";
            txt_CPDependencies.Text = "";
            txt_CPDuration.Text = "";
            txt_CPEffort.Text = "";
            txt_CPNotes.Text = "";
            txt_CPPriority.Text = "";
            txt_CPTaskDesc.Text = "";
            txt_CPTaskName.Text = "";
            DTP_CPEndDate.Value = System.DateTime.Now.Date;
            DTP_CPStartDate.Value = System.DateTime.Now.Date;
            DTP_CPDeadline.Value = System.DateTime.Now.Date;
            dg_CPResources.Rows.Clear();
        }


        private void btnActCancel_Click(object sender, EventArgs e)
        {
            txtActName.ReadOnly = false;
            clearAll();
        }
        #endregion 
        #region "Activity/Campaign Definition"

        /// <summary>
        /// Loads a double-clicked activity for editing. The mode moves from "ADD" (set by clearAll)
        /// to "EDIT", and becomes "UPDATE" only once a non-blank name has been loaded. Either
        /// non-"ADD" value makes btnActSave_Click update rather than insert.
        /// </summary>
        private void dg_Activity_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                clearAll();
                ActivityMode = "EDIT";
                if (dg_Activity.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() != "")
                {
                    txtActName.Text = dg_Activity.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                    // The name is the key for the update and is re-prefixed with "zAD_Public_", so
                    // it is locked while editing.
                    txtActName.ReadOnly = true;
                    try
                    {
                        // A date that fails to parse is ignored, leaving the picker at today's
                        // date as set by clearAll.
                        dtp_ActStartDate.Value = Convert.ToDateTime(dg_Activity.Rows[e.RowIndex].Cells[2].Value.ToString().Trim());
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        dtp_ActEndDate.Value = Convert.ToDateTime(dg_Activity.Rows[e.RowIndex].Cells[3].Value.ToString().Trim());
                    }
                    catch (Exception)
                    { }
                    ActivityMode = "UPDATE";
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
            }
        }
        #endregion
        #region "Lifestage Code and Activity"

        /// <summary>
        /// Lists every public activity in the checklist with the "zAD_Public_" prefix removed.
        /// btnSaveLscAct_Click adds the prefix back to each checked item.
        /// </summary>
        private void Fill_ActivityChkList()
        {
            try
            {
                chkActivity.Items.Clear();
                DatabaseLayer db = new DatabaseLayer();
                DataSet objDataSet = new DataSet();
                chkActivity.Items.Clear();
                objDataSet.Tables.Add(db.Fill_DataTable("Select TRID,  Replace(TITLE,'zAD_Public_','') as 'Activity/Campaign Name' from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where Status = 'Public'", DatabaseLayer.con, BusinessLayer.str_Database + ".dbo.SavedExtractions"));
                for (int int_ctr = 0; int_ctr < objDataSet.Tables[BusinessLayer.str_Database + ".dbo.SavedExtractions"].Rows.Count; int_ctr++)
                {
                    chkActivity.Items.Add(objDataSet.Tables[BusinessLayer.str_Database + ".dbo.SavedExtractions"].Rows[int_ctr]["Activity/Campaign Name"].ToString());
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
            }
        }

        /// <summary>
        /// Fills the life stage code list with the distinct segment codes of a category. An empty
        /// argument falls back to the category chosen in cmb_AC_Category.
        /// </summary>
        private void Fill_LifeStageCode(string Value)
        {
            if (Value == "")
                Value = cmb_AC_Category.Text;
            DatabaseLayer db = new DatabaseLayer();
            DataSet objds_selection = new DataSet();
            cmbLSC.Items.Clear();
            // The category is embedded as a literal with single quotes doubled, so a name like
            // "Men's" becomes 'Men''s'. Both sides of the comparison are trimmed. The column is
            // aliased "code" and read back as "CODE", which works because the DataTable column
            // lookup falls back to a case-insensitive match.
            objds_selection.Tables.Add(db.Fill_DataTable("select distinct Segmentcode as code from " + BusinessLayer.str_Database + ".dbo.segmentationmaster where Ltrim(rtrim(category)) = Ltrim(rtrim('" + (Value ?? "").Replace("'", "''") + "')) order by SegmentCode", DatabaseLayer.con, "LTJ"));
            for (int intCnt = 0; intCnt < objds_selection.Tables["LTJ"].Rows.Count; intCnt++)
            {
                cmbLSC.Items.Add(objds_selection.Tables["LTJ"].Rows[intCnt]["CODE"].ToString());
            }
            try
            {
                // Selects the first code. Setting the index on an empty list throws, and the empty
                // catch leaves the list with no selection.
                cmbLSC.SelectedIndex = 0;
            }
            catch (Exception)
            { }
        }
        #endregion
        #region "Events for Activity and LifeStage Definition"

        /// <summary>
        /// Links the chosen life stage code to every checked activity. For each one, it refills the
        /// activity's table with the URNs segmented under that code, records the pair in
        /// Tbl_LscActivity, and appends the code's definition to the activity's SavedExtractions
        /// row.
        /// </summary>
        private void btnSaveLscAct_Click(object sender, EventArgs e)
        {
            if (cmbLSC.Text.Trim()== "")
            {
                MessageBox.Show("Please select Life Stage Codes", "Message");
                return;
            }
            if (chkActivity.CheckedItems.Count==0)
            {
                MessageBox.Show("Please select atleast one Activity", "Message");
                return;
            }

            string str_Qry;
            // All checked activities are checked for an existing link before anything is written.
            // A single duplicate therefore stops the whole batch, with nothing saved for any
            // activity.
            for (int int_ctr = 0; int_ctr < chkActivity.CheckedItems.Count; int_ctr++)
            {
                str_Qry = "SELECT DISTINCT COUNT(*) from " + BusinessLayer.str_Database + ".dbo.Tbl_LscActivity where LSCode = @LSCode and Activity=@Activity";
                int int_RecCount = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Qry, new SqlParameter("@LSCode", cmbLSC.Text), new SqlParameter("@Activity", "zAD_Public_" + chkActivity.CheckedItems[int_ctr].ToString())).ToString());
                if (int_RecCount > 0)
                {
                    MessageBox.Show("Relationship between Activity/Campaign '" + chkActivity.CheckedItems[int_ctr].ToString().Trim() + "' and Life Stage Code '" + cmbLSC.Text.Trim() + "' already exist", "Message");
                    return;
                }
            }
            // Reads the code's Segment_config row to build the INCL fragment. Fields are joined
            // with "@", the COUNT value is repeated four times and once more after the repeated
            // code, and the fragment ends with "#". With no config row, QryInc stays empty and
            // INCL is left as it was.
            DataSet objds_QryDef = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select * from " + BusinessLayer.str_Database + ".dbo.Segment_config where LTRIM(RTRIM(code)) =@Code", new SqlParameter("@Code", cmbLSC.Text.Trim()));
            string QryInc = "";
            string strLstCols = "";
            if (objds_QryDef.Tables[0].Rows.Count > 0)
            {
                QryInc = "1@" + objds_QryDef.Tables[0].Rows[0]["CATEGORY"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["CODE"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["DESCRIPTION"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["COUNT"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["COUNT"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["COUNT"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["COUNT"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["ValueType"].ToString().Trim() + "@@@" + objds_QryDef.Tables[0].Rows[0]["Code"].ToString().Trim() + "@" + objds_QryDef.Tables[0].Rows[0]["COUNT"].ToString().Trim() + "@#";
            }
            // LST_COLS is set to this same fixed layout for every linked activity, with only the
            // database name varying.
            strLstCols = "MR_Segmentation.Code@@@@@@" + BusinessLayer.str_Database.Trim() + "@@MR_Segmentation.Code@varchar@#";
            DataSet objDs = new DataSet();
            string SQLQry = "";
            DataSet objds_Extraction = new DataSet();
            for (int SelCnt = 0; SelCnt < chkActivity.CheckedItems.Count; SelCnt++)
            {
                // An activity whose SavedExtractions row cannot be found is skipped, and no link
                // or table change is made for it.
                objds_Extraction = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where LTrim(RTrim(Title)) = @Title", new SqlParameter("@Title", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()));
                if (objds_Extraction.Tables[0].Rows.Count > 0)
                {

                    // An empty LST_COLS means no code has been linked yet. The single-URN table
                    // created at activity creation is replaced by a URN/Code table, which is then
                    // filled.
                    if (objds_Extraction.Tables[0].Rows[0]["LST_COLS"].ToString() == "")
                    {
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()));
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Create Table " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()) + " (URN int, Code varchar(30))");
                        SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()) + "(URN, Code) select AR_URN, Code from "+ BusinessLayer.str_Database + ".dbo.mr_segmentation where Code = @Code";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Code", cmbLSC.Text));
                        SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_LscActivity(LSCode, Activity) Values (@LSCode,@Activity  )";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@LSCode", cmbLSC.Text), new SqlParameter("@Activity", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString()));
                        // INCL accumulates one fragment per linked code because each link appends
                        // to the trimmed existing value. LST_COLS is simply overwritten.
                        SQLQry = "update " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET INCL = isnull(RTRIM(INCL),'')  + @Incl, LST_COLS =@LstCols where LTRIM(RTRIM(TITLE)) = @Title";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Incl", QryInc), new SqlParameter("@LstCols", strLstCols), new SqlParameter("@Title", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim())); 
                    }
                    else
                    {
                        // Reads the existing table's columns from syscolumns, matching the object
                        // name with LIKE. If no columns come back, nothing is written for this
                        // activity, including the Tbl_LscActivity link row.
                        objDs = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, " select * from syscolumns where id in (select ID from sysobjects where name like @Name)", new SqlParameter("@Name", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()));
                        if (objDs.Tables.Count > 0 && objDs.Tables[0].Rows.Count > 0)
                        {
                            // Any layout other than the two columns is handled by creating the
                            // two-column table afresh and then filling it.
                            if (objDs.Tables[0].Rows.Count != 2)
                            {
                                string str = "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim();
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".dbo." + QuoteName(str));
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Create Table " + BusinessLayer.str_Database + ".dbo." + QuoteName(str) + " (URN int, Code varchar(30))");
                                SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()) + "(URN, Code) select AR_URN, Code from " + BusinessLayer.str_Database + ".dbo.mr_segmentation where Code = @Code";
                                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Code", cmbLSC.Text));
                            }
                            else
                            {
                                string str;
                                // Only a table whose first and second returned columns are URN and
                                // CODE keeps its rows. New URNs are appended, so an activity
                                // linked to several codes holds rows for each of them.
                                if (objDs.Tables[0].Rows[0]["name"].ToString().ToUpper() == "URN" && objDs.Tables[0].Rows[1]["name"].ToString().ToUpper() == "CODE")
                                {
                                    SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()) + "(URN, Code) select AR_URN, Code from " + BusinessLayer.str_Database + ".dbo.mr_segmentation where Code = @Code";
                                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Code", cmbLSC.Text));
                                }
                                else
                                {
                                    str = "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim();
                                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".dbo." + QuoteName(str));
                                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Create Table " + BusinessLayer.str_Database + ".dbo." + QuoteName(str) + " (URN int, Code varchar(30))");
                                    SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo." + QuoteName("zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim()) + "(URN, Code) select AR_URN, Code from " + BusinessLayer.str_Database + ".dbo.mr_segmentation where Code =@Code";
                                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Code", cmbLSC.Text));
                                }
                            }
                            // The link row and metadata update run for every layout.
                            SQLQry = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_LscActivity(LSCode, Activity) Values (@LSCode,@Activity  )";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@LSCode", cmbLSC.Text), new SqlParameter("@Activity", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString()));
                            SQLQry = "update " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET INCL = isnull(RTRIM(INCL),'')  + @Incl, LST_COLS =@LstCols where LTRIM(RTRIM(TITLE)) = @Title";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, SQLQry, new SqlParameter("@Incl", QryInc), new SqlParameter("@LstCols", strLstCols), new SqlParameter("@Title", "zAD_Public_" + chkActivity.CheckedItems[SelCnt].ToString().Trim())); 
                        }
                    }
                }
                // The loop reuses objDs, so it is cleared here before the next activity is
                // processed.
                objDs = null;
            }
            MessageBox.Show("Code succesfully related to Activity", "Message");
            // Reloads the relations, the checklist (which clears its ticks) and the form fields
            // after the whole batch is done.
            Fill_LSCActivity();
            Fill_ActivityChkList();
            clearAll();
        }
        #endregion
    }
}
