/*
 * Declares the fields, native imports and disposal of a Windows Forms configuration window derived
 * from Form, split across a partial class. Most members are control references for its tab pages:
 * combo boxes, text boxes, grids, labels, check boxes, pictures and buttons, often grouped as
 * server, database, table and column pickers. A few public static fields, among them a
 * SqlConnection, server names and user strings, are shared by every instance and by any code that
 * can reach the class. The Netapi32 imports enumerate network servers into an unmanaged buffer
 * that NetApiBufferFree must release once the caller has read it. The user32 import changes a
 * window's Z order, and Dispose releases the component container before the base form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Security;

namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Flag bit for SetWindowPos below: with SWP_NOSIZE set, the cx and cy arguments are
        /// ignored, so the window keeps its current width and height.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        /// <summary>
        /// With SWP_NOMOVE set, the X and Y arguments are ignored, so the window stays at its
        /// present position on screen.
        /// </summary>
        private const uint SWP_NOMOVE = 0x0002;
        /// <summary>
        /// Equals SWP_NOSIZE | SWP_NOMOVE, since 0x0001 | 0x0002 = 0x0003; passed as uFlags, it
        /// makes SetWindowPos change only the Z-order slot named by hWndInsertAfter and leave size
        /// and position alone.
        /// </summary>
        private const uint TOPMOST_FLAGS = 0x0003;

        #region SQL Strings
        /// <summary>
        /// Holds components that need disposal together with the form; Dispose releases it only
        /// when it is not null, so a form with no such components is still handled.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Forms & User Controls declaration
        private System.Windows.Forms.TabPage tab_Groups;
        private System.Windows.Forms.GroupBox groupBox1;
      
        private System.Windows.Forms.Button btn_Finish;
        /// <summary>
        /// tabControl1 and tc_Mapping are the two TabControl fields here; which TabPage belongs to
        /// which is decided when the pages are added to a control's TabPages, not by these
        /// declarations.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_Drilldown;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dgv_DrillDown;
        /// <summary>
        /// Four pickers that narrow from server to database to table to column; the same four-step
        /// pattern recurs below with the AD, Imp, Comms, CT and CN prefixes.
        /// </summary>
        private System.Windows.Forms.ComboBox cmb_DDColumn;
        private System.Windows.Forms.ComboBox cmb_DDTable;
        private System.Windows.Forms.ComboBox cmb_DDDatabase;
        private System.Windows.Forms.ComboBox cmb_DDServer;
        private System.Windows.Forms.GroupBox grp_DD_TableList;
        private System.Windows.Forms.TabPage tab_ADetails;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TextBox txt_ADTblAlias;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.DataGridView dgv_ADetails;
        private System.Windows.Forms.ComboBox cmb_ADCols;
        private System.Windows.Forms.ComboBox cmb_ADTable;
        private System.Windows.Forms.ComboBox cmb_ADDbase;
        private System.Windows.Forms.ComboBox cmb_ADServer;
        private System.Windows.Forms.GroupBox grp_AD_ConfigTables;
        private System.Windows.Forms.DataGridView dgv_ADAll;
        private System.Windows.Forms.TabPage tab_UserPrivileges;
        private System.Windows.Forms.GroupBox grp_UserPrivileges;
        private System.Windows.Forms.ComboBox cmb_Users;
        /// <summary>
        /// A CheckedListBox keeps a check state per item apart from its selection, so ticked
        /// entries come from CheckedItems or CheckedIndices, not from SelectedItem.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chklst_UGroups;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lbl_IncludeExclude;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DataGridView dgv_Users;
        private System.Windows.Forms.TabPage tab_Populate;
        private System.Windows.Forms.GroupBox groupBox26;
        private System.Windows.Forms.TabControl tc_Mapping;
        private System.Windows.Forms.TabPage tab_Import;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txt_ImpCol;
        private System.Windows.Forms.TextBox txt_ImpTable;
        private System.Windows.Forms.TextBox txt_ImpDbase;
        private System.Windows.Forms.TextBox txt_ImpServer;
        private System.Windows.Forms.Label lbl_IdentityColumn;
        private System.Windows.Forms.Label lbl_TableName;
        private System.Windows.Forms.Label lbl_DatabaseName;
        private System.Windows.Forms.Label lbl_ServerName;
        private System.Windows.Forms.GroupBox grp_BaseTableDetails;
        private System.Windows.Forms.Button btn_ImpSave;
        private System.Windows.Forms.ComboBox cmb_ImpCol;
        private System.Windows.Forms.ComboBox cmb_ImpTable;
        private System.Windows.Forms.ComboBox cmb_ImpDatabase;
        private System.Windows.Forms.ComboBox cmb_ImpServer;
        private System.Windows.Forms.TabPage tab_MRSegmentation;
        private System.Windows.Forms.ComboBox cmb_Mr_Seg_MapDBName;
        private System.Windows.Forms.ComboBox cmb_MR_Seg_MapServer;
        private System.Windows.Forms.Label lbl_MRS_Database;
        private System.Windows.Forms.Label lbl_MRS_Server;
        private System.Windows.Forms.ComboBox cmb_Map_MRSegTable;
        private System.Windows.Forms.Label lbl_MRS_Table;
        private System.Windows.Forms.Label lbl_ImportCompare;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbl_MRS_Code;
        private System.Windows.Forms.Label lbl_MRS_URN;
        private System.Windows.Forms.Label lbl_MRS_Data;
        private System.Windows.Forms.TextBox txt_MRS_Data;
        private System.Windows.Forms.TextBox txt_MRS_Code;
        private System.Windows.Forms.TextBox txt_MRS_URN;
        private System.Windows.Forms.TextBox txt_MRS_Table;
        private System.Windows.Forms.TextBox txt_MRS_Database;
        private System.Windows.Forms.TextBox txt_MRS_Server;
        /// <summary>
        /// Fields with generic names such as button1, comboBox1 to comboBox16, textBox1 to
        /// textBox25 and the numbered labels carry no meaning in their names; find each control's
        /// role from its parent container and the handlers attached to it.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox comboBox9;
        private System.Windows.Forms.ComboBox comboBox10;
        private System.Windows.Forms.ComboBox comboBox11;
        private System.Windows.Forms.ComboBox comboBox12;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.TextBox textBox20;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox comboBox13;
        private System.Windows.Forms.ComboBox comboBox14;
        private System.Windows.Forms.ComboBox comboBox15;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBox16;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Button btn_Quit_Config;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btn_Prvs4;
        private System.Windows.Forms.Button btn_Cancel4;
        private System.Windows.Forms.Button btn_Next4;
        private System.Windows.Forms.DataGridView dgv_Selections;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// Combo-box columns give every cell a drop-down; a cell value that is not among the
        /// column's items makes the grid raise its DataError event, so bound data must match the
        /// item list.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        /// <summary>
        /// A check-box column's cells hold bool values, or null for a new or unset row, so code
        /// reading them should allow for null.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridView dg_ImpTbl_RevisedMapping;
        private System.Windows.Forms.Button btn_ImpMapping_Completed;
        private System.Windows.Forms.Button btn_ImpMapping_NotCompleted;
        /// <summary>
        /// Controls on a TabPage that is not selected are hidden but still exist and keep their
        /// values, so handlers on other pages can read or set them at any time.
        /// </summary>
        private System.Windows.Forms.TabPage tab_ConnectedDatabase;
        private System.Windows.Forms.TabPage tab_Licence;
        /// <summary>
        /// A MaskedTextBox checks each typed character against its Mask; whether Text includes
        /// literal and prompt characters depends on TextMaskFormat, so compare or store keys with
        /// that setting in mind.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox txt_LicenceKey;
        private System.Windows.Forms.Label lbl_LicenceKey;
        private System.Windows.Forms.Button btn_Cancel_Licence;
        private System.Windows.Forms.Button btn_Next_Licence;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Button btn_Cancel_CDB;
        private System.Windows.Forms.Button btn_Next_CDB;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txt_FTI_AdminLogIn;
        private System.Windows.Forms.ComboBox cmb_FTI_Server;
        private System.Windows.Forms.TextBox txt_FTI_ConPassword;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox txt_FTI_Password;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label lbl_AdminUser;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.ComboBox cmb_FTI_CDB;
        private System.Windows.Forms.GroupBox grp_FirstTimeInstallation;
        private System.Windows.Forms.GroupBox grp_DatabaseMigration;
        private System.Windows.Forms.GroupBox grp_ConnectedDatabase;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox txt_CCD_AdminLogIn;
        private System.Windows.Forms.ComboBox cmb_CCD_Server;
        private System.Windows.Forms.TextBox txt_CCD_ConPassword;
        private System.Windows.Forms.TextBox txt_CCD_Password;
        private System.Windows.Forms.ComboBox cmb_CCD_CDB;
        private System.Windows.Forms.TextBox txt_Server_CDB;
        private System.Windows.Forms.TextBox txt_Database_CDB;
        private System.Windows.Forms.Label lbl_ActivationKey;
        /// <summary>
        /// Another MaskedTextBox, so the same Mask and TextMaskFormat rules as for txt_LicenceKey
        /// decide what its Text returns.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox txt_ActivationKey;
        private System.Windows.Forms.Button btn_Validate;
        private System.Windows.Forms.Button btn_Activate;
        private System.Windows.Forms.TextBox txt_Organisation;
        private System.Windows.Forms.Label lbl_Organisation;
        private System.Windows.Forms.TextBox txt_EMail;
        private System.Windows.Forms.Label lbl_Email;
        private System.Windows.Forms.PictureBox pb_Email;
        /// <summary>
        /// Dates and counts in this group are plain TextBox fields holding strings, so any use as a
        /// DateTime or number needs parsing, which fails on empty or badly formed text unless
        /// TryParse is used.
        /// </summary>
        private System.Windows.Forms.TextBox txt_ExpiryDate;
        private System.Windows.Forms.Label lbl_ExpiryDate;
        private System.Windows.Forms.TextBox txt_InstallationDate;
        private System.Windows.Forms.TextBox txt_NoOfUsers;
        private System.Windows.Forms.Label lbl_NoOfUsers;
        private System.Windows.Forms.GroupBox grp_LicenceDetails;
        private System.Windows.Forms.Button btn_SaveDB_ChangedDetails_;
        private System.Windows.Forms.GroupBox grp_LicenceAndContactDetails;
        private System.Windows.Forms.GroupBox grp_ReturnKey;
        private System.Windows.Forms.Button btn_Cancel_Import;
        private System.Windows.Forms.Button btn_Cancel_AD;
        private System.Windows.Forms.Button btn_Next_AD;
        private System.Windows.Forms.Button btn_Cancel_DD;
        private System.Windows.Forms.Button btn_Next_DD;
        private System.Windows.Forms.Button btn_Cancel_User;
        private System.Windows.Forms.PictureBox pb_ReturnKey;
        private System.Windows.Forms.Button btn_CopyToClipboard;
        private System.Windows.Forms.TextBox txt_ReturnKey;
        private System.Windows.Forms.Label lbl_ReturnKey;
        private System.Windows.Forms.GroupBox grp_NewLicenceRequirements;
        private System.Windows.Forms.TextBox txt_RequiredLicences;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox txt_RequiredPeriod;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Button btn_ChangeLicence;
        private System.Windows.Forms.TextBox txt_DaysToActivation;
        private System.Windows.Forms.Label lbl_DaysToActivation;
        private System.Windows.Forms.GroupBox grp_Activation;
        private System.Windows.Forms.Label lbl_InstallationDate;
        private System.Windows.Forms.TextBox txt_Version;
        private System.Windows.Forms.Label lbl_ApplicationVersion;
        private System.Windows.Forms.TextBox txt_AdminUser_CDB;
        /// <summary>
        /// Checked is a plain bool; if ThreeState is turned on, the indeterminate state is visible
        /// only through CheckState.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_IsAdmin;
        private System.Windows.Forms.PictureBox pb_User;
        private System.Windows.Forms.CheckBox chk_Import;
        private System.Windows.Forms.CheckBox chk_ZeroCounts;
        private System.Windows.Forms.Button btn_Next_User;
        private System.Windows.Forms.Button btn_Next_Import;
        private System.Windows.Forms.Button btn_Cancel_DL;
        private System.Windows.Forms.Button btn_UserSave;

        /// <summary>
        /// Public, so any code holding the form can swap its commands; Fill and Update open the
        /// adapter's connection when it is closed and close it again afterwards, but leave an
        /// already open connection open.
        /// </summary>
        public SqlDataAdapter Da;

        #endregion

        #region Sample Data
        private System.Windows.Forms.TabPage tab_SampleData;
        private System.Windows.Forms.Button btn_Next_Sample;
        private System.Windows.Forms.Button btn_Cancel_Sample;
        private System.Windows.Forms.GroupBox grp_LinkSampleData;
        /// <summary>
        /// Radio buttons exclude each other only within one parent container, so the Link pair and
        /// the SampleData pair can be set independently only while they sit in different containers
        /// such as the group boxes declared beside them.
        /// </summary>
        private System.Windows.Forms.RadioButton rad_Link_No;
        private System.Windows.Forms.RadioButton rad_Link_Yes;
        private System.Windows.Forms.GroupBox grp_SampleData;
        private System.Windows.Forms.RadioButton rad_SampleData_No;
        private System.Windows.Forms.RadioButton rad_SampleData_Yes;
        private System.Windows.Forms.TextBox txt_LinkToSampleQ;
        private System.Windows.Forms.PictureBox pb_LinkDTHelp_Y;
        private System.Windows.Forms.PictureBox pb_SampleDataHelp_Y;
        private System.Windows.Forms.PictureBox pb_LinkDTHelp_N;
        private System.Windows.Forms.PictureBox pb_SampleDataHelp_N;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btn_SampleData_SetUp;
        #endregion

        #region CDB
        private System.Windows.Forms.PictureBox pb_CDB;
        /// <summary>
        /// Public static: one value is shared by every Configuration instance and any other code,
        /// and it stays set after a form is closed and disposed.
        /// </summary>
        public static string str_CurrentUser;
        public static string str_CompName;

        #endregion

        #region Begin
        private System.Windows.Forms.Button btn_Completed;
        private System.Windows.Forms.Button btn_User_Finished;
        private System.Windows.Forms.Button btn_Sample_Finished;
        #endregion

        #region Drill down research
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn AliasName;
        private System.Windows.Forms.PictureBox pb_DDTDHelp;
        #endregion

        #region Drilldown
        private System.Windows.Forms.PictureBox pb_DDListHelp;
        private System.Windows.Forms.Button btn_DD_AddNew;
        private System.Windows.Forms.DataGridView dgv_DDAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        #endregion

        #region Access Data
        private System.Windows.Forms.PictureBox pb_ADListHelp;
        private System.Windows.Forms.PictureBox pb_ADTDHelp;
        private System.Windows.Forms.Button btn_AD_AddNew;
        #endregion

        #region MR Segmentation
        private System.Windows.Forms.ComboBox cmb_Map_MRSegCol_Data;
        private System.Windows.Forms.ComboBox cmb_Map_MRSegCol_Code;
        private System.Windows.Forms.ComboBox cmb_Map_MRSegCol_URN;
        private System.Windows.Forms.Button btn_SaveNewMapping;
        #endregion
                
        private System.Windows.Forms.Label lbl_CreatingDB;

        #region Fields
        /// <summary>
        /// Static connection shared across instances; Dispose below does not touch it, so closing
        /// this form leaves it open or closed as it was. SqlConnection instance members are not
        /// guaranteed thread-safe, so keep its use on one thread.
        /// </summary>
        public static SqlConnection con;
        private bool bl_ImpServer;
        private System.Windows.Forms.PictureBox pb_Imp_Information;
        private System.Windows.Forms.PictureBox pb_MRSHelp;
        private System.Windows.Forms.TabPage tab_Guides;
        private System.Windows.Forms.Button btn_Cancel_Guide;
        private System.Windows.Forms.Button btn_Next_Guide;
        /// <summary>
        /// Holds the result of a DataGridView.HitTest call: the row and column indexes and the kind
        /// of grid area under a point, with index -1 where the point falls outside rows or columns.
        /// </summary>
        private System.Windows.Forms.DataGridView.HitTestInfo hitTestGridView;
        /// <summary>
        /// A rectangular two-dimensional string array; it is null until assigned, and both
        /// dimensions are fixed when it is created, so growing it means allocating a new array and
        /// copying.
        /// </summary>
        private string[,] str_Arr;
        private bool bl_ADServer;
        /// <summary>
        /// Columns of the revised mapping grid: the old table is picked from a drop-down list,
        /// while the new table and the query are typed as text.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn NewImportTable;
        private System.Windows.Forms.DataGridViewComboBoxColumn OldImportTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserQuery;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProcessorID;
        /// <summary>
        /// These three are check-box columns despite their text-box style names, so their cells
        /// hold bool values and not strings.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.PictureBox pb_SEGHelp;
        /// <summary>
        /// Pickers for the segment mapping columns, each paired with a read-only style TextBox of
        /// the same role in the txt_SGM fields below.
        /// </summary>
        private System.Windows.Forms.ComboBox cmb_Map_SegCol_Value;
        private System.Windows.Forms.ComboBox cmb_Map_SegCol_Desc;
        private System.Windows.Forms.ComboBox cmb_Map_SegCol_Code;
        private System.Windows.Forms.ComboBox cmb_Map_SegCol_Category;
        private System.Windows.Forms.Label lbl_SGM_NewMapping;
        private System.Windows.Forms.Label lbl_SGM_Code;
        private System.Windows.Forms.Label lbl_SGM_Category;
        private System.Windows.Forms.Label lbl_SGM_Description;
        private System.Windows.Forms.Label lbl_SGM_ValueType;
        private System.Windows.Forms.TextBox txt_SGM_ValueType;
        private System.Windows.Forms.TextBox txt_SGM_Description;
        private System.Windows.Forms.TextBox txt_SGM_Code;
        private System.Windows.Forms.TextBox txt_SGM_Category;
        private System.Windows.Forms.TextBox txt_SGM_Table;
        private System.Windows.Forms.TextBox txt_SGM_Database;
        private System.Windows.Forms.TextBox txt_SGM_Server;
        private System.Windows.Forms.Label lbl_SGM_CurrentMapping;
        private System.Windows.Forms.ComboBox cmb_MapDBName;
        private System.Windows.Forms.ComboBox cmb_MapServer;
        private System.Windows.Forms.Label lbl_SGM_Database;
        private System.Windows.Forms.Label lbl_SGM_Server;
        private System.Windows.Forms.ComboBox cmb_Map_SegTable;
        private System.Windows.Forms.Label lbl_SGM_Table;
        private System.Windows.Forms.TextBox textBox25;
        /// <summary>
        /// The WinForms WebBrowser hosts the Internet Explorer engine; its Document is ready to
        /// read only after DocumentCompleted fires for the current navigation.
        /// </summary>
        public WebBrowser wb_Configuration;
        private System.Windows.Forms.TabPage tab_SDV;
        private System.Windows.Forms.Button btn_InvalidDateData;
        private System.Windows.Forms.Button btn_InvalidNumericData;
        private System.Windows.Forms.Button btn_NoSegmentRecords;
        private System.Windows.Forms.Button btn_MissingSegments;
        private System.Windows.Forms.DataGridView dgv_SegmentedDataValidation;
        private System.Windows.Forms.Button btn_Next_SD;
        private System.Windows.Forms.Button btn_LoadValidation;
        private System.Windows.Forms.Button btn_MissingRecords;
        /// <summary>
        /// Despite its lb prefix this is a TextBox, so results are read and written through Text or
        /// AppendText, not through an Items collection.
        /// </summary>
        private System.Windows.Forms.TextBox lb_TestResults;
        /// <summary>
        /// From here on types are written without the System.Windows.Forms qualifier; both
        /// spellings name the same types through the using directive at the top.
        /// </summary>
        private TabPage tab_Comms;
        private GroupBox groupBox4;
        private Button btn_Next_Comms;
        private Button btn_Cancel_Comms;
        private GroupBox groupBox6;
        private TextBox txt_TemplateRef;
        private ComboBox cmb_TemplateRef;
        private Label label21;
        private TextBox txt_CommSourceID;
        private ComboBox cmb_CommSourceID;
        private Label label19;
        private Button btn_UpdateCommMapping;
        private TextBox txt_CommCampaignID;
        private TextBox txt_CommCSC;
        private TextBox txt_CommCode;
        private ComboBox cmb_CommCampaignID;
        private Label label39;
        private ComboBox cmb_CommCSC;
        private Label label40;
        private ComboBox cmb_CommCode;
        private Label label53;
        private TextBox txt_CommType;
        private ComboBox cmb_CommType;
        private Label label70;
        private TextBox txt_CommNotes;
        private TextBox txt_CommDate;
        private ComboBox cmb_CommNotes;
        private Label label2;
        private ComboBox cmb_CommDate;
        private Label label6;
        private PictureBox pb_Comms_Information;
        private Label label3;
        private TextBox txt_CommsCol;
        private Label lbl_CommsLog;
        private TextBox txt_CommsTable;
        private TextBox txt_CommsDbase;
        private TextBox txt_CommsServer;
        private ComboBox cmb_CommsCol;
        private Label label5;
        private ComboBox cmb_CommsTable;
        private Label label7;
        private ComboBox cmb_CommsDatabase;
        private Label label8;
        private ComboBox cmb_CommsServer;
        private Label label9;
        private TextBox txt_TemplateLocation;
        private ComboBox cmb_TemplateLocation;
        private Label label74;
        /// <summary>
        /// The CT fields here and the CN fields after tab_Campaigns repeat the Comms pattern: each
        /// mapping slot pairs a TextBox with a ComboBox, alongside server, database, table and id
        /// pickers.
        /// </summary>
        private TabPage tab_CommTypes;
        private GroupBox groupBox7;
        private Button btn_Next_CT;
        private Button btn_Cancel_CT;
        private GroupBox groupBox8;
        private Button btn_UpdateCTMapping;
        private TextBox txt_CT;
        private ComboBox cmb_CT;
        private Label label78;
        private PictureBox pb_CTInformation;
        private Label label79;
        private TextBox txt_CTid;
        private Label label80;
        private TextBox txt_CTTable;
        private TextBox txt_CTDatabase;
        private TextBox txt_CTServer;
        private ComboBox cmb_CTid;
        private Label label81;
        private ComboBox cmb_CTTable;
        private Label label82;
        private ComboBox cmb_CTDatabase;
        private Label label83;
        private ComboBox cmb_CTServer;
        private Label label84;
        private TabPage tab_Campaigns;
        private GroupBox groupBox10;
        private Button btn_Next_CN;
        private Button btn_Cancel_CN;
        private GroupBox groupBox11;
        private Button btn_UpdateCNMapping;
        private TextBox txt_CN;
        private ComboBox cmb_CN;
        private Label label14;
        private PictureBox pb_CNInformation;
        private Label label15;
        private TextBox txt_CNid;
        private Label label16;
        private TextBox txt_CNTable;
        private TextBox txt_CNDatabase;
        private TextBox txt_CNServer;
        private ComboBox cmb_CNid;
        private Label label17;
        private ComboBox cmb_CNTable;
        private Label label22;
        private ComboBox cmb_CNDatabase;
        private Label label30;
        private ComboBox cmb_CNServer;
        private Label label32;
        /// <summary>
        /// Static array shared by all instances; it is null until assigned and its length is fixed
        /// once created.
        /// </summary>
        public static string[] str_ArrServers;
        /// <summary>
        /// Static string shared across instances, so a value set by one form stays visible to every
        /// other user of the class.
        /// </summary>
        public static string g_MDb;
        /// <summary>
        /// Elledex here is a different namespace from this file's ElleDex; C# names are
        /// case-sensitive, so the qualifier must stay exactly as written.
        /// </summary>
        private Elledex.frm_SegmentedDataValidation frm_SDV;
        /// <summary>
        /// Declared as object, so its members can be reached only after a cast to a concrete type
        /// or through reflection.
        /// </summary>
        private object oDocument;

        #endregion

        #region Value Added Dlls
        //API Call, List the SQL Servers in the network
        [DllImport("Netapi32", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern int NetServerEnum(string ServerNane, int dwLevel, ref IntPtr pBuf, int dwPrefMaxLen, out int dwEntriesRead, out int dwTotalEntries, int dwServerType, string domain, out int dwResumeHandle);

        //API Call, Release the memory used for listing the servers in network
        [DllImport("Netapi32", SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern int NetApiBufferFree(IntPtr pBuf);

        /// <summary>
        /// SetWindowPos reorders the window given by hWnd relative to hWndInsertAfter; with
        /// TOPMOST_FLAGS the X, Y, cx and cy arguments are ignored. It returns false on failure,
        /// and since SetLastError is not set on this import, Marshal.GetLastWin32Error does not
        /// reliably report the cause.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
        int X, int Y, int cx, int cy, uint uFlags);
        #endregion

        #region Overrides
        /// <summary>
        /// disposing is true for an explicit Dispose call and false when run from the finalizer,
        /// where managed objects such as components may already be finalized and must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose component container was never created, so
            // disposal cannot throw a NullReferenceException here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs last and whatever disposing is, so the base Form still releases its window
            // handle and child controls after the container has gone.
            base.Dispose(disposing);
        }

        #endregion

    }
}
