/*
 * Five settable string properties with no behaviour; each is null until assigned.
 */
namespace DataAccess.DataProviders
{
	public class DP_BaseInfo2_ForMove
	{
		public string Id { get; set; }
		public string UserId { get; set; }
		public string UserGroupId { get; set; }
		public string ActionCode { get; set; }
		public string ActionTitle { get; set; }

	}
}
