/*
 * Drives saved lists through the real windows: each test saves a list with SavedListsTests.Save,
 * opens a form, selects the list with Click, then checks the grid or the database. Click and Rows
 * are shared by all three tests and read their controls from a form that is already open. The
 * Installed fixture is shared across the class. Forms are closed in finally blocks, so a failing
 * assert does not leave a window open for the next test.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // Saved lists as a user reaches them through the windows: a real click on the saved-list combo,
    // the save option shown on Create New's last page, and the start screen after OpenSaved.
    public class SavedListsWindowTests : IClassFixture<Installed>
    {
        /// <summary>
        /// Shared by xUnit across the whole class; only the save-as test reads its Sql.
        /// </summary>
        private readonly Installed installed;

        public SavedListsWindowTests(Installed installed) { this.installed = installed; }

        // Chooses a list as a real click does under Mono: the combo gets MouseDown, never MouseClick.
        private static void Click(Form form, string name)
        {
            ComboBox lists = Forms.Get<ComboBox>(form, "dd_SavedResults");
            // OnMouseDown is protected on Control, so it is reached by reflection; the args are
            // the left button, one click, at point (1, 1), with no wheel delta.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lists, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            // Closes any drop-down the mouse-down opened before the selection is set.
            lists.DroppedDown = false;
            // FindStringExact returns -1 when nothing matches, which clears the selection instead
            // of throwing, so a wrong name shows up as a wrong row count.
            lists.SelectedIndex = lists.FindStringExact(name);
        }

        private static int Rows(Form form)
        {
            // The grid's DataSource is cast to DataTable, so this throws if the form binds
            // anything else; the count is the table's rows, not the grid's.
            return ((DataTable)Forms.Get<DataGridView>(form, "dgv_OpenExist").DataSource).Rows.Count;
        }

        [Fact]
        public void A_clicked_saved_list_shows_its_records_in_create_new_and_open_saved()
        {
            // Both forms then look the list up as Public_Clicked, and each grid must show the same
            // 10 records.
            SavedListsTests.Save("Clicked");
            frm_CreateNew created = SavedListsTests.Open(true);
            try
            {
                Click(created, "Public_Clicked");
                Assert.Equal(10, Rows(created));
            }
            finally { SavedListsTests.Close(created); }

            OpenSaved form = SavedListsTests.OpenSaved();
            try
            {
                Click(form, "Public_Clicked");
                Assert.Equal(10, Rows(form));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void Create_new_save_as_follows_the_private_option_shown_on_its_last_page()
        {
            SavedListsTests.Save("Shown");
            frm_CreateNew created = SavedListsTests.Open(true);
            try
            {
                Click(created, "Public_Shown");
                // rad_Public is checked first and radioButton4 last, so the stored Status of
                // Private shows which of the two the save follows.
                Forms.Get<RadioButton>(created, "rad_Public").Checked = true;
                Forms.Get<RadioButton>(created, "radioButton4").Checked = true;
                Forms.Text(created, "txt_Save_Exist", "ShownCopy");
                Forms.ClickAnswering(created, "btn_SaveAs_Click");
            }
            finally { SavedListsTests.Close(created); }
            // The title is zAD_, then the current user with spaces removed, then the typed name; a
            // user "A B" gives zAD_AB_ShownCopy.
            string title = "zAD_" + BusinessLayer.str_CurrentUser.Replace(" ", "") + "_ShownCopy";
            Assert.Equal("Private", installed.Sql.Scalar("ElleDex_Trial", "SELECT Status FROM SavedExtractions WHERE TITLE = '" + title + "'"));
        }

        [Fact]
        public void Open_saved_from_the_command_line_hands_back_to_the_start_screen_after_back()
        {
            SavedListsTests.Save("Handed");
            using (frm_Navigation nav = new frm_Navigation { CmdBtnValue = "open", RdbtnValue = "elledex", RecType = "x" })
            {
                nav.Show();
                // DoEvents lets the load that runs on Show complete; by then the navigation form
                // is hidden and an OpenSaved form is open.
                Application.DoEvents();
                Assert.False(nav.Visible);
                // Last() takes the most recently opened OpenSaved.
                OpenSaved form = Application.OpenForms.OfType<OpenSaved>().Last();
                Click(form, "Public_Handed");
                // Back is clicked in the modal Create New opened from this form; the empty
                // callback does nothing more, and the next assert checks that the start screen
                // reappears.
                SavedListsTests.InModalCreateNew(form, "btn_Back_Click", back => { });
                Assert.True(nav.Visible);
            }
        }
    }
}
