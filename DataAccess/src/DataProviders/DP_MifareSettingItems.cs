/*
 * Holds two boolean switches, SaveInfoToCard and GetCardInfo, both false until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_MifareSettingItems
    {
        public bool SaveInfoToCard { get; set; }
        public bool GetCardInfo { get; set; }
    }
}
