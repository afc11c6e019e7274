/*
 * Sends product, purchase factor setting, cost report, purchase report and person report requests
 * to stored procedures, and runs two raw queries over product ids. Most methods follow one order
 * on the inherited command. Command_SP names the procedure and is called before anything is added
 * to SqlCmd. Parameters are then added with explicit SQL types. Last, FillMethod returns rows or
 * Execute returns a success flag. Several product methods set the shared Parameters.RunScript_Type
 * to 9 while Parameters.OpenFormsForFoodCourt is on, and set it back to 0 once the call returns.
 * Two account lookups skip the shared command, use a connection of their own, and log any
 * exception and return null.
 */
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Sends every field of the product item to Pr_InsUp_Product. It returns the RetId column
        /// of the first result row as a string. If FillMethod gives null or an empty table, it
        /// returns "0" instead, so a caller can treat "0" as no id coming back. Each AddWithValue
        /// is followed by an explicit SqlDbType. Text fields such as prices therefore reach the
        /// provider as strings and are converted to the declared numeric type when the command
        /// runs.
        /// </summary>
        public string Pr_InsUp_Product(DP_ProductItems DP_Item, string UserId)
        {
            base.Command_SP("Pr_InsUp_Product");
            SqlCmd.Parameters.AddWithValue("@t_productID", DP_Item.t_productID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@NewID", DP_Item.NewID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@t_product", DP_Item.t_product).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName2", DP_Item.ProductName2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_barcode", DP_Item.t_barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_line1", DP_Item.t_line1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_line2", DP_Item.t_line2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_category", DP_Item.t_category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_location", DP_Item.t_location).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_stock", DP_Item.t_stock).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@t_notify", DP_Item.t_notify).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_Tax_c", DP_Item.t_Tax_c).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_ExTax_c", DP_Item.t_ExTax_c).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@t_IncTax_c", DP_Item.t_IncTax_c).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@t_Tax_s", DP_Item.t_Tax_s).SqlDbType = SqlDbType.Int;
            // Commas are removed before the text is sent as Float, so a grouped entry such as
            // "12,500.75" is passed as "12500.75". The same is done for t_IncTax_s on the next
            // line and for FirstPrice below.
            SqlCmd.Parameters.AddWithValue("@t_ExTax_s", DP_Item.t_ExTax_s.Replace(",", "")).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@t_IncTax_s", DP_Item.t_IncTax_s.Replace(",", "")).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@t_picture", DP_Item.t_picture).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_ignoreStock", DP_Item.t_ignoreStock).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_sentToPrinter", DP_Item.t_sentToPrinter).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@t_sentToPrinterBar", DP_Item.t_sentToPrinterBar).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_sentToPrinterPizza", DP_Item.t_sentToPrinterPizza).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_popupID", DP_Item.t_popupID).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@doNotDiscount", DP_Item.doNotDiscount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@isPizza", DP_Item.isPizza).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_half", DP_Item.t_half).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Item.DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Unit", DP_Item.Unit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Unit2", DP_Item.Unit2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UnitsFormulaActive", DP_Item.UnitsFormulaActive).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UnitsFormula", DP_Item.UnitsFormula).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Unit2_OnePrice", DP_Item.Unit2_OnePrice).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ProductType", DP_Item.ProductType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FirstCount", DP_Item.FirstCount).SqlDbType = SqlDbType.Float;
            // FirstPrice may be null, and then DBNull.Value is sent so the procedure gets SQL
            // NULL. Otherwise the same comma stripping applies. The (object) cast gives both
            // branches of the conditional one common type.
            SqlCmd.Parameters.AddWithValue("@FirstPrice", (DP_Item.FirstPrice != null) ? DP_Item.FirstPrice.Replace(",", "") : (object)DBNull.Value).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@AllowNegative", DP_Item.AllowNegative).SqlDbType = SqlDbType.Bit;
            // Picture is sent as Image, the SQL binary large-object type, next to the t_picture
            // text field above.
            SqlCmd.Parameters.AddWithValue("@Picture", DP_Item.Picture).SqlDbType = SqlDbType.Image;
            SqlCmd.Parameters.AddWithValue("@t_show", DP_Item.t_show).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Salesman", DP_Item.Salesman).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", DP_Item.SalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", DP_Item.SalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ExpireDate", DP_Item.ExpireDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SellPrice2", DP_Item.SellPrice2).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Unit2Barcode", DP_Item.Unit2Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DefaultUnit", DP_Item.DefaultUnit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PriceOnProduct", DP_Item.PriceOnProduct).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Item.TaxPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@PackagingCostPrecent", DP_Item.PackagingCostPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@PackagingCostAmount", DP_Item.PackagingCostAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UnitText", DP_Item.UnitText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Country_Manufacture", DP_Item.Country_Manufacture).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BrandName", DP_Item.BrandName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShelfNumber", DP_Item.ShelfNumber).SqlDbType = SqlDbType.NVarChar;
            // The UserId argument is used here, not Parameters.UserId. It is a string that the
            // provider converts to BigInt.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ExpireDateType", DP_Item.ExpireDateType).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@CreateDate", DP_Item.CreateDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CreateDateType", DP_Item.CreateDateType).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ProductRefrenceNumber", DP_Item.ProductRefrenceNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductTags", DP_Item.ProductTags).SqlDbType = SqlDbType.NVarChar;
            // The detail-product header list and item list go as XML text in NVarChar parameters,
            // so both lists travel in this single procedure call.
            SqlCmd.Parameters.AddWithValue("@DetailProduct_ItemHeader", DP_Item.List_DetailProducts_Xml).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DetailProduct_Item", DP_Item.List_detailProduct_Items_Xml).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DetailProductAvailabel", DP_Item.DetailProductAvailabel).SqlDbType = SqlDbType.Bit;

            // Only the first row's RetId is read, and any further rows or columns are ignored.
            DataTable dt = base.FillMethod();
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0]["RetId"].ToString();
            else
                return "0";
        }
        /// <summary>
        /// Stores the four purchase factor flags along with DateTime.Now and the logged-in
        /// Parameters.UserId as the last-update stamp. It returns Execute's success flag.
        /// </summary>
        public bool Pr_Ins_PurchaseFactorSetting(Boolean ShowLastPrice, Boolean ShowScaleWeight, Boolean OpenPayDocAfterSave, Boolean SaveSendAmount)
        {
            base.Command_SP("Pr_Ins_PurchaseFactorSetting");
            // DateTime.Now is the local clock of the machine running this code, not the database
            // server's clock.
            SqlCmd.Parameters.AddWithValue("@LastUpdate_Date", DateTime.Now).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@LastUpdate_UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShowLastPrice", ShowLastPrice).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowScaleWeight", ShowScaleWeight).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@OpenPayDocAfterSave", OpenPayDocAfterSave).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaveSendAmount", SaveSendAmount).SqlDbType = SqlDbType.Bit;

            return base.Execute();
        }
        public DataTable Pr_Select_PurchaseFactorSetting()
        {
            base.Command_SP("Pr_Select_PurchaseFactorSetting");
            return base.FillMethod();
        }
        /// <summary>
        /// Passes ItemType and ItemValue for one product, with ItemValue converted from text to
        /// Decimal. RunScript_Type becomes 9 only while the food-court flag is set. After Execute
        /// returns, it is set to 0 whether or not the flag was on, so a normal return leaves
        /// RunScript_Type at 0.
        /// </summary>
        public bool Pr_Update_ProductItems(string ProductId, int ItemType, string ItemValue, string UserId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            base.Command_SP("Pr_Update_ProductItems");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemValue", ItemValue).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            bool bol = base.Execute();
            Parameters.RunScript_Type = 0;
            return bol;
        }
        /// <summary>
        /// Sets a product's price for a price group. It uses the same RunScript_Type handling as
        /// Pr_Update_ProductItems and returns Execute's success flag. Price is text converted to
        /// Decimal.
        /// </summary>
        public bool Pr_Up_ProductPriceGroups(string ProductId, string PriceGroupId, int PriceType, string Price, string UserId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            // A PriceGroupId of exactly "0" replaces the caller's PriceType with -1. For example,
            // ("5", "0", 2, "1000", ...) reaches the procedure with PriceType -1, while
            // PriceGroupId "3" keeps 2. This is plain string equality, so "00" or " 0" keep the
            // given PriceType.
            if (PriceGroupId == "0")
                PriceType = -1;

            base.Command_SP("Pr_Up_ProductPriceGroups");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceGroupId", PriceGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceType", PriceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            bool bol = base.Execute();
            Parameters.RunScript_Type = 0;
            return bol;
        }
        /// <summary>
        /// Unlike the other product updates, this one also sends a BranchId, leaves RunScript_Type
        /// untouched, and returns the procedure's rows instead of a success flag.
        /// </summary>
        public DataTable Pr_Up_FoodCourt_Products_Items(string ProductId, int ItemType, string ItemValue, string UserId, string BranchId)
        {
            base.Command_SP("Pr_Up_FoodCourt_Products_Items");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemValue", ItemValue).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BranchId", BranchId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }
        /// <summary>
        /// Returns the procedure's rows for the product id. The fill runs inside the same
        /// RunScript_Type 9 handling as the product updates, and the table is kept so the reset to
        /// 0 can happen before returning.
        /// </summary>
        public DataTable Pr_Select_ProductId_Refrences(string ProductId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            base.Command_SP("Pr_Select_ProductId_Refrences");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            DataTable dt = base.FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        public DataTable Pr_Select_PurchaseFactorId_Refrences(string FactorId)
        {
            base.Command_SP("Pr_Select_PurchaseFactorId_Refrences");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }
        /// <summary>
        /// ItemType comes in as a string and is converted to Int by the provider. The caller gets
        /// back the procedure's rows as they are.
        /// </summary>
        public DataTable Pr_Check_Allow_Remove_ItemFromPurchaseFactor(string PurchaseFactorId, string ProductId, string ItemType)
        {
            base.Command_SP("Pr_Check_Allow_Remove_ItemFromPurchaseFactor");
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorId", PurchaseFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            return base.FillMethod();
        }
        /// <summary>
        /// Deletes by product id and records the logged-in Parameters.UserId, not a user passed by
        /// the caller. Execute runs inside the food-court RunScript_Type handling, and its result
        /// is returned.
        /// </summary>
        public bool Pr_Delete_Product(string ProductId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            base.Command_SP("Pr_Delete_Product");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            bool bol = base.Execute();
            Parameters.RunScript_Type = 0;
            return bol;
        }
        /// <summary>
        /// Returns the highest id (Max true) or the lowest id among shown products, as a string. An
        /// aggregate without GROUP BY always yields one row, and ISNULL turns an empty match into
        /// 0, so a query that runs returns "0" when there are no products. The fallback below
        /// covers a null or empty result from Run_Query. Example: shown ids 4 and 9 and hidden id
        /// 12, with Max true, give "9", or "12" when BetweenAllProducts is set.
        /// </summary>
        public string Select_Max_Min_ProductId(bool Max, bool BetweenAllProducts)
        {
            string Qry = "SELECT ISNULL(MAX(t_productID), 0) AS Id FROM dbo.products WHERE t_show=1";
            if (Max == false)
                Qry = "SELECT ISNULL(MIN(t_productID), 0) AS Id FROM dbo.products WHERE t_show=1";
            
            // The filter has a single condition, so appending gives WHERE t_show=1 OR t_show=0
            // without parentheses, and products of both t_show values are included.
            if (BetweenAllProducts)
                Qry += " OR t_show=0";


            DataTable dt = Run_Query(Qry, false);
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["Id"].ToString();
        }
        /// <summary>
        /// Steps from Id to the neighbouring shown product. Next true gives the smallest greater
        /// id, and false gives the largest smaller id. Id is parsed first, so non-numeric text
        /// returns "0" without a query, and only the parsed long is written into the SQL text.
        /// Example: with shown ids 3, 7 and 12, Id "7" gives "12" for next and "3" for previous,
        /// and Id "12" with next gives "0".
        /// </summary>
        public string Select_Next_Preview_ProductId(string Id, bool Next)
        {
            long IdValue;
            if (!long.TryParse(Id, out IdValue))
                return "0";

            string Qry = "SELECT t_productID FROM dbo.products";
            if (Next)
            {
                // Ascending order puts the nearest larger id in the first row, which is the only
                // row read below.
                Qry += " WHERE t_show=1 AND t_productID>" + IdValue;
                Qry += " ORDER BY t_productID ASC";
            }
            else
            {
                // Descending order makes the first row the nearest smaller id.
                Qry += " WHERE t_show=1 AND t_productID<" + IdValue;
                Qry += " ORDER BY t_productID DESC";
            }

            DataTable dt = Run_Query(Qry, false);
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["t_productID"].ToString();
        }
        /// <summary>
        /// The three cost report methods send the same InOut, Shift, SearchDate and FromDate/ToDate
        /// values. FromDate and ToDate are sent even when SearchDate is false. The sub-group method
        /// adds GroupId, and the transactions method adds GroupId and SubCostId. Both ids are text
        /// converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_CostGroups_Report(int InOut, bool Shift, Boolean SearchDate, DateTime FromDate, DateTime ToDate, String SearchText)
        {
            base.Command_SP("Pr_Select_CostGroups_Report");
            SqlCmd.Parameters.AddWithValue("@InOut", InOut).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType = SqlDbType.NVarChar;
            return base.FillMethod();
        }
        public DataTable Pr_Select_CostSubGroups_Report(int InOut, bool Shift, Boolean SearchDate, DateTime FromDate, DateTime ToDate, String GroupId, String SearchText)
        {
            base.Command_SP("Pr_Select_CostSubGroups_Report");
            SqlCmd.Parameters.AddWithValue("@InOut", InOut).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType = SqlDbType.NVarChar;
            return base.FillMethod();
        }
        /// <summary>
        /// Same filters as the sub-group report, plus SubCostId. The Int32 and Boolean types here
        /// are the same types as int and bool in the sibling methods.
        /// </summary>
        public DataTable Pr_Select_CostReports_Transactions(Int32 InOut, Boolean Shift, Boolean SearchDate, DateTime FromDate,
                                                            DateTime ToDate, String GroupId, String SubCostId, String SearchText)
        {
            base.Command_SP("Pr_Select_CostReports_Transactions");
            SqlCmd.Parameters.AddWithValue("@InOut", InOut).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType = SqlDbType.NVarChar;
            return base.FillMethod();
        }
        /// <summary>
        /// The five purchase reports share Shift and a start and end date and differ only in their
        /// extra filters. Reports 1 and 3 take PersonId, Category and ProductId, report 2 takes
        /// Category and ProductId, report 4 takes only Category, and report 5 takes none. The id
        /// texts are converted to BigInt, and Category is sent as NVarChar.
        /// </summary>
        public DataTable Pr_Select_Purchase1Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, String PersonId, String Category, String ProductId)
        {
            base.Command_SP("Pr_Select_Purchase1Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }
        public DataTable Pr_Select_Purchase2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, String Category, String ProductId)
        {
            base.Command_SP("Pr_Select_Purchase2Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }
        public DataTable Pr_Select_Purchase3Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, String PersonId, String Category, String ProductId)
        {
            base.Command_SP("Pr_Select_Purchase3Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }
        public DataTable Pr_Select_Purchase4Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, String Category)
        {
            base.Command_SP("Pr_Select_Purchase4Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            return base.FillMethod();
        }
        public DataTable Pr_Select_Purchase5Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime)
        {
            base.Command_SP("Pr_Select_Purchase5Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            return base.FillMethod();
        }

        /// <summary>
        /// PersonId is sent as Int here, unlike the BigInt person ids elsewhere in this class, so
        /// its value must fit in a 32-bit integer.
        /// </summary>
        public DataTable Pr_Select_PersonAccountStatus(string PersonId)
        {
            base.Command_SP("Pr_Select_PersonAccountStatus");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.Int;
            return base.FillMethod();

        }
        /// <summary>
        /// Runs on its own SqlConnection and SqlCommand instead of the shared SqlCmd.
        /// SqlDataAdapter.Fill opens the closed connection and closes it again, and the finally
        /// block also calls Close, so the connection ends closed on both the success and the
        /// exception path. Any exception is written to the application log under the procedure name
        /// and returned as null. Callers must therefore check for null as well as for an empty
        /// table.
        /// </summary>
        public DataTable Pr_Get_RefType_RemainAccount(int RefType, string RefId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Get_RefType_RemainAccount";
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Get_RefType_RemainAccount", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Uses the same separate-connection pattern as Pr_Get_RefType_RemainAccount. It sends the
        /// person id as BigInt and Date as DateTime, and a failure is logged under this procedure's
        /// name and returned as null.
        /// </summary>
        public DataTable Pr_Select_OldAccountOfPerson(string PersonId, DateTime Date)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_OldAccountOfPerson";
                cmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

                DataTable dt = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Select_OldAccountOfPerson", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Sends the group id as BigInt, the number, name and phone as NVarChar text, and Status as
        /// Int. The procedure's rows are returned unchanged.
        /// </summary>
        public DataTable Pr_Select_Person1Report(String PersonGroupId, String PersonNumber, String PersonName, String Phone, Int32 Status)
        {
            base.Command_SP("Pr_Select_Person1Report");
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            return base.FillMethod();
        }


    }
}
