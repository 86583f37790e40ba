/*
 * Lays out part of the Configuration form: the user grid's columns and the Attach Details,
 * Drilldown, Import & Compare and Comms tabs, with their images and event handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Configuration;
using ADOX;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using Excel= Microsoft.Office.Interop.Excel;


namespace ElleDex
{
    public partial class Configuration : Form
    {

        #region Designer generated code



        /// <summary>
        /// Every control it sets up must already be constructed before this runs, since it only
        /// assigns properties and hooks events on the existing fields.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv_Users.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Users.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserName,
            this.ProcessorID,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_Users.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_Users.Location = new System.Drawing.Point(9, 23);
            this.dgv_Users.MultiSelect = false;
            this.dgv_Users.Name = "dgv_Users";
            this.dgv_Users.ReadOnly = true;
            this.dgv_Users.RowHeadersWidth = 30;
            this.dgv_Users.Size = new System.Drawing.Size(591, 364);
            this.dgv_Users.TabIndex = 0;
            this.dgv_Users.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Users_CellMouseDoubleClick);
            this.dgv_Users.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_Users_KeyDown);
            // 
            // UserName
            // 
            this.UserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.UserName.DefaultCellStyle = dataGridViewCellStyle9;
            this.UserName.HeaderText = "User Name";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            this.UserName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ProcessorID
            // 
            this.ProcessorID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ProcessorID.DefaultCellStyle = dataGridViewCellStyle12;
            this.ProcessorID.HeaderText = "ProcessorID";
            this.ProcessorID.Name = "ProcessorID";
            this.ProcessorID.ReadOnly = true;
            this.ProcessorID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn17.FillWeight = 90F;
            this.dataGridViewTextBoxColumn17.HeaderText = "Is Admin";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn17.Width = 90;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn18.FalseValue = "0";
            this.dataGridViewTextBoxColumn18.FillWeight = 90F;
            this.dataGridViewTextBoxColumn18.HeaderText = "Zero Counts";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn18.TrueValue = "1";
            this.dataGridViewTextBoxColumn18.Width = 90;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn19.FalseValue = "0";
            this.dataGridViewTextBoxColumn19.FillWeight = 90F;
            this.dataGridViewTextBoxColumn19.HeaderText = "Import & Compare";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn19.TrueValue = "1";
            this.dataGridViewTextBoxColumn19.Width = 90;
            // 
            // chk_Import
            // 
            this.chk_Import.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_Import.Location = new System.Drawing.Point(558, 16);
            this.chk_Import.Name = "chk_Import";
            this.chk_Import.Size = new System.Drawing.Size(75, 31);
            this.chk_Import.TabIndex = 44;
            this.chk_Import.Text = "Import ";
            this.chk_Import.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk_Import.UseVisualStyleBackColor = true;
            // 
            // pb_User
            // 
            this.pb_User.Image = ((System.Drawing.Image)(resources.GetObject("pb_User.Image")));
            this.pb_User.Location = new System.Drawing.Point(141, 26);
            this.pb_User.Margin = new System.Windows.Forms.Padding(0);
            this.pb_User.Name = "pb_User";
            this.pb_User.Size = new System.Drawing.Size(27, 26);
            this.pb_User.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_User.TabIndex = 40;
            this.pb_User.TabStop = false;
            this.pb_User.Click += new System.EventHandler(this.pb_User_Click);
            // 
            // chk_ZeroCounts
            // 
            this.chk_ZeroCounts.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_ZeroCounts.Location = new System.Drawing.Point(475, 16);
            this.chk_ZeroCounts.Name = "chk_ZeroCounts";
            this.chk_ZeroCounts.Size = new System.Drawing.Size(75, 31);
            this.chk_ZeroCounts.TabIndex = 43;
            this.chk_ZeroCounts.Text = "Zero Counts ";
            this.chk_ZeroCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk_ZeroCounts.UseVisualStyleBackColor = true;
            // 
            // chk_IsAdmin
            // 
            this.chk_IsAdmin.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_IsAdmin.Location = new System.Drawing.Point(388, 16);
            this.chk_IsAdmin.Name = "chk_IsAdmin";
            this.chk_IsAdmin.Size = new System.Drawing.Size(75, 31);
            this.chk_IsAdmin.TabIndex = 42;
            this.chk_IsAdmin.Text = "Is Admin";
            this.chk_IsAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chk_IsAdmin.UseVisualStyleBackColor = true;
            // 
            // cmb_Users
            // 
            this.cmb_Users.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Users.FormattingEnabled = true;
            this.cmb_Users.Location = new System.Drawing.Point(171, 29);
            this.cmb_Users.Name = "cmb_Users";
            this.cmb_Users.Size = new System.Drawing.Size(205, 21);
            this.cmb_Users.TabIndex = 37;
            this.cmb_Users.SelectedIndexChanged += new System.EventHandler(this.cmb_Users_SelectedIndexChanged);
            this.cmb_Users.Enter += new System.EventHandler(this.cmb_Users_Enter);
            // 
            // chklst_UGroups
            // 
            this.chklst_UGroups.Enabled = false;
            this.chklst_UGroups.FormattingEnabled = true;
            this.chklst_UGroups.Location = new System.Drawing.Point(243, 566);
            this.chklst_UGroups.Name = "chklst_UGroups";
            this.chklst_UGroups.Size = new System.Drawing.Size(205, 4);
            this.chklst_UGroups.TabIndex = 32;
            this.chklst_UGroups.Visible = false;
            // 
            // label35
            // 
            this.label35.Enabled = false;
            this.label35.Location = new System.Drawing.Point(21, 572);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(216, 13);
            this.label35.TabIndex = 31;
            this.label35.Text = "Select Groups to display in Exclude section:";
            this.label35.Visible = false;
            // 
            // lbl_IncludeExclude
            // 
            this.lbl_IncludeExclude.Enabled = false;
            this.lbl_IncludeExclude.Location = new System.Drawing.Point(33, 536);
            this.lbl_IncludeExclude.Name = "lbl_IncludeExclude";
            this.lbl_IncludeExclude.Size = new System.Drawing.Size(206, 13);
            this.lbl_IncludeExclude.TabIndex = 30;
            this.lbl_IncludeExclude.Text = "User priviliges to Import && Compare opton:";
            this.lbl_IncludeExclude.Visible = false;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(99, 32);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 13);
            this.label23.TabIndex = 20;
            this.label23.Text = "User:";
            // 
            // btn_User_Finished
            // 
            this.btn_User_Finished.Image = ((System.Drawing.Image)(resources.GetObject("btn_User_Finished.Image")));
            this.btn_User_Finished.Location = new System.Drawing.Point(897, 538);
            this.btn_User_Finished.Name = "btn_User_Finished";
            this.btn_User_Finished.Size = new System.Drawing.Size(33, 32);
            this.btn_User_Finished.TabIndex = 49;
            this.btn_User_Finished.UseVisualStyleBackColor = true;
            this.btn_User_Finished.Visible = false;
            this.btn_User_Finished.Click += new System.EventHandler(this.btn_User_Finished_Click);
            // 
            // tab_ADetails
            // 
            this.tab_ADetails.AutoScroll = true;
            this.tab_ADetails.Controls.Add(this.groupBox13);
            this.tab_ADetails.Location = new System.Drawing.Point(4, 22);
            this.tab_ADetails.Name = "tab_ADetails";
            this.tab_ADetails.Size = new System.Drawing.Size(957, 581);
            this.tab_ADetails.TabIndex = 4;
            this.tab_ADetails.Text = "Attach Details";
            this.tab_ADetails.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox13.BackColor = System.Drawing.Color.White;
            this.groupBox13.Controls.Add(this.btn_Cancel_AD);
            this.groupBox13.Controls.Add(this.btn_Next_AD);
            this.groupBox13.Controls.Add(this.groupBox14);
            this.groupBox13.Controls.Add(this.grp_AD_ConfigTables);
            this.groupBox13.Location = new System.Drawing.Point(3, 3);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(930, 575);
            this.groupBox13.TabIndex = 3;
            this.groupBox13.TabStop = false;
            // 
            // btn_Cancel_AD
            // 
            this.btn_Cancel_AD.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_AD.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_AD.Image")));
            this.btn_Cancel_AD.Location = new System.Drawing.Point(852, 536);
            this.btn_Cancel_AD.Name = "btn_Cancel_AD";
            this.btn_Cancel_AD.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_AD.TabIndex = 44;
            this.btn_Cancel_AD.UseVisualStyleBackColor = true;
            this.btn_Cancel_AD.Click += new System.EventHandler(this.btn_Cancel_AD_Click);
            // 
            // btn_Next_AD
            // 
            this.btn_Next_AD.Enabled = false;
            this.btn_Next_AD.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_AD.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_AD.Image")));
            this.btn_Next_AD.Location = new System.Drawing.Point(888, 536);
            this.btn_Next_AD.Name = "btn_Next_AD";
            this.btn_Next_AD.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_AD.TabIndex = 43;
            this.btn_Next_AD.UseVisualStyleBackColor = true;
            this.btn_Next_AD.Click += new System.EventHandler(this.btn_Next_AD_Click);
            // 
            // groupBox14
            // 
            this.groupBox14.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox14.Controls.Add(this.pb_ADTDHelp);
            this.groupBox14.Controls.Add(this.groupBox15);
            this.groupBox14.Location = new System.Drawing.Point(147, 214);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(636, 315);
            this.groupBox14.TabIndex = 18;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Selected Table Details";
            // 
            // pb_ADTDHelp
            // 
            this.pb_ADTDHelp.Image = ((System.Drawing.Image)(resources.GetObject("pb_ADTDHelp.Image")));
            this.pb_ADTDHelp.Location = new System.Drawing.Point(15, 65);
            this.pb_ADTDHelp.Margin = new System.Windows.Forms.Padding(0);
            this.pb_ADTDHelp.Name = "pb_ADTDHelp";
            this.pb_ADTDHelp.Size = new System.Drawing.Size(27, 26);
            this.pb_ADTDHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_ADTDHelp.TabIndex = 51;
            this.pb_ADTDHelp.TabStop = false;
            this.pb_ADTDHelp.Click += new System.EventHandler(this.pb_ADTDHelp_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.dgv_ADetails);
            this.groupBox15.Location = new System.Drawing.Point(60, 26);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(513, 276);
            this.groupBox15.TabIndex = 12;
            this.groupBox15.TabStop = false;
            // 
            // dgv_ADetails
            // 
            this.dgv_ADetails.AllowUserToAddRows = false;
            this.dgv_ADetails.AllowUserToOrderColumns = true;
            this.dgv_ADetails.AllowUserToResizeRows = false;
            this.dgv_ADetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_ADetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgv_ADetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_ADetails.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgv_ADetails.Location = new System.Drawing.Point(12, 16);
            this.dgv_ADetails.Name = "dgv_ADetails";
            this.dgv_ADetails.Size = new System.Drawing.Size(489, 247);
            this.dgv_ADetails.TabIndex = 0;
            this.dgv_ADetails.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_ADetails_CellBeginEdit);
            this.dgv_ADetails.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ADetails_CellEndEdit);
            this.dgv_ADetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_ADetails_KeyDown);
            // 
            // grp_AD_ConfigTables
            // 
            this.grp_AD_ConfigTables.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.grp_AD_ConfigTables.Controls.Add(this.btn_AD_AddNew);
            this.grp_AD_ConfigTables.Controls.Add(this.pb_ADListHelp);
            this.grp_AD_ConfigTables.Controls.Add(this.txt_ADTblAlias);
            this.grp_AD_ConfigTables.Controls.Add(this.dgv_ADAll);
            this.grp_AD_ConfigTables.Controls.Add(this.cmb_ADServer);
            this.grp_AD_ConfigTables.Controls.Add(this.cmb_ADDbase);
            this.grp_AD_ConfigTables.Controls.Add(this.cmb_ADCols);
            this.grp_AD_ConfigTables.Controls.Add(this.cmb_ADTable);
            this.grp_AD_ConfigTables.Location = new System.Drawing.Point(39, 26);
            this.grp_AD_ConfigTables.Name = "grp_AD_ConfigTables";
            this.grp_AD_ConfigTables.Size = new System.Drawing.Size(849, 172);
            this.grp_AD_ConfigTables.TabIndex = 3;
            this.grp_AD_ConfigTables.TabStop = false;
            this.grp_AD_ConfigTables.Text = "List of Attach Details Tables";
            // 
            // btn_AD_AddNew
            // 
            this.btn_AD_AddNew.Location = new System.Drawing.Point(39, 143);
            this.btn_AD_AddNew.Name = "btn_AD_AddNew";
            this.btn_AD_AddNew.Size = new System.Drawing.Size(45, 23);
            this.btn_AD_AddNew.TabIndex = 51;
            this.btn_AD_AddNew.Text = "Add";
            this.btn_AD_AddNew.UseVisualStyleBackColor = true;
            this.btn_AD_AddNew.Click += new System.EventHandler(this.btn_AD_AddNew_Click);
            // 
            // pb_ADListHelp
            // 
            this.pb_ADListHelp.Image = ((System.Drawing.Image)(resources.GetObject("pb_ADListHelp.Image")));
            this.pb_ADListHelp.Location = new System.Drawing.Point(3, 36);
            this.pb_ADListHelp.Margin = new System.Windows.Forms.Padding(0);
            this.pb_ADListHelp.Name = "pb_ADListHelp";
            this.pb_ADListHelp.Size = new System.Drawing.Size(27, 26);
            this.pb_ADListHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_ADListHelp.TabIndex = 50;
            this.pb_ADListHelp.TabStop = false;
            this.pb_ADListHelp.Click += new System.EventHandler(this.pb_ADListHelp_Click);
            // 
            // txt_ADTblAlias
            // 
            this.txt_ADTblAlias.BackColor = System.Drawing.Color.White;
            this.txt_ADTblAlias.Location = new System.Drawing.Point(672, 143);
            this.txt_ADTblAlias.Multiline = true;
            this.txt_ADTblAlias.Name = "txt_ADTblAlias";
            this.txt_ADTblAlias.Size = new System.Drawing.Size(163, 20);
            this.txt_ADTblAlias.TabIndex = 13;
            // 
            // dgv_ADAll
            // 
            this.dgv_ADAll.AllowUserToAddRows = false;
            this.dgv_ADAll.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_ADAll.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgv_ADAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ADAll.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.AliasName});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_ADAll.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgv_ADAll.Location = new System.Drawing.Point(39, 16);
            this.dgv_ADAll.Name = "dgv_ADAll";
            this.dgv_ADAll.ReadOnly = true;
            this.dgv_ADAll.RowHeadersWidth = 47;
            this.dgv_ADAll.Size = new System.Drawing.Size(795, 127);
            this.dgv_ADAll.TabIndex = 0;
            this.dgv_ADAll.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_ADAll_CellMouseClick);
            this.dgv_ADAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_ADAll_KeyDown);
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Server Name";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.FillWeight = 125F;
            this.dataGridViewTextBoxColumn12.HeaderText = "Database Name";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "Table Name";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.FillWeight = 125F;
            this.dataGridViewTextBoxColumn14.HeaderText = "Identity Column";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // AliasName
            // 
            this.AliasName.FillWeight = 125F;
            this.AliasName.HeaderText = "Alias name of table";
            this.AliasName.Name = "AliasName";
            this.AliasName.ReadOnly = true;
            // 
            // cmb_ADServer
            // 
            this.cmb_ADServer.FormattingEnabled = true;
            this.cmb_ADServer.Location = new System.Drawing.Point(87, 143);
            this.cmb_ADServer.Name = "cmb_ADServer";
            this.cmb_ADServer.Size = new System.Drawing.Size(139, 21);
            this.cmb_ADServer.TabIndex = 8;
            this.cmb_ADServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_ADServer_MouseClick);
            this.cmb_ADServer.SelectedIndexChanged += new System.EventHandler(this.cmb_ADServer_SelectedIndexChanged);
            this.cmb_ADServer.Enter += new System.EventHandler(this.cmb_ADServer_Enter);
            this.cmb_ADServer.DropDown += new System.EventHandler(this.cmb_ADServer_DropDown);
            // 
            // cmb_ADDbase
            // 
            this.cmb_ADDbase.FormattingEnabled = true;
            this.cmb_ADDbase.Location = new System.Drawing.Point(222, 143);
            this.cmb_ADDbase.Name = "cmb_ADDbase";
            this.cmb_ADDbase.Size = new System.Drawing.Size(151, 21);
            this.cmb_ADDbase.TabIndex = 9;
            this.cmb_ADDbase.Enter += new System.EventHandler(this.cmb_ADDbase_Enter);
            this.cmb_ADDbase.SelectedValueChanged += new System.EventHandler(this.cmb_ADDbase_SelectedValueChanged);
            this.cmb_ADDbase.DropDown += new System.EventHandler(this.cmb_ADDbase_DropDown);
            // 
            // cmb_ADCols
            // 
            this.cmb_ADCols.FormattingEnabled = true;
            this.cmb_ADCols.Location = new System.Drawing.Point(522, 143);
            this.cmb_ADCols.Name = "cmb_ADCols";
            this.cmb_ADCols.Size = new System.Drawing.Size(151, 21);
            this.cmb_ADCols.TabIndex = 11;
            this.cmb_ADCols.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_ADCols_MouseClick);
            this.cmb_ADCols.Enter += new System.EventHandler(this.cmb_ADCols_Enter);
            this.cmb_ADCols.DropDown += new System.EventHandler(this.cmb_ADCols_DropDown);
            // 
            // cmb_ADTable
            // 
            this.cmb_ADTable.FormattingEnabled = true;
            this.cmb_ADTable.Location = new System.Drawing.Point(372, 143);
            this.cmb_ADTable.Name = "cmb_ADTable";
            this.cmb_ADTable.Size = new System.Drawing.Size(151, 21);
            this.cmb_ADTable.TabIndex = 10;
            this.cmb_ADTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_ADTable_MouseClick);
            this.cmb_ADTable.SelectedIndexChanged += new System.EventHandler(this.cmb_ADTable_SelectedIndexChanged);
            this.cmb_ADTable.Enter += new System.EventHandler(this.cmb_ADTable_Enter);
            this.cmb_ADTable.SelectedValueChanged += new System.EventHandler(this.cmb_ADTable_SelectedValueChanged);
            this.cmb_ADTable.DropDown += new System.EventHandler(this.cmb_ADTable_DropDown);
            // 
            // tab_Drilldown
            // 
            this.tab_Drilldown.AutoScroll = true;
            this.tab_Drilldown.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tab_Drilldown.Controls.Add(this.groupBox9);
            this.tab_Drilldown.Location = new System.Drawing.Point(4, 22);
            this.tab_Drilldown.Name = "tab_Drilldown";
            this.tab_Drilldown.Size = new System.Drawing.Size(957, 581);
            this.tab_Drilldown.TabIndex = 3;
            this.tab_Drilldown.Text = "Drilldown";
            this.tab_Drilldown.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox9.BackColor = System.Drawing.Color.White;
            this.groupBox9.Controls.Add(this.btn_Cancel_DD);
            this.groupBox9.Controls.Add(this.btn_Next_DD);
            this.groupBox9.Controls.Add(this.grp_DD_TableList);
            this.groupBox9.Location = new System.Drawing.Point(14, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(926, 572);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            // 
            // btn_Cancel_DD
            // 
            this.btn_Cancel_DD.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_DD.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_DD.Image")));
            this.btn_Cancel_DD.Location = new System.Drawing.Point(841, 529);
            this.btn_Cancel_DD.Name = "btn_Cancel_DD";
            this.btn_Cancel_DD.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_DD.TabIndex = 44;
            this.btn_Cancel_DD.UseVisualStyleBackColor = true;
            this.btn_Cancel_DD.Click += new System.EventHandler(this.btn_Cancel_DD_Click);
            // 
            // btn_Next_DD
            // 
            this.btn_Next_DD.Enabled = false;
            this.btn_Next_DD.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_DD.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_DD.Image")));
            this.btn_Next_DD.Location = new System.Drawing.Point(877, 529);
            this.btn_Next_DD.Name = "btn_Next_DD";
            this.btn_Next_DD.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_DD.TabIndex = 43;
            this.btn_Next_DD.UseVisualStyleBackColor = true;
            this.btn_Next_DD.Click += new System.EventHandler(this.btn_Next_DD_Click);
            // 
            // grp_DD_TableList
            // 
            this.grp_DD_TableList.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.grp_DD_TableList.Controls.Add(this.btn_DD_AddNew);
            this.grp_DD_TableList.Controls.Add(this.pb_DDListHelp);
            this.grp_DD_TableList.Controls.Add(this.pb_DDTDHelp);
            this.grp_DD_TableList.Controls.Add(this.dgv_DrillDown);
            this.grp_DD_TableList.Controls.Add(this.cmb_DDColumn);
            this.grp_DD_TableList.Controls.Add(this.dgv_DDAll);
            this.grp_DD_TableList.Controls.Add(this.cmb_DDTable);
            this.grp_DD_TableList.Controls.Add(this.cmb_DDServer);
            this.grp_DD_TableList.Controls.Add(this.cmb_DDDatabase);
            this.grp_DD_TableList.Location = new System.Drawing.Point(117, 19);
            this.grp_DD_TableList.Name = "grp_DD_TableList";
            this.grp_DD_TableList.Size = new System.Drawing.Size(721, 514);
            this.grp_DD_TableList.TabIndex = 3;
            this.grp_DD_TableList.TabStop = false;
            this.grp_DD_TableList.Text = "List of DrillDown Tables ";
            // 
            // btn_DD_AddNew
            // 
            this.btn_DD_AddNew.Location = new System.Drawing.Point(46, 192);
            this.btn_DD_AddNew.Name = "btn_DD_AddNew";
            this.btn_DD_AddNew.Size = new System.Drawing.Size(45, 23);
            this.btn_DD_AddNew.TabIndex = 50;
            this.btn_DD_AddNew.Text = "Add";
            this.btn_DD_AddNew.UseVisualStyleBackColor = true;
            this.btn_DD_AddNew.Click += new System.EventHandler(this.btn_DD_AddNew_Click);
            // 
            // pb_DDListHelp
            // 
            this.pb_DDListHelp.Image = ((System.Drawing.Image)(resources.GetObject("pb_DDListHelp.Image")));
            this.pb_DDListHelp.Location = new System.Drawing.Point(16, 39);
            this.pb_DDListHelp.Margin = new System.Windows.Forms.Padding(0);
            this.pb_DDListHelp.Name = "pb_DDListHelp";
            this.pb_DDListHelp.Size = new System.Drawing.Size(27, 26);
            this.pb_DDListHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_DDListHelp.TabIndex = 49;
            this.pb_DDListHelp.TabStop = false;
            this.pb_DDListHelp.Click += new System.EventHandler(this.pb_DDListHelp_Click);
            // 
            // pb_DDTDHelp
            // 
            this.pb_DDTDHelp.Image = ((System.Drawing.Image)(resources.GetObject("pb_DDTDHelp.Image")));
            this.pb_DDTDHelp.Location = new System.Drawing.Point(44, 234);
            this.pb_DDTDHelp.Margin = new System.Windows.Forms.Padding(0);
            this.pb_DDTDHelp.Name = "pb_DDTDHelp";
            this.pb_DDTDHelp.Size = new System.Drawing.Size(27, 26);
            this.pb_DDTDHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_DDTDHelp.TabIndex = 48;
            this.pb_DDTDHelp.TabStop = false;
            this.pb_DDTDHelp.Click += new System.EventHandler(this.pb_DDTDHelp_Click);
            // 
            // dgv_DrillDown
            // 
            this.dgv_DrillDown.AllowUserToAddRows = false;
            this.dgv_DrillDown.AllowUserToOrderColumns = true;
            this.dgv_DrillDown.AllowUserToResizeRows = false;
            this.dgv_DrillDown.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_DrillDown.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgv_DrillDown.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_DrillDown.DefaultCellStyle = dataGridViewCellStyle24;
            this.dgv_DrillDown.Location = new System.Drawing.Point(88, 234);
            this.dgv_DrillDown.Name = "dgv_DrillDown";
            this.dgv_DrillDown.Size = new System.Drawing.Size(567, 260);
            this.dgv_DrillDown.TabIndex = 0;
            this.dgv_DrillDown.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_DrillDown_CellBeginEdit);
            this.dgv_DrillDown.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_DrillDown_CellEndEdit);
            this.dgv_DrillDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_DrillDown_KeyDown);
            // 
            // cmb_DDColumn
            // 
            this.cmb_DDColumn.FormattingEnabled = true;
            this.cmb_DDColumn.Location = new System.Drawing.Point(538, 192);
            this.cmb_DDColumn.Name = "cmb_DDColumn";
            this.cmb_DDColumn.Size = new System.Drawing.Size(151, 21);
            this.cmb_DDColumn.TabIndex = 11;
            this.cmb_DDColumn.SelectedIndexChanged += new System.EventHandler(this.cmb_DDColumn_SelectedIndexChanged);
            this.cmb_DDColumn.Enter += new System.EventHandler(this.cmb_DDColumn_Enter);
            this.cmb_DDColumn.DropDown += new System.EventHandler(this.cmb_DDColumn_DropDown);
            // 
            // dgv_DDAll
            // 
            this.dgv_DDAll.AllowUserToAddRows = false;
            this.dgv_DDAll.AllowUserToResizeRows = false;
            this.dgv_DDAll.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_DDAll.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dgv_DDAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_DDAll.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_DDAll.DefaultCellStyle = dataGridViewCellStyle26;
            this.dgv_DDAll.Location = new System.Drawing.Point(46, 20);
            this.dgv_DDAll.MultiSelect = false;
            this.dgv_DDAll.Name = "dgv_DDAll";
            this.dgv_DDAll.ReadOnly = true;
            this.dgv_DDAll.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_DDAll.Size = new System.Drawing.Size(645, 172);
            this.dgv_DDAll.TabIndex = 0;
            this.dgv_DDAll.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_DDAll_CellMouseClick);
            this.dgv_DDAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgv_DDAll_KeyDown);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn1.HeaderText = "Server Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn2.HeaderText = "Database Name";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn3.HeaderText = "Table Name";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn4.HeaderText = "Identity Column";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 150;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 150;
            // 
            // cmb_DDTable
            // 
            this.cmb_DDTable.FormattingEnabled = true;
            this.cmb_DDTable.Location = new System.Drawing.Point(388, 192);
            this.cmb_DDTable.Name = "cmb_DDTable";
            this.cmb_DDTable.Size = new System.Drawing.Size(151, 21);
            this.cmb_DDTable.TabIndex = 10;
            this.cmb_DDTable.SelectedIndexChanged += new System.EventHandler(this.cmb_DDTable_SelectedIndexChanged);
            this.cmb_DDTable.Enter += new System.EventHandler(this.cmb_DDTable_Enter);
            this.cmb_DDTable.DropDown += new System.EventHandler(this.cmb_DDTable_DropDown);
            // 
            // cmb_DDServer
            // 
            this.cmb_DDServer.FormattingEnabled = true;
            this.cmb_DDServer.Location = new System.Drawing.Point(88, 192);
            this.cmb_DDServer.Name = "cmb_DDServer";
            this.cmb_DDServer.Size = new System.Drawing.Size(151, 21);
            this.cmb_DDServer.TabIndex = 8;
            this.cmb_DDServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_DDServer_MouseClick);
            this.cmb_DDServer.SelectedIndexChanged += new System.EventHandler(this.cmb_DDServer_SelectedIndexChanged);
            this.cmb_DDServer.Enter += new System.EventHandler(this.cmb_DDServer_Enter);
            this.cmb_DDServer.DropDown += new System.EventHandler(this.cmb_DDServer_DropDown);
            // 
            // cmb_DDDatabase
            // 
            this.cmb_DDDatabase.FormattingEnabled = true;
            this.cmb_DDDatabase.Location = new System.Drawing.Point(238, 192);
            this.cmb_DDDatabase.Name = "cmb_DDDatabase";
            this.cmb_DDDatabase.Size = new System.Drawing.Size(151, 21);
            this.cmb_DDDatabase.TabIndex = 9;
            this.cmb_DDDatabase.SelectedIndexChanged += new System.EventHandler(this.cmb_DDDatabase_SelectedIndexChanged);
            this.cmb_DDDatabase.Enter += new System.EventHandler(this.cmb_DDDatabase_Enter);
            this.cmb_DDDatabase.DropDown += new System.EventHandler(this.cmb_DDDatabase_DropDown);
            // 
            // tab_Import
            // 
            this.tab_Import.AutoScroll = true;
            this.tab_Import.Controls.Add(this.groupBox3);
            this.tab_Import.Location = new System.Drawing.Point(4, 22);
            this.tab_Import.Name = "tab_Import";
            this.tab_Import.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Import.Size = new System.Drawing.Size(957, 581);
            this.tab_Import.TabIndex = 8;
            this.tab_Import.Text = "Import && Compare";
            this.tab_Import.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.btn_Next_Import);
            this.groupBox3.Controls.Add(this.btn_Cancel_Import);
            this.groupBox3.Controls.Add(this.btn_ImpMapping_NotCompleted);
            this.groupBox3.Controls.Add(this.btn_ImpMapping_Completed);
            this.groupBox3.Controls.Add(this.dg_ImpTbl_RevisedMapping);
            this.groupBox3.Controls.Add(this.grp_BaseTableDetails);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(936, 572);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // btn_Next_Import
            // 
            this.btn_Next_Import.Enabled = false;
            this.btn_Next_Import.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_Import.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_Import.Image")));
            this.btn_Next_Import.Location = new System.Drawing.Point(897, 533);
            this.btn_Next_Import.Name = "btn_Next_Import";
            this.btn_Next_Import.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_Import.TabIndex = 46;
            this.btn_Next_Import.UseVisualStyleBackColor = true;
            this.btn_Next_Import.Click += new System.EventHandler(this.btn_Next_Import_Click);
            // 
            // btn_Cancel_Import
            // 
            this.btn_Cancel_Import.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_Import.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_Import.Image")));
            this.btn_Cancel_Import.Location = new System.Drawing.Point(861, 533);
            this.btn_Cancel_Import.Name = "btn_Cancel_Import";
            this.btn_Cancel_Import.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_Import.TabIndex = 44;
            this.btn_Cancel_Import.UseVisualStyleBackColor = true;
            this.btn_Cancel_Import.Click += new System.EventHandler(this.btn_Cancel_Import_Click);
            // 
            // btn_ImpMapping_NotCompleted
            // 
            this.btn_ImpMapping_NotCompleted.ForeColor = System.Drawing.Color.Transparent;
            this.btn_ImpMapping_NotCompleted.Image = ((System.Drawing.Image)(resources.GetObject("btn_ImpMapping_NotCompleted.Image")));
            this.btn_ImpMapping_NotCompleted.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_ImpMapping_NotCompleted.Location = new System.Drawing.Point(897, 338);
            this.btn_ImpMapping_NotCompleted.Name = "btn_ImpMapping_NotCompleted";
            this.btn_ImpMapping_NotCompleted.Size = new System.Drawing.Size(33, 33);
            this.btn_ImpMapping_NotCompleted.TabIndex = 5;
            this.btn_ImpMapping_NotCompleted.UseVisualStyleBackColor = true;
            this.btn_ImpMapping_NotCompleted.Visible = false;
            // 
            // btn_ImpMapping_Completed
            // 
            this.btn_ImpMapping_Completed.ForeColor = System.Drawing.Color.Transparent;
            this.btn_ImpMapping_Completed.Image = ((System.Drawing.Image)(resources.GetObject("btn_ImpMapping_Completed.Image")));
            this.btn_ImpMapping_Completed.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_ImpMapping_Completed.Location = new System.Drawing.Point(897, 338);
            this.btn_ImpMapping_Completed.Name = "btn_ImpMapping_Completed";
            this.btn_ImpMapping_Completed.Size = new System.Drawing.Size(33, 33);
            this.btn_ImpMapping_Completed.TabIndex = 4;
            this.btn_ImpMapping_Completed.UseVisualStyleBackColor = true;
            this.btn_ImpMapping_Completed.Visible = false;
            this.btn_ImpMapping_Completed.Click += new System.EventHandler(this.btn_ImpMapping_Completed_Click);
            // 
            // dg_ImpTbl_RevisedMapping
            // 
            this.dg_ImpTbl_RevisedMapping.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_ImpTbl_RevisedMapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dg_ImpTbl_RevisedMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_ImpTbl_RevisedMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NewImportTable,
            this.OldImportTable,
            this.UserQuery});
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_ImpTbl_RevisedMapping.DefaultCellStyle = dataGridViewCellStyle16;
            this.dg_ImpTbl_RevisedMapping.Location = new System.Drawing.Point(15, 182);
            this.dg_ImpTbl_RevisedMapping.MultiSelect = false;
            this.dg_ImpTbl_RevisedMapping.Name = "dg_ImpTbl_RevisedMapping";
            this.dg_ImpTbl_RevisedMapping.Size = new System.Drawing.Size(876, 338);
            this.dg_ImpTbl_RevisedMapping.TabIndex = 3;
            this.dg_ImpTbl_RevisedMapping.Visible = false;
            this.dg_ImpTbl_RevisedMapping.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_ImpTbl_RevisedMapping_CellLeave);
            this.dg_ImpTbl_RevisedMapping.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_ImpTbl_RevisedMapping_DataError);
            // 
            // NewImportTable
            // 
            this.NewImportTable.FillWeight = 268.5914F;
            this.NewImportTable.HeaderText = "New Import Table";
            this.NewImportTable.Name = "NewImportTable";
            this.NewImportTable.ReadOnly = true;
            this.NewImportTable.ToolTipText = "Column Name, Data Type";
            // 
            // OldImportTable
            // 
            this.OldImportTable.FillWeight = 161.1548F;
            this.OldImportTable.HeaderText = "Old Import Table";
            this.OldImportTable.Name = "OldImportTable";
            // 
            // UserQuery
            // 
            dataGridViewCellStyle27.NullValue = " ";
            this.UserQuery.DefaultCellStyle = dataGridViewCellStyle27;
            this.UserQuery.FillWeight = 400.2538F;
            this.UserQuery.HeaderText = "User Query (Please leave blank for direct mapping OR enter  \'\'  if you wish a fie" +
    "ld left blank OR enter conversion script)";
            this.UserQuery.Name = "UserQuery";
            // 
            // grp_BaseTableDetails
            // 
            this.grp_BaseTableDetails.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.grp_BaseTableDetails.Controls.Add(this.pb_Imp_Information);
            this.grp_BaseTableDetails.Controls.Add(this.label1);
            this.grp_BaseTableDetails.Controls.Add(this.txt_ImpCol);
            this.grp_BaseTableDetails.Controls.Add(this.lbl_ImportCompare);
            this.grp_BaseTableDetails.Controls.Add(this.txt_ImpTable);
            this.grp_BaseTableDetails.Controls.Add(this.txt_ImpDbase);
            this.grp_BaseTableDetails.Controls.Add(this.btn_ImpSave);
            this.grp_BaseTableDetails.Controls.Add(this.txt_ImpServer);
            this.grp_BaseTableDetails.Controls.Add(this.cmb_ImpCol);
            this.grp_BaseTableDetails.Controls.Add(this.lbl_IdentityColumn);
            this.grp_BaseTableDetails.Controls.Add(this.cmb_ImpTable);
            this.grp_BaseTableDetails.Controls.Add(this.lbl_TableName);
            this.grp_BaseTableDetails.Controls.Add(this.cmb_ImpDatabase);
            this.grp_BaseTableDetails.Controls.Add(this.lbl_DatabaseName);
            this.grp_BaseTableDetails.Controls.Add(this.cmb_ImpServer);
            this.grp_BaseTableDetails.Controls.Add(this.lbl_ServerName);
            this.grp_BaseTableDetails.Location = new System.Drawing.Point(135, 19);
            this.grp_BaseTableDetails.Name = "grp_BaseTableDetails";
            this.grp_BaseTableDetails.Size = new System.Drawing.Size(681, 159);
            this.grp_BaseTableDetails.TabIndex = 2;
            this.grp_BaseTableDetails.TabStop = false;
            // 
            // pb_Imp_Information
            // 
            this.pb_Imp_Information.Image = ((System.Drawing.Image)(resources.GetObject("pb_Imp_Information.Image")));
            this.pb_Imp_Information.Location = new System.Drawing.Point(12, 11);
            this.pb_Imp_Information.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Imp_Information.Name = "pb_Imp_Information";
            this.pb_Imp_Information.Size = new System.Drawing.Size(27, 26);
            this.pb_Imp_Information.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_Imp_Information.TabIndex = 55;
            this.pb_Imp_Information.TabStop = false;
            this.pb_Imp_Information.Click += new System.EventHandler(this.pb_Imp_Information_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(147, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "Existing Base Table";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_ImpCol
            // 
            this.txt_ImpCol.BackColor = System.Drawing.Color.White;
            this.txt_ImpCol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ImpCol.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_ImpCol.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txt_ImpCol.Location = new System.Drawing.Point(147, 120);
            this.txt_ImpCol.Multiline = true;
            this.txt_ImpCol.Name = "txt_ImpCol";
            this.txt_ImpCol.Size = new System.Drawing.Size(213, 23);
            this.txt_ImpCol.TabIndex = 7;
            // 
            // lbl_ImportCompare
            // 
            this.lbl_ImportCompare.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_ImportCompare.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ImportCompare.Location = new System.Drawing.Point(405, 16);
            this.lbl_ImportCompare.Name = "lbl_ImportCompare";
            this.lbl_ImportCompare.Size = new System.Drawing.Size(184, 20);
            this.lbl_ImportCompare.TabIndex = 15;
            this.lbl_ImportCompare.Text = "Enter/Change Base Table";
            this.lbl_ImportCompare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_ImpTable
            // 
            this.txt_ImpTable.BackColor = System.Drawing.Color.White;
            this.txt_ImpTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ImpTable.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_ImpTable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txt_ImpTable.Location = new System.Drawing.Point(147, 92);
            this.txt_ImpTable.Multiline = true;
            this.txt_ImpTable.Name = "txt_ImpTable";
            this.txt_ImpTable.Size = new System.Drawing.Size(213, 23);
            this.txt_ImpTable.TabIndex = 6;
            // 
            // txt_ImpDbase
            // 
            this.txt_ImpDbase.BackColor = System.Drawing.Color.White;
            this.txt_ImpDbase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ImpDbase.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_ImpDbase.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txt_ImpDbase.Location = new System.Drawing.Point(147, 65);
            this.txt_ImpDbase.Multiline = true;
            this.txt_ImpDbase.Name = "txt_ImpDbase";
            this.txt_ImpDbase.Size = new System.Drawing.Size(213, 23);
            this.txt_ImpDbase.TabIndex = 5;
            // 
            // btn_ImpSave
            // 
            this.btn_ImpSave.Location = new System.Drawing.Point(597, 72);
            this.btn_ImpSave.Name = "btn_ImpSave";
            this.btn_ImpSave.Size = new System.Drawing.Size(75, 39);
            this.btn_ImpSave.TabIndex = 12;
            this.btn_ImpSave.Text = "Save Details";
            this.btn_ImpSave.UseVisualStyleBackColor = true;
            this.btn_ImpSave.Click += new System.EventHandler(this.btn_ImpSave_Click);
            // 
            // txt_ImpServer
            // 
            this.txt_ImpServer.BackColor = System.Drawing.Color.White;
            this.txt_ImpServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_ImpServer.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_ImpServer.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txt_ImpServer.Location = new System.Drawing.Point(147, 39);
            this.txt_ImpServer.Multiline = true;
            this.txt_ImpServer.Name = "txt_ImpServer";
            this.txt_ImpServer.Size = new System.Drawing.Size(213, 23);
            this.txt_ImpServer.TabIndex = 4;
            // 
            // cmb_ImpCol
            // 
            this.cmb_ImpCol.FormattingEnabled = true;
            this.cmb_ImpCol.Location = new System.Drawing.Point(405, 117);
            this.cmb_ImpCol.Name = "cmb_ImpCol";
            this.cmb_ImpCol.Size = new System.Drawing.Size(184, 21);
            this.cmb_ImpCol.TabIndex = 11;
            this.cmb_ImpCol.Enter += new System.EventHandler(this.cmb_ImpCol_Enter);
            this.cmb_ImpCol.DropDown += new System.EventHandler(this.cmb_ImpCol_DropDown);
            // 
            // lbl_IdentityColumn
            // 
            this.lbl_IdentityColumn.Location = new System.Drawing.Point(21, 122);
            this.lbl_IdentityColumn.Name = "lbl_IdentityColumn";
            this.lbl_IdentityColumn.Size = new System.Drawing.Size(120, 13);
            this.lbl_IdentityColumn.TabIndex = 3;
            this.lbl_IdentityColumn.Text = "Identity Column:";
            this.lbl_IdentityColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_ImpTable
            // 
            this.cmb_ImpTable.FormattingEnabled = true;
            this.cmb_ImpTable.Location = new System.Drawing.Point(405, 91);
            this.cmb_ImpTable.Name = "cmb_ImpTable";
            this.cmb_ImpTable.Size = new System.Drawing.Size(184, 21);
            this.cmb_ImpTable.TabIndex = 10;
            this.cmb_ImpTable.Enter += new System.EventHandler(this.cmb_ImpTable_Enter);
            this.cmb_ImpTable.DropDown += new System.EventHandler(this.cmb_ImpTable_DropDown);
            // 
            // lbl_TableName
            // 
            this.lbl_TableName.Location = new System.Drawing.Point(21, 94);
            this.lbl_TableName.Name = "lbl_TableName";
            this.lbl_TableName.Size = new System.Drawing.Size(120, 13);
            this.lbl_TableName.TabIndex = 2;
            this.lbl_TableName.Text = "Table Name:";
            this.lbl_TableName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_ImpDatabase
            // 
            this.cmb_ImpDatabase.FormattingEnabled = true;
            this.cmb_ImpDatabase.Location = new System.Drawing.Point(405, 65);
            this.cmb_ImpDatabase.Name = "cmb_ImpDatabase";
            this.cmb_ImpDatabase.Size = new System.Drawing.Size(184, 21);
            this.cmb_ImpDatabase.TabIndex = 9;
            this.cmb_ImpDatabase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_ImpDatabase_MouseClick);
            this.cmb_ImpDatabase.Enter += new System.EventHandler(this.cmb_ImpDatabase_Enter);
            this.cmb_ImpDatabase.DropDown += new System.EventHandler(this.cmb_ImpDatabase_DropDown);
            // 
            // lbl_DatabaseName
            // 
            this.lbl_DatabaseName.Location = new System.Drawing.Point(21, 68);
            this.lbl_DatabaseName.Name = "lbl_DatabaseName";
            this.lbl_DatabaseName.Size = new System.Drawing.Size(120, 13);
            this.lbl_DatabaseName.TabIndex = 1;
            this.lbl_DatabaseName.Text = "Database Name:";
            this.lbl_DatabaseName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_ImpServer
            // 
            this.cmb_ImpServer.FormattingEnabled = true;
            this.cmb_ImpServer.Location = new System.Drawing.Point(405, 39);
            this.cmb_ImpServer.Name = "cmb_ImpServer";
            this.cmb_ImpServer.Size = new System.Drawing.Size(184, 21);
            this.cmb_ImpServer.TabIndex = 8;
            this.cmb_ImpServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_ImpServer_MouseClick);
            this.cmb_ImpServer.SelectedIndexChanged += new System.EventHandler(this.cmb_ImpServer_SelectedIndexChanged);
            this.cmb_ImpServer.Enter += new System.EventHandler(this.cmb_ImpServer_Enter);
            this.cmb_ImpServer.DropDown += new System.EventHandler(this.cmb_ImpServer_DropDown);
            // 
            // lbl_ServerName
            // 
            this.lbl_ServerName.Location = new System.Drawing.Point(21, 42);
            this.lbl_ServerName.Name = "lbl_ServerName";
            this.lbl_ServerName.Size = new System.Drawing.Size(120, 13);
            this.lbl_ServerName.TabIndex = 0;
            this.lbl_ServerName.Text = "Server Name:";
            this.lbl_ServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tab_Comms
            // 
            this.tab_Comms.Controls.Add(this.groupBox4);
            this.tab_Comms.Location = new System.Drawing.Point(4, 22);
            this.tab_Comms.Name = "tab_Comms";
            this.tab_Comms.Size = new System.Drawing.Size(957, 581);
            this.tab_Comms.TabIndex = 14;
            this.tab_Comms.Text = "Comms";
            this.tab_Comms.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.btn_Next_Comms);
            this.groupBox4.Controls.Add(this.btn_Cancel_Comms);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Location = new System.Drawing.Point(10, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(936, 571);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            // 
            // btn_Next_Comms
            // 
            this.btn_Next_Comms.Enabled = false;
            this.btn_Next_Comms.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_Comms.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_Comms.Image")));
            this.btn_Next_Comms.Location = new System.Drawing.Point(891, 527);
            this.btn_Next_Comms.Name = "btn_Next_Comms";
            this.btn_Next_Comms.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_Comms.TabIndex = 46;
            this.btn_Next_Comms.UseVisualStyleBackColor = true;
            this.btn_Next_Comms.Click += new System.EventHandler(this.btn_Next_Comms_Click);
            // 
            // btn_Cancel_Comms
            // 
            this.btn_Cancel_Comms.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_Comms.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_Comms.Image")));
            this.btn_Cancel_Comms.Location = new System.Drawing.Point(855, 527);
            this.btn_Cancel_Comms.Name = "btn_Cancel_Comms";
            this.btn_Cancel_Comms.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_Comms.TabIndex = 44;
            this.btn_Cancel_Comms.UseVisualStyleBackColor = true;
            this.btn_Cancel_Comms.Click += new System.EventHandler(this.btn_Cancel_Comms_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox6.Controls.Add(this.txt_TemplateLocation);
            this.groupBox6.Controls.Add(this.cmb_TemplateLocation);
            this.groupBox6.Controls.Add(this.label74);
            this.groupBox6.Controls.Add(this.txt_TemplateRef);
            this.groupBox6.Controls.Add(this.cmb_TemplateRef);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.txt_CommSourceID);
            this.groupBox6.Controls.Add(this.cmb_CommSourceID);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.btn_UpdateCommMapping);
            this.groupBox6.Controls.Add(this.txt_CommCampaignID);
            this.groupBox6.Controls.Add(this.txt_CommCSC);
            this.groupBox6.Controls.Add(this.txt_CommCode);
            this.groupBox6.Controls.Add(this.cmb_CommCampaignID);
            this.groupBox6.Controls.Add(this.label39);
            this.groupBox6.Controls.Add(this.cmb_CommCSC);
            this.groupBox6.Controls.Add(this.label40);
            this.groupBox6.Controls.Add(this.cmb_CommCode);
            this.groupBox6.Controls.Add(this.label53);
            this.groupBox6.Controls.Add(this.txt_CommType);
            this.groupBox6.Controls.Add(this.cmb_CommType);
            this.groupBox6.Controls.Add(this.label70);
            this.groupBox6.Controls.Add(this.txt_CommNotes);
            this.groupBox6.Controls.Add(this.txt_CommDate);
            this.groupBox6.Controls.Add(this.cmb_CommNotes);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.cmb_CommDate);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.pb_Comms_Information);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.txt_CommsCol);
            this.groupBox6.Controls.Add(this.lbl_CommsLog);
            this.groupBox6.Controls.Add(this.txt_CommsTable);
            this.groupBox6.Controls.Add(this.txt_CommsDbase);
            this.groupBox6.Controls.Add(this.txt_CommsServer);
            this.groupBox6.Controls.Add(this.cmb_CommsCol);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.cmb_CommsTable);
        }

        #endregion
    }
}
