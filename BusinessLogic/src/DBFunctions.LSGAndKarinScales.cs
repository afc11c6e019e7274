/*
 * Reads and writes scale, item, key-assignment and invoice data for two label-scale back ends over
 * SQL Server, plus a few helpers that move data into a main database. Most methods use the same
 * inherited command object. Each one sets Parameters.RunScript_Type (4 for the LSG region, 6 for
 * the Karin region, 2 in one move helper), builds SqlCmd through Command_Text or Command_SP,
 * attaches parameters, runs FillMethod or Execute, and puts RunScript_Type back to 0. Because
 * SqlCmd is shared, a method that needs a lookup first, such as Update2_LSG_Item or
 * Update_PluNumber_LSG_Item, finishes that lookup before it builds its own command. Two methods
 * open their own SqlConnection instead and log errors rather than throw.
 */
using System;
using System.Data;
using DataAccess;
using DataAccess.DataProviders;
using System.Data.SqlClient;
using System.Globalization;

namespace BusinessLogic
{
    public partial class DBFunctions: DataBase
    {
        #region LSG DataBase Functions        
        /// <summary>
        /// Works out the next free ScaleID from the current maximum. On an empty table MAX gives
        /// NULL, ISNULL turns it into -1, and adding 1 gives 0. If the maximum is 7 the result is
        /// "8". If the query returns no table or no rows, the method returns "0".
        /// </summary>
        public string Select_LSG_NextScaleId()
        {
            string Command = "SELECT ISNULL(MAX(ScaleID), -1)+1 AS NextId FROM dbo.SADR_Scale";
            // RunScript_Type is set only around Command_Text and is back to 0 before FillMethod
            // runs. Other methods in this region follow the same pattern.
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            Parameters.RunScript_Type = 0;

            // Returns the value as text, so callers get a string such as "8" and not a number.
            DataTable DT1 = FillMethod();
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "0";
            else
                return DT1.Rows[0]["NextId"].ToString();
        }
        /// <summary>
        /// Adds a scale row. Mac, StoreCode, Version, Status, LastSendItem and LastSendKey are
        /// always filled with fixed literals, so only the listed arguments vary. A null argument is
        /// stored as SQL NULL.
        /// </summary>
        public bool Insert_LSG_Scale(string ScaleID, string Port, string ItemClassCode, string Category, string DeviceName, string StoreName, string ScaleIP, string AutoSendItems, string AutoGetInvoice, string SendScaleDetail, string GetScaleDetail)
        {
            string Command = "INSERT INTO dbo.SADR_Scale(ScaleID, Port, Mac, StoreCode, ItemClassCode, Category, Version, DeviceName, StoreName, ScaleIP, Status, LastSendItem, LastSendKey, AutoSendItems, AutoGetInvoice, SendScaleDetail, GetScaleDetail) " +
                             "VALUES(@ScaleID, @Port, N'', N'0', @ItemClassCode, @Category, N'', @DeviceName, @StoreName, @ScaleIP, N'', N'0', N'0', @AutoSendItems, @AutoGetInvoice, @SendScaleDetail, @GetScaleDetail)";

            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            // Parameters are added to SqlCmd only after Command_Text has set it up, so that call
            // must come first.
            SqlCmd.Parameters.AddWithValue("@ScaleID", (object)ScaleID ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@Port", (object)Port ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@Category", (object)Category ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@DeviceName", (object)DeviceName ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@StoreName", (object)StoreName ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ScaleIP", (object)ScaleIP ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@AutoSendItems", (object)AutoSendItems ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@AutoGetInvoice", (object)AutoGetInvoice ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@SendScaleDetail", (object)SendScaleDetail ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@GetScaleDetail", (object)GetScaleDetail ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }
        /// <summary>
        /// Rewrites every editable column of the scale whose ScaleID equals OldCode. ScaleID itself
        /// can change here, because the row is found by the old value and then given the new one.
        /// </summary>
        public bool Update_LSG_Scale(string ScaleID, string Port, string ItemClassCode, string Category, string DeviceName, string StoreName, string ScaleIP, string AutoSendItems, string AutoGetInvoice, string SendScaleDetail, string GetScaleDetail, string OldCode)
        {
            string Command = "UPDATE dbo.SADR_Scale SET ScaleID=@ScaleID, Port=@Port, ItemClassCode=@ItemClassCode, Category=@Category, DeviceName=@DeviceName, StoreName=@StoreName, ScaleIP=@ScaleIP, AutoSendItems=@AutoSendItems, AutoGetInvoice=@AutoGetInvoice, SendScaleDetail=@SendScaleDetail, GetScaleDetail=@GetScaleDetail " +
                             "WHERE ScaleID=@OldCode";

            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ScaleID", (object)ScaleID ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@Port", (object)Port ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@Category", (object)Category ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@DeviceName", (object)DeviceName ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@StoreName", (object)StoreName ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ScaleIP", (object)ScaleIP ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@AutoSendItems", (object)AutoSendItems ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@AutoGetInvoice", (object)AutoGetInvoice ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@SendScaleDetail", (object)SendScaleDetail ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@GetScaleDetail", (object)GetScaleDetail ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@OldCode", (object)OldCode ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }
        /// <summary>
        /// Deletes the scale whose ScaleID matches Code. A null Code becomes SQL NULL, and "ScaleID
        /// = NULL" matches no row.
        /// </summary>
        public bool Delete_LSG_Scale(string Code)
        {
            string Command = "DELETE FROM dbo.SADR_Scale WHERE ScaleID=@Code";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@Code", (object)Code ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }
        
        /// <summary>
        /// Finds the next PLU number inside one item class, counting only positive PluNo values.
        /// With no positive PLU in the class, the result is 0+1, which is "1". With a maximum of 42
        /// it is "43". If the query returns no table or no rows, the method returns "0".
        /// </summary>
        public string Select_LSG_NextProdcutPluNumber(string ItemClassCode)
        {
            string Command = "SELECT (ISNULL(MAX(PluNo), 0)+1) AS NextPluNumber FROM dbo.SADR_Item WHERE ItemClassCode=@ItemClassCode  AND PluNo>0";

            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            Parameters.RunScript_Type = 0;

            DataTable DT1 = FillMethod();
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "0";
            else
                return DT1.Rows[0]["NextPluNumber"].ToString();
        }
        /// <summary>
        /// Re-activates an item by clearing DeleteFlag and gives it a PLU number and item class.
        /// When AutoPluNo is true, the PluNo argument is ignored and replaced by the next free
        /// number for ItemClassCode.
        /// </summary>
        public bool Update2_LSG_Item(string ProductId, string PluNo, string ItemClassCode, bool AutoPluNo)
        {
            // This lookup has to finish before Command_Text below, because it builds and runs its
            // own command on the same shared SqlCmd.
            if (AutoPluNo)
                PluNo = Select_LSG_NextProdcutPluNumber(ItemClassCode);

            string Command = "UPDATE dbo.SADR_Item SET DeleteFlag=0, PluNo=@PluNo, ItemClassCode=@ItemClassCode WHERE ID=@ProductId";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@PluNo", (object)PluNo ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ProductId", (object)ProductId ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }

        /// <summary>
        /// Returns every SADR_Item row in the class that already carries the given PLU.
        /// Update_PluNumber_LSG_Item uses an empty result to mean the number is free.
        /// </summary>
        public DataTable Check_LSG_PluNumberInBooth(string ItemClassCode, string PluNumber)
        {
            string Command = "SELECT * FROM dbo.SADR_Item WHERE ItemClassCode=@ItemClassCode AND PluNo=@PluNumber";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@PluNumber", (object)PluNumber ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }
        /// <summary>
        /// Changes one item's PLU number after checking that the number is unused in the class. It
        /// returns -1 if the check failed or found any row, 1 if the update ran, and 0 if Execute
        /// reported failure.
        /// </summary>
        public int Update_PluNumber_LSG_Item(string ItemClassCode, string Id, string PluNo)
        {
            DataTable DT1 = Check_LSG_PluNumberInBooth(ItemClassCode, PluNo);
            // The check does not exclude the item being edited. Setting an item to the PLU it
            // already has therefore also returns -1.
            if ((DT1 == null) || (DT1.Rows.Count > 0))
                return -1;

            string Command = "UPDATE dbo.SADR_Item SET PluNo=@PluNo WHERE ID=@Id";

            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@PluNo", (object)PluNo ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@Id", (object)Id ?? DBNull.Value);
            Parameters.RunScript_Type = 0;

            if (Execute())
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Calls a stored procedure with the product id typed as BigInt and a point in time.
        /// RunScript_Type is not changed here, so whatever value it currently holds is used.
        /// </summary>
        public DataTable Fn_GetLast_CountPrice_Product_Logs(string ProductId, DateTime getTimeProduct)
        {
            Command_SP("Pr_Select_CountProDuct_With_Time");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductDate", getTimeProduct).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Lists key assignments for one item class, with class and product names looked up and
        /// filtered by a search text. PageNo is returned as stored value + 1, so stored page 0
        /// shows as page 1. Delete_LSG_Key relies on that by subtracting 1 again.
        /// </summary>
        public DataTable Select_LSG_Keys(string GroupId, string FaSerach, string ArSearch, string ProductGroup)
        {
            string Command = "";
            // With ProductGroup "1", the product name is looked up only among items of the same
            // class (@GroupId). Otherwise it comes from any SADR_Item row with that PluNo, and
            // TOP(1) has no ORDER BY to choose among several.
            if (ProductGroup == "1")
            {
                Command = "SELECT *\r\n" +
                          "FROM\r\n" +
                          "(\r\n" +
                          "SELECT ItemClassCode, (PageNo+1) AS PageNo, KeyNo, PluNo,\r\n" +
                          "    ISNULL((SELECT TOP(1)ItemClassName FROM dbo.SADR_ItemClass WHERE dbo.SADR_ItemClass.ItemClassCode=dbo.SADR_KeyAssignment.ItemClassCode), N'') AS GroupName,\r\n" +
                          "    ISNULL((SELECT TOP(1)PluName FROM dbo.SADR_Item WHERE dbo.SADR_Item.PluNo=dbo.SADR_KeyAssignment.PluNo AND ItemClassCode=@GroupId), N'') AS ProductName\r\n" +
                          "FROM dbo.SADR_KeyAssignment\r\n" +
                          "WHERE dbo.SADR_KeyAssignment.ItemClassCode=@GroupId\r\n" +
                          ") tblFinal\r\n" +
                          "WHERE (CONVERT(NVARCHAR(10), tblFinal.PluNo) LIKE N'%'+@FaSearch+'%') OR (tblFinal.ProductName LIKE N'%'+@FaSearch+'%' OR tblFinal.ProductName LIKE N'%'+@ArSearch+'%')\r\n" +
                          "ORDER BY tblFinal.PageNo, tblFinal.KeyNo";
            }
            else
            {
                // The WHERE below keeps a row if the search text appears in the PLU number or in
                // the product name. Null searches are sent as "", which makes the pattern '%%'.
                // Because ProductName is never NULL after ISNULL, an empty search returns every
                // assignment in the class.
                Command = "SELECT *\r\n" +
                          "FROM\r\n" +
                          "(\r\n" +
                          "SELECT ItemClassCode, (PageNo+1) AS PageNo, KeyNo, PluNo,\r\n" +
                          "    ISNULL((SELECT TOP(1)ItemClassName FROM dbo.SADR_ItemClass WHERE dbo.SADR_ItemClass.ItemClassCode=dbo.SADR_KeyAssignment.ItemClassCode), N'') AS GroupName,\r\n" +
                          "    ISNULL((SELECT TOP(1)PluName FROM dbo.SADR_Item WHERE dbo.SADR_Item.PluNo=dbo.SADR_KeyAssignment.PluNo), N'') AS ProductName\r\n" +
                          "FROM dbo.SADR_KeyAssignment\r\n" +
                          "WHERE dbo.SADR_KeyAssignment.ItemClassCode=@GroupId\r\n" +
                          ") tblFinal\r\n" +
                          "WHERE (CONVERT(NVARCHAR(10), tblFinal.PluNo) LIKE N'%'+@FaSearch+'%') OR (tblFinal.ProductName LIKE N'%'+@FaSearch+'%' OR tblFinal.ProductName LIKE N'%'+@ArSearch+'%')\r\n" +
                          "ORDER BY tblFinal.PageNo, tblFinal.KeyNo";
            }
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@GroupId", (object)GroupId ?? DBNull.Value);
            // These are passed as strings and not DBNull. A NULL in the LIKE concatenation would
            // make every comparison unknown and return no rows.
            SqlCmd.Parameters.AddWithValue("@FaSearch", FaSerach ?? "");
            SqlCmd.Parameters.AddWithValue("@ArSearch", ArSearch ?? "");
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }
        /// <summary>
        /// Lists active items (DeleteFlag=0) that can still be put on a key of the given class.
        /// Items whose PluNo is already assigned in that class are left out. Column aliases such as
        /// t_productID and t_IncTax_s, together with the constant columns t_stock and WithDiscount
        /// set to 0, shape the result for the caller. PluUnit 1 and 2 map to text labels in
        /// UnitText, and any other unit gives NULL.
        /// </summary>
        public DataTable Select_LSG_ProductForKeys(string ItemClassCode, string Search, string Search2, string GroupName, string ProductGroup)
        {
            string Command = "SELECT PluNo AS t_productID, PluName AS t_product, (CASE PluUnit WHEN 1 THEN N'وزنی' WHEN 2 THEN N'تعدادی' END) AS UnitText, Text1 AS t_category, UnitPrice AS t_IncTax_s, 0 AS t_stock, 0 AS WithDiscount, PluUnit AS Unit\r\n" +
                             "                                    FROM dbo.SADR_Item\r\n" +
                             "                                    WHERE DeleteFlag=0 AND (PluName LIKE N'%'+@Search+'%' OR PluName LIKE N'%'+@Search2+'%' OR CONVERT(NVARCHAR(10), PluNo) LIKE N'%'+@Search+'%')\r\n" +
                             "                                        AND Text1 LIKE N'%'+@GroupName+'%'\r\n" +
                             "\t                                    AND PluNo NOT IN (SELECT PluNo FROM dbo.SADR_KeyAssignment WHERE ItemClassCode=@ItemClassCode)";
            // Only with ProductGroup "1" is the list also limited to items of the same class.
            // Otherwise items from any class qualify, and only their key assignments in this class
            // are checked.
            if(ProductGroup == "1")
                Command += " AND ItemClassCode=@ItemClassCode";
            Command += " ORDER BY PluNo";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@Search", Search ?? "");
            SqlCmd.Parameters.AddWithValue("@Search2", Search2 ?? "");
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName ?? "");
            // ItemClassCode falls back to "" and not DBNull here. A null class therefore compares
            // against an empty string in both the NOT IN subquery and the optional filter.
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode ?? "");
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }
        /// <summary>
        /// Returns the next key number on a page of a class. An empty page gives 0+1, which is "1",
        /// and a page whose highest key is 12 gives "13". PageNumber is compared with the stored
        /// PageNo directly, with no +1 or -1 adjustment.
        /// </summary>
        public string Select_LSG_NextKeyNumber(string ItemClassCode, string PageNumber)
        {
            string Command = "SELECT (ISNULL(MAX(KeyNo), 0)+1) AS NextKey FROM dbo.SADR_KeyAssignment WHERE ItemClassCode=@ItemClassCode AND PageNo=@PageNumber";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@PageNumber", (object)PageNumber ?? DBNull.Value);
            Parameters.RunScript_Type = 0;

            DataTable DT1 = FillMethod();
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "1";
            else
                return DT1.Rows[0]["NextKey"].ToString();
        }

        /// <summary>
        /// Returns true when the class, page and key combination is already assigned. A failed
        /// query, which gives a null table, also reads as false, the same as "not taken".
        /// </summary>
        public bool Check_LSG_ExistsKey(string ItemClassCode, string PageNumber, string KeyNumber)
        {
            string Command = "SELECT ItemClassCode FROM dbo.SADR_KeyAssignment WHERE ItemClassCode=@ItemClassCode AND PageNo=@PageNumber AND KeyNo=@KeyNumber";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@PageNumber", (object)PageNumber ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@KeyNumber", (object)KeyNumber ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            DataTable DT1 = FillMethod();
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Inserts a key assignment with TimeStamp set to NULL. PageNumber goes in as given, so the
        /// caller supplies the stored page value. A null ItemClassCode is stored as "" and not
        /// NULL.
        /// </summary>
        public bool Insert_LSG_Key(string ItemClassCode, string PageNumber, string KeyNumber, string PluNumber)
        {
            string Command = "INSERT INTO dbo.SADR_KeyAssignment(ItemClassCode, PageNo, KeyNo, PluNo, TimeStamp) VALUES(@ItemClassCode, @PageNumber, @KeyNumber, @PluNumber, NULL)";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode ?? "");
            SqlCmd.Parameters.AddWithValue("@PageNumber", (object)PageNumber ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@KeyNumber", (object)KeyNumber ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@PluNumber", (object)PluNumber ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }
        /// <summary>
        /// Deletes one key assignment. The page arrives in the 1-based form that Select_LSG_Keys
        /// shows and is converted back to the stored value, so page "3" deletes PageNo 2.
        /// </summary>
        public bool Delete_LSG_Key(string ItemClassCode, string PageNumber, string KeyNumber)
        {
            // Convert.ToInt32 throws on text that is not numeric. A null string converts to 0, so
            // the page becomes "-1".
            PageNumber = (Convert.ToInt32(PageNumber) - 1).ToString();

            string Command = "DELETE FROM dbo.SADR_KeyAssignment WHERE ItemClassCode=@ItemClassCode AND PageNo=@PageNumber AND KeyNo=@KeyNumber";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", (object)ItemClassCode ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@PageNumber", PageNumber);
            SqlCmd.Parameters.AddWithValue("@KeyNumber", (object)KeyNumber ?? DBNull.Value);
            Parameters.RunScript_Type = 0;
            return Execute();
        }

        public string Get_ProductIds_OfBooth(string GroupId)
        {
            string Command = "DECLARE @Res NVARCHAR(MAX)\r\n\r\n" +
                             "SELECT @Res = COALESCE(@Res + '-', '') +  CONVERT(NVARCHAR(100),ItemCode)\r\n" +
                             "FROM dbo.SADR_Item\r\n" +
                             "WHERE ItemClassCode=@GroupId\r\n" +
                             "ORDER BY ItemCode\r\n\r\n" +
                             "SELECT @Res AS Result";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId ?? "");
            Parameters.RunScript_Type = 0;
            DataTable DT1 = FillMethod();
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "";
            else
                return DT1.Rows[0]["Result"].ToString();
        }

        /// <summary>
        /// Returns invoice detail rows from one of two stored procedures: Type "1" picks the
        /// ProductBooths variant, and any other value, null included, picks the plain one. Here
        /// RunScript_Type stays at 4 until FillMethod has run.
        /// </summary>
        public DataTable Pr_Select_LSG_FactorDetail(DateTime FromDate, string ScaleNumber, string Barcode, string Type)
        {
            Parameters.RunScript_Type = 4;
            if (Type != "1")
                Command_SP("Pr_Select_LSG_FactorDetail");
            else
                Command_SP("Pr_Select_LSG_FactorDetail_ProductBooths");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            // ScaleNumber arrives as a string but is typed Int. Its text is converted when the
            // command runs, so text that is not numeric fails at that point and not here.
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Looks up a scale's group name through Select_LSG_Scales, which takes a filter fragment.
        /// The number is first parsed as an invariant-culture long so that only digits are joined
        /// into that fragment. For example, "12" gives " ScaleID=12", while "12a" or null returns
        /// "" with no query.
        /// </summary>
        public string Get_Scale_GroupName(string ScaleNumber)
        {
            long ScaleId;
            if (!long.TryParse(ScaleNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out ScaleId))
                return "";
            DataTable DT1 = Select_LSG_Scales(" ScaleID=" + ScaleId.ToString(CultureInfo.InvariantCulture));
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "";
            else
                return DT1.Rows[0]["GroupName"].ToString();
        }

        /// <summary>
        /// Runs the item-deletion procedure for the given date. RunScript_Type is reset only after
        /// Execute has returned.
        /// </summary>
        public bool Pr_Delete_LSG_FactorItems(DateTime Date)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_Delete_LSG_FactorItems");
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }

        /// <summary>
        /// Returns LSG invoices between the two dates through a stored procedure, with
        /// RunScript_Type 4 kept through the fill.
        /// </summary>
        public DataTable Pr_Select_LSG_Factors(DateTime FromDate, DateTime ToDate)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_Select_LSG_Factors");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Same Type switch as Pr_Select_LSG_FactorDetail: "1" uses the ProductBooths procedure.
        /// Scale and invoice numbers are sent as BigInt from their string form.
        /// </summary>
        public DataTable Pr_Select_LSG_FactorItems(DateTime FromDate, string ScaleNumber, string FactorNumber, string Type)
        {
            Parameters.RunScript_Type = 4;
            if (Type != "1")
                Command_SP("Pr_Select_LSG_FactorItems");
            else
                Command_SP("Pr_Select_LSG_FactorItems_ProductBooths");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Passes every product filter field to the stored procedure as typed parameters and
        /// returns its result table. The numeric fields ItemClassCode and PluUnit are typed Int.
        /// </summary>
        public DataTable Pr_SadrScale_Select_Products(int ItemClassCode, string ItemClassName, string PluNo, string ItemCode, string PluName, string Text1, int PluUnit)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_SadrScale_Select_Products");
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemClassName", ItemClassName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluNo", PluNo).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemCode", ItemCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluName", PluName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Text1", Text1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluUnit", PluUnit).SqlDbType = SqlDbType.Int;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }
        /// <summary>
        /// Deletes an item through a stored procedure by id, typed Int, and by code.
        /// </summary>
        public bool Pr_LSG_Delete_Item(string ItemId, string ItemCode)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_LSG_Delete_Item");
            SqlCmd.Parameters.AddWithValue("@ItemId", ItemId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemCode", ItemCode).SqlDbType = SqlDbType.NVarChar;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }
        /// <summary>
        /// Runs a stored procedure on a separate connection built by
        /// CreateOnlineScaleConnectionString(1) and not on the shared SqlCmd. SqlDataAdapter.Fill
        /// opens and closes a closed connection on its own, so no explicit Open is needed. Any
        /// exception is logged and turns into a null return, so callers must check for null.
        /// </summary>
        public DataTable Pr_LSG_Select_Top1_Sales()
        {
            SqlConnection SQLCon = new SqlConnection(CreateOnlineScaleConnectionString(1));
            SqlCommand SQLCom = new SqlCommand();
            try
            {
                SQLCom.Connection = SQLCon;
                SQLCom.CommandType = CommandType.StoredProcedure;
                SQLCom.CommandText = "Pr_LSG_Select_Top1_Sales";

                DataTable DT1 = new DataTable();
                SqlDataAdapter SQLDA = new SqlDataAdapter();
                SQLDA.SelectCommand = SQLCom;
                SQLDA.Fill(DT1);
                return DT1;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_LSG_Select_Top1_Sales", "", "0", "");
                return null;
            }
            finally
            {
                // Close in finally releases the connection on both the success path and the error
                // path.
                SQLCon.Close();
            }
        }
        /// <summary>
        /// Inserts or updates an LSG product through a stored procedure. PluNo, PluUnit and
        /// UnitPrice arrive as strings but are typed Int, so values that are not numeric, or prices
        /// beyond the Int range, fail when Execute runs.
        /// </summary>
        public bool Pr_InsUp_LG_Products(string ItemClassCode, string PluNo, string PluUnit, string UnitPrice, string ItemCode, string IndexBarcode, string PluName, string Text1, int AutoSendProduct)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_InsUp_LG_Products");
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluNo", PluNo).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PluUnit", PluUnit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UnitPrice", UnitPrice).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemCode", ItemCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IndexBarcode", IndexBarcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluName", PluName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Text1", Text1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AutoSendProduct", AutoSendProduct).SqlDbType = SqlDbType.Int;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }
        /// <summary>
        /// Same fields as Pr_InsUp_LG_Products but without AutoSendProduct, sent to the procedure
        /// that adds a product to a booth.
        /// </summary>
        public bool Pr_LG_AddProductToBooth(string ItemClassCode, string PluNo, string PluUnit, string UnitPrice, string ItemCode, string IndexBarcode, string PluName, string Text1)
        {
            Parameters.RunScript_Type = 4;
            Command_SP("Pr_LG_AddProductToBooth");
            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluNo", PluNo).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PluUnit", PluUnit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UnitPrice", UnitPrice).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemCode", ItemCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IndexBarcode", IndexBarcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluName", PluName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Text1", Text1).SqlDbType = SqlDbType.NVarChar;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }

        /// <summary>
        /// Checks sys.objects for an object of the given name and SQL Server type code, such as "U"
        /// for a table or "P" for a procedure. A failed query reads as "does not exist".
        /// </summary>
        public bool Check_LSG_Exists_Item(string ItemName, string ItemType)
        {
            string Command = "SELECT object_id FROM sys.objects WHERE name=@ItemName AND type=@ItemType";
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ItemName", ItemName ?? "");
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType ?? "");
            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            if ((DT == null) || (DT.Rows.Count == 0))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Runs the given text as a command with no parameters. Create_LSG_DB_Items uses it for
        /// create and alter scripts.
        /// </summary>
        public bool Run_LSG_DB_Scripts(string Command)
        {
            Parameters.RunScript_Type = 4;
            Command_Text(Command);
            Parameters.RunScript_Type = 0;
            return Execute();
        }
        /// <summary>
        /// Makes a database object exist in its expected form. If it is missing, CreateCommand
        /// runs. If it exists and AlterCommand is not empty, AlterCommand runs. If it exists and
        /// there is no alter script, the method returns true and does nothing. If the existence
        /// check itself fails, it is treated as missing and the create script runs.
        /// </summary>
        public bool Create_LSG_DB_Items(string CreateCommand, string AlterCommand, string ItemName, string ItemType)
        {
            if (Check_LSG_Exists_Item(ItemName, ItemType) == false)
                return Run_LSG_DB_Scripts(CreateCommand);
            else
            {
                if (string.IsNullOrEmpty(AlterCommand) == false)
                    return Run_LSG_DB_Scripts(AlterCommand);
                else
                    return true;
            }
        }
        #endregion

        #region Karin DataBase Functions    

        /// <summary>
        /// Leaves RunScript_Type unchanged, so the procedure runs under whatever value is current,
        /// normally 0 after the other methods reset it.
        /// </summary>
        public DataTable Pr_Select_OnlineScaleFactors_ForSellFactor()
        {
            Command_SP("Pr_Select_OnlineScaleFactors_ForSellFactor");
            return FillMethod();
        }

        #region Products
        public string Karin_Pr_InsUp_Product(string Code, string Name, string Category, string BarCode, string Unit, string Price)
        {
            string Return = "0";
            Parameters.RunScript_Type = 6;
            Command_SP("Pr_InsUp_Product");
            SqlCmd.Parameters.AddWithValue("@ProductId", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UnitPrice", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Barcode", BarCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PluUnit", Unit).SqlDbType = SqlDbType.Int;
            // AddWithValue(…, 0) gives the output parameter an int type, and its value is read
            // back after Execute. If the procedure leaves it NULL, DBNull.ToString() returns "".
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                Return = SqlCmd.Parameters["@ResId"].Value.ToString();

            Parameters.RunScript_Type = 0;
            return Return;
        }
        #endregion

        #region Factors

        /// <summary>
        /// Reads Karin invoice items for a scale and invoice number under RunScript_Type 6, with
        /// both numbers sent as BigInt from their string form.
        /// </summary>
        public DataTable Pr_Select_Karin_FactorItems(DateTime FromDate, string ScaleNumber, string FactorNumber)
        {
            Parameters.RunScript_Type = 6;
            Command_SP("Pr_Select_Karin_FactorItems");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            // ScaleType is fixed at 2 for these reads, as it is for the delete below.
            SqlCmd.Parameters.AddWithValue("@ScaleType", 2).SqlDbType = SqlDbType.Int;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Finds the title of the group that a scale number belongs to, limited to groups of the
        /// given ScaleType. Both no match and a failed query give "".
        /// </summary>
        public string Get_Karin_GroupNameByScaleId(string ScaleNumber, int ScaleType)
        {
            string Command = "SELECT Title AS GroupName FROM dbo.Scales INNER JOIN dbo.Groups ON dbo.Groups.Id = dbo.Scales.GroupId WHERE dbo.Scales.Number=@ScaleNumber AND dbo.Groups.ScaleType=@ScaleType";
            Parameters.RunScript_Type = 6;
            Command_Text(Command);
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", (object)ScaleNumber ?? DBNull.Value);
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            DataTable DT1 = FillMethod();
            Parameters.RunScript_Type = 0;
            if ((DT1 == null) || (DT1.Rows.Count == 0))
                return "";
            else
                return DT1.Rows[0]["GroupName"].ToString();
        }

        /// <summary>
        /// Clears Karin invoices older than BeforDate.
        /// </summary>
        public bool Pr_Delete_Karin_Factors(DateTime BeforDate)
        {
            Parameters.RunScript_Type = 6;
            // This shares the LSG procedure name but runs with RunScript_Type 6, with ScaleType 2
            // and rows dated before BeforDate.
            Command_SP("Pr_Delete_LSG_Factors");
            SqlCmd.Parameters.AddWithValue("@BeforDate", BeforDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleType", 2).SqlDbType = SqlDbType.Int;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }
        /// <summary>
        /// Returns invoices between two dates for ScaleType 2 under RunScript_Type 6.
        /// </summary>
        public DataTable Pr_Select_Karin_ScaleType_Factors(DateTime FromDate, DateTime ToDate)
        {
            Parameters.RunScript_Type = 6;
            Command_SP("Pr_Select_ScaleType_Factors");
            SqlCmd.Parameters.AddWithValue("@ScaleType", 2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            DataTable DT = FillMethod();
            Parameters.RunScript_Type = 0;
            return DT;
        }
        #endregion

        #endregion



        /// <summary>
        /// Sends a run type and serial to the key procedure under RunScript_Type 6. Both values are
        /// typed NVarChar.
        /// </summary>
        public bool Pr_InsUp_Key_Karin(string RunType, string Serial)
        {
            Parameters.RunScript_Type = 6;
            Command_SP("Pr_InsUp_Key");
            SqlCmd.Parameters.AddWithValue("@RunType", RunType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
            bool Result = Execute();
            Parameters.RunScript_Type = 0;
            return Result;
        }



        /// <summary>
        /// Hands off to the inherited Check_Connect_Main_Database and returns its result unchanged.
        /// </summary>
        public bool Check_Connect_Main_DB()
        {
            return Check_Connect_Main_Database();
        }

        /// <summary>
        /// Reads received-document items for a date range. Like the other read at the top of the
        /// Karin region, it leaves RunScript_Type as it is.
        /// </summary>
        public DataTable Pr_Select_ReceivedDocumentItems_ForMove(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_ReceivedDocumentItems_ForMove");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Writes one user group into the main database on its own connection from
        /// CreateMainDBConnectionString, apart from the shared SqlCmd. ExecuteNonQuery needs an
        /// open connection, so Open is called explicitly, unlike the adapter-based read above. It
        /// returns true only when the procedure ran without throwing. Exceptions are logged and
        /// give false.
        /// </summary>
        public bool Pr_InsUp_UserGroup_ForMove(DP_BaseInfo1_ForMove DP_Data)
        {
            bool Result = false;
            SqlConnection SQLCon = new SqlConnection(CreateMainDBConnectionString());
            SqlCommand SQLCom = new SqlCommand();
            try
            {
                SQLCom.Connection = SQLCon;
                SQLCom.CommandType = CommandType.StoredProcedure;
                SQLCom.CommandText = "Pr_InsUp_UserGroup_ForMove";
                SQLCom.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType = SqlDbType.BigInt;
                SQLCom.Parameters.AddWithValue("@Title", DP_Data.Title).SqlDbType = SqlDbType.NVarChar;
                SQLCom.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
                SQLCon.Open();
                SQLCom.ExecuteNonQuery();
                Result = true;
            }
            catch (Exception ex)
            {
                Result = false;
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_UserGroup_ForMove", "", "0", "");
            }
            finally
            {
                SQLCon.Close();
            }

            return Result;
        }

        /// <summary>
        /// Sends an access-level XML document as one NVarChar parameter. RunScript_Type 2 is used
        /// only while the command is built and is reset before Execute runs.
        /// </summary>
        public bool Pr_InsUp_AccessLevel_ForMove(string xml)
        {
            Parameters.RunScript_Type = 2;
            Command_SP("Pr_InsUp_AccessLevel_ForMove");
            SqlCmd.Parameters.AddWithValue("@Access", xml).SqlDbType = SqlDbType.NVarChar;
            Parameters.RunScript_Type = 0;
            if (Execute())
                return true;
            else
                return false;
        }
    }
}
