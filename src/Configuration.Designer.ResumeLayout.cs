/*
 * Sets the position, size, text and event handlers of the configuration form's controls and grid
 * columns, then resumes layout on its containers and ends grid and picture-box initialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Text.RegularExpressions;

namespace ElleDex
{
     public partial class Configuration : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// ResumeLayout(false) skips an immediate layout pass, so the PerformLayout calls that
        /// follow some groups are what lay those groups out.
        /// </summary>
        private void InitializeComponentPart5() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            System.Windows.Forms.DataGridViewCellStyle Column4_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle Column5_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle Column6_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle Column7_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();

            this.btn_Cancel_Guide.TabIndex = 27;
            this.btn_Cancel_Guide.UseVisualStyleBackColor = true;
            this.btn_Cancel_Guide.Click += new System.EventHandler(this.btn_Cancel_Guide_Click);
            // 
            // btn_Next_Guide
            // 
            this.btn_Next_Guide.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Next_Guide.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next_Guide.Image")));
            this.btn_Next_Guide.Location = new System.Drawing.Point(891, 539);
            this.btn_Next_Guide.Name = "btn_Next_Guide";
            this.btn_Next_Guide.Size = new System.Drawing.Size(33, 33);
            this.btn_Next_Guide.TabIndex = 26;
            this.btn_Next_Guide.UseVisualStyleBackColor = true;
            this.btn_Next_Guide.Click += new System.EventHandler(this.btn_Next_Guide_Click);
            this.label41.Location = new System.Drawing.Point(79, 106);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(85, 13);
            this.label41.TabIndex = 3;
            this.label41.Text = "Identity Column:";
            
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(93, 80);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(71, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Table Name:";
            
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(74, 54);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(90, 13);
            this.label43.TabIndex = 1;
            this.label43.Text = "Database Name:";
            
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(89, 28);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(75, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Server Name:";
            
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(79, 115);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(85, 13);
            this.label45.TabIndex = 7;
            this.label45.Text = "Identity Column:";
            
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(93, 89);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(71, 13);
            this.label46.TabIndex = 6;
            this.label46.Text = "Table Name:";
            
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(74, 63);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(90, 13);
            this.label47.TabIndex = 5;
            this.label47.Text = "Database Name:";
            
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(89, 37);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(75, 13);
            this.label48.TabIndex = 4;
            this.label48.Text = "Server Name:";

            //
            // Button
            //
            this.button1.Location = new System.Drawing.Point(180, 303);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 22);
            this.button1.TabIndex = 89;
            this.button1.Text = "Refresh Data";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(313, 272);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(172, 21);
            this.comboBox1.TabIndex = 88;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(313, 222);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(172, 21);
            this.comboBox2.TabIndex = 87;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(313, 247);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(172, 21);
            this.comboBox3.TabIndex = 86;
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(313, 195);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(172, 21);
            this.comboBox4.TabIndex = 84;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(14, 219);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 21);
            this.label12.TabIndex = 81;
            this.label12.Text = "Code";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(135, 194);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(172, 20);
            this.textBox1.TabIndex = 74;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(135, 168);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(172, 20);
            this.textBox2.TabIndex = 72;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(14, 196);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 21);
            this.label13.TabIndex = 80;
            this.label13.Text = "Category";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(14, 245);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(112, 21);
            this.label18.TabIndex = 79;
            this.label18.Text = "Description";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.label20.Location = new System.Drawing.Point(341, 12);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(102, 16);
            this.label20.TabIndex = 83;
            this.label20.Text = "New Mapping";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(14, 271);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(112, 21);
            this.label31.TabIndex = 78;
            this.label31.Text = "Value Type";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(135, 271);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(172, 20);
            this.textBox3.TabIndex = 77;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(135, 245);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(172, 20);
            this.textBox4.TabIndex = 76;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(135, 219);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(172, 20);
            this.textBox5.TabIndex = 75;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(135, 142);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(172, 20);
            this.textBox6.TabIndex = 71;
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(135, 116);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(172, 20);
            this.textBox7.TabIndex = 70;
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(135, 90);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(172, 20);
            this.textBox8.TabIndex = 69;
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(135, 67);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(172, 20);
            this.textBox9.TabIndex = 68;
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(135, 41);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(172, 20);
            this.textBox10.TabIndex = 67;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.label34.Location = new System.Drawing.Point(162, 12);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(121, 16);
            this.label34.TabIndex = 66;
            this.label34.Text = "Current Mapping";
            // 
            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(313, 140);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(172, 21);
            this.comboBox5.TabIndex = 61;
            // 
            // comboBox6
            // 
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(313, 40);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(172, 21);
            this.comboBox6.TabIndex = 56;
            // 
            // comboBox7
            // 
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Items.AddRange(new object[] {
            "Window Authentication",
            "SQL Server Authentication"});
            this.comboBox7.Location = new System.Drawing.Point(313, 64);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(172, 21);
            this.comboBox7.TabIndex = 58;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Location = new System.Drawing.Point(14, 68);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(112, 19);
            this.label49.TabIndex = 65;
            this.label49.Text = "Authentication";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(313, 116);
            this.textBox11.Name = "textBox11";
            this.textBox11.PasswordChar = '*';
            this.textBox11.Size = new System.Drawing.Size(172, 20);
            this.textBox11.TabIndex = 60;
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Location = new System.Drawing.Point(14, 118);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(112, 21);
            this.label50.TabIndex = 64;
            this.label50.Text = "Password:";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(313, 90);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(172, 20);
            this.textBox12.TabIndex = 59;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Location = new System.Drawing.Point(14, 91);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(112, 21);
            this.label51.TabIndex = 63;
            this.label51.Text = "Database User Name:";
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Location = new System.Drawing.Point(14, 146);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(112, 21);
            this.label52.TabIndex = 62;
            this.label52.Text = "Source Database:";
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.Location = new System.Drawing.Point(14, 41);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(112, 20);
            this.label54.TabIndex = 57;
            this.label54.Text = "Data Source (Server):";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(343, 303);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(115, 22);
            this.button2.TabIndex = 45;
            this.button2.Text = "Save New Mapping";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // comboBox8
            // 
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new System.Drawing.Point(313, 167);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(172, 21);
            this.comboBox8.TabIndex = 43;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.Location = new System.Drawing.Point(14, 169);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(112, 21);
            this.label55.TabIndex = 42;
            this.label55.Text = "Source Table:";


            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(180, 303);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(115, 22);
            this.button3.TabIndex = 89;
            this.button3.Text = "Refresh Data";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // comboBox9
            // 
            this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Location = new System.Drawing.Point(313, 272);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(172, 21);
            this.comboBox9.TabIndex = 88;
            // 
            // comboBox10
            // 
            this.comboBox10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox10.FormattingEnabled = true;
            this.comboBox10.Location = new System.Drawing.Point(313, 222);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(172, 21);
            this.comboBox10.TabIndex = 87;
            // 
            // comboBox11
            // 
            this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox11.FormattingEnabled = true;
            this.comboBox11.Location = new System.Drawing.Point(313, 247);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(172, 21);
            this.comboBox11.TabIndex = 86;
            // 
            // comboBox12
            // 
            this.comboBox12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox12.FormattingEnabled = true;
            this.comboBox12.Location = new System.Drawing.Point(313, 195);
            this.comboBox12.Name = "comboBox12";
            this.comboBox12.Size = new System.Drawing.Size(172, 21);
            this.comboBox12.TabIndex = 84;
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.Location = new System.Drawing.Point(14, 219);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(112, 21);
            this.label56.TabIndex = 81;
            this.label56.Text = "Code";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(135, 194);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(172, 20);
            this.textBox13.TabIndex = 74;
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(135, 168);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(172, 20);
            this.textBox14.TabIndex = 72;
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.Transparent;
            this.label57.Location = new System.Drawing.Point(14, 196);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(112, 21);
            this.label57.TabIndex = 80;
            this.label57.Text = "Category";
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.Transparent;
            this.label58.Location = new System.Drawing.Point(14, 245);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(112, 21);
            this.label58.TabIndex = 79;
            this.label58.Text = "Description";
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.label59.Location = new System.Drawing.Point(341, 12);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(102, 16);
            this.label59.TabIndex = 83;
            this.label59.Text = "New Mapping";
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.Location = new System.Drawing.Point(14, 271);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(112, 21);
            this.label60.TabIndex = 78;
            this.label60.Text = "Value Type";
            // 
            // textBox15
            // 
            this.textBox15.Location = new System.Drawing.Point(135, 271);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(172, 20);
            this.textBox15.TabIndex = 77;
            // 
            // textBox16
            // 
            this.textBox16.Location = new System.Drawing.Point(135, 245);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new System.Drawing.Size(172, 20);
            this.textBox16.TabIndex = 76;
            // 
            // textBox17
            // 
            this.textBox17.Location = new System.Drawing.Point(135, 219);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new System.Drawing.Size(172, 20);
            this.textBox17.TabIndex = 75;
            // 
            // textBox18
            // 
            this.textBox18.Location = new System.Drawing.Point(135, 142);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(172, 20);
            this.textBox18.TabIndex = 71;
            // 
            // textBox19
            // 
            this.textBox19.Location = new System.Drawing.Point(135, 116);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(172, 20);
            this.textBox19.TabIndex = 70;
            // 
            // textBox20
            // 
            this.textBox20.Location = new System.Drawing.Point(135, 90);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(172, 20);
            this.textBox20.TabIndex = 69;
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(135, 67);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(172, 20);
            this.textBox21.TabIndex = 68;
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(135, 41);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(172, 20);
            this.textBox22.TabIndex = 67;
            // 
            // label61
            // 
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.label61.Location = new System.Drawing.Point(162, 12);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(121, 16);
            this.label61.TabIndex = 66;
            this.label61.Text = "Current Mapping";
            // 
            // comboBox13
            // 
            this.comboBox13.FormattingEnabled = true;
            this.comboBox13.Location = new System.Drawing.Point(313, 140);
            this.comboBox13.Name = "comboBox13";
            this.comboBox13.Size = new System.Drawing.Size(172, 21);
            this.comboBox13.TabIndex = 61;
            // 
            // comboBox14
            // 
            this.comboBox14.FormattingEnabled = true;
            this.comboBox14.Location = new System.Drawing.Point(313, 40);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(172, 21);
            this.comboBox14.TabIndex = 56;
            // 
            // comboBox15
            // 
            this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox15.FormattingEnabled = true;
            this.comboBox15.Items.AddRange(new object[] {
            "Window Authentication",
            "SQL Server Authentication"});
            this.comboBox15.Location = new System.Drawing.Point(313, 64);
            this.comboBox15.Name = "comboBox15";
            this.comboBox15.Size = new System.Drawing.Size(172, 21);
            this.comboBox15.TabIndex = 58;
            // 
            // label62
            // 
            this.label62.BackColor = System.Drawing.Color.Transparent;
            this.label62.Location = new System.Drawing.Point(14, 68);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(112, 19);
            this.label62.TabIndex = 65;
            this.label62.Text = "Authentication";
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(313, 116);
            this.textBox23.Name = "textBox23";
            this.textBox23.PasswordChar = '*';
            this.textBox23.Size = new System.Drawing.Size(172, 20);
            this.textBox23.TabIndex = 60;
            // 
            // label63
            // 
            this.label63.BackColor = System.Drawing.Color.Transparent;
            this.label63.Location = new System.Drawing.Point(14, 118);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(112, 21);
            this.label63.TabIndex = 64;
            this.label63.Text = "Password:";
            // 
            // textBox24
            // 
            this.textBox24.Location = new System.Drawing.Point(313, 90);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(172, 20);
            this.textBox24.TabIndex = 59;
            // 
            // label64
            // 
            this.label64.BackColor = System.Drawing.Color.Transparent;
            this.label64.Location = new System.Drawing.Point(14, 91);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(112, 21);
            this.label64.TabIndex = 63;
            this.label64.Text = "Database User Name:";
            // 
            // label65
            // 
            this.label65.BackColor = System.Drawing.Color.Transparent;
            this.label65.Location = new System.Drawing.Point(14, 146);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(112, 21);
            this.label65.TabIndex = 62;
            this.label65.Text = "Source Database:";
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Location = new System.Drawing.Point(14, 41);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(112, 20);
            this.label66.TabIndex = 57;
            this.label66.Text = "Data Source (Server):";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(343, 303);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(115, 22);
            this.button4.TabIndex = 45;
            this.button4.Text = "Save New Mapping";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            // 
            // comboBox16
            // 
            this.comboBox16.FormattingEnabled = true;
            this.comboBox16.Location = new System.Drawing.Point(313, 167);
            this.comboBox16.Name = "comboBox16";
            this.comboBox16.Size = new System.Drawing.Size(172, 21);
            this.comboBox16.TabIndex = 43;
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.Location = new System.Drawing.Point(14, 169);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(112, 21);
            this.label67.TabIndex = 42;
            this.label67.Text = "Source Table:";

            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.FillWeight = 125F;
            this.dataGridViewTextBoxColumn10.HeaderText = "Base Table Cols";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 125;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Import Table Cols";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.FalseValue = "0";
            this.dataGridViewCheckBoxColumn1.HeaderText = "Match String";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.TrueValue = "1";
            // 
            // Column4
            // 
            Column4_DefaultCellStyle.NullValue = " ";
            this.Column4.DefaultCellStyle = Column4_DefaultCellStyle;
            this.Column4.HeaderText = "Part of field";
            this.Column4.Items.AddRange(new object[] {
            "Left",
            "Mid",
            "Right"});
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            Column5_DefaultCellStyle.NullValue = " ";
            this.Column5.DefaultCellStyle = Column5_DefaultCellStyle;
            this.Column5.FillWeight = 75F;
            this.Column5.HeaderText = "Length1";
            this.Column5.Name = "Column5";
            this.Column5.Width = 75;
            // 
            // Column6
            // 
            Column6_DefaultCellStyle.NullValue = " ";
            this.Column6.DefaultCellStyle = Column6_DefaultCellStyle;
            this.Column6.FillWeight = 75F;
            this.Column6.HeaderText = "length 2";
            this.Column6.Name = "Column6";
            this.Column6.Width = 75;
            // 
            // Column7
            // 
            Column7_DefaultCellStyle.NullValue = " ";
            this.Column7.DefaultCellStyle = Column7_DefaultCellStyle;
            this.Column7.FillWeight = 200F;
            this.Column7.HeaderText = "User Query";
            this.Column7.Name = "Column7";
            this.Column7.Width = 200;

            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(46, 71);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 19;
            this.label25.Text = "User Name:";
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Location = new System.Drawing.Point(46, 45);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(78, 13);
            this.label26.TabIndex = 17;
            this.label26.Text = "Authentication:";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(273, 181);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(91, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "Confirm Password";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(188, 181);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(85, 13);
            this.label29.TabIndex = 6;
            this.label29.Text = "Admin Password";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Location = new System.Drawing.Point(46, 156);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(78, 13);
            this.label36.TabIndex = 4;
            this.label36.Text = "Admin User ID:";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(46, 126);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(87, 13);
            this.label37.TabIndex = 2;
            this.label37.Text = "Database Name:";
            // 
            // txtServerName
            // 
            this.txtServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServerName.Location = new System.Drawing.Point(190, 16);
            this.txtServerName.MaxLength = 50;
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(168, 20);
            this.txtServerName.TabIndex = 0;
            this.txtServerName.Visible = false;
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(46, 19);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(121, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Database Server Name:";

            // 
            // Configuration
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1034, 662);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Configuration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration Settings";
            this.Load += new System.EventHandler(this.Configuration_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Configuration_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_Licence.ResumeLayout(false);
            this.grp_Activation.ResumeLayout(false);
            this.grp_Activation.PerformLayout();
            this.grp_NewLicenceRequirements.ResumeLayout(false);
            this.grp_NewLicenceRequirements.PerformLayout();
            this.grp_ReturnKey.ResumeLayout(false);
            this.grp_ReturnKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ReturnKey)).EndInit();
            this.grp_LicenceDetails.ResumeLayout(false);
            this.grp_LicenceDetails.PerformLayout();
            this.grp_LicenceAndContactDetails.ResumeLayout(false);
            this.grp_LicenceAndContactDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Email)).EndInit();
            this.tab_UserPrivileges.ResumeLayout(false);
            this.grp_UserPrivileges.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Users)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_User)).EndInit();
            this.tab_ADetails.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_ADTDHelp)).EndInit();
            this.groupBox15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ADetails)).EndInit();
            this.grp_AD_ConfigTables.ResumeLayout(false);
            this.grp_AD_ConfigTables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ADListHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ADAll)).EndInit();
            this.tab_Drilldown.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.grp_DD_TableList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_DDListHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_DDTDHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DrillDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DDAll)).EndInit();
            this.tab_Import.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_ImpTbl_RevisedMapping)).EndInit();
            this.grp_BaseTableDetails.ResumeLayout(false);
            this.grp_BaseTableDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Imp_Information)).EndInit();
            this.tab_Comms.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Comms_Information)).EndInit();
            this.tab_CommTypes.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_CTInformation)).EndInit();
            this.tab_Campaigns.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_CNInformation)).EndInit();
            this.tab_ConnectedDatabase.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grp_FirstTimeInstallation.ResumeLayout(false);
            this.grp_FirstTimeInstallation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_CDB)).EndInit();
            this.grp_ConnectedDatabase.ResumeLayout(false);
            this.grp_ConnectedDatabase.PerformLayout();
            this.grp_DatabaseMigration.ResumeLayout(false);
            this.grp_DatabaseMigration.PerformLayout();
            this.tab_SampleData.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.grp_LinkSampleData.ResumeLayout(false);
            this.grp_LinkSampleData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_LinkDTHelp_N)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_LinkDTHelp_Y)).EndInit();
            this.grp_SampleData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_SampleDataHelp_N)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_SampleDataHelp_Y)).EndInit();
            this.tab_Populate.ResumeLayout(false);
            this.groupBox26.ResumeLayout(false);
            this.tc_Mapping.ResumeLayout(false);
            this.tab_MRSegmentation.ResumeLayout(false);
            this.tab_MRSegmentation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_SEGHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_MRSHelp)).EndInit();
            this.tab_SDV.ResumeLayout(false);
            this.tab_SDV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SegmentedDataValidation)).EndInit();
            this.tab_Guides.ResumeLayout(false);
            this.tab_Guides.PerformLayout();
            this.ResumeLayout(false);
        }


    }
}
