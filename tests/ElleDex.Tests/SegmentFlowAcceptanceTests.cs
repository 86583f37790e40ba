/*
 * Checks two findings of the Segment Flow acceptance try against the shared SegmentFlow fixture.
 * Ticking a code a second time on the delete grid must still delete it, and Previous on a form
 * opened from the command line must bring frm_Navigation back. The first test inserts its own
 * category, code and criterion rows, so the form's trees can find TICKME without a segment having
 * been saved.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // What the acceptance try of Segment Flow found through its windows.
    public class SegmentFlowAcceptanceTests : IClassFixture<SegmentFlow>
    {
        /// <summary>
        /// One form and one database serve the whole class, so rows one test inserts stay visible
        /// to the others.
        /// </summary>
        private readonly SegmentFlow flow;

        public SegmentFlowAcceptanceTests(SegmentFlow flow)
        {
            this.flow = flow;
        }

        [Fact]
        public void A_code_ticked_again_on_the_delete_grid_is_deleted()
        {
            frm_SegmentFlow form = flow.Form;
            // The master row puts TICKME under category TICKS in the category tree, and the
            // criterion row gives it a record query.
            flow.Scalar("INSERT INTO SegmentationMaster (Category, SegmentCode, SegmentDescription) VALUES ('TICKS', 'TICKME', 'Ticked')");
            flow.Scalar("INSERT INTO Tbl_CodeCriteria (Category, Code, Criteria) VALUES ('TICKS', 'TICKME', 'Select AR_URN From MR_Segmentation')");
            Forms.Get<RadioButton>(form, "rad_Main_DSM").Checked = true;
            // Next, with the main DSM radio checked, moves to the segmentation page;
            // ClickAnswering answers any message the handler shows.
            Forms.ClickAnswering(form, "btn_Next_Click");
            Forms.Get<RadioButton>(form, "rad_Delete").Checked = true;
            // Checked alone does not raise Click, so the handler that switches the page into
            // delete mode is called directly.
            Forms.Click(form, "rad_Delete_Click");
            TreeView tree = Forms.Get<TreeView>(form, "tvw_SgmtCategory");
            // Searches only second-level nodes, the codes under their categories; Single throws
            // unless exactly one of them is tagged TICKME.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Tag.ToString() == "TICKME");
            // Calling the DragEnter handler with the node's text stands for the drop; the args
            // allow Move and start with an effect of None.
            Forms.Click(form, "dgv_Delete_DragEnter", new DragEventArgs(new DataObject(DataFormats.Text, tree.SelectedNode.Text), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None));
            // Mono's check box shows only a true value ticked, and keeps true or false when clicked.
            DataGridViewCell tick = Forms.Get<DataGridView>(form, "dgv_Delete").Rows[0].Cells[0];
            Assert.Equal(true, tick.Value);
            // Setting false and then true reproduces a user unticking and ticking again, and the
            // value ends up true as before.
            tick.Value = false;
            tick.Value = true;
            Assert.Equal(new[] { "Do you want to delete selected codes", "Selected Records deleted successfully" }, Forms.ClickAnswering(form, "btn_Delete_Click"));
            // Scalar's COUNT comes back as an int, so it is compared with 0 directly.
            Assert.Equal(0, flow.Scalar("SELECT COUNT(*) FROM SegmentationMaster WHERE SegmentCode = 'TICKME'"));
        }

        [Fact]
        public void Navigation_on_a_segment_flow_opened_from_the_command_line_returns_to_the_start_screen()
        {
            using (frm_Navigation nav = new frm_Navigation())
            {
                // These are the values the command line "new#em#x" sets.
                nav.CmdBtnValue = "new";
                nav.RdbtnValue = "em";
                nav.Show();
                Application.DoEvents();
                // Showing the navigation form with these values hides it and opens a
                // frm_SegmentFlow.
                Assert.False(nav.Visible);
                // Previous on the first page is the navigation under test; the newest
                // frm_SegmentFlow is the one just opened.
                Forms.Click(Application.OpenForms.OfType<frm_SegmentFlow>().Last(), "btn_Main_Previous_Click");
                Assert.True(nav.Visible);
            }
        }
    }
}
