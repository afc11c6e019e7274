/*
 * Gives the next PayReciveMoneys id as the highest Id plus one: 41 yields "42", while an empty
 * table (ISNULL turns MAX into 0) or no result yields "1".
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        public string Select_Next_PayReciveId()
        {
            string Query = "SELECT ISNULL(MAX(ID), 0) AS Id FROM dbo.PayReciveMoneys";
            DataTable dt = Run_Query(Query, false);
            if (dt == null || dt.Rows.Count == 0)
                return "1";
            return (Convert.ToInt64(dt.Rows[0]["Id"].ToString()) + 1).ToString();
        }
    }
}
