/*
 * Settable properties with no logic; all are strings except IsDefault, so the amounts and
 * CheckYesterday are text, not numbers or bools.
 */
namespace DataAccess.DataProviders
{
	public class DP_BoxItem_ForMove
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public string MaxCredit { get; set; }
		public string CheckYesterday { get; set; }
		public string Comment { get; set; }
		public string FirstAmount { get; set; }
		public string FirstStatus { get; set; }
        public bool IsDefault { get; set; }
    }
}
