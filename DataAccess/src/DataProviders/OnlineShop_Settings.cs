/*
 * Holds settings as auto-properties with no logic or validation. Each string starts null and each
 * number or flag starts at zero or false until a caller sets it.
 */
namespace DataAccess.DataProviders
{
    public class OnlineShop_Settings
    {
        public string UserId { get; set; }
        public string SystemName { get; set; }
        public string PackNumber { get; set; }
        public int TimerInterval { get; set; }
        public string ApiUrl { get; set; }
        public bool SendProducts { get; set; }
        public bool SendCustomers { get; set; }
        public bool GetOrders { get; set; }
        public string PersonGroupId { get; set; }
        public string StorageId { get; set; }
        public int ReagentCodeType { get; set; }
        public decimal SalesmanPrecent { get; set; }
        public decimal SalesmanAmount { get; set; }
        public string MessageNewOrderForUsers { get; set; }
        public string BankId { get; set; }
        /// <summary>
        /// These four fields are int, not bool like SendProducts, so values other than 0 and 1 can
        /// be stored. Their meaning is not defined here.
        /// </summary>
        public int ServiceStatus { get; set; }
        public int MergeGrantAndAccount { get; set; }
        public int ShowGetOrders { get; set; }
        public int SendCountItem { get; set; }

        public int SettingType { get; set; }
        public string API_Token { get; set; }

        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }


        public string OnlineShopId { get; set; }

    }
}
