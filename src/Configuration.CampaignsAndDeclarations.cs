/*
 * Keeps the configuration form's shared static settings and drives a cascade of combo boxes that
 * pick a server, then a database, then a table, then two columns of that table. Choosing a new
 * item higher up empties the text and bound list of every box below it. Each lower box loads its
 * list when it gets focus or is clicked. The database and column boxes load only while their list
 * is empty, while the table box reloads on every entry. Loading the database list also leaves a
 * connection string in the public static ConnString.
 */
using System;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elledex.BL.Util;  
using System.Security;
using System.Security.Cryptography;
using System.Collections;



namespace ElleDex
{
 public partial class Configuration : System.Windows.Forms.Form
    {
        #region AppSpecific_Declarations


        public static bool bl_SetServerConnection = false;

        /// <summary>
        /// Parsed once, when the type is initialised, from the product version string.
        /// System.Version throws if that string is not in major.minor[.build[.revision]] form, and
        /// that would fail the class's static initialisation.
        /// </summary>
        public static System.Version vrs = new System.Version(Application.ProductVersion);
        public static string str_DB = "";

        public static string str_KeyCode = "";

        public static string str_Server_Mode = "";



        public static string str_Configure = "";

        public static bool Bool_ImportInclude = true;
        public static bool Bool_ImportOption = true;
        public static bool Bool_ImportExclude = true;
        public static bool Bool_ZeroCounts = false;
        public static bool str_UserType = false;

        public static string Str_MRS_DBN = "";
        public static string Str_SGM_DBN = "";
        public static bool b_Exit = false;


        /// <summary>
        /// Clears the database, table and both column boxes, text first and then DataSource, so a
        /// list loaded for the old server cannot be picked. With the bound lists emptied, the
        /// Items.Count == 0 checks in the Enter handlers reload them on the next focus.
        /// </summary>
        private void cmb_CNServer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cmb_CNDatabase.Text = "";


            cmb_CNTable.Text = "";


            cmb_CNid.Text = "";


            cmb_CN.Text = "";

            cmb_CNDatabase.DataSource = null;

            cmb_CNTable.DataSource = null;

            cmb_CNid.DataSource = null;

            cmb_CN.DataSource = null;





        }
        /// <summary>
        /// Same cascade one level down: the database choice stays, and the table box and both
        /// column boxes are emptied.
        /// </summary>
        private void cmb_CNDatabase_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            cmb_CNTable.Text = "";


            cmb_CNid.Text = "";


            cmb_CN.Text = "";


            cmb_CNTable.DataSource = null;

            cmb_CNid.DataSource = null;

            cmb_CN.DataSource = null;

        }
        /// <summary>
        /// Only the two column boxes depend on the table, so only they are emptied.
        /// </summary>
        private void cmb_CNTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {


            cmb_CNid.Text = "";


            cmb_CN.Text = "";


            cmb_CNid.DataSource = null;

            cmb_CN.DataSource = null;
        }



        
        /// <summary>
        /// Loads database names only while the list is empty. The query runs against master on the
        /// typed server with the SQL login held in BusinessLayer. Any failure, such as an
        /// unreachable server or a bad login, is shown in a message box and leaves the list empty,
        /// so the next focus tries again.
        /// </summary>
        private void cmb_CNDatabase_Enter(object sender, System.EventArgs e)
        {

            if (cmb_CNDatabase.Items.Count == 0)
            {
                try
                {
                    // The string goes into the static ConnString rather than a local, so it
                    // outlives this call.
                    ConnString = "Data Source=" + cmb_CNServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;


                    cmb_CNDatabase.DataSource = PopulateDBName(ConnString);

                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);

                }
            }

        }

        /// <summary>
        /// Clicking a box that already has focus raises no Enter event, so clicks go through the
        /// same loader.
        /// </summary>
        private void cmb_CNDatabase_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            cmb_CNDatabase_Enter(sender, e);

        }



        
        /// <summary>
        /// Both server and database must be filled in first; otherwise a message is shown and
        /// nothing loads.
        /// </summary>
        private void cmb_CNTable_Enter(object sender, System.EventArgs e)
        {
            if (cmb_CNServer.Text.Trim() == "" || cmb_CNDatabase.Text.Trim() == "")
            {

                MessageBox.Show("Please first enter Server and Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;


            }
            string[] lst_Values;
            string str_QryValue = "";
            // dl_GetTables returns the names as one comma-separated string. For example, "T1,T2"
            // becomes two items, and an empty result becomes a single blank item.
            str_QryValue = DbLayer.dl_GetTables(cmb_CNServer.Text.Trim(), cmb_CNDatabase.Text.Trim());
            lst_Values = new String[str_QryValue.Length];
            lst_Values = str_QryValue.Split(',');
            // Clone binds a separate copy of the array to the box.
            cmb_CNTable.DataSource = lst_Values.Clone();
            
            
                
            

        }

        private void cmb_CNTable_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            cmb_CNTable_Enter(sender, e);

        }




        
        /// <summary>
        /// Does nothing until server, database and table are all set. It loads only while the list
        /// is empty, so a fresh column list needs a table, database or server change, which nulls
        /// the DataSource.
        /// </summary>
        private void cmb_CNid_Enter(object sender, System.EventArgs e)
        {
            if (cmb_CNServer.Text.Trim() == "" || cmb_CNDatabase.Text.Trim() == "" ||(cmb_CNTable.Text.Trim() == ""))
            {
                return;
            }
            string[] lst_Values;

            String str_QryValue = "";

            if (cmb_CNid.Items.Count == 0)
            {
                try
                {
                    // bl_GetCols returns the column names comma-separated, and they are split the
                    // same way as the table list.
                    str_QryValue = bl_GetCols(cmb_CNServer.Text.Trim(), cmb_CNDatabase.Text.Trim(), cmb_CNTable.Text.Trim());


                    lst_Values = new String[str_QryValue.Length];

                    lst_Values = str_QryValue.Split(',');

                    cmb_CNid.DataSource = lst_Values.Clone();


                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }

        }
        private void cmb_CNid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            cmb_CNid_Enter(sender, e);
        }




        
        /// <summary>
        /// Loads the same column list as cmb_CNid into a second box, so the two selections can name
        /// different columns of one table.
        /// </summary>
        private void cmb_CN_Enter(object sender, System.EventArgs e)
        {
            if (cmb_CNServer.Text.Trim() == "" || cmb_CNDatabase.Text.Trim() == "" || (cmb_CNTable.Text.Trim() == ""))
            {
                return;
            }
            string[] lst_Values;
            String str_QryValue = "";
            if (cmb_CN.Items.Count == 0)
            {
                try
                {
                    str_QryValue = bl_GetCols(cmb_CNServer.Text.Trim(), cmb_CNDatabase.Text.Trim(), cmb_CNTable.Text.Trim());


                    lst_Values = new String[str_QryValue.Length];

                    lst_Values = str_QryValue.Split(',');

                    cmb_CN.DataSource = lst_Values.Clone();

                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void cmb_CN_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            cmb_CN_Enter(sender, e);
        }


        private void pb_CNInformation_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("ElleDex needs to update\r\nyour Campaigns table.\r\nTo do this, you need to tell ElleDex the location of your Campaign records\r\n and the fields that need to be updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


        public static string TARGETDBNAME = "";
        public static string TARGETSERVERNAME = "";
        public static string TARGETUSERNAME = "";
        public static string TARGETPASSWORD = "";

        public static string TARGETAUTHMODE = "";
        public static string TARGETSQLUSER = "";
        public static string TARGETSQLPWD = "";
        public static string EXISTINGDB = "";
        public static bool SQLEXISTS = false;
        public static string DBCHANGEFLAG = "";
        public static string EXISTINGUSER = "";
        public static string FINISHFLAG = "";
        public static string ENCRLICENSEKEY = "";
        public static string kt = "";
        public static string ConnString = "";



        #endregion
        /// <summary>
        /// Win32 SetWindowPos special handle values: -1 places a window in the topmost band and -2
        /// takes it out.
        /// </summary>
        static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        /// <summary>
        /// Mirrors the Win32 SERVER_INFO_100 record: platform id, then the server name as a pointer
        /// to a UTF-16 string. The field order must stay as it is so the marshalled layout matches
        /// the native one.
        /// </summary>
        public struct _SERVER_INFO_100
        {
            internal Int32 sv100_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string sv100_name;
        }
        #region General_Declarations

        public static bool IsInstall = false;

        public static string str_LocalServer = "";

        public static string Cell_Value = "";

        public static string[] str_ArrWinUsers = null;

        public static string g_DB = "", g_Server = "", g_Con = "";

        #endregion


        private enum SqlConnectionOwnership
        {
            Internal,
            External
        }
        /// <summary>
        /// Synchronized wraps the table so that single reads and writes are thread-safe. Being
        /// static, this one cache is shared by every instance of the form.
        /// </summary>
        private static Hashtable paramCache = Hashtable.Synchronized(new Hashtable());


    }
}
