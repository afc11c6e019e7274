/*
 * Reads halls, inserts or updates a hall, and deletes halls and tables through stored procedures
 * on the shared SqlCmd. Each write hands back an output parameter as a string, with a fixed
 * fallback string when Execute returns false.
 */
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        #region Halls

        public DataTable Select_Halls(string Where)
        {
            string Query = "SELECT * FROM dbo.Halls";
            if (!string.IsNullOrEmpty(Where))
                Query += " " + Where;
            return Run_Query(Query, false);
        }

        public string Pr_InsUp_Hall(string Id, string Name, string Comment)
        {
            Command_SP("Pr_InsUp_Hall");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        public string Pr_Delete_Hall(string Id)
        {
            Command_SP("Pr_Delete_Hall");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            return "-1";
        }

        #endregion Halls
        #region Tables

        /// <summary>
        /// Same pattern as Pr_Delete_Hall, run against the table procedure.
        /// </summary>
        public string Pr_Delete_Table(string Id)
        {
            Command_SP("Pr_Delete_Table");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            return "-1";
        }

        #endregion Tables
    }
}
