/*
 * Sends customer, agent, user and pack records to SQL Server stored procedures and runs ad-hoc SQL
 * text. It returns the results as DataTables or as the string value of an output parameter named
 * @ResId. Two styles are mixed. Some methods load the inherited SqlCmd through Command_SP or
 * Command_Text and then finish with Execute or FillMethod, so they share command state with the
 * base DataBase class. The others build their own SqlConnection and SqlCommand on each call, from
 * one of three connection-string builders. Failures are written through Application_Log and
 * reported as null tables or sentinel strings such as "0" or "-2", not as exceptions.
 */
using LorveVik;
using Customer_DataAccess;
using Customer_DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions:DataBase
    {
        /// <summary>
        /// Runs CommandText and returns every row it produces. SP_Text picks how the text is read:
        /// true runs it as a stored procedure name, false as raw SQL. On any exception it logs the
        /// message, the command text and Parameters.UserId, then returns null. Callers must
        /// therefore tell null (failure) apart from an empty table (no rows).
        /// </summary>
        public DataTable Run_Query(string CommandText,bool SP_Text)
        {
            try
            {
                // The branch only decides which base helper prepares SqlCmd; the steps that follow
                // are the same either way.
                if (SP_Text)
                    Command_SP(CommandText);
                else
                    Command_Text(CommandText);
                // Command_SP creates no adapter or table, so each call makes its own.
                daExecute = new SqlDataAdapter(SqlCmd);
                // daExecute and dtResult are fields, not locals, so each call replaces the table
                // that the previous call returned through these same fields.
                dtResult = new DataTable();
                daExecute.Fill(dtResult);
                return dtResult;
            }
            catch (Exception ex)
            {
                // The log text joins "CommandText" directly to the command, with no separator, so
                // a log entry reads like "...CommandTextSELECT ...".
                Application_Log.Write_To_LogFile(ex.Message+ "\r\nCommandText" + CommandText + "", "DBFunctions:Run_Query()", Parameters.UserId, "0","");
                return null;
            }
        }

        /// <summary>
        /// Runs CommandText without reading rows and returns Execute's bool. It returns false,
        /// after logging, when preparing or running the command throws. SP_Text has the same
        /// meaning as in Run_Query.
        /// </summary>
        public bool Run_NoOut_Query(string CommandText, bool SP_Text)
        {
            try
            {
                if (SP_Text)
                    Command_SP(CommandText);
                else
                    Command_Text(CommandText);
                // Any failure that Execute reports as false, rather than by throwing, reaches the
                // caller unlogged by this method.
                return Execute();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message + "\r\nCommandText" + CommandText + "", "DBFunctions:Run_NoOut_Query()", Parameters.UserId, "0","");
                return false;
            }
        }

        /// <summary>
        /// Passes the base class's connection check straight through, so callers of this class need
        /// no access to DataBase members.
        /// </summary>
        public bool Check_Connect_DB()
        {
            return Check_Connect_Database();
        }
        
        public string Pr_Ins_Customer_FromBradetoSite(string FullName, string Mobile, string PageName, int FormType, string CityName, string ShopName, string WorkGroup, string PepoleCount, string FormSource, string UTMSource, string UTMMedium, string UTMCampaign,string ad_group, string matchtype, string keyword, string campaign_content, string campaign_term)
        {
            string ResId = "0";
            // A new connection is made on each call and never shared, so this method does not
            // touch SqlCmd or the other inherited command state.
            SqlConnection con = new SqlConnection(Create_CRM_ConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Ins_Customer_FromBradetoSite";
                scom.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@PageName", PageName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FormType", FormType).SqlDbType = SqlDbType.Int;
                scom.Parameters.AddWithValue("@CityName", CityName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@WorkGroup", WorkGroup).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@PepoleCount", PepoleCount).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FormSource", FormSource).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMSource", UTMSource).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMMedium", UTMMedium).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMCampaign", UTMCampaign).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ad_group", ad_group).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@matchtype", matchtype).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@keyword", keyword).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@campaign_content", campaign_content).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@campaign_term", campaign_term).SqlDbType = SqlDbType.NVarChar;
                // AddWithValue with the int 0 gives @ResId an Int type; the starting value is
                // ignored once the direction is Output.
                scom.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                // The connection is opened explicitly because ExecuteNonQuery, unlike
                // DataAdapter.Fill, will not open it itself.
                con.Open();
                scom.ExecuteNonQuery();
                // If the procedure leaves @ResId unset, Value is DBNull and ToString gives an
                // empty string, not "0".
                ResId = scom.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // The reset is needed because the exception may come from the @ResId read itself;
                // "0" is the failure value that callers test for.
                ResId = "0";
                // The user id slot is logged as an empty string here, unlike Run_Query, which logs
                // Parameters.UserId.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Customer_FromBradetoSite", "", "0","");
            }
            finally
            {
                // Close runs on every path, including when Open failed, so the pooled connection
                // is always handed back.
                con.Close();
            }
            return ResId;
        }
        
        /// <summary>
        /// Same procedure and parameters as the previous method, but run against the Zalviria CRM
        /// connection; keep the two parameter lists in step if the procedure changes.
        /// </summary>
        public string Pr_Ins_Customer_FromBradetoSite_ToZalviria(string FullName, string Mobile, string PageName, int FormType, string CityName, string ShopName, string WorkGroup, string PepoleCount, string FormSource, string UTMSource, string UTMMedium, string UTMCampaign,string ad_group, string matchtype, string keyword, string campaign_content, string campaign_term)
        {
            string ResId = "0";
            // Only the connection-string builder differs from the method above; the procedure
            // name, parameters and "0" failure value are the same.
            SqlConnection con = new SqlConnection(Create_Zalviria_CRM_ConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Ins_Customer_FromBradetoSite";
                scom.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@PageName", PageName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FormType", FormType).SqlDbType = SqlDbType.Int;
                scom.Parameters.AddWithValue("@CityName", CityName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@WorkGroup", WorkGroup).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@PepoleCount", PepoleCount).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FormSource", FormSource).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMSource", UTMSource).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMMedium", UTMMedium).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@UTMCampaign", UTMCampaign).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ad_group", ad_group).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@matchtype", matchtype).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@keyword", keyword).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@campaign_content", campaign_content).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@campaign_term", campaign_term).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                scom.ExecuteNonQuery();
                ResId = scom.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                ResId = "0";
                // The log tag is the same one the CRM method uses, so a log line does not show
                // which of the two databases failed.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Customer_FromBradetoSite", "", "0","");
            }
            finally
            {
                con.Close();
            }
            return ResId;
        }
        
        public string Pr_Ins_Customer_FromBradetoFree(int SoftwareType, string CustomerName, string ShopName, string NationalCode, 
                                                        string BirthDate, string Mobile, string Phone, string Address, 
                                                        string PackNumber)
        {
            string ResId = "0";
            SqlConnection con = new SqlConnection(Create_CRM_ConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Ins_Customer_FromBradetoFree";
                scom.Parameters.AddWithValue("@SoftwareType", SoftwareType).SqlDbType = SqlDbType.Int;
                scom.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@BirthDate", BirthDate).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
                // PackNumber is a string sent as BigInt; the conversion happens when the command
                // runs. Text that is not a whole number, such as "" or "12a", makes
                // ExecuteNonQuery throw, which ends in the catch and returns "0".
                scom.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                scom.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                scom.ExecuteNonQuery();
                ResId = scom.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                ResId = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Customer_FromBradetoFree", "", "0","");
            }
            finally
            {
                con.Close();
            }
            return ResId;
        }

        /// <summary>
        /// Asks Pr_Get_CountOfItems_ForPackNumber on the main connection (CreateConnectionString,
        /// not the CRM one) for a count tied to a pack number and product code, and returns it as
        /// text.
        /// </summary>
        public string Pr_Get_CountOfItems_ForPackNumber(string PackNumber, int ProductCode)
        {
            string ResId = "-1";
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Get_CountOfItems_ForPackNumber";
                scom.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                scom.Parameters.AddWithValue("@ProductCode", ProductCode).SqlDbType = SqlDbType.Int;
                scom.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                scom.ExecuteNonQuery();
                ResId = scom.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // "-2" is the failure value here rather than "0", so that a real count of zero can
                // still be told apart from an error.
                ResId = "-2";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_CountOfItems_ForPackNumber", "", "0","");
            }
            finally
            {
                con.Close();
            }
            return ResId;
        }

        /// <summary>
        /// Lists agents for AgentId from Pr_Select_Agents on the main connection. It returns an
        /// empty table when nothing matches and null after logging on failure. AgentId must be text
        /// that converts to BigInt.
        /// </summary>
        public DataTable Pr_Select_Agents(string AgentId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Select_Agents";
                scom.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter das = new SqlDataAdapter();
                das.SelectCommand = scom;
                // The connection is never opened here: Fill opens a closed connection for the read
                // and closes it again afterwards.
                das.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Agents", "", "0","");
                return null;
            }
            finally
            {
                // Close in finally covers paths where Fill left the connection in some other
                // state; calling it on an already closed connection has no effect.
                con.Close();
            }
        }

        public string Pr_InsUp_Agent(string Id, string Code, string FullName, string AdminName, string Mobiles, string Phones,string Address, string Comment, string ProvinceName, string CityName, string CodeMelli, string PostalCode,
                                        int AgentStatus, int AgentType)
        {
            // Parameters are attached only after Command_SP has been called; every method in this
            // family keeps that order.
            Command_SP("Pr_InsUp_Agent");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AdminName", AdminName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobiles", Mobiles).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phones", Phones).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProvinceName", ProvinceName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CityName", CityName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeMelli", CodeMelli).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PostalCode", PostalCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AgentStatus", AgentStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AgentType", AgentType).SqlDbType = SqlDbType.Int;
            // The acting user comes from Parameters.UserId rather than from an argument, unlike
            // Pr_InsUp_User and Pr_InsUp_AgentPack, which take UserId from the caller.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // @ResId is read only after a successful Execute, because its value is set only once
            // the procedure has run.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Lists users for an agent through the inherited SqlCmd; what it returns when nothing
        /// matches or on failure is decided by FillMethod.
        /// </summary>
        public DataTable Pr_Select_Users(string AgentId)
        {
            Command_SP("Pr_Select_Users");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public string Pr_InsUp_User(string Id, string AgentId, string Username, string Password, bool IsActive, int UserType, string JobTitle, string SectionId, string UserFullName, string UserId, string WinAppPoliceUsers, string PoliceUsers,bool AllowLoginInWinApp)
        {
            Command_SP("Pr_InsUp_User");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsActive", IsActive).SqlDbType = SqlDbType.Bit;
            // This parameter is added ahead of @UserType, out of the order of the argument list.
            // That is harmless because stored-procedure parameters are bound by name.
            SqlCmd.Parameters.AddWithValue("@AllowLoginInWinApp", AllowLoginInWinApp).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserType", UserType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@JobTitle", JobTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SectionId", SectionId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserFullName", UserFullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@WinAppPoliceUsers", WinAppPoliceUsers).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PoliceUsers", PoliceUsers).SqlDbType = SqlDbType.NVarChar;
            // UserId here is the caller's value, not Parameters.UserId.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Lists an agent's packs from Pr_Select_AgentPacks on its own connection, with the same
        /// null-on-failure and empty-on-no-rows contract as Pr_Select_Agents. ShowAll is sent as
        /// Bit.
        /// </summary>
        public DataTable Pr_Select_AgentPacks(string AgentId, string PackId, bool ShowAll, string PackType)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Select_AgentPacks";
                scom.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                scom.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                scom.Parameters.AddWithValue("@ShowAll", ShowAll).SqlDbType = SqlDbType.Bit;
                // PackType arrives as a string but is typed Int, so a value such as "" or "x"
                // fails when Fill runs and makes the method return null.
                scom.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
                DataTable dt = new DataTable();
                SqlDataAdapter das = new SqlDataAdapter();
                das.SelectCommand = scom;
                das.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_AgentPacks", "", "0","");
                return null;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Reads the log rows for one pack number through the inherited SqlCmd. PackNumber must
        /// convert to BigInt.
        /// </summary>
        public DataTable Pr_Select_PackLogs(string PackNumber)
        {
            Command_SP("Pr_Select_PackLogs");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public string Pr_InsUp_AgentPack(string Id, string AgentId, string PackId, string Comment, string AllPackId, int PackType, string PackTypeText,string UserId,string BradetoFactorNumber,string PackAmount)
        {
            Command_SP("Pr_InsUp_AgentPack");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            // PackId is sent as NVarChar here, while Pr_Select_AgentPacks sends it as BigInt; the
            // procedure receives it as text.
            SqlCmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AllPackId", AllPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackTypeText", PackTypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BradetoFactorNumber", BradetoFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackAmount", PackAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The same success-then-read pattern as the other InsUp methods: "0" stands for both a
            // failed Execute and a procedure that itself returned 0.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        public string Pr_Ins_MovePack(string MoveUserId, string AgentPackId,string PackPrice,string FactorNumber,string DestinationAgentId,string MoveComment)
        {
            Command_SP("Pr_Ins_MovePack");
            SqlCmd.Parameters.AddWithValue("@MoveUserId", MoveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AgentPackId", AgentPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackPrice", PackPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DestinationAgentId", DestinationAgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MoveComment", MoveComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // No rollback is tried here; whether a failed move leaves partial changes depends on
            // the procedure.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Searches customers through Pr_Select_Customers using text filters plus integer flags.
        /// SystemCount and AndroidCount are sent as NVarChar filter text, even though
        /// Pr_InsUp_Customer writes the same columns as Int.
        /// </summary>
        public DataTable Pr_Select_Customers(string AgentId, string PackId, string FullName, string NationalCode, string GroupName, string ShopName, string Phone, string Mobile, string Address, string SystemCount, string AndroidCount, string KnowWay,
                                                int ProgramType,int SMS,int Analysis,int Android,int Control2,int SMSType)
        {
            Command_SP("Pr_Select_Customers");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemCount", SystemCount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AndroidCount", AndroidCount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@KnowWay", KnowWay).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProgramType", ProgramType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SMS", SMS).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Analysis", Analysis).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Android", Android).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Control2", Control2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SMSType", SMSType).SqlDbType = SqlDbType.Int;
            // The table or failure value returned is whatever FillMethod produces for the SqlCmd
            // prepared above.
            return FillMethod();
        }

        /// <summary>
        /// Searches people through Pr_Select_Persons on its own connection, with the same contract
        /// as Pr_Select_Agents: null after logging on failure, an empty table when nothing matches.
        /// Only AgentId is numeric; PackNumber is sent as NVarChar text.
        /// </summary>
        public DataTable Pr_Select_Persons(string AgentId, string PackNumber, string FullName, string NationalCode, string GroupText, string ShopName, string KnowWayText, string Mobile, string Phone,
                                            string CityText, string FullAddress, string Comment)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand scom = new SqlCommand();
            try
            {
                scom.Connection = con;
                scom.CommandType = CommandType.StoredProcedure;
                scom.CommandText = "Pr_Select_Persons";
                scom.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
                scom.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@GroupText", GroupText).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@KnowWayText", KnowWayText).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@CityText", CityText).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@FullAddress", FullAddress).SqlDbType = SqlDbType.NVarChar;
                scom.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter das = new SqlDataAdapter();
                das.SelectCommand = scom;
                das.Fill(dt);
                // A new table is filled and returned on each call, so results are not shared
                // between calls, unlike dtResult in Run_Query.
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Persons", "", "0","");
                return null;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Loads the lookup rows from Pr_Select_ComboBoxItems; the procedure takes no parameters,
        /// so the command goes out as Command_SP prepared it.
        /// </summary>
        public DataTable Pr_Select_ComboBoxItems()
        {
            Command_SP("Pr_Select_ComboBoxItems");
            return FillMethod();
        }

        public string Pr_InsUp_Customer(DP_CustomerItems DP_Customer)
        {
            Command_SP("Pr_InsUp_Customer");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Customer.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AgentId", DP_Customer.AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FullName", DP_Customer.FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", DP_Customer.GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", DP_Customer.ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Birthdate", DP_Customer.Birthdate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@NationalCode", DP_Customer.NationalCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", DP_Customer.Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", DP_Customer.Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CityId", DP_Customer.CityId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Address", DP_Customer.Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@KnowWay", DP_Customer.KnowWay).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GarrantyStartDate", DP_Customer.GarrantyStartDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PackId", DP_Customer.PackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProgramType", DP_Customer.ProgramType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SMS", DP_Customer.SMS).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Analysis", DP_Customer.Analysis).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Android", DP_Customer.Android).SqlDbType = SqlDbType.Int;
            // The CustomerClub property is bound to @Control2; keep this pairing if either name
            // changes, since nothing else links them.
            SqlCmd.Parameters.AddWithValue("@Control2", DP_Customer.CustomerClub).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SystemCount", DP_Customer.SystemCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AndroidCount", DP_Customer.AndroidCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SMSType", DP_Customer.SMSType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comments", DP_Customer.Comments).SqlDbType = SqlDbType.NVarChar;
            // As in Pr_InsUp_Agent, the acting user is taken from Parameters.UserId, not from the
            // DP_Customer item.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // @ResId is read only after Execute reports success; otherwise "0" is returned without
            // looking at the parameter.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

    }
}
