/*
 * Carries one payment document's header values as plain settable properties; PaymentType and
 * RefType are integer codes, while RefId and PersonId are string keys.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_PaymentDocument_Items
	{
		public string Id { set; get; }
		public string Number { set; get; }
		public DateTime Date { set; get; }
		public int PaymentType { set; get; }
		public int RefType { set; get; }
		public string RefId { set; get; }
		public string PersonId { set; get; }
		public string ByName { set; get; }
		public string UserId { set; get; }
		public string Comment { set; get; }
	}
}
