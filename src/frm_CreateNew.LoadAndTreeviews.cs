/*
 * Sets up the campaign-list form. On load it fills the saved-list dropdown, deletes unsaved import
 * rows, and builds the segmentation, value, VCC, drill-down and attached-details tree views from
 * configuration tables cached in Ds. OpenExisting reloads a saved list and, when data is not yet
 * refreshed, recreates the attached-details temp tables. The radio handlers switch which selection
 * group is visible. The tree handlers start drags and keep a single value node checked, and
 * drag-enter on dg_Include, dg_Exclude or dg_VCC adds rows from the current selection. Ds and the
 * temp tables on DatabaseLayer.con are shared with the rest of the form, so build_Treeviews must
 * run before any lookup in Ds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.ApplicationBlocks.Data;
using Microsoft.Reporting.WinForms;
using Microsoft.Win32;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        public frm_CreateNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The count boxes are read-only and many buttons and panels start hidden or disabled until
        /// a later step enables them.
        /// </summary>
        private void frm_CreateNew_Load(object sender, EventArgs e)
        {
            txt_DDCount.ReadOnly = true;
            txt_vccCount.ReadOnly = true;
            btn_ShowDetails.Enabled = false;
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(btn_Quit_NewTab1, "Quit ElleDex");
            toolTip.SetToolTip(btn_Quit_NewTab2, "Quit ElleDex");
            toolTip.SetToolTip(btn_OpenExist, "Open saved Campaign List");
            toolTip.SetToolTip(btn_OpenExist2, "Open saved Campaign List");
            toolTip.SetToolTip(btn_Next, "Next");
            toolTip.SetToolTip(btn_Next1, "Next");
            toolTip.SetToolTip(btn_Print, "Print");
            toolTip.SetToolTip(btn_Back, "Back");
            toolTip.SetToolTip(btn_Nav, "Home - Dashboard");
            toolTip.SetToolTip(btn_Home, "Home - Dashboard");
            toolTip.SetToolTip(btn_Save, "Save");
            toolTip.SetToolTip(btn_CumCount, "Get Counts");
            toolTip.SetToolTip(btn_Refresh_NewTab1, "Refresh Data");
            toolTip.SetToolTip(btn_Refresh_NewTab2, "Refresh Data");
            toolTip.SetToolTip(btn_ShowDetails, "Show Data");
            toolTip.SetToolTip(btn_New, "Create new Campaign List");
            toolTip.SetToolTip(btn_Quit_Exist, "Quit ElleDex");
            toolTip.SetToolTip(btn_Next, "Next");
            toolTip.SetToolTip(btn_Back, "Back");
            toolTip.SetToolTip(btn_SaveAs, "Save under a different name");
            toolTip.SetToolTip(btn_RefreshData, "Refresh Data");
            toolTip.SetToolTip(btn_Delete, "Delete");
            // The dropdown lists a fixed header line plus each saved title without its first four
            // characters and with @ shown as /, so a title abcdList@A appears as List/A; header
            // and titles are sorted together by TITLE.
            DataSet dataSet = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "select ' ===SELECT SAVED CAMPAIGN LIST=== ' as Title union  SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
            dd_SavedResults.DataSource = dataSet.Tables[0];
            dd_SavedResults.DisplayMember = "Title";
            btn_Delete.Visible = false;
            btn_SaveAs.Visible = false;
            btn_RefreshData.Visible = false;
            txt_NoOfRecords.Visible = false;
            lbl_NoOfRecords.Visible = false;
            btn_Back.Enabled = true;
            btn_Next.Enabled = false;
            txt_RefreshedDataWarning.Visible = false;
            btn_Overwrite.Visible = false;
            pgb_Status.Visible = false;
            btn_Refresh_NewTab1.Visible = false;
            btn_Refresh_NewTab2.Visible = false;
            txt_Save_Exist.Visible = false;
            grp_SaveOptions_Exist.Visible = false;
            btn_Back_OpenExist.Enabled = false;
            btn_Next_OpenExist.Enabled = false;
            // Import rows never given a SavedAsRef are deleted every time the form loads.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE (SavedAsRef IS NULL)");
            if (BusinessLayer.bool_Refreshed)
            {
                btn_Refresh_NewTab1.Visible = false;
                btn_Refresh_NewTab2.Visible = false;
            }
            grp_SgmtCategory.Visible = true;
            grp_SgmtGroup.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = false;
            // Tree building and grid setup share one try; Nodes[0] on an empty tree throws, and
            // any error is shown before the form is closed.
            try
            {
                Apply_UserSettings();
                build_Treeviews();
                build_GridControls();
                tvw_Drilldown.CollapseAll();
                tvw_Drilldown.SelectedNode = tvw_Drilldown.Nodes[0];
                tvw_Drilldown.Nodes[tvw_Drilldown.Nodes.Count - 1].EnsureVisible();
                tvw_VCC.CollapseAll();
                tvw_VCC.SelectedNode = tvw_VCC.Nodes[0];
                tvw_VCC.Nodes[tvw_VCC.Nodes.Count - 1].EnsureVisible();
                tvw_ADetails.CollapseAll();
                tvw_ADetails.SelectedNode = tvw_ADetails.Nodes[0];
                tvw_ADetails.Nodes[tvw_ADetails.Nodes.Count - 1].EnsureVisible();
                // AlignGrid is skipped when BusinessLayer.bool_OE_Refresh is set.
                if (!BusinessLayer.bool_OE_Refresh)
                {
                    AlignGrid();
                }
                grp_SgmtCategory.Visible = true;
                grp_SgmtGroup.Visible = false;
                grp_SgmtValue.Visible = false;
                grp_VCC.Visible = false;
                grp_Drilldown.Visible = false;
                grp_Import.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                Close();
            }
            // bool_Refreshed becomes true after the try, also when the catch has closed the form.
            BusinessLayer.bool_Refreshed = true;
        }

        public void OpenExisting()
        {
            string str_RadioSave = "";
            string str_Query = "";
            // Loads the saved extraction and stops if Check_IncludeGridRows returns false; a
            // refreshed session only shows the summary, otherwise the saved results are loaded and
            // the attached-details temp tables are rebuilt before SetUpADetails_BottomFrames runs.
            FillFrom_SavedExtractions();
            if (!Check_IncludeGridRows())
            {
                return;
            }
            if (BusinessLayer.bool_Refreshed)
            {
                Dislpay_Summary_Info();
            }
            else
            {
                FillFrom_SavedResults();
                // #Dt_ADetails is created empty with RowId as key; CREATE TABLE fails if the
                // session already has that name, so this path expects it not to exist yet.
                str_Query = "CREATE TABLE #Dt_ADetails (RowId integer Primary Key, ColumnName varchar(100), Aggregation varchar(10), WhereAndOr varchar(5), FromDate varchar(50), Operator varchar(10), ToDate varchar(50), ";
                str_Query += "FilterValue varchar(50), DatabaseName varchar(50), TableName varchar(50), ShowAs varchar(50), Source varchar(50), Datatype varchar(20), TblLtr varchar(2), ServerName varchar(50), FK varchar(50))";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Query);
                str_Query = "SELECT * INTO #Attach_Config FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Query);
                // The saved list's zAD_ table is copied into #Det_URN; its name goes through
                // QuoteTableName before being placed in the statement.
                str_Query = "SELECT * INTO #Det_URN FROM " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + BusinessLayer.str_CmbTableName);
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Query);
                SetUpADetails_BottomFrames();
            }
            // The save name comes from the table name: a first underscore segment of PUBLIC in any
            // case selects Public and keeps the text after the first underscore (Public_Spring
            // gives Spring); otherwise Private is selected and every occurrence of the user name
            // plus underscore is removed (U1_List gives List for user U1).
            str_Query = BusinessLayer.str_CmbTableName.ToUpper();
            if (str_Query.Split("_".ToCharArray()).GetValue(0).ToString() == "PUBLIC")
            {
                rad_Public.Checked = true;
                str_RadioSave = BusinessLayer.str_CmbTableName.Substring(BusinessLayer.str_CmbTableName.IndexOf('_') + 1, BusinessLayer.str_CmbTableName.Length - BusinessLayer.str_CmbTableName.IndexOf('_') - 1);
            }
            else
            {
                rad_Private.Checked = true;
                str_RadioSave = BusinessLayer.str_CmbTableName;
                str_RadioSave = str_RadioSave.Replace(BusinessLayer.str_CurrentUser + "_", "");
            }
            // str_SavedTableName keeps this derived name, and the save controls are then locked.
            txt_Save.Text = str_RadioSave;
            str_SavedTableName = txt_Save.Text;
            btn_Next1.Enabled = true;
            btn_Print.Enabled = true;
            btn_ShowDetails.Enabled = false;
            btn_Save.Enabled = false;
            txt_Save.Enabled = false;
            btn_Next.Enabled = true;
            grp_AdminSaveOption.Enabled = false;
            // Grid alignment and counts are redone only on the non-refreshed path; bool_OpenExist
            // is cleared on every path that passes the include-grid check.
            if (!BusinessLayer.bool_Refreshed)
            {
                AlignGrid();
                SetCountInGrid();
            }
            BusinessLayer.bool_OpenExist = false;
        }

        private void build_Treeviews()
        {
            // Every table is added to the shared Ds under a fixed name, so this method can run
            // only once per form: DataSet.Tables.Add throws for a name already present.
            DatabaseLayer databaseLayer = new DatabaseLayer();
            Random random = new Random();
            DataSet dataSet = new DataSet();
            DataSet dataSet2 = new DataSet();
            string str_Query = "";
            Ds.Tables.Add(databaseLayer.Fill_DataTable("Select UserName, Code, Databases, Tables, Columns  from " + BusinessLayer.str_Database + ".dbo.AccessRights ", DatabaseLayer.con, "Tbl_AR"));
            Ds.Tables.Add(databaseLayer.Fill_DataTable("select DbTbl_Alias, Col_Name, Col_Alias, Servers, Databases, Db_Alias, Tables, Columns from " + BusinessLayer.str_Database + ".dbo.Attach_Config order by DbTbl_Alias", DatabaseLayer.con, "Tbl_AttachConfig"));
            // Bool_ZeroCounts keeps codes with zero or null counts and sorts by category and code;
            // otherwise only non-zero counts are loaded, without an ORDER BY. Bit-type rows feed
            // the category tree and all other value types feed the value and VCC trees.
            if (BusinessLayer.Bool_ZeroCounts)
            {
                Ds.Tables.Add(databaseLayer.Fill_DataTable("Select Category, Code,Description,ParentID,ValueType,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config order by Category,Code", DatabaseLayer.con, "Tbl_SM"));
                dataSet.Tables.Add(databaseLayer.Fill_DataTable("Select Category, Code,Description,ParentID,ValueType,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where valueType='bit' order by Category,Code", DatabaseLayer.con, "Tbl_SM"));
                dataSet2.Tables.Add(databaseLayer.Fill_DataTable("Select Category, Code,Description,ParentID,ValueType,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where valueType!='bit' order by Category,Code", DatabaseLayer.con, "Tbl_SM"));
            }
            else
            {
                str_Query = "Select Category, Code, Description, ParentID, ValueType, count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where [count] is not null and [count] <> 0 ";
                Ds.Tables.Add(databaseLayer.Fill_DataTable(str_Query, DatabaseLayer.con, "Tbl_SM"));
                str_Query = "Select Category, Code,Description,ParentID,ValueType,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where [count] is not null and [count] <>0 and ValueType = 'bit' ";
                dataSet.Tables.Add(databaseLayer.Fill_DataTable(str_Query, DatabaseLayer.con, "Tbl_SM"));
                str_Query = "Select Category, Code,Description,ParentID,ValueType,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where [count] is not null and [count] <>0 and ValueType != 'bit' ";
                dataSet2.Tables.Add(databaseLayer.Fill_DataTable(str_Query, DatabaseLayer.con, "Tbl_SM"));
            }
            int num = 0;
            string str_Added = "";
            string text = "";
            string text2 = "";
            string str_Count = "";
            num = 0;
            // Builds one parent per category for tvw_SgmtCategory: a parent is made when the
            // category differs from the previous row and str_Added.IndexOf gives 0 or less for it,
            // after which the category and a comma are appended to str_Added.
            while (num < dataSet.Tables["Tbl_SM"].Rows.Count)
            {
                text2 = dataSet.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                if (text != text2 || text == "")
                {
                    text = dataSet.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                    if (str_Added.IndexOf(text2, 0) <= 0)
                    {
                        TreeNode node = new TreeNode();
                        node.Text = text2;
                        // Parent tags are PRN plus a random number, unlike the child tags below.
                        int code = random.Next();
                        node.Tag = "PRN" + code;
                        DataView dataView = new DataView(dataSet.Tables["Tbl_SM"]);
                        dataView.RowFilter = " Category='" + text2 + "'";
                        for (int i = 0; i < dataView.Count; i++)
                        {
                            str_Count = dataView[i][5].ToString();
                            try
                            {
                                // Counts are shown with ConvertToComma when they parse as Int64; a
                                // value that does not parse, such as an empty one, is shown
                                // unchanged.
                                str_Count = BusinessLayer.ConvertToComma(Convert.ToInt64(str_Count));
                            }
                            catch (Exception)
                            {
                            }
                            // Child text is Code - Description [count], for example A1 - Adults
                            // [1,250], and the tag is the bare code.
                            TreeNode treeNode = new TreeNode(string.Concat(dataView[i][1], " - ", dataView[i][2], " [", str_Count, "]"))
                            {
                                Tag = dataView[i][1]
                            };
                            node.Nodes.Add(treeNode);
                        }
                        tvw_SgmtCategory.Nodes.Add(node);
                        str_Added = str_Added + text2 + ",";
                    }
                }
                num++;
            }
            text = "";
            num = 0;
            // Value tree: a parent is made each time the category changes from the previous row,
            // so a category split across unsorted rows gets more than one parent; the row filter
            // and the test below keep CRM out.
            while (num < dataSet2.Tables["Tbl_SM"].Rows.Count)
            {
                text2 = dataSet2.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                if (text != text2 || text == "")
                {
                    text = dataSet2.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                    TreeNode node2 = new TreeNode();
                    node2.Text = text2;
                    int code2 = random.Next();
                    node2.Tag = "PRN" + code2;
                    DataView dataView2 = new DataView(dataSet2.Tables["Tbl_SM"]);
                    dataView2.RowFilter = " Category='" + text2 + "' and Category <>'CRM'";
                    for (int j = 0; j < dataView2.Count; j++)
                    {
                        str_Count = dataView2[j][5].ToString();
                        try
                        {
                            str_Count = BusinessLayer.ConvertToComma(Convert.ToInt64(str_Count));
                        }
                        catch (Exception)
                        {
                        }
                        // Children show Code - Description without a count.
                        string nodeText = dataView2[j][1] + " - " + dataView2[j][2];
                        code2 = random.Next();
                        TreeNode treeNode2 = new TreeNode(nodeText);
                        // Child tags read CODE@_VALUETYPE_PRN plus a random number, for example
                        // AGE@_INT_PRN123; the click and drag handlers cut the value type out of
                        // this shape.
                        treeNode2.Tag = dataView2[j][1].ToString().ToUpper().Trim() + "@_" + dataView2[j][4].ToString().ToUpper().Trim() + "_PRN" + code2;
                        node2.Nodes.Add(treeNode2);
                    }
                    if (text2.Trim().ToUpper() != "CRM")
                    {
                        tvw_SgmtValue.Nodes.Add(node2);
                    }
                }
                num++;
            }
            text = "";
            num = 0;
            // The VCC tree is built from the same non-bit rows in the same way as the value tree.
            while (num < dataSet2.Tables["Tbl_SM"].Rows.Count)
            {
                text2 = dataSet2.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                if (text != text2 || text == "")
                {
                    text = dataSet2.Tables["Tbl_SM"].Rows[num][0].ToString().ToUpper().Trim();
                    TreeNode node3 = new TreeNode();
                    node3.Text = text2;
                    int code3 = random.Next();
                    node3.Tag = "PRN" + code3;
                    DataView dataView3 = new DataView(dataSet2.Tables["Tbl_SM"]);
                    dataView3.RowFilter = " Category='" + text2 + "' and Category <>'CRM'";
                    for (int k = 0; k < dataView3.Count; k++)
                    {
                        str_Count = dataView3[k][5].ToString();
                        try
                        {
                            str_Count = BusinessLayer.ConvertToComma(Convert.ToInt64(str_Count));
                        }
                        catch (Exception)
                        {
                        }
                        string nodeText = dataView3[k][1] + " - " + dataView3[k][2];
                        code3 = random.Next();
                        TreeNode treeNode3 = new TreeNode(nodeText);
                        treeNode3.Tag = dataView3[k][1].ToString().ToUpper().Trim() + "@_" + dataView3[k][4].ToString().ToUpper().Trim() + "_PRN" + code3;
                        node3.Nodes.Add(treeNode3);
                    }
                    if (text2.Trim().ToUpper() != "CRM")
                    {
                        tvw_VCC.Nodes.Add(node3);
                    }
                }
                num++;
            }
            // Drill-down tree: one parent per distinct FlatTable_Name, each child showing a
            // Control_Label with tag Label@Col_DataType, for example Age@int; each parent is
            // expanded as children are added.
            Ds.Tables.Add(databaseLayer.Fill_DataTable("Select FlatTable_Name,Control_Label,Col_DataType,Control_Type,FlatTable_Database,FlatTable_Column,URN_Column  from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config ORDER BY FlatTable_Name,Control_Label", DatabaseLayer.con, "Tbl_DD"));
            BusinessLayer businessLayer = new BusinessLayer();
            DataTable tableNames = businessLayer.SelectDistintCol(Ds.Tables["Tbl_DD"], "FlatTable_Name");
            num = 0;
            while (num < tableNames.Rows.Count)
            {
                TreeNode treeNode4 = new TreeNode();
                string flatTableName = tableNames.Rows[num][0].ToString();
                treeNode4.Text = flatTableName;
                int code4 = random.Next();
                treeNode4.Tag = "PRN" + code4;
                DataView dataView4 = new DataView(Ds.Tables["Tbl_DD"]);
                dataView4.RowFilter = " FlatTable_Name='" + flatTableName + "'";
                for (int l = 0; l < dataView4.Count; l++)
                {
                    string controlLabel = dataView4[l][1].ToString();
                    TreeNode treeNode5 = new TreeNode
                    {
                        Text = controlLabel,
                        Tag = dataView4[l][1].ToString().Trim() + "@" + dataView4[l][2].ToString().Trim()
                    };
                    treeNode4.Nodes.Add(treeNode5);
                    treeNode4.Expand();
                }
                tvw_Drilldown.Nodes.Add(treeNode4);
                num++;
            }
            // Attached-details tree: one parent per distinct DbTbl_Alias, with children showing
            // Col_Name and tagged Col_Name@Col_Alias.
            Ds.Tables.Add(databaseLayer.Fill_DataTable("SELECT [DbTbl_Alias],[Col_Name],[Col_Alias],[Data_Type] FROM " + BusinessLayer.str_Database + "..Attach_Config ORDER BY DbTbl_Alias", DatabaseLayer.con, "Tbl_AD"));
            tableNames = businessLayer.SelectDistintCol(Ds.Tables["Tbl_AD"], "DbTbl_Alias");
            num = 0;
            while (num < tableNames.Rows.Count)
            {
                TreeNode treeNode6 = new TreeNode();
                string tableAlias = tableNames.Rows[num][0].ToString();
                treeNode6.Text = tableAlias;
                int code5 = random.Next();
                treeNode6.Tag = "PRN" + code5;
                DataView dataView5 = new DataView(Ds.Tables["Tbl_AD"]);
                dataView5.RowFilter = " DbTbl_Alias='" + tableAlias + "'";
                for (int m = 0; m < dataView5.Count; m++)
                {
                    string colName = dataView5[m][1].ToString();
                    TreeNode treeNode7 = new TreeNode
                    {
                        Text = colName,
                        Tag = dataView5[m][1].ToString().Trim() + "@" + dataView5[m][2].ToString().Trim()
                    };
                    treeNode6.Nodes.Add(treeNode7);
                    treeNode6.Expand();
                }
                tvw_ADetails.Nodes.Add(treeNode6);
                num++;
            }
        }

        /// <summary>
        /// Each selection radio shows its own group and hides the other five; the import group is
        /// shown by rad_ImportCompare_Click instead.
        /// </summary>
        private void rad_SegmentationbyCategory_Click(object sender, EventArgs e)
        {
            grp_SgmtCategory.Visible = true;
            grp_SgmtGroup.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = false;
            grp_VCC.Visible = false;
        }

        private void rad_SegmentationByGroup_Click(object sender, EventArgs e)
        {
            grp_SgmtGroup.Visible = true;
            grp_SgmtCategory.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = false;
            grp_VCC.Visible = false;
        }

        private void rad_SegmentationByValue_Click(object sender, EventArgs e)
        {
            grp_SgmtValue.Visible = true;
            grp_SgmtGroup.Visible = false;
            grp_SgmtCategory.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = false;
            grp_VCC.Visible = false;
        }

        private void rad_VCC_Click(object sender, EventArgs e)
        {
            grp_SgmtValue.Visible = false;
            grp_SgmtGroup.Visible = false;
            grp_SgmtCategory.Visible = false;
            grp_Drilldown.Visible = false;
            grp_Import.Visible = false;
            grp_VCC.Visible = true;
        }

        private void rad_Drilldown_Click(object sender, EventArgs e)
        {
            grp_Drilldown.Visible = true;
            grp_SgmtValue.Visible = false;
            grp_SgmtGroup.Visible = false;
            grp_SgmtCategory.Visible = false;
            grp_Import.Visible = false;
            grp_VCC.Visible = false;
        }

        private void tvw_Drilldown_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // A drag start records the node in DragNode and carries only its text, which the
            // DragEnter handlers accept as Move.
            DragNode = (TreeNode)e.Item;
            string data = e.Item.ToString();
            DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void tvw_VCC_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string data = e.Item.ToString();
            DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void tvw_Drilldown_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        private void tvw_SgmtValue_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Every click clears the last count and disables the value include and exclude buttons
            // until a new count is taken.
            txt_SgvalCount.Text = "";
            btn_SgmtValExclude.Enabled = false;
            btn_SgmtValInclude.Enabled = false;
            // Category parents cannot be checked; clicking one unchecks it and ends here.
            if (e.Node.Parent == null)
            {
                e.Node.Checked = false;
                return;
            }
            str_NodeDataType = e.Node.Tag.ToString().ToUpper().Trim();
            // The value type lies between @_ and the next underscore of the tag: for
            // AGE@_INT_PRN123, typeStart points past @_ and the substring is INT; a tag of another
            // shape makes Substring throw and the click is ignored.
            int typeStart = 2 + str_NodeDataType.IndexOf("@_", 1);
            int parentIndex;
            int nodeIndex;
            try
            {
                parentIndex = e.Node.Parent.Index;
                nodeIndex = e.Node.Index;
                str_NodeDataType = str_NodeDataType.Substring(typeStart, str_NodeDataType.IndexOf("_", typeStart) - typeStart);
            }
            catch (Exception)
            {
                return;
            }
            // Unchecks every other checked child in the whole tree, so at most the clicked value
            // node stays checked.
            foreach (TreeNode treeNode in tvw_SgmtValue.Nodes)
            {
                if (treeNode.Nodes.Count > 0)
                {
                    foreach (TreeNode treeNode2 in treeNode.Nodes)
                    {
                        if ((treeNode2.Checked && treeNode2.Index != nodeIndex) || (treeNode2.Checked && treeNode2.Parent.Index != parentIndex))
                        {
                            treeNode2.Checked = false;
                        }
                    }
                }
            }
            // Date types show the date-range panel; every other type shows the value-fields panel.
            if (str_NodeDataType == "SMALLDATETIME" || str_NodeDataType == "DATETIME")
            {
                grp_SgmtValDate.Visible = true;
                grp_SgmtValueFields.Visible = false;
                return;
            }
            grp_SgmtValueFields.Visible = true;
            grp_SgmtValDate.Visible = false;
        }

        private void btn_SgmtValCount_Click(object sender, EventArgs e)
        {
            // The click ends when Return_Values_CLASS().PassBoolNs is false.
            if (!Return_Values_CLASS().PassBoolNs)
            {
                return;
            }
            // Unrefreshed selections are refreshed first, after a notice, instead of ending the
            // click.
            if (!BusinessLayer.bool_Refreshed)
            {
                MessageBox.Show("Please wait while ElleDex is refreshing your existing selections before adding new data.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RefreshData();
            }
            string QueryStr = "";
            SqlCommand sqlCommand = new SqlCommand();
            sqlCommand.Connection = DatabaseLayer.con;
            // The command timeout is 32000 seconds.
            sqlCommand.CommandTimeout = 32000;
            // Return_SQL_CLASS is called twice: first with g_chkvld true, where PassBoolnv true
            // ends the click and leaves g_chkvld true, then with g_chkvld false to take the SQL
            // text from PassStrSQL.
            g_chkvld = true;
            g_LupSBV = false;
            if (Return_SQL_CLASS().PassBoolnv)
            {
                return;
            }
            g_chkvld = false;
            g_LupSBV = false;
            QueryStr = Return_SQL_CLASS().PassStrSQL;
            if (QueryStr.Trim() != "")
            {
                // QueryStr is appended after SELECT DISTINCT COUNT(*), so it must supply the rest
                // of the statement; a failing query shows a value error and a count of 0.
                sqlCommand.CommandText = "SELECT DISTINCT COUNT(*) " + QueryStr;
                int count = 0;
                try
                {
                    count = Convert.ToInt32(sqlCommand.ExecuteScalar());
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid value entered in Value From / Value To", "Error");
                    count = 0;
                }
                txt_SgvalCount.Text = count.ToString();
                Cursor = Cursors.Arrow;
                btn_SgmtValExclude.Enabled = true;
                btn_SgmtValInclude.Enabled = true;
            }
            try
            {
                // The count is reformatted with commas; the no-records message appears only while
                // the box is empty, as after a node click followed by a blank QueryStr, since a
                // count of zero is still shown as 0.
                if (txt_SgvalCount.Text != "")
                {
                    txt_SgvalCount.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(txt_SgvalCount.Text));
                }
                else
                {
                    MessageBox.Show("Your selection returned no records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception)
            {
            }
        }

        private void dg_VCC_DragEnter(object sender, DragEventArgs e)
        {
            // DragEnter can fire more than once for one drag; comparing e.Data with LastDragData
            // makes each drag add at most one row.
            if (e.Data == LastDragData)
                return;
            LastDragData = e.Data;
            // The row comes from tvw_VCC.SelectedNode, not DragNode, and only nodes whose tag has
            // @ after its first character are added.
            TreeNode selectedNode = tvw_VCC.SelectedNode;
            if (selectedNode.Tag.ToString().IndexOf("@") > 0)
            {
                // Column 0 holds the node text, columns 1 to 4 blanks, 6 the parent category and 7
                // the value type; column 5 is left unset.
                DataRow dataRow = Dt_VCC.NewRow();
                dataRow[0] = selectedNode.Text.Trim();
                dataRow[1] = "";
                dataRow[2] = "";
                dataRow[3] = "";
                dataRow[4] = "";
                dataRow[6] = selectedNode.Parent.Text.Trim();
                int typeStart = selectedNode.Tag.ToString().IndexOf("@") + 2;
                int tagLength = selectedNode.Tag.ToString().Length;
                try
                {
                    DataView dataView = new DataView(Ds.Tables["Tbl_VCC"]);
                    dataView.RowFilter = " FlatTable_Name='MR_Segmentation' and Control_Label='" + selectedNode.Text.Substring(0, selectedNode.Text.IndexOf("-") - 1) + "'";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
                // The type is cut from two characters past @ to the end, then up to the next
                // underscore: AGE@_INT_PRN123 gives INT_PRN123 and then INT.
                string str_NodeDataType = selectedNode.Tag.ToString().Substring(typeStart, tagLength - typeStart);
                str_NodeDataType = str_NodeDataType.Substring(0, str_NodeDataType.IndexOf("_"));
                dataRow[7] = str_NodeDataType;
                Dt_VCC.Rows.Add(dataRow);
                dg_VCC.DataSource = Dt_VCC;
            }
        }

        private void dataGridView2_DragOver(object sender, DragEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void dataGridView2_DragDrop(object sender, DragEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void tvw_SgmtCategory_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = (TreeNode)e.Item;
            string data = e.Item.ToString();
            DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void tvw_SgmtCategory_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        private void dg_Include_DragEnter(object sender, DragEventArgs e)
        {
            // Rows are added as soon as a drag enters the grid, from the category or the group
            // selection depending on the checked radio; with neither checked nothing is added, but
            // the grid is still realigned and recounted.
            Clear_CumCount();
            if (rad_SegmentationbyCategory.Checked)
            {
                Fill_FromCategory("INCLUDE");
            }
            else if (rad_SegmentationByGroup.Checked)
            {
                Fill_FromGroup("INCLUDE");
            }
            AlignGrid();
            SetCountInGrid();
            Cursor = Cursors.Arrow;
        }

        private void dg_Exclude_DragEnter(object sender, DragEventArgs e)
        {
            Clear_CumCount();
            if (rad_SegmentationbyCategory.Checked)
            {
                Fill_FromCategory("EXCLUDE");
            }
            else if (rad_SegmentationByGroup.Checked)
            {
                Fill_FromGroup("EXCLUDE");
            }
            AlignGrid();
            SetCountInGrid();
            Cursor = Cursors.Arrow;
        }

        private void Fill_IncludeGrid(DataSet Ds, string str_Filter, DataGridView dgv_Type)
        {
            // Filters the Tbl_SM of the Ds passed in; the parameter hides the form's own Ds field
            // inside this method.
            DV = new DataView(Ds.Tables["Tbl_SM"]);
            DV.RowFilter = str_Filter;
            object[] rowValues = new object[15];
            string str_Count = "";
            // An exception shows its message and stops adding the remaining rows.
            try
            {
                int i = 0;
                while (i < DV.Count)
                {
                    // Rows whose uppercased code makes Check_CodeExist return true are skipped.
                    if (!Check_CodeExist(DV[i][1].ToString().Trim().ToUpper()))
                    {
                        // Row layout: 0 the row count before the add, 1 the value 1, 2 to 5
                        // category, code, description and formatted count, 8 the value 100, 10 the
                        // value type and 13 SEGMENTBYCATEGORY; the rest are blank.
                        rowValues[0] = dgv_Type.Rows.Count;
                        rowValues[1] = 1;
                        rowValues[2] = DV[i][0].ToString();
                        rowValues[3] = DV[i][1].ToString();
                        rowValues[4] = DV[i][2].ToString();
                        str_Count = DV[i][5].ToString();
                        try
                        {
                            str_Count = BusinessLayer.ConvertToComma(Convert.ToInt64(str_Count));
                        }
                        catch (Exception)
                        {
                        }
                        rowValues[5] = str_Count;
                        rowValues[6] = "";
                        rowValues[7] = "";
                        rowValues[8] = 100;
                        rowValues[9] = "";
                        rowValues[10] = DV[i][4].ToString();
                        rowValues[11] = "";
                        rowValues[12] = "";
                        rowValues[13] = "SEGMENTBYCATEGORY";
                        rowValues[14] = "";
                        dgv_Type.Rows.Add(rowValues);
                        int index = dgv_Type.Rows.Count - 1;
                        // After the add, cell 1 of the row at Count - 2 is set to 1; with 4 rows
                        // after the add that is row 2.
                        dgv_Type.Rows[index - 1].Cells[1].Value = 1;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private SqlConnection con = new SqlConnection();

        /// <summary>
        /// Holds Tbl_AR, Tbl_AttachConfig, Tbl_SM, Tbl_DD and Tbl_AD once build_Treeviews has run;
        /// GetRestrictTablesCols and Fill_IncludeGrid callers read from it.
        /// </summary>
        private DataSet Ds = new DataSet();

        private SqlDataAdapter da = new SqlDataAdapter();

        /// <summary>
        /// Used to check the import temp tables when the import dialog closes.
        /// </summary>
        private BusinessLayer BsLayer = new BusinessLayer();

        private frm_Navigation frmNav = new frm_Navigation();

        private DataGridTextBoxColumn datagridtextBox2 = new DataGridTextBoxColumn();

        private DataGridTextBoxColumn TestdatagridtextBox = new DataGridTextBoxColumn();

        private ComboBox cmb = new ComboBox();

        private DateTimePicker dtp_ctrl = new DateTimePicker();

        private string g_Code = "";

        private string str_GridSelect = "";

        private string str_TableName = "";

        /// <summary>
        /// Quoted import codes collected by the result parsers, each followed by a comma, for
        /// example 'IMP1','IMP2',.
        /// </summary>
        private string str_ImpGridCols = "";

        /// <summary>
        /// The list name derived in OpenExisting from the saved table name.
        /// </summary>
        private string str_SavedTableName = "";

        private string oldGridValue = "";

        private string newGridValue = "";
    }
}
