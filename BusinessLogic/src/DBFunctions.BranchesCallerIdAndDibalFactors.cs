/*
 * Runs stored procedures and one inline query against SQL Server for several areas: keypad portal
 * settings, sending factors to branches, customer data from an online shop, caller ID and VOIP
 * call logging, and sales items from Dibal scales. The keypad-portal and grant-insert methods use
 * the inherited Command_SP, SqlCmd, Execute and FillMethod helpers. All other methods build their
 * own SqlConnection and SqlCommand for each call and close the connection in a finally block. Each
 * method that catches an exception writes it to the log file through LorveVik.Application_Log and
 * does not rethrow it. The caller gets null for a read, false for a write, or "0" where an id
 * string is expected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using DataAccess.DataProviders;


namespace BusinessLogic
{

    public partial class DBFunctions : DataBase
    {
        #region KeypadPortalSettings Of mobile
        public string Pr_InsUp_KeypadPortalSettings(DP_KeypadPortalSettingsItems portalSettingsItems)
        {
            // Command_SP has to run first, because the parameters below are added to SqlCmd and
            // must belong to the command it names.
            Command_SP("Pr_InsUp_KeypadPortalSettings");
            SqlCmd.Parameters.AddWithValue("@Id", portalSettingsItems.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SendAddress", portalSettingsItems.SendAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", portalSettingsItems.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", portalSettingsItems.Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ServerId", portalSettingsItems.ServerId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonGroupsId", portalSettingsItems.PersonGroupsId).SqlDbType = SqlDbType.BigInt;

            // AddWithValue with the literal 0 gives the parameter an Int type. Marking it Output
            // lets the procedure write the affected row's id back into it after execution.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // The output value is only read when Execute returns true, so a failed call never
            // reaches the Value.ToString() on the output parameter.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns whatever table FillMethod produces for the settings procedure. This method takes
        /// no filter, so what comes back is decided entirely by the procedure.
        /// </summary>
        public System.Data.DataTable Pr_Select_KeypadPortalSettings()
        {
            Command_SP("Pr_Select_KeypadPortalSettings");
            return FillMethod();
        }
        #endregion

        #region پترن ارسال فاکتور از کیبورد مجازی به برنچ های مختلف
        /// <summary>
        /// Checks a factor and fetches its data for sending to a branch, returning all result sets
        /// in one DataSet. The procedure's status goes to the caller through the ref ResId. On any
        /// exception the method returns null and ResId stays "0".
        /// </summary>
        public System.Data.DataSet Pr_CheckAndSelect_Factor_ForSendToBranch(bool FactorType, string FactorId, ref string ResId)
        {
            // ResId is reset before any database work, so a caller never sees a value left over
            // from an earlier call, even if the method fails.
            ResId = "0";
            // Each call gets its own connection and command, so this method shares no command
            // state with the SqlCmd used by the Command_SP-based methods.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckAndSelect_Factor_ForSendToBranch";
                Cmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = System.Data.SqlDbType.Bit;
                // FactorId arrives as a string but is declared BigInt, so it is converted when the
                // command runs. A value that cannot be converted makes the call fail, and the
                // catch below then returns null.
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;

                // The output parameter is created with value 0 and an Int type inferred from that
                // literal. It is read back only after Fill has finished.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

                DataSet Dt = new DataSet();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                // Fill opens the closed connection itself, reads every result set into Dt as a
                // separate table, and closes the connection again, so no explicit Open is needed
                // here.
                Da.Fill(Dt);

                // Output parameter values become available only after the data reader is closed.
                // Fill closes it before returning, which is why this read comes after Fill.
                ResId = Cmd.Parameters["@ResId"].Value.ToString();

                return Dt;
            }
            catch (Exception ex)
            {
                // Sets ResId back to "0" here as well as at the start, because an exception after
                // the Fill could otherwise leave a value read from the output parameter.
                ResId = "0";
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckAndSelect_Factor_ForSendToBranch", "", "0", "");
                return null;
            }
            finally
            {
                // Closing an already closed connection does nothing, so this is harmless on the
                // Fill path. It matters for paths that open the connection explicitly.
                Conn.Close();
            }
        }

        /// <summary>
        /// Reads the branch settings into a DataSet, with one table for each result set the
        /// procedure returns. Returns null after logging if anything fails.
        /// </summary>
        public System.Data.DataSet Pr_Select_BranchSettings(bool OpenFormsForFoodCourt)
        {
            // The flag chooses the database: true uses the food court groups connection string,
            // and false uses the default one from CreateConnectionString.
            SqlConnection Conn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_BranchSettings";

                DataSet Dt = new DataSet();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_BranchSettings", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Fetches the grant rows for one factor as a single DataTable. Unlike the DataSet readers
        /// above, only the first result set is loaded. Returns null on failure.
        /// </summary>
        public System.Data.DataTable Pr_Select_CC_Grants_OfBranch_ForCentral(string FactorId)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_CC_Grants_OfBranch_ForCentral";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        public string Pr_Ins_CC_PersonGrants_FromBranchs(BranchPersonGrantItems Data, int Type)
        {
            // RunScript_Type is static state on DataAccess.Parameters and is visible to other code
            // that runs through it. It is set to 10 only for the duration of this call.
            DataAccess.Parameters.RunScript_Type = 10;
            Command_SP("Pr_Ins_CC_PersonGrants_FromBranchs");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GrantDate", Data.GrantDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", Data.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Data.Grant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@RefType", Data.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", Data.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", Data.FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Del", Data.Del).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CCType", Data.CCType).SqlDbType = SqlDbType.Int;
            // The output parameter has an Int type inferred from the literal 0. After a successful
            // call its value is turned into the returned string.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            string ResId = "0";
            // ResId stays at its "0" default unless Execute returns true, which gives callers a
            // single failure value.
            if (Execute())
                ResId = SqlCmd.Parameters["@ResId"].Value.ToString();

            // Puts RunScript_Type back to 0 after the call, whatever Execute returned, so later
            // commands do not run with the value 10.
            DataAccess.Parameters.RunScript_Type = 0;
            return ResId;
        }

        /// <summary>
        /// Loads every result set of the phone-number procedure into one DataSet, using the default
        /// connection. It takes no parameters and returns null after logging if anything fails.
        /// </summary>
        public System.Data.DataSet Pr_Select_GetPhoneNumberAsFactorsForFillInfo()
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_GetPhoneNumberAsFactorsForFillInfo";


                DataSet Dt = new DataSet();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetPhoneNumberAsFactorsForFillInfo", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Writes one log entry that covers a list of factors. Returns true only when
        /// ExecuteNonQuery completed without an exception; otherwise it logs the message and stack
        /// trace and returns false.
        /// </summary>
        public bool Pr_Ins_FactorLogForFillInformationsCutomers(int FactorType, string FactorIds, int UserId, int LogType, string LogComment)
        {
            bool Result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_FactorLogForFillInformationsCutomers";
                // Raises the command timeout to 600 seconds, which is ten minutes, from the
                // ADO.NET default of 30. A large FactorIds list can take longer than the default
                // allows.
                Cmd.CommandTimeout = 600;

                Cmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = System.Data.SqlDbType.Int;
                // All factor ids travel together as one NVarChar string. Whatever format they use
                // is left for the procedure to interpret.
                Cmd.Parameters.AddWithValue("@FactorIds", FactorIds).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@LogType", LogType).SqlDbType = System.Data.SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@LogComment", LogComment).SqlDbType = System.Data.SqlDbType.NVarChar;

                // ExecuteNonQuery needs an open connection, unlike SqlDataAdapter.Fill, so the
                // connection is opened explicitly just before executing.
                Conn.Open();
                Cmd.ExecuteNonQuery();

                Result = true;
            }
            catch (Exception ex)
            {
                Result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_FactorLogForFillInformationsCutomers", ex.StackTrace, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Result;
        }

        /// <summary>
        /// Inserts or updates a customer's details received from the online shop. The fields come
        /// from isCompeletedItems plus the separate arguments. Returns true on success, and false
        /// with a logged stack trace on failure.
        /// </summary>
        public bool Pr_InsUp_CustomerInfo_FromOnlineShop(DP_CustomerIsCompeletedItems isCompeletedItems, int RefType, int CustomerCode, int CustomerId, string CustomerReagentCode, string CustomerEmail, string CustomerAddress)
        {
            bool Result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_CustomerInfo_FromOnlineShop";
                // Birthdate is sent as NVarChar, so any date format or conversion is left to the
                // procedure. No date type is enforced at this point.
                Cmd.Parameters.AddWithValue("@CustomerBirtdate", isCompeletedItems.Birthdate).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CustomerName", isCompeletedItems.FullName).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CustomerPhone", isCompeletedItems.Mobile).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CustomerSex", isCompeletedItems.Sex).SqlDbType = System.Data.SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = System.Data.SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@CustomerCode", CustomerCode).SqlDbType = System.Data.SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = System.Data.SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@CustomerReagentCode", CustomerReagentCode).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CustomerEmail", CustomerEmail).SqlDbType = System.Data.SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CustomerAddress", CustomerAddress).SqlDbType = System.Data.SqlDbType.NVarChar;

                Conn.Open();
                Cmd.ExecuteNonQuery();
                Result = true;
            }
            catch (Exception ex)
            {
                Result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_CustomerInfo_FromOnlineShop", ex.StackTrace, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Result;
        }
        #endregion

        #region VOIP
        /// <summary>
        /// Stores one caller ID hardware event with its date, line, raw buffer text, type and
        /// state. Returns true on success and false after logging on failure.
        /// </summary>
        public bool Pr_Ins_CallerIdEvents(DateTime EventDate, int LineNumber, string BufferText, int EventType, int EventState)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_CallerIdEvents";

                Cmd.Parameters.AddWithValue("@EventDate", EventDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@BufferText", BufferText).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@EventType", EventType).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@EventState", EventState).SqlDbType = SqlDbType.BigInt;

                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // The date, line number and buffer text are joined into one string, which goes
                // into the log entry's third argument. A failed event can then be traced from the
                // log alone.
                string valuesBetween = "EventDate=" + EventDate.ToString() + "-LineNumber=" + LineNumber.ToString() + "-BufferText=" + BufferText;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_CallerIdEvents", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Stores a caller ID event without a date, together with the caller's number. LineNumber
        /// is a string here and is converted to BigInt when the command runs. Returns true on
        /// success and false after logging on failure.
        /// </summary>
        public bool Pr_Ins_CallerIdEvent(string LineNumber, string BufferText, int EventType, string Number)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_CallerIdEvent";

                Cmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@BufferText", BufferText).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@EventType", EventType).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // The log string records the line, buffer text and number, so the failed call's
                // input can be seen in the log.
                string valuesBetween = "LineNumber=" + LineNumber + "-BufferText=" + BufferText + "-Number=" + Number;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_CallerIdEvent", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }

        public string Pr_Ins_AllCalls(int CallType, long CallEventId, DateTime CallDate,
            long OnEventId, DateTime OnDate, long OffEventId, DateTime OffDate, long LineNumber,
            string Number, long CallState)
        {
            // result starts at "0" and changes only after ExecuteNonQuery succeeds, so "0" is what
            // the caller gets on any failure.
            string result = "0";

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_AllCalls";

                Cmd.Parameters.AddWithValue("@CallType", CallType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@CallEventId", CallEventId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@CallDate", CallDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@OnEventId", OnEventId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@OnDate", OnDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@OffEventId", OffEventId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@OffDate", OffDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CallState", CallState).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                Cmd.ExecuteNonQuery();
                // The output parameter can be read straight after ExecuteNonQuery, because no data
                // reader is left open on this path.
                result = Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // The catch logs the event id, line and number and leaves result unchanged, so the
                // method still returns "0" and does not throw.
                string valuesBetween = "CallEventId=" + CallEventId.ToString() + "-LineNumber=" + LineNumber.ToString() + "-Number=" + Number;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_AllCalls", valuesBetween, "0", "");

            }
            finally
            {
                Conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Updates the on and off dates of one call record. On_Off is passed as a Bit, and the
        /// procedure decides how it is used. Returns false after logging if the call fails.
        /// </summary>
        public bool Pr_Update_AllCall(string Id, DateTime OnDate, DateTime OffDate, bool On_Off)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Update_AllCall";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@OnDate", OnDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@OffDate", OffDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@On_Off", On_Off).SqlDbType = SqlDbType.Bit;

                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string valuesBetween = "Id=" + Id;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Update_AllCall", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the new incoming calls for one user as a DataTable. UserId arrives as a string
        /// and is converted to BigInt when the command runs. Returns null on failure.
        /// </summary>
        public System.Data.DataTable Pr_Select_NewIncomingCalls(string UserId)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_NewIncomingCalls";
                Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_NewIncomingCalls", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Records an event against one call. Returns true on success and false after logging on
        /// failure.
        /// </summary>
        public bool Pr_Ins_CallEvents(string CallId, int EventState, string Comment)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_CallEvents";
                Cmd.Parameters.AddWithValue("@CallId", CallId).SqlDbType = SqlDbType.BigInt;
                // The user id is taken from the static DataAccess.Parameters.UserId rather than
                // from an argument, so it must already be set before this method is called.
                Cmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@EventState", EventState).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string valuesBetween = "CallId=" + CallId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_CallEvents", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }
        #endregion

        #region اینترنتی بدون تلفن VOIP
        /// <summary>
        /// Registers a new call from an internet-only VOIP source. The call is keyed by the VOIP
        /// unique id string, and the buffer text and number are passed as NVarChar. Returns false
        /// after logging if the call fails.
        /// </summary>
        public bool Pr_Voip_InsNewCall(string VOIP_UniqueId, string BufferText, string Number)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Voip_InsNewCall";

                Cmd.Parameters.AddWithValue("@VOIP_UniqueId", VOIP_UniqueId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@BufferText", BufferText).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string valuesBetween = "VOIP_UniqueId=" + VOIP_UniqueId + "-BufferText=" + BufferText + "-Number=" + Number;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Voip_InsNewCall", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Sends the same three values as Pr_Voip_InsNewCall, but to the procedure that sets the
        /// line number of an existing VOIP call. Returns false after logging on failure.
        /// </summary>
        public bool Pr_Voip_SetLineNumber(string VOIP_UniqueId, string BufferText, string Number)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Voip_SetLineNumber";

                Cmd.Parameters.AddWithValue("@VOIP_UniqueId", VOIP_UniqueId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@BufferText", BufferText).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string valuesBetween = "VOIP_UniqueId=" + VOIP_UniqueId + "-BufferText=" + BufferText + "-Number=" + Number;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Voip_SetLineNumber", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Stores the start date, end date and result code of the VOIP call identified by
        /// VOIP_UniqueId. Returns true on success and false after logging on failure.
        /// </summary>
        public bool Pr_Voip_SetCallResult(string VOIP_UniqueId, string BufferText, DateTime StartDate, DateTime EndDate, int CallRes)
        {
            bool result = false;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Voip_SetCallResult";

                Cmd.Parameters.AddWithValue("@VOIP_UniqueId", VOIP_UniqueId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@BufferText", BufferText).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@StartDate", StartDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@EndDate", EndDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@CallRes", CallRes).SqlDbType = SqlDbType.Int;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string valuesBetween = "VOIP_UniqueId=" + VOIP_UniqueId + "-BufferText=" + BufferText;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Voip_SetCallResult", valuesBetween, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return result;
        }
        #endregion

        #region Dibal Scale
        /// <summary>
        /// Reads the item lines of one Dibal scale receipt for today's date, using an inline
        /// parameterized query on the scale database. The receipt is matched on receipt number,
        /// scale number and final price. Returns null on failure.
        /// </summary>
        public System.Data.DataTable Select_DibalFactorItems(long FactorId, long FinalPrice, long DeviceId)
        {
            // Joins Sales to Items on item code and keeps only rows whose Type is 'R'. ISNULL
            // turns a missing code into 0 and a missing name into an empty string.
            string CommandText = @"SELECT ISNULL(dbo.Items.Code, 0) AS ProductId, ISNULL(dbo.Items.Name1, '') AS ProductName, dbo.Sales.Amount, dbo.Sales.UnitPrice, dbo.Sales.DiscountPercent
                                FROM dbo.Sales INNER JOIN dbo.Items ON dbo.Items.Code = dbo.Sales.ItemCode
                                WHERE Receipt=@FactorId AND ScaleNo=@DeviceId AND FinalPrice=@FinalPrice AND Date=@Date AND dbo.Sales.Type='R'";
            // Keeps the eight characters that follow the first two of ConvertDate(0). For example,
            // a ten-character value abcdefghij becomes cdefghij. This line runs before the try
            // block, so an exception here is not caught or logged below.
            string SalesDate = PublicFunctions.DateFunctions.ConvertDate(0).Substring(2, 8);

            // Every method in this region connects through CreateOnlineScaleConnectionString(0),
            // which is separate from the default database used above.
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString(0));
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.Text;
                Cmd.CommandText = CommandText;
                // No SqlDbType is set on these parameters, so AddWithValue infers them. The long
                // values are sent as BigInt and the date string as NVarChar.
                Cmd.Parameters.AddWithValue("@FactorId", FactorId);
                Cmd.Parameters.AddWithValue("@DeviceId", DeviceId);
                Cmd.Parameters.AddWithValue("@FinalPrice", FinalPrice);
                Cmd.Parameters.AddWithValue("@Date", SalesDate);

                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_DibalFactorItems", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Fetches the same kind of receipt lines through a stored procedure. Unlike
        /// Select_DibalFactorItems, the caller supplies the date string instead of it being
        /// computed here. Returns null after logging on failure.
        /// </summary>
        public System.Data.DataTable Pr_Select_DibalFactorItems(long FactorId, long FinalPrice, long DeviceId, string Date)
        {
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString(0));
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DibalFactorItems";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FinalPrice", FinalPrice).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@DeviceId", DeviceId).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.NVarChar;

                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DibalFactorItems", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Runs the scale database procedure without parameters and returns its first result set as
        /// a DataTable, or null after logging if the call fails.
        /// </summary>
        public System.Data.DataTable Pr_Dibal_Select_Top1_Sales()
        {
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString(0));
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Dibal_Select_Top1_Sales";

                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Cmd;
                Da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Dibal_Select_Top1_Sales", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion
    }
}
