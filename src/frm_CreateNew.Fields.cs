using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Columns of dg_Include, created and set up in InitializeComponent. Their order is the
        /// cell index the code uses: 0 #, 1 Output, 2 Category, 3 Code, 4 Description, 5 Gross Count,
        /// 6 Net Count, 7 Running Total, 8 % Output, 9 Selected, 10 DataType, 11 From, 12 To,
        /// 13 Sgval Code, 14 Gross, 15 CSC.
        /// </summary>
        private DataGridViewTextBoxColumn srno;
        private DataGridViewCheckBoxColumn Col_Output;
        private DataGridViewTextBoxColumn col_Catg;
        private DataGridViewTextBoxColumn col_Code;
        private DataGridViewTextBoxColumn col_Description;
        private DataGridViewTextBoxColumn col_Count;
        private DataGridViewTextBoxColumn col_NCount;
        private DataGridViewTextBoxColumn col_CumTotal;
        private DataGridViewTextBoxColumn PcOutput;
        private DataGridViewTextBoxColumn col_Selected;
        private DataGridViewTextBoxColumn col_Datatype;
        private DataGridViewTextBoxColumn col_FromVal;
        private DataGridViewTextBoxColumn col_ToValue;
        private DataGridViewTextBoxColumn col_sgValCode;
        private DataGridViewTextBoxColumn col_Gross;
        private DataGridViewTextBoxColumn col_CSC;

        /// <summary>
        /// Cell indexes of dg_Include (dgVQDesign_) and dg_Exclude (dgVEXQDesign_).
        /// </summary>
        private enum DexGridViewColumns
        {
            dgVQDesign_Not = 1,
            dgVQDesign_Type = 2,
            dgVQDesign_Code = 3,
            dgVQDesign_RecCount = 5,
            dgVQDesign_WorkCount = 6,
            dgVQDesign_GrossCount = 7,
            dgVQDesign_UniqueRec = 9,
            dgVEXQDesign_Type = 0,
            dgVEXQDesign_Code = 1,
            dgVEXQDesign_RecCount = 3
        }

        private DataView DV;

        /// <summary>
        /// These three stay null until build_GridControls creates them at load.
        /// </summary>
        private DataTable Dt_ADetails;
        private DataTable Dt_VCC;
        private DataTable Dt_DrillDown;

        /// <summary>
        /// The last cell clicked in dg_DrillDown, dg_VCC or dg_ADetails. Until the first click it
        /// points nowhere, so the key handlers of dg_ADetails find no column.
        /// </summary>
        private DataGrid.HitTestInfo hitTestGrid = DataGrid.HitTestInfo.Nowhere;
        private DataGridTextBoxColumn datagridtextBox1;

        private TreeNode DragNode;
        private string str_NodeDataType = "";
        private bool g_dupe;
        private bool g_chkvld;
        private bool g_LupSBV;
        private int ss;
        private bool bl_ClickCell;
        private bool bool_Refresh;
        private bool b_Exit;
        private bool bl_Fill;
        // The value a dg_Include cell held when its edit began; a rejected % Output is put back to it.
        private object obj_PcBeforeEdit;

        /// <summary>
        /// Created on first use and dropped again after use.
        /// </summary>
        private frm_ImportCompare frm_Imp;
        private LinkExcel export2XLS;
        private LinkAccess LinkAccess;
    }
}
