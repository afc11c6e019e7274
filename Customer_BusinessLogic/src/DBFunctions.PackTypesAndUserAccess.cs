/*
 * Gives access to stored procedures for pack types and number ranges, permitted and default
 * products for packs, user access, SMS send history and POS device records, using two styles. The
 * short methods call Command_SP with a procedure name, add parameters to the shared SqlCmd, and
 * return FillMethod's DataTable or Execute's bool. The SMS and POS methods instead build their own
 * connection from CreateConnectionString, close it in finally, and on failure log through
 * Application_Log and return "0", false or a fallback date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;

namespace Customer_BusinessLogic
{
    public partial  class DBFunctions
    {
        /// <summary>
        /// PackType is a string typed Int, so it is converted when FillMethod runs the command.
        /// </summary>
        public DataTable Pr_Select_PackType_And_NumberRanges(string PackType)
        {
            // Each helper-based method follows the same order: Command_SP first, then parameters
            // on SqlCmd, then FillMethod or Execute.
            Command_SP("Pr_Select_PackType_And_NumberRanges");
            SqlCmd.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        public DataTable Pr_Select_PermittedPacksType(string ProductCod)
        {
            Command_SP("Pr_Select_PermittedPacksType");
            SqlCmd.Parameters.AddWithValue("@ProductCod", ProductCod).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public DataTable Pr_Select_Default_Product_ForPacks(string ProductCod)
        {
            Command_SP("Pr_Select_Default_Product_ForPacks");
            SqlCmd.Parameters.AddWithValue("@ProductCod", ProductCod).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        public DataTable Pr_Select_UsersAccess()
        {
            Command_SP("Pr_Select_UsersAccess");
            return FillMethod();
        }
        /// <summary>
        /// Id, Access and WebAccess all go as NVarChar text, and Execute's bool is returned
        /// unchanged.
        /// </summary>
        public bool Pr_Update_USersAccess(string Id, string Access, string WebAccess)
        {
            Command_SP("Pr_Update_USersAccess");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Access", Access).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@WebAccess", WebAccess).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        public DataTable Pr_select_AccessUsersWeb()
        {
            Command_SP("Pr_select_AccessUsersWeb");
            return FillMethod();
        }

        public DataTable Pr_Select_UserSection()
        {
            Command_SP("Pr_Select_UserSection");
            return FillMethod();
        }
        public string Pr_Ins_SMS_PersonInfo_Line_AfterSendByCustomer(string PackNumber, string Phone, string Mobile,string Type)
        {
            string result = "0";
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_SMS_PersonInfo_Line_AfterSendByCustomer";

                // PackNumber is a string typed BigInt. Non-numeric text makes execution throw and
                // the method returns "0".
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SMS_PersonInfo_Line_AfterSendByCustomer", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// The initial true is overwritten on both paths, so the result only reports whether the
        /// call threw.
        /// </summary>
        public bool Pr_Up_SMS_PersonInfo_Line_AfterSendRalvirio(string PackNumber, string Status, string StatusComment, string Id)
        {
            bool result = true;
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_SMS_PersonInfo_Line_AfterSendRalvirio";

                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@StatusComment", StatusComment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                con.Open();
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Up_SMS_PersonInfo_Line_AfterSendRalvirio", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// Returns the LastSendDate of the first row for this send type and mobile, or a fallback
        /// when there is none.
        /// </summary>
        public DateTime Pr_Get_LastDate_SMSSendedToMobile(int SendType, string Mobile)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Get_LastDate_SMSSendedToMobile";

                cmd.Parameters.AddWithValue("@SendType", SendType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(tbl);
                // tbl is never null after being created above, so the real test is Rows.Count.
                // Rows after the first are ignored.
                if (tbl != null && tbl.Rows.Count > 0)
                    return Convert.ToDateTime(tbl.Rows[0]["LastSendDate"].ToString());
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_LastDate_SMSSendedToMobile", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            // This fallback covers an empty result and any caught error. For example, a call at
            // 14:00 with no history returns 14:00 of the previous day. A NULL LastSendDate also
            // ends here: ToString gives "", Convert.ToDateTime("") throws a FormatException, and
            // the catch logs it.
            return DateTime.Now.AddDays(-1);
        }
        /// <summary>
        /// Records one send for the type and mobile, returning true on completion and false after a
        /// logged exception.
        /// </summary>
        public bool Pr_Ins_SMSSended_ToMobiles(int SendType, string Mobile)
        {
            bool result = true;
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_SMSSended_ToMobiles";

                cmd.Parameters.AddWithValue("@SendType", SendType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                con.Open();
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SMSSended_ToMobiles", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        //PersonPack_PosDeviceInfo
        public bool Pr_Ins_PersonPack_PosDeviceInfo(long PackNumber, string TerminalId, string PosName)
        {
            // PackNumber is already a long here, so no string conversion can fail for it. The
            // result starts true and is set on both paths.
            bool result = true;
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_PersonPack_PosDeviceInfo";

                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@TerminalId", TerminalId).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PosName", PosName).SqlDbType = SqlDbType.NVarChar;
                
                con.Open();
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PersonPack_PosDeviceInfo", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
    }
}
