/*
 * Drives the Create New wizard on the sample data and checks the screens and the databases
 * afterwards. Each test goes through InCreateNew, which ticks the start screen's option, starts a
 * timer and clicks Next. Next shows frm_CreateNew modally, so the timer's tick finds the form,
 * runs the test's steps inside that modal loop and then closes it. Answering works the same way
 * for handlers that open message boxes: a timer polls the open modal forms and Answer closes or
 * answers them, keeping their texts. Counted, Shown and Saved each call the stage before, so a
 * test starts from the stage it needs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // Create New's Attach Details page on the sample data: attach details, show details and summary,
    // save the list, the Access report and recording the mailing in Comms. frm_CreateNew is opened
    // by the start screen's Next with Create New ticked and driven inside its modal loop; the
    // selection is the simplest one, the category code GARD included and counted.
    public class AttachDetailsSaveTests : IClassFixture<Installed>
    {
        /// <summary>
        /// The URNs of the GARD selection, used as a subquery to work out the expected counts,
        /// lowest and highest URN and sums.
        /// </summary>
        private const string Gardeners = "SELECT AR_URN FROM ElleDex_Trial.dbo.MR_Segmentation WHERE Code = 'GARD'";
        private readonly Installed installed;
        /// <summary>
        /// One drag event, reused by every drag-enter call; the handlers are called with it
        /// directly, and no real drag takes place.
        /// </summary>
        private static readonly DragEventArgs Dragged = new DragEventArgs(new DataObject(""), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

        public AttachDetailsSaveTests(Installed installed)
        {
            this.installed = installed;
        }

        private object Scalar(string sql)
        {
            return installed.Sql.Scalar("ElleDex_Trial", sql);
        }

        // Runs steps on the frm_CreateNew that the start screen's Next shows, then closes it. A saved
        // list leaves g_Surf set for the rest of the program's run: it is put back for other tests.
        private void InCreateNew(Action<frm_CreateNew> steps)
        {
            // Kept here and put back in the finally, whatever the steps do.
            bool surf = BusinessLayer.g_Surf;
            Forms.Get<RadioButton>(installed.Nav, "rad_Elledex").Checked = true;
            // An exception thrown inside a Tick handler would reach the message loop, not the
            // test, so it is held here and rethrown once the click returns.
            Exception failure = null;
            List<string> shown = new List<string>();
            frm_CreateNew form = null;
            // Forms.Click blocks until the modal form closes, so the tick is the only code of the
            // test that runs in the meantime; it polls every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Until a visible, modal frm_CreateNew appears, any other modal box that Next
                // opens is closed and its text kept, so it fails the Assert.Empty below.
                form = Application.OpenForms.OfType<frm_CreateNew>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                {
                    shown.AddRange(Answer(DialogResult.None, null));
                    return;
                }
                // Stopped before the steps run, so that the steps' own timers and nested modal
                // loops do not fire this tick again.
                timer.Stop();
                try { steps(form); }
                catch (Exception e) { failure = e; }
                // The private b_Exit flag is set to true by reflection before Close, whether or
                // not the steps failed.
                form.GetType().GetField("b_Exit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                form.Close();
            };
            timer.Start();
            // Disposed here, while the form that owns it is still alive: Mono's finalizer would reach the owner.
            try { Forms.Click(installed.Nav, "btn_Next_Nav_Click"); }
            finally { timer.Dispose(); if (form != null) form.Dispose(); BusinessLayer.g_Surf = surf; }
            // ExceptionDispatchInfo rethrows the step's exception with its original stack trace.
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            // Holds only the boxes shown before the form appeared; a test passes only if there
            // were none.
            Assert.Empty(shown);
        }

        // Closes the message boxes open now, with the answer if one is given, and returns their
        // texts; an open frm_RecordComms is handed to comms, if given, then closed.
        private static List<string> Answer(DialogResult answer, Action<frm_RecordComms> comms)
        {
            List<string> texts = new List<string>();
            // Every modal form except the wizard counts as a box; ToList takes a snapshot because
            // closing a form changes Application.OpenForms.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is frm_CreateNew)).ToList())
            {
                // A frm_RecordComms is handled only when comms is given; otherwise it stays open
                // and later ticks skip it again. Its text is never recorded.
                if (dialog is frm_RecordComms)
                {
                    if (comms != null)
                        try { comms((frm_RecordComms)dialog); }
                        finally { dialog.Close(); dialog.Dispose(); }
                    continue;
                }
                // The program's own message box keeps its message in msgbox_text; for other forms
                // the caption is recorded instead.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                // Setting DialogResult ends the box's modal loop with that answer; with None the
                // box is closed, which gives Cancel to its ShowDialog.
                if (answer != DialogResult.None)
                    dialog.DialogResult = answer;
                else
                    dialog.Close();
            }
            return texts;
        }

        // Runs a handler while its message boxes are answered, and returns their texts.
        private static List<string> Answering(object form, string handler, DialogResult answer = DialogResult.None, Action<frm_RecordComms> comms = null)
        {
            List<string> texts = new List<string>();
            Exception failure = null;
            bool busy = false;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // busy stops re-entry: the comms callback can call Answering itself, and the
                // nested click pumps messages, so this outer tick would otherwise fire again while
                // it runs.
                if (busy)
                    return;
                busy = true;
                try { texts.AddRange(Answer(answer, comms)); }
                catch (Exception e) { failure = e; }
                finally { busy = false; }
            };
            timer.Start();
            // The timer keeps answering boxes until the handler returns; the timer is disposed
            // even if the handler throws.
            try { Forms.Click(form, handler); }
            finally { timer.Dispose(); }
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            return texts;
        }

        // The category code GARD included and counted, then Next to the Attach Details page.
        private static void Counted(frm_CreateNew form)
        {
            TreeView tree = Forms.Get<TreeView>(form, "tvw_SgmtCategory");
            // The GARD node under INTERESTS is found by its Tag, not its text; the drag-enter on
            // the include grid then adds the selected node.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "INTERESTS").Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "GARD");
            Forms.Click(form, "dg_Include_DragEnter", Dragged);
            // The cumulative count must show no box, and the sample data holds 10 URNs with this
            // code.
            Assert.Empty(Answering(form, "btn_CumCount_Click"));
            Assert.Equal("10", Forms.Get<TextBox>(form, "txt_URNCount").Text);
            Forms.Click(form, "btn_Next_Click");
        }

        // Drags a column of the Attach Details tree into the grid and gives its cells (index, value
        // pairs) as the cell editors do; returns its row.
        private static DataRow Attach(frm_CreateNew form, string table, string column, params object[] cells)
        {
            TreeView tree = Forms.Get<TreeView>(form, "tvw_ADetails");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == table).Nodes.Cast<TreeNode>().First(n => n.Text == column);
            Forms.Click(form, "dg_ADetails_DragEnter", Dragged);
            DataTable details = Forms.Get<DataTable>(form, "Dt_ADetails");
            // The drag appends the new row at the end, so the last row is the one just added.
            DataRow row = details.Rows[details.Rows.Count - 1];
            // cells are read in pairs, for example (4, "=", 6, "F") sets column 4 to "=" and
            // column 6 to "F"; an odd trailing item would go out of range.
            for (int i = 0; i < cells.Length; i += 2)
                row[(int)cells[i]] = cells[i + 1];
            return row;
        }

        private static DataTable Grid(frm_CreateNew form, string name)
        {
            // Both result grids are bound to DataTables; this returns the bound table.
            return (DataTable)Forms.Get<DataGridView>(form, name).DataSource;
        }

        // Town and the summed TotalSpend of the counted selection, shown.
        private static void Shown(frm_CreateNew form)
        {
            Counted(form);
            Attach(form, "Customers", "Town");
            // Column 1 of the new row is the aggregation; Sum here gives the SumTotalSpend column
            // of the results.
            Attach(form, "CustomerProfile", "TotalSpend", 1, "Sum");
            Assert.Empty(Answering(form, "btn_ShowDetails_Click"));
        }

        // Shows the details and saves them under the name, as a public list or (rad_Private) the user's own.
        private static List<string> Saved(frm_CreateNew form, string name, DialogResult answer = DialogResult.None, string radio = "rad_Public")
        {
            Shown(form);
            Forms.Text(form, "txt_Save", name);
            Forms.Get<RadioButton>(form, radio).Checked = true;
            // The answer is given to every box that Save opens, such as the overwrite question.
            return Answering(form, "btn_Save_Click", answer);
        }

        [Fact]
        public void Attach_details_adds_the_dragged_column_even_with_an_edited_alias_and_its_aggregation_is_picked()
        {
            // The alias is changed so the drag has to find the column while its alias differs; the
            // finally sets it back to the column's name.
            Scalar("UPDATE Attach_Config SET Col_Alias = 'Spend' WHERE Col_Name = 'TotalSpend'");
            try
            {
                InCreateNew(form =>
                {
                    Counted(form);
                    DataRow row = Attach(form, "CustomerProfile", "TotalSpend");
                    // Traced from the row: column 0 is the full column name, 1 the still empty
                    // aggregation, 7 the database and 10 the SQL type.
                    Assert.Equal(new object[] { "dbo.CustomerProfile.TotalSpend", "", "ElleDex_SampleData", "money" }, new[] { row[0], row[1], row[7], row[10] });
                    Assert.True(Forms.Get<Button>(form, "btn_ShowDetails").Enabled);

                    DataGrid grid = Forms.Get<DataGrid>(form, "dg_ADetails");
                    // The bounds of row 0, column 1 (the aggregation cell); a mouse-down 2 pixels
                    // inside it brings up the cmb combo box.
                    System.Drawing.Rectangle cell = grid.GetCellBounds(0, 1);
                    Forms.Click(form, "dg_ADetails_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
                    ComboBox aggregation = Forms.Get<ComboBox>(form, "cmb");
                    Assert.Equal(new[] { "Avg", "Count", "Max", "Min", "Sum" }, aggregation.Items.Cast<string>());
                    aggregation.SelectedItem = "Sum";
                    // Choosing the item writes it straight back to the row.
                    Assert.Equal("Sum", row[1]);
                });
            }
            finally
            {
                Scalar("UPDATE Attach_Config SET Col_Alias = Col_Name WHERE Col_Name = 'TotalSpend'");
            }
        }

        [Fact]
        public void Show_details_gives_the_selected_records_with_their_columns_and_the_summary_of_count_urns_and_sum()
        {
            InCreateNew(form =>
            {
                Shown(form);
                DataTable details = Grid(form, "dgv_ShowDetails");
                // Four fixed columns of the selection come first, then the attached ones; the
                // aggregated column is named by the aggregation followed by the column.
                Assert.Equal(new[] { "URN", "UnionSource", "Code", "CSC", "Town", "SumTotalSpend" }, details.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(10, details.Rows.Count);
                // Only the first row's town is compared, against the customer table for the same
                // URN.
                Assert.Equal(Scalar("SELECT Town FROM ElleDex_SampleData.dbo.Customers WHERE URN = " + details.Rows[0]["URN"]), details.Rows[0]["Town"]);

                DataRow summary = Grid(form, "dgv_SummaryInfo").Rows[0];
                Assert.Equal(10, Convert.ToInt32(summary["NoOfURNs"]));
                // URNFrom and URNTo are the lowest and highest URN of the selection.
                Assert.Equal(Convert.ToInt32(Scalar("SELECT MIN(AR_URN) FROM (" + Gardeners + ") G")), Convert.ToInt32(summary["URNFrom"]));
                Assert.Equal(Convert.ToInt32(Scalar("SELECT MAX(AR_URN) FROM (" + Gardeners + ") G")), Convert.ToInt32(summary["URNTo"]));
                Assert.Equal(Convert.ToDecimal(Scalar("SELECT SUM(TotalSpend) FROM ElleDex_SampleData.dbo.CustomerProfile WHERE URN IN (" + Gardeners + ")")), Convert.ToDecimal(summary["SumTotalSpend"]));
                Assert.True(Forms.Get<Button>(form, "btn_Save").Enabled);
            });
        }

        [Fact]
        public void Filters_on_a_char_column_and_on_a_date_in_To_Date_narrow_the_attached_values()
        {
            InCreateNew(form =>
            {
                Counted(form);
                Attach(form, "CustomerProfile", "TotalSpend", 1, "Sum");
                // Gender gets operator "=" in column 4 and value "F" in column 6; MemberSince gets
                // "AND" in column 2, ">" in column 4 and a date in column 5.
                Attach(form, "CustomerProfile", "Gender", 4, "=", 6, "F");
                Attach(form, "CustomerProfile", "MemberSince", 2, "AND", 4, ">", 5, "01/01/2020");
                Assert.Empty(Answering(form, "btn_ShowDetails_Click"));
                // The expected sum applies the same filters, with the date written the way SQL
                // Server reads it.
                Assert.Equal(Convert.ToDecimal(Scalar("SELECT SUM(TotalSpend) FROM ElleDex_SampleData.dbo.CustomerProfile WHERE Gender = 'F' AND MemberSince > '2020-01-01' AND URN IN (" + Gardeners + ")")),
                    Convert.ToDecimal(Grid(form, "dgv_SummaryInfo").Rows[0]["SumTotalSpend"]));
            });
        }

        [Fact]
        public void A_failed_validation_shows_its_one_message()
        {
            InCreateNew(form =>
            {
                Counted(form);
                // The first MemberSince row has an operator but no date, which fails validation;
                // the plain second row adds no message, so exactly one text is expected.
                Attach(form, "CustomerProfile", "MemberSince", 4, ">");
                Attach(form, "CustomerProfile", "MemberSince");
                Assert.Equal(new List<string> { "Please enter To Date column of dbo.CustomerProfile.MemberSince" }, Answering(form, "btn_ShowDetails_Click"));
            });
        }

        [Fact]
        public void A_table_is_defined_with_the_declared_nvarchar_length_and_decimal_precision_and_scale()
        {
            // Created in ElleDex_Trial; bl_GetTableColumns must give each column with its declared
            // length or its precision and scale.
            Scalar("CREATE TABLE Widths (Name nvarchar(20) NULL, Spend decimal(10,2) NULL)");
            using (frm_CreateNew form = new frm_CreateNew())
                Assert.Equal("[Name] nvarchar (20), [Spend] decimal (10, 2)", form.bl_GetTableColumns(BusinessLayer.str_Server, BusinessLayer.str_Database, "dbo.Widths"));
        }

        [Fact]
        public void Save_writes_the_public_list_its_saved_extraction_and_queries_after_refusing_an_empty_name()
        {
            InCreateNew(form =>
            {
                Shown(form);
                // The first Save, with no name, shows only this prompt and saves nothing.
                Assert.Equal(new List<string> { "Please enter name to save URN Details" }, Answering(form, "btn_Save_Click"));
                Forms.Text(form, "txt_Save", "Gardeners");
                Forms.Get<RadioButton>(form, "rad_Public").Checked = true;
                Assert.Equal(new List<string> { "Campaign List saved successfully" }, Answering(form, "btn_Save_Click"));
            });
            // Every GARD customer is in the saved table, whose name is zAD_Public_ followed by the
            // given name.
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM ElleDex_SampleData.dbo.CustomerProfile WHERE URN IN (" + Gardeners + ") AND URN NOT IN (SELECT URN FROM ElleDex_Trial.dbo.zAD_Public_Gardeners)"));
            Assert.Equal(10, Scalar("SELECT COUNT(*) FROM zAD_Public_Gardeners"));
            Assert.Equal("Public", Scalar("SELECT Status FROM SavedExtractions WHERE TITLE = 'zAD_Public_Gardeners'"));
            // The queries the list was made from are saved under Section 'ADL' for its TRID.
            Assert.True(Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SavedExtraction_Queries Q INNER JOIN SavedExtractions S ON S.TRID = Q.TRID WHERE S.TITLE = 'zAD_Public_Gardeners' AND Q.Section = 'ADL'")) > 0);
        }

        [Fact]
        public void Saving_a_private_list_under_a_saved_name_keeps_it_when_the_overwrite_is_refused_and_replaces_it_when_accepted()
        {
            const string asked = "A previous Campaign List has already been saved with this name. Do you want to overwrite it?";
            // A private list's table is named after the current user, not Public.
            string title = "zAD_" + BusinessLayer.str_CurrentUser + "_Twice";
            InCreateNew(form => Saved(form, "Twice", DialogResult.None, "rad_Private"));
            // The TRID of the first save, compared after each later save.
            object trid = Scalar("SELECT TRID FROM SavedExtractions WHERE TITLE = '" + title + "' AND Status = 'Private'");

            // Refusing the overwrite keeps the same TRID and all 10 rows.
            InCreateNew(form => Assert.Equal(new List<string> { asked }, Saved(form, "Twice", DialogResult.No, "rad_Private")));
            Assert.Equal(trid, Scalar("SELECT TRID FROM SavedExtractions WHERE TITLE = '" + title + "'"));
            Assert.Equal(10, Scalar("SELECT COUNT(*) FROM " + title));

            // Accepting replaces the entry: there is still one entry, its TRID is new, and the
            // table again has 10 rows.
            InCreateNew(form => Assert.Equal(new List<string> { asked, "Campaign List saved successfully" }, Saved(form, "Twice", DialogResult.Yes, "rad_Private")));
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM SavedExtractions WHERE TITLE = '" + title + "'"));
            Assert.NotEqual(trid, Scalar("SELECT TRID FROM SavedExtractions WHERE TITLE = '" + title + "'"));
            Assert.Equal(10, Scalar("SELECT COUNT(*) FROM " + title));
        }

        [Fact]
        public void The_access_report_links_ExtractedRecords_to_the_saved_list_and_opens_it()
        {
            // A text file beside the Access database; each line records one step taken on the
            // report.
            string report = Path.Combine(Application.StartupPath, "AccessDatabase", "ReportData.mdb.txt");
            InCreateNew(form =>
            {
                Saved(form, "Report");
                // Deleted after saving, so only lines written by Next1 are read below.
                File.Delete(report);
                Assert.Equal(new List<string> { "Would you like to record this in the Communications History Table?" }, Answering(form, "btn_Next1_Click", DialogResult.No));
            });
            string[] lines = File.ReadAllLines(report);
            // ExtractedRecords must be linked over ODBC to the saved list on this test's server
            // and database.
            Assert.Contains(lines, l => l.Contains("linked tables: ExtractedRecords zAD_Public_Report ODBC;Driver={SQL Server};Server={" + installed.Sql.Server + "};Database=ElleDex_Trial"));
            Assert.Contains(lines, l => l.EndsWith("acCmdAppMaximize"));
        }

        [Fact]
        public void Recording_the_mailing_adds_one_comms_row_per_record_once_the_template_fields_agree()
        {
            List<string> comms = new List<string>();
            InCreateNew(form =>
            {
                Saved(form, "Mailing");
                Answering(form, "btn_Next1_Click", DialogResult.Yes, record =>
                {
                    // The combo boxes are filled from the sample data: 4 communication types and 3
                    // campaigns.
                    Assert.Equal(4, Forms.Get<ComboBox>(record, "cbo_CommType").Items.Count);
                    Assert.Equal(3, Forms.Get<ComboBox>(record, "cbo_Campaign").Items.Count);
                    Forms.Text(record, "cbo_CommType", "Postcard");
                    Forms.Text(record, "cbo_Campaign", "Winter Mailing");
                    Forms.Text(record, "txt_TemplateLocation", "Templates\\Winter.doc");
                    // The first save has a template location but no TemplateRef and gets the file
                    // explorer message; after TemplateRef is set, the second save goes through.
                    comms.AddRange(Answering(record, "btn_SaveComm_Click"));
                    Forms.Text(record, "txt_TemplateRef", "Winter.doc");
                    comms.AddRange(Answering(record, "btn_SaveComm_Click"));
                });
            });
            Assert.Equal(new List<string> { "Please use the file explorer button to select a template", "The communication has been saved" }, comms);
            // One Comms row per saved record (10), whose SourceID is the saved list's TRID.
            Assert.Equal(10, installed.Sql.Scalar("ElleDex_SampleData", "SELECT COUNT(*) FROM Comms C INNER JOIN CommType T ON T.CTid = C.CommType INNER JOIN Campaigns P ON P.CampaignID = C.CampaignID "
                + "WHERE T.CommType = 'Postcard' AND P.Campaign = 'Winter Mailing' AND C.TemplateRef = 'Winter.doc' AND C.SourceID = " + Scalar("SELECT TRID FROM SavedExtractions WHERE TITLE = 'zAD_Public_Mailing'")
                + " AND C.URN IN (" + Gardeners + ")"));
        }
    }
}
