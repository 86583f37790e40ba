using System.Windows.Forms;
using System;
using System.Drawing;

namespace ElleDex
{
    public partial class Configuration
    {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::ElleDex.Configuration));
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.cmb_CommsDatabase);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.cmb_CommsServer);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Location = new System.Drawing.Point(126, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(706, 499);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            // 
            // txt_TemplateLocation
            // 
            this.txt_TemplateLocation.BackColor = System.Drawing.Color.White;
            this.txt_TemplateLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_TemplateLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_TemplateLocation.ForeColor = System.Drawing.Color.Blue;
            this.txt_TemplateLocation.Location = new System.Drawing.Point(145, 390);
            this.txt_TemplateLocation.Multiline = true;
            this.txt_TemplateLocation.Name = "txt_TemplateLocation";
            this.txt_TemplateLocation.Size = new System.Drawing.Size(213, 25);
            this.txt_TemplateLocation.TabIndex = 93;
            // 
            // cmb_TemplateLocation
            // 
            this.cmb_TemplateLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_TemplateLocation.FormattingEnabled = true;
            this.cmb_TemplateLocation.Location = new System.Drawing.Point(403, 389);
            this.cmb_TemplateLocation.Name = "cmb_TemplateLocation";
            this.cmb_TemplateLocation.Size = new System.Drawing.Size(184, 24);
            this.cmb_TemplateLocation.TabIndex = 94;
            this.cmb_TemplateLocation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_TemplateLocation_MouseClick);
            this.cmb_TemplateLocation.Enter += new System.EventHandler(this.cmb_TemplateLocation_Enter);
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(19, 396);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(120, 13);
            this.label74.TabIndex = 92;
            this.label74.Text = "Template Location:";
            this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_TemplateRef
            // 
            this.txt_TemplateRef.BackColor = System.Drawing.Color.White;
            this.txt_TemplateRef.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_TemplateRef.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_TemplateRef.ForeColor = System.Drawing.Color.Blue;
            this.txt_TemplateRef.Location = new System.Drawing.Point(145, 360);
            this.txt_TemplateRef.Multiline = true;
            this.txt_TemplateRef.Name = "txt_TemplateRef";
            this.txt_TemplateRef.Size = new System.Drawing.Size(213, 25);
            this.txt_TemplateRef.TabIndex = 90;
            // 
            // cmb_TemplateRef
            // 
            this.cmb_TemplateRef.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_TemplateRef.FormattingEnabled = true;
            this.cmb_TemplateRef.Location = new System.Drawing.Point(403, 359);
            this.cmb_TemplateRef.Name = "cmb_TemplateRef";
            this.cmb_TemplateRef.Size = new System.Drawing.Size(184, 24);
            this.cmb_TemplateRef.TabIndex = 91;
            this.cmb_TemplateRef.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_TemplateRef_MouseClick);
            this.cmb_TemplateRef.Enter += new System.EventHandler(this.cmb_TemplateRef_Enter);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(19, 365);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(120, 13);
            this.label21.TabIndex = 89;
            this.label21.Text = "Template Ref:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_CommSourceID
            // 
            this.txt_CommSourceID.BackColor = System.Drawing.Color.White;
            this.txt_CommSourceID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommSourceID.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommSourceID.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommSourceID.Location = new System.Drawing.Point(145, 299);
            this.txt_CommSourceID.Multiline = true;
            this.txt_CommSourceID.Name = "txt_CommSourceID";
            this.txt_CommSourceID.Size = new System.Drawing.Size(213, 25);
            this.txt_CommSourceID.TabIndex = 87;
            // 
            // cmb_CommSourceID
            // 
            this.cmb_CommSourceID.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommSourceID.FormattingEnabled = true;
            this.cmb_CommSourceID.Location = new System.Drawing.Point(403, 299);
            this.cmb_CommSourceID.Name = "cmb_CommSourceID";
            this.cmb_CommSourceID.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommSourceID.TabIndex = 88;
            this.cmb_CommSourceID.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommSourceID_MouseClick);
            this.cmb_CommSourceID.Enter += new System.EventHandler(this.cmb_CommSourceID_Enter);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(19, 306);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 13);
            this.label19.TabIndex = 86;
            this.label19.Text = "Source ID:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_UpdateCommMapping
            // 
            this.btn_UpdateCommMapping.Location = new System.Drawing.Point(305, 457);
            this.btn_UpdateCommMapping.Name = "btn_UpdateCommMapping";
            this.btn_UpdateCommMapping.Size = new System.Drawing.Size(156, 24);
            this.btn_UpdateCommMapping.TabIndex = 12;
            this.btn_UpdateCommMapping.Text = "Update Comms Mapping";
            this.btn_UpdateCommMapping.UseVisualStyleBackColor = true;
            this.btn_UpdateCommMapping.Click += new System.EventHandler(this.btn_UpdateCommMapping_Click);
            // 
            // txt_CommCampaignID
            // 
            this.txt_CommCampaignID.BackColor = System.Drawing.Color.White;
            this.txt_CommCampaignID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommCampaignID.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommCampaignID.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommCampaignID.Location = new System.Drawing.Point(145, 330);
            this.txt_CommCampaignID.Multiline = true;
            this.txt_CommCampaignID.Name = "txt_CommCampaignID";
            this.txt_CommCampaignID.Size = new System.Drawing.Size(213, 25);
            this.txt_CommCampaignID.TabIndex = 80;
            // 
            // txt_CommCSC
            // 
            this.txt_CommCSC.BackColor = System.Drawing.Color.White;
            this.txt_CommCSC.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommCSC.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommCSC.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommCSC.Location = new System.Drawing.Point(145, 269);
            this.txt_CommCSC.Multiline = true;
            this.txt_CommCSC.Name = "txt_CommCSC";
            this.txt_CommCSC.Size = new System.Drawing.Size(213, 25);
            this.txt_CommCSC.TabIndex = 79;
            // 
            // txt_CommCode
            // 
            this.txt_CommCode.BackColor = System.Drawing.Color.White;
            this.txt_CommCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommCode.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommCode.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommCode.Location = new System.Drawing.Point(145, 239);
            this.txt_CommCode.Multiline = true;
            this.txt_CommCode.Name = "txt_CommCode";
            this.txt_CommCode.Size = new System.Drawing.Size(213, 25);
            this.txt_CommCode.TabIndex = 78;
            // 
            // cmb_CommCampaignID
            // 
            this.cmb_CommCampaignID.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommCampaignID.FormattingEnabled = true;
            this.cmb_CommCampaignID.Location = new System.Drawing.Point(403, 329);
            this.cmb_CommCampaignID.Name = "cmb_CommCampaignID";
            this.cmb_CommCampaignID.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommCampaignID.TabIndex = 84;
            this.cmb_CommCampaignID.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommCampaignID_MouseClick);
            this.cmb_CommCampaignID.Enter += new System.EventHandler(this.cmb_CommCampaignID_Enter);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(19, 336);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(120, 13);
            this.label39.TabIndex = 76;
            this.label39.Text = "Campaign ID:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommCSC
            // 
            this.cmb_CommCSC.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommCSC.FormattingEnabled = true;
            this.cmb_CommCSC.Location = new System.Drawing.Point(403, 269);
            this.cmb_CommCSC.Name = "cmb_CommCSC";
            this.cmb_CommCSC.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommCSC.TabIndex = 83;
            this.cmb_CommCSC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommCSC_MouseClick);
            this.cmb_CommCSC.Enter += new System.EventHandler(this.cmb_CommCSC_Enter);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(19, 276);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(120, 13);
            this.label40.TabIndex = 75;
            this.label40.Text = "CSC:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommCode
            // 
            this.cmb_CommCode.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommCode.FormattingEnabled = true;
            this.cmb_CommCode.Location = new System.Drawing.Point(403, 239);
            this.cmb_CommCode.Name = "cmb_CommCode";
            this.cmb_CommCode.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommCode.TabIndex = 82;
            this.cmb_CommCode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommCode_MouseClick);
            this.cmb_CommCode.Enter += new System.EventHandler(this.cmb_CommCode_Enter);
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(19, 246);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(120, 13);
            this.label53.TabIndex = 74;
            this.label53.Text = "Code:";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_CommType
            // 
            this.txt_CommType.BackColor = System.Drawing.Color.White;
            this.txt_CommType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommType.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommType.Location = new System.Drawing.Point(145, 209);
            this.txt_CommType.Multiline = true;
            this.txt_CommType.Name = "txt_CommType";
            this.txt_CommType.Size = new System.Drawing.Size(213, 25);
            this.txt_CommType.TabIndex = 72;
            // 
            // cmb_CommType
            // 
            this.cmb_CommType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommType.FormattingEnabled = true;
            this.cmb_CommType.Location = new System.Drawing.Point(403, 209);
            this.cmb_CommType.Name = "cmb_CommType";
            this.cmb_CommType.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommType.TabIndex = 73;
            this.cmb_CommType.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommType_MouseClick);
            this.cmb_CommType.Enter += new System.EventHandler(this.cmb_CommType_Enter);
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(19, 214);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(120, 13);
            this.label70.TabIndex = 71;
            this.label70.Text = "Comm Type:";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_CommNotes
            // 
            this.txt_CommNotes.BackColor = System.Drawing.Color.White;
            this.txt_CommNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommNotes.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommNotes.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommNotes.Location = new System.Drawing.Point(145, 422);
            this.txt_CommNotes.Multiline = true;
            this.txt_CommNotes.Name = "txt_CommNotes";
            this.txt_CommNotes.Size = new System.Drawing.Size(213, 25);
            this.txt_CommNotes.TabIndex = 63;
            // 
            // txt_CommDate
            // 
            this.txt_CommDate.BackColor = System.Drawing.Color.White;
            this.txt_CommDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommDate.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommDate.Location = new System.Drawing.Point(145, 180);
            this.txt_CommDate.Multiline = true;
            this.txt_CommDate.Name = "txt_CommDate";
            this.txt_CommDate.Size = new System.Drawing.Size(213, 25);
            this.txt_CommDate.TabIndex = 60;
            // 
            // cmb_CommNotes
            // 
            this.cmb_CommNotes.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommNotes.FormattingEnabled = true;
            this.cmb_CommNotes.Location = new System.Drawing.Point(403, 421);
            this.cmb_CommNotes.Name = "cmb_CommNotes";
            this.cmb_CommNotes.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommNotes.TabIndex = 67;
            this.cmb_CommNotes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommNotes_MouseClick);
            this.cmb_CommNotes.Enter += new System.EventHandler(this.cmb_CommNotes_Enter);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(19, 425);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 59;
            this.label2.Text = "Notes:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommDate
            // 
            this.cmb_CommDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommDate.FormattingEnabled = true;
            this.cmb_CommDate.Location = new System.Drawing.Point(403, 180);
            this.cmb_CommDate.Name = "cmb_CommDate";
            this.cmb_CommDate.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommDate.TabIndex = 64;
            this.cmb_CommDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommDate_MouseClick);
            this.cmb_CommDate.Enter += new System.EventHandler(this.cmb_CommDate_Enter);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(19, 185);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "Comm Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pb_Comms_Information
            // 
            this.pb_Comms_Information.Image = ((System.Drawing.Image)(resources.GetObject("pb_Comms_Information.Image")));
            this.pb_Comms_Information.Location = new System.Drawing.Point(12, 12);
            this.pb_Comms_Information.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Comms_Information.Name = "pb_Comms_Information";
            this.pb_Comms_Information.Size = new System.Drawing.Size(27, 26);
            this.pb_Comms_Information.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_Comms_Information.TabIndex = 55;
            this.pb_Comms_Information.TabStop = false;
            this.pb_Comms_Information.Click += new System.EventHandler(this.pb_Comms_Information_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(145, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(213, 20);
            this.label3.TabIndex = 16;
            this.label3.Text = "Current Mapping";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CommsCol
            // 
            this.txt_CommsCol.BackColor = System.Drawing.Color.White;
            this.txt_CommsCol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommsCol.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommsCol.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommsCol.Location = new System.Drawing.Point(145, 152);
            this.txt_CommsCol.Multiline = true;
            this.txt_CommsCol.Name = "txt_CommsCol";
            this.txt_CommsCol.Size = new System.Drawing.Size(213, 25);
            this.txt_CommsCol.TabIndex = 7;
            // 
            // lbl_CommsLog
            // 
            this.lbl_CommsLog.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_CommsLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_CommsLog.Location = new System.Drawing.Point(403, 39);
            this.lbl_CommsLog.Name = "lbl_CommsLog";
            this.lbl_CommsLog.Size = new System.Drawing.Size(184, 20);
            this.lbl_CommsLog.TabIndex = 15;
            this.lbl_CommsLog.Text = "Update Mapping";
            this.lbl_CommsLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CommsTable
            // 
            this.txt_CommsTable.BackColor = System.Drawing.Color.White;
            this.txt_CommsTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommsTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommsTable.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommsTable.Location = new System.Drawing.Point(145, 123);
            this.txt_CommsTable.Multiline = true;
            this.txt_CommsTable.Name = "txt_CommsTable";
            this.txt_CommsTable.Size = new System.Drawing.Size(213, 25);
            this.txt_CommsTable.TabIndex = 6;
            // 
            // txt_CommsDbase
            // 
            this.txt_CommsDbase.BackColor = System.Drawing.Color.White;
            this.txt_CommsDbase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommsDbase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommsDbase.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommsDbase.Location = new System.Drawing.Point(145, 96);
            this.txt_CommsDbase.Multiline = true;
            this.txt_CommsDbase.Name = "txt_CommsDbase";
            this.txt_CommsDbase.Size = new System.Drawing.Size(213, 25);
            this.txt_CommsDbase.TabIndex = 5;
            // 
            // txt_CommsServer
            // 
            this.txt_CommsServer.BackColor = System.Drawing.Color.White;
            this.txt_CommsServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CommsServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CommsServer.ForeColor = System.Drawing.Color.Blue;
            this.txt_CommsServer.Location = new System.Drawing.Point(145, 68);
            this.txt_CommsServer.Multiline = true;
            this.txt_CommsServer.Name = "txt_CommsServer";
            this.txt_CommsServer.Size = new System.Drawing.Size(213, 25);
            this.txt_CommsServer.TabIndex = 4;
            // 
            // cmb_CommsCol
            // 
            this.cmb_CommsCol.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommsCol.FormattingEnabled = true;
            this.cmb_CommsCol.Location = new System.Drawing.Point(403, 152);
            this.cmb_CommsCol.Name = "cmb_CommsCol";
            this.cmb_CommsCol.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommsCol.TabIndex = 11;
            this.cmb_CommsCol.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommsCol_MouseClick);
            this.cmb_CommsCol.Enter += new System.EventHandler(this.cmb_CommsCol_Enter);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(19, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "URN Column:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommsTable
            // 
            this.cmb_CommsTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommsTable.FormattingEnabled = true;
            this.cmb_CommsTable.Location = new System.Drawing.Point(403, 124);
            this.cmb_CommsTable.Name = "cmb_CommsTable";
            this.cmb_CommsTable.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommsTable.TabIndex = 10;
            this.cmb_CommsTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommsTable_MouseClick);
            this.cmb_CommsTable.SelectedIndexChanged += new System.EventHandler(this.cmb_CommsTable_SelectedIndexChanged);
            this.cmb_CommsTable.Enter += new System.EventHandler(this.cmb_CommsTable_Enter);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(19, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Table Name:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommsDatabase
            // 
            this.cmb_CommsDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommsDatabase.FormattingEnabled = true;
            this.cmb_CommsDatabase.Location = new System.Drawing.Point(403, 97);
            this.cmb_CommsDatabase.Name = "cmb_CommsDatabase";
            this.cmb_CommsDatabase.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommsDatabase.TabIndex = 9;
            this.cmb_CommsDatabase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommsDatabase_MouseClick);
            this.cmb_CommsDatabase.SelectedIndexChanged += new System.EventHandler(this.cmb_CommsDatabase_SelectedIndexChanged);
            this.cmb_CommsDatabase.Enter += new System.EventHandler(this.cmb_CommsDatabase_Enter);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(19, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Database Name:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CommsServer
            // 
            this.cmb_CommsServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CommsServer.FormattingEnabled = true;
            this.cmb_CommsServer.Location = new System.Drawing.Point(403, 68);
            this.cmb_CommsServer.Name = "cmb_CommsServer";
            this.cmb_CommsServer.Size = new System.Drawing.Size(184, 24);
            this.cmb_CommsServer.TabIndex = 8;
            this.cmb_CommsServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CommsServer_MouseClick);
            this.cmb_CommsServer.SelectedIndexChanged += new System.EventHandler(this.cmb_CommsServer_SelectedIndexChanged);
            this.cmb_CommsServer.Enter += new System.EventHandler(this.cmb_CommsServer_Enter);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(19, 71);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Server Name:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tab_CommTypes
            // 
            this.tab_CommTypes.Controls.Add(this.groupBox7);
            this.tab_CommTypes.Location = new System.Drawing.Point(4, 22);
            this.tab_CommTypes.Name = "tab_CommTypes";
            this.tab_CommTypes.Size = new System.Drawing.Size(957, 581);
            this.tab_CommTypes.TabIndex = 15;
            this.tab_CommTypes.Text = "Comm Types";
            this.tab_CommTypes.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.White;
            this.groupBox7.Controls.Add(this.btn_Next_CT);
            this.groupBox7.Controls.Add(this.btn_Cancel_CT);
            this.groupBox7.Controls.Add(this.groupBox8);
            this.groupBox7.Location = new System.Drawing.Point(10, 7);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(936, 571);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            // 
            // btn_Next_CT
            // 
            this.btn_Next_CT.Enabled = false;
            this.btn_Next_CT.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_CT.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_CT.Image")));
            this.btn_Next_CT.Location = new System.Drawing.Point(891, 524);
            this.btn_Next_CT.Name = "btn_Next_CT";
            this.btn_Next_CT.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_CT.TabIndex = 46;
            this.btn_Next_CT.UseVisualStyleBackColor = true;
            this.btn_Next_CT.Click += new System.EventHandler(this.btn_Next_CT_Click);
            // 
            // btn_Cancel_CT
            // 
            this.btn_Cancel_CT.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_CT.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_CT.Image")));
            this.btn_Cancel_CT.Location = new System.Drawing.Point(855, 524);
            this.btn_Cancel_CT.Name = "btn_Cancel_CT";
            this.btn_Cancel_CT.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_CT.TabIndex = 44;
            this.btn_Cancel_CT.UseVisualStyleBackColor = true;
            this.btn_Cancel_CT.Click += new System.EventHandler(this.btn_Cancel_CT_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox8.Controls.Add(this.btn_UpdateCTMapping);
            this.groupBox8.Controls.Add(this.txt_CT);
            this.groupBox8.Controls.Add(this.cmb_CT);
            this.groupBox8.Controls.Add(this.label78);
            this.groupBox8.Controls.Add(this.pb_CTInformation);
            this.groupBox8.Controls.Add(this.label79);
            this.groupBox8.Controls.Add(this.txt_CTid);
            this.groupBox8.Controls.Add(this.label80);
            this.groupBox8.Controls.Add(this.txt_CTTable);
            this.groupBox8.Controls.Add(this.txt_CTDatabase);
            this.groupBox8.Controls.Add(this.txt_CTServer);
            this.groupBox8.Controls.Add(this.cmb_CTid);
            this.groupBox8.Controls.Add(this.label81);
            this.groupBox8.Controls.Add(this.cmb_CTTable);
            this.groupBox8.Controls.Add(this.label82);
            this.groupBox8.Controls.Add(this.cmb_CTDatabase);
            this.groupBox8.Controls.Add(this.label83);
            this.groupBox8.Controls.Add(this.cmb_CTServer);
            this.groupBox8.Controls.Add(this.label84);
            this.groupBox8.Location = new System.Drawing.Point(147, 136);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(667, 288);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            // 
            // btn_UpdateCTMapping
            // 
            this.btn_UpdateCTMapping.Location = new System.Drawing.Point(248, 223);
            this.btn_UpdateCTMapping.Name = "btn_UpdateCTMapping";
            this.btn_UpdateCTMapping.Size = new System.Drawing.Size(213, 24);
            this.btn_UpdateCTMapping.TabIndex = 12;
            this.btn_UpdateCTMapping.Text = "Update Comm Types Mapping";
            this.btn_UpdateCTMapping.UseVisualStyleBackColor = true;
            this.btn_UpdateCTMapping.Click += new System.EventHandler(this.btn_UpdateCTMapping_Click);
            // 
            // txt_CT
            // 
            this.txt_CT.BackColor = System.Drawing.Color.White;
            this.txt_CT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CT.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CT.ForeColor = System.Drawing.Color.Blue;
            this.txt_CT.Location = new System.Drawing.Point(145, 180);
            this.txt_CT.Multiline = true;
            this.txt_CT.Name = "txt_CT";
            this.txt_CT.Size = new System.Drawing.Size(213, 25);
            this.txt_CT.TabIndex = 60;
            // 
            // cmb_CT
            // 
            this.cmb_CT.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CT.FormattingEnabled = true;
            this.cmb_CT.Location = new System.Drawing.Point(403, 180);
            this.cmb_CT.Name = "cmb_CT";
            this.cmb_CT.Size = new System.Drawing.Size(184, 24);
            this.cmb_CT.TabIndex = 64;
            this.cmb_CT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CT_MouseClick);
            this.cmb_CT.Enter += new System.EventHandler(this.cmb_CT_Enter);
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(19, 185);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(120, 13);
            this.label78.TabIndex = 56;
            this.label78.Text = "Comm Type:";
            this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pb_CTInformation
            // 
            this.pb_CTInformation.Image = ((System.Drawing.Image)(resources.GetObject("pb_CTInformation.Image")));
            this.pb_CTInformation.Location = new System.Drawing.Point(12, 12);
            this.pb_CTInformation.Margin = new System.Windows.Forms.Padding(0);
            this.pb_CTInformation.Name = "pb_CTInformation";
            this.pb_CTInformation.Size = new System.Drawing.Size(27, 26);
            this.pb_CTInformation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_CTInformation.TabIndex = 55;
            this.pb_CTInformation.TabStop = false;
            this.pb_CTInformation.Click += new System.EventHandler(this.pb_CTInformation_Click);
            // 
            // label79
            // 
            this.label79.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(145, 39);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(213, 20);
            this.label79.TabIndex = 16;
            this.label79.Text = "Current Mapping";
            this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CTid
            // 
            this.txt_CTid.BackColor = System.Drawing.Color.White;
            this.txt_CTid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CTid.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CTid.ForeColor = System.Drawing.Color.Blue;
            this.txt_CTid.Location = new System.Drawing.Point(145, 152);
            this.txt_CTid.Multiline = true;
            this.txt_CTid.Name = "txt_CTid";
            this.txt_CTid.Size = new System.Drawing.Size(213, 25);
            this.txt_CTid.TabIndex = 7;
            // 
            // label80
            // 
            this.label80.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.Location = new System.Drawing.Point(403, 39);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(184, 20);
            this.label80.TabIndex = 15;
            this.label80.Text = "Update Mapping";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CTTable
            // 
            this.txt_CTTable.BackColor = System.Drawing.Color.White;
            this.txt_CTTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CTTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CTTable.ForeColor = System.Drawing.Color.Blue;
            this.txt_CTTable.Location = new System.Drawing.Point(145, 124);
            this.txt_CTTable.Multiline = true;
            this.txt_CTTable.Name = "txt_CTTable";
            this.txt_CTTable.Size = new System.Drawing.Size(213, 25);
            this.txt_CTTable.TabIndex = 6;
            // 
            // txt_CTDatabase
            // 
            this.txt_CTDatabase.AcceptsReturn = true;
            this.txt_CTDatabase.BackColor = System.Drawing.Color.White;
            this.txt_CTDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CTDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CTDatabase.ForeColor = System.Drawing.Color.Blue;
            this.txt_CTDatabase.Location = new System.Drawing.Point(145, 96);
            this.txt_CTDatabase.Multiline = true;
            this.txt_CTDatabase.Name = "txt_CTDatabase";
            this.txt_CTDatabase.Size = new System.Drawing.Size(213, 25);
            this.txt_CTDatabase.TabIndex = 5;
            // 
            // txt_CTServer
            // 
            this.txt_CTServer.BackColor = System.Drawing.Color.White;
            this.txt_CTServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CTServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CTServer.ForeColor = System.Drawing.Color.Blue;
            this.txt_CTServer.Location = new System.Drawing.Point(145, 68);
            this.txt_CTServer.Multiline = true;
            this.txt_CTServer.Name = "txt_CTServer";
            this.txt_CTServer.Size = new System.Drawing.Size(213, 25);
            this.txt_CTServer.TabIndex = 4;
            // 
            // cmb_CTid
            // 
            this.cmb_CTid.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CTid.FormattingEnabled = true;
            this.cmb_CTid.Location = new System.Drawing.Point(403, 152);
            this.cmb_CTid.Name = "cmb_CTid";
            this.cmb_CTid.Size = new System.Drawing.Size(184, 24);
            this.cmb_CTid.TabIndex = 11;
            this.cmb_CTid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CTid_MouseClick);
            this.cmb_CTid.Enter += new System.EventHandler(this.cmb_CTid_Enter);
            // 
            // label81
            // 
            this.label81.Location = new System.Drawing.Point(19, 154);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(120, 13);
            this.label81.TabIndex = 3;
            this.label81.Text = "Comm Type ID:";
            this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CTTable
            // 
            this.cmb_CTTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CTTable.FormattingEnabled = true;
            this.cmb_CTTable.Location = new System.Drawing.Point(403, 124);
            this.cmb_CTTable.Name = "cmb_CTTable";
            this.cmb_CTTable.Size = new System.Drawing.Size(184, 24);
            this.cmb_CTTable.TabIndex = 10;
            this.cmb_CTTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CTTable_MouseClick);
            this.cmb_CTTable.SelectedIndexChanged += new System.EventHandler(this.cmb_CTTable_SelectedIndexChanged);
            this.cmb_CTTable.Enter += new System.EventHandler(this.cmb_CTTable_Enter);
            // 
            // label82
            // 
            this.label82.Location = new System.Drawing.Point(19, 125);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(120, 13);
            this.label82.TabIndex = 2;
            this.label82.Text = "Table Name:";
            this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CTDatabase
            // 
            this.cmb_CTDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CTDatabase.FormattingEnabled = true;
            this.cmb_CTDatabase.Location = new System.Drawing.Point(403, 97);
            this.cmb_CTDatabase.Name = "cmb_CTDatabase";
            this.cmb_CTDatabase.Size = new System.Drawing.Size(184, 24);
            this.cmb_CTDatabase.TabIndex = 9;
            this.cmb_CTDatabase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CTDatabase_MouseClick);
            this.cmb_CTDatabase.SelectedIndexChanged += new System.EventHandler(this.cmb_CTDatabase_SelectedIndexChanged);
            this.cmb_CTDatabase.Enter += new System.EventHandler(this.cmb_CTDatabase_Enter);
            // 
            // label83
            // 
            this.label83.Location = new System.Drawing.Point(19, 99);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(120, 13);
            this.label83.TabIndex = 1;
            this.label83.Text = "Database Name:";
            this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CTServer
            // 
            this.cmb_CTServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CTServer.FormattingEnabled = true;
            this.cmb_CTServer.Location = new System.Drawing.Point(403, 68);
            this.cmb_CTServer.Name = "cmb_CTServer";
            this.cmb_CTServer.Size = new System.Drawing.Size(184, 24);
            this.cmb_CTServer.TabIndex = 8;
            this.cmb_CTServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CTServer_MouseClick);
            this.cmb_CTServer.SelectedIndexChanged += new System.EventHandler(this.cmb_CTServer_SelectedIndexChanged);
            this.cmb_CTServer.Enter += new System.EventHandler(this.cmb_CTServer_Enter);
            // 
            // label84
            // 
            this.label84.Location = new System.Drawing.Point(19, 71);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(120, 13);
            this.label84.TabIndex = 0;
            this.label84.Text = "Server Name:";
            this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tab_Campaigns
            // 
            this.tab_Campaigns.Controls.Add(this.groupBox10);
            this.tab_Campaigns.Location = new System.Drawing.Point(4, 22);
            this.tab_Campaigns.Name = "tab_Campaigns";
            this.tab_Campaigns.Size = new System.Drawing.Size(957, 581);
            this.tab_Campaigns.TabIndex = 16;
            this.tab_Campaigns.Text = "Campaigns";
            this.tab_Campaigns.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.BackColor = System.Drawing.Color.White;
            this.groupBox10.Controls.Add(this.btn_Next_CN);
            this.groupBox10.Controls.Add(this.btn_Cancel_CN);
            this.groupBox10.Controls.Add(this.groupBox11);
            this.groupBox10.Location = new System.Drawing.Point(10, 7);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(936, 571);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            // 
            // btn_Next_CN
            // 
            this.btn_Next_CN.Enabled = false;
            this.btn_Next_CN.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_CN.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_CN.Image")));
            this.btn_Next_CN.Location = new System.Drawing.Point(891, 527);
            this.btn_Next_CN.Name = "btn_Next_CN";
            this.btn_Next_CN.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_CN.TabIndex = 46;
            this.btn_Next_CN.UseVisualStyleBackColor = true;
            this.btn_Next_CN.Click += new System.EventHandler(this.btn_Next_CN_Click);
            // 
            // btn_Cancel_CN
            // 
            this.btn_Cancel_CN.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_CN.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_CN.Image")));
            this.btn_Cancel_CN.Location = new System.Drawing.Point(855, 527);
            this.btn_Cancel_CN.Name = "btn_Cancel_CN";
            this.btn_Cancel_CN.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_CN.TabIndex = 44;
            this.btn_Cancel_CN.UseVisualStyleBackColor = true;
            this.btn_Cancel_CN.Click += new System.EventHandler(this.btn_Cancel_CN_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox11.Controls.Add(this.btn_UpdateCNMapping);
            this.groupBox11.Controls.Add(this.txt_CN);
            this.groupBox11.Controls.Add(this.cmb_CN);
            this.groupBox11.Controls.Add(this.label14);
            this.groupBox11.Controls.Add(this.pb_CNInformation);
            this.groupBox11.Controls.Add(this.label15);
            this.groupBox11.Controls.Add(this.txt_CNid);
            this.groupBox11.Controls.Add(this.label16);
            this.groupBox11.Controls.Add(this.txt_CNTable);
            this.groupBox11.Controls.Add(this.txt_CNDatabase);
            this.groupBox11.Controls.Add(this.txt_CNServer);
            this.groupBox11.Controls.Add(this.cmb_CNid);
            this.groupBox11.Controls.Add(this.label17);
            this.groupBox11.Controls.Add(this.cmb_CNTable);
            this.groupBox11.Controls.Add(this.label22);
            this.groupBox11.Controls.Add(this.cmb_CNDatabase);
            this.groupBox11.Controls.Add(this.label30);
            this.groupBox11.Controls.Add(this.cmb_CNServer);
            this.groupBox11.Controls.Add(this.label32);
            this.groupBox11.Location = new System.Drawing.Point(147, 136);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(667, 288);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            // 
            // btn_UpdateCNMapping
            // 
            this.btn_UpdateCNMapping.Location = new System.Drawing.Point(248, 223);
            this.btn_UpdateCNMapping.Name = "btn_UpdateCNMapping";
            this.btn_UpdateCNMapping.Size = new System.Drawing.Size(213, 24);
            this.btn_UpdateCNMapping.TabIndex = 12;
            this.btn_UpdateCNMapping.Text = "Update Campaigns Mapping";
            this.btn_UpdateCNMapping.UseVisualStyleBackColor = true;
            this.btn_UpdateCNMapping.Click += new System.EventHandler(this.btn_UpdateCNMapping_Click);
            // 
            // txt_CN
            // 
            this.txt_CN.BackColor = System.Drawing.Color.White;
            this.txt_CN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CN.ForeColor = System.Drawing.Color.Blue;
            this.txt_CN.Location = new System.Drawing.Point(145, 180);
            this.txt_CN.Multiline = true;
            this.txt_CN.Name = "txt_CN";
            this.txt_CN.Size = new System.Drawing.Size(213, 25);
            this.txt_CN.TabIndex = 60;
            // 
            // cmb_CN
            // 
            this.cmb_CN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CN.FormattingEnabled = true;
            this.cmb_CN.Location = new System.Drawing.Point(403, 180);
            this.cmb_CN.Name = "cmb_CN";
            this.cmb_CN.Size = new System.Drawing.Size(184, 24);
            this.cmb_CN.TabIndex = 64;
            this.cmb_CN.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CN_MouseClick);
            this.cmb_CN.Enter += new System.EventHandler(this.cmb_CN_Enter);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(19, 185);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 13);
            this.label14.TabIndex = 56;
            this.label14.Text = "Campaign:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pb_CNInformation
            // 
            this.pb_CNInformation.Image = ((System.Drawing.Image)(resources.GetObject("pb_CNInformation.Image")));
            this.pb_CNInformation.Location = new System.Drawing.Point(12, 12);
            this.pb_CNInformation.Margin = new System.Windows.Forms.Padding(0);
            this.pb_CNInformation.Name = "pb_CNInformation";
            this.pb_CNInformation.Size = new System.Drawing.Size(27, 26);
            this.pb_CNInformation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_CNInformation.TabIndex = 55;
            this.pb_CNInformation.TabStop = false;
            this.pb_CNInformation.Click += new System.EventHandler(this.pb_CNInformation_Click);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(145, 39);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(213, 20);
            this.label15.TabIndex = 16;
            this.label15.Text = "Current Mapping";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CNid
            // 
            this.txt_CNid.BackColor = System.Drawing.Color.White;
            this.txt_CNid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CNid.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CNid.ForeColor = System.Drawing.Color.Blue;
            this.txt_CNid.Location = new System.Drawing.Point(145, 152);
            this.txt_CNid.Multiline = true;
            this.txt_CNid.Name = "txt_CNid";
            this.txt_CNid.Size = new System.Drawing.Size(213, 25);
            this.txt_CNid.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(403, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(184, 20);
            this.label16.TabIndex = 15;
            this.label16.Text = "Update Mapping";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_CNTable
            // 
            this.txt_CNTable.BackColor = System.Drawing.Color.White;
            this.txt_CNTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CNTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CNTable.ForeColor = System.Drawing.Color.Blue;
            this.txt_CNTable.Location = new System.Drawing.Point(145, 124);
            this.txt_CNTable.Multiline = true;
            this.txt_CNTable.Name = "txt_CNTable";
            this.txt_CNTable.Size = new System.Drawing.Size(213, 25);
            this.txt_CNTable.TabIndex = 6;
            // 
            // txt_CNDatabase
            // 
            this.txt_CNDatabase.AcceptsReturn = true;
            this.txt_CNDatabase.BackColor = System.Drawing.Color.White;
            this.txt_CNDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CNDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CNDatabase.ForeColor = System.Drawing.Color.Blue;
            this.txt_CNDatabase.Location = new System.Drawing.Point(145, 96);
            this.txt_CNDatabase.Multiline = true;
            this.txt_CNDatabase.Name = "txt_CNDatabase";
            this.txt_CNDatabase.Size = new System.Drawing.Size(213, 25);
            this.txt_CNDatabase.TabIndex = 5;
            // 
            // txt_CNServer
            // 
            this.txt_CNServer.BackColor = System.Drawing.Color.White;
            this.txt_CNServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_CNServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_CNServer.ForeColor = System.Drawing.Color.Blue;
            this.txt_CNServer.Location = new System.Drawing.Point(145, 68);
            this.txt_CNServer.Multiline = true;
            this.txt_CNServer.Name = "txt_CNServer";
            this.txt_CNServer.Size = new System.Drawing.Size(213, 25);
            this.txt_CNServer.TabIndex = 4;
            // 
            // cmb_CNid
            // 
            this.cmb_CNid.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CNid.FormattingEnabled = true;
            this.cmb_CNid.Location = new System.Drawing.Point(403, 152);
            this.cmb_CNid.Name = "cmb_CNid";
            this.cmb_CNid.Size = new System.Drawing.Size(184, 24);
            this.cmb_CNid.TabIndex = 11;
            this.cmb_CNid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CNid_MouseClick);
            this.cmb_CNid.Enter += new System.EventHandler(this.cmb_CNid_Enter);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(19, 154);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Campaign ID:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CNTable
            // 
            this.cmb_CNTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CNTable.FormattingEnabled = true;
            this.cmb_CNTable.Location = new System.Drawing.Point(403, 124);
            this.cmb_CNTable.Name = "cmb_CNTable";
            this.cmb_CNTable.Size = new System.Drawing.Size(184, 24);
            this.cmb_CNTable.TabIndex = 10;
            this.cmb_CNTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CNTable_MouseClick);
            this.cmb_CNTable.SelectedIndexChanged += new System.EventHandler(this.cmb_CNTable_SelectedIndexChanged);
            this.cmb_CNTable.Enter += new System.EventHandler(this.cmb_CNTable_Enter);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(19, 125);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "Table Name:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CNDatabase
            // 
            this.cmb_CNDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CNDatabase.FormattingEnabled = true;
            this.cmb_CNDatabase.Location = new System.Drawing.Point(403, 97);
            this.cmb_CNDatabase.Name = "cmb_CNDatabase";
            this.cmb_CNDatabase.Size = new System.Drawing.Size(184, 24);
            this.cmb_CNDatabase.TabIndex = 9;
            this.cmb_CNDatabase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CNDatabase_MouseClick);
            this.cmb_CNDatabase.SelectedIndexChanged += new System.EventHandler(this.cmb_CNDatabase_SelectedIndexChanged);
            this.cmb_CNDatabase.Enter += new System.EventHandler(this.cmb_CNDatabase_Enter);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(19, 99);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(120, 13);
            this.label30.TabIndex = 1;
            this.label30.Text = "Database Name:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmb_CNServer
            // 
            this.cmb_CNServer.AccessibleDescription = "";
            this.cmb_CNServer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_CNServer.FormattingEnabled = true;
            this.cmb_CNServer.Location = new System.Drawing.Point(403, 68);
            this.cmb_CNServer.Name = "cmb_CNServer";
            this.cmb_CNServer.Size = new System.Drawing.Size(184, 24);
            this.cmb_CNServer.TabIndex = 8;
            this.cmb_CNServer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_CNServer_MouseClick);
            this.cmb_CNServer.SelectedIndexChanged += new System.EventHandler(this.cmb_CNServer_SelectedIndexChanged);
            this.cmb_CNServer.Enter += new System.EventHandler(this.cmb_CNServer_Enter);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(19, 71);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(120, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Server Name:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tab_ConnectedDatabase
            // 
            this.tab_ConnectedDatabase.AutoScroll = true;
            this.tab_ConnectedDatabase.BackColor = System.Drawing.Color.Gainsboro;
            this.tab_ConnectedDatabase.Controls.Add(this.btn_Cancel_CDB);
            this.tab_ConnectedDatabase.Controls.Add(this.btn_Next_CDB);
            this.tab_ConnectedDatabase.Controls.Add(this.panel2);
            this.tab_ConnectedDatabase.Location = new System.Drawing.Point(4, 22);
            this.tab_ConnectedDatabase.Name = "tab_ConnectedDatabase";
            this.tab_ConnectedDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tab_ConnectedDatabase.Size = new System.Drawing.Size(957, 581);
            this.tab_ConnectedDatabase.TabIndex = 9;
            this.tab_ConnectedDatabase.Text = "Database Connection ";
            this.tab_ConnectedDatabase.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel_CDB
            // 
            this.btn_Cancel_CDB.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Cancel_CDB.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel_CDB.Image")));
            this.btn_Cancel_CDB.Location = new System.Drawing.Point(855, 540);
            this.btn_Cancel_CDB.Name = "btn_Cancel_CDB";
            this.btn_Cancel_CDB.Size = new System.Drawing.Size(33, 33);
            this.btn_Cancel_CDB.TabIndex = 39;
            this.btn_Cancel_CDB.UseVisualStyleBackColor = true;
            this.btn_Cancel_CDB.Click += new System.EventHandler(this.btn_Cancel_CDB_Click);
            // 
            // btn_Next_CDB
            // 
            this.btn_Next_CDB.Enabled = false;
            this.btn_Next_CDB.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_CDB.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_CDB.Image")));
            this.btn_Next_CDB.Location = new System.Drawing.Point(897, 540);
            this.btn_Next_CDB.Name = "btn_Next_CDB";
            this.btn_Next_CDB.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_CDB.TabIndex = 38;
            this.btn_Next_CDB.UseVisualStyleBackColor = true;
            this.btn_Next_CDB.Click += new System.EventHandler(this.btn_Next_CDB_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.grp_FirstTimeInstallation);
            this.panel2.Controls.Add(this.lbl_CreatingDB);
            this.panel2.Controls.Add(this.pb_CDB);
            this.panel2.Controls.Add(this.lbl_AdminUser);
            this.panel2.Controls.Add(this.label71);
            this.panel2.Controls.Add(this.label72);
            this.panel2.Controls.Add(this.grp_ConnectedDatabase);
            this.panel2.Controls.Add(this.grp_DatabaseMigration);
            this.panel2.Location = new System.Drawing.Point(33, 104);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(883, 391);
            this.panel2.TabIndex = 37;
            // 
            // grp_FirstTimeInstallation
            // 
            this.grp_FirstTimeInstallation.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.grp_FirstTimeInstallation.Controls.Add(this.cmb_FTI_CDB);
            this.grp_FirstTimeInstallation.Controls.Add(this.txt_FTI_AdminLogIn);
            this.grp_FirstTimeInstallation.Controls.Add(this.cmb_FTI_Server);
            this.grp_FirstTimeInstallation.Controls.Add(this.txt_FTI_ConPassword);
            this.grp_FirstTimeInstallation.Controls.Add(this.label68);
            this.grp_FirstTimeInstallation.Controls.Add(this.txt_FTI_Password);
            this.grp_FirstTimeInstallation.Controls.Add(this.label69);
            this.grp_FirstTimeInstallation.Location = new System.Drawing.Point(260, 76);
            this.grp_FirstTimeInstallation.Name = "grp_FirstTimeInstallation";
            this.grp_FirstTimeInstallation.Size = new System.Drawing.Size(441, 234);
            this.grp_FirstTimeInstallation.TabIndex = 0;
            this.grp_FirstTimeInstallation.TabStop = false;
            this.grp_FirstTimeInstallation.Text = "Connect to or create a database ";
            // 
            // cmb_FTI_CDB
            // 
            this.cmb_FTI_CDB.Font = new System.Drawing.Font("Calibri", 11F);
            this.cmb_FTI_CDB.Location = new System.Drawing.Point(99, 156);
            this.cmb_FTI_CDB.Name = "cmb_FTI_CDB";
            this.cmb_FTI_CDB.Size = new System.Drawing.Size(223, 26);
            this.cmb_FTI_CDB.TabIndex = 11217;
            this.cmb_FTI_CDB.Text = "ElleDex";
            this.cmb_FTI_CDB.SelectedIndexChanged += new System.EventHandler(this.cmb_FTI_CDB_SelectedIndexChanged);
            this.cmb_FTI_CDB.Leave += new System.EventHandler(this.cmb_FTI_CDB_Leave);
            this.cmb_FTI_CDB.Enter += new System.EventHandler(this.cmb_FTI_CDB_Enter);
            this.cmb_FTI_CDB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmb_FTI_CDB_KeyPress);
            this.cmb_FTI_CDB.TextChanged += new System.EventHandler(this.cmb_FTI_CDB_TextChanged);
            // 
            // txt_FTI_AdminLogIn
            // 
            this.txt_FTI_AdminLogIn.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_FTI_AdminLogIn.Location = new System.Drawing.Point(99, 68);
            this.txt_FTI_AdminLogIn.Name = "txt_FTI_AdminLogIn";
            this.txt_FTI_AdminLogIn.Size = new System.Drawing.Size(223, 25);
            this.txt_FTI_AdminLogIn.TabIndex = 5;
            this.txt_FTI_AdminLogIn.TextChanged += new System.EventHandler(this.txt_FTI_AdminLogIn_TextChanged);
            this.txt_FTI_AdminLogIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_FTI_AdminLogIn_KeyPress);
            // 
            // cmb_FTI_Server
            // 
            this.cmb_FTI_Server.Font = new System.Drawing.Font("Calibri", 11F);
            this.cmb_FTI_Server.FormattingEnabled = true;
            this.cmb_FTI_Server.Location = new System.Drawing.Point(99, 29);
            this.cmb_FTI_Server.Name = "cmb_FTI_Server";
            this.cmb_FTI_Server.Size = new System.Drawing.Size(223, 26);
            this.cmb_FTI_Server.TabIndex = 0;
            this.cmb_FTI_Server.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmb_FTI_Server_MouseClick);
            this.cmb_FTI_Server.SelectedIndexChanged += new System.EventHandler(this.cmb_FTI_Server_SelectedIndexChanged);
            this.cmb_FTI_Server.Leave += new System.EventHandler(this.cmb_FTI_Server_Leave);
            this.cmb_FTI_Server.Enter += new System.EventHandler(this.cmb_FTI_Server_Enter);
            // 
            // txt_FTI_ConPassword
            // 
            this.txt_FTI_ConPassword.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_FTI_ConPassword.Location = new System.Drawing.Point(219, 117);
            this.txt_FTI_ConPassword.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.txt_FTI_ConPassword.MaxLength = 50;
            this.txt_FTI_ConPassword.Name = "txt_FTI_ConPassword";
            this.txt_FTI_ConPassword.PasswordChar = '*';
            this.txt_FTI_ConPassword.Size = new System.Drawing.Size(103, 25);
            this.txt_FTI_ConPassword.TabIndex = 7;
            this.txt_FTI_ConPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_FTI_ConPassword.TextChanged += new System.EventHandler(this.txt_FTI_ConPassword_TextChanged);
            this.txt_FTI_ConPassword.Leave += new System.EventHandler(this.txt_FTI_ConPassword_Leave);
            this.txt_FTI_ConPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_FTI_ConPassword_KeyPress);
            // 
            // label68
            // 
            this.label68.BackColor = System.Drawing.Color.Transparent;
            this.label68.Location = new System.Drawing.Point(216, 101);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(109, 13);
            this.label68.TabIndex = 8;
            this.label68.Text = "Confirm Password";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_FTI_Password
            // 
            this.txt_FTI_Password.Font = new System.Drawing.Font("Calibri", 11F);
            this.txt_FTI_Password.Location = new System.Drawing.Point(99, 117);
            this.txt_FTI_Password.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.txt_FTI_Password.MaxLength = 50;
            this.txt_FTI_Password.Name = "txt_FTI_Password";
            this.txt_FTI_Password.PasswordChar = '*';
            this.txt_FTI_Password.Size = new System.Drawing.Size(109, 25);
            this.txt_FTI_Password.TabIndex = 6;
            this.txt_FTI_Password.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_FTI_Password.TextChanged += new System.EventHandler(this.txt_FTI_Password_TextChanged);
            this.txt_FTI_Password.Leave += new System.EventHandler(this.txt_FTI_Password_Leave);
            this.txt_FTI_Password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_FTI_Password_KeyPress);
            // 
            // label69
            // 
            this.label69.BackColor = System.Drawing.Color.Transparent;
            this.label69.Location = new System.Drawing.Point(99, 101);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(109, 13);
            this.label69.TabIndex = 6;
            this.label69.Text = "Enter Password";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_CreatingDB
            // 
            this.lbl_CreatingDB.Location = new System.Drawing.Point(195, 338);
            this.lbl_CreatingDB.Name = "lbl_CreatingDB";
            this.lbl_CreatingDB.Size = new System.Drawing.Size(609, 18);
            this.lbl_CreatingDB.TabIndex = 11232;
            this.lbl_CreatingDB.Text = "Please wait. ElleDex is checking the connection to the Server";
            this.lbl_CreatingDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_CreatingDB.Visible = false;
            // 
            // pb_CDB
            // 
            this.pb_CDB.Image = ((System.Drawing.Image)(resources.GetObject("pb_CDB.Image")));
            this.pb_CDB.Location = new System.Drawing.Point(117, 42);
            this.pb_CDB.Margin = new System.Windows.Forms.Padding(0);
            this.pb_CDB.Name = "pb_CDB";
            this.pb_CDB.Size = new System.Drawing.Size(27, 26);
            this.pb_CDB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_CDB.TabIndex = 11231;
            this.pb_CDB.TabStop = false;
        }
    }
}
