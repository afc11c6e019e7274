/*
 * Wraps SQL Server stored procedures for CRM settings, customers saved from a CRM form, factor
 * item drafts, order status step-backs, central and branch user links, fixed assets, and lists of
 * pick, accept and reject orders and reason codes. Two shapes recur. Some methods build their own
 * SqlConnection and SqlCommand, fill a DataTable or run ExecuteNonQuery, log any exception through
 * Application_Log.Write_To_LogFile, and return null, false or "0" instead of throwing. The rest
 * call Command_SP with a procedure name, add parameters to the member SqlCmd, and finish with
 * Execute or FillMethod, so those three steps must run in that order within one call.
 */
using DataAccess;
using DataAccess.DataProviders;
using LorveVik;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {

        public string PR_InsUp_CRMSettings(bool IsActive, string ServerIP, string DataBaseName, string DataBaseUser, string DataBasePassword, int SavePersonTime)
        {
            SqlCommand command = new SqlCommand();
            // The connection string is built per call, and the connection is opened only just
            // before execution; the finally block closes it on both the success and the error
            // path, and Close on a connection that never opened does nothing.
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            try
            {
                command.Connection = cn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "PR_InsUp_CRMSettings";
                // AddWithValue returns the new SqlParameter, so setting SqlDbType on the same line
                // overrides the type that would otherwise be inferred from the .NET value.
                command.Parameters.AddWithValue("@IsActive", IsActive).SqlDbType = SqlDbType.Bit;
                command.Parameters.AddWithValue("@ServerIP", ServerIP).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@DataBaseName", DataBaseName).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@DataBaseUser", DataBaseUser).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@DataBasePassword", DataBasePassword).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@SavePersonTime", SavePersonTime).SqlDbType = SqlDbType.Int;
                // The save time comes from the local clock of the machine running this code, not
                // the database server's clock.
                command.Parameters.AddWithValue("@SaveDate", System.DateTime.Now).SqlDbType = SqlDbType.DateTime;
                // The user comes from Parameters.UserId rather than from an argument, so it must
                // be set before this is called.
                command.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.Int;
                // The 0 is only a placeholder; as an Output parameter its value is replaced by
                // whatever the procedure assigns to @ResId.
                command.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                command.ExecuteNonQuery();
                // The output is read only after ExecuteNonQuery has returned; if the procedure
                // leaves @ResId as NULL, Value is DBNull and ToString yields an empty string
                // rather than null.
                string outp= command.Parameters["@ResId"].Value.ToString();
                return outp;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "DBFunction-PR_InsUp_CRMSettings", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Returns every row PR_Select_CRMSettings produces, or null on any exception, so callers
        /// must check for null before reading Rows.
        /// </summary>
        public DataTable PR_Select_CRMSettings()
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PR_Select_CRMSettings";
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill opens the closed connection itself and closes it again when done, which is
                // why there is no cn.Open here; the Close in finally then does nothing on success.
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "PR_Select_CRMSettings", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }
        }


        public string Pr_InsUp_Customer_FromCRMForm(DP_CustomerItems CustomerItem)
        {
            Command_SP("Pr_InsUp_Customer_FromCRMForm");
            SqlCmd.Parameters.AddWithValue("@t_customerID", CustomerItem.T_customerID).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_salut", CustomerItem.T_salut).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_name", CustomerItem.T_name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_surname", CustomerItem.T_surname).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_country", CustomerItem.T_country).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_phone", CustomerItem.T_phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_mobile", CustomerItem.T_mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_add1_1", CustomerItem.T_add1_1).SqlDbType = SqlDbType.NVarChar;
            // Birthdate goes as NVarChar, so whatever text form the item holds is passed through
            // unchanged.
            SqlCmd.Parameters.AddWithValue("@Birthdate", CustomerItem.Birthdate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_company", CustomerItem.T_company).SqlDbType = SqlDbType.NVarChar;
            // The user here comes from the item itself, unlike PR_InsUp_CRMSettings, which reads
            // Parameters.UserId.
            SqlCmd.Parameters.AddWithValue("@UserId", CustomerItem.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            // "0" stays the result whenever Execute returns false, so a caller cannot tell a
            // failed run from a procedure that returned 0.
            string outString = "0";
            if (Execute())
                outString = SqlCmd.Parameters["@RetId"].Value.ToString();

            return outString;
        }

        /// <summary>
        /// Sends one factor line to Pr_Check_ProductRemain_And_SaveToDrafts and returns whatever
        /// table FillMethod yields; the numeric ids arrive as strings and are typed BigInt on their
        /// parameters.
        /// </summary>
        public DataTable Pr_Check_ProductRemain_And_SaveToDrafts(string Code, string SystemId, string UserId, string ProductId, string ProductName, float ProductCount, float CountDif, float TaxPrecent, string OnePrice, float DiscountPrecent, string SalesmanAmount, string SalesmanPrecent, string ItemComment, string StorageId, string FactorId , int FactorType , int TypeOrder , int CheckItems)
        {
            // OnePrice is truncated toward zero to a whole number before it is typed as BigInt.
            // For example, "1250.75" parses to 1250.75m, the long cast gives 1250, and the string
            // "1250" is sent; "-3.9" becomes "-3". This runs outside any try, so a non-numeric
            // string throws FormatException and a value beyond the long range throws
            // OverflowException straight to the caller; a null string parses to 0.
            OnePrice = ((long)Convert.ToDecimal(OnePrice)).ToString();
            Command_SP("Pr_Check_ProductRemain_And_SaveToDrafts");
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@CountDif", CountDif).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", TaxPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@OnePrice", OnePrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = SqlDbType.Float;
            // SalesmanAmount is not truncated the way OnePrice is, so a string with a fractional
            // part such as "12.5" fails when the BigInt parameter is converted at execution.
            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", SalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", SalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TypeOrder", TypeOrder).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckItems", CheckItems).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Clears the draft factor items held for one user and system pair and returns the Execute
        /// result.
        /// </summary>
        public bool Pr_Delete_FactorItemsDraft(string UserId, string SystemId)
        {
            Command_SP("Pr_Delete_FactorItemsDraft");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Stores a token against a user id; the return value is Execute's result.
        /// </summary>
        public bool Pr_Ins_TokenForUser(string Token ,string UserId)
        {
            Command_SP("Pr_Ins_TokenForUser");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Token", Token).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Reads the draft factor items for a user and system, passing a nullable date for the last
        /// purchase price.
        /// </summary>
        public DataTable Pr_Select_FactorItemsDraft(string UserId, string SystemId , DateTime? dateTimeLastPricePurchase)
        {
            Command_SP("Pr_Select_FactorItemsDraft");
            // No SqlDbType is set on these two, so the type is inferred from the string value and
            // both go as NVarChar.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId);
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId);
            SqlCmd.Parameters.AddWithValue("@dateTimeLastPricePurchase", dateTimeLastPricePurchase).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Runs Send_OrdeFactorItems_To_FactorItemsDraft for a factor, user and system; all three
        /// values go with types inferred from strings, so each is sent as NVarChar.
        /// </summary>
        public bool Send_OrdeFactorItems_To_FactorItemsDraft(string FactorId, string UserId, string SystemId)
        {
            Command_SP("Send_OrdeFactorItems_To_FactorItemsDraft");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId);
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId);
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId);
            return Execute();
        }
        /// <summary>
        /// Passes address, customer and driver amount, all typed BigInt, so each string must hold a
        /// whole number when the command runs.
        /// </summary>
        public bool Pr_InsUp_GroupAddress(string AddressId, string CustomerId, string DriverAmount)
        {
            Command_SP("Pr_InsUp_GroupAddress");
            SqlCmd.Parameters.AddWithValue("@AddressId", AddressId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DriverAmount", DriverAmount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads price groups for a customer and a set of products; returns the table, or null on
        /// any exception.
        /// </summary>
        public DataTable Pr_Select_GetProductPriceGroup_With_CustomerId(string Customerid, string ProductIds)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_GetProductPriceGroup_With_CustomerId";
                // The customer id is sent under the name @PersonId, not under a customer-named
                // parameter.
                cmd.Parameters.AddWithValue("@PersonId", Customerid).SqlDbType = SqlDbType.BigInt;
                // All product ids travel together in one NVarChar value, in whatever form the
                // caller built.
                cmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetProductPriceGroup_With_CustomerId", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }            
        }
        /// <summary>
        /// Records a step back in an order's status and returns Execute's result.
        /// </summary>
        public bool Pr_Ins_tblOrderStatusStepBack(string OrderId,string UserId, string NewStatusCode, string StatusCode, string Comment)
        {
            Command_SP("Pr_Ins_tblOrderStatusStepBack");
            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // The argument names cross over the parameter names: NewStatusCode feeds @StatusCode
            // and StatusCode feeds @OldStatusCode, so swapping the arguments at a call site
            // reverses the recorded transition.
            SqlCmd.Parameters.AddWithValue("@StatusCode", NewStatusCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OldStatusCode", StatusCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        public DataTable Pr_Select_tblOrderStatusStepBack(string OrderId)
        {
            Command_SP("Pr_Select_tblOrderStatusStepBack");
            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_ChangeCustomer_DefaultAddress(string Id)
        {
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            try
            {
                command.Connection = cn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "Pr_ChangeCustomer_DefaultAddress";
                command.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                command.ExecuteNonQuery();
                string outp = command.Parameters["@ResId"].Value.ToString();
                return outp;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "DBFunction-Pr_ChangeCustomer_DefaultAddress", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Links a central user id with a branch user id through Pr_Change_UserId_Central, passing
        /// Type and Update along. Returns true once ExecuteNonQuery completes and false on any
        /// exception.
        /// </summary>
        public bool Pr_Change_UserId_Central(string CustomerIdCentral,string CustomerIdBrach, string Type , bool Update)
        {
            // Only this method and Pr_Select_User_Central_and_branch choose their database from
            // Parameters.OpenFormsForFoodCourt. When the flag is true, the food court groups
            // connection string is used; otherwise the usual one is used.
            SqlConnection cn = new SqlConnection(
                (!Parameters.OpenFormsForFoodCourt) ? CreateConnectionString() : Create_FoodCourt_Groups_ConnectionString());
            SqlCommand command = new SqlCommand();
            try
            {
                command.Connection = cn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "Pr_Change_UserId_Central";
                command.Parameters.AddWithValue("@UserIdCentral", CustomerIdCentral).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                command.Parameters.AddWithValue("@Update", Update).SqlDbType = SqlDbType.Bit;
                // Parameters of a stored procedure command are bound by name, so adding
                // @UserIdBranch last has no effect on which value it receives.
                command.Parameters.AddWithValue("@UserIdBranch", CustomerIdBrach).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // The stack trace is passed as the third logging argument, where the select
                // methods here pass an empty string.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Change_UserId_Central", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Reads central and branch users for one Type from the same database
        /// Pr_Change_UserId_Central writes to, chosen by the same flag; returns null on any
        /// exception.
        /// </summary>
        public DataTable Pr_Select_User_Central_and_branch(string Type)
        {
            SqlConnection cn = new SqlConnection(
                (!Parameters.OpenFormsForFoodCourt) ? CreateConnectionString() : Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_User_Central_and_branch";
                // Type arrives as a string and is typed Int, so a non-numeric value throws during
                // Fill and ends in the null return.
                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_User_Central_and_branch", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }
        }

        /// <summary>
        /// Reads products for the ids in ProductIds, sent as a single NVarChar value, and returns
        /// FillMethod's result.
        /// </summary>
        public DataTable Pr_Select_Products_With_ProductId(string ProductIds)
        {
            Command_SP("Pr_Select_Products_With_ProductId");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }


        /// <summary>
        /// Has three distinct outcomes: the ResId column of the first returned row as a string,
        /// null when the procedure returns no rows, and "0" when an exception occurs.
        /// </summary>
        public string Pr_CheckValidationDurationTempFactor(string TempFactorId)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_CheckValidationDurationTempFactor";
                cmd.Parameters.AddWithValue("@TempFactorId", TempFactorId).SqlDbType = SqlDbType.BigInt; 
                DataTable DT = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                // Only the first row is read. If the result lacks a ResId column, the indexer
                // throws and the catch returns "0".
                if (DT != null && DT.Rows.Count > 0)
                    return DT.Rows[0]["ResId"].ToString();

                return null;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckValidationDurationTempFactor", "", "0", "");
                return "0";
            }
            finally
            {
                cn.Close();

            }
        }


        /// <summary>
        /// UseDelete is typed Int, so it must hold an integer string; returns the table, or null on
        /// failure.
        /// </summary>
        public DataTable Pr_Select_ProductItemForSendToSnappExpress(string UseDelete)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_ProductItemForSendToSnappExpress";
                cmd.Parameters.AddWithValue("@UseDelete", UseDelete).SqlDbType = SqlDbType.Int;
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ProductItemForSendToSnappExpress", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }
        }

        /// <summary>
        /// Runs its delete procedure with no parameters and returns true once it completes, false
        /// on any exception.
        /// </summary>
        public bool Pr_Delete_SnappReasons()
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Delete_SnappReasons";
                cn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_SnappReasons", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Takes no parameters and returns the procedure's rows, or null on any exception; the
        /// accept and reject readers below follow the same shape with a different procedure name.
        /// </summary>
        public DataTable Pr_Select_PickOrdersForSendToSnappExpress()
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PickOrdersForSendToSnappExpress";
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PickOrdersForSendToSnappExpress", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }
        }

        /// <summary>
        /// Same shape as the pick list reader, differing only in the procedure it calls and the
        /// name it logs under.
        /// </summary>
        public DataTable Pr_Select_AcceptOrdersForSendToSnappExpress()
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_AcceptOrdersForSendToSnappExpress";
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_AcceptOrdersForSendToSnappExpress", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }
        }

        /// <summary>
        /// Same shape again, for the reject list; the returned table has whatever columns that
        /// procedure selects.
        /// </summary>
        public DataTable Pr_Select_RejectOrdersForSendToSnappExpress()
        {

            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_RejectOrdersForSendToSnappExpress";
                DataTable table = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(table);
                return table;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_RejectOrdersForSendToSnappExpress", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }

        }


        /// <summary>
        /// Inserts a single reason per call. ReasonCode must be a whole-number string because it is
        /// typed BigInt; returns false and logs the stack trace on failure.
        /// </summary>
        public bool Pr_Ins_SnappReasons(string ReasonCode, string ReasonTitle, string ReasonComment)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_SnappReasons";
                cmd.Parameters.AddWithValue("@ReasonCode", ReasonCode).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReasonTitle", ReasonTitle).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ReasonComment", ReasonComment).SqlDbType = SqlDbType.NVarChar;
                cn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SnappReasons", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Reads reason statuses; no parameters are added between Command_SP and FillMethod.
        /// </summary>
        public DataTable Pr_Select_SnappReasonsStatus()
        {
            Command_SP("Pr_Select_SnappReasonsStatus");
            return FillMethod();
        }

        /// <summary>
        /// Records a status for an order. OrderStatus is typed Int and StatusCode BigInt, so both
        /// strings must hold integers within those ranges.
        /// </summary>
        public bool Pr_Ins_SetStatusSnappExpressOrder(string OrderId, string OrderStatus, string StatusCode, string StatusMessage)
        {
            Command_SP("Pr_Ins_SetStatusSnappExpressOrder");
            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderStatus", OrderStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@StatusCode", StatusCode).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StatusMessage", StatusMessage).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Searches fixed assets by the given text filters plus a storage id and a group id, all
        /// passed as they come; returns the table, or null on any exception.
        /// </summary>
        public DataTable Pr_Select_FixidAsset(string CodeName, string Code, string Name, string Groups, string Serial, string Comments, string Name2, long Storage , long GroupId)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FixidAsset";
                cmd.Parameters.AddWithValue("@CodeName", CodeName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Groups", Groups).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comments", Comments).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Name2", Name2).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Storage", Storage).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FixidAsset", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();

            }

        }

        /// <summary>
        /// Deletes a fixed asset, recording Parameters.UserId as the user, and returns Execute's
        /// result.
        /// </summary>
        public bool Pr_Delete_FixidAsset(string ProductId)
        {
           // Parameters.RunScript_Type is shared state. It is set to 9 before Command_SP and
           // Execute run, but only when OpenFormsForFoodCourt is true.
           if(Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Delete_FixidAsset");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            bool Result = Execute();
            // The value is then set back to 0 whether or not it was changed above, so any value
            // held before this call is not kept.
            Parameters.RunScript_Type = 0;
            return Result;
        }
        public string Pr_InsUp_FixidAsset(DP_FixidAsst_Items DP_Item, string UserId)
        {
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            try
            {
                command.Connection = cn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "Pr_InsUp_FixidAsset";
                command.Parameters.AddWithValue("@Code", DP_Item.Code).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@ID", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@Name1", DP_Item.Name1).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@Name2", DP_Item.Name2).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@Serial", DP_Item.Serial).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@Description", DP_Item.Description).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@GroupId", DP_Item.GroupId).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@DefaultStoreID", DP_Item.DefaultStoreID).SqlDbType = SqlDbType.BigInt;
                command.Parameters.AddWithValue("@Unit", DP_Item.Unit).SqlDbType = SqlDbType.Int;
                command.Parameters.AddWithValue("@FirstCount", DP_Item.FirstCount).SqlDbType = SqlDbType.NVarChar;
                // FirstPrice is passed through Convert.ToDecimal inside the try, so a value that
                // cannot convert lands in the catch and produces "0".
                command.Parameters.AddWithValue("@FirstPrice", Convert.ToDecimal(DP_Item.FirstPrice)).SqlDbType = SqlDbType.NVarChar;
                command.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                // The output is named @Res here, not @ResId as in the settings and default-address
                // methods, and it is read by that name afterward.
                command.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                cn.Open();
                command.ExecuteNonQuery();
                string outp = command.Parameters["@Res"].Value.ToString();
                return outp;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "DBFunction-Pr_InsUp_FixidAsset", "", "0", "");
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }

    }
}
