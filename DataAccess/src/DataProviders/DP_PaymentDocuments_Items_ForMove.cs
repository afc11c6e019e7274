/*
 * Flattens a payment document item and its parent payment document into one object, so a single
 * row carries both the item fields and the header fields prefixed PaymentDocuments_. Amounts,
 * types and ids are all strings here, unlike the int codes in DP_PaymentDocument_Items.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_PaymentDocuments_Items_ForMove
	{
		public string Id { set; get; }
		public string PaymentDocumentId { set; get; }
		public string Number { set; get; }
		public DateTime Date { set; get; }
		public string RefType { set; get; }
		public string RefId { set; get; }
		public string AmountType { set; get; }
		public string Amount { set; get; }
		public string UserId { set; get; }
		public string Comment { set; get; }
		public string CostTypeId { set; get; }
		public string WageAmount { set; get; }
		#region اطلاعات اسناد پرداختها
		public string PaymentDocuments_Id { set; get; }
		public string PaymentDocuments_Number { set; get; }
		/// <summary>
		/// The header dates are nullable, so they stay null when no header values were filled; the
		/// item Date above is not nullable and reads as DateTime.MinValue when unset.
		/// </summary>
		public DateTime? PaymentDocuments_Date { set; get; }
		public string PaymentDocuments_PaymentType { set; get; }
		public string PaymentDocuments_RefType { set; get; }
		public string PaymentDocuments_RefId { set; get; }
		public string PaymentDocuments_PersonId { set; get; }
		public string PaymentDocuments_ByName { set; get; }
		public string PaymentDocuments_UserId { set; get; }
		public string PaymentDocuments_Comment { set; get; }
		public DateTime? PaymentDocuments_SaveDate { set; get; }
		public DateTime? PaymentDocuments_LastUpdateDate { set; get; }
		public string PaymentDocuments_LastUpdateUserId { set; get; }
		public string PaymentDocuments_PaymentDocumentColor { set; get; }
		#endregion
		public String NewId { get; set; }
	}
}
