/*
 * Runs stored procedures on the CRM database to look up, insert or update customers, change a
 * customer's status and fetch references, and checks that the CRM database can be reached. The
 * connection check reuses one connection field through Connect and DisConnect. Each
 * stored-procedure method builds its own connection from CreateCRMConnectionString, so those calls
 * share no connection state. Every method catches its own exceptions, logs the message with
 * Application_Log.Write_To_LogFile and returns a sentinel ("-1", "0", false or null) instead of
 * throwing, so callers must test what comes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using PublicFunctions;
using DataAccess;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    /// <summary>
    /// The stored-procedure methods below each declare a local SqlCon that hides the field, so only
    /// the connection check touches the field.
    /// </summary>
    public class CRMDBFunctions : DataBase
    {
        #region privateprop
        /// <summary>
        /// Its connection string is set anew on each check, just before Connect opens it.
        /// </summary>
        private SqlConnection SqlCon = new SqlConnection();
        #endregion
        #region Publicfunctions
        /// <summary>
        /// این متد اتصال به بانک اصلی CRM را بررسی می کند
        /// </summary>
        public bool Check_Connect_To_CRM_Main_DB()
        {
            // Forwards to the protected check; the result is true only when the CRM database could
            // be opened.
            return Check_Connect_CRM_Main_Database();
        }

        protected bool Check_Connect_CRM_Main_Database() 
        {
            // The string has to be assigned here, before Connect, because the field is created
            // without one.
            SqlCon.ConnectionString = this.CreateCRMConnectionString();

            // Connect logs the failure itself, so a false here needs no further logging.
            if (!Connect()) return false;

            // The connection is opened only to prove it works and is closed right away, so a
            // successful check leaves no open connection.
            DisConnect();

            return true;
           
        }
        /// <summary>
        /// اتصال به بانک اطلاعاتی
        /// </summary>
        private bool Connect()
        {
            try
            {
                // A connection left open from an earlier call is closed first, since Open on a
                // connection that is not Closed throws.
                if (SqlCon.State != ConnectionState.Closed)
                    DisConnect();
                SqlCon.Open();
                return true;
            }
            catch (Exception E)
            {
                // Masks the password before logging. The lower-cased copy is searched for
                // "password=", and everything from that position to the end of the original string
                // is replaced. For example, "Server=s;Password=p;Database=d" is logged as
                // "Server=s;Password=*********", so any keys after the password are also dropped
                // from the log.
                string ConStr = SqlCon.ConnectionString;
                int PasswordIndex = ConStr.ToLower().IndexOf("password=");
                if (PasswordIndex >= 0)
                    ConStr = ConStr.Replace(ConStr.Substring(PasswordIndex), "Password=*********");
                // The failure is reported only through the log file and the false return; the
                // exception is not rethrown.
                Application_Log.Write_To_LogFile(E.Message, "Error in Connect to DB.\r\n" + ConStr, "DataBase:Connect()", "0", "");
                return false;
            }
        }
        /// <summary>
        /// قطع اتصال از بانک اطلاعاتی
        /// </summary>
        private void DisConnect()
        {
            try
            {
                // Close is repeated until the state reads Closed, and any exception from Close is
                // swallowed, so DisConnect never throws to its callers.
                while (SqlCon.State != ConnectionState.Closed)
                    SqlCon.Close();
            }
            catch { }
        }
        /// <summary>
        /// Returns the CRM_CustomerId of the first row the procedure yields for the customer number
        /// and agent, as a string, or "-1" when no row is found or the call fails.
        /// </summary>
        public string PR_Select_CRM_Exists_Person(string BradetoCustomerNumber, string AgentId)
        {

            
             SqlConnection SqlCon = new SqlConnection(CreateCRMConnectionString());
            SqlCommand scSqlCommand = new SqlCommand();
            try
            {
                scSqlCommand.Connection = SqlCon;
                scSqlCommand.CommandType = CommandType.StoredProcedure;
                scSqlCommand.CommandText = "PR_Select_CRM_Exists_Person";
                // Both arguments arrive as strings but are sent as BigInt. A value that is not a
                // whole number fails when the command runs and ends in the catch, giving "-1".
                scSqlCommand.Parameters.AddWithValue("@BradetoCustomerNumber", BradetoCustomerNumber).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                DataTable dsData = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = scSqlCommand;
                // Fill opens the closed connection itself and closes it again afterwards, so no
                // explicit Open is needed before it.
                sda.Fill(dsData);

                // Only the first row is read; any further rows are ignored.
                if (dsData == null || dsData.Rows.Count == 0)
                    return "-1";
                return dsData.Rows[0]["CRM_CustomerId"].ToString();

            }
            catch (Exception Ex)
            {
                // The "-1" sentinel is shared by the not-found case and the error case, so callers
                // cannot tell them apart from the return value alone.
                Application_Log.Write_To_LogFile(Ex.Message, "CRMDBFunctions-PR_Select_CRM_Exists_Person", "", "0", "");
                return "-1";

            }
            finally { SqlCon.Close(); }



        }

        /// <summary>
        /// Returns true when the status-update procedure ran without an exception. The count of
        /// affected rows is not checked, so a customer number that matches no row still gives true.
        /// </summary>
        public bool PR_Up_Person_Status_In_CRM(string BradetoCustomerNumber)
        {

            SqlCommand scSqlCommand = new SqlCommand();

            SqlConnection SqlCon = new SqlConnection(CreateCRMConnectionString());
            bool Status = false;
            try
            {
                scSqlCommand.Connection = SqlCon;
                scSqlCommand.CommandType = CommandType.StoredProcedure;
                scSqlCommand.CommandText = "PR_Up_Person_Status_In_CRM";
                // Unlike the lookup above, the customer number is sent here as NVarChar.
                scSqlCommand.Parameters.AddWithValue("@BradetoCustomerNumber", BradetoCustomerNumber).SqlDbType = SqlDbType.NVarChar;
                SqlCon.Open();
                scSqlCommand.ExecuteNonQuery();

                Status = true;

            }
            catch (Exception Ex)
            {
                Status = false;
                Application_Log.Write_To_LogFile(Ex.Message, "CRMDBFunctions-CRMFuncs-PR_Up_Person_Status_In_CRM", "", "0", "");
            }
            finally { SqlCon.Close(); }

            return Status;

        }
        #endregion
        #region CRMFuncs

        public string Pr_InsUp_Customer(DP_CrmCustomerItems DP_Data)
        {

            SqlCommand scSqlCommand = new SqlCommand();

            SqlConnection SqlCon = new SqlConnection(CreateCRMConnectionString());

            try
            {
                scSqlCommand.Connection = SqlCon;
                scSqlCommand.CommandType = CommandType.StoredProcedure;
                scSqlCommand.CommandText = "Pr_InsUp_Customer";




                // Each value is sent with an explicit SQL type, which replaces the type
                // AddWithValue would infer from the property.
                scSqlCommand.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@Type", DP_Data.Type).SqlDbType = SqlDbType.TinyInt;
                scSqlCommand.Parameters.AddWithValue("@Sex", DP_Data.Sex).SqlDbType = SqlDbType.TinyInt;
                scSqlCommand.Parameters.AddWithValue("@FirstDate", DP_Data.Firstdate).SqlDbType = SqlDbType.DateTime;
                scSqlCommand.Parameters.AddWithValue("@GroupId", DP_Data.GroupId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@FName", DP_Data.FName).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@LName", DP_Data.LName).SqlDbType = SqlDbType.NVarChar;

                scSqlCommand.Parameters.AddWithValue("@ShopName", DP_Data.ShopName).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@Phone", DP_Data.Phone).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@Mobile", DP_Data.Mobile).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@Birthdate", DP_Data.Birthdate).SqlDbType = SqlDbType.DateTime;

                scSqlCommand.Parameters.AddWithValue("@WorkGroupId", DP_Data.WorkGroupId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@KnowWayId", DP_Data.KnowWayId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@CityId", DP_Data.CityId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@PostalCode", DP_Data.PostalCode).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@AddressPart", DP_Data.AddressPart).SqlDbType = SqlDbType.NVarChar;

                scSqlCommand.Parameters.AddWithValue("@FullAddress", DP_Data.FullAddress).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@ReagentId", DP_Data.ReagentId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@FollowerId", DP_Data.FollowerId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@Email", DP_Data.Email).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;

                scSqlCommand.Parameters.AddWithValue("@NationalCode", DP_Data.NationalCode).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@JobTitleId", DP_Data.JobTitleId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@BradetoCustomerNumber", DP_Data.BradetoCustomerNumber).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@InsertFrom", DP_Data.InsertFrom).SqlDbType = SqlDbType.BigInt;

                scSqlCommand.Parameters.AddWithValue("@InsertFromTitle", DP_Data.InsertFromTitle).SqlDbType = SqlDbType.NVarChar;
                scSqlCommand.Parameters.AddWithValue("@ReasonId", DP_Data.ReasonId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@StatusId", DP_Data.StatusId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@StartUserId", DP_Data.StartUserId).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@CustomerSupportType", DP_Data.CustomerSupportType).SqlDbType = SqlDbType.TinyInt;
                scSqlCommand.Parameters.AddWithValue("@PeriodDuration", DP_Data.PeriodDuration).SqlDbType = SqlDbType.Int;
                // Parameters of a stored procedure are bound by name, so InputChannel and
                // InputSource must go out under the procedure's names @InputChannelId and
                // @InputSourceId.
                scSqlCommand.Parameters.AddWithValue("@InputChannelId", DP_Data.InputChannel).SqlDbType = SqlDbType.Int;
                scSqlCommand.Parameters.AddWithValue("@InputSourceId", DP_Data.InputSource).SqlDbType = SqlDbType.Int;
                scSqlCommand.Parameters.AddWithValue("@InputSource_SubItems", DP_Data.InputSource_SubItems).SqlDbType = SqlDbType.BigInt;


                // The seed value 0 only makes AddWithValue infer an Int parameter; marking it
                // Output lets the procedure write the resulting id back.
                scSqlCommand.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                SqlCon.Open();
                scSqlCommand.ExecuteNonQuery();



                // Output values are filled in only after ExecuteNonQuery completes. If the
                // procedure leaves @RetId unset, its value is DBNull and the returned string is
                // empty.
                return scSqlCommand.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "CRMDBFunctions-Pr_InsUp_Customer", "", "0", "");
                // "0" is returned for any exception, including a null DP_Data, because the
                // property reads happen inside the try.
                return "0";
            }
            finally
            {
                SqlCon.Close();
            }
        }


        /// <summary>
        /// Returns every row the procedure gives for the mobile number and agent. An empty table
        /// means no match, while null means the call failed and was logged.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo_FromCRM_ByPhoneNumber(string Mobile, string AgentId)
        {

            
             SqlConnection SqlCon = new SqlConnection(CreateCRMConnectionString());
            SqlCommand scSqlCommand = new SqlCommand();
            try
            {
                scSqlCommand.Connection = SqlCon;
                scSqlCommand.CommandType = CommandType.StoredProcedure;
                scSqlCommand.CommandText = "Pr_Select_CustomerInfo_FromCRM_ByPhoneNumber";
                scSqlCommand.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                // AgentId is a string converted to BigInt when the command runs, so a non-numeric
                // agent id leads to the null return.
                scSqlCommand.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                DataTable dsData = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = scSqlCommand;
                sda.Fill(dsData);

                return dsData;

            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "CRMDBFunctions-CRMFuncs-Pr_Select_CustomerInfo_FromCRM_ByPhoneNumber", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }



        }

        /// <summary>
        /// Runs the reference lookup with the type, reference text, input source id and agent id,
        /// and returns its rows, or null on failure.
        /// </summary>
        public DataTable PR_Select_CRM_Refrence_For_Bradeto(int type,string Refrence, long InputSourcesID, string AgentId)
        {

            SqlCommand scSqlCommand = new SqlCommand();

            SqlConnection SqlCon = new SqlConnection(CreateCRMConnectionString());
            try
            {
                scSqlCommand.Connection = SqlCon;
                scSqlCommand.CommandType = CommandType.StoredProcedure;
                scSqlCommand.CommandText = "PR_Select_CRM_Refrence_For_Bradeto";
                scSqlCommand.Parameters.AddWithValue("@Refrence", Refrence).SqlDbType = SqlDbType.NVarChar;
                // The parameters are added in a different order from the method signature, which
                // has no effect because they are bound by name.
                scSqlCommand.Parameters.AddWithValue("@type", type).SqlDbType = SqlDbType.Int;
                scSqlCommand.Parameters.AddWithValue("@InputSourcesId", InputSourcesID).SqlDbType = SqlDbType.BigInt;
                scSqlCommand.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                DataTable dsData = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = scSqlCommand;
                sda.Fill(dsData);
                return dsData;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "PR_Select_CRM_Refrence_For_Bradeto", "", "0", "");
                // The log entry here names only the procedure, without the class prefix the other
                // methods use.
                return null;

            }
            finally { SqlCon.Close(); }

        }

        #endregion
    }
}
