using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    public class CreateNewTests : IClassFixture<Installed>
    {
        private readonly Installed installed;

        public CreateNewTests(Installed installed)
        {
            this.installed = installed;
        }

        // frm_CreateNew as the start screen's Next opens it on Record Selection.
        private static frm_CreateNew Open()
        {
            frm_CreateNew form = new frm_CreateNew();
            form.tabControl1.SelectedTab = form.tabPage1;
            Assert.Empty(Forms.ClickAnswering(form, "frm_CreateNew_Load"));
            return form;
        }

        private static TreeNode Node(frm_CreateNew form, string tree, string text)
        {
            return Forms.Get<TreeView>(form, tree).Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text.StartsWith(text));
        }

        // Drags a tree node onto a grid: the grid's DragEnter adds the rows.
        private static void Drag(frm_CreateNew form, string tree, string text, string grid)
        {
            TreeNode node = Node(form, tree, text);
            node.TreeView.SelectedNode = node;
            form.GetType().GetMethod(grid + "_DragEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, new DragEventArgs(new DataObject(node.ToString()), 0, 0, 0, DragDropEffects.All, DragDropEffects.None) });
        }

        private static List<string> Rows(DataGridView grid, params int[] columns)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToList();
        }

        [Fact]
        public void Dragging_a_category_or_a_code_adds_a_row_per_code_with_its_gross_count()
        {
            frm_CreateNew form = Open();
            Drag(form, "tvw_SgmtCategory", "REGION", "dg_Include");
            Drag(form, "tvw_SgmtCategory", "BOOK", "dg_Exclude");
            Assert.Equal(new List<string> { "1|REGION|MID|Midlands|10", "2|REGION|NTH|North|9", "3|REGION|STH|South|11" }, Rows(Forms.Get<DataGridView>(form, "dg_Include"), 0, 2, 3, 4, 5));
            Assert.Equal(new List<string> { "INTERESTS|BOOK|Reads books|6" }, Rows(Forms.Get<DataGridView>(form, "dg_Exclude"), 0, 1, 2, 3));
        }
    }
}
