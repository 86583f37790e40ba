/*
 * Builds the drill-down SQL for one table from the rows of the drill-down grid, and sets up the
 * two ten-column criteria grids that hold those rows. Get_DDQueryPart reads the hidden database,
 * table, data type and column cells that CreateDataTable creates. It turns each matching row into
 * one or two WHERE conditions, then looks up that table's URN column in DrillDown_Config to join
 * it to MR_Segmentation. The tree-node click handler takes the node's data type from its tag into
 * str_NodeDataType and shows either the date group or the value group. The count handler depends
 * on both of these.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ElleDex
{
	public partial class frm_SegmentFlow : Form
	{
        /// <summary>
        /// Returns a "Select distinct MR_SEG.AR_URN ..." query that joins MR_Segmentation to
        /// str_TableCompare on the configured URN column. It is filtered by every grid row that
        /// belongs to that table. It also replaces the shared Ds and DV fields.
        /// </summary>
        private string Get_DDQueryPart(string str_TableCompare)
        {
            int count_DrillDown = 0;
            string str_DDQueryPart = "";
            string str_TblName = "";
            string str_Database = "";
            string str_LeftPart = "";
            string str_Where = "";
            string str_DataType = "";
            string str_URN = "";

            int gridrows;
            // The grid must already be bound to a DataTable, as CreateDataTable does, or this cast
            // fails.
            gridrows = ((DataTable)dg_DrillDown.DataSource).Rows.Count;

            string str_DDNew1 = "";
            string str_DDOld1 = "";

            // Every grid row is scanned, and rows for other tables are skipped by the check below.
            for (count_DrillDown = 0; count_DrillDown < gridrows; count_DrillDown++)
            {
                // Both parts are reset for each row so that a previous row's condition cannot
                // carry into this one.
                str_DDNew1 = "";
                str_DDOld1 = "";
                // Cells are read by index: 1 is Opr 1, 2 is From Val, 3 is Opr 2, 4 is To Val, 5
                // is Database, 6 is Table, 7 is DataType and 9 is Original_Column. These follow
                // the column order set in CreateDataTable.
                str_TblName = dg_DrillDown[count_DrillDown, 6].ToString().Trim().ToUpper();
                // Both sides are trimmed and uppercased, so the table match ignores case and
                // padding.
                if (str_TableCompare.Trim().ToUpper().Equals(str_TblName))
                {
                    // This is overwritten for each matching row, so the database of the last
                    // matching row is the one used for the config lookup and the join.
                    str_Database = dg_DrillDown[count_DrillDown, 5].ToString().Trim().ToUpper();
                    // The left side is the table name as passed in, a dot, then the uppercased
                    // column. For example, table "CUST" and column "age" give "CUST.AGE".
                    str_LeftPart = str_TableCompare + "." + dg_DrillDown[count_DrillDown, 9].ToString().Trim().ToUpper();
                    // The data type chooses how values are written: numeric and bit types go
                    // through NumberOrText, while character and date types are quoted.
                    str_DataType = dg_DrillDown[count_DrillDown, 7].ToString().Trim().ToUpper();

                    // This case applies when both operators and both values are filled in, and it
                    // adds two conditions joined by "and". Rows with any other pattern of filled
                    // cells fall through to the one-bound case below or add nothing.
                    if (dg_DrillDown[count_DrillDown, 1].ToString().Trim() != "" && dg_DrillDown[count_DrillDown, 2].ToString().Trim() != "" && dg_DrillDown[count_DrillDown, 3].ToString().Trim() != "" && dg_DrillDown[count_DrillDown, 4].ToString().Trim() != "")
                    {
                        // Numeric types. A row whose type is in none of the lists in this method
                        // adds no condition.
                        if (str_DataType == "BIGINT" || str_DataType == "DECIMAL" || str_DataType == "FLOAT" || str_DataType == "INT" || str_DataType == "MONEY" || str_DataType == "NUMERIC" || str_DataType == "SMALLINT" || str_DataType == "SMALLMONEY")
                        {
                            // A value typed as the word NULL, in any case, is written as an IS
                            // test because "= NULL" does not match in SQL.
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL" || dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                {
                                    // "=" with NULL becomes "IS NULL", and "<>" becomes "IS NOT
                                    // NULL".
                                    if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                    else
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    // A bound that is not NULL keeps its operator, and its value
                                    // goes through NumberOrText.
                                    str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " + frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 2].ToString().Trim()));
                                }
                                if (dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "=")
                                    {
                                        str_DDNew1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                    }
                                    else
                                        if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "<>")
                                    {
                                        str_DDNew1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    str_DDNew1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " " + frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 4].ToString().Trim()));
                                }
                                // Each row's conditions end with " and ", and the final one is cut
                                // off after the loop.
                                str_Where += " " + str_DDOld1 + " and " + str_DDNew1 + " and ";
                            }
                            else
                            {
                                // Neither value is NULL, so both bounds are written directly as
                                // "col opr value and col opr value and ".
                                str_Where += " " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " +
                                frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 2].ToString().Trim()) + " and " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " " +
                                frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 4].ToString().Trim()) + " and ";
                            }
                        }
                        else
                            if (str_DataType == "CHAR" || str_DataType == "NCHAR" || str_DataType == "NTEXT" || str_DataType == "NVARCHAR" || str_DataType == "TEXT" || str_DataType == "VARCHAR")
                        {
                            // Character and text types use the same NULL handling as numbers.
                            // Other values are put in single quotes with embedded quotes doubled.
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL" || dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL" || dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                    {
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                        {
                                            str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                        }
                                        else
                                            if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                        {
                                            str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                        }
                                    }
                                    else
                                    {
                                        // Doubling quotes keeps the value inside one SQL literal.
                                        // For example, it's becomes 'it''s'.
                                        str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "'");
                                    }
                                    if (dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                                    {
                                        if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "=")
                                        {
                                            str_DDNew1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                        }
                                        else
                                            if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "<>")
                                        {
                                            str_DDNew1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                        }
                                    }
                                    else
                                    {
                                        str_DDNew1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "'");
                                    }
                                    // For example, Opr 1 "=", From "NULL", Opr 2 "<>" and To
                                    // "it's" on CUST.NAME give " CUST.NAME IS NULL and CUST.NAME
                                    // <> 'it''s' and ".
                                    str_Where += " " + str_DDOld1 + " and " + str_DDNew1 + " and ";
                                }
                                else
                                {
                                    str_Where += " " +
                                        str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                        dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and " +
                                        str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" +
                                        dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "' and ";
                                }
                            }
                            else
                            {
                                // When neither value is NULL, both bounds are quoted, with quotes
                                // doubled.
                                str_Where += " " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" +
                                dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "' and ";
                            }
                        }
                        else
                            if (str_DataType == "SMALLDATETIME" || str_DataType == "DATETIME")
                        {
                            // Date types are quoted the same way as text. Their values are passed
                            // to SQL as written, with no date conversion here.
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL" || dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL" || dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                    {
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                        {
                                            str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                        }
                                        else
                                            if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                        {
                                            str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                        }
                                    }
                                    else
                                    {
                                        str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "'");
                                    }
                                    if (dg_DrillDown[count_DrillDown, 4].ToString().Trim().ToUpper() == "NULL")
                                    {
                                        if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "=")
                                        {
                                            str_DDNew1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                        }
                                        else
                                            if ((dg_DrillDown[count_DrillDown, 3].ToString().Trim()) == "<>")
                                        {
                                            str_DDNew1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 4].ToString().Trim());
                                        }
                                    }
                                    else
                                    {
                                        str_DDNew1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "'");
                                    }
                                    str_Where += " " + str_DDOld1 + " and " + str_DDNew1 + " and ";
                                }
                                else
                                {
                                    str_Where += " " +
                                        str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                        dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and " +
                                        str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" +
                                        dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "' and ";
                                }
                            }
                            else
                            {
                                str_Where += " " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and " +
                                str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " '" +
                                dg_DrillDown[count_DrillDown, 4].ToString().Trim().Replace("'", "''") + "' and ";
                            }
                        }
                        else
                            if (str_DataType == "BIT")
                        {
                            // Bit values accept TRUE and FALSE in any case and map them to 1 and
                            // 0. Any other text is passed through unchanged.
                            string str_Value1 = dg_DrillDown[count_DrillDown, 2].ToString().Trim();
                            if (str_Value1.ToUpper() == "TRUE")
                                str_Value1 = "1";
                            else
                                if (str_Value1.ToUpper() == "FALSE")
                                str_Value1 = "0";

                            string str_Value2 = dg_DrillDown[count_DrillDown, 4].ToString().Trim();
                            if (str_Value2.ToUpper() == "TRUE")
                                str_Value2 = "1";
                            else
                                if (str_Value2.ToUpper() == "FALSE")
                                str_Value2 = "0";
                            // Both bit bounds are always added, with no NULL handling in this
                            // branch.
                            str_Where += " " +
                            str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " +
                            frm_CreateNew.NumberOrText(str_Value1) + " and " +
                            str_LeftPart + " " + dg_DrillDown[count_DrillDown, 3].ToString().Trim() + " " +
                            frm_CreateNew.NumberOrText(str_Value2) + " and ";
                        }
                    }
                    else
                        if (dg_DrillDown[count_DrillDown, 1].ToString().Trim() != "" && dg_DrillDown[count_DrillDown, 2].ToString().Trim() != "" && dg_DrillDown[count_DrillDown, 3].ToString().Trim() == "" && dg_DrillDown[count_DrillDown, 4].ToString().Trim() == "")
                    {
                        // This is the one-bound case: only Opr 1 and From Val are filled, so a
                        // single condition is added for each row.
                        if (str_DataType == "BIGINT" || str_DataType == "DECIMAL" || str_DataType == "FLOAT" || str_DataType == "INT" || str_DataType == "MONEY" || str_DataType == "NUMERIC" || str_DataType == "SMALLINT" || str_DataType == "SMALLMONEY")
                        {
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                    else
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " + frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 2].ToString().Trim()));
                                }
                                // A NULL bound here adds only the IS or IS NOT test.
                                str_Where += " " + str_DDOld1 + " and ";
                            }
                            else
                            {
                                str_Where += " " +
                                str_LeftPart + " " +
                                dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " +
                                frm_CreateNew.NumberOrText(dg_DrillDown[count_DrillDown, 2].ToString().Trim()) + " and ";
                            }
                        }
                        else
                            if (str_DataType == "CHAR" || str_DataType == "NCHAR" || str_DataType == "NTEXT" || str_DataType == "NVARCHAR" || str_DataType == "TEXT" || str_DataType == "VARCHAR")
                        {
                            // For one-bound text, the NULL case becomes an IS test and any other
                            // value is quoted with quotes doubled.
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                    else
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "'");
                                }
                                str_Where += " " + str_DDOld1 + " and ";
                            }
                            else
                            {
                                str_Where += " " + str_LeftPart +
                                    " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                    dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and ";
                            }
                        }
                        else
                            if (str_DataType == "SMALLDATETIME" || str_DataType == "DATETIME")
                        {
                            // One-bound dates follow the text rules: an IS test for NULL,
                            // otherwise a quoted literal.
                            if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                            {
                                if (dg_DrillDown[count_DrillDown, 2].ToString().Trim().ToUpper() == "NULL")
                                {
                                    if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "=")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                    else
                                        if ((dg_DrillDown[count_DrillDown, 1].ToString().Trim()) == "<>")
                                    {
                                        str_DDOld1 = (str_LeftPart + " IS NOT " + dg_DrillDown[count_DrillDown, 2].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    str_DDOld1 = (str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" + dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "'");
                                }
                                str_Where += " " + str_DDOld1 + " and ";
                            }
                            else
                            {
                                str_Where += " " +
                                    str_LeftPart + " " + dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " '" +
                                    dg_DrillDown[count_DrillDown, 2].ToString().Trim().Replace("'", "''") + "' and ";
                            }
                        }
                        else
                            if (str_DataType == "BIT")
                        {
                            // One-bound bit maps TRUE and FALSE to 1 and 0 and ends with " AND ",
                            // which is four characters like "and ", so the same trim below still
                            // applies.
                            string str_Value1 = dg_DrillDown[count_DrillDown, 2].ToString().Trim();
                            if (str_Value1.ToUpper() == "TRUE")
                                str_Value1 = "1";
                            else
                                if (str_Value1.ToUpper() == "FALSE")
                                str_Value1 = "0";
                            str_Where += " " +
                            str_LeftPart + " " +
                            dg_DrillDown[count_DrillDown, 1].ToString().Trim() + " " +
                            frm_CreateNew.NumberOrText(str_Value1) +
                            " AND ";
                        }
                    }
                }
            }

            // When no row produced a condition, the query has no WHERE clause, so every joined row
            // is returned.
            if (str_Where.Trim() != "")
            {
                // Removing the last four characters drops the trailing "and " and keeps a space.
                // For example, " CUST.AGE > 5 and " becomes " where  CUST.AGE > 5 ".
                str_Where = " where " + str_Where.Substring(0, str_Where.Length - 4);
            }
            // Ds and DV are form fields, so this replaces whatever the form held in them before.
            Ds = new DataSet();

            // The whole config table is loaded with every text column trimmed. It is then filtered
            // in memory below.
            Ds.Tables.Add(DL.Fill_DataTable("Select LTRIM(RTRIM(FlatTable_Name)) as FlatTable_Name,LTRIM(RTRIM(Control_Label)) as Control_Label,LTRIM(RTRIM(Col_DataType)) as Col_DataType,LTRIM(RTRIM(Control_Type)) as Control_Type,LTRIM(RTRIM(FlatTable_Database)) as FlatTable_Database,LTRIM(RTRIM(FlatTable_Column)) as FlatTable_Column,LTRIM(RTRIM(URN_Column)) as URN_Column from " + BusinessLayer.str_Database + ".dbo.DrillDown_Config   order by FlatTable_Name,Control_Label", DatabaseLayer.con, "Tbl_DD"));
            DV = new DataView(Ds.Tables["Tbl_DD"]);
            // DataView filters compare strings without case by default, so the uppercased database
            // from the grid can still match the stored value.
            DV.RowFilter = "FlatTable_Name='" + str_TableCompare.Trim() + "' and FlatTable_Database='" + str_Database.Trim() + "'";
            // Column 6 is URN_Column. A config row for this table and database must exist, because
            // the first filtered row is read without a check.
            str_URN = DV[0][6].ToString().Trim();

            // A database value with a dot after its first character gets the table aliased to its
            // own name. For example, "SALES.DBO" and "CUST" give "SALES.DBO.CUST as CUST", so
            // "CUST.col" in the join and the WHERE clause resolves.
            if (str_Database.IndexOf(".") > 0)
            {
                // The table name is also selected as a literal Data column, which tags each AR_URN
                // with the table it came from.
                str_DDQueryPart = "Select distinct MR_SEG.AR_URN" +
                    " as AR_URN, '" + str_TableCompare + "' as Data from " +
                    BusinessLayer.str_Database + ".dbo.MR_Segmentation MR_SEG inner join " +
                    str_Database +
                    "." + str_TableCompare + " as " + str_TableCompare + " on MR_SEG.AR_URN = " + str_TableCompare + "." + str_URN + "  " +
                    str_Where;
            }
            else
            {
                // With no dot, the table is written as database.table with no alias. The join and
                // WHERE clause still use the bare table name.
                str_DDQueryPart = "Select distinct MR_SEG.AR_URN" +
                    " as AR_URN, '" + str_TableCompare + "' as Data from " +
                    BusinessLayer.str_Database + ".dbo.MR_Segmentation MR_SEG inner join " +
                    str_Database +
                    "." + str_TableCompare + " on MR_SEG.AR_URN = " + str_TableCompare + "." + str_URN + " " +
                    str_Where;
            }
            return str_DDQueryPart;
        }
        /// <summary>
        /// Builds the drill-down grid table only once, since the null check skips every later call.
        /// Its ten column names fix the cell indices that Get_DDQueryPart reads.
        /// </summary>
        private void CreateDataTable()
        {
            if (Dt_DrillDown == null)
            {
                Dt_DrillDown = new DataTable();

                Dt_DrillDown.Columns.Add("Column Name");
                Dt_DrillDown.Columns.Add("Opr 1");
                Dt_DrillDown.Columns.Add("From Val");
                Dt_DrillDown.Columns.Add("Opr 2");
                Dt_DrillDown.Columns.Add("To Val");
                Dt_DrillDown.Columns.Add("Database");
                Dt_DrillDown.Columns.Add("Table");
                Dt_DrillDown.Columns.Add("DataType");
                Dt_DrillDown.Columns.Add("ControlType");
                Dt_DrillDown.Columns.Add("Original_Column");
                // Dt_VCC gets the same ten columns but no rows.
                Dt_VCC = Dt_DrillDown.Clone();

                // The table is bound first so that the style added below can map to it.
                dg_DrillDown.DataSource = Dt_DrillDown;
                DataGridTableStyle ts = new DataGridTableStyle();
                ts.MappingName = Dt_DrillDown.TableName;

                // The column styles indexed below are read after this add, so the add must stay
                // before them.
                dg_DrillDown.TableStyles.Add(ts);

                ts.PreferredRowHeight = 22;
                dg_DrillDown.BackgroundColor = Color.White;

                // The first column holds the column name and is made read-only so it cannot be
                // edited in the grid.
                DataGridColumnStyle cm = dg_DrillDown.TableStyles[0].GridColumnStyles[0];

                cm.ReadOnly = true; // set first column readonly

                DataGridColumnStyle cm1 = dg_DrillDown.TableStyles[0].GridColumnStyles[1];
                // The operator columns are narrow and the value columns wider.
                cm1.Width = 45;
                DataGridColumnStyle cm2 = dg_DrillDown.TableStyles[0].GridColumnStyles[2];
                cm2.Width = 75;
                DataGridColumnStyle cm3 = dg_DrillDown.TableStyles[0].GridColumnStyles[3];
                cm3.Width = 45;
                DataGridColumnStyle cm4 = dg_DrillDown.TableStyles[0].GridColumnStyles[4];
                cm4.Width = 75;
                DataGridColumnStyle cm5 = dg_DrillDown.TableStyles[0].GridColumnStyles[5];
                // A width of zero hides columns 5 to 9, which are database, table, data type,
                // control type and original column. They stay in the table, where Get_DDQueryPart
                // reads them by index.
                cm5.Width = 0;
                DataGridColumnStyle cm6 = dg_DrillDown.TableStyles[0].GridColumnStyles[6];
                cm6.Width = 0;
                DataGridColumnStyle cm7 = dg_DrillDown.TableStyles[0].GridColumnStyles[7];
                cm7.Width = 0;
                DataGridColumnStyle cm8 = dg_DrillDown.TableStyles[0].GridColumnStyles[8];
                cm8.Width = 0;
                DataGridColumnStyle cm9 = dg_DrillDown.TableStyles[0].GridColumnStyles[9];
                cm9.Width = 0;
            }
        }
        /// <summary>
        /// Builds the same ten-column layout for dg_LTJ once. It uses 35-pixel operator columns and
        /// makes no clone.
        /// </summary>
        private void CreateDataTable_LTJ()
        {
            if (Dt_LTJ == null)
            {
                Dt_LTJ = new DataTable();
                Dt_LTJ.Columns.Add("Column Name");
                Dt_LTJ.Columns.Add("Opr 1");
                Dt_LTJ.Columns.Add("From Val");
                Dt_LTJ.Columns.Add("Opr 2");
                Dt_LTJ.Columns.Add("To Val");
                Dt_LTJ.Columns.Add("Database");
                Dt_LTJ.Columns.Add("Table");
                Dt_LTJ.Columns.Add("DataType");
                Dt_LTJ.Columns.Add("ControlType");
                Dt_LTJ.Columns.Add("Original_Column");

                // Binding comes before the style is added, and the style is added before its
                // column styles are read, the same order as in CreateDataTable.
                dg_LTJ.DataSource = Dt_LTJ;
                DataGridTableStyle ts = new DataGridTableStyle();
                ts.MappingName = Dt_LTJ.TableName;

                dg_LTJ.TableStyles.Add(ts);

                ts.PreferredRowHeight = 22;
                dg_LTJ.BackgroundColor = Color.White;

                DataGridColumnStyle cm = dg_LTJ.TableStyles[0].GridColumnStyles[0];

                cm.ReadOnly = true; // set first column readonly

                DataGridColumnStyle cm1 = dg_LTJ.TableStyles[0].GridColumnStyles[1];
                cm1.Width = 35;
                DataGridColumnStyle cm2 = dg_LTJ.TableStyles[0].GridColumnStyles[2];
                cm2.Width = 75;
                DataGridColumnStyle cm3 = dg_LTJ.TableStyles[0].GridColumnStyles[3];
                cm3.Width = 35;
                DataGridColumnStyle cm4 = dg_LTJ.TableStyles[0].GridColumnStyles[4];
                cm4.Width = 75;
                DataGridColumnStyle cm5 = dg_LTJ.TableStyles[0].GridColumnStyles[5];
                // Columns 5 to 9 are hidden with a width of zero, as in the drill-down grid.
                cm5.Width = 0;
                DataGridColumnStyle cm6 = dg_LTJ.TableStyles[0].GridColumnStyles[6];
                cm6.Width = 0;
                DataGridColumnStyle cm7 = dg_LTJ.TableStyles[0].GridColumnStyles[7];
                cm7.Width = 0;
                DataGridColumnStyle cm8 = dg_LTJ.TableStyles[0].GridColumnStyles[8];
                cm8.Width = 0;
                DataGridColumnStyle cm9 = dg_LTJ.TableStyles[0].GridColumnStyles[9];
                cm9.Width = 0;
            }
        }
        /// <summary>
        /// A click on the value tree makes sure the drill-down table exists before anything else
        /// uses it.
        /// </summary>
        private void tvw_SgmtValue_Click(object sender, EventArgs e)
        {
            CreateDataTable();
        }

        /// <summary>
        /// Stores the clicked node's data type in str_NodeDataType. btn_SgmtValCount_Click reads it
        /// later to choose money, text or numeric handling.
        /// </summary>
        private void tvw_SgmtValue_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            str_NodeDataType = e.Node.Tag.ToString().ToUpper().Trim();

            // The search starts at index 1, so the type begins two characters after the first "@_"
            // that comes after the first character.
            int iIndex = str_NodeDataType.IndexOf("@_", 1) + 2;

            // The type runs up to the next underscore. For example, the tag "X1@_DATETIME_5" gives
            // iIndex 4 and the next "_" at 12, so the type is "DATETIME".
            str_NodeDataType = str_NodeDataType.Substring(iIndex, (str_NodeDataType.IndexOf("_", iIndex) - iIndex));

            // Exactly one of the two groups is left visible. The count handler uses this to decide
            // between date and value criteria.
            if (str_NodeDataType == "SMALLDATETIME" || str_NodeDataType == "DATETIME")
            {
                grp_SgmtValDate.Visible = true;
                grp_SgmtValueFields.Visible = false;
            }
            else
            {
                grp_SgmtValueFields.Visible = true;
                grp_SgmtValDate.Visible = false;
            }
        }
	}
}
