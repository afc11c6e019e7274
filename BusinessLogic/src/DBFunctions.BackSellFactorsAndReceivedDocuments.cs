/*
 * Calls stored procedures and scalar SQL functions for pay/get documents, back-sell factors and
 * their items, received documents, POS devices, driver amounts, customer-club grants and cheque
 * checks, returning DataTables, success flags or ids as strings. Most methods follow one order:
 * Command_SP names the procedure on the SqlCmd inherited from DataBase, parameters are added to
 * that shared command, then FillMethod or Execute runs it. Four methods in the received-document
 * region instead build their own connection and command, write failures to the application log and
 * close the connection in finally. The back-sell save methods set the shared
 * Parameters.RunScript_Type for the call and reset it to 0 afterwards. Ids and next numbers come
 * back as strings, with "0" or "1" as fallbacks.
 */
using System;
using System.Data;
using DataAccess;
using DataAccess.DataProviders;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region PayGet

        /// <summary>
        /// Filters pay/get documents by type, user, text fields and a date range. UserId arrives as
        /// a string but is bound as BigInt, so the provider converts it only when the command runs,
        /// and a non-numeric value fails at that point.
        /// </summary>
        public DataTable Pr_Select_PayGetDocuments(Int32 DocType, String UserId, String Number, String ByName, String Username, String RefText, String Comment, DateTime FromDate, DateTime ToDate)
        {
            // Command_SP has to come first, because the parameters below are added to the
            // inherited SqlCmd that it sets up for this procedure.
            Command_SP("Pr_Select_PayGetDocuments");
            SqlCmd.Parameters.AddWithValue("@DocType", DocType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ByName", ByName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RefText", RefText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = System.Data.SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Returns the next document number for one DocType as a string. The query takes the
        /// highest existing Number for that type and adds one. With no rows MAX is NULL and ISNULL
        /// turns it into 0, so the first number is 1. Example: existing numbers 7 and 41 give "42".
        /// An empty result or any exception also yields "1".
        /// </summary>
        public String Get_MaxPlus_PayGetDocuments_Number(Int32 DocType)
        {
            try
            {
                // Numbers are counted per DocType, so each type keeps its own sequence.
                String B_Q = "SELECT (ISNULL(MAX(Number), 0)+1) NextId FROM dbo.PayGetDocuments WHERE DocType=" + DocType.ToString();
                DataTable DT_Cl = Run_Query(B_Q, false);
                if (DT_Cl == null || DT_Cl.Rows.Count == 0) { return "1"; }
                // Parsing through Int64 returns plain integer text. A value that is not an integer
                // throws, lands in the catch and gives "1".
                return Convert.ToInt64(DT_Cl.Rows[0]["NextId"].ToString()).ToString();
            }
            catch { return "1"; }
        }

        #endregion

        /// <summary>
        /// Loads one hall reservation's details; the Id string is bound as BigInt.
        /// </summary>
        public DataTable Pr_Select_ReservationHall_Info(String Id)
        {
            Command_SP("Pr_Select_ReservationHall_Info");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Product profit report filtered by date mode, date range, text fields and storage.
        /// SearchDate is passed through unchanged and its meaning lies in the procedure. ProductId
        /// is bound as NVarChar while StorageId is BigInt, so only StorageId has to be numeric
        /// text.
        /// </summary>
        public DataTable Pr_Select_ProductProfit(Int32 SearchDate, DateTime FromDate, DateTime ToDate, String SearchText, String ProductId, String ProductName, String ProductGroup, String StorageId)
        {
            Command_SP("Pr_Select_ProductProfit");
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Passes every field of the search object to the report procedure. Numeric flags go
        /// through as Int or SmallInt. Each string field is replaced by "" when null, because
        /// SqlClient leaves out a parameter whose value is null rather than DBNull, and the
        /// procedure would then see it as not supplied.
        /// </summary>
        public DataTable Pr_Select_Products_ForReportCreator(ProductCreatorReportSearch Data)
        {
            Command_SP("Pr_Select_Products_ForReportCreator");
            SqlCmd.Parameters.AddWithValue("@ShowType", Data.ShowType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ExpireDate", Data.ExpireDate).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DefaultUnit", Data.DefaultUnit).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Unit", Data.Unit).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Unit2", Data.Unit2).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductType", Data.ProductType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@IgnoreStock", Data.IgnoreStock).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AllowNegative", Data.AllowNegative).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Discount", Data.Discount).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Tax", Data.Tax).SqlDbType = System.Data.SqlDbType.SmallInt;
            SqlCmd.Parameters.AddWithValue("@PackagingCost", Data.PackagingCost).SqlDbType = System.Data.SqlDbType.SmallInt;
            SqlCmd.Parameters.AddWithValue("@SellPrice2", Data.SellPrice2).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@WithSalesman", Data.WithSalesman).SqlDbType = System.Data.SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@ProductId", Data.ProductId == null ? "" : Data.ProductId).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", Data.GroupName == null ? "" : Data.GroupName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", Data.ProductName == null ? "" : Data.ProductName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName2", Data.ProductName2 == null ? "" : Data.ProductName2).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductTypeText", Data.ProductTypeText == null ? "" : Data.ProductTypeText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UnitText", Data.UnitText == null ? "" : Data.UnitText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Unit2Text", Data.Unit2Text == null ? "" : Data.Unit2Text).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DefaultUnitText", Data.DefaultUnitText == null ? "" : Data.DefaultUnitText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Data.Barcode == null ? "" : Data.Barcode).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Unit2Barcode", Data.Unit2Barcode == null ? "" : Data.Unit2Barcode).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AllowNegativeText", Data.AllowNegativeText == null ? "" : Data.AllowNegativeText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StockStatus", Data.StockStatus == null ? "" : Data.StockStatus).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@WithSalesmanText", Data.WithSalesmanText == null ? "" : Data.WithSalesmanText).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment == null ? "" : Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductTags", Data.ProductTags == null ? "" : Data.ProductTags).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PriceGroup", Data.PriceGroup).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TagType", Data.TagType).SqlDbType = System.Data.SqlDbType.Int;
            return FillMethod();
        }

        #region BackSellFactor

        public String Pr_InsUp_BackSellFactor(String Id, String Number, String UserId, DateTime Date, String FactorId, String PersonId, String PersonName, String PersonPhone, String PersonAddress, String TotalAmount, String TaxAmount, String DiscountAmount, String FinalAmount, String PackNumer, String Comment, Int32 RunScript_Type)
        {
            // Set ahead of building the command. The finally below restores 0 once execution has
            // been attempted.
            Parameters.RunScript_Type = RunScript_Type;
            Command_SP("Pr_InsUp_BackSellFactor");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = System.Data.SqlDbType.NVarChar;
            // Commas are removed from the address text as well as from the amounts below.
            SqlCmd.Parameters.AddWithValue("@PersonAddress", PersonAddress.Replace(",","")).SqlDbType = System.Data.SqlDbType.NVarChar;
            // Amounts may arrive with thousands separators. Stripping commas turns "1,250,000"
            // into "1250000", so the BigInt conversion at execution can succeed. Amount strings
            // must not be null, since Replace is called on them before the try.
            SqlCmd.Parameters.AddWithValue("@TotalAmount", TotalAmount.Replace(",", "")).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaxAmount", TaxAmount.Replace(",", "")).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DiscountAmount.Replace(",", "")).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", FinalAmount.Replace(",", "")).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumer).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            // Output parameter through which the procedure hands back its result id; the initial
            // value 0 only fixes the parameter's type.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
            try
            {
                // The id is read only after a successful Execute. On failure the caller gets "0",
                // so "0" also serves as the failure signal.
                if (Execute()) { return SqlCmd.Parameters["@ResId"].Value.ToString(); } else { return "0"; }
            }
            catch { return "0"; }
            finally { DataAccess.Parameters.RunScript_Type = 0; }
        }

        /// <summary>
        /// Adds one item line to a back-sell factor, trying the same command up to three times. If
        /// all three attempts fail, the line is recorded through Pr_Ins_ErrorInSave_Items with its
        /// computed amount and false is returned. Any exception, including count or amount text
        /// that cannot be parsed, also returns false. RunScript_Type is reset to 0 in finally.
        /// </summary>
        public Boolean Pr_Ins_BackSellFactorItem(String BackSellFactorId, String ProductId, String ProductName, String ProductCount, String ProductAmount, String TaxPrecent, String DiscountPrecent, String Comment, String ItemComment, String StorageId, Int32 RunScript_Type)
        {
            Parameters.RunScript_Type = RunScript_Type;
            try
            {
                Command_SP("Pr_Ins_BackSellFactorItem");
                SqlCmd.Parameters.AddWithValue("@BackSellFactorId", BackSellFactorId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = System.Data.SqlDbType.NVarChar;
                // ProductCount and the two percentages are bound as Float, so fractional text such
                // as "2.5" is accepted. ProductAmount is BigInt and must be whole-number text.
                SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = System.Data.SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@ProductAmount", ProductAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@TaxPrecent", TaxPrecent).SqlDbType = System.Data.SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = System.Data.SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = System.Data.SqlDbType.BigInt;

                // Each pass reuses the command already built above. The loop returns on the first
                // success; otherwise it stops after the third failed Execute.
                Int32 TryNo = 0;
                while (TryNo < 3)
                {
                    TryNo++;
                    if (Execute()) { return true; }
                }

                // Reaching this point means all three attempts failed, because a success returns
                // from inside the loop.
                if (TryNo >= 3)
                {
                    // Line amount is count times unit amount, rounded half away from zero.
                    // Example: count "1.5" and amount "333" give 499.5, which rounds to 500.
                    Int64 Amount = (Int64)Math.Round(Convert.ToDecimal((float.Parse(ProductCount) * float.Parse(ProductAmount))), MidpointRounding.AwayFromZero);
                    // Records the failed line with the shared Parameters.ErrorMessage_Ocuured
                    // text, the original item values and the computed amount; "1" and "0" are
                    // passed as fixed values.
                    Pr_Ins_ErrorInSave_Items(Parameters.ErrorMessage_Ocuured, 1, BackSellFactorId, ProductId, ProductName, ProductCount, ProductAmount, Amount.ToString(), DiscountPrecent, TaxPrecent, "0", ItemComment);
                }
                return false;
            }
            catch { return false; }
            finally { DataAccess.Parameters.RunScript_Type = 0; }
        }

        /// <summary>
        /// Lists back-sell factors for a user and date range, with Number, Username, PersonName and
        /// Comment as text filters. Number is bound as NVarChar here, unlike the BigInt Number used
        /// when saving.
        /// </summary>
        public DataTable Pr_Select_BackSellFactors(String UserId, DateTime FromDate, DateTime ToDate, String Number, String Username, String PersonName, String Comment)
        {
            Command_SP("Pr_Select_BackSellFactors");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Deletes a factor, with RemoveAccDocs passed as a bit flag. The acting user comes from
        /// the shared DataAccess.Parameters.UserId rather than from an argument, so the current
        /// user id must already be set there.
        /// </summary>
        public Boolean Pr_Delete_BackSellFactor(String FactorId, Boolean RemoveAccDocs)
        {
            Command_SP("Pr_Delete_BackSellFactor");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = System.Data.SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Returns every table row the procedure produces for one factor id.
        /// </summary>
        public DataTable Pr_Select_BackSellFactor_AllInfo(String FactorId)
        {
            Command_SP("Pr_Select_BackSellFactor_AllInfo");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Looks up a factor by number and date. Date is a string bound as DateTime, so it must be
        /// text the provider can convert to a date when the command runs.
        /// </summary>
        public DataTable Pr_Select_BackSellFactor_ByNumberDate(String Number, String Date)
        {
            Command_SP("Pr_Select_BackSellFactor_ByNumberDate");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = System.Data.SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Item rows of one factor, as the print procedure returns them.
        /// </summary>
        public DataTable Pr_Select_BackSellFactorItems_ForPrint(String FactorId)
        {
            Command_SP("Pr_Select_BackSellFactorItems_ForPrint");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        #endregion

        #region Pos

        /// <summary>
        /// POS devices listed for one system id.
        /// </summary>
        public DataTable Pr_Select_System_PosDevices(String SystemId)
        {
            Command_SP("Pr_Select_System_PosDevices");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        #endregion

        #region FactorSend

        /// <summary>
        /// Stores the driver amount setting for a user. AmountForDriver is bound as Int, so it must
        /// be whole-number text within the Int32 range.
        /// </summary>
        public Boolean Pr_Ins_FactorDriveAmountSetting(String UserId, String AmountForDriver)
        {
            Command_SP("Pr_Ins_FactorDriveAmountSetting");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AmountForDriver", AmountForDriver).SqlDbType = System.Data.SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// Reads the stored driver amount settings; it takes no parameters.
        /// </summary>
        public DataTable Pr_Select_FactorDriveAmountSetting()
        {
            Command_SP("Pr_Select_FactorDriveAmountSetting");
            return FillMethod();
        }

        #endregion

        #region customerClub
        /// <summary>
        /// Asks the procedure whether a cheque operation is allowed for the given ChequeType and
        /// ChequeuId. The verdict comes back in the returned table's contents, not as a boolean.
        /// </summary>
        public DataTable Pr_Allow_Cheque_Operation(Int32 ChequeType, String ChequeuId)
        {
            Command_SP("Pr_Allow_Cheque_Operation");
            SqlCmd.Parameters.AddWithValue("@ChequeType", ChequeType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ChequeuId", ChequeuId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Saves the two customer-club grant values, both bound as BigInt, under the current user
        /// from DataAccess.Parameters.UserId.
        /// </summary>
        public Boolean Pr_InsUP_GrantBirthdate_Married_CustomerClub(String GrantBirthDate, String GrantMarriage)
        {
            Command_SP("Pr_InsUP_GrantBirthdate_Married_CustomerClub");
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GrantBirthDate", GrantBirthDate).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GrantMarriage", GrantMarriage).SqlDbType = System.Data.SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads back the stored grant values.
        /// </summary>
        public DataTable Pr_Select_GrantBirthDateAndMarriageCustomerClub()
        {
            Command_SP("Pr_Select_GrantBirthDateAndMarriageCustomerClub");
            return FillMethod();
        }

        #endregion

        #region Cheque
        /// <summary>
        /// Same call shape as Pr_Allow_Cheque_Operation but runs Pr_Allow_UpdateCheque, and the
        /// answer is likewise a table for the caller to read.
        /// </summary>
        public DataTable Pr_Allow_UpdateCheque(Int32 ChequeType, String ChequeuId)
        {
            Command_SP("Pr_Allow_UpdateCheque");
            SqlCmd.Parameters.AddWithValue("@ChequeType", ChequeType).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ChequeuId", ChequeuId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region ReceivedDocument

        /// <summary>
        /// Total paid against one reference, returned as integer text. RefId is parsed to Int64
        /// first: non-numeric text returns "0" without touching the database, and only the parsed
        /// value is written into the query. An empty result also gives "0".
        /// </summary>
        public String Fn_Get_TotalPayAmounts_ByRefId(Int32 RefType, String RefId)
        {
            Int64 RefIdValue;
            if (!Int64.TryParse(RefId, out RefIdValue)) { return "0"; }
            // For RefType 2 and RefId "1005" this builds "SELECT
            // dbo.Fn_Get_TotalPayAmounts_ByRefId(2, 1005) AS TotalPayments".
            String B_Q = "SELECT dbo.Fn_Get_TotalPayAmounts_ByRefId(" + RefType.ToString() + ", " + RefIdValue.ToString() + ") AS TotalPayments";
            DataTable DT_Cl = Run_Query(B_Q, false);
            if (DT_Cl == null || DT_Cl.Rows.Count == 0) { return "0"; } else { return Convert.ToInt64(DT_Cl.Rows[0]["TotalPayments"].ToString()).ToString(); }
        }

        /// <summary>
        /// Next received-document number from the database function, as integer text; "0" when no
        /// row comes back.
        /// </summary>
        public String Fn_Get_ReceivedDocuments_NextNumber()
        {
            String B_Q = "SELECT dbo.Fn_Get_ReceivedDocuments_NextNumber() AS NextNumber";
            DataTable DT_Cl = Run_Query(B_Q, false);
            if (DT_Cl == null || DT_Cl.Rows.Count == 0) { return "0"; } else { return Convert.ToInt64(DT_Cl.Rows[0]["NextNumber"].ToString()).ToString(); }
        }

        /// <summary>
        /// Runs on its own connection and a local command instead of the inherited SqlCmd, so it
        /// leaves the shared command state untouched. Errors are written to the application log
        /// under the procedure name and the method returns null, so callers must check for null
        /// before reading rows.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocumentInfo(Int32 RefType, String RefId)
        {
            SqlConnection SqlCo = new SqlConnection(CreateConnectionString());
            // This local SqlCmd hides the inherited field of the same name for the rest of the
            // method.
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCo;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_ReceivedDocumentInfo";
                SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = System.Data.SqlDbType.BigInt;
                DataTable DT_Adp = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = SqlCmd;
                // Fill opens the closed connection itself and closes it again afterwards; the
                // Close in finally covers the error path.
                SqlDA.Fill(DT_Adp);
                return DT_Adp;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ReceivedDocumentInfo", "", "0", "");
                return null;
            }
            finally { SqlCo.Close(); }
        }

        public DataTable Pr_Select_CountFactorPurchase_For_Orders(String RefId)
        {
            SqlConnection SqlCo = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCo;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_CountFactorPurchase_For_Orders";
                SqlCmd.Parameters.AddWithValue("@FactorId", RefId).SqlDbType = System.Data.SqlDbType.BigInt;
                DataTable DT_Adp = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = SqlCmd;
                SqlDA.Fill(DT_Adp);
                return DT_Adp;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CountFactorPurchase_For_Orders", "", "0", "");
                return null;
            }
            finally { SqlCo.Close(); }
        }

        /// <summary>
        /// Received-document data for printing, fetched by id through the shared command.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocumentsInfo_ForPrint(String Id)
        {
            Command_SP("Pr_Select_ReceivedDocumentsInfo_ForPrint");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Item rows that belong to one received document.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocumentItem_ForReceivedDocumentId(String ReceivedDocumentId)
        {
            Command_SP("Pr_Select_ReceivedDocumentItem_ForReceivedDocumentId");
            SqlCmd.Parameters.AddWithValue("@ReceivedDocumentId", ReceivedDocumentId).SqlDbType = System.Data.SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Removes the existing items of a received document, passing the current user from
        /// DataAccess.Parameters.UserId, and returns Execute's success flag.
        /// </summary>
        public Boolean Pr_Remove_Old_ReceivedDocumentItems(String ReceivedDocumentId)
        {
            Command_SP("Pr_Remove_Old_ReceivedDocumentItems");
            SqlCmd.Parameters.AddWithValue("@ReceivedDocumentId", ReceivedDocumentId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            return Execute();
        }

        public String Pr_InsUp_ReceivedDocument(DP_ReceivedDocument_Items DP_Item, Boolean SetServerDate)
        {
            String Result = "0";
            SqlConnection SqlCo = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCo;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_InsUp_ReceivedDocument";
                SqlCmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Number", DP_Item.Number).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Date", DP_Item.Date).SqlDbType = System.Data.SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@RefType", DP_Item.RefType).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@RefId", DP_Item.RefId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@PersonId", DP_Item.PersonId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@SalesmanId", DP_Item.SalesmanId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ByName", DP_Item.ByName).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@SetServerDate", SetServerDate).SqlDbType = System.Data.SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@Check_OldDoc", DP_Item.Check_OldDoc).SqlDbType = System.Data.SqlDbType.Bit;
                // DiscountAmount is the only Decimal parameter; the other amounts in this region
                // are bound as BigInt.
                SqlCmd.Parameters.AddWithValue("@DiscountAmount", DP_Item.DiscountAmount).SqlDbType = System.Data.SqlDbType.Decimal;
                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
                // Opened explicitly because ExecuteNonQuery, unlike the adapter's Fill, needs an
                // open connection.
                SqlCo.Open();
                SqlCmd.ExecuteNonQuery();
                // Output values are filled in only once execution completes, so @ResId is read
                // here and not earlier.
                Result = SqlCmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex) { LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ReceivedDocument", ex.StackTrace, "0", ""); }
            finally { SqlCo.Close(); }
            return Result;
        }

        /// <summary>
        /// Inserts one received-document item line on its own connection. Besides
        /// ReceivedDocumentId the item carries its own RefType and RefId, separate
        /// ReceivedDocument_RefType and ReceivedDocument_RefId values, an AmountType code, the
        /// amount as BigInt and the POS result text. Failures are logged with stack trace and
        /// return false.
        /// </summary>
        public Boolean Pr_Ins_ReceivedDocumentItems(DP_ReceivedDocumentItem_Items DP_Items, Boolean SetServerDate)
        {
            Boolean Result = false;
            SqlConnection SqlCo = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCo;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_ReceivedDocumentItems";
                SqlCmd.Parameters.AddWithValue("@ReceivedDocumentId", DP_Items.ReceivedDocumentId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Number", DP_Items.Number).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = System.Data.SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@RefType", DP_Items.RefType).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@RefId", DP_Items.RefId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@AmountType", DP_Items.AmountType).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Amount", DP_Items.Amount).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@PosResult", DP_Items.PosResult).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@ReceivedDocument_RefType", DP_Items.ReceivedDocument_RefType).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@ReceivedDocument_RefId", DP_Items.ReceivedDocument_RefId).SqlDbType = System.Data.SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@SetServerDate", SetServerDate).SqlDbType = System.Data.SqlDbType.Bit;
                SqlCo.Open();
                SqlCmd.ExecuteNonQuery();
                // Result becomes true as soon as ExecuteNonQuery returns. The affected-row count
                // is not checked, so a call that changes no rows still reports true.
                Result = true;
            }
            catch (Exception ex) { Result = false; LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_ReceivedDocumentItems", ex.StackTrace, "0", ""); }
            finally { SqlCo.Close(); }
            return Result;
        }
        #endregion
    }
}
