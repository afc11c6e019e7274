/*
 * Wraps SQL Server stored procedures for scale receipts (factors and their items), scale keys
 * marked as sent, Vitrina products, product logs, direct scale products, themes, KnowWays, online
 * scale user access and offline scales, and each method calls the procedure whose name matches its
 * own. Two styles are used. The longer methods build their own SqlConnection and SqlCommand from
 * CreateConnectionString, log any exception through LorveVik.Application_Log.Write_To_LogFile and
 * return "0", false or null instead of throwing. The short methods go through the inherited
 * Command_SP, SqlCmd, Execute and FillMethod members: Command_SP comes first, then parameters are
 * added to SqlCmd, then Execute or FillMethod runs, and an output @ResId is read only after
 * Execute returns true. Numeric ids often arrive as strings, and the provider converts them to the
 * declared SqlDbType when the command runs.
 */
namespace BusinessLogic
{
    using DataAccess.DataProviders;
    using System.Data;
    using System.Data.SqlClient;

    public partial class DBFunctions : DataAccess.DataBase
    {
        public string Pr_Ins_RADIN_Factor(
            string Workstation_ip,
            int Serial_no,
            int Receipt_no,
            System.DateTime Receipt_time,
            string Gorfeh_name,
            int Workstation_number,
            string User_name,
            int Invoice_type,
            int Discount_supercharge,
            int Total_amounts,
            int Total_weights,
            int Total_items,
            int Total_tax,
            int Tax,
            int Total_item_from_plu)
        {
            // Stays "0" unless the procedure runs and @ResId is read, so every failure path
            // returns this value.
            string ResId = "0";

            // A fresh connection is made for each call and closed in finally, whether the insert
            // succeeds or throws.
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_RADIN_Factor";
                Cmd.Parameters.AddWithValue("@Workstation_ip", Workstation_ip).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Serial_no", Serial_no).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Receipt_no", Receipt_no).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Receipt_time", Receipt_time).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@Gorfeh_name", Gorfeh_name).SqlDbType = SqlDbType.NVarChar;
                // TinyInt holds 0–255, so a Workstation_number, Invoice_type or Tax outside that
                // range cannot be sent. The call then fails into the catch and returns "0".
                Cmd.Parameters.AddWithValue("@Workstation_number", Workstation_number).SqlDbType = SqlDbType.TinyInt;
                Cmd.Parameters.AddWithValue("@User_name", User_name).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Invoice_type", Invoice_type).SqlDbType = SqlDbType.TinyInt;
                Cmd.Parameters.AddWithValue("@Discount_supercharge", Discount_supercharge).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_amounts", Total_amounts).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_weights", Total_weights).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_items", Total_items).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_tax", Total_tax).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Tax", Tax).SqlDbType = SqlDbType.TinyInt;
                Cmd.Parameters.AddWithValue("@Total_item_from_plu", Total_item_from_plu).SqlDbType = SqlDbType.Int;
                // The output parameter is created with the value 0, so its type is inferred as
                // Int. The procedure's assigned value replaces it after ExecuteNonQuery.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                Connection.Open();
                Cmd.ExecuteNonQuery();
                // Read only after ExecuteNonQuery has returned; for example, if the procedure sets
                // @ResId to 57, the method returns "57".
                ResId = Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (System.Exception ex)
            {
                // Workstation, serial and receipt numbers go into the log so the failed receipt
                // can be found, for example "Workstation_number=3-Serial_no=120-Receipt_no=45".
                string Data = "Workstation_number=" + Workstation_number.ToString() + "-Serial_no=" + Serial_no.ToString() + "-Receipt_no=" + Receipt_no.ToString();
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_RADIN_Factor", Data, "0", "");
            }
            finally { Connection.Close(); }
            // The return sits after finally, so the connection is already closed when the id is
            // handed back.
            return ResId;
        }
        /// <summary>
        /// Inserts one line of a receipt under the header identified by HeaderRowID and reports
        /// success as a bool. Any exception is logged with the header id and product id, and the
        /// method returns false.
        /// </summary>
        public bool Pr_Ins_RADIN_FactorItems(
            string HeaderRowID,
            int Item_no,
            int Product_id,
            string Name,
            int Price,
            int Discount,
            int Total_discount,
            int Plu_tax,
            int Total_detail_tax,
            int Weight_quantity,
            string Unit,
            long Total_price)
        {
            bool Result = false;
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_RADIN_FactorItems";
                // HeaderRowID is a string but is declared Int, so a value that does not parse as a
                // number fails at execution and the method returns false.
                Cmd.Parameters.AddWithValue("@HeaderRowID", HeaderRowID).SqlDbType = SqlDbType.Int;
                // Item_no is sent as TinyInt, so it must fit in 0–255 for the insert to reach the
                // procedure.
                Cmd.Parameters.AddWithValue("@Item_no", Item_no).SqlDbType = SqlDbType.TinyInt;
                Cmd.Parameters.AddWithValue("@Product_id", Product_id).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Discount", Discount).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_discount", Total_discount).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Plu_tax", Plu_tax).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Total_detail_tax", Total_detail_tax).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Weight_quantity", Weight_quantity).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Unit", Unit).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Total_price", Total_price).SqlDbType = SqlDbType.Int;
                Connection.Open();
                Cmd.ExecuteNonQuery();
                // Reached only when ExecuteNonQuery did not throw, which makes Result true exactly
                // when the procedure ran without error.
                Result = true;
            }
            catch (System.Exception ex)
            {
                // HeaderRowID and Product_id are logged together so the failed line can be matched
                // to its receipt.
                string Data = "HeaderRowID=" + HeaderRowID + "-Product_id=" + Product_id.ToString();
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_RADIN_FactorItems", Data, "0", "");
            }
            finally { Connection.Close(); }
            return Result;
        }
        /// <summary>
        /// Returns the keys for one scale and booth that are ready to send, as a DataTable. It
        /// returns null when the query throws, and an empty table when nothing matches, so callers
        /// must check for null before reading rows.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_Keys_ForSend(string ScaleId, string BoothId, string ScaleType)
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_OnlineScale_Keys_ForSend";
                // ScaleId and BoothId are strings declared BigInt, and ScaleType is declared Int,
                // so the provider converts them when the query runs. Non-numeric text throws there
                // and ends in the catch.
                Cmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
                // No explicit Open is needed because SqlDataAdapter.Fill opens a closed connection
                // itself and closes it again afterwards.
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineScale_Keys_ForSend", "", "0", "");
                // null, not an empty table, marks a failed query. The log entry carries no
                // parameter data.
                return null;
            }
            finally { Connection.Close(); }
        }
        /// <summary>
        /// Same pattern as the key query, for product groups of one scale and booth. It gives null
        /// on any exception and an empty table when no rows match.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_GroupProduct_ForSend(string ScaleId, string BoothId)
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_OnlineScale_GroupProduct_ForSend";
                Cmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineScale_GroupProduct_ForSend", "", "0", "");
                return null;
            }
            finally { Connection.Close(); }
        }
        /// <summary>
        /// Deletes the sent-key records of one scale. Together with
        /// Pr_Ins_OnlineScale_ScaleKeys_Sended it maintains the per-scale record of which keys were
        /// sent. It returns true only when the procedure ran without throwing.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ScaleKeys_Sended_ByScaleId(string ScaleId)
        {
            bool Result = false;
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Delete_OnlineScale_ScaleKeys_Sended_ByScaleId";
                Cmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
                Connection.Open();
                Cmd.ExecuteNonQuery();
                Result = true;
            }
            catch (System.Exception ex)
            {
                // Result is already false here. Setting it again only makes the failure value
                // explicit before logging ScaleId.
                Result = false;
                string Data = "ScaleId=" + ScaleId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_OnlineScale_ScaleKeys_Sended_ByScaleId", Data, "0", "");
            }
            finally { Connection.Close(); }
            return Result;
        }
        /// <summary>
        /// Records that one key was sent to one scale, with an optional scale group. ScaleGroupId
        /// defaults to "0" when the caller omits it.
        /// </summary>
        public bool Pr_Ins_OnlineScale_ScaleKeys_Sended(string KeyId, string ScaleId, string ScaleGroupId = "0")
        {
            bool Result = false;
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_OnlineScale_ScaleKeys_Sended";
                Cmd.Parameters.AddWithValue("@KeyId", KeyId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
                // The C# argument ScaleGroupId is sent under the procedure parameter name
                // @GroupIdScale. Renaming either side breaks the binding.
                Cmd.Parameters.AddWithValue("@GroupIdScale", ScaleGroupId).SqlDbType = SqlDbType.BigInt;
                Connection.Open();
                Cmd.ExecuteNonQuery();
                Result = true;
            }
            catch (System.Exception ex)
            {
                Result = false;
                string Data = "KeyId=" + KeyId + " - ScaleId=" + ScaleId;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_OnlineScale_ScaleKeys_Sended", Data, "0", "");
            }
            finally { Connection.Close(); }
            return Result;
        }
        /// <summary>
        /// Searches receipts between FromDate and ToDate with five text filters, all sent as
        /// NVarChar strings. How empty filters are treated is left to the procedure. It returns
        /// null on error.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_Factors(System.DateTime FromDate, System.DateTime ToDate, string IP, string Serial, string Number, string GroupName, string ScaleNumber)
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_OnlineScale_Factors";
                // Both bounds go as DateTime. Whether ToDate is inclusive is decided by the
                // procedure, not here.
                Cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@IP", IP).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.NVarChar;
                // Fill opens and closes the connection itself, so this method never calls Open.
                DataTable Data = new DataTable();
                SqlDataAdapter ProduceData = new SqlDataAdapter();
                ProduceData.SelectCommand = Cmd;
                ProduceData.Fill(Data);
                return Data;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineScale_Factors", "", "0", "");
                return null;
            }
            finally { Connection.Close(); }
        }
        /// <summary>
        /// Returns the lines of one receipt. FactorId is a string sent as BigInt, and non-numeric
        /// text makes the query fail and return null.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_FactorItems(string FactorId)
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_OnlineScale_FactorItems";
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                DataTable Data = new DataTable();
                SqlDataAdapter ProduceData = new SqlDataAdapter();
                ProduceData.SelectCommand = Cmd;
                ProduceData.Fill(Data);
                return Data;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineScale_FactorItems", "", "0", "");
                return null;
            }
            finally { Connection.Close(); }
        }
        /// <summary>
        /// Looks up booth key sub-records for the ids in KeyIds. It returns a table, or null on
        /// error.
        /// </summary>
        public DataTable Pr_Select_OnlineScaley_BoothKeySub(string KeyIds)
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_OnlineScaley_BoothKeySub";
                // KeyIds is sent whole as one NVarChar value, so any splitting of several ids
                // happens inside the procedure.
                Cmd.Parameters.AddWithValue("@KeyIds", KeyIds).SqlDbType = SqlDbType.NVarChar;
                DataTable Data = new DataTable();
                SqlDataAdapter ProduceData = new SqlDataAdapter();
                ProduceData.SelectCommand = Cmd;
                ProduceData.Fill(Data);
                return Data;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineScaley_BoothKeySub", "", "0", "");
                return null;
            }
            finally { Connection.Close(); }
        }
        public string Pr_Ins_DIBAL_ReceivedFactorItems(DibalNewFactorItems Data)
        {
            string ResId = "0";

            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_DIBAL_ReceivedFactorItems";
                Cmd.Parameters.AddWithValue("@ScaleNumber", Data.ScaleNumber).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FactorNumber", Data.FactorNumber).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FactorDate", Data.FactorDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@UserName", Data.UserName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@FactorDiscount", Data.FactorDiscount).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@TotalAmount", Data.TotalAmount).SqlDbType = SqlDbType.Int;

                // Each item slot carries item number, product id, unit price, discount, count and
                // line price. A receipt with more than two items needs further calls, each with
                // its own header fields.
                Cmd.Parameters.AddWithValue("@ItemNumber1", Data.ItemNumber1).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ProductId1", Data.ProductId1).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@OnePrice1", Data.OnePrice1).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Discount1", Data.Discount1).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Count1", Data.Count1).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ProductPrice1", Data.ProductPrice1).SqlDbType = SqlDbType.Int;

                Cmd.Parameters.AddWithValue("@ItemNumber2", Data.ItemNumber2).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ProductId2", Data.ProductId2).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@OnePrice2", Data.OnePrice2).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Discount2", Data.Discount2).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@Count2", Data.Count2).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@ProductPrice2", Data.ProductPrice2).SqlDbType = SqlDbType.Int;

                // Same output pattern as the RADIN header insert: @ResId starts as an Int 0 and is
                // read after ExecuteNonQuery.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                Connection.Open();
                Cmd.ExecuteNonQuery();
                ResId = Cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (System.Exception ex)
            {
                // Scale and receipt numbers are concatenated into the log text, for example
                // "ScaleNumber=2-FactorNumber=310".
                string Temp = "ScaleNumber=" + Data.ScaleNumber + "-FactorNumber=" + Data.FactorNumber;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_DIBAL_ReceivedFactorItems", Temp, "0", "");
            }
            finally { Connection.Close(); }
            return ResId;
        }

        /// <summary>
        /// Searches Vitrina products by NameCode through the shared SqlCmd. Command_SP must run
        /// first so that the parameter lands on the command for this procedure.
        /// </summary>
        public DataTable Pr_Select_Vitrina_Products(string NameCode)
        {
            this.Command_SP("Pr_Select_Vitrina_Products");
            SqlCmd.Parameters.AddWithValue("@NameCode", NameCode).SqlDbType = SqlDbType.NVarChar;
            return this.FillMethod();
        }
        public string Pr_Ins_Vitrina_Products(string ProductId, string UserId)
        {
            this.Command_SP("Pr_Ins_Vitrina_Products");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The output value is read only after Execute returns true. When it returns false, "0"
            // comes back without touching @ResId.
            if (this.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        /// <summary>
        /// Removes a product from the Vitrina list for the given user. The result is whatever
        /// Execute returns.
        /// </summary>
        public bool Pr_Delete_Vitrina_Products(string ProductId, string UserId)
        {
            this.Command_SP("Pr_Delete_Vitrina_Products");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
        /// <summary>
        /// Updates a Vitrina product's name, price, barcode and count. All arguments are strings,
        /// and the provider converts them to the declared types when the command runs.
        /// </summary>
        public bool Pr_Update_Vitrina_Products(string ProductId, string ProductName, string Price, string Barcode, string ProductCount, string UserId)
        {
            this.Command_SP("Pr_Update_Vitrina_Products");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            // Price and ProductCount are declared Float, so text such as "12.5" is converted at
            // execution, while text that is not a number makes the command fail.
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
        /// <summary>
        /// Returns the Vitrina products whose count changed, with no parameters.
        /// </summary>
        public DataTable Pr_Select_VitrinaProducts_ChangeCount()
        {
            this.Command_SP("Pr_Select_VitrinaProducts_ChangeCount");
            return this.FillMethod();
        }
        /// <summary>
        /// Returns the Vitrina products whose information changed, with no parameters.
        /// </summary>
        public DataTable Pr_Select_VitrinaProducts_ChangeInfo()
        {
            this.Command_SP("Pr_Select_VitrinaProducts_ChangeInfo");
            return this.FillMethod();
        }

        /// <summary>
        /// Runs the product-log check with no parameters on its own connection. It returns the
        /// resulting table, or null when Fill throws.
        /// </summary>
        public DataTable Pr_Check_ProductLogs()
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Connection;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_ProductLogs";
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (System.Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_ProductLogs", "", "0", "");
                return null;
            }
            finally { Connection.Close(); }
        }
        /// <summary>
        /// Moves the kardex rows of one product into the product logs through the shared SqlCmd.
        /// </summary>
        public bool Pr_Move_ProductKardex_ToProductLogs(string ProductId)
        {
            this.Command_SP("Pr_Move_ProductKardex_ToProductLogs");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
        /// <summary>
        /// Sets the price in the product kardex on the first update of one product, through the
        /// shared SqlCmd.
        /// </summary>
        public bool Pr_SetPrice_InProductKardex_FirstUpdate(string ProductId)
        {
            this.Command_SP("Pr_SetPrice_InProductKardex_FirstUpdate");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
        /// <summary>
        /// Moves the kardex of all products into the product logs in one call. It opens its own
        /// connection before building the command and returns false on any exception.
        /// </summary>
        public bool Pr_Move_AllProductKardex_ToProductLogs()
        {
            SqlConnection Connection = new SqlConnection(this.CreateConnectionString());
            try
            {
                Connection.Open();
                SqlCommand Cmd = new SqlCommand("Pr_Move_AllProductKardex_ToProductLogs", Connection);
                Cmd.CommandType = CommandType.StoredProcedure;
                // The timeout is 900 seconds, or 15 minutes, instead of the default 30 seconds, so
                // the whole-table move can run long before the client gives up.
                Cmd.CommandTimeout = 900;
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception ex)
            {
                // The procedure name is passed as both the source and the data text, since this
                // call has no parameters worth logging.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Move_AllProductKardex_ToProductLogs", "Pr_Move_AllProductKardex_ToProductLogs", "0", "");
                return false;
            }
            finally { Connection.Close(); }
        }

        /// <summary>
        /// Inserts or updates a pair of direct products for one scale type. Both product ids are
        /// strings sent as BigInt.
        /// </summary>
        public bool Pr_InsUp_OnlineScale_DirectProducts(string ProductId1, string ProductId2, int ScaleType)
        {
            this.Command_SP("Pr_InsUp_OnlineScale_DirectProducts");
            SqlCmd.Parameters.AddWithValue("@ProductId1", ProductId1).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId2", ProductId2).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            return this.Execute();
        }
        /// <summary>
        /// Returns the direct products stored for one scale type.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_DirectProducts(int ScaleType)
        {
            this.Command_SP("Pr_Select_OnlineScale_DirectProducts");
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            return this.FillMethod();
        }

        /// <summary>
        /// Saves the chosen theme index for a user. ThemeIndex is a string sent as Int.
        /// </summary>
        public bool Pr_Ins_SoftwareTheme(string ThemeIndex, string UserId)
        {
            this.Command_SP("Pr_Ins_SoftwareTheme");
            SqlCmd.Parameters.AddWithValue("@ThemeIndex", ThemeIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
        /// <summary>
        /// Returns the stored software theme rows, with no parameters.
        /// </summary>
        public DataTable Pr_Select_SoftwareTheme()
        {
            this.Command_SP("Pr_Select_SoftwareTheme");
            return this.FillMethod();
        }

        /// <summary>
        /// Returns the KnowWays rows filtered by the integer Status. What each status value selects
        /// is decided by the procedure.
        /// </summary>
        public DataTable Pr_Select_KnowWays(int Status)
        {
            this.Command_SP("Pr_Select_KnowWays");
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            return this.FillMethod();
        }
        public string Pr_InsUp_KnowWays(string Id, string WayText, string Comment, bool Active, string UserId)
        {
            this.Command_SP("Pr_InsUp_KnowWays");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@WayText", WayText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Active", Active).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (this.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }

        /// <summary>
        /// Returns the online scale access rows for one user.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_UserAccess(string UserId)
        {
            this.Command_SP("Pr_Select_OnlineScale_UserAccess");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return this.FillMethod();
        }

        public string Pr_Ins_OnlineScale_UserAccess(string Id, string UserId, int Status, string LogUserId)
        {
            this.Command_SP("Pr_Ins_OnlineScale_UserAccess");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LogUserId", LogUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (this.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        /// <summary>
        /// Deletes an access row by Id and UserId and records LogUserId. The result is whatever
        /// Execute returns.
        /// </summary>
        public bool Pr_Delete_OnlineScale_UserAccess(string Id, string UserId, string LogUserId)
        {
            this.Command_SP("Pr_Delete_OnlineScale_UserAccess");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LogUserId", LogUserId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }

        /// <summary>
        /// Asks the procedure for the next product id of one offline scale and returns it as a
        /// string.
        /// </summary>
        public string Pr_Select_NextProductId(string OfflineScaleId)
        {
            this.Command_SP("Pr_Select_NextProductId");
            SqlCmd.Parameters.AddWithValue("@OfflineScaleId", OfflineScaleId).SqlDbType = SqlDbType.BigInt;
            DataTable dtRes = this.FillMethod();
            // A null table (failed query) and an empty table both yield "0". Otherwise the
            // NextProductId column of the first row is used, and any later rows are ignored.
            if (dtRes != null && dtRes.Rows.Count > 0)
                return dtRes.Rows[0]["NextProductId"].ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns all offline scale rows, with no parameters.
        /// </summary>
        public DataTable Pr_Select_OfflineScales()
        {
            this.Command_SP("Pr_Select_OfflineScales");
            return this.FillMethod();
        }

        public string Pr_InsUp_OfflineScales(string Id, string Title, string StartProductCode, string EndProductCode, string Comment, string UserId)
        {
            this.Command_SP("Pr_InsUp_OfflineScales");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StartProductCode", StartProductCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@EndProductCode", EndProductCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (this.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Deletes an offline scale by Id for the given user. The result is whatever Execute
        /// returns.
        /// </summary>
        public bool Pr_Delete_OfflineScales(string Id, string UserId)
        {
            this.Command_SP("Pr_Delete_OfflineScales");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return this.Execute();
        }
    }
}
