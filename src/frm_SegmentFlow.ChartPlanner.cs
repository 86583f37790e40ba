/*
 * Backs a task-planning screen on a form: a task editor panel, three tree views filled from the
 * database and used as drag sources, and a calendar grid with one column per day. The shared field
 * TaskMode links the editor's handlers: "ADD" makes the save handler insert a new Tbl_Task row,
 * and the double-click handler replaces it with a task's ID so that save updates that row instead.
 * Save and cancel both set TaskMode back to "". Saving validates the entered dates against the
 * enclosing activity or parent task, writes the task, rewrites its Tbl_Resources rows, and then
 * rebuilds the tree and calendar. The drag handlers keep the dragged node and its text in the
 * shared fields DragNode and strLscText, and the include/exclude tree also sets strINCLEXCLCode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;

namespace ElleDex
{
    public partial class frm_SegmentFlow : Form
    {
        /// <summary>
        /// Each call builds new SqlParameter objects from the editor controls, so the insert and
        /// update statements each get their own set. Dates are sent as dd/MM/yyyy text: day 5 of
        /// month 3 becomes "05/03/" followed by the four-digit year. Every other value is sent as
        /// the raw text box text.
        /// </summary>
        private SqlParameter[] BuildTaskParameters()
        {
            return new SqlParameter[]
            {
                new SqlParameter("@TaskName", txt_CPTaskName.Text),
                new SqlParameter("@Description", txt_CPTaskDesc.Text),
                new SqlParameter("@Effort", txt_CPEffort.Text),
                new SqlParameter("@Dependencies", txt_CPDependencies.Text),
                new SqlParameter("@StartDate", DTP_CPStartDate.Value.ToString("dd/MM/yyyy")),
                new SqlParameter("@EndDate", DTP_CPEndDate.Value.ToString("dd/MM/yyyy")),
                new SqlParameter("@Duration", txt_CPDuration.Text),
                new SqlParameter("@Completion", txt_CPCompletion.Text),
                new SqlParameter("@Priority", txt_CPPriority.Text),
                new SqlParameter("@DeadLine", DTP_CPDeadline.Value.ToString("dd/MM/yyyy")),
                new SqlParameter("@Notes", txt_CPNotes.Text)
            };
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows a message and returns. That
        /// return leaves the panel open and TaskMode, the form title and the fields unchanged.
        /// After the checks pass, the handler finds the record that encloses the task to get its
        /// TRID and date range, inserts or updates the task, replaces its resources and refreshes
        /// the screen.
        /// </summary>
        private void btn_CPSaveTask_Click(object sender, EventArgs e)
        {
            string t1;
            long nActivityID =0;
            try
            {
                // The name is trimmed before the check, so a name made only of spaces counts as
                // empty.
                if (txt_CPTaskName.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Task Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txt_CPTaskName.Focus();
                    return;
                }
                // Only a start date later than the end date is rejected; equal dates pass.
                if (DTP_CPStartDate.Value > DTP_CPEndDate.Value)
                {
                    MessageBox.Show("Task Start Date should be less than the Task End date", "Message");
                    return;
                }

                // The deadline may equal the end date; only a deadline earlier than the end date
                // is rejected.
                if (DTP_CPDeadline.Value < DTP_CPEndDate.Value)
                {
                    MessageBox.Show("Task End Date should be less than the Task Deadline", "Message");
                    return;
                }
                if (TaskMode == "ADD")
                {
                    // The duplicate check compares the trimmed name exactly and runs only in add
                    // mode.
                    if (Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "select count(*) from tbl_Task where TaskName = @TaskName", new SqlParameter("@TaskName", txt_CPTaskName.Text.Trim()))) > 0)
                    {
                        MessageBox.Show("Task with this name is already exist", "Message");
                        return;
                    }
                }
                else
                {
                    // In edit mode, this returns the stored end date only when this task's ID
                    // appears as some other row's ParentTaskID, meaning it has subtasks. Moving
                    // the end date later is allowed, but moving it earlier than the stored value
                    // is refused.
                    DataSet tempData = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select Enddate from tbl_Task where LTRIM(RTRIM(Taskname)) = @TaskName and id in (select parenttaskId from tbl_task where parenttaskId  is not null)", new SqlParameter("@TaskName", txt_CPTaskName.Text.Trim()));
                    if (tempData.Tables.Count > 0 && tempData.Tables[0].Rows.Count > 0)
                    {
                        if (DTP_CPEndDate.Value < Convert.ToDateTime(tempData.Tables[0].Rows[0]["EndDate"]))
                        {
                            MessageBox.Show("Task end date an not be modified as SubTask(s) related to it.", "Message");
                            return;
                        }
                    }
                }

                // Every grid row that has a resource name must also have units. Rows with a blank
                // name are not checked.
                for (int i = 0; i < dg_CPResources.Rows.Count; i++)
                {
                    if (dg_CPResources.Rows[i].Cells[0].Value != null && dg_CPResources.Rows[i].Cells[0].Value.ToString().Trim() != "")
                    {
                        if (dg_CPResources.Rows[i].Cells[1].Value == null || dg_CPResources.Rows[i].Cells[1].Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Units for resource can not be empty or Null", "Error");
                            return;
                        }
                    }
                }

                string strSQL;
                string strLookup = "";
                long nExtractID = 0;

                // This picks the record whose TRID the task inherits and whose dates bound it. In
                // add mode the selected node is the future parent: a child node is a task, looked
                // up in Tbl_Task, and a root node is an activity, looked up in SavedExtractions
                // under "zAD_Public_" plus its title. In edit mode the selected node is the task
                // itself, so its parent node is used instead.
                if (TaskMode == "ADD")
                {
                    if (tvw_Activity.SelectedNode.Parent != null)
                    {
                        strSQL = "select TRID, Startdate, EndDate from Tbl_Task where TaskName = @Name ";
                        strLookup = tvw_Activity.SelectedNode.Text.Trim();
                    }
                    else
                    {
                        strSQL = "Select TRID, StartDate, EndDate from SavedExtractions where LTRIM(RTRIM(Title)) = @Name";
                        strLookup = "zAD_Public_" + tvw_Activity.SelectedNode.Text.Trim();
                    }
                }
                else
                {
                    if (tvw_Activity.SelectedNode.Parent != null)
                    {
                        // Example: when editing a node two levels below a root, Parent.Parent is
                        // set, so the parent task's name is looked up in Tbl_Task. One level below
                        // a root, the root activity's title is used.
                        if (tvw_Activity.SelectedNode.Parent.Parent != null)
                        {
                            strSQL = "select TRID, Startdate, EndDate from Tbl_Task where TaskName = @Name ";
                            strLookup = tvw_Activity.SelectedNode.Parent.Text.Trim();
                        }
                        else
                        {
                            strSQL = "Select TRID, StartDate, EndDate from SavedExtractions where LTRIM(RTRIM(Title)) = @Name";
                            strLookup = "zAD_Public_" + tvw_Activity.SelectedNode.Parent.Text.Trim();
                        }
                    }
                    else
                    {
                        strSQL = "Select TRID, StartDate, EndDate from SavedExtractions where LTRIM(RTRIM(Title)) = @Name";
                        strLookup = "zAD_Public_" + tvw_Activity.SelectedNode.Text.Trim();
                    }
                }

                // Only the first matching row is read.
                DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL, new SqlParameter("@Name", strLookup));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    nExtractID = Convert.ToInt64(ds.Tables[0].Rows[0]["TRID"].ToString());
                    // An empty StartDate means the enclosing record has no dates, and creating a
                    // task under it is refused.
                    if (ds.Tables[0].Rows[0]["StartDate"].ToString() != "")
                    {
                        // Both task dates must fall inside the enclosing range, with both ends
                        // included. Example: if the enclosing record runs from day 1 to day 10, a
                        // start on day 10 passes and a start on day 11 is rejected.
                        if (DTP_CPStartDate.Value < Convert.ToDateTime(ds.Tables[0].Rows[0]["StartDate"].ToString()) || DTP_CPStartDate.Value > Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"].ToString()))
                        {
                            MessageBox.Show("Start date must exist between  " + Convert.ToDateTime(ds.Tables[0].Rows[0]["StartDate"]).ToString("dd/MM/yyyy") + " and " + Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"]).ToString("dd/MM/yyyy"), "Message");
                            return;
                        }

                        if (DTP_CPEndDate.Value < Convert.ToDateTime(ds.Tables[0].Rows[0]["StartDate"].ToString()) || DTP_CPEndDate.Value > Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"].ToString()))
                        {
                            MessageBox.Show("End date must exist between  " + Convert.ToDateTime(ds.Tables[0].Rows[0]["StartDate"]).ToString("dd/MM/yyyy") + " and " + Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"]).ToString("dd/MM/yyyy"), "Message");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Activity Start date & End date is required to create Task", "Message");
                        return;
                    }

                    nExtractID = Convert.ToInt64(ds.Tables[0].Rows[0]["TRID"].ToString());
                }
                else
                {
                    // If no enclosing row matches the lookup name, nothing is written.
                    nExtractID = 0;
                    MessageBox.Show("Task could not created.", "Error");
                    return;
                }


                int nTaskID = 0;
                long nSuperTaskID;
                if (TaskMode == "ADD")
                {
                    // A task added under another task becomes a subtask. Its ParentTaskID is the
                    // ID of the first Tbl_Task row whose name matches the selected node.
                    if (tvw_Activity.SelectedNode.Parent != null)
                    {
                        nSuperTaskID = 0;
                        nSuperTaskID = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con,CommandType.Text, "select ID from Tbl_Task where TaskName = @TaskName ", new SqlParameter("@TaskName", tvw_Activity.SelectedNode.Text.Trim())).ToString());

                        // The TRID and parent ID values are written into the SQL text as numbers;
                        // every other value is passed as a parameter.
                        strSQL = "insert into Tbl_Task (TRID, ParentTaskID, TaskName, Description, Effort, Dependencies, StartDate, EndDate, Duration, Completion, Priority, DeadLine, Notes)";
                        strSQL += " Values (" + nExtractID + "," + nSuperTaskID + ",@TaskName,@Description,@Effort,@Dependencies,@StartDate,@EndDate,@Duration,@Completion, @Priority,@DeadLine,@Notes) ";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL, BuildTaskParameters());

                        // @@IDENTITY is the last identity issued on this connection, so another
                        // user's insert at the same time does not change it.
                        nTaskID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, " Select @@IDENTITY "));

                    }
                    else
                    {
                        // A task added directly under an activity gets no ParentTaskID value.
                        strSQL = "insert into Tbl_Task (TRID, TaskName, Description, Effort, Dependencies, StartDate, EndDate, Duration, Completion, Priority, DeadLine, Notes)";
                        strSQL += " Values (" + nExtractID + ",@TaskName,@Description,@Effort,@Dependencies,@StartDate,@EndDate,@Duration,@Completion, @Priority,@DeadLine,@Notes) ";
                        SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL, BuildTaskParameters());
                        nTaskID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, " Select @@IDENTITY "));
                    }
                }
                else
                {
                    nActivityID = 0;
                    nActivityID = Convert.ToInt64(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "select ID from Tbl_Task where TaskName = @TaskName ", new SqlParameter("@TaskName", tvw_Activity.SelectedNode.Text.Trim())).ToString());

                    // The row to update is chosen by the ID held in TaskMode, which the
                    // double-click handler set from the loaded row.
                    strSQL = "Update Tbl_Task set TaskName =@TaskName, Description=@Description, Effort=@Effort, Dependencies=@Dependencies, StartDate=@StartDate, ";
                    strSQL += "EndDate=@EndDate, Duration=@Duration, Completion =@Completion, Priority=@Priority, DeadLine=@DeadLine, Notes =@Notes where ID =" + Convert.ToInt64(TaskMode) + "";
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strSQL, BuildTaskParameters());
                    nTaskID = Convert.ToInt32(TaskMode);
                }

                // Resources are replaced as a whole: every existing row for the task is deleted,
                // then the grid's named rows are inserted again.
                if (nTaskID > 0)
                {
                    t1 = "delete from Tbl_Resources where ActivityID = " + nTaskID;
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, t1);
                    t1 = "";

                    // The inserts run only when the grid has more than one row. The delete above
                    // has already run either way.
                    if (dg_CPResources.Rows.Count > 1)
                    {
                        try
                        {
                            for (int i = 0; i < dg_CPResources.Rows.Count; i++)
                            {
                                // A row without a name (the blank new-row among them) is skipped.
                                if (dg_CPResources.Rows[i].Cells[0].Value != null && dg_CPResources.Rows[i].Cells[0].Value.ToString().Trim() != "")
                                {
                                    t1 = "Insert into Tbl_Resources(ActivityID, ResourceName, Units) Values ('" + nTaskID + "',@ResourceName,@Units  )";
                                    // If an insert fails, this catch returns with the earlier rows
                                    // already written, the panel still open and TaskMode
                                    // unchanged.
                                    SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, t1,
                                        new SqlParameter("@ResourceName", dg_CPResources.Rows[i].Cells[0].Value.ToString().Trim()),
                                        new SqlParameter("@Units", dg_CPResources.Rows[i].Cells[1].Value.ToString().Trim()));
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message, "Error");
                            return;
                        }
                    }
                    // On success the fields are cleared, the activity tree and calendar are
                    // rebuilt, and the panel is hidden.
                    MessageBox.Show("Task saved successfully", "Message");
                    clearAll();
                    BindActivityTree();
                    loadCalendar();
                    grp_AddTask.Visible = false;
                    grp_AddTask.SendToBack();

                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
                return;
            }
            // These two lines run after a successful save, or when nTaskID is not positive. They
            // do not run after a validation return or either catch.
            this.Text = "Activity/Campaign Tracker";
            TaskMode = "";
 
        }
        /// <summary>
        /// Cancel hides the panel and resets TaskMode but leaves the entered field values as they
        /// were.
        /// </summary>
        private void btn_CPCancel_Click(object sender, EventArgs e)
        {
            grp_AddTask.Visible = false;
            grp_AddTask.SendToBack();
            TaskMode = "";
            this.Text = "Activity/Campaign Creation";
        }

        /// <summary>
        /// Combo index 0, 1 and 2 selects the activity, include/exclude and resource panels, and
        /// each rebuilds its tree first. Any other index only reloads the calendar. DoEvents lets
        /// the wait cursor appear before the database work starts.
        /// </summary>
        private void cmb_CPlanner_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            Application.DoEvents();
            if (cmb_CPlanner.SelectedIndex == 0)
            {
                BindActivityTree();
                grp_Activity.BringToFront();
            }
            else if (cmb_CPlanner.SelectedIndex == 1)
            {
                BindIncludeExcludeTree();
                grp_INEX.BringToFront();
            }
            else if (cmb_CPlanner.SelectedIndex == 2)
            {
                BindResourceTree();
                grp_Resources.BringToFront();
            }

            loadCalendar();

            this.UseWaitCursor = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Each distinct resource name becomes a root node, upper-cased and trimmed. Its Tag is
        /// "PRN" followed by a random number. Any exception stops the loop and leaves the nodes
        /// added so far.
        /// </summary>
        private void BindResourceTree()
        {
            string strSQL;
            try
            {
                DataSet ds = new DataSet();
                Tvw_Resources.Nodes.Clear();

                strSQL = "Select Distinct ResourceName from tbl_Resources";

                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string str = "";
                    int rndNumber = 0;
                    Random rnd = new Random();
                    str = ds.Tables[0].Rows[i]["ResourceName"].ToString().ToUpper().Trim();
                    TreeNode node = new TreeNode();
                    node.Text = str;
                    rndNumber = rnd.Next();
                    node.Tag = "PRN" + rndNumber;
                    Tvw_Resources.Nodes.Add(node);

                }
            }
            catch (Exception)
            { }
        
        }

        /// <summary>
        /// The SQL builds "Select URN From &lt;Title&gt;" for every public SavedExtractions row,
        /// joins the pieces with Union and runs the result. Union removes repeated URNs across the
        /// tables. Each URN becomes a root node, upper-cased. Errors are ignored.
        /// </summary>
        private void BindURNTree()
        {
            string strSQL;
            try
            {
                DataSet ds = new DataSet();
                Tvw_URN.Nodes.Clear();

                strSQL = "declare @Select varchar (max) SELECT @Select = COALESCE(@Select  + ' Union ', '') + 'Select URN From ' + LTRIM(RTRIM(Title)) + ''  from SavedExtractions where Status is not null and status = 'Public' exec(@Select)";
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string str = "";
                    int rndNumber = 0;
                    Random rnd = new Random();
                    str = ds.Tables[0].Rows[i]["URN"].ToString().ToUpper().Trim();
                    TreeNode node = new TreeNode();
                    node.Text = str;
                    rndNumber = rnd.Next();
                    node.Tag = "PRN" + rndNumber;
                    Tvw_URN.Nodes.Add(node);

                }
            }
            catch (System.Data.SqlClient.SqlException)
            {
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs two passes over SavedExtractions, first over INCL and then over EXCL, and adds
        /// green nodes for include codes and pink nodes for exclude codes. Each pass removes
        /// duplicate codes through a # temp table. A # table is visible only within one SQL Server
        /// session, so the create, inserts, select and drop all use DatabaseLayer.con.
        /// </summary>
        private void BindIncludeExcludeTree()
        {
            string strSQL;
            try
            {
                DataSet ds = new DataSet();
                Tvw_InEx.Nodes.Clear();

                // COALESCE with an empty separator joins every INCL value end to end. The '#'
                // split below is what separates the entries.
                strSQL = "declare @Select varchar (max) SELECT @Select = COALESCE(@Select  + '', '') + LTRIM(RTRIM(INCL)) from SavedExtractions where INCL is not null  select @Select ";
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL);
                // If every INCL value is null, the result is DBNull, which ToString turns into "".
                // Splitting "" gives one empty entry, which the trim check skips.
                string StrIncludeResult = ds.Tables[0].Rows[0][0].ToString();
                string[] gridArray;
                string str = "";
                int i = 0;


                gridArray = StrIncludeResult.Split('#');

                str = "";

                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Create Table #InCode(code varchar(200))");

                for (i = 0; i < gridArray.Length; i++)
                {
                    if (gridArray[i].Trim() != "")
                    {
                        // Only entries with at least four '@' parts are used. Example: the entry
                        // "a@b@c@d" gives the include code "[c][d]" here, while the exclude pass
                        // uses parts 1 and 2 and would give "[b][c]".
                        if (gridArray[i].Split('@').Length > 3)
                        {
                            str = "[" + gridArray[i].Split('@')[2] + "][" + gridArray[i].Split('@')[3] + "]";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "insert into  #InCode(code) values(@code)", new SqlParameter("@code", str));
                        }
                    }
                }

                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select distinct code from #InCode");

                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int rndNumber = 0;
                    Random rnd = new Random();
                    TreeNode node = new TreeNode();
                    node.Text = ds.Tables[0].Rows[i]["code"].ToString();
                    rndNumber = rnd.Next();
                    node.Tag = "PRN" + rndNumber;
                    // The background colour is the only thing that marks a node as include or
                    // exclude. Tvw_InEx_ItemDrag reads it to choose INCL or EXCL.
                    node.BackColor = Color.LightGreen;
                    Tvw_InEx.Nodes.Add(node);
                }

                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table #InCode");
                ds = new DataSet();
                strSQL = "declare @Select varchar (max) SELECT @Select = COALESCE(@Select  + '', '') + LTRIM(RTRIM(EXCL)) from SavedExtractions where EXCL is not null  select @Select ";
                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strSQL);
                string StrExcludeResult = ds.Tables[0].Rows[0][0].ToString();

                gridArray = StrExcludeResult.Split('#');

                str = "";

                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Create Table #ExCode(code varchar(200))");
                for (i = 0; i < gridArray.Length; i++)
                {
                    if (gridArray[i].Trim() != "")
                    {
                        if (gridArray[i].Split('@').Length > 3)
                        {
                            str = "[" + gridArray[i].Split('@')[1] + "][" + gridArray[i].Split('@')[2] + "]";
                            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "insert into  #ExCode(code) values(@code)", new SqlParameter("@code", str));
                        }
                    }
                }

                ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select distinct code from #ExCode");

                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int rndNumber = 0;
                    Random rnd = new Random();
                    TreeNode node = new TreeNode();
                    node.Text = ds.Tables[0].Rows[i]["code"].ToString();
                    rndNumber = rnd.Next();
                    node.Tag = "PRN" + rndNumber;
                    node.BackColor = Color.Pink;
                    Tvw_InEx.Nodes.Add(node);
                }

                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Drop Table #ExCode");
            }
            catch (System.Data.SqlClient.SqlException)
            {
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Adds a name column plus one column per day of the current month. Example: a 30-day month
        /// gives 31 columns, each date column keyed and titled dd/MM/yyyy.
        /// </summary>
        private void ShowCalendar()
        {
            DateTime strDate = default(DateTime);
            dgv_Calendar.Columns.Clear();
            dgv_Calendar.Columns.Add("Activity Name", "Activity Name");
            for(int i=1; i<= DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); i++)
            {
                strDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, i);
                dgv_Calendar.Columns.Add(strDate.ToString("dd/MM/yyyy"), strDate.ToString("dd/MM/yyyy"));
            }
            dgv_Calendar.DefaultCellStyle.BackColor = Color.LightYellow;
        }
        /// <summary>
        /// The date columns run from dtp_CPCalStartdate's value through MaxDate, with both ends
        /// included; the MinDate argument is replaced by that control's value. Example: a start on
        /// day 1 and MaxDate on day 3 give three date columns. In the resource view a Units column
        /// comes first, so the dates start at column index 2 rather than 1.
        /// </summary>
        private void ShowCalendar(DateTime MinDate, DateTime MaxDate, string FirstColumnName)
        {
            DateTime strDate = default(DateTime);
            MinDate = dtp_CPCalStartdate.Value;
            strDate = MinDate;
            dgv_Calendar.Columns.Clear();

            dgv_Calendar.Columns.Add(FirstColumnName, FirstColumnName);


            if (cmb_CPlanner.SelectedIndex == 0 || cmb_CPlanner.SelectedIndex == 1)
            {
                dgv_Calendar.Columns[0].Width = 300;
            }
            else if (cmb_CPlanner.SelectedIndex == 2)
            {
                dgv_Calendar.Columns[0].Width = 120;
                dgv_Calendar.Columns.Add("Units", "Units");
            }
            while (strDate <= MaxDate)
            {
                dgv_Calendar.Columns.Add(strDate.ToString("dd/MM/yyyy"), strDate.ToString("dd/MM/yyyy"));
                strDate = strDate.AddDays(1);
            }
                dgv_Calendar.DefaultCellStyle.BackColor = Color.LightYellow;
                
                // Any rows still in the grid are made read-only one cell at a time. A failure on a
                // cell is ignored.
                for (int i = 0; i < dgv_Calendar.Rows.Count; i++)
                {
                    for (int j = 0; j < dgv_Calendar.Columns.Count; j++)
                    {
                        try
                        {
                            dgv_Calendar.Rows[i].Cells[j].ReadOnly = true;
                        }
                        catch (Exception)
                        { }
                    }
                }
            
        }

        /// <summary>
        /// Any drag carrying text is accepted as a move.
        /// </summary>
        private void tvw_Activity_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
                else
                e.Effect = DragDropEffects.None; 
        }

        /// <summary>
        /// Only root activity nodes start a drag. A child node is still stored in DragNode, but no
        /// drag begins. TreeNode.ToString returns the node text prefixed with "TreeNode: ", so that
        /// prefix is part of the dragged string and of strLscText.
        /// </summary>
        private void tvw_Activity_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            if (DragNode.Parent != null)
            {
                return;
            }
            string str = e.Item.ToString().Trim();
            strLscText = str;
            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move); 
       
        }
        private void Tvw_InEx_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Example: for a node with text "[c][d]", ToString gives "TreeNode: [c][d]". Cutting
            // at the last '[' leaves "TreeNode: [c]", and removing the brackets gives "TreeNode:
            // c".
            DragNode = (TreeNode)e.Item;
            string str = e.Item.ToString().Trim();
            str = str.Substring(0, str.LastIndexOf('['));
            str = str.Replace("[", "").Replace("]", "");
            strLscText = str;
            if (DragNode.BackColor == Color.LightGreen)
            {
                strINCLEXCLCode = "INCL";
            }
            else
            {
                strINCLEXCLCode = "EXCL";

            }

            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move); 
        }

        private void Tvw_InEx_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None; 
        }

        /// <summary>
        /// Selection follows the pointer on any mouse press. Pressing on empty space sets the
        /// selection to null, because GetNodeAt finds no node there.
        /// </summary>
        private void Tvw_InEx_MouseDown(object sender, MouseEventArgs e)
        {
            Tvw_InEx.SelectedNode = Tvw_InEx.GetNodeAt(e.X, e.Y); 
        }

        private void Tvw_URN_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None; 
        }

        private void Tvw_URN_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string str = e.Item.ToString().Trim();
            strLscText = str;
            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move); 
        }

        private void Tvw_URN_MouseDown(object sender, MouseEventArgs e)
        {
            Tvw_URN.SelectedNode = Tvw_URN.GetNodeAt(e.X, e.Y); 
        }

        private void Tvw_Resources_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None; 
        }

        private void Tvw_Resources_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string str = e.Item.ToString().Trim();
            strLscText = str;
            DoDragDrop(str, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void Tvw_Resources_MouseDown(object sender, MouseEventArgs e)
        {
            Tvw_Resources.SelectedNode = Tvw_Resources.GetNodeAt(e.X, e.Y); 
        }

        /// <summary>
        /// Fills the task panel for the double-clicked node. Root activity nodes are ignored.
        /// </summary>
        private void tvw_Activity_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tvw_Activity.SelectedNode.Parent == null)
            {
                return;
            }
            this.Text = "Task/SubTask Creation";
            // The duration is the day count from the start through the end, both days included.
            // The TimeSpan text is cut at its first '.'. Example: a start on day 1 and an end on
            // day 3 give "3.00:00:00", which becomes "3". The loaded row's Duration replaces this
            // value when a row is found.
            txt_CPDuration.Text = Convert.ToString(DTP_CPEndDate.Value - DTP_CPStartDate.Value.AddDays(-1)).Split('.')[0];
            
            // A node two or more levels below a root is labelled a subtask; a node one level below
            // is labelled a task.
            if(tvw_Activity.SelectedNode.Parent.Parent!=null )
            {
                grp_AddTask.Visible = true;
                lblTaskName.Text = "SubTask Name :";
                lblTaskName.Left = 5;
                grp_AddTask.BringToFront();
            }
            else
            {
                grp_AddTask.Visible = true;
                lblTaskName.Text = "Task Name :";
                lblTaskName.Left = 24;
                grp_AddTask.BringToFront();
            }
            
            // This value only lasts if no Tbl_Task row matches the node text; in that case the
            // save handler fails and its outer catch shows the error.
            TaskMode = "EDIT";
                
            // The name is matched untrimmed here, while the save handler trims it.
            DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select * from Tbl_Task where TaskName =@TaskName", new SqlParameter("@TaskName", tvw_Activity.SelectedNode.Text));
            if (ds.Tables[0].Rows.Count > 0)
            {
                txt_CPTaskName.Text = ds.Tables[0].Rows[0]["TaskName"].ToString();
                // From here TaskMode holds the row's ID, which the save handler's update branch
                // turns into a number.
                TaskMode = ds.Tables[0].Rows[0]["ID"].ToString();
                // The name box is locked so that the save handler's lookups by txt_CPTaskName keep
                // using the stored name.
                txt_CPTaskName.ReadOnly=true;
                txt_CPTaskDesc.Text = ds.Tables[0].Rows[0]["Description"].ToString();

                txt_CPEffort.Text = ds.Tables[0].Rows[0]["Effort"].ToString();

                txt_CPDependencies.Text = ds.Tables[0].Rows[0]["Dependencies"].ToString();

                DTP_CPStartDate.Value = Convert.ToDateTime(ds.Tables[0].Rows[0]["StartDate"].ToString());
                DTP_CPEndDate.Value = Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"].ToString());
                txt_CPDuration.Text = ds.Tables[0].Rows[0]["Duration"].ToString();
                txt_CPCompletion.Text = ds.Tables[0].Rows[0]["Completion"].ToString();
                txt_CPPriority.Text = ds.Tables[0].Rows[0]["Priority"].ToString();
                DTP_CPDeadline.Value = Convert.ToDateTime(ds.Tables[0].Rows[0]["DeadLine"].ToString());
                txt_CPNotes.Text = ds.Tables[0].Rows[0]["Notes"].ToString();
                DataSet tempDS = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select * from tbl_resources where ActivityId = " + ds.Tables[0].Rows[0]["ID"].ToString());
                // The resource grid is cleared and refilled from the Tbl_Resources rows that carry
                // this task's ID.
                dg_CPResources.Rows.Clear();
                for (int i = 0; i < tempDS.Tables[0].Rows.Count; i++)
                {
                    dg_CPResources.Rows.Add();
                    dg_CPResources.Rows[i].Cells[0].Value = tempDS.Tables[0].Rows[i]["ResourceName"].ToString().Trim();
                    dg_CPResources.Rows[i].Cells[1].Value = tempDS.Tables[0].Rows[i]["Units"].ToString().Trim();
                }
            }
        
        }
    }
}
