/*
 * Writes temp factor headers, temp factor items, wallet charges and comment grants to SQL Server,
 * and reads and deletes temp factor data, mostly through stored procedures. Each write method
 * opens its own SqlConnection and copies the fields of a DataAccess.DataProviders object into
 * typed parameters. It executes the command and returns either the procedure's @RetId output as a
 * string or a bool. Exceptions are not rethrown: they are written through
 * LorveVik.Application_Log, and the method returns "0", false or null. Item rows are keyed by
 * FactorId, which Delete_UnNeed_Items and Check_TempFactorId use to find them. Methods with an
 * OpenFormsForFoodCourt flag use it to pick between the food-court group connection string and the
 * default one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        #region Temp Factors
        public string Pr_InsUp_TempFactor_FromOnlineShop(DataAccess.DataProviders.DP_TempFactor DP_Items)
        {
            // The connection is created per call and closed in the finally block, so nothing stays
            // open between calls. SqlConnection.Close is harmless when Open was never reached.
            SqlConnection sqlcn = new SqlConnection(this.CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_InsUp_TempFactor_FromOnlineShop";
                // Every value is added with AddWithValue and then given an explicit SqlDbType, so
                // the server sees the declared type, not the type inferred from the .NET value.
                // String values set to BigInt, Int or Decimal are converted when the command
                // executes.
                sqlcm.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@FactorNumber", DP_Items.FactorNumber).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
                sqlcm.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@PeykId", DP_Items.PeykId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@TableNumber", DP_Items.TableNumber).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@NumberPepole", DP_Items.NumberPepole).SqlDbType = SqlDbType.Int;
                // The amount strings may carry thousands separators. Removing the commas turns
                // "1,250,000" into "1250000", which can then convert to the Decimal parameter. A
                // null string throws here inside the try, so the method logs the error and returns
                // "0".
                sqlcm.Parameters.AddWithValue("@FactorDiscount", DP_Items.FactorDiscount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@ProductDiscount", DP_Items.ProductDiscount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TotalAmount", DP_Items.TotalAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TaxAmount", DP_Items.TaxAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                // Tax_Amount and TaxPrecent are passed without comma removal, unlike TaxAmount
                // above. They need no comma handling at this point, so a value from this object
                // must already be convertible as it stands.
                sqlcm.Parameters.AddWithValue("@Tax_Amount", DP_Items.Tax_Amount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@DriverAmount", DP_Items.DriverAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@SalesmanId", DP_Items.SalesmanId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@DiscountAmount", DP_Items.DiscountAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@ServicePrecent", DP_Items.ServicePrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@ServiceAmount", DP_Items.ServiceAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@FactorType", DP_Items.FactorType).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerDiscountPrecent", DP_Items.CustomerDiscountPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@CustomerDiscountAmount", DP_Items.CustomerDiscountAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerSalesmanAmount", DP_Items.CustomerSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerSalesmanPrecent", DP_Items.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@FactorSalesmanAmount", DP_Items.FactorSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TotalSalesmanAmount", DP_Items.TotalSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@FinalAmount", DP_Items.FinalAmount).SqlDbType = SqlDbType.Decimal;

                // TempFactorType and TempFactorId are sent along with the header. The item insert
                // also takes a TempFactorType, so the header and its items can carry the same
                // value.
                sqlcm.Parameters.AddWithValue("@TempFactorType", DP_Items.TempFactorType).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@TempFactorId", DP_Items.TempFactorId).SqlDbType = SqlDbType.Int;

                sqlcm.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;
                // The procedure's customer name, phone and address parameters are filled from the
                // Delivery* properties of the provider object, not from Customer* properties.
                sqlcm.Parameters.AddWithValue("@CustomerName", DP_Items.DeliveryName).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerPhone", DP_Items.DeliveryPhone).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerAddress", DP_Items.DeliveryAddress).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerSex", DP_Items.CustomerSex).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerCode", DP_Items.CustomerCode).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerReagentCode", DP_Items.CustomerReagentCode).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerEmail", DP_Items.CustomerEmail).SqlDbType = SqlDbType.NVarChar;

                sqlcm.Parameters.AddWithValue("@DiscountCode", DP_Items.DiscountCode).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@CustomerClubAmount", DP_Items.CustomerClubAmount).SqlDbType = SqlDbType.Decimal;

                sqlcm.Parameters.AddWithValue("@PaymentCode", DP_Items.PaymentCode).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@PaymentTitle", DP_Items.PaymentTitle).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@PackageTitle", DP_Items.PackageTitle).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@OrderCode", DP_Items.OrderCode).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@StatusCode", DP_Items.StatusCode).SqlDbType = SqlDbType.Int;

                // The output parameter is seeded with 0, so AddWithValue infers an Int32 type. It
                // must be declared before ExecuteNonQuery so ADO.NET can copy the procedure's
                // assigned value back into it.
                sqlcm.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();

                // The output is read only after ExecuteNonQuery has completed, since the value is
                // filled in at execution time. ToString turns the returned id into the string that
                // callers receive.
                return sqlcm.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_InsUp_TempFactor_FromOnlineShop", "", "0", "");
                return "0";
            }
            finally { sqlcn.Close(); }
        }

        public string Pr_InsUp_TempFactor_ToBrench(DataAccess.DataProviders.DP_TempFactor DP_Items, bool OpenFormsForFoodCourt)
        {
            // When OpenFormsForFoodCourt is true the header goes to the database reached through
            // Create_FoodCourt_Groups_ConnectionString; otherwise it goes to the default
            // connection string.
            SqlConnection sqlcn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_InsUp_TempFactor_ToBrench";

                sqlcm.Parameters.AddWithValue("@FactorNumber", DP_Items.FactorNumber).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
                sqlcm.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@PeykId", DP_Items.PeykId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@TableNumber", DP_Items.TableNumber).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@NumberPepole", DP_Items.NumberPepole).SqlDbType = SqlDbType.Int;
                // This uses the same comma removal as the online-shop insert, so "45,000" reaches
                // the Decimal parameter as "45000". A null amount string throws inside the try and
                // yields "0".
                sqlcm.Parameters.AddWithValue("@FactorDiscount", DP_Items.FactorDiscount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@ProductDiscount", DP_Items.ProductDiscount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TotalAmount", DP_Items.TotalAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TaxAmount", DP_Items.TaxAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@DriverAmount", DP_Items.DriverAmount.Replace(",", "")).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@SalesmanId", DP_Items.SalesmanId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@DiscountAmount", DP_Items.DiscountAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@ServicePrecent", DP_Items.ServicePrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@ServiceAmount", DP_Items.ServiceAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@FactorType", DP_Items.FactorType).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerDiscountPrecent", DP_Items.CustomerDiscountPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@CustomerDiscountAmount", DP_Items.CustomerDiscountAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerSalesmanAmount", DP_Items.CustomerSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerSalesmanPrecent", DP_Items.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@FactorSalesmanAmount", DP_Items.FactorSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TotalSalesmanAmount", DP_Items.TotalSalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@FinalAmount", DP_Items.FinalAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@Tax_Amount", DP_Items.Tax_Amount).SqlDbType = SqlDbType.Decimal;

                sqlcm.Parameters.AddWithValue("@TempFactorType", DP_Items.TempFactorType).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@TempFactorId", DP_Items.TempFactorId).SqlDbType = SqlDbType.Int;

                sqlcm.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;
                // As in the online-shop insert, the customer name, phone and address parameters
                // take the provider's Delivery* values.
                sqlcm.Parameters.AddWithValue("@CustomerName", DP_Items.DeliveryName).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerPhone", DP_Items.DeliveryPhone).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerAddress", DP_Items.DeliveryAddress).SqlDbType = SqlDbType.NVarChar;

                sqlcm.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@DiscountPrecentForItems", DP_Items.DiscountPrecentForItems).SqlDbType = SqlDbType.Float;
                sqlcm.Parameters.AddWithValue("@RoundDiscountAmount", DP_Items.RoundDiscountAmount).SqlDbType = SqlDbType.Float;
                // CallCenterFactorId is sent as a BigInt and is only part of this branch-bound
                // insert.
                sqlcm.Parameters.AddWithValue("@CallCenterFactorId", DP_Items.CallCenterFactorId).SqlDbType = SqlDbType.BigInt;
                // The @RetId output, declared before execution, carries the id back from the
                // procedure, as in the online-shop method.
                sqlcm.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();

                return sqlcm.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_InsUp_TempFactor_ToBrench", "", "0", "");
                return "0";
            }
            finally { sqlcn.Close(); }
        }

        /// <summary>
        /// Inserts one temp factor item through Pr_Ins_TempFactorItem_FromOnlineShop. It returns
        /// true once ExecuteNonQuery completes without throwing, and false after logging otherwise.
        /// No id is returned, so callers that need the item's row cannot get it from here.
        /// </summary>
        public bool Pr_Ins_TempFactorItem_FromOnlineShop(DataAccess.DataProviders.DP_TemFactorItem DP_Items, bool OpenFormsForFoodCourt)
        {
            // The flag picks the database the same way as the branch header insert, so an item
            // reaches the same database as a header sent with the same flag value.
            SqlConnection sqlcn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_Ins_TempFactorItem_FromOnlineShop";
                sqlcm.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
                // FactorId links the item to its header row. Delete_UnNeed_Items and
                // Check_TempFactorId query TempFactorItems by this column.
                sqlcm.Parameters.AddWithValue("@FactorId", DP_Items.FactorId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@ProductId", DP_Items.ProductId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@ProductFullName", DP_Items.ProductFullName).SqlDbType = SqlDbType.NVarChar;
                // Count, OnePrice and the percentage and amount values are bound directly as
                // Decimal. No comma stripping is done here, so they must already be convertible.
                sqlcm.Parameters.AddWithValue("@Count", DP_Items.Count).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@OnePrice", DP_Items.OnePrice).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Decimal;
                // The provider properties are named PackagingcCostPrecent and
                // PackagingcCostAmount, while the procedure parameters are @PackagingCostPrecent
                // and @PackagingCostAmount. Keep both spellings as they are when editing.
                sqlcm.Parameters.AddWithValue("@PackagingCostPrecent", DP_Items.PackagingcCostPrecent).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@PackagingCostAmount", DP_Items.PackagingcCostAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@ItemComment", DP_Items.ItemComment).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@StorageId", DP_Items.StorageId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@Barcode", DP_Items.Barcode).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@TempFactorType", DP_Items.TempFactorType).SqlDbType = SqlDbType.Int;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();

                // Reaching this line means the procedure ran without an exception. It does not
                // report how many rows were affected.
                return true;
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_Ins_TempFactorItem_FromOnlineShop", "", "0", "");
                return false;
            }
            finally { sqlcn.Close(); }
        }
        #endregion

        #region Charge Wallet
        public string Pr_Ins_ChargeWallet_FromOnlineShop(DataAccess.DataProviders.DP_ChargeWalletItems DP_Items)
        {
            SqlConnection sqlcn = new SqlConnection(this.CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_Ins_ChargeWallet_FromOnlineShop";
                sqlcm.Parameters.AddWithValue("@IdWallet", DP_Items.IdWallet).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@DateTimeWallet", DP_Items.DateTimeWallet).SqlDbType = SqlDbType.DateTime;
                // IdMonyWallet is bound as Decimal, while IdWallet is BigInt.
                sqlcm.Parameters.AddWithValue("@IdMonyWallet", DP_Items.IdMonyWallet).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@CustomerName", DP_Items.CustomerName).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerPhone", DP_Items.CustomerPhone).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerAddress", DP_Items.CustomerAddress).SqlDbType = SqlDbType.NVarChar;
                // CustomerSex and CustomerCode are bound as Int. A value that cannot convert makes
                // execution throw, which leads to the logged "0" result.
                sqlcm.Parameters.AddWithValue("@CustomerSex", DP_Items.CustomerSex).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerCode", DP_Items.CustomerCode).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerReagentCode", DP_Items.CustomerReagentCode).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerEmail", DP_Items.CustomerEmail).SqlDbType = SqlDbType.NVarChar;

                // The procedure writes its new id into @RetId, which is read back after
                // ExecuteNonQuery in the same way as the temp factor inserts.
                sqlcm.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();

                return sqlcm.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_Ins_ChargeWallet_FromOnlineShop", "", "0", "");
                return "0";
            }
            finally { sqlcn.Close(); }
        }
        #endregion

        #region CommentGrant
        public string Pr_Ins_CommentGrant_FromOnlineShop(DataAccess.DataProviders.DP_CommentGrantItems DP_Items)
        {
            SqlConnection sqlcn = new SqlConnection(this.CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                // CustomerCode is sent as an Int parameter, and an empty string cannot convert to
                // an integer. Null or "" is therefore replaced with "0" first. This writes back
                // into the caller's DP_Items object, so the caller sees "0" afterwards.
                if (string.IsNullOrEmpty(DP_Items.CustomerCode)) DP_Items.CustomerCode = "0";

                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_Ins_CommentGrant_FromOnlineShop";
                sqlcm.Parameters.AddWithValue("@GrantId", DP_Items.GrantId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@DateTime", DP_Items.DateTime).SqlDbType = SqlDbType.DateTime;
                // Grant is bound as Decimal. Unlike the temp factor amounts, it gets no comma
                // stripping.
                sqlcm.Parameters.AddWithValue("@Grant", DP_Items.Grant).SqlDbType = SqlDbType.Decimal;
                sqlcm.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@CustomerName", DP_Items.CustomerName).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerPhone", DP_Items.CustomerPhone).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerAddress", DP_Items.CustomerAddress).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerSex", DP_Items.CustomerSex).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerCode", DP_Items.CustomerCode).SqlDbType = SqlDbType.Int;
                sqlcm.Parameters.AddWithValue("@CustomerReagentCode", DP_Items.CustomerReagentCode).SqlDbType = SqlDbType.NVarChar;
                sqlcm.Parameters.AddWithValue("@CustomerEmail", DP_Items.CustomerEmail).SqlDbType = SqlDbType.NVarChar;

                sqlcm.Parameters.AddWithValue("@Description", DP_Items.Description).SqlDbType = SqlDbType.NVarChar;
                // @RetId is declared as an Int output before the call, so the procedure's id can
                // be read back once it has run.
                sqlcm.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();

                return sqlcm.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_Ins_CommentGrant_FromOnlineShop", "", "0", "");
                return "0";
            }
            finally { sqlcn.Close(); }
        }
        #endregion
        #region صورتحساب های موقت
        /// <summary>
        /// Deletes the TempFactorItems rows of one factor and returns true when the statement ran,
        /// or false after logging. Only Type 0 builds a statement. With any other Type the command
        /// text stays empty, ExecuteNonQuery throws inside the try, and the method returns false.
        /// </summary>
        public bool Delete_UnNeed_Items(int Type, string FactorId)
        {
            string SQLCommand = "";
            if (Type == 0) SQLCommand = "DELETE FROM dbo.TempFactorItems WHERE FactorId=@FactorId";
            bool RetVal = false;

            SqlConnection sqlcn = new SqlConnection(this.CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.Text;
                sqlcm.CommandText = SQLCommand;
                // A null FactorId is sent as DBNull. A row whose FactorId equals NULL never
                // matches, so nothing is deleted and the result is still true. Non-numeric text
                // fails the BigInt conversion and returns false.
                sqlcm.Parameters.AddWithValue("@FactorId", (object)FactorId ?? DBNull.Value).SqlDbType = SqlDbType.BigInt;
                sqlcn.Open();
                sqlcm.ExecuteNonQuery();
                // RetVal becomes true once the DELETE executes, even when no rows matched. A
                // factor with zero items therefore still reports success.
                RetVal = true;
            }
            catch (Exception exp)
            {
                RetVal = false;
                // The log entry includes the FactorId and the stack trace, so a failed delete can
                // be traced to its factor.
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Delete_UnNeed_Items. TempFactorId=" + FactorId, exp.StackTrace, "0", "");
            }
            finally { sqlcn.Close(); }
            return RetVal;
        }

        /// <summary>
        /// Returns true when TempFactorItems holds no rows for FactorId, and false when at least
        /// one item row exists for it. The database is chosen by OpenFormsForFoodCourt, like the
        /// item insert. For example, a factor with three saved items gives false, and an id with
        /// none gives true.
        /// </summary>
        public bool Check_TempFactorId(string FactorId, bool OpenFormsForFoodCourt)
        {
            string SQLCommand = "SELECT * FROM dbo.TempFactorItems WHERE FactorId=@FactorId";
            DataTable DT_List = new DataTable();

            bool RetVal = false;

            SqlConnection sqlcn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.Text;
                sqlcm.CommandText = SQLCommand;
                sqlcm.Parameters.AddWithValue("@FactorId", (object)FactorId ?? DBNull.Value).SqlDbType = SqlDbType.BigInt;

                // SqlDataAdapter.Fill opens the closed connection itself and closes it again,
                // which is why there is no explicit Open. The Close in the finally block is a
                // no-op after a normal Fill.
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = sqlcm;

                // The whole item row set is loaded only to count it. The rows are not used
                // afterwards.
                da.Fill(DT_List);
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Check_TempFactorId. TempFactorId=" + FactorId, exp.StackTrace, "0", "");
            }
            finally { sqlcn.Close(); }

            RetVal = false;
            // DT_List is created before the try, so it is never null here. The decision rests on
            // Rows.Count alone.
            if (DT_List == null || DT_List.Rows.Count == 0) RetVal = true;

            return RetVal;
        }

        #region لیست صورتحساب های موقت
        /// <summary>
        /// Lists temp factors through Pr_Select_TempFactors using the inherited SqlCmd. Command_SP
        /// must run first to set up that command for the named procedure before the parameters are
        /// attached. FillMethod then executes it and returns the resulting DataTable.
        /// </summary>
        public DataTable Pr_Select_TempFactors(string Customername, string FactorType, string Username, DateTime FromDate
            , DateTime ToDate, string CustomerId, string UserId, int TempFactorType)
        {
            Command_SP("Pr_Select_TempFactors");
            SqlCmd.Parameters.AddWithValue("@Customername", Customername).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // CustomerId and UserId arrive as strings but are typed BigInt, so they are converted
            // when the procedure runs.
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // TempFactorType is an int here, matching the Int type used when headers and items are
            // inserted.
            SqlCmd.Parameters.AddWithValue("@TempFactorType", TempFactorType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        #endregion
        #region اطلاعات جدول صورتحساب های موقت
        /// <summary>
        /// Returns every TempFactors row plus a computed TableName column. The column comes from
        /// dbo.Fn_Get_FactorType_Table applied to each row's FactorType and TableNumber.
        /// </summary>
        public DataTable Select_AllTempFactorsInfo(string Where)
        {
            string SQLCommand = @"SELECT *, dbo.Fn_Get_FactorType_Table(FactorType, TableNumber) AS TableName FROM dbo.TempFactors";
            // Where is appended after a single space exactly as given. It must therefore be a
            // complete clause including its keyword, for example "WHERE Del=0 ORDER BY Id". Null
            // or empty returns all rows.
            if (!string.IsNullOrEmpty(Where)) SQLCommand += @" " + Where;
            return Run_Query(SQLCommand, false);
        }
        #endregion
        #region انتخاب شماره قبلی و بعدی صورتحساب موقت
        /// <summary>
        /// Finds the neighbouring temp factor id of the current user, skipping rows with Del set.
        /// Next=true returns the closest larger Id and Next=false the closest smaller one. "0"
        /// means there is no neighbour or Id is not numeric. For example, with ids 5, 8 and 12 and
        /// Id="8", Next gives "12" and previous gives "5". From "12", Next gives "0".
        /// </summary>
        public string Select_Next_Preview_TempFactorId(string Id, bool Next)
        {
            long IdValue;
            // Parsing first means only the digits of a long value are put into the query text
            // below. Any non-numeric Id ends here with "0" and no query is run.
            if (!long.TryParse(Id, out IdValue)) return "0";

            string SQLCommand = "SELECT Id FROM dbo.TempFactors";
            if (Next)
            {
                // Sorting ascending after Id>current puts the nearest larger id in the first row.
                // The previous branch mirrors this with Id<current and a descending sort.
                SQLCommand += " WHERE Del=0 AND UserId=" + DataAccess.Parameters.UserId + " And Id>" + IdValue;
                SQLCommand += " ORDER BY Id ASC";
            }
            else
            {
                // DataAccess.Parameters.UserId limits browsing to the current user's own temp
                // factors, in both directions.
                SQLCommand += " WHERE Del=0 AND UserId=" + DataAccess.Parameters.UserId + " And Id<" + IdValue;
                SQLCommand += " ORDER BY Id DESC";
            }


            DataTable DT_List = Run_Query(SQLCommand, false);

            // Only the first row is read, and the sort order makes it the nearest id. An empty or
            // null result yields "0", the same value used for an unparsable input.
            if (DT_List == null || DT_List.Rows.Count == 0) return "0";
            else return DT_List.Rows[0]["Id"].ToString();
        }
        #endregion
        #region اقلام صورتحساب های موقت
        /// <summary>
        /// Loads the items of one temp factor through Pr_Select_TempFactorItems and returns them as
        /// a DataTable. EarnStock is passed to the procedure as a Bit. A failure is logged and
        /// returns null, while a factor without items returns an empty table, so callers must
        /// handle both.
        /// </summary>
        public DataTable Pr_Select_TempFactorItems(string FactorId, bool EarnStock)
        {
            SqlConnection sqlcn = new SqlConnection(this.CreateConnectionString());
            SqlCommand sqlcm = new SqlCommand();
            try
            {
                sqlcm.Connection = sqlcn;
                sqlcm.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcm.CommandText = "Pr_Select_TempFactorItems";
                // FactorId is a string bound as BigInt. A non-numeric value fails at execution and
                // leads to the null result.
                sqlcm.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                sqlcm.Parameters.AddWithValue("@EarnStock", EarnStock).SqlDbType = SqlDbType.Bit;

                DataTable DT_List = new DataTable();

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = sqlcm;
                // Fill opens and closes the connection itself. The finally Close only matters when
                // something throws before or during Fill.
                da.Fill(DT_List);
                return DT_List;
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_TempFactorItems", "", "0", "");
                return null;
            }
            finally { sqlcn.Close(); }
        }
        #endregion
        #region حذف صورتحساب موقت
        /// <summary>
        /// Deletes a temp factor through Pr_Delete_TempFactor, passing the acting UserId and a
        /// Comment along with the id. It uses the inherited SqlCmd after Command_SP, like
        /// Pr_Select_TempFactors, and returns whatever the inherited Execute reports.
        /// </summary>
        public bool Pr_Delete_TempFactor(string TempFactorId, string UserId, string Comment)
        {
            Command_SP("Pr_Delete_TempFactor");
            // The method's TempFactorId argument is sent as @FactorId, typed BigInt, so
            // non-numeric text fails when the procedure is executed.
            SqlCmd.Parameters.AddWithValue("@FactorId", TempFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        #endregion
        #endregion
    }
}
