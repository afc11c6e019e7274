/*
 * Wraps stored procedures that save and read column settings for lists and tables, run a
 * many-filter person search, and change a product's discount. Most methods follow one path:
 * Command_SP names the procedure on the inherited SqlCmd, parameters are added to it, and then
 * Execute returns a bool or FillMethod returns a DataTable. Pr_Select_Persons and
 * Pr_Select_TableColumns_ForUser instead build their own connection and command, log any exception
 * through Application_Log and return null. Many ids arrive as strings but are typed BigInt, so the
 * provider converts them when the command runs.
 */
using LorveVik;
using DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        public bool Pr_InsUp_ListColumn(string ListName, int ListType, string ColumnName, bool Show)
        {
            // Command_SP has to run first because the parameters below go onto the SqlCmd it
            // prepares. Every wrapper in this class keeps that order: procedure name, then
            // parameters, then Execute or FillMethod.
            Command_SP("Pr_InsUp_ListColumn");

            SqlCmd.Parameters.AddWithValue("@ListName", ListName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ListType", ListType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ColumnName", ColumnName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Show", Show).SqlDbType = SqlDbType.Bit;

            // No output value is read back, so the caller learns only the bool from Execute.
            return Execute();
        }

        public DataTable Pr_Select_ListColumns(int ListType)
        {
            Command_SP("Pr_Select_ListColumns");

            SqlCmd.Parameters.AddWithValue("@ListType", ListType).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        public DataTable Pr_Select_Persons(string NumberFullName, string Phones, string CustomerNumber, string KnowWay, string GroupName,
            string Prefix, string FName, string LName, string CompanyName, string Phone,
            string Mobile, string NationalCode, string Birthdate, string CardNumber, string AddressGroup,
            string PostalCode, string Address, string PersonGroupId, bool ShowAccount, string AccountState,
            string GroupId_NotAccess, int PersonStatus, int SearchBy, DateTime? FromDate, DateTime? ToDate,
            string LevelTitle, string FieldOfActivityTitle, string FromNumber, string ToNumber,
            int SearchBy2, int SearchCondition, string Count_Amount, string Count_Amount2,
            bool Calculate_NumberOfSalesFactors, bool Calculate_SumOfSalesFactors , string CustomerColor , bool FirstAccount)
        {
            // Food-court mode sets Parameters.RunScript_Type to 9 before the query. The assignment
            // after the fill sets it back to 0 once the fill has finished.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            // The same flag picks the database: the food-court groups connection string when
            // OpenFormsForFoodCourt is true, and the normal one otherwise. This local connection
            // and the local SqlCmd below hide the inherited SqlCmd, so the shared command is left
            // untouched.
            SqlConnection SqlCon = new SqlConnection(!Parameters.OpenFormsForFoodCourt ? CreateConnectionString() : Create_FoodCourt_Groups_ConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                // The search may run for up to 500 seconds before the command times out, instead
                // of the SqlCommand default of 30.
                SqlCmd.CommandTimeout = 500;
                SqlCmd.CommandText = "Pr_Select_Persons";

                /////// Input
                SqlCmd.Parameters.AddWithValue("@NumberFullName", NumberFullName).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Phones", Phones).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@CustomerNumber", CustomerNumber).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@KnowWay", KnowWay).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Prefix", Prefix).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@FName", FName).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@LName", LName).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@CompanyName", CompanyName).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Birthdate", Birthdate).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@AddressGroup", AddressGroup).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@PostalCode", PostalCode).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
                // Several text arguments are typed as numbers. PersonGroupId, FromNumber and
                // ToNumber are BigInt, and AccountState and CustomerColor are Int. Each must hold
                // a whole number when the command runs; otherwise the conversion throws into the
                // catch and the method returns null.
                SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@AccountState", AccountState).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@GroupId_NotAccess", GroupId_NotAccess).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@PersonStatus", PersonStatus).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@SearchBy", SearchBy).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@LevelTitle", LevelTitle).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@FieldOfActivityTitle", FieldOfActivityTitle).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@FromNumber", FromNumber).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ToNumber", ToNumber).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@SearchBy2", SearchBy2).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@SearchCondition", SearchCondition).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Count_Amount", Count_Amount).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Count_Amount2", Count_Amount2).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Calculate_NumberOfSalesFactors", Calculate_NumberOfSalesFactors).SqlDbType = SqlDbType.Bit;
                SqlCmd.Parameters.AddWithValue("@Calculate_SumOfSalesFactors", Calculate_SumOfSalesFactors).SqlDbType = SqlDbType.Bit;
                // Two procedure parameter names differ from their arguments: CustomerColor is sent
                // as @customerColor and FirstAccount as @SearchFirstAccount.
                SqlCmd.Parameters.AddWithValue("@customerColor", CustomerColor).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@SearchFirstAccount", FirstAccount).SqlDbType = SqlDbType.Bit;

                DataTable dtResult = new DataTable();
                SqlDataAdapter SqlDa = new SqlDataAdapter();
                SqlDa.SelectCommand = SqlCmd;
                // Fill opens the closed connection itself and closes it afterwards, so no explicit
                // Open is needed. The Close in finally also covers the path where an exception
                // interrupts the fill.
                SqlDa.Fill(dtResult);

                Parameters.RunScript_Type = 0;

                return dtResult;
            }
            catch (Exception Exp)
            {
                // Only the exception message is logged. The caller gets null rather than an empty
                // table and has to check for it.
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_Select_Persons", "", "0", "");
                return null;
            }
            finally
            { SqlCon.Close(); }
        }

        public DataTable Pr_Select_TableColumns(string UserName, string TableId)
        {
            Command_SP("Pr_Select_TableColumns");

            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            // TableId is text here and must convert to BigInt when the command runs.
            SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public string Pr_InsUp_TableColumn(string Id, string UserId, string TableId, string ColumnNames)
        {
            Command_SP("Pr_InsUp_TableColumn");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ColumnNames", ColumnNames).SqlDbType = SqlDbType.NVarChar;
            // The value 0 only creates @RetId and fixes its type as Int. Because its direction is
            // Output, it holds whatever the procedure assigned once Execute returns.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            // The id is read only after Execute succeeds. A failed run returns "-1", which a
            // caller can tell apart from a real id. If the procedure leaves @RetId NULL, DBNull's
            // ToString gives an empty string.
            if (Execute())
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "-1";
        }

        public DataSet Pr_Select_TableColumns_ForUser(string UserId, string TableId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();

            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_TableColumns_ForUser";

                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;

                DataSet dtResult = new DataSet();
                SqlDataAdapter SqlDa = new SqlDataAdapter();
                SqlDa.SelectCommand = SqlCmd;
                // Filling a DataSet keeps every result set the procedure returns, as tables named
                // Table, Table1 and so on, instead of only the first one.
                SqlDa.Fill(dtResult);
                return dtResult;
            }
            catch (Exception Exp)
            {
                // As in the person search, a failure is logged and null is returned instead of an
                // empty DataSet.
                Application_Log.Write_To_LogFile(Exp.Message, "Pr_Select_TableColumns_ForUser", "", "0", "");
                return null;
            }
            finally { SqlCon.Close(); }
        }

        public bool Pr_Delete_TableColumn(string Id)
        {
            Command_SP("Pr_Delete_TableColumn");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Ins_TableColumns_Attributes(string UserId, int TableId, string ColumnAttributes)
        {
            Command_SP("Pr_Ins_TableColumns_Attributes");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // TableId is an int here but is sent as BigInt, a widening that cannot lose any value.
            SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ColumnAttributes", ColumnAttributes).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }

        public bool Pr_Change_Product_WithDiscount(string ProductId, int Discount)
        {
            Command_SP("Pr_Change_Product_WithDiscount");

            // ProductId text is converted to BigInt. Discount is sent as a plain Int, and this
            // method does not check its range.
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Discount", Discount).SqlDbType = SqlDbType.Int;

            return Execute();
        }
    }
}
