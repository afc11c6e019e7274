/*
 * Two numbered pairs of an int RoundType and a string RoundBaseAmount, all settable, with no
 * logic.
 */
namespace DataAccess.DataProviders
{
    public class DP_InsUp_ProductPrice_ManageRounds
    {
        public int RoundType1{ get; set; }
        public string RoundBaseAmount1{ get; set; }

        public int RoundType2{ get; set; }
        public string RoundBaseAmount2{ get; set; }
    }
}
