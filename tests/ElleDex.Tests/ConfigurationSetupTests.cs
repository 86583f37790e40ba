/*
 * Drives the Configuration form of a configured installation and checks what each action leaves on
 * screen, in server.ini and in the databases. xUnit builds one ConfiguredSetup for the whole
 * class. Each call to its Open writes the saved server.ini text back, rewrites the two Licence
 * rows and then creates the form and runs its Load, so every test starts from the same ini and
 * licence whatever an earlier test changed. Tests fill controls by name through Forms and run
 * handlers by name through Forms.ClickAnswering, which returns the texts of the dialogs it
 * answered. The tests then check those texts, the controls, IniDatabase and row counts read
 * through setup.Sql. Other database rows persist between tests, so a test that changes them puts
 * them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // Configuration on a configured installation (the Installed fixture: linked to ElleDex_Trial),
    // opened as the start screen's Configuration link opens it. The licence rows are the test's own.
    public sealed class ConfiguredSetup : IDisposable
    {
        /// <summary>
        /// Created with the fixture and disposed in Dispose; Sql is taken from it, so every query
        /// here goes to that installation's server.
        /// </summary>
        public readonly Installed Installation = new Installed();
        /// <summary>
        /// Holds the server.ini text as it was when the fixture was built; Open writes it back, and
        /// the migration test compares the file with it to show that a save left the ini untouched.
        /// </summary>
        public readonly string Ini;
        /// <summary>
        /// Overwritten by every Open, so it only ever holds the dialogs of the latest
        /// Configuration_Load.
        /// </summary>
        public List<string> LoadDialogs;
        /// <summary>
        /// Dots become underscores, so a login such as a.b is looked for as a_b in dgv_Users and in
        /// User_Privileges.
        /// </summary>
        public static readonly string User = Environment.UserName.Replace(".", "_");
        /// <summary>
        /// SCSKey of the licence key (L) row; the licence tab must show it once the dashes are
        /// removed.
        /// </summary>
        public const string Key = "TST1005000000000000000000000000X";

        public ConfiguredSetup()
        {
            // Read in the constructor, before any Open has written the file, so the saved text is
            // the installation's own.
            Ini = File.ReadAllText(IniPath);
        }

        /// <summary>
        /// Resolved next to the running program on each use; Open writes here and the tests read it
        /// back.
        /// </summary>
        public static string IniPath { get { return Path.Combine(Application.StartupPath, "server.ini"); } }
        public StandIn Sql { get { return Installation.Sql; } }

        // The current (C) row and the licence key (L) row of ElleDex_Trial, as the first start writes them.
        public void Licence(string users)
        {
            // Builds the eight encrypted values shared by both rows, Field1 to Field8:
            // organisation, today's date, server, FirstStart.Database, processor ID, expiry ten
            // days on, e-mail and users. The string starts by closing the SCSKey literal and ends
            // by opening the Field9 literal. Because the expiry is today plus 10 days, the licence
            // tab shows 10 days to activation.
            string fields = "', '" + BusinessLayer.Encrypt("Test Org", true) + "', '" + BusinessLayer.Encrypt(DateTime.Today.ToShortDateString(), true) + "', '" + BusinessLayer.Encrypt(Sql.Server, true)
                + "', '" + BusinessLayer.Encrypt(FirstStart.Database, true) + "', '" + BusinessLayer.Encrypt(new frm_Navigation().GetProcessorID(), true) + "', '" + BusinessLayer.Encrypt(DateTime.Today.AddDays(10).ToShortDateString(), true)
                + "', '" + BusinessLayer.Encrypt("admin@test.example", true) + "', '" + BusinessLayer.Encrypt(users, true) + "', '";
            // The DELETE comes first, so after every call the table holds exactly two rows: the L
            // row keyed Key and the C row keyed PPPP. Only Field9, encrypted L or C, tells the two
            // rows apart, and the activation test finds the C row by it.
            Sql.Scalar("ElleDex_Trial", "DELETE FROM Licence; INSERT INTO Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) VALUES ('" + Key
                + fields + BusinessLayer.Encrypt("L", true) + "'); INSERT INTO Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) VALUES ('PPPP" + fields + BusinessLayer.Encrypt("C", true) + "')");
        }

        // Configuration as ll_Configuration_LinkClicked creates it, its Load run (its dialogs in LoadDialogs).
        public Configuration Open(string users = "No Limit")
        {
            // Restoring the ini first undoes a database switch made by an earlier test or an
            // earlier Open in the same test, such as the move to Elledex_Moved.
            File.WriteAllText(IniPath, Ini);
            // The default "No Limit" is written as the user count; the user-limit test passes the
            // current number of users instead.
            Licence(users);
            Configuration config = new Configuration();
            // Runs Configuration_Load by name on the new form and keeps the texts of the dialogs
            // it raised.
            LoadDialogs = Forms.ClickAnswering(config, "Configuration_Load");
            return config;
        }

        public void Dispose()
        {
            // Runs once, after the last test of the class.
            Installation.Dispose();
        }
    }

    /// <summary>
    /// All tests share one ConfiguredSetup; only server.ini and the Licence rows are reset by Open,
    /// so any other row a test changes persists for later tests.
    /// </summary>
    public class ConfigurationSetupTests : IClassFixture<ConfiguredSetup>
    {
        private readonly ConfiguredSetup setup;

        public ConfigurationSetupTests(ConfiguredSetup setup)
        {
            this.setup = setup;
        }

        /// <summary>
        /// Reads Text from any control found by name, whatever its type.
        /// </summary>
        private static string Shown(Configuration config, string control)
        {
            return Forms.Get<Control>(config, control).Text;
        }

        // The Database Migration group's fields.
        private void ChangeTo(Configuration config, string database)
        {
            Forms.Text(config, "cmb_CCD_Server", setup.Sql.Server);
            Forms.Text(config, "txt_CCD_AdminLogIn", StandIn.User);
            Forms.Text(config, "txt_CCD_Password", StandIn.Password);
            Forms.Text(config, "txt_CCD_ConPassword", StandIn.Password);
            Forms.Text(config, "cmb_CCD_CDB", database);
        }

        [Fact]
        public void The_connected_database_shows_server_ini_and_the_lists_fill()
        {
            Configuration config = setup.Open();
            // With the restored ini and both licence rows in place, Load raises no dialog.
            Assert.Empty(setup.LoadDialogs);
            Assert.Equal(setup.Sql.Server, Shown(config, "txt_Server_CDB"));
            Assert.Equal("ElleDex_Trial", Shown(config, "txt_Database_CDB"));
            Assert.Equal(StandIn.User, Shown(config, "txt_AdminUser_CDB"));
            Assert.Contains("(LOCAL)", (string[])Forms.Get<ComboBox>(config, "cmb_CCD_Server").DataSource);
            // The server and credentials must be set before the database combo is entered, because
            // entering it lists that server's databases.
            ChangeTo(config, "");
            Forms.Click(config, "cmb_CCD_CDB_Enter");
            Assert.Contains("Elledex", (string[])Forms.Get<ComboBox>(config, "cmb_CCD_CDB").DataSource);
        }

        private static string IniDatabase()
        {
            // The assertion expects Read_ini to return false on the rewritten file; the name then
            // comes from the static BusinessLayer.str_Database.
            Assert.False(new BusinessLayer().Read_ini());
            return BusinessLayer.str_Database;
        }

        [Fact]
        public void Changing_the_database_switches_to_an_existing_one_and_creates_a_new_one_through_the_licence_tab()
        {
            Configuration config = setup.Open();
            // A database that already exists is switched to at once: no dialog, and both the form
            // and the ini name it.
            ChangeTo(config, FirstStart.Database);
            Assert.Empty(Forms.ClickAnswering(config, "btn_SaveDB_ChangedDetails_Click"));
            Assert.Equal(FirstStart.Database, Shown(config, "txt_Database_CDB"));
            Assert.Equal(FirstStart.Database, IniDatabase());

            // This Open puts the ini back to ElleDex_Trial before the second switch.
            config = setup.Open();
            // A database that does not exist yet is not switched to on Save: the form moves to the
            // licence tab, and server.ini stays exactly as Open wrote it.
            ChangeTo(config, "Elledex_Moved");
            Assert.Empty(Forms.ClickAnswering(config, "btn_SaveDB_ChangedDetails_Click"));
            Assert.Equal("tab_Licence", Forms.Get<TabControl>(config, "tabControl1").SelectedTab.Name);
            Assert.Equal(setup.Ini, File.ReadAllText(ConfiguredSetup.IniPath));
            // Next on the licence tab completes the switch: the ini names the new database, and
            // its Licence table holds one PPPP (current) row.
            Assert.Empty(Forms.ClickAnswering(config, "btn_Next_Licence_Click"));
            Assert.Equal("Elledex_Moved", IniDatabase());
            Assert.Equal(1, setup.Sql.Scalar("Elledex_Moved", "SELECT COUNT(*) FROM Licence WHERE SCSKey = 'PPPP'"));
            Assert.Equal("Elledex_Moved", Shown(config, "txt_Database_CDB"));
        }

        [Fact]
        public void A_wrong_password_or_an_empty_field_keeps_the_database()
        {
            Configuration config = setup.Open();
            ChangeTo(config, FirstStart.Database);
            // Both password boxes hold the same wrong value, so the refusal comes from the
            // connection and not from a mismatch.
            Forms.Text(config, "txt_CCD_Password", "wrong");
            Forms.Text(config, "txt_CCD_ConPassword", "wrong");
            Assert.Equal(new List<string> { "Either the Server does not exist or it does not allow the connection. Please check credentials and try again." }, Forms.ClickAnswering(config, "btn_SaveDB_ChangedDetails_Click"));
            // An empty login is refused with its own message; after both refusals the ini still
            // names ElleDex_Trial.
            Forms.Text(config, "txt_CCD_AdminLogIn", "");
            Assert.Equal(new List<string> { "Please enter the administrator login" }, Forms.ClickAnswering(config, "btn_SaveDB_ChangedDetails_Click"));
            Assert.Equal("ElleDex_Trial", IniDatabase());
        }

        [Fact]
        public void The_licence_tab_shows_the_current_licence()
        {
            Configuration config = setup.Open();
            Assert.Equal(ConfiguredSetup.Key, Shown(config, "txt_LicenceKey").Replace("-", ""));
            Assert.Equal("Test Org", Shown(config, "txt_Organisation"));
            Assert.Equal("admin@test.example", Shown(config, "txt_EMail"));
            Assert.Equal(DateTime.Today.ToShortDateString(), Shown(config, "txt_InstallationDate"));
            Assert.Equal(DateTime.Today.AddDays(10).ToShortDateString(), Shown(config, "txt_ExpiryDate"));
            // Licence wrote an expiry ten days after today, hence 10.
            Assert.Equal("10", Shown(config, "txt_DaysToActivation"));
            Assert.Equal("No Limit", Shown(config, "txt_NoOfUsers"));
        }

        [Fact]
        public void Activation_refuses_an_empty_key_a_short_key_and_a_key_without_the_mark()
        {
            Configuration config = setup.Open();
            // keys[i] is paired with refusals[i]: a box blank but for its dash, a key too short,
            // and a full-length key the program does not accept as its own.
            string[] keys = { " - ", "TST1-0050-0000", "TST10050000000000000000000000000" };
            string[] refusals = { "Please enter Activation Key", "Invalid Licence. Please re-enter", "This Licence does not correspond to ElleDex. Please re-enter the correct Licence for this application" };
            for (int i = 0; i < keys.Length; i++)
            {
                Forms.Text(config, "txt_ActivationKey", keys[i]);
                Assert.Equal(new List<string> { refusals[i] }, Forms.ClickAnswering(config, "btn_Activate_Click"));
            }
            // After three refusals the current (C) row still carries the PPPP key, so no refused
            // key replaced it.
            Assert.Equal("PPPP", setup.Sql.Scalar("ElleDex_Trial", "SELECT SCSKey FROM Licence WHERE Field9 = '" + BusinessLayer.Encrypt("C", true) + "'"));
        }

        /// <summary>
        /// Clears the grid's selection and selects only column 0 of rows whose value equals user
        /// exactly; a name found in no row leaves nothing selected. The Delete key then goes
        /// through dgv_Users_KeyDown with Yes as the answer, and the dialog texts are returned in
        /// order.
        /// </summary>
        private static List<string> DeleteKey(Configuration config, string user)
        {
            DataGridView grid = Forms.Get<DataGridView>(config, "dgv_Users");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells[0].Selected = user.Equals(row.Cells[0].Value);
            return Forms.ClickAnswering(config, "dgv_Users_KeyDown", new KeyEventArgs(Keys.Delete), DialogResult.Yes);
        }

        /// <summary>
        /// Reads the grid's bound DataTable rather than its displayed cells. Column 2 must be boxed
        /// true for the " admin" suffix, so false and DBNull add nothing: a row (daemon, …, true)
        /// gives "daemon admin".
        /// </summary>
        private static List<string> GridUsers(Configuration config)
        {
            List<string> users = new List<string>();
            foreach (DataRow row in ((DataTable)Forms.Get<DataGridView>(config, "dgv_Users").DataSource).Rows)
                users.Add(row[0] + (true.Equals(row[2]) ? " admin" : ""));
            return users;
        }

        // Picks the user in the combo and returns its admin box, which the pick fills.
        private static CheckBox PickUser(Configuration config, string user)
        {
            Forms.Get<ComboBox>(config, "cmb_Users").SelectedItem = user;
            return Forms.Get<CheckBox>(config, "chk_IsAdmin");
        }

        private object TrialUsers(string user)
        {
            // Counts rows in ElleDex_Trial only; the boxed COUNT(*) is compared with int literals
            // in the assertions.
            return setup.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM User_Privileges WHERE UserName = '" + user + "'");
        }

        [Fact]
        public void Users_are_added_updated_picked_and_deleted_and_mirrored_into_the_trial_database()
        {
            Configuration config = setup.Open();
            // The test expects the users combo to offer this name and "bin".
            string other = "daemon";
            // A new user saved with the box unticked raises no dialog, and appears in the grid, in
            // FirstStart.Database and in ElleDex_Trial.
            PickUser(config, other).Checked = false;
            Assert.Empty(Forms.ClickAnswering(config, "btn_UserSave_Click"));
            Assert.Contains(other, GridUsers(config));
            Assert.Equal(1, setup.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM User_Privileges WHERE UserName = '" + other + "'"));
            Assert.Equal(1, TrialUsers(other));

            // Saving the same name again asks before updating; answering Yes makes it an
            // administrator in both the grid and the table.
            PickUser(config, other).Checked = true;
            Assert.Equal(new List<string> { "User already exist with this name. Do you want to update?" }, Forms.ClickAnswering(config, "btn_UserSave_Click", null, DialogResult.Yes));
            Assert.Contains(other + " admin", GridUsers(config));
            Assert.Equal(1, setup.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM User_Privileges WHERE UserName = '" + other + "' AND IsAdmin = 1"));

            // Picking another user and then coming back shows daemon ticked, so the box is
            // reloaded from the saved flag and does not keep what was set for "bin".
            PickUser(config, "bin").Checked = false;
            Assert.True(PickUser(config, other).Checked);

            // Confirmed with Yes, the delete removes the user from the grid and from
            // ElleDex_Trial.
            Assert.Equal(new List<string> { "Do you want to delete selected records?" }, DeleteKey(config, other));
            Assert.DoesNotContain(GridUsers(config), user => user.StartsWith(other));
            Assert.Equal(0, TrialUsers(other));
        }

        [Fact]
        public void Double_clicking_a_user_in_the_grid_shows_its_flags()
        {
            Configuration config = setup.Open();
            // Clears the admin box first, so only the double click can tick it again.
            PickUser(config, "bin").Checked = false;
            DataGridView grid = Forms.Get<DataGridView>(config, "dgv_Users");
            foreach (DataGridViewRow row in grid.Rows)
                if (ConfiguredSetup.User.Equals(row.Cells[0].Value))
                    grid.CurrentCell = row.Cells[0];
            // Column 0 of the current user's row, a point 20,10 inside it, left button with a
            // click count of 2.
            Forms.Click(config, "dgv_Users_CellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, grid.CurrentCell.RowIndex, 20, 10, new MouseEventArgs(MouseButtons.Left, 2, 20, 10, 0)));
            Assert.Equal(ConfiguredSetup.User, Forms.Get<ComboBox>(config, "cmb_Users").Text);
            Assert.True(Forms.Get<CheckBox>(config, "chk_IsAdmin").Checked);
        }

        [Fact]
        public void A_user_beyond_the_licensed_number_is_refused()
        {
            // The licence allows exactly as many users as FirstStart.Database already holds; with
            // 3 users the limit is "3", so daemon would be a fourth.
            Configuration config = setup.Open(Convert.ToString(setup.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM User_Privileges")));
            PickUser(config, "daemon");
            Assert.Equal(new List<string> { "The installation cannot proceed. The number of users will exceed the Licences you hold. Please delete a user or obtain additional Licences." },
                Forms.ClickAnswering(config, "btn_UserSave_Click"));
            // The refused user is not written to ElleDex_Trial.
            Assert.Equal(0, TrialUsers("daemon"));
        }

        [Fact]
        public void The_last_administrator_cannot_be_deleted()
        {
            Configuration config = setup.Open();
            // Yes is given to the confirmation, and then the refusal follows it; both texts come
            // back in that order.
            Assert.Equal(new List<string> { "Do you want to delete selected records?", "You need to have at least one Administrator. If you wish to delete this record, first create or assign and 'Administrator' and try again" },
                DeleteKey(config, ConfiguredSetup.User));
            Assert.Contains(ConfiguredSetup.User + " admin", GridUsers(config));
            Assert.NotEqual(0, TrialUsers(ConfiguredSetup.User));
        }

        [Fact]
        public void Quit_closes_a_complete_configuration_and_asks_first_on_an_incomplete_one()
        {
            Configuration config = setup.Open();
            // The Licence rows are emptied after Load has run, so Quit finds the configuration
            // incomplete; answering No keeps the form open. The next Open writes the rows back.
            setup.Sql.Scalar("ElleDex_Trial", "DELETE FROM Licence");
            Assert.Equal(new List<string> { "If you exit now ElleDex will not be fully configured and you will need to complete the configuration next time you open ElleDex. Are you sure you wish to exit?" },
                Forms.ClickAnswering(config, "btn_Quit_Config_Click", null, DialogResult.No));
            Assert.False(config.IsDisposed);

            config = setup.Open();
            // With both licence rows present, Quit asks nothing and disposes the form.
            Assert.Empty(Forms.ClickAnswering(config, "btn_Quit_Config_Click"));
            Assert.True(config.IsDisposed);
        }

        [Fact]
        public void Finish_asks_for_the_privileges_of_the_current_user()
        {
            Configuration config = setup.Open();
            // Renames the current user's row so that Finish finds no privileges for that user;
            // finally renames it back, since later tests share the database.
            setup.Sql.Scalar("ElleDex_Trial", "UPDATE User_Privileges SET UserName = 'away' WHERE UserName = '" + ConfiguredSetup.User + "'");
            try
            {
                Assert.Equal(new List<string> { "Please configure Users & Privileges for '" + ConfiguredSetup.User + "' to run Elledex application" }, Forms.ClickAnswering(config, "btn_Finish_Click"));
                // Finish moves to the Users & Privileges tab instead of closing.
                Assert.Equal("tab_UserPrivileges", Forms.Get<TabControl>(config, "tabControl1").SelectedTab.Name);
                Assert.False(config.IsDisposed);
            }
            finally
            {
                setup.Sql.Scalar("ElleDex_Trial", "UPDATE User_Privileges SET UserName = '" + ConfiguredSetup.User + "' WHERE UserName = 'away'");
            }
        }

        // The offer to replace the first sample database file found, then the end of the set-up.
        private static void OfferedAndLoaded(List<string> dialogs)
        {
            // The .mdf file's name may vary, so only the end of the first question is checked;
            // exactly two dialogs must appear.
            Assert.Equal(2, dialogs.Count);
            Assert.EndsWith(".mdf already exists. Would you like to replace with original?", dialogs[0]);
            Assert.Equal("Sample data loaded", dialogs[1]);
        }

        private Configuration SampleDataTab()
        {
            Configuration config = setup.Open();
            // Both Yes options are set on a freshly opened form.
            Forms.Get<RadioButton>(config, "rad_SampleData_Yes").Checked = true;
            Forms.Get<RadioButton>(config, "rad_Link_Yes").Checked = true;
            return config;
        }

        [Fact]
        public void Sample_data_again_keeps_or_replaces_both_databases_and_Finish_verifies_after_it()
        {
            // Answering No to replacing the file must leave the ElleDex_Trial licence row count as
            // it was.
            object licences = setup.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM Licence");
            OfferedAndLoaded(Forms.ClickAnswering(SampleDataTab(), "btn_SampleData_SetUp_Click", null, DialogResult.No));
            Assert.Equal(licences, setup.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM Licence"));

            Configuration config = SampleDataTab();
            // Finish on the sample tab raises the same two dialogs and then closes the form. The
            // ini still names ElleDex_Trial, both databases hold the same number of licence rows,
            // and master lists ElleDex_SampleData exactly once.
            OfferedAndLoaded(Forms.ClickAnswering(config, "btn_Sample_Finished_Click"));
            Assert.True(config.IsDisposed);
            Assert.Equal("ElleDex_Trial", IniDatabase());
            Assert.Equal(setup.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM Licence"), setup.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM Licence"));
            Assert.Equal(1, setup.Sql.Scalar("master", "SELECT COUNT(*) FROM sysdatabases WHERE name = 'ElleDex_SampleData'"));
        }

        [Fact]
        public void A_licence_change_request_is_refused_with_an_empty_field_and_otherwise_shown_for_mailing_by_hand()
        {
            Configuration config = setup.Open();
            // Only the licence count is filled, so the empty period is refused.
            Forms.Text(config, "txt_RequiredLicences", "5");
            Assert.Equal(new List<string> { "Please complete all fields" }, Forms.ClickAnswering(config, "btn_ChangeLicence_Click"));
            Forms.Text(config, "txt_RequiredPeriod", "12");
            // Once both fields are filled, sending fails and the encrypted request is left in
            // txt_ReturnKey to be mailed by hand.
            Assert.Equal(new List<string> { "ElleDex was unable to send details of your installation" }, Forms.ClickAnswering(config, "btn_ChangeLicence_Click"));
            string request = Shown(config, "txt_ReturnKey");
            // Decrypted, the request ends with the organisation, e-mail, licences and period
            // separated by single spaces; its beginning is not checked.
            Assert.EndsWith("Organisation: Test Org eMail: admin@test.example Required Licences: 5 Required Period: 12", BusinessLayer.Decrypt(request, true));
            // Copy puts exactly the encrypted text shown in txt_ReturnKey on the clipboard.
            Forms.Click(config, "btn_CopyToClipboard_Click");
            Assert.Equal(request, Clipboard.GetText());
        }

        [Fact]
        public void Selecting_the_guides_tab_asks_for_the_guides_page_and_the_browser_stays_blank()
        {
            Configuration config = setup.Open();
            TabControl tabs = Forms.Get<TabControl>(config, "tabControl1");
            // With its handle made, as on the screen, the tab control raises SelectedIndexChanged.
            Assert.NotEqual(IntPtr.Zero, tabs.Handle);
            // The licence tab is selected first, so the guides selection is a real change of tab;
            // the browser's Url stays null, which means it was never navigated.
            tabs.SelectedTab = Forms.Get<TabPage>(config, "tab_Licence");
            tabs.SelectedTab = Forms.Get<TabPage>(config, "tab_Guides");
            Assert.Equal("tab_Guides", tabs.SelectedTab.Name);
            Assert.Null(Forms.Get<WebBrowser>(config, "wb_Configuration").Url);
        }
    }
}
