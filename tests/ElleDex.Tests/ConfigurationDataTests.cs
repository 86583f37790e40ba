/*
 * Exercises the Configuration form's Import, Attach Details and Drilldown tabs by calling its
 * private handlers through reflection, then checks the configuration tables in ElleDex_Trial. The
 * constructor adds dbo.Prospects to the sample database once, and the table then stays for every
 * later test. Answer runs a handler while a timer answers each box it opens from a queue of
 * answers. Show, Edit and Delete act like a click on a list row, an ended cell edit and the Delete
 * key. Tests that add configuration rows delete them again through the same grids.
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
    // The Configuration module's data tabs (Import, Attach Details, Drilldown) on the installed sample
    // data, with a second source table, dbo.Prospects, that the tests add to ElleDex_SampleData.
    public class ConfigurationDataTests : IClassFixture<Installed>
    {
        private const string Source = "ElleDex_SampleData";
        private readonly Installed installed;

        public ConfigurationDataTests(Installed installed)
        {
            this.installed = installed;
            // The constructor runs for every test, so the table is created only if it is not there
            // yet; it is never dropped.
            installed.Sql.Scalar(Source, "IF OBJECT_ID('dbo.Prospects') IS NULL CREATE TABLE Prospects (ProspectNo int NOT NULL, FullName varchar(60) NULL, Town varchar(50) NULL)");
        }

        private string Server { get { return installed.Sql.Server; } }

        private object Scalar(string sql)
        {
            return installed.Sql.Scalar("ElleDex_Trial", sql);
        }

        private int Count(string sql)
        {
            return Convert.ToInt32(Scalar(sql));
        }

        // Configuration as the start screen's Configuration link opens it. Its local server is the
        // stand-in's address unless the stand-in is to be reached by its address alone.
        private Configuration Open(bool local = true)
        {
            // Show raises Load, which fills the grids that the tests read.
            Configuration config = new Configuration();
            config.Show();
            // str_LocalServer is static and is set to the server name in upper case so that this
            // server counts as local; with local false it is left as it is.
            if (local)
                Configuration.str_LocalServer = Server.ToUpper();
            return config;
        }

        // Runs a handler; each Yes/No box it opens gets the next answer (Yes when none is left),
        // other boxes are closed. Returns the boxes' texts.
        private static List<string> Answer(object form, string handler, params string[] answers)
        {
            // Button handlers are called with EventArgs.Empty.
            return Answer(form, handler, EventArgs.Empty, answers);
        }

        private static List<string> Answer(object form, string handler, EventArgs args, params string[] answers)
        {
            List<string> texts = new List<string>();
            Queue<string> queue = new Queue<string>(answers);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Each tick handles every modal form open at that moment.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    List<Button> buttons = dialog.Controls.OfType<Button>().ToList();
                    // A box with a Yes button gets the next queued answer, or Yes once the queue
                    // is empty; any other box is answered OK. With "Yes", "No", the first Yes/No
                    // box gets Yes, the second No and any later one Yes.
                    string answer = buttons.Any(b => b.Text.Replace("&", "") == "Yes") ? (queue.Count > 0 ? queue.Dequeue() : "Yes") : "OK";
                    Button button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    // A box with no button matching the answer is closed.
                    if (button != null)
                        button.PerformClick();
                    else
                        dialog.Close();
                }
            };
            timer.Start();
            // The handler is called with a null sender; the TargetInvocationException is
            // unwrapped, so the test sees the handler's own exception.
            try { form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, args }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { timer.Dispose(); }
            return texts;
        }

        // A click on a table's row of a list grid (dgv_ADAll, dgv_DDAll); returns the column names
        // the detail grid then shows.
        private static List<string> Show(Configuration config, string grid, int column, string value, string details)
        {
            DataGridView list = Forms.Get<DataGridView>(config, grid);
            // The row is found by the text in the given column and made current, as a user's click
            // would do.
            int row = list.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value).Index;
            list.CurrentCell = list[column, row];
            Answer(config, grid + "_CellMouseClick", new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            // Returns the first column of the detail grid after the click.
            return Column(config, details, 0);
        }

        // Types a value into a detail grid's cell as a user would, ending the edit.
        private static List<string> Edit(Configuration config, string grid, string handler, string key, int column, string value)
        {
            DataGridView details = Forms.Get<DataGridView>(config, grid);
            int row = Row(details, key).Index;
            details.CurrentCell = details[column, row];
            // The value is written into the cell, then the end-edit handler is called as if the
            // user had left the cell.
            details[column, row].Value = value;
            return Answer(config, handler, new DataGridViewCellEventArgs(column, row));
        }

        // Selects the first cell of the row whose cell in column is key and presses Delete on the
        // grid, answering Yes.
        private static List<string> Delete(Configuration config, string grid, string handler, int column, string key)
        {
            DataGridView view = Forms.Get<DataGridView>(config, grid);
            view.ClearSelection();
            // Only the first cell of the matching row is selected; the Delete key handler then
            // gets a Yes to its confirmation.
            view[0, view.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == key).Index].Selected = true;
            return Answer(config, handler, new KeyEventArgs(Keys.Delete), "Yes");
        }

        private static DataGridViewRow Row(DataGridView grid, string key)
        {
            return grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == key);
        }

        private static List<string> Column(Configuration config, string grid, int column)
        {
            // The grid's blank new row is left out.
            return Forms.Get<DataGridView>(config, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        private List<string> AddAttach(Configuration config, string server, string alias)
        {
            Forms.Text(config, "cmb_ADServer", server);
            Forms.Text(config, "cmb_ADDbase", Source);
            Forms.Text(config, "cmb_ADTable", "dbo.Prospects");
            Forms.Text(config, "cmb_ADCols", "ProspectNo");
            Forms.Text(config, "txt_ADTblAlias", alias);
            // Yes answers the first Yes/No box, and any later one too.
            return Answer(config, "btn_AD_AddNew_Click", "Yes");
        }

        private static List<string> AddDrilldown(Configuration config, string server)
        {
            Forms.Text(config, "cmb_DDServer", server);
            Forms.Text(config, "cmb_DDDatabase", Source);
            Forms.Text(config, "cmb_DDTable", "dbo.Prospects");
            Forms.Text(config, "cmb_DDColumn", "ProspectNo");
            return Answer(config, "btn_DD_AddNew_Click", "Yes");
        }

        private static void Import(Configuration config, string server, string table, string column)
        {
            // Only fills in the four choices; saving is done by btn_ImpSave_Click.
            Forms.Text(config, "cmb_ImpServer", server);
            Forms.Text(config, "cmb_ImpDatabase", Source);
            Forms.Text(config, "cmb_ImpTable", table);
            Forms.Text(config, "cmb_ImpCol", column);
        }

        [Fact]
        public void Import_setup_rebuilds_the_import_table_the_union_view_and_its_attach_rows()
        {
            using (Configuration config = Open())
            {
                Import(config, Server, "", "URN");
                // Saving with no table chosen only shows this prompt.
                Assert.Equal(new List<string> { "Please select table" }, Answer(config, "btn_ImpSave_Click"));
                Import(config, Server, "dbo.Customers", "URN");
                // The first Yes/No box (the update question) gets Yes, the next one No.
                List<string> dialogs = Answer(config, "btn_ImpSave_Click", "Yes", "No");
                Assert.Equal("Import & Compare already configured. Do you want to update?", dialogs[0]);
                Assert.Equal("dbo.Customers", Forms.Get<TextBox>(config, "txt_ImpTable").Text);
                Assert.Equal(Source, Scalar("SELECT ImpDbase FROM Import_Config"));
                // Import_AllRecords is rebuilt with 11 columns.
                Assert.Equal(11, Count("SELECT COUNT(*) FROM syscolumns WHERE id = OBJECT_ID('Import_AllRecords')"));
                // Base table rows appear in the union view with UnionSource 'Other', one for each
                // customer.
                Assert.Equal(Count("SELECT COUNT(*) FROM ElleDex_SampleData.dbo.Customers"), Count("SELECT COUNT(*) FROM BaseAndImportUnion WHERE UnionSource = 'Other'"));
                // 9 Attach_Config rows are written for the union view.
                Assert.Equal(9, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'dbo.BaseAndImportUnion'"));
            }
        }

        // The stand-in named as localhost is another server to the program, so it is linked and the
        // union view reads the base table through it.
        [Fact]
        public void Import_setup_on_another_server_reads_the_base_table_through_the_linked_server()
        {
            using (Configuration config = Open())
            {
                // localhost reaches the same server under a name that differs from
                // str_LocalServer, so the program treats it as another server.
                string other = Server.Replace("127.0.0.1", "localhost");
                Import(config, other, "dbo.Customers", "URN");
                Answer(config, "btn_ImpSave_Click", "Yes", "No", "No");
                // The view reads the base table by a four-part name through the linked server.
                Assert.Contains("FROM [" + other + "].[ElleDex_SampleData].[dbo].[Customers]", (string)Scalar("SELECT VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = 'BaseAndImportUnion'"));
                Assert.Equal(Count("SELECT COUNT(*) FROM ElleDex_SampleData.dbo.Customers"), Count("SELECT COUNT(*) FROM BaseAndImportUnion WHERE UnionSource = 'Other'"));
            }
        }

        [Fact]
        public void An_import_table_is_defined_with_the_declared_nvarchar_length_and_decimal_precision_and_scale()
        {
            // Created in ElleDex_SampleData, the database the import reads from.
            installed.Sql.Scalar(Source, "IF OBJECT_ID('dbo.Widths') IS NULL CREATE TABLE Widths (Name nvarchar(20) NULL, Spend decimal(10,2) NULL)");
            using (Configuration config = new Configuration())
                Assert.Equal("[Name] nvarchar (20), [Spend] decimal (10, 2)", config.bl_GetTableColumns(Server, Source, "dbo.Widths"));
        }

        [Fact]
        public void Old_import_rows_are_carried_over_by_the_mapping_chosen_for_a_new_base_table()
        {
            using (Configuration config = Open())
            {
                Import(config, Server, "dbo.Customers", "URN");
                Answer(config, "btn_ImpSave_Click", "Yes", "No");
                // One row of the old import table, which must survive the change of base table.
                Scalar("INSERT INTO Import_AllRecords (URN, FirstName, LastName, Town, Import_Id, INCEXC, SavedAsRef) VALUES (7, 'Ann', 'Lee', 'Leeds', 'IMP1', 'INC', 3)");

                Import(config, Server, "dbo.Prospects", "ProspectNo");
                // The third answer is the Yes to carrying the imported rows over.
                List<string> dialogs = Answer(config, "btn_ImpSave_Click", "Yes", "No", "Yes");
                Assert.Contains("Would you like ElleDex to transfer the data already imported into ElleDex to the new Import table?", dialogs);
                DataGridView grid = Forms.Get<DataGridView>(config, "dg_ImpTbl_RevisedMapping");
                // The mapping grid lists the new table's columns with their declared types.
                Assert.Equal(new[] { "[ProspectNo] int", "[FullName] varchar (60)", "[Town] varchar (50)" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value));
                // The OldImportTable combo column offers the old table's columns.
                Assert.Contains("LastName", (string[])Forms.Get<DataGridViewComboBoxColumn>(config, "OldImportTable").DataSource);

                // An incomplete mapping is refused.
                Assert.Contains("Please map every column of the new Import table", Answer(config, "btn_ImpMapping_Completed_Click"));
                // Column 1 picks an old column; column 2 takes an expression, so FullName is built
                // from FirstName + ' ' + LastName.
                grid[1, 0].Value = "URN";
                grid[2, 1].Value = "FirstName + ' ' + LastName";
                grid[1, 2].Value = "Town";
                Answer(config, "btn_ImpMapping_Completed_Click");
                // Traced: ProspectNo 7, FullName "Ann Lee", Town Leeds, and Import_Id, INCEXC and
                // SavedAsRef carried over unchanged.
                Assert.Equal("7 Ann Lee Leeds IMP1 INC 3", Scalar("SELECT CONVERT(varchar, ProspectNo) + ' ' + FullName + ' ' + Town + ' ' + Import_Id + ' ' + INCEXC + ' ' + CONVERT(varchar, SavedAsRef) FROM Import_AllRecords"));
                // The temporary table used for the transfer is dropped afterwards.
                Assert.Equal(DBNull.Value, Scalar("SELECT OBJECT_ID('Temp_Import_AllRecords')"));
                // An imported row takes its Import_Id as UnionSource.
                Assert.Equal("IMP1", Scalar("SELECT UnionSource FROM BaseAndImportUnion WHERE ProspectNo = 7"));
            }
        }

        [Fact]
        public void Attach_details_adds_a_table_shows_and_edits_its_columns_and_deletes_a_column_and_the_table()
        {
            using (Configuration config = Open())
            {
                // Adding with no table chosen gives this prompt.
                Assert.Contains("Please select table name", Answer(config, "btn_AD_AddNew_Click"));
                Assert.Contains("Table added. Please make any alterations you wish to apply to the configuration below", AddAttach(config, Server, "Prospects"));
                // One Attach_Config row per column of dbo.Prospects, so 3.
                Assert.Equal(3, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Prospects' AND Databases = 'ElleDex_SampleData' AND Tables = 'dbo.Prospects'"));
                Assert.Contains("Prospects", Column(config, "dgv_ADAll", 4));

                Assert.Contains("Postcode", Show(config, "dgv_ADAll", 4, "Customers", "dgv_ADetails"));
                // Column names are shown in name order.
                Assert.Equal(new List<string> { "FullName", "ProspectNo", "Town" }, Show(config, "dgv_ADAll", 4, "Prospects", "dgv_ADetails"));

                // Column 1 is the alias; the edit is saved on its own.
                Edit(config, "dgv_ADetails", "dgv_ADetails_CellEndEdit", "FullName", 1, "Name");
                Assert.Equal("Name", Scalar("SELECT Col_Alias FROM Attach_Config WHERE DbTbl_Alias = 'Prospects' AND Col_Name = 'FullName'"));
                // A blank alias is refused, and the stored alias keeps its old value.
                Assert.Contains("Cell cannot be left blank", Edit(config, "dgv_ADetails", "dgv_ADetails_CellEndEdit", "Town", 1, " "));
                Assert.Equal("Town", Scalar("SELECT Col_Alias FROM Attach_Config WHERE DbTbl_Alias = 'Prospects' AND Col_Name = 'Town'"));

                Delete(config, "dgv_ADetails", "dgv_ADetails_KeyDown", 0, "Town");
                Assert.Equal(new List<string> { "FullName", "ProspectNo" }, Column(config, "dgv_ADetails", 0));
                Assert.Equal(2, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Prospects'"));

                // Deleting the table removes only its rows; the 8 Customers rows stay.
                Delete(config, "dgv_ADAll", "dgv_ADAll_KeyDown", 4, "Prospects");
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Prospects'"));
                Assert.Equal(8, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Customers'"));
            }
        }

        [Fact]
        public void Attach_details_rows_loaded_again_replace_the_old_ones()
        {
            using (Configuration config = Open())
            {
                // One column is enough, as only the names are read.
                Forms.Get<DataGridView>(config, "dgv_ADetails").ColumnCount = 1;
                MethodInfo load = typeof(Configuration).GetMethod("AddNewRow_dgvADetails", BindingFlags.NonPublic | BindingFlags.Instance);
                // The second load replaces the first: Town appears once, and "FullName " is shown
                // without its trailing space.
                load.Invoke(config, new object[] { new[] { "Town" } });
                load.Invoke(config, new object[] { new[] { "FullName ", "Town" } });
                Assert.Equal(new List<string> { "FullName", "Town" }, Column(config, "dgv_ADetails", 0));
            }
        }

        [Fact]
        public void Attach_details_re_added_under_a_new_alias_keeps_no_row_under_the_old_one()
        {
            using (Configuration config = Open())
            {
                AddAttach(config, Server, "Prospects");
                // A row of the same alias filed under the server's other name.
                Scalar("INSERT INTO Attach_Config VALUES ('Prospects', 'Town', 'Town', 'varchar', '(local)', 'ElleDex_SampleData', 'ElleDex_SampleData', 'dbo.Prospects', 'ProspectNo')");
                // Adding under Leads asks to update; the Yes removes every Prospects row, the one
                // inserted under the other server name included.
                Assert.Contains("Attach Details already configured with this table. Do you want to update this table", AddAttach(config, Server, "Leads"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Prospects'"));
                Assert.Equal(3, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Leads'"));
                Assert.DoesNotContain("Prospects", Column(config, "dgv_ADAll", 4));
                // Removes the rows this test added.
                Delete(config, "dgv_ADAll", "dgv_ADAll_KeyDown", 4, "Leads");
            }
        }

        [Fact]
        public void Drilldown_adds_a_flat_table_shows_and_edits_its_columns_and_deletes_a_column_and_the_table()
        {
            using (Configuration config = Open())
            {
                Assert.Contains("Please select table name", Answer(config, "btn_DD_AddNew_Click"));
                Assert.Contains("Table added. Please make any alterations you wish to apply to the configuration below", AddDrilldown(config, Server));
                // Three rows are added, each with a Textbox control and ProspectNo as the URN
                // column.
                Assert.Equal(3, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Prospects' AND FlatTable_Database = 'ElleDex_SampleData' AND Control_Type = 'Textbox' AND URN_Column = 'ProspectNo'"));
                Assert.Contains("dbo.Prospects", Column(config, "dgv_DDAll", 2));

                Assert.Contains("LoyaltyTier", Show(config, "dgv_DDAll", 2, "dbo.CustomerProfile", "dgv_DrillDown"));
                Assert.Equal(new List<string> { "FullName", "ProspectNo", "Town" }, Show(config, "dgv_DDAll", 2, "dbo.Prospects", "dgv_DrillDown"));

                // Column 2 is the label and column 3 the control type.
                Edit(config, "dgv_DrillDown", "dgv_DrillDown_CellEndEdit", "FullName", 2, "Full name");
                Edit(config, "dgv_DrillDown", "dgv_DrillDown_CellEndEdit", "FullName", 3, "Combo");
                // Any control type but the three listed is refused, and Town stays Textbox.
                Assert.Contains("Control Type must be either 'Combo', 'PopUp', or Textbox'", Edit(config, "dgv_DrillDown", "dgv_DrillDown_CellEndEdit", "Town", 3, "Slider"));
                Assert.Equal("Full name Combo", Scalar("SELECT Control_Label + ' ' + Control_Type FROM DrillDown_Config WHERE FlatTable_Column = 'FullName'"));
                Assert.Equal("Textbox", Scalar("SELECT Control_Type FROM DrillDown_Config WHERE FlatTable_Column = 'Town'"));

                Delete(config, "dgv_DrillDown", "dgv_DrillDown_KeyDown", 0, "Town");
                Assert.Equal(new List<string> { "FullName", "ProspectNo" }, Column(config, "dgv_DrillDown", 0));
                Assert.Equal(2, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Prospects'"));
                // The reloaded grid also shows Control_Width, which is not saved.
                Edit(config, "dgv_DrillDown", "dgv_DrillDown_CellEndEdit", "FullName", 4, "120");
                Assert.Equal(DBNull.Value, Scalar("SELECT Control_Width FROM DrillDown_Config WHERE FlatTable_Column = 'FullName'"));

                // Deleting the table removes only its rows; the 8 CustomerProfile rows stay.
                Delete(config, "dgv_DDAll", "dgv_DDAll_KeyDown", 2, "dbo.Prospects");
                Assert.Equal(0, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Prospects'"));
                Assert.Equal(8, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.CustomerProfile'"));
            }
        }

        // The stand-in reached by its address, not as the program's local server: the tables are
        // filed under that server, and as it is the connection's own, no server is linked.
        [Fact]
        public void A_table_of_a_remote_server_is_stored_shown_found_again_and_deleted_like_a_local_one()
        {
            using (Configuration config = Open(false))
            {
                AddAttach(config, Server, "Remote");
                // The rows are filed under the server name exactly as it was given.
                Assert.Equal(3, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Remote' AND Servers = '" + Server + "' AND Databases = 'ElleDex_SampleData'"));
                List<string> again = AddAttach(config, Server, "Remote");
                Assert.Contains("Attach Details already configured with this table. Do you want to update this table", again);
                // The second add asks to update, with no "already exists" message.
                Assert.DoesNotContain(again, t => t.Contains("already exists"));
                // After the update, the detail grid shows the table's columns again.
                Assert.Equal(new List<string> { "FullName", "ProspectNo", "Town" }, Column(config, "dgv_ADetails", 0));
                Delete(config, "dgv_ADAll", "dgv_ADAll_KeyDown", 4, "Remote");
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'Remote'"));

                AddDrilldown(config, Server);
                Assert.Equal(new List<string> { "FullName", "ProspectNo", "Town" }, Column(config, "dgv_DrillDown", 0));
                // Adding the same table again asks to update rather than adding rows, so there are
                // still 3.
                Assert.Contains("Drilldown already configured with this table. Do you want to update this table", AddDrilldown(config, Server));
                Assert.Equal(3, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Prospects' AND Servers = '" + Server + "'"));
                Delete(config, "dgv_DDAll", "dgv_DDAll_KeyDown", 2, "dbo.Prospects");
                Assert.Equal(0, Count("SELECT COUNT(*) FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Prospects'"));
            }
        }
    }
}
