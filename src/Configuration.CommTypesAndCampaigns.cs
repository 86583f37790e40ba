/*
 * Backs two configuration tabs that tell the program where an external communication-types table
 * and an external campaigns table live, plus the column pickers of a communications mapping group.
 * Combo boxes fill on demand in a cascade: first servers, then databases, then tables from
 * DbLayer.dl_GetTables, then columns from bl_GetCols. Table and column lists arrive as
 * comma-separated strings that are split into arrays. For each tab, the update button validates
 * five picks, replaces that target's rows in Tbl_Mapping, reads them back into the txt_ boxes, and
 * enables a Next button that appends the following tab page. All SQL runs through SqlHelper on the
 * shared connection con, in the database named by BusinessLayer.str_Database.
 */
namespace ElleDex
{
    using System;
    using Microsoft.ApplicationBlocks.Data;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data.SqlClient;
	using System.Configuration;
	using System.Management;

    public partial class Configuration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal: O'Brien
        /// becomes O''Brien. Null becomes the empty string, so the string concatenation in the save
        /// methods never receives null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Refills the communications table list every time the control is entered, unlike the
        /// column pickers, which fill only once. A changed server or database is therefore picked
        /// up at once. Both server and database must be non-blank after trimming; otherwise the
        /// user is prompted and nothing loads.
        /// </summary>
        private void cmb_CommsTable_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please first enter Server and Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string[] strArr;
            string str = "";
            // The trimmed server and database are passed in, and the result is handled as one
            // comma-separated string of table names.
            str = DbLayer.dl_GetTables(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim());
            strArr = new string[str.Length];

            // Split turns "Contacts,Orders" into two items. An empty string still yields one empty
            // item, so the list would then show a single blank entry.
            strArr = str.Split(',');
            // Array.Clone binds a new array instance, so this combo does not share a binding
            // position with any other control bound to the same array.
            cmb_CommsTable.DataSource = strArr.Clone();
        }

        /// <summary>
        /// Clicking routes through the Enter handler, so the list is refreshed even when the combo
        /// already has focus and Enter would not be raised again.
        /// </summary>
        private void cmb_CommsTable_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommsTable_Enter(sender, e);
        }

        /// <summary>
        /// First of ten communications column pickers, all listing the columns of the table chosen
        /// in cmb_CommsTable. The handlers below for date, type, code, CSC, source ID, campaign ID,
        /// template location, template ref and notes repeat this exact pattern.
        /// </summary>
        private void cmb_CommsCol_Enter(object sender, EventArgs e)
        {
            // Unlike the table picker, a blank server, database or table makes this return
            // silently, with no prompt.
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            // Columns load only while the list is empty. Later entries keep the user's selection
            // and skip another database call, and the list stays as loaded until something empties
            // it.
            if (cmb_CommsCol.Items.Count == 0)
            {
                try
                {
                    // bl_GetCols yields the column names as one comma-separated string for the
                    // given server, database and table. Any exception from fetching or binding is
                    // caught below and shown as its message, leaving the combo empty so the next
                    // entry tries again.
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommsCol.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void cmb_CommsCol_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommsCol_Enter(sender, e);
        }

        /// <summary>
        /// Same lazy column load for the date picker; each picker fetches the column list on its
        /// own rather than reusing another picker's result.
        /// </summary>
        private void cmb_CommDate_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommDate.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommDate.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommType.
        /// </summary>
        private void cmb_CommType_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommType.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommType.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommCode.
        /// </summary>
        private void cmb_CommCode_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommCode.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommCode.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommCSC.
        /// </summary>
        private void cmb_CommCSC_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommCSC.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommCSC.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommSourceID.
        /// </summary>
        private void cmb_CommSourceID_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommSourceID.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommSourceID.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommCampaignID.
        /// </summary>
        private void cmb_CommCampaignID_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommCampaignID.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommCampaignID.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_TemplateLocation.
        /// </summary>
        private void cmb_TemplateLocation_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_TemplateLocation.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_TemplateLocation.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_TemplateRef.
        /// </summary>
        private void cmb_TemplateRef_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_TemplateRef.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_TemplateRef.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same lazy column load, bound to cmb_CommNotes.
        /// </summary>
        private void cmb_CommNotes_Enter(object sender, EventArgs e)
        {
            if (cmb_CommsServer.Text.Trim() == "" || cmb_CommsDatabase.Text.Trim() == "" || cmb_CommsTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CommNotes.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CommsServer.Text.Trim(), cmb_CommsDatabase.Text.Trim(), cmb_CommsTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CommNotes.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// This click handler and the ones after it forward to the matching Enter handler, so
        /// clicking a picker that already has focus still triggers its one-time load.
        /// </summary>
        private void cmb_CommDate_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommDate_Enter(sender, e);
        }

        private void cmb_CommType_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommType_Enter(sender, e);
        }

        private void cmb_CommCode_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommCode_Enter(sender, e);
        }

        private void cmb_CommCSC_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommCSC_Enter(sender, e);
        }

        private void cmb_CommSourceID_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommSourceID_Enter(sender, e);
        }

        private void cmb_CommCampaignID_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommCampaignID_Enter(sender, e);
        }

        private void cmb_TemplateLocation_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_TemplateLocation_Enter(sender, e);
        }

        private void cmb_TemplateRef_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_TemplateRef_Enter(sender, e);
        }

        private void cmb_CommNotes_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CommNotes_Enter(sender, e);
        }

        /// <summary>
        /// Rewrites the communication-type mapping as two Tbl_Mapping rows under target table
        /// CommType. The chosen identity column maps to target column CTid, and the chosen type
        /// column maps to CommType. Source server, database and table come from the combos. The
        /// target server and database, both user names and the encrypted passwords come from
        /// BusinessLayer statics, and both auth modes are the literal SQL SERVER.
        /// </summary>
        private void Save_CT_Mapping()
        {
            string strsql = "";

            // Deleting every CommType row first leaves just the two rows inserted below after each
            // save, so saving again does not pile up duplicate mappings.
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping where TargetTableName = 'CommType'");

            // VALUES must follow this column order: source table, target table, source column,
            // target column, source server, target server, source database, source user, source
            // password, source auth mode, target database, target user, target password, target
            // auth mode.
            strsql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            strsql += "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            strsql += "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + EscapeSqlLiteral(cmb_CTTable.Text.Trim()) + "', 'CommType', '";
            // The literals CommType and CTid must match the WHERE filters in
            // Display_CT_MapDetails, or the read-back would not find this row.
            strsql += EscapeSqlLiteral(cmb_CTid.Text.Trim()) + "', 'CTid', '" + EscapeSqlLiteral(cmb_CTServer.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_Server) + "', '";
            // The same user ID and the same Encrypt(str_Password, true) result are written as both
            // the source and the target credentials.
            strsql += EscapeSqlLiteral(cmb_CTDatabase.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "', '" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "','SQL SERVER','";
            strsql += EscapeSqlLiteral(BusinessLayer.str_Database) + "','" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "','" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strsql);

            // The second row differs from the first only in its source column, taken from cmb_CT,
            // and its target column, CommType.
            strsql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            strsql += "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            strsql += "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + EscapeSqlLiteral(cmb_CTTable.Text.Trim()) + "', 'CommType', '";
            strsql += EscapeSqlLiteral(cmb_CT.Text.Trim()) + "', 'CommType', '" + EscapeSqlLiteral(cmb_CTServer.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_Server) + "', '";
            strsql += EscapeSqlLiteral(cmb_CTDatabase.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "', '" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "','SQL SERVER','";
            strsql += EscapeSqlLiteral(BusinessLayer.str_Database) + "','" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "','" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strsql);
            // Reading back right after the inserts shows the stored mapping in the txt_CT boxes
            // before the click handler blanks the combos.
            Display_CT_MapDetails();
        }

        /// <summary>
        /// Checks the five CommType picks in on-screen order and stops at the first blank one,
        /// showing its message and moving focus to that combo. A value of only spaces counts as
        /// blank because of Trim.
        /// </summary>
        private bool Validate_CT()
        {
            if (cmb_CTServer.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CTServer.Focus();
                return false;
            }

            if (cmb_CTDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CTDatabase.Focus();
                return false;
            }

            if (cmb_CTTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CTTable.Focus();
                return false;
            }

            if (cmb_CTid.Text.Trim() == "")
            {
                MessageBox.Show("Please select identity Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CTid.Focus();
                return false;
            }

            if (cmb_CT.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Type Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CT.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the saved CommType mapping into the txt_CT display boxes with two queries. The
        /// CTid row supplies the server, database, table and identity column, and the CommType row
        /// supplies the type column.
        /// </summary>
        private void Display_CT_MapDetails()
        {
            string strsql = "";
            strsql = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            strsql += BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CTid')) ";

            SqlDataReader rd = SqlHelper.ExecuteReader(con, CommandType.Text, strsql);
            // Only the first matching row is read. With no match the boxes keep whatever they
            // showed before.
            if (rd.HasRows)
            {
                rd.Read();
                txt_CTServer.Text = rd["SourceServer"].ToString().Trim();
                txt_CTDatabase.Text = rd["SourceDatabaseName"].ToString().Trim();
                txt_CTTable.Text = rd["SourceTableName"].ToString().Trim();
                txt_CTid.Text = rd["SourceColumnName"].ToString().Trim();
            }
            // The first reader is closed before the second query, because ADO.NET allows only one
            // open reader per connection unless multiple active result sets are enabled.
            rd.Close();

            strsql = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            strsql += "WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CommType'))";

            rd = SqlHelper.ExecuteReader(con, CommandType.Text, strsql);
            if (rd.HasRows)
            {
                rd.Read();
                txt_CT.Text = rd["SourceColumnName"].ToString().Trim();
            }
            rd.Close();
        }

        /// <summary>
        /// Runs validation, then the save, then blanks the five combos so the next mapping starts
        /// empty. Next is enabled only when the save returns without throwing, since an exception
        /// leaves this handler before those lines.
        /// </summary>
        private void btn_UpdateCTMapping_Click(object sender, EventArgs e)
        {
            if (!Validate_CT())
            {
                return;
            }

            this.Save_CT_Mapping();
            cmb_CTServer.Text = "";
            cmb_CTDatabase.Text = "";
            cmb_CTTable.Text = "";
            cmb_CTid.Text = "";
            cmb_CT.Text = "";

            MessageBox.Show("Comm Types Table mapping updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btn_Next_CT.Enabled = true;
        }

        /// <summary>
        /// Appends the Campaigns page and switches to it; a page must be in TabPages before it can
        /// be selected. Disabling the button stops a second click from adding the same page twice
        /// until another update re-enables it.
        /// </summary>
        private void btn_Next_CT_Click(object sender, EventArgs e)
        {
            tabControl1.TabPages.Add(tab_Campaigns);
            tabControl1.SelectedTab = tab_Campaigns;
            btn_Next_CT.Enabled = false;
        }

        /// <summary>
        /// Delegates to ConfigurationCancelButton, which the Campaigns tab's cancel button also
        /// calls.
        /// </summary>
        private void btn_Cancel_CT_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        /// <summary>
        /// Fill_Servers runs only while this combo has no items.
        /// </summary>
        private void cmb_CTServer_Enter(object sender, EventArgs e)
        {
            if (cmb_CTServer.Items.Count == 0)
            {
                Fill_Servers();
            }
        }

        /// <summary>
        /// Each click rebinds to a fresh copy of str_ArrServers. The separate array keeps this
        /// combo's current position independent of cmb_CNServer, which also binds a copy of the
        /// same field.
        /// </summary>
        private void cmb_CTServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_CTServer.DataSource = str_ArrServers.Clone();
        }

        /// <summary>
        /// A new server invalidates everything below it. The texts are blanked so Validate_CT
        /// rejects a stale pick. DataSource is set to null so the dependent lists are empty, and
        /// their Enter handlers, which load only when Items.Count is 0, fetch again.
        /// </summary>
        private void cmb_CTServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_CTDatabase.Text = "";
            cmb_CTTable.Text = "";
            cmb_CTid.Text = "";
            cmb_CT.Text = "";
            cmb_CTDatabase.DataSource = null;
            cmb_CTTable.DataSource = null;
            cmb_CTid.DataSource = null;
            cmb_CT.DataSource = null;
        }

        /// <summary>
        /// Same cascade one level down: a new database clears the table, identity and type pickers.
        /// </summary>
        private void cmb_CTDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_CTTable.Text = "";
            cmb_CTid.Text = "";
            cmb_CT.Text = "";
            cmb_CTTable.DataSource = null;
            cmb_CTid.DataSource = null;
            cmb_CT.DataSource = null;
        }

        /// <summary>
        /// A new table clears only the two column pickers, which then reload that table's columns
        /// on their next entry.
        /// </summary>
        private void cmb_CTTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_CTid.Text = "";
            cmb_CT.Text = "";
            cmb_CTid.DataSource = null;
            cmb_CT.DataSource = null;
        }

        /// <summary>
        /// Lists the databases on the chosen server by connecting to its master database with the
        /// application's SQL login. It loads only while the list is empty, a state that the server
        /// change handler restores.
        /// </summary>
        private void cmb_CTDatabase_Enter(object sender, EventArgs e)
        {
            if (cmb_CTDatabase.Items.Count == 0)
            {
                try
                {
                    // The string is stored in the ConnString field rather than a local, so it
                    // stays set for the rest of the form after this handler returns.
                    ConnString = "Data Source=" + cmb_CTServer.Text.Trim() + ";Initial Catalog=master;User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    // Any exception while building the list is caught and shown as its message;
                    // the combo stays empty, so the next entry retries.
                    cmb_CTDatabase.DataSource = this.PopulateDBName(ConnString);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void cmb_CTDatabase_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CTDatabase_Enter(sender, e);
        }

        /// <summary>
        /// Like the communications table picker, this reloads on every entry and prompts when the
        /// server or database is blank. The table chosen here feeds both column pickers.
        /// </summary>
        private void cmb_CTTable_Enter(object sender, EventArgs e)
        {
            if (cmb_CTServer.Text.Trim() == "" || cmb_CTDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please first enter Server and Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string[] strArr;
            string str = "";
            str = DbLayer.dl_GetTables(cmb_CTServer.Text.Trim(), cmb_CTDatabase.Text.Trim());
            strArr = new string[str.Length];

            strArr = str.Split(',');
            cmb_CTTable.DataSource = strArr.Clone();
        }

        private void cmb_CTTable_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CTTable_Enter(sender, e);
        }

        /// <summary>
        /// Loads the identity-column choices from the chosen table once per empty list, and returns
        /// silently until server, database and table are all set.
        /// </summary>
        private void cmb_CTid_Enter(object sender, EventArgs e)
        {
            if (cmb_CTServer.Text.Trim() == "" || cmb_CTDatabase.Text.Trim() == "" || cmb_CTTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CTid.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CTServer.Text.Trim(), cmb_CTDatabase.Text.Trim(), cmb_CTTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CTid.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void cmb_CTid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CTid_Enter(sender, e);
        }

        /// <summary>
        /// Same once-per-empty-list load for the communication type column, fetching the same
        /// column list as cmb_CTid.
        /// </summary>
        private void cmb_CT_Enter(object sender, EventArgs e)
        {
            if (cmb_CTServer.Text.Trim() == "" || cmb_CTDatabase.Text.Trim() == "" || cmb_CTTable.Text.Trim() == "")
            {
                return;
            }

            string[] strArr;
            string str = "";
            if (cmb_CT.Items.Count == 0)
            {
                try
                {
                    str = bl_GetCols(cmb_CTServer.Text.Trim(), cmb_CTDatabase.Text.Trim(), cmb_CTTable.Text.Trim());
                    strArr = new string[str.Length];

                    strArr = str.Split(',');
                    cmb_CT.DataSource = strArr.Clone();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void cmb_CT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.cmb_CT_Enter(sender, e);
        }

        /// <summary>
        /// Shows a fixed explanation of what the CommType mapping tab asks the user to choose.
        /// </summary>
        private void pb_CTInformation_Click(object sender, EventArgs e)
        {
            MessageBox.Show("ElleDex needs to update\r\nyour Communication Types table.\r\nTo do this, you need to tell ElleDex where the records of your 'Communication Types'\r\nare kept and the fields that need to be updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Campaigns counterpart of Save_CT_Mapping. After deleting every Campaigns row, it inserts
        /// the cmb_CNid column under target column CampaignID and the cmb_CN column under Campaign.
        /// The credential and auth-mode values are the same as in the CommType save.
        /// </summary>
        private void Save_CN_Mapping()
        {
            string strsql = "";

            SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping where TargetTableName = 'Campaigns'");

            strsql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            strsql += "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // The literals Campaigns, CampaignID and Campaign must match the delete above and the
            // filters in Display_CN_MapDetails, or the read-back would miss these rows.
            strsql += "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + EscapeSqlLiteral(cmb_CNTable.Text.Trim()) + "', 'Campaigns', '";
            strsql += EscapeSqlLiteral(cmb_CNid.Text.Trim()) + "', 'CampaignID', '" + EscapeSqlLiteral(cmb_CNServer.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_Server) + "', '";
            strsql += EscapeSqlLiteral(cmb_CNDatabase.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "', '" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "','SQL SERVER','";
            strsql += EscapeSqlLiteral(BusinessLayer.str_Database) + "','" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "','" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strsql);

            strsql = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            strsql += "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            strsql += "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + EscapeSqlLiteral(cmb_CNTable.Text.Trim()) + "', 'Campaigns', '";
            strsql += EscapeSqlLiteral(cmb_CN.Text.Trim()) + "', 'Campaign', '" + EscapeSqlLiteral(cmb_CNServer.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_Server) + "', '";
            strsql += EscapeSqlLiteral(cmb_CNDatabase.Text.Trim()) + "', '" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "', '" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "','SQL SERVER','";
            strsql += EscapeSqlLiteral(BusinessLayer.str_Database) + "','" + EscapeSqlLiteral(BusinessLayer.str_UserID) + "','" + EscapeSqlLiteral(BusinessLayer.Encrypt(BusinessLayer.str_Password, true)) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, strsql);
            // Refreshes the txt_CN boxes from what was just written.
            Display_CN_MapDetails();
        }

        /// <summary>
        /// The same five checks as Validate_CT, in the order server, database, table, identity
        /// column, campaign column.
        /// </summary>
        private bool Validate_CN()
        {
            if (cmb_CNServer.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CNServer.Focus();
                return false;
            }

            if (cmb_CNDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CNDatabase.Focus();
                return false;
            }

            if (cmb_CNTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CNTable.Focus();
                return false;
            }

            if (cmb_CNid.Text.Trim() == "")
            {
                MessageBox.Show("Please select identity Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CNid.Focus();
                return false;
            }

            if (cmb_CN.Text.Trim() == "")
            {
                MessageBox.Show("Please select Campaign Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CN.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the Campaigns mapping back. The CampaignID row fills the server, database, table
        /// and id boxes, and the Campaign row fills txt_CN. A missing row leaves its boxes
        /// unchanged.
        /// </summary>
        private void Display_CN_MapDetails()
        {
            string strsql = "";
            strsql = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            strsql += BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'CampaignID'))";

            SqlDataReader rd = SqlHelper.ExecuteReader(con, CommandType.Text, strsql);
            if (rd.HasRows)
            {
                rd.Read();
                txt_CNServer.Text = rd["SourceServer"].ToString().Trim();
                txt_CNDatabase.Text = rd["SourceDatabaseName"].ToString().Trim();
                txt_CNTable.Text = rd["SourceTableName"].ToString().Trim();
                txt_CNid.Text = rd["SourceColumnName"].ToString().Trim();
            }
            // Closed before the next ExecuteReader on the same connection, for the same
            // one-open-reader reason as in the CommType read-back.
            rd.Close();

            strsql = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            strsql += "WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'Campaign'))";

            rd = SqlHelper.ExecuteReader(con, CommandType.Text, strsql);
            if (rd.HasRows)
            {
                rd.Read();
                txt_CN.Text = rd["SourceColumnName"].ToString().Trim();
            }
            rd.Close();
        }

        /// <summary>
        /// Same validate, save, clear, notify sequence as the CommType update. Success enables the
        /// Next button that leads to the populate tab.
        /// </summary>
        private void btn_UpdateCNMapping_Click(object sender, EventArgs e)
        {
            if (!Validate_CN())
            {
                return;
            }

            this.Save_CN_Mapping();
            cmb_CNServer.Text = "";
            cmb_CNDatabase.Text = "";
            cmb_CNTable.Text = "";
            cmb_CNid.Text = "";
            cmb_CN.Text = "";

            MessageBox.Show("Campaigns Table mapping updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btn_Next_CN.Enabled = true;
        }

        private void btn_Cancel_CN_Click(object sender, EventArgs e)
        {
            ConfigurationCancelButton();
        }

        /// <summary>
        /// Appends and selects tab_Populate, then disables itself so repeated clicks cannot add the
        /// page twice.
        /// </summary>
        private void btn_Next_CN_Click(object sender, EventArgs e)
        {
            tabControl1.TabPages.Add(tab_Populate);
            tabControl1.SelectedTab = tab_Populate;
            btn_Next_CN.Enabled = false;
        }

        /// <summary>
        /// Uses the same Fill_Servers call as the CommType tab, and only while this combo has no
        /// items.
        /// </summary>
        private void cmb_CNServer_Enter(object sender, EventArgs e)
        {
            if (cmb_CNServer.Items.Count == 0)
            {
                Fill_Servers();
            }
        }

        /// <summary>
        /// Binds a separate copy of str_ArrServers on each click, so this combo's position does not
        /// follow cmb_CTServer.
        /// </summary>
        private void cmb_CNServer_MouseClick(object sender, MouseEventArgs e)
        {
            cmb_CNServer.DataSource = str_ArrServers.Clone();
        }
    }
}
