/*
 * Wraps the program's stored procedures and a few plain SQL statements in typed methods, grouped
 * by area: orders, order settings, desk forms, database clean-up, boxes, reports, the SMS queue
 * and online scale booths. Most methods use the inherited shared SqlCmd in one sequence.
 * Command_SP or Command_Text prepares it, parameters are added with explicit SQL types, and then
 * FillMethod returns a DataTable or Execute returns success. Methods that expect a new id add an
 * @ResId output parameter and read it back from that same SqlCmd after Execute, returning "0" when
 * it fails. Two lookups open their own SqlConnection and log their errors, leaving the shared
 * command untouched.
 */
using System;
using LorveVik;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using DataAccess.DataProviders;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Management;
using System.Net.Mail;
using PublicFunctions;
using System.Net.Sockets;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region - - - - - - - - - - - - Orders - - - - - - - - - - - -

        /// <summary>
        /// Returns the table that Pr_Select_OrderId_Refrences gives for one order id, sent as its
        /// only parameter.
        /// </summary>
        public DataTable Pr_Select_OrderId_Refrences(string OrderId)
        {
            Command_SP("Pr_Select_OrderId_Refrences");

            // The id arrives as a string but is typed BigInt, so ADO.NET converts it when the
            // command runs. A non-numeric value such as "abc" fails that conversion and never
            // reaches the procedure. This holds for every string id typed BigInt in this class.
            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        public DataTable Pr_Select_OrderInfo_ById(string OrderId)
        {
            Command_SP("Pr_Select_OrderInfo_ById");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Records one order status entry. The user id, the numeric status and location codes and
        /// the comment text go in as typed parameters, and Execute's bool is passed straight back.
        /// </summary>
        public bool Pr_Ins_tblOrderStatus(string OrderId, string UserId, int StatusCode, int LocationCode, string Comment)
        {
            Command_SP("Pr_Ins_tblOrderStatus");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StatusCode", StatusCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LocationCode", LocationCode).SqlDbType = SqlDbType.Int;
            // NVarChar without a Size lets ADO.NET size the parameter from the string. A null
            // Comment leaves the parameter without a value, which SQL Server treats as not
            // supplied.
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }

        public DataTable Pr_Select_OrderStatusHistory(string OrderId)
        {
            Command_SP("Pr_Select_OrderStatusHistory");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// RemoveAccDocs travels as a Bit flag next to the order id, and the procedure acts on
        /// both.
        /// </summary>
        public bool Pr_Delete_tblOrder(string OrderId, bool RemoveAccDocs)
        {
            Command_SP("Pr_Delete_tblOrder");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = SqlDbType.Bit;
            // The acting user comes from the global Parameters.UserId rather than from an
            // argument, so that value must be set before this call.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }


        /// <summary>
        /// Uses its own connection and command instead of the shared SqlCmd, so it neither needs
        /// nor changes what Command_SP left there. Any exception is logged under the procedure name
        /// and null is returned, so callers must check for null as well as for an empty table.
        /// </summary>
        public DataTable Pr_Select_PrintStoreHandling(string StoreHandlingId)
        {
            SqlConnection SC = new SqlConnection(CreateConnectionString());
            SqlCommand SCM = new SqlCommand();
            try
            {
                SCM.Connection = SC;
                SCM.CommandType = CommandType.StoredProcedure;
                SCM.CommandText = "Pr_Select_PrintStoreHandling";
                SCM.Parameters.AddWithValue("@StoreHandlingId", StoreHandlingId).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = SCM;
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards, which is why no explicit Open call appears here.
                DA.Fill(DT);

                return DT;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_PrintStoreHandling", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on both the success path and the logged-failure path. Closing an already
                // closed connection does nothing.
                SC.Close();
            }
        }

        /// <summary>
        /// Loads the order settings table for one user id.
        /// </summary>
        public DataTable Pr_Select_OrderSettings(string UserId)
        {
            Command_SP("Pr_Select_OrderSettings");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Sends the order id and the prepayment amount, returning Execute's result.
        /// </summary>
        public bool Pr_Update_OrderPrepayment(string OrderId, string PrepaymentAmount)
        {
            Command_SP("Pr_Update_OrderPrepayment");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            // The amount is typed BigInt, so only whole-number strings convert. A value such as
            // "1500.5" does not.
            SqlCmd.Parameters.AddWithValue("@PrepaymentAmount", PrepaymentAmount).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Sends one user's order settings in a single call. Bit flags and Int print counts are
        /// grouped by the save stage their names carry, followed by a saving user id, an Int
        /// option, two further flags and the order type.
        /// </summary>
        public bool Pr_InsUp_OrderSetting(string UserId, bool AfterSave_OpenPayDoc, string AfterSave_PrintCount_Customer, string AfterSave_PrintCount_Workshop,
                                        bool AfterFinalSave_OpenPayDoc, string AfterFinalSave_PrintCount_Customer, string AfterFinalSave_PrintCount_Workshop,
                                        string AfterSavePayDoc_PrintCount_Customer, string AfterSavePayDoc_PrintCount_Workshop, string AfterSavePayDoc_PrintCount_PayDoc,
                                        string SaveUserId, int SaveFactorForReadyUser, bool UseLevelConfirmReady, bool ShowPrintPreview, int Order_Type)
        {
            Command_SP("Pr_InsUp_OrderSetting");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AfterSave_OpenPayDoc", AfterSave_OpenPayDoc).SqlDbType = SqlDbType.Bit;
            // Print counts arrive as strings and are converted to Int when the command runs, so
            // each one must be a whole-number string.
            SqlCmd.Parameters.AddWithValue("@AfterSave_PrintCount_Customer", AfterSave_PrintCount_Customer).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterSave_PrintCount_Workshop", AfterSave_PrintCount_Workshop).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterFinalSave_OpenPayDoc", AfterFinalSave_OpenPayDoc).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AfterFinalSave_PrintCount_Customer", AfterFinalSave_PrintCount_Customer).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterFinalSave_PrintCount_Workshop", AfterFinalSave_PrintCount_Workshop).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterSavePayDoc_PrintCount_Customer", AfterSavePayDoc_PrintCount_Customer).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterSavePayDoc_PrintCount_Workshop", AfterSavePayDoc_PrintCount_Workshop).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AfterSavePayDoc_PrintCount_PayDoc", AfterSavePayDoc_PrintCount_PayDoc).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveFactorForReadyUser", SaveFactorForReadyUser).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UseLevelConfirmReady", UseLevelConfirmReady).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowPrintPreview", ShowPrintPreview).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Order_Type", Order_Type).SqlDbType = SqlDbType.Int;

            return Execute();
        }

        public string Pr_InsFactor_ForOrder(string OrderId, string UserId, string Username, string OrderStatusComment, string StorageId)
        {
            Command_SP("Pr_InsFactor_ForOrder");

            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OrderStatusComment", OrderStatusComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            // AddWithValue with the literal 0 types @ResId as Int. Marking it Output makes the
            // procedure's value readable after execution.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // The output is read from the shared SqlCmd right after Execute, so nothing else may
            // use SqlCmd on this instance in between.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region - - - - - - - - - - - - Orders - - - - - - - - - - - -

        /// <summary>
        /// Returns the table Pr_Select_LastSellInfo_ToPerson gives for one person id and product id
        /// pair, both typed BigInt.
        /// </summary>
        public DataTable Pr_Select_LastSellInfo_ToPerson(string PersonId, string ProductId)
        {
            Command_SP("Pr_Select_LastSellInfo_ToPerson");

            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        #endregion


        #region - - - - - - - - - - - - tblOrderStatuslocation - - - - - - - - - - - -
        /// <summary>
        /// Sends the title text together with the order type. Order_Type is a string that is
        /// converted to Int when the command runs.
        /// </summary>
        public DataTable Pr_Select_OrderStatusItmes(string Title, string Order_Type)
        {
            Command_SP("Pr_Select_OrderStatusItmes");

            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // An empty or non-numeric Order_Type cannot convert to Int and fails at execution.
            SqlCmd.Parameters.AddWithValue("@Order_Type", Order_Type).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        /// <summary>
        /// Passes the title text as the only parameter of Pr_Select_WorkShopLocations and returns
        /// its table.
        /// </summary>
        public DataTable Pr_Select_WorkShopLocations(string Title)
        {
            Command_SP("Pr_Select_WorkShopLocations");

            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }


        #endregion

        #region - - - - - - - - - - - - ProjectForms - - - - - - - - - - - -

        /// <summary>
        /// Lists project forms by title, project type and form id. FormType defaults to 0 when a
        /// caller omits it, and that 0 is still sent as a real parameter.
        /// </summary>
        public DataTable Pr_Select_ProjectForms(string FormTitle, int ProjectType, string ProjectFormId, int FormType = 0)
        {
            Command_SP("Pr_Select_ProjectForms");

            SqlCmd.Parameters.AddWithValue("@FormTitle", FormTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProjectType", ProjectType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProjectFormId", ProjectFormId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FormType", FormType).SqlDbType = SqlDbType.Int;

            return FillMethod();
        }

        /// <summary>
        /// Sends the title, project type and a single text of selected ids to the quick access
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_ProjectForms_ForQuickAccessMenu(string FormTitle, int ProjectType, string SelectedIds)
        {
            Command_SP("Pr_Select_ProjectForms_ForQuickAccessMenu");

            SqlCmd.Parameters.AddWithValue("@FormTitle", FormTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProjectType", ProjectType).SqlDbType = SqlDbType.Int;
            // SelectedIds goes over as one NVarChar value, so a list of ids must already be joined
            // into one string in whatever form the procedure expects.
            SqlCmd.Parameters.AddWithValue("@SelectedIds", SelectedIds).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        /// <summary>
        /// Takes no arguments and loads desk form items for the user held in Parameters.UserId.
        /// </summary>
        public DataTable Pr_Select_DeskFormItems_ForUsers()
        {
            Command_SP("Pr_Select_DeskFormItems_ForUsers");

            // The user id is typed NVarChar here, unlike the BigInt used in most methods of this
            // class, so it reaches the procedure as text.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }

        public string Pr_Ins_User_DeskForm_Items(string ProjectFormId)
        {
            Command_SP("Pr_Ins_User_DeskForm_Items");

            // ProjectFormId is sent as NVarChar here, while Pr_Delete_DeskForm_Items sends the
            // same value as BigInt.
            SqlCmd.Parameters.AddWithValue("@ProjectFormId", ProjectFormId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Removes a desk form item for the current global user. The form id is typed BigInt and
        /// the user id NVarChar.
        /// </summary>
        public bool Pr_Delete_DeskForm_Items(string ProjectFormId)
        {
            Command_SP("Pr_Delete_DeskForm_Items");

            SqlCmd.Parameters.AddWithValue("@ProjectFormId", ProjectFormId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }
        #endregion

        #region - - - - - - - - - - - - DbCleanUp - - - - - - - - -
        /// <summary>
        /// Each Reset method in this region runs one procedure whose only parameter is the global
        /// user id, and returns Execute's result.
        /// </summary>
        public bool Pr_Reset_PurchaseFactors()
        {
            Command_SP("Pr_Reset_PurchaseFactors");

            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Reset_AddedProducts()
        {
            Command_SP("Pr_Reset_AddedProducts");

            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Reset_UsedProducts()
        {
            Command_SP("Pr_Reset_UsedProducts");

            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Reset_MoneyTransfers()
        {
            Command_SP("Pr_Reset_MoneyTransfers");

            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public bool Pr_Reset_PersonGrants()
        {
            Command_SP("Pr_Reset_PersonGrants");

            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Each bool switches one area for the procedure and is sent as a Bit. The acting user
        /// comes from the UserId argument, not from the global Parameters.
        /// </summary>
        public bool Pr_Clean_TotalItems(bool Users, bool Persons, bool Products, bool PersonFirst, bool ProductFirst,
                                    bool Bank, bool Box, bool Store, bool Costs, bool Income, string UserId)
        {
            Command_SP("Pr_Clean_TotalItems");

            SqlCmd.Parameters.AddWithValue("@Users", Users).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Persons", Persons).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Products", Products).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@PersonFirst", PersonFirst).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ProductFirst", ProductFirst).SqlDbType = SqlDbType.Bit;
            // The C# argument Bank maps to the procedure parameter @Banks. It is the only flag
            // whose parameter name differs from its argument name.
            SqlCmd.Parameters.AddWithValue("@Banks", Bank).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Box", Box).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Store", Store).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Costs", Costs).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Income", Income).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Runs Pr_Cleanup_DB with the given user id and returns Execute's result.
        /// </summary>
        public bool Pr_Cleanup_DB(string UserId)
        {
            Command_SP("Pr_Cleanup_DB");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        #endregion

        #region - - - - - - - - - - - - BradetoDB  - - - - - - - - - - - -

        /// <summary>
        /// Checks whether a database object exists by querying the SQL Server catalog view
        /// sys.objects for a matching name and type code. The type code is the catalog's own, such
        /// as P for a procedure or U for a user table.
        /// </summary>
        public bool Check_Bradeto_Exists_Item(string ItemName, string ItemType)
        {
            // Name and type are bound as parameters rather than joined into the text, so any
            // characters in them are compared as plain values.
            string CmdTxt = "SELECT object_id FROM sys.objects WHERE name=@ItemName AND type=@ItemType";

            Command_Text(CmdTxt);
            // A null name or type is replaced with an empty string so that the parameter always
            // carries a value.
            SqlCmd.Parameters.AddWithValue("@ItemName", ItemName ?? "").SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType ?? "").SqlDbType = SqlDbType.NVarChar;
            DataTable DT = FillMethod();
            // A null table is treated like an empty result, so a failed lookup reports the item as
            // missing. For an existing procedure searched with type P, one row comes back and the
            // method returns true.
            if (DT == null || DT.Rows.Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Executes the given text as one command through Execute, with no parameters, and returns
        /// Execute's result.
        /// </summary>
        public bool Run_Bradeto_DB_Scripts(string Command)
        {
            Command_Text(Command);

            return Execute();
        }

        /// <summary>
        /// Runs CreateCommand only when the item is not found. When the item exists, the method
        /// returns true without running anything more.
        /// </summary>
        public bool Create_Bradeto_DB_Items(string CreateCommand, string AlterCommand, string ItemName, string ItemType)
        {
            // A failed lookup also counts as not found, so in that case a create attempt follows
            // and its Execute result is what the caller gets.
            if (!Check_Bradeto_Exists_Item(ItemName, ItemType))
                return Run_Bradeto_DB_Scripts(CreateCommand);
            else
                return true;
        }



        #endregion

        #region - - - - - - - - - - - - CallerID - - - - - - - - - - - -

        /// <summary>
        /// Runs Pr_Clean_CallerID_Calls_Events with the given user id and returns Execute's result.
        /// </summary>
        public bool Pr_Clean_CallerID_Calls_Events(string UserId)
        {
            Command_SP("Pr_Clean_CallerID_Calls_Events");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }



        #endregion

        #region - - - - - - - - - - - - Box - - - - - - - - - - - -

        /// <summary>
        /// Follows the same standalone pattern as Pr_Select_PrintStoreHandling: its own connection,
        /// and on any exception a log entry under the procedure name and a null return.
        /// Get_BoxId_ByUserId relies on this null.
        /// </summary>
        public DataTable Pr_SelectUserInfo_ByUserId(string UserId)
        {
            SqlConnection SC = new SqlConnection(CreateConnectionString());
            SqlCommand SCM = new SqlCommand();
            try
            {
                SCM.Connection = SC;
                SCM.CommandType = CommandType.StoredProcedure;
                SCM.CommandText = "Pr_SelectUserInfo_ByUserId";
                SCM.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = SCM;
                DA.Fill(DT);

                return DT;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_SelectUserInfo_ByUserId", "", "0", "");
                return null;
            }
            finally
            {
                SC.Close();
            }
        }

        /// <summary>
        /// Returns the table Pr_Select_BoxList gives for the Id, typed BigInt.
        /// </summary>
        public DataTable Pr_Select_BoxList(string Id)
        {
            Command_SP("Pr_Select_BoxList");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public string Pr_InsUp_Box(string Id, string Title, string MaxCredit, int CheckYesterday, string Comment, string FirstAmount, int FirstStatus, bool IsDefault, string UserId)
        {
            Command_SP("Pr_InsUp_Box");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // MaxCredit is typed BigInt while FirstAmount below is typed Decimal, so only
            // FirstAmount may carry a fractional part.
            SqlCmd.Parameters.AddWithValue("@MaxCredit", MaxCredit).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CheckYesterday", CheckYesterday).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FirstAmount", FirstAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@FirstStatus", FirstStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@IsDefault", IsDefault).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Calls Pr_Delete_Box with the box id and the acting user id, and returns Execute's
        /// result.
        /// </summary>
        public bool Pr_Delete_Box(string BoxId, string UserId)
        {
            Command_SP("Pr_Delete_Box");
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Returns the table Pr_Select_BoxId_Refrences gives for one box id.
        /// </summary>
        public DataTable Pr_Select_BoxId_Refrences(string BoxId)
        {
            Command_SP("Pr_Select_BoxId_Refrences");
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Title is aliased to Name so the table has Id and Name columns. Sorting by IsDefault DESC
        /// puts boxes flagged as default first and leaves the order of the rest to the server.
        /// </summary>
        public DataTable Select_Box_ForCombo()
        {
            string QS = "SELECT Id, Title AS Name FROM dbo.Boxs ORDER BY IsDefault DESC";
            return Run_Query(QS, false);
        }

        /// <summary>
        /// Finds a user's box by loading the user's row through the standalone lookup and reading
        /// its BoxId column.
        /// </summary>
        public string Get_BoxId_ByUserId(string UserId)
        {
            DataTable DT = Pr_SelectUserInfo_ByUserId(UserId);
            // A null table from a logged error and a user with no row both give "0". A row whose
            // BoxId is NULL gives an empty string instead, because DBNull.ToString returns
            // String.Empty.
            if (DT == null || DT.Rows.Count == 0)
                return "0";
            else
                return DT.Rows[0]["BoxId"].ToString();
        }

        #endregion

        #region - - - - - - - - - - - - Admin - - - - - - - - - - - -


        /// <summary>
        /// Sends the password text and the user id and returns the procedure's table unchanged.
        /// Whatever that table means about a match is for the caller to read.
        /// </summary>
        public DataTable Pr_Check_AdminPass(string Pass, string UserId)
        {
            Command_SP("Pr_Check_AdminPass");

            SqlCmd.Parameters.AddWithValue("@Pass", Pass).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }


        #endregion

        #region - - - - - - - - - - - - Report - - - - - - - - - - - -

        /// <summary>
        /// Loads chart data for a date range and a numeric Type. When the global
        /// OpenFormsForFoodCourt flag is on, RunScript_Type is set to 9 before Command_SP and
        /// FillMethod run, so both calls see it.
        /// </summary>
        public DataTable Pr_Select_SellReport_Chart(int Type, DateTime FromDate, DateTime ToDate)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SellReport_Chart");

            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            DataTable DT = FillMethod();
            // Set to 0 on every call, whether or not this method set it, so any value placed there
            // earlier is replaced.
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Handles RunScript_Type the same way as Pr_Select_SellReport_Chart. SearchDate goes as a
        /// Bit beside the two dates, which are sent in every case.
        /// </summary>
        public DataTable Pr_SelectKnowWay_Report_Chart(bool SearchDate, DateTime FromDate, DateTime ToDate)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_SelectKnowWay_Report_Chart");

            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            DataTable DT = FillMethod();
            // Reset unconditionally to 0, as in the sales chart method.
            Parameters.RunScript_Type = 0;
            return DT;
        }
        #endregion

        #region - - - - - - - - - - - - SharePanelShow - - - - - - - - - - - -
        /// <summary>
        /// Reads every column and row of dbo.SMS_BradetoSettings with a plain query.
        /// </summary>
        public DataTable Select_SMS_BradetoSettings()
        {
            string QS = "SELECT * FROM dbo.SMS_BradetoSettings";
            return Run_Query(QS, false);
        }

        /// <summary>
        /// Calls SMS_Pr_Select_Line_ForSend with no parameters and returns its table.
        /// </summary>
        public DataTable SMS_Pr_Select_Line_ForSend()
        {
            Command_SP("SMS_Pr_Select_Line_ForSend");
            return FillMethod();
        }

        /// <summary>
        /// Copies each field of the queue item into a typed parameter and returns Execute's result.
        /// Dates go as DateTime, flags as Bit and ids as BigInt.
        /// </summary>
        public bool SMS_Pr_Ins_SMS_In_SendQueue(DP_SendQueueItems DP_SMSItem)
        {
            Command_SP("SMS_Pr_Ins_SMS_In_SendQueue");

            SqlCmd.Parameters.AddWithValue("@Id", DP_SMSItem.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SendLater", DP_SMSItem.SendLater).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaveDate", DP_SMSItem.SaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SendDate", DP_SMSItem.SendDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@LineId", DP_SMSItem.LineId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LineNumber", DP_SMSItem.LineNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonType", DP_SMSItem.PersonType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_SMSItem.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Mobile", DP_SMSItem.Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SMSText", DP_SMSItem.SMSText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Signature", DP_SMSItem.Signature).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ProgramId", DP_SMSItem.ProgramId).SqlDbType = SqlDbType.BigInt;
            // The item's UserId property is sent as @User_Id, with an underscore, unlike the
            // @UserId name used elsewhere in this class.
            SqlCmd.Parameters.AddWithValue("@User_Id", DP_SMSItem.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_SMSItem.RefType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RefId", DP_SMSItem.RefId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }



        /// <summary>
        /// Passes the factor id, check type and factor status code, and returns only whether
        /// Execute succeeded.
        /// </summary>
        public bool SMS_Pr_SendSMS_After_SaveFactor(string FactorId, int CheckType, int FactorStatusCode)
        {
            Command_SP("SMS_Pr_SendSMS_After_SaveFactor");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CheckType", CheckType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorStatusCode", FactorStatusCode).SqlDbType = SqlDbType.Int;


            return Execute();
        }
        #endregion

        #region - - - - - - - - - - - - Clcoks - - - - - - - - - - - -
        /// <summary>
        /// Returns the table Pr_Select_FactorInfo_ForSendSMS gives for one factor id.
        /// </summary>
        public DataTable Pr_Select_FactorInfo_ForSendSMS(string FactorId)
        {
            Command_SP("Pr_Select_FactorInfo_ForSendSMS");

            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        #endregion

        #region - - - - - - - - - - - - OnlineScaleBooth - - - - - - - - - - - -
        /// <summary>
        /// Returns the booth table for one online scale id.
        /// </summary>
        public DataTable Pr_Select_OnlineScales_Booths(string OnlineScaleId)
        {
            Command_SP("Pr_Select_OnlineScales_Booths");
            SqlCmd.Parameters.AddWithValue("@OnlineScaleId", OnlineScaleId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }



        public string Pr_InsUp_OnlineScales_Booth(string Id, string OnlineScaleId, string Number, string Title, string Comment, string StorageId, string BoothPriceGroupId)
        {
            Command_SP("Pr_InsUp_OnlineScales_Booth");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineScaleId", OnlineScaleId).SqlDbType = SqlDbType.BigInt;
            // Number is a string typed BigInt, so it must hold a whole number.
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // The StorageId argument is sent as @BoothStorageId. Adding parameters in a different
            // order from the arguments does no harm, because SqlClient binds stored procedure
            // parameters by name.
            SqlCmd.Parameters.AddWithValue("@BoothStorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoothPriceGroupId", BoothPriceGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        #endregion

        #region - - - - - - - - - - - - OnlineScaleBoothScale - - - - - - - - - - - -

        public DataTable Pr_Select_OnlineScales_BoothScales(string OnlineScaleId, string BothId)
        {
            Command_SP("Pr_Select_OnlineScales_BoothScales");
            SqlCmd.Parameters.AddWithValue("@OnlineScaleId", OnlineScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoothId", BothId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }


        /// <summary>
        /// Returns the booth scales of one online scale in the form the combo procedure gives them.
        /// </summary>
        public DataTable Pr_Select_OnlineScales_BoothScales_ForCombo(string OnlineScaleId)
        {
            Command_SP("Pr_Select_OnlineScales_BoothScales_ForCombo");
            SqlCmd.Parameters.AddWithValue("@OnlineScaleId", OnlineScaleId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        /// <summary>
        /// Takes no parameters and returns whatever Pr_Select_OnlineScales_BoothScales_ForStatus
        /// yields.
        /// </summary>
        public DataTable Pr_Select_OnlineScales_BoothScales_ForStatus()
        {
            Command_SP("Pr_Select_OnlineScales_BoothScales_ForStatus");
            return FillMethod();
        }
        #endregion

    }
}
