/*
 * Keeps stored column settings in step with a live table's schema, and manages user privilege rows
 * for a WinForms configuration form. Pop_dgv_ADetails and Pop_dgv_DrillDown follow the same steps.
 * They show the stored rows in a grid, read the table's columns through a second connection to the
 * target server into a temp table on `con`, left-join that to the stored rows, and flag a change.
 * On the user's consent they replace the stored rows and reload the grid. The user methods list
 * privilege rows, save or insert one for this machine's processor id under a licence limit, and
 * mirror writes into ElleDex_Trial when that database exists.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;

namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    {
        #region "Utility functions - Split"
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Brien
        /// becomes O''Brien; a null input comes back null, and concatenating it gives an empty
        /// string.
        /// </summary>
        private static string Sql_Quote(string str_Value)
        {
            return str_Value == null ? null : str_Value.Replace("'", "''");
        }

        /// <summary>
        /// Shows the Attach_Config rows for the alias str_UITAlias, then checks them against the
        /// live columns of str_UITbl on str_UISvr/str_UIDB and, if they differ and the user agrees,
        /// rebuilds those rows from the live schema.
        /// </summary>
        private void Pop_dgv_ADetails(string str_UISvr, string str_UIDB, string str_UITbl, string str_UICol, string str_UITAlias)
        {
            SqlDataReader dr_Tester;
            string str_Sql, str_Col_Name = "", str_Col_Alias = "", str_Col_values = "";
            int i_id;
            string txt_Conn;
            SqlConnection myConnection;
            string str_SelectedColumns;
            int i_DBColumns, i_FlatColumns;
            bool b_LookforChanges = false;

            str_Sql = "Select [Col_Name], Col_Alias from " + BusinessLayer.str_Database + ".dbo.Attach_Config where (DbTbl_Alias ='" + Sql_Quote(str_UITAlias) + "') ORDER BY [Col_Name]";

            //Populate the Column Datagridview
            dgv_ADetails.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Sql).Tables[0];

            // Column names come from the schema, so only Col_Alias is left editable in the grid.
            dgv_ADetails.Columns["Col_Name"].ReadOnly = true;

            // Drops temp tables left by an earlier run so the CREATE TABLE below and the SELECT
            // ... INTO further down do not fail on an existing name.
            str_Sql = "IF OBJECT_ID (N'Tempdb.dbo.#Attach_Config',N'U') IS NOT NULL DROP table #Attach_Config";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            str_Sql = "IF OBJECT_ID (N'Tempdb.dbo.#AD_DeletedColumns',N'U') IS NOT NULL DROP table #AD_DeletedColumns";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            str_Col_Name = "";
            str_Col_Alias = "";
            str_Col_values = "";
            i_id = 0;

            txt_Conn = "";
            // The target table may live on another server or database, so its schema is read over
            // a separate connection built from the shared credentials; the temp tables stay on
            // `con`.
            txt_Conn = "Data Source=" + str_UISvr + ";Initial Catalog=" + str_UIDB + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            myConnection = new SqlConnection(txt_Conn);

            str_Sql = "CREATE TABLE #Attach_Config([DbTbl_Alias] [varchar](50) NULL, [Col_Name] [varchar](50) NULL, [Col_Alias] [varchar](50) NULL, [Data_Type] [varchar](50) NULL, [Servers] [varchar](50) NULL, [Databases] [varchar](50) NULL, [Db_Alias] [varchar](50) NULL, [Tables] [varchar] (50) NULL, [Columns] [varchar] (50) NULL)";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            // Matches "owner.name", so str_UITbl must be schema-qualified, e.g. "dbo.Orders". With
            // no match ExecuteScalar gives null, Convert.ToInt32 turns it into 0, and the
            // syscolumns query below then returns no rows.
            i_id = Convert.ToInt32(SqlHelper.ExecuteScalar(myConnection, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + Sql_Quote(str_UITbl) + "')"));

            // This maps syscolumns.xtype codes to type names. Any code not listed yields NULL, which
            // is read as an empty type name.
            str_Sql = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_Sql += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_Sql += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_Sql += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            str_Sql += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, xtype ";
            str_Sql += " FROM syscolumns WHERE (id=" + i_id + ")";

            dr_Tester = SqlHelper.ExecuteReader(myConnection, CommandType.Text, str_Sql);

            while (dr_Tester.Read())
            {
                str_Col_Name = dr_Tester.GetString(0);
                // Field 1 is the type name from the CASE; an unmapped xtype gives NULL, stored as
                // "".
                str_Col_Alias = dr_Tester.IsDBNull(1) ? "" : dr_Tester.GetString(1);
                // The column name fills both Col_Name and Col_Alias, so a fresh row's alias
                // defaults to the column name. The type text from str_Col_Alias goes to Data_Type,
                // and the database name fills both Databases and Db_Alias, matching the INSERT
                // column list below.
                str_Col_values = "VALUES('" + Sql_Quote(str_UITAlias) + "', '" + Sql_Quote(str_Col_Name) + "', '" + Sql_Quote(str_Col_Name) + "', '" + Sql_Quote(str_Col_Alias) + "', '" + Sql_Quote(str_UISvr) + "', '" + Sql_Quote(str_UIDB) + "', '" + Sql_Quote(str_UIDB) + "', '" + Sql_Quote(str_UITbl) + "', '" + Sql_Quote(str_UICol) + "')";

                str_Sql = "INSERT INTO #Attach_Config (DbTbl_Alias, Col_Name, Col_Alias, Data_Type, Servers, Databases, Db_Alias, Tables, Columns) " + str_Col_values;
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);
            }

            dr_Tester.Close();

            // Joins each live column to its stored row on alias and column name, forcing
            // DATABASE_DEFAULT collation on both sides so tempdb text compares with the config
            // database. The IS NULL filter keeps only live columns that have no stored row.
            str_Sql = " FROM #Attach_Config LEFT OUTER JOIN " + BusinessLayer.str_Database + ".dbo.Attach_Config ON #Attach_Config.DBTbl_Alias COLLATE DATABASE_DEFAULT = " + BusinessLayer.str_Database;
            str_Sql = str_Sql + ".dbo.Attach_Config.DBTbl_Alias COLLATE DATABASE_DEFAULT AND #Attach_Config.[Col_Name] COLLATE DATABASE_DEFAULT = " + BusinessLayer.str_Database;
            str_Sql = str_Sql + ".dbo.Attach_Config.[Col_Name] COLLATE DATABASE_DEFAULT WHERE (" + BusinessLayer.str_Database + ".dbo.Attach_Config.[Col_Name] IS NULL)";

            // SELECT ... INTO creates #AD_DeletedColumns from the join, holding the columns that
            // the refresh below would add back.
            str_SelectedColumns = "SELECT #Attach_Config.DBTbl_Alias, #Attach_Config.[Col_Name], #Attach_Config.Col_Alias, #Attach_Config.Data_Type, #Attach_Config.Servers, ";
            str_SelectedColumns += "#Attach_Config.Databases, #Attach_Config.Db_Alias, #Attach_Config.Tables, #Attach_Config.Columns INTO #AD_DeletedColumns";

            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SelectedColumns + str_Sql);

            // Only HasRows is used from this reader: it tells whether any live column is missing
            // from the stored rows.
            dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from #AD_DeletedColumns");

            i_DBColumns = Convert.ToInt16(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #Attach_Config"));
            // The stored count is taken by table name (Tables), while the grid and the join use
            // the alias.
            i_FlatColumns = Convert.ToInt16(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config WHERE Tables = '" + Sql_Quote(str_UITbl) + "'"));


            // A refresh is offered when a live column is missing from the stored rows and the grid
            // shows rows, or when the counts differ. For example, 10 live columns against 9 stored
            // rows prompts even if no row is missing, and 10 against an empty grid prompts through
            // the count test.
            if ((dr_Tester.HasRows && dgv_ADetails.RowCount > 0) || i_DBColumns != i_FlatColumns) //fields present in '[Db_Alias]-->#AD_DeletedColumns' - Column missing in ATTACH_CONFIG
            {
                b_LookforChanges = true;
            }
            dr_Tester.Close();

            if (b_LookforChanges)
            {
                if (MessageBox.Show("The columns listed are not the same as the columns in this table. Would you like to refresh this schema?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The refresh deletes every stored row for this table and copies in every temp
                    // row, so all aliases go back to the column names. SELECT * relies on
                    // #Attach_Config having the same column order as Attach_Config.
                    str_Sql = "DELETE FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config WHERE Tables = '" + Sql_Quote(str_UITbl) + "'";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);
                    str_Sql = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.Attach_Config SELECT * FROM #Attach_Config";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

                    str_Sql = "Select [Col_Name], Col_Alias from " + BusinessLayer.str_Database + ".dbo.Attach_Config where (DbTbl_Alias ='" + Sql_Quote(str_UITAlias) + "') ORDER BY [Col_Name]";

                    //Populate the Column Datagridview
                    dgv_ADetails.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Sql).Tables[0];

                    dgv_ADetails.Columns["Col_Name"].ReadOnly = true;

                    // Builds "A, B, " from the newly added names; Substring drops the final ", "
                    // to show "A, B restored". If no name was added (for example, only stored rows
                    // were surplus), the generic refreshed message is shown instead.
                    str_Col_Name = "";
                    dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select Col_Name from #AD_DeletedColumns");
                    while (dr_Tester.Read())
                    {
                        str_Col_Name = str_Col_Name + dr_Tester.GetString(0) + ", ";
                    }
                    dr_Tester.Close();
                    if (str_Col_Name.Length > 0)
                    {
                        MessageBox.Show(str_Col_Name.Substring(0, str_Col_Name.Length - 2) + " restored", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The Column list has been refreshed.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the DrillDown_Config rows for one table and checks them against the table's live
        /// columns in the same way as Pop_dgv_ADetails. A refresh gives each column a Textbox
        /// control labelled with its name.
        /// </summary>
        private void Pop_dgv_DrillDown(string str_UISvr, string str_UIDB, string str_UITbl, string str_UICol)
        {
            SqlDataReader dr_Tester;
            string str_Sql = "", str_Column = "", str_Col_DataType = "", str_Col_values = "";
            int i_id;
            string txt_Conn;
            SqlConnection myConnection;
            string str_SelectedColumns;
            int i_FlatColumns, i_DBColumns;
            bool b_LookforChanges = false;

            // Tables are stored under the bare database name; a remote table is also matched by
            // its server.
            if (str_UISvr.ToUpper().StartsWith("(LOCAL)") || str_UISvr.ToUpper() == str_LocalServer)

            {
                str_Sql = " FlatTable_Database ='" + Sql_Quote(str_UIDB) + "'";
            }
            else
            {
                str_Sql = " FlatTable_Database ='" + Sql_Quote(str_UIDB) + "' and Servers ='" + Sql_Quote(str_UISvr) + "'";
            }
            str_Sql = str_Sql + " and FlatTable_Name ='" + Sql_Quote(str_UITbl) + "'";

            str_Sql = "Select FlatTable_Column, Col_DataType, Control_Label, Control_Type from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where " + str_Sql + " ORDER BY FlatTable_Column";

            dgv_DrillDown.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Sql).Tables[0];

            // Name and type come from the schema; only the label and control settings stay
            // editable.
            dgv_DrillDown.Columns["FlatTable_Column"].ReadOnly = true;
            dgv_DrillDown.Columns["Col_DataType"].ReadOnly = true;



            // Clears temp tables from an earlier run so the CREATE TABLE and SELECT ... INTO below
            // can run.
            str_Sql = "IF OBJECT_ID (N'Tempdb.dbo.#DrillDown_Config',N'U') IS NOT NULL DROP table #DrillDown_Config";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            str_Sql = "IF OBJECT_ID (N'Tempdb.dbo.#DD_DeletedColumns',N'U') IS NOT NULL DROP table #DD_DeletedColumns";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            str_Column = "";
            str_Col_DataType = "";
            str_Col_values = "";

            // The column order here must match DrillDown_Config, because the refresh copies rows
            // back with SELECT *.
            str_Sql = "CREATE TABLE #DrillDown_Config([FlatTable_Name] [varchar](50) NOT NULL, [FlatTable_Column] [varchar](50) NOT NULL, ";
            str_Sql += "[Control_Type] [varchar](50) NULL, [Control_Label] [varchar](50) NULL, [Control_Width] [varchar](50) NULL, ";
            str_Sql += "[URN_Column] [varchar](50) NULL, [FlatTable_Database] [varchar](50) NULL, [FTable_Alias] [varchar](50) NULL, ";
            str_Sql += "[Col_DataType] [varchar](50) NULL, [Servers] [varchar](50) NULL)";

            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

            i_id = 0;

            txt_Conn = "";
            txt_Conn = "Data Source=" + str_UISvr + ";Initial Catalog=" + str_UIDB + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            myConnection = new SqlConnection(txt_Conn);
            // The table must be given as "owner.name"; an unmatched name yields 0 and no columns
            // are read.
            i_id = Convert.ToInt32(SqlHelper.ExecuteScalar(myConnection, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + Sql_Quote(str_UITbl) + "')"));

            str_Sql = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_Sql += " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_Sql += " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_Sql += " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            str_Sql += " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, xtype ";
            str_Sql += " FROM syscolumns WHERE (id=" + i_id + ")";

            dr_Tester = SqlHelper.ExecuteReader(myConnection, CommandType.Text, str_Sql);

            while (dr_Tester.Read())
            {
                str_Column = dr_Tester.GetString(0);
                str_Col_DataType = dr_Tester.IsDBNull(1) ? "" : dr_Tester.GetString(1);
                // Each live column defaults to a 'Textbox' control labelled with its own name.
                // str_UICol goes to URN_Column, the table name doubles as FTable_Alias, and
                // Control_Width is left NULL.
                str_Col_values = "VALUES('" + Sql_Quote(str_UITbl) + "', '" + Sql_Quote(str_Column) + "', 'Textbox', '" + Sql_Quote(str_Column) + "', '" + Sql_Quote(str_UICol) + "', '" + Sql_Quote(str_UIDB) + "', '" + Sql_Quote(str_UITbl) + "', '" + Sql_Quote(str_Col_DataType) + "', '" + Sql_Quote(str_UISvr) + "') ";
                str_Sql = "INSERT INTO #DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) " + str_Col_values;
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);
            }

            dr_Tester.Close();

            // Joins on table name, column and database (not server). The IS NULL filter keeps only
            // live columns with no stored row; these go into #DD_DeletedColumns.
            str_Sql = " FROM #DrillDown_Config LEFT OUTER JOIN " + BusinessLayer.str_Database + ".dbo.DrillDown_Config ON #DrillDown_Config.FlatTable_Name = " + BusinessLayer.str_Database;
            str_Sql = str_Sql + ".dbo.DrillDown_Config.FlatTable_Name COLLATE DATABASE_DEFAULT AND #DrillDown_Config.FlatTable_Column = " + BusinessLayer.str_Database + ".dbo.DrillDown_Config.FlatTable_Column COLLATE DATABASE_DEFAULT AND ";
            str_Sql = str_Sql + "#DrillDown_Config.FlatTable_Database = " + BusinessLayer.str_Database + ".dbo.DrillDown_Config.FlatTable_Database COLLATE DATABASE_DEFAULT WHERE (";
            str_Sql = str_Sql + BusinessLayer.str_Database + ".dbo.DrillDown_Config.FlatTable_Column IS NULL)";

            str_SelectedColumns = "SELECT #DrillDown_Config.FlatTable_Name, #DrillDown_Config.FlatTable_Column, #DrillDown_Config.Control_Type, #DrillDown_Config.Control_Label, ";
            str_SelectedColumns += "#DrillDown_Config.Control_Width, #DrillDown_Config.URN_Column, #DrillDown_Config.FlatTable_Database, #DrillDown_Config.FTable_Alias, ";
            str_SelectedColumns += "#DrillDown_Config.Col_DataType, #DrillDown_Config.Servers INTO #DD_DeletedColumns";

            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SelectedColumns + str_Sql);

            dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from #DD_DeletedColumns");

            i_DBColumns = Convert.ToInt16(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM #DrillDown_Config"));
            // Counts every stored row with this FlatTable_Name, whatever its database or server,
            // while the grid was filtered by database and, for remote servers, by server too.
            i_FlatColumns = Convert.ToInt16(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.DrillDown_Config WHERE FlatTable_Name = '" + Sql_Quote(str_UITbl) + "'"));

            // Same rule as for the attach grid: a missing column while the grid has rows, or any
            // difference in counts, offers a refresh.
            if ((dr_Tester.HasRows && dgv_DrillDown.RowCount > 0) || i_DBColumns != i_FlatColumns)
            {
                b_LookforChanges = true;
            }
            dr_Tester.Close();

            if (b_LookforChanges)
            {
                if (MessageBox.Show("The columns listed are not the same as the columns in this table. Would you like to refresh this schema?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The DELETE is keyed on FlatTable_Name alone, so it removes every stored row
                    // with that table name before the temp rows are copied in.
                    str_Sql = "DELETE FROM " + BusinessLayer.str_Database + ".dbo.DrillDown_Config WHERE FlatTable_Name = '" + Sql_Quote(str_UITbl) + "'";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);
                    str_Sql = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.DrillDown_Config SELECT * FROM #DrillDown_Config";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

                    if (str_UISvr.ToUpper().StartsWith("(LOCAL)") || str_UISvr.ToUpper() == str_LocalServer)
                    {
                        str_Sql = " FlatTable_Database ='" + Sql_Quote(str_UIDB) + "'";
                    }
                    else
                    {
                        str_Sql = " FlatTable_Database ='" + Sql_Quote(str_UIDB) + "' and Servers ='" + Sql_Quote(str_UISvr) + "'";
                    }
                    str_Sql = str_Sql + " and FlatTable_Name ='" + Sql_Quote(str_UITbl) + "'";

                    // This reload also brings Control_Width into the grid, which the first load
                    // above does not select.
                    str_Sql = "Select FlatTable_Column, Col_DataType, Control_Label, Control_Type, Control_Width from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config where " + str_Sql + " ORDER BY FlatTable_Column";

                    dgv_DrillDown.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_Sql).Tables[0];
                    dgv_DrillDown.Columns["FlatTable_Column"].ReadOnly = true;
                    dgv_DrillDown.Columns["Col_DataType"].ReadOnly = true;

                    str_Column = "";
                    dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select FlatTable_Column from #DD_DeletedColumns");
                    while (dr_Tester.Read())
                    {
                        // Collects the added column names for the message; the last ", " is cut
                        // off before display.
                        str_Column = str_Column + dr_Tester.GetString(0) + ", ";
                    }
                    dr_Tester.Close();
                    if (str_Column.Length > 0)
                    {
                        MessageBox.Show(str_Column.Substring(0, str_Column.Length - 2) + " restored", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The Column list has been refreshed.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
        #endregion

        #region "User Configuration"
        /// <summary>
        /// Fills the group checklist with every distinct ParentID except '9999'. If the current
        /// user already has a privilege row, the user combo gets a placeholder; otherwise it is
        /// prefilled with the current user's name, ready to be added. It then lists all users.
        /// </summary>
        private void User_Config()
        {
            // fill up Segment
            chklst_UGroups.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, "Select distinct ParentID from " + BusinessLayer.str_Database + ".dbo.Segment_Config where ParentID <>'9999' order by ParentID").Tables[0];
            chklst_UGroups.DisplayMember = "ParentID";

            // fill up users
            SqlDataReader dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where UserName='" + Sql_Quote(str_CurrentUser) + "'");
            // HasRows only shows whether a row exists for str_CurrentUser; the reader is closed
            // right after.
            if (dr_Tester.HasRows)
            {
                cmb_Users.Text = "===SELECT USER===";
            }
            else
            {
                cmb_Users.Text = str_CurrentUser;
            }
            dr_Tester.Close();

            Display_UserDetails();
        }
        /// <summary>
        /// Reloads the user grid from User_Privileges and sets whether the Next button may be used.
        /// Any exception is shown in a message box, leaving the grid as far as it got.
        /// </summary>
        private void Display_UserDetails()
        {
            string str_Pro = "";
            int i,i_len;
            string sql = "";
            try
            {
                // The DataSource is cleared first because Rows.Clear cannot run on a bound grid.
                dgv_Users.DataSource = null;
                dgv_Users.Rows.Clear();
                dgv_Users.Columns.Clear();

                int i_T;
                int i_Cur;
                //get user details
                DataTable dt = new DataTable();
                sql = "Select UserName as 'User Name', Field1 as 'ProcessorID', IsAdmin, Zero_Counts as 'Zero Counts', Import from ";
                sql = sql + BusinessLayer.str_Database + ".dbo.User_Privileges order by UserName";
                dt = SqlHelper.ExecuteDataset(con, CommandType.Text, sql).Tables[0];
                foreach (DataRow d in dt.Rows)
                {
                    // Field1 holds an encrypted processor id. The text after the first ':' is kept
                    // and prefixed with '['. For example, "p:q" gives i = 2 and "[q"; with no ':'
                    // IndexOf gives -1, i = 0, and the whole string is kept.
                    str_Pro = BusinessLayer.Decrypt(d["ProcessorID"].ToString(),true);
                    i= str_Pro.IndexOf(":") + 1;
                    i_len = str_Pro.Length - i;
                    str_Pro = "[" + str_Pro.Substring(i,i_len);
                    d["ProcessorID"] = str_Pro;
                }
                dgv_Users.DataSource = dt;

                i_T = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges WHERE (IsAdmin = 1)"));
                // The current machine's id is encrypted and compared as text with Field1, so this
                // only matches if Encrypt returns the same text for the same input each time.
                str_Pro = BusinessLayer.Encrypt(frmNav.GetProcessorID(), true);
                i_Cur = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges WHERE (Field1 = '" + Sql_Quote(str_Pro) + "')"));

                //run if there is at least one user, then enable next
                if (i_T < 1 || i_Cur < 1)
                {
                    btn_Next_User.Enabled = false;
                }
                else if (i_T>0 && i_Cur>0)
                {
                    btn_Next_User.Enabled = true;
                }

            }

            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Error");
            }
        }

        /// <summary>
        /// Saves the user named in the combo with the three checkbox flags and this machine's
        /// encrypted processor id. An existing row is updated after confirmation; otherwise a row
        /// is inserted within the licence limit. Writes are repeated in ElleDex_Trial when that
        /// database exists.
        /// </summary>
        private void btn_UserSave_Click(object sender, System.EventArgs e)
        {
            // Rejects an empty name and the placeholder set by User_Config and at the end of this
            // method.
            if (cmb_Users.Text.Trim() == "" ||cmb_Users.Text.Trim() == "===SELECT USER===")
            {
                MessageBox.Show("Please enter User name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //ElleDex_Trial setup for upgrades
            string str_Sql = "";
            // Returns 1 when a ElleDex_Trial database exists on the server. Saves are then
            // repeated there.
            str_Sql = "DECLARE @b bit IF db_id('ElleDex_Trial') IS NOT NULL  SET @b = 1 ELSE SET @b = 0 SELECT @b";

            SqlDataReader dr_Tester;
            // ExecuteScalar returns the bit selected above; Convert.ToBoolean turns 1 into true.
            bool bl_UpDex = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, str_Sql));
            int i_Count;

            string str_UserType = "";
            int isAdmin;
            int int_ZeroCounts;
            int i_Import;

            // A match needs both the name and this machine's processor id, so a name stored under
            // another id is not found here and goes to the insert branch.
            str_Sql = "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where ((userName='" + Sql_Quote(cmb_Users.Text.Trim()) + "') ";
            str_Sql = str_Sql + "AND (Field1 = '" + Sql_Quote(BusinessLayer.Encrypt(frmNav.GetProcessorID(),true)) + "'))";
            dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, str_Sql);

            isAdmin = 0;
            int_ZeroCounts = 0;
            i_Import = 0;

            if (chk_IsAdmin.Checked)
            {
                isAdmin = 1;
            }
            if (chk_ZeroCounts.Checked)
            {
                int_ZeroCounts = 1;
            }
            if (chk_Import.Checked)
            {
                i_Import = 1;
            }

            if (dr_Tester.HasRows)
            {
                if (MessageBox.Show("User already exist with this name. Do you want to update?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    cmb_Users.Focus();
                    dr_Tester.Close();
                    return;
                }
                else
                {
                    dr_Tester.Close();
                    if (isAdmin == 1)
                    {
                        str_UserType = "ADMIN";
                    }
                    else
                    {
                        str_UserType = "NORMAL";
                    }
                    

                    // The UPDATE is keyed on UserName alone, so every row with that name gets this
                    // machine's id and the new flags. The writes go to str_DB, while the lookup
                    // above used BusinessLayer.str_Database.
                    str_Sql = "UPDATE " + str_DB + ".dbo.User_Privileges SET Field1 = '" + Sql_Quote(BusinessLayer.Encrypt(frmNav.GetProcessorID(),true)) + "', IsAdmin = " + isAdmin + ", ";
                    str_Sql = str_Sql + "Zero_Counts = " + int_ZeroCounts + ", Import = " + i_Import + ", UserType = '" + str_UserType + "' WHERE UserName='" + Sql_Quote(cmb_Users.Text.Trim()) + "'";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

                    //old version of Elledex Trial
                    if (bl_UpDex == true)
                    {
                        str_Sql = "UPDATE ElleDex_Trial.dbo.User_Privileges SET Field1 = '" + Sql_Quote(BusinessLayer.Encrypt(frmNav.GetProcessorID(),true)) + "', IsAdmin = " + isAdmin + ", ";
                        str_Sql = str_Sql + "Zero_Counts = " + int_ZeroCounts + ", Import = " + i_Import + ", UserType = '" + str_UserType + "' WHERE UserName='" + Sql_Quote(cmb_Users.Text.Trim()) + "'";
                        SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);
                    }
                }
            }
            else
            {
                dr_Tester.Close();

                //check if users not exceed
                str_Sql = "SELECT COUNT(*) FROM " + str_DB + ".dbo.User_Privileges";
                // Adds one for the user about to be inserted: with 5 rows and a limit of 5,
                // i_Count is 6, which exceeds 5, so the save is refused. "No Limit" skips the
                // check; any other non-numeric text makes Convert.ToInt32 throw.
                i_Count = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, str_Sql)) + 1;
                if (txt_NoOfUsers.Text != "No Limit" && i_Count > Convert.ToInt32(txt_NoOfUsers.Text))
                {
                    MessageBox.Show("The installation cannot proceed. The number of users will exceed the Licences you hold. Please delete a user or obtain additional Licences.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (isAdmin == 1)
                {
                    str_UserType = "ADMIN";
                }
                else
                {
                    str_UserType = "NORMAL";
                }

                // VALUES is positional: name, encrypted id, IsAdmin, Zero_Counts, Import,
                // UserType, so the order must match the table's columns.
                str_Sql = "INSERT INTO " + str_DB + ".dbo.User_Privileges Values('" + Sql_Quote(cmb_Users.Text.Trim()) + "', '" + Sql_Quote(BusinessLayer.Encrypt(frmNav.GetProcessorID(),true)) + "', " + isAdmin + ", ";
                str_Sql = str_Sql + int_ZeroCounts + ", " + i_Import + ", '" + str_UserType + "')";
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

                // Each new user also gets an AccessRights row holding only the name.
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, "INSERT INTO " + str_DB + ".dbo.AccessRights (UserName) values ('" + Sql_Quote(cmb_Users.Text.Trim()) + "')");

                //old version of Elledex Trial
                if (bl_UpDex == true)
                {
                    str_Sql = "INSERT INTO ElleDex_Trial.dbo.User_Privileges Values('" + Sql_Quote(cmb_Users.Text.Trim()) + "', '" + Sql_Quote(BusinessLayer.Encrypt(frmNav.GetProcessorID(),true)) + "', " + isAdmin + ", ";
                    str_Sql = str_Sql + int_ZeroCounts + ", " + i_Import + ", '" + str_UserType + "')";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_Sql);

                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, "INSERT INTO ElleDex_Trial.dbo.AccessRights (UserName) values ('" + Sql_Quote(cmb_Users.Text.Trim()) + "')");
                }
            }
            Display_UserDetails();

            //run if there is at least one user, then enable next
            i_Count =Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT COUNT(*) FROM " + BusinessLayer.str_Database + ".dbo.User_Privileges WHERE (IsAdmin = 1)"));
            if (i_Count < 1)
            {
                btn_Next_User.Enabled = false;
            }
            else
            {
                btn_Next_User.Enabled = true;
            }


            //clear user privilege
            cmb_Users.Text = "===SELECT USER===";
            ClearUserPriviliges();

        }


        #endregion

        #region "Import & Compare"
        /// <summary>
        /// Returns true, after telling the user, when Import_Config has no rows; it returns false
        /// when at least one row exists.
        /// </summary>
        private bool bl_ImportConfig()
        {
            bool b_ImConfig = false;
            
            SqlDataReader dr_Tester = SqlHelper.ExecuteReader(con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.Import_Config ");
            if (dr_Tester.HasRows == false)
            {
                MessageBox.Show("Import & Compare is not cofigured for this option. Please Configure", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                b_ImConfig = true;
            }
            dr_Tester.Close();
            return b_ImConfig;
        }
        #endregion



    }
}
