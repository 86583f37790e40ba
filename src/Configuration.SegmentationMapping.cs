/*
 * Turns the segmentation and MR segmentation choices on the configuration form into stored
 * mappings and SQL views, and loads a user's privilege flags on the security tab. For each
 * mapping, a Validate method first checks that the server and column combo boxes are filled. The
 * matching Save method then replaces that target's rows in Tbl_Mapping, drops the target view and
 * recreates it over the chosen source table, reaching another server through a linked server. The
 * Validate_*_DataTypes methods look up each chosen column's xtype in the source database and
 * reject codes outside fixed lists. Most work runs on the shared static connection con, which the
 * Save methods and loadTable expect to be open already, while MapData opens it if it is closed.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ElleDex
{
    public partial class Configuration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles every closing bracket so the name can sit between [ and ]: "Col]1" becomes
        /// "Col]]1" and is written by callers as [Col]]1]. Null gives an empty string instead of
        /// throwing. It adds no brackets itself; callers supply them.
        /// </summary>
        private static string EscapeSqlIdentifier(string value)
        {
            return value == null ? "" : value.Replace("]", "]]");
        }
        /// <summary>
        /// Builds a bracketed one- or two-part name from text typed as "owner.table". It trims the
        /// text and splits only at the first dot, so "dbo.Sales" gives [dbo].[Sales] and "a.b.c"
        /// gives [a].[b.c]. Text with no dot is bracketed whole. Each part goes through
        /// EscapeSqlIdentifier, so brackets inside a part are doubled.
        /// </summary>
        private static string QuoteTableName(string value)
        {
            string name = value == null ? "" : value.Trim();
            int dot = name.IndexOf('.');
            if (dot < 0)
            {
                return "[" + EscapeSqlIdentifier(name) + "]";
            }
            return "[" + EscapeSqlIdentifier(name.Substring(0, dot)) + "].[" + EscapeSqlIdentifier(name.Substring(dot + 1)) + "]";
        }
        /// <summary>
        /// Returns false as soon as any of the five checked combo boxes is blank or only spaces. It
        /// shows no message itself; Save_SEG_Mapping reports the failure. The database and table
        /// boxes are not tested here.
        /// </summary>
        private bool Validate_Segmentation()
        {
            if (cmb_MapServer.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_SegCol_Category.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_SegCol_Code.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_SegCol_Desc.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_SegCol_Value.Text.Trim() == "")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pattern for the MR segmentation boxes, checking four of them: server, URN, Code and
        /// Data.
        /// </summary>
        private bool Validate_Mr_segmentation()
        {
            if (cmb_MR_Seg_MapServer.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_MRSegCol_URN.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_MRSegCol_Code.Text.Trim() == "")
            {
                return false;
            }
            if (cmb_Map_MRSegCol_Data.Text.Trim() == "")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks each of the four chosen source columns against a list of allowed syscolumns xtype
        /// codes. It shows an error box and returns false at the first column that fails. A blank
        /// column box returns false with no message.
        /// </summary>
        private bool Validate_SEG_DataTypes()
        {
            string str = "";
            string str2 = "";
            string strServer = cmb_MapServer.Text.Trim();
            string strDatabase = cmb_MapDBName.Text.Trim();
            // The table text must match owner + '.' + name as built in the object_id query below,
            // for example "dbo.Customers". A bare table name matches no object.
            string strTable = EscapeSqlLiteral(cmb_Map_SegTable.Text.Trim());
            // The leading and trailing commas let a code be tested as ",code,". A code of 9
            // therefore tests ",9," and cannot match inside the listed 99.
            string strValidDataTypes = ",175,239,99,231,35,167,";
            int ObjectID = 0;

            // Points at the source server and database chosen on the form, not at ElleDex's own
            // database, because the columns being checked live there. It uses the user id and
            // password held in BusinessLayer.
            string strConSourceServer = "Data Source=" + strServer + ";Initial Catalog=" + strDatabase + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection SQLConSourceServer = new SqlConnection(strConSourceServer);

            //Validate Category
            if (cmb_Map_SegCol_Category.Text.Trim() != "")
            {
                // When no object matches, ExecuteScalar yields null, which Convert.ToInt32 turns
                // into 0. The column lookup below then finds nothing.
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_SegCol_Category.Text.Trim()) + "'))";
                // A missing column also comes back as null, and Convert.ToString gives an empty
                // string. The test then looks for ",," in the list, which is not present, so the
                // column is rejected.
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypes.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Category' field is incompatible with data type 'int' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            //Validate Code
            if (cmb_Map_SegCol_Code.Text.Trim() != "")
            {
                // Repeats the object id query for the same table text, then checks the Code
                // column's xtype against the same list.
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_SegCol_Code.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypes.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Code' field is incompatible with data type 'varchar' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            //Validate Desc
            if (cmb_Map_SegCol_Desc.Text.Trim() != "")
            {
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_SegCol_Desc.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypes.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Description' field is incompatible with data type 'varchar' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            //Validate Value
            if (cmb_Map_SegCol_Value.Text.Trim() != "")
            {
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_SegCol_Value.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypes.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Value Type' field is incompatible with data type 'varchar' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }
            

            return true;
        }
        /// <summary>
        /// Works like Validate_SEG_DataTypes for the MR segmentation source. The URN column is
        /// tested against the Num list, while Code and Data use the same list as the segmentation
        /// check.
        /// </summary>
        private bool Validate_MRS_DataTypes()
        {
            string str = "";
            string str2 = "";
            string strServer = cmb_MR_Seg_MapServer.Text.Trim();
            string strDatabase = cmb_Mr_Seg_MapDBName.Text.Trim();
            string strTable = EscapeSqlLiteral(cmb_Map_MRSegTable.Text.Trim());
            string strValidDataTypesStr = ",175,239,99,231,35,167,";
            // Second list, used only for the URN column. Its codes are written and matched in the
            // same comma-wrapped way.
            string strValidDataTypesNum = ",127,106,62,56,60,108,59,52,122,48,";
            int ObjectID = 0;

            string strConSourceServer = "Data Source=" + strServer + ";Initial Catalog=" + strDatabase + ";User=" + BusinessLayer.str_UserID + ";password=" + BusinessLayer.str_Password;
            SqlConnection SQLConSourceServer = new SqlConnection(strConSourceServer);

            //Validate URN
            if (cmb_Map_MRSegCol_URN.Text.Trim() != "")
            {
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_MRSegCol_URN.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypesNum.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'URN' field is incompatible with data type 'int' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            //Validate Code
            if (cmb_Map_MRSegCol_Code.Text.Trim() != "")
            {
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_MRSegCol_Code.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypesStr.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Code' field is incompatible with data type 'varchar' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            //Validate Data
            if (cmb_Map_MRSegCol_Data.Text.Trim() != "")
            {
                ObjectID = Convert.ToInt32(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, "SELECT object_id FROM sys.objects where (USER_NAME(OBJECTPROPERTY(object_id, 'OwnerId')) + '.' + name = '" + strTable + "')"));
                str2 = "SELECT xtype FROM syscolumns WHERE ((id=" + ObjectID + ") AND ([name] = '" + EscapeSqlLiteral(cmb_Map_MRSegCol_Data.Text.Trim()) + "'))";
                str = Convert.ToString(SqlHelper.ExecuteScalar(SQLConSourceServer, CommandType.Text, str2));
                if (!strValidDataTypesStr.Contains("," + str + ","))
                {
                    MessageBox.Show("The data type of the column selected for the 'Data' field is incompatible with data type 'varchar' in ElleDex", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }

            
            return true;
        }
        /// <summary>
        /// Replaces the Segmentation mapping in four stages: validate the boxes, delete the old
        /// Tbl_Mapping rows for target 'Segmentation', insert one row per mapped column, then drop
        /// and recreate the Segmentation view in BusinessLayer.str_Database. Every step runs on
        /// con, and nothing here opens it, so it must already be open.
        /// </summary>
        private void Save_SEG_Mapping()
        {
            if (!Validate_Segmentation())
            {
                MessageBox.Show("Please complete all fields", "Message");
                return;
            }
            // The wait cursor is set before DoEvents so the form repaints with it before the long
            // commands below hold the UI thread.
            this.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            // Deleting first keeps one set of rows for this target, so saving twice does not add a
            // second set.
            SqlCommand cmd = new SqlCommand("delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping where TargetTableName = 'Segmentation'");
            // The timeout is in seconds, 32767 being about nine hours. It applies to this command
            // object, which is reused for the four inserts, so they inherit it.
            cmd.CommandTimeout = 32767;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            // Both auth modes are fixed strings. The same user id and the password returned by
            // BusinessLayer.Encrypt are written for both the source and the target side of every
            // row.
            string SourceAuthMode = "SQL SERVER";
            string TargetAuthMode = "SQL SERVER";

            String strQuery;
            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            // Each insert maps one source column to one fixed target column name; this row maps
            // the Category box to Category. Values taken from the form go through EscapeSqlLiteral
            // before being placed between quotes, while BusinessLayer values are inserted as they
            // are.
            strQuery += EscapeSqlLiteral(cmb_Map_SegTable.Text) + "','Segmentation','" + EscapeSqlLiteral(cmb_Map_SegCol_Category.Text.Trim()) + "','Category','" + EscapeSqlLiteral(cmb_MapServer.Text) + "','";
            strQuery += BusinessLayer.str_Server + "','" + EscapeSqlLiteral(cmb_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','";
            strQuery += SourceAuthMode + "', '" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            cmd.CommandText = strQuery;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            // Second row: the Code box maps to Code, with the same server, database and credential
            // columns.
            strQuery += EscapeSqlLiteral(cmb_Map_SegTable.Text) + "','Segmentation','" + EscapeSqlLiteral(cmb_Map_SegCol_Code.Text.Trim()) + "','Code','" + EscapeSqlLiteral(cmb_MapServer.Text) + "','";
            strQuery += BusinessLayer.str_Server + "','" + EscapeSqlLiteral(cmb_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','";
            strQuery += SourceAuthMode + "', '" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            cmd.CommandText = strQuery;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            // Third row: the Description box maps to Description.
            strQuery += EscapeSqlLiteral(cmb_Map_SegTable.Text) + "','Segmentation','" + EscapeSqlLiteral(cmb_Map_SegCol_Desc.Text.Trim()) + "','Description','" + EscapeSqlLiteral(cmb_MapServer.Text) + "','";
            strQuery += BusinessLayer.str_Server + "','" + EscapeSqlLiteral(cmb_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','";
            strQuery += SourceAuthMode + "', '" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            cmd.CommandText = strQuery;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            // Fourth row: its target name is ValueType, the same alias the view gives that column.
            strQuery += EscapeSqlLiteral(cmb_Map_SegTable.Text) + "','Segmentation','" + EscapeSqlLiteral(cmb_Map_SegCol_Value.Text.Trim()) + "','ValueType','" + EscapeSqlLiteral(cmb_MapServer.Text) + "','";
            strQuery += BusinessLayer.str_Server + "','" + EscapeSqlLiteral(cmb_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "','";
            strQuery += SourceAuthMode + "', '" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            cmd.CommandText = strQuery;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            // The drop must run before the create because CREATE VIEW fails when the view already
            // exists. USE switches con to str_Database, and that context stays on the connection
            // for the next call. CREATE VIEW must begin its own batch, which is why it is sent
            // separately.
            strQuery = "USE [" + BusinessLayer.str_Database + "] SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON ";
            strQuery += "IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = 'Segmentation') BEGIN DROP View Segmentation END";
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            String strLinkedServer = "";
            // The comparison ignores case. A source on ElleDex's own server is read with a
            // three-part name. Any other server is first registered through
            // DbLayer.dl_AddLinkedServer and then read with a four-part name: server "SRV2",
            // database "Sales" and table "dbo.Seg" give [SRV2].[Sales].[dbo].[Seg].
            if (BusinessLayer.str_Server.ToUpper() != cmb_MapServer.Text.Trim().ToUpper())
            {
                DbLayer.dl_AddLinkedServer(cmb_MapServer.Text.Trim());
                strLinkedServer = "FROM [" + EscapeSqlIdentifier(cmb_MapServer.Text.Trim()) + "].[" + EscapeSqlIdentifier(cmb_MapDBName.Text) + "]." + QuoteTableName(cmb_Map_SegTable.Text);
            }
            else
            {
                strLinkedServer = "FROM [" + EscapeSqlIdentifier(cmb_MapDBName.Text) + "]." + QuoteTableName(cmb_Map_SegTable.Text);
            }

            // The view selects DISTINCT rows and adds a constant ParentID of '9999'. It gives
            // Category, Code, Description and ValueType the current database's default collation
            // instead of the source column's collation. A NULL value-type column is shown as
            // 'bit'.
            strQuery = "CREATE VIEW [Segmentation] AS SELECT DISTINCT '9999' AS ParentID, [" + EscapeSqlIdentifier(cmb_Map_SegCol_Category.Text.Trim()) + "] COLLATE DATABASE_DEFAULT AS [Category], [";
            strQuery += EscapeSqlIdentifier(cmb_Map_SegCol_Code.Text.Trim()) + "] COLLATE DATABASE_DEFAULT As [Code], [";
            strQuery += EscapeSqlIdentifier(cmb_Map_SegCol_Desc.Text.Trim()) + "]COLLATE DATABASE_DEFAULT As [Description], ISNULL([";
            strQuery += EscapeSqlIdentifier(cmb_Map_SegCol_Value.Text.Trim()) + "],'bit') COLLATE DATABASE_DEFAULT AS [ValueType] ";
            strQuery += strLinkedServer;
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            // Refreshes the form's mapping display once the view is rebuilt. The wait cursor is
            // cleared only after that.
            Display_SEG_MapDetails();
            this.UseWaitCursor = false;
        }
        /// <summary>
        /// Does for MR_Segmentation what Save_SEG_Mapping does for Segmentation, with three mapped
        /// columns: AR_URN, Code and Data. Here the inserts are sent through SqlHelper on con, and
        /// the server text stored in each row is trimmed.
        /// </summary>
        private void Save_MRS_Mapping()
        {
            if (!Validate_Mr_segmentation())
            {
                MessageBox.Show("Please complete all fields", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.UseWaitCursor = true;
            System.Windows.Forms.Application.DoEvents();
            // Deletes only the rows whose target is MR_Segmentation, leaving the Segmentation rows
            // in place.
            SqlCommand cmd = new SqlCommand("delete from " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping where TargetTableName = 'MR_Segmentation'");
            cmd.CommandTimeout = 32767;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();

            string SourceAuthMode = "SQL SERVER";
            string TargetAuthMode = "SQL SERVER";

            String strQuery;
            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            // Maps the URN box to AR_URN, the name the view also uses for that column.
            strQuery += EscapeSqlLiteral(cmb_Map_MRSegTable.Text) + "','MR_Segmentation', '" + EscapeSqlLiteral(cmb_Map_MRSegCol_URN.Text.Trim()) + "','AR_URN','" + EscapeSqlLiteral(cmb_MR_Seg_MapServer.Text.Trim()) + "','";
            strQuery += BusinessLayer.str_Server + "', '" + EscapeSqlLiteral(cmb_Mr_Seg_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '";
            strQuery += SourceAuthMode + "','" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            strQuery += EscapeSqlLiteral(cmb_Map_MRSegTable.Text) + "','MR_Segmentation', '" + EscapeSqlLiteral(cmb_Map_MRSegCol_Code.Text.Trim()) + "','Code','" + EscapeSqlLiteral(cmb_MR_Seg_MapServer.Text.Trim()) + "','";
            strQuery += BusinessLayer.str_Server + "', '" + EscapeSqlLiteral(cmb_Mr_Seg_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '";
            strQuery += SourceAuthMode + "','" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);


            strQuery = "Insert into " + BusinessLayer.str_Database + ".dbo.Tbl_Mapping(SourceTableName,TargetTableName,SourceColumnName,TargetColumnName, SourceServer, TargetServer, SourceDatabasename, ";
            strQuery += "SourceUserName, SourcePassword, SourceAuthMode, TargetDatabasename, TargetUserName, TargetPassword, TargetAuthMode) values ('";
            strQuery += EscapeSqlLiteral(cmb_Map_MRSegTable.Text) + "','MR_Segmentation', '" + EscapeSqlLiteral(cmb_Map_MRSegCol_Data.Text.Trim()) + "','Data','" + EscapeSqlLiteral(cmb_MR_Seg_MapServer.Text.Trim()) + "','";
            strQuery += BusinessLayer.str_Server + "', '" + EscapeSqlLiteral(cmb_Mr_Seg_MapDBName.Text) + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '";
            strQuery += SourceAuthMode + "','" + BusinessLayer.str_Database + "','" + BusinessLayer.str_UserID + "','" + BusinessLayer.Encrypt(BusinessLayer.str_Password, true) + "', '" + TargetAuthMode + "')";
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            // Same drop-then-create order and USE context as for the Segmentation view.
            strQuery = "USE [" + BusinessLayer.str_Database + "] SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON ";
            strQuery += "IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = 'MR_Segmentation') BEGIN DROP VIEW MR_Segmentation END";
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            String strLinkedServer = "";
            // Same linked-server choice as in Save_SEG_Mapping, based on the MR server box.
            if (BusinessLayer.str_Server.ToUpper() != cmb_MR_Seg_MapServer.Text.Trim().ToUpper())
            {
                DbLayer.dl_AddLinkedServer(cmb_MR_Seg_MapServer.Text.Trim());
                strLinkedServer = "FROM [" + EscapeSqlIdentifier(cmb_MR_Seg_MapServer.Text.Trim()) + "].[" + EscapeSqlIdentifier(cmb_Mr_Seg_MapDBName.Text) + "]." + QuoteTableName(cmb_Map_MRSegTable.Text);
            }
            else
            {
                strLinkedServer = "FROM [" + EscapeSqlIdentifier(cmb_Mr_Seg_MapDBName.Text) + "]." + QuoteTableName(cmb_Map_MRSegTable.Text);
            }

            // AR_URN and Code are plain columns of a view without DISTINCT, so that the Segment Flow's
            // Save can write its records through the view; Data gets the database's collation.
            strQuery = "CREATE VIEW [MR_Segmentation] AS SELECT [" + EscapeSqlIdentifier(cmb_Map_MRSegCol_URN.Text.Trim()) + "] As [AR_URN], [";
            strQuery += EscapeSqlIdentifier(cmb_Map_MRSegCol_Code.Text.Trim()) + "] AS [Code], [";
            strQuery += EscapeSqlIdentifier(cmb_Map_MRSegCol_Data.Text.Trim()) + "] COLLATE DATABASE_DEFAULT AS [Data] ";
            strQuery += strLinkedServer;
            SqlHelper.ExecuteNonQuery(ElleDex.Configuration.con, System.Data.CommandType.Text, strQuery);

            // Refreshes the MR mapping display before the wait cursor is cleared.
            Display_MRS_MapDetails();
            this.UseWaitCursor = false;
        }
        /// <summary>
        /// Runs sp_PopulateMapping in str_Database for one source/target pair, opening con first if
        /// it is closed. Parameters are set by position in the order they are added, so the Add
        /// calls and index values must stay in step. The source database name comes from
        /// txt_SGM_Database when the target is "Segmentation" in any letter case, and from
        /// txt_MRS_Database for every other target.
        /// </summary>
        private void MapData(string SourceTable, string DestinationTable)
        {
            SqlCommand cmd = new SqlCommand(BusinessLayer.str_Database + ".dbo.sp_PopulateMapping");

            if (con.State == ConnectionState.Closed) { con.Open(); }

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = ElleDex.Configuration.con;
            cmd.Parameters.Add("@TargetTableName", SqlDbType.VarChar, 250);
            cmd.Parameters[0].Value = DestinationTable;
            cmd.Parameters.Add("@SourceTableName", SqlDbType.VarChar, 250);
            cmd.Parameters[1].Value = SourceTable;
            cmd.Parameters.Add("@SourceDBName", SqlDbType.VarChar, 250);
            if (DestinationTable.ToUpper() == "SEGMENTATION")
            {
                cmd.Parameters[2].Value = txt_SGM_Database.Text;
            }
            else
            {
                cmd.Parameters[2].Value = txt_MRS_Database.Text;
            }
            // Timeout in seconds: 32767 is about nine hours, and it is the largest value a 16-bit
            // signed integer holds.
            cmd.CommandTimeout = 32767;
            cmd.ExecuteNonQuery();
        }
        

        /// <summary>
        /// Runs the Load_Tables procedure on con, which must already be open. The name is not
        /// qualified with str_Database, so it runs in con's current database. On failure the error
        /// text is shown and btn_SaveNewMapping is enabled again; on success the button is left as
        /// it is.
        /// </summary>
        private void loadTable()
        {
            try
            {
                SqlCommand cmd = new SqlCommand("Load_Tables");
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = ElleDex.Configuration.con;
                // 36000 seconds is ten hours.
                cmd.CommandTimeout = 36000;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                btn_SaveNewMapping.Enabled = true;
            }
        }
        /// <summary>
        /// Switches tabControl1 to tab_Populate.
        /// </summary>
        private void btn_LTJNext_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tab_Populate;
        }
        #region Security

        /// <summary>
        /// Loads the selected user's privilege flags into the three check boxes, then refreshes the
        /// groups and details displays. A blank entry or index 0 counts as no user: the boxes are
        /// cleared and the placeholder text is restored if that item exists. Only the first
        /// matching row is read. If no row matches, the check boxes keep what they showed before.
        /// </summary>
        private void cmb_Users_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if ((cmb_Users.Text.Trim() == "") || (cmb_Users.SelectedIndex == 0))
                {
                    ClearUserPriviliges();
                    if (cmb_Users.Items.Contains("===SELECT USER==="))
                    {
                        cmb_Users.Text = "===SELECT USER===";
                    }
                    return;
                }
                // The user name goes through EscapeSqlLiteral before being placed in the quoted
                // WHERE value.
                SqlDataReader dr = SqlHelper.ExecuteReader(ElleDex.Configuration.con, CommandType.Text, "Select * from " + BusinessLayer.str_Database + ".dbo.User_Privileges where UserName='"
                                                        + EscapeSqlLiteral(cmb_Users.Text) + "'");
                if (dr.HasRows)
                {
                    dr.Read();
                    // Replaces the combo text with the stored name, trimmed.
                    cmb_Users.Text = dr["UserName"].ToString().Trim();

                    // A DBNull flag makes the bool cast throw, and the catch below then shows the
                    // error and abandons the rest of the update.
                    if ((bool)dr["IsAdmin"] == false)
                    {
                        chk_IsAdmin.Checked = false;
                    }
                    else
                    {
                        chk_IsAdmin.Checked = true;
                    }
                    if ((bool)dr["Zero_Counts"] == true)
                    {
                        chk_ZeroCounts.Checked = true;
                    }
                    else
                    {
                        chk_ZeroCounts.Checked = false;
                    }
                    if ((bool)dr["Import"] == true)
                    {
                        chk_Import.Checked = true;
                    }
                    else
                    {
                        chk_Import.Checked = false;
                    }
                }
                // The reader is closed before the display methods run, because a SqlConnection
                // without MARS cannot execute another command while a reader is open on it.
                dr.Close();

                Display_SelectedGroups();
                Display_SelectedADetails();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        /// <summary>
        /// Unchecks all three privilege boxes. It is used when no user is selected.
        /// </summary>
        private void ClearUserPriviliges()
        {
            chk_IsAdmin.Checked = false;
            chk_Import.Checked = false;
            chk_ZeroCounts.Checked = false;
        }
        #endregion
    }
}
