using System;
using System.Windows.Forms;

namespace ElleDex
{
    /// <summary>
    /// The form Program.Main runs when no arguments are given: it opens the start screen and the
    /// program ends with it (frm_Navigation's FormClosed exits the application).
    /// </summary>
    public class frm_Process : Form
    {
        public frm_Process()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Size = new System.Drawing.Size(1, 1);
            this.Shown += new EventHandler(frm_Process_Shown);
        }

        private void frm_Process_Shown(object sender, EventArgs e)
        {
            this.Hide();
            new frm_Navigation().Show();
        }
    }
}
