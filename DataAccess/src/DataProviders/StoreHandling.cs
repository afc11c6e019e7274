/*
 * One stock-handling header with a save date, number, storage and links to a sell or purchase
 * factor. ExtraAmount and KasrAmount are strings, each with its own account type and id.
 */
using System;

namespace DataAccess.DataProviders
{
    public class StoreHandling
    {
        public string Id { get; set; }
        public DateTime SaveDate { get; set; }
        public string Number { get; set; }
        public string UserId { get; set; }
        /// <summary>
        /// Both factor ids are nullable strings, so a record may reference either, both or neither.
        /// </summary>
        public string SellFactorId { get; set; }
        public string PurchaseFactorId { get; set; }
        public string Comment { get; set; }
        public string StorageId { get; set; }
        public string ExtraAmount { get; set; }
        public string KasrAmount { get; set; }
        public int ExtraAccountType { get; set; }
        public string ExtraAccountId { get; set; }
        public int KasrAccountType { get; set; }
        public string KasrAccountId { get; set; }
    }
}
