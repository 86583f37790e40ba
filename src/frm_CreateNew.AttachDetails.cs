/*
 * Builds and runs the criteria grid for attached details, where each row holds one column chosen
 * from the tree together with its aggregation, WHR link, dates, operator, value and display name.
 * Build_ADGrid creates the eleven-column string table and its grid style once, and the other
 * methods then read and write cells by index. Dragging over the grid appends a row for the tree's
 * selected node, taking its names from the DataSet table Tbl_AttachConfig and its SQL data type
 * from Attach_Config. A mouse press stores the hit cell in hitTestGrid and places a combo box or
 * date picker inside that column's edit TextBox. The key handlers later read the same hitTestGrid
 * and str_GridSelect fields to filter typing. The Show Details button runs check_ADGridValidate
 * and calls Display_Details only when no row fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using Microsoft.ApplicationBlocks.Data;


namespace ElleDex
{
    public partial class frm_CreateNew : Form
    {
        #region Header Creation,Validation

        

        /// <summary>
        /// Does work only while Dt_ADetails is null, so later calls keep the rows already added.
        /// Columns.Add with a name only gives string columns. Other methods address cells by
        /// position (0 Column Name, 3 From Date, 4 Operator, 5 To Date, 6 Value, 7 Database, 8 Show
        /// As, 9 Source, 10 Datatype), so adding or reordering columns here shifts every index they
        /// use.
        /// </summary>
        private void Build_ADGrid()
        {
            if (Dt_ADetails == null)
            {
                #region define columns

                Dt_ADetails = new DataTable();
                Dt_ADetails.Columns.Add("Column Name");
                Dt_ADetails.Columns.Add("Aggregation");
                Dt_ADetails.Columns.Add("WHR");
                Dt_ADetails.Columns.Add("From Date");
                Dt_ADetails.Columns.Add("Operator");
                Dt_ADetails.Columns.Add("To Date");
                Dt_ADetails.Columns.Add("Value");
                Dt_ADetails.Columns.Add("Database");
                Dt_ADetails.Columns.Add("Show As");
                Dt_ADetails.Columns.Add("Source");
                Dt_ADetails.Columns.Add("Datatype");

                // The table is bound before the style is added, so the style maps to this table,
                // and the name lookups below expect a column style for each of the eleven columns.
                dg_ADetails.DataSource = Dt_ADetails;
		
                DataGridTableStyle dataGridTableStyle1 = new DataGridTableStyle();
                dataGridTableStyle1.MappingName = Dt_ADetails.TableName;
                dg_ADetails.TableStyles.Add(dataGridTableStyle1);
              
                //Row and columns adjustment
                dataGridTableStyle1.PreferredRowHeight = 24;
                dg_ADetails.BackgroundColor = Color.White;

                // A width of zero hides Database, Source and Datatype on screen, but their values
                // can still be read by index: MouseDown reads column 10 and the validation reads
                // columns 7 and 10.
                DataGridColumnStyle columns = dg_ADetails.TableStyles[0].GridColumnStyles["Column Name"];
                columns.Width = 200;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Aggregation"];
                columns.Width = 70;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["WHR"];
                columns.Width = 50;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["From Date"];
                columns.Width = 85;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Operator"];
                columns.Width = 70;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["To Date"];
                columns.Width = 85;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Value"];
                columns.Width = 60;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Database"];
                columns.Width = 0;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Show As"];
                columns.Width = 160;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Source"];
                columns.Width = 0;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Datatype"];
                columns.Width = 0;

               
                //Alignment
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Column Name"];
                // Only the visible columns are aligned; the three zero-width columns keep their
                // default alignment.
                columns.Alignment = HorizontalAlignment.Left;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Aggregation"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["WHR"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["From Date"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Operator"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["To Date"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Value"];
                columns.Alignment = HorizontalAlignment.Center;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Show As"];
                columns.Alignment = HorizontalAlignment.Left;

                //ReadOnly
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Column Name"];
                // Columns 0 to 5 are read-only, so their values come from the drag or from the
                // combo and picker editors. Value, Database, Show As, Source and Datatype keep
                // their default style settings.
                columns.ReadOnly = true;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Aggregation"];
                columns.ReadOnly = true;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["WHR"];
                columns.ReadOnly = true;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["From Date"];
                columns.ReadOnly = true;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Operator"];
                columns.ReadOnly = true;
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["To Date"];
                columns.ReadOnly = true;

                //Null Value Settig
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Column Name"];
                // An empty NullText makes empty or DBNull cells show blank instead of the grid's
                // default null text.
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Aggregation"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["WHR"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["From Date"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Operator"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["To Date"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Value"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Database"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Show As"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Source"];
                columns.NullText = "";
                columns = dg_ADetails.TableStyles[0].GridColumnStyles["Datatype"];
                columns.NullText = "";

                #endregion

            }
        }
        #endregion


        #region Attach Details Event Area 


        /// <summary>
        /// A new criteria row is added on every drag enter over the grid, using the node selected
        /// in the tree. The node's parent text is the table alias and the node text is the column
        /// name.
        /// </summary>
        private void dg_ADetails_DragEnter(object sender, DragEventArgs e)
        {

            // These values stay empty when no config row matches, and the row is then added with
            // "." as its column name.
            string Destination = "";
            string Table = "";
            string Columns = "";
            ClearAttachDetailBottomFrame();

            // The selected node stands for the dragged item and must have a parent, because the
            // parent's text is used as the table alias in the filter.
            TreeNode DraggedNode = (TreeNode)tvw_ADetails.SelectedNode;
            DataRow Drow = Dt_ADetails.NewRow();
            DataView DvAD = new DataView(Ds.Tables["Tbl_AttachConfig"]);

            // If several config rows match both alias and column name, only the first one in view
            // order is used.
            DvAD.RowFilter = " DbTbl_Alias='" + DraggedNode.Parent.Text.Trim() + "' and Col_Name='" + DraggedNode.Text.Trim() + "'";
            if (DvAD.Count > 0)
            {
                Destination = DvAD[0]["Databases"].ToString().Trim();
                Table = DvAD[0]["Tables"].ToString().Trim();
                Columns = DvAD[0]["Col_Name"].ToString();
            }

            // Column Name and Source both get Table.Column. For example, Tables "Customer" and
            // Col_Name "Name" give "Customer.Name". Show As (8) starts blank, so validation falls
            // back to the part after the dot.
            Drow[0] = Table + "." + Columns;
            Drow[1] = "";
            Drow[2] = "";
            Drow[3] = "";
            Drow[4] = "";
            Drow[5] = "";
            Drow[6] = "";
            Drow[7] = Destination;
            Drow[8] = "";
            Drow[9] = Table + "." + Columns;
            // The query is parameterized on the alias and the column name, and the database name
            // comes from BusinessLayer.str_Database. The stored type in column 10 later decides
            // which combo items MouseDown offers and which rules check_ADGridValidate applies.
            Drow[10] = SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT Data_Type FROM " + BusinessLayer.str_Database + ".dbo.Attach_Config WHERE ((DbTbl_Alias = @DbTbl_Alias) AND (Col_Name = @Col_Name))",
                new SqlParameter("@DbTbl_Alias", DraggedNode.Parent.Text.Trim()),
                new SqlParameter("@Col_Name", DraggedNode.Text.Trim()));
            // Rebinding shows the new row, and enabling the button allows validation to run.
            Dt_ADetails.Rows.Add(Drow);
            dg_ADetails.DataSource = Dt_ADetails;
            this.btn_ShowDetails.Enabled = true;
        }

        /// <summary>
        /// Returns true when Tbl_AttachConfig has at least one row whose Databases, Tables and
        /// Columns fields equal the three arguments. TView refers to the same view as the DV field,
        /// so the filter set on TView is what DV.Count reflects. DV is replaced with a fresh view
        /// on each call.
        /// </summary>
        private bool Check_ValidColumn(string str_Database, string str_Table, string str_Col)
        {
            bool bl_Fnd = false;
            DV = new DataView(Ds.Tables["Tbl_AttachConfig"]);
            DataView TView = DV;
            string[] str =new string[7];
            str[0]="Databases ='";
            str[1]=str_Database;
            str[2]="' and Tables ='";
            str[3]=str_Table;
            str[4]="' and Columns='";
            str[5]=str_Col;
            str[6]="'";
            // The pieces join into a filter such as Databases ='D1' and Tables ='T1' and
            // Columns='C1'.
            string sstr= string.Concat(str);
            TView.RowFilter = sstr;

            if (DV.Count > 0)
            {
                bl_Fnd = true;
            }

            return bl_Fnd;
        }

        /// <summary>
        /// Every press creates a new ComboBox in the cmb field and saves the hit cell in
        /// hitTestGrid, which the key handlers read later. Presses outside a cell return straight
        /// after the bottom frame is cleared. An editor appears only for columns 1 to 5 of an
        /// existing row, and it sits inside that column's edit TextBox so that it lies over the
        /// cell.
        /// </summary>
        private void dg_ADetails_MouseDown(object sender, MouseEventArgs e)
        {
            cmb = new ComboBox();
            cmb.SendToBack();
            ClearAttachDetailBottomFrame();

            hitTestGrid = dg_ADetails.HitTest(e.X, e.Y);
            if (hitTestGrid.Row < 0 || hitTestGrid.Column < 0)
            {
                return;
            }
            // The cast expects every column style to be a DataGridTextBoxColumn.
            datagridtextBox1 = (DataGridTextBoxColumn)dg_ADetails.TableStyles[0].GridColumnStyles[hitTestGrid.Column];
            // Removing each handler before adding it keeps one subscription per TextBox however
            // often cells are clicked. Removing a delegate that was never added does nothing.
            datagridtextBox1.TextBox.KeyPress -= new KeyPressEventHandler(TextBox_KeyPress);
            datagridtextBox1.TextBox.KeyDown -= new KeyEventHandler(TextBox_KeyDown);
            datagridtextBox1.TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            datagridtextBox1.TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            // The key handlers are shared, so this marker tells them the keystrokes belong to this
            // grid.
            str_GridSelect= "ATTACH DETAILS";
            bl_ClickCell = true;
            // This skips the grid's add-new line, whose index equals Rows.Count, so an editor is
            // only placed on real rows.
            if (((DataTable)dg_ADetails.DataSource).Rows.Count > hitTestGrid.Row)
            {
                if (dg_ADetails[hitTestGrid.Row, 0].ToString().Trim() != null)
                {
                        // The editor left by an earlier click is removed, so at most one combo or
                        // picker sits in the TextBox.
                        if (datagridtextBox1.TextBox.Controls.Count > 0)
                        {
                            datagridtextBox1.TextBox.Controls.Clear();
                        }
                      
                    if (hitTestGrid != null)
                   {
                       //Aggregation Column Combo
                       if (hitTestGrid.Column == 1)
                       {
                           // Aggregation items depend on the stored data type after it is
                           // upper-cased. For example, "int" becomes INT and gets Avg, Count, Max,
                           // Min and Sum. String types get only Count. NCHAR and any unlisted type
                           // get no combo here.
                           string sdata_Tpe = dg_ADetails[hitTestGrid.Row, 10].ToString().Trim().ToUpper();
                           if (sdata_Tpe == "MONEY" || sdata_Tpe == "SMALLMONEY" || sdata_Tpe == "SMALLINT" || sdata_Tpe == "NUMERIC" || sdata_Tpe == "INT" || sdata_Tpe == "FLOAT" || sdata_Tpe == "BIGINT" || sdata_Tpe == "DECIMAL" || sdata_Tpe == "DATETIME" || sdata_Tpe == "SMALLDATETIME")
                           {
                               cmb.Items.AddRange(new object[] {"Avg"
												,"Count"
												,"Max"
												,"Min"
												,"Sum"});
                               datagridtextBox1.TextBox.Controls.Add(cmb);
                               cmb.BringToFront();
                               cmb.Size = new System.Drawing.Size(65, 10);
                               this.cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                               // DropDownList limits the choice to the listed items, so free text
                               // cannot be typed in.
                               cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                           }
                           else if (sdata_Tpe == "VARCHAR" || sdata_Tpe == "CHAR" || sdata_Tpe == "NVARCHAR" || sdata_Tpe == "TEXT" || sdata_Tpe == "NTEXT")
                           {
                               cmb.Items.AddRange(new object[] { "Count" });
                               datagridtextBox1.TextBox.Controls.Add(cmb);
                               cmb.BringToFront();
                               cmb.Size = new System.Drawing.Size(65, 10);
                               this.cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                               cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                           }

                       }
                       //WHR Column Combo
                       else if (hitTestGrid.Column == 2)
                       {
                           string sdata_base = dg_ADetails[hitTestGrid.Row, 9].ToString().Trim().ToUpper();
                           // WHR offers a blank entry, And and Or for every data type.
                           cmb.Items.AddRange(new object[] { "",
                                                "And",
                                                "Or"});
                           datagridtextBox1.TextBox.Controls.Add(cmb);
                           cmb.BringToFront();
                           cmb.Size = new System.Drawing.Size(45, 10);
                           this.cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                           cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                       }

                       //Fromdate and TO Date Column Datetime Picker
                       else if (hitTestGrid.Column == 3 || hitTestGrid.Column == 5)
                       {
                           // From Date and To Date get a picker only for DATETIME and
                           // SMALLDATETIME. For other types nothing is shown, and because these
                           // columns are read-only they stay blank.
                           string sdata_Tpe = dg_ADetails[hitTestGrid.Row, 10].ToString().Trim().ToUpper();
                           if (sdata_Tpe == "DATETIME" || sdata_Tpe == "SMALLDATETIME")
                           {
                               dtp_ctrl = new DateTimePicker();
                               dtp_ctrl.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                               // The picker shows the date in year-month-day order with four-digit
                               // years.
                               dtp_ctrl.CustomFormat = "yyyy-MM-dd";
                               dtp_ctrl.SendToBack();
                               dtp_ctrl.Size = new System.Drawing.Size(80, 10);
                               datagridtextBox1.TextBox.Controls.Add(dtp_ctrl);
                               dtp_ctrl.BringToFront();
                               // The picker's MouseDown and LostFocus are handled elsewhere in the
                               // form.
                               dtp_ctrl.MouseDown += new MouseEventHandler(dtp_ctrl_MouseDown);
                               dtp_ctrl.LostFocus += new EventHandler(dtp_ctrl_LostFocus);

                           }
                       }

                            //Operator Column Combo
                       else if (hitTestGrid.Column == 4)
                           {
                               // Operator items depend on the type: string types get LIKE, = and
                               // <>, numeric types get the comparisons, and date types also get
                               // Between. Each list starts with a blank entry so the operator can
                               // be cleared. Unlike the Aggregation branch, the combo is added
                               // even for an unlisted type, and it then has no items.
                               string sdata_Tpe = dg_ADetails[hitTestGrid.Row, 10].ToString().Trim().ToUpper();
                               if (sdata_Tpe == "TEXT" || sdata_Tpe == "NVARCHAR" || sdata_Tpe == "VARCHAR" || sdata_Tpe == "CHAR" || sdata_Tpe == "NCHAR" || sdata_Tpe == "NTEXT")
                               {
                                   cmb.Items.AddRange(new object[] { "",
                                                "LIKE",
                                               "=",
                                                "<>"});
                               }
                               else if (sdata_Tpe == "MONEY" || sdata_Tpe == "SMALLMONEY" || sdata_Tpe == "SMALLINT" || sdata_Tpe == "NUMERIC" || sdata_Tpe == "INT" || sdata_Tpe == "FLOAT" || sdata_Tpe == "BIGINT" || sdata_Tpe == "DECIMAL")
                               {
                                   cmb.Items.AddRange(new object[] {"",
												                    ">",
												                    "<",
												                    "=",
												                    ">=",
												                    "<=",
												                    "<>"});
                               }
                               else if (sdata_Tpe == "DATETIME" || sdata_Tpe == "SMALLDATETIME")
                               {
                                   cmb.Items.AddRange(new object[] {"",
												                    "Between",
												                    ">",
												                    "<",
												                    "=",
												                    ">=",
												                    "<=",
												                    "<>"});
                               }
                               datagridtextBox1.TextBox.Controls.Add(cmb);
                               cmb.BringToFront();
                               cmb.Size = new System.Drawing.Size(65, 10);
                               this.cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                               cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                           }
                    }

                    // These reset the edit TextBox whenever a press lands on a row, whatever the
                    // column.
                    datagridtextBox1.TextBox.BackColor = Color.White;
                    datagridtextBox1.Alignment = HorizontalAlignment.Center;
                    datagridtextBox2.Alignment = HorizontalAlignment.Center;
                }

                // The button is enabled by any press on an existing row, even where no editor is
                // shown.
                btn_ShowDetails.Enabled = true;
            }
        }

        /// <summary>
        /// Marks the key-down as handled only when the attach-details grid is active, the Column
        /// Name column was hit, and that row's Value is not blank. In all other cases the key
        /// passes through.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(str_GridSelect == "ATTACH DETAILS"))
            {
                return;
            }
            // The test is written in reverse: it returns unless the column is 0 and Value is
            // non-empty.
            if ((hitTestGrid.Column != 0
                    || !(dg_ADetails[hitTestGrid.Row, 6].ToString().Trim() != "")))
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Filters typed characters using the cell saved by the last MouseDown. In Column Name,
        /// while Value is blank, only digits, ASCII letters, underscore and backspace (char 8) are
        /// accepted, and once Value is set every key is blocked. Show As accepts the same set only
        /// while Column Name is non-empty, and blocks all keys otherwise. For example, '-' typed in
        /// Show As is rejected and 'a' is accepted. Other columns are not filtered.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            (((TextBox)(sender))).SelectionLength = 0;
            if ((str_GridSelect == "ATTACH DETAILS"))
            {
                if ((hitTestGrid.Column == 0
                            && (dg_ADetails[hitTestGrid.Row, 6].ToString().Trim() == "")))
                {
                    if (((((char)(e.KeyChar)) >= '0'
                                && (((char)(e.KeyChar)) <= '9'))
                                || ((((char)(e.KeyChar)) >= 'A'
                                && (((char)(e.KeyChar)) <= 'Z'))
                                || ((((char)(e.KeyChar)) >= 'a'
                                && (((char)(e.KeyChar)) <= 'z'))
                                || ((((char)(e.KeyChar)) == '_')
                                || (((char)(e.KeyChar)) == 8))))))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else if ((hitTestGrid.Column == 0
                            && (dg_ADetails[hitTestGrid.Row, 6].ToString().Trim() != "")))
                {
                    e.Handled = true;
                }
                else if ((hitTestGrid.Column == 8
                            && (dg_ADetails[hitTestGrid.Row, 0].ToString().Trim() != "")))
                {
                    if ((((((char)(e.KeyChar)) >= '0')
                                && (((char)(e.KeyChar)) <= '9'))
                                || ((((char)(e.KeyChar)) >= 'A')
                                && (((char)(e.KeyChar)) <= 'Z'))
                                || ((((char)(e.KeyChar)) >= 'a')
                                && (((char)(e.KeyChar)) <= 'z'))
                                || ((((char)(e.KeyChar)) == '_')
                                || (((char)(e.KeyChar)) == 8))))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else if ((hitTestGrid.Column == 8
                            && (dg_ADetails[hitTestGrid.Row, 0].ToString().Trim() == "")))
                {
                    e.Handled = true;
                }
            }
        }

        private void btn_ShowDetails_Click(object sender, EventArgs e)
        {
            // An empty or "0" URN count stops the click with no message. The empty test trims the
            // text, but the "0" test compares the raw text.
            if (txt_URNCount.Text.Trim() == "" || txt_URNCount.Text == "0")
            {
                return;
            }
            else
            {
                // A true result means a row failed, and check_ADGridValidate has already shown its
                // message.
                if (check_ADGridValidate() == true)
                {
                    return;
                }

                Display_Details();
            }
            // The cursor is reset only after Display_Details has run.
            this.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Returns true on the first failure it finds after showing one message, and false when
        /// every row passes. Rows are checked in order, and each row's output name is inserted into
        /// the temp table #uColNames before its operator rules are checked. The uniqueness check
        /// runs only if all rows pass. The temp table lives in the server session, so every
        /// statement here depends on running in the same session on DatabaseLayer.con.
        /// </summary>
        private bool check_ADGridValidate()
        {
            string sSelcet = "";
            string sColName = "";
            int ilen1 = 0;
            int ilen2 = 0;
            int i = 0;
            int j = 0;
            bool isError = false;

            //check grid value

            if (((DataTable)dg_ADetails.DataSource).Rows.Count == 0)
            {
                MessageBox.Show("Please select Items from Attach Details treeview ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                isError = true;
                return isError;
            }

            // Dropping any existing table first means each validation starts with an empty name
            // list.
            sSelcet = "IF OBJECT_ID (N'tempdb..#uColNames',N'U') IS NOT NULL drop table #uColNames";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSelcet);
            sSelcet = "CREATE TABLE #uColNames ([ColName] [varchar](250) NOT NULL)";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSelcet);
            // URN is stored first, so a selected column or Show As name equal to URN counts as a
            // duplicate.
            sSelcet = "INSERT INTO #uColNames VALUES('URN')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSelcet);
            
            i = ((DataTable)dg_ADetails.DataSource).Rows.Count;
            DataColumnCollection dt_Gird = ((DataTable)dg_ADetails.DataSource).Columns;
            for (j = 0; j < i; j++)
            {

                if (dg_ADetails[j, 8].ToString().Trim() != "" && dg_ADetails[j, 8].ToString().Trim() != null)
                {
                    // Show As, when given, is the name the row outputs and the name checked for
                    // uniqueness.
                    sColName = dg_ADetails[j, 8].ToString().Trim();
                }
                else
                {
                    // With no Show As, the name is the text after the last dot. For
                    // "Customer.Name", LastIndexOf gives 8, so ilen1 is 9 and ilen2 is 13 - 9 = 4,
                    // which gives "Name". Without a dot, LastIndexOf returns -1, ilen1 is 0, and
                    // the whole text is used.
                    ilen1 = dg_ADetails[j, 0].ToString().Trim().LastIndexOf(".") + 1;
                    ilen2 = dg_ADetails[j, 0].ToString().Trim().Length - ilen1;
                    sColName = dg_ADetails[j, 0].ToString().Trim().Substring(ilen1, ilen2);
                }

                sSelcet = "INSERT INTO #uColNames VALUES(@ColName)";

                // The name is passed as a parameter and must fit the varchar(250) NOT NULL column.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sSelcet, new SqlParameter("@ColName", sColName));


                //between operator check
                if (dg_ADetails[j, 4].ToString().Trim() != "")  //Operator
                {
                    // Between needs both dates. When both are missing, a combined message is
                    // shown; otherwise AD_GridMessage names the missing column, 3 or 5.
                    if (dg_ADetails[j, 4].ToString().Trim().ToUpper() == "BETWEEN")
                    {
                        if (dg_ADetails[j, 3].ToString().Trim() == "" && dg_ADetails[j, 5].ToString().Trim() == "")
                        {
                            MessageBox.Show("Please enter 'From Date' and 'To Date' of " + dg_ADetails[j, 0].ToString(), "Message");
                            isError = true;
                            break;
                        }
                        else if (dg_ADetails[j, 3].ToString().Trim() == "")
                        {
                            AD_GridMessage(dt_Gird, j, 3);
                            isError = true;
                            break;
                        }
                        else if (dg_ADetails[j, 5].ToString().Trim() == "")//ToDate
                        {
                            AD_GridMessage(dt_Gird, j, 5);
                            isError = true;
                            break;
                        }
                    }
                    else if (dg_ADetails[j, 4].ToString().Trim().ToUpper() == "LIKE" && dg_ADetails[j, 6].ToString().Trim() == "")//Operator
                    {
                        AD_GridMessage(dt_Gird, j, 6);
                        isError = true;
                        break;
                    }
                    else if (dg_ADetails[j, 4].ToString().Trim() != "")
                    {
                        // Any other operator takes at most one date, given in To Date. If both
                        // dates are filled the user is told to use Between, and a From Date alone
                        // is also rejected.
                        if ((dg_ADetails[j, 3].ToString().Trim() != "") && (dg_ADetails[j, 5].ToString().Trim() != ""))
                        {
                            MessageBox.Show("Please select 'Between' operator of " + dg_ADetails[j, 0].ToString(), "Message");
                            isError = true;
                            break;
                        }
                        else if ((dg_ADetails[j, 3].ToString().Trim() != "") && (dg_ADetails[j, 5].ToString().Trim() == ""))
                        {
                            MessageBox.Show("Please enter value in 'To Date' only of " + dg_ADetails[j, 0].ToString(), "Message");
                            isError = true;
                            break;
                        }
                        else if ((dg_ADetails[j, 5].ToString().Trim() == "") && (dg_ADetails[j, 6].ToString().Trim() == ""))
                        {
                            string sdata_Tpe = dg_ADetails[j, 10].ToString().Trim().ToUpper();
                            if (sdata_Tpe == "TEXT" || sdata_Tpe == "NVARCHAR" || sdata_Tpe == "VARCHAR" || sdata_Tpe == "CHAR" || sdata_Tpe == "NCHAR" || sdata_Tpe == "NTEXT")
                            {
                                if (dg_ADetails[j, 4].ToString().Trim().ToUpper() != "<>")
                                {
                                    AD_GridMessage(dt_Gird, j, 6);
                                    isError = true;
                                    break;
                                }

                            }
                            else if (sdata_Tpe == "MONEY" || sdata_Tpe == "SMALLMONEY" || sdata_Tpe == "SMALLINT" || sdata_Tpe == "NUMERIC" || sdata_Tpe == "INT" || sdata_Tpe == "FLOAT" || sdata_Tpe == "BIGINT" || sdata_Tpe == "DECIMAL")
                            {
                                AD_GridMessage(dt_Gird, j, 6);
                                isError = true;
                                break;
                            }
                            else if (sdata_Tpe == "DATETIME" || sdata_Tpe == "SMALLDATETIME")
                            {
                                AD_GridMessage(dt_Gird, j, 5);
                                isError = true;
                                break;
                            }
                        }
                    }
                }
                else // operator space validation inside a condition for same column name
                {
                    // With no operator, any date, or a Value together with a non-empty Database
                    // cell (column 7, filled on drag), fails with a request for the Operator.
                    if ((dg_ADetails[j, 3].ToString().Trim() != "") && (dg_ADetails[j, 5].ToString().Trim() != ""))
                    {//fromdate
                        AD_GridMessage(dt_Gird, j, 4);
                        isError = true;
                        break;
                    }
                    else if ((dg_ADetails[j, 6].ToString().Trim() != "") && (dg_ADetails[j, 7].ToString().Trim() != ""))
                    {
                        AD_GridMessage(dt_Gird, j, 4);
                        isError = true;
                        break;
                    }
                    else if (dg_ADetails[j, 5].ToString().Trim() != "")
                    {
                        AD_GridMessage(dt_Gird, j, 4);
                        isError = true;
                        break;
                    }
                    else if (dg_ADetails[j, 3].ToString().Trim() != "")
                    {
                        AD_GridMessage(dt_Gird, j, 4);
                        isError = true;
                        break;
                    }
                }
            }//for
            // Returning here skips the uniqueness check, and the temp table then holds names only
            // up to the failing row.
            if (isError)
                return isError;

//**************************************column name check *************************************
            j = System.Convert.ToInt16 (SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COUNT(*) AS ColCount FROM (SELECT ColName FROM dbo.#uColNames GROUP BY ColName) AS derivedtbl_1"));
            if (j < (i + 1))
            {
                MessageBox.Show("Column names must be unique. Please check that you have not selected duplicate columns or that a 'Show As' name entered is not the same as a column selected.\n\rN.B. 'URN' is a reserved column name that is automatically included by ElleDex. If another URN column is selected a different 'Show As' name must be entered.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isError = true;
                return isError;
            }
//******************************************end of column name check *************************

            return isError;//return false for succrssful
        }
    


        /// <summary>
        /// Builds the message from the name of the column at int_Col and the row's Column Name. For
        /// example, int_Col 6 on "Customer.Name" gives "Please enter Value column of
        /// Customer.Name".
        /// </summary>
        private void AD_GridMessage(DataColumnCollection dcc_AD, int int_Row, int int_Col)
        {

            DataColumnCollection dtCA = dcc_AD;
            MessageBox.Show("Please enter " + dtCA[int_Col].ToString() + " column of " + dg_ADetails[int_Row, 0].ToString(), "Message");
        }
        #endregion
    }
}
