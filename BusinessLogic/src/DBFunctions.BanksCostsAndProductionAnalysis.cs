/*
 * Wraps stored procedures and a few raw SQL queries for banks, costs, database and SMS versions,
 * and four kinds of production analysis. Most methods follow one sequence: Command_SP is called
 * with the procedure name, typed parameters are added to SqlCmd, then FillMethod returns rows or
 * Execute returns a success flag. Insert and update methods read an output parameter back from
 * SqlCmd after Execute, so SqlCmd must not be reused between those two steps.
 * Pr_Set_Allowed_UsedVersion is the exception and builds its own connection and command.
 * Pr_Select_BankList also sets Parameters.RunScript_Type for the duration of its query.
 */
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using PublicFunctions;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        /// <summary>
        /// Lists banks that match the filter in DP_Bank. A null argument is replaced with a filter
        /// of empty strings and -1 flags, so callers can pass null to ask for the unfiltered case
        /// as the procedure defines it. RunScript_Type is raised to 9 only while food-court forms
        /// are open and is set back to 0 after the fill.
        /// </summary>
        public DataTable Pr_Select_BankList(DP_BankItems DP_Bank)
        {
            // Starts from 0 so a value left by an earlier call cannot carry into this query. Only
            // the OpenFormsForFoodCourt flag switches it to 9.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            if (DP_Bank == null)
            {
                DP_Bank = new DP_BankItems();
                // The chained assignment gives all five text filters the same empty string.
                DP_Bank.BankName = DP_Bank.BankCode = DP_Bank.BranchName = DP_Bank.AccountNumber = DP_Bank.CardNumber = "";
                DP_Bank.Address = DP_Bank.Comment = "";
                // -1 is outside the 0/1 values that Pr_InsUp_Bank stores for these flags, so
                // neither flag value is selected by default.
                DP_Bank.PosDevice = DP_Bank.IsActive = -1;
            }

            Command_SP("Pr_Select_BankList");

            SqlCmd.Parameters.AddWithValue("@BankName", DP_Bank.BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankCode", DP_Bank.BankCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BranchName", DP_Bank.BranchName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", DP_Bank.AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CardNumber", DP_Bank.CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Address", DP_Bank.Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Bank.Comment).SqlDbType = SqlDbType.NVarChar;
            // These flags are sent as Int here rather than Bit as in Pr_InsUp_Bank, which lets the
            // -1 default reach the procedure unchanged.
            SqlCmd.Parameters.AddWithValue("@PosDevice", DP_Bank.PosDevice).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@IsActive", DP_Bank.IsActive).SqlDbType = SqlDbType.Int;

            var DTResult = FillMethod();

            // Reset after the fill so that later calls made with the shared Parameters see 0
            // again.
            Parameters.RunScript_Type = 0;
            return DTResult;
        }

        public string Pr_InsUp_Bank(DP_BankItems DP_Bank)
        {
            Command_SP("Pr_InsUp_Bank");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Bank.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankName", DP_Bank.BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankCode", DP_Bank.BankCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BranchName", DP_Bank.BranchName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", DP_Bank.AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CardNumber", DP_Bank.CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FirstAmount", DP_Bank.FirstAmount).SqlDbType = SqlDbType.BigInt;
            // Any nonzero value becomes true. For example, PosDevice 2, or the -1 default from the
            // list filter, would be saved as true, and only 0 is saved as false.
            SqlCmd.Parameters.AddWithValue("@PosDevice", DP_Bank.PosDevice == 0 ? false : true).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@IsActive", DP_Bank.IsActive == 0 ? false : true).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Address", DP_Bank.Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Bank.Comment).SqlDbType = SqlDbType.NVarChar;
            // The output parameter is seeded with 0 only so AddWithValue can create it. The
            // procedure's value replaces it and is read back after Execute.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            // "-1" marks a failed call. This differs from the production-analysis savers, which
            // return "0" on failure.
            if (!Execute())
                return "-1";
            return SqlCmd.Parameters["@RetId"].Value.ToString();
        }

        public string Pr_Check_BankBox_Remain(int RefType, string RefId, string OldAmount, string NewAmount)
        {
            Command_SP("Pr_Check_BankBox_Remain");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OldAmount", OldAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@NewAmount", NewAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (!Execute())
                return "-1";
            return SqlCmd.Parameters["@ResId"].Value.ToString();
        }

        /// <summary>
        /// Looks up one bank by Id and Name and returns whatever rows the procedure produces.
        /// </summary>
        public DataTable Pr_Select_BankInfo(string Id, string Name)
        {
            Command_SP("Pr_Select_BankInfo");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Returns a table rather than a flag, so the caller decides from the rows whether removal
        /// may go ahead.
        /// </summary>
        public DataTable Pr_Check_Bank_Remove(string Id)
        {
            Command_SP("Pr_Check_Bank_Remove");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Deletes a bank by Id, passing the current user, and returns only whether Execute
        /// succeeded.
        /// </summary>
        public bool Pr_Delete_Bank(string Id)
        {
            Command_SP("Pr_Delete_Bank");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Searches sys.objects for a user table (type U) named Versions. An empty result means the
        /// table does not exist.
        /// </summary>
        public DataTable Check_Versions_Table()
        {
            var Querystring = "SELECT name FROM sys.objects WHERE name=N'Versions' AND type=N'U'";

            return Run_Query(Querystring, false);
        }

        /// <summary>
        /// TOP(1) with ORDER BY DBVer DESC yields the single row with the highest DBVer. For
        /// example, rows with 3, 5 and 4 give the row with 5. The server rejects the query if
        /// dbo.Versions is missing, so Check_Versions_Table can be called first.
        /// </summary>
        public DataTable Select_DB_Versions()
        {
            var Querystring = "SELECT TOP(1)* FROM dbo.Versions ORDER BY DBVer DESC";

            return Run_Query(Querystring, false);
        }

        /// <summary>
        /// Runs Pr_Set_Allowed_UsedVersion on a private connection instead of SqlCmd, so it leaves
        /// the shared command untouched. It returns true only if ExecuteNonQuery completes. Any
        /// exception is logged and turned into false.
        /// </summary>
        public bool Pr_Set_Allowed_UsedVersion(string Version, string CheckVersionStatus)
        {
            var Res = false;
            // A fresh connection is built from CreateConnectionString each call and is closed in
            // the finally block.
            var MyConnection = new SqlConnection(CreateConnectionString());
            var Command = new SqlCommand();

            try
            {
                Command.Connection = MyConnection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Set_Allowed_UsedVersion";
                // 300 seconds replaces the 30-second default that SqlCommand otherwise uses.
                Command.CommandTimeout = 300;

                Command.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
                Command.Parameters.AddWithValue("@CheckVersionStatus", CheckVersionStatus).SqlDbType = SqlDbType.NVarChar;

                MyConnection.Open();
                Command.ExecuteNonQuery();
                Res = true;
            }
            catch (System.Exception ex)
            {
                Res = false;
                // The log entry records the exception message, the procedure name and the
                // requested Version, so failures can be matched to the version being set.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Set_Allowed_UsedVersion", Version, "0", "");
            }
            finally
            {
                // Runs on success and on failure. SqlConnection.Close does not throw on a
                // connection that never opened, so a failed Open still reaches the return.
                MyConnection.Close();
            }

            return Res;
        }

        /// <summary>
        /// Returns every row of dbo.SMS_Ver without filtering.
        /// </summary>
        public DataTable Pr_Select_SMS_Versions()
        {
            var Querystring = "SELECT * FROM dbo.SMS_Ver";

            return Run_Query(Querystring, false);
        }

        /// <summary>
        /// Filters costs by five text fields and a date range and returns the matching rows.
        /// </summary>
        public DataTable Pr_Select_Costs(string CostName, string SubCostName, string UserName, string PayType, string Comment, System.DateTime FromDate, System.DateTime ToDate)
        {
            Command_SP("Pr_Select_Costs");

            SqlCmd.Parameters.AddWithValue("@CostName", CostName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SubCostName", SubCostName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayType", PayType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Deletes one cost by Id and returns whether Execute succeeded.
        /// </summary>
        public bool Pr_Delete_Cost(string Id)
        {
            Command_SP("Pr_Delete_Cost");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Deletes one pay or receive record by Id and returns whether Execute succeeded.
        /// </summary>
        public bool Pr_Delete_PayReciveMoney(string Id)
        {
            Command_SP("Pr_Delete_PayReciveMoney");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// The first of four list queries (ProductionAnalysis, 2, 3 and 4) with identical
        /// parameters that differ only in the procedure name. FromDate and ToDate are sent even
        /// when SearchDate is false, and the procedure decides whether to use them.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis(bool SearchDate, string Username, string ProductGroup, string ProductName, string Comment, System.DateTime FromDate, System.DateTime ToDate)
        {
            Command_SP("Pr_Select_ProductionAnalysis");

            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Same parameters as Pr_Select_ProductionAnalysis, sent to the second-kind procedure.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis2(bool SearchDate, string Username, string ProductGroup, string ProductName, string Comment, System.DateTime FromDate, System.DateTime ToDate)
        {
            Command_SP("Pr_Select_ProductionAnalysis2");

            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Same parameters as Pr_Select_ProductionAnalysis, sent to the third-kind procedure.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3(bool SearchDate, string Username, string ProductGroup, string ProductName, string Comment, System.DateTime FromDate, System.DateTime ToDate)
        {
            Command_SP("Pr_Select_ProductionAnalysis3");

            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Same parameters as Pr_Select_ProductionAnalysis, sent to the fourth-kind procedure.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis4(bool SearchDate, string Username, string ProductGroup, string ProductName, string Comment, System.DateTime FromDate, System.DateTime ToDate)
        {
            Command_SP("Pr_Select_ProductionAnalysis4");

            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Returns the AveragePrice cell of the first row as a string, or "0" when there is no
        /// table or no row. A DBNull cell becomes an empty string, not "0".
        /// </summary>
        public string Pr_Get_Product_AveragePurchasePrice(string ProductId, System.DateTime Date)
        {
            Command_SP("Pr_Get_Product_AveragePurchasePrice");

            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

            var DTResult = FillMethod();
            if (DTResult == null || DTResult.Rows.Count == 0)
                return "0";
            return DTResult.Rows[0]["AveragePrice"].ToString();
        }

        /// <summary>
        /// ProductIds travels as a single NVarChar string, and the procedure defines how several
        /// ids are written in it. The result has rows for the group rather than a single value.
        /// </summary>
        public DataTable Pr_Get_Product_AveragePurchasePriceGroup(string ProductIds, System.DateTime Date)
        {
            Command_SP("Pr_Get_Product_AveragePurchasePriceGroup");

            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Returns the first row's RemainCount as text, or "0" when there are no rows. The value is
        /// parsed and re-printed rather than passed through, which normalises its format.
        /// </summary>
        public string Pr_Get_Product_RemainCount_ByDate(string ProductId, System.DateTime Date)
        {
            Command_SP("Pr_Get_Product_RemainCount_ByDate");

            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

            var DTResult = FillMethod();
            if (DTResult == null || DTResult.Rows.Count == 0)
                return "0";
            // The cell is converted to text and parsed with Convert.ToDecimal, then narrowed to
            // float. For example, "12.50" becomes 12.5m, then 12.5f, then "12.5". An empty string
            // from a DBNull cell makes Convert.ToDecimal throw a FormatException.
            var RemainCount = (float)System.Convert.ToDecimal(DTResult.Rows[0]["RemainCount"].ToString());
            return RemainCount.ToString();
        }

        /// <summary>
        /// Each of the following lookups takes one analysis id, sent as BigInt, and returns the
        /// detail rows the named procedure keeps for that record.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis_Items(string ProductionAnalysisId)
        {
            Command_SP("Pr_Select_ProductionAnalysis_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysisId", ProductionAnalysisId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the cost lines recorded for one first-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis_Costs(string ProductionAnalysisId)
        {
            Command_SP("Pr_Select_ProductionAnalysis_Costs");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysisId", ProductionAnalysisId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the item lines of one second-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis2_Items(string ProductionAnalysis2Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis2_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the cost products of one second-kind analysis, a separate set from its Items and
        /// Costs lookups.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis2_CostProducts(string ProductionAnalysis2Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis2_CostProducts");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the cost lines of one second-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis2_Costs(string ProductionAnalysis2Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis2_Costs");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the item lines of one third-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3_Items(string ProductionAnalysis3Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis3_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis3Id", ProductionAnalysis3Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Returns the item lines of one fourth-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis4_Items(string ProductionAnalysis4Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis4_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis4Id", ProductionAnalysis4Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Works from a product and a quantity rather than a saved record. MainCount is a string
        /// sent as Float, so "2.5" reaches the procedure as 2.5.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3_Formul_Items(string MainProductId, string MainCount)
        {
            Command_SP("Pr_Select_ProductionAnalysis3_Formul_Items");

            SqlCmd.Parameters.AddWithValue("@MainProductId", MainProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MainCount", MainCount).SqlDbType = SqlDbType.Float;

            return FillMethod();
        }

        /// <summary>
        /// Returns the stored cost lines of one third-kind analysis.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3_Costs(string ProductionAnalysis3Id)
        {
            Command_SP("Pr_Select_ProductionAnalysis3_Costs");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis3Id", ProductionAnalysis3Id).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Costs counterpart of Pr_Select_ProductionAnalysis3_Formul_Items, with the same product
        /// and quantity inputs.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3_Formul_Costs(string MainProductId, string MainCount)
        {
            Command_SP("Pr_Select_ProductionAnalysis3_Formul_Costs");

            SqlCmd.Parameters.AddWithValue("@MainProductId", MainProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MainCount", MainCount).SqlDbType = SqlDbType.Float;

            return FillMethod();
        }

        /// <summary>
        /// Returns the formula information kept for one product.
        /// </summary>
        public DataTable Pr_Select_ProductionAnalysis3_FormulInfo(string ProductId)
        {
            Command_SP("Pr_Select_ProductionAnalysis3_FormulInfo");

            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public string Pr_InsUp_ProductionAnalysis(DP_ProductionAnalysis DP_Data)
        {
            Command_SP("Pr_InsUp_ProductionAnalysis");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Data.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public string Pr_InsUp_ProductionAnalysis2(DP_ProductionAnalysis DP_Data)
        {
            Command_SP("Pr_InsUp_ProductionAnalysis2");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Data.ProductId).SqlDbType = SqlDbType.BigInt;
            // AveragePrice is typed BigInt here, while Pr_InsUp_ProductionAnalysis3 sends the same
            // field as Float.
            SqlCmd.Parameters.AddWithValue("@AveragePrice", DP_Data.AveragePrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCount", DP_Data.ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@StorageId", DP_Data.StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public string Pr_InsUp_ProductionAnalysis3(DP_ProductionAnalysis DP_Data)
        {
            Command_SP("Pr_InsUp_ProductionAnalysis3");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Data.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductCount", DP_Data.ProductCount).SqlDbType = SqlDbType.Float;
            // The procedure's @ProductPrice is filled from DP_Data.AveragePrice, so callers must
            // put the price in that field.
            SqlCmd.Parameters.AddWithValue("@ProductPrice", DP_Data.AveragePrice).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", DP_Data.StorageId).SqlDbType = SqlDbType.BigInt;
            // IsFormul is sent as Int, so any integer value passes through unchanged.
            SqlCmd.Parameters.AddWithValue("@IsFormul", DP_Data.IsFormul).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Adds one item line under a first-kind analysis, stamped with Parameters.UserId. Count is
        /// Float and Price is BigInt. A string such as "0" converts without error, so nothing here
        /// rejects a header id from a failed save.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis_Items(string ProductionAnalysisId, string ProductId, string Count, string StorageId, string Price, string Comment)
        {
            Command_SP("Pr_Ins_ProductionAnalysis_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysisId", ProductionAnalysisId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Adds one cost line under a first-kind analysis, tying a sub-cost and a person to a
        /// BigInt price, and returns whether Execute succeeded.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis_Costs(string ProductionAnalysisId, string SubCostId, string PersonId, string Price, string Comment)
        {
            Command_SP("Pr_Ins_ProductionAnalysis_Costs");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysisId", ProductionAnalysisId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Adds one item line under a second-kind analysis. The signature lists Price before
        /// ProductCount, but each value is bound to its own named parameter, so only the names must
        /// match the procedure.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis2_Items(string ProductionAnalysis2Id, string ProductId, string Price, string Comment, string ProductCount, string StorageId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis2_Items");

            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
    }
}
