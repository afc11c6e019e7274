/*
 * Builds SQL Server connection strings for several configured databases from the global Parameters
 * settings, and runs commands over one SqlConnection and one SqlCommand kept per instance. A
 * derived class first calls Command_Text or Command_SP, which picks the connection string from
 * Parameters.RunScript_Type and resets the command. It then adds its own parameters to SqlCmd and
 * calls Execute for a non-query or FillMethod for a result table. Both close the connection when
 * done, and failures are logged and returned as false or null rather than thrown. The
 * Check_Connect methods set one specific connection string and only test opening it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
namespace DataAccess
{
    public class DataBase
    {
        /// <summary>
        /// Result of the last FillMethod call; Command_Text and FillMethod each replace it with a
        /// new empty table.
        /// </summary>
        protected DataTable dtResult;
        /// <summary>
        /// Recreated by Command_Text and by every FillMethod call, so it never carries state from
        /// an earlier query.
        /// </summary>
        protected SqlDataAdapter daExecute;
        /// <summary>
        /// Single connection reused by every command this instance runs; Command_Text, Command_SP
        /// and the Check_Connect methods overwrite its connection string.
        /// </summary>
        private SqlConnection SqlCon = new SqlConnection();
        /// <summary>
        /// Shared command whose parameters Command_Text and Command_SP clear, so derived classes
        /// must add parameters only after calling one of them.
        /// </summary>
        protected SqlCommand SqlCmd = new SqlCommand();

        /// <summary>
        /// Targets the master catalog and always appends a backslash and SqlInstanceName, unlike
        /// CreateConnectionString, which omits the suffix when the instance name is empty.
        /// </summary>
        public string CreateMasterConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.ServerIp + "\\" + Parameters.SqlInstanceName + "; ";
            consString += "Initial Catalog=master; Persist Security Info=True; ";
            // A user name that is blank after trimming selects Windows authentication; otherwise
            // SQL authentication is used with the stored password.
            if (Parameters.DataBaseUserName.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.DataBaseUserName + "; ";
                consString += "Password=" + Parameters.DataBasePassword;
            }
            return consString;
        }

        /// <summary>
        /// Connection string for the shop database. The instance suffix is added only when
        /// SqlInstanceName is non-empty. Example: ServerIp "(local)" with SqlInstanceName
        /// "Bradeto" gives "Data Source=(local)\Bradeto; ".
        /// </summary>
        public string CreateConnectionString()
        {
            string consString = "";
            if (!String.IsNullOrEmpty(Parameters.SqlInstanceName))
                consString += "Data Source=" + Parameters.ServerIp + "\\" + Parameters.SqlInstanceName + "; ";
            else
                consString += "Data Source=" + Parameters.ServerIp + "; ";
            consString += "Initial Catalog=" + Parameters.DataBaseName + "; Persist Security Info=True; ";
            if (Parameters.DataBaseUserName.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.DataBaseUserName + "; ";
                consString += "Password=" + Parameters.DataBasePassword;
            }
            return consString;
        }

        /// <summary>
        /// Selects one of three scale profiles: 0, 1 and 2 map to DP_DibalScale, DP_SadrScale and
        /// DP_KarinScale. Any other value leaves every part empty, giving "Data Source=; Initial
        /// Catalog=; Persist Security Info=True; Integrated Security=True". SqlInstance is used as
        /// the whole data source, so it must already contain any instance name.
        /// </summary>
        public string CreateOnlineScaleConnectionString(int ScaleType = 0)
        {
            string consString = "";
            string strServer = "";
            string strDataBase = "";
            string strUserName = "";
            string strPassword = "";
            if (ScaleType == 0)
            {
                strServer = Parameters.DP_DibalScale.SqlInstance.Trim();
                strDataBase = Parameters.DP_DibalScale.DBName.Trim();
                strUserName = Parameters.DP_DibalScale.UserName.Trim();
                strPassword = Parameters.DP_DibalScale.Password.Trim();
            }
            else if (ScaleType == 1)
            {
                strServer = Parameters.DP_SadrScale.SqlInstance.Trim();
                strDataBase = Parameters.DP_SadrScale.DBName.Trim();
                strUserName = Parameters.DP_SadrScale.UserName.Trim();
                strPassword = Parameters.DP_SadrScale.Password.Trim();
            }
            else if (ScaleType == 2)
            {
                strServer = Parameters.DP_KarinScale.SqlInstance.Trim();
                strDataBase = Parameters.DP_KarinScale.DBName.Trim();
                strUserName = Parameters.DP_KarinScale.UserName.Trim();
                strPassword = Parameters.DP_KarinScale.Password.Trim();
            }
            consString += "Data Source=" + strServer + "; ";
            consString += "Initial Catalog=" + strDataBase + "; Persist Security Info=True; ";
            // All four values were trimmed above, so a user name made only of spaces also selects
            // integrated security.
            if (strUserName == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + strUserName + "; ";
                consString += "Password=" + strPassword;
            }
            return consString;
        }

        /// <summary>
        /// Reads server, catalog and credentials from DP_MainDataBase; Servername is used verbatim
        /// as the data source, with no instance suffix added.
        /// </summary>
        public string CreateMainDBConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.DP_MainDataBase.Servername + "; ";
            consString += "Initial Catalog=" + Parameters.DP_MainDataBase.DBName + "; Persist Security Info=True; ";
            if (Parameters.DP_MainDataBase.UserName.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.DP_MainDataBase.UserName + "; ";
                consString += "Password=" + Parameters.DP_MainDataBase.Password;
            }
            return consString;
        }

        /// <summary>
        /// Same pattern over OtherDatabaseInfo, where ServerInstance carries the server and any
        /// instance name together.
        /// </summary>
        public string CreateOtherConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.OtherDatabaseInfo.ServerInstance + "; ";
            consString += "Initial Catalog=" + Parameters.OtherDatabaseInfo.DatabaseName + "; Persist Security Info=True; ";
            if (Parameters.OtherDatabaseInfo.Username.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.OtherDatabaseInfo.Username + "; ";
                consString += "Password=" + Parameters.OtherDatabaseInfo.Password;
            }
            return consString;
        }

        /// <summary>
        /// The instance name is appended only when set, so an empty SqlInstanceName targets the
        /// default instance.
        /// </summary>
        public string Create_FoodCourt_Groups_ConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.FoodCourt_Groups_DatabaseInfo.ServerInstance + (string.IsNullOrEmpty(Parameters.FoodCourt_Groups_DatabaseInfo.SqlInstanceName) ? "" : "\\" + Parameters.FoodCourt_Groups_DatabaseInfo.SqlInstanceName) + "; ";
            consString += "Initial Catalog=" + Parameters.FoodCourt_Groups_DatabaseInfo.DatabaseName + "; Persist Security Info=True; ";
            if (Parameters.FoodCourt_Groups_DatabaseInfo.Username.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.FoodCourt_Groups_DatabaseInfo.Username + "; ";
                consString += "Password=" + Parameters.FoodCourt_Groups_DatabaseInfo.Password;
            }
            return consString;
        }

        /// <summary>
        /// Always uses SQL authentication with the shop's global DataBaseUserName and
        /// DataBasePassword, even when that user name is blank; server, instance and catalog come
        /// from DP_BranchSetting.
        /// </summary>
        public string Create_FoodCourt_Main_ConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.DP_BranchSetting.MainDataBaseAddress + (string.IsNullOrEmpty(Parameters.DP_BranchSetting.MainDataBaseSqlInstance) ? "" : "\\" + Parameters.DP_BranchSetting.MainDataBaseSqlInstance) + "; ";
            consString += "Initial Catalog=" + Parameters.DP_BranchSetting.MainDataBaseName + "; Persist Security Info=True; ";
            consString += "User ID=" + Parameters.DataBaseUserName + "; ";
            consString += "Password=" + Parameters.DataBasePassword;
            return consString;
        }

        /// <summary>
        /// Same pattern over CRMDatabaseInfo; no RunScript_Type value in Command_Text or Command_SP
        /// selects this string.
        /// </summary>
        public string CreateCRMConnectionString()
        {
            string consString = "";
            consString += "Data Source=" + Parameters.CRMDatabaseInfo.ServerInstance + "; ";
            consString += "Initial Catalog=" + Parameters.CRMDatabaseInfo.DatabaseName + "; Persist Security Info=True; ";
            if (Parameters.CRMDatabaseInfo.Username.Trim() == "")
                consString += "Integrated Security=True";
            else
            {
                consString += "User ID=" + Parameters.CRMDatabaseInfo.Username + "; ";
                consString += "Password=" + Parameters.CRMDatabaseInfo.Password;
            }
            return consString;
        }

        /// <summary>
        /// Opens a separate connection to master and returns the major version parsed from
        /// ServerVersion. For example, "15.00.2000" splits on dots to "15" and returns 15. Any
        /// failure, whether in opening or parsing, is logged and yields 0.
        /// </summary>
        public int Get_Sql_Version()
        {
            SqlConnection SC_Check_Sql_Version = new SqlConnection(this.CreateMasterConnectionString());
            try
            {
                SC_Check_Sql_Version.Open();
                string[] sql_verion = SC_Check_Sql_Version.ServerVersion.Split('.');
                return Convert.ToInt32(sql_verion[0]);
            }
            catch (Exception Error_Connection)
            {
                Application_Log.Write_To_LogFile(Error_Connection.Message, "Get_Sql_Version", "", "0", "");
                return 0;
            }
            finally { SC_Check_Sql_Version.Close(); }
        }

        /// <summary>
        /// Opens the shared connection, first closing it if it is in any state other than Closed.
        /// On failure it logs the connection string with its password masked and returns false.
        /// </summary>
        private bool Connect()
        {
            try
            {
                if (SqlCon.State != ConnectionState.Closed)
                    DisConnect();
                SqlCon.Open();
                return true;
            }
            catch (Exception Error_Connection)
            {
                string tmpConn = SqlCon.ConnectionString;
                // The search is case-insensitive through ToLower, but the replacement is taken
                // from the original string at the same index. Every string built here ends with
                // the password, so masking to the end hides only it: "...; User ID=sa;
                // Password=x1" becomes "...; User ID=sa; Password=*********".
                int passwordIndex = tmpConn.ToLower().IndexOf("password=");
                if (passwordIndex >= 0)
                    tmpConn = tmpConn.Replace(tmpConn.Substring(passwordIndex),
                        "Password=*********");
                Application_Log.Write_To_LogFile(Error_Connection.Message, "Error in Connect to DB.\r\n" + tmpConn, "DataBase:Connect()", "0", "");
                return false;
            }
        }

        /// <summary>
        /// Calls Close until the state reads Closed and ignores any exception, so finally blocks
        /// can call it without replacing the original error.
        /// </summary>
        private void DisConnect()
        {
            try
            {
                while (SqlCon.State != ConnectionState.Closed)
                    SqlCon.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares SqlCmd as a text query against the database chosen by RunScript_Type and clears
        /// earlier parameters; it does not open the connection.
        /// </summary>
        protected void Command_Text(string Query)
        {
            daExecute = new SqlDataAdapter();
            dtResult = new DataTable();
            int _Try_Num = 0;
            // Checks the state at most 30 times in a row without waiting. The connection string is
            // reassigned only once Closed is seen, because an open SqlConnection rejects a new
            // ConnectionString. If Closed is never seen, the command keeps the connection string
            // that was last set.
            while (SqlCon.State != ConnectionState.Closed)
            {
                _Try_Num++;
                if (_Try_Num >= 30)
                    break;
            }
            if (_Try_Num < 30)
            {
                // Values 0 and 7 both use the shop database, and 1, 4 and 6 use scale profiles 0,
                // 1 and 2. Value 2 uses the main database, 8 the other database, and 9 and 10 the
                // FoodCourt databases. Any other value, such as 3 or 5, leaves the previous
                // connection string in place.
                if (Parameters.RunScript_Type == 0)
                    SqlCon.ConnectionString = CreateConnectionString();
                else if (Parameters.RunScript_Type == 1)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(0);
                else if (Parameters.RunScript_Type == 2)
                    SqlCon.ConnectionString = CreateMainDBConnectionString();
                else if (Parameters.RunScript_Type == 4)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(1);
                else if (Parameters.RunScript_Type == 6)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(2);
                else if (Parameters.RunScript_Type == 7)
                    SqlCon.ConnectionString = CreateConnectionString();
                else if (Parameters.RunScript_Type == 8)
                    SqlCon.ConnectionString = CreateOtherConnectionString();
                else if (Parameters.RunScript_Type == 9)
                    SqlCon.ConnectionString = Create_FoodCourt_Groups_ConnectionString();
                else if (Parameters.RunScript_Type == 10)
                    SqlCon.ConnectionString = Create_FoodCourt_Main_ConnectionString();
            }
            // Because parameters are cleared here, callers must add theirs after this call, not
            // before.
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = CommandType.Text;
        }

        /// <summary>
        /// Same preparation and RunScript_Type mapping as Command_Text, but Query is run as a
        /// stored procedure name, and daExecute and dtResult are not recreated.
        /// </summary>
        protected void Command_SP(string Query)
        {
            int _Try_Num = 0;
            while (SqlCon.State != ConnectionState.Closed)
            {
                _Try_Num++;
                if (_Try_Num >= 30)
                    break;
            }
            if (_Try_Num < 30)
            {
                if (Parameters.RunScript_Type == 0)
                    SqlCon.ConnectionString = CreateConnectionString();
                else if (Parameters.RunScript_Type == 1)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(0);
                else if (Parameters.RunScript_Type == 2)
                    SqlCon.ConnectionString = CreateMainDBConnectionString();
                else if (Parameters.RunScript_Type == 4)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(1);
                else if (Parameters.RunScript_Type == 6)
                    SqlCon.ConnectionString = CreateOnlineScaleConnectionString(2);
                else if (Parameters.RunScript_Type == 7)
                    SqlCon.ConnectionString = CreateConnectionString();
                else if (Parameters.RunScript_Type == 8)
                    SqlCon.ConnectionString = CreateOtherConnectionString();
                else if (Parameters.RunScript_Type == 9)
                    SqlCon.ConnectionString = Create_FoodCourt_Groups_ConnectionString();
                else if (Parameters.RunScript_Type == 10)
                    SqlCon.ConnectionString = Create_FoodCourt_Main_ConnectionString();
            }
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = CommandType.StoredProcedure;
        }

        /// <summary>
        /// Opens the connection, runs SqlCmd as a non-query, and closes it afterwards through
        /// DisConnect in every case. Returns false when opening fails (Connect has already logged
        /// it) or when execution throws.
        /// </summary>
        protected bool Execute()
        {
            try
            {
                if (!Connect())
                    return false;
                // 300 seconds, replacing the SqlCommand default of 30 seconds so that long scripts
                // can finish.
                SqlCmd.CommandTimeout = 300;
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Err)
            {
                // Message and stack trace are stored in the global Parameters so that callers,
                // which only see false, can show the details.
                Parameters.ErrorMessage_Ocuured = "Message:\r\n" + Err.Message + "\r\nLocation:\r\n" + Err.StackTrace;
                Application_Log.Write_To_LogFile(Err.Message, "Error in Execute Command. CommandText=" + SqlCmd.CommandText, "DataBase:Execute()", "0", "");
                return false;
            }
            finally { DisConnect(); }
        }

        /// <summary>
        /// Does not call Connect, because SqlDataAdapter.Fill opens a closed connection itself and
        /// closes it again. Returns the filled table, which also stays in dtResult. On any error it
        /// logs the command text and returns null, so callers must check for null.
        /// </summary>
        protected DataTable FillMethod()
        {
            try
            {
                daExecute = new SqlDataAdapter();
                dtResult = new DataTable();
                daExecute.SelectCommand = SqlCmd;
                daExecute.Fill(dtResult);
                return dtResult;
            }
            catch (Exception DbE)
            {
                Application_Log.Write_To_LogFile(DbE.Message, "Error in DataBase Operation. || CommandText :: " + SqlCmd.CommandText, "DataBase/FillMethod", "0", "");
                return null;
            }
            finally { DisConnect(); }
        }

        /// <summary>
        /// Tests the shop database by setting its connection string, opening and closing; the
        /// string stays on SqlCon until the next Command_Text or Command_SP call.
        /// </summary>
        protected bool Check_Connect_Database()
        {
            SqlCon.ConnectionString = CreateConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        /// <summary>
        /// Same open-and-close test against master; when this returns false, Connect has already
        /// logged the masked connection string.
        /// </summary>
        protected bool Check_Connect_MasterDatabase()
        {
            SqlCon.ConnectionString = CreateMasterConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        /// <summary>
        /// ScaleType follows CreateOnlineScaleConnectionString, so any value other than 0, 1 or 2
        /// tests an empty data source with integrated security.
        /// </summary>
        protected bool Check_Connect_OnlineScale_Database(int ScaleType)
        {
            SqlCon.ConnectionString =
                CreateOnlineScaleConnectionString(ScaleType);
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        protected bool Check_Connect_Main_Database()
        {
            SqlCon.ConnectionString = CreateMainDBConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        protected bool Check_Connect_OtherDatabase()
        {
            SqlCon.ConnectionString = CreateOtherConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        protected bool Check_Connect_FoodCourt_Groups_Database()
        {
            SqlCon.ConnectionString = Create_FoodCourt_Groups_ConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }

        /// <summary>
        /// Uses SQL authentication with the global shop credentials, as
        /// Create_FoodCourt_Main_ConnectionString always does.
        /// </summary>
        protected bool Check_Connect_FoodCourt_Main_Database()
        {
            SqlCon.ConnectionString = Create_FoodCourt_Main_ConnectionString();
            if (Connect() == false)
                return false;
            else
            {
                DisConnect();
                return true;
            }
        }
    }
}
