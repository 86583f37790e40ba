/*
 * Saves a segment code together with its criteria and its include and exclude selections, checks
 * criteria typed into grid cells by running them, loads an existing code back into the form, and
 * builds a tree of public saved extractions with their top-level tasks. Every query runs on the
 * shared DatabaseLayer.con connection, and most tables are qualified with
 * BusinessLayer.str_Database. Column 2 of dgv_Include and dgv_Exclude holds criteria SQL, and
 * column 3 holds the row count that the CellLeave handlers write there. Save_CategoryCodes reads
 * those grid columns and also reads #Drill_Down, a temporary table that must already exist in the
 * session of that connection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Data.OleDb;

namespace ElleDex
{
  public partial class frm_SegmentFlow : System.Windows.Forms.Form
  {
    #region "Methods Used                                     "

    /// <summary>
    /// Accepts only text drags and shows them as a move; any other data gets DragDropEffects.None,
    /// so the tree refuses the drop.
    /// </summary>
    private void Tvw_Lsc_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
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
    /// Selects the node under the pointer on every button press, so a drag or context action acts
    /// on the clicked node; clicking empty space returns null and clears the selection.
    /// </summary>
    private void Tvw_Lsc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      Tvw_Lsc.SelectedNode = Tvw_Lsc.GetNodeAt(e.X, e.Y);
    }

    /// <summary>
    /// Rejects a save with no count, and in Add mode rejects a code already in SegmentationMaster.
    /// It then runs all deletes and inserts in one transaction, commits, refreshes the category
    /// lists and clears the inputs.
    /// </summary>
    private void Save_CategoryCodes()
    {
      string strSql = "";
      string URN = "";
      SqlDataReader Reader;
      SqlTransaction objTran;

      if (rad_Edit.Checked == true)
      {
        // An empty count means no URNs were counted, so nothing is saved in either mode.
        if (txt_GetCount.Text.Trim() == "")
        {
          MessageBox.Show("Any Urns are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        URN = txt_GetCount.Text.Trim().Replace(",", "");
      }
      else
      {
        if (txt_GetCount.Text.Trim() == "")
        {
          MessageBox.Show("Any Urns are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
      }

      // Strips the thousands separators, so "12,345" becomes "12345" before it is stored as
      // URN_Count.
      URN = txt_GetCount.Text.Trim().Replace(",", "");
      Reader = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where SegmentCode=@Code",
        new SqlParameter("@Code", txt_Code.Text.Trim()));
      // Edit mode expects the code to exist already, so only Add treats a match as a duplicate;
      // the reader is closed on both paths so the connection is free for the transaction.
      if (Reader.HasRows == true && rad_Edit.Checked == false)
      {
        MessageBox.Show("This Code name already exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        Reader.Close();
        return;
      }

      Reader.Close();

      // Establish Transaction
      strSql = "Insert into " + BusinessLayer.str_Database + ".dbo.SegmentationMaster (Category, SegmentCode, SegmentDescription ) Values (";
      strSql = strSql + "@Category,";
      strSql = strSql + "@Code,";
      strSql = strSql + "@Description)";
      // Every command below passes objTran; a command on this connection outside the transaction
      // would not be allowed while it is open.
      objTran = DatabaseLayer.con.BeginTransaction();
      try
      {
        // Edit mode removes the old rows in this transaction, so a failed save keeps the segment
        if (rad_Edit.Checked == true)
        {
          SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where SegmentCode=@Code",
            new SqlParameter("@Code", txt_Code.Text.Trim()));
          SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria where Code=@Code",
            new SqlParameter("@Code", txt_Code.Text.Trim()));
          SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Selections where Code=@Code",
            new SqlParameter("@Code", txt_Code.Text.Trim()));

          SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Segment_Config where Code=@Code",
            new SqlParameter("@Code", txt_Code.Text.Trim()));
        }
        // Membership rows for the code are cleared in both modes, so an Add over leftover
        // MR_Segmentation rows does not duplicate them.
        SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where Code=@Code",
          new SqlParameter("@Code", txt_Code.Text.Trim()));
        SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql,
          new SqlParameter("@Category", txt_Category.Text.Trim()),
          new SqlParameter("@Code", txt_Code.Text.Trim()),
          new SqlParameter("@Description", txt_Description.Text.Trim()));
        // A SQL error in the membership insert is handled here rather than by the outer catch: it
        // rolls back, resets the edit-lock controls and the wait cursor, and returns.
        try
        {
          strSql = "Insert into " + BusinessLayer.str_Database + ".dbo.MR_Segmentation (AR_URN, Code) " +
            "Select AR_URN as URN,@Code from #Drill_Down";
          SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql, new SqlParameter("@Code", txt_Code.Text.Trim()));
        }
        catch (SqlException objex)
        {
          if (objex.Message.Contains("Invalid column name 'URN'") == true)
          {
            MessageBox.Show("Please check script. It must select a column as AR_URN.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            MessageBox.Show(objex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          objTran.Rollback();
          grpEditLock.Visible = false;
          rad_LockforEdit.Checked = true;
          UseCursor(false);
          return;
        }

        // Single quotes in the criteria are stored as '@' characters, so Name='X' is saved as
        // Name=@X@; cmb_LscCode_SelectedIndexChanged maps '@' back to quotes when loading.
        strSql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria (Category,Code,Criteria,URN_Count,Criteria_Selection, Criteria_Type) values  (@Category,@Code,@Criteria,@URN_Count,'','')";
        SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql,
          new SqlParameter("@Category", txt_Category.Text.Trim()),
          new SqlParameter("@Code", txt_Code.Text.Trim()),
          new SqlParameter("@Criteria", txt_Criteria.Text.Replace("'", "@")),
          new SqlParameter("@URN_Count", URN));

        // The count is the displayed text with commas removed, the same value that was stored as
        // URN_Count above.
        strSql = "insert into " + BusinessLayer.str_Database + ".dbo.Segment_Config (category, code, description, ParentID, ValueType, count) values (@Category, @Code, @Description,'9999','Bit', @Count)";
        SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql,
          new SqlParameter("@Category", txt_Category.Text.Trim()),
          new SqlParameter("@Code", txt_Code.Text),
          new SqlParameter("@Description", txt_Description.Text),
          new SqlParameter("@Count", txt_GetCount.Text.Replace(",", "")));

        int i = 0;
        int j = 0;
        // Fill Include Criteria data
        for (i = 0; i < dgv_Include.RowCount; i++)
        {
          // Only rows with non-blank criteria in column 2 are saved, each with the count from
          // column 3. Include and exclude rows share Tbl_Selections and are told apart by
          // Grid_Type.
          if (dgv_Include[2, i].Value != null && dgv_Include[2, i].Value.ToString().Trim() != "")
          {
            strSql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Selections (Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type)" +
                     " values (@Code,'CATEGORY','',@Criteria,@URN_Count,'INCLUDE')";

            SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql,
              new SqlParameter("@Code", txt_Code.Text.Trim()),
              new SqlParameter("@Criteria", dgv_Include[2, i].Value.ToString().Trim().Replace("'", "@")),
              new SqlParameter("@URN_Count", dgv_Include[3, i].Value.ToString().Trim()));
          }
        }

        // Fill Exclude Criteria data
        for (j = 0; j < dgv_Exclude.RowCount; j++)
        {
          if (dgv_Exclude[2, j].Value != null && dgv_Exclude[2, j].Value.ToString().Trim() != "")
          {
            strSql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Selections (Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type)" +
                     " values (@Code,'CATEGORY','',@Criteria,@URN_Count,'EXCLUDE')";
            SqlHelper.ExecuteNonQuery(objTran, CommandType.Text, strSql,
              new SqlParameter("@Code", txt_Code.Text.Trim()),
              new SqlParameter("@Criteria", dgv_Exclude[2, j].Value.ToString().Trim().Replace("'", "@")),
              new SqlParameter("@URN_Count", dgv_Exclude[3, j].Value.ToString().Trim()));
          }
        }
      }
      catch (Exception objex)
      {
        // Any other failure rolls back every step, including the edit-mode deletes, and returns
        // with the form inputs left as they were.
        MessageBox.Show(objex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        objTran.Rollback();
        return;
      }

      // Reached only when every delete and insert succeeded.
      objTran.Commit();

      // Rebinds the category list so a new category appears, then selects the saved category by
      // its text.
      cmb_Category.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text,
          "Select distinct Category from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster order by Category").Tables[0];
      cmb_Category.DisplayMember = "Category";
      cmb_Category.Text = txt_Category.Text;
      fill_AC_Category();
      Fill_SegmentCategory();

      // Adds the trimmed DrillDown_Config columns to Ds as table Tbl_DD, ordered by flat table and
      // control label.
      Ds.Tables.Add(DL.Fill_DataTable("Select LTRIM(RTRIM(FlatTable_Name)) as FlatTable_Name,LTRIM(RTRIM(Control_Label)) as Control_Label,LTRIM(RTRIM(Col_DataType)) as Col_DataType," +
        "LTRIM(RTRIM(Control_Type)) as Control_Type,LTRIM(RTRIM(FlatTable_Database)) as FlatTable_Database,LTRIM(RTRIM(FlatTable_Column)) as FlatTable_Column,LTRIM(RTRIM(URN_Column)) as URN_Column from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config " +
        "  order by FlatTable_Name,Control_Label", DatabaseLayer.con, "Tbl_DD"));

      // Clear Data
      txt_Category.Text = "";
      txt_Code.Text = "";
      txt_Criteria.Text = "";
      txt_Description.Text = "";
      txt_GetCount.Text = "";
      // Returns the form to choosing an existing category instead of typing a new one.
      this.txt_Category.Visible = false;
      this.cmb_Category.Visible = true;
      btn_New.Text = "&New";
      // The message follows the mode; if neither radio button is checked, no message is shown.
      if (rad_Add.Checked == true)
      {
        MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else if (rad_Edit.Checked == true)
      {
        MessageBox.Show("Record updated Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      dgv_Include.Rows.Clear();
      dgv_Exclude.Rows.Clear();
    }

    /// <summary>
    /// Runs the criteria text of the include cell being left as a SQL command and writes the number
    /// of rows returned into the next column. For example, a query returning 250 rows sets column 3
    /// to "250". Only the first result set is counted.
    /// </summary>
    private void dgv_Include_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex != 2)
      {
        return;
      }
      try
      {
        SqlCommand Exe_cmd = new SqlCommand();
        // EditedFormattedValue is read because the text typed into the cell may not have been
        // committed to Value when the cell is left.
        Exe_cmd.CommandText = dgv_Include.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
        Exe_cmd.Connection = DatabaseLayer.con;

        DataSet Ds = new DataSet();
        SqlDataAdapter Dap = new SqlDataAdapter();
        Dap.SelectCommand = (SqlCommand)Exe_cmd;
        Dap.Fill(Ds);

        dgv_Include.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = Ds.Tables[0].Rows.Count.ToString();
      }
      catch (SqlException)
      {
        // An invalid query clears the count, so a stale count is not saved with the new criteria;
        // other exceptions are ignored and the old count stays.
        MessageBox.Show("There is some problem in defined criteria. Please enter valid criteria.", "Error");
        dgv_Include.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = "";
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Same check as the include grid, but on a SQL error the previous count in column 3 is left in
    /// place.
    /// </summary>
    private void dgv_Exclude_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex != 2)
      {
        return;
      }
      try
      {
        SqlCommand Exe_cmd = new SqlCommand();
        Exe_cmd.CommandText = dgv_Exclude.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
        Exe_cmd.Connection = DatabaseLayer.con;

        DataSet Ds = new DataSet();
        SqlDataAdapter Dap = new SqlDataAdapter();
        Dap.SelectCommand = (SqlCommand)Exe_cmd;
        Dap.Fill(Ds);

        dgv_Exclude.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = Ds.Tables[0].Rows.Count.ToString();
      }
      catch (SqlException)
      {
        MessageBox.Show("There is some problem in defined criteria. Please enter valid criteria.", "Error");
      }
      catch (Exception)
      {
      }
    }

    #endregion

    /// <summary>
    /// Toggles between typing a new code and picking an existing one. Cancel selects index 0, which
    /// clears the form through cmb_LscCode_SelectedIndexChanged only if the index actually changes.
    /// </summary>
    private void btn_NewLscCode_Click(object sender, System.EventArgs e)
    {
      if (btn_NewLscCode.Text == "New")
      {
        btn_NewLscCode.Text = "Cancel";
        cmb_LscCode.Visible = false;
        txt_Code.Text = "";
        txt_Code.Visible = true;
      }
      else
      {
        btn_NewLscCode.Text = "New";
        cmb_LscCode.Visible = true;
        txt_Code.Visible = false;
        cmb_LscCode.SelectedIndex = 0;
      }
    }

    private void cmb_LscCode_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Index 0 is the entry that clears the grids and text boxes instead of loading a code.
      if (cmb_LscCode.SelectedIndex == 0)
      {
        dgv_Include.Rows.Clear();
        dgv_Exclude.Rows.Clear();
        txt_Description.Text = "";
        txt_Code.Text = "";
        txt_Criteria.Text = "";
        txt_GetCount.Text = "";
        return;
      }

      dgv_Include.Rows.Clear();
      dgv_Exclude.Rows.Clear();
      txt_Code.Text = cmb_LscCode.Text;

      // Only the first criteria row for the code is read.
      SqlDataReader Reader = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text,
        "select Code, Criteria, LSCode, URN_Count from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria" +
        " where Code=@Code ", new SqlParameter("@Code", cmb_LscCode.Text.Trim()));
      if (Reader.HasRows == true)
      {
        Reader.Read();
        txt_Criteria.Text = Reader["Criteria"].ToString().Trim();
        txt_GetCount.Text = Reader["URN_Count"].ToString().Trim();
      }
      Reader.Close();

      // Tbl_LTJ is not qualified with str_Database, so it is read from the connection's current
      // database. The description shown comes from the last row read.
      Reader = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text,
        "select Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type,Description from Tbl_LTJ" +
        " where Code=@Code order by Grid_Type ", new SqlParameter("@Code", cmb_LscCode.Text.Trim()));

      if (Reader.HasRows == true)
      {
        while (Reader.Read() == true)
        {
          txt_Description.Text = Reader["Description"].ToString().Trim();
          // Grid_Type is compared trimmed and case-insensitively; rows that are neither INCLUDE
          // nor EXCLUDE are skipped.
          if (Reader["Grid_Type"].ToString().Trim().ToUpper().Equals("INCLUDE") == true)
          {
            AddToInclOrExcl(dgv_Include, Reader["SelectionType"].ToString().Trim(), Reader["SelectionValues"].ToString().Trim(),
                            Reader["Criteria"].ToString().Trim().Replace("@", "'"), Reader["URN_COUNT"].ToString().Trim());
          }
          else if (Reader["Grid_Type"].ToString().Trim().ToUpper().Equals("EXCLUDE") == true)
          {
            AddToInclOrExcl(dgv_Exclude, Reader["SelectionType"].ToString().Trim(), Reader["SelectionValues"].ToString().Trim(),
                            Reader["Criteria"].ToString().Trim().Replace("@", "'"), Reader["URN_COUNT"].ToString().Trim());
          }
        }
      }
      Reader.Close();
    }

    #region " LifeStage_Code "
    private void btn_Main_Previous_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void cmb_AC_Category_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      Fill_LifeStageCode("");
    }

    /// <summary>
    /// Binds the distinct categories, then fills the codes for the first category; an empty table
    /// leaves the code list untouched.
    /// </summary>
    private void fill_AC_Category()
    {
      DataTable Dt;

      Dt = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text,
        "Select distinct Category  from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster order by Category").Tables[0];
      cmb_AC_Category.DataSource = Dt;
      cmb_AC_Category.DisplayMember = "Category";

      if (Dt.Rows.Count > 0)
      {
        Fill_LifeStageCode(Dt.Rows[0]["Category"].ToString());
      }
    }
    #endregion

    /// <summary>
    /// Sets the wait cursor on the form and its main containers, and calls DoEvents so the change
    /// shows before the caller's work starts. Callers must call it again with false, as the
    /// rollback path in Save_CategoryCodes does.
    /// </summary>
    private void UseCursor(bool useWait)
    {
      this.UseWaitCursor = useWait;
      this.tabControl1.UseWaitCursor = useWait;
      this.tabPage2.UseWaitCursor = useWait;
      this.grp_Include.UseWaitCursor = useWait;
      this.grp_Exclude.UseWaitCursor = useWait;
      Application.DoEvents();
    }

    /// <summary>
    /// Rebuilds tvw_Activity with one top-level node per public saved extraction and, under it, the
    /// extraction's tasks that have no parent task. Any error is swallowed, which can leave a
    /// partly built tree.
    /// </summary>
    private void BindActivityTree()
    {
      try
      {
        string strNodeName = "";
        string strQuery = "";
        string tags = "";
        int indexs = 0;
        DataSet DSTask = new DataSet();
        tvw_Activity.Nodes.Clear();
        DSTask = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select distinct title, DS.Trid from SavedExtractions DS" +
                                                                                " Left join tbl_Task TT on TT.TRID = DS.TRID where (status is not null and LTRIM(RTRIM(status))  ='Public')");
        TreeNode myNode;
        for (int i = 0; i < DSTask.Tables[0].Rows.Count; i++)
        {
          strNodeName = "";
          strQuery = "";
          string x = "";
          tags = "";
          indexs = 0;
          Random rand = new Random();
          strNodeName = DSTask.Tables[0].Rows[i]["title"].ToString();
          TreeNode myNodeMain = new TreeNode();
          // The display text drops the "zAD_Public_" prefix, so "zAD_Public_Sales" shows as
          // "Sales".
          myNodeMain.Text = strNodeName.Trim().Replace("zAD_Public_", "");
          // Top-level nodes are tagged "PRN" followed by a random number, while child nodes are
          // tagged with their task name.
          indexs = rand.Next();
          myNodeMain.Tag = "PRN" + indexs.ToString();
          strQuery = "Select * from tbl_Task where TRID = @TRID and ParentTaskId Is null";
          // DV is a form field and keeps the view of the last extraction's root tasks after the
          // loop ends.
          DV = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, strQuery,
            new SqlParameter("@TRID", DSTask.Tables[0].Rows[i]["TRID"].ToString().ToUpper().Trim())).Tables[0].DefaultView;
          if (DV.Count > 0)
          {
            for (int j = 0; j < DV.Count; j++)
            {
              x = DV[j]["TaskName"].ToString().Trim() ?? "";
              myNode = new TreeNode(x);
              myNode.Tag = x;
              myNodeMain.Nodes.Add(myNode);
            }
          }
          tvw_Activity.Nodes.Add(myNodeMain);
        }
        // A second pass calls findParent for each child node; a failure on one node is ignored so
        // the remaining nodes are still processed.
        for (int i = 0; i < tvw_Activity.Nodes.Count; i++)
        {
          if (tvw_Activity.Nodes[i].Nodes.Count > 0)
          {
            for (int j = 0; j < tvw_Activity.Nodes[i].Nodes.Count; j++)
            {
              try
              {
                findParent(tvw_Activity.Nodes[i].Nodes[j]);
              }
              catch (Exception)
              {

              }
            }

          }
        }
      }
      catch (Exception)
      {

      }
    }

    private void tvw_Activity_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // NodeMouseClick fires only over a node, and tvw_Activity_MouseDown has already selected it.
      // A right click on a top-level node opens mnuTask and on a child node opens mnuSubTask, with
      // the point moved from tree coordinates to form coordinates by adding the tree and group
      // offsets.
      if (e.Button.ToString().ToUpper() == "RIGHT" && tvw_Activity.SelectedNode.Parent == null)
      {
        mnuTask.Show(this, new Point(e.X + tvw_Activity.Left + grp_Activity.Left, e.Y + tvw_Activity.Top + grp_Activity.Top));
      }
      else if (e.Button.ToString().ToUpper() == "RIGHT")
      {
        mnuSubTask.Show(this, new Point(e.X + tvw_Activity.Left + grp_Activity.Left, e.Y + tvw_Activity.Top + grp_Activity.Top));
      }
    }

    private void tvw_Activity_MouseDown(object sender, MouseEventArgs e)
    {
      tvw_Activity.SelectedNode = tvw_Activity.GetNodeAt(e.X, e.Y);
    }

    /// <summary>
    /// Opens the add panel in task mode and makes the task name editable.
    /// </summary>
    private void menuItem1_Click(object sender, EventArgs e)
    {
      grp_AddTask.Visible = true;
      lblTaskName.Text = "Task Name :";
      lblTaskName.Left = 24;
      grp_AddTask.BringToFront();
      TaskMode = "ADD";
      clearAll();
      this.Text = "Task/SubTask Creation";
      txt_CPTaskName.ReadOnly = false;
      // Subtracting one day from the start counts both ends, so equal start and end values give
      // "1.00:00:00", which the split cuts to "1". A span under one day has no '.' and is shown
      // whole, for example "18:00:00".
      this.txt_CPDuration.Text = Convert.ToString(DTP_CPEndDate.Value - DTP_CPStartDate.Value.AddDays(-1)).Split('.')[0];
    }

    /// <summary>
    /// Same as menuItem1_Click, except for the subtask label and its position, and that clearAll
    /// runs after the window title is set.
    /// </summary>
    private void MenuItemSubtask_Click(object sender, EventArgs e)
    {
      grp_AddTask.Visible = true;
      lblTaskName.Text = "SubTask Name :";
      lblTaskName.Left = 5;
      grp_AddTask.BringToFront();
      TaskMode = "ADD";
      this.Text = "Task/SubTask Creation";
      clearAll();
      txt_CPTaskName.ReadOnly = false;
      this.txt_CPDuration.Text = Convert.ToString(DTP_CPEndDate.Value - DTP_CPStartDate.Value.AddDays(-1)).Split('.')[0];
    }
  }

}
