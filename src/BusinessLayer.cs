/*
 * Holds the settings and helper routines of a Windows Forms front end for SQL Server. Read_ini
 * decrypts the first line of server.ini into the shared static server, database, user and password
 * fields. bl_ConnectServer builds a connection string from those fields. Elledex_Settings then
 * sets the session date format and picks a per-user temp table name. Most queries go to a
 * DatabaseLayer or Configuration instance. Get_CompName_UserName must run before Check_Server and
 * Get_TempID, and Read_ini before bl_ConnectServer. Static helpers handle month names, digit
 * grouping and Triple DES string encryption.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;

namespace ElleDex
{
   public class BusinessLayer
    {
       #region "Declaration"
        /// <summary>
        /// These static fields are shared by every BusinessLayer instance. Read_ini fills server,
        /// database, user and password, and bl_ConnectServer reads them back, so a new instance
        /// sees values loaded by an earlier one.
        /// </summary>
        public static string str_Server = "";
        public static string str_Database = "";
        public static string str_KeyCode = "";
        public static string str_UserID = "";
        public static string str_Password = "";
        public static string str_Server_Mode = "";
        public static string str_Configure = "";
        public static string str_Code = "";
        public static string str_AllRecords_Srvr = "";
        public static string str_AllRecords_Dbase = "";
        public static string str_AllRecords_Table = "";
        public static string Str_AllRecords_IDColumn = "";
        public static string Str_AllRecPath = "";
        public static string Str_ApplicationName = "ElleDex";

        /// <summary>
        /// Left null until Get_CompName_UserName runs, so Check_Server and Get_TempID fail with a
        /// null reference if they are called earlier.
        /// </summary>
        public static string str_CompName  ;
        public static string str_CurrentUser;
        public static string str_TempTableID ;
        public static int ss_I ;
        public static int b ;

        public static string Str_MRS_DBN = "";
        public static string Str_SGM_DBN = "";
        public static string Str_UserType = "";

        public static bool Bool_ImportInclude = true;
        public static bool Bool_ImportOption = true;
        public static bool Bool_ImportExclude = true;
        public static bool Bool_ZeroCounts = false;
        public static bool g_Surf = false;
        public static bool bool_Refreshed = false;
        public static bool bool_OE_Refresh = false;
        public static bool FromNav = false;
        /// <summary>
        /// A separate Random per instance, used only to add a number suffix to temp table names in
        /// Get_TempID.
        /// </summary>
        System.Random rand_Num = new System.Random();

        /// <summary>
        /// Instance helpers that most methods here delegate to, created once with each
        /// BusinessLayer.
        /// </summary>
        DatabaseLayer DbLayer = new DatabaseLayer();
        Configuration frmCon = new Configuration();
        public static bool F_Read = true;
        public static string str_CmbTableName = "";
        public static string str_Tab_Name = "";
        public static bool Bool_UpdateOpenExist = false;
        public static string str_ExistTableName = "";
        public static bool bool_OpenExist = false;
        public static bool bool_Unload = false;
        #endregion

        public void Get_CompName_UserName()
        {
            str_CompName = Environment.MachineName.ToString();
            str_CurrentUser = Environment.UserName.ToString();
            // Dots become underscores, so a user name like "a.b" gives "a_b". The name is later
            // joined into a temp table name in Get_TempID.
            str_CurrentUser = str_CurrentUser.Replace(".", "_"); // Remove Special Char
        }
        public bool Check_Server(string str_BServer)
        {
            bool Server_Status = false;
            DatabaseLayer DbLayer = new DatabaseLayer();

           
            // The server name matches this machine when both sides agree after trimming and
            // upper-casing, so " srv1 " and "SRV1" count as equal. No further check is done in
            // that case.
            if (str_CompName.Trim().ToUpper() == str_BServer.Trim().ToUpper())
            {
                Server_Status = true;
            }
            else
            {
                // Any other name is checked by the Configuration helper.
                Server_Status=frmCon.Valid_ServerName(str_BServer);
            }
            return Server_Status;
        }
        public bool Check_Database(string str_BServer, string str_BDatabase)
        {
            bool Database_Status = false;
            bool Bool_Server = false;
            Bool_Server=Check_Server(str_BServer);
            // A bad server ends the check at once with false and no message. Only a failed
            // database check shows the dialog below.
            if (Bool_Server==false)
            {
                return Database_Status;
            }
            // VerifyDatabase takes no arguments, so the result depends on the Configuration
            // instance's own state and not on str_BDatabase.
            Database_Status = frmCon.VerifyDatabase();

            if (Database_Status == false)
            {
                MessageBox.Show("Please enter valid Database name in ini file", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Database_Status;

        }
        public System.Data.DataTable SelectDistintCol(System.Data.DataTable Table_Name, string Col_Name)
        {
            DataTable Dt_ColName;
            DatabaseLayer DbLayer = new DatabaseLayer();
            // The distinct values are taken from a DataTable already in memory; no query is sent
            // to the server.
            Dt_ColName = DbLayer.SelectDistinct(Table_Name, Col_Name);
            return Dt_ColName;
        }
        public bool Read_ini()
        {
            bool Bool_RecEmpty = false;
            string FilePath;
            string ReadLine = "";

             // The file is always read from the program's startup folder. A missing file makes the
             // StreamReader constructor throw, and nothing here catches it.
             FilePath = Application.StartupPath.ToString() + "\\server.ini";

             System.IO.StreamReader SrFile = new System.IO.StreamReader(FilePath);

            string strKeyWord = "";
            int ivalue = 0;
                  
            // Only the first line is used. It holds one encrypted string with all four settings.
            ReadLine = SrFile.ReadLine();

            if (ReadLine !="" && ReadLine !=null)
            {
                // Decrypted with the hashed-key option, so the file must have been written by
                // Encrypt(..., true).
                ReadLine = Decrypt(ReadLine,true);

                strKeyWord = "DATABASE=";

                ivalue = ReadLine.IndexOf(strKeyWord, 0);

                // The first seven characters are a label and are skipped. The server name runs up
                // to "DATABASE=". For example, if that label is followed by "S1", "DATABASE="
                // starts at index 9 and the server is Substring(7, 2) = "S1".
                str_Server = ReadLine.Substring(7, ivalue - 7);
                // The rest of the line starts after the 9-character "DATABASE=" label. Each later
                // step cuts off the part already read in the same way.
                ReadLine = ReadLine.Substring(ivalue + 9, ReadLine.Length - (ivalue + 9));
                strKeyWord = "USER_ID=";

                ivalue = ReadLine.IndexOf(strKeyWord, 0);

                str_Database = ReadLine.Substring(0, ivalue);
                // Skips the 8 characters of "USER_ID=".
                ReadLine = ReadLine.Substring(ivalue + 8, ReadLine.Length - (ivalue + 8));
                strKeyWord = "PASSWORD=";

                ivalue = ReadLine.IndexOf(strKeyWord, 0);

                str_UserID = ReadLine.Substring(0, ivalue);
                // Skips the 9 characters of "PASSWORD=". Everything left, to the end of the line,
                // is the password.
                ReadLine = ReadLine.Substring(ivalue + 9, ReadLine.Length - (ivalue + 9));

                str_Password = ReadLine.Substring(0, ReadLine.Length);
            }
            else
            {
                Bool_RecEmpty = true;
            }

            // A missing database, server or user ID all mark the record as empty. An empty
            // password is allowed.
            if (str_Database.Equals(""))
            {
                Bool_RecEmpty = true;
            }
            if (str_Server.Equals(""))
            {
                Bool_RecEmpty = true;
            }
            if (str_UserID.Equals(""))
            {
                Bool_RecEmpty = true;
            }
            SrFile.Close();
            // true means the settings are incomplete, so callers treat a false result as success.
            return Bool_RecEmpty;
        }

        public void Set_SqlDateformat()
        {
            SqlCommand SqlComm = new SqlCommand();
            // SET DATEFORMAT applies to the whole session, so later date strings sent on this
            // connection are read as day-month-year. For example, '03/04/2020' becomes 3 April.
            SqlComm.CommandText = " Set Dateformat dmy";
            // Uses the static DatabaseLayer.con, which must already be open or ExecuteNonQuery
            // throws.
            SqlComm.Connection = DatabaseLayer.con;
            SqlComm.ExecuteNonQuery();
        }

        public void Elledex_Settings()
        {
            // The date format is set first, then the temp table name is reserved, on the same
            // session.
            Set_SqlDateformat();
            str_TempTableID = Get_TempID();
        }
        string Get_TempID()
        {
            string Maxid = "";
            // The leading '#' makes this a SQL Server local temp table name, seen only by its own
            // session. The user name plus a random number keep concurrent users apart, e.g.
            // "#Test_a_b_12345".
            string str_TableName = "#Test_" + str_CurrentUser.Trim() + "_" + rand_Num.Next();
            Maxid = DbLayer.Validate_TempObject(str_TableName);
            return Maxid;
        }
        public bool Drop_TempTable(string str_TableName, string str_TempTableID)
        {
            bool Bool_Success = false;
            string str_Query = "";
            // Everything after the "--" is a SQL comment, so only the name prefix filter runs.
            // Every temp table whose name starts with str_TableName matches. Quotes are doubled so
            // the name stays inside the literal.
            str_Query = "select * from tempdb.dbo.sysobjects  where name like '" + str_TableName.Replace("'", "''") + "%' --and right(name,12)='" + str_TempTableID.Replace("'", "''") + "'";
            Bool_Success = DbLayer.Temp_TableDrop(str_TableName, str_Query);
            return Bool_Success;
        }

        public bool Execute_InsertStatements(string strTable, string strCols, string strValues)
        {
            bool Bool_Success = false;
            // Every single quote in the value list is changed to '@' before it is passed on.
            strValues = strValues.Replace("'", "@");
            DbLayer.Execute_Insert(strTable, strCols, strValues);
            return Bool_Success;
        }

        public static int ExecuteCommand(string Command, int Timeout)
        {
            int ExitCode;
            // The command goes through "cmd.exe /C", so shell syntax such as pipes and redirection
            // works. No window is shown.
            ProcessStartInfo ProcessInfo = new ProcessStartInfo("cmd.exe", "/C " + Command);
            ProcessInfo.CreateNoWindow = true;
            ProcessInfo.UseShellExecute = false;

            Process process = Process.Start(ProcessInfo);
            // Timeout is in milliseconds. If the process is still running when it runs out, it is
            // killed, and the second WaitForExit lets ExitCode be read.
            if (!process.WaitForExit(Timeout))
            {
                process.Kill();
                process.WaitForExit();
            }

            ExitCode = process.ExitCode;
            process.Close();

            return ExitCode;

        }
        public bool Execute_SQL(string str_SQL)
        {
            bool Bool_Success = false;
            Bool_Success=DbLayer.Execute_SQL(str_SQL);
            return Bool_Success;
        }
        public int GetNetCount_SQL(string str_SQL)
        {
            int Temp_IQtyNet = 0;
            Temp_IQtyNet = DbLayer.GetNetCount_SQL(str_SQL);
            return Temp_IQtyNet;
        }
     
        #region "SP Execution"
        /// <summary>
        /// Describes up to three stored procedure parameters as strings: name, type, size, value
        /// and direction. The DatabaseLayer result is returned unchanged.
        /// </summary>
        public string  bl_SPExecute(string str_SPname, string str_Param1_Name, string str_Param1_Type, string str_Param1_Size, string str_Param1_Value, string str_Param1_InOutType,
            string str_Param2_Name, string str_Param2_Type, string str_Param2_Size, string str_Param2_Value, string str_Param2_InOutType,
            string str_Param3_Name, string str_Param3_Type, string str_Param3_Size, string str_Param3_Value, string str_Param3_InOutType, string str_ParamOut)
        {
            string strtmp ="";
            strtmp = DbLayer.SP_Execute(str_SPname, str_Param1_Name, str_Param1_Type, str_Param1_Size, str_Param1_Value, str_Param1_InOutType, str_Param2_Name, str_Param2_Type, str_Param2_Size, str_Param2_Value, str_Param2_InOutType, str_Param3_Name, str_Param3_Type, str_Param3_Size, str_Param3_Value, str_Param3_InOutType, str_ParamOut);
            return strtmp;
        }
        #endregion
        #region "common"

        public ComboBox bl_FillCombo(string str_TableName, string str_ColName)
        {
            
            DataSet Dset_Name;
            // Returns a new ComboBox that is not on any form. The caller must add it or copy its
            // DataSource.
            ComboBox Cmb_Filll = new ComboBox();
            string Str_Query;

            // Table and column names go straight into the SQL text. Distinct values come back in
            // sorted order.
            Str_Query = "Select distinct " + str_ColName + " from " + str_TableName + " order by " + str_ColName;
            System.Diagnostics.Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            Dset_Name = DbLayer.dl_DistinctRecords(Str_Query);
            // Binds to the first table of the result, and the column name doubles as the
            // DisplayMember.
            Cmb_Filll.DataSource = Dset_Name.Tables[0];
            Cmb_Filll.DisplayMember = str_ColName;
            stopWatch.Stop();
            string elapsedTime = stopWatch.ElapsedMilliseconds.ToString();
            return Cmb_Filll;
        }
        /// <summary>
        /// Matching is case-sensitive and needs exact three-letter English names. "jan" or
        /// "January" return 0, as does any other unknown text.
        /// </summary>
        public static int ConvertMonth(string mnth)
        {
            int mth = 0;
            switch (mnth)
            {
                case "Jan":
                    mth = 1;
                    break;
                case "Feb":
                    mth = 2;
                    break;
                case "Mar":
                    mth = 3;
                    break;
                case "Apr":
                    mth = 4;
                    break;
                case "May":
                    mth = 5;
                    break;
                case "Jun":
                    mth = 6;
                    break;
                case "Jul":
                    mth = 7;
                    break;
                case "Aug":
                    mth = 8;
                    break;
                case "Sep":
                    mth = 9;
                    break;
                case "Oct":
                    mth = 10;
                    break;
                case "Nov":
                    mth = 11;
                    break;
                case "Dec":
                    mth = 12;
                    break;
            }
            return mth;
        }
        /// <summary>
        /// The reverse of ConvertMonth. Any value outside 1 to 12 gives an empty string.
        /// </summary>
        public static string ConvertIntToMonth(int i_mnth)
        {
            string mth = "";
            switch (i_mnth)
            {
                case 1:
                    mth = "Jan";
                    break;
                case 2:
                    mth = "Feb";
                    break;
                case 3:
                    mth = "Mar";
                    break;
                case 4:
                    mth = "Apr";
                    break;
                case 5:
                    mth = "May";
                    break;
                case 6:
                    mth = "Jun";
                    break;
                case 7:
                    mth = "Jul";
                    break;
                case 8:
                    mth = "Aug";
                    break;
                case 9:
                    mth = "Sep";
                    break;
                case 10:
                    mth = "Oct";
                    break;
                case 11:
                    mth = "Nov";
                    break;
                case 12:
                    mth = "Dec";
                    break;
            }
            return mth;
        }

        #endregion
        public bool bl_ConnectServer()
        {
            bool bool_Status = false;

            Check_Server(str_Server);
            SqlConnection con = new SqlConnection();
            str_Server_Mode = "SQL SERVER";
            // The workstation id is set to the server name. MultipleActiveResultSets lets several
            // readers stay open at once on this one connection.
            con = DbLayer.Open_Connection("workstation id=" + str_Server + ";packet size=4096;MultipleActiveResultSets=True; " +
                    "user id=" + str_UserID + ";password=" + str_Password + ";server=" + str_Server + ";persist security info=False;initial catalog=" + str_Database + "");
            
            // Success is judged only by the state of the connection that DatabaseLayer returns.
            if (con.State == System.Data.ConnectionState.Open)
            {
                bool_Status = true;
            }
            return bool_Status;
        }

        public  string  bl_Get_Databases(string str_ServerName)
        {
            string Str_Values ;
            string Str_Query = "";
            Str_Query = frmCon.bl_Get_Databases(str_ServerName);
            Str_Values = Str_Query;
            return Str_Values;
        }

        public string bl_Get_Tables(string str_ServerName, string str_Database)
        {
            string Str_Values = "";
            Str_Values = DbLayer.dl_GetTables(str_ServerName, str_Database);

            return Str_Values;
        }
        public string bl_GetTableColumns(string str_ServerName, string str_Database, string str_Table)
        {
            string Str_Values = "";
            Str_Values = frmCon.dl_GetTableColumns(str_ServerName, str_Database, str_Table);
            return Str_Values;
        }

      
        public  bool 	bl_AddLinkedServer(string str_ServerName)
        {
            bool Status = false;
            Status = DbLayer.dl_AddLinkedServer(str_ServerName);
            return Status;
        }

        public  bool CheckTable(string str_ServerName, string str_Database, string str_Table)
        {
            string[] DTableArray;
            string Str_Values = "";

            // Table names come back as one comma-separated string and are matched whole.
            Str_Values = bl_Get_Tables(str_ServerName, str_Database);
            DTableArray = new string[Str_Values.Length];
            DTableArray = Str_Values.Split(',');
            // str_Table is upper-cased and compared exactly, with or without a "DBO." schema
            // prefix. List entries match only if they are upper case with no spaces around the
            // commas.
            if (Array.IndexOf(DTableArray, str_Table.ToUpper()) >= 0 || Array.IndexOf(DTableArray, "DBO." + str_Table.ToUpper()) >= 0)
            {
                return true;
            }
            return false;
        }
        public bool Check_TempTable(string str_TableName,string str_TempTableID)
        {
            bool Bool_Success = false;
            string str_Query = "";
            // Builds the same prefix-only lookup as Drop_TempTable; the text after "--" is a SQL
            // comment.
            str_Query = "select * from tempdb.dbo.sysobjects  where name like '" + str_TableName.Replace("'", "''") + "%' --and right(name,12)='" + str_TempTableID.Replace("'", "''") + "'";
            Bool_Success = DbLayer.Check_TempTable(str_TableName, str_Query);
            return Bool_Success;
        }
        #region "  Commonlayer "


        #region "  Read Ini Value "

        public static string getIniValue(string Key)
        {
            try
            {
                // Reads the same server.ini as Read_ini. Here each line is expected to be a key
                // followed by '=' and an encrypted value.
                string FilePath = System.Windows.Forms.Application.StartupPath.ToString() + "\\server.ini";
                System.IO.StreamReader SrFile = new System.IO.StreamReader(FilePath);
                string strKeyWord = "";
                while (SrFile.Peek() != 0)
                {
                    strKeyWord = SrFile.ReadLine();
                    // Contains is a substring test, so the first line that includes Key anywhere
                    // is taken. For example, key "USER" would also match a line holding "USER_ID".
                    if (strKeyWord.Contains(Key))
                    {
                        //Read Key , Get Setting Value
                        strKeyWord = Decrypt(strKeyWord.Substring(strKeyWord.IndexOf("=") + 1, strKeyWord.Length - strKeyWord.IndexOf("=") - 1), true);
                        break;
                    }
                }
                SrFile.Close();
                return strKeyWord;
            }
            catch (Exception)
            {
                 // Any failure, such as a missing file or a value that is not Base64 or will not
                 // decrypt, gives an empty string.
                 return "";
            }
        }

        #endregion

        #region "Convert To Comma"
        public static string ConvertToComma(long value)
        {
            string txt = value.ToString();
            char[] work = txt.ToCharArray();
            txt = "";
            int counter = 0;
            // Digits are walked from the right, and a comma goes in front after every third one.
            // 1234567 gives "1,234,567".
            for (int i = work.Length - 1; i >= 0; i--)
            {
                counter++;
                txt = work[i].ToString() + txt;
                if (counter == 3)
                {
                    counter = 0; txt = "," + txt;
                }
            }

            // A digit count that divides by three leaves a leading comma, and it is removed here.
            // 123456 builds ",123,456" and returns "123,456".
            if (txt.IndexOf(',') == 0)
            {
                txt = txt.Substring(1, txt.Length - 1);
            }
            return txt;
        }

        public static string ConvertToComma(double value)
        {
            string txt = value.ToString();
            string sign = "";
            string tail = "";
            // The decimal part and the sign are set aside so that only whole-number digits are
            // grouped. With a '.' separator, -1234567.89 gives "-1,234,567.89".
            int cut = txt.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            if (cut >= 0)
            {
                tail = txt.Substring(cut);
                txt = txt.Substring(0, cut);
            }
            // The current culture's negative sign is removed before grouping and put back in front
            // at the end.
            if (txt.StartsWith(System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign))
            {
                sign = System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign;
                txt = txt.Substring(sign.Length);
            }
            char[] work = txt.ToCharArray();
            txt = "";
            int counter = 0;
            for (int i = work.Length - 1; i >= 0; i--)
            {
                counter++;
                txt = work[i].ToString() + txt;
                if (counter == 3)
                {
                    counter = 0; txt = "," + txt;
                }
            }

            if (txt.IndexOf(',') == 0)
            {
                txt = txt.Substring(1, txt.Length - 1);
            }
            // Only the grouping character is always ','. The sign and decimal separator come from
            // the current culture.
            return sign + txt + tail;
        }
        #endregion

        /// <summary>
        /// Used by both Encrypt and Decrypt. Text encrypted under one key value only decrypts under
        /// the same value and the same useHashing flag.
        /// </summary>
        internal static string key = "YOUR_ENCRYPTION_KEY";

        // Hands a web or mail address to the desktop's browser or mail program. Mono's shell-execute
        // can't, so there the address goes to xdg-open.
        public static void OpenAddress(string address)
        {
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start("xdg-open", "\"" + address + "\"");
            else
                Process.Start(address);
        }

        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

            // With hashing, the MD5 hash of the key gives a 16-byte Triple DES key. Without it,
            // the key's UTF-8 bytes are used as they are and must be 16 or 24 bytes long, or
            // setting tdes.Key throws.
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
            {
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            }

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // ECB mode with PKCS7 padding needs no IV, so equal input always gives equal output.
            // The output length is the input rounded up to the next 8-byte block.
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            // Base64 makes the cipher bytes storable as one line of text, as the server.ini
            // readers expect.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            // Input that is not valid Base64 throws here, and a wrong key or flag makes
            // TransformFinalBlock throw on bad padding.
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
            {
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            }

            TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            // The bytes are read back as UTF-8, which matches how Encrypt encodes its input.
            return System.Text.Encoding.UTF8.GetString(resultArray);
        }

        #endregion
    }
}
