/*
 * Reads and writes the point-of-sale database for several areas: favourite items, customer number
 * and id navigation, shifts, a three-level cost hierarchy with a parallel income hierarchy,
 * password changes, till expenses, caller-ID phone lines and their users, box and bank reports,
 * purchase factors, and per-user call checks. Most methods name a stored procedure with
 * Command_SP, add typed parameters to the shared SqlCmd, and then run it with Execute or
 * FillMethod. Simpler reads and deletes build SQL text and pass it to Run_Query or
 * Run_NoOut_Query. A few methods open their own SqlConnection instead. Several methods read or
 * change the shared Parameters.UserId and Parameters.RunScript_Type, so one call's setting can
 * carry into the next. Failures show up as false, "0" or null rather than as thrown exceptions.
 */
using DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Calls Pr_InsUp_FavoriteItem on a private connection and command instead of the shared
        /// SqlCmd, and returns true only if the procedure ran without throwing. RunScript_Type is
        /// used only to pick the connection string and is never sent to the procedure.
        /// </summary>
        public bool Pr_InsUp_FavoriteItem(string Id, string PersonId,
            string Title, string Comment, int RunScript_Type)
        {
            string ConStr = CreateConnectionString();
            // A RunScript_Type of 10 sends the call to the connection string from
            // Create_FoodCourt_Main_ConnectionString. Any other value, such as 0 or 9, keeps the
            // default from CreateConnectionString.
            if (RunScript_Type == 10)
                ConStr = Create_FoodCourt_Main_ConnectionString();

            bool Res = false;
            SqlConnection con = new SqlConnection(ConStr);
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_FavoriteItem";

                // Id and PersonId arrive as strings but are typed BigInt, so the value is
                // converted when the command runs. A non-numeric string fails inside the try
                // block, is logged, and the method returns false.
                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

                con.Open();
                cmd.ExecuteNonQuery();
                Res = true;
            }
            catch (Exception Exp)
            {
                Res = false;
                // Unlike the _ForMove methods further down, this log entry includes the stack
                // trace.
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_InsUp_FavoriteItem", Exp.StackTrace, "0", "");
            }
            finally
            { con.Close(); }
            return Res;
        }

        /// <summary>
        /// Deletes one PersonFavoriteItems row by id. It returns false without touching the
        /// database when Id is not a valid long, and otherwise returns whatever Run_NoOut_Query
        /// reports.
        /// </summary>
        public bool Delete_PersonFavoriteItems(string Id)
        {
            long IdValue;
            if (long.TryParse(Id, out IdValue) == false)
                return false;
            // Only the parsed long is put into the SQL text, never the caller's raw string. For
            // example, " 42" parses to 42 and gives "Delete From PersonFavoriteItems Where Id=42".
            string Query = "Delete From PersonFavoriteItems Where Id=" + IdValue;
            return Run_NoOut_Query(Query, false);
        }

        #region Customers

        public string Select_Max_CustomerNumber()
        {
            // CustomerNumber is converted to BIGINT before MAX, so the comparison is numeric and
            // not textual. With values "9" and "10" the result is 10, where a string MAX would
            // give "9". ISNULL turns an empty table into 0.
            string Query = "SELECT ISNULL(MAX(CONVERT(BIGINT, CustomerNumber)), 0) AS CustomerNumber " +
                "FROM dbo.customers";
            DataTable Dt = Run_Query(Query, false);
            // Returns "0" both when the table is empty and when Run_Query gives null, so callers
            // cannot tell the two cases apart.
            if ((Dt == null) || (Dt.Rows.Count == 0))
                return "0";
            return Dt.Rows[0]["CustomerNumber"].ToString();
        }

        /// <summary>
        /// Returns the largest t_customerID when Max is true and the smallest when it is false. An
        /// empty table, or a null result from Run_Query, gives "0".
        /// </summary>
        public string Select_Max_Min_CustomerId(bool Max)
        {
            string Query = "SELECT ISNULL(MAX(t_customerID), 0) AS Id FROM dbo.customers";
            if (Max == false)
                Query = "SELECT ISNULL(MIN(t_customerID), 0) AS Id FROM dbo.customers";

            DataTable Dt = Run_Query(Query, false);
            if ((Dt == null) || (Dt.Rows.Count == 0))
                return "0";
            return Dt.Rows[0]["Id"].ToString();
        }

        /// <summary>
        /// Finds the customer id just after (Next true) or just before (Next false) the given id.
        /// For ids 3, 7 and 12 with Id "7", Next gives "12" and previous gives "3". Past either
        /// end, or when Id is not a valid long, the result is "0".
        /// </summary>
        public string Select_Next_Preview_CustomerId(string Id, bool Next)
        {
            long IdValue;
            if (long.TryParse(Id, out IdValue) == false)
                return "0";
            // The query has no row limit. It fetches every matching row, and the sort order
            // decides which row comes first, because only that first row is read.
            string Query = "SELECT t_customerID FROM dbo.customers";
            if (Next == true)
            {
                Query += " WHERE t_customerID>" + IdValue;
                Query += " ORDER BY t_customerID ASC";
            }
            else
            {
                Query += " WHERE t_customerID<" + IdValue;
                Query += " ORDER BY t_customerID DESC";
            }
            DataTable Dt = Run_Query(Query, false);
            if ((Dt == null) || (Dt.Rows.Count == 0))
                return "0";
            return Dt.Rows[0]["t_customerID"].ToString();
        }

        #endregion

        #region Shifts
        /// <summary>
        /// Returns all Shifts rows, or only those matching Where when it is given. Where is placed
        /// after one space, so it must be a complete clause such as "WHERE Id=5", including its
        /// keyword.
        /// </summary>
        public DataTable Select_Shifts(string Where)
        {
            string Query = "SELECT * FROM Shifts";
            if (string.IsNullOrEmpty(Where) == false)
                Query += " " + Where;
            return Run_Query(Query, false);
        }

        /// <summary>
        /// Inserts or updates a shift through the shared SqlCmd. The acting user comes from
        /// Parameters.UserId, not from the caller, so that value must already be set.
        /// </summary>
        public bool Pr_InsUp_Shift(string Title, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_InsUp_Shift");
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        #endregion

        #region Costs

        /// <summary>
        /// Predicts the next tillExpenses id as MAX(ID)+1. For a highest id of 41 it returns "42".
        /// An empty table gives ISNULL 0 and so "1", and a null or empty DataTable also returns
        /// "1". The number is only read here and nothing is reserved.
        /// </summary>
        public string Select_Next_CostId()
        {
            string Query = "SELECT ISNULL(MAX(ID), 0) AS Id FROM dbo.tillExpenses";
            DataTable Dt = Run_Query(Query, false);
            if ((Dt == null) || (Dt.Rows.Count == 0))
                return "1";
            // Goes through ToString and Convert.ToInt64 so the returned value is one more than the
            // stored maximum, sent back as text.
            return (Convert.ToInt64(Dt.Rows[0]["Id"].ToString()) + 1).ToString();
        }

        /// <summary>
        /// Lists cost types through a stored procedure filtered by GroupName. How an empty or null
        /// name is treated is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_CostTypes(string GroupName)
        {
            Command_SP("Pr_Select_CostTypes");
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Sets the shared Parameters.RunScript_Type to 0 before querying, and it stays 0 for later
        /// calls. Only CostTypes rows with ItemCode 0 are returned.
        /// </summary>
        public DataTable Select_CostTypes()
        {
            Parameters.RunScript_Type = 0;
            string Query = "SELECT * FROM dbo.CostTypes WHERE ItemCode=0";
            return Run_Query(Query, false);
        }

        public string Pr_InsUp_CostType(string Id, string GroupName, string Comment)
        {
            Command_SP("Pr_InsUp_CostType");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // @ResId is registered as an output parameter with an initial value of 0. It is read
            // back from SqlCmd only after Execute returns true.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Deletes a cost type by id through Pr_Delete_CostTypes and sends Parameters.UserId with
        /// it. The result is Execute's success flag.
        /// </summary>
        public bool Delete_CostTypes(string GroupId)
        {
            Command_SP("Pr_Delete_CostTypes");
            SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Lists sub cost types under GroupId and filtered by GroupName. ShowAll is passed to the
        /// procedure as an Int.
        /// </summary>
        public DataTable Pr_Select_SubCostTypes(string GroupId, string GroupName, int ShowAll)
        {
            Command_SP("Pr_Select_SubCostTypes");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowAll", ShowAll).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Copies a cost group record, ItemCode included, through Pr_InsUp_InCostGroups_ForMove. It
        /// uses its own connection from CreateMainDBConnectionString rather than the shared SqlCmd.
        /// It returns true when the procedure runs, and false after logging the message without a
        /// stack trace.
        /// </summary>
        public bool Pr_InsUp_InCostGroups_ForMove(DP_InCost_CostTypes_Groups_FormMove Data)
        {
            SqlConnection con = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_InCostGroups_ForMove";

                cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ItemCode", Data.ItemCode).SqlDbType = SqlDbType.Int;

                con.Open();
                cmd.ExecuteNonQuery();
                // The return inside try still runs the finally block, so the connection is closed
                // on success as well as on failure.
                return true;
            }
            catch (Exception Exp)
            {
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_InsUp_InCostGroups_ForMove", "", "0", "");
                return false;
            }
            finally
            { con.Close(); }
        }

        /// <summary>
        /// Like Select_CostTypes, this resets Parameters.RunScript_Type to 0 and returns only the
        /// rows with ItemCode 0, here from SubCostTypes.
        /// </summary>
        public DataTable Select_SubCostTypes()
        {
            Parameters.RunScript_Type = 0;
            string Query = "SELECT * FROM dbo.SubCostTypes WHERE ItemCode=0";
            return Run_Query(Query, false);
        }

        /// <summary>
        /// Follows the same pattern as Pr_InsUp_InCostGroups_ForMove, with the same four fields,
        /// but calls Pr_InsUp_CostTypes_ForMove.
        /// </summary>
        public bool Pr_InsUp_CostTypes_ForMove(DP_InCost_CostTypes_Groups_FormMove Data)
        {
            SqlConnection con = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_CostTypes_ForMove";

                cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ItemCode", Data.ItemCode).SqlDbType = SqlDbType.Int;

                con.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exp)
            {
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_InsUp_CostTypes_ForMove", "", "0", "");
                return false;
            }
            finally
            { con.Close(); }
        }

        public bool Pr_InsUp_InCosts_ForMove(DP_SubCostTypes_InCosts_ForMove Data)
        {
            SqlConnection con = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_InCosts_ForMove";

                cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@InCostGroupId", Data.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ItemCode", Data.ItemCode).SqlDbType = SqlDbType.Int;

                con.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exp)
            {
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_InsUp_InCosts_ForMove", "", "0", "");
                return false;
            }
            finally
            { con.Close(); }
        }

        public string Pr_InsUp_SubCostType(string Id, string CostTypeId, string GroupName, string Comment)
        {
            Command_SP("Pr_InsUp_SubCostType");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CostTypeId", CostTypeId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        public bool Pr_InsUp_SubCostTypes_ForMove(DP_SubCostTypes_InCosts_ForMove Data)
        {
            SqlConnection con = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_SubCostTypes_ForMove";

                cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@CostTypeId", Data.GroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ItemCode", Data.ItemCode).SqlDbType = SqlDbType.Int;

                con.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exp)
            {
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_InsUp_SubCostTypes_ForMove", "", "0", "");
                return false;
            }
            finally
            { con.Close(); }
        }

        /// <summary>
        /// Returns the rows for one purchase factor from its own connection built by
        /// CreateConnectionString. On any exception it logs the error and returns null instead of
        /// an empty table.
        /// </summary>
        public DataTable Pr_Select_DetailProducItems_PurchaseFactorItems(string FactorId)
        {
            SqlConnection con = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_DetailProducItems_PurchaseFactorItems";

                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

                DataTable Dt = new DataTable();
                SqlDataAdapter Adapter = new SqlDataAdapter();
                Adapter.SelectCommand = cmd;
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again, so
                // no explicit Open is needed here.
                Adapter.Fill(Dt);
                return Dt;
            }
            catch (Exception Exp)
            {
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_Select_DetailProducItems_PurchaseFactorItems", "", "0", "");
                return null;
            }
            finally
            { con.Close(); }
        }

        /// <summary>
        /// Deletes a sub cost type by id and sends the acting user from Parameters.UserId.
        /// </summary>
        public bool Delete_SubCostTypes(string GroupId)
        {
            Command_SP("Pr_Delete_SubCostTypes");
            SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Lists income groups filtered by GroupName through Pr_Select_InCostGroups.
        /// </summary>
        public DataTable Pr_Select_InCostGroups(string GroupName)
        {
            Command_SP("Pr_Select_InCostGroups");
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Resets the shared Parameters.RunScript_Type to 0 and returns the InCostGroups rows whose
        /// ItemCode is 0.
        /// </summary>
        public DataTable Select_InCostGroups()
        {
            Parameters.RunScript_Type = 0;
            string Query = "SELECT * FROM dbo.InCostGroups WHERE ItemCode=0";
            return Run_Query(Query, false);
        }

        public string Pr_InsUp_InCostGroup(string Id, string GroupName, string Comment)
        {
            Command_SP("Pr_InsUp_InCostGroup");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Deletes an income group by id through Pr_Delete_InCostGroups and sends the acting user
        /// from Parameters.UserId.
        /// </summary>
        public bool Delete_InCostGroups(string GroupId)
        {
            Command_SP("Pr_Delete_InCostGroups");
            SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Lists income entries under GroupId and filtered by GroupName. ShowAll is passed to the
        /// procedure unchanged.
        /// </summary>
        public DataTable Pr_Select_InCosts(string GroupId, string GroupName, int ShowAll)
        {
            Command_SP("Pr_Select_InCosts");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowAll", ShowAll).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Resets Parameters.RunScript_Type to 0 and returns only the InCosts rows with ItemCode 0.
        /// </summary>
        public DataTable Select_InCosts()
        {
            Parameters.RunScript_Type = 0;
            string Query = "SELECT * FROM dbo.InCosts WHERE ItemCode=0";
            return Run_Query(Query, false);
        }

        public string Pr_InsUp_InCosts(string Id, string InCostGroupId, string GroupName, string Comment)
        {
            Command_SP("Pr_InsUp_InCosts");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@InCostGroupId", InCostGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Deletes an income entry by id and records Parameters.UserId with the call.
        /// </summary>
        public bool Delete_InCosts(string GroupId)
        {
            Command_SP("Pr_Delete_InCosts");
            SqlCmd.Parameters.AddWithValue("@Id", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        #endregion

        #region Password

        public string Pr_ChangePassword(string UserId, string Password, string NewPassword, string Form_Type)
        {
            Command_SP("Pr_ChangePassword");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NewPassword", NewPassword).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Form_Type", Form_Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        public string Pr_Update_ChangePassword_To_Hashing(string Staff_Id, string Password, string Hashed)
        {
            Command_SP("Pr_Update_ChangePassword_To_Hashing");
            SqlCmd.Parameters.AddWithValue("@Staff_Id", Staff_Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@NewPassWord", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@HashedPass", Hashed).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        #endregion

        /// <summary>
        /// Inserts or updates a till expense from a CostItems object. UserId and UserName come from
        /// DP_Data, not from Parameters.UserId. Amount is sent as BigInt, so it is passed as a
        /// whole number.
        /// </summary>
        public bool Pr_InsUp_tillExpenses(CostItems DP_Data)
        {
            Command_SP("Pr_InsUp_tillExpenses");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserName", DP_Data.UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SubCostId", DP_Data.SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Data.Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PayType", DP_Data.PayType).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        #region CallerId

        /// <summary>
        /// Where is appended directly, with no space added, so it must begin with its own leading
        /// space, for example " WHERE LineNumber=2". Unlike Select_Shifts, this uses Command_Text
        /// and FillMethod rather than Run_Query.
        /// </summary>
        public DataTable Select_PhoneNumbers(string Where)
        {
            string Query = "SELECT * FROM PhoneNumbers";
            if (string.IsNullOrEmpty(Where) == false)
                Query += Where;
            Command_Text(Query);
            return FillMethod();
        }

        public string Pr_InsUp_PhoneNumber(string Id, string LineNumber, string PhoneNumber, string Comment)
        {
            Command_SP("Pr_InsUp_PhoneNumber");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PhoneNumber", PhoneNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Deletes a PhoneNumbers row only when Id parses as a long. Otherwise it returns false
        /// without running a query.
        /// </summary>
        public bool Delete_PhoneNumber(string Id)
        {
            long IdValue;
            if (long.TryParse(Id, out IdValue) == false)
                return false;
            string Query = "Delete From PhoneNumbers Where Id=" + IdValue;
            return Run_NoOut_Query(Query, false);
        }

        /// <summary>
        /// Runs Pr_Select_CallerIdUsers with no parameters and returns FillMethod's table.
        /// </summary>
        public DataTable Pr_Select_CallerIdUsers()
        {
            Command_SP("Pr_Select_CallerIdUsers");
            return FillMethod();
        }

        public string Pr_InsUp_CallerIdUser(string Id, string LineNumber, string UserId)
        {
            Command_SP("Pr_InsUp_CallerIdUser");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Removes a CallerIdUsers row by its parsed long id. It returns false for non-numeric
        /// input.
        /// </summary>
        public bool Delete_CallerIdUser(string Id)
        {
            long IdValue;
            if (long.TryParse(Id, out IdValue) == false)
                return false;
            string Query = "Delete From CallerIdUsers Where Id=" + IdValue;
            return Run_NoOut_Query(Query, false);
        }

        #endregion

        #region Report 2.5

        public DataTable Pr_Select_Box2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
            string BoxId, string Comment, bool FirstAccount, string RefType)
        {
            Command_SP("Pr_Select_Box2Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FirstAccount", FirstAccount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@RefTypeSearch", RefType).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        /// <summary>
        /// This matches Pr_Select_Box2Report parameter for parameter, except that BankId replaces
        /// BoxId and the procedure is Pr_Select_Bank2Report.
        /// </summary>
        public DataTable Pr_Select_Bank2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
            string BankId, string Comment, bool FirstAccount, string RefType)
        {
            Command_SP("Pr_Select_Bank2Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FirstAccount", FirstAccount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@RefTypeSearch", RefType).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        #endregion

        /// <summary>
        /// Fetches one purchase factor's header information by id through FillMethod.
        /// </summary>
        public DataTable Pr_Select_PurchaseFactorInfo(string Id)
        {
            Command_SP("Pr_Select_PurchaseFactorInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// When OpenFoodCurt is true, Parameters.RunScript_Type is set to 9 around Command_SP. It
        /// is then reset to 0 before FillMethod runs, so after this call it is always 0, whatever
        /// it was before.
        /// </summary>
        public DataTable Pr_Select_BackPurchaseFactor_Info(string FactorId, bool OpenFoodCurt = false)
        {
            if (OpenFoodCurt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_BackPurchaseFactor_Info");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        public DataTable Pr_Select_Customer_MaxPurchaseProducts(string CustomerId, int RunScript_Type)
        {
            Command_SP("Pr_Select_Customer_MaxPurchaseProducts");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RunScript_Type", RunScript_Type).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Returns false when CallEvents already has a row for this call and the current
        /// Parameters.UserId, and true otherwise. A non-numeric CallId, a null result or no
        /// matching rows all give true.
        /// </summary>
        public bool Check_Call_ForUser(string CallId)
        {
            long CallIdValue;
            if (long.TryParse(CallId, out CallIdValue) == false)
                return true;
            // Both values in the SQL text are numbers: CallIdValue is the parsed long, and UserId
            // comes from the shared Parameters. For CallId "77" and user 5 the text ends
            // "CallId=77 AND UserId=5".
            string Query = "SELECT * FROM dbo.CallEvents WHERE CallId=" + CallIdValue
                + " AND UserId=" + Parameters.UserId;
            DataTable Dt = Run_Query(Query, false);
            if ((Dt != null) && (Dt.Rows.Count > 0))
                return false;
            return true;
        }
    }
}
