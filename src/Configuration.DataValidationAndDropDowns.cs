/*
 * Runs the result side of the segmented-table validation tests and sizes the form's combo box
 * drop-down lists. Each validation button counts the rows of one SQL Server temporary table
 * through `con` and writes the count to lb_TestResults. It then either binds up to 1,000 of those
 * rows to dgv_SegmentedDataValidation and shows an explanatory CustomMsgBox, or clears the grid
 * and shows a pass message. The temporary tables are only read here, so they must already exist in
 * the session `con` reaches before any button is clicked. Every DropDown handler widens its own
 * list to fit the longest item, and the last handler shows fixed help text about the
 * Communications table.
 */
using System;
using Microsoft.ApplicationBlocks.Data;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace ElleDex
{
    /// <summary>
    /// Provides a form that allows the user to modify ElleDex's configuration
    /// </summary>
    public partial class Configuration : System.Windows.Forms.Form
    {
        //------------------------------------------------------------
        // Validation Tests (Segmented Tables)
        //------------------------------------------------------------
        
        //------------------------------------------------------------
        private void btn_MissingRecords_Click(object sender, System.EventArgs e)
        {
            // Count(*) always returns a single integer, so the scalar object converts straight to
            // int, and a zero count sends control to the pass branch. A name starting with # is a
            // SQL Server temporary table, visible only to the session that created it, so this
            // query fails unless the session behind `con` already holds #NoRecords.
            int MissingRecords = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "Select Count(*) From #NoRecords"));
            // The label reports the full count even though the grid below is capped, so 2,500
            // missing records show as 2,500 here while the grid holds 1,000 rows.
            lb_TestResults.Text = "Missing Records: " + BusinessLayer.ConvertToComma(MissingRecords);
            if (MissingRecords > 0)
            {
                // Top 1000 bounds how many failing rows are pulled into the grid however large the
                // temporary table is, and the message text below tells the user about that cap.
                string query = "Select Top 1000 * From #NoRecords";
                // ExecuteDataset returns a DataSet whose first table holds this query's rows, and
                // binding it replaces whatever an earlier test left in the grid that all five
                // tests share.
                dgv_SegmentedDataValidation.DataSource = SqlHelper.ExecuteDataset(con, System.Data.CommandType.Text, query).Tables[0];
                
                string MessageHeader = "Records Missing";
                // The table name in the message comes from whatever is typed in txt_ImpTable at
                // click time, not from the query, so the wording follows that text box.
                string MessageText = "The records displayed are included in MR_Segmentation but there are no corresponding records in "+ txt_ImpTable.Text + ". " + Environment.NewLine;
                     MessageText += "N.B. Only the first 1,000 records are displayed to illustrate the issue." + Environment.NewLine;
                     MessageText += "Either remove them from MR_Segmentation or add them to " + txt_ImpTable.Text + "." + Environment.NewLine;
                     MessageText += "If adding them as new records in " + txt_ImpTable.Text + " please ensure that the URNs in both tables are the same.";
                     MessageText += "Please refer to the Knowledge Base on our web site for further information:";
                string MessageDetail = "Please refer to the Knowledge Base on our web site for further information";
                // This is the only test in the group that passes SystemIcons.Exclamation; the
                // other four pass SystemIcons.Application, along with the same help link and
                // trailing arguments.
                CustomMsgBox.Show(MessageHeader, MessageText, MessageDetail, SystemIcons.Exclamation, "", "http://www.helpdesk.example/KnowledgeBase.html", 90);
            }
            else
            {
                // Clearing DataSource removes rows left by an earlier test, so the grid never
                // shows another test's failures next to this pass message.
                dgv_SegmentedDataValidation.DataSource = null;
                MessageBox.Show("All records in MR_Segmentation have a corresponding record in " + txt_ImpTable.Text + ".\r\nFor other checks carried out please click the other validation buttons.",
                    "Message", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information
                    );
            }
        }
        //------------------------------------------------------------
        private void btn_MissingSegments_Click(object sender, System.EventArgs e)
        {
            // This test repeats the count, display and message pattern against #NoSegCode. Because
            // every test writes to the same label and grid, whichever button was clicked last
            // decides what both show.
            int MissingSegments = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "Select Count(*) From #NoSegCode"));
            lb_TestResults.Text = "Missing Segmentation Codes: " + BusinessLayer.ConvertToComma(MissingSegments);
            if (MissingSegments > 0)
            {
                // The 1,000-row cap matches the figure quoted in MessageText, so the two must
                // change together.
                string query = "Select Top 1000 * From #NoSegCode";
                // Only the first table of the returned DataSet is bound, and a single SELECT
                // yields exactly one table.
                dgv_SegmentedDataValidation.DataSource = SqlHelper.ExecuteDataset(con, System.Data.CommandType.Text, query).Tables[0];
                
                string MessageHeader = "Segmentation Code Missing";
                string MessageText = "The codes displayed have been assigned to records in MR_Segmentation that have no corresponding record in Segmentation. " + Environment.NewLine;
                     MessageText += "N.B. Only the first 1,000 records are displayed to illustrate the issue." + Environment.NewLine;
                     MessageText += "Please remove these records from MR_Segmentation or add these codes to the Segmentation table.";
                     MessageText += "Please see relevant articles in our Knowledge Base on how to prepare MR_Segmentation and Segmentation tables for use by ElleDex";
                string MessageDetail = "Please see relevant articles in our Knowledge Base on how to prepare MR_Segmentation and Segmentation tables for use by ElleDex.";
                // The detail line repeats the closing sentence of MessageText with a full stop,
                // and it travels to CustomMsgBox as a separate argument.
                CustomMsgBox.Show(MessageHeader, MessageText, MessageDetail, SystemIcons.Application, "", "http://www.helpdesk.example/KnowledgeBase.html", 90);
            }
            else
            {
                // The grid is reset before the pass message so the user does not read rows from a
                // different check as failures of this one.
                dgv_SegmentedDataValidation.DataSource = null;
                MessageBox.Show("All codes in MR_Segmentation have a corresponding code in Segmentation.\r\nFor other checks carried out please click the other validation buttons.",
                    "Message", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information
                    );
            }
        }
        //-----------------------------------------------------------------------
        private void btn_NoSegmentRecords_Click(object sender, EventArgs e)
        {
            // The count lives in a variable named MissingRecords, as in the first test, but here
            // it is the number of rows in #NoSegRecords.
            int MissingRecords = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "Select Count(*) From #NoSegRecords"));
            lb_TestResults.Text = "Records without any Segmentation Codes: " + BusinessLayer.ConvertToComma(MissingRecords);
            if (MissingRecords > 0)
            {
                // Rows come from #NoSegRecords, which the message describes as records of the
                // table named in txt_ImpTable.
                string query = "Select Top 1000 * From #NoSegRecords";
                dgv_SegmentedDataValidation.DataSource = SqlHelper.ExecuteDataset(con, System.Data.CommandType.Text, query).Tables[0];
                
                string MessageHeader = "Records without Segmentation Codes";
                // MessageText is built by appending fixed sentences; it names the table from
                // txt_ImpTable at the moment the button is clicked.
                string MessageText = "The records displayed are records in " + txt_ImpTable.Text + " that have no segmentation codes assigned to them. " + Environment.NewLine;
                     MessageText += "N.B. Only the first 1,000 records are displayed to illustrate the issue." + Environment.NewLine;
                     MessageText += "Unassigned records have no possibility of selection using category or value code segmentation.";
                     MessageText += "You may still be able to select them using the Drilldown facility but unassigned records ";
                     MessageText += "is an indication that proper segmentation rules have not been applied. ";
                     MessageText += "Please see relevant articles in our Knowledge Base on how to prepare MR_Segmentation and Segmentation tables for use by ElleDex";
                     
                // Unlike the other tests, this one passes an empty string as the detail argument,
                // so all of its guidance is carried in MessageText.
                CustomMsgBox.Show(MessageHeader, MessageText, "", SystemIcons.Application, "", "http://www.helpdesk.example/KnowledgeBase.html", 90);
            }
            else
            {
                // A pass clears the shared grid, so rows from another check do not remain on
                // screen beside this result.
                dgv_SegmentedDataValidation.DataSource = null;
                MessageBox.Show("Each record in " + txt_ImpTable.Text + " has at least one segmentation code assigned to it. For other checks please click the other validation buttons.",
                    "Message",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information
                    );
            }
        }
        //------------------------------------------------------------
        private void btn_InvalidNumericData_Click(object sender, EventArgs e)
        {
            // The count of rows in #NonNumericData is read the same way as in the other tests and
            // reuses the MissingRecords name.
            int MissingRecords = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "Select Count(*) From #NonNumericData"));
            lb_TestResults.Text = "Records with invalid numeric data: " + BusinessLayer.ConvertToComma(MissingRecords);
            if (MissingRecords > 0)
            {
                // At most 1,000 rows are fetched, so a table with 40,000 bad values still binds
                // only 1,000 to the grid.
                string query = "Select Top 1000 * From #NonNumericData";
                dgv_SegmentedDataValidation.DataSource = SqlHelper.ExecuteDataset(con, System.Data.CommandType.Text, query).Tables[0];
                
                string MessageHeader = "Records with Invalid Numeric Value Data";
                string MessageText = "The records displayed are records in MR_Segmentation that have invalid numeric values entered for numeric value codes. " + Environment.NewLine;
                     MessageText += "N.B. Only the first 1,000 records are displayed to illustrate the issue." + Environment.NewLine;
                     MessageText += "This will cause ElleDex to malfunction if these value codes are selected.";
                     MessageText += "Please see relevant articles in our Knowledge Base on how to prepare MR_Segmentation and Segmentation tables for use by ElleDex";
                // The detail text gives the corrective action, while MessageText explains the
                // consequence of leaving the values invalid.
                string MessageDetail = "Please change all invalid numeric values for these codes to numeric values";
                CustomMsgBox.Show(MessageHeader, MessageText, MessageDetail, SystemIcons.Application, "", "http://www.helpdesk.example/KnowledgeBase.html", 90);
            }
            else
            {
                // With a zero count the grid is emptied before the pass message appears.
                dgv_SegmentedDataValidation.DataSource = null;
                MessageBox.Show("All numeric value code records in MR_Segmentation have valid numeric values. For other checks please click the other validation buttons.",
                    "Message",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information
                    );
            }
        }
        //------------------------------------------------------------
        private void btn_InvalidDateData_Click(object sender, EventArgs e)
        {
            // This is the date counterpart of the numeric test and reads #NonDateData; the two
            // differ only in table name and wording.
            int MissingRecords = Convert.ToInt32(SqlHelper.ExecuteScalar(con, System.Data.CommandType.Text, "Select Count(*) From #NonDateData"));
            lb_TestResults.Text = "Records with invalid date data: " + BusinessLayer.ConvertToComma(MissingRecords);
            if (MissingRecords > 0)
            {
                // The same 1,000-row cap applies, so the grid shows a sample while the label shows
                // the full count.
                string query = "Select Top 1000 * From #NonDateData";
                dgv_SegmentedDataValidation.DataSource = SqlHelper.ExecuteDataset(con, System.Data.CommandType.Text, query).Tables[0];
                
                string MessageHeader = "Records with Invalid Date Value Data";
                string MessageText = "The records displayed are records in MR_Segmentation that have invalid date values entered for date value codes. " + Environment.NewLine;
                     MessageText += "N.B. Only the first 1,000 records are displayed to illustrate the issue." + Environment.NewLine;
                     MessageText += "This will cause ElleDex to malfunction if these value codes are selected.";
                     MessageText += "Please see relevant articles in our Knowledge Base on how to prepare MR_Segmentation and Segmentation tables for use by ElleDex";
                // The detail text tells the user to replace the invalid entries with real dates,
                // matching the numeric test's detail text.
                string MessageDetail = "Please change all invalid date values for these codes to date values";
                CustomMsgBox.Show(MessageHeader, MessageText, MessageDetail, SystemIcons.Application, "", "http://www.helpdesk.example/KnowledgeBase.html", 90);
            }
            else
            {
                // A zero count clears whatever the previous test bound to the grid.
                dgv_SegmentedDataValidation.DataSource = null;
                MessageBox.Show("All date value code records in MR_Segmentation have valid date values. For other checks please click the other validation buttons.",
                    "Message",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );
            }
        }

        //------------------------------------------------------------

        private void cmb_DDServer_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            // Starting from the current DropDownWidth means the width can only grow. A list that
            // has already been widened keeps that width on later openings even if long items are
            // removed. With a starting width of 121 and a widest item measuring 180 pixels, the
            // result is 180 plus any scrollbar allowance.
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            // The Graphics object comes from this combo box, so MeasureString returns sizes for
            // the surface the list draws on.
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            // newWidth is overwritten on each pass and holds one item's measured width plus the
            // scrollbar allowance.
            int newWidth;
            // The loop casts each item to string, so every entry in Items must be a string or the
            // cast throws InvalidCastException. An empty list skips the loop and leaves the width
            // unchanged.
            foreach (string s in ((ComboBox)sender).Items)
            {
                // MeasureString returns a float, and the cast truncates it. The scrollbar
                // allowance is added to every item, so with 12 items and MaxDropDownItems of 8,
                // each measurement gains SystemInformation.VerticalScrollBarWidth.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                // Only a strictly larger measurement replaces the running value, so after the loop
                // width is the largest of the starting width and every item's measurement.
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // Writing the value back to the control keeps it for the next opening, and the next
            // call starts its comparison from this value.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler uses the same widening steps as cmb_DDServer_DropDown; it casts sender, so
        /// it must only be attached to a ComboBox.
        /// </summary>
        private void cmb_DDDatabase_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            // The list never narrows here, because the starting width is the current one.
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            // A non-string item, such as a bound DataRowView, would make this cast throw.
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The width is stored on the control, so later openings start from it.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler widens the list to its longest string, with the same steps and casts as the
        /// other DropDown handlers.
        /// </summary>
        private void cmb_DDTable_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The width only grows: if the widest item measures 90 pixels against a starting width
            // of 150, 150 is kept.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// The sizing rule is the same as above; the result depends only on the items present when
        /// the list opens.
        /// </summary>
        private void cmb_DDColumn_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // The truncating cast can drop up to one pixel per item, for example 180.7 becomes
                // 180.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler widens its list in the same way; the items must be strings for the foreach
        /// cast.
        /// </summary>
        private void cmb_ADServer_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // Each item's width is its text measured in the combo's Font plus the scrollbar
                // allowance when one applies.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This is the same widening handler, bound to a different combo box.
        /// </summary>
        private void cmb_ADDbase_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            // The starting point is the control's current width, so the result is never below it.
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The stored width remains after the list closes.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// The same measurement loop runs here; an empty Items collection leaves DropDownWidth as
        /// it was.
        /// </summary>
        private void cmb_ADTable_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // With MaxDropDownItems of 8, a list of 9 items adds the scrollbar width, while a
                // list of exactly 8 does not, because the test is strictly greater.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler sizes its list like the others, and its result reflects the items present
        /// when the list opens.
        /// </summary>
        private void cmb_ADCols_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The largest measured width, or the original width if it is larger, is written back.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This is the same widening handler; sender is cast, so attaching it to a non-ComboBox
        /// control throws.
        /// </summary>
        private void cmb_ImpServer_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // Every item is measured on each opening, so the cost grows with the number of
                // items.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// The list width is sized from the longest string entry, as in the other DropDown
        /// handlers.
        /// </summary>
        private void cmb_ImpDatabase_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The stored value becomes the lower bound for the next opening of this list.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// The widening steps match the other DropDown handlers; all items must be strings.
        /// </summary>
        private void cmb_ImpTable_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // Example: an item measuring 210.4 pixels with the scrollbar allowance applied
                // gives 210 plus that allowance.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler applies the same grow-only sizing to its own combo box.
        /// </summary>
        private void cmb_ImpCol_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The width is written back even when unchanged, which leaves it as it was.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This is the same widening handler, attached to another combo box.
        /// </summary>
        private void cmb_MR_Seg_MapServer_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // Each measurement uses the combo's own Font, so a larger font gives a wider
                // result for the same text.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler's sizing steps match the other DropDown handlers.
        /// </summary>
        private void cmb_Mr_Seg_MapDBName_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The result is kept on the control and is never reduced by these handlers.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler applies the same grow-only sizing; items must be strings.
        /// </summary>
        private void cmb_Map_MRSegTable_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // The scrollbar allowance is included once per item measurement, not summed across
                // items.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler measures every item and keeps the widest, as the others do.
        /// </summary>
        private void cmb_Map_MRSegCol_URN_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The list width persists for later openings.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This is the same widening handler for another combo box.
        /// </summary>
        private void cmb_Map_MRSegCol_Code_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // An empty string measures near zero, so it never raises the width.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler uses the same sizing steps; sender must be a ComboBox.
        /// </summary>
        private void cmb_Map_MRSegCol_Data_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The final width is the maximum of the starting width and all item measurements.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler widens its list in the same way as the others.
        /// </summary>
        private void cmb_MapServer_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // The comparison below uses this value as the candidate width for the current
                // item.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler applies the same grow-only sizing rule.
        /// </summary>
        private void cmb_MapDBName_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The width is kept on the control for the next opening.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// The list is sized from its longest string entry, as in the other DropDown handlers.
        /// </summary>
        private void cmb_Map_SegTable_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // A list with more items than MaxDropDownItems gets the scrollbar allowance on
                // every measurement.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This is the same widening handler; its items must be strings.
        /// </summary>
        private void cmb_Map_SegCol_Category_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The width is written back and never shrinks.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler's sizing steps match the other DropDown handlers.
        /// </summary>
        private void cmb_Map_SegCol_Code_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // The truncating cast turns the float measurement into whole pixels.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler applies the same grow-only sizing to its own combo box.
        /// </summary>
        private void cmb_Map_SegCol_Desc_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The final value is at least the width the control had on entry.
            combo.DropDownWidth = width;
        }

        /// <summary>
        /// This handler widens its list like the others; a non-string item throws at the cast.
        /// </summary>
        private void cmb_Map_SegCol_Value_DropDown(object sender, EventArgs e)
        {
            // Autosize Dropdown Width to widest contents in the list
            ComboBox combo = (ComboBox)sender;
            int width = combo.DropDownWidth;

            // Using the font of the current combobox
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;

            // Added width for the vertical scrollbar if present
            int vscrollBarWidth =
                     (combo.Items.Count > combo.MaxDropDownItems)
                           ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (string s in ((ComboBox)sender).Items)
            {
                // Each measurement includes the allowance when the item count exceeds
                // MaxDropDownItems.
                newWidth = (int)g.MeasureString(s, font).Width + vscrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The stored width is where the next call starts its comparison.
            combo.DropDownWidth = width;
        }
        //---------------------------
        private void pb_Comms_Information_Click(object sender, EventArgs e)
        {
            // The three \r\n sequences force line breaks, so the box shows at least four lines of
            // text whatever its width.
            MessageBox.Show("ElleDex needs to update\r\nyour Communications table.\r\nTo do this, you need to tell ElleDex where the records of your 'Communications'\r\nare kept and the fields that need to be updated",
                "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
                );
        }

    }
}
