using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.ApplicationBlocks.Data;
using ADOX;

namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
        /// <summary>
        /// Counts the distinct URNs that the VCC criteria select and shows the total in
        /// txt_vccCount. Both statements it runs against #vccCount are also stored in
        /// #UnsavedQueries as steps 1 and 2 of a new SEL batch. Every call goes through
        /// DatabaseLayer.con, which matters because #vccCount is a session temporary table.
        /// </summary>
        private void VCC_Query()
        {
            SqlDataReader dr;
            string strQuery = "";
            string sqlQuery = "";
            //To retrieve the count of records
            string MRTableName;
            // The database name from BusinessLayer.str_Database and the dbo schema qualify the
            // AR_URN column. The text returned by Get_vccWhere follows FROM, so it has to supply
            // the source tables and any filter.
            MRTableName = BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION";

            // Selflag ends as 1 when #vccCount is missing after the SELECT INTO, and as 0 when the
            // table was created.
            int Selflag=0;
            int countFlag = 0;

            //Removing the temporary table if it exists
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#vccCount',N'U') IS NOT NULL drop table #vccCount");

            //To get the next batch number
            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+1, 1) as BS FROM [#UnsavedQueries] WHERE (SECTION = 'SEL')"));

            // The drop statement is stored as the batch's first entry, with 1 in the fourth
            // column; the SELECT INTO below gets 2. BusinessLayer.b is the MAX(Batch)+1 found
            // above, so with SEL batches up to 4 it is 5, and with none it is 1.
            sqlQuery = "IF OBJECT_ID (N'tempdb.dbo.#vccCount',N'U') IS NOT NULL drop table #vccCount";
            // Each single quote becomes the literal text CHAR(39), so the statement can sit inside
            // the quoted last value of the INSERT. For example, N'U' is stored as
            // NCHAR(39)UCHAR(39).
            sqlQuery = sqlQuery.Replace("'", "CHAR(39)");
            sqlQuery = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'SEL', 'VCC', 1, '', '" + sqlQuery + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sqlQuery);

            // To create a temporary table as selected fields
            strQuery = "SELECT DISTINCT " + MRTableName + ".AR_URN AS URN INTO #vccCount FROM " + Get_vccWhere();
            // A combination that gives no valid condition leaves no #vccCount, and is told below.
            try { SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, strQuery); }
            catch (SqlException) { }

            // The SELECT INTO is stored even when it failed above, because the exception is
            // swallowed before this step.
            sqlQuery = strQuery.Replace("'", "CHAR(39)");
            sqlQuery = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'SEL', 'VCC', 2, '', '" + sqlQuery + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sqlQuery);

            Selflag = 0;
            // The T-SQL yields 0 when #vccCount exists and 1 when it does not. This existence
            // check is how a failed SELECT INTO is detected. It only works because #vccCount lives
            // on the same connection's session as the statement that made it.
            Selflag = Convert.ToInt16(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "DECLARE @b int IF OBJECT_ID (N'tempdb.dbo.#vccCount',N'U') IS NOT NULL  SET @b = 0 ELSE SET @b = 1 SELECT @b"));

            //To validate the evaluation of selection criteria
            if (Selflag == 1)
            {
                MessageBox.Show("Please check your selection criteria as they cannot be evaluated.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here leaves txt_vccCount showing whatever it held before.
                return;
            }

            //to count the number of record
            countFlag = 0;
            // COUNT(*) returns a single row. The loop keeps the last value read, and countFlag
            // stays 0 if no row comes back.
            dr = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) FROM #vccCount");
            while (dr.Read())
            {
                countFlag = dr.GetInt32(0);
            }
            // The reader has to be closed before the shared connection can run another command.
            dr.Close();
            txt_vccCount.Text = BusinessLayer.ConvertToComma(countFlag);
        }
		
        /// <summary>
        /// Builds a WHERE clause from the rows bound to dg_DrillDown. Columns 1 and 2 hold the
        /// first operator and value, and 3 and 4 the second pair. Columns 5, 6 and 9 give the
        /// owner, table and field, and 7 gives the SQL type name. A row adds conditions only when
        /// both pairs are filled, or when only the first pair is. Each row's text ends in " and ",
        /// which is trimmed once at the end.
        /// </summary>
        private string Get_DDWhere()
        {
            int j = 0;
            string owner_name = "";
            string table_name = "";
            string field_name = "";
            string datatype = "";
            string field_criteria1 = "";
            string field_value1 = "";
            string field_criteria2 = "";
            string field_value2 = "";
            string date_value1 = "";
            string date_value2 = "";
            string bit_value1 = "";
            string bit_value2 = "";
            string condition1 = "";
            string condition2 = "";
            string sqlwhere = "";
            bool isNumeric;
            bool isText;
            bool isDate;

            int max;
            // The row count is taken from the bound DataTable. An empty table gives max 0, and the
            // method then returns an empty string.
            max = ((DataTable)dg_DrillDown.DataSource).Rows.Count;

            for (j = 0; j < max; j++)
            {
                // Each row builds its own conditions; a NULL value with an operator other than =
                // or <> leaves them empty.
                condition1 = "";
                condition2 = "";
                table_name = dg_DrillDown[j, 6].ToString().Trim().ToUpper();
                owner_name = dg_DrillDown[j, 5].ToString().Trim().ToUpper();
                field_name = dg_DrillDown[j, 9].ToString().Trim().ToUpper();
                datatype = dg_DrillDown[j, 7].ToString().Trim().ToUpper();
                // The opening parenthesis is closed by the ")" written after each value, so every
                // condition is wrapped. For example, owner DBO, table T, field F, operator > and
                // value 5 give "(DBO.T.F > 5) and ".
                field_name = "(" + owner_name + "." + table_name + "." + field_name;

                field_criteria1 = dg_DrillDown[j, 1].ToString().Trim();
                field_value1 = dg_DrillDown[j, 2].ToString().Trim();
                field_criteria2 = dg_DrillDown[j, 3].ToString().Trim();
                field_value2 = dg_DrillDown[j, 4].ToString().Trim();

                // Type names are compared after Trim and ToUpper. A type in none of these lists,
                // and not BIT, adds no condition.
                isNumeric = datatype == "BIGINT" || datatype == "DECIMAL" || datatype == "FLOAT" || datatype == "INT" || datatype == "MONEY" || datatype == "NUMERIC" || datatype == "SMALLINT" || datatype == "SMALLMONEY";
                isText = datatype == "CHAR" || datatype == "NCHAR" || datatype == "NTEXT" || datatype == "NVARCHAR" || datatype == "TEXT" || datatype == "VARCHAR";
                isDate = datatype == "SMALLDATETIME" || datatype == "DATETIME";

                // With both pairs filled, the two conditions on the same field are ANDed. Numeric
                // and date rows gain an outer pair of parentheses: " ((DBO.T.F > 1) and (DBO.T.F <
                // 9)) and ".
                if (field_criteria1 != "" && field_value1 != "" && field_criteria2 != "" && field_value2 != "")
                {
                    if (isNumeric)
                    {
                        // A NULL value becomes IS NULL for = and IS NOT NULL for <>. Any other
                        // operator leaves that condition empty, so only the bare parenthesis from
                        // field_name remains in the text.
                        if (field_value1.ToUpper() == "NULL" || field_value2.ToUpper() == "NULL")
                        {
                            if (field_value1.ToUpper() == "NULL")
                            {
                                if (field_criteria1 == "=")
                                    condition1 = field_name + " IS " + field_value1;
                                else if (field_criteria1 == "<>")
                                    condition1 = field_name + " IS NOT " + field_value1;
                            }
                            else
                                condition1 = field_name + " " + field_criteria1 + " " + NumberOrText(field_value1);

                            if (field_value2.ToUpper() == "NULL")
                            {
                                if (field_criteria2 == "=")
                                    condition2 = field_name + " IS " + field_value2;
                                else if (field_criteria2 == "<>")
                                    condition2 = field_name + " IS NOT " + field_value2;
                            }
                            else
                                condition2 = field_name + " " + field_criteria2 + " " + NumberOrText(field_value2);

                            sqlwhere = sqlwhere + " (" + condition1 + ") and " + condition2 + ")) and ";
                        }
                        else
                        {
                            sqlwhere = sqlwhere + " (" + field_name + " " + field_criteria1 + " " + NumberOrText(field_value1) + ") and " + field_name + " " + field_criteria2 + " " + NumberOrText(field_value2) + ")) and ";
                        }
                    }
                    else if (isText)
                    {
                        // NULL handling on text applies only when the second value is NULL.
                        // Otherwise both values go through QuoteText and are compared as quoted
                        // strings, including the word NULL.
                        if (field_value2.ToUpper() == "NULL")
                        {
                            if (field_value1.ToUpper() == "NULL")
                            {
                                if (field_criteria1 == "=")
                                    condition1 = field_name + " IS " + field_value1;
                                else if (field_criteria1 == "<>")
                                    condition1 = field_name + " IS NOT " + field_value1;
                            }
                            else
                                condition1 = field_name + " " + field_criteria1 + " '" + QuoteText(field_value1) + "'";

                            if (field_criteria2 == "=")
                                condition2 = field_name + " IS " + field_value2;
                            else if (field_criteria2 == "<>")
                                condition2 = field_name + " IS NOT " + field_value2;

                            sqlwhere = sqlwhere + " " + condition1 + ") and " + condition2 + ") and ";
                        }
                        else
                        {
                            sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " '" + QuoteText(field_value1) + "') and " + field_name + " " + field_criteria2 + " '" + QuoteText(field_value2) + "') and ";
                        }
                    }
                    else if (isDate)
                    {
                        if (field_value2.ToUpper() == "NULL")
                        {
                            if (field_value1.ToUpper() == "NULL")
                            {
                                if (field_criteria1 == "=")
                                    condition1 = field_name + " IS " + field_value1;
                                else if (field_criteria1 == "<>")
                                    condition1 = field_name + " IS NOT " + field_value1;
                            }
                            else
                            {
                                // Hyphens are dropped, so a value typed as yyyy-MM-dd is sent as
                                // the quoted yyyyMMdd.
                                date_value1 = field_value1.Replace("-", "");
                                condition1 = field_name + " " + field_criteria1 + " '" + QuoteText(date_value1) + "'";
                            }

                            if (field_criteria2 == "=")
                                condition2 = field_name + " IS " + field_value2;
                            else if (field_criteria2 == "<>")
                                condition2 = field_name + " IS NOT " + field_value2;

                            sqlwhere = sqlwhere + " (" + condition1 + ") and " + condition2 + ")) and ";
                        }
                        else
                        {
                            date_value1 = field_value1.Replace("-", "");
                            date_value2 = field_value2.Replace("-", "");
                            sqlwhere = sqlwhere + " (" + field_name + " " + field_criteria1 + " '" + QuoteText(date_value1) + "') and " + field_name + " " + field_criteria2 + " '" + QuoteText(date_value2) + "')) and ";
                        }
                    }
                    else if (datatype == "BIT")
                    {
                        // TRUE and FALSE, in any case, become 1 and 0. Any other value is passed
                        // to NumberOrText, which quotes anything non-numeric.
                        bit_value1 = field_value1;
                        if (bit_value1.ToUpper() == "TRUE")
                            bit_value1 = "1";
                        else if (bit_value1.ToUpper() == "FALSE")
                            bit_value1 = "0";

                        bit_value2 = field_value2;
                        if (bit_value2.ToUpper() == "TRUE")
                            bit_value2 = "1";
                        else if (bit_value2.ToUpper() == "FALSE")
                            bit_value2 = "0";

                        sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " " + NumberOrText(bit_value1) + ") and " + field_name + " " + field_criteria2 + " " + NumberOrText(bit_value2) + ") and ";
                    }
                }
                else if (field_criteria1 != "" && field_value1 != "" && field_criteria2 == "" && field_value2 == "")
                {
                    if (isNumeric)
                    {
                        if (field_value1.ToUpper() == "NULL")
                        {
                            if (field_criteria1 == "=")
                                condition1 = field_name + " IS " + field_value1;
                            else if (field_criteria1 == "<>")
                                condition1 = field_name + " IS NOT " + field_value1;

                            sqlwhere = sqlwhere + " " + condition1 + ") and ";
                        }
                        else
                        {
                            sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " " + NumberOrText(field_value1) + ") and ";
                        }
                    }
                    else if (isText)
                    {
                        if (field_value1.ToUpper() == "NULL")
                        {
                            if (field_criteria1 == "=")
                                condition1 = field_name + " IS " + field_value1;
                            else if (field_criteria1 == "<>")
                                condition1 = field_name + " IS NOT " + field_value1;

                            sqlwhere = sqlwhere + " " + condition1 + ") and ";
                        }
                        else
                        {
                            // In this case quotes are removed rather than doubled, so a value like
                            // it's is compared as its.
                            sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " '" + field_value1.Replace("\"", "").Replace("'", "") + "') and ";
                        }
                    }
                    else if (isDate)
                    {
                        // The date-only case has no NULL check, so NULL is compared as the quoted
                        // string 'NULL'.
                        date_value1 = field_value1.Replace("-", "");
                        sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " '" + QuoteText(date_value1) + "') and ";
                    }
                    else if (datatype == "BIT")
                    {
                        bit_value1 = field_value1;
                        if (bit_value1.ToUpper() == "TRUE")
                            bit_value1 = "1";
                        else if (bit_value1.ToUpper() == "FALSE")
                            bit_value1 = "0";

                        sqlwhere = sqlwhere + " " + field_name + " " + field_criteria1 + " " + NumberOrText(bit_value1) + ") AND ";
                    }
                }
            }

            if (sqlwhere.Trim() != "")
            {
                // Cutting the last four characters removes "and " or "AND " and leaves a trailing
                // space. For example, " (DBO.T.F > 5) and " becomes " WHERE ( (DBO.T.F > 5) )".
                sqlwhere = " WHERE (" + sqlwhere.Substring(0, sqlwhere.Length - 4) + ")";
            }
            // These two replacements close the gaps left by the joining, so the example above ends
            // as " WHERE ((DBO.T.F > 5))". On an empty clause they change nothing.
            sqlwhere = sqlwhere.Replace("( (", "((");
            sqlwhere = sqlwhere.Replace(") )", "))");
            return sqlwhere;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal: a'b
        /// becomes a''b.
        /// </summary>
        private static string QuoteText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value unchanged when it parses as a decimal under the invariant culture with
        /// NumberStyles.Float. That style allows surrounding spaces, a sign, a decimal point and an
        /// exponent, but no thousands separator. Anything else is quoted after QuoteText: "1.5e3"
        /// stays as it is, while "1,000", and numbers too large for decimal such as "1e40", are
        /// returned quoted.
        /// </summary>
        internal static string NumberOrText(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return value;
            return "'" + QuoteText(value) + "'";
        }

	}
}
