/*
 * Builds filter criteria in two grids and runs the drill-down count against the database. Dragging
 * a column node from the tree appends a criteria row to Dt_DrillDown, filled from metadata in
 * Ds.Tables["Tbl_DD"]. Clicking an operator or value cell in the drill-down or VCC grid places a
 * combo box or date picker over that cell. Their events copy the chosen text back into the cell
 * named by the shared fields hitTestGrid and str_GridSelect. The tick button validates the rows,
 * builds a SELECT DISTINCT … INTO #DDCount that joins every table the rows use, logs the
 * statements in #UnsavedQueries under a new batch number, and shows the row count. CreateDataTable
 * or CreateVCCDataTable must run before the grids are clicked, because the handlers cast
 * DataSource to DataTable and index column styles 0 to 9.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;  
using System.Data.OleDb; 
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data; 

namespace ElleDex 
{
	public partial class frm_CreateNew : System.Windows.Forms.Form
	{
        #region Created on 9th July 2007
        // The drag that last entered a criteria grid, so re-entering a grid in the same drag adds no more rows.
        private IDataObject LastDragData = null;

        //Following function is used to drilldown query when user drags the any item from tree node to datagrid
        private void dg_DrillDown_DragEnter(object sender, DragEventArgs e)
        {
            
            // The check compares references, so a new drag, which brings a new data object, always
            // passes. The row is added when the drag enters the grid, not when it is dropped.
            if (e.Data == LastDragData)
                return;
            LastDragData = e.Data;
            // The row is built from the tree's selected node, not from e.Data, so the dragged item
            // is taken to be the node the user selected.
            TreeNode node = tvw_Drilldown.SelectedNode;
           
            // Only tags with an '@' after at least one character mark a column node, and the text
            // after the '@' is the data type. A tag that starts with '@' (index 0) or has no '@'
            // adds nothing.
            if (node.Tag.ToString().IndexOf("@") > 0)
            {
                // Cell indices follow the column order of CreateDataTable: 0 name, 1–4 criteria
                // (blank), 5 database, 6 table (the parent node's text), 7 data type, 8 control
                // type, 9 original column. The mouse handlers, validation and query all read cells
                // by these indices.
                DataRow dr1 = Dt_DrillDown.NewRow();
                dr1[0] = node.Text.Trim();
                dr1[1] = "";    //Operator 1
                dr1[2] = "";    //From val
                dr1[3] = "";    //Operator 2
                dr1[4] = "";    //To Val
                dr1[6] = node.Parent.Text.Trim();   //Table
               
                int tagstarts = 0;
                // Index just past the '@'. For a tag "X@VARCHAR" this is 2, so Substring(2, 9 - 2)
                // below yields "VARCHAR" for column 7.
                tagstarts = node.Tag.ToString().IndexOf("@") + 1;                  
                try  
                {
                    // Finds the metadata row for this table and label and takes the first match.
                    // If none matches, dv[0] throws, the message is shown, and the row is still
                    // added with database, control type and original column left unset.
                    DataView dv = new System.Data.DataView(Ds.Tables["Tbl_DD"]);                   
                    dv.RowFilter = " FlatTable_Name='" + node.Parent.Text.Trim() + "'  and Control_Label='" + node.Text.Trim() + "'";
                    dr1[5] = dv[0][4].ToString();       //Database
                    dr1[8] = dv[0][3].ToString();       //ControlType
                    dr1[9] = dv[0][5].ToString();       //Original_Column
                } 
                catch(Exception ex)
                {
                    MessageBox.Show (ex.Message,"Error");                              
                }
                dr1[7] = node.Tag.ToString().Substring(tagstarts , (node.Tag.ToString().Length  - tagstarts)); //Datatype
                // The row goes into Dt_DrillDown, so it appears in the grid bound to that table.
                Dt_DrillDown.Rows.Add(dr1);
                dg_DrillDown.DataSource = Dt_DrillDown;
                               
            }              
            
        }

      
        //Following function will add the require columns to datatable
        private void CreateDataTable()
        {   
            // The table is built once. Later calls keep the existing table, its rows and the grid
            // styling.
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
                dg_DrillDown.DataSource = Dt_DrillDown;
                // Adding a table style whose MappingName matches the bound table makes the grid
                // create one column style per table column. The code below then indexes those
                // styles 0–9.
                DataGridTableStyle ts = new DataGridTableStyle();
                ts.MappingName = Dt_DrillDown.TableName;
                dg_DrillDown.TableStyles.Add(ts);
                ts.PreferredRowHeight = 24;
                dg_DrillDown.BackgroundColor = System.Drawing.Color.White;
                // The name column is read-only so only criteria can be edited. Width 0 hides
                // database, table, data type, control type and original column, but their values
                // stay in the rows for the handlers and query to read.
                GridColumnStylesCollection gcs = dg_DrillDown.TableStyles[0].GridColumnStyles;
                gcs[0].ReadOnly = true;               
                gcs[0].Width = 80;
                gcs[1].Width = 35;
                gcs[2].Width = 80;
                gcs[3].Width = 35;
                gcs[4].Width = 80;
                gcs[5].Width = 0;
                gcs[6].Width = 0;
                gcs[7].Width = 0;
                gcs[8].Width = 0;
                gcs[9].Width = 0;
            }           
            
        }

        //Following function will add the require columns to datatable
        private void CreateVCCDataTable()
        {
            // Same ten-column layout and styling as the drill-down table. dg_VCC_MouseDown and
            // VCC_Validations read the VCC rows by the same indices.
            if (Dt_VCC == null)
            {
                Dt_VCC = new DataTable();
                Dt_VCC.Columns.Add("Column Name");
                Dt_VCC.Columns.Add("Opr 1");
                Dt_VCC.Columns.Add("From Val");
                Dt_VCC.Columns.Add("Opr 2");
                Dt_VCC.Columns.Add("To Val");
                Dt_VCC.Columns.Add("Database");
                Dt_VCC.Columns.Add("Table");
                Dt_VCC.Columns.Add("DataType");
                Dt_VCC.Columns.Add("ControlType");
                Dt_VCC.Columns.Add("Original_Column");

                dg_VCC.DataSource = Dt_VCC;

                DataGridTableStyle ts = new DataGridTableStyle();
                ts.MappingName = Dt_VCC.TableName;
                dg_VCC.TableStyles.Add(ts);
                ts.PreferredRowHeight = 24;
                dg_VCC.BackgroundColor = System.Drawing.Color.White;

                
                GridColumnStylesCollection gcs = dg_VCC.TableStyles[0].GridColumnStyles;
                gcs[0].ReadOnly = true;
                gcs[0].Width = 80;
                gcs[1].Width = 35;
                gcs[2].Width = 80;
                gcs[3].Width = 35;
                gcs[4].Width = 80;
                gcs[5].Width = 0;
                gcs[6].Width = 0;
                gcs[7].Width = 0;
                gcs[8].Width = 0;
                gcs[9].Width = 0;
            }
        }

        //Following function is used to add control to datagrid 
        private void dg_DrillDown_MouseDown(object sender, MouseEventArgs e)
        {
            // Any click clears the shown count and turns off include and exclude. These come back
            // only when the count is run again in btn_DDCount_Click.
            txt_DDCount.Text="";
            btn_DDExclude.Enabled = false;
            btn_DDInclude.Enabled = false;
          
            // A new combo is made on every click. cmb, hitTestGrid and str_GridSelect are form
            // fields shared with the VCC and attach-details handlers. The change events write to
            // whichever grid str_GridSelect names, at the cell hitTestGrid holds.
            cmb = new ComboBox();
            cmb.SendToBack();
            hitTestGrid = dg_DrillDown.HitTest(e.X,e.Y);
            // Clicks on headers, borders or empty space give a row or column of -1. Clicks on the
            // new-row line give a row index equal to the row count. Both return before
            // str_GridSelect changes.
            if (hitTestGrid.Row < 0 || hitTestGrid.Column < 0) { return; }
            if (((System.Data.DataTable)dg_DrillDown.DataSource).Rows.Count <= hitTestGrid.Row) {return;}
            str_GridSelect = "DrillDown";
            if (dg_DrillDown[hitTestGrid.Row, 0].ToString().Trim() != null)
            {                
                // The overlay is placed inside the column's editing TextBox. Clearing that box's
                // child controls removes the combo or picker left by the previous click, so only
                // one overlay sits in a column at a time.
                datagridtextBox1 = (System.Windows.Forms.DataGridTextBoxColumn)dg_DrillDown.TableStyles[0].GridColumnStyles[hitTestGrid.Column];
                if (datagridtextBox1.TextBox.Controls.Count > 0)
                { datagridtextBox1.TextBox.Controls.Clear(); }
                if (hitTestGrid != null)
                {
                    string DT; string DB; string TB; string ct;
                    // Operator columns 1 and 3 get a list chosen from the hidden data type in
                    // column 7. Text types get LIKE, = and <>. Dates and numbers get the
                    // comparison operators. BIT gets = and <>. Any other type gets an empty combo.
                    if (hitTestGrid.Column == 1 || hitTestGrid.Column == 3)
                    {
                        DT = dg_DrillDown[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                        //Items
                        if (DT == "VARCHAR" || DT == "NVARCHAR" || DT == "CHAR" || DT == "TEXT")
                        {
                            cmb.Items.AddRange(new object[] { "", "LIKE", "=", "<>" });
                        }
                        else if (DT == "MONEY" || DT == "DATETIME" || DT == "SMALLDATETIME")
                        {
                            cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if (DT == "MONEY" ||DT == "SMALLMONEY" || DT == "SMALLINT" || DT == "NUMERIC" || DT == "INT" || DT == "FLOAT" || DT == "BIGINT" || DT == "DECIMAL")
                        {
                            cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if (DT == "BIT")
                        {
                            cmb.Items.AddRange(new object[] { "", "=", "<>" });
                        }
                        // DropDownList lets the user pick only a listed operator.
                        // SelectedValueChanged copies that choice into the cell.
                        datagridtextBox1.TextBox.Controls.Add(cmb);
                        cmb.BringToFront();
                        cmb.Size = new Size(30, 10);
                        cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else if (hitTestGrid.Column == 2 || hitTestGrid.Column == 4)
                    {
                        // Value
                        DT = dg_DrillDown[hitTestGrid.Row, 8].ToString().Trim().ToUpper();
                        // For value columns 2 and 4, control type "COMBO" loads a list of values
                        // from the database. Otherwise a date picker is shown only for DATETIME
                        // and SMALLDATETIME columns. Any other type gets no overlay and is typed
                        // straight into the cell's text box.
                        if (DT == "COMBO")
                        {
                            DB = dg_DrillDown[hitTestGrid.Row, 5].ToString().Trim();
                            ct = dg_DrillDown[hitTestGrid.Row, 6].ToString().Trim();
                            //Get Table
                            if (DB.IndexOf(".") > 0) {ct = DB + "." + ct;}
                            else {ct = DB + "." + ct;}
                            // bl_FillCombo returns a new ComboBox that replaces the one made at
                            // the top of this method, so the handlers are attached to the returned
                            // one. Its arguments are "database.table" (for example "Sales.Orders")
                            // and the original column name from column 9.
                            cmb = BsLayer.bl_FillCombo(ct, dg_DrillDown[hitTestGrid.Row, 9].ToString().Trim());
                            datagridtextBox1.TextBox.Controls.Add(cmb);
                            // Mono lists a bound combo's items only when its binding context changes.
                            if (Type.GetType("Mono.Runtime") != null) cmb.BindingContext = new BindingContext();
                            cmb.BringToFront();
                            cmb.Size = new Size(70, 10);
                            cmb.Click += new System.EventHandler(this.cmb_Click);
                            cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                        }
                        else if (DT != "COMBO")
                        {
                            // Calender
                            TB = dg_DrillDown[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                            if (TB == "DATETIME" || TB == "SMALLDATETIME")
                            {
                                // The yyyy-MM-dd format decides the text the picker's events write
                                // into the cell, for example 2020-01-31.
                                this.dtp_ctrl = new DateTimePicker();
                                this.dtp_ctrl.Format = DateTimePickerFormat.Custom;
                                this.dtp_ctrl.CustomFormat = "yyyy-MM-dd";
                                dtp_ctrl.SendToBack();
                                dtp_ctrl.Size = new Size(80, 10);
                                datagridtextBox1.TextBox.Controls.Add(dtp_ctrl);
                                dtp_ctrl.BringToFront();
                                dtp_ctrl.MouseDown += new MouseEventHandler(dtp_ctrl_MouseDown);
                                dtp_ctrl.LostFocus += new System.EventHandler(dtp_ctrl_LostFocus);
                            }
                        }                        
                    }

                }
                datagridtextBox1.TextBox.BackColor = System.Drawing.Color.White;
            }
        }

        //Following function is used to add control to datagrid 
        private void dg_VCC_MouseDown(object sender, MouseEventArgs e)
        {

            // Does the same steps as dg_DrillDown_MouseDown, but for dg_VCC, txt_vccCount and the
            // vcc buttons, with str_GridSelect set to "VCC". It sets no extra binding context for
            // the value combo.
            txt_vccCount.Text = "";
            btn_vccExclude.Enabled = false;
            btn_vccInclude.Enabled = false;

            // This replaces the shared cmb field before the bounds checks, just as the drill-down
            // handler does.
            cmb = new ComboBox();
            cmb.SendToBack();
            hitTestGrid = dg_VCC.HitTest(e.X, e.Y);
            if (hitTestGrid.Row < 0 || hitTestGrid.Column < 0) { return; }
            if (((System.Data.DataTable)dg_VCC.DataSource).Rows.Count <= hitTestGrid.Row) { return; }
            str_GridSelect = "VCC";
            if (dg_VCC[hitTestGrid.Row, 0].ToString().Trim() != null)
            {
                // The overlay goes into the clicked column's TextBox in the VCC table style. Any
                // earlier overlay in that column is removed first.
                datagridtextBox1 = (System.Windows.Forms.DataGridTextBoxColumn)dg_VCC.TableStyles[0].GridColumnStyles[hitTestGrid.Column];
                if (datagridtextBox1.TextBox.Controls.Count > 0)
                { datagridtextBox1.TextBox.Controls.Clear(); }
                if (hitTestGrid != null)
                {
                    string DT; string DB; string TB; string ct;
                    // Operator lists come from the data type in column 7 and follow the same type
                    // groups as the drill-down grid.
                    if (hitTestGrid.Column == 1 || hitTestGrid.Column == 3)
                    {
                        DT = dg_VCC[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                        //Items
                        if (DT == "VARCHAR" || DT == "NVARCHAR" || DT == "CHAR" || DT == "TEXT")
                        {
                            cmb.Items.AddRange(new object[] { "", "LIKE", "=", "<>" });
                        }
                        else if (DT == "MONEY" || DT == "DATETIME" || DT == "SMALLDATETIME") 
                        {
                            cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if (DT == "MONEY" || DT == "SMALLMONEY" || DT == "SMALLINT" || DT == "NUMERIC" || DT == "INT" || DT == "FLOAT" || DT == "BIGINT" || DT == "DECIMAL")
                        {
                            cmb.Items.AddRange(new object[] { "", ">", "<", "=", ">=", "<=", "<>" });
                        }
                        else if (DT == "BIT")
                        {
                            cmb.Items.AddRange(new object[] { "", "=", "<>" });
                        }
                        datagridtextBox1.TextBox.Controls.Add(cmb);
                        cmb.BringToFront();
                        cmb.Size = new Size(30, 10);
                        cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else if (hitTestGrid.Column == 2 || hitTestGrid.Column == 4)
                    {
                        // Value
                        DT = dg_VCC[hitTestGrid.Row, 8].ToString().Trim().ToUpper();
                        // Column 8 picks the value control, in the same way as the drill-down
                        // grid.
                        if (DT == "COMBO")
                        {
                            DB = dg_VCC[hitTestGrid.Row, 5].ToString().Trim();
                            ct = dg_VCC[hitTestGrid.Row, 6].ToString().Trim();
                            //Get Table
                            if (DB.IndexOf(".") > 0) { ct = DB + "." + ct; }
                            else { ct = DB + "." + ct; }
                            // The combo returned here replaces cmb, so the Click and
                            // SelectedValueChanged handlers write this combo's text into the VCC
                            // cell.
                            cmb = BsLayer.bl_FillCombo(ct, dg_VCC[hitTestGrid.Row, 9].ToString().Trim());
                            datagridtextBox1.TextBox.Controls.Add(cmb);
                            cmb.BringToFront();
                            cmb.Size = new Size(70, 10);
                            cmb.Click += new System.EventHandler(this.cmb_Click);
                            cmb.SelectedValueChanged += new System.EventHandler(this.cmb_SelectedValueChanged);
                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                        }
                        else if (DT != "COMBO")
                        {
                            // Calender
                            TB = dg_VCC[hitTestGrid.Row, 7].ToString().Trim().ToUpper();
                            if (TB == "DATETIME" || TB == "SMALLDATETIME")
                            {
                                // Date picker for date columns. Its LostFocus and MouseDown
                                // handlers write its text into the cell at hitTestGrid.
                                this.dtp_ctrl = new DateTimePicker();
                                this.dtp_ctrl.Format = DateTimePickerFormat.Custom;
                                this.dtp_ctrl.CustomFormat = "yyyy-MM-dd";
                                dtp_ctrl.SendToBack();
                                dtp_ctrl.Size = new Size(80, 10);
                                datagridtextBox1.TextBox.Controls.Add(dtp_ctrl);
                                dtp_ctrl.BringToFront();
                                dtp_ctrl.MouseDown += new MouseEventHandler(dtp_ctrl_MouseDown);
                                dtp_ctrl.LostFocus += new System.EventHandler(dtp_ctrl_LostFocus);
                            }
                        }
                    }
                }
                datagridtextBox1.TextBox.BackColor = System.Drawing.Color.White;
                
            }
        }
        
        /// <summary>
        /// Writes the picker's text into the cell recorded by the last grid MouseDown.
        /// str_GridSelect picks the grid. Any value other than the three listed writes nothing.
        /// </summary>
        private void dtp_ctrl_LostFocus(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            else if (str_GridSelect == "VCC")
                dg_VCC[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            else if (str_GridSelect == "ATTACH DETAILS")
                dg_ADetails[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
        }

        /// <summary>
        /// Writes the picker's current text as soon as it is clicked, before a new date is chosen.
        /// LostFocus then writes the final value.
        /// </summary>
        private void dtp_ctrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            else if (str_GridSelect == "VCC")
                dg_VCC[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
            else if (str_GridSelect == "ATTACH DETAILS")
                dg_ADetails[hitTestGrid.Row, hitTestGrid.Column] = dtp_ctrl.Text;
        }

        /// <summary>
        /// Uses the cmb field, which always holds the combo from the most recent grid click, rather
        /// than sender.
        /// </summary>
        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
            else if (str_GridSelect == "VCC")
                dg_VCC[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
            else if (str_GridSelect == "ATTACH DETAILS")
                dg_ADetails[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
        }

        /// <summary>
        /// Click writes the same text again, so a cell gets the combo's text even when the
        /// selection does not change.
        /// </summary>
        private void cmb_Click(object sender, EventArgs e)
        {
            if (str_GridSelect == "DrillDown")
                dg_DrillDown[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
            else if (str_GridSelect == "VCC")
                dg_VCC[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
            else if (str_GridSelect == "ATTACH DETAILS")
                dg_ADetails[hitTestGrid.Row, hitTestGrid.Column] = cmb.Text;
        }

        //Following function is used to drilldown query when user clicks Tick button
        private void btn_DDCount_Click(object sender, EventArgs e)
        {
            // Drilldown_Validations returns true when the criteria are incomplete, so true stops
            // here.
            if (Drilldown_Validations()) { return; }
            // When the flag shows existing selections are not refreshed, RefreshData runs to
            // completion before the new query.
            if (!BusinessLayer.bool_Refreshed)
            {
                MessageBox.Show("Please wait while ElleDex is refreshing your existing selections before adding new data.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshData();
            }
            // On success this puts the raw count in txt_DDCount. On its early returns after a SQL
            // failure, the box keeps its earlier text.
            Drilldown_Query();
            Cursor = Cursors.Arrow;
            // Include, exclude and clear are turned on after every count attempt.
            btn_DDInclude.Enabled = true;
            btn_DDExclude.Enabled = true;
            btn_DDClear.Enabled = true;
            try
            {
                if (txt_DDCount.Text != "")
                {
                        // A count of zero still writes "0", so it is formatted here. The
                        // no-records warning shows only when the box is empty.
                        txt_DDCount.Text = BusinessLayer.ConvertToComma(Convert.ToInt64(txt_DDCount.Text));
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Your selection returned no records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {
            }
        }
                
        //Following function is used to Check for validation for drilldown 
        private bool Drilldown_Validations()
        {
            // Returns true when the grid cannot be queried and false when it can. In each row, the
            // pairs (Opr 1, From Val) and (Opr 2, To Val) must be both filled or both empty. The
            // first bad row names the missing column and ends the scan. For example, Opr 1 "="
            // with an empty From Val shows "Please enter From Val".
            int rows = 0;bool b = false;
            // An empty grid counts as a failure, which also keeps Drilldown_Query from reading row
            // 0 of an empty table.
            if (((System.Data.DataTable)dg_DrillDown.DataSource).Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select Items from Drilldown treeview ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                b = true;
                return b;
            }

            // Cells are read through the grid's indexer by row and column index. dcc supplies the
            // header names for the messages.
            rows = ((System.Data.DataTable)dg_DrillDown.DataSource).Rows.Count;
            DataColumnCollection dcc = ((System.Data.DataTable)dg_DrillDown.DataSource).Columns;
            for (int i = 0; i < rows; i++)
            {
                if (dg_DrillDown[i, 1].ToString().Trim().Length == 0 && dg_DrillDown[i, 2].ToString().Trim().Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[1].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();b = true;
                    break;
                }
                else if (dg_DrillDown[i, 1].ToString().Trim().Length > 0 && dg_DrillDown[i, 2].ToString().Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[2].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();b = true;
                    break;
                }
                else if (dg_DrillDown[i, 3].ToString().Trim().Length == 0 && dg_DrillDown[i, 4].ToString().Trim().Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[3].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus();b = true;
                    break;                                                
                }
                else if (dg_DrillDown[i, 3].ToString().Trim().Length > 0 && dg_DrillDown[i, 4].ToString().Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[4].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_DrillDown.Focus(); b = true;
                    break;                   
                }
            }
            return b;
        }

        //Following function is used to Check for validation for VCC 
        private bool VCC_Validations()
        {
            // Applies the same pair rules and messages to dg_VCC. It also returns true on failure.
            int rows = 0; bool b = false;
            if (((System.Data.DataTable)dg_VCC.DataSource).Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select Items from VCC treeview ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                b = true;
                return b;
            }

            rows = ((System.Data.DataTable)dg_VCC.DataSource).Rows.Count;
            DataColumnCollection dcc = ((System.Data.DataTable)dg_VCC.DataSource).Columns;
            for (int i = 0; i < rows; i++)
            {
                if (dg_VCC[i, 1].ToString().Trim().Length == 0 && dg_VCC[i, 2].ToString().Trim().Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[1].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_VCC.Focus(); b = true;
                    break;
                }
                else if (dg_VCC[i, 1].ToString().Trim().Length > 0 && dg_VCC[i, 2].ToString().Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[2].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_VCC.Focus(); b = true;
                    break;
                }
                else if (dg_VCC[i, 3].ToString().Trim().Length == 0 && dg_VCC[i, 4].ToString().Trim().Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[3].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_VCC.Focus(); b = true;
                    break;
                }
                else if (dg_VCC[i, 3].ToString().Trim().Length > 0 && dg_VCC[i, 4].ToString().Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter " + dcc[4].ColumnName, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dg_VCC.Focus(); b = true;
                    break;
                }
            }
            return b;
        }
        
        //Following function is used to drilldown sql query to filter records
        private void Drilldown_Query()
		{
            // Builds one statement: SELECT DISTINCT <base key> AS URN INTO #DDCount, FROM the
            // first row's table, inner-joined once to each other table the rows use, followed by
            // the WHERE text from Get_DDWhere.
            int i = 0;
            string EntityStr = "";
            string TableStr = "";
            string sqlStr = "SELECT DISTINCT ";
            string DB = "";
            string CT = "";
            string TempStr = "";
            string TempQ = "";

            // Row 0 sets the base table. Validation has already ensured at least one row exists.
            DB = dg_DrillDown[i, 5].ToString().Trim().ToUpper();
            CT = dg_DrillDown[i, 6].ToString().Trim().ToUpper();
            EntityStr = DB + "." + CT;
            // DV is a form field over the Tbl_DD metadata. Column 6 of the row matching a table
            // and database is that table's key column, used for URN and for each join. The filter
            // values are upper-cased, and DataTable comparisons are case-insensitive unless
            // CaseSensitive is set.
            DV = new System.Data.DataView(Ds.Tables["Tbl_DD"]);                    
            DV.RowFilter = "FlatTable_Name='" + CT.Trim() + "' and FlatTable_Database='" + DB.Trim() + "'";
            TempStr = DV[0][6].ToString().Trim();
            // For example, DB "SALES", CT "ORDERS" and key "ID" give "SALES.ORDERS.ID AS URN".
            TempStr = DB + "." + CT + "." + TempStr;
            sqlStr = sqlStr + TempStr + " AS URN";
            TableStr = " FROM " + DB + "." + CT;
            // Build Table and Conditions
            int rows=0;
            rows = ((System.Data.DataTable)dg_DrillDown.DataSource).Rows.Count;            
            object a = 0;
            string entity = "", tableName = "";
            for (i = 0; i < rows; i++)
            {
                entity = dg_DrillDown[i, 5].ToString().Trim().ToUpper();
                tableName = dg_DrillDown[i, 6].ToString().Trim().ToUpper();
                // EntityStr is a comma-separated list of tables already in the FROM clause.
                // Wrapping both sides in ", " and "," matches whole entries only. With EntityStr
                // "A.T1, B.T2", the search text ", A.T1, B.T2," contains ", B.T2," but not ",
                // B.T,". So each table is joined once, however many rows use it.
                if ((", " + EntityStr + ",").IndexOf(", " + entity + "." + tableName + ",") < 0)
                {
                    // Each new table joins to the key of the table joined just before it, because
                    // TempStr is updated after each join. With base A.T1 (key K1), then B.T2 (K2),
                    // then C.T3 (K3), this gives "INNER JOIN B.T2 ON A.T1.K1 = B.T2.K2 INNER JOIN
                    // C.T3 ON B.T2.K2 = C.T3.K3".
                    TableStr = TableStr + " INNER JOIN " + entity + "." + tableName + " ON " + TempStr;
                    DV.RowFilter = "FlatTable_Name='" + tableName.Trim() + "' and FlatTable_Database='" + entity.Trim() + "'";
                    TempStr = DV[0][6].ToString().Trim();
                    TempStr = entity + "." + tableName + "." + TempStr;
                    TableStr = TableStr + " = " + TempStr;
                    EntityStr = EntityStr + ", " + entity + "." + tableName;
                }
            }
            #region created on 9th March 2007 to store sql string to temp tbl
            // Drops any #DDCount left by an earlier count so SELECT INTO can create it again.
            // #DDCount and #UnsavedQueries are session temp tables, so every call here depends on
            // running in the same session through DatabaseLayer.con.
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "IF OBJECT_ID (N'tempdb.dbo.#DDCount',N'U') IS NOT NULL drop table #DDCount");

            // The next batch number for section SEL is the highest existing one plus 1, or 1 when
            // there are none. It is kept in BusinessLayer.b and shared with the rest of the
            // program.
            BusinessLayer.b = Convert.ToInt32(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "SELECT COALESCE(MAX(Batch)+1, 1) as BS FROM [#UnsavedQueries] WHERE (SECTION = 'SEL')"));
            TempQ = "IF OBJECT_ID (N'tempdb.dbo.#DDCount',N'U') IS NOT NULL drop table #DDCount";
            // Each single quote becomes the text CHAR(39), so the statement can sit inside the
            // quoted literal of the INSERT. This drop is logged as step 1 of the batch, and the
            // select is logged below as step 2.
            TempQ = TempQ.Replace("'", "CHAR(39)");
            TempQ = "INSERT INTO [#UnsavedQueries] VALUES ("+BusinessLayer.b+", 'SEL', 'DD', 1, '', '" + TempQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, TempQ);
            #endregion
            //Get Condition
            sqlStr = sqlStr + " INTO #DDCount " + TableStr + Get_DDWhere();
            try
            {
                // If the statement fails, the user is warned and the method returns. The select is
                // not logged and no count is written.
                SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, sqlStr);
            }
            catch (SqlException)
            {
                MessageBox.Show("Please check your selection criteria as they cannot be evaluated.","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            #region created on 9th March 2007 to store sql string to temp tbl
            // The select is logged as step 2 only after it has run without an exception.
            TempQ = sqlStr.Replace("'", "CHAR(39)");
            TempQ = "INSERT INTO [#UnsavedQueries] VALUES (" + BusinessLayer.b + ", 'SEL', 'DD', 2, '', '" + TempQ + "')";
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, TempQ);
            #endregion
            a = 0;
            // The script returns 0 when #DDCount exists and 1 when it does not. A 1 means no
            // result table was made even though no exception was raised.
            a = Convert.ToInt16(SqlHelper.ExecuteScalar(DatabaseLayer.con, CommandType.Text, "DECLARE @b int IF OBJECT_ID (N'tempdb.dbo.#DDCount',N'U') IS NOT NULL  SET @b = 0 ELSE SET @b = 1 SELECT @b"));
            if (Convert.ToInt16(a) == 1)
            {
                MessageBox.Show("Please check your selection criteria as they cannot be evaluated.","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            int count=0;
            SqlDataReader dbreader;
            // Counts the rows of #DDCount, which holds one row per distinct URN because of SELECT
            // DISTINCT. If the reader returns no row, count stays 0.
            dbreader = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "SELECT DISTINCT COUNT(*) FROM #DDCount");
            while (dbreader.Read())
            {
                count = dbreader.GetInt32(0);
            }
            dbreader.Close();
            // Stores the plain number. btn_DDCount_Click formats it afterwards.
            txt_DDCount.Text = count.ToString();
        }
        #endregion
	}
}
