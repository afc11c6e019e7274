/*
 * Runs SQL Server stored procedures for product, order and order-line transfers, payment and
 * cheque reports, accounting-software settings, and invoice item-delivery reads and deletes. The
 * three insert-or-update methods reach the database through CreateMainDBConnectionString. The
 * delivery reads and the settings read use CreateConnectionString instead. Self-contained methods
 * build their own SqlConnection and SqlCommand, bind each argument with AddWithValue and then
 * force its SqlDbType, and close the connection in finally. The rest go through the inherited
 * Command_SP, SqlCmd, FillMethod and Execute members. The order line carries t_orderID and
 * t_productID, the same keys that the order and product procedures take.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.DataProviders;
using PublicFunctions;
using LorveVik;
 
namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        /// <summary>
        /// Sends one product row with all its pricing, tax, unit, salesman, packaging and date
        /// fields to Pr_InsUp_Product_ForMove. It returns true when the procedure ran without an
        /// exception, and false after logging when anything inside the try failed, including a null
        /// DP_Data.
        /// </summary>
        public bool Pr_InsUp_Product_ForMove(DP_ProductItems_ForMove DP_Data)
        {
            // The connection and command are built before the try, so an exception raised here
            // reaches the caller directly instead of being logged and turned into false.
            SqlConnection Connection = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {

                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_InsUp_Product_ForMove";

                // Each line binds a value with AddWithValue, which infers a type from the CLR
                // value, and then overwrites SqlDbType. The value is therefore converted to the
                // stated SQL type when the command runs. If that conversion fails, the exception
                // lands in the catch below and the method returns false.
                Command.Parameters.AddWithValue("@t_productID", DP_Data.t_productID).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_product", DP_Data.t_product).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_barcode", DP_Data.t_barcode).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_line1", DP_Data.t_line1).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_line2", DP_Data.t_line2).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_category", DP_Data.t_category).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_location", DP_Data.t_location).SqlDbType =
                SqlDbType.NVarChar;
                // Stock, prices and counts travel as Float, which is SQL's 8-byte double. Several
                // money-like fields further down use Decimal instead, so both the type set here
                // and the property's own type matter when a column changes.
                Command.Parameters.AddWithValue("@t_stock", DP_Data.t_stock).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_notify", DP_Data.t_notify).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_Tax_c", DP_Data.t_Tax_c).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_ExTax_c", DP_Data.t_ExTax_c).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_IncTax_c", DP_Data.t_IncTax_c).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_Tax_s", DP_Data.t_Tax_s).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_ExTax_s", DP_Data.t_ExTax_s).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_IncTax_s", DP_Data.t_IncTax_s).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_picture", DP_Data.t_picture).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_ignoreStock", DP_Data.t_ignoreStock).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_date", DP_Data.t_date).SqlDbType =
                SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@t_show", DP_Data.t_show).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_sentToPrinter", DP_Data.t_sentToPrinter).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_sentToPrinterBar", DP_Data.t_sentToPrinterBar).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_sentToPrinterPizza", DP_Data.t_sentToPrinterPizza).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_popupID", DP_Data.t_popupID).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@doNotDiscount", DP_Data.doNotDiscount).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@lastUpdate", DP_Data.lastUpdate).SqlDbType =
                SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@isPizza", DP_Data.isPizza).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_half", DP_Data.t_half).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@DiscountPrecent", DP_Data.DiscountPrecent).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@Unit", DP_Data.Unit).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@Unit2", DP_Data.Unit2).SqlDbType =
                SqlDbType.Int;
                // Bit parameters take the boolean flags. A true value is sent as 1 and false as 0.
                Command.Parameters.AddWithValue("@UnitsFormulaActive", DP_Data.UnitsFormulaActive).SqlDbType =
                SqlDbType.Bit;
                Command.Parameters.AddWithValue("@UnitsFormula", DP_Data.UnitsFormula).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@ProductType", DP_Data.ProductType).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@FirstCount", DP_Data.FirstCount).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@FirstPrice", DP_Data.FirstPrice).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@AllowNegative", DP_Data.AllowNegative).SqlDbType =
                SqlDbType.Bit;
                // This picture value is typed Image, SQL's binary type. The separate @t_picture
                // parameter above is sent as NVarChar text, so the two must not be swapped.
                Command.Parameters.AddWithValue("@Picture", DP_Data.Picture).SqlDbType =
                SqlDbType.Image;
                Command.Parameters.AddWithValue("@Salesman", DP_Data.Salesman).SqlDbType =
                SqlDbType.Bit;
                Command.Parameters.AddWithValue("@SalesmanPrecent", DP_Data.SalesmanPrecent).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@SalesmanAmount", DP_Data.SalesmanAmount).SqlDbType =
                SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ProductName2", DP_Data.ProductName2).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@RemainCount", DP_Data.RemainCount).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@AveragePrice", DP_Data.AveragePrice).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@ExpireDate", DP_Data.ExpireDate).SqlDbType =
                SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@SellPrice2", DP_Data.SellPrice2).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@Unit2Barcode", DP_Data.Unit2Barcode).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@DefaultUnit", DP_Data.DefaultUnit).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@PriceOnProduct", DP_Data.PriceOnProduct).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@OldAccumulatedDepreciation", DP_Data.OldAccumulatedDepreciation).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@TaxPrecent", DP_Data.TaxPrecent).SqlDbType =
                SqlDbType.Float;
                Command.Parameters.AddWithValue("@PackagingCostAmount", DP_Data.PackagingCostAmount).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@PackagingCostPrecent", DP_Data.PackagingCostPrecent).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@Country_Manufacture", DP_Data.Country_Manufacture).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@BrandName", DP_Data.BrandName).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@ShelfNumber", DP_Data.ShelfNumber).SqlDbType =
                SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@ExpireDateType", DP_Data.ExpireDateType).SqlDbType =
                SqlDbType.Bit;
                Command.Parameters.AddWithValue("@Unit2OnePrice", DP_Data.Unit2OnePrice).SqlDbType =
                SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@CreateDateType", DP_Data.CreateDateType).SqlDbType =
                SqlDbType.Bit;
                Command.Parameters.AddWithValue("@CreateDate", DP_Data.CreateDate).SqlDbType =
                SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@Products_Color", DP_Data.Products_Color).SqlDbType =
                SqlDbType.Int;
                Command.Parameters.AddWithValue("@LastPurchasePrice", DP_Data.LastPurchasePrice).SqlDbType =
                SqlDbType.Decimal;


                // The connection is opened only after every parameter is bound, so it stays open
                // just for the single ExecuteNonQuery call.
                Connection.Open();
                // The affected-row count that ExecuteNonQuery returns is discarded. A true result
                // means only that no exception occurred, not that a row was inserted or updated.
                Command.ExecuteNonQuery();
                return true;

            }
            catch (Exception ex)
            {
                // This log entry includes the stack trace. The order and order-item methods below
                // pass an empty string in that slot.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Product_ForMove", ex.StackTrace, "0", "");

                return false;
            }
            finally
            {
                // This runs on both the success path and the failure path. Closing a SqlConnection
                // that never opened, for example when a parameter read threw first, does not raise
                // an error.
                Connection.Close();
            }
        }



        /// <summary>
        /// Sends one order header to Pr_InsUp_Order_ForMove. The header covers customer, staff,
        /// addresses, totals, tax, discount, service and salesman amounts, and dates. It uses the
        /// same open, execute, true-or-false pattern as the product method.
        /// </summary>
        public bool Pr_InsUp_Order_ForMove(DP_Order_ForMove DP_Data)
        {
            SqlConnection Connection = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_InsUp_Order_ForMove";


                // The order key is bound as Int. The matching order-item method binds its own
                // t_orderID as Int too, so both sides of the link use the same type.
                Command.Parameters.AddWithValue("@t_orderID", DP_Data.t_orderID).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_customer", DP_Data.t_customer).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_staff", DP_Data.t_staff).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_staffString", DP_Data.t_staffString).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_soldTo1", DP_Data.t_soldTo1).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_soldTo2", DP_Data.t_soldTo2).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_soldTo3", DP_Data.t_soldTo3).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_deliveredTo1", DP_Data.t_deliveredTo1).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_deliveredTo2", DP_Data.t_deliveredTo2).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_deliveredTo3", DP_Data.t_deliveredTo3).SqlDbType = SqlDbType.NVarChar;
                // Order notes are sent as NText rather than NVarChar, the only field in this file
                // bound that way.
                Command.Parameters.AddWithValue("@t_orderNotes", DP_Data.t_orderNotes).SqlDbType = SqlDbType.NText;
                Command.Parameters.AddWithValue("@t_paymentMethod", DP_Data.t_paymentMethod).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_gst", DP_Data.t_gst).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_discount", DP_Data.t_discount).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_orderTotal", DP_Data.t_orderTotal).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_given", DP_Data.t_given).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_change", DP_Data.t_change).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_date", DP_Data.t_date).SqlDbType = SqlDbType.DateTime;
                Command.Parameters.AddWithValue("@isPrinted", DP_Data.isPrinted).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@fromMobile", DP_Data.fromMobile).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_show", DP_Data.t_show).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_customerID", DP_Data.t_customerID).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_driver", DP_Data.t_driver).SqlDbType = SqlDbType.Int;
                // Counts, salesman and discount amounts and the invoice number go as BigInt.
                // Percentages go as Float, and the later tax and rounding amounts go as Decimal.
                Command.Parameters.AddWithValue("@numberOfPeople", DP_Data.numberOfPeople).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@FactorNumber", DP_Data.FactorNumber).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ReSend", DP_Data.ReSend).SqlDbType = SqlDbType.Bit;
                Command.Parameters.AddWithValue("@TaxAmount", DP_Data.TaxAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@DriverAmount", DP_Data.DriverAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@SalesmanId", DP_Data.SalesmanId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@SalesmanPrecent", DP_Data.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@SalesmanAmount", DP_Data.SalesmanAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@DiscountPrecent", DP_Data.DiscountPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@DiscountAmount", DP_Data.DiscountAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ServicePrecent", DP_Data.ServicePrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@ServiceAmount", DP_Data.ServiceAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@FactorType", DP_Data.FactorType).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@CustomerDiscountPrecent", DP_Data.CustomerDiscountPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@CustomerDiscountAmount", DP_Data.CustomerDiscountAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@CustomerSalesmanAmount", DP_Data.CustomerSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@CustomerSalesmanPrecent", DP_Data.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@FactorSalesmanAmount", DP_Data.FactorSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@TotalSalesmanAmount", DP_Data.TotalSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@TaxPrecent", DP_Data.TaxPrecent).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@DiscountPrecentForItems", DP_Data.DiscountPrecentForItems).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@Tax_Amount", DP_Data.Tax_Amount).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@TotalServiceAmount", DP_Data.TotalServiceAmount).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@RoundDiscountAmount", DP_Data.RoundDiscountAmount).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@PersonId_InCentral", DP_Data.PersonId_InCentral).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ReagentId", DP_Data.ReagentId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ReagentName", DP_Data.ReagentName).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@ordersColor", DP_Data.ordersColor).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@SaveDate", DP_Data.SaveDate).SqlDbType = SqlDbType.DateTime;

                Connection.Open();
                Command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message and the procedure name are recorded here, without the
                // stack trace. The caller just sees false.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Order_ForMove", "", "0", "");
                return false;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Sends one order line to Pr_InsUp_OrderItems_ForMove. The line ties an order, through
        /// t_orderID, to a product, through t_productID, and adds quantity, amounts, tax, salesman,
        /// storage and packaging data.
        /// </summary>
        public bool Pr_InsUp_OrderItems_ForMove(DP_OrderItems_ForMove DP_Data)
        {
            SqlConnection Connection = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_InsUp_OrderItems_ForMove";


                // @ID is the line's own key, separate from @t_orderID, so a single order can have
                // several lines sent one call at a time.
                Command.Parameters.AddWithValue("@ID", DP_Data.ID).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_orderID", DP_Data.t_orderID).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_productID", DP_Data.t_productID).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@t_dsca", DP_Data.t_dsca).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@t_qana", DP_Data.t_qana).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_amta", DP_Data.t_amta).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_copr", DP_Data.t_copr).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@t_tax", DP_Data.t_tax).SqlDbType = SqlDbType.Float;
                // OnePrice is typed BigInt while the line amounts above are Float, so the
                // property's value is converted to a 64-bit integer at execution.
                Command.Parameters.AddWithValue("@OnePrice", DP_Data.OnePrice).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@DiscountPrecent", DP_Data.DiscountPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@SalesmanPrecent", DP_Data.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                Command.Parameters.AddWithValue("@SalesmanAmount", DP_Data.SalesmanAmount).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@ItemComment", DP_Data.ItemComment).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@StorageId", DP_Data.StorageId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@PackagingCostPrecent", DP_Data.PackagingCostPrecent).SqlDbType = SqlDbType.Decimal;
                Command.Parameters.AddWithValue("@PackagingCostAmount", DP_Data.PackagingCostAmount).SqlDbType = SqlDbType.Decimal;
                
                // The pattern matches the other two insert methods: open late, run once, and treat
                // any exception as false.
                Connection.Open();
                Command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_OrderItems_ForMove", "", "0", "");
                return false;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Returns the payment-document rows between the two dates. It uses the inherited command
        /// helpers, so no local connection or try block appears here. Error handling is whatever
        /// FillMethod does.
        /// </summary>
        public DataTable Pr_Select_PaymentDocuments_Items_ForMove(DateTime FromDate, DateTime ToDate)
        {
            // Command_SP is called before any parameter is added, so the parameters attach to the
            // SqlCmd it prepares. Reversing the order would put them on a different command.
            Command_SP("Pr_Select_PaymentDocuments_Items_ForMove");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Filters the cheque status report by date range, cheque type, number, bank, person and
        /// user.
        /// </summary>
        public DataTable Pr_Select_CheckStatus_Report(DateTime FromDate, DateTime ToDate, string ChequeType, string CheckNumber, string BankName, string PersonName, string UserId)
        {
            Command_SP("Pr_Select_CheckStatus_Report");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // ChequeType and UserId arrive as strings but are typed Int and BigInt, so the text is
            // converted when the command runs. For example, "3" becomes 3, while a non-numeric
            // string fails at that point.
            SqlCmd.Parameters.AddWithValue("@ChequeType", ChequeType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckNumber", CheckNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankName", BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // FillMethod runs the SqlCmd built above and returns its result table.
            return FillMethod();
        }

        /// <summary>
        /// Saves the accounting-software settings: five on/off permissions, the user they belong
        /// to, and the server address, database name and login used to reach that software. Returns
        /// Execute's result, or false after logging if building or running the command throws.
        /// </summary>
        public bool Pr_Acc_Soft_Setting(bool chedit, bool chAcc, bool chdel,bool chsend,bool chsanad, string user_id, string addressserver, string dbname, string dbusername, string dbpassword)
        {
            try
            {
                Command_SP("Pr_Acc_Soft_Setting");

                // Argument names do not match parameter names one to one. chedit goes to
                // @StatusEdit, chAcc to @StatusConAcc, chdel to @StatusDel, chsend to @StatusSend
                // and chsanad to @statussanad.
                SqlCmd.Parameters.AddWithValue("@StatusEdit", chedit).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@StatusConAcc", chAcc).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@StatusDel", chdel).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@StatusSend", chsend).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@statussanad", chsanad).SqlDbType = SqlDbType.Bit;

                // user_id is a string sent as BigInt, so it must hold digits or the call fails and
                // returns false through the catch.
                SqlCmd.Parameters.AddWithValue("@User_Id", user_id).SqlDbType = SqlDbType.BigInt;

                SqlCmd.Parameters.AddWithValue("@AdressServer", addressserver).SqlDbType = SqlDbType.NVarChar;
                // The database name argument dbname is bound to the parameter called @DbServer.
                // The server location goes separately to @AdressServer on the line above.
                SqlCmd.Parameters.AddWithValue("@DbServer", dbname).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Username", dbusername).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Password", dbpassword).SqlDbType = SqlDbType.NVarChar;

                return Execute();
            }
            catch (Exception ex)
            {
                // The catch covers Command_SP, the parameter binding and Execute. Any exception
                // from them becomes false instead of propagating.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");

                return false;
            }
        }

        /// <summary>
        /// Reads the stored accounting-software settings back as a table, or returns null if the
        /// query throws. Callers must check for null before reading rows.
        /// </summary>
        public DataTable Fn_Acc_Soft_LastDB()
        {
            // This uses CreateConnectionString rather than the main-database string that the
            // insert methods use, so the settings are read from whichever database that string
            // points to.
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlDataAdapter Da = new SqlDataAdapter();
            try
            {
                DataTable Dt = new DataTable();
                // The procedure runs as a text batch, "EXEC ...", with the default Text command
                // type, not through CommandType.StoredProcedure. No parameters are passed.
                Da.SelectCommand = new SqlCommand("EXEC Pr_Select_AccSoftStetting", Connection);
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards. The Close in finally covers the case where Fill throws midway.
                Da.Fill(Dt);
                return Dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");

                return null;
            }
            finally
            {
                Connection.Close();
            }
        }


        /// <summary>
        /// Returns the delivery records for one invoice, identified by its id and type, or null
        /// after logging if the query fails.
        /// </summary>
        public DataTable Pr_Select_FactorItemDeliverys(int FactorId, int FactorType)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Select_FactorItemDeliverys";

                // Both ints are sent as BigInt. Widening from 32 to 64 bits never loses a value,
                // so any FactorId fits.
                Command.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter DataAdapeter = new SqlDataAdapter();
                DataAdapeter.SelectCommand = Command;
                // Fill opens the connection on demand here as well. An invoice with no deliveries
                // yields an empty table, not null.
                DataAdapeter.Fill(Dt);
                return Dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");

                // A null return means the query failed, while an empty table means it ran and
                // found nothing. Callers can tell the two cases apart.
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Returns the combined item totals across the deliveries of one invoice. Its parameter
        /// handling and null-on-failure behaviour match Pr_Select_FactorItemDeliverys.
        /// </summary>
        public DataTable Pr_Select_TotalReport_FactorItemDelivery_Items(int FactorId, int FactorType)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Select_TotalReport_FactorItemDelivery_Items";

                Command.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter DataAdapeter = new SqlDataAdapter();
                DataAdapeter.SelectCommand = Command; 
                // The adapter is created without a connection of its own and takes it from
                // Command. That is why Command.Connection has to be set before Fill runs.
                DataAdapeter.Fill(Dt);
                return Dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");

                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
         
        /// <summary>
        /// Returns the items of one delivery of an invoice. The delivery id comes in as a string,
        /// while type and invoice id are ints.
        /// </summary>
        public DataTable Pr_Select_FactorItemDelivery_Items(string FactorItemDeliveryId , int FactorType, int FactorId)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Select_FactorItemDelivery_Items";

                // The string delivery id is converted to BigInt at execution. For example, "57"
                // becomes 57, while an empty or non-numeric string throws inside the try, is
                // logged and yields null.
                Command.Parameters.AddWithValue("@FactorItemDeliveryId", FactorItemDeliveryId).SqlDbType = SqlDbType.BigInt;
                // FactorType is typed Int here, but the two delivery methods above send it as
                // BigInt.
                Command.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
                Command.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter DataAdapeter = new SqlDataAdapter();
                DataAdapeter.SelectCommand = Command;
                DataAdapeter.Fill(Dt);
                return Dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CC_Grants_OfBranch_ForCentral", "", "0", "");

                return null;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one delivery record on behalf of a user and returns Execute's result. There is
        /// no try block here, so how exceptions surface depends entirely on Execute.
        /// </summary>
        public bool Pr_Del_FactorItemDelivery(string FactorItemDeliveryId, string UserID)
        {
            Command_SP("Pr_Del_FactorItemDelivery");
            // Both the delivery id and the user id are strings bound as BigInt, so both must hold
            // whole numbers within the 64-bit range.
            SqlCmd.Parameters.AddWithValue("@Id", FactorItemDeliveryId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserID).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
    }
}
