using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    // The installation on the sample data, with frm_SegmentFlow opened as frm_Navigation opens it
    // for the command line "new#em#x".
    public sealed class SegmentFlow : IDisposable
    {
        public readonly Installed Installed = new Installed();
        public readonly frm_SegmentFlow Form;

        public SegmentFlow()
        {
            frm_Navigation nav = new frm_Navigation();
            nav.CmdBtnValue = "new";
            nav.RdbtnValue = "em";
            Forms.ClickAnswering(nav, "frm_Navigation_Load");
            Form = Application.OpenForms.OfType<frm_SegmentFlow>().Last();
        }

        public StandIn Sql { get { return Installed.Sql; } }

        public object Scalar(string sql)
        {
            return Sql.Scalar(BusinessLayer.str_Database, sql);
        }

        public void Dispose()
        {
            Form.Dispose();
            Installed.Dispose();
        }
    }

    public class SegmentFlowTests : IClassFixture<SegmentFlow>
    {
        private readonly SegmentFlow flow;
        private readonly frm_SegmentFlow form;

        public SegmentFlowTests(SegmentFlow flow)
        {
            this.flow = flow;
            form = flow.Form;
        }

        private T Get<T>(string name)
        {
            return Forms.Get<T>(form, name);
        }

        // The first page's radio, then Next.
        private List<string> Open(string radio)
        {
            Forms.Click(form, "btn_Previous1_Click");
            Get<RadioButton>(radio).Checked = true;
            return Forms.ClickAnswering(form, "btn_Next_Click");
        }

        private static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void Dynamic_segmentation_opens_with_its_trees_and_code_counts()
        {
            Assert.Empty(Open("rad_Main_DSM"));
            Assert.Empty(Open("rad_Main_DSM"));
            Assert.Equal("Dynamic Segmentation Management", form.Text);
            Assert.Equal(new[] { "(Last purchase date)", "(Number of purchases)", "(Total spend)", "(Preferred contact method)", "(Age)", "(Household income)" }, Texts(Get<TreeView>("tvw_SgmtValue").Nodes));
            Assert.Equal(6, Get<TreeView>("tvw_VCC").Nodes.Count);
            TreeView drilldown = Get<TreeView>("tvw_Drilldown");
            Assert.Equal(new[] { "dbo.CustomerProfile" }, Texts(drilldown.Nodes));
            Assert.Equal(8, drilldown.Nodes[0].Nodes.Count);
        }
    }
}
