/*
 * Reads address groups, person groups and boxes. The person group read goes through a stored
 * procedure on the shared SqlCmd, and the others are plain SELECT statements run through
 * Run_Query.
 */
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        public DataTable Select_AllAddressGroups()
        {
            string Query = "SELECT * FROM dbo.AddressGroups";
            return Run_Query(Query, false);
        }

        /// <summary>
        /// RunScript_Type is switched to the food-court value only when OpenFormsForFoodCourt is
        /// set, and it is put back to None after the fill, so the switch lasts for this call alone.
        /// </summary>
        public DataTable Pr_Select_PersonGroups(string Id, int GroupType, string GroupName) 
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_PersonGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupType", GroupType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            DataTable DT = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return DT;
        }

        public DataTable Select_AllBoxs()
        {
            string Query = "SELECT * FROM dbo.Boxs";
            return Run_Query(Query, false);
        }
    }
}
