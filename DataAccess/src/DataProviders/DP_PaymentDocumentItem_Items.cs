/*
 * Holds one item of a payment document, linked by PaymentDocumentId, with Amount and WageAmount as
 * strings. RefType with RefId, and PaymentDocument_RefType with its RefId and RefName, are
 * type-plus-id pairs, and nothing here checks that a type matches its id.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_PaymentDocumentItem_Items
    {
        public string Id { get; set; }
        public string PaymentDocumentId { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public int RefType { get; set; }
        public string RefId { get; set; }
        public int AmountType { get; set; }
        public string Amount { get; set; }
        public string UserId { get; set; }
        public string Comment { get; set; }
        public string WageAmount { get; set; }
        public string CostTypeId { get; set; }
        public int PaymentDocument_RefType { get; set; }
        public string PaymentDocument_RefId { get; set; }
        public string PaymentDocument_RefName { get; set; }
    }
}
