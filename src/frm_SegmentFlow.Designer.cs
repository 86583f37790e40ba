namespace ElleDex
{
    partial class frm_SegmentFlow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SegmentFlow));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.cmb_CPlanner = new System.Windows.Forms.ComboBox();
            this.btnChartPrevious = new System.Windows.Forms.Button();
            this.grp_URN = new System.Windows.Forms.GroupBox();
            this.Tvw_URN = new System.Windows.Forms.TreeView();
            this.grp_Resources = new System.Windows.Forms.GroupBox();
            this.Tvw_Resources = new System.Windows.Forms.TreeView();
            this.grp_Activity = new System.Windows.Forms.GroupBox();
            this.tvw_Activity = new System.Windows.Forms.TreeView();
            this.grp_Code = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Tvw_Lsc = new System.Windows.Forms.TreeView();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.dtp_CPCalStartdate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dgv_Calendar = new System.Windows.Forms.DataGridView();
            this.grp_AddTask = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.btn_CPCancel = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.btn_CPSaveTask = new System.Windows.Forms.Button();
            this.txt_CPTaskDesc = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txt_CPTaskName = new System.Windows.Forms.TextBox();
            this.txt_CPEffort = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Tab_CPGeneral = new System.Windows.Forms.TabControl();
            this.tabPage_CPGeneral = new System.Windows.Forms.TabPage();
            this.DTP_CPDeadline = new System.Windows.Forms.DateTimePicker();
            this.DTP_CPEndDate = new System.Windows.Forms.DateTimePicker();
            this.DTP_CPStartDate = new System.Windows.Forms.DateTimePicker();
            this.txt_CPPriority = new System.Windows.Forms.TextBox();
            this.txt_CPCompletion = new System.Windows.Forms.TextBox();
            this.txt_CPDuration = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.TabPage_CPResource = new System.Windows.Forms.TabPage();
            this.dg_CPResources = new System.Windows.Forms.DataGridView();
            this.Resources = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage_CPNotes = new System.Windows.Forms.TabPage();
            this.txt_CPNotes = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txt_CPDependencies = new System.Windows.Forms.TextBox();
            this.grp_INEX = new System.Windows.Forms.GroupBox();
            this.Tvw_InEx = new System.Windows.Forms.TreeView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_Main_Previous = new System.Windows.Forms.Button();
            this.rad_Main_ALRelation = new System.Windows.Forms.RadioButton();
            this.rad_Main_CP = new System.Windows.Forms.RadioButton();
            this.rad_Main_AC = new System.Windows.Forms.RadioButton();
            this.rad_Main_LTJ = new System.Windows.Forms.RadioButton();
            this.rad_Main_DSM = new System.Windows.Forms.RadioButton();
            this.btn_Next = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rad_No = new System.Windows.Forms.RadioButton();
            this.rad_Yes = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpEditLock = new System.Windows.Forms.GroupBox();
            this.rad_EditAnotherCode = new System.Windows.Forms.RadioButton();
            this.rad_LockforEdit = new System.Windows.Forms.RadioButton();
            this.btn_Previous1 = new System.Windows.Forms.Button();
            this.grp_Add = new System.Windows.Forms.GroupBox();
            this.btn_NewLscCode = new System.Windows.Forms.Button();
            this.cmb_LscCode = new System.Windows.Forms.ComboBox();
            this.btn_New = new System.Windows.Forms.Button();
            this.txt_Description = new System.Windows.Forms.TextBox();
            this.cmb_Category = new System.Windows.Forms.ComboBox();
            this.txt_Code = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblCat = new System.Windows.Forms.Label();
            this.txt_Category = new System.Windows.Forms.TextBox();
            this.Grp_AddEdit = new System.Windows.Forms.GroupBox();
            this.rad_Delete = new System.Windows.Forms.RadioButton();
            this.rad_Edit = new System.Windows.Forms.RadioButton();
            this.rad_Add = new System.Windows.Forms.RadioButton();
            this.grp_Include = new System.Windows.Forms.GroupBox();
            this.dgv_Include = new System.Windows.Forms.DataGridView();
            this.col_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Criteria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grp_Exclude = new System.Windows.Forms.GroupBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Count = new System.Windows.Forms.Button();
            this.txt_Criteria = new System.Windows.Forms.TextBox();
            this.txt_GetCount = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dgv_Exclude = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grp_SourceOptions = new System.Windows.Forms.GroupBox();
            this.rad_LTJCodeCreate = new System.Windows.Forms.RadioButton();
            this.rad_Drilldown = new System.Windows.Forms.RadioButton();
            this.rad_SegmentationByValue = new System.Windows.Forms.RadioButton();
            this.rad_VCC = new System.Windows.Forms.RadioButton();
            this.rad_SegmentationbyCategory = new System.Windows.Forms.RadioButton();
            this.btn_Next1 = new System.Windows.Forms.Button();
            this.grp_Delete = new System.Windows.Forms.GroupBox();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_Cancel1 = new System.Windows.Forms.Button();
            this.dgv_Delete = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grp_ADetails = new System.Windows.Forms.GroupBox();
            this.grp_SgmtCategory = new System.Windows.Forms.GroupBox();
            this.tvw_SgmtCategory = new System.Windows.Forms.TreeView();
            this.grp_LTJ = new System.Windows.Forms.GroupBox();
            this.dg_LTJ = new System.Windows.Forms.DataGrid();
            this.btnLTJInclude = new System.Windows.Forms.Button();
            this.btnLTJExclude = new System.Windows.Forms.Button();
            this.txtLTJCount = new System.Windows.Forms.TextBox();
            this.btnLTJCount = new System.Windows.Forms.Button();
            this.tvw_LTJ = new System.Windows.Forms.TreeView();
            this.grp_Drilldown = new System.Windows.Forms.GroupBox();
            this.dg_DrillDown = new System.Windows.Forms.DataGrid();
            this.btn_DDInclude = new System.Windows.Forms.Button();
            this.btn_DDExclude = new System.Windows.Forms.Button();
            this.txt_DDCount = new System.Windows.Forms.TextBox();
            this.btn_DDCount = new System.Windows.Forms.Button();
            this.tvw_Drilldown = new System.Windows.Forms.TreeView();
            this.grp_SgmtValue = new System.Windows.Forms.GroupBox();
            this.btn_SgmtValExclude = new System.Windows.Forms.Button();
            this.btn_SgmtValInclude = new System.Windows.Forms.Button();
            this.txt_SgvalCount = new System.Windows.Forms.TextBox();
            this.btn_SgmtValCount = new System.Windows.Forms.Button();
            this.tvw_SgmtValue = new System.Windows.Forms.TreeView();
            this.grp_SgmtValueFields = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_SgmtValTo = new System.Windows.Forms.TextBox();
            this.txt_SgmtValFrom = new System.Windows.Forms.TextBox();
            this.chk_SgValTo = new System.Windows.Forms.CheckBox();
            this.chk_SgValFrom = new System.Windows.Forms.CheckBox();
            this.cmb_SgvalOpr2 = new System.Windows.Forms.ComboBox();
            this.cmb_SgvalOpr1 = new System.Windows.Forms.ComboBox();
            this.grp_SgmtValDate = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chk_SgValDtTo = new System.Windows.Forms.CheckBox();
            this.chk_SgmtValDtFrom = new System.Windows.Forms.CheckBox();
            this.cmb_SgvalDateTo = new System.Windows.Forms.ComboBox();
            this.cmb_SgvalDateFrom = new System.Windows.Forms.ComboBox();
            this.dtp_SgvalDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtp_SgvalDateFrom = new System.Windows.Forms.DateTimePicker();
            this.grp_VCC = new System.Windows.Forms.GroupBox();
            this.btn_vccExclude = new System.Windows.Forms.Button();
            this.btn_vccInclude = new System.Windows.Forms.Button();
            this.txt_vccCount = new System.Windows.Forms.TextBox();
            this.btn_vccCount = new System.Windows.Forms.Button();
            this.tvw_VCC = new System.Windows.Forms.TreeView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnActCancel = new System.Windows.Forms.Button();
            this.btnLtjPrevious = new System.Windows.Forms.Button();
            this.btnActSave = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.dg_Activity = new System.Windows.Forms.DataGridView();
            this.btnLTJNext = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.dtp_ActEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtp_ActStartDate = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtActName = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.dg_LscCode_Activity = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmb_AC_Category = new System.Windows.Forms.ComboBox();
            this.btnSaveLscAct = new System.Windows.Forms.Button();
            this.chkActivity = new System.Windows.Forms.CheckedListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbLSC = new System.Windows.Forms.ComboBox();
            this.btnATPrevious = new System.Windows.Forms.Button();
            this.btnATNext = new System.Windows.Forms.Button();
            this.tvw_ADetails = new System.Windows.Forms.TreeView();
            this.dg_VCC = new System.Windows.Forms.DataGrid();
            this.mnuTask = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuSubTask = new System.Windows.Forms.ContextMenu();
            this.MenuItemSubtask = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.grp_URN.SuspendLayout();
            this.grp_Resources.SuspendLayout();
            this.grp_Activity.SuspendLayout();
            this.grp_Code.SuspendLayout();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Calendar)).BeginInit();
            this.grp_AddTask.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.Tab_CPGeneral.SuspendLayout();
            this.tabPage_CPGeneral.SuspendLayout();
            this.TabPage_CPResource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_CPResources)).BeginInit();
            this.tabPage_CPNotes.SuspendLayout();
            this.grp_INEX.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpEditLock.SuspendLayout();
            this.grp_Add.SuspendLayout();
            this.Grp_AddEdit.SuspendLayout();
            this.grp_Include.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Include)).BeginInit();
            this.grp_Exclude.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Exclude)).BeginInit();
            this.grp_SourceOptions.SuspendLayout();
            this.grp_Delete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete)).BeginInit();
            this.grp_SgmtCategory.SuspendLayout();
            this.grp_LTJ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_LTJ)).BeginInit();
            this.grp_Drilldown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_DrillDown)).BeginInit();
            this.grp_SgmtValue.SuspendLayout();
            this.grp_SgmtValueFields.SuspendLayout();
            this.grp_SgmtValDate.SuspendLayout();
            this.grp_VCC.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Activity)).BeginInit();
            this.groupBox13.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_LscCode_Activity)).BeginInit();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_VCC)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(1, -29);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(981, 770);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.cmb_CPlanner);
            this.tabPage9.Controls.Add(this.btnChartPrevious);
            this.tabPage9.Controls.Add(this.grp_URN);
            this.tabPage9.Controls.Add(this.grp_Resources);
            this.tabPage9.Controls.Add(this.grp_Activity);
            this.tabPage9.Controls.Add(this.grp_Code);
            this.tabPage9.Controls.Add(this.groupBox18);
            this.tabPage9.Controls.Add(this.grp_AddTask);
            this.tabPage9.Controls.Add(this.grp_INEX);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(973, 744);
            this.tabPage9.TabIndex = 5;
            this.tabPage9.Text = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // cmb_CPlanner
            // 
            this.cmb_CPlanner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_CPlanner.FormattingEnabled = true;
            this.cmb_CPlanner.Items.AddRange(new object[] {
            "Activity/Task List",
            "Include Code List/ Exclude Code List",
            "Resources"});
            this.cmb_CPlanner.Location = new System.Drawing.Point(7, 28);
            this.cmb_CPlanner.Name = "cmb_CPlanner";
            this.cmb_CPlanner.Size = new System.Drawing.Size(345, 21);
            this.cmb_CPlanner.TabIndex = 47;
            this.cmb_CPlanner.SelectedIndexChanged += new System.EventHandler(this.cmb_CPlanner_SelectedIndexChanged);
            // 
            // btnChartPrevious
            // 
            this.btnChartPrevious.Location = new System.Drawing.Point(894, 668);
            this.btnChartPrevious.Name = "btnChartPrevious";
            this.btnChartPrevious.Size = new System.Drawing.Size(69, 25);
            this.btnChartPrevious.TabIndex = 46;
            this.btnChartPrevious.Text = "PM Panel";
            this.btnChartPrevious.UseVisualStyleBackColor = true;
            this.btnChartPrevious.Click += new System.EventHandler(this.btnChartPrevious_Click);
            // 
            // grp_URN
            // 
            this.grp_URN.Controls.Add(this.Tvw_URN);
            this.grp_URN.Location = new System.Drawing.Point(7, 55);
            this.grp_URN.Name = "grp_URN";
            this.grp_URN.Size = new System.Drawing.Size(347, 564);
            this.grp_URN.TabIndex = 51;
            this.grp_URN.TabStop = false;
            this.grp_URN.Text = "URN";
            // 
            // Tvw_URN
            // 
            this.Tvw_URN.AllowDrop = true;
            this.Tvw_URN.Location = new System.Drawing.Point(6, 19);
            this.Tvw_URN.Name = "Tvw_URN";
            this.Tvw_URN.Size = new System.Drawing.Size(335, 489);
            this.Tvw_URN.TabIndex = 0;
            this.Tvw_URN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tvw_URN_MouseDown);
            this.Tvw_URN.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tvw_URN_DragEnter);
            this.Tvw_URN.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tvw_URN_ItemDrag);
            // 
            // grp_Resources
            // 
            this.grp_Resources.Controls.Add(this.Tvw_Resources);
            this.grp_Resources.Location = new System.Drawing.Point(7, 55);
            this.grp_Resources.Name = "grp_Resources";
            this.grp_Resources.Size = new System.Drawing.Size(347, 564);
            this.grp_Resources.TabIndex = 50;
            this.grp_Resources.TabStop = false;
            this.grp_Resources.Text = "Resources";
            // 
            // Tvw_Resources
            // 
            this.Tvw_Resources.AllowDrop = true;
            this.Tvw_Resources.Location = new System.Drawing.Point(6, 19);
            this.Tvw_Resources.Name = "Tvw_Resources";
            this.Tvw_Resources.Size = new System.Drawing.Size(335, 489);
            this.Tvw_Resources.TabIndex = 0;
            this.Tvw_Resources.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tvw_Resources_MouseDown);
            this.Tvw_Resources.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tvw_Resources_DragEnter);
            this.Tvw_Resources.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tvw_Resources_ItemDrag);
            // 
            // grp_Activity
            // 
            this.grp_Activity.Controls.Add(this.tvw_Activity);
            this.grp_Activity.Location = new System.Drawing.Point(7, 55);
            this.grp_Activity.Name = "grp_Activity";
            this.grp_Activity.Size = new System.Drawing.Size(347, 564);
            this.grp_Activity.TabIndex = 48;
            this.grp_Activity.TabStop = false;
            this.grp_Activity.Text = "Activities";
            // 
            // tvw_Activity
            // 
            this.tvw_Activity.AllowDrop = true;
            this.tvw_Activity.Location = new System.Drawing.Point(6, 19);
            this.tvw_Activity.Name = "tvw_Activity";
            this.tvw_Activity.Size = new System.Drawing.Size(335, 489);
            this.tvw_Activity.TabIndex = 0;
            this.tvw_Activity.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvw_Activity_NodeMouseDoubleClick);
            this.tvw_Activity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_Activity_MouseDown);
            this.tvw_Activity.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_Activity_DragEnter);
            this.tvw_Activity.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvw_Activity_NodeMouseClick);
            this.tvw_Activity.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_Activity_ItemDrag);
            // 
            // grp_Code
            // 
            this.grp_Code.Controls.Add(this.button1);
            this.grp_Code.Controls.Add(this.Tvw_Lsc);
            this.grp_Code.Location = new System.Drawing.Point(7, 55);
            this.grp_Code.Name = "grp_Code";
            this.grp_Code.Size = new System.Drawing.Size(347, 564);
            this.grp_Code.TabIndex = 43;
            this.grp_Code.TabStop = false;
            this.grp_Code.Text = "Codes";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 514);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(213, 26);
            this.button1.TabIndex = 38;
            this.button1.Text = "Select All Activity/Campaign Codes";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Tvw_Lsc
            // 
            this.Tvw_Lsc.AllowDrop = true;
            this.Tvw_Lsc.Location = new System.Drawing.Point(6, 19);
            this.Tvw_Lsc.Name = "Tvw_Lsc";
            this.Tvw_Lsc.Size = new System.Drawing.Size(335, 489);
            this.Tvw_Lsc.TabIndex = 0;
            this.Tvw_Lsc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tvw_Lsc_MouseDown);
            this.Tvw_Lsc.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tvw_Lsc_DragEnter);
            this.Tvw_Lsc.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tvw_Lsc_ItemDrag);
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.dtp_CPCalStartdate);
            this.groupBox18.Controls.Add(this.label8);
            this.groupBox18.Controls.Add(this.dgv_Calendar);
            this.groupBox18.Location = new System.Drawing.Point(360, 19);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(603, 600);
            this.groupBox18.TabIndex = 42;
            this.groupBox18.TabStop = false;
            // 
            // dtp_CPCalStartdate
            // 
            this.dtp_CPCalStartdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_CPCalStartdate.Location = new System.Drawing.Point(127, 559);
            this.dtp_CPCalStartdate.Name = "dtp_CPCalStartdate";
            this.dtp_CPCalStartdate.Size = new System.Drawing.Size(110, 20);
            this.dtp_CPCalStartdate.TabIndex = 42;
            this.dtp_CPCalStartdate.ValueChanged += new System.EventHandler(this.dtp_CPCalStartdate_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = false;
            this.label8.Location = new System.Drawing.Point(18, 563);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 13);
            this.label8.TabIndex = 41;
            this.label8.Text = "Calendar Start Date:";
            // 
            // dgv_Calendar
            // 
            this.dgv_Calendar.AllowDrop = true;
            this.dgv_Calendar.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgv_Calendar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Calendar.Location = new System.Drawing.Point(7, 19);
            this.dgv_Calendar.Name = "dgv_Calendar";
            this.dgv_Calendar.Size = new System.Drawing.Size(590, 536);
            this.dgv_Calendar.TabIndex = 40;
            this.dgv_Calendar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_Calendar_KeyDown);
            // 
            // grp_AddTask
            // 
            this.grp_AddTask.BackColor = System.Drawing.Color.Transparent;
            this.grp_AddTask.Controls.Add(this.groupBox3);
            this.grp_AddTask.Location = new System.Drawing.Point(3, 19);
            this.grp_AddTask.Name = "grp_AddTask";
            this.grp_AddTask.Size = new System.Drawing.Size(960, 600);
            this.grp_AddTask.TabIndex = 53;
            this.grp_AddTask.TabStop = false;
            this.grp_AddTask.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblTaskName);
            this.groupBox3.Controls.Add(this.btn_CPCancel);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.btn_CPSaveTask);
            this.groupBox3.Controls.Add(this.txt_CPTaskDesc);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.txt_CPTaskName);
            this.groupBox3.Controls.Add(this.txt_CPEffort);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.txt_CPDependencies);
            this.groupBox3.Location = new System.Drawing.Point(170, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(603, 387);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Create Task/SubTask";
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = false;
            this.lblTaskName.Location = new System.Drawing.Point(24, 39);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(68, 13);
            this.lblTaskName.TabIndex = 18;
            this.lblTaskName.Text = "Task Name:";
            // 
            // btn_CPCancel
            // 
            this.btn_CPCancel.Location = new System.Drawing.Point(523, 349);
            this.btn_CPCancel.Name = "btn_CPCancel";
            this.btn_CPCancel.Size = new System.Drawing.Size(59, 26);
            this.btn_CPCancel.TabIndex = 40;
            this.btn_CPCancel.Text = "&Cancel";
            this.btn_CPCancel.UseVisualStyleBackColor = true;
            this.btn_CPCancel.Click += new System.EventHandler(this.btn_CPCancel_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = false;
            this.label35.Location = new System.Drawing.Point(26, 65);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(66, 13);
            this.label35.TabIndex = 2;
            this.label35.Text = "Description:";
            // 
            // btn_CPSaveTask
            // 
            this.btn_CPSaveTask.Location = new System.Drawing.Point(442, 349);
            this.btn_CPSaveTask.Name = "btn_CPSaveTask";
            this.btn_CPSaveTask.Size = new System.Drawing.Size(75, 26);
            this.btn_CPSaveTask.TabIndex = 39;
            this.btn_CPSaveTask.Text = "Save Task";
            this.btn_CPSaveTask.UseVisualStyleBackColor = true;
            this.btn_CPSaveTask.Click += new System.EventHandler(this.btn_CPSaveTask_Click);
            // 
            // txt_CPTaskDesc
            // 
            this.txt_CPTaskDesc.Location = new System.Drawing.Point(94, 62);
            this.txt_CPTaskDesc.MaxLength = 50;
            this.txt_CPTaskDesc.Name = "txt_CPTaskDesc";
            this.txt_CPTaskDesc.Size = new System.Drawing.Size(488, 20);
            this.txt_CPTaskDesc.TabIndex = 2;
            // 
            // label33
            // 
            this.label33.AutoSize = false;
            this.label33.Location = new System.Drawing.Point(54, 91);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(38, 13);
            this.label33.TabIndex = 12;
            this.label33.Text = "Effort:";
            // 
            // txt_CPTaskName
            // 
            this.txt_CPTaskName.Location = new System.Drawing.Point(94, 36);
            this.txt_CPTaskName.MaxLength = 50;
            this.txt_CPTaskName.Name = "txt_CPTaskName";
            this.txt_CPTaskName.Size = new System.Drawing.Size(488, 20);
            this.txt_CPTaskName.TabIndex = 17;
            // 
            // txt_CPEffort
            // 
            this.txt_CPEffort.Location = new System.Drawing.Point(94, 88);
            this.txt_CPEffort.MaxLength = 50;
            this.txt_CPEffort.Name = "txt_CPEffort";
            this.txt_CPEffort.Size = new System.Drawing.Size(199, 20);
            this.txt_CPEffort.TabIndex = 3;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Tab_CPGeneral);
            this.groupBox4.Location = new System.Drawing.Point(12, 114);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(570, 222);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            // 
            // Tab_CPGeneral
            // 
            this.Tab_CPGeneral.Controls.Add(this.tabPage_CPGeneral);
            this.Tab_CPGeneral.Controls.Add(this.TabPage_CPResource);
            this.Tab_CPGeneral.Controls.Add(this.tabPage_CPNotes);
            this.Tab_CPGeneral.Location = new System.Drawing.Point(13, 21);
            this.Tab_CPGeneral.Name = "Tab_CPGeneral";
            this.Tab_CPGeneral.SelectedIndex = 0;
            this.Tab_CPGeneral.Size = new System.Drawing.Size(541, 189);
            this.Tab_CPGeneral.TabIndex = 0;
            // 
            // tabPage_CPGeneral
            // 
            this.tabPage_CPGeneral.Controls.Add(this.DTP_CPDeadline);
            this.tabPage_CPGeneral.Controls.Add(this.DTP_CPEndDate);
            this.tabPage_CPGeneral.Controls.Add(this.DTP_CPStartDate);
            this.tabPage_CPGeneral.Controls.Add(this.txt_CPPriority);
            this.tabPage_CPGeneral.Controls.Add(this.txt_CPCompletion);
            this.tabPage_CPGeneral.Controls.Add(this.txt_CPDuration);
            this.tabPage_CPGeneral.Controls.Add(this.label10);
            this.tabPage_CPGeneral.Controls.Add(this.label14);
            this.tabPage_CPGeneral.Controls.Add(this.label28);
            this.tabPage_CPGeneral.Controls.Add(this.label29);
            this.tabPage_CPGeneral.Controls.Add(this.label30);
            this.tabPage_CPGeneral.Controls.Add(this.label31);
            this.tabPage_CPGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage_CPGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPage_CPGeneral.Name = "tabPage_CPGeneral";
            this.tabPage_CPGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_CPGeneral.Size = new System.Drawing.Size(533, 163);
            this.tabPage_CPGeneral.TabIndex = 0;
            this.tabPage_CPGeneral.Text = "General";
            this.tabPage_CPGeneral.UseVisualStyleBackColor = true;
            // 
            // DTP_CPDeadline
            // 
            this.DTP_CPDeadline.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTP_CPDeadline.Location = new System.Drawing.Point(384, 99);
            this.DTP_CPDeadline.Name = "DTP_CPDeadline";
            this.DTP_CPDeadline.Size = new System.Drawing.Size(108, 20);
            this.DTP_CPDeadline.TabIndex = 18;
            this.DTP_CPDeadline.Value = new System.DateTime(2007, 2, 10, 0, 0, 0, 0);
            // 
            // DTP_CPEndDate
            // 
            this.DTP_CPEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTP_CPEndDate.Location = new System.Drawing.Point(384, 26);
            this.DTP_CPEndDate.Name = "DTP_CPEndDate";
            this.DTP_CPEndDate.Size = new System.Drawing.Size(108, 20);
            this.DTP_CPEndDate.TabIndex = 6;
            this.DTP_CPEndDate.Value = new System.DateTime(2007, 2, 10, 0, 0, 0, 0);
            this.DTP_CPEndDate.Leave += new System.EventHandler(this.DTP_CPEndDate_Leave);
            // 
            // DTP_CPStartDate
            // 
            this.DTP_CPStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTP_CPStartDate.Location = new System.Drawing.Point(110, 26);
            this.DTP_CPStartDate.Name = "DTP_CPStartDate";
            this.DTP_CPStartDate.Size = new System.Drawing.Size(108, 20);
            this.DTP_CPStartDate.TabIndex = 5;
            this.DTP_CPStartDate.Value = new System.DateTime(2007, 2, 10, 0, 0, 0, 0);
            this.DTP_CPStartDate.Leave += new System.EventHandler(this.DTP_CPStartDate_Leave);
            // 
            // txt_CPPriority
            // 
            this.txt_CPPriority.Location = new System.Drawing.Point(110, 102);
            this.txt_CPPriority.MaxLength = 50;
            this.txt_CPPriority.Name = "txt_CPPriority";
            this.txt_CPPriority.Size = new System.Drawing.Size(108, 20);
            this.txt_CPPriority.TabIndex = 9;
            // 
            // txt_CPCompletion
            // 
            this.txt_CPCompletion.Location = new System.Drawing.Point(384, 66);
            this.txt_CPCompletion.MaxLength = 50;
            this.txt_CPCompletion.Name = "txt_CPCompletion";
            this.txt_CPCompletion.Size = new System.Drawing.Size(108, 20);
            this.txt_CPCompletion.TabIndex = 8;
            // 
            // txt_CPDuration
            // 
            this.txt_CPDuration.Location = new System.Drawing.Point(110, 66);
            this.txt_CPDuration.MaxLength = 50;
            this.txt_CPDuration.Name = "txt_CPDuration";
            this.txt_CPDuration.Size = new System.Drawing.Size(108, 20);
            this.txt_CPDuration.TabIndex = 7;
            this.txt_CPDuration.Enter += new System.EventHandler(this.txt_CPDuration_Enter);
            // 
            // label10
            // 
            this.label10.AutoSize = false;
            this.label10.Location = new System.Drawing.Point(54, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "Priority:";
            // 
            // label14
            // 
            this.label14.AutoSize = false;
            this.label14.Location = new System.Drawing.Point(326, 102);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(52, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Deadline:";
            // 
            // label28
            // 
            this.label28.AutoSize = false;
            this.label28.Location = new System.Drawing.Point(247, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(131, 13);
            this.label28.TabIndex = 15;
            this.label28.Text = "Percentage of completion:";
            // 
            // label29
            // 
            this.label29.AutoSize = false;
            this.label29.Location = new System.Drawing.Point(8, 66);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(86, 13);
            this.label29.TabIndex = 14;
            this.label29.Text = "Duration in days:";
            // 
            // label30
            // 
            this.label30.AutoSize = false;
            this.label30.Location = new System.Drawing.Point(323, 26);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(55, 13);
            this.label30.TabIndex = 11;
            this.label30.Text = "End Date:";
            // 
            // label31
            // 
            this.label31.AutoSize = false;
            this.label31.Location = new System.Drawing.Point(35, 26);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(58, 13);
            this.label31.TabIndex = 10;
            this.label31.Text = "Start Date:";
            // 
            // TabPage_CPResource
            // 
            this.TabPage_CPResource.Controls.Add(this.dg_CPResources);
            this.TabPage_CPResource.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabPage_CPResource.Location = new System.Drawing.Point(4, 22);
            this.TabPage_CPResource.Name = "TabPage_CPResource";
            this.TabPage_CPResource.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_CPResource.Size = new System.Drawing.Size(533, 163);
            this.TabPage_CPResource.TabIndex = 1;
            this.TabPage_CPResource.Text = "Resources";
            this.TabPage_CPResource.UseVisualStyleBackColor = true;
            // 
            // dg_CPResources
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_CPResources.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_CPResources.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_CPResources.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Resources,
            this.Units});
            this.dg_CPResources.Location = new System.Drawing.Point(11, 13);
            this.dg_CPResources.Name = "dg_CPResources";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dg_CPResources.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dg_CPResources.Size = new System.Drawing.Size(514, 136);
            this.dg_CPResources.TabIndex = 18;
            // 
            // Resources
            // 
            this.Resources.HeaderText = "Resources";
            this.Resources.MaxInputLength = 80;
            this.Resources.Name = "Resources";
            this.Resources.Width = 350;
            // 
            // Units
            // 
            this.Units.HeaderText = "Units";
            this.Units.MaxInputLength = 40;
            this.Units.Name = "Units";
            // 
            // tabPage_CPNotes
            // 
            this.tabPage_CPNotes.Controls.Add(this.txt_CPNotes);
            this.tabPage_CPNotes.Location = new System.Drawing.Point(4, 22);
            this.tabPage_CPNotes.Name = "tabPage_CPNotes";
            this.tabPage_CPNotes.Size = new System.Drawing.Size(533, 163);
            this.tabPage_CPNotes.TabIndex = 2;
            this.tabPage_CPNotes.Text = "Notes";
            this.tabPage_CPNotes.UseVisualStyleBackColor = true;
            // 
            // txt_CPNotes
            // 
            this.txt_CPNotes.Location = new System.Drawing.Point(24, 14);
            this.txt_CPNotes.MaxLength = 1000;
            this.txt_CPNotes.Multiline = true;
            this.txt_CPNotes.Name = "txt_CPNotes";
            this.txt_CPNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_CPNotes.Size = new System.Drawing.Size(473, 134);
            this.txt_CPNotes.TabIndex = 0;
            // 
            // label32
            // 
            this.label32.AutoSize = false;
            this.label32.Location = new System.Drawing.Point(297, 91);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(82, 13);
            this.label32.TabIndex = 14;
            this.label32.Text = "Dependencies:";
            // 
            // txt_CPDependencies
            // 
            this.txt_CPDependencies.Location = new System.Drawing.Point(383, 88);
            this.txt_CPDependencies.MaxLength = 50;
            this.txt_CPDependencies.Name = "txt_CPDependencies";
            this.txt_CPDependencies.Size = new System.Drawing.Size(199, 20);
            this.txt_CPDependencies.TabIndex = 4;
            // 
            // grp_INEX
            // 
            this.grp_INEX.Controls.Add(this.Tvw_InEx);
            this.grp_INEX.Location = new System.Drawing.Point(7, 55);
            this.grp_INEX.Name = "grp_INEX";
            this.grp_INEX.Size = new System.Drawing.Size(347, 564);
            this.grp_INEX.TabIndex = 52;
            this.grp_INEX.TabStop = false;
            this.grp_INEX.Text = "Include / Exclude Codes";
            // 
            // Tvw_InEx
            // 
            this.Tvw_InEx.AllowDrop = true;
            this.Tvw_InEx.Location = new System.Drawing.Point(6, 19);
            this.Tvw_InEx.Name = "Tvw_InEx";
            this.Tvw_InEx.Size = new System.Drawing.Size(335, 489);
            this.Tvw_InEx.TabIndex = 0;
            this.Tvw_InEx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tvw_InEx_MouseDown);
            this.Tvw_InEx.DragEnter += new System.Windows.Forms.DragEventHandler(this.Tvw_InEx_DragEnter);
            this.Tvw_InEx.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tvw_InEx_ItemDrag);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(973, 744);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(958, 732);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_Main_Previous);
            this.groupBox2.Controls.Add(this.rad_Main_ALRelation);
            this.groupBox2.Controls.Add(this.rad_Main_CP);
            this.groupBox2.Controls.Add(this.rad_Main_AC);
            this.groupBox2.Controls.Add(this.rad_Main_LTJ);
            this.groupBox2.Controls.Add(this.rad_Main_DSM);
            this.groupBox2.Controls.Add(this.btn_Next);
            this.groupBox2.Location = new System.Drawing.Point(300, 226);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(374, 182);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // btn_Main_Previous
            // 
            this.btn_Main_Previous.Location = new System.Drawing.Point(50, 134);
            this.btn_Main_Previous.Name = "btn_Main_Previous";
            this.btn_Main_Previous.Size = new System.Drawing.Size(75, 28);
            this.btn_Main_Previous.TabIndex = 12;
            this.btn_Main_Previous.Text = "Navigation";
            this.btn_Main_Previous.UseVisualStyleBackColor = true;
            this.btn_Main_Previous.Click += new System.EventHandler(this.btn_Main_Previous_Click);
            // 
            // rad_Main_ALRelation
            // 
            this.rad_Main_ALRelation.AutoSize = false;
            this.rad_Main_ALRelation.Location = new System.Drawing.Point(74, 81);
            this.rad_Main_ALRelation.Name = "rad_Main_ALRelation";
            this.rad_Main_ALRelation.Size = new System.Drawing.Size(140, 17);
            this.rad_Main_ALRelation.TabIndex = 9;
            this.rad_Main_ALRelation.Text = "Activity/LSC relationship";
            this.rad_Main_ALRelation.UseVisualStyleBackColor = true;
            // 
            // rad_Main_CP
            // 
            this.rad_Main_CP.AutoSize = false;
            this.rad_Main_CP.Location = new System.Drawing.Point(74, 104);
            this.rad_Main_CP.Name = "rad_Main_CP";
            this.rad_Main_CP.Size = new System.Drawing.Size(160, 17);
            this.rad_Main_CP.TabIndex = 10;
            this.rad_Main_CP.Text = "Central Planner (Gantt Chart)";
            this.rad_Main_CP.UseVisualStyleBackColor = true;
            // 
            // rad_Main_AC
            // 
            this.rad_Main_AC.AutoSize = false;
            this.rad_Main_AC.Location = new System.Drawing.Point(74, 58);
            this.rad_Main_AC.Name = "rad_Main_AC";
            this.rad_Main_AC.Size = new System.Drawing.Size(153, 17);
            this.rad_Main_AC.TabIndex = 8;
            this.rad_Main_AC.Text = "Activity/Campaign Creation";
            this.rad_Main_AC.UseVisualStyleBackColor = true;
            // 
            // rad_Main_LTJ
            // 
            this.rad_Main_LTJ.AutoSize = false;
            this.rad_Main_LTJ.Location = new System.Drawing.Point(96, 165);
            this.rad_Main_LTJ.Name = "rad_Main_LTJ";
            this.rad_Main_LTJ.Size = new System.Drawing.Size(152, 17);
            this.rad_Main_LTJ.TabIndex = 8;
            this.rad_Main_LTJ.Text = "Life Time Journey Planning";
            this.rad_Main_LTJ.UseVisualStyleBackColor = true;
            this.rad_Main_LTJ.Visible = false;
            // 
            // rad_Main_DSM
            // 
            this.rad_Main_DSM.AutoSize = false;
            this.rad_Main_DSM.Checked = true;
            this.rad_Main_DSM.Location = new System.Drawing.Point(74, 33);
            this.rad_Main_DSM.Name = "rad_Main_DSM";
            this.rad_Main_DSM.Size = new System.Drawing.Size(199, 17);
            this.rad_Main_DSM.TabIndex = 7;
            this.rad_Main_DSM.TabStop = true;
            this.rad_Main_DSM.Text = "Dynamic Segmentation Management";
            this.rad_Main_DSM.UseVisualStyleBackColor = true;
            // 
            // btn_Next
            // 
            this.btn_Next.Location = new System.Drawing.Point(263, 134);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(65, 28);
            this.btn_Next.TabIndex = 11;
            this.btn_Next.Text = "Next";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Location = new System.Drawing.Point(213, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(177, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Are the records already segmented?";
            this.label2.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rad_No);
            this.groupBox5.Controls.Add(this.rad_Yes);
            this.groupBox5.Location = new System.Drawing.Point(396, 156);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(177, 50);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Visible = false;
            // 
            // rad_No
            // 
            this.rad_No.AutoSize = false;
            this.rad_No.Location = new System.Drawing.Point(111, 16);
            this.rad_No.Name = "rad_No";
            this.rad_No.Size = new System.Drawing.Size(39, 17);
            this.rad_No.TabIndex = 1;
            this.rad_No.TabStop = true;
            this.rad_No.Text = "No";
            this.rad_No.UseVisualStyleBackColor = true;
            this.rad_No.Visible = false;
            // 
            // rad_Yes
            // 
            this.rad_Yes.AutoSize = false;
            this.rad_Yes.Location = new System.Drawing.Point(20, 16);
            this.rad_Yes.Name = "rad_Yes";
            this.rad_Yes.Size = new System.Drawing.Size(43, 17);
            this.rad_Yes.TabIndex = 0;
            this.rad_Yes.TabStop = true;
            this.rad_Yes.Text = "Yes";
            this.rad_Yes.UseVisualStyleBackColor = true;
            this.rad_Yes.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpEditLock);
            this.tabPage2.Controls.Add(this.btn_Previous1);
            this.tabPage2.Controls.Add(this.grp_Add);
            this.tabPage2.Controls.Add(this.Grp_AddEdit);
            this.tabPage2.Controls.Add(this.grp_Include);
            this.tabPage2.Controls.Add(this.grp_Exclude);
            this.tabPage2.Controls.Add(this.grp_SourceOptions);
            this.tabPage2.Controls.Add(this.btn_Next1);
            this.tabPage2.Controls.Add(this.grp_Delete);
            this.tabPage2.Controls.Add(this.grp_ADetails);
            this.tabPage2.Controls.Add(this.grp_SgmtCategory);
            this.tabPage2.Controls.Add(this.grp_LTJ);
            this.tabPage2.Controls.Add(this.grp_Drilldown);
            this.tabPage2.Controls.Add(this.grp_SgmtValue);
            this.tabPage2.Controls.Add(this.grp_VCC);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(973, 744);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpEditLock
            // 
            this.grpEditLock.Controls.Add(this.rad_EditAnotherCode);
            this.grpEditLock.Controls.Add(this.rad_LockforEdit);
            this.grpEditLock.Location = new System.Drawing.Point(540, 9);
            this.grpEditLock.Name = "grpEditLock";
            this.grpEditLock.Size = new System.Drawing.Size(220, 37);
            this.grpEditLock.TabIndex = 37;
            this.grpEditLock.TabStop = false;
            // 
            // rad_EditAnotherCode
            // 
            this.rad_EditAnotherCode.AutoSize = false;
            this.rad_EditAnotherCode.Location = new System.Drawing.Point(128, 13);
            this.rad_EditAnotherCode.Name = "rad_EditAnotherCode";
            this.rad_EditAnotherCode.Size = new System.Drawing.Size(109, 17);
            this.rad_EditAnotherCode.TabIndex = 2;
            this.rad_EditAnotherCode.Text = "Edit another code";
            this.rad_EditAnotherCode.UseVisualStyleBackColor = true;
            // 
            // rad_LockforEdit
            // 
            this.rad_LockforEdit.AutoSize = false;
            this.rad_LockforEdit.Checked = true;
            this.rad_LockforEdit.Location = new System.Drawing.Point(14, 13);
            this.rad_LockforEdit.Name = "rad_LockforEdit";
            this.rad_LockforEdit.Size = new System.Drawing.Size(85, 17);
            this.rad_LockforEdit.TabIndex = 0;
            this.rad_LockforEdit.TabStop = true;
            this.rad_LockforEdit.Text = "Lock for Edit";
            this.rad_LockforEdit.UseVisualStyleBackColor = true;
            // 
            // btn_Previous1
            // 
            this.btn_Previous1.Location = new System.Drawing.Point(821, 671);
            this.btn_Previous1.Name = "btn_Previous1";
            this.btn_Previous1.Size = new System.Drawing.Size(69, 25);
            this.btn_Previous1.TabIndex = 34;
            this.btn_Previous1.Text = "PM Panel";
            this.btn_Previous1.UseVisualStyleBackColor = true;
            this.btn_Previous1.Click += new System.EventHandler(this.btn_Previous1_Click);
            // 
            // grp_Add
            // 
            this.grp_Add.Controls.Add(this.btn_NewLscCode);
            this.grp_Add.Controls.Add(this.cmb_LscCode);
            this.grp_Add.Controls.Add(this.btn_New);
            this.grp_Add.Controls.Add(this.txt_Description);
            this.grp_Add.Controls.Add(this.cmb_Category);
            this.grp_Add.Controls.Add(this.txt_Code);
            this.grp_Add.Controls.Add(this.label11);
            this.grp_Add.Controls.Add(this.lblCode);
            this.grp_Add.Controls.Add(this.lblCat);
            this.grp_Add.Controls.Add(this.txt_Category);
            this.grp_Add.Location = new System.Drawing.Point(336, 49);
            this.grp_Add.Name = "grp_Add";
            this.grp_Add.Size = new System.Drawing.Size(621, 65);
            this.grp_Add.TabIndex = 31;
            this.grp_Add.TabStop = false;
            // 
            // btn_NewLscCode
            // 
            this.btn_NewLscCode.Location = new System.Drawing.Point(498, 13);
            this.btn_NewLscCode.Name = "btn_NewLscCode";
            this.btn_NewLscCode.Size = new System.Drawing.Size(52, 21);
            this.btn_NewLscCode.TabIndex = 14;
            this.btn_NewLscCode.Text = "&New";
            this.btn_NewLscCode.UseVisualStyleBackColor = true;
            this.btn_NewLscCode.Click += new System.EventHandler(this.btn_NewLscCode_Click);
            // 
            // cmb_LscCode
            // 
            this.cmb_LscCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_LscCode.FormattingEnabled = true;
            this.cmb_LscCode.Location = new System.Drawing.Point(484, 13);
            this.cmb_LscCode.Name = "cmb_LscCode";
            this.cmb_LscCode.Size = new System.Drawing.Size(144, 21);
            this.cmb_LscCode.TabIndex = 13;
            this.cmb_LscCode.Visible = false;
            this.cmb_LscCode.SelectedIndexChanged += new System.EventHandler(this.cmb_LscCode_SelectedIndexChanged);
            // 
            // btn_New
            // 
            this.btn_New.Location = new System.Drawing.Point(238, 13);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(52, 21);
            this.btn_New.TabIndex = 12;
            this.btn_New.Text = "&New";
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // txt_Description
            // 
            this.txt_Description.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Description.Location = new System.Drawing.Point(88, 40);
            this.txt_Description.MaxLength = 40;
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Size = new System.Drawing.Size(388, 20);
            this.txt_Description.TabIndex = 8;
            // 
            // cmb_Category
            // 
            this.cmb_Category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Category.FormattingEnabled = true;
            this.cmb_Category.Location = new System.Drawing.Point(88, 13);
            this.cmb_Category.Name = "cmb_Category";
            this.cmb_Category.Size = new System.Drawing.Size(144, 21);
            this.cmb_Category.TabIndex = 10;
            // 
            // txt_Code
            // 
            this.txt_Code.AllowDrop = true;
            this.txt_Code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Code.Location = new System.Drawing.Point(332, 13);
            this.txt_Code.MaxLength = 10;
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new System.Drawing.Size(144, 20);
            this.txt_Code.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = false;
            this.label11.Location = new System.Drawing.Point(16, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Description:";
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = false;
            this.lblCode.Location = new System.Drawing.Point(288, 16);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(38, 13);
            this.lblCode.TabIndex = 1;
            this.lblCode.Text = "Code:";
            // 
            // lblCat
            // 
            this.lblCat.AutoSize = false;
            this.lblCat.Location = new System.Drawing.Point(27, 16);
            this.lblCat.Name = "lblCat";
            this.lblCat.Size = new System.Drawing.Size(53, 13);
            this.lblCat.TabIndex = 0;
            this.lblCat.Text = "Heading:";
            // 
            // txt_Category
            // 
            this.txt_Category.AllowDrop = true;
            this.txt_Category.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Category.Location = new System.Drawing.Point(88, 14);
            this.txt_Category.MaxLength = 50;
            this.txt_Category.Name = "txt_Category";
            this.txt_Category.Size = new System.Drawing.Size(144, 20);
            this.txt_Category.TabIndex = 11;
            // 
            // Grp_AddEdit
            // 
            this.Grp_AddEdit.Controls.Add(this.rad_Delete);
            this.Grp_AddEdit.Controls.Add(this.rad_Edit);
            this.Grp_AddEdit.Controls.Add(this.rad_Add);
            this.Grp_AddEdit.Location = new System.Drawing.Point(334, 9);
            this.Grp_AddEdit.Name = "Grp_AddEdit";
            this.Grp_AddEdit.Size = new System.Drawing.Size(200, 37);
            this.Grp_AddEdit.TabIndex = 30;
            this.Grp_AddEdit.TabStop = false;
            // 
            // rad_Delete
            // 
            this.rad_Delete.AutoSize = false;
            this.rad_Delete.Location = new System.Drawing.Point(122, 13);
            this.rad_Delete.Name = "rad_Delete";
            this.rad_Delete.Size = new System.Drawing.Size(56, 17);
            this.rad_Delete.TabIndex = 3;
            this.rad_Delete.Text = "Delete";
            this.rad_Delete.UseVisualStyleBackColor = true;
            this.rad_Delete.Click += new System.EventHandler(this.rad_Delete_Click);
            // 
            // rad_Edit
            // 
            this.rad_Edit.AutoSize = false;
            this.rad_Edit.Location = new System.Drawing.Point(64, 13);
            this.rad_Edit.Name = "rad_Edit";
            this.rad_Edit.Size = new System.Drawing.Size(43, 17);
            this.rad_Edit.TabIndex = 2;
            this.rad_Edit.Text = "Edit";
            this.rad_Edit.UseVisualStyleBackColor = true;
            this.rad_Edit.Click += new System.EventHandler(this.rad_Edit_Click);
            this.rad_Edit.CheckedChanged += new System.EventHandler(this.rad_Edit_CheckedChanged);
            // 
            // rad_Add
            // 
            this.rad_Add.AutoSize = false;
            this.rad_Add.Checked = true;
            this.rad_Add.Location = new System.Drawing.Point(14, 13);
            this.rad_Add.Name = "rad_Add";
            this.rad_Add.Size = new System.Drawing.Size(44, 17);
            this.rad_Add.TabIndex = 0;
            this.rad_Add.TabStop = true;
            this.rad_Add.Text = "Add";
            this.rad_Add.UseVisualStyleBackColor = true;
            this.rad_Add.Click += new System.EventHandler(this.rad_Add_Click);
            // 
            // grp_Include
            // 
            this.grp_Include.Controls.Add(this.dgv_Include);
            this.grp_Include.Location = new System.Drawing.Point(334, 115);
            this.grp_Include.Name = "grp_Include";
            this.grp_Include.Size = new System.Drawing.Size(629, 223);
            this.grp_Include.TabIndex = 28;
            this.grp_Include.TabStop = false;
            this.grp_Include.Text = "Include Grid";
            // 
            // dgv_Include
            // 
            this.dgv_Include.AllowDrop = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Include.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_Include.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Include.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Type,
            this.col_Value,
            this.col_Criteria,
            this.col_Count});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_Include.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_Include.Location = new System.Drawing.Point(11, 18);
            this.dgv_Include.Name = "dgv_Include";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Include.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_Include.Size = new System.Drawing.Size(610, 196);
            this.dgv_Include.TabIndex = 0;
            this.dgv_Include.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Include_CellLeave);
            this.dgv_Include.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Include_CellMouseDoubleClick);
            this.dgv_Include.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgv_Include_DragEnter);
            // 
            // col_Type
            // 
            this.col_Type.HeaderText = "Selection Type";
            this.col_Type.Name = "col_Type";
            this.col_Type.ReadOnly = true;
            this.col_Type.Visible = false;
            // 
            // col_Value
            // 
            this.col_Value.HeaderText = "Selection Values";
            this.col_Value.Name = "col_Value";
            this.col_Value.ReadOnly = true;
            this.col_Value.Visible = false;
            // 
            // col_Criteria
            // 
            this.col_Criteria.FillWeight = 450F;
            this.col_Criteria.HeaderText = "Criteria";
            this.col_Criteria.Name = "col_Criteria";
            this.col_Criteria.Width = 450;
            // 
            // col_Count
            // 
            this.col_Count.HeaderText = "Count";
            this.col_Count.Name = "col_Count";
            this.col_Count.ReadOnly = true;
            // 
            // grp_Exclude
            // 
            this.grp_Exclude.Controls.Add(this.btn_Cancel);
            this.grp_Exclude.Controls.Add(this.btn_Save);
            this.grp_Exclude.Controls.Add(this.btn_Count);
            this.grp_Exclude.Controls.Add(this.txt_Criteria);
            this.grp_Exclude.Controls.Add(this.txt_GetCount);
            this.grp_Exclude.Controls.Add(this.label12);
            this.grp_Exclude.Controls.Add(this.label13);
            this.grp_Exclude.Controls.Add(this.dgv_Exclude);
            this.grp_Exclude.Location = new System.Drawing.Point(334, 344);
            this.grp_Exclude.Name = "grp_Exclude";
            this.grp_Exclude.Size = new System.Drawing.Size(629, 321);
            this.grp_Exclude.TabIndex = 29;
            this.grp_Exclude.TabStop = false;
            this.grp_Exclude.Text = "Exclude Grid";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(562, 288);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(59, 26);
            this.btn_Cancel.TabIndex = 22;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(500, 288);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(59, 26);
            this.btn_Save.TabIndex = 21;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Count
            // 
            this.btn_Count.Location = new System.Drawing.Point(219, 291);
            this.btn_Count.Name = "btn_Count";
            this.btn_Count.Size = new System.Drawing.Size(63, 21);
            this.btn_Count.TabIndex = 17;
            this.btn_Count.Text = "Get Count";
            this.btn_Count.UseVisualStyleBackColor = true;
            this.btn_Count.Click += new System.EventHandler(this.btn_Count_Click);
            // 
            // txt_Criteria
            // 
            this.txt_Criteria.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Criteria.Location = new System.Drawing.Point(69, 224);
            this.txt_Criteria.Multiline = true;
            this.txt_Criteria.Name = "txt_Criteria";
            this.txt_Criteria.Size = new System.Drawing.Size(425, 61);
            this.txt_Criteria.TabIndex = 15;
            // 
            // txt_GetCount
            // 
            this.txt_GetCount.AllowDrop = true;
            this.txt_GetCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_GetCount.Enabled = false;
            this.txt_GetCount.Location = new System.Drawing.Point(69, 291);
            this.txt_GetCount.Name = "txt_GetCount";
            this.txt_GetCount.Size = new System.Drawing.Size(144, 20);
            this.txt_GetCount.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.AutoSize = false;
            this.label12.Location = new System.Drawing.Point(18, 228);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "Criteria:";
            // 
            // label13
            // 
            this.label13.AutoSize = false;
            this.label13.Location = new System.Drawing.Point(22, 294);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Count:";
            // 
            // dgv_Exclude
            // 
            this.dgv_Exclude.AllowDrop = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Exclude.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgv_Exclude.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Exclude.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_Exclude.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgv_Exclude.Location = new System.Drawing.Point(6, 14);
            this.dgv_Exclude.Name = "dgv_Exclude";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_Exclude.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgv_Exclude.Size = new System.Drawing.Size(617, 202);
            this.dgv_Exclude.TabIndex = 0;
            this.dgv_Exclude.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Exclude_CellLeave);
            this.dgv_Exclude.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Exclude_CellMouseDoubleClick);
            this.dgv_Exclude.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgv_Exclude_DragEnter);
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Selection Type";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = " Selection Values";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.FillWeight = 450F;
            this.dataGridViewTextBoxColumn10.HeaderText = "Criteria ";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 450;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Count";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // grp_SourceOptions
            // 
            this.grp_SourceOptions.Controls.Add(this.rad_LTJCodeCreate);
            this.grp_SourceOptions.Controls.Add(this.rad_Drilldown);
            this.grp_SourceOptions.Controls.Add(this.rad_SegmentationByValue);
            this.grp_SourceOptions.Controls.Add(this.rad_VCC);
            this.grp_SourceOptions.Controls.Add(this.rad_SegmentationbyCategory);
            this.grp_SourceOptions.Location = new System.Drawing.Point(1, 9);
            this.grp_SourceOptions.Name = "grp_SourceOptions";
            this.grp_SourceOptions.Size = new System.Drawing.Size(329, 105);
            this.grp_SourceOptions.TabIndex = 26;
            this.grp_SourceOptions.TabStop = false;
            // 
            // rad_LTJCodeCreate
            // 
            this.rad_LTJCodeCreate.AutoSize = false;
            this.rad_LTJCodeCreate.Location = new System.Drawing.Point(51, 13);
            this.rad_LTJCodeCreate.Name = "rad_LTJCodeCreate";
            this.rad_LTJCodeCreate.Size = new System.Drawing.Size(178, 17);
            this.rad_LTJCodeCreate.TabIndex = 4;
            this.rad_LTJCodeCreate.Text = "Life Time Journey Code Creation";
            this.rad_LTJCodeCreate.UseVisualStyleBackColor = true;
            this.rad_LTJCodeCreate.Click += new System.EventHandler(this.rad_LTJCodeCreate_Click);
            // 
            // rad_Drilldown
            // 
            this.rad_Drilldown.AutoSize = false;
            this.rad_Drilldown.Location = new System.Drawing.Point(51, 59);
            this.rad_Drilldown.Name = "rad_Drilldown";
            this.rad_Drilldown.Size = new System.Drawing.Size(68, 17);
            this.rad_Drilldown.TabIndex = 3;
            this.rad_Drilldown.Text = "Drilldown";
            this.rad_Drilldown.UseVisualStyleBackColor = true;
            this.rad_Drilldown.Click += new System.EventHandler(this.rad_Drilldown_Click);
            // 
            // rad_SegmentationByValue
            // 
            this.rad_SegmentationByValue.AutoSize = false;
            this.rad_SegmentationByValue.Location = new System.Drawing.Point(51, 36);
            this.rad_SegmentationByValue.Name = "rad_SegmentationByValue";
            this.rad_SegmentationByValue.Size = new System.Drawing.Size(85, 17);
            this.rad_SegmentationByValue.TabIndex = 2;
            this.rad_SegmentationByValue.Text = "Value Codes";
            this.rad_SegmentationByValue.UseVisualStyleBackColor = true;
            this.rad_SegmentationByValue.Click += new System.EventHandler(this.rad_SegmentationByValue_Click);
            // 
            // rad_VCC
            // 
            this.rad_VCC.AutoSize = false;
            this.rad_VCC.Location = new System.Drawing.Point(51, 36);
            this.rad_VCC.Name = "rad_VCC";
            this.rad_VCC.Size = new System.Drawing.Size(146, 17);
            this.rad_VCC.TabIndex = 2;
            this.rad_VCC.Text = "Value Code Combinations";
            this.rad_VCC.UseVisualStyleBackColor = true;
            this.rad_VCC.Click += new System.EventHandler(this.rad_VCC_Click);
            // 
            // rad_SegmentationbyCategory
            // 
            this.rad_SegmentationbyCategory.AutoSize = false;
            this.rad_SegmentationbyCategory.Checked = true;
            this.rad_SegmentationbyCategory.Location = new System.Drawing.Point(51, 13);
            this.rad_SegmentationbyCategory.Name = "rad_SegmentationbyCategory";
            this.rad_SegmentationbyCategory.Size = new System.Drawing.Size(100, 17);
            this.rad_SegmentationbyCategory.TabIndex = 0;
            this.rad_SegmentationbyCategory.TabStop = true;
            this.rad_SegmentationbyCategory.Text = "Category Codes";
            this.rad_SegmentationbyCategory.UseVisualStyleBackColor = true;
            this.rad_SegmentationbyCategory.Click += new System.EventHandler(this.rad_SegmentationbyCategory_Click);
            // 
            // btn_Next1
            // 
            this.btn_Next1.Location = new System.Drawing.Point(896, 671);
            this.btn_Next1.Name = "btn_Next1";
            this.btn_Next1.Size = new System.Drawing.Size(59, 26);
            this.btn_Next1.TabIndex = 22;
            this.btn_Next1.Text = "Next";
            this.btn_Next1.UseVisualStyleBackColor = true;
            this.btn_Next1.Click += new System.EventHandler(this.btn_Next1_Click);
            // 
            // grp_Delete
            // 
            this.grp_Delete.Controls.Add(this.btn_Delete);
            this.grp_Delete.Controls.Add(this.btn_Cancel1);
            this.grp_Delete.Controls.Add(this.dgv_Delete);
            this.grp_Delete.Location = new System.Drawing.Point(336, 49);
            this.grp_Delete.Name = "grp_Delete";
            this.grp_Delete.Size = new System.Drawing.Size(627, 614);
            this.grp_Delete.TabIndex = 35;
            this.grp_Delete.TabStop = false;
            this.grp_Delete.Visible = false;
            // 
            // btn_Delete
            // 
            this.btn_Delete.Location = new System.Drawing.Point(485, 582);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(69, 25);
            this.btn_Delete.TabIndex = 36;
            this.btn_Delete.Text = "Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_Cancel1
            // 
            this.btn_Cancel1.Location = new System.Drawing.Point(560, 582);
            this.btn_Cancel1.Name = "btn_Cancel1";
            this.btn_Cancel1.Size = new System.Drawing.Size(59, 26);
            this.btn_Cancel1.TabIndex = 35;
            this.btn_Cancel1.Text = "Cancel";
            this.btn_Cancel1.UseVisualStyleBackColor = true;
            this.btn_Cancel1.Click += new System.EventHandler(this.btn_Cancel1_Click);
            // 
            // dgv_Delete
            // 
            this.dgv_Delete.AllowDrop = true;
            this.dgv_Delete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Delete.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgv_Delete.Location = new System.Drawing.Point(6, 13);
            this.dgv_Delete.Name = "dgv_Delete";
            this.dgv_Delete.Size = new System.Drawing.Size(615, 563);
            this.dgv_Delete.TabIndex = 1;
            this.dgv_Delete.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgv_Delete_DragEnter);
            // 
            // Column1
            // 
            this.Column1.FalseValue = "0";
            this.Column1.FillWeight = 50F;
            this.Column1.HeaderText = "Delete";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.TrueValue = "1";
            this.Column1.Width = 50;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Codes";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Description";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.FillWeight = 300F;
            this.Column4.HeaderText = "Criteria";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 300;
            // 
            // grp_ADetails
            // 
            this.grp_ADetails.Location = new System.Drawing.Point(4, 115);
            this.grp_ADetails.Name = "grp_ADetails";
            this.grp_ADetails.Size = new System.Drawing.Size(247, 699);
            this.grp_ADetails.TabIndex = 28;
            this.grp_ADetails.TabStop = false;
            this.grp_ADetails.Text = "Attach Details";
            this.grp_ADetails.Visible = false;
            // 
            // grp_SgmtCategory
            // 
            this.grp_SgmtCategory.Controls.Add(this.tvw_SgmtCategory);
            this.grp_SgmtCategory.Location = new System.Drawing.Point(4, 115);
            this.grp_SgmtCategory.Name = "grp_SgmtCategory";
            this.grp_SgmtCategory.Size = new System.Drawing.Size(329, 541);
            this.grp_SgmtCategory.TabIndex = 27;
            this.grp_SgmtCategory.TabStop = false;
            this.grp_SgmtCategory.Text = "Segmentation by Category";
            // 
            // tvw_SgmtCategory
            // 
            this.tvw_SgmtCategory.AllowDrop = true;
            this.tvw_SgmtCategory.Location = new System.Drawing.Point(6, 16);
            this.tvw_SgmtCategory.Name = "tvw_SgmtCategory";
            this.tvw_SgmtCategory.Size = new System.Drawing.Size(316, 520);
            this.tvw_SgmtCategory.TabIndex = 0;
            this.tvw_SgmtCategory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_SgmtCategory_MouseDown);
            this.tvw_SgmtCategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_SgmtCategory_DragEnter);
            this.tvw_SgmtCategory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_SgmtCategory_ItemDrag);
            // 
            // grp_LTJ
            // 
            this.grp_LTJ.Controls.Add(this.dg_LTJ);
            this.grp_LTJ.Controls.Add(this.btnLTJInclude);
            this.grp_LTJ.Controls.Add(this.btnLTJExclude);
            this.grp_LTJ.Controls.Add(this.txtLTJCount);
            this.grp_LTJ.Controls.Add(this.btnLTJCount);
            this.grp_LTJ.Controls.Add(this.tvw_LTJ);
            this.grp_LTJ.Location = new System.Drawing.Point(7, 115);
            this.grp_LTJ.Name = "grp_LTJ";
            this.grp_LTJ.Size = new System.Drawing.Size(323, 543);
            this.grp_LTJ.TabIndex = 36;
            this.grp_LTJ.TabStop = false;
            this.grp_LTJ.Text = "Life Time Journey Code Creation";
            // 
            // dg_LTJ
            // 
            this.dg_LTJ.AllowDrop = true;
            this.dg_LTJ.CaptionText = "Selection Options";
            this.dg_LTJ.DataMember = "";
            this.dg_LTJ.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_LTJ.Location = new System.Drawing.Point(9, 280);
            this.dg_LTJ.Name = "dg_LTJ";
            this.dg_LTJ.ParentRowsVisible = false;
            this.dg_LTJ.Size = new System.Drawing.Size(308, 226);
            this.dg_LTJ.TabIndex = 10;
            this.dg_LTJ.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_LTJ_DragEnter);
            this.dg_LTJ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_LTJ_MouseDown);
            // 
            // btnLTJInclude
            // 
            this.btnLTJInclude.Location = new System.Drawing.Point(127, 514);
            this.btnLTJInclude.Name = "btnLTJInclude";
            this.btnLTJInclude.Size = new System.Drawing.Size(92, 24);
            this.btnLTJInclude.TabIndex = 7;
            this.btnLTJInclude.Text = "Add to Include";
            this.btnLTJInclude.UseVisualStyleBackColor = true;
            // 
            // btnLTJExclude
            // 
            this.btnLTJExclude.Location = new System.Drawing.Point(222, 514);
            this.btnLTJExclude.Name = "btnLTJExclude";
            this.btnLTJExclude.Size = new System.Drawing.Size(94, 24);
            this.btnLTJExclude.TabIndex = 6;
            this.btnLTJExclude.Text = "Add to Exclude";
            this.btnLTJExclude.UseVisualStyleBackColor = true;
            // 
            // txtLTJCount
            // 
            this.txtLTJCount.Location = new System.Drawing.Point(60, 515);
            this.txtLTJCount.Name = "txtLTJCount";
            this.txtLTJCount.ReadOnly = true;
            this.txtLTJCount.Size = new System.Drawing.Size(63, 20);
            this.txtLTJCount.TabIndex = 5;
            // 
            // btnLTJCount
            // 
            this.btnLTJCount.Location = new System.Drawing.Point(5, 512);
            this.btnLTJCount.Name = "btnLTJCount";
            this.btnLTJCount.Size = new System.Drawing.Size(53, 24);
            this.btnLTJCount.TabIndex = 4;
            this.btnLTJCount.Text = "Count";
            this.btnLTJCount.UseVisualStyleBackColor = true;
            // 
            // tvw_LTJ
            // 
            this.tvw_LTJ.AllowDrop = true;
            this.tvw_LTJ.Location = new System.Drawing.Point(6, 16);
            this.tvw_LTJ.Name = "tvw_LTJ";
            this.tvw_LTJ.Size = new System.Drawing.Size(316, 258);
            this.tvw_LTJ.TabIndex = 0;
            this.tvw_LTJ.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_LTJ_MouseDown);
            this.tvw_LTJ.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_LTJ_DragEnter);
            this.tvw_LTJ.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_LTJ_ItemDrag);
            // 
            // grp_Drilldown
            // 
            this.grp_Drilldown.Controls.Add(this.dg_DrillDown);
            this.grp_Drilldown.Controls.Add(this.btn_DDInclude);
            this.grp_Drilldown.Controls.Add(this.btn_DDExclude);
            this.grp_Drilldown.Controls.Add(this.txt_DDCount);
            this.grp_Drilldown.Controls.Add(this.btn_DDCount);
            this.grp_Drilldown.Controls.Add(this.tvw_Drilldown);
            this.grp_Drilldown.Location = new System.Drawing.Point(7, 115);
            this.grp_Drilldown.Name = "grp_Drilldown";
            this.grp_Drilldown.Size = new System.Drawing.Size(323, 543);
            this.grp_Drilldown.TabIndex = 33;
            this.grp_Drilldown.TabStop = false;
            this.grp_Drilldown.Text = "Drilldown";
            // 
            // dg_DrillDown
            // 
            this.dg_DrillDown.AllowDrop = true;
            this.dg_DrillDown.CaptionText = "Selection Options";
            this.dg_DrillDown.DataMember = "";
            this.dg_DrillDown.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_DrillDown.Location = new System.Drawing.Point(9, 280);
            this.dg_DrillDown.Name = "dg_DrillDown";
            this.dg_DrillDown.ParentRowsVisible = false;
            this.dg_DrillDown.Size = new System.Drawing.Size(308, 226);
            this.dg_DrillDown.TabIndex = 10;
            this.dg_DrillDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_DrillDown_DragEnter);
            this.dg_DrillDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_VCC_MouseDown);
            // 
            // btn_DDInclude
            // 
            this.btn_DDInclude.Location = new System.Drawing.Point(127, 514);
            this.btn_DDInclude.Name = "btn_DDInclude";
            this.btn_DDInclude.Size = new System.Drawing.Size(92, 24);
            this.btn_DDInclude.TabIndex = 7;
            this.btn_DDInclude.Text = "Add to Include";
            this.btn_DDInclude.UseVisualStyleBackColor = true;
            this.btn_DDInclude.Click += new System.EventHandler(this.btn_DDInclude_Click);
            // 
            // btn_DDExclude
            // 
            this.btn_DDExclude.Location = new System.Drawing.Point(222, 514);
            this.btn_DDExclude.Name = "btn_DDExclude";
            this.btn_DDExclude.Size = new System.Drawing.Size(94, 24);
            this.btn_DDExclude.TabIndex = 6;
            this.btn_DDExclude.Text = "Add to Exclude";
            this.btn_DDExclude.UseVisualStyleBackColor = true;
            this.btn_DDExclude.Click += new System.EventHandler(this.btn_DDExclude_Click);
            // 
            // txt_DDCount
            // 
            this.txt_DDCount.Location = new System.Drawing.Point(60, 515);
            this.txt_DDCount.Name = "txt_DDCount";
            this.txt_DDCount.ReadOnly = true;
            this.txt_DDCount.Size = new System.Drawing.Size(63, 20);
            this.txt_DDCount.TabIndex = 5;
            // 
            // btn_DDCount
            // 
            this.btn_DDCount.Location = new System.Drawing.Point(5, 512);
            this.btn_DDCount.Name = "btn_DDCount";
            this.btn_DDCount.Size = new System.Drawing.Size(53, 24);
            this.btn_DDCount.TabIndex = 4;
            this.btn_DDCount.Text = "Count";
            this.btn_DDCount.UseVisualStyleBackColor = true;
            this.btn_DDCount.Click += new System.EventHandler(this.btn_DDCount_Click);
            // 
            // tvw_Drilldown
            // 
            this.tvw_Drilldown.AllowDrop = true;
            this.tvw_Drilldown.Location = new System.Drawing.Point(6, 16);
            this.tvw_Drilldown.Name = "tvw_Drilldown";
            this.tvw_Drilldown.Size = new System.Drawing.Size(316, 258);
            this.tvw_Drilldown.TabIndex = 0;
            this.tvw_Drilldown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_Drilldown_MouseDown);
            this.tvw_Drilldown.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_Drilldown_DragEnter);
            this.tvw_Drilldown.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_Drilldown_ItemDrag);
            // 
            // grp_SgmtValue
            // 
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValExclude);
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValInclude);
            this.grp_SgmtValue.Controls.Add(this.txt_SgvalCount);
            this.grp_SgmtValue.Controls.Add(this.btn_SgmtValCount);
            this.grp_SgmtValue.Controls.Add(this.tvw_SgmtValue);
            this.grp_SgmtValue.Controls.Add(this.grp_SgmtValueFields);
            this.grp_SgmtValue.Controls.Add(this.grp_SgmtValDate);
            this.grp_SgmtValue.Location = new System.Drawing.Point(6, 115);
            this.grp_SgmtValue.Name = "grp_SgmtValue";
            this.grp_SgmtValue.Size = new System.Drawing.Size(329, 539);
            this.grp_SgmtValue.TabIndex = 32;
            this.grp_SgmtValue.TabStop = false;
            this.grp_SgmtValue.Text = "Segmentation by Value";
            // 
            // btn_SgmtValExclude
            // 
            this.btn_SgmtValExclude.Location = new System.Drawing.Point(232, 502);
            this.btn_SgmtValExclude.Name = "btn_SgmtValExclude";
            this.btn_SgmtValExclude.Size = new System.Drawing.Size(87, 24);
            this.btn_SgmtValExclude.TabIndex = 9;
            this.btn_SgmtValExclude.Text = "Add to Exclude";
            this.btn_SgmtValExclude.UseVisualStyleBackColor = true;
            this.btn_SgmtValExclude.Click += new System.EventHandler(this.btn_SgmtValExclude_Click);
            // 
            // btn_SgmtValInclude
            // 
            this.btn_SgmtValInclude.Location = new System.Drawing.Point(146, 502);
            this.btn_SgmtValInclude.Name = "btn_SgmtValInclude";
            this.btn_SgmtValInclude.Size = new System.Drawing.Size(85, 24);
            this.btn_SgmtValInclude.TabIndex = 8;
            this.btn_SgmtValInclude.Text = "Add to Include";
            this.btn_SgmtValInclude.UseVisualStyleBackColor = true;
            this.btn_SgmtValInclude.Click += new System.EventHandler(this.btn_SgmtValInclude_Click);
            // 
            // txt_SgvalCount
            // 
            this.txt_SgvalCount.Location = new System.Drawing.Point(67, 502);
            this.txt_SgvalCount.Name = "txt_SgvalCount";
            this.txt_SgvalCount.ReadOnly = true;
            this.txt_SgvalCount.Size = new System.Drawing.Size(73, 20);
            this.txt_SgvalCount.TabIndex = 6;
            // 
            // btn_SgmtValCount
            // 
            this.btn_SgmtValCount.Location = new System.Drawing.Point(6, 498);
            this.btn_SgmtValCount.Name = "btn_SgmtValCount";
            this.btn_SgmtValCount.Size = new System.Drawing.Size(55, 24);
            this.btn_SgmtValCount.TabIndex = 5;
            this.btn_SgmtValCount.Text = "Count";
            this.btn_SgmtValCount.UseVisualStyleBackColor = true;
            this.btn_SgmtValCount.Click += new System.EventHandler(this.btn_SgmtValCount_Click);
            // 
            // tvw_SgmtValue
            // 
            this.tvw_SgmtValue.Location = new System.Drawing.Point(6, 16);
            this.tvw_SgmtValue.Name = "tvw_SgmtValue";
            this.tvw_SgmtValue.Size = new System.Drawing.Size(316, 386);
            this.tvw_SgmtValue.TabIndex = 0;
            this.tvw_SgmtValue.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvw_SgmtValue_NodeMouseClick);
            this.tvw_SgmtValue.Click += new System.EventHandler(this.tvw_SgmtValue_Click);
            // 
            // grp_SgmtValueFields
            // 
            this.grp_SgmtValueFields.Controls.Add(this.label4);
            this.grp_SgmtValueFields.Controls.Add(this.label3);
            this.grp_SgmtValueFields.Controls.Add(this.txt_SgmtValTo);
            this.grp_SgmtValueFields.Controls.Add(this.txt_SgmtValFrom);
            this.grp_SgmtValueFields.Controls.Add(this.chk_SgValTo);
            this.grp_SgmtValueFields.Controls.Add(this.chk_SgValFrom);
            this.grp_SgmtValueFields.Controls.Add(this.cmb_SgvalOpr2);
            this.grp_SgmtValueFields.Controls.Add(this.cmb_SgvalOpr1);
            this.grp_SgmtValueFields.Location = new System.Drawing.Point(6, 410);
            this.grp_SgmtValueFields.Name = "grp_SgmtValueFields";
            this.grp_SgmtValueFields.Size = new System.Drawing.Size(313, 79);
            this.grp_SgmtValueFields.TabIndex = 2;
            this.grp_SgmtValueFields.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = false;
            this.label4.Location = new System.Drawing.Point(147, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Value To:";
            // 
            // label3
            // 
            this.label3.AutoSize = false;
            this.label3.Location = new System.Drawing.Point(143, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Value from:";
            // 
            // txt_SgmtValTo
            // 
            this.txt_SgmtValTo.Location = new System.Drawing.Point(217, 49);
            this.txt_SgmtValTo.Name = "txt_SgmtValTo";
            this.txt_SgmtValTo.Size = new System.Drawing.Size(81, 20);
            this.txt_SgmtValTo.TabIndex = 9;
            // 
            // txt_SgmtValFrom
            // 
            this.txt_SgmtValFrom.Location = new System.Drawing.Point(217, 23);
            this.txt_SgmtValFrom.Name = "txt_SgmtValFrom";
            this.txt_SgmtValFrom.Size = new System.Drawing.Size(81, 20);
            this.txt_SgmtValFrom.TabIndex = 8;
            // 
            // chk_SgValTo
            // 
            this.chk_SgValTo.AutoSize = false;
            this.chk_SgValTo.Location = new System.Drawing.Point(17, 49);
            this.chk_SgValTo.Name = "chk_SgValTo";
            this.chk_SgValTo.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValTo.TabIndex = 7;
            this.chk_SgValTo.UseVisualStyleBackColor = true;
            // 
            // chk_SgValFrom
            // 
            this.chk_SgValFrom.AutoSize = false;
            this.chk_SgValFrom.Location = new System.Drawing.Point(17, 23);
            this.chk_SgValFrom.Name = "chk_SgValFrom";
            this.chk_SgValFrom.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValFrom.TabIndex = 6;
            this.chk_SgValFrom.UseVisualStyleBackColor = true;
            // 
            // cmb_SgvalOpr2
            // 
            this.cmb_SgvalOpr2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalOpr2.FormattingEnabled = true;
            this.cmb_SgvalOpr2.Items.AddRange(new object[] {
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalOpr2.Location = new System.Drawing.Point(41, 48);
            this.cmb_SgvalOpr2.Name = "cmb_SgvalOpr2";
            this.cmb_SgvalOpr2.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalOpr2.TabIndex = 5;
            // 
            // cmb_SgvalOpr1
            // 
            this.cmb_SgvalOpr1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalOpr1.FormattingEnabled = true;
            this.cmb_SgvalOpr1.Items.AddRange(new object[] {
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalOpr1.Location = new System.Drawing.Point(41, 21);
            this.cmb_SgvalOpr1.Name = "cmb_SgvalOpr1";
            this.cmb_SgvalOpr1.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalOpr1.TabIndex = 4;
            // 
            // grp_SgmtValDate
            // 
            this.grp_SgmtValDate.Controls.Add(this.label6);
            this.grp_SgmtValDate.Controls.Add(this.label5);
            this.grp_SgmtValDate.Controls.Add(this.chk_SgValDtTo);
            this.grp_SgmtValDate.Controls.Add(this.chk_SgmtValDtFrom);
            this.grp_SgmtValDate.Controls.Add(this.cmb_SgvalDateTo);
            this.grp_SgmtValDate.Controls.Add(this.cmb_SgvalDateFrom);
            this.grp_SgmtValDate.Controls.Add(this.dtp_SgvalDateTo);
            this.grp_SgmtValDate.Controls.Add(this.dtp_SgvalDateFrom);
            this.grp_SgmtValDate.Location = new System.Drawing.Point(6, 408);
            this.grp_SgmtValDate.Name = "grp_SgmtValDate";
            this.grp_SgmtValDate.Size = new System.Drawing.Size(313, 79);
            this.grp_SgmtValDate.TabIndex = 1;
            this.grp_SgmtValDate.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = false;
            this.label6.Location = new System.Drawing.Point(135, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "To Date:";
            // 
            // label5
            // 
            this.label5.AutoSize = false;
            this.label5.Location = new System.Drawing.Point(125, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "From Date:";
            // 
            // chk_SgValDtTo
            // 
            this.chk_SgValDtTo.AutoSize = false;
            this.chk_SgValDtTo.Location = new System.Drawing.Point(17, 49);
            this.chk_SgValDtTo.Name = "chk_SgValDtTo";
            this.chk_SgValDtTo.Size = new System.Drawing.Size(15, 14);
            this.chk_SgValDtTo.TabIndex = 7;
            this.chk_SgValDtTo.UseVisualStyleBackColor = true;
            // 
            // chk_SgmtValDtFrom
            // 
            this.chk_SgmtValDtFrom.AutoSize = false;
            this.chk_SgmtValDtFrom.Location = new System.Drawing.Point(17, 23);
            this.chk_SgmtValDtFrom.Name = "chk_SgmtValDtFrom";
            this.chk_SgmtValDtFrom.Size = new System.Drawing.Size(15, 14);
            this.chk_SgmtValDtFrom.TabIndex = 6;
            this.chk_SgmtValDtFrom.UseVisualStyleBackColor = true;
            // 
            // cmb_SgvalDateTo
            // 
            this.cmb_SgvalDateTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalDateTo.FormattingEnabled = true;
            this.cmb_SgvalDateTo.Items.AddRange(new object[] {
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalDateTo.Location = new System.Drawing.Point(38, 48);
            this.cmb_SgvalDateTo.Name = "cmb_SgvalDateTo";
            this.cmb_SgvalDateTo.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalDateTo.TabIndex = 5;
            // 
            // cmb_SgvalDateFrom
            // 
            this.cmb_SgvalDateFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SgvalDateFrom.FormattingEnabled = true;
            this.cmb_SgvalDateFrom.Items.AddRange(new object[] {
            ">",
            "<",
            "=",
            ">=",
            "<="});
            this.cmb_SgvalDateFrom.Location = new System.Drawing.Point(38, 21);
            this.cmb_SgvalDateFrom.Name = "cmb_SgvalDateFrom";
            this.cmb_SgvalDateFrom.Size = new System.Drawing.Size(71, 21);
            this.cmb_SgvalDateFrom.TabIndex = 4;
            // 
            // dtp_SgvalDateTo
            // 
            this.dtp_SgvalDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_SgvalDateTo.Location = new System.Drawing.Point(188, 47);
            this.dtp_SgvalDateTo.Name = "dtp_SgvalDateTo";
            this.dtp_SgvalDateTo.Size = new System.Drawing.Size(108, 20);
            this.dtp_SgvalDateTo.TabIndex = 3;
            // 
            // dtp_SgvalDateFrom
            // 
            this.dtp_SgvalDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_SgvalDateFrom.Location = new System.Drawing.Point(188, 23);
            this.dtp_SgvalDateFrom.Name = "dtp_SgvalDateFrom";
            this.dtp_SgvalDateFrom.Size = new System.Drawing.Size(108, 20);
            this.dtp_SgvalDateFrom.TabIndex = 1;
            this.dtp_SgvalDateFrom.Value = new System.DateTime(2007, 2, 10, 0, 0, 0, 0);
            // 
            // grp_VCC
            // 
            this.grp_VCC.Controls.Add(this.btn_vccExclude);
            this.grp_VCC.Controls.Add(this.btn_vccInclude);
            this.grp_VCC.Controls.Add(this.txt_vccCount);
            this.grp_VCC.Controls.Add(this.btn_vccCount);
            this.grp_VCC.Controls.Add(this.tvw_VCC);
            this.grp_VCC.Location = new System.Drawing.Point(6, 115);
            this.grp_VCC.Name = "grp_VCC";
            this.grp_VCC.Size = new System.Drawing.Size(329, 539);
            this.grp_VCC.TabIndex = 32;
            this.grp_VCC.TabStop = false;
            this.grp_VCC.Text = "Value Code Combinations";
            // 
            // btn_vccExclude
            // 
            this.btn_vccExclude.Location = new System.Drawing.Point(222, 514);
            this.btn_vccExclude.Name = "btn_vccExclude";
            this.btn_vccExclude.Size = new System.Drawing.Size(94, 24);
            this.btn_vccExclude.TabIndex = 6;
            this.btn_vccExclude.Text = "Add to Exclude";
            this.btn_vccExclude.UseVisualStyleBackColor = true;
            // 
            // btn_vccInclude
            // 
            this.btn_vccInclude.Location = new System.Drawing.Point(127, 514);
            this.btn_vccInclude.Name = "btn_vccInclude";
            this.btn_vccInclude.Size = new System.Drawing.Size(92, 24);
            this.btn_vccInclude.TabIndex = 7;
            this.btn_vccInclude.Text = "Add to Include";
            this.btn_vccInclude.UseVisualStyleBackColor = true;
            // 
            // txt_vccCount
            // 
            this.txt_vccCount.Location = new System.Drawing.Point(60, 515);
            this.txt_vccCount.Name = "txt_vccCount";
            this.txt_vccCount.ReadOnly = true;
            this.txt_vccCount.Size = new System.Drawing.Size(63, 20);
            this.txt_vccCount.TabIndex = 5;
            // 
            // btn_vccCount
            // 
            this.btn_vccCount.Location = new System.Drawing.Point(5, 512);
            this.btn_vccCount.Name = "btn_vccCount";
            this.btn_vccCount.Size = new System.Drawing.Size(53, 24);
            this.btn_vccCount.TabIndex = 4;
            this.btn_vccCount.Text = "Count";
            this.btn_vccCount.UseVisualStyleBackColor = true;
            // 
            // tvw_VCC
            // 
            this.tvw_VCC.AllowDrop = true;
            this.tvw_VCC.Location = new System.Drawing.Point(6, 16);
            this.tvw_VCC.Name = "tvw_VCC";
            this.tvw_VCC.Size = new System.Drawing.Size(316, 258);
            this.tvw_VCC.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox10);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(973, 744);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.groupBox11);
            this.groupBox10.Location = new System.Drawing.Point(11, 8);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(943, 693);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label7);
            this.groupBox11.Controls.Add(this.btnActCancel);
            this.groupBox11.Controls.Add(this.btnLtjPrevious);
            this.groupBox11.Controls.Add(this.btnActSave);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.Controls.Add(this.btnLTJNext);
            this.groupBox11.Controls.Add(this.groupBox13);
            this.groupBox11.Location = new System.Drawing.Point(90, 55);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(751, 558);
            this.groupBox11.TabIndex = 9;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Create Activity/Campaign";
            // 
            // label7
            // 
            this.label7.AutoSize = false;
            this.label7.Location = new System.Drawing.Point(20, 497);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(292, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Please double click on particular row to the select the record";
            // 
            // btnActCancel
            // 
            this.btnActCancel.Location = new System.Drawing.Point(658, 194);
            this.btnActCancel.Name = "btnActCancel";
            this.btnActCancel.Size = new System.Drawing.Size(61, 25);
            this.btnActCancel.TabIndex = 34;
            this.btnActCancel.Text = "Reset";
            this.btnActCancel.UseVisualStyleBackColor = true;
            this.btnActCancel.Click += new System.EventHandler(this.btnActCancel_Click);
            // 
            // btnLtjPrevious
            // 
            this.btnLtjPrevious.Location = new System.Drawing.Point(590, 497);
            this.btnLtjPrevious.Name = "btnLtjPrevious";
            this.btnLtjPrevious.Size = new System.Drawing.Size(69, 25);
            this.btnLtjPrevious.TabIndex = 37;
            this.btnLtjPrevious.Text = "PM Panel";
            this.btnLtjPrevious.UseVisualStyleBackColor = true;
            this.btnLtjPrevious.Click += new System.EventHandler(this.btnLtjPrevious_Click);
            // 
            // btnActSave
            // 
            this.btnActSave.Location = new System.Drawing.Point(592, 194);
            this.btnActSave.Name = "btnActSave";
            this.btnActSave.Size = new System.Drawing.Size(61, 25);
            this.btnActSave.TabIndex = 33;
            this.btnActSave.Text = "Save";
            this.btnActSave.UseVisualStyleBackColor = true;
            this.btnActSave.Click += new System.EventHandler(this.btnActSave_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.dg_Activity);
            this.groupBox12.Location = new System.Drawing.Point(16, 225);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(719, 263);
            this.groupBox12.TabIndex = 38;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "List of Activities/Campaigns:";
            // 
            // dg_Activity
            // 
            this.dg_Activity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Activity.Location = new System.Drawing.Point(6, 21);
            this.dg_Activity.Name = "dg_Activity";
            this.dg_Activity.Size = new System.Drawing.Size(705, 225);
            this.dg_Activity.TabIndex = 38;
            this.dg_Activity.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Activity_CellDoubleClick);
            this.dg_Activity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_Activity_KeyDown);
            // 
            // btnLTJNext
            // 
            this.btnLTJNext.Location = new System.Drawing.Point(666, 497);
            this.btnLTJNext.Name = "btnLTJNext";
            this.btnLTJNext.Size = new System.Drawing.Size(69, 25);
            this.btnLTJNext.TabIndex = 35;
            this.btnLTJNext.Text = "Next";
            this.btnLTJNext.UseVisualStyleBackColor = true;
            this.btnLTJNext.Click += new System.EventHandler(this.btnLTJNext_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.dtp_ActEndDate);
            this.groupBox13.Controls.Add(this.dtp_ActStartDate);
            this.groupBox13.Controls.Add(this.label16);
            this.groupBox13.Controls.Add(this.label1);
            this.groupBox13.Controls.Add(this.txtActName);
            this.groupBox13.Controls.Add(this.label17);
            this.groupBox13.Location = new System.Drawing.Point(132, 19);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(470, 156);
            this.groupBox13.TabIndex = 1;
            this.groupBox13.TabStop = false;
            // 
            // dtp_ActEndDate
            // 
            this.dtp_ActEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_ActEndDate.Location = new System.Drawing.Point(194, 89);
            this.dtp_ActEndDate.Name = "dtp_ActEndDate";
            this.dtp_ActEndDate.Size = new System.Drawing.Size(111, 20);
            this.dtp_ActEndDate.TabIndex = 26;
            // 
            // dtp_ActStartDate
            // 
            this.dtp_ActStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_ActStartDate.Location = new System.Drawing.Point(195, 64);
            this.dtp_ActStartDate.Name = "dtp_ActStartDate";
            this.dtp_ActStartDate.Size = new System.Drawing.Size(110, 20);
            this.dtp_ActStartDate.TabIndex = 25;
            // 
            // label16
            // 
            this.label16.AutoSize = false;
            this.label16.Location = new System.Drawing.Point(134, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.TabIndex = 24;
            this.label16.Text = "End Date:";
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(131, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Start Date:";
            // 
            // txtActName
            // 
            this.txtActName.Location = new System.Drawing.Point(194, 39);
            this.txtActName.MaxLength = 50;
            this.txtActName.Name = "txtActName";
            this.txtActName.Size = new System.Drawing.Size(212, 20);
            this.txtActName.TabIndex = 1;
            this.txtActName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtActName_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = false;
            this.label17.Location = new System.Drawing.Point(61, 42);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(127, 13);
            this.label17.TabIndex = 9;
            this.label17.Text = "Activity/Campaign Name:";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox17);
            this.tabPage5.Controls.Add(this.groupBox16);
            this.tabPage5.Controls.Add(this.btnATPrevious);
            this.tabPage5.Controls.Add(this.btnATNext);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(973, 744);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.dg_LscCode_Activity);
            this.groupBox17.Location = new System.Drawing.Point(225, 320);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(574, 248);
            this.groupBox17.TabIndex = 40;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Saved Activities/Campaigns under Codes";
            // 
            // dg_LscCode_Activity
            // 
            this.dg_LscCode_Activity.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_LscCode_Activity.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.Column5});
            this.dg_LscCode_Activity.Location = new System.Drawing.Point(7, 18);
            this.dg_LscCode_Activity.Name = "dg_LscCode_Activity";
            this.dg_LscCode_Activity.Size = new System.Drawing.Size(561, 211);
            this.dg_LscCode_Activity.TabIndex = 0;
            this.dg_LscCode_Activity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_LscCode_Activity_KeyDown);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 150F;
            this.dataGridViewTextBoxColumn4.HeaderText = "S.No.";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 150;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.FillWeight = 150F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Code";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Activity/Campaign";
            this.Column5.Name = "Column5";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label9);
            this.groupBox16.Controls.Add(this.cmb_AC_Category);
            this.groupBox16.Controls.Add(this.btnSaveLscAct);
            this.groupBox16.Controls.Add(this.chkActivity);
            this.groupBox16.Controls.Add(this.label21);
            this.groupBox16.Controls.Add(this.label22);
            this.groupBox16.Controls.Add(this.cmbLSC);
            this.groupBox16.Location = new System.Drawing.Point(273, 19);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(474, 295);
            this.groupBox16.TabIndex = 39;
            this.groupBox16.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = false;
            this.label9.Location = new System.Drawing.Point(86, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Category:";
            // 
            // cmb_AC_Category
            // 
            this.cmb_AC_Category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_AC_Category.FormattingEnabled = true;
            this.cmb_AC_Category.Location = new System.Drawing.Point(147, 19);
            this.cmb_AC_Category.Name = "cmb_AC_Category";
            this.cmb_AC_Category.Size = new System.Drawing.Size(308, 21);
            this.cmb_AC_Category.TabIndex = 9;
            this.cmb_AC_Category.SelectedIndexChanged += new System.EventHandler(this.cmb_AC_Category_SelectedIndexChanged);
            // 
            // btnSaveLscAct
            // 
            this.btnSaveLscAct.Location = new System.Drawing.Point(394, 230);
            this.btnSaveLscAct.Name = "btnSaveLscAct";
            this.btnSaveLscAct.Size = new System.Drawing.Size(61, 25);
            this.btnSaveLscAct.TabIndex = 12;
            this.btnSaveLscAct.Text = "Save";
            this.btnSaveLscAct.UseVisualStyleBackColor = true;
            this.btnSaveLscAct.Click += new System.EventHandler(this.btnSaveLscAct_Click);
            // 
            // chkActivity
            // 
            this.chkActivity.FormattingEnabled = true;
            this.chkActivity.Location = new System.Drawing.Point(147, 82);
            this.chkActivity.Name = "chkActivity";
            this.chkActivity.Size = new System.Drawing.Size(308, 139);
            this.chkActivity.TabIndex = 11;
            // 
            // label21
            // 
            this.label21.AutoSize = false;
            this.label21.Location = new System.Drawing.Point(29, 85);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(112, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Activities/Campaigns:";
            // 
            // label22
            // 
            this.label22.AutoSize = false;
            this.label22.Location = new System.Drawing.Point(103, 55);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(38, 13);
            this.label22.TabIndex = 1;
            this.label22.Text = "Code:";
            // 
            // cmbLSC
            // 
            this.cmbLSC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLSC.FormattingEnabled = true;
            this.cmbLSC.Location = new System.Drawing.Point(147, 52);
            this.cmbLSC.Name = "cmbLSC";
            this.cmbLSC.Size = new System.Drawing.Size(308, 21);
            this.cmbLSC.TabIndex = 10;
            // 
            // btnATPrevious
            // 
            this.btnATPrevious.Location = new System.Drawing.Point(823, 669);
            this.btnATPrevious.Name = "btnATPrevious";
            this.btnATPrevious.Size = new System.Drawing.Size(69, 25);
            this.btnATPrevious.TabIndex = 37;
            this.btnATPrevious.Text = "PM Panel";
            this.btnATPrevious.UseVisualStyleBackColor = true;
            this.btnATPrevious.Click += new System.EventHandler(this.btnATPrevious_Click);
            // 
            // btnATNext
            // 
            this.btnATNext.Location = new System.Drawing.Point(896, 668);
            this.btnATNext.Name = "btnATNext";
            this.btnATNext.Size = new System.Drawing.Size(59, 26);
            this.btnATNext.TabIndex = 35;
            this.btnATNext.Text = "Next";
            this.btnATNext.UseVisualStyleBackColor = true;
            this.btnATNext.Click += new System.EventHandler(this.btnATNext_Click);
            // 
            // tvw_ADetails
            // 
            this.tvw_ADetails.AllowDrop = true;
            this.tvw_ADetails.LineColor = System.Drawing.Color.Empty;
            this.tvw_ADetails.Location = new System.Drawing.Point(6, 13);
            this.tvw_ADetails.Name = "tvw_ADetails";
            this.tvw_ADetails.Size = new System.Drawing.Size(234, 678);
            this.tvw_ADetails.TabIndex = 0;
            // 
            // dg_VCC
            // 
            this.dg_VCC.AllowDrop = true;
            this.dg_VCC.CaptionText = "Selection Options";
            this.dg_VCC.DataMember = "";
            this.dg_VCC.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg_VCC.Location = new System.Drawing.Point(9, 280);
            this.dg_VCC.Name = "dg_VCC";
            this.dg_VCC.ParentRowsVisible = false;
            this.dg_VCC.Size = new System.Drawing.Size(308, 226);
            this.dg_VCC.TabIndex = 10;
            this.dg_VCC.DragEnter += new System.Windows.Forms.DragEventHandler(this.dg_VCC_DragEnter);
            this.dg_VCC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_VCC_MouseDown);
            // 
            // mnuTask
            // 
            this.mnuTask.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Create Task";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // mnuSubTask
            // 
            this.mnuSubTask.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuItemSubtask,
            this.menuItem3});
            // 
            // MenuItemSubtask
            // 
            this.MenuItemSubtask.Index = 0;
            this.MenuItemSubtask.Text = "Create Sub Task";
            this.MenuItemSubtask.Click += new System.EventHandler(this.MenuItemSubtask_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "Delete Task";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = -1;
            this.menuItem2.Text = "Create Task";
            // 
            // frm_SegmentFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 698);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frm_SegmentFlow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frm_SegmentFlow_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.grp_URN.ResumeLayout(false);
            this.grp_Resources.ResumeLayout(false);
            this.grp_Activity.ResumeLayout(false);
            this.grp_Code.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Calendar)).EndInit();
            this.grp_AddTask.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.Tab_CPGeneral.ResumeLayout(false);
            this.tabPage_CPGeneral.ResumeLayout(false);
            this.tabPage_CPGeneral.PerformLayout();
            this.TabPage_CPResource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_CPResources)).EndInit();
            this.tabPage_CPNotes.ResumeLayout(false);
            this.tabPage_CPNotes.PerformLayout();
            this.grp_INEX.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.grpEditLock.ResumeLayout(false);
            this.grpEditLock.PerformLayout();
            this.grp_Add.ResumeLayout(false);
            this.grp_Add.PerformLayout();
            this.Grp_AddEdit.ResumeLayout(false);
            this.Grp_AddEdit.PerformLayout();
            this.grp_Include.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Include)).EndInit();
            this.grp_Exclude.ResumeLayout(false);
            this.grp_Exclude.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Exclude)).EndInit();
            this.grp_SourceOptions.ResumeLayout(false);
            this.grp_SourceOptions.PerformLayout();
            this.grp_Delete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Delete)).EndInit();
            this.grp_SgmtCategory.ResumeLayout(false);
            this.grp_LTJ.ResumeLayout(false);
            this.grp_LTJ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_LTJ)).EndInit();
            this.grp_Drilldown.ResumeLayout(false);
            this.grp_Drilldown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_DrillDown)).EndInit();
            this.grp_SgmtValue.ResumeLayout(false);
            this.grp_SgmtValue.PerformLayout();
            this.grp_SgmtValueFields.ResumeLayout(false);
            this.grp_SgmtValueFields.PerformLayout();
            this.grp_SgmtValDate.ResumeLayout(false);
            this.grp_SgmtValDate.PerformLayout();
            this.grp_VCC.ResumeLayout(false);
            this.grp_VCC.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Activity)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_LscCode_Activity)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_VCC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
