/*
 * Two bools and a string amount, all settable, with no logic tying them together.
 */
namespace DataAccess.DataProviders
{
    public class DP_FactorAmount_RoundSetting
    {
        public bool RoundToDown { get; set; }
        public bool RoundToUp { get; set; }
        public string RoundBaseAmount { get; set; }
    }
}
