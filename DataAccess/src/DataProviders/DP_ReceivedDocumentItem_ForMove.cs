/*
 * Pairs a receipt row (the first group of properties) with the fields of an older
 * received-document record (the ReceivedDocument_ group), and adds NewId beside them. It is a
 * plain data holder with no logic: every member is an auto-property, so strings start as null and
 * DateTime values start as DateTime.MinValue until a caller fills them.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_ReceivedDocumentItem_ForMove
    {
        public string Id { get; set; }

        #region ReceiptsDocuments

        public string Number { get; set; }
        public DateTime Date { get; set; }
        public string RefType { get; set; }
        public string RefId { get; set; }
        public string AmountType { get; set; }

        /// <summary>
        /// Amount and RefType are kept as text here, unlike the int RefType in
        /// DP_ReceivedDocumentItem_Items, so callers convert them themselves.
        /// </summary>
        public string Amount { get; set; }
        public string UserId { get; set; }
        public string Comment { get; set; }
        public string PosResult { get; set; }

        #endregion

        #region OldReceivedDocuments
        public string ReceivedDocument_Id { get; set; }
        public string ReceivedDocument_Number { get; set; }
        public DateTime ReceivedDocument_Date { get; set; }
        public string ReceivedDocument_RefType { get; set; }
        public string ReceivedDocument_RefId { get; set; }
        public string ReceivedDocument_PersonId { get; set; }
        public string ReceivedDocument_SalesmanId { get; set; }
        public string ReceivedDocument_ByName { get; set; }
        public string ReceivedDocument_UserId { get; set; }
        public string ReceivedDocument_Comment { get; set; }
        public string ReceivedDocument_SaveDate { get; set; }
        public string ReceivedDocument_LastUpdateUserId { get; set; }
        /// <summary>
        /// Only this date is nullable, so it can stay null when there is no last update, while
        /// ReceivedDocument_SaveDate is held as a string.
        /// </summary>
        public DateTime? ReceivedDocument_LastUpdateDate { get; set; }
        public string ReceivedDocument_RecDoc_Discount { get; set; }
        public string ReceivedDocument_ReceivedDocumentColor { get; set; }

        public string NewId { get; set; }
        #endregion

    }
}
