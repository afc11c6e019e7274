/*
 * Wraps stored procedures and one text query on the database reached through the inherited
 * Create_FoodCourt_Groups_ConnectionString. Each public method builds its own SqlConnection and
 * closes it in a finally block, so the methods share no connection or state and can be called in
 * any order. Read methods hand the command to a SqlDataAdapter and return a DataTable or DataSet.
 * Write methods open the connection, run ExecuteNonQuery and return either a flag or the
 * procedure's @ResId output as text. Exceptions thrown inside each try block are logged through
 * Application_Log and turned into a return value of null, false or "-2".
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using PublicFunctions;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    /// <summary>
    /// Gets Check_Connect_Database and Create_FoodCourt_Groups_ConnectionString from
    /// FoodCourt_DataBase; every method below builds its connection from that connection string.
    /// </summary>
    public class FoodCourt_DBFunctions : FoodCourt_DataBase
    {
        /// <summary>
        /// Passes straight through to the inherited Check_Connect_Database, so callers of this
        /// class can test the connection without touching the base type.
        /// </summary>
        public Boolean Check_Connect_DB()
        {
            return Check_Connect_Database();
        }
        public DataTable Pr_Select_FoodCourt_Group_Info()
        {
            // The connection is built before the try, so an exception from the constructor, such
            // as a malformed connection string, goes to the caller instead of being logged.
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.Text;
                // This is a plain text query, not a procedure, and it returns every column of
                // dbo.SoftwareMasterInfo, so callers depend on that table's current column set.
                cmd.CommandText = "SELECT * FROM dbo.SoftwareMasterInfo";
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill opens the closed connection itself and closes it again afterwards, which is
                // why no Conn.Open() comes before it.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "FoodCourt_DBFunctions-Pr_Select_FoodCourt_Group_Info", "", "0", "");
                // Null means an exception occurred, while an empty table means the query ran and
                // returned no rows, so callers must check for null before reading rows.
                return null;
            }
            finally
            {
                // Closing an already closed connection does nothing, so this costs nothing after
                // Fill and still releases the connection if an error happened while it was open.
                Conn.Close();
            }
        }
        /// <summary>
        /// Sends the shift flag and the date range to FoodCourt_Pr_Select_SellAmounts and returns
        /// the first result set; whether the range ends are inclusive is decided inside the
        /// procedure.
        /// </summary>
        public DataTable FoodCourt_Pr_Select_SellAmounts(Boolean Shift, DateTime FromDate, DateTime ToDate)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "FoodCourt_Pr_Select_SellAmounts";
                // Setting SqlDbType after AddWithValue overrides the type inferred from the .NET
                // value, so each parameter reaches the procedure with the SQL type written here.
                cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
                // SQL datetime starts in the year 1753, so passing a value such as
                // DateTime.MinValue fails when the command runs, and the method returns null
                // through the catch.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "FoodCourt_DBFunctions-Pr_Select_FoodCourt_Group_Info", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Marks a factor as printed. It returns true only when ExecuteNonQuery finishes without an
        /// exception, whatever number of rows the procedure changed.
        /// </summary>
        public Boolean Pr_Update_Factor_IsPrinted(String FactorId)
        {
            Boolean Ok = false;
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_Factor_IsPrinted";
                // FactorId arrives as a string but is declared BigInt, so it is converted when the
                // command runs; a value such as "12a" or an empty string throws, and the method
                // returns false.
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                // An explicit Open is needed here because ExecuteNonQuery, unlike Fill, does not
                // open the connection itself.
                Conn.Open();
                cmd.ExecuteNonQuery();
                Ok = true;
            }
            catch (Exception ex)
            {
                Ok = false;
                // The input goes into the log entry, for example "FactorId=1045", so a failed
                // update can be traced back to its factor.
                String InputData = "FactorId=" + FactorId;
                Application_Log.Write_To_LogFile(ex.Message, "OtherDBFunctions-Pr_Update_Factor_IsPrinted", InputData, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Ok;
        }
        /// <summary>
        /// Runs Pr_Select_Report_MultiBrench, whose name differs from this method's, with the date
        /// range, three text filters and the shift flag, and returns the first result set.
        /// </summary>
        public DataTable ListSellProductToBranch(DateTime FromDate, DateTime ToDate, String GroupProduct, String ProductNumber, String ProductName, Boolean Shift)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Report_MultiBrench";
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                // The three filter strings are passed unchanged as nvarchar; how an empty string
                // or a partial name is matched is up to the procedure.
                cmd.Parameters.AddWithValue("@GroupProduct", GroupProduct).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ProductNumber", ProductNumber).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "FoodCourt_DBFunctions-ListSellProductToBranch", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Returns the first result set of Pr_CountSellProduct_Report_MultiBranch for one product
        /// id, a date range and the shift flag.
        /// </summary>
        public DataTable Pr_CountSellProduct_Report_MultiBranch(DateTime FromDate, DateTime ToDate, String ProductId, Boolean Shift)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_CountSellProduct_Report_MultiBranch";
                // ProductId is a string converted to BigInt at execution, so a non-numeric id is
                // logged and the method returns null.
                cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "FoodCourt_DBFunctions-ListSellProductToBranch", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Returns the rows that Pr_Select_And_Check_CustomerBranch yields for one customer id. An
        /// empty table means the procedure returned no rows, and null means an exception was
        /// caught.
        /// </summary>
        public DataTable Pr_Select_And_Check_CustomerBranch(String CustomerId)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_And_Check_CustomerBranch";
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "FoodCourt_DBFunctions-Pr_Select_And_Check_CustomerBranch", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        public String Pr_Ins_Customer_To_Branch(String CustomerId, String FullName, String CustomerNumber, String t_mobile)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_Customer_To_Branch";

                // Here CustomerId is declared Int, not BigInt as in
                // Pr_Select_And_Check_CustomerBranch. A numeric string above 2147483647 therefore
                // fails on execution, and the method returns "-2".
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@CustomerNumber", CustomerNumber).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@t_mobile", t_mobile).SqlDbType = SqlDbType.NVarChar;
                // The value 0 makes the parameter an int, so no Size is needed. Because it is
                // Output only, the procedure's assignment is what comes back.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                cmd.ExecuteNonQuery();
                // Output values can be read only after ExecuteNonQuery returns; if the procedure
                // leaves @ResId NULL, it comes back as DBNull, whose ToString is an empty string.
                return cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Product_ForBranch", "", "0", "");
                return "-2";
            }
            finally
            {
                Conn.Close();
            }
        }
        public String Pr_Select_UserId_From_Branch(String UserId)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_UserId_From_Branch";

                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                cmd.ExecuteNonQuery();
                return cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_UserId_From_Branch", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Fills a DataSet instead of a DataTable, so each result set the procedure returns becomes
        /// its own table, named Table, Table1 and so on.
        /// </summary>
        public DataSet Pr_Select_CustomerIds_From_Center(String CustomerId , String CustomerIds)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_CustomerIds_From_Center";

                // The single CustomerId and the CustomerIds list both go out as nvarchar; how the
                // list is delimited and split is left to the procedure.
                cmd.Parameters.AddWithValue("@CustomerIds", CustomerIds).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;

                DataSet dt = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Product_ForBranch", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        public String Pr_Ins_BranchSettings(DP_BranchSetting_Items Data, String varcharBranchUser, String varcharbranchCustomer)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_BranchSettings";

                cmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@MainPersonId", Data.MainPersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@WebServiceUrl", Data.WebServiceUrl).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MainDataBaseAddress", Data.MainDataBaseAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MainDataBaseSqlInstance", Data.MainDataBaseSqlInstance).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MainDataBaseName", Data.MainDataBaseName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UseCustomerClubCentral", Data.UseCustomerClubCentral).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@SystemId_Branch", Data.SystemId_Branch).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SendProductFromCenterToBranch", Data.SendProductFromCenterToBranch).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@SendFactorToBranchForCustomerId", Data.SendFactorToBranchForCustomerId).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SendFactorToBranchExceptForCustomerId", Data.SendFactorToBranchExceptForCustomerId).SqlDbType = SqlDbType.NVarChar;
                // These two strings come from the method's own arguments, not from Data, and are
                // sent as nvarchar under the parameter names shown.
                cmd.Parameters.AddWithValue("@varcharBranchUser", varcharBranchUser).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@varcharbranchCustomer", varcharbranchCustomer).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SendTypePrice", Data.SendTypePrice).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                cmd.ExecuteNonQuery();
                return cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_BranchSettings", "", "0", "");
                return "-2";
            }
            finally
            {
                Conn.Close();
            }
        }
        public String Pr_InsUp_Product_ForBranch(DP_ProductItems Data)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_Product_ForBranch";

                // Property and parameter names do not always match. For example, t_productID feeds
                // @ProductId, t_product feeds @ProductName, t_category feeds @GroupName, t_ExTax_s
                // feeds @SellPrice and t_line1 feeds @Comment, so check this mapping before
                // renaming either side.
                cmd.Parameters.AddWithValue("@ProductId", Data.t_productID).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ProductName", Data.t_product).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupId", Data.t_sentToPrinterPizza).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.t_category).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Unit", Data.Unit).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@UnitName", Data.UnitName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UnitType", Data.UnitType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@SellPrice", Data.t_ExTax_s).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@ProductType", Data.ProductType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Barcode", Data.t_barcode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Data.t_line1).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ProductName2", Data.ProductName2).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@doNotDiscount", Data.doNotDiscount).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@DiscountPrecent", Data.DiscountPrecent).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@AllowNegative", Data.AllowNegative).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@Notify", Data.t_notify).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ExpireDate", Data.ExpireDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@CreateDate", Data.CreateDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@CreateDateType", Data.CreateDateType).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@ExpireDateType", Data.ExpireDateType).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@Unit2", Data.Unit2).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Unit2Name", Data.Unit2Name).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Unit2Type", Data.Unit2Type).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@UnitsFormulaActive", Data.UnitsFormulaActive).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@UnitsFormula", Data.UnitsFormula).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@SellPrice2", Data.SellPrice2).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@Unit2Barcode", Data.Unit2Barcode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DefaultUnit", Data.DefaultUnit).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@IgnoreStock", Data.t_ignoreStock).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Show", Data.t_show).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PriceOnProduct", Data.PriceOnProduct).SqlDbType = SqlDbType.Decimal;
                // TaxPrecent is the only value sent as float; the other percentages and amounts go
                // out as decimal.
                cmd.Parameters.AddWithValue("@TaxPrecent", Data.TaxPrecent).SqlDbType = SqlDbType.Float;
                cmd.Parameters.AddWithValue("@PackagingCostPrecent", Data.PackagingCostPrecent).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@PackagingCostAmount", Data.PackagingCostAmount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@Country_Manufacture", Data.Country_Manufacture).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@BrandName", Data.BrandName).SqlDbType = SqlDbType.NVarChar;

                // Adding the output last is fine, because with CommandType.StoredProcedure the
                // parameters are matched by name, not by position.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                cmd.ExecuteNonQuery();
                return cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Product_ForBranch", "", "0", "");
                return "-2";
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}
