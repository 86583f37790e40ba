/*
 * Drives the Configuration window the way a user would, calling its event handlers by name through
 * Forms and then checking its controls or the rows it wrote to the ElleDex_Trial database. Each
 * test opens its own window through Open, which first makes sure dbo.Members exists in the sample
 * database and sets the window's static local-server name. Import fills the four import combos and
 * saves with Yes passed as the answer, and Edit ends a cell edit in a details grid the same way.
 * Keys reach a grid through the nested Key class, whose Press method ClickAnswering looks up by
 * name like any handler, so the messages a key press causes are caught as well.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // What a user met trying the Configuration's data tabs in the window: a click on a combo, the
    // re-mapping grid's lists, an edit right after a table is added. dbo.Members is a second table
    // the tests add to ElleDex_SampleData.
    public class ConfigurationTryTests : IClassFixture<Installed>
    {
        /// <summary>
        /// Shared by every test in the class through xUnit's class fixture; its Sql helper runs
        /// statements against a named database on the fixture's server.
        /// </summary>
        private readonly Installed installed;
        private const string Source = "ElleDex_SampleData";

        /// <summary>
        /// Runs a statement in ElleDex_Trial and returns its first value; tests use it both to read
        /// back the rows the window saved and to insert data.
        /// </summary>
        private object Scalar(string sql)
        {
            return installed.Sql.Scalar("ElleDex_Trial", sql);
        }

        public ConfigurationTryTests(Installed installed)
        {
            this.installed = installed;
        }

        private Configuration Open()
        {
            // The IF guard lets every test call Open on the shared fixture without failing on a
            // table an earlier test already made.
            installed.Sql.Scalar(Source, "IF OBJECT_ID('dbo.Members') IS NULL CREATE TABLE Members (MemberNo int NOT NULL, Name varchar(60) NULL)");
            Configuration config = new Configuration();
            config.Show();
            // str_LocalServer is static, so the upper-cased server name stays set for any
            // Configuration created later in the same process.
            Configuration.str_LocalServer = installed.Sql.Server.ToUpper();
            return config;
        }

        /// <summary>
        /// Fills the import source fields in order, server first, then saves with Yes passed as the
        /// answer to the save's question.
        /// </summary>
        private void Import(Configuration config, string table, string column)
        {
            Forms.Text(config, "cmb_ImpServer", installed.Sql.Server);
            Forms.Text(config, "cmb_ImpDatabase", Source);
            Forms.Text(config, "cmb_ImpTable", table);
            Forms.Text(config, "cmb_ImpCol", column);
            Forms.ClickAnswering(config, "btn_ImpSave_Click", null, DialogResult.Yes);
        }

        [Fact]
        public void A_click_on_the_import_database_combo_enables_save_and_lets_the_table_combo_list_its_tables()
        {
            using (Configuration config = Open())
            {
                // A first import of Customers leaves the save button disabled, which gives the
                // click below something to change.
                Import(config, "dbo.Customers", "URN");
                Assert.False(Forms.Get<Button>(config, "btn_ImpSave").Enabled);
                Forms.Text(config, "cmb_ImpServer", installed.Sql.Server);
                Forms.Text(config, "cmb_ImpDatabase", Source);
                // What the window's ComboBox raises when the user clicks it.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Forms.Get<ComboBox>(config, "cmb_ImpDatabase"), new object[] { EventArgs.Empty });
                // The click on the database combo, once server and database are set again, turns
                // save back on.
                Assert.True(Forms.Get<Button>(config, "btn_ImpSave").Enabled);
                Forms.Click(config, "cmb_ImpTable_Enter");
                // The Enter handler fills the table combo with a string array whose names are
                // upper-cased, so dbo.Members is looked for as DBO.MEMBERS.
                Assert.Contains("DBO.MEMBERS", (string[])Forms.Get<ComboBox>(config, "cmb_ImpTable").DataSource);
            }
        }

        [Fact]
        public void Each_row_of_the_import_re_mapping_grid_lists_the_old_columns()
        {
            using (Configuration config = Open())
            {
                Import(config, "dbo.Customers", "URN");
                // Gives the Customers import a record with a LastName before Members is imported
                // by MemberNo.
                Scalar("INSERT INTO Import_AllRecords (URN, LastName, Import_Id, INCEXC) VALUES (7, 'Lee', 'IMP1', 'INC')");
                Import(config, "dbo.Members", "MemberNo");
                DataGridView grid = Forms.Get<DataGridView>(config, "dg_ImpTbl_RevisedMapping");
                // Column 1 of each row is a combo cell with its own DataSource, a string array,
                // which must include the Customers import's LastName column.
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Contains("LastName", (string[])((DataGridViewComboBoxCell)r.Cells[1]).DataSource));
            }
        }

        [Fact]
        public void An_edit_right_after_a_table_is_added_changes_that_table()
        {
            using (Configuration config = Open())
            {
                Forms.Text(config, "cmb_ADServer", installed.Sql.Server);
                Forms.Text(config, "cmb_ADDbase", Source);
                Forms.Text(config, "cmb_ADTable", "dbo.Members");
                Forms.Text(config, "cmb_ADCols", "MemberNo");
                Forms.Text(config, "txt_ADTblAlias", "Members");
                // Adds dbo.Members under the alias Members; the edit that follows, with nothing in
                // between, must land on the new table's Name row in Attach_Config.
                Forms.ClickAnswering(config, "btn_AD_AddNew_Click", null, DialogResult.Yes);
                Edit(config, "dgv_ADetails", 1, "Full name", "dgv_ADetails_CellEndEdit");
                Assert.Equal("Full name", Scalar("SELECT Col_Alias FROM Attach_Config WHERE DbTbl_Alias = 'Members' AND Col_Name = 'Name'"));

                Forms.Text(config, "cmb_DDServer", installed.Sql.Server);
                Forms.Text(config, "cmb_DDDatabase", Source);
                Forms.Text(config, "cmb_DDTable", "dbo.Members");
                Forms.Text(config, "cmb_DDColumn", "MemberNo");
                // The same check on the drill-down side: the Name row's label, typed in column 2,
                // is written to DrillDown_Config for dbo.Members.
                Forms.ClickAnswering(config, "btn_DD_AddNew_Click", null, DialogResult.Yes);
                Edit(config, "dgv_DrillDown", 2, "Member", "dgv_DrillDown_CellEndEdit");
                Assert.Equal("Member", Scalar("SELECT Control_Label FROM DrillDown_Config WHERE FlatTable_Name = 'dbo.Members' AND FlatTable_Column = 'Name'"));
            }
        }

        [Fact]
        public void A_delete_answered_no_keeps_the_table_in_the_grid()
        {
            using (Configuration config = Open())
            {
                DataGridView grid = Forms.Get<DataGridView>(config, "dgv_ADAll");
                // Taken before the key press, to compare with the count after the refused delete.
                int rows = grid.RowCount;
                grid.ClearSelection();
                // ClearSelection first makes the row whose column 4 reads Customers the only
                // selected row.
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[4].Value) == "Customers").Selected = true;
                // The delete's single confirmation must be the only message, and No is the answer
                // given to it.
                Assert.Equal(new[] { "Do you want to delete selected records?" }, Forms.ClickAnswering(new Key(grid), "Press", new KeyEventArgs(Keys.Delete), DialogResult.No));
                Assert.Equal(rows, grid.RowCount);
            }
        }

        [Fact]
        public void A_key_in_a_details_grid_whose_table_grid_has_no_current_cell_does_nothing()
        {
            using (Configuration config = Open())
            {
                // Both table grids lose their current cell, the state the details grids' key
                // handlers must then cope with.
                Forms.Get<DataGridView>(config, "dgv_ADAll").CurrentCell = null;
                Forms.Get<DataGridView>(config, "dgv_DDAll").CurrentCell = null;
                // Assert.Empty means the key was handled without any message being shown.
                Assert.Empty(Forms.ClickAnswering(new Key(Forms.Get<DataGridView>(config, "dgv_ADetails")), "Press", new KeyEventArgs(Keys.A)));
                Assert.Empty(Forms.ClickAnswering(new Key(Forms.Get<DataGridView>(config, "dgv_DrillDown")), "Press", new KeyEventArgs(Keys.A)));
            }
        }

        // A key pressed on a grid as the window hands it over: the grid's KeyDown handlers, then
        // the grid's own handling of the key.
        private sealed class Key
        {
            private readonly DataGridView grid;

            public Key(DataGridView grid)
            {
                this.grid = grid;
            }

            /// <summary>
            /// Takes EventArgs so ClickAnswering can call it like an event handler, yet the object
            /// passed must be a KeyEventArgs, since it goes on to OnKeyDown, which accepts only
            /// that type.
            /// </summary>
            private void Press(object sender, EventArgs e)
            {
                // OnKeyDown is protected, so reflection is the way to raise it from outside the
                // grid.
                typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
            }
        }

        // Types a value into the Name row's cell of a details grid, ending the edit.
        private static void Edit(Configuration config, string grid, int column, string value, string handler)
        {
            DataGridView details = Forms.Get<DataGridView>(config, grid);
            // First throws if no row's column 0 reads Name, so both details grids must list the
            // Name column of dbo.Members.
            int row = details.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == "Name").Index;
            // The current cell is moved to the edited cell first, so the grid's current row and
            // column agree with the event arguments handed to the end-edit handler.
            details.CurrentCell = details[column, row];
            details[column, row].Value = value;
            Forms.ClickAnswering(config, handler, new DataGridViewCellEventArgs(column, row));
        }
    }
}
