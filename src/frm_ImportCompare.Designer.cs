namespace ElleDex
{
    partial class frm_ImportCompare
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ImportCompare));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Next1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txt_FileName = new System.Windows.Forms.TextBox();
            this.btn_FileOpen = new System.Windows.Forms.Button();
            this.txt_FilePath = new System.Windows.Forms.TextBox();
            this.cmb_Provider = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_Previous2 = new System.Windows.Forms.Button();
            this.btn_Cancel1 = new System.Windows.Forms.Button();
            this.btn_Next2 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chk_Excluded = new System.Windows.Forms.CheckBox();
            this.chk_Included = new System.Windows.Forms.CheckBox();
            this.txt_Table = new System.Windows.Forms.TextBox();
            this.txt_Database = new System.Windows.Forms.TextBox();
            this.txt_Server = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rad_Import = new System.Windows.Forms.RadioButton();
            this.rad_Base = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.chk_Compare = new System.Windows.Forms.CheckBox();
            this.btn_Prvs3 = new System.Windows.Forms.Button();
            this.btn_Cancel3 = new System.Windows.Forms.Button();
            this.btn_Next3 = new System.Windows.Forms.Button();
            this.grp_SourceID = new System.Windows.Forms.GroupBox();
            this.txt_BaseCol = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grp_ImportID = new System.Windows.Forms.GroupBox();
            this.cmb_ImpCol = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btn_ClearFields = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_Prvs4 = new System.Windows.Forms.Button();
            this.btn_Cancel4 = new System.Windows.Forms.Button();
            this.btn_Next4 = new System.Windows.Forms.Button();
            this.dgv_Selections = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.lbl_Match = new System.Windows.Forms.Label();
            this.lbl_NonMatch = new System.Windows.Forms.Label();
            this.grp_Match = new System.Windows.Forms.GroupBox();
            this.btn_Prv5 = new System.Windows.Forms.Button();
            this.btn_Cancel5 = new System.Windows.Forms.Button();
            this.btn_Finish = new System.Windows.Forms.Button();
            this.dgv_Match = new System.Windows.Forms.DataGridView();
            this.grp_NonMatch = new System.Windows.Forms.GroupBox();
            this.dgv_NonMatch = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.grp_SourceID.SuspendLayout();
            this.grp_ImportID.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Selections)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.grp_Match.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Match)).BeginInit();
            this.grp_NonMatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NonMatch)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(0, -22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(919, 428);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(911, 402);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_Cancel);
            this.groupBox1.Controls.Add(this.btn_Next1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(165, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(587, 271);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel.Image")));
            this.btn_Cancel.Location = new System.Drawing.Point(75, 209);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Next1
            // 
            this.btn_Next1.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next1.Image")));
            this.btn_Next1.Location = new System.Drawing.Point(483, 209);
            this.btn_Next1.Name = "btn_Next1";
            this.btn_Next1.Size = new System.Drawing.Size(33, 33);
            this.btn_Next1.TabIndex = 1;
            this.btn_Next1.UseVisualStyleBackColor = true;
            this.btn_Next1.Click += new System.EventHandler(this.btn_Next1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txt_FileName);
            this.groupBox2.Controls.Add(this.btn_FileOpen);
            this.groupBox2.Controls.Add(this.txt_FilePath);
            this.groupBox2.Controls.Add(this.cmb_Provider);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(64, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(462, 125);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Identify Location of External Records";
            // 
            // txt_FileName
            // 
            this.txt_FileName.Enabled = false;
            this.txt_FileName.Location = new System.Drawing.Point(70, 88);
            this.txt_FileName.Name = "txt_FileName";
            this.txt_FileName.Size = new System.Drawing.Size(343, 20);
            this.txt_FileName.TabIndex = 7;
            // 
            // btn_FileOpen
            // 
            this.btn_FileOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_FileOpen.ForeColor = System.Drawing.Color.Transparent;
            this.btn_FileOpen.Image = ((System.Drawing.Image)(resources.GetObject("btn_FileOpen.Image")));
            this.btn_FileOpen.Location = new System.Drawing.Point(419, 51);
            this.btn_FileOpen.Name = "btn_FileOpen";
            this.btn_FileOpen.Size = new System.Drawing.Size(33, 33);
            this.btn_FileOpen.TabIndex = 6;
            this.btn_FileOpen.Text = "...";
            this.btn_FileOpen.UseVisualStyleBackColor = true;
            this.btn_FileOpen.Click += new System.EventHandler(this.btn_FileOpen_Click);
            // 
            // txt_FilePath
            // 
            this.txt_FilePath.Enabled = false;
            this.txt_FilePath.Location = new System.Drawing.Point(70, 57);
            this.txt_FilePath.Name = "txt_FilePath";
            this.txt_FilePath.Size = new System.Drawing.Size(343, 20);
            this.txt_FilePath.TabIndex = 4;
            // 
            // cmb_Provider
            // 
            this.cmb_Provider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Provider.FormattingEnabled = true;
            this.cmb_Provider.Items.AddRange(new object[] {
            "CSV Files [*.csv]"});
            this.cmb_Provider.Location = new System.Drawing.Point(70, 26);
            this.cmb_Provider.Name = "cmb_Provider";
            this.cmb_Provider.Size = new System.Drawing.Size(343, 21);
            this.cmb_Provider.TabIndex = 3;
            this.cmb_Provider.SelectedIndexChanged += new System.EventHandler(this.cmb_Provider_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "File:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Directory:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Provider:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(911, 402);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.btn_Previous2);
            this.groupBox3.Controls.Add(this.btn_Cancel1);
            this.groupBox3.Controls.Add(this.btn_Next2);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Location = new System.Drawing.Point(157, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(579, 393);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(6, 16);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(567, 41);
            this.textBox1.TabIndex = 8;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 13);
            this.label9.TabIndex = 7;
            // 
            // btn_Previous2
            // 
            this.btn_Previous2.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Previous2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Previous2.Image")));
            this.btn_Previous2.Location = new System.Drawing.Point(98, 281);
            this.btn_Previous2.Name = "btn_Previous2";
            this.btn_Previous2.Size = new System.Drawing.Size(33, 33);
            this.btn_Previous2.TabIndex = 6;
            this.btn_Previous2.UseVisualStyleBackColor = true;
            this.btn_Previous2.Click += new System.EventHandler(this.btn_Previous2_Click);
            // 
            // btn_Cancel1
            // 
            this.btn_Cancel1.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel1.Image")));
            this.btn_Cancel1.Location = new System.Drawing.Point(134, 281);
            this.btn_Cancel1.Name = "btn_Cancel1";
            this.btn_Cancel1.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel1.TabIndex = 4;
            this.btn_Cancel1.UseVisualStyleBackColor = true;
            this.btn_Cancel1.Click += new System.EventHandler(this.btn_Cancel1_Click);
            // 
            // btn_Next2
            // 
            this.btn_Next2.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next2.Image")));
            this.btn_Next2.Location = new System.Drawing.Point(441, 281);
            this.btn_Next2.Name = "btn_Next2";
            this.btn_Next2.Size = new System.Drawing.Size(33, 33);
            this.btn_Next2.TabIndex = 3;
            this.btn_Next2.UseVisualStyleBackColor = true;
            this.btn_Next2.Click += new System.EventHandler(this.btn_Next2_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chk_Excluded);
            this.groupBox5.Controls.Add(this.chk_Included);
            this.groupBox5.Controls.Add(this.txt_Table);
            this.groupBox5.Controls.Add(this.txt_Database);
            this.groupBox5.Controls.Add(this.txt_Server);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(99, 131);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(374, 144);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            // 
            // chk_Excluded
            // 
            this.chk_Excluded.Location = new System.Drawing.Point(255, 121);
            this.chk_Excluded.Name = "chk_Excluded";
            this.chk_Excluded.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chk_Excluded.Size = new System.Drawing.Size(70, 17);
            this.chk_Excluded.TabIndex = 7;
            this.chk_Excluded.Text = "Excluded";
            this.chk_Excluded.UseVisualStyleBackColor = true;
            this.chk_Excluded.Visible = false;
            // 
            // chk_Included
            // 
            this.chk_Included.Location = new System.Drawing.Point(142, 121);
            this.chk_Included.Name = "chk_Included";
            this.chk_Included.Size = new System.Drawing.Size(67, 17);
            this.chk_Included.TabIndex = 6;
            this.chk_Included.Text = "Included";
            this.chk_Included.UseVisualStyleBackColor = true;
            this.chk_Included.Visible = false;
            // 
            // txt_Table
            // 
            this.txt_Table.Location = new System.Drawing.Point(142, 94);
            this.txt_Table.Name = "txt_Table";
            this.txt_Table.Size = new System.Drawing.Size(183, 20);
            this.txt_Table.TabIndex = 5;
            // 
            // txt_Database
            // 
            this.txt_Database.Location = new System.Drawing.Point(142, 65);
            this.txt_Database.Name = "txt_Database";
            this.txt_Database.Size = new System.Drawing.Size(183, 20);
            this.txt_Database.TabIndex = 4;
            // 
            // txt_Server
            // 
            this.txt_Server.Location = new System.Drawing.Point(142, 33);
            this.txt_Server.Name = "txt_Server";
            this.txt_Server.Size = new System.Drawing.Size(183, 20);
            this.txt_Server.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(88, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Table:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(46, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Database Name:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(61, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Server Name:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rad_Import);
            this.groupBox4.Controls.Add(this.rad_Base);
            this.groupBox4.Location = new System.Drawing.Point(99, 63);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(374, 59);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Select Comparison";
            // 
            // rad_Import
            // 
            this.rad_Import.Location = new System.Drawing.Point(233, 25);
            this.rad_Import.Name = "rad_Import";
            this.rad_Import.Size = new System.Drawing.Size(109, 17);
            this.rad_Import.TabIndex = 1;
            this.rad_Import.Text = "Imported Records";
            this.rad_Import.UseVisualStyleBackColor = true;
            this.rad_Import.Click += new System.EventHandler(this.rad_Import_Click);
            // 
            // rad_Base
            // 
            this.rad_Base.Location = new System.Drawing.Point(53, 25);
            this.rad_Base.Name = "rad_Base";
            this.rad_Base.Size = new System.Drawing.Size(79, 17);
            this.rad_Base.TabIndex = 0;
            this.rad_Base.Text = "Base Table";
            this.rad_Base.UseVisualStyleBackColor = true;
            this.rad_Base.Click += new System.EventHandler(this.rad_Base_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(911, 402);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox2);
            this.groupBox6.Controls.Add(this.chk_Compare);
            this.groupBox6.Controls.Add(this.btn_Prvs3);
            this.groupBox6.Controls.Add(this.btn_Cancel3);
            this.groupBox6.Controls.Add(this.btn_Next3);
            this.groupBox6.Controls.Add(this.grp_SourceID);
            this.groupBox6.Controls.Add(this.grp_ImportID);
            this.groupBox6.Location = new System.Drawing.Point(153, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(578, 394);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.Lavender;
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(44, 45);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(478, 33);
            this.textBox2.TabIndex = 13;
            this.textBox2.Text = "Compare Identity Columns of External Records against the Base or Import tables OR click next for other comparison options";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chk_Compare
            // 
            this.chk_Compare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_Compare.Location = new System.Drawing.Point(277, 25);
            this.chk_Compare.Name = "chk_Compare";
            this.chk_Compare.Size = new System.Drawing.Size(15, 14);
            this.chk_Compare.TabIndex = 12;
            this.chk_Compare.UseVisualStyleBackColor = true;
            this.chk_Compare.Click += new System.EventHandler(this.chk_Compare_Click);
            // 
            // btn_Prvs3
            // 
            this.btn_Prvs3.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Prvs3.Image = ((System.Drawing.Image)(resources.GetObject("btn_Prvs3.Image")));
            this.btn_Prvs3.Location = new System.Drawing.Point(93, 272);
            this.btn_Prvs3.Name = "btn_Prvs3";
            this.btn_Prvs3.Size = new System.Drawing.Size(33, 33);
            this.btn_Prvs3.TabIndex = 11;
            this.btn_Prvs3.UseVisualStyleBackColor = true;
            this.btn_Prvs3.Click += new System.EventHandler(this.btn_Prvs3_Click);
            // 
            // btn_Cancel3
            // 
            this.btn_Cancel3.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel3.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel3.Image")));
            this.btn_Cancel3.Location = new System.Drawing.Point(128, 272);
            this.btn_Cancel3.Name = "btn_Cancel3";
            this.btn_Cancel3.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel3.TabIndex = 10;
            this.btn_Cancel3.UseVisualStyleBackColor = true;
            this.btn_Cancel3.Click += new System.EventHandler(this.btn_Cancel3_Click);
            // 
            // btn_Next3
            // 
            this.btn_Next3.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next3.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next3.Image")));
            this.btn_Next3.Location = new System.Drawing.Point(437, 272);
            this.btn_Next3.Name = "btn_Next3";
            this.btn_Next3.Size = new System.Drawing.Size(33, 33);
            this.btn_Next3.TabIndex = 9;
            this.btn_Next3.UseVisualStyleBackColor = true;
            this.btn_Next3.Click += new System.EventHandler(this.btn_Next3_Click);
            // 
            // grp_SourceID
            // 
            this.grp_SourceID.Controls.Add(this.txt_BaseCol);
            this.grp_SourceID.Controls.Add(this.label7);
            this.grp_SourceID.Location = new System.Drawing.Point(94, 175);
            this.grp_SourceID.Name = "grp_SourceID";
            this.grp_SourceID.Size = new System.Drawing.Size(375, 91);
            this.grp_SourceID.TabIndex = 8;
            this.grp_SourceID.TabStop = false;
            this.grp_SourceID.Text = "Identity column from base table";
            // 
            // txt_BaseCol
            // 
            this.txt_BaseCol.Location = new System.Drawing.Point(139, 41);
            this.txt_BaseCol.Name = "txt_BaseCol";
            this.txt_BaseCol.Size = new System.Drawing.Size(183, 20);
            this.txt_BaseCol.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(42, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Identity Column:";
            // 
            // grp_ImportID
            // 
            this.grp_ImportID.Controls.Add(this.cmb_ImpCol);
            this.grp_ImportID.Controls.Add(this.label10);
            this.grp_ImportID.Location = new System.Drawing.Point(95, 107);
            this.grp_ImportID.Name = "grp_ImportID";
            this.grp_ImportID.Size = new System.Drawing.Size(374, 59);
            this.grp_ImportID.TabIndex = 7;
            this.grp_ImportID.TabStop = false;
            this.grp_ImportID.Text = "Select identity column from Import table";
            // 
            // cmb_ImpCol
            // 
            this.cmb_ImpCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ImpCol.FormattingEnabled = true;
            this.cmb_ImpCol.Location = new System.Drawing.Point(138, 19);
            this.cmb_ImpCol.Name = "cmb_ImpCol";
            this.cmb_ImpCol.Size = new System.Drawing.Size(183, 21);
            this.cmb_ImpCol.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(50, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Select Column:";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(911, 402);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btn_ClearFields);
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.btn_Prvs4);
            this.groupBox9.Controls.Add(this.btn_Cancel4);
            this.groupBox9.Controls.Add(this.btn_Next4);
            this.groupBox9.Controls.Add(this.dgv_Selections);
            this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(7, 4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(892, 394);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            // 
            // btn_ClearFields
            // 
            this.btn_ClearFields.Location = new System.Drawing.Point(263, 359);
            this.btn_ClearFields.Name = "btn_ClearFields";
            this.btn_ClearFields.Size = new System.Drawing.Size(140, 29);
            this.btn_ClearFields.TabIndex = 17;
            this.btn_ClearFields.Text = "Clear Entries";
            this.btn_ClearFields.UseVisualStyleBackColor = true;
            this.btn_ClearFields.Click += new System.EventHandler(this.btn_ClearFields_Click);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(207, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Deduplication Criteria Specification";
            // 
            // btn_Prvs4
            // 
            this.btn_Prvs4.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Prvs4.Image = ((System.Drawing.Image)(resources.GetObject("btn_Prvs4.Image")));
            this.btn_Prvs4.Location = new System.Drawing.Point(8, 356);
            this.btn_Prvs4.Name = "btn_Prvs4";
            this.btn_Prvs4.Size = new System.Drawing.Size(33, 33);
            this.btn_Prvs4.TabIndex = 14;
            this.btn_Prvs4.UseVisualStyleBackColor = true;
            this.btn_Prvs4.Click += new System.EventHandler(this.btn_Prvs4_Click);
            // 
            // btn_Cancel4
            // 
            this.btn_Cancel4.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel4.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel4.Image")));
            this.btn_Cancel4.Location = new System.Drawing.Point(42, 357);
            this.btn_Cancel4.Name = "btn_Cancel4";
            this.btn_Cancel4.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel4.TabIndex = 13;
            this.btn_Cancel4.UseVisualStyleBackColor = true;
            this.btn_Cancel4.Click += new System.EventHandler(this.btn_Cancel4_Click);
            // 
            // btn_Next4
            // 
            this.btn_Next4.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next4.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next4.Image")));
            this.btn_Next4.Location = new System.Drawing.Point(850, 356);
            this.btn_Next4.Name = "btn_Next4";
            this.btn_Next4.Size = new System.Drawing.Size(33, 33);
            this.btn_Next4.TabIndex = 12;
            this.btn_Next4.UseVisualStyleBackColor = true;
            this.btn_Next4.Click += new System.EventHandler(this.btn_Next4_Click);
            // 
            // dgv_Selections
            // 
            this.dgv_Selections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Selections.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgv_Selections.Location = new System.Drawing.Point(9, 39);
            this.dgv_Selections.MultiSelect = false;
            this.dgv_Selections.Name = "dgv_Selections";
            this.dgv_Selections.Size = new System.Drawing.Size(873, 314);
            this.dgv_Selections.TabIndex = 0;
            this.dgv_Selections.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Selections_CellMouseClick);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 125F;
            this.Column1.HeaderText = "Cols in ElleDex";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 125;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Cols in Import File";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.FalseValue = "0";
            this.Column3.HeaderText = "Match String";
            this.Column3.Name = "Column3";
            this.Column3.TrueValue = "1";
            // 
            // Column4
            // 
            dataGridViewCellStyle1.NullValue = " ";
            this.Column4.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column4.HeaderText = "Part of field";
            this.Column4.Items.AddRange(new object[] {
            "Left",
            "Mid",
            "Right"});
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            dataGridViewCellStyle2.NullValue = " ";
            this.Column5.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column5.FillWeight = 75F;
            this.Column5.HeaderText = "Length1";
            this.Column5.Name = "Column5";
            this.Column5.Width = 75;
            // 
            // Column6
            // 
            dataGridViewCellStyle3.NullValue = " ";
            this.Column6.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column6.FillWeight = 75F;
            this.Column6.HeaderText = "length 2";
            this.Column6.Name = "Column6";
            this.Column6.Width = 75;
            // 
            // Column7
            // 
            dataGridViewCellStyle4.NullValue = " ";
            this.Column7.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column7.FillWeight = 255F;
            this.Column7.HeaderText = "User Query";
            this.Column7.Name = "Column7";
            this.Column7.Width = 255;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.lbl_Match);
            this.tabPage5.Controls.Add(this.lbl_NonMatch);
            this.tabPage5.Controls.Add(this.grp_Match);
            this.tabPage5.Controls.Add(this.grp_NonMatch);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(911, 402);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // lbl_Match
            // 
            this.lbl_Match.Location = new System.Drawing.Point(12, 196);
            this.lbl_Match.Name = "lbl_Match";
            this.lbl_Match.Size = new System.Drawing.Size(442, 15);
            this.lbl_Match.TabIndex = 4;
            this.lbl_Match.Text = "Matched Records from Import Table:";
            // 
            // lbl_NonMatch
            // 
            this.lbl_NonMatch.Location = new System.Drawing.Point(11, 7);
            this.lbl_NonMatch.Name = "lbl_NonMatch";
            this.lbl_NonMatch.Size = new System.Drawing.Size(460, 15);
            this.lbl_NonMatch.TabIndex = 3;
            this.lbl_NonMatch.Text = "Unmatched Records from Import Table:";
            // 
            // grp_Match
            // 
            this.grp_Match.Controls.Add(this.btn_Prv5);
            this.grp_Match.Controls.Add(this.btn_Cancel5);
            this.grp_Match.Controls.Add(this.btn_Finish);
            this.grp_Match.Controls.Add(this.dgv_Match);
            this.grp_Match.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grp_Match.Location = new System.Drawing.Point(9, 210);
            this.grp_Match.Name = "grp_Match";
            this.grp_Match.Size = new System.Drawing.Size(887, 189);
            this.grp_Match.TabIndex = 2;
            this.grp_Match.TabStop = false;
            // 
            // btn_Prv5
            // 
            this.btn_Prv5.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Prv5.Image = ((System.Drawing.Image)(resources.GetObject("btn_Prv5.Image")));
            this.btn_Prv5.Location = new System.Drawing.Point(8, 154);
            this.btn_Prv5.Name = "btn_Prv5";
            this.btn_Prv5.Size = new System.Drawing.Size(33, 33);
            this.btn_Prv5.TabIndex = 17;
            this.btn_Prv5.UseVisualStyleBackColor = true;
            this.btn_Prv5.Click += new System.EventHandler(this.btn_Prv5_Click);
            // 
            // btn_Cancel5
            // 
            this.btn_Cancel5.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel5.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel5.Image")));
            this.btn_Cancel5.Location = new System.Drawing.Point(42, 154);
            this.btn_Cancel5.Name = "btn_Cancel5";
            this.btn_Cancel5.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel5.TabIndex = 16;
            this.btn_Cancel5.UseVisualStyleBackColor = true;
            this.btn_Cancel5.Click += new System.EventHandler(this.btn_Cancel5_Click);
            // 
            // btn_Finish
            // 
            this.btn_Finish.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Finish.Image = ((System.Drawing.Image)(resources.GetObject("btn_Finish.Image")));
            this.btn_Finish.Location = new System.Drawing.Point(849, 154);
            this.btn_Finish.Name = "btn_Finish";
            this.btn_Finish.Size = new System.Drawing.Size(33, 33);
            this.btn_Finish.TabIndex = 15;
            this.btn_Finish.UseVisualStyleBackColor = true;
            this.btn_Finish.Click += new System.EventHandler(this.btn_Finish_Click);
            // 
            // dgv_Match
            // 
            this.dgv_Match.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Match.Location = new System.Drawing.Point(9, 13);
            this.dgv_Match.Name = "dgv_Match";
            this.dgv_Match.Size = new System.Drawing.Size(872, 137);
            this.dgv_Match.TabIndex = 0;
            // 
            // grp_NonMatch
            // 
            this.grp_NonMatch.Controls.Add(this.dgv_NonMatch);
            this.grp_NonMatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grp_NonMatch.Location = new System.Drawing.Point(9, 21);
            this.grp_NonMatch.Name = "grp_NonMatch";
            this.grp_NonMatch.Size = new System.Drawing.Size(887, 170);
            this.grp_NonMatch.TabIndex = 1;
            this.grp_NonMatch.TabStop = false;
            // 
            // dgv_NonMatch
            // 
            this.dgv_NonMatch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_NonMatch.Location = new System.Drawing.Point(9, 14);
            this.dgv_NonMatch.Name = "dgv_NonMatch";
            this.dgv_NonMatch.Size = new System.Drawing.Size(872, 150);
            this.dgv_NonMatch.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frm_ImportCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(921, 406);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.Name = "frm_ImportCompare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import & Compare";
            this.Load += new System.EventHandler(this.frm_ImportCompare_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.grp_SourceID.ResumeLayout(false);
            this.grp_SourceID.PerformLayout();
            this.grp_ImportID.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Selections)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.grp_Match.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Match)).EndInit();
            this.grp_NonMatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NonMatch)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmb_Provider;
        private System.Windows.Forms.TextBox txt_FilePath;
        private System.Windows.Forms.Button btn_FileOpen;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Next1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rad_Import;
        private System.Windows.Forms.RadioButton rad_Base;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Table;
        private System.Windows.Forms.TextBox txt_Database;
        private System.Windows.Forms.TextBox txt_Server;
        private System.Windows.Forms.Button btn_Previous2;
        private System.Windows.Forms.Button btn_Cancel1;
        private System.Windows.Forms.Button btn_Next2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chk_Compare;
        private System.Windows.Forms.Button btn_Prvs3;
        private System.Windows.Forms.Button btn_Cancel3;
        private System.Windows.Forms.Button btn_Next3;
        private System.Windows.Forms.GroupBox grp_SourceID;
        private System.Windows.Forms.GroupBox grp_ImportID;
        private System.Windows.Forms.ComboBox cmb_ImpCol;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_BaseCol;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dgv_Selections;
        private System.Windows.Forms.Button btn_Prvs4;
        private System.Windows.Forms.Button btn_Cancel4;
        private System.Windows.Forms.Button btn_Next4;
        private System.Windows.Forms.GroupBox grp_Match;
        private System.Windows.Forms.DataGridView dgv_Match;
        private System.Windows.Forms.GroupBox grp_NonMatch;
        private System.Windows.Forms.DataGridView dgv_NonMatch;
        private System.Windows.Forms.Button btn_Prv5;
        private System.Windows.Forms.Button btn_Cancel5;
        private System.Windows.Forms.Button btn_Finish;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbl_NonMatch;
        private System.Windows.Forms.Label lbl_Match;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.CheckBox chk_Excluded;
        private System.Windows.Forms.CheckBox chk_Included;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.TextBox txt_FileName;
        private System.Windows.Forms.Button btn_ClearFields;
    }
}
