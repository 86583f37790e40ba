/*
 * Shows extracted records in a local Access report database. It optionally records the run through
 * frm_RecordComms, links a SQL Server table into ReportData.mdb under the fixed name
 * ExtractedRecords, then opens that file in an Access instance created with the object. The link
 * is rebuilt only while Access is not visible, so later calls on the same object while Access is
 * showing reuse the existing link.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Access;
using ADOX;

namespace ElleDex
{
	
	/// <summary>
	/// Summary description for LinkAccess.
	/// </summary>
	public class LinkAccess
	{
		
		/// <summary>
		/// One Access instance per LinkAccess object, created when the object is constructed.
		/// </summary>
		Microsoft.Office.Interop.Access.ApplicationClass oAccess = new Microsoft.Office.Interop.Access.ApplicationClass();
		/// <summary>
		/// Kept between calls and cleared in frc_FormClosed, so each call builds a new dialog.
		/// </summary>
		frm_RecordComms frc;
		
		public LinkAccess()
		{
			
		}
		
		public void Generate_Access_Report()	
		{
			if (MessageBox.Show("Would you like to record this in the Communications History Table?","Message",MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk)==DialogResult.Yes)
			{
				if (frc==null) 
				{
					frc = new frm_RecordComms(); 
					frc.FormClosed += new FormClosedEventHandler(frc_FormClosed);
				}
				
				frc.ShowDialog();
			
			}

			if(oAccess.Visible==false)
			{
				// The remote table is named "zAD_" followed by BusinessLayer.str_Tab_Name.
				SQLServerLinkedTable("zAD_"+BusinessLayer.str_Tab_Name);
			}

			try
			{
				oAccess.Visible = true;
				oAccess.OpenCurrentDatabase(Application.StartupPath.ToString() +"\\AccessDatabase\\ReportData.mdb",false,"");
				oAccess.RunCommand(AcCommand.acCmdAppMaximize);
			}
			catch(Exception ex)
			{
				// Any error here drops the Access reference without showing a message.
				oAccess = null; 
			}
		}

		private void frc_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.frc = null;
		}

        private void SQLServerLinkedTable(String str_TableName)
        {
			ADOX.Catalog dbcat = new Catalog();
			ADOX.Table sstable = new Table();

			String sConnect = "";
			String connStr = "";


			// Builds an ODBC link string with SQL login credentials in SQL SERVER mode or Windows
			// authentication in WINDOWS mode; any other mode leaves it empty.
			if (BusinessLayer.str_Server_Mode=="SQL SERVER")
			{
				connStr = "ODBC;Driver={SQL Server};" + 
					"Server={"+BusinessLayer.str_Server + "};" 
					+ "Database="+BusinessLayer.str_Database + ";Uid="
					+BusinessLayer.str_UserID +";Pwd="
					+BusinessLayer.str_Password +";"; 
			}
			else if(BusinessLayer.str_Server_Mode=="WINDOWS")
			{
				connStr = "ODBC;Driver={SQL Server};Server={"
					+BusinessLayer.str_Server + "};" + "Database="
					+BusinessLayer.str_Database + ";Integrated Security=SSPI;";
			}

			sConnect = "ExtractedRecords";

			dbcat.let_ActiveConnection("Provider=Microsoft.Jet.OLEDB.4.0;" 
				+ "Data Source=" + Application.StartupPath.ToString() + "\\AccessDatabase\\ReportData.mdb;");

			sstable.Name = sConnect;
			sstable.ParentCatalog = dbcat;
			// These Jet properties make the new table a link to str_TableName on SQL Server rather
			// than a local table.
			sstable.Properties["Jet OLEDB:Create Link"].Value = true;
			sstable.Properties["Jet OLEDB:Remote Table Name"].Value = str_TableName;
			sstable.Properties["Jet OLEDB:Link Provider String"].Value = connStr;

			//check whether the table name already exists in MS Access database, 
			for(int i=0; i<dbcat.Tables.Count;i++)
			{
				if(sConnect == dbcat.Tables[i].Name)
				{
					dbcat.Tables.Delete(sConnect);
					break; 
				}
			}
					
			dbcat.Tables.Append(sstable);

			dbcat.Tables.Refresh();
			dbcat = null;
			
			
			// UserControl hands the Access window to the user, so it stays open after this code is
			// done with it.
			oAccess.UserControl = true;
			oAccess.OpenCurrentDatabase(Application.StartupPath.ToString() +"\\AccessDatabase\\ReportData.mdb",false,"");
			oAccess.RunCommand(AcCommand.acCmdAppMaximize);

			
        }

	}
}
