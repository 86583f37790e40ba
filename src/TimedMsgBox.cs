/*
 * Shows a fixed-size modal dialog with an icon on the left and the text to its right, returning
 * the result of ShowDialog. The form is held in a static field so the static Close method, whose
 * signature matches EventHandler, can close the current dialog from an event handler. Close needs
 * Show to have run first, because frm is null until then.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ElleDex
{
    /// <summary>
    /// Summary description for MessageBox.
    /// </summary>
    public sealed class TimedMsgBox 
    {
        /// <summary>
        /// private constructor so no instances get made.
        /// </summary>
        private TimedMsgBox()
        {
        }

        /// <summary>
        /// Only the latest dialog is held; each Show replaces it.
        /// </summary>
        private static Form frm;
        private static string detailsStore;
        private static TextBox txt;
        public static string lbltxt;

        /// <summary>
        /// Show Function.
        /// </summary>
        /// <param name="caption">Caption</param>
        /// <param name="text">text to display</param>
        /// <param name="icon">icon resource handle</param>
        /// <returns>what was pressed</returns>
        public static DialogResult Show(
            string caption, string text, 
            Icon icon)
        {
            frm = new Form();
            frm.Size = new Size(400, 200);
            frm.Text = caption;
            frm.ShowInTaskbar = false;
            // The dialog has no buttons and no control box, so it normally ends through Close.
            frm.ControlBox = false;
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;

            PictureBox pic = new PictureBox();
            pic.Location = new System.Drawing.Point(8, 16);
            pic.Size = new Size(icon.Width, icon.Height);
            pic.Image = icon.ToBitmap();
            frm.Controls.Add(pic);

            Label lbl = new Label();
            // The label fills the client area to the right of the icon with 8-pixel gaps; e.g. a
            // 32-pixel icon ends at x = 40, so the label starts at x = 48.
            lbl.Location = new System.Drawing.Point(pic.Right + 8, 16);
            lbl.Size = new Size(frm.ClientSize.Width - pic.Right - 16, frm.ClientSize.Height - 32);
            lbl.Text = text;
            frm.Controls.Add(lbl);

            return frm.ShowDialog();
        }

        /// <summary>
        /// Close the Form
        /// </summary>
        public static void Close(object sender, EventArgs e)
        {
            frm.Close();
        }
    }
}
