/*
 * Reads users, user groups and access levels with plain SELECT statements through Run_Query.
 */
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {        
        /// <summary>
        /// A null or empty Where returns every dbo.staff row; otherwise it is appended after a
        /// space, so it must begin with a clause keyword such as WHERE or ORDER BY.
        /// </summary>
        public DataTable Select_AllUsers(string Where)
        {
            string Query = "SELECT * FROM dbo.staff";
            if (!string.IsNullOrEmpty(Where))
                Query += " " + Where;
            return Run_Query(Query, false);
        }

        public DataTable Select_AllUserGroups()
        {
            string Query = "SELECT * FROM dbo.UserGroups";
            return Run_Query(Query, false);
        }

        public DataTable Select_AllAccessLevels()
        {
            string Query = "SELECT * FROM dbo.AccessLevels";
            return Run_Query(Query, false);
        }
    }
}
