using System;
namespace DataAccess.DataProviders
{
    /// <summary>
    /// A wallet charge sent by the online shop, with the customer it belongs to. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_ChargeWalletItems
    {
        public string CustomerAddress { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerReagentCode { get; set; }
        public string CustomerSex { get; set; }
        public DateTime DateTimeWallet { get; set; }
        public string IdMonyWallet { get; set; }
        public string IdWallet { get; set; }
    }
}
