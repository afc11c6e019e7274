/*
 * Carries one staff record with nearly every value as a string. t_date is the only DateTime and is
 * not nullable, so an unset date reads as DateTime.MinValue.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_StaffItems_ForMove
	{
		public string t_staffID { set; get; }
		public string t_name { set; get; }
		public string t_position { set; get; }
		public string t_default { set; get; }
		public string t_admin { set; get; }
		public DateTime t_date { set; get; }
		public string t_show { set; get; }
		public string AccLevel { set; get; }
		public string t_pass { set; get; }
		public string GroupId { set; get; }
		public string FullName { set; get; }
		public string PhoneNumbers { set; get; }
		public string Address { set; get; }
		public string FirstAmount { set; get; }
		public string FirstStatus { set; get; }
		public string BoxId { set; get; }
		/// <summary>
		/// t_pass and HashedPass are separate fields; nothing in this class derives one from the
		/// other.
		/// </summary>
		public string HashedPass { set; get; }
		public string UserToken { get; set; }
		public String UserIdCentral { get; set; }
	}
}
