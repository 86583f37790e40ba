/*
 * Builds a four-page form for putting together record lists. The pages are record selection with
 * Include and Exclude grids, attach details, a SQL report viewer, and a page for opening saved
 * lists. InitializeComponent creates each control, sets its layout and wires its events to handler
 * methods of this class, and the fields below hold those controls. The tab control sits at y =
 * -21, which pushes most of its tab strip above the client area. On the selection page the six
 * source panels share one spot, (1,164) or (1,171), so which one shows depends on their Visible
 * flags and stacking order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.Reporting.WinForms;


namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        #region Variable declaration

        /// <summary>
        /// Application.StartupPath is the folder of the running executable, read once when the form
        /// is constructed.
        /// </summary>
        string path = Application.StartupPath;

        #endregion
        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_CreateNew));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbl_RefreshingData = new System.Windows.Forms.Label();
            this.btn_Refresh_NewTab1 = new System.Windows.Forms.Button();
            this.pgb_NewTab1 = new System.Windows.Forms.ProgressBar();
            this.btn_Quit_NewTab1 = new System.Windows.Forms.Button();
            this.btn_Print = new System.Windows.Forms.Button();
            this.btn_Nav = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_CumCount = new System.Windows.Forms.Button();
            this.btn_OpenExist = new System.Windows.Forms.Button();
            this.dg_Exclude = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grp_SourceOptions = new System.Windows.Forms.GroupBox();
            this.rad_ImportCompare = new System.Windows.Forms.RadioButton();
            this.rad_Drilldown = new System.Windows.Forms.RadioButton();
            this.rad_SegmentationByValue = new System.Windows.Forms.RadioButton();
            this.rad_VCC = new System.Windows.Forms.RadioButton();
            this.rad_SegmentationByGroup = new System.Windows.Forms.RadioButton();
            this.rad_SegmentationbyCategory = new System.Windows.Forms.RadioButton();
            this.grp_SgmtCategory = new System.Windows.Forms.GroupBox();
            this.tvw_SgmtCategory = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grp_Import = new System.Windows.Forms.GroupBox();
            this.btn_ImportExcl = new System.Windows.Forms.Button();
            this.txt_ImportExclDescription = new System.Windows.Forms.TextBox();
            this.lbl_Imp_Desc2 = new System.Windows.Forms.Label();
            this.btn_ImportInclude = new System.Windows.Forms.Button();
            this.txt_ImportInclDescrtiption = new System.Windows.Forms.TextBox();
            this.lbl_Imp_Desc1 = new System.Windows.Forms.Label();
            this.lbl_Match = new System.Windows.Forms.Label();
            this.dgv_Match = new System.Windows.Forms.DataGridView();
            this.lbl_NonMatch = new System.Windows.Forms.Label();
            this.dgv_NonMatch = new System.Windows.Forms.DataGridView();
            this.grp_SgmtGroup = new System.Windows.Forms.GroupBox();
            this.tvw_SgmtGroup = new System.Windows.Forms.TreeView();
            this.grp_Drilldown = new System.Windows.Forms.GroupBox();
            this.tvw_Drilldown = new System.Windows.Forms.TreeView();
            this.lbl_DD_EnterCode = new System.Windows.Forms.Label();
            this.txt_DDCode = new System.Windows.Forms.TextBox();
            this.dg_DrillDown = new System.Windows.Forms.DataGrid();
            this.btn_DDClear = new System.Windows.Forms.Button();
            this.btn_DDInclude = new System.Windows.Forms.Button();
            this.lbl_DD_EnterRef = new System.Windows.Forms.Label();
            this.txt_DDDescription = new System.Windows.Forms.TextBox();
            this.btn_DDExclude = new System.Windows.Forms.Button();
            this.txt_DDCount = new System.Windows.Forms.TextBox();
            this.btn_DDCount = new System.Windows.Forms.Button();
            this.grp_SgmtValue = new System.Windows.Forms.GroupBox();
            this.btn_SgmtValExclude = new System.Windows.Forms.Button();
            this.btn_SgmtValInclude = new System.Windows.Forms.Button();
            this.txt_SgvalCount = new System.Windows.Forms.TextBox();
            this.btn_SgmtValCount = new System.Windows.Forms.Button();
            this.tvw_SgmtValue = new System.Windows.Forms.TreeView();
            this.grp_SgmtValDate = new System.Windows.Forms.GroupBox();
            this.lbl_DateTo = new System.Windows.Forms.Label();
            this.lbl_DateFrom = new System.Windows.Forms.Label();
            this.chk_SgValDtTo = new System.Windows.Forms.CheckBox();
            this.chk_SgmtValDtFrom = new System.Windows.Forms.CheckBox();
            this.cmb_SgvalDateTo = new System.Windows.Forms.ComboBox();
            this.cmb_SgvalDateFrom = new System.Windows.Forms.ComboBox();
            this.dtp_SgvalDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtp_SgvalDateFrom = new System.Windows.Forms.DateTimePicker();
            this.grp_SgmtValueFields = new System.Windows.Forms.GroupBox();
            this.lbl_ValueTo = new System.Windows.Forms.Label();
            this.lbl_ValueFrom = new System.Windows.Forms.Label();
            this.txt_SgmtValTo = new System.Windows.Forms.TextBox();
            this.txt_SgmtValFrom = new System.Windows.Forms.TextBox();
            this.chk_SgValTo = new System.Windows.Forms.CheckBox();
            this.chk_SgValFrom = new System.Windows.Forms.CheckBox();
            this.cmb_SgvalOpr2 = new System.Windows.Forms.ComboBox();
            this.cmb_SgvalOpr1 = new System.Windows.Forms.ComboBox();
            this.grp_VCC = new System.Windows.Forms.GroupBox();
            this.btn_vccExclude = new System.Windows.Forms.Button();
            this.btn_vccInclude = new System.Windows.Forms.Button();
            this.txt_vccCount = new System.Windows.Forms.TextBox();
            this.btn_vccCount = new System.Windows.Forms.Button();
            this.tvw_VCC = new System.Windows.Forms.TreeView();
            this.lbl_vcc_EnterCode = new System.Windows.Forms.Label();
            this.txt_vccCode = new System.Windows.Forms.TextBox();
            this.dg_VCC = new System.Windows.Forms.DataGrid();
            this.btn_vccClear = new System.Windows.Forms.Button();
            this.lbl_vcc_EnterRef = new System.Windows.Forms.Label();
            this.txt_vccDescription = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Down = new System.Windows.Forms.Button();
            this.btn_Up = new System.Windows.Forms.Button();
            this.dg_Include = new System.Windows.Forms.DataGridView();
            this.srno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Output = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_Catg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_NCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_CumTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PcOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Selected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Datatype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FromVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ToValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sgValCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Gross = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_CSC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lbl_RecordsSelectedTotals = new System.Windows.Forms.Label();
            this.btn_Home = new System.Windows.Forms.Button();
            this.tvw_ADetails = new System.Windows.Forms.TreeView();
            this.btn_OpenExist2 = new System.Windows.Forms.Button();
            this.pgb_NewTab2 = new System.Windows.Forms.ProgressBar();
            this.btn_Refresh_NewTab2 = new System.Windows.Forms.Button();
            this.btn_Quit_NewTab2 = new System.Windows.Forms.Button();
            this.lbl_Tvw_ADetails = new System.Windows.Forms.Label();
            this.btn_ShowDetails = new System.Windows.Forms.Button();
            this.lbl_RecordDetailsSelected = new System.Windows.Forms.Label();
            this.dg_ADetails = new System.Windows.Forms.DataGrid();
            this.btn_Back = new System.Windows.Forms.Button();
            this.btn_Next1 = new System.Windows.Forms.Button();
            this.grp_AdminSaveOption = new System.Windows.Forms.GroupBox();
            this.rad_Public = new System.Windows.Forms.RadioButton();
            this.rad_Private = new System.Windows.Forms.RadioButton();
            this.btn_Save = new System.Windows.Forms.Button();
            this.txt_Save = new System.Windows.Forms.TextBox();
            this.lbl_Save = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dgv_SummaryInfo = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgv_ShowDetails = new System.Windows.Forms.DataGridView();
            this.btn_AddRow = new System.Windows.Forms.Button();
            this.txt_URNCount = new System.Windows.Forms.TextBox();
            this.lbl_SelectedURNCount = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btn_Previous1 = new System.Windows.Forms.Button();
            this.rpt_SqlServer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btn_Home_OpenExist = new System.Windows.Forms.Button();
            this.btn_New = new System.Windows.Forms.Button();
            this.btn_Quit_Exist = new System.Windows.Forms.Button();
            this.txt_RefreshedDataWarning = new System.Windows.Forms.TextBox();
            this.btn_Overwrite = new System.Windows.Forms.Button();
            this.lbl_NoOfRecords = new System.Windows.Forms.Label();
            this.txt_NoOfRecords = new System.Windows.Forms.TextBox();
            this.grp_SaveOptions_Exist = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.pgb_Status = new System.Windows.Forms.ProgressBar();
            this.txt_Save_Exist = new System.Windows.Forms.TextBox();
            this.btn_Back_OpenExist = new System.Windows.Forms.Button();
            this.btn_Next_OpenExist = new System.Windows.Forms.Button();
            this.btn_SaveAs = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_RefreshData = new System.Windows.Forms.Button();
            this.lbl_SavedCampaignLists = new System.Windows.Forms.Label();
            this.dd_SavedResults = new System.Windows.Forms.ComboBox();
            this.dgv_OpenExist = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.Label1 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.button4 = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Exclude)).BeginInit();
            this.grp_SourceOptions.SuspendLayout();
            this.grp_SgmtCategory.SuspendLayout();
            this.grp_Import.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Match)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NonMatch)).BeginInit();
            this.grp_SgmtGroup.SuspendLayout();
            this.grp_Drilldown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_DrillDown)).BeginInit();
            this.grp_SgmtValue.SuspendLayout();
            this.grp_SgmtValDate.SuspendLayout();
            this.grp_SgmtValueFields.SuspendLayout();
            this.grp_VCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_VCC)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Include)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_ADetails)).BeginInit();
            this.grp_AdminSaveOption.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SummaryInfo)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ShowDetails)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.grp_SaveOptions_Exist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_OpenExist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(3, -21);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1126, 680);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.grp_SourceOptions);
            this.tabPage1.Controls.Add(this.grp_SgmtCategory);
            this.tabPage1.Controls.Add(this.grp_Import);
            this.tabPage1.Controls.Add(this.grp_SgmtGroup);
            this.tabPage1.Controls.Add(this.grp_Drilldown);
            this.tabPage1.Controls.Add(this.grp_SgmtValue);
            this.tabPage1.Controls.Add(this.grp_VCC);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1118, 654);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Record Selection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl_RefreshingData);
            this.groupBox2.Controls.Add(this.btn_Refresh_NewTab1);
            this.groupBox2.Controls.Add(this.pgb_NewTab1);
            this.groupBox2.Controls.Add(this.btn_Quit_NewTab1);
            this.groupBox2.Controls.Add(this.btn_Print);
            this.groupBox2.Controls.Add(this.btn_Nav);
            this.groupBox2.Controls.Add(this.btn_Next);
            this.groupBox2.Controls.Add(this.btn_CumCount);
            this.groupBox2.Controls.Add(this.btn_OpenExist);
            this.groupBox2.Controls.Add(this.dg_Exclude);
            this.groupBox2.Location = new System.Drawing.Point(376, 313);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(717, 331);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Exclude";
            // 
            // lbl_RefreshingData
            // 
            this.lbl_RefreshingData.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbl_RefreshingData.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_RefreshingData.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_RefreshingData.Location = new System.Drawing.Point(162, 302);
            this.lbl_RefreshingData.Name = "lbl_RefreshingData";
            this.lbl_RefreshingData.Size = new System.Drawing.Size(409, 15);
            this.lbl_RefreshingData.TabIndex = 40;
            this.lbl_RefreshingData.Text = "Please wait while ElleDex is refreshing your data";
            this.lbl_RefreshingData.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_RefreshingData.Visible = false;
            // 
            // btn_Refresh_NewTab1
            // 
            this.btn_Refresh_NewTab1.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Refresh_NewTab1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Refresh_NewTab1.Image")));
            this.btn_Refresh_NewTab1.Location = new System.Drawing.Point(119, 284);
            this.btn_Refresh_NewTab1.Name = "btn_Refresh_NewTab1";
            this.btn_Refresh_NewTab1.Size = new System.Drawing.Size(33, 33);
            this.btn_Refresh_NewTab1.TabIndex = 39;
            this.btn_Refresh_NewTab1.UseVisualStyleBackColor = true;
            this.btn_Refresh_NewTab1.Click += new System.EventHandler(this.btn_Refresh_NewTab1_Click);
            // 
            // pgb_NewTab1
            // 
            this.pgb_NewTab1.Location = new System.Drawing.Point(162, 283);
            this.pgb_NewTab1.Name = "pgb_NewTab1";
            this.pgb_NewTab1.Size = new System.Drawing.Size(409, 17);
            this.pgb_NewTab1.TabIndex = 38;
            this.pgb_NewTab1.Visible = false;
            // 
            // btn_Quit_NewTab1
            // 
            this.btn_Quit_NewTab1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Quit_NewTab1.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Quit_NewTab1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Quit_NewTab1.Image")));
            this.btn_Quit_NewTab1.Location = new System.Drawing.Point(10, 283);
            this.btn_Quit_NewTab1.Name = "btn_Quit_NewTab1";
            this.btn_Quit_NewTab1.Size = new System.Drawing.Size(33, 33);
            this.btn_Quit_NewTab1.TabIndex = 37;
            this.btn_Quit_NewTab1.UseVisualStyleBackColor = true;
            this.btn_Quit_NewTab1.Click += new System.EventHandler(this.btn_Quit_NewTab1_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.Enabled = false;
            this.btn_Print.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Print.Image = ((System.Drawing.Image)(resources.GetObject("btn_Print.Image")));
            this.btn_Print.Location = new System.Drawing.Point(617, 281);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(33, 33);
            this.btn_Print.TabIndex = 14;
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Nav
            // 
            this.btn_Nav.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Nav.Image = ((System.Drawing.Image)(resources.GetObject("btn_Nav.Image")));
            this.btn_Nav.Location = new System.Drawing.Point(47, 283);
            this.btn_Nav.Name = "btn_Nav";
            this.btn_Nav.Size = new System.Drawing.Size(33, 33);
            this.btn_Nav.TabIndex = 13;
            this.btn_Nav.UseVisualStyleBackColor = true;
            this.btn_Nav.Click += new System.EventHandler(this.btn_Nav_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.Enabled = false;
            this.btn_Next.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next.Image")));
            this.btn_Next.Location = new System.Drawing.Point(653, 280);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(33, 33);
            this.btn_Next.TabIndex = 12;
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_CumCount
            // 
            this.btn_CumCount.ForeColor = System.Drawing.Color.Transparent;
            this.btn_CumCount.Image = ((System.Drawing.Image)(resources.GetObject("btn_CumCount.Image")));
            this.btn_CumCount.Location = new System.Drawing.Point(581, 281);
            this.btn_CumCount.Name = "btn_CumCount";
            this.btn_CumCount.Size = new System.Drawing.Size(33, 33);
            this.btn_CumCount.TabIndex = 11;
            this.btn_CumCount.UseVisualStyleBackColor = true;
            this.btn_CumCount.Click += new System.EventHandler(this.btn_CumCount_Click);
            // 
            // btn_OpenExist
            // 
            this.btn_OpenExist.ForeColor = System.Drawing.Color.Transparent;
            this.btn_OpenExist.Image = ((System.Drawing.Image)(resources.GetObject("btn_OpenExist.Image")));
            this.btn_OpenExist.Location = new System.Drawing.Point(83, 283);
            this.btn_OpenExist.Name = "btn_OpenExist";
            this.btn_OpenExist.Size = new System.Drawing.Size(33, 33);
            this.btn_OpenExist.TabIndex = 10;
            this.btn_OpenExist.UseVisualStyleBackColor = true;
            this.btn_OpenExist.Click += new System.EventHandler(this.btn_OpenExist_Click);
            // 
            // dg_Exclude
            // 
            this.dg_Exclude.AllowDrop = true;
            this.dg_Exclude.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Exclude.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Exclude.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Exclude.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_Exclude.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg_Exclude.Location = new System.Drawing.Point(11, 20);
            this.dg_Exclude.MultiSelect = false;
            this.dg_Exclude.Name = "dg_Exclude";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Exclude.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dg_Exclude.RowHeadersWidth = 25;
            this.dg_Exclude.Size = new System.Drawing.Size(673, 254);
            this.dg_Exclude.TabIndex = 0;
            this.dg_Exclude.Leave += new System.EventHandler(this.dg_Exclude_Leave);
            this.dg_Exclude.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_Exclude_DragEnter);
            this.dg_Exclude.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_Exclude_KeyDown);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Category";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Code";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Description";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 445;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Gross Count";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "DataType";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "From Value";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "To Value";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Sgval Code";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // grp_SourceOptions
            // 
            this.grp_SourceOptions.Controls.Add(this.rad_ImportCompare);
            this.grp_SourceOptions.Controls.Add(this.rad_Drilldown);
            this.grp_SourceOptions.Controls.Add(this.rad_SegmentationByValue);
            this.grp_SourceOptions.Controls.Add(this.rad_VCC);
            this.grp_SourceOptions.Controls.Add(this.rad_SegmentationByGroup);
            this.grp_SourceOptions.Controls.Add(this.rad_SegmentationbyCategory);
            this.grp_SourceOptions.Location = new System.Drawing.Point(1, 8);
            this.grp_SourceOptions.Name = "grp_SourceOptions";
            this.grp_SourceOptions.Size = new System.Drawing.Size(369, 150);
            this.grp_SourceOptions.TabIndex = 7;
            this.grp_SourceOptions.TabStop = false;
            this.grp_SourceOptions.Text = "Selection";
            // 
            // rad_ImportCompare
            // 
            this.rad_ImportCompare.Location = new System.Drawing.Point(51, 113);
            this.rad_ImportCompare.Name = "rad_ImportCompare";
            this.rad_ImportCompare.Size = new System.Drawing.Size(200, 17);
            this.rad_ImportCompare.TabIndex = 4;
            this.rad_ImportCompare.Text = "Import && Compare";
            this.rad_ImportCompare.UseVisualStyleBackColor = true;
            this.rad_ImportCompare.Click += new System.EventHandler(this.rad_ImportCompare_Click);
            // 
            // rad_Drilldown
            // 
            this.rad_Drilldown.Location = new System.Drawing.Point(51, 91);
            this.rad_Drilldown.Name = "rad_Drilldown";
            this.rad_Drilldown.Size = new System.Drawing.Size(200, 17);
            this.rad_Drilldown.TabIndex = 3;
            this.rad_Drilldown.Text = "Drilldown";
            this.rad_Drilldown.UseVisualStyleBackColor = true;
            this.rad_Drilldown.Click += new System.EventHandler(this.rad_Drilldown_Click);
            // 
            // rad_SegmentationByValue
            // 
            this.rad_SegmentationByValue.Location = new System.Drawing.Point(51, 44);
            this.rad_SegmentationByValue.Name = "rad_SegmentationByValue";
            this.rad_SegmentationByValue.Size = new System.Drawing.Size(200, 17);
            this.rad_SegmentationByValue.TabIndex = 2;
            this.rad_SegmentationByValue.Text = "Value Codes";
            this.rad_SegmentationByValue.UseVisualStyleBackColor = true;
            this.rad_SegmentationByValue.Click += new System.EventHandler(this.rad_SegmentationByValue_Click);
            // 
            // rad_VCC
            // 
            this.rad_VCC.Location = new System.Drawing.Point(51, 68);
            this.rad_VCC.Name = "rad_VCC";
            this.rad_VCC.Size = new System.Drawing.Size(200, 17);
            this.rad_VCC.TabIndex = 2;
            this.rad_VCC.Text = "Value Code Combinations (RFV)";
            this.rad_VCC.UseVisualStyleBackColor = true;
            this.rad_VCC.Click += new System.EventHandler(this.rad_VCC_Click);
            // 
            // rad_SegmentationByGroup
            // 
            this.rad_SegmentationByGroup.Enabled = false;
            this.rad_SegmentationByGroup.Location = new System.Drawing.Point(265, 128);
            this.rad_SegmentationByGroup.Name = "rad_SegmentationByGroup";
            this.rad_SegmentationByGroup.Size = new System.Drawing.Size(99, 17);
            this.rad_SegmentationByGroup.TabIndex = 1;
            this.rad_SegmentationByGroup.Text = "Grouped Codes";
            this.rad_SegmentationByGroup.UseVisualStyleBackColor = true;
            this.rad_SegmentationByGroup.Visible = false;
            this.rad_SegmentationByGroup.Click += new System.EventHandler(this.rad_SegmentationByGroup_Click);
            // 
            // rad_SegmentationbyCategory
            // 
            this.rad_SegmentationbyCategory.Checked = true;
            this.rad_SegmentationbyCategory.Location = new System.Drawing.Point(51, 20);
            this.rad_SegmentationbyCategory.Name = "rad_SegmentationbyCategory";
            this.rad_SegmentationbyCategory.Size = new System.Drawing.Size(200, 17);
            this.rad_SegmentationbyCategory.TabIndex = 0;
            this.rad_SegmentationbyCategory.TabStop = true;
            this.rad_SegmentationbyCategory.Text = "Category Codes";
            this.rad_SegmentationbyCategory.UseVisualStyleBackColor = true;
            this.rad_SegmentationbyCategory.Click += new System.EventHandler(this.rad_SegmentationbyCategory_Click);
            // 
            // grp_SgmtCategory
            // 
            this.grp_SgmtCategory.Controls.Add(this.tvw_SgmtCategory);
            this.grp_SgmtCategory.Location = new System.Drawing.Point(1, 164);
            this.grp_SgmtCategory.Name = "grp_SgmtCategory";
            this.grp_SgmtCategory.Size = new System.Drawing.Size(369, 480);
            this.grp_SgmtCategory.TabIndex = 8;
            this.grp_SgmtCategory.TabStop = false;
            this.grp_SgmtCategory.Text = "Segmentation by Category";
            // 
            // tvw_SgmtCategory
            // 
            this.tvw_SgmtCategory.AllowDrop = true;
            this.tvw_SgmtCategory.ImageIndex = 0;
            this.tvw_SgmtCategory.ImageList = this.imageList1;
            this.tvw_SgmtCategory.Location = new System.Drawing.Point(6, 20);
            this.tvw_SgmtCategory.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.tvw_SgmtCategory.Name = "tvw_SgmtCategory";
            this.tvw_SgmtCategory.SelectedImageIndex = 0;
            this.tvw_SgmtCategory.Size = new System.Drawing.Size(357, 450);
            this.tvw_SgmtCategory.TabIndex = 0;
            this.tvw_SgmtCategory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_SgmtCategory_MouseDown);
            this.tvw_SgmtCategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_SgmtCategory_DragEnter);
            this.tvw_SgmtCategory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_SgmtCategory_ItemDrag);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TREEVIEW.GIF");
            // 
            // grp_Import
            // 
            this.grp_Import.Controls.Add(this.btn_ImportExcl);
            this.grp_Import.Controls.Add(this.txt_ImportExclDescription);
            this.grp_Import.Controls.Add(this.lbl_Imp_Desc2);
            this.grp_Import.Controls.Add(this.btn_ImportInclude);
            this.grp_Import.Controls.Add(this.txt_ImportInclDescrtiption);
            this.grp_Import.Controls.Add(this.lbl_Imp_Desc1);
            this.grp_Import.Controls.Add(this.lbl_Match);
            this.grp_Import.Controls.Add(this.dgv_Match);
            this.grp_Import.Controls.Add(this.lbl_NonMatch);
            this.grp_Import.Controls.Add(this.dgv_NonMatch);
            this.grp_Import.Location = new System.Drawing.Point(1, 164);
            this.grp_Import.Name = "grp_Import";
            this.grp_Import.Size = new System.Drawing.Size(369, 479);
            this.grp_Import.TabIndex = 14;
            this.grp_Import.TabStop = false;
            this.grp_Import.Text = "Import";
            this.grp_Import.Visible = false;
            // 
            // btn_ImportExcl
            // 
            this.btn_ImportExcl.Location = new System.Drawing.Point(270, 445);
            this.btn_ImportExcl.Name = "btn_ImportExcl";
            this.btn_ImportExcl.Size = new System.Drawing.Size(90, 23);
            this.btn_ImportExcl.TabIndex = 9;
            this.btn_ImportExcl.Text = "Add to Exclude";
            this.btn_ImportExcl.UseVisualStyleBackColor = true;
            this.btn_ImportExcl.Click += new System.EventHandler(this.btn_ImportExcl_Click);
            // 
            // txt_ImportExclDescription
            // 
            this.txt_ImportExclDescription.Location = new System.Drawing.Point(75, 445);
            this.txt_ImportExclDescription.Name = "txt_ImportExclDescription";
            this.txt_ImportExclDescription.Size = new System.Drawing.Size(156, 20);
            this.txt_ImportExclDescription.TabIndex = 8;
            // 
            // lbl_Imp_Desc2
            // 
            this.lbl_Imp_Desc2.Location = new System.Drawing.Point(8, 448);
            this.lbl_Imp_Desc2.Name = "lbl_Imp_Desc2";
            this.lbl_Imp_Desc2.Size = new System.Drawing.Size(66, 13);
            this.lbl_Imp_Desc2.TabIndex = 7;
            this.lbl_Imp_Desc2.Text = "Description:";
            // 
            // btn_ImportInclude
            // 
            this.btn_ImportInclude.Location = new System.Drawing.Point(270, 230);
            this.btn_ImportInclude.Name = "btn_ImportInclude";
            this.btn_ImportInclude.Size = new System.Drawing.Size(90, 23);
            this.btn_ImportInclude.TabIndex = 6;
            this.btn_ImportInclude.Text = "Add to Include";
            this.btn_ImportInclude.UseVisualStyleBackColor = true;
            this.btn_ImportInclude.Click += new System.EventHandler(this.btn_ImportInclude_Click);
            // 
            // txt_ImportInclDescrtiption
            // 
            this.txt_ImportInclDescrtiption.Location = new System.Drawing.Point(73, 235);
            this.txt_ImportInclDescrtiption.Name = "txt_ImportInclDescrtiption";
            this.txt_ImportInclDescrtiption.Size = new System.Drawing.Size(156, 20);
            this.txt_ImportInclDescrtiption.TabIndex = 5;
            // 
            // lbl_Imp_Desc1
            // 
            this.lbl_Imp_Desc1.Location = new System.Drawing.Point(6, 235);
            this.lbl_Imp_Desc1.Name = "lbl_Imp_Desc1";
            this.lbl_Imp_Desc1.Size = new System.Drawing.Size(66, 13);
            this.lbl_Imp_Desc1.TabIndex = 4;
            this.lbl_Imp_Desc1.Text = "Description:";
            // 
            // lbl_Match
            // 
            this.lbl_Match.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Match.ForeColor = System.Drawing.Color.Black;
            this.lbl_Match.Location = new System.Drawing.Point(6, 260);
            this.lbl_Match.Name = "lbl_Match";
            this.lbl_Match.Size = new System.Drawing.Size(174, 13);
            this.lbl_Match.TabIndex = 3;
            this.lbl_Match.Text = "Matched records from Import table:";
            // 
            // dgv_Match
            // 
            this.dgv_Match.AllowDrop = true;
            this.dgv_Match.AllowUserToResizeRows = false;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Match.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dgv_Match.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_Match.DefaultCellStyle = dataGridViewCellStyle25;
            this.dgv_Match.Location = new System.Drawing.Point(6, 280);
            this.dgv_Match.Name = "dgv_Match";
            this.dgv_Match.ReadOnly = true;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Match.RowHeadersDefaultCellStyle = dataGridViewCellStyle26;
            this.dgv_Match.Size = new System.Drawing.Size(357, 160);
            this.dgv_Match.TabIndex = 2;
            // 
            // lbl_NonMatch
            // 
            this.lbl_NonMatch.BackColor = System.Drawing.Color.Transparent;
            this.lbl_NonMatch.ForeColor = System.Drawing.Color.Black;
            this.lbl_NonMatch.Location = new System.Drawing.Point(6, 18);
            this.lbl_NonMatch.Name = "lbl_NonMatch";
            this.lbl_NonMatch.Size = new System.Drawing.Size(192, 13);
            this.lbl_NonMatch.TabIndex = 1;
            this.lbl_NonMatch.Text = "Unmatched Records from Import table:";
            // 
            // dgv_NonMatch
            // 
            this.dgv_NonMatch.AllowDrop = true;
            this.dgv_NonMatch.AllowUserToResizeRows = false;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_NonMatch.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dgv_NonMatch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_NonMatch.DefaultCellStyle = dataGridViewCellStyle28;
            this.dgv_NonMatch.Location = new System.Drawing.Point(9, 35);
            this.dgv_NonMatch.Name = "dgv_NonMatch";
            this.dgv_NonMatch.ReadOnly = true;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_NonMatch.RowHeadersDefaultCellStyle = dataGridViewCellStyle29;
            this.dgv_NonMatch.Size = new System.Drawing.Size(354, 190);
            this.dgv_NonMatch.TabIndex = 0;
            // 
            // grp_SgmtGroup
            // 
            this.grp_SgmtGroup.Controls.Add(this.tvw_SgmtGroup);
            this.grp_SgmtGroup.Location = new System.Drawing.Point(1, 164);
            this.grp_SgmtGroup.Name = "grp_SgmtGroup";
            this.grp_SgmtGroup.Size = new System.Drawing.Size(369, 475);
            this.grp_SgmtGroup.TabIndex = 9;
            this.grp_SgmtGroup.TabStop = false;
            this.grp_SgmtGroup.Text = "Segmentation by Group";
            // 
            // tvw_SgmtGroup
            // 
            this.tvw_SgmtGroup.AllowDrop = true;
            this.tvw_SgmtGroup.ImageIndex = 0;
            this.tvw_SgmtGroup.ImageList = this.imageList1;
            this.tvw_SgmtGroup.Location = new System.Drawing.Point(6, 19);
            this.tvw_SgmtGroup.Name = "tvw_SgmtGroup";
            this.tvw_SgmtGroup.SelectedImageIndex = 0;
            this.tvw_SgmtGroup.Size = new System.Drawing.Size(357, 367);
            this.tvw_SgmtGroup.TabIndex = 0;
            this.tvw_SgmtGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_SgmtGroup_MouseDown);
            this.tvw_SgmtGroup.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_SgmtGroup_DragEnter);
            this.tvw_SgmtGroup.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_SgmtGroup_ItemDrag);
            // 
            // grp_Drilldown
            // 
            this.grp_Drilldown.Controls.Add(this.tvw_Drilldown);
            this.grp_Drilldown.Controls.Add(this.lbl_DD_EnterCode);
            this.grp_Drilldown.Controls.Add(this.txt_DDCode);
            this.grp_Drilldown.Controls.Add(this.dg_DrillDown);
            this.grp_Drilldown.Controls.Add(this.btn_DDClear);
            this.grp_Drilldown.Controls.Add(this.btn_DDInclude);
            this.grp_Drilldown.Controls.Add(this.lbl_DD_EnterRef);
            this.grp_Drilldown.Controls.Add(this.txt_DDDescription);
            this.grp_Drilldown.Controls.Add(this.btn_DDExclude);
            this.grp_Drilldown.Controls.Add(this.txt_DDCount);
            this.grp_Drilldown.Controls.Add(this.btn_DDCount);
            this.grp_Drilldown.Location = new System.Drawing.Point(1, 171);
            this.grp_Drilldown.Name = "grp_Drilldown";
            this.grp_Drilldown.Size = new System.Drawing.Size(369, 473);
            this.grp_Drilldown.TabIndex = 11;
            this.grp_Drilldown.TabStop = false;
            this.grp_Drilldown.Text = "Drilldown";
            // 
            // tvw_Drilldown
            // 
            this.tvw_Drilldown.AllowDrop = true;
            this.tvw_Drilldown.ImageIndex = 0;
            this.tvw_Drilldown.ImageList = this.imageList1;
            this.tvw_Drilldown.Location = new System.Drawing.Point(3, 16);
            this.tvw_Drilldown.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.tvw_Drilldown.Name = "tvw_Drilldown";
            this.tvw_Drilldown.SelectedImageIndex = 0;
            this.tvw_Drilldown.Size = new System.Drawing.Size(363, 230);
            this.tvw_Drilldown.TabIndex = 0;
            this.tvw_Drilldown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_Drilldown_MouseDown);
            this.tvw_Drilldown.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_Drilldown_DragEnter);
            this.tvw_Drilldown.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_Drilldown_ItemDrag);
            // 
            // lbl_DD_EnterCode
            // 
            this.lbl_DD_EnterCode.Location = new System.Drawing.Point(180, 390);
            this.lbl_DD_EnterCode.Name = "lbl_DD_EnterCode";
            this.lbl_DD_EnterCode.Size = new System.Drawing.Size(100, 13);
            this.lbl_DD_EnterCode.TabIndex = 12;
            this.lbl_DD_EnterCode.Text = "Enter Code";
            this.lbl_DD_EnterCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_DDCode
            // 
            this.txt_DDCode.Location = new System.Drawing.Point(286, 390);
            this.txt_DDCode.Name = "txt_DDCode";
            this.txt_DDCode.Size = new System.Drawing.Size(72, 20);
            this.txt_DDCode.TabIndex = 11;
            // 
            // dg_DrillDown
            // 
            this.dg_DrillDown.AllowDrop = true;
            this.dg_DrillDown.CaptionText = "Selection Options";
            this.dg_DrillDown.DataMember = "";
            this.dg_DrillDown.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_DrillDown.Location = new System.Drawing.Point(6, 250);
            this.dg_DrillDown.Name = "dg_DrillDown";
            this.dg_DrillDown.ParentRowsVisible = false;
            this.dg_DrillDown.PreferredRowHeight = 24;
            this.dg_DrillDown.RowHeaderWidth = 10;
            this.dg_DrillDown.Size = new System.Drawing.Size(360, 131);
            this.dg_DrillDown.TabIndex = 10;
            this.dg_DrillDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_DrillDown_DragEnter);
            this.dg_DrillDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_DrillDown_MouseDown);
            // 
            // btn_DDClear
            // 
            this.btn_DDClear.Location = new System.Drawing.Point(16, 445);
            this.btn_DDClear.Name = "btn_DDClear";
            this.btn_DDClear.Size = new System.Drawing.Size(81, 24);
            this.btn_DDClear.TabIndex = 8;
            this.btn_DDClear.Text = "Clear";
            this.btn_DDClear.UseVisualStyleBackColor = true;
            this.btn_DDClear.Click += new System.EventHandler(this.btn_DDClear_Click);
            // 
            // btn_DDInclude
            // 
            this.btn_DDInclude.Enabled = false;
            this.btn_DDInclude.Location = new System.Drawing.Point(161, 445);
            this.btn_DDInclude.Name = "btn_DDInclude";
            this.btn_DDInclude.Size = new System.Drawing.Size(98, 24);
            this.btn_DDInclude.TabIndex = 7;
            this.btn_DDInclude.Text = "Add to Include";
            this.btn_DDInclude.UseVisualStyleBackColor = true;
            this.btn_DDInclude.Click += new System.EventHandler(this.btn_DDInclude_Click);
            // 
            // lbl_DD_EnterRef
            // 
            this.lbl_DD_EnterRef.Location = new System.Drawing.Point(10, 420);
            this.lbl_DD_EnterRef.Name = "lbl_DD_EnterRef";
            this.lbl_DD_EnterRef.Size = new System.Drawing.Size(80, 13);
            this.lbl_DD_EnterRef.TabIndex = 2;
            this.lbl_DD_EnterRef.Text = "Enter Ref";
            this.lbl_DD_EnterRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_DDDescription
            // 
            this.txt_DDDescription.Location = new System.Drawing.Point(100, 420);
            this.txt_DDDescription.Name = "txt_DDDescription";
            this.txt_DDDescription.Size = new System.Drawing.Size(258, 20);
            this.txt_DDDescription.TabIndex = 3;
            // 
            // btn_DDExclude
            // 
            this.btn_DDExclude.Enabled = false;
            this.btn_DDExclude.Location = new System.Drawing.Point(260, 445);
            this.btn_DDExclude.Name = "btn_DDExclude";
            this.btn_DDExclude.Size = new System.Drawing.Size(98, 24);
            this.btn_DDExclude.TabIndex = 6;
            this.btn_DDExclude.Text = "Add to Exclude";
            this.btn_DDExclude.UseVisualStyleBackColor = true;
            this.btn_DDExclude.Click += new System.EventHandler(this.btn_DDExclude_Click);
            // 
            // txt_DDCount
            // 
            this.txt_DDCount.Location = new System.Drawing.Point(100, 390);
            this.txt_DDCount.Name = "txt_DDCount";
            this.txt_DDCount.Size = new System.Drawing.Size(60, 20);
            this.txt_DDCount.TabIndex = 5;
            // 
            // btn_DDCount
            // 
            this.btn_DDCount.Location = new System.Drawing.Point(16, 388);
            this.btn_DDCount.Name = "btn_DDCount";
            this.btn_DDCount.Size = new System.Drawing.Size(81, 24);
            this.btn_DDCount.TabIndex = 4;
            this.btn_DDCount.Text = "Get Count";
            this.btn_DDCount.UseVisualStyleBackColor = true;
            this.btn_DDCount.Click += new System.EventHandler(this.btn_DDCount_Click);
            // 
            // grp_SgmtValue
            // 
            this.grp_SgmtValue.BackColor = System.Drawing.Color.Transparent;
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValExclude);
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValInclude);
            this.grp_SgmtValue.Controls.Add(this.txt_SgvalCount);
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValCount);
            this.grp_SgmtValue.Controls.Add(this.tvw_SgmtValue);
            this.grp_SgmtValue.Controls.Add(this.grp_SgmtValDate);
            this.grp_SgmtValue.Controls.Add(this.grp_SgmtValueFields);
            this.grp_SgmtValue.Location = new System.Drawing.Point(1, 164);
            this.grp_SgmtValue.Name = "grp_SgmtValue";
            this.grp_SgmtValue.Size = new System.Drawing.Size(369, 473);
            this.grp_SgmtValue.TabIndex = 31;
            this.grp_SgmtValue.TabStop = false;
            this.grp_SgmtValue.Text = "Segmentation by Value";
            // 
            // btn_SgmtValExclude
            // 
            this.btn_SgmtValExclude.Enabled = false;
            this.btn_SgmtValExclude.Location = new System.Drawing.Point(257, 440);
            this.btn_SgmtValExclude.Name = "btn_SgmtValExclude";
            this.btn_SgmtValExclude.Size = new System.Drawing.Size(100, 24);
            this.btn_SgmtValExclude.TabIndex = 9;
            this.btn_SgmtValExclude.Text = "Add to Exclude";
            this.btn_SgmtValExclude.UseVisualStyleBackColor = true;
            this.btn_SgmtValExclude.Click += new System.EventHandler(this.btn_SgmtValExclude_Click);
            // 
            // btn_SgmtValInclude
            // 
            this.btn_SgmtValInclude.Enabled = false;
            this.btn_SgmtValInclude.Location = new System.Drawing.Point(155, 440);
            this.btn_SgmtValInclude.Name = "btn_SgmtValInclude";
            this.btn_SgmtValInclude.Size = new System.Drawing.Size(100, 24);
            this.btn_SgmtValInclude.TabIndex = 8;
            this.btn_SgmtValInclude.Text = "Add to Include";
            this.btn_SgmtValInclude.UseVisualStyleBackColor = true;
            this.btn_SgmtValInclude.Click += new System.EventHandler(this.btn_SgmtValInclude_Click);
            // 
            // txt_SgvalCount
            // 
            this.txt_SgvalCount.Location = new System.Drawing.Point(67, 443);
            this.txt_SgvalCount.Name = "txt_SgvalCount";
            this.txt_SgvalCount.ReadOnly = true;
            this.txt_SgvalCount.Size = new System.Drawing.Size(73, 20);
            this.txt_SgvalCount.TabIndex = 6;
            // 
            // btn_SgmtValCount
            // 
            this.btn_SgmtValCount.Location = new System.Drawing.Point(10, 440);
            this.btn_SgmtValCount.Name = "btn_SgmtValCount";
            this.btn_SgmtValCount.Size = new System.Drawing.Size(55, 24);
            this.btn_SgmtValCount.TabIndex = 5;
            this.btn_SgmtValCount.Text = "Count";
            this.btn_SgmtValCount.UseVisualStyleBackColor = true;
            this.btn_SgmtValCount.Click += new System.EventHandler(this.btn_SgmtValCount_Click);
            // 
            // tvw_SgmtValue
            // 
            this.tvw_SgmtValue.CheckBoxes = true;
            this.tvw_SgmtValue.HideSelection = false;
            this.tvw_SgmtValue.Location = new System.Drawing.Point(6, 15);
            this.tvw_SgmtValue.Name = "tvw_SgmtValue";
            this.tvw_SgmtValue.Size = new System.Drawing.Size(357, 330);
            this.tvw_SgmtValue.TabIndex = 0;
            this.tvw_SgmtValue.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvw_SgmtValue_NodeMouseClick);
            // 
            // grp_SgmtValDate
            // 
            this.grp_SgmtValDate.Controls.Add(this.lbl_DateTo);
            this.grp_SgmtValDate.Controls.Add(this.lbl_DateFrom);
            this.grp_SgmtValDate.Controls.Add(this.chk_SgValDtTo);
            this.grp_SgmtValDate.Controls.Add(this.chk_SgmtValDtFrom);
            this.grp_SgmtValDate.Controls.Add(this.cmb_SgvalDateTo);
            this.grp_SgmtValDate.Controls.Add(this.cmb_SgvalDateFrom);
            this.grp_SgmtValDate.Controls.Add(this.dtp_SgvalDateTo);
            this.grp_SgmtValDate.Controls.Add(this.dtp_SgvalDateFrom);
            this.grp_SgmtValDate.Location = new System.Drawing.Point(6, 345);
            this.grp_SgmtValDate.Name = "grp_SgmtValDate";
            this.grp_SgmtValDate.Size = new System.Drawing.Size(357, 79);
            this.grp_SgmtValDate.TabIndex = 1;
            this.grp_SgmtValDate.TabStop = false;
            this.grp_SgmtValDate.Visible = false;
            // 
            // lbl_DateTo
            // 
            this.lbl_DateTo.Location = new System.Drawing.Point(112, 46);
            this.lbl_DateTo.Name = "lbl_DateTo";
            this.lbl_DateTo.Size = new System.Drawing.Size(120, 13);
            this.lbl_DateTo.TabIndex = 9;
            this.lbl_DateTo.Text = "To Date:";
            this.lbl_DateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_DateFrom
            // 
            this.lbl_DateFrom.Location = new System.Drawing.Point(110, 23);
            this.lbl_DateFrom.Name = "lbl_DateFrom";
            this.lbl_DateFrom.Size = new System.Drawing.Size(120, 13);
            this.lbl_DateFrom.TabIndex = 8;
            this.lbl_DateFrom.Text = "Date or From Date:";
            this.lbl_DateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chk_SgValDtTo
            // 
            this.chk_SgValDtTo.Location = new System.Drawing.Point(17, 45);
            this.chk_SgValDtTo.Name = "chk_SgValDtTo";
            this.chk_SgValDtTo.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValDtTo.TabIndex = 7;
            this.chk_SgValDtTo.UseVisualStyleBackColor = true;
            this.chk_SgValDtTo.CheckedChanged += new System.EventHandler(this.chk_SgValDtTo_CheckedChanged);
            // 
            // chk_SgmtValDtFrom
            // 
            this.chk_SgmtValDtFrom.Location = new System.Drawing.Point(17, 19);
            this.chk_SgmtValDtFrom.Name = "chk_SgmtValDtFrom";
            this.chk_SgmtValDtFrom.Size = new System.Drawing.Size(15, 14);
            this.chk_SgmtValDtFrom.TabIndex = 6;
            this.chk_SgmtValDtFrom.UseVisualStyleBackColor = true;
            this.chk_SgmtValDtFrom.CheckedChanged += new System.EventHandler(this.chk_SgmtValDtFrom_CheckedChanged);
            // 
            // cmb_SgvalDateTo
            // 
            this.cmb_SgvalDateTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalDateTo.FormattingEnabled = true;
            this.cmb_SgvalDateTo.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalDateTo.Location = new System.Drawing.Point(38, 44);
            this.cmb_SgvalDateTo.Name = "cmb_SgvalDateTo";
            this.cmb_SgvalDateTo.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalDateTo.TabIndex = 5;
            this.cmb_SgvalDateTo.TextChanged += new System.EventHandler(this.cmb_SgvalDateTo_TextChanged);
            // 
            // cmb_SgvalDateFrom
            // 
            this.cmb_SgvalDateFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalDateFrom.FormattingEnabled = true;
            this.cmb_SgvalDateFrom.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalDateFrom.Location = new System.Drawing.Point(38, 17);
            this.cmb_SgvalDateFrom.Name = "cmb_SgvalDateFrom";
            this.cmb_SgvalDateFrom.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalDateFrom.TabIndex = 4;
            this.cmb_SgvalDateFrom.TextChanged += new System.EventHandler(this.cmb_SgvalDateFrom_TextChanged);
            // 
            // dtp_SgvalDateTo
            // 
            this.dtp_SgvalDateTo.CustomFormat = "yyyy-MM-dd";
            this.dtp_SgvalDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_SgvalDateTo.Location = new System.Drawing.Point(235, 43);
            this.dtp_SgvalDateTo.Name = "dtp_SgvalDateTo";
            this.dtp_SgvalDateTo.Size = new System.Drawing.Size(108, 20);
            this.dtp_SgvalDateTo.TabIndex = 3;
            this.dtp_SgvalDateTo.ValueChanged += new System.EventHandler(this.dtp_SgvalDateTo_ValueChanged);
            // 
            // dtp_SgvalDateFrom
            // 
            this.dtp_SgvalDateFrom.CustomFormat = "yyyy-MM-dd";
            this.dtp_SgvalDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_SgvalDateFrom.Location = new System.Drawing.Point(235, 19);
            this.dtp_SgvalDateFrom.Name = "dtp_SgvalDateFrom";
            this.dtp_SgvalDateFrom.Size = new System.Drawing.Size(108, 20);
            this.dtp_SgvalDateFrom.TabIndex = 1;
            this.dtp_SgvalDateFrom.ValueChanged += new System.EventHandler(this.dtp_SgvalDateFrom_ValueChanged);
            // 
            // grp_SgmtValueFields
            // 
            this.grp_SgmtValueFields.Controls.Add(this.lbl_ValueTo);
            this.grp_SgmtValueFields.Controls.Add(this.lbl_ValueFrom);
            this.grp_SgmtValueFields.Controls.Add(this.txt_SgmtValTo);
            this.grp_SgmtValueFields.Controls.Add(this.txt_SgmtValFrom);
            this.grp_SgmtValueFields.Controls.Add(this.chk_SgValTo);
            this.grp_SgmtValueFields.Controls.Add(this.chk_SgValFrom);
            this.grp_SgmtValueFields.Controls.Add(this.cmb_SgvalOpr2);
            this.grp_SgmtValueFields.Controls.Add(this.cmb_SgvalOpr1);
            this.grp_SgmtValueFields.Location = new System.Drawing.Point(6, 345);
            this.grp_SgmtValueFields.Name = "grp_SgmtValueFields";
            this.grp_SgmtValueFields.Size = new System.Drawing.Size(357, 79);
            this.grp_SgmtValueFields.TabIndex = 2;
            this.grp_SgmtValueFields.TabStop = false;
            this.grp_SgmtValueFields.Visible = false;
            // 
            // lbl_ValueTo
            // 
            this.lbl_ValueTo.Location = new System.Drawing.Point(205, 48);
            this.lbl_ValueTo.Name = "lbl_ValueTo";
            this.lbl_ValueTo.Size = new System.Drawing.Size(56, 13);
            this.lbl_ValueTo.TabIndex = 11;
            this.lbl_ValueTo.Text = " Value To:";
            // 
            // lbl_ValueFrom
            // 
            this.lbl_ValueFrom.Location = new System.Drawing.Point(155, 21);
            this.lbl_ValueFrom.Name = "lbl_ValueFrom";
            this.lbl_ValueFrom.Size = new System.Drawing.Size(110, 13);
            this.lbl_ValueFrom.TabIndex = 10;
            this.lbl_ValueFrom.Text = "Value or Value from:";
            // 
            // txt_SgmtValTo
            // 
            this.txt_SgmtValTo.Location = new System.Drawing.Point(265, 45);
            this.txt_SgmtValTo.Name = "txt_SgmtValTo";
            this.txt_SgmtValTo.Size = new System.Drawing.Size(81, 20);
            this.txt_SgmtValTo.TabIndex = 9;
            this.txt_SgmtValTo.TextChanged += new System.EventHandler(this.txt_SgmtValTo_TextChanged);
            // 
            // txt_SgmtValFrom
            // 
            this.txt_SgmtValFrom.Location = new System.Drawing.Point(265, 19);
            this.txt_SgmtValFrom.Name = "txt_SgmtValFrom";
            this.txt_SgmtValFrom.Size = new System.Drawing.Size(81, 20);
            this.txt_SgmtValFrom.TabIndex = 8;
            this.txt_SgmtValFrom.TextChanged += new System.EventHandler(this.txt_SgmtValFrom_TextChanged);
            // 
            // chk_SgValTo
            // 
            this.chk_SgValTo.Location = new System.Drawing.Point(17, 45);
            this.chk_SgValTo.Name = "chk_SgValTo";
            this.chk_SgValTo.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValTo.TabIndex = 7;
            this.chk_SgValTo.UseVisualStyleBackColor = true;
            this.chk_SgValTo.CheckedChanged += new System.EventHandler(this.chk_SgValTo_CheckedChanged);
            // 
            // chk_SgValFrom
            // 
            this.chk_SgValFrom.Location = new System.Drawing.Point(17, 19);
            this.chk_SgValFrom.Name = "chk_SgValFrom";
            this.chk_SgValFrom.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValFrom.TabIndex = 6;
            this.chk_SgValFrom.UseVisualStyleBackColor = true;
            this.chk_SgValFrom.CheckedChanged += new System.EventHandler(this.chk_SgValFrom_CheckedChanged);
            // 
            // cmb_SgvalOpr2
            // 
            this.cmb_SgvalOpr2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalOpr2.FormattingEnabled = true;
            this.cmb_SgvalOpr2.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalOpr2.Location = new System.Drawing.Point(41, 44);
            this.cmb_SgvalOpr2.Name = "cmb_SgvalOpr2";
            this.cmb_SgvalOpr2.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalOpr2.TabIndex = 5;
            this.cmb_SgvalOpr2.TextChanged += new System.EventHandler(this.cmb_SgvalOpr2_TextChanged);
            // 
            // cmb_SgvalOpr1
            // 
            this.cmb_SgvalOpr1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalOpr1.FormattingEnabled = true;
            this.cmb_SgvalOpr1.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalOpr1.Location = new System.Drawing.Point(41, 17);
            this.cmb_SgvalOpr1.Name = "cmb_SgvalOpr1";
            this.cmb_SgvalOpr1.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalOpr1.TabIndex = 4;
            this.cmb_SgvalOpr1.TextChanged += new System.EventHandler(this.cmb_SgvalOpr1_TextChanged);
            // 
            // grp_VCC
            // 
            this.grp_VCC.BackColor = System.Drawing.Color.Transparent;
            this.grp_VCC.Controls.Add(this.btn_vccExclude);
            this.grp_VCC.Controls.Add(this.btn_vccInclude);
            this.grp_VCC.Controls.Add(this.txt_vccCount);
            this.grp_VCC.Controls.Add(this.btn_vccCount);
            this.grp_VCC.Controls.Add(this.tvw_VCC);
            this.grp_VCC.Controls.Add(this.lbl_vcc_EnterCode);
            this.grp_VCC.Controls.Add(this.txt_vccCode);
            this.grp_VCC.Controls.Add(this.dg_VCC);
            this.grp_VCC.Controls.Add(this.btn_vccClear);
            this.grp_VCC.Controls.Add(this.lbl_vcc_EnterRef);
            this.grp_VCC.Controls.Add(this.txt_vccDescription);
            this.grp_VCC.Location = new System.Drawing.Point(1, 171);
            this.grp_VCC.Name = "grp_VCC";
            this.grp_VCC.Size = new System.Drawing.Size(369, 475);
            this.grp_VCC.TabIndex = 31;
            this.grp_VCC.TabStop = false;
            this.grp_VCC.Text = "Value Code Combinations";
            // 
            // btn_vccExclude
            // 
            this.btn_vccExclude.Enabled = false;
            this.btn_vccExclude.Location = new System.Drawing.Point(257, 445);
            this.btn_vccExclude.Name = "btn_vccExclude";
            this.btn_vccExclude.Size = new System.Drawing.Size(100, 24);
            this.btn_vccExclude.TabIndex = 9;
            this.btn_vccExclude.Text = "Add to Exclude";
            this.btn_vccExclude.UseVisualStyleBackColor = true;
            this.btn_vccExclude.Click += new System.EventHandler(this.btn_vccExclude_Click);
            // 
            // btn_vccInclude
            // 
            this.btn_vccInclude.Enabled = false;
            this.btn_vccInclude.Location = new System.Drawing.Point(155, 445);
            this.btn_vccInclude.Name = "btn_vccInclude";
            this.btn_vccInclude.Size = new System.Drawing.Size(100, 24);
            this.btn_vccInclude.TabIndex = 8;
            this.btn_vccInclude.Text = "Add to Include";
            this.btn_vccInclude.UseVisualStyleBackColor = true;
            this.btn_vccInclude.Click += new System.EventHandler(this.btn_vccInclude_Click);
            // 
            // txt_vccCount
            // 
            this.txt_vccCount.Location = new System.Drawing.Point(100, 390);
            this.txt_vccCount.Name = "txt_vccCount";
            this.txt_vccCount.ReadOnly = true;
            this.txt_vccCount.Size = new System.Drawing.Size(73, 20);
            this.txt_vccCount.TabIndex = 6;
            // 
            // btn_vccCount
            // 
            this.btn_vccCount.ImageList = this.imageList1;
            this.btn_vccCount.Location = new System.Drawing.Point(16, 388);
            this.btn_vccCount.Name = "btn_vccCount";
            this.btn_vccCount.Size = new System.Drawing.Size(81, 24);
            this.btn_vccCount.TabIndex = 5;
            this.btn_vccCount.Text = "Get Count";
            this.btn_vccCount.UseVisualStyleBackColor = true;
            this.btn_vccCount.Click += new System.EventHandler(this.btn_vccCount_Click);
            // 
            // tvw_VCC
            // 
            this.tvw_VCC.AllowDrop = true;
            this.tvw_VCC.ImageIndex = 0;
            this.tvw_VCC.ImageList = this.imageList1;
            this.tvw_VCC.Location = new System.Drawing.Point(3, 16);
            this.tvw_VCC.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.tvw_VCC.Name = "tvw_VCC";
            this.tvw_VCC.SelectedImageIndex = 0;
            this.tvw_VCC.Size = new System.Drawing.Size(363, 230);
            this.tvw_VCC.TabIndex = 0;
            this.tvw_VCC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_VCC_MouseDown);
            this.tvw_VCC.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_VCC_DragEnter);
            this.tvw_VCC.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_VCC_ItemDrag);
            // 
            // lbl_vcc_EnterCode
            // 
            this.lbl_vcc_EnterCode.Location = new System.Drawing.Point(180, 390);
            this.lbl_vcc_EnterCode.Name = "lbl_vcc_EnterCode";
            this.lbl_vcc_EnterCode.Size = new System.Drawing.Size(100, 13);
            this.lbl_vcc_EnterCode.TabIndex = 12;
            this.lbl_vcc_EnterCode.Text = "Enter Code";
            this.lbl_vcc_EnterCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_vccCode
            // 
            this.txt_vccCode.Location = new System.Drawing.Point(286, 390);
            this.txt_vccCode.Name = "txt_vccCode";
            this.txt_vccCode.Size = new System.Drawing.Size(72, 20);
            this.txt_vccCode.TabIndex = 11;
            // 
            // dg_VCC
            // 
            this.dg_VCC.AllowDrop = true;
            this.dg_VCC.CaptionText = "Selection Options";
            this.dg_VCC.DataMember = "";
            this.dg_VCC.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_VCC.Location = new System.Drawing.Point(6, 250);
            this.dg_VCC.Name = "dg_VCC";
            this.dg_VCC.ParentRowsVisible = false;
            this.dg_VCC.PreferredColumnWidth = 30;
            this.dg_VCC.PreferredRowHeight = 24;
            this.dg_VCC.RowHeaderWidth = 10;
            this.dg_VCC.Size = new System.Drawing.Size(360, 131);
            this.dg_VCC.TabIndex = 10;
            this.dg_VCC.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_VCC_DragEnter);
            this.dg_VCC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_VCC_MouseDown);
            // 
            // btn_vccClear
            // 
            this.btn_vccClear.ImageList = this.imageList1;
            this.btn_vccClear.Location = new System.Drawing.Point(16, 445);
            this.btn_vccClear.Name = "btn_vccClear";
            this.btn_vccClear.Size = new System.Drawing.Size(81, 24);
            this.btn_vccClear.TabIndex = 8;
            this.btn_vccClear.Text = "Clear";
            this.btn_vccClear.UseVisualStyleBackColor = true;
            this.btn_vccClear.Click += new System.EventHandler(this.btn_vccClear_Click);
            // 
            // lbl_vcc_EnterRef
            // 
            this.lbl_vcc_EnterRef.Location = new System.Drawing.Point(10, 420);
            this.lbl_vcc_EnterRef.Name = "lbl_vcc_EnterRef";
            this.lbl_vcc_EnterRef.Size = new System.Drawing.Size(80, 13);
            this.lbl_vcc_EnterRef.TabIndex = 2;
            this.lbl_vcc_EnterRef.Text = "Enter Ref";
            this.lbl_vcc_EnterRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_vccDescription
            // 
            this.txt_vccDescription.Location = new System.Drawing.Point(100, 420);
            this.txt_vccDescription.Name = "txt_vccDescription";
            this.txt_vccDescription.Size = new System.Drawing.Size(258, 20);
            this.txt_vccDescription.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.btn_Down);
            this.groupBox1.Controls.Add(this.btn_Up);
            this.groupBox1.Controls.Add(this.dg_Include);
            this.groupBox1.Location = new System.Drawing.Point(376, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(717, 299);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Include";
            // 
            // btn_Down
            // 
            this.btn_Down.Image = ((System.Drawing.Image)(resources.GetObject("btn_Down.Image")));
            this.btn_Down.Location = new System.Drawing.Point(689, 106);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(22, 21);
            this.btn_Down.TabIndex = 2;
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // btn_Up
            // 
            this.btn_Up.Image = ((System.Drawing.Image)(resources.GetObject("btn_Up.Image")));
            this.btn_Up.Location = new System.Drawing.Point(689, 85);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.Size = new System.Drawing.Size(22, 22);
            this.btn_Up.TabIndex = 1;
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            // 
            // dg_Include
            // 
            this.dg_Include.AllowDrop = true;
            this.dg_Include.AllowUserToResizeRows = false;
            this.dg_Include.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Include.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.dg_Include.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Include.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.srno,
            this.Col_Output,
            this.col_Catg,
            this.col_Code,
            this.col_Description,
            this.col_Count,
            this.col_NCount,
            this.col_CumTotal,
            this.PcOutput,
            this.col_Selected,
            this.col_Datatype,
            this.col_FromVal,
            this.col_ToValue,
            this.col_sgValCode,
            this.col_Gross,
            this.col_CSC});
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_Include.DefaultCellStyle = dataGridViewCellStyle31;
            this.dg_Include.Location = new System.Drawing.Point(11, 19);
            this.dg_Include.MultiSelect = false;
            this.dg_Include.Name = "dg_Include";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle44.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle44.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle44.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Include.RowHeadersDefaultCellStyle = dataGridViewCellStyle44;
            this.dg_Include.RowHeadersWidth = 25;
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dg_Include.RowsDefaultCellStyle = dataGridViewCellStyle45;
            this.dg_Include.Size = new System.Drawing.Size(673, 263);
            this.dg_Include.TabIndex = 0;
            this.dg_Include.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Include_CellLeave);
            this.dg_Include.Leave += new System.EventHandler(this.dg_Include_Leave);
            this.dg_Include.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dg_Include_RowsAdded);
            this.dg_Include.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dg_Include_CellBeginEdit);
            this.dg_Include.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Include_CellEndEdit);
            this.dg_Include.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_Include_DragEnter);
            this.dg_Include.CurrentCellChanged += new System.EventHandler(this.dg_Include_CurrentCellChanged);
            this.dg_Include.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_Include_KeyDown);
            this.dg_Include.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dg_Include_RowsRemoved);
            // 
            // srno
            // 
            this.srno.FillWeight = 44.87078F;
            this.srno.HeaderText = "#";
            this.srno.Name = "srno";
            this.srno.ReadOnly = true;
            // 
            // Col_Output
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = false;
            this.Col_Output.DefaultCellStyle = dataGridViewCellStyle5;
            this.Col_Output.FalseValue = "0";
            this.Col_Output.HeaderText = "Output";
            this.Col_Output.Name = "Col_Output";
            this.Col_Output.TrueValue = "1";
            this.Col_Output.Visible = false;
            // 
            // col_Catg
            // 
            this.col_Catg.HeaderText = "Category";
            this.col_Catg.Name = "col_Catg";
            this.col_Catg.ReadOnly = true;
            this.col_Catg.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_Catg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_Catg.Visible = false;
            // 
            // col_Code
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.col_Code.DefaultCellStyle = dataGridViewCellStyle6;
            this.col_Code.FillWeight = 119.8691F;
            this.col_Code.HeaderText = "Code";
            this.col_Code.Name = "col_Code";
            this.col_Code.ReadOnly = true;
            // 
            // col_Description
            // 
            this.col_Description.FillWeight = 182.7411F;
            this.col_Description.HeaderText = "Description";
            this.col_Description.Name = "col_Description";
            this.col_Description.ReadOnly = true;
            // 
            // col_Count
            // 
            this.col_Count.FillWeight = 94.56936F;
            this.col_Count.HeaderText = "Gross Count";
            this.col_Count.Name = "col_Count";
            this.col_Count.ReadOnly = true;
            // 
            // col_NCount
            // 
            this.col_NCount.FillWeight = 91.71064F;
            this.col_NCount.HeaderText = "Net Count";
            this.col_NCount.Name = "col_NCount";
            this.col_NCount.ReadOnly = true;
            // 
            // col_CumTotal
            // 
            this.col_CumTotal.FillWeight = 88.52888F;
            this.col_CumTotal.HeaderText = "Running Total";
            this.col_CumTotal.Name = "col_CumTotal";
            this.col_CumTotal.ReadOnly = true;
            // 
            // PcOutput
            // 
            this.PcOutput.FillWeight = 72.85339F;
            this.PcOutput.HeaderText = "    %    Output";
            this.PcOutput.Name = "PcOutput";
            // 
            // col_Selected
            // 
            this.col_Selected.FillWeight = 84.98763F;
            this.col_Selected.HeaderText = "Selected";
            this.col_Selected.Name = "col_Selected";
            this.col_Selected.ReadOnly = true;
            // 
            // col_Datatype
            // 
            this.col_Datatype.HeaderText = "DataType";
            this.col_Datatype.Name = "col_Datatype";
            this.col_Datatype.ReadOnly = true;
            this.col_Datatype.Visible = false;
            // 
            // col_FromVal
            // 
            this.col_FromVal.HeaderText = "From Value";
            this.col_FromVal.Name = "col_FromVal";
            this.col_FromVal.ReadOnly = true;
            this.col_FromVal.Visible = false;
            // 
            // col_ToValue
            // 
            this.col_ToValue.HeaderText = "To Value";
            this.col_ToValue.Name = "col_ToValue";
            this.col_ToValue.ReadOnly = true;
            this.col_ToValue.Visible = false;
            // 
            // col_sgValCode
            // 
            this.col_sgValCode.HeaderText = "Sgval Code";
            this.col_sgValCode.Name = "col_sgValCode";
            this.col_sgValCode.ReadOnly = true;
            this.col_sgValCode.Visible = false;
            // 
            // col_Gross
            // 
            this.col_Gross.HeaderText = "Gross";
            this.col_Gross.Name = "col_Gross";
            this.col_Gross.ReadOnly = true;
            this.col_Gross.Visible = false;
            // 
            // col_CSC
            // 
            this.col_CSC.FillWeight = 119.8691F;
            this.col_CSC.HeaderText = "CSC";
            this.col_CSC.Name = "col_CSC";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.lbl_RecordsSelectedTotals);
            this.tabPage2.Controls.Add(this.btn_Home);
            this.tabPage2.Controls.Add(this.tvw_ADetails);
            this.tabPage2.Controls.Add(this.btn_OpenExist2);
            this.tabPage2.Controls.Add(this.pgb_NewTab2);
            this.tabPage2.Controls.Add(this.btn_Refresh_NewTab2);
            this.tabPage2.Controls.Add(this.btn_Quit_NewTab2);
            this.tabPage2.Controls.Add(this.lbl_Tvw_ADetails);
            this.tabPage2.Controls.Add(this.btn_ShowDetails);
            this.tabPage2.Controls.Add(this.lbl_RecordDetailsSelected);
            this.tabPage2.Controls.Add(this.dg_ADetails);
            this.tabPage2.Controls.Add(this.btn_Back);
            this.tabPage2.Controls.Add(this.btn_Next1);
            this.tabPage2.Controls.Add(this.grp_AdminSaveOption);
            this.tabPage2.Controls.Add(this.btn_Save);
            this.tabPage2.Controls.Add(this.txt_Save);
            this.tabPage2.Controls.Add(this.lbl_Save);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.btn_AddRow);
            this.tabPage2.Controls.Add(this.txt_URNCount);
            this.tabPage2.Controls.Add(this.lbl_SelectedURNCount);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1118, 654);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Attach Details";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lbl_RecordsSelectedTotals
            // 
            this.lbl_RecordsSelectedTotals.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_RecordsSelectedTotals.Location = new System.Drawing.Point(284, 526);
            this.lbl_RecordsSelectedTotals.Name = "lbl_RecordsSelectedTotals";
            this.lbl_RecordsSelectedTotals.Size = new System.Drawing.Size(176, 15);
            this.lbl_RecordsSelectedTotals.TabIndex = 30;
            this.lbl_RecordsSelectedTotals.Text = "Records Selected Totals";
            // 
            // btn_Home
            // 
            this.btn_Home.ForeColor = System.Drawing.Color.White;
            this.btn_Home.Image = ((System.Drawing.Image)(resources.GetObject("btn_Home.Image")));
            this.btn_Home.Location = new System.Drawing.Point(76, 613);
            this.btn_Home.Name = "btn_Home";
            this.btn_Home.Size = new System.Drawing.Size(33, 33);
            this.btn_Home.TabIndex = 40;
            this.btn_Home.UseVisualStyleBackColor = true;
            this.btn_Home.Click += new System.EventHandler(this.btn_Nav_Click);
            // 
            // tvw_ADetails
            // 
            this.tvw_ADetails.AllowDrop = true;
            this.tvw_ADetails.ImageIndex = 0;
            this.tvw_ADetails.ImageList = this.imageList1;
            this.tvw_ADetails.Location = new System.Drawing.Point(6, 25);
            this.tvw_ADetails.Name = "tvw_ADetails";
            this.tvw_ADetails.SelectedImageIndex = 0;
            this.tvw_ADetails.Size = new System.Drawing.Size(252, 583);
            this.tvw_ADetails.TabIndex = 0;
            this.tvw_ADetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_ADetails_MouseDown);
            this.tvw_ADetails.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_ADetails_DragEnter);
            this.tvw_ADetails.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_ADetails_ItemDrag);
            // 
            // btn_OpenExist2
            // 
            this.btn_OpenExist2.ForeColor = System.Drawing.Color.White;
            this.btn_OpenExist2.Image = ((System.Drawing.Image)(resources.GetObject("btn_OpenExist2.Image")));
            this.btn_OpenExist2.Location = new System.Drawing.Point(111, 614);
            this.btn_OpenExist2.Name = "btn_OpenExist2";
            this.btn_OpenExist2.Size = new System.Drawing.Size(33, 33);
            this.btn_OpenExist2.TabIndex = 39;
            this.btn_OpenExist2.UseVisualStyleBackColor = true;
            this.btn_OpenExist2.Click += new System.EventHandler(this.btn_OpenExist_Click);
            // 
            // pgb_NewTab2
            // 
            this.pgb_NewTab2.Location = new System.Drawing.Point(192, 621);
            this.pgb_NewTab2.Name = "pgb_NewTab2";
            this.pgb_NewTab2.Size = new System.Drawing.Size(211, 18);
            this.pgb_NewTab2.TabIndex = 38;
            this.pgb_NewTab2.Visible = false;
            // 
            // btn_Refresh_NewTab2
            // 
            this.btn_Refresh_NewTab2.ForeColor = System.Drawing.Color.White;
            this.btn_Refresh_NewTab2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Refresh_NewTab2.Image")));
            this.btn_Refresh_NewTab2.Location = new System.Drawing.Point(149, 614);
            this.btn_Refresh_NewTab2.Name = "btn_Refresh_NewTab2";
            this.btn_Refresh_NewTab2.Size = new System.Drawing.Size(33, 33);
            this.btn_Refresh_NewTab2.TabIndex = 25;
            this.btn_Refresh_NewTab2.UseVisualStyleBackColor = true;
            this.btn_Refresh_NewTab2.Click += new System.EventHandler(this.btn_Refresh_NewTab1_Click);
            // 
            // btn_Quit_NewTab2
            // 
            this.btn_Quit_NewTab2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Quit_NewTab2.ForeColor = System.Drawing.Color.White;
            this.btn_Quit_NewTab2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Quit_NewTab2.Image")));
            this.btn_Quit_NewTab2.Location = new System.Drawing.Point(40, 613);
            this.btn_Quit_NewTab2.Name = "btn_Quit_NewTab2";
            this.btn_Quit_NewTab2.Size = new System.Drawing.Size(33, 33);
            this.btn_Quit_NewTab2.TabIndex = 37;
            this.btn_Quit_NewTab2.UseVisualStyleBackColor = true;
            this.btn_Quit_NewTab2.Click += new System.EventHandler(this.btn_Quit_NewTab1_Click);
            // 
            // lbl_Tvw_ADetails
            // 
            this.lbl_Tvw_ADetails.BackColor = System.Drawing.Color.Gainsboro;
            this.lbl_Tvw_ADetails.Location = new System.Drawing.Point(6, 9);
            this.lbl_Tvw_ADetails.Name = "lbl_Tvw_ADetails";
            this.lbl_Tvw_ADetails.Size = new System.Drawing.Size(252, 13);
            this.lbl_Tvw_ADetails.TabIndex = 30;
            this.lbl_Tvw_ADetails.Text = "Attach Details Table/Column Selection";
            // 
            // btn_ShowDetails
            // 
            this.btn_ShowDetails.Image = ((System.Drawing.Image)(resources.GetObject("btn_ShowDetails.Image")));
            this.btn_ShowDetails.Location = new System.Drawing.Point(1044, 316);
            this.btn_ShowDetails.Name = "btn_ShowDetails";
            this.btn_ShowDetails.Size = new System.Drawing.Size(44, 28);
            this.btn_ShowDetails.TabIndex = 14;
            this.btn_ShowDetails.UseVisualStyleBackColor = true;
            this.btn_ShowDetails.Click += new System.EventHandler(this.btn_ShowDetails_Click);
            // 
            // lbl_RecordDetailsSelected
            // 
            this.lbl_RecordDetailsSelected.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_RecordDetailsSelected.Location = new System.Drawing.Point(284, 350);
            this.lbl_RecordDetailsSelected.Name = "lbl_RecordDetailsSelected";
            this.lbl_RecordDetailsSelected.Size = new System.Drawing.Size(463, 13);
            this.lbl_RecordDetailsSelected.TabIndex = 24;
            this.lbl_RecordDetailsSelected.Text = "Record Details Selected (Sample data only - not all records may be displayed )";
            this.lbl_RecordDetailsSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dg_ADetails
            // 
            this.dg_ADetails.AllowDrop = true;
            this.dg_ADetails.AllowSorting = false;
            this.dg_ADetails.CaptionText = "Data to Display";
            this.dg_ADetails.DataMember = "";
            this.dg_ADetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_ADetails.Location = new System.Drawing.Point(269, 36);
            this.dg_ADetails.Name = "dg_ADetails";
            this.dg_ADetails.ParentRowsVisible = false;
            this.dg_ADetails.Size = new System.Drawing.Size(820, 277);
            this.dg_ADetails.TabIndex = 11;
            this.dg_ADetails.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_ADetails_DragEnter);
            this.dg_ADetails.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dg_ADetails_MouseClick);
            this.dg_ADetails.Leave += new System.EventHandler(this.dg_ADetails_Leave);
            this.dg_ADetails.CurrentCellChanged += new System.EventHandler(this.dg_ADetails_CurrentCellChanged);
            this.dg_ADetails.MouseEnter += new System.EventHandler(this.dg_ADetails_MouseEnter);
            this.dg_ADetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_ADetails_MouseDown);
            this.dg_ADetails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dg_ADetails_KeyPress);
            this.dg_ADetails.Click += new System.EventHandler(this.dg_ADetails_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.ForeColor = System.Drawing.Color.White;
            this.btn_Back.Image = ((System.Drawing.Image)(resources.GetObject("btn_Back.Image")));
            this.btn_Back.Location = new System.Drawing.Point(5, 613);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(33, 33);
            this.btn_Back.TabIndex = 23;
            this.btn_Back.UseVisualStyleBackColor = true;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Next1
            // 
            this.btn_Next1.ForeColor = System.Drawing.Color.White;
            this.btn_Next1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next1.Image")));
            this.btn_Next1.Location = new System.Drawing.Point(1057, 611);
            this.btn_Next1.Name = "btn_Next1";
            this.btn_Next1.Size = new System.Drawing.Size(33, 33);
            this.btn_Next1.TabIndex = 22;
            this.btn_Next1.UseVisualStyleBackColor = true;
            this.btn_Next1.Click += new System.EventHandler(this.btn_Next1_Click);
            // 
            // grp_AdminSaveOption
            // 
            this.grp_AdminSaveOption.Controls.Add(this.rad_Public);
            this.grp_AdminSaveOption.Controls.Add(this.rad_Private);
            this.grp_AdminSaveOption.Location = new System.Drawing.Point(517, 612);
            this.grp_AdminSaveOption.Name = "grp_AdminSaveOption";
            this.grp_AdminSaveOption.Size = new System.Drawing.Size(147, 31);
            this.grp_AdminSaveOption.TabIndex = 21;
            this.grp_AdminSaveOption.TabStop = false;
            // 
            // rad_Public
            // 
            this.rad_Public.Checked = true;
            this.rad_Public.Location = new System.Drawing.Point(82, 10);
            this.rad_Public.Name = "rad_Public";
            this.rad_Public.Size = new System.Drawing.Size(54, 17);
            this.rad_Public.TabIndex = 1;
            this.rad_Public.TabStop = true;
            this.rad_Public.Text = "Public";
            this.rad_Public.UseVisualStyleBackColor = true;
            // 
            // rad_Private
            // 
            this.rad_Private.Location = new System.Drawing.Point(14, 10);
            this.rad_Private.Name = "rad_Private";
            this.rad_Private.Size = new System.Drawing.Size(58, 17);
            this.rad_Private.TabIndex = 0;
            this.rad_Private.Text = "Private";
            this.rad_Private.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.ForeColor = System.Drawing.Color.White;
            this.btn_Save.Image = ((System.Drawing.Image)(resources.GetObject("btn_Save.Image")));
            this.btn_Save.Location = new System.Drawing.Point(1018, 612);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(33, 33);
            this.btn_Save.TabIndex = 20;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // txt_Save
            // 
            this.txt_Save.Location = new System.Drawing.Point(670, 619);
            this.txt_Save.MaxLength = 250;
            this.txt_Save.Multiline = true;
            this.txt_Save.Name = "txt_Save";
            this.txt_Save.Size = new System.Drawing.Size(342, 20);
            this.txt_Save.TabIndex = 19;
            this.txt_Save.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Save_KeyPress);
            // 
            // lbl_Save
            // 
            this.lbl_Save.Location = new System.Drawing.Point(409, 623);
            this.lbl_Save.Name = "lbl_Save";
            this.lbl_Save.Size = new System.Drawing.Size(98, 15);
            this.lbl_Save.TabIndex = 18;
            this.lbl_Save.Text = "Save List As:";
            this.lbl_Save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox5
            // 
            this.groupBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox5.Controls.Add(this.dgv_SummaryInfo);
            this.groupBox5.Location = new System.Drawing.Point(263, 525);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(825, 82);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            // 
            // dgv_SummaryInfo
            // 
            this.dgv_SummaryInfo.AllowDrop = true;
            this.dgv_SummaryInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle46.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle46.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle46.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle46.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_SummaryInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle46;
            this.dgv_SummaryInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle47.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle47.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle47.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_SummaryInfo.DefaultCellStyle = dataGridViewCellStyle47;
            this.dgv_SummaryInfo.Location = new System.Drawing.Point(6, 20);
            this.dgv_SummaryInfo.Margin = new System.Windows.Forms.Padding(1);
            this.dgv_SummaryInfo.Name = "dgv_SummaryInfo";
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle48.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle48.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle48.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle48.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle48.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_SummaryInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle48;
            this.dgv_SummaryInfo.RowTemplate.ReadOnly = true;
            this.dgv_SummaryInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_SummaryInfo.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgv_SummaryInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv_SummaryInfo.Size = new System.Drawing.Size(815, 45);
            this.dgv_SummaryInfo.TabIndex = 0;
            this.dgv_SummaryInfo.Sorted += new System.EventHandler(this.dgv_SummaryInfo_Sorted);
            // 
            // groupBox4
            // 
            this.groupBox4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox4.Controls.Add(this.dgv_ShowDetails);
            this.groupBox4.Location = new System.Drawing.Point(263, 350);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(827, 176);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            // 
            // dgv_ShowDetails
            // 
            this.dgv_ShowDetails.AllowDrop = true;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle49.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle49.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle49.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_ShowDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle49;
            this.dgv_ShowDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle50.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle50.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle50.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_ShowDetails.DefaultCellStyle = dataGridViewCellStyle50;
            this.dgv_ShowDetails.Location = new System.Drawing.Point(6, 18);
            this.dgv_ShowDetails.Name = "dgv_ShowDetails";
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_ShowDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle51;
            this.dgv_ShowDetails.Size = new System.Drawing.Size(815, 153);
            this.dgv_ShowDetails.TabIndex = 0;
            this.dgv_ShowDetails.Sorted += new System.EventHandler(this.dgv_ShowDetails_Sorted);
            // 
            // btn_AddRow
            // 
            this.btn_AddRow.Location = new System.Drawing.Point(264, 8);
            this.btn_AddRow.Name = "btn_AddRow";
            this.btn_AddRow.Size = new System.Drawing.Size(62, 25);
            this.btn_AddRow.TabIndex = 12;
            this.btn_AddRow.Text = "Add Row";
            this.btn_AddRow.UseVisualStyleBackColor = true;
            this.btn_AddRow.Visible = false;
            this.btn_AddRow.Click += new System.EventHandler(this.btn_AddRow_Click);
            // 
            // txt_URNCount
            // 
            this.txt_URNCount.Enabled = false;
            this.txt_URNCount.Location = new System.Drawing.Point(988, 11);
            this.txt_URNCount.Name = "txt_URNCount";
            this.txt_URNCount.Size = new System.Drawing.Size(100, 20);
            this.txt_URNCount.TabIndex = 2;
            this.txt_URNCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_SelectedURNCount
            // 
            this.lbl_SelectedURNCount.Location = new System.Drawing.Point(852, 14);
            this.lbl_SelectedURNCount.Name = "lbl_SelectedURNCount";
            this.lbl_SelectedURNCount.Size = new System.Drawing.Size(130, 13);
            this.lbl_SelectedURNCount.TabIndex = 1;
            this.lbl_SelectedURNCount.Text = "Selected URN Count:";
            this.lbl_SelectedURNCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1118, 654);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Display SQL Report";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btn_Previous1);
            this.groupBox7.Controls.Add(this.rpt_SqlServer);
            this.groupBox7.Location = new System.Drawing.Point(19, 11);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1081, 626);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            // 
            // btn_Previous1
            // 
            this.btn_Previous1.Location = new System.Drawing.Point(956, 600);
            this.btn_Previous1.Name = "btn_Previous1";
            this.btn_Previous1.Size = new System.Drawing.Size(69, 25);
            this.btn_Previous1.TabIndex = 1;
            this.btn_Previous1.Text = "Back";
            this.btn_Previous1.UseVisualStyleBackColor = true;
            this.btn_Previous1.Click += new System.EventHandler(this.btn_Previous1_Click);
            // 
            // rpt_SqlServer
            // 
            this.rpt_SqlServer.Location = new System.Drawing.Point(7, 12);
            this.rpt_SqlServer.Name = "rpt_SqlServer";
            this.rpt_SqlServer.Size = new System.Drawing.Size(943, 656);
            this.rpt_SqlServer.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.AutoScroll = true;
            this.tabPage4.Controls.Add(this.groupBox8);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1118, 654);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Select Existing List";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox8.Controls.Add(this.btn_Home_OpenExist);
            this.groupBox8.Controls.Add(this.btn_New);
            this.groupBox8.Controls.Add(this.btn_Quit_Exist);
            this.groupBox8.Controls.Add(this.txt_RefreshedDataWarning);
            this.groupBox8.Controls.Add(this.btn_Overwrite);
            this.groupBox8.Controls.Add(this.lbl_NoOfRecords);
            this.groupBox8.Controls.Add(this.txt_NoOfRecords);
            this.groupBox8.Controls.Add(this.grp_SaveOptions_Exist);
            this.groupBox8.Controls.Add(this.pgb_Status);
            this.groupBox8.Controls.Add(this.txt_Save_Exist);
            this.groupBox8.Controls.Add(this.btn_Back_OpenExist);
            this.groupBox8.Controls.Add(this.btn_Next_OpenExist);
            this.groupBox8.Controls.Add(this.btn_SaveAs);
            this.groupBox8.Controls.Add(this.btn_Delete);
            this.groupBox8.Controls.Add(this.btn_RefreshData);
            this.groupBox8.Controls.Add(this.lbl_SavedCampaignLists);
            this.groupBox8.Controls.Add(this.dd_SavedResults);
            this.groupBox8.Controls.Add(this.dgv_OpenExist);
            this.groupBox8.Location = new System.Drawing.Point(8, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(1104, 648);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            // 
            // btn_Home_OpenExist
            // 
            this.btn_Home_OpenExist.ForeColor = System.Drawing.Color.White;
            this.btn_Home_OpenExist.Image = ((System.Drawing.Image)(resources.GetObject("btn_Home_OpenExist.Image")));
            this.btn_Home_OpenExist.Location = new System.Drawing.Point(81, 600);
            this.btn_Home_OpenExist.Name = "btn_Home_OpenExist";
            this.btn_Home_OpenExist.Size = new System.Drawing.Size(33, 33);
            this.btn_Home_OpenExist.TabIndex = 14;
            this.btn_Home_OpenExist.UseVisualStyleBackColor = true;
            this.btn_Home_OpenExist.Click += new System.EventHandler(this.btn_Nav_Click);
            // 
            // btn_New
            // 
            this.btn_New.AccessibleDescription = "Create New List";
            this.btn_New.ForeColor = System.Drawing.Color.White;
            this.btn_New.Image = ((System.Drawing.Image)(resources.GetObject("btn_New.Image")));
            this.btn_New.Location = new System.Drawing.Point(46, 600);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(33, 33);
            this.btn_New.TabIndex = 37;
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Quit_Exist
            // 
            this.btn_Quit_Exist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Quit_Exist.ForeColor = System.Drawing.Color.White;
            this.btn_Quit_Exist.Image = ((System.Drawing.Image)(resources.GetObject("btn_Quit_Exist.Image")));
            this.btn_Quit_Exist.Location = new System.Drawing.Point(116, 600);
            this.btn_Quit_Exist.Name = "btn_Quit_Exist";
            this.btn_Quit_Exist.Size = new System.Drawing.Size(33, 33);
            this.btn_Quit_Exist.TabIndex = 36;
            this.btn_Quit_Exist.UseVisualStyleBackColor = true;
            this.btn_Quit_Exist.Click += new System.EventHandler(this.btn_Quit_NewTab1_Click);
            // 
            // txt_RefreshedDataWarning
            // 
            this.txt_RefreshedDataWarning.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.txt_RefreshedDataWarning.ForeColor = System.Drawing.SystemColors.Info;
            this.txt_RefreshedDataWarning.Location = new System.Drawing.Point(375, 610);
            this.txt_RefreshedDataWarning.Multiline = true;
            this.txt_RefreshedDataWarning.Name = "txt_RefreshedDataWarning";
            this.txt_RefreshedDataWarning.Size = new System.Drawing.Size(343, 21);
            this.txt_RefreshedDataWarning.TabIndex = 35;
            this.txt_RefreshedDataWarning.Text = "Refreshed Data. You will loose it unless you save it! ";
            this.txt_RefreshedDataWarning.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btn_Overwrite
            // 
            this.btn_Overwrite.Font = new System.Drawing.Font("Arial Narrow", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Overwrite.Image = ((System.Drawing.Image)(resources.GetObject("btn_Overwrite.Image")));
            this.btn_Overwrite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Overwrite.Location = new System.Drawing.Point(527, 43);
            this.btn_Overwrite.Name = "btn_Overwrite";
            this.btn_Overwrite.Size = new System.Drawing.Size(33, 33);
            this.btn_Overwrite.TabIndex = 34;
            this.btn_Overwrite.Text = "Overwrite";
            this.btn_Overwrite.UseVisualStyleBackColor = true;
            this.btn_Overwrite.Click += new System.EventHandler(this.btn_Overwrite_Click);
            // 
            // lbl_NoOfRecords
            // 
            this.lbl_NoOfRecords.Location = new System.Drawing.Point(1013, 35);
            this.lbl_NoOfRecords.Name = "lbl_NoOfRecords";
            this.lbl_NoOfRecords.Size = new System.Drawing.Size(76, 13);
            this.lbl_NoOfRecords.TabIndex = 32;
            this.lbl_NoOfRecords.Text = "No of Records";
            // 
            // txt_NoOfRecords
            // 
            this.txt_NoOfRecords.Location = new System.Drawing.Point(1015, 49);
            this.txt_NoOfRecords.Name = "txt_NoOfRecords";
            this.txt_NoOfRecords.Size = new System.Drawing.Size(72, 20);
            this.txt_NoOfRecords.TabIndex = 31;
            this.txt_NoOfRecords.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grp_SaveOptions_Exist
            // 
            this.grp_SaveOptions_Exist.Controls.Add(this.radioButton3);
            this.grp_SaveOptions_Exist.Controls.Add(this.radioButton4);
            this.grp_SaveOptions_Exist.Location = new System.Drawing.Point(10, 6);
            this.grp_SaveOptions_Exist.Name = "grp_SaveOptions_Exist";
            this.grp_SaveOptions_Exist.Size = new System.Drawing.Size(122, 33);
            this.grp_SaveOptions_Exist.TabIndex = 30;
            this.grp_SaveOptions_Exist.TabStop = false;
            // 
            // radioButton3
            // 
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(67, 11);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(54, 17);
            this.radioButton3.TabIndex = 1;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Public";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(6, 10);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(58, 17);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.Text = "Private";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // pgb_Status
            // 
            this.pgb_Status.Location = new System.Drawing.Point(626, 51);
            this.pgb_Status.Name = "pgb_Status";
            this.pgb_Status.Size = new System.Drawing.Size(385, 18);
            this.pgb_Status.TabIndex = 11;
            this.pgb_Status.Visible = false;
            // 
            // txt_Save_Exist
            // 
            this.txt_Save_Exist.Location = new System.Drawing.Point(154, 16);
            this.txt_Save_Exist.Name = "txt_Save_Exist";
            this.txt_Save_Exist.Size = new System.Drawing.Size(367, 20);
            this.txt_Save_Exist.TabIndex = 10;
            // 
            // btn_Back_OpenExist
            // 
            this.btn_Back_OpenExist.ForeColor = System.Drawing.Color.White;
            this.btn_Back_OpenExist.Image = ((System.Drawing.Image)(resources.GetObject("btn_Back_OpenExist.Image")));
            this.btn_Back_OpenExist.Location = new System.Drawing.Point(10, 600);
            this.btn_Back_OpenExist.Name = "btn_Back_OpenExist";
            this.btn_Back_OpenExist.Size = new System.Drawing.Size(33, 33);
            this.btn_Back_OpenExist.TabIndex = 9;
            this.btn_Back_OpenExist.UseVisualStyleBackColor = true;
            this.btn_Back_OpenExist.Click += new System.EventHandler(this.btn_Back_OpenExist_Click);
            // 
            // btn_Next_OpenExist
            // 
            this.btn_Next_OpenExist.ForeColor = System.Drawing.Color.White;
            this.btn_Next_OpenExist.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_OpenExist.Image")));
            this.btn_Next_OpenExist.Location = new System.Drawing.Point(1055, 600);
            this.btn_Next_OpenExist.Name = "btn_Next_OpenExist";
            this.btn_Next_OpenExist.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_OpenExist.TabIndex = 8;
            this.btn_Next_OpenExist.UseVisualStyleBackColor = true;
            this.btn_Next_OpenExist.Click += new System.EventHandler(this.btn_Next1_Click);
            // 
            // btn_SaveAs
            // 
            this.btn_SaveAs.Font = new System.Drawing.Font("Arial Narrow", 3.75F);
            this.btn_SaveAs.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("btn_SaveAs.Image")));
            this.btn_SaveAs.Location = new System.Drawing.Point(527, 11);
            this.btn_SaveAs.Name = "btn_SaveAs";
            this.btn_SaveAs.Size = new System.Drawing.Size(33, 33);
            this.btn_SaveAs.TabIndex = 7;
            this.btn_SaveAs.UseVisualStyleBackColor = true;
            this.btn_SaveAs.Click += new System.EventHandler(this.btn_SaveAs_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_Delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_Delete.Image")));
            this.btn_Delete.Location = new System.Drawing.Point(559, 43);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(33, 33);
            this.btn_Delete.TabIndex = 6;
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_RefreshData
            // 
            this.btn_RefreshData.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_RefreshData.Image = ((System.Drawing.Image)(resources.GetObject("btn_RefreshData.Image")));
            this.btn_RefreshData.Location = new System.Drawing.Point(559, 11);
            this.btn_RefreshData.Name = "btn_RefreshData";
            this.btn_RefreshData.Size = new System.Drawing.Size(33, 33);
            this.btn_RefreshData.TabIndex = 5;
            this.btn_RefreshData.UseVisualStyleBackColor = true;
            this.btn_RefreshData.Click += new System.EventHandler(this.btn_RefreshData_Click);
            // 
            // lbl_SavedCampaignLists
            // 
            this.lbl_SavedCampaignLists.Location = new System.Drawing.Point(9, 48);
            this.lbl_SavedCampaignLists.Name = "lbl_SavedCampaignLists";
            this.lbl_SavedCampaignLists.Size = new System.Drawing.Size(139, 19);
            this.lbl_SavedCampaignLists.TabIndex = 2;
            this.lbl_SavedCampaignLists.Text = "Saved Campaign Lists:";
            // 
            // dd_SavedResults
            // 
            this.dd_SavedResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_SavedResults.FormattingEnabled = true;
            this.dd_SavedResults.Location = new System.Drawing.Point(154, 46);
            this.dd_SavedResults.Name = "dd_SavedResults";
            this.dd_SavedResults.Size = new System.Drawing.Size(368, 21);
            this.dd_SavedResults.TabIndex = 1;
            this.dd_SavedResults.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dd_SavedResults_MouseClick);
            if (Type.GetType("Mono.Runtime") != null) this.dd_SavedResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dd_SavedResults_MouseClick);
            this.dd_SavedResults.SelectedIndexChanged += new System.EventHandler(this.dd_SavedResults_SelectedIndexChanged);
            // 
            // dgv_OpenExist
            // 
            this.dgv_OpenExist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_OpenExist.Location = new System.Drawing.Point(10, 82);
            this.dgv_OpenExist.Name = "dgv_OpenExist";
            this.dgv_OpenExist.Size = new System.Drawing.Size(1077, 511);
            this.dgv_OpenExist.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(261, 498);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 24);
            this.button1.TabIndex = 9;
            this.button1.Text = "Add to Exclude";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btn_vccExclude_Click);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(168, 498);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(85, 24);
            this.button2.TabIndex = 8;
            this.button2.Text = "Add to Include";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btn_vccInclude_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(67, 445);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(73, 20);
            this.textBox1.TabIndex = 6;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(10, 440);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(55, 24);
            this.button3.TabIndex = 5;
            this.button3.Text = "Count";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.btn_vccCount_Click);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.LineColor = System.Drawing.Color.Empty;
            this.treeView1.Location = new System.Drawing.Point(3, 16);
            this.treeView1.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(363, 278);
            this.treeView1.TabIndex = 0;
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_VCC_MouseDown);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_VCC_DragEnter);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_VCC_ItemDrag);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(180, 400);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(100, 13);
            this.Label1.TabIndex = 12;
            this.Label1.Text = "Enter Code";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(285, 445);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(72, 20);
            this.textBox2.TabIndex = 11;
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowDrop = true;
            this.dataGrid1.CaptionText = "Selection Options";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(11, 300);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ParentRowsVisible = false;
            this.dataGrid1.PreferredRowHeight = 24;
            this.dataGrid1.RowHeaderWidth = 10;
            this.dataGrid1.Size = new System.Drawing.Size(348, 131);
            this.dataGrid1.TabIndex = 10;
            this.dataGrid1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_VCC_DragEnter);
            this.dataGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_VCC_MouseDown);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(16, 503);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(94, 24);
            this.button4.TabIndex = 8;
            this.button4.Text = "Clear";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.btn_vccClear_Click);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(10, 420);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(80, 13);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Enter Ref";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(112, 482);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(245, 20);
            this.textBox3.TabIndex = 3;
            // 
            // frm_CreateNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1133, 662);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_CreateNew";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElleDex";
            this.Load += new System.EventHandler(this.frm_CreateNew_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_CreateNew_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Exclude)).EndInit();
            this.grp_SourceOptions.ResumeLayout(false);
            this.grp_SgmtCategory.ResumeLayout(false);
            this.grp_Import.ResumeLayout(false);
            this.grp_Import.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Match)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NonMatch)).EndInit();
            this.grp_SgmtGroup.ResumeLayout(false);
            this.grp_Drilldown.ResumeLayout(false);
            this.grp_Drilldown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_DrillDown)).EndInit();
            this.grp_SgmtValue.ResumeLayout(false);
            this.grp_SgmtValue.PerformLayout();
            this.grp_SgmtValDate.ResumeLayout(false);
            this.grp_SgmtValueFields.ResumeLayout(false);
            this.grp_SgmtValueFields.PerformLayout();
            this.grp_VCC.ResumeLayout(false);
            this.grp_VCC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_VCC)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Include)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_ADetails)).EndInit();
            this.grp_AdminSaveOption.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SummaryInfo)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ShowDetails)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.grp_SaveOptions_Exist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_OpenExist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal TabControl tabControl1;
        internal TabPage tabPage1;
        private GroupBox groupBox2;
        private Button btn_Nav;
        /// <summary>
        /// Next and Print start disabled, and so do the Include and Exclude buttons of the
        /// drilldown, value and combination panels.
        /// </summary>
        private Button btn_Next;
        internal Button btn_CumCount;
        private Button btn_OpenExist;
        /// <summary>
        /// Of its eight columns only Code, Description and Gross Count show. Category, DataType,
        /// From Value, To Value and Sgval Code are hidden but still travel with each excluded row.
        /// </summary>
        internal DataGridView dg_Exclude;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private GroupBox grp_SourceOptions;
        private RadioButton rad_ImportCompare;
        private RadioButton rad_Drilldown;
        private RadioButton rad_SegmentationByValue;
        private RadioButton rad_VCC;
        private RadioButton rad_SegmentationByGroup;
        /// <summary>
        /// Category Codes starts checked, so the category panel is the default source, while
        /// Grouped Codes starts disabled and hidden.
        /// </summary>
        private RadioButton rad_SegmentationbyCategory;
        private GroupBox grp_SgmtCategory;
        private ImageList imageList1;
        private GroupBox grp_Import;
        private Button btn_ImportExcl;
        private TextBox txt_ImportExclDescription;
        private Label lbl_Imp_Desc2;
        private Button btn_ImportInclude;
        private TextBox txt_ImportInclDescrtiption;
        private Label lbl_Imp_Desc1;
        private Label lbl_Match;
        private DataGridView dgv_Match;
        private Label lbl_NonMatch;
        private DataGridView dgv_NonMatch;
        private GroupBox grp_SgmtGroup;
        private GroupBox grp_Drilldown;
        private Label lbl_DD_EnterCode;
        private TextBox txt_DDCode;
        private DataGrid dg_DrillDown;
        private Button btn_DDClear;
        private Button btn_DDInclude;
        private Label lbl_DD_EnterRef;
        private TextBox txt_DDDescription;
        private Button btn_DDExclude;
        private TextBox txt_DDCount;
        private Button btn_DDCount;
        private GroupBox grp_SgmtValue;
        private Button btn_SgmtValExclude;
        private Button btn_SgmtValInclude;
        private TextBox txt_SgvalCount;
        private Button btn_SgmtValCount;
        private GroupBox grp_SgmtValDate;
        private Label lbl_DateTo;
        private Label lbl_DateFrom;
        private CheckBox chk_SgValDtTo;
        private CheckBox chk_SgmtValDtFrom;
        private ComboBox cmb_SgvalDateTo;
        private ComboBox cmb_SgvalDateFrom;
        private DateTimePicker dtp_SgvalDateTo;
        /// <summary>
        /// Both date pickers display values as yyyy-MM-dd; this sets the display format only, and
        /// Value is still a DateTime.
        /// </summary>
        private DateTimePicker dtp_SgvalDateFrom;
        private GroupBox grp_SgmtValueFields;
        private Label lbl_ValueTo;
        private Label lbl_ValueFrom;
        private TextBox txt_SgmtValTo;
        private TextBox txt_SgmtValFrom;
        private Button btn_Print;
        private Button btn_Quit_NewTab1;
        private ProgressBar pgb_NewTab1;
        private Button btn_Refresh_NewTab1;        
        private GroupBox grp_VCC;
        private Button btn_vccExclude;
        private Button btn_vccInclude;
        private TextBox txt_vccCount;
        private Button btn_vccCount;
        private Label lbl_vcc_EnterCode;
        private TextBox txt_vccCode;
        private DataGrid dg_VCC;
        private Button btn_vccClear;
        private Label lbl_vcc_EnterRef;
        private TextBox txt_vccDescription;
        private CheckBox chk_SgValTo;
        private CheckBox chk_SgValFrom;
        private ComboBox cmb_SgvalOpr2;
        /// <summary>
        /// These two operator lists, like the two date-operator lists, are drop-down-only with the
        /// items blank, &gt;, &lt;, =, &gt;= and &lt;=. The Text their TextChanged handlers read is
        /// therefore one of those six strings.
        /// </summary>
        private ComboBox cmb_SgvalOpr1;
        private GroupBox groupBox1;
        private Button btn_Down;
        private Button btn_Up;
        /// <summary>
        /// Sixteen columns: #, Code, Description, Gross Count, Net Count, Running Total, % Output,
        /// Selected and CSC show, while Output, Category, DataType, From Value, To Value, Sgval
        /// Code and Gross are hidden. Only % Output, CSC and the hidden Output column lack
        /// ReadOnly. The Output check box stores the strings "1" and "0", and a null cell shows as
        /// unchecked.
        /// </summary>
        internal DataGridView dg_Include;
        private TabPage tabPage2;
        private Label lbl_RecordsSelectedTotals;
        private Button btn_Home;
        private Button btn_OpenExist2;
        private ProgressBar pgb_NewTab2;
        private Button btn_Refresh_NewTab2;
        private Button btn_Quit_NewTab2;
        private Label lbl_Tvw_ADetails;
        internal Button btn_ShowDetails;
        private Label lbl_RecordDetailsSelected;
        private DataGrid dg_ADetails;
        private Button btn_Back;
        private Button btn_Next1;
        private GroupBox grp_AdminSaveOption;
        /// <summary>
        /// Public starts checked, as does its twin radioButton3 on the saved-list page.
        /// </summary>
        private RadioButton rad_Public;
        private RadioButton rad_Private;
        internal Button btn_Save;
        /// <summary>
        /// The list name is capped at 250 characters; the box is multiline but only 20 pixels high.
        /// </summary>
        internal TextBox txt_Save;
        private Label lbl_Save;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private DataGridView dgv_ShowDetails;
        private Button btn_AddRow;
        private TextBox txt_URNCount;
        private Label lbl_SelectedURNCount;
        private TabPage tabPage3;
        private GroupBox groupBox7;
        internal TabPage tabPage4;
        private GroupBox groupBox8;
        private Label lbl_SavedCampaignLists;
        /// <summary>
        /// The list is drop-down-only. Under Mono, detected by Type.GetType("Mono.Runtime")
        /// returning a type, MouseDown is also routed to the MouseClick handler, so that handler
        /// can run on a press as well as on a click.
        /// </summary>
        private ComboBox dd_SavedResults;
        private DataGridView dgv_OpenExist;
        private Button btn_Back_OpenExist;
        private Button btn_Next_OpenExist;
        private Button btn_SaveAs;
        private Button btn_Delete;
        private Button btn_RefreshData;
        private ProgressBar pgb_Status;
        private TextBox txt_Save_Exist;
        private Button btn_Previous1;
        private Button button1;
        private Button button2;
        private TextBox textBox1;
        private Button button3;
        private TreeView treeView1;
        private Label Label1;
        private TextBox textBox2;
        private DataGrid dataGrid1;
        private Button button4;
        private Label Label2;
        private TextBox textBox3;
        private ReportViewer rpt_SqlServer;
        private Label lbl_NoOfRecords;
        private TextBox txt_NoOfRecords;
        private GroupBox grp_SaveOptions_Exist;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private SaveFileDialog saveFileDialog1;
        private Button btn_Overwrite;
        private TextBox txt_RefreshedDataWarning;
        private ProgressBar pgb_NewTab3;
        /// <summary>
        /// Shares btn_Quit_NewTab1_Click with both quit buttons of the new-list tabs.
        /// </summary>
        private Button btn_Quit_Exist;
        private Button btn_New;
        private TreeView tvw_ADetails;
        private DataGridView dgv_SummaryInfo;
        private TreeView tvw_VCC;
        /// <summary>
        /// Unlike the other trees, which serve as drag sources, this one shows check boxes and
        /// keeps its selection highlighted when focus moves away.
        /// </summary>
        private TreeView tvw_SgmtValue;
        private TreeView tvw_Drilldown;
        private TreeView tvw_SgmtGroup;
        private TreeView tvw_SgmtCategory;
        private ProgressBar pgb_NewTab4;
        private Label lbl_RefreshingData;
        /// <summary>
        /// Shares btn_Nav_Click with btn_Nav and btn_Home, and btn_Next_OpenExist reuses
        /// btn_Next1_Click. Editing a shared handler changes every button bound to it.
        /// </summary>
        private Button btn_Home_OpenExist;

    }
}
