/*
 * Holds one receipt line tied to a received document through ReceivedDocumentId, plus the older
 * document's reference type and id. Nothing is computed here, and RefType, AmountType and
 * ReceivedDocument_RefType are ints, so any left unset read as 0.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_ReceivedDocumentItem_Items
    {
        public string Id { get; set; }

        #region ReceiptsDocuments

        public string ReceivedDocumentId { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public int RefType { get; set; }
        public string RefId { get; set; }
        public int AmountType { get; set; }

        public string Amount { get; set; }
        public string UserId { get; set; }
        public string Comment { get; set; }
        public string PosResult { get; set; }

        #endregion

        #region OldReceivedDocuments
        public int ReceivedDocument_RefType { get; set; }
        public string ReceivedDocument_RefId { get; set; }
        #endregion

    }
}
