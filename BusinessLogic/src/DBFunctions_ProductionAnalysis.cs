/*
 * Wraps stored procedures and a few inline SQL statements in typed methods for production-analysis
 * rows, daily product counts, barcode formats, the menu of groups, pages, items and images, and
 * the data read by the pay forms. Most methods follow one sequence on the shared SqlCmd: call
 * Command_SP or Command_Text, add parameters with an explicit SqlDbType, then call Execute for a
 * bool or FillMethod for a DataTable. Every method that returns a string reads an output parameter
 * from SqlCmd after Execute succeeds, and returns a fixed fallback such as "0", "-1" or "-2" when
 * it does not. Three readers build their own SqlConnection and SqlCommand instead; they log any
 * exception and return null. Many ids and amounts arrive as strings and are converted to the
 * declared SQL type only when the command runs.
 */
using System;
using System.Data;

namespace BusinessLogic
{
    public partial class DBFunctions
    {
        #region ProductionAnalysis

        /// <summary>
        /// Sends a cost line for a ProductionAnalysis2 record that carries both a sub-cost, with
        /// its count and price, and a product, with its count and storage.
        /// Pr_Ins_ProductionAnalysis2_Costs below differs: it sends a person and a single price.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis2_CostProducts(string ProductionAnalysis2Id, string SubCostId, string CostCount, string CostPrice, string ProductId, string ProductCount, string Comment, string UserId, string StorageId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis2_CostProducts");
            // Id strings typed BigInt are converted to a 64-bit integer only when the command
            // runs. A non-numeric or empty string therefore fails at execution, not when the
            // parameter is added.
            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            // Counts and prices go as Float, so fractional values are kept rather than truncated
            // to whole numbers.
            SqlCmd.Parameters.AddWithValue("@CostCount", CostCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@CostPrice", CostPrice).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            // A null Comment leaves the parameter value as C# null. ADO.NET treats that as a
            // parameter that was not supplied, not as SQL NULL.
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            // The bool from Execute is returned unchanged, so false is the only failure signal
            // this method gives.
            return Execute();
        }
        /// <summary>
        /// Records a cost against a ProductionAnalysis2 record with a sub-cost, a person and one
        /// price. Here UserId comes from the caller rather than from DataAccess.Parameters.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis2_Costs(string ProductionAnalysis2Id, string SubCostId, string PersonId, string Price, string Comment, string UserId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis2_Costs");
            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis2Id", ProductionAnalysis2Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            // Price is sent as Float here, so a fractional price string converts. This matches
            // the Float price used elsewhere in this region.
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Adds a product line to a ProductionAnalysis3 record with its count, price, sub-cost and
        /// storage.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis3_Items(string ProductionAnalysis3Id, string ProductId, string ProductCount, string ProductPrice, string SubCostId, string Comment, string StorageId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis3_Items");
            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis3Id", ProductionAnalysis3Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ProductPrice", ProductPrice).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // The acting user is not an argument of this method. It is read from
            // DataAccess.Parameters.UserId at call time, so that value must already be set when
            // this runs.
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        /// <summary>
        /// Adds a cost line to a ProductionAnalysis3 record. Besides Price it sends CostCount and
        /// CostOnePrice, and any relation between the three is left to the procedure.
        /// </summary>
        public bool Pr_Ins_ProductionAnalysis3_Costs(string ProductionAnalysis3Id, string SubCostId, string PersonId, string Price, string Comment, string CostCount, string CostOnePrice, string UserId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis3_Costs");
            SqlCmd.Parameters.AddWithValue("@ProductionAnalysis3Id", ProductionAnalysis3Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CostCount", CostCount).SqlDbType = SqlDbType.Float;
            // CostOnePrice is the only value in this method typed Decimal; the other amounts are
            // Float. It therefore reaches the procedure as an exact decimal rather than a binary
            // floating-point number.
            SqlCmd.Parameters.AddWithValue("@CostOnePrice", CostOnePrice).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// The four ProductionAnalysis delete methods share one shape: the row id, the current user
        /// from DataAccess.Parameters.UserId, and the result of Execute.
        /// </summary>
        public bool Pr_Delete_ProductionAnalysis(string Id)
        {
            Command_SP("Pr_Delete_ProductionAnalysis");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public bool Pr_Delete_ProductionAnalysis2(string Id)
        {
            Command_SP("Pr_Delete_ProductionAnalysis2");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public bool Pr_Delete_ProductionAnalysis3(string Id)
        {
            Command_SP("Pr_Delete_ProductionAnalysis3");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public bool Pr_Delete_ProductionAnalysis4(string Id)
        {
            Command_SP("Pr_Delete_ProductionAnalysis4");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Returns the rows the procedure yields for one sub-cost id, passed straight through from
        /// FillMethod.
        /// </summary>
        public DataTable Pr_Select_SubCostId_Refrences(string SubCostId)
        {
            Command_SP("Pr_Select_SubCostId_Refrences");
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Same pattern as the sub-cost lookup above, keyed by InCostId instead.
        /// </summary>
        public DataTable Pr_Select_InCostId_Refrences(string InCostId)
        {
            Command_SP("Pr_Select_InCostId_Refrences");
            SqlCmd.Parameters.AddWithValue("@InCostId", InCostId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region  ProductsDailyRemainCount
        /// <summary>
        /// Every filter, ProductId included, is sent as NVarChar. The procedure receives raw text,
        /// and an empty or partial value is not rejected on this side.
        /// </summary>
        public DataTable Pr_SelectProducts_ForDailyRemainCount(string ProductId, string ProductName, string ProductGroup, string UnitText)
        {
            Command_SP("Pr_SelectProducts_ForDailyRemainCount");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UnitText", UnitText).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Sends one product id and its count. Count is Float, so a fractional quantity passes
        /// through unchanged.
        /// </summary>
        public bool Pr_Ins_DailyProdcutCount(string ProductId, string Count)
        {
            Command_SP("Pr_Ins_DailyProdcutCount");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            return Execute();
        }
        public bool Update_LimitCount_Product(string ProductId, string Count)
        {
            // Inline SQL rather than a procedure: it writes Count into the t_notify column of the
            // products row whose t_productID matches. If no row matches, the statement updates
            // nothing.
            string CmdStr = "UPDATE dbo.products SET t_notify=@Count WHERE t_productID=@ProductId";

            // Parameters are still added after Command_Text because the SQL text names @Count and
            // @ProductId. SqlClient binds them by name, so the order in which they are added does
            // not matter.
            Command_Text(CmdStr);
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return Execute();

        }
        /// <summary>
        /// IgnoreStock is a plain int sent as Int. Which values are allowed is decided by the
        /// procedure; this method does not check.
        /// </summary>
        public bool Pr_Change_Product_IgnoreStock(string ProductId, int IgnoreStock)
        {
            Command_SP("Pr_Change_Product_IgnoreStock");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IgnoreStock", IgnoreStock).SqlDbType = SqlDbType.Int;
            return Execute();
        }
        #endregion

        #region Products Formol Barcodes

        /// <summary>
        /// The procedure takes no parameters, so FillMethod runs the command exactly as Command_SP
        /// set it up.
        /// </summary>
        public DataTable Pr_Select_FormolBarcodes()
        {
            Command_SP("Pr_Select_FormolBarcodes");

            return FillMethod();
        }

        public bool Pr_Ins_FormolBarcode(string Title, string BarcodeFormat, string Status, string Date, string UserId)
        {
            Command_SP("Pr_Ins_FormolBarcode");
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BarcodeFormat", BarcodeFormat).SqlDbType = SqlDbType.NVarChar;
            // Status and Date arrive as strings and become Bit and DateTime only when the command
            // runs. They must be text that those types can be converted from.
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Deletes by id alone. Unlike most deletes in this file, no user id is sent.
        /// </summary>
        public bool Pr_Delete_FormolBarcodes(string Id)
        {
            Command_SP("Pr_Delete_FormolBarcodes");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        #endregion

        #region  Menu
        /// <summary>
        /// The defaults, UserId "0" and ShowAll true, let a caller call this without naming a user.
        /// The string "0" still converts to BigInt 0.
        /// </summary>
        public DataTable Pr_Select_MenuGroups(string UserId = "0", bool ShowAll = true)
        {
            Command_SP("Pr_Select_MenuGroups");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShowAll", ShowAll).SqlDbType = SqlDbType.Bit;

            return FillMethod();
        }
        public DataTable Pr_SelectAll_MenuGroups_WithUserName()
        {
            Command_SP("Pr_SelectAll_MenuGroups_WithUserName");
            return FillMethod();
        }

        /// <summary>
        /// Builds its own connection and command instead of using the shared SqlCmd, so this read
        /// neither uses nor changes the command state the other methods depend on.
        /// </summary>
        public DataTable Pr_Select_ToolTip_For_Products(string GroupId, string Page, string Index)
        {
            var Conn = new System.Data.SqlClient.SqlConnection(CreateConnectionString());
            var Sel = new System.Data.SqlClient.SqlCommand();
            try
            {
                Sel.Connection = Conn;
                Sel.CommandType = CommandType.StoredProcedure;
                Sel.CommandText = "Pr_Select_ToolTip_For_Products";
                Sel.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
                // Index is typed BigInt while Page is Int. Both arrive as strings and are
                // converted when the adapter runs the command.
                Sel.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.BigInt;
                Sel.Parameters.AddWithValue("@Page", Page).SqlDbType = SqlDbType.Int;

                DataTable dtFill = new DataTable();
                var daFill = new System.Data.SqlClient.SqlDataAdapter();
                daFill.SelectCommand = Sel;
                // Fill opens the connection itself when it is closed and closes it again
                // afterwards, which is why no explicit Open appears here.
                daFill.Fill(dtFill);
                return dtFill;
            }
            catch (Exception e)
            {
                // Any failure, including an id string that will not convert, is logged under this
                // method's name and becomes a null result. Callers must therefore test for null as
                // well as for an empty table.
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Select_ToolTip_For_Products", "", "0", "");
                return null;
            }
            finally
            {
                // Close runs on both the success and the failure path. On success Fill has
                // normally closed the connection already, and closing a closed SqlConnection does
                // nothing.
                Conn.Close();
            }
        }
        public string Pr_InsUp_MenuGroup(string Id, int Page, int Index, string Title, int ColorIndex, string UserId, bool GroupIsDefault, int PageGroup)
        {
            Command_SP("Pr_InsUp_MenuGroup");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Page", Page).SqlDbType = SqlDbType.Int;
            // Parameters are bound by name, so adding @PageGroup before @Index does not change
            // what the procedure receives.
            SqlCmd.Parameters.AddWithValue("@PageGroup", PageGroup).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ColorIndex", ColorIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupIsDefault", GroupIsDefault).SqlDbType = SqlDbType.Bit;
            // The output parameter is created from the literal 0, so its type is inferred as Int.
            // Its value means nothing until Execute has run the command.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";

        }
        public string Pr_SelectGroupIsDefault_MenuGroups(string Id)
        {
            Command_SP("Pr_SelectGroupIsDefault_MenuGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "-2";
        }
        public string Pr_InsUp_MenuGroupPage(string Id, string MenuGroupId, string PageIndex, string Title)
        {
            Command_SP("Pr_InsUp_MenuGroupPage");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MenuGroupId", MenuGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PageIndex", PageIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        public DataTable Pr_Select_MenuGroupPages(string MenuGroupId)
        {
            Command_SP("Pr_Select_MenuGroupPages");
            SqlCmd.Parameters.AddWithValue("@MenuGroupId", MenuGroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Also uses its own connection. The int Type is widened to BigInt, and RemainCount
        /// defaults to false, which is sent as Bit 0.
        /// </summary>
        public DataTable Pr_Select_MenuItems(int Type, string GroupId, int Page, string PersonId, bool RemainCount = false)
        {
            var Conn = new System.Data.SqlClient.SqlConnection(CreateConnectionString());
            var Sel = new System.Data.SqlClient.SqlCommand();
            try
            {
                Sel.Connection = Conn;
                Sel.CommandType = CommandType.StoredProcedure;
                Sel.CommandText = "Pr_Select_MenuItems";
                Sel.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.BigInt;
                Sel.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
                Sel.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                Sel.Parameters.AddWithValue("@Page", Page).SqlDbType = SqlDbType.Int;
                Sel.Parameters.AddWithValue("@RemainCount", RemainCount).SqlDbType = SqlDbType.Bit;

                DataTable dtFill = new DataTable();
                var daFill = new System.Data.SqlClient.SqlDataAdapter();
                daFill.SelectCommand = Sel;
                daFill.Fill(dtFill);
                return dtFill;
            }
            catch (Exception e)
            {
                // As in the tooltip reader, an error is logged under this method's name and the
                // caller receives null instead of a table.
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Select_MenuItems", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Filters by group, page and index together. Page and Index are already ints here, so only
        /// GroupId needs conversion when the command runs.
        /// </summary>
        public DataTable Pr_Select_MenuItem_Info(string GroupId, int Page, int Index)
        {
            Command_SP("Pr_Select_MenuItem_Info");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Page", Page).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        public DataTable Pr_Select_MenuGropItem_Items(string MenuGroupItemId)
        {
            Command_SP("Pr_Select_MenuGropItem_Items");
            SqlCmd.Parameters.AddWithValue("@MenuGroupItemId", MenuGroupItemId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_InsUp_MenuItem(string Id, string GroupId, string ProductId, string Title, int Page, int Index, int ColorIndex)
        {
            Command_SP("Pr_InsUp_MenuItem");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Page", Page).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ColorIndex", ColorIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";

        }
        /// <summary>
        /// All eight filters, GroupId and UserId included, go as NVarChar. The procedure receives
        /// them as text, and no numeric conversion happens on this side.
        /// </summary>
        public DataTable Pr_Select_ProductList_ForMainMenu(string GroupId,string CodeName, string Code, string Name, string Category, string Barcode, string Comment, string UserId)
        {
            Command_SP("Pr_Select_ProductList_ForMainMenu");
            SqlCmd.Parameters.AddWithValue("@GroupId",GroupId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName", CodeName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();

        }
        /// <summary>
        /// Both clear methods pass the item id and the current user from
        /// DataAccess.Parameters.UserId, each to its own procedure.
        /// </summary>
        public bool Pr_ClearMenuItem(string Id)
        {
            Command_SP("Pr_ClearMenuItem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public bool Pr_ClearMenuItem_Items(string Id)
        {
            Command_SP("Pr_ClearMenuItem_Items");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Deletes by group id and also sends the current user from DataAccess.Parameters.UserId.
        /// </summary>
        public bool Pr_Delete_MenuGroup(string GroupId)
        {
            Command_SP("Pr_Delete_MenuGroup");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Takes the user id from the caller rather than from DataAccess.Parameters. It can
        /// therefore act on a user other than the one stored there.
        /// </summary>
        public bool Pr_RemoveUserMenuGroup_Info(string UserId)
        {
            Command_SP("Pr_RemoveUserMenuGroup_Info");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }
        public string Pr_Ins_MenuItemImage(string Id, string Group, string Title, byte[] ImageData, string FileName, string FileExtention, string GroupId)
        {
            Command_SP("Pr_Ins_MenuItemImage");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Group", Group).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // The raw bytes go as SqlDbType.Image, a binary type, so the whole array travels in
            // this one parameter.
            SqlCmd.Parameters.AddWithValue("@ImageData", ImageData).SqlDbType = SqlDbType.Image;
            SqlCmd.Parameters.AddWithValue("@FileName", FileName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FileExtention", FileExtention).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";

        }
        public DataTable Pr_Select_MenuItemImages(string Id, string GroupId)
        {
            Command_SP("Pr_Select_MenuItemImages");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        /// <summary>
        /// Inline query with no parameters. The result has two columns, Title then Id, and callers
        /// can read them by those names.
        /// </summary>
        public DataTable Select_MenuItemImages_Groups()
        {
            Command_Text("SELECT Title,Id FROM dbo.GroupPictures");

            return FillMethod();
        }
        public string Pr_Delete_MenuItemImage(string Id)
        {
            Command_SP("Pr_Delete_MenuItemImage");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@RefId"].Value.ToString();
            else
                return "-1";
        }
        #endregion

        #region Calculate Factor For Pay Cash
        /// <summary>
        /// NewFactor is a string sent as BigInt, so it must be numeric text like FactorId.
        /// </summary>
        public DataTable Pr_Select_FactorInfo_ForPayForm(string FactorId, string NewFactor)
        {
            Command_SP("Pr_Select_FactorInfo_ForPayForm");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@NewFactor", NewFactor).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Reads the rows for one person id from the CC grant procedure.
        /// </summary>
        public DataTable Pr_Get_Person_CC_Grant(string PersonId)
        {
            Command_SP("Pr_Get_Person_CC_Grant");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// RunScript_Type chooses the database. The value 10 switches to
        /// Create_FoodCourt_Main_ConnectionString; any other value, for example 3, keeps
        /// CreateConnectionString.
        /// </summary>
        public DataTable Pr_Check_CC_Grant_ForPayInReceivedDocument(string PersonId, string ReceivedDocumentId, int RunScript_Type)
        {
            string Con_Str = CreateConnectionString();
            if (RunScript_Type == 10)
                Con_Str = Create_FoodCourt_Main_ConnectionString();


            // The command gets its own connection built from Con_Str, so the choice above applies
            // to this call only.
            var Conn = new System.Data.SqlClient.SqlConnection(Con_Str);
            var Sel = new System.Data.SqlClient.SqlCommand();

            try
            {
                Sel.Connection = Conn;
                Sel.CommandType = CommandType.StoredProcedure;
                Sel.CommandText = "Pr_Check_CC_Grant_ForPayInReceivedDocument";
                Sel.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                Sel.Parameters.AddWithValue("@ReceivedDocumentId", ReceivedDocumentId).SqlDbType = SqlDbType.BigInt;

                DataTable dtFill = new DataTable();
                var daFill = new System.Data.SqlClient.SqlDataAdapter();
                daFill.SelectCommand = Sel;
                daFill.Fill(dtFill);
                return dtFill;
            }
            catch (Exception e)
            {
                // Errors are logged under this method's name and turn into a null result, the same
                // as in the other private-connection readers.
                LorveVik.Application_Log.Write_To_LogFile(e.Message, "Pr_Check_CC_Grant_ForPayInReceivedDocument", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        public DataTable Pr_Select_PurchaseFactorInfo_ForPayForm(string FactorId)
        {
            Command_SP("Pr_Select_PurchaseFactorInfo_ForPayForm");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();

        }
        /// <summary>
        /// RefType is an int but is sent as BigInt, a widening that loses nothing.
        /// </summary>
        public DataTable Pr_Select_OrderFactorInfo_ForPayForm(string FactorId, int RefType)
        {
            Command_SP("Pr_Select_OrderFactorInfo_ForPayForm");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.BigInt;
            return FillMethod();

        }

        /// <summary>
        /// Takes one factor id and returns the procedure's rows through FillMethod, like the other
        /// pay-form readers in this region.
        /// </summary>
        public DataTable Pr_Select_BackSellFactorsInfo_ForPayForm(string FactorId)
        {
            Command_SP("Pr_Select_BackSellFactorsInfo_ForPayForm");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();

        }
        #endregion
    }
}
