namespace ElleDex
{
    partial class frm_Navigation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Navigation));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_Next_Nav = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rad_OpenExist = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_RecordType = new System.Windows.Forms.ComboBox();
            this.rad_EM = new System.Windows.Forms.RadioButton();
            this.rad_Elledex = new System.Windows.Forms.RadioButton();
            this.btn_OpenExist = new System.Windows.Forms.Button();
            this.ll_Configuration = new System.Windows.Forms.LinkLabel();
            this.ll_About = new System.Windows.Forms.LinkLabel();
            this.ll_Help = new System.Windows.Forms.LinkLabel();
            this.lbl_SoftVersion = new System.Windows.Forms.Label();
            this.lbl_Copyright = new System.Windows.Forms.Label();
            this.ll_eMail = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_LastDataUpdate = new System.Windows.Forms.TextBox();
            this.ll_Guides = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-3, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(755, 411);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btn_Next_Nav
            // 
            this.btn_Next_Nav.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_Nav.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_Nav.Image")));
            this.btn_Next_Nav.Location = new System.Drawing.Point(207, 19);
            this.btn_Next_Nav.Name = "btn_Next_Nav";
            this.btn_Next_Nav.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_Nav.TabIndex = 3;
            this.btn_Next_Nav.UseVisualStyleBackColor = true;
            this.btn_Next_Nav.Click += new System.EventHandler(this.btn_Next_Nav_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.btn_Next_Nav);
            this.groupBox1.Controls.Add(this.rad_OpenExist);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmb_RecordType);
            this.groupBox1.Controls.Add(this.rad_Elledex);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(96, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // rad_OpenExist
            // 
            this.rad_OpenExist.Location = new System.Drawing.Point(13, 41);
            this.rad_OpenExist.Name = "rad_OpenExist";
            this.rad_OpenExist.Size = new System.Drawing.Size(189, 17);
            this.rad_OpenExist.TabIndex = 1;
            this.rad_OpenExist.Text = "Retrieve Saved Campaign Lists";
            this.rad_OpenExist.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Record Type:";
            this.label1.Visible = false;
            // 
            // cmb_RecordType
            // 
            this.cmb_RecordType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_RecordType.FormattingEnabled = true;
            this.cmb_RecordType.Items.AddRange(new object[] {
            "SELMERIA",
            "Donor",
            "General",
            "Others"});
            this.cmb_RecordType.Location = new System.Drawing.Point(100, 150);
            this.cmb_RecordType.Name = "cmb_RecordType";
            this.cmb_RecordType.Size = new System.Drawing.Size(176, 21);
            this.cmb_RecordType.TabIndex = 3;
            this.cmb_RecordType.Visible = false;
            // 
            // rad_EM
            // 
            this.rad_EM.Enabled = false;
            this.rad_EM.Location = new System.Drawing.Point(96, 154);
            this.rad_EM.Name = "rad_EM";
            this.rad_EM.Size = new System.Drawing.Size(189, 24);
            this.rad_EM.TabIndex = 1;
            this.rad_EM.Text = "Plan Management";
            this.rad_EM.UseVisualStyleBackColor = true;
            this.rad_EM.Visible = false;
            this.rad_EM.Click += new System.EventHandler(this.rad_EM_Click);
            // 
            // rad_Elledex
            // 
            this.rad_Elledex.Location = new System.Drawing.Point(13, 18);
            this.rad_Elledex.Name = "rad_Elledex";
            this.rad_Elledex.Size = new System.Drawing.Size(189, 17);
            this.rad_Elledex.TabIndex = 0;
            this.rad_Elledex.Text = "Create New Campaign List";
            this.rad_Elledex.UseVisualStyleBackColor = true;
            this.rad_Elledex.Click += new System.EventHandler(this.rad_Elledex_Click);
            // 
            // btn_OpenExist
            // 
            this.btn_OpenExist.Enabled = false;
            this.btn_OpenExist.Location = new System.Drawing.Point(142, 143);
            this.btn_OpenExist.Name = "btn_OpenExist";
            this.btn_OpenExist.Size = new System.Drawing.Size(91, 27);
            this.btn_OpenExist.TabIndex = 6;
            this.btn_OpenExist.Text = "Next";
            this.btn_OpenExist.UseVisualStyleBackColor = true;
            this.btn_OpenExist.Visible = false;
            this.btn_OpenExist.Click += new System.EventHandler(this.btn_OpenExist_Click);
            // 
            // ll_Configuration
            // 
            this.ll_Configuration.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ll_Configuration.Location = new System.Drawing.Point(124, 328);
            this.ll_Configuration.Name = "ll_Configuration";
            this.ll_Configuration.Size = new System.Drawing.Size(80, 13);
            this.ll_Configuration.TabIndex = 8;
            this.ll_Configuration.TabStop = true;
            this.ll_Configuration.Text = "Configuration";
            this.ll_Configuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ll_Configuration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_Configuration_LinkClicked);
            // 
            // ll_About
            // 
            this.ll_About.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ll_About.Location = new System.Drawing.Point(276, 328);
            this.ll_About.Name = "ll_About";
            this.ll_About.Size = new System.Drawing.Size(45, 13);
            this.ll_About.TabIndex = 9;
            this.ll_About.TabStop = true;
            this.ll_About.Text = "About";
            this.ll_About.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ll_About.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_About_LinkClicked);
            // 
            // ll_Help
            // 
            this.ll_Help.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ll_Help.Location = new System.Drawing.Point(325, 328);
            this.ll_Help.Name = "ll_Help";
            this.ll_Help.Size = new System.Drawing.Size(45, 13);
            this.ll_Help.TabIndex = 10;
            this.ll_Help.TabStop = true;
            this.ll_Help.Text = "Help";
            this.ll_Help.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ll_Help.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_Help_LinkClicked);
            // 
            // lbl_SoftVersion
            // 
            this.lbl_SoftVersion.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lbl_SoftVersion.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SoftVersion.ForeColor = System.Drawing.Color.White;
            this.lbl_SoftVersion.Location = new System.Drawing.Point(604, 388);
            this.lbl_SoftVersion.Name = "lbl_SoftVersion";
            this.lbl_SoftVersion.Size = new System.Drawing.Size(145, 14);
            this.lbl_SoftVersion.TabIndex = 11;
            this.lbl_SoftVersion.Text = "Software Version 12.0.0";
            // 
            // lbl_Copyright
            // 
            this.lbl_Copyright.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lbl_Copyright.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Copyright.ForeColor = System.Drawing.Color.White;
            this.lbl_Copyright.Location = new System.Drawing.Point(3, 388);
            this.lbl_Copyright.Name = "lbl_Copyright";
            this.lbl_Copyright.Size = new System.Drawing.Size(366, 15);
            this.lbl_Copyright.TabIndex = 12;
            this.lbl_Copyright.Text = "© 2005 - 2011   SolroVo Ltd   All Rights Reserved ";
            // 
            // ll_eMail
            // 
            this.ll_eMail.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ll_eMail.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ll_eMail.LinkColor = System.Drawing.Color.White;
            this.ll_eMail.Location = new System.Drawing.Point(381, 388);
            this.ll_eMail.Name = "ll_eMail";
            this.ll_eMail.Size = new System.Drawing.Size(216, 15);
            this.ll_eMail.TabIndex = 13;
            this.ll_eMail.TabStop = true;
            this.ll_eMail.Text = "support@solrovo.net";
            this.ll_eMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_eMail_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel1.Location = new System.Drawing.Point(-3, 381);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel1.Size = new System.Drawing.Size(755, 30);
            this.panel1.TabIndex = 15;
            // 
            // txt_LastDataUpdate
            // 
            this.txt_LastDataUpdate.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txt_LastDataUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_LastDataUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_LastDataUpdate.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txt_LastDataUpdate.Location = new System.Drawing.Point(107, 355);
            this.txt_LastDataUpdate.Multiline = true;
            this.txt_LastDataUpdate.Name = "txt_LastDataUpdate";
            this.txt_LastDataUpdate.Size = new System.Drawing.Size(274, 17);
            this.txt_LastDataUpdate.TabIndex = 40;
            this.txt_LastDataUpdate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ll_Guides
            // 
            this.ll_Guides.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ll_Guides.Location = new System.Drawing.Point(215, 328);
            this.ll_Guides.Name = "ll_Guides";
            this.ll_Guides.Size = new System.Drawing.Size(50, 13);
            this.ll_Guides.TabIndex = 41;
            this.ll_Guides.TabStop = true;
            this.ll_Guides.Text = "Guides";
            this.ll_Guides.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ll_Guides.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_Guides_LinkClicked);
            // 
            // frm_Navigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(753, 411);
            this.Controls.Add(this.lbl_SoftVersion);
            this.Controls.Add(this.ll_Guides);
            this.Controls.Add(this.txt_LastDataUpdate);
            this.Controls.Add(this.ll_eMail);
            this.Controls.Add(this.rad_EM);
            this.Controls.Add(this.lbl_Copyright);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ll_Help);
            this.Controls.Add(this.ll_About);
            this.Controls.Add(this.ll_Configuration);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btn_OpenExist);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frm_Navigation";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Navigation";
            this.Load += new System.EventHandler(this.frm_Navigation_Load);
            this.Shown += new System.EventHandler(this.frm_Navigation_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm_Navigation_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rad_EM;
        private System.Windows.Forms.RadioButton rad_Elledex;
        private System.Windows.Forms.ComboBox cmb_RecordType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_OpenExist;
        private System.Windows.Forms.RadioButton rad_OpenExist;
        private System.Windows.Forms.LinkLabel ll_Configuration;
        private System.Windows.Forms.LinkLabel ll_About;
        private System.Windows.Forms.LinkLabel ll_Help;
        private System.Windows.Forms.Label lbl_SoftVersion;
        private System.Windows.Forms.Label lbl_Copyright;
        private System.Windows.Forms.LinkLabel ll_eMail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_LastDataUpdate;
        private System.Windows.Forms.LinkLabel ll_Guides;
        private System.Windows.Forms.Button btn_Next_Nav;
    }
}
