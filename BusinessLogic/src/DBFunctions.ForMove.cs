/*
 * Copies reference records (address and person groups, boxes, product units, storages, banks,
 * person prefixes, person levels, staff and customers) into the main database, one call per
 * record, each through the stored procedure that has the same name as the C# method. Every method
 * follows the same path: it builds a connection from CreateMainDBConnectionString, loads the
 * record's properties into typed parameters, opens, runs ExecuteNonQuery and closes in finally.
 * Failures while opening or executing are caught, written to the application log under the method
 * name and returned as false. The methods share no state beyond the connection string, and each
 * runs on its own connection with no enclosing transaction, so a false from one call does not undo
 * rows written by earlier calls.
 */
using DataAccess.DataProviders;
using System;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        #region Part1_ForMove

        /// <summary>
        /// Sends one address group to its stored procedure and returns true once the procedure has
        /// run without an exception. The affected-row count is discarded, so a procedure that
        /// changes nothing still yields true.
        /// </summary>
        public bool Pr_InsUp_AddressGroup_ForMove(DP_BaseInfo1_ForMove DP_Data)
        {
            // Starts as false, so any path that reaches the return without finishing the try
            // reports failure.
            bool VBol_IsOK = false;
            // The connection is built before the try, so an exception from
            // CreateMainDBConnectionString or from the SqlConnection constructor, such as an
            // ArgumentException for a malformed connection string, reaches the caller instead of
            // becoming false.
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                // With CommandType.StoredProcedure, CommandText is read as the procedure's name
                // rather than as SQL text, and the parameters below bind by name to the
                // procedure's declared parameters.
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_AddressGroup_ForMove";
                // AddWithValue infers a type from the CLR value, and assigning SqlDbType
                // afterwards overrides that inference. Each value must fit the declared type; for
                // example, an Id above the BigInt maximum cannot be sent and ends in the catch.
                Comm.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                // The record's Title is sent under the procedure's @GroupName name. Because no
                // Size is set on this NVarChar parameter, the size is taken from the length of the
                // string value.
                Comm.Parameters.AddWithValue("@GroupName", DP_Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                // A null C# value is not turned into DBNull.Value. The parameter then counts as
                // not supplied, which the procedure rejects unless it declares a default, and that
                // error returns false here.
                Comm.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                // Opening is the last step before execution, so the pooled connection is held only
                // for the single procedure call.
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                // Logs the exception message and the method name so failures can be traced per
                // record type. The exception itself is not rethrown, so callers see only false.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_AddressGroup_ForMove", "", "0", "");
            }
            finally
            {
                // Close on a connection that never opened does nothing, so this finally is also
                // safe to reach when Open itself threw.
                Conn.Close();
            }
            return VBol_IsOK;
        }

        public bool Pr_InsUp_PersonGroup_ForMove(DP_BaseInfo1_ForMove DP_Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_PersonGroup_ForMove";
                Comm.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                // Title again travels as @GroupName, matching the name the procedure expects.
                Comm.Parameters.AddWithValue("@GroupName", DP_Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                // GroupType is declared as Int, so its value must lie within the 32-bit range, or
                // conversion fails when the command runs and the method returns false.
                Comm.Parameters.AddWithValue("@GroupType", DP_Data.GroupType).SqlDbType = System.Data.SqlDbType.Int;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonGroup_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one box record. Unlike the flag-based methods, it returns straight from the try
        /// and the catch, and the finally still closes the connection before the caller receives
        /// the result.
        /// </summary>
        public bool Pr_InsUp_Box_ForMove(DP_BoxItem_ForMove DP_Data)
        {
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_Box_ForMove";
                Comm.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@Title", DP_Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                // MaxCredit travels as a 64-bit BigInt.
                Comm.Parameters.AddWithValue("@MaxCredit", DP_Data.MaxCredit).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@CheckYesterday", DP_Data.CheckYesterday).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                // Here FirstAmount is declared Decimal, while the bank, staff and customer methods
                // declare their FirstAmount as BigInt. Each declaration must match what its own
                // procedure expects.
                Comm.Parameters.AddWithValue("@FirstAmount", DP_Data.FirstAmount).SqlDbType = System.Data.SqlDbType.Decimal;
                Comm.Parameters.AddWithValue("@FirstStatus", DP_Data.FirstStatus).SqlDbType = System.Data.SqlDbType.Int;
                // A Bit parameter carries a C# bool as 1 or 0.
                Comm.Parameters.AddWithValue("@IsDefault", DP_Data.IsDefault).SqlDbType = System.Data.SqlDbType.Bit;
                Conn.Open();
                Comm.ExecuteNonQuery();
                // The return value is fixed at this point, but the finally block runs before
                // control leaves the method, so the connection is closed by the time the caller
                // gets true.
                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Box_ForMove", "", "0", "");
                // Any exception from Open or ExecuteNonQuery lands here after being logged, so a
                // connection failure and a procedure error both look like false to the caller.
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Sends one product unit record. Code and UnitType go as Int and IsDefault as Bit, and the
        /// success flag follows the same pattern as the group methods.
        /// </summary>
        public bool Pr_InsUp_ProductUnits_ForMove(DP_ProductUnitItems Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_ProductUnits_ForMove";
                Comm.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                // Code is declared Int, so a value such as 3,000,000,000 exceeds the Int range and
                // fails when the command executes.
                Comm.Parameters.AddWithValue("@Code", Data.Code).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@UnitType", Data.UnitType).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@IsDefault", Data.IsDefault).SqlDbType = System.Data.SqlDbType.Bit;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ProductUnits_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one storage record with code, title, comment and default flag. Success is returned
        /// through the flag variable.
        /// </summary>
        public bool Pr_InsUp_Storages_ForMove(DP_StorageItem_ForMove Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_Storages_ForMove";
                Comm.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@Code", Data.Code).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                // If Comment is null, the parameter counts as not supplied, as described for the
                // address group method.
                Comm.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@IsDefault", Data.IsDefault).SqlDbType = System.Data.SqlDbType.Bit;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Storages_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one bank account record. Its twelve parameters mix text, BigInt, Bit and Int
        /// values.
        /// </summary>
        public bool Pr_InsUp_Banks_ForMove(DP_BankItem_ForMove Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_Banks_ForMove";
                Comm.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@BankName", Data.BankName).SqlDbType = System.Data.SqlDbType.NVarChar;
                // BankCode, AccountNumber and CardNumber are sent as NVarChar text rather than
                // numbers, so leading zeros survive; for example, "0012" arrives as "0012" and not
                // as 12.
                Comm.Parameters.AddWithValue("@BankCode", Data.BankCode).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@BranchName", Data.BranchName).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@AccountNumber", Data.AccountNumber).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@CardNumber", Data.CardNumber).SqlDbType = System.Data.SqlDbType.NVarChar;
                // FirstAmount is declared BigInt here, so the procedure receives a whole number.
                Comm.Parameters.AddWithValue("@FirstAmount", Data.FirstAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                // PosDevice and IsActive each travel as a one-bit flag.
                Comm.Parameters.AddWithValue("@PosDevice", Data.PosDevice).SqlDbType = System.Data.SqlDbType.Bit;
                Comm.Parameters.AddWithValue("@IsActive", Data.IsActive).SqlDbType = System.Data.SqlDbType.Bit;
                Comm.Parameters.AddWithValue("@Address", Data.Address).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@FirstStatus", Data.FirstStatus).SqlDbType = System.Data.SqlDbType.Int;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Banks_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one person prefix record made of code, title and default flag. The pattern matches
        /// the product unit method apart from the procedure name and the missing UnitType.
        /// </summary>
        public bool Pr_InsUp_PersonPrefixs_ForMove(DP_PersonPrefixItem_ForMove Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_PersonPrefixs_ForMove";
                Comm.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@Code", Data.Code).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@IsDefault", Data.IsDefault).SqlDbType = System.Data.SqlDbType.Bit;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPrefixs_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one person level record made of title and comment. It is the smallest parameter
        /// set apart from the address group method.
        /// </summary>
        public bool Pr_InsUp_PersonLevels_ForMove(DP_PersonLevelItem_ForMove Data)
        {
            bool VBol_IsOK = false;
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_PersonLevels_ForMove";
                Comm.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
                Conn.Open();
                Comm.ExecuteNonQuery();
                VBol_IsOK = true;
            }
            catch (Exception ex)
            {
                VBol_IsOK = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonLevels_ForMove", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return VBol_IsOK;
        }

        /// <summary>
        /// Sends one staff record with nineteen parameters and returns directly from the try or the
        /// catch. Its log entry also includes the stack trace.
        /// </summary>
        public bool Pr_InsUp_Staff_ForMove(DP_StaffItems_ForMove DP_Data)
        {
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_Staff_ForMove";
                // The staff id is declared Int (32-bit), unlike the BigInt ids of the other record
                // types, so ids above 2,147,483,647 cannot be sent.
                Comm.Parameters.AddWithValue("@t_staffID", DP_Data.t_staffID).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@t_name", DP_Data.t_name).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_position", DP_Data.t_position).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_default", DP_Data.t_default).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@t_admin", DP_Data.t_admin).SqlDbType = System.Data.SqlDbType.Int;
                // SQL datetime cannot hold the earliest C# dates, so a t_date such as
                // DateTime.MinValue raises an overflow when the command runs and the method
                // returns false.
                Comm.Parameters.AddWithValue("@t_date", DP_Data.t_date).SqlDbType = System.Data.SqlDbType.DateTime;
                Comm.Parameters.AddWithValue("@t_show", DP_Data.t_show).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@AccLevel", DP_Data.AccLevel).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_pass", DP_Data.t_pass).SqlDbType = System.Data.SqlDbType.NVarChar;
                // GroupId and BoxId carry 64-bit ids that refer to other record types.
                Comm.Parameters.AddWithValue("@GroupId", DP_Data.GroupId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@FullName", DP_Data.FullName).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@PhoneNumbers", DP_Data.PhoneNumbers).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@Address", DP_Data.Address).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@FirstAmount", DP_Data.FirstAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@FirstStatus", DP_Data.FirstStatus).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@BoxId", DP_Data.BoxId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@HashedPass", DP_Data.HashedPass).SqlDbType = System.Data.SqlDbType.Int;
                // UserToken is sent as text, with its size taken from the string's length because
                // no Size is set.
                Comm.Parameters.AddWithValue("@UserToken", DP_Data.UserToken).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@UserIdCentral", DP_Data.UserIdCentral).SqlDbType = System.Data.SqlDbType.BigInt;
                Conn.Open();
                Comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the earlier methods, this passes ex.StackTrace as the third log argument,
                // so the log shows where inside the call chain the failure arose.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Staff_ForMove", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                // Runs after either return, so the connection is closed whether the method reports
                // true or false.
                Conn.Close();
            }
        }

        public bool Pr_InsUp_Customer_ForMove(DP_CustomerItems_ForMove DP_Data)
        {
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand Comm = new SqlCommand();
            try
            {
                Comm.Connection = Conn;
                Comm.CommandType = System.Data.CommandType.StoredProcedure;
                Comm.CommandText = "Pr_InsUp_Customer_ForMove";
                // The customer id is declared Int, as the staff id is, rather than BigInt.
                Comm.Parameters.AddWithValue("@t_customerID", DP_Data.t_customerID).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@t_salut", DP_Data.t_salut).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_name", DP_Data.t_name).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_surname", DP_Data.t_surname).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_company", DP_Data.t_company).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_add1", DP_Data.t_add1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_add2", DP_Data.t_add2).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_add3", DP_Data.t_add3).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_city", DP_Data.t_city).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_postcode", DP_Data.t_postcode).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_region", DP_Data.t_region).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_country", DP_Data.t_country).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_phone", DP_Data.t_phone).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_fax", DP_Data.t_fax).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_mobile", DP_Data.t_mobile).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_email", DP_Data.t_email).SqlDbType = System.Data.SqlDbType.NVarChar;
                // The _1 fields form a second set of address columns, sent in the same order and
                // with the same text types as the first set above.
                Comm.Parameters.AddWithValue("@t_add1_1", DP_Data.t_add1_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_add2_1", DP_Data.t_add2_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_add3_1", DP_Data.t_add3_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_city_1", DP_Data.t_city_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_postcode_1", DP_Data.t_postcode_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_region_1", DP_Data.t_region_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_country_1", DP_Data.t_country_1).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@t_default", DP_Data.t_default).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@t_account", DP_Data.t_account).SqlDbType = System.Data.SqlDbType.Int;
                // t_date is a DateTime parameter and is subject to the SQL datetime lower bound,
                // as in the staff method.
                Comm.Parameters.AddWithValue("@t_date", DP_Data.t_date).SqlDbType = System.Data.SqlDbType.DateTime;
                Comm.Parameters.AddWithValue("@t_show", DP_Data.t_show).SqlDbType = System.Data.SqlDbType.Int;
                // Birthdate is sent as NVarChar text, so no datetime range check applies to it at
                // this layer, unlike MarriageDate further down.
                Comm.Parameters.AddWithValue("@Birthdate", DP_Data.Birthdate).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@PersonGroupId", DP_Data.PersonGroupId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@AddressGroupId", DP_Data.AddressGroupId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@FirstAmount", DP_Data.FirstAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                // FirstStatus is declared TinyInt here but Int in the other methods. TinyInt holds
                // only 0 to 255, so a value of 300 fails conversion when the command runs and the
                // method returns false.
                Comm.Parameters.AddWithValue("@FirstStatus", DP_Data.FirstStatus).SqlDbType = System.Data.SqlDbType.TinyInt;
                Comm.Parameters.AddWithValue("@CustomerNumber", DP_Data.CustomerNumber).SqlDbType = System.Data.SqlDbType.BigInt;
                // Float in SQL Server is double precision, so DiscountPrecent and SalesmanPrecent
                // keep fractional values such as 12.5, while the Amount fields beside them go as
                // BigInt whole numbers.
                Comm.Parameters.AddWithValue("@DiscountPrecent", DP_Data.DiscountPrecent).SqlDbType = System.Data.SqlDbType.Float;
                Comm.Parameters.AddWithValue("@DiscountAmount", DP_Data.DiscountAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                // Salesman is a Bit flag sent alongside the SalesmanId, SalesmanPrecent and
                // SalesmanAmount values. This code ties none of them to the flag, so all four are
                // always sent.
                Comm.Parameters.AddWithValue("@Salesman", DP_Data.Salesman).SqlDbType = System.Data.SqlDbType.Bit;
                Comm.Parameters.AddWithValue("@SalesmanId", DP_Data.SalesmanId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@SalesmanPrecent", DP_Data.SalesmanPrecent).SqlDbType = System.Data.SqlDbType.Float;
                Comm.Parameters.AddWithValue("@SalesmanAmount", DP_Data.SalesmanAmount).SqlDbType = System.Data.SqlDbType.BigInt;
                // MarriageDate is a DateTime parameter, so the same SQL datetime lower bound
                // applies to it.
                Comm.Parameters.AddWithValue("@MarriageDate", DP_Data.MarriageDate).SqlDbType = System.Data.SqlDbType.DateTime;
                Comm.Parameters.AddWithValue("@LevelId", DP_Data.LevelId).SqlDbType = System.Data.SqlDbType.BigInt;
                Comm.Parameters.AddWithValue("@FieldOfActivityId", DP_Data.FieldOfActivityId).SqlDbType = System.Data.SqlDbType.BigInt;
                // SellFactorSMS, TransactionSMS, TypePerson and CustomersColor are all passed as
                // 32-bit Int values.
                Comm.Parameters.AddWithValue("@SellFactorSMS", DP_Data.SellFactorSMS).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@TransactionSMS", DP_Data.TransactionSMS).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@TypePerson", DP_Data.TypePerson).SqlDbType = System.Data.SqlDbType.Int;
                Comm.Parameters.AddWithValue("@TitleCustomerGroup", DP_Data.TitleCustomerGroup).SqlDbType = System.Data.SqlDbType.NVarChar;
                Comm.Parameters.AddWithValue("@CustomersColor", DP_Data.CustomersColor).SqlDbType = System.Data.SqlDbType.Int;
                // PersonRoles is sent as text, with its size taken from the string's length
                // because no Size is set.
                Comm.Parameters.AddWithValue("@PersonRoles", DP_Data.PersonRoles).SqlDbType = System.Data.SqlDbType.NVarChar;
                Conn.Open();
                Comm.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // Logs the message, the method name and the stack trace, then reports false. The
                // caller gets no detail beyond the log entry.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Customer_ForMove", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        #endregion
    }

}
