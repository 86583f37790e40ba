/*
 * Runs the Configuration form's mapping and validation handlers on the sample data through
 * Forms.ClickAnswering. It checks Tbl_Mapping, the Segmentation and MR_Segmentation views and the
 * form's controls. Open runs the Load handler without showing the form. Pick then fills each combo
 * in the order a person would, because a combo's choices are listed by its Enter handler from the
 * server, database or table chosen before it. The fixture's databases are shared, so tests that
 * add rows or change Import_Config undo this in finally blocks, and the remapping test restores
 * the sample mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // The Configuration's mapping tabs (Comms, Comm Types, Campaigns, Segmentation Data) and the
    // Segmentation Data Validation, on the sample data, through Configuration as the start
    // screen's Configuration link opens it.
    public class ConfigurationMappingTests : IClassFixture<Installed>
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture, so mappings saved by one test
        /// remain for the next.
        /// </summary>
        private readonly Installed installed;

        public ConfigurationMappingTests(Installed installed)
        {
            this.installed = installed;
        }

        private Configuration Open()
        {
            // The form is not shown; Configuration_Load is called directly, and any dialog it
            // raises is answered.
            Configuration config = new Configuration();
            Forms.ClickAnswering(config, "Configuration_Load");
            return config;
        }

        // Fills a combo as a person does: its Enter handler lists the choices, then one is picked.
        private static void Pick(Configuration config, string combo, string choice)
        {
            // The Enter handler must raise no dialog, and its list must contain the choice,
            // compared as text. Setting SelectedItem then raises the combo's selection events, as
            // a pick would.
            Assert.Empty(Forms.ClickAnswering(config, combo + "_Enter"));
            ComboBox box = Forms.Get<ComboBox>(config, combo);
            Assert.Contains(choice, box.Items.Cast<object>().Select(item => Convert.ToString(item)));
            box.SelectedItem = choice;
        }

        private object Scalar(string sql)
        {
            // COUNT(*) comes back as a boxed int, which the tests compare directly with int
            // literals.
            return installed.Sql.Scalar("ElleDex_Trial", sql);
        }

        /// <summary>
        /// The two arrays pair by index: combo i gets column i. The sample Comms columns carry the
        /// target names, which is why each saved row has SourceColumnName = TargetColumnName;
        /// removing an entry from only one array shifts every later pair.
        /// </summary>
        private static readonly string[] CommsCombos = { "cmb_CommsCol", "cmb_CommDate", "cmb_CommType", "cmb_CommCode", "cmb_CommCSC", "cmb_CommSourceID", "cmb_CommCampaignID", "cmb_TemplateLocation", "cmb_TemplateRef", "cmb_CommNotes" };
        private static readonly string[] CommsColumns = { "URN", "CommDate", "CommType", "Code", "CSC", "SourceID", "CampaignID", "TemplateLocation", "TemplateRef", "CommNotes" };

        private void PickCommsTable(Configuration config)
        {
            // The server is typed in, while the database and table are picked from lists whose
            // entries are written as the Enter handlers give them, such as DBO.COMMS.
            Forms.Text(config, "cmb_CommsServer", installed.Sql.Server);
            Pick(config, "cmb_CommsDatabase", "Elledex_SampleData");
            Pick(config, "cmb_CommsTable", "DBO.COMMS");
        }

        [Fact]
        public void Comms_mapping_replaces_its_ten_rows_and_shows_them_back()
        {
            Configuration config = Open();
            PickCommsTable(config);
            for (int i = 0; i < CommsCombos.Length; i++)
                Pick(config, CommsCombos[i], CommsColumns[i]);
            // The update's only dialog is its confirmation.
            Assert.Equal(new List<string> { "Communications Table mapping updated" }, Forms.ClickAnswering(config, "btn_UpdateCommMapping_Click"));

            // Exactly ten Comms rows remain after the update, one for each combo, all tagged with
            // the table and StandIn.User.
            Assert.Equal(10, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Comms'"));
            Assert.Equal(10, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Comms' AND SourceColumnName = TargetColumnName AND SourceTableName = 'DBO.COMMS' AND TargetUserName = '" + StandIn.User + "'"));
            // The saved mapping is shown back in the tab's text boxes, and Next becomes enabled.
            Assert.Equal("DBO.COMMS", Forms.Get<TextBox>(config, "txt_CommsTable").Text);
            Assert.Equal("TemplateLocation", Forms.Get<TextBox>(config, "txt_TemplateLocation").Text);
            Assert.True(Forms.Get<Button>(config, "btn_Next_Comms").Enabled);
        }

        [Fact]
        public void Comms_mapping_refuses_an_empty_column_and_another_table_empties_the_column_choices()
        {
            Configuration config = Open();
            PickCommsTable(config);
            // Length - 1 leaves the last combo, cmb_CommNotes, empty.
            for (int i = 0; i < CommsCombos.Length - 1; i++)
                Pick(config, CommsCombos[i], CommsColumns[i]);
            // Counted beforehand so that the refused update can be shown to have written nothing.
            object saved = Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Comms' AND SourceColumnName = 'CommNotes'");
            Assert.Equal(new List<string> { "Please select Comm Notes Column" }, Forms.ClickAnswering(config, "btn_UpdateCommMapping_Click"));
            Assert.Equal(saved, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Comms' AND SourceColumnName = 'CommNotes'"));
            Assert.Equal("DBO.COMMS", Forms.Get<ComboBox>(config, "cmb_CommsTable").Text);
            // Next stays disabled after the refusal.
            Assert.False(Forms.Get<Button>(config, "btn_Next_Comms").Enabled);

            // Another table empties every column choice, and the columns are those of the new table.
            Pick(config, "cmb_CommNotes", "CommNotes");
            Pick(config, "cmb_CommsTable", "DBO.CAMPAIGNS");
            Assert.All(CommsCombos, c => Assert.Equal("", Forms.Get<ComboBox>(config, c).Text));
            // Campaign is a column of the campaigns table, so the column lists now come from the
            // new table.
            Pick(config, "cmb_TemplateRef", "Campaign");
        }

        // The Comm Types or Campaigns tab (prefix CT or CN): server, database, table, id and name columns, then its update.
        private List<string> MapTwoColumns(Configuration config, string prefix, string table, string id, string name, string update)
        {
            // With prefix "CT" the combos are cmb_CTServer, cmb_CTDatabase, cmb_CTTable and
            // cmb_CTid, plus cmb_CT for the name column.
            Forms.Text(config, "cmb_" + prefix + "Server", installed.Sql.Server);
            Pick(config, "cmb_" + prefix + "Database", "Elledex_SampleData");
            Pick(config, "cmb_" + prefix + "Table", table);
            Pick(config, "cmb_" + prefix + "id", id);
            Pick(config, "cmb_" + prefix, name);
            return Forms.ClickAnswering(config, update);
        }

        [Fact]
        public void Comm_types_and_campaigns_mappings_replace_their_two_rows_and_show_them_back()
        {
            Configuration config = Open();
            Assert.Equal(new List<string> { "Comm Types Table mapping updated" }, MapTwoColumns(config, "CT", "DBO.COMMTYPE", "CTid", "CommType", "btn_UpdateCTMapping_Click"));
            Assert.Equal(new List<string> { "Campaigns Table mapping updated" }, MapTwoColumns(config, "CN", "DBO.CAMPAIGNS", "CampaignID", "Campaign", "btn_UpdateCNMapping_Click"));

            // Each tab's update leaves exactly two rows, one for the id column and one for the
            // name column.
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'CommType'"));
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Campaigns'"));
            // All four rows are tagged with the server they were read from and StandIn.User.
            Assert.Equal(4, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName IN ('CommType', 'Campaigns') AND SourceColumnName = TargetColumnName AND SourceServer = '" + installed.Sql.Server + "' AND TargetUserName = '" + StandIn.User + "'"));
            Assert.Equal("DBO.COMMTYPE", Forms.Get<TextBox>(config, "txt_CTTable").Text);
            Assert.Equal("CommType", Forms.Get<TextBox>(config, "txt_CT").Text);
            Assert.Equal("DBO.CAMPAIGNS", Forms.Get<TextBox>(config, "txt_CNTable").Text);
            Assert.Equal("Campaign", Forms.Get<TextBox>(config, "txt_CN").Text);
            Assert.True(Forms.Get<Button>(config, "btn_Next_CN").Enabled);
        }

        // The Segmentation Data tab filled top to bottom: the Segmentation source, then the
        // MR_Segmentation source; an empty mrData leaves its column unchosen.
        private List<string> MapSegmentation(Configuration config, string segTable, string mrData)
        {
            // Four Segmentation picks and three MR_Segmentation picks, which is why four and three
            // mapping rows are expected.
            Forms.Text(config, "cmb_MapServer", installed.Sql.Server);
            Pick(config, "cmb_MapDBName", "Elledex_SampleData");
            Pick(config, "cmb_Map_SegTable", segTable);
            Pick(config, "cmb_Map_SegCol_Category", "Category");
            Pick(config, "cmb_Map_SegCol_Code", "Code");
            Pick(config, "cmb_Map_SegCol_Desc", "Description");
            Pick(config, "cmb_Map_SegCol_Value", "ValueType");
            Forms.Text(config, "cmb_MR_Seg_MapServer", installed.Sql.Server);
            Pick(config, "cmb_Mr_Seg_MapDBName", "Elledex_SampleData");
            Pick(config, "cmb_Map_MRSegTable", "DBO.CUSTOMERSEGMENTS");
            Pick(config, "cmb_Map_MRSegCol_URN", "AR_URN");
            Pick(config, "cmb_Map_MRSegCol_Code", "Code");
            // Skipping the Data column leads to the refusal that the remapping test expects.
            if (mrData != "")
                Pick(config, "cmb_Map_MRSegCol_Data", mrData);
            return Forms.ClickAnswering(config, "btn_SaveNewMapping_Click");
        }

        private const string Mapped = "The data has been mapped successfully.";

        [Fact]
        public void Segmentation_data_mapping_replaces_its_rows_and_recreates_both_views()
        {
            Configuration config = Open();
            List<string> dialogs = MapSegmentation(config, "DBO.SEGMENTCODES", "Data");
            // One dialog, checked only by its start.
            Assert.Single(dialogs);
            Assert.StartsWith(Mapped, dialogs[0]);

            Assert.Equal(4, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Segmentation' AND SourceColumnName = TargetColumnName AND SourceTableName = 'DBO.SEGMENTCODES'"));
            Assert.Equal(3, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' AND SourceColumnName = TargetColumnName AND SourceTableName = 'DBO.CUSTOMERSEGMENTS'"));
            // Every Segmentation row carries ParentID '9999', so their count equals the number of
            // SegmentCodes rows.
            Assert.Equal(installed.Sql.Scalar("Elledex_SampleData", "SELECT COUNT(*) FROM SegmentCodes"), Scalar("SELECT COUNT(*) FROM Segmentation WHERE ParentID = '9999'"));
            Assert.Equal("bit", Scalar("SELECT ValueType FROM Segmentation WHERE Code = 'BOOK'"));
            // MR_Segmentation holds one row per distinct AR_URN, Code and Data, so duplicate
            // source rows count once.
            Assert.Equal(installed.Sql.Scalar("Elledex_SampleData", "SELECT COUNT(*) FROM (SELECT DISTINCT AR_URN, Code, Data FROM CustomerSegments) d"), Scalar("SELECT COUNT(*) FROM MR_Segmentation"));
            Assert.Equal("DBO.SEGMENTCODES", Forms.Get<TextBox>(config, "txt_SGM_Table").Text);
            Assert.Equal("DBO.CUSTOMERSEGMENTS", Forms.Get<TextBox>(config, "txt_MRS_Table").Text);
        }

        [Fact]
        public void A_segmentation_remapping_is_refused_while_a_column_is_empty_and_once_saved_the_views_read_the_new_source()
        {
            // Copies the REGION rows and then inserts the table into itself, so each row is
            // present twice; the IF guard stops a later run from doubling it again.
            installed.Sql.Scalar("Elledex_SampleData", "IF OBJECT_ID('RegionCodes') IS NULL BEGIN SELECT * INTO RegionCodes FROM SegmentCodes WHERE Category = 'REGION' INSERT INTO RegionCodes SELECT * FROM RegionCodes END");
            Configuration config = Open();
            Assert.Equal(new List<string> { "Please complete all fields" }, MapSegmentation(config, "DBO.REGIONCODES", ""));
            // The refused save keeps the earlier mapping, and the form keeps its choices, so only
            // the Data column is left to pick.
            Assert.Equal("Data", Scalar("SELECT SourceColumnName FROM Tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' AND TargetColumnName = 'Data'"));
            Assert.Equal("DBO.CUSTOMERSEGMENTS", Forms.Get<ComboBox>(config, "cmb_Map_MRSegTable").Text);

            // Mapping Data to Code makes each MR row's Data equal its Code, as checked below.
            Pick(config, "cmb_Map_MRSegCol_Data", "Code");
            List<string> dialogs = Forms.ClickAnswering(config, "btn_SaveNewMapping_Click");
            Assert.StartsWith(Mapped, dialogs[0]);
            try
            {
                Assert.Equal(4, Scalar("SELECT COUNT(*) FROM Tbl_Mapping WHERE TargetTableName = 'Segmentation' AND SourceTableName = 'DBO.REGIONCODES'"));
                // Three REGION rows are expected even though each is present twice in RegionCodes,
                // and no rows from other categories.
                Assert.Equal(3, Scalar("SELECT COUNT(*) FROM Segmentation WHERE Category = 'REGION' AND ValueType = 'bit'"));
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM Segmentation WHERE Category <> 'REGION'"));
                Assert.Equal(0, Scalar("SELECT COUNT(*) FROM MR_Segmentation WHERE Data <> Code OR Data IS NULL"));
                // What the start screen's Next loads for Create New's trees (frm_Navigation.btn_Next_Nav_Click).
                Scalar("EXEC Load_Tables");
                // Load_Tables fills Segment_Config from the remapped view, so it too holds only
                // the REGION rows.
                Assert.Equal(3, Scalar("SELECT COUNT(*) FROM Segment_Config WHERE Category = 'REGION'"));
                Assert.Equal(3, Scalar("SELECT COUNT(*) FROM Segment_Config"));
            }
            finally
            {
                // Restores the SegmentCodes mapping on a fresh form and reloads Segment_Config, so
                // later tests see the sample views even when an assertion failed.
                MapSegmentation(Open(), "DBO.SEGMENTCODES", "Data");
                Scalar("EXEC Load_Tables");
            }
        }

        // The Data Validation tab's check: its dialogs, its count label and the rows its grid shows.
        private List<string> Check(Configuration config, string button, out string count, out List<string> rows)
        {
            List<string> dialogs = Forms.ClickAnswering(config, button);
            // Read after the handler, so it holds the count line that the check just set.
            count = Forms.Get<Control>(config, "lb_TestResults").Text;
            DataTable grid = (DataTable)Forms.Get<DataGridView>(config, "dgv_SegmentedDataValidation").DataSource;
            // Cells are trimmed and joined with "|"; for example, 9002 followed by seven empty
            // cells reads "9002|||||||". A grid with no DataTable gives an empty list.
            rows = grid == null ? new List<string>() : grid.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => Convert.ToString(v).Trim()))).ToList();
            return dialogs;
        }

        [Fact]
        public void Validation_shows_its_five_counts_and_a_check_lists_the_code_that_Segmentation_lacks()
        {
            // One segment whose code is absent from SegmentCodes.
            installed.Sql.Scalar("Elledex_SampleData", "INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'ZZZZ', NULL)");
            try
            {
                Configuration config = Open();
                // Next on the Segmentation Data tab runs the validation, reports five counts in a
                // single dialog and moves to tab_SDV.
                List<string> dialogs = Forms.ClickAnswering(config, "btn_Next_SD_Click");
                Assert.Single(dialogs);
                Assert.Equal("Validation Tests have produced the following results:\r\nMissing Records: 0\r\nMissing Segmentation Codes: 1\r\nRecords without any Segmentation Codes: 0\r\n"
                    + "Records with invalid numeric data: 0\r\nRecords with invalid date data: 0\r\n", dialogs[0]);
                Assert.Equal("tab_SDV", Forms.Get<TabControl>(config, "tabControl1").SelectedTab.Name);

                string count;
                List<string> rows;
                Assert.Equal(new List<string> { "Segmentation Code Missing" }, Check(config, "btn_MissingSegments_Click", out count, out rows));
                // The count label shows only the line for the check that ran.
                Assert.Equal("Missing Segmentation Codes: 1", count);
                Assert.Equal(new List<string> { "ZZZZ" }, rows);
            }
            finally
            {
                installed.Sql.Scalar("Elledex_SampleData", "DELETE FROM CustomerSegments WHERE Code = 'ZZZZ'");
            }
        }

        [Fact]
        public void Each_validation_check_finds_the_bad_record_added_for_it()
        {
            // One bad record for each check: customer 9002 has no segments, 9001 has a segment but
            // no customer and ZZZZ is an unknown code. 'forty' and 'two' are given for the numeric
            // codes AGE and the added smallint KIDS, and 'someday' for the date code LPD.
            installed.Sql.Scalar("Elledex_SampleData", "INSERT INTO Customers (URN) VALUES (9002) INSERT INTO SegmentCodes (Category, Code, Description, ValueType) VALUES ('PROFILE', 'KIDS', 'Children', 'smallint') "
                + "INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (9001, 'STH', NULL) INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1001, 'ZZZZ', NULL) "
                + "INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'AGE', 'forty') INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1003, 'KIDS', 'two') INSERT INTO CustomerSegments (AR_URN, Code, Data) VALUES (1002, 'LPD', 'someday')");
            try
            {
                Configuration config = Open();
                // Loading gives one summary dialog, after which each check can run.
                Assert.Single(Forms.ClickAnswering(config, "btn_LoadValidation_Click"));
                string count;
                List<string> rows;
                Assert.Equal(new List<string> { "Records Missing" }, Check(config, "btn_MissingRecords_Click", out count, out rows));
                Assert.Equal(new List<string> { "9001" }, rows);
                Assert.Equal(new List<string> { "Segmentation Code Missing" }, Check(config, "btn_MissingSegments_Click", out count, out rows));
                Assert.Equal(new List<string> { "ZZZZ" }, rows);
                Assert.Equal(new List<string> { "Records without Segmentation Codes" }, Check(config, "btn_NoSegmentRecords_Click", out count, out rows));
                // 9002 is the only customer with no segments, so its other columns are empty.
                Assert.Equal(new List<string> { "9002|||||||" }, rows);
                Assert.Equal(new List<string> { "Records with Invalid Numeric Value Data" }, Check(config, "btn_InvalidNumericData_Click", out count, out rows));
                // Both the int value and the smallint value are counted.
                Assert.Equal("Records with invalid numeric data: 2", count);
                Assert.Contains("1002|AGE|Age|int|forty", rows);
                Assert.Contains("1003|KIDS|Children|smallint|two", rows);
                Assert.Equal(new List<string> { "Records with Invalid Date Value Data" }, Check(config, "btn_InvalidDateData_Click", out count, out rows));
                Assert.Contains("1002|LPD|Last purchase date|datetime|someday", rows);
            }
            finally
            {
                // The deletes match the inserts; Data IN covers the AGE and LPD rows.
                installed.Sql.Scalar("Elledex_SampleData", "DELETE FROM Customers WHERE URN = 9002 DELETE FROM SegmentCodes WHERE Code = 'KIDS' DELETE FROM CustomerSegments WHERE AR_URN = 9001 OR Code IN ('ZZZZ', 'KIDS') OR Data IN ('forty', 'someday')");
            }
        }

        [Fact]
        public void A_validation_load_that_fails_is_reported_and_its_checks_and_Completed_wait_for_one_that_succeeds()
        {
            // Control names, without _Click, whose Enabled state is checked.
            string[] checks = { "btn_MissingRecords", "btn_MissingSegments", "btn_NoSegmentRecords", "btn_InvalidNumericData", "btn_InvalidDateData", "btn_Completed" };
            Configuration config = Open();
            // Pointing the import table at a missing table makes the load fail.
            Scalar("UPDATE Import_Config SET ImpTable = 'dbo.NoSuchTable'");
            try
            {
                List<string> dialogs = Forms.ClickAnswering(config, "btn_LoadValidation_Click");
                Assert.Single(dialogs);
                Assert.StartsWith("Validation Data could not be loaded.", dialogs[0]);
                // After a failed load the five checks and Completed stay disabled.
                Assert.All(checks, b => Assert.False(Forms.Get<Button>(config, b).Enabled));
            }
            finally
            {
                // Restored in finally so that a failed assertion still puts dbo.Customers back
                // before the retry.
                Scalar("UPDATE Import_Config SET ImpTable = 'dbo.Customers'");
            }
            // A successful load on the same form enables all six buttons.
            Assert.StartsWith("Validation Tests have produced the following results:", Forms.ClickAnswering(config, "btn_LoadValidation_Click")[0]);
            Assert.All(checks, b => Assert.True(Forms.Get<Button>(config, b).Enabled));
        }
    }
}
