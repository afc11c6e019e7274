/*
 * Wraps stored procedures for SMS pack charges, payment lookups, invoice headers and items,
 * phonebook entries, system status checks and state and city lists, as members of the DBFunctions
 * partial class built on DataBase. Every method follows one pattern: build a fresh connection from
 * CreateConnectionString, bind named parameters with explicit SQL types, then either fill a
 * DataTable or DataSet through a SqlDataAdapter or open the connection and call ExecuteNonQuery.
 * No state is shared between calls and no transaction spans them, so each call succeeds or fails
 * on its own. Exceptions raised inside the try blocks are logged with the procedure name and
 * turned into a return value (null, false, "-1" or -2) that callers must check.
 */
using LorveVik;
using Customer_DataAccess;
using Customer_DataAccess.DataProviders.SendFactor;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions:DataBase
    {

        #region SMS_Pack

        /// <summary>
        /// ثبت پرداخت شارژ بسته پیامک
        /// </summary>
        public DataTable Pr_Ins_ChargeSMS_Packs(string PackNumber , string Amount)
        {
            // The connection is created before the try, so an exception from
            // CreateConnectionString reaches the caller instead of being logged and turned into
            // null; the same holds in every method below.
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_ChargeSMS_Packs";
                // PackNumber is a string sent as BigInt, so SqlClient converts it when Fill
                // executes: "1024" becomes 1024, while "" or "12a" throws a FormatException inside
                // the try and the method returns null.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.Int;

                // There is no cn.Open() on this path because Fill opens a closed connection itself
                // and closes it again when done, so the Close in finally only matters if something
                // fails before Fill runs.
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // The table holds the first result set the procedure returns; if the procedure
                // returns none, the table is empty but not null, so null alone signals an error.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace or inner exception; callers must
                // test for null before reading Rows.
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Ins_ChargeSMS_Packs", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// بروزرسانی پیامک واریز شده
        /// </summary>
        public bool Pr_Up_ChargeSMS_Packs(string Id, string GatewayStatus , string GatewayAuthority, string GatewayVerifyStatus, int PayStatus)
        {
            // ResInfo is set on both paths, so true only means ExecuteNonQuery raised no
            // exception; the affected-row count is discarded, so an Id that matches no row still
            // returns true.
            bool ResInfo = true;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_ChargeSMS_Packs";
                // Id is a string sent as Int, so a non-numeric value or one beyond the int range
                // fails at execution and the method returns false.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@GatewayStatus", GatewayStatus).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GatewayAuthority", GatewayAuthority).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GatewayVerifyStatus", GatewayVerifyStatus).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PayStatus", PayStatus).SqlDbType = SqlDbType.Int;
                // ExecuteNonQuery, unlike Fill, needs an already open connection, which is why
                // this path opens it explicitly and relies on finally to close it whether or not
                // the command fails.
                cn.Open();
                cmd.ExecuteNonQuery();
                ResInfo = true;
            }
            catch (Exception ex)
            {
                ResInfo = false;
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Up_ChargeSMS_Packs", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        /// <summary>
        /// انتخاب رکورد پرداختی پیامک بر اساس شماره تراکنش بانکی
        /// بازگرداندن جدول استعلام
        /// </summary>
        public DataTable Pr_Select_ChargeSMS_Packs_ByGatewayAuthority(string GatewayAuthority)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_ChargeSMS_Packs_ByGatewayAuthority";
                // No Size is set on this NVarChar parameter, so SqlClient infers it from the
                // length of the string passed in.
                cmd.Parameters.AddWithValue("@GatewayAuthority", GatewayAuthority).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                // Every row the procedure selects for this authority comes back; no match gives an
                // empty table, and null only follows an exception.
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_ChargeSMS_Packs_ByGatewayAuthority", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// انتخاب رکورد پرداختی پیامک بر اساس کد
        /// بازگرداندن جدول پرداخت
        /// </summary>
        public DataTable Pr_Select_ChargeSMS_Packs_ById(long Id)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_ChargeSMS_Packs_ById";
                // Id is already a long, so unlike the string-typed ids elsewhere, no client-side
                // conversion can fail before the procedure runs.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_ChargeSMS_Packs_ById", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        #endregion


        #region Software Payment Options


        /// <summary>
        /// شرح: دریافت تمام رکورد های مربوط به پرداخت بر اساس کد
        /// </summary>
        public DataTable Pr_Transaction_SelectById(long Id)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Transaction_SelectById";
                // Same fill pattern as the SMS lookups: an empty table means no payment with this
                // Id, null means an exception was logged.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Transaction_SelectById", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        #endregion


        #region [+] Smile Print Options
        /// <summary>
        /// بازیابی مشخصات فاکتور‌های ثبت شده در بازه تاریخ
        /// </summary>
        public DataTable Pr_select_BradetoFactors(DateTime FromDate, DateTime Todate)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_select_BradetoFactors";
                // Both bounds go as SQL datetime, whose range starts far above DateTime.MinValue,
                // so an unset default(DateTime) causes an overflow at execution and the method
                // returns null.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@Todate", Todate).SqlDbType = SqlDbType.DateTime;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_select_BradetoFactors", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// بروزرسانی شماره فاکتور
        /// </summary>
        public bool Pr_Update_FactorNumber(int RefId, int RefType, int FactorNumber)
        {
            bool ResInfo = true;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_FactorNumber";
                // RefId goes as Int while RefType and FactorNumber go as BigInt; all three are C#
                // ints, so the wider BigInt holds them without loss.
                cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                // Only an exception makes the result false; an update that touches no row still
                // returns true.
                cmd.ExecuteNonQuery();
                ResInfo = true;
            }
            catch (Exception ex)
            {
                ResInfo = false;
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Update_FactorNumber", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        #endregion


        #region [+] Phonebook
        /// <summary>
        /// ثبت دفترچه تلفن
        /// </summary>
        public DataSet Pr_Ins_Tbl_Keypad_Book_FromBradeto(string PackNumber, string Mobiles)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_Tbl_Keypad_Book_FromBradeto";
                // PackNumber is converted from string to BigInt at execution, so non-numeric input
                // fails and returns null.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // All mobile numbers travel as one NVarChar string; nothing here splits or
                // validates them.
                cmd.Parameters.AddWithValue("@Mobiles", Mobiles).SqlDbType = SqlDbType.NVarChar;
                // A DataSet is used because Fill adds one table per result set the procedure
                // returns, named Table, Table1 and so on, so callers read them by index or by
                // those names.
                DataSet dt = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Ins_Tbl_Keypad_Book_FromBradeto", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// استعلام مشتریانی که برای آنها شماره موبایل وارد شده است
        /// </summary>
        public DataTable Pr_Select_CustomersIsCompletedInfo(string PackNumber)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_CustomersIsCompletedInfo";
                // PackNumber is sent as NVarChar here rather than BigInt, so no numeric conversion
                // happens on the client and any text reaches the procedure.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_CustomersIsCompletedInfo", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// ثبت تاریخ ارسال برای شماره دفترچه تلفن
        /// </summary>
        public bool Pr_Up_SetSendDate(string KeyPadId , int Type)
        {
            bool ResInfo = true;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Up_SetSendDate";
                // KeyPadId is passed through as text and Type as Int; the method itself supplies
                // no date value.
                cmd.Parameters.AddWithValue("@KeyPadId", KeyPadId).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                cn.Open();
                cmd.ExecuteNonQuery();
                // As with the other update methods, true reports only that no exception occurred,
                // not that a row was changed.
                ResInfo = true;
            }
            catch (Exception ex)
            {
                ResInfo = false;
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Up_SetSendDate", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        #endregion


        #region SendFactor
        /// <summary>
        /// بررسی شماره فاکتور موقت
        /// </summary>
        public string Pr_Check_TempFactorId(string FactorId)
        {
            // The method returns the procedure's @ResId value as a string, or "-1" if the try
            // block throws.
            string ResInfo = "0";
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_TempFactorId";
                // FactorId is a string sent as Int, so "" or non-numeric text throws at execution
                // and yields "-1".
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.Int;
                // The output parameter is added with the value 0, and the procedure's value
                // replaces it once execution completes.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                cmd.ExecuteNonQuery();
                // Output values are only available after ExecuteNonQuery returns; if the procedure
                // leaves @ResId NULL, Value is DBNull and ToString gives "", which is distinct
                // from the "-1" error result.
                ResInfo = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // Callers compare strings, so "-1" here is the only marker of an exception.
                ResInfo = "-1";
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Check_TempFactorId", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        /// <summary>
        /// ثبت نمودن اطلاعات سر برگه فاکتور 
        /// </summary>
        public DataTable SP_Web_Factors_InsUp(FactorHeaderDetails factorHeader)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_Web_Factors_InsUp";
                // A null factorHeader throws a NullReferenceException at this first property
                // access, inside the try, so the method logs it and returns null.
                cmd.Parameters.AddWithValue("@FactorId", factorHeader.factorId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@FactorNumber", factorHeader.factorNumber).SqlDbType = SqlDbType.BigInt;
                // factorDate goes as SQL datetime, so an unset DateTime.MinValue overflows at
                // execution and gives null.
                cmd.Parameters.AddWithValue("@FactorDate", factorHeader.factorDate).SqlDbType = SqlDbType.DateTime;
                // The money fields use Decimal without Precision or Scale set, so SqlClient infers
                // them from each value passed.
                cmd.Parameters.AddWithValue("@FactorService", factorHeader.factorService).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@FactorDelivery", factorHeader.factorDelivery).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@FactorDiscount", factorHeader.factorDiscount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@FactorTax", factorHeader.factorTax).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@FactorFinalAmount", factorHeader.factorFinalAmount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@Factordescription", factorHeader.factordescription).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorPack", factorHeader.factorPack).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@FactorType", factorHeader.factorType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@FactorCustName", factorHeader.FactorCustName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustEconomical", factorHeader.FactorCustEconomical).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustNational", factorHeader.FactorCustNational).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustState", factorHeader.FactorCustState).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustCityState", factorHeader.FactorCustCityState).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustPostal", factorHeader.FactorCustPostal).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustCity", factorHeader.FactorCustCity).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustAddress", factorHeader.FactorCustAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FactorCustPhone", factorHeader.FactorCustPhone).SqlDbType = SqlDbType.NVarChar;
                // TempFactorId is sent alongside the header fields so the procedure receives both
                // identifiers in one call.
                cmd.Parameters.AddWithValue("@TempFactorId", factorHeader.TempFactorId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // The header is saved through Fill rather than ExecuteNonQuery, so whatever the
                // procedure selects after saving comes back to the caller in this table.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "SP_Web_Factors_InsUp", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// ثبت ردیف فاکتور
        /// </summary>
        public bool SP_Web_FactorItems_Insert(Factor_Item DP_Items)
        {
            // Each item is saved by its own call on its own connection with no shared transaction,
            // so if one item fails, items saved by earlier calls stay in place and the caller gets
            // false only for the failing one.
            bool ResInfo = true;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_Web_FactorItems_Insert ";
                // idFactors ties the row to a factor header; this method does not check that the
                // header exists.
                cmd.Parameters.AddWithValue("@IdFactors", DP_Items.idFactors).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Itemsid", DP_Items.itemsid).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ItemsName", DP_Items.itemsName).SqlDbType = SqlDbType.NVarChar;
                // Count, amount, discount and tax go as BigInt, unlike the Decimal totals of the
                // header.
                cmd.Parameters.AddWithValue("@ItemsCount", DP_Items.itemsCount).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ItemsUnit", DP_Items.itemsUnit).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ItemsAmount", DP_Items.itemsAmount).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ItemsDiscount", DP_Items.itemsDiscount).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ItemsTax", DP_Items.itemsTax).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                cmd.ExecuteNonQuery();
                ResInfo = true;
            }
            catch (Exception ex)
            {
                ResInfo = false;
                Application_Log.Write_To_LogFile("" + ex.Message, "SP_Web_FactorItems_Insert ", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        /// <summary>
        /// حذف ردیف های فاکتور بر اساس کد صورت حساب موقت
        /// </summary>
        public bool SP_Web_FactorItems_Del(string TempFactorId)
        {
            // True is returned whenever no exception occurs, including when no rows were deleted
            // for this TempFactorId.
            bool ResInfo = true;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_Web_FactorItems_Del ";
                // TempFactorId is a string sent as Int, so non-numeric text fails at execution and
                // returns false.
                cmd.Parameters.AddWithValue("@TempFactorId", TempFactorId).SqlDbType = SqlDbType.Int;
                cn.Open();
                cmd.ExecuteNonQuery();
                ResInfo = true;
            }
            catch (Exception ex)
            {
                ResInfo = false;
                Application_Log.Write_To_LogFile("" + ex.Message, "SP_Web_FactorItems_Del ", "", "0", "");
            }
            finally
            {
                cn.Close();
            }
            return ResInfo;
        }
        /// <summary>
        /// شرح: دریافت نتیجه پرداخت فاکتور بر اساس شماره بسته
        /// </summary>
        public DataTable Pr_Select_GetResultPayFactor(string PackNumber)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_GetResultPayFactor";
                // PackNumber is converted from string to BigInt at execution; invalid text makes
                // the method return null.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_GetResultPayFactor", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        #endregion


        #region [+] Check Status
        /// <summary>
        /// بازگرداندن نتیجه بررسی وضعیت بسته مشتری بر اساس شماره بسته و کد اختصاصی سیستم
        /// </summary>
        public DataSet Pr_CheckPackSystem_GetInfo(string PackNumber, string SystemCode, string SystemType, string Version, bool IsFree)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_CheckPackSystem_GetInfo";
                // PackNumber and SystemType are strings sent as BigInt and Int, so either one
                // being non-numeric causes the call to return null.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
                // The bool IsFree maps directly to a SQL bit.
                cmd.Parameters.AddWithValue("@IsFree", IsFree).SqlDbType = SqlDbType.Bit;
                // Fill adds one DataTable per result set, so callers read the tables of the
                // DataSet by position.
                DataSet dt = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_CheckPackSystem_GetInfo", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// متد اطلاعات استعلام گرفته شده از سیستم ها را دریافت و در بانک اطلاعاتی ثبت خواهد نمود
        /// قالب خروجی این متد نیز به صورت جدول می باشد
        /// </summary>
        public DataSet Pr_Check_SystemStatus_GetInfo
        (string PackNumber, int SystemType, string SystemName, string SystemCode, string SystemIP, int AppVersion, string WindowsEdition, string VersionOS, string NationalCode, string DataBaseName)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_SystemStatus_GetInfo";
                // Stored procedure parameters are bound by name, so adding them in a different
                // order from the method signature does not affect the call.
                cmd.Parameters.AddWithValue("@VersionOS", VersionOS).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@WindowsEdition", WindowsEdition).SqlDbType = SqlDbType.NVarChar;
                // PackNumber is the only string here converted to a number (BigInt); the other
                // text fields pass through unchanged as NVarChar.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@SystemName", SystemName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemIP", SystemIP).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@AppVersion", AppVersion).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@DataBaseName", DataBaseName).SqlDbType = SqlDbType.NVarChar;
                DataSet dt = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Check_SystemStatus_GetInfo", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
        #endregion


        #region Derived Methods


        public long Pr_InsUp_States(string stateName, long id)
        {
            long result;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_States";
                cmd.Parameters.AddWithValue("@Title", stateName).SqlDbType = SqlDbType.NVarChar;
                // @resault is marked Output, so it is read back after execution rather than used
                // as an input.
                cmd.Parameters.AddWithValue("@resault", SqlDbType.BigInt).Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@Id", id).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                cmd.ExecuteNonQuery();
                // Convert.ToInt64 throws InvalidCastException on DBNull, so if the procedure
                // leaves @resault NULL, control goes to the catch and the method returns -2 rather
                // than 0.
                result = Convert.ToInt64(cmd.Parameters["@resault"].Value);
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_InsUp_States", "", "0", "");
                // -2 is this method's error value, so callers must compare against it before using
                // the result.
                result = -2;
            }
            finally
            {
                cn.Close();
            }
            return result;
        }

        public long Pr_InsUp_Cities(string cityName, long stateId, long id)
        {
            long result;
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_Cities";
                cmd.Parameters.AddWithValue("@StateId", stateId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Title", cityName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@resault", SqlDbType.BigInt).Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@Id", id).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                cmd.ExecuteNonQuery();
                // A NULL @resault also ends in the catch here, because Convert.ToInt64 cannot
                // convert DBNull.
                result = Convert.ToInt64(cmd.Parameters["@resault"].Value);
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_InsUp_Cities", "", "0", "");
                result = -2;
            }
            finally
            {
                cn.Close();
            }
            return result;
        }

        /// <summary>
        /// Passes a state id and search text to Pr_Select_Cities and returns the rows it selects,
        /// or null on an exception.
        /// </summary>
        public DataTable Pr_Select_Cities(string stateId, string searchText)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Cities";
                // stateId is a string sent as BigInt: "7" becomes 7, while "" throws a
                // FormatException at execution and the method returns null.
                cmd.Parameters.AddWithValue("@stateId", stateId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@searchContent", searchText).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_Cities", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Passes search text to Pr_Select_States and returns the rows it selects, or null on an
        /// exception.
        /// </summary>
        public DataTable Pr_Select_States(string searchText)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            // dt is created before the try but returned only from inside it, so the catch path
            // still returns null, not an empty table.
            SqlCommand cmd = new SqlCommand(); DataTable dt = new DataTable();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_States";
                cmd.Parameters.AddWithValue("@searchContent", searchText).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_Select_States", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Sends customer details from a DP_PersonItems object together with the software type,
        /// system code and birthdate to Pr_CheckAndSave_CustomerInfo_ForFreePacks, and returns the
        /// table the procedure selects, or null on an exception.
        /// </summary>
        public DataTable Pr_CheckAndSave_CustomerInfo_ForFreePacks
        (Customer_DataAccess.DataProviders.DP_PersonItems DP_Customer , int SoftwareType,string SystemCode , string Birthdate)
        {
            SqlConnection cn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            DataTable dt = new DataTable();
            try
            {
                cmd.Connection = cn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_CheckAndSave_CustomerInfo_ForFreePacks";
                cmd.Parameters.AddWithValue("@SoftwareType", SoftwareType).SqlDbType = SqlDbType.Int;
                // A null DP_Customer throws a NullReferenceException here, inside the try, so the
                // method logs it and returns null.
                cmd.Parameters.AddWithValue("@CustomerName", DP_Customer.FullName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", DP_Customer.ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@NationalCode", DP_Customer.NationalCode).SqlDbType = SqlDbType.NVarChar;
                // Birthdate is passed as text with no parsing or date checks on the client.
                cmd.Parameters.AddWithValue("@Birthdate", Birthdate).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Mobile", DP_Customer.Mobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phone", DP_Customer.Phone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Address", DP_Customer.FullAddress).SqlDbType = SqlDbType.NVarChar;
                // SystemCode is passed separately from DP_Customer and goes to the procedure as
                // NVarChar.
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile("" + ex.Message, "Pr_CheckAndSave_CustomerInfo_ForFreePacks", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }

        #endregion


    }
}
