/*
 * Wraps stored procedures for invoice ("factor") logs, auto-backup settings, product price
 * management, first storage stock, accounting years, sales targets and reports, handing each
 * caller either a DataTable, a success flag or an output id as text. Two patterns are used. Some
 * methods build their own SqlConnection and a local SqlCommand, catch every exception, log it with
 * the procedure name, and return null or false. The rest call Command_SP with the procedure name,
 * add parameters to the class member SqlCmd, then call Execute, FillMethod or Run_Query. Because
 * that member is shared, those three steps must run in that order with no other call in between.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {


        /// <summary>
        /// Runs a read-only procedure filtered by invoice type and id. A failure is logged without
        /// a stack trace and returns null rather than an empty table, so callers must check for
        /// null before reading rows.
        /// </summary>
        public DataTable Pr_Select_FactorOpenByUsers(int FactorType, string FactorId)
        {
            // The connection is never opened here, because SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again when it is done.
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_FactorOpenByUsers";
                SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
                // FactorId arrives as text but is sent as BigInt, so it must hold an integer; text
                // such as "12" converts, while "abc" throws when the command runs and the method
                // returns null.
                SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter DataAdapt = new SqlDataAdapter();
                DataAdapt.SelectCommand = SqlCmd;
                DataAdapt.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorOpenByUsers", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }
        /// <summary>
        /// Inserts one log row for an invoice and reports only success or failure. It opens the
        /// connection explicitly because ExecuteNonQuery, unlike Fill, needs an open connection.
        /// </summary>
        public bool Pr_Ins_FactorLogs(FactorLog_Items Data, bool OpenFormsForFoodCourt = false)
        {
            bool result = false;
            // The optional flag picks between two connection strings, so the same log call can be
            // aimed at the food court groups database or at the regular one.
            SqlConnection SqlCon = new SqlConnection(OpenFormsForFoodCourt == true ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_FactorLogs";
                SqlCmd.Parameters.AddWithValue("@FactorType", Data.FactorType).SqlDbType = SqlDbType.Int;
                // Stored-procedure parameters bind by name, so "@FactroId" has to match the
                // procedure's parameter exactly as it is spelled here.
                SqlCmd.Parameters.AddWithValue("@FactroId", Data.FactroId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@LogUserId", Data.LogUserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@LogType", Data.LogType).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@LogRefId", Data.LogRefId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@LogComment", Data.LogComment).SqlDbType = SqlDbType.NVarChar;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // This is reached only when ExecuteNonQuery returns without throwing; the affected
                // row count is ignored, so an insert that changes zero rows still returns true.
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // Unlike the select methods, this logs the stack trace as well, and then falls
                // through to return false.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_FactorLogs", ex.StackTrace, "0", "");
            }
            finally { SqlCon.Close(); }
            return result;
        }
        /// <summary>
        /// Reads the stored auto-backup settings with no parameters. It returns null on any error
        /// and an empty table when no settings exist.
        /// </summary>
        public DataTable Pr_Select_AutoBackupService()
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_AutoBackupService";
                DataTable dt = new DataTable();
                SqlDataAdapter DataAdapt = new SqlDataAdapter();
                DataAdapt.SelectCommand = SqlCmd;
                DataAdapt.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_AutoBackupService", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }
        /// <summary>
        /// Saves the backup path plus three time slots, each paired with its own enable flag. The
        /// method returns true only if the procedure ran without an exception.
        /// </summary>
        public bool Pr_Ins_AutoBackupService(AutoBackupService Data)
        {
            bool result = false;
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_AutoBackupService";
                SqlCmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@BackupPath", Data.BackupPath).SqlDbType = SqlDbType.NVarChar;
                // Each TimeNCheck bit travels next to its TimeN value, and every time value is
                // sent even when its check flag is false.
                SqlCmd.Parameters.AddWithValue("@Time1Check", Data.Time1Check).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@Time1", Data.Time1).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@Time2Check", Data.Time2Check).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@Time2", Data.Time2).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@Time3Check", Data.Time3Check).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@Time3", Data.Time3).SqlDbType = SqlDbType.DateTime;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_AutoBackupService", ex.StackTrace, "0", "");
            }
            finally { SqlCon.Close(); }
            return result;
        }
        public string Pr_InsUp_ProductPrice_Manage(DP_InsPriceGroup dP_Ins)
        {
            Command_SP("Pr_InsUp_ProductPrice_Manage");
            SqlCmd.Parameters.AddWithValue("@Id", dP_Ins.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceType", dP_Ins.PriceType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductGroupId", dP_Ins.ProductGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", dP_Ins.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductGroupPriceId", dP_Ins.ProductGroupPriceId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ChangeType", dP_Ins.ChangeType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ChangePrecent", dP_Ins.ChangePrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ChangeAmount", dP_Ins.ChangeAmount).SqlDbType = SqlDbType.Decimal;
            // UserId is sent as NVarChar here, while the other methods in this class send user ids
            // as BigInt.
            SqlCmd.Parameters.AddWithValue("@UserId", dP_Ins.UserId).SqlDbType = SqlDbType.NVarChar;
            // The output parameter is seeded with 0, so AddWithValue types it as Int. The
            // procedure's value is only readable from SqlCmd after Execute has run.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Applies a percent and an amount change to a set of price rows identified by the Ids text
        /// in one call.
        /// </summary>
        public bool Pr_Up_ProductPrice_Manage(string Ids, string ChangePrecent, string ChangeAmount, string UserId)
        {
            Command_SP("Pr_Up_ProductPrice_Manage");
            SqlCmd.Parameters.AddWithValue("@Ids", Ids).SqlDbType = SqlDbType.NVarChar;
            // The numeric changes arrive as strings and are converted to Decimal when the command
            // runs, so they must be valid decimal text or the call fails.
            SqlCmd.Parameters.AddWithValue("@ChangePrecent", ChangePrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ChangeAmount", ChangeAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public string Pr_Change_SellPrice_ByGroupId(string GroupId, int Type, string Precent, string Amount, int RoundType, string RoundBaseAmount, string UserId)
        {
            Command_SP("Pr_Change_SellPrice_ByGroupId");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Precent", Precent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@RoundType", RoundType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RoundBaseAmount", RoundBaseAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            // The failure value here is "-1" rather than the "0" used by the other id-returning
            // methods, so callers of this method have to test for "-1".
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "-1";
        }
        /// <summary>
        /// Returns the existing price rules for a group and price-group pair. This lets a caller
        /// see what is already there before inserting another rule.
        /// </summary>
        public DataTable Pr_Select_Check_ProductPrice_Manage_ForGroupId(string ProductGroupId, string ProductGroupPriceId)
        {
            Command_SP("Pr_Select_Check_ProductPrice_Manage_ForGroupId");
            SqlCmd.Parameters.AddWithValue("@ProductGroupId", ProductGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductGroupPriceId", ProductGroupPriceId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Lists price rules for one price type, further narrowed by the SearchName text.
        /// </summary>
        public DataTable Pr_Select_ProductPrice_Manage(string PriceType, string SearchName)
        {
            Command_SP("Pr_Select_ProductPrice_Manage");
            SqlCmd.Parameters.AddWithValue("@PriceType", PriceType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchName", SearchName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Reads online shop price settings for one group and shop, using its own connection and
        /// local command.
        /// </summary>
        public DataTable Pr_Select_OnlineShow_SettingPriceGroup(string GroupId, string OnlineShopId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_OnlineShow_SettingPriceGroup";
                // Writes the connection's database name to the log on every call, before any
                // parameter is added. The name is available from the connection string even though
                // the connection is never opened.
                Application_Log.Write_To_LogFile(SqlCon.Database, "Pr_Select_OnlineShow_SettingPriceGroup", "", "0", "");
                SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter DataAdapt = new SqlDataAdapter();
                DataAdapt.SelectCommand = SqlCmd;
                DataAdapt.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineShow_SettingPriceGroup", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }
        /// <summary>
        /// Deletes one price rule by id and passes along the id of the user who made the change.
        /// </summary>
        public bool Pr_Del_ProductPrice_Manage(string Id, string UserId)
        {
            Command_SP("Pr_Del_ProductPrice_Manage");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Inserts or updates an online shop price setting. The user id is taken from the global
        /// Parameters.UserId, not from an argument.
        /// </summary>
        public bool Pr_InsUp_OnlineShow_SettingPriceGroup(long Id, int TypePercent, string PercentAmount, int TypeRound, string RoundAmount, string GroupId)
        {
            Command_SP("Pr_InsUp_OnlineShow_SettingPriceGroup");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // TypePercent and TypeRound are ints sent as Bit, so 0 maps to false and any other
            // value maps to true.
            SqlCmd.Parameters.AddWithValue("@TypePrecent", TypePercent).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@PrecentAmount", PercentAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@TypeRound", TypeRound).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@RoundAmount", RoundAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Returns the price management data with no filters applied.
        /// </summary>
        public DataTable Pr_Select_ManageProductPrice()
        {
            Command_SP("Pr_Select_ManageProductPrice");
            return FillMethod();
        }
        /// <summary>
        /// Saves two rounding rules in one call, each made of a type and a base amount.
        /// </summary>
        public bool Pr_InsUp_ProductPrice_ManageRounds(DP_InsUp_ProductPrice_ManageRounds data)
        {
            Command_SP("Pr_InsUp_ProductPrice_ManageRounds");
            SqlCmd.Parameters.AddWithValue("@RoundType1", data.RoundType1).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RoundBaseAmount1", data.RoundBaseAmount1).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@RoundType2", data.RoundType2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RoundBaseAmount2", data.RoundBaseAmount2).SqlDbType = SqlDbType.Decimal;
            return Execute();
        }
        /// <summary>
        /// Returns the opening storage rows for a single product. The ProductId text must be
        /// numeric because it is sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_ProductFirstStorages_ByProductId(string ProductId)
        {
            Command_SP("Pr_Select_ProductFirstStorages_ByProductId");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Reads the whole ProductFirstStorages table with plain SQL rather than a stored
        /// procedure. No filter is applied, so it returns every row.
        /// </summary>
        public DataTable Select_ProductFirstStorages()
        {
            string Query = @"SELECT * FROM dbo.ProductFirstStorages";
            return Run_Query(Query, false);
        }
        /// <summary>
        /// Builds the returned-purchase total report with one parameter for each filter and returns
        /// whatever FillMethod yields. Every filter is passed through unchanged, so the procedure
        /// alone decides how empty values are treated.
        /// </summary>
        public DataTable Pr_Select_BackPurchaseFactors_TotalReport(bool Shift, DateTime FromDate, DateTime ToDate,
            string FactorNamber, string UserName, string PersonGroupName, string PersonNumber, string PersonName, string PersonMobile, string PersonPhone, string PersonAddress,
            string FactorComment, string ProductGroupName, string ProductId, string ProductName, string ProductUnit, string Barcode, string StorageName, string ItemComment,
            string UserId, string PersonId, string ProductIds, string StorageId, string PurchaseFactorNumber)
        {
            Command_SP("Pr_Select_BackPurchaseFactors_TotalReport");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // The argument spelled FactorNamber feeds the parameter "@FactorNumber"; only the
            // parameter name matters for binding.
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNamber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonGroupName", PersonGroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonMobile", PersonMobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonAddress", PersonAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorComment", FactorComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroupName", ProductGroupName).SqlDbType = SqlDbType.NVarChar;
            // ProductId is sent as NVarChar in this report, while most other methods send product
            // ids as BigInt.
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductUnit", ProductUnit).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageName", StorageName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorNumber", PurchaseFactorNumber).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Writes one opening-stock row for a product and storage pair. It uses its own connection
        /// and returns true only when ExecuteNonQuery does not throw.
        /// </summary>
        public bool Pr_InsUp_ProductFirstStorages_ForMove(DP_ProductFirstStorages_ForMove Data)
        {
            // This method connects through CreateMainDBConnectionString instead of
            // CreateConnectionString, so the row lands in the database that string selects.
            SqlConnection SqlCon = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_InsUp_ProductFirstStorages_ForMove";
                SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductId", Data.ProductId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@StorageId", Data.StorageId).SqlDbType = SqlDbType.BigInt;
                // Count is sent as Float and Price as Decimal, so quantities may be fractional
                // while prices keep exact decimal precision.
                SqlCmd.Parameters.AddWithValue("@Count", Data.Count).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@Price", Data.Price).SqlDbType = SqlDbType.Decimal;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ProductFirstStorages_ForMove", "", "0", "");
                return false;
            }
            finally { SqlCon.Close(); }
        }
        /// <summary>
        /// Inserts one opening-stock row through the shared command. The IsFirst and IsLast flags
        /// are passed through to the procedure unchanged.
        /// </summary>
        public bool Pr_Ins_ProductFirstStorages(string ProductId, string StorageId, string Count, string Price, bool IsFirst, bool IsLast)
        {
            Command_SP("Pr_Ins_ProductFirstStorages");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId ).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@IsFirst", IsFirst).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@IsLast", IsLast).SqlDbType = SqlDbType.Bit;
            return Execute();
        }

        /// <summary>
        /// Returns the list of accounting years with no filters.
        /// </summary>
        public DataTable Pr_Select_AccYears()
        {
            Command_SP("Pr_Select_AccYears");
            return FillMethod();
        }
        /// <summary>
        /// Creates the next accounting year from a start date, an end-date mode and a data-move
        /// mode, and reports success as a bool.
        /// </summary>
        public bool Pr_Ins_AccYears(string SaveUserId, string Title, DateTime NextYearStartDate, string Comment, int EndDateType, DateTime? EndDate, int MoveDataType)
        {
            bool result = false;        
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_AccYears";
                // The timeout is raised to 600 seconds instead of the default 30, because this
                // procedure is given far longer to finish than the others.
                SqlCmd.CommandTimeout = 600;
                SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@StartDate", NextYearStartDate).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@EndDateType", EndDateType).SqlDbType = SqlDbType.Int;
                // EndDate is nullable; a null goes as DBNull. EndDateType is sent alongside it.
                SqlCmd.Parameters.AddWithValue("@EndDate", (object)EndDate ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@MoveDataType", MoveDataType).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false ;
                // A timeout or any other failure is logged with its stack trace, and the method
                // then returns false.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_AccYears", ex.StackTrace, "0", "");
            }
            finally { SqlCon.Close(); }
            return result;
        }

        /// <summary>
        /// Supplies the rows for the login selection list and takes no parameters.
        /// </summary>
        public DataTable Pr_Select_Items_ForLoginCombo()
        {
            Command_SP("Pr_Select_Items_ForLoginCombo");
            return FillMethod();
        }
        /// <summary>
        /// Returns accounting year and branch items from whichever database the global food court
        /// flag selects. Any error makes it return null.
        /// </summary>
        public DataTable Pr_Select_Items_AccYearBranch()
        {
            // Unlike Pr_Ins_FactorLogs, which takes the flag as an argument, this reads
            // Parameters.OpenFormsForFoodCourt at call time.
            SqlConnection SqlCon = new SqlConnection(Parameters.OpenFormsForFoodCourt == true ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Items_AccYearBranch";
                DataTable dt = new DataTable();
                SqlDataAdapter DataAdapt = new SqlDataAdapter();
                DataAdapt.SelectCommand = SqlCmd;
                DataAdapt.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Items_AccYearBranch", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }
        /// <summary>
        /// Adds one product to the online scale keys for the given scale type.
        /// </summary>
        public bool Pr_Ins_Product_To_OnlineScale_BoothScaleKeys(int ScaleType, string ProductId)
        {
            Command_SP("Pr_Ins_Product_To_OnlineScale_BoothScaleKeys");
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Inserts or updates a sales target for a reference type and id over a date range. It
        /// returns the new or existing id as text, or "0" on failure.
        /// </summary>
        public string Pr_InsUp_SalesTargeting(SalesTargetingItems Data)
        {
            // In food court mode, the global RunScript_Type is set to None before the command is
            // built and is not restored afterwards, so every later call sees None as well.
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = (int)RunScriptType.None;
            Command_SP("Pr_InsUp_SalesTargeting");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", Data.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", Data.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", Data.FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", Data.ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SalesAmount", Data.SalesAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LogComment", Data.LogComment).SqlDbType = SqlDbType.NVarChar;
            // As in Pr_InsUp_ProductPrice_Manage, @ResId starts as an Int output seeded with 0 and
            // is read only after a successful Execute.
            SqlCmd.Parameters.AddWithValue("@ResId", 0 ).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Lists sales targets in a date range, filtered by reference type, reference text and
        /// comment. In food court mode it changes RunScript_Type the same way as the save method.
        /// </summary>
        public DataTable Pr_Select_SalesTargeting(DateTime FromDate, DateTime ToDate, int RefType, string RefText, string Comment)
        {
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = (int)RunScriptType.None;
            Command_SP("Pr_Select_SalesTargeting");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefText", RefText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Deletes one sales target and records the user and comment with the deletion. Unlike the
        /// save and select methods, it does not touch RunScript_Type.
        /// </summary>
        public bool Pr_Delete_SalesTargeting(string Id, string UserId, string Comment)
        {
            Command_SP("Pr_Delete_SalesTargeting");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Returns the production analysis totals by sales for a date range, filtered by code, name
        /// and group text. In food court mode it first sets RunScript_Type to None and leaves it
        /// that way.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis_BySell_Total(bool Shift, DateTime FromDate, DateTime ToDate, string CodeName, string Code, string Name, string Group)
        {
            if(Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = (int)RunScriptType.None;
            Command_SP("Pr_Select_ProductionAnalysis_BySell_Total");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CodeName", CodeName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Group", Group).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

    }
}
