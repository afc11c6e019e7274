/*
 * Wraps stored procedures for store handling records and their items, storages, store and app
 * settings, invoice rounding, and invoice data for mobile. Almost every method calls Command_SP to
 * prepare the inherited SqlCmd, adds typed parameters, and returns either the bool from Execute or
 * the DataTable from FillMethod. The check and insert-or-update methods declare an @ResId output
 * parameter and read it as a string only after Execute succeeds; on failure they return "0" or
 * "-1", depending on the method. Pr_Check_Ins_StoreHandling, Pr_InsUp_StoreHandling and
 * Pr_Remove_UnUsed_StoreHandlingItems share a TempId key. Pr_Select_FactorInfo_ForMobile alone
 * uses its own connection and command, logs exceptions and returns null.
 */
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region StoreHandling
        public DataTable Pr_Select_StoreHandlings(DateTime FromDate, DateTime ToDate,
            string Number, string Username, string SellFactorNumber, string PurchaseFactorNumber, string Comment)
        {
            // Command_SP runs before any parameter is added, because the parameters attach to the
            // command it prepares.
            Command_SP("Pr_Select_StoreHandlings");

            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // Number, SellFactorNumber and PurchaseFactorNumber are filters passed as text but
            // typed BigInt, so each must hold a whole number when the command runs.
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SellFactorNumber", SellFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorNumber", PurchaseFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        public DataTable Pr_Select_Product_ForStoreHandling(string StoreHandlingId, string StorageId, DateTime ToDate)
        {
            Command_SP("Pr_Select_Product_ForStoreHandling");

            // Both ids arrive as text and are converted to BigInt, while ToDate is passed through
            // as a DateTime.
            SqlCmd.Parameters.AddWithValue("@StoreHandlingId", StoreHandlingId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Returns the highest stored number, or 0 when the result is null, empty or a NULL
        /// MaxNumber, so a caller adding 1 starts at 1.
        /// </summary>
        public long Pr_Select_Max_StoreHadling_Number()
        {
            Command_SP("Pr_Select_Max_StoreHadling_Number");

            DataTable dt = FillMethod();
            // The checks run in order and short-circuit. A null table, zero rows or a NULL
            // MaxNumber each return 0 before any missing row or column is indexed.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0]["MaxNumber"] == DBNull.Value) return 0;
            // Going through ToString and Convert.ToInt64 works for int and bigint columns alike,
            // so a MaxNumber of 57 returns 57. A fractional value such as 57.5 would make ToInt64
            // throw instead.
            return Convert.ToInt64(dt.Rows[0]["MaxNumber"].ToString());
        }

        public string Pr_Check_Ins_StoreHandling(string TempId, string Id, string Number)
        {
            Command_SP("Pr_Check_Ins_StoreHandling");

            SqlCmd.Parameters.AddWithValue("@TempId", TempId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            // The 0 only creates @ResId with an Int type. Its output value is meaningful only
            // after Execute has run.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // Failure here returns "0", not the "-1" used by Pr_InsUp_TableColumn, so callers must
            // test for the marker this method uses.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public bool Pr_Remove_UnUsed_StoreHandlingItems(string TempId)
        {
            Command_SP("Pr_Remove_UnUsed_StoreHandlingItems");

            // The same TempId value is used by the check and insert-or-update calls, which ties
            // these three procedures to one key.
            SqlCmd.Parameters.AddWithValue("@TempId", TempId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public string Pr_InsUp_StoreHandling(StoreHandling Data, string TempId)
        {
            Command_SP("Pr_InsUp_StoreHandling");

            SqlCmd.Parameters.AddWithValue("@TempId", TempId).SqlDbType = SqlDbType.BigInt;
            // Every field comes from the StoreHandling object except TempId, which is passed
            // separately.
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Data.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveDate", Data.SaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SellFactorId", Data.SellFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorId", Data.PurchaseFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", Data.StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            // ExtraAmount and KasrAmount go as Decimal, and each has its own pair of an Int
            // account type and a BigInt account id.
            SqlCmd.Parameters.AddWithValue("@ExtraAmount", Data.ExtraAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@KasrAmount", Data.KasrAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ExtraAccountType", Data.ExtraAccountType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ExtraAccountId", Data.ExtraAccountId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@KasrAccountType", Data.KasrAccountType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@KasrAccountId", Data.KasrAccountId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // On success this returns the @ResId the procedure assigned, as a string. On failure
            // it returns "0"; a NULL output becomes an empty string.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public bool Pr_Ins_StoreHandlingItem(StoreHandlingItems Data)
        {
            Command_SP("Pr_Ins_StoreHandlingItem");

            // Each item is inserted by its own call and carries its StoreHandlingId. StoreCount,
            // SystemCount and OnePrice are sent as Decimal, so fractional quantities and prices
            // pass through unchanged.
            SqlCmd.Parameters.AddWithValue("@StoreHandlingId", Data.StoreHandlingId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", Data.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StoreCount", Data.StoreCount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@SystemCount", Data.SystemCount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemComment", Data.ItemComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OnePrice", Data.OnePrice).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@PriceType", Data.PriceType).SqlDbType = SqlDbType.Int;

            return Execute();
        }



        public DataTable Pr_Select_StoreHandling_Android()
        {
            // No parameters are added, so the procedure alone decides which rows come back.
            Command_SP("Pr_Select_StoreHandling_Android");

            return FillMethod();
        }

        public DataTable Pr_Select_StoreHandlingItems_Android(string StoreHandling_AndroidId)
        {
            Command_SP("Pr_Select_StoreHandlingItems_Android");

            // The Android record id arrives as text and is converted to BigInt.
            SqlCmd.Parameters.AddWithValue("@StoreHandling_AndroidId", StoreHandling_AndroidId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public bool Pr_Delete_StoreHandling_Android(string Id, string UserId)
        {
            Command_SP("Pr_Delete_StoreHandling_Android");

            // Both Id and UserId are sent, the same pattern used by the other delete wrappers in
            // this class.
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public DataTable Pr_Select_StoreHandling_Info(string Id)
        {
            Command_SP("Pr_Select_StoreHandling_Info");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public DataTable Pr_SelectProducts_For_StoreHandling_Factors(
            string StoreHandlingId, int Type)
        {
            Command_SP("Pr_SelectProducts_For_StoreHandling_Factors");

            SqlCmd.Parameters.AddWithValue("@StoreHandlingId", StoreHandlingId).SqlDbType = SqlDbType.BigInt;
            // Type is a plain Int chosen by the caller; this method gives its values no meaning of
            // its own.
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        public bool Pr_Update_FactorIds_StoreHandling(string StoreHandlingId,
            string PurchaseFactorId, string SellFactorId)
        {
            Command_SP("Pr_Update_FactorIds_StoreHandling");

            // All three ids are text that must convert to BigInt when the command runs.
            SqlCmd.Parameters.AddWithValue("@StoreHandlingId", StoreHandlingId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorId", PurchaseFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SellFactorId", SellFactorId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Delete_StoreHandling(string Id, string UserId)
        {
            Command_SP("Pr_Delete_StoreHandling");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        #endregion

        #region Storage
        public DataTable Pr_Select_StorageId_Refrences(string StorageId)
        {
            Command_SP("Pr_Select_StorageId_Refrences");

            // StorageId is the only filter and is converted from text to BigInt.
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public bool Pr_Delete_Storage(string Id, string UserId)
        {
            Command_SP("Pr_Delete_Storage");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            // UserId is sent along with the storage id, as in the other delete and change
            // wrappers.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public bool Pr_Change_Default_Storage(string Id, string UserId)
        {
            Command_SP("Pr_Change_Default_Storage");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            // Only the chosen storage id and the user are sent.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        #endregion

        #region Store_Setting
        public string Pr_DeleteFactors_Check_StoreHandlingFactors(string Id, int Type)
        {
            Command_SP("Pr_DeleteFactors_Check_StoreHandlingFactors");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            // @ResId is read back only after Execute succeeds. On failure this method returns
            // "-1", unlike the "0" returned by the store handling methods.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "-1";
        }

        public bool Pr_InsUp_Store_Setting(DP_StoreSettingItems DP_Items, string UserId)
        {
            Command_SP("Pr_InsUp_Store_Setting");

            // Settings come from DP_Items, while UserId is passed separately. The two default
            // prices are BigInt, the alarm and end-shift flags are Bit, and UseStorageForDefault,
            // CheckProductCountStorage and EditFactorAnalysis are Int.
            SqlCmd.Parameters.AddWithValue("@UseDefaultPriceForStoreHandlingPurchaseFactor", DP_Items.UseDefaultPriceForStoreHandlingPurchaseFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UseDefaultPriceForStoreHandlingSellFactor", DP_Items.UseDefaultPriceForStoreHandlingSellFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DefaultPriceForStoreHandlingPurchaseFactor", DP_Items.DefaultPriceForStoreHandlingPurchaseFactor).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DefaultPriceForStoreHandlingSellFactor", DP_Items.DefaultPriceForStoreHandlingSellFactor).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AlarmRemainCount", DP_Items.AlarmRemainCount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AlarmFinishCount", DP_Items.AlarmFinishCount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@EndShiftResetOnlySalesProductRemain", DP_Items.EndShiftResetOnlySalesProductRemain).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UseStorageForDefault", DP_Items.UseStorageForDefault).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckProductCountStorage", DP_Items.CheckProductCountStorage).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@EditFactorAnalysis", DP_Items.EditFactorAnalysis).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        public DataTable Pr_Select_Store_Setting()
        {
            // No parameters are added; the procedure returns the stored settings as a table.
            Command_SP("Pr_Select_Store_Setting");

            return FillMethod();
        }

        public DataTable Pr_Select_AmountSetting_ForUser(string UserId)
        {
            Command_SP("Pr_Select_AmountSetting_ForUser");

            // UserId is text converted to BigInt.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public DataTable Pr_Select_Counts_ForMove(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_Counts_ForMove");

            // Both ends of the range are sent as full DateTime values, without any adjustment in
            // this method.
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        public bool Pr_InsUp_AndroidAppSetting(bool UseAndroidApp, string SystemId, string UserId, string SettingText, string BankId)
        {
            Command_SP("Pr_InsUp_AndroidAppSetting");

            // SystemId, UserId and BankId are text converted to BigInt, and SettingText goes as
            // NVarChar.
            SqlCmd.Parameters.AddWithValue("@UseAndroidApp", UseAndroidApp).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SettingText", SettingText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public DataTable Pr_Select_AndroidAppSetting()
        {
            Command_SP("Pr_Select_AndroidAppSetting");

            return FillMethod();
        }

        public DataTable Pr_Select_QuickPaymentSettings()
        {
            Command_SP("Pr_Select_QuickPaymentSettings");

            return FillMethod();
        }

        public DataTable Pr_Check_Scale_AndroidKiosk_Settings()
        {
            Command_SP("Pr_Check_Scale_AndroidKiosk_Settings");

            return FillMethod();
        }
        #endregion

        public bool Pr_InsUp_FactorAmount_RoundSetting(bool RoundToDown, bool RoundToUp, string RoundBaseAmount)
        {
            Command_SP("Pr_InsUp_FactorAmount_RoundSetting");

            SqlCmd.Parameters.AddWithValue("@RoundToDown", RoundToDown).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@RoundToUp", RoundToUp).SqlDbType = SqlDbType.Bit;
            // RoundBaseAmount is text converted to BigInt. The two rounding flags are passed
            // independently as Bit.
            SqlCmd.Parameters.AddWithValue("@RoundBaseAmount", RoundBaseAmount).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }


        public DataTable Pr_Select_FactorInfo_ForMobile(string FactorId, string UserId , int OpenUserMessage)
        {
            // This method builds its own connection and command, which hide the inherited SqlCmd.
            // CommandTimeout stays at the SqlCommand default of 30 seconds, unlike the 500 used in
            // the person search.
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_FactorInfo_ForMobile";

                SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@OpenUserMessage", OpenUserMessage).SqlDbType = SqlDbType.Int;

                DataTable dtResult = new DataTable();
                SqlDataAdapter SqlDa = new SqlDataAdapter();
                SqlDa.SelectCommand = SqlCmd;
                // Fill opens the closed connection and closes it again itself, and the Close in
                // finally covers an interrupted fill.
                SqlDa.Fill(dtResult);

                return dtResult;
            }
            catch (Exception Exp)
            {
                // Application_Log is named with its namespace because this file has no using
                // directive for LorveVik. Callers receive null on any failure.
                LorveVik.Application_Log.Write_To_LogFile(Exp.Message, "Pr_Select_FactorInfo_ForMobile", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }

        public DataTable Pr_Select_FactorItems_ForMobile(string FactorId)
        {
            Command_SP("Pr_Select_FactorItems_ForMobile");

            // Unlike the info query above, the items go through the shared Command_SP and
            // FillMethod path.
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

    }
}
