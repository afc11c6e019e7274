/*
 * Saves, reads and deletes one user's automatic person-info settings through three stored
 * procedures. The insert and delete calls build their parameters on the shared SqlCmd after
 * Command_SP and pass Execute's bool straight back. The select builds its own connection and
 * command instead, so it leaves that shared command alone, and it reports failure by logging and
 * returning null rather than throwing.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Each Data field goes to the procedure parameter of the same name, with its SQL type set
        /// explicitly after AddWithValue so it is not inferred from the .NET value.
        /// </summary>
        public bool Pr_Ins_AutoSavePersonInfoSetting(AutoSavePersonInfoSettingItems Data)
        {
            Command_SP("Pr_Ins_AutoSavePersonInfoSetting");
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AutoSave", Data.AutoSave).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", Data.PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AutoUpdate", Data.AutoUpdate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SendSMSAfterSaveForm", Data.SendSMSAfterSaveForm).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowOtherPersonInfoForm", Data.ShowOtherPersonInfoForm).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowFormType", Data.ShowFormType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ForceMobile", Data.ForceMobile).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ForceName", Data.ForceName).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@LimitAmount", Data.LimitAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ShowReagentPanel", Data.ShowReagentPanel).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ByUserId", Data.ByUserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// UserId is a string sent as BigInt and converted by the provider when the command runs; a
        /// value that does not convert ends in the catch, which logs and returns null, so callers
        /// must check for null as well as for an empty table.
        /// </summary>
        public DataTable Pr_Select_AutoSavePersonInfoSettings(string UserId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_AutoSavePersonInfoSettings";
                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = SqlCmd;
                // Fill opens the closed connection and closes it again itself; the finally Close
                // covers the paths that never reach Fill.
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception E1)
            {
                Application_Log.Write_To_LogFile(E1.Message, "Pr_Select_AutoSavePersonInfoSettings", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }

        /// <summary>
        /// Both ids are strings converted to BigInt by the provider, and Execute's result is
        /// returned unchanged.
        /// </summary>
        public bool Pr_Del_AutoSavePersonInfoSetting(string UserId, string ByUserId)
        {
            Command_SP("Pr_Del_AutoSavePersonInfoSetting");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ByUserId", ByUserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
    }
}
