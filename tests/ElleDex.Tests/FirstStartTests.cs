/*
 * Runs the program's first start against StandIn as a person would, filling the Configuration
 * form's controls and invoking its handlers by name through Forms. FirstStart caches each stage in
 * its fields, so CreateDatabase and SampleData run once per fixture and later callers reuse the
 * result; this lets the tests run in any order. SampleData calls CreateDatabase first. Installed
 * builds on a FirstStart, writes a current licence row and loads frm_Navigation. The test classes
 * check the tabs reached, the rows and databases created, the settings Read_ini reads back, and
 * the dialog texts each step produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // The first start on the SQL Server stand-in, as a person goes through it: a new database from
    // the Database Connection and Licence tabs, then the Sample Data tab. Each step runs once.
    public sealed class FirstStart : IDisposable
    {
        public const string Database = "Elledex";
        /// <summary>
        /// Each FirstStart owns its own StandIn and disposes it, so each test class that takes
        /// FirstStart as a class fixture gets a separate one.
        /// </summary>
        public readonly StandIn Sql = new StandIn();
        /// <summary>
        /// These stay null until the matching step has run; SampleData treats a non-null
        /// SampleDialogs as its done mark.
        /// </summary>
        public List<string> CreateDialogs, SampleDialogs;
        public bool TrialIncomplete;
        public Configuration Created;

        public static List<string> Connect(Configuration config, string server, string database)
        {
            Forms.Text(config, "cmb_FTI_Server", server);
            Forms.Text(config, "txt_FTI_AdminLogIn", StandIn.User);
            Forms.Text(config, "txt_FTI_Password", StandIn.Password);
            Forms.Text(config, "txt_FTI_ConPassword", StandIn.Password);
            Forms.Text(config, "cmb_FTI_CDB", database);
            return Forms.ClickAnswering(config, "btn_Next_CDB_Click");
        }

        public Configuration CreateDatabase()
        {
            // Created doubles as the done flag, so the Connect and Licence steps never run twice
            // against the same database.
            if (Created == null)
            {
                Created = new Configuration();
                CreateDialogs = Connect(Created, Sql.Server, Database);
                Forms.Text(Created, "txt_LicenceKey", "TST1005000000000000000000000000XD");
                Forms.Text(Created, "txt_Organisation", "Test Org");
                Forms.Text(Created, "txt_EMail", "admin@test.example");
                CreateDialogs.AddRange(Forms.ClickAnswering(Created, "btn_Next_Licence_Click"));
            }
            return Created;
        }

        // The sample databases, after the Users tab has given this machine's user admin rights.
        public void SampleData()
        {
            if (SampleDialogs != null)
                return;
            Configuration config = CreateDatabase();
            // In place of the Users tab, a User_Privileges row is written directly for this
            // machine's user, with dots in the name turned into underscores and the processor ID
            // passed through BusinessLayer.Encrypt.
            Sql.Scalar(Database, "INSERT INTO User_Privileges VALUES ('" + Environment.UserName.Replace(".", "_") + "', '" + BusinessLayer.Encrypt(new frm_Navigation().GetProcessorID(), true) + "', 1, 0, 1, 'ADMIN')");
            Forms.Get<RadioButton>(config, "rad_SampleData_Yes").Checked = true;
            Forms.Get<RadioButton>(config, "rad_Link_Yes").Checked = true;
            SampleDialogs = Forms.ClickAnswering(config, "btn_SampleData_SetUp_Click");
            // This is recorded right after setup so the trial test can assert it without repeating
            // the setup.
            TrialIncomplete = DatabaseLayer.CheckIncompleteConfig(Sql.ConnectionString("ElleDex_Trial"));
        }

        public void Dispose()
        {
            Sql.Dispose();
        }
    }

    // A configured installation on the sample data: the first start, the sample databases, a current
    // licence row written by the test itself, and the start screen loaded as the program loads it.
    public sealed class Installed : IDisposable
    {
        public readonly FirstStart Start = new FirstStart();
        public readonly frm_Navigation Nav = new frm_Navigation();

        public Installed()
        {
            Start.SampleData();
            // Every Licence row in ElleDex_Trial is replaced by one whose date field lies a year
            // ahead, written with the current culture's ToString format; each value goes through
            // BusinessLayer.Encrypt.
            Start.Sql.Scalar("ElleDex_Trial", "DELETE FROM Licence; INSERT INTO Licence (SCSKey, Field4, Field6, Field8, Field9) VALUES ('KEY', '" + BusinessLayer.Encrypt(FirstStart.Database, true) + "', '" + BusinessLayer.Encrypt(DateTime.Today.AddYears(1).ToString(), true) + "', '"
                + BusinessLayer.Encrypt("No Limit", true) + "', '" + BusinessLayer.Encrypt("C", true) + "')");
            // The Load handler is run directly with its dialogs answered, instead of showing the
            // form.
            Forms.ClickAnswering(Nav, "frm_Navigation_Load");
        }

        public StandIn Sql { get { return Start.Sql; } }

        // The forms a test class left open are disposed here, so that Mono's finalizers don't reach them at exit.
        public void Dispose()
        {
            // ToList copies the collection first, because disposing a form removes it from
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Start.Dispose();
        }
    }

    public class FirstStartTests : IClassFixture<FirstStart>
    {
        private readonly FirstStart start;

        public FirstStartTests(FirstStart start)
        {
            this.start = start;
        }

        private TabPage SelectedTab(Configuration config)
        {
            return Forms.Get<TabControl>(config, "tabControl1").SelectedTab;
        }

        [Fact]
        public void A_new_database_gets_the_schema_and_a_trial_licence_and_server_ini_points_at_it()
        {
            Configuration config = start.CreateDatabase();
            // The creation shows no dialog and moves on to the Users tab.
            Assert.Empty(start.CreateDialogs);
            Assert.Equal("tab_UserPrivileges", SelectedTab(config).Name);
            // The new database holds two Licence rows; the one whose Field9 is the encrypted "C"
            // carries the key checked here.
            Assert.Equal(2, start.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM Licence"));
            Assert.Equal("PPPP", start.Sql.Scalar(FirstStart.Database, "SELECT SCSKey FROM Licence WHERE Field9 = '" + BusinessLayer.Encrypt("C", true) + "'"));
            Assert.Equal(0, start.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM Segment_Config"));

            // Clearing the static name first shows that the values come from Read_ini and not from
            // state left by the creation; Read_ini returns false here even though it fills both
            // settings.
            BusinessLayer.str_Database = "";
            Assert.False(new BusinessLayer().Read_ini());
            Assert.Equal(FirstStart.Database, BusinessLayer.str_Database);
            Assert.Equal(start.Sql.Server, BusinessLayer.str_Server);
        }

        [Fact]
        public void A_creation_that_fails_drops_the_new_database_again()
        {
            // The creation rewrites these static connection settings, which the other tests share,
            // so they are saved here and restored in finally.
            string[] settings = { BusinessLayer.str_Server, BusinessLayer.str_Database, BusinessLayer.str_UserID, BusinessLayer.str_Password };
            string script = Path.Combine(Application.StartupPath, "Database", "ElleDex.sql");
            // Moving the schema script aside makes the creation fail; finally moves it back even
            // when an assertion throws, because later creations need it.
            File.Move(script, script + ".away");
            try
            {
                Configuration config = new Configuration();
                FirstStart.Connect(config, start.Sql.Server, "Elledex_Failed");
                Forms.Text(config, "txt_LicenceKey", "TST1005000000000000000000000000XD");
                Forms.ClickAnswering(config, "btn_Next_Licence_Click");
                // COUNT(*) comes back boxed, so it is converted first; zero means no database by
                // that name remains after the failure.
                Assert.Equal(0, Convert.ToInt32(start.Sql.Scalar("master", "SELECT COUNT(*) FROM sysdatabases WHERE name = 'Elledex_Failed'")));
                Assert.Equal("tab_Licence", SelectedTab(config).Name);
            }
            finally
            {
                File.Move(script + ".away", script);
                BusinessLayer.str_Server = settings[0];
                BusinessLayer.str_Database = settings[1];
                BusinessLayer.str_UserID = settings[2];
                BusinessLayer.str_Password = settings[3];
            }
        }

        [Fact]
        public void Connecting_to_an_existing_database_goes_on_to_its_users()
        {
            start.CreateDatabase();
            Configuration config = new Configuration();
            // Connecting to the database CreateDatabase made returns no dialogs and goes past the
            // Licence tab.
            Assert.Empty(FirstStart.Connect(config, start.Sql.Server, FirstStart.Database));
            Assert.Equal("tab_UserPrivileges", SelectedTab(config).Name);
            Assert.False(new BusinessLayer().Read_ini());
            Assert.Equal(FirstStart.Database, BusinessLayer.str_Database);
        }

        [Fact]
        public void Sample_data_attaches_both_databases_and_the_trial_configuration_is_complete()
        {
            start.SampleData();
            // Setup shows exactly one dialog, with this text.
            Assert.Equal(new List<string> { "Sample data loaded" }, start.SampleDialogs);
            Assert.Equal(1, Convert.ToInt32(start.Sql.Scalar("master", "SELECT COUNT(*) FROM sysdatabases WHERE name = 'ElleDex_SampleData'")));
            Assert.False(start.TrialIncomplete);
            Assert.False(new BusinessLayer().Read_ini());
            Assert.Equal("ElleDex_Trial", BusinessLayer.str_Database);
            // After setup, one row in ElleDex_Trial carries this machine's encrypted processor ID.
            Assert.Equal(1, start.Sql.Scalar("ElleDex_Trial", "SELECT COUNT(*) FROM User_Privileges WHERE Field1 = '" + BusinessLayer.Encrypt(new frm_Navigation().GetProcessorID(), true) + "'"));
        }

        [Fact]
        public void The_start_refuses_without_a_current_licence_and_reaches_the_start_screen_with_one()
        {
            start.SampleData();
            // With no Licence rows left, loading frm_Navigation refuses with the deleted-licence
            // message.
            start.Sql.Scalar("ElleDex_Trial", "DELETE FROM Licence");
            List<string> refused = Forms.ClickAnswering(new frm_Navigation(), "frm_Navigation_Load");
            Assert.Contains("Licence information has been deleted. Please contact your system Administrator", refused);

            // This row leaves Field4 unset, unlike the one Installed writes, and the load still
            // finishes with no dialog.
            start.Sql.Scalar("ElleDex_Trial", "INSERT INTO Licence (SCSKey, Field6, Field8, Field9) VALUES ('KEY', '" + BusinessLayer.Encrypt(DateTime.Today.AddYears(1).ToString(), true) + "', '"
                + BusinessLayer.Encrypt("No Limit", true) + "', '" + BusinessLayer.Encrypt("C", true) + "')");
            frm_Navigation nav = new frm_Navigation();
            Assert.Empty(Forms.ClickAnswering(nav, "frm_Navigation_Load"));
            Assert.True(Forms.Get<LinkLabel>(nav, "ll_Configuration").Enabled);
            // #UnsavedQueries is a temp table, so reading it on DatabaseLayer.con shows the load
            // created it on that shared connection; it starts empty.
            Assert.Equal(0, SqlHelperCount("SELECT COUNT(*) FROM #UnsavedQueries"));
            // SELECT COUNT(*) with only a WHERE clause yields 1 when the condition holds;
            // '13/01/2020' converts only if the session reads dates day first, since month 13
            // fails otherwise.
            Assert.Equal(1, SqlHelperCount("SELECT COUNT(*) WHERE CONVERT(datetime, '13/01/2020') = '2020-01-13'"));
        }

        private static int SqlHelperCount(string sql)
        {
            return Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, sql));
        }
    }

    // The Users tab of a first start that has no sample data, so no ElleDex_Trial database, yet.
    public class FirstStartWithoutSampleDataTests : IClassFixture<FirstStart>
    {
        private readonly FirstStart start;

        public FirstStartWithoutSampleDataTests(FirstStart start)
        {
            this.start = start;
        }

        [Fact]
        public void A_user_added_on_the_first_start_can_be_deleted_again()
        {
            Configuration config = start.CreateDatabase();
            Forms.Click(config, "cmb_Users_Enter");
            // Two users are saved, the first as admin and "daemon" without admin rights.
            foreach (string user in new[] { ConfiguredSetup.User, "daemon" })
            {
                Forms.Get<ComboBox>(config, "cmb_Users").SelectedItem = user;
                Forms.Get<CheckBox>(config, "chk_IsAdmin").Checked = user != "daemon";
                Forms.ClickAnswering(config, "btn_UserSave_Click");
            }
            DataGridView grid = Forms.Get<DataGridView>(config, "dgv_Users");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells[0].Selected = "daemon".Equals(row.Cells[0].Value);
            // The Delete key goes to the grid's KeyDown handler and the confirmation is answered
            // Yes; exactly that one dialog appears.
            Assert.Equal(new List<string> { "Do you want to delete selected records?" }, Forms.ClickAnswering(config, "dgv_Users_KeyDown", new KeyEventArgs(Keys.Delete), DialogResult.Yes));
            Assert.Equal(0, start.Sql.Scalar(FirstStart.Database, "SELECT COUNT(*) FROM User_Privileges WHERE UserName = 'daemon'"));
        }
    }
}
