using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Customer_DataAccess
{
    /// <summary>
    /// Base class for data access: subclasses pick a statement with Command_Text or Command_SP, add
    /// parameters to SqlCmd, then call Execute or FillMethod. One connection and one command are
    /// shared per instance.
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// Shared by every call on this instance; its ConnectionString is reassigned before each
        /// command, which is only allowed while it is closed.
        /// </summary>
        SqlConnection SqlCon = new SqlConnection();
        protected SqlCommand SqlCmd = new SqlCommand();
        protected DataTable dtResult;
        protected SqlDataAdapter daExecute;
        /// <summary>
        /// Reads the "BradetoCon" entry from the application config; a missing entry makes the
        /// indexer return null and the property access throws.
        /// </summary>
        public string CreateConnectionString()
        {
            //ارجاع رشته تنظیمات اتصال به دیتابیس
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["BradetoCon"].ConnectionString;

            return Connectionstring;
        }
        public string Create_Employee_ConnectionString()
        {
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["EmployeeCon"].ConnectionString;

            return Connectionstring;
        }
        public string Create_CRM_ConnectionString()
        {
            //ارجاع رشته تنظیمات اتصال به دیتابیس
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["CRMCon"].ConnectionString;

            return Connectionstring;
        }

        public string Create_Zalviria_CRM_ConnectionString()
        {
            //ارجاع رشته تنظیمات اتصال به دیتابیس
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["ZalviriaCRMCon"].ConnectionString;

            return Connectionstring;
        }
        public string CreateMasterConnectionString()
        {
            //ارجاع رشته تنظیمات اتصال به دیتابیس
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["MasterCon"].ConnectionString;

            return Connectionstring;
        }
        public string Create_DatabaseImage_ConnectionString()
        {
            //ارجاع رشته تنظیمات اتصال به دیتابیس
            string Connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["ImageCon"].ConnectionString;

            return Connectionstring;
        }
        /// <summary>
        /// Opens the shared connection only when it is not already open. On failure it logs and
        /// returns false instead of throwing, so callers must check the result.
        /// </summary>
        bool Connect()
        {
            try
            {
                if (SqlCon.State != System.Data.ConnectionState.Open)
                    // باز کردن ارتباط با دیتابیس در صورت بسته بودن
                    SqlCon.Open();

                return true;
            }
            catch (Exception ex)
            {
                // ثبت خطا
                LorveVik.Application_Log.Write_To_LogFile(ex.Message + "\r\n SqlInstanceName:" + Parameters.SqlInstanceName + "DataBaseName:" + Parameters.DataBaseName, "DataBase:Connect()", Parameters.UserId, "0", "");
                return false;
            }
        }
        // قطع اتصال به دیتابیس
        void DisConnect()
        {
            try
            {
                //بستن ارتباط با دیتابیس
                SqlCon.Close();
            }
            catch
            { }
        }
        /// <summary>
        /// Sets up a text SQL command. The adapter and table are created here and again in
        /// FillMethod, so the later FillMethod call replaces them.
        /// </summary>
        protected void Command_Text(string Query)
        {
            daExecute = new SqlDataAdapter();
            dtResult = new DataTable();
            // Spins with no wait until the shared connection is closed. Calling this while another
            // operation holds the connection open on the same thread never returns.
            while (SqlCon.State == System.Data.ConnectionState.Open)
            {

            }


            // RunScript_Type picks the database: 0 main, 1 employee, 2 CRM. Any other value keeps
            // the previous connection string, which is empty on a new instance.
            if (Parameters.RunScript_Type == 0)
                SqlCon.ConnectionString = CreateConnectionString();

            else if (Parameters.RunScript_Type == 1)
                SqlCon.ConnectionString = Create_Employee_ConnectionString();

            else if (Parameters.RunScript_Type == 2)
                SqlCon.ConnectionString = Create_CRM_ConnectionString();

            // ارسال دستور SQL به تابع اجرا کننده دستورات 
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = System.Data.CommandType.Text;
        }
        /// <summary>
        /// Same setup as Command_Text but for a stored procedure, so Query must be the procedure
        /// name.
        /// </summary>
        protected void Command_SP(string Query)
        {

            while (SqlCon.State == System.Data.ConnectionState.Open)
            {

            }

            if (Parameters.RunScript_Type == 0)
                SqlCon.ConnectionString = CreateConnectionString();

            else if (Parameters.RunScript_Type == 1)
                SqlCon.ConnectionString = Create_Employee_ConnectionString();

            else if (Parameters.RunScript_Type == 2)
                SqlCon.ConnectionString = Create_CRM_ConnectionString();

            // ارسال دستور SQL به تابع اجرا کننده دستورات 
            SqlCmd.Parameters.Clear();
            SqlCmd.Connection = SqlCon;
            SqlCmd.CommandText = Query;
            SqlCmd.CommandType = System.Data.CommandType.StoredProcedure;

        }
        /// <summary>
        /// Runs a non-query and always closes the connection in finally. Any failure, including a
        /// connect failure, is reported only as false.
        /// </summary>
        protected bool Execute()
        {
            try
            {
                if (!Connect()) // باز کردن ارتباط با دیتابیس
                    return false;

                SqlCmd.ExecuteNonQuery(); // اجرای دستور SQL

                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message + "\r\nCommandText=" + SqlCmd.CommandText, "DataBase:Execute()", Parameters.UserId, "0", "");
                return false;
            }
            finally
            {
                DisConnect(); //  قطع ارتباط با دیتابیس
            }
        }
        /// <summary>
        /// Does not open or close the connection itself. SqlDataAdapter.Fill opens a closed
        /// connection and closes it again afterwards. Returns null on error, which is distinct from
        /// an empty table.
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
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message + "\r\nCommandText :: " + SqlCmd.CommandText, "DataBase:FillMethod()", Parameters.UserId, "0", "");
                return null;
            }
        }
        /// <summary>
        /// Tests reachability of the main database only. It uses a local connection that shadows
        /// the field, so the shared connection is not touched.
        /// </summary>
        protected bool Check_Connect_Database()
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try
            {// باز کردن ارتباط با دیتابیس
                SqlCon.Open();

                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Check_Connect_Database", "", "0", "");
                return false;
            }
            finally
            {

                SqlCon.Close(); //بستن ارتباط با دیتابیس
            }
        }

        public static void Read_ConfigFile(string Path)
        {
        }
    }
}
