/*
 * Carries one product group row. Every field, even GroupSort and IsProperty, is a string, so
 * sorting or flag tests need parsing first.
 */
namespace DataAccess.DataProviders
{
	public  class DP_ProductGroups_ForMove
	{
		public string Id { set; get; }
		public string GroupName { set; get; }
		public string GroupType { set; get; }
		public string Comment { set; get; }
		public string GroupFile { set; get; }
		public string GroupNote { set; get; }
		public string GroupSort { set; get; }
		public string IsProperty { set; get; }
		public string MainProductGroupId { set; get; }
		public string picture { set; get; }
	}
}
