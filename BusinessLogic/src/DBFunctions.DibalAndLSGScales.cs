/*
 * Database access for two sets of scale tables: the ones marked Dibal (items, groups of up to 30
 * scale slots, group key-to-product maps, scales, vendors, sales rows) and the ones marked LSG
 * (item classes and scales). Most methods build SQL text, set the shared Parameters.RunScript_Type
 * (1 for Dibal, 4 for LSG), load the shared SqlCmd through Command_Text or Command_SP, add any
 * bound parameters, and run it with Execute, FillMethod, Run_Query or Run_NoOut_Query.
 * RunScript_Type is put back to 0 afterwards, so later calls on this object start from 0. A few
 * methods open their own SqlConnection from CreateOnlineScaleConnectionString and leave SqlCmd and
 * RunScript_Type alone, which lets other methods call them between steps. Group membership is kept
 * in the columns Scale1 to Scale30 of dbo.Groups, and several methods copy it into the per-scale
 * columns of dbo.UnsentTable.
 */
using DataAccess;
using LorveVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Dibal

        #region ScaleFactor

        /// <summary>
        /// Runs the stored procedure Pr_Select_DibalScaleFactors for the given date range and
        /// returns its rows. Exceptions are logged and give null, so callers must tell null (error)
        /// apart from an empty table (no rows).
        /// </summary>
        public DataTable Pr_Select_DibalScaleFactors(DateTime FromDate, DateTime ToDate)
        {
            // This method uses its own connection and command, not the shared SqlCmd, so it leaves
            // Parameters.RunScript_Type and any pending shared command untouched.
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_DibalScaleFactors";

                // The SqlDbType is set explicitly on each parameter, so both bounds are sent as
                // DateTime.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                DataTable dtbl = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again when
                // it is done, which is why there is no Conn.Open here.
                adapter.Fill(dtbl);

                return dtbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DibalScaleFactors", string.Empty, "0", string.Empty);
                return null;
            }
            finally
            {
                // Close runs on both the success path and the error path. It is harmless if Fill
                // has already closed the connection.
                Conn.Close();
            }
        }

        #endregion

        #region Item

        #region Items

        /// <summary>
        /// Inserts one row into dbo.Items and returns whether Execute succeeded. Code, Type, Price,
        /// ItemCode and AlterPrice go into the SQL text as bare literals, so each must already be a
        /// valid SQL number. Name1 and BarCode are bound as NVarChar parameters.
        /// </summary>
        public bool Insert_IntoDibalItems(string Code, string Name1, string Name2, string BarCode,
                                            string Type, string Price, string ItemCode, string AlterPrice)
        {
            string strQueru = "INSERT INTO dbo.Items(Code, Name1, BarCode, Type, Price, ItemCode, AlterPrice)\r\n                                  VALUES(" + Code + ", @Name1, @BarCode, " + Type + ", " + Price + ", " + ItemCode + ", " + AlterPrice + ")";
            // Type 1 is set before Command_Text and restored to 0 after Execute, the same bracket
            // every Dibal method in this file uses.
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            // Parameters are added to SqlCmd after Command_Text has loaded the text. A null name
            // or barcode is stored as an empty string rather than DBNull.
            SqlCmd.Parameters.AddWithValue("@Name1", Name1 ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BarCode", BarCode ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        /// <summary>
        /// Updates the dbo.Items row with the given Code. The same literal and parameter rules as
        /// the insert apply. If no row has that Code, nothing changes, and the result still
        /// reflects only whether Execute succeeded.
        /// </summary>
        public bool Update_DibalItems(string Code, string Name1, string Name2, string BarCode,
                                            string Type, string Price, string ItemCode, string AlterPrice)
        {
            string strQueru = "UPDATE dbo.Items SET Name1=@Name1, BarCode=@BarCode, Type=" + Type + ", Price=" + Price + ", ItemCode=" + ItemCode + ", AlterPrice=" + AlterPrice + " WHERE Code=" + Code;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@Name1", Name1 ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BarCode", BarCode ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        /// <summary>
        /// Sets the Sect number and Name1 of one item. ProductName is bound and Code is spliced in
        /// as a literal.
        /// </summary>
        public bool Update_ItemSect(string Code, int Sect, string ProductName)
        {
            string strQueru = "UPDATE dbo.Items SET Sect=" + Sect.ToString() + ", Name1=@ProductName WHERE Code=" + Code;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        /// <summary>
        /// Deletes the item with the given Code. The return value is Execute's success flag, not a
        /// count of deleted rows.
        /// </summary>
        public bool Delete_Item_FromDibal(string Code)
        {
            string strQueru = "DELETE FROM dbo.Items WHERE Code=" + Code;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        /// <summary>
        /// Returns all of dbo.Items, optionally narrowed by Where. Where is appended after a single
        /// space and is not prefixed with WHERE, so the caller must include the keyword, for
        /// example " WHERE Code=5".
        /// </summary>
        public DataTable Select_Debal_AllProductInfo(string Where)
        {
            string strQueru = "SELECT * FROM dbo.Items";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " " + Where;
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            return Dtbl;
        }

        #endregion

        #region Group

        /// <summary>
        /// Finds the GroupName of the first dbo.Groups row that holds DeviceNumber in any of its 30
        /// scale slots. It returns "" when no group matches and null when the query throws.
        /// </summary>
        public string Get_Dibal_BoothNameByScaleNumber(string DeviceNumber)
        {
            string strQueru = "SELECT TOP(1)ISNULL(GroupName, '') AS GroupName FROM dbo.Groups WHERE ";
            // Builds the filter "Scale1=@DeviceNumber OR Scale2=@DeviceNumber OR ...
            // Scale30=@DeviceNumber". Only the last slot omits the trailing OR, so the clause ends
            // cleanly.
            for (int i = 1; i <= 30; i++)
                if (i < 30)
                    strQueru += "Scale" + i.ToString() + "=@DeviceNumber OR ";
                else if (i == 30)
                    strQueru += "Scale" + i.ToString() + "=@DeviceNumber";

            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strQueru;
                // The single parameter is referenced by all 30 comparisons, so one value is
                // checked against every slot.
                cmd.Parameters.AddWithValue("@DeviceNumber", DeviceNumber);

                DataTable dtbl = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(dtbl);

                // No matching group yields an empty string. ISNULL in the query also turns a NULL
                // GroupName into "".
                if (dtbl == null || dtbl.Rows.Count == 0)
                    return "";

                return dtbl.Rows[0]["GroupName"].ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Get_Dibal_BoothNameByScaleNumber", string.Empty, "0", string.Empty);
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Returns dbo.Groups rows through a private connection. Where is appended raw and must
        /// carry its own WHERE keyword; callers pass strings such as " Where GroupNo=3". Errors are
        /// logged and return null.
        /// </summary>
        public DataTable Select_Dibal_Groups(string Where)
        {
            string strQueru = "SELECT * FROM dbo.Groups";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " " + Where;
            // Using a separate connection instead of the shared SqlCmd means the insert, update,
            // delete and scale methods can call this as a lookup without disturbing the shared
            // command.
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strQueru;

                DataTable dtbl = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(dtbl);

                return dtbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Select_Dibal_Groups", string.Empty, "0", string.Empty);
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Adds a Dibal group unless one with the same GroupNo exists. Result codes are "0" for a
        /// duplicate number, "1" for an insert that succeeded and "-1" for an insert that failed.
        /// </summary>
        public string Insert_Dibal_Group(string GroupName, string GroupNo, string Description)
        {
            string ResultCode = "-1";

            // A null lookup result from a query error counts as "no duplicate", so the insert is
            // still attempted.
            DataTable Dtbl = Select_Dibal_Groups(" Where GroupNo=" + GroupNo);
            if (Dtbl != null && Dtbl.Rows.Count > 0)
            {
                return "0";
            }
            else
            {
                string strQueru = "INSERT INTO dbo.Groups(GroupName, GroupNo, Description) VALUES(@GroupName, " + GroupNo + ", @Description)";
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                SqlCmd.Parameters.AddWithValue("@GroupName", GroupName ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Description", Description ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
                if (Execute())
                    ResultCode = "1";
                Parameters.RunScript_Type = 0;
                return ResultCode;
            }
        }

        /// <summary>
        /// Updates a group identified by GroupNoOld and may renumber it to GroupNo. It uses the
        /// same "0", "1" and "-1" codes as Insert_Dibal_Group.
        /// </summary>
        public string Update_Dibal_Group(string GroupNoOld, string GroupName, string GroupNo, string Description)
        {
            string ResultCode = "-1";
            // The duplicate check runs only when the number changes; otherwise the group's own row
            // would be found and reported as a clash.
            if (GroupNo != GroupNoOld)
            {
                DataTable Dtbl = Select_Dibal_Groups(" Where GroupNo=" + GroupNo);
                if (Dtbl != null && Dtbl.Rows.Count > 0)
                {
                    return "0";
                }
            }

            // GroupNo is renumbered in place, so the 30 scale slots stay with the row.
            string strQueru = "UPDATE dbo.Groups SET GroupName=@GroupName, GroupNo=" + GroupNo + ", Description=@Description WHERE GroupNo=" + GroupNoOld;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Description", Description ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            if (Execute())
                ResultCode = "1";
            Parameters.RunScript_Type = 0;
            return ResultCode;
        }

        /// <summary>
        /// Deletes a group only if none of its 30 scale slots is occupied. It returns "0" when a
        /// scale is still assigned, "1" when the delete succeeds and "-1" when it fails.
        /// </summary>
        public string Delete_Dibal_Group(string GroupNo)
        {
            int Index = 0;
            DataTable Dtbl = Select_Dibal_Groups(" Where GroupNo=" + GroupNo);
            if (Dtbl != null && Dtbl.Rows.Count > 0)
            {
                for (int i = 1; i <= 30; i++)
                {
                    // A slot is occupied when its value is non-empty and not "0". DataRow returns
                    // DBNull.Value rather than null for empty cells, and DBNull.ToString() is "",
                    // so the IsNullOrEmpty test is what catches NULL columns.
                    if (Dtbl.Rows[0]["Scale" + i.ToString()] != null && !string.IsNullOrEmpty(Dtbl.Rows[0]["Scale" + i.ToString()].ToString()) &&
                        Dtbl.Rows[0]["Scale" + i.ToString()].ToString() != "0")
                    {
                        Index = i;
                        return "0";
                    }

                }
            }

            string ResultCode = "-1";
            if (Index == 0)
            {
                // This also runs when the lookup found no group or returned null; the DELETE then
                // simply matches nothing.
                string strQueru = "DELETE FROM dbo.Groups WHERE GroupNo=" + GroupNo;
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                if (Execute())
                    ResultCode = "1";
                Parameters.RunScript_Type = 0;
            }

            return ResultCode;
        }

        /// <summary>
        /// For each group, finds the key (PLU) where ProductId is mapped in that group's
        /// Group{GroupNo} column of dbo.[Group-PLU]. It then writes ProductId into that key's
        /// dbo.UnsentTable row for every scale in the group. Groups where the product is not mapped
        /// are skipped.
        /// </summary>
        public void Update_Product_ToGroupScales(string ProductId)
        {
            // An empty Where string makes Select_Dibal_Groups return every group.
            DataTable DtblGroup = Select_Dibal_Groups("");
            if (DtblGroup == null || DtblGroup.Rows.Count == 0)
                return;

            string strQueru = "";
            string PLU = "";
            string GroupNo = "";
            foreach (DataRow drGroup in DtblGroup.Rows)
            {
                GroupNo = drGroup["GroupNo"].ToString();
                // The map table has one column per group number; for example, GroupNo 3 reads
                // column Group3.
                strQueru = "SELECT PLU FROM dbo.[Group-PLU] WHERE Group" + GroupNo + "=" + ProductId;
                Parameters.RunScript_Type = 1;
                DataTable DtPLU = Run_Query(strQueru);
                Parameters.RunScript_Type = 0;
                if (DtPLU == null || DtPLU.Rows.Count == 0)
                {
                    PLU = "";
                    continue;
                }

                // The SET list is built before the PLU is read, so a group with no parseable scale
                // numbers skips the update entirely.
                string strSplit = Add_Scales_OfGroup(drGroup, ProductId);
                if (!string.IsNullOrEmpty(strSplit))
                {
                    // Only the first matching key is used if the product is mapped to more than
                    // one PLU in this group.
                    PLU = DtPLU.Rows[0]["PLU"].ToString();
                    strQueru = "UPDATE dbo.UnsentTable SET ";
                    strQueru += strSplit;
                    strQueru += " WHERE dbo.UnsentTable.PLU=" + PLU;
                    Parameters.RunScript_Type = 1;
                    Run_NoOut_Query(strQueru);
                    Parameters.RunScript_Type = 0;
                }
            }
        }
        /// <summary>
        /// Builds an UPDATE SET list that assigns ProductId to the UnsentTable column of each scale
        /// in the group row. For example, slots "7" and "12" with ProductId 123 give " Scale7=123,
        /// Scale12=123".
        /// </summary>
        private string Add_Scales_OfGroup(DataRow drGroup, string ProductId)
        {
            string strSplit = "";
            for (int i = 1; i <= 30; i++)
            {
                try
                {
                    // Convert.ToInt32 throws on empty or DBNull-derived text, and the empty catch
                    // skips that slot. Only numeric slot values reach the string.
                    int ScaleNo = System.Convert.ToInt32(drGroup["Scale" + i.ToString()].ToString());
                    strSplit += " Scale" + System.Convert.ToInt32(drGroup["Scale" + i.ToString()].ToString()).ToString() + "=" + ProductId + ",";
                }
                catch { }
            }
            // Drops the final comma. An empty result tells the caller there is nothing to update.
            if (strSplit.Length > 0)
                strSplit = strSplit.Substring(0, strSplit.Length - 1);

            return strSplit;
        }
        /// <summary>
        /// Returns one more than the highest GroupNo as a string. ISNULL makes an empty table give
        /// MAX 0, so the first group number is "1".
        /// </summary>
        public string Get_Dibal_NextGroupNumber()
        {
            string strQueru = "SELECT ISNULL(MAX(GroupNo), 0) AS Number FROM dbo.Groups";
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            if (Dtbl == null || Dtbl.Rows.Count == 0)
                return "1";

            return (Convert.ToInt32(Dtbl.Rows[0]["Number"].ToString()) + 1).ToString();
        }

        #endregion

        #region Scale

        /// <summary>
        /// Proposes the next scale Number and IP by taking the maximum of each column separately
        /// and adding 1. For example, maxima 4 and 10 give Number "5" and IP "11". An empty table
        /// yields "1" and "1" through ISNULL.
        /// </summary>
        public void Get_Dibal_NextScaleNumberIP(ref string Number, ref string IP)
        {
            string strQueru = "SELECT ISNULL(MAX(Number), 0) AS Number, ISNULL(MAX(IP), 0) AS IP FROM dbo.Scales";
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            if (Dtbl == null || Dtbl.Rows.Count == 0)
            {
                Number = "1";
                IP = "1";
            }
            else
            {
                Number = (Convert.ToInt32(Dtbl.Rows[0]["Number"].ToString()) + 1).ToString();
                IP = (Convert.ToInt32(Dtbl.Rows[0]["IP"].ToString()) + 1).ToString();
            }
        }

        /// <summary>
        /// Returns the dbo.Vendors rows whose Code is the Vendor1 entry of the given scale's
        /// dbo.ScaleVendor rows. Scale is spliced in as a literal.
        /// </summary>
        public DataTable Get_Debal_ScaleVendor(string Scale)
        {
            string strQueru = "SELECT * FROM dbo.Vendors WHERE Code IN (SELECT Vendor1 FROM dbo.ScaleVendor WHERE Scale=" + Scale + ")";
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            return Dtbl;
        }

        /// <summary>
        /// Builds a table of the group's scales in slot order, with the IP, Number and first vendor
        /// of each. It makes one query per slot (30 in all) plus a vendor query for each scale
        /// found.
        /// </summary>
        public DataTable Select_Dibal_GroupScales(string GroupNo)
        {
            string strQueru = "";
            DataTable dtScale = new DataTable();
            dtScale.Columns.Add("IP", typeof(int));
            dtScale.Columns.Add("Number", typeof(string));
            dtScale.Columns.Add("VendorId", typeof(int));
            dtScale.Columns.Add("VendorCode", typeof(int));
            dtScale.Columns.Add("VendorName", typeof(string));

            DataTable DtScale = null;

            // Each slot is queried on its own so the result keeps the Scale1..Scale30 order. Empty
            // slots or numbers missing from dbo.Scales add no row.
            for (int i = 1; i <= 30; i++)
            {
                DtScale = null;

                strQueru = "SELECT * FROM dbo.Scales WHERE Number IN (SELECT Scale" + i.ToString() + " FROM dbo.Groups WHERE GroupNo=" + GroupNo + ")";
                Parameters.RunScript_Type = 1;
                DtScale = Run_Query(strQueru);
                Parameters.RunScript_Type = 0;
                if (DtScale != null && DtScale.Rows.Count > 0)
                {
                    DataRow dr = dtScale.NewRow();
                    dr["IP"] = DtScale.Rows[0]["IP"].ToString();
                    dr["Number"] = DtScale.Rows[0]["Number"].ToString();

                    // Only the first vendor row is used. A scale with no vendor gets VendorId 0,
                    // VendorCode 0 and an empty name instead of DBNull.
                    DataTable DtVendors = Get_Debal_ScaleVendor(DtScale.Rows[0]["Number"].ToString());
                    if (DtVendors != null && DtVendors.Rows.Count > 0)
                    {
                        dr["VendorId"] = DtVendors.Rows[0]["ID"].ToString();
                        dr["VendorCode"] = DtVendors.Rows[0]["Code"].ToString();
                        dr["VendorName"] = DtVendors.Rows[0]["Name"].ToString();
                    }
                    else
                    {
                        dr["VendorId"] = "0";
                        dr["VendorCode"] = "0";
                        dr["VendorName"] = "";
                    }

                    dtScale.Rows.Add(dr);
                }
            }
            return dtScale;
        }

        /// <summary>
        /// Returns dbo.Scales rows. As with the other Dibal selects, Where is appended raw and must
        /// include WHERE itself.
        /// </summary>
        public DataTable Select_Dibal_Scales(string Where)
        {
            string strQueru = "SELECT * FROM dbo.Scales";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " " + Where;
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            return Dtbl;
        }

        /// <summary>
        /// Removes a scale in three steps: it drops the scale from the group's slots, then deletes
        /// its dbo.ScaleVendor rows, then deletes the dbo.Scales row. Each step runs only if the
        /// previous one succeeded, and the last result is returned.
        /// </summary>
        public bool Delete_Dibal_Scale(string Number, string IP, string GroupNo)
        {
            int Index = 0;
            DataTable Dtbl = Select_Dibal_Groups(" Where GroupNo=" + GroupNo);
            if (Dtbl != null && Dtbl.Rows.Count > 0)
            {
                for (int i = 1; i <= 30; i++)
                {
                    // The search stops at the first slot holding Number. If the group or scale is
                    // not found, Index stays 0 and the slot update is skipped, but the two deletes
                    // still run.
                    if (Dtbl.Rows[0]["Scale" + i.ToString()].ToString() == Number)
                    {
                        Index = i;
                        break;
                    }

                }
            }

            bool ResultCode = true;
            string strQueru = "";
            if (Index > 0)
            {
                strQueru = "UPDATE dbo.Groups SET ";
                // Shifts the later slots down one place to close the gap. For Index 3 this gives
                // Scale3=Scale4, ..., Scale29=Scale30, Scale30=''. SQL Server reads every
                // right-hand side from the row's values before the update, so the shift does not
                // cascade.
                for (int i = Index; i < 30; i++)
                    strQueru += "Scale" + i.ToString() + "=Scale" + (i + 1).ToString() + ", ";
                strQueru += "Scale30='' ";
                strQueru += " Where GroupNo=" + GroupNo;
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                ResultCode = Execute();
                Parameters.RunScript_Type = 0;
            }

            if (ResultCode)
            {
                strQueru = "DELETE FROM dbo.ScaleVendor WHERE Scale=" + Number;
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                ResultCode = Execute();
                Parameters.RunScript_Type = 0;
            }

            if (ResultCode)
            {
                // IP is matched as a bare literal and Number as a quoted string, which matches how
                // Insert_Dibal_Scale writes them.
                strQueru = "DELETE FROM dbo.Scales WHERE IP=" + IP + " AND Number='" + Number + "'";
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                ResultCode = Execute();
                Parameters.RunScript_Type = 0;
            }

            return ResultCode;
        }

        /// <summary>
        /// Adds a scale and sets up its dbo.UnsentTable column. Results are "0" when the IP or
        /// Number already exists, "-1" when the insert fails, "1" on full success and "-2" when the
        /// scale was inserted but the UnsentTable update failed.
        /// </summary>
        public string Insert_Dibal_Scale(string IP, string Number, string GroupNumber)
        {
            // Rejects a clash on either value, so both IP and Number must be new.
            DataTable Dtbl = Select_Dibal_Scales(" WHERE IP=" + IP + " OR Number='" + Number + "'");
            if (Dtbl != null && Dtbl.Rows.Count > 0)
                return "0";

            string ResultCode = "-1";

            // The Date column is set to today's date at midnight, written as "yyyy-MM-dd HH:mm:ss"
            // text.
            DateTime ScaleDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            string strQueru = "INSERT INTO dbo.Scales(IP, Number, Date, ZReport) VALUES(" + IP + ", '" + Number + "', '" + ScaleDate.ToString("yyyy-MM-dd HH:mm:ss") + "', 0)";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            if (Execute())
            {
                ResultCode = "1";
                // For every UnsentTable row, copies into the new scale's column the product that
                // this group maps to the same PLU. This requires UnsentTable to already have a
                // Scale{Number} column. RunScript_Type is still 1 here because it is reset only at
                // the end.
                strQueru = "UPDATE dbo.UnsentTable SET Scale" + Number + "=(SELECT Group" + GroupNumber + " FROM dbo.[Group-PLU] WHERE dbo.[Group-PLU].PLU=dbo.UnsentTable.PLU)";
                Command_Text(strQueru);
                // A failed copy leaves the scale row inserted and only changes the code to "-2".
                if (!Execute())
                    ResultCode = "-2";
            }

            Parameters.RunScript_Type = 0;
            return ResultCode;
        }

        #endregion

        #region Users

        /// <summary>
        /// Returns dbo.Vendors rows. Where is appended raw, with the caller supplying the WHERE
        /// keyword.
        /// </summary>
        public DataTable Select_Dibal_Vendors(string Where)
        {
            string strQueru = "SELECT * FROM dbo.Vendors";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " " + Where;
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            return Dtbl;
        }

        /// <summary>
        /// Adds a vendor with ID Number and Code UserId unless that Code already exists. An
        /// existing vendor counts as success and returns true without an insert.
        /// </summary>
        public bool Insert_DibalVendor(string Number, string UserId, string UserName)
        {
            DataTable Dtbl = Select_Dibal_Vendors(" Where Code=" + UserId);
            if (Dtbl != null && Dtbl.Rows.Count > 0)
                return true;

            string strQueru = "INSERT INTO dbo.Vendors(ID ,Code ,Name) VALUES(" + Number + " ," + UserId + " ,@UserName)";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@UserName", UserName ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        #endregion

        #region ScaleVendor

        /// <summary>
        /// Creates the scale's vendor row with UserId in Vendor1 and Vendor2 to Vendor10 set to 0.
        /// </summary>
        public bool Insert_DibalScaleVendor(string ScaleNumber, string UserId)
        {
            string strQueru = "INSERT INTO dbo.ScaleVendor(Scale, Vendor1, Vendor2, Vendor3, Vendor4, Vendor5, Vendor6, Vendor7, Vendor8, Vendor9, Vendor10) VALUES(" + ScaleNumber + ", " + UserId + ", 0, 0, 0, 0, 0, 0, 0, 0, 0)";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        /// <summary>
        /// Changes only Vendor1 of the scale's vendor row. It has no effect if
        /// Insert_DibalScaleVendor never created the row.
        /// </summary>
        public bool Update_DibalScaleVendor(string ScaleNumber, string UserId)
        {
            string strQueru = "UPDATE dbo.ScaleVendor SET Vendor1=" + UserId + " WHERE Scale=" + ScaleNumber;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            bool isExec = Execute();
            Parameters.RunScript_Type = 0;
            return isExec;
        }

        #endregion

        #region SaveScale

        /// <summary>
        /// Puts ScaleNumber into the first free slot of the group. A free slot is NULL, empty or
        /// "0". If the group is missing or all 30 slots are full, Index stays 0 and true is
        /// returned without any write.
        /// </summary>
        public bool Save_Dibal_ScaleForGroup(string GroupNumber, string ScaleNumber)
        {
            int Index = 0;
            DataTable Dtbl = Select_Dibal_Groups(" Where GroupNo=" + GroupNumber);
            if (Dtbl != null && Dtbl.Rows.Count > 0)
            {
                for (int i = 1; i <= 30; i++)
                {
                    if (Dtbl.Rows[0]["Scale" + i.ToString()] == null || string.IsNullOrEmpty(Dtbl.Rows[0]["Scale" + i.ToString()].ToString()) ||
                        Dtbl.Rows[0]["Scale" + i.ToString()].ToString() == "0")
                    {
                        Index = i;
                        break;
                    }
                }
            }

            bool ResultCode = true;
            if (Index > 0)
            {
                string strQueru = "UPDATE dbo.Groups SET Scale" + Index.ToString() + "=" + ScaleNumber + " WHERE GroupNo=" + GroupNumber;
                Parameters.RunScript_Type = 1;
                Command_Text(strQueru);
                ResultCode = Execute();
                Parameters.RunScript_Type = 0;
            }

            return ResultCode;
        }

        #endregion

        #region SaveProduct

        /// <summary>
        /// Searches items for a key-assignment picker, renaming the columns to the t_ names and
        /// Unit. A row matches when Name1 contains either search text or Code contains ProductName.
        /// GroupNumber "0" searches all items; any other group hides items already mapped to that
        /// group's keys 1 to 140.
        /// </summary>
        public DataTable Select_Dibal_Items_ForSaveInNumbers(string GroupNumber, string ProductName, string ProductName2)
        {
            string strQueru = "SELECT Code AS t_productID, Name1 AS t_product, Name2 AS t_category, Price AS t_IncTax_s, 0 AS t_stock, Type as Unit FROM dbo.Items";
            // The LIKE patterns are built inside SQL from bound parameters, so the search text
            // stays a value. A % or _ in it still acts as a wildcard.
            if (GroupNumber == "0")
                strQueru += " WHERE (Name1 LIKE N'%' + @ProductName + N'%' Or Name1 LIKE N'%' + @ProductName2 + N'%' Or Code Like N'%' + @ProductName + N'%')";
            else
                strQueru += " WHERE (Name1 LIKE N'%' + @ProductName + N'%' Or Name1 LIKE N'%' + @ProductName2 + N'%' Or Code Like N'%' + @ProductName + N'%') AND dbo.Items.Code NOT IN (SELECT Group" + GroupNumber + " FROM dbo.[Group-PLU] WHERE Group" + GroupNumber + " IS NOT NULL AND PLU<=140)";

            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName2", ProductName2 ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            // RunScript_Type is restored before FillMethod runs, so FillMethod works from the
            // command already prepared by Command_Text.
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        /// <summary>
        /// Maps ProductId to key KeyNumber in the group's column of dbo.[Group-PLU], then pushes
        /// the product to that key's UnsentTable row for every scale in the group. The result is
        /// the last step's success, so it comes from the first update when the group has no scales.
        /// </summary>
        public bool Save_Product_To_ScaleKey(string ProductId, string KeyNumber, string GroupNumber)
        {
            bool ResultCode = true;

            // Two statements are sent as one batch. The first removes the product from any key
            // above 140 in this group; the second puts it on the chosen key. Keys up to 140 keep
            // their existing mapping.
            string strQueru = "UPDATE dbo.[Group-PLU] SET Group" + GroupNumber + "=NULL WHERE PLU>140 AND Group" + GroupNumber + " = " + ProductId +
                " UPDATE dbo.[Group-PLU] SET Group" + GroupNumber + "=" + ProductId + " WHERE PLU=" + KeyNumber;
            // ProductId "0" means "clear this key": only the key is set to NULL, and the scale
            // columns below receive 0.
            if (ProductId == "0")
                strQueru = "UPDATE dbo.[Group-PLU] SET Group" + GroupNumber + "=NULL WHERE PLU=" + KeyNumber;

            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            ResultCode = Execute();
            Parameters.RunScript_Type = 0;
            if (ResultCode)
            {
                // Collects the group's numeric scale numbers. Non-numeric values are skipped by
                // the empty catch, and empty or "0" slots are excluded by the test.
                List<int> Scales = new List<int>();
                DataTable DtGroup = Select_Dibal_Groups(" WHERE GroupNo=" + GroupNumber);
                if (DtGroup != null && DtGroup.Rows.Count > 0)
                {
                    for (int i = 1; i <= 30; i++)
                    {
                        try
                        {
                            if (DtGroup.Rows[0]["Scale" + i.ToString()] != null && !string.IsNullOrEmpty(DtGroup.Rows[0]["Scale" + i.ToString()].ToString()) &&
                                DtGroup.Rows[0]["Scale" + i.ToString()].ToString() != "0")
                                Scales.Add(Convert.ToInt32(DtGroup.Rows[0]["Scale" + i.ToString()].ToString()));
                        }
                        catch { }
                    }
                }

                strQueru = "";
                foreach (int Scale in Scales)
                {
                    if (string.IsNullOrEmpty(strQueru))
                        strQueru = "UPDATE dbo.UnsentTable SET ";
                    // For example, scales 7 and 12 with product 55 and key 3 give "UPDATE
                    // dbo.UnsentTable SET Scale7=55, Scale12=55 WHERE PLU=3" after the trailing ",
                    // " is cut.
                    strQueru += "Scale" + Scale.ToString() + "=" + ProductId + ", ";
                }

                if (!string.IsNullOrEmpty(strQueru))
                {
                    // This cut removes the final ", " (two characters). It runs only when at least
                    // one scale was appended.
                    strQueru = strQueru.Substring(0, strQueru.Length - 2);
                    strQueru += " WHERE PLU=" + KeyNumber;

                    Parameters.RunScript_Type = 1;
                    Command_Text(strQueru);
                    ResultCode = Execute();
                    Parameters.RunScript_Type = 0;
                }
            }

            return ResultCode;
        }

        /// <summary>
        /// Returns true when key KeyNumber exists and is free for the group, meaning its
        /// Group{GroupNumber} cell is NULL, empty or "0". A missing key or an occupied key returns
        /// false.
        /// </summary>
        public bool Check_KeyNumber_Product(string KeyNumber, string GroupNumber)
        {
            string strQueru = "SELECT * FROM dbo.[Group-PLU] WHERE PLU=" + KeyNumber;
            Parameters.RunScript_Type = 1;
            DataTable Dtbl = Run_Query(strQueru);
            Parameters.RunScript_Type = 0;
            if (Dtbl != null && Dtbl.Rows.Count > 0)
            {
                if (Dtbl.Rows[0]["Group" + GroupNumber] == null || string.IsNullOrEmpty(Dtbl.Rows[0]["Group" + GroupNumber].ToString()) || Dtbl.Rows[0]["Group" + GroupNumber].ToString() == "0")
                    return true;
            }
            return false;
        }
        #endregion

        #region Dibal_New

        #region ScaleFactor

        /// <summary>
        /// Runs the stored procedure Pr_Delete_OldFactors with the cutoff date on its own
        /// connection, which is opened explicitly because ExecuteNonQuery does not open it.
        /// Exceptions are logged and return false.
        /// </summary>
        public bool Pr_Delete_OldFactors_DibalScale(DateTime Date)
        {
            SqlConnection Conn = new SqlConnection(CreateOnlineScaleConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Delete_OldFactors";
                cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;

                Conn.Open();
                // ExecuteNonQuery returns -1 when no row count is reported, for example under SET
                // NOCOUNT ON. That case is treated as failure, while any count of zero or more,
                // even zero rows deleted, is success.
                int reslut = cmd.ExecuteNonQuery();
                if (reslut < 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_OldFactors_DibalScale", string.Empty, "0", string.Empty);
                return false;
            }
            finally
            {
                Conn.Close();
            }
        }

        #endregion

        #region SaveProduct

        /// <summary>
        /// Lists the first 140 keys (PLU) of the group with their mapped product id and item name,
        /// ordered by PLU. The LEFT JOIN keeps empty keys, which show an empty id and name.
        /// </summary>
        public DataTable Select_Dibal_Group_Products(string GroupNumber, string FaSeachText, string ArSeachText)
        {
            // TOP(140) is applied after ORDER BY PLU, so it keeps the lowest 140 keys. That
            // matches the 140 limit used by the save and search methods.
            string strQueru = "SELECT TOP(140) PLU AS KeyNumeber, ISNULL(CONVERT(NVARCHAR(50), Group" + GroupNumber + "), '') AS ProductId, ISNULL(dbo.Items.Name1, '') AS ProductName\r\n                                    FROM dbo.[Group-PLU] LEFT JOIN dbo.Items ON dbo.Items.Code=dbo.[Group-PLU].Group" + GroupNumber;

            // The filter is added only when FaSeachText has non-blank content; ArSeachText alone
            // never filters. A null FaSeachText would throw at Trim before the null coalescing
            // below.
            if (!string.IsNullOrEmpty(FaSeachText.Trim()))
            {
                // The product-id match and the two name matches are joined by OR, so a key matches
                // if its id or its name contains the text.
                string strWhere = " Group" + GroupNumber + " Like N'%' + @FaSeachText + N'%' OR (dbo.Items.Name1 Like N'%' + @FaSeachText + N'%' OR dbo.Items.Name1 Like N'%' + @ArSeachText + N'%')";
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                    strQueru += " Where " + strWhere;
            }

            strQueru += " ORDER BY PLU";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@FaSeachText", FaSeachText ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ArSeachText", ArSeachText ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        #endregion

        /// <summary>
        /// Reads every row of dbo.Sales with no filter.
        /// </summary>
        public DataTable Select_AllDibalFactor_ForMove()
        {
            string strQueru = "SELECT * FROM dbo.Sales";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        /// <summary>
        /// Deletes the dbo.Sales rows whose ID is in lstIds. A null or empty list does nothing and
        /// returns true.
        /// </summary>
        public bool Delete_DibalFactors(List<string> lstIds)
        {
            string strIds = "";
            if (lstIds == null || lstIds.Count == 0)
                return true;

            // The ids are joined into an IN list without quotes; for example ["4","9"] becomes
            // "(4,9)". Each id must therefore be numeric SQL text.
            strIds = "(";
            foreach (string id in lstIds)
            {
                strIds += id + ",";
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            strIds += ")";

            if (string.IsNullOrEmpty(strIds))
                return false;

            bool ResultCode = false;

            string strQueru = "DELETE FROM dbo.Sales WHERE ID IN " + strIds;
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            ResultCode = Execute();
            Parameters.RunScript_Type = 0;
            return ResultCode;
        }

        #endregion

        #region DibalItems

        /// <summary>
        /// Returns all items ordered by Code, with a fixed text label per Type. Type 1 and Type 2
        /// each get their own label, and any other Type gives NULL. A NULL Sect is returned as 0.
        /// </summary>
        public DataTable Select_Dibal_Products()
        {
            string strQueru = @"SELECT Code, Name1, Name2, BarCode, Type, Price,
	                                    CASE WHEN Type=1 THEN N'وزنی' WHEN Type=2 THEN N'تعدادی' END AS UnitText, ISNULL(Sect, 0) AS Sect
                                    FROM dbo.Items";
            strQueru += " ORDER BY Code";
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        #endregion

        #region run

        /// <summary>
        /// Checks sys.objects for an object with this name and SQL Server type code, for example
        /// 'U' for a table or 'P' for a procedure. Both values are placed inside quotes by
        /// string.Format.
        /// </summary>
        public bool Check_Dibal_Exists_Item(string ItemName, string ItemType)
        {
            string strQueru = "SELECT object_id FROM sys.objects WHERE name='{0}' AND type='{1}'";
            strQueru = string.Format(strQueru, ItemName, ItemType);
            Parameters.RunScript_Type = 1;
            Command_Text(strQueru);
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            if (dt == null || dt.Rows.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Runs any SQL script text through the shared command and returns Execute's success flag.
        /// </summary>
        public bool Run_Dibal_DB_Scripts(string Command)
        {
            Parameters.RunScript_Type = 1;
            Command_Text(Command);
            Parameters.RunScript_Type = 0;
            return Execute();
        }

        /// <summary>
        /// Creates a database object when it is missing. When it exists, the method runs
        /// AlterCommand if one is given, or returns true and does nothing if it is not.
        /// </summary>
        public bool Create_Dibal_DB_Items(string CreateCommand, string AlterCommand, string ItemName, string ItemType)
        {
            if (!Check_Dibal_Exists_Item(ItemName, ItemType))
            {
                return Run_Dibal_DB_Scripts(CreateCommand);
            }
            else
            {
                if (!string.IsNullOrEmpty(AlterCommand))
                    return Run_Dibal_DB_Scripts(AlterCommand);
                else
                    return true;
            }

        }

        #endregion

        #endregion

        #endregion

        #region LSG Dibal

        #region Group

        /// <summary>
        /// Returns dbo.SADR_ItemClass rows ordered by ItemClassCode, with RunScript_Type 4. Unlike
        /// the Dibal selects, this method adds " Where " itself, so the caller passes only the
        /// condition.
        /// </summary>
        public DataTable Select_LSG_Groups(string Where)
        {
            string strQueru = "SELECT * FROM dbo.SADR_ItemClass";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " Where " + Where;
            strQueru += " ORDER BY ItemClassCode";
            Parameters.RunScript_Type = 4;
            Command_Text(strQueru);
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        public string Select_LSG_NextGroupCode()
        {
            // ISNULL with -1 makes an empty table give 0, so codes start at 0. After that the code
            // is one more than the current maximum.
            string strQueru = "SELECT ISNULL(MAX(ItemClassCode), -1)+1 AS NextId FROM dbo.SADR_ItemClass";
            Parameters.RunScript_Type = 4;
            Command_Text(strQueru);
            Parameters.RunScript_Type = 0;
            DataTable dt = FillMethod();
            if (dt == null || dt.Rows.Count == 0)
                return "0";

            return dt.Rows[0]["NextId"].ToString();
        }

        /// <summary>
        /// Inserts an item class with all three values bound as NVarChar. Null arguments become
        /// empty strings.
        /// </summary>
        public bool Insert_LSG_Group(string Code, string Title, string Comment)
        {
            string strQueru = "INSERT INTO dbo.SADR_ItemClass(ItemClassCode, ItemClassName, Descriptions) VALUES(@Code, @Title, @Comment)";
            Parameters.RunScript_Type = 4;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@Code", Code ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Title", Title ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            Parameters.RunScript_Type = 0;
            return Execute();
        }

        /// <summary>
        /// Updates the class found by OldCode and can change its code at the same time. No
        /// duplicate check is made on the new code here.
        /// </summary>
        public bool Update_LSG_Group(string Code, string Title, string Comment, string OldCode)
        {
            string strQueru = "UPDATE dbo.SADR_ItemClass SET ItemClassCode=@Code, ItemClassName=@Title, Descriptions=@Comment WHERE ItemClassCode=@OldCode";
            Parameters.RunScript_Type = 4;
            Command_Text(strQueru);
            SqlCmd.Parameters.AddWithValue("@Code", Code ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Title", Title ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OldCode", OldCode ?? string.Empty).SqlDbType = SqlDbType.NVarChar;
            Parameters.RunScript_Type = 0;
            return Execute();
        }

        public string Pr_SadrScale_Delete_Booth(string ItemClassCode)
        {
            string ResultId = "0";

            Parameters.RunScript_Type = 4;
            Command_SP("Pr_SadrScale_Delete_Booth");

            SqlCmd.Parameters.AddWithValue("@ItemClassCode", ItemClassCode).SqlDbType = SqlDbType.NVarChar;
            // AddWithValue with the value 0 gives the output parameter an int type. Setting
            // Direction to Output makes the procedure's value readable after execution.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;


            if (Execute())
                ResultId = SqlCmd.Parameters["@ResId"].Value.ToString();

            Parameters.RunScript_Type = 0;
            return ResultId;
        }

        #endregion

        #region Scale

        /// <summary>
        /// Returns dbo.SADR_Scale rows ordered by ScaleID, each with a GroupName looked up from its
        /// ItemClassCode. GroupName is NULL when no class matches. Where is the bare condition
        /// without the WHERE keyword.
        /// </summary>
        public DataTable Select_LSG_Scales(string Where)
        {
            string strQueru = "SELECT *, (SELECT ItemClassName FROM dbo.SADR_ItemClass WHERE dbo.SADR_ItemClass.ItemClassCode=dbo.SADR_Scale.ItemClassCode) AS GroupName FROM dbo.SADR_Scale";
            if (!string.IsNullOrEmpty(Where))
                strQueru += " Where " + Where;

            strQueru += " ORDER BY ScaleID";
            Parameters.RunScript_Type = 4;
            Command_Text(strQueru);
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        #endregion

        #endregion

    }

}
