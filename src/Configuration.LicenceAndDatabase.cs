/*
 * Handles the licence and first-time database steps of the configuration form. It starts a trial
 * from the licence key, checks and stores activation keys, mails licence details, and connects the
 * form to a chosen database. PostToLicenceTable writes the encrypted licence rows at install.
 * btn_Activate_Click checks a key's shape and check digit before PopulateLicenceDetails_Activation
 * compares it with the stored row and rewrites it. These methods share the form fields kt (the key
 * without dashes) and str_DB and the connection con. When an ElleDex_Trial database exists, every
 * licence write is repeated there. btn_Next_CDB_Click puts the chosen server, database and
 * credentials into BusinessLayer's static fields, and the licence queries read the database name
 * from there.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;

using Excel = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using System.Net;
using System.Management;


namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    { 

        /// <summary>
        /// Fills the trial view from the licence key. Nothing here catches exceptions, so a key
        /// shorter than 7 characters, or a non-digit at positions 3 to 6, throws out of the method.
        /// </summary>
        private void PopulateLicenceDetails()
        {
            kt = this.txt_LicenceKey.Text.Replace("-", "").Trim();
            int NoUsers = 0;

            DateTime TenDays = DateTime.Now;
            TenDays = TenDays.AddDays(10);
            // Cuts the culture's default date-and-time text at its first space, which keeps only
            // the date part in the current culture's format.
            int i = DateTime.Today.ToString().IndexOf(" ");
            txt_InstallationDate.Text = DateTime.Today.ToString().Substring(0, i).Trim();
           
            i = TenDays.ToString().IndexOf(" ");
            txt_ExpiryDate.Text = TenDays.ToString().Substring(0, i).Trim();

            // Counts from midnight of the tenth day, so the span is always under ten whole days.
            // For example, at 14:00 the span is 9 days 10 hours, Days truncates it to 9, and the
            // +1 below shows 10.
            DateTime newDate = new DateTime(TenDays.Year, TenDays.Month, TenDays.Day, 0, 0, 0);
            TimeSpan Diff_dates = newDate.Subtract(DateTime.Now);
            txt_DaysToActivation.Text = Diff_dates.Days.ToString();

            txt_DaysToActivation.Text = System.Convert.ToString(1 + Convert.ToInt32(txt_DaysToActivation.Text)); 

            // Key characters 4 to 6 give the user count, and character 3 picks the display: 1 or 2
            // show the count ("025" shows 25), and 0 shows "No Limit". Any other digit leaves
            // txt_NoOfUsers unchanged.
            NoUsers = Convert.ToInt32(kt.Substring(4, 3));
                if (Convert.ToInt32(kt.Substring(3, 1)) == 1 || Convert.ToInt32(kt.Substring(3, 1)) == 2)
                {
                    txt_NoOfUsers.Text = Convert.ToString(NoUsers);                              
                }
                else
                    if (Convert.ToInt32(kt.Substring(3, 1)) == 0)
                    {
                        txt_NoOfUsers.Text = "No Limit";
                    }
            
            grp_LicenceDetails.Visible = true;
            grp_NewLicenceRequirements.Visible = true;
            grp_Activation.Visible = true;
        }

        /// <summary>
        /// Reads the row tagged with the encrypted "C" marker: the stored key, and the decrypted
        /// Field4 and Field5 as the target database and the processor ID recorded at install. Any
        /// exception along the way, including a missing row, ends in the catch below.
        /// </summary>
        private void PopulateLicenceDetails_Activation()
        {
            string Installed = "";
            string pid = "";
            string cls = BusinessLayer.Encrypt("C", true); string cle = BusinessLayer.Encrypt("E", true);   
            string txtlCENSE = "";
            string corg = "";
            string SQL = "";

            try
            {
                kt = this.txt_ActivationKey.Text.Replace("-", "").Trim();
                SqlDataReader dr1 = SqlHelper.ExecuteReader(con, CommandType.Text, "Select SCSKey, Field4, Field5 FROM " + QuoteDatabaseName(BusinessLayer.str_Database) + ".dbo.Licence where (Field9 = '" + cls + "')");
                dr1.Read();

                txtlCENSE = dr1.GetString(0);
                str_DB = BusinessLayer.Decrypt(dr1.GetString(1), true);
                Installed = BusinessLayer.Decrypt(dr1.GetString(2), true);
                dr1.Close();

                pid = frmNav.GetProcessorID();

                // A matching key on the same processor needs no change. A processor mismatch is
                // rejected whether or not the key matches.
                if (txtlCENSE == kt && pid == Installed)
                {
                    return;
                }
                else if (pid != Installed)
                {
                    MessageBox.Show("The computer for which the Activation Key was issued is not the same. Please use the same computer or request another Activation Key.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Puts the stored key back in the box, so the form keeps showing the licence
                    // that is still in force.
                    this.txt_ActivationKey.Text = txtlCENSE;
                    return;
                }

                // Key characters 23 to 25 give the number of users the new licence covers. If more
                // users are already registered, activation stops before anything is written.
                int UsersRegistered = Convert.ToInt16(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + QuoteDatabaseName(BusinessLayer.str_Database) + ".dbo.User_Privileges"));
                int LicenceCover = Convert.ToInt16(kt.Substring(23, 3));
                if (UsersRegistered > LicenceCover)
                {
                    MessageBox.Show("There are " + UsersRegistered + " registered users but the new Licence only covers " + LicenceCover + ". Please delete users from the 'Users & Privileges' tab or request additional Licences.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txt_ActivationKey.Text = txtlCENSE;
                    return;
                }

                // Characters 14 to 15 give the expiry day and 20 to 21 the month. "00/00" means
                // the licence has no expiry.
                string x = ""; x = kt.Substring(14, 2) + "/" + kt.Substring(20, 2);
                if (x == "00/00")
                {
                    this.txt_ExpiryDate.Text = "Unlimited Use";                    
                }
                else
                {                    
                    // Builds "day month 20yy" with the year from characters 26 to 27. The parse
                    // below reads it back by position (day at 0 to 1, month at 3 to 5, year at 7
                    // to 10), so this layout and a three-character month text must be kept
                    // together.
                    x = kt.Substring(14, 2) + " " + BusinessLayer.ConvertIntToMonth(Convert.ToInt32(kt.Substring(20, 2)));
                    this.txt_ExpiryDate.Text = x + " 20" + kt.Substring(26, 2);                    
                }

                if (txt_ExpiryDate.Text == "Unlimited Use" )
                {
                    txt_DaysToActivation.Text = "U/L";
                }                    
                else
                {
                    int yr = Convert.ToInt32(txt_ExpiryDate.Text.Substring(7, 4));
                    int mth = BusinessLayer.ConvertMonth(txt_ExpiryDate.Text.Substring(3, 3));
                    int day = Convert.ToInt32(txt_ExpiryDate.Text.Substring(0, 2));

                    DateTime Exp = new DateTime( yr,mth,day, 0, 0, 0);
                    TimeSpan Diff_dates = Exp.Subtract(DateTime.Now);
                    txt_DaysToActivation.Text = Diff_dates.Days.ToString();
                    // Adds one day for the same reason as the trial count: the span runs to
                    // midnight of the expiry day and Days truncates it.
                    txt_DaysToActivation.Text = System.Convert.ToString(1 + Convert.ToInt32(txt_DaysToActivation.Text));
                }
                lbl_DaysToActivation.Text = "Days to Renewal";
                      
                int NoUsers = Convert.ToInt32(kt.Substring(23, 3));                
                
                // Character 19 set to 0 means no user limit; otherwise the count from characters
                // 23 to 25 is shown.
                if (Convert.ToInt32(kt.Substring(19, 1)) == 0)
                {
                     txt_NoOfUsers.Text ="No Limit";
                }
                else
                {
                    txt_NoOfUsers.Text = Convert.ToString(NoUsers);
                }

                // Returns 1 when a database named ElleDex_Trial exists on the server, and 0
                // otherwise.
                SQL = "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL " + " SET @b = 1 ELSE SET @b = 0 SELECT @b";

                bool TR = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, SQL));

                // A stored key of 'PPPP' is the row PostToLicenceTable inserts at install. The
                // first activation therefore updates that row in place with the key and the
                // encrypted expiry and user texts.
                if (txtlCENSE == "PPPP")
                {
                    SQL = "UPDATE " + QuoteDatabaseName(str_DB) + ".dbo.Licence SET SCSKey = '" + kt.Replace("'", "''")
                    + "', Field6 = '" + BusinessLayer.Encrypt(this.txt_ExpiryDate.Text, true)
                    + "', Field8 = '" + BusinessLayer.Encrypt(this.txt_NoOfUsers.Text, true)
                    + "' WHERE (Field9 = '" + cls + "')";

                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

                    if (TR == true)
                    {
                        SQL = "UPDATE ElleDex_Trial.dbo.Licence SET SCSKey = '" + kt.Replace("'", "''")
                        + "', Field6 = '" + BusinessLayer.Encrypt(this.txt_ExpiryDate.Text, true)
                        + "', Field8 = '" + BusinessLayer.Encrypt(this.txt_NoOfUsers.Text, true)
                        + "' WHERE (Field9 = '" + cls + "')";

                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);
                    }
                }
                else
                {
                    // Later activations re-tag the current row with the "E" marker, then insert a
                    // new row carrying "C". This keeps exactly one row under the marker that the
                    // reads above look for.
                    SQL = "UPDATE " + QuoteDatabaseName(str_DB) + ".dbo.Licence SET Field9 = '" + cle + "' WHERE Field9 = '" + cls + "' ";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

                    // Holds Field1 to Field8 as quoted encrypted values in this order:
                    // organisation, installation date, server, database, processor ID, expiry
                    // text, e-mail, user count.
                    corg = "'" + BusinessLayer.Encrypt(this.txt_Organisation.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_InstallationDate.Text, true) + "', '";
                    corg += BusinessLayer.Encrypt(GetServerName(), true) + "', '" + BusinessLayer.Encrypt(GetDatabaseName(), true) + "', '" + BusinessLayer.Encrypt(frmNav.GetProcessorID(), true) + "', '";
                    corg += BusinessLayer.Encrypt(this.txt_ExpiryDate.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_EMail.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_NoOfUsers.Text, true) + "'";
                    SQL = "INSERT INTO " + QuoteDatabaseName(str_DB) + ".dbo.Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) "+
                        " VALUES('" + kt.Replace("'", "''") + "'," + corg + ", '" + cls + "')";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

                    if (TR == true)
                    {
                        SQL = "UPDATE ElleDex_Trial.dbo.Licence SET Field9 = '" + cle + "' WHERE Field9 = '" + cls + "' ";
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

                        SQL = "INSERT INTO ElleDex_Trial.dbo.Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) "+
                            " VALUES('" + kt.Replace("'", "''") + "'," + corg + ", '" + cls + "')";
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);
                    }
                }
                
            }
            catch (Exception ErrMsg)
            {
                MessageBox.Show(ErrMsg.Message, "Error");        
            }
        }   

        /// <summary>
        /// Records the installation. It chooses the target database from Field4 of the "C" row,
        /// falling back to BusinessLayer.str_Database when no such row exists. It writes the
        /// entered licence key under the "L" marker, then adds a 'PPPP' row under "C" that
        /// activation later replaces.
        /// </summary>
        private void PostToLicenceTable()
        {
            string cls = BusinessLayer.Encrypt("C", true); string cle = BusinessLayer.Encrypt("L", true);
            SqlDataReader dr1 = SqlHelper.ExecuteReader(con, CommandType.Text, "Select Field4 from " + QuoteDatabaseName(BusinessLayer.str_Database) + ".dbo.Licence where (Field9 = '" + cls + "')");

            if (dr1.HasRows)
            {
                dr1.Read();
                str_DB = BusinessLayer.Decrypt(dr1.GetString(0), true);
            }
            else
            { str_DB = BusinessLayer.str_Database; }

            dr1.Close();

            string corg = "'" + BusinessLayer.Encrypt(this.txt_Organisation.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_InstallationDate.Text, true) + "', '";
            corg += BusinessLayer.Encrypt(GetServerName(), true) + "', '" + BusinessLayer.Encrypt(GetDatabaseName(), true) + "', '" + BusinessLayer.Encrypt(frmNav.GetProcessorID(), true) + "', '";
            corg += BusinessLayer.Encrypt(this.txt_ExpiryDate.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_EMail.Text, true) + "', '" + BusinessLayer.Encrypt(this.txt_NoOfUsers.Text, true) + "'";

            // The delete and the insert go to the server as one batch. Any earlier "L" row in the
            // current database is removed before the new one is inserted into str_DB.
            string SQL = "DELETE FROM " + QuoteDatabaseName(BusinessLayer.str_Database) +".dbo.Licence WHERE Field9 = '" + cle + "' INSERT INTO " + QuoteDatabaseName(str_DB) + ".dbo.Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) "+
                " VALUES('" + this.txt_LicenceKey.Text.Replace("-", "").Trim().Replace("'", "''") + "', " + corg + ", '" + cle + "')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

             // Nothing here removes an existing "C" row, so each call adds one more.
             SQL = "INSERT INTO " + QuoteDatabaseName(str_DB) +".dbo.Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) "+
                " VALUES('PPPP'," + corg + ", '" + cls + "')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

            SQL = "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL " + " SET @b = 1 ELSE SET @b = 0 SELECT @b";
            bool TR = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, SQL));

            if (TR == true)
            {
                SQL = "DELETE FROM ElleDex_Trial.dbo.Licence WHERE Field9 = '" + cle + "' INSERT INTO ElleDex_Trial.dbo.Licence "+
                    "(SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) VALUES('" + this.txt_LicenceKey.Text.Replace("-", "").Trim().Replace("'", "''") + "', " + corg + ", '" + cle + "')";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);

                SQL = "INSERT INTO ElleDex_Trial.dbo.Licence (SCSKey, Field1, Field2, Field3, Field4, Field5, Field6, Field7, Field8, Field9) VALUES('PPPP'," + corg + ", '" + cls + "')";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQL);                
            }
        }

        /// <summary>
        /// Rejects a key that is blank, shorter than 32 characters after dashes are removed, or
        /// whose characters 31 and 28 do not read "DX" in that order. Only then does it apply the
        /// check digit.
        /// </summary>
        private void btn_Activate_Click(object sender, System.EventArgs e)
        {
            if (this.txt_ActivationKey.Text.Replace("-", "").Trim() == "")
            {

                MessageBox.Show("Please enter Activation Key", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            kt = this.txt_ActivationKey.Text.Replace("-", "").Trim(); ; int klen = kt.Length;
            if (klen < 32)
            {
                MessageBox.Show("Invalid Licence. Please re-enter", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string kvalid = kt.Substring(31, 1) + kt.Substring(28, 1);
            if (kvalid != "DX")
            {
                MessageBox.Show("This Licence does not correspond to ElleDex. Please re-enter the correct Licence for this application", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Builds a digit string from characters 0 to 27. Positions 1, 3, 5, 7, 9, 11, 14, 16,
            // 18, 20, 23, 25 and 27 are doubled and their decimal text appended, so a doubled 7
            // adds "14". Every one of these characters must be a digit, or Convert.ToInt32 throws,
            // and no handler here catches it.
            string s = ""; int tot = 0;
            s = kt.Substring(0, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(1, 1)) * 2) + kt.Substring(2, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(3, 1)) * 2);
            s = s + kt.Substring(4, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(5, 1)) * 2) + kt.Substring(6, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(7, 1)) * 2);
            s = s + kt.Substring(8, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(9, 1)) * 2) + kt.Substring(10, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(11, 1)) * 2);
            s = s + kt.Substring(12, 1) + kt.Substring(13, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(14, 1)) * 2);
            s = s + kt.Substring(15, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(16, 1)) * 2) + kt.Substring(17, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(18, 1)) * 2);
            s = s + kt.Substring(19, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(20, 1)) * 2) + kt.Substring(21, 1) + kt.Substring(22, 1);
            s = s + Convert.ToString(Convert.ToInt32(kt.Substring(23, 1)) * 2) + kt.Substring(24, 1) + Convert.ToString(Convert.ToInt32(kt.Substring(25, 1)) * 2) + kt.Substring(26, 1);
            s = s + Convert.ToString(Convert.ToInt32(kt.Substring(27, 1)) * 2);

            // Sums every digit of s and accepts only a total ending in 0. For example, a key
            // starting "1234" contributes "1", "4", "3" and "8", which adds 16 to the total.
            for (int i = 0; i < s.Length; i++)
            { tot = tot + Convert.ToInt32(s.Substring(i, 1)); }
            if (Convert.ToInt32(tot.ToString().Substring((tot.ToString().Length - 1), 1)) != 0)
            {
                MessageBox.Show("Invalid Licence. Please re-enter", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            PopulateLicenceDetails_Activation();
        }
               
        /// <summary>
        /// Mails str_b with subject str_s. str_c is shown on success and skipped when empty; str_f
        /// is the caption of the fallback box.
        /// </summary>
        private void SendEmail(string str_b, string str_s, string str_c, string str_f)
        {
            try
            {
                string from = txt_EMail.Text.Trim(); string fromd = txt_Organisation.Text.Trim(); 
                string to = "support@softwarehouse.example";
                
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
                // MailAddress throws on an empty or badly formed e-mail, which sends control to
                // the fallback below without any attempt to send.
                mail.From = new System.Net.Mail.MailAddress(from, fromd);
                mail.Sender = new System.Net.Mail.MailAddress(from, fromd);
                mail.ReplyTo = new System.Net.Mail.MailAddress(from, fromd);
                mail.To.Add(to);
                mail.Subject = str_s;
                mail.Body = str_b;
                mail.Priority = System.Net.Mail.MailPriority.High;
                System.Net.Mail.SmtpClient ok = new System.Net.Mail.SmtpClient();

                NetworkCredential networkCredential = new NetworkCredential();
                networkCredential.UserName = "info@softwarehouse.example";
                networkCredential.Password = "SMTP_PASSWORD_PLACEHOLDER";
                ok.Host = "smtp.123-reg.co.uk";
                // Turns off default credentials so the NetworkCredential set here is the one used
                // to sign in to the SMTP host.
                ok.UseDefaultCredentials = false;
                ok.Credentials = networkCredential;
               
                ok.Send(mail);
                
                if (str_c != "")
                {
                    MessageBox.Show(str_c, "Details Sent Successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                }
            }
            catch (Exception)
            {
                // If sending fails for any reason, the body is shown in the Return Key field with
                // a copy button, so the user can send it by hand. The notice closes itself after
                // 60 seconds.
                txt_ReturnKey.Text = str_b;
                grp_ReturnKey.Visible = true;
                this.lbl_ReturnKey.Visible = true;
                this.txt_ReturnKey.Visible = true;
                this.pb_ReturnKey.Visible = true;
                this.btn_CopyToClipboard.Visible = true;
                string cs1 = str_f;
                string cs2 = "Please copy and paste the encrypted details from the 'Return Key' field into the body of an email ";
                cs2 = cs2 + "enter in the subject line: '" + str_s + "' and send manually to:";
                string cs3 = "If payment is required you will be contacted." + Environment.NewLine;
                cs3 = cs3 + "You should receive back your Activation Code within 24 hrs of " + Environment.NewLine;
                cs3 = cs3 + "Payment/Authorisation. When received please ACTIVATE before current Licence " + Environment.NewLine;
                cs3 = cs3 + "expiry otherwise ElleDex will cease to function";
                
                CustomMsgBox.Show(cs1, cs2, cs3, System.Drawing.SystemIcons.Exclamation, "", "support@softwarehouse.example", 60);                
                return;
            }
        }

        /// <summary>
        /// Brackets a name for use in SQL and doubles any closing bracket: "My]DB" becomes
        /// "[My]]DB]", and null becomes "[]".
        /// </summary>
        private static string QuoteDatabaseName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        private void btn_CopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.txt_ReturnKey.Text);
        }

        /// <summary>
        /// Connects the form to the chosen server and database. It first opens and closes a
        /// connection to master to prove the credentials work. An existing database leads to
        /// verification and loading of all saved settings; a new name goes straight to the licence
        /// tab.
        /// </summary>
        private void btn_Next_CDB_Click(object sender, EventArgs e)
        {
            this.lbl_CreatingDB.Visible = true;
            IsInstall = true;
            btn_Completed.Enabled = false;
            btn_Next_SD.Enabled = false;
            string NewConString = "";

            if (Validation() == false)
            {
                this.UseWaitCursor = false;
                return;
            }

            BusinessLayer.str_Server = this.cmb_FTI_Server.Text.Trim();
            BusinessLayer.str_Database = this.cmb_FTI_CDB.Text.Trim();
            BusinessLayer.str_UserID = this.txt_FTI_AdminLogIn.Text.Trim();
            BusinessLayer.str_Password = this.txt_FTI_Password.Text.Trim();

            SqlConnection oCon = null;

            ConnString = "Data Source=" + BusinessLayer.str_Server + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            oCon = new SqlConnection(ConnString);
            try
            {
                oCon.Open();
                oCon.Close();
                SQLEXISTS = true;
            }
            catch (SqlException)
            {
                MessageBox.Show("Either the Server does not exist or it does not allow the connection. Please check credentials and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.UseWaitCursor = false;
                return;
            }

            if (dbExistence(ConnString, this.cmb_FTI_CDB.Text.Trim()))
            {
                if (VerifyDatabase() == false)
                {
                    this.UseWaitCursor = false;
                    return;
                }

                BusinessLayer.str_Database = this.cmb_FTI_CDB.Text.Trim();
                BusinessLayer.str_Server = this.cmb_FTI_Server.Text.Trim();
                BusinessLayer.str_UserID = this.txt_FTI_AdminLogIn.Text.Trim();
                BusinessLayer.str_Password = this.txt_FTI_Password.Text.Trim();

                // When ElleDex_Trial is chosen, str_DB keeps its previous value, so the connection
                // below opens whatever database str_DB already names.
                if (BusinessLayer.str_Database != "ElleDex_Trial") 
                {
                    str_DB = BusinessLayer.str_Database;                    
                }                    

                this.btn_Next_CDB.Enabled = false;

                NewConString = "workstation id=" + BusinessLayer.str_Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + BusinessLayer.str_UserID
                    + ";password=" + BusinessLayer.str_Password + ";server=" + BusinessLayer.str_Server + ";persist security info=False;initial catalog="
                    + str_DB;

                oCon = Open_Connection(NewConString);
                Ini_Settings();
                txt_Server_CDB.Text = BusinessLayer.str_Server;
                txt_Database_CDB.Text = BusinessLayer.str_Database;
                txt_AdminUser_CDB.Text = BusinessLayer.str_UserID;

                grp_ConnectedDatabase.Visible = true;                
                grp_DatabaseMigration.Visible = true;
                grp_FirstTimeInstallation.Visible = false;
                       
                // CheckIncompleteConfig sets DatabaseLayer.l and ConComp, which are read right
                // after it. An l of zero or less leads to the licence tab; otherwise the user tab
                // opens, with Finished in place of Next when ConComp is false.
                DatabaseLayer.CheckIncompleteConfig(NewConString);
                if (DatabaseLayer.l <= 0 ) 
                {                    
                    tabControl1.TabPages.Add(tab_Licence);
                    tabControl1.SelectedTab = tab_Licence;                    
                }
                else
                {
                    if (DatabaseLayer.ConComp == false) 
                    {
                        btn_Next_User.Visible = false;
                        btn_User_Finished.Visible = true;
                    }

                    tabControl1.TabPages.Add(tab_UserPrivileges);
                    tabControl1.SelectedTab = tab_UserPrivileges;
                }

                Display_LicenceTab();
                User_Config();                
                Display_ImpConfigDetails();
                Display_ADSavedDetails();

                Display_DDSavedDetails();
                Display_Comms_MapDetails();
                Display_CT_MapDetails();

                Display_SEG_MapDetails();
                Display_MRS_MapDetails();
               
            }
            else
            {         
                // Records that the database doesn't yet exist, so the later steps start from the
                // licence tab.
                EXISTINGDB = "FALSE";                
                tabControl1.TabPages.Add(tab_Licence);
                tabControl1.SelectedTab = tab_Licence;
                
                this.lbl_CreatingDB.Visible = false;                
                this.btn_Next_CDB.Enabled = false;
            }
        }

        /// <summary>
        /// Defaults an empty name to "ElleDex". Switching to a name other than a non-empty
        /// TARGETDBNAME resets the five step flags to "NO". All exceptions here are swallowed.
        /// </summary>
        private void cmb_FTI_CDB_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmb_FTI_CDB.Text == "" || cmb_FTI_CDB.Text == null) { cmb_FTI_CDB.Text = "ElleDex"; }

                if (cmb_FTI_CDB.Text != TARGETDBNAME && TARGETDBNAME != "")
                {
                    DatabaseCreated = "NO";
                    ScriptRun = "NO";
                    UserCreated = "NO";
                    addUser = "NO";
                    makeOwner = "NO";
                }
            }
            catch (Exception) { }
        }

        private void cmb_FTI_CDB_Enter(object sender, EventArgs e)
        {
            string s = "";
            string ch_DB_Databases = "";

            // Only warns: the list is still loaded even when fields are empty.
            if (this.cmb_FTI_Server.Text == "" || this.txt_FTI_AdminLogIn.Text == "" || this.txt_FTI_Password.Text.Trim() == "")
            {
                MessageBox.Show("Please complete all fields before selecting the database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The list is fetched from the server only while it is empty, so each later entry
            // reuses it.
            if (cmb_FTI_CDB.Items.Count == 0)
            {
                // ChangePassword runs when the password has leading or trailing spaces, that is,
                // when trimming changes it.
                if (txt_FTI_Password.Text.Trim() != "" && txt_FTI_Password.Text.Trim() != txt_FTI_Password.Text)
                {
                    ChangePassword();
                }

                try
                {
                    ConnString = "Data Source=" + this.cmb_FTI_Server.Text.Trim() + ";Initial Catalog=master;User=" + txt_FTI_AdminLogIn.Text.Trim() + ";password=" + txt_FTI_Password.Text.Trim();
                    SqlConnection con1 = new SqlConnection(ConnString);
                    con1.Open();

                    DataTable dbs = con1.GetSchema("Databases");
                    con1.Close();
                    foreach (DataRow row in dbs.Rows)
                    {
                        s = s + row["database_name"] + ",";
                    }

                    // Any name containing "ElleDex", such as ElleDex_Trial, counts as present. For
                    // example, "master,tempdb," gains ",ElleDex", is split and sorted to "",
                    // ElleDex, master, tempdb, and after rejoining and splitting again gets one
                    // more empty entry at the end.
                    if (s.IndexOf("ElleDex") == -1)
                    {
                        s = s + ",ElleDex";
                    }
                    String[] DBs = s.Split(',');
                    Array.Sort(DBs);
                    foreach (String DB_Item in DBs)
                    {
                        ch_DB_Databases = ch_DB_Databases + DB_Item + ",";
                    }
                    ch_DB_Databases = ch_DB_Databases.Trim();

                    String[] dblist = ch_DB_Databases.Split(',');
                    cmb_FTI_CDB.DataSource = dblist;
                }
                catch (Exception ErrMsg)
                {
                    MessageBox.Show(ErrMsg.Message);
                }
            }
        }
        
        /// <summary>
        /// Replaces a typed single quote (39) or double quote (34) with the null character.
        /// </summary>
        private void cmb_FTI_CDB_KeyPress(object sender, KeyPressEventArgs e)
        {
             if (Convert.ToInt32(e.KeyChar) == 39 || Convert.ToInt32(e.KeyChar) == 34)
             {
                 e.KeyChar = Convert.ToChar(0);
             }
        }

        /// <summary>
        /// The same rule appears in three handlers and must stay the same in all of them: Next is
        /// enabled only when login, password, confirmation and database name are all non-blank.
        /// </summary>
        private void cmb_FTI_CDB_TextChanged(object sender, EventArgs e)
        {
            if (this.txt_FTI_AdminLogIn.Text.Trim() == "" || this.txt_FTI_Password.Text.Trim() == "" || this.txt_FTI_ConPassword.Text.Trim() == "" || this.cmb_FTI_CDB.Text.Trim() == "")
            { this.btn_Next_CDB.Enabled = false; }
            else { this.btn_Next_CDB.Enabled = true; }
        }

        private void txt_FTI_Password_Leave(object sender, EventArgs e)
        {
            if (this.txt_FTI_AdminLogIn.Text.Trim() == "" || this.txt_FTI_Password.Text.Trim() == "" || this.txt_FTI_ConPassword.Text.Trim() == "" || this.cmb_FTI_CDB.Text.Trim() == "")
            { this.btn_Next_CDB.Enabled = false; }
            else { this.btn_Next_CDB.Enabled = true; }
        }

        private void txt_FTI_ConPassword_Leave(object sender, EventArgs e)
        {
            if (this.txt_FTI_AdminLogIn.Text.Trim() == "" || this.txt_FTI_Password.Text.Trim() == "" || this.txt_FTI_ConPassword.Text.Trim() == "" || this.cmb_FTI_CDB.Text.Trim() == "")
            { this.btn_Next_CDB.Enabled = false; }
            else { this.btn_Next_CDB.Enabled = true; }
        }

        private void btn_Next_User_Click(object sender, EventArgs e)
        {
            bool Tr = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL " + " SET @b = 1 ELSE SET @b = 0 SELECT @b"));

            // The button is disabled after the tab is added, so it can't raise another click.
            tabControl1.TabPages.Add(tab_SampleData);
            tabControl1.SelectedTab = tab_SampleData;
            btn_Next_User.Enabled = false;
        }

        private void cmb_Users_Enter(object sender, EventArgs e)
        {
            // Loads the Windows user list on first entry only.
            if (cmb_Users.Items.Count == 0)
            {
                Fill_WindowsUsers();
            }
        }

        private void btn_Next_Import_Click(object sender, EventArgs e)
        {            
            Display_ADSavedDetails();
            btn_Next_AD.Enabled = true;

            btn_Next_DD.Enabled = true;

            tabControl1.TabPages.Add(tab_ADetails);
            tabControl1.SelectedTab = tab_ADetails;

            
            btn_Next_Import.Enabled = false;
        }

        private void btn_Cancel_User_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        private void btn_Cancel_CDB_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }
    }
}
