using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
namespace DataAccess
{
    /// <summary>
    /// Copy of DataBase that is fixed to the food-court groups database and ignores RunScript_Type.
    /// It shares the same single-connection rule.
    /// </summary>
    public class FoodCourt_DataBase
    {
        protected DataTable dtResult;
        protected SqlDataAdapter daExecute;
        private SqlConnection SqlCon = new SqlConnection();
        protected SqlCommand SqlCmd = new SqlCommand();
        
        public string Create_FoodCourt_Groups_ConnectionString()
        {
            string consString = "";
            // The instance name is appended only when set, so an empty SqlInstanceName targets the
            // default instance.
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
                // The password and everything after it is masked before the connection string goes
                // to the log.
                int passwordIndex = tmpConn.ToLower().IndexOf("password=");
                if (passwordIndex >= 0)
                    tmpConn = tmpConn.Replace(tmpConn.Substring(passwordIndex), "Password=*********");
                Application_Log.Write_To_LogFile(Error_Connection.Message,
                    "Error in Connect to DB.\r\n" + tmpConn, "FoodCourt_DataBase:Connect()", "0", "");
                return false;
            }
        }

        private void DisConnect()
        {
            try
            {
                while (SqlCon.State != ConnectionState.Closed)
                    SqlCon.Close();
            }
            catch { }
        }

        protected void Command_Text(string Query)
        {
            daExecute = new SqlDataAdapter();
            dtResult = new DataTable();
            int _Try_Num = 0;
            // This only counts state checks. After 30 checks the existing connection string is
            // kept.
            while (SqlCon.State != ConnectionState.Closed)
            {
                _Try_Num++;
                if (_Try_Num >= 30)
                    break;
            }
            if (_Try_Num < 30)
            {
                SqlCon.ConnectionString = Create_FoodCourt_Groups_ConnectionString();
            }
            // Parameters are cleared, so a caller must add its parameters after this call.
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = CommandType.Text;
        }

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
                SqlCon.ConnectionString = Create_FoodCourt_Groups_ConnectionString();
            }
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = CommandType.StoredProcedure;
        }

        protected bool Execute()
        {
            try
            {
                // Returns false on a connect failure without setting ErrorMessage_Ocuured.
                if (Connect() == false)
                    return false;
                SqlCmd.CommandTimeout = 300;
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Err)
            {
                Parameters.ErrorMessage_Ocuured = "Message:\r\n" + Err.Message + "\r\nLocation:\r\n" + Err.StackTrace;
                Application_Log.Write_To_LogFile(Err.Message, "Error in Execute Command. CommandText=" + SqlCmd.CommandText,
                    "FoodCourt_DataBase:Execute()", "0", "");
                return false;
            }
            finally { DisConnect(); }
        }

        /// <summary>
        /// Fill manages the connection itself. Returns null on error.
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
                Application_Log.Write_To_LogFile(DbE.Message, "Error in DataBase Operation. || CommandText :: " + SqlCmd.CommandText,
                    "FoodCourt_DataBase:FillMethod", "0", "");
                return null;
            }
            finally { DisConnect(); }
        }

        protected bool Check_Connect_Database()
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
    }

}
