/*
 * Builds segmentation criteria on the form: the user picks a code in a tree, sets value or date
 * bounds, counts the matching rows in Mr_Segmentation, and then adds that criterion to an include
 * grid or an exclude grid. The count handler saves its query, rewritten to select AR_URN, in the
 * form field str_SelectedCriteria. The include and exclude handlers read that field, so a count
 * has to run before either one. Each grid row holds a criteria type, a serialized settings string,
 * the SQL and the formatted count. The final count unions the include queries, drops any AR_URN
 * found in the union of the exclude queries, and writes the result into a #Drill_Down temp table.
 * The file also fills the category tree with stored counts and switches the category input between
 * a combo and a text box.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Globalization;
using Microsoft.ApplicationBlocks.Data;
using Microsoft.Reporting.WinForms;
using Microsoft.SqlServer.Management.Smo;
using ADODB;
namespace ElleDex
{
	public partial class frm_SegmentFlow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checks the tree selection and the bound inputs, then builds a COUNT query for the
		/// selected code from whichever panel is visible. If neither panel is visible,
		/// str_WhereClause stays empty and no query runs.
		/// </summary>
		private void btn_SgmtValCount_Click(object sender, System.EventArgs e)
		{
			string str_SqlQuery, str_WhereClause="";
			int int_TempVar;
			SqlCommand sqlcmd = new SqlCommand();
			sqlcmd.Connection=DatabaseLayer.con;
			sqlcmd.CommandTimeout=0;
			TreeNode treenode=tvw_SgmtValue.SelectedNode;
			if(treenode == null)
			{
				MessageBox.Show("Please select item from treeview control", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return ;
			}
			// The tag is upper-cased and cut at the first "@_" found from index 1. For example, a
			// tag "age@_x" gives the code "AGE".
			str_SqlQuery=tvw_SgmtValue.SelectedNode.Tag.ToString().Trim().ToUpper();
			int_TempVar=str_SqlQuery.IndexOf("@_",1);
			str_SqlQuery=str_SqlQuery.Substring(0,int_TempVar);
			if(str_SqlQuery.Trim()=="")
			{
				MessageBox.Show("Please select a code from treeview control", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return ;
			}
			// Doubling each single quote keeps the code inside the quoted literal that the SQL
			// text builds around it.
			str_SqlQuery=str_SqlQuery.Replace("'", "''");
			if(grp_SgmtValueFields.Visible)
			{
				if(chk_SgValFrom.Checked && txt_SgmtValFrom.Text.Trim()=="")
				{
					MessageBox.Show("Please enter From value", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txt_SgmtValFrom.Focus();
					return ;
				}
				if(chk_SgValFrom.Checked && cmb_SgvalOpr1.Text.Trim()=="")
				{
					MessageBox.Show("Please select From operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalOpr1.Focus();
					return ;
				}
				if(chk_SgValTo.Checked && txt_SgmtValTo.Text.Trim()=="")
				{
					MessageBox.Show("Please enter To value", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txt_SgmtValTo.Focus();
					return ;
				}
				if(chk_SgValTo.Checked && cmb_SgvalOpr2.Text.Trim()=="")
				{
					MessageBox.Show("Please select To Operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalOpr2.Focus();
					return ;
				}
				if(chk_SgValFrom.Checked && cmb_SgvalOpr1.FindStringExact(cmb_SgvalOpr1.Text.Trim())<0)
				{
					MessageBox.Show("Please select From operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalOpr1.Focus();
					return ;
				}
				if(chk_SgValTo.Checked && cmb_SgvalOpr2.FindStringExact(cmb_SgvalOpr2.Text.Trim())<0)
				{
					MessageBox.Show("Please select To Operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalOpr2.Focus();
					return ;
				}
				// str_NodeDataType holds the column type of the selected code. Every type that
				// does not contain CHAR or TEXT goes through Format_SgmtNumber, but only for the
				// bounds that are checked.
				string str_ValFrom=txt_SgmtValFrom.Text, str_ValTo=txt_SgmtValTo.Text;
				if(!(str_NodeDataType.ToUpper().Contains("CHAR") || str_NodeDataType.ToUpper().Contains("TEXT")))
				{
					if(chk_SgValFrom.Checked) str_ValFrom=Format_SgmtNumber(txt_SgmtValFrom.Text);
					if(chk_SgValTo.Checked) str_ValTo=Format_SgmtNumber(txt_SgmtValTo.Text);
					// A checked bound that fails to parse comes back as null and stops the count
					// here. An unchecked bound keeps its raw text and is never placed in the
					// query.
					if(str_ValFrom==null || str_ValTo==null)
					{
						MessageBox.Show("Invalid value entered in Value From / Value To","Error");
						return ;
					}
				}
				// MONEY and SMALLMONEY bounds are wrapped in Convert(Money, ...). For example,
				// From ">=" with " 12.50 " gives "... and data >= Convert(Money,12.50)".
				if(str_NodeDataType.ToUpper()=="MONEY" || str_NodeDataType.ToUpper()=="SMALLMONEY")
				{
					// Exactly one of the three branches fires when at least one bound is checked.
					// With both checked, the two conditions are joined by "and", which gives a
					// range.
					if(chk_SgValFrom.Checked && chk_SgValTo.Checked==false)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " Convert(Money," + str_ValFrom + ")";
					else if(chk_SgValFrom.Checked==false && chk_SgValTo.Checked)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr2.Text.Trim() + " Convert(Money," + str_ValTo + ")";
					else if(chk_SgValFrom.Checked && chk_SgValTo.Checked)
					{
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " Convert(Money," + str_ValFrom + ") and  data " 
							+ cmb_SgvalOpr2.Text.Trim() + " Convert(Money," + str_ValTo + ") ";
					}
				}
				else if(str_NodeDataType.ToUpper().Contains("CHAR") || str_NodeDataType.ToUpper().Contains("TEXT"))
				{
					// Character types use the user's untrimmed text as a quoted literal with its
					// single quotes doubled. The normalized numeric strings are not used here.
					if(chk_SgValFrom.Checked && chk_SgValTo.Checked==false)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " '" + txt_SgmtValFrom.Text.Replace("'", "''") + "'";
					else if(chk_SgValFrom.Checked==false && chk_SgValTo.Checked)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr2.Text.Trim() + " '" + txt_SgmtValTo.Text.Replace("'", "''") + "'";
					else if(chk_SgValFrom.Checked && chk_SgValTo.Checked)
					{
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " '" + txt_SgmtValFrom.Text.Replace("'", "''") + "' and  data " 
							+ cmb_SgvalOpr2.Text.Trim() + " '" + txt_SgmtValTo.Text.Replace("'", "''") + "' ";
					}
				}
				else
				{
					// All other types append the normalized number with no quotes, for example
					// "data > 5".
					if(chk_SgValFrom.Checked && chk_SgValTo.Checked==false)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " " + str_ValFrom;
					else if(chk_SgValFrom.Checked==false && chk_SgValTo.Checked)
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr2.Text.Trim() + " " + str_ValTo;
					else if(chk_SgValFrom.Checked && chk_SgValTo.Checked)
					{
						str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and data " 
							+ cmb_SgvalOpr1.Text.Trim() + " " + str_ValFrom + " and  data " 
							+ cmb_SgvalOpr2.Text.Trim() + " " + str_ValTo + " ";
					}
				}
			}
			else if(grp_SgmtValDate.Visible)
			{
				// The date panel checks only the operators. The pickers always hold a value, so
				// there is no empty-date case to test.
				if(chk_SgmtValDtFrom.Checked && cmb_SgvalDateFrom.Text.Trim()=="")
				{
					MessageBox.Show("Please select From Date operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalDateFrom.Focus();
					return ;
				}
				if(chk_SgValDtTo.Checked && cmb_SgvalDateTo.Text.Trim()=="")
				{
					MessageBox.Show("Please select To Date Operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalDateTo.Focus();
					return ;
				}
				if(chk_SgmtValDtFrom.Checked && cmb_SgvalDateFrom.FindStringExact(cmb_SgvalDateFrom.Text.Trim())<0)
				{
					MessageBox.Show("Please select From Date operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalDateFrom.Focus();
					return ;
				}
				if(chk_SgValDtTo.Checked && cmb_SgvalDateTo.FindStringExact(cmb_SgvalDateTo.Text.Trim())<0)
				{
					MessageBox.Show("Please select To Date Operator", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					cmb_SgvalDateTo.Focus();
					return ;
				}
				// Style 101 is the SQL Server mm/dd/yyyy form. It is applied to both the stored
				// data and the picked date, written in that form, so both sides compare as datetime.
				if(chk_SgmtValDtFrom.Checked && chk_SgValDtTo.Checked==false)
					str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and convert(datetime,data,101) " 
						+ cmb_SgvalDateFrom.Text.Trim() + " convert(datetime,'" + dtp_SgvalDateFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101) ";
				else if(chk_SgmtValDtFrom.Checked==false && chk_SgValDtTo.Checked)
					str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and convert(datetime,data,101) " 
						+ cmb_SgvalDateTo.Text.Trim() + " convert(datetime,'" + dtp_SgvalDateTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101) ";
				else if(chk_SgmtValDtFrom.Checked && chk_SgValDtTo.Checked)
					str_WhereClause="SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = '" + str_SqlQuery + "' and data is not null and convert(datetime,data,101) " 
						+ cmb_SgvalDateFrom.Text.Trim() + " convert(datetime,'" + dtp_SgvalDateFrom.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101) and convert(datetime,data,101) " 
						+ cmb_SgvalDateTo.Text.Trim() + " convert(datetime,'" + dtp_SgvalDateTo.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "',101)";
			}
			// The query runs only when a branch above built one. The single COUNT(*) value is
			// converted to an int for display.
			if(str_WhereClause.Trim()!="")
			{
				sqlcmd.CommandText=str_WhereClause;
				int_TempVar=0;
				try
				{
					// A failure of the query or of the conversion shows the same message as bad
					// input and sets the count to 0. The criteria are still saved below and the
					// include and exclude buttons are still enabled.
					int_TempVar=Convert.ToInt32(sqlcmd.ExecuteScalar());
				}
				catch(Exception)
				{
					MessageBox.Show("Invalid value entered in Value From / Value To","Error");
					int_TempVar=0;
				}
				txt_SgvalCount.Text=int_TempVar.ToString();
				// Swapping the COUNT prefix keeps the same FROM and WHERE but returns AR_URN. For
				// example, "SELECT DISTINCT COUNT(*) From Mr_Segmentation WHERE Code = 'X'"
				// becomes "Select AR_URN  From Mr_Segmentation WHERE Code = 'X'", which the
				// include and exclude handlers then store.
				str_SelectedCriteria=str_WhereClause.Replace("SELECT DISTINCT COUNT(*)", "Select AR_URN ");
				btn_SgmtValInclude.Enabled=true;
				btn_SgmtValExclude.Enabled=true;
			}
			try
			{
				// Adds thousands grouping when the box holds a plain integer. If it holds text
				// that does not convert, such as a value left over from an earlier count, the
				// exception is ignored and the text stays as it is.
				txt_SgvalCount.Text=BusinessLayer.ConvertToComma(Convert.ToInt64(txt_SgvalCount.Text));
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Parses with the invariant culture and NumberStyles.Float, which allows surrounding
		/// spaces, a sign, a dot decimal and an exponent, but no thousands separators. The result
		/// is rewritten in invariant form, so "1e3" becomes "1000" while "1,5" returns null. The
		/// dot decimal in the SQL literal therefore does not depend on the UI culture.
		/// </summary>
		private static string Format_SgmtNumber(string str_Value)
		{
			decimal dec_Value;
			if(!decimal.TryParse(str_Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dec_Value))
				return null;
			return dec_Value.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Rebuilds the category tree with one parent per distinct Category and one child per
		/// segment code in it. Parent tags are "PRN" followed by a random number, and child tags
		/// are the bare segment code, so the tag tells the two kinds apart.
		/// </summary>
		private void Fill_SegmentCategory()
		{
			tvw_SgmtCategory.Nodes.Clear();
			Ds=new DataSet();
			Ds.Tables.Add(DL.Fill_DataTable("select Category from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster group by Category ORDER BY CATEGORY", DatabaseLayer.con, "Tbl_SM"));
			for(int i=0;i<Ds.Tables["Tbl_SM"].Rows.Count;i++)
			{
				string category, count="", str_SQLQuery, count_category;
				Random Generate = new Random();
				int Number=0;
				category=Ds.Tables["Tbl_SM"].Rows[i][0].ToString().ToUpper().Trim();
				TreeNode tnode = new TreeNode();
				tnode.Text=category;
				Number = Generate.Next();
				tnode.Tag="PRN" + Number.ToString();
				str_SQLQuery="Select SegmentCode, SegmentDescription from " + BusinessLayer.str_Database + ".dbo.SegmentationMaster where Category='" + category.Replace("'", "''") + "'";
				DV=SqlHelper.ExecuteDataset(DatabaseLayer.con,CommandType.Text,str_SQLQuery).Tables[0].DefaultView;
				if(DV.Count>0)
				{
					for(int j=0;j<DV.Count;j++)
					{
						// Runs one lookup per code and uses the first URN_Count row. No row, or a
						// blank value, shows "0". A value that cannot convert to Int64 is shown as
						// stored.
						DataView DvCount=SqlHelper.ExecuteDataset(DatabaseLayer.con,CommandType.Text,"Select URN_Count from " + BusinessLayer.str_Database + ".dbo.Tbl_CodeCriteria where Code='" + DV[j]["segmentCode"].ToString().Trim().Replace("'", "''") + "'").Tables[0].DefaultView;
						if(DvCount.Count==0)
						{
							count = "0";
						}
						else if(DvCount[0][0].ToString().Trim()=="")
						{
							count="0";
						}
						else
						{
							count=DvCount[0][0].ToString().Trim();
							try
							{
								count=BusinessLayer.ConvertToComma(Convert.ToInt64(count));
							}
							catch(Exception)
							{
							}
						}
						// The child text is built as "(code)[description](count)". For example,
						// code A1 with description Age and no count row gives "(A1)[Age](0)".
						count_category= "(" + DV[j]["SegmentCode"].ToString().Trim() + ")[" + DV[j]["SegmentDescription"].ToString().Trim() + "](" + count + ")";
						TreeNode tchild = new TreeNode(count_category);
						tchild.Tag=DV[j]["SegmentCode"].ToString().Trim();
						tnode.Nodes.Add(tchild);
					}
				}
				tvw_SgmtCategory.Nodes.Add(tnode);
			}
		}

		/// <summary>
		/// The button caption holds the state. "&amp;New" switches to a cleared text box for a new
		/// category, and "&amp;Cancel" switches back to the combo.
		/// </summary>
		private void btn_New_Click(object sender, System.EventArgs e)
		{
			if(btn_New.Text.Trim()=="&New")
			{
				cmb_Category.Visible=false;
				txt_Category.Visible=true;
				txt_Category.Text="";
				btn_New.Text="&Cancel";
			}
			else if(btn_New.Text.Trim()=="&Cancel")
			{
				cmb_Category.Visible=true;
				txt_Category.Visible=false;
				btn_New.Text="&New";
			}
			
		}

		private void btn_DDInclude_Click(object sender, System.EventArgs e)
		{
			// In edit mode with Lock For Edit selected, adding is refused once either grid holds
			// more than one row. The same check opens every include and exclude handler.
			if((rad_Edit.Checked) && (rad_LockforEdit.Checked))
			{
				if((dgv_Include.Rows.Count > 1) || (dgv_Exclude.Rows.Count > 1))
				{
					MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
					return ;
				}
			}
			// The drill-down grid is serialized by List_Cols and paired with the last saved
			// criteria. Afterwards the drill-down rows and count are cleared and both buttons are
			// disabled, so another add needs those buttons enabled again.
			string str_ColData=List_Cols(dg_DrillDown);
			string str_Criteria=str_SelectedCriteria;
			AddToInclOrExcl(dgv_Include,"DD", str_ColData,str_Criteria,txt_DDCount.Text.Trim());
			btn_DDInclude.Enabled=false;
			btn_DDExclude.Enabled=false;
			txt_DDCount.Text="";
			Dt_DrillDown.Rows.Clear();
		}

		private void btn_DDExclude_Click(object sender, System.EventArgs e)
		{
			if((rad_Edit.Checked) && (rad_LockforEdit.Checked))
			{
				if((dgv_Include.Rows.Count > 1) || (dgv_Exclude.Rows.Count > 1))
				{
					MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
					return ;
				}
			}
			string str_ColData=List_Cols(dg_DrillDown);
			string str_Criteria=str_SelectedCriteria;
			AddToInclOrExcl(dgv_Exclude,"DD", str_ColData,str_Criteria, txt_DDCount.Text.Trim());
			btn_DDInclude.Enabled=false;
			btn_DDExclude.Enabled=false;
			txt_DDCount.Text="";
			Dt_DrillDown.Rows.Clear();
		}

		/// <summary>
		/// Joins every cell of the bound DataTable. Each cell is followed by "@" and each row by
		/// "#", so a 2x2 table a,b / c,d gives "a@b@#c@d@#". The DataSource must be a DataTable for
		/// the cast to succeed.
		/// </summary>
		public string List_Cols(System.Windows.Forms.DataGrid dg_Ctrl)
		{
			string str_RowData, str_ColData="";
			DataTable dt1=new DataTable();
			dt1=(DataTable)dg_Ctrl.DataSource;
			for(int i=0;i<dt1.Rows.Count;i++)
			{	
				str_RowData="";
				for(int j=0;j<dt1.Columns.Count;j++)
				{
					str_RowData=str_RowData + dg_Ctrl[i,j].ToString().Trim() + "@";
				}
				if(str_RowData.Trim()!="")
					str_ColData=str_ColData + str_RowData +  "#";
			}
			return str_ColData;
		}

		/// <summary>
		/// Resolves the backing table whether DataSource is a DataView or a DataTable, and shows a
		/// message and adds nothing if it is neither. The new row is numbered Rows.Count + 1 in
		/// column 0 and fills columns 7, 8, 10 and 11, so the table needs at least 12 columns.
		/// Column 8 takes the text of txt_DDCount.
		/// </summary>
		private void AddToInclOrExcl(System.Windows.Forms.DataGrid grd_Ctrl, string str_CriteriaType, string str_GrdColData, string str_SelectedCriteria,System.Windows.Forms.TextBox txt_UtnCount)
		{
			DataTable dt1 = new DataTable();
			try
			{
				dt1= ((DataView)grd_Ctrl.DataSource).Table;
			}
			catch(Exception)
			{
				try
				{
					dt1=((DataTable)grd_Ctrl.DataSource).DefaultView.Table;
				}
				catch(Exception ex2)
				{
					MessageBox.Show(ex2.Message, "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return ;
				}
			}
			DataRow dr2=dt1.NewRow();
			dr2[0]=dt1.Rows.Count + 1;
			dr2[7]=str_SelectedCriteria;
			dr2[8]=txt_DDCount.Text;
			dr2[10]=str_CriteriaType;
			dr2[11]=str_GrdColData;
			dt1.Rows.Add(dr2);
			grd_Ctrl.DataSource=dt1;
			grd_Ctrl.Refresh();
			dt1=null;
			dr2=null;
		}

		/// <summary>
		/// Adds a four-cell row in the order type, serialized settings, SQL and count.
		/// btn_Count_Click reads column 2 as the SQL and column 3 as the count. A count that
		/// converts to Int64 is regrouped by ConvertToComma; otherwise its trimmed text is kept.
		/// </summary>
		private void AddToInclOrExcl(DataGridView grd_Ctrl, string str_CriteriaType, string str_GrdColData, string str_SelectedCriteria,string str_UtnCount)
		{
			object[] arr_tmp=new object[4];
			arr_tmp[0]=str_CriteriaType.Trim();
			arr_tmp[1]=str_GrdColData.Trim();
			arr_tmp[2]=str_SelectedCriteria.Trim();
			try
			{
				str_UtnCount=BusinessLayer.ConvertToComma(Convert.ToInt64(str_UtnCount.Trim()));
			}
			catch(Exception)
			{
			}
			arr_tmp[3]=str_UtnCount.Trim();
			grd_Ctrl.Rows.Add(arr_tmp);
			// In edit mode, once the grid holds more than one row, the edit-lock choice is shown.
			if(rad_Edit.Checked && grd_Ctrl.Rows.Count>1)
			{
				grpEditLock.Visible=true;
			}
		}

		private void btn_SgmtValInclude_Click(object sender, System.EventArgs e)
		{
			if((rad_Edit.Checked) && (rad_LockforEdit.Checked))
			{
				if((dgv_Include.Rows.Count > 1) || (dgv_Exclude.Rows.Count > 1))
				{
					MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
					return ;
				}
			}
			// An empty count box means no count has run since the last add, so nothing is added.
			if(txt_SgvalCount.Text.Trim()=="") return ;
			string str_Values="";
			str_Values=Get_SgmtValues();
			AddToInclOrExcl(dgv_Include,"VAL",str_Values,str_SelectedCriteria,txt_SgvalCount.Text.Trim());
			// After the add, every value and date input is reset and both buttons are disabled
			// until the next count enables them again.
			txt_SgvalCount.Text="";
			txt_SgmtValFrom.Text="";
			txt_SgmtValTo.Text="";
			btn_SgmtValInclude.Enabled=false;
			btn_SgmtValExclude.Enabled=false;
			chk_SgValFrom.Checked=false;
			chk_SgValTo.Checked=false;
			cmb_SgvalOpr1.SelectedIndex=-1;
			cmb_SgvalOpr2.SelectedIndex=-1;
			cmb_SgvalDateFrom.SelectedIndex=-1;
			cmb_SgvalDateTo.SelectedIndex=-1;
			chk_SgmtValDtFrom.Checked=false;
			chk_SgValDtTo.Checked=false;
		}

		private void btn_SgmtValExclude_Click(object sender, System.EventArgs e)
		{
			// Mirrors the include handler but targets dgv_Exclude, with the same lock rule and the
			// same reset.
			if((rad_Edit.Checked) && (rad_LockforEdit.Checked))
			{
				if((dgv_Include.Rows.Count > 1) || (dgv_Exclude.Rows.Count > 1))
				{
					MessageBox.Show("You cannot add more Criteria when 'Lock For Edit' is Selected","Message");
					return ;
				}
			}
			if(txt_SgvalCount.Text.Trim()=="") return ;
			string str_Values="";
			str_Values=Get_SgmtValues();
			AddToInclOrExcl(dgv_Exclude,"VAL",str_Values,str_SelectedCriteria,txt_SgvalCount.Text.Trim());
			txt_SgvalCount.Text="";
			txt_SgmtValFrom.Text="";
			txt_SgmtValTo.Text="";
			btn_SgmtValInclude.Enabled=false;
			btn_SgmtValExclude.Enabled=false;
			chk_SgValFrom.Checked=false;
			chk_SgValTo.Checked=false;
			cmb_SgvalOpr1.SelectedIndex=-1;
			cmb_SgvalOpr2.SelectedIndex=-1;
			cmb_SgvalDateFrom.SelectedIndex=-1;
			cmb_SgvalDateTo.SelectedIndex=-1;
			chk_SgmtValDtFrom.Checked=false;
			chk_SgValDtTo.Checked=false;
		}
		private string Get_SgmtValues()
		{
			string str_Values="";
			if(grp_SgmtValueFields.Visible)
			{
				if(chk_SgValFrom.Checked)
					str_Values="ChkValFrom=1@OprValFrom=" + cmb_SgvalOpr1.Text.Trim() + "@ValFrom=" + txt_SgmtValFrom.Text.Trim() + "@";
				if(chk_SgValTo.Checked)
					str_Values=str_Values + "ChkValTo=1@OprValTo=" + cmb_SgvalOpr2.Text.Trim()  + "@ValTo=" + txt_SgmtValTo.Text.Trim() + "@"; 
			}
			else if(grp_SgmtValDate.Visible)
			{
				if(chk_SgmtValDtFrom.Checked)
					str_Values="ChkDtFrom=1@OprDtFrom=" + cmb_SgvalDateFrom.Text.Trim() + "@DtFrom=" + dtp_SgvalDateFrom.Text.Trim() + "@"; 
				if(chk_SgValDtTo.Checked)
					str_Values=str_Values + "ChkDtTo=1@OprDtTo=" + cmb_SgvalDateTo.Text.Trim()  + "@DtTo=" + dtp_SgvalDateTo.Text.Trim()  + "@"; 
			}
			str_Values="Source=" + tvw_SgmtValue.SelectedNode.Tag.ToString().Substring(0, tvw_SgmtValue.SelectedNode.Tag.ToString().IndexOf('@')) + "@" + str_Values;
			return str_Values;
		}

		private void btn_Count_Click(object sender, System.EventArgs e)
		{
			string str_WhereClause="", str_Select="", str_query="";
			int Count=0;
			// An empty SQL cell in the first include row counts as an empty grid.
			if(dgv_Include[2,0].Value==null)
			{
				MessageBox.Show("Please add records into Include Grid control", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return ;
			}
			for(int i=0;i<dgv_Include.RowCount;i++)
			{	
				// An include row that has SQL but an empty count cell stops the count and clears
				// the criteria and result boxes.
				if(dgv_Include[2,i].Value!=null && dgv_Include[3,i].Value.ToString()=="")
				{
					MessageBox.Show("Please check script. ", "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txt_Criteria.Text="";
					txt_GetCount.Text="";
					return ;
				}
				else if(dgv_Include[2,i].Value!=null && dgv_Include[2,i].Value.ToString().Trim()!="")
				{
					str_Select=str_Select + "(" + dgv_Include[2,i].Value.ToString().Trim()  + ") Union ";
				}
			}
			if(str_Select.Trim()!="")
				str_Select=str_Select.Substring(0,str_Select.Length - 6);
			for(int k=0;k<dgv_Exclude.RowCount;k++)
			{	
				if(dgv_Exclude[2,k].Value!=null && dgv_Exclude[2,k].Value.ToString().Trim()!="")
				{
					str_WhereClause=str_WhereClause + "(" + dgv_Exclude[2,k].Value.ToString().Trim()  + ") Union ";
				}
			}
			if(str_WhereClause.Trim()!="")
				str_WhereClause=str_WhereClause.Substring(0,str_WhereClause.Length - 6);
			// UNION removes duplicate AR_URN values across the include queries. The "not in"
			// filter then removes any URN returned by an exclude query.
			if(str_Select.Trim()!="") str_query="select * into #Drill_Down from (" + str_Select.Trim() + ") as URNCount "; 
			if(str_WhereClause.Trim()!="") str_query=str_query + " Where URNCount.AR_URN not in (" + str_WhereClause.Trim() + ")";
			try
			{
				// The temp table is dropped first so that SELECT INTO can create it again.
				// ExecuteNonQuery returns the number of rows inserted, and that number is shown as
				// the count.
				BsLayer.Drop_TempTable("#Drill_Down", BusinessLayer.str_TempTableID);	
				Count = SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text,str_query); 
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Message",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return ;
			}
			txt_GetCount.Text=Count.ToString();
			// The criteria box shows the same query with the INTO clause removed, which makes it a
			// plain select.
			if(str_query.Trim()!="") txt_Criteria.Text= str_query.Replace("select * into #Drill_Down","select * ");
			btn_Save.Enabled=true;
			try
			{
				txt_GetCount.Text=BusinessLayer.ConvertToComma(Convert.ToInt64(txt_GetCount.Text));
			}
			catch(Exception)
			{
			}
		}
	}
}
