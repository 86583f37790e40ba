/*
 * Declares the controls and working state of a Windows Forms form, and frees the form's component
 * container when the form is disposed. The fields cover several tab pages, tree views, both
 * DataGrid and DataGridView grids, radio-button groups, buttons, text boxes, date pickers and
 * context menus. Alongside the controls it keeps DataTables, a DataView, a TreeNode and grid
 * hit-test results as fields, so their values last beyond any single method call. Dispose frees
 * the container only when called with disposing set to true, and always passes the call on to
 * Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ElleDex
{
	public partial class frm_SegmentFlow : System.Windows.Forms.Form
	{
		#region Windows Controls

		/// <summary>
		/// Container whose components Dispose frees; Dispose checks it for null first, so the form
		/// can be disposed even while no container has been assigned.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each control field starts out null, so a member access on one throws
		/// NullReferenceException until the field is assigned.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btn_Next1;
		private System.Windows.Forms.GroupBox grp_Add;
		private System.Windows.Forms.Button btn_New;
		private System.Windows.Forms.TextBox txt_Description;
		private System.Windows.Forms.ComboBox cmb_Category;
		private System.Windows.Forms.TextBox txt_Code;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.Label lblCat;
		private System.Windows.Forms.TextBox txt_Category;
		private System.Windows.Forms.GroupBox Grp_AddEdit;
		/// <summary>
		/// rad_Delete, rad_Edit and rad_Add are separate RadioButton fields; the code here does not
		/// show whether they share a parent, and only buttons that share a parent clear each other
		/// automatically.
		/// </summary>
		private System.Windows.Forms.RadioButton rad_Delete;
		private System.Windows.Forms.RadioButton rad_Edit;
		private System.Windows.Forms.RadioButton rad_Add;
		private System.Windows.Forms.GroupBox grp_ADetails;
		private System.Windows.Forms.GroupBox grp_SgmtCategory;
		private System.Windows.Forms.TreeView tvw_SgmtCategory;
		private System.Windows.Forms.GroupBox grp_Include;
		/// <summary>
		/// dgv_Include and dgv_Exclude are DataGridView controls, while dg_DrillDown, dg_VCC and
		/// dg_LTJ below are the older DataGrid type. The two grid types have different APIs and
		/// different hit-test types, so code written for one does not carry over to the other.
		/// </summary>
		private System.Windows.Forms.DataGridView dgv_Include;
		private System.Windows.Forms.GroupBox grp_Exclude;
		private System.Windows.Forms.Button btn_Count;
		private System.Windows.Forms.TextBox txt_Criteria;
		private System.Windows.Forms.TextBox txt_GetCount;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DataGridView dgv_Exclude;
		private System.Windows.Forms.GroupBox grp_SourceOptions;
		private System.Windows.Forms.RadioButton rad_Drilldown;
		private System.Windows.Forms.RadioButton rad_SegmentationByValue;
		private System.Windows.Forms.RadioButton rad_VCC;
		private System.Windows.Forms.RadioButton rad_SegmentationbyCategory;
		private System.Windows.Forms.GroupBox grp_Drilldown;
		/// <summary>
		/// DataGrid is the older grid control. It is styled through DataGridTableStyle and column
		/// styles such as DataGridTextBoxColumn rather than through DataGridView columns.
		/// </summary>
		private System.Windows.Forms.DataGrid dg_DrillDown;
		private System.Windows.Forms.Button btn_DDInclude;
		private System.Windows.Forms.Button btn_DDExclude;
		private System.Windows.Forms.TextBox txt_DDCount;
		private System.Windows.Forms.Button btn_DDCount;
		private System.Windows.Forms.TreeView tvw_ADetails;
		private System.Windows.Forms.TreeView tvw_Drilldown;
		private System.Windows.Forms.GroupBox grp_VCC;
		private System.Windows.Forms.DataGrid dg_VCC;
		private System.Windows.Forms.Button btn_vccInclude;
		private System.Windows.Forms.Button btn_vccExclude;
		private System.Windows.Forms.TextBox txt_vccCount;
		private System.Windows.Forms.Button btn_vccCount;
		private System.Windows.Forms.TreeView tvw_VCC;
		private System.Windows.Forms.GroupBox grp_SgmtValue;
		private System.Windows.Forms.Button btn_SgmtValExclude;
		private System.Windows.Forms.Button btn_SgmtValInclude;
		private System.Windows.Forms.TextBox txt_SgvalCount;
		private System.Windows.Forms.Button btn_SgmtValCount;
		private System.Windows.Forms.GroupBox grp_SgmtValDate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chk_SgValDtTo;
		private System.Windows.Forms.CheckBox chk_SgmtValDtFrom;
		private System.Windows.Forms.ComboBox cmb_SgvalDateTo;
		private System.Windows.Forms.ComboBox cmb_SgvalDateFrom;
		/// <summary>
		/// DateTimePicker.Value is a DateTime, not a nullable type, so the picker always reports a
		/// date.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtp_SgvalDateTo;
		private System.Windows.Forms.DateTimePicker dtp_SgvalDateFrom;
		private System.Windows.Forms.TreeView tvw_SgmtValue;
		private System.Windows.Forms.GroupBox grp_SgmtValueFields;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt_SgmtValTo;
		private System.Windows.Forms.TextBox txt_SgmtValFrom;
		private System.Windows.Forms.CheckBox chk_SgValTo;
		private System.Windows.Forms.CheckBox chk_SgValFrom;
		private System.Windows.Forms.ComboBox cmb_SgvalOpr2;
		private System.Windows.Forms.ComboBox cmb_SgvalOpr1;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.Button btn_Save;
		private System.Windows.Forms.Button btn_Previous1;
		private System.Windows.Forms.GroupBox grp_Delete;
		private System.Windows.Forms.DataGridView dgv_Delete;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Cancel1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// A DataGridViewCheckBoxColumn cell usually holds a bool, but a new or unset cell can hold
		/// null. Code that reads it should test the value before casting it to bool.
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Button btnLtjPrevious;
		private System.Windows.Forms.Button btnLTJNext;
		private System.Windows.Forms.DataGridView dg_Activity;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Button btnActSave;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btn_Next;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rad_No;
		private System.Windows.Forms.RadioButton rad_Yes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnATPrevious;
		private System.Windows.Forms.Button btnATNext;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnActCancel;
		private System.Windows.Forms.TextBox txtActName;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.Button btnSaveLscAct;
		/// <summary>
		/// CheckedListBox exposes the ticked entries through CheckedItems and CheckedIndices, which
		/// are separate from the selected item.
		/// </summary>
		private System.Windows.Forms.CheckedListBox chkActivity;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.ComboBox cmbLSC;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.DataGridView dg_LscCode_Activity;
		private System.Windows.Forms.TabPage tabPage9;
		private System.Windows.Forms.GroupBox grp_Code;
		private System.Windows.Forms.TreeView Tvw_Lsc;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.Button btnChartPrevious;
		private System.Windows.Forms.RadioButton rad_LTJCodeCreate;
		private System.Windows.Forms.GroupBox grp_LTJ;
		private System.Windows.Forms.DataGrid dg_LTJ;
		private System.Windows.Forms.Button btnLTJInclude;
		private System.Windows.Forms.Button btnLTJExclude;
		private System.Windows.Forms.TextBox txtLTJCount;
		private System.Windows.Forms.Button btnLTJCount;
		private System.Windows.Forms.TreeView tvw_LTJ;
		private System.Windows.Forms.RadioButton rad_Main_CP;
		private System.Windows.Forms.RadioButton rad_Main_AC;
		private System.Windows.Forms.RadioButton rad_Main_LTJ;
		private System.Windows.Forms.RadioButton rad_Main_DSM;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Type;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Value;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Criteria;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Count;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private System.Windows.Forms.ComboBox cmb_LscCode;
		private System.Windows.Forms.Button btn_NewLscCode;
		private System.Windows.Forms.RadioButton rad_Main_ALRelation;
		private System.Windows.Forms.Button btn_Main_Previous;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmb_AC_Category;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
		private System.Windows.Forms.GroupBox grpEditLock;
		private System.Windows.Forms.RadioButton rad_EditAnotherCode;
		private System.Windows.Forms.RadioButton rad_LockforEdit;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox cmb_CPlanner;
		private System.Windows.Forms.GroupBox grp_Activity;
		private System.Windows.Forms.TreeView tvw_Activity;
		/// <summary>
		/// ContextMenu and MenuItem are the older menu classes; a ContextMenu is attached to a
		/// control through that control's ContextMenu property.
		/// </summary>
		private System.Windows.Forms.ContextMenu mnuTask;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MenuItemSubtask;
		private System.Windows.Forms.GroupBox grp_Resources;
		private System.Windows.Forms.TreeView Tvw_Resources;
		private System.Windows.Forms.GroupBox grp_URN;
		private System.Windows.Forms.TreeView Tvw_URN;
		private System.Windows.Forms.GroupBox grp_INEX;
		private System.Windows.Forms.TreeView Tvw_InEx;
		/// <summary>
		/// dgv_Calendar is a DataGridView, unlike the DataGrid-based grids such as dg_LTJ, so it
		/// uses DataGridView rows and cells.
		/// </summary>
		private System.Windows.Forms.DataGridView dgv_Calendar;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtp_ActEndDate;
		private System.Windows.Forms.DateTimePicker dtp_ActStartDate;
		private System.Windows.Forms.ContextMenu mnuSubTask;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.GroupBox grp_AddTask;
		private System.Windows.Forms.Button btn_CPCancel;
		private System.Windows.Forms.Button btn_CPSaveTask;
		private System.Windows.Forms.Label lblTaskName;
		private System.Windows.Forms.TextBox txt_CPTaskName;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TabControl Tab_CPGeneral;
		private System.Windows.Forms.TabPage tabPage_CPGeneral;
		private System.Windows.Forms.DateTimePicker DTP_CPDeadline;
		private System.Windows.Forms.DateTimePicker DTP_CPEndDate;
		private System.Windows.Forms.DateTimePicker DTP_CPStartDate;
		private System.Windows.Forms.TextBox txt_CPPriority;
		private System.Windows.Forms.TextBox txt_CPCompletion;
		private System.Windows.Forms.TextBox txt_CPDuration;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TabPage TabPage_CPResource;
		private System.Windows.Forms.DataGridView dg_CPResources;
		private System.Windows.Forms.TabPage tabPage_CPNotes;
		private System.Windows.Forms.TextBox txt_CPNotes;
		private System.Windows.Forms.TextBox txt_CPDependencies;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox txt_CPEffort;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txt_CPTaskDesc;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.DateTimePicker dtp_CPCalStartdate;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DataGridViewTextBoxColumn Resources;
		private System.Windows.Forms.DataGridViewTextBoxColumn Units;
		/// <summary>
		/// DragNode is a plain TreeNode reference and defaults to null. It must be checked for null
		/// before use.
		/// </summary>
		private TreeNode DragNode;
		/// <summary>
		/// DataGrid.HitTestInfo describes what lies under a point in a DataGrid, including its Row,
		/// Column and Type. It is a separate type from the DataGridView version held in
		/// hitTestGridView.
		/// </summary>
		private DataGrid.HitTestInfo hitTestGrid;
		/// <summary>
		/// DataGridTextBoxColumn is a column style for the legacy DataGrid. It has no effect on
		/// DataGridView controls.
		/// </summary>
		private DataGridTextBoxColumn datagridtextBox1;
		/// <summary>
		/// The four DataTable fields and DV start as null. Any code that reads a table's Rows or
		/// Columns needs the table to have been created first.
		/// </summary>
		private DataTable Dt_DrillDown;
		private DataTable Dt_VCC;
		private DataTable Dt_LTJ;
		private DataTable Dt_LscAct;
		/// <summary>
		/// A DataView sorts and filters the rows of one DataTable without copying them, so it sees
		/// later changes to that table's rows.
		/// </summary>
		private DataView DV;
		/// <summary>
		/// DataGridView.HitTestInfo reports RowIndex and ColumnIndex, which are -1 when the point
		/// is not over a row or column.
		/// </summary>
		private DataGridView.HitTestInfo hitTestGridView;
		/// <summary>
		/// A bool field defaults to false until it is set.
		/// </summary>
		private bool bl_IsDeleted;
		/// <summary>
		/// A string field defaults to null, not to an empty string, so comparisons on it must allow
		/// for null.
		/// </summary>
		private string str_NodeDataType;
        #endregion		
		
		/// <summary>
		/// Overrides Form.Dispose(bool), which Dispose() and the finalizer path both reach. The
		/// disposing flag tells the two callers apart.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call. Other managed objects such as
			// the container must not be touched when the call comes from finalization, because
			// they may already have been collected.
			if( disposing )
			{
				if(components != null)
				{
					// Disposing the container disposes every component it holds in a single call.
					components.Dispose();
				}
			}
			// Called in both branches and placed last, so the Form's own handle and resources are
			// released even when disposing is false.
			base.Dispose( disposing );
		}
	}
}
