/*
 * Writes and reads purchase invoices, their line items, purchase returns, branch returns turned
 * into sales returns, used-product records, coffee attributes and barcodes, all through stored
 * procedures or short SQL queries. Most methods follow one pattern: Command_SP names a procedure,
 * parameters are added to the shared SqlCmd with an explicit SqlDbType, then Execute or FillMethod
 * runs it. Insert/update methods return the new row's id as text from an output parameter, or "0"
 * when Execute reports failure. Some methods set the shared Parameters.RunScript_Type to 9 when
 * Parameters.OpenFormsForFoodCourt is on and set it back to 0 afterwards. Next-number helpers
 * compute MAX+1 on the client and fall back to "1" on any error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PublicFunctions;
using DataAccess;
using DataAccess.DataProviders;
using DataProviders = DataAccess.DataProviders;
using LorveVik;
namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Saves an invoice header and returns its id as text. Callers typically use that id as
        /// FactorId for Pr_InsUp_PurchaseFactorItems. The result is "0" when Execute fails, so "0"
        /// serves as the failure signal.
        /// </summary>
        public string Pr_InsUp_PurchaseFactor(
            #region //Parameters
            DataProviders.PurchaseFactors_Items Data
            #endregion
            )
        {
            // Resetting to 0 first keeps a value left by an earlier call from carrying into this
            // command. It becomes 9 only when the food-court flag is set.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            // Command_SP is called before any parameter is added, because every later line fills
            // SqlCmd for this procedure.
            Command_SP("Pr_InsUp_PurchaseFactor");
            // Setting SqlDbType after AddWithValue overrides the type inferred from the value, so
            // each field reaches the procedure as the declared SQL type rather than as whatever
            // .NET type the data provider holds.
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Data.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Data.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CustomerId", Data.CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TotalAmount", Data.TotalAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Tax", Data.Tax).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Discount", Data.Discount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", Data.FinalAmount).SqlDbType = SqlDbType.Decimal;
            // StoreHandlingId is sent as text, unlike the other ids, which go as BigInt.
            SqlCmd.Parameters.AddWithValue("@StoreHandlingId", Data.StoreHandlingId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorComment", Data.FactorComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductDiscounts",Data.ProductDiscounts).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ProductTax", Data.ProductTax).SqlDbType = SqlDbType.Decimal;
            // AddWithValue(0) creates the output slot. Its starting value is replaced by whatever
            // the procedure writes to @RetId.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            string ret = "0";
            // The output value is read only after a successful Execute. Otherwise ret stays "0".
            if (Execute() == true)
                ret = SqlCmd.Parameters["@RetId"].Value.ToString();
            // Resets the shared script type so later commands on Parameters start from 0 again.
            Parameters.RunScript_Type = 0;
            return ret;
        }
        public string Pr_InsUp_PurchaseFactorItems(
            #region //Parameters
            DataProviders.PurchaseFactorItems_Items Data
            #endregion
            )
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_InsUp_PurchaseFactorItems");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", Data.FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", Data.ProductId).SqlDbType = SqlDbType.BigInt;
            // Count is sent as Float, so a fractional quantity such as 2.5 passes through
            // unchanged.
            SqlCmd.Parameters.AddWithValue("@Count", Data.Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Price", Data.Price).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemType", Data.ItemType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", Data.DiscountPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", Data.DiscountAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@StorageId", Data.StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", Data.TaxPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@TaxAmount", Data.TaxAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@FinalPrice", Data.FinalPrice).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_Cost", Data.PurchaseFactorItem_Cost).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_CalculateType", Data.PurchaseFactorItem_CalculateType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_CostId", Data.PurchaseFactorItem_CostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_PayType", Data.PurchaseFactorItem_PayType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_PayResId", Data.PurchaseFactorItem_PayResId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_CarNumber", Data.PurchaseFactorItem_CarNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_CargoNumber", Data.PurchaseFactorItem_CargoNumber).SqlDbType = SqlDbType.NVarChar;
            // The provider property DetailProduct_Xml is sent under the parameter name
            // @PurchaseFactorItem_DetailProductItems, as a single NVarChar value.
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorItem_DetailProductItems", Data.DetailProduct_Xml).SqlDbType = SqlDbType.NVarChar;
            

            // This procedure returns its id through @ResId, while the header procedure uses
            // @RetId. The name read back below has to match the one declared here.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ret = "0";
            if (Execute() == true)
                ret = SqlCmd.Parameters["@ResId"].Value.ToString();
            Parameters.RunScript_Type = 0;
            return ret;
        }

        /// <summary>
        /// Branch variant of the line save. It sends the same core line fields but not the cost,
        /// payment, vehicle, cargo or XML fields, and adds the branch's product name, price and
        /// discount percent.
        /// </summary>
        public string Pr_InsUp_PurchaseFactorItems_ForBranch(
            #region //Parameters
            DataProviders.PurchaseFactorItems_Items Data
            #endregion
            )
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_InsUp_PurchaseFactorItems_ForBranch");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", Data.FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", Data.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Data.Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Price", Data.Price).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemType", Data.ItemType).SqlDbType = SqlDbType.Int;
            // Here DiscountPrecent goes as Float, whereas the non-branch procedure receives it as
            // Decimal.
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", Data.DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", Data.DiscountAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@StorageId", Data.StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", Data.TaxPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@TaxAmount", Data.TaxAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@FinalPrice", Data.FinalPrice).SqlDbType = SqlDbType.Decimal;
            // parametrs for branch product
            SqlCmd.Parameters.AddWithValue("@Branch_ProductName", Data.Branch_ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Branch_Price", Data.Branch_Price).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Branch_DiscountPrecent", Data.Branch_DiscountPrecent).SqlDbType =SqlDbType.Float;
            // The id of the saved line comes back through @ResId. It is read only when Execute
            // succeeds.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ret = "0";
            if (Execute() == true)
                ret = SqlCmd.Parameters["@ResId"].Value.ToString();
            Parameters.RunScript_Type = 0;
            return ret;
        }
        /// <summary>
        /// Saves a purchase-return header tied to the original invoice through PurchaseFactorId.
        /// Every value arrives as a string and is converted to the declared SQL type when the
        /// command runs. This method leaves RunScript_Type untouched.
        /// </summary>
        public string Pr_InsUp_BackPurchaseFactor(
            #region Parameters
            string Id,
            string Number,
            DateTime Date,
            string CustomerId,
            string PurchaseFactorId,
            string TotalAmount,
            string Tax,
            string Discount,
            string FinalAmount,
            string Comment,
            string UserId
            #endregion
        )
        {
            Command_SP("Pr_InsUp_BackPurchaseFactor");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorId", PurchaseFactorId).SqlDbType = SqlDbType.BigInt;
            // Thousands separators are stripped before the BigInt conversion, so "1,250,000" is
            // sent as 1250000. A value with a decimal point cannot be stored in a BigInt field.
            SqlCmd.Parameters.AddWithValue("@TotalAmount", TotalAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Tax", Tax.Replace(",","")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Discount", Discount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", FinalAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // Returns the new return-invoice id, or "0" when execution fails.
            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Inserts one return line and reports success as a bool. If the insert fails three times,
        /// it records the row through Pr_Ins_ErrorInSave_Items instead of throwing.
        /// </summary>
        public bool Pr_Ins_BackPurchaseFactorItem(
            #region Parameters
            string BackPurchaseFactorId,
            string ItemType,
            string ProductId,
            string ProductCount,
            string ProductPrice,
            string Comment,
            string ProductName,
            string StorageId,
            string TaxPrecent,
            string TaxAmount,
            string DiscountPrecet,
            string DiscountAmount
            #endregion
            )
        {
            Command_SP("Pr_Ins_BackPurchaseFactorItem");
            SqlCmd.Parameters.AddWithValue("@BackPurchaseFactorId", BackPurchaseFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            // Count is Float, while ProductPrice below is BigInt, so a fractional price string
            // cannot be converted to that field.
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ProductPrice", ProductPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", TaxPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@TaxAmount", TaxAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecet).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DiscountAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;

            // Execute runs the same prepared command up to three times and stops at the first
            // success. After three failures the loop exits with NumberOfTried at 3.
            int NumberOfTried = 0;
            while (NumberOfTried < 3)
            {
                NumberOfTried++;
                if (Execute() == true)
                    return true;
            }
            if (NumberOfTried >= 3)
            {
                // Line total = count × price, rounded half away from zero. For example, "2.5" ×
                // "1001" = 2502.5, which becomes 2503. The product is computed in float and then
                // converted to decimal before rounding.
                long FinalRowAmount = (long)Math.Round(Convert.ToDecimal(float.Parse(ProductCount) * float.Parse(ProductPrice)), MidpointRounding.AwayFromZero);
                // Logs the failed row with the last error text from
                // Parameters.ErrorMessage_Ocuured, along with the ids, name, count, price and
                // computed total. The three "0" arguments fill the fields this kind of row has no
                // value for.
                Pr_Ins_ErrorInSave_Items(Parameters.ErrorMessage_Ocuured, 3, BackPurchaseFactorId, ProductId, ProductName, ProductCount, ProductPrice, FinalRowAmount.ToString(), "0", "0", "0", Comment);
            }
            return false;
        }

        /// <summary>
        /// Records a customer-account movement linked to an invoice. Charge and FactorAmount are
        /// sent as Float. The acting user comes from Parameters.UserId, not from a parameter of
        /// this method.
        /// </summary>
        public bool  Pr_Ins_CustomerAccount_Transaction(
            #region //Parameters 
            string CustomerId,
            string Charge,
            string ChargeHow,
            string FactorId,
            string FactorAmount,
            DateTime Date
            #endregion
            )
        {
            Command_SP("Pr_Ins_CustomerAccount_Transaction");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Charge", Charge).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ChargeHow", ChargeHow).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorAmount", FactorAmount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Proposes the next purchase invoice number as MAX(Number)+1. If the highest number is 41,
        /// the result is "42".
        /// </summary>
        public string Get_MaxPlus_PurchaseFactor_Number()
        {
            try
            {
                // ISNULL turns the MAX of an empty table into 0, so the first invoice gets number
                // 1.
                string Query = "SELECT (ISNULL(MAX(Number), 0)+1) NextId FROM dbo.PurchaseFactors";
                DataTable dt = Run_Query(Query, false);
                // A null or empty result gives "1". Converting through Int64 normalizes the text,
                // so the caller always receives digits.
                if (dt == null || dt.Rows.Count == 0)
                    return "1";
                else
                    return Convert.ToInt64(dt.Rows[0]["NextId"].ToString()).ToString();
            }
            catch { return "1"; }
        }
        /// <summary>
        /// Same MAX+1 rule as the purchase version, applied to the purchase-return table. Any
        /// exception also yields "1".
        /// </summary>
        public string Get_MaxPlus_BackPurchaseFactor_Number()
        {
            try
            {
                string Query = "SELECT (ISNULL(MAX(Number), 0)+1) NextId FROM dbo.BackPurchaseFactors";
                DataTable dt = Run_Query(Query, false);
                if (dt == null || dt.Rows.Count == 0)
                    return "1";
                else
                    return Convert.ToInt64(dt.Rows[0]["NextId"].ToString()).ToString();
            }
            catch { return "1"; }
        }
        
       
        /// <summary>
        /// Asks the procedure whether the referenced document may be deleted, given the detail
        /// products linked to it, and returns its result set unchanged. RefType picks the kind of
        /// document and RefId its id.
        /// </summary>
        public DataTable Pr_Check_Allow_DeleteFactor_ForDetailProduct(int RefType,string RefId)
        {
            Command_SP("Pr_Check_Allow_DeleteFactor_ForDetailProduct");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Returns the line rows of one purchase invoice.
        /// </summary>
        public DataTable Pr_Select_PurchaseFactorItems(string FactorId)
        {
            Command_SP("Pr_Select_PurchaseFactorItems");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Returns the recorded history rows for the lines of one purchase invoice.
        /// </summary>
        public DataTable Pr_Select_HistoryPurchaseFactorItems(string FactorId)
        {
            Command_SP("Pr_Select_HistoryPurchaseFactorItems");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Returns the lines for a purchase return, filtered by both the original invoice and the
        /// return invoice ids. OpenFoodCurt defaults to false.
        /// </summary>
        public DataTable Pr_Select_BackPurchaseFactor_Items(string FactorId, string BackFactorId,bool OpenFoodCurt = false)
        {
            if (OpenFoodCurt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_BackPurchaseFactor_Items");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BackFactorId", BackFactorId).SqlDbType = SqlDbType.BigInt;
            Parameters.RunScript_Type = 0;

            return FillMethod();
        }

        public string Pr_Delete_PurchaseFactor(string FactorId, bool RemoveAccDocs)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Delete_PurchaseFactor");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = SqlDbType.Bit;
            // The deleting user is taken from Parameters.UserId.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ret = "0";
            if (Execute() == true)
                ret = SqlCmd.Parameters["@ResId"].Value.ToString();
            Parameters.RunScript_Type = 0;
            return ret;
        }


        #region برگشت از فروش از فاکتور های شعب
        public string Pr_Ins_BranchBackPurchaseFactor_To_BackSellFactor(
            string Id,
            string CustomerId,
            string BranchName,
            string BranchId, 
            string number,
            string Date,
            string Total,
            float Tax,
            float Discount,
            string Final,
            string Comment
            )
        {
            Command_SP("Pr_Ins_BranchBackPurchaseFactor_To_BackSellFactor");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BranchId", BranchId).SqlDbType =SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType =SqlDbType.BigInt; 
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType =SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BranchName", BranchName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Number", number).SqlDbType = SqlDbType.BigInt;
            // Date arrives as text and is converted to DateTime when the command runs, so it must
            // be in a form SQL Server accepts.
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@TotalAmount", Total).SqlDbType = SqlDbType.BigInt;
            // Tax and discount come in as float and are sent as Float, while the total and final
            // amounts are strings sent as BigInt.
            SqlCmd.Parameters.AddWithValue("@TaxAmount", Tax).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", Discount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", Final).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Sends all return lines as one XML string in a single call. It returns true when the
        /// procedure completes and false after logging any exception.
        /// </summary>
        public bool Pr_Ins_BranchBackPurchaseFactor_To_BackSellFactor_Items(string xml)
        {
            // Builds its own connection and command instead of using the shared SqlCmd, so this
            // call neither uses nor changes that shared command.
            SqlConnection myConnection = new SqlConnection(CreateConnectionString());
            SqlCommand myDataAdapter = new SqlCommand();
            try
            {
                myDataAdapter.Connection = myConnection;
                myDataAdapter.CommandType = CommandType.StoredProcedure;
                myDataAdapter.CommandText = "Pr_Ins_BranchBackPurchaseFactor_To_BackSellFactor_Items";
                myDataAdapter.Parameters.AddWithValue("@xmlItems", xml).SqlDbType = SqlDbType.NVarChar;
                myConnection.Open();
                myDataAdapter.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                // The exception message and stack trace go to the log file under the procedure's
                // name, and the caller gets only false.
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Ins_BranchBackPurchaseFactor_To_BackSellFactor_Items", e.StackTrace, "0", "");
                return false;
            }
            finally
            {
                // Closes the connection whether the call succeeded or threw.
                myConnection.Close();
            }
        }
        #endregion
        /// <summary>
        /// Deletes a purchase return by id on behalf of Parameters.UserId and returns Execute's
        /// result.
        /// </summary>
        public bool Pr_Delete_BackPurchaseFactors(string FactorId)
        {
            Command_SP("Pr_Delete_BackPurchaseFactors");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Proposes the next used-product id from MAX(Id)+1, not from a Number column. An empty
        /// table gives "1", and so does any error.
        /// </summary>
        public string Get_MaxPlus_UsedProductsId()
        {
            try
            {
                string Query = "SELECT (ISNULL(MAX(Id), 0)+1) NextId FROM dbo.UsedProducts";
                DataTable dt = Run_Query(Query, false);
                if (dt == null || dt.Rows.Count == 0)
                    return "1";
                else
                    return Convert.ToInt64(dt.Rows[0]["NextId"].ToString()).ToString();
            }
            catch { return "1"; }
        }

        /// <summary>
        /// Returns the item rows of one used-product record.
        /// </summary>
        public DataTable Pr_Select_UsedProductItems(string UsedProductId)
        {
            Command_SP("Pr_Select_UsedProductItems");
            SqlCmd.Parameters.AddWithValue("@UsedProductId", UsedProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_InsUp_UsedProduct(string Id, DateTime Date, string UserId, string Comment)
        {
            Command_SP("Pr_InsUp_UsedProduct");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Saves one used-product line against its header, storage and sub-cost, and returns
        /// Execute's result.
        /// </summary>
        public bool Pr_InsUp_UsedProductItems(string Id,string UsedProductId,string ProductId, string Count,
            string ProductAmount, string SubCostId, string Comment, string StorageId)
        {
            Command_SP("Pr_InsUp_UsedProductItems");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UsedProductId", UsedProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // ProductAmount is sent as BigInt, so it must be a whole number in string form.
            SqlCmd.Parameters.AddWithValue("@ProductAmount", ProductAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Saves coffee taste ratings for a product. The new id is read from the first result row,
        /// not from an output parameter.
        /// </summary>
        public string Pr_InsUp_ItemProduct_CoffeItems(DP_CoffeItems DP_Coffee)
        {
            Command_SP("Pr_InsUp_ItemProduct_CoffeItems");
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Coffee.t_productID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Acidity", DP_Coffee.Acidity).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Bitterness", DP_Coffee.Bitterness).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Aroma", DP_Coffee.Aroma).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Caffeine", DP_Coffee.Caffeine).SqlDbType = SqlDbType.Int;
            // A null or empty result yields "0". Otherwise the RetId column of row 0 is returned
            // as text.
            DataTable dt = FillMethod();
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0]["RetId"].ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns the stored coffee attributes for one product.
        /// </summary>
        public DataTable Pr_Select_ItemProduct_CoffeItems(string ProductId)
        {
            Command_SP("Pr_Select_ItemProduct_CoffeItems");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Returns true only when no product has this barcode, that is, when the query returns a
        /// row whose count is 0. A null or empty result, or any count above zero, returns false.
        /// </summary>
        public bool Check_Product_Barcode(string Barcode)
        {
            // Null is treated as an empty string, and each single quote is doubled so the value
            // stays inside the SQL literal. For example, A'1 becomes 'A''1'.
            string Query = "SELECT count(*) as totalCount FROM [products] where t_barcode = '" + (Barcode ?? "").Replace("'", "''") + "'";
            DataTable dt = Run_Query(Query, false);
            if (dt == null || dt.Rows.Count == 0 || Convert.ToInt64(dt.Rows[0]["totalCount"]) > 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Asks the database function Fn_Create_Barcode for a barcode built from a unit index and a
        /// product id. It returns "" when the id is not a number or the query returns no row.
        /// </summary>
        public string Fn_Create_Barcode(int UnitIndex ,string ProductId)
        {
            long ProductIdValue;
            // Parsing ProductId first ensures only a valid long is placed into the query text.
            if (!long.TryParse(ProductId, out ProductIdValue))
                return "";
            // With UnitIndex 2 and ProductId "15", this builds: SELECT dbo.Fn_Create_Barcode(2,
            // 15) AS Barcode.
            string Query = "SELECT dbo.Fn_Create_Barcode(" + UnitIndex.ToString() + ", " + ProductIdValue.ToString() + ") AS Barcode";
            DataTable dt = Run_Query(Query, false);
            if (dt == null || dt.Rows.Count == 0)
                return "";
            else
                return dt.Rows[0]["Barcode"].ToString();
        }
    }
}
