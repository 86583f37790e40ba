/*
 * The start screen that gates the whole program. On load it reads the server settings and checks
 * that the server and database can be reached. It then opens the shared SQL connection and looks
 * up the Windows user together with an encrypted fingerprint of this machine. It also checks the
 * licence's expiry date and user limit, caches import and privilege settings in static
 * BusinessLayer fields, and opens a child form picked by values set before loading. Child forms
 * are cached in fields and set back to null by their FormClosed handlers, so a closed form is
 * rebuilt on next use. Closing this form ends the application.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Text;
using Microsoft.ApplicationBlocks.Data;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Management;
using System.Reflection;


namespace ElleDex
{
    public partial class frm_Navigation : Form
    {
        /// <summary>
        /// Written through RdbtnValue before the form loads. Load compares it with "elledex", "em"
        /// and "config" (only "config" ignores case and spaces). Any other value, including the
        /// empty default, leaves the navigation screen showing.
        /// </summary>
        private string rbtnvalue = "";
        private string recType = "";
        /// <summary>
        /// When this equals "new", Load opens a create form, the segment flow or Configuration. Any
        /// other value sends an "elledex" choice to OpenSaved instead.
        /// </summary>
        private string cmdBtnValue = "";
        /// <summary>
        /// These setters only take effect if called before Load runs, because Load is the only
        /// place that reads the backing fields.
        /// </summary>
        public string RdbtnValue
       {
            set
            {
                    rbtnvalue = value;
            }
        }

        public string RecType
        {
            set
            {
                recType = value;
            }
        }

        public string CmdBtnValue
        {
            set
            {
                cmdBtnValue = value;
            }
        }



        /// <summary>
        /// Load overwrites this with the connection returned by DatabaseLayer.Open_Connection and
        /// then publishes it as DatabaseLayer.con. Every later query in this class runs on that one
        /// connection.
        /// </summary>
        SqlConnection con = new SqlConnection();
        /// <summary>
        /// Parsed once per process from the product version. The Version constructor throws if that
        /// string is not dotted numbers, which fails the type's static initialization.
        /// </summary>
        public static Version vrs = new Version(Application.ProductVersion);


        public frm_Navigation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load never hides the form directly. It only sets hideThisForm, and the hide happens
        /// here, after the form has first appeared, while a child form opened in Load stays on
        /// screen.
        /// </summary>
        private void frm_Navigation_Shown(object sender, EventArgs e)
        {
            if (hideThisForm)
            {
                this.Hide();
            }
        }

        private void frm_Navigation_Load(object sender, EventArgs e)
        {
            DateTime Dttmtoday = DateTime.Now;
            DateTime Dttmlicupto = DateTime.Now;
            string strLoginLic = "", strUserLic = "";
            int intUserCnt = 0;
            string str_CurrentUser, IntAdmin;
            string str_sql = null;
            string str_Licence = "";
            SqlDataReader dr1;

            string tstr = "";
            tstr = Convert.ToChar(Convert.ToInt32(169)).ToString();
            this.Cursor = Cursors.AppStarting;

            System.Windows.Forms.ToolTip ToolTip1;
            ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(this.btn_Next_Nav, "Next");
            lbl_SoftVersion.Text = "Software Version: " + vrs.Major.ToString()
                                  + "." + vrs.Minor.ToString();
            // The end year is taken from the clock when the form loads.
            lbl_Copyright.Text = tstr + " 2005 - " + Dttmtoday.Year.ToString() + " SolroVo Ltd. All Rights Reserved";


            BusinessLayer bl = new BusinessLayer();
            // The result of reading server.ini is kept in the static F_Read. The branch below
            // treats true as the failure case.
            BusinessLayer.F_Read = bl.Read_ini();  // read server.ini file

            bl.Get_CompName_UserName();

            // A true F_Read shows the reconfiguration instructions and then calls
            // Environment.Exit(0). That call ends the process at once and never returns to this
            // method.
            if (BusinessLayer.F_Read == true)
            {
                string strCaption = "The ElleDex Application was unable to open";
                string strMessage = "Please click 'View Details' and follow the instructions or contact:";
                string strDetails = "ElleDex may need to be re-configured. If you are a designated 'ElleDex System Administrator' please clear the contents of the server.ini file in the application directory and save." + Environment.NewLine;
                strDetails = strDetails + "Then re-open the application from the shortcut. This will take you to the configuration module where you can re-enter the correct server connection details." + Environment.NewLine;
                strDetails = strDetails + "If the problem persists, please unistall and re-install the ElleDex application or contact support at the above email address" + Environment.NewLine;
                strDetails = strDetails + "The application will now close";

                CustomMsgBox.Show(strCaption, strMessage, strDetails, System.Drawing.SystemIcons.Application, "", "support@solrovo.net", 60);

                System.Environment.Exit(0);
            }


            // Server and then database are checked in that order. If either check is false, the
            // process ends right here with no message from this method.
            bool bl_Result = bl.Check_Server(BusinessLayer.str_Server);

            if (bl_Result == false)
            {
                System.Environment.Exit(0);
            }
            bool bl_Result2 = bl.Check_Database(BusinessLayer.str_Server, BusinessLayer.str_Database);

            if (bl_Result2 == false)
            {
                System.Environment.Exit(0);
            }


            DatabaseLayer dl = new DatabaseLayer();
            // read settings

            BusinessLayer.str_Server_Mode = "SQL SERVER";
            // Credentials and names come from the static BusinessLayer fields read from the ini
            // file. MultipleActiveResultSets=True allows another command on this connection while
            // dr1 is still open, as in the configuration branch below, where fc opens before dr1is
            // closed.
            str_sql = "workstation id=" + BusinessLayer.str_Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + BusinessLayer.str_UserID + ";password=" +
                                       BusinessLayer.str_Password + ";server=" + BusinessLayer.str_Server +
                                       ";persist security info=False;initial catalog=" + BusinessLayer.str_Database;

            // If the connection is not open, Elledex_Settings is skipped and execution falls
            // through to the bl_ConnectServer test.
            con = dl.Open_Connection(str_sql);
            if (con.State == System.Data.ConnectionState.Open)
            {
                bl.Elledex_Settings();
            }

            // check server connection 

            if (bl.bl_ConnectServer() == false)
            {
                System.Windows.Forms.MessageBox.Show(BusinessLayer.str_Server + " server is not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This returns instead of exiting, so the form stays up. At this point
                // DatabaseLayer.con is unset and none of the user, licence or import checks have
                // run.
                return;
            }

            //Check whether configuration not incomplete

            DatabaseLayer.CheckIncompleteConfig(str_sql);
            // The forms work on the first connection, where SET DATEFORMAT dmy is in force.
            DatabaseLayer.con = con;

            // Counts every row in User_Privileges, that is, all registered users. Later the
            // licence's user limit is compared with this count.
            IntAdmin = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text,
                      "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges").ToString();

            intUserCnt = Convert.ToInt32(IntAdmin);


            // The part after the domain; on Mono the name has no domain part.
            str_CurrentUser = System.Linq.Enumerable.Last(WindowsIdentity.GetCurrent().Name.Split('\\'));

            // A row matches only when both the Windows user name and Field1 agree. Field1 must
            // hold this machine's encrypted fingerprint, so the same user on another machine finds
            // no row.
            str_sql = "SELECT UserName, IsAdmin FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges WHERE " +
                      "((UserName = @UserName) AND (Field1 = @Field1))";


            // Encrypt gives the same ciphertext every time for the same input and key, so the
            // fingerprint can be compared by plain equality in SQL.
            dr1 = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, str_sql,
                      new SqlParameter("@UserName", str_CurrentUser),
                      new SqlParameter("@Field1", Encrypt(GetProcessorID(), true)));

            // With no matching row the user is refused. Application.Exit begins closing the forms,
            // and the return stops the rest of Load.
            if (dr1.HasRows != true)
            {
                System.Windows.Forms.MessageBox.Show("You are not authorised to use this Application. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dr1.Close();
                System.Windows.Forms.Application.Exit();
                return;
            }
            else
            {
                dr1.Read();
                // Column 1 is IsAdmin. Anyone who is not an admin loses use of the Configuration
                // link.
                if (!dr1.GetBoolean(1))
                {
                    ll_Configuration.Enabled = false;
                }
                // ConComp true marks incomplete configuration. A non-admin is told and the
                // application closes. An admin gets the Configuration form modally and Load
                // continues only after it closes.
                if (dr1.GetBoolean(1) == false && DatabaseLayer.ConComp == true)
                {
                    System.Windows.Forms.MessageBox.Show("The Configuration for this application has not been completed. Please contact your System Administrator. ElleDex will now close", "Incomplete Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dr1.Close();
                    System.Windows.Forms.Application.Exit();
                    return;
                }
                else if (dr1.GetBoolean(1) == true && DatabaseLayer.ConComp == true)
                {
                    if (fc == null)
                    {
                        str_sql = "The Configuration for this application is incomplete. ElleDex will open in Configuration mode to enable you to complete it.";
                        System.Windows.Forms.MessageBox.Show(str_sql, "Incomplete Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        fc = new Configuration();
                        fc.ShowDialog();
                    }
                    else
                    {
                        fc.ShowDialog(); // open config screen
                    }
                    // The handler is attached only after ShowDialog has returned, so it takes
                    // effect from the next close. Until then fc keeps this instance, and
                    // ll_Configuration_LinkClicked shows it again.
                    fc.FormClosed += new FormClosedEventHandler(fc_FormClosed);
                }
            }
            dr1.Close();

            // The licence row is found by the encrypted form of "C" in Field9. That depends on
            // Encrypt being deterministic. For example, one UTF-8 byte pads to one 8-byte block,
            // which becomes a 12-character Base64 string.
            str_Licence = Encrypt("C", true);

            //Check if Licence Exist
            dr1 = SqlHelper.ExecuteReader(con, CommandType.Text, "Select Field6, Field8 from " +
                                 BusinessLayer.str_Database + "..Licence where (Field9 = '" + str_Licence + "')");
            if (dr1.HasRows == true)
            {
                dr1.Read();
                // Field6 decrypts to the expiry text, either "Unlimited Use" or a date. Field8
                // decrypts to the user limit, either "No Limit" or a number.
                strLoginLic = Decrypt(dr1.GetString(0), true);
                Dttmlicupto = Convert.ToDateTime(strLoginLic);
                strUserLic = Decrypt(dr1.GetString(1), true); // no of licenced users
            }
            else
            {
                // if no licence
                System.Windows.Forms.MessageBox.Show("Licence information has been deleted. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dr1.Close();
                System.Windows.Forms.Application.Exit();
                return;
            }
            dr1.Close();
            // This must run before the two checks below, because they branch on the Str_UserType
            // it sets.
            Get_UserPriviliges();

            // The licence counts as expired only if it is not "Unlimited Use" and its date is
            // earlier than Dttmtoday. Admins are sent to Configuration to enter a new code.
            // Everyone else gets a message and the application exit is called.
            if (strLoginLic != "Unlimited Use" && Dttmlicupto < Dttmtoday)
            {
                if (BusinessLayer.Str_UserType == "ADMIN")
                {
                    System.Windows.Forms.MessageBox.Show("The Licence has expired. ElleDex will now divert you to the Licence tab in the Configuration module to enable you to apply for or enter a new Activation Code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ll_Configuration_LinkClicked(null, null);  //open configuration tab for licence
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The Licence has expired. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Windows.Forms.Application.Exit();
                }
            }

            // Worked case: a limit of "5" with 7 privilege rows makes 5 < 7 true. An admin then
            // sees "There are 7 registered users but the Licence only covers 5" and Configuration
            // opens. A user type other than NORMAL or ADMIN gets nothing from this check.
            if (strUserLic != "No Limit" && Convert.ToInt32(strUserLic) < intUserCnt)
            {
                if (BusinessLayer.Str_UserType == "NORMAL")
                {
                    System.Windows.Forms.MessageBox.Show("The number of registered users exceeds the number Licensed. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Windows.Forms.Application.Exit();
                }
                else if (BusinessLayer.Str_UserType == "ADMIN")
                {
                    System.Windows.Forms.MessageBox.Show("There are " + intUserCnt + " registered users but the Licence only covers " + strUserLic + ". Please delete users from the 'Users & Privileges' tab or request additional Licences.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ll_Configuration_LinkClicked(null, null); //open configuration tab for users
                }
            }

            if (strLoginLic != "Unlimited Use" && strLoginLic != "")
            {
                // Rebuilding the date from year, month and day removes any time of day, so the end
                // point is midnight at the start of the expiry day.
                int i_Year = Convert.ToDateTime(strLoginLic).Year;
                int i_Month = Convert.ToDateTime(strLoginLic).Month;
                int i_Day = Convert.ToDateTime(strLoginLic).Day;
                DateTime dt_EndDate = new DateTime(i_Year, i_Month, i_Day, 0, 0, 0);

                // TimeSpan.Days drops the fractional part. For example, an expiry midnight 3.4
                // days ahead gives 3, and the +1 below turns it into 4. The warning appears only
                // when the result is under 10.
                System.TimeSpan diff1 = dt_EndDate.Subtract(System.DateTime.Now);

                str_Licence = diff1.Days.ToString();
                str_Licence = Convert.ToString(1 + Convert.ToInt32(str_Licence));   // this provides the day after


                if (Convert.ToInt32(str_Licence) < 10)
                {
                    System.Windows.Forms.MessageBox.Show("There are " + str_Licence + " days left on this Licence. Please ensure your System Administrator is arranging activation/renewal", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Runs after the licence checks and fills the static import path fields that the later
            // forms read.
            Get_ImportConfigDetails();

            this.Cursor = Cursors.Arrow;

            // Shown as server and database joined by an underscore, for example "Connected
            // Database: SRV1_ELLEDEX".
            txt_LastDataUpdate.Text = "Connected Database: " + BusinessLayer.str_Server + "_" + BusinessLayer.str_Database;


            // Because of Trim and ToUpper, "no", "NO " and "No" all match. In that case this form
            // is hidden while Configuration runs modally and comes back once it closes.
            if (BusinessLayer.str_Configure.Trim().ToUpper() == "NO")
            {
                this.Visible = false;
                // open configuration tab for users
                Configuration cst = new Configuration();
                cst.ShowDialog();
                this.Visible = true;
            }


            if (cmdBtnValue == "new")
            {
                if (rbtnvalue == "elledex")
                {
                    // Closing the child calls child_FormClosed, which shows this form again.
                    // hideThisForm makes the Shown handler hide it in the meantime.
                    frm_CreateNew elledex_CreateNew = new frm_CreateNew();

                    elledex_CreateNew.FormClosed += new FormClosedEventHandler(child_FormClosed);
                    elledex_CreateNew.Show();
                    hideThisForm = true;
                }
                else if (rbtnvalue == "em")
                {
                    frm_SegmentFlow em = new frm_SegmentFlow();
                    em.FormClosed += new FormClosedEventHandler(child_FormClosed);
                    em.Show();
                    hideThisForm = true;
                }
                // This is a separate if, not an else-if. "config" opens Configuration without a
                // modal wait and minimizes this form instead of hiding it.
                if (rbtnvalue.Trim().ToUpper() == "CONFIG")
                {
                    // open configuration tab for users
                    Configuration cst = new Configuration();
                    cst.Show();
                    WindowState = FormWindowState.Minimized;


                }
            }

            else
            {

                // When cmdBtnValue is not "new", only "elledex" does anything. It opens the
                // saved-list form.
                if (rbtnvalue == "elledex")
                {

                    OpenSaved elledex_OpenSaved = new OpenSaved();
                    elledex_OpenSaved.FormClosed += new FormClosedEventHandler(child_FormClosed);
                    elledex_OpenSaved.Show();
                    hideThisForm = true;
                }
            }
            // Runs after routing, so a child opened above is already visible when the
            // Configuration link's visibility is set.
            checkUserRights();

            // A # table is local to the SQL Server session. It therefore lasts as long as
            // DatabaseLayer.con stays open and is seen by every form that uses that connection.
            // Creating it a second time on the same session fails because it already exists.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "CREATE TABLE [#UnsavedQueries] ([Batch] [int] NOT NULL, [Section] char(3) NOT NULL, [Series] Varchar(3), [Linenumber] [int] NOT NULL, [Code] varchar(50) NOT NULL, [SQL_Script] varchar(MAX))");
        }

        /// <summary>
        /// Set by Load, and read only by the Shown handler.
        /// </summary>
        private bool hideThisForm;

        private void btn_Next_Nav_Click(object sender, EventArgs e)
        {
           

            try
			{
				// The Load_Tables stored procedure runs before the selection is checked. Any error
				// is shown as a message and the click stops there.
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.StoredProcedure,BusinessLayer.str_Database+"..Load_Tables");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The create form is built once and reused on every click until it closes, when
            // fcn_FormClosed sets the field back to null.
            if (fcn == null)
            {
                fcn = new frm_CreateNew();
                fcn.FormClosed += new FormClosedEventHandler(fcn_FormClosed);
            }

            // None of the three options is selected by default, so the first click with nothing
            // chosen only shows this prompt.
            if (rad_Elledex.Checked == false && rad_OpenExist.Checked == false && rad_EM.Checked == false )
            {
                System.Windows.Forms.MessageBox.Show("Please make a selection", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (rad_Elledex.Checked == true)
            {
                // Both options share one form instance. tabPage1 opens the create page and
                // tabPage4 opens the saved-lists page.
                fcn.tabControl1.SelectedTab = fcn.tabPage1;
                fcn.ShowDialog(); // open Create New tab
            }
            else if (rad_OpenExist.Checked == true)
            {
                fcn.tabControl1.SelectedTab = fcn.tabPage4;
                fcn.ShowDialog(); // open Open Existing tab
            }
            else if (rad_EM.Checked == true)
            {
                // rad_EM starts both disabled and hidden, so this branch is reached only if that
                // control is enabled.
                if (fcs == null)
                {
                    fcs = new frm_SegmentFlow();
                    fcs.FormClosed += new FormClosedEventHandler(fcs_FormClosed);
                }
                fcs.ShowDialog();
            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Setting the field to null makes the next click construct a new segment flow form.
        /// </summary>
        private void fcs_FormClosed(object sender, FormClosedEventArgs e)
        {
            fcs = null;
        }

        private void fcn_FormClosed(object sender, FormClosedEventArgs e)
        {
            fcn = null;
        }

        // A form opened from the command line hands back to this start screen when it closes,
        // unless the program is ending.
        private void child_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Show();
        }

        /// <summary>
        /// btn_OpenExist starts hidden and disabled. Its caption decides the action: "Next" opens
        /// Configuration without a modal wait, and any other text opens OpenSaved.
        /// </summary>
        private void btn_OpenExist_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (btn_OpenExist.Text.Trim() == "Next")
            {
                if (fc == null)
                {
                    fc = new Configuration();
                    fc.FormClosed += new FormClosedEventHandler(fc_FormClosed);
                }
                fc.Show();
            }
            else
            {
                if (foe == null)
                {
                    foe = new OpenSaved();
                    foe.FormClosed += new FormClosedEventHandler(foe_FormClosed);
                }
                foe.Show(); // open Open Saved
                hideThisForm = true;
            }

            this.Cursor = Cursors.Arrow;
        }

        private void fc_FormClosed(object sender, FormClosedEventArgs e)
        {
            fc = null;
        }

        /// <summary>
        /// One cached instance per child form type. Forms opened with Show are disposed when they
        /// close, so each FormClosed handler sets its field back to null to force a new instance
        /// next time.
        /// </summary>
        private OpenSaved foe;
        private Configuration fc;
        private frm_CreateNew fcn;
        private frm_SegmentFlow fcs;

        private void foe_FormClosed(object sender, FormClosedEventArgs e)
        {
            foe = null;
        }

        private SqlParameter[] getParams(string str_RecordType)
        {
            ArrayList paramColl = new ArrayList();
            SqlParameter parameter = new SqlParameter("@Str_RecordType", SqlDbType.VarChar, 200);
            parameter.Value = str_RecordType;
            paramColl.Add(parameter);


            if (paramColl.Count > 0)
            {
                paramColl.TrimToSize();
                return (SqlParameter[])paramColl.ToArray(typeof(SqlParameter));
            }
            else
            {
                return null;
            }
        }

        private void rad_Admin_Click(object sender, EventArgs e)
        {

        }

        private void rad_EM_Click(object sender, EventArgs e)
        {

        }

        private void rad_Elledex_Click(object sender, EventArgs e)
        {

        }

        private void Get_ImportConfigDetails()
        {
            // open import settings

            DataView dv1 = new DataView();
            // Only the first row of Import_Config is used. With no rows, the static import fields
            // keep whatever values they already had.
            dv1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + "..Import_Config").Tables[0].DefaultView;
            if (dv1.Count > 0)
            {
                BusinessLayer.str_AllRecords_Srvr = dv1[0]["ImpServer"].ToString().ToUpper();
                BusinessLayer.str_AllRecords_Dbase = dv1[0]["ImpDbase"].ToString().ToUpper();
                BusinessLayer.str_AllRecords_Table = dv1[0]["ImpTable"].ToString().ToUpper();
                BusinessLayer.Str_AllRecords_IDColumn = dv1[0]["ImpCol"].ToString().ToUpper();
                BusinessLayer.Str_AllRecPath = "";

                // The current server, trimmed and upper-cased, is compared with the upper-cased
                // ImpServer, and "(LOCAL)..." also counts as the same server. For example, with
                // database IMPDB and table ALLRECS: ImpServer "SRV1" on server srv1 gives
                // "IMPDB.ALLRECS", while "SRV2" gives "SRV2.IMPDB.ALLRECS".
                if (BusinessLayer.str_Server.Trim().ToUpper() == BusinessLayer.str_AllRecords_Srvr || BusinessLayer.str_AllRecords_Srvr.StartsWith("(LOCAL)"))
                {
                    BusinessLayer.Str_AllRecPath = BusinessLayer.str_AllRecords_Dbase + "." + BusinessLayer.str_AllRecords_Table;
                }
                else
                {
                    BusinessLayer.Str_AllRecPath = BusinessLayer.str_AllRecords_Srvr + "." + BusinessLayer.str_AllRecords_Dbase + "." + BusinessLayer.str_AllRecords_Table;
                }
            }
        }

        private void Get_UserPriviliges()
        {
            DataView dv1 = new DataView();
            // The lookup is keyed on BusinessLayer.str_CurrentUser, and a null name becomes "". A
            // NULL Zero_Counts makes the bool cast below throw.
            dv1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where UserName=@UserName",
                      new SqlParameter("@UserName", BusinessLayer.str_CurrentUser ?? "")).Tables[0].DefaultView;
            if (dv1.Count > 0)
            {
                BusinessLayer.Str_UserType = dv1[0]["UserType"].ToString().Trim().ToUpper();
                BusinessLayer.Bool_ZeroCounts = (bool)dv1[0]["Zero_Counts"];
            }
        }

        private void Display_Process()
        {
        }

        private void frm_Navigation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the navigation form ends the whole application, including any child forms
            // still open.
            Application.Exit();
        }

        private void btn_About_Click(object sender, EventArgs e)
        {
            // Shows the entry assembly's full four-part version, while the footer label shows only
            // Major.Minor.
            MessageBox.Show(BusinessLayer.Str_ApplicationName + " Version " + Assembly.GetEntryAssembly().GetName().Version.ToString(), "Message");
        }



        /// <summary>
        /// DECRYPTION
        /// </summary>
        /// <param name="cipherString"></param>
        /// <param name="useHashing"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            // Invalid Base64 throws FormatException before any decryption.
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            string key = BusinessLayer.key;

            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // MD5 always produces 16 bytes, which is a valid two-key TripleDES key whatever
                // the length of BusinessLayer.key. Without hashing, the raw key must be 16 or 24
                // bytes or assigning it to tdes.Key throws.
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));

                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // Mode, padding and key derivation must be exactly the same as in Encrypt. Otherwise
            // values stored in the database decrypt to garbage or fail the padding check with a
            // CryptographicException.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// ENCRYPTION
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <param name="useHashing"></param>
        /// <returns></returns>
        public string Encrypt(string toEncrypt, bool useHashing)
        {
            // Same key derivation as Decrypt. The method is an instance method while Decrypt is
            // static, but both read BusinessLayer.key.
            byte[] keyArray;
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

            string key = BusinessLayer.key;
            //If hashing use get hashcode regards to your key
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //Always release the resources and flush data
                // of the Cryptographic service provide. Best Practice

                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            //set the secret key for the tripleDES algorithm
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes. 
            //We choose ECB(Electronic code Book)
            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)
            tdes.Padding = PaddingMode.PKCS7;

            // ECB uses no IV, so the same plaintext always gives the same Base64 output. The
            // equality lookups on Field1 and Field9 depend on this.
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            //transform the specified region of bytes array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor
            tdes.Clear();
            //Return the encrypted data into unreadable string format
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// Returns the property from the first WMI instance that reads without throwing. A null
        /// property value throws inside ToString, is caught, and the loop moves on to the next
        /// instance. If nothing succeeds the result is "".
        /// </summary>
        private string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            // Mono has no WMI: there the machine id stands in for the board's serial number.
            if (Type.GetType("Mono.Runtime") != null)
                return wmiClass == "Win32_BaseBoard" && System.IO.File.Exists("/etc/machine-id") ? System.IO.File.ReadAllText("/etc/machine-id").Trim() : "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                //Only get the first one
                if (result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        //Return a hardware identifier
        public string GetProcessorID()
        {
            // Sources are tried in a fixed order and the first non-empty one wins. It is wrapped
            // in a tag naming the source, for example "[ProcessorId:ABC]". A change of hardware or
            // of the winning source changes the fingerprint, and Load then finds no privilege row
            // for the user.
            string result = "";
            //Processor Id
            if (result == "") //Try again
            {
                result = identifier("Win32_Processor", "ProcessorId");
                if (result != "")
                {
                    result = "[ProcessorId:" + result + "]";
                }
            }
            //Unique id
            if (result == "") //Try again
            {
                result = identifier("Win32_Processor", "UniqueId");
                if (result != "")
                {
                    result = "[UniqueId:" + result + "]";
                }
            }

            //Have a go at something else
            if (result == "")
            {
                result = identifier("Win32_BaseBoard", "SerialNumber");
                if (result != "")
                {
                    result = "[BaseBoard S/N:" + result + "]";
                }
            }
            //BIOS
            if (result == "")
            {
                result = identifier("Win32_Bios", "SerialNumber");
                if (result != "")
                {
                    result = "[Bios S/N:" + result + "]";
                }
            }

            //Have a go at something else
            if (result == "")
            {
                result = identifier("Win32_Processor", "Name");
                if (result != "")
                {
                    result = "[Processor Name:" + result + "]";
                }
            }


            //If nothing still found then 
            if (result == "")
            {
                result = "[No Fingerprint Retrieved]";
            }

            return result;
        }

        private void checkUserRights()
        {
            int iCnt = 0;
            string str_sql;
            DataSet Ds_Users;


            // DISTINCT acts on the single count row, so this is the same as the plain row count.
            iCnt = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text,
                      "SELECT DISTINCT COUNT(*) from " + BusinessLayer.str_Database + "..User_Privileges").ToString());


            // An empty privileges table gets the current user inserted as ADMIN with every flag
            // set to 0.
            if (iCnt == 0)
            {
                str_sql = "Insert into " + BusinessLayer.str_Database + "..User_Privileges" +
                          "(UserName, UserType,Imp_Compare,Include,Exclude,Zero_Counts, AD_Restrict)" +
                          "Values(@UserName,'ADMIN',0,0,0,0,0)";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_sql,
                          new SqlParameter("@UserName", BusinessLayer.str_CurrentUser ?? ""));
            }

            str_sql = "select * from " + BusinessLayer.str_Database + "..User_Privileges where UserName =@UserName";
            Ds_Users = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_sql,
                      new SqlParameter("@UserName", BusinessLayer.str_CurrentUser ?? ""));

            if (Ds_Users.Tables[0].Rows.Count > 0)
            {
                BusinessLayer.Str_UserType = Ds_Users.Tables[0].Rows[0]["UserType"].ToString().ToUpper().Trim();
                // Only ADMIN makes the link visible. A non-admin row leaves Visible unchanged, and
                // Load has already disabled the link. With no row at all the link is hidden.
                if (Ds_Users.Tables[0].Rows[0]["UserType"].ToString().ToUpper().Trim() == "ADMIN")
                { ll_Configuration.Visible = true; }
            }
            else
            {
                ll_Configuration.Visible = false;
            }
        }

        /// <summary>
        /// Load also calls this directly with null sender and args, which the method never reads.
        /// </summary>
        private void ll_Configuration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Set to true before every open of Configuration. Nothing in this class resets it.
            BusinessLayer.FromNav = true;
            if (fc == null)
            {
                fc = new Configuration();
                fc.FormClosed += new FormClosedEventHandler(fc_FormClosed);
                // The form is modal, so when Load calls this for an expired licence or too many
                // users, Load waits here until Configuration closes.
                fc.ShowDialog();
            }
            else { fc.ShowDialog(); }
            this.Cursor = Cursors.Arrow;
        }

        private void ll_About_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(BusinessLayer.Str_ApplicationName + " Version " + Assembly.GetEntryAssembly().GetName().Version.ToString(), "Message");
        }

        private void ll_Help_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Please contact support@solrovo.net", "Message");
        }

        private void btn_Quit_Nav_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btn_Min_Nav_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void ll_eMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The mail address is taken from the link's own text, so changing that label's text
            // changes where the message goes.
            BusinessLayer.OpenAddress("mailto:" + ll_eMail.Text);
        }

        private void ll_Guides_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BusinessLayer.OpenAddress("http://www.solrovo.co.uk/Guides.html");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Heelo Alex. Are you well today", "Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }

    }
}
