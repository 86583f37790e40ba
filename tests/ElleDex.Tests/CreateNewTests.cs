/*
 * Exercises frm_CreateNew's first page against the sample data, calling its event handlers by name
 * through Forms and reading back grids, text boxes and the temp tables the form keeps. The helpers
 * mirror user actions: Choose picks a source panel, Drag and Tick put criteria on it, Pick and
 * CountDrilldown fill the older DataGrid criteria grids, Include and AddValue move a counted line
 * into dg_Include or dg_Exclude, and Delete presses Delete on a selected row or cell. Scalar
 * queries through DatabaseLayer.con, the program's own connection, so the session's # tables are
 * visible to it. ClickPage and TypePercent are handlers on the test itself, fed through the page,
 * percentGrid and percentTyped fields, so ClickAnswering can catch the messages they cause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // Create New's first page on the sample data: criteria chosen and counted, Get Counts, Print,
    // reordering and removing rows, Home.
    public class CreateNewTests : IClassFixture<Installed>
    {
        private readonly Installed installed;

        public CreateNewTests(Installed installed)
        {
            this.installed = installed;
        }

        // frm_CreateNew as the start screen's Next opens it on Record Selection.
        private static frm_CreateNew Open()
        {
            frm_CreateNew form = new frm_CreateNew();
            form.tabControl1.SelectedTab = form.tabPage1;
            form.Show();
            return form;
        }

        // Picks a source on the left (a radio button), which shows its panel.
        private static void Choose(frm_CreateNew form, string radio)
        {
            // Checked is set first, as a real click leaves it before Click is raised, and then the
            // handler is called by name.
            Forms.Get<RadioButton>(form, radio).Checked = true;
            Forms.Click(form, radio + "_Click");
        }

        private static TreeNode Node(frm_CreateNew form, string tree, string text)
        {
            // Searches the top-level nodes and their direct children, each parent before its
            // children, and takes the first whose text starts with the given text: REGION finds
            // the category node, MID one of its codes. Deeper nodes are not searched, and no match
            // throws.
            return Forms.Get<TreeView>(form, tree).Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text.StartsWith(text));
        }

        // Drags a tree node onto a grid: the grid's DragEnter adds the rows (entering it as often as told in the one drag).
        private static void Drag(frm_CreateNew form, string tree, string text, string grid, int enters = 1)
        {
            TreeNode node = Node(form, tree, text);
            // The node is made the tree's selected node as well as being put into the drag's data.
            node.TreeView.SelectedNode = node;
            DragEventArgs drag = new DragEventArgs(new DataObject(node.ToString()), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // One DragEventArgs serves every enter, so enters = 2 is one drag that crosses into
            // the grid twice, which in the two-table test must still give a single row.
            for (int i = 0; i < enters; i++)
                Forms.Click(form, grid + "_DragEnter", drag);
        }

        // Ticks a value code and gives its first operator and value, as a user does on the Value panel.
        private static void Tick(frm_CreateNew form, string code, string opr, string value)
        {
            Choose(form, "rad_SegmentationByValue");
            TreeNode node = Node(form, "tvw_SgmtValue", code);
            // Checking the node is not a click, so NodeMouseClick is raised with it as a left
            // click for the form to react as it would to the user's.
            node.Checked = true;
            Forms.Click(form, "tvw_SgmtValue_NodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            // The From box is ticked and given the operator and value as passed; an empty value
            // stays empty, which the count then refuses.
            Forms.Get<CheckBox>(form, "chk_SgValFrom").Checked = true;
            Forms.Text(form, "cmb_SgvalOpr1", opr);
            Forms.Text(form, "txt_SgmtValFrom", value);
        }

        // Clicks a grid row's header (or a cell) and presses Delete, as a user does: the program's KeyDown, then the grid's own removal.
        private static void Delete(frm_CreateNew form, string grid, int row, int column = -1)
        {
            DataGridView view = Forms.Get<DataGridView>(form, grid);
            // Column -1 gives the row header's rectangle, so the click selects the whole row; a
            // real column gives that cell instead. The mouse goes down and up two pixels inside
            // the rectangle's corner.
            System.Drawing.Rectangle header = view.GetCellDisplayRectangle(column, row, false);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 2, header.Y + 2, 0) });
            // OnKeyDown raises the form's KeyDown handlers before the grid does its own Delete
            // handling of the selected rows.
            typeof(DataGridView).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(Keys.Delete) });
        }

        internal static void AddValue(frm_CreateNew form, string code, string opr, string value, string side)
        {
            Tick(form, code, opr, value);
            // Both the count and the Include or Exclude click must pass without a message, so
            // AddValue fails the test on any refusal.
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtValCount_Click"));
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtVal" + side + "_Click"));
        }

        // Clicks a cell of a criteria grid (dg_DrillDown, dg_VCC) and picks an item in the editor it puts there.
        private static void Pick(frm_CreateNew form, string grid, int row, int column, string item)
        {
            System.Drawing.Rectangle cell = Forms.Get<DataGrid>(form, grid).GetCellBounds(row, column);
            typeof(DataGrid).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Forms.Get<DataGrid>(form, grid), new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
            // The editor is the form's control named cmb; the first item whose shown text equals
            // item is selected, and First throws when none does.
            ComboBox editor = Forms.Get<ComboBox>(form, "cmb");
            editor.SelectedIndex = Enumerable.Range(0, editor.Items.Count).First(i => editor.GetItemText(editor.Items[i]) == item);
        }

        // Names the counted drilldown ("DD") or combination ("vcc") and includes it.
        private static void Include(frm_CreateNew form, string panel, string code, string description)
        {
            Forms.Text(form, "txt_" + panel + "Code", code);
            Forms.Text(form, "txt_" + panel + "Description", description);
            // No message may follow; refusals are checked by calling btn_DDInclude_Click directly
            // instead.
            Assert.Empty(Forms.ClickAnswering(form, "btn_" + panel + "Include_Click"));
        }

        /// <summary>
        /// Set by a test just before ClickPage runs, since ClickAnswering calls that handler with
        /// no way to pass it the page.
        /// </summary>
        private TabPage page;

        private void ClickPage(object sender, EventArgs e)
        {
            // OnClick is protected, so reflection raises the page's Click as a click in its margin
            // would.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { EventArgs.Empty });
        }

        // The rows of a query on the program's own connection, as "a:b" pairs.
        private static string Scalar(string sql)
        {
            // DatabaseLayer.con is the form's own connection, and # tables belong to the
            // connection that made them, so only a query on it sees #URN, #SBV or #GOLD.
            DataTable table = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, sql).Tables[0];
            // Rows are joined with commas and a row's values with colons, DBNull written as
            // nothing: rows (1, 8) and (2, 0) give 1:8,2:0, and a NULL OBJECT_ID gives an empty
            // string.
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray)));
        }

        private static List<string> Rows(DataGridView grid, params int[] columns)
        {
            // The grid's blank new row is skipped; each other row gives the chosen columns joined
            // by |, a null value written as an empty string, so columns 0, 2 and 3 of the first
            // row give 1|REGION|MID.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToList();
        }

        [Fact]
        public void Dragging_a_category_or_a_code_adds_a_row_per_code_with_its_gross_count()
        {
            frm_CreateNew form = Open();
            Drag(form, "tvw_SgmtCategory", "REGION", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "BOOK", "dg_Exclude");
            // A code already in either grid is not added again.
            Drag(form, "tvw_SgmtCategory", "REGION", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "MID", "dg_Exclude");
            // REGION's three codes come in tree order with their counts 10, 9 and 11; dg_Exclude's
            // rows carry no line number, so its column 0 already holds the category.
            Assert.Equal(new List<string> { "1|REGION|MID|Midlands|10", "2|REGION|NTH|North|9", "3|REGION|STH|South|11" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 2, 3, 4, 5));
            Assert.Equal(new List<string> { "INTERESTS|BOOK|Reads books|6" }, Rows(Forms.Get<DataGridView>(form, "dg_Exclude"), 0, 1, 2, 3));
        }

        [Fact]
        public void Value_codes_of_one_category_are_listed_in_both_value_trees()
        {
            string db = BusinessLayer.str_Database + ".dbo.Segment_Config";
            // Every non-bit code is moved into one category, ACTIVITY, which both value trees must
            // then show as their first node.
            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "UPDATE " + db + " SET Category = 'ACTIVITY' WHERE ValueType <> 'bit'");
            try
            {
                // The form is never shown; its Load handler is run by name and must show no
                // message.
                frm_CreateNew form = new frm_CreateNew();
                Assert.Empty(Forms.ClickAnswering(form, "frm_CreateNew_Load"));
                Assert.Equal("ACTIVITY", Forms.Get<TreeView>(form, "tvw_SgmtValue").Nodes[0].Text);
                Assert.Equal("ACTIVITY", Forms.Get<TreeView>(form, "tvw_VCC").Nodes[0].Text);
                form.Close();
            }
            finally
            {
                // Runs even when an assert fails; PREF, AGE and INC are put back in their
                // categories, and every other code keeps its Category as it stands.
                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "UPDATE " + db + " SET Category = CASE Code WHEN 'PREF' THEN 'CONTACT' WHEN 'AGE' THEN 'PROFILE' WHEN 'INC' THEN 'PROFILE' ELSE Category END");
            }
        }

        [Fact]
        public void A_value_code_is_counted_and_included_and_an_empty_value_is_told()
        {
            frm_CreateNew form = Open();
            // PUR with > but no value: the count refuses it with the message asserted below.
            Tick(form, "PUR", ">", "");
            Assert.Equal(new List<string> { "Value/Value To criteria must be entered and tick box must be acivated" }, Forms.ClickAnswering(form, "btn_SgmtValCount_Click"));
            Forms.Text(form, "txt_SgmtValFrom", "5");
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtValCount_Click"));
            // The count, 15, is shown in txt_SgvalCount, and Include copies it to the new line as
            // its gross count.
            Assert.Equal("15", Forms.Get<TextBox>(form, "txt_SgvalCount").Text);
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtValInclude_Click"));
            // LPD is given no operator or value; its range comes from the two date pickers, ticked
            // and given >= and <.
            Tick(form, "LPD", "", "");
            Forms.Get<CheckBox>(form, "chk_SgmtValDtFrom").Checked = true;
            Forms.Text(form, "cmb_SgvalDateFrom", ">=");
            Forms.Get<DateTimePicker>(form, "dtp_SgvalDateFrom").Value = new DateTime(2023, 2, 1);
            Forms.Get<CheckBox>(form, "chk_SgValDtTo").Checked = true;
            Forms.Text(form, "cmb_SgvalDateTo", "<");
            Forms.Get<DateTimePicker>(form, "dtp_SgvalDateTo").Value = new DateTime(2023, 4, 1);
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtValCount_Click"));
            Assert.Equal("6", Forms.Get<TextBox>(form, "txt_SgvalCount").Text);
            Assert.Empty(Forms.ClickAnswering(form, "btn_SgmtValInclude_Click"));
            // Each code's first line gets the suffix _01_I, and the description carries the
            // criteria as given, dates quoted in yyyy-MM-dd form.
            Assert.Equal(new List<string> { "1|SegmentByValue|PUR_01_I|Number of purchases ( >5)|15", "2|SegmentByValue|LPD_01_I|Last purchase date ( >='2023-02-01' and <'2023-04-01')|6" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 2, 3, 4, 5));
        }

        [Fact]
        public void Home_clears_the_selection_and_its_temp_tables_and_closes_and_a_page_click_does_not_quit()
        {
            frm_CreateNew form = Open();
            AddValue(form, "PUR", ">", "5", "Include");
            // A click in the margin of the last page does not quit.
            page = form.tabPage4;
            // ClickPage runs as a handler on this test, taking its page from the field set just
            // above.
            Forms.ClickAnswering(this, "ClickPage");
            Assert.False(Forms.Get<bool>(form, "b_Exit"));
            // Home's confirmation is the only message; ClickAnswering answers it, and the form is
            // then disposed.
            Assert.Equal(new List<string> { "This will clear any unsaved selections. Are you sure you want to proceed?" }, Forms.ClickAnswering(form, "btn_Nav_Click"));
            Assert.True(form.IsDisposed);
            // #UnsavedQueries still exists on the connection, so COUNT(*) runs, but holds no rows;
            // #SBV is gone, so OBJECT_ID returns DBNull.
            Assert.Equal(0, Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COUNT(*) FROM #UnsavedQueries")));
            Assert.Equal(DBNull.Value, Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT OBJECT_ID(N'tempdb.dbo.#SBV', N'U')"));
        }

        [Fact]
        public void Get_Counts_gives_net_and_running_counts_after_the_excludes()
        {
            frm_CreateNew form = Open();
            // The include lines are, in order, MID, NTH, PREF = Email and the Bronze drilldown.
            Drag(form, "tvw_SgmtCategory", "MID", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "NTH", "dg_Include");
            AddValue(form, "PREF", ">", "Email", "Include");
            Choose(form, "rad_Drilldown");
            Assert.Equal("10", CountDrilldown(form, "LoyaltyTier", "=", "Bronze", "", ""));
            Include(form, "DD", "BRONZE", "Bronze tier");
            Choose(form, "rad_SegmentationbyCategory");
            // Column 1 of the second line, NTH, is set to 0, unticking it; it still gets counts.
            Forms.Get<DataGridView>(form, "dg_Include")[1, 1].Value = 0;
            Drag(form, "tvw_SgmtCategory", "BOOK", "dg_Exclude");
            // Running totals add the net counts in line order: 8, 8 + 7 = 15, 15 + 6 = 21, 21 + 3
            // = 24, the unticked NTH included. Column 14 adds the gross counts instead: 10 + 9 +
            // 21 = 40, then 40 + 10 = 50.
            Assert.Empty(Forms.ClickAnswering(form, "btn_CumCount_Click"));
            // Record 1001 has two preferred contact methods, so two rows for one code.
            Assert.Equal(new List<string> { "MID|10|8|8|8", "NTH|9|7|15|15", "PREF_01_I|21|6|21|21", "BRONZE|10|3|24|24" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 3, 5, 6, 7, 9));
            // Column 14 is the running total of the gross counts; category rows leave it empty.
            Assert.Equal(new List<string> { "", "", "40", "50" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 14));
            // txt_URNCount matches the last running total, 24.
            Assert.Equal("24", Forms.Get<TextBox>(form, "txt_URNCount").Text);
            // Each line is flagged Selected from its own output column: the second is unticked.
            Assert.Equal("1:8,2:0,3:6,4:3", Scalar("SELECT LineNumber, SUM(Selected) FROM #URN GROUP BY LineNumber ORDER BY LineNumber"));
            // Both buttons are enabled after a Get Counts that showed no message.
            Assert.True(Forms.Get<Button>(form, "btn_Print").Enabled);
            Assert.True(Forms.Get<Button>(form, "btn_Next").Enabled);
        }

        [Fact]
        public void Delete_removes_a_row_with_its_SBV_row_and_a_new_row_gets_a_new_suffix()
        {
            frm_CreateNew form = Open();
            // Ten include lines, PUR > 1 to PUR > 10, take the suffixes _01_I to _10_I, and the
            // one exclude line is PUR_01_E.
            for (int n = 1; n <= 10; n++)
                AddValue(form, "PUR", ">", n.ToString(), "Include");
            AddValue(form, "PUR", ">", "5", "Exclude");
            // Row 1 is PUR_02_I; row 0 of dg_Exclude is its only line.
            Delete(form, "dg_Include", 1);
            Delete(form, "dg_Exclude", 0);
            // The new line is PUR_11_I rather than a reuse of the freed _02_I, and the line
            // numbers close up to run from 1 to 10.
            AddValue(form, "PUR", "<", "3", "Include");
            List<string> include = Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 3);
            Assert.Equal(10, include.Count);
            Assert.Equal(new[] { "1|PUR_01_I", "2|PUR_03_I", "10|PUR_11_I" }, new[] { include[0], include[1], include[9] });
            Assert.Empty(Rows(Forms.Get<DataGridView>(form, "dg_Exclude"), 1));
            // #SBV keeps one row per remaining include line, listed in CS order, with PUR_02_I
            // gone.
            Assert.Equal("PUR_01_I,PUR_03_I,PUR_04_I,PUR_05_I,PUR_06_I,PUR_07_I,PUR_08_I,PUR_09_I,PUR_10_I,PUR_11_I", Scalar("SELECT CS FROM #SBV ORDER BY CS"));
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM #UnsavedQueries WHERE Code IN ('PUR_02_I', 'PUR_01_E')"));
        }

        // Delete with only a cell selected removes no row, so that row keeps its temp rows and its count.
        [Fact]
        public void Delete_on_a_cell_keeps_the_row_and_its_count()
        {
            frm_CreateNew form = Open();
            AddValue(form, "PUR", ">", "5", "Include");
            // Column 3 selects only that cell, so the form's KeyDown runs but the grid removes no
            // row, and the count afterwards is still PUR > 5's 15.
            Delete(form, "dg_Include", 0, 3);
            Assert.Empty(Forms.ClickAnswering(form, "btn_CumCount_Click"));
            Assert.Equal("15", Forms.Get<TextBox>(form, "txt_URNCount").Text);
        }

        [Fact]
        public void A_drilldown_filter_is_counted_and_included()
        {
            frm_CreateNew form = Open();
            Choose(form, "rad_Drilldown");
            // LoyaltyTier becomes row 0; = goes into column 1 and Gold into column 2 through the
            // cell editor.
            Drag(form, "tvw_Drilldown", "LoyaltyTier", "dg_DrillDown");
            Pick(form, "dg_DrillDown", 0, 1, "=");
            Pick(form, "dg_DrillDown", 0, 2, "Gold");
            // After the value pick, the editor lists the column's three values in the order
            // asserted.
            Assert.Equal(new[] { "Bronze", "Gold", "Silver" }, Forms.Get<ComboBox>(form, "cmb").Items.Cast<object>().Select(i => Forms.Get<ComboBox>(form, "cmb").GetItemText(i)));
            Assert.Empty(Forms.ClickAnswering(form, "btn_DDCount_Click"));
            Assert.Equal("10", Forms.Get<TextBox>(form, "txt_DDCount").Text);
            Include(form, "DD", "GOLD", "Gold tier");
            Assert.Equal(new List<string> { "1|DrillDown|GOLD|Gold tier|10" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 2, 3, 4, 5));
            // Including creates a temp table named after the code, #GOLD, holding the 10 counted
            // records.
            Assert.Equal("10", Scalar("SELECT COUNT(*) FROM [#GOLD]"));
            // A code already used in this session, or a segmentation code, is refused.
            foreach (string[] refused in new[] { new[] { "GOLD", "You have already used 'GOLD' as a code in this session. Please enter another code" }, new[] { "MID", "There is already a 'MID' code in your ElleDex_Trial.dbo.Segmentation table. Please enter another code" } })
            {
                // The count is redone before each try with the same description, so each refusal
                // comes from the code alone.
                CountDrilldown(form, "LoyaltyTier", "=", "Silver", "", "");
                Forms.Text(form, "txt_DDCode", refused[0]);
                Forms.Text(form, "txt_DDDescription", "Silver tier");
                Assert.Equal(new List<string> { refused[1] }, Forms.ClickAnswering(form, "btn_DDInclude_Click"));
                // The refused code is left in txt_DDCode.
                Assert.Equal(refused[0], Forms.Get<TextBox>(form, "txt_DDCode").Text);
            }
            Assert.Equal(1, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 3).Count);
            // Deleting the GOLD line also drops #GOLD, whose NULL OBJECT_ID comes back from Scalar
            // as an empty string.
            Delete(form, "dg_Include", 0);
            Assert.Empty(Rows(Forms.Get<DataGridView>(form, "dg_Include"), 3));
            Assert.Equal("", Scalar("SELECT OBJECT_ID(N'tempdb.dbo.[#GOLD]', N'U')"));
        }

        // Conditions on one drilldown column, as typed into its cells, counted.
        private static string CountDrilldown(frm_CreateNew form, string column, string opr1, string value1, string opr2, string value2)
        {
            // Clear runs first so the dragged column lands in row 0, which the cell writes below
            // address.
            Forms.Click(form, "btn_DDClear_Click");
            Drag(form, "tvw_Drilldown", column, "dg_DrillDown");
            DataGrid grid = Forms.Get<DataGrid>(form, "dg_DrillDown");
            // The DataGrid indexer is [row, column]: columns 1 and 2 hold the first operator and
            // value, 3 and 4 the second, and empty strings leave a condition unused.
            grid[0, 1] = opr1;
            grid[0, 2] = value1;
            grid[0, 3] = opr2;
            grid[0, 4] = value2;
            Assert.Empty(Forms.ClickAnswering(form, "btn_DDCount_Click"));
            return Forms.Get<TextBox>(form, "txt_DDCount").Text;
        }

        [Fact]
        public void Drilldown_rows_with_two_conditions_count_for_every_data_type()
        {
            frm_CreateNew form = Open();
            Choose(form, "rad_Drilldown");
            // Each call tries one column with a second condition, several of them <> NULL, and
            // returns the count shown.
            Assert.Equal("16", CountDrilldown(form, "TotalOrders", ">", "3", "<", "10"));
            Assert.Equal("24", CountDrilldown(form, "TotalSpend", ">", "100", "<>", "NULL"));
            Assert.Equal("10", CountDrilldown(form, "LoyaltyTier", "<>", "Gold", "<>", "Silver"));
            Assert.Equal("10", CountDrilldown(form, "LoyaltyTier", "=", "Gold", "<>", "NULL"));
            Assert.Equal("23", CountDrilldown(form, "OptInEmail", "=", "1", "<>", "0"));
            Assert.Equal("26", CountDrilldown(form, "MemberSince", ">", "2016-01-01", "<>", "NULL"));
            // A second row with NULL and > has no condition of its own, so it is told rather than counted with the first row's.
            Drag(form, "tvw_Drilldown", "TotalOrders", "dg_DrillDown");
            // Row 0 is still MemberSince from the last count, with its conditions; the new
            // TotalOrders row is row 1.
            Pick(form, "dg_DrillDown", 1, 1, ">");
            Forms.Get<DataGrid>(form, "dg_DrillDown")[1, 2] = "NULL";
            // One click gives both messages: first the criteria error, then the empty result.
            Assert.Equal(new List<string> { "Please check your selection criteria as they cannot be evaluated.", "Your selection returned no records" }, Forms.ClickAnswering(form, "btn_DDCount_Click"));
        }

        // A drilldown may be named with the code of a line already included: each line then gives its own records, at its own percentage.
        [Fact]
        public void Get_Counts_samples_each_of_two_lines_with_one_code_by_its_own_percentage()
        {
            frm_CreateNew form = Open();
            AddValue(form, "PUR", ">", "5", "Include");
            Choose(form, "rad_Drilldown");
            Assert.Equal("10", CountDrilldown(form, "LoyaltyTier", "=", "Gold", "", ""));
            // The drilldown is included under PUR_01_I, the code of the value line already in
            // dg_Include.
            Include(form, "DD", "PUR_01_I", "Gold tier");
            // Column 8 of the first line, its output percentage, goes from the default 100 to 50.
            Forms.Get<DataGridView>(form, "dg_Include")[8, 0].Value = "50";
            Assert.Empty(Forms.ClickAnswering(form, "btn_CumCount_Click"));
            // Column 9 is the running total after sampling: 50% of 15 gives 8, and the second
            // line's full net 5 makes 8 + 5 = 13.
            Assert.Equal(new List<string> { "PUR_01_I|15|15|8", "PUR_01_I|10|5|13" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 3, 5, 6, 9));
        }

        // Two tables, the first one's name starting with the other's; a field dragged out of and back into the grid is one row.
        [Fact]
        public void A_drilldown_over_two_tables_is_counted_and_criteria_the_server_refuses_are_told()
        {
            // Adds two drilldown fields on two sample tables, each with its own URN column: AR_URN
            // for CustomerSegments, URN for Customers.
            installed.Sql.Scalar(BusinessLayer.str_Database, "INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.CustomerSegments', 'Code', 'Textbox', 'Code', 'AR_URN', 'ElleDex_SampleData', 'dbo.CustomerSegments', 'varchar', '(local)')"
                + " INSERT INTO DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) VALUES ('dbo.Customers', 'Town', 'Textbox', 'Town', 'URN', 'ElleDex_SampleData', 'dbo.Customers', 'varchar', '(local)')");
            try
            {
                frm_CreateNew form = Open();
                Choose(form, "rad_Drilldown");
                // Code is entered twice in one drag; with Town added, the DataTable behind the
                // grid must hold two rows, not three.
                Drag(form, "tvw_Drilldown", "Code", "dg_DrillDown", 2);
                Drag(form, "tvw_Drilldown", "Town", "dg_DrillDown");
                DataGrid grid = Forms.Get<DataGrid>(form, "dg_DrillDown");
                Assert.Equal(2, Forms.Get<DataTable>(form, "Dt_DrillDown").Rows.Count);
                grid[0, 1] = "=";
                grid[0, 2] = "BOOK";
                grid[1, 1] = "<>";
                grid[1, 2] = "York";
                Assert.Empty(Forms.ClickAnswering(form, "btn_DDCount_Click"));
                // 5 records meet both conditions, which come from the two tables.
                Assert.Equal("5", Forms.Get<TextBox>(form, "txt_DDCount").Text);
                Forms.Click(form, "btn_DDClear_Click");
                Drag(form, "tvw_Drilldown", "MemberSince", "dg_DrillDown");
                grid[0, 1] = ">";
                // soon cannot be compared as a date, so the count ends with both messages.
                grid[0, 2] = "soon";
                Assert.Equal(new List<string> { "Please check your selection criteria as they cannot be evaluated.", "Your selection returned no records" }, Forms.ClickAnswering(form, "btn_DDCount_Click"));
            }
            finally
            {
                // The two added fields are removed so that other tests see the configuration
                // without them.
                installed.Sql.Scalar(BusinessLayer.str_Database, "DELETE FROM DrillDown_Config WHERE FlatTable_Name IN ('dbo.CustomerSegments', 'dbo.Customers')");
            }
        }

        [Fact]
        public void A_value_code_combination_is_counted_and_included_and_an_empty_one_is_told()
        {
            frm_CreateNew form = Open();
            Choose(form, "rad_VCC");
            Drag(form, "tvw_VCC", "AGE", "dg_VCC");
            // AGE alone, with no operator or value, cannot be evaluated, and both messages follow.
            Assert.Equal(new List<string> { "Please check your selection criteria as they cannot be evaluated.", "Your selection returned no records" }, Forms.ClickAnswering(form, "btn_vccCount_Click"));
            Drag(form, "tvw_VCC", "PREF", "dg_VCC");
            Pick(form, "dg_VCC", 0, 1, ">");
            // With AGE > 40 and PREF = Email, set through the editor and the indexer, the count is
            // 6.
            Forms.Get<DataGrid>(form, "dg_VCC")[0, 2] = "40";
            Pick(form, "dg_VCC", 1, 1, "=");
            Forms.Get<DataGrid>(form, "dg_VCC")[1, 2] = "Email";
            Assert.Empty(Forms.ClickAnswering(form, "btn_vccCount_Click"));
            Assert.Equal("6", Forms.Get<TextBox>(form, "txt_vccCount").Text);
            // Including OLDMAIL adds a VCC line and a #OLDMAIL temp table with the same 6 records.
            Include(form, "vcc", "OLDMAIL", "Over 40 by email");
            Assert.Equal(new List<string> { "1|VCC|OLDMAIL|Over 40 by email|6" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 2, 3, 4, 5));
            Assert.Equal("6", Scalar("SELECT COUNT(*) FROM [#OLDMAIL]"));
        }

        [Fact]
        public void Print_leaves_the_Include_and_Exclude_sheets_as_CSV_files()
        {
            frm_CreateNew form = Open();
            Drag(form, "tvw_SgmtCategory", "MID", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "BOOK", "dg_Exclude");
            // Column 15, printed under CSC, is given C1.
            Forms.Get<DataGridView>(form, "dg_Include")[15, 0].Value = "C1";
            Forms.ClickAnswering(form, "btn_CumCount_Click");
            // One second of slack lets a file stamped with a coarse write time still count as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Forms.Click(form, "btn_Print_Click");
            Button print = Forms.Get<Button>(form, "btn_Print");
            // Waits until the Print button is enabled again, at most 200 × 50 ms = 10 s, pumping
            // window messages and closing any modal dialog on its own thread.
            for (int wait = 0; wait < 200 && !print.Enabled; wait++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    dialog.Invoke(new Action(dialog.Close));
            }
            Assert.True(print.Enabled);
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ElleDex-Excel");
            // The newest Include CSV written since start is taken, and its Exclude pair has the
            // same name with the suffix swapped.
            string book = System.IO.Directory.GetFiles(folder, "* - Include.csv").Where(f => System.IO.File.GetLastWriteTime(f) >= start).OrderBy(f => System.IO.File.GetLastWriteTime(f)).Last();
            // Each sheet has a header, one line per row, a TOTAL line repeating the sums and a
            // line of empty fields; only the Include sheet carries the net and running columns and
            // CSC.
            Assert.Equal(new[] { "S.No.,Grid,Code,Description,Count,NetCount,Cum Total,Selected,CSC", "1,Include,MID,Midlands,10,8,8,8,C1", ",Include,,TOTAL -->,10,8,8,8,", ",,,,,,,," }, System.IO.File.ReadAllLines(book));
            Assert.Equal(new[] { "S.No.,Grid,Code,Description,Count", "1,Exclude,BOOK,Reads books,6", ",Exclude,,TOTAL -->,6", ",,,," }, System.IO.File.ReadAllLines(book.Replace(" - Include.csv", " - Exclude.csv")));
        }

        [Fact]
        public void Up_and_Down_move_a_row_with_all_its_hidden_columns()
        {
            frm_CreateNew form = Open();
            Drag(form, "tvw_SgmtCategory", "MID", "dg_Include");
            AddValue(form, "PUR", ">", "5", "Include");
            DataGridView include = Forms.Get<DataGridView>(form, "dg_Include");
            // Row 0, MID, gets 50% and CSC C1 so the move can be seen to carry them.
            include[8, 0].Value = "50";
            include[15, 0].Value = "C1";
            // The current cell on row 1 tells Up which row to move.
            include.CurrentCell = include[3, 1];
            Forms.Click(form, "btn_Up_Click");
            // After Up, PUR leads with its default 100% and no CSC, MID follows with 50% and C1,
            // column 13 moves with its row, and column 14's running gross becomes 15, then 15 + 10
            // = 25.
            Assert.Equal(new List<string> { "1|PUR_01_I|100|PUR|15|", "2|MID|50|SEGMENTBYCATEGORY|25|C1" }, Rows(include, 0, 3, 8, 13, 14, 15));
            Forms.Click(form, "btn_Down_Click");
            // Down puts both rows back, column 14 becoming 10, then 10 + 15 = 25.
            Assert.Equal(new List<string> { "1|MID|50|SEGMENTBYCATEGORY|10|C1", "2|PUR_01_I|100|PUR|25|" }, Rows(include, 0, 3, 8, 13, 14, 15));
        }

        // A value row's range counted again (SegmentValCount, which no job calls yet): the value goes
        // as a parameter and is compared as the code's data type.
        [Fact]
        public void A_value_rows_range_is_counted_for_each_data_type()
        {
            frm_CreateNew form = Open();
            // SegmentValCount is private; it takes the code, its data type and the From and To
            // strings with their operators, and returns a boxed double, hence 15.0 rather than 15.
            Func<string, string, string, string, object> count = (code, type, from, to) =>
                typeof(frm_CreateNew).GetMethod("SegmentValCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { code, type, from, to });
            Assert.Equal(15.0, count("PUR", "int", ">5", ""));
            Assert.Equal(29.0, count("SPD", "money", ">50", ""));
            // Date bounds arrive quoted, as the value panel writes them, and an empty To adds no
            // second bound.
            Assert.Equal(6.0, count("LPD", "datetime", ">='2023-02-01'", "<'2023-04-01'"));
            Assert.Equal(10.0, count("PREF", "varchar", "=Email", ""));
        }

        // A percentage outside 0 to 100 typed into column 8 is told and the cell keeps its value. (Mono's
        // grid itself refuses a non-number there, as the cell holds a number.)
        [Fact]
        public void An_output_percentage_outside_0_to_100_is_told_and_not_kept()
        {
            frm_CreateNew form = Open();
            AddValue(form, "PUR", ">", "5", "Include");
            // The grid and the typed text go into fields because TypePercent runs as a handler
            // through ClickAnswering.
            percentGrid = Forms.Get<DataGridView>(form, "dg_Include");
            foreach (string typed in new[] { "150", "-1" })
            {
                percentTyped = typed;
                Assert.Equal(new List<string> { "Output value must be between 0 - 100" }, Forms.ClickAnswering(this, "TypePercent"));
                // The refused value is not kept; the cell stays at the default 100.
                Assert.Equal("100", Convert.ToString(percentGrid[8, 0].Value));
            }
            percentTyped = "50";
            Assert.Empty(Forms.ClickAnswering(this, "TypePercent"));
            Assert.Equal("50", Convert.ToString(percentGrid[8, 0].Value));
        }

        private DataGridView percentGrid;
        private string percentTyped;

        // Types into the first row's % cell and leaves it for another cell.
        private void TypePercent(object sender, EventArgs e)
        {
            // Editing starts on the % cell, the editing control gets the text, and moving to
            // column 3 ends the edit, at which point the range is checked.
            percentGrid.CurrentCell = percentGrid[8, 0];
            percentGrid.BeginEdit(true);
            percentGrid.EditingControl.Text = percentTyped;
            percentGrid.CurrentCell = percentGrid[3, 0];
        }

        [Fact]
        public void Get_Counts_after_Up_counts_the_rows_in_their_new_order()
        {
            frm_CreateNew form = Open();
            Drag(form, "tvw_SgmtCategory", "MID", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "NTH", "dg_Include");
            DataGridView include = Forms.Get<DataGridView>(form, "dg_Include");
            // MID and NTH are swapped; with no excludes each net count equals its gross, and the
            // running total follows the new order: 9, then 9 + 10 = 19.
            include.CurrentCell = include[3, 1];
            Forms.Click(form, "btn_Up_Click");
            Assert.Empty(Forms.ClickAnswering(form, "btn_CumCount_Click"));
            Assert.Equal(new List<string> { "NTH|9|9|9", "MID|10|10|19" }, Rows(include, 3, 5, 6, 7));
        }
    }
}
