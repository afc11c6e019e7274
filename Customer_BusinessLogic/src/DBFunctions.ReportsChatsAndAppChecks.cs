/*
 * Calls SQL Server stored procedures for reports, packs, chats, tickets, app checks and mobile
 * sales totals, sending each argument as a typed parameter and returning the procedure's rows, an
 * output value or a success flag. Two call styles sit side by side. One calls Command_SP with the
 * procedure name, adds parameters to the inherited SqlCmd, and ends with FillMethod or Execute
 * from the DataBase base. The other builds its own SqlConnection and SqlCommand from
 * CreateConnectionString on every call. The second style catches every exception, logs ex.Message
 * through Application_Log, returns null or a sentinel string, and closes the connection in
 * finally.
 */
namespace Customer_BusinessLogic
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Customer_DataAccess;
    using LorveVik;


    public partial class DBFunctions : DataBase
    {


        //Report BradetoFactors Grid
        public DataTable Pr_Select_BradetoFactors_Report(DateTime FromDate, DateTime ToDate)
        {
            // Command_SP comes before any parameter is added, since the additions below go onto
            // SqlCmd. Both dates are typed DateTime, so their time-of-day parts are passed as
            // given.
            Command_SP("Pr_Select_BradetoFactors_Report");

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }


        //Report BradetoFactors_Items Grid
        public DataTable Pr_Select_BradetoFactorItems_Report(string FactorNumber , DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_BradetoFactorItems_Report");

            // FactorNumber arrives as a string but is typed BigInt, so SqlClient converts it when
            // the command runs. A value such as "1203" goes as 1203, while text that is not a
            // whole number makes the call fail.
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        //All Pack
        public DataTable Pr_Select_AllPacks(string Username, string PackNumber, string PackTypeText, string Comment , DateTime FromDate, DateTime ToDate , int ShowFreePacks)
        {
            Command_SP("Pr_Select_AllPacks");

            // The text filters are typed NVarChar with no size, so SqlClient sizes each one from
            // its value. A null argument leaves Value null, which SqlClient does not send, so the
            // procedure falls back on its own default for that parameter.
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PackTypeText", PackTypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            SqlCmd.Parameters.AddWithValue("@ShowFreePacks", ShowFreePacks).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        //Insert or Update
        public string Pr_InsUp_AllPack(string Id, string UserId, string PackNumber, string PackType , string PackTypeText , string Comment)
        {
            Command_SP("Pr_InsUp_AllPack");

            // Id, UserId and PackNumber are strings converted to BigInt, and PackType is converted
            // to Int, when the command runs. Each must hold a whole number.
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackTypeText", PackTypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            // The starting value 0 makes SqlClient infer an Int type for @ResId. As an Output
            // parameter, it is filled by the procedure and read only after Execute reports
            // success.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // Returns the procedure's @ResId as text, or "0" when Execute returns false. If the
            // procedure leaves @ResId NULL, DBNull.ToString gives an empty string instead.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        //Get Pack Info
        public DataTable Pr_Get_PackNumber_Info(string PackNumber)
        {
            Command_SP("Pr_Get_PackNumber_Info");
            // The pack number string is converted to BigInt when the procedure runs.
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }


        /// <summary>
        /// From here on, the chat methods use Parameters.Add with an explicit SqlDbType and then
        /// set Value, which fixes the type before the value is assigned. AgentId is still a string,
        /// converted to BigInt at execution.
        /// </summary>
        public DataTable Pr_Select_User_ForSendChat(string AgentId)
        {
            Command_SP("Pr_Select_User_ForSendChat");
            SqlCmd.Parameters.Add("@AgentId", SqlDbType.BigInt).Value = AgentId;

            return FillMethod();
        }

        /// <summary>
        /// Creates a chat with its first message in one procedure call and returns Execute's
        /// result. UserIds is sent as a single NVarChar string, so every recipient must already be
        /// packed into that one text value.
        /// </summary>
        public bool Pr_Ins_NewChat(string UserId, string Username, string Title, string MessageText , string UserIds)
        {
            Command_SP("Pr_Ins_NewChat");
            SqlCmd.Parameters.Add("@UserId", SqlDbType.BigInt).Value = UserId;
            SqlCmd.Parameters.Add("@Username", SqlDbType.NVarChar).Value = Username;
            SqlCmd.Parameters.Add("@Title", SqlDbType.NVarChar).Value = Title;
            SqlCmd.Parameters.Add("@MessageText", SqlDbType.NVarChar).Value = MessageText;
            SqlCmd.Parameters.Add("@UserIds", SqlDbType.NVarChar).Value = UserIds;

            return Execute();
        }

        /// <summary>
        /// Lists the chat groups for one user id, which is converted from string to BigInt.
        /// </summary>
        public DataTable Pr_Select_ChatGroups(string UserId)
        {
            Command_SP("Pr_Select_ChatGroups");
            SqlCmd.Parameters.Add("@UserId", SqlDbType.BigInt).Value = UserId;

            return FillMethod();
        }


        /// <summary>
        /// Reads a chat's messages. Username is sent alongside UserId, so the procedure receives
        /// both the numeric id and the name.
        /// </summary>
        public DataTable Pr_Select_ChatMessages(string ChatId , string UserId, string Username)
        {
            Command_SP("Pr_Select_ChatMessages");
            SqlCmd.Parameters.Add("@ChatId", SqlDbType.BigInt).Value = ChatId;
            SqlCmd.Parameters.Add("@UserId", SqlDbType.BigInt).Value = UserId;
            SqlCmd.Parameters.Add("@Username", SqlDbType.NVarChar).Value = Username;

            return FillMethod();
        }

        /// <summary>
        /// Adds one message to an existing chat and returns only Execute's true or false. No new
        /// message id comes back.
        /// </summary>
        public bool Pr_Ins_ChatMessage(string ChatId, string UserId, string Username, string MessageText)
        {
            Command_SP("Pr_Ins_ChatMessage");
            SqlCmd.Parameters.Add("@ChatId", SqlDbType.BigInt).Value = ChatId;
            SqlCmd.Parameters.Add("@UserId", SqlDbType.BigInt).Value = UserId;
            SqlCmd.Parameters.Add("@Username", SqlDbType.NVarChar).Value = Username;
            SqlCmd.Parameters.Add("@MessageText", SqlDbType.NVarChar).Value = MessageText;

            return Execute();
        }


        /// <summary>
        /// Takes a chat id and returns the procedure's rows for it.
        /// </summary>
        public DataTable Pr_Select_ChatUsers(string ChatId)
        {
            Command_SP("Pr_Select_ChatUsers");
            SqlCmd.Parameters.Add("@ChatId", SqlDbType.BigInt).Value = ChatId;

            return FillMethod();
        }


        /// <summary>
        /// Takes a message id, not a chat id, and returns the rows the procedure reports for that
        /// one message.
        /// </summary>
        public DataTable Pr_Select_ChatMessage_Views(string ChatMessageId)
        {
            Command_SP("Pr_Select_ChatMessage_Views");
            SqlCmd.Parameters.Add("@ChatMessageId", SqlDbType.BigInt).Value = ChatMessageId;

            return FillMethod();
        }


        public string Pr_Select_Pack_DayCount_Supports(string PackNumber)
        {
            // Starts at "0", but the try and catch paths below always overwrite it before the
            // return.
            string retval = "0";
            // The connection is created outside the try so that the finally block can close it
            // whether Open, ExecuteNonQuery or the output read fails.
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Pack_DayCount_Supports";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // The starting value -99999 makes SqlClient infer an Int output parameter. The
                // catch block returns the same text, "-99999", when any step throws.
                cmd.Parameters.AddWithValue("@CountDay", -99999).Direction = ParameterDirection.Output;

                // The connection is opened here because ExecuteNonQuery, unlike
                // SqlDataAdapter.Fill, needs an open connection.
                conn.Open();

                cmd.ExecuteNonQuery();

                // The output value is read only after execution. A NULL @CountDay becomes an empty
                // string through DBNull.ToString.
                retval = cmd.Parameters["@CountDay"].Value.ToString();
            }
            catch(Exception ex)
            {
                retval = "-99999";
                // Only ex.Message is logged, tagged with the method name. The exception is not
                // rethrown, so the caller sees just the sentinel.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Pack_DayCount_Supports", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
           
            return retval;

        }


        /// <summary>
        /// Returns the first result set the procedure selects for a pack number, since Fill into a
        /// DataTable loads only that set. Returns null when anything throws.
        /// </summary>
        public DataTable Pr_Select_GetInfoPack_And_GetDayCountSupport(string PackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_GetInfoPack_And_GetDayCountSupport";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();

                // No explicit Open is needed, because SqlDataAdapter.Fill opens a closed
                // connection and closes it again. The Close in finally is harmless on an already
                // closed connection.
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetInfoPack_And_GetDayCountSupport", "", "0", "");
                // Callers get null rather than an empty table on failure. An empty table therefore
                // means the procedure ran and returned no rows.
                return null;
            }
            finally
            {
                conn.Close();
            }

            
            
        }

        public DataTable Pr_Select_GetInfoPack_And_GetDayCountSupport2(string PackNumber, string AgentPackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_GetInfoPack_And_GetDayCountSupport";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // AgentPackNumber, like PackNumber, is a string converted to BigInt when the
                // command runs. Non-numeric text ends in the catch block and a null return.
                cmd.Parameters.AddWithValue("@AgentPackNumber", AgentPackNumber).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetInfoPack_And_GetDayCountSupport", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }



        }

        /// <summary>
        /// Fills a DataSet rather than a DataTable, so each result set the procedure returns lands
        /// in its own table: Tables[0] for the first, Tables[1] for the second, and so on.
        /// </summary>
        public DataSet Pr_CheckPackNumberDataForAgents(string AgentToken , long PackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_CheckPackNumberDataForAgents";
                cmd.Parameters.AddWithValue("@AgentToken", AgentToken).SqlDbType = SqlDbType.NVarChar;
                // PackNumber is already a long here, so no string conversion is involved.
                // AgentToken goes as NVarChar.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                
                DataSet dt = new DataSet();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckPackNumberDataForAgents", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        
        /// <summary>
        /// Runs through SqlDataAdapter.Fill rather than ExecuteNonQuery, so any rows the procedure
        /// selects come back to the caller. A null return means an exception was caught and logged.
        /// </summary>
        public DataTable Pr_Ins_SaveTicketFromVoip(string PackNumber, string CallNumber , string CallId , int TicketType , int WaitInQueue)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_SaveTicketFromVoip";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CallNumber", CallNumber).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CallId", CallId).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@TicketType", TicketType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@WaitInQueue", WaitInQueue).SqlDbType = SqlDbType.Int;

                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SaveTicketFromVoip", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the TicketId from the first returned row as text. Returns "-2" when the
        /// procedure gives no rows, and "-1" when any exception is caught.
        /// </summary>
        public string Pr_Ins_Auto_SaveTicket(string PackNumber, string TicketTypeText, string TicketDescrption)
        {
            string retVal = "0";
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_Auto_SaveTicket";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@TicketTypeText", TicketTypeText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@TicketDescrption", TicketDescrption).SqlDbType = SqlDbType.NVarChar;

                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                // For example, one row with TicketId 57 gives "57", and zero rows give "-2". A
                // result without a TicketId column throws inside the try and so yields "-1".
                if (dt == null || dt.Rows.Count == 0)
                    retVal = "-2";
                else
                    retVal = dt.Rows[0]["TicketId"].ToString();

                return retVal;

            }
            catch (Exception ex)
            {
                retVal = "-1";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Auto_SaveTicket", "", "0", "");
                return retVal;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// IsMobileNumber is sent as a Bit, so true goes as 1 and false as 0. It travels with the
        /// pack number, phone number and ShortLink, and the procedure decides how they combine.
        /// </summary>
        public DataTable Pr_Select_GetMobileNumberAsPacknumber(string PackNumber , bool IsMobileNumber , string PhoneNumber , string ShortLink)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_GetMobileNumberAsPacknumber";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@IsMobileNumber", IsMobileNumber).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@PhoneNumber", PhoneNumber).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShortLink", ShortLink).SqlDbType = SqlDbType.NVarChar;

                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetMobileNumberAsPacknumber", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// AppVersion is an int here but typed BigInt, which SqlClient widens without loss.
        /// </summary>
        public DataTable Pr_Check_Allow_ActivateBradetoApp(string PackNumber , int AppVersion)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_Allow_ActivateBradetoApp";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AppVersion", AppVersion).SqlDbType = SqlDbType.BigInt;
                

                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_Allow_ActivateBradetoApp", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Unlike the other catch blocks, this log entry includes "PackNumber:" plus the value, so
        /// the failing pack can be found in the log.
        /// </summary>
        public DataTable Pr_Check_PackNumber_ForSupportDate_FromBradeto(string PackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_PackNumber_ForSupportDate_FromBradeto";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                
                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_PackNumber_ForSupportDate_FromBradeto", "PackNumber:" + PackNumber, "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// AppVersion goes as NVarChar text, while OnlineUpdaterVersion goes as a BigInt number.
        /// Callers must therefore pass the two versions in different forms.
        /// </summary>
        public DataTable Pr_Check_Versions_ForUpdate(string PackNumber, string AppVersion , long OnlineUpdaterVersion)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_Versions_ForUpdate";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AppVersion", AppVersion).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@OnlineUpdaterVersion", OnlineUpdaterVersion).SqlDbType = SqlDbType.BigInt;


                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_Versions_ForUpdate", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Passes a pack number, an int DataStatus and three text fields. Returns the procedure's
        /// first result set, or null after a logged error.
        /// </summary>
        public DataTable Pr_Check_Close_AccYear_FromBradeto(string PackNumber, int DataStatus,string MoveDataInfo , string BradetoVersion, string BradetoUserName)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_Close_AccYear_FromBradeto";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@DataStatus", DataStatus).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@MoveDataInfo", MoveDataInfo).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@BradetoVersion", BradetoVersion).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@BradetoUserName", BradetoUserName).SqlDbType = SqlDbType.NVarChar;


                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_Close_AccYear_FromBradeto", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// HelpType is sent as Int, and the form's namespace and title go as NVarChar. The returned
        /// rows are whatever the procedure selects for that combination.
        /// </summary>
        public DataTable Pr_Get_HelpUrl_For_BradetoAppForm(string PackNumber ,int HelpType, string FormNameSpace, string FormPersianTitle)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Get_HelpUrl_For_BradetoAppForm";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@HelpType", HelpType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@FormNameSpace", FormNameSpace).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FormPersianTitle", FormPersianTitle).SqlDbType = SqlDbType.NVarChar;


                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_HelpUrl_For_BradetoAppForm", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// The identifiers are already numeric (long PackNumber and UserId, int AppId), so only
        /// UserName and UserMobile are sent as text.
        /// </summary>
        public DataTable Pr_ForgetPass_FromBradetoApps(long PackNumber, long UserId, string UserName, string UserMobile ,int AppId)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_ForgetPass_FromBradetoApps";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserMobile", UserMobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@AppId", AppId).SqlDbType = SqlDbType.Int;


                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_ForgetPass_FromBradetoApps", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Returns to the Command_SP style. SearchDate is an Int passed with the date range, and
        /// AgentId is a string converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_SellReport(string AgentId , int SearchDate , DateTime FromDate , DateTime ToDate)
        {
            Command_SP("Pr_Select_SellReport");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Uses a per-call connection and returns null, not an empty table, after a logged
        /// exception.
        /// </summary>
        public DataTable Pr_Select_BradetoNews_ForPacks(string PackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_BradetoNews_ForPacks";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;


                DataTable dt = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_BradetoNews_ForPacks", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns true only when ExecuteNonQuery finishes without throwing. The affected-row count
        /// is ignored, so a call that changes no rows still reports true.
        /// </summary>
        public bool Pr_Ins_BradetoNews_Packs(string PackNumber, string BradetoNewsId)
        {
            bool retval = false;
            SqlConnection conn = new SqlConnection(CreateConnectionString());

            SqlCommand cmd = new SqlCommand() ;

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_BradetoNews_Packs";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@BradetoNewsId", BradetoNewsId).SqlDbType = SqlDbType.BigInt;

                // Open must come before ExecuteNonQuery. The finally block closes the connection
                // on both the success and failure paths.
                conn.Open();
                cmd.ExecuteNonQuery();
                retval = true;
            }
            catch (Exception ex)
            {
                retval = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_BradetoNews_Packs", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
            return retval;
        }

        public DataTable Pr_Check_Login( string PackNumber ,string Password)
        {
            Command_SP("Pr_Check_Login");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Pass", Password).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }


        /// <summary>
        /// Year and LastMonthCountDay are sent as NVarChar text, whereas the month methods below
        /// send their day count as Int.
        /// </summary>
        public DataTable Pr_Select_Year_TotalFinalAmount_SaleFactors_ForMobile(string PackNumber , string Year , string LastMonthCountDay )
        {
            Command_SP("Pr_Select_Year_TotalFinalAmount_SaleFactors_ForMobile");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@LastMonthCountDay", LastMonthCountDay).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        public DataTable Pr_Select_Month_TotalFinalAmount_SaleFactors_ForMobile(string PackNumber , string Year , string Month , string MonthCountDay )
        {
            Command_SP("Pr_Select_Month_TotalFinalAmount_SaleFactors_ForMobile");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            // MonthCountDay is a string typed Int, so "31" goes as 31, while text that is not a
            // whole number fails when the command runs.
            SqlCmd.Parameters.AddWithValue("@MonthCountDay", MonthCountDay).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }


        /// <summary>
        /// Takes the same parameters with the same types as the per-month method above, but sends
        /// them to a different procedure.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllUsers_InMonth(string PackNumber , string Year , string Month , string MonthCountDay)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllUsers_InMonth");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MonthCountDay", MonthCountDay).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        /// <summary>
        /// Every date part, Day included, goes as NVarChar text, so no numeric check happens before
        /// the procedure receives them.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllUsers_InDay(string PackNumber , string Year , string Month , string Day)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllUsers_InDay");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Day", Day).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }


    }
}
