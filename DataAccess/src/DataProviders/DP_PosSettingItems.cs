/*
 * Holds POS device connection settings; UseDevice is a flag, and the port name, speed and number
 * all stay strings.
 */
namespace DataAccess.DataProviders
{
	public  class DP_PosSettingItems
	{
		public string Id { set; get; }
		public bool UseDevice { set; get; }
		public string ConnectType { set; get; }
		public string PortName { set; get; }
		public string PortSpeed { set; get; }
		public string PortNumber { set; get; }
		public string SystemId { set; get; }
	}
}
