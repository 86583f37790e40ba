/*
 * Exports DataViews to a new Excel workbook through COM interop, fills an Excel template from a
 * 2-D string array, and reads a worksheet over Jet OLE DB for an import. The export and template
 * paths share the instance fields. Each public method sets dv or myTemplateValues, workbook and
 * worksheet, then calls private fill, style and selection helpers that act on whatever worksheet
 * currently holds. Progress goes out as integers through the prg event, via OnProgressChange and
 * ProgressEventArgs. The template path saves, quits and kills the Excel process it started, while
 * the export path leaves Excel open and visible.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;


namespace ElleDex
{
	public class LinkExcel
	{
		/// <summary>
		/// Listeners receive integer progress values; see OnProgressChange.
		/// </summary>
		public delegate void ProgressHandler(object sender,ProgressEventArgs e);
		public event ProgressHandler prg;
		private System.Data.DataView dv;
		private Microsoft.Office.Interop.Excel.Style styleRows; 
		private Microsoft.Office.Interop.Excel.Style styleColumnHeadings; 
		private Microsoft.Office.Interop.Excel.Application EXL;
		private Microsoft.Office.Interop.Excel.Workbook workbook; 
		private Microsoft.Office.Interop.Excel.Sheets sheets;
		private Microsoft.Office.Interop.Excel.Worksheet worksheet; 
		/// <summary>
		/// Set by UseTemplate and written row by row into the sheet, starting at cell B3.
		/// </summary>
		private String[,] myTemplateValues; 
		private int position;
		/// <summary>
		/// Id of the Excel process started by UseTemplate, read from its main window handle.
		/// killExcel ends only the process with this id.
		/// </summary>
		private int excelProcessId;
		/// <summary>
		/// Win32 call that returns the thread id and writes the owning process id of a window into
		/// lpdwProcessId.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
		// Call a method when doing an import

        public void ImportFromExcel(string path, string sheetName)
		{

            OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0 Data Source=" +
				path + "Extended Properties=Excel 8.0");
			string cnString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + 
				"; Extended Properties=Excel 8.0";
			// The using block closes and disposes the Jet connection even if the reader or the SQL
			// Server call throws.
			using(OleDbConnection cn2=new OleDbConnection(cnString))
			{
				// Jet addresses a worksheet as [Name$]. Any ] in the name is removed so it cannot
				// end the bracketed identifier, and a null sheet name becomes [$].
				OleDbCommand importCommand = new OleDbCommand("Select * FROM [" + (sheetName ?? "").Replace("]", "") +"$]",cn2);
				cn2.Open();

				string strSQL="";
				strSQL="SELECT * INTO #ExternalRecords FROM "+importCommand.ExecuteReader();
				// Runs on the SQL Server connection in DatabaseLayer.con, not on the Jet
				// connection.
				Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(DatabaseLayer.con,System.Data.CommandType.Text,strSQL);
				cn2.Close();
			}
		}

        /// <summary>
        /// Builds one workbook with two sheets. The exclude data fills the workbook's single
        /// starting sheet first. A new sheet named sheetName is then inserted in front of it and
        /// filled from dv, so the main data ends up as the first tab. Exceptions are shown in
        /// message boxes and not thrown to the caller.
        /// </summary>
        public void ExportToExcel(DataView dv, string path, string sheetName, DataView ExcludeDataView, string ExcludeSheetName)
        {
            try
            {
                // The fill helpers read this.dv, so it must point at the exclude view before the
                // first fill and at dv before the second.
                this.dv = ExcludeDataView;
                EXL = new Microsoft.Office.Interop.Excel.Application();
                // xlWBATWorksheet creates a workbook with exactly one worksheet, which is renamed
                // to ExcludeSheetName next.
                workbook = EXL.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);

               
                sheets = workbook.Sheets;

                worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(1);
                worksheet.Name = ExcludeSheetName;

                sheets = workbook.Sheets;

                int j = -1;
                // Finds the sheet index by name, and the last match wins. At this point the
                // workbook has one sheet, just given this name, so j ends as 1.
                for (int i = 1; i <= sheets.Count; i++)
                {
                    worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(i);

                    if (worksheet.Name.ToString().Equals(ExcludeSheetName))
                    {
                        j = i;
                    }

                }

                worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(j);
                // SetUpStyles runs before each fill because fillExcelCell applies the styles by
                // name.
                SetUpStyles();
                fillWorksheet_WithDataView();
                AddAutoShapesToExcel();
                SelectAllUsedCells();
                // Also points this.worksheet at the new sheet; the name search below selects it
                // again.
                AddWorksheetToExcelWorkbook(workbook, sheetName);
                this.dv = dv;
                sheets = workbook.Sheets;

                j = -1;
                for (int i = 1; i <= sheets.Count; i++)
                {
                    worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(i);

                    if (worksheet.Name.ToString().Equals(sheetName))
                    {
                        j = i;
                    }

                }

                worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(j);
                SetUpStyles();
                fillWorksheet_WithDataView();
                AddAutoShapesToExcel();
                SelectAllUsedCells();


                try
                {
                    // Reports 100 as completion, whatever the last per-row value was.
                    ProgressEventArgs prgargs = new ProgressEventArgs(100);
                    OnProgressChange(prgargs);
                    MessageBox.Show("Data exported to Excel successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Hands Excel to the user, open and visible. Only the interop references are
                    // released; the Excel process is not quit.
                    EXL.UserControl = true;
                    EXL.Visible = true;
                    if (System.Runtime.InteropServices.Marshal.IsComObject(workbook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(EXL)) System.Runtime.InteropServices.Marshal.ReleaseComObject(EXL);
                    EXL = null;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    MessageBox.Show("User closed Excel manually");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }
        }
		/// <summary>
		/// Opens the template, renames its first sheet ATemplate, writes myTemplateValues into it,
		/// saves the result and then ends the Excel process. Errors up to the save show a message
		/// box. A COMException during save or shutdown is only written to the console.
		/// </summary>
		public void UseTemplate(String path,String templatePath,String[,] myTemplateValues)
		{
			try
			{
					this.myTemplateValues=myTemplateValues;

					EXL = new Microsoft.Office.Interop.Excel.Application();
					// The process id is read now, while the window handle is valid, so killExcel
					// can find this instance after Quit.
					GetWindowThreadProcessId(new IntPtr(EXL.Hwnd), out excelProcessId);
					workbook = EXL.Workbooks.Open(templatePath,0,false,5,"","",false,Microsoft.Office.Interop.Excel.XlPlatform.xlWindows,"",true,false,0,true,false,false);
					sheets = workbook.Sheets;
					
					worksheet = (Microsoft.Office.Interop.Excel.Worksheet)sheets.get_Item(1);
					worksheet.Name = "ATemplate";
					
					
					
					fillTemplate_WithTestValues();
					SelectAllUsedCells();
				
					
			
	

					try
					{
						// Close(true, path) saves the changes under the file name path.
						workbook.Close(true,path,System.Type.Missing);
						EXL.UserControl=false;
						EXL.Quit();
                        EXL = null;
						// After Quit, the recorded process is killed so the Excel instance does
						// not stay behind while COM references remain.
						killExcel();
						ProgressEventArgs prgargs2= new ProgressEventArgs(100);
						OnProgressChange(prgargs2);
						MessageBox.Show("Finished adding test values to Template","Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
	
					}
					catch(System.Runtime.InteropServices.COMException)
					{
						System.Console.WriteLine("User closed Excel manually, so we don't have to do that");
					}
			}
			catch(Exception e)
			{
				MessageBox.Show("Error "+e.Message);
			}

		}
		/// <summary>
		/// Looks up each named style in the workbook. The Styles indexer throws when the name is
		/// absent, and the catch then creates and formats the style. A second call on the same
		/// workbook, as in ExportToExcel, reuses the styles created by the first.
		/// </summary>
		private void SetUpStyles()
		{
			try
			{
				styleColumnHeadings = (Microsoft.Office.Interop.Excel.Style)workbook.Styles["styleColumnHeadings"];
			}
			catch
			{
				styleColumnHeadings = (Microsoft.Office.Interop.Excel.Style)workbook.Styles.Add("styleColumnHeadings",Type.Missing); 
				styleColumnHeadings.Font.Name="Arial";
				styleColumnHeadings.Font.Size="12";
				styleColumnHeadings.Font.Color=Microsoft.Office.Interop.Excel.XlRgbColor.rgbWhite;
				styleColumnHeadings.Interior.Color=Microsoft.Office.Interop.Excel.XlRgbColor.rgbBlack;
				styleColumnHeadings.Interior.Pattern = Microsoft.Office.Interop.Excel.XlPattern.xlPatternSolid;
			}
			try
			{
				styleRows = (Microsoft.Office.Interop.Excel.Style)workbook.Styles["styleRows"];
			}
			catch
			{
				styleRows = (Microsoft.Office.Interop.Excel.Style)workbook.Styles.Add("styleRows",Type.Missing); 
				styleRows.Font.Name="Arial";
                // #,### shows thousands separators and no decimals, so 12345 appears as 12,345 and
                // 0 appears as an empty cell.
                styleRows.NumberFormat = "#,###";
				styleRows.Font.Size="10";
				styleRows.Font.Color=Microsoft.Office.Interop.Excel.XlRgbColor.rgbBlack;
				styleRows.Interior.Color = Microsoft.Office.Interop.Excel.XlRgbColor.rgbSilver;
				styleRows.Interior.Pattern = Microsoft.Office.Interop.Excel.XlPattern.xlPatternSolid;
			}

		}
		/// <summary>
		/// Writes the column names into row 1 with the heading style, then each DataView row into
		/// rows 2 onward, one cell per column starting at column A.
		/// </summary>
		private void fillWorksheet_WithDataView()
		{
            
			position = 0;
			int j=1;
			int i=1;
			for(int k=0;k<dv.Table.Columns.Count;k++)
			{
				fillExcelCell(worksheet,j,i++,dv.Table.Columns[k].ToString(),styleColumnHeadings.Name);
			}
			j=2;i=1;
			for( int k=0;k<dv.Count;k++)
			{
				for(int c=0;c<dv.Table.Columns.Count;c++)
				{
					fillExcelCell(worksheet,j,i++,dv[k][c].ToString(),styleRows.Name);
	
				}
				i=1;
				j++;
				// j has already moved to the next row. For 4 rows, 100/4 = 25 gives 25*3+2 = 77
				// after the first row and 25*6+2 = 152 after the last. The division is integer, so
				// with more than 100 rows it is 0 and every report is 2. An empty view skips the
				// loop and never divides.
				position=(100/dv.Count*(j))+2;
				ProgressEventArgs prgargs=new ProgressEventArgs((position));
				OnProgressChange(prgargs);
			}
            

		
		}
		/// <summary>
		/// Row and column are 1-based Excel cell indices. Each cell is selected, written as text,
		/// styled, autofitted and bordered on its own, and every step is a separate COM call.
		/// </summary>
		private void fillExcelCell(Microsoft.Office.Interop.Excel.Worksheet worksheet,int row,int col,System.Object Value,string StyleName)
		{
		
			 
			Microsoft.Office.Interop.Excel.Range tempRange = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[row,col];
			tempRange.Select();
			
			tempRange.Value2= Value.ToString();
			tempRange.Style = StyleName;
			tempRange.Columns.EntireColumn.AutoFit();
			tempRange.Borders.LineStyle =Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
			


		}
		/// <summary>
		/// Any exception while formatting the shapes is caught and dropped, so this step cannot end
		/// an export.
		/// </summary>
		private void AddAutoShapesToExcel()
		{
			int[] rows = {3,10};
			Microsoft.Office.Interop.Excel.Shape[] shapes = new Microsoft.Office.Interop.Excel.Shape[rows.Length];
			try
			{
				for(int i=0;i<rows.Length;i++)
				{
					shapes[i].Rotation=45;
					shapes[i].Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
					shapes[i].Fill.Transparency = 0;
					shapes[i].Line.Weight = (float)1.75;
					shapes[i].Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineSolid;
					shapes[i].Line.Transparency = 0;
					shapes[i].Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
					shapes[i].Line.ForeColor.RGB = (int)(Microsoft.Office.Interop.Excel.XlRgbColor.rgbBlack);
					shapes[i].Line.BackColor.RGB = (int)(Microsoft.Office.Interop.Excel.XlRgbColor.rgbWhite);
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
				
			}
		}
		/// <summary>
		/// Selecting the whole sheet makes A1 the active cell. CurrentRegion then selects the block
		/// of filled cells joined to A1, which is the table written from A1.
		/// </summary>
		private void SelectAllUsedCells()
		{
			Microsoft.Office.Interop.Excel.Range cell = worksheet.Cells ;
			cell.Select();
			cell.CurrentRegion.Select();
		}
		// the method below fills the worksheet with test values
		private void fillTemplate_WithTestValues()
		{
			// The values go into a block whose top-left cell is B3 (row 3, column 2), and each
			// array row becomes one sheet row.
			int j=3;
			int i=2;
			position=0;
			for (int k=myTemplateValues.GetLowerBound(0);k<=myTemplateValues.GetUpperBound(0);k++)
			{
				for(int c=myTemplateValues.GetLowerBound(1);c<=myTemplateValues.GetUpperBound(1);c++)
				{
				
					
					
					// Progress uses the total element count. A 2 by 5 array gives 100/10 = 10, so
					// the rows report 0 and 10; the value changes only from row to row.
					position=(100/myTemplateValues.Length)*(k);
					ProgressEventArgs prgargs=new ProgressEventArgs((position));
					OnProgressChange(prgargs);
					Microsoft.Office.Interop.Excel.Range tempRange = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[j,i++];
					tempRange.Select();
					tempRange.Value2=myTemplateValues[k,c].ToString();
					tempRange.Rows.EntireRow.AutoFit();

				}
				i=2;
				j++;
			}
			

		}
		/// <summary>
		/// Matches both the process name excel and the id recorded in UseTemplate, so other running
		/// Excel instances are left alone. Any failure while listing or killing processes is shown
		/// in a message box.
		/// </summary>
		private void killExcel()
		{
            EXL = null;
            try
			{
				
			
				System.Diagnostics.Process[] myProcesses;
				myProcesses = System.Diagnostics.Process.GetProcesses();
				foreach(System.Diagnostics.Process myProcess in myProcesses)
				{				
					if(myProcess.ProcessName.ToLower().Equals("excel") && myProcess.Id==excelProcessId)
						myProcess.Kill();
				}
			}
			catch(Exception E)
			{
				MessageBox.Show("ERROR "+E.Message);
			}
			
		}
		/// <summary>
		/// Inserts a new sheet, names it worksheetName and makes it this.worksheet. A second Excel
		/// application is started and quit here. The finally block releases the COM references
		/// whether or not the add succeeds.
		/// </summary>
		private void AddWorksheetToExcelWorkbook(Microsoft.Office.Interop.Excel.Workbook xlWorkbook, string worksheetName)
		{
			Microsoft.Office.Interop.Excel.Application xlApp = null;
			Microsoft.Office.Interop.Excel.Sheets oSheets = null;
			Microsoft.Office.Interop.Excel.Worksheet oNewSheet = null;

			try
			{
                if ((xlApp = new Microsoft.Office.Interop.Excel.Application()) == null) return;
				oSheets = xlWorkbook.Sheets;
				// Passing oSheets[1] as the Before argument makes the new sheet the first tab.
				oNewSheet = (Microsoft.Office.Interop.Excel.Worksheet)oSheets.Add(oSheets[1],System.Type.Missing,System.Type.Missing,System.Type.Missing);
				oNewSheet.Name = worksheetName;
				this.worksheet=oNewSheet;
                xlApp.Quit();
				
			}
            finally
			{
				
				if (System.Runtime.InteropServices.Marshal.IsComObject(oNewSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oNewSheet);
				if (System.Runtime.InteropServices.Marshal.IsComObject(oSheets)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oSheets);
				if (System.Runtime.InteropServices.Marshal.IsComObject(xlApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
				xlApp = null;
			}
		}
		/// <summary>
		/// Raises prg only when there is a subscriber. Being virtual, it may be overridden by a
		/// subclass to change or intercept reporting.
		/// </summary>
		public virtual void OnProgressChange(ProgressEventArgs e)
		{
			if (prg!=null)
				prg(this,e);
		}
	}
	
	/// <summary>
	/// Carries one read-only integer progress value. LinkExcel passes percentage-style values,
	/// which for the per-row export can exceed 100.
	/// </summary>
	public class ProgressEventArgs:System.EventArgs
	{
		private int prgValue;

		// this takes an int
		public ProgressEventArgs(int prgValue)
		{

			this.prgValue=prgValue;
		}
		public int ProgressValue
		{
			get
			{
				return this.prgValue;
			}

		}
	} // ends the event args class
	
}
