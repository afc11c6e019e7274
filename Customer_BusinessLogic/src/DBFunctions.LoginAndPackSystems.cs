/*
 * Wraps stored procedures for customer records, logins, online-shop passwords, pack systems, menu
 * orders, payment-bridge tokens and settings. Each method maps its arguments onto named, typed
 * parameters and hands back what the procedure produces. Twenty-two methods build their own
 * SqlConnection from CreateConnectionString and a fresh SqlCommand, so those calls share no
 * command state. Three go through the shared SqlCmd that Command_SP prepares, then FillMethod or
 * Execute. Query-style methods let SqlDataAdapter.Fill open and close the connection and return a
 * DataTable or DataSet, or null after logging an exception. The two methods with an @ResId output
 * parameter open the connection themselves, run ExecuteNonQuery and return the output as text, "0"
 * on failure.
 */
using Customer_DataAccess;
using Customer_DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        public string Pr_InsUp_Person(DP_PersonItems DP_Customer)
        {
            // Starts at "0" so that this value reaches the return unchanged if anything throws
            // before @ResId is read. A "0" result therefore covers both a failure and a procedure
            // that itself wrote 0.
            string ResultId = "0";

            // Each call gets a new connection. It is not opened here, and the finally block closes
            // it on every path, including after an exception.
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                // With CommandType.StoredProcedure the command text is only the procedure name and
                // parameters are bound by name. Their order in this code therefore does not have
                // to follow the procedure's declaration.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_Person";
                // AddWithValue returns the new SqlParameter. The SqlDbType assignment on the same
                // line overrides the type that would otherwise be inferred from the .NET value.
                cmd.Parameters.AddWithValue("@Id", DP_Customer.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AgentId", DP_Customer.AgentId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@FullName", DP_Customer.FullName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupId", DP_Customer.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupText", DP_Customer.GroupText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", DP_Customer.ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Birthdate", DP_Customer.Birthdate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@NationalCode", DP_Customer.NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phone", DP_Customer.Phone).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Mobile", DP_Customer.Mobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@KnowWayId", DP_Customer.KnowWayId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@KnowWayText", DP_Customer.KnowWayText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CityId", DP_Customer.CityId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CityText", DP_Customer.CityText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FullAddress", DP_Customer.FullAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", DP_Customer.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@MaxPackCount", DP_Customer.MaxPackCount).SqlDbType = SqlDbType.Int;
                // The acting user comes from Parameters.UserId, not from DP_Customer, so the
                // caller cannot set it through the item. This Parameters is not cmd.Parameters.
                cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                // No SqlDbType is set, so the parameter's type is inferred as int from the literal
                // 0. After execution its Value holds whatever the procedure assigned.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                // ExecuteNonQuery, unlike the SqlDataAdapter.Fill used elsewhere in this class,
                // needs a connection that is already open, hence the explicit Open.
                Connection.Open();
                cmd.ExecuteNonQuery();
                // This is read only after ExecuteNonQuery returns, because output values are
                // filled in when the call completes. If the procedure leaves @ResId NULL, the
                // value is DBNull and ToString yields an empty string rather than "0".
                ResultId = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                ResultId = "0";
                // Only the exception message is logged, tagged with the procedure name. The
                // exception itself is swallowed, so the caller sees nothing but the "0".
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Person", "", "0", "");
            }
            finally
            {
                // This runs after the return value has been set in try or catch. Closing a
                // connection that never opened has no effect.
                Connection.Close();
            }
            return ResultId;
        }
        public DataTable Pr_LoginUser(string Username, string Password)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_LoginUser";
                cmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                // The fixed "-1" is what sets this overload apart from the three-argument one,
                // which passes the caller's version string instead.
                cmd.Parameters.AddWithValue("@Version", "-1").SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Fill opens the closed connection itself and closes it again when done. An empty
                // table means the procedure returned no matching rows.
                sda.Fill(dt);
                // The value is returned after finally has closed the connection. The DataTable
                // keeps its rows because it is disconnected from the command.
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_LoginUser", "", "0", "");
                // Null here means an exception occurred, such as a connection failure, as distinct
                // from zero rows, which comes back as an empty table.
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls the same procedure as the two-argument overload but uses the shared SqlCmd.
        /// Command_SP has to run first so the three parameters attach to the freshly prepared
        /// command, and FillMethod then runs it and supplies the result. Failure handling here is
        /// whatever FillMethod does, not the log-and-null path of the other overload.
        /// </summary>
        public DataTable Pr_LoginUser(string Username, string Password, string Version)
        {
            Command_SP("Pr_LoginUser");
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Signs in an online-shop user by national code, password and pack number. The pack number
        /// goes as BigInt and the two strings as NVarChar; the procedure's rows come back, or null
        /// on an exception.
        /// </summary>
        public DataTable Pr_LoginUser_ForOnlineShop(string NationalCode, string Password, long PackNumber)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_LoginUser_ForOnlineShop";
                cmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_LoginUser_ForOnlineShop", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Sets a new password for a pack and national-code pair without sending an old one, and
        /// returns the procedure's rows. Compare Pr_ChangePass_OnlineShop, which also sends the old
        /// password and returns a single output value.
        /// </summary>
        public DataTable Pr_ChangePass_ForgetPass_OnlineShop(long PackNumber, string NationalCode, string NewPassword)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_ChangePass_ForgetPass_OnlineShop";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@NewPassword", NewPassword).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_ChangePass_ForgetPass_OnlineShop", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        public string Pr_ChangePass_OnlineShop(long PackNumber, string NationalCode, string OldPassword, string NewPassword)
        {
            string ResultId = "0";

            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_ChangePass_OnlineShop";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@OldPassword", OldPassword).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@NewPassword", NewPassword).SqlDbType = SqlDbType.NVarChar;
                // Declared as output just as in Pr_InsUp_Person, with its type inferred as int
                // from the 0.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Connection.Open();
                cmd.ExecuteNonQuery();
                ResultId = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                ResultId = "0";
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_ChangePass_OnlineShop", "", "0", "");
            }
            finally
            {
                Connection.Close();
            }
            return ResultId;
        }
        /// <summary>
        /// Reads a customer's info by id. The id arrives as a string but is typed BigInt, so it
        /// must hold a whole number that SqlClient can convert when the command runs.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo(string Id)
        {
            Command_SP("Pr_Select_CustomerInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Lists the systems for a person pack. After487 is sent as a Bit, true as 1 and false as
        /// 0, and what it changes is up to the procedure. The pack id string must convert to a
        /// BigInt.
        /// </summary>
        public DataTable Pr_Select_PersonPackSystems(string PersonPackId, bool After487)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonPackSystems";
                // A string that cannot convert, such as "abc", makes execution throw. The catch
                // below turns that into a logged null result.
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@After487", After487).SqlDbType = SqlDbType.Bit;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPackSystems", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Fetches pack details by pack number through Pr_Select_PackInfo_ForSerial. The method
        /// after it differs only in the procedure it calls, so which rows come back depends on
        /// which method the caller picks.
        /// </summary>
        public DataTable Pr_Select_PackInfo_ForSerial(string PackNumber)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PackInfo_ForSerial";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PackInfo_ForSerial", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Identical to Pr_Select_PackInfo_ForSerial apart from the procedure it calls and the tag
        /// written to the log.
        /// </summary>
        public DataTable Pr_Select_PackInfo_ForSerial_New(string PackNumber)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PackInfo_ForSerial_New";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PackInfo_ForSerial_New", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Returns the systems of a person pack through Pr_Select_PackSystems. The two methods
        /// after it take the same id and differ only in the procedure they call.
        /// </summary>
        public DataTable Pr_Select_PackSystems(string PersonPackId)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PackSystems";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PackSystems", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same shape as Pr_Select_PackSystems, calling Pr_Select_PackSystems_New and logging under
        /// that name.
        /// </summary>
        public DataTable Pr_Select_PackSystems_New(string PersonPackId)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PackSystems_New";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PackSystems_New", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same shape again, calling Pr_Select_PersonPack_SystemsNew and using that name as the log
        /// tag.
        /// </summary>
        public DataTable Pr_Select_PersonPack_SystemsNew(string PersonPackId)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonPack_SystemsNew";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPack_SystemsNew", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Records a system against a person pack after activation and returns whatever rows the
        /// procedure selects. It goes through Fill even though the procedure writes, so a procedure
        /// that selects nothing yields an empty table, and an exception yields null. SystemType and
        /// LastVersion are ints, the two id strings are typed BigInt, and the rest go as NVarChar.
        /// </summary>
        public DataTable Pr_InsUp_PersonPack_SystemsNew_AfterActivation(string SaveUserId, string PersonPackId, string SystemCode, int SystemType, string DBName, 
            string SystemName, string SystemIP, string ActivationSerial, int LastVersion, string WindowsEdition, string VersionOS)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_PersonPack_SystemsNew_AfterActivation";
                cmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                // These two are added out of signature order. Stored-procedure parameters bind by
                // name, so the order has no effect on which value reaches which parameter.
                cmd.Parameters.AddWithValue("@WindowsEdition", WindowsEdition).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@VersionOS", VersionOS).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@DBName", DBName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemName", SystemName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemIP", SystemIP).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ActivationSerial", ActivationSerial).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@LastVersion", LastVersion).SqlDbType = SqlDbType.Int;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPack_SystemsNew_AfterActivation", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Asks Pr_Check_Item_ForPersonPack about one product for a person pack and returns its
        /// rows. ProductCode and ProductType arrive as strings but are typed Int, while
        /// PersonPackId and PackNumber are BigInt. Each must hold a number in range or the call
        /// ends in a logged null; "3000000000", for example, fits BigInt but not Int.
        /// </summary>
        public DataTable Pr_Check_Item_ForPersonPack(string PersonPackId, string ProductCode, string PackNumber, string ProductType, string PersonToken)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_Item_ForPersonPack";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ProductCode", ProductCode).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ProductType", ProductType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PersonToken", PersonToken).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_Item_ForPersonPack", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Returns a DataSet rather than a DataTable because Fill adds one table for each result
        /// set the procedure produces. The tables are named Table, Table1 and so on in order, so
        /// they are reached by that position.
        /// </summary>
        public DataSet Pr_Select_MenuOnline_Info(string PackNumber)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_MenuOnline_Info";
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                // The variable name suggests a table, but it holds the whole DataSet filled below.
                DataSet dt = new DataSet();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_MenuOnline_Info", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        public DataTable Pr_Ins_MenuFactors(string CustomerMobile, string TableId, string CustomerName, string Description, string PackNumber, string PaymentType, string PaymentTypeId, string json)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Ins_MenuFactors";
                cmd.Parameters.AddWithValue("@CustomerMobile", CustomerMobile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentType", PaymentType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PaymentTypeId", PaymentTypeId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@json", json).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_MenuFactors", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Reads the payment verification data for one order id. The id must convert to a BigInt,
        /// or the result is a logged null.
        /// </summary>
        public DataTable Pr_Select_VerifyPaymentFactor(string Id)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_VerifyPaymentFactor";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_VerifyPaymentFactor", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// The three Bridge_Select methods share this shape: one BridgeToken sent as NVarChar, the
        /// procedure's rows returned, and null after a logged exception. Only the procedure called
        /// differs.
        /// </summary>
        public DataTable Pr_Bridge_Select_ReturnInfo(string BridgeToken)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Bridge_Select_ReturnInfo";
                cmd.Parameters.AddWithValue("@BridgeToken", BridgeToken).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Bridge_Select_ReturnInfo", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same shape as Pr_Bridge_Select_ReturnInfo, calling Pr_Bridge_Select_TransactionInfo.
        /// </summary>
        public DataTable Pr_Bridge_Select_TransactionInfo(string BridgeToken)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Bridge_Select_TransactionInfo";
                cmd.Parameters.AddWithValue("@BridgeToken", BridgeToken).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Bridge_Select_TransactionInfo", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same shape again, calling Pr_Bridge_Select_SecretForToken and returning its rows
        /// unchanged.
        /// </summary>
        public DataTable Pr_Bridge_Select_SecretForToken(string BridgeToken)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Bridge_Select_SecretForToken";
                cmd.Parameters.AddWithValue("@BridgeToken", BridgeToken).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Bridge_Select_SecretForToken", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Stores the outcome for a bridge token and returns the procedure's rows. Like the other
        /// writes here, it goes through Fill.
        /// </summary>
        public DataTable Pr_Bridge_Update_TransactionResult(string BridgeToken, string Status, string GatewayToken, string TrackingCode)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Bridge_Update_TransactionResult";
                cmd.Parameters.AddWithValue("@BridgeToken", BridgeToken).SqlDbType = SqlDbType.NVarChar;
                // The ?? "" on Status, GatewayToken and TrackingCode means these three always
                // carry a string, empty when the caller passed null. BridgeToken gets no such
                // substitution and is passed as given.
                cmd.Parameters.AddWithValue("@Status", Status ?? "").SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GatewayToken", GatewayToken ?? "").SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@TrackingCode", TrackingCode ?? "").SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Bridge_Update_TransactionResult", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Reads a setting by its KeyTitle. Whatever rows the procedure yields come back, none or
        /// several, and null only on an exception.
        /// </summary>
        public DataTable Pr_Settings_Select(string KeyTitle)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Settings_Select";
                cmd.Parameters.AddWithValue("@KeyTitle", KeyTitle).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Settings_Select", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Like Pr_Select_MenuOnline_Info, this fills a DataSet so that each result set of the
        /// procedure becomes its own table, in order. ProductCode goes as Int and PackNumber as
        /// BigInt.
        /// </summary>
        public DataSet Pr_Select_CheckExistsSubPackAndSettingsPortal(string ProductCode, string PackNumber)
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_CheckExistsSubPackAndSettingsPortal";
                cmd.Parameters.AddWithValue("@ProductCode", ProductCode).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                DataSet dt = new DataSet();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CheckExistsSubPackAndSettingsPortal", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Deletes a person pack, recording a comment and the user id, and returns the bool from
        /// Execute; both ids are typed BigInt. As with the other SqlCmd-based methods, Command_SP
        /// must run first so the parameters attach to the command Execute runs. The procedure name
        /// string has to match the name in the database exactly.
        /// </summary>
        public bool Pr_Delete_ParsonPack(string PersonPackId, string UserId, string Comment)
        {
            Command_SP("Pr_Delete_ParsonPack");
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
    }
}
