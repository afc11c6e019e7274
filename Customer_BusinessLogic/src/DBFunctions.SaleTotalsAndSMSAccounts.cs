/*
 * Wraps SQL Server stored procedures for sales totals, SMS accounts and the SMS send queue,
 * marketer records and employee login and attendance, turning each call's result into a DataTable,
 * bool or status string. Two styles are used. Some methods put parameters on the inherited SqlCmd
 * after Command_SP and finish with FillMethod or Execute. Others build a local SqlConnection and
 * SqlCommand, run them through a SqlDataAdapter or ExecuteNonQuery, catch and log any exception
 * with Application_Log, and close the connection in finally. These catching methods report failure
 * through null, false, "", "Error" or a numeric code, and the code differs from method to method.
 * The Employee_ methods connect through Create_Employee_ConnectionString, while every other local
 * connection uses CreateConnectionString.
 */
using Customer_DataAccess;
using Customer_DataAccess.DataProviders;
using LorveVik;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Returns the rows of Pr_Select_TotalFinalAmount_AllCustomer_InMonth for one pack and
        /// month. All four arguments arrive as strings and get their SQL type only at the
        /// parameter: PackNumber becomes BigInt and MonthCountDay becomes Int, so each must parse
        /// as a whole number (for example "1024" and "30"). A value such as "12a" is accepted on
        /// this line and fails only when the command runs inside FillMethod. Year and Month pass
        /// through unchanged as NVarChar.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllCustomer_InMonth(string PackNumber, string Year, string Month, string MonthCountDay)
        {
            // Command_SP names the procedure on the inherited SqlCmd. Parameters must be added
            // after this call and before FillMethod. SqlCmd belongs to the object rather than to
            // this method, so concurrent calls on one DBFunctions instance use the same command
            // object.
            Command_SP("Pr_Select_TotalFinalAmount_AllCustomer_InMonth");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MonthCountDay", MonthCountDay).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        public DataTable Pr_Select_TotalFinalAmount_AllCustomer_InDay(string PackNumber, string Year, string Month,string Day)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllCustomer_InDay");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Day", Day).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Identical to the customer month query except for the procedure it calls. The same
        /// whole-number rule applies to PackNumber and MonthCountDay.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllProduct_InMonth(string PackNumber, string Year, string Month, string MonthCountDay)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllProduct_InMonth");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MonthCountDay", MonthCountDay).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        /// <summary>
        /// Identical to the customer day query except for the procedure name. PackNumber must parse
        /// as a whole number, while Day stays text.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllProduct_InDay(string PackNumber, string Year, string Month, string Day)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllProduct_InDay");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Day", Day).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Same parameter shape as the other month queries. Only the procedure name changes, so
        /// PackNumber and MonthCountDay must again parse as whole numbers.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllGroupProduct_InMonth(string PackNumber, string Year, string Month, string MonthCountDay)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllGroupProduct_InMonth");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MonthCountDay", MonthCountDay).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        /// <summary>
        /// Same parameter shape as the other day queries, calling the group-product procedure. Day
        /// is sent as text.
        /// </summary>
        public DataTable Pr_Select_TotalFinalAmount_AllGroupProduct_InDay(string PackNumber, string Year, string Month, string Day)
        {
            Command_SP("Pr_Select_TotalFinalAmount_AllGroupProduct_InDay");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Year", Year).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Month", Month).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Day", Day).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }


        /// <summary>
        /// Inserts a person record for an SMS line through Pr_Ins_SMS_PersonInfo_Line and returns
        /// the StatusText column of the first result row. "Error" comes back in two distinct cases:
        /// the procedure produced no rows, or an exception was raised and logged. Rows after the
        /// first are ignored.
        /// </summary>
        public string Pr_Ins_SMS_PersonInfo_Line_FromBradetoSMS(string PackNumber, string Name, string Family, DateTime DateOfBirth, string IdCod, string NationalCode, string Phone, string Mobile, string StoreName, string FatherName, string PostalCode, string SmsLine, string PlaceOfBirth, string Email, string ADDRESS, byte[] PersonImage)
        {
            string ResId = "0";
            // This method uses a private connection rather than the shared SqlCmd. It is not
            // opened here because SqlDataAdapter.Fill opens a closed connection itself and closes
            // it again when done.
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_SMS_PersonInfo_Line";
                // PackNumber is a string typed as BigInt. A non-numeric pack number therefore
                // throws when Fill runs the command, and the method returns "Error".
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Family", Family).SqlDbType = SqlDbType.NVarChar;
                // SQL datetime covers a narrower range than .NET DateTime. An unset
                // default(DateTime) passed as DateOfBirth overflows when the command runs, and the
                // caller receives "Error".
                cmd.Parameters.AddWithValue("@DateOfBirth", DateOfBirth).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@IdCod", IdCod).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@StoreName", StoreName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FatherName", FatherName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PostalCode", PostalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SmsLine", SmsLine).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PlaceOfBirth", PlaceOfBirth).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Email", Email).SqlDbType = SqlDbType.NVarChar;
                // A null string argument leaves the parameter's Value null, which SqlClient treats
                // as an unsupplied parameter rather than SQL NULL. The procedure's default then
                // applies, or the call fails if the procedure has none.
                cmd.Parameters.AddWithValue("@ADDRESS", ADDRESS).SqlDbType = SqlDbType.NVarChar;
                // The same null rule holds for PersonImage. A non-null byte array is sent as the
                // legacy Image type.
                cmd.Parameters.AddWithValue("@PersonImage", PersonImage).SqlDbType = SqlDbType.Image;

                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                // Fill runs the procedure and loads whatever result set it selects. If the
                // procedure selects nothing, dt is left with zero rows.
                Mda.Fill(dt);
                // An empty result maps to "Error", the same text as a thrown exception, so callers
                // cannot tell the two apart. A row without a StatusText column throws in the
                // indexer and also ends as "Error". A DBNull StatusText becomes an empty string.
                if (dt == null || dt.Rows.Count == 0)
                    ResId = "Error";
                else
                    ResId = dt.Rows[0]["StatusText"].ToString();
            }
            catch (Exception ex)
            {
                ResId = "Error";
                // The log entry carries the procedure name and no parameter context.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SMS_PersonInfo_Line", "", "0", "");
            }
            finally
            {
                // Close runs on every path. On a connection that Fill has already closed, it has
                // no effect.
                conn.Close();
            }
            return ResId;
        }
        /// <summary>
        /// Returns the rows of the parameterless Pr_Select_SMSAccountInfo, or null after logging if
        /// anything throws. An empty table and null therefore mean different things to a caller.
        /// </summary>
        public DataTable Pr_Select_SMSAccountInfo()
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_SMSAccountInfo";
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                // A return inside try still passes through finally, so the connection is closed
                // before the caller receives the table.
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SMSAccountInfo", "", "0", "");
                // Callers must null-check the result, because the exception is logged and not
                // rethrown.
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Same shape as Pr_Select_SMSAccountInfo: a parameterless procedure, its rows on success,
        /// and null after logging on failure.
        /// </summary>
        public DataTable Pr_Select_PersonPack_SMSInfo_WithSamePassword()
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonPack_SMSInfo_WithSamePassword";
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPack_SMSInfo_WithSamePassword", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Looks up SMS account data for one pack. Unlike the string-based methods, PackNumber is
        /// already a long, so the BigInt parameter cannot fail to convert before the call.
        /// </summary>
        public DataTable Pr_Get_SMSAccount_Info_New(long PackNumber)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Get_SMSAccount_Info_New";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_SMSAccount_Info_New", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Variant of the account lookup that also passes SystemCode, UserInfo and MethodName as
        /// text. It returns the rows, or null on failure, and unlike most methods here it writes
        /// the pack number into the log entry.
        /// </summary>
        public DataTable Pr_Get_SMSAccountInfo(long PackNumber, string SystemCode, string UserInfo, string MethodName)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Get_SMSAccountInfo";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserInfo", UserInfo).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MethodName", MethodName).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                // The context string is "PackNumber:" followed by the number, for example
                // "PackNumber:1024".
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_SMSAccountInfo","PackNumber:"+ PackNumber.ToString(), "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        public string Pr_Ins_KeyPads(long PackNumber,string SmsText)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                // Uses the inherited SqlCmd, so the same order applies as elsewhere: Command_SP
                // first, then the parameters, then Execute.
                Command_SP("Pr_Ins_KeyPads");
                SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@SmsText", SmsText).SqlDbType = System.Data.SqlDbType.NVarChar;

                // AddWithValue with the literal 0 infers an Int parameter. Marking it Output lets
                // the value the procedure assigns be read back from the parameter after Execute.
                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                // The output is read only when Execute reports success. If the procedure never
                // assigns @ResId, Value is DBNull.Value and ToString yields an empty string.
                if (Execute())
                    return SqlCmd.Parameters["@ResId"].Value.ToString();
                else
                    return "-90";
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_KeyPads", "PackNumber:" + PackNumber.ToString(), "0", "");
                // "-99" separates a caught exception from the "-90" of a false Execute result.
                return "-99";
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Changes the password of an SMS account and returns true when ExecuteNonQuery completes
        /// without an exception, or false after logging. The affected-row count is not read, so
        /// true does not show that a row matched Id and PersonPackId. Both are strings typed as
        /// BigInt, so non-numeric text produces false.
        /// </summary>
        public bool Pr_Change_Password_SMSAccount(string Id, string PersonPackId, string Password, string SystemCode, string UserInfo, string MethodName)
        {
            bool ResId = true;
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Change_Password_SMSAccount";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = System.Data.SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserInfo", UserInfo).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MethodName", MethodName).SqlDbType = System.Data.SqlDbType.NVarChar;
                // ExecuteNonQuery needs an open connection, unlike the Fill-based methods, so Open
                // must come before it. The finally block closes the connection again on both
                // outcomes.
                conn.Open();
                cmd.ExecuteNonQuery();
                ResId = true;
            }
            catch (Exception ex)
            {
                ResId = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Change_Password_SMSAccount", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
            return ResId;
        }
        /// <summary>
        /// Returns the SMS accounts the procedure selects for one user name, or null after logging
        /// on failure. An empty table here means the call worked but found nothing.
        /// </summary>
        public DataTable Pr_Select_SMSAccounts_WithUserName(string UserName)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_SMSAccounts_WithUserName";
                cmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SMSAccounts_WithUserName", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Checks a support-team password for a pack and returns the UserName of the first row the
        /// procedure returns. An empty string stands for no row, an error, or a row whose UserName
        /// is DBNull, so a caller can only treat a non-empty result as success.
        /// </summary>
        public string Pr_Check_SupportTeam_Password(string PackNumber, string Password)
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_SupportTeam_Password";
                // PackNumber is text typed as BigInt, so a non-numeric value throws at Fill and
                // falls into the catch below.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                if (dt == null || dt.Rows.Count == 0)
                    return "";
                else
                    return dt.Rows[0]["UserName"].ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_SupportTeam_Password", "", "0", "");
                // Exceptions collapse into the same empty result as a failed password check.
                return "";
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Passes the user name, password, line number and comment of a sub-account for a pack to
        /// the procedure. True means the procedure ran without throwing, and false means an
        /// exception was caught and logged; no result rows or output values are read.
        /// </summary>
        public bool Pr_Ins_PersonPack_SMSInfo_AfterCreateSubAccount(string PackNumber, string UserName, string Password, string LineNumber, string Comment)
        {
            bool ResId = true;
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_PersonPack_SMSInfo_AfterCreateSubAccount";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = System.Data.SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;

                // Open is required before ExecuteNonQuery. The finally block closes the connection
                // even when the insert throws.
                conn.Open();
                cmd.ExecuteNonQuery();
                ResId = true;
            }
            catch (Exception ex)
            {
                ResId = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PersonPack_SMSInfo_AfterCreateSubAccount", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
            return ResId;
        }
        /// <summary>
        /// Parameterless read of Pr_Select_MainSMSInfo with the usual contract: the table on
        /// success, null after logging on failure.
        /// </summary>
        public DataTable Pr_Select_MainSMSInfo()
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_MainSMSInfo";
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_MainSMSInfo", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the lines for one WebServiceId through the shared SqlCmd. WebServiceId is a
        /// string sent as BigInt, so it must parse as a whole number (for example "3") or the
        /// command fails when FillMethod runs it.
        /// </summary>
        public DataTable SMS_Pr_Select_Lines(string WebServiceId)
        {
            Command_SP("SMS_Pr_Select_Lines");
            SqlCmd.Parameters.AddWithValue("@WebServiceId", WebServiceId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public bool SMS_Pr_Ins_SMS_In_SendQueue(DP_SendQueueItems DP_SMSItem)
        {
            Command_SP("SMS_Pr_Ins_SMS_In_SendQueue");
            SqlCmd.Parameters.AddWithValue("@Id", DP_SMSItem.Id).SqlDbType = System.Data.SqlDbType.BigInt;
            // SendLater and Signature go out as Bit, SaveDate and SendDate as DateTime, and the
            // ids as BigInt. The item's property values must convert to those types when the
            // command runs.
            SqlCmd.Parameters.AddWithValue("@SendLater", DP_SMSItem.SendLater).SqlDbType = System.Data.SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaveDate", DP_SMSItem.SaveDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SendDate", DP_SMSItem.SendDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@LineId", DP_SMSItem.LineId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LineNumber", DP_SMSItem.LineNumber).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonType", DP_SMSItem.PersonType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_SMSItem.PersonId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Mobile", DP_SMSItem.Mobile).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SMSText", DP_SMSItem.SMSText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Signature", DP_SMSItem.Signature).SqlDbType = System.Data.SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ProgramId", DP_SMSItem.ProgramId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@User_Id", DP_SMSItem.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_SMSItem.RefType).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RefId", DP_SMSItem.RefId).SqlDbType = System.Data.SqlDbType.BigInt;

            return Execute();
        }
        public string Pr_InsUp_Tbl_DbConnection_FromBradeto(string PackNumber, string PersonCode, string DbName, string ShopName, string IP, string InstanceName, string DBUser, string DBPasswrod, int Status)
        {
            Command_SP("Pr_InsUp_Tbl_DbConnection_FromBradeto");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonCode", PersonCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DbName", DbName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IP", IP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@InstanceName", InstanceName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DBUser", DBUser).SqlDbType = SqlDbType.NVarChar;
            // SqlClient binds stored-procedure parameters by name, so this spelling has to match
            // the procedure's own parameter exactly.
            SqlCmd.Parameters.AddWithValue("@DBPasswrod", DBPasswrod).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;

            // This output parameter is read back only after a successful Execute. As elsewhere,
            // the initial 0 makes it an Int parameter.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "-1";
        }
        public string Pr_Ins_Marketer_PersonInfo(string AgentCode, string MarketerName, string FirstName, string LastName, string ShopName, string AdminName, string Mobile, string Phone, string PersonAddress, int Salesmane, int Software, string Comment, DateTime SaveDate)
        {
            string ResId = "0";
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_Marketer_PersonInfo";
                cmd.Parameters.AddWithValue("@AgentCode", AgentCode).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@MarketerName", MarketerName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FirstName", FirstName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@LastName", LastName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@AdminName", AdminName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PersonAddress", PersonAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Salesmane", Salesmane).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Software", Software).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SaveDate", SaveDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                // Open must precede ExecuteNonQuery, and output parameter values are available
                // only after the call returns.
                conn.Open();
                cmd.ExecuteNonQuery();

                // If the procedure leaves @ResId unassigned, Value is DBNull.Value and the result
                // becomes an empty string.
                ResId = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // "-1" marks a caught exception, distinct from any value read from the output
                // parameter on the success path.
                ResId = "-1";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Marketer_PersonInfo", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
            return ResId;
        }
        /// <summary>
        /// Parameterless read of Pr_Select_Marketer_Persons_Test, returning its rows, or null after
        /// logging on failure.
        /// </summary>
        public DataTable Pr_Select_Marketer_Persons_Test()
        {
            SqlConnection conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Marketer_Persons_Test";
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Marketer_Persons_Test", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Runs Pr_ClearAll_Marketer_Persons through the shared SqlCmd and returns Execute's
        /// success flag. No parameters are passed, so nothing on this side limits which rows the
        /// procedure touches.
        /// </summary>
        public bool Pr_ClearAll_Marketer_Persons()
        {
            Command_SP("Pr_ClearAll_Marketer_Persons");
            return Execute();
        }
        /// <summary>
        /// Calls Pr_LoginUsers on the employee database with the given user name and password. It
        /// returns whatever rows the procedure yields, or null after logging on failure, so the
        /// caller decides what counts as a successful login.
        /// </summary>
        public  DataTable Employee_Pr_LoginUsers(string Username,string Password)
        {
            // Create_Employee_ConnectionString points these Employee_ methods at a different
            // connection from the rest of the class. The procedure names themselves carry no
            // Employee_ prefix.
            SqlConnection conn = new SqlConnection(Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_LoginUsers";
                cmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_LoginUsers", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Lists employees from the employee connection: the rows on success, null after logging on
        /// failure.
        /// </summary>
        public  DataTable Employee_Pr_Select_Employees()
        {
            SqlConnection conn = new SqlConnection(Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Employees";

                DataTable dt = new DataTable();
                SqlDataAdapter Mda = new SqlDataAdapter();
                Mda.SelectCommand = cmd;
                Mda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Employees", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        public string Employee_Pr_InsUp_IntOutTimes(string EmployeeId,string Password,string Comment)
        {
            string ResId = "0";
            SqlConnection conn = new SqlConnection(Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_IntOutTimes";
                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                
                // This output parameter is read back after ExecuteNonQuery, the same pattern as
                // the marketer insert.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                conn.Open();
                cmd.ExecuteNonQuery();

                ResId = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // On failure the result is "0", the same text as the initial value. A caller
                // therefore cannot tell a caught exception from a procedure that set @ResId to 0.
                ResId = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_IntOutTimes", "", "0", "");
            }
            finally
            {
                conn.Close();
            }
            return ResId;
        }
    }
}
