/*
 * Reads and updates the SMS send queue and some related lookups: pending messages for today's
 * window, signatures, web-service info, templates, information reports and offer data. It also
 * records a sent message. Simple reads go through Command_SP and FillMethod on the shared SqlCmd,
 * or through Run_Query. Methods that need a DataSet, their own DataTable or a non-query build a
 * private SqlConnection and SqlCommand. On exception those log through LorveVik.Application_Log
 * and return null or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using System.Data.SqlTypes;


namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {        
        //============================================================ SMS_Functions
        public DataTable SMS_Pr_Select_SMSForSends()
        {
            Command_SP("SMS_Pr_Select_SMSForSends");
            // The window runs from midnight today to ten seconds past now. At 14:30:00, for
            // example, it is 00:00:00 to 14:30:10, so rows stamped a few seconds ahead are
            // included.
            DateTime FModuleDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            SqlCmd.Parameters.AddWithValue("@FromDate", FModuleDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", DateTime.Now.AddSeconds(10)).SqlDbType = SqlDbType.DateTime;
            DataTable dt = FillMethod();
            return dt;
        }

        public DataTable Select_Signature()
        {
            // Runs raw SQL with no parameters, keeping SMS_Texts rows where Type=1 and Del=0.
            DataTable dt = Run_Query("Select * From SMS_Texts Where Type=1 And Del=0", false);
            return dt;
        }

        public DataTable SMS_Pr_Select_InfoWebService()
        {
            Command_SP("SMS_Pr_Select_InfoWebService");
            DataTable dt = FillMethod();
            return dt;
        }

        public DataTable SMS_Pr_Select_Template(string SMSRefType, string Title)
        {
            // Both filters go as NVarChar, so any text is passed unconverted.
            Command_SP("SMS_Pr_Select_Template");
            SqlCmd.Parameters.AddWithValue("@SMSRefType", SMSRefType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            DataTable dt = FillMethod();
            return dt;
        }

        /// <summary>
        /// Fills every result set into one DataSet on its own connection. Fill opens and closes the
        /// connection itself, and a null return after logging marks failure.
        /// </summary>
        public DataSet Pr_Select_InformationSMS(DateTime FromDate, DateTime ToDate, string SMSRefType, string Title)
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();

            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "Pr_Select_InformationSMS";

                _SqlCommand.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                _SqlCommand.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                _SqlCommand.Parameters.AddWithValue("@SMSRefType", SMSRefType).SqlDbType = SqlDbType.NVarChar;
                _SqlCommand.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;

                DataSet _DataSet = new DataSet();
                SqlDataAdapter _SqlDataAdapter = new SqlDataAdapter();

                _SqlDataAdapter.SelectCommand = _SqlCommand;
                _SqlDataAdapter.Fill(_DataSet);

                return _DataSet;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_InformationSMS", "", "0", "");
                return null;
            }
            finally
            {
                Con.Close();
            }
        }


        public DataSet Pr_Select_EditOffersManegement(string Id)
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();

            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "Pr_Select_EditOffersManegement";

                _SqlCommand.Parameters.AddWithValue("@OfferId", Id).SqlDbType = SqlDbType.BigInt;

                DataSet _DataSet = new DataSet();
                SqlDataAdapter _SqlDataAdapter = new SqlDataAdapter();

                _SqlDataAdapter.SelectCommand = _SqlCommand;
                _SqlDataAdapter.Fill(_DataSet);


                return _DataSet;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_EditOffersManegement", "", "0", "");
                return null;
            }
            finally
            {
                Con.Close();
            }
        }

        /// <summary>
        /// Fills a DataTable rather than a DataSet, so only the first result set is kept.
        /// </summary>
        public DataTable Pr_Select_LineNumber_For_Offers(string Id)
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();

            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "Pr_Select_LineNumber_For_Offers";

                _SqlCommand.Parameters.AddWithValue("@OfferId", Id).SqlDbType = SqlDbType.BigInt;

                DataTable _Datatable = new DataTable();
                SqlDataAdapter _SqlDataAdapter = new SqlDataAdapter();

                _SqlDataAdapter.SelectCommand = _SqlCommand;
                _SqlDataAdapter.Fill(_Datatable);


                return _Datatable;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_LineNumber_For_Offers", "", "0", "");
                return null;
            }
            finally
            {
                Con.Close();
            }
        }

        /// <summary>
        /// Records the outcome of one queued message. The queue item id and State must parse as
        /// whole numbers for BigInt, while RetId stays text.
        /// </summary>
        public bool SMS_Pr_MoveSMSToSents(string PostSMSItemId, string FinalSMSText, string State, string RetId)
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();
            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "SMS_Pr_MoveSMSToSents";
                _SqlCommand.Parameters.AddWithValue("@Id", PostSMSItemId).SqlDbType = SqlDbType.BigInt;
                _SqlCommand.Parameters.AddWithValue("@FinalSMSText", FinalSMSText).SqlDbType = SqlDbType.NVarChar;
                _SqlCommand.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.BigInt;
                _SqlCommand.Parameters.AddWithValue("@RetId", RetId).SqlDbType = SqlDbType.NVarChar;

                // ExecuteNonQuery needs the connection open. The method returns true only when no
                // exception is thrown, and the finally block closes the connection on both paths.
                Con.Open();
                _SqlCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "SMS_Pr_MoveSMSToSents", "", "0", "");
                return false;
            }
            finally
            {
                Con.Close();
            }
        }
    }
}
