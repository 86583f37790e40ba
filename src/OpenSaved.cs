/*
 * Lets a user browse saved campaign lists, whose titles sit in the SavedExtractions table with a
 * "zAD_" prefix and whose rows sit in a table of that same name, and then view, delete, copy,
 * rename, refresh or overwrite one. The drop-down shows each title without its first four
 * characters and with '@' shown as '/'. Each handler turns the displayed text back into a table
 * name by swapping '/' for '@', trimming and adding "zAD_". All SQL runs through SqlHelper on the
 * one shared connection DatabaseLayer.con, so session temp tables such as #Det_URN and
 * #UnsavedQueries carry data from one step to the next. Work passes to frm_CreateNew and
 * LinkAccess through static BusinessLayer fields set just before those objects are created, and
 * Overwrite needs Refresh Data to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SqlClient;
using adodb = ADODB;
using System.Runtime.InteropServices;


namespace ElleDex
{
    /// <summary>
    /// Controls move between two states, and the text of btn_Overwrite records which one applies.
    /// In Rename mode, after a list is picked, Delete, Save As and Refresh are offered. In
    /// Overwrite mode, after a refresh, Back and Next are disabled and the unsaved-data warning is
    /// shown.
    /// </summary>
    public class OpenSaved : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shown after Refresh Data and hidden again when refreshed data is saved with Save As or
        /// Overwrite while Bool_UpdateOpenExist is set.
        /// </summary>
        public System.Windows.Forms.ProgressBar pgb_Status;
        private System.Windows.Forms.TextBox txt_Save;
        private System.Windows.Forms.Button btn_Back;
        private System.Windows.Forms.RadioButton rad_Public;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_Nav;
        private System.Windows.Forms.Button btn_New;
        private System.Windows.Forms.Button btn_Quit_Exist;
        private System.Windows.Forms.TextBox txt_RefreshedDataWarning;
        private System.Windows.Forms.Button btn_Overwrite;
        private System.Windows.Forms.Label lbl_NoOfRecords;
        private System.Windows.Forms.TextBox txt_NoOfRecords;
        private System.Windows.Forms.GroupBox grp_AdminSaveOption;
        private System.Windows.Forms.RadioButton rad_Private;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Button btn_SaveAs;
        private System.Windows.Forms.Button btn_Delete;
        private System.Windows.Forms.Button btn_RefreshData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox dd_SavedResults;
        private System.Windows.Forms.DataGridView dgv_OpenExist;

        /// <summary>
        /// Gate for loading the grid on a selection change. It is false until the user clicks the
        /// drop-down, so binding the list at load, which can raise SelectedIndexChanged, does not
        /// query a table. Overwrite also clears it while it reselects the list.
        /// </summary>
        private bool bl_Fill;
        /// <summary>
        /// The Create New form last opened from here. After Refresh Data it stays open but hidden,
        /// and Overwrite reads its include and exclude grids through this reference.
        /// </summary>
        private frm_CreateNew frmNew;
        /// <summary>
        /// Created hidden by Back and never shown from this form.
        /// </summary>
        private frm_Navigation frmNav;
        private frm_Report frmRep;
        /// <summary>
        /// Report generator used by Next; each click makes a new instance and drops it afterwards.
        /// </summary>
        private LinkAccess LinkAccess;

        public BusinessLayer BsLayer = new BusinessLayer();

        public OpenSaved()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Save As starts disabled and Public is pre-checked, so a new or renamed
        /// list gets the "Public_" prefix unless Private is chosen. Under Mono the drop-down's
        /// MouseDown is also routed to the click handler, so bl_Fill is set there too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenSaved));
            this.pgb_Status = new System.Windows.Forms.ProgressBar();
            this.txt_Save = new System.Windows.Forms.TextBox();
            this.btn_Back = new System.Windows.Forms.Button();
            this.rad_Public = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Nav = new System.Windows.Forms.Button();
            this.btn_New = new System.Windows.Forms.Button();
            this.btn_Quit_Exist = new System.Windows.Forms.Button();
            this.txt_RefreshedDataWarning = new System.Windows.Forms.TextBox();
            this.btn_Overwrite = new System.Windows.Forms.Button();
            this.lbl_NoOfRecords = new System.Windows.Forms.Label();
            this.txt_NoOfRecords = new System.Windows.Forms.TextBox();
            this.grp_AdminSaveOption = new System.Windows.Forms.GroupBox();
            this.rad_Private = new System.Windows.Forms.RadioButton();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_SaveAs = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_RefreshData = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dd_SavedResults = new System.Windows.Forms.ComboBox();
            this.dgv_OpenExist = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            this.grp_AdminSaveOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_OpenExist)).BeginInit();
            this.SuspendLayout();
            // 
            // pgb_Status
            // 
            this.pgb_Status.Location = new System.Drawing.Point(464, 49);
            this.pgb_Status.Name = "pgb_Status";
            this.pgb_Status.Size = new System.Drawing.Size(276, 18);
            this.pgb_Status.TabIndex = 11;
            this.pgb_Status.Visible = false;
            // 
            // txt_Save
            // 
            this.txt_Save.Location = new System.Drawing.Point(136, 16);
            this.txt_Save.Name = "txt_Save";
            this.txt_Save.Size = new System.Drawing.Size(247, 20);
            this.txt_Save.TabIndex = 10;
            // 
            // btn_Back
            // 
            this.btn_Back.Image = ((System.Drawing.Image)(resources.GetObject("btn_Back.Image")));
            this.btn_Back.Location = new System.Drawing.Point(9, 376);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(32, 32);
            this.btn_Back.TabIndex = 9;
            this.btn_Back.UseVisualStyleBackColor = true;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // rad_Public
            // 
            this.rad_Public.AutoSize = false;
            this.rad_Public.Checked = true;
            this.rad_Public.Location = new System.Drawing.Point(67, 11);
            this.rad_Public.Name = "rad_Public";
            this.rad_Public.Size = new System.Drawing.Size(54, 17);
            this.rad_Public.TabIndex = 1;
            this.rad_Public.TabStop = true;
            this.rad_Public.Text = "Public";
            this.rad_Public.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_Nav);
            this.groupBox1.Controls.Add(this.btn_New);
            this.groupBox1.Controls.Add(this.btn_Quit_Exist);
            this.groupBox1.Controls.Add(this.txt_RefreshedDataWarning);
            this.groupBox1.Controls.Add(this.btn_Overwrite);
            this.groupBox1.Controls.Add(this.lbl_NoOfRecords);
            this.groupBox1.Controls.Add(this.txt_NoOfRecords);
            this.groupBox1.Controls.Add(this.grp_AdminSaveOption);
            this.groupBox1.Controls.Add(this.pgb_Status);
            this.groupBox1.Controls.Add(this.txt_Save);
            this.groupBox1.Controls.Add(this.btn_Back);
            this.groupBox1.Controls.Add(this.btn_Next);
            this.groupBox1.Controls.Add(this.btn_SaveAs);
            this.groupBox1.Controls.Add(this.btn_Delete);
            this.groupBox1.Controls.Add(this.btn_RefreshData);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dd_SavedResults);
            this.groupBox1.Controls.Add(this.dgv_OpenExist);
            this.groupBox1.Location = new System.Drawing.Point(3, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 415);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btn_Nav
            // 
            this.btn_Nav.Image = ((System.Drawing.Image)(resources.GetObject("btn_Nav.Image")));
            this.btn_Nav.Location = new System.Drawing.Point(80, 376);
            this.btn_Nav.Name = "btn_Nav";
            this.btn_Nav.Size = new System.Drawing.Size(32, 32);
            this.btn_Nav.TabIndex = 14;
            this.btn_Nav.UseVisualStyleBackColor = true;
            this.btn_Nav.Click += new System.EventHandler(this.btn_Nav_Click);
            // 
            // btn_New
            // 
            this.btn_New.AccessibleDescription = "Create New List";
            this.btn_New.Image = ((System.Drawing.Image)(resources.GetObject("btn_New.Image")));
            this.btn_New.Location = new System.Drawing.Point(45, 376);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(32, 32);
            this.btn_New.TabIndex = 37;
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Quit_Exist
            // 
            this.btn_Quit_Exist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Quit_Exist.Image = ((System.Drawing.Image)(resources.GetObject("btn_Quit_Exist.Image")));
            this.btn_Quit_Exist.Location = new System.Drawing.Point(115, 376);
            this.btn_Quit_Exist.Name = "btn_Quit_Exist";
            this.btn_Quit_Exist.Size = new System.Drawing.Size(32, 32);
            this.btn_Quit_Exist.TabIndex = 36;
            this.btn_Quit_Exist.UseVisualStyleBackColor = true;
            this.btn_Quit_Exist.Click += new System.EventHandler(this.btn_Quit_Exist_Click);
            // 
            // txt_RefreshedDataWarning
            // 
            this.txt_RefreshedDataWarning.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.txt_RefreshedDataWarning.ForeColor = System.Drawing.SystemColors.Info;
            this.txt_RefreshedDataWarning.Location = new System.Drawing.Point(289, 383);
            this.txt_RefreshedDataWarning.Multiline = true;
            this.txt_RefreshedDataWarning.Name = "txt_RefreshedDataWarning";
            this.txt_RefreshedDataWarning.Size = new System.Drawing.Size(266, 21);
            this.txt_RefreshedDataWarning.TabIndex = 35;
            this.txt_RefreshedDataWarning.Text = "Refreshed Data. You will loose it unless you save it! ";
            this.txt_RefreshedDataWarning.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_Overwrite
            // 
            this.btn_Overwrite.Font = new System.Drawing.Font("Arial Narrow", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Overwrite.Image = ((System.Drawing.Image)(resources.GetObject("btn_Overwrite.Image")));
            this.btn_Overwrite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Overwrite.Location = new System.Drawing.Point(390, 43);
            this.btn_Overwrite.Name = "btn_Overwrite";
            this.btn_Overwrite.Size = new System.Drawing.Size(32, 32);
            this.btn_Overwrite.TabIndex = 34;
            this.btn_Overwrite.Text = "Overwrite";
            this.btn_Overwrite.UseVisualStyleBackColor = true;
            this.btn_Overwrite.Click += new System.EventHandler(this.btn_Overwrite_Click);
            // 
            // lbl_NoOfRecords
            // 
            this.lbl_NoOfRecords.AutoSize = false;
            this.lbl_NoOfRecords.Location = new System.Drawing.Point(747, 34);
            this.lbl_NoOfRecords.Name = "lbl_NoOfRecords";
            this.lbl_NoOfRecords.Size = new System.Drawing.Size(76, 13);
            this.lbl_NoOfRecords.TabIndex = 32;
            this.lbl_NoOfRecords.Text = "No of Records";
            // 
            // txt_NoOfRecords
            // 
            this.txt_NoOfRecords.Location = new System.Drawing.Point(749, 48);
            this.txt_NoOfRecords.Name = "txt_NoOfRecords";
            this.txt_NoOfRecords.Size = new System.Drawing.Size(72, 20);
            this.txt_NoOfRecords.TabIndex = 31;
            this.txt_NoOfRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grp_AdminSaveOption
            // 
            this.grp_AdminSaveOption.Controls.Add(this.rad_Public);
            this.grp_AdminSaveOption.Controls.Add(this.rad_Private);
            this.grp_AdminSaveOption.Location = new System.Drawing.Point(10, 8);
            this.grp_AdminSaveOption.Name = "grp_AdminSaveOption";
            this.grp_AdminSaveOption.Size = new System.Drawing.Size(122, 33);
            this.grp_AdminSaveOption.TabIndex = 30;
            this.grp_AdminSaveOption.TabStop = false;
            // 
            // rad_Private
            // 
            this.rad_Private.AutoSize = false;
            this.rad_Private.Location = new System.Drawing.Point(6, 10);
            this.rad_Private.Name = "rad_Private";
            this.rad_Private.Size = new System.Drawing.Size(58, 17);
            this.rad_Private.TabIndex = 0;
            this.rad_Private.Text = "Private";
            this.rad_Private.UseVisualStyleBackColor = true;
            // 
            // btn_Next
            // 
            this.btn_Next.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next.Image")));
            this.btn_Next.Location = new System.Drawing.Point(789, 374);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(32, 32);
            this.btn_Next.TabIndex = 8;
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.Enabled = false;
            this.btn_SaveAs.Font = new System.Drawing.Font("Arial Narrow", 3.75F);
            this.btn_SaveAs.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("btn_SaveAs.Image")));
            this.btn_SaveAs.Location = new System.Drawing.Point(390, 11);
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(32, 32);
            this.btn_SaveAs.TabIndex = 7;
            this.btn_SaveAs.UseVisualStyleBackColor = true;
            this.btn_SaveAs.Click += new System.EventHandler(this.btn_SaveAs_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_Delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_Delete.Image")));
            this.btn_Delete.Location = new System.Drawing.Point(422, 43);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(32, 32);
            this.btn_Delete.TabIndex = 6;
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_RefreshData
            // 
            this.btn_RefreshData.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_RefreshData.Image = ((System.Drawing.Image)(resources.GetObject("btn_RefreshData.Image")));
            this.btn_RefreshData.Location = new System.Drawing.Point(422, 11);
            this.btn_RefreshData.Name = "btn_RefreshData";
            this.btn_RefreshData.Size = new System.Drawing.Size(32, 32);
            this.btn_RefreshData.TabIndex = 5;
            this.btn_RefreshData.UseVisualStyleBackColor = true;
            this.btn_RefreshData.Click += new System.EventHandler(this.btn_RefreshData_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(9, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Saved Data Lists:";
            // 
            // dd_SavedResults
            // 
            this.dd_SavedResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_SavedResults.FormattingEnabled = true;
            this.dd_SavedResults.Location = new System.Drawing.Point(136, 46);
            this.dd_SavedResults.Name = "dd_SavedResults";
            this.dd_SavedResults.Size = new System.Drawing.Size(248, 21);
            this.dd_SavedResults.TabIndex = 1;
            this.dd_SavedResults.SelectedIndexChanged += new System.EventHandler(this.dd_SavedResults_SelectedIndexChanged);
            this.dd_SavedResults.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dd_SavedResults_MouseClick);
            if (Type.GetType("Mono.Runtime") != null) this.dd_SavedResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dd_SavedResults_MouseClick);
            // 
            // dgv_OpenExist
            // 
            this.dgv_OpenExist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_OpenExist.Location = new System.Drawing.Point(10, 78);
            this.dgv_OpenExist.Name = "dgv_OpenExist";
            this.dgv_OpenExist.Size = new System.Drawing.Size(811, 288);
            this.dgv_OpenExist.TabIndex = 0;
            // 
            // OpenSaved
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 418);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OpenSaved";
            this.Text = "Open Saved List";
            this.Load += new System.EventHandler(this.OpenSaved_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grp_AdminSaveOption.ResumeLayout(false);
            this.grp_AdminSaveOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_OpenExist)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps a name in square brackets as a SQL Server identifier and doubles any ']' inside it
        /// so it cannot end the bracket early. For example "zAD_a]b" becomes "[zAD_a]]b]". Only the
        /// table part is quoted; BusinessLayer.str_Database is joined in as written.
        /// </summary>
        private static string QuoteTableName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private void OpenSaved_Load(object sender, EventArgs e)
        {
            this.Focus(); 
            // With these cleared, no list counts as open or refreshed until one is picked.
            BusinessLayer.str_Tab_Name = "";
            BusinessLayer.bool_Refreshed = false;

            // The placeholder row is merged in with UNION and the set is sorted by Title.
            // SUBSTRING from position 5 drops the four-character "zAD_" prefix and '@' is shown as
            // '/', so a stored "zAD_Public_Q1@Q2" appears as "Public_Q1/Q2". The SelectedIndex ==
            // 0 checks elsewhere treat the first row as the placeholder.
            System.Data.DataSet dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "select '--Select Saved Results--' as Title union  SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
            dd_SavedResults.DataSource = dsa.Tables[0];
            dd_SavedResults.DisplayMember = "Title";



            // Every action control stays hidden or disabled until a list has been selected and
            // loaded.
            btn_Delete.Visible = false;
            btn_SaveAs.Visible = false;
            txt_Save.Visible = false;
            btn_RefreshData.Visible = false;
            grp_AdminSaveOption.Visible = false;
            txt_NoOfRecords.Visible = false;
            lbl_NoOfRecords.Visible = false;
            btn_Back.Enabled = false;
            btn_Next.Enabled = false;
            txt_RefreshedDataWarning.Visible = false;
            btn_Overwrite.Visible = false;
            pgb_Status.Visible = false;


            ToolTip myToolTip = new ToolTip();

            myToolTip.SetToolTip(btn_New, "Create new Campaign List");
            myToolTip.SetToolTip(btn_Quit_Exist, "Quit ElleDex");
            myToolTip.SetToolTip(btn_Next, "Next");
            myToolTip.SetToolTip(btn_Back, "Back");
            myToolTip.SetToolTip(btn_SaveAs, "Save under a different name");
            myToolTip.SetToolTip(btn_Overwrite, "Overwrite");
            myToolTip.SetToolTip(btn_RefreshData, "Refresh Data");
            myToolTip.SetToolTip(btn_Delete, "Delete");            

        }

        /// <summary>
        /// Loads the chosen list into the grid and puts the form into Rename mode. str_Tab_Name is
        /// updated on every selection change, but the table is read only when bl_Fill is set.
        /// </summary>
        private void dd_SavedResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strSql = "";
            BusinessLayer.bool_Refreshed = false;
            this.Cursor = Cursors.WaitCursor;

            // For example "Public_Q1/Q2" becomes "Public_Q1@Q2", the stored title without its
            // "zAD_" prefix.
            BusinessLayer.str_Tab_Name = dd_SavedResults.Text.Replace('/', '@').Trim();

            if (bl_Fill)
            {
                try
                {
                    // Reads every row of the list's table, for example [zAD_Public_Q1@Q2] in the
                    // configured database.
                    strSql = "SELECT * from " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim());
                    System.Data.DataSet dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, strSql);
                    dgv_OpenExist.DataSource = dsa.Tables[0];
                    // The row count comes from a second query on the same table, converted to
                    // Int64 and passed through BusinessLayer.ConvertToComma for display.
                    txt_NoOfRecords.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT DISTINCT COUNT(*) from " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim()))));


                    btn_Delete.Visible = true;
                    // One button serves both Rename and Overwrite, and btn_Overwrite_Click tests
                    // this text to choose its branch. Loading a list therefore always returns it
                    // to Rename mode.
                    btn_Overwrite.Text = "Rename";
                    btn_Overwrite.Visible = true;
                    btn_SaveAs.Enabled = true;
                    txt_Save.Enabled = true;
                    btn_SaveAs.Visible = true;
                    txt_Save.Visible = true;

                    btn_RefreshData.Visible = true;
                    btn_RefreshData.Enabled = true;

                    txt_NoOfRecords.Visible = true;
                    lbl_NoOfRecords.Visible = true;
                    grp_AdminSaveOption.Visible = true;

                    btn_Back.Enabled = true;
                    btn_Next.Enabled = true;

                    txt_RefreshedDataWarning.Visible = false;
                    pgb_Status.Visible = false;

                    // Columns whose data type name is "Currency" are shown right-aligned with
                    // group separators, so 1234567.5 displays as "1,234,567.5". Grid columns are
                    // indexed in step with the table's columns because the grid was just bound to
                    // that table.
                    for (int i = 0; i < dsa.Tables[0].Columns.Count; i++)
                    {

                        if (dsa.Tables[0].Columns[i].DataType.Name == "Currency")
                        {
                            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                            dataGridViewCellStyle1.Format = "###,###,###,###,###.##";
                            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dgv_OpenExist.Columns[i].DefaultCellStyle = dataGridViewCellStyle1;

                        }
                    }

                }


                catch (Exception ex)
                {
                    // Any failure while reading, such as a missing table, empties the grid.
                    // Controls already switched on before the failure stay as they are.
                    dgv_OpenExist.DataSource = null;
                }
            }
            this.Cursor = Cursors.Arrow;
        }




        /// <summary>
        /// Records that the user has interacted with the drop-down, so later selection changes load
        /// data. Under Mono the MouseDown event calls this handler as well.
        /// </summary>
        private void dd_SavedResults_MouseClick(object sender, MouseEventArgs e)
        {

            bl_Fill = true;
        }


        /// <summary>
        /// Opens the report for the chosen list: str_Tab_Name is set to the stored name and
        /// Generate_Access_Report reads it from there. Any exception from these steps is shown only
        /// as "Selection does not exist".
        /// </summary>
        private void btn_Next_Click(object sender, EventArgs e)
        {
            try
            {
                if (dd_SavedResults.SelectedIndex == 0)
                {
                    MessageBox.Show("Please select saved records", "Message");
                    return;
                }

                if (dd_SavedResults.Text == "")
                {
                    MessageBox.Show("There is no saved report to display", "Message");
                    return;
                }

                BusinessLayer.str_Tab_Name = dd_SavedResults.Text.Replace('/', '@');
                BusinessLayer.str_Tab_Name = BusinessLayer.str_Tab_Name.Trim();

                if (LinkAccess == null)   //create a new instance Access if we haven't already got one
                {
                    LinkAccess = new LinkAccess();
                }

                LinkAccess.Generate_Access_Report();

                // Dropping the instance makes the next click build a new LinkAccess instead of
                // reusing this one.
                LinkAccess = null;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Selection does not exist", "Error");
            }

            this.Cursor = Cursors.Arrow;

        }





        private void frmRep_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmRep = null;
        }




        /// <summary>
        /// Opens the chosen list in frm_CreateNew for editing and closes this form once that modal
        /// dialog returns. The checks require a real selection and a non-empty grid; a failed load
        /// also leaves the grid empty, since it sets DataSource to null.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {

            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select from Elledex Saved Results", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dgv_OpenExist.Rows.Count == 0)
            {
                MessageBox.Show("Your selection has not returned any data. If you believe that data should have been displayed please ask your system administrator");
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // These shared flags are set before either form is constructed, so both see them from
            // the start.
            BusinessLayer.g_Surf = true;
            BusinessLayer.str_CmbTableName = dd_SavedResults.Text.Replace('/', '@').Trim();
            BusinessLayer.bool_OpenExist = true;
            BusinessLayer.bool_Unload = true;

            // The navigation form is created but kept invisible; only frmNew is displayed.
            frmNav = new frm_Navigation();
            frmNav.Visible = false;

            frmNew = new frm_CreateNew();
            frmNew.Text = "Attach Details";
            // Once loaded, the form opens the list on its Attach Details page, as its own Edit does.
            frmNew.Shown += delegate { BusinessLayer.bool_Refreshed = false; frmNew.OpenExisting(); frmNew.tabControl1.SelectedIndex = 1; };
            // ShowDialog blocks until the Create New form closes, so this form stays open behind
            // it and is closed only afterwards.
            frmNew.ShowDialog();

            this.Cursor = Cursors.Arrow;

            this.Close();
        }





        /// <summary>
        /// Hides the Create New form as soon as it first appears, so Refresh Data can drive it out
        /// of the user's sight.
        /// </summary>
        private void frmNew_Shown(object sender, EventArgs e)
        {
            frmNew.Visible = false;
        }



        /// <summary>
        /// Reruns the saved selection through a hidden frm_CreateNew and shows the new rows without
        /// saving them. Afterwards the form is in Overwrite mode: Delete and Refresh are hidden,
        /// Back and Next are disabled and the warning stays up until Save As or Overwrite is used.
        /// </summary>
        private void btn_RefreshData_Click(object sender, EventArgs e)
        {
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }

            // Besides the index check above, this catches a blank selection and the literal text
            // "--- SELECT ---".
            if (dd_SavedResults.Text.Trim().ToUpper().Equals("--- SELECT ---") || dd_SavedResults.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please select from Elledex Saved Results", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (dgv_OpenExist.Rows.Count == 0)
            {
                MessageBox.Show("The source data is not currently available. Update and Refresh is not available for this saved selection. If you wish to have this facility, please ask your system administrator to load the relevant data.");
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // These flags tell frm_CreateNew it is working on an existing list that is being
            // refreshed. Bool_UpdateOpenExist is cleared again only by Save As or Overwrite.
            BusinessLayer.str_CmbTableName = dd_SavedResults.Text.Replace('/', '@').Trim();
            BusinessLayer.bool_OpenExist = true;
            BusinessLayer.bool_Unload = true;
            BusinessLayer.Bool_UpdateOpenExist = true;
            BusinessLayer.bool_OE_Refresh = true;

            // The list is refreshed by a hidden Create New form, loaded with the list as its own Refresh does.
            frmNew = new frm_CreateNew();
            frmNew.Shown += new EventHandler(frmNew_Shown);
            // Show is non-modal, so execution goes on at once. frmNew stays open and hidden and is
            // still referenced when Overwrite later reads its grids.
            frmNew.Show();
            BusinessLayer.bool_Refreshed = false;
            frmNew.OpenExisting();
            frmNew.RefreshData();
            // The refreshed rows are read back from the session temp table #Det_URN once
            // RefreshData returns. Overwrite later copies this same table into the saved list.
            System.Data.DataSet dsd = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT * from #Det_URN");
            dgv_OpenExist.DataSource = dsd.Tables[0];


            for (int i = 0; i < dsd.Tables[0].Columns.Count; i++)
            {

                if (dsd.Tables[0].Columns[i].DataType.Name == "Currency")
                {
                    DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                    dataGridViewCellStyle1.Format = "###,###,###,###,###.##";
                    dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv_OpenExist.Columns[i].DefaultCellStyle = dataGridViewCellStyle1;
                }
            }


            // Puts the shared button into Overwrite mode, which btn_Overwrite_Click tests.
            btn_Overwrite.Text = "Overwrite";

            // The count comes from #Det_URN, not the saved table, so it reflects the refreshed
            // rows.
            txt_NoOfRecords.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT Count(*) from #Det_URN")));


            btn_Delete.Visible = false;
            btn_SaveAs.Text = "Save As";
            btn_SaveAs.Enabled = true;
            txt_Save.Enabled = true;
            btn_RefreshData.Visible = false;
            btn_Back.Enabled = false;
            btn_Next.Enabled = false;

            txt_RefreshedDataWarning.Visible = true;
            btn_Overwrite.Visible = true;
            pgb_Status.Visible = true;


        }




        //************************************* ClearTempTables_FE  ************************************************\\
        #region ClearTempTables_FE

        public void ClearTempTables_FE()
        {
            // Walks every table name listed in tempdb and drops those that match none of three
            // keep rules. A name is kept if it starts with "#Test_" plus the current user, if its
            // part before the first '_' is "#UnsavedQueries", or if its second character is a
            // digit. It runs before a new list is started and after each Save As and Overwrite.
            string strSqlExpr = "";
            string strUserDate = "";
            string strTabName = "";
            string strTabName1 = "";
            string strTabName2= "";
            int Index;
            System.Data.DataSet dsa = new System.Data.DataSet();

            // For example, with current user "UserOne" the kept prefix is "#Test_UserOne" and
            // Index is 13. A table named "#Test_UserOne_A" is then kept, while a name starting
            // "#Det_URN" is not protected by this rule.
            strUserDate = "#Test_" + BusinessLayer.str_CurrentUser;
            Index = strUserDate.Length;

            strSqlExpr = "SELECT TABLE_NAME FROM tempdb.INFORMATION_SCHEMA.TABLES";

            dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr);
            System.Data.DataView dsview = new System.Data.DataView(dsa.Tables[0]);
            for (int i = 0; i < dsview.Count; i++)
            {
                bool bl_First = true;
                strTabName = dsview[i]["TABLE_NAME"].ToString();

                // Names no longer than the prefix get an empty string, which never equals
                // strUserDate.
                if (strTabName.Length > Index)
                {
                    strTabName1 = strTabName.Substring(0, Index);
                }
                else
                {
                    strTabName1 = "";
                }

                // Names longer than 15 characters are cut at their first '_'; "#UnsavedQueries"
                // followed by padding leaves "#UnsavedQueries", exactly 15 characters, which is
                // kept. Shorter names are compared whole.
                if (strTabName.Length > 15)  //o make sure  that #UnsavedQueriesxxxx tables are excluded
                {
                    strTabName2 = strTabName.Substring(0, strTabName.IndexOf("_"));
                }
                else
                {
                    strTabName2 = strTabName;
                }

                char charString;
                int intString;

                // intString is the character code of the second character, and codes 48 to 57 are
                // the digits '0' to '9'.
                charString = Convert.ToChar(strTabName.Substring(1,1).Trim());
                intString = (int)charString;


                if (strTabName1 == strUserDate)
                {
                    bl_First = false;
                }

                if (strTabName2 == "#UnsavedQueries")
                {
                    bl_First = false;
                }

                if (intString > 47 && intString < 58 )
                {
                    bl_First = false;
                }

                if (bl_First == true)
                {
                    // Other sessions' temp tables are listed too but cannot be reached, so only
                    // the ones this session can name are dropped.
                    strSqlExpr = "IF OBJECT_ID(@Name, N'U') IS NOT NULL DROP table " + strTabName;
                    // The name goes to OBJECT_ID as a parameter with a "tempdb.." prefix, while
                    // the DROP statement uses the name as listed.
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Name", "tempdb.." + strTabName));
                }
            }
        }
        #endregion ClearTempTables_FE


        //*************************************** Delete_ValidateTable ************************************************\\
        private void Delete_ValidateTable()
        {


            // Deletes the selected list and everything tied to its TRID after a Yes/No
            // confirmation. First it looks up in Tbl_Mapping which source database, table and
            // column hold SourceID for the Comms target. The list's rows in that source table can
            // then be removed as well.
            int strMtchCode;
            string strSqlExpr = "";
            SqlDataReader drd;
            string strDatabase = "";
            string strMarketNames = "";
            string strColumn = "";



            strSqlExpr = "Select SourceServer, SourceDatabaseName, SourceTableName, SourceColumnName FROM ";
            strSqlExpr = strSqlExpr + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE ((TargetTableName = 'Comms') AND (TargetColumnName = 'SourceID'))";

            // Only the first mapping row is read; if there is none, the three names stay empty
            // strings.
            drd = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteReader(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr);

            if (drd.HasRows == true)
            {
                drd.Read();
                strDatabase = drd["SourceDatabaseName"].ToString().Trim();
                strMarketNames = drd["SourceTableName"].ToString().Trim();
                strColumn = drd["SourceColumnName"].ToString().Trim();
            }

            // The reader is closed before any other command because SqlClient allows one open
            // reader per connection unless multiple active result sets are enabled.
            drd.Close();


            if (MessageBox.Show("The Campaign List, together with selection criteria, details, imported records and communications registered will be permanently deleted. Are you sure?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                
                strSqlExpr = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title";
                // The TRID is looked up outside the transaction. If no row has this title,
                // ExecuteScalar returns null and Convert.ToInt32 turns that into 0.
                strMtchCode = Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Title", "zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim())));
                // All five statements share one transaction on the shared connection, so a failure
                // in any of them rolls back the earlier ones, the DROP TABLE included.
                SqlTransaction sta = DatabaseLayer.con.BeginTransaction();
                try
                {
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(sta, System.Data.CommandType.Text, "delete from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title", new SqlParameter("@Title", "zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim()));
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(sta, System.Data.CommandType.Text, "Drop table " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim()));
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(sta, System.Data.CommandType.Text, "delete from " + BusinessLayer.str_Database + ".dbo.Import_AllRecords where SavedAsRef =" + strMtchCode + "");
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(sta, System.Data.CommandType.Text, "delete from " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries where TRID =" + strMtchCode + "");
                    // With a TRID of 42 this deletes from the mapped database and table every row
                    // whose mapped column equals 42.
                    strSqlExpr = "delete from " + strDatabase + "." + strMarketNames + " where (" + strColumn + " = " + strMtchCode + ")";
                    Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(sta, System.Data.CommandType.Text, strSqlExpr);
                    sta.Commit();

                    MessageBox.Show("Saved Campaign List deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btn_Back.Enabled=false;
                    btn_Next.Enabled=false;
                    btn_SaveAs.Visible = false;
                    btn_Delete.Visible = false;
                    btn_RefreshData.Visible = false;
                    btn_Overwrite.Visible = false;
                    txt_Save.Visible = false;
                    grp_AdminSaveOption.Visible = false;
                    txt_NoOfRecords.Visible = false;
                    lbl_NoOfRecords.Visible = false;

                    System.Data.DataSet dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "select '--Select Saved Results--' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");

                    dd_SavedResults.DataSource = dsa.Tables[0];
                    dd_SavedResults.DisplayMember = "Title";

                    dgv_OpenExist.DataSource = null;
                }

                catch (Exception ex)
                {
                    // After a commit or a completed rollback the transaction's Connection is null.
                    // This check keeps a failure after Commit, such as in the list reload below,
                    // from calling Rollback again.
                    if (sta.Connection != null)
                        sta.Rollback();
                }
            }
        }





        /// <summary>
        /// Lets only administrators, or the user whose name forms the list's prefix, delete a list.
        /// With current user "UserOne", "USERONE_Leads" passes because the comparison ignores case,
        /// but a non-admin is refused "Public_Leads".
        /// </summary>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }

            if (BusinessLayer.Str_UserType.Trim().ToUpper() != "ADMIN")
            {
                if (dd_SavedResults.Text.Split('_').GetValue(0).ToString().ToUpper().Equals(BusinessLayer.str_CurrentUser.ToUpper().Trim()) == false)
                {
                    MessageBox.Show("You do not have Permissions to  Delete Administrator Table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            Delete_ValidateTable();
        }







        //******************************************* SAVEAS ***********************************\\

        private void btn_SaveAs_Click(object sender, EventArgs e)
        {
            // Copies the selected list under a new name: its data table, its SavedExtractions row
            // and its SavedExtraction_Queries rows, the last two under the new TRID. The data
            // comes from the stored zAD_ table of the selected list.
            string strSqlExpr = "";
            string strResultsTitle = "";
            string strResultsSaveAs = "";
            int intMtchCode;
            int intNextMtchCode;

            string strStatus = "";

            if (dd_SavedResults.SelectedIndex == 0)
            {
                MessageBox.Show("Please select saved records", "Message");
                return;
            }


            if (txt_Save.Text.Trim() == "")
            {
                MessageBox.Show("Please enter another name under which to save this Campaign List. The original will not be overwritten.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            strResultsTitle = dd_SavedResults.Text.Replace('/', '@').Trim();
            strResultsSaveAs = txt_Save.Text.Trim();

            // The new name gets its owner prefix here: "Public_" when Public is checked, otherwise
            // the current user with spaces removed. So "Q2" saved privately by "User One" becomes
            // "UserOne_Q2".
            if (rad_Public.Checked == true)
            {
                strResultsSaveAs = "Public_" + strResultsSaveAs;
                strStatus = "Public";
            }
            else
            {
                strResultsSaveAs = BusinessLayer.str_CurrentUser.Replace(" ", "") + "_" + strResultsSaveAs;
                strStatus = "Private";
            }

            SqlDataReader drd;
            // A title already in use stops the copy before any table is created. The reader is
            // closed on both paths before the connection is used again.
            drd = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteReader(DatabaseLayer.con, System.Data.CommandType.Text, "SELECT * from " + BusinessLayer.str_Database + ".dbo.SavedExtractions where title=@Title", new SqlParameter("@Title", "zAD_" + strResultsSaveAs));
            if (drd.HasRows == true)
            {
                MessageBox.Show("Results already saved with this name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txt_Save.Focus();
                drd.Close();

                return;
            }

            drd.Close();

            // SELECT INTO creates [zAD_<new name>] with the same columns and rows as the selected
            // list's table, bracket-quoted the way QuoteTableName does it.
            strSqlExpr = "SELECT * into " + BusinessLayer.str_Database + ".dbo.[zAD_" + strResultsSaveAs.Replace("]", "]]") + "] FROM " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + strResultsTitle);


            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr);


            strSqlExpr = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";

            // The source TRID is needed to copy both the saved row and its query rows.
            intMtchCode = Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Title", "zAD_" + strResultsTitle)));


            // add a record to Saved Extraction where all aspects of selection criteria remain the same
            strSqlExpr = "Insert into " + BusinessLayer.str_Database + ".dbo.SavedExtractions (TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS, CurrentUser, [Status]) ";

            // The copied row keeps Incl, Excl, Lst_Cols and SELECTED_URNS from the source and
            // takes a new title, time, user and status.
            strSqlExpr = strSqlExpr + "SELECT @Title, GetDate(), Incl, Excl, Lst_Cols, SELECTED_URNS, @CurrentUser, @Status ";
            strSqlExpr = strSqlExpr + "FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TRID = " + intMtchCode;

            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Title", "zAD_" + strResultsSaveAs), new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser), new SqlParameter("@Status", strStatus));


            
            // get the new Saved Title Mtch Code
            strSqlExpr = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
            // The new TRID is found by its title, which the check above found unused before this
            // insert.
            intNextMtchCode = Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Title", "zAD_" + strResultsSaveAs)));


            strSqlExpr = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries ";
            // Every query row of the source TRID is duplicated with the new TRID in its place, for
            // example the rows of TRID 42 copied under TRID 57.
            strSqlExpr = strSqlExpr + "SELECT " + intNextMtchCode + " As TRID, A.Batch, A.SECTION, A.Series, A.LineNumber, A.Code, A.SQL_Script ";
            strSqlExpr = strSqlExpr + "FROM " + BusinessLayer.str_Database + ".dbo.SavedExtraction_Queries A WHERE (TRID = " + intMtchCode + ")";


            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr);


            System.Data.DataSet dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "select '--Select Saved Results--' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
            dd_SavedResults.DataSource = dsa.Tables[0];
            dd_SavedResults.DisplayMember = "Title";
            dd_SavedResults.Refresh();
            // Setting Text on a DropDownList selects the entry with that text. That raises
            // SelectedIndexChanged, which reloads the grid from the new table when bl_Fill is set.
            dd_SavedResults.Text = strResultsSaveAs;


            ClearTempTables_FE();


            strSqlExpr = "A new Campaign List has been saved as " + strResultsSaveAs + " using the same data and selection critera as " + strResultsTitle + ". ";
            strSqlExpr = strSqlExpr + "The original Campaign List has been left intact.";
            MessageBox.Show(strSqlExpr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            // The progress bar is hidden only when refreshed data is being saved. The flag is then
            // cleared so a later save does not treat the list as refreshed.
            if (BusinessLayer.Bool_UpdateOpenExist == true)
            {
                pgb_Status.Visible = false;
            }

            BusinessLayer.Bool_UpdateOpenExist = false;

            // Returns the controls to Rename mode for the new copy.
            txt_Save.Text = "";
            btn_Delete.Visible = true;
            btn_Overwrite.Visible = true;
            btn_Overwrite.Text = "Rename";
            btn_RefreshData.Visible = true;
            btn_SaveAs.Visible = true;
            txt_Save.Text = "";
            txt_Save.Visible = true;
            grp_AdminSaveOption.Visible = true;
            txt_RefreshedDataWarning.Visible = false;
            btn_Back.Enabled = true;
            btn_Next.Enabled = true;

            // str_Tab_Name now names the copy, not the original.
            BusinessLayer.str_Tab_Name = strResultsSaveAs;
        }






        private void btn_Overwrite_Click(object sender, EventArgs e)
        {
            // Handles both modes of the shared button. In Rename mode it renames the selected
            // list's title and table. In Overwrite mode, reached only after Refresh Data, it
            // replaces the saved table with the rows in #Det_URN and updates the saved row. Both
            // paths end by clearing temp tables and emptying #UnsavedQueries.
            string strSqlExpr = "";
            string strNotExist = "";
            string strStatus = "";


            int intMtchCode = 0;
            long SelectedURNs;

            string strIncl;
            string strExcl;

            // Cleared so that reselecting the list in the drop-down during this method does not
            // reload the grid; it is set again at the end.
            bl_Fill = false;


            BusinessLayer.str_Tab_Name = dd_SavedResults.Text.Replace('/', '@').Trim();

            strNotExist = dd_SavedResults.Text.Replace('/', '@').Trim();
            // v is one past the first '_' in the stored name, so Substring(0, v - 1) is the owner
            // prefix. "UserOne_Q2" gives v = 8 and prefix "UserOne", which is compared with the
            // current user with spaces removed. "Public_Q2" gives "Public", so only an
            // administrator passes.
            int v = strNotExist.IndexOf("_");
            v++;

            if (BusinessLayer.Str_UserType.Trim().ToUpper() != "ADMIN" && dd_SavedResults.Text.Substring(0, v - 1) != BusinessLayer.str_CurrentUser.Replace(" ", ""))
            {
                MessageBox.Show("You have no authority to rename or overwrite this Campaign List. Please contact your system Administrator", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            if (btn_Overwrite.Text == "Rename")
            {

                // Without a new name the other actions are hidden and nothing is changed.
                if (txt_Save.Text == "")
                {
                    btn_SaveAs.Visible = false;
                    btn_RefreshData.Visible = false;
                    btn_Delete.Visible = false;
                    MessageBox.Show("Please provide a new name for this saved Campaign List", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                strNotExist = txt_Save.Text;

                // The prefix follows the same Public or Private rule as Save As.
                if (rad_Public.Checked == true)
                {
                    strNotExist = "Public_" + strNotExist;
                    strStatus = "Public";
                }
                else
                {
                    strNotExist = BusinessLayer.str_CurrentUser.Replace(" ", "") + "_" + strNotExist;
                    strStatus = "Private";
                }

                // The update and the rename go out as one batch, with quotes inside names doubled
                // for the string literals. The USE switches to the configured database, and
                // sp_rename renames the table, for example from 'zAD_UserOne_Q2' to
                // 'zAD_UserOne_Q3'. The USE stays in effect on the shared connection after the
                // batch.
                strSqlExpr = "UPDATE " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET TITLE = 'zAD_" + strNotExist.Replace("'", "''") + "', ";
                strSqlExpr = strSqlExpr + "DATE_TIME = GetDate(), CurrentUser = '" + BusinessLayer.str_CurrentUser.Replace(" ", "").Replace("'", "''") + "', STATUS = @Status ";
                strSqlExpr = strSqlExpr + "WHERE TITLE = 'zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim().Replace("'", "''") + "' ";
                strSqlExpr = strSqlExpr + "USE [" + BusinessLayer.str_Database + "] EXEC sp_rename 'zAD_" + dd_SavedResults.Text.Replace('/', '@').Trim().Replace("'", "''") + "', 'zAD_" + strNotExist.Replace("'", "''") + "'";

                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Status", strStatus));

                System.Data.DataSet dsa = Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteDataset(DatabaseLayer.con, System.Data.CommandType.Text, "select '--Select Saved Results--' as Title union SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title  FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions ORDER BY TITLE");
                dd_SavedResults.DataSource = dsa.Tables[0];
                dd_SavedResults.DisplayMember = "Title";
                // Selecting the new name does not reload the grid because bl_Fill is false at this
                // point.
                dd_SavedResults.Text = strNotExist;
                MessageBox.Show("Saved Campaign List has been renamed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }



            // The Rename branch leaves the button text as "Rename", so at most one of the two
            // branches runs per click.
            if (btn_Overwrite.Text == "Overwrite")
            {

                txt_Save.Text = "";
                txt_Save.Visible = false;
                // Visibility is taken from the current name: a "PUBLIC_" prefix in any case means
                // Public, anything else Private.
                strStatus = strNotExist.ToUpper().StartsWith("PUBLIC_") ? "Public" : "Private";

                strSqlExpr = "SELECT TRID FROM " + BusinessLayer.str_Database + ".dbo.SavedExtractions WHERE TITLE = @Title";
                // The TRID is found through str_Tab_Name, which was set at the start of this
                // method to the same stored name as strNotExist.
                intMtchCode = Convert.ToInt32(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr, new SqlParameter("@Title", "zAD_" + BusinessLayer.str_Tab_Name)));

                // The old table is dropped and the list's Import_AllRecords rows are removed
                // before the new table is built from #Det_URN. The list keeps its name and TRID
                // but holds only the refreshed rows.
                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "Drop Table " + BusinessLayer.str_Database + ".dbo." + QuoteTableName("zAD_" + strNotExist));


                strSqlExpr = "DELETE from " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE (SavedAsRef = " + intMtchCode + ")";
                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr);

                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "Select * into " + QuoteTableName("zAD_" + strNotExist) + " FROM #Det_URN");

                strSqlExpr = "SELECT Count(*) from " + QuoteTableName("zAD_" + strNotExist);
                // SELECTED_URNS is updated from the row count of the new table.
                SelectedURNs = Convert.ToInt64(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr));

                // Include and exclude columns come from the hidden frm_CreateNew left open by
                // Refresh Data. Each apostrophe is replaced with the text CHAR(39) before storing.
                strIncl = frmNew.List_Cols(frmNew.dg_Include);
                strIncl = strIncl.Replace("'", "CHAR(39)");

                strExcl = frmNew.List_Cols(frmNew.dg_Exclude);
                strExcl = strExcl.Replace("'", "CHAR(39)");

                strSqlExpr = "UPDATE " + BusinessLayer.str_Database + ".dbo.SavedExtractions SET TITLE = @Title, ";
                strSqlExpr = strSqlExpr + "DATE_TIME = GetDate(), INCL = @Incl, EXCL = @Excl, SELECTED_URNS = " + SelectedURNs + ", ";
                strSqlExpr = strSqlExpr + "CurrentUser = @CurrentUser, STATUS = @Status WHERE TRID = " + intMtchCode;


                Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, strSqlExpr,
                    new SqlParameter("@Title", "zAD_" + strNotExist),
                    new SqlParameter("@Incl", strIncl),
                    new SqlParameter("@Excl", strExcl),
                    new SqlParameter("@CurrentUser", BusinessLayer.str_CurrentUser.Replace(" ", "")),
                    new SqlParameter("@Status", strStatus));

                MessageBox.Show("Old data overwritten successfully with refreshed data", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (BusinessLayer.Bool_UpdateOpenExist == true)
                {
                    pgb_Status.Visible = false;
                }
            }


            // Both modes share this tail.
            ClearTempTables_FE();

            // #UnsavedQueries is emptied rather than dropped, since ClearTempTables_FE keeps it.
            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "TRUNCATE TABLE #UnsavedQueries");


            BusinessLayer.Bool_UpdateOpenExist = false;


            // Only Back and Next stay usable until another list is picked.
            btn_Delete.Visible = false;
            btn_Overwrite.Visible = false;
            btn_RefreshData.Visible = false;
            btn_SaveAs.Visible = false;
            txt_Save.Text = "";
            txt_Save.Visible = false;
            grp_AdminSaveOption.Visible = false;
            txt_RefreshedDataWarning.Visible = false;
            BusinessLayer.bool_Refreshed = false;
            btn_Back.Enabled = true;
            btn_Next.Enabled = true;
            bl_Fill = true;

        }


        
        private void frmNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmNew = null;
        }

        /// <summary>
        /// Accepts only ASCII digits, letters, underscore and backspace (character code 8). Setting
        /// e.Handled to true suppresses anything else, so '/', spaces and apostrophes cannot be
        /// typed.
        /// </summary>
        private void txt_Save_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')) || ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) || e.KeyChar == '_' || e.KeyChar == (char)8)
                
            {


                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

        }



        /// <summary>
        /// Ends the whole application, not just this form.
        /// </summary>
        private void btn_Quit_Exist_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// Starts a new list. It clears this session's temp tables, empties #UnsavedQueries and
        /// resets str_Tab_Name and g_Surf. It then shows frm_CreateNew modally with
        /// btn_ShowDetails, txt_Save, btn_Save and btn_CumCount disabled, and closes this form once
        /// that dialog returns.
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ClearTempTables_FE();

            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con, System.Data.CommandType.Text, "TRUNCATE table [#UnsavedQueries]");
                        
            BusinessLayer.str_Tab_Name = "";
            BusinessLayer.g_Surf = false;


            frmNew = new frm_CreateNew();
            frmNew.btn_ShowDetails.Enabled = false;
            frmNew.txt_Save.Enabled = false;
            frmNew.btn_Save.Enabled = false;
            frmNew.btn_CumCount.Enabled = false;
            frmNew.ShowDialog();

            this.Cursor = Cursors.Arrow;
            this.Close();
        }




        /// <summary>
        /// Closes this form only; the application keeps running.
        /// </summary>
        private void btn_Nav_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
