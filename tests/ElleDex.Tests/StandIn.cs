/*
 * Gives tests their own database server process and a reflective handle on forms. StandIn picks a
 * free loopback port and finds the solution root. It then launches the server through dotnet and
 * waits for its first output line, serves connection strings and scalar queries, and Dispose ends
 * the process and removes its data. Forms sets control texts and invokes private handlers by
 * reflection. ClickAnswering closes modal dialogs from a timer while a handler is blocked in them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace ElleDex.Tests
{
    // Starts the SQL Server stand-in (stubs/SqlServer) on a free port of 127.0.0.1, with its own data folder.
    public sealed class StandIn : IDisposable
    {
        public const string User = "sa";
        public const string Password = "Test-Pass1";
        public readonly string Server;
        /// <summary>
        /// A GUID-named folder under the temp path keeps each instance's data apart; Dispose
        /// deletes it.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "elledex-sql-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public StandIn()
        {
            // Binding to port 0 lets the operating system choose an unused port; the listener is
            // stopped at once so the server can bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the folder holding ElleDex.sln. TrimEnd drops the
            // trailing separator so each GetDirectoryName really climbs one level; otherwise
            // "a/b/" would give "a/b" again.
            while (!File.Exists(Path.Combine(root, "ElleDex.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll") + "\" --port " + port + " --data \"" + data + "\" --password " + Password);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Blocks until the server prints its first line, so queries made after construction do
            // not race its startup.
            process.StandardOutput.ReadLine();
            // Host and port joined by a comma, the form the SQL client expects.
            Server = "127.0.0.1," + port;
        }

        // The connection string the program itself builds (frm_Navigation_Load).
        public string ConnectionString(string database)
        {
            return "workstation id=" + Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + User + ";password=" + Password + ";server=" + Server + ";persist security info=False;initial catalog=" + database;
        }

        public object Scalar(string database, string sql)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString(database)))
            {
                con.Open();
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows.
                return new SqlCommand(sql, con).ExecuteScalar();
            }
        }

        public void Dispose()
        {
            // Pools are cleared before the kill so no pooled connection outlives the server. The
            // wait lets the process release its files before the folder is deleted.
            SqlConnection.ClearAllPools();
            process.Kill();
            process.WaitForExit();
            Directory.Delete(data, true);
        }
    }

    // Reaches the forms' private controls and handlers, and answers their modal dialogs.
    public static class Forms
    {
        public static T Get<T>(object form, string name)
        {
            // Finds a field whatever its access or whether it is static; an unknown name leaves
            // GetField returning null, and GetValue then throws NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(form);
        }

        public static void Text(object form, string control, string text)
        {
            Get<Control>(form, control).Text = text;
        }

        public static void Click(object form, string handler, EventArgs args = null)
        {
            try
            {
                // Handlers receive a null sender and EventArgs.Empty unless arguments are passed.
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, new object[] { null, args ?? EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception instead of the reflection wrapper, at the
                // cost of its original stack trace.
                throw e.InnerException;
            }
        }

        // Runs a handler while a timer closes each modal dialog it opens (with the answer given, if any), and returns the texts of those dialogs.
        public static List<string> ClickAnswering(object form, string handler, EventArgs args = null, DialogResult answer = DialogResult.None)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks through the message loop that a modal dialog runs, so it
            // still fires while Click is blocked inside the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToList copies the list first because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (System.Windows.Forms.Form dialog in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Uses a private msgbox_text field when the dialog type has one, otherwise the
                    // dialog's caption.
                    texts.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                    // Setting DialogResult ends the modal loop with that answer; with None the
                    // dialog is simply closed.
                    if (answer != DialogResult.None) dialog.DialogResult = answer; else dialog.Close();
                }
            };
            timer.Start();
            try { Click(form, handler, args); }
            finally { timer.Dispose(); }
            return texts;
        }
    }
}
