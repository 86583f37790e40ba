/*
 * Sets up grid-based configuration on the Configuration form. It reads a chosen table's columns
 * from that table's own server and writes one row per column into Attach_Config or
 * DrillDown_Config in the application database. It shows saved configurations in grids and
 * rebuilds the import staging table Import_AllRecords along with the BaseAndImportUnion view.
 * Catalog reads use a connection built from BusinessLayer credentials, while all writes and
 * display queries go through the form's shared `con` connection to BusinessLayer.str_Database.
 * Most values come from the form's combo boxes and text boxes, and the display methods copy only
 * the first returned row into text boxes.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Sockets;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;


namespace ElleDex
{
   public partial class Configuration : Form
    {
        #region Grid_Attach

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in the hand-built
        /// SQL. For example, O'Brien becomes O''Brien. A null value is returned as null, and string
        /// concatenation then adds it as empty text.
        /// </summary>
        private static string SqlLiteral(string str_Value)
        {
            return str_Value == null ? null : str_Value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on '.' and brackets each non-empty part, doubling any ']' inside it.
        /// "Sales.dbo.Orders" becomes "[Sales].[dbo].[Orders]", and "Sales..Orders" becomes
        /// "[Sales]..[Orders]" because the empty middle part is left empty. A dot inside a real
        /// name is treated as a separator, and a null name throws at Split.
        /// </summary>
        private static string SqlObjectName(string str_Name)
        {
            string[] str_Parts = str_Name.Split('.');
            for (int i = 0; i < str_Parts.Length; i++)
            {
                if (str_Parts[i].Length > 0)
                { str_Parts[i] = "[" + str_Parts[i].Replace("]", "]]") + "]"; }
            }
            return string.Join(".", str_Parts);
        }

        /// <summary>
        /// Writes one Attach_Config row for each column of str_UITbl, which must be given as
        /// owner.name, for example "dbo.Orders". The table id and column list are read on a
        /// separate connection to str_UISvr/str_UIDB, and the inserts go through `con`. If no
        /// object matches, ExecuteScalar returns null, Convert.ToInt32 turns that into 0, the
        /// column query finds nothing and no rows are inserted.
        /// </summary>
        private void UpdateADetailsConfig(string str_UISvr, string str_UIDB, string str_UITbl, string str_FK)
        {
            string str_SQL = "";
            string str_ADColumn = "";
            SqlDataReader dr_Config;
            string str_ADDataType = "";
            string str_ADEntry = "";
            string str_ADConDB = "Data Source=" + str_UISvr + ";Initial Catalog=" + str_UIDB + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection con_ADConDB = new SqlConnection(str_ADConDB);
            // Matches the owner's user name plus '.' plus the object name against the quoted table
            // text, so the owner prefix is required for a match.
            int i_ADTable = Convert.ToInt32(SqlHelper.ExecuteScalar(con_ADConDB, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + SqlLiteral(str_UITbl) + "')"));

            // The CASE turns syscolumns.xtype codes into type names. A code not listed yields
            // NULL, which the loop stores as an empty Data_Type.
            str_SQL = " SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_SQL = str_SQL + " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_SQL = str_SQL + " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_SQL = str_SQL + " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            str_SQL = str_SQL + " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, xtype ";
            str_SQL = str_SQL + " FROM syscolumns WHERE (id = " + i_ADTable + ")";

            dr_Config = SqlHelper.ExecuteReader(con_ADConDB, CommandType.Text, str_SQL);
            // Zero columns skip the loop, so nothing is written and the reader is only closed.
            if (dr_Config.HasRows)
            {
                while (dr_Config.Read())
                {
                    str_ADColumn = dr_Config.GetString(0);
                    str_ADDataType = dr_Config.IsDBNull(1) ? "" : dr_Config.GetString(1);

                    // Column name fills both Col_Name and Col_Alias, and the database combo text
                    // fills both Databases and Db_Alias. Every other field comes from form
                    // controls, so all rows for one table share the same table-level values that
                    // Display_ADSavedDetails later groups on.
                    str_ADEntry = "VALUES('" + SqlLiteral(txt_ADTblAlias.Text.Trim()) + "', '" + SqlLiteral(str_ADColumn) + "', '" + SqlLiteral(str_ADColumn) + "', '" + SqlLiteral(str_ADDataType) + "', '" + SqlLiteral(cmb_ADServer.Text.Trim()) 
                        + "', '" + SqlLiteral(cmb_ADDbase.Text.Trim()) + "', '" + SqlLiteral(cmb_ADDbase.Text.Trim()) + "', '" + SqlLiteral(cmb_ADTable.Text.Trim()) + "', '" + SqlLiteral(cmb_ADCols.Text.Trim()) + "')";

                    str_SQL = "INSERT INTO " + BusinessLayer.str_Database + ".dbo.Attach_Config ([DbTbl_Alias],[Col_Name],[Col_Alias],[Data_Type],[Servers], " + 
                        "[Databases],[Db_Alias],[Tables],[Columns]) " + str_ADEntry;
                    // Inserts run on `con` rather than the reader's connection, because that
                    // connection is still busy with the open reader.
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
                }
            }
            dr_Config.Close();
        }

        /// <summary>
        /// Replaces the grid contents with one row per array entry, setting only the first cell to
        /// the trimmed text. An empty array leaves the grid empty, and a null entry throws at
        /// ToString.
        /// </summary>
        private void AddNewRow_dgvADetails(string[] str_Source)
        {
            if (dgv_ADetails.RowCount > 0)
            { dgv_ADetails.Rows.Clear(); }

            for (int i = 0; i < str_Source.Length; i++)
            {
                string[] gvrow ={ str_Source.GetValue(i).ToString().Trim()};
                dgv_ADetails.Rows.Add(gvrow);
            }
        }       
        
        /// <summary>
        /// Clicking the table combo sets the form-level flag bl_ADServer.
        /// </summary>
        private void cmb_ADTable_MouseClick(object sender, MouseEventArgs e)
        {
            bl_ADServer = true;           
        }
        
        /// <summary>
        /// Clicking the identity-column combo sets the same bl_ADServer flag.
        /// </summary>
        private void cmb_ADCols_MouseClick(object sender, MouseEventArgs e)
        {
            bl_ADServer = true;           
        }       

        /// <summary>
        /// Returns true when validation fails, not when it passes. The table is checked before the
        /// identity column, so at most one message is shown and focus moves to the first empty
        /// combo. Returns false only when both combos hold non-blank text.
        /// </summary>
        private bool bool_ADValidation()
        {
            bool val = false;
           
            if (cmb_ADTable.Text.Trim() == "")
            {
                MessageBox.Show("Please select table name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ADTable.Focus();
                // Assigns true and returns it in one step.
                return val = true;
            }
            if (cmb_ADCols.Text.Trim() == "")
            {
                MessageBox.Show("Please select Identity column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                cmb_ADCols.Focus();
                return val = true;
            }


            return val;
        }

        /// <summary>
        /// Lists one grid row per distinct alias, server, database, table and identity column in
        /// Attach_Config. When Databases contains a dot, the server is the text before the first
        /// dot and the database is the rest with '.Dbo' removed. For "SRV1.Sales.Dbo" the first dot
        /// is at 5, SUBSTRING(...,0,5) yields "SRV1", and the remainder "Sales.Dbo" becomes
        /// "Sales". Without a dot, Servers and Databases are shown as stored.
        /// </summary>
        private void Display_ADSavedDetails()
        {
            string str_SQL = "";

            str_SQL = " select Case  ";
            str_SQL = str_SQL + " when charindex('.', Databases )>0  then substring(Databases ,0,charindex('.', Databases )) COLLATE DATABASE_DEFAULT";
            str_SQL = str_SQL + " else Servers end  as 'Server Name', Case  when charindex('.', Databases )>0";
            str_SQL = str_SQL + " then  replace (SUBSTRING( Databases,charindex('.', Databases)+1,len(Databases)),'.Dbo','') COLLATE DATABASE_DEFAULT";
            str_SQL = str_SQL + " else Databases end  as 'Database Name', ";
            str_SQL = str_SQL + " Tables as 'Table Name', Columns as 'Identity Column', DbTbl_Alias AS 'Alias name of Table' ";
            str_SQL = str_SQL + " from  " + BusinessLayer.str_Database + ".dbo.Attach_Config GROUP BY DbTbl_Alias, Servers, Databases, Tables, [Columns] ";
            str_SQL = str_SQL + " order by Databases ,Tables";


            // Clears old columns first so the grid's columns come from this result set instead of
            // a previous binding.
            dgv_ADAll.Columns.Clear();
            dgv_ADAll.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_SQL).Tables[0];
           
        }

        #endregion

        #region Grid_Drill_Down

        /// <summary>
        /// Writes one DrillDown_Config row for each column of str_UITbl (owner.name form), looking
        /// the table up the same way as UpdateADetailsConfig. Every value comes from the
        /// parameters: the table name is both FlatTable_Name and FTable_Alias, each column gets
        /// control type 'Textbox' with its own name as label, and str_FK becomes URN_Column. An
        /// unmatched table gives id 0 and inserts nothing.
        /// </summary>
        private void UpdateDrillDownConfig(string str_UISvr, string str_UIDB, string str_UITbl, string str_FK)
        {
            string str_SQL = "";
            SqlDataReader dr_Config;
            string str_DrlColumn = "";
            string str_DrlColname = "";
            string str_DrlEntry = "";
            int i_DrlTable = 0;
            string str_DrlConDB;
            
            str_DrlConDB = "Data Source=" + str_UISvr + ";Initial Catalog=" + str_UIDB + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection con_DrlConDB = new SqlConnection(str_DrlConDB);
            i_DrlTable = Convert.ToInt32(SqlHelper.ExecuteScalar(con_DrlConDB, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + SqlLiteral(str_UITbl) + "')"));


            str_SQL = "SELECT [name], DataType = CASE xtype WHEN 34 THEN 'image' WHEN 35 THEN 'text' WHEN 36 THEN 'uniqueidentifier' WHEN 48 THEN 'tinyint' ";
            str_SQL = str_SQL + " WHEN 52 THEN 'smallint' WHEN 56 THEN 'int' WHEN 58 THEN 'smalldatetime' WHEN 59 THEN 'real' WHEN 60 THEN 'money' WHEN 61 THEN 'datetime' ";
            str_SQL = str_SQL + " WHEN 62 THEN 'float' WHEN 98 THEN 'sql_variant' WHEN 99 THEN 'ntext' WHEN 104 THEN 'bit' WHEN 106 THEN 'decimal' WHEN 108 THEN 'numeric' ";
            str_SQL = str_SQL + " WHEN 122 THEN 'smallmoney' WHEN 127 THEN 'bigint' WHEN 165 THEN 'varbinary' WHEN 167 THEN 'varchar' WHEN 173 THEN 'binary' WHEN 175 THEN 'char' ";
            str_SQL = str_SQL + " WHEN 189 THEN 'timestamp' WHEN 231 THEN 'nvarchar' WHEN 231 THEN 'sysname' WHEN 239 THEN 'nchar' WHEN 241 THEN 'xml' END, xtype ";
            str_SQL = str_SQL + " FROM syscolumns WHERE (id=" + i_DrlTable + ")";

            dr_Config = SqlHelper.ExecuteReader(con_DrlConDB, CommandType.Text, str_SQL);
            // Has no HasRows guard; with zero rows Read returns false at once and the loop body
            // never runs.
            while (dr_Config.Read())
            {
                str_DrlColumn = dr_Config.GetString(0);
                str_DrlColname = dr_Config.IsDBNull(1) ? "" : dr_Config.GetString(1);

                str_DrlEntry = "VALUES('" + SqlLiteral(str_UITbl) + "', '" + SqlLiteral(str_DrlColumn) + "', 'Textbox', '" + SqlLiteral(str_DrlColumn) + "', '" + SqlLiteral(str_FK)
                               + "', '" + SqlLiteral(str_UIDB) + "', '" + SqlLiteral(str_UITbl) + "', '" + SqlLiteral(str_DrlColname) + "', '" + SqlLiteral(str_UISvr) + "') ";

                // USE sets the `con` session to the application database before the insert, which
                // is also addressed by a three-part name.
                str_SQL = "USE [" + BusinessLayer.str_Database + "] INSERT INTO " + BusinessLayer.str_Database + ".dbo.DrillDown_Config (FlatTable_Name, FlatTable_Column, Control_Type, Control_Label, URN_Column, FlatTable_Database, FTable_Alias, Col_DataType, Servers) " + str_DrlEntry;
                SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
            }
            dr_Config.Close();
        }

        /// <summary>
        /// Rebuilds Import_AllRecords from the columns of the table chosen in the import combos. An
        /// existing table with rows is kept as Temp_Import_AllRecords; an empty one is dropped. The
        /// new table gets the source columns plus Import_Id, INCEXC and SavedAsRef, and
        /// BaseAndImportUnion is recreated over source and import rows. If old rows exist and the
        /// user agrees, the revised-mapping grid is filled so each new column can be paired with an
        /// old one.
        /// </summary>
        private void Pop_ImportMapping()
        {
            string str_SQL="";
            string str_ImpColumns = "";
            string[] str_ImpColArray = new string[1];
            string[] str_GridRow = new string[3];
            string str_ImpServer = "";
            // Reads the server's default collation as text.
            string str_DocCase = Convert.ToString(SqlHelper.ExecuteScalar(con, CommandType.Text, "SELECT CONVERT(sysname, SERVERPROPERTY('collation'))"));

            // Save stays disabled and both mapping-status buttons stay hidden until a mapping pass
            // changes them.
            btn_ImpSave.Enabled = false;
            btn_ImpMapping_Completed.Visible = false;
            btn_ImpMapping_NotCompleted.Visible = false;

            // Drops any leftover Temp_Import_AllRecords so the rename below cannot collide with an
            // existing object.
            str_SQL = "IF OBJECT_ID (N'" + BusinessLayer.str_Database + ".dbo.Temp_Import_AllRecords',N'U') IS NOT NULL drop table " + BusinessLayer.str_Database +  ".dbo.Temp_Import_AllRecords";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
            
            // The batch returns bit 1 when Import_AllRecords exists and 0 otherwise, and
            // Convert.ToBoolean maps that to true or false.
            str_SQL = "DECLARE @b bit IF OBJECT_ID (N'" + BusinessLayer.str_Database + ".dbo.Import_AllRecords',N'U') IS NOT NULL "
                        + " SET @b = 1 ELSE SET @b = 0 SELECT @b";
                       
            Boolean blImptMapping = Convert.ToBoolean(SqlHelper.ExecuteScalar(con, CommandType.Text, str_SQL));

            int i_RecCount=0;

            if (blImptMapping == true)
            {
                // COUNT(*) is never NULL, so this is simply the row count.
                str_SQL = "SELECT COALESCE(COUNT(*), 0) FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords";
                i_RecCount = Convert.ToInt32(SqlHelper.ExecuteScalar(con, CommandType.Text, str_SQL));

                // Either branch frees the name Import_AllRecords before the CREATE below. Only a
                // table with rows is kept, renamed for the later data transfer.
                if (i_RecCount > 0)
                {
                    // sp_rename is given unqualified names, so USE sets the database they resolve
                    // in.
                    str_SQL = "USE [" + BusinessLayer.str_Database + "] IF OBJECT_ID (N'Import_AllRecords',N'U') IS NOT NULL ";
                    str_SQL = str_SQL + "EXEC sp_rename 'Import_AllRecords', 'Temp_Import_AllRecords'";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
                }
                else
                {
                    str_SQL = "IF OBJECT_ID (N'" + BusinessLayer.str_Database + ".dbo.Import_AllRecords',N'U') IS NOT NULL drop table " + BusinessLayer.str_Database + ".dbo.Import_AllRecords";
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);

                }
            }  
            
            // CREATE and ALTER go in one batch: the source table's column definitions first, then
            // the three import bookkeeping columns added at the end.
            str_SQL = "CREATE Table " + BusinessLayer.str_Database + ".dbo.Import_AllRecords (";
            str_SQL = str_SQL + bl_GetTableColumns(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim(), cmb_ImpTable.Text.Trim());
            str_SQL = str_SQL + ") ALTER table " + BusinessLayer.str_Database + ".dbo.Import_AllRecords ADD [Import_Id] [varchar](20) NOT NULL, [INCEXC] [char](3) NOT NULL, [SavedAsRef] [int] NULL ";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);

            // A linked server is added only when the chosen server text, uppercased, does not
            // start with "(LOCAL)" and differs from both the application server and
            // str_LocalServer. In that case the bracketed server name and a dot prefix the source
            // table in the view, giving a four-part name. Otherwise the prefix stays empty and a
            // three-part name is used.
            if (!cmb_ImpServer.Text.Trim().ToUpper().StartsWith("(LOCAL)") && cmb_ImpServer.Text.Trim().ToUpper() != BusinessLayer.str_Server.ToUpper() && cmb_ImpServer.Text.Trim().ToUpper() != str_LocalServer)
            {
                DbLayer.dl_AddLinkedServer(cmb_ImpServer.Text.Trim());
                str_ImpServer = "[" + EscapeSqlIdentifier(cmb_ImpServer.Text.Trim()) + "].";
            }

            // The drop runs as its own command because CREATE VIEW must be the first statement in
            // its batch.
            str_SQL = "USE [" + BusinessLayer.str_Database + "] SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON ";
            str_SQL = str_SQL + "IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = 'BaseAndImportUnion') BEGIN DROP VIEW BaseAndImportUnion END";
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);

            // The view UNIONs distinct source rows tagged 'Other' with distinct import rows tagged
            // by their Import_Id. The second column list comes from the collation-aware helper.
            // UNION also removes rows repeated across both halves.
            str_SQL = "CREATE VIEW [BaseAndImportUnion] AS SELECT DISTINCT " + bl_GetTableColumnNames(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim(), cmb_ImpTable.Text.Trim()) +
                    ",'Other' As UnionSource FROM " + str_ImpServer + SqlObjectName(cmb_ImpDatabase.Text.Trim() + "." + cmb_ImpTable.Text.Trim());
            
            str_SQL = str_SQL + " UNION SELECT DISTINCT " + bl_GetTableColumnNames_Collation(cmb_ImpServer.Text.Trim(), cmb_ImpDatabase.Text.Trim(), cmb_ImpTable.Text.Trim());
            
            str_SQL = str_SQL + ", Import_Id As UnionSource FROM " + BusinessLayer.str_Database + ".dbo.Import_AllRecords";                  
            SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);

            // Short-circuit evaluation means the question is asked only when the old table had
            // rows, and therefore was renamed rather than dropped.
            if (i_RecCount > 0 && MessageBox.Show("Would you like ElleDex to transfer the data already imported into ElleDex to the new Import table?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                dg_ImpTbl_RevisedMapping.Visible = true;
                btn_ImpMapping_NotCompleted.Visible = true;
                MessageBox.Show("Please map the existing Import_AllRecords table to the new table schema to enable ElleDex to transfer the existing data to the new table", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                //New import table columns
                str_ImpColumns = bl_GetTableColumns(BusinessLayer.str_Server, BusinessLayer.str_Database, "Import_AllRecords");
                // Keeps the text before the last comma. With no comma, LastIndexOf gives -1,
                // Math.Max turns it into 0 and the result is empty instead of throwing.
                str_ImpColumns = str_ImpColumns.Substring(0, Math.Max(0, str_ImpColumns.LastIndexOf(',')));
                str_ImpColArray = str_ImpColumns.Split(new char[] { ',' });

                dg_ImpTbl_RevisedMapping.DataSource = null;
                if (dg_ImpTbl_RevisedMapping.RowCount > 0)
                { dg_ImpTbl_RevisedMapping.Rows.Clear(); }

                // The last two split entries get no mapping row, and fewer than three entries
                // produce no rows at all.
                for (int j = 0; j < str_ImpColArray.Length - 2; j++)
                {
                    // Each row holds the new column name plus two empty cells for the user's
                    // mapping choice.
                    str_GridRow[0] = str_ImpColArray[j].Trim();
                    str_GridRow[1] = "";
                    str_GridRow[2] = "";
                    dg_ImpTbl_RevisedMapping.Rows.Add(str_GridRow);
                }

                //Old import table columns
                str_ImpColumns = bl_GetCols(BusinessLayer.str_Server, BusinessLayer.str_Database, "Temp_Import_AllRecords");
                // The leading comma makes the first split entry an empty string, which becomes a
                // blank choice in the combo. Cutting at the last "Import_Id" removes that column
                // and anything after it from the old-column list.
                str_ImpColumns = "," + str_ImpColumns.Substring(0, Math.Max(0, str_ImpColumns.LastIndexOf(',')));
                if (str_ImpColumns.Contains("Import_Id"))
                {
                    str_ImpColumns = str_ImpColumns.Substring(0, str_ImpColumns.LastIndexOf("Import_Id"));
                }
                str_ImpColArray = str_ImpColumns.Split(new char[] { ',' });
                // Array.Clone gives the combo column its own shallow copy of the old column names.
                OldImportTable.DataSource = str_ImpColArray.Clone();
                // Mono hands a combo column's DataSource only to the cells added after it is set.
                if (Type.GetType("Mono.Runtime") != null) foreach (DataGridViewRow row in dg_ImpTbl_RevisedMapping.Rows) ((DataGridViewComboBoxCell)row.Cells[OldImportTable.Index]).DataSource = OldImportTable.DataSource;
            }
        }

        /// <summary>
        /// Copies only the first Import_Config row into the four import text boxes. With no rows
        /// the boxes keep their current text, and a NULL field shows as empty text.
        /// </summary>
        private void Display_ImpConfigDetails()
        {

            string str_SQL = "";

            str_SQL = "Select ImpServer, ImpDbase, ImpTable,ImpCol from " + BusinessLayer.str_Database + ".dbo.Import_Config";
            SqlDataReader dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);  
                      
            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_ImpServer.Text = dr_Misc["ImpServer"].ToString().Trim();
                txt_ImpDbase.Text = dr_Misc["ImpDbase"].ToString().Trim();
                txt_ImpTable.Text = dr_Misc["ImpTable"].ToString().Trim();
                txt_ImpCol.Text = dr_Misc["ImpCol"].ToString().Trim();
            }
            dr_Misc.Close();
        }
        
        /// <summary>
        /// Fills the segmentation source fields from Tbl_Mapping rows whose target table is
        /// 'Segmentation'. One grouped query gives server, database and table from its first row.
        /// Then one query each for Category, Code, Description and ValueType reads the first
        /// matching source column. Each reader is closed before the next query reuses `con`, and a
        /// missing mapping leaves its text box unchanged.
        /// </summary>
        private void Display_SEG_MapDetails()
        {
            string str_SQL = "";

            // Auth mode, user name and password shape the grouping but are not copied to any
            // control.
            str_SQL = "Select SourceServer, SourceAuthMode, SourceUserName, SourcePassword, SourceDatabaseName, SourceTableName FROM ";
            str_SQL = str_SQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'Segmentation') GROUP BY SourceServer, ";
            str_SQL = str_SQL + "SourceAuthMode, SourceUserName, SourcePassword, SourceDatabaseName, SourceTableName";

            SqlDataReader dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_SGM_Server.Text = dr_Misc["SourceServer"].ToString().Trim();
                txt_SGM_Database.Text = dr_Misc["SourceDatabaseName"].ToString().Trim();
                txt_SGM_Table.Text = dr_Misc["SourceTableName"].ToString().Trim();
            }
            dr_Misc.Close();

            //Category

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'Segmentation') AND (TargetColumnName = 'Category'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_SGM_Category.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();

            //Code

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'Segmentation') AND (TargetColumnName = 'Code'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_SGM_Code.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();

            //Description

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'Segmentation') AND (TargetColumnName = 'Description'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_SGM_Description.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();

            //ValueType

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'Segmentation') AND (TargetColumnName = 'ValueType'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_SGM_ValueType.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();
            
        }   
        
        /// <summary>
        /// Same pattern as Display_SEG_MapDetails, but for target table 'MR_Segmentation' and the
        /// target columns AR_URN, Code and Data.
        /// </summary>
        private void Display_MRS_MapDetails()
        {
            string str_SQL = "";

            str_SQL = "Select SourceServer, SourceAuthMode, SourceUserName, SourcePassword, SourceDatabaseName, SourceTableName FROM ";
            str_SQL = str_SQL + BusinessLayer.str_Database + ".dbo.Tbl_Mapping WHERE (TargetTableName = 'MR_Segmentation') GROUP BY SourceServer, ";
            str_SQL = str_SQL + "SourceAuthMode, SourceUserName, SourcePassword, SourceDatabaseName, SourceTableName";

            SqlDataReader dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_MRS_Server.Text = dr_Misc["SourceServer"].ToString().Trim();
                txt_MRS_Database.Text = dr_Misc["SourceDatabaseName"].ToString().Trim();
                txt_MRS_Table.Text = dr_Misc["SourceTableName"].ToString().Trim();
            }
            dr_Misc.Close();

            //URN

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'MR_Segmentation') AND (TargetColumnName = 'AR_URN'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_MRS_URN.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();

            //Code

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'MR_Segmentation') AND (TargetColumnName = 'Code'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_MRS_Code.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();

            //Data

            str_SQL = "Select SourceColumnName FROM " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping ";
            str_SQL = str_SQL + "WHERE ((TargetTableName = 'MR_Segmentation') AND (TargetColumnName = 'Data'))";
            dr_Misc = SqlHelper.ExecuteReader(con, CommandType.Text, str_SQL);

            if (dr_Misc.HasRows)
            {
                dr_Misc.Read();
                txt_MRS_Data.Text = dr_Misc["SourceColumnName"].ToString().Trim();
            }
            dr_Misc.Close();
            
        }   
     
        #endregion

        #region Group_Module

        private void Groups_Creation()
        {
        }

        private void cmb_GrpCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }        

        private void btn_GrpNew_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Drilldown Config

        /// <summary>
        /// Lists one grid row per database, table, URN column and server in DrillDown_Config.
        /// Server and database are split from FlatTable_Database exactly as in
        /// Display_ADSavedDetails.
        /// </summary>
        private void Display_DDSavedDetails()
        {
            string str_SQL = "";

            str_SQL = "SELECT CASE WHEN charindex('.', FlatTable_Database )>0 ";
            str_SQL = str_SQL + " THEN substring(FlatTable_Database ,0,charindex('.', FlatTable_Database )) COLLATE DATABASE_DEFAULT";
            str_SQL = str_SQL + " else Servers end  as 'Server Name', ";
            str_SQL = str_SQL + " CASE WHEN charindex('.', FlatTable_Database )>0 ";
            str_SQL = str_SQL + " THEN  replace (SUBSTRING( FlatTable_Database,charindex('.', FlatTable_Database )+1,len(FlatTable_Database)),'.Dbo','') ";
            str_SQL = str_SQL + " COLLATE DATABASE_DEFAULT";
            str_SQL = str_SQL + " else FlatTable_Database end  as 'Database Name', ";
            str_SQL = str_SQL + " FlatTable_Name as 'Table Name', URN_Column as 'Identity Column'  ";
            str_SQL = str_SQL + " from  " + BusinessLayer.str_Database + ".dbo.DrillDown_Config ";
            str_SQL = str_SQL + " group by FlatTable_Database, FlatTable_Name, URN_Column, Servers order by FlatTable_Database ";

            dgv_DDAll.Columns.Clear();
            dgv_DDAll.DataSource = SqlHelper.ExecuteDataset(con, CommandType.Text, str_SQL).Tables[0];
        }

        private void cmb_DDColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Create_Datagrid()
        {
        }

        private void AddNewRow_DrillDown(string[] str_Source)
        {
        }

        private void AddNewRow_dgvDrillDown(string[,] str_Source)
        {
        }
        
        /// <summary>
        /// Runs the same str_SQL once for each row whose first cell is selected; for example, three
        /// such rows give three executions of an identical statement. Returns true if at least one
        /// ran, and false with nothing executed when no first cell is selected.
        /// </summary>
        private bool Delete_GridviewRows(DataGridView dgv_Ctrl, string str_SQL)
        {
            bool bl_Status = false;
            
            for (int i = 0; i < dgv_Ctrl.RowCount; i++)
            {
                if (dgv_Ctrl[0, i].Selected == true)
                {
                    SqlHelper.ExecuteNonQuery(con, CommandType.Text, str_SQL);
                    bl_Status = true;
                }
            }
            return bl_Status;           
        }
     
        #endregion

        #region Attach

        private void dg_DrillDown_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void cmb_Click(object sender, EventArgs e)
        {            

        }       

        #endregion
    }
}
