/*
 * Settable properties with no logic; Id is a string, most other values are ints, ResetGrant is a
 * float, SendToServer is a bool, and only StartDate can be null.
 */
using System;

namespace DataAccess.DataProviders
{
    public class DP_CC_Settings_Items
    {
        public string Id { get; set; }
        public int CCType { get; set; }
        public int GrantType { get; set; }
        public int ResetGrantsAfter { get; set; }
        public float ResetGrant { get; set; }
        public bool SendToServer { get; set; }
        public int CardType { get; set; }
        public int OpenReadCardForm { get; set; }
        public int GrantToMoney { get; set; }
        public DateTime? StartDate { get; set; }
    }
}
