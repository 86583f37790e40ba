/*
 * Turns the rows of the dg_VCC grid into SQL text that filters MR_SEGMENTATION by code and data
 * value: a table list that joins one extra copy of the table per row on AR_URN, followed by a
 * WHERE clause. For each row, Get_vccWhere reads a code, one or two operator/value pairs and a SQL
 * type name. It picks a clause shape by type family (numeric, text, date or bit) and by whether a
 * value is the word NULL. Three static helpers shape the grid values: SqlComparison lets only
 * listed operators through, SqlNumber emits a bare number or a quoted string, and EscapeSqlText
 * doubles apostrophes for quoted text. Each clause is appended with a trailing and, which the last
 * step cuts off before wrapping everything in WHERE (...); only locals are used, so calls share no
 * state.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace ElleDex
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{

		#region "Get_vccWhere"

		/// <summary>
		/// Prepares a value for use inside a SQL string literal by converting it to text, trimming
		/// it and doubling each apostrophe, so it's becomes it''s. Callers write the surrounding
		/// quotes themselves, as the text clauses do with '...'.
		/// </summary>
		private static string EscapeSqlText(object value)
		{
			// Convert.ToString returns an empty string for a null object, so a null cell yields an
			// empty literal here rather than an exception.
			return Convert.ToString(value).Trim().Replace("'", "''");
		}

		/// <summary>
		/// Renders a grid value as the operand of CONVERT in numeric and bit clauses. Text that
		/// parses as a decimal is emitted bare; anything else is emitted as a quoted string with
		/// apostrophes doubled.
		/// </summary>
		private static string SqlNumber(object value)
		{
			decimal number;
			string text = Convert.ToString(value).Trim();
			// NumberStyles.Float allows surrounding spaces, a leading sign, a decimal point and an
			// exponent, but not thousands separators, and the invariant culture fixes the
			// separator as a period. So -2.5 and 1e3 parse, while 1,000 fails and takes the quoted
			// path.
			if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				// Formatting with the invariant culture keeps the period separator whatever the
				// machine's culture is. Decimal keeps the parsed scale, so 1.50 comes out as 1.50
				// and 1e3 as 1000.
				return number.ToString(CultureInfo.InvariantCulture);
			}
			// Non-numeric input such as abc becomes 'abc', leaving it to SQL Server's CONVERT to
			// accept or reject the text for the target type. An empty cell becomes ''.
			return "'" + text.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Whitelists the operator taken from the grid, so that only one of the tokens listed below
		/// is ever placed between Data and the CONVERT call.
		/// </summary>
		private static string SqlComparison(object value)
		{
			// Splitting with a null separator array splits on any whitespace. Rejoining with
			// single spaces and upper-casing lets input such as " not   like " match NOT LIKE, and
			// like match LIKE.
			string op = string.Join(" ", Convert.ToString(value).Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToUpperInvariant();
			switch (op)
			{
				case "=":
				case "<>":
				case "!=":
				case "<":
				case ">":
				case "<=":
				case ">=":
				case "!<":
				case "!>":
				case "LIKE":
				case "NOT LIKE":
					// The normalized form is returned, so the SQL gets NOT LIKE even when the grid
					// held mixed case or extra spaces.
					return op;
			}
			// Any other token aborts the whole build with this exception, including an empty cell,
			// == or a typo. Get_vccWhere does not catch it, so it reaches whoever called that
			// method.
			throw new ArgumentException("Unsupported comparison operator: " + op);
		}

		/// <summary>
		/// Returns either an empty string or the table list followed by " WHERE (...)". The table
		/// list carries no FROM keyword, so the caller supplies whatever precedes it. Per row, cell
		/// index 0 holds the code text, 1 and 2 the first operator and value, 3 and 4 the second
		/// operator and value, and 7 the SQL type name.
		/// </summary>
		private string Get_vccWhere()
		{
			int intCur = 0;
			string str_vcCode = "";
			// Collects one parenthesised clause per qualifying row. Each clause is followed by and
			// until the trailing one is removed at the end.
			string str_vcWhere = "";

            // Hold the two halves of a row's condition in the branches where a value may be NULL.
            // Each half is built on its own and the two are joined when the branch ends.
            string str_vcFrom1 = "";
            string str_vcFrom2 = "";

			// Scratch holders for a value after upper-casing, or for dates after hyphens are
			// removed. The second one holds the second date value when both are needed in one
			// clause.
			string str_vcFld2 = "";
			string str_vcFld21 = "";

			// The row count comes from the DataTable behind the grid, so DataSource must be a
			// DataTable. Any other type makes the cast throw InvalidCastException, and a null
			// source throws NullReferenceException when Rows is read.
			int intTotal = ((DataTable)dg_VCC.DataSource).Rows.Count;

			// Bit values after TRUE or FALSE has been mapped to 1 or 0.
			string str_vcWhr_1 = "";
            string str_vcWhr_2 = "";

			// Starts the table list with the fully qualified table, which is the name row 0's
			// clauses refer to. Each later row adds a joined copy.
			string str_vcFromAlias = BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION";
			// Holds the current row number as text. It is set only when intCur > 0 and read only
			// in branches guarded by intCur > 0, so it always matches the row being processed.
			string str_Index = "";

			// Rows are handled one at a time in grid order. A row whose filled cells fit neither
			// branch below, or whose type matches none of the listed families, still adds a join
			// but no condition.
			for (intCur = 0; intCur <= intTotal - 1; intCur++)
			{
				if ((intCur > 0)) 
                {
					str_Index = Convert.ToString(intCur);
					// Joins another copy of the table on AR_URN for each row after the first, so
					// each row can test its own Code/Data pair for the same AR_URN. With three
					// rows the list is the base table, INNER JOIN ... AS MR_Segmentation_1 ON ...,
					// then INNER JOIN ... AS MR_Segmentation_2 ON .... The join is added before
					// the row's cells are checked.
					str_vcFromAlias = str_vcFromAlias + " INNER JOIN " + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION AS MR_Segmentation_" + str_Index + " ON " + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.AR_URN = MR_SEGMENTATION_" + str_Index + ".AR_URN";
				}

                // Each row builds its own fragments; a NULL value with an operator other than =
                // or <> leaves them empty.
                str_vcFrom1 = "";
                str_vcFrom2 = "";

                // The code cell is upper-cased, so the value compared with Code is in upper case.
                string strval = dg_VCC[intCur, 0].ToString().Trim().ToUpper();
                // The code is the text before the first space: X1 Some label gives X1. Trimming
                // removes any leading space first. A cell with no space makes IndexOf return -1,
                // and Substring then throws ArgumentOutOfRangeException.
                int intPosition = strval.IndexOf(" ", 0);
                string vccstr = strval.Substring(0, intPosition);

                // The code sits inside a quoted literal, so its apostrophes are doubled. It is
                // reused in every clause this row builds.
                str_vcCode = vccstr.Replace("'", "''");

                // The type name chooses the clause family and is also written into CONVERT(type,
                // ...). It reaches the SQL only after matching one of the fixed name lists below.
                string vcctype = dg_VCC[intCur, 7].ToString().Trim().ToUpper();


                // Both operator/value pairs are filled, so the row gets two conditions on the same
                // alias, ANDed together. For example, >= 10 and < 20 on an INT type select Data
                // from 10 up to but not including 20.
                if (dg_VCC[intCur, 1].ToString().Trim() != "" && dg_VCC[intCur, 2].ToString().Trim() != "" && dg_VCC[intCur, 3].ToString().Trim() != "" && dg_VCC[intCur, 4].ToString().Trim() != "")
                {
                    //'Numeric

                    if (vcctype == "BIGINT" || vcctype == "DECIMAL" || vcctype == "FLOAT" || vcctype == "INT" || vcctype == "MONEY" || vcctype == "NUMERIC" || vcctype == "SMALLINT" || vcctype == "SMALLMONEY")
                    {
                        // Numeric with two pairs: if either value is the word NULL in any case,
                        // each half is built separately so that NULL can become an IS NULL test.
                        // Otherwise both comparisons are written as one clause further down.
                        if (dg_VCC[intCur, 2].ToString().Trim().ToUpper() == "NULL" || dg_VCC[intCur, 4].ToString().Trim().ToUpper() == "NULL")
                        {
                            // Only = and <> have a NULL meaning here. = gives Data IS NULL and <>
                            // gives NOT Data IS NULL. Any other operator paired with NULL leaves
                            // this half empty, and SqlComparison is never called for it.
                            str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim().ToUpper();
                            if (str_vcFld2 == "NULL")
                            {
                                // The operator is only trimmed here, not normalized, so it must be
                                // exactly = or <> to take these paths.
                                if (dg_VCC[intCur, 1].ToString().Trim() == "=")
                                {
                                    // Later rows refer to their own alias. Row 0 uses the fully
                                    // qualified table name, matching how the table list was built.
                                    if (intCur > 0)
                                    {
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                    }
                                    else
                                    {
                                        // Row 0 produces ((db.dbo.MR_SEGMENTATION.Code = 'X1') and
                                        // (db.dbo.MR_SEGMENTATION.Data IS NULL)), where db stands
                                        // for BusinessLayer.str_Database.
                                        str_vcFrom1 = "((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                    }
                                }
                                else if (dg_VCC[intCur, 1].ToString().Trim() == "<>")
                                {
                                    if (intCur > 0)
                                    {
                                        // Uses NOT ... IS NULL rather than <> NULL. Under standard
                                        // SQL NULL rules, Data <> NULL is not true for any row.
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                    }
                                    else
                                    {
                                        str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                    }
                                }
                            }
                            else
                            {

                                // A non-NULL first value is compared normally: the operator goes
                                // through SqlComparison and the value through SqlNumber. So 7
                                // renders CONVERT(INT, 7) and 7a renders CONVERT(INT, '7a').
                                if (intCur > 0)
                                {
                                    str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + ")))";
                                }
                                else
                                {
                                    str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + ")))";
                                }

                            }

                            // The second half follows the same rules using operator column 3 and
                            // value column 4, writing into str_vcFrom2.
                            str_vcFld2 = dg_VCC[intCur, 4].ToString().Trim().ToUpper();
                            if (str_vcFld2 == "NULL")
                            {
                                if (dg_VCC[intCur, 3].ToString().Trim() == "=")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                    }
                                    else
                                    {
                                        str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                    }
                                }
                                else if (dg_VCC[intCur, 3].ToString().Trim() == "<>")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                    }
                                    else
                                    {
                                        str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                    }
                                }
                            }
                            else
                            {

                                if (intCur > 0)
                                {
                                    str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 4]) + ")))";
                                }
                                else
                                {
                                    str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 4]) + ")))";
                                }

                            }
                            // Each half gets its own parentheses and the two are ANDed, so both
                            // must hold for the same joined Code/Data row.
                            str_vcWhere = str_vcWhere + " (" + str_vcFrom1 + ") and (" + str_vcFrom2 + ") and ";
                        }
                        else
                        {
                            // Neither value is NULL: both comparisons go into one parenthesised
                            // clause, with the Code test repeated before each Data test.
                            if (intCur > 0)
                            {
                                // Row 1, INT, >= 10 and < 20 gives ((MR_SEGMENTATION_1.Code =
                                // 'X1') and (MR_SEGMENTATION_1.Data >= CONVERT(INT, 10)) and
                                // (MR_SEGMENTATION_1.Code = 'X1') and (MR_SEGMENTATION_1.Data <
                                // CONVERT(INT, 20))) followed by and.
                                str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + "))" + " and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 4]) + ")))" + " and ";
                            }
                            else
                            {
                                // Same shape for row 0, using the fully qualified table name
                                // instead of an alias.
                                str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + "))" + " and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 4]) + ")))" + " and ";
                            }
                        }
                        //'Text

                    }
                    else if (vcctype == "CHAR" || vcctype == "NCHAR" || vcctype == "NTEXT" || vcctype == "NVARCHAR" || vcctype == "TEXT" || vcctype == "VARCHAR")
                    {
                        // Text with two pairs: the per-half NULL handling is entered when the
                        // second value is NULL. A NULL first value with a non-NULL second value
                        // takes the plain branch further down, where it is quoted as the literal
                        // text 'NULL'.
                        if (dg_VCC[intCur, 4].ToString().Trim().ToUpper() == "NULL")
                        {

                            if (dg_VCC[intCur, 2].ToString().Trim().ToUpper() == "NULL" || dg_VCC[intCur, 4].ToString().Trim().ToUpper() == "NULL")
                            {
                                
                                    // First half: NULL with = or <> becomes an IS NULL or NOT ...
                                    // IS NULL test. A literal is quoted and escaped through
                                    // EscapeSqlText rather than passed through SqlNumber.
                                    str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim().ToUpper();
                                    if (str_vcFld2 == "NULL")
                                    {
                                        if (dg_VCC[intCur, 1].ToString().Trim() == "=")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                            }
                                            else
                                            {
                                                str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                            }
                                        }
                                        else if (dg_VCC[intCur, 1].ToString().Trim() == "<>")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                            }
                                            else
                                            {
                                                str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                            }
                                        }
                                    }
                                    else
                                    {

                                        if (intCur > 0)
                                        {
                                            // The literal is single-quoted inside CONVERT, so it's
                                            // under VARCHAR becomes CONVERT(VARCHAR, 'it''s').
                                            // With LIKE, wildcards typed in the grid, such as %,
                                            // reach SQL unchanged because only apostrophes are
                                            // altered.
                                            str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "')))";
                                        }
                                        else
                                        {
                                            str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "')))";
                                        }

                                    }

                                    // On this path the second value is NULL, so this half becomes
                                    // an IS NULL test for =, a NOT ... IS NULL test for <>, or
                                    // stays empty for any other operator.
                                    str_vcFld2 = dg_VCC[intCur, 4].ToString().Trim().ToUpper();
                                    if (str_vcFld2 == "NULL")
                                    {
                                        if (dg_VCC[intCur, 3].ToString().Trim() == "=")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                            }
                                            else
                                            {
                                                str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                            }
                                        }
                                        else if (dg_VCC[intCur, 3].ToString().Trim() == "<>")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                            }
                                            else
                                            {
                                                str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                            }
                                        }
                                    }
                                    else
                                    {

                                        if (intCur > 0)
                                        {
                                            str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "')))";
                                        }
                                        else
                                        {
                                            str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "')))";
                                        }

                                    }
                                    // Both halves are appended as separate parenthesised groups,
                                    // as in the numeric branch.
                                    str_vcWhere = str_vcWhere + " (" + str_vcFrom1 + ") and (" + str_vcFrom2 + ") and ";
                                
                            }
                            else
                            {
                                if (intCur > 0)
                                {
                                    str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))" + " and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "'))) and ";
                                }
                                else
                                {
                                    str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))" + " and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "'))) and ";
                                }
                            }
                        }
                        else
                        {
                            // The second value is not NULL: both comparisons are written with
                            // quoted, escaped literals in a single clause.
                            if (intCur > 0)
                            {
                                str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))" + " and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "'))) and ";
                            }
                            else
                            {
                                // Row 0 form of the same two-comparison clause, using the fully
                                // qualified table name.
                                str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))" + " and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 4]) + "'))) and ";
                            }
                        }
                        //'Date
                    }
                    else if (vcctype == "SMALLDATETIME" || vcctype == "DATETIME")
                    {
                        // Dates with two pairs follow the text layout: the per-half path is taken
                        // when the second value is NULL, and the plain two-comparison path
                        // otherwise.
                        if (dg_VCC[intCur, 4].ToString().Trim().ToUpper() == "NULL")
                        {

                            if (dg_VCC[intCur, 2].ToString().Trim().ToUpper() == "NULL" || dg_VCC[intCur, 4].ToString().Trim().ToUpper() == "NULL")
                            {
                                
                                    str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim().ToUpper();
                                    if (str_vcFld2 == "NULL")
                                    {
                                        if (dg_VCC[intCur, 1].ToString().Trim() == "=")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                            }
                                            else
                                            {
                                                str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                            }
                                        }
                                        else if (dg_VCC[intCur, 1].ToString().Trim() == "<>")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                            }
                                            else
                                            {
                                                str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Removing hyphens turns a value typed as yyyy-mm-dd into
                                        // yyyymmdd, which SQL Server's CONVERT to DATETIME reads
                                        // the same way under any language or DATEFORMAT setting. A
                                        // trailing time such as hh:mm:ss is kept. Other layouts,
                                        // such as ones with slashes, keep their separators and
                                        // depend on server settings. Apostrophes are doubled
                                        // because the value is quoted.
                                        str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim();
                                        str_vcFld2 = str_vcFld2.Replace("-", "").Replace("'", "''");

                                        if (intCur > 0)
                                        {
                                            str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "')))";
                                        }
                                        else
                                        {
                                            str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "')))";
                                        }
                                    }

                                    // The second half reuses str_vcFld2 because the first half's
                                    // text has already been placed into str_vcFrom1.
                                    str_vcFld2 = dg_VCC[intCur, 4].ToString().Trim().ToUpper();
                                    if (str_vcFld2 == "NULL")
                                    {
                                        if (dg_VCC[intCur, 3].ToString().Trim() == "=")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                            }
                                            else
                                            {
                                                str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                            }
                                        }
                                        else if (dg_VCC[intCur, 3].ToString().Trim() == "<>")
                                        {
                                            if (intCur > 0)
                                            {
                                                str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                            }
                                            else
                                            {
                                                str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                            }
                                        }
                                    }
                                    else
                                    {

                                        // Same hyphen removal and escaping for the second value,
                                        // compared with column 3's operator.
                                        str_vcFld2 = dg_VCC[intCur, 4].ToString().Trim();
                                        str_vcFld2 = str_vcFld2.Replace("-", "").Replace("'", "''");

                                        if (intCur > 0)
                                        {
                                            str_vcFrom2 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "')))";
                                        }
                                        else
                                        {
                                            str_vcFrom2 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "')))";
                                        }
                                    }
                                    // Joins the two date halves in their own parentheses, as the
                                    // numeric and text branches do.
                                    str_vcWhere = str_vcWhere + " (" + str_vcFrom1 + ") and (" + str_vcFrom2 + ") and ";
                                
                            }
                            else
                            {
                                // Both values are cleaned into separate variables because one
                                // clause needs them together.
                                str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim();
                                str_vcFld2 = str_vcFld2.Replace("-", "").Replace("'", "''");
                                str_vcFld21 = dg_VCC[intCur, 4].ToString().Trim();
                                str_vcFld21 = str_vcFld21.Replace("-", "").Replace("'", "''");

                                if (intCur > 0)
                                {
                                    str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "'))" + " and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld21 + "'))) and ";
                                }
                                else
                                {
                                    str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "'))" + " and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld21 + "'))) and ";
                                }
                            }
                        }
                        else
                        {

                            // Second value not NULL: both date values are cleaned into separate
                            // variables and used in one clause.
                            str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim();
                            str_vcFld2 = str_vcFld2.Replace("-", "").Replace("'", "''");
                            str_vcFld21 = dg_VCC[intCur, 4].ToString().Trim();
                            str_vcFld21 = str_vcFld21.Replace("-", "").Replace("'", "''");

                            if (intCur > 0)
                            {
                                // For row 1, DATETIME, with >= and < and values typed as
                                // yyyy-mm-dd, each becomes CONVERT(DATETIME, 'yyyymmdd'), giving a
                                // date range on the same joined row.
                                str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "'))" + " and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld21 + "'))) and ";
                            }
                            else
                            {
                                str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + str_vcFld2 + "'))" + " and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", '" + str_vcFld21 + "'))) and ";
                            }
                        }

                        //'Bit
                    }
                    else if (vcctype == "BIT")
                    {
                        // Bit values: TRUE and FALSE in any case become 1 and 0. Anything else
                        // passes on as typed, so 1 stays 1 and yes is later quoted by SqlNumber as
                        // 'yes'. The word NULL gets no IS NULL handling for bit types and ends up
                        // as 'NULL'.
                        str_vcWhr_1 = dg_VCC[intCur, 2].ToString().Trim();
                        if (str_vcWhr_1.ToUpper() == "TRUE")
                        {
                            str_vcWhr_1 = "1";
                        }
                        else if (str_vcWhr_1.ToUpper() == "FALSE")
                        {
                            str_vcWhr_1 = "0";
                        }
                        // The second bit value is mapped in the same way.
                        str_vcWhr_2 = dg_VCC[intCur, 4].ToString().Trim();
                        if (str_vcWhr_2.ToUpper() == "TRUE")
                        {
                            str_vcWhr_2 = "1";
                        }
                        else if (str_vcWhr_2.ToUpper() == "FALSE")
                        {
                            str_vcWhr_2 = "0";
                        }

                        if (intCur > 0)
                        {
                            // Row 1 with = TRUE and <> FALSE gives ((MR_SEGMENTATION_1.Code =
                            // 'X1') and (MR_SEGMENTATION_1.Data = CONVERT(BIT, 1)) and
                            // (MR_SEGMENTATION_1.Code = 'X1') and (MR_SEGMENTATION_1.Data <>
                            // CONVERT(BIT, 0))) followed by and.
                            str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_1) + ")) and (MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_2) + "))) and ";
                        }
                        else
                        {
                            str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_1) + ")) and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 3]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_2) + "))) and ";
                        }
                    }
                }
                else if (dg_VCC[intCur, 1].ToString().Trim() != "" && dg_VCC[intCur, 2].ToString().Trim() != "" && dg_VCC[intCur, 3].ToString().Trim() == "" && dg_VCC[intCur, 4].ToString().Trim() == "") 
                {
                    //'Numeric

                    if (vcctype == "BIGINT" || vcctype == "DECIMAL" || vcctype == "FLOAT" || vcctype == "INT" || vcctype == "MONEY" || vcctype == "NUMERIC" || vcctype == "SMALLINT" || vcctype == "SMALLMONEY") 
                    {
                        // Single-pair branch, reached when columns 1 and 2 are filled and columns
                        // 3 and 4 are empty. A numeric NULL value becomes an IS NULL test; any
                        // other value becomes one comparison.
                        if (dg_VCC[intCur, 2].ToString().Trim().ToUpper() == "NULL") 
                        {
                            // With = the clause tests Data IS NULL, and with <> it tests NOT Data
                            // IS NULL. Any other operator leaves str_vcFrom1 as the empty string
                            // it was reset to for this row.
                            str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim().ToUpper();
                            if (str_vcFld2 == "NULL")
                            {
                                if (dg_VCC[intCur, 1].ToString().Trim() == "=")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                    }
                                    else
                                    {
                                        str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                    }
                                }
                                else if (dg_VCC[intCur, 1].ToString().Trim() == "<>")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                    }
                                    else
                                    {
                                        str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                    }
                                }
                            }
                            else
                            {

                                if (intCur > 0)
                                {
                                    str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + ")))";
                                }
                                else
                                {
                                    str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + ")))";
                                }

                            }

                            // Only one half exists here, so a single parenthesised group is
                            // appended.
                            str_vcWhere = str_vcWhere + " (" + str_vcFrom1 + ") and ";
                        }
                        else
                        {
                            if (intCur > 0)
                            {
                                // Row 2, DECIMAL, > 3.5 gives ((MR_SEGMENTATION_2.Code = 'X1') and
                                // (MR_SEGMENTATION_2.Data > CONVERT(DECIMAL, 3.5))) followed by
                                // and.
                                str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + "))) and ";
                            }
                            else
                            {
                                str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(dg_VCC[intCur, 2]) + "))) and ";
                            }
                        }

                        //'Text

                    }
                    else if (vcctype == "CHAR" || vcctype == "NCHAR" || vcctype == "NTEXT" || vcctype == "NVARCHAR" || vcctype == "TEXT" || vcctype == "VARCHAR") 
                    {
                        // Text with a single pair: NULL with = or <> becomes an IS NULL test. Any
                        // other value is compared as a quoted, escaped literal.
                        if (dg_VCC[intCur, 2].ToString().Trim().ToUpper() == "NULL") 
                        {
                            str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim().ToUpper();
                            if (str_vcFld2 == "NULL")
                            {
                                if (dg_VCC[intCur, 1].ToString().Trim() == "=")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))";
                                    }
                                    else
                                    {
                                        str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))";
                                    }
                                }
                                else if (dg_VCC[intCur, 1].ToString().Trim() == "<>")
                                {
                                    if (intCur > 0)
                                    {
                                        str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') " + "and ((NOT (MR_SEGMENTATION_" + str_Index + ".Data IS NULL))))";
                                    }
                                    else
                                    {
                                        str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') " + "and ((NOT (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data IS NULL))))";
                                    }
                                }
                            }
                            else
                            {

                                if (intCur > 0)
                                {
                                    // With LIKE and the value AB% on VARCHAR, this gives Data LIKE
                                    // CONVERT(VARCHAR, 'AB%'), matching data that starts with AB.
                                    str_vcFrom1 = " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "')))";
                                }
                                else
                                {
                                    str_vcFrom1 = " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "')))";
                                }

                            }

                            // Appends the single text half as one parenthesised group.
                            str_vcWhere = str_vcWhere + " (" + str_vcFrom1 + ") and ";
                        }
                        else
                        {
                            if (intCur > 0)
                            {
                                // A non-NULL text value is written straight into the accumulator
                                // without going through str_vcFrom1.
                                str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))) and ";
                            }
                            else
                            {
                                str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", '" + EscapeSqlText(dg_VCC[intCur, 2]) + "'))) and ";
                            }
                        }
                        //'Date

                    }
                    else if (vcctype == "SMALLDATETIME" || vcctype == "DATETIME") 
                    {
                        // Dates with a single pair have no NULL check. The value is cleaned as in
                        // the two-pair branch, with hyphens removed and apostrophes doubled.
                        str_vcFld2 = dg_VCC[intCur, 2].ToString().Trim();
                        str_vcFld2 = str_vcFld2.Replace("-", "").Replace("'", "''");

                        if (intCur > 0)
                        {
                            // The target type is written as DATETIME even when column 7 says
                            // SMALLDATETIME, whereas the other branches insert vcctype.
                            str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(DATETIME, '" + str_vcFld2 + "'))) and ";
                        }
                        else
                        {
                            str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(DATETIME, '" + str_vcFld2 + "'))) and ";
                        }

                        //'Bit

                    }
                    else if (vcctype == "BIT") 
                    {
                        // Bit with a single pair: TRUE and FALSE map to 1 and 0 as in the two-pair
                        // branch, and other text goes through SqlNumber.
                        str_vcWhr_1 = dg_VCC[intCur, 2].ToString().Trim();
                        if (str_vcWhr_1.ToUpper() == "TRUE")
                        {
                            str_vcWhr_1 = "1";
                        }
                        else if (str_vcWhr_1.ToUpper() == "FALSE")
                        {
                            str_vcWhr_1 = "0";
                        }

                        if (intCur > 0)
                        {
                            // This branch ends its clause with upper-case AND. It is the same
                            // length as and, so the final four-character cut works for either.
                            str_vcWhere = str_vcWhere + " ((MR_SEGMENTATION_" + str_Index + ".Code = '" + str_vcCode + "') and (MR_SEGMENTATION_" + str_Index + ".Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_1) + "))) AND ";
                        }
                        else
                        {
                            str_vcWhere = str_vcWhere + " ((" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Code = '" + str_vcCode + "') and (" + BusinessLayer.str_Database + ".dbo.MR_SEGMENTATION.Data  " + SqlComparison(dg_VCC[intCur, 1]) + " CONVERT(" + vcctype + ", " + SqlNumber(str_vcWhr_1) + "))) AND ";
                        }
                    }
                }
            }

            // A whitespace-only accumulator means no row produced a condition. In that case the
            // method returns an empty string, and the joined table list is dropped with it.
            if (str_vcWhere.Trim() != "")
            {
                // TrimStart removes the leading space of the first clause and leaves the trailing
                // text untouched.
                str_vcWhere = str_vcWhere.TrimStart();
                // Every clause ends with and or AND plus a space, so after TrimStart the last four
                // characters are that word and its space. For one clause ((X)) and, cutting four
                // characters leaves ((X)) with a trailing space, giving WHERE (((X)) ) before the
                // replacements below.
                str_vcWhere = " WHERE (" + str_vcWhere.Substring(0, (str_vcWhere.Length - 4)) + ")";
                // Collapses the ( ( left wherever " (" was joined to a half that begins " ((" in
                // the per-half branches.
                str_vcWhere = str_vcWhere.Replace("( (", "((");
                // Removes spaces before closing parentheses, including the one left by the cut, so
                // WHERE (((X)) ) becomes WHERE (((X))).
                str_vcWhere = str_vcWhere.Replace(") )", "))");
                // Prefixes the table list, so the text reads: base table, its INNER JOINs, then
                // WHERE (...).
                str_vcWhere = str_vcFromAlias + str_vcWhere;
            }

            // Returns an empty string when the grid has no rows or no row produced a condition.
            return str_vcWhere;
        }
        #endregion

    }
}
