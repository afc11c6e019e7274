/*
 * Reads and writes sales factors, temporary factors, back-sell factors, customer and product rows
 * for the DBFunctions class. Most methods follow one pattern: Command_SP names a stored procedure,
 * parameters are added to the shared SqlCmd, and Execute or FillMethod runs it. The result is then
 * read from an output parameter or from the first row, with "0" or "1" as the fallback string. The
 * navigation and max/min helpers instead build SELECT text and hand it to Run_Query.
 * Pr_Select_CustomerInfo and Pr_Ins_TempFactorItem_BeforSaveFactor open their own connection, pick
 * a connection string from their flags, and log exceptions through Application_Log.
 */
using System;
using System.Data;
using DataAccess;
using DataAccess.DataProviders;
using LorveVik;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Other Functions
        #region Pr_ChangePerson_Of_Factor
        public string Pr_ChangePerson_Of_Factor(int FactorType, DP_AddFastPerson_Items Data, string UserId)
        {
            // Parameters are added only after Command_SP, because they go onto the shared SqlCmd
            // that it sets up for this procedure.
            Command_SP("Pr_ChangePerson_Of_Factor");

            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@FactorId", Data.Factor_Id).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@PersonId", Data.Person_Id).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@PersonName", Data.FullName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonPhone", Data.Phone).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonAddress", Data.Address).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonId_InCentral", Data.PersonIdInCentral).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ReagentId", Data.ReagentId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ReagentName", Data.Reagent_MobileName).SqlDbType = SqlDbType.NVarChar;

            // UserId arrives as a string but is typed BigInt, so ADO.NET converts it when the
            // command runs.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            // AddWithValue with 0 infers an Int parameter, and that becomes the type of the output
            // value the procedure can send back.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // @ResId is read only on success. On failure the fixed "0" is returned instead, so
            // callers cannot tell a failure from a procedure that set 0.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region Pr_Select_CustomerInfo
        /// <summary>
        /// Loads one customer's row into a new DataTable. The table is empty when no row matches,
        /// and null when an exception is caught and logged.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo(string CustomerId, int RunScript, bool OpenFormsForFoodCourt = false)
        {
            SqlConnection Conn = new SqlConnection();
            // RunScript 10 takes the food-court main connection whatever OpenFormsForFoodCourt
            // says. Any other value lets the flag choose between the food-court groups string and
            // the default string.
            if (RunScript == 10)
                Conn = new SqlConnection(Create_FoodCourt_Main_ConnectionString());
            else
                Conn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());

            // A local SqlCommand is declared here, so the shared SqlCmd and its parameters are not
            // touched by this call.
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = Conn;
                SqlCmd.CommandType = CommandType.StoredProcedure;

                SqlCmd.CommandText = "Pr_Select_CustomerInfo";

                // The string id is sent as BigInt, so a value that cannot be converted fails at
                // Fill and ends in the catch below.
                SqlCmd.Parameters.AddWithValue("@Id", CustomerId).SqlDbType = SqlDbType.BigInt;

                DataTable dataTable = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = SqlCmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, which
                // is why there is no explicit Open here.
                da.Fill(dataTable);
                return dataTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CustomerInfo", "", "0", "");
                return null;
            }
            finally
            {
                // Close runs on both the success path and the exception path, and calling it on a
                // connection that is already closed is allowed.
                Conn.Close();
            }
        }
        #endregion

        #region Pr_Select_Customers_ByPhones
        /// <summary>
        /// Looks up customers by the Phones string, sent as a single NVarChar parameter.
        /// </summary>
        public DataTable Pr_Select_Customers_ByPhones(int RunScript_Type, string Phones)
        {
            // RunScript_Type is set on the shared Parameters object before the fill and put back
            // to 0 right after, so the value covers only this one call.
            Parameters.RunScript_Type = RunScript_Type;

            Command_SP("Pr_Select_Customers_ByPhones");

            SqlCmd.Parameters.AddWithValue("@Phones", Phones).SqlDbType = SqlDbType.NVarChar;

            // The reset below comes after FillMethod returns normally, so an exception thrown from
            // FillMethod would leave RunScript_Type at the caller's value.
            DataTable dt = FillMethod();

            Parameters.RunScript_Type = 0;
            return dt;
        }

        #endregion

        #region Select_AllFactorsInfo
        /// <summary>
        /// Returns every column of dbo.orders. The caller supplies the entire tail of the
        /// statement, including its keyword: for example "WHERE t_show=1" produces "SELECT * FROM
        /// dbo.orders WHERE t_show=1".
        /// </summary>
        public DataTable Select_AllFactorsInfo(string Where)
        {
            string query = "SELECT * FROM dbo.orders";

            if (!string.IsNullOrEmpty(Where))
                query += " " + Where;

            return Run_Query(query, false);
        }

        #endregion

        #region Select_AllFactorItemsInfo
        /// <summary>
        /// Returns only orderItems columns. The inner join to dbo.orders lets the caller's Where
        /// clause filter on order columns as well, e.g. "WHERE dbo.orders.t_show=1".
        /// </summary>
        public DataTable Select_AllFactorItemsInfo(string Where)
        {
            string query = "SELECT dbo.orderItems.* FROM dbo.orderItems INNER JOIN dbo.orders ON dbo.orders.t_orderID = dbo.orderItems.t_orderID";

            if (!string.IsNullOrEmpty(Where))
                query += " " + Where;

            return Run_Query(query, false);
        }

        #endregion

        #region Select_Next_Preview_FactorId
        /// <summary>
        /// Finds the factor id next to Id among orders with t_show=1, optionally limited to the
        /// current user's orders through t_staff. Returns "0" when Id is not a number or when no
        /// neighbour exists.
        /// </summary>
        public string Select_Next_Preview_FactorId(string Id, bool Next, bool AllFactor)
        {
            long idValue;
            // Parsing into a long means only a numeric value is placed into the query text. Input
            // such as "abc" returns "0" without running a query.
            if (!long.TryParse(Id, out idValue))
                return "0";

            string query = "SELECT t_orderID FROM dbo.orders";

            // Next searches upward in ascending order and Previous searches downward in descending
            // order, so the first row is always the nearest neighbour. Example: Id "120", Next
            // true, AllFactor false, UserId 5 gives "SELECT t_orderID FROM dbo.orders WHERE
            // t_show=1 AND t_staff=5 AND t_orderID>120 ORDER BY t_orderID ASC".
            if (Next)
            {
                if (!AllFactor)
                    query += " WHERE t_show=1 AND t_staff=" + Parameters.UserId + " AND t_orderID>" + idValue;
                else
                    query += " WHERE t_show=1 AND t_orderID>" + idValue;

                query += " ORDER BY t_orderID ASC";
            }
            else
            {
                if (!AllFactor)
                    query += " WHERE t_show=1 AND t_staff=" + Parameters.UserId + " AND t_orderID<" + idValue;
                else
                    query += " WHERE t_show=1 AND t_orderID<" + idValue;

                query += " ORDER BY t_orderID DESC";
            }

            DataTable dt = Run_Query(query, false);
            // A null table and an empty result both map to "0", which callers can treat as "no
            // further factor in that direction".
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["t_orderID"].ToString();
        }
        #endregion

        #region Select_Max_Min_FactorId
        /// <summary>
        /// Returns the highest or lowest visible factor id as a string. ISNULL turns an empty match
        /// into 0, so "0" means no factor either way.
        /// </summary>
        public string Select_Max_Min_FactorId(bool Max, bool AllFactor)
        {
            string query = "SELECT ISNULL(MAX(t_orderID), 0) AS Id FROM dbo.orders WHERE t_show=1";
            if (!Max)
                query = "SELECT ISNULL(MIN(t_orderID), 0) AS Id FROM dbo.orders WHERE t_show=1";
            // The base query already has a WHERE clause, so the user filter is joined with And.
            // Example: Max true, AllFactor false, UserId 7 gives "... WHERE t_show=1 And
            // t_staff=7".
            if (!AllFactor)
                query += " And t_staff=" + Parameters.UserId;

            DataTable dt = Run_Query(query, false);
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["Id"].ToString();
        }
        #endregion

        #region Select_Max_Min_BackSellFactorId
        /// <summary>
        /// Does the same job for dbo.BackSellFactors. That table has no t_show condition, so the
        /// whole table is searched unless the user filter applies.
        /// </summary>
        public string Select_Max_Min_BackSellFactorId(bool Max, bool AllFactor)
        {
            string query = "SELECT ISNULL(MAX(Id), 0) AS Id FROM dbo.BackSellFactors";
            if (!Max)
                query = "SELECT ISNULL(MIN(Id), 0) AS Id FROM dbo.BackSellFactors";
            // The base query here has no WHERE clause, so the user filter starts one. The factor
            // version appends with And instead.
            if (!AllFactor)
                query += " WHERE UserId=" + Parameters.UserId;

            DataTable dt = Run_Query(query, false);
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["Id"].ToString();
        }
        #endregion

        #region Select_Next_Preview_BackSellFactorId
        /// <summary>
        /// Steps to the neighbouring back-sell factor id with the same rules as
        /// Select_Next_Preview_FactorId, without the t_show condition. Returns "0" for a
        /// non-numeric Id or when there is no neighbour.
        /// </summary>
        public string Select_Next_Preview_BackSellFactorId(string Id, bool Next, bool AllFactor)
        {
            long idValue;
            if (!long.TryParse(Id, out idValue))
                return "0";

            string query = "SELECT Id FROM dbo.BackSellFactors";

            // Example: Id "40", Next false, AllFactor true gives "SELECT Id FROM
            // dbo.BackSellFactors WHERE Id<40 ORDER BY Id DESC", so the first row is 39 or the
            // nearest lower id.
            if (Next)
            {
                if (!AllFactor)
                    query += " WHERE UserId=" + Parameters.UserId + " AND Id>" + idValue;
                else
                    query += " WHERE Id>" + idValue;

                query += " ORDER BY Id ASC";
            }
            else
            {
                if (!AllFactor)
                    query += " WHERE UserId=" + Parameters.UserId + " AND Id<" + idValue;
                else
                    query += " WHERE Id<" + idValue;

                query += " ORDER BY Id DESC";
            }

            DataTable dt = Run_Query(query, false);
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["Id"].ToString();
        }
        #endregion

        #region Select_TotalPayment
        /// <summary>
        /// Reads the payment totals for one reference and picks which figure to return. TypePay is
        /// only ever set to true here, never to false, so the caller's value stays unless the
        /// TotalPay branch is taken.
        /// </summary>
        public string Select_TotalPayment(int RefType, string RefId, bool ReturnFactor, ref bool TypePay)
        {
            Command_SP("Pr_Select_TotalPayment");

            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();

            // With no row, "0" is returned and TypePay is left untouched.
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
            {
                // Traces for the non-return case. TotalPayEdit 800 with TotalPay 1000 returns
                // TotalPayFactor. TotalPayEdit -50 with TotalPay 1000 returns "-50". TotalPayEdit
                // 1000 with TotalPay 1000 sets TypePay and returns TotalPay.
                if (!ReturnFactor)
                {
                    // Convert.ToDecimal throws on DBNull, so each of these columns must hold a
                    // value whenever a row comes back.
                    if (Convert.ToDecimal(dt.Rows[0]["TotalPayEdit"]) < Convert.ToDecimal(dt.Rows[0]["TotalPay"]))
                    {
                        if (Convert.ToDecimal(dt.Rows[0]["TotalPayEdit"]) < 0)
                            return dt.Rows[0]["TotalPayEdit"].ToString();
                        else
                            return dt.Rows[0]["TotalPayFactor"].ToString();
                    }
                    else
                    {
                        TypePay = true;
                        return dt.Rows[0]["TotalPay"].ToString();
                    }
                }
                else
                {
                    // For a returned factor the total is passed back as it is, with no comparison
                    // and no change to TypePay.
                    return dt.Rows[0]["TotalPay"].ToString();
                }
            }
        }
        #endregion

        #region Select_ProductInfo
        /// <summary>
        /// Returns the products row for one id, or null when ProductId is not numeric. In that case
        /// no query is run.
        /// </summary>
        public DataTable Select_ProductInfo(string ProductId)
        {
            long productIdValue;
            if (!long.TryParse(ProductId, out productIdValue))
                return null;

            string query = "SELECT * FROM dbo.products WHERE t_productID=" + productIdValue;
            return Run_Query(query, false);
        }

        #endregion

        #region Pr_SelectProductInfo_AfterSelectInFactor
        /// <summary>
        /// Fetches product details for a factor line. ProductId, UserId and StorageId are sent as
        /// NVarChar here, not BigInt, so the procedure receives them as text. StorageId defaults to
        /// an empty string.
        /// </summary>
        public DataTable Pr_SelectProductInfo_AfterSelectInFactor(string ProductId, string PersonId, int FormType, string Search_IdOrName, string UserId, DateTime dateTimeLastPurchase, string StorageId = "")
        {
            Command_SP("Pr_SelectProductInfo_AfterSelectInFactor");

            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@FormType", FormType).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@Search_IdOrName", Search_IdOrName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@DatetimeLastPurchasePrice", dateTimeLastPurchase).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }
        #endregion

        #region Pr_ReturnFactor
        public string Pr_ReturnFactor(string FactorId, string UserId)
        {
            Command_SP("Pr_ReturnFactor");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
            {
                // A database NULL arrives as DBNull rather than null, so it passes this check and
                // DBNull.ToString() gives an empty string, not "0".
                if (SqlCmd.Parameters["@ResId"].Value != null)
                    return SqlCmd.Parameters["@ResId"].Value.ToString();
            }

            return "0";
        }
        #endregion

        #region Pr_Delete_ReturnFactor
        public string Pr_Delete_ReturnFactor(string FactorId, bool RemoveAccDocs, string UserId)
        {
            Command_SP("Pr_Delete_ReturnFactor");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = SqlDbType.Bit;

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
            {
                if (SqlCmd.Parameters["@ResId"].Value != null)
                    return SqlCmd.Parameters["@ResId"].Value.ToString();
            }

            return "0";
        }
        #endregion

        #region Pr_GetNextFactorNumber
        /// <summary>
        /// Returns the MaxNumber the procedure computes for the date and user, as a string. "1" is
        /// the fallback for an empty result or any exception.
        /// </summary>
        public string Pr_GetNextFactorNumber(DateTime Date, string UserId)
        {
            try
            {
                Command_SP("Pr_GetNextFactorNumber");

                SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = FillMethod();

                if (dt == null || dt.Rows.Count == 0)
                    return "1";

                // The value goes through Convert.ToInt64, so "0042" comes back as "42". A DBNull
                // column gives "", which throws a FormatException and lands on the "1" fallback.
                return Convert.ToInt64(dt.Rows[0]["MaxNumber"].ToString()).ToString();
            }
            catch
            {
                return "1";
            }
        }
        #endregion

        #region Pr_GetNextTempFactorNumber
        /// <summary>
        /// Follows the same steps as Pr_GetNextFactorNumber against the temporary-factor numbering
        /// procedure, with the same "1" fallback for an empty result or an error.
        /// </summary>
        public string Pr_GetNextTempFactorNumber(DateTime Date, string UserId)
        {
            try
            {
                Command_SP("Pr_GetNextTempFactorNumber");

                SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = FillMethod();

                if (dt == null || dt.Rows.Count == 0)
                    return "1";

                return Convert.ToInt64(dt.Rows[0]["MaxNumber"].ToString()).ToString();
            }
            catch
            {
                return "1";
            }
        }
        #endregion

        #region Pr_GetNextBackSellFactorNumber
        /// <summary>
        /// Takes no parameters, so the back-sell number does not depend on date or user. An empty
        /// result or any error gives "1".
        /// </summary>
        public string Pr_GetNextBackSellFactorNumber()
        {
            try
            {
                Command_SP("Pr_GetNextBackSellFactorNumber");

                DataTable dt = FillMethod();

                if (dt == null || dt.Rows.Count == 0)
                    return "1";

                return Convert.ToInt64(dt.Rows[0]["MaxNumber"].ToString()).ToString();
            }
            catch
            {
                return "1";
            }
        }
        #endregion

        #region Pr_InsUp_TempFactor
        public string Pr_InsUp_TempFactor(DP_TempFactor DP_Items)
        {
            Command_SP("Pr_InsUp_TempFactor");

            SqlCmd.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;

            SqlCmd.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@DeliveryName", DP_Items.DeliveryName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@DeliveryPhone", DP_Items.DeliveryPhone).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@DeliveryAddress", DP_Items.DeliveryAddress).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PeykId", DP_Items.PeykId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@TableNumber", DP_Items.TableNumber).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@NumberPepole", DP_Items.NumberPepole).SqlDbType = SqlDbType.Int;

            // Commas are removed before the BigInt conversion, so a formatted amount such as
            // "1,250,000" is sent as 1250000. The same is done for ProductDiscount, TotalAmount,
            // TaxAmount and DriverAmount.
            SqlCmd.Parameters.AddWithValue("@FactorDiscount", DP_Items.FactorDiscount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ProductDiscount", DP_Items.ProductDiscount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@TotalAmount", DP_Items.TotalAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@TaxAmount", DP_Items.TaxAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;

            // Tax_Amount and TaxPrecent go through unchanged as Decimal, separate from the
            // comma-stripped TaxAmount above.
            SqlCmd.Parameters.AddWithValue("@Tax_Amount", DP_Items.Tax_Amount).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@DriverAmount", DP_Items.DriverAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@SalesmanId", DP_Items.SalesmanId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DP_Items.DiscountAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ServicePrecent", DP_Items.ServicePrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@ServiceAmount", DP_Items.ServiceAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@FactorType", DP_Items.FactorType).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@CustomerDiscountPrecent", DP_Items.CustomerDiscountPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@CustomerDiscountAmount", DP_Items.CustomerDiscountAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@CustomerSalesmanAmount", DP_Items.CustomerSalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@CustomerSalesmanPrecent", DP_Items.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@FactorSalesmanAmount", DP_Items.FactorSalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@TotalSalesmanAmount", DP_Items.TotalSalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@FinalAmount", DP_Items.FinalAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@TempFactorType", DP_Items.TempFactorType).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@DiscountPrecentForItems", DP_Items.DiscountPrecentForItems).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@TotalServiceAmount", DP_Items.TotalServiceAmount).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@RoundDiscountAmount", DP_Items.RoundDiscountAmount).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@WeightTare", DP_Items.WeightTare).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@btnTopFormTempFactorId", DP_Items.btnTopFormTempFactorId).SqlDbType = SqlDbType.BigInt;

            // This method reads its output from @RetId, while the neighbouring methods use @ResId.
            // The name must match the procedure's output parameter.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            if (Execute())
            {
                if (SqlCmd.Parameters["@RetId"].Value != null)
                    return SqlCmd.Parameters["@RetId"].Value.ToString();
                else
                    return "0";
            }
            else
                return "0";
        }
        #endregion

        #region Pr_InsUp_TempFactorItem
        /// <summary>
        /// Inserts or updates one temporary factor line. Returns Execute's result directly, because
        /// the procedure has no output value to read.
        /// </summary>
        public bool Pr_InsUp_TempFactorItem(DP_TemFactorItem DP_Items)
        {
            Command_SP("Pr_InsUp_TempFactorItem");

            SqlCmd.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@FactorId", DP_Items.FactorId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Items.ProductId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ProductFullName", DP_Items.ProductFullName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@Count", DP_Items.Count).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@OnePrice", DP_Items.OnePrice).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@PackagingCostPrecent", DP_Items.PackagingcCostPrecent).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@PackagingCostAmount", DP_Items.PackagingcCostAmount).SqlDbType = SqlDbType.Decimal;

            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;

            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ItemComment", DP_Items.ItemComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@StorageId", DP_Items.StorageId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@WeightTareFix", DP_Items.WeightTareFix).SqlDbType = SqlDbType.Decimal;

            return Execute();
        }
        #endregion

        #region Pr_Ins_TempFactorItem_BeforSaveFactor
        public string Pr_Ins_TempFactorItem_BeforSaveFactor(DP_TemFactorItem DP_Items, bool OpenFormsForFoodCourt)
        {
            // A "/" or "\" used as a decimal separator is turned into "." before the numeric
            // parameters are converted, e.g. a Count of "2/5" becomes "2.5". Only these five
            // fields are rewritten; the others are passed as given.
            DP_Items.Count = DP_Items.Count.Replace("/", ".").Replace("\\", ".");
            DP_Items.OnePrice = DP_Items.OnePrice.Replace("/", ".").Replace("\\", ".");
            DP_Items.DiscountPrecent = DP_Items.DiscountPrecent.Replace("/", ".").Replace("\\", ".");
            DP_Items.SalesmanPrecent = DP_Items.SalesmanPrecent.Replace("/", ".").Replace("\\", ".");
            DP_Items.SalesmanAmount = DP_Items.SalesmanAmount.Replace("/", ".").Replace("\\", ".");

            // OpenFormsForFoodCourt chooses the food-court groups connection string over the
            // default one.
            SqlConnection Conn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            // A local command shadows the shared SqlCmd, so this call does not disturb parameters
            // prepared on the shared command.
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = Conn;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                // The 120-second timeout applies only to this command.
                SqlCmd.CommandTimeout = 120;

                SqlCmd.CommandText = "Pr_Ins_TempFactorItem_BeforSaveFactor";
                SqlCmd.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@FactorId", DP_Items.FactorId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductId", DP_Items.ProductId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductFullName", DP_Items.ProductFullName).SqlDbType = SqlDbType.NVarChar;
                // Count and OnePrice are typed Decimal here, where Pr_InsUp_TempFactorItem uses
                // Float and BigInt, so fractional values can pass.
                SqlCmd.Parameters.AddWithValue("@Count", DP_Items.Count).SqlDbType = SqlDbType.Decimal;
                SqlCmd.Parameters.AddWithValue("@OnePrice", DP_Items.OnePrice).SqlDbType = SqlDbType.Decimal;
                SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@PackagingCostPrecent", DP_Items.PackagingcCostPrecent).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@PackagingCostAmount", DP_Items.PackagingcCostAmount).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                SqlCmd.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.Decimal;
                SqlCmd.Parameters.AddWithValue("@ItemComment", DP_Items.ItemComment).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@StorageId", DP_Items.StorageId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@WeightTareFix", DP_Items.WeightTareFix).SqlDbType = SqlDbType.Decimal;

                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                // The connection is opened explicitly because ExecuteNonQuery, unlike
                // SqlDataAdapter.Fill, requires an open connection.
                Conn.Open();

                SqlCmd.ExecuteNonQuery();

                // The output value is read only after ExecuteNonQuery, since that is when output
                // parameters are filled in.
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // Conversion errors and database errors both end up here, so "0" covers any
                // failure.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_TempFactorItem_BeforSaveFactor", "", "0", "");
                return "0";
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion

        #endregion
    }
}
