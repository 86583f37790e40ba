/*
 * Moves segment rows from the lookup table "Tbl_SM" in the DataSet Ds into the Include and Exclude
 * grids. Rows are picked either by a category or group tree node, or by value criteria set on a
 * checked segment-value node. For value criteria, Fill_fromSegmentValue reads the checked node and
 * the criteria controls, refuses a combination already recorded in the session temp table #SBV,
 * and derives a new CS key. It then stores the row and logs each statement in #UnsavedQueries
 * under the batch number kept in BusinessLayer.b. Return_SQL_CLASS rebuilds a WHERE fragment over
 * MR_Segmentation, from the controls or from a stored #SBV row. The methods share the DV view
 * field and the g_dupe, g_LupSBV and g_chkvld flags.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElleDex
{
	public partial class frm_CreateNew : Form
	{
		//@@ *********************  SEGMENT VALUES  *************************
		#region Function CHECK CODE EXIST
		private bool Check_CodeExist ( string str_Code )
		{
			// Scans the Include grid and then the Exclude grid, returning on the first match. The
			// cell text is upper-cased and trimmed but str_Code is not, so callers must pass the
			// code already upper-cased and trimmed. Cells with a null value are skipped.
			bool bl_ViewFlag=false;
			int i=0;
			for (i=0; i<dg_Include.Rows.Count; i++)
			{
				if  ((dg_Include.Rows[i].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value != null) && (dg_Include.Rows[i].Cells[(int)DexGridViewColumns.dgVQDesign_Code].Value.ToString().ToUpper().Trim().Equals(str_Code)))
				{
					bl_ViewFlag=true;
					return bl_ViewFlag;
				}
			}
			for (i=0; i<dg_Exclude.Rows.Count; i++)
			{
				if  ((dg_Exclude.Rows[i].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value != null) && (dg_Exclude.Rows[i].Cells[(int)DexGridViewColumns.dgVEXQDesign_Code].Value.ToString().ToUpper().Trim().Equals(str_Code)))
				{
					bl_ViewFlag=true;
					return bl_ViewFlag;
				}
			}
			return bl_ViewFlag;
		}
		#endregion
		#region Functions FILL GRID - EXCLUDE - with FILTERS
		// For no filter
		private void Fill_ExcludeGrid(DataSet Ds, string str_Filter, DataGridView dgv_Type)
		{
			// Replaces the shared DV field with a new view filtered by str_Filter. Only the copy
			// loop below sits inside the try, so an error raised while building the view reaches
			// the caller.
			DV=new DataView(Ds.Tables["Tbl_SM"]);
			DV.RowFilter=str_Filter;
			object[] o=new object[8];
			int i=0;
			try
			{
				for(i=0; i<DV.Count; i++)
				{
					// Skips a code already present in either grid, so dragging the same category
					// twice adds no duplicate rows.
					if (!Check_CodeExist(DV[i][1].ToString().Trim().ToUpper()))
					{
						o[0]=DV[i][0].ToString();
						o[1]=DV[i][1].ToString();
						o[2]=DV[i][2].ToString();
						// Source column 5 lands in grid column 3, and the code (column 1) is
						// repeated in grid column 7; the three middle cells start empty.
						o[3]=DV[i][5].ToString();
						o[4]="";
						o[5]="";
						o[6]="";
						o[7]=DV[i][1].ToString();
							
						dgv_Type.Rows.Add(o);
					}
				} 
			}
			catch(Exception ex)
			{
				// An error part way through leaves the rows added before it in the grid.
				MessageBox.Show(ex.Message,"Error");
			}
		}
		#endregion

		#region Function FILL FROM CATEGORY
		private void Fill_FromCategory(string Str_FillGrid)
		{
			string str="";
			string strtg="";
			string strfilt="";
			string topLevel="";

			if(tvw_SgmtCategory.SelectedNode==null)
				return;
			// Tags longer than two characters are cut to a three-character prefix; shorter tags
			// are compared whole, so Substring never runs past the end here.
			if(tvw_SgmtCategory.SelectedNode.Tag.ToString().Length >2)
			{
				topLevel=tvw_SgmtCategory.SelectedNode.Tag.ToString().Substring(0,3);
			}
			else
				topLevel=tvw_SgmtCategory.SelectedNode.Tag.ToString();
			// A "PRN" prefix marks a category node, filtered by its own text. Any other node is
			// filtered by its parent's text plus its own tag. For example, a node tagged "AGE"
			// under "Demographics" gives " Category ='Demographics' and Code='AGE'".
			if(topLevel.Trim().ToUpper().Equals("PRN"))
			{
				str=tvw_SgmtCategory.SelectedNode.Text.Trim();
				strfilt=" Category ='"+str+"'";
			}
			else
			{
				str=tvw_SgmtCategory.SelectedNode.Parent.Text.Trim();
				strtg=tvw_SgmtCategory.SelectedNode.Tag.ToString().Trim();
				strfilt=" Category ='" +str+"' and Code='" +strtg +"'";
			}
			// The target grid is matched case-insensitively; any value other than INCLUDE or
			// EXCLUDE adds nothing.
			if (Str_FillGrid.Trim().ToUpper().Equals("INCLUDE"))
				Fill_IncludeGrid(Ds,strfilt,dg_Include);
			else if (Str_FillGrid.Trim().ToUpper().Equals("EXCLUDE"))
				Fill_ExcludeGrid(Ds,strfilt,dg_Exclude);

		}
		#endregion
		#region Function DRAG ENTER FROM GROUP
		private void tvw_SgmtGroup_DragEnter(object sender, DragEventArgs e)
		{
			// Only text payloads are accepted, which matches the string that ItemDrag sends.
			if (e.Data.GetDataPresent(DataFormats.Text))
				e.Effect=DragDropEffects.Move;
			else
				e.Effect=DragDropEffects.None;
		}
		private void tvw_SgmtGroup_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Keeps the dragged node in DragNode, because the drop payload carries only the node's
			// ToString text, not the node itself.
			DragNode = (TreeNode)e.Item;
			string ss=e.Item.ToString();
			DoDragDrop(ss, DragDropEffects.Copy | DragDropEffects.Move);
		}
		#endregion
		#region Function FILL FROM GROUP
		private void Fill_FromGroup(string Str_FillGrid)
		{
			string str="";
			string strtg="";
			string strfilt="";
			string topLevel="";

			if(tvw_SgmtGroup.SelectedNode==null)
				return;
			topLevel=tvw_SgmtGroup.SelectedNode.Tag.ToString().Substring(0,3);
			if(topLevel.Trim().ToUpper().Equals("PRN"))
			{
				str=tvw_SgmtGroup.SelectedNode.Text.Trim();
				strfilt=" ParentID ='"+str+"'";
			}
			else
			{
				str=tvw_SgmtGroup.SelectedNode.Parent.Text.Trim();
				strtg=tvw_SgmtGroup.SelectedNode.Tag.ToString().Trim();
				strfilt=" ParentID ='" +str+"' and Code='" +strtg +"'";
			}
			if (Str_FillGrid.Trim().ToUpper().Equals("INCLUDE"))
				Fill_IncludeGrid(Ds,strfilt,dg_Include);
			else if (Str_FillGrid.Trim().ToUpper().Equals("EXCLUDE"))
				Fill_ExcludeGrid(Ds,strfilt,dg_Exclude);
		}
		#endregion

		//@@ ***********************  VCC  *******************************
		#region Event CLICK VCC Clear
		private void btn_vccClear_Click(object sender, EventArgs e)
		{
			// Besides resetting the VCC inputs, this removes the logged VCC statements for the
			// current batch, so they are no longer held as unsaved work.
			Dt_VCC.Rows.Clear();
			btn_vccExclude.Enabled=false;
			btn_vccInclude.Enabled=false;
			txt_vccCode.Text = "";
			txt_vccDescription.Text = "";
			txt_vccCount.Text = "";
			// Remove lines
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,"DELETE FROM [#UnsavedQueries] WHERE ((SECTION = 'SEL') AND (Series = 'VCC') AND (Batch = "+ BusinessLayer.b +"))");
		}
		#endregion

		//@@ *********************  SEGMENT VALUES  *************************
		#region Event CLICK SEGMENT BY VALUE - Include

		private void btn_SgmtValInclude_Click(object sender, EventArgs e)
		{
			// Cumulative counts are cleared first, since adding a row makes any earlier totals
			// stale.
			Clear_CumCount();
			// Fill_fromSegmentValue sets g_dupe when no node is checked or the criteria repeat an
			// earlier one. Returning early keeps the inputs so the user can correct them.
			g_dupe = false;
			Fill_fromSegmentValue("INCLUDE");
			if (g_dupe) { return; } 

			btn_SgmtValExclude.Enabled=false;
			btn_SgmtValInclude.Enabled=false;
			chk_SgmtValDtFrom.Checked=false; 
			chk_SgValDtTo.Checked=false; 
			chk_SgValFrom.Checked=false ; 
			chk_SgValTo.Checked=false; 
			cmb_SgvalOpr1.Text="";
			cmb_SgvalOpr2.Text="";
            // Only second-level nodes are unchecked, because those are the only nodes
            // Return_Values_CLASS reads as a selection.
            foreach (TreeNode node in tvw_SgmtValue.Nodes)
			{
                foreach (TreeNode treeNode in node.Nodes)
                    treeNode.Checked = false;
            }
			txt_SgvalCount.Text="";
			txt_SgmtValFrom.Text="";
			txt_SgmtValTo.Text="";
			AlignGrid();
			SetCountInGrid();
			this.Cursor = Cursors.Arrow;
		}
		#endregion
		#region function RETURN Vars FROM SEGMENT VALUE
		/// <summary>
		/// Returns a fragment that starts at FROM (the caller supplies the SELECT) in PassStrSQL.
		/// PassBoolnv is set to true when validation fails. If no operator applies, PassStrSQL is
		/// empty while PassBoolnv stays false.
		/// </summary>
		public SgmtValuesSQLStr Return_SQL_CLASS()
		{
			SgmtValuesSQLStr tc = new SgmtValuesSQLStr();
			string s_SgmtValuesSqlStr="";
			string s_Node="";
			string str_ValType="";
			string str_DataType="";
			string str_From="";
			string str_To="",str_FromOp="",str_ToOp="";
			string QueryStr="";
			SqlDataReader dr1;

			tc.PassBoolnv=false;

			if (!g_LupSBV)
			{
				// When no node is checked, Return_Values_CLASS shows its own message and s_Node
				// stays empty.
				s_Node=Return_Values_CLASS().PassStrNode;
				str_DataType=str_NodeDataType.ToUpper();
				if (grp_SgmtValueFields.Visible)
				{
					str_ValType="Value";
					str_FromOp=cmb_SgvalOpr1.Text.Trim();
					str_ToOp=cmb_SgvalOpr2.Text.Trim();
					str_From=txt_SgmtValFrom.Text;
					str_To=txt_SgmtValTo.Text;
				}
				else if (grp_SgmtValDate.Visible)
				{
					str_ValType="Date";
					str_FromOp=cmb_SgvalDateFrom.Text.Trim();
					str_ToOp=cmb_SgvalDateTo.Text.Trim();
					str_From=dtp_SgvalDateFrom.Text;
					str_To=dtp_SgvalDateTo.Text;
				}
			} // If was loaded from another segment
			else if (g_LupSBV)
			{
				// Loads a stored criterion by its CS key. The ordinals follow the #SBV creation
				// order: 1 Code, 2 ValDt, 4 Opr1, 5 Val1, 6 Opr2, 7 Val2, 8 DataType. CS is the
				// primary key, so at most one row is read; with none, every value stays empty.
				s_SgmtValuesSqlStr="SELECT * FROM [#SBV] WHERE (CS = '"+g_Code+"')";
				dr1=SqlHelper.ExecuteReader(DatabaseLayer.con,CommandType.Text,s_SgmtValuesSqlStr);
				while (dr1.Read())
				{
					s_Node=dr1.GetString(1);
					str_ValType=dr1.GetString(2);
					str_FromOp=dr1.GetString(4);
					str_From=dr1.GetString(5);
					str_ToOp=dr1.GetString(6);
					str_To=dr1.GetString(7);
					str_DataType=dr1.GetString(8);
				}
				dr1.Close();
			}

			if (str_ValType=="Value") // NORMAL SEGMENT VALUES
			{
				// These checks always read the on-screen controls, even when the criterion values
				// came from #SBV.
				if (g_chkvld)
				{
					if (chk_SgValFrom.Checked && cmb_SgvalOpr1.Text.Trim() !="" && txt_SgmtValFrom.Text.Trim()!="")
					{
					}
					else
					{
						MessageBox.Show("Value/Value To criteria must be entered and tick box must be acivated","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
					if (chk_SgValTo.Checked && !chk_SgValFrom.Checked) 
					{
						MessageBox.Show("Value/Value From criteria must be entered for From/To filters or to apply a single criterion","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
					// The To line passes when it is ticked with both operator and value filled, or
					// when it is unticked with both empty. && binds tighter than ||, which gives
					// exactly these two cases.
					if (chk_SgValTo.Checked && cmb_SgvalOpr2.Text.Trim() !="" && txt_SgmtValTo.Text.Trim()!="" || (!chk_SgValTo.Checked && cmb_SgvalOpr2.Text.Trim()=="" && txt_SgmtValTo.Text.Trim()=="") )
					{
					}
					else
					{
						MessageBox.Show("Please enter both Operator and Value","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
				}
				// Operators are spliced straight into the SQL text, so only the listed comparison
				// keywords are allowed through.
				if ((str_FromOp.Trim()!="" && !IsComparisonOperator(str_FromOp)) || (str_ToOp.Trim()!="" && !IsComparisonOperator(str_ToOp)))
				{
					MessageBox.Show("Please select a valid Operator","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

					tc.PassBoolnv=true; 
					return tc;
				}
				// Any type whose name contains neither CHAR nor TEXT needs a numeric literal,
				// because those values are inserted unquoted below.
				if (!str_DataType.ToUpper().Contains("CHAR") && !str_DataType.ToUpper().Contains("TEXT"))
				{
					if ((str_FromOp.Trim()!="" && !IsNumericLiteral(str_From)) || (str_ToOp.Trim()!="" && !IsNumericLiteral(str_To)))
					{
						MessageBox.Show("Please enter a numeric Value","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
				}
				// Money types wrap each value in Convert(Money, ...), so the comparison is done as
				// money rather than as a raw number.
				if ((str_DataType.ToUpper()=="MONEY")|| (str_DataType.ToUpper()=="SMALLMONEY"))
				{
					if (str_FromOp.Trim()!="" && str_ToOp.Trim()=="")
					{
						QueryStr="FROM "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " Convert(Money,"+str_From+ ")))";
					}
					else if (str_FromOp.Trim()!="" && str_ToOp.Trim()!="")
					{
						QueryStr="FROM  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " Convert(Money,"+str_From + ")) and  (data "+str_ToOp.Trim()+ " Convert(Money,"+str_To+ "))) ";
					}
				}
				else if ((str_DataType.ToUpper().Contains("CHAR"))|| (str_DataType.ToUpper().Contains("TEXT")))
				{
					// Character values are quoted with embedded quotes doubled. For example,
					// operator ">=" with value "O'Brien" gives data >= 'O''Brien'.
					if (str_FromOp.Trim()!="" && str_ToOp.Trim()=="")
					{
						QueryStr="FROM  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " '"+str_From.Replace("'","''")+ "'))";
					}
					else if (str_FromOp.Trim()!="" && str_ToOp.Trim()!="")
					{
						QueryStr="FROM  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " '"+str_From.Replace("'","''") + "') and  (data "+str_ToOp.Trim()+ " '" +str_To.Replace("'","''")+ "'))";
					}
				}
				else    
				{
					// All other types use the literal as typed; it was checked as numeric above.
					if (str_FromOp.Trim()!="" && str_ToOp.Trim()=="")
					{
						QueryStr="FROM  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " "+str_From+ "))";
					}
					else if (str_FromOp.Trim()!="" && str_ToOp.Trim()!="")
					{
						QueryStr="FROM  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+ s_Node +"') and (data is not null) and (data "+str_FromOp.Trim()+ " "+str_From + ") and  (data "+str_ToOp.Trim()+ " "+str_To+ "))";
					}
				}
			}
			else if (str_ValType=="Date") // DATE VALUES NEED TO BE DEALED SEPARATELY
			{
				if (g_chkvld)
				{
					if (chk_SgmtValDtFrom.Checked && cmb_SgvalDateFrom.Text.Trim() !="" && dtp_SgvalDateFrom.Text.Trim()!="")
					{
					}
					else 
					{
						MessageBox.Show("Date/Date From criteria must be entered and tick-box must be activated","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
					if (!chk_SgmtValDtFrom.Checked && chk_SgValDtTo.Checked)
					{
						MessageBox.Show("Please use 'Date/Date From' line for From/To criteria or to apply a single criterion","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
					// A date picker always has text, so only the operator is required to be blank
					// when the To line is unticked.
					if (chk_SgValDtTo.Checked && cmb_SgvalDateTo.Text.Trim() !="" && dtp_SgvalDateTo.Text.Trim()!="" || (!chk_SgValDtTo.Checked && cmb_SgvalDateTo.Text.Trim()==""))
					{
					}
					else
					{
						MessageBox.Show("Both 'Date To' and 'Operator' need to be completed and the check-box activated" ,"Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

						tc.PassBoolnv=true; 
						return tc;
					}
				}
				if ((str_FromOp.Trim()!="" && !IsComparisonOperator(str_FromOp)) || (str_ToOp.Trim()!="" && !IsComparisonOperator(str_ToOp)))
				{
					MessageBox.Show("Please select a valid Operator","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

					tc.PassBoolnv=true; 
					return tc;
				}
			
				if (str_FromOp.Trim()!="" && str_ToOp.Trim()=="")
				{
					// Hyphens are stripped from the picker text and quotes doubled. The text is
					// then parsed with SQL Server style 101 (month/day/year), as is the stored
					// data.
					QueryStr="From  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+s_Node+"') and (data is not null) and (convert(datetime,data,101) "+str_FromOp.Trim()+" convert(datetime,'"+str_From.Replace("-","").Replace("'","''") +"',101))) ";
				}
				else if (str_FromOp.Trim()!="" && str_ToOp.Trim()!="")
				{
					QueryStr="From  "+BusinessLayer.str_Database+"..MR_Segmentation WHERE ((Code = '"+s_Node+"') and (data is not null) and (convert(datetime,data,101) "+str_FromOp.Trim()+" convert(datetime,'"+str_From.Replace("-","").Replace("'","''")+"',101)) and (convert(datetime,data,101) "+str_ToOp.Trim()+" convert(datetime,'"+str_To.Replace("-","").Replace("'","''")+"',101)))";
				}
			}  
			tc.PassStrSQL=QueryStr;	
	
			return tc;
		}
		private static bool IsComparisonOperator(string op)
		{
			// Matching ignores case and outer spaces, so "not like" is accepted; inner spacing
			// must be exact.
			switch (op.Trim().ToUpper())
			{
				case "=": case "<>": case "!=": case ">": case "<": case ">=": case "<=": case "!<": case "!>": case "LIKE": case "NOT LIKE":
					return true;
				default:
					return false;
			}
		}
		private static bool IsNumericLiteral(string value)
		{
			decimal d;
			// A null value is rejected. The Float style accepts a sign, a decimal point and an
			// exponent ("-2.5", "1e3") but not thousands separators, so "1,000" fails.
			return value != null && decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}
		public  SgmtValuesValidations Return_Values_CLASS()
		{
			SgmtValuesValidations tc = new SgmtValuesValidations ();
			string strNode="";
			tc.PassBoolNs =false;
			int pos;
            // The break below only leaves the inner loop. Each parent therefore contributes its
            // first checked child, and a later parent overwrites an earlier one.
            foreach (TreeNode node in tvw_SgmtValue.Nodes)
			{
                if (node.Nodes.Count > 0)
					{
                        foreach (TreeNode treeNode in node.Nodes)
						{
                            if (treeNode.Checked)
							{
                                strNode = treeNode.Tag.ToString().Trim().ToUpper();
								// Tags carry the code before an "@_" marker, so "inc01@_x" becomes
								// "INC01". The search starts at index 1, so a marker at position 0
								// is not found.
								pos=strNode.IndexOf("@_",1);
								strNode=strNode.Substring(0,pos);
								tc.PassBoolNs =true;
								tc.PassStrNode=strNode; 
								// The data type comes from the shared str_NodeDataType field, not
								// from the checked node.
								tc.PassStrDT=str_NodeDataType.ToUpper();
								break;
							}
						} //if
					} // For Treeview nodes
			}
			if (!tc.PassBoolNs)
				MessageBox.Show("Please select item from treeview control","Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

			return tc;
		}
		#endregion
		#region function FILL FROM SEGMENT VALUE - GRID
		private void Fill_fromSegmentValue(string str_GridType)
		{
			string str_GridTYPE=str_GridType;
			string s_FromTreeNode="";
			string QueryStr="";
			string NodeDT="";
			string strMsg="";
			string sNewCS="";
			string sCS="";
			string str_From="";
			string str_To="";
			string str_Count="";
			string str_From1="";
			string str_To1="";
			string str_From2="";
			string str_To2="";
			string str_Opr2="";
			string str_Val2="";
			int ResultInt=0;

			//First, condition 
			str_Count=txt_SgvalCount.Text;

			// No checked node counts as a duplicate, so the click handler stops without clearing
			// the inputs.
			SgmtValuesValidations nodeVals=Return_Values_CLASS();
			if (!nodeVals.PassBoolNs)
			{
				g_dupe=true;
				return;
			}
			s_FromTreeNode=nodeVals.PassStrNode;
			NodeDT=nodeVals.PassStrDT;
			if (grp_SgmtValDate.Visible)
			{
				str_From="Date";
					
				if (chk_SgmtValDtFrom.Checked)
				{
					// str_From1 and str_To1 hold display text such as ">='date'" or ">=100" for
					// the grid. str_From2/str_To2 and str_Opr2/str_Val2 hold operator and value
					// separately for the #SBV columns Opr1, Val1, Opr2 and Val2.
					str_From1=cmb_SgvalDateFrom.Text+"'"+dtp_SgvalDateFrom.Text+"'";
					str_From2=cmb_SgvalDateFrom.Text;
					str_To2=dtp_SgvalDateFrom.Text;
				}
				if (chk_SgValDtTo.Checked)
				{
					str_To1=cmb_SgvalDateTo.Text+"'"+dtp_SgvalDateTo.Text+"'";
					str_Opr2=cmb_SgvalDateTo.Text;
					str_Val2=dtp_SgvalDateTo.Text;
				}
			}
			else
				if (grp_SgmtValueFields.Visible)
			{
				str_From="Value";

				if (chk_SgValFrom.Checked)
				{
					str_From1=cmb_SgvalOpr1.Text+txt_SgmtValFrom.Text.Trim();
					str_From2=cmb_SgvalOpr1.Text;
					str_To2=txt_SgmtValFrom.Text.Trim();
				}
				if (chk_SgValTo.Checked)
				{
					str_To1=cmb_SgvalOpr2.Text+txt_SgmtValTo.Text.Trim();
					str_Opr2=cmb_SgvalOpr2.Text;
					str_Val2=txt_SgmtValTo.Text.Trim();
				}
			}

			// Second, check if there is any criteria applied to this Treenode
			ResultInt=0;

			// On first use #SBV does not exist, so the batch returns no result.
			// Convert.ToInt32(null) then yields 0 and the check passes. IorE is part of the match,
			// so the same criteria may appear once in each grid.
			QueryStr="IF OBJECT_ID (N'tempdb.dbo.[#SBV]',N'U') IS NOT NULL BEGIN ";
			QueryStr=QueryStr+"SELECT DISTINCT COUNT(Code) FROM [#SBV] WHERE ((Code = @Code) AND (Valdt = @ValDt) AND (IorE = @IorE) AND (Opr1 = @Opr1) AND (Val1 = @Val1) AND (Opr2 = @Opr2) AND (Val2 = @Val2) AND (DataType = @DataType)) END ";
			ResultInt=System.Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con,CommandType.Text,QueryStr,
				new SqlParameter("@Code",s_FromTreeNode ?? ""),
				new SqlParameter("@ValDt",str_From),
				new SqlParameter("@IorE",str_GridTYPE ?? ""),
				new SqlParameter("@Opr1",str_From2),
				new SqlParameter("@Val1",str_To2),
				new SqlParameter("@Opr2",str_Opr2),
				new SqlParameter("@Val2",str_Val2),
				new SqlParameter("@DataType",NodeDT ?? "")));
			if (ResultInt>0)
			{
				MessageBox.Show("You have already made a selection with this criteria" ,"Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				g_dupe=true;
				return;
			}
			ResultInt=0;

			// If not repeated doesn't matter the growth (above 99), length becomes 2,3,4 etc
			sCS="";
			QueryStr="IF OBJECT_ID (N'tempdb.dbo.[#SBV]',N'U') IS NOT NULL BEGIN ";
			// CS has the form Code_NN_X, and the SUBSTRING extracts NN. For Code "AGE" and CS
			// "AGE_07_I", it starts at 5 with length 8-3-3 = 2, giving "07", which is 7. The next
			// key is then "AGE_08_I". Numbering is kept separately per grid through IorE.
			QueryStr=QueryStr+"SELECT COALESCE(MAX(CONVERT(int, SUBSTRING(CS, LEN(Code) + 2, LEN(CS) - LEN(Code) - 3))), 0) FROM [#SBV] WHERE ((Code = @Code) AND (IorE = @IorE)) END ";
			ResultInt=System.Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con,CommandType.Text,QueryStr,new SqlParameter("@Code",s_FromTreeNode ?? ""),new SqlParameter("@IorE",str_GridType ?? "")));
			ResultInt++;
			sCS=ResultInt.ToString();
			// Numbers below 10 are zero-padded to two digits. From 100 the number simply gets
			// longer, which the variable-length SUBSTRING above still reads.
			if (sCS.Length<2)
			{
				sCS="0"+ResultInt.ToString();
			}
			sCS="_"+ sCS + "_" + str_GridType.Substring(0,1);
			sNewCS=s_FromTreeNode+sCS;
			// TABLE CREATION *** ADD PRIMARY KEY CONSTRAINT STARTING TEMPORARY TABLE
			QueryStr="IF OBJECT_ID (N'tempdb.dbo.[#SBV]',N'U') IS NULL BEGIN ";
			QueryStr=QueryStr+"CREATE table [#SBV] (CS Varchar(20) NOT NULL, Code Varchar(20), ValDt Varchar(5), IorE Varchar(10), Opr1 Varchar(10), Val1 Varchar(50), ";
			QueryStr=QueryStr+"Opr2 Varchar(10), Val2 Varchar(50),DataType Varchar(20), CONSTRAINT [PK_SBV] PRIMARY KEY CLUSTERED ([CS] ASC)) END ";

			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,QueryStr);

			// SAVE Data in Unsaved Queries temporary table
			BusinessLayer.b=System.Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con,CommandType.Text,"SELECT COALESCE(MAX(Batch)+1, 1) as BS FROM [#UnsavedQueries] WHERE (SECTION = 'SEL')"));
			// Single quotes become the text CHAR(39), so the statement can sit inside a quoted
			// literal. The step numbers 1 and 2 record that creation precedes the insert.
			strMsg=QueryStr.Replace("'","CHAR(39)");
			strMsg="INSERT INTO [#UnsavedQueries] VALUES ("+ BusinessLayer.b+", 'SEL', 'SBV', 1, '" + sNewCS + "','" + strMsg + "')";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,strMsg);

			QueryStr="SET QUOTED_IDENTIFIER ON ";
			// Values go in by position, so their order must match the CREATE column list above.
			QueryStr=QueryStr+"BEGIN INSERT INTO #SBV VALUES ('"+ sNewCS + "', '"+ s_FromTreeNode+"', '"+str_From+"', '"+str_GridType+"', '"+str_From2.Replace("'","''")+"', '"+str_To2.Replace("'","''")+"', '"+str_Opr2.Replace("'","''")+"', '"+str_Val2.Replace("'","''")+"', '" +NodeDT+ "') END";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,QueryStr);

			// SAVE Data in Unsaved Queries temporary table
			strMsg=QueryStr.Replace("'","CHAR(39)");
			strMsg="INSERT INTO [#UnsavedQueries] VALUES ("+ BusinessLayer.b+", 'SEL', 'SBV', 2, '" + sNewCS + "', '"+ strMsg +"')";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,strMsg);

			// Reused as a DataView filter selecting only the chosen code from Tbl_SM.
			s_FromTreeNode =" Code ='"+s_FromTreeNode+"'";						
    
			if (str_GridType.ToUpper().Trim()=="INCLUDE")
				Fill_IncludeGrid(Ds,s_FromTreeNode,dg_Include,str_From1,str_To1,str_Count,sCS);
			else if (str_GridType.ToUpper().Trim()=="EXCLUDE")
				Fill_ExcludeGrid(Ds,s_FromTreeNode,dg_Exclude,str_From1,str_To1,str_Count,sCS);

			// Updating on Unsaved Queries the Code for the Segment
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con,CommandType.Text,"UPDATE [#UnsavedQueries] SET Code = '"+sNewCS+"' WHERE ((SECTION = 'SEL') AND (Series = 'SBV') AND (Batch = "+ BusinessLayer.b +"))");
		}
		#endregion
		#region PANELS ACTIVATION Segment By Value, FILL INCLUDE GRID - Filters included
		/// <summary>
		/// Builds the criteria text in parentheses, e.g. " ( &gt;=100 and &lt;=200)", and appends
		/// it to the source description in grid column 4. The CS suffix s is appended to the code
		/// to form the formula name.
		/// </summary>
		private void Fill_IncludeGrid(DataSet Ds, string str_Filter, DataGridView dgv_Type, string str_FromVal, string str_ToVal, string str_Count, string s )
		{

			string str_FormulaDescr="";

			DV=new DataView(Ds.Tables["Tbl_SM"]);
			DV.RowFilter=str_Filter;
			string QueryStr="";

			QueryStr=" ( "+str_FromVal;
			if (str_ToVal !="")
				QueryStr=QueryStr+ " and "+ str_ToVal;
			QueryStr=QueryStr+ ")";

			object[] o=new object[15];
			int i=0;
			try
			{
				for(i=0; i<DV.Count; i++)
				{
					str_FormulaDescr=DV[i][1].ToString()+ s;

					// The row count before the add serves as the new row's sequence number.
					o[0]=dgv_Type.Rows.Count.ToString();
					o[1]=1;
					o[2]="SegmentByValue";
					o[3]=str_FormulaDescr;
					o[4]=DV[i][2].ToString()+QueryStr;
					o[5]=str_Count;
					o[6]="";
					o[7]="";
					o[8]=100;
					o[9]="";
					o[10]=DV[i][4].ToString();
					o[11]=str_FromVal;
					o[12]=str_ToVal;
					o[13]=DV[i][1].ToString();
					
					// With one row already in the grid the running total is just this count.
					// Otherwise RunningTotal extends the total from the last existing row.
					if (dgv_Type.Rows.Count==1)
						o[14]=str_Count;
					else
					{
						int lastRow=dgv_Type.Rows.Count-1;
						o[14]=RunningTotal(dgv_Type, lastRow, str_Count).ToString();
					}

					dgv_Type.Rows.Add(o);

					int newRow=dgv_Type.Rows.Count-1;
					// After the add, column 1 of the row just before the new one is set to 1.
					dgv_Type.Rows[newRow-1].Cells[1].Value=1;	
				} // For
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}
		#endregion
		#region Button Segment By Value Exclude click
		private void btn_SgmtValExclude_Click(object sender, EventArgs e)
		{
			Clear_CumCount();
			g_dupe = false;
			Fill_fromSegmentValue("EXCLUDE");
			if (g_dupe) {return;} 

			btn_SgmtValExclude.Enabled=false;
			btn_SgmtValInclude.Enabled=false;
			chk_SgmtValDtFrom.Checked=false; 
			chk_SgValDtTo.Checked=false; 
			chk_SgValFrom.Checked=false ; 
			chk_SgValTo.Checked=false; 
			cmb_SgvalOpr1.Text="";
			cmb_SgvalOpr2.Text="";
            foreach (TreeNode node in tvw_SgmtValue.Nodes)
			{
                foreach (TreeNode treeNode in node.Nodes)
					treeNode.Checked=false;
			}
			txt_SgvalCount.Text="";
			txt_SgmtValFrom.Text="";
			txt_SgmtValTo.Text="";
			AlignGrid();
			SetCountInGrid();
			this.Cursor = Cursors.Arrow;
		}
		#endregion
		#region Function FILL GRID - EXCLUDE - with FILTERS
		/// <summary>
		/// Unlike the three-argument overload, this does not consult Check_CodeExist. The same code
		/// can therefore appear several times, each with its own criteria and CS suffix.
		/// </summary>
		private void Fill_ExcludeGrid(DataSet Ds, string str_Filter, DataGridView dgv_Type, string str_FromVal, string str_ToVal, string str_Count, string s )
		{
			string str_FormulaDescr="";

			DV=new DataView(Ds.Tables["Tbl_SM"]);
			DV.RowFilter=str_Filter;
			string QueryStr="";

			QueryStr=" ( "+str_FromVal;
			if (str_ToVal !="")
				QueryStr=QueryStr+ " and "+ str_ToVal;
			QueryStr=QueryStr+ ")";

			object[] o=new object[8];
			int i=0;
			try
			{
				for(i=0; i<DV.Count; i++)
				{
					str_FormulaDescr=DV[i][1].ToString()+ s;
					// The Exclude grid has eight columns with no sequence, count or running-total
					// cells.
					o[0]="SegmentByValue";
					o[1]=str_FormulaDescr;
					o[2]=DV[i][2].ToString()+QueryStr;
					o[3]=str_Count;
					o[4]=DV[i][4].ToString();
					o[5]=str_FromVal;
					o[6]=str_ToVal;
					o[7]=DV[i][1].ToString();
					dgv_Type.Rows.Add(o);
				} 
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}
		#endregion

		//@@ **************  CUMULATIVE COUNT  *****************************
		#region BUTTON Cumulative Count Click
		private void btn_CumCount_Click(object sender, EventArgs e)
		{
			// A count needs at least one typed row in the Include grid. Old totals are cleared
			// before LogicCount runs, and a new count is blocked by disabling the button.
			if (!Check_IncludeGridRows()) {return;} 
			Clear_CumCount();
			LogicCount();
			btn_Print.Enabled=true;
			btn_Next.Enabled=true;
			btn_CumCount.Enabled=false;
			this.Cursor = Cursors.Arrow;
		}
		#endregion
		#region Function CHECK INCLUDE Grid rows
		private  bool Check_IncludeGridRows()
		{
			bool bl_Inc=false;
			int i=0;

			for (i=0;i<dg_Include.Rows.Count;i++)
			{
				// Only rows with a Type value count, so empty rows do not satisfy the check.
				if (dg_Include.Rows[i].Cells[(int)DexGridViewColumns.dgVQDesign_Type].Value != null) 
				{
					bl_Inc=true;
					break;
				}
			}
			if (!bl_Inc)
				MessageBox.Show("Please select rows into Include grid control" ,"Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
 			return bl_Inc;
		}
		#endregion
		#region Function BUILD GRID CONTROLS
		private void build_GridControls()
		{
			// The data tables are created before Build_ADGrid runs.
			CreateDataTable();
			CreateVCCDataTable(); 
			Build_ADGrid();
		}
		#endregion
	}
}
