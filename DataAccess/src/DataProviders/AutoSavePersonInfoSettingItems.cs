/*
 * Groups a set of settings as plain settable properties with no logic; identifiers are strings,
 * the switches are bools that default to false, and ShowFormType and ShowReagentPanel are ints
 * rather than bools.
 */
using System;

namespace DataAccess.DataProviders
{
    public class AutoSavePersonInfoSettingItems
    {
        public string Id { get; set; }
        public string UserId { get; set; }
        public DateTime Date { get; set; }
        public bool AutoSave { get; set; }
        public string PersonGroupId { get; set; }
        public string PersonGroupName { get; set; }
        public bool AutoUpdate { get; set; }
        public bool SendSMSAfterSaveForm { get; set; }
        public string ShowOtherPersonInfoForm { get; set; }
        public int ShowFormType { get; set; }
        public bool ForceMobile { get; set; }
        public bool ForceName { get; set; }
        /// <summary>
        /// Decimal, and it reads 0 when never set.
        /// </summary>
        public decimal LimitAmount { get; set; }
        public int ShowReagentPanel { get; set; }
        public string ByUserId { get; set; }
    }
}
