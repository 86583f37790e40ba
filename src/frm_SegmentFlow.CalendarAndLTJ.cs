/*
 * Fills the planning views of this form from the database and handles the segmentation
 * drag-and-drop. loadCalendar reads cmb_CPlanner.SelectedIndex and picks one of three queries: all
 * public activities, activities matched by the include and exclude nodes of Tvw_InEx, or tasks of
 * the resources listed in Tvw_Resources. It passes the query's min and max dates to ShowCalendar,
 * then writes a header row per group and paints each task's days as a run of blue cells. Dragging
 * a node from tvw_LTJ onto dg_LTJ adds a row to Dt_LTJ using metadata from Ds.Tables["Tbl_LTJ"],
 * and clicking an operator or value cell then places a ComboBox or DateTimePicker inside that
 * cell's text box. The handlers share form fields such as DragNode, LastDragData, cmbLTJ,
 * hitTestGrid and dtp_ctrl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElleDex
{
    public partial class frm_SegmentFlow : Form
    {
         #region region / partial class frm_SegmentFlow - To Fill LSC Activity Grid
        /// <summary>
        /// Rebuilds dg_LscCode_Activity from SavedExtractions rows joined on Title to
        /// tbl_LscActivity.Activity, numbering rows with ROW_NUMBER ordered by TRID. The grid shows
        /// three read-only columns: S.No., Code and the activity name.
        /// </summary>
        private void Fill_LSCActivity()
        {
            // Columns are cleared before rebinding so the grid regenerates them from the new
            // table; the index-based width and ReadOnly settings below rely on columns 0, 1 and 2
            // following the SELECT order.
            dg_LscCode_Activity.Columns.Clear();
            DatabaseLayer dbLayer = new DatabaseLayer();
            DataSet dsActivity = new DataSet();
            // Titles are trimmed and the "zAD_Public_" prefix is removed for display only; the
            // join itself compares the untrimmed Title to Activity.
            dsActivity.Tables.Add(dbLayer.Fill_DataTable("Select ROW_NUMBER()OVER (ORDER BY TRID)  as 'S.No.', LTRIM(RTRIM(LSCode)) 'Code', Replace(LTRIM(RTRIM(TITLE)),'zAD_Public_','') as 'Activity/Campaign Name' from " + BusinessLayer.str_Database + ".dbo.SavedExtractions DS inner join " + BusinessLayer.str_Database + ".dbo.tbl_LscActivity TL on DS.Title = TL.Activity ORDER BY TRID", DatabaseLayer.con, "Tbl_LscActivity"));
            dg_LscCode_Activity.DataSource = dsActivity.Tables["Tbl_LscActivity"];
            dg_LscCode_Activity.Columns[1].Width = 140;
            dg_LscCode_Activity.Columns[0].Width = 70;
            dg_LscCode_Activity.Columns[2].Width = 260;
            dg_LscCode_Activity.Columns[1].ReadOnly = true;
            dg_LscCode_Activity.Columns[0].ReadOnly = true;
            dg_LscCode_Activity.Columns[2].ReadOnly = true;
        }
        #endregion

        #region region / partial class frm_SegmentFlow - To Load Calendar in Chart Planner
        /// <summary>
        /// Builds the day-by-day planner in dgv_Calendar. Each mode calls ShowCalendar once to
        /// create the day columns, then appends a group header row and one row per task, writing
        /// the task name into the first painted cell. Day columns before dtp_CPCalStartdate are
        /// hidden, and every cell is made read-only at the end. Any exception is shown in a message
        /// box, which leaves the grid as far as it was built.
        /// </summary>
        private void loadCalendar()
        {
            try
            {
                // Mode 0 covers every activity whose status is 'Public' and that has both a start
                // and an end date.
                if (cmb_CPlanner.SelectedIndex == 0)
                {
                    // Only Title comes from SavedExtractions; startDate, EndDate and TaskName come
                    // from Tbl_Task. Because of the left join, an activity with no tasks still
                    // yields one row with null task columns, and that row becomes an empty task
                    // row below.
                    string str_Sql = "select DS.Title,  TT.*  from SavedExtractions DS Left join Tbl_Task TT on DS.TRID = TT.TRID where DS.Status is not null and DS.status = 'Public' and DS.startDate is not null and DS.EndDate is not Null order by TT.TRID";
                    DataSet ds = new DataSet();
                    ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);
                    // The range uses the activities' own dates, so the day columns span from the
                    // earliest public activity start to the latest public activity end.
                    str_Sql = "select min(DS.StartDate), max(DS.EndDate)  from SavedExtractions DS where DS.Status is not null and DS.status = 'Public' and DS.startDate is not null and DS.EndDate is not Null ";
                    DataSet ds1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);


                    // MIN and MAX over no rows return a single row of nulls, which ToString turns
                    // into "". In that case the calendar is built for the single picker day and no
                    // rows are added.
                    if (ds1.Tables[0].Rows[0][0].ToString() == "" || ds1.Tables[0].Rows[0][1].ToString() == "")
                    {
                        ShowCalendar(dtp_CPCalStartdate.Value, dtp_CPCalStartdate.Value, "Activity Name");
                        return;
                    }
                    // The column search below matches HeaderText against dates formatted
                    // "dd/MM/yyyy", so this call must produce day headers in that form.
                    ShowCalendar(Convert.ToDateTime(ds1.Tables[0].Rows[0][0].ToString()), Convert.ToDateTime(ds1.Tables[0].Rows[0][1].ToString()), "Activity Name");

                    // k is the column being painted, m marks whether the task name has been
                    // written yet, l is the index of the row being filled, and str_Title holds the
                    // title of the current group.
                    int k = 0;
                    int m = 0;
                    string str_Title = "";
                    int l = 0;

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // A header row is added whenever the title differs from that of the
                        // previous result row. Rows are ordered by TRID, so all tasks of one
                        // activity appear together under a single header.
                        if (str_Title == "" || str_Title != ds.Tables[0].Rows[i]["Title"].ToString().Trim())
                        {
                            // l is used as the index of the row just appended, which only holds if
                            // dgv_Calendar has no rows when the loop starts.
                            dgv_Calendar.Rows.Add();
                              dgv_Calendar.Rows[l].Cells[0].Value = ds.Tables[0].Rows[i]["Title"].ToString().Trim().Replace("zAD_Public_", "");

                            str_Title = ds.Tables[0].Rows[i]["Title"].ToString().Trim();
                            l++;
                        }
                        //Show Expected Task
                        dgv_Calendar.Rows.Add();
                        // A task with no start date, including the placeholder row from the left
                        // join, stays as a blank row.
                        if (ds.Tables[0].Rows[i]["startDate"].ToString().Trim() != "")
                        {
                            // The start column is the task's own start date when that falls on or
                            // after the picker date, and the picker date's column otherwise. If no
                            // header matches, k keeps the value left over from the previous task.
                            if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) >= dtp_CPCalStartdate.Value)//Start date >= Selected dAte
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    // Every column is also set read-only while it is scanned.
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]).ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }
                            // The painting start is the later of the task start and the picker
                            // date. For example, with a picker date of 05/03 and a task running
                            // 03/03–07/03, painting starts at 05/03 and colours three cells: 05,
                            // 06 and 07.
                            if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                            {
                                DateTime STrt_Dt = new DateTime();
                                if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) <= dtp_CPCalStartdate.Value)
                                {
                                    STrt_Dt = dtp_CPCalStartdate.Value;
                                }
                                else
                                {
                                    STrt_Dt = Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]);
                                    
                                }
                                m = 0;
                                // The end date is inclusive, and k moves one column per day, so
                                // consecutive columns are assumed to be consecutive days. A task
                                // that ends before the picker date paints nothing.
                                for (; STrt_Dt <= Convert.ToDateTime(ds.Tables[0].Rows[i]["EndDate"]); STrt_Dt = STrt_Dt.AddDays(1))
                                {
                                    dgv_Calendar.Rows[l].Cells[k].Style.BackColor = Color.Blue;
                                    // Only the first painted cell gets the task name, in white
                                    // text on the blue background.
                                    if (m == 0)
                                    {
                                        dgv_Calendar.Rows[l].Cells[k].Value = ds.Tables[0].Rows[i]["TaskName"].ToString().Trim();
                                        dgv_Calendar.Rows[l].Cells[k].Style.ForeColor = Color.White;
                                        m = 1;
                                    }
                                    k++;
                                }
                            }
                        }
                        // l moves past the task row whether or not it was painted.
                        l++;
                    }

                    // Day columns are hidden from column 1 onwards, leaving the name column alone,
                    // up to the picker date's column. If the picker date has no column, every day
                    // column is hidden.
                    for (int q = 1; q < dgv_Calendar.Columns.Count; q++)
                    {
                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                        {
                            break;
                        }
                        else
                        {
                            dgv_Calendar.Columns[q].Visible = false;
                        }
                    }
                }
                else if (cmb_CPlanner.SelectedIndex == 1)
                {
                    // Mode 1 builds a LIKE filter from Tvw_InEx. Nodes with a LightGreen back
                    // colour go into the INCL list and all other nodes go into the EXCL list,
                    // using the text between '[' and ']' of each node.
                    string str_IN = "INCL like '";
                    string str_EX = "EXCL like '";

                    for (int i = 0; i < Tvw_InEx.Nodes.Count; i++)
                    {
                        if (Tvw_InEx.Nodes[i].BackColor==Color.LightGreen)
                        {
                            // A node text without '[' makes Split(...)[1] throw, which the outer
                            // catch reports. Single quotes are doubled so the text stays inside
                            // the SQL literal.
                            str_IN = str_IN + "@" + Tvw_InEx.Nodes[i].Text.Split('[')[1].Replace("]", "").Replace("'", "''") + "@','";
                        }
                        else
                        {
                            str_EX = str_EX + "@" + Tvw_InEx.Nodes[i].Text.Split('[')[1].Replace("]", "").Replace("'", "''") + "@','";
                        }
                    }

                    // With no included nodes the string still holds only its prefix, so it is
                    // emptied and the trimming step below is skipped.
                    if (str_IN.Trim() == "INCL like '")
                    {
                        str_IN = "";
                    }
                    
                    if (str_IN.Trim() != "")
                    {
                        // Worked trace for included texts x and y: "INCL like '@x@','@y@','" loses
                        // its trailing ",'" to give "INCL like '@x@','@y@'". The wildcards turn
                        // that into "INCL like '%@x@%','%@y@%'", and the comma becomes "INCL like
                        // '%@x@%' or INCL like '%@y@%'".
                        str_IN = str_IN.Substring(0, str_IN.Length - 2);
                        str_IN=str_IN.Replace("'@","'%@").Replace("@'","@%'");
                        str_IN = str_IN.Replace(",", " or INCL like ");
                    }
                    
                    if (str_EX.Trim() == "EXCL like '")
                    {
                        str_EX = "";
                    }
                    
                    if (str_EX.Trim() != "")
                    {
                        // The same three steps as for the include list, applied to the EXCL
                        // column.
                        str_EX = str_EX.Substring(0, str_EX.Length - 2);
                        str_EX = str_EX.Replace("'@", "'%@").Replace("@'", "@%'");
                        str_EX = str_EX.Replace(",", " or EXCL like ");
                    }

                    // The two lists are joined with Or, so the subquery returns titles that match
                    // any pattern from either list.
                    if (str_IN.Trim() != "" && str_EX.Trim() != "")
                        str_EX = " Or " + str_EX;
                    // With no nodes in Tvw_InEx at all, an empty one-day calendar is shown.
                    if (str_IN.Trim() == "" && str_EX.Trim() == "")
                    {
                        ShowCalendar(dtp_CPCalStartdate.Value, dtp_CPCalStartdate.Value, "Activity Name"); return;
                    }

                    string str_Title = "";
                    if (str_IN.Trim() != "" || str_EX.Trim() != "")
                    {
                        // This string becomes a subquery placed inside the IN (...) of both
                        // queries below.
                        str_Title = "Select Title from SavedExtractions Where " + str_IN + "  " + str_EX + " ";
                    }

                    string str_Sql = "select title, tt.*  from SavedExtractions ds left join tbl_task tt on ds.trid = tt.trid where ltrim(rtrim(title)) in( " + str_Title + ") and DS.Startdate is not null and DS.enddate is not null and DS.Status is not null and DS.status = 'Public' order by tt.trid";
                    DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);
                    str_Sql = "select min(DS.startdate), max(DS.enddate)  from SavedExtractions ds where ltrim(rtrim(title)) in( " + str_Title + ") and DS.Startdate is not null and DS.enddate is not null and DS.Status is not null and DS.status = 'Public' ";
                    DataSet ds1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);

                    
                    
                    // Only the MIN column is checked; it is empty when no public, dated activity
                    // matches the filter.
                    if (ds1.Tables[0].Rows[0][0].ToString().Trim() == "")
                    {
                        ShowCalendar(dtp_CPCalStartdate.Value, dtp_CPCalStartdate.Value, "Activity Name");
                        return;
                    }
                    ShowCalendar(Convert.ToDateTime(ds1.Tables[0].Rows[0][0].ToString()), Convert.ToDateTime(ds1.Tables[0].Rows[0][1].ToString()), "Activity Name");

                    int k = 0;
                    int m = 0;
                    string str_Title1 = "";
                    int l = 0;

                    // Row building is the same as in mode 0: a header row for each new title, then
                    // one painted row per task.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (str_Title1 == "" || str_Title1 != ds.Tables[0].Rows[i]["Title"].ToString().Trim())
                        {
                            dgv_Calendar.Rows.Add();
                            dgv_Calendar.Rows[l].Cells[0].Value = ds.Tables[0].Rows[i]["Title"].ToString().Trim().Replace("zAD_Public_", "");

                            str_Title1 = ds.Tables[0].Rows[i]["Title"].ToString().Trim();
                            l++;
                        }
                        //Show Expected Task
                        dgv_Calendar.Rows.Add();
                        if (ds.Tables[0].Rows[i]["startDate"].ToString().Trim() != "")
                        {
                            if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) >= dtp_CPCalStartdate.Value)//Start date >= Selected dAte
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]).ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }
                            // Same clamping and painting as in mode 0: painting starts at the
                            // later of the task start and the picker date and runs to the end date
                            // inclusive.
                            if (ds.Tables[0].Rows[i]["startDate"].ToString().Trim() != "")
                            {
                                DateTime STrt_Dt = new DateTime();
                                if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) <= dtp_CPCalStartdate.Value)
                                {
                                    STrt_Dt = dtp_CPCalStartdate.Value;
                                }
                                else
                                {
                                    STrt_Dt = Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]);

                                }
                                m = 0;
                                for (; STrt_Dt <= Convert.ToDateTime(ds.Tables[0].Rows[i]["EndDate"]); STrt_Dt = STrt_Dt.AddDays(1))
                                {
                                    dgv_Calendar.Rows[l].Cells[k].Style.BackColor = Color.Blue;
                                    if (m == 0)
                                    {
                                        dgv_Calendar.Rows[l].Cells[k].Value = ds.Tables[0].Rows[i]["TaskName"].ToString().Trim();
                                        dgv_Calendar.Rows[l].Cells[k].Style.ForeColor = Color.White;
                                        m = 1;
                                    }
                                    k++;
                                }
                            }
                        }
                        l++;
                    }
                    // Hides the day columns before the picker date, as in mode 0.
                    for (int q = 1; q < dgv_Calendar.Columns.Count; q++)
                    {
                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                        {
                            break;
                        }
                        else
                        {
                            dgv_Calendar.Columns[q].Visible = false;
                        }
                    }
                }
                else if (cmb_CPlanner.SelectedIndex == 2)
                {
                    // Mode 2 builds a quoted list from every node in Tvw_Resources. For example,
                    // nodes Ann and Bob give "'Ann','Bob','", and trimming the last two characters
                    // leaves "'Ann','Bob'".
                    string str_Resource = "'";
                    for (int i = 0; i < Tvw_Resources.Nodes.Count; i++)
                    {
                        str_Resource = str_Resource + Tvw_Resources.Nodes[i].Text.Replace("'", "''") + "','";
                    }
                    // With no nodes the string is just "'", and an empty one-day calendar is shown
                    // with the "Resource Name" heading.
                    if (str_Resource.Trim() == "" || str_Resource.Trim() == "'")
                    {
                        ShowCalendar(dtp_CPCalStartdate.Value, dtp_CPCalStartdate.Value, "Resource Name");
                        return;
                    }
                    str_Resource = str_Resource.Substring(0, str_Resource.Length - 2);

                    // One row per resource-task assignment, ordered by ResourceName so each
                    // resource's tasks follow its header row.
                    string str_Sql = "Select TT.ID, TT.TRID, TT.TaskName, TT.StartDate, TT.EndDate, TR.ResourceName, TR.Units from tbl_Resources TR inner join tbl_task TT on TR.ActivityID = TT.ID Where Tr.ResourceName in (" + str_Resource + ")  order by ResourceName";
                    DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);
                    str_Sql = "select min(TT.StartDate), max(TT.EndDate)  from tbl_Resources TR inner join tbl_task TT on TR.ActivityID = TT.ID Where Tr.ResourceName in (" + str_Resource + ") ";
                    DataSet ds1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);
                   
                    // Here the range comes from the tasks' own dates rather than from
                    // SavedExtractions.
                    ShowCalendar(Convert.ToDateTime(ds1.Tables[0].Rows[0][0].ToString()), Convert.ToDateTime(ds1.Tables[0].Rows[0][1].ToString()), "Resource Name");

                    int k = 0;
                    int m = 0;
                    string str_Title = "";
                    int l = 0;

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (str_Title == "" || str_Title != ds.Tables[0].Rows[i]["ResourceName"].ToString().Trim())
                        {
                            dgv_Calendar.Rows.Add();
                            dgv_Calendar.Rows[l].Cells[0].Value = ds.Tables[0].Rows[i]["ResourceName"].ToString().Trim();
                            str_Title = ds.Tables[0].Rows[i]["ResourceName"].ToString().Trim();
                            l++;
                        }
                        //Show Expected Task
                        dgv_Calendar.Rows.Add();
                        // In this mode l advances, and Units is written, only for task rows that
                        // have a start date.
                        if (ds.Tables[0].Rows[i]["startDate"].ToString().Trim() != "")
                        {
                            if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) >= dtp_CPCalStartdate.Value)//Start date >= Selected dAte
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]).ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }

                            else
                            {
                                for (int q = 0; q < dgv_Calendar.Columns.Count; q++)
                                {
                                    dgv_Calendar.Columns[q].ReadOnly = true;
                                    if (ds.Tables[0].Rows[i]["startDate"].ToString() != "")
                                    {
                                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                                        {
                                            k = q;
                                        }
                                    }
                                }
                            }
                            DateTime STrt_Dt = new DateTime();
                            if (Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]) <= dtp_CPCalStartdate.Value)
                            {
                                STrt_Dt = dtp_CPCalStartdate.Value;
                            }
                            else
                            {
                                STrt_Dt = Convert.ToDateTime(ds.Tables[0].Rows[i]["startDate"]);
                                
                            }
                            // Column 1 holds the resource's Units for the task, so in this mode
                            // the painted day columns start at index 2.
                            dgv_Calendar.Rows[l].Cells[1].Value = ds.Tables[0].Rows[i]["Units"].ToString().Trim();
                            m = 0;
                            for (; STrt_Dt <= Convert.ToDateTime(ds.Tables[0].Rows[i]["EndDate"]); STrt_Dt = STrt_Dt.AddDays(1))
                            {
                                dgv_Calendar.Rows[l].Cells[k].Style.BackColor = Color.Blue;
                                if (m == 0)
                                {
                                    dgv_Calendar.Rows[l].Cells[k].Value = ds.Tables[0].Rows[i]["TaskName"].ToString().Trim();
                                    dgv_Calendar.Rows[l].Cells[k].Style.ForeColor = Color.White;
                                    m = 1;
                                }
                                k++;
                            }
                            l++;
                        }
                    }
                    // Hiding starts at column 2 because columns 0 and 1 hold the resource name and
                    // the units.
                    for (int q = 2; q < dgv_Calendar.Columns.Count; q++)
                    {
                        if (dgv_Calendar.Columns[q].HeaderText == dtp_CPCalStartdate.Value.ToString("dd/MM/yyyy"))
                        {
                            break;
                        }
                        else
                        {
                            dgv_Calendar.Columns[q].Visible = false;
                        }
                    }
                }

                // Makes every cell read-only whichever mode ran; an exception for any single cell
                // is ignored so the loop continues.
                for (int i = 0; i < dgv_Calendar.Rows.Count; i++)
                {
                    for (int j = 0; j < dgv_Calendar.Columns.Count; j++)
                    {
                        try
                        {
                            dgv_Calendar.Rows[i].Cells[j].ReadOnly = true;
                        }
                        catch (System.Exception)
                        {
                            
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
            }
        }
        #endregion
        
        #region region / partial class frm_SegmentFlow - To Load LsC using Path n Text
        /// <summary>
        /// Fills Tvw_Lsc with one root node per distinct SegmentationMaster category, in upper
        /// case, and under each root one child per segment. A child's text has the form
        /// "(code)[description](count)", for example "(A1)[Young](120)", and its Tag holds the
        /// trimmed segment code.
        /// </summary>
        private void Fill_LscTreeView()
        {
            Tvw_Lsc.Nodes.Clear();

            DataSet Ds = new DataSet();
            Ds.Tables.Add(DL.Fill_DataTable("select Category from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster  group by Category ORDER BY CATEGORY", DatabaseLayer.con, "Tbl_SM"));
            for (int i = 0; i < Ds.Tables["Tbl_SM"].Rows.Count; i++)
            {
                string str_Category = "";
                string str_URN_Count = "";
                string str_Sql = "";
                string str_CriteriaPath = "";
                int ran = 0;

                System.Data.DataView DV1;

                str_Category = Ds.Tables["Tbl_SM"].Rows[i][0].ToString().ToUpper().Trim();
                TreeNode root = new TreeNode();
                root.Text = str_Category;

                // A new Random is created for each category, and its next value becomes the root's
                // Tag after "PRN". Child nodes hold their segment code in Tag instead.
                Random r = new Random();
                ran = r.Next();
                root.Tag = "PRN" + ran;

                str_Sql = "Select SegmentCode, SegmentDescription from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where Category=@Category";
                // DV is a form-level field and is overwritten for each category. The category is
                // passed as a parameter in its upper-cased, trimmed form.
                DV = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql, new SqlParameter("@Category", str_Category)).Tables[0].DefaultView;
                if (DV.Count > 0)
                {
                    for (int j = 0; j < DV.Count; j++)
                    {
                        // One lookup per segment; a missing Tbl_CodeCriteria row or a blank
                        // URN_Count shows as 0 in the node text.
                        DV1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select URN_Count from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria where Code=@Code", new SqlParameter("@Code", DV[j]["segmentCode"].ToString().Trim())).Tables[0].DefaultView;
                        if (DV1.Count == 0)
                            str_URN_Count = "0";
                        else if (DV1[0][0].ToString().Trim() == "")
                            str_URN_Count = "0";
                        else
                            str_URN_Count = DV1[0][0].ToString().Trim();
                        str_CriteriaPath = "(" + DV[j]["SegmentCode"].ToString().Trim() + ")" + "[" + DV[j]["SegmentDescription"].ToString().Trim() + "]" + "(" + str_URN_Count + ")";

                        TreeNode child = new TreeNode(str_CriteriaPath);
                        child.Tag = DV[j]["SegmentCode"].ToString().Trim();
                        root.Nodes.Add(child);
                    }
                }

                Tvw_Lsc.Nodes.Add(root);
            }
        }
        #endregion

        #region region / partial class frm_SegmentFlow - To Drag LsC Node
        /// <summary>
        /// Records the dragged node in DragNode and its string form in strLscText before starting
        /// the drag. TreeNode.ToString returns the node text prefixed with "TreeNode: ", and that
        /// string is the drag payload.
        /// </summary>
        private void Tvw_Lsc_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string str = e.Item.ToString().Trim();
            strLscText = str;
            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move);
        }
        #endregion
        
        #region region / partial class frm_SegmentFlow - Go to Next Chart Page
        /// <summary>
        /// Opens the tracker tab with the picker reset to today's date at midnight and planner mode
        /// 0 selected, hides the add-task group and clears TaskMode.
        /// </summary>
        private void btnATNext_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage9;
            dtp_CPCalStartdate.Value = DateTime.Now.Date;
            cmb_CPlanner.SelectedIndex = 0;
            grp_AddTask.Visible = false;
            grp_AddTask.SendToBack();
            TaskMode = "";
            this.Text = "Activity/Campaign Tracker";
        }
        #endregion
        
        #region region / partial class frm_SegmentFlow - Go to Previous Chart Page
        /// <summary>
        /// Returns to the first tab and restores its window title.
        /// </summary>
        private void btnChartPrevious_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage1;
            this.Text = "Plan Management Navigation Panel";
        }
        #endregion
        
        #region Segmentation

        #region region / partial class frm_SegmentFlow  - To Show LTJ Code Creation
        /// <summary>
        /// Shows grp_LTJ, hides the other segmentation groups, and switches the header controls to
        /// the LTJ layout.
        /// </summary>
        private void rad_LTJCodeCreate_Click(object sender, EventArgs e)
        {
            grp_SgmtCategory.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = true;
            Grp_AddEdit.Visible = false;
            ManageLTJ(true);
        }
        #endregion

        #region // partial class frm_SegmentFlow - For LTJ Code
        /// <summary>
        /// Any drag that carries text is accepted as a move; nothing is added to tvw_LTJ here.
        /// </summary>
        private void tvw_LTJ_DragEnter(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Unlike Tvw_Lsc_ItemDrag, this handler neither trims the payload nor stores it in
        /// strLscText.
        /// </summary>
        private void tvw_LTJ_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string str = e.Item.ToString();
            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>
        /// Selecting the node under the cursor on mouse-down is what lets dg_LTJ_DragEnter read the
        /// dragged node from SelectedNode. Clicking empty space selects null.
        /// </summary>
        private void tvw_LTJ_MouseDown(object sender, MouseEventArgs e)
        {
            tvw_LTJ.SelectedNode = tvw_LTJ.GetNodeAt(e.X, e.Y);
        }

        // The drag that last entered a criteria grid, so re-entering a grid in the same drag adds no more rows.
        private IDataObject LastDragData = null;

        /// <summary>
        /// Adds one criteria row to Dt_LTJ the first time a drag enters dg_LTJ. Column 0 holds the
        /// field label, column 6 the parent node text, and column 7 the part of Tag after the first
        /// '@'. Columns 5, 8 and 9 come from the matching Tbl_LTJ row, and columns 1–4 start empty
        /// for the two operator and value pairs that dg_LTJ_MouseDown edits.
        /// </summary>
        private void dg_LTJ_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data == LastDragData)
                return;
            LastDragData = e.Data;
            TreeNode treenode = tvw_LTJ.SelectedNode;
            int i = 0;
            // Only nodes whose Tag has an '@' after its first character become rows. For example,
            // Tag "Age@INT" stores "INT" in column 7, which dg_LTJ_MouseDown reads as the data
            // type.
            if (treenode.Tag.ToString().IndexOf("@") > 0)
            {
                try
                {
                    DataRow drf_LTJ = Dt_LTJ.NewRow();
                    drf_LTJ[0] = treenode.Text.Trim();
                    drf_LTJ[1] = "";
                    drf_LTJ[2] = "";
                    drf_LTJ[3] = "";
                    drf_LTJ[4] = "";
                    drf_LTJ[6] = treenode.Parent.Text.Trim();
                    i = treenode.Tag.ToString().IndexOf("@") + 1;

                    try
                    {
                        System.Data.DataView DV = new System.Data.DataView(Ds.Tables["Tbl_LTJ"]);
                        // The metadata row is found by parent text as FlatTable_Name and node text
                        // as Control_Label. If none matches, DV[0] throws and the message is
                        // shown, but the row is still added with columns 5, 8 and 9 unset.
                        DV.RowFilter = " FlatTable_Name='" + treenode.Parent.Text.Trim() + "'  and Control_Label='" + treenode.Text.Trim() + "'";
                        drf_LTJ[5] = DV[0][4].ToString();
                        drf_LTJ[8] = DV[0][3].ToString();
                        drf_LTJ[9] = DV[0][5].ToString();
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
                    }
                    drf_LTJ[7] = treenode.Tag.ToString().Substring(i, treenode.Tag.ToString().Length - i);
                    Dt_LTJ.Rows.Add(drf_LTJ);
                    // Rebinding after each add makes the grid show the new row.
                    dg_LTJ.DataSource = Dt_LTJ;
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Places an editor over the clicked dg_LTJ cell. Columns 1 and 3 get an operator ComboBox
        /// based on the row's data type in column 7. Columns 2 and 4 get a lookup ComboBox when
        /// column 8 is "COMBO", or a DateTimePicker when the data type is DATETIME. Other cells
        /// keep the plain text box.
        /// </summary>
        private void dg_LTJ_MouseDown(object sender, MouseEventArgs e)
        {
            // A new ComboBox is created on every click, so cmbLTJ always refers to the editor of
            // the latest click.
            cmbLTJ = new ComboBox();
            cmbLTJ.SendToBack();
            hitTestGrid = dg_LTJ.HitTest(e.X, e.Y);
            if (hitTestGrid.Row < 0 || hitTestGrid.Column < 0)
                return;
            // A click on the grid's empty append row, beyond the rows of the bound table, adds no
            // editor.
            if (((DataTable)dg_LTJ.DataSource).Rows.Count <= hitTestGrid.Row)
                return;

            str_GridSelect = "LTJ";
            if (dg_LTJ[hitTestGrid.Row, 0].ToString().Trim() != null)
            {
                // Any editor left from an earlier click on this column is removed before a new one
                // is added.
                datagridtextBox1 = (DataGridTextBoxColumn)dg_LTJ.TableStyles[0].GridColumnStyles[hitTestGrid.Column];
                if (datagridtextBox1.TextBox.Controls.Count > 0)
                {
                    datagridtextBox1.TextBox.Controls.Clear();
                }

                if (hitTestGrid != null)
                {
                    string str_DataType;
                    string str_DbName;
                    string str_TbName;
                    string str_ActualLink;
                    string str_CtrlTyPe;

                    //Add Combo for Condition or operator
                    if (hitTestGrid.Column == 1 || hitTestGrid.Column == 3)
                    {
                        str_DataType = dg_LTJ[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                        // Text types offer LIKE, = and <>; numeric, money and date types offer the
                        // comparison operators; BIT offers = and <>. Any other type adds only the
                        // ComboBox with no items.
                        if (str_DataType == "VARCHAR" || str_DataType == "NVARCHAR" || str_DataType == "CHAR" || str_DataType == "TEXT")
                        {
                            cmbLTJ.Items.AddRange(new object[] { "", "LIKE", "=", "<>" });
                        }
                        else if ((str_DataType == "MONEY" || str_DataType == "DATETIME"))
                        {
                            cmbLTJ.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if ((str_DataType == "MONEY" || str_DataType == "SMALLMONEY" || str_DataType == "SMALLINT" || str_DataType == "NUMERIC" || str_DataType == "INT" || str_DataType == "FLOAT" || str_DataType == "BIGINT" || str_DataType == "DECIMAL"))
                        {
                            cmbLTJ.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if ((str_DataType == "BIT"))
                        {
                            cmbLTJ.Items.AddRange(new object[] { "", "=", "<>" });
                        }
                        datagridtextBox1.TextBox.Controls.Add(cmbLTJ);
                        cmbLTJ.BringToFront();
                        cmbLTJ.Size = new Size(30, 10);

                        cmbLTJ.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    //Show ComboBox for Control Label if Control Type is "Combo"
                    else if (hitTestGrid.Column == 2 || hitTestGrid.Column == 4)
                    {
                        str_DataType = dg_LTJ[hitTestGrid.Row, 8].ToString().Trim().ToUpper();

                        if (str_DataType == "COMBO")
                        {
                            str_DbName = dg_LTJ[hitTestGrid.Row, 5].ToString().Trim();
                            str_TbName = dg_LTJ[hitTestGrid.Row, 6].ToString().Trim();
                            // The lookup source is column 5 joined to column 6, with a '.' added
                            // only when column 5 has no '.' after its first character. For
                            // example, "Sales" and "Customers" give "Sales.Customers", while
                            // "Sales.dbo." and "Customers" give "Sales.dbo.Customers".
                            if (str_DbName.IndexOf(".") > 0)
                            {
                                str_ActualLink = str_DbName + str_TbName;
                            }
                            else
                            {
                                str_ActualLink = str_DbName + "." + str_TbName;
                            }
                            str_CtrlTyPe = dg_LTJ[hitTestGrid.Row, 9].ToString().Trim();

                            // bl_FillCombo returns a new ComboBox that replaces the one created at
                            // the top of this handler; column 9 is passed along with the source
                            // name.
                            cmbLTJ = BsLayer.bl_FillCombo(str_ActualLink, str_CtrlTyPe);
                            datagridtextBox1.TextBox.Controls.Add(cmbLTJ);
                            cmbLTJ.BringToFront();
                            cmbLTJ.Size = new Size(70, 10);

                            cmbLTJ.DropDownStyle = ComboBoxStyle.DropDownList;
                        }
                        else if (str_DataType != "COMBO")
                        {
                            string str_CtrlType = dg_LTJ[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                            if (str_CtrlType == "DATETIME")
                            {
                                // The picker is wired to dtp_ctrl_MouseDown and dtp_ctrl_LostFocus
                                // each time it is created for a cell.
                                dtp_ctrl = new DateTimePicker();
                                dtp_ctrl.Format = DateTimePickerFormat.Short;
                                dtp_ctrl.SendToBack();
                                dtp_ctrl.Size = new Size(70, 10);
                                datagridtextBox1.TextBox.Controls.Add(dtp_ctrl);
                                dtp_ctrl.BringToFront();
                                dtp_ctrl.MouseDown += new System.Windows.Forms.MouseEventHandler(dtp_ctrl_MouseDown);
                                dtp_ctrl.LostFocus += new System.EventHandler(dtp_ctrl_LostFocus);
                            }
                        }
                    }
                }
                datagridtextBox1.TextBox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Switches the segmentation header between the LTJ layout (true) and the category layout
        /// (false) by toggling visibility and moving controls to fixed Left positions. The false
        /// branch leaves txt_Category and rad_Add as they are.
        /// </summary>
        private void ManageLTJ(bool showLTJ)
        {
            if (showLTJ)
            {
                //Category
                this.cmb_Category.Visible = false;
                //Category
                this.lblCat.Visible = false;
                //Add New
                this.btn_New.Visible = false;
                //Category Text
                this.txt_Category.Visible = false;
                //LSC Label
                this.txt_Code.Left = 88;
                //Code Label
                this.lblCode.Left = 44;

                //option buttons
                rad_Add.Checked = true;
                // In the LTJ layout rad_LTJCodeCreate is the only segmentation option left
                // visible.
                rad_LTJCodeCreate.Visible = true;
                rad_SegmentationbyCategory.Visible = false;
                rad_SegmentationByValue.Visible = false;
                rad_VCC.Visible = false;
                rad_Drilldown.Visible = false;

                //LSC Drop Down
                cmb_LscCode.Visible = true;
                // cmb_LscCode takes the place that txt_Code has in the other layout, with the New
                // button at 238.
                cmb_LscCode.Left = 88;
                txt_Code.Visible = false;
                btn_NewLscCode.Visible = true;
                btn_NewLscCode.Text = "New";
                btn_NewLscCode.Left = 238;
            }
            else
            {
                //Category
                this.cmb_Category.Visible = true;
                //Category
                this.lblCat.Visible = true;
                //Add New
                this.btn_New.Visible = true;

                //LSC Label
                this.txt_Code.Left = 332;
                //Code Label
                this.lblCode.Left = 288;

                //option buttons
                rad_LTJCodeCreate.Visible = false;
                // The category layout brings back the four segmentation options and hides the LTJ
                // option.
                rad_SegmentationbyCategory.Visible = true;
                rad_SegmentationByValue.Visible = true;
                rad_VCC.Visible = true;
                rad_Drilldown.Visible = true;

                //LSC Drop Down
                cmb_LscCode.Visible = false;
                // The LSC drop-down and button are moved back to their category-layout positions,
                // even though they are hidden in that layout.
                cmb_LscCode.Left = 484;
                btn_NewLscCode.Left = 498;
                txt_Code.Visible = true;
                btn_NewLscCode.Visible = false;
            }
        }

        #endregion
        #endregion
    }
}
