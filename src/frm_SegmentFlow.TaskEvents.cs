/*
 * Event handlers for the task screen, all working against DatabaseLayer.con and tvw_Activity.
 * Deleting a task removes it from tbl_Task, cascades over orphaned subtasks and their
 * tbl_Resources rows, then rebuilds the tree and calendar. Other handlers limit which characters
 * the activity name accepts, recompute an inclusive day count from two date pickers and block the
 * Delete key in three grids. A recursive lookup adds child nodes under a tree node by following
 * ParentTaskId in tbl_Task.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Microsoft.Win32;
using System.Data.OleDb;
using ADOX;
using System.Management;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace ElleDex
{
    public partial class frm_SegmentFlow : Form
    {
        #region Treeview Events
        private void menuItem3_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete Task", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    this.UseWaitCursor = true; Application.DoEvents();
                    int ROWS = 1;
                    // Deletes the task with the selected node's name under the node's activity.
                    TreeNode activity = tvw_Activity.SelectedNode;
                    while (activity.Parent != null) activity = activity.Parent;
                    // The task is matched by the selected node's text and by the root activity's
                    // SavedExtractions title, which is "zAD_Public_" plus the trimmed root text.
                    // Tasks with the same name under other activities are kept.
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "delete from tbl_Task where TaskName = @TaskName and TRID in (select TRID from SavedExtractions where LTRIM(RTRIM(Title)) = @Title)", new SqlParameter("@TaskName", tvw_Activity.SelectedNode.Text), new SqlParameter("@Title", "zAD_Public_" + activity.Text.Trim()));
                    // Each pass deletes one level of tasks whose parent is gone, so nested
                    // subtasks need repeated passes. For a chain A→B→C, deleting A makes the first
                    // pass remove B, the second C, and the third return 0, which ends the loop.
                    // ROWS starts at 1 only so that the loop runs at least once. Rows with a NULL
                    // ParentTaskId make NOT IN evaluate to unknown, so they are kept.
                    while (ROWS > 0)
                    {
                        ROWS = SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "delete from tbl_Task where ParentTaskId not in (select id from tbl_task)");
                    }
                    // This runs only after the loop, so resources of every removed level are
                    // deleted.
                    SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "delete from tbl_Resources where Activityid not in (select id from tbl_task)");
                    BindActivityTree();
                    loadCalendar();
                    Application.DoEvents();
                }
                catch (Exception exe)
                {
                    MessageBox.Show(exe.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Also reached after a caught exception, so the wait cursor is always cleared.
                this.UseWaitCursor = false;

            }
            
        }
        #endregion
        #region Text Box Events
        private void txtActName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A space becomes the null character, which then also fails the check below.
            if (e.KeyChar.ToString() == " ")
            {
                e.KeyChar = Convert.ToChar(0);
            }
            // Backspace returns early so deleting text still works.
            if (e.KeyChar == 8)
            {
                return;
            }
            // Only underscore, ASCII letters and digits pass. Every other key, including accented
            // letters, is replaced by the null character.
            if ((e.KeyChar == '_') || (
                ((e.KeyChar >= 'A' && e.KeyChar <= 'Z')) || ((e.KeyChar >= 'a' && e.KeyChar <= 'z')) || ((e.KeyChar >= '0' && e.KeyChar <= '9'))))
            {
            }
            else
            {
                e.KeyChar = Convert.ToChar(0);
            }
        }
        #endregion

        #region Scheduling Binding Events
        private void txt_CPDuration_Enter(object sender, EventArgs e)
        {
            // Subtracting start minus one day counts both ends, so 1 to 3 gives 3 days and a
            // same-day range 1.
            txt_CPDuration.Text = Convert.ToString((DTP_CPEndDate.Value.Date - DTP_CPStartDate.Value.Date.AddDays(-1)).Days);
        }
        private void DTP_CPStartDate_Leave(object sender, EventArgs e)
        {
            // This uses the same inclusive count as the Enter handler, refreshed when either
            // picker loses focus. An end before the start gives zero or less, for example start
            // 5th, end 3rd gives -1.
            txt_CPDuration.Text = Convert.ToString((DTP_CPEndDate.Value.Date - DTP_CPStartDate.Value.Date.AddDays(-1)).Days);
        }
        private void DTP_CPEndDate_Leave(object sender, EventArgs e)
        {
            txt_CPDuration.Text = Convert.ToString((DTP_CPEndDate.Value.Date - DTP_CPStartDate.Value.Date.AddDays(-1)).Days);
        }
        private void dtp_CPCalStartdate_ValueChanged(object sender, EventArgs e)
        {
            loadCalendar();
        }
        #endregion

        #region Grid Key Events
        private void dg_Activity_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 46 is the Delete key. Suppressing it keeps the grid from handling that
            // keystroke.
            if (e.KeyValue == 46)
            {
                e.SuppressKeyPress = true;
            }
        }
        private void dg_LscCode_Activity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 46)
            {
                e.SuppressKeyPress = true;
            }
        }
        private void dgv_Calendar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 46)
            {
                e.SuppressKeyPress = true;
            }
        }
        #endregion

        #region Searching in Treeview
        /// <summary>
        /// Adds every task whose ParentTaskId matches a tbl_Task row with this node's name, and
        /// recurses into each child. For example, if A has children B and C and B has D, then A
        /// gets B and C and B gets D. Children are found by name, so tasks sharing a name
        /// contribute children to each other. The method returns null in every case, so only the
        /// added nodes matter.
        /// </summary>
        TreeNode findParent(TreeNode ParentNode)
        {
            DataSet ds;
            string String = "select * from tbl_Task where ParentTaskId in(select id from tbl_Task where TaskName = @TaskName)";
            ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, String, new SqlParameter("@TaskName", ParentNode.Text));
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            if (ds.Tables[0].Rows.Count > 1)
            {
                for (int intRow = 0; intRow < ds.Tables[0].Rows.Count; intRow++)
                {
                    TreeNode childNode = new TreeNode(ds.Tables[0].Rows[intRow]["TaskName"].ToString());
                    ParentNode.Nodes.Add(childNode);
                    findParent(childNode);
                }
                return null;
            }
            TreeNode onlyChild = new TreeNode(ds.Tables[0].Rows[0]["TaskName"].ToString());
            ParentNode.Nodes.Add(onlyChild);
            // With a single child, the recursive call is returned directly. It also ends in null.
            return findParent(onlyChild);
        }
        #endregion
    }
}
