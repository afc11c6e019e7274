/*
 * Wraps stored procedures for reports (production, cost-benefit, balance sheet, daily performance,
 * user sales), factor statuses, branch and group settings, driver print settings, person and
 * customer levels, customer addresses and user alarms. The methods use two call shapes. Most
 * writes and some reads call Command_SP, add parameters to the shared SqlCmd, then call Execute or
 * FillMethod. The other reads build their own SqlConnection and SqlDataAdapter, log any exception
 * through Application_Log and return null. Methods that add an @ResId or @Res output read it only
 * when Execute returns true; otherwise they fall back to "0" or 0. When
 * Parameters.OpenFormsForFoodCourt is on, several reads set RunScript_Type to 9, and
 * Pr_Select_UserSaleReport sets it back to 0 in its finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : global::DataAccess.DataBase
    {
        /// <summary>
        /// Returns rows from Pr_Select_ProductionAnalysis_BySell_Transaction for one product in a
        /// date range. ProductId is a string sent as BigInt, so it must hold text convertible to a
        /// 64-bit integer, for example "1042".
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis_BySell_Transaction(string ProductId, bool Shift, DateTime FromDate, DateTime ToDate)
        {
            // The food-court flag is checked before Command_SP, so RunScript_Type is already 9
            // when the command is prepared and run. When the flag is off, RunScript_Type keeps
            // whatever value it had.
            if (Parameters.OpenFormsForFoodCourt)
                global::DataAccess.Parameters.RunScript_Type = 9;

            // Command_SP has to run before the AddWithValue calls, because they append to the
            // SqlCmd it sets up for this procedure name.
            Command_SP("Pr_Select_ProductionAnalysis_BySell_Transaction");
            // AddWithValue infers a type from the value, and the SqlDbType assignment then
            // overrides it, so the string is converted to BigInt when the command runs.
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // The DataTable from FillMethod is passed straight back to the caller.
            return (FillMethod());
        }
        /// <summary>
        /// Reads from Pr_Select_Top1_ReceiptHeader with no arguments, applying the same food-court
        /// rule as the methods around it.
        /// </summary>
        public DataTable Pr_Select_Top1_ReceiptHeader()
        {
            if (Parameters.OpenFormsForFoodCourt)
                global::DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_Top1_ReceiptHeader");
            return (FillMethod());
        }
        /// <summary>
        /// A null FromDate or ToDate boxes to a null Value rather than DBNull.Value. ADO.NET then
        /// sends the parameter as DEFAULT, so the procedure's own default for it applies.
        /// </summary>
        public DataTable Pr_Select_ExistAmounts(DateTime? FromDate, DateTime? ToDate)
        {
            if (Parameters.OpenFormsForFoodCourt)
                global::DataAccess.Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_ExistAmounts");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return (FillMethod());
        }
        public string Pr_Up_FactorStatus_OnlineShopTitle(string Id, string OnlineShopTitle, string UserId)
        {
            Command_SP("Pr_Up_FactorStatus_OnlineShopTitle");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopTitle", OnlineShopTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // @ResId starts as an Int32 0, which gives the output parameter its type. The value
            // read back after a successful Execute is whatever the procedure assigned.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        public string Pr_InsUp_FactorStatus(string Id, string Code, string Title, string Comment, string UserId)
        {
            Command_SP("Pr_InsUp_FactorStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            // A null Title or Comment gives a parameter with a null Value, which ADO.NET sends as
            // DEFAULT rather than as a SQL NULL.
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        /// <summary>
        /// Deletes a factor status by id. The acting user comes from Parameters.UserId, not from an
        /// argument, and the result is only Execute's success flag.
        /// </summary>
        public bool Pr_Delete_FactorStatus(string Id)
        {
            Command_SP("Pr_Delete_FactorStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public string Pr_InsUp_SendFactorToServer(string FactorId, string FactorType, string FactorOperation)
        {
            Command_SP("Pr_InsUp_SendFactorToServer");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorOperation", FactorOperation).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        /// <summary>
        /// Opens its own connection from CreateConnectionString instead of using SqlCmd, so the
        /// shared command is left untouched. Any exception, including a failed parameter conversion
        /// or a database error, is logged under the procedure name and turned into a null return.
        /// Callers must check for null before using the table.
        /// </summary>
        public DataTable Pr_Select_InfoCostBenefitReports(int Reftype, DateTime StartDateTime, DateTime EndDateTime, bool SearchDate)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InfoCostBenefitReports";
                cmd.Parameters.AddWithValue("@Reftype", Reftype).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Fill opens the connection when it is closed and closes it again afterwards, so
                // no explicit Open is needed.
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                // Only the exception message is logged, tagged with the procedure name. The method
                // then returns null, not an empty table.
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_InfoCostBenefitReports");
                return null;
            }
            finally
            {
                // Close runs after both success and exception. Calling it on a connection that
                // Fill has already closed has no effect.
                cnn.Close();
            }
        }
        /// <summary>
        /// Returns the first balance-sheet rows for one RefType using the same pattern. Null means
        /// the call failed and was logged; an empty table means the procedure returned no rows.
        /// </summary>
        public DataTable Pr_Select_First_InfoBalanceSheet(int RefType)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_First_InfoBalanceSheet";
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_First_InfoBalanceSheet");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Same pattern as Pr_Select_First_InfoBalanceSheet but calls Pr_Select_InfoBalanceReport,
        /// with RefType again sent as Int.
        /// </summary>
        public DataTable Pr_Select_InfoBalanceReport(int RefType)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InfoBalanceReport";
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_InfoBalanceReport");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Unlike the balance-sheet reads, this sends RefType as BigInt and UserId as a string
        /// converted to BigInt. A non-numeric UserId therefore fails inside Fill, within the try
        /// block, and yields a logged null.
        /// </summary>
        public DataTable Pr_Select_InfoDailyPerfomance_Summary(int RefType, bool Shift, DateTime FromDate, DateTime ToDate, string UserId)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InfoDailyPerfomance_Summary";
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_InfoDailyPerfomance_Summary");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Lists the auto factor status rows with no parameters. Connection or procedure errors are
        /// logged and return null.
        /// </summary>
        public DataTable Pr_Select_AutoFactorStatus()
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_AutoFactorStatus";

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_AutoFactorStatus");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        public string InsUp_AutoFactorStatus(int Id, int FactorType, int FactorOperation, int FactorStatusCode, string Comments)
        {
            Command_SP("InsUp_AutoFactorStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorOperation", FactorOperation).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorStatusCode", FactorStatusCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comments", Comments).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        /// <summary>
        /// Deletes an auto factor status by Id, passing Parameters.UserId as BigInt, and returns
        /// Execute's result.
        /// </summary>
        public bool Pr_Delete_AutoFactorStatus(int Id)
        {
            Command_SP("Pr_Delete_AutoFactorStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Returns a DataSet because each result set the procedure produces becomes its own table,
        /// named Table, Table1 and so on in order. For two result sets, callers read Tables[0] and
        /// Tables[1].
        /// </summary>
        public DataSet Pr_Select_UserSaleReport(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            // With OpenFormsForFoodCourt on, this report reads through the food-court groups
            // connection string instead of the default one; no other method here switches
            // connections this way.
            SqlConnection cnn = new SqlConnection(Parameters.OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_UserSaleReport";
                cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

                DataSet dt = new DataSet();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_UserSaleReport");
                return null;
            }
            finally
            {
                // RunScript_Type returns to 0 whether the report succeeded or threw. Later calls
                // then start from 0 even if an earlier read in this class set it to 9.
                Parameters.RunScript_Type = 0;
                cnn.Close();
            }
        }
        /// <summary>
        /// Reads items for an online shop as a DataSet, one table per result set. ItemType and
        /// MethodType are Int, and OnlineShopId is a string sent as BigInt; a failure is logged and
        /// returns null.
        /// </summary>
        public DataSet Pr_Select_ItemsForSend_To_OnlineShop(int ItemType, int MethodType, string OnlineShopId)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_ItemsForSend_To_OnlineShop";
                cmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@MethodType", MethodType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;

                DataSet dt = new DataSet();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_ItemsForSend_To_OnlineShop");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        // BranchSettings =================================================
        public bool Pr_Ins_BranchSettings(string MainPersonId)
        {
            // Inserts branch settings for one main person id. The user comes from
            // global::DataAccess.Parameters.UserId, and the result is Execute's success flag.
            Command_SP("Pr_Ins_BranchSettings");
            SqlCmd.Parameters.AddWithValue("@UserId", global::DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MainPersonId", MainPersonId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        // GroupSettingItems ==============================================
        public bool Pr_Update_FoodCourt_Groups_GroupPersonIdInServer(GroupSettingItems Data, string UserId, string varcharCallCenterUser)
        {
            // Copies the fields of one GroupSettingItems object onto the command. Its GroupId
            // fills @Id. FactorType goes as TinyInt, so it must lie in 0 to 255. The two
            // customer-id filters are sent as NVarChar text, not numbers.
            Command_SP("Pr_Update_FoodCourt_Groups_GroupPersonIdInServer");
            SqlCmd.Parameters.AddWithValue("@Id", Data.GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupPersonIdInServer", Data.GroupPersonIdInServer).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SavePersonInGroupId", Data.SavePersonInGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CallCenterStatus", Data.CallCenterStatus).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", Data.FactorType).SqlDbType = SqlDbType.TinyInt;
            SqlCmd.Parameters.AddWithValue("@IsPrint", Data.IsPrint).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SendProductFromCenterToBranch", Data.SendProductFromCenterToBranch).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SendFactorToBranchForCustomerId", Data.SendFactorToBranchForCustomerId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SendFactorToBranchExceptForCustomerId", Data.SendFactorToBranchExceptForCustomerId).SqlDbType = SqlDbType.NVarChar;
            // varcharCallCenterUser and UserId come from the arguments rather than from Data or
            // Parameters, so the caller chooses which user is recorded.
            SqlCmd.Parameters.AddWithValue("@varcharCallCenterUser", varcharCallCenterUser).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        public long Pr_Seclect_CheckPersonGroupId(string SavePersonInGroupId, string GroupId)
        {
            Command_SP("Pr_Seclect_CheckPersonGroupId");
            SqlCmd.Parameters.AddWithValue("@SavePersonInGroupId", SavePersonInGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            return Execute() ? Convert.ToInt64(SqlCmd.Parameters["@Res"].Value.ToString()) : 0;
        }
        // ManageFactorDriverSettings =====================================
        public bool Pr_Ins_ManageFactorDriver_Settings(int CheckRowAfterSelect, int SaveDriverKeyOperation, int PrintTypeDriverFactors, string PrinterName, int PrinterSize)
        {
            // Saves driver factor print settings and returns Execute's success flag. There is no
            // id parameter, so which row is written is left to the procedure.
            Command_SP("Pr_Ins_ManageFactorDriver_Settings");
            // CheckRowAfterSelect is an int sent as Bit, so 0 becomes false and any other value
            // true. The saving user is Parameters.UserId, sent as Int.
            SqlCmd.Parameters.AddWithValue("@CheckRowAfterSelect", CheckRowAfterSelect).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaveDriverKeyOperation", SaveDriverKeyOperation).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintTypeDriverFactors", PrintTypeDriverFactors).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrinterName", PrinterName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Parameters.UserId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrinterSize", PrinterSize).SqlDbType = SqlDbType.Int;
            return (Execute());
        }
        public DataTable Pr_Select_ManageFactorDriver_Settings()
        {
            // Reads the saved driver settings through the shared SqlCmd. Unlike the first three
            // reads here, it does not touch RunScript_Type.
            Command_SP("Pr_Select_ManageFactorDriver_Settings");
            return (FillMethod());
        }
        // PersonLevels ==================================================
        public DataTable Pr_Select_PersonLevels()
        {
            // Lists the person levels over its own connection; a null return means a logged
            // failure.
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonLevels";

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_PersonLevels");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        public string Pr_InUp_PersonLevels(int Id, string Title, string Comment)
        {
            Command_SP("Pr_InUp_PersonLevels");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        public String Pr_Delete_CustomerLevels(string Id)
        {
            Command_SP("Pr_Delete_CustomerLevels");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // flag starts at "0" and is replaced by the @ResId text only when Execute returns
            // true, so a failed delete returns "0".
            string flag = "0";
            if (Execute())
                flag = SqlCmd.Parameters["@ResId"].Value.ToString();
            return flag;
        }
        // CustomerAddress ================================================
        public bool Pr_Delete_CustomerAddress(string Id, string UserId)
        {
            // Deletes one customer address. The acting user is the UserId argument here, not
            // Parameters.UserId.
            Command_SP("Pr_Delete_CustomerAddress");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public string Pr_InsUp_CustomerAddress(string Id, string CustomerId, string AddressGroupId, string AddressTitle, string AddressText, bool IsDefault)
        {
            Command_SP("Pr_InsUp_CustomerAddress");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AddressGroupId", AddressGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AddressTitle", AddressTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AddressText", AddressText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsDefault", IsDefault).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        public bool Pr_Update_Customers(string CustomerId, string Title, string AddressGroupId, string UserId)
        {
            Command_SP("Pr_Update_Customers");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AddressGroupId", AddressGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerAddress", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public DataTable Pr_Select_CustomerAddress(string CustomerId)
        {
            // Lists a customer's addresses over its own connection, returning null after logging
            // on any failure.
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_CustomerAddress";
                // CustomerId is sent as a 32-bit Int here, so it must fit that range. A value that
                // does not convert makes Fill throw inside the try block, which logs it and
                // returns null.
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.Int;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_Select_CustomerAddress");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        // اخطار های کاربر ====================================================
        public DataTable Pr_Select_UserAlarmReports()
        {
            // Reads the user alarm report rows through the shared SqlCmd, with no parameters.
            Command_SP("Pr_Select_UserAlarmReports");
            return (FillMethod());
        }
        public string Pr_InsUp_UserAlarmReports(DP_UserAlarmReports alarmReports)
        {
            Command_SP("Pr_InsUp_UserAlarmReports");
            SqlCmd.Parameters.AddWithValue("@Id", alarmReports.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", alarmReports.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ReportType", alarmReports.ReportType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Param1", alarmReports.Param1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param2", alarmReports.Param2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param3", alarmReports.Param3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
        /// <summary>
        /// Deletes one alarm report for the given user; Execute's flag is the result.
        /// </summary>
        public bool Pr_Delete_UserAlarmReports(string Id, string UserId)
        {
            Command_SP("Pr_Delete_UserAlarmReports");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Both UserId and ReportType are sent as NVarChar text here, unlike the BigInt user ids in
        /// most other methods, so no numeric conversion happens on the client.
        /// </summary>
        public DataTable Pr_ShowAlarmsRemindersUser(string UserId, string ReportType)
        {
            Command_SP("Pr_ShowAlarmsRemindersUser");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ReportType", ReportType).SqlDbType = SqlDbType.NVarChar;
            return (FillMethod());
        }
        /// <summary>
        /// Counts a user's alarm reminders over its own connection, with UserId as NVarChar text. A
        /// failure is logged and returns null instead of a table of counts.
        /// </summary>
        public DataTable Pr_SelectCount_AlarmReminders(string UserId)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();

            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_SelectCount_AlarmReminders";
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;

                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception EX)
            {
                Application_Log.Write_To_LogFile(EX.Message, "Pr_SelectCount_AlarmReminders");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
    }
}
