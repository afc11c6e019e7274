/*
 * Sends an offer id as bigint and a status bit to Pr_Activated_Offers through the shared SqlCmd,
 * and returns the @ResId output as text.
 */
using System.Data;

namespace BusinessLogic
{
    public partial class DBFunctions
    {
        public string Pr_Activated_Offers(string OfferId, bool Active)
        {
            Command_SP("Pr_Activated_Offers");
            SqlCmd.Parameters.AddWithValue("@OfferId", OfferId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", Active).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // When Execute() returns false the method returns "0".
            return Execute() ? SqlCmd.Parameters["@ResId"].Value.ToString() : "0";
        }
    }
}
