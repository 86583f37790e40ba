/*
 * Handles events for the grids on frm_CreateNew and defines two small value-holder classes. For
 * the ninth column of dg_Include, CellBeginEdit stores the cell's old value in obj_PcBeforeEdit
 * and CellEndEdit reads it back, so the two must run as a pair. CellEndEdit checks that the new
 * value is a whole number from 0 to 100: a bad entry is put back to the old value, and a good one
 * resets the cumulative count state. Other handlers renumber rows when rows are added, block
 * closing unless b_Exit is set, clear grid selections on Leave, and reapply dg_ADetails column
 * alignment on mouse events.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Access;
using System.Data.Common;
using ADODB; 


using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management;
using Microsoft.SqlServer.Management.Smo.Mail;


namespace ElleDex
{
    public partial class frm_CreateNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs once per RowsAdded event whatever e.RowCount is, so adding three rows in one call
        /// leads to one Renumber_Rows call, while three single adds lead to three.
        /// </summary>
        private void dg_Include_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            Renumber_Rows();
        }

        private void frm_CreateNew_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // b_Exit has to be set before the form's own buttons close it; any other close, such
            // as the title-bar X or Alt+F4, is cancelled here. A hidden form (OpenSaved's Refresh
            // uses one) has no buttons to use and closes with the program.
            if (!b_Exit && Visible)
            {
                MessageBox.Show("Please use the 'Quit' or the 'Home' button at the bottom of the form if you wish to exit", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        private void dg_Include_Leave(object sender, System.EventArgs e)
        {
            // Each selected cell is deselected one by one, so no highlight is left in the grid
            // once focus moves to another control.
            foreach (DataGridViewCell cell in dg_Include.SelectedCells)
            {
                cell.Selected = false;
            }
        }

        private void dg_Exclude_Leave(object sender, System.EventArgs e)
        {
            // Same as dg_Include_Leave, for dg_Exclude.
            foreach (DataGridViewCell cell in dg_Exclude.SelectedCells)
            {
                cell.Selected = false;
            }
        }

        private void dg_Include_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            // Runs for any column and overwrites obj_PcBeforeEdit each time, so the field only
            // ever holds the value from the most recently begun edit, which is what CellEndEdit
            // restores.
            obj_PcBeforeEdit = this.dg_Include[e.ColumnIndex, e.RowIndex].Value;
        }

        private void dg_Include_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only column index 8 is checked, read through CurrentCell rather than e.ColumnIndex;
            // edits in any other column keep whatever was typed.
            if (this.dg_Include.CurrentCell.ColumnIndex == 8)
            {

                int percent;
                object value = dg_Include.CurrentCell.Value;

                // The tests short-circuit left to right, so null and empty are rejected before
                // parsing: "50" passes, while "101", "-1", "12.5" and "abc" all fail.
                if ((value == null) || (value.ToString() == "") || !int.TryParse(value.ToString(), out percent) || (percent < 0) || (percent > 100))
                {
                    MessageBox.Show("Output value must be between 0 - 100", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The edit is already committed when this handler runs, so the value the cell
                    // held before the edit is put back, and a rejected entry never stays in the grid.
                    this.dg_Include.CurrentCell.Value = obj_PcBeforeEdit;
                }
                else
                {
                    // A valid percentage invalidates earlier cumulative results: they are cleared,
                    // btn_Next is disabled and btn_CumCount enabled, so Next stays off until other
                    // code turns it back on.
                    this.Clear_CumCount();
                    this.btn_Next.Enabled = false;
                    this.btn_CumCount.Enabled = true;
                    // Also clears BusinessLayer.g_Surf and sets the cursor back to the arrow.
                    BusinessLayer.g_Surf = false;
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        private void dg_ADetails_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // dg_ADetails is a DataGrid using TableStyles, so TableStyles[0] must exist with at
            // least nine column styles or the indexing throws; index 7 is left as it is.
            GridColumnStylesCollection cols = dg_ADetails.TableStyles[0].GridColumnStyles;
            // using the GridColumnStyleCollection of the grid at your disposal,
            // set attributes of the styles within.
            cols[0].Alignment = HorizontalAlignment.Left;
            cols[1].Alignment = HorizontalAlignment.Center;
            cols[2].Alignment = HorizontalAlignment.Center;
            cols[3].Alignment = HorizontalAlignment.Center;
            cols[4].Alignment = HorizontalAlignment.Center;
            cols[5].Alignment = HorizontalAlignment.Center;
            cols[6].Alignment = HorizontalAlignment.Center;
            cols[8].Alignment = HorizontalAlignment.Left;
        }

        private void dg_ADetails_Click(object sender, System.EventArgs e)
        {
            // Sets the same alignments as MouseClick; doing it again is harmless because the
            // values are fixed.
            GridColumnStylesCollection cols = dg_ADetails.TableStyles[0].GridColumnStyles;
            // using the GridColumnStyleCollection of the grid at your disposal,
            // set attributes of the styles within.
            cols[0].Alignment = HorizontalAlignment.Left;
            cols[1].Alignment = HorizontalAlignment.Center;
            cols[2].Alignment = HorizontalAlignment.Center;
            cols[3].Alignment = HorizontalAlignment.Center;
            cols[4].Alignment = HorizontalAlignment.Center;
            cols[5].Alignment = HorizontalAlignment.Center;
            cols[6].Alignment = HorizontalAlignment.Center;
            cols[8].Alignment = HorizontalAlignment.Left;
        }

        private void dg_ADetails_MouseEnter(object sender, System.EventArgs e)
        {
            // access the TableStyles collection of the DataGrid
            GridColumnStylesCollection cols = dg_ADetails.TableStyles[0].GridColumnStyles;
            // using the GridColumnStyleCollection of the grid at your disposal,
            // set attributes of the styles within.
            cols[0].Alignment = HorizontalAlignment.Left;
            cols[1].Alignment = HorizontalAlignment.Center;
            cols[2].Alignment = HorizontalAlignment.Center;
            cols[3].Alignment = HorizontalAlignment.Center;
            cols[4].Alignment = HorizontalAlignment.Center;
            cols[5].Alignment = HorizontalAlignment.Center;
            cols[6].Alignment = HorizontalAlignment.Center;
            cols[8].Alignment = HorizontalAlignment.Left;
        }

        /// <summary>
        /// Holds an SQL string and a flag through plain get/set properties with no checks; a new
        /// instance starts with a null string and false.
        /// </summary>
        public class SgmtValuesSQLStr
        {
            private string str_SQL;
            private bool bool_nv;

            public string PassStrSQL
            {
                get
                {
                    return str_SQL;
                }

                set
                {
                    str_SQL = value;
                }
            }

            public bool PassBoolnv
            {
                get
                {
                    return bool_nv;
                }

                set
                {
                    bool_nv = value;
                }
            }
        }

        /// <summary>
        /// Holds a flag and two strings through plain get/set properties with no validation; a new
        /// instance starts with null strings and false.
        /// </summary>
        public class SgmtValuesValidations
        {
            private bool bool_ns;
            private string str_node;
            private string strDataType;

            public bool PassBoolNs
            {
                get
                {
                    return bool_ns;
                }

                set
                {
                    bool_ns = value;
                }
            }

            public string PassStrNode
            {
                get
                {
                    return str_node;
                }

                set
                {
                    str_node = value;
                }
            }

            public string PassStrDT
            {
                get
                {
                    return strDataType;
                }

                set
                {
                    strDataType = value;
                }
            }
        }
    }//class: frm_CreateNew
}//namespace: Elledex
