/*
 * Runs the stored procedures and two scalar queries for received documents, payment documents and
 * their items, online-scale booth sub-keys, table lists and orders, as part of the DBFunctions
 * data-access class. Each stored-procedure method follows one sequence on the inherited SqlCmd.
 * Command_SP is called with the procedure name, then parameters are added with an explicit
 * SqlDbType, then FillMethod returns a DataTable for reads or Execute returns a success flag for
 * writes. Insert-or-update and move methods also add an output @ResId and return its value as a
 * string when Execute succeeds, or a fixed sentinel when it fails. Many ids and amounts arrive as
 * strings and are converted to the declared SQL type when the command runs.
 * Pr_Delete_ReceivedDocument is the only method here that calls another database method, and it
 * does so before preparing its own command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.DataProviders;
using LorveVik;
using DataAccess;


namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {

        #region -- محتویات جدول اسناد اعطایی --

        /// <summary>
        /// Lists received documents filtered by text fields and a date range. Number, Amount and
        /// Comment go as NVarChar text. The colour filter string is converted to Int only when the
        /// command runs, so a non-numeric value fails at execution rather than here.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocument_List(string Number, string PersonName, string Amount, string Comment, DateTime FromDate, DateTime ToDate, string ReceivedDocumentColor)
        {


            // Command_SP is called before any parameter is added, because the parameters attach to
            // SqlCmd and FillMethod runs that same command; keep this order when adding
            // parameters.
            base.Command_SP("Pr_Select_ReceivedDocument_List");


            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // FromDate and ToDate are both always sent; unlike Pr_Select_tblOrders, there is no
            // flag here to switch the date filter off.
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ReceivedDocumentColor", ReceivedDocumentColor).SqlDbType = SqlDbType.Int;


            // FillMethod's result is passed back unchanged, including a null or empty table.
            DataTable dt = base.FillMethod();
            return dt;

        }
        /// <summary>
        /// Deletes a received document. When UseCustomerClubCentral is 1, it first records a grant
        /// entry through Pr_Ins_CC_PersonGrants_FromBranchs and then runs the delete procedure; any
        /// other value, such as 0 or 2, skips the grant step. The returned flag comes only from the
        /// delete's Execute.
        /// </summary>
        public bool Pr_Delete_ReceivedDocument(int RefType, string RefId, int UseCustomerClubCentral, string PackNumber)
        {

            if (UseCustomerClubCentral == 1)
            {
                // The grant item uses fixed values: RefType 7, PersonId, Grant and RefId "0", Del
                // 1 and an empty Comment. Only FactorId (set from this method's RefId), CCType and
                // the current time vary per call. The RefType argument of this method is not used
                // in this block.
                BranchPersonGrantItems item = new BranchPersonGrantItems();
                item.GrantDate = DateTime.Now;
                item.PersonId = "0";
                item.Grant = "0";
                item.RefType = 7;
                item.RefId = "0";
                item.FactorId = RefId;
                item.Comment = "";
                item.Del = 1;
                // Convert.ToInt32 throws FormatException for a non-numeric PackNumber such as
                // "A1", which stops the method before anything is deleted; a null PackNumber
                // becomes 0.
                item.CCType = Convert.ToInt32(PackNumber);
                // Its return value is not read, so the delete below runs whatever this call
                // returns. It comes before Command_SP, so the delete command is prepared only
                // after this call has finished.
                Pr_Ins_CC_PersonGrants_FromBranchs(item, 5);
            }

            base.Command_SP("Pr_Delete_ReceivedDocument");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            // RefId arrives as a string and is converted to a 64-bit integer when Execute runs, so
            // "12345" becomes 12345 and non-numeric text fails at execution.
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            // The acting user comes from DataAccess.Parameters.UserId rather than from an
            // argument, as in Pr_Delete_PaymentDocumentItem and Pr_Delete_PaymentDocument.
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;
        }
        #endregion


        #region -- محتوایات جدول اسناد پرداخت --
        public string Pr_Move_SellPayment_ToNewTable(string PaymentId, DateTime Date, string FactorId, string UserId, int RefType, string RefId, int AmountType, string Amount)
        {
            base.Command_SP("Pr_Move_SellPayment_ToNewTable");

            SqlCmd.Parameters.AddWithValue("@PaymentId", PaymentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AmountType", AmountType).SqlDbType = SqlDbType.Int;
            // Amount is sent as BigInt, so it must be whole-number text: "150000" converts, while
            // "1500.5" fails when the command runs. Payment item amounts further down use Decimal
            // instead.
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            // The output parameter starts at 0, and its type is inferred from that int. The
            // procedure's value is present only after Execute has run, which is why it is read
            // inside the success branch.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "-2";
        }
        public string Pr_Move_FactorPayment_ToNewTable(string PaymentId, string FactorId, DateTime Date, string UserId, string Amount, string RefType, string RefId, string FType)
        {
            base.Command_SP("Pr_Move_FactorPayment_ToNewTable");

            SqlCmd.Parameters.AddWithValue("@PaymentId", PaymentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FType", FType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "-2";
        }

        /// <summary>
        /// Asks the database scalar function for the next payment document number. A null or empty
        /// result table gives "0"; otherwise the value is parsed as Int64 and written back out, so
        /// "42" stays "42". A NULL value in the row reads as an empty string, which would make
        /// Convert.ToInt64 throw.
        /// </summary>
        public string Fn_Get_PaymentDocuments_NextNumber()
        {
            string sqlcmd =
            @"SELECT dbo.Fn_Get_PaymentDocuments_NextNumber() AS NextNumber";

            // The SQL text has no parameters, so nothing is added to SqlCmd before Run_Query.
            DataTable dt = Run_Query(sqlcmd, false);

            // The check covers both Run_Query returning null and a table with no rows.
            if (dt == null || dt.Rows.Count == 0)
                return "0";
            else
                return Convert.ToInt64(dt.Rows[0]["NextNumber"].ToString()).ToString();
        }
        /// <summary>
        /// Reads a payment document by its reference pair, sending RefType as Int and RefId
        /// converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_PaymentDocumentInfo(int RefType, string RefId)
        {
            base.Command_SP("Pr_Select_PaymentDocumentInfo");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = base.FillMethod();
            return dt;
        }
        /// <summary>
        /// Reads one payment document by Id for printing; the Id text must be numeric to convert to
        /// BigInt.
        /// </summary>
        public DataTable Pr_Select_PaymentDocumentInfo_ForPrint(string Id)
        {
            base.Command_SP("Pr_Select_PaymentDocumentInfo_ForPrint");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            DataTable dt = base.FillMethod();
            return dt;
        }
        /// <summary>
        /// Reads the payment document items for one PaymentDocumentId, converted to BigInt at
        /// execution.
        /// </summary>
        public DataTable Pr_Select_PaymentDocumentItem_ForReceivedDocumentId(string PaymentDocumentId)
        {
            base.Command_SP("Pr_Select_PaymentDocumentItem_ForReceivedDocumentId");
            SqlCmd.Parameters.AddWithValue("@PaymentDocumentId", PaymentDocumentId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = base.FillMethod();
            return dt;
        }
        /// <summary>
        /// Deletes one payment document item. Id and RefId are converted to BigInt and RefType to
        /// Int at execution, and the user id again comes from DataAccess.Parameters.UserId.
        /// </summary>
        public bool Pr_Delete_PaymentDocumentItem(string Id, string RefType, string RefId)
        {
            base.Command_SP("Pr_Delete_PaymentDocumentItem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;
        }
        public string Pr_InsUp_PaymentDocument(DataAccess.DataProviders.DP_PaymentDocument_Items DP_Item)
        {
            base.Command_SP("Pr_InsUp_PaymentDocument");


            SqlCmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", DP_Item.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Item.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PaymentType", DP_Item.PaymentType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_Item.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", DP_Item.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_Item.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ByName", DP_Item.ByName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
            // @ResId is read only in the success branch, so a caller testing for "0" cannot tell a
            // failed Execute from a procedure that itself reported 0.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;


            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Inserts one payment document item. Besides its own RefType and RefId, it sends a second
        /// pair, PaymentDocument_RefType and PaymentDocument_RefId. Returns only Execute's flag,
        /// with no id.
        /// </summary>
        public bool Pr_Ins_PaymentDocumentItems(DataAccess.DataProviders.DP_PaymentDocumentItem_Items DP_Items)
        {
            base.Command_SP("Pr_Ins_PaymentDocumentItems");

            SqlCmd.Parameters.AddWithValue("@PaymentDocumentId", DP_Items.PaymentDocumentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", DP_Items.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_Items.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", DP_Items.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AmountType", DP_Items.AmountType).SqlDbType = SqlDbType.Int;
            // Amount and WageAmount are typed Decimal here, so fractional amounts are accepted,
            // unlike the BigInt amounts of the move methods.
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Items.Amount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@WageAmount", DP_Items.WageAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@CostTypeId", DP_Items.CostTypeId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PaymentDocument_RefType", DP_Items.PaymentDocument_RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PaymentDocument_RefId", DP_Items.PaymentDocument_RefId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;
        }
        /// <summary>
        /// Sends an item's Id with new RefId, Amount, Comment, UserId, WageAmount and CostTypeId
        /// values. Every value is a string converted at execution, so Amount "1500.5" becomes
        /// Decimal 1500.5, while a non-numeric Id fails when Execute runs.
        /// </summary>
        public bool Pr_Up_PaymentDocumentItems(string Id, string RefId, string Amount, string Comment, string UserId, string WageAmount, string CostTypeId)
        {
            base.Command_SP("Pr_Up_PaymentDocumentItems");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@WageAmount", WageAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@CostTypeId", CostTypeId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;

        }
        /// <summary>
        /// Lists payment documents with the same filters as Pr_Select_ReceivedDocument_List, plus
        /// FactorIdRecive converted to BigInt.
        /// </summary>
        public DataTable Pr_Select_PaymentDocument_List(string Number, string PersonName, string Amount, string Comment, DateTime FromDate, DateTime ToDate, string PaymentDocumentColor, string FactorIdRecive)
        {

            base.Command_SP("Pr_Select_PaymentDocument_List");


            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            // Stored procedure parameters are passed by name, so adding @FactorIdRecive second,
            // out of the signature's order, does not change which value the procedure receives.
            SqlCmd.Parameters.AddWithValue("@FactorIdRecive", FactorIdRecive).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PaymentDocumentColor", PaymentDocumentColor).SqlDbType = SqlDbType.Int;


            DataTable dt = base.FillMethod();
            return dt;

        }
        /// <summary>
        /// Deletes the booth scale sub-keys for one BoothScaleKeysId; unlike the document deletes,
        /// no user id is sent.
        /// </summary>
        public bool Pr_Delete_OnlineScale_BoothScaleSubKeys(string BoothScaleKeysId)
        {
            base.Command_SP("Pr_Delete_OnlineScale_BoothScaleSubKeys");

            SqlCmd.Parameters.AddWithValue("@BoothScaleKeysId", BoothScaleKeysId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;

        }
        /// <summary>
        /// Reads the sub-keys for one booth and key index, with the KeyIndex text converted to Int.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_BoothScaleSubKeys(string BoothId, string KeyIndex)
        {
            base.Command_SP("Pr_Select_OnlineScale_BoothScaleSubKeys");
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@KeyIndex", KeyIndex).SqlDbType = SqlDbType.Int;

            DataTable dt = base.FillMethod();
            return dt;
        }

        /// <summary>
        /// Searches products for a booth's key subsets, sending both a name text and a numeric
        /// ProductId.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_Products_ForKeySubsets(string BoothId, string ProductIdName, string ProductId)
        {
            base.Command_SP("Pr_Select_OnlineScale_Products_ForKeySubsets");
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductIdName", ProductIdName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = base.FillMethod();
            return dt;
        }
        /// <summary>
        /// Deletes a payment document by its reference pair. It sends the same three parameters as
        /// the delete call in Pr_Delete_ReceivedDocument, but has no grant step.
        /// </summary>
        public bool Pr_Delete_PaymentDocument(int RefType, string RefId)
        {
            base.Command_SP("Pr_Delete_PaymentDocument");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            bool resault = base.Execute();
            return resault;
        }
        public string Pr_InsUp_OnlineScale_BoothScaleSubKeys(string KeyIndex, string BoothScaleKeysId)
        {
            base.Command_SP("Pr_InsUp_OnlineScale_BoothScaleSubKeys");

            SqlCmd.Parameters.AddWithValue("@KeyIndex", KeyIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BoothScaleKeysId", BoothScaleKeysId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion


        #region -- مدیریت پایه ها --
        /// <summary>
        /// Runs the table list procedure with a single Title filter sent as NVarChar.
        /// </summary>
        public DataTable Pr_Select_TableLists(string Title)
        {
            base.Command_SP("Pr_Select_TableLists");

            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;

            DataTable dt = base.FillMethod();
            return dt;
        }
        #endregion


        #region -- محتویات سفارشات --
        /// <summary>
        /// Computes the next order number as the highest Number in dbo.tblOrders plus 1. ISNULL
        /// turns an empty table's NULL into 0, so the first order gets 1, and a largest Number of
        /// 57 gives "58". The fallback when no row comes back is "1", matching the empty-table
        /// case, whereas the payment number method falls back to "0".
        /// </summary>
        public string Get_Order_NextNumber()
        {

            string sqlcmd =

             @"SELECT (ISNULL(MAX(Number), 0)+1) AS NextNumber FROM dbo.tblOrders";

            DataTable dt = Run_Query(sqlcmd, false);

            if (dt == null || dt.Rows.Count == 0)
                return "1";
            else
                return Convert.ToInt64(dt.Rows[0]["NextNumber"].ToString()).ToString();
        }
        /// <summary>
        /// Reads the items of one order, with OrderId converted to BigInt at execution.
        /// </summary>
        public DataTable Pr_Select_OrderItems(string OrderId)
        {
            base.Command_SP("Pr_Select_OrderItems");
            SqlCmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = base.FillMethod();

            return dt;
        }
        public string Pr_InsUp_tblOrder(DataAccess.DataProviders.DP_Order_Items DP_Item, string SaveUserId)
        {
            base.Command_SP("Pr_InsUp_tblOrder");


            SqlCmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", DP_Item.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveDate", DP_Item.SaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_Item.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonAddressId", DP_Item.PersonAddressId).SqlDbType = SqlDbType.BigInt;
            // Percentages are sent as Float and money amounts as BigInt, so a percentage may be
            // 9.5 but an amount must be a whole number such as 95000.
            SqlCmd.Parameters.AddWithValue("@PersonDiscountPrecent", DP_Item.PersonDiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@PersonDiscountAmount", DP_Item.PersonDiscountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DeliveryDate", DP_Item.DeliveryDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@DeliveryType", DP_Item.DeliveryType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TotalAmount", DP_Item.TotalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DeliveryPrecent", DP_Item.DeliveryPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DeliveryAmount", DP_Item.DeliveryAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Item.DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DP_Item.DiscountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalDiscount", DP_Item.FinalDiscount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Item.TaxPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@TaxAmount", DP_Item.TaxAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", DP_Item.FinalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PrepaymentAmount", DP_Item.PrepaymentAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
            // Order_Type is sent as BigInt here, while Pr_Select_tblOrders sends a parameter of
            // the same name as Int.
            SqlCmd.Parameters.AddWithValue("@Order_Type", DP_Item.Order_Type).SqlDbType = SqlDbType.BigInt;
            // The salesman properties of DP_Item map to parameter names with an Order prefix, for
            // example SalesmanId to @OrderSalesmanId and TotalSalesmanAmount to
            // @OrderTotalSalesmanAmount; keep both sides in step when renaming either.
            SqlCmd.Parameters.AddWithValue("@OrderSalesmanId", DP_Item.SalesmanId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderSalesmanPrecent", DP_Item.SalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@OrderSalesmanAmount", DP_Item.SalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderCustomerSalesmanAmount", DP_Item.CustomerSalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderCustomerSalesmanPrecent", DP_Item.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@OrderFactorSalesmanAmount", DP_Item.FactorSalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderTotalSalesmanAmount", DP_Item.TotalSalesmanAmount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Inserts one order item, including three free text fields, an image and a comment, and
        /// returns only Execute's flag.
        /// </summary>
        public bool Pr_Ins_tblOrderItem(DataAccess.DataProviders.DP_OrderItem_Items DP_Items)
        {
            base.Command_SP("Pr_Ins_tblOrderItem");

            SqlCmd.Parameters.AddWithValue("@OrderId", DP_Items.OrderId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Items.ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductPrice", DP_Items.ProductPrice).SqlDbType = SqlDbType.BigInt;
            // ProductCount is typed Float, so a fractional quantity such as 2.5 can be sent, while
            // ProductPrice is a whole BigInt.
            SqlCmd.Parameters.AddWithValue("@ProductCount", DP_Items.ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@OrderSalesmanAmount", DP_Items.OrderSalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderSalesmanPrecent", DP_Items.OrderSalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ProductDicountPrecent", DP_Items.ProductDicountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Text1", DP_Items.Text1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Text2", DP_Items.Text2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Text3", DP_Items.Text3).SqlDbType = SqlDbType.NVarChar;
            // SqlDbType.Image carries the item's binary image data.
            SqlCmd.Parameters.AddWithValue("@ItemImage", DP_Items.ItemImage).SqlDbType = SqlDbType.Image;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;


            bool resault = base.Execute();
            return resault;
        }
        /// <summary>
        /// Searches orders. Each date range is paired with a flag, SearchSaveDate or
        /// SearchDeliveryDate, and both dates are sent whatever the flag says. The five status
        /// texts Status3 to Status7 are paired with the ShowStatus3 to ShowStatus7 flags. How the
        /// flags are applied is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_tblOrders(string StatusId, int DeliverType, string Number, string PersonName, string PersonPhone, string PersonAddress, string StatusText, string Comment, bool SearchSaveDate, DateTime FromSaveDate,
            DateTime ToSaveDate, bool SearchDeliveryDate, DateTime FromDeliveryDate, DateTime ToDeliveryDate, string PersonId, string Username,
            string Status3, string Status4, string Status5, string Status6, string Status7, bool ShowTotalPayments,
            bool ShowStatus3, bool ShowStatus4, bool ShowStatus5, bool ShowStatus6, bool ShowStatus7, int Order_Type)
        {
            base.Command_SP("Pr_Select_tblOrders");

            SqlCmd.Parameters.AddWithValue("@StatusId", StatusId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DeliverType", DeliverType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonAddress", PersonAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StatusText", StatusText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchSaveDate", SearchSaveDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromSaveDate", FromSaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToSaveDate", ToSaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchDeliveryDate", SearchDeliveryDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDeliveryDate", FromDeliveryDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDeliveryDate", ToDeliveryDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status3", Status3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status4", Status4).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status5", Status5).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status6", Status6).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Status7", Status7).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowTotalPayments", ShowTotalPayments).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowStatus3", ShowStatus3).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowStatus4", ShowStatus4).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowStatus5", ShowStatus5).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowStatus6", ShowStatus6).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowStatus7", ShowStatus7).SqlDbType = SqlDbType.Bit;
            // Order_Type is sent as Int here, unlike the BigInt used for the same name in
            // Pr_InsUp_tblOrder.
            SqlCmd.Parameters.AddWithValue("@Order_Type", Order_Type).SqlDbType = SqlDbType.Int;

            DataTable dt = base.FillMethod();
            return dt;
        }
        #endregion
    }
}
