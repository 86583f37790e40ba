/*
 * Copies the rows of an administrator's search-details grid into a session temp table and checks
 * its And/Or column. It then builds one grouped SELECT ... INTO per source table keyed on
 * #URN.URN, joins those tables into #Det_URN, and shows a 25-row preview followed by a summary of
 * totals. Every statement it runs is also logged in #UnsavedQueries under section ADL, numbered in
 * order by the field ss. All temp tables live only for the SQL Server session, so every step
 * depends on DatabaseLayer.con staying the same open connection. SetUpADetails_BottomFrames reads
 * #Dt_ADetails and #Det_URN, so it runs only after Display_Details has built both.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
		//THIS FUNCTION IS USED FOR ONLY SAVING ADMINISTRATOR SEARCH DETAILS
		#region Display_Details
		private void Display_Details()
		{
			string Query_SaveDetails = "";
			string Query_Temp = "";
			string MakeQuery = "";
			// Grows by one UNION ALL SELECT per grid row, so all rows are inserted by a single
			// statement.
			string Query_SaveTemp = "INSERT INTO #Dt_ADetails SELECT ";

			// Final detail select list: each per-table column is appended later as temp table plus
			// column, for example #B.SumTotal.
			string Query_Temp_Details = "SELECT #URN.URN, #URN.UnionSource, #URN.Code, #URN.CSC";
			// Gains one LEFT OUTER JOIN per letter table; the trailing join keyword is cut off
			// after the loop.
			string Query_From = " FROM #URN LEFT OUTER JOIN ";
															
			string str_Column = "";
			string str_Aggn = "";
			string str_WhereAndOr = "";
			string str_FromDate = "";
			string str_Operator = "";
			string str_ToDate = "";
			string str_FilterVal = "";
			string str_ShowAs = "";
			string str_Server = "";
			string str_ALastColumn = "";
			string str_Datatype = "";	
			string str_Database = "";
			string str_Table = "";
			string str_Letter = "";
			string str_ColumnNames = "";
			
			System.Data.SqlClient.SqlDataReader dr1;
			DataSet ds = new DataSet();
			// Code 65 is 'A'; the value is replaced by each table's own TblLtr inside the loop.
			int Letter = 64 + 1;
			char LetterChar = (char)Letter;
			string str_LetterChar = LetterChar.ToString();
			// Restarts the ADL log sequence, so this run's logged statements are numbered from 1.
			ss = 0;

			//----------------------------------------------------------------		
			ClearADetailsTempTables();
			
			// TblLtr, ServerName and FK are inserted blank and filled in by the cursor batch
			// further down.
			Query_SaveDetails = "CREATE TABLE #Dt_ADetails (RowId integer Primary Key, ColumnName varchar(100), Aggregation varchar(10), WhereAndOr varchar(5), FromDate varchar(50), Operator varchar(10), ToDate varchar(50), ";
			Query_SaveDetails = Query_SaveDetails + "FilterValue varchar(50), DatabaseName varchar(50), TableName varchar(50), ShowAs varchar(50), Source varchar(50), Datatype varchar(20), TblLtr varchar(2), ServerName varchar(50), FK varchar(50))";

			// Counts rows of Dt_ADetails but reads cells from dg_ADetails, so both must hold the
			// same rows in the same order.
			for (int i = 0;i < Dt_ADetails.Rows.Count;i++)
			{			
				// The 1-based RowId keeps grid order; the cursor later hands out table letters in
				// order of each table's first RowId.
				int Rowcount = i + 1;
			
				if (Rowcount > 1)
				{
					Query_SaveTemp = Query_SaveTemp + " UNION ALL SELECT ";
				}

				Query_SaveTemp = Query_SaveTemp + Rowcount + ",";
				// Doubling each single quote keeps the cell text inside its SQL literal.
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,0].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,1].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,2].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,3].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,4].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,5].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,6].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,7].ToString().Replace("'", "''") + "',";
				// TableName is the upper-cased text of cell 9 before its last dot, for example
				// "Orders.Total" gives "ORDERS"; with no dot temp is -1 and Substring throws.
				int temp = this.dg_ADetails[i,9].ToString().Trim().LastIndexOf(".");
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,9].ToString().Trim().ToUpper().Substring(0,temp).Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,8].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,9].ToString().Replace("'", "''") + "',";
				Query_SaveTemp = Query_SaveTemp + "'" + this.dg_ADetails[i,10].ToString().Replace("'", "''") + "'";
				Query_SaveTemp = Query_SaveTemp + ", '', '', ''";
			}

			// The CREATE TABLE and the INSERT go to the server as one batch.
			Query_SaveDetails = Query_SaveDetails + " " +Query_SaveTemp;

			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);

			// Earlier ADL log rows are removed before this run logs its own statements.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "DELETE FROM [#UnsavedQueries] WHERE (SECTION = 'ADL')");

			//----------------------------------------------------------
			Query_SaveDetails = "SELECT DISTINCT COUNT(ServerName + DatabaseName + TableName) AS NW FROM #Dt_ADetails WHERE NOT (Operator = '') AND (WhereAndOr = '') ";
			// With no GROUP BY this counts filtered rows with a blank WHR over the whole table,
			// not per table; two such rows anywhere return a row and stop the build.
			Query_SaveDetails = Query_SaveDetails + "HAVING COUNT(ServerName + DatabaseName + TableName) > 1";
			dr1 = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
	
			// The early return leaves #Dt_ADetails in place and the ADL log already cleared, and
			// the save controls are not enabled.
			if (dr1.HasRows)
			{
				dr1.Close();
				Query_Temp = "Whenever you have more than one filter on the same table you must indicate whether the second and any subsequent filters are to be ";
				Query_Temp = Query_Temp + "applied in addition or alternatively by selecting And/Or from the WHR column";
				MessageBox.Show(Query_Temp, "WHR Column Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			
			dr1.Close();
	
			//------------------------------------------------------------
			Query_SaveDetails = "SELECT ServerName + DatabaseName + TableName AS NW FROM #Dt_ADetails WHERE (Operator = '') AND NOT (WhereAndOr = '')";
			dr1 = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
	
			if (dr1.HasRows)
			{
				dr1.Close();
				Query_Temp = "The WHR column should be blank if no filter applies";
				MessageBox.Show(Query_Temp, "WHR Column Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			dr1.Close();
			//-------------------------------------------------------------
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'#Attach_Config',N'U') IS NOT NULL drop table #Attach_Config");
			// Copies the attach configuration from the database named in
			// BusinessLayer.str_Database into the session; the GROUP BY drops duplicate rows.
			Query_SaveDetails = "SELECT DbTbl_Alias, Servers, Databases, Tables, Columns INTO #Attach_Config FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config ";
			Query_SaveDetails = Query_SaveDetails + "GROUP BY DbTbl_Alias, Servers, Databases, Tables, Columns";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
			//-------------------------------------------------------------
			Query_SaveDetails = "Declare @i int Declare @L As char(1) SET @i = 65 SET @L = CHAR(@i) Declare @SN As Varchar(50) Declare @DN As Varchar(50) ";
			Query_SaveDetails = Query_SaveDetails + "Declare @TN As Varchar(100) Declare @FK As Varchar(20) Declare tbl_CURSOR Cursor SCROLL FOR ";
			Query_SaveDetails = Query_SaveDetails + "SELECT ISNULL(AC.Servers, '') AS ServerName, AD.DatabaseName, AD.TableName, AC.Columns ";
			// COLLATE DATABASE_DEFAULT puts one collation on both sides of each string comparison
			// between the two temp tables.
			Query_SaveDetails = Query_SaveDetails + "FROM #Attach_Config AC INNER JOIN #Dt_ADetails AD ON AC.Tables COLLATE DATABASE_DEFAULT = ";
			Query_SaveDetails = Query_SaveDetails + "AD.TableName AND AC.Databases COLLATE DATABASE_DEFAULT = AD.DatabaseName ";
			Query_SaveDetails = Query_SaveDetails + "GROUP BY AC.Servers, AD.DatabaseName, AD.TableName, AC.Columns ORDER BY MIN(AD.RowId) ";
			Query_SaveDetails = Query_SaveDetails + "OPEN tbl_Cursor FETCH FIRST FROM tbl_Cursor INTO @SN, @DN, @TN, @FK WHILE (@@FETCH_STATUS = 0) BEGIN ";
			Query_SaveDetails = Query_SaveDetails + "UPDATE #Dt_ADetails SET ServerName = @SN, TblLtr = '#' + @L, FK = @FK WHERE DatabaseName = @DN and TableName = @TN ";
			Query_SaveDetails = Query_SaveDetails + "SET @i = @i + 1 SET @L = CHAR(@i) FETCH NEXT FROM tbl_Cursor INTO @SN, @DN, @TN, @FK END CLOSE tbl_Cursor DEALLOCATE tbl_Cursor ";

			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);

			// Drops any temp table left by an earlier run under each letter, such as #A, so the
			// SELECT ... INTO below can create it again.
			Query_SaveDetails = "SELECT TblLtr FROM #Dt_ADetails WHERE (LEFT(TblLtr, 1) = '#') GROUP BY TblLtr ";
			ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
			DataView dv = new DataView (ds.Tables[0]);

			for (int i=0; i<dv.Count; i++)
			{
				String TblLtr = dv[i]["TblLtr"].ToString();
				String str_sql = "IF OBJECT_ID (N'tempdb.dbo." + TblLtr + "',N'U') IS NOT NULL drop table " + TblLtr;
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, str_sql);
			}

			string ServerName = "";
			// The connection's own server name is used below to tell local tables from remote
			// ones.
			ServerName = Convert.ToString(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT @@SERVERNAME AS 'Server Name'"));

			ds = new DataSet();
			// One row per letter table, carrying the join column and location that the per-table
			// query needs.
			Query_SaveDetails = "SELECT TblLtr, FK, ServerName, DatabaseName, TableName FROM #Dt_ADetails GROUP BY TblLtr, FK, ServerName, ";
			Query_SaveDetails = Query_SaveDetails + "DatabaseName, TableName ";
			ds = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
			dv = new DataView (ds.Tables[0]);

			for (int i=0; i<dv.Count; i++)
			{
				str_LetterChar = dv[i]["TblLtr"].ToString();

				// FK holds the configured column that is joined to #URN.URN.
				str_ALastColumn = dv[i]["FK"].ToString();
			
				// A name equal to this server, or written as (LOCAL), becomes (LOCAL), which later
				// means no server prefix.
				if (dv[i]["ServerName"].ToString().Equals(ServerName) || dv[i]["ServerName"].ToString().ToUpper().Equals("(LOCAL)"))
				{
					str_Server = "(LOCAL)";
				}
				else
				{
					str_Server = dv[i]["ServerName"].ToString();
				}
				
				str_Database = dv[i]["DatabaseName"].ToString();
				str_Table = dv[i]["TableName"].ToString();

				// Drops the '#': "#B" gives the alias B inside the query, while "#B" names the
				// temp table it creates; a blank TblLtr makes Substring throw here.
				str_Letter = str_LetterChar.Substring(1,1);
				
				DataSet ds1 = new DataSet();
				// CN is the text after the last dot: "dbo.Orders.Total" reversed finds the dot at
				// position 6, so RIGHT(..., 5) gives "Total".
				Query_SaveDetails = "SELECT RTRIM(RIGHT(ColumnName, (CHARINDEX('.',REVERSE(ColumnName))-1))) AS CN, Aggregation, WhereAndOr, FromDate, Operator, ToDate, ";
				Query_SaveDetails = Query_SaveDetails + "FilterValue, ShowAs, Datatype FROM #Dt_ADetails WHERE (TblLtr = '" + str_LetterChar + "')";

				ds1 = SqlHelper.ExecuteDataset(DatabaseLayer.con, CommandType.Text, Query_SaveDetails);
				
				DataView dv1 = new DataView (ds1.Tables[0]);

				// The per-table query is grouped by URN, so each URN gets at most one row in its
				// letter table.
				string Query_Temp_Info = "SELECT #URN.URN";
				string Query_Temp_From = "";
				string Query_Temp_Where = "";

				for (int j=0; j<dv1.Count; j++)
				{
					//str_Column is the string which has the name of the column
					str_Column = dv1[j]["CN"].ToString();
					str_Aggn = dv1[j]["Aggregation"].ToString();
					str_WhereAndOr = dv1[j]["WhereAndOr"].ToString();
					str_FromDate = dv1[j]["FromDate"].ToString();
					str_Operator = dv1[j]["Operator"].ToString();
					str_ToDate = dv1[j]["ToDate"].ToString();
					str_FilterVal = dv1[j]["FilterValue"].ToString();
					str_ShowAs = dv1[j]["ShowAs"].ToString();
					str_Datatype = dv1[j]["Datatype"].ToString();

					//-------------------------------------------------------------------------
					//Create the Column details portion of the SELECT information query
					//-------------------------------------------------------------------------

					if (str_Aggn != "")
					{
						// For Aggregation "Sum" on column Total this adds "Sum(B.Total)" and the
						// default name "SumTotal".
						Query_Temp_Info = Query_Temp_Info + ", " + str_Aggn + "(" + str_Letter + "." + str_Column + ")";
						str_ColumnNames = str_Aggn + str_Column;
						str_ColumnNames = str_ColumnNames.Replace("dbo.", "");
						str_ColumnNames = str_ColumnNames.Replace(".", "");
					}
					else if (str_Aggn == "" && str_Operator == "")
					{
						// Columns with neither an aggregation nor a filter are wrapped in MAX so
						// they fit the GROUP BY on URN; a filter-only row adds no select column.
						Query_Temp_Info = Query_Temp_Info + ", MAX(" + str_Letter + "." + str_Column + ")";
						str_ColumnNames = str_Column;
						str_ColumnNames.Replace("dbo.", "");
						str_ColumnNames = str_ColumnNames.Replace(".", "");
					}
					
					if (str_ShowAs != "")
					{
						// The ShowAs alias names the column both in the letter table and in the
						// final detail list.
						Query_Temp_Info = Query_Temp_Info + " AS " + str_ShowAs;
						Query_Temp_Details = Query_Temp_Details + ", " + str_LetterChar + "." + str_ShowAs;
					}
					else if (str_ShowAs == "" && str_Aggn != "" && str_Operator != "" || (str_ShowAs == "" && str_Aggn == "" && str_Operator == "" || str_ShowAs == "" && str_Aggn != "" && str_Operator == ""))
					{
						Query_Temp_Info = Query_Temp_Info + " AS " + str_ColumnNames;
						Query_Temp_Details = Query_Temp_Details + ", " + str_LetterChar + "." + str_ColumnNames;
					}

					//-------------------------------------------------------------------------
					//Create the Where portion of the SELECT information query
					//-------------------------------------------------------------------------
					
					if (str_Operator != "")
					{
						// Text types get the filter value quoted, with double and single quotes
						// removed rather than escaped; other types go in exactly as typed.
						if (Array.IndexOf(new string[] { "VARCHAR", "NVARCHAR", "CHAR", "NCHAR", "TEXT", "NTEXT" }, str_Datatype.ToUpper()) >= 0)
						{
							str_FilterVal = "'" + str_FilterVal.Trim().Replace("\"","").Replace("'","") + "'";
						}
					
						if (str_FromDate != "")
						{
							// Dashes become slashes and the value is quoted, so date filters are
							// always passed as string literals.
							str_FromDate = "'" + str_FromDate.Replace("-","/").Replace("'","''") + "'";
						}
					
						if (str_ToDate != "")
						{
							str_ToDate = "'" + str_ToDate.Replace("-","/").Replace("'","''") + "'";
						}
					
						if (str_Operator.ToUpper() == "BETWEEN")
						{
							// For example, WhereAndOr "AND" on Qty gives " AND (B.Qty BETWEEN '1'
							// AND '9')", joined to the filters before it.
							Query_Temp_Where = Query_Temp_Where + " " + str_WhereAndOr + " (" + str_Letter + "." + str_Column + " " + str_Operator + " " + str_FromDate + " AND " + str_ToDate + ")";
						}
						else
						{
							// A ToDate value takes priority over FilterValue; with only
							// FilterValue 5 on Qty this gives "(B.Qty = 5)".
							Query_Temp_Where = Query_Temp_Where + str_WhereAndOr + "(" + str_Letter + "." + str_Column + " " + str_Operator + " " + (str_ToDate != "" ? str_ToDate : str_FilterVal) + ")";
						}
					}
				}

				if (Query_Temp_Where != "")
				{
					// The whole And/Or chain sits inside one outer pair of parentheses.
					Query_Temp_Where = " WHERE (" + Query_Temp_Where + ")";
				}
					
				//-------------------------------------------------------------------------
				//Create the FROM portion of the SELECT information query
				//-------------------------------------------------------------------------
				if (str_Server != "" && !str_Server.ToUpper().StartsWith("(LOCAL)"))
				{
			
					// A remote server is prefixed onto the database.table reference.
					Query_Temp_From = " FROM #URN INNER JOIN " + str_Server + ".";
				}
				else
				{
					Query_Temp_From = " FROM #URN INNER JOIN ";
				}

				// The INNER JOIN keeps only URNs that have a matching row that passes the filters,
				// so other URNs are missing from this letter table.
				Query_Temp_From = Query_Temp_From + str_Database + "." + str_Table + " " + str_Letter + " ON #URN.URN = " + str_Letter + "." + str_ALastColumn + " ";

				// For example: "SELECT #URN.URN, Sum(B.Total) AS SumTotal INTO #B FROM #URN INNER
				// JOIN db.ORDERS B ON #URN.URN = B.CustId GROUP BY #URN.URN".
				MakeQuery = Query_Temp_Info + " INTO " + str_LetterChar + Query_Temp_From + Query_Temp_Where + " GROUP BY #URN.URN";
				
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, MakeQuery);
				ss = ss + 1;
				// Single quotes become CHAR(39) text so the statement fits inside the log row's
				// string literal; ss gives its order.
				Query_SaveTemp = MakeQuery.Replace("'", "CHAR(39)");
				Query_SaveTemp = "INSERT INTO [#UnsavedQueries] VALUES (1, 'ADL', 'ADL', " + ss + ", '','" + Query_SaveTemp + "')";
				SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveTemp);

				// The LEFT OUTER JOIN keeps every #URN row in the final result, even where a
				// letter table has no row for it.
				Query_From = Query_From + str_LetterChar + " ON #URN.URN = " + str_LetterChar + ".URN LEFT OUTER JOIN ";
			}
			
			// Seventeen is the length of " LEFT OUTER JOIN "; with no letter tables the text
			// shrinks to " FROM #URN".
			Query_From = Query_From.Substring(0, (Query_From.Length - 17));

			//-------------------------------------------------------
			//Complete the 'Details' query that is assigned to dgv_ShowDetails
			//-------------------------------------------------------
			MakeQuery = "IF OBJECT_ID (N'#Det_URN',N'U') IS NOT NULL drop table #Det_URN";
			// The drop is logged too, so replaying the log in order rebuilds #Det_URN.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, MakeQuery);
			ss = ss + 1;
			Query_SaveTemp = MakeQuery.Replace("'", "CHAR(39)");
			Query_SaveTemp = "INSERT INTO [#UnsavedQueries] VALUES (1, 'ADL', 'ADL', " + ss + ", '','" + Query_SaveTemp + "')";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveTemp);

			// Each row holds the four #URN fields followed by every per-table column.
			MakeQuery = Query_Temp_Details + " INTO #Det_URN " + Query_From;
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, MakeQuery);
			ss = ss + 1;
			Query_SaveTemp = MakeQuery.Replace("'", "CHAR(39)");
			Query_SaveTemp = "INSERT INTO [#UnsavedQueries] VALUES (1, 'ADL', 'ADL', " + ss + ", '','" + Query_SaveTemp + "')";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_SaveTemp);

			// The preview shows only the first 25 rows; the summary below covers all of #Det_URN.
			MakeQuery = "SELECT TOP (25) #Det_URN.* FROM #Det_URN";
			
			DataTable DT = new DataTable();
			DatabaseLayer DL = new DatabaseLayer();
			DT = DL.Fill_DataTable(MakeQuery, DatabaseLayer.con, "");

			// The message and the early return happen only when the URN count box has text.
			if (DT == null && this.txt_URNCount.Text != "")
			{
				MessageBox.Show("The selection has returned no records. Please report error to your system Administrator","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
					
			this.dgv_ShowDetails.DataSource = DT;

			for (int i = 0;i < DT.Columns.Count;i++)
			{
				// Matching columns are right-aligned with group separators, so 1234567.891 shows
				// as "1,234,567.89"; styling errors are ignored.
				if (DT.Columns[i].DataType.Name == "Money" || DT.Columns[i].DataType.Name == "Decimal" || DT.Columns[i].DataType.Name == "Double" || DT.Columns[i].DataType.Name == "Float")
				{
					try
					{
						this.dgv_ShowDetails.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
						this.dgv_ShowDetails.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

						DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
						dataGridViewCellStyle2.Format = "###,###,###,###,###.##";
						dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
						this.dgv_ShowDetails.Columns[i].DefaultCellStyle = dataGridViewCellStyle2;
					}
					catch(Exception Ex1)
					{}
				}
				else
				{
					try
					{
						// Other columns go back to default alignment, clearing any style left at
						// that index by an earlier result.
						this.dgv_ShowDetails.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
						this.dgv_ShowDetails.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
						DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
						dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.NotSet;
						this.dgv_ShowDetails.Columns[i].DefaultCellStyle = dataGridViewCellStyle3;
					}
					catch(Exception Ex1)
					{}
				}
			}

			// Must follow the creation of #Det_URN, which the summary query reads.
			SetUpADetails_BottomFrames();

			// Saving is enabled only once a full build has finished; the early returns skip this.
			this.btn_Save.Enabled = true;
			this.grp_AdminSaveOption.Enabled = true;
			this.txt_Save.Enabled = true;
		}
		#endregion

		#region SetUpADetails_BottomFrames
		/// <summary>
		/// Builds a one-row summary over #Det_URN from the aggregated rows of #Dt_ADetails. It then
		/// records each summary column's kind in #Sum_Dty and reads it back in order to format the
		/// summary grid column by column.
		/// </summary>
		public void SetUpADetails_BottomFrames()
		{
			string Query_Temp = "";
			string Query_Get_Data = "";
			string Column_CN_Name = "";
			string Column_Aggn = "";
			string DataType = "";
			string Column_ShowAs = "";
			
			//-------------------------------------------------------------------
			// Get at the data for the page bottom
			//-------------------------------------------------------------------
			Query_Temp = "SELECT DISTINCT COUNT(B.URN) As NoOfURNs, MIN(A.URN) As URNFrom, MAX(A.URN) As URNTo ";
			// Only rows with an aggregation and a numeric, date or identifier type are summarized;
			// each name is rebuilt to match its column in #Det_URN, such as Sum plus Total giving
			// SumTotal.
			Query_Get_Data = "SELECT RTRIM(RIGHT(ColumnName,CHARINDEX('.',REVERSE(ColumnName))-1)) As CN, Aggregation, ShowAs, ";
			Query_Get_Data = Query_Get_Data + "DataType FROM #Dt_ADetails WHERE ((Aggregation <> '') AND (DataType IN ('bigint', 'datetime', ";
			Query_Get_Data = Query_Get_Data + "'decimal', 'float', 'int', 'money', 'numeric', 'real', 'smalldatetime', 'smallint', 'smallmoney', ";
			Query_Get_Data = Query_Get_Data + "'timestamp', 'tinyint', 'uniqueidentifier')))";
			System.Data.SqlClient.SqlDataReader dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, Query_Get_Data);
				
			// Count2 tracks the #Sum_Dty id of the last summary column; ids 1 to 3 cover NoOfURNs,
			// URNFrom and URNTo, so the first added column gets 4.
			int Count2 = 3;
			// Tagging NoOfURNs as Sum gives it number formatting; URNFrom and URNTo get none.
			string MakeDataType = "INSERT INTO #Sum_Dty (id, Dty) SELECT 1, 'Sum' UNION SELECT 2, 'Min' UNION SELECT 3, 'Max'";

			// The reader is closed before the next command runs on the shared connection.
			while (dr.Read())
			{
				Column_CN_Name = dr.GetString(0);
				Column_Aggn = dr.GetString(1);
				Column_ShowAs = dr.GetString(2);
				DataType = dr.GetString(3);

				Count2 = Count2 + 1;

				if (Column_Aggn != "")
				{
					Column_CN_Name = Column_Aggn + Column_CN_Name;
				}
				else
				{
					Column_CN_Name = "MAX" + Column_CN_Name;
				}
				
				if (Column_ShowAs != "")
				{
					// ShowAs replaces the built name, matching the alias used in #Det_URN.
					Column_CN_Name = Column_ShowAs;
				}
				
				// Counts and money or decimal types add one SUM column tagged Sum.
				if ((Column_Aggn == "Count") || (DataType == "money") || (DataType == "smallmoney") || (DataType == "decimal") || (DataType == "float") || (DataType == "numeric") || (DataType == "real"))
				{
					Query_Temp = Query_Temp + ", SUM(" + Column_CN_Name + ") As " + Column_CN_Name;
					MakeDataType = MakeDataType + " UNION SELECT " + Count2 +", 'Sum'";
				}
				else if (DataType == "datetime" || DataType == "smalldatetime")
				{
					// Dates add one column: Min gives MIN with a From suffix, anything else MAX
					// with a To suffix, for example MinOrderDateFrom.
					if (Column_Aggn == "Min")
					{
						Query_Temp = Query_Temp + ", MIN(" + Column_CN_Name + ") As " + Column_CN_Name + "From";
						MakeDataType = MakeDataType + " UNION SELECT " + Count2 +", 'Min'";
					}
					else
					{
						Query_Temp = Query_Temp + ", MAX(" + Column_CN_Name + ") As " + Column_CN_Name + "To";
						MakeDataType = MakeDataType + " UNION SELECT " + Count2 +", 'Max'";
					}
				}
				else
				{
					// Other types add three columns (count, min and max), so they take three ids;
					// with Count2 at 4 they use 4, 5 and 6, and the next column gets 7.
					int Count3 = Count2 + 1;
					int Count4 = Count2 + 2;
					Query_Temp = Query_Temp + ", COUNT(" + Column_CN_Name + ") As NoOf" + Column_CN_Name  + "s, MIN(" + Column_CN_Name + ") As " + Column_CN_Name + "From, MAX(" + Column_CN_Name + ") As " + Column_CN_Name + "To";
					MakeDataType = MakeDataType + " UNION SELECT " + Count2 +", 'Count' UNION SELECT " + Count3 +", 'Min' UNION SELECT " + Count4 +", 'Max'";
				
					Count2 = Count2 + 2;
				}
			}
			
			dr.Close();
			// B holds the distinct URNs joined back to every #Det_URN row, so the aggregates cover
			// the whole table in a single row.
			Query_Temp = Query_Temp + " FROM (SELECT URN FROM #Det_URN GROUP BY URN) AS B INNER JOIN #Det_URN A ON B.URN = A.URN";
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, Query_Temp);

			//---------------------------------------
			DataTable DT2 = new DataTable();
			DatabaseLayer DL2 = new DatabaseLayer();
			// The same statement is run again to fetch its row for the grid.
			DT2 = DL2.Fill_DataTable(Query_Temp, DatabaseLayer.con, "");

			// Mono's grid sizes each column by its cells while it binds, before the rows have them: it sizes after binding there
			// (binding again when its window is made, so the window is made first).
			DataGridViewAutoSizeColumnsMode sizeMode = this.dgv_SummaryInfo.AutoSizeColumnsMode;
			if (Type.GetType("Mono.Runtime") != null && this.dgv_SummaryInfo.Handle != IntPtr.Zero)
				this.dgv_SummaryInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			this.dgv_SummaryInfo.DataSource = DT2;
			this.dgv_SummaryInfo.AutoSizeColumnsMode = sizeMode;

			//--------------------------------------------------------------------
			//KEEPS THE DataGrid AS TEXT FOR THEM THAT ARE DESIGNATED DateTime
			//AND KEEPS THE DataGrid SET TO #,###,#
			//--------------------------------------------------------------------
			
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#Sum_Dty',N'U') IS NOT NULL drop table #Sum_Dty");
			// #Sum_Dty is rebuilt on every call so ids from an earlier summary never mix with this
			// one.
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "CREATE TABLE #Sum_Dty ([id] [int] NOT NULL, [DTy] [varchar](20) NULL) ON [PRIMARY]");
			SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, MakeDataType);
			
			Query_Temp = "SELECT Dty FROM #Sum_Dty ORDER BY id";
			Count2 = 0;
			dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, Query_Temp);
			// The nth Dty row, in id order, styles grid column n, so id 4 styles column index 3.
			while (dr.Read())
			{
				Column_ShowAs = dr.GetString(0);
			
				// Sum and Count columns get a fresh right-aligned style with group separators; all
				// others lose any format.
				if ((Column_ShowAs == "Sum") || (Column_ShowAs == "Count"))
				{
					try
					{
						DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
						this.dgv_SummaryInfo.Columns[Count2].DefaultCellStyle = dataGridViewCellStyle2;

						this.dgv_SummaryInfo.Columns[Count2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
						this.dgv_SummaryInfo.Columns[Count2].DefaultCellStyle.Format = "###,###,###,###,###.##";
					}
					catch(Exception Ex1)
					{}
				}
				else
				{
					try
					{
						this.dgv_SummaryInfo.Columns[Count2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
						this.dgv_SummaryInfo.Columns[Count2].DefaultCellStyle.Format = "";
						DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
						dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.NotSet;
					}
					catch(Exception Ex1)
					{}
				}
			
				Count2++;
			}
			// Closes the reader so the shared connection is free for the next command.
			dr.Close();
		}
		#endregion
	}
}
