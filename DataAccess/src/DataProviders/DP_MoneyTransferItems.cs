using System;
namespace DataAccess.DataProviders
{
    /// <summary>
    /// A money transfer between a source and a destination (box, bank, person ...); types are raw int codes. All fields but dates and flags are strings, including ids and amounts.
    /// </summary>
    public class DP_MoneyTransferItems
    {
        public string Amount { get; set; }
        public string BoxCloseId { get; set; }
        public string Comment { get; set; }
        public string Count { get; set; }
        public DateTime Date { get; set; }
        public string DestinationId { get; set; }
        public string DestinationType { get; set; }
        public string Id { get; set; }
        public string Number { get; set; }
        public string RefAmount { get; set; }
        public string RefId { get; set; }
        public string RefType { get; set; }
        public string SourceId { get; set; }
        public string SourceType { get; set; }
        public string UserId { get; set; }
    }
}
