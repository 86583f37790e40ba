/*
 * Drives the Configuration form: help pop-ups, wizard tab steps, the licence-change request, the
 * cascading server/database/table/column combo boxes, saving the segmentation mappings and the
 * segmented-data validation run. Combo boxes fill lazily on Enter while they hold no items, and
 * each database lookup overwrites the shared ConnString field. A server change unbinds the
 * dependent database list, so the next Enter refetches it for the new server. Saving the mappings
 * can lead, through btn_Next_SD, to LoadSegValidationTables, which reads the mapped source names
 * from Import_Config and tbl_Mapping, builds eight #temp tables on the shared connection con and
 * reports their row counts.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElleDex {
    public partial class Configuration : System.Windows.Forms.Form {
        #region PressButton Events
        /// <summary>
        /// Builds the help text line by line with \r\n breaks and shows it in an information box;
        /// nothing on the form changes.
        /// </summary>
        private void pb_DDListHelp_Click(System.Object sender, System.EventArgs e) {
            string msg = null;
            msg = "Add in the 'Add' row below all the tables that contain information to which users can drill down\r\n";
            msg = msg + "to make their selection.\r\n";
            msg = msg + "ElleDex will display all the columns in the selected tables below.\r\nShould you wish to limit access to certain columns e.g. because they\r\n";
            msg = msg + "contain sensitive information, select and delete it below.\r\n. Columns removed can always be reinstated later from the 'Configuration menu.";
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same pattern as the other help buttons: a two-line message in an information box, with
        /// no effect on the form.
        /// </summary>
        private void pb_DDTDHelp_Click(object sender, EventArgs e) {
            string msg = null;
            msg = "You can alter columns to display user-fiendly names and\r\n";
            msg = msg + "delete rows so that they are not available in the User Interface";

            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Help for the Constituent Codes mapping; its text sends the user on to the Segments tab
        /// for the matching step.
        /// </summary>
        private void pb_MRSHelp_Click(System.Object sender, System.EventArgs e) {
            string msg = null;
            msg = "Select where the Constituent Codes Segmentation details are kept\r\n";
            msg = msg + "externally and map the columns in that table to the\r\n";
            msg = msg + "columns in the table in ElleDex. Do the same for the Segment categories in the Segments tab";
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Help for the Segments mapping; its text sends the user on to the Constituent Codes tab,
        /// mirroring pb_MRSHelp.
        /// </summary>
        private void pb_SEGHelp_Click(System.Object sender, System.EventArgs e) {
            string msg = null;
            msg = "Select where the Segmentation details are kept\r\n";
            msg = msg + "externally and map the columns in that table to the\r\n";
            msg = msg + "columns in the table in ElleDex. Do the same for the Constituent Codes tab";
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The Guide tab's Cancel hands off to ConfigurationCancelButton, so its behaviour is
        /// decided there.
        /// </summary>
        private void btn_Cancel_Guide_Click(System.Object sender, System.EventArgs e) {
            ConfigurationCancelButton();
        }

        /// <summary>
        /// Adds the Connected Database tab and moves to it. Next is then disabled, so a second
        /// click cannot add the same TabPage to the control again.
        /// </summary>
        private void btn_Next_Guide_Click(System.Object sender, System.EventArgs e) {
            tabControl1.TabPages.Add(tab_ConnectedDatabase);
            tabControl1.SelectedTab = tab_ConnectedDatabase;
            btn_Next_Guide.Enabled = false;

        }
        #endregion
        #region FormEvents
        /// <summary>
        /// Closing is refused unless b_Exit has been set, so the window's close box only shows a
        /// hint and cancels. The Exit path must set b_Exit before closing.
        /// </summary>
        private void Configuration_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e) {
            if (!b_Exit) {
                MessageBox.Show("Please use 'Exit' button at the bottom of the form if you wish to exit", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }

            // Runs whether or not the close was cancelled, so wb_Configuration is pointed at an
            // empty address even when the form stays open.
            this.wb_Configuration.Navigate("");
        }
        #endregion
        #region ForChangingLicences
        /// <summary>
        /// Both requirement fields must be filled in; the other text boxes go into the request as
        /// they stand, even if empty.
        /// </summary>
        private void btn_ChangeLicence_Click(object sender, EventArgs e) {
            if (txt_RequiredLicences.Text == "" || txt_RequiredPeriod.Text == "") {
                MessageBox.Show("Please complete all fields", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string str_to_encrypt = "";
            string msg_sub = "";
            string msg_body = "";
            // The date is always written as dd/MM/yyyy, whatever the machine's culture, so the
            // request has a fixed layout.
            str_to_encrypt = "Licence Key: " + txt_LicenceKey.Text + " Installation Date: " + DateTime.Now.ToString("dd/MM/yyyy") + " ServerName: ";
            str_to_encrypt = str_to_encrypt + GetServerName() + " DatabaseName: " + GetDatabaseName() + " ProcessorID: " + frmNav.GetProcessorID();
            str_to_encrypt = str_to_encrypt + " Current Activation Key: " + txt_ActivationKey.Text + " Expiry Date: " + txt_ExpiryDate.Text + " NoOfLicences: " + txt_NoOfUsers.Text;
            str_to_encrypt = str_to_encrypt + " Organisation: " + txt_Organisation.Text + " eMail: " + txt_EMail.Text;
            str_to_encrypt = str_to_encrypt + " Required Licences: " + txt_RequiredLicences.Text + " Required Period: " + txt_RequiredPeriod.Text;
            // Every hyphen in the whole assembled text is removed before encryption, including any
            // inside the licence key, activation key, expiry date or email address.
            str_to_encrypt = BusinessLayer.Encrypt(str_to_encrypt.Replace("-",""),true);
            msg_sub = "ElleDex Activation Code Renewal Required";
            msg_body = "Your Licence Renewal/Modification requirements have been sent successfully." + Environment.NewLine + "If payment to extend is required you will be contacted." + Environment.NewLine + "You should get your Activation Code within 24 hrs of payment/authorisation.";
            msg_body = msg_body + Environment.NewLine + "When received please ACTIVATE from the Configuration module for the new details to be applied";
            string msg_Otherwise = "ElleDex was unable to send details of your installation";

            // SendEmail gets the encrypted request, a subject, a success text and a failure text;
            // which text the user sees depends on what SendEmail does.
            SendEmail(str_to_encrypt, msg_sub, msg_body, msg_Otherwise);
        }
        #endregion
        #region ComboBox Events

        /// <summary>
        /// Lists databases only the first time this combo is entered while empty. If the lookup
        /// throws, the list stays empty, so the next Enter tries again.
        /// </summary>
        private void cmb_ImpDatabase_Enter(object sender, System.EventArgs e) {
            if (cmb_ImpDatabase.Items.Count == 0) {
                try {
                    // Connects to the master catalog of the typed server with the BusinessLayer
                    // credentials. The result is stored in the shared ConnString field, which
                    // every database combo overwrites.
                    ConnString = "Data Source=" + cmb_ImpServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    // The combo is bound to a Clone of what PopulateDBName returns, not to the
                    // returned object itself.
                    cmb_ImpDatabase.DataSource = PopulateDBName(ConnString).Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }


        /// <summary>
        /// Same lazy database lookup as cmb_ImpDatabase, using the server typed in cmb_ADServer.
        /// </summary>
        private void cmb_ADDbase_Enter(object sender, System.EventArgs e) {
            if (cmb_ADDbase.Items.Count == 0) {
                try {
                    ConnString = "Data Source=" + cmb_ADServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    cmb_ADDbase.DataSource = PopulateDBName(ConnString).Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Needs both a server and a database and runs only while bl_ImpServer is true. It has no
        /// empty-list check, so the table list is fetched again on every Enter.
        /// </summary>
        private void cmb_ImpTable_Enter(object sender, System.EventArgs e) {
            if (cmb_ImpServer.Text.Trim() == "" || cmb_ImpDatabase.Text.Trim() == "")
                return;

            if (bl_ImpServer) {
                string[] arr;
                string val = "";
                // dl_GetTables returns the names as one comma-separated string. For example,
                // "Donors,Gifts" becomes the two items Donors and Gifts; an empty string gives a
                // single empty item.
                val = DbLayer.dl_GetTables(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim());
                arr = new string[val.Length];
                arr = val.Split(',');
                cmb_ImpTable.DataSource = arr.Clone();
            }
        }

        /// <summary>
        /// Same lazy database lookup, for the Drill Down server chosen in cmb_DDServer.
        /// </summary>
        private void cmb_DDDatabase_Enter(object sender, System.EventArgs e) {
            if (cmb_DDDatabase.Items.Count == 0) {
                try {
                    ConnString = "Data Source=" + cmb_DDServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    cmb_DDDatabase.DataSource = PopulateDBName(ConnString).Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy database lookup, for the server of the Constituent Codes mapping.
        /// </summary>
        private void cmb_Mr_Seg_MapDBName_Enter(object sender, EventArgs e) {
            if (cmb_Mr_Seg_MapDBName.Items.Count == 0) {
                try {
                    ConnString = "Data Source=" + cmb_MR_Seg_MapServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    cmb_Mr_Seg_MapDBName.DataSource = PopulateDBName(ConnString).Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy database lookup, for the server of the Segments mapping.
        /// </summary>
        private void cmb_MapDBName_Enter(object sender, System.EventArgs e) {
            if (cmb_MapDBName.Items.Count == 0) {
                try {
                    ConnString = "Data Source=" + cmb_MapServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    cmb_MapDBName.DataSource = PopulateDBName(ConnString).Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Needs server, database and table. Columns load once while the list is empty, and on an
        /// exception the list stays empty so the next Enter retries.
        /// </summary>
        private void cmb_ImpCol_Enter(object sender, System.EventArgs e) {
            if (cmb_ImpServer.Text.Trim() == "" || cmb_ImpDatabase.Text.Trim() == "" || cmb_ImpTable.Text.Trim() == "") {
                return;
            }

            string[] arr;
            string val = "";
            if (cmb_ImpCol.Items.Count == 0) {
                try {
                    // bl_GetCols also returns a comma-separated string, split into one item per
                    // column name.
                    val = bl_GetCols(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim(), cmb_ImpTable.Text.Trim());
                    arr = new string[val.Length];
                    arr = val.Split(',');
                    cmb_ImpCol.DataSource = arr.Clone();
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Each server combo calls Fill_Servers only while it holds no items; once it has items,
        /// entering it makes no call.
        /// </summary>
        private void cmb_FTI_Server_Enter(object sender, EventArgs e) {
            if (cmb_FTI_Server.Items.Count == 0) {
                Fill_Servers();
            }
        }

        private void cmb_ImpServer_Enter(object sender, System.EventArgs e) {
            if (cmb_ImpServer.Items.Count == 0) {
                Fill_Servers();
            }
        }

        private void cmb_ADServer_Enter(object sender, System.EventArgs e) {
            if (cmb_ADServer.Items.Count == 0) {
                Fill_Servers();
            }
        }

        private void cmb_DDServer_Enter(object sender, System.EventArgs e) {
            if (cmb_DDServer.Items.Count == 0) {
                Fill_Servers();
            }
        }

        private void cmb_MR_Seg_MapServer_Enter(object sender, EventArgs e) {
            if (cmb_MR_Seg_MapServer.Items.Count == 0) {
                Fill_Servers();
            }
        }

        private void cmb_MapServer_Enter(object sender, System.EventArgs e) {
            if (cmb_MapServer.Items.Count == 0) {
                Fill_Servers();
            }
        }
        private void cmb_CCD_Server_Enter(object sender, EventArgs e) {
            if (cmb_CCD_Server.Items.Count == 0) {
                Fill_Servers();
            }
        }
        /// <summary>
        /// Runs on every selection change, so clearing the selection puts the default name straight
        /// back into the text.
        /// </summary>
        private void cmb_FTI_CDB_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            // An empty selection falls back to "ElleDex" as the database name.
            if (cmb_FTI_CDB.Text == "" || cmb_FTI_CDB.Text == null) {
                cmb_FTI_CDB.Text = "ElleDex";
            }
        }
        /// <summary>
        /// Clears everything below the server. Unbinding cmb_ADDbase drops its item count to zero,
        /// which lets its Enter handler fetch databases for the new server.
        /// </summary>
        private void cmb_ADServer_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            cmb_ADDbase.Text = "";
            cmb_ADTable.Text = "";
            cmb_ADCols.Text = "";
            txt_ADTblAlias.Text = "";
            cmb_ADDbase.DataSource = null;
        }

        /// <summary>
        /// Only the database list is unbound here. The table and column texts are blanked, but
        /// their lists are left as they are.
        /// </summary>
        private void cmb_ImpServer_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            cmb_ImpDatabase.Text = "";
            cmb_ImpTable.Text = "";
            cmb_ImpCol.Text = "";
            cmb_ImpDatabase.DataSource = null;
        }

        /// <summary>
        /// Unbinding cmb_FTI_CDB empties its list for the new server.
        /// </summary>
        private void cmb_FTI_Server_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            cmb_FTI_CDB.DataSource = null;
        }
        private void cmb_CCD_Server_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            cmb_CCD_CDB.DataSource = null;
        }


        #endregion
        #region Button Events
        /// <summary>
        /// The wait cursor is shown while both mappings save and the installation is verified. It
        /// is turned off on each path before any message box, including the early return.
        /// </summary>
        private void btn_SaveNewMapping_Click(System.Object sender, System.EventArgs e) {
            this.UseWaitCursor = true;
            // Both saves run before the validation results below are checked. Because ||
            // short-circuits, Validate_Mr_segmentation is not called when Validate_Segmentation
            // returns false.
            Save_SEG_Mapping();
            Save_MRS_Mapping();
            // A save that its validation stopped has told the user; the entries stay for them.
            if (!Validate_Segmentation() || !Validate_Mr_segmentation()) {
                this.UseWaitCursor = false;
                return;
            }
            // On success the thirteen Segments and Constituent Codes mapping fields are blanked
            // for the next entry.
            cmb_MapServer.Text = string.Empty;
            cmb_MapDBName.Text = string.Empty;
            cmb_Map_SegTable.Text = string.Empty;
            cmb_Map_SegCol_Category.Text = string.Empty;
            cmb_Map_SegCol_Code.Text = string.Empty;
            cmb_Map_SegCol_Desc.Text = string.Empty;
            cmb_Map_SegCol_Value.Text = string.Empty;
            cmb_MR_Seg_MapServer.Text = string.Empty;
            cmb_Mr_Seg_MapDBName.Text = string.Empty;
            cmb_Map_MRSegTable.Text = string.Empty;
            cmb_Map_MRSegCol_URN.Text = string.Empty;
            cmb_Map_MRSegCol_Code.Text = string.Empty;
            cmb_Map_MRSegCol_Data.Text = string.Empty;

            VerifyInstallation();
            this.UseWaitCursor = false;
            // Cancel ends the wizard here: Next and Cancel are hidden and Finish and Quit are
            // shown. OK enables btn_Next_SD, whose click runs the validation load and opens the
            // validation tab.
            if (MessageBox.Show("The data has been mapped successfully.\n\rElleDex can check the validity of the data mapped.\n\rDepending on the size of your data, this may take sometime.\n\rWould you like to proceed with this step?\n\rClick 'Cancel' if you prefer to skip at this stage. You can always return to the Data Validation tab later", "Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel) {
                btn_Next_SD.Visible = false;
                btn_Cancel_DL.Visible = false;
                btn_Finish.Visible = true;
                btn_Quit_Config.Visible = true;
                return;
            } else {

                btn_Next_SD.Enabled = true;
            }
        }
        #endregion
        #region TabControl Events

        /// <summary>
        /// Matches the tab by its Name string, so renaming tab_Guides stops the page from loading.
        /// The page is reloaded each time the tab is selected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            if (tabControl1.SelectedTab.Name == "tab_Guides") {
                this.wb_Configuration.Navigate("http://www.guides-host.example/Guides.html");
            }
        }
        #endregion
        #region SegmentData Validation
        /// <summary>
        /// The steps must run in order: drop old #tables, read the mapped source names, build the
        /// #tables, then count them. Each #table lives in the SQL Server session, so creating and
        /// counting them rely on going through the same con.
        /// </summary>
        private void LoadSegValidationTables() {

            string str_SQL = "";
            // The grid is unbound first, so it shows nothing left over from a previous load.
            this.dgv_SegmentedDataValidation.DataSource = null;
            // SELECT INTO fails if its target already exists, so each of the eight #tables is
            // dropped first. This lets Re-load rebuild them on the same session.
            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NoRecords',N'U') IS NOT NULL DROP table #NoRecords";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NoSegCode',N'U') IS NOT NULL DROP table #NoSegCode";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#ValueCodes',N'U') IS NOT NULL DROP table #ValueCodes";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NoSegRecords',N'U') IS NOT NULL DROP table #NoSegRecords";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NumericValueCodes',N'U') IS NOT NULL DROP table #NumericValueCodes";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#DateValueCodes',N'U') IS NOT NULL DROP table #DateValueCodes";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NonNumericData',N'U') IS NOT NULL DROP table #NonNumericData";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            str_SQL = "IF OBJECT_ID (N'Tempdb.dbo.#NonDateData',N'U') IS NOT NULL DROP table #NonDateData";
            SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

            // Only the first Import_Config row is read, giving the behaviour table's database,
            // table and key column. The three reads are separate TOP 1 queries without ORDER BY.
            str_SQL = "SELECT TOP 1 ImpDbase FROM " + BusinessLayer.str_Database + ".dbo.Import_Config";
            string BT_Dbase = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            str_SQL = "SELECT TOP 1 ImpTable FROM " + BusinessLayer.str_Database + ".dbo.Import_Config";
            string BT_Table = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            str_SQL = "SELECT TOP 1 ImpCol FROM " + BusinessLayer.str_Database + ".dbo.Import_Config";
            string BT_Col = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            // These lookups run outside the try below, so a failure here is not caught by its
            // handler. ExecuteScalar returns only the first row; GROUP BY can give several
            // distinct names, and the rest are ignored. A missing mapping gives "" through
            // Convert.ToString, so the SQL built later has an empty name and fails inside the try.
            str_SQL = "SELECT SourceDatabasename FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetDatabasename = '" + BusinessLayer.str_Database + "' AND TargetTableName = 'MR_Segmentation' GROUP BY SourceDatabasename";
            string MR_Dbase = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceTableName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' GROUP BY SourceTableName";
            string MR_Table = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' AND TargetColumnName = 'AR_URN'";
            string MR_URN = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' AND TargetColumnName = 'Code'";
            string MR_Code = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' AND TargetColumnName = 'Data'";
            string MR_Data = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            str_SQL = "SELECT SourceTableName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'MR_Segmentation' GROUP BY SourceTableName";

            // Segmentation lookups mirror the MR_Segmentation ones: source database and table,
            // then the columns mapped to Category, Code, Description and ValueType.
            str_SQL = "SELECT SourceDatabasename FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetDatabasename = '" + BusinessLayer.str_Database + "' AND TargetTableName = 'Segmentation' GROUP BY SourceDatabasename";
            string SEG_Dbase = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceTableName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'Segmentation' GROUP BY SourceTableName";
            string SEG_Table = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'Segmentation' AND TargetColumnName = 'Category'";
            string SEG_Cat = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'Segmentation' AND TargetColumnName = 'Code'";
            string SEG_Code = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'Segmentation' AND TargetColumnName = 'Description'";
            string SEG_Desc = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));
            str_SQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.tbl_Mapping WHERE TargetTableName = 'Segmentation' AND TargetColumnName = 'ValueType'";
            string SEG_Type = Convert.ToString(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, str_SQL));

            // Stays false unless every statement and count in the try completes; it alone sets
            // whether the result buttons are enabled.
            bool loaded = false;
            try {

                //Return all Behaviour Records with no MR_Seg record
                str_SQL = "SELECT MR." + MR_URN + " INTO #NoRecords FROM ";
                // Joins from MR_Segmentation rows to the behaviour table. An MR row whose URN
                // matches no BT key column keeps BT null and is copied, for example URN 5 when no
                // behaviour row holds 5.
                str_SQL = str_SQL + MR_Dbase + "." + MR_Table + " As MR  LEFT OUTER JOIN ";
                str_SQL = str_SQL + BT_Dbase + "." + BT_Table + " As BT ON MR." + MR_URN + " = BT." + BT_Col;
                str_SQL = str_SQL + " WHERE (BT." + BT_Col + " IS NULL)";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);
                //Return all MR_Seg Records not corresponding to valuecode on Segmentation Table
                str_SQL = "SELECT MR." + MR_Code + " INTO #NoSegCode FROM ";
                // A code such as "X9" that no segmentation row carries leaves SEG null, so that MR
                // row lands in #NoSegCode. One row is copied per MR row, so a code can appear many
                // times.
                str_SQL = str_SQL + MR_Dbase + "." + MR_Table + " As MR  LEFT OUTER JOIN ";
                str_SQL = str_SQL + SEG_Dbase + "." + SEG_Table + " As SEG ON MR." + MR_Code + " = SEG." + SEG_Code;
                str_SQL = str_SQL + " WHERE (SEG." + SEG_Code + " IS NULL)";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);
                //Return behaviour Records with no SEGMENTS
                str_SQL = "SELECT BT.* INTO #NoSegRecords FROM ";
                // MR is first inner joined to SEG, keeping only rows with a known code; that
                // result is then right joined to BT. A behaviour row whose MR rows all carry
                // unknown codes also ends up with MR null and is counted.
                str_SQL = str_SQL + SEG_Dbase + "." + SEG_Table + " As SEG INNER JOIN ";
                str_SQL = str_SQL + MR_Dbase + "." + MR_Table + " AS MR ON SEG." + SEG_Code + " = MR." + MR_Code + " RIGHT OUTER JOIN ";
                str_SQL = str_SQL + BT_Dbase + "." + BT_Table + " AS BT ON MR." + MR_URN + " = BT." + BT_Col;
                str_SQL = str_SQL + " WHERE (MR." + MR_URN + " IS NULL)";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

                // Keeps MR rows whose code has a non-null ValueType other than 'bit'. This set
                // feeds both the numeric and the date checks.
                str_SQL = "SELECT MR." + MR_URN + ", MR." + MR_Code + ", MR." + MR_Data + ", SEG." + SEG_Type + " INTO #ValueCodes FROM ";
                str_SQL = str_SQL + MR_Dbase + "." + MR_Table + " As MR INNER JOIN ";
                str_SQL = str_SQL + SEG_Dbase + "." + SEG_Table + " As SEG ON MR." + MR_Code + " = SEG." + SEG_Code;
                str_SQL = str_SQL + " WHERE ((NOT (SEG." + SEG_Type + " IS NULL)) AND (NOT (SEG." + SEG_Type + " = 'bit')))";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

                //Return all numeric valuecode Records
                str_SQL = "SELECT " + MR_URN + ", " + MR_Code + ", " + MR_Data + ", " + SEG_Type + " INTO #NumericValueCodes FROM #ValueCodes WHERE ";
                str_SQL = str_SQL + "(" + SEG_Type + " = N'int') OR (" + SEG_Type + " = N'bigint') OR (" + SEG_Type + " = N'tinyint') OR (" + SEG_Type + " = N'decimal') OR ";
                str_SQL = str_SQL + "(" + SEG_Type + " = N'numeric') OR (" + SEG_Type + " = N'money') OR (" + SEG_Type + " = N'smallmoney') OR (" + SEG_Type + " = N'float') OR ";
                str_SQL = str_SQL + "(" + SEG_Type + " = N'smallint') OR (" + SEG_Type + " = N'real')";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);

                //Return all datetime valuecode Records
                str_SQL = "SELECT " + MR_URN + ", " + MR_Code + ", " + MR_Data + ", " + SEG_Type + " INTO #DateValueCodes FROM #ValueCodes WHERE ";
                str_SQL = str_SQL + "(" + SEG_Type + " = N'datetime') OR (" + SEG_Type + " = N'smalldatetime')";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);
                //Numeric code
                str_SQL = "SELECT NVC." + MR_URN + ", NVC." + MR_Code + ", SEG." + SEG_Desc + ", NVC." + SEG_Type + ", NVC." + MR_Data + " INTO #NonNumericData ";
                str_SQL = str_SQL + "FROM  #NumericValueCodes AS NVC INNER JOIN ";
                str_SQL = str_SQL + SEG_Dbase + "." + SEG_Table + " As SEG ON ";
                str_SQL = str_SQL + " NVC." + MR_Code + " = SEG." + SEG_Code + " WHERE (ISNUMERIC(NVC." + MR_Data + ") = 0)";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);
                //Date code
                str_SQL = "SELECT DVC." + MR_URN + ", DVC." + MR_Code + ", SEG." + SEG_Desc + ", DVC." + SEG_Type + ", DVC." + MR_Data + " INTO #NonDateData ";
                str_SQL = str_SQL + "FROM  #DateValueCodes AS DVC INNER JOIN ";
                str_SQL = str_SQL + SEG_Dbase + "." + SEG_Table + " As SEG ON ";
                str_SQL = str_SQL + " DVC." + MR_Code + " = SEG." + SEG_Code + " WHERE (ISDATE(DVC." + MR_Data + ") = 0)";
                SqlHelper.ExecuteNonQuery(con, System.Data.CommandType.Text, str_SQL);
                //Display numeric results
                string str_Result_NoRecords = "Validation Tests have produced the following results:\r\n";
                // Each count is read from the #tables just built, passed through
                // BusinessLayer.ConvertToComma and added as one line of the summary.
                int I = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "SELECT COUNT(*) FROM #NoRecords"));
                str_Result_NoRecords = str_Result_NoRecords + "Missing Records: " + BusinessLayer.ConvertToComma(I) + "\r\n";
                I = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "SELECT COUNT(*) FROM #NoSegCode"));
                str_Result_NoRecords = str_Result_NoRecords + "Missing Segmentation Codes: " + BusinessLayer.ConvertToComma(I) + "\r\n";
                I = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "SELECT COUNT(*) FROM #NoSegRecords"));
                str_Result_NoRecords = str_Result_NoRecords + "Records without any Segmentation Codes: " + BusinessLayer.ConvertToComma(I) + "\r\n";
                I = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "SELECT COUNT(*) FROM #NonNumericData"));
                str_Result_NoRecords = str_Result_NoRecords + "Records with invalid numeric data: " + BusinessLayer.ConvertToComma(I) + "\r\n";
                I = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "SELECT COUNT(*) FROM #NonDateData"));
                str_Result_NoRecords = str_Result_NoRecords + "Records with invalid date data: " + BusinessLayer.ConvertToComma(I) + "\r\n";
                lb_TestResults.Text = "Data Loaded. Please select from buttons below to view results";
                MessageBox.Show(str_Result_NoRecords, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The caption changes to Re-load after the first full load. Loading again drops
                // and rebuilds all eight #tables.
                btn_LoadValidation.Text = "Re-load Validation Data";
                loaded = true;
            } catch (Exception ex) {
                MessageBox.Show("Validation Data could not be loaded.\r\n" + ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The checks and Completed read the #tables made above, so they wait for a load that
            // succeeded.
            btn_MissingRecords.Enabled = btn_MissingSegments.Enabled = btn_NoSegmentRecords.Enabled = btn_InvalidNumericData.Enabled = btn_InvalidDateData.Enabled = btn_Completed.Enabled = loaded;
        }
        /// <summary>
        /// The load runs, and shows its messages, before the tab is shown. tab_SDV is added unless
        /// tabControl1 already holds exactly 13 pages; it is selected either way.
        /// </summary>
        private void btn_Next_SD_Click(object sender, EventArgs e) {
            LoadSegValidationTables();
            if (tabControl1.TabPages.Count != 13)
                tabControl1.TabPages.Add(tab_SDV);
            tabControl1.SelectedTab = tab_SDV;
            
        }
        #endregion
        #region Segment Data Validation
        /// <summary>
        /// Reruns the whole load: drop, rebuild and count, then enable or disable the result
        /// buttons again.
        /// </summary>
        private void btn_LoadValidation_Click(object sender, EventArgs e) {
            LoadSegValidationTables();
        }
        #endregion
    }
}
