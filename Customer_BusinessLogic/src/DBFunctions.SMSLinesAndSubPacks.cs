/*
 * Gives access to stored procedures for SMS line person records (status, details, photo, search,
 * delete), agent sub-packs, software error logs, database connection records per pack, online shop
 * pack checks and pack key pads. Most methods go through the shared helpers: Command_SP names the
 * procedure, parameters are added to SqlCmd, and FillMethod or Execute runs it. The two methods
 * returning a string or table from a single procedure build their own connection from
 * CreateConnectionString, close it in finally, and log failures through Application_Log.
 */
using LorveVik;
using Customer_DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;


namespace Customer_BusinessLogic
{
    public partial class DBFunctions:DataBase
    {
        /// <summary>
        /// Sends the new status, its text, comment and timestamp for one request Id, returning
        /// Execute's bool.
        /// </summary>
        public bool SMS_Pr_up_ChengeRequestStatus(int Id, int Status, string StatusText, string StatusComment, DateTime StatusDate)
        {
            Command_SP("SMS_Pr_up_ChengeRequestStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@StatusText", StatusText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StatusComment", StatusComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StatusDate", StatusDate).SqlDbType = SqlDbType.DateTime;
           
            return Execute();
        }

        /// <summary>
        /// Sends the person's details, SMS line and photo in one call. The parameters are added in
        /// the order the procedure names them, and Execute's bool is returned.
        /// </summary>
        public bool SMS_Pr_Update_PersonInfo_Line(int Id, int PackNumber, string Name, string Family,
                  DateTime DateOfBirth, string IdCod, string NationalCode, string Phone, string Mobile, string StoreName, string FatherName,
                  string PostalCode, string SmsLine, string PlaceOfBirth, string Email, string ADDRESS, Byte[] PersonImage)
        {
            Command_SP("SMS_Pr_Update_PersonInfo_Line");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Family", Family).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DateOfBirth", DateOfBirth).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@IdCod", IdCod).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StoreName", StoreName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FatherName", FatherName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PostalCode", PostalCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SmsLine", SmsLine).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PlaceOfBirth", PlaceOfBirth).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Email", Email).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ADDRESS", ADDRESS).SqlDbType = SqlDbType.NVarChar;
            // The photo bytes go as the Image type. Reading the photo back is separate, through
            // SMS_Pr_Select_ImagePerson by Id.
            SqlCmd.Parameters.AddWithValue("@PersonImage", PersonImage).SqlDbType = SqlDbType.Image;
            return Execute();
        }
        public DataTable SMS_Pr_Select_PersonInfo_Line(string FullSerch)
        {
            Command_SP("SMS_Pr_Select_PersonInfo_Line");
            // Status is always sent as 0, so callers can only vary the FullSerch text.
            SqlCmd.Parameters.AddWithValue("@Status", 0).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FullSerch", FullSerch).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public DataTable Pr_Select_SubPackForAgent(string AgentId)
        {
            Command_SP("Pr_Select_SubPackForAgent");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// AgentId is a string and ProductId an int, and both are typed BigInt. The string is
        /// converted when FillMethod runs the command.
        /// </summary>
        public DataTable Pr_Select_ViewRotationSubPackAgent(string AgentId,int ProductId)
        {
            Command_SP("Pr_Select_ViewRotationSubPackAgent");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        public DataTable SMS_Pr_Select_ImagePerson(int Id)
        {
            Command_SP("SMS_Pr_Select_ImagePerson");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Id goes as NVarChar text here, while SMS_Pr_Select_ImagePerson sends its Id as BigInt.
        /// </summary>
        public bool SMS_Pr_Delete_PersonInfo_Line(string Id)
        {
            Command_SP("SMS_Pr_Delete_PersonInfo_Line");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// All fields are text except UserId, a string typed Int. Its conversion happens when
        /// Execute runs the command.
        /// </summary>
        public bool Pr_Ins_SoftwareErrorLogs(string SoftwareInfo, string SystemName, string StackTrace,
            string Message, string Path, string Reference, string UserId)
        {
            Command_SP("Pr_Ins_SoftwareErrorLogs");
            SqlCmd.Parameters.AddWithValue("@SoftwareInfo", SoftwareInfo).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemName", SystemName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StackTrace", StackTrace).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Message", Message).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Path", Path).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Reference", Reference).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.Int;
            return Execute();
        }
        public string Pr_InsUp_Tbl_DbConnection_FromBradeto(int Type,string PackNumber, string PersonCode, string DbName,string ShopName, string IP, string InstanceName, string DBUser, string DBPasswrod, int Status)
        {
            string result = "0";
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_Tbl_DbConnection_FromBradeto";

                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                // PackNumber is a string typed BigInt. Text that cannot convert makes execution
                // throw and leads to "-1".
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonCode", PersonCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DbName", DbName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@IP", IP).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@InstanceName", InstanceName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DBUser", DBUser).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DBPasswrod", DBPasswrod).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // "-1" here lets a caught failure be told apart from a procedure that writes 0
                // into @ResId.
                result = "-1";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Tbl_DbConnection_FromBradeto", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// Both pack numbers are strings typed BigInt. The result is the procedure's table, or null
        /// after a logged exception, so callers must test for null.
        /// </summary>
        public DataTable Pr_Check_OnlineShopApi_ForPackNumber(string BradetoPackNumber, string OnlineShopPackNumber)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_OnlineShopApi_ForPackNumber";
                cmd.Parameters.AddWithValue("@BradetoPackNumber", BradetoPackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@OnlineShopPackNumber", OnlineShopPackNumber).SqlDbType = SqlDbType.BigInt;
                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                // Fill opens and closes the connection itself, so there is no con.Open here.
                adptr.Fill(tbl);
                return tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_OnlineShopApi_ForPackNumber", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// The int arguments widen to BigInt without loss, and Execute's bool is returned.
        /// </summary>
        public bool Pr_InsUp_PersonPack_KeysPad(int Id, int PersonPackId, int deviceSerial, int saveUserId)
        {
            Command_SP("Pr_InsUp_PersonPack_KeysPad");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@deviceSerial", deviceSerial).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@saveUserId", saveUserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        /// <summary>
        /// Reads the key pad rows for one PersonPackId through FillMethod.
        /// </summary>
        public DataTable Pr_SelectPersonPack_KeyPads(int PersonPackId)
        {
            Command_SP("Pr_SelectPersonPack_KeyPads");
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            
            return FillMethod();
        }
    }
}
