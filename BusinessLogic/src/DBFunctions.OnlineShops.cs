/*
 * Wraps three online-shop stored procedures: a delete by Id, a check given Id, Tittle and Url, and
 * a save from DP_OnlineShop. Each method opens its own connection from CreateConnectionString,
 * runs the procedure with ExecuteNonQuery, and closes the connection in finally. The delete
 * reports a bool, and the other two return the @ResId output as text. Exceptions are logged and
 * mapped to false or "0".
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        /// <summary>
        /// Returns true whenever ExecuteNonQuery completes, whether or not any row matched Id. Only
        /// an exception returns false, for example a non-numeric Id failing its BigInt conversion.
        /// </summary>
        public bool Pr_Del_OnlineShops(string Id)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Del_OnlineShops";

                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Del_OnlineShops", ex.StackTrace, "0", "");
                return false;
            }
            finally { Conn.Close(); }
        }

        public string Pr_Check_TittleAndUrl_OnlineShop(string Id, string Tittle, string Url)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_TittleAndUrl_OnlineShop";

                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Tittle", Tittle).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Url", Url).SqlDbType = SqlDbType.NVarChar;

                // The 0 types this output as Int. An unset output comes back as DBNull and becomes
                // an empty string through ToString.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_TittleAndUrl_OnlineShop", ex.StackTrace, "0", "");
                return "0";
            }
            finally { Conn.Close(); }
        }
        public string Pr_InsUp_OnlineShop(DataAccess.DataProviders.DP_OnlineShop Data)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_OnlineShop";
                Cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Tittle", Data.Tittle).SqlDbType = SqlDbType.NVarChar;
                // The parameter name differs from the field: Data.UrlAddress is sent as @Address.
                Cmd.Parameters.AddWithValue("@Address", Data.UrlAddress).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@PluginTittle", Data.PluginTittle).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@PluginCode", Data.PluginCode).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@LevelTittle", Data.LevelTittle).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@LevelCode", Data.LevelCode).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ApiAddress", Data.ApiAddress).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Status", Data.Status).SqlDbType = SqlDbType.Bit;
                // The saving user comes from the shared DataAccess.Parameters.UserId rather than
                // from Data, so its value at call time is what gets sent.
                Cmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;

                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_OnlineShop", ex.StackTrace, "0", "");
                return "0";
            }
            finally { Conn.Close(); }
        }
    }
}
