/*
 * Builds and shows a small modal dialog in code. It holds an icon, a message, an optional
 * clickable link, a details box that "View Details" toggles, and a timer that closes the dialog by
 * itself. The dialog and timer live only for the call, and the button the user pressed comes back
 * as the result.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ElleDex
{
    /// <summary>
    /// A modal message box with the message, its details behind "View Details", a link (an e-mail
    /// address or a web address) and a close after the given number of seconds.
    /// </summary>
    public sealed class CustomMsgBox
    {
        /// <summary>
        /// Private so the class is used only through the static Show.
        /// </summary>
        private CustomMsgBox()
        {
        }

        public static DialogResult Show(string caption, string message, string details, Icon icon, string text, string link, int seconds)
        {
            Form frm = new Form();
            frm.Size = new Size(480, 220);
            frm.Text = caption;
            frm.ShowInTaskbar = false;
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;

            PictureBox pic = new PictureBox();
            pic.Location = new Point(8, 16);
            pic.Size = new Size(icon.Width, icon.Height);
            pic.Image = icon.ToBitmap();
            frm.Controls.Add(pic);

            Label lbl = new Label();
            lbl.Location = new Point(56, 16);
            lbl.Size = new Size(400, 80);
            lbl.Text = message;
            frm.Controls.Add(lbl);

            if (link != "")
            {
                LinkLabel lnk = new LinkLabel();
                lnk.Location = new Point(56, 100);
                lnk.Size = new Size(400, 20);
                lnk.Text = link;
                // A link with "@" and no "://" gets "mailto:" in front; a web address passes
                // through unchanged.
                lnk.LinkClicked += delegate { BusinessLayer.OpenAddress(link.Contains("@") && !link.Contains("://") ? "mailto:" + link : link); };
                frm.Controls.Add(lnk);
            }

            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.ReadOnly = true;
            txt.ScrollBars = ScrollBars.Vertical;
            // Sits below the 220-pixel form's visible area and starts hidden. Toggling it also
            // grows the form to 350 pixels so the box fits.
            txt.Location = new Point(8, 160);
            txt.Size = new Size(448, 120);
            txt.Text = details;
            txt.Visible = false;
            frm.Controls.Add(txt);

            Button btnDetails = new Button();
            btnDetails.Text = "View Details";
            btnDetails.Location = new Point(290, 128);
            btnDetails.Size = new Size(85, 23);
            // Disabled when there are no details to show.
            btnDetails.Enabled = details != "";
            btnDetails.Click += delegate
            {
                txt.Visible = !txt.Visible;
                frm.Height = txt.Visible ? 350 : 220;
            };
            frm.Controls.Add(btnDetails);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(381, 128);
            btnOK.Size = new Size(75, 23);
            frm.Controls.Add(btnOK);
            frm.AcceptButton = btnOK;

            Timer timer = new Timer();
            // A 60-second delay becomes 60000 ms. A Windows Forms Timer rejects an interval below
            // 1, so seconds must be positive. A timed close ends ShowDialog with Cancel rather
            // than OK.
            timer.Interval = seconds * 1000;
            timer.Tick += delegate { timer.Stop(); frm.Close(); };
            timer.Start();

            DialogResult result = frm.ShowDialog();
            // A form shown with ShowDialog isn't disposed when it closes, so it and the timer are
            // disposed here after the result is read.
            timer.Dispose();
            frm.Dispose();
            return result;
        }
    }
}
