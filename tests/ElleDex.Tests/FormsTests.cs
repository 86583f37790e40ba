/*
 * Builds each listed form with Activator.CreateInstance, checks it has controls and disposes it,
 * then checks that Configuration's tabControl1, found by name anywhere in its control tree, holds
 * 13 tab pages.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    public class FormsTests
    {
        [Fact]
        public void Every_form_constructs_with_its_controls_and_resources()
        {
            Type[] forms = { typeof(Configuration), typeof(frm_Navigation), typeof(frm_CreateNew), typeof(frm_SegmentFlow), typeof(OpenSaved), typeof(frm_ImportCompare), typeof(frm_RecordComms) };
            foreach (Type type in forms)
                using (Form form = (Form)Activator.CreateInstance(type))
                    Assert.NotEmpty(form.Controls);
            using (Configuration config = new Configuration())
                Assert.Equal(13, ((TabControl)config.Controls.Find("tabControl1", true)[0]).TabPages.Count);
        }
    }
}
