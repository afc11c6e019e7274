/*
 * Data-access methods on DBFunctions for the SMS queue, birthday and reminder messages, received
 * messages and customer offers, each of which runs exactly one stored procedure. Most methods
 * follow one self-contained pattern: build a connection from CreateConnectionString, run the
 * procedure, log any exception through Application_Log, return null, false or "0" on failure, and
 * close the connection in a finally block. The offers methods that call Command_SP use the
 * inherited SqlCmd together with FillMethod or Execute instead, so their error handling is
 * whatever those members do. Shared state is limited to Parameters.UserId,
 * Parameters.RunScript_Type (changed and reset by two methods) and the daExecute and dtResult
 * members that the first method assigns.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using PublicFunctions;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Returns the template values for a birth-date SMS for one person, or null when the query
        /// throws. The connection is never opened explicitly because SqlDataAdapter.Fill opens a
        /// closed connection itself and closes it again afterwards.
        /// </summary>
        public DataTable SMS_Pr_TelBookBirthDate_TemplateValue(string PersonId, string RefType)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            // The connection string is set outside the try block, so an exception from
            // CreateConnectionString is not caught or logged here and goes straight to the caller.
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_TelBookBirthDate_TemplateValue";

                //--[Params:]
                Command.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                // PersonId arrives as a string but is sent as BigInt, so SqlClient converts it
                // when the command runs. A non-numeric id therefore fails inside Fill and ends in
                // the catch below rather than here.
                Command.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.NVarChar;

                // Unlike the other methods, which use locals, this one assigns daExecute and
                // dtResult, which are declared outside this method. The table returned below is
                // the instance currently held in that member.
                daExecute = new SqlDataAdapter();
                dtResult = new DataTable();

                daExecute.SelectCommand = Command;
                // Fill adds one row for each row the procedure returns; an empty result gives an
                // empty table, not null.
                daExecute.Fill(dtResult);
                #endregion

                return dtResult;
            }
            catch (Exception Ex)
            {
                // Only the exception message is logged, under the procedure name, so the stack
                // trace is lost; the remaining arguments are the same constants in every method of
                // this class.
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_TelBookBirthDate_TemplateValue", "", "0", "");
                // Null is the only failure signal, so callers must check for it before reading
                // rows.
                return null;
            }
            finally
            {
                // Closing in finally runs on both paths, and Close on a connection that Fill has
                // already closed does nothing.
                Conn.Close();
            }
        }
        /// <summary>
        /// Same pattern as SMS_Pr_TelBookBirthDate_TemplateValue, but against the other birth-date
        /// template procedure and with locally declared adapter and table.
        /// </summary>
        public DataTable SMS_Pr_BradetoCustomer_BirthDate_TemplateValue(string PersonId, string RefType)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_BradetoCustomer_BirthDate_TemplateValue";

                // The reference type "5-4" is sent as "5-2", so both values read the same template
                // rows. Any other value, including null, is passed through unchanged.
                if (RefType == "5-4")
                    RefType = "5-2";

                //--[Params:]
                Command.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.NVarChar;

                // A local table, so each call returns its own instance and shares nothing with the
                // fields used by the first method.
                DataTable dtResult = new DataTable();
                SqlDataAdapter daExecute = new SqlDataAdapter();

                daExecute.SelectCommand = Command;
                daExecute.Fill(dtResult);
                #endregion

                return dtResult;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_BradetoCustomer_BirthDate_TemplateValue", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Reads the messages waiting for delivery; returns null if the query fails.
        /// </summary>
        public DataTable SMS_Pr_Select_SMS_ForDelivery()
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                // The look-back window is computed from local time on each call. For example, a
                // call at 10:15 on the 12th sends 10:15 on the 10th as @FromDate.
                Command.CommandText = "SMS_Pr_Select_SMS_ForDelivery";

                //--[Params:]
                Command.Parameters.AddWithValue("@FromDate", DateTime.Now.AddDays(-2)).SqlDbType = SqlDbType.DateTime;

                DataTable dtResult = new DataTable();
                SqlDataAdapter daExecute = new SqlDataAdapter();

                daExecute.SelectCommand = Command;
                daExecute.Fill(dtResult);
                #endregion

                return dtResult;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Select_SMS_ForDelivery", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Records a new state for one SMS row. True only means the procedure ran without an
        /// exception; the affected-row count from ExecuteNonQuery is ignored, so an unknown Id
        /// still returns true.
        /// </summary>
        public bool SMS_Pr_Set_SMSState(string Id, int State)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_Set_SMSState";

                //--[Params:]
                Command.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                // Id is a string bound as BigInt, so a non-numeric value fails on execution and
                // returns false.
                Command.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.Int;

                // ExecuteNonQuery needs an open connection, unlike the Fill-based methods, so the
                // explicit Open is required here.
                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Set_SMSState", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Returns the blacklist rows used for delivery; the procedure takes no parameters. Null
        /// means the query threw.
        /// </summary>
        public DataTable SMS_Pr_Select_BlackList_ForDelivery()
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_Select_BlackList_ForDelivery";

                DataTable dtResult = new DataTable();
                SqlDataAdapter daExecute = new SqlDataAdapter();

                daExecute.SelectCommand = Command;
                daExecute.Fill(dtResult);
                #endregion

                return dtResult;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Select_BlackList_ForDelivery", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Same shape as SMS_Pr_Set_SMSState, but it calls the resend-status procedure. True means
        /// no exception was raised, not that a row changed.
        /// </summary>
        public bool SMS_Pr_Set_SMSReSendStatus(string Id, int State)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_Set_SMSReSendStatus";

                //--[Params:]
                Command.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.Int;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Set_SMSReSendStatus", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Stores an account balance reading. Date and Time are passed as text exactly as given,
        /// while Amount is a string converted to BigInt on execution.
        /// </summary>
        public bool SMS_Pr_Ins_RemainAccount(string Date, string Time, string Amount)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_Ins_RemainAccount";

                //--[Params:]
                Command.Parameters.AddWithValue("@Id", 0).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@Time", Time).SqlDbType = SqlDbType.NVarChar;
                // A non-integer amount such as "12.5" or an empty string fails the BigInt
                // conversion and makes the method return false.
                Command.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Ins_RemainAccount", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Runs a parameterless procedure for the report SMS; any rows it queues or changes are
        /// decided entirely on the database side.
        /// </summary>
        public bool SMS_Pr_Send_SelBoxReport_SMS()
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_Send_SelBoxReport_SMS";

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_Send_SelBoxReport_SMS", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Builds a one-hour window for the current hour, then asks the procedure to save
        /// reservation reminders for it. For a call at 14:37:12 the window is 14:00:00 to 14:59:59
        /// of today.
        /// </summary>
        public bool SMS_Pr_SaveSMS_For_ReservationHallReminder()
        {
            //--[For StartDateTime:
            DateTime dtStartDateTime =
                new DateTime(DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                0, 0);
            //--]

            //--[For EndDateTime:
            DateTime dtEndDateTime =
                new DateTime(DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                59, 59);
            //--]

            SqlConnection Conn = new SqlConnection();
            // The window values above are computed before the connection exists, so they depend
            // only on the local clock at the time of the call.
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_SaveSMS_For_ReservationHallReminder";

                //--[Params:]
                Command.Parameters.AddWithValue("@StartDateTime", dtStartDateTime).SqlDbType = SqlDbType.DateTime;
                // Both bounds are sent as DateTime values with zero milliseconds, so 14:59:59 is
                // the latest instant the end bound names.
                Command.Parameters.AddWithValue("@EndDateTime", dtEndDateTime).SqlDbType = SqlDbType.DateTime;

                // Open is needed because ExecuteNonQuery, unlike Fill, does not open the
                // connection itself.
                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_SaveSMS_For_ReservationHallReminder", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Calls the cheque reminder procedure with no arguments; the time range it uses, if any,
        /// is chosen on the database side rather than here as in the hall reminder.
        /// </summary>
        public bool SMS_Pr_SaveSMS_For_ReminderCheque()
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_SaveSMS_For_ReminderCheque";

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_SaveSMS_For_ReminderCheque", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Same hourly window as SMS_Pr_SaveSMS_For_ReservationHallReminder, applied to the
        /// customer-support reminder procedure. A call at 09:05 covers 09:00:00 to 09:59:59.
        /// </summary>
        public bool SMS_Pr_SaveSMS_For_CustomerSupportReminder()
        {
            //--[For StartDateTime:
            DateTime dtStartDateTime =
                new DateTime(DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                0, 0);
            //--]

            //--[For EndDateTime:
            DateTime dtEndDateTime =
                new DateTime(DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                59, 59);
            //--]

            SqlConnection Conn = new SqlConnection();
            // The command is built only after both bounds are fixed, so the same pair is sent even
            // if the hour changes while the connection opens.
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_SaveSMS_For_CustomerSupportReminder";

                //--[Params:]
                Command.Parameters.AddWithValue("@StartDateTime", dtStartDateTime).SqlDbType = SqlDbType.DateTime;
                // The end bound is inclusive at second precision, matching the start bound to the
                // same hour.
                Command.Parameters.AddWithValue("@EndDateTime", dtEndDateTime).SqlDbType = SqlDbType.DateTime;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_SaveSMS_For_CustomerSupportReminder", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Queues or updates the birthday messages for one day. TodayDate is sent as text, so the
        /// caller decides its format and this method does not check it.
        /// </summary>
        public bool SMS_Pr_InsUp_SMS_PersonBirthdate_Bradeto(string TodayDate)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_InsUp_SMS_PersonBirthdate_Bradeto";

                //--[Params:]
                Command.Parameters.AddWithValue("@TodayDate", TodayDate).SqlDbType = SqlDbType.NVarChar;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_InsUp_SMS_PersonBirthdate_Bradeto", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Searches the offers list. Command_SP must run first, because the parameters below are
        /// added to the SqlCmd it prepares and FillMethod then runs. There is no try/catch here, so
        /// failures are handled by FillMethod or reach the caller.
        /// </summary>
        public DataTable Pr_Select_OffersManagements(string Search, int Columns, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_OffersManagements");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@Search", Search).SqlDbType = SqlDbType.NVarChar;
            // Columns is an int passed straight through; how it limits the search is decided by
            // the procedure.
            SqlCmd.Parameters.AddWithValue("@Columns", Columns).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            DataTable dtResult = FillMethod();
            return dtResult;
        }
        /// <summary>
        /// Looks up offers active for one customer at the given moment, using the Command_SP,
        /// SqlCmd and FillMethod order described for Pr_Select_OffersManagements.
        /// </summary>
        public DataTable Pr_Select_Find_ActiveOfferr(string CustomerId, DateTime dtDateTime)
        {
            Command_SP("Pr_Select_Find_ActiveOfferr");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@dtDateTime", dtDateTime).SqlDbType = SqlDbType.DateTime;

            DataTable dtResult = FillMethod();
            return dtResult;
        }
        /// <summary>
        /// Deletes an offer and returns the procedure's result code as text, or "0" when an
        /// exception is raised, so "0" cannot tell a database failure from a procedure that itself
        /// reported 0.
        /// </summary>
        public string Pr_Delete_OffersManagements(string OfferId)
        {
            SqlCommand Command = new SqlCommand();
            SqlConnection Conn = new SqlConnection();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Delete_OffersManagements";

                //--[Params:]
                Command.Parameters.AddWithValue("@OfferId", OfferId).SqlDbType = SqlDbType.BigInt;
                // The acting user is taken from the shared Parameters.UserId, not from an
                // argument, so it must be set before this call.
                Command.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                // AddWithValue with 0 makes @Res an Int parameter. Direction Output lets the
                // procedure write it, and it is read only after ExecuteNonQuery returns.
                Command.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                // The output value is read from the command's parameter collection once execution
                // has finished.
                return Command.Parameters["@Res"].Value.ToString();
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Delete_OffersManagements", "", "0", "");
                return "0";
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Selects customers matching the campaign filter in DP_Data. Each criterion is sent as an
        /// Active flag plus a From/To range, so the procedure receives every range even when its
        /// flag is false.
        /// </summary>
        public DataTable Pr_Select_TargetCustomers(DP_TargetCustomer DP_Data)
        {
            // RunScript_Type is shared state read by the base-class helpers. It is set to 9 only
            // when OpenFormsForFoodCourt is true and to 0 otherwise, before Command_SP runs.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_TargetCustomers");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@FromDate", DP_Data.FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", DP_Data.ToDate).SqlDbType = SqlDbType.DateTime;

            // Group and level go in as ints with no flag beside them, so how a value such as 0 is
            // treated depends on the procedure.
            SqlCmd.Parameters.AddWithValue("@GroupCustomer", DP_Data.GroupCustomer).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CustomerLevel", DP_Data.CustomerLevel).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@Active_PurchaseBuying", DP_Data.Active_PurchaseBuying).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Active_PurchaseNotBuying", DP_Data.Active_PurchaseNotBuying).SqlDbType = SqlDbType.Bit;

            // These two ids belong with the buying and not-buying flags just above and are passed
            // even when those flags are false.
            SqlCmd.Parameters.AddWithValue("@PurchaseBuying_Id", DP_Data.PurchaseBuying_Id).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PurchaseNotBuying_Id", DP_Data.PurchaseNotBuying_Id).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@Active_AverageBetweenPurchase", DP_Data.Active_AverageBetweenPurchase).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AverageBetweenPurchase_From", DP_Data.AverageBetweenPurchase_From).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AverageBetweenPurchase_To", DP_Data.AverageBetweenPurchase_To).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@Active_PurchaseCount", DP_Data.Active_PurchaseCount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@PurchaseCount_From", DP_Data.PurchaseCount_From).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PurchaseCount_To", DP_Data.PurchaseCount_To).SqlDbType = SqlDbType.Int;
           
            SqlCmd.Parameters.AddWithValue("@Active_TotalAmount", DP_Data.Active_TotalAmount).SqlDbType = SqlDbType.Bit;
            // The amount ranges are BigInt while the count and day ranges are Int, so values above
            // about 2.1 billion are only accepted for the amount bounds.
            SqlCmd.Parameters.AddWithValue("@TotalAmount_From", DP_Data.TotalAmount_From).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TotalAmount_To", DP_Data.TotalAmount_To).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("Active_AverageTotalAmount", DP_Data.Active_AverageTotalAmount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AverageTotalAmount_From", DP_Data.AverageTotalAmount_From).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AverageTotalAmount_To", DP_Data.AverageTotalAmount_To).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@Active_DistanceLastPurchase", DP_Data.Active_DistanceLastPurchase).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DistanceLastPurchase_From", DP_Data.DistanceLastPurchase_From).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DistanceLastPurchase_To", DP_Data.DistanceLastPurchase_To).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@Active_CustomerClubPoint", DP_Data.Active_CustomerClubPoint).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@CustomerClubPoint_From", DP_Data.CustomerClubPoint_From).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CustomerClubPoint_To", DP_Data.CustomerClubPoint_To).SqlDbType = SqlDbType.Int;

            DataTable dtResult = FillMethod();
            // RunScript_Type is put back to 0 after the fill, so later calls that do not set it
            // themselves start from 0.
            Parameters.RunScript_Type = 0;

            return dtResult;
        }
        /// <summary>
        /// Inserts or updates an offer and returns Execute's result. The management, reward, target
        /// and notice parts arrive as prepared strings and are stored as NVarChar without being
        /// parsed here.
        /// </summary>
        public bool Pr_InsUp_Offers(string OfferId, bool Type, string Management, string Reward, string TargetCustomers, string Notices, string Filter)
        {
            Command_SP("Pr_InsUp_Offers");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@OfferId", OfferId).SqlDbType = SqlDbType.BigInt;
            // As in the delete, the user comes from Parameters.UserId rather than from an
            // argument.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // Type is a bool sent as Bit, so an offer can have only two kinds at this layer.
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Management", Management).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Reward", Reward).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Notices", Notices).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TargetCustomers", TargetCustomers).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Filter", Filter).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }
        /// <summary>
        /// Returns the target customers saved with one offer, with the same RunScript_Type toggle
        /// and reset as Pr_Select_TargetCustomers.
        /// </summary>
        public DataTable Pr_Select_CustomerTarget_FromListOffers(string OfferId)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            // Command_SP is called only after RunScript_Type is set, so the helpers see the
            // food-court value, if any, for this query.
            Command_SP("Pr_Select_CustomerTarget_FromListOffers");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@OfferId", OfferId).SqlDbType = SqlDbType.BigInt;

            DataTable dtResult = FillMethod();
            // The reset happens only after FillMethod returns.
            Parameters.RunScript_Type = 0;
            return dtResult;
        }
        /// <summary>
        /// Returns offer rows whose reward deadline falls in the given range, or null on any
        /// exception, using the self-contained pattern rather than the base helpers.
        /// </summary>
        public DataTable Pr_DeadLineReward_ValidationOffers(DateTime FromDeadLine, DateTime ToDeadLine, string OffersId)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_DeadLineReward_ValidationOffers";

                //--[Params:]
                Command.Parameters.AddWithValue("@FromDeadLine", FromDeadLine).SqlDbType = SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@ToDeadLine", ToDeadLine).SqlDbType = SqlDbType.DateTime;
                // OffersId is bound as one BigInt, so it must be a single numeric id. A list such
                // as "3,5" fails the conversion on execution and makes the method return null.
                Command.Parameters.AddWithValue("@OffersId", OffersId).SqlDbType = SqlDbType.BigInt;

                DataTable dtResult = new DataTable();
                SqlDataAdapter daExecute = new SqlDataAdapter();

                daExecute.SelectCommand = Command;
                // Fill opens and closes the connection itself, which is why there is no Open call
                // here.
                daExecute.Fill(dtResult);
                #endregion

                return dtResult;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_DeadLineReward_ValidationOffers", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Saves one notice for an offer, taking the text, send time, line, type and status from DP
        /// and the user from Parameters.UserId. The result is whatever Execute returns.
        /// </summary>
        public bool Pr_Ins_OffersNotices(DP_OffersManagement_Notices DP)
        {
            Command_SP("Pr_Ins_OffersNotices");

            //--[Params:]
            SqlCmd.Parameters.AddWithValue("@OfferId", DP.OfferId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SMS_Text", DP.SMSText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SendDate", DP.SendDate).SqlDbType = SqlDbType.DateTime;
            // The notice's line id field is sent under the parameter name @LineId.
            SqlCmd.Parameters.AddWithValue("@LineId", DP.SMS_LineId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", DP.Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Status", DP.Status).SqlDbType = SqlDbType.Int;

            return Execute();
        }
        /// <summary>
        /// Same as SMS_Pr_InsUp_SMS_PersonBirthdate_Bradeto but against the CRM birthday procedure;
        /// TodayDate is passed through as text without checks.
        /// </summary>
        public bool SMS_Pr_InsUp_SMS_PersonBirthdate_CRM(string TodayDate)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_InsUp_SMS_PersonBirthdate_CRM";

                //--[Params:]
                Command.Parameters.AddWithValue("@TodayDate", TodayDate).SqlDbType = SqlDbType.NVarChar;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_InsUp_SMS_PersonBirthdate_CRM", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// A third birthday variant, for the SMS procedure, with the same single text parameter,
        /// the same true/false result and the same logging.
        /// </summary>
        public bool SMS_Pr_InsUp_SMS_PersonBirthdate_SMS(string TodayDate)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_InsUp_SMS_PersonBirthdate_SMS";

                //--[Params:]
                Command.Parameters.AddWithValue("@TodayDate", TodayDate).SqlDbType = SqlDbType.NVarChar;

                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_InsUp_SMS_PersonBirthdate_SMS", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Returns, through the two ref strings, the date and time from which received messages
        /// should be read. The result is false only when an exception is raised, and then both
        /// strings are left empty.
        /// </summary>
        public bool SMS_Pr_GetLastReciveSMSDateTime(ref string strDate, ref string strTime)
        {
            // Clearing both outputs first means a failure never hands back the caller's earlier
            // values.
            strDate = strTime = "";

            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_GetLastReciveSMSDateTime";

                DataTable dtResult = new DataTable();
                SqlDataAdapter daExecute = new SqlDataAdapter();

                daExecute.SelectCommand = Command;
                // The procedure takes no parameters. Fill opens the connection and leaves it
                // closed again once it has read the rows.
                daExecute.Fill(dtResult);
                #endregion

                if (dtResult == null)
                    return false;

                if (dtResult.Rows.Count > 0)
                {
                    // Only the first row is used. ToString turns a database null into an empty
                    // string, so a row with no date still returns true.
                    strDate = dtResult.Rows[0]["SendDate"].ToString();
                    strTime = dtResult.Rows[0]["SendTime"].ToString();
                    return true;
                }
                else
                {
                    // With no stored record, the start falls back to the first eight characters of
                    // DateFunctions.ConvertDate(0) followed by "01". If that returns a
                    // ten-character date such as yyyy/MM/dd, the result is the first day of that
                    // month. A shorter string makes Substring throw, which ends in the catch with
                    // strDate still empty.
                    strDate = DateFunctions.ConvertDate(0).Substring(0, 8) + "01";
                    // The fallback time is the current local time in 24-hour form, for example
                    // 18:04:09.
                    strTime = System.DateTime.Now.ToString("HH:mm:ss");
                    return true;
                }
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_GetLastReciveSMSDateTime", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Stores one received message with every field of DP_Receive. The Id is passed through, so
        /// whether a row is inserted or updated is decided by the procedure.
        /// </summary>
        public bool SMS_Pr_InsUp_ReceiveMessage(DP_ReciveSMSItems DP_Receive)
        {
            SqlConnection Conn = new SqlConnection();
            SqlCommand Command = new SqlCommand();

            #region For Connection
            Conn.ConnectionString = CreateConnectionString();
            #endregion

            try
            {
                #region Set Data In Command
                Command.Connection = Conn;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "SMS_Pr_InsUp_ReceiveMessage";

                // Id is bound as BigInt; the date, time, sender, receiver and credit stay as text,
                // so their formats are kept exactly as received.
                Command.Parameters.AddWithValue("@Id", DP_Receive.Id).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@SMSCode", DP_Receive.SMSCode).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@SendDate", DP_Receive.SendDate).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@SendTime", DP_Receive.SendTime).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@Sender", DP_Receive.Sender).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@Receiver", DP_Receive.Receiver).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@Message", DP_Receive.Message).SqlDbType = SqlDbType.NVarChar;
                // The part count from Parts is sent under the name @MessagePart.
                Command.Parameters.AddWithValue("@MessagePart", DP_Receive.Parts).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@IsRead", DP_Receive.IsRead).SqlDbType = SqlDbType.Bit;
                Command.Parameters.AddWithValue("@IsUnicode", DP_Receive.IsUnicode).SqlDbType = SqlDbType.Bit;
                Command.Parameters.AddWithValue("@Credit", DP_Receive.Credit).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@Udh", DP_Receive.Udh).SqlDbType = SqlDbType.NVarChar;

                // The explicit Open is required because ExecuteNonQuery does not open the
                // connection; the finally block below closes it on both outcomes.
                Conn.Open();
                Command.ExecuteNonQuery();
                #endregion

                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "SMS_Pr_InsUp_ReceiveMessage", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}
