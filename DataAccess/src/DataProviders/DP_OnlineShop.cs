/*
 * Describes one online shop: its title and address, a plugin and a level each given as a title
 * plus a code, an API address and an on or off Status flag.
 */
namespace DataAccess.DataProviders
{
    public class DP_OnlineShop
    {
        public string Id { get; set; }
        public string Tittle { get; set; }
        public string UrlAddress { get; set; }
        public string PluginTittle { get; set; }
        public string PluginCode { get; set; }
        public string LevelTittle { get; set; }
        public string LevelCode { get; set; }
        public string ApiAddress { get; set; }
        public bool Status { get; set; }
    }
}
