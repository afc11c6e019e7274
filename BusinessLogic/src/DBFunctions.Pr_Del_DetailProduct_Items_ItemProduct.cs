/*
 * Runs Pr_Del_DetailProduct_Items_ItemProduct for one id and reports the outcome as a bool. It
 * returns true once ExecuteNonQuery finishes without throwing, and false after logging any
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;

namespace BusinessLogic
{
    public partial class DBFunctions
    {
        public bool Pr_Del_DetailProduct_Items_ItemProduct(string Id)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Del_DetailProduct_Items_ItemProduct";
                // A non-numeric id fails the bigint conversion at execution, and the method then
                // returns false.
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                Cmd.ExecuteNonQuery();
                // True says nothing about how many rows were affected, so zero affected rows still
                // returns true.
                return true;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Del_DetailProduct_Items_ItemProduct", "", "0", "");
                return false;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
