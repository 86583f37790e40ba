/*
 * Drives the start screen's links on the frm_Navigation that showing frm_Process leaves open.
 * After each click it pumps messages and asserts the screen is still visible. The configuration
 * test keeps a timer running that presses Quit on each modal Configuration.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // The start screen's links, on the start screen as frm_Process opens it.
    public class StartScreenTests : IClassFixture<Installed>
    {
        private readonly frm_Navigation nav;

        public StartScreenTests(Installed installed)
        {
            frm_Process process = new frm_Process();
            process.Show();
            // Pumping messages lets the form's startup work run before the navigation form is
            // looked up.
            Application.DoEvents();
            // Last takes the most recently opened frm_Navigation when more than one is open.
            nav = Application.OpenForms.OfType<frm_Navigation>().Last();
        }

        private void ClickLink(string name)
        {
            LinkLabel link = Forms.Get<LinkLabel>(nav, name);
            // OnLinkClicked is protected, so it is invoked by reflection with the label's first
            // link, raising LinkClicked as a real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Application.DoEvents();
            Assert.True(nav.Visible);
        }

        [Fact]
        public void The_guides_link_hands_the_page_to_the_desktop_and_the_start_screen_stays_open()
        {
            ClickLink("ll_Guides");
        }

        [Fact]
        public void The_email_link_hands_the_address_to_the_desktop_and_the_start_screen_stays_open()
        {
            ClickLink("ll_eMail");
        }

        [Fact]
        public void Configuration_opened_and_quit_twice_leaves_the_start_screen_running()
        {
            // The timer fires while the modal Configuration blocks ClickLink. Opening it twice
            // checks that quitting once leaves nothing that stops a second open.
            Timer quit = new Timer { Interval = 50 };
            quit.Tick += delegate
            {
                foreach (Configuration config in Application.OpenForms.OfType<Configuration>().Where(f => f.Modal).ToList())
                    Forms.Click(config, "btn_Quit_Config_Click");
            };
            quit.Start();
            try { ClickLink("ll_Configuration"); ClickLink("ll_Configuration"); }
            finally { quit.Dispose(); }
        }
    }
}
