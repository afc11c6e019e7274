using System;
namespace DataAccess.DataProviders
{
    /// <summary>
    /// A grant for a customer's comment sent by the online shop, with the customer it belongs to. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_CommentGrantItems
    {
        public string CustomerAddress { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerReagentCode { get; set; }
        public string CustomerSex { get; set; }
        public DateTime DateTime { get; set; }
        public string Description { get; set; }
        public string Grant { get; set; }
        public string GrantId { get; set; }
    }
}
