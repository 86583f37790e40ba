/*
 * Drives the "open existing" path of the form. It resets every selection panel and the per-session
 * server data, lists the saved campaigns from SavedExtractions, and rebuilds a chosen campaign's
 * include, exclude and column grids from their stored delimited text. It can recompute each row's
 * count and write the grids back as a replacement SavedExtractions row. Stored grid text ends each
 * row with "@#", separates cells with "@" and stores single quotes as the text CHAR(39).
 * Fill_RSInclGrid decodes that form, and Update_TableDetails encodes it through List_Cols. The
 * count helpers share temp tables (#SVC, #Drill_Down, #CampaignURN) created through
 * DatabaseLayer.con.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.ApplicationBlocks.Data;

 
namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
		#region Clear Selection of all controls
		/// <summary>
		/// Returns every panel of the criteria builder to its starting state and discards unsaved
		/// server-side rows; btn_OpenExist_Click runs it first, so the grids are empty before
		/// Fill_RSInclGrid appends saved rows to them.
		/// </summary>
		private void ClearSelection()
		{
			dg_Exclude.Rows.Clear();
			dg_Include.Rows.Clear();
			Dt_ADetails.Clear();
			dgv_ShowDetails.DataSource=Type.GetType("Mono.Runtime") != null ? null : "";
			dgv_SummaryInfo.DataSource=Type.GetType("Mono.Runtime") != null ? null : "";

			grp_SgmtCategory.Visible=true;
			grp_SgmtGroup.Visible=false;
			btn_SgmtValExclude.Enabled=false;
			btn_SgmtValInclude.Enabled=false;
			chk_SgmtValDtFrom.Checked=false;
			chk_SgValDtTo.Checked=false;
			chk_SgValFrom.Checked=false;
			chk_SgValTo.Checked=false;
			cmb_SgvalOpr1.Text="";
			cmb_SgvalOpr2.Text="";
			// Only the second level of tvw_SgmtValue is unchecked; root nodes and any deeper
			// levels keep their checked state.
			foreach (TreeNode rootNode in tvw_SgmtValue.Nodes)
			{
				foreach (TreeNode subNode in rootNode.Nodes)
				{
					subNode.Checked=false;
				}
			}
			txt_SgvalCount.Text="";
			txt_SgmtValFrom.Text="";
			txt_SgmtValTo.Text="";
			grp_SgmtValue.Visible=false;
			
			Dt_VCC.Rows.Clear();
			btn_vccExclude.Enabled=false;
			btn_vccInclude.Enabled=false;
			txt_vccCode.Text="";
			txt_vccDescription.Text="";
			txt_vccCount.Text="";
			grp_VCC.Visible=false;



			Dt_DrillDown.Rows.Clear();
			btn_DDExclude.Enabled=false;
			btn_DDInclude.Enabled=false;
			txt_DDCode.Text="";
			txt_DDDescription.Text="";
			txt_DDCount.Text="";
			grp_Drilldown.Visible=false;


			txt_ImportInclDescrtiption.Text="";
			lbl_NonMatch.Text="Unmatched Records from Import table:";
			dgv_NonMatch.DataSource=null;
			txt_ImportExclDescription.Text="";
			lbl_Match.Text="Matched Records from Import table:";
			dgv_Match.DataSource=null;
			grp_Import.Visible=false;



			// Each tree is collapsed, its first root node selected and its last root node scrolled
			// into view; both index into Nodes, so each of these trees must hold at least one root
			// node or an ArgumentOutOfRangeException is thrown.
			tvw_Drilldown.CollapseAll();
			tvw_Drilldown.SelectedNode=tvw_Drilldown.Nodes[0];
			tvw_Drilldown.Nodes[(tvw_Drilldown.Nodes.Count-1)].EnsureVisible();
			tvw_VCC.CollapseAll();
			tvw_VCC.SelectedNode=tvw_VCC.Nodes[0];
			tvw_VCC.Nodes[(tvw_VCC.Nodes.Count-1)].EnsureVisible();
			tvw_ADetails.CollapseAll();
			tvw_ADetails.SelectedNode=tvw_ADetails.Nodes[0];
			tvw_ADetails.Nodes[(tvw_ADetails.Nodes.Count-1)].EnsureVisible();
			
			// Server clean-up runs after the UI reset; the TRUNCATE needs #UnsavedQueries to
			// already exist on the session behind DatabaseLayer.con.
			ClearTempTables_FE();
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, @"TRUNCATE table [#UnsavedQueries]");
			// Only Import_AllRecords rows whose SavedAsRef is NULL are deleted; rows carrying a
			// reference are kept.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, @"DELETE FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords WHERE (SavedAsRef IS NULL)");	
			this.Cursor=Cursors.Arrow;
		}
		#endregion
		#region button Open Existing

		/// <summary>
		/// Asks for confirmation unless BusinessLayer.g_Surf is set, and answering No leaves
		/// everything untouched; otherwise it clears all selections, fills dd_SavedResults with the
		/// saved titles and switches to tabPage4.
		/// </summary>
		private void btn_OpenExist_Click(object sender, System.EventArgs e)
		{
			if (!BusinessLayer.g_Surf)
			{
				if (MessageBox.Show("This will clear any unsaved selections. Are you sure you want to proceed?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
			}

			ClearSelection();
			DataSet DataSet_Result ;
			// SUBSTRING from position 5 drops the four-character "zAD_" prefix and '@' is shown as
			// '/', so "zAD_North@West" is listed as "North/West"; the banner row begins with a
			// space, so ORDER BY TITLE normally puts it ahead of the titles, and UNION also drops
			// duplicate titles.
			DataSet_Result=SqlHelper.ExecuteDataset(DatabaseLayer.con,CommandType.Text,"select ' ===SELECT SAVED CAMPAIGN LIST=== ' as Title union "+" SELECT replace (SUBSTRING( TITLE,5,LEN(TITLE)),'@','/') as Title " +" FROM "+BusinessLayer.str_Database+".dbo.SavedExtractions ORDER BY TITLE");
			dd_SavedResults.DataSource=DataSet_Result.Tables[0];
			dd_SavedResults.DisplayMember="Title";
			
			// On the open-existing tab, the save, delete, refresh, overwrite and progress controls
			// start hidden and Back/Next start disabled.
			btn_Delete.Visible=false;
			btn_SaveAs.Visible=false;
			btn_RefreshData.Visible=false;
			txt_NoOfRecords.Visible=false;
			lbl_NoOfRecords.Visible=false;
			btn_Back_OpenExist.Enabled=false;
			btn_Next_OpenExist.Enabled=false;
			txt_RefreshedDataWarning.Visible=false;
			btn_Overwrite.Visible=false;
			pgb_Status.Visible=false;
			txt_Save_Exist.Visible=false;
			grp_SaveOptions_Exist.Visible=false;
		
			tabControl1.SelectedTab=tabPage4;
		}
		#endregion
		private void btn_Previous1_Click(object sender, System.EventArgs e)
		{
			tabControl1.SelectedTab=tabPage2;
			btn_Next1.Focus ();
		}

		/// <summary>
		/// Previews up to 25 rows of the table zAD_&lt;selected name&gt;; the name is
		/// bracket-quoted with each ']' doubled so it stays one identifier, e.g. "a]b" becomes
		/// [zAD_a]]b], and a null name becomes an empty string.
		/// </summary>
		private void FillFrom_SavedResults()
		{
			DataTable DataTable_Result =new DataTable();
			// With no ORDER BY, which 25 rows come back is not fixed.
			DataTable_Result = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, "Select TOP (25) A.* from "+BusinessLayer.str_Database+".dbo.[zAD_"+(BusinessLayer.str_CmbTableName ?? "").Replace("]","]]") + "] A").Tables[0];
			this.dgv_ShowDetails.DataSource = DataTable_Result ;
		}

		/// <summary>
		/// Reads the SavedExtractions record titled "zAD_" plus the trimmed selected name and
		/// rebuilds the grids from its Incl, Excl and Lst_Cols text; when no record matches, the
		/// three strings stay empty and no grid is filled.
		/// </summary>
		private void FillFrom_SavedExtractions()
		{			
			string str_Incl="";
			string str_Excl="";
			string str_Lst_Cols="";

			SqlDataReader dr_Extractions =SqlHelper.ExecuteReader(DatabaseLayer.con,CommandType.Text,"Select Incl,Excl,Lst_Cols,Selected_Urns from "+BusinessLayer.str_Database+".dbo.SavedExtractions where Title=@Title",new SqlParameter("@Title","zAD_"+BusinessLayer.str_CmbTableName.Trim()));
			if(dr_Extractions.HasRows==true)
			{
				dr_Extractions.Read();
				// Turning CHAR(39) back into quotes reverses the encoding done in
				// Update_TableDetails.
				str_Incl=dr_Extractions["Incl"].ToString().Trim();
				//Replace CHAR(39) by '
				str_Incl=str_Incl.Replace("CHAR(39)","'");
				
				str_Excl=dr_Extractions["Excl"].ToString().Trim();
				//Replace CHAR(39) by '
				str_Excl=str_Excl.Replace("CHAR(39)","'");
				
				str_Lst_Cols=dr_Extractions["Lst_Cols"].ToString().Trim();
				//Replace CHAR(39) by '
				str_Lst_Cols=str_Lst_Cols.Replace("CHAR(39)","'");
				
				txt_URNCount.Text=dr_Extractions["Selected_Urns"].ToString().Trim();
				// When Selected_Urns parses as a 64-bit integer it is reformatted through
				// BusinessLayer.ConvertToComma; otherwise the raw text stays in txt_URNCount.
				try
				{
					txt_URNCount.Text=BusinessLayer.ConvertToComma(Convert.ToInt64(txt_URNCount.Text));
				}
				catch(Exception)
				{}
				dr_Extractions.Close();
			} 
						
			// Also closes the reader on the no-rows path; a second Close on an already closed
			// SqlDataReader has no effect.
			dr_Extractions.Close();
			if(str_Incl.Trim()!="")
			{
				// Each grid is filled only when its stored text is non-blank, and the
				// Fill_RSInclGrid overload is chosen by the grid's declared type.
				Fill_RSInclGrid(str_Incl,dg_Include);
			}
			if(str_Excl.Trim()!="")
			{
				Fill_RSInclGrid(str_Excl,dg_Exclude);
			}
			if(str_Lst_Cols.Trim()!="")
			{
				Fill_RSInclGrid(str_Lst_Cols,dg_ADetails);
			}
			
			// Bool_UpdateOpenExist acts as a one-shot flag: when set it clears bool_Refresh, which
			// keeps Update_TableDetails from showing its refresh message, and then resets itself.
			if (BusinessLayer.Bool_UpdateOpenExist)
			{
				bool_Refresh=false;
				BusinessLayer.Bool_UpdateOpenExist=false;
			}
		}

		/// <summary>
		/// Decodes stored grid text by turning each "@#" into '^', splitting on '^' and then
		/// splitting each non-blank piece on '@' into one row's cells; "A@5@X@#B@7@Y@#" becomes
		/// pieces "A@5@X", "B@7@Y" and "", and the loop stops before the last piece, giving two
		/// rows.
		/// </summary>
		private void Fill_RSInclGrid(string str_GridInfo,DataGridView dgv_Ctrl)
		{
			string[] str_GridRows;
			string[] str_GridRow;
			string str_GridInfo1=str_GridInfo;
			str_GridInfo1=str_GridInfo1.Replace("@#","^");

			str_GridRows=str_GridInfo1.Split(new Char[]{'^'});
			for(int introw=0;introw<str_GridRows.Length-1;introw++)
			{
				if(str_GridRows[introw].Trim()!="")
				{
					str_GridRow=str_GridRows[introw].Split(new Char[]{'@'});
					
					dgv_Ctrl.Rows.Add(str_GridRow);
	
					// For dg_Include, column 1 is stored back as an Int32, so the second field of
					// each row must be an integer string or Convert.ToInt32 throws a
					// FormatException.
					if(dgv_Ctrl.Name.ToUpper().Equals("DG_INCLUDE"))
					{
						dgv_Ctrl[1, introw].Value = Convert.ToInt32(str_GridRow.GetValue(1).ToString());
					}
				}
			}
		}
		
		/// <summary>
		/// Decodes the same "@#" and "@" format for a DataGrid, but the rows go into Dt_ADetails,
		/// and only while BusinessLayer.bool_OpenExist is set; the grid is then bound to that
		/// table, and a row with more fields than Dt_ADetails has columns makes Rows.Add throw.
		/// </summary>
		private void Fill_RSInclGrid(string str_GridInfo,DataGrid dg_Ctrl)
		{
			string[] str_GridRows;
			string[] str_GridRow;
			string str_GridInfo1=str_GridInfo;
			str_GridInfo1=str_GridInfo1.Replace("@#","^");

			str_GridRows=str_GridInfo1.Split(new Char[]{'^'});
			for(int introw=0;introw<str_GridRows.Length-1;introw++)
			{
				if(str_GridRows[introw].Trim()!="")
				{
					str_GridRow=str_GridRows[introw].Split(new Char[]{'@'});
					
					if(BusinessLayer.bool_OpenExist)
					{
						Dt_ADetails.Rows.Add(str_GridRow);
					}
					dg_Ctrl.DataSource = Dt_ADetails ;
				}
			}
		}
		#region UpdateCalculations
		/// <summary>
		/// Recomputes the count of each row from its category: dg_Include reads the category in
		/// column 2 and the code in column 3 and writes column 5, while dg_Exclude reads columns 0
		/// and 1 and writes column 3. The loop stops one short of Rows.Count, and a null category
		/// cell throws on ToString.
		/// </summary>
		private void Fill_UpdateRSGridValue(DataGridView dgv_Ctrl)
		{
			if(dgv_Ctrl.Name.ToUpper().Trim().Equals("DG_INCLUDE"))
			{	
				for(int introw=0;introw<dgv_Ctrl.Rows.Count-1;introw++)
				{
					if(dgv_Ctrl[2, introw].Value.ToString().Trim().ToUpper().Equals("IMPORT"))
					{//Import
						// Import rows get their own column 4 value back, so their count is left as
						// it is.
						dgv_Ctrl[4, introw].Value = dgv_Ctrl[4, introw].Value;
					}
					else if(dgv_Ctrl[2, introw].Value.ToString().Trim().ToUpper().Equals("SEGMENTBYVALUE"))
					{//SegmentByValue  
						// Arguments map columns to parameters: 12 is the code, 9 the data type, 10
						// the From bound and 11 the To bound.
						dgv_Ctrl[5, introw].Value =  SegmentValCount(dgv_Ctrl[12, introw].Value.ToString(),dgv_Ctrl[9, introw].Value.ToString(),dgv_Ctrl[10, introw].Value.ToString(),dgv_Ctrl[11, introw].Value.ToString());
					}
					else if(dgv_Ctrl[2, introw].Value.ToString().Trim()!="")
					{//Update URN Count
						// Any other non-blank category is counted through Get_UpdateCount; rows
						// with a blank category are skipped.
						dgv_Ctrl[5, introw].Value = Get_UpdateCount(dgv_Ctrl[2, introw].Value.ToString(),dgv_Ctrl[3, introw].Value.ToString());
					}
				}
			}
			else if (dgv_Ctrl.Name.ToUpper().Trim().Equals("DG_EXCLUDE"))
			{
				for(int introw=0;introw<dgv_Ctrl.Rows.Count-1;introw++)
				{
					if(dgv_Ctrl[0, introw].Value.ToString().Trim().ToUpper().Equals("IMPORT"))
					{//Import
						dgv_Ctrl[3, introw].Value = dgv_Ctrl[3, introw].Value;
					}
					else if(dgv_Ctrl[0, introw].Value.ToString().Trim().ToUpper().Equals("SEGMENTBYVALUE"))
					{//SegmentByValue  
						// In dg_Exclude the same arguments sit in columns 7, 4, 5 and 6, and the
						// count goes to column 3.
						dgv_Ctrl[3, introw].Value =  SegmentValCount(dgv_Ctrl[7, introw].Value.ToString(),dgv_Ctrl[4, introw].Value.ToString(),dgv_Ctrl[5, introw].Value.ToString(),dgv_Ctrl[6, introw].Value.ToString());
					}
					else if(dgv_Ctrl[0, introw].Value.ToString().Trim()!="")
					{//Update URN Count
						dgv_Ctrl[3, introw].Value = Get_UpdateCount(dgv_Ctrl[0, introw].Value.ToString(),dgv_Ctrl[1, introw].Value.ToString());
					}
				}
			}			
		}

		private double SegmentValCount(string str_CodeName,string str_CodeType,string str_FromVal,string str_ToVal)
		{
			int dbMRCount=0;
			string strMRSQL="";
			string strFrom="";
			string strTo="";
			int intFromStrLen=0;
			string strStr="";
			string strFromOpr="";
			string strToOpr="";

			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, @"IF OBJECT_ID (N'tempdb.dbo.#SVC',N'U') IS NOT NULL drop table #SVC");
			strMRSQL ="SELECT * INTO #SVC FROM "+BusinessLayer.str_Database+".dbo.MR_Segmentation";
			// Quotes in the code are doubled so the value stays a single SQL string literal.
			strMRSQL+=" WHERE (code ='"+str_CodeName.Replace("'","''")+"') AND (NOT (Data IS NULL))";

			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strMRSQL);
			// The query is left open at "(Data " so each type branch can append the operator, the
			// CONVERT and the closing brackets.
			strMRSQL  ="SELECT DISTINCT COUNT(*) as TotalCount " +
				" From #SVC WHERE (Data " ;

						
			Regex regex=new Regex(@"\d+");
			// The match starts as a failed empty match so that match is never null before a bound
			// is examined.
			Match match=regex.Match("");
			//Set the Value range
			if(str_CodeType.ToUpper().Trim()=="SMALLDATETIME" || str_CodeType.ToUpper().Trim()=="DATETIME" || str_CodeType.ToUpper().Trim()=="SMALLMONEY" || str_CodeType.ToUpper().Trim()=="MONEY")
			{
				if(str_FromVal.Trim()!="")
				{
					// '$' marks quotes around the value: ">=$10$" becomes ">='10'", the operator
					// ">=" is split off when the text holds a digit, and the trimmed value "10"
					// remains; with no digit in the From text, intFromStrLen stays 0 and nothing
					// is split off.
					strFrom =str_FromVal.Replace("$","'");
					match=regex.Match(str_FromVal);
					if(match.Success)
					{
						intFromStrLen=strFrom.Length-strFrom.TrimStart('<','>','=','!').Length;
					}
					strStr=strFrom.Substring(0,intFromStrLen);
					strFrom =strFrom.Substring(intFromStrLen,strFrom.Length-intFromStrLen).Trim('\'');
					strFromOpr=strStr+" CONVERT(";
				}
				if(str_ToVal.Trim()!="")
				{
					strTo =str_ToVal.Replace("$","'");
					match=regex.Match(str_ToVal);
					if(match.Success)
					{
						intFromStrLen=strTo.Length-strTo.TrimStart('<','>','=','!').Length;
					}
					strStr=strTo.Substring(0,intFromStrLen);
					strTo =strTo.Substring(intFromStrLen,strTo.Length-intFromStrLen).Trim('\'');
					// The To condition opens its own " and (Data " only when a From bound exists;
					// a lone To bound attaches straight after the first "(Data ".
					strToOpr = (str_FromVal.Trim()!="" ? " and (Data " : "")+ strStr +" CONVERT(";
				}
			}
			
			if(str_CodeType.ToUpper().Trim()=="SMALLDATETIME" || str_CodeType.ToUpper().Trim()=="DATETIME")
			{
				if(str_FromVal.Trim()!="")
				{
					// CONVERT style 102 reads the parameter text as an ANSI yyyy.mm.dd date.
					strMRSQL += " "+ strFromOpr + "DATETIME, @From, 102))";
				}
				if(str_ToVal.Trim()!="")
				{
					strMRSQL +=  strToOpr + "DATETIME, @To, 102))";
				}
			}
			else if(str_CodeType.ToUpper().Trim()=="SMALLMONEY" || str_CodeType.ToUpper().Trim()=="MONEY")
			{
				if(str_FromVal.Trim()!="")
				{
					// From ">=10" and To "<=50" give "WHERE (Data  >= CONVERT(MONEY, @From)) and
					// (Data <= CONVERT(MONEY, @To))", with @From "10" and @To "50".
					strMRSQL += " "+ strFromOpr + "MONEY, @From))";
				}
				if(str_ToVal.Trim()!="")
				{
					strMRSQL +=  strToOpr + "MONEY, @To))";
				}
			}
			else 
			{
				// The leading <, >, = and ! are the operator; the value after them is compared as
				// text for a text code and as a number for any other.
				strFrom=str_FromVal.TrimStart('<','>','=','!');
				strTo=str_ToVal.TrimStart('<','>','=','!');
				// Types containing CHAR or TEXT (VARCHAR, NTEXT and so on) compare as
				// NVARCHAR(4000), all others as FLOAT; type INT with From ">5" gives "(Data  >
				// CONVERT(FLOAT, @From))".
				strStr=(str_CodeType.ToUpper().Contains("CHAR") || str_CodeType.ToUpper().Contains("TEXT")) ? "NVARCHAR(4000)" : "FLOAT";
				strFromOpr=str_FromVal.Substring(0,str_FromVal.Length-strFrom.Length)+" CONVERT("+strStr+", @From))";
				strToOpr=str_ToVal.Substring(0,str_ToVal.Length-strTo.Length)+" CONVERT("+strStr+", @To))";
				strMRSQL +=" ";
				if (str_FromVal.Trim()!="" && str_ToVal.Trim()!="")
				{
					strMRSQL +=strFromOpr + " and (Data " + strToOpr;
				}
				else if(str_FromVal.Trim()!="")
				{
					strMRSQL +=strFromOpr;
				}
				else if(str_ToVal.Trim()!="")
				{
					strMRSQL +=strToOpr;
				}
			}
			
			// Both parameters are always sent, and an empty bound is sent as an empty string.
			dbMRCount=Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, strMRSQL, new SqlParameter("@From", strFrom), new SqlParameter("@To", strTo)));
			
			return dbMRCount;
		}

		/// <summary>
		/// Takes the drill-down branch only when the category is longer than nine characters and
		/// starts with DRILLDOWN in any case; a category of exactly nine characters reads COUNT
		/// from Segment_Config instead.
		/// </summary>
		private double Get_UpdateCount(string str_Category, string str_Code)
		{
			double dobl_Count=0;
			
			string str_Substr="";
			if (str_Category.Length > 9)
			{
				str_Substr=str_Category.Substring(0,9).ToUpper();
			}
			if (str_Substr == "DRILLDOWN")
			{				
				string campaign_query="";
				// The stored query keeps '@' where quotes belong, and the REPLACE restores them,
				// so "Code=@A@" runs as "Code='A'".
				campaign_query=SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "Select Replace( sql_Query,'@','''') as sql_Query from "+BusinessLayer.str_Database+".dbo.Campaign_Queries where Code=@Code", new SqlParameter("@Code", str_Code)).ToString();
				// The count is the rows-affected value of the campaign query, which
				// DrillDown_QueryExecute returns as a string.
				dobl_Count = Convert.ToInt32(DrillDown_QueryExecute(campaign_query));

				// The delete runs before the insert, so Campaign_CumCount ends with only the URNs
				// now in #CAMPAIGNURN for this code.
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from "+BusinessLayer.str_Database+".dbo.Campaign_CumCount where campaign =@Code", new SqlParameter("@Code", str_Code));
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "insert into "+BusinessLayer.str_Database+".dbo.Campaign_CumCount (urn,campaign)"+
					" select URN,@Code FROM #CAMPAIGNURN", new SqlParameter("@Code", str_Code));

			}
			else 
			{
				dobl_Count=Convert.ToDouble(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT from "+BusinessLayer.str_Database+".dbo.Segment_Config where code=@Code", new SqlParameter("@Code", str_Code)));

			}
			return dobl_Count;
		}

		/// <summary>
		/// Recreates the empty session tables #Drill_Down and #CampaignURN, runs the stored
		/// campaign query, which is expected to fill #Drill_Down, and then copies its AR_URN values
		/// into #CampaignURN for Get_UpdateCount to read.
		/// </summary>
		private string DrillDown_QueryExecute(string str_Query )
		{
			string str_retVal="";
		
			BsLayer.Drop_TempTable("#Drill_Down",BusinessLayer.str_TempTableID);
			BsLayer.Drop_TempTable("#CampaignURN",BusinessLayer.str_TempTableID);
			BsLayer.Execute_SQL("Create table #Drill_Down (AR_URN int, Selection_Name varchar(100))");
			BsLayer.Execute_SQL("Create table #CampaignURN (URN int)");
			
			str_retVal = SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_Query).ToString();
			// This copy must come after the query, so that #CampaignURN holds exactly what the
			// query wrote to #Drill_Down.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "insert into #CampaignURN Select AR_URN as URN from #Drill_Down");
			return str_retVal;
		}
		#endregion		
	
		#region saveControls
		
		/// <summary>
		/// Saves by deleting and re-inserting the SavedExtractions record titled "zAD_" plus the
		/// name in BusinessLayer.str_CmbTableName; the CurrentUser and Status of the old record are
		/// read first and carried into the new one.
		/// </summary>
		private void Update_TableDetails()
		{
			txt_Save.Text=BusinessLayer.str_CmbTableName;
			string tmpUser="";
			string tmpStatus="";
			string tmpCountURN="";

			string tmpincl="";
			string tmpExcl="";
			string tmpList="";
			string tmpSQLExp="";
			SqlParameter[] tmpParams;

			SqlDataReader dr_Extractions =SqlHelper.ExecuteReader(DatabaseLayer.con,CommandType.Text,"Select CurrentUser, status from "+BusinessLayer.str_Database+".dbo.SavedExtractions where title =@Title",new SqlParameter("@Title","zAD_"+txt_Save.Text.Trim()));
			if(dr_Extractions.HasRows==true)
			{
				dr_Extractions.Read();
				tmpUser=dr_Extractions["CurrentUser"].ToString().Trim();
				tmpStatus=dr_Extractions["Status"].ToString().Trim();
				dr_Extractions.Close();
			} 

			dr_Extractions.Close();
			//Delete that record from the table according to its title
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "Delete from "+BusinessLayer.str_Database+".dbo.SavedExtractions where Title=@Title",new SqlParameter("@Title","zAD_"+txt_Save.Text.Trim()));
			
			// Commas are removed from the displayed count, so "1,234,567" is stored as "1234567".
			tmpCountURN=txt_URNCount.Text.Trim().Replace(",","");
			tmpincl=List_Cols(dg_Include);
			// Quotes are stored as the text CHAR(39); FillFrom_SavedExtractions turns them back.
			tmpincl=tmpincl.Replace("'","CHAR(39)");
			tmpExcl=List_Cols(dg_Exclude);
			tmpExcl=tmpExcl.Replace("'","CHAR(39)");
			tmpList=List_Cols(dg_ADetails);
			tmpList=tmpList.Replace("'","CHAR(39)");

			//Check For Public Account Name
			string [] colleaguecollection=txt_Save.Text.Split(new char [] {'_'});
			// Only names whose first '_'-separated part is PUBLIC in any case also write Status:
			// "Public_Sales" does, and "PublicSales" does not.
			if(colleaguecollection.GetValue(0).ToString().ToUpper().Equals("PUBLIC"))
			{
				tmpSQLExp="insert into "+BusinessLayer.str_Database+".dbo.SavedExtractions "+
					"(TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS,CurrentUser,Status) "+
					"VALUES (@Title, "+
					"GetDate() ,@Incl,@Excl,@LstCols,"+
					"@SelectedUrns,@CurrentUser,@Status)";
				tmpParams=new SqlParameter[] {
					new SqlParameter("@Title","zAD_"+txt_Save.Text.Trim()),
					new SqlParameter("@Incl",tmpincl),
					new SqlParameter("@Excl",tmpExcl),
					new SqlParameter("@LstCols",tmpList),
					new SqlParameter("@SelectedUrns",tmpCountURN),
					new SqlParameter("@CurrentUser",tmpUser),
					new SqlParameter("@Status",tmpStatus)};
			}
			else
			{
				tmpSQLExp="insert into "+BusinessLayer.str_Database+".dbo.SavedExtractions "+
					"(TITLE, DATE_TIME,INCL,EXCL,LST_COLS,SELECTED_URNS,CurrentUser) "+
					"VALUES (@Title, "+
					"GetDate(), @Incl,@Excl,@LstCols,"+
					"@SelectedUrns,@CurrentUser)";
				tmpParams=new SqlParameter[] {
					new SqlParameter("@Title","zAD_"+txt_Save.Text.Trim()),
					new SqlParameter("@Incl",tmpincl),
					new SqlParameter("@Excl",tmpExcl),
					new SqlParameter("@LstCols",tmpList),
					new SqlParameter("@SelectedUrns",tmpCountURN),
					new SqlParameter("@CurrentUser",tmpUser)};
			}
			
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, tmpSQLExp, tmpParams);
			
			// The confirmation appears only while bool_Refresh is set.
			if (bool_Refresh)
			{//When it is refreshed then only show one Message
				MessageBox.Show("Data Refreshed and Saved successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion

		#region Treeview Events and Functions

		/// <summary>
		/// Selects the node under the pointer on any button press, before other handlers read
		/// SelectedNode; pressing on empty space sets it to null. The handlers below do the same
		/// for their own trees.
		/// </summary>
		private void tvw_VCC_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tvw_VCC.SelectedNode = tvw_VCC.GetNodeAt(e.X, e.Y);
		}

		private void tvw_SgmtCategory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tvw_SgmtCategory.SelectedNode = tvw_SgmtCategory.GetNodeAt(e.X, e.Y);
		}
		private void tvw_SgmtGroup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tvw_SgmtGroup.SelectedNode = tvw_SgmtGroup.GetNodeAt(e.X, e.Y);
		}

		private void tvw_Drilldown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tvw_Drilldown.SelectedNode  =  tvw_Drilldown.GetNodeAt(e.X, e.Y);
		}
		private void tvw_ADetails_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tvw_ADetails.SelectedNode = tvw_ADetails.GetNodeAt(e.X, e.Y);
		}

		#endregion

		#region Grid Events-"Up" "Dn" "Include" and "Exclude"


		/// <summary>
		/// Moves the current dg_Include row up by swapping it with the row above across columns 1
		/// to 5 and 8 to 15, while columns 0, 6 and 7 stay in place. It then rebuilds the column 14
		/// running total and moves the current cell up with the row.
		/// </summary>
		private void btn_Up_Click(object sender, System.EventArgs e)
		{ 
			// Clear_CumCount runs before any check, so it happens even when the row cannot move.
			Clear_CumCount();
			
			if (dg_Include.CurrentCell == null)
			{
				return;
			}
			int intRowIndex = 0;
			int intColIndex = 0;
			intRowIndex = dg_Include.CurrentCell.RowIndex;
			intColIndex = dg_Include.CurrentCell.ColumnIndex;
			// The first row cannot move up, and a row whose column 4 is null is not moved.
			if (intRowIndex == 0)
			{
				return;
			}
			if (dg_Include[4, intRowIndex].Value == null)
			{
				return;
			}
			string curRow_Cnt = "";
			string str_curRow_Category="";
			string str_curRow_Code="";
			string str_curRow_Count="";
			string str_curRow_Txtos= "";
			string str_curRow_Campaign="";
			string str_curRow_Segment="";				
			string str_curRow_Ocode="";
			string str_curRow_Opr1="";
			string str_curRow_DataType="";
			curRow_Cnt = "0";
			// Null cells in the upper row move down as empty strings, or "0" for column 1; columns
			// 8, 13 and 15 move as objects and keep null.
			if (dg_Include[1, intRowIndex-1].Value != null)
			{
				curRow_Cnt = dg_Include[1, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[2, intRowIndex-1].Value != null)
			{
				str_curRow_Category = dg_Include[2, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[3, intRowIndex-1].Value != null)
			{
				str_curRow_Code = dg_Include[3, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[4, intRowIndex-1].Value != null)
			{
				str_curRow_Count = dg_Include[4, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[5, intRowIndex-1].Value != null)
			{
				str_curRow_Txtos = dg_Include[5, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[9, intRowIndex-1].Value != null)
			{
				str_curRow_Campaign = dg_Include[9, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[10, intRowIndex-1].Value != null)
			{
				str_curRow_Segment = dg_Include[10, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[11, intRowIndex-1].Value != null)
			{
				str_curRow_Ocode = dg_Include[11, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[12, intRowIndex-1].Value != null)
			{
				str_curRow_Opr1 = dg_Include[12, intRowIndex-1].Value.ToString().Trim();
			}
			if (dg_Include[14, intRowIndex-1].Value != null)
			{
				str_curRow_DataType = dg_Include[14, intRowIndex-1].Value.ToString().Trim();
			}
			object obj_curRow_Pc = dg_Include[8, intRowIndex-1].Value, obj_curRow_SgvalCode = dg_Include[13, intRowIndex-1].Value, obj_curRow_CSC = dg_Include[15, intRowIndex-1].Value;
			dg_Include[1, intRowIndex-1].Value = dg_Include[1, intRowIndex].Value;
			dg_Include[2, intRowIndex-1].Value = dg_Include[2, intRowIndex].Value;
			dg_Include[3, intRowIndex-1].Value = dg_Include[3, intRowIndex].Value;
			dg_Include[4, intRowIndex-1].Value = dg_Include[4, intRowIndex].Value;
			dg_Include[5, intRowIndex-1].Value = dg_Include[5, intRowIndex].Value;
			dg_Include[9, intRowIndex-1].Value = dg_Include[9, intRowIndex].Value;
			dg_Include[10, intRowIndex-1].Value = dg_Include[10, intRowIndex].Value;
			dg_Include[11, intRowIndex-1].Value = dg_Include[11, intRowIndex].Value;
			dg_Include[12, intRowIndex-1].Value = dg_Include[12, intRowIndex].Value;
			dg_Include[14, intRowIndex-1].Value = dg_Include[14, intRowIndex].Value;	
			dg_Include[8, intRowIndex-1].Value = dg_Include[8, intRowIndex].Value;
			dg_Include[13, intRowIndex-1].Value = dg_Include[13, intRowIndex].Value;
			dg_Include[15, intRowIndex-1].Value = dg_Include[15, intRowIndex].Value;
			dg_Include[1, intRowIndex].Value= curRow_Cnt;
			dg_Include[2, intRowIndex].Value= str_curRow_Category;
			dg_Include[3, intRowIndex].Value= str_curRow_Code;
			dg_Include[4, intRowIndex].Value= str_curRow_Count;
			dg_Include[5, intRowIndex].Value= str_curRow_Txtos;
			dg_Include[9, intRowIndex].Value= str_curRow_Campaign;
			dg_Include[10, intRowIndex].Value= str_curRow_Segment;
			dg_Include[11, intRowIndex].Value= str_curRow_Ocode;
			dg_Include[12, intRowIndex].Value= str_curRow_Opr1;
			dg_Include[14, intRowIndex].Value= str_curRow_DataType;
			dg_Include[8, intRowIndex].Value= obj_curRow_Pc;
			dg_Include[13, intRowIndex].Value= obj_curRow_SgvalCode;
			dg_Include[15, intRowIndex].Value= obj_curRow_CSC;
			// Column 14 becomes a running sum of column 5 with commas stripped: values "1,000" and
			// "250" give 1000 and 1250. The first row copies its raw column 5 value, and each
			// value must parse as Int32.
			for (int i = 0; i < dg_Include.RowCount-1; i++)
			{
				if (i == 0)
				{
					dg_Include[14, i].Value = dg_Include[5, i].Value;
				}
				else
				{
					dg_Include[14, i].Value = Convert.ToInt32(dg_Include[14, i - 1].Value.ToString().Replace(",", "")) + Convert.ToInt32(dg_Include[5, i].Value.ToString().Replace(",", ""));
				}
			}			
			// The selection and current cell follow the moved row to its new index.
			dg_Include[intColIndex, intRowIndex].Selected = false;
			dg_Include[intColIndex, intRowIndex-1].Selected = true;
			//Sets the current cell 
			DataGridViewCell c = dg_Include[intColIndex, intRowIndex-1];
			dg_Include.CurrentCell = c;
			// Renumber_Rows runs after the swap and the totals.
			Renumber_Rows();
			this.Cursor = Cursors.Arrow;
		}
		#endregion
	}
}
