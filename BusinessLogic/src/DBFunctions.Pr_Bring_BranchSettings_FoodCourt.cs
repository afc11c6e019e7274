/*
 * Loads the rows of the Pr_Get_BranchSettings_FoodCourt procedure into a DataTable, reading from
 * one of two databases chosen by a flag. It logs any exception and then returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        public DataTable Pr_Get_BranchSettings_FoodCourt(bool OpenFoodCurt = true)
        {
            // True, the default, uses Create_FoodCourt_Groups_ConnectionString, and false uses
            // CreateConnectionString.
            var cn = new SqlConnection(OpenFoodCurt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {

                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Get_BranchSettings_FoodCourt";
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens the closed connection itself and closes it again, so no Open call is
                // needed here.
                Adp.Fill(Tbl);
                return Tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_BranchSettings_FoodCourt", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
