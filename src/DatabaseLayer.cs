/*
 * Wraps ADO.NET access to SQL Server around one static connection, which Open_Connection or
 * CheckIncompleteConfig replaces and which most instance methods then use, so a connection must be
 * set up before queries, stored procedures or temp-table helpers run. Query helpers fill
 * DataTables and DataSets or run text commands and stored procedures. Most of them catch errors,
 * show the message in a message box, and return false, null, zero or an empty string instead of
 * throwing. CheckIncompleteConfig counts rows in configuration and mapping tables against minimums
 * to flag an unfinished setup, and leaves each count in a static field. The temp-table helpers
 * search tempdb's sysobjects by name to detect, create or drop tables, and they share the
 * instance's cmd and Dr fields.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.ApplicationBlocks.Data;


namespace ElleDex
{
    /// <summary>
    /// Summary description for DatabaseLayer.
    /// </summary>
    internal class DatabaseLayer
    {
        public DataSet Ds = new DataSet();
        /// <summary>
        /// Static, so every DatabaseLayer object shares it; each call to Open_Connection or
        /// CheckIncompleteConfig replaces it, and all later instance calls use the newest
        /// connection.
        /// </summary>
        public static SqlConnection con; //Connection object
        /// <summary>
        /// Reassigned by each Fill_DataTable call, so it holds only the adapter of the most recent
        /// fill.
        /// </summary>
        public SqlDataAdapter Da; // = new SqlDataAdapter(cmd);
        /// <summary>
        /// Shared by Validate_TempObject, Temp_TableDrop and Check_TempTable, which reassign it, so
        /// overlapping calls on one instance would overwrite each other's command.
        /// </summary>
        SqlCommand cmd = new SqlCommand();
        /// <summary>
        /// Reader shared by the temp-table methods; a connection carries only one open reader at a
        /// time unless multiple active result sets are enabled, so each method closes it before
        /// running another command.
        /// </summary>
        SqlDataReader Dr;
        public static bool bl_SetServerConnection = false;
        public static string g_MDb;

        public DatabaseLayer()
        {

        }

        /// <summary>
        /// To check for incomplete configuration of database
        /// </summary>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static bool CheckIncompleteConfig(string ConnString)
        {
            // Replaces the shared connection with a new one built from ConnString; it is not
            // opened here, and later instance methods use this same object.
            con = new SqlConnection(ConnString);

            // Each count goes into a public static field, so callers can see which check failed
            // after the call. The database name comes from BusinessLayer.str_Database and is
            // pasted into the SQL text.
            l = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Licence"));
            u = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges"));
            i = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Import_Config"));
            a = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config"));
            d = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Drilldown_Config"));
            // Mapping rows are counted per target table, and the test below requires at least 10
            // for Comms, 2 for CommType and 2 for Campaigns.
            cm = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Comms')"));
            ct = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'CommType')"));
            cn = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Campaigns')"));
            // These two counts query sysobjects by name, so they test that an object called
            // Segmentation or MR_Segmentation exists rather than counting its rows.
            s = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + "..sysobjects where name = 'Segmentation'"));
            r = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + "..sysobjects where name = 'MR_Segmentation'"));
            sc = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName ='Segmentation')"));
            rc = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName ='MR_Segmentation')"));

            // Incomplete means any plain table is empty, either object is missing, or a mapping
            // count is below its minimum (Comms 10, CommType 2, Campaigns 2, Segmentation 4,
            // MR_Segmentation 3). Example: everything filled but only 9 Comms mapping rows gives
            // cm < 10, so the result is true.
            if (l <= 0 || u <= 0 || i <= 0 || a <= 0 || d <= 0 || cm < 10 || ct < 2 || cn < 2 || s <= 0 || r <= 0 || sc < 4 || rc < 3)
            {
                ConComp = true;
            }
            else
            {
                ConComp = false;
            }

            // True means incomplete and false complete; the same value stays in ConComp until the
            // next call.
            return ConComp;
        }
        /// <summary>
        /// Counts from the latest CheckIncompleteConfig call: l Licence rows, u User_Privileges, i
        /// Import_Config, a Attach_Config, d Drilldown_Config; each stays 0 until that method runs.
        /// </summary>
        public static int l = 0;
        public static int u = 0;
        public static int i = 0;
        public static int a = 0;
        public static int d = 0;
        /// <summary>
        /// cm, ct and cn hold Tbl_Mapping rows for Comms, CommType and Campaigns; s and r hold
        /// sysobjects matches for Segmentation and MR_Segmentation; sc and rc hold those two
        /// tables' mapping rows.
        /// </summary>
        public static int cm = 0;
        public static int ct = 0;
        public static int cn = 0;
        public static int s = 0;
        public static int r = 0;
        public static int sc = 0;
        public static int rc = 0;
        /// <summary>
        /// Result of the last CheckIncompleteConfig call, true when the configuration is
        /// incomplete.
        /// </summary>
        public static bool ConComp = false;

        public SqlConnection Open_Connection(String Conn_String)
        {
            // Stores the new connection in the shared static field before opening it. If Open
            // throws, the message is shown and that unopened connection is still returned, so
            // callers need to check State.
            try
            {
                con = new SqlConnection(Conn_String);
                con.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                if (con.State.ToString().Equals("Yes"))
                {
                    Environment.Exit(0);
                }
            }

            return con;
        }

        /// <summary>
        /// Filling DataTable
        /// </summary>
        /// <param name="Query_stmt">Query</param>
        /// <param name="L_Con">Connection Object</param>
        /// <param name="Tbl_Name">Table Name</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable Fill_DataTable(String Query_stmt, SqlConnection L_Con, string Tbl_Name)
        {
            // Reads through the connection passed in, not the shared one. DataAdapter.Fill opens a
            // closed connection for the fill and closes it afterwards, and leaves an already open
            // connection open.
            try
            {
                DataTable Tbl = new DataTable(Tbl_Name);
                Da = new SqlDataAdapter(Query_stmt, L_Con);
                Da.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Any failure shows the error and returns null, so callers must handle a null
                // table.
                return null;
            }

        }


        /// <summary>
        ///  selecting a distinct column
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="SourceTable"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public DataTable SelectDistinct(String TableName, DataTable SourceTable, string FieldName)
        {

            // Builds a one-column table of distinct FieldName values by sorting the source and
            // keeping each value that differs from the previous one. Example: B, A, B, A sort to
            // A, A, B, B and yield rows A, B.
            DataTable dt = new DataTable(TableName);
            // FieldName must be a column of SourceTable; otherwise Columns[FieldName] is null and
            // reading DataType throws, which this overload does not catch.
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);

            object LastValue = null;
            // An empty filter selects all rows, and sorting by FieldName puts equal values next to
            // each other. Without the sort, only adjacent duplicates would be dropped.
            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                // LastValue is null only before the first row; DBNull is an object, so a DBNull
                // value is compared like any other value.
                if (LastValue == null || !LastValue.Equals(dr[FieldName]))
                {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }
            return dt;
        }

        /**************
         **************Selecting 
        **************   Source http://support.microsoft.com/kb/306923
        ***************/

        public DataTable SelectDistinct(DataTable sourceTable, string sourceColumn)
        {
            // Keeps the first occurrence of each value in source row order, using a Hashtable of
            // values already seen, so the output is not sorted. Example: B, A, B gives B, A.
            DataTable dt = null;
            try
            {
                // Create the structure of the destination table.
                dt = new DataTable();
                // A missing sourceColumn makes Columns[sourceColumn] null, and the exception from
                // reading DataType becomes a null result in the catch below.
                dt.Columns.Add(sourceColumn, sourceTable.Columns[sourceColumn].DataType);

                Hashtable hashT = new Hashtable();
                foreach (DataRow dr in sourceTable.Rows)
                {
                    // Hashtable keys compare with the values' Equals and GetHashCode, so boxed
                    // numbers or strings of the column type match by value.
                    if (!hashT.ContainsKey(dr[sourceColumn]))
                    {
                        // Add the item to the hash table.
                        // The value of the item doesn't matter, so set it to null.
                        hashT.Add(dr[sourceColumn], null);

                        // Add the new row to the destination table.
                        DataRow newRow = dt.NewRow();
                        newRow[sourceColumn] = dr[sourceColumn];
                        dt.Rows.Add(newRow);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Any failure returns null instead of throwing, and no message is shown.
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }


        /// <summary>
        /// Checking for existence of Table
        /// </summary>
        /// <param name="str_TempName">Table to check for</param>
        /// <returns>string i.e True</returns>
        public string Validate_TempObject(string str_TempName)
        {
            // Searches tempdb for names starting with str_TempName and may switch to a matching
            // name with 1 appended. It then creates a table with that name on the shared
            // connection and returns the last 12 characters of the first tempdb name that now
            // matches, or an empty string.
            string str_Return = "";
            bool bl_Flag = false;

            cmd.Connection = DatabaseLayer.con;

            // LIKE with @name + '%' is a prefix match; an underscore in str_TempName also acts as
            // a LIKE wildcard.
            cmd.CommandText = "select name from tempdb.dbo.sysobjects where name like @name + '%'";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@name", str_TempName.Trim());
            Dr = cmd.ExecuteReader();

            int i = 0;
            while (Dr.Read())
            {
                // i stays 0, so only the name column is read.
                string str_objName = Dr.GetString(i).ToString();
                // Keeps the text before the first double underscore, the padding between a
                // temporary table's name and its suffix in tempdb. A matched name without "__"
                // makes IndexOf return -1, and Substring throws.
                str_objName = str_objName.Substring(0, str_objName.IndexOf("__"));
                // The first match whose trimmed name is at least as long as str_TempName replaces
                // it and ends the search.
                if (str_objName.Length >= str_TempName.Length)
                {
                    str_TempName = str_objName;
                    bl_Flag = true;
                    break;

                }
            }
            Dr.Close();
            if (bl_Flag)
            {
                // Adding 1 to a string appends the character, not a number. Example: a match
                // "#Work" becomes "#Work1".
                str_TempName = str_TempName.Trim() + 1;
            }


            try
            {
                // Brackets quote the name, and any ] inside it is doubled so the value stays one
                // identifier. A failed CREATE is only shown, and the method goes on to the second
                // search.
                cmd = new SqlCommand("Create table [" + str_TempName.Replace("]", "]]") + "] (Test int)", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // A fresh command is needed because cmd now holds the CREATE statement; the search
            // parameter is added to this new, empty collection.
            cmd = new SqlCommand();
            cmd.Connection = con;

            cmd.CommandText = "select name from tempdb.dbo.sysobjects where name like @name + '%'";
            cmd.Parameters.AddWithValue("@name", str_TempName.Trim());
            Dr = cmd.ExecuteReader();

            i = 0;
            while (Dr.Read())
            {
                string str_objName = Dr.GetString(i).ToString();
                // Returns only the last 12 characters of the first match. A matched name shorter
                // than 12 characters makes Substring throw.
                str_Return = str_objName.Substring(str_objName.Length - 12, 12);
                Dr.Close();
                return str_Return;

            }
            Dr.Close();
            // With no match, the empty string set at the start is returned.
            return str_Return;
        }

        /// <summary>
        /// Dropping a Temporary Table
        /// </summary>
        /// <param name="str_TableName">Table name to be droped</param>
        /// <param name="str_SqlStmt">Query</param>
        /// <returns>Boolean</returns>
        public bool Temp_TableDrop(string str_TableName, string str_SqlStmt)
        {
            // Runs the caller's existence query on the shared connection and treats any returned
            // row as proof the table exists. Only then does it drop a tempdb object whose name
            // contains str_TableName.
            bool bl_Flag = false;

            //To check for object existance
            cmd = new SqlCommand(str_SqlStmt, DatabaseLayer.con);
            Dr = cmd.ExecuteReader();

            while (Dr.Read())
            {
                bl_Flag = true;
                break;
            }
            Dr.Close();

            if (bl_Flag)
            {
                string temptable_name = "declare @sql varchar(1000) ";
                // Wildcards on both sides match the name anywhere in the object name, and TOP 1
                // without ORDER BY picks any one of several matches.
                temptable_name += "   set @sql=(select top 1 name from tempdb.dbo.sysobjects where name like '%' + @name + '%') ";
                // The drop is built as dynamic SQL because a table name cannot be passed as a
                // parameter.
                temptable_name += " exec('drop table ' + @sql) ";
                cmd = new SqlCommand(temptable_name, con);
                cmd.Parameters.AddWithValue("@name", str_TableName);
                cmd.ExecuteNonQuery();
            }

            // True means the check query returned a row. Exceptions from either command are not
            // caught here.
            return bl_Flag;
        }

        #region ENTIRE PROJECT ** Defined in Email Library File

        #region Execute_Insert(string str_TblName,string str_ColNames,string str_Values)
        /// <summary>
        /// Execute Insert Statement
        /// Uses a Stored Procedure to act upon
        /// Parameters
        /// #Param1:	str_TblName
        /// #Param2:	str_ColNames
        /// #Param3:	str_Values
        /// </summary>
        public bool Execute_Insert(string str_TblName, string str_ColNames, string str_Values)
        {

            // Sends the table name, column list and values as three varchar(5000) parameters to
            // EM_SPExecute_Insert on the shared connection; that procedure builds the insert. An
            // input longer than 5000 characters is cut to that size when sent. Returns true on
            // success, or false after showing the error.
            bool bl_Flag = false;
            SqlCommand obj_Cmd = null;

            SqlParameter obj_Param1;
            SqlParameter obj_Param2;
            SqlParameter obj_Param3;

            //Pass the Stored Procedure Name to Command
            obj_Cmd = new SqlCommand(BusinessLayer.str_Database + ".dbo.EM_SPExecute_Insert", con);

            obj_Cmd.CommandType = CommandType.StoredProcedure;

            obj_Param1 = new SqlParameter("@str_TblName", SqlDbType.VarChar, 5000);
            obj_Param2 = new SqlParameter("@str_ColNames", SqlDbType.VarChar, 5000);
            obj_Param3 = new SqlParameter("@str_Values", SqlDbType.VarChar, 5000);

            obj_Param1.Value = str_TblName;
            obj_Param2.Value = str_ColNames;
            obj_Param3.Value = str_Values;

            obj_Cmd.Parameters.Add(obj_Param1);
            obj_Cmd.Parameters.Add(obj_Param2);
            obj_Cmd.Parameters.Add(obj_Param3);

            try
            {
                obj_Cmd.ExecuteNonQuery();
                bl_Flag = true;
            }
            catch (Exception obj_EX)
            {
                MessageBox.Show(obj_EX.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bl_Flag = false;
            }

            return bl_Flag;

        }

        #endregion

        #region Execute_SP_SQL(string str_SQlQuery)
        /// <summary>
        /// Executes the passed Sql Query
        /// Returns true if succesful
        /// else returns false
        /// </summary>
        /// <param name="str_SQlQuery"></param>
        /// <returns></returns>
        public bool Execute_SP_SQL(string str_SQlQuery)
        {

            // Hands the whole query text to EM_SPExecuteSQL as one varchar(5000) parameter, so
            // that procedure decides how it runs. Returns true on success, or false after showing
            // the error.
            bool bl_Flag = false;
            SqlCommand obj_Cmd = null;

            SqlParameter obj_Param1;

            //Pass the Stored Procedure Name to Command
            obj_Cmd = new SqlCommand(BusinessLayer.str_Database + ".dbo.EM_SPExecuteSQL", con);

            obj_Cmd.CommandType = CommandType.StoredProcedure;

            obj_Param1 = new SqlParameter("@str_SQlQuery", SqlDbType.VarChar, 5000);

            obj_Param1.Value = (str_SQlQuery);

            obj_Cmd.Parameters.Add(obj_Param1);

            try
            {
                obj_Cmd.ExecuteNonQuery();
                bl_Flag = true;
            }
            catch (Exception obj_EX)
            {
                MessageBox.Show(obj_EX.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bl_Flag = false;
            }

            return bl_Flag;

        }

        #endregion

        #region GetNetCount_SQL(string str_SQL)
        /// <summary>
        /// Executes the passed Sql Query
        /// Returns Count as Int
        /// </summary>
        /// <param name="str_SQL"></param>
        /// <returns></returns>
        public int GetNetCount_SQL(string str_SQL)
        {
            // Converts the first column of the first row to int. No rows give null, which Convert
            // turns into 0; a DBNull value or any exception also yields 0, so 0 cannot tell an
            // empty count from an error.
            int int_outResult = 0;
            SqlCommand obj_Cmd = new SqlCommand(str_SQL, con);

            try
            {
                int_outResult = Convert.ToInt32(obj_Cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                int_outResult = 0;
            }

            return int_outResult;
        }
        #endregion


        #region bool Execute_SQL(string str_SQlQuery)
        /// <summary>
        /// Executes the passed Sql Query
        /// Returns true if succesful
        /// else returns false
        /// </summary>
        /// <param name="str_SQlQuery"></param>
        /// <returns></returns>
        public bool Execute_SQL(string str_SQlQuery)
        {

            // SqlException returns false without a message; other exceptions, such as a closed
            // connection, are shown first.
            bool bl_Flag = false;

            SqlCommand obj_Cmd = new SqlCommand(str_SQlQuery, con);

            try
            {
                obj_Cmd.ExecuteNonQuery();
                bl_Flag = true;
            }
            catch (SqlException ex)
            {
                bl_Flag = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bl_Flag = false;
            }

            return bl_Flag;

        }

        #endregion

        #region string SP_Execute(string 13 params)

        /// <summary>
        /// Executes the Passed Procedure Name With Passed Parameters
        /// Returns the Value Assigned to The specified out ParamName
        /// </summary>
        /// <param name="str_SPname"></param>
        /// <param name="str_Param1_Name"></param>
        /// <param name="str_Param1_Type"></param>
        /// <param name="str_Param1_Value"></param>
        /// <param name="str_Param2_Name"></param>
        /// <param name="str_Param2_Type"></param>
        /// <param name="str_Param2_Value"></param>
        /// <param name="str_Param3_Name"></param>
        /// <param name="str_Param3_Type"></param>
        /// <param name="str_Param3_Value"></param>
        /// <param name="str_ParamOut"></param>
        /// <returns></returns>
        public string SP_Execute(
                string str_SPname,
                string str_Param1_Name, string str_Param1_Type, string str_Param1_Size, string str_Param1_Value, string str_Param1_InOutType,
                string str_Param2_Name, string str_Param2_Type, string str_Param2_Size, string str_Param2_Value, string str_Param2_InOutType,
                string str_Param3_Name, string str_Param3_Type, string str_Param3_Size, string str_Param3_Value, string str_Param3_InOutType, string str_ParamOut)
        {

            // Builds up to three parameters through Get_ResultParam and skips any slot with a
            // blank name. It runs the procedure on the shared connection, then returns the value
            // of the parameter named by str_ParamOut as a string.
            string str_Result = "";

            //Parameters
            SqlParameter obj_Param1 = new SqlParameter();
            SqlParameter obj_Param2 = new SqlParameter();
            SqlParameter obj_Param3 = new SqlParameter();

            //Command
            SqlCommand obj_Cmd = new SqlCommand(str_SPname, con);

            obj_Cmd.CommandType = CommandType.StoredProcedure;

            // A blank name leaves that slot's placeholder SqlParameter out of the command.
            if (!(str_Param1_Name.Trim() == ""))
            {
                obj_Param1 = Get_ResultParam(str_Param1_Name, str_Param1_Type, str_Param1_Size, str_Param1_Value, str_Param1_InOutType);
                obj_Cmd.Parameters.Add(obj_Param1);
            }

            if (!(str_Param2_Name.Trim() == ""))
            {
                obj_Param2 = Get_ResultParam(str_Param2_Name, str_Param2_Type, str_Param2_Size, str_Param2_Value, str_Param2_InOutType);
                obj_Cmd.Parameters.Add(obj_Param2);
            }

            if (!(str_Param3_Name.Trim() == ""))
            {
                obj_Param3 = Get_ResultParam(str_Param3_Name, str_Param3_Type, str_Param3_Size, str_Param3_Value, str_Param3_InOutType);
                obj_Cmd.Parameters.Add(obj_Param3);
            }

            try
            {

                obj_Cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // On failure the empty string is returned after the message.
                return str_Result;
            }


            // Names compare after trimming and upper-casing, so "@Result " matches "@RESULT". With
            // no match, the empty string is returned; a DBNull value gives an empty string from
            // ToString.
            if (str_ParamOut.Trim().ToUpper().Equals(str_Param1_Name.Trim().ToUpper()))
            {
                str_Result = obj_Param1.Value.ToString();
            }
            else if (str_ParamOut.Trim().ToUpper().Equals(str_Param2_Name.Trim().ToUpper()))
            {
                str_Result = obj_Param2.Value.ToString();
            }
            else if (str_ParamOut.Trim().ToUpper().Equals(str_Param3_Name.Trim().ToUpper()))
            {
                str_Result = obj_Param3.Value.ToString();
            }

            return str_Result;
        }

        #endregion

        #region SqlParameter Get_ResultParam ( string str_ParamName, string strType, string strSize, string strValue,string strInOut )
        /// <summary>
        /// Gets the SqlParameter with the Passed Details
        /// </summary>
        /// <param name="str_ParamName"></param>
        /// <param name="strType"></param>
        /// <param name="strSize"></param>
        /// <param name="strValue"></param>
        /// <param name="strInOut"></param>
        /// <returns></returns>
        public SqlParameter Get_ResultParam(string str_ParamName, string strType, string strSize, string strValue, string strInOut)
        {
            // strSize must be numeric text; Convert.ToInt32 throws on other text and gives 0 for
            // null.
            int i_Size = Convert.ToInt32(strSize);
            SqlParameter obj_Param = new SqlParameter();

            obj_Param.ParameterName = str_ParamName;
            obj_Param.Size = i_Size;
            // The value is always set as a string, even for output parameters, whose value the
            // server replaces after execution.
            obj_Param.Value = strValue;
            // Direction starts as InputOutput and changes only when strInOut is INPUT or OUTPUT in
            // any case, so text such as "INOUT" keeps InputOutput.
            obj_Param.Direction = ParameterDirection.InputOutput;

            if (strInOut.Trim().ToUpper() == "INPUT")
            {

                obj_Param.Direction = ParameterDirection.Input;

            }
            else if (strInOut.Trim().ToUpper() == "OUTPUT")
            {

                obj_Param.Direction = ParameterDirection.Output;

            }

            // Only CHAR and VARCHAR set a type, both mapped to VarChar. Any other name leaves the
            // type to be inferred from the string value, which gives NVarChar.
            if (strType.Trim().ToUpper() == "CHAR" || strType.Trim().ToUpper() == "VARCHAR")
            {
                obj_Param.SqlDbType = SqlDbType.VarChar;
            }

            return obj_Param;

        }
        #endregion
        #endregion

        #region ENTIRE PROJECT ** Defined in Datalayer Libray File
        #region string[] dl_ReadObjects ( string str_Server,string str_Database,string str_Table)
        /// <summary>
        /// Returns an empty array sized for the table schema properties
        /// </summary>
        public string[] dl_ReadObjects(string str_Server, string str_Database, string str_Table)
        {

            //Array size from import_Config
            string[] str_Rarr = new string[7];

            // The arguments have no effect; each of the seven slots is null.
            return str_Rarr;

        }

        #endregion

        #region dl_GetTables(string str_ConString)
        /// <summary>
        /// Used to get the Tables in the current Database
        /// </summary>
        /// <param name="str_Server"></param>
        /// <param name="str_Database"></param>
        /// <returns></returns>
        public string dl_GetTables(string str_Server, string str_Database)
        {

            // Opens its own SQL-login connection to the given server and database with
            // BusinessLayer.str_UserID and str_Password. It lists user tables (type U) and views
            // (type V) as owner.name, and returns them upper-cased and comma-separated in name
            // order, or an empty string if there are none.
            SqlDataReader obj_Dr;
            string str_Return = "";

            string str_CS = "";
            //Source Database & Table.
            str_CS = "Data Source=" + str_Server +
                ";Initial Catalog=" + str_Database + ";User=" +
                BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;

            SqlConnection obj_CSCon = new SqlConnection(str_CS);


            // USER_NAME of the OwnerId property gives the owner, so rows look like dbo.Customers.
            String str_SqlStmt = "SELECT USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name " +
            "               FROM sys.objects " +
            "               where type = 'U' or type = 'V' order by name ";

            //Source
            obj_Dr = SqlHelper.ExecuteReader(obj_CSCon, CommandType.Text, str_SqlStmt);

            while (obj_Dr.Read())
            {

                // Every name gets a trailing comma. Example: dbo.a and dbo.b build "DBO.A,DBO.B,",
                // and upper-casing the text gathered so far changes nothing because it is already
                // upper case.
                str_Return = str_Return.ToUpper() + (obj_Dr.GetString(0)).ToUpper() + ",";

            }

            //Eliminate Extra Commas
            if (!(str_Return.Trim() == ""))
            {
                // Removes the single trailing comma, so "DBO.A,DBO.B," becomes "DBO.A,DBO.B".
                str_Return = str_Return.Substring(0, str_Return.Length - 1);
            }

            return str_Return;
        }

        #endregion

        #region DataSet dl_DistinctRecords(string str_Query)
        /// <summary>
        /// Returns the DataSet produced by the passed query
        /// </summary>
        /// <param name="str_Query"></param>
        /// <returns>DataSet</returns>
        public DataSet dl_DistinctRecords(string str_Query)
        {
            // The query runs exactly as given on the shared connection, so any DISTINCT must be in
            // str_Query; the DataSet gets one table per result set.
            DataSet str_OutPut = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Query);
            return str_OutPut;
        }
        #endregion

        #region bool dl_AddLinkedServer(string str_ServerName)
        /// <summary>
        /// Used to add a Linked server to the passed server
        /// Returns true if it failed
        /// </summary>
        /// <param name="str_ServerName"></param>
        /// <returns></returns>
        public bool dl_AddLinkedServer(string str_ServerName)
        {
            // Server names compare ignoring case. The server named in BusinessLayer.str_Server is
            // never linked to itself, and that case returns false.
            bool bl_Fail = false;
            bool bl_Found = str_ServerName.ToUpper() == BusinessLayer.str_Server.ToUpper();

            //Source: the connection's own server is not linked to itself
            if (!(bl_Found))
            {
                try
                {
                    //Target
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "Exec sp_addlinkedserver @server", new SqlParameter("@server", str_ServerName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    bl_Fail = true;
                }
            }
            // The meaning is inverted: true signals failure, and false means the link was added or
            // skipped.
            return bl_Fail;
        }
        #endregion

        #region bool Check_TempTable(string str_TableName,string str_SqlStmt)
        /// <summary>
        /// Used to Check whether a Temporary Table exists on the specified table
        /// </summary>
        /// <param name="str_TableName"></param>
        /// <param name="str_SqlStmt"></param>
        /// <returns></returns>
        public bool Check_TempTable(string str_TableName, string str_SqlStmt)
        {
            // Same check as the first half of Temp_TableDrop: runs the caller's query on the
            // shared connection and returns true if it yields at least one row. str_TableName has
            // no effect, and nothing is dropped.
            bool bl_Flag = false;

            //To check for object existance
            cmd = new SqlCommand(str_SqlStmt, DatabaseLayer.con);
            Dr = cmd.ExecuteReader();

            while (Dr.Read())
            {
                bl_Flag = true;
                break;
            }
            Dr.Close();

            return bl_Flag;
        }
        #endregion
        #endregion
    }
}
