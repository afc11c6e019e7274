/*
 * Manages scale device records for a system: it reads the devices and the system's scale, inserts
 * a device, deletes a device by id, and reads or deletes weight tare entries. The two per-system
 * reads each build their own connection and command, logging errors and returning null, while the
 * insert and tare calls use the shared SqlCmd through Command_SP. The device delete is a plain SQL
 * statement, built only after the id parses as a long.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        /// <summary>
        /// The local SqlCmd hides the shared one; Fill opens and closes the connection itself, and
        /// any failure is logged and turned into null.
        /// </summary>
        public DataTable Pr_Select_ScaleDevices(string SystemId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_ScaleDevices";
                SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = SqlCmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception E1)
            {
                Application_Log.Write_To_LogFile(E1.Message, "Pr_Select_ScaleDevices", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }

        /// <summary>
        /// ScaleType, PortIndex, BandRate and WaitSecond arrive as strings and are sent as Int,
        /// converted by the provider when the command runs.
        /// </summary>
        public bool Pr_Ins_ScaleDevice(string SystemId, string ScaleType, string  PortIndex, bool State, string BandRate, bool WaitForFix, string WaitSecond)
        {
            Command_SP("Pr_Ins_ScaleDevice");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PortIndex", PortIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@BandRate", BandRate).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@WaitForFix", WaitForFix).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@WaitSecond", WaitSecond).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// Takes no parameters and returns FillMethod's table.
        /// </summary>
        public DataTable Pr_Select_Scale_Weigh_Tare()
        {
            Command_SP("Pr_Select_Scale_Weigh_Tare");
            return FillMethod();
        }

        public bool Pr_Del_Scale_Weight_Tare(string Id)
        {
            Command_SP("Pr_Del_Scale_Weight_Tare");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Parsing first means a non-numeric Id returns false without reaching the database, and
        /// the statement holds only the parsed number: "12" gives DELETE FROM dbo.ScaleDevices
        /// WHERE Id=12.
        /// </summary>
        public bool Delete_ScaleDevice(string Id)
        {
            long ScaleDeviceId;
            if (!long.TryParse(Id, out ScaleDeviceId))
                return false;
            string _Query = "DELETE FROM dbo.ScaleDevices WHERE Id=" + ScaleDeviceId;
            return Run_NoOut_Query(_Query, false);
        }

        /// <summary>
        /// Same pattern as Pr_Select_ScaleDevices, run against the system scale procedure; callers
        /// must handle a null result.
        /// </summary>
        public DataTable Pr_Select_SystemScale(string SystemId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_SystemScale";
                SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = SqlCmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception E1)
            {
                Application_Log.Write_To_LogFile(E1.Message, "Pr_Select_SystemScale", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }

    }
}
