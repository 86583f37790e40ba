/*
 * Records one communication (date, type, campaign, template and notes) against every row of the
 * current extraction table zAD_<tab name>. All table and column names are looked up at run time in
 * the Tbl_Mapping table of BusinessLayer.str_Database. On load, Fill_Campaigns and Fill_CommType
 * read the Campaigns and CommType mappings into the static fields and bind the two combo boxes;
 * the Enter and MouseClick handlers refill a list only while it is empty. Saving re-reads every
 * mapping, adds a typed comm type or campaign that is not yet stored, looks up the ids it needs,
 * copies one row per extraction record into the mapped Comms table and then closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace ElleDex
{
    /// <summary>
    /// Dialog whose only lasting effect is rows added to database tables through SqlHelper on the
    /// shared DatabaseLayer.con; it closes itself after a successful save.
    /// </summary>
    public class frm_RecordComms : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer container released in Dispose; InitializeComponent never assigns it, so Dispose
        /// must cope with it being null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound by Fill_Campaigns, but its Text can also be a new name typed by the user, which
        /// the save adds to the campaign table.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_Campaign;
        private System.Windows.Forms.TextBox txt_TemplateRef;
        /// <summary>
        /// Only the year, month and day are used; the save turns them into a slash-separated
        /// string.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtp_CommsDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_Notes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_SaveComm;
        /// <summary>
        /// Bound by Fill_CommType; free text is accepted and stored as a new comm type when the
        /// form is saved.
        /// </summary>
        private System.Windows.Forms.ComboBox cbo_CommType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Full path picked with btn_FileOpen; it is saved together with txt_TemplateRef, and the
        /// save refuses to run if only one of the two is filled.
        /// </summary>
        private System.Windows.Forms.TextBox txt_TemplateLocation;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btn_FileOpen;

        /// <summary>
        /// Mapped server, database, table and id column of the comm type table plus its display
        /// column sCT, written by Fill_CommType. Being static, they are shared by every instance of
        /// the form and hold whichever mapping was loaded last.
        /// </summary>
        public static string sCTServer = "";
        public static string sCTDbase = "";
        public static string sCTTable = "";
        public static string sCTid = "";
        public static string sCT = "";

        /// <summary>
        /// Same set for the campaign table, written by Fill_Campaigns and shared across instances
        /// in the same way.
        /// </summary>
        public static string sCNServer = "";
        public static string sCNDbase = "";
        public static string sCNTable = "";
        public static string sCNid = "";
        public static string sCN = "";

        public frm_RecordComms()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Both lists are filled here; if a table returns no rows, the Enter and MouseClick
        /// handlers try again later.
        /// </summary>
        private void frm_RecordComms_Load(object sender, System.EventArgs e)
        {
            Fill_Campaigns();
            Fill_CommType();
        }

        #region btn_SaveComm_Click

        /// <summary>
        /// The steps run in a fixed order: column mappings first, then a new comm type or campaign
        /// is inserted, then their ids are read. This way both ids exist by the time the final
        /// INSERT ... SELECT needs them.
        /// </summary>
        private void btn_SaveComm_Click(object sender, EventArgs e)
        {
            string sSQL = "";
            string sDate;
            int iDupsOnly;

            int iTRID = 0;
            int iUID = 0;
            int iCampaignID = 0;

            string sExtractionDatabase = "";
            string sExtractionTable = "";
            string sExtractionColumn = "";

            string sCommsDateCol = "";
            string sCommType = "";
            
            string sCodeCol = "";
            string sCSCCol = "";
            string sCampaignIDCol = "";
            string sCommsNotes = "";

            string sTemplateRefCol = "";
            string sTemplateLocationCol = "";
 
            string str_T_Database = "";
            string str_T_Table = "";
            string str_T_Column = "";
            string str_T_CommType = "";

            string str_C_Database = "";
            string str_C_Table = "";
            string str_C_Column = "";
            string str_PAF_Match = "";

            string str_SourceIDCol = "";

            // The Comms mapping for URN decides the database, table and URN column the rows are
            // written to. Only the first matching mapping row is read; with no row the names stay
            // empty and become empty identifiers in the insert.
            sSQL = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            sSQL = sSQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'URN'))";
            SqlDataReader dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                dr["SourceServer"].ToString().Trim();
                sExtractionDatabase = dr["SourceDatabaseName"].ToString().Trim();
                sExtractionTable = dr["SourceTableName"].ToString().Trim();
                sExtractionColumn = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            // Each query from here on fetches the source column mapped to one Comms target column;
            // these names form the bracketed column list of the final insert.
            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommDate'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCommsDateCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommType'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCommType = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'Code'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCodeCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CSC'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCSCCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            // The column mapped to SourceID later receives the saved extraction's TRID, the same
            // value on every row.
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'SourceID'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                str_SourceIDCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CampaignID'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCampaignIDCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'TemplateRef'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sTemplateRefCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'TemplateLocation'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sTemplateLocationCol = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'CommNotes'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCommsNotes = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
                        
            //==============================================================
            sSQL = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            // These are the CommType and Campaigns mappings that the Fill methods also read,
            // loaded again into locals, so the save does not rely on the static fields.
            sSQL = sSQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CTid'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                dr["SourceServer"].ToString().Trim();
                str_T_Database = dr["SourceDatabaseName"].ToString().Trim();
                str_T_Table = dr["SourceTableName"].ToString().Trim();
                str_T_Column = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CommType'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                str_T_CommType = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();
            //==============================================================
            sSQL = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            sSQL = sSQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'CampaignID'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                dr["SourceServer"].ToString().Trim();
                str_C_Database = dr["SourceDatabaseName"].ToString().Trim();
                str_C_Table = dr["SourceTableName"].ToString().Trim();
                str_C_Column = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            sSQL = sSQL + "WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'Campaign'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                str_PAF_Match = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            // Month and day are not zero-padded, so a single-digit month or day stays one digit;
            // the string is later inserted as a quoted literal.
            sDate = dtp_CommsDate.Value.Year + "/" + dtp_CommsDate.Value.Month + "/" + dtp_CommsDate.Value.Day;

            //==============================================================
            if (cbo_CommType.Text == null || cbo_CommType.Text == "")
            {
                // An empty comm type stops the save before anything is written.
                System.Windows.Forms.MessageBox.Show("Please enter or select a Comm Type", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // The existence check compares the trimmed text, but the untrimmed text is what gets
            // inserted and later looked up. A count below one means the type is new, so it is
            // added to the comm type table.
            sSQL = "SELECT COUNT(*) FROM " + str_T_Database + "." + str_T_Table + " WHERE " + str_T_CommType + " = @CommType";
            iDupsOnly = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@CommType", cbo_CommType.Text.Trim())));
            if (iDupsOnly < 1)
            {
                sSQL = "INSERT INTO " + str_T_Database + "." + str_T_Table + "(" + str_T_CommType + ") Values(@CommType)";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@CommType", cbo_CommType.Text));
            }

            // An empty campaign needs confirmation; answering Yes carries on with the empty text,
            // which then goes through the same check-and-insert as any other name.
            if (cbo_Campaign.Text == "" && System.Windows.Forms.MessageBox.Show("Are you sure you do not want to assign a Campaign to this communication? ", "Message", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            
            // A campaign name that is not found is inserted, so the id lookup further down finds a
            // row.
            sSQL = "SELECT COUNT(*) FROM " + str_C_Database + "." + str_C_Table + " WHERE " + str_PAF_Match + " = @Campaign";
            iDupsOnly = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@Campaign", cbo_Campaign.Text.Trim())));
            if (iDupsOnly < 1)
            {
                sSQL = "INSERT INTO " + str_C_Database + "." + str_C_Table + "(" + str_PAF_Match + ") Values(@Campaign)";
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@Campaign", cbo_Campaign.Text));
            }
            //=========================================================================
            sSQL = "SELECT " + str_T_Column + " FROM " + str_T_Database + "." + str_T_Table + " WHERE (" + str_T_CommType + " = @CommType)";
            // ExecuteScalar returns the first column of the first row, so if a name appears twice
            // the first id wins. A missing row gives null, which Convert.ToInt32 turns into 0.
            iUID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@CommType", cbo_CommType.Text)));

            sSQL = "SELECT " + str_C_Column + " FROM " + str_C_Database + "." + str_C_Table + " WHERE (" + str_PAF_Match + " = @Campaign)";
            iCampaignID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@Campaign", cbo_Campaign.Text)));
            
            // TRID of the saved extraction whose title is zAD_ plus the current tab name, the same
            // name as the table the rows are copied from; if no such extraction exists the value
            // is 0.
            sSQL = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE (TITLE = @Title)";
            iTRID = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, sSQL, new SqlParameter("@Title", "zAD_" + BusinessLayer.str_Tab_Name)));
//==============================================================================================
            if (txt_TemplateLocation.Text != "" && txt_TemplateRef.Text == "")
            {
                // Location and ref must be both set or both empty. These checks run after the comm
                // type and campaign inserts, so stopping here leaves any newly added entries in
                // place.
                System.Windows.Forms.MessageBox.Show("Please use the file explorer button to select a template", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (txt_TemplateLocation.Text == "" && txt_TemplateRef.Text != "")
            {
                System.Windows.Forms.MessageBox.Show("Please use the file explorer button to select a template", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // A single INSERT ... SELECT writes one row per record of zAD_<tab name>. URN, Code
            // and CSC come from each record, while the date, comm type id, TRID and campaign id
            // are the same on every row. Column names are bracketed, database and table names are
            // joined as read, and the template fields and notes are passed as parameters.
            sSQL = "INSERT INTO " + sExtractionDatabase + "." + sExtractionTable + "([";
            sSQL = sSQL + sExtractionColumn + "], [";
            sSQL = sSQL + sCommsDateCol + "], [";
            sSQL = sSQL + sCommType + "], [";
            sSQL = sSQL + str_SourceIDCol + "], [";
            sSQL = sSQL + sCampaignIDCol + "], [";
            sSQL = sSQL + sTemplateLocationCol + "], [";
            sSQL = sSQL + sTemplateRefCol + "], [";
            sSQL = sSQL + sCodeCol + "], [";
            sSQL = sSQL + sCSCCol + "], [";
            // The comm type id is written as a quoted literal, so an id of 5 becomes '5' in the
            // statement.
            sSQL = sSQL + sCommsNotes +"]) SELECT A.URN, '" + sDate + "', '" + iUID + "',";
            sSQL = sSQL + iTRID + ", " + iCampaignID + ", @TemplateLocation, @TemplateRef, A.Code, ";
            sSQL = sSQL + "A.CSC, @Notes FROM " + BusinessLayer.str_Database + ".dbo.zAD_" + BusinessLayer.str_Tab_Name + " A";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSQL,
                new SqlParameter("@TemplateLocation", txt_TemplateLocation.Text),
                new SqlParameter("@TemplateRef", txt_TemplateRef.Text),
                new SqlParameter("@Notes", txt_Notes.Text));

            //==============================================================================================
            System.Windows.Forms.MessageBox.Show("The communication has been saved", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            // Reached only when every statement above has completed without throwing.
            Close();
        }
        #endregion

        /// <summary>
        /// Lets the user pick any file as the template and takes the template ref from the chosen
        /// file name.
        /// </summary>
        private void btn_FileOpen_Click(object sender, EventArgs e)
        {
            // FileName is cleared first, so if the dialog is cancelled it stays empty and both
            // template boxes end up blank instead of keeping an earlier path.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "All Files(*.*)|*.*";
            openFileDialog1.ShowDialog();
            txt_TemplateLocation.Text = openFileDialog1.FileName;

            // The ref is reset so it never keeps the name from an earlier pick.
            txt_TemplateRef.Text = "";

            if (txt_TemplateLocation.Text.Trim() != "")
            {
                int len = txt_TemplateLocation.Text.Length;
                // LastIndexOf returns -1 when there is no separator, and the +1 turns that into 0,
                // so the whole text becomes the ref. For "dir\letter.doc" the index is 3, giving 4
                // and "letter.doc".
                int ilastBack = txt_TemplateLocation.Text.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;

                if (ilastBack != -1)
                {
                    // Takes the len - ilastBack characters after the last separator; for
                    // "dir\letter.doc" that is 14 - 4 = 10 characters.
                    txt_TemplateRef.Text = txt_TemplateLocation.Text.Substring(ilastBack, len - ilastBack);
                }
            }
            
        }

        /// <summary>
        /// Loads the CommType mapping into the sCT fields, then binds cbo_CommType to every row of
        /// that table, sorted by the mapped display column.
        /// </summary>
        private void Fill_CommType()
        {
            SqlDataReader dr;
            string sSQL = "";
            sSQL = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            sSQL = sSQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CTid'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCTServer = dr["SourceServer"].ToString().Trim();
                sCTDbase = dr["SourceDatabaseName"].ToString().Trim();
                sCTTable = dr["SourceTableName"].ToString().Trim();
                sCTid = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'CommType') AND (TargetColumnName = 'CommType'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCT = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            DataSet ds;
            // The table is named only by database and table, not by sCTServer, so it must be
            // reachable through DatabaseLayer.con; Tables[0] holds the single result set.
            ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "SELECT * FROM " + sCTDbase + "." + sCTTable + " Order BY " + sCT);
            cbo_CommType.DataSource = ds.Tables[0];
            // The display column is the literal name CommType, not the mapped sCT, so entries show
            // text only if the table has a column with that name.
            cbo_CommType.DisplayMember = "CommType";
        }

        /// <summary>
        /// Works like Fill_CommType but uses the Campaigns mapping, filling the sCN fields and
        /// binding cbo_Campaign.
        /// </summary>
        private void Fill_Campaigns()
        {
            SqlDataReader dr;
            string sSQL = "";
            sSQL = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            sSQL = sSQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'CampaignID'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCNServer = dr["SourceServer"].ToString().Trim();
                sCNDbase = dr["SourceDatabaseName"].ToString().Trim();
                sCNTable = dr["SourceTableName"].ToString().Trim();
                sCNid = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            sSQL = "SELECT SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Campaigns') AND (TargetColumnName = 'Campaign'))";
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, sSQL);
            if (dr.HasRows)
            {
                dr.Read();
                sCN = dr["SourceColumnName"].ToString().Trim();
            }
            dr.Close();

            DataSet ds;
            // Sorted by the mapped campaign name column sCN; the server in sCNServer is not used
            // in the query.
            ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "SELECT * FROM " + sCNDbase + "." + sCNTable + " Order BY " + sCN);
            cbo_Campaign.DataSource = ds.Tables[0];
            // Shows the column literally named Campaign, whatever column sCN maps to.
            cbo_Campaign.DisplayMember = "Campaign";
        }
        
        /// <summary>
        /// Items.Count is zero only when the bound table had no rows or no binding has happened
        /// yet. The list is therefore reloaded on entry until rows appear, and a list that is
        /// already filled is left alone.
        /// </summary>
        private void cbo_CommType_Enter(object sender, EventArgs e)
        {
            if (cbo_CommType.Items.Count == 0)
            {
                Fill_CommType();
            }
        }

        private void cbo_CommType_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A click runs the same reload as entering the box, so clicking an empty list also
            // queries the table again.
            cbo_CommType_Enter(sender, e);
        }

        private void cbo_Campaign_Enter(object sender, EventArgs e)
        {
            // Same rule as for the comm type list: reload only while the campaign list has no
            // items.
            if (cbo_Campaign.Items.Count == 0)
            {
                Fill_Campaigns();
            }
        }

        private void cbo_Campaign_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A mouse click on the campaign box triggers the same empty-list reload as focusing
            // it.
            cbo_Campaign_Enter(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base call then disposes the
            // form and its controls in either case.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_RecordComms));
            this.cbo_Campaign = new System.Windows.Forms.ComboBox();
            this.txt_TemplateRef = new System.Windows.Forms.TextBox();
            this.dtp_CommsDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Notes = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_SaveComm = new System.Windows.Forms.Button();
            this.cbo_CommType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_TemplateLocation = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btn_FileOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbo_Campaign
            // 
            this.cbo_Campaign.FormattingEnabled = true;
            this.cbo_Campaign.Location = new System.Drawing.Point(111, 81);
            this.cbo_Campaign.Name = "cbo_Campaign";
            this.cbo_Campaign.Size = new System.Drawing.Size(180, 21);
            this.cbo_Campaign.TabIndex = 0;
            this.cbo_Campaign.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbo_Campaign_MouseClick);
            this.cbo_Campaign.Enter += new System.EventHandler(this.cbo_Campaign_Enter);
            // 
            // txt_TemplateRef
            // 
            this.txt_TemplateRef.Location = new System.Drawing.Point(125, 108);
            this.txt_TemplateRef.Name = "txt_TemplateRef";
            this.txt_TemplateRef.Size = new System.Drawing.Size(350, 20);
            this.txt_TemplateRef.TabIndex = 4;
            // 
            // dtp_CommsDate
            // 
            this.dtp_CommsDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_CommsDate.Location = new System.Drawing.Point(111, 27);
            this.dtp_CommsDate.Name = "dtp_CommsDate";
            this.dtp_CommsDate.Size = new System.Drawing.Size(180, 20);
            this.dtp_CommsDate.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "Comms Date";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "Campaign";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "Template Ref:";
            // 
            // txt_Notes
            // 
            this.txt_Notes.Location = new System.Drawing.Point(295, 28);
            this.txt_Notes.Multiline = true;
            this.txt_Notes.Name = "txt_Notes";
            this.txt_Notes.Size = new System.Drawing.Size(180, 74);
            this.txt_Notes.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(297, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "Notes";
            // 
            // btn_SaveComm
            // 
            this.btn_SaveComm.Location = new System.Drawing.Point(359, 163);
            this.btn_SaveComm.Name = "btn_SaveComm";
            this.btn_SaveComm.Size = new System.Drawing.Size(116, 27);
            this.btn_SaveComm.TabIndex = 15;
            this.btn_SaveComm.Text = "Save Comm";
            this.btn_SaveComm.UseVisualStyleBackColor = true;
            this.btn_SaveComm.Click += new System.EventHandler(this.btn_SaveComm_Click);
            // 
            // cbo_CommType
            // 
            this.cbo_CommType.FormattingEnabled = true;
            this.cbo_CommType.Location = new System.Drawing.Point(111, 53);
            this.cbo_CommType.Name = "cbo_CommType";
            this.cbo_CommType.Size = new System.Drawing.Size(180, 21);
            this.cbo_CommType.TabIndex = 18;
            this.cbo_CommType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbo_CommType_MouseClick);
            this.cbo_CommType.Enter += new System.EventHandler(this.cbo_CommType_Enter);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 19;
            this.label3.Text = "Comm Type";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 18);
            this.label4.TabIndex = 21;
            this.label4.Text = "Location:";
            // 
            // txt_TemplateLocation
            // 
            this.txt_TemplateLocation.Location = new System.Drawing.Point(125, 137);
            this.txt_TemplateLocation.Name = "txt_TemplateLocation";
            this.txt_TemplateLocation.Size = new System.Drawing.Size(350, 20);
            this.txt_TemplateLocation.TabIndex = 20;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btn_FileOpen
            // 
            this.btn_FileOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_FileOpen.ForeColor = System.Drawing.Color.Transparent;
            this.btn_FileOpen.Image = ((System.Drawing.Image)(resources.GetObject("btn_FileOpen.Image")));
            this.btn_FileOpen.Location = new System.Drawing.Point(86, 117);
            this.btn_FileOpen.Name = "btn_FileOpen";
            this.btn_FileOpen.Size = new System.Drawing.Size(33, 33);
            this.btn_FileOpen.TabIndex = 22;
            this.btn_FileOpen.Text = "...";
            this.btn_FileOpen.UseVisualStyleBackColor = true;
            this.btn_FileOpen.Click += new System.EventHandler(this.btn_FileOpen_Click);
            // 
            // frm_RecordComms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(488, 202);
            this.Controls.Add(this.btn_FileOpen);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_TemplateLocation);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbo_CommType);
            this.Controls.Add(this.btn_SaveComm);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_Notes);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtp_CommsDate);
            this.Controls.Add(this.txt_TemplateRef);
            this.Controls.Add(this.cbo_Campaign);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_RecordComms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Record Comms";
            this.Load += new System.EventHandler(this.frm_RecordComms_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
