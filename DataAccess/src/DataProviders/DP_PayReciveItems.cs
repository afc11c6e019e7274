/*
 * Holds one pay or receive record as a mutable bag of values. Each private field is reached only
 * through its matching property, with no checks or conversions, so callers fill it and read it
 * back freely.
 */
using System;

namespace DataAccess.DataProviders
{
	public  class DP_PayReciveItems
	{
		string id;

		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		int type;

		public int Type
		{
			get { return type; }
			set { type = value; }
		}

		DateTime date;

		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}

		int personType;

		public int PersonType
		{
			get { return personType; }
			set { personType = value; }
		}

		string personId;

		public string PersonId
		{
			get { return personId; }
			set { personId = value; }
		}

		string personName;

		public string PersonName
		{
			get { return personName; }
			set { personName = value; }
		}
		/// <summary>
		/// Amount is kept as text, not a number, so anything that does arithmetic with it must
		/// parse it and handle null or non-numeric strings.
		/// </summary>
		string amount;

		public string Amount
		{
			get { return amount; }
			set { amount = value; }
		}
		string comment;

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public String PayType { get; set; }
	}
}
