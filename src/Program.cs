/*
 * Chooses the first form to run from the first line of server.ini next to the executable and the
 * command-line arguments. If that line is empty or missing, the Configuration form runs with
 * FromNav cleared. Otherwise, one '#'-separated argument opens frm_Navigation with its three
 * parts, and no arguments opens frm_Process.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using ElleDex;

namespace ElleDex
{
    static class Program
    {
        [STAThread]
        static void Main(string [] args)
        {
            string rdbtnvalue;
            string strData = "";
            // The connection settings on BusinessLayer are cleared to empty before any form
            // starts.
            BusinessLayer.str_Server = "";
            BusinessLayer.str_Database = "";
            BusinessLayer.str_UserID = "";
            BusinessLayer.str_Password = "";
            ///Serverfile
            rdbtnvalue = System.Windows.Forms.Application.StartupPath.ToString() + "\\server.ini";
            // Only the first line of server.ini is read; a missing file leaves the server line
            // empty.
            if (File.Exists(rdbtnvalue))
            {
                StreamReader _SRIni = new StreamReader(rdbtnvalue);
                strData = _SRIni.ReadLine();
                _SRIni.Close();
            }

            // ReadLine gives null for an empty file, so both checks are needed.
            if (strData == "" || strData == null)
            {
                BusinessLayer.FromNav = false;
                Application.Run(new Configuration());
            }
            else
            {
                //navigate to specific area in ElleDex if called from BI Server 
                frm_Navigation objSyncfrm = new frm_Navigation();
                string[] arr;
                if(args.Length > 0)
                {
                    rdbtnvalue = args[0];
                    // The argument needs at least two '#' characters so that arr[1] and arr[2]
                    // exist. The limit of 3 keeps any later '#' inside RecType, so "a#b#c#d" gives
                    // "a", "b" and "c#d".
                    arr = rdbtnvalue.Split(new char[] { '#' }, 3);
                    objSyncfrm.CmdBtnValue = arr[0];
                    objSyncfrm.RdbtnValue = arr[1];
                    objSyncfrm.RecType = arr[2];
                    Application.Run(objSyncfrm);
                }
                else
                    Application.Run(new frm_Process());
            }
        }
    }
}
