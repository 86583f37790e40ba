//Namespaces for Configuration

#region Namespaces

using System;
using Microsoft.ApplicationBlocks.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;


#endregion Namespaces

#region ElleDex
using ElleDex;
#endregion ElleDex

namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    {
        /// <summary>
        /// This procedure opens Connection
        /// <param name="Conn_String"></param>
        /// <returns></returns>
        /// </summary>
        /// 
        public SqlConnection Open_Connection(string Conn_String)
        {
            // Opens a new connection from the given string and stores it in the shared con field,
            // which RollBack, Configuration_Load and Save_ImpConfig then use. If the constructor
            // or Open throws, the whole process ends with exit code 0 instead of returning, so
            // callers only ever get back an open connection.
            try
            {
                con = new SqlConnection(Conn_String);
                con.Open();
            }
            catch
            {
                if (con == null || con.State != ConnectionState.Open)
                {
                    System.Environment.Exit(0);
                }
            }
            return con;

        }


        #region Retrieve Network Computers
        /// <summary>
        /// Enumerates the computers that NetServerEnum reports, collects their names into servers,
        /// and returns true only when one of them matches ServerName without regard to case. Any
        /// exception during enumeration gives false.
        /// </summary>
        public bool getNetworkComputers(string ServerName)
        {
            // Names are gathered first and compared afterwards, so the native buffer is freed
            // before the comparison loop runs.
            System.Collections.ArrayList servers = new System.Collections.ArrayList();
            int FilterFlags = 1;
            int FilterFlags1 = 2;
            IntPtr buffer = IntPtr.Zero;
            IntPtr tmpBuffer = IntPtr.Zero;
            int entriesRead = 0;
            int totalEntries = 0;
            int resHandle = 0;
            int sizeofINFO = Marshal.SizeOf(typeof(_SERVER_INFO_100));
            int ret;
            _SERVER_INFO_100 svrInfo;
            try
            {
                // The two filter flags are combined with bitwise OR, so one call asks for both
                // kinds of entry. A nonzero return code skips the loop, leaves servers empty and
                // leads to false.
                ret = NetServerEnum(null, 100, ref buffer, -1, out entriesRead, out totalEntries, FilterFlags | FilterFlags1, null, out resHandle);

                if (ret == 0)
                {
                    for (int i = 0; i < totalEntries; i++)
                    {
                        // The offset is computed as a 64-bit value, so the address is kept whole
                        // on a 64-bit process; each entry is sizeofINFO bytes past the previous one, e.g.
                        // entry 3 starts at buffer + 3 * sizeofINFO.
                        tmpBuffer = new System.IntPtr(buffer.ToInt64() + ((long)i * sizeofINFO));
                        // Each entry is copied out of native memory into a managed struct, and
                        // only its name field is kept.
                        svrInfo = (_SERVER_INFO_100)Marshal.PtrToStructure(tmpBuffer, typeof(_SERVER_INFO_100));
                        servers.Add(svrInfo.sv100_name);
                    }
                }
            }
            catch (Exception)
            {
                return(false);
            }
            finally
            {
                // The finally block frees the buffer on success, on a nonzero return code and
                // after an exception, so the native buffer is released on every path.
                NetApiBufferFree(buffer);                
            }
            for (int j = 0; j < servers.Count; j++)
            {                
                // Both sides are upper-cased, so "sqlhost" matches "SQLHOST". A null ServerName
                // throws here, because this loop is outside the try block.
                if (servers[j].ToString().ToUpper() == ServerName.ToUpper())
                {
                    return (true);
                }
            }
            return (false);
        }
        #endregion Retrieve Network Computers

        #region Roll Back Stage
        /// <summary>
        /// Undoes an installation in a fixed order. First it ends the sessions on the target
        /// database, then it drops the database only if it was newly created, then it drops the
        /// login, and finally it deletes server.ini next to the executable. A failure to open the
        /// connection, or a failed drop, stops the sequence early, so the later steps are skipped.
        /// </summary>
        public void RollBack()
        {
            // Sessions are killed first because SQL Server refuses to drop a database that still
            // has connections open on it.
            Dropconnection();
            try
            {
                // Opening is skipped if con is already open; it fails if con has no connection
                // string, and in that case the rollback stops before anything is dropped.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
            }
            catch (SqlException)
            {
                return;
            }
            catch (InvalidOperationException)
            {
                return;
            }
            // One command object is reused for the database drop, and a fresh one is created for
            // the login step.
            SqlCommand com = new SqlCommand();
            
            // Only the exact string "FALSE" triggers the drop, so any other value, including null,
            // keeps the database.
            if (EXISTINGDB == "FALSE")
            {
                try
                {
                    com.Connection = con;
                    com.CommandType = CommandType.Text;
                    // Any closing bracket in the name is doubled so the name stays inside the
                    // delimiters, e.g. a]b becomes [a]]b]. A null name becomes the empty string.
                    com.CommandText = "Drop database [" + (TARGETDBNAME ?? "").Replace("]", "]]") + "]";
                    com.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                    // If the drop fails, the method returns before the login and ini steps run.
                    return;
                }
            }
            try
            {
                // The batch switches to master before calling the procedure. The login name is
                // passed as a parameter, not concatenated into the text.
                string strSql = " use Master   ";
                strSql += " EXEC sp_droplogin @loginame";
                com = new SqlCommand();
                com.Connection = con;
                com.CommandType = CommandType.Text;
                com.CommandText = strSql;
                com.Parameters.AddWithValue("@loginame", TARGETUSERNAME);
                // Errors from dropping the login are swallowed, so a missing login does not stop
                // the ini deletion.
                com.ExecuteNonQuery();
            }
            catch (SqlException)
            {
            }
            try
            {
                string strPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                strPath = strPath.Replace("file:///", "");
                strPath = strPath.Substring(0, strPath.LastIndexOf("/"));
                strPath += @"\server.ini";
                // File.Delete does not throw when the file is missing, and any other error is
                // ignored by the empty catch.
                File.Delete(strPath);
            }
            catch (Exception)
            {

            }         
        }

        #endregion Roll Back Stage

        #region Drop connection

        /// <summary>
        /// This function drops all the connection of the
        /// Target database.
        /// </summary>
        
        //This function drops all the connection of the Target database.
        public void Dropconnection()
        {
            // A master connection string is built from the target settings. SQL authentication is
            // used only when TARGETAUTHMODE is exactly "SQL"; every other value uses Windows
            // integrated security.
            string strSql = "";
            if (TARGETAUTHMODE == "SQL")
            {
                strSql = "Data Source=" + TARGETSERVERNAME + ";Initial Catalog=master;User=" + TARGETSQLUSER + ";password=" + TARGETSQLPWD;
            }
            else
            {
                strSql = "Data Source=" + TARGETSERVERNAME + ";Initial Catalog=master;Integrated Security=SSPI;";
            }
            // masterCon is never opened explicitly. SqlDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            SqlConnection masterCon = new SqlConnection(strSql);
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = masterCon;
                cmd.CommandType = CommandType.Text;
                // sp_who2 returns one row per session, with the session id in SPId and the current
                // database in DBName. These two columns are what the loop reads.
                cmd.CommandText = "Exec sp_who2";
                SqlDataAdapter dataadapter = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                dataadapter.Fill(ds);
                // The kills go through a second connection on the same string, because the first
                // one is left closed by Fill.
                SqlConnection objconnection = new SqlConnection(strSql);
                try
                {
                    objconnection.Open();
                }
                catch (SqlException)
                {
                    // If the second connection cannot open, no session is killed and the method
                    // returns quietly.
                    return;
                }
                cmd = new SqlCommand();
                if ((ds.Tables.Count > 0))
                {
                    if ((ds.Tables[0].Rows.Count > 0))
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Matching is case-insensitive. If TARGETDBNAME is null, this throws,
                            // and the outer catch ends the whole loop without killing anything
                            // further.
                            if ((ds.Tables[0].Rows[i]["DBName"].ToString().ToUpper() == TARGETDBNAME.ToUpper()))
                            {
                                try
                                {
                                    cmd.Connection = objconnection;
                                    cmd.CommandType = CommandType.Text;
                                    // The id is concatenated into a KILL statement. Failures for
                                    // single sessions, such as trying to kill the current session,
                                    // are ignored so the loop moves on to the next row.
                                    cmd.CommandText = "Kill " + ds.Tables[0].Rows[i]["SPId"].ToString();
                                    cmd.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Drop connection
        #region Prepare Welcome Screen

        private frm_Navigation frmNav = new frm_Navigation();
        private DatabaseLayer DbLayer = new DatabaseLayer();

        #endregion Prepare Welcome screen

        #region Variables
        ComboBox cmb = new ComboBox();
        /// <summary>
        /// Progress markers are kept as strings that start at "NO", not as bools.
        /// </summary>
        string DatabaseCreated = "NO";
        string ScriptRun = "NO";
        string UserCreated = "NO";
        string addUser = "NO";
        string makeOwner = "NO";
        string LicenseInfo = "NO";
        System.Data.DataSet DsDB = new System.Data.DataSet();
        System.Data.DataSet DsDBUser = new System.Data.DataSet();
        string serverIni = "";
        #endregion Variables

        public Configuration()
        {
            // InitializeComponent must run first, because MatchMonoEvents walks the controls it
            // creates.
            InitializeComponent();           
            // Mono's ComboBox raises Click, not MouseClick, when its text or arrow is clicked, and its
            // DataGridView deletes the selected rows on Delete even when a KeyDown handler suppressed it.
            if (Type.GetType("Mono.Runtime") != null) MatchMonoEvents(Controls);
        }

        /// <summary>
        /// Walks the control tree depth-first, recursing into each control's children, and adds the
        /// Mono-specific handlers to each ComboBox whose style is not DropDownList and to each
        /// DataGridView.
        /// </summary>
        private static void MatchMonoEvents(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // The Click handler invokes the protected OnMouseClick through reflection with a
                // left-button, single-click argument. This way the form's MouseClick handlers,
                // such as cmb_ImpServer_MouseClick, also fire.
                if (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
                    c.Click += (s, e) => typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(s, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                // Runs after the form's own KeyDown handler; with no row selected Mono deletes none.
                if (c is DataGridView)
                    c.KeyDown += (s, e) => { if (e.SuppressKeyPress) ((DataGridView)s).ClearSelection(); };
                // The recursion reaches controls inside group boxes and tab pages, not only those
                // directly on the form.
                MatchMonoEvents(c.Controls);
            }
        }

        /// <summary>
        /// Sets up the form in one of two layouts, depending on what Read_ini returns. When it
        /// returns true, a first-time layout is shown with most tabs removed. Otherwise the form
        /// connects to the database, loads every saved configuration into the tabs, and, when
        /// DatabaseLayer.ConComp is true, lists the incomplete tabs and jumps to the first one.
        /// </summary>
        private void Configuration_Load(System.Object sender, System.EventArgs e)
        {            
            txt_ReturnKey.Text = "";
            txt_Server_CDB.Text = "";
            txt_Database_CDB.Text = "";
            txt_AdminUser_CDB.Text = "";
            grp_ReturnKey.Visible = false;
            Fill_WindowsUsers();
            // Builds the displayed version from the four parts of vrs in the order
            // Major.Minor.MinorRevision.Revision, so the last two parts appear in that order.
            txt_Version.Text = vrs.Major.ToString() + "." + vrs.Minor.ToString() + "." + vrs.MinorRevision + "." + vrs.Revision;
            txt_Version.Enabled = false;
            btn_Next_Sample.Enabled = false;
            btn_LoadValidation.Text = "Load Validation Data";
            str_CompName = System.Environment.MachineName.ToString();
            str_CurrentUser = System.Environment.UserName.ToString();
            // Dots in the user name are replaced with underscores, e.g. "first.last" becomes
            // "first_last".
            str_CurrentUser = str_CurrentUser.Replace(".","_");
            // The result is stored in BusinessLayer.F_Read as well as tested here, so other code
            // can read which layout was chosen.
            BusinessLayer.F_Read = Read_ini();
            if (BusinessLayer.F_Read == true)
            {
                grp_FirstTimeInstallation.Visible = true;
                grp_ConnectedDatabase.Visible = false;
                grp_DatabaseMigration.Visible = false;
                grp_LicenceDetails.Visible = false;
                grp_NewLicenceRequirements.Visible = false;
                grp_Activation.Visible = false;
                // Removing the tab pages hides them completely; they are not just disabled.
                tabControl1.TabPages.Remove(tab_ConnectedDatabase);
                tabControl1.TabPages.Remove(tab_Licence);
                tabControl1.TabPages.Remove(tab_UserPrivileges);
                tabControl1.TabPages.Remove(tab_SampleData);
                tabControl1.TabPages.Remove(tab_Import);
                tabControl1.TabPages.Remove(tab_ADetails);
                tabControl1.TabPages.Remove(tab_Drilldown);
                tabControl1.TabPages.Remove(tab_Comms);
                tabControl1.TabPages.Remove(tab_CommTypes);
                tabControl1.TabPages.Remove(tab_Campaigns);
                tabControl1.TabPages.Remove(tab_Populate);
                tabControl1.TabPages.Remove(tab_SDV);
                btn_Quit_Config.Visible = false;
                btn_Finish.Visible = false;
            }
            else
            {
                // MultipleActiveResultSets=True lets Save_ImpConfig run deletes while a data
                // reader on the same connection is still open. str_DB is used as the initial
                // catalog before the licence query below replaces it.
                string Query = "workstation id=" + BusinessLayer.str_Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password + ";server=" + BusinessLayer.str_Server + ";persist security info=False;initial catalog=" + str_DB;
                // If the connection fails, Open_Connection ends the process, so the rest of this
                // branch always runs with an open con.
                con = Open_Connection(Query);

                b_Exit = true;
                Fill_Servers();
                // The filter value is the encrypted form of "C", so the comparison with Field9
                // happens on encrypted text.
                string encValue = BusinessLayer.Encrypt("C", true);
                SqlDataReader reader = SqlHelper.ExecuteReader(con, CommandType.Text, "Select Field4 FROM " + BusinessLayer.str_Database + ".dbo.Licence where (Field9 = '" + encValue + "')");
                // Without a current row (the licence deleted) str_DB stays as it is.
                if (reader.Read())
                    str_DB = BusinessLayer.Decrypt(reader.GetString(0), true);
                reader.Close();
                grp_FirstTimeInstallation.Visible = false;
                grp_ConnectedDatabase.Visible = true;
                grp_DatabaseMigration.Visible = true;
                grp_LicenceDetails.Visible = true;
                grp_NewLicenceRequirements.Visible = true;
                grp_Activation.Visible = true;
                btn_Next_Guide.Visible = false;
                btn_Cancel_Guide.Visible = false;
                btn_Next_Licence.Visible = false;
                btn_Cancel_Licence.Visible = false;
                btn_Cancel_CDB.Visible = false;
                btn_Next_CDB.Visible = false;
                btn_Cancel_User.Visible = false;
                btn_Next_User.Visible = false;
                btn_Next_Sample.Visible = false;
                btn_Cancel_Sample.Visible = false;
                btn_Cancel_Import.Visible = false;
                btn_Next_Import.Visible = false;
                btn_Cancel_AD.Visible = false;
                btn_Next_AD.Visible = false;
                btn_Cancel_DD.Visible = false;
                btn_Next_DD.Visible = false;
                btn_Cancel_DL.Visible = false;
                btn_Next_Comms.Visible = false;
                btn_Cancel_Comms.Visible = false;
                btn_Next_CT.Visible = false;
                btn_Cancel_CT.Visible = false;
                btn_Next_CN.Visible = false;
                btn_Cancel_CN.Visible = false;
                btn_Completed.Visible = false;
                btn_Next_SD.Visible = false;
                grp_LinkSampleData.Visible = false;
                btn_SampleData_SetUp.Visible = false;
                // The batch returns 1 or 0 depending on whether db_id finds the trial database,
                // and Convert.ToBoolean turns that into true or false.
                bool IsCreated = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b"));
                if (IsCreated == true)
                {
                    grp_SampleData.Text = "Sample data already loaded. Would you like to refresh?";
                    txt_LinkToSampleQ.Text = "Would you like to link this installation to the sample database for training/evaluation?";
                    // When the sample database already exists, the "No" choice and its help icon
                    // are hidden, leaving only the refresh question.
                    rad_SampleData_No.Visible = false;
                    pb_SampleDataHelp_N.Visible = false;
                }
                else
                {
                    grp_SampleData.Text = "Would you like sample data to be made available?";
                    txt_LinkToSampleQ.Text = "Would you like to link this installation to the sample database for training/evaluation?";
                }
                btn_Next_Sample.Visible = false;
                btn_Sample_Finished.Visible = false;
                // These calls fill each tab from its saved configuration. They run after con is
                // open and after str_DB has been updated.
                Display_LicenceTab();
                User_Config();
                Display_ImpConfigDetails();
                Display_ADSavedDetails();
                Display_DDSavedDetails();
                Display_Comms_MapDetails();
                Display_CT_MapDetails();
                Display_CN_MapDetails();
                Display_SEG_MapDetails();
                Display_MRS_MapDetails();
                // The server's machine name is stored upper-cased, so later comparisons can use
                // the same upper-case form as the server list.
                str_LocalServer = Convert.ToString(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT SERVERPROPERTY('MACHINENAME')"));
                str_LocalServer = str_LocalServer.ToUpper();
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(btn_Quit_Config, "Quit ElleDex");
                toolTip.SetToolTip(pb_CDB, "If this is a first installation specify where the 'ElleDex' database should be created.\r\nIf this is not a first installation you can select from the dropdown to connect\r\nto the main 'ElleDex' database or if sample data has been loaded to ElleDex_Trial");
                toolTip.SetToolTip(pb_Email, "Enter the email where the Activation Key should be sent");
                toolTip.SetToolTip(pb_ReturnKey, "Click the Clipboard icon to copy the Return Key details and paste into the body of an email. Enster 'ElleDex Activation Key Required' in the subject line and send to support@vendor.example");
                toolTip.SetToolTip(pb_User, "Enter the Windows name of the user to be registered on this Licence and select privileges for this user");
                toolTip.SetToolTip(pb_SampleDataHelp_Y, "The installer can load sample data for trial/training purposes.\r\nIf you choose 'Yes', two databases will be created:\r\n(1) ElleDex_Trial (5Mb); and\r\n(2) ElleDex_SampleData (14Mb).\r\nN.B. ElleDex_Trial is automatically configured to work with ElleDex_SampleData.");
                toolTip.SetToolTip(pb_SampleDataHelp_N, "If you choose not to install the sample data, you will need to proceed to\r\nconfigure ElleDex for use with your data before you can use it");
                toolTip.SetToolTip(pb_LinkDTHelp_Y, "If you choose 'Yes', the 'ElleDex' database will not be configured.\r\nN.B. You will be able to configure it later from the 'Configuration' menu");
                toolTip.SetToolTip(pb_LinkDTHelp_N, "If you choose 'No', you will be asked to configure ElleDex to use your data now.\r\nN.B. Do you have useable data available (see Admin Manual)?");
                toolTip.SetToolTip(pb_DDTDHelp, "You can alter columns to display user-friendly names and\r\nyou can change 'Control_Type' to either 'TextBox', 'Combo' or 'PopUp' depending\r\non the control you wish displayed for the column in the User Interface.\r\nDeleted rows will not be displayed.");
                toolTip.SetToolTip(pb_DDListHelp, "Click a table to display details below");
                toolTip.SetToolTip(pb_ADListHelp, "Click a table to display details below");
                toolTip.SetToolTip(pb_ADTDHelp, "You can alter columns to display user-fiendly names and\r\ndelete rows so that they are not available in the User Interface");
                toolTip.SetToolTip(pb_Imp_Information, "You may wish to compare an external list, against\r\nyour current records or previously inported records.\r\nTo do this, you need to tell ElleDex where the records of your 'Constituents' (Names, addresses etc.) are kept.\r\nElleDex will create a mirror of this table to keep imported\r\nrecords and give you comparison options");
                toolTip.SetToolTip(pb_MRSHelp, "Select where the Constituent Codes are kept\r\nexternally and map the columns in that table to the\r\ncolumns in the table in ElleDex. Do the same for the Segment categories in the Segments tab");
                toolTip.SetToolTip(pb_SEGHelp, "Select where the Segmentation details are kept\r\nexternally and map the columns in that table to the\r\ncolumns in the table in ElleDex. Do the same for the Constituent Codes tab");
                toolTip.SetToolTip(btn_Cancel_CDB, "Exit");
                toolTip.SetToolTip(btn_Next_CDB, "Next");
                toolTip.SetToolTip(pb_Comms_Information, "ElleDex needs to update\r\nyour Communications table.\r\nTo do this, you need to tell ElleDex where the records of your 'Communications'\r\nare kept and the fields that need to be updated");
                toolTip.SetToolTip(pb_CTInformation, "ElleDex needs to update\r\nyour Communication Types table.\r\nTo do this, you need to tell ElleDex where the records of your 'Communication Types'\r\nare kept and the fields that need to be updated");
                toolTip.SetToolTip(pb_CNInformation, "ElleDex needs to update\r\nyour Campaigns table.\r\nTo do this, you need to tell ElleDex the location of your Campaign records\r\n and the fields that need to be updated");
                
                // Each failed check appends one tab name, so the message lists every incomplete
                // tab at once.
                if (DatabaseLayer.ConComp == true)
                {
                    string strIncomplete = "The following tabs require your attention:\r\n";
                    if (DatabaseLayer.l <= 0)
                    {
                        strIncomplete += "Licence\r\n";
                    }
                    if (DatabaseLayer.u <= 0)
                    {
                        strIncomplete += "Users & Privileges\r\n";
                    }
                    if (DatabaseLayer.i <= 0)
                    {
                        strIncomplete += "Import\r\n";
                    }
                    if (DatabaseLayer.a <= 0)
                    {
                        strIncomplete += "Attach Details \r\n";
                    }
                    if (DatabaseLayer.d <= 0)
                    {
                        strIncomplete += "Drilldown\r\n";
                    }
                    if (DatabaseLayer.cm < 10)
                    {
                        strIncomplete += "Comms\r\n";
                    }
                    if (DatabaseLayer.ct < 2)
                    {
                        strIncomplete += "Comm Type\r\n";
                    }
                    if (DatabaseLayer.cn < 2)
                    {
                        strIncomplete += "Campaigns\r\n";
                    }
                    if (DatabaseLayer.s <= 0 || DatabaseLayer.r <= 0 || DatabaseLayer.sc < 4 || DatabaseLayer.rc < 3)
                    {
                        strIncomplete += "Segmentation Data\r\n";
                    }
                    MessageBox.Show(strIncomplete, "Incomplete Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    // The checks below run in the same order as the message, and the first failing
                    // one picks the tab. If none fails, the Licence tab stays selected.
                    TabPage tabPage = tab_Licence; // set default
                    if (DatabaseLayer.l <= 0)
                    {
                        tabPage = tab_Licence;
                    }
                    else if (DatabaseLayer.u <= 0)
                    {
                        tabPage = tab_UserPrivileges;
                    }
                    else if (DatabaseLayer.i <= 0)
                    {
                        tabPage = tab_Import;
                    }
                    else if (DatabaseLayer.a <= 0)
                    {
                        tabPage = tab_ADetails;
                    }
                    else if (DatabaseLayer.d <= 0)
                    {
                        tabPage = tab_Drilldown;
                    }
                    else if (DatabaseLayer.cm < 10)
                    {
                        tabPage = tab_Comms;
                    }
                    else if (DatabaseLayer.ct < 2)
                    {
                        tabPage = tab_CommTypes;
                    }
                    else if (DatabaseLayer.cn < 2)
                    {
                        tabPage = tab_Campaigns;
                    }
                    else if (DatabaseLayer.s <= 0 || DatabaseLayer.r <= 0 || DatabaseLayer.sc < 4 || DatabaseLayer.rc < 3)
                    {
                        tabPage = tab_Populate;
                    }
                    tabControl1.SelectedTab = tabPage;
                }
            }
        }
        #region Fill Servers
        /// <summary>
        /// Fill Servers
        /// </summary>
        
        public void Fill_Servers()
        {
            // Gets the available SQL Server instances and gives each server combo box its own copy
            // of the resulting list.
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            DataTable table;
            // On Mono, GetDataSources throws NotImplementedException. The fallback table has the
            // same two columns, so RetrieveServers handles both cases the same way.
            try { table = instance.GetDataSources(); }
            catch (NotImplementedException)
            {
                // Mono has no server enumerator: the local server stands in for the list.
                table = new DataTable();
                table.Columns.Add("ServerName");
                table.Columns.Add("InstanceName");
                table.Rows.Add(Environment.MachineName, DBNull.Value);
            }
            // If no servers are found, RetrieveServers ends the process, so the assignments below
            // only run with a filled str_ArrServers.
            RetrieveServers(table);
            // Each combo box gets its own clone. Binding them all to one array in the same
            // BindingContext would share a single position, so choosing a server in one box would
            // change all of them.
            cmb_FTI_Server.DataSource = str_ArrServers.Clone();
            cmb_CCD_Server.DataSource = str_ArrServers.Clone();
            cmb_ADServer.DataSource = str_ArrServers.Clone();
            cmb_DDServer.DataSource = str_ArrServers.Clone();
            cmb_CommsServer.DataSource = str_ArrServers.Clone();
            cmb_CTServer.DataSource = str_ArrServers.Clone();
            cmb_CNServer.DataSource = str_ArrServers.Clone();
            cmb_ImpServer.DataSource = str_ArrServers.Clone();
            cmb_MapServer.DataSource = str_ArrServers.Clone();
            cmb_MR_Seg_MapServer.DataSource = str_ArrServers.Clone();
        }
        #endregion Fill Servers
        #region Retrieve Servers
        /// <summary>
        /// Retrieve Servers
        /// </summary>
        
        public void RetrieveServers(DataTable table)
        {
            // Builds one comma-separated string with a "server\instance" entry per row, then
            // upper-cases it and splits it into str_ArrServers. If it is empty, the user is told
            // and the application exits.
            string str = "";
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ColumnName == "ServerName")
                    {
                        str = str + row[column];
                        // The replace runs on the whole string built so far. A local server name
                        // "MYPC" becomes "(LOCAL)", e.g. "MYPC\SQLEXPRESS," gives
                        // "(LOCAL)\SQLEXPRESS,".
                        str = str.Replace(Environment.MachineName.ToString(), "(LOCAL)");
                    }
                    // A DataRow returns DBNull.Value rather than null for a missing instance, so
                    // this branch runs for every row that has the column. In that case an empty
                    // instance is appended after the separator.
                    if (((column.ColumnName == "InstanceName") && (row[column] != null)))
                    {
                        str = str + @"\" + row[column];
                        char[] chArray = new char[] { ' ', Convert.ToChar(92) };
                        // Trailing spaces and the chArray separator are trimmed before the comma,
                        // so a row with no instance name ends up as just its server name.
                        str = str.TrimEnd(chArray) + ",";
                    }
                }
            }
            if (str.Trim() != "")
            {
                // The last character, the trailing comma, is removed before splitting, so no empty
                // entry is produced. For example, "(LOCAL)\SQLEXPRESS,SRV1," becomes two entries.
                str = str.Substring(0, str.Length - 1).ToUpper();
                str_ArrServers = str.Split(',');
            }
            else
            {
                string SQLnotInstalled = "SQL Servers not found";
                string Description = "If you are sure there are SQL Servers available on your network, ensure that " + 
                    "SQL Server Client Components have been installed on this computer or contact your System Administrator." +
                    "If instead you wish to have the free stand-alone version installed " +
                    "on this computer, you can download and install SQL Server Express 2008 from the following link:";
                string strText = "Please ensure that your installation is in mixed Windows/SQL Server Authentication mode and that the login you are using has sysadmin rights." + "\r\n";
                strText += "SQL Server Express 2008 is available free from Microsoft. You can compare the various editions of SQL Server on: ";
                strText += "http://www.microsoft.com/sqlserver/2008/en/us/editions.aspx" + "\r\n";
                strText += "Please determine your computer's specifications and download and install the correct version." + "\r\n";
                strText += "After gaining access to an SQL Server on your network or installing SQL Server Express locally, please open ElleDex again to configure." + "\r\n";
                strText += "The application will now close";
                CustomMsgBox.Show(SQLnotInstalled, Description, strText, SystemIcons.Application, "", "http://www.microsoft.com/downloads/en/details.aspx?FamilyID=58ce885d-508b-45c8-9fd3-118edd8e6fff", 60);
                b_Exit = true;
                // Close is followed by Environment.Exit, so nothing after this point runs in the
                // application.
                this.Close();
                System.Environment.Exit(0);
            }
        }
        #endregion Retrieve Servers

        //Fill Windows Users
        private void Fill_WindowsUsers()
        {            
            //Add Header
            cmb_Users.Items.Add("===SELECT USER===");            
            // Mono has no WMI: there the accounts in /etc/passwd stand in for the machine's accounts.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // One item is added per line, taking the text before the first colon. A blank line
                // would add an empty entry.
                foreach (string line in System.IO.File.ReadAllLines("/etc/passwd"))
                    cmb_Users.Items.Add(line.Split(':')[0]);
                // The header is put back as the visible text, so the box starts on "===SELECT
                // USER===" rather than on a user name.
                cmb_Users.Text = "===SELECT USER===";
                return;
            }
            //Declare a query for Win32_UserAccount
            SelectQuery sQuery = new SelectQuery("Win32_UserAccount");

            ManagementObjectSearcher mgmtObjSearcher = new ManagementObjectSearcher(sQuery);

            // Each Win32_UserAccount that WMI returns adds its Name, after the header item.
            foreach (ManagementObject mgmtObj in mgmtObjSearcher.Get())
            {
                cmb_Users.Items.Add(mgmtObj["Name"]);
            }
            cmb_Users.Text = "===SELECT USER===";
        }

        private void cmb_ImpServer_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bl_ImpServer = true;
            // Each click rebinds the combo box to a fresh copy of the server list and marks
            // bl_ImpServer.
            cmb_ImpServer.DataSource = str_ArrServers.Clone();

        }

        private void cmb_ImpDatabase_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bl_ImpServer = true;
            // Clicking the database box sets the same flag and makes the save button available.
            btn_ImpSave.Enabled = true;
        }

        /// <summary>
        /// Checks server, database, table and column in that order, focusing the first empty one,
        /// and then saves.
        /// </summary>
        private void btn_ImpSave_Click(object sender, EventArgs e)
        {
            if (cmb_ImpServer.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ImpServer.Focus();
                return;
            }
            else if (cmb_ImpDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ImpDatabase.Focus();
                return;
            }
            else if (cmb_ImpTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ImpTable.Focus();
                return;
            }
            else if (cmb_ImpCol.Text.Trim() == "")
            {
                MessageBox.Show("Please select column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ImpCol.Focus();
                return;
            }
            // The combo boxes are cleared only after Save_ImpConfig, which reads their text. Next
            // is enabled even when the user declined the update inside Save_ImpConfig.
            Save_ImpConfig();
            cmb_ImpServer.Text = "";
            cmb_ImpDatabase.Text = "";
            cmb_ImpTable.Text = "";
            cmb_ImpCol.Text = "";
            btn_Next_Import.Enabled = true;
        }

        /// <summary>
        /// Replaces the single Import_Config row with the four selected values, and optionally
        /// removes the old base table from DrillDown_Config. It then rebuilds the Attach_Config
        /// rows for the BaseAndImportUnion object from that object's columns and refreshes the
        /// import, attach and drill-down displays.
        /// </summary>
        private void Save_ImpConfig()
        {
            string strInsert = "";
            SqlDataReader drImp = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.Import_Config");
            // An existing row is replaced only when the user confirms. Answering No closes the
            // reader and leaves every table as it was.
            if (drImp.HasRows)
            {
                if (MessageBox.Show("Import & Compare already configured. Do you want to update?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    drImp.Close();
                    return;
                }
                else
                {
                    //Delete record from Import_Config
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Import_Config");

                    if (MessageBox.Show("Would you like to remove the existing Base Table from the Drill Down Configuration?", "Message",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // The rows removed are matched on the text boxes showing the configuration
                        // already saved, not on the new combo box choices. Quotes are doubled,
                        // e.g. O'Hara becomes O''Hara.
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config WHERE " +
                        "((FlatTable_Name = '" + txt_ImpTable.Text.Replace("'", "''") + "') AND (FlatTable_Database = '" + txt_ImpDbase.Text.Replace("'", "''") + "'))");
                    }
                }
            }
            drImp.Close();
            strInsert = "Insert into " + BusinessLayer.str_Database + ".dbo.Import_Config (ImpServer, ImpDbase, ImpTable, ImpCol) " +
            "values ('" + cmb_ImpServer.Text.Trim().Replace("'", "''") + "','" + cmb_ImpDatabase.Text.Trim().Replace("'", "''") + "','" + cmb_ImpTable.Text.Trim().Replace("'", "''") + "','" + cmb_ImpCol.Text.Trim().Replace("'", "''") + "')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strInsert);
            // The import mapping and the import display are refreshed right after the insert, so
            // they show the new values.
            Pop_ImportMapping();
            Display_ImpConfigDetails();
            //Removing Data if Exists
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Attach_Config WHERE (DbTbl_Alias = 'dbo.BaseAndImportUnion')");
            string Col_name = "";
            string Col_Alias = "";
            string SqlInsert = "";
            // @sys_id stays NULL when no object has that name; then the WHERE clause matches
            // nothing and no attach rows are added. The CASE turns each xtype into a type name; an
            // xtype not in the list gives NULL.
            strInsert = "Declare @sys_id int SELECT @sys_id = object_id FROM " + BusinessLayer.str_Database + ".sys.objects WHERE name = 'BaseAndImportUnion'";
            strInsert += " SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            strInsert += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            strInsert += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            strInsert += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            strInsert += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, xtype ";
            strInsert += " FROM " + BusinessLayer.str_Database + ".dbo.syscolumns WHERE (id = @sys_id)";
            drImp = SqlHelper.ExecuteReader(con, CommandType.Text, strInsert);
            if (drImp.HasRows)
            {
                while (drImp.Read())
                {
                    Col_name = drImp.GetString(0).Replace("'", "''");
                    // A NULL type name from an unlisted xtype is stored as an empty type name.
                    Col_Alias = drImp.IsDBNull(1) ? "" : drImp.GetString(1);
                    // The column name is written to both Col_Name and Col_Alias, and the type name
                    // goes into Data_Type. For example, an nvarchar column Surname gives
                    // ('dbo.BaseAndImportUnion','Surname','Surname','nvarchar',server,db,db,'dbo.BaseAndImportUnion',selected
                    // column).
                    SqlInsert = "VALUES('dbo.BaseAndImportUnion', '" + Col_name;
                    SqlInsert += "', '" + Col_name;
                    SqlInsert += "', '" + Col_Alias;
                    SqlInsert += "', '" + BusinessLayer.str_Server + "', '" + BusinessLayer.str_Database;
                    SqlInsert += "', '" + BusinessLayer.str_Database;
                    // cmb_ImpCol still holds the user's choice here, because btn_ImpSave_Click
                    // clears it only after this method returns.
                    SqlInsert += "', 'dbo.BaseAndImportUnion', '" + cmb_ImpCol.Text.Trim().Replace("'", "''") + "')";
                    strInsert = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.Attach_Config ([DbTbl_Alias],[Col_Name],[Col_Alias],[Data_Type],[Servers], " +
                        "[Databases],[Db_Alias],[Tables],[Columns]) " + SqlInsert;
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, strInsert);
                }
            }
            drImp.Close();
            Display_ADSavedDetails();
            // The drill-down configuration is updated with the trimmed selections and then shown
            // again, so the drill-down tab reflects the new import source.
            UpdateDrillDownConfig(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim(), cmb_ImpTable.Text.Trim(), cmb_ImpCol.Text.Trim());
            Display_DDSavedDetails();
        }
    }
}
