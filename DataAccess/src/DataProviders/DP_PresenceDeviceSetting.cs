/*
 * Stores a presence device's connection and bookkeeping settings. Dates, IP, port and status are
 * all strings, while IntervalGetDate is the only integer and so reads as zero when unset.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_PresenceDeviceSetting
	{
		public string Id { set; get; }
		public string DeviceSerial { set; get; }
		public string UserId { set; get; }
		public string SaveDate { set; get; }
		public string IP { set; get; }
		public string Port { set; get; }
		public int IntervalGetDate { set; get; }
		public string SystemId { set; get; }
		public string Status { set; get; }
		public string LastUpdateUserId { set; get; }
		public string LastUpdateDate { set; get; }
		
		public string DeviceType { set; get; }
		public String ComputerName { get; set; }
		
	}
}
