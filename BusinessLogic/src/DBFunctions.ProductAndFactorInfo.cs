/*
 * Wraps SQL Server stored procedures that read product, factor, customer, payment and table
 * records. Each method binds its arguments to typed parameters and returns a DataTable, a success
 * flag or the text of an output parameter. Two call patterns are mixed. Some methods call the
 * inherited Command_SP, then add parameters to SqlCmd, then run FillMethod or Execute, so that
 * order must be kept. Others build a private SqlConnection and SqlCommand, fill through a
 * SqlDataAdapter, log any exception and return null. Several methods of the first kind set the
 * static Parameters.RunScript_Type to 9 when Parameters.OpenFormsForFoodCourt is on and put it
 * back to 0 after the fill.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;

namespace BusinessLogic
{
    public partial class DBFunctions: DataBase
    {
        /// <summary>
        /// Id is text bound as BigInt, so it must hold a whole number; the conversion happens only
        /// when the command runs, not when the parameter is added.
        /// </summary>
        public DataTable Pr_Select_ProductInfo_ById(string Id, bool EarnRemain)
        {
            // The flag is set before Command_SP, so the value 9 is in place for the whole
            // Command_SP, parameter and FillMethod sequence. Because it is global state, it has to
            // be put back afterwards, or later calls would still see 9.
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_ProductInfo_ById");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@EarnRemain", EarnRemain).SqlDbType = SqlDbType.Bit;
            var dt = FillMethod();
            // This resets to 0 even when the food-court branch did not set the flag, so a normal
            // return always leaves it at 0.
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// This follows the same flag, Command_SP, FillMethod and reset sequence as the method
        /// above, with a single BigInt parameter.
        /// </summary>
        public DataTable Pr_Select_ProductInfo_ForDisplay(string ProductId)
        {
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_ProductInfo_ForDisplay");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            var dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Every filter is passed on to the procedure unchanged except CodeName, which is split
        /// into up to four words first. CodeName must not be null, because Trim is called on it.
        /// ProductsColor and ProductTags_Text are optional, with defaults of "-2" and an empty
        /// string.
        /// </summary>
        public DataTable Pr_Select_Products(
            string CodeName, string Code, string Name2, string Country_Manufacture, string BrandName, string ShelfNumber, string Name, string Category, string Barcode, string SalesPrice, string Discount, string PriceAfterDiscount, int ProductType1, int ProductType2, int ProductType3, bool ShowRemainCount, int ShowAllProducts, string SelectedGroupId, string Comment, string StorageId, int IsProperty,string ProductsColor = "-2",string ProductTags_Text = "")
        {
            string strCodeName = "";
            string CodeName1 = "";
            string CodeName2 = "";
            string CodeName3 = "";
            string CodeName4 = "";
            // Trimming first means leading or trailing spaces never create an empty first or last
            // word. For example, "  milk 1L " becomes "milk 1L".
            strCodeName = CodeName.Trim();
            if (strCodeName.Contains(" "))
            {
                // The text is split on single space characters, so a run of spaces yields empty
                // words. For example, "red  cup" gives ["red", "", "cup"], which sets CodeName1
                // "red", CodeName2 "" and CodeName3 "cup". Each index is guarded by a length
                // check, and words after the fourth are dropped, so "a b c d e" loses "e".
                var arrCodeName = strCodeName.Split(' ');
                try
                {
                    if (arrCodeName.Length >= 1) CodeName1 = arrCodeName[0];
                    if (arrCodeName.Length >= 2) CodeName2 = arrCodeName[1];
                    if (arrCodeName.Length >= 3) CodeName3 = arrCodeName[2];
                    if (arrCodeName.Length >= 4) CodeName4 = arrCodeName[3];
                }
                catch
                {
                    CodeName1 = strCodeName;
                }
            }
            else
                CodeName1 = strCodeName;

            // This uses the same RunScript_Type handling as the single-product lookups. It is set
            // here, after the CodeName split, and before Command_SP.
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Products");
            // All four word parameters are always sent, unused ones as empty strings. The
            // procedure therefore receives the same parameter set for one-word and multi-word
            // searches.
            SqlCmd.Parameters.AddWithValue("@CodeName1", CodeName1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName2", CodeName2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName3", CodeName3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName4", CodeName4).SqlDbType = SqlDbType.NVarChar;
            // The price and discount filters travel as NVarChar text, not as numbers, so any
            // parsing or comparison logic lives in the procedure.
            SqlCmd.Parameters.AddWithValue("@SelesPrice", SalesPrice).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Discount", Discount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PriceAfterDiscount", PriceAfterDiscount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name2", Name2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Country_Manufacture", Country_Manufacture).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShelfNumber", ShelfNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BrandName", BrandName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            // The three product-type flags and ShowAllProducts are plain Int values, passed on
            // with no range check here.
            SqlCmd.Parameters.AddWithValue("@ProductType1", ProductType1).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductType2", ProductType2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductType3", ProductType3).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowRemainCount", ShowRemainCount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowAllProducts", ShowAllProducts).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SelectedGroupId", SelectedGroupId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // StorageId is text bound as BigInt, so it must be numeric text; an empty string would
            // fail conversion when the command runs.
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IsProperty", IsProperty).SqlDbType = SqlDbType.Int;
            // ProductsColor is text bound as Int, so its "-2" default and any value a caller gives
            // must parse as an integer.
            SqlCmd.Parameters.AddWithValue("@ProductsColor", ProductsColor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductTags_Text", ProductTags_Text).SqlDbType = SqlDbType.NVarChar;
            var dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// This method does not touch RunScript_Type, unlike the product lookups above.
        /// </summary>
        public DataTable Pr_Select_Products_ForIndex(string Code, string Name, string Category, string Index)
        {
            // A null or empty Index is replaced by "-1" before binding. The BigInt parameter
            // therefore always receives a parsable number, never an empty string.
            if (string.IsNullOrEmpty(Index))
                Index = "-1";

            Command_SP("Pr_Select_Products_ForIndex");
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// The result of Execute is returned directly as the success flag. Both ids are text
        /// converted to BigInt.
        /// </summary>
        public bool Pr_Set_ProductIndex(string ProductId, string Index)
        {
            Command_SP("Pr_Set_ProductIndex");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public string Pr_Check_Barcode_OnlineFactor(int ScaleType, string Barcode, DateTime Date, ref int RefType)
        {
            // RefType is cleared first, so a failed Execute leaves the caller holding 0, which
            // matches the "0" returned below.
            RefType = 0;
            Command_SP("Pr_Check_Barcode_OnlineFactor");
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            // The 0 given to AddWithValue only makes the parameter an Int. With Direction set to
            // Output, its value after execution comes from the procedure.
            SqlCmd.Parameters.AddWithValue("@RefType", 0).Direction = ParameterDirection.Output;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", 0).Direction = ParameterDirection.Output;
            if (Execute())
            {
                // The value is read back through its text form. If the procedure leaves @RefType
                // NULL, ToString yields an empty string and Convert.ToInt32 throws
                // FormatException.
                RefType = Convert.ToInt32(SqlCmd.Parameters["@RefType"].Value.ToString());
                // A NULL @FactorNumber would come back as an empty string rather than "0".
                return SqlCmd.Parameters["@FactorNumber"].Value.ToString();
            }

            // "0" is returned when Execute reports failure. A caller cannot tell this apart from a
            // procedure that itself wrote 0 into @FactorNumber.
            return "0";
        }
        public string Pr_Check_Id_TempFactor(string TempFactorId)
        {
            Command_SP("Pr_Check_Id_TempFactor");
            SqlCmd.Parameters.AddWithValue("@TempFactorId", TempFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@FactorNumber"].Value.ToString();
            return "0";
        }
        /// <summary>
        /// StorageId defaults to "0", so callers that do not name a storage still send a valid
        /// BigInt.
        /// </summary>
        public DataTable Pr_Select_ProductInfo(string ProductId, bool EarnStock, string StorageId = "0")
        {
            Command_SP("Pr_Select_ProductInfo");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@EarnStock", EarnStock).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public DataTable Pr_Select_FixAssetInfo(string ProductId)
        {
            Command_SP("Pr_Select_FixAssetInfo");
            SqlCmd.Parameters.AddWithValue("@Id", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// PriceType goes as Int, while the product and person ids are text converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_ProductInfo_ForReadScaleFactor(int PriceType, string ProductId, string PersonId)
        {
            Command_SP("Pr_Select_ProductInfo_ForReadScaleFactor");
            SqlCmd.Parameters.AddWithValue("@PriceType", PriceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// ProductIds is one NVarChar string, so several ids travel in a single parameter and
        /// splitting them is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_ProductInfo_ForOnlineScale(string ProductIds)
        {
            Command_SP("Pr_Select_ProductInfo_ForOnlineScale");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public DataTable Pr_Select_ProductInfo_For_EditFactorItem(string ProductId)
        {
            Command_SP("Pr_Select_ProductInfo_For_EditFactorItem");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// This method uses its own connection and command instead of the shared SqlCmd, and it
        /// ignores Parameters.RunScript_Type. CreateConnectionString is evaluated on every call.
        /// </summary>
        public DataTable Pr_Select_FactorInfo_ByFactorNumber(string FactorNumber)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorInfo_ByFactorNumber";                
                cmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again when it
                // finishes. That is why no explicit Open call appears.
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                // Every exception, including a failed BigInt conversion of FactorNumber, is logged
                // with the procedure name and turned into a null result. Callers therefore see
                // null for an error and an empty table for no rows.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorInfo_ByFactorNumber", "", "0", "");
                return null;
            }
            finally
            {
                // Closing a connection that Fill has already closed has no effect, so this finally
                // block is harmless on the success path.
                con.Close();
            }
        }
        public DataTable Pr_Select_Factor_AllInfo(string FactorId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Factor_AllInfo";
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Factor_AllInfo", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// UserId is text bound as BigInt alongside FactorId, while OpenUserMessage is passed as an
        /// Int.
        /// </summary>
        public DataTable Pr_Select_FactorAllInfo_ForShow(string FactorId, string UserId, int OpenUserMessage)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorAllInfo_ForShow";
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@OpenUserMessage", OpenUserMessage).SqlDbType = SqlDbType.Int;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorAllInfo_ForShow", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// This fill returns the printable items for one factor, using the same null-on-error
        /// contract as the other self-contained methods.
        /// </summary>
        public DataTable Pr_Select_FactorItems_ForPrint(string FactorId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorItems_ForPrint";
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorItems_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Several factor ids travel as one NVarChar text, not as BigInt, and the procedure does
        /// the splitting.
        /// </summary>
        public DataTable Pr_Select_FactorItems_ForPrint_FactorIds(string FactorIds)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorItems_ForPrint_FactorIds";
                cmd.Parameters.AddWithValue("@FactorIds", FactorIds).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorItems_ForPrint_FactorIds", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        
        /// <summary>
        /// Uses the same multi-id NVarChar pattern as the method above, but runs a different
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_FactorInfo_FactorIds(string FactorIds)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorInfo_FactorIds";
                cmd.Parameters.AddWithValue("@FactorIds", FactorIds).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorInfo_FactorIds", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public DataTable Pr_Select_LastFactorItems_Deleted_ForPrint(string FactorId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_LastFactorItems_Deleted_ForPrint";
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_LastFactorItems_Deleted_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// The RunScript_Type argument, not the global Parameters field, chooses the database. A
        /// value of 10 switches to Create_FoodCourt_Main_ConnectionString, and every other value
        /// uses the default connection string.
        /// </summary>
        public DataTable Pr_Select_Customer_AllInfo(string CustomerId, int RunScript_Type)
        {
            string ConStr = CreateConnectionString();
            if (RunScript_Type == 10)
                ConStr = Create_FoodCourt_Main_ConnectionString();

            SqlConnection con = new SqlConnection(ConStr);
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Customer_AllInfo";
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Customer_AllInfo", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// This reads the customer through the default connection only; there is no RunScript_Type
        /// switch here.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo_AfterEdit(string CustomerId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_CustomerInfo_AfterEdit";
                cmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CustomerInfo_AfterEdit", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        
        public DataTable Pr_Select_OnePrice_And_Unit2OnePrice(string ProductId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_OnePrice_And_Unit2OnePrice";
                cmd.Parameters.AddWithValue("@Id", ProductId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnePrice_And_Unit2OnePrice", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public DataTable Pr_Select_HistoryFactors_AllInfo(string Id)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_HistoryFactors_AllInfo";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_HistoryFactors_AllInfo", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Uses the same self-contained pattern as the history lookup above, running the print
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_HistoryFactorItems_ForPrint(string Id)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_HistoryFactorItems_ForPrint";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_HistoryFactorItems_ForPrint", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// The flag is reset to 0 before the food-court check, then set to 9 if needed and reset
        /// again after the fill. The net effect matches the product lookups.
        /// </summary>
        public DataTable Pr_Select_FactorItems(string FactorId, bool EarnStock, DateTime? datetimeLastPricePurchase)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_FactorItems");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@EarnStock", EarnStock).SqlDbType = SqlDbType.Bit;
            // A null datetimeLastPricePurchase boxes to a null reference. ADO.NET sends no value
            // for a parameter whose Value is null, so the procedure's own default for it applies
            // if it declares one.
            SqlCmd.Parameters.AddWithValue("@datetimeLastPricePurchase", datetimeLastPricePurchase).SqlDbType = SqlDbType.DateTime;
            var dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// The history id goes as BigInt inside the same reset, set and reset sequence used by
        /// Pr_Select_FactorItems.
        /// </summary>
        public DataTable Pr_Select_HistoryFactorItems(string HistoryId)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_HistoryFactorItems");
            SqlCmd.Parameters.AddWithValue("@HistoryId", HistoryId).SqlDbType = SqlDbType.BigInt;
            var dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// DocType and RefType are Ints and RefId is text converted to BigInt. The usual null
        /// result is returned on any exception.
        /// </summary>
        public DataTable Pr_Select_Factor_Payments(int DocType, int RefType, string RefId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Factor_Payments";
                cmd.Parameters.AddWithValue("@DocType", DocType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Factor_Payments", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// This is the same call shape as the payments lookup, without DocType.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocumentItemsFullInfo(int RefType, string RefId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_ReceivedDocumentItemsFullInfo";
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ReceivedDocumentItemsFullInfo", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public string Pr_InsUp_TableName(string Id, string HallId, string Number, string Name)
        {
            Command_SP("Pr_InsUp_TableName");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@HallId", HallId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
            { return SqlCmd.Parameters["@Res"].Value.ToString(); }
            // "0" is returned when Execute reports failure.
            return "0";
        }
        /// <summary>
        /// Type is an Int and HallId is text converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_TableNames(int Type, string HallId)
        {
            Command_SP("Pr_Select_TableNames");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@HallId", HallId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Number is text bound as Int, so non-numeric input fails when the command runs.
        /// </summary>
        public DataTable Pr_Select_TableInfo_ByNumber(string Number)
        {
            Command_SP("Pr_Select_TableInfo_ByNumber");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
    }
}
