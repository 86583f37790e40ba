/*
 * Tests for saved campaign lists on the sample data. They drive the Create New and OpenSaved forms
 * through the Forms helper, which calls private handlers and collects the messages they show, and
 * then check the ElleDex_Trial database. A list saved as Public_X or <user>_X is stored as a table
 * zAD_Public_X or zAD_<user>_X. It also gets one SavedExtractions row whose TRID keys its rows in
 * SavedExtraction_Queries. Each test first builds its list with Save, then opens it with
 * InCreateNew, InOpenSaved or its own form code. Those helpers pick the list with Pick and close
 * the form in a finally block. WithNewGardener briefly adds an eleventh GARD customer so that
 * refresh tests can tell replayed data from stored data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // Saved lists on the sample data: Create New's last page (Retrieve Saved Campaign Lists) and
    // OpenSaved (the command line's "open#elledex#x"). Each list is saved through Create New first:
    // the category code GARD (10 records) included, counted, Town attached, shown and saved.
    public class SavedListsTests : IClassFixture<Installed>
    {
        /// <summary>
        /// Shared fixture whose Sql object runs queries against the sample and trial databases.
        /// </summary>
        private readonly Installed installed;

        /// <summary>
        /// xunit builds a new instance for each test, so every test starts with the static user
        /// type set to ADMIN even after RenamedByUser has changed it.
        /// </summary>
        public SavedListsTests(Installed installed)
        {
            this.installed = installed;
            BusinessLayer.Str_UserType = "ADMIN";
        }

        /// <summary>
        /// Runs a query against ElleDex_Trial, which holds the zAD_ tables and the SavedExtractions
        /// and SavedExtraction_Queries rows.
        /// </summary>
        private object Scalar(string sql)
        {
            return installed.Sql.Scalar("ElleDex_Trial", sql);
        }

        /// <summary>
        /// Converts the first column of the first row to int, so it also reads single ids such as a
        /// TRID, not just COUNT results.
        /// </summary>
        private int Count(string sql)
        {
            return Convert.ToInt32(Scalar(sql));
        }

        /// <summary>
        /// Chooses the starting tab before Show. tabPage4 holds the saved-list combo and tabPage1
        /// the category selection.
        /// </summary>
        internal static frm_CreateNew Open(bool saved)
        {
            frm_CreateNew form = new frm_CreateNew();
            form.tabControl1.SelectedTab = saved ? form.tabPage4 : form.tabPage1;
            form.Show();
            return form;
        }

        /// <summary>
        /// b_Exit is a private field, so it is set through reflection before Close. If the field
        /// were renamed, GetField would return null and SetValue would throw a
        /// NullReferenceException.
        /// </summary>
        internal static void Close(frm_CreateNew form)
        {
            form.GetType().GetField("b_Exit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
            form.Close();
        }

        // Saves the GARD selection (with any more criteria given) with Town as Public_<name>, or as <user>_<name> when not public.
        internal static void Save(string name, bool pub = true, Action<frm_CreateNew> more = null)
        {
            // A new Create New form for every save, closed in finally, so a failed assert leaves
            // no form open for later tests.
            frm_CreateNew form = Open(false);
            try
            {
                TreeView tree = Forms.Get<TreeView>(form, "tvw_SgmtCategory");
                // First throws if INTERESTS has no child tagged GARD, which fails the save right
                // away instead of saving an empty selection.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "INTERESTS").Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "GARD");
                // The drag-enter handler is called with null data after the node is selected, so
                // the handler works from the tree's selected node.
                Forms.Click(form, "dg_Include_DragEnter", new DragEventArgs(null, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                if (more != null) more(form);
                // An empty message list means the cumulative count ran without showing any dialog.
                Assert.Empty(Forms.ClickAnswering(form, "btn_CumCount_Click"));
                Forms.Click(form, "btn_Next_Click");
                tree = Forms.Get<TreeView>(form, "tvw_ADetails");
                // Town is taken from the Customers branch of the details tree. Saved and refresh
                // tests later read it back as the Town column of the zAD_ table.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Customers").Nodes.Cast<TreeNode>().First(n => n.Text == "Town");
                Forms.Click(form, "dg_ADetails_DragEnter", new DragEventArgs(null, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.Empty(Forms.ClickAnswering(form, "btn_ShowDetails_Click"));
                Forms.Text(form, "txt_Save", name);
                Forms.Get<RadioButton>(form, pub ? "rad_Public" : "rad_Private").Checked = true;
                // Exactly one message is expected; any extra warning or error dialog makes this
                // fail.
                Assert.Equal(new List<string> { "Campaign List saved successfully" }, Forms.ClickAnswering(form, "btn_Save_Click"));
            }
            finally { Close(form); }
        }

        // Chooses a list in the form's combo with the mouse, as a user does.
        private static void Pick(Form form, string name)
        {
            // The protected OnMouseClick is raised first, so whatever the form does on a click of
            // the combo runs before the selection changes.
            ComboBox lists = Forms.Get<ComboBox>(form, "dd_SavedResults");
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lists, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            // FindStringExact returns -1 for a missing name. That clears the selection, and the
            // next assert then fails with the name shown.
            lists.SelectedIndex = lists.FindStringExact(name);
            Assert.Equal(name, lists.Text);
        }

        // Opens the saved list Public_<name> on Create New's last page, runs the steps, and closes the form.
        private static void InCreateNew(string name, Action<frm_CreateNew> steps)
        {
            frm_CreateNew form = Open(true);
            try
            {
                // Callers pass the bare name; the Public_ prefix is added here, so this helper
                // reaches public lists only.
                Pick(form, "Public_" + name);
                steps(form);
            }
            finally { Close(form); }
        }

        // Opens the saved list Public_<name> in OpenSaved, runs the steps, and closes the form.
        private static void InOpenSaved(string name, Action<OpenSaved> steps)
        {
            // Goes through the start screen, as a command line would, rather than building
            // OpenSaved directly.
            OpenSaved form = OpenSaved();
            try
            {
                Pick(form, "Public_" + name);
                steps(form);
            }
            finally { form.Close(); }
        }

        // Runs the steps while one more customer (whose URN they get) has the code GARD.
        private void WithNewGardener(Action<int> steps)
        {
            // Takes the lowest URN that does not already have GARD. If every customer had it, MIN
            // would return NULL, which Convert.ToInt32 cannot convert.
            int urn = Convert.ToInt32(installed.Sql.Scalar("ElleDex_SampleData", "SELECT MIN(URN) FROM Customers WHERE URN NOT IN (SELECT AR_URN FROM CustomerSegments WHERE Code = 'GARD')"));
            installed.Sql.Scalar("ElleDex_SampleData", "INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (" + urn + ", 'GARD', NULL)");
            // The delete in finally puts GARD back to its 10 records, even when the steps fail, so
            // other tests keep their expected counts.
            try { steps(urn); }
            finally { installed.Sql.Scalar("ElleDex_SampleData", "DELETE FROM CustomerSegments WHERE Code = 'GARD' AND AR_URN = " + urn); }
        }

        private static List<string> Lists(Form form)
        {
            ComboBox lists = Forms.Get<ComboBox>(form, "dd_SavedResults");
            // GetItemText gives the text the user sees, for example '/' where a stored title has
            // '@'.
            return lists.Items.Cast<object>().Select(i => lists.GetItemText(i)).ToList();
        }

        private static int Rows(Form form, string grid)
        {
            // Casts the grid's DataSource to a DataTable; a grid bound to anything else makes this
            // throw.
            return ((DataTable)Forms.Get<DataGridView>(form, grid).DataSource).Rows.Count;
        }

        private int Queries(string title)
        {
            // Counts the query rows of a title through the TRID join. Save-as tests compare these
            // counts between an original and its copy.
            return Count("SELECT COUNT(*) FROM SavedExtraction_Queries Q INNER JOIN SavedExtractions S ON S.TRID = Q.TRID WHERE S.TITLE = '" + title + "'");
        }

        private void Saved(string title, int records)
        {
            // The table holds the expected rows, the title has exactly one SavedExtractions row,
            // and at least one query row refers to it.
            Assert.Equal(records, Count("SELECT COUNT(*) FROM [" + title + "]"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SavedExtractions WHERE TITLE = '" + title + "'"));
            Assert.True(Queries(title) > 0);
        }

        private void Gone(string title)
        {
            // The list is gone both as a table in sys.tables and as a SavedExtractions row.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM sys.tables WHERE name = '" + title + "'"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM SavedExtractions WHERE TITLE = '" + title + "'"));
        }

        [Fact]
        public void Create_new_lists_the_saved_lists_and_shows_the_chosen_ones_records_and_count()
        {
            Save("Pick");
            frm_CreateNew form = Open(true);
            try
            {
                Assert.Contains("Public_Pick", Lists(form));
                // Save As with no list picked only prompts for a selection.
                Assert.Equal(new List<string> { "Please select saved records" }, Forms.ClickAnswering(form, "btn_SaveAs_Click"));
                Pick(form, "Public_Pick");
                // GARD has 10 records in the sample data, so both the grid and the count box show
                // 10.
                Assert.Equal(10, Rows(form, "dgv_OpenExist"));
                Assert.Equal("10", Forms.Get<TextBox>(form, "txt_NoOfRecords").Text);
                Assert.True(Forms.Get<Button>(form, "btn_Back_OpenExist").Enabled);
            }
            finally { Close(form); }
        }

        [Fact]
        public void Create_new_edit_brings_back_the_grids_the_details_and_the_name_of_a_public_list()
        {
            Save("Edit");
            InCreateNew("Edit", form =>
            {
                // Back from the saved-list page must bring up tabPage2 with the saved grids,
                // details and save options filled in again.
                Assert.Empty(Forms.ClickAnswering(form, "btn_Back_OpenExist_Click"));
                Assert.Equal("tabPage2", form.tabControl1.SelectedTab.Name);
                // Column 3 of the first include row holds the category code.
                Assert.Equal("GARD", Forms.Get<DataGridView>(form, "dg_Include")[3, 0].Value);
                Assert.Equal("dbo.Customers.Town", Forms.Get<DataTable>(form, "Dt_ADetails").Rows[0][0]);
                Assert.Equal(10, Rows(form, "dgv_ShowDetails"));
                Assert.Equal(10, Convert.ToInt32(((DataTable)Forms.Get<DataGridView>(form, "dgv_SummaryInfo").DataSource).Rows[0][0]));
                Assert.Equal("Edit", Forms.Get<TextBox>(form, "txt_Save").Text);
                Assert.True(Forms.Get<RadioButton>(form, "rad_Public").Checked);
            });
        }

        [Fact]
        public void Create_new_save_as_copies_the_list_and_rename_renames_it()
        {
            Save("Original");
            InCreateNew("Original", form =>
            {
                // Save As takes its new name from txt_Save_Exist, and the form adds the Public_
                // prefix.
                Forms.Text(form, "txt_Save_Exist", "Copy");
                Assert.Equal(new List<string> { "A new Campaign List has been saved as Public_Copy using the same data and selection criteria as Public_Original. The original Campaign List has been left intact." },
                    Forms.ClickAnswering(form, "btn_SaveAs_Click"));
                // The combo moves to the copy, which is why the rename below can pick it again.
                Assert.Equal("Public_Copy", Forms.Get<ComboBox>(form, "dd_SavedResults").Text);
                Saved("zAD_Public_Copy", 10);
                Saved("zAD_Public_Original", 10);
                // The copy carries as many query rows as the original, so its selection can be
                // replayed.
                Assert.Equal(Queries("zAD_Public_Original"), Queries("zAD_Public_Copy"));

                Pick(form, "Public_Copy");
                Forms.Text(form, "txt_Save_Exist", "Renamed");
                // With a new name in txt_Save_Exist, the Overwrite button renames the list instead
                // of overwriting it.
                Assert.Equal(new List<string> { "Saved Campaign List has been renamed" }, Forms.ClickAnswering(form, "btn_Overwrite_Click"));
                Gone("zAD_Public_Copy");
                Saved("zAD_Public_Renamed", 10);
                Assert.Contains("Public_Renamed", Lists(form));
            });
        }

        // A list saved with '@' in its name is listed with '/' and still copies.
        [Fact]
        public void Create_new_save_as_copies_a_list_whose_name_has_an_at_sign()
        {
            Save("At@Home");
            // The combo shows '/' for the stored '@', so the list is picked as At/Home. Queries
            // then reads the stored title with '@'.
            InCreateNew("At/Home", form =>
            {
                Forms.Text(form, "txt_Save_Exist", "AtCopy");
                // Messages are not checked here; the database asserts below show whether the copy
                // worked.
                Forms.ClickAnswering(form, "btn_SaveAs_Click");
                Saved("zAD_Public_AtCopy", 10);
                Assert.Equal(Queries("zAD_Public_At@Home"), Queries("zAD_Public_AtCopy"));
            });
        }

        // A text value with an apostrophe is counted again on a refresh.
        [Fact]
        public void Create_new_refresh_counts_an_excluded_text_value_with_an_apostrophe()
        {
            // Adds an exclude on PREF with a value that contains an apostrophe, so the refresh
            // must carry the quote through to its query.
            Save("Apostrophe", true, form => CreateNewTests.AddValue(form, "PREF", "=", "Don't mail", "Exclude"));
            InCreateNew("Apostrophe", form =>
            {
                Assert.Empty(Forms.ClickAnswering(form, "btn_RefreshData_Click"));
                Assert.Equal(10, Rows(form, "dgv_OpenExist"));
                // Both cells are joined with '|' so one assert shows both values when it fails.
                Assert.Equal("PREF_01_E|0", Convert.ToString(Forms.Get<DataGridView>(form, "dg_Exclude")[1, 0].Value) + "|" + Convert.ToString(Forms.Get<DataGridView>(form, "dg_Exclude")[3, 0].Value));
            });
        }

        [Fact]
        public void Create_new_refresh_replays_the_selection_on_todays_data_and_overwrite_keeps_it()
        {
            Save("Refreshed");
            // The list was saved with 10 records; while the extra customer exists, the refresh
            // must find 11.
            WithNewGardener(urn => InCreateNew("Refreshed", form =>
            {
                Assert.Empty(Forms.ClickAnswering(form, "btn_RefreshData_Click"));
                Assert.Equal(11, Rows(form, "dgv_OpenExist"));
                Assert.Equal("11", Forms.Get<TextBox>(form, "txt_NoOfRecords").Text);
                // After a refresh, the Overwrite button keeps the label Overwrite, and clicking it
                // stores the refreshed data under the same title.
                Assert.Equal("Overwrite", Forms.Get<Button>(form, "btn_Overwrite").Text);
                Assert.Equal(new List<string> { "Old data overwritten successfully with refreshed data" }, Forms.ClickAnswering(form, "btn_Overwrite_Click"));
                Assert.Equal(11, Count("SELECT COUNT(*) FROM zAD_Public_Refreshed"));
                // The new customer's row must have Town filled in, so the details are attached
                // again, not only the URNs.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM zAD_Public_Refreshed WHERE URN = " + urn + " AND Town IS NOT NULL"));
                // SELECTED_URNS is stored as text, hence the comparison with "11" rather than 11.
                Assert.Equal("11", Scalar("SELECT SELECTED_URNS FROM SavedExtractions WHERE TITLE = 'zAD_Public_Refreshed'"));
                Assert.Equal("Public", Scalar("SELECT Status FROM SavedExtractions WHERE TITLE = 'zAD_Public_Refreshed'"));
            }));
        }

        [Fact]
        public void Create_new_delete_removes_the_list_its_table_and_queries_and_new_goes_to_the_first_page()
        {
            Save("Doomed");
            InCreateNew("Doomed", form =>
            {
                Assert.Equal(new List<string> { "Saved Campaign List deleted successfully" }, Forms.ClickAnswering(form, "btn_Delete_Click"));
                Gone("zAD_Public_Doomed");
                // Checks every TRID, not just this list's, so no query rows are left without their
                // SavedExtractions row.
                Assert.Equal(0, Count("SELECT COUNT(*) FROM SavedExtraction_Queries WHERE TRID NOT IN (SELECT TRID FROM SavedExtractions)"));
                Assert.DoesNotContain("Public_Doomed", Lists(form));

                Forms.Click(form, "btn_New_Click");
                Assert.Same(form.tabPage1, form.tabControl1.SelectedTab);
            });
        }

        // OpenSaved as the start screen opens it for "open#elledex#x".
        internal static OpenSaved OpenSaved()
        {
            // These three values make the start screen open OpenSaved on Show. DoEvents lets that
            // run before the checks.
            frm_Navigation nav = new frm_Navigation { CmdBtnValue = "open", RdbtnValue = "elledex", RecType = "x" };
            nav.Show();
            Application.DoEvents();
            Assert.False(nav.Visible);
            // Last picks the OpenSaved opened most recently, in case earlier instances are still
            // open.
            return Application.OpenForms.OfType<OpenSaved>().Last();
        }

        [Fact]
        public void Open_saved_shows_the_chosen_lists_records_and_count_offers_next_and_back_and_nav_returns_to_the_start_screen()
        {
            Save("Viewed");
            OpenSaved form = OpenSaved();
            try
            {
                Assert.Contains("Public_Viewed", Lists(form));
                Assert.Equal(new List<string> { "Please select saved records" }, Forms.ClickAnswering(form, "btn_Next_Click"));
                Pick(form, "Public_Viewed");
                Assert.Equal(10, Rows(form, "dgv_OpenExist"));
                Assert.Equal("10", Forms.Get<TextBox>(form, "txt_NoOfRecords").Text);
                Assert.True(Forms.Get<Button>(form, "btn_Next").Enabled);
                Assert.True(Forms.Get<Button>(form, "btn_Back").Enabled);

                string report = System.IO.Path.Combine(Application.StartupPath, "AccessDatabase", "ReportData.mdb.txt");
                // File.Delete does not throw when the file is absent. Deleting first means the
                // lines read below come from this Next click.
                System.IO.File.Delete(report);
                // The communications-history question is answered No, and the report file must
                // still name the extracted list.
                Assert.Equal(new List<string> { "Would you like to record this in the Communications History Table?" }, Forms.ClickAnswering(form, "btn_Next_Click", null, DialogResult.No));
                Assert.Contains(System.IO.File.ReadAllLines(report), l => l.Contains("ExtractedRecords zAD_Public_Viewed "));

                Forms.Click(form, "btn_Nav_Click");
                // The start screen that OpenSaved hid is shown again.
                Assert.True(Application.OpenForms.OfType<frm_Navigation>().Last().Visible);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Open_saved_save_as_copies_the_list_with_its_queries_and_rename_renames_it()
        {
            Save("OsOriginal");
            InOpenSaved("OsOriginal", form =>
            {
                Forms.Text(form, "txt_Save", "OsCopy");
                Assert.Equal(new List<string> { "A new Campaign List has been saved as Public_OsCopy using the same data and selection critera as Public_OsOriginal. The original Campaign List has been left intact." },
                    Forms.ClickAnswering(form, "btn_SaveAs_Click"));
                Saved("zAD_Public_OsCopy", 10);
                // Query rows of the SBC series are compared on their own before the total, so a
                // copy that drops one series fails here.
                Assert.Equal(Count("SELECT COUNT(*) FROM SavedExtraction_Queries Q INNER JOIN SavedExtractions S ON S.TRID = Q.TRID WHERE S.TITLE = 'zAD_Public_OsOriginal' AND Q.Series = 'SBC'"),
                    Count("SELECT COUNT(*) FROM SavedExtraction_Queries Q INNER JOIN SavedExtractions S ON S.TRID = Q.TRID WHERE S.TITLE = 'zAD_Public_OsCopy' AND Q.Series = 'SBC'"));
                Assert.Equal(Queries("zAD_Public_OsOriginal"), Queries("zAD_Public_OsCopy"));

                Pick(form, "Public_OsCopy");
                Forms.Text(form, "txt_Save", "OsRenamed");
                Assert.Equal(new List<string> { "Saved Campaign List has been renamed" }, Forms.ClickAnswering(form, "btn_Overwrite_Click"));
                Gone("zAD_Public_OsCopy");
                Saved("zAD_Public_OsRenamed", 10);
            });
        }

        // A stored '@' is shown as '/': save as, rename and overwrite find the list by its stored title.
        [Fact]
        public void Open_saved_save_as_rename_and_overwrite_find_a_list_with_an_at_sign()
        {
            Save("Os@At");
            InOpenSaved("Os/At", form =>
            {
                Forms.Text(form, "txt_Save", "OsAtCopy");
                Forms.ClickAnswering(form, "btn_SaveAs_Click");
                Saved("zAD_Public_OsAtCopy", 10);
                // After Save As the combo shows the copy, so the original is picked again by its
                // displayed name before the rename.
                Pick(form, "Public_Os/At");
                Forms.Text(form, "txt_Save", "OsAtRenamed");
                Forms.ClickAnswering(form, "btn_Overwrite_Click");
                // The rename must remove the table with the stored '@' title, which shows it was
                // found despite the '/' shown.
                Gone("zAD_Public_Os@At");
                Saved("zAD_Public_OsAtRenamed", 10);
            });
            Save("Os@Refreshed");
            InOpenSaved("Os/Refreshed", form =>
            {
                // No customer is added here, so the refresh finds the same 10 records, and
                // overwrite must keep the '@' title.
                Forms.ClickAnswering(form, "btn_RefreshData_Click");
                Assert.Equal(new List<string> { "Old data overwritten successfully with refreshed data" }, Forms.ClickAnswering(form, "btn_Overwrite_Click"));
                Saved("zAD_Public_Os@Refreshed", 10);
            });
        }

        [Fact]
        public void Open_saved_delete_removes_the_list_and_the_mailings_recorded_for_it()
        {
            Save("OsDoomed");
            // Count reads the TRID of the new list.
            int trid = Count("SELECT TRID FROM SavedExtractions WHERE TITLE = 'zAD_Public_OsDoomed'");
            // One Comms row is added for each record in the list, with SourceID set to the list's
            // TRID, so the delete has mailings to remove.
            installed.Sql.Scalar("ElleDex_SampleData", "INSERT INTO Comms (URN, CommDate, CommType, Code, CSC, SourceID, CampaignID) SELECT URN, '2024-01-01', 1, Code, CSC, " + trid + ", 1 FROM ElleDex_Trial.dbo.zAD_Public_OsDoomed");
            InOpenSaved("OsDoomed", form =>
            {
                // The delete asks for confirmation, answered Yes, and then reports success. Both
                // messages are expected in that order.
                Assert.Equal(new List<string> { "The Campaign List, together with selection criteria, details, imported records and communications registered will be permanently deleted. Are you sure?", "Saved Campaign List deleted successfully" },
                    Forms.ClickAnswering(form, "btn_Delete_Click", null, DialogResult.Yes));
                Gone("zAD_Public_OsDoomed");
                // Query rows and Comms rows are checked by TRID, since the title is gone by now.
                Assert.Equal(0, Count("SELECT COUNT(*) FROM SavedExtraction_Queries WHERE TRID = " + trid));
                Assert.Equal(0, installed.Sql.Scalar("ElleDex_SampleData", "SELECT COUNT(*) FROM Comms WHERE SourceID = " + trid));
                Assert.Equal(6, installed.Sql.Scalar("ElleDex_SampleData", "SELECT COUNT(*) FROM Comms WHERE SourceID = 0"));
                Assert.DoesNotContain("Public_OsDoomed", Lists(form));
            });
        }

        [Fact]
        public void Open_saved_refresh_replays_the_selection_on_todays_data_and_overwrite_keeps_it()
        {
            Save("OsRefreshed");
            // INCL is read before the refresh, so the value stored after overwrite can be compared
            // with it.
            object incl = Scalar("SELECT INCL FROM SavedExtractions WHERE TITLE = 'zAD_Public_OsRefreshed'");
            WithNewGardener(urn => InOpenSaved("OsRefreshed", form =>
            {
                Assert.Empty(Forms.ClickAnswering(form, "btn_RefreshData_Click"));
                Assert.Equal(11, Rows(form, "dgv_OpenExist"));
                Assert.Equal("11", Forms.Get<TextBox>(form, "txt_NoOfRecords").Text);
                Assert.Equal(new List<string> { "Old data overwritten successfully with refreshed data" }, Forms.ClickAnswering(form, "btn_Overwrite_Click"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM zAD_Public_OsRefreshed WHERE URN = " + urn + " AND Town IS NOT NULL"));
                Assert.Equal(11, Count("SELECT COUNT(*) FROM zAD_Public_OsRefreshed"));
                Assert.Equal("11", Scalar("SELECT SELECTED_URNS FROM SavedExtractions WHERE TITLE = 'zAD_Public_OsRefreshed'"));
                Assert.Equal("Public", Scalar("SELECT Status FROM SavedExtractions WHERE TITLE = 'zAD_Public_OsRefreshed'"));
                // The stored INCL must equal the earlier text with just that one substring
                // replaced by its 11-record form.
                Assert.Equal(incl.ToString().Replace("@10@10@10@100@10@", "@11@11@11@100@11@"), Scalar("SELECT INCL FROM SavedExtractions WHERE TITLE = 'zAD_Public_OsRefreshed'"));
            }));
        }

        // Runs an OpenSaved handler that shows Create New modally; steps get that form, which is then closed.
        internal static void InModalCreateNew(OpenSaved form, string handler, Action<frm_CreateNew> steps)
        {
            // The handler shows Create New with ShowDialog, so Forms.Click does not return until
            // that form closes. A Windows Forms timer still ticks inside the modal message loop on
            // the UI thread and finds the form.
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                frm_CreateNew shown = Application.OpenForms.OfType<frm_CreateNew>().FirstOrDefault(f => f.Modal);
                if (shown == null)
                    return;
                // The timer stops before the steps run, so they run once even if they pump
                // messages.
                timer.Stop();
                try { steps(shown); }
                catch (Exception e) { failure = e; }
                // Closing the modal form ends ShowDialog, which lets Forms.Click return.
                Close(shown);
            };
            timer.Start();
            try { Forms.Click(form, handler); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
        }

        [Fact]
        public void Open_saved_back_opens_the_list_on_attach_details_and_new_opens_an_empty_create_new()
        {
            Save("OsBack");
            OpenSaved form = OpenSaved();
            Pick(form, "Public_OsBack");
            InModalCreateNew(form, "btn_Back_Click", back =>
            {
                // Back opens Create New on tabPage2 with the list's grids and details loaded;
                // OpenSaved is hidden afterwards.
                Assert.Equal("Attach Details", back.Text);
                Assert.Equal("tabPage2", back.tabControl1.SelectedTab.Name);
                Assert.Equal("GARD", Forms.Get<DataGridView>(back, "dg_Include")[3, 0].Value);
                Assert.Equal(10, Rows(back, "dgv_ShowDetails"));
            });
            Assert.False(form.Visible);

            form = OpenSaved();
            Pick(form, "Public_OsBack");
            InModalCreateNew(form, "btn_New_Click", created =>
            {
                Assert.Same(created.tabPage1, created.tabControl1.SelectedTab);
                // New starts Create New with no unsaved queries in the #UnsavedQueries temporary
                // table on the shared connection.
                Assert.Equal(0, Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COUNT(*) FROM #UnsavedQueries")));
            });
            Assert.False(form.Visible);
        }

        [Fact]
        public void Rename_writes_the_status_it_works_out()
        {
            // Saved titles use the user name without spaces, so the name is built the same way
            // here.
            string user = BusinessLayer.str_CurrentUser.Replace(" ", "");
            Save("Quiet", false);
            frm_CreateNew created = Open(true);
            try
            {
                Pick(created, user + "_Quiet");
                // After radioButton3 is checked, the renamed private list is stored as Public_Loud
                // with status Public, as asserted below.
                Forms.Get<RadioButton>(created, "radioButton3").Checked = true;
                Forms.Text(created, "txt_Save_Exist", "Loud");
                Forms.ClickAnswering(created, "btn_Overwrite_Click");
            }
            finally { Close(created); }
            Assert.Equal("Public", Scalar("SELECT Status FROM SavedExtractions WHERE TITLE = 'zAD_Public_Loud'"));
            InOpenSaved("Loud", form =>
            {
                Forms.Get<RadioButton>(form, "rad_Private").Checked = true;
                Forms.Text(form, "txt_Save", "Quiet2");
                Forms.ClickAnswering(form, "btn_Overwrite_Click");
            });
            // The OpenSaved rename with rad_Private gives it the user prefix and status Private.
            Assert.Equal("Private", Scalar("SELECT Status FROM SavedExtractions WHERE TITLE = 'zAD_" + user + "_Quiet2'"));
        }

        // As a user who is not an admin, renames the list as a private one in the form's box; returns the messages.
        private static List<string> RenamedByUser(Form form, string box, string list, string name)
        {
            // Str_UserType is static, so it is set back to ADMIN in finally for the rest of the
            // test, even if the click fails.
            BusinessLayer.Str_UserType = "USER";
            try
            {
                Pick(form, list);
                // The private option has a different control name on each form.
                Forms.Get<RadioButton>(form, form is OpenSaved ? "rad_Private" : "radioButton4").Checked = true;
                Forms.Text(form, box, name);
                return Forms.ClickAnswering(form, "btn_Overwrite_Click");
            }
            finally { BusinessLayer.Str_UserType = "ADMIN"; }
        }

        [Fact]
        public void A_user_who_is_not_an_admin_may_rename_only_his_own_lists()
        {
            List<string> renamed = new List<string> { "Saved Campaign List has been renamed" };
            // The refusal is one message, and it leaves the list as it was.
            List<string> refused = new List<string> { "You have no authority to rename or overwrite this Campaign List. Please contact your system Administrator" };
            string user = BusinessLayer.str_CurrentUser.Replace(" ", "");
            Save("Mine", false);
            Save("Theirs");
            frm_CreateNew created = Open(true);
            try
            {
                Assert.Equal(renamed, RenamedByUser(created, "txt_Save_Exist", user + "_Mine", "Mine2"));
                Assert.Equal(refused, RenamedByUser(created, "txt_Save_Exist", "Public_Theirs", "Stolen"));
            }
            finally { Close(created); }
            // The rename done through Create New must have stored the new table under the user's
            // prefix.
            Saved("zAD_" + user + "_Mine2", 10);

            OpenSaved form = OpenSaved();
            try
            {
                Assert.Equal(renamed, RenamedByUser(form, "txt_Save", user + "_Mine2", "Mine3"));
                Assert.Equal(refused, RenamedByUser(form, "txt_Save", "Public_Theirs", "Stolen"));
            }
            finally { form.Close(); }
            Saved("zAD_" + user + "_Mine3", 10);
            // After both refusals, Public_Theirs must still exist with its 10 records.
            Saved("zAD_Public_Theirs", 10);
        }
    }
}
