/*
 * Carries one product's opening stock per storage; Count is a float while Price stays text.
 */
namespace DataAccess.DataProviders
{
	public  class DP_ProductFirstStorages_ForMove
	{
		public string Id { set; get; }
		public string ProductId { set; get; }
		public string StorageId { set; get; }
		public float Count { set; get; }
		public string Price { set; get; }

	}
}
