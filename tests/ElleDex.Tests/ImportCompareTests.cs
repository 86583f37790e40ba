/*
 * Drives the Import & Compare wizard that frm_CreateNew opens, using small CSV files written to
 * the temp folder. Wizard clicks the button while two timers run on the message loop. One timer
 * answers and records every other modal dialog; the other waits for the wizard, runs the test's
 * steps on it once and closes it so the click returns. ReadFile, Choose and KeyMatch fill the
 * pages in order, and Counts reads the final labels. The tests check those labels, the codes and
 * grid rows handed back to frm_CreateNew, and the temp tables left on DatabaseLayer.con.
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
    // Import & Compare on the sample data: frm_ImportCompare as frm_CreateNew opens it, with a small CSV.
    public class ImportCompareTests : IClassFixture<Installed>
    {
        /// <summary>
        /// Every CSV here uses this column order, and URN is the key column compared with the
        /// tables.
        /// </summary>
        private const string Header = "URN,Title,FirstName,LastName,Address1,Town,Postcode,Email";
        private readonly Installed installed;

        public ImportCompareTests(Installed installed)
        {
            this.installed = installed;
        }

        private static string Csv(params string[] lines)
        {
            // A GUID in the name gives each call its own file, so tests never read each other's
            // data.
            string path = Path.Combine(Path.GetTempPath(), "elledex-import-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, lines);
            return path;
        }

        // Four sample customers and two URNs the base table does not hold.
        private static string SampleCsv()
        {
            // The 1004 email is wrapped in quotes to check that the reader strips them.
            return Csv(Header, "1001,Mr,James,Davies,14 Church Road,Exeter,EX1 2AB,james.davies@example.com", "1002,Ms,Mary,Roberts,27 Station Road,Nottingham,NG1 3AB,mary.roberts@example.com",
                "1003,Mr,John,Khan,40 Park Avenue,Brighton,BN1 4AB,john.khan@example.com", "1004,Mrs,Patricia,Davis,53 Mill Lane,Leicester,LE1 5AB,\"patricia.davis@example.com\"",
                "9001,Mr,Unknown,One,1 Nowhere,Nowhere,NO1 1NO,one@example.com", "9002,Ms,Unknown,Two,2 Nowhere,Nowhere,NO2 2NO,two@example.com");
        }

        private static frm_CreateNew CreateNew()
        {
            frm_CreateNew fcn = new frm_CreateNew();
            // Loading frm_CreateNew empties Import_AllRecords, so tests seed that table only after
            // this call.
            Assert.Empty(Forms.ClickAnswering(fcn, "frm_CreateNew_Load"));
            return fcn;
        }

        // Clicks Import & Compare on frm_CreateNew and, once the wizard is shown, runs the steps on it;
        // the dialogs other than the wizard are answered, and their texts returned.
        private static List<string> Wizard(frm_CreateNew fcn, Action<frm_ImportCompare> steps)
        {
            List<string> texts = new List<string>();
            Exception failed = null;
            // Windows Forms timers tick on the UI thread, including inside the modal loop the
            // click below enters, which lets code run while the wizard is shown.
            Timer answer = new Timer { Interval = 50 }, drive = new Timer { Interval = 50 };
            answer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is frm_ImportCompare)).ToList())
                {
                    // Dialogs whose type has a private msgbox_text field report that text; other
                    // dialogs report their caption.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    dialog.Close();
                }
            };
            drive.Tick += delegate
            {
                frm_ImportCompare wizard = Application.OpenForms.OfType<frm_ImportCompare>().FirstOrDefault(f => f.Visible);
                if (wizard == null)
                    return;
                // The timer is stopped before the steps run, because a message box inside them
                // starts a nested loop where this timer would fire again and rerun the steps.
                drive.Stop();
                // An exception thrown in a tick would land in the message loop rather than in the
                // test, so it is kept and rethrown once the click has returned.
                try { steps(wizard); }
                catch (Exception e) { failed = e; }
                // Closing the wizard ends its modal loop so Forms.Click returns; steps that
                // already closed it leave nothing to close.
                if (wizard.Visible)
                    wizard.Close();
            };
            answer.Start();
            drive.Start();
            try { Forms.Click(fcn, "rad_ImportCompare_Click"); }
            finally { answer.Dispose(); drive.Dispose(); }
            if (failed != null)
                throw failed;
            return texts;
        }

        // The first page: the file, as the open-file dialog leaves it, then Next.
        private static void ReadFile(frm_ImportCompare wizard, string path)
        {
            // Both boxes are set, as the open-file dialog would leave them.
            Forms.Text(wizard, "txt_FilePath", path);
            Forms.Text(wizard, "txt_FileName", Path.GetFileName(path));
            Forms.Click(wizard, "btn_Next1_Click");
        }

        private static string Tab(frm_ImportCompare wizard)
        {
            return Forms.Get<TabControl>(wizard, "tabControl1").SelectedTab.Name;
        }

        private static object Scalar(string sql)
        {
            // This runs on DatabaseLayer.con, so temp tables the wizard created there, such as
            // #ExternalRecords, can be read.
            return Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sql);
        }

        [Fact]
        public void Next_reads_the_csv_and_a_csv_without_the_key_column_or_with_a_wrong_value_gets_a_message()
        {
            frm_CreateNew fcn = CreateNew();
            string tab = "";
            Wizard(fcn, wizard => { ReadFile(wizard, SampleCsv()); tab = Tab(wizard); });
            Assert.Equal("tabPage2", tab);
            // Six data lines give six rows in #ExternalRecords, and the quoted email is stored
            // without its quotes.
            Assert.Equal(6, Scalar("SELECT COUNT(*) FROM #ExternalRecords"));
            Assert.Equal("patricia.davis@example.com", Scalar("SELECT Email FROM #ExternalRecords WHERE URN = 1004"));

            // A file without a URN column is refused with the key message, and the wizard stays on
            // the first page.
            List<string> texts = Wizard(fcn, wizard => { ReadFile(wizard, Csv("Id,Title", "1001,Mr")); tab = Tab(wizard); });
            Assert.Contains("Foreign Key does not match. Please ensure that the format of the csv file you are trying to import complies with the import mappings your administrator has provided in the ElleDex Configuration module", texts);
            Assert.Equal("tabPage1", tab);

            // A non-numeric URN fails the database read and also keeps the wizard on the first
            // page.
            texts = Wizard(fcn, wizard => { ReadFile(wizard, Csv(Header, "abc,Mr,James,Davies,14 Church Road,Exeter,EX1 2AB,james.davies@example.com")); tab = Tab(wizard); });
            Assert.Contains(texts, t => t.StartsWith("Failed to retrieve the required data from the DataBase."));
            Assert.Equal("tabPage1", tab);
        }

        // Reads the file and chooses the table to compare with on the second page (and the
        // Included/Excluded filter), then Next.
        private static void Choose(frm_ImportCompare wizard, string path, string table, string filter = null)
        {
            ReadFile(wizard, path);
            Forms.Get<RadioButton>(wizard, table).Checked = true;
            // Setting Checked does not call the radio's Click handler, so the handler is invoked
            // by name.
            Forms.Click(wizard, table + "_Click");
            if (filter != null)
                Forms.Get<CheckBox>(wizard, filter).Checked = true;
            Forms.Click(wizard, "btn_Next2_Click");
        }

        // The last page's matched and unmatched labels.
        private static string[] Counts(frm_ImportCompare wizard)
        {
            return new[] { Forms.Get<Label>(wizard, "lbl_Match").Text, Forms.Get<Label>(wizard, "lbl_NonMatch").Text };
        }

        // Compares the file on the key column with the chosen table, and returns the last page's labels.
        private static string[] KeyMatch(frm_CreateNew fcn, string path, string table, string filter = null, bool finish = true)
        {
            string[] labels = null;
            Wizard(fcn, wizard =>
            {
                Choose(wizard, path, table, filter);
                Assert.Equal("tabPage3", Tab(wizard));
                // Ticking chk_Compare and choosing URN makes Next3 compare on the key column, and
                // the counts are then read from the last page.
                Forms.Get<CheckBox>(wizard, "chk_Compare").Checked = true;
                Forms.Text(wizard, "cmb_ImpCol", "URN");
                Forms.Click(wizard, "btn_Next3_Click");
                labels = Counts(wizard);
                // Without Finish, Wizard closes the wizard and nothing is handed back to
                // frm_CreateNew.
                if (finish)
                    Forms.Click(wizard, "btn_Finish_Click");
            });
            return labels;
        }

        [Fact]
        public void Imported_records_with_EXC_give_the_matched_and_the_unmatched_records()
        {
            frm_CreateNew fcn = CreateNew();
            installed.Sql.Scalar("ElleDex_Trial", "INSERT INTO Import_AllRecords (URN, Import_Id, INCEXC) VALUES (1001, 'Imp90_E', 'EXC'); INSERT INTO Import_AllRecords (URN, Import_Id, INCEXC) VALUES (1002, 'Imp90_E', 'EXC'); "
                + "INSERT INTO Import_AllRecords (URN, Import_Id, INCEXC) VALUES (1003, 'Imp91_I', 'INC')");
            // Under the Excluded filter, only the EXC rows 1001 and 1002 match; 1003 (INC), 1004,
            // 9001 and 9002 do not, giving 2 and 4.
            string[] labels = KeyMatch(fcn, SampleCsv(), "rad_Import", "chk_Excluded", false);
            Assert.Equal(new[] { "Matched Records from Import Table: 2 Rows", "Unmatched Records from Import Table: 4 Rows" }, labels);
        }

        [Fact]
        public void The_key_match_on_the_base_table_gives_the_matched_and_unmatched_records()
        {
            frm_CreateNew fcn = CreateNew();
            string[] columns = null;
            // The key column box lists the file's header columns in file order.
            Wizard(fcn, wizard => { ReadFile(wizard, SampleCsv()); columns = Forms.Get<ComboBox>(wizard, "cmb_ImpCol").Items.Cast<string>().ToArray(); });
            Assert.Equal(Header.Split(','), columns);

            string[] labels = KeyMatch(fcn, SampleCsv(), "rad_Base", null, false);
            Assert.Equal(new[] { "Matched Records from Import Table: 4 Rows", "Unmatched Records from Import Table: 2 Rows" }, labels);
            // 9001 and 9002 are the unmatched URNs, so the smallest in #Unmatched_Records is 9001.
            Assert.Equal(9001, Scalar("SELECT MIN(URN) FROM #Unmatched_Records"));
        }

        [Fact]
        public void A_mapping_by_whole_value_Mid_and_a_user_query_gives_the_matched_and_unmatched_records_again_after_Back()
        {
            frm_CreateNew fcn = CreateNew();
            string path = SampleCsv();
            File.WriteAllText(path, File.ReadAllText(path).Replace("BN1 4AB", "BN1 9ZZ").Replace("LE1 5AB", "XX1 5AB"));
            string[] labels = null;
            Wizard(fcn, wizard =>
            {
                Choose(wizard, path, "rad_Base");
                Forms.Click(wizard, "btn_Next3_Click");
                DataGridView grid = Forms.Get<DataGridView>(wizard, "dgv_Selections");
                // A substring test against "Email Postcode" picks the Email and Postcode rows; a
                // null first cell becomes "-", which that text does not contain.
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => "Email Postcode".Contains((r.Cells[0].Value ?? "-").ToString())))
                {
                    ((DataGridViewComboBoxCell)row.Cells[1]).DataSource = frm_ImportCompare.str_Cols_I;
                    // The combo cell gets the file's columns as its source first, because a combo
                    // cell's value must be one of its items.
                    row.Cells[1].Value = row.Cells[0].Value;
                }
                DataGridViewRow postcode = grid.Rows.Cast<DataGridViewRow>().First(r => "Postcode".Equals(r.Cells[0].Value));
                postcode.Cells[2].Value = true;
                // Reading Mid 1, 3 as the first three characters, 1003's changed BN1 postcode
                // still matches but 1004's XX1 does not; the query drops the Exeter row 1001, so
                // 1002 and 1003 match and four rows do not.
                postcode.Cells[3].Value = "Mid";
                postcode.Cells[4].Value = "1";
                postcode.Cells[5].Value = "3";
                postcode.Cells[6].Value = "FR.Town <> 'Exeter'";
                Forms.Click(wizard, "btn_Next4_Click");
                // Going back from the last page and forward again must give the same tab and
                // counts.
                Forms.Click(wizard, "btn_Prv5_Click");
                Forms.Click(wizard, "btn_Next4_Click");
                labels = new[] { Tab(wizard) }.Concat(Counts(wizard)).ToArray();
            });
            Assert.Equal(new[] { "tabPage5", "Matched Records from Import Table: 2 Rows", "Unmatched Records from Import Table: 4 Rows" }, labels);
            // COUNT(*) minus COUNT(DISTINCT Linenumber) is zero only if no line number repeats, so
            // the second pass does not store the IMP queries again; three rows with two distinct
            // numbers would give 1.
            Assert.Equal(0, Scalar("SELECT COUNT(*) - COUNT(DISTINCT Linenumber) FROM #UnsavedQueries WHERE Section = 'IMP' AND Batch = " + BusinessLayer.b));
        }

        [Fact]
        public void User_queries_on_two_ticked_rows_must_both_hold()
        {
            string[] labels = null;
            Wizard(CreateNew(), wizard =>
            {
                Choose(wizard, SampleCsv(), "rad_Base");
                Forms.Click(wizard, "btn_Next3_Click");
                foreach (DataGridViewRow row in Forms.Get<DataGridView>(wizard, "dgv_Selections").Rows.Cast<DataGridViewRow>().Where(r => "Town".Equals(r.Cells[0].Value) || "Email".Equals(r.Cells[0].Value)))
                {
                    ((DataGridViewComboBoxCell)row.Cells[1]).DataSource = frm_ImportCompare.str_Cols_I;
                    row.Cells[1].Value = row.Cells[0].Value;
                    row.Cells[2].Value = true;
                    // Both queries must hold: the Town query removes 1001 and the Email query
                    // removes 1002, which leaves 1003 and 1004 matched.
                    row.Cells[6].Value = "Town".Equals(row.Cells[0].Value) ? "FR.Town <> 'Exeter'" : "FR.Email <> 'mary.roberts@example.com'";
                }
                Forms.Click(wizard, "btn_Next4_Click");
                labels = Counts(wizard);
            });
            Assert.Equal(new[] { "Matched Records from Import Table: 2 Rows", "Unmatched Records from Import Table: 4 Rows" }, labels);
        }

        // Maps the file's Email on the base table's Email by its whole value, after Clear Entries on
        // that row if asked, and returns the last page's labels.
        private static string[] MapEmail(frm_CreateNew fcn, bool cleared)
        {
            string[] labels = null;
            Wizard(fcn, wizard =>
            {
                Choose(wizard, SampleCsv(), "rad_Base");
                Forms.Click(wizard, "btn_Next3_Click");
                DataGridView grid = Forms.Get<DataGridView>(wizard, "dgv_Selections");
                // Making the Email row's mapping cell current lets Clear Entries and the value set
                // below act on that row.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => "Email".Equals(r.Cells[0].Value)).Cells[1];
                ((DataGridViewComboBoxCell)grid.CurrentCell).DataSource = frm_ImportCompare.str_Cols_I;
                if (cleared)
                    Forms.Click(wizard, "btn_ClearFields_Click");
                // Matching Email on its whole value finds all four customers, giving 4 matched and
                // 2 unmatched.
                grid.CurrentCell.Value = "Email";
                Forms.Click(wizard, "btn_Next4_Click");
                labels = Counts(wizard);
            });
            return labels;
        }

        [Fact]
        public void The_import_table_is_defined_with_the_declared_nvarchar_length_and_decimal_precision_and_scale()
        {
            installed.Sql.Scalar("ElleDex_Trial", "CREATE TABLE Widths (Name nvarchar(20) NULL, Spend decimal(10,2) NULL)");
            // The server and database passed in point at ElleDex_Trial after Installed, which is
            // where Widths was created; the declared length, precision and scale appear in the
            // returned text.
            Assert.Equal("[Name] nvarchar (20), [Spend] decimal (10, 2)", new frm_ImportCompare().bl_GetTableColumns(BusinessLayer.str_Server, BusinessLayer.str_Database, "dbo.Widths"));
        }

        [Fact]
        public void A_row_cleared_with_Clear_Entries_and_mapped_again_matches_on_its_whole_value()
        {
            Assert.Equal(new[] { "Matched Records from Import Table: 4 Rows", "Unmatched Records from Import Table: 2 Rows" }, MapEmail(CreateNew(), true));
        }

        [Fact]
        public void A_key_match_right_after_a_mapping_gives_its_counts()
        {
            frm_CreateNew fcn = CreateNew();
            MapEmail(fcn, false);
            // The earlier mapping on the same frm_CreateNew must not carry into a comparison on
            // the key alone.
            Assert.Equal(new[] { "Matched Records from Import Table: 4 Rows", "Unmatched Records from Import Table: 2 Rows" }, KeyMatch(fcn, SampleCsv(), "rad_Base", null, false));
        }

        private static object[] Row(DataGridView grid, int row)
        {
            // The row's cell values come back in column order, so tests can compare slices of
            // them.
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
        }

        [Fact]
        public void Finish_and_the_Add_buttons_put_the_imports_in_the_selection_and_Get_Counts()
        {
            frm_CreateNew fcn = CreateNew();
            KeyMatch(fcn, SampleCsv(), "rad_Base");
            // The first saved import gets code Imp1, and its matched count shows on frm_CreateNew.
            Assert.Equal("Imp1", BusinessLayer.str_Code);
            Assert.Equal("Matched Records from Import Table: 4 Rows", Forms.Get<Label>(fcn, "lbl_Match").Text);
            Forms.Text(fcn, "txt_ImportInclDescrtiption", "Not yet customers");
            Assert.Empty(Forms.ClickAnswering(fcn, "btn_ImportInclude_Click"));
            Forms.Text(fcn, "txt_ImportExclDescription", "Customers");
            Assert.Empty(Forms.ClickAnswering(fcn, "btn_ImportExcl_Click"));

            // Under the Included filter, the import table's INC rows are Imp1_I's 9001 and 9002;
            // only 9001 is in this file, so Imp2 matches one record.
            KeyMatch(fcn, Csv(Header, "9001,Mr,Unknown,One,1 Nowhere,Nowhere,NO1 1NO,one@example.com", "1005,Mr,Robert,Wilson,66 Victoria Road,Newcastle,NE1 6AB,robert.wilson@example.com"), "rad_Import", "chk_Included");
            Assert.Equal("Imp2", BusinessLayer.str_Code);
            Forms.Text(fcn, "txt_ImportExclDescription", "Known already");
            Assert.Empty(Forms.ClickAnswering(fcn, "btn_ImportExcl_Click"));

            DataGridView include = Forms.Get<DataGridView>(fcn, "dg_Include"), exclude = Forms.Get<DataGridView>(fcn, "dg_Exclude");
            // Imp1_I holds the two unmatched URNs and Imp1_E the four matched ones.
            Assert.Equal(new object[] { "IMPORT", "Imp1_I", "Not yet customers", "2" }, Row(include, 0).Skip(2).Take(4));
            Assert.Equal(new object[] { "IMPORT", "Imp1_E", "Customers", "4", "IMPORT", "Imp2_E", "Known already", "1" }, Row(exclude, 0).Take(4).Concat(Row(exclude, 1).Take(4)));
            // The three saved sets hold 2 + 4 + 1 = 7 rows, none of them with SavedAsRef set.
            Assert.Equal(7, installed.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM Import_AllRecords WHERE SavedAsRef IS NULL"));

            Assert.Empty(Forms.ClickAnswering(fcn, "btn_CumCount_Click"));
            // Imp2_E takes 9001 out of Imp1_I's two records, which leaves the 1 that both count
            // cells show.
            Assert.Equal(new object[] { "1", "1" }, Row(include, 0).Skip(6).Take(2).Select(Convert.ToString));
            // A fresh frm_CreateNew load clears Import_AllRecords.
            CreateNew();
            Assert.Equal(0, installed.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM Import_AllRecords"));
        }

        [Fact]
        public void The_code_after_Imp9_is_Imp10_and_after_Imp10_Imp11()
        {
            frm_CreateNew fcn = CreateNew();
            // The row is inserted after CreateNew, because its load would have cleared the table.
            installed.Sql.Scalar("ElleDex_Trial", "INSERT INTO Import_AllRecords (URN, Import_Id, INCEXC) VALUES (1001, 'Imp9_E', 'EXC')");
            KeyMatch(fcn, SampleCsv(), "rad_Base");
            Assert.Equal("Imp10", BusinessLayer.str_Code);
            Forms.Text(fcn, "txt_ImportExclDescription", "Customers");
            // Saving the Imp10 exclusion puts that code into Import_AllRecords, so the next code
            // must go past it.
            Forms.ClickAnswering(fcn, "btn_ImportExcl_Click");
            KeyMatch(fcn, SampleCsv(), "rad_Base");
            // With both Imp9 and Imp10 saved, comparing the codes as text would still find Imp9 as
            // the highest and repeat Imp10; getting Imp11 shows the numbers are compared as
            // numbers.
            Assert.Equal("Imp11", BusinessLayer.str_Code);
        }
    }
}
