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
            // A licence row as the Licence tab writes it names its database (Field4).
            Scalar("UPDATE Licence SET Field4 = '" + BusinessLayer.Encrypt("ElleDex_Trial", true) + "' WHERE Field4 IS NULL");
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
        // stand-in's address unless the stand-in is to be reached as a remote (linked) server.
        private Configuration Open(bool local = true)
        {
            Configuration config = new Configuration();
            config.Show();
            if (local)
                Configuration.str_LocalServer = Server.ToUpper();
            return config;
        }

        // Runs a handler; each Yes/No box it opens gets the next answer (Yes when none is left),
        // other boxes are closed. Returns the boxes' texts.
        private static List<string> Answer(object form, string handler, params string[] answers)
        {
            List<string> texts = new List<string>();
            Queue<string> queue = new Queue<string>(answers);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    List<Button> buttons = dialog.Controls.OfType<Button>().ToList();
                    string answer = buttons.Any(b => b.Text.Replace("&", "") == "Yes") ? (queue.Count > 0 ? queue.Dequeue() : "Yes") : "OK";
                    Button button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        dialog.Close();
                }
            };
            timer.Start();
            try { Forms.Click(form, handler); }
            finally { timer.Dispose(); }
            return texts;
        }

        private static void Import(Configuration config, string server, string table, string column)
        {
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
                Import(config, Server, "dbo.Customers", "URN");
                List<string> dialogs = Answer(config, "btn_ImpSave_Click", "Yes", "No");
                Assert.Equal("Import & Compare already configured. Do you want to update?", dialogs[0]);
                Assert.Equal("dbo.Customers", Forms.Get<TextBox>(config, "txt_ImpTable").Text);
                Assert.Equal(Source, Scalar("SELECT ImpDbase FROM Import_Config"));
                Assert.Equal(11, Count("SELECT COUNT(*) FROM syscolumns WHERE id = OBJECT_ID('Import_AllRecords')"));
                Assert.Equal(Count("SELECT COUNT(*) FROM ElleDex_SampleData.dbo.Customers"), Count("SELECT COUNT(*) FROM BaseAndImportUnion WHERE UnionSource = 'Other'"));
                Assert.Equal(9, Count("SELECT COUNT(*) FROM Attach_Config WHERE DbTbl_Alias = 'dbo.BaseAndImportUnion'"));
            }
        }

        [Fact]
        public void Old_import_rows_are_carried_over_by_the_mapping_chosen_for_a_new_base_table()
        {
            using (Configuration config = Open())
            {
                Import(config, Server, "dbo.Customers", "URN");
                Answer(config, "btn_ImpSave_Click", "Yes", "No");
                Scalar("INSERT INTO Import_AllRecords (URN, FirstName, LastName, Town, Import_Id, INCEXC, SavedAsRef) VALUES (7, 'Ann', 'Lee', 'Leeds', 'IMP1', 'INC', 3)");

                Import(config, Server, "dbo.Prospects", "ProspectNo");
                List<string> dialogs = Answer(config, "btn_ImpSave_Click", "Yes", "No", "Yes");
                Assert.Contains("Would you like ElleDex to transfer the data already imported into ElleDex to the new Import table?", dialogs);
                DataGridView grid = Forms.Get<DataGridView>(config, "dg_ImpTbl_RevisedMapping");
                Assert.Equal(new[] { "[ProspectNo] int", "[FullName] varchar (60)", "[Town] varchar (50)" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value));
                Assert.Contains("LastName", (string[])Forms.Get<DataGridViewComboBoxColumn>(config, "OldImportTable").DataSource);

                Assert.Contains("Please map every column of the new Import table", Answer(config, "btn_ImpMapping_Completed_Click"));
                grid[1, 0].Value = "URN";
                grid[2, 1].Value = "FirstName + ' ' + LastName";
                grid[1, 2].Value = "Town";
                Answer(config, "btn_ImpMapping_Completed_Click");
                Assert.Equal("7 Ann Lee Leeds IMP1 INC 3", Scalar("SELECT CONVERT(varchar, ProspectNo) + ' ' + FullName + ' ' + Town + ' ' + Import_Id + ' ' + INCEXC + ' ' + CONVERT(varchar, SavedAsRef) FROM Import_AllRecords"));
                Assert.Equal(DBNull.Value, Scalar("SELECT OBJECT_ID('Temp_Import_AllRecords')"));
                Assert.Equal("IMP1", Scalar("SELECT UnionSource FROM BaseAndImportUnion WHERE ProspectNo = 7"));
            }
        }
    }
}
