/*
 * Holds the procedure calls whose names end in ForMove, plus two plain reads. The ForMove methods
 * connect through CreateMainDBConnectionString, while Pr_Select_OnlineShops uses
 * CreateConnectionString, so the two groups can reach different databases from the same object.
 * Each ForMove document call sends an item's fields and its parent document's header fields in one
 * call, along with a NewId input, and returns an output id as text. Select_ProductGroups runs raw
 * SQL through the inherited Run_Query after resetting the shared RunScript_Type. Exceptions are
 * logged and become "0", false or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {
        public string Pr_InsUp_ReceivedDocumentItems_ForMove(DataAccess.DataProviders.DP_ReceivedDocumentItem_ForMove DP_Data)
        {
            // Opens against CreateMainDBConnectionString, not CreateConnectionString as the read
            // methods do, so this write goes to whatever database that string names.
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_ReceivedDocumentItems_ForMove";

                cmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Number", DP_Data.Number).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@RefType", DP_Data.RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefId", DP_Data.RefId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AmountType", DP_Data.AmountType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Amount", DP_Data.Amount).SqlDbType = SqlDbType.BigInt;
                // Unlike the installment and online-shop saves, UserId comes from DP_Data rather
                // than from the shared DataAccess.Parameters.UserId, so the caller must fill it
                // in.
                cmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PosResult", DP_Data.PosResult).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ReceivedDocument_Id", DP_Data.ReceivedDocument_Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_Number", DP_Data.ReceivedDocument_Number).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_Date", DP_Data.ReceivedDocument_Date).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ReceivedDocument_RefType", DP_Data.ReceivedDocument_RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@ReceivedDocument_RefId", DP_Data.ReceivedDocument_RefId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_PersonId", DP_Data.ReceivedDocument_PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_SalesmanId", DP_Data.ReceivedDocument_SalesmanId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_ByName", DP_Data.ReceivedDocument_ByName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ReceivedDocument_UserId", DP_Data.ReceivedDocument_UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_Comment", DP_Data.ReceivedDocument_Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@ReceivedDocument_SaveDate", DP_Data.ReceivedDocument_SaveDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ReceivedDocument_LastUpdateUserId", DP_Data.ReceivedDocument_LastUpdateUserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@ReceivedDocument_LastUpdateDate", DP_Data.ReceivedDocument_LastUpdateDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ReceivedDocument_RecDoc_Discount", DP_Data.ReceivedDocument_RecDoc_Discount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@ReceivedDocument_ReceivedDocumentColor", DP_Data.ReceivedDocument_ReceivedDocumentColor).SqlDbType = SqlDbType.Int;

                // NewId is only an input. The procedure's result comes back separately through the
                // output parameter added next.
                cmd.Parameters.AddWithValue("@NewId", DP_Data.NewId).SqlDbType = SqlDbType.BigInt;

                cmd.Parameters.AddWithValue("@ReceivedDocumentId_NewId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                cmd.ExecuteNonQuery();
                // If the procedure leaves the output unset, DBNull.ToString() gives an empty
                // string, which differs from the "0" returned on an exception.
                return cmd.Parameters["@ReceivedDocumentId_NewId"].Value.ToString();
            }
            catch (Exception ex)
            {
                // The stack trace is not logged here; an empty string is passed in its place.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ReceivedDocumentItems_ForMove", "", "0", "");
                return "0";
            }
            finally { Conn.Close(); }
        }

        /// <summary>
        /// Runs a fixed SELECT over dbo.ProductGroups through the inherited Run_Query.
        /// RunScript_Type is set to 0 first, so this call uses the default setting whatever an
        /// earlier caller left in the shared value.
        /// </summary>
        public DataTable Select_ProductGroups()
        {
            DataAccess.Parameters.RunScript_Type = 0;
            string Script = "SELECT * FROM dbo.ProductGroups";
            return Run_Query(Script, false);
        }

        /// <summary>
        /// Lists online shops through CreateConnectionString, unlike the ForMove methods beside it.
        /// Fill opens and closes the connection itself, and any exception is logged without a stack
        /// trace and returns null.
        /// </summary>
        public DataTable Pr_Select_OnlineShops()
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_OnlineShops";

                DataTable DT = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineShops", "", "0", "");
                return null;
            }
            finally { Conn.Close(); }
        }
        
        /// <summary>
        /// Sends one product group's fields through the main-database connection. There is no
        /// output parameter, so the only result is true once ExecuteNonQuery finishes, or false
        /// after a logged exception.
        /// </summary>
        public bool Pr_InsUp_ProductGroups_ForMove(DataAccess.DataProviders.DP_ProductGroups_ForMove Data)
        {
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_ProductGroups_ForMove";
                cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupType", Data.GroupType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupFile", Data.GroupFile).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupNote", Data.GroupNote).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@GroupSort", Data.GroupSort).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@IsProperty", Data.IsProperty).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@MainProductGroupId", Data.MainProductGroupId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@picture", Data.picture).SqlDbType = SqlDbType.Int;

                Conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_ProductGroups_ForMove", "", "0", "");
                return false;
            }
            finally { Conn.Close(); }
        }

        public string Pr_InsUp_PaymentDocuments_Items_ForMove(DataAccess.DataProviders.DP_PaymentDocuments_Items_ForMove DP_Data)
        {
            SqlConnection Conn = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_PaymentDocuments_Items_ForMove";

                cmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
                // PaymentDocumentId and PaymentDocuments_Id are both sent. They are separate
                // fields of DP_Data, and neither is derived from the other here.
                cmd.Parameters.AddWithValue("@PaymentDocumentId", DP_Data.PaymentDocumentId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Number", DP_Data.Number).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Date", DP_Data.Date).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@RefType", DP_Data.RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@RefId", DP_Data.RefId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@AmountType", DP_Data.AmountType).SqlDbType = SqlDbType.Int;
                // Amount and WageAmount are typed Decimal, so fractional values reach the
                // procedure as given.
                cmd.Parameters.AddWithValue("@Amount", DP_Data.Amount).SqlDbType = SqlDbType.Decimal;
                // As in the received-item method, UserId is taken from DP_Data, not from the
                // shared user setting.
                cmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@CostTypeId", DP_Data.CostTypeId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@WageAmount", DP_Data.WageAmount).SqlDbType = SqlDbType.Decimal;
                cmd.Parameters.AddWithValue("@PaymentDocuments_Id", DP_Data.PaymentDocuments_Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_Number", DP_Data.PaymentDocuments_Number).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_Date", DP_Data.PaymentDocuments_Date).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@PaymentDocuments_RefType", DP_Data.PaymentDocuments_RefType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PaymentDocuments_PaymentType", DP_Data.PaymentDocuments_PaymentType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@PaymentDocuments_RefId", DP_Data.PaymentDocuments_RefId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_PersonId", DP_Data.PaymentDocuments_PersonId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_ByName", DP_Data.PaymentDocuments_ByName).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PaymentDocuments_UserId", DP_Data.PaymentDocuments_UserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_Comment", DP_Data.PaymentDocuments_Comment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@PaymentDocuments_SaveDate", DP_Data.PaymentDocuments_SaveDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@PaymentDocuments_LastUpdateUserId", DP_Data.PaymentDocuments_LastUpdateUserId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@PaymentDocuments_LastUpdateDate", DP_Data.PaymentDocuments_LastUpdateDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@PaymentDocuments_PaymentDocumentColor", DP_Data.PaymentDocuments_PaymentDocumentColor).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@NewId", DP_Data.NewId).SqlDbType = SqlDbType.BigInt;
                // The 0 types this output as Int. After execution it holds what the procedure
                // assigned, or DBNull, which ToString turns into an empty string.
                cmd.Parameters.AddWithValue("@PaymentDocuments_Id_NewId", 0).Direction = System.Data.ParameterDirection.Output;
                Conn.Open();
                cmd.ExecuteNonQuery();
                return cmd.Parameters["@PaymentDocuments_Id_NewId"].Value.ToString();
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PaymentDocuments_Items_ForMove", ex.StackTrace, "0", "");
                return "0";
            }
            finally { Conn.Close(); }
        }
    }
}
