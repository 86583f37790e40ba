/*
 * Loads the segmentation reference data into trees and grids, switches the navigation panels, and
 * turns drill-down selections into a URN count. The Next button picks a page; for segmentation,
 * Fill_Screen3a refreshes the code tables and then builds the value, VCC and drill-down trees,
 * leaving the drill-down configuration in the shared DataSet as "Tbl_DD". Dragging a tree node
 * onto a grid adds a row built from that node's tag and its Tbl_DD row. A mouse-down on a grid
 * cell lays an operator list, value list or date picker over that cell, and their events write
 * back to the cell recorded in hitTestGrid. The count button validates the drill-down rows and
 * then runs a query that fills the #Drill_Down and #CampaignURN temp tables.
 */
#region NameSpaces

using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;

#endregion

namespace ElleDex
{
	public partial class frm_SegmentFlow : System.Windows.Forms.Form
	{
        private BusinessLayer BsLayer = new BusinessLayer();
        private DatabaseLayer DL = new DatabaseLayer();
        /// <summary>
        /// Shared by the fill and drag methods: Fill_SegmentValue and Fill_vccTreeview each replace
        /// it, and Fill_DrillDown then adds "Tbl_DD". The drag handlers look up each dropped node's
        /// configuration row in Tbl_DD.
        /// </summary>
        DataSet Ds = new DataSet();        
        /// <summary>
        /// Holds "DrillDown" or "VCC" as set by dg_VCC_MouseDown; the editor handlers also test for
        /// "LTJ". It decides which grid an overlaid editor writes its value back to.
        /// </summary>
        string str_GridSelect = "";
       
        /// <summary>
        /// Replaced on every grid mouse-down, so the write-back handlers always read the editor
        /// most recently created.
        /// </summary>
        ComboBox cmb = new ComboBox();
        ComboBox cmbLTJ = new ComboBox();
        DateTimePicker dtp_ctrl = new DateTimePicker();

        /// <summary>
        /// Keeps the last drill-down INSERT statement; str_SelectedCriteria holds the same query
        /// rewritten as a plain SELECT.
        /// </summary>
        string str_DDQuery = "";
        string str_SelectedCriteria = "";
        string ActivityMode = "";
        string TaskMode = "";
        string strLscText = "";
        string strINCLEXCLCode = "";
       
        public frm_SegmentFlow()
        {
            InitializeComponent();
        }		
        /// <summary>
        /// The form opens on the first tab, with only the category group showing.
        /// </summary>
        private void frm_SegmentFlow_Load(object sender, System.EventArgs e)
        {
            tabControl1.SelectedTab = tabPage1;
            this.Text = "Plan Management Navigation Panel";
            grp_SgmtCategory.Visible = true;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = false;
            grpEditLock.Visible = false;
        }
        /// <summary>
        /// Refreshes the code tables before the trees are built, so the counts and categories shown
        /// are current when the segmentation page opens.
        /// </summary>
        private void Fill_Screen3a()
        {
            string strsql = "";
            cmb_Category.DataSource = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select distinct Category " +
                " from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster order by Category").Tables[0];
            cmb_Category.DisplayMember = "Category";
            fill_AC_Category();
            // Copies into Tbl_CodeCriteria every SegmentationMaster code it does not yet hold, so
            // rerunning this adds only new codes and never creates duplicates.
            strsql = "insert into " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria (Category, Code) ";
            strsql = strsql + "select Category, SegmentCode from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where segmentCode not in(";
            strsql = strsql + "Select Code from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria)";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strsql);
            // Sets URN_COUNT to the number of MR_Segmentation rows for each code. Because the join
            // is inner, a code with no MR_Segmentation rows keeps its previous URN_COUNT, and a
            // code inserted just above keeps an unset one.
            strsql = " Update " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria Set URN_COUNT = s.cnt FROM " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria t, ";
            strsql = strsql + " (select code, count(*) as cnt from " + BusinessLayer.str_Database + ".dbo.MR_Segmentation where code in (Select Code from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria)";
            strsql = strsql + " group by Code) s Where T.Code = s.Code";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strsql);
            // The trees are built before CreateDataTable and CreateDataTable_LTJ, and only after
            // the code tables above have been updated.
            Fill_SegmentTreeview();
            CreateDataTable();
            CreateDataTable_LTJ();
        }
        /// <summary>
        /// The call order matters. Fill_vccTreeview replaces Ds, and Fill_DrillDown then adds
        /// Tbl_DD to that same DataSet. Putting the drill-down fill first would leave Ds without
        /// Tbl_DD for the drag handlers to read.
        /// </summary>
        private void Fill_SegmentTreeview()
        {
            Fill_SegmentCategory();
            Fill_SegmentValue();
            Fill_vccTreeview();
            Fill_DrillDown();
        }
        private void Fill_SegmentValue()
        {
            DataView Tbl_TreeView;
            Random rd = new Random();
            int rad_node = 0;
            tvw_SgmtValue.Nodes.Clear();
            // A fresh DataSet each time, so adding "Tbl_SM" again cannot clash with a table of
            // that name already in it.
            Ds = new DataSet();
            Ds.Tables.Add(DL.Fill_DataTable("Select Category, Code,Description,ParentID,ValueType,count" +
                " from " + BusinessLayer.str_Database + ".dbo.Segment_Config  order by Category,Code", DatabaseLayer.con, "Tbl_SM"));
            Tbl_TreeView = new DataView(Ds.Tables["Tbl_SM"]);
            // Bit-typed settings are left out, so the tree lists only settings that take a value.
            Tbl_TreeView.RowFilter = " ValueType <>'bit'";
            for (int k = 0; k < Tbl_TreeView.Count; k++)
            {
                string strcode1 = "(" + Tbl_TreeView[k][2] + ")";
                rad_node = rd.Next();
                TreeNode tn1 = new TreeNode(strcode1);
                // The tag is code, "@_", value type, then "_PRN" plus a random number. For
                // example, a code "ab " with type "int" and a random value of 42 gives
                // "AB@_INT_PRN42".
                tn1.Tag = Tbl_TreeView[k][1].ToString().ToUpper().Trim() + "@_" + Tbl_TreeView[k][4].ToString().ToUpper().Trim()+"_PRN"+ rad_node;
                tvw_SgmtValue.Nodes.Add(tn1);
            }
        }

        private void Fill_vccTreeview()
        {
            DataView Tbl_TreeView;
            Random rd = new Random();
            int rad_node = 0;
            tvw_VCC.Nodes.Clear();
            Ds = new DataSet();
            Ds.Tables.Add(DL.Fill_DataTable("Select Category, Code,Description,ParentID,ValueType,count" +
                " from " + BusinessLayer.str_Database + ".dbo.Segment_Config  order by Category,Code", DatabaseLayer.con, "Tbl_SM"));
            Tbl_TreeView = new DataView(Ds.Tables["Tbl_SM"]);
            Tbl_TreeView.RowFilter = " ValueType <>'bit'";
            for (int k = 0; k < Tbl_TreeView.Count; k++)
            {
                string strcode1 = "(" + Tbl_TreeView[k][2] + ")";
                rad_node = rd.Next();
                TreeNode tn1 = new TreeNode(strcode1);
                tn1.Tag = Tbl_TreeView[k][1].ToString().ToUpper().Trim() + "@_" + Tbl_TreeView[k][4].ToString().ToUpper().Trim() + "_PRN" + rad_node;
                tvw_VCC.Nodes.Add(tn1);
            }
        }
        private void Fill_DrillDown()
        {
            DatabaseLayer DL = new DatabaseLayer();            
            Random rd = new Random();
            int rad_node = 0;
            tvw_Drilldown.Nodes.Clear();
            // Adds Tbl_DD to whatever Ds holds without clearing it. It therefore relies on
            // Fill_vccTreeview having just replaced Ds, because adding a second table named Tbl_DD
            // to the same DataSet throws.
            Ds.Tables.Add(DL.Fill_DataTable("Select LTRIM(RTRIM(FlatTable_Name)) as FlatTable_Name," +
                " LTRIM(RTRIM(Control_Label)) as Control_Label, LTRIM(RTRIM(Col_DataType)) as Col_DataType, " +
                " LTRIM(RTRIM(Control_Type)) as Control_Type, " +
                " LTRIM(RTRIM(FlatTable_Database)) as FlatTable_Database, " +
                " LTRIM(RTRIM(FlatTable_Column)) as FlatTable_Column, " +
                " LTRIM(RTRIM(URN_Column)) as URN_Column " +
                " from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config   " +
                " order by FlatTable_Name,Control_Label", DatabaseLayer.con, "Tbl_DD"));
            BusinessLayer BsLayer = new BusinessLayer();
            // One parent node is made for each distinct FlatTable_Name, taken from column 0 of the
            // returned table.
            DataTable Tbl_node = BsLayer.SelectDistintCol(Ds.Tables["Tbl_DD"], "FlatTable_Name");
            for (int i = 0; i < Tbl_node.Rows.Count; i++)
            {
                TreeNode TreeNode1 = new TreeNode();
                String tableCaption = Tbl_node.Rows[i][0].ToString();
                TreeNode1.Text = tableCaption;
                rad_node = rd.Next();
                // Parent tags contain no "@", so both drag handlers ignore a parent that is
                // dropped on a grid.
                TreeNode1.Tag = ("PRN" + rad_node);
                DataView Tbl_TreeView = new DataView(Ds.Tables["Tbl_DD"]);
                Tbl_TreeView.RowFilter = " FlatTable_Name='" + tableCaption + "'";

                for (int j = 0; j < Tbl_TreeView.Count; j++)
                {
                    String controlLabel = Tbl_TreeView[j][1].ToString();
                    TreeNode TreeNode2 = new TreeNode();
                    TreeNode2.Text = controlLabel;                    
                    // The child tag is label, "@", then data type; for example "Age@int". The drag
                    // handlers later take the text after the "@" as the row's data type.
                    TreeNode2.Tag = Tbl_TreeView[j][1].ToString().Trim() + "@" + Tbl_TreeView[j][2].ToString().Trim();
                    TreeNode1.Nodes.Add(TreeNode2);
                    TreeNode1.Expand();
                }
                tvw_Drilldown.Nodes.Add(TreeNode1);
            }
        }
        /// <summary>
        /// Shows the page chosen by the main radio buttons and loads that page's data. The shared
        /// block after the branches then resets the add/edit fields and group visibility for
        /// whichever page was chosen.
        /// </summary>
        private void btn_Next_Click(object sender, System.EventArgs e)
        {
            txtActName.Text = "";

            if (rad_Main_DSM.Checked == true)
            {
                Fill_Screen3a();
                tabControl1.SelectedTab = tabPage2;
                this.Text = "Dynamic Segmentation Management";
                rad_SegmentationbyCategory.Checked = true;
                ManageLTJ(false);
                // Clears the grids so each segmentation session starts without criteria from the
                // previous one.
                Dt_DrillDown.Rows.Clear();
                Dt_VCC.Rows.Clear();
                dgv_Include.Rows.Clear();
                dgv_Exclude.Rows.Clear();
            }
            else if (rad_Main_LTJ.Checked == true)
            {
                tabControl1.SelectedTab = tabPage2;
                this.Text = "Life Time Journey Planning";
                rad_LTJCodeCreate.Checked = true;
                grp_SgmtCategory.Visible = false;
                grp_SgmtValue.Visible = false;
                grp_VCC.Visible = false;
                grp_Drilldown.Visible = false;
                grp_LTJ.Visible = true;
                Grp_AddEdit.Visible = false;
                ManageLTJ(true);
            }

            else if (rad_Main_AC.Checked == true)
            {
                Fill_Activity();
                tabControl1.SelectedTab = tabPage4;
                this.Text = "Activity/Campaign Creation";
                txtActName.Text = "";
                txtActName.ReadOnly = false;
                dtp_ActStartDate.Value = DateTime.Now.Date;
                dtp_ActEndDate.Value = DateTime.Now.Date;
            }

            else if (rad_Main_CP.Checked == true)
            {
                tabControl1.SelectedTab = tabPage9;
                dtp_CPCalStartdate.Value = DateTime.Now.Date;
                BindActivityTree();
                ShowCalendar();
                loadCalendar();
                grp_AddTask.Visible = false;
                grp_AddTask.SendToBack();
                TaskMode = "";
                this.Text = "Activity/Campaign Tracker";
                // Requires cmb_CPlanner to hold at least one item, because setting index 0 on an
                // empty list throws.
                cmb_CPlanner.SelectedIndex = 0;
                
            }
            else if (rad_Main_ALRelation.Checked == true)
            {
                Fill_ActivityChkList();
                Fill_LSCActivity();
                fill_AC_Category();
                tabControl1.SelectedTab = tabPage5;
                this.Text = "Activity/Campaign Code Relation";
            }
            // Runs for every branch, including when no main option is checked, so the add/edit
            // inputs always come back empty and in Add mode.
            grp_Delete.Visible = false;
            grp_Include.Visible = true;
            grp_Exclude.Visible = true;
            grp_Add.Visible = true;
            grp_Add.Enabled = true;
            txt_Code.Enabled = true;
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
            rad_Add.Checked = true;
            cmb_Category.Visible = !rad_Main_LTJ.Checked;
            txt_Category.Visible = false;
            btn_New.Text = "&New";
            btn_New.Enabled = true;
            // Life Time Journey keeps the groups its branch above showed; the other pages start on Category.
            grp_SgmtCategory.Visible = !rad_Main_LTJ.Checked;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = rad_Main_LTJ.Checked;
            Grp_AddEdit.Visible = !rad_Main_LTJ.Checked;
        }
        /// <summary>
        /// Each of these radio handlers shows its own group, hides the other criteria groups and
        /// keeps the add/edit group visible.
        /// </summary>
        private void rad_SegmentationbyCategory_Click(object sender, System.EventArgs e)
        {
            grp_SgmtCategory.Visible = true;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = false;
            Grp_AddEdit.Visible = true;
        }

        private void rad_SegmentationByValue_Click(object sender, System.EventArgs e)
        {
            grp_SgmtCategory.Visible = false;
            grp_SgmtValue.Visible = true;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = false;
            Grp_AddEdit.Visible = true;
        }

        private void rad_VCC_Click(object sender, System.EventArgs e)
        {
            grp_SgmtCategory.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = true;
            grp_Drilldown.Visible = false;
            grp_LTJ.Visible = false;
            Grp_AddEdit.Visible = true;
        }

        private void rad_Drilldown_Click(object sender, System.EventArgs e)
        {
            grp_SgmtCategory.Visible = false;
            grp_SgmtValue.Visible = false;
            grp_VCC.Visible = false;
            grp_Drilldown.Visible = true;
            // Include and Exclude stay disabled until btn_DDCount_Click has produced a count.
            btn_DDInclude.Enabled = false;
            btn_DDExclude.Enabled = false;
            grp_LTJ.Visible = false;
            Grp_AddEdit.Visible = true;
        }

        private void tvw_Drilldown_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Accepts only text data, which is the format tvw_Drilldown_ItemDrag sends.
            if (e.Data.GetDataPresent(DataFormats.Text) == true)
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void tvw_Drilldown_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The payload is only a string. The grid drag handlers ignore it and read the tree's
            // SelectedNode instead.
            DragNode = (TreeNode)e.Item;
            String SelectedText = e.Item.ToString();

            DoDragDrop(SelectedText, DragDropEffects.Move | DragDropEffects.Copy);
        }
        private void dg_DrillDown_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // DragEnter can fire again for the same drag if the cursor leaves and re-enters the
            // grid. Comparing against the last data object stops that drag from adding a second
            // row.
            if (e.Data == LastDragData)
                return;
            LastDragData = e.Data;
            TreeNode SelectedNode = tvw_Drilldown.SelectedNode;
            int string_pos = 0;

            // Only child nodes are accepted, since their tags contain "@" after at least one
            // character; parent tags such as "PRN123" contain none.
            if (SelectedNode.Tag.ToString().IndexOf("@") > 0)
            {
                try
                {
                    // Row layout: 0 label; 1 to 4 two operator and value pairs, left blank; 5
                    // database; 6 flat table name; 7 data type; 8 control type; 9 flat table
                    // column. dg_VCC_MouseDown and Drilldown_Query read these positions.
                    DataRow Dr = Dt_DrillDown.NewRow();
                    Dr[0] = SelectedNode.Text.Trim();
                    Dr[1] = "";
                    Dr[2] = "";
                    Dr[3] = "";
                    Dr[4] = "";
                    Dr[6] = SelectedNode.Parent.Text.Trim();
                    string_pos = SelectedNode.Tag.ToString().IndexOf("@") + 1;

                    // If no Tbl_DD row matches, indexing the empty view throws. The error is
                    // shown, but the row is still added with columns 5, 8 and 9 unset.
                    try
                    {
                        DataView Tbl_TreeView = new DataView(Ds.Tables["Tbl_DD"]);
                        Tbl_TreeView.RowFilter = " FlatTable_Name='" + SelectedNode.Parent.Text.Trim() + "'"
                            + "  and Control_Label='" + SelectedNode.Text.Trim() + "'";
                        Dr[5] = Tbl_TreeView[0][4].ToString();
                        Dr[8] = Tbl_TreeView[0][3].ToString();
                        Dr[9] = Tbl_TreeView[0][5].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error");
                    }
                    // Everything after the first "@" becomes the data type; for example "Age@int"
                    // gives "int".
                    Dr[7] = SelectedNode.Tag.ToString().Substring(string_pos, SelectedNode.Tag.ToString().Length - string_pos);
                    Dt_DrillDown.Rows.Add(Dr);
                    dg_DrillDown.DataSource = Dt_DrillDown;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }
        
        
        /// <summary>
        /// Overlays an editor on the clicked cell of dg_DrillDown or dg_VCC. Operator columns 1 and
        /// 3 get a list of operators that fit the data type in column 7. Value columns 2 and 4 get
        /// either a lookup list, when column 8 is "COMBO", or a date picker for DATETIME. The
        /// clicked cell is kept in hitTestGrid so the editor's events know where to write.
        /// </summary>
        private void dg_VCC_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            cmb = new ComboBox();
            cmb.SendToBack();
            hitTestGrid = grid.HitTest(e.X, e.Y);
            // Clicks on headers or outside the cells give a negative row or column and are
            // ignored.
            if (hitTestGrid.Row < 0 || hitTestGrid.Column < 0)
                return;
            // Also ignores the grid's empty new-row line, whose index equals the table's row
            // count.
            if (((DataTable)grid.DataSource).Rows.Count <= hitTestGrid.Row)
            {
                return;
            }
            str_GridSelect = grid == dg_DrillDown ? "DrillDown" : "VCC";

            if (grid[hitTestGrid.Row, 0].ToString().Trim() != null)
            {
                datagridtextBox1 = (DataGridTextBoxColumn)(grid.TableStyles[0].GridColumnStyles[hitTestGrid.Column]);
                if (datagridtextBox1.TextBox.Controls.Count > 0)
                    datagridtextBox1.TextBox.Controls.Clear();


                if (hitTestGrid != null)
                {
                    string str_Datatype, str_Table, str_Column, str_Type;
                    // For a data type not listed below, the list is added with no items.
                    if (hitTestGrid.Column == 1 || hitTestGrid.Column == 3)
                    {
                        str_Datatype = grid[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                        if (str_Datatype == "VARCHAR" || str_Datatype == "NVARCHAR" || str_Datatype == "CHAR" || str_Datatype == "TEXT")
                        {
                            cmb.Items.AddRange(new object[] { "", "LIKE", "=", "<>" });
                        }
                        else
                            if (str_Datatype == "MONEY" || str_Datatype == "DATETIME")
                            {
                                cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                            }
                            else
                                if (str_Datatype == "MONEY" || str_Datatype == "SMALLMONEY" || str_Datatype == "SMALLINT" ||
                                    str_Datatype == "NUMERIC" || str_Datatype == "INT" || str_Datatype == "FLOAT" || str_Datatype == "BIGINT"
                                    || str_Datatype == "DECIMAL")
                                {
                                    cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                                }
                                else
                                    if (str_Datatype == "BIT")
                                    {
                                        cmb.Items.AddRange(new object[] { "", "=", "<>" });
                                    }
                        // The list is placed inside the column's TextBox so it shows over the cell
                        // being edited.
                        datagridtextBox1.TextBox.Controls.Add(cmb);
                        cmb.BringToFront();
                        cmb.Size = new Size(40, 10);
                        cmb.SelectedValueChanged += new EventHandler(cmb_SelectedValueChanged);
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;

                    }

                    else if (hitTestGrid.Column == 2 || hitTestGrid.Column == 4)
                    {
                        // Column 8 holds the control type, which chooses between a lookup list and
                        // a typed editor.
                        str_Datatype = grid[hitTestGrid.Row, 8].ToString().Trim().ToUpper();
                        if (str_Datatype == "COMBO")
                        {
                            str_Table = grid[hitTestGrid.Row, 5].ToString().Trim();
                            str_Column = grid[hitTestGrid.Row, 6].ToString().Trim();
                            // The table is qualified with the database from column 5. "Sales" with
                            // "Cust" gives "Sales.Cust". A database value that already contains a
                            // dot is joined with no dot added, so it must end with its own
                            // separator.
                            if (str_Table.IndexOf(".") > 0)
                            {
                                str_Column = str_Table + str_Column;
                            }
                            else
                            {
                                str_Column = str_Table + "." + str_Column;
                            }
                            // The list returned by bl_FillCombo replaces cmb, which is why the
                            // handlers are attached to this new instance.
                            cmb = BsLayer.bl_FillCombo(str_Column, grid[hitTestGrid.Row, 9].ToString().Trim());
                            datagridtextBox1.TextBox.Controls.Add(cmb);
                            cmb.BringToFront();
                            cmb.Size = new Size(70, 10);
                            cmb.Click += new EventHandler(cmb_Click);
                            cmb.SelectedValueChanged += new EventHandler(cmb_SelectedValueChanged);
                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;

                        }
                        else
                            if (str_Datatype != "COMBO")
                            {
                                // Only DATETIME value cells get a date picker; other non-list
                                // value cells are typed straight into the grid's text box.
                                str_Type = grid[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                                if (str_Type == "DATETIME")
                                {
                                    dtp_ctrl = new DateTimePicker();
                                    dtp_ctrl.Format = DateTimePickerFormat.Short;
                                    dtp_ctrl.SendToBack();
                                    dtp_ctrl.Size = new Size(70, 10);
                                    datagridtextBox1.TextBox.Controls.Add(dtp_ctrl);
                                    dtp_ctrl.BringToFront();
                                    dtp_ctrl.MouseDown += new MouseEventHandler(dtp_ctrl_MouseDown);
                                    dtp_ctrl.LostFocus += new EventHandler(dtp_ctrl_LostFocus);
                                }

                            }

                    }
                }
                datagridtextBox1.TextBox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Works like the drill-down handler but uses tvw_VCC's selected node and Dt_VCC. Columns
        /// 5, 8 and 9 still come from the shared Tbl_DD lookup.
        /// </summary>
        private void dg_VCC_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data == LastDragData)
                return;
            LastDragData = e.Data;
            TreeNode SelectedNode = tvw_VCC.SelectedNode;
            int string_pos = 0;

            if (SelectedNode.Tag.ToString().IndexOf("@") > 0)
            {
                try
                {
                    DataRow Dr = Dt_VCC.NewRow();
                    Dr[0] = SelectedNode.Text.Trim();
                    Dr[1] = "";
                    Dr[2] = "";
                    Dr[3] = "";
                    Dr[4] = "";
                    Dr[6] = SelectedNode.Parent.Text.Trim();
                    string_pos = SelectedNode.Tag.ToString().IndexOf("@") + 1;

                    try
                    {
                        DataView Tbl_TreeView = new DataView(Ds.Tables["Tbl_DD"]);
                        Tbl_TreeView.RowFilter = " FlatTable_Name='" + SelectedNode.Parent.Text.Trim() + "'"
                            + "  and Control_Label='" + SelectedNode.Text.Trim() + "'";
                        Dr[5] = Tbl_TreeView[0][4].ToString();
                        Dr[8] = Tbl_TreeView[0][3].ToString();
                        Dr[9] = Tbl_TreeView[0][5].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error");
                    }
                    Dr[7] = SelectedNode.Tag.ToString().Substring(string_pos, SelectedNode.Tag.ToString().Length - string_pos);
                    Dt_VCC.Rows.Add(Dr);
                    dg_VCC.DataSource = Dt_VCC;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }
        /// <summary>
        /// Validation returns true on error, so nothing runs until every operator and value pair is
        /// complete.
        /// </summary>
        private void btn_DDCount_Click(object sender, System.EventArgs e)
        {
            if (Drilldown_Validations())
                return;
            try
            {
                Drilldown_Query();
            }
            catch (SqlException)
            {
                // SQL that cannot be evaluated leaves Include and Exclude disabled, because this
                // return skips the lines that enable them.
                MessageBox.Show("Please check your selection criteria as they cannot be evaluated.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            btn_DDInclude.Enabled = true;
            btn_DDExclude.Enabled = true;
			try{
				// Reformats the raw count through ConvertToComma. If the text cannot be read as a
				// number, the count shown is left as it was.
				txt_DDCount.Text = BusinessLayer.ConvertToComma(Convert.ToInt64 (txt_DDCount.Text));
			}catch(Exception){}
        }
        /// <summary>
        /// Returns true on error, and checks rows in order. Each operator column (1 or 3) must be
        /// filled exactly when its value column (2 or 4) is. For example, "=" with an empty value
        /// asks for column 2 by its header name. It stops at the first failing row.
        /// </summary>
        private bool Drilldown_Validations()
        {
            int i = 0;
            bool blError = false;
            // An empty grid is an error here; this also keeps Drilldown_Query from running with no
            // rows.
            if (((DataTable)dg_DrillDown.DataSource).Rows.Count == 0)
            {
                MessageBox.Show("Please select Items from Drilldown treeview ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                blError = true;
                return blError;

            }
            int rows = Convert.ToInt32(((DataTable)dg_DrillDown.DataSource).Rows.Count);

            System.Data.DataColumnCollection Dcc = ((DataTable)dg_DrillDown.DataSource).Columns;

            for (i = 0; i < rows; i++)
            {
                if (dg_DrillDown[i, 1].ToString().Trim().Length == 0 && dg_DrillDown[i, 2].ToString().Trim().Length > 0)
                {
                    MessageBox.Show("Please enter " + Dcc[1].ColumnName.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();
                    blError = true;
                    break;

                }
                if (dg_DrillDown[i, 1].ToString().Trim().Length > 0 && dg_DrillDown[i, 2].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("Please enter " + Dcc[2].ColumnName.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();
                    blError = true;
                    break;
                }
                if (dg_DrillDown[i, 3].ToString().Trim().Length == 0 && dg_DrillDown[i, 4].ToString().Trim().Length > 0)
                {
                    MessageBox.Show("Please enter " + Dcc[3].ColumnName.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();
                    blError = true;
                    break;
                }
                if (dg_DrillDown[i, 3].ToString().Trim().Length > 0 && dg_DrillDown[i, 4].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("Please enter " + Dcc[4].ColumnName.ToString(), "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();
                    blError = true;
                    break;
                }
            }
            return blError;
        }
        /// <summary>
        /// Builds one query part for each distinct flat table in the grid and joins the parts with
        /// UNION ALL. It keeps the URNs found in every part, stores them in #Drill_Down and
        /// #CampaignURN, and puts the matching count in txt_DDCount.
        /// </summary>
        private void Drilldown_Query()
        {

            int cnt = 0;
            int cntTables = 0;
            string existTables = "";
            string curTables = "";
            string strQry = "";
            for (cnt = 0; cnt < Convert.ToInt32(((DataTable)dg_DrillDown.DataSource).Rows.Count); cnt++)
            {

                curTables = dg_DrillDown[cnt, 6].ToString().Trim().ToUpper();
                // A table counts once, however many rows name it. Membership is tested as " NAME,"
                // inside existTables, so two rows for "CUST" add one part and raise cntTables
                // once.
                if (existTables.IndexOf(" " + curTables + ",") < 0)
                {
                    strQry = strQry + Get_DDQueryPart(curTables) + " Union all ";
                    existTables = existTables + " " + curTables + ",";
                    cntTables = cntTables + 1;
                }
            }
			
			// Both temp tables are dropped and recreated before each run. Temp tables belong to
			// one SQL session, so these calls and the SqlHelper calls must reach the same session.
			BsLayer.Drop_TempTable("#Drill_Down",BusinessLayer.str_TempTableID);
			BsLayer.Execute_SQL ("Create table #Drill_Down (AR_URN int)");
			BsLayer.Drop_TempTable("#CampaignURN",BusinessLayer.str_TempTableID);
			BsLayer.Execute_SQL ("Create table #CampaignURN (URN int)");
			
            // Cutting the last 10 characters removes the final "Union all " but keeps its leading
            // space. For example, "A Union all B Union all " becomes "A Union all B ".
            strQry = "Insert into #Drill_Down select X.AR_URN from (" + strQry.Substring(0, strQry.Length - 10);
            // A URN passes only when its count equals the number of tables. With parts for two
            // tables, a URN must appear twice, once in each part, assuming a part lists a URN at
            // most once.
            strQry = strQry + " )X group by x.ar_urn Having Count(X.ar_urn) =" + cntTables;
            int Result = 0;
            Result = SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQry);
            // The number of rows the insert affects is the count of matching URNs.
            txt_DDCount.Text = Result.ToString();
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Insert into #CampaignURN Select AR_URN " +
                " from #Drill_Down");
            str_DDQuery = strQry;
            // Turns the stored insert into a plain SELECT of the same URNs by replacing the insert
            // prefix.
            str_SelectedCriteria = str_DDQuery.Replace("Insert into #Drill_Down select X.AR_URN", "Select X.AR_URN ");
        }

        /// <summary>
        /// Writes the chosen item into the cell recorded at the last mouse-down, but only when that
        /// click was on the drill-down grid.
        /// </summary>
        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;

        }

        private void cmb_Click(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
        }

        /// <summary>
        /// Copies the picker's short-date text into the recorded cell of the drill-down or LTJ
        /// grid, as chosen by str_GridSelect; the mouse-down handler below does the same.
        /// </summary>
        private void dtp_ctrl_LostFocus(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            if (str_GridSelect == "LTJ")
                dg_LTJ[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
        }

        private void dtp_ctrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            if (str_GridSelect == "LTJ")
                dg_LTJ[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
        }
}
}
