/*
 * Maps columns of a chosen SQL Server source table onto ten fixed Comms target fields and stores
 * the result as rows in Tbl_Mapping. The user picks a server, then a database, then a table, then
 * one source column per target field, all through combo boxes. Changing the server, database or
 * table clears and unbinds every box below it. The update button checks that all thirteen boxes
 * are filled, replaces the Comms rows, reads them back into text boxes, clears the combos and
 * enables the step that adds the communication types tab. All queries run on the shared con
 * connection and use the BusinessLayer settings.
 */
#region Namespace
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Windows.Forms;
#endregion

#region Class Declaration Starts Here
namespace ElleDex
{
    /// <summary> 
    /// Class Configuration
    /// </summary>
    public partial class Configuration : System.Windows.Forms.Form
    {
        #region Sql_Literal()
        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal
        /// </summary>
        private static string Sql_Literal(string value)
        {
            // A null value becomes an empty string instead of throwing. Otherwise each quote is
            // doubled, so a table named Cust's becomes Cust''s, and once wrapped in the
            // surrounding quotes the server reads it back as Cust's.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region Save_Comms_Mapping()
        /// <summary>
        /// For Saving Communications Mapping in Mapping Table
        /// </summary>
        private void Save_Comms_Mapping()
        {
            // SQLstr is rebuilt from scratch before each statement, so every insert starts with a
            // fresh string.
            string SQLstr = "";
            // Deleting every Comms row before inserting makes a save a full replacement. Saving
            // twice still leaves one set of ten Comms rows, not twenty, so
            // Display_Comms_MapDetails finds a single source triple.
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping where TargetTableName = 'Comms'"); 
            // The ten inserts that follow share one shape and differ only in the source column
            // combo and the fixed TargetColumnName. This first one maps the URN column. Source
            // server, database and table come from the combos; target server, database, user and
            // password come from BusinessLayer.
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // Each combo value is trimmed and then passed through Sql_Literal before it is placed
            // between quotes in the VALUES list.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommsCol.Text.Trim()) + "', 'URN', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            // The same BusinessLayer user is written as both source and target user. The password
            // stored on both sides is the result of BusinessLayer.Encrypt(str_Password, true).
            // Both auth modes are the literal SQL SERVER.
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            // There is no try block here, so an exception from any statement goes straight to the
            // caller. The delete and any inserts already run stay applied.
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // Second row: the date column chosen in cmb_CommDate is stored under the target name
            // CommDate.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommDate.Text.Trim()) + "', 'CommDate', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // Third row: the type column is stored under CommType.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommType.Text.Trim()) + "', 'CommType', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // The target name is Code, while the combo is cmb_CommCode. Display_Comms_MapDetails
            // looks this row up by Code, so the two literals must stay in step.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommCode.Text.Trim()) + "', 'Code', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // The CSC, SourceID and CampaignID rows follow the same pattern, each with its own
            // TargetColumnName literal.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommCSC.Text.Trim()) + "', 'CSC', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommSourceID.Text.Trim()) + "', 'SourceID', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommCampaignID.Text.Trim()) + "', 'CampaignID', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // The TemplateLocation and TemplateRef rows store whichever source columns the user
            // picked for those two fields.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_TemplateLocation.Text.Trim()) + "', 'TemplateLocation', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_TemplateRef.Text.Trim()) + "', 'TemplateRef', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            SQLstr = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping (SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, ";
            SQLstr = SQLstr + "SourceServer, TargetServer, SourceDatabasename, SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, ";
            // Last row, CommNotes. If a target field is added, its insert here, its check in
            // Validate_Comms and its lookup in Display_Comms_MapDetails must all be added
            // together.
            SQLstr = SQLstr + "TargetUserName, TargetPassword, TargetAuthMode) VALUES ('" + Sql_Literal(cmb_CommsTable.Text.Trim()) + "', 'Comms', '" + Sql_Literal(cmb_CommNotes.Text.Trim()) + "', 'CommNotes', '";
            SQLstr = SQLstr + Sql_Literal(cmb_CommsServer.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_Server) + "', '"; 
            SQLstr = SQLstr + Sql_Literal(cmb_CommsDatabase.Text.Trim()) + "', '" + Sql_Literal(BusinessLayer.str_UserID) + "', '"; 
            SQLstr = SQLstr + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','SQL SERVER','" + BusinessLayer.str_Database + "','";
            SQLstr = SQLstr + Sql_Literal(BusinessLayer.str_UserID) + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', 'SQL SERVER')";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, SQLstr);
            // Rereads the stored rows so the text boxes show what the table now holds. The caller
            // clears the combos right after this returns.
            Display_Comms_MapDetails();
        }
        #endregion

        #region Validate_Comms()
        /// <summary>
        /// For Communications Validation
        /// </summary>
        private bool Validate_Comms()
        {
            // Checks run top to bottom and stop at the first empty box, so only one message
            // appears and focus lands on that box. Because of Trim, a box holding only spaces
            // counts as empty.
            if (cmb_CommsServer.Text.Trim() == "")
            {
                MessageBox.Show("Please select server name","Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommsServer.Focus();
                return false;
            }
            if (cmb_CommsDatabase.Text.Trim() == "")
            {
                MessageBox.Show("Please select Database","Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommsDatabase.Focus();
                return false;
            }
            if (cmb_CommsTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table","Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommsTable.Focus();
                return false;
            }
            // From here on, each check covers one of the ten column boxes whose text
            // Save_Comms_Mapping writes as a SourceColumnName.
            if (cmb_CommsCol.Text.Trim() == "")
            {
                MessageBox.Show("Please select URN Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommsCol.Focus();
                return false;
            }
            if (cmb_CommDate.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Comm Date Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommDate.Focus();
                return false;
            }
            if (cmb_CommType.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Comm Type Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommType.Focus();
                return false;
            }
            if (cmb_CommCode.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Code Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommCode.Focus();
                return false;
            }
            if (cmb_CommCSC.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication CSC Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommCSC.Focus();
                return false;
            }
            if (cmb_CommSourceID.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Source ID Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommSourceID.Focus();
                return false;
            }
            if (cmb_CommCampaignID.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Campaign ID Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommCampaignID.Focus();
                return false;
            }
            if (cmb_TemplateLocation.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Email Type Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_TemplateLocation.Focus();
                return false;
            }
            if (cmb_TemplateRef.Text.Trim() == "")
            {
                MessageBox.Show("Please select Communication Email Template Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_TemplateRef.Focus();
                return false;
            }
            if (cmb_CommNotes.Text.Trim() == "")
            {
                MessageBox.Show("Please select Comm Notes Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cmb_CommNotes.Focus();
                return false;
            }
            // Reached only when all thirteen boxes have non-blank text. Only emptiness is tested,
            // not whether the text matches an item in the list.
            return true;
        }
        #endregion

        #region Display_Comms_MapDetails()
        /// <summary>
        /// For Displaying Communication Mapping Details
        /// </summary>
        private void Display_Comms_MapDetails()
        {
            string SQLstr = "";
            // GROUP BY collapses the Comms rows to one row per distinct source server, database
            // and table. A saved mapping writes the same triple on all ten rows, so it yields one
            // group, and only the first group is read anyway.
            SQLstr = "Select SourceServer, SourceDatabaseName, SourceTableName FROM ";
            SQLstr = SQLstr + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Comms') GROUP BY SourceServer, ";
            SQLstr = SQLstr + "SourceDatabaseName, SourceTableName";
            // The readers in this method are opened one after another on the same con.
            SqlDataReader dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            // When no Comms mapping exists yet, the reader has no rows and the three text boxes
            // keep whatever they showed before.
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommsServer.Text = dr["SourceServer"].ToString().Trim();
                txt_CommsDbase.Text = dr["SourceDatabaseName"].ToString().Trim();
                txt_CommsTable.Text = dr["SourceTableName"].ToString().Trim();
            }
            // Each reader is closed before the next query, because the next reader is opened on
            // the same con.
            dr.Close();
            // Each target field is fetched with its own query. The TargetColumnName literal must
            // match the one Save_Comms_Mapping writes, URN here. If several rows matched, only the
            // first would be shown.
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'URN'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                // Trim drops padding that the stored value may carry, so the text box shows just
                // the column name.
                txt_CommsCol.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommDate'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommDate.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommType'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommType.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            // Looked up as Code, matching the literal used by the cmb_CommCode insert, not as
            // CommCode.
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'Code'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommCode.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CSC'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommCSC.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'SourceID'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommSourceID.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CampaignID'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommCampaignID.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'TemplateLocation'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_TemplateLocation.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'TemplateRef'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_TemplateRef.Text = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            SQLstr = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            // The last lookup, CommNotes. A field with no saved row leaves its text box unchanged,
            // just like the cases above.
            SQLstr = SQLstr + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommNotes'))";
            dr = SqlHelper.ExecuteReader(con, CommandType.Text, SQLstr);
            if (dr.HasRows == true)
            {
                dr.Read();
                txt_CommNotes.Text = dr["SourceColumnName"].ToString().Trim();
            }
            // The final reader is closed here too, so con is free for the next caller.
            dr.Close();
        }

        #endregion

        #region btn_UpdateCommMapping_Click()
        /// <summary>
        /// Saves the Comms mapping when the update button is pressed, after validation.
        /// </summary>
        private void btn_UpdateCommMapping_Click(object sender, System.EventArgs e)
        {
            // A failed check returns before anything is written. The combos keep their text so the
            // user can fill the box that received focus.
            if (!Validate_Comms())
                return;
            // Save_Comms_Mapping also refreshes the text boxes, so by the next line they already
            // show the stored mapping.
            Save_Comms_Mapping();

            // The combos are cleared only after the save succeeds. The saved mapping stays visible
            // in the txt_ boxes that Display_Comms_MapDetails filled.
            cmb_CommsServer.Text = "";
            cmb_CommsDatabase.Text = "";
            cmb_CommsTable.Text = "";
            cmb_CommsCol.Text = "";
            cmb_CommDate.Text = "";
            cmb_CommType.Text = "";
            cmb_CommCode.Text = "";
            cmb_CommCSC.Text = "";
            cmb_CommSourceID.Text = "";
            cmb_CommCampaignID.Text = "";
            cmb_TemplateLocation.Text = "";
            cmb_TemplateRef.Text = "";
            cmb_CommNotes.Text = "";
           
            // This message is shown only when no exception came out of Save_Comms_Mapping.
            MessageBox.Show("Communications Table mapping updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // btn_Next_Comms becomes usable here, after a save has completed.
            btn_Next_Comms.Enabled = true;
         }
        #endregion

        #region btn_Next_Comms_Click()
        /// <summary>
        /// Moves the wizard on to the communication types tab.
        /// </summary>
        private void btn_Next_Comms_Click(object sender, System.EventArgs e)
        {
            // tab_CommTypes joins the tab control only now and is selected at once. Disabling the
            // button afterwards stops repeated clicks from adding it again until another update
            // re-enables it.
            tabControl1.TabPages.Add(tab_CommTypes);
            tabControl1.SelectedTab = tab_CommTypes;
            btn_Next_Comms.Enabled = false;
        }
        #endregion
        #region btn_Cancel_Comms_Click()
        private void btn_Cancel_Comms_Click(object sender, System.EventArgs e)
        {
            // Delegates to the shared ConfigurationCancelButton handler.
            ConfigurationCancelButton();
        }
        #endregion

        #region cmb_CommsServer_Enter()
        /// <summary>
        /// Fills the server list the first time the box takes focus.
        /// </summary>
        private void cmb_CommsServer_Enter(object sender, System.EventArgs e)
        {
            // Servers are fetched only when the box has no items, so entering it again does not
            // repeat the lookup.
            if (cmb_CommsServer.Items.Count == 0)
                Fill_Servers();
        }
        #endregion

        #region cmb_CommsServer_MouseClick()
        /// <summary>
        /// Refreshes the server list on every mouse click.
        /// </summary>
        private void cmb_CommsServer_MouseClick(object sender, MouseEventArgs e)
        {
            // Each click rebinds the list to str_ArrServers.Clone(), replacing the current binding
            // and its items.
            cmb_CommsServer.DataSource = (str_ArrServers.Clone());
        }
        #endregion

        #region cmb_CommsServer_SelectedIndexChanged()
        /// <summary>
        /// A new server invalidates every choice below it.
        /// </summary>
        private void cmb_CommsServer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           
            // The texts of the twelve dependent boxes are blanked and their lists unbound. Setting
            // DataSource to null empties Items, which lets cmb_CommsDatabase_Enter see a count of
            // zero and fetch the new server's databases.
            cmb_CommsDatabase.Text = "";
            cmb_CommsTable.Text = "";
            cmb_CommsCol.Text = "";
            cmb_CommDate.Text = "";
            cmb_CommType.Text = "";
            cmb_CommCode.Text = "";
            cmb_CommCSC.Text = "";
            cmb_CommSourceID.Text = "";
            cmb_CommCampaignID.Text = "";
            cmb_TemplateLocation.Text = "";
            cmb_TemplateRef.Text = "";
            cmb_CommNotes.Text = "";
            cmb_CommsDatabase.DataSource = null;
            cmb_CommsTable.DataSource = null;
            cmb_CommsCol.DataSource = null;
            cmb_CommDate.DataSource = null;
            cmb_CommType.DataSource = null;
            cmb_CommCode.DataSource = null;
            cmb_CommCSC.DataSource = null;
            cmb_CommSourceID.DataSource = null;
            cmb_CommCampaignID.DataSource = null;
            cmb_TemplateLocation.DataSource = null;
            cmb_TemplateRef.DataSource = null;
            cmb_CommNotes.DataSource = null;
        }
        #endregion

        #region cmb_CommsDatabase_SelectedIndexChanged()
        /// <summary>
        /// A new database invalidates the table and column choices.
        /// </summary>
        private void cmb_CommsDatabase_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same cascade one level down: the table box and the ten column boxes are cleared, and
            // the server is kept.
            cmb_CommsTable.Text = "";
            cmb_CommsCol.Text = "";
            cmb_CommDate.Text = "";
            cmb_CommType.Text = "";
            cmb_CommCode.Text = "";
            cmb_CommCSC.Text = "";
            cmb_CommSourceID.Text = "";
            cmb_CommCampaignID.Text = "";
            cmb_TemplateLocation.Text = "";
            cmb_TemplateRef.Text = "";
            cmb_CommNotes.Text = "";
            cmb_CommsTable.DataSource = null;
            cmb_CommsCol.DataSource = null;
            cmb_CommDate.DataSource = null;
            cmb_CommType.DataSource = null;
            cmb_CommCode.DataSource = null;
            cmb_CommCSC.DataSource = null;
            cmb_CommSourceID.DataSource = null;
            cmb_CommCampaignID.DataSource = null;
            cmb_TemplateLocation.DataSource = null;
            cmb_TemplateRef.DataSource = null;
            cmb_CommNotes.DataSource = null;
        }
        #endregion

        #region cmb_CommsTable_SelectedIndexChanged()
        /// <summary>
        /// A new table invalidates only the column choices.
        /// </summary>
        private void cmb_CommsTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The ten column boxes are blanked and unbound. Server, database and table stay as
            // chosen.
            cmb_CommsCol.Text = "";
            cmb_CommDate.Text = "";
            cmb_CommType.Text = "";
            cmb_CommCode.Text = "";
            cmb_CommCSC.Text = "";
            cmb_CommSourceID.Text = "";
            cmb_CommCampaignID.Text = "";
            cmb_TemplateLocation.Text = "";
            cmb_TemplateRef.Text = "";
            cmb_CommNotes.Text = "";
            cmb_CommsCol.DataSource = null;
            cmb_CommDate.DataSource = null;
            cmb_CommType.DataSource = null;
            cmb_CommCode.DataSource = null;
            cmb_CommCSC.DataSource = null;
            cmb_CommSourceID.DataSource = null;
            cmb_CommCampaignID.DataSource = null;
            cmb_TemplateLocation.DataSource = null;
            cmb_TemplateRef.DataSource = null;
            cmb_CommNotes.DataSource = null;
        }
        #endregion

        #region cmb_CommsDatabase_Enter()
        /// <summary>
        /// Lists the databases of the selected server when the box is entered.
        /// </summary>
        private void cmb_CommsDatabase_Enter(object sender, System.EventArgs e)
        {
            // Databases are fetched only when the box is empty. That happens on first use and
            // after a server or table change unbinds it.
            if (cmb_CommsDatabase.Items.Count == 0)
            {
                try
                {
                    // Connects to the master catalog of the server in cmb_CommsServer with the
                    // BusinessLayer SQL login. ConnString is a shared field, so this overwrites
                    // its previous value. For server sql1 and user ua the string starts Data
                    // Source=sql1;Initial Catalog=master;User=ua;password= and ends with the
                    // password.
                    ConnString = "Data Source=" + cmb_CommsServer.Text.Trim() + ";Initial Catalog=master" + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
                    // Whatever PopulateDBName returns becomes the list's data source. This is
                    // assigned only if the call returns without throwing.
                    cmb_CommsDatabase.DataSource = (PopulateDBName(ConnString));
                }
                catch(Exception ex)
                {
                    // Any exception is reported by its message and then swallowed. The box stays
                    // empty, so the next Enter or click tries again.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region cmb_CommsDatabase_MouseClick()
        /// <summary>
        /// Lets a mouse click trigger the same database lookup as entering the box.
        /// </summary>
        private void cmb_CommsDatabase_MouseClick(object sender, MouseEventArgs e)
        {
            // Reuses the Enter logic, so a click fetches only while the list is empty.
            // MouseEventArgs is passed through as the EventArgs argument.
            cmb_CommsDatabase_Enter(sender, e);
        }
        #endregion

    }
}
#endregion
