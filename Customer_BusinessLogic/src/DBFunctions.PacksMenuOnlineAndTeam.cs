/*
 * Wraps SQL Server stored procedures for customer packs, device codes, the online menu, SMS line
 * requests, short links, update checks, a WordPress domain check, uninstall reasons and a team
 * work log. Each method sends its arguments as typed parameters and returns the procedure's rows,
 * a success flag or an output id. Most methods build their own connection and command. They then
 * either fill a DataTable or DataSet through a SqlDataAdapter or run ExecuteNonQuery. On any
 * exception they write the message to Application_Log and return null or false instead of
 * throwing. The BradetoTeam methods instead call members inherited from DataBase in a fixed order:
 * Command_SP with the procedure name, then parameters added to the shared SqlCmd, then FillMethod
 * or Execute. Callers must treat null as failure and an empty table as a call that succeeded but
 * returned no rows.
 */
using LorveVik;
using Customer_DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    /// <summary>
    /// فانکشن های مربوط به دیتابیس
    /// </summary>
    public partial class DBFunctions : DataBase
    {
        #region " Pack "
        //=======================================================
        //Service: دریافت اطلاعات بسته مشتری از نگاه
        //=======================================================
        public DataTable Pr_Up_PersonPack_FromBradeto(Customer_DataAccess.DataProviders.DP_PersonItems DP_Customer, int SoftwareType, string PackNumber, string Birthdate)
        {
            // The connection is created closed and never opened in this method, because
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again when done.
            // CreateConnectionString is inherited from DataBase and is shared by most methods
            // here.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Up_PersonPack_FromBradeto";
                // Setting SqlDbType after AddWithValue fixes the SQL type explicitly, so the
                // procedure receives Int rather than a type inferred from the .NET value. The same
                // pattern is used for every parameter in this class.
                Cmd.Parameters.AddWithValue("@SoftwareType", SoftwareType).SqlDbType = SqlDbType.Int;
                // Customer fields are read from DP_Customer at call time. If a property is null,
                // AddWithValue stores a null Value, which ADO.NET treats as a parameter not
                // supplied rather than SQL NULL. Unless the procedure declares a default for it,
                // the call throws and this method returns null.
                Cmd.Parameters.AddWithValue("@CustomerName", DP_Customer.FullName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ShopName", DP_Customer.ShopName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@NationalCode", DP_Customer.NationalCode).SqlDbType = SqlDbType.NVarChar;
                // Birthdate travels as text rather than DateTime, so whatever format the caller
                // builds reaches the procedure unchanged. No parsing or validation happens on this
                // side.
                Cmd.Parameters.AddWithValue("@Birthdate", Birthdate).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Mobile", DP_Customer.Mobile).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Phone", DP_Customer.Phone).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Address", DP_Customer.FullAddress).SqlDbType = SqlDbType.NVarChar;
                // PackNumber arrives as a string but is typed BigInt, so conversion happens only
                // when the command runs. For example, "10025" is sent as 10025, while "A12" raises
                // an exception inside Fill that the catch below turns into a null result.
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                // Fill creates one column per result column and one row per returned row. If the
                // procedure selects nothing, DTable stays empty and is still returned, not null.
                VDataAdp.Fill(DTable);

                return DTable;
            }
            catch (Exception ex)
            {
                // Only ex.Message and the procedure name are recorded; the remaining arguments are
                // fixed literals. The stack trace and the parameter values are therefore not in
                // the log for this call.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Up_PersonPack_FromBradeto", "", "0", "");
                // Null, not an empty table, is the failure signal, so callers must check for null
                // before touching Rows.
                return null;
            }
            finally
            {
                // The finally block runs on both the return path and the catch path. Calling Close
                // on a connection that Fill already closed, or that never opened, does not throw.
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Up_PersonPack_FromBradeto
        //=======================================================


        #endregion



        #region " GenerateCodeDevice "
        //=======================================================
        //Service: دریافت فعال سازی دستگاه تحت شبکه
        //=======================================================
        public DataTable Pr_CheckActiveNeedSoftDevice(string InstalltionCode, string DeviceCode, string CompanyName)
        {
            // Same fill pattern as the pack method, with three text codes as input. What the
            // returned rows mean is decided entirely by the procedure; this method only passes
            // them back.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckActiveNeedSoftDevice";
                // The parameter name string must match the procedure's declared parameter exactly
                // as spelled here. The C# argument name can change freely, but the
                // "@InstalltionCode" string must not.
                Cmd.Parameters.AddWithValue("@InstalltionCode", InstalltionCode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DeviceCode", DeviceCode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CompanyName", CompanyName).SqlDbType = SqlDbType.NVarChar;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);

                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckActiveNeedSoftDevice", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_CheckActiveNeedSoftDevice
        //=======================================================
        //=======================================================
        //Service: دریافت عکس کد رهگیری مرسوله
        //=======================================================
        public DataTable Pr_Select_FoundImagesByBarcode(string Barcodes)
        {
            // This method uses Create_DatabaseImage_ConnectionString instead of
            // CreateConnectionString. The procedure therefore runs against whatever database that
            // connection string points to, not the one used by the other methods here.
            SqlConnection Conn = new SqlConnection(Create_DatabaseImage_ConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_FoundImagesByBarcode";
                // The argument named Barcodes is sent as one @Barcode NVarChar value. If it
                // carries several codes, any splitting is done by the procedure, not here.
                Cmd.Parameters.AddWithValue("@Barcode", Barcodes).SqlDbType = SqlDbType.NVarChar;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FoundImagesByBarcode", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Select_FoundImagesByBarcode
        //=======================================================
        //=======================================================
        //Service: دریافت کد دستگاه بر اساس مک آدرس
        //=======================================================
        public DataTable Pr_NeedSoft_GenerateDeviceCodeByMac(string Mac)
        {
            // The Mac string is sent exactly as given, with no case or separator normalisation in
            // C#. A value written with dashes and the same address written with colons reach the
            // procedure as different strings.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_NeedSoft_GenerateDeviceCodeByMac";
                Cmd.Parameters.AddWithValue("@Mac", Mac).SqlDbType = SqlDbType.NVarChar;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);

                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_NeedSoft_GenerateDeviceCodeByMac", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_NeedSoft_GenerateDeviceCodeByMac
        //=======================================================


        #endregion



        #region " Send Code Client "
        //=======================================================
        //Service: دریافت فعال سازی دستگاه تحت شبکه جدید
        //=======================================================
        public DataTable Pr_CheckActiveNeedSoftDevice_New(string InstalltionCode, string DeviceCode, string CompanyName)
        {
            // Identical parameters and flow to Pr_CheckActiveNeedSoftDevice, but this method calls
            // the _New procedure. Callers pick one or the other, and the two methods can be
            // changed independently.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckActiveNeedSoftDevice_New";
                Cmd.Parameters.AddWithValue("@InstalltionCode", InstalltionCode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DeviceCode", DeviceCode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@CompanyName", CompanyName).SqlDbType = SqlDbType.NVarChar;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);

                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckActiveNeedSoftDevice_New", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_CheckActiveNeedSoftDevice_New
        //=======================================================
        //=======================================================
        //Service: بروزرسانی درخواست پیامک خط برای اپ بساز بفروش
        //=======================================================
        public bool Pr_Update_ChangeSmsLineRequest(string Id, int Status, string Description)
        {
            // VRes starts as true, but every path reassigns it: to true after ExecuteNonQuery
            // succeeds, and to false in the catch.
            bool VRes = true;
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Update_ChangeSmsLineRequest";
                // Id is a string typed BigInt, so non-numeric text fails when the command
                // executes. That failure is logged and makes the method return false.
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
                // Unlike Fill, ExecuteNonQuery requires an already open connection, so Open must
                // precede it. Opening inside the try means a failed open is also logged and
                // reported as false.
                Conn.Open();
                // The affected-row count returned by ExecuteNonQuery is discarded. A true result
                // means the procedure ran without error, even if it updated zero rows, for example
                // because Id matched nothing.
                Cmd.ExecuteNonQuery();
                VRes = true;

            }
            catch (Exception ex)
            {
                VRes = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Update_ChangeSmsLineRequest", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }

            // The return sits after the finally block, so the connection is already closed when
            // the caller receives the flag.
            return VRes;
        }

        //=======================================================
        //END Pr_Update_ChangeSmsLineRequest
        //=======================================================

        #endregion


        #region " منو آنلاین "
        //=======================================================
        //Service: ثبت اطلاعات محصولات منو آنلاین بساز بفروش
        //=======================================================
        public bool Pr_InsUp_ProductInfoMenu_FromBradeto(string PackNumber, string Json)
        {
            // The flag follows the same rule as the SMS update: true only when ExecuteNonQuery
            // completes, false after any logged exception.
            bool VRes = true;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_ProductInfoMenu_FromBradeto";
                // This raises the wait from the SqlClient default of 30 seconds to 900 seconds (15
                // minutes). Only after that does the call give up with a timeout exception, which
                // the catch turns into false.
                Cmd.CommandTimeout = 900;
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // No Size is set on this NVarChar parameter, so its length is taken from the Json
                // value when the command runs. The whole payload goes to the procedure in a single
                // parameter.
                Cmd.Parameters.AddWithValue("@Json", Json).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                VRes = true;

            }
            catch (Exception ex)
            {
                VRes = false;
                // Unlike most log calls here, this one records "PackNumber:" plus the pack number
                // as the third argument. A failing pack can therefore be identified from the log
                // entry alone.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ProductInfoMenu_FromBradeto", "PackNumber:" + PackNumber, "0", "");
            }
            finally
            {
                Conn.Close();
            }

            return VRes;
        }
        //=======================================================
        //Service: ثبت اطلاعات جدول پایه منو آنلاین بساز بفروش
        //=======================================================
        public bool Pr_InsUp_TableInfoMenu_FromBradeto(string PackNumber, string Json)
        {
            // Same flow as the product method but with the default command timeout of 30 seconds.
            // A procedure run longer than that fails here and returns false.
            bool VRes = true;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_TableInfoMenu_FromBradeto";
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Json", Json).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                VRes = true;

            }
            catch (Exception ex)
            {
                VRes = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_TableInfoMenu_FromBradeto", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }

            return VRes;
        }
        //=======================================================
        //Service:  دریافت  فاکتور های منوی آنلاین از طریق پک من
        //=======================================================
        public DataSet Pr_Select_MenuOnlineFactors(int PackNumber)
        {
            // This method fills a DataSet rather than a DataTable. Each result set the procedure
            // returns becomes its own table, named Table, Table1 and so on, in the order the
            // procedure selects them.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataSet DTable = new DataSet();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_MenuOnlineFactors";
                // PackNumber is an int here but is typed BigInt. Values above int.MaxValue
                // (2147483647) cannot be passed through this signature, although the SQL side
                // accepts them.
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_MenuOnlineFactors", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Select_MenuOnlineFactors
        //=======================================================
        #endregion



        //=======================================================
        //Service: دریافت درخواست های خط پیامکی برای اپ بساز بفروش
        //=======================================================
        public DataTable Pr_Select_GetSmsLineRequests(DateTime FromDate, DateTime ToDate, int RequestType)
        {
            // Both dates are typed as SQL DateTime, which only holds 1753-01-01 to 9999-12-31 and
            // rounds times to about 3 ms. An unset DateTime (0001-01-01) fails at execution, and
            // the method then returns null.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_GetSmsLineRequests";
                Cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                // RequestType is passed through unchanged; which requests each value selects is
                // defined by the procedure.
                Cmd.Parameters.AddWithValue("@RequestType", RequestType).SqlDbType = SqlDbType.Int;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_GetSmsLineRequests", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Select_GetSmsLineRequests
        //=======================================================
        //=======================================================
        //Service:POS دریافت  نحوه آشنایی مشتری از طریق پک من
        //=======================================================
        public DataTable Pr_Ins_PersonPack_KnowWay_FromBradeto(string PackNumber, string KnowWayJson)
        {
            // Although the procedure name starts with Ins, Fill is used, so any rows the procedure
            // selects after writing are returned to the caller. If it selects nothing, the caller
            // gets an empty table rather than null.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_PersonPack_KnowWay_FromBradeto";
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // KnowWayJson is sent as one text value without parsing or validation here.
                // Malformed JSON only fails if the procedure itself parses it.
                Cmd.Parameters.AddWithValue("@KnowWayJson", KnowWayJson).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PersonPack_KnowWay_FromBradeto", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Ins_PersonPack_KnowWay_FromBradeto
        //=======================================================

        #region " Create ShortLink "
        //=======================================================
        //Service: دریافت پک هایی که نیاز به ساخت لینک کوتاه دارند
        //=======================================================
        public DataTable Pr_Select_Packs_ForCreateSortLink()
        {
            // No parameters are sent; the procedure alone decides which packs are listed. Each
            // call therefore reflects the current database state.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Packs_ForCreateSortLink";
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Packs_ForCreateSortLink", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Select_Packs_ForCreateSortLink
        //=======================================================
        //=======================================================
        //Service: ذخیره لینک کوتاه در دیتابیس
        //=======================================================
        public DataTable Pr_Ins_PersonPack_ShortLink(string PersonPackId, int LinkType, string ShortLink)
        {
            // PersonPackId is sent as NVarChar, unlike the BigInt-typed ids elsewhere in this
            // class. Any text therefore reaches the procedure without a conversion failure on this
            // side.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_PersonPack_ShortLink";
                Cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@LinkType", LinkType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ShortLink", ShortLink).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PersonPack_ShortLink", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //=======================================================
        //END Pr_Ins_PersonPack_ShortLink
        //=======================================================
        #endregion



        #region " BradetoTeam : Progress "
        //=======================================================
        //Service: دریافت لیست اشخاص : اشخاص
        //=======================================================

        public DataTable Pr_BradetoTeam_Select_Person()
        {

            // This method uses inherited helpers instead of a local connection: Command_SP
            // receives the procedure name and FillMethod runs it and supplies the table. Any error
            // handling therefore lives in those helpers rather than here.
            Command_SP("Pr_BradetoTeam_Select_Person");
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_Select_Person
        //=======================================================
        //=======================================================
        //Service: دریافت لیست کاربران
        //=======================================================

        public DataTable Pr_BradetoTeam_SelectUser()
        {

            // Same two-step helper pattern as the person list: name the procedure, then let
            // FillMethod return its rows.
            Command_SP("Pr_BradetoTeam_SelectUser");
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_SelectUser
        //=======================================================
        //=======================================================
        //Service: دریافت لیست عملکرد
        //=======================================================

        public DataTable Pr_BradetoTeam_List_Work(string Person, DateTime FromDate, DateTime ToDate)
        {

            // Command_SP must run before any parameter is added. The parameters go onto the
            // inherited SqlCmd, which FillMethod then executes, so reordering these lines would
            // attach them to the wrong command.
            Command_SP("Pr_BradetoTeam_List_Work");
            // Person is a string typed BigInt, so a non-numeric value fails only when FillMethod
            // executes the command.
            SqlCmd.Parameters.AddWithValue("@Person", Person).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_List_Work
        //========================================================
        //=======================================================
        //Service: دریافت لیست پروژه ها
        //=======================================================

        public DataTable Pr_BradetoTeam_SelectProject()
        {

            Command_SP("Pr_BradetoTeam_SelectProject");
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_SelectProject
        //=======================================================
        //=======================================================
        //Service: ثبت عملکرد
        //=======================================================

        public string Pr_Ins_Up_BradetoTeam_List_Work(string ID, string Personid, string Projectid, string TaskTypeid, string TicketNumber, DateTime SelectDateTime, string Description)
        {

            // Every id argument is a string typed BigInt and converted at execution.
            // @selectedDateTime carries the same 1753-9999 SQL DateTime range limit as the other
            // date parameters.
            Command_SP("Pr_Ins_Up_BradetoTeam_List_Work");
            SqlCmd.Parameters.AddWithValue("@ID", ID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Personid", Personid).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Projectid", Projectid).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaskTypeid", TaskTypeid).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TicketNumber", TicketNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@selectedDateTime", SelectDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
            // Adding @Resid with the literal 0 makes AddWithValue infer Int. The Output direction
            // lets the procedure write a value that is read back after Execute.
            SqlCmd.Parameters.AddWithValue("@Resid", 0).Direction = ParameterDirection.Output;
            // Execute reports success as a bool. On success the output value is turned into a
            // string; for example, an id of 57 written by the procedure becomes "57". The lookup
            // key must name the parameter added just above.
            if (Execute())
                return SqlCmd.Parameters["@Resid"].Value.ToString();
            else
                return "0";



        }

        //=======================================================
        //END Pr_Ins_Up_BradetoTeam_List_Work
        //========================================================
        //=======================================================
        //Service: دریافت لیست ورود کاربر
        //=======================================================

        public DataTable Pr_BradetoTeam_Login_User(string Username, string Password)
        {

            // The procedure string "BradetoTeam_Login_User" has no Pr_ prefix, unlike the method
            // name. Searching the database by the method name will not find this procedure.
            Command_SP("BradetoTeam_Login_User");
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            // Username and Password are sent exactly as given, with no hashing or trimming on this
            // side. The rows returned depend only on the procedure's own check.
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_Login_User
        //=======================================================
        //=======================================================
        //Service: دریافت لیست انواع کار
        //=======================================================

        public DataTable Pr_BradetoTeam_SelectTaskType()
        {

            Command_SP("Pr_BradetoTeam_SelectTaskType");
            return FillMethod();
        }

        //=======================================================
        //END Pr_BradetoTeam_SelectTaskType
        //=======================================================
        //=======================================================
        //Service: ثبت کاربر
        //=======================================================

        public string Pr_Ins_Up_BradetoTeam_User(string ID, string Username, string Password, int UserType)
        {

            // This follows the same output-id pattern as the work-log insert. Here the output
            // parameter is spelled @ResId, and the read below uses that exact spelling.
            Command_SP("Pr_Ins_Up_BradetoTeam_User");
            SqlCmd.Parameters.AddWithValue("@Id", ID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            // UserType is sent as Int; the values it accepts are defined by the procedure.
            SqlCmd.Parameters.AddWithValue("@UserType", UserType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";



        }

        //=======================================================
        //END Pr_Ins_Up_BradetoTeam_User
        //========================================================
        //=======================================================
        //Service: ثبت پروژه
        //=======================================================

        public string Pr_Ins_Up_BradetoTeam_Projects(string ID, string ProjectName)
        {

            // The procedure string "BradetoTeam_Ins_Up_Projects" orders its words differently from
            // the method name, so keep the string exactly as written.
            Command_SP("BradetoTeam_Ins_Up_Projects");
            SqlCmd.Parameters.AddWithValue("@id", ID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProjectName", ProjectName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";



        }

        //=======================================================
        //END Pr_Ins_Up_BradetoTeam_Projects
        //===========================================================
        //=======================================================
        //Service: ثبت نوع تسک
        //=======================================================

        public string Pr_Ins_Up_BradetoTeam_TaskType(string ID, string TaskTypeName, bool NeedTicketNumber)
        {

            Command_SP("BradetoTeam_Ins_Up_TaskType");
            SqlCmd.Parameters.AddWithValue("@id", ID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaskTypeName", TaskTypeName).SqlDbType = SqlDbType.NVarChar;
            // A bool is typed Bit, so true is sent as 1 and false as 0.
            SqlCmd.Parameters.AddWithValue("@NeedTicketNumber", NeedTicketNumber).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";



        }

        //=======================================================
        //END Pr_Ins_Up_BradetoTeam_TaskType
        //=======================================================

        //=======================================================
        //Service: تغییر رمز کاربر فعلی
        //=======================================================

        public string Pr_BradetoTeam_ChangePassword(string UserId, string OldPassword, string NewPassword)
        {

            // The procedure string "BradetoTeam_ChangePasseord" is used exactly as written, and it
            // differs from the method name. Editing it to match the method name would call a
            // different procedure name.
            Command_SP("BradetoTeam_ChangePasseord");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OldPassword", OldPassword).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NewPassword", NewPassword).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // "0" is returned both when Execute fails and when the procedure itself sets @ResId to
            // 0. Callers therefore cannot tell those two cases apart from the result alone.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";



        }

        //=======================================================
        //END Pr_BradetoTeam_ChangePassword
        //=======================================================

        #endregion


        //===================================================================
        //Service:  ثبت پیام مشتری - رایگان 
        //===================================================================
        public DataTable Pr_Ins_CustomerMessage_FromBradetoFree(string PackNumber, string PersonName, string PersonMobile, string MessageText)
        {
            // Uses the local fill pattern, so the caller receives whatever rows the procedure
            // selects after storing the message, or null on error.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_CustomerMessage_FromBradetoFree";
                // PackNumber is typed BigInt and converted at execution. Name, mobile and message
                // text are sent unchanged as NVarChar.
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@PersonMobile", PersonMobile).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@MessageText", MessageText).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_CustomerMessage_FromBradetoFree", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        //===================================================================
        //END Pr_Ins_CustomerMessage_FromBradetoFree
        //===================================================================

        #region " Update "
        #region " ثبت و بروزرسانی وضعیت آپدیت در برنامه های بساز بفروش "
        //=======================================================
        //Service: ثبت و بروزرسانی وضعیت آپدیت در برنامه های بساز بفروش
        //=======================================================

        public Boolean Pr_InsUp_StatusRemote(string PackNumber, string SystemCode)
        {
            // The Boolean result follows the same rule as the other non-query methods: true after
            // a clean ExecuteNonQuery, false after a logged exception.
            Boolean res = true;

            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_StatusRemote";
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                res = true;

            }
            catch (Exception ex)
            {
                res = false;
                // Here ex.StackTrace is logged as the third argument, so this entry shows where
                // the failure arose, not just its message.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_StatusRemote", ex.StackTrace, "0", "");
            }
            finally
            {
                Conn.Close();
            }

            return res;
        }


        #endregion



        #region " Pr_CheckAndExists_RemoteFile "
        //=======================================================
        //Service: دریافت آیتم های آپدیت
        //=======================================================
        public DataTable Pr_CheckAndExists_RemoteFile(string PackNumber, string SystemCode)
        {
            // The pack number and system code are sent as parameters, and the rows the procedure
            // selects are returned. A failure yields null, while no matching rows yields an empty
            // table.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_CheckAndExists_RemoteFile";
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckAndExists_RemoteFile", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion



        #region " Pr_Check_AllowUpdate_ForBradetoPacks "
        //=======================================================
        //Service: چک کردن روند آپدیت
        //=======================================================
        public DataTable Pr_Check_AllowUpdate_ForBradetoPacks(string PackNumber, string SystemCode, Int64 VersionToUpdate, Int64 NowVersion)
        {
            // Both version numbers are Int64 typed BigInt, so they reach the procedure as exact
            // integers. How they are compared is decided there.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_AllowUpdate_ForBradetoPacks";
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@VersionToUpdate", VersionToUpdate).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@NowVersion", NowVersion).SqlDbType = SqlDbType.BigInt;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_AllowUpdate_ForBradetoPacks", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion


        #region " Pr_Check_Allow_Run_WinApp "
        //=======================================================
        //Service: چک کردن اجازه اجرای ویندوزی در برنامه بساز بفروش بر اساس ورژن
        //=======================================================
        public DataTable Pr_Check_Allow_Run_WinApp(int AppType, string MainAppVersion, string AppLastVersion)
        {
            // Both versions are sent as strings, and no numeric parsing happens here. Any ordering
            // of values such as "1.9" and "1.10" follows the procedure's own logic.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            DataTable DTable = new DataTable();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_Allow_Run_WinApp";
                Cmd.Parameters.AddWithValue("@AppType", AppType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@MainAppVersion", MainAppVersion).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@AppLastVersion", AppLastVersion).SqlDbType = SqlDbType.NVarChar;

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_Allow_Run_WinApp", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion



        #endregion


        #region " Server: WordPress "
        #region " Pr_Check_CustomerDomain_For_WordPress "
        //=======================================================
        //Service: WordPress چک کردن دسترسی دامنه در سرویس
        //=======================================================
        public DataSet Pr_Check_CustomerDomain_For_WordPress(string DomainUrl)
        {
            // Fills a DataSet, so each result set the procedure returns is exposed as a separate
            // table, in the order returned.
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_CustomerDomain_For_WordPress";
                Cmd.Parameters.AddWithValue("@DomainUrl", DomainUrl).SqlDbType = SqlDbType.NVarChar;

                // Unlike the other methods, the DataSet is created inside the try. The catch path
                // returns null without ever having allocated it.
                DataSet DTable = new DataSet();

                SqlDataAdapter VDataAdp = new SqlDataAdapter();
                VDataAdp.SelectCommand = Cmd;
                VDataAdp.Fill(DTable);
                return DTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_CustomerDomain_For_WordPress", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        #endregion
        #endregion

        #region " Server: Bradeto "
        #region " Save Unistall Reason "
        /// <summary>
        /// Runs the uninstall-reason procedure through ExecuteNonQuery on an explicitly opened
        /// connection. It returns true on success, or false after logging the message and stack
        /// trace.
        /// </summary>
        public Boolean Pr_UnistallReason_Bradeto(string PackNumber, string Reason, string Description)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();

            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_UnistallReason_Bradeto";
                // PackNumber is typed NVarChar here rather than BigInt. Non-numeric text therefore
                // reaches the procedure without a conversion failure on this side.
                Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Reason", Reason).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
                
                Conn.Open();
                Cmd.ExecuteNonQuery();

                // Returning from inside the try still runs the finally block first, so the
                // connection is closed before the caller sees true.
                return true;
            }
            catch (Exception ex)
            {
                // The stack trace is logged alongside the message, and false is returned instead
                // of rethrowing.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_UnistallReason_Bradeto", ex.StackTrace, "0", "");
                return false;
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
