/*
 * Three settable string properties with no behaviour, each null until set.
 */
namespace DataAccess.DataProviders
{
    public class DP_Bradeto_News
    {
		public string Title { get; set; }
		public string Message { get; set; }
		public string URL { get; set; }

	}
}
