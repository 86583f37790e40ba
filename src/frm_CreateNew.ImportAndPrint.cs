/*
 * Event handlers and helpers for a form's include and exclude grids. Most editing actions start
 * with Clear_CumCount, which blanks the computed columns 6, 7 and 9 of dg_Include and turns off
 * Next and Print, so counts must be worked out again before export. In dg_Include the last grid
 * row is the empty new-row placeholder, so loops stop at Rows.Count - 1 and row positions are
 * checked against it. The import buttons copy rows from the session temp tables #Unmatched_Records
 * and #Matched_Records into Import_Allrecords. They then add a summary row to a grid. Print builds
 * DataViews from both grids and hands them to LinkExcel on a BackgroundWorker.
 */
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.Data.SqlClient;
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
		#region events

		/// <summary>
		/// Moves the current dg_Include row one place down by swapping its cells with the row
		/// below. It then rebuilds the running totals, moves the selection to the row's new
		/// position and renumbers column 0.
		/// </summary>
		private void btn_Down_Click(object sender, EventArgs e)
		{
			// Runs first so the counts from before the move are blanked even when the click does
			// nothing.
			Clear_CumCount();
			if (dg_Include.CurrentCell == null)
				return;
			int row_Id = dg_Include.CurrentCell.RowIndex;
			int col_Id= dg_Include.CurrentCell.ColumnIndex;

			// RowCount - 2 is the last data row, because the placeholder sits below it, so there
			// is nothing to swap with.
			if (row_Id == dg_Include.RowCount - 2)
			{
				return;
			}
			// A current row with no code in column 3 is treated as empty and is not moved.
			if (dg_Include[3, row_Id].Value == null)
				return;

			//store the next row details here
			string up_temp = "", up_temp1 = "", up_updtype = "", up_bracket = "", up_onhold = "", up_tbl = "", up_erp = "", up_curcnt = "", up_seq = "";

			up_tbl = dg_Include[1, row_Id + 1].Value.ToString().Trim(); 
			#region initialize up vars
			// The next row's cells are kept as trimmed strings, with an empty string for a null
			// cell. Columns 8, 13 and 15 are kept as the raw objects. So after the swap, the row
			// that moves up holds strings in the other columns, whatever type it had before.
			if (dg_Include[2, row_Id + 1].Value != null)
				up_temp = dg_Include[2, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[3, row_Id + 1].Value != null)
				up_temp1 = dg_Include[3, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[4, row_Id + 1].Value != null)
				up_bracket = dg_Include[4, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[5, row_Id + 1].Value != null)
				up_updtype = dg_Include[5, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[9, row_Id + 1].Value != null)
				up_onhold = dg_Include[9, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[10, row_Id + 1].Value != null)
				up_erp = dg_Include[10, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[11, row_Id + 1].Value != null)
				up_curcnt = dg_Include[11, row_Id + 1].Value.ToString().Trim();
			if (dg_Include[12, row_Id + 1].Value != null)
				up_seq = dg_Include[12, row_Id + 1].Value.ToString().Trim();
			string up_altun = "";
			if (dg_Include[14, row_Id + 1].Value != null)
                up_altun = dg_Include[14, row_Id + 1].Value.ToString().Trim();
			object up_pc = dg_Include[8, row_Id + 1].Value, up_sgval = dg_Include[13, row_Id + 1].Value, up_csc = dg_Include[15, row_Id + 1].Value;
			#endregion

			//copy the top values to bottom and put the stored values in the top row
			
			#region assign up vals

			dg_Include[1, row_Id + 1].Value = dg_Include[1, row_Id].Value;
			// Columns 1 to 5 and 8 to 15 swap. Column 0 is renumbered later, column 14 is
			// recomputed below, and the counts in columns 6 and 7 stay with their position.
			dg_Include[2, row_Id + 1].Value = dg_Include[2, row_Id].Value;
			dg_Include[3, row_Id + 1].Value = dg_Include[3, row_Id].Value;
			dg_Include[4, row_Id + 1].Value = dg_Include[4, row_Id].Value;
			dg_Include[5, row_Id + 1].Value = dg_Include[5, row_Id].Value;
			dg_Include[9, row_Id + 1].Value = dg_Include[9, row_Id].Value;
			dg_Include[10, row_Id + 1].Value = dg_Include[10, row_Id].Value;
			dg_Include[11, row_Id + 1].Value = dg_Include[11, row_Id].Value;
			dg_Include[12, row_Id + 1].Value = dg_Include[12, row_Id].Value;
			dg_Include[14, row_Id + 1].Value = dg_Include[14, row_Id].Value;
			dg_Include[8, row_Id + 1].Value = dg_Include[8, row_Id].Value;
			dg_Include[13, row_Id + 1].Value = dg_Include[13, row_Id].Value;
			dg_Include[15, row_Id + 1].Value = dg_Include[15, row_Id].Value;
			#endregion
			
            #region assign up vals

            dg_Include[1, row_Id].Value = up_tbl;
            dg_Include[2, row_Id].Value = up_temp;
            dg_Include[3, row_Id].Value = up_temp1;
            dg_Include[4, row_Id].Value = up_bracket;
            dg_Include[5, row_Id].Value = up_updtype;
            dg_Include[9, row_Id].Value = up_onhold;
            dg_Include[10, row_Id].Value = up_erp;
            dg_Include[11, row_Id].Value = up_curcnt;
            dg_Include[12, row_Id].Value = up_seq;
            dg_Include[14, row_Id].Value = up_altun;
            dg_Include[8, row_Id].Value = up_pc;
            dg_Include[13, row_Id].Value = up_sgval;
            dg_Include[15, row_Id].Value = up_csc;
			#endregion
			

			// Column 14 is rebuilt as a running total of the column 5 counts in the new order. For
			// example, counts 1,000, 250 and 40 give 1,000, 1,250 and 1,290. The counts are stored
			// with thousands separators, so the commas are stripped before parsing.
			for (int i = 0; i < dg_Include.RowCount - 1; i++)
			{
				// Row 0 has no earlier total, so its column 14 is just its own column 5 count.
				if (i == 0)
					dg_Include[14, i].Value =BusinessLayer.ConvertToComma((Convert.ToInt64(dg_Include[5, i].Value.ToString().Replace(",", ""))));
				else
					dg_Include[14, i].Value =BusinessLayer.ConvertToComma( (Convert.ToInt64(dg_Include[14, i - 1].Value.ToString().Replace(",", "")) + Convert.ToInt32(dg_Include[5, i].Value.ToString().Replace(",", "")))) ;
			}

			// The selection follows the moved row to its new index, so repeated clicks keep moving
			// the same row down one step at a time.
			dg_Include[col_Id, row_Id].Selected = false;
			dg_Include[col_Id, row_Id + 1].Selected = true;
			DataGridViewCell theDataCell = dg_Include[col_Id, row_Id + 1];
			dg_Include.CurrentCell = theDataCell;
			// Column 0 is not swapped, so the serial numbers are written again from 1 in grid
			// order.
			Renumber_Rows();
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Resets everything that depends on computed counts. It refreshes the data if
		/// BusinessLayer.bool_Refreshed is false. It blanks the net, cumulative and selected cells
		/// of every data row. It disables Next, Next1 and Print and enables CumCount, so the user
		/// has to recount before going on.
		/// </summary>
		private void Clear_CumCount()
		{

			if (!BusinessLayer.bool_Refreshed)
				RefreshData();
			for (int i = 0; i < dg_Include.RowCount - 1; i++)
			{
				// Only cells that already hold a value are overwritten; null cells stay null.
				if (dg_Include[6, i].Value != null)
					dg_Include[6, i].Value = "";
				if (dg_Include[7, i].Value != null)
					dg_Include[7, i].Value = "";
				if (dg_Include[9, i].Value != null)
					dg_Include[9, i].Value = "";

			}

			btn_Next.Enabled = false;
			btn_Next1.Enabled = false;
			btn_Print.Enabled = false;
			btn_CumCount.Enabled = true;

			ClearAttachDetailBottomFrame();
			// The flag is read again after RefreshData may have run, so the URN count box is
			// cleared only if the flag is still false at this point.
			if (!BusinessLayer.bool_Refreshed)
				txt_URNCount.Text = "";
		}

		private void Renumber_Rows()
		{
			// Writes 1, 2, 3 and so on into column 0 of each data row. The placeholder row is left
			// unnumbered.
			int i = 0, cnt = 1; i = 0;
			for (; i < dg_Include.Rows.Count - 1; i++)
			{
				dg_Include[0, i].Value = cnt;
				cnt++;
			}
		}
		#endregion

		/// <summary>
		/// Groups a numeric column type code into "Int", "Char" or "DateTime". For example, 12
		/// gives "Char" and 93 gives "DateTime". Any code not listed, such as 2, gives an empty
		/// string, so callers must handle "".
		/// </summary>
		private string Linked_DbColumnType(int int_ColType)
		{
			string str_Behaviour = "";
			if (int_ColType == -5 || int_ColType == -7 || int_ColType == 8 || int_ColType == -6 || int_ColType == 5 || int_ColType == 4 || int_ColType == 3)//int
				str_Behaviour = "Int";
			else if (int_ColType == 1 || int_ColType == -1 || int_ColType == -8 || int_ColType == -9 || int_ColType == -10 || int_ColType == 12)// string
				str_Behaviour = "Char";
			else if (int_ColType == -2 || int_ColType == 93)//datetime
				str_Behaviour = "DateTime";
			return str_Behaviour;
		}



		private void btn_AddRow_Click(object sender, EventArgs e)
		{
			// Adds a blank row to Dt_ADetails; all of its fields start at their defaults.
			DataRow NewRow = Dt_ADetails.NewRow();
			Dt_ADetails.Rows.Add(NewRow);
		}

		private void dg_ADetails_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The column is taken from hitTestGrid, not from the grid's current cell. Only that
			// column is limited to digits.
			if (hitTestGrid.Column == 0)
			{
				// Codes 48 to 57 are the characters 0 to 9. Every other key is swallowed,
				// backspace included.
				if (e.KeyChar >= 48 && e.KeyChar <= 57)
					return;
				e.Handled = true;
			}
		}

		#region import&compare
		/// <summary>
		/// Loads the segment rows this user may see into dg_Exclude. First it reads the user's CODE
		/// list from AccessRights. Then it fetches Segment_Config rows whose ParentID is in that
		/// list.
		/// </summary>
		private void Fill_UserExcludeRecords()
		{
			#region for access rights
			string str_Check = "", str_Sql = "";
			DataSet ds;
			try
			{
				// The SQL turns a comma-ended list into a quoted one. For example, CODE "A1,B2,"
				// loses its last character to give A1,B2. Each comma becomes ',' and the whole is
				// wrapped in quotes, giving 'A1','B2'.
				str_Check = "SELECT ''''+ replace( substring (CODE,1,len(code)-1),',',''''+','+'''') +'''' as colName FROM " + BusinessLayer.str_Database + ".dbo.AccessRights WHERE rtrim(ltrim(USERNAME))=@UserName ";
				str_Check = SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, str_Check, new SqlParameter("@UserName", BusinessLayer.str_CurrentUser)).ToString();
			}
			catch (Exception ex)
			{ str_Check = ""; }
			// An empty result from the lookup returns before any rows are added. A failed lookup
			// is caught above and also lands here, and so does a user with no AccessRights row,
			// because ToString on the null result throws.
			if (str_Check.Trim() == "")
				return;

			// The quoted list from the lookup is put straight into the IN clause.
			str_Sql = "Select Category,Code,Description,count from " + BusinessLayer.str_Database + ".dbo.Segment_Config where ParentID IN ( " + str_Check + ")";
			ds = new DataSet();
			ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Sql);
			// DV is a form-level field and is replaced on every call.
			DV = new DataView(ds.Tables[0]);
			#endregion

			// Each exclude row has 8 cells, and the Code is written twice: into cell 1 and into
			// cell 7.
			object[] arr_Records = new object[8];
			int i = 0;

			try
			{
				for (i = 0; i < DV.Count; i++)
				{
					arr_Records[0] = DV[i]["Category"].ToString();
					arr_Records[1] = DV[i]["Code"].ToString();
					arr_Records[2] = DV[i]["Description"].ToString();
					arr_Records[3] = DV[i]["count"].ToString();
					arr_Records[4] = ""; arr_Records[5] = "";arr_Records[6] = "";
					arr_Records[7] = DV[i]["Code"].ToString();//alternate unique
					dg_Exclude.Rows.Add(arr_Records);
				}
			}
			catch (Exception ex)
			{
				// If a row fails, the rows already added stay in dg_Exclude and the rest are
				// skipped.
				MessageBox.Show(ex.Message, "Error");
			}
		}
		
		private void Apply_UserSettings()
		{
			// The user type is compared after trimming and upper-casing, so "admin" and " Admin "
			// both count. For admins, Public is preselected.
			if (BusinessLayer.Str_UserType.Trim().ToUpper() == "ADMIN")
			{
				grp_AdminSaveOption.Visible = true;
				rad_Public.Checked = true;
			}
			else
			{
				grp_AdminSaveOption.Visible = false;
			}
		}
		#endregion
	
		#region Import & Compare functions

		/// <summary>
		/// Saves the current unmatched import rows as one include entry. The rows go into
		/// Import_Allrecords under the session code with "_I" appended. Then one summary row is
		/// added to dg_Include.
		/// </summary>
		private void btn_ImportInclude_Click(object sender, EventArgs e)
		{
			Clear_CumCount();
			string str_Code = "";
			int count = 0;
			string str_Database = BusinessLayer.str_Database;
			string str_SQL = "";

			// Checks run in order: a description is needed, then a bound unmatched grid, then at
			// least one row in it.
			if (txt_ImportInclDescrtiption.Text.Trim() == "")
			{
				MessageBox.Show("Please enter Description", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txt_ImportInclDescrtiption.Focus();
				return;
			}
			if (dgv_NonMatch.DataSource == null)
			{
				MessageBox.Show("Unmatched records are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (((DataTable)dgv_NonMatch.DataSource).Rows.Count == 0)
			{
				MessageBox.Show("Unmatched records are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			str_Code = BusinessLayer.str_Code + "_I";

			#region inserting all unmatched records into originalrecords
			// SELECT M.* appends three values to every temp-table row: the code, 'INC' and NULL.
			// So Import_Allrecords must have the temp table's columns followed by those three.
			str_SQL = "Insert into " + str_Database + ".dbo.Import_Allrecords " + "SELECT M.*, @Code, 'INC', NULL " + "FROM #Unmatched_Records M";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_SQL, new SqlParameter("@Code", str_Code));
			#endregion
			
			// This count comes from the rows bound to the grid, not from the temp table.
			count = ((DataTable)dgv_NonMatch.DataSource).Rows.Count;

			Addto_InclImport(str_Code, txt_ImportInclDescrtiption.Text.Trim(), count.ToString());
			txt_ImportInclDescrtiption.Text = "";
			lbl_NonMatch.Text = "Unmatched Records from Import table:";
			((DataTable)dgv_NonMatch.DataSource).Rows.Clear();
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// The exclude twin of btn_ImportInclude_Click. It copies #Matched_Records with the "_E"
		/// code and 'EXC', and adds one summary row to dg_Exclude.
		/// </summary>
		private void btn_ImportExcl_Click(object sender, EventArgs e)
		{
			Clear_CumCount();
			string str_Code = "";
			string str_tmp = "";
			int count = 0;

			if (txt_ImportExclDescription.Text.Trim() == "")
			{
				MessageBox.Show("Please enter Description", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txt_ImportExclDescription.Focus();
				return;
			}
			if (dgv_Match.DataSource == null)
			{
				MessageBox.Show("Matched records are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (((DataTable)dgv_Match.DataSource).Rows.Count == 0)
			{
				MessageBox.Show("Unmatched records are not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			str_Code = BusinessLayer.str_Code + "_E";

			#region inserting all matched records into originalrecords

			str_tmp = "Insert into " + BusinessLayer.str_Database + ".dbo.Import_Allrecords " + "SELECT M.*, @Code, 'EXC', NULL " + "FROM #Matched_Records M";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_tmp, new SqlParameter("@Code", str_Code));
			#endregion

			// Here the count is read from the temp table itself rather than from the grid.
			count = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) as cnt from #Matched_Records").ToString());
			Addto_ExclImport(str_Code, txt_ImportExclDescription.Text.Trim(), count.ToString());
			txt_ImportExclDescription.Text = "";
			((DataTable)dgv_Match.DataSource).Rows.Clear();
			lbl_Match.Text = "Matched Records from Import table:";
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Builds a 15-cell dg_Include row for an import. Column 2 is "IMPORT", column 3 the code,
		/// column 4 the description and column 5 the count. Column 8 is 100 and column 6 is left
		/// null.
		/// </summary>
		private void Addto_InclImport(string str_Code, string str_Descrtiption, string str_Count)
		{
			int curRowcount = 0;
			object[] objIncl = new object[15];
			// Rows.Count includes the placeholder, so it equals the new row's 1-based number. For
			// example, 3 data rows plus the placeholder gives 4.
			objIncl[0] = dg_Include.Rows.Count.ToString();
			objIncl[1] = "";objIncl[2] = "IMPORT";objIncl[3] = str_Code;
			objIncl[4] = str_Descrtiption;
			objIncl[5] = str_Count;
			objIncl[7] = "";
			objIncl[8] = 100; objIncl[9] = "";objIncl[10] = "";objIncl[11] = "";objIncl[12] = "";objIncl[13] = "";

			// With only the placeholder present, column 14 is just this count. Otherwise it is the
			// running total: the column 5 counts of all rows above plus this one.
			if (dg_Include.Rows.Count == 1)
			{
				objIncl[14] = str_Count;
			}
			else
			{
				// Rows.Count - 1 is the number of data rows, which is also the index the new row
				// will get, because Rows.Add places it before the placeholder.
				curRowcount = dg_Include.Rows.Count - 1;
				objIncl[14] = RunningTotal(dg_Include, curRowcount, str_Count);
			}
			dg_Include.Rows.Add(objIncl); 
			// When the grid held only the placeholder, curRowcount stays 0, which is still the new
			// row's index. So column 1 of the new row is set to 1 in both branches.
			dg_Include.Rows[curRowcount].Cells[1].Value = 1;
			AlignGrid();
			SetCountInGrid();
		}

		/// <summary>
		/// Adds an 8-cell import row to dg_Exclude. Unlike Fill_UserExcludeRecords, it leaves the
		/// alternate-code cell 7 empty.
		/// </summary>
		private void Addto_ExclImport(string str_Code, string str_Descrtiption, string str_Count)
		{
			object[] ObjExcl = new object[8];
			ObjExcl[0] = "IMPORT"; ObjExcl[1] = str_Code; ObjExcl[2] = str_Descrtiption; ObjExcl[3] = str_Count; ObjExcl[4] = ""; ObjExcl[5] = ""; ObjExcl[6] = "";
			ObjExcl[7] = "";

			dg_Exclude.Rows.Add(ObjExcl);
		}

		private void OpenImportDialog()
		{
			// The dialog is created once, stored in frm_Imp and reused on later calls.
			if (frm_Imp == null)
			{
				frm_Imp = new frm_ImportCompare();
				frm_Imp.Owner = this;
				frm_Imp.FormClosed += new FormClosedEventHandler(frm_Imp_FormClosed);
			}
			frm_Imp.FormClosed += new FormClosedEventHandler(frm_Imp_FormClosed);
			// ShowDialog blocks until the dialog closes, so the panels below switch only after the
			// user is done with it.
			frm_Imp.ShowDialog();

			//showing import groups hides all other
			grp_Import.Visible = true;
			grp_SgmtCategory.Visible = false;
			grp_SgmtGroup.Visible = false;
			grp_SgmtValue.Visible = false;
			grp_Drilldown.Visible = false;
			grp_VCC.Visible = false;
		}

		/// <summary>
		/// Clears both import descriptions, labels and result grids.
		/// </summary>
		private void ResetImportPanes()
		{
			txt_ImportInclDescrtiption.Text = "";
			lbl_NonMatch.Text = "";
			// The DataSource is cast to DataTable only when the grid shows rows, so a grid with no
			// rows is skipped without the cast.
			if (dgv_NonMatch.RowCount > 0)
				((DataTable)dgv_NonMatch.DataSource).Rows.Clear();

			txt_ImportExclDescription.Text = "";
			lbl_Match.Text = "";
			if (dgv_Match.RowCount > 0)
				((DataTable)dgv_Match.DataSource).Rows.Clear();

		}

		#endregion



		#region Drill Down

		/// <summary>
		/// Allow only letters, numbers, underscore and backspace in the Save field
		/// (0-9)-48-57 & (a-z)-97-122 & (A-Z)-65-90 & (_)-95 & (backspace)-8
		/// </summary>

		private void txt_Save_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar == 95 || e.KeyChar == 8))
			{
				// Handled = false lets the TextBox insert the allowed character or perform the
				// backspace.
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		#endregion

		private void btn_Nav_Click(object sender, EventArgs e)
		{
			// Answering No leaves the form and its selections untouched.
			DialogResult dr = MessageBox.Show("This will clear any unsaved selections. Are you sure you want to proceed?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dr == DialogResult.No)
				return;


			ClearSelection();
			try
			{
				// b_Exit is set before Close, so it is already true while the close events run.
				// Any exception thrown by Close is swallowed.
				b_Exit = true;
				Close();
			}
			catch (Exception ex)
			{ }
		}


		/// <summary>
		/// Writes a report definition file for a query. The query is run once so that its result
		/// columns are known. Each column gets a field, a 1.5 inch table column, a bold gray header
		/// cell and a detail cell bound to =Fields!&lt;name&gt;.Value.
		/// </summary>
		private void CreateRdlFile(string str_FileName, string str_Query)
		{
			DataSet ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, str_Query);
			DataColumnCollection col = ds.Tables[0].Columns;


			// Create truncates an existing file, so no trailing bytes from older, longer content
			// remain after the new report.
			FileStream fs = File.Create(str_FileName);
			XmlTextWriter rdlWriter = new XmlTextWriter(fs, Encoding.UTF8);
			rdlWriter.Formatting = Formatting.Indented;
			rdlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
			rdlWriter.WriteStartElement("Report");

			//define schema
			rdlWriter.WriteAttributeString("xmlns", null, "http://schemas.microsoft.com/sqlserver/reporting/2003/10/reportdefinition");

			//generally you want to specify width or height.


			rdlWriter.WriteElementString("Width", "6in");//specify the width of the report.

			//define datasource  
			rdlWriter.WriteStartElement("DataSources");
			rdlWriter.WriteStartElement("DataSource");
			rdlWriter.WriteAttributeString("Name", null, "DataSource1");
			rdlWriter.WriteStartElement("ConnectionProperties");
			rdlWriter.WriteElementString("DataProvider", "SQL");
			// The connection string of DatabaseLayer.con is written into the file as plain text.
			rdlWriter.WriteElementString("ConnectString", DatabaseLayer.con.ConnectionString);
			rdlWriter.WriteElementString("IntegratedSecurity", "true"); //uses windows authentication 
			rdlWriter.WriteEndElement();
			rdlWriter.WriteEndElement();
			rdlWriter.WriteEndElement();

			//define dataset
			rdlWriter.WriteStartElement("DataSets");
			rdlWriter.WriteStartElement("DataSet");
			rdlWriter.WriteAttributeString("Name", null, "DataSet1");

			//define query which produce the data	 
			rdlWriter.WriteStartElement("Query");
			rdlWriter.WriteElementString("DataSourceName", "DataSource1");
			rdlWriter.WriteElementString("CommandType", "Text");
			rdlWriter.WriteElementString("CommandText", str_Query);
			rdlWriter.WriteElementString("Timeout", "30");
			rdlWriter.WriteEndElement();

			//fields are individual column in rdl file
			rdlWriter.WriteStartElement("Fields");

			// Each field's Name and DataField are both the column name, so the detail expressions
			// below can refer to it by the same name.
			foreach (DataColumn colname in col)
			{
				rdlWriter.WriteStartElement("Field");
				rdlWriter.WriteAttributeString("Name", null, colname.ToString());
				rdlWriter.WriteElementString("DataField", null, colname.ToString());
				rdlWriter.WriteEndElement();
			}

			rdlWriter.WriteEndElement();//close fields
			rdlWriter.WriteEndElement();//close dataset
			rdlWriter.WriteEndElement();//close datasets

			//define body
			//The main part of the report begins here.
			//resport body includes textbox,image rectangle table matric  chart 
			rdlWriter.WriteStartElement("Body");
			rdlWriter.WriteElementString("Height", "5in");
			rdlWriter.WriteStartElement("ReportItems");

			//table
			rdlWriter.WriteStartElement("Table");
			rdlWriter.WriteAttributeString("border", "1in");  //enable border
			rdlWriter.WriteAttributeString("BackGroundColor", "Blue");
			rdlWriter.WriteAttributeString("Name", null, "Table1");

			rdlWriter.WriteElementString("DataSetName", "DataSet1"); // set table source dataset

			rdlWriter.WriteElementString("Top", ".5in");
			rdlWriter.WriteElementString("Left", ".5in");
			rdlWriter.WriteElementString("Height", ".5in");
			// The table width is 1.5 inches per column; for example, 4 columns give "6in".
			rdlWriter.WriteElementString("Width", (col.Count * 1.5) + "in");


			rdlWriter.WriteStartElement("TableColumns");

			for (int i = 0; i < col.Count; i++)
			{
				rdlWriter.WriteStartElement("TableColumn");
				rdlWriter.WriteElementString("Width", "1.5in");
				rdlWriter.WriteEndElement();
			}
			rdlWriter.WriteEndElement(); //table column end

			//header of the table
			rdlWriter.WriteStartElement("Header");
			rdlWriter.WriteStartElement("TableRows");
			rdlWriter.WriteStartElement("TableRow");
			rdlWriter.WriteElementString("Height", ".25in");
			rdlWriter.WriteStartElement("TableCells");

			// Header cells are named "Header" plus the column name, which keeps them distinct from
			// the detail cells below that use the bare column name.
			foreach (DataColumn colname in col)
			{
				rdlWriter.WriteStartElement("TableCell");
				rdlWriter.WriteStartElement("ReportItems");
				rdlWriter.WriteStartElement("Textbox");
				rdlWriter.WriteAttributeString("Name", null, "Header" + colname.ToString());
				rdlWriter.WriteStartElement("Style");
				rdlWriter.WriteElementString("FontWeight", "Bold");
				rdlWriter.WriteElementString("BackgroundColor", "Gray");
				rdlWriter.WriteElementString("TextAlign", "Center");
				rdlWriter.WriteEndElement();
				rdlWriter.WriteElementString("Top", "0in");
				rdlWriter.WriteElementString("Left", "0in");
				rdlWriter.WriteElementString("Height", ".5in");
				rdlWriter.WriteElementString("Width", "1.5in");
				rdlWriter.WriteElementString("Value", colname.ToString());
				rdlWriter.WriteEndElement();
				rdlWriter.WriteEndElement();
				rdlWriter.WriteEndElement();


			}

			rdlWriter.WriteEndElement();//tablecells
			rdlWriter.WriteEndElement();//Tablerow
			rdlWriter.WriteEndElement();//tablerows
			rdlWriter.WriteEndElement();//header


			//detail of the table
			rdlWriter.WriteStartElement("Details");
			rdlWriter.WriteStartElement("TableRows");
			rdlWriter.WriteStartElement("TableRow");
			rdlWriter.WriteElementString("Height", ".25in");
			rdlWriter.WriteStartElement("TableCells");

			foreach (DataColumn colname in col)
			{
				rdlWriter.WriteStartElement("TableCell");
				rdlWriter.WriteStartElement("ReportItems");
				rdlWriter.WriteStartElement("Textbox");
				rdlWriter.WriteAttributeString("Name", null, colname.ToString());
				rdlWriter.WriteStartElement("Style");
				rdlWriter.WriteElementString("TextAlign", "Center");
				rdlWriter.WriteEndElement();
				rdlWriter.WriteElementString("Top", "0in");
				rdlWriter.WriteElementString("Left", "0in");
				rdlWriter.WriteElementString("Height", ".5in");
				rdlWriter.WriteElementString("Width", "1.5in");
				rdlWriter.WriteElementString("Value", "=Fields!" + colname + ".Value");
				rdlWriter.WriteElementString("HideDuplicates", "DataSet1"); // set duplicate hide
				rdlWriter.WriteEndElement();
				rdlWriter.WriteEndElement();
				rdlWriter.WriteEndElement();


			}

			// These end calls must match the start calls one for one, or the written XML is badly
			// nested.
			rdlWriter.WriteEndElement();//tablecells
			rdlWriter.WriteEndElement();//Tablerow
			rdlWriter.WriteEndElement();//tablerows
			rdlWriter.WriteEndElement();//details

			rdlWriter.WriteEndElement();//close tables
			rdlWriter.WriteEndElement();//close reportItems

			rdlWriter.WriteEndElement();//close body
			rdlWriter.WriteEndElement();//close Reports


			// The writer itself is never closed, so Flush is what pushes its buffered output into
			// the stream before the stream is closed.
			rdlWriter.Flush();
			fs.Close();
		}

		private void btn_Print_Click(object sender, EventArgs e)
		{
			// Exports to whatever path saveFileDialog1 currently holds.
			StartExport(saveFileDialog1.FileName);
		}

		private void StartExport(string filepath)
		{
			// Print stays disabled until the worker's completed handler turns it back on, which
			// blocks a second export while one is running.
			btn_Print.Enabled = false;
			if (export2XLS == null)
			{
				// A LinkExcel instance is created only when none is held. bg_DoWork sets it back
				// to null, so each export normally gets a new one.
				export2XLS = new LinkExcel();
			}
			BackgroundWorker bgworker = new BackgroundWorker();
			bgworker.DoWork += new DoWorkEventHandler(bg_DoWork);
			bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
			bgworker.RunWorkerAsync(filepath);
		}

		private void bg_DoWork(Object sender, DoWorkEventArgs e)
		{
			// Both DataViews are built from the grids on the worker, and the sheets are named
			// "Include" and "Exclude".
			export2XLS.ExportToExcel(makeDataView(), (string)e.Argument, "Include", makeExcludeDataView(), "Exclude");
			// If ExportToExcel throws, this line is skipped and the same LinkExcel instance is
			// reused on the next export.
			export2XLS = null;
		}
		private void bg_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			// This also runs after a failed export, so Print is re-enabled either way.
			btn_Print.Enabled = true;
		}

		/// <summary>
		/// Copies the dg_Exclude data rows into a table and adds a total row and a blank row. For
		/// example, counts "1,200" and "300" give a total of 1500.
		/// </summary>
		private DataView makeExcludeDataView()
		{
			//now using a regular DataTable to deposit grid data
			DataTable myData = new DataTable();
			myData.Columns.Add("S.No.");myData.Columns.Add("Grid");
			myData.Columns.Add("Code");
			myData.Columns.Add("Description");
			myData.Columns.Add("Count");
			DataRow dRow;

			long sum4 = 0;
			for (int i = 0; i < dg_Exclude.Rows.Count-1; i++)
			{
				dRow = myData.NewRow();
				dRow["S.No."] = Convert.ToString(i + 1);dRow["Grid"] = "Exclude";
				dRow["Code"] = dg_Exclude[1, i].Value;
				dRow["Description"] = dg_Exclude[2, i].Value;
				dRow["Count"] = dg_Exclude[3, i].Value;
				myData.Rows.Add(dRow);
				// Commas are stripped before parsing, and the parse throws on a null or
				// non-numeric count cell.
				sum4 = sum4 + Convert.ToInt64(dg_Exclude[3, i].Value.ToString().Replace(",", ""));

			}
			//totalrow
			dRow = myData.NewRow();
			dRow["S.No."] = ""; dRow["Grid"] = "Exclude";dRow["Code"] = "";dRow["Description"] = "TOTAL -->";
			dRow["Count"] = sum4;
			myData.Rows.Add(dRow);
			//add empty one
			myData.Rows.Add("");
			return myData.DefaultView;
		}

		/// <summary>
		/// Builds the include sheet: one row per dg_Include data row, then a total row and a blank
		/// row.
		/// </summary>
		private DataView makeDataView()
		{
			//now using a regular DataTable to deposit grid data
			DataTable myData = new DataTable();
			myData.Columns.Add("S.No.");
			myData.Columns.Add("Grid");
			myData.Columns.Add("Code");
			myData.Columns.Add("Description");
			myData.Columns.Add("Count");
			myData.Columns.Add("NetCount");
			myData.Columns.Add("Cum Total");
			myData.Columns.Add("Selected");
			myData.Columns.Add("CSC");
			DataRow dRow;

			long sum1 = 0;
			long sum2 = 0;
			long sum3 = 0;
			long sum4 = 0;
			for (int i = 0; i < dg_Include.Rows.Count-1; i++)
			{
				dRow = myData.NewRow();
				dRow["S.No."] = Convert.ToString(i + 1);
				dRow["Grid"] = "Include";
				dRow["Code"] = dg_Include[3, i].Value;
				dRow["Description"] = dg_Include[4, i].Value;
				dRow["Count"] = dg_Include[5, i].Value;
				dRow["NetCount"] = dg_Include[6, i].Value;
				dRow["Cum Total"] = dg_Include[7, i].Value;
				dRow["Selected"] = dg_Include[9, i].Value;
				// A null column 15 leaves CSC as DBNull in that row instead of failing on
				// ToString.
				if (dg_Include[15, i].Value != null)
					dRow["CSC"] = dg_Include[15, i].Value.ToString();

				myData.Rows.Add(dRow);

				// Count and NetCount are summed over all rows.
				sum1 = sum1 + Convert.ToInt64(dg_Include[5, i].Value.ToString().Replace(",", ""));
				sum2 = sum2 + Convert.ToInt64(dg_Include[6, i].Value.ToString().Replace(",", ""));
				// Cum Total and Selected are cumulative, so the total row takes the last row's
				// value instead of a sum. Every real row must have numeric values in columns 5, 6,
				// 7 and 9 or the parse throws.
				sum3 = Convert.ToInt64(dg_Include[7, i].Value.ToString().Replace(",", ""));
				sum4 = Convert.ToInt64(dg_Include[9, i].Value.ToString().Replace(",", ""));
			}
			//totalrow
			dRow = myData.NewRow();
			
			dRow["S.No."] = "";dRow["Grid"] = "Include";dRow["Code"] = "";dRow["Description"] = "TOTAL -->";
			dRow["Count"] = sum1; dRow["NetCount"] = sum2;
			dRow["Cum Total"] = sum3; dRow["Selected"] = sum4;
			dRow["CSC"] = "";
			myData.Rows.Add(dRow);
			//add empty one
			myData.Rows.Add("");
			return myData.DefaultView;
		}

		/// <summary>
		/// Sets alignment on the data rows of dg_Include and on some columns of both grids.
		/// </summary>
		private void AlignGrid()
		{
			int i = 0;
			for (i = 0; i < dg_Include.Rows.Count - 1; i++)
			{
				dg_Include[3, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dg_Include[4, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				dg_Include[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			try
			{
				// After the loop, i equals Rows.Count - 1, the placeholder row. If that index is
				// out of range, the exception is swallowed.
				dg_Include[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			catch (Exception ex)
			{ }

			//for exclude grid
			dg_Exclude.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dg_Exclude.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			dg_Include.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			dg_Include.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		}

		private void dg_Include_CurrentCellChanged(object sender, EventArgs e)
		{
			int cntrow = dg_Include.Rows.Count;
			if (dg_Include.CurrentCell == null)
				return;
			// Any row index at or past Rows.Count - 1 is the placeholder and is made read-only, so
			// the user cannot start a new row by typing. Every other row is made editable again.
			if (dg_Include.CurrentCell.RowIndex >= cntrow - 1)
				dg_Include.Rows[dg_Include.CurrentCell.RowIndex].ReadOnly = true;
			else
				dg_Include.Rows[dg_Include.CurrentCell.RowIndex].ReadOnly = false;
		}

		private void btn_DDClear_Click(object sender, EventArgs e)
		{
			// Clears the drill-down results and inputs and disables the include and exclude
			// buttons that act on them.
			Dt_DrillDown.Rows.Clear();
			btn_DDExclude.Enabled = false;
			btn_DDInclude.Enabled = false;
			txt_DDCode.Text = "";
			txt_DDDescription.Text = "";
			txt_DDCount.Text = "";

			// Removes this batch's unsaved drill-down queries from the session temp table. The
			// rows are matched by SECTION 'SEL', SERIES 'DD' and the current BusinessLayer.b
			// batch.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (SERIES = 'DD') AND (Batch = " + BusinessLayer.b + "))");
		}

		private void btn_vccExclude_Click(object sender, EventArgs e)
		{
			// A code and a description are both required; focus goes to the description box.
			if (txt_vccDescription.Text.Trim().Equals("") || txt_vccCode.Text.Trim().Equals(""))
			{
				MessageBox.Show("Please enter a Code and a Description for your selection", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txt_vccDescription.Focus();
				return;
			}
			Clear_CumCount();
			// Fill_VCC_Details gives no result back, so a change in the grid's row count is how
			// success is detected. When nothing was added, the VCC inputs are kept so the user can
			// try again.
			int iRowsBefore = dg_Exclude.Rows.Count;
			Fill_VCC_Details("EXCLUDE");
			if (dg_Exclude.Rows.Count == iRowsBefore)
				return;
			Dt_VCC.Rows.Clear();
			dg_VCC.DataSource = null;
			btn_vccExclude.Enabled = false;
			btn_vccInclude.Enabled = false;
			
			txt_vccCode.Text = "";
			txt_vccDescription.Text = "";
			txt_vccCount.Text = "";
			
			btn_Next.Enabled = false;
			this.Cursor = Cursors.Arrow;
		}

		private void btn_vccInclude_Click(object sender, EventArgs e)
		{
			if (txt_vccDescription.Text.Trim().Equals("") || txt_vccCode.Text.Trim().Equals(""))
			{
				MessageBox.Show("Please enter a Code and a Description for your selection", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txt_vccDescription.Focus();
				return;
			}
			Clear_CumCount();
			// Same row-count check as the exclude handler, applied to dg_Include.
			int iRowsBefore = dg_Include.Rows.Count;
			Fill_VCC_Details("INCLUDE");
			if (dg_Include.Rows.Count == iRowsBefore)
				return;
			Dt_VCC.Rows.Clear();
			dg_VCC.DataSource = null;
			btn_vccExclude.Enabled = false;
			btn_vccInclude.Enabled = false;
			btn_vccClear.Enabled = false;

			txt_vccCode.Text = "";
			txt_vccDescription.Text = "";
			txt_vccCount.Text = "";
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// execute time : include clause
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_vccCount_Click(object sender, EventArgs e)
		{
			// VCC_Validations returning true means the input failed, and the handler stops.
			if (VCC_Validations())
				return;

			if (!BusinessLayer.bool_Refreshed)
			{
				MessageBox.Show("Please wait while ElleDex is refreshing your existing selections before adding new data.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				RefreshData();
			}

			// txt_vccCount is read after VCC_Query returns. An empty value is reported as no
			// records.
			VCC_Query();
            btn_vccInclude.Enabled = true;
            btn_vccExclude.Enabled = true;
            btn_vccClear.Enabled = true;
            this.Cursor = Cursors.Arrow;
			try
			{
				// The number is passed through BusinessLayer.ConvertToComma. Text that does not
				// parse as a whole number, such as one that already has commas, throws inside the
				// try and is left as it was.
				if (txt_vccCount.Text != "")
					txt_vccCount.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(txt_vccCount.Text));
				else
					MessageBox.Show("Your selection returned no records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{ }
		}
		
		/// <summary>
		/// The body is empty, so calling it has no effect.
		/// </summary>
		private void Toggle0_Click()
		{

		}

		

	}
}
