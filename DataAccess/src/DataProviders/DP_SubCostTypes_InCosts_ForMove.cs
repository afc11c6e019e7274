/*
 * Holds one sub cost type with its group id and group name, all as strings.
 */
namespace DataAccess.DataProviders
{
	public  class DP_SubCostTypes_InCosts_ForMove
	{
		public string Id { set; get; }
		public string GroupId { set; get; }
		public string GroupName { set; get; }
		public string Comment { set; get; }
		public string ItemCode { set; get; }
	}
}
