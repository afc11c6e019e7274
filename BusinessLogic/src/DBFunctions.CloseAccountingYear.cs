/*
 * Wraps the SQL Server stored procedures and a few inline queries used to close an accounting
 * year, manage check number groups, list factor updates and history, and record online scale
 * factors. The methods use one of two patterns. Some build their own SqlConnection and SqlCommand,
 * open the connection, run the call, log any exception through Application_Log and close the
 * connection in finally; they return a bool, a result id string or a DataTable (null on failure).
 * The others call the inherited Command_SP first, add parameters to the shared SqlCmd, and then
 * run it with FillMethod or Execute. Several readers also set DataAccess.Parameters.RunScript_Type
 * around that call and put it back afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        public string Pr_Start_CloseAccountingYear(string Title, string AccEndDate)
        {
            // This "0" is what gets returned on failure, because the assignment from @ResId is
            // skipped when Open or ExecuteNonQuery throws.
            string ResId = "0";

            // Uses a private connection and command rather than the shared SqlCmd, so this call
            // leaves that command as it was.
            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Start_CloseAccountingYear";

                Cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@AccEndDate", AccEndDate).SqlDbType = SqlDbType.NVarChar;
                // AddWithValue with the literal 0 gives an Int parameter; the Output direction
                // lets the procedure write its result id back into it.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                // 900 seconds, that is 15 minutes, before the client cancels with a timeout
                // exception, which the catch below logs.
                Cmd.CommandTimeout = 900;
                Cnn.Open();
                Cmd.ExecuteNonQuery();

                // Read only after ExecuteNonQuery returns, because output values are filled in
                // when the call completes; an id of 17 comes back as "17".
                ResId = Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Start_CloseAccountingYear", ex.StackTrace, "0", "");
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed even when Open or
                // ExecuteNonQuery throws; closing a connection that never opened is allowed.
                Cnn.Close();
            }
            return ResId;
        }

        /// <summary>
        /// Lists the check number groups of one bank. BankId arrives as text but is typed BigInt,
        /// so it must hold a whole number such as "3" for the conversion at execution to succeed.
        /// </summary>
        public DataTable Pr_Select_CheckNumberGroups(string BankId)
        {
            // Command_SP must come first: every parameter below is added to SqlCmd afterwards, and
            // FillMethod runs that same command.
            Command_SP("Pr_Select_CheckNumberGroups");

            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        public string Pr_InsUp_CheckNumberGroup(string Id, string BankId, DateTime Date, string Serial, string FromNumber, string ToNumber, string Comment)
        {
            Command_SP("Pr_InsUp_CheckNumberGroup");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromNumber", FromNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToNumber", ToNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // @ResId is read only when Execute returned true; otherwise "0" is returned without
            // looking at the parameter.
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }
        /// <summary>
        /// Deletes one group by Id, also sending the current user from DataAccess.Parameters, and
        /// follows the same rule of returning "0" on failure.
        /// </summary>
        public string Pr_Delete_CheckNumberGroup(string Id)
        {
            Command_SP("Pr_Delete_CheckNumberGroup");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }

        /// <summary>
        /// Lists check numbers filtered by both group and bank, with each id sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_CheckNumbers(string GroupId, string BankId)
        {
            Command_SP("Pr_Select_CheckNumbers");

            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        /// <summary>
        /// Reads the daily performance summary for a date range, with Shift sent as a bit and the
        /// user id sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_DailyPerfomance_Summary(bool Shift, DateTime FromDate, DateTime ToDate, string UserId)
        {
            // RunScript_Type lives in DataAccess.Parameters, not in this method. It is set to 0,
            // switched to 9 when OpenFormsForFoodCourt is on, and put back to 0 after the fill, so
            // the 9 applies only to this call.
            DataAccess.Parameters.RunScript_Type = 0;

            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_DailyPerfomance_Summary");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            // Reset after FillMethod has returned its table, so calls made afterwards start from 0
            // again.
            DataAccess.Parameters.RunScript_Type = 0;

            return dt;
        }

        /// <summary>
        /// Returns every customer id in ascending order under the column name Id, the same name the
        /// box and bank id lists use.
        /// </summary>
        public DataTable Select_AllCustomerIds()
        {

            string sq = "";

            sq = "SELECT t_customerID AS Id FROM dbo.customers ORDER BY t_customerID";

            return Run_Query(sq, false);
        }
        /// <summary>
        /// Runs the per-person calculation for one PersonId up to EndDate. It returns true only
        /// when ExecuteNonQuery finished without throwing. On failure the log entry carries
        /// "PersonId=" followed by the id, for example "PersonId=42", in place of the stack trace,
        /// so the failing person can be identified.
        /// </summary>
        public bool Pr_Calculate_PersonAccount_InsertIntoTempAccYear(string PersonId, DateTime? EndDate)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Calculate_PersonAccount_InsertIntoTempAccYear";
                // A timeout of 0 means no limit in ADO.NET, so the client never cuts off a long
                // calculation.
                Cmd.CommandTimeout = 0;

                Cmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                // The cast to object is needed for ?? to compile between DateTime? and DBNull. A
                // null EndDate boxes to null and is replaced by DBNull.Value, which the procedure
                // receives as SQL NULL; a date that is set is sent as is.
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                // Reached only if ExecuteNonQuery did not throw; the row count it returns is
                // ignored.
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // Builds the context string written to the log in the position where other methods
                // pass the stack trace.
                string XY = "PersonId=" + PersonId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Calculate_PersonAccount_InsertIntoTempAccYear", XY, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }

        /// <summary>
        /// Returns every box id in ascending order; the box calculation below takes one BoxId per
        /// call.
        /// </summary>
        public DataTable Select_AllBoxIds()
        {

            string sq = "";

            sq = "SELECT Id FROM dbo.Boxs ORDER BY Id";

            return Run_Query(sq, false);
        }
        /// <summary>
        /// Follows the same pattern as the person calculation, keyed by BoxId, with no timeout, a
        /// null EndDate sent as SQL NULL, and "BoxId=" plus the id logged on failure.
        /// </summary>
        public bool Pr_Calculate_BoxAccount_InsertIntoTempAccYear(string BoxId, DateTime? EndDate)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Calculate_BoxAccount_InsertIntoTempAccYear";
                Cmd.CommandTimeout = 0;

                Cmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string XY = "BoxId=" + BoxId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Calculate_BoxAccount_InsertIntoTempAccYear", XY, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }

        /// <summary>
        /// Returns every bank id in ascending order; the bank calculation below takes one BankId
        /// per call.
        /// </summary>
        public DataTable Select_AllBankIds()
        {

            string sq = "";

            sq = "SELECT Id FROM dbo.Banks ORDER BY Id";

            return Run_Query(sq, false);
        }
        /// <summary>
        /// Follows the same pattern as the person and box calculations, keyed by BankId, and logs
        /// "BankId=" plus the id when the call throws.
        /// </summary>
        public bool Pr_Calculate_BankAccount_InsertIntoTempAccYear(string BankId, DateTime? EndDate)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Calculate_BankAccount_InsertIntoTempAccYear";
                Cmd.CommandTimeout = 0;

                Cmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                string XY = "BankId=" + BankId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Calculate_BankAccount_InsertIntoTempAccYear", XY, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }

        /// <summary>
        /// Returns product ids together with their ProductType. It is the only id list here with a
        /// second column.
        /// </summary>
        public DataTable Select_AllProductIds()
        {

            string sq = "";

            sq = "SELECT t_productID AS Id, ProductType FROM dbo.products ORDER BY t_productID";

            return Run_Query(sq, false);
        }
        /// <summary>
        /// Computes the product remains in a single call up to EndDate, with no id argument. On
        /// failure it logs an empty context string and returns false.
        /// </summary>
        public bool Pr_Calculate_ProductRemain_InsertIntoTempAccYear(DateTime? EndDate)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Calculate_ProductRemain_InsertIntoTempAccYear";
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
                Cmd.CommandTimeout = 0;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Calculate_ProductRemain_InsertIntoTempAccYear", "", "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }

        /// <summary>
        /// Computes person grants in one call up to EndDate, with the same null-date, no-timeout
        /// and false-on-failure rules as the other calculations.
        /// </summary>
        public bool Pr_Calculate_PersonGrant_InsertIntoTempAccYear(DateTime? EndDate)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Calculate_PersonGrant_InsertIntoTempAccYear";
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
                Cmd.CommandTimeout = 0;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Calculate_PersonGrant_InsertIntoTempAccYear", "", "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }

        /// <summary>
        /// Deletes sell factors for the closing year up to EndDate. MethodeType is passed through
        /// unchanged as Int without being checked here. The log entry includes the stack trace.
        /// </summary>
        public bool Pr_Delete_SellFactor_ForAccYear(DateTime? EndDate, int MethodeType)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Delete_SellFactor_ForAccYear";
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@MethodeType", MethodeType).SqlDbType = SqlDbType.Int;
                Cmd.CommandTimeout = 0;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Delete_SellFactor_ForAccYear", ex.StackTrace, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }
        /// <summary>
        /// Has the same shape as the sell factor deletion but calls Pr_Delete_OtherInfo_ForAccYear,
        /// with the same EndDate and MethodeType handling.
        /// </summary>
        public bool Pr_Delete_OtherInfo_ForAccYear(DateTime? EndDate, int MethodeType)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Delete_OtherInfo_ForAccYear";
                Cmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@MethodeType", MethodeType).SqlDbType = SqlDbType.Int;
                Cmd.CommandTimeout = 0;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Delete_OtherInfo_ForAccYear", ex.StackTrace, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }
        /// <summary>
        /// Writes item accounts for the new year from StartDate_NewYear. That date is a
        /// non-nullable DateTime, so unlike EndDate elsewhere it is never sent as NULL. UserId is
        /// text typed as BigInt.
        /// </summary>
        public bool Pr_Insert_ItemAccounts_AccYear(DateTime StartDate_NewYear, string UserId)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Insert_ItemAccounts_AccYear";
                Cmd.CommandTimeout = 0;
                Cmd.Parameters.AddWithValue("@StartDate_NewYear", StartDate_NewYear).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Insert_ItemAccounts_AccYear", ex.StackTrace, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }
        /// <summary>
        /// Deletes and moves checks for the StartDate to EndDate range. Both dates are required,
        /// and WithEndDate and MethodeType are sent as Int with no range check here, so their
        /// meaning is settled inside the procedure.
        /// </summary>
        public bool Pr_DeleteAndMove_Check_AccYear(DateTime StartDate, DateTime EndDate, int WithEndDate, int MethodeType)
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_DeleteAndMove_Check_AccYear";
                Cmd.CommandTimeout = 0;
                Cmd.Parameters.AddWithValue("@StartDate", StartDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@EndDate", EndDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@WithEndDate", WithEndDate).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@MethodeType", MethodeType).SqlDbType = SqlDbType.Int;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_DeleteAndMove_Check_AccYear", ex.StackTrace, "0", "");
            }
            finally
            {
                Cnn.Close();
            }

            return result;

        }
        /// <summary>
        /// Takes no arguments and runs the check-and-delete step after the end date. It returns
        /// true only when the call did not throw, and logs without a stack trace otherwise.
        /// </summary>
        public bool Pr_Check_And_Delete_DataAfterEndDate_AccYear()
        {
            bool result = false;

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                // These property settings can be made in any order, as long as all of them precede
                // ExecuteNonQuery.
                Cmd.CommandTimeout = 0;
                Cmd.Connection = Cnn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_And_Delete_DataAfterEndDate_AccYear";
                Cnn.Open();
                Cmd.ExecuteNonQuery();

                result = true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Check_And_Delete_DataAfterEndDate_AccYear", "", "0", "");
                result = false;
            }
            finally
            {
                Cnn.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns all the information for one temp factor, or null when anything throws. Callers
        /// must tell a null result (failure) apart from an empty table (no rows).
        /// </summary>
        public DataTable Pr_Select_TempFactor_AllInfo(string FactorId)
        {

            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_TempFactor_AllInfo";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

                // The connection is never opened explicitly here: SqlDataAdapter.Fill opens a
                // closed connection itself and closes it again when it is done.
                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Cmd;
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Select_TempFactor_AllInfo", "", "0", "");
                return null;
            }
            finally
            {
                // Runs after the return value has been chosen in try or catch, so the table or the
                // null still reaches the caller.
                Cnn.Close();
            }

        }
        /// <summary>
        /// Returns the items of one temp factor for printing. It uses the same Fill-based pattern
        /// and returns null on failure.
        /// </summary>
        public DataTable Pr_Select_TempFactorItems_ForPrint(string FactorId)
        {
            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_TempFactorItems_ForPrint";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Cmd;
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Select_TempFactorItems_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                Cnn.Close();
            }

        }
        /// <summary>
        /// Returns the report items for printing, keyed by TempFactorId rather than FactorId, and
        /// returns null on failure.
        /// </summary>
        public DataTable Pr_Select_TempFactorReportItems_ForPrint(string TempFactorId)
        {
            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_TempFactorReportItems_ForPrint";
                Cmd.Parameters.AddWithValue("@TempFactorId", TempFactorId).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Cmd;
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Select_TempFactorReportItems_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                Cnn.Close();
            }

        }
        /// <summary>
        /// Returns the report header information for printing. It is keyed by TempFactorId and
        /// follows the same null-on-failure rule.
        /// </summary>
        public DataTable Pr_Select_TempFactorReportInfo_ForPrint(string TempFactorId)
        {
            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_TempFactorReportInfo_ForPrint";
                Cmd.Parameters.AddWithValue("@TempFactorId", TempFactorId).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Cmd;
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Select_TempFactorReportInfo_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                Cnn.Close();
            }

        }

        /// <summary>
        /// Sets the print status of a factor's temp reports. It returns true from inside try once
        /// ExecuteNonQuery completes and false if it throws. The finally block still closes the
        /// connection in both cases.
        /// </summary>
        public bool Pr_Set_PrintStatus_TempFactorReports(string FactorId, int PrintStatus)
        {
            SqlConnection Cnn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Cnn;

                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Set_PrintStatus_TempFactorReports";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@PrintStatus", PrintStatus).SqlDbType = SqlDbType.Int;

                Cnn.Open();
                Cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message,
                                                                "Pr_Set_PrintStatus_TempFactorReports", "", "0", "");
                return false;
            }
            finally
            {
                Cnn.Close();
            }

        }
        /// <summary>
        /// Reads the next check information for a check type and bank through the shared helpers.
        /// It does not change RunScript_Type.
        /// </summary>
        public DataTable Pr_Select_Next_CheckInfo(int CheckType, string BankId)
        {
            Command_SP("Pr_Select_Next_CheckInfo");

            SqlCmd.Parameters.AddWithValue("@CheckType", CheckType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        /// <summary>
        /// Lists updated factors in a date range for a user, with RunScript_Type set to 0, then 9
        /// or 0, then 0 again, as in the daily summary.
        /// </summary>
        public DataTable Pr_Select_Updated_Factos(DateTime FromDate, DateTime ToDate, string UserId)
        {
            DataAccess.Parameters.RunScript_Type = 0;

            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_Updated_Factos");

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            DataAccess.Parameters.RunScript_Type = 0;

            return dt;
        }
        /// <summary>
        /// Reads the history of one factor, with the same RunScript_Type switch and reset around
        /// FillMethod.
        /// </summary>
        public DataTable Pr_Select_FactorHistory(string FactorId)
        {
            DataAccess.Parameters.RunScript_Type = 0;

            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_FactorHistory");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            DataAccess.Parameters.RunScript_Type = 0;

            return dt;
        }
        /// <summary>
        /// Reads the updated history items of one factor, again setting RunScript_Type before the
        /// call and putting it back after it.
        /// </summary>
        public DataTable Pr_Select_Updated_HistoryFactorItems(string FactorId)
        {
            DataAccess.Parameters.RunScript_Type = 0;

            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_Updated_HistoryFactorItems");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            DataAccess.Parameters.RunScript_Type = 0;

            return dt;
        }
        /// <summary>
        /// Lists updated purchase factors. This method does not touch RunScript_Type, so FillMethod
        /// runs with whatever value it already holds.
        /// </summary>
        public DataTable Pr_Select_Updated_PurchaseFactors(DateTime FromDate, DateTime ToDate, string UserId)
        {
            Command_SP("Pr_Select_Updated_PurchaseFactors");

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            return dt;
        }
        /// <summary>
        /// Reads one purchase factor's history, also without changing RunScript_Type.
        /// </summary>
        public DataTable Pr_Select_PurchaseFactorHistory(string FactorId)
        {
            Command_SP("Pr_Select_PurchaseFactorHistory");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            return dt;
        }
        /// <summary>
        /// Lists back factors for a date range and user, with RunScript_Type switched to 9 for food
        /// court forms and reset to 0 afterwards.
        /// </summary>
        public DataTable Pr_Select_BackFactors(DateTime FromDate, DateTime ToDate, string UserId)
        {
            DataAccess.Parameters.RunScript_Type = 0;

            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_BackFactors");

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            DataAccess.Parameters.RunScript_Type = 0;

            return dt;
        }
        /// <summary>
        /// Empties the table named by the caller and returns the result of Run_NoOut_Query, or
        /// false when the name is rejected.
        /// </summary>
        public bool Truncate_Table(string TableName)
        {
            // A table name cannot be a SQL parameter, so it is limited to word characters, dots,
            // square brackets and #. "dbo.TempAccYear", "[dbo].[X]" and "#tmp" match, while "T;
            // DELETE X" fails on its space and semicolon, and the method returns false without
            // running anything. A null name becomes "", which fails because + needs at least one
            // character.
            if (!System.Text.RegularExpressions.Regex.IsMatch(TableName ?? "", @"^[\w\.\[\]#]+$")) return false;

            // The name is concatenated into the statement text only after the pattern check above
            // has passed.
            string sq = "TRUNCATE TABLE " + TableName;

            return Run_NoOut_Query(sq, false);
        }
        /// <summary>
        /// Records one online scale factor and returns Execute's result directly. ScaleNumber,
        /// ScaleFactorId, ScaleFactorSerial and FactorAmount are text typed as Int or BigInt, so
        /// they must hold whole numbers, while FactorDate and FactorTime are sent as text.
        /// </summary>
        public bool Pr_Check_OnlineScaleFactor_And_AddToReportTable(DateTime Date, string FactorDate, string FactorTime, string ScaleNumber, string ScaleFactorId, string ScaleFactorSerial, string FactorAmount, int ScaleType)
        {
            Command_SP("Pr_Check_OnlineScaleFactor_And_AddToReportTable");

            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorDate", FactorDate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorTime", FactorTime).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ScaleFactorId", ScaleFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleFactorSerial", ScaleFactorSerial).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorAmount", FactorAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;

            return Execute();
        }
        /// <summary>
        /// Reads the online scale factor report. Every filter, including the numeric-looking ones,
        /// is sent as NVarChar, so any matching or conversion happens inside the procedure.
        /// </summary>
        public DataTable Pr_Select_OnlineScaleFactorReport(string ScaleNumber, string ScaleFactorId, string FactorAmount, string FactorStatus, string FactorNumber)
        {
            Command_SP("Pr_Select_OnlineScaleFactorReport");

            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ScaleFactorId", ScaleFactorId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorAmount", FactorAmount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorStatus", FactorStatus).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }
    }
}
