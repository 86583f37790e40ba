/*
 * Drives the segmentation form through its own event handlers from start to finish, against an
 * installation on sample data that one class fixture holds for every test. The SegmentFlow fixture
 * sets up frm_Navigation, runs its load handler and keeps the last open frm_SegmentFlow as the
 * form under test. Disposing the fixture disposes that form and then the installation. The private
 * helpers chain handler calls, found by name through Forms, into whole user steps: opening a page,
 * counting a value, adding a drilldown row, and saving a segment, activity, link or task. Tests
 * then check the form's controls and query the database through Scalar. Because the form and
 * database are shared, saved rows carry over between tests, so each test saves under its own codes
 * and activity names and starts each page through Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // The installation on the sample data, with frm_SegmentFlow opened as frm_Navigation opens it
    // for the command line "new#em#x".
    public sealed class SegmentFlow : IDisposable
    {
        /// <summary>
        /// Built by the field initializer, so it exists before the constructor opens any form.
        /// Dispose releases it last.
        /// </summary>
        public readonly Installed Installed = new Installed();
        public readonly frm_SegmentFlow Form;

        public SegmentFlow()
        {
            // The navigation form gets its button and radio values before its load handler runs,
            // because the class comment ties the opened page to this command line.
            frm_Navigation nav = new frm_Navigation();
            nav.CmdBtnValue = "new";
            nav.RdbtnValue = "em";
            // Goes through ClickAnswering rather than Click, so the load handler runs with its
            // prompts answered instead of waiting on the test.
            Forms.ClickAnswering(nav, "frm_Navigation_Load");
            // Last() takes the most recently opened frm_SegmentFlow. It throws if the load handler
            // opened none, which fails every test in the class at fixture creation.
            Form = Application.OpenForms.OfType<frm_SegmentFlow>().Last();
        }

        /// <summary>
        /// Gives tests the installation's SQL access, for Scalar and for the server name the
        /// configuration test picks.
        /// </summary>
        public StandIn Sql { get { return Installed.Sql; } }

        public object Scalar(string sql)
        {
            // Runs the statement against the database named by BusinessLayer.str_Database. Tests
            // compare the value it returns directly with counts, strings and dates, and also use
            // it for INSERT and DELETE set-up.
            return Sql.Scalar(BusinessLayer.str_Database, sql);
        }

        public void Dispose()
        {
            // The form is disposed before the installation, so the form is closed before its data
            // goes away.
            Form.Dispose();
            Installed.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds a single SegmentFlow for all facts in this class and disposes it after the last
    /// one. Every fact therefore sees the same open form and whatever rows earlier facts saved.
    /// </summary>
    public class SegmentFlowTests : IClassFixture<SegmentFlow>
    {
        private readonly SegmentFlow flow;
        private readonly frm_SegmentFlow form;

        public SegmentFlowTests(SegmentFlow flow)
        {
            this.flow = flow;
            // Cached once, since every helper reads controls and calls handlers on this same
            // instance.
            form = flow.Form;
        }

        /// <summary>
        /// Looks up a member of the form by name as T. It is also used for Dt_DrillDown, a
        /// DataTable, not just for controls.
        /// </summary>
        private T Get<T>(string name)
        {
            return Forms.Get<T>(form, name);
        }

        // The first page's radio, then Next.
        private List<string> Open(string radio)
        {
            // Clicking Previous first returns to the first page from wherever the last test left
            // the form. Without it, the radio set next could lie on a hidden page.
            Forms.Click(form, "btn_Previous1_Click");
            Get<RadioButton>(radio).Checked = true;
            // The returned list is empty when the page opens without any prompt. Tests assert on
            // exactly that.
            return Forms.ClickAnswering(form, "btn_Next_Click");
        }

        private static string[] Texts(TreeNodeCollection nodes)
        {
            // Reads only the given level of nodes, not their children.
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }


        private static DragEventArgs Drag(TreeNode node)
        {
            // Carries the node's text as Text data, with Move allowed and no effect set. Callers
            // also make the node the tree's SelectedNode before passing this to a DragEnter
            // handler.
            return new DragEventArgs(new DataObject(DataFormats.Text, node.Text), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
        }

        private TreeNode Node(string tree, string tagStart)
        {
            // Searches the root nodes and their direct children only, two levels deep. It returns
            // the first node whose Tag string starts with tagStart and throws when none does. For
            // example, "AGE@_" finds the value node for AGE, and "DRAGME" finds a saved segment
            // under its category.
            return Get<TreeView>(tree).Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Tag.ToString().StartsWith(tagStart));
        }

        // A value code's count, with its From and To bounds (an empty operator leaves a bound unchecked).
        private List<string> CountValue(string code, string op1, string from, string op2, string to)
        {
            // Setting Checked does not raise Click, so the radio's Click handler is called
            // explicitly to show the value page as a real click would.
            Get<RadioButton>("rad_SegmentationByValue").Checked = true;
            Forms.Click(form, "rad_SegmentationByValue_Click");
            // Value nodes are matched on the code followed by "@_", so a code that is a prefix of
            // another code is not picked by mistake.
            TreeNode node = Node("tvw_SgmtValue", code + "@_");
            node.TreeView.SelectedNode = node;
            // The node click loads the chosen code's editors. That decides which group is visible,
            // and so which set of controls the rest of this method fills.
            Forms.Click(form, "tvw_SgmtValue_NodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            bool date = Get<GroupBox>("grp_SgmtValDate").Visible;
            // A bound's checkbox is ticked only when it has an operator. So ("AGE", ">", "40", "",
            // "") ticks From, leaves To unticked, and counts everything over 40.
            Get<CheckBox>(date ? "chk_SgmtValDtFrom" : "chk_SgValFrom").Checked = op1 != "";
            Get<CheckBox>(date ? "chk_SgValDtTo" : "chk_SgValTo").Checked = op2 != "";
            Get<ComboBox>(date ? "cmb_SgvalDateFrom" : "cmb_SgvalOpr1").Text = op1;
            Get<ComboBox>(date ? "cmb_SgvalDateTo" : "cmb_SgvalOpr2").Text = op2;
            if (date)
            {
                // Pickers are set only for ticked bounds, since DateTime.Parse("") throws.
                if (op1 != "") Get<DateTimePicker>("dtp_SgvalDateFrom").Value = DateTime.Parse(from);
                if (op2 != "") Get<DateTimePicker>("dtp_SgvalDateTo").Value = DateTime.Parse(to);
            }
            else
            {
                // Both text boxes are always written, even with empty strings, which clears the
                // values the previous code left there.
                Forms.Text(form, "txt_SgmtValFrom", from);
                Forms.Text(form, "txt_SgmtValTo", to);
            }
            return Forms.ClickAnswering(form, "btn_SgmtValCount_Click");
        }

        // Drags a drilldown field onto the drilldown grid (entering it as often as told in the one drag) and types its operators and values.
        private void AddDrill(string label, string op1, string from, string op2, string to, int enters = 1)
        {
            Get<RadioButton>("rad_Drilldown").Checked = true;
            // The Click handler is called for the same reason as on the value page: setting
            // Checked alone does not raise it.
            Forms.Click(form, "rad_Drilldown_Click");
            // Drilldown nodes are matched on the field label followed by "@", and can be a table's
            // child node.
            TreeNode node = Node("tvw_Drilldown", label + "@");
            node.TreeView.SelectedNode = node;
            DragEventArgs drag = Drag(node);
            // Each pass calls DragEnter with the same event arguments. A count of 2 reproduces one
            // drag that enters the grid twice.
            for (int i = 0; i < enters; i++)
                Forms.Click(form, "dg_DrillDown_DragEnter", drag);
            // The operator and value cells are written straight into the grid's backing DataTable,
            // in the last row. That row is taken to be the field just dragged.
            System.Data.DataTable grid = Get<System.Data.DataTable>("Dt_DrillDown");
            System.Data.DataRow row = grid.Rows[grid.Rows.Count - 1];
            // Columns 1 to 4 hold the From operator, From value, To operator and To value, in that
            // order.
            row[1] = op1;
            row[2] = from;
            row[3] = op2;
            row[4] = to;
        }

        // A new segment of the records aged over 40, less the drilldown's men, saved under SEGTEST.
        private List<string> SaveSegment(string code)
        {
            // Each step needs the one before: the AGE count feeds Include, and the Gender count
            // feeds Exclude. Get Count has to run before New and Save.
            Open("rad_Main_DSM");
            CountValue("AGE", ">", "40", "", "");
            Forms.Click(form, "btn_SgmtValInclude_Click");
            AddDrill("Gender", "=", "M", "", "");
            // The drilldown prompts are answered but ignored. Only the save's messages are
            // returned, so callers check just the outcome of the save.
            Forms.ClickAnswering(form, "btn_DDCount_Click");
            Forms.Click(form, "btn_DDExclude_Click");
            Forms.ClickAnswering(form, "btn_Count_Click");
            Forms.Click(form, "btn_New_Click");
            Forms.Text(form, "txt_Category", "SEGTEST");
            // An empty code makes the save answer "Please enter Code", as the first segment test
            // asserts.
            Forms.Text(form, "txt_Code", code);
            Forms.Text(form, "txt_Description", "Women over 40");
            return Forms.ClickAnswering(form, "btn_Save_Click");
        }

        // A new activity with its dates, on the Activity/Campaign Creation page.
        private List<string> SaveActivity(string name, string start, string end)
        {
            // Every call starts a fresh visit to the activity page, so a repeated name reaches the
            // server and fails there.
            Open("rad_Main_AC");
            Forms.Text(form, "txtActName", name);
            // Dates are parsed from invariant year-month-day strings, so the pickers get the same
            // days under any culture.
            Get<DateTimePicker>("dtp_ActStartDate").Value = DateTime.Parse(start);
            Get<DateTimePicker>("dtp_ActEndDate").Value = DateTime.Parse(end);
            return Forms.ClickAnswering(form, "btnActSave_Click");
        }

        // Links a code of a category to the activities named, on the Activity/Campaign Code Relation page.
        private List<string> Link(string category, string code, params string[] activities)
        {
            Open("rad_Main_ALRelation");
            // The category's SelectedIndexChanged handler is called explicitly after the text is
            // set, to fill the code list before a code is chosen.
            Get<ComboBox>("cmb_AC_Category").Text = category;
            Forms.Click(form, "cmb_AC_Category_SelectedIndexChanged");
            Get<ComboBox>("cmbLSC").SelectedItem = code;
            CheckedListBox list = Get<CheckedListBox>("chkActivity");
            foreach (string activity in activities)
                list.SetItemChecked(list.Items.IndexOf(activity), true);
            return Forms.ClickAnswering(form, "btnSaveLscAct_Click");
        }

        // The tracker from the given day, in the given mode (0 activities, 1 include/exclude codes, 2 resources).
        private DataGridView Tracker(string from, int mode)
        {
            Open("rad_Main_CP");
            // The start day is set before the mode, so the calendar built for that mode begins on
            // this day.
            Get<DateTimePicker>("dtp_CPCalStartdate").Value = DateTime.Parse(from);
            Get<ComboBox>("cmb_CPlanner").SelectedIndex = mode;
            // Rebuilds the calendar grid and the trees for the chosen mode. Callers read them
            // straight afterwards.
            Forms.ClickAnswering(form, "cmb_CPlanner_SelectedIndexChanged");
            return Get<DataGridView>("dgv_Calendar");
        }

        private static List<string> Names(DataGridView calendar)
        {
            // Column 0 of each calendar row, with null shown as "". Tests find an activity or
            // resource with IndexOf and read the row after it.
            return calendar.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
        }

        // A task's fields on the task panel the menu item opened, then Save.
        private List<string> SaveTask(string menu, string name, string start, string end, string resource)
        {
            // A null menu means the task panel is already open, either from a double-clicked task
            // node or from an earlier click.
            if (menu != null)
                Forms.Click(form, menu);
            Forms.Text(form, "txt_CPTaskName", name);
            Get<DateTimePicker>("DTP_CPStartDate").Value = DateTime.Parse(start);
            Get<DateTimePicker>("DTP_CPEndDate").Value = DateTime.Parse(end);
            // The deadline is set to the end date.
            Get<DateTimePicker>("DTP_CPDeadline").Value = DateTime.Parse(end);
            if (resource != null)
                Get<DataGridView>("dg_CPResources").Rows.Add(resource, "2");
            return Forms.ClickAnswering(form, "btn_CPSaveTask_Click");
        }

        /// <summary>
        /// Follows the path from the roots by exact node text. Single throws when no sibling, or
        /// more than one, has the text. The last node is selected, so menu actions work on it.
        /// </summary>
        private TreeNode Select(params string[] path)
        {
            TreeNodeCollection nodes = Get<TreeView>("tvw_Activity").Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                // Each step searches only the children of the node found in the previous step.
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            node.TreeView.SelectedNode = node;
            return node;
        }

        private string[] Row(string grid, int row)
        {
            // Every cell of one grid row as a string, with null as "", so rows compare as plain
            // arrays.
            return Get<DataGridView>(grid).Rows[row].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }

        [Fact]
        public void Dynamic_segmentation_opens_with_its_trees_and_code_counts()
        {
            // Opened twice in a row: reopening the same page must also raise no prompt.
            Assert.Empty(Open("rad_Main_DSM"));
            Assert.Empty(Open("rad_Main_DSM"));
            Assert.Equal("Dynamic Segmentation Management", form.Text);
            // Six value codes, listed in this order.
            Assert.Equal(new[] { "(Last purchase date)", "(Number of purchases)", "(Total spend)", "(Preferred contact method)", "(Age)", "(Household income)" }, Texts(Get<TreeView>("tvw_SgmtValue").Nodes));
            Assert.Equal(6, Get<TreeView>("tvw_VCC").Nodes.Count);
            TreeView drilldown = Get<TreeView>("tvw_Drilldown");
            Assert.Equal(new[] { "dbo.CustomerProfile" }, Texts(drilldown.Nodes));
            // One drilldown table with eight field nodes beneath it.
            Assert.Equal(8, drilldown.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void Life_time_journey_opens_on_its_own_group_and_code_list()
        {
            Assert.Empty(Open("rad_Main_LTJ"));
            Assert.Equal("Life Time Journey Planning", form.Text);
            // Only the journey group and the code combo are visible; both segment groups and the
            // other combo are hidden.
            Assert.Equal(new[] { true, false, false, true, false }, new[] { "grp_LTJ", "grp_SgmtCategory", "Grp_AddEdit", "cmb_LscCode", "cmb_Category" }.Select(c => Get<Control>(c).Visible));
        }

        [Fact]
        public void A_value_code_is_counted_and_added_for_numbers_text_and_dates()
        {
            Open("rad_Main_DSM");
            // Ages over 40 and under 60 count 10 records.
            Assert.Empty(CountValue("AGE", ">", "40", "<", "60"));
            Assert.Equal("10", Get<TextBox>("txt_SgvalCount").Text);
            Forms.Click(form, "btn_SgmtValInclude_Click");
            Assert.Empty(CountValue("PREF", "=", "Post", "", ""));
            Assert.Equal("10", Get<TextBox>("txt_SgvalCount").Text);
            Forms.Click(form, "btn_SgmtValExclude_Click");
            // Include row 0 holds the type, the selections string built from the bounds, and the
            // count. Cell 2, the criterion SQL, is left out with the index filter and checked
            // separately on the other rows.
            Assert.Equal(new[] { "VAL", "Source=AGE@ChkValFrom=1@OprValFrom=>@ValFrom=40@ChkValTo=1@OprValTo=<@ValTo=60@", "10" }, Row("dgv_Include", 0).Where((c, i) => i != 2));
            // The text code's criterion selects record ids from Mr_Segmentation by the code's
            // name.
            Assert.StartsWith("Select AR_URN  From Mr_Segmentation WHERE Code = 'PREF'", Row("dgv_Exclude", 0)[2]);
            // A date code's criterion is a list of records too, on the day picked.
            Assert.Empty(CountValue("LPD", ">", "2023-03-05", "", ""));
            // A date criterion counts 25 and becomes the second include row.
            Assert.Equal("25", Get<TextBox>("txt_SgvalCount").Text);
            Forms.Click(form, "btn_SgmtValInclude_Click");
            Assert.StartsWith("Select AR_URN  From Mr_Segmentation WHERE Code = 'LPD'", Row("dgv_Include", 1)[2]);
        }

        [Fact]
        public void A_drilldown_filter_is_counted_and_counts_as_the_first_include()
        {
            Open("rad_Main_DSM");
            AddDrill("Gender", "=", "M", "", "");
            // Added with an empty From operator, so it is filled in later through the grid's own
            // cell combo.
            AddDrill("TotalOrders", "", "5", "", "");
            DataGrid grid = Get<DataGrid>("dg_DrillDown");
            // Cell bounds of row 1, column 1: the From operator of the TotalOrders row.
            System.Drawing.Rectangle cell = grid.GetCellBounds(1, 1);
            // OnMouseDown is protected on Control, so it is invoked by reflection with a left
            // click 5 pixels inside the cell. This makes the grid show its operator combo there.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
            Get<ComboBox>("cmb").SelectedItem = ">";
            // Picking ">" in the combo writes it to the clicked cell, which the filter then uses.
            Assert.Equal(">", grid[1, 1]);
            Assert.Empty(Forms.ClickAnswering(form, "btn_DDCount_Click"));
            // Men together with more than 5 orders count 7.
            Assert.Equal("7", Get<TextBox>("txt_DDCount").Text);
            Forms.Click(form, "btn_DDInclude_Click");
            Assert.Equal("DD", Row("dgv_Include", 0)[0]);
            Assert.Empty(Forms.ClickAnswering(form, "btn_Count_Click"));
            // With that drilldown as the only include, Get Count gives the same 7.
            Assert.Equal("7", Get<TextBox>("txt_GetCount").Text);
        }

        // Each data type's filter counts, and a text value with a quote is counted as typed, here and in Get Count.
        [Fact]
        public void Drilldown_filters_count_for_every_data_type_and_a_quote_in_a_value()
        {
            // Each filter is counted on its own because the table is cleared before each one.
            // Numbers, NULL, text, LIKE, bit, date and a quoted text value are all covered.
            Open("rad_Main_DSM");
            string[][] filters = {
                new[] { "TotalOrders", ">", "3", "<", "10" }, new[] { "TotalSpend", ">", "100", "<>", "NULL" }, new[] { "LoyaltyTier", "<>", "Gold", "<>", "Silver" },
                new[] { "LoyaltyTier", "LIKE", "G%", "", "" }, new[] { "OptInEmail", "=", "TRUE", "", "" }, new[] { "MemberSince", ">", "2016-01-01", "<", "2020-01-01" },
                new[] { "Gender", "<>", "X's", "", "" } };
            List<string> counts = new List<string>();
            foreach (string[] f in filters)
            {
                Get<System.Data.DataTable>("Dt_DrillDown").Rows.Clear();
                AddDrill(f[0], f[1], f[2], f[3], f[4]);
                // The prompts are joined in front of the count, so any message from a filter would
                // break the expected string and show which filter failed.
                counts.Add(string.Join(" ", Forms.ClickAnswering(form, "btn_DDCount_Click")) + Get<TextBox>("txt_DDCount").Text);
            }
            // Counts in filter order. "<>" NULL counts 24, and the value with a quote counts 30.
            Assert.Equal(new[] { "16", "24", "10", "10", "23", "15", "30" }, counts);
            Forms.Click(form, "btn_DDInclude_Click");
            Assert.Empty(Forms.ClickAnswering(form, "btn_Count_Click"));
            // Only the last filter, the quoted one, is in the table when it is included. Get
            // Count's 30 matches its drilldown count.
            Assert.Equal("30", Get<TextBox>("txt_GetCount").Text);
        }

        // Two tables, the first one's name starting with the other's; a field dragged out of and back into the grid is one row.
        [Fact]
        public void A_drilldown_over_two_tables_counts_both_and_criteria_the_server_refuses_are_told()
        {
            // Adds one text field from each of two more tables, keyed on different id columns, so
            // the count has to join both tables.
            flow.Scalar("INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerSegments', 'Code', 'Textbox', 'Code', 'AR_URN', 'ElleDex_SampleData', 'dbo.CustomerSegments', 'varchar', '(local)')"
                + " INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.Customers', 'Town', 'Textbox', 'Town', 'URN', 'ElleDex_SampleData', 'dbo.Customers', 'varchar', '(local)')");
            try
            {
                Open("rad_Main_DSM");
                // Entered twice in one drag, yet the assertion below expects just one row for it,
                // next to the Town row.
                AddDrill("Code", "=", "BOOK", "", "", 2);
                AddDrill("Town", "<>", "York", "", "");
                Assert.Equal(2, Get<System.Data.DataTable>("Dt_DrillDown").Rows.Count);
                Assert.Empty(Forms.ClickAnswering(form, "btn_DDCount_Click"));
                // Code BOOK, outside York, across the two tables counts 5.
                Assert.Equal("5", Get<TextBox>("txt_DDCount").Text);
                AddDrill("TotalOrders", ">", "five", "", "");
                // A word compared with a numeric field cannot be evaluated on the server. The
                // count then reports this one message.
                Assert.Equal(new[] { "Please check your selection criteria as they cannot be evaluated." }, Forms.ClickAnswering(form, "btn_DDCount_Click"));
            }
            finally
            {
                // Run in finally so the later tests' drilldown tree is back to its single table,
                // even if an assertion fails.
                flow.Scalar("DELETE FROM DrillDown_Config WHERE FlatTable_Name IN ('dbo.CustomerSegments', 'dbo.Customers')");
            }
        }

        [Fact]
        public void A_segment_is_saved_with_its_records_and_selections_and_shows_in_the_category_tree()
        {
            // The full flow runs, then the save refuses an empty code. No row is stored for it.
            Assert.Equal(new[] { "Please enter Code" }, SaveSegment(""));
            Assert.Equal(new[] { "Record Saved Successfully" }, SaveSegment("OVER40F"));
            // Over 40 gives 18, less the men, leaves 11 records. The same 11 appears in
            // MR_Segmentation, Tbl_CodeCriteria and Segment_Config.
            Assert.Equal(11, flow.Scalar("SELECT COUNT(*) FROM MR_Segmentation WHERE Code = 'OVER40F'"));
            Assert.Equal("SEGTEST", flow.Scalar("SELECT Category FROM SegmentationMaster WHERE SegmentCode = 'OVER40F'"));
            Assert.Equal(11, flow.Scalar("SELECT URN_Count FROM Tbl_CodeCriteria WHERE Code = 'OVER40F'"));
            Assert.Equal(11, flow.Scalar("SELECT [count] FROM Segment_Config WHERE Code = 'OVER40F' AND ValueType = 'Bit'"));
            // The drilldown selection is stored as the segment's exclude.
            Assert.Equal("EXCLUDE", flow.Scalar("SELECT Grid_Type FROM Tbl_Selections WHERE Code = 'OVER40F' AND SelectionType = 'DD'"));
            // The category tree lists the new code as (code)[description](count).
            Assert.Contains("(OVER40F)[Women over 40](11)", Get<TreeView>("tvw_SgmtCategory").Nodes.Cast<TreeNode>().Single(n => n.Text == "SEGTEST").Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void Get_count_is_the_includes_less_the_excludes_with_its_criteria()
        {
            Open("rad_Main_DSM");
            // Two value includes: over 60, and the PREF text code.
            CountValue("AGE", ">", "60", "", "");
            Forms.Click(form, "btn_SgmtValInclude_Click");
            CountValue("PREF", "=", "Post", "", "");
            Forms.Click(form, "btn_SgmtValInclude_Click");
            AddDrill("Gender", "=", "M", "", "");
            Forms.ClickAnswering(form, "btn_DDCount_Click");
            Forms.Click(form, "btn_DDExclude_Click");
            Assert.Empty(Forms.ClickAnswering(form, "btn_Count_Click"));
            // Their union less the men gives 8.
            Assert.Equal("8", Get<TextBox>("txt_GetCount").Text);
            // The stored criterion starts by selecting from the first include. Its excludes are
            // subtracted with a not-in over the drilldown query.
            Assert.StartsWith("select *  from ((Select AR_URN  From Mr_Segmentation WHERE Code = 'AGE'", Get<TextBox>("txt_Criteria").Text);
            Assert.Contains(") as URNCount  Where URNCount.AR_URN not in ((Select X.AR_URN  from (", Get<TextBox>("txt_Criteria").Text);
            // A successful count enables Save.
            Assert.True(Get<Button>("btn_Save").Enabled);
        }

        [Fact]
        public void A_saved_segment_dragged_onto_a_grid_brings_its_stored_selections()
        {
            SaveSegment("DRAGME");
            Open("rad_Main_DSM");
            TreeNode node = Node("tvw_SgmtCategory", "DRAGME");
            node.TreeView.SelectedNode = node;
            // Dropping a saved segment on the include grid restores its stored selections into
            // both grids.
            Forms.Click(form, "dgv_Include_DragEnter", Drag(node));
            // Only the type and the count are compared: the VAL include with its 18 records.
            Assert.Equal(new[] { "VAL", "18" }, Row("dgv_Include", 0).Where((c, i) => i == 0 || i == 3));
            Assert.Equal("DD", Row("dgv_Exclude", 0)[0]);
            Forms.ClickAnswering(form, "btn_Count_Click");
            // Recounting gives the segment's 11 again, from the restored include and exclude.
            Assert.Equal("11", Get<TextBox>("txt_GetCount").Text);
        }

        [Fact]
        public void A_segment_is_saved_after_the_configuration_maps_the_segmentation_data_again()
        {
            using (Configuration config = new Configuration())
            {
                Forms.ClickAnswering(config, "Configuration_Load");
                // Each combo is paired by index with the value in picks, so both arrays must stay
                // in the same order and length.
                string[] combos = { "cmb_MapServer", "cmb_MapDBName", "cmb_Map_SegTable", "cmb_Map_SegCol_Category", "cmb_Map_SegCol_Code", "cmb_Map_SegCol_Desc", "cmb_Map_SegCol_Value",
                    "cmb_MR_Seg_MapServer", "cmb_Mr_Seg_MapDBName", "cmb_Map_MRSegTable", "cmb_Map_MRSegCol_URN", "cmb_Map_MRSegCol_Code", "cmb_Map_MRSegCol_Data" };
                // Maps the segment codes and segment records onto the sample data tables, on the
                // installation's own server.
                string[] picks = { flow.Sql.Server, "ElleDex_SampleData", "DBO.SEGMENTCODES", "Category", "Code", "Description", "ValueType",
                    flow.Sql.Server, "ElleDex_SampleData", "DBO.CUSTOMERSEGMENTS", "AR_URN", "Code", "Data" };
                for (int i = 0; i < combos.Length; i++)
                    Forms.Text(config, combos[i], picks[i]);
                // The save raises exactly one prompt, answered Cancel.
                Assert.Equal(1, Forms.ClickAnswering(config, "btn_SaveNewMapping_Click", null, DialogResult.Cancel).Count);
            }
            // A segment still saves with its 11 records after the data is mapped again.
            Assert.Equal(new[] { "Record Saved Successfully" }, SaveSegment("MAPPED"));
            Assert.Equal(11, flow.Scalar("SELECT COUNT(*) FROM MR_Segmentation WHERE Code = 'MAPPED'"));
        }

        [Fact]
        public void A_segment_is_edited_from_its_reopened_rows_and_then_deleted()
        {
            SaveSegment("EDITME");
            // In edit mode, dropping a saved segment on the include grid loads its code and
            // description as well as its rows.
            Get<RadioButton>("rad_Edit").Checked = true;
            Forms.Click(form, "rad_Edit_Click");
            TreeNode node = Node("tvw_SgmtCategory", "EDITME");
            node.TreeView.SelectedNode = node;
            Forms.Click(form, "dgv_Include_DragEnter", Drag(node));
            Assert.Equal("EDITME", Get<TextBox>("txt_Code").Text);
            Assert.Equal("Women over 40", Get<TextBox>("txt_Description").Text);
            Assert.Equal("Lock for Edit", Get<RadioButton>("rad_LockforEdit").Text);
            Assert.Equal("Edit another code", Get<RadioButton>("rad_EditAnotherCode").Text);

            DataGridView include = Get<DataGridView>("dgv_Include");
            include.CurrentCell = include[0, 0];
            // Double-clicking include row 0 reopens the value page with that row's bounds and
            // count.
            Forms.Click(form, "dgv_Include_CellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));
            Assert.True(Get<RadioButton>("rad_SegmentationByValue").Checked);
            Assert.Equal("40", Get<TextBox>("txt_SgmtValFrom").Text);
            Assert.Equal("18", Get<TextBox>("txt_SgvalCount").Text);

            Forms.Text(form, "txt_Description", "Women aged over 40");
            // The edit is recounted before saving, since only Get Count enables Save.
            Forms.ClickAnswering(form, "btn_Count_Click");
            Assert.Equal(new[] { "Record updated Successfully" }, Forms.ClickAnswering(form, "btn_Save_Click"));
            Assert.Equal("Women aged over 40", flow.Scalar("SELECT SegmentDescription FROM SegmentationMaster WHERE SegmentCode = 'EDITME'"));
            // Changing only the description keeps the 11 records.
            Assert.Equal(11, flow.Scalar("SELECT COUNT(*) FROM MR_Segmentation WHERE Code = 'EDITME'"));

            Get<RadioButton>("rad_Delete").Checked = true;
            Forms.Click(form, "rad_Delete_Click");
            node = Node("tvw_SgmtCategory", "EDITME");
            node.TreeView.SelectedNode = node;
            // Delete mode takes the segment from a drop on the delete grid.
            Forms.Click(form, "dgv_Delete_DragEnter", Drag(node));
            // Confirming the delete prompt removes the code from all five tables and from the
            // category tree.
            Assert.Equal(new[] { "Do you want to delete selected codes", "Selected Records deleted successfully" }, Forms.ClickAnswering(form, "btn_Delete_Click"));
            foreach (string table in new[] { "SegmentationMaster WHERE SegmentCode", "Tbl_CodeCriteria WHERE Code", "Tbl_Selections WHERE Code", "Segment_Config WHERE Code", "MR_Segmentation WHERE Code" })
                Assert.Equal(0, flow.Scalar("SELECT COUNT(*) FROM " + table + " = 'EDITME'"));
            Assert.DoesNotContain("EDITME", Get<TreeView>("tvw_SgmtCategory").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Tag.ToString()));
            // The value codes stay as they were: six nodes.
            Assert.Equal(6, Get<TreeView>("tvw_SgmtValue").Nodes.Count);
        }

        // An edit whose records cannot be stored (its criterion selects no AR_URN column) keeps the segment, by value and by category.
        [Fact]
        public void An_edit_that_cannot_be_saved_keeps_the_segment()
        {
            SaveSegment("KEEPME");
            DataGridView include = Get<DataGridView>("dgv_Include");
            foreach (string source in new[] { "rad_SegmentationByValue", "rad_SegmentationbyCategory" })
            {
                // Both grids are cleared before entering edit mode, so each pass starts from the
                // saved segment alone.
                include.Rows.Clear();
                Get<DataGridView>("dgv_Exclude").Rows.Clear();
                Get<RadioButton>("rad_Edit").Checked = true;
                Forms.Click(form, "rad_Edit_Click");
                TreeNode node = Node("tvw_SgmtCategory", "KEEPME");
                node.TreeView.SelectedNode = node;
                // The saved segment is loaded, then its rows are replaced with a single hand-typed
                // criterion whose column is aliased URN.
                Forms.Click(form, "dgv_Include_DragEnter", Drag(node));
                // The first pass saves with value segmentation chosen, the second with category
                // segmentation.
                Get<RadioButton>(source).Checked = true;
                include.Rows.Clear();
                Get<DataGridView>("dgv_Exclude").Rows.Clear();
                include.Rows.Add(new object[] { "", "", "Select AR_URN as URN from MR_Segmentation where Code = 'BOOK'", "6" });
                Assert.Empty(Forms.ClickAnswering(form, "btn_Count_Click"));
                // The save answers with exactly one message.
                Assert.Single(Forms.ClickAnswering(form, "btn_Save_Click"));
                foreach (string table in new[] { "SegmentationMaster WHERE SegmentCode", "Tbl_CodeCriteria WHERE Code", "Segment_Config WHERE Code", "MR_Segmentation WHERE Code" })
                    Assert.Equal(table.StartsWith("MR") ? 11 : 1, flow.Scalar("SELECT COUNT(*) FROM " + table + " = 'KEEPME'"));
                // Still the two stored selections from SaveSegment: the value include and the
                // drilldown exclude.
                Assert.Equal(2, flow.Scalar("SELECT COUNT(*) FROM Tbl_Selections WHERE Code = 'KEEPME'"));
            }
        }

        [Fact]
        public void A_typed_criterion_runs_once_and_shows_its_row_count()
        {
            Open("rad_Main_DSM");
            DataGridView include = Get<DataGridView>("dgv_Include");
            // A hand-typed criterion that creates a temporary table and then selects from it.
            include.Rows.Add(new object[] { "", "", "Select AR_URN into #Typed from MR_Segmentation where Code = 'BOOK' select AR_URN from #Typed", "" });
            // Leaving the criterion cell, column 2 of row 0, runs it without any prompt and writes
            // its row count to column 3.
            Assert.Empty(Forms.ClickAnswering(form, "dgv_Include_CellLeave", new DataGridViewCellEventArgs(2, 0)));
            // Six BOOK records in that count.
            Assert.Equal("6", Row("dgv_Include", 0)[3]);
        }

        [Fact]
        public void An_activity_is_created_with_its_dates_listed_and_updated()
        {
            Assert.Equal(new[] { "Activity saved successfully" }, SaveActivity("Spring", "2026-03-02", "2026-03-27"));
            // Saving an activity adds a SavedExtractions row titled zAD_Public_ followed by the
            // name, with the chosen start date. It also creates an empty table under that title.
            Assert.Equal(new DateTime(2026, 3, 2), flow.Scalar("SELECT StartDate FROM SavedExtractions WHERE TITLE = 'zAD_Public_Spring'"));
            Assert.Equal(0, flow.Scalar("SELECT COUNT(*) FROM zAD_Public_Spring"));
            DataGridView grid = Get<DataGridView>("dg_Activity");
            // The activity grid's column 1 holds the name and column 3 the end date.
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "Spring").Index;
            Assert.Equal(new DateTime(2026, 3, 27), grid[3, row].Value);

            // Double-clicking the row reopens the activity. The name becomes read-only, so the
            // same Save updates the dates instead of creating a new activity.
            Forms.Click(form, "dg_Activity_CellDoubleClick", new DataGridViewCellEventArgs(1, row));
            Assert.True(Get<TextBox>("txtActName").ReadOnly);
            Assert.Equal(new DateTime(2026, 3, 2), Get<DateTimePicker>("dtp_ActStartDate").Value);
            Get<DateTimePicker>("dtp_ActEndDate").Value = new DateTime(2026, 4, 10);
            Assert.Equal(new[] { "Activity saved successfully" }, Forms.ClickAnswering(form, "btnActSave_Click"));
            Assert.Equal(new DateTime(2026, 4, 10), flow.Scalar("SELECT EndDate FROM SavedExtractions WHERE TITLE = 'zAD_Public_Spring'"));

            // A new activity under an existing name fails when its table is created. The server's
            // error is what the save reports.
            Assert.StartsWith("There is already an object named 'zAD_Public_Spring'", SaveActivity("Spring", "2026-03-02", "2026-03-27").Single());
        }

        [Fact]
        public void A_code_is_linked_to_an_activity_with_its_records_and_shown_in_the_links_grid()
        {
            // Adds a private saved list, to check that only activities are offered for linking.
            flow.Scalar("INSERT INTO SavedExtractions (TITLE, Status) VALUES ('A saved list', 'Private')");
            SaveSegment("LINKME");
            SaveSegment("LINKTOO");
            SaveActivity("Summer", "2026-06-01", "2026-06-30");
            Assert.Equal(new[] { "Code succesfully related to Activity" }, Link("SEGTEST", "LINKME", "Summer"));
            Assert.DoesNotContain("A saved list", Get<CheckedListBox>("chkActivity").Items.Cast<string>());
            // Linking copies the code's 11 records into the activity's table, tagged with the
            // code.
            Assert.Equal(11, flow.Scalar("SELECT COUNT(*) FROM zAD_Public_Summer WHERE Code = 'LINKME'"));
            Assert.Contains(new[] { "LINKME", "Summer" }, Get<DataGridView>("dg_LscCode_Activity").Rows.Cast<DataGridViewRow>().Select(r => new[] { Convert.ToString(r.Cells[1].Value), Convert.ToString(r.Cells[2].Value) }));

            Assert.Equal(new[] { "Code succesfully related to Activity" }, Link("SEGTEST", "LINKTOO", "Summer"));
            // A second code adds its 11 as well: 22 records and two link rows for this activity.
            Assert.Equal(22, flow.Scalar("SELECT COUNT(*) FROM zAD_Public_Summer"));
            Assert.Equal(2, flow.Scalar("SELECT COUNT(*) FROM Tbl_LscActivity WHERE Activity = 'zAD_Public_Summer'"));
            // Linking the same code and activity again is refused with this message.
            Assert.StartsWith("Relationship between Activity/Campaign 'Summer' and Life Stage Code 'LINKME' already exist", Link("SEGTEST", "LINKME", "Summer").Single());
        }

        [Fact]
        public void The_tracker_shows_the_activities_and_the_linked_codes_activities()
        {
            flow.Scalar("INSERT INTO SavedExtractions (TITLE, Status) VALUES ('Another list', 'Private')");
            SaveSegment("TRACKME");
            SaveActivity("Autumn", "2026-09-01", "2026-09-30");
            SaveActivity("Winter", "2026-10-01", "2026-10-05");
            Link("SEGTEST", "TRACKME", "Autumn");

            List<string> names = Names(Tracker("2026-09-01", 0));
            // The row after each activity is blank when the activity has no tasks.
            Assert.Equal("", names[names.IndexOf("Autumn") + 1]);
            Assert.Equal("", names[names.IndexOf("Winter") + 1]);
            // Column 1's header shows the chosen start day as day/month/year.
            Assert.Equal("01/09/2026", Get<DataGridView>("dgv_Calendar").Columns[1].HeaderText);
            string[] tree = Texts(Get<TreeView>("tvw_Activity").Nodes);
            Assert.Contains("Autumn", tree);
            // The private saved list is not shown in the tracker tree.
            Assert.DoesNotContain("Another list", tree);

            names = Names(Tracker("2026-09-01", 1));
            // Mode 1 lists each code as [code][description]. Its calendar keeps only activities
            // linked to a code, so the unlinked one drops out.
            Assert.Contains("[TRACKME][Women over 40]", Texts(Get<TreeView>("Tvw_InEx").Nodes));
            Assert.Contains("Autumn", names);
            Assert.DoesNotContain("Winter", names);
        }

        [Fact]
        public void A_task_and_its_subtask_are_created_under_an_activity_shown_edited_and_deleted()
        {
            SaveActivity("Harvest", "2026-11-01", "2026-11-30");
            Tracker("2026-11-01", 0);
            // The activity is selected first, so the task menu adds the task beneath it.
            Select("Harvest");
            Assert.Equal(new[] { "Task saved successfully" }, SaveTask("menuItem1_Click", "Plan", "2026-11-02", "2026-11-10", "Anna"));
            Select("Harvest", "Plan");
            // A task selected before the subtask menu receives the new task as its child.
            Assert.Equal(new[] { "Task saved successfully" }, SaveTask("MenuItemSubtask_Click", "Draft", "2026-11-03", "2026-11-05", null));
            Assert.Equal("Draft", Select("Harvest", "Plan", "Draft").Text);

            DataGridView calendar = Tracker("2026-11-01", 0);
            // The row after the activity holds its tasks. The task name appears in column 2, and
            // the subtask in column 3 of the row after that.
            int row = Names(calendar).IndexOf("Harvest") + 1;
            Assert.Equal("Plan", calendar[2, row].Value);
            // A calendar cell inside the task's days is coloured blue.
            Assert.Equal(System.Drawing.Color.Blue, calendar[10, row].Style.BackColor);
            Assert.Equal("Draft", calendar[3, row + 1].Value);

            TreeNode plan = Select("Harvest", "Plan");
            // Double-clicking a task reloads it into the panel, resources included. SaveTask is
            // then called with null so the panel stays as loaded.
            Forms.Click(form, "tvw_Activity_NodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(plan, MouseButtons.Left, 2, 0, 0));
            Assert.Equal("Anna", Get<DataGridView>("dg_CPResources")[0, 0].Value);
            Assert.Equal(new[] { "Task saved successfully" }, SaveTask(null, "Plan", "2026-11-02", "2026-11-12", null));
            // The edited end date is stored for the same task.
            Assert.Equal(new DateTime(2026, 11, 12), flow.Scalar("SELECT EndDate FROM Tbl_Task WHERE TaskName = 'Plan'"));

            calendar = Tracker("2026-11-01", 2);
            Assert.Contains("Anna", Names(calendar));
            // Mode 2 lists resources. The row after a resource shows its 2 units in column 1.
            Assert.Equal("2", calendar[1, Names(calendar).IndexOf("Anna") + 1].Value);

            Tracker("2026-11-01", 0);
            Select("Harvest", "Plan", "Draft");
            // Deleting the selected subtask is confirmed with Yes. It disappears from Tbl_Task and
            // from its parent's nodes.
            Forms.ClickAnswering(form, "menuItem3_Click", null, DialogResult.Yes);
            Assert.Equal(0, flow.Scalar("SELECT COUNT(*) FROM Tbl_Task WHERE TaskName = 'Draft'"));
            Assert.Empty(Select("Harvest", "Plan").Nodes);
        }

        // A task stored with a leading space is not found again by its tree node, so its edit fails: the failure is told.
        [Fact]
        public void A_task_save_that_fails_is_told()
        {
            SaveActivity("Frost", "2026-12-01", "2026-12-20");
            Tracker("2026-12-01", 0);
            Select("Frost");
            // Saved with a leading space, yet Select below finds the node by the name without it.
            Assert.Equal(new[] { "Task saved successfully" }, SaveTask("menuItem1_Click", " Thaw", "2026-12-02", "2026-12-05", null));
            TreeNode thaw = Select("Frost", "Thaw");
            Forms.Click(form, "tvw_Activity_NodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(thaw, MouseButtons.Left, 2, 0, 0));
            // The edit's save answers with exactly one message, the reported failure.
            Assert.Single(SaveTask(null, "Thaw", "2026-12-02", "2026-12-06", null));
        }

        // A resource row with units but no name is skipped, and the rows after it are kept.
        [Fact]
        public void A_resource_row_without_a_name_keeps_the_rows_after_it()
        {
            SaveActivity("Thistle", "2026-08-01", "2026-08-20");
            Tracker("2026-08-01", 0);
            Select("Thistle");
            Forms.Click(form, "menuItem1_Click");
            // The nameless row with 3 units comes before the named row SaveTask adds.
            Get<DataGridView>("dg_CPResources").Rows.Add(null, "3");
            Assert.Equal(new[] { "Task saved successfully" }, SaveTask(null, "Weed", "2026-08-02", "2026-08-05", "Ben"));
            // Only the named resource is stored for the task, joined through the task's ID.
            Assert.Equal("Ben", flow.Scalar("SELECT R.ResourceName FROM Tbl_Resources R INNER JOIN Tbl_Task T ON T.ID = R.ActivityID WHERE T.TaskName = 'Weed'"));
        }
    }
}
