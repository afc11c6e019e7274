/*
 * Wraps stored procedures that delete and update installment records and that list, fetch, insert,
 * update and delete guarantee checks. The methods follow one of two patterns: some build their own
 * SqlCommand and SqlConnection, run the procedure and close the connection in finally, while
 * others go through the shared Command_SP, SqlCmd, Execute and FillMethod members of DataBase.
 * Argument strings are tagged with a SqlDbType, so they are converted only when the command runs.
 * Failures in the self-built methods are logged through Application_Log and turned into a
 * sentinel: "0" for string results, false for bool, null for DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using DataAccess;
using DataAccess.DataProviders;
using LorveVik;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region " Installment"
        /// <summary>
        /// Deletes the Installment
        /// </summary>
        /// <param name="Id">Is the Installment Id</param>
        /// <param name="Type">2: Sale, 3: Purchase, 4: Loan, 5: Receipt 6: Deposit</param>
        /// <returns></returns>
        public string Pr_Delete_Installment(string Id, string Type)
        {
            // The command and connection are created outside try so that finally can close the
            // connection whatever happens inside.
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(CreateConnectionString());
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Delete_Installment";
                // Id is a string typed as BigInt, so it is parsed only when the command executes.
                // A non-numeric Id such as "abc" throws there, lands in catch and yields "0".
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                // AddWithValue with 0 infers an Int parameter, and marking it as Output lets the
                // procedure write its result code back into it.
                cmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                // The output value is readable only after ExecuteNonQuery returns. If the
                // procedure leaves @Res as NULL, the value is DBNull and ToString gives an empty
                // string rather than "0".
                return cmd.Parameters["@Res"].Value.ToString();
            }
            catch (Exception ex)
            {
                // Returning "0" here means callers see a failed call the same way as a procedure
                // that reported 0.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_Installment", "", "0", "");
                return "0";
            }
            finally
            {
                // Close also runs when the exception came before Open; closing an unopened
                // SqlConnection does not throw.
                con.Close();
            }
        }

        /// <summary>
        /// Gets the Information of Installment (RecDoc)
        /// </summary>
        /// <param name="Id">Is the RectDoc Id</param>
        /// <returns></returns>
        public DataTable Pr_GetInformationInstallment_RecDoc(string Id)
        {
            // Command_SP names the procedure before parameters are added to SqlCmd, so it has to
            // be called first. FillMethod then runs SqlCmd and returns its rows.
            Command_SP("Pr_GetInformationInstallment_RecDoc");
            // The procedure expects this value under the name @TinyId, not @Id.
            SqlCmd.Parameters.AddWithValue("@TinyId", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Updates the Installment booklet
        /// </summary>
        /// <param name="Id">Is the Installment Id</param>
        /// <param name="DueDate">Is the Due date</param>
        /// <param name="FirstAmount">Is the First amount</param>
        /// <returns>True or False</returns>
        public bool Pr_UP_TinyInstallmentBooklet(string Id, DateTime DueDate, string FirstAmount, string Description)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(CreateConnectionString());
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_UP_TinyInstallmentBooklet";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@DueDate", DueDate).SqlDbType = SqlDbType.DateTime;
                // FirstAmount arrives as text and is converted to Decimal at execution; text that
                // cannot be parsed ends in catch and a false result.
                cmd.Parameters.AddWithValue("@FirstAmount", FirstAmount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
                con.Open();
                cmd.ExecuteNonQuery();
                // True means only that ExecuteNonQuery did not throw; the number of rows affected
                // is not checked, so an Id that matches nothing still returns true.
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the delete above, this log call also records the stack trace.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_UP_TinyInstallmentBooklet", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                con.Close();
            }
        }
        #endregion

        #region " Guarantee checks"
        /// <summary>
        /// select Guarantee checks
        /// </summary>   
        /// <returns>dataTable</returns>
        public DataTable Pr_Sel_Guarantee_Checks(string Amount_From, string Amount_To, string DueDate_From, string DueDate_To, string ReturnDate_From, string ReturnDate_To, int Status, int CheckDate, string CustomerId, int TypeId)
        {
            // Each of the ten filters is passed through unchanged, and how it narrows the result
            // is decided inside Pr_Sel_Guarantee_Checks. The date bounds are strings converted to
            // DateTime at execution, and TypeId is sent under the name @Type.
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Sel_Guarantee_Checks";
                cmd.Parameters.AddWithValue("@Amount_From", Amount_From).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Amount_To", Amount_To).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@DueDate_From", DueDate_From).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@DueDate_To", DueDate_To).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ReturnDate_From", ReturnDate_From).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ReturnDate_To", ReturnDate_To).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@CheckDate", CheckDate).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Type", TypeId).SqlDbType = SqlDbType.Int;

                DataTable DT = new DataTable();
                // SqlDataAdapter.Fill opens a closed connection itself and restores its state
                // afterwards, which is why no con.Open call is needed here.
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Sel_Guarantee_Checks", "", "0", "");
                // Null marks a failure, whereas a query with no matching rows returns an empty
                // table, so callers must test for null before reading rows.
                return null;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// select Guarantee checks by id
        /// </summary>   
        /// <returns>dataTable</returns>
        public DataTable Pr_Sel_Guarantee_Checks_Id(string Id)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(CreateConnectionString());
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Sel_Guarantee_Checks_Id";
                // The single Id is parsed as BigInt at execution; a bad value returns null via the
                // catch block.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Sel_Guarantee_Checks_Id", ex.StackTrace, "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// insert Guarantee
        /// </summary>   
        /// <returns>Id</returns>
        public string Pr_Ins_Guarantee_Checks(DP_Guarantee_Check DP_Info)
        {
            // Command_SP prepares SqlCmd, and every parameter below is attached to that shared
            // command before Execute runs it.
            Command_SP("Pr_Ins_Guarantee_Checks");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Info.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ReturnDate", DP_Info.ReturnDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Type", DP_Info.Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_Info.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", DP_Info.BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BranchName", DP_Info.Branch).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", DP_Info.AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckRow", DP_Info.CheckRow).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckNumber", DP_Info.CheckNumber).SqlDbType=SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Info.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CheckDate", DP_Info.CheckDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Info.Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Info.Comment).SqlDbType = SqlDbType.NVarChar;
            // The acting user comes from Parameters.UserId, not from DP_Info, so it is whatever
            // that value holds at the time of the call.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // @ResId is an Int output parameter that the procedure fills with the resulting record
            // Id.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            SqlCmd.Parameters.AddWithValue("@status", DP_Info.status).SqlDbType = SqlDbType.Int;
            // When Execute reports success, the output is read back as text; for example, if the
            // procedure sets @ResId to 42, the method returns "42". Otherwise it returns "0".
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
            return "0";
        }

        /// <summary>
        /// delete Guarentee checks
        /// </summary>   
        /// <returns>Result</returns>
        public string Pr_Delete_Guarantee_Checks(string Id)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(CreateConnectionString());
            try
            {
               
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Delete_Guarantee_Checks";
                cmd.Parameters.AddWithValue("@Id",Id).SqlDbType = SqlDbType.BigInt;
                // The current user Id is sent along with the delete, as with the insert and
                // update.
                cmd.Parameters.AddWithValue("@UserId",Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                // The string form of @Res is returned as set by the procedure; "0" is also what
                // the catch block returns on an exception.
                return cmd.Parameters["@Res"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_Guarantee_Checks", "", "0", "");
                return "0";
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// update Guarantee checks
        /// </summary>   
        /// <returns>Result</returns>
        public string Pr_Up_Guarantee_Checks(DP_Guarantee_Check DP_Info)
        {
            // Only Id, ReturnDate and Comment are taken from DP_Info; the other fields of the
            // object are not sent, so this call can change only those values.
            Command_SP("Pr_Up_Guarantee_Checks");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Info.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ReturnDate", DP_Info.ReturnDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Info.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // As with the insert, the @ResId output is read only after Execute succeeds, and "0"
            // is returned otherwise.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// select Guarantee checks Return
        /// </summary>   
        /// <returns>dataTable</returns>
        public DataTable Pr_Sel_Guarantee_Checks_Return(string Id)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Sel_Guarantee_Checks_Return";
                // The Id selects the check whose return data the procedure lists; an Id that
                // cannot be parsed as BigInt leads to a null result.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Sel_Guarantee_Checks_Return", "", "0", "");
                return null;
            }
            finally
            {
                // The adapter has already closed the connection it opened, so this Close matters
                // mainly when an exception left it open.
                con.Close();
            }
        }
        #endregion
    }
}
