/*
 * Wraps the installment-booklet stored procedures, plus a branch-settings delete and a demo-pack
 * count check, as methods on DBFunctions. Every method except Pr_Del_BranchSettings follows the
 * same steps. It opens its own SqlConnection from CreateConnectionString and binds typed
 * parameters. It then reads a scalar from the @ResId output parameter or fills a DataTable through
 * SqlDataAdapter. Exceptions are logged and turned into a sentinel result of -1, "-1", "0" or
 * null, depending on the method, and the connection is closed in finally. Pr_Del_BranchSettings
 * instead goes through the inherited Command_SP and Execute pair and the shared RunScript_Type
 * setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Has no local SqlCommand and no try/catch of its own; its bool comes straight from the
        /// inherited Execute call.
        /// </summary>
        public bool Pr_Del_BranchSettings()
        {
            // RunScript_Type is a static value shared by every caller. It holds 9 only while
            // Command_SP prepares the call and is put back to 0 before Execute runs, so later
            // callers see the default again.
            DataAccess.Parameters.RunScript_Type = 9;
            base.Command_SP("Pr_Del_BranchSettings");
            DataAccess.Parameters.RunScript_Type = 0;
            return base.Execute();
        }
        public int Pr_CheckCountFactors_DemoPack()
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckCountFactors_DemoPack";
                // Passing 0 to AddWithValue types the output parameter as Int. After execution,
                // Value holds what the procedure assigned, or DBNull if it assigned nothing.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                // Convert.ToInt16 narrows to short before the implicit widening to int. A result
                // of 40000 throws OverflowException, and a DBNull result throws
                // InvalidCastException; both end in the catch and return -1.
                return Convert.ToInt16(Cmd.Parameters["@ResId"].Value);
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckCountFactors_DemoPack", ex.StackTrace, "0", "");
                return -1;
            }
            finally { Conn.Close(); }
        }
        public string Pr_GetMaxCode_InstallmentBooklet(int Type)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_GetMaxCode_InstallmentBooklet";
                Cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                // If the procedure leaves @ResId unset, DBNull.ToString() yields an empty string
                // rather than "-1", so callers see three kinds of result: digits, "", or "-1".
                return Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_GetMaxCode_InstallmentBooklet", ex.StackTrace, "0", "");
                return "-1";
            }
            finally { Conn.Close(); }
        }
        public string Pr_InsUp_InstallmentBooklet(DataAccess.DataProviders.DP_InstallmentBooklet Data)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_InstallmentBooklet";
                Cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Code", Data.Code).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Type", Data.Type).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@CustomerId", Data.CustomerId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@InstallmentType", Data.InstallmentType).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@FirstInstallmentDate", Data.FirstInstallmentDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@InstallmentCount", Data.InstallmentCount).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@InstallmentDistance", Data.InstallmentDistance).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@AmountOfeachInstallment", Data.AmountOfeachInstallment).SqlDbType = SqlDbType.Decimal;
                Cmd.Parameters.AddWithValue("@In_CostId", Data.In_CostId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@TotalAmount", Data.TotalAmount).SqlDbType = SqlDbType.Decimal;
                Cmd.Parameters.AddWithValue("@Pay_ReciveType", Data.Pay_ReciveType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Pay_ReciveId", Data.Pay_ReciveId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@InterestType", Data.InterestType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@InterestValue", Data.InterestValue).SqlDbType = SqlDbType.Decimal;
                Cmd.Parameters.AddWithValue("@FinalAmount", Data.FinalAmount).SqlDbType = SqlDbType.Decimal;
                Cmd.Parameters.AddWithValue("@Destanation", Data.Destanation).SqlDbType = SqlDbType.NVarChar;
                // The acting user comes from the shared DataAccess.Parameters.UserId, not from
                // Data, so whatever value is current there at call time is what the procedure
                // receives.
                Cmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_InstallmentBooklet", ex.StackTrace, "0", "");
                return "0";
            }
            finally { Conn.Close(); }
        }
        /// <summary>
        /// Each Check flag travels with its From/To pair. The range values are sent even when the
        /// flag is false, so whether they filter anything is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_InstallmentBooklet(int Type, string Code, bool CheckAmount, int AmountType, string Amount_From, string Amount_To, bool CheckPay, DateTime PayDate_From, DateTime PayDate_To, string CustomerId, bool CheckDueDate, DateTime DueDate_From, DateTime DueDate_To, int FinalStatus)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InstallmentBooklet";
                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CheckAmount", CheckAmount).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@AmountType", AmountType).SqlDbType = SqlDbType.Int;
                // Amount_From and Amount_To arrive as strings but are typed BigInt, so they are
                // converted when the command runs. Text such as "12.5" or "" fails there, is
                // logged, and makes the method return null.
                cmd.Parameters.AddWithValue("@Amount_From", Amount_From).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Amount_To", Amount_To).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CheckPay", CheckPay).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@PayDate_From", PayDate_From).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@PayDate_To", PayDate_To).SqlDbType = SqlDbType.DateTime;
                // CustomerId is likewise a string that is converted to BigInt only at execution
                // time.
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CheckDueDate", CheckDueDate).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@DueDate_From", DueDate_From).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@DueDate_To", DueDate_To).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@FinalStatus", FinalStatus).SqlDbType = SqlDbType.Int;

                DataTable DT = new DataTable();
                // Fill opens the closed connection itself and closes it again, so no explicit Open
                // is needed; the Close in finally then has nothing left to do.
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                // This catch logs an empty string in place of the stack trace, unlike the other
                // methods in this file. Callers must treat a null result as a failed call.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_InstallmentBooklet", "", "0", "");
                return null;
            }
            finally { Conn.Close(); }
        }
        /// <summary>
        /// Returns the procedure's rows for Id, which is sent as BigInt. A non-numeric Id fails at
        /// execution, and that failure, like any other exception, yields null after logging.
        /// </summary>
        public DataTable Pr_Select_ShowInstallment(string Id)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_ShowInstallment";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = Cmd;
                adapter.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ShowInstallment", ex.StackTrace, "0", "");
                return null;
            }
            finally { Conn.Close(); }
        }

        public string Pr_CheckInstallment(int Type, string Id, DateTime Value)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckInstallment";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Value", Value).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckInstallment", ex.StackTrace, "0", "");
                return "-1";
            }
            finally { Conn.Close(); }
        }

        /// <summary>
        /// Follows the same DataTable pattern as Pr_Select_ShowInstallment, with an extra
        /// statusType Int parameter. A null result means the call failed and was logged.
        /// </summary>
        public DataTable Pr_Select_TinyInstallment(string Id, int statusType)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_TinyInstallment";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@statusType", statusType).SqlDbType = SqlDbType.Int;
                DataTable DT = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = Cmd;
                adapter.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_TinyInstallment", ex.StackTrace, "0", "");
                return null;
            }
            finally { Conn.Close(); }
        }
    }
}
