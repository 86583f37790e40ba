/*
 * Drives the closing, sample-data and database-switch steps of the setup form against SQL Server
 * through the shared connection con and the static BusinessLayer settings. The cancel buttons
 * share one completeness check that counts rows in the configuration tables before the form may
 * close. The sample-data path reads the server's data folder, copies the bundled database files
 * there through CopyFile, attaches them, and fills and retargets the trial database. Once the user
 * chooses to link to it, BusinessLayer.str_Database points at the trial database. Other handlers
 * fill combo boxes from table and column lists, save drilldown rows, and finish by verifying,
 * closing or restarting, setting b_Exit before each Close.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ElleDex
{
    public partial class Configuration : Form
    {
        #region Cancel Button
        private void ConfigurationCancelButton()
        {
            // When F_Read is set, the form closes without checking anything. Otherwise the
            // configuration database is queried first: a complete configuration closes the form,
            // an incomplete one asks first and the user may be kept on the form.
            if (!BusinessLayer.F_Read)
            {
                // Each counter receives one row count from the queries below; the zero start
                // values are all overwritten before the test.
                int iLicence = 0;
                int iUserPrivileges = 0;
                int iImport = 0;
                int iAttach = 0;
                int iDrillDown = 0;
                int iMapping_Comms = 0;
                int iMapping_Comm_type = 0;
                int iMapping_Campaigns = 0;
                int iTable_Segmentation = 0;
                int iTable_MR_Segmentation = 0;
                int iMapping_Segmentation = 0;
                int iMapping_MR_Segmentation = 0;


                // The database name is concatenated into every query below, so it goes through
                // QuoteDbName first; for example a name Elle]Dex becomes [Elle]]Dex].
                string sDb = QuoteDbName(BusinessLayer.str_Database);

                // Each ExecuteScalar runs on the shared connection con, and Convert.ToInt32 turns
                // the COUNT(*) result into an int. A missing table raises a SqlException, which
                // this method does not catch.
                iLicence = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Licence"));
                iUserPrivileges = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.User_Privileges"));
                iImport = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Import_Config"));
                iAttach = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Attach_Config"));
                iDrillDown = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Drilldown_Config"));
                iMapping_Comms = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Comms')"));
                iMapping_Comm_type = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'CommType')"));
                iMapping_Campaigns = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Campaigns')"));
                // These two lookups read sysobjects in the target database, so they only show that
                // the Segmentation and MR_Segmentation tables exist, not that they hold rows.
                iTable_Segmentation = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + "..sysobjects where name = 'Segmentation'"));
                iTable_MR_Segmentation = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + "..sysobjects where name = 'MR_Segmentation'"));
                iMapping_Segmentation = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Tbl_Mapping WHERE (TargetTableName ='Segmentation')"));
                iMapping_MR_Segmentation = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + sDb + ".dbo.Tbl_Mapping WHERE (TargetTableName ='MR_Segmentation')"));

                // The configuration counts as complete only when the first five tables each hold a
                // row, Tbl_Mapping holds at least 10 Comms, 2 CommType, 2 Campaigns, 4
                // Segmentation and 3 MR_Segmentation rows, and both segmentation tables exist. For
                // example, 9 Comms mappings with everything else met still brings up the prompt.
                if (iLicence <= 0 || iUserPrivileges <= 0 || iImport <= 0 || iAttach <= 0 || iDrillDown <= 0 || iMapping_Comms < 10 || iMapping_Comm_type < 2 || iMapping_Campaigns < 2 || iTable_Segmentation <= 0 || iTable_MR_Segmentation <= 0 || iMapping_Segmentation < 4 || iMapping_MR_Segmentation < 3)
                {

                    // Yes closes the form and ends the whole application. No returns with the form
                    // still open, so the user stays on the current tab.
                    if (MessageBox.Show("If you exit now ElleDex will not be fully configured and you will need to complete the configuration next time you open ElleDex. Are you sure you wish to exit?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        b_Exit = true;
                        Close();
                        Application.Exit();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }


            }
            // This point is reached when F_Read is set or when every check passes; the form
            // closes, but Application.Exit is not called on this path.
            b_Exit = true;
            Close();
        }

        private bool DatabaseAttached(string str_DbName)
        {
            return Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, "DECLARE @b bit IF db_id(@DbName) IS NOT NULL SET @b = 1 ELSE SET @b = 0 SELECT @b", new SqlParameter("@DbName", str_DbName)));
        }

        /// <summary>
        /// Wraps a name in square brackets for use as a T-SQL identifier and doubles any closing
        /// bracket inside it; a null name gives [].
        /// </summary>
        private static string QuoteDbName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Every cancel button in this region routes to ConfigurationCancelButton, so they all
        /// apply the same completeness check and prompt.
        /// </summary>
        private void btn_Cancel_Import_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        private void btn_Cancel_AD_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        private void btn_Cancel_DD_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        private void btn_Cancel_DL_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        /// <summary>
        /// Runs sp_VerifyInstallation in the configured database and takes the first column of the
        /// first row as the verdict. Any value other than TRUE (compared case-insensitively), or no
        /// row at all, shows the support message and sets b_Exit. The method never closes the form;
        /// its callers close it afterwards.
        /// </summary>
        private void VerifyInstallation()
        {
            SqlCommand command = new SqlCommand();

            // USE and EXEC share one batch, so the procedure runs in the quoted configuration
            // database. USE also leaves that database as the current one for con's session.
            command.CommandText = "USE " + QuoteDbName(BusinessLayer.str_Database) + " EXEC sp_VerifyInstallation";
            command.CommandType = CommandType.Text;
            command.Connection = con;

            SqlDataAdapter dataadaptor = new SqlDataAdapter(command);

            DataSet Data = new DataSet();
            // Fill opens con if it is closed, and closes it again afterwards; each result set
            // becomes one table of Data.
            dataadaptor.Fill(Data);

            // A missing result set and an empty one both count as failure.
            if (Data.Tables.Count > 0 && Data.Tables[0].Rows.Count > 0)
            {

                // A bit column arrives as a Boolean whose ToString is "True", so ToUpper lets both
                // that and a string 'true' match.
                if (Data.Tables[0].Rows[0][0].ToString().ToUpper() != "TRUE")
                {
                    MessageBox.Show("Configuration not completed correctly. Please contact support");
                    b_Exit = true;

                }
            }
            else
            {
                MessageBox.Show("Configuration not completed correctly. Please contact support");
                b_Exit = true;

            }
        }

        private void btn_Cancel_Sample_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        #endregion


        #region Welcome Page

        /// <summary>
        /// Loads the sample data, which returns at once when No was chosen, and then adds and shows
        /// the Import tab. The setup handler enables Next at its end; the line after the call
        /// disables it again.
        /// </summary>
        private void btn_Next_Sample_Click(object sender, EventArgs e)
        {
            btn_SampleData_SetUp_Click(sender, e);
            btn_Next_Sample.Enabled = false;
            tabControl1.TabPages.Add(tab_Import);
            tabControl1.SelectedTab = tab_Import;
        }

        /// <summary>
        /// Copies every file in source into target with overwrite, after checking whether each one
        /// is already there. An existing sample database file brings up a replace-or-keep prompt.
        /// Any other existing file empties server.ini and ends the process. Only IOException is
        /// caught.
        /// </summary>
        public void CopyFile(DirectoryInfo source, DirectoryInfo target)
        {
            string strm = "";
            string strdb = "";
            string dbname = "";

            try
            {

                foreach (FileInfo fi in source.GetFiles())
                {

                    // strdb is the path the file would have in the target folder; the
                    // DirectoryInfo turns into its path string here.
                    strdb = target + "\\" + fi.Name;
                    // This removes the last four characters, assuming a three-letter extension
                    // such as .mdf, so ElleDex_Trial.mdf becomes ElleDex_Trial. Any file name
                    // shorter than four characters throws here.
                    dbname = fi.Name.Substring(0, fi.Name.Length - 4);

                    // The two sample database files get the offer to replace or reuse them. Any
                    // other file already present in the data folder stops the application further
                    // down.
                    if (File.Exists(strdb) && (dbname == "ElleDex_Trial" || dbname == "ElleDex_SampleData"))
                    {
                        // No keeps the file already in the data folder. When its database is not
                        // attached and the user also declines to attach it, the process exits.
                        // Every other No case returns, so no further files are copied, and
                        // btn_SampleData_SetUp_Click then attaches whichever sample database is
                        // still missing.
                        if (MessageBox.Show(fi.Name + " already exists. Would you like to replace with original?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        {
                            // The name is embedded as a literal with its quotes doubled; this is
                            // the same db_id test that DatabaseAttached runs with a parameter.
                            bool bflag = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, "DECLARE @b bit IF db_id('" + dbname.Replace("'", "''") + "') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b"));

                            // When the database is already attached, short-circuiting skips the
                            // attach question and the method returns.
                            if (!bflag && MessageBox.Show("Would you like to attach the existing database to the SQL Server?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                            {
                                MessageBox.Show("You must move " + strdb + "to another location before proceeding. ElleDex will now close", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                b_Exit = true;

                                Close();
                                // Environment.Exit ends the process at once with code 0, right
                                // after Close, without going back to the message loop.
                                Environment.Exit(0);
                            }
                            return;
                        }
                        // Yes detaches both sample databases, whichever file brought up the
                        // prompt, so that SQL Server no longer holds their files when they are
                        // deleted just below.
                        strm = "USE [master] EXEC master.dbo.sp_detach_db @dbname = N'ElleDex_SampleData', @keepfulltextindexfile = N'true'";
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, strm);

                        strm = "USE [master] EXEC master.dbo.sp_detach_db @dbname = N'ElleDex_Trial', @keepfulltextindexfile = N'true'";
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, strm);

                        // Removes the data and log files of both sample databases; File.Delete
                        // does nothing for a file that is not there.
                        File.Delete(target + "\\ElleDex_SampleData.mdf");
                        File.Delete(target + "\\ElleDex_SampleData_Log.ldf");
                        File.Delete(target + "\\ElleDex_Trial.mdf");
                        File.Delete(target + "\\ElleDex_Trial_Log.ldf");
                    }
                    else if (File.Exists(strdb))
                    {
                        // server.ini beside the executable is overwritten with an empty file
                        // before the process exits; StreamWriter creates it if it is absent.
                        string strIniFullPath = Application.StartupPath.ToString() + "\\server.ini";
                        StreamWriter objIni = new StreamWriter(strIniFullPath);

                        objIni.Write("");
                        objIni.Close();

                        // The text up to the first dot gives the database name shown to the user,
                        // so ElleDex_SampleData.mdf reads as ElleDex_SampleData.
                        string strMsgHd = fi.Name.Substring(0, fi.Name.IndexOf(".")).Trim() + " database already exists";
                        string strMsgTxt = fi.Name.Substring(0, fi.Name.IndexOf(".")).Trim() + " database already exists probably because of a previously aborted installation. ";
                        strMsgTxt = strMsgTxt + "You need to take certain steps before proceeding (click 'Details' below for further particulars). ";
                        strMsgTxt = strMsgTxt + "ElleDex will now close to allow you to take this action. Please restart ElleDex when ready.";
                        string strMsgDetail = "You need to delete or rename " + fi.Name.Substring(0, fi.Name.IndexOf(".")).Trim() + ". If you are using Microsoft SQL Server Management Studio ";
                        strMsgDetail = strMsgDetail + "you can delete or rename the database from there otherwise please delete or rename both ";
                        // The detail text names both files to remove: the data file as found, and
                        // the log file built as name_Log.LDF in the target folder.
                        strMsgDetail = strMsgDetail + fi.Name + " and " + fi.Name.Substring(0, fi.Name.IndexOf(".")).Trim() + "_Log.LDF from " + target + " directory. ";
                        strMsgDetail = strMsgDetail + "Always ensure that the database is not in use before deleting and if it contains data that you wish to retain, please take a back-up before proceeding.";
                        CustomMsgBox.Show(strMsgHd, strMsgTxt, strMsgDetail, SystemIcons.Application, "", "", 60);
                        b_Exit = true;

                        Close();
                        Environment.Exit(0);
                    }
                    // Reached for files not yet in the target folder and for the sample file the
                    // user chose to replace; overwrite is true.
                    fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                }
            }
            catch (IOException ex)
            {
                // The error only goes to the console, and the method returns normally, so the
                // caller carries on to attach the databases.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the sample-data panel in step with the radio buttons. The link group shows only
        /// when Yes is checked, and the setup button only when IsInstall is also false. The last
        /// test overrides the Enabled value set just above: Next is enabled only once a sample
        /// choice and a link choice are both checked.
        /// </summary>
        private void rad_SampleData_Yes_CheckedChanged(object sender, EventArgs e)
        {
            if (rad_SampleData_Yes.Checked)
            {
                grp_LinkSampleData.Visible = true;
                if (!IsInstall)
                {
                    btn_SampleData_SetUp.Visible = true;
                }
            }
            else
            {
                grp_LinkSampleData.Visible = false;
                btn_SampleData_SetUp.Visible = false;
            }

            // With linking chosen, Finished replaces Next; btn_Sample_Finished_Click runs the
            // setup and the verification itself.
            if (rad_Link_Yes.Checked)
            {
                btn_Next_Sample.Enabled = true;
                btn_Next_Sample.Visible = false;
                btn_Sample_Finished.Visible = true;
            }
            else
            {
                btn_Next_Sample.Enabled = false;
                btn_Next_Sample.Visible = true;
                btn_Sample_Finished.Visible = false;
            }

            if ((rad_SampleData_Yes.Checked || rad_SampleData_No.Checked) && (rad_Link_Yes.Checked || rad_Link_No.Checked))
                btn_Next_Sample.Enabled = true;
            else
                btn_Next_Sample.Enabled = false;

        }

        /// <summary>
        /// Loads the sample databases and can link the configuration to the trial one. It finds the
        /// server's data folder, copies the files there, and attaches any database not yet attached
        /// with the server's collation. On first attach it seeds the trial licence and user tables,
        /// then points stored server names, user names and passwords at the current server and
        /// login. With neither choice checked, the sample block is skipped, but the link step and
        /// the message still run.
        /// </summary>
        private void btn_SampleData_SetUp_Click(object sender, EventArgs e)
        {

            if (rad_SampleData_No.Checked)
                return;

            if (rad_SampleData_Yes.Checked)
            {
                string str = "";

                // The batch reads the instance's DefaultData registry value through
                // xp_instance_regread and, when it is not set, falls back to SQLDataRoot with
                // \Data appended; SELECT @dir returns the folder.
                string servername = "declare @rc int, @dir nvarchar(4000) ";
                servername += "exec @rc = master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE',N'Software\\Microsoft\\MSSQLServer\\MSSQLServer',N'DefaultData', ";
                servername += "@dir output, 'no_output' if (@dir is null) begin ";
                servername += "exec @rc = master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE',N'Software\\Microsoft\\MSSQLServer\\Setup',N'SQLDataRoot', ";
                servername += "@dir output, 'no_output' select @dir = @dir + N'\\Data' end SELECT @dir";

                // Convert.ToString turns a null or DBNull result into an empty string, and
                // DirectoryInfo rejects an empty path with ArgumentException.
                str = Convert.ToString(SqlHelper.ExecuteScalar(con, CommandType.Text, servername));

                // The source is the SampleData\Databases folder under the executable's directory,
                // and CopyFile processes every file in it.
                DirectoryInfo dbs = new DirectoryInfo(Application.StartupPath.ToString() + "\\SampleData\\Databases\\");
                DirectoryInfo dbd = new DirectoryInfo(str);

                CopyFile(dbs, dbd);

                string datacollate = "";
                // The instance's default collation is read once and applied to each freshly
                // attached database below, so each one's default collation matches the server's.
                datacollate = Convert.ToString(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT CONVERT(sysname, SERVERPROPERTY('collation'))"));

                // FOR ATTACH with only the primary file lets SQL Server locate the log file named
                // inside the mdf. The files must already be copied into this folder by CopyFile.
                // A database that CopyFile kept attached is not attached again.
                if (!DatabaseAttached("ElleDex_SampleData"))
                {
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "CREATE DATABASE Elledex_SampleData ON PRIMARY (FILENAME = '" + str.Replace("'", "''") + "\\ElleDex_SampleData.mdf') FOR ATTACH");
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "ALTER DATABASE ElleDex_SampleData COLLATE " + datacollate);
                }

                if (!DatabaseAttached("ElleDex_Trial"))
                {
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "CREATE DATABASE Elledex_Trial ON PRIMARY (FILENAME = '" + str.Replace("'", "''") + "\\ElleDex_Trial.mdf') FOR ATTACH");
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "ALTER DATABASE ElleDex_Trial COLLATE " + datacollate);

                    // The main ElleDex database (str_DB, the licence's database), which is not
                    // str_Database when the installation is linked to the trial database.
                    string sDb = QuoteDbName(str_DB);
                    // These inserts run only straight after the trial database is attached, so a
                    // database that was already attached does not get the rows again. SELECT *
                    // requires the columns of both tables to line up.
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "INSERT INTO ElleDex_Trial.dbo.Licence SELECT * FROM " + sDb + ".dbo.Licence");
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "INSERT INTO ElleDex_Trial.dbo.AccessRights SELECT * FROM " + sDb + ".dbo.AccessRights");
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "INSERT INTO ElleDex_Trial.dbo.User_Privileges SELECT * FROM " + sDb + ".dbo.User_Privileges");
                }

                // ExecuteScalar returns the first column of the first row, so with several
                // privilege rows a single UserName is used for every update below.
                string sUser = Convert.ToString(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT UserName FROM ElleDex_Trial.dbo.User_Privileges"));
                // Values go into string literals, so single quotes are doubled; for example a'b
                // becomes a''b.
                string sUserSql = sUser.Replace("'", "''");
                string sServerSql = (BusinessLayer.str_Server ?? "").Replace("'", "''");

                str = "UPDATE ElleDex_Trial.dbo.AccessRights SET UserName = '" + sUserSql + "' ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                str = "UPDATE ElleDex_Trial.dbo.SavedExtractions SET CurrentUser = '" + sUserSql + "' ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                // Field1 is set to BusinessLayer.Encrypt applied to the value
                // frmNav.GetProcessorID returns for this machine.
                str = "UPDATE ElleDex_Trial.dbo.User_Privileges SET UserName = '" + sUserSql + "', Field1 = '" + BusinessLayer.Encrypt(frmNav.GetProcessorID(), true) + "'";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                // This update and the next ones change only rows that refer to the two sample
                // databases, replacing the stored server with the current one.
                str = "UPDATE ElleDex_Trial.dbo.Attach_Config SET Servers = '" + sServerSql + "' WHERE ((Databases = 'ElleDex_Trial') OR (Databases = 'ElleDex_SampleData')) ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                str = "UPDATE ElleDex_Trial.dbo.Drilldown_Config SET Servers = '" + sServerSql + "' WHERE ((FlatTable_Database = 'ElleDex_Trial') OR (FlatTable_Database = 'ElleDex_SampleData')) ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                str = "UPDATE ElleDex_Trial.dbo.tbl_DataRefresh SET SourceServer = '" + sServerSql + "' WHERE ((SourceDB = 'ElleDex_Trial') OR (SourceDB = 'ElleDex_SampleData')) ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                str = "UPDATE ElleDex_Trial.dbo.tbl_Mapping SET SourceServer = '" + sServerSql + "', TargetServer = '" + sServerSql + "'  WHERE ((SourceDatabasename = 'ElleDex_Trial') OR (SourceDatabasename = 'ElleDex_SampleData')) ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

                // Here the server name goes in as a parameter, so it needs no quote doubling.
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "UPDATE ElleDex_Trial.dbo.Import_Config SET ImpServer = @Server WHERE ImpDbase = 'ElleDex_SampleData'", new SqlParameter("@Server", BusinessLayer.str_Server ?? ""));

                // Both password columns get BusinessLayer.Encrypt of the current login password,
                // computed once for each column.
                str = "UPDATE ElleDex_Trial.dbo.tbl_Mapping SET SourcePassword = '" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', TargetPassword = '" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "'  WHERE ((SourceDatabasename = 'ElleDex_Trial') OR (SourceDatabasename = 'ElleDex_SampleData')) ";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str);

            }


            // Linking switches BusinessLayer.str_Database to ElleDex_Trial, so later queries built
            // from it, such as the cancel check and VerifyInstallation, target the trial database.
            if (rad_Link_Yes.Checked)
            {
                BusinessLayer.str_Database = "ElleDex_Trial";
                txt_Database_CDB.Text = BusinessLayer.str_Database;

                grp_ConnectedDatabase.Visible = true;
                grp_DatabaseMigration.Visible = true;
                grp_FirstTimeInstallation.Visible = false;

                // Get the Xml values into business component variables
                Ini_Settings();
                btn_Next_Sample.Visible = false;
                btn_Sample_Finished.Visible = true;
            }

            // Next is enabled here; when this handler is called from btn_Next_Sample_Click, that
            // method disables it again straight after the call returns.
            btn_Next_Sample.Enabled = true;
            MessageBox.Show("Sample data loaded", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only the checked state is handled here; the unchecked case changes nothing.
        /// </summary>
        private void rad_Link_Yes_CheckedChanged(object sender, EventArgs e)
        {
            if (rad_Link_Yes.Checked)
            {
                btn_Next_Sample.Visible = false;
                btn_Sample_Finished.Visible = true;
            }
        }

        private void rad_Link_No_CheckedChanged(object sender, EventArgs e)
        {
            if (rad_Link_No.Checked)
            {
                btn_Next_Sample.Visible = true;
                btn_Next_Sample.Enabled = true;
                btn_Sample_Finished.Visible = false;
            }
        }


        #endregion

        #region Database

        /// <summary>
        /// Tests the entered login against master, then either loads an existing configuration
        /// database or hands over to the licence tab to create a new one. BusinessLayer receives
        /// the new details only after the connection test passes, and for an existing database
        /// after VerifyDatabase too. A failure therefore leaves the current settings unchanged.
        /// </summary>
        private void btn_SaveDB_ChangedDetails_Click(object sender, EventArgs e)
        {
            if (!Validation_Change())
                return;
            string strServer = cmb_CCD_Server.Text.Trim();
            string strUserName = txt_CCD_AdminLogIn.Text.Trim();
            string strPassWord = txt_CCD_Password.Text.Trim();
            string strConnection = "";
            // Initial Catalog is master, so the test can succeed whether or not the configuration
            // database exists yet.
            strConnection = "Data Source=" + strServer + ";Initial Catalog=master;" + "User=" + strUserName + ";" + "password=" + strPassWord;
            SqlConnection conn = new SqlConnection(strConnection);

            try
            {
                // Open and Close only prove that the server and credentials work; a SqlException
                // is reported, and the method returns.
                conn.Open();
                conn.Close();
            }
            catch (SqlException)
            {
                MessageBox.Show("Either the Server does not exist or it does not allow the connection. Please check credentials and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A database that exists must pass VerifyDatabase before the new details replace the
            // current ones. A database that does not exist is flagged through EXISTINGDB and, as
            // on the first start, the Licence tab's Next creates it.
            bool bl_Exists = dbExistence(strConnection, cmb_CCD_CDB.Text.Trim());
            if (bl_Exists && !VerifyDatabase(strConnection, cmb_CCD_CDB.Text.Trim()))
            {
                return;
            }
            BusinessLayer.str_Database = cmb_CCD_CDB.Text.Trim();
            BusinessLayer.str_Server = cmb_CCD_Server.Text.Trim();
            BusinessLayer.str_UserID = txt_CCD_AdminLogIn.Text.Trim();
            BusinessLayer.str_Password = txt_CCD_Password.Text.Trim();
            if (!bl_Exists)
            {
                EXISTINGDB = "FALSE";
                // ConnString keeps the master-level connection string just tested, for use in the
                // licence step.
                ConnString = strConnection;
                btn_Next_Licence.Visible = true;
                btn_Next_Licence.Enabled = true;
                tabControl1.SelectedTab = tab_Licence;
                return;
            }

            // con is replaced by a connection built from the saved details. Its initial catalog is
            // str_DB, not the newly chosen str_Database, which the queries in this file name
            // explicitly through QuoteDbName.
            con = Open_Connection("workstation id=" + BusinessLayer.str_Server + ";packet size=4096;MultipleActiveResultSets=True; user id=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password + ";server=" + BusinessLayer.str_Server + ";persist security info=False;initial catalog=" + str_DB);
            Ini_Settings();

            txt_Server_CDB.Text = BusinessLayer.str_Server;
            txt_Database_CDB.Text = BusinessLayer.str_Database;
            txt_AdminUser_CDB.Text = BusinessLayer.str_UserID;


            // The Display_ calls run after Ini_Settings and the text-box updates, so they see the
            // new BusinessLayer values.
            Display_LicenceTab();
            Display_UserDetails();
            Display_DDSavedDetails();
            Display_ADSavedDetails();
            Display_ImpConfigDetails();
            Display_SEG_MapDetails();
            Display_MRS_MapDetails();

        }
        #endregion

        #region First Time User Installation

        /// <summary>
        /// Handles Click rather than CheckedChanged. Choosing No hides the sample options and
        /// enables Next; otherwise both link choices are cleared and Next stays disabled until they
        /// are answered again.
        /// </summary>
        private void rad_SampleData_No_Click(object sender, EventArgs e)
        {

            if (rad_SampleData_No.Checked)
            {
                grp_LinkSampleData.Visible = false;
                btn_SampleData_SetUp.Visible = false;
                btn_Next_Sample.Enabled = true;
            }
            else
            {
                grp_LinkSampleData.Visible = false;
                btn_SampleData_SetUp.Visible = false;
                btn_Next_Sample.Enabled = false;
                rad_Link_Yes.Checked = false;
                rad_Link_No.Checked = false;
            }

        }

        private void btn_Completed_Click(object sender, EventArgs e)
        {

            // The five # tables are temporary tables of con's session, so they must already exist
            // on that same connection. A missing one raises a SqlException here. Rows in any of
            // them only produce a warning, and the restart follows either way.
            if (Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #NoRecords")) > 0 ||
                Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #NoSegCode")) > 0 ||
                Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #NoSegRecords")) > 0 ||
                Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #NonNumericData")) > 0 ||
                Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #NonDateData")) > 0)
            {
                MessageBox.Show("Basic tests have shown that there are  invalid data for selection purposes in your database. Please address these issues otherwise users may experience inconsistent results." + "\r\n" + "Please refer to the Knowledge Base on our web site for further information.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            MessageBox.Show("ElleDex will now restart in 'User' Mode", "Configuration Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            b_Exit = true;
            Close();
            // Application.Restart shuts the application down and starts a new instance.
            Application.Restart();
        }

        #endregion

        #region User Only Installation

        private void btn_User_Finished_Click(object sender, EventArgs e)
        {
            // VerifyInstallation may show a message and set b_Exit, but the close and restart
            // follow whatever it finds.
            VerifyInstallation();
            b_Exit = true;
            Close();
            Application.Restart();
        }

        #endregion

        #region Sample Data

        private void btn_Sample_Finished_Click(object sender, EventArgs e)
        {
            // The sample data is set up first, so that the installation verified is the one
            // linked to it.
            btn_SampleData_SetUp_Click(sender, e);
            VerifyInstallation();
            b_Exit = true;
            // Unlike the other finish buttons, this one closes the form without restarting the
            // application.
            Close();
        }

        #endregion

        #region Attach Database

        /// <summary>
        /// Fills the table list only once a server and a database are entered. dl_GetTables returns
        /// a comma-separated string that Split breaks into names; an empty string gives one empty
        /// entry. Clone hands the DataSource its own array.
        /// </summary>
        private void cmb_ADTable_Enter(object sender, EventArgs e)
        {
            if (cmb_ADServer.Text.Trim() == "" || cmb_ADDbase.Text.Trim() == "")
                return;

            var sData = DbLayer.dl_GetTables(cmb_ADServer.Text.Trim(), cmb_ADDbase.Text.Trim());
            var arData = new string[sData.Length];
            arData = sData.Split(',');
            cmb_ADTable.DataSource = arData.Clone();
        }

        /// <summary>
        /// Same pattern for columns, which also needs a table; the column names come from this
        /// form's dl_GetTableColumnNames rather than from DbLayer.
        /// </summary>
        private void cmb_ADCols_Enter(object sender, EventArgs e)
        {
            if (cmb_ADServer.Text.Trim() == "" || cmb_ADDbase.Text.Trim() == "" || cmb_ADTable.Text.Trim() == "")
                return;

            var sData = dl_GetTableColumnNames(cmb_ADServer.Text.Trim(), cmb_ADDbase.Text.Trim(), cmb_ADTable.Text.Trim());
            var arData = new string[sData.Length];
            arData = sData.Split(',');
            cmb_ADCols.DataSource = arData.Clone();
        }
        #endregion

        #region Drilldown
        /// <summary>
        /// The drilldown server and database fields feed the table list on entry, in the same way
        /// as the attach-database combos.
        /// </summary>
        private void cmb_DDTable_Enter(object sender, EventArgs e)
        {
            if (cmb_DDServer.Text.Trim() == "" || cmb_DDDatabase.Text.Trim() == "")
                return;

            var sData = DbLayer.dl_GetTables(cmb_DDServer.Text.Trim(), cmb_DDDatabase.Text.Trim());
            var arData = new string[sData.Length];
            arData = sData.Split(',');
            cmb_DDTable.DataSource = arData.Clone();
        }

        private void cmb_DDColumn_Enter(object sender, EventArgs e)
        {
            if (cmb_DDServer.Text.Trim() == "" || cmb_DDDatabase.Text.Trim() == "" || cmb_DDTable.Text.Trim() == "")
                return;

            var sData = dl_GetTableColumnNames(cmb_DDServer.Text.Trim(), cmb_DDDatabase.Text.Trim(), cmb_DDTable.Text.Trim());
            var arData = new string[sData.Length];
            arData = sData.Split(',');
            cmb_DDColumn.DataSource = arData.Clone();
        }

        #endregion

        #region Segmentation/Mr_Segmentation Mapping
        private void dg_MRSegMapping_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

            // This handler only ever enables Finish, and only when both the segmentation and the
            // MR_Segmentation mappings validate.
            if (Validate_Segmentation() && Validate_Mr_segmentation()) btn_Completed.Enabled = true;
        }

        /// <summary>
        /// The table list is loaded only while the combo is empty, so re-entering keeps the current
        /// choice; lookup errors are shown in a message box.
        /// </summary>
        private void cmb_Map_SegTable_Enter(object sender, EventArgs e)
        {
            string sData = "";
            string[] arData;

            if (cmb_Map_SegTable.Text != "")
            {
                return;
            }

            try
            {
                sData = DbLayer.dl_GetTables(cmb_MapServer.Text.Trim(), cmb_MapDBName.Text.Trim());
                arData = new string[sData.Length];
                arData = sData.Split(',');
                cmb_Map_SegTable.DataSource = arData.Clone();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Same as the segmentation table combo, but it reads the MR_Segmentation server and
        /// database fields.
        /// </summary>
        private void cmb_Map_MRSegTable_Enter(object sender, EventArgs e)
        {
            string sData = "";
            string[] arData;

            if (cmb_Map_MRSegTable.Text != "")
            {
                return;
            }

            try
            {
                sData = DbLayer.dl_GetTables(cmb_MR_Seg_MapServer.Text.Trim(), cmb_Mr_Seg_MapDBName.Text.Trim());
                arData = new string[sData.Length];
                arData = sData.Split(',');
                cmb_Map_MRSegTable.DataSource = arData.Clone();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }


        /// <summary>
        /// Adds or replaces one drilldown configuration. It requires a table and an identity column
        /// and builds a WHERE clause for the matching row. After asking, it deletes that row and
        /// registers a linked server for a remote server. It then writes the row through
        /// UpdateDrillDownConfig, refreshes the list, selects the new entry and clears the inputs.
        /// </summary>
        private void btn_DD_AddNew_Click(object sender, EventArgs e)
        {
            string Wst = "";
            if (cmb_DDTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_DDTable.Focus();
                return;
            }

            if (cmb_DDColumn.Text.Trim() == "")
            {
                MessageBox.Show("Please select Identity column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_DDColumn.Focus();
                return;
            }

            // A local server is matched by the machine name, by a (local) prefix, or by the stored
            // local server name. Local tables are keyed by database alone, and remote ones by
            // database and server, which matches how they are saved.
            if (str_CompName.Trim().ToUpper() == cmb_DDServer.Text.Trim().ToUpper() || cmb_DDServer.Text.Trim().ToUpper().StartsWith("(LOCAL)", StringComparison.Ordinal) || cmb_DDServer.Text.Trim().ToUpper() == str_LocalServer)
            {
                Wst = " FlatTable_Database ='" + cmb_DDDatabase.Text.Trim().Replace("'", "''") + "' and ";
                Wst = Wst + " FlatTable_Name='" + cmb_DDTable.Text.Trim().Replace("'", "''") + "' and ";
            }
            else
            {
                Wst = " FlatTable_Database ='" + cmb_DDDatabase.Text.Trim().Replace("'", "''") + "' and Servers ='" + cmb_DDServer.Text.Trim().Replace("'", "''") + "' and ";
                Wst = Wst + " FlatTable_Name='" + cmb_DDTable.Text.Trim().Replace("'", "''") + "' and ";
            }

            // Each clause ends in " and "; cutting the last five characters removes the trailing
            // one, so "X='a' and " becomes "X='a'".
            if (Wst.Trim() != "")
            {
                Wst = Wst.Substring(0, Wst.Length - 5);
            }

            // The reader runs on con and is closed before the DELETE, which reuses the same
            // connection.
            SqlDataReader exist = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + QuoteDbName(BusinessLayer.str_Database) + ".dbo.DrillDown_Config where " + Wst);

            if (exist.HasRows)
            {
                if (MessageBox.Show("Drilldown already configured with this table. Do you want to update this table", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    exist.Close();
                    return;
                }

                exist.Close();
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + QuoteDbName(BusinessLayer.str_Database) + ".dbo.DrillDown_Config where " + Wst);
            }
            // On the delete path the reader is already closed; calling Close on a closed
            // SqlDataReader does nothing.
            exist.Close();

            // The same local-server test as above, negated: only a remote server gets a linked
            // server through dl_AddLinkedServer.
            if (str_CompName.Trim().ToUpper() != cmb_DDServer.Text.Trim().ToUpper() && !cmb_DDServer.Text.Trim().ToUpper().StartsWith("(LOCAL)", StringComparison.Ordinal) && cmb_DDServer.Text.Trim().ToUpper() != str_LocalServer)
            {
                DbLayer.dl_AddLinkedServer(cmb_DDServer.Text.Trim());
            }

            UpdateDrillDownConfig(cmb_DDServer.Text, cmb_DDDatabase.Text, cmb_DDTable.Text, cmb_DDColumn.Text);
            Display_DDSavedDetails();

            Pop_dgv_DrillDown(cmb_DDServer.Text, cmb_DDDatabase.Text, cmb_DDTable.Text, cmb_DDColumn.Text);
            // Compares columns 0 to 2 with the trimmed inputs and selects the first matching row.
            // The inputs are cleared only after this search because the search reads them.
            for (int j = 0; j < dgv_DDAll.RowCount; j++)
            {
                if (dgv_DDAll[0, j].Value.ToString() == cmb_DDServer.Text.Trim())
                {
                    if (dgv_DDAll[1, j].Value.ToString() == cmb_DDDatabase.Text.Trim())
                    {
                        if (dgv_DDAll[2, j].Value.ToString() == cmb_DDTable.Text.Trim())
                        {
                            dgv_DDAll.CurrentCell = dgv_DDAll[0, j];
                            dgv_DDAll.CurrentRow.Selected = false;
                            dgv_DDAll.Rows[j].Selected = true;
                            break;
                        }
                    }

                }
            }

            cmb_DDServer.Text = "";
            cmb_DDDatabase.Text = "";
            cmb_DDTable.Text = "";
            cmb_DDColumn.Text = "";
            MessageBox.Show("Table added. Please make any alterations you wish to apply to the configuration below", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void dgv_DDAll_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a row reloads the drilldown detail for that row, using its first four cells
            // as the server, database, table and column.
            if (dgv_DDAll.CurrentCell.RowIndex >= 0)
            {
                int row = dgv_DDAll.CurrentCell.RowIndex;
                Pop_dgv_DrillDown(dgv_DDAll[0, row].Value.ToString().Trim(), dgv_DDAll[1, row].Value.ToString().Trim(), dgv_DDAll[2, row].Value.ToString().Trim(), dgv_DDAll[3, row].Value.ToString().Trim());
            }
        } 
        #endregion
    }
}
