/*
 * Saves, reloads and deletes segment definitions for a Windows Forms segmentation screen.
 * btn_Save_Click validates the form and then, in one SqlTransaction, writes the master row, URN
 * membership copied from the #Drill_Down temp table, a criteria row, a config row and one
 * selection row per filled Include or Exclude grid line. After a successful save it reloads the
 * category lists and resets the form. Dragging a category-tree node onto either grid calls
 * Fill_EditDetails, which reads the same tables back, and double-clicking a grid row reopens its
 * drill-down or by-value editor. The Add, Edit and Delete radio handlers switch which groups are
 * shown, and every query uses the shared DatabaseLayer.con connection and the
 * BusinessLayer.str_Database prefix.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Microsoft.ApplicationBlocks.Data;

namespace ElleDex
{
	public partial class frm_SegmentFlow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Validates fields in a fixed order (category, code, description, first Include criteria,
		/// criteria, count) and returns at the first gap after restoring the cursor. Category
		/// segmentation is handed to Save_CategoryCodes. Every other save runs its writes in one
		/// transaction, and any exception rolls them all back.
		/// </summary>
		private void btn_Save_Click(object sender, System.EventArgs e)
		{
			// Pumping pending messages before and after UseCursor(true) lets the form repaint
			// before the blocking database work starts.
			System.Windows.Forms.Application.DoEvents();
			this.UseCursor(true);
			System.Windows.Forms.Application.DoEvents();
			
			string str_SQL = "";
			string str_Count = "";
			
			// While the combo box is showing, its text is what the user picked, so it is copied
			// into txt_Category, which every later step reads.
			if( this.cmb_Category.Visible )
			{
				this.txt_Category.Text=this.cmb_Category.Text.Trim();
			}

			// Each failed check puts focus on the offending box, where there is one, and restores
			// the cursor before returning.
			if(this.txt_Category.Text.Trim()=="")
			{
				System.Windows.Forms.MessageBox.Show("Please enter Category","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txt_Category.Focus();
				this.UseCursor(false);
				return;
			}
			if(this.txt_Code.Text.Trim()=="")
			{
				System.Windows.Forms.MessageBox.Show("Please enter Code","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txt_Code.Focus(); this.UseCursor(false);
				return;
			}
			if(this.txt_Description.Text.Trim()=="")
			{
				System.Windows.Forms.MessageBox.Show("Please enter Description","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txt_Description.Focus();this.UseCursor(false);
				return;
			}
			// Only row 0 of the Include grid is checked, so Exclude rows stay optional; a null
			// criteria cell there means no selection has been added.
			if(this.dgv_Include[2,0].Value==null)
			{
				System.Windows.Forms.MessageBox.Show("Please add records into Include Grid control from Drill Down/ Segmentation by value","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.UseCursor(false);
				return;
			}
			if(this.txt_Criteria.Text.Trim()=="")
			{
				System.Windows.Forms.MessageBox.Show("Criteria is not available","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txt_Criteria.Focus();
				this.UseCursor(false);
				return;
			}

			// Category segmentation skips the count check and the transaction below, but resets
			// the edit-lock controls in the same way as a normal save.
			if( this.rad_SegmentationbyCategory.Checked )
			{
				Save_CategoryCodes();
				this.UseCursor(false);
				this.grpEditLock.Visible = false;
				this.rad_LockforEdit.Checked = true;
				return;
			}

			// Both modes require a count. Commas are stripped so that a displayed "1,250" is
			// stored as "1250" in URN_Count.
			if(this.rad_Edit.Checked)
			{
				if(this.txt_GetCount.Text.Trim()=="")
				{
					System.Windows.Forms.MessageBox.Show("Any Urns are not available","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.UseCursor(false);
					return;
				}	

				str_Count = this.txt_GetCount.Text.Replace(",","").Trim();
			}
			else
			{
				if(this.txt_GetCount.Text.Trim()=="")
				{
					System.Windows.Forms.MessageBox.Show("Any Urns are not available","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.UseCursor(false);
					return;
				}	
			}
				
			str_Count = this.txt_GetCount.Text.Replace(",","").Trim();
			// In edit mode the master row is the one being replaced, so this check only stops a new
			// code that matches an existing segment.
			SqlDataReader dr=SqlHelper.ExecuteReader(DatabaseLayer.con,System.Data.CommandType.Text,"Select * from " +BusinessLayer.str_Database +".dbo.SegmentationMaster where SegmentCode=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));	
			// In Add mode a matching SegmentCode stops the save. The reader is closed on both
			// paths before the transaction starts on the same connection.
			if(dr.HasRows && !this.rad_Edit.Checked)
			{
				System.Windows.Forms.MessageBox.Show("This Code name already exist","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				dr.Close();this.UseCursor(false);return;
			}
			dr.Close();

			// Values are parameters, but the database name is concatenated because an identifier
			// cannot be passed as a SqlParameter.
			str_SQL ="Insert into " +BusinessLayer.str_Database +".dbo.SegmentationMaster (Category, SegmentCode, SegmentDescription ) Values (";
			str_SQL=str_SQL +"@Category,";
			str_SQL=str_SQL +"@Code,";
			str_SQL=str_SQL +"@Description)";
			
			// Every write up to Commit is passed tran, so the deletes and inserts take effect
			// together or not at all.
			SqlTransaction tran=DatabaseLayer.con.BeginTransaction();
			try
			{
				// In edit mode the old rows are removed in the same transaction as the inserts, so
				// a failed save keeps the segment.
				if(this.rad_Edit.Checked)
				{
					SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,"Delete from " +BusinessLayer.str_Database +".dbo.SegmentationMaster where SegmentCode=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));
					SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,"Delete from " +BusinessLayer.str_Database +".dbo.Tbl_CodeCriteria where Code=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));
					SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,"Delete from " +BusinessLayer.str_Database +".dbo.Tbl_Selections where Code=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));		
					SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,"Delete from " +BusinessLayer.str_Database +".dbo.Segment_Config where Code=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));
				}
				// This runs in Add mode too, so any membership rows left under this code are
				// removed before the fresh copy is inserted.
				SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,"Delete from " +BusinessLayer.str_Database +".dbo.MR_Segmentation where Code=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));
				SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,
					new SqlParameter("@Category",this.txt_Category.Text.Trim()),
					new SqlParameter("@Code",this.txt_Code.Text.Trim()),
					new SqlParameter("@Description",this.txt_Description.Text.Trim()));
				// URNs come from the #Drill_Down session temp table, which must already exist on
				// this connection and expose AR_URN. A SqlException here is reported as a script
				// problem, rolled back and returned from directly without reaching the outer
				// catch.
				try
				{
					str_SQL ="Insert into " +BusinessLayer.str_Database +".dbo.MR_SegMentation (AR_URN, Code) Select AR_URN as URN," ;
					str_SQL=str_SQL +"@Code from #Drill_Down";
					SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,new SqlParameter("@Code",this.txt_Code.Text.Trim()));
				}
				catch(SqlException)
				{
					MessageBox.Show("Please check script. It must select a column as AR_URN.","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
					tran.Rollback();
					this.grpEditLock.Visible = false;
					this.rad_LockforEdit.Checked = true;
					this.UseCursor(false);
					
					return;
				}

				// Criteria_Selection and Criteria_Type are stored empty. Single quotes in the
				// criteria become '@', which Fill_EditDetails turns back into quotes, so
				// Region='N' is stored as Region=@N@.
				str_SQL="Insert into " +BusinessLayer.str_Database +".dbo.Tbl_CodeCriteria (Category,Code,Criteria,URN_Count,Criteria_Selection, Criteria_Type) values  (@Category,";
				str_SQL=str_SQL +"@Code,@Criteria,@URN_Count,'','')";
				
				SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,
					new SqlParameter("@Category",this.txt_Category.Text.Trim()),
					new SqlParameter("@Code",this.txt_Code.Text.Trim()),
					new SqlParameter("@Criteria",this.txt_Criteria.Text.Replace("'","@")),
					new SqlParameter("@URN_Count",str_Count));

				// The config row always gets ParentID '9999' and ValueType 'Bit', with the same
				// comma-stripped count as URN_Count.
				str_SQL="insert into " + BusinessLayer.str_Database + ".dbo.Segment_Config (category, code, description, ParentID, ValueType, count) values (";
				str_SQL=str_SQL + "@Category, @Code, @Description,'9999','Bit', @Count)";

				SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,
					new SqlParameter("@Category",this.txt_Category.Text.Trim()),
					new SqlParameter("@Code",this.txt_Code.Text),
					new SqlParameter("@Description",this.txt_Description.Text),
					new SqlParameter("@Count",this.txt_GetCount.Text.Replace(",","").Trim()));

				// Each row whose criteria cell (column 2) has text becomes one INCLUDE selection
				// row, with columns 0, 1 and 3 as type, values and count. Rows with a null or
				// blank criteria cell, such as the trailing new row, are skipped.
				for(int int_Cnt=0;int_Cnt<this.dgv_Include.RowCount;int_Cnt++)
				{
					if(this.dgv_Include[2,int_Cnt].Value!=null)
					{
						if(this.dgv_Include[2,int_Cnt].Value.ToString().Trim()!="")
						{
							str_SQL="Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Selections (Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type) values (";
							str_SQL= str_SQL + "@Code,@SelectionType,";
							str_SQL=str_SQL + "@SelectionValues,@Criteria,@URN_Count,'INCLUDE')";
							SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,
								new SqlParameter("@Code",this.txt_Code.Text.Trim()),
								new SqlParameter("@SelectionType",this.dgv_Include[0,int_Cnt].Value.ToString().Trim()),
								new SqlParameter("@SelectionValues",this.dgv_Include[1,int_Cnt].Value.ToString().Trim()),
								new SqlParameter("@Criteria",this.dgv_Include[2,int_Cnt].Value.ToString().Trim().Replace("'","@")),
								new SqlParameter("@URN_Count",this.dgv_Include[3,int_Cnt].Value.ToString().Trim()));			
						}
					}
				}
				
				// Same mapping for the Exclude grid. The Grid_Type tag is what Fill_EditDetails
				// later uses to send each row back to the right grid.
				for(int int_Cnt=0;int_Cnt<this.dgv_Exclude.RowCount;int_Cnt++)
				{
					if(this.dgv_Exclude[2,int_Cnt].Value!=null)
					{
						if(this.dgv_Exclude[2,int_Cnt].Value.ToString().Trim()!="")
						{
							str_SQL="Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Selections (Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type) values (";
							str_SQL= str_SQL + "@Code,@SelectionType,";
							str_SQL=str_SQL + "@SelectionValues,@Criteria,@URN_Count,'EXCLUDE')";
							SqlHelper.ExecuteNonQuery(tran,System.Data.CommandType.Text,str_SQL,
								new SqlParameter("@Code",this.txt_Code.Text.Trim()),
								new SqlParameter("@SelectionType",this.dgv_Exclude[0,int_Cnt].Value.ToString().Trim()),
								new SqlParameter("@SelectionValues",this.dgv_Exclude[1,int_Cnt].Value.ToString().Trim()),
								new SqlParameter("@Criteria",this.dgv_Exclude[2,int_Cnt].Value.ToString().Trim().Replace("'","@")),
								new SqlParameter("@URN_Count",this.dgv_Exclude[3,int_Cnt].Value.ToString().Trim()));			
						}
					}
				}
			}
			catch(System.Exception s)
			{
				// Any other failure shows the exception text and rolls back every write, including
				// the edit-mode deletes. The field values stay in place so the user can retry.
				MessageBox.Show(s.Message,"Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				tran.Rollback();
				this.grpEditLock.Visible = false;
				this.rad_LockforEdit.Checked = true;
				this.UseCursor(false);
				return;

			}
			// Commit is only reached when no statement threw. The category sources are then
			// reloaded so that a newly typed category appears.
			tran.Commit();

			// Distinct categories are rebound and the one just saved is shown again in the combo
			// box.
			this.cmb_Category.DataSource=SqlHelper.ExecuteDataset(DatabaseLayer.con,System.Data.CommandType.Text,
				"Select distinct Category  from " +BusinessLayer.str_Database +".dbo.SegmentationMaster order by Category").Tables[0];
			this.cmb_Category.DisplayMember="Category";
			this.cmb_Category.Text=this.txt_Category.Text;

			fill_AC_Category();			
			this.Fill_SegmentCategory();
			Ds.Tables.Add(DL.Fill_DataTable("Select LTRIM(RTRIM(FlatTable_Name)) as FlatTable_Name,LTRIM(RTRIM(Control_Label)) as Control_Label,LTRIM(RTRIM(Col_DataType)) as Col_DataType,LTRIM(RTRIM(Control_Type)) as Control_Type,LTRIM(RTRIM(FlatTable_Database)) as FlatTable_Database,LTRIM(RTRIM(FlatTable_Column)) as FlatTable_Column,LTRIM(RTRIM(URN_Column)) as URN_Column from " +BusinessLayer.str_Database +".dbo.DrillDown_Config   order by FlatTable_Name,Control_Label", DatabaseLayer.con,"Tbl_DD" ));

			// After a successful save the form returns to its blank state, with the combo box
			// rather than the text box shown for category.
			this.txt_Category.Text="";
			this.txt_Code.Text="";
			this.txt_Criteria.Text="";
			this.txt_Description.Text="";
			this.txt_GetCount.Text="";this.txt_Category.Visible = false;
			this.cmb_Category.Visible= true;
			this.btn_New.Text = "&New";

			// The message depends on the mode; if neither Add nor Edit is checked, none is shown.
			if(this.rad_Add.Checked==true)
			{
				MessageBox.Show("Record Saved Successfully","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else if(this.rad_Edit.Checked==true)
			{
				MessageBox.Show("Record updated Successfully","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			
			// Empty grids matter later: the drag handlers and Fill_EditDetails treat a grid with
			// at most one row as unused.
			this.dgv_Include.Rows.Clear();
			this.dgv_Exclude.Rows.Clear();
			this.UseCursor(false);
			this.grpEditLock.Visible = false;
			this.rad_LockforEdit.Checked = true;	
		}

		
		/// <summary>
		/// Drops are accepted only when text data is present, which tvw_SgmtCategory_ItemDrag
		/// supplies.
		/// </summary>
		private void tvw_SgmtCategory_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Keeps the dragged node in DragNode and drags the node's ToString text. The grid handlers
		/// read tvw_SgmtCategory.SelectedNode, not this payload.
		/// </summary>
		private void tvw_SgmtCategory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			DragNode = (TreeNode)e.Item;
			string s  = e.Item.ToString();
			DoDragDrop(s,DragDropEffects.Move | DragDropEffects.Copy);
		}

		/// <summary>
		/// Loading happens on DragEnter, as soon as the pointer enters the grid. In Edit mode with
		/// Lock For Edit, a grid holding more than one row refuses further loads. Any exception
		/// from loading is discarded without a message.
		/// </summary>
		private void dgv_Include_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if(this.rad_Edit.Checked==true && this.rad_LockforEdit.Checked==true)
				{
					if (this.dgv_Include.Rows.Count>1 || this.dgv_Exclude.Rows.Count>1 )
					{
						System.Windows.Forms.MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
						return;
					}
				}
				this.Fill_EditDetails();
				// Type.GetType finds Mono.Runtime only under Mono, so the tree selection is
				// cleared after loading only on other runtimes.
				if (Type.GetType("Mono.Runtime") == null)
					this.tvw_SgmtCategory.SelectedNode=null;
			}
			catch(System.Exception)
			{				
			}								
		}

		/// <summary>
		/// Mirror of the Include handler. Fill_EditDetails fills both grids whichever one was
		/// entered.
		/// </summary>
		private void dgv_Exclude_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if(this.rad_Edit.Checked==true && this.rad_LockforEdit.Checked==true)
				{
					if (this.dgv_Include.Rows.Count>1 || this.dgv_Exclude.Rows.Count>1 )
					{
						System.Windows.Forms.MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
						return;
					}
				}
				this.Fill_EditDetails();
				if (Type.GetType("Mono.Runtime") == null)
					this.tvw_SgmtCategory.SelectedNode=null;
			}
			catch(System.Exception)
			{				
			}								
		}

		/// <summary>
		/// Uses the selected node's Tag, uppercased, as the segment code; tags starting with PRN
		/// are category parents and load nothing. Header boxes are filled only in Edit mode while
		/// both grids are unused, but selection rows are appended to the grids on every call.
		/// </summary>
		private void Fill_EditDetails()
		{
			string str_Code = "";
			string str_Sql = "";
			string str_segmentCriteria = "";
			string str_URNCount = "";
			
			str_Code = this.tvw_SgmtCategory.SelectedNode.Tag.ToString().ToUpper();

			if(str_Code.Substring(0,3)=="PRN")
				return;

			str_Sql = "Select Category, SegmentCode, SegmentDescription from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where SegmentCode=@Code";
			DV = SqlHelper.ExecuteDataset(DatabaseLayer.con,System.Data.CommandType.Text,str_Sql,new SqlParameter("@Code",str_Code)).Tables[0].DefaultView;

			if(DV.Count > 0)
			{
				DataView DV_Segmentation = new DataView();
				// Only the first criteria row is used. '@' is turned back into single quotes, and
				// the URN count is taken only when the criteria text is not blank.
				str_Sql = "Select Criteria, URN_Count,Criteria_Selection, Criteria_Type from Tbl_CodeCriteria where code=@Code";
				DV_Segmentation = SqlHelper.ExecuteDataset(DatabaseLayer.con,System.Data.CommandType.Text,str_Sql,new SqlParameter("@Code",DV[0]["segmentCode"].ToString().Trim())).Tables[0].DefaultView;

				if(DV_Segmentation.Count > 0)
				{					
						if(DV_Segmentation[0]["Criteria"] == null)
							str_segmentCriteria = "";
						else
						{
							if(DV_Segmentation[0]["Criteria"] != null)
							{
								if(DV_Segmentation[0]["Criteria"].ToString().Trim() != "")
								{
									str_segmentCriteria = DV_Segmentation[0]["Criteria"].ToString().Trim();
									str_segmentCriteria = str_segmentCriteria.Replace("@","'");
								
									if(DV_Segmentation[0]["URN_COUNT"] != null)
										str_URNCount = DV_Segmentation[0]["URN_COUNT"].ToString().Trim();
									else
										str_URNCount = "";
								}
								else
									str_segmentCriteria = "";
							}
						}
				}
				// Header boxes are overwritten only while each grid has at most one row, so
				// dragging a second segment adds its selections without changing the code being
				// edited.
				if(this.rad_Edit.Checked==true && this.dgv_Include.Rows.Count<=1  && this.dgv_Exclude.Rows.Count<=1)
				{
					if( DV[0]["Category"] != null )
						this.cmb_Category.Text=DV[0]["Category"].ToString().Trim();
					else
						this.cmb_Category.Text="";

					if( DV[0]["Category"] != null )
						this.txt_Category.Text=DV[0]["Category"].ToString().Trim();
					else
						this.txt_Category.Text="";

					if(DV[0]["segmentCode"]!=null)
						this.txt_Code.Text=DV[0]["segmentCode"].ToString().Trim();
					else
						this.txt_Code.Text="";
					if(DV[0]["SegmentDescription"]!=null)
						this.txt_Description.Text=DV[0]["SegmentDescription"].ToString().Trim();
					else
						this.txt_Description.Text="";
					this.txt_Criteria.Text=str_segmentCriteria;
					this.txt_GetCount.Text=str_URNCount;
				}					
			}
			
			// Sorting by Grid_Type brings EXCLUDE rows before INCLUDE rows. Rows with any other
			// Grid_Type are ignored, and each kept row has '@' restored to quotes before
			// AddToInclOrExcl adds it.
			str_Sql ="select Code, SelectionType, SelectionValues, Criteria, URN_Count, Grid_Type from " +BusinessLayer.str_Database +".dbo.Tbl_Selections where Code=@Code order by Grid_Type ";
			SqlDataReader res=SqlHelper.ExecuteReader(DatabaseLayer.con,System.Data.CommandType.Text,str_Sql,new SqlParameter("@Code",str_Code));

			if(res.HasRows)
			{
				while(res.Read())
				{						
					if(res["Grid_Type"].ToString().Trim().ToUpper().Equals("INCLUDE"))
						AddToInclOrExcl(this.dgv_Include,res["SelectionType"].ToString().Trim(),res["SelectionValues"].ToString().Trim(),res["Criteria"].ToString().Trim().Replace("@","'"),res["URN_COUNT"].ToString().Trim());
					else if(res["Grid_Type"].ToString().Trim().ToUpper().Equals("EXCLUDE"))
						AddToInclOrExcl(this.dgv_Exclude,res["SelectionType"].ToString().Trim(),res["SelectionValues"].ToString().Trim(),res["Criteria"].ToString().Trim().Replace("@","'"),res["URN_COUNT"].ToString().Trim());
				}
			}
				res.Close();

		}

		/// <summary>
		/// Add mode ignores double-clicks. In other modes a double-click on a filled data row
		/// reopens that row in its editor, and the row is taken from CurrentCell rather than
		/// e.RowIndex.
		/// </summary>
		private void dgv_Include_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			int int_RowID = 0;

			if(rad_Add.Checked == true)
				return;

			int_RowID = this.dgv_Include.CurrentCell.RowIndex;

			if(int_RowID == this.dgv_Include.RowCount-1)	// if clicked on last row
				return;
		
			// A negative row or column index means the header was clicked.
			if(e.RowIndex < 0 || e.ColumnIndex < 0) // If clicked on Header text
				return;

			Fill_GrdInlcExcl(this.dgv_Include, int_RowID);
		}

		/// <summary>
		/// Same rules as the Include grid: Add mode, the last row and header clicks are ignored.
		/// </summary>
		private void dgv_Exclude_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			if(rad_Add.Checked == true)
				return;

			int int_RowID = dgv_Exclude.CurrentCell.RowIndex;

			if(int_RowID == this.dgv_Exclude.RowCount-1) // if double clicked on last row i.e., empty row
				return;

			if(e.RowIndex < 0 || e.ColumnIndex < 0) // If double clicked on Header text
				return;
			
			Fill_GrdInlcExcl(this.dgv_Exclude, int_RowID);
		}

		/// <summary>
		/// Column 0 holds the selection type. DD rows restore the drill-down grid from column 1 and
		/// its count from column 3, VAL rows restore the by-value controls, and other types do
		/// nothing. The matching click handler runs first so its panel is ready before being
		/// filled.
		/// </summary>
		private void Fill_GrdInlcExcl(DataGridView dgv_Ctrl,int int_RowID)
		{
			string str_SQL = "";
			if(dgv_Ctrl[0,int_RowID].Value.ToString().Trim().ToUpper().Equals("DD"))
			{
				this.rad_Drilldown.Checked = true;
				System.EventArgs popobjEvent = new System.EventArgs();
				this.rad_Drilldown_Click(this.rad_Drilldown,popobjEvent); // Call the segment Drill Down clicking Event
				this.txt_DDCount.Text = dgv_Ctrl[3,int_RowID].Value.ToString().Trim();
				str_SQL = dgv_Ctrl[1,int_RowID].Value.ToString().Trim();
				if(str_SQL.Trim()!="")
					Fill_RSInclGrid(str_SQL,this.dg_DrillDown); //Call the segment DrillDown grid filling
			}
			else if(dgv_Ctrl[0,int_RowID].Value.ToString().Trim().ToUpper().Equals("VAL"))
			{
				this.rad_SegmentationByValue.Checked = true;
				System.EventArgs popobjEvent = new System.EventArgs();
				this.rad_SegmentationByValue_Click(this.rad_SegmentationByValue,popobjEvent);

				str_SQL = dgv_Ctrl[1,int_RowID].Value.ToString().Trim();
				if(str_SQL.Trim()!="")
					this.Fill_SegmentByValue(str_SQL);
				this.txt_SgvalCount.Text = dgv_Ctrl[3,int_RowID].Value.ToString().Trim();
			}
		}

		/// <summary>
		/// Column 1 packs a grid, with "@#" ending each row and '@' separating cells. For example,
		/// "A@B@#C@D@#" becomes "A@B^C@D^", which splits into three pieces; the Length-1 bound
		/// drops the empty last piece, leaving rows [A,B] and [C,D].
		/// </summary>
		private void Fill_RSInclGrid(string str_GridInfo, DataGrid dg_Ctrl)
		{
			string[] GRIDROW, GRIDCELL;

			str_GridInfo = str_GridInfo.Replace("@#","^");
			GRIDROW = str_GridInfo.Split('^');
				
			// The shared Dt_DrillDown table is emptied first, so only the stored rows show.
			this.Dt_DrillDown.Rows.Clear();
			for(int i=0;i< GRIDROW.Length-1;i++)
			{	if(GRIDROW[i].Trim()!="")
				{
					GRIDCELL = GRIDROW[i].Split('@');
					this.Dt_DrillDown.Rows.Add(GRIDCELL);
					dg_Ctrl.DataSource = this.Dt_DrillDown;
				}
			}
		}
		
		/// <summary>
		/// Parses '@'-separated KEY=VALUE pairs after uppercasing, so the values are uppercased
		/// too. The four ChkXxx=1 flags tick checkboxes, which are all cleared first. Other pairs
		/// split at the first '=', so "Source=Sales@ValFrom=100" sets NODEVAL to "SALES" and
		/// txt_SgmtValFrom to "100".
		/// </summary>
		private void Fill_SegmentByValue(string str_SegmentValData)
		{
			chk_SgmtValDtFrom.Checked = chk_SgValDtTo.Checked = chk_SgValFrom.Checked = chk_SgValTo.Checked=false;
			
			string[] str_Data = new string[str_SegmentValData.Length];

			string STR="";
			string LBL="";
			string NODEVAL="";
			string OPRVAL="";
			
			foreach(string sCol in str_SegmentValData.Split('@'))
			{
				STR=sCol.ToString().Trim().ToUpper();
				if(STR.Trim()!="")
				{
					if(STR=="ChkDtFrom=1".ToUpper())
						chk_SgmtValDtFrom.Checked = true;
					else if(STR=="ChkDtTo=1".ToUpper())
						chk_SgValDtTo.Checked = true;
					else if(STR=="ChkValFrom=1".ToUpper())
						chk_SgValFrom.Checked = true;
                    else if(STR=="ChkValTo=1".ToUpper())
						chk_SgValTo.Checked =true;
					else
					{
						LBL=STR.Substring(0,STR.IndexOf('='));
						// The length is STR.Length minus the position of '=' minus one, which is
						// everything after the '='.
						OPRVAL=STR.Substring(STR.IndexOf('=')+1,STR.Length-LBL.Length-1);
					}

					if(LBL=="Source".ToUpper())
						NODEVAL=OPRVAL;
					else if(LBL=="OprDtFrom".ToUpper())
						cmb_SgvalDateFrom.Text=OPRVAL;
					else if(LBL=="OprDtTo".ToUpper())
						cmb_SgvalDateTo.Text=OPRVAL;
					else if(LBL=="OprValFrom".ToUpper())
						cmb_SgvalOpr1.Text=OPRVAL;
					else if(LBL=="OprValTo".ToUpper())
						cmb_SgvalOpr2.Text=OPRVAL;
					else if(LBL=="DtFrom".ToUpper())
						dtp_SgvalDateFrom.Text=OPRVAL;
					else if(LBL=="DtTo".ToUpper())
						dtp_SgvalDateTo.Text=OPRVAL;
					else if(LBL=="ValFrom".ToUpper())
						this.txt_SgmtValFrom.Text=OPRVAL;
					else if(LBL=="ValTo".ToUpper())
						this.txt_SgmtValTo.Text=OPRVAL;
				}                 
			}
				
			// Selects the first top-level node whose Tag text before its first '@' equals the
			// Source value, then shows the matching input group for it.
			TreeNode tv;
			this.tvw_SgmtValue.SelectedNode = null;
			for(int i=0;i<this.tvw_SgmtValue.Nodes.Count;i++)
			{
				if(tvw_SgmtValue.Nodes[i].Tag.ToString().Substring(0,(tvw_SgmtValue.Nodes[i].Tag.ToString().IndexOf('@')))==NODEVAL)
				{
					this.tvw_SgmtValue.SelectedNode = this.tvw_SgmtValue.Nodes[i];
					tv=tvw_SgmtValue.SelectedNode;
					Display_NodeControls(tv.Tag.ToString().ToUpper().Trim());
					break;	
				}
			}
		}

		private void Display_NodeControls(string str_SelectedNodeTag)
		{
			str_NodeDataType = str_SelectedNodeTag;

			int i = str_NodeDataType.IndexOf("@_",1) + 2;
			str_NodeDataType = str_NodeDataType.Substring(i,str_NodeDataType.IndexOf("_",i)-i);
      
			if((str_NodeDataType == "SMALLDATETIME")||(str_NodeDataType == "DATETIME"))
			{
				this.grp_SgmtValDate.Visible = true;
				this.grp_SgmtValueFields.Visible=false;
			}
			else if((str_NodeDataType=="SMALLMONEY")||(str_NodeDataType=="MONEY"))
			{
				this.grp_SgmtValueFields.Visible=true;
				this.grp_SgmtValDate.Visible = false;
			}
		}

		/// <summary>
		/// Add mode enables code entry and every segmentation type, with by-category as the
		/// default. If the code still in the box already exists in SegmentationMaster, the fields
		/// are cleared so a new segment doesn't start from a saved one.
		/// </summary>
		private void rad_Add_Click(object sender, System.EventArgs e)
		{
			this.grp_Delete.Visible = false;
			this.grp_Include.Visible = true;
			this.grp_Exclude.Visible = true;
			this.grp_Add.Visible = true;
			this.grp_Add.Enabled=true;
			this.txt_Code.Enabled=true;

			this.rad_Drilldown.Enabled = true;
			this.rad_SegmentationByValue.Enabled=true;
			this.rad_VCC.Enabled=true;
			this.rad_SegmentationbyCategory.Enabled=true;
			this.rad_SegmentationbyCategory.Checked= true;
			this.cmb_Category.Visible = true;
			this.txt_Category.Visible = false;
			this.btn_New.Text = "&New";
			this.btn_New.Enabled = true;

			System.EventArgs popobjEvent = new System.EventArgs();
			this.rad_SegmentationbyCategory_Click(this.rad_SegmentationbyCategory,popobjEvent);

			SqlDataReader dr=SqlHelper.ExecuteReader(DatabaseLayer.con,System.Data.CommandType.Text,"Select * from " +BusinessLayer.str_Database +".dbo.SegmentationMaster where SegmentCode=@Code",new SqlParameter("@Code",this.txt_Code.Text.Trim()));	
			if(dr.HasRows)
			{
				this.txt_Code.Text="";this.txt_Description.Text="";this.txt_Criteria.Text="";this.txt_GetCount.Text="";
			}
			dr.Close();
			this.grpEditLock.Visible = false;
			this.rad_LockforEdit.Checked = true;
		}

		/// <summary>
		/// Edit mode locks the code box because that code identifies the rows deleted and rewritten
		/// on save. Save starts disabled in this mode.
		/// </summary>
		private void rad_Edit_Click(object sender, System.EventArgs e)
		{
			this.grp_Delete.Visible = false;
			this.grp_Include.Visible = true;
			this.grp_Exclude.Visible = true;
			this.grp_Add.Visible = true;
			this.grp_Add.Enabled=true;

			this.rad_Drilldown.Enabled = true;
			this.rad_SegmentationByValue.Enabled=true;
			this.rad_VCC.Enabled=true;
			this.rad_SegmentationbyCategory.Enabled=true;
			this.rad_SegmentationbyCategory.Checked= true;
			this.cmb_Category.Visible = true;
			this.txt_Category.Visible = true;

			this.btn_Save.Enabled = false;
			this.txt_Code.Enabled=false;

			System.EventArgs popobjEvent = new System.EventArgs();
			this.rad_SegmentationbyCategory_Click(this.rad_SegmentationbyCategory,popobjEvent);
		}

		/// <summary>
		/// Delete mode shows only the delete group and leaves by-category as the only enabled
		/// segmentation type.
		/// </summary>
		private void rad_Delete_Click(object sender, System.EventArgs e)
		{
			this.grp_Delete.Visible = true;
			this.grp_Include.Visible = false;
			this.grp_Exclude.Visible = false;
			this.grp_Add.Visible = false;

			this.rad_Drilldown.Enabled = false;
			this.rad_SegmentationByValue.Enabled=false;
			this.rad_VCC.Enabled=false;
			this.rad_SegmentationbyCategory.Enabled=true;
			this.rad_SegmentationbyCategory.Checked= true;
			this.cmb_Category.Visible = false;

			System.EventArgs popobjEvent = new System.EventArgs();
			this.rad_SegmentationbyCategory_Click(this.rad_SegmentationbyCategory,popobjEvent);  
		}

		/// <summary>
		/// Lists deletable segments as soon as a drag enters the delete grid, and does nothing when
		/// no node is selected. Each returned code for which bl_CodeExist is false is passed to
		/// Fill_DeleteGrid.
		/// </summary>
		private void dgv_Delete_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string str_code = "";
			string SQL = "";
			if(this.tvw_SgmtCategory.SelectedNode == null)
				return;
			
			// A PRN node stands for a category: its display text is matched against
			// Tbl_CodeCriteria.Category, giving every code in it. Any other node's Tag is matched
			// as a single code.
			if( this.tvw_SgmtCategory.SelectedNode.Tag.ToString().Trim().ToUpper().Substring(0,3) == "PRN")
			{
				str_code = this.tvw_SgmtCategory.SelectedNode.Text;
				SQL = "select tcc.code , tcc.Criteria , sm.SegmentDescription  from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria  Tcc inner join ";
				SQL = SQL + " " + BusinessLayer.str_Database + ".dbo.SegmentationMaster  sm on tcc.code=sm.SegmentCode and tcc.Category=@Code";
			}
			else
			{
				str_code = this.tvw_SgmtCategory.SelectedNode.Tag.ToString().Trim();
				SQL = "select tcc.code , tcc.Criteria , sm.SegmentDescription  from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria  Tcc inner join ";
				SQL = SQL + "" + BusinessLayer.str_Database + ".dbo.SegmentationMaster  sm ";
				SQL = SQL + " on tcc.code=sm.SegmentCode and tcc.code=@Code";
			}

			SqlDataReader dr = SqlHelper.ExecuteReader(DatabaseLayer.con,System.Data.CommandType.Text,SQL,new SqlParameter("@Code",str_code));

			if(dr.HasRows)
			{
				while(dr.Read())
				{
					if(bl_CodeExist(dr["code"].ToString().Trim()) == false)
						Fill_DeleteGrid(dr["code"].ToString().Trim(),dr["Criteria"].ToString().Trim() ,dr["SegmentDescription"].ToString().Trim());
				}
			}
				dr.Close();
		}
	}
}
