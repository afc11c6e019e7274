/*
 * Wraps SQL Server stored procedures that record, check, activate and deactivate the systems tied
 * to a person pack, and that read and write person packs, their items and the lookup lists used to
 * fill them in. Most methods follow one pattern: build a new connection and a stored-procedure
 * command, bind typed parameters, run it, and close the connection in finally. Failures are
 * caught, logged through Application_Log.Write_To_LogFile with the procedure name, and turned into
 * false, "0", -1 or null instead of being rethrown. A few methods instead use the inherited
 * Command_SP, SqlCmd, Execute and FillMethod; in these, Command_SP is called first and parameters
 * are then added to SqlCmd before it runs.
 */
using LorveVik;
using Customer_DataAccess;
using Customer_DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Manage System Info
        /// <summary>
        /// Inserts or updates a system record for a person pack through Pr_InsUp_SystemInfo,
        /// returning true only if the procedure ran without throwing; it carries no row count or
        /// new id back to the caller.
        /// </summary>
        public bool Pr_InsUp_SystemInfo(string PersonPackId, string Code, string Serial, string SystemType, string SystemCode, 
            string UserId, string SystemId)
        {
            // Starts at false so that any path that does not reach the end of the try block
            // reports failure.
            bool _result = false;
            // Each call builds its own connection from CreateConnectionString, so no connection or
            // transaction is shared with the other methods here.
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_SystemInfo";
                // The ids arrive as strings and are only typed as BigInt here, so a value such as
                // "abc" fails when the command runs, is caught below, and makes the method return
                // false.
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
                // SystemType is also a string typed as Int, so it must hold a whole number within
                // Int32 range, for example "2", or the call fails and returns false.
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                // The connection is opened only after every parameter is bound, so a binding error
                // never leaves an open connection behind.
                cnn.Open();
                cmd.ExecuteNonQuery();
                // Reached only when ExecuteNonQuery returned without throwing; what the procedure
                // actually changed is not checked.
                _result = true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from opening the connection, converting a parameter or
                // the procedure itself, ends up here and is logged under the procedure name.
                _result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_SystemInfo", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Same flow as Pr_InsUp_SystemInfo, but it calls Pr_InsUp_SystemInfo_New and also sends
        /// DBCode; the two methods keep separate logs and can be changed independently.
        /// </summary>
        public bool Pr_InsUp_SystemInfo_New(string PersonPackId, string Code, string Serial, string SystemType, string SystemCode,
          string DBCode, string UserId, string SystemId)
        {
            bool _result = false;
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_SystemInfo_New";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                // DBCode is the only parameter this variant adds; it is sent as NVarChar beside
                // the SystemCode value.
                cmd.Parameters.AddWithValue("@DBCode", DBCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = true;
            }
            catch (Exception ex)
            {
                _result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_SystemInfo_New", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Deletes a person pack system through the inherited helpers rather than a local
        /// connection, so its error handling and logging are whatever Execute provides.
        /// </summary>
        public bool Pr_Delete_PersonPackSystem(string Id, string UserId)
        {
            // Command_SP has to come first so that the two parameters below are added to the
            // command it sets up on SqlCmd.
            Command_SP("Pr_Delete_PersonPackSystem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // The bool from Execute is returned unchanged, so success here means exactly what
            // Execute reports.
            return Execute();
        }
        public int Pr_Check_SystemState(string PackId, string SystemCode, int SystemType,string Version)
        {
            // Overwritten on both the success and the failure path, so the initial 0 is never
            // returned.
            int _result = 0;
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_SystemState";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
                // The output parameter is created with the value 0, which types it as an int; the
                // procedure then sets the real value that is read after execution.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                // The output value is turned into a string and parsed back; if the procedure
                // leaves @ResId as NULL its string is empty, the parse throws, and the method
                // returns -1 from the catch.
                _result = Convert.ToInt32(cmd.Parameters["@ResId"].Value.ToString());
            }
            catch (Exception ex)
            {
                // -1 sets a failure apart from any state the procedure reports through @ResId, so
                // callers can test for it separately.
                _result = -1;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_SystemState", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Runs Pr_Check_SystemState_New with the same four inputs as Pr_Check_SystemState but
        /// returns the procedure's result rows as a DataTable instead of one output number.
        /// </summary>
        public DataTable Pr_Check_SystemState_New(string PackId, string SystemCode, int SystemType, string Version)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            // Created before the try so that the filled table can be returned from inside it; a
            // run with no rows gives an empty table, not null.
            DataTable dt = new DataTable();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Check_SystemState_New";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
                // The connection is never opened by hand here; SqlDataAdapter.Fill opens a closed
                // connection for the query and closes it again, so the Close in finally has
                // nothing left to do on success.
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_SystemState_New", "", "0", "");
                // Null means the call failed and was logged, so callers must check for null before
                // reading rows or columns.
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        public string Pr_InActive_System(string PackId, string SystemCode)
        {
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InActive_System";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                // IsActive is always sent as 0, so this method can only request the inactive
                // state; the activating methods below use other procedures.
                cmd.Parameters.AddWithValue("@IsActive", 0).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                // The output is returned as text without parsing, so a NULL @ResId comes back as
                // an empty string instead of "0".
                _result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // "0" is the same value the method starts with, so callers cannot tell a thrown
                // error from a procedure that itself returned 0.
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InActive_System", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Same as Pr_InActive_System but calls Pr_InActive_System_New and narrows the system by
        /// SystemType as well as SystemCode.
        /// </summary>
        public string Pr_InActive_System_New(string PackId, string SystemCode, int SystemType)
        {
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InActive_System_New";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@IsActive", 0).SqlDbType = SqlDbType.Bit;
                // SystemType is an int here, unlike the string used by the insert methods, so no
                // string-to-number conversion can fail for this value.
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InActive_System_New", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }

        public string Pr_InActive_PersonPack_SystemsNew(string PackNumber, string SystemCode, int SystemType)
        {
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InActive_PersonPack_SystemsNew";
                // PackNumber is still sent as BigInt, so it must be a numeric string for the call
                // to succeed.
                cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InActive_PersonPack_SystemsNew", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        public string Pr_Active_System_BySystemInfo(string PackId, string SystemCode, int SystemType)
        {
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Active_System_BySystemInfo";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Active_System_BySystemInfo", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Identical to Pr_Active_System_BySystemInfo except for the procedure it names,
        /// Pr_Active_System_BySystemInfo_New.
        /// </summary>
        public string Pr_Active_System_BySystemInfo_New(string PackId, string SystemCode, int SystemType)
        {
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Active_System_BySystemInfo_New";
                cmd.Parameters.AddWithValue("@PackId", PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Active_System_BySystemInfo_New", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Sets the state of one system row chosen by its Id through Pr_ChangeState_System_ById,
        /// returning true when the procedure ran without throwing.
        /// </summary>
        public bool Pr_ChangeState_System_ById(string Id, bool State, string UserId,bool After487)
        {
            bool _result = false;
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_ChangeState_System_ById";
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                // The bool State goes through as a Bit, so true and false reach the procedure as 1
                // and 0.
                cmd.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                // After487 is passed as a second Bit flag; how it changes the update is decided by
                // the procedure.
                cmd.Parameters.AddWithValue("@After487", After487).SqlDbType = SqlDbType.Bit;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = true;
            }
            catch (Exception ex)
            {
                _result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_ChangeState_System_ById", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        #endregion
        #region Manage PersonPack
        /// <summary>
        /// Lists groups matching Title through Pr_Select_Groups, returning the rows as a DataTable,
        /// or null after logging a failure.
        /// </summary>
        public DataTable Pr_Select_Groups(string Title)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Groups";
                cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill opens and closes the connection by itself, which is why no cnn.Open call
                // appears in any of the select methods.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Groups", "", "0", "");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Same lookup pattern as Pr_Select_Groups, run against Pr_Select_KnowWays with a Title
        /// filter.
        /// </summary>
        public DataTable Pr_Select_KnowWays(string Title)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_KnowWays";
                cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_KnowWays", "", "0", "");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Looks up cities through Pr_Select_City_ForSelect by state id, state name and city name,
        /// returning null when the call fails.
        /// </summary>
        public DataTable Pr_Select_City_ForSelect(string StateId, string StateName, string CityName)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_City_ForSelect";
                // StateId is typed BigInt like the other ids, so a non-numeric string makes the
                // whole lookup fail and return null.
                cmd.Parameters.AddWithValue("@StateId", StateId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@StateName", StateName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CityName", CityName).SqlDbType = SqlDbType.NVarChar;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_City_ForSelect", "", "0", "");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Returns every row Pr_Select_PersonPacks gives for one PersonId, or null on failure.
        /// </summary>
        public DataTable Pr_Select_PersonPacks(string PersonId)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonPacks";
                cmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPacks", "", "0", "");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Inserts or updates one person pack from the fields of DP_Item through
        /// Pr_InsUp_PersonPack and reports only whether the call ran without an exception.
        /// </summary>
        public bool Pr_InsUp_PersonPack(DP_PersonPackItems DP_Item)
        {
            // When the item carries no UserId it is filled in from Parameters.UserId, and this
            // change stays on the caller's object after the method returns.
            if (DP_Item.UserId == null) DP_Item.UserId = Parameters.UserId;
            bool _result = false;
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_PersonPack";
                cmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonId", DP_Item.PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PackId", DP_Item.PackId).SqlDbType = SqlDbType.BigInt;
                // StartGarranty is bound as DateTime, so its value has to convert to a SQL date
                // and time when the command runs.
                cmd.Parameters.AddWithValue("@StartGarranty", DP_Item.StartGarranty).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@SystemType", DP_Item.SystemType).SqlDbType = SqlDbType.Int;
                // Price is sent as BigInt, so it is expected in whole units; a value that cannot
                // convert to a whole number fails the call.
                cmd.Parameters.AddWithValue("@Price", DP_Item.Price).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupId", DP_Item.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupText", DP_Item.GroupText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", DP_Item.ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phones", DP_Item.Phones).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CityId", DP_Item.CityId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CityText", DP_Item.CityText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FullAddress", DP_Item.FullAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = SqlDbType.BigInt;
                // OnlineShopApiUrl is the last input and is sent as NVarChar like the other text
                // fields.
                cmd.Parameters.AddWithValue("@OnlineShopApiUrl", DP_Item.OnlineShopApiUrl).SqlDbType = SqlDbType.NVarChar;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = true;
            }
            catch (Exception ex)
            {
                _result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPack", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        public string Pr_InsUp_PersonPack2(DP_PersonPackItems DP_Item)
        {
            // The same UserId fallback as in Pr_InsUp_PersonPack, and it likewise changes the
            // caller's DP_Item.
            if (DP_Item.UserId == null) DP_Item.UserId = Parameters.UserId;
            string _result = "0";
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_PersonPack2";
                cmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonId", DP_Item.PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PackId", DP_Item.PackId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@StartGarranty", DP_Item.StartGarranty).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@SystemType", DP_Item.SystemType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Price", DP_Item.Price).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupId", DP_Item.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupText", DP_Item.GroupText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", DP_Item.ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phones", DP_Item.Phones).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CityId", DP_Item.CityId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CityText", DP_Item.CityText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FullAddress", DP_Item.FullAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@OnlineShopApiUrl", DP_Item.OnlineShopApiUrl).SqlDbType = SqlDbType.NVarChar;
                // @Result is typed as an int by its initial 0 and carries the procedure's answer
                // back once the command has run.
                cmd.Parameters.AddWithValue("@Result", 0).Direction = ParameterDirection.Output;
                cnn.Open();
                cmd.ExecuteNonQuery();
                // Read only after ExecuteNonQuery returns; a NULL output becomes an empty string,
                // not "0".
                _result = cmd.Parameters["@Result"].Value.ToString();
            }
            catch (Exception ex)
            {
                // A thrown error gives "0", so a caller that treats "0" as failure handles errors
                // and a procedure result of 0 alike.
                _result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPack2", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Updates only the descriptive fields of an existing pack, such as group, shop, phones,
        /// city, address and comment, picked by DP_Item.Id; pack, person, price and guarantee
        /// fields are not sent.
        /// </summary>
        public bool Pr_Update_PersonPackInfo(DP_PersonPackItems DP_Item)
        {
            bool _result = false;
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_PersonPackInfo";
                cmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupId", DP_Item.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupText", DP_Item.GroupText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ShopName", DP_Item.ShopName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Phones", DP_Item.Phones).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CityId", DP_Item.CityId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CityText", DP_Item.CityText).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@FullAddress", DP_Item.FullAddress).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
                // Unlike the insert methods, UserId always comes from Parameters.UserId here, and
                // any UserId on DP_Item is ignored.
                cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                cnn.Open();
                cmd.ExecuteNonQuery();
                _result = true;
            }
            catch (Exception ex)
            {
                _result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Update_PersonPackInfo", "", "0", "");
            }
            finally { cnn.Close(); }
            return _result;
        }
        /// <summary>
        /// Returns the item rows of one person pack from Pr_Select_PersonPackItems, or null on
        /// failure.
        /// </summary>
        public DataTable Pr_Select_PersonPackItems(string PersonPackId)
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_PersonPackItems";
                cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPackItems", "", "0", "");
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        /// <summary>
        /// Reads packs by PersonPackId and PackType through the inherited helpers; what it returns
        /// when the query fails depends on FillMethod.
        /// </summary>
        public DataTable Pr_Select_PersonPacks_ByPackType(string PersonPackId, int PackType)
        {
            // Command_SP runs before the parameters are added so that they attach to the command
            // it prepares on SqlCmd.
            Command_SP("Pr_Select_PersonPacks_ByPackType");
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        public string Pr_InsUp_PersonPackItem(string Id, string PersonPackId, string ProductId, string Count, string Price,
            string Comment, string AgentPackId, string UserId, string ItemFromAgentId)
        {
            Command_SP("Pr_InsUp_PersonPackItem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            // Count and Price are strings sent as BigInt, so both must be whole numbers such as
            // "3" and "150000" for the call to work.
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AgentPackId", AgentPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemFromAgentId", ItemFromAgentId).SqlDbType = SqlDbType.BigInt;
            // The output parameter is added last on the shared SqlCmd, and the same SqlCmd is read
            // back after Execute to get its value.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The output is read only when Execute returns true, because on failure its value may
            // not have been set by the procedure.
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        /// <summary>
        /// Returns every product row from Pr_Select_Products, which takes no parameters.
        /// </summary>
        public DataTable Pr_Select_Products()
        {
            SqlConnection cnn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = cnn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Products";
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Products", "", "0", "");
                // As with the other select methods, null marks a failed, logged call, while an
                // empty product list comes back as an empty DataTable.
                return null;
            }
            finally
            {
                cnn.Close();
            }
        }
        #endregion
    }
}
