/*
 * Wraps SQL Server stored procedures, and one scalar function, for reports, customer and person
 * lookups, price groups, per-product option lists, settings and daily sell report numbers. Most
 * wrappers call Command_SP with the procedure name, add typed parameters to the shared SqlCmd, and
 * then run it through FillMethod for a DataTable or Execute for a success flag, so these steps
 * keep that order within one call. Several methods instead build a private SqlConnection and
 * SqlCommand from CreateConnectionString, catch every exception, log it through Application_Log
 * and return a sentinel (null, false or "-2"), closing the connection in finally. The sell-report
 * wrappers also set the shared Parameters.RunScript_Type to 9 in food-court mode and reset it to 0
 * once the query has run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using PublicFunctions;
using DataAccess;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Reports
        /// <summary>
        /// Sends the shift flag, the date window, the scale type and number, and a status filter to
        /// the items report procedure. ScaleType and Status are C# ints declared as BigInt, which
        /// widens without loss.
        /// </summary>
        public DataTable Pr_Select_OnlineScaleFactorItems_Report(bool Shift, DateTime FromDate, DateTime ToDate, int ScaleType,
               string ScaleNumber, int Status)
        {
            Command_SP("Pr_Select_OnlineScaleFactorItems_Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Takes the same shift, date and scale filters as the items report above but has no status
        /// filter, and returns the per-user rows from FillMethod.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_UserReport(bool Shift, DateTime FromDate, DateTime ToDate, int ScaleType,
              string ScaleNumber)
        {
            Command_SP("Pr_Select_OnlineScale_UserReport");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// The phone number is passed as NVarChar text, so leading zeros and formatting characters
        /// reach the procedure unchanged.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo_ByPhoneNumber(string Number)
        {
            Command_SP("Pr_Select_CustomerInfo_ByPhoneNumber");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// This is the name counterpart of the phone lookup. Any matching rule, exact or partial,
        /// is applied in the procedure and not here.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo_ByName(string Name)
        {
            Command_SP("Pr_Select_CustomerInfo_ByName");
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        //-------- PriceGroup
        public string Pr_InsUp_PriceGroup(string Id, string Title, string Comment)
        {
            // Id arrives as a string but is declared BigInt, so it must hold a whole number for
            // the conversion to succeed when the command runs.
            Command_SP("Pr_InsUp_PriceGroup");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // @ResId is added with the value 0, so its type is inferred as Int. It is marked
            // Output so the procedure can write a result id back into it.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The output is read only after Execute reports success. On failure the caller gets
            // the string "0", so 0 doubles as the failure marker.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Filters price groups by id and title. The string Id is converted to BigInt when the
        /// command runs.
        /// </summary>
        public DataTable Pr_Select_PriceGroups(string Id, string Title)
        {
            Command_SP("Pr_Select_PriceGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Lists a product's price-group rows for one PriceType and one Type. Both int filters are
        /// passed as Int, unlike the BigInt scale filters above.
        /// </summary>
        public DataTable Pr_Select_ProductPriceGroups(string ProductId, int PriceType, int Type)
        {
            Command_SP("Pr_Select_ProductPriceGroups");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceType", PriceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Stores a price for one product in one price group and price type, and returns Execute's
        /// success flag.
        /// </summary>
        public bool Pr_Ins_ProductPriceGroup(string ProductId, string PriceGroupId, int PriceType, decimal Price, string Comment)
        {
            Command_SP("Pr_Ins_ProductPriceGroup");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceGroupId", PriceGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PriceType", PriceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Returns the price from the scalar function Fn_Get_ProductPrice for a price type, product
        /// and person. It returns 0 when the inputs fail validation or no row comes back.
        /// </summary>
        public long Select_ProductPrice_ByPriceGroups(int PriceType, string ProductId, string PersonId)
        {
            // Both ids are spliced into the SQL text rather than bound as parameters, so each must
            // pass IsBigIntOrNull first. An input such as "12a", or a null string, fails the check
            // and the method returns 0 without touching the database.
            if (!IsBigIntOrNull(ProductId) || !IsBigIntOrNull(PersonId))
                return 0;
            // Worked example: PriceType 2, ProductId " 15 " and PersonId "null" trim to the text
            // SELECT dbo.Fn_Get_ProductPrice(2, 15, null) AS Price, where null becomes a SQL NULL
            // argument.
            string SelText = "SELECT dbo.Fn_Get_ProductPrice(" + PriceType.ToString() + ", " + ProductId.Trim() + ", " + PersonId.Trim() + ") AS Price";
            DataTable dataTable = Run_Query(SelText, false);
            // A null table and an empty result both give 0, the same value as a zero price.
            // Otherwise Convert.ToInt64 reads the Price column and rounds a fractional value to
            // the nearest whole number, with halves going to even, so 12.5 gives 12 and 13.5 gives
            // 14.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return 0;
            else
                return Convert.ToInt64(dataTable.Rows[0]["Price"]);
        }

        /// <summary>
        /// Accepts text that long.TryParse reads as a 64-bit integer, with surrounding spaces and a
        /// leading sign allowed, or the word NULL in any letter case. So "-7" and " Null " pass,
        /// while "1.5", "" and a value beyond the long range fail.
        /// </summary>
        private static bool IsBigIntOrNull(string value)
        {
            // A null reference is rejected here instead of being treated like the NULL keyword, so
            // the caller's Trim calls never see null.
            if (value == null)
                return false;
            long number;
            string trimmed = value.Trim();
            // TryParse runs first, so the string comparison only matters for non-numeric input.
            return long.TryParse(trimmed, out number) || trimmed.Equals("NULL", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fetches the rows the procedure reports as references to the given price group id.
        /// </summary>
        public DataTable Pr_Select_PriceGroupId_Refrences(string PriceGroupId)
        {
            Command_SP("Pr_Select_PriceGroupId_Refrences");
            SqlCmd.Parameters.AddWithValue("@PriceGroupId", PriceGroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Deletes a price group by id and returns Execute's flag. This method does no reference
        /// check of its own.
        /// </summary>
        public bool Pr_Delete_PriceGroup(string Id)
        {
            Command_SP("Pr_Delete_PriceGroup");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// The card id is sent as NVarChar text, not as a number.
        /// </summary>
        public DataTable Pr_Select_PersonByCardId(string CardId)
        {
            Command_SP("Pr_Select_PersonByCardId");
            SqlCmd.Parameters.AddWithValue("@CardId", CardId).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// The national code is also passed as text, so any leading zeros are kept.
        /// </summary>
        public DataTable Pr_Select_PersonByNationalCode(string NationalCode)
        {
            Command_SP("Pr_Select_PersonByNationalCode");
            SqlCmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// All six customer search fields are passed as NVarChar. How blank fields combine is
        /// decided in the procedure.
        /// </summary>
        public DataTable Pr_CC_SelectCustomers(string Number, string FullName, string GroupName,
                         string Mobile, string Phone, string Card)
        {
            Command_SP("Pr_CC_SelectCustomers");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Card", Card).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Sends one bit to the procedure, with true and false mapping to 1 and 0.
        /// </summary>
        public bool Pr_Update_AllowNegative_Products(bool Allow)
        {
            Command_SP("Pr_Update_AllowNegative_Products");
            SqlCmd.Parameters.AddWithValue("@Allow", Allow).SqlDbType = SqlDbType.Bit;
            return Execute();
        }

        /// <summary>
        /// Uses its own connection and command instead of the shared SqlCmd. SqlDataAdapter.Fill
        /// opens a closed connection itself and closes it again, so there is no explicit Open here.
        /// </summary>
        public DataTable Pr_Select_BackFactorInfo(string FactorId)
        {

            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_BackFactorInfo";
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dataTable = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dataTable);  //sp running
                return dataTable;
            }
            catch (Exception Ex)
            {
                // Logs only the exception message and returns null, so callers must check for null
                // before reading rows.
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_BackFactorInfo", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on both the return path and the exception path. Close on a connection that
                // is already closed does nothing.
                sqlConnection.Close();
            }
        }
        /// <summary>
        /// AmountNotBack arrives as a string and is converted to BigInt, like the factor id, when
        /// the procedure runs.
        /// </summary>
        public bool Pr_Update_BackFactors(string FactorId, string AmountNotBack)
        {
            Command_SP("Pr_Update_BackFactors");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AmountNotBack", AmountNotBack).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        //---------------
        public bool Pr_InsUp_SupportDate(string CountDay, string DiscountCode, string DiscountDesc, string URL,
                    string LastVersion, string ChangeLog, string ServerDateTime)
        {
            // Writes support data on a dedicated connection, so any failure is logged here and
            // turned into false without using SqlCmd.
            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_SupportDate";
                // CountDay is text converted to BigInt. ServerDateTime stays NVarChar and reaches
                // the procedure exactly as the caller formatted it.
                cmd.Parameters.AddWithValue("@CountDay", CountDay).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@DiscountCode", DiscountCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DiscountDesc", DiscountDesc).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@URL", URL).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@LastVersion", LastVersion).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ServerDateTime", ServerDateTime).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ChangeLog", ChangeLog).SqlDbType = SqlDbType.NVarChar;
                // The connection opens only after every parameter is set. The row count from
                // ExecuteNonQuery is ignored, so reaching the return just means no exception was
                // raised.
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                // Unlike the back-factor read, this also logs the stack trace before reporting
                // failure as false.
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_InsUp_SupportDate", Ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                // Closes the connection whether the call succeeded or the exception was caught.
                sqlConnection.Close();
            }
        }

        //-----------------

        public DataTable Pr_Select_productCustom(string ProductId)
        {
            // Reads the custom option rows of one product. The pizza size, base, toppings,
            // additional and condiments groups below repeat the same trio of select, delete and
            // insert-or-update against their own procedures.
            Command_SP("Pr_Select_productCustom");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Deletes a single option row by its own Id, not by product.
        /// </summary>
        public bool Pr_Delete_productCustom(string Id)
        {
            Command_SP("Pr_Delete_productCustom");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Id, ProductId and Amount are strings sent as BigInt, so Amount must be a whole number. A
        /// value like "2.5" fails the conversion.
        /// </summary>
        public bool Pr_InsUp_productCustom(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_productCustom");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads size options using the same ProductId filter as the custom options.
        /// </summary>
        public DataTable Pr_Select_pizzaSize(string ProductId)
        {
            Command_SP("Pr_Select_pizzaSize");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Removes one size row by its id.
        /// </summary>
        public bool Pr_Delete_pizzaSize(string Id)
        {
            Command_SP("Pr_Delete_pizzaSize");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Writes a size row with the same four fields and the same BigInt conversions as
        /// Pr_InsUp_productCustom.
        /// </summary>
        public bool Pr_InsUp_pizzaSize(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_pizzaSize");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads the base option rows of one product.
        /// </summary>
        public DataTable Pr_Select_pizzaBase(string ProductId)
        {
            Command_SP("Pr_Select_pizzaBase");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Removes one base row by its id.
        /// </summary>
        public bool Pr_Delete_pizzaBase(string Id)
        {
            Command_SP("Pr_Delete_pizzaBase");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Has the same shape as the size and custom writers; only the procedure name differs.
        /// </summary>
        public bool Pr_InsUp_pizzaBase(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_pizzaBase");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads the topping rows of one product.
        /// </summary>
        public DataTable Pr_Select_pizzaToppings(string ProductId)
        {
            Command_SP("Pr_Select_pizzaToppings");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Removes one topping row by its id.
        /// </summary>
        public bool Pr_Delete_pizzaToppings(string Id)
        {
            Command_SP("Pr_Delete_pizzaToppings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Writes a topping row. Title is free text, while Amount is converted to BigInt.
        /// </summary>
        public bool Pr_InsUp_pizzaToppings(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_pizzaToppings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads the additional option rows of one product.
        /// </summary>
        public DataTable Pr_Select_pizzaAdditional(string ProductId)
        {
            Command_SP("Pr_Select_pizzaAdditional");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Removes one additional row by its id.
        /// </summary>
        public bool Pr_Delete_pizzaAdditional(string Id)
        {
            Command_SP("Pr_Delete_pizzaAdditional");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Writes an additional row using the same field layout as the other option writers.
        /// </summary>
        public bool Pr_InsUp_pizzaAdditional(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_pizzaAdditional");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads the condiment rows of one product.
        /// </summary>
        public DataTable Pr_Select_pizzaCondiments(string ProductId)
        {
            Command_SP("Pr_Select_pizzaCondiments");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Removes one condiment row by its id.
        /// </summary>
        public bool Pr_Delete_pizzaCondiments(string Id)
        {
            Command_SP("Pr_Delete_pizzaCondiments");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Writes a condiment row using the same field layout as the other option writers.
        /// </summary>
        public bool Pr_InsUp_pizzaCondiments(string Id, string ProductId, string Title, string Amount)
        {
            Command_SP("Pr_InsUp_pizzaCondiments");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Filters products by a single Int product type.
        /// </summary>
        public DataTable Pr_Select_Products_ForProductItems(int ProductType)
        {
            Command_SP("Pr_Select_Products_ForProductItems");
            SqlCmd.Parameters.AddWithValue("@ProductType", ProductType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// One search string filters the settings list, and the matching is done inside the
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_TotalSettings_ForList(string Search)
        {
            Command_SP("Pr_Select_TotalSettings_ForList");
            SqlCmd.Parameters.AddWithValue("@Search", Search).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Updates one setting on a private connection and returns the Res column of the first row
        /// the procedure selects.
        /// </summary>
        public string Pr_Update_TotalSetting(string Id, string Value)
        {
            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_TotalSetting";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Value", Value).SqlDbType = SqlDbType.NVarChar;
                DataTable dataTable = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill is used here instead of ExecuteNonQuery because the result comes back as a
                // row rather than as an output parameter.
                da.Fill(dataTable);  //sp running
                // If no row comes back, Rows[0] throws inside the try, so the caller gets "-2"
                // just as for a database error.
                return dataTable.Rows[0]["Res"].ToString();
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Update_TotalSetting", Ex.StackTrace, "0", "");
                return "-2";
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Writes both support phone numbers in one procedure call and reports success as true.
        /// </summary>
        public bool Pr_Up_TotalSetting_ByValues(string CentralSupportPhone, string SupportTeam_Phone)
        {
            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_TotalSetting_ByValues";
                cmd.Parameters.AddWithValue("@CentralSupportPhone", CentralSupportPhone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SupportTeam_Phone", SupportTeam_Phone).SqlDbType = SqlDbType.NVarChar;
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Up_TotalSetting_ByValues", Ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                sqlConnection.Close();
            }
        }
        /// <summary>
        /// Updates packaging info on a private connection, including an optional banner image
        /// passed as bytes and its URL.
        /// </summary>
        public bool Pr_Up_PackagingInfo_ByValues(string Id, string AboutPack, byte[] Banner, string BannerUrl, string PersonName, string PersonNationalCode, string PersonMobile,
                                                    string PersonBirthDate, string AgentName)
        {
            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_PackagingInfo_ByValues";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AboutPack", AboutPack).SqlDbType = SqlDbType.NVarChar;
                // ADO.NET treats a parameter whose value is C# null as not supplied. So AgentName,
                // Banner and BannerUrl are swapped for DBNull.Value to send an explicit SQL NULL.
                if (AgentName == null)
                    cmd.Parameters.AddWithValue("@AgentName", DBNull.Value).SqlDbType = SqlDbType.NVarChar;
                else
                    cmd.Parameters.AddWithValue("@AgentName", AgentName).SqlDbType = SqlDbType.NVarChar;
                // Banner is sent as VarBinary with no size set, so the provider takes the size
                // from the array length.
                if (Banner == null)
                    cmd.Parameters.AddWithValue("@Banner", DBNull.Value).SqlDbType = SqlDbType.VarBinary;
                else
                    cmd.Parameters.AddWithValue("@Banner", Banner).SqlDbType = SqlDbType.VarBinary;
                if (BannerUrl == null)
                    cmd.Parameters.AddWithValue("@BannerUrl", DBNull.Value).SqlDbType = SqlDbType.NVarChar;
                else
                    cmd.Parameters.AddWithValue("@BannerUrl", BannerUrl).SqlDbType = SqlDbType.NVarChar;
                // The person fields go through as NVarChar. PersonBirthDate is plain text, so its
                // format is whatever the caller supplies.
                cmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PersonNationalCode", PersonNationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PersonMobile", PersonMobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PersonBirthDate", PersonBirthDate).SqlDbType = SqlDbType.NVarChar;
                // Opening the connection comes after all parameters are added, and any failure
                // from here on is caught and turned into false.
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Up_PackagingInfo_ByValues", Ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                sqlConnection.Close();
            }
        }
        /// <summary>
        /// Sets a setting found by its title rather than by the numeric id that
        /// Pr_Update_TotalSetting uses.
        /// </summary>
        public bool Pr_Up_TotalSetting_ByTitle(string Title, string Value)
        {
            SqlConnection sqlConnection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = sqlConnection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_TotalSetting_ByTitle";
                cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Value", Value).SqlDbType = SqlDbType.NVarChar;
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Up_TotalSetting_ByTitle", Ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Gets the next daily sell report number for a date as text.
        /// </summary>
        public string Pr_Get_Next_DailySellReportNumber(string FactorDate)
        {
            // RunScript_Type is first forced to 0 and raised to 9 only in food-court mode, so this
            // call never inherits a value left by an earlier caller.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Get_Next_DailySellReportNumber");
            SqlCmd.Parameters.AddWithValue("@FactorDate", FactorDate).SqlDbType = SqlDbType.NVarChar;
            DataTable dataTable = FillMethod();
            // The reset comes right after FillMethod and before the result is checked, so both
            // return paths leave RunScript_Type at 0 for later wrappers.
            Parameters.RunScript_Type = 0;
            // An empty or null table gives "1". Otherwise the NextNumber column of the first row
            // is returned as text.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return "1";
            else
                return dataTable.Rows[0]["NextNumber"].ToString();
        }

        /// <summary>
        /// Applies the same RunScript_Type handling as the next-number lookup, around a query that
        /// takes the shift flag and a start and end DateTime.
        /// </summary>
        public DataTable Pr_Select_MinMax_FactorNumber_InDay(bool Shift, DateTime StartDateTime, DateTime EndDateTime)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_MinMax_FactorNumber_InDay");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            DataTable dataTable = FillMethod();
            // The table is returned after the reset exactly as FillMethod produced it, null
            // included.
            Parameters.RunScript_Type = 0;
            return dataTable;
        }

        //----------
        public string Pr_InsUp_DailySellReportNumber(string UserId, string FactorDate, string Number)
        {
            // Saves the report number for a user and date and reads the new id from the @ResId
            // output.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_InsUp_DailySellReportNumber");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorDate", FactorDate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
            {
                // Both branches reset RunScript_Type before returning, as in the other
                // daily-report wrappers, and "0" again stands for failure.
                Parameters.RunScript_Type = 0;
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            }
            else
            {
                Parameters.RunScript_Type = 0;
                return "0";
            }
        }

        /// <summary>
        /// Passes one Int software type to the procedure and returns its success flag.
        /// </summary>
        public bool Pr_Change_Info_ToShopVersion(int SoftwareType)
        {
            Command_SP("Pr_Change_Info_ToShopVersion");
            SqlCmd.Parameters.AddWithValue("@SoftwareType", SoftwareType).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        //**************************************************************************
        public DataTable Pr_Select_TempFactorReports(DateTime FromDate, DateTime ToDate, string TempFactorUser, string TempFactorNumber,
                                string FactorStatusText, string SellFactorNumber, string SellFactorUser)
        {
            // The food-court mode is applied before Command_SP and FillMethod run and is cleared
            // after them.
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_TempFactorReports");
            // Only the two dates are typed DateTime. The user names, numbers and status text are
            // all NVarChar filters.
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@TempFactorUser", TempFactorUser).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TempFactorNumber", TempFactorNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorStatusText", FactorStatusText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SellFactorNumber", SellFactorNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SellFactorUser", SellFactorUser).SqlDbType = SqlDbType.NVarChar;
            DataTable dataTable = FillMethod();
            // Puts RunScript_Type back to 0 once the report has been read.
            Parameters.RunScript_Type = 0;
            return dataTable;
        }

        #endregion
    }
}
